/*
 * Collection types for IsoFooting and GirderGroupingInfo objects. T_IsoFooting_Map walks its
 * Dictionary by position: GetStartPosition opens one shared enumerator and returns 1, or 0 when
 * empty. Each GetNextKey or GetNextAssoc call then advances it and sets the position to 0 once the
 * entries run out.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using System;
    using System.Collections.Generic;
    using DBMS.AppDB.DataClass.Model;

    /// <summary>
    /// 独立基础数据
    /// </summary>
    public class T_IsoFooting_Map : Dictionary<int, IsoFooting>
    {
        #region Public Methods

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        /// <summary>
        /// Shared by every walk, so only one walk can run at a time, and GetStartPosition must be
        /// called before either next method.
        /// </summary>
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

        public void GetNextAssoc(ref int rPos, ref int Key, ref IsoFooting Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)iEn.Key;
                Data = (IsoFooting)iEn.Value;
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

    public class T_IsoFooting_List : List<IsoFooting>
    {
    }

    public class T_GirderGroupingInfo_List : List<GirderGroupingInfo>
    {

    }
}
