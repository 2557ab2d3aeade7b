using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Types
{
    // 슬래브 저장하는 리스트
    // 필요에 따라 리스트를 확장할 수 있다.
    public class T_Slab_List : List<DBMS.AppDB.DataClass.Model.Slab>
    {
    }//class T_Slab_List..........
}
