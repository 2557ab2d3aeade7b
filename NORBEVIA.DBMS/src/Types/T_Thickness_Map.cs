/*
 * Maps int thickness IDs to Thickness data and adds a cursor-style walk. GetStartPosition stores
 * one enumerator in a field that both GetNext methods advance, so it must run first, and only one
 * walk per map can be active at a time.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Section;
namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// Keyにintの厚さID、Dataに厚さデータを登録した連想リスト
    /// </summary>
    public class T_Thickness_Map : Dictionary<int, Thickness>
    {
        /// <summary>
        /// Null until GetStartPosition runs on a non-empty map.
        /// </summary>
        private System.Collections.IDictionaryEnumerator iEn;

        /// <summary>
        /// Keyがインデックスに含まれているかを判断する
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>含まれていればTrue、含まれていなければFalse</returns>
        public bool Contains(int key)
        {
            return this.ContainsKey(key);
        }

        /// <summary>
        /// 連想リストを巡回するための初期化を行います
        /// </summary>
        /// <returns>連想リストに要素がある場合は1、要素がない場合はゼロを返す</returns>
        public int GetStartPosition()
        {
            if (this.Count == 0) return 0;
            iEn = this.GetEnumerator();
            iEn.Reset();
            return 1;
        }

        /// <summary>
        /// 次の要素のキーを返す
        /// </summary>
        /// <param name="rPos">連想リスト要素数</param>
        /// <param name="Key">要素キー</param>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            // The position counts up from the 1 returned by GetStartPosition and drops to 0 once
            // it passes Count, so 0 arrives with the last key. With two entries it goes from 1 to
            // 2 on the first key, then to 3 and back to 0 on the second.
            if (iEn.MoveNext())
            {
                rPos = rPos + 1; Key = (int)(iEn.Key);
                if (rPos > Count) rPos = 0;
            }
            else
            {
                rPos = 0;
            }
        }

        /// <summary>
        /// 次の要素のキーとデータを返す
        /// </summary>
        /// <param name="rPos">連想リスト要素数</param>
        /// <param name="Key">キー</param>
        /// <param name="Data">データ</param>
        public void GetNextAssoc(ref int rPos, ref int Key, ref Thickness Data)
        {
            // Same counting as GetNextKey; a failed MoveNext leaves Key and Data unchanged.
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)(iEn.Key);
                Data = (Thickness)(iEn.Value);
                if (rPos > this.Count) { rPos = 0; }
            }
            else
            {
                rPos = 0;
            }
        }
    }

}
