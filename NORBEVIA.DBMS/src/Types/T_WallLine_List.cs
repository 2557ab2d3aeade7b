/*
 * Named List of WallLine with no behavior beyond List itself.
 */
using DBMS.AppDB.DataClass.Model;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_WallLine_List : List<WallLine>
	{
        public T_WallLine_List()
        {

        }
	}
}
