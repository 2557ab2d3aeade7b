/*
 * Sends PLINE to the selected drawing view. The null check after the as cast skips the call when
 * no drawing view is selected, and Run returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawPolyLine : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("PLINE"));
            }
            return true;
        }
    }
}
