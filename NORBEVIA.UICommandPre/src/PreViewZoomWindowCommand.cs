/*
 * Menu command that first sets the "preWindow" toggle and then passes the zoom-window option to
 * OnZoom of the selected drawing view. The toggle is set even when no AbstractDrawingView is
 * selected and Run returns false.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewZoomWindowCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preWindow");

            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.OnZoom(VIEWSELECTOPTION.VIEWSELECT_ZOOM_WINDOW);                                              
                return true;
            }


            return false;
        }
    }
}
