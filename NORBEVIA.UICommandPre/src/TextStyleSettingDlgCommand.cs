/*
 * Opens TextStyleDlg: a new instance on each run, owned by the main form, registered with the
 * dialog manager under its Name and shown through the UI manager.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// TextStyleSettingDlgCommand을 화면에 보여준다.
    /// </summary>
    public class TextStyleSettingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.TextStyleDlg dlg = new NORBEVIA.UIProcess.Dialog.TextStyleDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}
    }


   
}
