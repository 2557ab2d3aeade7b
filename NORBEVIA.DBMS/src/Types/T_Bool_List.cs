using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 真偽値リスト
    /// </summary>
    public class T_Bool_List : List<bool>
    {
    }
}
