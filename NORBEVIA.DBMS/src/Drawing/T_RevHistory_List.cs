/*
 * Keeps an ordered, index-addressable list of RevHistory items on top of CollectionBase. Its typed
 * Add, Insert, Remove, IndexOf, Contains and indexer forward to the inherited List. Clone builds a
 * new list by calling each entry's own Clone and keeps the entries in the same order.
 */
using System;
using System.Collections;

namespace DBMS.AppDB.DataClass.Drawing
{
    public class T_RevHistory_List : CollectionBase
    {
        public T_RevHistory_List()
        {
        }

        public RevHistory this[int index]
        {
            get
            {
                // The cast relies on each element having been stored through the typed members of
                // this class.
                return (RevHistory)(List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(RevHistory value)
        {
            return (List.Add(value));
        }

        public int IndexOf(RevHistory value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, RevHistory value)
        {
            List.Insert(index, value);
        }

        public void Remove(RevHistory value)
        {
            List.Remove(value);
        }

        public bool Contains(RevHistory value)
        {
            return (List.Contains(value));
        }

        public T_RevHistory_List Clone()
        {
            T_RevHistory_List list = new T_RevHistory_List();
            foreach (RevHistory entry in this)
            {
                list.Add(entry.Clone());
            }

            return list;
        }
    }
}
