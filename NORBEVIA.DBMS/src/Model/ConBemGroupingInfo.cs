/*
 * Keeps ConBemGroupingInfo records under integer keys, and saves them to and loads them from a
 * tagged section of a binary file. ClassConBemGroupingInfo is what callers use: it wraps each
 * record and its key in a DataConBemGroupingInfo and hands that wrapper to the DB_ methods of its
 * base class. DataPoolConBemGroupingInfo holds the records in a map and tracks an edit list for
 * each key. It reacts to the add, delete and modify command IDs that the class registers when its
 * static fields are set up. A modify arrives as two commands: MFD stores the new wrapper, then MFS
 * swaps it in for the old one.
 */
using System;
using System.IO;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Holds the size shared by the pool's edit list and GetDataPoolSize; the private constructor
    /// stops instances being made.
    /// </summary>
    internal class DEF_CONBEMGROUPINGINFO
    {
        public const int D_HASH_SIZE_CONBEMGROUPINGINFO = 500;
        private DEF_CONBEMGROUPINGINFO() { }
    }

    /// <summary>
    /// Pairs an integer key with one ConBemGroupingInfo so a record can pass through the untyped
    /// DB_CData calls of the base classes and the pool.
    /// </summary>
    internal class DataConBemGroupingInfo : CBaseData
    {
        public int m_key;
        public ConBemGroupingInfo m_data;

        public DataConBemGroupingInfo() { }

        public DataConBemGroupingInfo(int Key) { m_key = Key; }

        public DataConBemGroupingInfo(int Key, ConBemGroupingInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// Resets the key to 0 and, if a record is attached, resets that record in place; a null
        /// record stays null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        public override DB_CData Duplicate() { return new DataConBemGroupingInfo(m_key, m_data); }

        public override void Copy(DB_CData pDBData)
        {
            // A wrapper of any other data class makes this cast throw InvalidCastException.
            DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
            this.m_key = rData.m_key;
            this.m_data = rData.m_data;
        }
    }

    /// <summary>
    /// Stores this class's records: m_pcmPool maps key to record and m_pList tracks edit state per
    /// key; both stay null until Initialize, which Add calls on first use.
    /// </summary>
    internal class DataPoolConBemGroupingInfo : CBaseDataPool
    {
        /* 全部的编辑状态的数据都保存在这 */
        public DB_CDataList m_pList;
        /* 修改数据时保存中间数据   */
        protected DataConBemGroupingInfo                  m_NewData;
        /* map形式保存数据  */
        protected T_ConBemGroupingInfo_Map m_pcmPool;

        public DataPoolConBemGroupingInfo()
        { }

        ~DataPoolConBemGroupingInfo()
        { }

        /* 在这里创建保存数据的map和用于保存编辑状态数据的数组 */
        public virtual void Initialize()
        {
            m_pcmPool = new T_ConBemGroupingInfo_Map();
            m_pList = new DB_CDataList(DEF_CONBEMGROUPINGINFO.D_HASH_SIZE_CONBEMGROUPINGINFO);
        }

        /// <summary>
        /// Returns 0 before the first Add, because the map is created lazily.
        /// </summary>
        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            else
                return 0;
        }

        /// <summary>
        /// A modify needs two calls in order: MFD first stores the new wrapper in m_NewData, and
        /// MFS then passes the old wrapper to Modify along with whatever m_NewData holds. Other
        /// command IDs, such as CMD and LMT, change nothing and still return true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_ADD)
                Add(pDBData);
            else if (nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_DEL)
                Del(pDBData);
            else if (nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_MFD)
                m_NewData = (DataConBemGroupingInfo)pDBData;
            else if (nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_MFS)
                Modify(pDBData, m_NewData);
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                this.Initialize();
            DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
            // The key goes into the edit list only when the map does not hold it yet, so adding
            // the same key twice gives it one edit-list entry.
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (false == bRet)
                m_pList.AddList(rData.m_key);
            m_pcmPool.Add(rData.m_key, rData.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            // Does nothing if the pool was never initialized; a missing key is also ignored.
            if (m_pcmPool == null)
                return;
            DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (true == bRet)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Replacement is a delete by the old key followed by an add of the new wrapper. If the
            // keys differ, the record moves: old key 5 and new key 8 leave 8 in the pool and 5
            // gone.
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return false;
            DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            // On a hit, the stored record is written back into the caller's wrapper; on a miss,
            // that wrapper's m_data keeps its old value.
            if (bRet)
                rData.m_data = m_pcmPool[rData.m_key];
            return bRet;
        }

        public override int GetStart()
        {
            // Position 0 means there is nothing to walk; callers loop while the position is above
            // 0.
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            else
                return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            ConBemGroupingInfo rData = null;

            // Moves rPos on and returns a new wrapper for the entry it passed. Callers reach this
            // only after GetStart has given a position above 0.
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);
            pDBData = new DataConBemGroupingInfo(nKey, rData);
        }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
                return false;
            else
                return m_pcmPool.Contains(Key);
        }

        public override void GetNextKey(ref int rPos, ref int Key) { m_pcmPool.GetNextKey(ref rPos, ref Key); }
    }


    /// <summary>
    /// The factory the class registry uses to create this class's pool and instance and to read the
    /// pool size.
    /// </summary>
    internal class ClassConBemGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool() { return new DataPoolConBemGroupingInfo(); }

        public override int GetDataPoolSize() { return DEF_CONBEMGROUPINGINFO.D_HASH_SIZE_CONBEMGROUPINGINFO; }

        public override CBaseClass CreateClassInst() { return new ClassConBemGroupingInfo(); }
    }

    internal class ClassConBemGroupingInfo : CBaseClass
    {
        /* 在这里定义必要的特殊静态成员 */
        public static ClassConBemGroupingInfoInfo m_ClassInfo = new ClassConBemGroupingInfoInfo();
        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo already exists when it is
        /// registered here, and m_nClassID is set before the command IDs below are registered
        /// against it.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Each name holds the value of its own RegisterClassCmd call, and these calls run in
        /// declaration order.
        /// </summary>
        public static int UR_CONBEMGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONBEMGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONBEMGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONBEMGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONBEMGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONBEMGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        /*################################################*/
        /*####        constructor and destructor it           ####*/
        public ClassConBemGroupingInfo() { }

        ~ClassConBemGroupingInfo() { }

        /*################################################*/
        /*####              classid cmdid           ####*/
        public override int GetClassID() { return m_nClassID; }

        public override int GetCmdID() { return ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_CMD; }

        /*1.  读取文件数据 */
        public override bool Read(BinaryReader myBinaryReader)
        {
            // Remembers where the section starts so the tag can be put back when it belongs to
            // some other section.
            long nStartPos = myBinaryReader.BaseStream.Position;
            String strID = myBinaryReader.ReadString();
            // If the section tag does not match, nothing is consumed and the read still counts
            // as success.
            if (strID != "CONBEMGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // Layout after the tag: an Int32 count, then for each entry an Int32 key followed by
            // the record as ConBemGroupingInfo.Read consumes it; Write emits the same order.
            int nInfoN = myBinaryReader.ReadInt32();
            DataConBemGroupingInfo pData = null;
            try
            {
                for (int i = 0; i < nInfoN; ++i)
                {
                    pData = new DataConBemGroupingInfo();
                    pData.m_key = myBinaryReader.ReadInt32();
                    pData.m_data = ConBemGroupingInfo.Read(myBinaryReader);
                    // A failed insert is raised as an exception so it lands in the catch below,
                    // which shows the error and makes Read return false.
                    if (false == this.PrivateAdd(pData))
                        throw (new System.ArgumentNullException(pData.ToString()));
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading ConBemGroupingInfo!"),
                        "Error", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /*2.  写入文件数据 */
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count comes from GetCount and is written ahead of the entries; the loop then
            // writes one key and one record for each entry the walk returns.
            int nCount = this.GetCount();
            myBinaryWriter.Write("CONBEMGROUPINGINFO");
            myBinaryWriter.Write(nCount);
            int nPos = this.GetStartData();
            while (0 < nPos)
            {
                this.GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
                    myBinaryWriter.Write(rData.m_key);
                    rData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        /*################################################*/
        /*####              public it           ####*/
        public bool Exist(int Key) { return this.PrivateExist(Key); }

        /*3.  添加一条数据 */
        public bool Add(int Key, ConBemGroupingInfo rData)
        {
            // Inserts a new key or replaces an existing one. On replace, PrivateModify gets an old
            // wrapper that holds only the key, since the pool's Del looks at nothing but the key.
            DataConBemGroupingInfo pData = new DataConBemGroupingInfo(Key, rData);
            if (this.PrivateExist(Key) == true)
            {
                DataConBemGroupingInfo pOldData = new DataConBemGroupingInfo(Key);
                if (false == this.PrivateModify(pOldData, pData))
                    return this.RollbackTransaction();
            }
            else
            {
                if (false == this.PrivateAdd(pData))
                    return this.RollbackTransaction();
            }
            return true;
        }

        /*4.  根据关键字删除一条数据 */
        public bool Del(int Key)
        {
            // Puts the single key in a list so it takes the multi-key path and its rollback
            // handling.
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return this.Del(raKey);
        }

        /*5.  根据关键字删除多条数据 */
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null) return false;
            int nCount = raKey.Count;
            if (nCount <= 0) return false;
            // A null or empty list fails. Keys are deleted in list order using one reused wrapper,
            // and the first failing key ends the loop with RollbackTransaction's result, so later
            // keys are not tried.
            DataConBemGroupingInfo rData = new DataConBemGroupingInfo();
            for (int i = 0; i < nCount; ++i)
            {
                rData.m_key = raKey[i];
                if (false == this.PrivateDel(rData))
                    return (this.RollbackTransaction());
            }
            return true;
        }

        /*6.  得到数据总数量 */
        public int GetCount() { return this.DB_GetCount(); }

        /*7.  获取数据 */
        public bool Get(int Key, ref ConBemGroupingInfo rData)
        {
            DataConBemGroupingInfo pData = new DataConBemGroupingInfo(Key);
            // When the key is absent this returns false and leaves rData as it was.
            if (false == this.PrivateGet(pData)) return false;
            rData = pData.m_data;
            return true;
        }

        /*8.  获取数据量 */
        public int GetList(T_Key_List paKey, ref T_ConBemGroupingInfo_List paData)
        {
            // Keys that are not found are skipped; paData is filled by key.
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
            ConBemGroupingInfo rData = null;
            for (int i = 0; i < paKey.Count; ++i)
            {
                bool bRet = this.Get(paKey[i], ref rData);
                if (bRet)
                    paData[paKey[i]] = rData;
            }
            // The count includes what paData held before the call: with 2 existing entries and 3
            // requested keys, 2 of them found and new, this returns 4.
            return paData.Count;
        }

        /*9.  获取格式化数据 */
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nCount = 0;
            // raKey is added to, not cleared, so the final sort orders old and new keys together.
            DB_CData pDBData = new DataConBemGroupingInfo();
            int nPos = GetStartData();
            while (0 < nPos)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
                    raKey.Add(rData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            // The number of keys added. The sorted keys are returned through raKey.
            return nCount;
        }

        /*10. 获取所有数据 */
        public int GetAllDatas(ref T_ConBemGroupingInfo_Map mapData)
        {
            if (mapData == null) return 0;
            // Entries go into mapData through Add, and the result also counts entries mapData held
            // before the call.
            DB_CData pDBData = new DataConBemGroupingInfo();
            int nPos = GetStartData();
            while (0 < nPos)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataConBemGroupingInfo rData = (DataConBemGroupingInfo)pDBData;
                    mapData.Add(rData.m_key, rData.m_data);
                }
            }
            return mapData.Count;
        }


        /*11. 获取该数据类型的当前编辑状态 */
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Casts the base class's pool to reach its edit list; returns false while that list
            // has not been created.
            DataPoolConBemGroupingInfo pClsType = (DataPoolConBemGroupingInfo)m_pDataPool;
            if (pClsType.m_pList == null)
                return false;
            return pClsType.m_pList.GetList(Key, ref rpList);
        }


        /// <summary>
        /// To walk the records, start with GetStartData and call GetNextData while the position
        /// stays above 0.
        /// </summary>
        public int GetStartData() { return DB_GetStart(); }
        public void GetNextData(ref int rPos, ref DB_CData pDBData) { DB_GetNext(ref rPos, ref pDBData); }

        /*################################################*/
        /*####              internal it           ####*/
        internal bool PrivateAdd(DataConBemGroupingInfo pDBData)
        {
            if (pDBData == null) return false;

            // A key of 0 asks the pool for one through GetStartNum. The chosen key is written back
            // into pDBData, so the caller can read the assigned key from the wrapper.
            if (pDBData.m_key == 0)
            {
                DataPoolConBemGroupingInfo pClsType = (DataPoolConBemGroupingInfo)m_pDataPool;
                pDBData.m_key = pClsType.GetStartNum();
            }
            if (DB_Insert(pDBData) == false)
                return this.RollbackTransaction();
            else
                return true;
        }

        internal bool PrivateDel(DataConBemGroupingInfo pDBData) { return DB_Delete(pDBData); }
        internal bool PrivateModify(DataConBemGroupingInfo pDBDataOld, DataConBemGroupingInfo pDBDataNew) { return DB_Update(pDBDataOld, pDBDataNew); }

        internal bool PrivateGet(DataConBemGroupingInfo pDBData)
        {
            if (false == DB_Get(pDBData)) return false;
            return true;
        }

        internal bool PrivateExist(int Key)
        {
            // Probes with a throwaway wrapper and uses only whether the key was found.
            DataConBemGroupingInfo pData = new DataConBemGroupingInfo(Key);
            return this.DB_Get(pData);
        }

        internal bool OnPrivateDel(DataConBemGroupingInfo pDBData)
        {
            // Accepts every deletion with no checks.
            return true;
        }
    }
}
