/*
 * Opens HatchSettingDlg through the usual steps: create, set the main form as owner, register with
 * the dialog manager, show.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Hatch Style Setting Command을 화면에 보여준다.
    /// </summary>
    public class HatchStyleSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.HatchSettingDlg dlg = new NORBEVIA.UIProcess.Dialog.HatchSettingDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			// Unlike the sibling commands, the result comes from the base class Run rather than a
			// literal true.
			return base.Run();
		}

		#endregion
    }
}
