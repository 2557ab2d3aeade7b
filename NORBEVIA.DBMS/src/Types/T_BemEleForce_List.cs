/*
 * Named list type for BemEleForce items, with no members of its own.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.InternalForce;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BemEleForce_List : List<BemEleForce>
    {
    }
}
