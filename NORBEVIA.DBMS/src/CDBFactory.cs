/*
 * Factory that ignores the requested database name and always builds a CDataBase; a static method
 * supplies the engine's CTransactionMgr.
 */
namespace DBMS.AppDB.DataClass
{
    public class CDBFactory : DB_CFactory
    {
        public CDBFactory()
        {
        }
        ~CDBFactory()
        {
        }

        public override DB_CDataBase CreateDB(string lpszDBName)
        {
            return new CDataBase();
        }

        public static DB_CTransactionMgr CreateTransactionMgr()
        {
            return new DBMS.AppDB.Engine.CTransactionMgr();
        }
    }
}
