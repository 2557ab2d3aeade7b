using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 滝データリスト
    /// </summary>
    public class T_Pont_List : List<Pont>
    {
    }
}
