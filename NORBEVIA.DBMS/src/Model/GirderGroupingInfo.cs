/*
 * Holds the in-memory storage behind ClassGirderGroupingInfo. DataGirderGroupingInfo is the
 * record, an int key with a GirderGroupingInfo, and DataPoolGirderGroupingInfo keeps the records
 * in a T_GirderGroupingInfo_Map alongside a DB_CDataList of keys that GetAttrList reads.
 * ClassGirderGroupingInfoInfo supplies the factories for this pool and for the class instance. The
 * pool changes only through DoCmd, driven by the command IDs ClassGirderGroupingInfo registers,
 * and it keeps the map and key list in step: a key joins the list on its first Add and leaves when
 * Del removes it from the map.
 */
using DBMS.AppDB.DataClass.Types;
using System;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 异形梁组信息 默认的异形梁组组标记为梁构件号（连续梁跨组号为-nGirderID）
    /// </summary>
    internal class DEF_GIRDERGROUPINGINFO
    {
        /// <summary>
        /// 异形梁组信息哈希表大小
        /// </summary>
        public const int D_HASH_SIZE_GIRDERGROUPINGINFO = 500;

        private DEF_GIRDERGROUPINGINFO()
        {
        }
    }

    /// <summary>
    /// 单个异形梁组信息数据类
    /// </summary>
    internal class DataGirderGroupingInfo : CBaseData
    {
        /// <summary>
        /// 梁组标号（默认为梁号，连续梁跨为第一跨号的负数）
        /// </summary>
        // KEY
        public int m_key;

        /// <summary>
        /// 梁组属性
        /// </summary>
        public GirderGroupingInfo m_data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGirderGroupingInfo(){ }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Key">梁组标号</param>
        public DataGirderGroupingInfo( int Key )
        {
            m_key = Key;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Key">梁组标号</param>
        /// <param name="rData">梁组属性</param>
        public DataGirderGroupingInfo( int Key, GirderGroupingInfo rData )
        { 
            m_key = Key ; 
            m_data = rData; 
        }

        /// <summary>
        /// 函数重载：初始化
        /// </summary>
        public override void Initialize()
        {
            // 0 is the reset key, and PrivateAdd treats key 0 as a request for a generated key.
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// 函数重载：复制
        /// </summary>
        public override DB_CData Duplicate()
        {
            // The copy refers to the same m_data object, as Copy below does too.
            return new DataGirderGroupingInfo( m_key, m_data );
        }

        /// <summary>
        /// 函数重载：复制
        /// </summary>
        public override void Copy( DB_CData pDBData )
        {
            DataGirderGroupingInfo pData = (DataGirderGroupingInfo)pDBData;
            m_key = pData.m_key;
            m_data = pData.m_data;
        }
    }

    /// <summary>
    /// 梁组信息数据池类
    /// </summary>
    internal class DataPoolGirderGroupingInfo : CBaseDataPool
    {
        /// <summary>
        /// 实体指针列表（梁端点实体指针）
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Carries the new record from an MFD command to the MFS that applies it.
        /// </summary>
        protected DataGirderGroupingInfo m_NewData;

        /// <summary>
        /// 哈希表（梁端点实体指针）
        /// </summary>
        protected T_GirderGroupingInfo_Map m_pcmPool;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataPoolGirderGroupingInfo()
        {
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~DataPoolGirderGroupingInfo()
        {
        }

        /// <summary>
        /// 数据池初始化
        /// </summary>
        public virtual void Initialize()
        {
            // Add calls this when the map is still null; calling it again replaces both containers
            // and drops their contents.
            m_pcmPool = new T_GirderGroupingInfo_Map();
            m_pList = new DB_CDataList(DEF_GIRDERGROUPINGINFO.D_HASH_SIZE_GIRDERGROUPINGINFO);
        }

        public override int GetCount()
        {
            return m_pcmPool != null ? m_pcmPool.Count : 0;
        }

        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_MFD)
            {
                m_NewData = (DataGirderGroupingInfo)pDBData;
            }
            else if (nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_MFS)
            {
                // MFS deletes pDBData's key and then adds the record stored by the last MFD, so
                // the key can change in the process.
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
            DataGirderGroupingInfo pData = (DataGirderGroupingInfo)pDBData;

            //创建新数据
            bool iResult = m_pcmPool.Contains(pData.m_key);

            // Checked before the map write so that replacing an entry does not add its key to the
            // list a second time.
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

            DataGirderGroupingInfo pData = (DataGirderGroupingInfo)pDBData;

            //查找数据
            bool iResult = m_pcmPool.Contains(pData.m_key);
            // Unknown keys and an uninitialised pool do nothing, and DoCmd still reports true.
            if (iResult)
                //删除对应节点
            {
                {
                    m_pcmPool.Remove(pData.m_key);

                    //KEY基表中删除对应KEY
                    m_pList.DelList(pData.m_key);
                }
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Replacement is a delete followed by an add, so the old and new records may carry
            // different keys.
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
            DataGirderGroupingInfo pData = (DataGirderGroupingInfo)pDBData;
            bool iResult = m_pcmPool.Contains(pData.m_key);
            if (iResult)
            {
                pData.m_data = m_pcmPool[pData.m_key];
            }
            return iResult;
        }

        public override int GetStart()
        {
            return m_pcmPool != null ? m_pcmPool.GetStartPosition() : 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int iKey = 0;
            GirderGroupingInfo data = null;

            m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref data);
            // GetNextAssoc advances rPos, and each step returns a newly built record.
            pDBData = new DataGirderGroupingInfo(iKey, data);
        }

        public override Boolean Exist(int Key)
        {
            return (m_pcmPool != null ? m_pcmPool.Contains(Key) : false);
        }

        public override void GetNextKey(ref int rPos, ref Int32 Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }

    internal class ClassGirderGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolGirderGroupingInfo();
        }

        public override Int32 GetDataPoolSize()
        {
            // The class info reports the same 500 that sizes the key list.
            return DEF_GIRDERGROUPINGINFO.D_HASH_SIZE_GIRDERGROUPINGINFO;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassGirderGroupingInfo();
        }
    }
}
