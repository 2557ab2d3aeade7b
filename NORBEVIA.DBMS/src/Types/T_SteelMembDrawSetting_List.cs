using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Types
{
    /// <summary>
    /// 철골 부재 도각 관련 설정을 부재 종류와 단면 타입으로 조회하기 위해 사용되는 List
    /// </summary>
	//##ModelId=49B8824700AE
    public class T_SteelMembDrawSetting_List : List<SteelMembDrawSetting>
    {
    }
}
