/*
 * Maps integer keys to Slab objects and lets callers walk them by position. GetStartPosition opens
 * a shared enumerator and returns 1, or 0 when the map is empty. Each GetNextKey or GetNextAssoc
 * call advances it, and the position becomes 0 after the last entry, so only one walk can run at a
 * time.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using System;
    using System.Collections.Generic;
    using DBMS.AppDB.DataClass.Model;

    public class T_Slab_Map : Dictionary<int, Slab>
    {
        #region Public Methods

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        System.Collections.IDictionaryEnumerator iEn;

        public int GetStartPosition()
        {
            if (this.Count == 0)
            {
                return 0;
            }
            iEn = this.GetEnumerator();
            iEn.Reset();
            return (1);
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
                return;
            }
            rPos = 0;
        }

        public void GetNextAssoc(ref int rPos, ref int Key, ref Slab Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (Slab)iEn.Value;
                if (rPos > this.Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }
        }
        #endregion
    }
}
