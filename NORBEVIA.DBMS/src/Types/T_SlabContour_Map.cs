/*
 * A Dictionary from int to SlabContour with cursor methods over one stored enumerator.
 * GetStartPosition opens a walk and returns 1, or returns 0 when the map is empty. GetNextKey and
 * GetNextAssoc advance that same enumerator, so interleaving two walks or changing the map during
 * one breaks the walk.
 */
using System.Collections.Generic;

using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    //SlabContour 저장하는 Map 리스트

    public class T_SlabContour_Map : Dictionary<int, Model.SlabContour>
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
        /// The key is delivered before the check, so the last key arrives together with rPos
        /// dropping to 0; with 2 keys rPos goes 2, then 0.
        /// </summary>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }//GetNextKey()...


        /// <summary>
        /// Same counting as GetNextKey, also returning the SlabContour; when no entry remains, Key
        /// and Data are left untouched.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref Model.SlabContour Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (Model.SlabContour)iEn.Value;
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
    }//class T_SlabContour_Map.......
}
