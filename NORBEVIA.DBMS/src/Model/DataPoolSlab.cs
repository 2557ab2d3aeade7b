/*
 * In-memory slab store for the class framework. m_pcmPool maps int keys to Slab objects, and
 * m_pList tracks the same keys in a DB_CDataList sized by DEF_SLAB.D_HASH_SIZE_SLAB. Initialize
 * creates both lazily on the first Add, so until then counts are 0, lookups fail and iteration is
 * empty. DoCmd replays command IDs registered by ClassSlab. A modify arrives as two calls: MFD
 * stores the new item, then MFS replaces the old item with it, so MFD must come first.
 */
using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Model;
namespace DBMS.AppDB.DataClass.Model
{
    class DataPoolSlab : CBaseDataPool
    {
        // 데이터 컨테이너
     
        public DB_CDataList m_pList;
            
        // 명령 데이터
        protected DataSlab m_NewData;

        protected DBMS.AppDB.DataClass.Types.T_Slab_Map m_pcmPool;

	    public DataPoolSlab()
	    {
		  
	    }
	    ~DataPoolSlab()
	    {
	    }
	    public virtual void Initialize()
	    {
		    m_pcmPool = new DBMS.AppDB.DataClass.Types.T_Slab_Map();

	        m_pList = new DB_CDataList(DEF_SLAB.D_HASH_SIZE_SLAB);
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
        /// Command IDs that match none of the four are ignored, and the result is true in every
        /// case.
        /// </summary>
        public override bool DoCmd( int nCmd, DB_CData  pDBData)
	    {
		    //UNDO,REDO를 구별하여 코맨드 없이 Add와 Del이 번갈아 사용하게 하기
		    if(nCmd == ClassSlab.UR_SLAB_ADD)
		    {
			    Add(pDBData);
		    }
		    else if(nCmd == ClassSlab.UR_SLAB_DEL)
		    {
			    Del(pDBData);
		    }
            else if (nCmd == ClassSlab.UR_SLAB_MFD)
		    {
			    m_NewData = (DataSlab) pDBData;
		    }
            else if (nCmd == ClassSlab.UR_SLAB_MFS)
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
            DataSlab p = (DataSlab)pDBData;

            // Only a new key is appended to m_pList, so adding an existing key again keeps a
            // single list entry for it.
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
		    DataSlab p = (DataSlab)pDBData;
		    // A missing key is ignored. A present key leaves both the map and m_pList, which keeps
		    // the two in step.
		    bool result = m_pcmPool.Contains(p.m_key);
		    if(result)
		    {
			    m_pcmPool.Remove(p.m_key);
                m_pList.DelList(p.m_key);
		    }
	    }

        /// <summary>
        /// Replacement deletes by the old item's key and then adds the new item, so the key can
        /// change. Example: old key 7 and new key 9 leave key 9 stored and key 7 gone.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
		    Del(pDBDataOld);
		    Add(pDBDataNew);
	    }

        public override bool Get(DB_CData pDBData)
	    {
		    if(m_pcmPool == null)	return false;

            DataSlab p = (DataSlab)pDBData;
            bool result = m_pcmPool.Contains(p.m_key);
            if (result)
            {
                p.m_data = m_pcmPool[p.m_key];
            }
	        return result;
	    }

        /// <summary>
        /// Returning 0 for an uninitialized pool ends callers' position-greater-than-zero loops
        /// before GetNext reaches the null map.
        /// </summary>
        public override int GetStart()
	    {
		    if(m_pcmPool != null)
			    return m_pcmPool.GetStartPosition();
		    return 0;
	    }
        /// <summary>
        /// Each step wraps the next key and Slab in a fresh DataSlab. It replaces the caller's
        /// reference instead of filling the object passed in.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
	    {
		   int  key = 0;
		    Slab data = null ;
		    m_pcmPool.GetNextAssoc(ref rPos, ref key, ref data);
		    pDBData = new DataSlab(key,data);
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
