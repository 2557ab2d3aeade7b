/*
 * Maps integer keys to Column objects and adds a cursor-style walk on top of the Dictionary.
 * GetStartPosition returns 0 when the map is empty, otherwise primes the shared enumerator and
 * returns 1; GetNextKey and GetNextAssoc then each advance it one entry and set the position to 0
 * after the last entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass.Model;
using System.Collections;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 柱字典
    /// </summary>
    public class T_Column_Map: Dictionary<int, Column>
    {
        private IDictionaryEnumerator iEn;
        public bool Contains(int key)
        {
            return this.ContainsKey(key);
        }

        public int GetStartPosition()
        {
            if (this.Count == 0)
            {
                return 0;
            }
            // Assigning the Dictionary enumerator struct to IDictionaryEnumerator boxes it, so
            // every MoveNext through iEn advances one shared copy.
            iEn = this.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos=rPos + 1;
                Key = (int)iEn.Key;                
                if (rPos > Count) rPos = 0;
            }
            else
                rPos = 0;
        }
        public void GetNextAssoc(ref int rPos, ref int Key, ref Column Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (Column)iEn.Value;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
            }
            else
                rPos = 0;
        }
    }
}
