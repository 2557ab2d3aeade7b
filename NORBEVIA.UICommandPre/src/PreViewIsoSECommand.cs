/*
 * Menu command that turns the selected drawing view to the south-east isometric view. It returns
 * false when no AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewIsoSECommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.ViewIsoSE();
                return true;
            }

            return false;
        }
    }
}
