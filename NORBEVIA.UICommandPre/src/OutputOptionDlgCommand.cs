/*
 * Opens OutputOptionDlg as a new instance owned by the main form, registers it with the dialog
 * manager under its Name, shows it and returns true.
 */
namespace NORBEVIA.UICommandPre
{
    public class OutputOptionDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.OutputOptionDlg dlg = new NORBEVIA.UIProcess.Dialog.OutputOptionDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
