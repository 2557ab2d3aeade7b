using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 柱鉄筋径・設計基準強度配置情報リストクラス
    /// </summary>
    public class T_ColumnGroupingInfo_List : List<ColumnGroupingInfo>
    {
    }
}
