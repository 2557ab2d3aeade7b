using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;
namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// Dictionary with a cursor-style walk. The single shared enumerator means only one walk can
	/// run at a time.
	/// </summary>
	public class T_BeamRebar_Map : Dictionary<int, BeamRebar>
	{
		/// <summary> 해당 Key를 포함하고 있는지 여부 </summary>
		public bool Contains(int key)
		{
			return this.ContainsKey(key);
		}
		
		/// <summary> Pool의 Start Position </summary>
		public int GetStartPosition()
		{
			if (this.Count == 0)
				return 0;
			// Boxing the struct enumerator lets the cursor's position persist between calls.
			iEn = this.GetEnumerator();
			iEn.Reset();
			return 1;
		}
		
		/// <summary> 다음 Key </summary>
		public void GetNextKey(ref int rPos, ref int Key)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				if (rPos > Count) rPos = 0;
			}
			else
				rPos = 0;
		}
		
		/// <summary> 다음 Data </summary>
		public void GetNextAssoc(ref int rPos, ref int Key, ref BeamRebar Data)
		{
			if (iEn.MoveNext())
			{
				rPos = rPos + 1;
				Key = (int)iEn.Key;
				Data = (BeamRebar)iEn.Value;
				// After the last item rPos becomes 0 so loops stop. Changing the map during a walk
				// makes MoveNext throw.
				if (rPos > Count)
					rPos = 0;
			}
			else
				rPos = 0;
		}
		/// <summary> Enumerator </summary>
		private System.Collections.IDictionaryEnumerator iEn;
	}
}
