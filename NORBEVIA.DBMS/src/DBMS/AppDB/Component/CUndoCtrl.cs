/*
 * Wraps the database's transaction manager to give undo and redo by count, report how many steps
 * are held each way, list their names and discard them. Initialize must run first: it stores the
 * database and casts its transaction manager to CTransactionMgr. Every other method then calls
 * straight through to that manager, which holds all the undo and redo state. The parameterless and
 * RemoveAll forms only forward to the counted forms.
 */
using System.Collections.Specialized;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.Component;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.Component
{
	public class CUndoCtrl
	{
        protected AbstractDataBase m_pDataBase;
        /// <summary>
        /// Null until Initialize runs, so any other call made before it throws
        /// NullReferenceException.
        /// </summary>
        protected CTransactionMgr   m_pTransactionMgr;

		public CUndoCtrl()
		{
		}
		~CUndoCtrl()
		{
		}

		//////////////////////////////////////////////////////////////////////////
        public void Initialize(AbstractDataBase pDataBase)
		{
            m_pDataBase=pDataBase;
            // The cast throws InvalidCastException if the manager returned is not a
            // CTransactionMgr.
            m_pTransactionMgr=(CTransactionMgr)pDataBase.GetTransactionMgr();
        }

		//////////////////////////////////////////////////////////////////////////
        public void Undo(int nCount)
		{
            // A count of zero or less runs no steps; otherwise each pass makes one UndoTransaction
            // call, so nCount 3 undoes three transactions in turn.
            for(int i=0;i<nCount;i++)
            {
                m_pTransactionMgr.UndoTransaction();
            }
        }
        public void Undo()
        {
            Undo(1);
        }
        public void Redo(int nCount)
        {
            for(int i=0;i<nCount;i++)
            {
                m_pTransactionMgr.RedoTransaction();
            }
        }
        public void Redo()
        {
            Redo(1);
        }
        //GetCount
        public int  GetUndoCount()
		{
            return m_pTransactionMgr.GetCountTransaction();
        }
        public int  GetRedoCount()
        {
            return m_pTransactionMgr.GetCountRollbackedTr();
        }
        //GetList, Host Application may use them.
        public int GetUndoList(StringCollection raUndoList)
        {
            // GetPrevTransaction moves nCurPos through its ref parameter, and the loop stops once
            // the position is zero or below.
            int nCurPos=m_pTransactionMgr.GetLastTransaction();
            while(nCurPos >0)
            {
                CTransaction pTransaction=(CTransaction)m_pTransactionMgr.GetPrevTransaction(ref nCurPos);
                // Inserting at index 0 leaves the names in the reverse of the order they were
                // fetched. The caller's collection is not cleared, so the returned count also
                // includes any entries it already held.
                raUndoList.Insert(0,pTransaction.m_csName);
            }
            return raUndoList.Count;
        }
        public int GetRedoList(StringCollection raRedoList)
        {
            int nCurPos=m_pTransactionMgr.GetLastRollbackedTr();
            while(nCurPos >0)
            {
                CTransaction pTransaction=(CTransaction)m_pTransactionMgr.GetPrevRollbackedTr(ref nCurPos);
                raRedoList.Insert(0,pTransaction.m_csName);
            }
            return raRedoList.Count;
        }//end GetRedoList

        public int RemoveUndos(int nCount)
        {
            return m_pTransactionMgr.RemoveTransactions(nCount);
        }
        public int RemoveAllUndos()
        {
            // Passes the current undo count so every held step is removed in one call.
            return RemoveUndos(GetUndoCount());
        }
        public int RemoveRedos(int nCount)
        {
            return m_pTransactionMgr.RemoveRollbackTransactions(nCount);
        }
        public int RemoveAllRedos()
        {
            return RemoveRedos(GetRedoCount());
        }
    }
}
