using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 表示データリスト
    /// </summary>
    public class T_Display_List : List<DISP_ENUM>
    {
    }
}
