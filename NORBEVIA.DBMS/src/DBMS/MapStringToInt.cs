/*
 * Maps string keys to int values in a DictionaryBase and adds a cursor-style walk.
 * GetStartPosition creates the stored enumerator, then GetNextKey or GetNextAssoc advance that
 * same enumerator along with a position counter the caller passes back in each time.
 */
using System;
using System.Collections;

namespace DBMS
{
	/// <summary>
	///       string           から int  へのマッピングです。
	/// </summary>
	public class MapStringToInt : DictionaryBase
	{
        IDictionaryEnumerator iEn;

		public int this[string key]
		{
			get
			{
				// A missing key gives null from the underlying table, and unboxing null to int
				// throws, so check Contains first.
				return((int)( Dictionary[key] ) );
			}
			set
			{

				Dictionary[key] = value;

			}
		}

        public ICollection Keys
        {
			get
			{
				return Dictionary.Keys;
			}
		}

		public ICollection Values
		{
			get
			{
				return Dictionary.Values;
			}
		}

		/// <summary>
		/// Replaces an existing key's value instead of throwing, by removing the old entry before
		/// adding.
		/// </summary>
		public void Add(string key, int value)
		{
			// キーと要素値をディクショナリに追加
            if( Dictionary.Contains( key ) )
                Dictionary.Remove( key );

            Dictionary.Add( key, value );
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains( key );
		}

		public void Remove(string key)
		{
            // 指定したキーを持つ要素を削除
            Dictionary.Remove( key );
		}

        public int GetStartPosition()
        {
            if( 0 == Count )
                return 0;

            iEn = Dictionary.GetEnumerator();
            iEn.Reset();
            
            return 1;
        }

        public void GetNextKey( ref int rPos, ref string Key )
        {
            if( iEn.MoveNext() )
            {
                rPos = rPos + 1;
      		    Key = (string)( iEn.Key );

                // With Count 2, the first key moves rPos from 1 to 2 and the second to 3, which
                // exceeds Count and becomes 0, so 0 comes back together with the last key.
                if( rPos > Count )
                    rPos = 0;
            }
            else
                rPos = 0;
        }

        public void GetNextAssoc( ref int rPos, ref string Key, ref int Data )
        {
            if( iEn.MoveNext() )
            {
                rPos = rPos + 1;
                Key = (string)( iEn.Key );
                Data = (int)( iEn.Value );
                
                if( rPos > Count )
                    rPos = 0;
            }
            else
                rPos = 0;
        }
	}
}
