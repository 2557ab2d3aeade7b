/*
 * Stores column location text records by m_key in a T_ColumnLocText_Map. A DB_CDataList entry is
 * created for each new key and removed along with it. Storage is created by the first Add, so
 * reads on a fresh pool return false or zero. DoCmd routes commands to Add, Del, or a two-step
 * modify in which MFD stores the new record and a later MFS swaps it in for the old one.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	class DataPoolColumnLocText : CBaseDataPool
	{
		public DataPoolColumnLocText()
		{ }
		~DataPoolColumnLocText()
		{ }
		/// <summary>
		/// Calling this again replaces both containers and drops all stored records.
		/// </summary>
		public virtual void Initialize()
		{
			m_pcmPool = new T_ColumnLocText_Map();
			m_pList = new DB_CDataList(DEF_COLUMNLOCTEXT.D_HASH_SIZE_COLUMNLOCTEXT);
		}

		public override int GetCount()
		{
			if (this.m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}

		public override bool DoCmd(int nCmd, DBMS.DB_CData pDBData)
		{
			if (nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_MFD)
			{
				// The record is only remembered here; the replacement happens when MFS arrives, so
				// MFD must come first.
				this.m_NewData = (DataColumnLocText)pDBData;
			}
			else if (nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_MFS)
			{
				Modify(pDBData, this.m_NewData);
			}

			// Unknown command numbers are ignored and still report true.
			return true;
		}

		public override void Add(DBMS.DB_CData pDBData)
		{
			if (m_pcmPool == null)
				Initialize();
			DataColumnLocText value = (DataColumnLocText)pDBData;
			bool bRes = m_pcmPool.Contains(value.m_key);
			// The key's list is created only on first insertion, so repeated adds keep a single
			// list.
			if (!bRes)
				m_pList.AddList(value.m_key);
			m_pcmPool.Add(value.m_key, value.m_data);
		}
		public override void Del(DBMS.DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
				return;
			DataColumnLocText value = (DataColumnLocText)pDBData;
			bool bRes = m_pcmPool.Contains(value.m_key);
			if (bRes)
			{
				m_pcmPool.Remove(value.m_key);
				m_pList.DelList(value.m_key);
			}
		}
		public override void Modify(DBMS.DB_CData pDBDataOld, DBMS.DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}
		public override bool Get(DBMS.DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
				return false;
			DataColumnLocText value = (DataColumnLocText)pDBData;
			bool bRes = m_pcmPool.Contains(value.m_key);
			if (bRes)
			{
				// On a miss, value.m_data is left untouched.
				value.m_data = m_pcmPool[value.m_key];
			}
			return bRes;
		}
		public override int GetStart()
		{
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition();
			return 0;
		}
		public override void GetNext(ref int rPos, ref DBMS.DB_CData pDBData)
		{
			int key = 0;
			ColumnLocText tmp = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref key, ref tmp);
			// Each call wraps the current pair in a new DataColumnLocText; GetStart must have
			// returned nonzero first.
			pDBData = new DataColumnLocText(key, tmp);
		}
		public override bool Exist(int Key)
		{
			if (this.m_pcmPool == null)
				return false;
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}

		public DBMS.DB_CDataList m_pList;

		protected DataColumnLocText m_NewData;

		protected T_ColumnLocText_Map m_pcmPool;
	}
}
