/*
 * A list of T_Key_List items, with a copy routine and a slash-separated text form.
 */
using System.Collections.Generic;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_KeyList_List : List<T_Key_List>
    {
        public T_KeyList_List() { }

        public bool DeepCopy(T_KeyList_List listList)
        {
            // Copies are appended after any items already in this list; each element is copied
            // through T_Key_List.DeepCopy, and the method always returns true.
            for (int i = 0; i < listList.Count; i++)
            {
                T_Key_List keyList = new T_Key_List();
                keyList.DeepCopy(listList[i]);
                Add(keyList);
            }
            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (T_Key_List keyList in this)
            {
                sb.Append(string.Format(" / {0},", keyList.ToString()));
            }
            if (sb.Length > 1)
            {
                // Drops the trailing comma: items a and b give " / a, / b," and then " / a, / b".
                sb = sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }
    }
}
