using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar ;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 柱钢筋信息列表
    /// </summary>
    public class T_ColumnRebar_List:List<ColumnRebar>
    {
    }
}
