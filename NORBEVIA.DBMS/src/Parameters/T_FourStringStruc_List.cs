/*
 * Keeps an ordered list of FourStringStruc items on CollectionBase with typed access. It streams
 * the list as an Int32 count followed by each item, using FourStringStruc.Read and Write.
 */
using System;
using System.Collections.Generic;

using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
	public class T_FourStringStruc_List : System.Collections.CollectionBase
	{
		public FourStringStruc this[int index]
		{
			get
			{
				return ((FourStringStruc)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(FourStringStruc value)
		{
			return List.Add(value);
		}

		public int IndexOf(FourStringStruc value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, FourStringStruc value)
		{
			List.Insert(index, value);
		}

		public void Remove(FourStringStruc value)
		{
			List.Remove(value);
		}

		public bool Contains(FourStringStruc value)
		{
			return (List.Contains(value));
		}

		/// <summary>
		/// Reads the count, then exactly that many items in order, so a count of 0 or below gives
		/// an empty list. The stream must be positioned at a count written by Write.
		/// </summary>
		public static T_FourStringStruc_List Read(BinaryReader myBinaryReader)
        {
            int iCount = myBinaryReader.ReadInt32();
            FourStringStruc pTemp=null;
            T_FourStringStruc_List thisList = new T_FourStringStruc_List();

            for (int i = 0; i < iCount; i++)
            {
                pTemp = FourStringStruc.Read(myBinaryReader);
                thisList.Add(pTemp);
            }
            return thisList;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            // The count goes first so that Read knows how many items follow.
            myBinaryWriter.Write(List.Count);

            FourStringStruc pTemp;
            for (int i = 0; i < List.Count; i++)
            {
                pTemp = (FourStringStruc)List[i];
                pTemp.Write(myBinaryWriter);
            }

        }
    }
}
