/*
 * Holds an ordered, typed list of OutItemStruc values on top of CollectionBase and moves it to and
 * from a binary stream. Write emits an Int32 count followed by each item's own Write output in
 * list order. Read expects that same layout: it reads the count, then calls OutItemStruc.Read that
 * many times.
 */
using System;
using System.Collections;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
	public class T_OutItemStruc_List : CollectionBase
	{
		public	OutItemStruc this[int index]
		{
			get { return (OutItemStruc)List[index]; }
			set { List[index] = value; }
		}

		public int Add(OutItemStruc value)
		{
			return (List.Add(value));
		}

		public int IndexOf(OutItemStruc value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, OutItemStruc value)
		{
			List.Insert(index, value);
		}

		public void Remove(OutItemStruc value)
		{
			List.Remove(value);
		}

		public bool Contains(OutItemStruc value)
		{
			return (List.Contains(value));
		}

		public static T_OutItemStruc_List Read(BinaryReader myBinaryReader)
		{
			// A count of zero or less never enters the loop and yields an empty list.
			int nCount = myBinaryReader.ReadInt32();
			T_OutItemStruc_List rList = new T_OutItemStruc_List();
			
			for (int i = 0; i < nCount; i ++)
			{
				OutItemStruc pData;
				pData = OutItemStruc.Read(myBinaryReader);
				rList.Add(pData);
			}

			return rList;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// The count goes first so that Read knows how many items follow, so Read and Write
			// must stay in step.
			myBinaryWriter.Write(List.Count);
			for (int i = 0; i < List.Count; i ++)
			{
				OutItemStruc pData = (OutItemStruc)List[i];
				pData.Write(myBinaryWriter);
			}
		}
	}
}
