/*
 * Adds MFC-style position iteration to a Dictionary of BarSection keyed by int. GetStartPosition
 * stores an enumerator in the shared field iEn, and each GetNext call advances it and counts up
 * rPos until rPos goes back to 0, so only one walk can run at a time.
 */
using System.Collections;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BarSection_Map : Dictionary<int, BarSection>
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
            
            // Calling either GetNext method before this leaves iEn null.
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
                // Example with Count 2: the start gives 1; the first call sets rPos to 2; the
                // second sets it to 3, which exceeds 2, so it becomes 0 after delivering the last
                // key.
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }
        public void GetNextAssoc(ref int rPos, ref int Key, ref BarSection Data)
        {
            if (iEn.MoveNext())
            {
                rPos++;
                Key = (int)iEn.Key;
                Data = (BarSection)iEn.Value;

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
