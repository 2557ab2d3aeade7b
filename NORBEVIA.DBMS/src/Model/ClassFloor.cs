/*
 * Registers floor records as a data class and exposes keyed storage for them. ClassFloorInfo
 * supplies the pool and instance factories, and ClassFloor wraps the inherited DB_* calls in
 * public CRUD, query and binary file I/O methods. Public methods go through the Private* helpers,
 * which call DB_Insert, DB_Delete, DB_Update and DB_Get on the base class; a failed add, modify or
 * delete returns the result of RollbackTransaction. Every iteration follows one pattern: take a
 * position from GetStartData, then call GetNextData while the position stays above zero. Write
 * emits a "FLOOR" tag, a count and key/data pairs, and Read consumes the same layout.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NORBEVIA;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Describes the floor class to the registry: it creates a DataPoolFloor, reports a pool size
    /// of 10000 and creates ClassFloor instances.
    /// </summary>
    class ClassFloorInfo : AppDB.DataClass.CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolFloor();
        }
        public override int GetDataPoolSize()
        {
            return 10000;
        }
        public override AppDB.DataClass.CBaseClass CreateClassInst()
        {
            return new ClassFloor();
        }
    }
    class ClassFloor : AppDB.DataClass.CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo exists before it is registered,
        /// and m_nClassID is set before the command IDs below are registered against it; reordering
        /// these lines changes which ID each command receives.
        /// </summary>
        public static ClassFloorInfo m_ClassInfo = new ClassFloorInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        // Command IDs
        public static int UR_FLOOR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FLOOR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FLOOR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FLOOR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// UR_FLOOR_MFD and UR_FLOOR_MFS work as a pair in DataPoolFloor.DoCmd: MFD stores the new
        /// record and MFS applies the modification using it.
        /// </summary>
        public static int UR_FLOOR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FLOOR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public ClassFloor()
            : base()
        {
        }
        ~ClassFloor()
        {

        }
        /// IMPLEMENT OF MUST-OVERRIDE
        public override int GetClassID()
        {
            return m_nClassID;
        }

        //---  File I/O Implement ---//
        public override int GetCmdID()
        {
            return UR_FLOOR_CMD;
        }
        /// <summary>
        /// Reads the layout that Write produces: the tag, an Int32 count, then for each floor an
        /// Int32 key followed by the Floor.Read data.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            string strTag;
            long nStartPos = myBinaryReader.BaseStream.Position;
            strTag = myBinaryReader.ReadString();
            // If the tag is anything other than "FLOOR", the stream is rewound to its start
            // position and true is returned, so a stream without a floor section reads as empty
            // and nothing is consumed.
            if (strTag != "FLOOR")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            int i, nCount;
            nCount = myBinaryReader.ReadInt32();

            DataFloor pData = null;
            try
            {
                for (i = 0; i < nCount; i++)
                {
                    pData = new DataFloor();
                    pData.m_key = myBinaryReader.ReadInt32();

                    pData.m_data = Floor.Read(myBinaryReader, pData.m_key);

                    // These three calls post-process each Floor before it is added to the pool.
                    pData.m_data.ConvertDataKeys();
                    pData.m_data.MakeBemEleBemSpanMap();
                    pData.m_data.MakeWallEleWallMap();

                    // A key of 0 read from the stream is replaced inside PrivateAdd by the pool's
                    // GetStartNum value.
                    bool bOk = this.PrivateAdd(pData);

                    if (bOk == false)
                    {
                        // Throwing here hands the failure to the catch below, which shows one
                        // error box and returns false; floors added before the failing one stay in
                        // the pool.
                        throw new ArgumentNullException(pData.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                if (exc != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading floor!"),
                                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            int nCount = this.GetCount();

            // tag = FLOOR
            myBinaryWriter.Write("FLOOR");
            // count of floors
            myBinaryWriter.Write(nCount);

            int pos;
            pos = this.GetStartData();
            // The loop runs while the position is positive; GetNextData advances pos and loads the
            // record at that position.
            while (pos > 0)
            {
                this.GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataFloor pTemp = (DataFloor)pData;
                    myBinaryWriter.Write(pTemp.m_key);
                    pTemp.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        //--- CRUD operator ---//
        public bool Exist(int Key)
        {
            return this.PrivateExist(Key);
        }

        /// <summary>
        /// Works as an upsert. For an existing key, the record is replaced through PrivateModify,
        /// with an old record that holds only the key. Otherwise the record is inserted. Example:
        /// Add(5, f) updates key 5 when it exists and inserts it when it does not.
        /// </summary>
        public bool Add(int Key, Floor rData)
        {
            DataFloor pData = new DataFloor(Key, rData);
            if (this.PrivateExist(Key))
            {
                DataFloor pOldData = new DataFloor(Key);
                if (this.PrivateModify(pOldData, pData) == false)
                {
                    return this.RollbackTransaction();
                }
            }
            else if (this.PrivateAdd(pData) == false)
            {
                return this.RollbackTransaction();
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
        /// Deletes keys in list order, reusing one DataFloor whose key is overwritten on each pass.
        /// A null or empty list returns false. The first failed delete stops the loop and returns
        /// RollbackTransaction's result; keys earlier in the list have already been processed.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
                return false;
            int i, nCount = raKey.Count;
            if (nCount <= 0)
                return false;

            DataFloor pData = new DataFloor();
            for (i = 0; i < nCount; i++)
            {
                pData.m_key = raKey[i];
                if (this.PrivateDel(pData) == false)
                {
                    return this.RollbackTransaction();
                }
            }
            return true;
        }
        public int GetCount()
        {
            return this.DB_GetCount();
        }
        public bool Get(int Key, ref Floor rData)
        {
            DataFloor pData = new DataFloor(Key);
            if (this.PrivateGet(pData) == false)
            {
                return false;
            }
            rData = pData.m_data;
            return true;
        }
        /// <summary>
        /// paData is cleared first, then filled in key order with the floors found. Keys with no
        /// record are skipped, so for keys {1, 2, 9} where only 1 and 2 exist the result is 2.
        /// Returns 0 without touching paData when any argument is null or the key list is empty.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_Floor_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
            {
                return 0;
            }
            paData.Clear();
            Floor cData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool ex = Get(paKey[i], ref cData);
                if (ex == true)
                {
                    paData.Add(cData);
                }
            }
            return paData.Count;
        }
        /// <summary>
        /// Keys are appended to raKey without clearing it first, and the whole list, including keys
        /// it already held, is sorted afterwards.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            // Returns the number of keys added by this call.
            int nCount = 0;
            DB_CData pData = new DataFloor();
            int pos = this.GetStartData();
            while (pos > 0)
            {
                this.GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataFloor pTemp = (DataFloor)pData;
                    raKey.Add(pTemp.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            return nCount;
        }
        /// <summary>
        /// mapData is not cleared, so the returned value is the map's total count, which includes
        /// any entries it held before the call.
        /// </summary>
        public int GetAllDatas(ref T_Floor_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pData = null;
            int pos = this.GetStartData();
            while (pos > 0)
            {
                this.GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataFloor pTemp = (DataFloor)pData;
                    mapData.Add(pTemp.m_key, pTemp.m_data);
                }
            }
            return mapData.Count;
        }
        /// <summary>
        /// The pool's key list is created by DataPoolFloor.Initialize, so false here means the pool
        /// has not been initialised yet.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolFloor pPool = (DataPoolFloor)this.m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {
            return this.DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            this.DB_GetNext(ref rPos, ref pDBData);
        }

        internal bool PrivateAdd(DataFloor pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // Key 0 means no key has been assigned. The pool's GetStartNum supplies one, and it is
            // written back into the record so the caller sees it.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolFloor)this.m_pDataPool).GetStartNum();
            }

            if (this.DB_Insert(pDBData) == false)
            {
                return this.RollbackTransaction();
            }
            return true;
        }
        internal bool PrivateDel(DataFloor pDBData)
        {
            return this.DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataFloor pDBDataOld, DataFloor pDBDataNew)
        {
            return this.DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataFloor pDBData)
        {
            if (this.DB_Get(pDBData) == false)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Existence is tested by a DB_Get on a key-only record; the fetched data is discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataFloor pData = new DataFloor(Key);
            return this.DB_Get(pData);
        }

        /********************/
        /* rule check       */
        /********************/
        internal bool OnPrivateDel(DataFloor pDBData)
        {
            // Rule check for deletes: it returns true for every record, so no delete is blocked.
            return true;
        }
    }
}
