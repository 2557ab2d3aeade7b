/*
 * Opens SymbolStyleDlg: a new instance, owned by the main form, registered with the dialog manager
 * and shown.
 */
namespace NORBEVIA.UICommandPre
{
    public class SymbolSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.SymbolStyleDlg dlg = new NORBEVIA.UIProcess.Dialog.SymbolStyleDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
