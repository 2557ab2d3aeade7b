/*
 * Gives a Dictionary of BeamAs keyed by int a position-based walk. GetStartPosition sets up the
 * shared enumerator iEn and returns 1, or 0 when empty; the GetNext methods advance iEn and rPos
 * together.
 */
using System.Collections;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BeamAs_Map : Dictionary<int, BeamAs>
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
            
            // One enumerator per map, so starting a new walk abandons any walk in progress.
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
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }
        public void GetNextAssoc(ref int rPos, ref int Key, ref BeamAs Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (BeamAs)iEn.Value;

                // rPos passes Count only on the call that delivers the last entry, so a loop that
                // stops at 0 gets exactly Count entries.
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
