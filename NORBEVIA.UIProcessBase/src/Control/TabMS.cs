using Janus.Windows.UI.Tab;

namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary>
    /// Tab control of the application dialogs; styled by UIStyle and traced by the input log like
    /// the Janus tab it extends.
    /// </summary>
    public class TabMS : UITab
    {
    }
}
