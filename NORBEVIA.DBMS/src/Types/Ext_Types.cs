/*
 * Defines list and map types used by the data classes. The slab zone map adds a cursor walk:
 * GetStartPosition stores an enumerator, then GetNextKey or GetNextAssoc advance it, counting a
 * 1-based position that drops to 0 on the last entry.
 */
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    #region Extra Types Namespace
    //! 배근벽체 리스트 (얕은기초에서 벽체 정보를 구하기 위한 임시 TYPE)
    public class T_WallAs_List : List<WallAs>
    {
    }
    //! 슬래브 존 개수 정보 '옵션코딩'을 위한 TYPE
    public class T_SlabZone_Map : Dictionary<int, SlabZone>
    {
        /// <summary>
        /// One shared enumerator per map, so only one walk can run at a time.
        /// </summary>
        private System.Collections.IDictionaryEnumerator iEn;

        public bool Contains(int key)
        { return ContainsKey(key); }

        public int GetStartPosition()
        {
            if (Count == 0)
                return 0;

            iEn = GetEnumerator();
            iEn.Reset();

            return 1;
        }

        public void GetNextKey(ref int rPos,
            ref int Key)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                if (rPos > Count) rPos = 0;
            }
            else
                rPos = 0;
        }

        /// <summary>
        /// With one entry, start gives 1 and the call returns that entry with pos 2, which exceeds
        /// Count and becomes 0.
        /// </summary>
        public void GetNextAssoc(ref int rPos,
            ref int Key,
            ref SlabZone Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;

                Key = (int)iEn.Key;
                Data = (SlabZone)iEn.Value;

                if (rPos > Count)
                    rPos = 0;
            }
            else
                rPos = 0;
        }
    }
    #endregion //Extra Types Namespace
}
