using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 단면도의 수직부재를 관리하기 위해 List를 확장합니다.
    /// </summary>
    public class AbsDrawSectVerticalMemberList : List<AbsDrawSectVerticalMember>
    {
    }
}
