/*
 * Typed Hashtable wrapper from int keys to DB_CDataClassInfo objects, walked with a caller-held
 * position counter and one enumerator stored in the map.
 */
using System;
using System.Collections;

namespace DBMS
{
	/// <summary>
	/// Summary description for MapIntToDB_CDataClassInfo.
	/// </summary>
	public class MapIntToDB_CDataClassInfo : DictionaryBase
	{
		// Indexer (read-write)
		public DB_CDataClassInfo this[int key] 
		{
			get { return (DB_CDataClassInfo)this.Dictionary[key]; }
			set { this.Dictionary[key] = value; }
		}
		
		public ICollection Keys { get { return( this.Dictionary.Keys ); } }
		public ICollection Values { get { return( this.Dictionary.Values ); } }

		/// <summary>
		/// Unlike the other maps here, a key already present makes Hashtable throw
		/// ArgumentException; the indexer setter overwrites instead.
		/// </summary>
		public void Add(int key, DB_CDataClassInfo value ) 
		{
			this.Dictionary.Add(key, value); 
		}
		public bool Contains(int key ) { return( this.Dictionary.Contains(key)  ); }
		public void Remove(int key ) 
		{ 
			this.Dictionary.Remove(key ); 
		}

		//DictionaryEntry이 있음
		System.Collections.IDictionaryEnumerator iEn;
		/// <summary>
		/// Gives 0 for an empty map; otherwise it replaces iEn with a new enumerator and returns 1,
		/// so any walk already in progress is lost.
		/// </summary>
		public int GetStartPosition() 
		{
			if ( Count == 0 ) return 0;

			iEn = this.Dictionary.GetEnumerator();
			iEn.Reset(); //최초 인덱스 이전임
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				// With 2 entries, rPos goes from 1 to 2 and then to 3, which exceeds Count and
				// becomes 0 right after the last key is returned.
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref DB_CDataClassInfo Data)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (DB_CDataClassInfo)iEn.Value;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

	}
}
