/*
 * Treats an int-keyed dictionary as a set of keys: every value these methods store is 0, and
 * adding, copying and comparing look only at keys.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// キーデータ連想配列クラス
    /// </summary>
    public class T_Key_Dictionary : Dictionary<int, byte>
    {
        /// <summary>
        /// Keys 5 and 7 build " 5, 7," and the trailing comma is cut to give " 5, 7"; an empty set
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (var item in Keys)
                strBuilder.Append(String.Format(" {0},", item));

            if (strBuilder.Length > 1)
                strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);

            return strBuilder.ToString();
        }

        public T_Key_Dictionary()
        {
        }

        /// <summary>
        /// 要素の追加
        /// </summary>
        /// <param name="item"></param>
        public void Add(int item)
        {
            // A repeated key is skipped silently here, whereas the inherited two-argument Add
            // would throw.
            if (!ContainsKey(item))
                base.Add(item, 0);
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="list">元のリスト</param>
        /// <returns></returns>
        public bool DeepCopy(T_Key_Dictionary list)
        {
            Clear();

            // The source's keys are distinct and this set was just cleared, so the two-argument
            // Add, which throws on duplicates, cannot meet one.
            foreach (var key in list.Keys)
                Add(key, 0);

            return true;
        }

        /// <summary>
        /// 複数の要素の追加
        /// </summary>
        /// <param name="items"></param>
        public void Adds(params int[] items)
        {
            foreach (var item in items)
            {
                if (!ContainsKey(item))
                    base.Add(item, 0);
            }
        }

        /// <summary>
        /// 要素の追加
        /// </summary>
        /// <param name="item"></param>
        /// <param name="ExceptDuplicate">指定した要素が登録済みならば無視する</param>
        public void Add(int item, bool ExceptDuplicate)
        {
            // With ExceptDuplicate false, an existing key reaches the inherited Add, which throws
            // ArgumentException.
            if (ExceptDuplicate && ContainsKey(item))
                return;

            base.Add(item, 0);
        }

        /// <summary>
        /// 同一リストか
        /// </summary>
        /// <param name="list">比較対象リスト</param>
        /// <returns></returns>
        public bool IsSameList(T_Key_Dictionary list)
        {
            // Order is ignored: equal counts plus every key of list found here means the two key
            // sets match, so {1, 2} and {2, 1} count as the same.
            if (this.Count != list.Count)
                return false;

            // 個々の値を比較
            foreach (var key in list.Keys)
            {
                if (!this.ContainsKey(key))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 重複を削除
        /// </summary>
        public void RemoveDuplicate()
        {
        }
    }
}
