/*
 * Typed list and int-keyed dictionary subclasses for the model and rebar classes, where the maps
 * add a cursor-style walk on top of the dictionary. A walk starts with GetStartPosition, which
 * stores a fresh enumerator in the instance and returns 1 (or 0 when empty). Then GetNextKey or
 * GetNextAssoc is called repeatedly while the position stays above 0. Each call advances that
 * stored enumerator and bumps the caller's position, so both the position and the stored
 * enumerator carry state between calls.
 */
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Rebar;
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Wall_List : System.Collections.Generic.List<DBMS.AppDB.DataClass.Model.Wall>
	{
	}

	/// <summary>
	/// Int-keyed map with a cursor-style iteration API. Position 0 means "no more", and the
	/// enumerator is shared per instance, so nested walks over the same map interfere.
	/// </summary>
	public class T_WallAs_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Rebar.WallAs>
	{
		/// <summary>
		/// Set only by GetStartPosition and advanced by both GetNext methods, so mixing GetNextKey
		/// and GetNextAssoc in one walk shares a single sequence.
		/// </summary>
		private System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}

		/// <summary>
		/// Returns 0 for an empty map so loops of the form while (pos &gt; 0) never run.
		/// </summary>
		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			this.iEn = GetEnumerator();
			this.iEn.Reset();
			// The cursor starts at 1 and each returned item adds one, so after the k-th item it
			// holds k+1. Adding or removing entries after this point makes the next MoveNext throw
			// InvalidOperationException.
			return 1;
		}

		/// <summary>
		/// Must follow GetStartPosition; on a map that was never started iEn is null.
		/// </summary>
		public void GetNextKey(ref int rPos, ref int Key)
		{
			// Unlike GetNextAssoc, this method has no Count check. After the last key rPos is
			// Count+1, so a while (pos > 0) loop makes one more call that only sets rPos to 0.
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				return;
			}
			// On exhaustion Key keeps whatever value it had, so the final call of a loop must not
			// use Key.
			rPos = 0;
		}

		/// <summary>
		/// When rPos passes Count after an item is returned, it is reset to 0. That ends the
		/// caller's loop without needing one more MoveNext call.
		/// </summary>
		public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Rebar.WallAs Data)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = ((int)this.iEn.Key);
				Data = ((DBMS.AppDB.DataClass.Rebar.WallAs)this.iEn.Value);
				// With 2 entries: start gives 1, the first item gives 2 (not > 2), the second
				// gives 3 > 2 and resets to 0. The loop ends right after the last item.
				if (rPos > this.Count)
				{
					rPos = 0;
				}
				return;
			}
			rPos = 0;
		}

	}

	/// <summary>
	/// Keeps the same start/next protocol and shared-enumerator rule as T_WallAs_Map, over
	/// SlabOpening values.
	/// </summary>
	public class T_SlabOpening_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.SlabOpening>
	{
		private System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}

		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			this.iEn = GetEnumerator();
			this.iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				// Here GetNextKey also drops to 0 once the last key is handed out, so a key loop
				// ends without the extra empty call.
				if (rPos > Count) rPos = 0;
				return;
			}
			rPos = 0;
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.SlabOpening Data)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = ((int)this.iEn.Key);
				Data = ((DBMS.AppDB.DataClass.Model.SlabOpening)this.iEn.Value);
				if (rPos > this.Count)
				{
					rPos = 0;
				}
				return;
			}
			rPos = 0;
		}

	}

	/// <summary>
	/// Same cursor protocol over OpeningInfo values; both GetNext methods reset to 0 right after
	/// the last entry.
	/// </summary>
	public class T_OpeningInfo_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.OpeningInfo>
	{
		private System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}

		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			this.iEn = GetEnumerator();
			this.iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				if (rPos > Count) rPos = 0;
				return;
			}
			rPos = 0;
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.OpeningInfo Data)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				Data = (DBMS.AppDB.DataClass.Model.OpeningInfo)this.iEn.Value;
				if (rPos > this.Count)
				{
					rPos = 0;
				}
				return;
			}
			rPos = 0;
		}

	}

	public class T_Node_List : System.Collections.Generic.List<DBMS.AppDB.DataClass.Model.Node>
	{
	}

	/// <summary>
	/// Same cursor protocol over FootingGirderGroupingInfo values, with GetStartPosition required
	/// before any GetNext call.
	/// </summary>
	public class T_FootingGirderGroupingInfo_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo>
	{
		private System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}

		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			this.iEn = GetEnumerator();
			this.iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				if (rPos > Count) rPos = 0;
				return;
			}
			rPos = 0;
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo Data)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				Data = (DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo)this.iEn.Value;
				if (rPos > this.Count)
				{
					rPos = 0;
				}
				return;
			}
			rPos = 0;
		}

	}

	/// <summary>
	/// Same cursor protocol over ColumnBreakInfo values. An empty map returns 0 from
	/// GetStartPosition and leaves any earlier enumerator in place.
	/// </summary>
	public class T_ColumnBreakInfo_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.ColumnBreakInfo>
	{
		private System.Collections.IDictionaryEnumerator iEn;

		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}

		public int GetStartPosition()
		{
			if (this.Count == 0)
			{
				return 0;
			}
			this.iEn = GetEnumerator();
			this.iEn.Reset();
			return 1;
		}

		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				if (rPos > Count) rPos = 0;
				return;
			}
			rPos = 0;
		}

		public void GetNextAssoc(ref int rPos, ref int Key, ref DBMS.AppDB.DataClass.Model.ColumnBreakInfo Data)
		{
			if (this.iEn.MoveNext())
			{
				rPos++;
				Key = (int)this.iEn.Key;
				Data = (DBMS.AppDB.DataClass.Model.ColumnBreakInfo)this.iEn.Value;
				// Exceeding Count can happen only on the item that is last in enumeration order,
				// so the data returned by this call is still valid.
				if (rPos > this.Count)
				{
					rPos = 0;
				}
				return;
			}
			rPos = 0;
		}
	}

	public class T_Axis_List : System.Collections.Generic.List<DBMS.AppDB.DataClass.Model.Axis>
	{
	}
}
