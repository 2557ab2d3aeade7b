using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdZoom : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // The overload with no argument is used, unlike the option-based zoom commands
                // below.
                view.OnZoom();
            }
            return true;
        }
    }

    public class CmdZoomPrevious : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // ZOOM_PRE goes back to the previous view extents kept by the drawing view.
                view.OnZoom(VIEWSELECTOPTION.ZOOM_PRE);
            }

            return true;
        }
    }

    public class CmdZoomWindow : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_WINDOW);
            }

            return true;
        }
    }

    public class CmdZoomDynamic : AbstractMenuCommand
    {
        public override bool Run()
        {
            // view is fetched but never used, so this command has no effect.
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            return true;
        }
    }

    public class CmdZoomScale : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_SCALE);
            }

            return true;
        }
    }

    public class CmdZoomCenter : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_CENTER);
            }

            return true;
        }
    }

    public class CmdZoomIn : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_IN);
            }

            return true;
        }
    }

    public class CmdZoomOut : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_OUT);
            }

            return true;
        }
    }

    public class CmdZoomAll : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnZoom(VIEWSELECTOPTION.ZOOM_ALL);
            }

            return true;
        }
    }

    public class CmdZoomExtents : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // Every zoom variant quietly does nothing when the selected view is not a drawing
                // view.
                view.OnZoom(VIEWSELECTOPTION.ZOOM_EXTENTS);
            }

            return true;
        }
    }
}
