using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary> Grouping grid of the application, created in its owner's component container. </summary>
    public class MGroupGrid : GridGroupingControl
    {
        public MGroupGrid(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }
    }
}
