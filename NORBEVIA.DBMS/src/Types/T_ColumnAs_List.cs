using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 断面配筋情報リストクラス
    /// </summary>
    public class T_ColumnAs_List : List<ColumnAs>
    {
    }
}
