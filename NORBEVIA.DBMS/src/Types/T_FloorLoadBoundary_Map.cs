/*
 * A Dictionary from int to FloorLoadBoundary with a position-based walk. GetStartPosition returns
 * 0 for an empty map, or else stores a new enumerator in iEn and returns 1. Each GetNextKey or
 * GetNextAssoc call advances that one enumerator, so the walk must start with GetStartPosition,
 * and the map should not change until it ends.
 */
using System.Collections.Generic;

using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    //FloorLoadBoundary 저장하는 Map 리스트
    //필요에 따라 리스트를 확장할 수 있다.
    public class T_FloorLoadBoundary_Map : Dictionary<int, Model.FloorLoadBoundary>
    {
        IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }//Contains()...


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


        /// <summary>
        /// rPos goes up by one per delivered key and is reset to 0 when it exceeds Count; with 3
        /// keys it reads 2, 3, then 0 on the third key.
        /// </summary>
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
        /// If the enumerator is already exhausted, Key and Data keep their previous values and only
        /// rPos becomes 0.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref Model.FloorLoadBoundary Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (Model.FloorLoadBoundary)iEn.Value;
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
    }//class T_FloorLoadBoundary_Map.......
}
