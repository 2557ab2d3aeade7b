/*
 * Lets callers walk a Dictionary of BeamGroupingInfo keyed by int with an integer position, MFC
 * style. The shared enumerator iEn, created by GetStartPosition, carries the walk, and rPos
 * becomes 0 once the last entry has been returned.
 */
using System.Collections;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BeamGroupingInfo_Map : Dictionary<int, BeamGroupingInfo>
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
            
            // The GetNext methods need this call first, because they use iEn.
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
                // With 3 entries, rPos goes 1, 2, 3, then 4, which exceeds Count and is set to 0
                // on the call that returns the third key.
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }
        public void GetNextAssoc(ref int rPos, ref int Key, ref BeamGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (BeamGroupingInfo)iEn.Value;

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
