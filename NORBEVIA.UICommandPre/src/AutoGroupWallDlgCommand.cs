/*
 * Menu command that creates AutoGroupWallDlg anew on every run, sets the main form as owner,
 * registers it with the dialog manager and shows it.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 벽부재 그룹을 자동으로 조정하는 대화상자 호출 명령
    /// </summary>
    public class AutoGroupWallDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{

		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.AutoGroupWallDlg dlg = new NORBEVIA.UIProcess.Dialog.AutoGroupWallDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			// The dialog's result is not checked.
			return true;
		}

		#endregion
    }
}
