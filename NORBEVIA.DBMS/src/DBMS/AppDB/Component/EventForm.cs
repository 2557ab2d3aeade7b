/*
 * Gives Windows forms a hook into database-wide notifications. On construction, each instance
 * registers its handler with the shared DBMSEventFirer instance. That handler turns each incoming
 * event type into a call on one of several empty virtual methods. Derived forms react to creation,
 * removal, modification, transaction begin, commit and rollback, or a user-requested view update
 * by overriding only the methods they need. Event types with no matching method are dropped.
 */
namespace DBMS.AppDB.Component
{
    using System;
    using System.Windows.Forms;

    public class EventForm : Form
    {
        public EventForm()
        {
            // Subscribing in the base constructor means a derived form receives events before its
            // own constructor body has run.
            this.SetupDBMSEvent();
        }

        protected virtual void OnBeginTransaction()
        {
        }

        protected virtual void OnCommitTransaction()
        {
        }

        protected virtual void OnDataBaseCreated()
        {
        }

        protected virtual void OnDataBaseModified()
        {
        }

        protected virtual void OnDataBaseRemoved()
        {
        }

        protected virtual void OnRollbackTransaction()
        {
        }

        protected virtual void OnUpdateViewByUser()
        {
        }

        protected void SetupDBMSEvent()
        {
            DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnDBMSEventFireing);
        }

        /// <summary>
        /// The nested not-equal tests act as a switch. Buffer-after events map to
        /// OnDataBaseModified, and any type not tested here falls through to the final return
        /// without a call.
        /// </summary>
        public virtual void OnDBMSEventFireing(object theObj, DBMS.AppDB.Message.DBMSEventArgs fileArg)
        {
            DBMS.AppDB.Message.EnumEvent eventType = fileArg.eventType;
            if (eventType != DBMS.AppDB.Message.EnumEvent.EVENT_DB_CREATED)
            {
                if (eventType != DBMS.AppDB.Message.EnumEvent.EVENT_DB_REMOVED)
                {
                    if (eventType == DBMS.AppDB.Message.EnumEvent.EVENT_BEGIN_TRANSACTION)
                    {
                        this.OnBeginTransaction();
                        return;
                    }

                    if (eventType != DBMS.AppDB.Message.EnumEvent.EVENT_COMMIT_TRANSACTION)
                    {
                        if (eventType == DBMS.AppDB.Message.EnumEvent.EVENT_BUFFER_AFTER)
                        {
                            this.OnDataBaseModified();
                            return;
                        }

                        if (eventType == DBMS.AppDB.Message.EnumEvent.EVENT_ROLLBACK_TRANSACTION)
                        {
                            this.OnRollbackTransaction();
                            return;
                        }

                        if (eventType == DBMS.AppDB.Message.EnumEvent.EVENT_DB_UPDATEVIEW_BYUSER)
                        {
                            this.OnUpdateViewByUser();
                        }

                        return;
                    }
                    this.OnCommitTransaction();
                    return;
                }
                this.OnDataBaseRemoved();
                return;
            }
            this.OnDataBaseCreated();
        }

    }
}
