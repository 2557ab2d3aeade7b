/*
 * Maps int keys to Opening objects and lets callers walk them by position through one stored
 * enumerator, which GetStartPosition must create first.
 */
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Opening_Map : Dictionary<int, Opening>
	{
		System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key) { return ContainsKey(key); }

		public int GetStartPosition()
		{ 
			if (Count == 0) return 0;
			iEn = GetEnumerator();
			iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				// With 3 entries the position reads 2, 3, then 0 on the third key, which is still
				// valid.
				if (rPos > Count) rPos = 0;
			} else rPos = 0;
		}
	
		public void GetNextAssoc(ref int rPos, ref int Key, ref Opening Data)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				Data = (Opening)iEn.Value;
				if (rPos > Count)
				{
					rPos = 0;
				}
			} else
			{
				rPos = 0;
			}
		}
	}
}
