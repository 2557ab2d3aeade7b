/*
 * Menu command that passes the zoom-center option to OnZoom of the selected drawing view. It
 * returns false and does nothing when no AbstractDrawingView is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PreViewZoomCenterCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView drawingView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (drawingView != null)
            {
                drawingView.OnZoom(VIEWSELECTOPTION.VIEWSELECT_ZOOM_CENTER);
                return true;
            }

            return false;
        }
    }
}
