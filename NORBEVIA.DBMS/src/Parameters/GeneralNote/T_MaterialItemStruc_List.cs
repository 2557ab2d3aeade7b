/*
 * A typed CollectionBase list of MaterialItemStruc items with binary persistence. Write emits an
 * Int32 count followed by each item's own Write output in list order. The static Read consumes
 * that same layout to build a new list, so the two must stay in step.
 */
using System;
using System.Collections;

namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
    public class T_MaterialItemStruc_List : System.Collections.CollectionBase
    {
        #region Property

        public MaterialItemStruc this[int index]
        {
            get { return (MaterialItemStruc)this.List[index]; }
            set { this.List[index] = value; }
        }

        #endregion Property

        #region Method

        public int Add(MaterialItemStruc value)
        {
            return this.List.Add(value);
        }

        public int IndexOf(MaterialItemStruc value)
        {
            return this.List.IndexOf(value);
        }

        public void Insert(int index, MaterialItemStruc value)
        {
            this.List.Insert(index, value);
        }

        public void Remove(MaterialItemStruc value)
        {
            this.List.Remove(value);
        }

        public bool Contains(MaterialItemStruc value)
        {
            return this.List.Contains(value);
        }

        public static T_MaterialItemStruc_List Read(System.IO.BinaryReader myBinaryReader)
        {
            // A count of zero, or a negative one, skips the loop and returns an empty list.
            int nNum = myBinaryReader.ReadInt32();
            MaterialItemStruc pData;
            T_MaterialItemStruc_List pList = new T_MaterialItemStruc_List();
            for (int i = 0; i < nNum; ++i)
            {
                // Items are read back to back, so the stream must hold exactly what
                // MaterialItemStruc.Write produced, in the order it was written.
                pData = MaterialItemStruc.Read(myBinaryReader);
                pList.Add(pData);
            }
            return pList;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // The count goes first so that Read knows how many items follow.
            myBinaryWriter.Write(this.List.Count);
            for (int i = 0; i < this.List.Count; ++i)
            {
                MaterialItemStruc pData = (MaterialItemStruc)this.List[i];
                pData.Write(myBinaryWriter);
            }
        }

        #endregion Method
    }
}
