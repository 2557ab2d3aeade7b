/*
 * Stores IsoFootingGroupingInfo records, each an integer key mapped to one IsoFootingGroupingInfo,
 * and saves and loads them as one tagged section of a binary file. DataIsoFootingGroupingInfo is
 * the key-and-data record; DataPoolIsoFootingGroupingInfo keeps records in a map plus a key list
 * and carries out add, delete and two-step modify commands. ClassIsoFootingGroupingInfo registers
 * its class info and command numbers with DB_CClassInfo when its statics first load. Its public
 * methods wrap keys and data in records and pass them to the inherited DB_Insert, DB_Delete,
 * DB_Update and DB_Get calls. Reading and writing walk the stored records with GetStartData and
 * GetNextData while the position stays above 0.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
    //	HASH 定义
    class DEF_ISOFOOTINGGROUPINGINFO
    {
        /// <summary>
        /// Capacity of the pool's DB_CDataList and the value GetDataPoolSize reports; the private
        /// constructor below keeps the class from being instantiated.
        /// </summary>
        public const int D_HASH_SIZE_ISOFOOTINGGROUPINGINFO = 500;
        private DEF_ISOFOOTINGGROUPINGINFO()
        {
        }
    };

    /// <summary>
    /// Record passed around as DB_CData: a key and a reference to its IsoFootingGroupingInfo, left
    /// null by the key-only constructors used for lookups and deletes.
    /// </summary>
    class DataIsoFootingGroupingInfo : CBaseData
    {
        // 主键
        public Int32 m_key;

        // 数据
        public IsoFootingGroupingInfo m_data;

        // 构造与析构
        public DataIsoFootingGroupingInfo() 
        {
        }
        public DataIsoFootingGroupingInfo(Int32 Key)
        {
            m_key = Key;
        }
        public DataIsoFootingGroupingInfo(Int32 Key, IsoFootingGroupingInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }


        // 虚函数
        public override void Initialize()
        {
            // Resets the key to 0; the data object, if any, is initialized in place rather than
            // replaced.
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        // 复制
        public override DB_CData Duplicate()
        {
            // Only the wrapper is new: the copy references the same IsoFootingGroupingInfo object.
            return new DataIsoFootingGroupingInfo(m_key, m_data);
        }

        // 拷贝
        public override void Copy(DB_CData pDBData)
        {
            // Throws InvalidCastException for any other record type; afterwards both records share
            // the data object.
            DataIsoFootingGroupingInfo pData = (DataIsoFootingGroupingInfo)pDBData;

            m_key = pData.m_key;
            m_data = pData.m_data;

        }
    };

    /// <summary>
    /// The map and key list stay null until Initialize, which Add calls on first use; every method
    /// here checks for that except GetNext and GetNextKey, which need a prior positive GetStart.
    /// </summary>
    class DataPoolIsoFootingGroupingInfo : CBaseDataPool
    {
        public DB_CDataList m_pList;

        /// <summary>
        /// Holds the new record from the MFD command until the following MFS command passes it to
        /// Modify.
        /// </summary>
        protected DataIsoFootingGroupingInfo m_NewData;
        protected T_IsoFootingGroupingInfo_Map m_pcmPool;

        public DataPoolIsoFootingGroupingInfo()
            : base()
        {
        }
        ~DataPoolIsoFootingGroupingInfo()
        {
        }

        public virtual void Initialize()
        {
            m_pcmPool = new T_IsoFootingGroupingInfo_Map();
            // Creating both again discards any records already held.
            m_pList = new DB_CDataList(DEF_ISOFOOTINGGROUPINGINFO.D_HASH_SIZE_ISOFOOTINGGROUPINGINFO);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }

        public override bool DoCmd(Int32 nCmd, DB_CData pDBData)
        {
            // Unknown command numbers fall through and still return true.
            if (nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_MFD)
            {
                // MFD must precede MFS: this only stores the new record, and MFS then pairs it
                // with the old record it is given.
                m_NewData = (DataIsoFootingGroupingInfo)pDBData;
            }
            else if (nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }
            DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pDBData;
            // AddList runs only for a key the map lacks, keeping one key-list entry per key even
            // when the same key is added again.
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            if (!bExist)
            {
                m_pList.AddList(_pData.m_key);
            }
            m_pcmPool.Add(_pData.m_key, _pData.m_data);

        }
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            // Deleting a missing key does nothing; map and key list change together only when the
            // key is present.
            if (bExist)
            {
                m_pcmPool.Remove(_pData.m_key);
                m_pList.DelList(_pData.m_key);
            }
        }
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Delete then add, so the old record only needs its key: old key 3 with new key 3
            // replaces the entry, old 3 with new 4 moves it.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            if (bExist)
            {
                // A miss leaves _pData.m_data untouched, so callers must check the return value.
                _pData.m_data = m_pcmPool[_pData.m_key];
            }
            return bExist;
        }
        public override Int32 GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            // 0 means nothing to iterate, matching callers that loop while the position is above
            // 0.
            return 0;
        }
        public override void GetNext(ref Int32 rPos, ref DB_CData pDBData)
        {
            Int32 key = 0;
            IsoFootingGroupingInfo data = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref key, ref data);

            // A fresh wrapper per entry replaces the caller's pDBData reference.
            pDBData = new DataIsoFootingGroupingInfo(key, data);
        }
        public override bool Exist(Int32 Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            return m_pcmPool.Contains(Key);
        }
        public override void GetNextKey(ref Int32 rPos, ref Int32 Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    };

    /// <summary>
    /// Factory handed to DB_CClassInfo.RegisterDataClassInfo: it supplies the pool type, its size
    /// and new instances of the class.
    /// </summary>
    class ClassIsoFootingGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolIsoFootingGroupingInfo();
        }

        public override Int32 GetDataPoolSize()
        {
            return DEF_ISOFOOTINGGROUPINGINFO.D_HASH_SIZE_ISOFOOTINGGROUPINGINFO;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassIsoFootingGroupingInfo();
        }
    };

    class ClassIsoFootingGroupingInfo : CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so this info object exists before the next
        /// line registers it, and m_nClassID is set before any command is registered under it.
        /// </summary>
        public static ClassIsoFootingGroupingInfoInfo m_ClassInfo = new ClassIsoFootingGroupingInfoInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        // 命令号定义
        public static int UR_ISOFOOTINGGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// Each name takes the value of its own RegisterClassCmd call; the pool's DoCmd compares
        /// against ADD, DEL, MFD and MFS, and GetCmdID reports CMD.
        /// </summary>
        public static int UR_ISOFOOTINGGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassIsoFootingGroupingInfo()
            : base()
        {
        }
        ~ClassIsoFootingGroupingInfo()
        {
        }


        // 虚拟函数
        // 获得类ID
        public override int GetClassID()
        {
            return m_nClassID;
        }

        // 获得命令ID
        public override int GetCmdID()
        {
            return ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_CMD;
        }

        // 读入当前类
        public override bool Read(BinaryReader myBinaryReader)
        {
            //检测标志
            long nStartPos = myBinaryReader.BaseStream.Position;
            // If the next string is not this tag, the stream is rewound to before it and true is
            // returned, so a file without this section still loads.
            if (myBinaryReader.ReadString() != "ISOFOOTINGGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            // 读取数量
            int nCount = myBinaryReader.ReadInt32();

            // The count just read sits outside the try, so a stream that ends there throws to the
            // caller instead of showing the message box.
            DataIsoFootingGroupingInfo pData = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pData = new DataIsoFootingGroupingInfo();
                    pData.m_key = myBinaryReader.ReadInt32();
                    // Per record: an Int32 key, then the data in IsoFootingGroupingInfo's own
                    // format, the same order Write uses.
                    pData.m_data = IsoFootingGroupingInfo.Read(myBinaryReader);

                    // A key of 0 read from the file is given a pool number inside PrivateAdd; a
                    // failed insert throws so the catch below reports it.
                    if (PrivateAdd(pData) == false)
                    {
                        throw (new System.ArgumentNullException(pData.ToString()));
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception in the loop, including running off the end of the stream, ends
                // here with a generic error box and false; records read before the failure have
                // already gone through PrivateAdd.
                if(e!=null)
                {
                    MessageBox.Show(string.Format("Error occused while reading IsoFootingGroupingInfo!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }

        // 写出当前类
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            int nCount = GetCount();

            // 数据类标志和数量
            myBinaryWriter.Write("ISOFOOTINGGROUPINGINFO");
            // Layout: tag string, Int32 count, then key and data per record, the same sequence
            // Read expects.
            myBinaryWriter.Write(nCount);

            // 循环写出每一个数据
            int pos = GetStartData();
            // Positions above 0 mean more data; GetNextData advances pos and supplies a new record
            // each time.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pData;
                    myBinaryWriter.Write(_pData.m_key);
                    _pData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        // 存在
        public bool Exist(Int32 Key)
        {
            return PrivateExist(Key);
        }

        // 新增。若已存在，则修改
        public bool Add(Int32 Key, IsoFootingGroupingInfo rData)
        {
            DataIsoFootingGroupingInfo pData = new DataIsoFootingGroupingInfo(Key, rData);

            // 已存在
            if (PrivateExist(Key))
            {

                // Existing key: the call becomes an update whose old record carries only the key,
                // which is all the pool's delete step looks at.
                DataIsoFootingGroupingInfo pOldData = new DataIsoFootingGroupingInfo(Key);
                // A failed update or insert returns whatever RollbackTransaction returns.
                if (PrivateModify(pOldData, pData) == false)
                    return RollbackTransaction();
            }
            else
            {
                if (PrivateAdd(pData) == false)
                    return RollbackTransaction();
            }

            return true;
        }

        // 删除
        public bool Del(Int32 Key)
        {
            // Wraps the single key in a list so both overloads share one delete path.
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return (Del(aKey));
        }
        // 删除
        public bool Del(T_Key_List raKey)
        {
            // A null or empty list returns false without touching any record.
            if (raKey == null)
            {
                return false;
            }

            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            // One record object is reused, only its key changing per iteration; deletion stops at
            // the first failure, so later keys in the list are not attempted.
            DataIsoFootingGroupingInfo pData = new DataIsoFootingGroupingInfo();
            // 循环删除每一个数据
            for (int i = 0; i < nCount; i++)
            {
                //更改主键值为列表中的值
                pData.m_key = raKey[i];
                if (PrivateDel(pData) == false)
                {
                    return RollbackTransaction();
                }
                
            }

            return true;
        }

        // 取数量
        public int GetCount()
        {
            return DB_GetCount();
        }

        // 取值
        public bool Get(Int32 Key, ref IsoFootingGroupingInfo rData)
        {
            DataIsoFootingGroupingInfo pData = new DataIsoFootingGroupingInfo(Key);
            // On a miss rData is left unchanged and false is returned.
            if (PrivateGet(pData) == false)
            {
                return false;
            }
            rData = pData.m_data;
            return true;
        }

        // 取得Key对应Data值，存储到Data中
        public Int32 GetList(T_Key_List paKey, ref T_IsoFootingGroupingInfo_List paData)
        {
            //如果Key和Data为空，则返回
            if ((paKey == null) || (paKey.Count == 0) || paData == null) return 0;

            // pDataTemp is reused across keys and written to paData only when Get finds the key,
            // so missing keys are skipped.
            IsoFootingGroupingInfo pDataTemp = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                //判断paKey[i]是否在数据池中
                if (Get(paKey[i], ref pDataTemp))
                {
                    paData[paKey[i]] = pDataTemp;//添加到Data中
                }
            }
            // Counts all of paData, including entries it held before the call, not only those
            // added here.
            return paData.Count;//返回Data的数量
        }

        // 取Key列表
        public Int32 GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            // nCount counts only keys added in this call: raKey holding 2 keys before a walk over
            // 3 records ends with 5 keys, all sorted together, and the method returns 3.
            int nCount = 0;
            DB_CData pData = new DataIsoFootingGroupingInfo();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pData;
                    raKey.Add(_pData.m_key);
                    nCount++;
                }
            }

            raKey.Sort();
            // The number of keys added; the sorted keys are in raKey.
            return nCount;
        }

        // 取全部数据值
        public Int32 GetAllDatas(ref T_IsoFootingGroupingInfo_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }

            DB_CData pData = new DataIsoFootingGroupingInfo();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataIsoFootingGroupingInfo _pData = (DataIsoFootingGroupingInfo)pData;
                    // mapData is added to without being cleared first, and the returned count
                    // includes entries it already held.
                    mapData.Add(_pData.m_key, _pData.m_data);
                }
            }

            return mapData.Count;
        }

        // 取得相关命令列表
        public bool GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList)
        {
            // m_pList is null until the pool's Initialize has run, which the pool's Add does on
            // first use, so before that this returns false.
            DataPoolIsoFootingGroupingInfo pDataPool = (DataPoolIsoFootingGroupingInfo)m_pDataPool;
            if (pDataPool.m_pList == null)
            {
                return false;
            }
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }

        // 取始数据个置
        public int GetStartData()
        {
            return DB_GetStart();
        }

        // 取下一个数据
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        //// 内部操作函数
        // 直接增加
        internal bool PrivateAdd(DataIsoFootingGroupingInfo pDBData)
        {
            if (pDBData == null)
                return false;

            // 自动落实编号
            if (pDBData.m_key == 0)
            {
                // A record arriving with key 0 is given a number from the pool's GetStartNum
                // before insertion.
                pDBData.m_key = ((DataPoolIsoFootingGroupingInfo)m_pDataPool).GetStartNum();
            }

            // A failed insert returns RollbackTransaction's result rather than false directly.
            if (DB_Insert(pDBData) == false)
            {
                return RollbackTransaction();
            }

            return true;
        }
        // 直接删除
        internal bool PrivateDel(DataIsoFootingGroupingInfo pDBData)
        {
            return DB_Delete(pDBData);
        }

        // 直接修改：对旧数据进行修改
        internal bool PrivateModify(
            DataIsoFootingGroupingInfo pDBDataOld,	// 旧数据（即将被编辑的数据）
            DataIsoFootingGroupingInfo pDBDataNew)	// 新数据（修改之后得到的数据）
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        // 直接修改：得到指定的数据
        internal bool PrivateGet(DataIsoFootingGroupingInfo pDBData)
        {
            if (DB_Get(pDBData) == false)
            {
                return false;
            }
            return true;
        }

        // 是否存在
        internal bool PrivateExist(Int32 Key)
        {
            DataIsoFootingGroupingInfo pDBData = new DataIsoFootingGroupingInfo(Key);
            // Presence is checked with a full DB_Get on a throwaway record; the fetched data is
            // discarded.
            return DB_Get(pDBData);
        }

        // 检查是否被占用
        internal bool OnPrivateDel(DataIsoFootingGroupingInfo pDBData)
        {
            // Returns true for every record.
            return true;
        }
    }
}
