using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// A map from int keys to Pont that offers position-style iteration through GetStartPosition
	/// and GetNextKey or GetNextAssoc.
	/// </summary>
	public class T_Pont_Map : Dictionary<int, Pont>
	{
		/// <summary>
		/// This is a shared enumerator, so only one iteration can be active at a time. Changing the
		/// map during an iteration invalidates it.
		/// </summary>
		System.Collections.IDictionaryEnumerator iEn;

		#region Method

		public bool Contains( int key )
		{
			return this.ContainsKey( key );
		}

		/// <summary>
		/// 맵을 순회하기 위한 이터레이터를 초기화한다.
		/// </summary>
		/// <returns></returns>
		public int GetStartPosition()
		{
			// A result of 0 means there is nothing to iterate, and iEn is left unchanged in that
			// case.
			if( this.Count == 0 )
			{
				return 0;
			}

			iEn = this.GetEnumerator();
			iEn.Reset();

			return 1;
		}

		/// <summary>
		/// 다음 키를 뽑는다.
		/// </summary>
		/// <param name="rPos"></param>
		/// <param name="Key"></param>
		public void GetNextKey( ref int rPos, ref int Key )
		{
			// When the items run out, rPos is set to 0, which marks the end. The first key comes
			// back with rPos equal to 2, because the start value was 1.
			if( iEn.MoveNext() == true )
			{
				rPos += 1;
				Key = ( int )iEn.Key;
				if (rPos > Count) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		/// <summary>
		/// 다음 pair를 뽑는다.
		/// </summary>
		/// <param name="rPos"></param>
		/// <param name="Key"></param>
		/// <param name="Data"></param>
		public void GetNextAssoc( ref int rPos, ref int Key, ref Pont Data )
		{
			if( iEn.MoveNext() == true )
			{
				rPos += 1;
				Key = ( int )iEn.Key;
				Data = ( Pont )iEn.Value;

				// rPos starts at 1 and is incremented before this check, so the last pair is
				// returned with rPos set to 0.
				if( ( rPos ) > this.Count )
				{
					rPos = 0;
					return;
				}
			}
			else
			{
				rPos = 0;
			}
		}
		#endregion

	}
}
