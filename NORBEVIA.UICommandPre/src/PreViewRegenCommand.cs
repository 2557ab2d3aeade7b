/*
 * Menu command that calls OnRegen on the selected drawing view. It returns false and does nothing
 * when no AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewRegenCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.OnRegen();
                return true;
            }

            return false;
        }
    }
}
