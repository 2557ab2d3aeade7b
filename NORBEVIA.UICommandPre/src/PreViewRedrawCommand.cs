/*
 * Menu command that redraws the selected drawing view. It returns false and does nothing when no
 * AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewRedrawCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.OnRedraw();
                return true;
            }

            return false;
        }
    }
}
