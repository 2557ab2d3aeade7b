/*
 * Three format commands each send one CAD command name to the selected drawing view: "FORMEDIT",
 * "LAYER" and "COLOR". With no selection, or a view that is not a drawing view, the call is
 * skipped. Run returns true regardless.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdFormatDrwLayoutSetting : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("FORMEDIT"));
            }
            return true;
        }
    }

    /// <summary>
    /// This command has no dedicated view method and only sends the "LAYER" name through
    /// OnCadCommand.
    /// </summary>
    public class CmdFormatLayerManager : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LAYER"));
            }
            return true;
        }
    }

    /// <summary>
    /// This sends "COLOR" to the view, while CmdCadColor's Run does nothing.
    /// </summary>
    public class CmdFormatDDColor : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("COLOR"));
            }
            return true;
        }
    }
}
