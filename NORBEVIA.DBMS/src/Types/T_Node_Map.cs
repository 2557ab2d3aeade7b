/*
 * Maps int keys to Node objects with a position-style walk. GetStartPosition returns 0 for an
 * empty map; otherwise it stores a shared enumerator and returns 1. GetNextKey and GetNextAssoc
 * must follow it; each call advances that enumerator and sets the position to 0 once the last
 * entry is returned.
 */
using System;
using System.Collections; 
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Node_Map : Dictionary<int, Node>
	{
		private IDictionaryEnumerator iEn = null;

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
				if (rPos > this.Count) rPos = 0;
			} else rPos = 0;
		}
	
		public void GetNextAssoc(ref int rPos, ref int Key, ref Node Data)
		{ 
			if(iEn.MoveNext())
			{
				rPos ++;
				Key = (int)iEn.Key;
				Data = (Node)iEn.Value;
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
