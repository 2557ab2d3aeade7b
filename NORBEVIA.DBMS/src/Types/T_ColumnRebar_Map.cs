/*
 * Maps int keys to ColumnRebar values through the generic Dictionary and adds a cursor walk.
 * GetStartPosition boxes the enumerator into iEn, and GetNextKey or GetNextAssoc then advance it.
 * So the map must be started first while non-empty, and left unchanged until the walk ends, or the
 * next MoveNext throws InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnRebar_Map: Dictionary<int, ColumnRebar>
    {
        private IDictionaryEnumerator iEn = null;        
                
        public bool Contains( int key )
        {
            return ContainsKey( key );
        }

        /// <summary>
        /// Returns 0 when there is nothing to walk, else 1; iEn then holds a fresh enumerator.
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
        /// For Count 3 starting at 1, rPos goes 2, 3, then 4, which exceeds 3 and becomes 0
        /// together with the third key.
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
        /// An exhausted enumerator only zeroes rPos; Key and Data keep the previous step's values.
        /// </summary>
        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref ColumnRebar Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (Int32)iEn.Key;
                Data = (ColumnRebar)iEn.Value;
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
