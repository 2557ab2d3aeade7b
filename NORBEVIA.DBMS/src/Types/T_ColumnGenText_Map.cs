/*
 * Stores ColumnGenText values by int key and walks them like a cursor. GetStartPosition returns 0
 * when the map is empty, or 1 after placing a boxed enumerator in iEn. Each GetNextKey or
 * GetNextAssoc call then moves that shared enumerator forward.
 */
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnGenText_Map : Dictionary<int, ColumnGenText>
    {
        private IDictionaryEnumerator iEn;

        public T_ColumnGenText_Map() { }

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
                // Key is an object here and is unboxed to int; for three entries, rPos goes 2, 3,
                // then 4 > 3, so it becomes 0 on the third key.
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref ColumnGenText Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (ColumnGenText)iEn.Value;
                if (rPos > Count)
                {
                    rPos = 0;
                    return;
                }
            }
            else
            {
                // When nothing is left, only rPos changes, and Key and Data keep their earlier
                // values.
                rPos = 0;
            }
        }
    }
}
