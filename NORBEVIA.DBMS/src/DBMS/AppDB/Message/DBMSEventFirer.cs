/*
 * Provides one shared object through which code raises a DBMS event. Fire wraps the event type and
 * a CViewBuff in DBMSEventArgs and passes them, with the firer as sender, to each handler attached
 * to OnDBMSEventFireing; with no handlers attached, nothing happens.
 */
using System;
using System.Windows.Forms;

namespace DBMS.AppDB.Message
{
    public class DBMSEventFirer
    {
        private static DBMSEventFirer _instance;
        public delegate void EventHandler(object obj, DBMSEventArgs eventArgs);
        private DBMSEventFirer()
        {
            

        }

        public static DBMSEventFirer INSTANCE
        {
            get
            {
                // The constructor is private, so this is the only place an instance is made: on
                // the first read of INSTANCE, which every later read reuses.
                if (_instance == null)
                {
                    _instance = new DBMSEventFirer();
                }
                return _instance;
            }

        }

        public event EventHandler OnDBMSEventFireing;

        public void Fire(EnumEvent  eventType, CViewBuff pViewBuff)
        {
            DBMSEventArgs myEventArgs = new  DBMSEventArgs(eventType, pViewBuff);
            if (OnDBMSEventFireing != null)            
            {
                OnDBMSEventFireing(this, myEventArgs);
            }

        }


        public void WriteTrace(string str)
        {
        }
    }
}
