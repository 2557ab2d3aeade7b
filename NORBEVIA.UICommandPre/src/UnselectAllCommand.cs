/*
 * Menu command that saves the current view select option, sets the "preUnselAll" toggle, and
 * clears every selection in the selected drawing view. It returns true only when such a view
 * exists.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class UnselectAllCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            VIEWSELECTOPTION currOption = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.ViewSelectOption;

            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preUnselAll");

            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            bool retVal = false;

            if (drawingView != null)
            {
                drawingView.OnUnselectAll();
                retVal = true;
            }

            // The saved option is written back even when no view was found, so any change the
            // toggle made to it does not outlast this one-shot action.
            PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.ViewSelectOption = currOption;

            return retVal;
        }
    }
}
