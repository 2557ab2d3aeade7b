using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// AbstractVerticalMember 및 AbstractVerticalMemberType 파생 클래스를 저장하는 리스트.
    /// </summary>
    public class AbsDrawPlanVerticalMemberList : List<AbsDrawPlanVerticalMember>
    {
    }
}
