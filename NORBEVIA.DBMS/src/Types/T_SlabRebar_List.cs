using System.Collections.Generic;


namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// 슬래브 배근에 대한 자료형을 정의한다.
	/// </summary>
	public class T_SlabRebar_List : List<DBMS.AppDB.DataClass.Rebar.SlabRebar>
	{
#region Constructor
		/// <summary>
		/// Plain list of slab rebar entries with no file read or write of its own.
		/// </summary>
		public T_SlabRebar_List()
		{ 
		}
#endregion
	}
}
