/*
 * Keys FootingBeamGroupingInfo by integer and adds a position-based walk over the entries on top
 * of Dictionary. GetStartPosition creates the one shared enumerator, and GetNextAssoc or
 * GetNextKey then advance it until the position drops to 0.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class T_FootingBeamGroupingInfo_Map : Dictionary<int, FootingBeamGroupingInfo>
    {
        /// <summary>
        /// Stored as the interface, so the boxed enumerator keeps its place between calls. Only one
        /// walk can run at a time per map.
        /// </summary>
        private IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return this.ContainsKey(key);
        }

        public int GetStartPosition()
        {
            // An empty map returns 0 and creates no enumerator.
            if (base.Count == 0)
            {
                return 0;
            }
            this.iEn = base.GetEnumerator();
            this.iEn.Reset();
            return 1;
        }

        /// <summary>
        /// With 2 entries, the start returns 1, the first call sets rPos to 2, and the second sets
        /// it to 3. Since 3 exceeds Count, rPos becomes 0 while the last entry is still returned.
        /// </summary>
        public void GetNextAssoc(ref int rPos, ref int Key, ref FootingBeamGroupingInfo Data)
        {
            if (this.iEn.MoveNext())
            {
                rPos++;
                Key = (int) this.iEn.Key;
                Data = (FootingBeamGroupingInfo) this.iEn.Value;
                if (rPos > base.Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }
        }

        public void GetNextKey(ref int rPos, ref int Key)
        {
            if (this.iEn.MoveNext())
            {
                rPos++;
                Key = (int) this.iEn.Key;
                if (rPos > base.Count)
                {
                    rPos = 0;
                }
            }
            else
            {
                rPos = 0;
            }
        }
    }
}
