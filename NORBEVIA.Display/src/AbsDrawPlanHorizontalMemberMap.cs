using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// AbsArchDraw 클래스에서 평면도 그리기 우선순위를 지정하기 위해 Dictionary를 확장합니다.
    /// </summary>
    public class AbsDrawPlanHorizontalMemberMap : Dictionary<int, AbsDrawPlanHorizontalMember>
    {
        /// <summary>
        /// Same result as ContainsKey; a lookup of an absent key with the indexer still throws, so
        /// check with this first.
        /// </summary>
        public bool Contains(int key)
        {
            return base.ContainsKey(key);
        }
    }
}
