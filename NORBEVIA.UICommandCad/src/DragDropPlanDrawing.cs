/*
 * Run takes no action and always returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class DragDropPlanDrawing : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
