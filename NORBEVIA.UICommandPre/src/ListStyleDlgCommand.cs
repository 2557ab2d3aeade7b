/*
 * Opens ListStyleDlg for table styles. The dialog is created, given the main form as owner,
 * registered with the dialog manager by its Name and shown, and Run returns true once ShowDialog
 * returns.
 */
using System.Collections.Generic;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// List(표)스타일을 설정할 수 있는 창을 메뉴 Command에서 호출한다.
    /// </summary>
    public class ListStyleDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.ListStyleDlg dlg = new NORBEVIA.UIProcess.Dialog.ListStyleDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);
			
			return true;
		}

		#endregion
    }
}
