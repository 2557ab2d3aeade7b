/*
 * Gives a named list type for AbsDrawSectHorizontalMember items, adding no members of its own.
 */
using System.Collections.Generic;

namespace NORBEVIA.Display
{
    public class AbsDrawSectHorizontalMemberList : List<AbsDrawSectHorizontalMember>
    {
    }
}
