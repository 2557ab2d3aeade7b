/*
 * Provides a second column rebar store that parallels ClassColumnRebar, with its own pool, class
 * info and registered commands. DataPoolSFColumnRebar keeps the records in a key map plus a
 * DB_CDataList of keys and applies the add, delete and modify commands sent to DoCmd.
 * ClassSFColumnRebarInfo ties the class to that pool type and its size. ClassSFColumnRebar exposes
 * keyed add, delete, lookup and enumeration, and reads and writes the collection under the same
 * block tag as ClassColumnRebar. A modify takes two commands: MFD stores the new record, then MFS
 * applies it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.File;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DataPoolSFColumnRebar : CBaseDataPool
    {
        /// <summary>
        /// Holds the record from the last UR_COLUMNREBAR_MFD command until a UR_COLUMNREBAR_MFS
        /// command uses it.
        /// </summary>
        protected DataColumnRebar m_NewData;
        /// <summary>
        /// The map and the key list are created together in Initialize on the first Add, so both
        /// stay null until something is added.
        /// </summary>
        protected T_ColumnRebar_Map m_pcmPool;

        public DB_CDataList m_pList = null;

        public DataPoolSFColumnRebar()
        {
        }

        ~DataPoolSFColumnRebar()
        {
        }


        public virtual void Initialize()
        {
            m_pcmPool = new T_ColumnRebar_Map();
            m_pList = new DB_CDataList(20000);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }

        /// <summary>
        /// Every command returns true, including unknown ones, which do nothing.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassSFColumnRebar.UR_COLUMNREBAR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassSFColumnRebar.UR_COLUMNREBAR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassSFColumnRebar.UR_COLUMNREBAR_MFD)
            {
                m_NewData = (DataColumnRebar)pDBData;
            }
            else if (nCmd == ClassSFColumnRebar.UR_COLUMNREBAR_MFS)
            {
                // Replaces the record with the one saved by the last MFD command, so MFD must come
                // first; the saved record is not cleared afterwards.
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        /// <summary>
        /// A key goes into the key list only when it is new, so adding the same key again leaves a
        /// single list entry.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                Initialize();

            DataColumnRebar Data = (DataColumnRebar)pDBData;
            bool bContain = m_pcmPool.Contains(Data.m_key);
            if (!bContain)
            {
                m_pList.AddList(Data.m_key);
            }
            m_pcmPool.Add(Data.m_key, Data.m_data);
        }

        /// <summary>
        /// Deleting an absent key, or deleting before any Add, does nothing.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return;

            DataColumnRebar Data = (DataColumnRebar)pDBData;

            bool bContain = m_pcmPool.Contains(Data.m_key);
            if (bContain)
            {
                m_pcmPool.Remove(Data.m_key);
                m_pList.DelList(Data.m_key);
            }
        }

        /// <summary>
        /// Runs as a delete followed by an add, so a new record with a different key moves the
        /// entry to that key.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        /// <summary>
        /// On a hit the record is placed into the caller's object; on a miss the caller's m_data is
        /// left as it was.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null) return false;

            DataColumnRebar Data = (DataColumnRebar)pDBData;

            bool bContain = m_pcmPool.Contains(Data.m_key);
            if (bContain)
                Data.m_data = m_pcmPool[Data.m_key];
            return bContain;
        }

        /// <summary>
        /// Returns zero for a pool that has not been initialized, which ends any walk before
        /// GetNext or GetNextKey touches the missing map.
        /// </summary>
        public override int GetStart()
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            return 0;
        }

        /// <summary>
        /// Each step builds a new DataColumnRebar around the current key and record, and the map
        /// advances rPos.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int Key = 0;
            ColumnRebar Data = null;

            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref Data);
            pDBData = new DataColumnRebar(Key, Data);
        }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
                return false;
            return m_pcmPool.Contains(Key);
        }
        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }
    /// <summary>
    /// Supplies the factory calls the class registry uses: the pool type, the pool size and the
    /// class instance.
    /// </summary>
    internal class ClassSFColumnRebarInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolSFColumnRebar();
        }

        public override int GetDataPoolSize()
        {
            // Matches the capacity passed to the pool's key list in Initialize.
            return 20000;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassSFColumnRebar();
        }
    }
    #region Class ClassSFColumnRebar
    internal class ClassSFColumnRebar : CBaseClass
    {
        //
        // Define
        //
        public static ClassSFColumnRebarInfo m_ClassInfo = new ClassSFColumnRebarInfo();
        /// <summary>
        /// This class is registered on its own, apart from ClassColumnRebar, so it gets its own
        /// class ID and command IDs even though its records have the same type.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_COLUMNREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// The pool's DoCmd compares incoming command numbers with these add, delete and modify
        /// IDs.
        /// </summary>
        public static int UR_COLUMNREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassSFColumnRebar()
        {
        }

        ~ClassSFColumnRebar()
        {
        }

        //
        // Virtual Override
        //
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_COLUMNREBAR_CMD;
        }
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            string strInput = myBinaryReader.ReadString();
            // The tag is the same one ClassColumnRebar uses, so either class can read a block the
            // other wrote; a block with another tag is skipped as a success.
            if (strInput != "COLUMNREBAR")
                return true;

            int i;
            int nCount = myBinaryReader.ReadInt32();

            DataColumnRebar pData = null;
            try
            {
                for (i = 0; i < nCount; i++)
                {
                    pData = new DataColumnRebar();

                    // Keys go through Const.ConvertEntityKey on read, and a failed add raises an
                    // exception that the catch turns into a message box and a false return.
                    pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pData.m_data = ColumnRebar.Read(myBinaryReader);

                    if (!PrivateAdd(pData))
                        throw (new ArgumentNullException(pData.ToString()));
                }
            }
            catch (Exception e)
            {
                if (e != null)
                    MessageBox.Show(string.Format("Error occused while reading DataColumnRebar!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            int nCount = GetCount();

            // Writes the tag and the count, then each key and record in the order the pool walk
            // returns them.
            myBinaryWriter.Write("COLUMNREBAR");
            myBinaryWriter.Write(nCount);

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;

                    myBinaryWriter.Write(Data.m_key);
                    Data.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        //
        // External Interface Method
        //
        public bool Exist(int Key)
        {
            return (PrivateExist(Key));
        }

        /// <summary>
        /// Insert-or-replace: an existing key is updated through PrivateModify with an old record
        /// that carries only the key.
        /// </summary>
        public bool Add(int Key, ColumnRebar rData)
        {
            DataColumnRebar Data = new DataColumnRebar(Key, rData);
            if (PrivateExist(Key))
            {
                DataColumnRebar data_before = new DataColumnRebar(Key);
                if (!PrivateModify(data_before, Data))
                    return (RollbackTransaction());
            }
            else
            {
                if (!PrivateAdd(Data))
                    return (RollbackTransaction());
            }
            return true;
        }

        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return (Del(raKey));
        }

        /// <summary>
        /// Returns false for a null or empty list. The first failed delete rolls back and ends the
        /// loop, after earlier deletes in the same call have already been issued.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null) return false;

            int i;
            int nCount;

            nCount = raKey.Count;
            if (nCount <= 0) return false;

            DataColumnRebar Data = new DataColumnRebar();
            for (i = 0; i < nCount; i++)
            {
                Data.m_key = raKey[i];
                if (!PrivateDel(Data))
                    return (RollbackTransaction());
            }
            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        /// <summary>
        /// rData keeps its previous value when the key is missing.
        /// </summary>
        public bool Get(int Key, ref ColumnRebar rData)
        {
            DataColumnRebar Data = new DataColumnRebar(Key);
            if (!PrivateGet(Data)) return false;
            rData = Data.m_data;
            return true;
        }

        /// <summary>
        /// Found records are stored in paData by key, replacing any entry with that key; the return
        /// counts all of paData's entries.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ColumnRebar_List paData)
        {
            if ((paKey == null) || (paKey.Count == 0) || (paData == null))
                return 0;

            ColumnRebar Data = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                if (Get(paKey[i], ref Data))
                    paData[paKey[i]] = Data;
            }
            return paData.Count;
        }

        /// <summary>
        /// The returned count is the number of keys added.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
                return 0;

            int num = 0;
            DB_CData pData = new DataColumnRebar();

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;
                    raKey.Add(Data.m_key);
                    num++;
                }
            }
            raKey.Sort();
            return num;
        }

        /// <summary>
        /// Returns mapData's full count, not only the entries added here.
        /// </summary>
        public int GetAllDatas(ref T_ColumnRebar_Map mapData)
        {
            if (mapData == null)
                return 0;

            DB_CData pData = new DataColumnRebar();

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;
                    mapData.Add(Data.m_key, Data.m_data);
                }
            }
            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The cast requires the pool to be the DataPoolSFColumnRebar that
            // ClassSFColumnRebarInfo creates. The method returns false before that pool's first
            // Add, while its key list is still null.
            DataPoolSFColumnRebar pPool = (DataPoolSFColumnRebar)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return (pPool.m_pList.GetList(Key, ref rpList));
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        //
        // Internal Method
        //
        internal bool PrivateAdd(DataColumnRebar pDBData)
        {
            if (pDBData == null) return false;
            // A zero key is replaced by the pool's GetStartNum before insertion, and a failed
            // insert returns the rollback result.
            if (pDBData.m_key == 0)
                pDBData.m_key = ((DataPoolSFColumnRebar)m_pDataPool).GetStartNum();
            if (DB_Insert(pDBData))
                return true;
            return (RollbackTransaction());
        }
        internal bool PrivateDel(DataColumnRebar pDBData)
        {
            return (DB_Delete(pDBData));
        }
        internal bool PrivateModify(DataColumnRebar pDBDataOld, DataColumnRebar pDBDataNew)
        {
            return (DB_Update(pDBDataOld, pDBDataNew));
        }
        internal bool PrivateGet(DataColumnRebar pDBData)
        {
            if (!DB_Get(pDBData))
                return false;
            return true;
        }
        /// <summary>
        /// The lookup uses a temporary key-only record, so it yields only whether the key was
        /// found.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataColumnRebar Data = new DataColumnRebar(Key);
            return (DB_Get(Data));
        }
        internal bool OnPrivateDel(DataColumnRebar pDBData)
        {
            return true;
        }
    }
    #endregion Class ClassSFColumnRebar
}
