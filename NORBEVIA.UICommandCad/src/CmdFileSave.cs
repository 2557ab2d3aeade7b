/*
 * Saves through the manager's SaveAsVDrawPro when a view is selected and it is not in pre mode.
 * The && short-circuit keeps IsPreMode from being read on a null view.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileSave : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView != null
                && !CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.IsPreMode)
            {
                CadCommandMediator.INSTANCE.MenuManager.Manager.SaveAsVDrawPro();
            }
            return true;
        }
    }
}
