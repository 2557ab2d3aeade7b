/*
 * Names a list of BeamGenText items with no members beyond List.
 */
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    using DBMS.AppDB.DataClass.Rebar;
    public class T_BeamGenText_List : List<BeamGenText>
    {
    }
}
