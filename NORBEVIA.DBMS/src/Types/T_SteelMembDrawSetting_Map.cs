/*
 * Maps int keys to SteelMembDrawSetting values with a start-then-next walk. A position of 0 from
 * GetStartPosition means there is nothing to read. After that, each GetNextKey or GetNextAssoc
 * call moves one entry, and 0 marks the last one returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_SteelMembDrawSetting_Map : Dictionary<int, SteelMembDrawSetting>
	{
		System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key) { return this.ContainsKey(key); }

		public int GetStartPosition()
		{ 
			if (this.Count == 0) return 0;
			iEn = this.GetEnumerator();
			iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				if (rPos > Count) rPos = 0;
			} else rPos = 0;
		}
	
		public void GetNextAssoc(ref int rPos, ref int Key, ref SteelMembDrawSetting Data)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				Data = (SteelMembDrawSetting)iEn.Value;
				if (rPos > this.Count)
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
