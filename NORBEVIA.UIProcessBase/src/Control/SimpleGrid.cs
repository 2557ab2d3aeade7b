using Syncfusion.Windows.Forms.Grid;

namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary>
    /// Plain grid of the application; the UI log hooks its cell events (other grid controls are
    /// left out of the log).
    /// </summary>
    public class SimpleGrid : GridControl
    {
    }
}
