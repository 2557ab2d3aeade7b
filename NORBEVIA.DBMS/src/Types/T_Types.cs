/*
 * Declares a position-walk map from int to ColumnLocText and a named List of ColumnForce type,
 * which adds no members.
 */
namespace DBMS.AppDB.DataClass.Types
{
	using System.Collections;
	using System.Collections.Generic;
	using DBMS.AppDB.DataClass.Model;
	using DBMS.AppDB.DataClass.Rebar;
	using DBMS.AppDB.DataClass.InternalForce;

	public class T_ColumnLocText_Map : Dictionary<int, DBMS.AppDB.DataClass.Rebar.ColumnLocText>
	{
		private System.Collections.IDictionaryEnumerator iEn;

		public T_ColumnLocText_Map()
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

			// The enumerator is kept in iEn so each GetNext call continues where the last one
			// stopped. Calling GetNext before GetStartPosition finds iEn null.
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
				// rPos becomes 0 on the call that returns the last entry. With 2 entries it goes
				// 1→2, then 2→3>2→0.
				if (rPos > Count) rPos = 0;
			}
			else
			{
				rPos = 0;
			}
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref ColumnLocText Data)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (ColumnLocText)iEn.Value;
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

	public class T_ColumnForce_List : List<ColumnForce>
	{
	}
}
