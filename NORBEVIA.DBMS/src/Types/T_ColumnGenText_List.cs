/*
 * A growable, ordered list of ColumnGenText items with nothing added.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_ColumnGenText_List : List<ColumnGenText>
    {
    }
}
