/*
 * Wraps a Dictionary<int, BemEle> with a position-based walk. GetStartPosition returns 0 when the
 * map is empty; otherwise it resets a stored enumerator and returns 1, and GetNextKey or
 * GetNextAssoc then advance that enumerator. Changing the map during a walk makes MoveNext throw.
 */
namespace DBMS.AppDB.DataClass.Types
{
	using System.Collections.Generic;
	using System.Collections;
	using DBMS.AppDB.DataClass.Model;

	public class T_BemEle_Map : Dictionary<int, BemEle>
	{			
		private System.Collections.IDictionaryEnumerator iEn;

		public T_BemEle_Map()
		{
		}

		public bool Contains(int key)
		{
			return ContainsKey(key);
		}

		public int GetStartPosition()
		{
			if (Count == 0)
				return 0;

			iEn = GetEnumerator();
			iEn.Reset();

			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				// rPos drops to 0 on the call that returns the last entry. With 2 entries it goes
				// 1→2, then 2→3>2→0, so a while(pos > 0) loop stops right after handling that
				// entry.
				if (rPos > Count) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref BemEle Data)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (BemEle)iEn.Value;
				if (rPos > Count)
				{
					rPos = 0;
				}
			}
			else
			{
				rPos = 0;
			}
		}
	}
}
