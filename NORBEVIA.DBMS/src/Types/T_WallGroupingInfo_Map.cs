/*
 * Maps int keys to WallGroupingInfo values with a position-based walk. Because the enumerator
 * lives in the map, calling GetStartPosition again restarts any walk already in progress. Changing
 * the map mid-walk makes the next MoveNext throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_WallGroupingInfo_Map : Dictionary<int, WallGroupingInfo>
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
	
		public void GetNextAssoc(ref int rPos, ref int Key, ref WallGroupingInfo Data)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				Data = (WallGroupingInfo)iEn.Value;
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
