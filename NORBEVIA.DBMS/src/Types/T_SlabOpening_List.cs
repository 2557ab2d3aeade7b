using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 板开口信息
    /// </summary>
    public class T_SlabOpening_List:List<SlabOpening>
    {
    }
}
