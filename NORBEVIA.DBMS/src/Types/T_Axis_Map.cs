/*
 * Stores Axis values by int key and walks them like a cursor. GetStartPosition returns 0 when the
 * map is empty, or 1 after storing a new enumerator in iEn. GetNextKey and GetNextAssoc both
 * advance that one shared enumerator.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_Axis_Map : Dictionary<int, Axis>
    {
        private Dictionary<int, Axis>.Enumerator iEn;

        public T_Axis_Map() { }

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        public int GetStartPosition()
        {
            if (Count == 0)
                return 0;

            iEn = GetEnumerator();
            return 1;
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = iEn.Current.Key;
                // rPos starts at 1, so the last entry makes it Count + 1 and resets it to 0; with
                // two entries, the second call returns the second key and rPos 0.
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
            iEn.Dispose();
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref Axis Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = iEn.Current.Key;
                Data = iEn.Current.Value;
                // As in GetNextKey, the last entry comes back together with rPos 0.
                if (rPos > Count)
                {
                    rPos = 0;
                    return;
                }
            }
            else
            {
                rPos = 0;
                iEn.Dispose();
            }
        }
    }
}
