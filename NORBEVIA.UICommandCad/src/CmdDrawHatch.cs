/*
 * Sends the command name BHATCH to the selected drawing view. Without such a view nothing happens,
 * and Run still returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawHatch : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("BHATCH"));
            }
            return true;
        }
    }
}
