using DBMS.AppDB.DataClass.Section;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 鉛直断面リスト
    /// </summary>
    public class T_BarSection_List : List<BarSection>
    {
    }
}
