/*
 * Menu command that turns the selected drawing view to the north-east isometric view. It returns
 * false when no AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewIsoNECommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.ViewIsoNE();
                return true;
            }

            return false;
        }
    }
}
