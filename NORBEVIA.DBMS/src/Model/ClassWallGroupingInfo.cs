/*
 * Keyed store of WallGroupingInfo items. ClassWallGroupingInfoInfo is the factory that hands the
 * framework a DataPoolWallGroupingInfo and new class instances. When its type loads,
 * ClassWallGroupingInfo registers itself and its command IDs. It then offers add, delete, lookup
 * and binary save/load by int key. Public calls go through the Private* helpers into the DB_* base
 * methods. Iteration takes an int position from GetStartData and advances it with GetNextData
 * until it is no longer positive. Write emits a tag, a count and key/data pairs, and Read consumes
 * the same layout.
 */
using System;
using System.IO;
using NORBEVIA.MathLib;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassWallGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolWallGroupingInfo();
        }
        /// <summary>
        /// The pool is sized at 500, from DEF_WALLGROUPINGINFO.
        /// </summary>
        public override int GetDataPoolSize()
        {
            return DEF_WALLGROUPINGINFO.D_HASH_SIZE_WALLGROUPINGINFO;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassWallGroupingInfo();
        }
    }
    class ClassWallGroupingInfo : CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo must stay above m_nClassID, and
        /// m_nClassID above the command IDs. Moving one below another would register a null info
        /// object or pass an unset class ID of 0.
        /// </summary>
        public static ClassWallGroupingInfoInfo m_ClassInfo = new ClassWallGroupingInfoInfo();

        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);


        /// <summary>
        /// Each RegisterClassCmd call returns a command ID for this class. The declaration order
        /// fixes which ID each name gets, and DataPoolWallGroupingInfo.DoCmd compares incoming
        /// commands against these fields.
        /// </summary>
        public static int UR_WALLGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static int UR_WALLGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        
        public ClassWallGroupingInfo()
        {
        }
        ~ClassWallGroupingInfo()
        {
        }

        public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_WALLGROUPINGINFO_CMD;
        }


        /// <summary>
        /// A different section tag returns true without reading, so a missing section is not an
        /// error; the reader goes back to the tag string.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "WALLGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // This is the number of key/data records that follow, as written by Write from
            // GetCount.
            int Count = myBinaryReader.ReadInt32();

            DataWallGroupingInfo dataItem = null;
            try
            {
                for (int i = 0; i < Count; i++)
                {
                    dataItem = new DataWallGroupingInfo();

                    // The stored key goes through Const.ConvertEntityKey. If that yields 0,
                    // PrivateAdd gives the item a new key from the pool.
                    dataItem.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

                    dataItem.m_data = WallGroupingInfo.Read(myBinaryReader);
                    // A rejected add is turned into an exception, so the catch below reports it
                    // the same way as a read error.
                    if (!PrivateAdd(dataItem))
                    {
                        throw new System.ArgumentNullException(dataItem.ToString());
                    }

                }
            }
            catch (Exception exp)
            {
                // Any exception ends the read with an error box and a false result, including
                // BinaryReader's end-of-stream exception in the middle of a record.
                if (exp != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading WallGroupingInfo!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData dataItem = null;
            // The count is written before the loop, and Read trusts it to equal the number of
            // records the loop emits.
            int nCount = GetCount();
            myBinaryWriter.Write("WALLGROUPINGINFO");
            myBinaryWriter.Write(nCount);
            int pPos = GetStartData();

            // A positive position means entries remain. GetNextData fills dataItem and advances
            // pPos.
            while (pPos > 0)
            {
                GetNextData(ref pPos, ref dataItem);
                if (dataItem != null)
                {
                    DataWallGroupingInfo pData = (DataWallGroupingInfo)dataItem;
                    myBinaryWriter.Write(pData.m_key);
                    pData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }


        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// Acts as an upsert. If the key exists, it is replaced through PrivateModify, using an old
        /// item that carries only the key. Otherwise the item is inserted. Any failure returns
        /// RollbackTransaction's result. Key 0, when absent, takes the insert path, and PrivateAdd
        /// then picks a key that Add does not hand back.
        /// </summary>
        public bool Add(int Key ,WallGroupingInfo rData)
        {
            DataWallGroupingInfo dataItem = new DataWallGroupingInfo(Key,rData);
            if (PrivateExist(Key))
            {
                DataWallGroupingInfo dataOldItem = new DataWallGroupingInfo(Key);
                if (!PrivateModify(dataOldItem, dataItem))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(dataItem))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }

        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return Del(raKey);
        }

        /// <summary>
        /// A null or empty list returns false. Deletion stops at the first key PrivateDel rejects
        /// and returns RollbackTransaction's result. One DataItem is reused for every key, with
        /// only m_key changed.
        /// </summary>
        public bool Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null) return false;
            int Count = raKey.Count;
            if (Count <= 0) return false;
            DataWallGroupingInfo DataItem = new DataWallGroupingInfo();
            for (int i = 0; i < Count; i++)
            {
                DataItem.m_key = raKey[i];
                if (!PrivateDel(DataItem)) { return RollbackTransaction(); } 
            }
            return true;
        }


        public int GetCount()
        {
			return DB_GetCount();
        }

        public bool Get(int Key, ref WallGroupingInfo rData)
        {
            DataWallGroupingInfo DataItem = new DataWallGroupingInfo(Key);

            if (!PrivateGet(DataItem))
            {
                return false;
            }
            rData = DataItem.m_data;
			return true;
        }
        /// <summary>
        /// Only keys that exist are written into paData. The return value is paData's total count,
        /// which includes entries it already held. Example: 2 existing entries plus 3 new keys, 1
        /// of them missing, returns 4.
        /// </summary>
        public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_WallGroupingInfo_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
                WallGroupingInfo pcmData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                // pcmData is assigned only on success, so a missing key never stores the previous
                // key's value.
                bool ok = Get(paKey[i], ref pcmData);
                if (ok)
                {
                    paData[paKey[i]] = pcmData;
                }
            }
            return paData.Count;
        }

        /// <summary>
        /// Appends every stored key to raKey and sorts the whole list; returns the number of keys
        /// appended.
        /// </summary>
        public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nCount = 0;
            DB_CData dataItem =  new DataWallGroupingInfo();

            int pPos = GetStartData();
            while (pPos > 0)
            {
                GetNextData(ref pPos, ref dataItem);
                if (dataItem != null)
                {
                    DataWallGroupingInfo pData = (DataWallGroupingInfo)dataItem;
                    raKey.Add(pData.m_key);
                    nCount++;
		        }
            }
            raKey.Sort();
            return nCount;
        }

        /// <summary>
        /// The result is mapData.Count, so entries the caller put in beforehand are counted too.
        /// </summary>
        public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_WallGroupingInfo_Map mapData)
        {
            if (mapData == null) return 0;
            DB_CData dataItem = new DataWallGroupingInfo();

            int pPos = GetStartData();
            while (pPos > 0)
            {
                GetNextData(ref pPos, ref dataItem);
                if (dataItem != null)
                {
                    DataWallGroupingInfo pData = (DataWallGroupingInfo)dataItem;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }

            return mapData.Count;
        }
        		
        /// <summary>
        /// The pool's Initialize creates m_pList, and the pool's Add calls Initialize lazily, so
        /// this returns false before that. The cast assumes m_pDataPool is the
        /// DataPoolWallGroupingInfo that CreateDataPool builds.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolWallGroupingInfo pPool = (DataPoolWallGroupingInfo)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }



        internal bool PrivateAdd(DataWallGroupingInfo pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // Key 0 means the item has no key yet. GetStartNum supplies one, written into the item
            // in place so the caller's object carries it.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolWallGroupingInfo)m_pDataPool).GetStartNum();;
            }

            if (!DB_Insert(pDBData))
            {
                return RollbackTransaction();
            }

            return true;
        } 

        internal bool PrivateDel(DataWallGroupingInfo pDBData)
        {
            return DB_Delete(pDBData);
        }

        internal bool PrivateModify(DataWallGroupingInfo pDBDataOld, DataWallGroupingInfo pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        internal bool PrivateGet(DataWallGroupingInfo pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does a lookup with an item that carries only the key; the fetched data is discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataWallGroupingInfo pDBData = new DataWallGroupingInfo(Key);
            return DB_Get(pDBData);
        }

        internal bool OnPrivateDel(DataWallGroupingInfo pDBData)
        {
            return true;
        }
    } 
}
