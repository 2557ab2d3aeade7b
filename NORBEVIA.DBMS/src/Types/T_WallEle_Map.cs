/*
 * Maps integer keys to WallEle objects and adds a cursor-style walk. GetStartPosition returns 0
 * for an empty map, otherwise stores a boxed enumerator shared by both stepping methods and
 * returns 1 as the starting position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 墙单元字典
    /// </summary>
    public class T_WallEle_Map : Dictionary<int, WallEle>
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
            iEn = this.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos=rPos+1;
                Key = (int)iEn.Key;
            }
            else
                rPos = 0;
        }
        /// <summary>
        /// Each call moves one entry and adds 1 to the position; when the position passes Count it
        /// is set to 0, so with 3 entries the third call returns the last entry and a position of
        /// 0.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref WallEle Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (WallEle)iEn.Value;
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
