/*
 * Sends the POINT command to the selected view if it is a drawing view, and otherwise does
 * nothing.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    /// <summary>
    /// Menu command that starts point drawing ("POINT").
    /// </summary>
    public class CmdDrawPoint : AbstractMenuCommand
    {
        public override bool Run()
        {
            // The as-cast gives null for any other kind of view.
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("POINT"));
            }
            // Returns true even when nothing was sent.
            return true;
        }
    }
}
