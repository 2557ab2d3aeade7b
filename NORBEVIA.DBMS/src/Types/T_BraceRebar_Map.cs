/*
 * A Dictionary from int to BraceRebar with a cursor-style walk on top. GetStartPosition stores a
 * fresh enumerator in iEn; GetNextKey and GetNextAssoc then advance that single shared enumerator,
 * so only one walk runs at a time, and changing the map mid-walk makes the next MoveNext throw.
 */
using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    //BraceRebar 저장하는 Map 리스트
    //필요에 따라 리스트를 확장할 수 있다.
    public class T_BraceRebar_Map : System.Collections.Generic.Dictionary<int, Rebar.BraceRebar>
    {
        IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }//Contains()...


        /// <summary>
        /// An empty map returns 0, so a caller's while (pos &gt; 0) loop never calls the next-step
        /// methods.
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
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }//GetNextKey()...

        /// <summary>
        /// rPos ends at 0 once it passes Count; with 2 entries pos goes 1, 2, 0, so the loop stops
        /// right after the second pair.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref Rebar.BraceRebar Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (Rebar.BraceRebar)iEn.Value;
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
    }//class T_BraceRebar_Map.......
}
