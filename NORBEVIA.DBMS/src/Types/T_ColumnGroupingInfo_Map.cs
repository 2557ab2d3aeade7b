/*
 * Maps int keys to ColumnGroupingInfo through the generic Dictionary, with a cursor walk built on
 * one shared enumerator. GetStartPosition stores a boxed enumerator in iEn, and the two stepping
 * methods move it on. They fail on a null iEn if called without a prior start on a non-empty map,
 * and throw InvalidOperationException if the map is edited mid-walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnGroupingInfo_Map : Dictionary<int, ColumnGroupingInfo>
    {
        private IDictionaryEnumerator iEn = null;
                
        public bool Contains( int key )
        {
            return  ContainsKey( key );
        }

        /// <summary>
        /// 0 signals an empty map; 1 starts a caller's loop.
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
        /// rPos turns 0 on the call that yields the last key: with Count 2 and start 1, the calls
        /// give 2, then 3, which resets to 0.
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
        /// If no entry is left, rPos is set to 0 and Key and Data are left untouched.
        /// </summary>
        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref ColumnGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (Int32)iEn.Key;
                Data = (ColumnGroupingInfo)iEn.Value;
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
