/*
 * A Dictionary from int to Floor that adds a start/next walk over a stored enumerator. A nonzero
 * position from GetStartPosition means a walk is open; the next-step methods then share iEn, leave
 * it null if called first, and stop working once the map is modified mid-walk.
 */
using System.Collections.Generic;

using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    //Floor 저장하는 Map 리스트
    //필요에 따라 리스트를 확장할 수 있다.
    public class T_Floor_Map : Dictionary<int, Model.Floor>
    {
        IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }//Contains()...


        /// <summary>
        /// Returns 1 rather than an index; the later calls treat rPos only as a count of delivered
        /// entries plus one.
        /// </summary>
        public int GetStartPosition()
        {
            if (Count == 0)
            {
                return 0;
            }

            iEn = GetEnumerator();
            iEn.Reset();
            return 1;
        }//GetStartPosition()......


        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                if (rPos > Count)
                {
                    rPos = 0;
                }
                return;
            }
            rPos = 0;
        }//GetNextKey()...


        /// <summary>
        /// Example with 1 entry: pos starts at 1, the first call delivers the pair and raises pos
        /// to 2, which exceeds Count, so pos becomes 0 and the walk is over.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref Model.Floor Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (Model.Floor)iEn.Value;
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
        }//GetNextAssoc()....
    }//class T_Floor_Map.......
}
