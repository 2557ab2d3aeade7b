/*
 * Menu command that turns the selected drawing view to the right view. It returns false and does
 * nothing when no AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewRightCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.ViewRight();
                return true;
            }

            return false;
        }
    }
}
