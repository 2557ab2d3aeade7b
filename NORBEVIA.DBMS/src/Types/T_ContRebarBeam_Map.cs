/*
 * Stores ContRebarBeam values in a SortedDictionary, so a walk visits keys in ascending order.
 * GetStartPosition returns 0 when the map is empty, or 1 after storing a boxed enumerator in iEn.
 * GetNextKey and GetNextAssoc read entries through that shared enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ContRebarBeam_Map : SortedDictionary<int, ContRebarBeam>
    {
        private IDictionaryEnumerator iEn;

        public T_ContRebarBeam_Map() { }

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        public int GetStartPosition()
        {
            if (Count == 0)
                return 0;

            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                // Keys arrive in ascending order; the call that returns the last key also sets
                // rPos to 0, because rPos then equals Count + 1.
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref ContRebarBeam Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                // Value comes back as an object and is cast to ContRebarBeam.
                Data = (ContRebarBeam)iEn.Value;
                if (rPos > Count)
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
