/*
 * In-memory store of WallGroupingInfo objects by int key. m_pcmPool holds the key/value pairs, and
 * m_pList mirrors the keys in a DB_CDataList sized by
 * DEF_WALLGROUPINGINFO.D_HASH_SIZE_WALLGROUPINGINFO. Initialize creates both on the first Add, so
 * until then GetCount is 0, Get and Exist are false, and GetStart is 0. DoCmd maps the command IDs
 * registered by ClassWallGroupingInfo onto Add, Del and Modify. Modify is split across two
 * commands that must arrive in order: MFD parks the new item in m_NewData, and MFS applies it
 * against the old one.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Model
{
    class DataPoolWallGroupingInfo : CBaseDataPool
    {
        // 데이터 컨테이너
     
        public DB_CDataList m_pList;
            
        // 명령 데이터
        protected DataWallGroupingInfo m_NewData;

        protected DBMS.AppDB.DataClass.Types.T_WallGroupingInfo_Map m_pcmPool;

	    public DataPoolWallGroupingInfo()
	    {
		  
	    }
	    ~DataPoolWallGroupingInfo()
	    {
	    }
	    public virtual void Initialize()
	    {
		    m_pcmPool = new DBMS.AppDB.DataClass.Types.T_WallGroupingInfo_Map();

	        m_pList = new DB_CDataList(DEF_WALLGROUPINGINFO.D_HASH_SIZE_WALLGROUPINGINFO);
	    }

        public override int GetCount()
        {
		    if(m_pcmPool != null)
		    {
			    return m_pcmPool.Count;
		    }
		    return 0;
	    }

        /// <summary>
        /// Any other command ID does nothing, and the method returns true regardless of which
        /// branch ran.
        /// </summary>
        public override bool DoCmd( int nCmd, DB_CData  pDBData)
	    {
		    //UNDO,REDO를 구별하여 코맨드 없이 Add와 Del이 번갈아 사용하게 하기
		    if(nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_ADD)
		    {
			    Add(pDBData);
		    }
		    else if(nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_DEL)
		    {
			    Del(pDBData);
		    }
            else if (nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_MFD)
		    {
			    m_NewData = (DataWallGroupingInfo) pDBData;
		    }
            else if (nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_MFS)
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
            DataWallGroupingInfo p = (DataWallGroupingInfo)pDBData;

            // The key list gets an entry only for a key not yet in the map, so re-adding a key
            // does not duplicate it in m_pList.
            bool result = m_pcmPool.Contains(p.m_key);
            if (!result)
            {
                m_pList.AddList(p.m_key);
            }
            m_pcmPool.Add(p.m_key, p.m_data);
	    }

        public override void Del(DB_CData pDBData)
	    {
		    if(m_pcmPool == null) return;
		    DataWallGroupingInfo p = (DataWallGroupingInfo)pDBData;
		    // Deleting an absent key is a no-op. Otherwise the key is removed from the map and the
		    // list together, so ClassWallGroupingInfo.GetAttrList sees the same keys as the map.
		    bool result = m_pcmPool.Contains(p.m_key);
		    if(result)
		    {
			    m_pcmPool.Remove(p.m_key);
                m_pList.DelList(p.m_key);
		    }
	    }

        /// <summary>
        /// Modify is a delete by the old key followed by an add of the new item. Example: old key 3
        /// with new key 5 ends with only key 5 present.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
		    Del(pDBDataOld);
		    Add(pDBDataNew);
	    }

        public override bool Get(DB_CData pDBData)
	    {
		    if(m_pcmPool == null)	return false;

            // The caller's item is filled in place: on success its m_data is set from the map, and
            // on failure it is left untouched.
            DataWallGroupingInfo p = (DataWallGroupingInfo)pDBData;
            bool result = m_pcmPool.Contains(p.m_key);
            if (result)
            {
                p.m_data = m_pcmPool[p.m_key];
            }
	        return result;
	    }

        /// <summary>
        /// Returning 0 when the map was never created lets position loops in ClassWallGroupingInfo
        /// end at once without calling GetNext.
        /// </summary>
        public override int GetStart()
	    {
		    if(m_pcmPool != null)
			    return m_pcmPool.GetStartPosition();
		    return 0;
	    }
        /// <summary>
        /// Each call builds a new DataWallGroupingInfo for the next key/value pair and reassigns
        /// the caller's reference to it.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
	    {
		   int  key = 0;
		    WallGroupingInfo data = null ;
		    m_pcmPool.GetNextAssoc(ref rPos, ref key, ref data);
		    pDBData = new DataWallGroupingInfo(key,data);
	    }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null) return false;
        
            return m_pcmPool.Contains(Key);
        }

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }
}
