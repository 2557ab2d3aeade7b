/*
 * Keeps BemSpan records in memory, keyed by integer, in a T_BemSpan_Map, while a DB_CDataList
 * tracks the same keys. The first Add creates the storage. Before that, Get, Exist, GetCount,
 * GetStart and Del act as on an empty pool. DoCmd applies ClassBemSpan's registered commands. A
 * modify arrives as two commands: MFD stores the new record, then MFS swaps it in for the old one.
 */
using System;
using System.Collections.Generic;


using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataPoolBemSpan : CBaseDataPool
	{
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the new record between UR_BEMSPAN_MFD and UR_BEMSPAN_MFS. MFS must follow its MFD,
		/// or Modify gets a null or an earlier record.
		/// </summary>
		protected DataBemSpan m_NewData;

		protected T_BemSpan_Map m_pcmPool;

		/// <summary>
		/// Constructor of the lots of bemspan DBMS.
		/// </summary>
		public DataPoolBemSpan()
		{
		}

		/// <summary>
		/// Deconstructor of the lots of bemspandata DBMS.
		/// </summary>
		~DataPoolBemSpan()
		{
		}

		/// <summary>
		/// Physical Memory Open
		/// </summary>
		public virtual void Initialize()
		{
			m_pcmPool = new T_BemSpan_Map();
			// The key list is sized with the same bucket count that ClassBemSpanInfo reports.
			m_pList = new DB_CDataList(DEF_BEMSPAN.D_HASH_SIZE_BEMSPAN);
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
            if (nCmd == ClassBemSpan.UR_BEMSPAN_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassBemSpan.UR_BEMSPAN_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassBemSpan.UR_BEMSPAN_MFD)
            {
                m_NewData = (DataBemSpan)pDBData;
            }
            else if (nCmd == ClassBemSpan.UR_BEMSPAN_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            // Command numbers that match none of the branches are ignored, and the result is true
            // in every case.
            return true;
		}
		
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				Initialize(); // open memory
			}
            
			DataBemSpan pMyData = (DataBemSpan)pDBData;  

			bool bExisted = m_pcmPool.Contains(pMyData.m_key);
			if (!bExisted)
			{
				// A key goes into the list only when the map lacks it, so adding the same key
				// again does not duplicate it there.
				m_pList.AddList(pMyData.m_key) ;
			}

			// Store element in hash table
			m_pcmPool.Add(pMyData.m_key, pMyData.m_data);

		}

		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}

			// Get existence flag in pDBData
			DataBemSpan pMyData = (DataBemSpan)pDBData;  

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
			// Deleting first removes the old key from both the map and the list, so the following
			// Add treats the new key as new even when it equals the old one.
			Del(pDBDataOld) ;
			Add(pDBDataNew) ;
		}

		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}

			// Get existence flag in pDBData
			DataBemSpan pMyData = (DataBemSpan)pDBData;  

			// Check existence in hash table
			bool bExisted = m_pcmPool.Contains(pMyData.m_key);
			if (bExisted)
			{
				// The found record is placed in the caller's object. On a miss, its m_data is left
				// as it was.
				pMyData.m_data = m_pcmPool[pMyData.m_key]  ;
			}

			return bExisted;
		}

		public override int GetStart()
		{	
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}

			// Returns 0 when there is no storage yet, which ends ClassBemSpan's walks because they
			// run only while the position is above 0.
			return 0;
		}
		
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int iKey = 0;
			BemSpan pVal = null;
			// Here the storage must already exist, which is the case when rPos came from a
			// GetStart result above 0. Each call wraps the key and record in a new DataBemSpan.
			m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref pVal);

			pDBData = new DataBemSpan( iKey, pVal );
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
}
