using System.Collections.Generic;
using System.Collections;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 主桁リストクラス
    /// </summary>
    public class T_GirderGroupingInfo_Map : Dictionary<int, GirderGroupingInfo>
    {
        /// <summary>
        /// Shared cursor for GetStartPosition/GetNext*; only one walk can run at a time, and
        /// changing the map during a walk makes MoveNext throw.
        /// </summary>
        IDictionaryEnumerator iEn;

        public bool Contains(int key)
        {
            return ContainsKey(key);
        }

        /// <summary>
        ///《最初の》リストの"頭"ポジションを得る
        /// </summary>
        /// <returns></returns>
        public int GetStartPosition()
        {
            // Returns 0 for an empty map so callers skip the loop; otherwise 1 after resetting the
            // cursor.
            if (0 == Count)
                return 0;

            iEn = this.GetEnumerator();
            iEn.Reset();

            return 1;
        }

        /// <summary>
        /// 《次の》キーを取り出す
        /// </summary>
        /// <param name="rPos"> GetStartPositionで求めたインデックス </param>
        /// <param name="Key">  値を得ることの出来るキー </param>
        public void GetNextKey(ref int rPos, ref int Key)
        {
            // Returns rPos 0 together with the last key, which ends the caller loop.
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)(iEn.Key);

                if (rPos > Count)
                    rPos = 0;
            }
            else
                rPos = 0;
        }

        /// <summary>
        /// 《次の》連想データを取出す
        /// </summary>
        /// <param name="rPos"> GetStartPositionで求めたインデックス </param>
        /// <param name="Key">  連想データのキー </param>
        /// <param name="Data"> connectionDataへのリファレンス </param>
        public void GetNextAssoc(
            ref int rPos,
            ref int Key,
            ref GirderGroupingInfo Data)
        {
            if (iEn.MoveNext())
            {
                rPos = rPos + 1;
                Key = (int)(iEn.Key);
                Data = (GirderGroupingInfo)(iEn.Value);

                // For example, with Count 2 the position goes 2, then 3, so it is set to 0 on the
                // last entry while Key and Data still hold it.
                if (rPos > Count)
                    rPos = 0;
            }
            else
                rPos = 0;
        }
    }
}
