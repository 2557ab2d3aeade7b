/*
 * List type for SidebarStruc items.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using System.Collections.Generic;
    using DBMS.AppDB.DataClass.Rebar;

    public class T_SidebarStruc_List : List<SidebarStruc>
    {
    }
}
