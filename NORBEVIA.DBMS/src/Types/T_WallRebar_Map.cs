/*
 * Maps integer keys to WallRebar objects and adds a cursor-style walk. GetStartPosition returns 0
 * for an empty map, otherwise primes one shared enumerator and returns 1; each GetNextKey or
 * GetNextAssoc call moves it one entry and sets the position to 0 after the last.
 */
using DBMS.AppDB.DataClass.Rebar;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 墙钢筋字典
    /// </summary>
    public class T_WallRebar_Map : Dictionary<int,WallRebar>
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
            // The boxed enumerator is shared, so adding or removing entries mid-walk makes the
            // next MoveNext throw InvalidOperationException.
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
        public void GetNextAssoc(ref int rPos,ref int Key,ref WallRebar Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (WallRebar)iEn.Value;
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
