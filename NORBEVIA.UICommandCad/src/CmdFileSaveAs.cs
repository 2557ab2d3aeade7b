/*
 * Uses the same conditions and the same SaveAsVDrawPro call as CmdFileSave, so the two entries
 * behave the same here. Run returns true whether or not anything was saved.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileSaveAs : AbstractMenuCommand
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
