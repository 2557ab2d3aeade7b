using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// AbstractVerticalMember 및 AbstractVerticalMemberType 파생 클래스를 저장하는 맵.
    /// </summary>
    public class AbsDrawPlanVerticalMemberMap : Dictionary<int, AbsDrawPlanVerticalMember>
    {
        /// <summary>
        /// Same check as ContainsKey, under the name used by the other member maps.
        /// </summary>
        public bool Contains(int key)
        {
            return base.ContainsKey(key);
        }
    }
}
