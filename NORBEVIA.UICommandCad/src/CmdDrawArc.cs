/*
 * Forwards the ARC command to the selected drawing view. The as cast gives null when no view is
 * selected or the view is of another type, so nothing is sent.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawArc : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("ARC"));
            }
            return true;
        }
    }
}
