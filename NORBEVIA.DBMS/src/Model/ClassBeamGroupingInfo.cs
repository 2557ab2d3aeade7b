/*
 * Stores beam grouping records keyed by int inside a data-pool framework and saves them to a
 * binary stream. ClassBeamGroupingInfo is the public entry point: its Add, Del, Get and list
 * methods wrap a key and a BeamGroupingInfo in a DataBeamGroupingInfo and pass it to the base DB_
 * calls. DataPoolBeamGroupingInfo holds the actual map and a parallel key list, and it applies the
 * ADD, DEL, MFD and MFS commands. ClassBeamGroupingInfoInfo is the factory that static
 * registration hands to DB_CClassInfo for creating the pool and the class instance. Write emits a
 * tagged block that Read parses back record by record.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// DataClass for BeamGroupingInfo.
    /// </summary>
    internal class DataBeamGroupingInfo:CBaseData
    {
        /// <summary>
        /// Record key; 0 means unassigned, and PrivateAdd replaces it with the pool's GetStartNum
        /// value.
        /// </summary>
        public int m_key;
        public BeamGroupingInfo m_data;

        /// <summary>
        /// Constructor
        /// </summary>
        public DataBeamGroupingInfo():base()
        {
        }
        public DataBeamGroupingInfo(int Key):base()
        {
            m_key = Key;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public DataBeamGroupingInfo(int Key,BeamGroupingInfo rData):base()
        {
            m_key = Key;
            m_data = rData;
        }
        /// <summary>
        /// Initialize Datas
        /// </summary>
        public override void Initialize()
        {
            // Only the key is reset; the data object is kept, and its own Initialize runs on that
            // same instance.
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// Create a new copy of current data.
        /// </summary>
        public override DB_CData Duplicate()
        {
            // The copy shares the same BeamGroupingInfo instance instead of cloning it, as Copy
            // does too, so a change to that data through one wrapper shows through the other.
            return new DataBeamGroupingInfo(m_key,m_data);
        }
        public override void Copy(DB_CData pDBData)
        {
            DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
            m_key = rData.m_key;
            m_data = rData.m_data;
        }
    }

    /// <summary>
    /// DataPool for DataBeamGroupingInfo
    /// </summary>
    internal class DataPoolBeamGroupingInfo:CBaseDataPool
    {
        /// <summary>
        /// Key list kept alongside the map: a key is added on its first insert and removed on
        /// delete. GetAttrList reads from it.
        /// </summary>
        public DB_CDataList m_pList;

        /// <summary>
        /// Holds the new record between an MFD command and the following MFS.
        /// </summary>
        protected DataBeamGroupingInfo m_NewData;
        protected T_BeamGroupingInfo_Map m_pcmPool;

        /// <summary>
        /// ClassFactory Interface
        /// </summary>
        public DataPoolBeamGroupingInfo()
        {
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~DataPoolBeamGroupingInfo()
        {
        }
        /// <summary>
        /// Replaces both the map and the key list, which discards any existing contents. Add calls
        /// this lazily while the map is still null.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_BeamGroupingInfo_Map();
            m_pList = new DB_CDataList(500);
        }
        public override int GetCount()
        {
            if(m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }

        /// <summary>
        /// A modification arrives as two commands: MFD stores the new record, then MFS passes the
        /// old one and applies Modify(old, stored new). MFS uses whatever the last MFD stored, so
        /// the two must come in that order. Unknown commands are ignored, and the method returns
        /// true regardless.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if( nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_ADD )
            {
                Add( pDBData );
            }
            else if ( nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_DEL)
            {
                Del( pDBData);
            }
            else if ( nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_MFD)
            {
                m_NewData = (DataBeamGroupingInfo)pDBData;
            }
            else if ( nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;        
        }

        public override void Add(DB_CData pDBData)
        {
            if(m_pcmPool == null)
            {
                Initialize();
            }

            DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
            // AddList is called only for keys not yet in the map, so re-adding a key does not add
            // it to m_pList again.
            bool bExist = m_pcmPool.Contains(rData.m_key);
            if(!bExist)
            {
                m_pList.AddList(rData.m_key);
            }
            m_pcmPool.Add(rData.m_key,rData.m_data);
        }
        public override void Del(DB_CData pDBData)
        {
            if(m_pcmPool == null)
                return;

            DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(rData.m_key);
            if(bExist)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }
        /// <summary>
        /// Works as delete-then-add, so the old and new records may carry different keys. If the
        /// old key is absent, Del does nothing and the new record is still added.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if(m_pcmPool == null)
                return (false);

            DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(rData.m_key);
            if(bExist)
            {
                // On a hit, m_data is overwritten with the stored reference; on a miss, it is left
                // unchanged.
                rData.m_data = m_pcmPool[rData.m_key];
            }

            return bExist;            
        }

        public override int GetStart()
        {
            if(m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            return 0;
        }
        /// <summary>
        /// Assumes the map exists. Callers get the position from GetStart, which returns 0 when the
        /// map is null, and they stop looping when the position is not positive. Each call
        /// allocates a fresh wrapper.
        /// </summary>
        public override void GetNext(ref int rPos,ref DB_CData pDBData)
        {
            int nKey=0;
            BeamGroupingInfo data=null;
            m_pcmPool.GetNextAssoc(ref rPos,ref nKey,ref data);
            pDBData = new DataBeamGroupingInfo(nKey,data);
        }

        public override bool Exist(int Key)
        {
            if(m_pcmPool == null)
                return (false);

            return m_pcmPool.Contains(Key);
        }
        public override void GetNextKey(ref int rPos,ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos,ref Key);
        }
    }

    /// <summary>
    /// Summary description for ClassInfo.
    /// </summary>
    internal class ClassBeamGroupingInfoInfo:CBaseClassInfo
    {
        /// <summary>
        /// Base Class Functions
        /// </summary>
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolBeamGroupingInfo();
        }
        public override int GetDataPoolSize()
        {
            return 500;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassBeamGroupingInfo();
        }

        /// <summary>
        /// Constructor and Destructor
        /// </summary>
        public ClassBeamGroupingInfoInfo()
        {
        }
    }

    /// <summary>
    /// Summary description for Class.
    /// </summary>
    internal class ClassBeamGroupingInfo:CBaseClass
    {
        #region For Class
        /// <summary>
        /// Static initializers run in declaration order. The class info is registered first to
        /// obtain m_nClassID, and then the six command IDs are registered against it. If the
        /// command fields were moved above m_nClassID, they would be registered with class ID 0.
        /// </summary>
        public static ClassBeamGroupingInfoInfo m_ClassInfo = new ClassBeamGroupingInfoInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static int UR_BEAMGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BEAMGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BEAMGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BEAMGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BEAMGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BEAMGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ClassBeamGroupingInfo()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ClassBeamGroupingInfo()
        {
        }

        /// <summary>
        ///若使用了基类DefaultCommands,则需实现如下三个接口函数
        /// </summary> 
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_BEAMGROUPINGINFO_CMD;
        }
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // ReadString consumes bytes even when the tag does not match, so the start position is
            // saved first. On a mismatch the stream is rewound and true is returned, which treats
            // a missing block as empty and lets the next reader start at the same place. Failures
            // while reading the tag or the count happen outside the try block and reach the caller
            // as exceptions.
            long nStartPos = myBinaryReader.BaseStream.Position;
            string head=myBinaryReader.ReadString();
            if(head != "BEAMGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            
            int count = myBinaryReader.ReadInt32();

		    DataBeamGroupingInfo pDBData = null;
            try
            {
                // Each record is an Int32 key followed by a BeamGroupingInfo in its own format,
                // matching the order Write uses. Any failure, including a rejected insert, shows
                // one error box and returns false. Records inserted before the failure are not
                // removed here.
                for(int i=0; i<count; i++)
                {		
		            pDBData = new DataBeamGroupingInfo();
                    pDBData.m_key = myBinaryReader.ReadInt32();
                    pDBData.m_data = BeamGroupingInfo.Read(myBinaryReader);
                    if (!PrivateAdd(pDBData))
                        throw new ArgumentNullException(pDBData.ToString());
                }
            }
            catch(Exception er)
            {
                if(er!=null)
                    MessageBox.Show(String.Format("Error occused while reading BeamGroupingInfo!"),"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count is written before the records, so it must equal the number of records the
            // loop emits, or Read falls out of step.
            int Count = GetCount();			
            myBinaryWriter.Write("BEAMGROUPINGINFO");
            myBinaryWriter.Write(Count);            

            int startPos = GetStartData();
            while(startPos > 0)
		    {
                GetNextData(ref startPos,ref pDBData);
                if (pDBData != null)
                {						
				    DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
                    myBinaryWriter.Write(rData.m_key);
                    rData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        public bool Exist(int Key)
        {
            return PrivateExist(Key);            
        }
        /// <summary>
        /// 智能添加(有则覆盖,无则产生)
        /// </summary> 
        public bool Add(int Key,BeamGroupingInfo rData)
        {	
            // Works as an upsert. For an existing key, the old record is identified by key alone,
            // with null data, and replaced; otherwise the record is inserted. On failure,
            // RollbackTransaction's result is returned.
            DataBeamGroupingInfo pDBData = new DataBeamGroupingInfo(Key,rData);
            if (PrivateExist(Key))
            {
                DataBeamGroupingInfo pDBDataOld = new DataBeamGroupingInfo(Key);
                if (!PrivateModify(pDBDataOld,pDBData))
	                return RollbackTransaction();
            }
            else
            {
	            if (!PrivateAdd(pDBData))
		            return RollbackTransaction();
            }
            return true;		
        }
        public bool Del(int Key)
        {
            T_Key_List paKey = new T_Key_List();
            paKey.Add(Key);
            return Del(paKey);
        }
        /// <summary>
        /// A null or empty list returns false. Keys are deleted in list order through one reused
        /// wrapper. The first failed delete stops the loop and returns RollbackTransaction's
        /// result, so later keys are not attempted.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if(raKey == null)
                return false;

	        int iCount = raKey.Count;
	        if (iCount <= 0)
		        return false;

	        DataBeamGroupingInfo pDBData = new DataBeamGroupingInfo();
	        for (int i=0; i<iCount; i++)
	        {	
		        pDBData.m_key = raKey[i];
		        if (!PrivateDel(pDBData))
			        return RollbackTransaction();
	        }
	        return true;
        }
        public int GetCount()
        {
            return DB_GetCount();
        }

        /// <summary>
        /// 获取对象
        /// </summary> 
        public bool Get(int Key, ref BeamGroupingInfo rData)
        {
	        // rData is assigned only when the key is found; otherwise the caller's value is left
	        // as it was.
	        DataBeamGroupingInfo pDBData = new DataBeamGroupingInfo(Key);
	        if (!PrivateGet(pDBData))
		        return false;
            rData= pDBData.m_data;

	        return true;
        }
        public int GetList(T_Key_List paKey, ref T_BeamGroupingInfo_List paData)
        {
	        // Missing keys are skipped. The result is paData.Count, which includes entries present
	        // before the call: with 2 existing entries and 3 new keys found, it returns 5.
	        if (paKey == null || paKey.Count == 0 || paData == null)
		        return (0);

	        BeamGroupingInfo data = null;
	        for (int i=0; i<paKey.Count; i++)
	        {
		        bool bFind = Get(paKey[i],ref data);
		        if (bFind)
		        {
                    paData[paKey[i]] = data;							
		        }
	        }

	        return paData.Count;
        }
        public int GetKeyList(ref T_Key_List raKey)
        {
	        if (raKey == null)
		        return 0;

	        int iCount = 0;
	        DB_CData pDBData = new DataBeamGroupingInfo();
            int startPos = GetStartData();
            while(startPos > 0)
		    {
                GetNextData(ref startPos,ref pDBData);
                if (pDBData != null)
                {						
				    DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
                    raKey.Add(rData.m_key);
                    iCount++;
                }
            }
            // New keys are appended to whatever raKey already holds, and the sort covers the whole
            // list, old entries included.
            raKey.Sort();
	        // iCount is the number of keys added to raKey by this call.
	        return iCount;
        }
        ///未排
        public int GetAllDatas(ref T_BeamGroupingInfo_Map mapData)
        {
	        // Entries are added in pool iteration order. The result counts all of mapData,
	        // including any entries present before the call.
	        if (mapData == null )
		        return 0;

	        DB_CData pDBData = new DataBeamGroupingInfo();
            int startPos = GetStartData();
            while(startPos > 0)
		    {
                GetNextData(ref startPos,ref pDBData);
                if (pDBData != null)
                {						
				    DataBeamGroupingInfo rData = (DataBeamGroupingInfo)pDBData;
                    mapData.Add(rData.m_key,rData.m_data);
                }
            }

	        return mapData.Count;
        }
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
	        // Returns false before the pool is initialized, because m_pList is created only by the
	        // pool's Initialize.
	        DataPoolBeamGroupingInfo pDataPool = (DataPoolBeamGroupingInfo)m_pDataPool;
	        if (pDataPool.m_pList == null)
	            return false;
	        return pDataPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {
            return DB_GetStart();
        }	
        public void GetNextData(ref int rPos,ref DB_CData pDBData)
        {			
	        DB_GetNext(ref rPos, ref pDBData);
        }

        /// <summary>
        /// 以下函数为框架内部工具函数
        /// </summary> 
        internal bool PrivateAdd(DataBeamGroupingInfo pDBData)
        {
	        if (pDBData == null)
		        return false;
	        // A key of 0 is replaced by the pool's GetStartNum value and written back into
	        // pDBData, so the caller sees the assigned key. Records read from a stream with a
	        // stored key of 0 are renumbered the same way.
	        if (pDBData.m_key == 0)
		        pDBData.m_key = ((DataPoolBeamGroupingInfo)m_pDataPool).GetStartNum();

	        if (!DB_Insert(pDBData))
		        return RollbackTransaction();

	        return true;
        }
        internal bool PrivateDel(DataBeamGroupingInfo pDBData)
        {
	        if (!DB_Delete(pDBData))
		        return false;
	        return true;
        }
        internal bool PrivateModify(DataBeamGroupingInfo pDBDataOld, DataBeamGroupingInfo pDBDataNew)
        {
	        if (!DB_Update(pDBDataOld,pDBDataNew))
		        return false;
	        return true;
        }

        internal bool PrivateGet(DataBeamGroupingInfo pDBData)
        {
	        if (!DB_Get(pDBData))
		        return false;
	        return true;
        }
        internal bool PrivateExist(int Key)
        {
	        // Existence is tested by a full DB_Get into a throwaway wrapper, and the fetched data
	        // is discarded.
	        DataBeamGroupingInfo pDBData = new DataBeamGroupingInfo(Key);
	        return DB_Get(pDBData);
        }

        internal bool OnPrivateDel(DataBeamGroupingInfo pDBData) 
        {
	        return true;
        }
    }
}
