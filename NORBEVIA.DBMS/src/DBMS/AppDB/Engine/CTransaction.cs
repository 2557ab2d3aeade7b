/*
 * Names a transaction command and tags it with an integer command type.
 */
namespace DBMS.AppDB.Engine {
	public class CTransaction : DB_CTransaction {
		public int m_nCmdType = 0;

		public CTransaction(string lpszCmdName, int nCmdType) {
			m_csName = lpszCmdName;
			m_nCmdType = nCmdType;
		}
	};
}
