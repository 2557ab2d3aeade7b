/*
 * Calls OnChange on the selected view if it is a drawing view. With no selection or another view
 * type nothing happens, and Run still returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdChange : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnChange();
            }
            return true;
        }
    }
}
