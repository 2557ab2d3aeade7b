/*
 * Keeps column break records, each an integer key mapped to a ColumnBreakInfo that owns a list of
 * column IDs, in a keyed pool used by the shared data framework. ColumnBreakInfo reads and writes
 * its ID list through T_Key_List. DataColumnBreakInfo pairs a key with one such object and is the
 * record handed around as DB_CData. DataPoolColumnBreakInfo stores records in a
 * T_ColumnBreakInfo_Map plus a DB_CDataList of keys, creates both lazily on the first Add, and
 * carries out add, delete and two-step modify commands sent through DoCmd.
 * ClassColumnBreakInfoInfo is the factory that builds that pool and reports its size constant.
 */
#region reference

using System;
using System.Collections.Generic;

using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

using System.IO;
 

#endregion // reference

namespace DBMS.AppDB.DataClass.Model
{
    //	HASH 定义
    class DEF_COLUMNBREAKINFO
    {
        /// <summary>
        /// Shared capacity value: it is passed to the DB_CDataList built in
        /// DataPoolColumnBreakInfo.Initialize and returned by
        /// ClassColumnBreakInfoInfo.GetDataPoolSize, so both use the same number.
        /// </summary>
        public const int D_HASH_SIZE_COLUMNBREAKINFO = 10000;
        /// <summary>
        /// The private constructor stops instances; the class only carries the constant.
        /// </summary>
        private DEF_COLUMNBREAKINFO()
        {
        }
    };

    // 列断开点
    public class ColumnBreakInfo
    {
        /// <summary>
        /// The field has no initializer, so the null checks in the constructors always pass and
        /// every new object starts with its own list; only the ColumnIDs setter or a subclass can
        /// later make it null.
        /// </summary>
        protected T_Key_List m_listColumnIDs;   // 柱ID列表

        // 构造与析构
        public ColumnBreakInfo()
        {
            if (m_listColumnIDs == null)
            {
                m_listColumnIDs = new T_Key_List();
            }
        }

        /// <summary>
        /// Copies each key into a fresh list, so later changes to listKeys don't reach this object.
        /// </summary>
        public ColumnBreakInfo(T_Key_List listKeys)
        {
            if (m_listColumnIDs == null)
            {
                m_listColumnIDs = new T_Key_List();
            }
            foreach (int key in listKeys)
            {
                m_listColumnIDs.Add(key);
            }            
        }

        /// <summary>
        /// Copy constructor: the new object gets its own list with the source's keys in enumeration
        /// order, not a shared reference to the source list.
        /// </summary>
        public ColumnBreakInfo(ColumnBreakInfo columnbreakinfo)
        {
            if (m_listColumnIDs == null)
            {
                m_listColumnIDs = new T_Key_List();
            }
            foreach (int key in columnbreakinfo.m_listColumnIDs)
            {
                m_listColumnIDs.Add(key);
            } 
        }

        // 初始化函数
        public void Initialize()
        {
            // Creates a list only when none exists; an existing list keeps its IDs, so this does
            // not clear the object.
            if (m_listColumnIDs == null)
            {
                m_listColumnIDs = new T_Key_List();                
            }
        }
        //属性//
        public T_Key_List ColumnIDs
        {
            get { return m_listColumnIDs; }
            // Replaces the list reference itself, so the object then shares whatever list the
            // caller passed.
            set { m_listColumnIDs = value; }                         
        }

        public override string ToString()
        {
            return String.Format("BeamEleIDs = {0}",
                                    m_listColumnIDs.ToString()
                                    );
        }

        // 从文件读
        public static ColumnBreakInfo Read(BinaryReader myBinaryReader)
        {
            // Reads the ID list in T_Key_List's stored format and runs it through
            // Const.ConvertEntityKeyList before the constructor copies the keys into a new object.
            T_Key_List Keys = T_Key_List.Read(myBinaryReader);
            Const.ConvertEntityKeyList(ref Keys);
            return new ColumnBreakInfo(Keys);
        }

        // 写到文件去
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Writes only the ID list, so the layout on disk is exactly what Read consumes through
            // T_Key_List.Read.
            m_listColumnIDs.Write(myBinaryWriter);
        }
    };

    /// <summary>
    /// Record passed to the pool as DB_CData: a key plus a reference to its ColumnBreakInfo, which
    /// stays null when the record is built from a key alone.
    /// </summary>
    class DataColumnBreakInfo : CBaseData
    {
        // 主键
        public Int32 m_key;

        // 数据
        public ColumnBreakInfo m_data;

        // 构造与析构
        public DataColumnBreakInfo() 
        {
        }
        //*****************************************
        // Summary  :构造函数
        // Parameter: Key
        //*****************************************
        public DataColumnBreakInfo(Int32 Key)
        {
            m_key = Key;
        }
        //*****************************************
        // Summary  :构造函数
        // Parameter: Key，colbreakinfo
        //*****************************************
        public DataColumnBreakInfo(Int32 Key, ColumnBreakInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }

        // 虚函数
        // 初始化
        //*****************************************
        // Summary  :初始化
        //*****************************************
        public override void Initialize()
        {
            // Resets the key to 0 and only makes sure the data object has a list; IDs already in
            // that list are kept.
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        // 复制
        //*****************************************
        // Summary  :复制
        //*****************************************
        public override DB_CData Duplicate()
        {
            // The duplicate points at the same ColumnBreakInfo as this record, so changing IDs
            // through either record is seen by both.
            return new DataColumnBreakInfo(m_key, m_data);
        }

        // 拷贝
        //*****************************************
        // Summary  :拷贝
        //*****************************************
        public override void Copy(DB_CData pDBData)
        {
            // Throws InvalidCastException if pDBData is another record type; after copying, both
            // records share one ColumnBreakInfo object.
            DataColumnBreakInfo pData = (DataColumnBreakInfo)pDBData;

            m_key = pData.m_key;
            m_data = pData.m_data;

        }
    };

    /// <summary>
    /// Holds column break records; m_pcmPool and m_pList stay null until Initialize runs, which Add
    /// triggers on first use.
    /// </summary>
    class DataPoolColumnBreakInfo : CBaseDataPool
    {
        /// <summary>
        /// Key list kept beside the map: Add puts in keys the map did not yet have, and Del takes
        /// out the keys it removes from the map.
        /// </summary>
        public DB_CDataList m_pList;

        /// <summary>
        /// Set by the MFD command and read by the next MFS command as the new record for Modify.
        /// </summary>
        protected DataColumnBreakInfo m_NewData;            // 临时修改数据
        protected T_ColumnBreakInfo_Map m_pcmPool; //数据列表

        //*****************************************
        // Summary  : 构造函数
        //*****************************************
        public DataPoolColumnBreakInfo()
            : base()
        {
        }
        //*****************************************
        // Summary  : 析构函数
        //*****************************************
        ~DataPoolColumnBreakInfo()
        {
        }

        //*****************************************
        // Summary  : 初始化
        //*****************************************
        public virtual void Initialize()
        {
            // 新建指针表
            m_pcmPool = new T_ColumnBreakInfo_Map();
            // Replaces any existing map and key list, so calling this on a filled pool drops its
            // records.
            m_pList = new DB_CDataList(DEF_COLUMNBREAKINFO.D_HASH_SIZE_COLUMNBREAKINFO);
        }

        //*****************************************
        // Summary  :获得数量
        //*****************************************
        public override int GetCount()
        {
            // Before the first Add no map exists, so the count is 0.
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }

        //*****************************************
        // Summary  :执行命令
        //*****************************************
        public override bool DoCmd(Int32 nCmd, DB_CData pDBData)
        {
            // Every command number returns true, including unlisted ones, which do nothing.
            if (nCmd == ClassColumnBreakInfo.UR_COLUMNBREAKINFO_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassColumnBreakInfo.UR_COLUMNBREAKINFO_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassColumnBreakInfo.UR_COLUMNBREAKINFO_MFD)
            {
                // MFD only stores the new record; MFS must follow it with the old record, because
                // Modify pairs that old record with the m_NewData set here.
                m_NewData = (DataColumnBreakInfo)pDBData;
            }
            else if (nCmd == ClassColumnBreakInfo.UR_COLUMNBREAKINFO_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        //*****************************************
        // Summary  :增加
        //*****************************************
        public override void Add(DB_CData pDBData)
        {        
            if (m_pcmPool == null)
            {
                Initialize();
            }
            DataColumnBreakInfo _pData = (DataColumnBreakInfo)pDBData;
            // AddList runs only for a key the map lacks, so adding the same key again does not
            // list it a second time.
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            if (!bExist)
            {
                m_pList.AddList(_pData.m_key);
            }
            m_pcmPool.Add(_pData.m_key, _pData.m_data);
            
        }
        //*****************************************
        // Summary  :删除
        //*****************************************
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                // Before the first Add there is nothing to delete, so the call just returns.
                return;
            }

            DataColumnBreakInfo _pData = (DataColumnBreakInfo)pDBData;
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            // A key not in the map is ignored, leaving map and key list unchanged.
            if (bExist)
            {
                m_pcmPool.Remove(_pData.m_key);
                m_pList.DelList(_pData.m_key);
            }
        }
        //*****************************************
        // Summary  :修改
        //*****************************************
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Delete first, then add: with old key 5 and new key 8, entry 5 is removed and 8
            // inserted; with equal keys the entry is replaced.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        //*****************************************
        // Summary  :获取
        //*****************************************
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataColumnBreakInfo _pData = (DataColumnBreakInfo)pDBData;
            bool bExist = m_pcmPool.Contains(_pData.m_key);
            if (bExist)
            {
                // On a hit the record's m_data is set to the stored object; on a miss it is left
                // as it was.
                _pData.m_data = m_pcmPool[_pData.m_key];
            }
            return bExist;
        }
        //*****************************************
        // Summary  :得到起始
        //*****************************************
        public override Int32 GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            // 0 means there is nothing to walk; callers loop only while the position is above 0.
            return 0;
        }
        //*****************************************
        // Summary  :得到下一个
        //*****************************************
        public override void GetNext(ref Int32 rPos, ref DB_CData pDBData)
        {
            Int32 key=0;
            ColumnBreakInfo data=null;
            // Needs an existing map, so call this only after GetStart has returned a position
            // above 0; rPos is advanced to the next entry.
            m_pcmPool.GetNextAssoc(ref rPos, ref key, ref data);

            // Each call returns a new record wrapping the stored object, replacing whatever
            // pDBData referred to.
            pDBData = new DataColumnBreakInfo(key,data);
        }
        //*****************************************
        // Summary  :是否存在
        //*****************************************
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
            // Like GetNext but yields only the key; it also needs an existing map.
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    };

    /// <summary>
    /// Factory for the column break class: it builds an empty pool, reports the same size constant
    /// the pool's key list uses, and creates ClassColumnBreakInfo instances.
    /// </summary>
    class ClassColumnBreakInfoInfo : CBaseClassInfo
    {
        //*****************************************
        // Summary  ：CreateDataPool()
        //*****************************************
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolColumnBreakInfo();
        }

        //*****************************************
        // Summary  ：GetDataPoolSize()
        //*****************************************
        public override Int32 GetDataPoolSize()
        {
            return DEF_COLUMNBREAKINFO.D_HASH_SIZE_COLUMNBREAKINFO;
        }

        //*****************************************
        // Summary  ：类实例化
        //*****************************************
        public override CBaseClass CreateClassInst()
        {
            return new ClassColumnBreakInfo();
        }
    };
}
