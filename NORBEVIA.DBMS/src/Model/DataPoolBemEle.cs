using System;
using System.Collections.Generic;


using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataPoolBemEle : CBaseDataPool
	{
		public DB_CDataList m_pList;
		protected DataBemEle m_NewData;

		protected T_BemEle_Map m_pcmPool;

		/// <summary>
		/// Constructor of the lots of BemElement DBMS.
		/// </summary>
		public DataPoolBemEle()
		{
		}

		/// <summary>
		/// Deconstructor of the lots of BemElement DBMS.
		/// </summary>
		~DataPoolBemEle()
		{
		}

		/// <summary>
		/// Physical Memory Open
		/// </summary>
		public virtual void Initialize()
		{
			m_pcmPool = new T_BemEle_Map();
			m_pList = new DB_CDataList(DEF_BEMELE.D_HASH_SIZE_BEMELE);            
		}

		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.Count;
			}

			return 0;
		}


		// From lower class data manager
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassBemEle.UR_BEMELE_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassBemEle.UR_BEMELE_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassBemEle.UR_BEMELE_MFD)
			{
				// MFD only stashes the new element. The following MFS command performs the modify,
				// so the order matters.
				m_NewData = (DataBemEle) pDBData;
			}
			else if (nCmd == ClassBemEle.UR_BEMELE_MFS)
			{
				// If no MFD came before this MFS, m_NewData is null and Add is given a null.
				Modify(pDBData, m_NewData);
			}
			return true;
		}
		
		/// <summary>
		/// BemEle 데이타를 저장소에 추가한다.
		/// </summary>
		/// <param name="pDBData">BemEle 데이타</param>
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				// Storage is created on the first add. The other methods treat a null pool as
				// empty.
				Initialize(); // open memory
			}

			DataBemEle pMyData = (DataBemEle)pDBData;
			bool bExisted = m_pcmPool.Contains(pMyData.m_key);
			if (!bExisted)
			{
				// Only new keys are appended to the key list. Replacing an element keeps its
				// entry.
				m_pList.AddList(pMyData.m_key) ;
			}
			
			// Store element in hash table
			m_pcmPool.Add(pMyData.m_key, pMyData.m_data);
		}

		/// <summary>
		/// BemEle 데이타를 저장소에서 제거한다.
		/// </summary>
		/// <param name="pDBData">BemEle 데이타</param>
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}

			// Get existence flag in pDBData
			DataBemEle pMyData = (DataBemEle)pDBData;

			// Check existence in hash table
			bool bExisted = m_pcmPool.Contains(pMyData.m_key);
			if (bExisted)
			{
				// Remove element from hash table
				m_pcmPool.Remove(pMyData.m_key);
				m_pList.DelList( pMyData.m_key ) ;
			}
		}

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{  
			// The old key is removed before the new record is stored, so a modify can change the
			// key.
			Del(pDBDataOld) ;
			Add(pDBDataNew) ;
		}

		/// <summary>
		/// BemEle 데이타를 저장소에서 가져온다.
		/// </summary>
		/// <param name="pDBData">BemEle 데이타</param>
		/// <returns>성공 여부</returns>
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}

			// Get existence flag in pDBData
			DataBemEle pMyData = (DataBemEle)pDBData;

			// Check existence in hash table
			bool bExisted = m_pcmPool.Contains(pMyData.m_key);
			if (bExisted)
			{
				pMyData.m_data = m_pcmPool[pMyData.m_key] ;
			}
			return bExisted;
		}

		/// <summary>
		/// 저장소의 시작 위치를 가져온다.
		/// </summary>
		/// <returns>시작 위치</returns>
		public override int GetStart()
		{	
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}

			return 0;
		}
		
		/// <summary>
		/// 이전 위치의 다음 BemEle 데이타를 가져온다.
		/// </summary>
		/// <param name="rPos">이전 위치</param>
		/// <param name="pDBData">BemEle 데이타</param>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int iKey = 0;
			BemEle pVal = null;
			// This assumes the pool is initialised, which a positive start position implies.
			m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref pVal);

			// Each step returns a new wrapper around the stored instance.
			pDBData = new DataBemEle( iKey, pVal );
		}
		
		/// <summary>
		/// BemEle 데이타의 존재 여부를 판단한다.
		/// </summary>
		/// <param name="Key">식별자</param>
		/// <returns>존재 여부</returns>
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
			// This throws if the pool was never initialised.
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
}
