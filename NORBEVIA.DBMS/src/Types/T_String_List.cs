/*
 * Saves and loads a list of strings as an Int32 count followed by each string in BinaryWriter's
 * length-prefixed form, and renders the list as comma-separated text.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_String_List : List<string>
	{
		/// <summary>
		/// Do not forget to write label of T_List&lt;type&gt;
		/// </summary>
		/// <param name="myBinaryReader">a reader</param>
		public static T_String_List Read(BinaryReader myBinaryReader)
		{
			int Count = myBinaryReader.ReadInt32();
			T_String_List newList = new T_String_List();
			for(int i = 0; i < Count; ++i)
			{
				newList.Add(myBinaryReader.ReadString());
			}
			return newList;
		}
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Count);
			for (int i = 0; i < this.Count; ++i)
			{
				myBinaryWriter.Write(this[i]);
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder stb = new System.Text.StringBuilder();
			List<string>.Enumerator rgEnumerator = this.GetEnumerator();
			while (rgEnumerator.MoveNext())
			{
				stb.Append(String.Format(" {0},", rgEnumerator.Current));
			}
			// Drops the trailing comma, so the list a, b renders as " a, b" with a leading space;
			// an empty list gives an empty string.
			if (stb.Length > 1)
				stb = stb.Remove(stb.Length - 1, 1);
			return stb.ToString();
		}
	}
}
