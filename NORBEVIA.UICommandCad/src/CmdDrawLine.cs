/*
 * Forwards LINE to the selected drawing view's OnCadCommand. When the selected view is absent or
 * of another type, the command is dropped and Run returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawLine : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LINE"));
            }
            return true;
        }
    }
}
