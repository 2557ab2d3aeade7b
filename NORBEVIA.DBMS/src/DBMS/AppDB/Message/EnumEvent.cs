namespace DBMS.AppDB.Message
{
    /// <summary>
    /// Values are fixed explicitly from 0 to 10, so inserting a new event does not renumber
    /// existing ones. Append new events after EVENT_DB_REDO.
    /// </summary>
    public enum EnumEvent
    {
        /// <summary>
        /// Begin, commit and rollback are 0 to 2, so a default EnumEvent reads as a transaction
        /// begin, not as no event.
        /// </summary>
        EVENT_BEGIN_TRANSACTION       = 0 ,
        EVENT_COMMIT_TRANSACTION      = 1 ,
        EVENT_ROLLBACK_TRANSACTION    = 2 ,
        /// <summary>
        /// BEFORE (3) and AFTER (4) are a pair around a buffer change.
        /// </summary>
        EVENT_BUFFER_BEFORE           = 3 ,
        EVENT_BUFFER_AFTER            = 4 ,
        EVENT_DB_CREATED              = 5 ,
        EVENT_DB_REMOVED              = 6 ,
        EVENT_DB_UPDATEVIEW_BYUSER    = 7 ,
        EVENT_DB_UPDATEVIEW_ACTIVE    = 8 ,
        EVENT_DB_UNDO                 = 9 ,
        EVENT_DB_REDO                 = 10,
        /// <summary>
        /// A temporary axis was added or removed (the panels rebuild their axis-section tree).
        /// </summary>
        OnTempAxisGenerated           = 11,
        OnTempAxisRemoved             = 12,
    }
}
