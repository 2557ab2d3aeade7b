/*
 * Holds a list of integer keys for an isolated footing group and moves it to and from a binary
 * stream through the list type's own Read and Write. Read builds a new instance from the list it
 * reads, and Write emits only that list, so the two formats match.
 */
using DBMS.AppDB.DataClass.Types;

#pragma warning disable 1591

namespace DBMS.AppDB.DataClass.Model

{
    public class IsoFootingGroupingInfo
    {
        protected T_Key_List m_listDelegatedIDs;


        public IsoFootingGroupingInfo()
        {
            Initialize();
        }


        public IsoFootingGroupingInfo(T_Key_List listDelegatedIDs)
        {
            Initialize();
            // A null list leaves the object with an empty list; otherwise each key is copied into
            // the list this object owns.
            if (listDelegatedIDs == null) { return; }
            foreach (int keyDelegatedID in listDelegatedIDs)
            {
                m_listDelegatedIDs.Add(keyDelegatedID);
            }
        }


        /// <summary>
        /// Creates the list only when none exists, so calling it again keeps the keys already held.
        /// </summary>
        public void Initialize()
        {
            if (m_listDelegatedIDs == null)
            {
                m_listDelegatedIDs = new T_Key_List();
            }
        }


        public T_Key_List DelegatedIDs
        {
            get { return m_listDelegatedIDs; }
            // Stores the given list itself, unlike the constructor, which copies its keys.
            set { m_listDelegatedIDs = value; }
        }


        public override string ToString()
        {
            return string.Format("DelegatedConBemIDs = {0}", m_listDelegatedIDs.ToString());
        }


        public static IsoFootingGroupingInfo Read(System.IO.BinaryReader myBinaryReader)
        {
            T_Key_List listDelegatedIDs = T_Key_List.Read(myBinaryReader);

            return new IsoFootingGroupingInfo(listDelegatedIDs);
        }


        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            m_listDelegatedIDs.Write(myBinaryWriter);
        }
    }
}
