/*
 * Stores Line values by int key and walks them like a cursor. GetStartPosition returns 0 when the
 * map is empty, or 1 after storing a boxed enumerator in iEn. GetNextKey and GetNextAssoc share
 * that enumerator, so calling GetStartPosition again restarts the walk.
 */
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_Line_Map : Dictionary<int, Line>
    {
        private IDictionaryEnumerator iEn;

        public T_Line_Map() { }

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
                // The boxed key is unboxed to int; starting from rPos 1, the last entry returns
                // rPos 0.
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref Line Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (Line)iEn.Value;
                if (rPos > Count)
                {
                    rPos = 0;
                    return;
                }
            }
            else
            {
                // Once the enumerator is exhausted, rPos is 0 and Key and Data keep their earlier
                // values.
                rPos = 0;
            }
        }
    }
}
