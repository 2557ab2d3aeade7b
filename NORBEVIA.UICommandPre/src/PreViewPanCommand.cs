/*
 * Menu command that sets the "prePan" toggle and starts panning on the selected drawing view.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewPanCommand : AbstractMenuCommand
    {        
        public override bool Run()
        {
            // The toggle call's result decides what OnPan is told. The toggle is set even when no
            // drawing view is selected and Run returns false.
            bool isPre = PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("prePan");

            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.OnPan(isPre);
                return true;
            }

            return false;
        }
    }
}
