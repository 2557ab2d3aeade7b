/*
 * Maps int keys to MultipleDiaStruct values and stores them in binary as an Int32 count followed
 * by key and value pairs. Add replaces an existing key, and the GetStartPosition and GetNext
 * methods walk the entries through one shared enumerator field.
 */
using System;

namespace DBMS.AppDB.DataClass.Codes
{
	using System.IO;
	using System.Collections;

	/// <summary>
	/// MultipleDiaStruct의 map구조 정의.
	/// </summary>
	public class T_MultipleDiaStruct_Map : DictionaryBase
	{
		// Indexer (read-write)
		public MultipleDiaStruct  this[int key] 
		{
			get { return (MultipleDiaStruct)this.Dictionary[key]; }
			set { this.Dictionary[key] = value; }
		}
		public ICollection Keys { get { return( this.Dictionary.Keys ); } }
		public ICollection Values { get { return( this.Dictionary.Values ); } }
		public void Add(int key, MultipleDiaStruct value ) 
		{
			if( this.Dictionary.Contains(key) ) { this.Dictionary.Remove(key); }
			this.Dictionary.Add(key, value); 
		}
		public bool Contains(int key ) { return( this.Dictionary.Contains(key)  ); }

		public void Remove(int key ) 
		{ 
			this.Dictionary.Remove(key ); 
		}


		/// <summary>
		/// Copies the keys and sorts them ascending, for example keys 2, 0, 1 give [0, 1, 2]; a new
		/// array is built on every access.
		/// </summary>
		public int[] SortedKeys
		{
			get
			{
				ArrayList aSort = new ArrayList(this.Dictionary.Keys);
				aSort.Sort();
				return (int[])aSort.ToArray(typeof(int));
			}
		}
		
		

		/// <summary>
		/// Each entry is an Int32 key followed by a MultipleDiaStruct; Read goes through Add, so a
		/// repeated key keeps its last value.
		/// </summary>
		public static T_MultipleDiaStruct_Map Read(System.IO.BinaryReader myBinaryReader)
		{
			int itemCount = myBinaryReader.ReadInt32();
			int iKey;
			MultipleDiaStruct rMultiDiaStruc;
			
			T_MultipleDiaStruct_Map rMultiDiaMap = new T_MultipleDiaStruct_Map();
			for(int i = 0; i < itemCount; i++)
			{
				iKey = myBinaryReader.ReadInt32();
				rMultiDiaStruc = MultipleDiaStruct.Read(myBinaryReader);
				rMultiDiaMap.Add(iKey, rMultiDiaStruc);
			}
			return rMultiDiaMap;
		}

		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Count);
			MultipleDiaStruct rMultipleDiaStruc;
			
			// The map's own enumeration order is used here, so entries in the file can be ordered
			// differently from SortedKeys.
			foreach(int iKey in this.Keys)
			{
				myBinaryWriter.Write(iKey);
				rMultipleDiaStruc = this[iKey];
				rMultipleDiaStruc.Write(myBinaryWriter);
			}
		}

		System.Collections.IDictionaryEnumerator iEn;
		public int GetStartPosition() 
		{
			if ( Count == 0 ) return 0;

			iEn = this.Dictionary.GetEnumerator();
			iEn.Reset(); //최초 인덱스 이전임
			return 1;
		}
		/// <summary>
		/// With Count 1, GetStartPosition gives 1, and the first call raises rPos to 2, which
		/// exceeds Count and ends the walk at 0.
		/// </summary>
		public void GetNextKey(ref int rPos, ref int Key)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref MultipleDiaStruct Data)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (MultipleDiaStruct)iEn.Value;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}
	}
}
