/*
 * Holds three strings and stores them as three length-prefixed strings in field order.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class ThreeStringStruc
    {
        #region Parameters

        public String String1;
        public String String2;
        public String String3;

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// Empty defaults keep Write working, since BinaryWriter.Write(string) rejects null.
        /// </summary>
        public ThreeStringStruc()
        {
            String1 = String.Empty;
            String2 = String.Empty;
            String3 = String.Empty;
        }

        /// <summary>
        /// Values are stored as given; a null argument makes Write throw ArgumentNullException
        /// later.
        /// </summary>
        public ThreeStringStruc(string string1, string string2, string string3)
        {
            String1 = string1;
            String2 = string2;
            String3 = string3;
        }

        public static ThreeStringStruc Read(System.IO.BinaryReader myBinaryReader)
        {
            ThreeStringStruc data = new ThreeStringStruc();
            // The read order must match Write, String1 to String3.
            data.String1 = myBinaryReader.ReadString();
            data.String2 = myBinaryReader.ReadString();
            data.String3 = myBinaryReader.ReadString();

            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(String1);
            myBinaryWriter.Write(String2);
            myBinaryWriter.Write(String3);
        }

        #endregion
    }
}
