/*
 * Keeps a single wall rebar dialog. If the dialog manager already holds ModRebarWallDlg, that
 * dialog is retargeted at the selected view. Otherwise a new one is created, owned, registered and
 * shown modelessly with Show.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 벽부재 배근 수정 대화상자를 띄운다.
    /// </summary>
    public class ModRebarWallDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
    {

        public override bool Run()
        {
            AbstractDialog dlg = null;
            // Both branches pass -1 and the selected view's ViewKey, so a view must be selected
            // before this command runs.
            if (PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr.GetExistingDlg("ModRebarWallDlg", ref dlg) == false)
            {
                dlg = new NORBEVIA.UIProcess.Dialog.ModRebarWallDlg(-1, PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.ViewKey);
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

                dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
                dlg.Show();
            }
            else
            {
                dlg.SetEntityKey(-1, PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.ViewKey);
            }

            return true;
        }
    }
}
