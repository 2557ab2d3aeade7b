/*
 * Keeps SlabOpening records under integer keys, and loads them from and saves them to a binary
 * section tagged "SLAB_OPENING". ClassSlabOpening builds a DataSlabOpening from each key and
 * record and routes it through the DB_ methods of its base class. DataPoolSlabOpening holds the
 * records in a map with an edit list for each key, and applies the command IDs that
 * ClassSlabOpening registers in its static initializers. A modify arrives as MFD, which holds the
 * replacement, and then MFS, which swaps out the old entry. Keys read from a file pass through
 * Const.ConvertEntityKey before they are stored.
 */
using System;
using System.IO;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// The size given to the edit list and reported by GetDataPoolSize; the private constructor
    /// stops instances being made.
    /// </summary>
    internal class DEF_SLAB_OPENING
    {
        public const int D_HASH_SIZE_SLAB_OPENING = 20000;
        private DEF_SLAB_OPENING() { }
    }

    /// <summary>
    /// Carries one key and one SlabOpening through the base classes' DB_CData calls and the pool.
    /// </summary>
    internal class DataSlabOpening : CBaseData
    {
        public int m_key;
        public SlabOpening m_data;

        public DataSlabOpening() { }

        public DataSlabOpening(int Key) { m_key = Key; }

        public DataSlabOpening(int Key, SlabOpening rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// Sets the key back to 0 and resets an attached record in place; if m_data is null it is
        /// left null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        public override DB_CData Duplicate() { return new DataSlabOpening(m_key, m_data); }

        public override void Copy(DB_CData pDBData)
        {
            // Throws InvalidCastException if given a wrapper of another data class.
            DataSlabOpening rData = (DataSlabOpening)pDBData;
            this.m_key = rData.m_key;
            this.m_data = rData.m_data;
        }
    }

    /// <summary>
    /// Holds this class's records: m_pcmPool maps key to SlabOpening and m_pList keeps edit state
    /// per key. Both are null until Initialize, which Add runs on first use.
    /// </summary>
    internal class DataPoolSlabOpening : CBaseDataPool
    {
        /* 全部的编辑状态的数据都保存在这*/
        public DB_CDataList m_pList;
        /* 修改数据时保存中间数据   */
        protected DataSlabOpening                  m_NewData;
        /* map形式保存数据  */
        protected T_SlabOpening_Map m_pcmPool;

        public DataPoolSlabOpening()
        { }

        ~DataPoolSlabOpening()
        { }

        /* 在这里创建保存数据的map和用于保存编辑状态数据的数组 */
        public virtual void Initialize()
        {
            m_pcmPool = new T_SlabOpening_Map();
            m_pList = new DB_CDataList(DEF_SLAB_OPENING.D_HASH_SIZE_SLAB_OPENING);
        }

        /// <summary>
        /// 0 is the count before the first Add, because the map is built lazily.
        /// </summary>
        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            else
                return 0;
        }

        /// <summary>
        /// MFD must come before MFS: MFD only stores the incoming wrapper in m_NewData, and MFS
        /// then calls Modify with its own wrapper as the old value and m_NewData as the new. LMT,
        /// CMD and unknown IDs change nothing, and the result is true in every case.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassSlabOpening.UR_SLAB_OPENING_ADD)
                Add(pDBData);
            else if (nCmd == ClassSlabOpening.UR_SLAB_OPENING_DEL)
                Del(pDBData);
            else if (nCmd == ClassSlabOpening.UR_SLAB_OPENING_MFD)
                m_NewData = (DataSlabOpening)pDBData;
            else if (nCmd == ClassSlabOpening.UR_SLAB_OPENING_MFS)
                Modify(pDBData, m_NewData);
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                this.Initialize();
            DataSlabOpening rData = (DataSlabOpening)pDBData;
            // The edit list gets the key only when the map lacks it, so re-adding a key does not
            // give it a second edit-list entry.
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (false == bRet)
                m_pList.AddList(rData.m_key);
            m_pcmPool.Add(rData.m_key, rData.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            // Returns early if the map was never created; an absent key changes nothing.
            if (m_pcmPool == null)
                return;
            DataSlabOpening rData = (DataSlabOpening)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (true == bRet)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Removes by the old key and then adds the new wrapper. Old key 12 with new key 30
            // leaves only 30, while equal keys simply replace the record.
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return false;
            DataSlabOpening rData = (DataSlabOpening)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            // Found records are copied into the caller's wrapper; when the key is missing, its
            // m_data is not touched.
            if (bRet)
                rData.m_data = m_pcmPool[rData.m_key];
            return bRet;
        }

        public override int GetStart()
        {
            // 0 is the end marker; the walking loops in ClassSlabOpening stop as soon as the
            // position is 0.
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            else
                return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            SlabOpening rData = null;

            // Moves rPos past one entry and wraps that entry's key and record in a new
            // DataSlabOpening. Callers call this only while the position is above 0.
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);
            pDBData = new DataSlabOpening(nKey, rData);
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
    /// The registry factory that creates this class's pool and instance and supplies the pool size.
    /// </summary>
    internal class ClassSlabOpeningInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool() { return new DataPoolSlabOpening(); }

        public override int GetDataPoolSize() { return DEF_SLAB_OPENING.D_HASH_SIZE_SLAB_OPENING; }

        public override CBaseClass CreateClassInst() { return new ClassSlabOpening(); }
    }

    internal class ClassSlabOpening : CBaseClass
    {
        /* 在这里定义必要的特殊静态成员 */
        public static ClassSlabOpeningInfo m_ClassInfo = new ClassSlabOpeningInfo();
        /// <summary>
        /// Textual order of static initializers matters: m_ClassInfo must be built before this
        /// registration, and m_nClassID must be set before the command registrations below use it.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Each command name holds the result of its own RegisterClassCmd call, and the calls run
        /// in the order written.
        /// </summary>
        public static int UR_SLAB_OPENING_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_OPENING_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_OPENING_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_OPENING_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_OPENING_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_OPENING_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        /*################################################*/
        /*####        constructor it           ####*/
        public ClassSlabOpening() { }

        ~ClassSlabOpening() { }

        /*################################################*/
        /*####              classid cmdid           ####*/
        public override int GetClassID() { return m_nClassID; }

        public override int GetCmdID() { return ClassSlabOpening.UR_SLAB_OPENING_CMD; }

        /*1.  读取文件数据 */
        public override bool Read(BinaryReader myBinaryReader)
        {
            // On a stream that cannot seek, the start position is -1 and the tag cannot be put
            // back.
            long lStartPos = myBinaryReader.BaseStream.CanSeek ? myBinaryReader.BaseStream.Position : -1;
            String strID = myBinaryReader.ReadString();
            // A foreign tag is left for the next section reader: the stream is rewound when
            // possible, and true is returned without reading entries.
            if (strID != "SLAB_OPENING")
            {
                if (lStartPos >= 0)
                    myBinaryReader.BaseStream.Position = lStartPos;
                return true;
            }
            // Layout: an Int32 count, then for each entry an Int32 key and a SlabOpening as its
            // Read method consumes it. Write emits the key and record in the same order.
            int nInfoN = myBinaryReader.ReadInt32();
            DataSlabOpening pData = null;
            try
            {
                for (int i = 0; i < nInfoN; ++i)
                {
                    pData = new DataSlabOpening();
                    // The key read from the file is passed through Const.ConvertEntityKey before
                    // it is stored.
                    pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pData.m_data = new SlabOpening();
                    pData.m_data.Read(myBinaryReader);
                    // A failed insert becomes an exception so the catch handles it, which shows a
                    // message box and returns false.
                    if (false == this.PrivateAdd(pData))
                        throw (new System.ArgumentNullException(pData.ToString()));
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading SlabOpening!"),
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
            // The header count comes from GetCount, and after it one key and record are written
            // for each entry the walk yields.
            int nCount = this.GetCount();
            myBinaryWriter.Write("SLAB_OPENING");
            myBinaryWriter.Write(nCount);
            int nPos = this.GetStartData();
            while (0 < nPos)
            {
                this.GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlabOpening rData = (DataSlabOpening)pDBData;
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
        public bool Add(int Key, SlabOpening rData)
        {
            // When the key exists, this becomes a modify whose old wrapper carries only the key,
            // which is all the pool's Del reads; otherwise it is a plain insert.
            DataSlabOpening pData = new DataSlabOpening(Key, rData);
            if (this.PrivateExist(Key) == true)
            {
                DataSlabOpening pOldData = new DataSlabOpening(Key);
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
            // Sends a single key through the list overload so it shares that overload's rollback
            // behavior.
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
            // A null or empty list returns false. One wrapper is reused for each key in order, and
            // the first failed delete stops the loop and returns RollbackTransaction's result.
            DataSlabOpening rData = new DataSlabOpening();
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
        public bool Get(int Key, ref SlabOpening rData)
        {
            DataSlabOpening pData = new DataSlabOpening(Key);
            // A missing key returns false and leaves rData as the caller passed it.
            if (false == this.PrivateGet(pData)) return false;
            rData = pData.m_data;
            return true;
        }

        /*8.  获取数据量 */
        public int GetList(T_Key_List paKey, ref T_SlabOpening_List paData)
        {
            // Missing keys are skipped without failing the call; found records are stored in
            // paData under their key.
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
            SlabOpening rData = null;
            for (int i = 0; i < paKey.Count; ++i)
            {
                bool bRet = this.Get(paKey[i], ref rData);
                if (bRet)
                    paData[paKey[i]] = rData;
            }
            // The count includes entries paData held before the call: 1 existing entry plus 2
            // newly found keys gives 3.
            return paData.Count;
        }

        /*9.  获取格式化数据 */
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nCount = 0;
            // raKey is appended to, not cleared, so keys it already held are sorted together with
            // the new ones.
            DB_CData pDBData = new DataSlabOpening();
            int nPos = GetStartData();
            while (0 < nPos)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlabOpening rData = (DataSlabOpening)pDBData;
                    raKey.Add(rData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            // nCount is the number of keys added. The keys are returned through raKey, sorted in
            // ascending order.
            return nCount;
        }

        /*10. 获取所有数据 */
        public int GetAllDatas(ref T_SlabOpening_Map mapData)
        {
            if (mapData == null) return 0;
            // Entries are inserted with mapData.Add, and the return value counts earlier contents
            // of mapData as well.
            DB_CData pDBData = new DataSlabOpening();
            int nPos = GetStartData();
            while (0 < nPos)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlabOpening rData = (DataSlabOpening)pDBData;
                    mapData.Add(rData.m_key, rData.m_data);
                }
            }
            return mapData.Count;
        }


        /*11. 获取该数据类型的当前编辑状态 */
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Reaches the edit list through a cast of the base class's pool; returns false if that
            // list has not been created yet.
            DataPoolSlabOpening pClsType = (DataPoolSlabOpening)m_pDataPool;
            if (pClsType.m_pList == null)
                return false;
            return pClsType.m_pList.GetList(Key, ref rpList);
        }


        /// <summary>
        /// To walk the records, take the start position and call GetNextData while the position
        /// stays above 0.
        /// </summary>
        public int GetStartData() { return DB_GetStart(); }
        public void GetNextData(ref int rPos, ref DB_CData pDBData) { DB_GetNext(ref rPos, ref pDBData); }

        /*################################################*/
        /*####              internal it           ####*/
        internal bool PrivateAdd(DataSlabOpening pDBData)
        {
            if (pDBData == null) return false;

            // Key 0 means the pool supplies the key through GetStartNum, and the key is written
            // back into pDBData so the caller sees it.
            if (pDBData.m_key == 0)
            {
                DataPoolSlabOpening pClsType = (DataPoolSlabOpening)m_pDataPool;
                pDBData.m_key = pClsType.GetStartNum();
            }
            if (DB_Insert(pDBData) == false)
                return this.RollbackTransaction();
            else
                return true;
        }

        internal bool PrivateDel(DataSlabOpening pDBData) { return DB_Delete(pDBData); }
        internal bool PrivateModify(DataSlabOpening pDBDataOld, DataSlabOpening pDBDataNew) { return DB_Update(pDBDataOld, pDBDataNew); }

        internal bool PrivateGet(DataSlabOpening pDBData)
        {
            if (false == DB_Get(pDBData)) return false;
            return true;
        }

        internal bool PrivateExist(int Key)
        {
            // Uses a temporary wrapper and keeps only whether the lookup found the key.
            DataSlabOpening pData = new DataSlabOpening(Key);
            return this.DB_Get(pData);
        }

        internal bool OnPrivateDel(DataSlabOpening pDBData)
        {
            // Accepts every deletion without any checks.
            return true;
        }

    }
}
