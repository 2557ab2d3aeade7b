/*
 * Sends BLOCK to the currently selected drawing view, and does nothing when that selection is null
 * or not a drawing view. Run returns true either way.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawBlock : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("BLOCK"));
            }
            return true;
        }
    }
}
