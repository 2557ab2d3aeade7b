/*
 * Holds folder names and drawing maps for automatically generated and user-generated drawings, as
 * two parallel pairs of lists. Read builds a new instance and replaces its lists with ones read
 * from the stream. Write emits the same four lists in the same order, followed by two count
 * integers, so both layouts must match.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>자동 or 사용자 생성 도면들을 관리</summary>
    public class GeneratedDwgs
    {
        #region Member Variables
        public DBMS.AppDB.DataClass.Types.T_String_List Forlders_Auto;							// 자동생성 도면들이 속한 폴더들
		public DBMS.AppDB.DataClass.Types.T_String_List Forlders_User;							// 사용자생성 도면들이 속한 폴더들

        public T_DwgItemStrucMap_List Dwgs_Auto;												// 자동생성 도면들
		public T_DwgItemStrucMap_List Dwgs_User;												// 사용자생성 도면들
        #endregion

        public GeneratedDwgs()
        {
            Initialize();
        }

        /// <summary>
        /// Creates each list on the first call and clears it on later calls. A repeated Initialize
        /// therefore empties the existing instances in place, and references held elsewhere stay
        /// valid.
        /// </summary>
        public void Initialize()
        {
            if (Forlders_Auto == null)
            {
                Forlders_Auto = new DBMS.AppDB.DataClass.Types.T_String_List();
            }
            else
            {
                Forlders_Auto.Clear();
            }

            if (Forlders_User == null)
            {
                Forlders_User= new DBMS.AppDB.DataClass.Types.T_String_List();
            }
            else
            {
                Forlders_User.Clear();
            }

            if (Dwgs_Auto == null)
            {
                Dwgs_Auto = new T_DwgItemStrucMap_List();
            }
            else
            {
                Dwgs_Auto.Clear();
            }

            if (Dwgs_User == null)
            {
                Dwgs_User = new T_DwgItemStrucMap_List();
            }
            else
            {
                Dwgs_User.Clear();
            }
        }

		public static GeneratedDwgs Read(BinaryReader myBinaryReader)
		{
			// The constructor creates empty lists, which are replaced at once by the ones read
			// below.
			GeneratedDwgs myData = new GeneratedDwgs();
            myData.Forlders_Auto = DBMS.AppDB.DataClass.Types.T_String_List.Read(myBinaryReader);
            myData.Forlders_User = DBMS.AppDB.DataClass.Types.T_String_List.Read(myBinaryReader);
			myData.Dwgs_Auto = T_DwgItemStrucMap_List.Read(myBinaryReader);
			myData.Dwgs_User = T_DwgItemStrucMap_List.Read(myBinaryReader);
            // The two trailing count integers are read and discarded to keep the stream position
            // aligned; the lists themselves carry the data.
            myBinaryReader.ReadInt32();		// m_lAutoDwgCount
            myBinaryReader.ReadInt32();		// m_lUserDwgCount

			return myData;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
            Forlders_Auto.Write(myBinaryWriter);
            Forlders_User.Write(myBinaryWriter);
			Dwgs_Auto.Write(myBinaryWriter);
			Dwgs_User.Write(myBinaryWriter);
			// Zero is written for both counts because Read ignores them, but the slots must be
			// present to keep the layout Read expects.
			myBinaryWriter.Write(0);	//m_lAutoDwgCount
			myBinaryWriter.Write(0);	//m_lUserDwgCount
		}
    }
}
