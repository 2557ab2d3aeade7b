/*
 * Typed Hashtable wrapper from string keys to CExtObjIntf objects, with cursor-style walking
 * through one enumerator held by the map.
 */
using System;
using System.Collections;

namespace DBMS.Utility
{
	/// <summary>
	/// MapNameToObjIntf 에 대한 요약 설명입니다.
	/// </summary>
	public class MapNameToObjIntf : DictionaryBase
	{
		public CExtObjIntf this[string key] 
		{
			get { return (CExtObjIntf)this.Dictionary[key]; }
			set { this.Dictionary[key] = value; }
		}
		public ICollection Keys { get { return( this.Dictionary.Keys ); } }
		public ICollection Values { get { return( this.Dictionary.Values ); } }

		/// <summary>
		/// A key already present is removed first, so the new object replaces it.
		/// </summary>
		public void Add(string key, CExtObjIntf value ) 
		{
			if( this.Dictionary.Contains(key) ) { this.Dictionary.Remove(key); }
			this.Dictionary.Add(key, value); 
		}
		public bool Contains(string key ) { return( this.Dictionary.Contains(key)  ); }
		public void Remove(string key ) 
		{ 
			this.Dictionary.Remove(key ); 
		}
		
		System.Collections.IDictionaryEnumerator iEn;
		/// <summary>
		/// An empty map returns 0 and leaves iEn unset; otherwise it starts a new walk at 1 and
		/// drops any earlier one.
		/// </summary>
		public int GetStartPosition() 
		{
			if ( Count == 0 ) return 0;

			iEn = this.Dictionary.GetEnumerator();
			iEn.Reset(); //최초 인덱스 이전임
			return 1;
		}
		
		public void GetNextKey(ref int rPos, ref string Key)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (string)iEn.Key;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}
		
		/// <summary>
		/// Returns both key and object; changing the map between GetStartPosition and this call
		/// makes MoveNext throw InvalidOperationException.
		/// </summary>
		public void GetNextAssoc(ref int rPos, ref string Key, ref CExtObjIntf Data)
		{
			if ( iEn.MoveNext() )
			{
				rPos = rPos + 1;
				Key = (string)iEn.Key;
				Data = (CExtObjIntf)iEn.Value;
				if( rPos >	Count ) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

	}
}
