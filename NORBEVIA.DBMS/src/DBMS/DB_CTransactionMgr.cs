namespace DBMS
{
	/// <summary>
	/// Command handed to BeginTransaction; its name becomes the transaction's name.
	/// </summary>
	public class DB_CCommand
	{
		protected internal string m_csCmdName = string.Empty;

		public DB_CCommand()
		{
		}
	}

	/// <summary>
	/// Logs every command of the open transaction (see DB_CDataClass: +1 insert, +2 delete, +3 old
	/// value, +4 new value) with a copy of its data, so the transaction can be rolled back, undone
	/// and redone. Commands issued outside a transaction are not logged.
	/// </summary>
	public abstract class DB_CTransactionMgr
	{
		protected DB_CDataBase m_pDataBase;
		protected DB_CTransactionList m_pTransactionList;	// committed, undoable
		protected DB_CTransactionList m_pRollbackedList;	// undone, redoable
		protected DB_CTransaction m_pOpenTransaction;
		protected int m_nOpenTransactionType;
		protected int m_nTransactionType = (int)TRTYPE.D_TR_TYPE_UNDOREDO;
		protected int m_nDataBaseType = (int)DBTYPE.D_DB_TYPE_UNDOREDO;

		public DB_CTransactionMgr()
		{
		}

		public void Initialize(DB_CDataBase pDataBase)
		{
			m_pDataBase = pDataBase;
			m_pTransactionList = new DB_CTransactionList();
			m_pTransactionList.Initialize(pDataBase);
			m_pRollbackedList = new DB_CTransactionList();
			m_pRollbackedList.Initialize(pDataBase);
		}

		public void SetTransactionType(int nType)
		{m_nTransactionType = nType;}

		/// <summary>
		/// False while another transaction is open. The transaction keeps the type set last by
		/// SetTransactionType.
		/// </summary>
		public bool BeginTransaction(DB_CCommand pCommand)
		{
			if(m_pOpenTransaction != null)return false;

			m_pOpenTransaction = CreateTransaction(pCommand);
			m_nOpenTransactionType = m_nTransactionType;
			m_pTransactionList.AddTransaction(m_pOpenTransaction);
			OnBeginTransaction(m_pOpenTransaction);
			return true;
		}

		public void AddCmd(int nCmd, DB_CData pDBData)
		{
			if(m_pOpenTransaction == null)return;

			int nKey = m_pTransactionList.AddTransactionCmd(nCmd);
			m_pTransactionList.GetCmdDataPool(DB_CClassInfo.GetClassIDFromCmdID(nCmd)).Add(nKey, pDBData);
			OnCmd(nCmd, pDBData);
		}

		/// <summary>
		/// An undoable transaction with commands stays for undo and clears the redo list; any other
		/// is dropped once committed.
		/// </summary>
		public bool CommitTransaction()
		{
			if(m_pOpenTransaction == null)return false;

			bool bKeep = m_pOpenTransaction.GetCmdCount() > 0
				&& m_nOpenTransactionType == (int)TRTYPE.D_TR_TYPE_UNDOREDO
				&& m_nDataBaseType == (int)DBTYPE.D_DB_TYPE_UNDOREDO;
			m_pOpenTransaction = null;

			if(bKeep)m_pRollbackedList.RemoveAll();
			else MoveLatest(m_pTransactionList, null, false, false);

			OnCommitTransaction();
			return true;
		}

		/// <summary>
		/// Reverses the commands of the open transaction, newest first, and drops it.
		/// </summary>
		public bool RollbackTransaction()
		{
			if(m_pOpenTransaction == null)return false;

			m_pOpenTransaction = null;
			MoveLatest(m_pTransactionList, null, true, true);

			OnRollbackTransaction();
			return true;
		}

		/// <summary>
		/// Takes the latest transaction off pSrc with its commands, newest first. Each command (or
		/// its reverse when bReverse) is applied to the data pools when bApply, and moved with its
		/// data to pDst when given. Moving reverses the order, so moving back restores it.
		/// </summary>
		protected DB_CTransaction MoveLatest(DB_CTransactionList pSrc, DB_CTransactionList pDst, bool bApply, bool bReverse)
		{
			DB_CTransaction pTransaction = pSrc.PopLatestTransaction();
			int nCount = pTransaction.GetCmdCount();
			if(pDst != null)pDst.AddTransaction(pTransaction);

			for(int i = 0; i < nCount; i++)
			{
				T_CMD_KEY cmdKey = pSrc.GetLatestCmd();
				pSrc.DeleteLatestCmd();

				int nClassID = DB_CClassInfo.GetClassIDFromCmdID(cmdKey.nCmd);
				DB_CData pData = pSrc.GetCmdDataPool(nClassID).Pop(cmdKey.nKey);

				if(bApply)
				{
					int nCmd = bReverse ? DB_CClassInfo.CmdReverse(cmdKey.nCmd) : cmdKey.nCmd;
					m_pDataBase.GetDataPool(nClassID).DoCmd(nCmd, pData);
					OnCmd(nCmd, pData);
				}
				if(pDst != null)
				{
					int nKey = pDst.AddTransactionCmd(cmdKey.nCmd);
					pDst.GetCmdDataPool(nClassID).AddDirect(nKey, pData);
				}
			}
			return pTransaction;
		}

		protected abstract DB_CTransaction CreateTransaction(DB_CCommand pCommand);

		protected virtual void OnBeginTransaction(DB_CTransaction pTransaction)
		{
		}

		protected virtual void OnCmd(int nCmd, DB_CData pDBData)
		{
		}

		protected virtual void OnCommitTransaction()
		{
		}

		protected virtual void OnRollbackTransaction()
		{
		}
	}
}
