/*
 * Lists the five results a design message box can return, numbered from zero.
 */
namespace NORBEVIA.UIProcess.Base
{
    public enum DesignMessageBoxResult
    {
        YES,
        YESALL,
        NO,
        NOALL,
        CANCEL,			
    }
}
