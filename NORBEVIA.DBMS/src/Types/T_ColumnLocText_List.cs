/*
 * Typed list of ColumnLocText items with no added behavior.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;
namespace DBMS.AppDB.DataClass.Types
{
	public class T_ColumnLocText_List : List<ColumnLocText>
	{
	}
}
