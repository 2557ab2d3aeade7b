/*
 * Opens SlabStyleDlg through the usual create, own, register and show steps.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 슬래브 스타일을 설정할 수 있는 창을 메뉴 Command에서 호출한다.
    /// </summary>
    public class SlabStyleDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.SlabStyleDlg dlg = new NORBEVIA.UIProcess.Dialog.SlabStyleDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			// Initialize gets false as its third argument here, where the other dialog commands
			// pass true.
			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, false);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
