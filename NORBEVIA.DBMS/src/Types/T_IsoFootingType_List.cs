/*
 * Names a list of IsoFootingType items with no members beyond List.
 */
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_IsoFootingType_List : List<IsoFootingType>
    {
    }
}
