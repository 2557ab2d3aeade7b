/*
 * Menu command that saves the current view select option, sets the "preSelLast" toggle, and calls
 * OnSelectLast on the selected drawing view. It returns true only when such a view exists.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class SelectLastCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            VIEWSELECTOPTION currOption = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.ViewSelectOption;

            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preSelLast");

            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            bool retVal = false;

            if (drawingView != null)
            {
                drawingView.OnSelectLast();
                retVal = true;
            }

            // The saved option is written back even when no view was found, so any change the
            // toggle made to it does not outlast this one-shot action.
            PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.ViewSelectOption = currOption;

            return retVal;


        }
    }
}
