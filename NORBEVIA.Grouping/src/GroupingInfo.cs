#region Using Directives


using DBMS.AppDB.DataClass.Types;

#endregion

namespace NORBEVIA.Grouping
{
    public class GroupingInfo
    {
        #region Construction/Destruction
       
        public GroupingInfo( )
        {
            Initialize( );
        }
        /// <summary>
        /// A null list is accepted and leaves DelegatedIDs empty; DelegateID stays 0.
        /// </summary>
        public GroupingInfo( T_Key_List listDelegatedIDs)
        {
            Initialize( );
            if( listDelegatedIDs == null)
                return;
            // IDs are added to this object's own list instead of keeping a reference to the
            // caller's list.
            foreach( int id in listDelegatedIDs)
            {
                DelegatedIDs.Add( id);
            }
        }
        public GroupingInfo( int delegateID, T_Key_List listDelegatedIDs)
        {
            Initialize( );
            // DelegateID is set before the null check, so it is kept even when no list is passed.
            DelegateID = delegateID;

            if( listDelegatedIDs == null)
                return;
            foreach( int id in listDelegatedIDs)
            {
                DelegatedIDs.Add( id);
            }
        }


        /// <summary>
        /// Only creates the list when it is null, so calling it again keeps any IDs already added.
        /// </summary>
        public void Initialize( )
        {
            if( DelegatedIDs == null)
                DelegatedIDs = new T_Key_List( );
        }
        #endregion
        #region Public Variables
        
        public int DelegateID;
        public T_Key_List DelegatedIDs;

        #endregion

    }
}
