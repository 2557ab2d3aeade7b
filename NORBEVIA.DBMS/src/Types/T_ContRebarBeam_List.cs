using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar ;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 梁连续钢筋列表
    /// </summary>
    public class T_ContRebarBeam_List:List<ContRebarBeam>
    {
    }
}
