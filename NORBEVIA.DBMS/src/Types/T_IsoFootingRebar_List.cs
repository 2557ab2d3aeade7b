/*
 * Named List of IsoFootingRebar with no behavior beyond List itself.
 */
using DBMS.AppDB.DataClass.Rebar;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
	public class T_IsoFootingRebar_List : List<IsoFootingRebar>
	{
        public T_IsoFootingRebar_List()
        {

        }
	}
}
