/*
 * Sends the CAD command "DSVIEWER" to the selected view when it is a drawing view, and otherwise
 * does nothing. Run returns true in both cases.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDsViewer : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("DSVIEWER"));
            }

            return true;
        }
    }
}
