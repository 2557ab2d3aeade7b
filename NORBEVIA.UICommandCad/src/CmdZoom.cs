/*
 * Menu commands that zoom the active drawing. Each Run gets the selected view from the
 * CadCommandMediator singleton's view manager and casts it to AbstractDrawingView. If the cast
 * succeeds, it calls OnZoom with one fixed VIEWSELECTOPTION, or with no argument in CmdZoom. No
 * state is kept between runs, so each run acts on whichever view is selected at that moment. Every
 * Run returns true, whether or not a zoom happened.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdZoom : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            // The as cast gives null both when no view is selected and when the selected view is
            // not a drawing view, so this one check covers both cases.
            if (view != null)
            {
                // The overload with no argument is used, unlike the option-based zoom commands
                // below.
                view.OnZoom();
            }
            // True is returned even when nothing was zoomed, so a caller cannot tell from the
            // result whether the view changed.
            return true;
        }
    }

    public class CmdZoomPrevious : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            // The view is looked up fresh on every run rather than cached, so switching tabs
            // between runs zooms the newly selected view.
            if (view != null)
            {
                // ZOOM_PRE goes back to the previous view extents kept by the drawing view. The drawing
                // view's OnZoom knows the options by the names EXTENTS (previous), LAST (scale),
                // EXTENDS (window), IN (all), OUT (extents), WINDOW (zoom in) and CENTER (zoom out).
                view.OnZoom(VIEWSELECTOPTION.EXTENTS);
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
                // The option each command sends is fixed only at this call, so editing the enum
                // value changes what this menu entry does.
                view.OnZoom(VIEWSELECTOPTION.EXTENDS);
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

            // It still reports success like the other zoom commands, so callers see no difference
            // from a working zoom.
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
                // The enum member here does not follow the class name, so keep the value as it is
                // when renaming either one.
                view.OnZoom(VIEWSELECTOPTION.LAST);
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
                // The member passed here is WINDOW, not IN, so CmdZoomIn and CmdZoomAll send
                // different options despite their names.
                view.OnZoom(VIEWSELECTOPTION.WINDOW);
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
                // The member passed here is CENTER, while CmdZoomCenter sends ZOOM_CENTER, so
                // these two commands send different options.
                view.OnZoom(VIEWSELECTOPTION.CENTER);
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
                // The member passed here is IN, while CmdZoomIn sends WINDOW.
                view.OnZoom(VIEWSELECTOPTION.IN);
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
                view.OnZoom(VIEWSELECTOPTION.OUT);
            }

            return true;
        }
    }
}
