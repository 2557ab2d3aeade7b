/*
 * Names a list of IsoFootingAs items and adds no members to List.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Rebar;
    using System.Collections.Generic;

    public class T_IsoFootingAs_List : List<IsoFootingAs>
    {
    }
}
