/*
 * Holds an ordered, typed list of ThreeStringStruc values on top of CollectionBase and serializes
 * it with a BinaryReader and BinaryWriter. The stream layout is an Int32 item count followed by
 * each item's own encoding, in list order. Read rebuilds a new list by calling
 * ThreeStringStruc.Read once per counted item, and Write produces that layout from the current
 * contents.
 */
using System;
using System.Collections;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
	public class T_ThreeStringStruc_List : CollectionBase
	{
		public	ThreeStringStruc this[int index]
		{
			get { return (ThreeStringStruc)List[index]; }
			set { List[index] = value; }
		}

		public int Add(ThreeStringStruc value)
		{
			return (List.Add(value));
		}

		public int IndexOf(ThreeStringStruc value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, ThreeStringStruc value)
		{
			List.Insert(index, value);
		}

		public void Remove(ThreeStringStruc value)
		{
			List.Remove(value);
		}

		public bool Contains(ThreeStringStruc value)
		{
			return (List.Contains(value));
		}

		public static T_ThreeStringStruc_List Read(BinaryReader myBinaryReader)
		{
			// A count of zero or less leaves the loop unentered and returns an empty list.
			int nCount = myBinaryReader.ReadInt32();
			T_ThreeStringStruc_List rList = new T_ThreeStringStruc_List();
			
			for (int i = 0; i < nCount; i ++)
			{
				ThreeStringStruc pData;
				pData = ThreeStringStruc.Read(myBinaryReader);
				rList.Add(pData);
			}

			return rList;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// Writing the count before the items is what lets Read stop at the right place.
			myBinaryWriter.Write(List.Count);
			for (int i = 0; i < List.Count; i ++)
			{
				ThreeStringStruc pData = (ThreeStringStruc)List[i];
				pData.Write(myBinaryWriter);
			}
		}
	}
}
