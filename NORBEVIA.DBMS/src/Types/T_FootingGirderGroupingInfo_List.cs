/*
 * A named list type for FootingGirderGroupingInfo items that adds nothing beyond List behavior.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_FootingGirderGroupingInfo_List : List<FootingGirderGroupingInfo>
    {
        public T_FootingGirderGroupingInfo_List() { }
    }
}
