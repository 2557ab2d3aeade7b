/*
 * Opens the same BeamGroupDlg as BeamGroupDlgCommand but constructs it with 1 instead of 0.
 * Ownership by the main form, registration with the dialog manager and display follow the same
 * steps.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Beam Group Modify ToolBar Command 클래스
    /// </summary>
    public class BeamGroupModifyDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.BeamGroupDlg dlg = new NORBEVIA.UIProcess.Dialog.BeamGroupDlg(1);

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}
		#endregion
	}
}
