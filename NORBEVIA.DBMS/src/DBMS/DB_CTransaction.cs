/*
 * Abstract base holding a transaction's name and a command count, which GetCmdCount returns.
 */
using System;
using DBMS.AppDB.Engine;

namespace DBMS {
	public abstract class DB_CTransaction {
		public String m_csName = null;
		public int m_nCount = 0;

		public DB_CTransaction() {
		}

		public int GetCmdCount() { return m_nCount; }
	}
}
