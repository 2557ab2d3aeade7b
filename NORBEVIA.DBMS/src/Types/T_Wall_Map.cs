/*
 * A dictionary of Wall objects keyed by integer, with a position-style walk. GetStartPosition
 * resets one shared enumerator, and GetNextKey or GetNextAssoc advance it, handing back keys (and
 * walls) until the position drops to 0.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_Wall_Map : Dictionary<Int32, Wall>
    {
        IDictionaryEnumerator iEn;

        public bool Contains(Int32 key)
        {
            return base.ContainsKey(key);
        }

        /// <summary>
        /// Must be called before either GetNext method, since both use the enumerator stored here.
        /// Returns 0 for an empty map and 1 otherwise.
        /// </summary>
        public Int32 GetStartPosition()
        {
            if (Count == 0)
                return 0;

            iEn = base.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public void GetNextKey(ref Int32 rPos, ref Int32 Key)
        {
            if (iEn.MoveNext())
            {
                rPos += 1;
                Key = (Int32)iEn.Key;
                // The position passes Count right after the last entry and ends the walk. With two
                // entries it goes 1, then 2, then 3, which becomes 0 as the second key is
                // returned.
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }


        public void GetNextAssoc(ref Int32 rPos, ref Int32 Key, ref Wall Data)
        {
            if (iEn.MoveNext())
            {
                rPos += 1;
                Key = (Int32)iEn.Key;
                Data = (Wall)iEn.Value;
                if (rPos > Count)
                    rPos = 0;
            }
            else
            {
                rPos = 0;
            }

        }

    }
}
