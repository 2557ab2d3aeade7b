/*
 * Sends RECTANGLE through OnCadCommand of the selected drawing view. A null or non-drawing
 * selection is skipped silently, and Run reports true in both cases.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawRectangle : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("RECTANGLE"));
            }
            return true;
        }
    }
}
