/*
 * Lists four license lock types, numbered from zero in declared order.
 */
namespace NORBEVIA.UIProcess.Base
{
    public enum EN_AUTHTYPE
    {
        D_LOCKTYPE_WEB,
        D_LOCKTYPE_SW,
        D_LOCKTYPE_HW,
        D_LOCKTYPE_FLEXLM,
    }
}
