/*
 * Wraps CollectionBase as a list of CodeItemStruc values with binary persistence. Write emits an
 * Int32 count followed by each item's own Write output in list order. The static Read consumes
 * that same layout to build a new list.
 */
using System;
using System.Collections;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
	public class T_CodeItemStruc_List : CollectionBase
	{
		public T_CodeItemStruc_List()
		{
		}

		public CodeItemStruc this[int index]
		{
			get { return (CodeItemStruc) List[index]; }
			set { List[index] = value;}
		}
		
		public int Add(CodeItemStruc value)
		{
			return List.Add(value);
		}

		public int IndexOf(CodeItemStruc value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, CodeItemStruc value)
		{
			List.Insert(index, value);
		}

		public void Remove(CodeItemStruc value)
		{
			List.Remove(value);
		}
		
		public bool Contains(CodeItemStruc value)
		{
			return (List.Contains(value));
		}

		#region Binary I/O 함수들..
		/// <summary>
		/// Reads exactly the count stored first, so a stream produced by Write round-trips in the
		/// same order. A zero or negative count yields an empty list because the loop never runs.
		/// </summary>
		public static T_CodeItemStruc_List Read(BinaryReader myBinaryReader)
		{
			int nCount = myBinaryReader.ReadInt32();
			CodeItemStruc rCodeItemName;
			T_CodeItemStruc_List rList = new T_CodeItemStruc_List();

			for (int i = 0; i < nCount; i++)
			{
				rCodeItemName = CodeItemStruc.Read(myBinaryReader);
				rList.Add(rCodeItemName);
			}

			return rList;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			CodeItemStruc rCodeItemName;
			
			// The count goes out before the items so that Read knows how many CodeItemStruc
			// records to consume.
			myBinaryWriter.Write(List.Count);
			for (int i = 0; i < List.Count; i++)
			{
				rCodeItemName = (CodeItemStruc)List[i];
				rCodeItemName.Write(myBinaryWriter);
			}

		}

		#endregion
	}
}
