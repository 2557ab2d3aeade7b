/*
 * Calls OnLTScale on the selected view when it is a drawing view. No selection or another view
 * type skips the call, and Run still returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdLTScale : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnLTScale();
            }
            return true;
        }
    }
}
