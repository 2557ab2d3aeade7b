using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// AbsArchDraw 클래스에서 평면도 그리기 우선순위를 지정하기 위해 List를 확장합니다.
    /// </summary>
    public class AbsDrawPlanHorizontalMemberList : List<AbsDrawPlanHorizontalMember>
    {
    }
}
