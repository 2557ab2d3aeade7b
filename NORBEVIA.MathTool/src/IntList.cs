/*
 * Keeps a growable list of integers in an ArrayList of boxed ints, which is exposed through the
 * intList property for XML serialization. Values enter through the constructors, Add and AddList
 * (optionally skipping duplicates), ReadArrayList (parsing text), or ReadString (replacing the
 * whole backing list). Most reads cast elements back to int, so the list must hold only boxed
 * ints. Further members sort in place, compute extremes and sums, and scale or shift every
 * element. Equality compares the text of each element, the == and != operators handle null
 * operands first, and the hash comes from ToString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// 类说明：整型数据链表类
    /// </summary>
    public class IntList
    {
        /// <summary>
        /// Backing store shared by every member; elements are read back with (int) casts, so any
        /// other element type makes those reads throw InvalidCastException.
        /// </summary>
        private ArrayList arrayList;

        /// <summary>
        /// XmlArrayItem writes each element as an &lt;int&gt; element, and the setter installs the
        /// caller's list without copying it, so later changes on either side are shared.
        /// </summary>
        [XmlArrayItem(ElementName = "int", Type = typeof(int))]
        public ArrayList intList
        {
            get { return arrayList; }
            set { this.arrayList = value; }
        }

        /// <summary>
        /// 列表元素的个数
        /// </summary>
        public int Count
        {
            // Reads through the intList property, which returns the same backing list.
            get { return intList.Count; }
        }

        /// <summary>
        /// 最后一个元素的索引值
        /// </summary>
        public int LastIndex
        {
            // Gives -1 for an empty list.
            get { return Count - 1; }
        }

        #region 构造及成员操作函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public IntList()
        {
            arrayList = new ArrayList();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="list">用于赋值的数列</param>
        public IntList(ArrayList list)
        {
            this.arrayList = new ArrayList();
            // Each element is parsed from its text form, so strings such as "7" are accepted and
            // unparsable or null entries become 0.
            ReadArrayList(list);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="list">用于赋值的数列</param>
        public IntList(int[] list)
        {
            this.arrayList = new ArrayList();
            // Values are copied one by one, so later changes to the source array do not affect
            // this list.
            for (int i = 0; i < list.Length; i++)
                this.arrayList.Add(list[i]);
        }

        /// <summary>
        /// 判断是否包含该值
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public bool Contains(int intValue)
        {
            return arrayList.Contains(intValue);
        }

        /// <summary>
        /// 向链表中添加一个值
        /// </summary>
        public void Add(int intValue)
        {
            // Duplicates are allowed here, since the forced path always appends.
            Add(intValue, true);
        }

        /// <summary>
        /// 向链表中添加一个值
        /// </summary>
        /// <param name="bEnforce">
        /// 检查相等性，如果新增加的值和原始的值相等，则
        /// 如果取值为true，强制增加
        /// 如果取值为false，当有相等的值时不增加</param>
        public void Add(int intValue, bool bEnforce)
        {
            // With bEnforce false, the whole list is scanned even after a match, and intValue is
            // appended only when no element equals it; for {3,5}, Add(5,false) leaves the list
            // unchanged and Add(4,false) gives {3,5,4}.
            bool bExisted = false;
            if (bEnforce)
            {
                arrayList.Add(intValue);
            }
            else
            {
                foreach (int val in arrayList)
                {
                    if (Math.Abs(val - intValue) == 0) bExisted = true;
                }
                if (bExisted == false)
                {
                    arrayList.Add(intValue);
                }
            }
        }

        /// <summary>
        /// 向链表中添加一组值
        /// </summary>
        /// <param name="addList">要新增的列表</param>
        public void AddList(IntList addList)
        {
            AddList(addList, true);
        }

        /// <summary>
        /// 向链表中添加一组值
        /// </summary>
        /// <param name="addList">要新增的列表</param>
        public void AddList(ArrayList addList)
        {
            // Convert casts each element with (int), so an ArrayList holding strings or other
            // types throws here instead of being parsed.
            AddList(IntList.Convert(addList), true);
        }

        /// <summary>
        ///  向链表中添加一组值
        /// </summary>
        /// <param name="addList">要新增的列表</param>
        /// <param name="enforce">检查相等性，如果新增加的值和原始的值相等，则</param>
        public void AddList(IntList addList, bool enforce)
        {
            // A null list is ignored.
            if (addList == null)
            {
                return;
            }
            // Count is read once before the loop, so passing this same list appends each original
            // element exactly once rather than chasing its own growth.
            int count = addList.Count;
            for (int i = 0; i < count; i++)
                Add(addList[i], enforce);
        }

        /// <summary>
        /// 向链表中添加一组值
        /// </summary>
        /// <param name="addList">要新增的列表</param>
        /// <param name="enforce">检查相等性，如果新增加的值和原始的值相等，则</param>
        public void AddList(ArrayList addList, bool enforce)
        {
            AddList(IntList.Convert(addList), enforce);
        }

        /// <summary>
        ///  向链表中添加一组值
        /// </summary>
        /// <param name="array">要新增的列表</param>
        /// <param name="enforce">检查相等性，如果新增加的值和原始的值相等，则</param>
        public void AddList(int[] array, bool enforce)
        {
            // A null array is ignored.
            if (array == null)
            {
                return;
            }
            int count = array.Length;
            for (int i = 0; i < count; i++)
                Add(array[i], enforce);
        }

        /// <summary>
        /// 向链表中添加一组值  
        /// </summary>
        /// <param name="array">要新增的列表</param>
        public void AddList(int[] array)
        {
            AddList(array, true);
        }

        /// <summary>
        /// 向链表中插入一个值
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="intValue">插入的数值</param>
        public void Insert(int index, int intValue)
        {
            // ArrayList.Insert accepts indexes from 0 to Count inclusive and throws
            // ArgumentOutOfRangeException outside that range.
            arrayList.Insert(index, intValue);
        }

        /// <summary>
        /// 从链表中移除一个值
        /// </summary>
        /// <param name="intValue">欲移除的数值</param>
        public void Remove(int intValue)
        {
            // Only the first occurrence is removed, and a value that is not present leaves the
            // list unchanged.
            arrayList.Remove(intValue);
        }

        /// <summary>
        /// 将整个链表清空
        /// </summary>
        public void RemoveAll()
        {
            arrayList.Clear();
        }

        /// <summary>
        /// 从链表中移除一个值
        /// </summary>
        /// <param name="index">欲移除的数值对应的索引值</param>
        /// <returns>返回TRUE表示成功，返回FALSE表示失败</returns>
        public bool RemoveAt(int index)
        {
            // Out-of-range indexes return false instead of letting ArrayList throw.
            if (index < 0 || index >= intList.Count)
            {
                return false;
            }

            arrayList.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// 设定列表元素的个数
        ///     如果指定的元素个数大于当前的元素个数，则补足；否则多出的元素会被删除
        /// </summary>
        /// <param name="size">指定的元素个数</param>
        public void SetSize(int size)
        {
            // dif is the number of elements to add (positive) or remove from the end (negative);
            // for {1,2,3}, SetSize(1) gives dif = -2 and leaves {1}, while SetSize(5) gives
            // {1,2,3,0,0}.
            int dif = size - arrayList.Count;
            if (dif > 0)
            {
                for (int i = 0; i < dif; i++)
                {
                    // Padding elements are zeros.
                    arrayList.Add(0);
                }
            }
            else
            {
                for (int i = 0; i < Math.Abs(dif); i++)
                {
                    arrayList.RemoveAt(Count - 1);
                }
            }
        }

        /// <summary>
        /// 获取列表元素的个数
        /// </summary>
        /// <returns>返回列表元素的个数</returns>
        public int GetSize() { return arrayList.Count; }

        /// <summary>
        /// 向链表中指定位置插入一个值
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="val">插入的数值</param>
        public void InsertAt(int index, double val)
        {
            // Stores the value as an int, truncated toward zero.
            arrayList.Insert(index, (int)val);
        }

        /// <summary>
        /// 移除列表中重复的数值
        /// </summary>
        public void RemoveDuplicateValue()
        {
            // Builds a fresh list that keeps the first occurrence of each value in its original
            // order, then refills this list from it; {3,1,3,2,1} becomes {3,1,2}.
            IntList list = new IntList();
            int num = this.Count;
            for (int i = 0; i < num; i++)
            {
                if (!list.intList.Contains(intList[i]))
                {
                    list.Add((int)intList[i]);
                }
            }
            RemoveAll();
            for (int i = 0; i < list.Count; i++)
            {
                Add(list[i]);
            }
        }

        #endregion

        #region 数据类型转换操作
        /// <summary>
        /// 返回一个重复的相同的元素的数列
        /// </summary>
        /// <param name="repeat">重复的次数</param>
        /// <param name="val">元素的具体数值</param>
        /// <returns>返回相应的数列</returns>
        public static IntList Repeat(int repeat, int val)
        {
            // A repeat of zero or less returns an empty list.
            IntList repeatList = new IntList();
            for (int i = 0; i < repeat; i++)
            {
                repeatList.Add(val);
            }

            return repeatList;
        }

        /// <summary>
        /// 数据类型转换 数列类型ArrayList->IntList
        /// </summary>
        /// <param name="list">ArrayList类型</param>
        /// <returns>IntList类型</returns>
        public static IntList Convert(ArrayList list)
        {
            // Each element must already be a boxed int, and the result is a clone of the list
            // built here, so it shares no storage with the input.
            IntList inList = new IntList();
            for (int i = 0; i < list.Count; i++)
            {
                inList.Add((int)list[i]);
            }

            return inList.Clone();
        }

        /// <summary>
        /// 将当前链表转换为ArrayList格式
        /// </summary>
        /// <returns></returns>
        public ArrayList ConvertToArrayList()
        {
            // Returns the backing list itself rather than a copy, so changes made through the
            // result show up in this IntList.
            return arrayList;
        }

        /// <summary>
        /// 将当前链表转换为整数数组格式
        /// </summary>
        public int[] ConvertToIntArray()
        {
            // Throws if any element is not a boxed int.
            int[] arrs = (int[])arrayList.ToArray(typeof(int));
            return arrs;
        }
        #endregion

        #region 数列翻转操作、数学操作等
        /// <summary>
        /// 对数列进行排序，从小到大
        /// </summary>
        public void Sort()
        {
            // Bubble sort in place: each pass walks j from the end down to i+1 and swaps adjacent
            // pairs out of order, carrying the smallest remaining value to position i; {3,1,2}
            // becomes {1,3,2} after pass 0 and {1,2,3} after pass 1.
            for (int i = 0; i < arrayList.Count; i++)
            {
                for (int j = arrayList.Count - 1; j >= i + 1; j--)
                {
                    int val1 = (int)arrayList[j];
                    int val2 = (int)arrayList[j - 1];
                    if (val1 < val2)
                    {
                        arrayList[j] = val2;
                        arrayList[j - 1] = val1;
                    }
                }
            }
        }

        /// <summary>
        /// 对数列进行排序，从大到小
        /// </summary>
        public void SortReverse()
        {
            // Sorts ascending first, then reverses the backing list in place to give descending
            // order.
            Sort();
            intList.Reverse();
        }

        /// <summary>
        /// 判断列表是否至少有一项数值
        /// </summary>
        /// <returns>一项或一项以上返回TRUE,否则返回FALSE.</returns>
        public bool IsValid()
        {
            if (arrayList.Count > 0) return true;
            else return false;
        }
        #endregion

        #region 数学变换函数

        /// <summary>
        /// 取第index的值
        /// </summary>
        /// <param name="index">数列索引值</param>
        /// <returns>相应的索引值</returns>
        public int this[int index]
        {
            get
            {
                // Only the upper bound is checked here; a negative index reaches ArrayList, which
                // throws ArgumentOutOfRangeException.
                if (index >= intList.Count)
                {
                    throw (new Exception("Out of range"));
                }
                else
                {
                    return (int)arrayList[index];
                }
            }
            set
            {
                if (index >= intList.Count)
                {
                    throw (new Exception("Out of range"));
                }
                else
                {
                    arrayList[index] = value;
                }
            }
        }

        /// <summary>
        /// 返回数组的首值 
        /// </summary>
        public int FirstValue { get { return (int)arrayList[0]; } }

        /// <summary>
        /// 返回数组的尾值 
        /// </summary>
        public int EndValue { get { return (int)arrayList[arrayList.Count - 1]; } }

        /// <summary>
        /// 返回数组中的最大值
        /// </summary>
        public int Max
        {
            get
            {
                // Seeded from FirstValue, so an empty list throws through arrayList[0]; the same
                // holds for Min, AbsMax and AbsMin.
                int maxV = FirstValue;
                foreach (int v in arrayList)
                {
                    if (v > maxV) maxV = v;
                }
                return maxV;
            }
        }

        /// <summary>
        /// 返回数组中的最小值
        /// </summary>
        public int Min
        {
            get
            {
                int minV = FirstValue;
                foreach (int v in arrayList)
                {
                    if (v < minV) minV = v;
                }
                return minV;
            }
        }

        /// <summary> 
        ///  取绝对值最大值 
        /// </summary>
        public int AbsMax
        {
            get
            {
                int maxV = FirstValue;
                foreach (int v in arrayList)
                {
                    // Only a strictly larger magnitude replaces the current pick, so ties keep the
                    // earlier value; {-3,3} gives -3.
                    if (Math.Abs(v) > Math.Abs(maxV)) maxV = v;
                }
                return maxV;
            }
        }

        /// <summary> 
        ///  取绝对值最小值 
        /// </summary>
        public int AbsMin
        {
            get
            {
                int minV = FirstValue;
                foreach (int v in arrayList)
                {
                    // Ties keep the earlier value here as well; {2,-1,1} gives -1.
                    if (Math.Abs(v) < Math.Abs(minV)) minV = v;
                }
                return minV;
            }
        }

        /// <summary>
        /// 数列的求和
        /// </summary>
        public int Sum
        {
            get
            {
                // The sum is kept in an int, so it wraps on overflow unless the build uses checked
                // arithmetic.
                int sumVal = 0;
                foreach (int val in arrayList)
                {
                    sumVal += val;
                }
                return sumVal;
            }
        }

        /// <summary>
        /// 数列每一项的新值=每一项的值 *scale
        ///                参数：scale - 缩放比例
        /// </summary>
        /// <param name="scale">缩放比例</param>
        public void ScaleTransform(int scale)
        {
            for (int i = 0; i < arrayList.Count; i++)
            {
                // Each product is stored back as a boxed int in the same slot.
                arrayList[i] = (int)arrayList[i] * scale;
            }
        }

        /// <summary>
        /// 数列每一项的新值=每一项的值 +dist
        ///                参数：dist - 偏移距离
        /// </summary>
        /// <param name="dist">偏移距离</param>
        public void Offset(int dist)
        {
            for (int i = 0; i < arrayList.Count; i++)
            {
                arrayList[i] = (int)arrayList[i] + dist;
            }
        }

        #endregion

        #region 读取操作
        /// <summary>
        /// 读取数列的ARRAYLIST格式
        /// </summary>
        /// <param name="arrList"></param>
        public void ReadArrayList(ArrayList arrList)
        {
            // The current contents are cleared before reading, so this replaces rather than
            // appends.
            arrayList.Clear();
            for (int i = 0; i < arrList.Count; i++)
            {
                try
                {
                    // A null entry passes null to int.Parse, whose ArgumentNullException is caught
                    // below; for {"12", null, "x"} the result is {12, 0, 0}.
                    string text = arrList[i] == null ? null : arrList[i].ToString();

                    int val = int.Parse(text);
                    arrayList.Add(val);
                }
                catch (System.FormatException)
                {
                    // Unparsable text is stored as 0 so positions stay aligned with the input;
                    // values outside the int range raise OverflowException, which is not caught
                    // here.
                    arrayList.Add(0);
                }
                catch (System.ArgumentNullException)
                {
                    arrayList.Add(0);
                }
            }
        }

        /// <summary>
        /// 从字符串中读取数列
        /// </summary>
        /// <param name="listText">用于解析的字符串变量</param>
        public void ReadString(string listText)
        {
            // Replaces the backing list with the one returned by StringParserBase.Parse instead of
            // refilling it, so an ArrayList obtained earlier from ConvertToArrayList no longer
            // reflects this instance.
            this.arrayList = StringParserBase.Parse(listText);
        }

        /// <summary>
        /// 从字符串中读取数列
        /// </summary>
        /// <param name="listText">用于解析的字符串变量</param>
        /// <param name="scale">缩放比例</param>
        public void ReadString(string listText, double scale)
        {
            // The scale argument is passed through to StringParserBase.Parse unchanged.
            this.arrayList = StringParserBase.Parse(listText, scale);
        }
        #endregion

        #region 克隆和翻转、重载运算符
        /// <summary>
        /// 克隆函数
        /// </summary>
        /// <returns>返回相应的IntList实例</returns>
        public IntList Clone()
        {
            IntList list = new IntList();
            for (int i = 0; i < arrayList.Count; i++)
            {
                // Copies the boxed elements into a new ArrayList; because boxed ints cannot be
                // changed, the clone and the original are independent.
                list.arrayList.Add(arrayList[i]);
            }
            return list;
        }
        /// <summary>
        /// 数列翻转
        /// </summary>
        /// <returns>翻转后的IntList实例</returns>
        public IntList Reverse()
        {
            // Reverses in place and returns this same instance, not a copy.
            arrayList.Reverse();

            return this;
        }

        #region 重载运算符
        /// <summary>
        /// 重载运算符Equals
        /// </summary>
        /// <param name="o">用于和自己比较的一个变量</param>
        /// <returns>如果相等返回true，否则返回false</returns>
        public override bool Equals(object o)
        {
            if (o == null) return false; // 排除对象为NULL

            IntList tempList;
            // Requires the exact IntList type, so an instance of a derived class never equals an
            // IntList.
            if (o.GetType() == typeof(IntList)) // 对象类型是否是IntList
            {
                tempList = (IntList)o;
            }
            else
            {
                return false;
            }

            // Lists are compared element by element through the text form of each element.
            if (this.Count != tempList.Count) return false;
            for (int i = 0; i < this.Count; i++)
            {
                // System.Convert is written out because inside this class the name Convert refers
                // to the static IntList.Convert method.
                if (System.Convert.ToString(arrayList[i]) != System.Convert.ToString(tempList.arrayList[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when at least one argument is null, with equal set to true only if both
        /// are; it returns false when neither is null, leaving the caller to compare contents.
        /// </summary>
        private static bool nullEquals(object o1, object o2, out bool equal)
        {
            equal = false;
            // The parameters are typed object, so these null checks use reference comparison and
            // do not call back into the IntList == operator.
            if (o1 == null || o2 == null) // 同时判断两个类是否NULL，若其中一个为NULL，或二者同时为NULL
            {
                if (o1 == null && o2 == null) // 当二者同时为NULL时
                {
                    equal = true; // 属性类型相同
                }

                if (o1 == null && o2 != null || o1 != null && o2 == null) // 其中一个是NULL
                {
                    equal = false; // 属性类型不相同
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 重载运算符 ==
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static bool operator ==(IntList list1, IntList list2)
        {
            bool judge;
            // A null operand is settled here before list1.Equals is called, so null == null gives
            // true and a null compared with a list gives false.
            if (nullEquals(list1, list2, out judge))
            {
                return judge;
            }
            return list1.Equals(list2);
        }

        /// <summary>
        /// 重载运算符 !=
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        public static bool operator !=(IntList list1, IntList list2)
        {
            bool judge;
            if (nullEquals(list1, list2, out judge))
            {
                // Negates the null result, so null != null gives false and a null compared with a
                // list gives true.
                return !judge;
            }
            return !list1.Equals(list2);
        }

        /// <summary>
        /// 重载GetHashCode
        /// </summary>
        /// <returns>相应数列的HASH值</returns>
        public override int GetHashCode()
        {
            // Equal lists give equal text and so equal hashes; a change to ToString changes
            // hashing.
            return ToString().GetHashCode();
        }


        /// <summary>
        /// 重载默认的ToString方法
        /// </summary>
        /// <returns>以字符串的形式输出数列包含的数值</returns>
        public override string ToString()
        {
            string text = "";
            for (int i = 0; i < intList.Count; i++)
            {
                // Values are joined with no separator, so 1,23 and 12,3 both print as
                // "IntList:123".
                text += intList[i].ToString();
            }
            // The "IntList:" prefix is part of the text that GetHashCode hashes.
            return String.Format("IntList:{0}", text);
        }
        #endregion
        #endregion	
    }
}
