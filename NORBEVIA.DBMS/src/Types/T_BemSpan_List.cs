/*
 * Names a list of BemSpan items and adds no members to List.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Model;
    using System.Collections.Generic;

    public class T_BemSpan_List : List<BemSpan>
    {
    }
}
