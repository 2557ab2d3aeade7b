using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    //Map, 데이터 저장하는 리스트
        //필요에 따라 리스트를 확장할 수 있다.
    public class T_BraceRebar_List : List<Rebar.BraceRebar>
    {
    }
}
