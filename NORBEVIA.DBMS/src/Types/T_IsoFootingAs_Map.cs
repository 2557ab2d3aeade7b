/*
 * Maps int keys to IsoFootingAs values in a generic Dictionary, adding cursor walking over one
 * enumerator kept in iEn. GetStartPosition boxes and resets it, and GetNextKey or GetNextAssoc
 * move it forward, returning the entry through ref parameters. Starting is required on a non-empty
 * map, and editing the map during a walk makes the next MoveNext throw InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_IsoFootingAs_Map : Dictionary<int, IsoFootingAs>
    {
        private IDictionaryEnumerator iEn = null;        
                
        public bool Contains( int key )
        {
            return ContainsKey( key );
        }

        /// <summary>
        /// An empty map yields 0, so a caller's loop never runs; otherwise 1.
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
        /// rPos reaches 0 on the call that hands back the last key: with Count 2 and start 1, the
        /// calls give 2, then 3, which resets to 0.
        /// </summary>
        public void GetNextKey(ref Int32 rPos, ref Int32 Key)
        {
            if( iEn.MoveNext() )
            {
                rPos = rPos + 1;               
                Key = (Int32)iEn.Key;
                if( rPos > Count )
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }

        /// <summary>
        /// When MoveNext fails only rPos is set to 0, and Key and Data stay as they were.
        /// </summary>
        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref IsoFootingAs Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (Int32)iEn.Key;
                Data = (IsoFootingAs)iEn.Value;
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
