/*
 * Names a list of BemEle items with no members beyond List.
 */
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    public class T_BemEle_List : List<BemEle>
    {
    }
}
