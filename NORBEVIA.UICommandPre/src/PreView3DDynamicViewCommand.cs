/*
 * Menu command that switches the pre-processing toggle to "pre3DDynamicView" and starts 3D dynamic
 * view on the selected drawing view.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Summary description for 3DDynamicView.
    /// </summary>
    public class PreView3DDynamicViewCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("pre3DDynamicView");

            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.ViewManager.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                // The toggle is set even when this check fails. In that case, or when no drawing
                // view is selected, Run returns false and nothing further happens.
                if (PreCommandMediator.INSTANCE.ViewManager.ViewSelectOption == VIEWSELECTOPTION.VIEWSELECT_VIEWPORT)
                {
                    drawingView.On3DDynamicView();
                    return true;
                }
            }

            return false;
        }
    }
}
