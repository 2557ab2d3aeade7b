using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// 벽체 배근에 대한 자료형을 정의한다.
	/// </summary>
	public class T_WallRebar_List : List<DBMS.AppDB.DataClass.Rebar .WallRebar >
	{
#region Constructor
		/// <summary>
		/// Plain list of wall rebar entries with no file read or write of its own.
		/// </summary>
		public T_WallRebar_List()
		{
		}
#endregion
	}
}
