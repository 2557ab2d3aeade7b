/*
 * Adds a position-based walk over a Dictionary of IsoFootingType keyed by int. GetStartPosition
 * returns 0 for an empty map or 1 after creating the shared enumerator iEn, and GetNextKey and
 * GetNextAssoc move iEn and rPos forward until rPos is reset to 0.
 */
using System.Collections;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_IsoFootingType_Map : Dictionary<int, IsoFootingType>
    {
        private IDictionaryEnumerator iEn = null;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }
            
            // Kept in a field between calls, so only one walk per map can run at a time.
            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;

                // The reset happens on the call that delivers the last key, so the caller still
                // gets that key before its loop stops.
                if (rPos > Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                // The enumerator is exhausted, which also ends the walk.
                rPos = 0;
            }
        }
        public void GetNextAssoc(ref int rPos, ref int Key, ref IsoFootingType Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (IsoFootingType)iEn.Value;

                if (rPos > Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }
        }
    };
}
