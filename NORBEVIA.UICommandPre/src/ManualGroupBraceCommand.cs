/*
 * Opens a manual grouping control in brace drawing mode and shows it in the main UI's panel
 * manager as a pre-menu panel with a localized title.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;

namespace NORBEVIA.UICommandPre
{
    public class ManualGroupBraceCommand : AbstractMenuCommand
    {
		public override bool Run()
        {
			ManualGroupCtrl_Beam main = new ManualGroupCtrl_Beam((int)DBMS.AppDB.AppCommon.DRAW_MODE.BRACE);
			// The control gets the same panel manager that decorates it on the next line.
			main.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
			PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel(main, TC._K("MANUAL_GROUPING(BRACE)"));
			return true;
		}
    }
}
