/*
 * Typed list of ColumnBreakInfo items with no added behavior.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_ColumnBreakInfo_List : List<ColumnBreakInfo>
	{
	}
}
