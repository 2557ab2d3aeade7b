/*
 * Opens RebarSpliceMethodDlg with the same steps as the other dialog commands: a new instance per
 * run, the main form as owner, registration with the dialog manager, then display through the UI
 * manager.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 폐합 Method의 표시 유무를 설정하는 대화상자 호출 명령 
    /// </summary>
    public class ModelRebarSpliceMethodCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.RebarSpliceMethodDlg dlg = new NORBEVIA.UIProcess.Dialog.RebarSpliceMethodDlg();

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
