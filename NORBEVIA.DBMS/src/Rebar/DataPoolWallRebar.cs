/*
 * Holds wall-rebar records in memory as a key-to-WallRebar map plus a DB_CDataList of keys, both
 * created on the first Add. DoCmd maps the command IDs registered by ClassWallRebar onto Add, Del
 * and a two-step modify. In that modify, MFD stores the new record, then MFS replaces the given
 * old record with it. Walks follow the map's GetStartPosition and GetNextAssoc, with position 0
 * meaning done.
 */
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Rebar
{
	class DataPoolWallRebar : CBaseDataPool
	{
		public DB_CDataList m_pList;
	
		/// <summary>
		/// Set by the MFD command and read by MFS, so MFD must come first in a modify.
		/// </summary>
		protected DataWallRebar m_NewData;
		protected T_WallRebar_Map m_pcmPool;
		
		public DataPoolWallRebar() {}
		~DataPoolWallRebar() {}
		
		public virtual void Initialize() 
		{  
			m_pcmPool = new T_WallRebar_Map();
			m_pList = new DB_CDataList(DEF_WALLREBAR.D_HASH_SIZE_WALLREBAR);
		}

		public override int GetCount()
		{ 
			if (m_pcmPool != null)
				return m_pcmPool.Count; 
			return 0;
		}

		/// <summary>
		/// Unknown command IDs are ignored, and every call returns true.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if(nCmd == ClassWallRebar.UR_WALLREBAR_ADD)
			{
				Add(pDBData);
			}
			else if(nCmd == ClassWallRebar.UR_WALLREBAR_DEL)
			{
				Del(pDBData);
			}
			else if(nCmd == ClassWallRebar.UR_WALLREBAR_MFD)
			{
				m_NewData = (DataWallRebar)pDBData;
			}
			else if(nCmd == ClassWallRebar.UR_WALLREBAR_MFS)
			{
				Modify(pDBData, m_NewData);
			}
			return true;
		}

		public override void Add(DB_CData pDBData)
		{  
			// The first Add builds the map and the key list; before that, Del, Get, Exist and
			// GetCount treat the pool as empty.
			if(m_pcmPool == null)
			{
				Initialize();
			}
			DataWallRebar xData = (DataWallRebar)pDBData;
			bool bFind = m_pcmPool.Contains(xData.m_key);
			// The key list gets a key only when the map lacks it, so re-adding a key does not list
			// it twice.
			if(!bFind)
	  		{
				m_pList.AddList(xData.m_key);
			}
			m_pcmPool.Add(xData.m_key, xData.m_data);
		}

		public override void Del(DB_CData pDBData)
		{  
			if(m_pcmPool == null)
			{
				return;
			}
			DataWallRebar xData = (DataWallRebar)pDBData;
			bool bFind = m_pcmPool.Contains(xData.m_key);
			if(bFind)
			{
				m_pcmPool.Remove(xData.m_key);
				m_pList.DelList(xData.m_key);
			}
		}

		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{  
			// Removing the old key before adding the new record lets a modify move a record to a
			// different key.
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{  
			if(m_pcmPool == null)
			{
				return false;
			}
			DataWallRebar pData = (DataWallRebar)pDBData;
			bool bFind = m_pcmPool.Contains(pData.m_key);
			if(bFind)
			{
				pData.m_data = m_pcmPool[pData.m_key];
			}
			return bFind;
		}

		public override int GetStart()
		{ 
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition(); 
			return 0;
		}
	
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{ 
			int nKey = 0;
			WallRebar comp = null;
			// Needs m_pcmPool, so it is only reached after GetStart returned nonzero; each call
			// builds a new DataWallRebar instead of filling the caller's object.
			m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref comp);
			pDBData = new DataWallRebar(nKey, comp);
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
