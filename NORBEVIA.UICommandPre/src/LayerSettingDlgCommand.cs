/*
 * Shows LayerSettingDlg. It is built fresh on each run, owned by the main form and registered with
 * the dialog manager under the dialog's Name before it is displayed through the UI manager.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Layer Set을 화면에 보여준다.
    /// </summary>
    public class LayerSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.LayerSettingDlg dlg = new NORBEVIA.UIProcess.Dialog.LayerSettingDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
