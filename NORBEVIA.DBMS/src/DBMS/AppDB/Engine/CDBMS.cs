/*
 * Gives out one lazily created CDBMS object through INSTANCE, and GetEventFirer hands back the
 * shared DBMSEventFirer.INSTANCE. Since the constructor is private, INSTANCE is the only way to
 * obtain a CDBMS.
 */
namespace DBMS.AppDB.Engine
{
    using DBMS.AppDB.Message;
    using System.IO;

    public class CDBMS : DB_CDBMS
    {
        private static CDBMS _instance;

        private CDBMS()
        {
        }

        ~CDBMS()
        {
        }

        public DBMSEventFirer GetEventFirer()
        {
            return DBMSEventFirer.INSTANCE;
        }

        public static CDBMS INSTANCE
        {
            get
            {
                // Builds the object on the first access only, then keeps returning that same
                // object.
                if (_instance == null)
                    _instance = new CDBMS();

                return _instance;
            }
        }

        public bool ReadFile(FileInfo pFile)
        {
            return true;
        }

        public bool SaveFile(FileInfo pFile)
        {
            return true;
        }

        public void SetupDebugMonitor()
        {
            
        }

        public void UnSetupDebugMonitor()
        {

        }
    }
}
