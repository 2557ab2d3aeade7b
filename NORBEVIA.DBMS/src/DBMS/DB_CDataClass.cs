/*
 * Base for data classes that edit one pool of records and log each change to a transaction
 * manager. ConnectToDB must succeed first: it looks up the pool by GetClassID and the manager from
 * the database, and the protected DB_ helpers then change the pool and queue commands numbered
 * from GetCmdID.
 */
using DBMS;
using DBMS.Utility;

namespace DBMS
{
    public abstract class DB_CDataClass
    {
        protected DB_CDataBase m_pDB;
        protected DB_CDataPool m_pDataPool;
        protected DB_CTransactionMgr m_pTransactionMgr;
        protected CMiTrace m_Trace;

        public DB_CDataClass()
        {
        }
        ~DB_CDataClass()
        {
        }

        /// <summary>
        /// m_pDB is set only after both lookups succeed, so IsConnectedToDB stays false on failure
        /// even though the pool and manager fields may already have been overwritten.
        /// </summary>
        public bool ConnectToDB(DB_CDataBase pDB)
        {
            if (pDB == null)
            {
                return false;
            }

            m_pDataPool = pDB.GetDataPool(GetClassID());
            m_pTransactionMgr = pDB.GetTransactionMgr();
            if (m_pDataPool == null || m_pTransactionMgr == null)
            {
                return false;
            }

            m_pDB = pDB;

            return true;
        }

        public bool IsConnectedToDB()
        {
            if (m_pDB == null)
            {
                return false;
            }
            return true;
        }

        public abstract int GetClassID();

        public abstract int GetCmdID();

        public bool RollbackTransaction()
        {
            m_pDB.RollbackTransaction();
            return false;
        }
        /// <summary>
        /// Adds without first checking the pool, unlike delete and update, and queues command
        /// GetCmdID()+1, so a base of 100 gives 101.
        /// </summary>
        protected bool DB_Insert(DB_CData pDBData)
        {
            m_pDataPool.Add(pDBData);
            m_pTransactionMgr.AddCmd((GetCmdID() + 1), pDBData);
            return true;
        }
        protected bool DB_Delete(DB_CData pDBData)
        {
            if (!m_pDataPool.Get(pDBData))
            {
                return false;
            }
            m_pDataPool.Del(pDBData);
            m_pTransactionMgr.AddCmd((GetCmdID() + 2), pDBData);
            return true;
        }

        /// <summary>
        /// Returns false with no change if the old record is not in the pool; otherwise queues the
        /// new record as base+4 before the old one as base+3, so a base of 100 queues 104 then 103.
        /// </summary>
        protected bool DB_Update(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            int nCmdBase;

            if (!m_pDataPool.Get(pDBDataOld))
            {
                return false;
            }
            nCmdBase = GetCmdID() + 3;
            m_pDataPool.Modify(pDBDataOld, pDBDataNew);
            m_pTransactionMgr.AddCmd(nCmdBase + 1, pDBDataNew);
            m_pTransactionMgr.AddCmd(nCmdBase, pDBDataOld);

            return true;
        }
        protected int DB_GetCount()
        {
            return m_pDataPool.GetCount();
        }
        protected bool DB_Get(DB_CData pDBData)
        {
            return m_pDataPool.Get(pDBData);
        }
        protected int DB_GetStart()
        {
            return m_pDataPool.GetStart();
        }
        /// <summary>
        /// Iterate by starting from DB_GetStart and passing pos back on each call; the pool
        /// advances it and fills pDBData.
        /// </summary>
        protected void DB_GetNext(ref int pos, ref DB_CData pDBData)
        {
            m_pDataPool.GetNext(ref pos, ref pDBData);
        }

    }
}
