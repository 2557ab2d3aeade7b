/*
 * Three view commands pass work to the selected drawing view: OnRedraw, OnRegen, and OnPan with
 * true. Each one skips the call when the selected view is absent or not an AbstractDrawingView,
 * and returns true either way.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdRedraw : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnRedraw();
            }

            return true;
        }
    }

    public class CmdRegen : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnRegen();
            }

            return true;
        }
    }

    public class CmdPan : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // This is the only OnPan call in this code, and it always passes true.
                view.OnPan(true);
            }
            return true;
        }
    }
}
