/*
 * Maps integer keys to T_CMD_KEY_LIST values over a DictionaryBase. Iteration works like a cursor:
 * GetStartPosition creates one shared enumerator, and GetNextKey or GetNextAssoc advance it, so
 * only one walk can run at a time.
 */
using System;
using System.Collections;

namespace DBMS
{
	public class CmdKeyListMap : DictionaryBase
	{
		public T_CMD_KEY_LIST this[int key]
		{
			get
			{
				return ((T_CMD_KEY_LIST)Dictionary[key]);
			}
			set
			{
				Dictionary[key] = value;
			}
		}
		public ICollection Keys
		{
			get { return (this.Dictionary.Keys); }
		}
		public ICollection Values
		{
			get { return (this.Dictionary.Values); }
		}
		public void Add(int key, T_CMD_KEY_LIST value)
		{
			Dictionary.Add(key, value);
		}
		public bool Contains(int key)
		{
			return (Dictionary.Contains(key));
		}
		public void Remove(int key)
		{
			Dictionary.Remove(key);
		}

		/// <summary>
		/// Returns 0 for an empty map and 1 otherwise, and must be called before either GetNext
		/// method.
		/// </summary>
		public int GetStartPosition()
		{
			if (Count == 0)
				return 0;
			iEn = Dictionary.GetEnumerator();
			iEn.Reset();
			return 1;
		}
		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				// With Count 2 the position goes 1, 2, then 0 on the second entry, so 0 comes back
				// together with the last entry.
				if (rPos > Count)
					rPos = 0;
			}
			else
				rPos = 0;
		}
		public void GetNextAssoc(ref int rPos, ref int Key, ref T_CMD_KEY_LIST Data)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (T_CMD_KEY_LIST)iEn.Value;
				if (rPos > Count)
					rPos = 0;
			}
			else
				rPos = 0;
		}
		private System.Collections.IDictionaryEnumerator iEn;
	}
}
