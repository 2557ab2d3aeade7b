/*
 * Opens GeneralNotesDlg, which is created new on every run, owned by the main form, registered
 * with the dialog manager by its Name and shown via the UI manager. Run then returns true.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 일반주기를 설정할 수 있는 창을 메뉴 Command에서 호출한다.
    /// </summary>
    public class GeneralNotesDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.GeneralNotesDlg dlg = new NORBEVIA.UIProcess.Dialog.GeneralNotesDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
