/*
 * Holds a list of delegated IDs and moves it to and from a binary stream. Read loads the list,
 * passes it by reference to Const.ConvertEntityKeyList, then builds a new instance through the
 * list constructor, which copies the IDs one by one. Write emits only the list, so the record's
 * binary form is just that list.
 */
using NORBEVIA.MathLib;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    public class ConBemGroupingInfo
    {
        protected T_Key_List m_listDelegatedIDs;

        public ConBemGroupingInfo()
        {
            Initialize();
        }

        /// <summary>
        /// A null argument leaves an empty list. Otherwise each ID is added to the list created by
        /// Initialize, so the caller's list object is not kept.
        /// </summary>
        public ConBemGroupingInfo(T_Key_List listDelegatedIDs)
        {
            Initialize();
            if (listDelegatedIDs == null)
            {
                return;
            }
            foreach (int ID in listDelegatedIDs)
            {
                m_listDelegatedIDs.Add(ID);
            }
        }

        /// <summary>
        /// Creates the list only when none exists, so a second call keeps the IDs already held.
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
            // The setter stores the given reference as is, unlike the constructor, so later
            // changes to that list show through here.
            set { m_listDelegatedIDs = value; }
        }

        public override string ToString()
        {
            string strInfo = string.Format("DelegatedConBemIDs = {0}", m_listDelegatedIDs.ToString());
            return strInfo;
        }

        public static ConBemGroupingInfo Read(BinaryReader myBinaryReader)
        {
            T_Key_List DelegatedIDs = T_Key_List.Read(myBinaryReader);      // list -- read
            // Conversion runs before construction, so the returned instance holds the converted
            // IDs.
            Const.ConvertEntityKeyList(ref DelegatedIDs);                   // ID Converting

            ConBemGroupingInfo conGroupInfo = new ConBemGroupingInfo(DelegatedIDs);     // new ConBemGroupingInfo
            return conGroupInfo;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            m_listDelegatedIDs.Write(myBinaryWriter);      // list -- write
        }
    }
}
