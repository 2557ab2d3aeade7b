/*
 * Named list type for IsoFootingGroupingInfo items, with no members of its own.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_IsoFootingGroupingInfo_List : List<IsoFootingGroupingInfo>
    {
    }
}
