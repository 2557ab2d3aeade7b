/*
 * Maps int keys to ColumnLine values in a generic Dictionary and adds stepwise walking.
 * GetStartPosition boxes a new enumerator into iEn, and GetNextKey and GetNextAssoc each call
 * MoveNext on it. A walk therefore needs GetStartPosition first on a non-empty map, and no adds or
 * removes until it finishes, or MoveNext throws InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnLine_Map : Dictionary<int, ColumnLine>
    {
        private IDictionaryEnumerator iEn = null;
        
        public bool Contains( int key )
        {
            return ContainsKey( key );
        }

        /// <summary>
        /// Returns 0 for no entries and otherwise 1, resetting the shared enumerator.
        /// </summary>
        public Int32 GetStartPosition()
        {         
            if( Count == 0 )
            {
                return 0;
            }
            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }

        /// <summary>
        /// The position passes Count on the final key and is reset to 0 there. For Count 1 starting
        /// at 1, one call yields 2, so the only key comes back with rPos 0.
        /// </summary>
        public void GetNextKey(ref Int32 rPos, ref Int32 Key)
        {
            if( iEn.MoveNext() )
            {
                rPos = rPos + 1;               
                Key = (Int32)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }

        /// <summary>
        /// When MoveNext fails only rPos is cleared; Key and Data keep their old contents.
        /// </summary>
        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref ColumnLine Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (Int32)iEn.Key;
                Data = (ColumnLine)iEn.Value;
                if ( rPos > Count )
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
    }
}
