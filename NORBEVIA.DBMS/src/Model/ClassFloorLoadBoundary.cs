/*
 * Stores floor load boundaries in the keyed database layer. FloorLoadBoundary holds the payload: a
 * one-way flag, a direction and a node key list. DataFloorLoadBoundary pairs that payload with an
 * integer key. DataPoolFloorLoadBoundary keeps the pairs in a hash map with an index list, and its
 * DoCmd turns registered command IDs into Add, Del and Modify. ClassFloorLoadBoundary is the
 * public face: it wraps keys into records, calls the base-class DB_ operations and rolls back on
 * failure. Persistence writes an ident string, a count, then a key and payload per record, and
 * Read consumes them in that same order.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Types;
using System.IO;
using NORBEVIA.MathLib;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Constant holder for this data class; the private constructor keeps it from being
    /// instantiated.
    /// </summary>
    internal class DEF_FLOORLOADBOUNDARY
    {
        /// <summary>
        /// Passed as capacity to the pool's DB_CDataList and reported by
        /// ClassFloorLoadBoundaryInfo.GetDataPoolSize.
        /// </summary>
        public const int D_HASH_SIZE_FLOORLOADBOUNDARY = 10007;		//	hash size
        public const int D_FLOORLOADBOUNDARY_K_MIN = 1;               //  最小关键字
        public const int D_FLOORLOADBOUNDARY_K_MAX = 99999;               //  最大关键字

        public const int D_FLOORLOADBOUNDARY_TYPE_SFLOORLOADBOUNDARY = 1;	//	类型: suport

        private DEF_FLOORLOADBOUNDARY() { }
    }

    /// <summary>
    /// 楼面荷载边界
    /// </summary>
    public class FloorLoadBoundary
    {
        #region Variables Definations

        /// <summary>
        /// A new boundary starts one-way, with a default Vector2D direction and an empty node key
        /// list; the setters swap these objects by reference and do no checks.
        /// </summary>
        private bool _isOneWay = true;
        private Vector2D _direction = new Vector2D();
        private T_Key_List _nodeKeyList = new T_Key_List();

        #endregion

        #region Public Properties
        /// <summary>
        /// 单向传力
        /// </summary>
        public bool IsOneWay
        {
            get { return _isOneWay; }
            set { _isOneWay = value; }
        }
        /// <summary>
        /// 单向传力的方向
        /// </summary>
        public Vector2D Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        /// <summary>
        /// 构成边界的结点列表
        /// </summary>
        public T_Key_List NodeKeyList
        {
            get { return _nodeKeyList; }
            set { _nodeKeyList = value; }
        }
        #endregion

        #region Constructors/Destructor
        /// <summary>
        /// Initialize has an empty body, so construction leaves just the field defaults above.
        /// </summary>
        public FloorLoadBoundary()
        {
            Initialize();
        }
        
        #endregion
               
        public void Initialize()
        {
        }

        public FloorLoadBoundary(double x1, double y1, double x2, double y2)
        {
            
        }

        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="data"></param>
        public FloorLoadBoundary(FloorLoadBoundary data)
        {
            
        }

        public override string ToString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Must stay symmetric with Write: ClassFloorLoadBoundary.Write calls Write right after
        /// each key and ClassFloorLoadBoundary.Read calls this right after each key, so whatever
        /// one emits the other must consume in the same order.
        /// </summary>
        public static FloorLoadBoundary Read(BinaryReader myBinaryReader)
        {
            FloorLoadBoundary data = new FloorLoadBoundary();
            return data;
        }

        public void Write(BinaryWriter myBinaryWriter)	//	output
        {
            
        }
    }

    /// <summary>
    /// Key/payload record passed between the class and its pool; a key of 0 tells PrivateAdd to
    /// assign one automatically.
    /// </summary>
    internal class DataFloorLoadBoundary : CBaseData
    {
        public int m_key;
        public FloorLoadBoundary m_data;

        public DataFloorLoadBoundary()
        {
        }

        public DataFloorLoadBoundary(int Key)
        {
            this.m_key = Key;
        }

        public DataFloorLoadBoundary(int Key, FloorLoadBoundary rData)
        {
            this.m_key = Key;
            this.m_data = rData;
        }

        /// <summary>
        /// Resets the key to 0 and, if a payload is attached, resets that payload in place rather
        /// than dropping it.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// The duplicate gets the same key and refers to the same FloorLoadBoundary object, so
        /// changes to the payload show through both records.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataFloorLoadBoundary(this.m_key, this.m_data);
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other data type; the payload is shared by
        /// reference just as in Duplicate.
        /// </summary>
        public override void Copy(DB_CData pDBData)
        {
            DataFloorLoadBoundary rData = (DataFloorLoadBoundary)pDBData;
            this.m_data = rData.m_data;
            this.m_key = rData.m_key;
        }
    }

    /// <summary>
    /// m_pcmPool maps key to payload and m_pList indexes the keys; both stay null until Initialize,
    /// so the read methods answer 0 or false on a fresh pool while Add creates them on demand.
    /// </summary>
    internal class DataPoolFloorLoadBoundary : CBaseDataPool
    {
        public DB_CDataList m_pList;		//	索引表
        /// <summary>
        /// Holds the record sent by an MFD command until the following MFS command uses it as the
        /// new value in Modify.
        /// </summary>
        protected DataFloorLoadBoundary m_NewData;	//	pre-order new data for transaction ops
        protected T_FloorLoadBoundary_Map m_pcmPool;	//	hash

        public DataPoolFloorLoadBoundary()
        {
            m_pcmPool = null;
            m_pList = null;
        }
        ~DataPoolFloorLoadBoundary()
        {
        }

        public virtual void Initialize()
        {
            m_pcmPool = new T_FloorLoadBoundary_Map();
            m_pList = new DB_CDataList(DEF_FLOORLOADBOUNDARY.D_HASH_SIZE_FLOORLOADBOUNDARY);
        }

        public override int GetCount()
        {
            if (this.m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }

        /// <summary>
        /// MFD must come before MFS: MFD only stores its record as the pending new value, and MFS
        /// then replaces the record it carries with that stored one. Unrecognised command IDs fall
        /// through, and the result is true in every case.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassFloorLoadBoundary.UR_FLOORLOADBOUNDARY_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassFloorLoadBoundary.UR_FLOORLOADBOUNDARY_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassFloorLoadBoundary.UR_FLOORLOADBOUNDARY_MFD)
            {
                m_NewData = ((DataFloorLoadBoundary)pDBData);
                //	(new data, no use)
            }
            else if (nCmd == ClassFloorLoadBoundary.UR_FLOORLOADBOUNDARY_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            // Add is the one mutating path that creates the map and index list on first use.
            if (this.m_pcmPool == null)
            {
                Initialize();
            }
            DataFloorLoadBoundary rData = (DataFloorLoadBoundary)pDBData;
            // The index list gets the key only on its first insert, so re-adding an existing key
            // does not list it twice.
            bool bContain = m_pcmPool.Contains(rData.m_key);
            if (!bContain)
            {
                //	Index Into List
                m_pList.AddList(rData.m_key);
            }
            m_pcmPool.Add(rData.m_key, rData.m_data);
        }
        
        /// <summary>
        /// A key missing from the map leaves both the map and the index list untouched.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }
            DataFloorLoadBoundary rData = (DataFloorLoadBoundary)pDBData;
            bool bContain = m_pcmPool.Contains(rData.m_key);
            if (bContain)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }
        /// <summary>
        /// Delete-then-add, so the new record may carry a different key than the old one; the old
        /// key's index entry goes and the new key is indexed.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        /// <summary>
        /// The record's own key selects the entry; on a hit its payload is filled in place, and the
        /// return says whether the key exists.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataFloorLoadBoundary rData = (DataFloorLoadBoundary)pDBData;
            bool bContain = m_pcmPool.Contains(rData.m_key);						//	check data is ready?
            if (bContain)
            {
                rData.m_data = m_pcmPool[rData.m_key];
            }
            return bContain;
        }

        /// <summary>
        /// 0 means there is nothing to walk; the callers in ClassFloorLoadBoundary loop only while
        /// the position stays positive.
        /// </summary>
        public override int GetStart()
        {
            if (this.m_pcmPool != null)
            {
                return this.m_pcmPool.GetStartPosition();
            }
            return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            FloorLoadBoundary rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);
            // Each step yields a fresh wrapper, so a caller can keep it while iteration continues.
            pDBData = new DataFloorLoadBoundary(nKey, rData);
        }
        
        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            return m_pcmPool.Contains(Key);
        }
                
        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }
    /// <summary>
    /// Factory handed to DB_CClassInfo.RegisterDataClassInfo; it creates the pool and class
    /// instances and reports the pool size constant.
    /// </summary>
    internal class ClassFloorLoadBoundaryInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolFloorLoadBoundary();
        }

        public override int GetDataPoolSize()
        {
            return DEF_FLOORLOADBOUNDARY.D_HASH_SIZE_FLOORLOADBOUNDARY;//	返回数量
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassFloorLoadBoundary();
        }
    }
    
    internal class ClassFloorLoadBoundary : CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo exists before it is registered
        /// and m_nClassID is set before the command IDs below are registered against it.
        /// </summary>
        static public ClassFloorLoadBoundaryInfo m_ClassInfo = new ClassFloorLoadBoundaryInfo();
        static public int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Six command IDs registered in declaration order; the pool's DoCmd acts on ADD, DEL, MFS
        /// and MFD, and GetCmdID reports CMD.
        /// </summary>
        static public int UR_FLOORLOADBOUNDARY_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_FLOORLOADBOUNDARY_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_FLOORLOADBOUNDARY_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_FLOORLOADBOUNDARY_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_FLOORLOADBOUNDARY_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_FLOORLOADBOUNDARY_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #region Constructor/Destructor

        //***************** construction/destruction ******************
        public ClassFloorLoadBoundary() { }
        ~ClassFloorLoadBoundary() { }

        #endregion Constructor/Destructor

        #region Implement of CBaseClass

        //  CBaseClass Implement
        public override int GetClassID() { return m_nClassID; }
        /// <summary>
        /// 命令ID
        /// </summary>
        /// <returns></returns>
        public override int GetCmdID() { return UR_FLOORLOADBOUNDARY_CMD; }		//	命令类型ID   
        /// <summary>
        /// 读函数
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        public override bool Read(BinaryReader myBinaryReader)
        {
            //  Identify The File
            long nStartPos = myBinaryReader.BaseStream.Position;
            // ReadString reads the length-prefixed string that BinaryWriter.Write(string) emits in
            // Write.
            if (myBinaryReader.ReadString() != "FLOORLOADBOUNDARY")
            {
                // A stream whose ident is not "FLOORLOADBOUNDARY" counts as success with nothing
                // loaded, and the reader goes back to the ident.
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // Count written by Write; each record that follows is a 32-bit key and then the
            // payload read by FloorLoadBoundary.Read.
            int nCount = myBinaryReader.ReadInt32();
            DataFloorLoadBoundary rDataLine = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    rDataLine = new DataFloorLoadBoundary();
                    rDataLine.m_key = myBinaryReader.ReadInt32();
                    rDataLine.m_data = FloorLoadBoundary.Read(myBinaryReader);

                    // A failed insert becomes an exception so the catch below shows the error box
                    // and returns false; the loop stops at the first failing record.
                    if (!PrivateAdd(rDataLine))
                    {
                        throw new ArgumentNullException(rDataLine.ToString());
                    }
                }
            }
            catch (Exception err)
            {
                if (err != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading DataFloorLoadBoundary!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 写函数
        ///		true
        ///		false
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        /// <returns></returns>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            // Read trusts this count to know how many key/payload pairs follow the ident.
            int nCount = GetCount();
            myBinaryWriter.Write("FLOORLOADBOUNDARY");		//	write class ident
            myBinaryWriter.Write(nCount);	//	count of datas
            int pos = GetStartData();
            //	record with data
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataFloorLoadBoundary pDBData = (pData as DataFloorLoadBoundary);
                    myBinaryWriter.Write(pDBData.m_key);
                    pDBData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        #endregion	Implement of CBaseClass

        #region Interface Funcion
        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        
        /// <summary>
        /// Upsert. If the key exists, the record is replaced through PrivateModify with a key-only
        /// old record, so Add(7, b) on a stored 7 updates {7} to {7, b}. Otherwise it is inserted,
        /// and key 0 gets an automatic key in PrivateAdd. Any failure returns RollbackTransaction's
        /// result.
        /// </summary>
        public bool Add(int Key, FloorLoadBoundary rData)
        {
            DataFloorLoadBoundary pDBData = new DataFloorLoadBoundary(Key, rData);
            if (PrivateExist(Key))
            {
                DataFloorLoadBoundary pOldData = new DataFloorLoadBoundary(Key);
                if (!PrivateModify(pOldData, pDBData))
                {
                    return RollbackTransaction();
                }
            }
            else if (!PrivateAdd(pDBData))
            {
                return RollbackTransaction();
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
        /// An empty list returns false without touching the store; one record object is reused for
        /// every key, and the first key that fails to delete ends the loop with
        /// RollbackTransaction.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }
            DataFloorLoadBoundary pDBData = new DataFloorLoadBoundary();
            for (int i = 0; i < nCount; i++)
            {
                pDBData.m_key = raKey[i];
                if (!PrivateDel(pDBData))
                {
                    return RollbackTransaction();
                }
            }

            return true;
        }
        /// <summary>
        /// 得到还存在的个数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            return DB_GetCount(); ;
        }
        /// <summary>
        /// 得到数据
        /// 成功返回true，失败返回false
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rData"></param>
        /// <returns></returns>
        public bool Get(int Key, ref FloorLoadBoundary rData)
        {
            DataFloorLoadBoundary pDBData = new DataFloorLoadBoundary(Key);
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        ///  根据键表得到简化信息数据
        /// </summary>
        /// <param name="paKey"></param>
        /// <param name="paData"></param>
        /// <returns></returns>
        public int GetList(T_Key_List paKey, ref T_FloorLoadBoundary_List paData)
        {
            // Both null means there is nothing to fill and nothing to count.
            if (paKey == null && paData == null)
            {
                return 0;
            }
            T_Key_List rKeyList = new T_Key_List();
            // With paKey given, the same list object goes to GetKeyList, so the caller's list is
            // overwritten in place with the stored keys, sorted.
            if (paKey != null)
            {
                rKeyList = paKey;
            }
            int nCount = GetKeyList(ref rKeyList);
            // Each key found is stored in paData under that key, e.g. stored keys {3, 8} fill
            // paData[3] and paData[8] and return 2; a null paData still returns the count.
            FloorLoadBoundary rData = new FloorLoadBoundary();
            for (int i = 0; i < nCount; i++)
            {
                bool bReturn = Get(rKeyList[i], ref rData);
                if (bReturn == true && paData != null)
                {
                    paData[rKeyList[i]] = rData;
                }
            }

            return nCount;
        }
        /// <summary>
        /// 得到Key值列表
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public int GetKeyList(ref T_Key_List raKey)
        {
            // Writes the stored keys into raKey from index 0, reusing existing slots before
            // appending, then sorts the list; the return counts keys written, e.g. an empty list
            // and stored keys 12 and 5 give [5, 12] and 2.
            int i = 0;
            DB_CData rData = new DB_CData();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rData);
                DataFloorLoadBoundary pData = (rData as DataFloorLoadBoundary);
                if (i < raKey.Count)
                {
                    raKey[i++] = pData.m_key;
                }
                else
                {
                    raKey.Add(pData.m_key);
                    i++;
                }
            }
            raKey.Sort();
            return i;
        }
        /// <summary>
        /// 得到所有数据
        /// </summary>
        /// <param name="mapData"></param>
        /// <returns></returns>
        public int GetAllDatas(ref T_FloorLoadBoundary_Map mapData)
        {
            // A null map returns 0; otherwise entries are added to whatever the map already holds,
            // and the total map size is returned, not just the number added.
            if (mapData == null)
            {
                return 0;
            }
            DB_CData rData = new DataFloorLoadBoundary();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rData);
                if (rData != null)
                {
                    DataFloorLoadBoundary pData = (rData as DataFloorLoadBoundary);
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            return mapData.Count;
        }
        /// <summary>
        /// 查找对象列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rpList"></param>
        /// <returns></returns>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Looks up, in the pool's index list, the (command, key) entries recorded for Key;
            // false if that list was never created.
            DataPoolFloorLoadBoundary pool = (DataPoolFloorLoadBoundary)m_pDataPool;
            if (pool.m_pList == null)
                return false;
            return pool.m_pList.GetList(Key, ref rpList);
        }
        #endregion


        #region Implement~DB_CDataList~
        //
        //  Data List
        //

        /// <summary>
        /// (N-Check) DB_GetStart
        /// </summary>
        /// <returns></returns>
        public int GetStartData()
        {
            return DB_GetStart();
        }
        /// <summary>
        /// (N-Check) DB_GetNext
        /// </summary>
        /// <returns></returns>
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        /// <summary>
        /// FloorLoadBoundary添加函数
        ///  启用事务操作
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns>失败返回false</returns>
        internal bool PrivateAdd(DataFloorLoadBoundary pDBData)
        {
            // Key 0 requests an automatic key: the pool's GetStartNum supplies it and it is
            // written back into the caller's record before DB_Insert.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = (m_pDataPool as DataPoolFloorLoadBoundary).GetStartNum();
            }
            return DB_Insert(pDBData);
        }
        /// <summary>
        /// FloorLoadBoundary删除函数
        ///  启用事务操作
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateDel(DataFloorLoadBoundary pDBData)
        {
            return DB_Delete(pDBData);
        }
        /// <summary>
        /// FloorLoadBoundary修改函数
        ///  启用事务操作
        /// </summary>
        /// <param name="pDBDataOld"></param>
        /// <param name="pDBDataNew"></param>
        /// <returns></returns>
        internal bool PrivateModify(DataFloorLoadBoundary pDBDataOld, DataFloorLoadBoundary pDBDataNew)
        {
            // Add calls this with an old record that carries only the key, and the new record with
            // key and payload.
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        /// <summary>
        /// 得到FloorLoadBoundary
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateGet(DataFloorLoadBoundary pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        internal bool PrivateExist(int Key)
        {
            // Existence is checked with a full DB_Get on a throwaway key-only record.
            DataFloorLoadBoundary pDBData = new DataFloorLoadBoundary(Key);
            return DB_Get(pDBData);
        }
        #endregion
    }
}
