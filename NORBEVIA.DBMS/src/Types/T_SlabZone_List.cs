using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// 슬래브 배근 영역에 대한 자료형을 정의한다.
	/// </summary>
	public class T_SlabZone_List : List<DBMS.AppDB.DataClass.Rebar.SlabZone>
	{
#region Constructor
		/// <summary>
		/// Plain list of slab zones with no file read or write of its own.
		/// </summary>
		public T_SlabZone_List()
		{ 
		}
#endregion

	}
}
