/*
 * Opens AutoGroupColumnDlg in the same order as the other auto-group commands: create a new
 * instance, make the main form its owner, register it with the dialog manager, show it.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 기둥부재 그룹을 자동으로 조정하는 대화상자 호출 명령
    /// </summary>
    public class AutoGroupColumnDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
    {

        #region Overwrite Function

        public override bool Run()
        {
            NORBEVIA.UIProcess.Dialog.AutoGroupColumnDlg dlg = new NORBEVIA.UIProcess.Dialog.AutoGroupColumnDlg();

            dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

            // The dialog's own Name is passed as the name it is registered under.
            dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
            dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

            return true;
        }

        #endregion
    }
}
