/*
 * Maps int keys to ColumnForce values through the generic Dictionary and adds a cursor walk.
 * GetStartPosition boxes the dictionary's enumerator into iEn, and GetNextKey or GetNextAssoc
 * advance it. So GetStartPosition must come first on a non-empty map, and the map must stay
 * unchanged until the walk ends, or the next MoveNext throws InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.InternalForce;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnForce_Map : Dictionary<int, ColumnForce>
    {
        private IDictionaryEnumerator iEn = null;        
                
        public bool Contains( int key )
        {
            return ContainsKey( key );
        }

        /// <summary>
        /// Returns 0 when empty, else 1; the boxed enumerator keeps its place between calls.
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
        /// For Count 3 starting at 1, rPos goes 2, 3, then 4, which exceeds 3 and becomes 0 as the
        /// third key is delivered.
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
        /// On exhaustion only rPos changes; Key and Data keep the previous step's values.
        /// </summary>
        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref ColumnForce Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (Int32)iEn.Key;
                Data = (ColumnForce)iEn.Value;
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
