/*
 * Int list stored as an Int32 count followed by each Int32 item; Read and Write must keep that
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// List of ints; same file layout as T_Key_List (an Int32 count, then the Int32 items).
    /// </summary>
    public class T_Int_List : List<int>
    {
        public static T_Int_List Read(BinaryReader myBinaryReader)
        {
            // A zero or negative count gives an empty list.
            int count = myBinaryReader.ReadInt32();
            T_Int_List intData = new T_Int_List();
            for (int i = 0; i < count; i++)
                intData.Add(myBinaryReader.ReadInt32());

            return intData;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            for (int i = 0; i < Count; i++)
                myBinaryWriter.Write(this[i]);
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (var item in this)
                strBuilder.Append(String.Format(" {0},", item));

            // Each item is written as " n,", so [4, 7] builds " 4, 7," and loses its last comma;
            // an empty list gives an empty string.
            if (strBuilder.Length > 1)
                strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);

            return strBuilder.ToString();
        }
    }
}
