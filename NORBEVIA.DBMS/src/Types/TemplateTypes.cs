/*
 * Gives List<WallGroupingInfo> and List<ConBem> their own named types, with no added members.
 */
namespace DBMS.AppDB.DataClass.Types
{
	using DBMS.AppDB.DataClass.Model;
	using System.Collections.Generic;

	public class T_WallGroupingInfo_List :	List<WallGroupingInfo>
	{
	}

	public class T_ConBem_List : List<ConBem>
	{
	}
}
