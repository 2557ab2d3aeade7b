/*
 * Keeps int keys in order with duplicates allowed, and stores them in a binary form of a count
 * followed by that many Int32 values, which Write produces and Read consumes. It also offers
 * copying, comparison, duplicate removal, sorted insertion, and minimum and maximum helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// キーデータリスト
    /// </summary>
    public class T_Key_List : List<int>
    {
        public static T_Key_List Read(BinaryReader myBinaryReader)
        {
            // A count of zero or less yields an empty list; a stream that ends early makes
            // ReadInt32 throw.
            int count = myBinaryReader.ReadInt32();
            T_Key_List keyData = new T_Key_List();
            for (int i = 0; i < count; i++)
                keyData.Add(myBinaryReader.ReadInt32());

            return keyData;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            for (int i = 0; i < Count; i++)
                myBinaryWriter.Write(this[i]);
        }
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (var item in this)
                strBuilder.Append(String.Format(" {0},", item));

            // Items 4 and 9 give " 4, 9," and the trailing comma is removed; the leading space
            // stays.
            if (strBuilder.Length > 1)
                strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);

            return strBuilder.ToString();
        }

        public T_Key_List()
        {
        }

        public T_Key_List(List<int> list)
            : this()
        {
            AddRange(list);
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="list">元のリスト</param>
        /// <returns></returns>
        public bool DeepCopy(T_Key_List list)
        {
            // The values are plain ints, so after Clear and refill the copy shares no element
            // objects with the source.
            Clear();

            foreach (var value in list)
                Add(value);

            return true;
        }

        /// <summary>
        /// クローンを作成
        /// </summary>
        /// <returns></returns>
        public T_Key_List Clone()
        {
            T_Key_List temp = new T_Key_List();
            temp.DeepCopy(this);
            return temp;
        }

        /// <summary>
        /// 複数の要素の追加
        /// </summary>
        /// <param name="items"></param>
        public void Adds(params int[] items)
        {
            // Unlike the key dictionary's Adds, repeated values are kept here.
            foreach (var item in items)
                base.Add(item);
        }

        /// <summary>
        /// 要素の追加
        /// </summary>
        /// <param name="item"></param>
        /// <param name="ExceptDuplicate">指定した要素が登録済みならば無視する</param>
        public void Add(int item, bool ExceptDuplicate)
        {
            // Contains scans the whole list, so this check costs time in proportion to Count.
            if (ExceptDuplicate && Contains(item))
                return;

            base.Add(item);
        }

        /// <summary>
        /// 要素を追加して並べ替え
        /// </summary>
        /// <param name="item"></param>
        public void AddSort(int item)
        {
            base.Add(item);
            // The whole list is sorted ascending after each add, so an unsorted list becomes
            // sorted too: [5, 2] plus 3 gives [2, 3, 5].
            Sort();
        }

        /// <summary>
        /// 同一リストか
        /// </summary>
        /// <param name="list">比較対象リスト</param>
        /// <returns></returns>
        public bool IsSameList(T_Key_List list)
        {
            if (this.Count != list.Count)
                return false;

            // 個々の値を比較
            for (int i = 0; i < this.Count; i++)
            {
                // Order matters: [1, 2] and [2, 1] have equal counts but differ at index 0, so
                // they are not the same.
                if (base[i] != list[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 重複を削除
        /// </summary>
        public void RemoveDuplicate()
        {
            if (Count == 0)
                return;

            List<int> list = new List<int>();
            int i = 0;
            while (i < Count)
            {
                // The first occurrence is kept, and a later repeat is removed in place. i stays
                // put after a removal because RemoveAt shifts the next item into slot i, so [3, 1,
                // 3, 2, 1] becomes [3, 1, 2].
                if (!list.Contains(this[i]))
                {
                    list.Add(this[i]);
                    i++;
                }
                else
                    this.RemoveAt(i);
            }
        }

        /// <summary>
        /// 最大値を求める
        /// </summary>
        /// <returns></returns>
        public int GetMax()
        {
            // An empty list returns int.MinValue, and GetMin likewise returns int.MaxValue, so
            // check Count when these sentinels could be mistaken for real keys.
            var max = (Count > 0) ? this[0] : int.MinValue;
            foreach (var item in this)
            {
                max = Math.Max(max, item);
            }
            return max;
        }


        /// <summary>
        /// 最小値を求める
        /// </summary>
        /// <returns></returns>
        public int GetMin()
        {
            var min = (Count > 0) ? this[0] : int.MaxValue;
            foreach (var item in this)
            {
                min = Math.Min(min, item);
            }
            return min;
        }
    }
}
