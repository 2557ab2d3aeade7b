/*
 * Named list type for BeamLocText items, with no members of its own.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BeamLocText_List : List<BeamLocText>
    {
    }
}
