/*
 * Keeps the committed and rolled-back transaction lists of its base class and mirrors each change
 * into a view buffer that the DBMS events pass to listeners. Beginning a transaction, undoing and
 * redoing each first begin a fresh buffer transaction named after the affected one. Commands
 * reported through OnCmd are then stored there with their data, pooled by class. Commit, undo and
 * redo fire EVENT_BUFFER_AFTER. Without a view buffer, no commands are recorded and events carry
 * null.
 */
using DBMS.AppDB.Message;

namespace DBMS.AppDB.Engine
{
	/// <summary>
	/// Undo and redo over the committed transactions, and the view buffer that holds the commands
	/// of the last change for the views (sent with the DBMS events).
	/// </summary>
	public class CTransactionMgr : DB_CTransactionMgr
	{
		protected CViewBuff m_pViewBuff;

		public CTransactionMgr()
		{
		}

		public void SetDataBaseType(int nType)
		{m_nDataBaseType = nType;}

		public void SetViewBuff(CViewBuff pViewBuff)
		{m_pViewBuff = pViewBuff;}

		public bool UndoTransaction()
		{
			// Returns false and changes nothing while a transaction is open or when there is
			// nothing to undo.
			if(m_pOpenTransaction != null || m_pTransactionList.GetCountTransaction() == 0)return false;

			// The buffer transaction is begun before MoveLatest, so it takes the name and command
			// type of the transaction being undone.
			BeginViewBuffer((CTransaction)m_pTransactionList.GetLatestTransaction());
			MoveLatest(m_pTransactionList, m_pRollbackedList, true, true);
			Fire(EnumEvent.EVENT_BUFFER_AFTER);
			return true;
		}

		public bool RedoTransaction()
		{
			if(m_pOpenTransaction != null || m_pRollbackedList.GetCountTransaction() == 0)return false;

			BeginViewBuffer((CTransaction)m_pRollbackedList.GetLatestTransaction());
			MoveLatest(m_pRollbackedList, m_pTransactionList, true, false);
			Fire(EnumEvent.EVENT_BUFFER_AFTER);
			return true;
		}

		public int GetCountTransaction()
		{return m_pTransactionList.GetCountTransaction();}

		public int GetCountRollbackedTr()
		{return m_pRollbackedList.GetCountTransaction();}

		public int GetLastTransaction()
		{return m_pTransactionList.GetLastTransaction();}

		public DB_CTransaction GetPrevTransaction(ref int pos)
		{return m_pTransactionList.GetPrevTransaction(ref pos);}

		public int GetLastRollbackedTr()
		{return m_pRollbackedList.GetLastTransaction();}

		public DB_CTransaction GetPrevRollbackedTr(ref int pos)
		{return m_pRollbackedList.GetPrevTransaction(ref pos);}

		/// <summary>
		/// Forgets the nCount newest undo steps without changing the data; returns how many went.
		/// </summary>
		public int RemoveTransactions(int nCount)
		{return RemoveLatest(m_pTransactionList, nCount);}

		public int RemoveRollbackTransactions(int nCount)
		{return RemoveLatest(m_pRollbackedList, nCount);}

		protected int RemoveLatest(DB_CTransactionList pList, int nCount)
		{
			int nRemoved = 0;
			// Stops at the open transaction. With three closed transactions and nCount 5, three
			// are removed and 3 is returned.
			while(nRemoved < nCount && pList.GetCountTransaction() > 0
				&& pList.GetLatestTransaction() != m_pOpenTransaction)
			{
				// A null target list drops the transaction instead of moving it.
				MoveLatest(pList, null, false, false);
				nRemoved++;
			}
			return nRemoved;
		}

		protected override DB_CTransaction CreateTransaction(DB_CCommand pCommand)
		{
			CDBCommand pCmd = pCommand as CDBCommand;
			// A command that is not a CDBCommand gets command type 0.
			return new CTransaction(pCommand.m_csCmdName, pCmd != null ? pCmd.m_nCmdType : 0);
		}

		protected override void OnBeginTransaction(DB_CTransaction pTransaction)
		{
			BeginViewBuffer((CTransaction)pTransaction);
			Fire(EnumEvent.EVENT_BEGIN_TRANSACTION);
		}

		protected override void OnCmd(int nCmd, DB_CData pDBData)
		{
			if(m_pViewBuff == null)return;

			// The key returned for the command also files its data in the pool of the class the
			// command ID was registered to.
			int nKey = m_pViewBuff.m_pCommandList.AddTransactionCmd(nCmd);
			m_pViewBuff.m_pCommandList.GetCmdDataPool(DB_CClassInfo.GetClassIDFromCmdID(nCmd)).Add(nKey, pDBData);
		}

		protected override void OnCommitTransaction()
		{
			// Buffer listeners are notified before the commit event.
			Fire(EnumEvent.EVENT_BUFFER_AFTER);
			Fire(EnumEvent.EVENT_COMMIT_TRANSACTION);
		}

		protected override void OnRollbackTransaction()
		{
			Fire(EnumEvent.EVENT_ROLLBACK_TRANSACTION);
		}

		/// <summary>
		/// The view buffer gets its own transaction, since a transaction counts the commands of the
		/// one list that holds it.
		/// </summary>
		protected void BeginViewBuffer(CTransaction pTransaction)
		{
			if(m_pViewBuff == null)return;
			m_pViewBuff.BeginTransaction(new CTransaction(pTransaction.m_csName, pTransaction.m_nCmdType));
		}

		protected void Fire(EnumEvent eventType)
		{
			// m_pViewBuff may be null here, and the event still fires.
			DBMSEventFirer.INSTANCE.Fire(eventType, m_pViewBuff);
		}
	}
}
