using System.Collections.Generic;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 단면도의 수직부재를 키로 관리하기 위해 Dictionary를 확장합니다.
    /// </summary>
    public class AbsDrawSectVerticalMemberMap : Dictionary<int, AbsDrawSectVerticalMember>
    {
        /// <summary>
        /// Same result as ContainsKey; check with this before using the indexer, which throws for
        /// an absent key.
        /// </summary>
        public bool Contains(int key)
        {
            return base.ContainsKey(key);
        }
    }
}
