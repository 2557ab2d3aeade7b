/*
 * Keeps slab zone records keyed by int in a data pool and moves them to and from a binary stream.
 * ClassSlabZoneInfo supplies the pool and the class instance. ClassSlabZone registers a class ID
 * and six command IDs when its statics initialize, and its public methods wrap each key and value
 * in a DataSlabZone before handing it to the DB_ methods of its base class. Add works as
 * insert-or-update, Del removes keys one at a time, and the listing methods walk the pool with
 * GetStartData and GetNextData while the position stays positive. Read and Write share one layout:
 * the tag "SLAB_ZONE", a record count, then each key followed by its SlabZone data.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    // ---------------------------------------------------------------------------
    // class ClassSlabZoneInfo
    // ---------------------------------------------------------------------------
    internal class ClassSlabZoneInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolSlabZone();
        }
        public override int GetDataPoolSize()
        {
            // Matches the 20000 hash size that DataPoolSlabZone.Initialize gives its key list.
            return 20000;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassSlabZone();
        }
    }
    // ---------------------------------------------------------------------------
    // class ClassSlabZone
    // ---------------------------------------------------------------------------
    internal class ClassSlabZone : CBaseClass
    {
        // Static
        public static ClassSlabZoneInfo m_ClassInfo = new ClassSlabZoneInfo();
        /// <summary>
        /// Static initializers run in textual order. As a result, m_ClassInfo exists before it is
        /// registered here, and m_nClassID is set before the command registrations below use it.
        /// Reordering these lines would pass null or 0 instead.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// The six command registrations run once each, in this order. DataPoolSlabZone.DoCmd
        /// compares incoming commands against the ADD, DEL, MFD and MFS values.
        /// </summary>
        public static int UR_SLAB_ZONE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ZONE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ZONE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ZONE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ZONE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ZONE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        // Function
        public ClassSlabZone() { }

        // Destructor
        ~ClassSlabZone() { }

        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_SLAB_ZONE_CMD;
        }
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // A missing tag is not an error: only the tag string has been consumed, the pool is
            // left unchanged, and true is returned.
            if (myBinaryReader.ReadString() != "SLAB_ZONE")
                return true;
            int nCount = myBinaryReader.ReadInt32();
            DataSlabZone pData = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pData = new DataSlabZone();
                    // Keys go through Const.ConvertEntityKey on the way in, while Write stores
                    // m_key as it is.
                    pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

                    pData.m_data = new SlabZone();
                    pData.m_data.Read(myBinaryReader);
                    // A failed insert is turned into an exception so that the catch below handles
                    // it in the same way as a stream error.
                    if (!PrivateAdd(pData))
                        throw new ArgumentNullException(pData.ToString());
                }
            }
            catch (Exception theException)
            {
                // Any exception raised in the loop, including EndOfStreamException from a short
                // stream, shows an error dialog and makes Read return false.
                if (theException != null)
                    System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading SlabZone!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pTmp = null;
            // The count is written before the records, and Read loops exactly that many times, so
            // it must equal the number of records emitted below.
            int count = this.GetCount();
            myBinaryWriter.Write("SLAB_ZONE");
            myBinaryWriter.Write(count);
            //起始关键码
            int p = this.GetStartData();

            // The walk ends when the position is no longer positive. For an empty pool, only the
            // tag and the count are written.
            while (p > 0)
            {
                this.GetNextData(ref p, ref pTmp);
                if (pTmp != null)
                {
                    DataSlabZone pDBData = (DataSlabZone)pTmp;

                    myBinaryWriter.Write(pDBData.m_key);

                    pDBData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// Insert-or-update. For an existing key, the old record is passed as a key-only wrapper. A
        /// failure in either branch returns whatever RollbackTransaction returns.
        /// </summary>
        public bool Add(int Key, SlabZone rData)
        {
            DataSlabZone pDBData = new DataSlabZone(Key, rData);
            if (PrivateExist(Key))
            {
                DataSlabZone pDBDataOld = new DataSlabZone(Key);
                if (!PrivateModify(pDBDataOld, pDBData))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(pDBData))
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
        /// A null or empty list returns false. One wrapper is reused for every key, and deletion
        /// stops at the first key PrivateDel rejects, so later keys are never attempted.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
                return false;
            int nSize = raKey.Count;
            if (nSize <= 0)
                return false;

            DataSlabZone pDBData = new DataSlabZone();
            for (int i = 0; i < nSize; i++)
            {
                pDBData.m_key = raKey[i];
                if (!PrivateDel(pDBData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }
        public int GetCount()
        {
            return DB_GetCount();
        }
        /// <summary>
        /// On a miss, rData keeps its incoming value and false is returned.
        /// </summary>
        public bool Get(int Key, ref SlabZone rData)
        {
            DataSlabZone pDBData = new DataSlabZone(Key);
            if (!PrivateGet(pDBData))
                return false;
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        /// Only keys that are found are stored in paData, indexed by key. The result is
        /// paData.Count, which includes entries present before the call; for example, two existing
        /// entries plus one newly found key gives 3.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_SlabZone_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
            SlabZone rData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bIsGet = Get(paKey[i], ref rData);
                if (bIsGet) paData[paKey[i]] = rData;
            }
            return paData.Count;
        }
        /// <summary>
        /// Keys are appended and then the whole list is sorted, earlier contents included, but the
        /// return counts only the keys added. With raKey holding {9} and the pool holding keys 5
        /// and 2, raKey becomes {2, 5, 9} and 2 is returned.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nCount = 0;
            DB_CData pTmp = new DataSlabZone();

            int p = GetStartData();
            while (p > 0)
            {
                GetNextData(ref p, ref pTmp);
                if (pTmp != null)
                {
                    DataSlabZone pData = (DataSlabZone)pTmp;
                    raKey.Add(pData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            return nCount;
        }
        /// <summary>
        /// Returns mapData.Count, so entries already in the map before the call are counted too.
        /// </summary>
        public int GetAllDatas(ref T_SlabZone_Map mapData)
        {
            if (mapData == null) return 0;
            DB_CData pTmp = new DataSlabZone();

            int p = GetStartData();
            while (p > 0)
            {
                GetNextData(ref p, ref pTmp);
                if (pTmp != null)
                {
                    DataSlabZone pData = (DataSlabZone)pTmp;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            return mapData.Count;
        }
        /// <summary>
        /// Casts the pool to DataPoolSlabZone and asks its key list about Key. Returns false while
        /// that list has not yet been created by the pool's Initialize.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolSlabZone pDataPool = (DataPoolSlabZone)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        /// <summary>
        /// Key 0 marks a record with no key yet. The pool's GetStartNum supplies one, and it is
        /// written back into pDBData, so the caller's wrapper carries the assigned key.
        /// </summary>
        internal bool PrivateAdd(DataSlabZone pDBData)
        {
            if (pDBData == null)
                return false;
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolSlabZone)m_pDataPool).GetStartNum();
            }
            if (DB_Insert(pDBData)) return true;
            return RollbackTransaction();
        }
        internal bool PrivateDel(DataSlabZone pDBData)
        {
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataSlabZone pDBDataOld, DataSlabZone pDBDataNew)
        {
            if (DB_Update(pDBDataOld, pDBDataNew)) return true;
            else return false;
        }
        internal bool PrivateGet(DataSlabZone pDBData)
        {
            if (!DB_Get(pDBData)) return false;
            return true;
        }
        /// <summary>
        /// Existence is tested with a full DB_Get into a throwaway wrapper, and the fetched data is
        /// discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataSlabZone pDBData = new DataSlabZone(Key);
            return DB_Get(pDBData);
        }
        /// <summary>
        /// Returns true without inspecting the record.
        /// </summary>
        internal bool OnPrivateDel(DataSlabZone pDBData)
        {
            return true;
        }
    }
}
