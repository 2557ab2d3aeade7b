/*
 * Saves and loads a list of Opening items as an Int32 count followed by each item in Opening's own
 * binary format, so Read and Write must keep the same order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Opening_List : List<Opening>
	{
		/// <summary>
		/// Do not forget to write label of T_List&lt;type&gt;
		/// </summary>
		/// <param name="myBinaryReader">a reader</param>
		public static T_Opening_List Read(BinaryReader myBinaryReader)
		{
			// A zero or negative count yields an empty list.
			int Count = myBinaryReader.ReadInt32();
			Opening newOpening;
			T_Opening_List newList = new T_Opening_List();
			for (int i = 0; i < Count; ++i)
			{
				newOpening = Opening.Read(myBinaryReader);
				newList.Add(newOpening);
			}
			return newList;
		}
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Count);
			for (int i = 0; i < this.Count; ++i)
			{
				this[i].Write(myBinaryWriter);
			}
		}

	}
}
