/*
 * Gives List<BeamAs> its own named type, with no members of its own.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BeamAs_List : List<BeamAs>
    {
    }
}
