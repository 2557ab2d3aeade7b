/*
 * Typed list of BraceBreakInfo items with no added behavior.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_BraceBreakInfo_List : List<BraceBreakInfo>
	{
	}
}
