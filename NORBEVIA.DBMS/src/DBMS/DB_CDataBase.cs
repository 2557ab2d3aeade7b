/*
 * Keeps one data pool for each registered class ID and hands transactions to a transaction
 * manager. AddClass builds each pool from that class's info, binds the pool back to this database,
 * and records the ID in both the pool map and the ordered ID list. SetTransactionMgr must run
 * before any transaction call, because it stores the manager and initializes it with this
 * database.
 */
using System;


namespace DBMS
{
	/// <summary>
	/// DB_CDataBase의 요약 설명입니다.
	/// </summary>
	public class DB_CDataBase
	{
		protected DB_CDBMS m_pDBMS;

		protected DB_CTransactionMgr m_pTransactionMgr;

		protected MapIntToDB_CDataPool m_cmDataPool;
		protected IntCollection m_caClassID;

		protected string m_csName;
		protected int m_nID;

		public DB_CDataBase()
		{
			m_csName = string.Empty;

			m_cmDataPool = new MapIntToDB_CDataPool();
			m_caClassID = new IntCollection();
		}
		~DB_CDataBase()
		{
		}

		public virtual bool Initialize(DBTYPE typeDB)
		{return true;}

#region Transaction-Related Functions...

		public bool BeginTransaction(DB_CCommand pCommand, TRTYPE typeTR)
		{
			// The type is set first so that BeginTransaction runs under it.
			m_pTransactionMgr.SetTransactionType((int)typeTR);
			return m_pTransactionMgr.BeginTransaction(pCommand);
		}

		public bool CommitTransaction()
		{return m_pTransactionMgr.CommitTransaction();}

		public bool RollbackTransaction()
		{return m_pTransactionMgr.RollbackTransaction();}

#endregion

#region Get/Set Functions...

		public DB_CDBMS GetDBMS()
		{return m_pDBMS;}

		public void SetDBMS(DB_CDBMS pDBMS)
		{m_pDBMS = pDBMS;}

		public DB_CTransactionMgr GetTransactionMgr()
		{return m_pTransactionMgr;}

		protected void SetTransactionMgr(DB_CTransactionMgr pTransactionMgr)
		{
			m_pTransactionMgr = pTransactionMgr;
			m_pTransactionMgr.Initialize(this);
		}

		public bool AddClass(int nClassID)
		{
			// A class already registered is rejected, so adding the same ID twice returns false
			// and changes nothing.
			if(GetDataPool(nClassID) != null)return false;

			DB_CDataClassInfo pInfo = DB_CClassInfo.GetDataClassInfo(nClassID);
			if(pInfo == null)return false;

			DB_CDataPool pPool = pInfo.CreateDataPool();
			if(pPool == null)return false;

			pPool.SetDB(this);
			m_cmDataPool.Add(nClassID, pPool);

			m_caClassID.Add(nClassID);

			return true;
		}

		public int GetClassList(ref IntCollection rcaClassID)
		{
			// Replaces the caller's reference with a new collection built from the registered IDs.
			rcaClassID = new IntCollection(m_caClassID);

			return rcaClassID.Count;
		}

		public string GetName()
		{return m_csName;}

		public int GetID()
		{return m_nID;}

		protected internal void SetName(string lpszName)
		{m_csName = lpszName;}

		protected internal void SetID(int nID)
		{m_nID = nID;}

		protected internal DB_CDataPool GetDataPool(int nClassID)
		{
			DB_CDataPool pDataPool = null;
			// An unregistered ID yields null, which AddClass relies on to detect new classes.
			if(m_cmDataPool.Contains(nClassID) == true)pDataPool = m_cmDataPool[nClassID];
	
			return pDataPool;
		}

#endregion
	}
}
