/*
 * Holds two integer IDs, a tree display name and a file path, stored as two ints, two
 * length-prefixed strings and two reserved ints.
 */
using System;

using DBMS.AppDB.DataClass.Parameters.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class DwgItemStruc
    {
        #region Constructors and Destructors

        /// <summary>
        /// Strings start empty rather than null because BinaryWriter.Write(string) throws
        /// ArgumentNullException on null.
        /// </summary>
        public DwgItemStruc()
        {
            ID1 = 0;
            ID2 = 0;
            NameInTree = String.Empty;
            FilePath = String.Empty;
        }

        #endregion

        #region Functions

        public static DwgItemStruc Read(System.IO.BinaryReader myBinaryReader)
        {
            DwgItemStruc data = new DwgItemStruc();
            data.ID1 = myBinaryReader.ReadInt32();
            data.ID2 = myBinaryReader.ReadInt32();
            data.NameInTree = myBinaryReader.ReadString();
            data.FilePath = myBinaryReader.ReadString();
            // Reads and drops the two reserved ints that Write emits as 0, so the stream is
            // positioned after this record.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();
            return data;

        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // The field order here must match Read.
            myBinaryWriter.Write(ID1);
            myBinaryWriter.Write(ID2);
            myBinaryWriter.Write(NameInTree);
            myBinaryWriter.Write(FilePath);
            myBinaryWriter.Write(0); //for reserved
            myBinaryWriter.Write(0); //for reserved
        }

        #endregion

        #region Members

        // unique index to link between 1 2 dimension data
        public int ID1;
        public int ID2;
        public String NameInTree; // in tree list
        public String FilePath;

        #endregion
    }
}
