/*
 * Sends the command name DLINE to the selected drawing view. With no drawing view selected,
 * nothing is sent and true is returned.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawMultiLine : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("DLINE"));
            }
            return true;
        }
    }
}
