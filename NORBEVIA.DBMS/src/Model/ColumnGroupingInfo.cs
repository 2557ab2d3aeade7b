/*
 * Holds the column keys that stand for groups, and reads and writes them as a binary stream
 * through the key list's own Read and Write. Each constructor leaves a list in place, and a
 * supplied list is copied key by key.
 */
using System;

namespace DBMS.AppDB.DataClass.Model
{
    public class ColumnGroupingInfo
    {
        /// <summary>
        /// Delegated column Keys mean the key of the column which is a group representative.
        /// </summary>
        protected DBMS.AppDB.DataClass.Types.T_Key_List m_listDelegatedIDs;

        #region Constructors

        public ColumnGroupingInfo()
        {
            Initialize();
        }

        /// <summary>
        /// Chaining to the default constructor creates the list before the loop adds to it. A null
        /// argument leaves an empty list.
        /// </summary>
        public ColumnGroupingInfo(DBMS.AppDB.DataClass.Types.T_Key_List listDelegatedIDs)
            : this()
        {
            if (listDelegatedIDs == null)
                return;

            foreach (Int32 iID in listDelegatedIDs)
            {
                m_listDelegatedIDs.Add(iID);
            }
        }

        #endregion

        /// <summary>
        /// Creates the list only when none exists, so calling it again keeps the current keys.
        /// </summary>
        public void Initialize()
        {
            if (m_listDelegatedIDs == null)
                m_listDelegatedIDs = new DBMS.AppDB.DataClass.Types.T_Key_List();
        }

        public DBMS.AppDB.DataClass.Types.T_Key_List DelegatedIDs
        {
            get { return m_listDelegatedIDs; }
            // Stores the given list itself rather than a copy.
            set { m_listDelegatedIDs = value; }
        }

        #region System.Object Method

        public override string ToString()
        {
            return String.Format("DelegatedColumnIDs = {0}",
                m_listDelegatedIDs.ToString()
                );
        }

        #endregion

        #region SWITCH

        /// <summary>
        /// The list that was read is copied again through the constructor.
        /// </summary>
        public static ColumnGroupingInfo Read(System.IO.BinaryReader myBinaryReader)
        {
            DBMS.AppDB.DataClass.Types.T_Key_List listDelegatedIDs =
                DBMS.AppDB.DataClass.Types.T_Key_List.Read(myBinaryReader);

            return new ColumnGroupingInfo(listDelegatedIDs);
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            m_listDelegatedIDs.Write(myBinaryWriter);
        }

        #endregion
    }
}
