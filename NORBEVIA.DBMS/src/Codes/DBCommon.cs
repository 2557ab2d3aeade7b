/*
 * Reads and writes two keyed containers in a binary stream: an int-keyed map of TwoDiaStruc values
 * and an array of diameter strings. The map's Read and Write mirror each other as a count followed
 * by key/value pairs. GetStartPosition creates one enumerator that GetNextKey or GetNextAssoc then
 * advance, step by step. MultipleDiaStruct always writes a count-prefixed list, but reads either
 * that layout or a fixed pair of strings, depending on the loaded file's version.
 */
namespace DBMS.AppDB.DataClass.Codes
{
    using System;
    using System.Collections;
    using System.IO;
    using DBMS.AppDB.DataClass.Types;

	public class T_TwoDiaStruc_Map : DictionaryBase
	{
		public TwoDiaStruc this[int key]
		{
			get { return (TwoDiaStruc)Dictionary[key]; }
			set { Dictionary[key] = value; }
		}
		public System.Collections.ICollection Keys { get { return Dictionary.Keys; } }
		public System.Collections.ICollection Values { get { return Dictionary.Values; } }
		
		/// <summary>
		/// A duplicate key replaces the old value instead of throwing: the old entry is removed
		/// first, because DictionaryBase's Add rejects an existing key.
		/// </summary>
		public void Add(int key, TwoDiaStruc value)
		{
			if (Dictionary.Contains(key))
			{
				Dictionary.Remove(key);
			}
			Dictionary.Add(key, value);
		}
		public bool Contains(int key)
		{
			return Dictionary.Contains(key);
		}
		public void Remove(int key)
		{
			Dictionary.Remove(key);
		}
		public int[] SortedKeys
		{
			get {
				System.Collections.ArrayList keys = new System.Collections.ArrayList(this.Dictionary.Keys);
				// Sorting uses the default comparer, so {7, 2, 5} gives [2, 5, 7]; Keys and Write
				// keep the hashtable's own order instead.
				keys.Sort(0,keys.Count,null);
				return (int[])keys.ToArray(typeof(int));
			}
		}
		/// <summary>
		/// Expects the layout that Write produces: an Int32 count, then that many Int32 key and
		/// TwoDiaStruc pairs; if a key repeats in the stream, the last value wins.
		/// </summary>
		public static T_TwoDiaStruc_Map Read(System.IO.BinaryReader myBinaryReader)
		{
			int nCount = myBinaryReader.ReadInt32();
			int nKey;
			TwoDiaStruc rData;

			T_TwoDiaStruc_Map rpMap = new T_TwoDiaStruc_Map();
			for (int i = 0; i < nCount; i++)
			{
				nKey = myBinaryReader.ReadInt32();
				rData = TwoDiaStruc.Read(myBinaryReader);
				rpMap.Add(nKey, rData);
			}
			
			return rpMap;
		}
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(Count);
			foreach (int Key in Keys)	// KeyList enumerator
			{
				myBinaryWriter.Write(Key);

				TwoDiaStruc rData = this[Key];
				rData.Write(myBinaryWriter);
			}
		}

		/// <summary>
		/// Returns 0 for an empty map, so callers' while (pos &gt; 0) loops never start. Otherwise
		/// it creates the shared enumerator the GetNext methods need, so it must be called first,
		/// and only one walk can run at a time.
		/// </summary>
		public int GetStartPosition()
		{
			if (Count == 0) return 0;

			iEn = Dictionary.GetEnumerator();
			iEn.Reset();

			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (iEn.MoveNext()) 
			{	
				rPos++;
				Key = (int)iEn.Key;
				if (rPos > Count)
					rPos = 0;
			}
			else 
				rPos = 0;	
		}

		/// <summary>
		/// Each call moves one entry forward and bumps rPos. With two entries, the start value 1
		/// becomes 2, then 3; 3 exceeds Count, so rPos resets to 0 while the last entry is still
		/// returned, and a loop on rPos &gt; 0 sees every entry once.
		/// </summary>
		public void GetNextAssoc(ref int rPos, ref int Key, ref TwoDiaStruc Data)
		{
			if (iEn.MoveNext()) 
			{
				rPos++;
				Key = (int)iEn.Key;
				Data = (TwoDiaStruc)iEn.Value;

				if (rPos > Count)
				{
					rPos = 0;
					return;
				}
			}
			else 
				rPos = 0;
		}
		private System.Collections.IDictionaryEnumerator iEn;
	}
}

namespace DBMS.AppDB.DataClass.Codes
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using DBMS.AppDB.File;

    /// <summary>
    /// A Structure's Class which have one or more than Diameter
    /// </summary>
    public class MultipleDiaStruct
    {
        private string[] m_arrayDia;

        /// <summary>
        /// construct
        /// </summary>
        public MultipleDiaStruct(uint iArrayLen)
        {
            m_arrayDia = new string[iArrayLen];
        }

        public MultipleDiaStruct(params string[] arrayDia)
        {
            m_arrayDia = new string[arrayDia.Length];
            arrayDia.CopyTo(m_arrayDia, 0);
        }
        public MultipleDiaStruct(List<string> rebarNames)
        {
            m_arrayDia = new string[rebarNames.Count];
            for (int i = 0; i < rebarNames.Count; i++)
                m_arrayDia[i] = rebarNames[i];
        }

        public MultipleDiaStruct(MultipleDiaStruct structDia)
        {
            m_arrayDia = new string[structDia.Len];
            for (uint i = 0; i < structDia.Len; i++)
                    m_arrayDia[i] = structDia[i];
        }

        /// <summary>
        /// Get the diameter value
        /// </summary>
        public string this[uint uiDiaPos]
        {
            get { return m_arrayDia[uiDiaPos]; }
            set { m_arrayDia[uiDiaPos] = value; }
        }

        public uint Len
        {
            get { return (uint)m_arrayDia.Length; }
        }

        public static MultipleDiaStruct Read(System.IO.BinaryReader myBinaryReader)
        {
            // Files at or above this version store a UInt32 count before the strings; older files
            // hold exactly two strings with no count.
            if (MGDFile.INST.FileHeader.FileVersion >= 2009101500)
            {
                MultipleDiaStruct returnData = new MultipleDiaStruct(myBinaryReader.ReadUInt32());
                for (uint ui = 0; ui < returnData.Len; ui++)
                    returnData[ui] = myBinaryReader.ReadString();
                return returnData;
            }
            else
            {
                MultipleDiaStruct returnData = new MultipleDiaStruct(2);
                returnData[0] = myBinaryReader.ReadString();
                returnData[1] = myBinaryReader.ReadString();
                return returnData;
            }
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Len);
            for (uint i = 0; i < Len; i++)
                myBinaryWriter.Write(this[i]);
        }
    }
}
