using System.Collections.Generic;
using DBMS.AppDB.Message;

namespace DBMS
{
	/// <summary>
	/// Holds the named databases and which one is current. Initialize must give the factory
	/// before CreateDB.
	/// </summary>
	public class DB_CDBMS
	{
		protected DB_CFactory m_pFactory;
		protected List<DB_CDataBase> m_caDB = new List<DB_CDataBase>();
		protected DB_CDataBase m_pCurDB;
		protected int m_nNextID = 0;

		public DB_CDBMS()
		{
		}

		public void Initialize(DB_CFactory pFactory)
		{
			m_pFactory = pFactory;
		}

		/// <summary>
		/// False when the name is taken, no factory is set or the database fails to initialize.
		/// </summary>
		public bool CreateDB(string lpszDBName, DBTYPE typeDB)
		{
			if(m_pFactory == null || DBExist(lpszDBName))return false;

			DB_CDataBase pDB = m_pFactory.CreateDB(lpszDBName);
			if(pDB == null)return false;

			pDB.SetName(lpszDBName);
			pDB.SetID(++m_nNextID);
			pDB.SetDBMS(this);
			if(!pDB.Initialize(typeDB))return false;

			m_caDB.Add(pDB);
			DBMSEventFirer.INSTANCE.Fire(EnumEvent.EVENT_DB_CREATED, null);
			return true;
		}

		public bool SetCurrentDB(string lpszDBName)
		{
			DB_CDataBase pDB = FindDB(lpszDBName);
			if(pDB == null)return false;

			m_pCurDB = pDB;
			return true;
		}

		public DB_CDataBase GetCurrentDB()
		{return m_pCurDB;}

		public int DBCount()
		{return m_caDB.Count;}

		public bool DBExist(string lpszDBName)
		{return FindDB(lpszDBName) != null;}

		/// <summary>
		/// 0 when there is no database, otherwise position 1 for GetNextDB.
		/// </summary>
		public int GetStartDB()
		{
			if(m_caDB.Count == 0)return 0;
			return 1;
		}

		/// <summary>
		/// Returns the database at pos (1-based) and moves pos on; pos becomes 0 after the last.
		/// </summary>
		public DB_CDataBase GetNextDB(ref int pos)
		{
			DB_CDataBase pDB = m_caDB[pos - 1];
			if(m_caDB.Count > pos)pos++;
			else pos = 0;
			return pDB;
		}

		public bool RemoveDB(string lpszDBName)
		{
			DB_CDataBase pDB = FindDB(lpszDBName);
			if(pDB == null)return false;

			m_caDB.Remove(pDB);
			if(m_pCurDB == pDB)m_pCurDB = null;
			DBMSEventFirer.INSTANCE.Fire(EnumEvent.EVENT_DB_REMOVED, null);
			return true;
		}

		public bool RemoveAllDB()
		{
			while(m_caDB.Count > 0)
			{
				RemoveDB(m_caDB[m_caDB.Count - 1].GetName());
			}
			return true;
		}

		protected DB_CDataBase FindDB(string lpszDBName)
		{
			foreach(DB_CDataBase pDB in m_caDB)
			{
				if(pDB.GetName() == lpszDBName)return pDB;
			}
			return null;
		}
	}
}
