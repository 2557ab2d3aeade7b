/*
 * Names a list of Brace items and adds no members to List.
 */
namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Model;
    using System.Collections.Generic;

    public class T_Brace_List : List<Brace>
    {
    }
}
