/*
 * Maps an integer key to a T_Key_List, using the same start-then-next walk as the other maps. It
 * adds a deep copy that builds new lists and a binary format of an Int32 count followed by each
 * key and its list.
 */
namespace DBMS.AppDB.DataClass.Types
{
	using System;
	using System.Collections.Generic;
	using DBMS.AppDB.DataClass.Model;
	using DBMS.AppDB.DataClass.Types;
	
	
	public class T_KeyList_Map : Dictionary<int,T_Key_List>
	{
		#region Public Methods
		public bool Contains(int key)
		{
			return ContainsKey(key);
		}
		System.Collections.IDictionaryEnumerator iEn;
		
		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			iEn = this.GetEnumerator();
			iEn.Reset();
			return (1);
		}
		
		public void GetNextAssoc(ref int rPos, ref int Key, ref T_Key_List Data)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (T_Key_List)iEn.Value;
				// For two entries, start gives 1, the first call makes it 2, and the second makes
				// it 3, which is above Count and becomes 0, so the caller's loop ends after both
				// entries.
				if (rPos > this.Count)
				{
					rPos = 0;
				}
			}
			else
			{
				rPos = 0;
			}
		}
		
		/// <summary>
		/// Copies are added to this map, so a key already present makes Dictionary.Add throw. The
		/// result is true whenever the method returns.
		/// </summary>
		public bool DeepCopy(T_KeyList_Map map)
		{
			foreach (int key in map.Keys)
			{
				T_Key_List keylist = new T_Key_List ();
				keylist.DeepCopy(map[key]);
				this.Add(key,keylist);
			}
			return true;
		}
		
		/// <summary>
		/// Read all data from file
		/// </summary>
		/// <param name="myBinaryReader"></param>
		/// <returns></returns>
		public static T_KeyList_Map Read(System.IO.BinaryReader myBinaryReader)
        {
            int count = myBinaryReader.ReadInt32();
            int key;
            T_KeyList_Map map = new T_KeyList_Map();

            for (int i = 0; i < count; ++i)
            {
                key = myBinaryReader.ReadInt32();
                // Each key is followed directly by its list in the stream, which is the order
                // Write uses.
                map.Add(key, T_Key_List.Read(myBinaryReader));
            }

            return map;
        }

        /// <summary>
        /// Write all Relation map datas to file
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            T_Key_List list;
            myBinaryWriter.Write(this.Count);
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                list = this[key];
                list.Write(myBinaryWriter);
            }
        }
		#endregion
	}
}
