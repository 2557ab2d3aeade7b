/*
 * Maps int keys to double lists, with a position-style walk and binary storage as a count followed
 * by key and list pairs. GetStartPosition must run before GetNextAssoc because it creates the one
 * enumerator the map shares.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_DoubleList_Map : Dictionary<int, T_Double_List>
	{
		private IDictionaryEnumerator iEn = null;

		public bool Contains(int key) { return ContainsKey(key); }

		public int GetStartPosition()
		{ 
			if (Count == 0) return 0;
			iEn = GetEnumerator();
			iEn.Reset();
			return 1;
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref T_Double_List Data)
		{
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				Data = (T_Double_List)iEn.Value;
				// With 2 entries the position goes 1, 2, then 3 becomes 0 while the second entry
				// is still returned, so callers use the data before testing for 0.
				if (rPos > Count)
				{
					rPos = 0;
				}
			} else
			{
				rPos = 0;
			}
		}

		public static T_DoubleList_Map Read(BinaryReader myBinaryReader)
		{
			int nCount = myBinaryReader.ReadInt32();
			int iKey;

			T_DoubleList_Map mac = new T_DoubleList_Map();

			for (int i = 0; i < nCount; i++)
			{
				iKey = myBinaryReader.ReadInt32();
				mac.Add(iKey, T_Double_List.Read(myBinaryReader));
			}
			return mac;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(Count);
			T_Double_List pList;

			foreach (int key in Keys)
			{
				myBinaryWriter.Write(key);
				pList = this[key];
				pList.Write(myBinaryWriter);
			}
		}

	}
}
