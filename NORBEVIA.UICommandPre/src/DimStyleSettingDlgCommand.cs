/*
 * Opens DimensionStyleDlg. The dialog is created anew on each run, owned by the main form so it
 * stays above it, registered with the dialog manager and then shown through the UI manager.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    ///  Dimension Style Dialog을 화면에 보여준다.
    /// </summary>
    public class DimStyleSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.DimensionStyleDlg dlg = new NORBEVIA.UIProcess.Dialog.DimensionStyleDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
