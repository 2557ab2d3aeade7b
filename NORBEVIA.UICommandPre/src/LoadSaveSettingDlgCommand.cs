/*
 * Opens LoadSaveSettingDlg for the drawing load and save settings. A new instance is owned by the
 * main form, registered with the dialog manager and shown through the UI manager.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 도면 Load & Save Setting
    /// </summary>
    public class LoadSaveSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.LoadSaveSettingDlg dlg = new NORBEVIA.UIProcess.Dialog.LoadSaveSettingDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
