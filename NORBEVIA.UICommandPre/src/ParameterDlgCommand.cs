/*
 * Opens ParameterDlg: a new instance owned by the main form, registered with the dialog manager by
 * its Name, shown, then true.
 */
namespace NORBEVIA.UICommandPre
{
    public class ParameterDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.ParameterDlg dlg = new NORBEVIA.UIProcess.Dialog.ParameterDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
	}
}
