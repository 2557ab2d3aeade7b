using System.Windows.Forms;
using NORBEVIA.Resource;

namespace NORBEVIA.Grouping
{
    /// <summary>
    /// Enum values are implicit: SEC_REBAR is 0, SEC_ONLY 1, CONT_BEAM 2.
    /// </summary>
    public enum GroupingMethod
    {
        SEC_REBAR,      // SEC_REBAR: 단면 + 철근 값 그룹핑
        SEC_ONLY,        // SEC_ONLY: 단면 그룹핑
        CONT_BEAM      // CONT_BEAM: 연속형 Beam Line 그룹핑
    }
}
