/*
 * Typed list of Thickness values that adds nothing to List.
 */
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_Thickness_List : List<Thickness>
	{
		public T_Thickness_List()
		{}
	}
}
