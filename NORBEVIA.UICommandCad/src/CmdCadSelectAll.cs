/*
 * When the selected view is a drawing view, sends it the CAD command "AI_SELALL". Otherwise it
 * does nothing. Run returns true in both cases.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdCadSelectAll : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("AI_SELALL"));
            }
            return true;
        }
    }
}
