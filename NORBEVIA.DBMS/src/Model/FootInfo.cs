/*
 * Keeps footing beam grouping records in memory. DataFootingBeamGroupingInfo pairs an int key with
 * a FootingBeamGroupingInfo, and DataPoolFootingBeamGroupingInfo stores those records in a
 * key-to-data map plus a DB_CDataList of keys. ClassFootingBeamGroupingInfoInfo is the factory
 * that builds the pool and the ClassFootingBeamGroupingInfo instance. The map and key list are
 * created together on the first Add, so until then queries report empty or false. Changes reach
 * the pool through DoCmd, which compares the command number with the IDs on
 * ClassFootingBeamGroupingInfo.
 */
using DBMS.AppDB.DataClass.Types;
using System;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 梁组信息 默认的梁组组标记为梁构件号，放样管理专属
    /// </summary>
    internal class DEF_FOOTINGBEAMGROUPINGINFO
    {
        /// <summary>
        /// 梁组信息哈希表大小
        /// </summary>
        public const int D_HASH_SIZE_FOOTINGBEAMGROUPINGINFO = 500;

        /// <summary>
        /// The 500 above sizes both the pool's key list and GetDataPoolSize; the private
        /// constructor keeps the class a holder for that constant only.
        /// </summary>
        private DEF_FOOTINGBEAMGROUPINGINFO()
        {
        }
    }

    /// <summary>
    /// 单个梁组信息数据类，放样管理专属
    /// </summary>
    internal class DataFootingBeamGroupingInfo : CBaseData
    {
        /// <summary>
        /// 梁组标号（默认为梁号）
        /// </summary>
        // KEY
        public int m_key;
        public FootingBeamGroupingInfo m_data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataFootingBeamGroupingInfo(){ }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Key">梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        public DataFootingBeamGroupingInfo( int Key )
        {
            m_key = Key;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Key">梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        /// <param name="rData">梁组属性</param>
        public DataFootingBeamGroupingInfo( int Key, FootingBeamGroupingInfo rData )
        { 
            m_key = Key ; 
            m_data = rData; 
        }

        /// <summary>
        /// 函数重载：初始化
        /// </summary>
        public override void Initialize()
        {
            // m_data.Initialize acts on the object itself, which Duplicate and Copy can share with
            // other records, so they see the reset too.
            m_key = 0;
            if (m_data != null)
            {
                m_data.Initialize();
            }
        }

        /// <summary>
        /// 函数重载：复制
        /// </summary>
        public override DB_CData Duplicate()
        {
            // The duplicate gets the same m_data reference, not a copy, so changes through one
            // record show in the other.
            return new DataFootingBeamGroupingInfo( m_key, m_data );
        }

        /// <summary>
        /// 函数重载：复制
        /// </summary>
        public override void Copy( DB_CData pDBData )
        {
            // A record of any other type makes this cast throw InvalidCastException.
            DataFootingBeamGroupingInfo pData = (DataFootingBeamGroupingInfo)pDBData;
            m_key = pData.m_key;
            m_data = pData.m_data;
        }
    }

    /// <summary>
    /// 梁组信息数据池数据类，放样管理专属
    /// </summary>
    internal class DataPoolFootingBeamGroupingInfo : CBaseDataPool
    {
        /// <summary>
        /// 实体指针列表（梁端点实体指针）
        /// </summary>
        public DB_CDataList m_pList;
        protected DataFootingBeamGroupingInfo m_NewData;

        /// <summary>
        /// 哈希表（梁端点实体指针）
        /// </summary>
        protected T_FootingBeamGroupingInfo_Map m_pcmPool;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataPoolFootingBeamGroupingInfo()
        {
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~DataPoolFootingBeamGroupingInfo()
        {
        }

        /// <summary>
        /// 数据池初始化
        /// </summary>
        public virtual void Initialize()
        {
            // Replaces both containers, so calling it on a filled pool discards every entry.
            m_pcmPool = new T_FootingBeamGroupingInfo_Map();
            m_pList = new DB_CDataList(DEF_FOOTINGBEAMGROUPINGINFO.D_HASH_SIZE_FOOTINGBEAMGROUPINGINFO);
        }

        public override Int32 GetCount()
        {
            return m_pcmPool != null ? m_pcmPool.Count : 0;
        }

        public override Boolean DoCmd(Int32 nCmd, DB_CData pDBData)
        {
            // Commands other than these four are ignored, and true is returned in every case.
            if (nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_MFD)
            {
                // Modify takes two commands: MFD stores the new record here and a later MFS
                // removes pDBData's key and adds the stored record, so MFD has to come first.
                m_NewData = (DataFootingBeamGroupingInfo)pDBData;
            }
            else if (nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            //申请地址空间
            if (m_pcmPool == null)
            {
                Initialize();
            }

            //初始化pData
            DataFootingBeamGroupingInfo pData = (DataFootingBeamGroupingInfo)pDBData;

            bool iResult = m_pcmPool.Contains(pData.m_key);

            // A key enters the list only the first time it appears, so replacing existing data
            // leaves the list as it was.
            if (!iResult)
            {
                //KEY基表中增加KEY
                m_pList.AddList(pData.m_key);
            }
            m_pcmPool.Add(pData.m_key, pData.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }
            DataFootingBeamGroupingInfo pData = (DataFootingBeamGroupingInfo)pDBData;

            bool iResult = m_pcmPool.Contains(pData.m_key);
            if (iResult)
            {
                m_pcmPool.Remove(pData.m_key);

                //KEY基表中删除对应KEY
                m_pList.DelList(pData.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        public override Boolean Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            //获取退化数据
            DataFootingBeamGroupingInfo pData = (DataFootingBeamGroupingInfo)pDBData;
            bool iResult = m_pcmPool.Contains(pData.m_key);
            if (iResult)
            {
                // On a hit the caller's record receives the pooled data object; a miss leaves its
                // m_data untouched.
                pData.m_data = m_pcmPool[pData.m_key];
            }
            return iResult;
        }

        public override Int32 GetStart()
        {
            // Position 0 stands for an empty or uninitialised pool and ends any walk.
            return m_pcmPool != null ? m_pcmPool.GetStartPosition () : 0;
        }

        public override void GetNext(ref Int32 rPos, ref DB_CData pDBData)
        {
            int iKey = 0;
            FootingBeamGroupingInfo data = null;

            // Expects rPos from GetStart or an earlier GetNext; each call replaces pDBData with a
            // new record instead of filling the one passed in.
            m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref data);
            pDBData = new DataFootingBeamGroupingInfo(iKey, data);
        }

        public override Boolean Exist(Int32 Key)
        {
            return (m_pcmPool != null ? m_pcmPool.Contains(Key) : false );
        }

        public override void GetNextKey(ref Int32 rPos, ref Int32 Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }

    }

    internal class ClassFootingBeamGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolFootingBeamGroupingInfo();
        }

        public override Int32 GetDataPoolSize()
        {
            return DEF_FOOTINGBEAMGROUPINGINFO.D_HASH_SIZE_FOOTINGBEAMGROUPINGINFO;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassFootingBeamGroupingInfo();
        }
    }

}
