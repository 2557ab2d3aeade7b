using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 連梁鉄筋径・設計基準強度配置情報リストクラス
    /// </summary>
    public class T_ConBemGroupingInfo_List : List<Model.ConBemGroupingInfo>
    {
    }
}
