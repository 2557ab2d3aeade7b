/*
 * Wraps CollectionBase as a list of MaterialInAFlrStruc, casting on the indexer, and stores it as
 * an int count followed by each item in index order, with every item reading and writing itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
    public class T_MaterialInAFlrStruc_List : CollectionBase
    {
        public MaterialInAFlrStruc this[int index]
        {
            // Casts on read, so an item of another type added through the untyped IList would
            // throw InvalidCastException here.
            get { return (MaterialInAFlrStruc)List[index]; }
            set { List[index] = value; }
        }

        public int Add(MaterialInAFlrStruc value)
        {
            return (List.Add(value));
        }

        public int IndexOf(MaterialInAFlrStruc value)
        {
            // Returns -1 when absent; IndexOf and Contains match by the items' Equals.
            return (List.IndexOf(value));
        }

        public void Insert(int index, MaterialInAFlrStruc value)
        {
            List.Insert(index, value);
        }

        public void Remove(MaterialInAFlrStruc value)
        {
            List.Remove(value);
        }

        public bool Contains(MaterialInAFlrStruc value)
        {
            return (List.Contains(value));
        }

        public static T_MaterialInAFlrStruc_List Read(System.IO.BinaryReader myBinaryReader)
        {
            // An empty list is a lone 0 and reads back empty; a negative count skips the loop.
            int count = myBinaryReader.ReadInt32();
            MaterialInAFlrStruc data;
            T_MaterialInAFlrStruc_List list = new T_MaterialInAFlrStruc_List();
            for (int i = 0; i < count; i++)
            {
                data = MaterialInAFlrStruc.Read(myBinaryReader);
                list.Add(data);
            }

            return list;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(List.Count);

            MaterialInAFlrStruc data;
            for (int i = 0; i < List.Count; i++)
            {
                data = (MaterialInAFlrStruc)List[i];
                data.Write(myBinaryWriter);
            }
        }
    }
}
