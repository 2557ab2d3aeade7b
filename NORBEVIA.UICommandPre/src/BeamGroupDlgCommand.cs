/*
 * Shows BeamGroupDlg built with argument 0, using the usual create, own, register and show order;
 * BeamGroupModifyDlgCommand opens the same dialog type with 1.
 */
namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 보부재 그룹을 전체 표시한다.
    /// </summary>
    public class BeamGroupDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{
		#region Overwrite Function

		public override bool Run()
		{
			NORBEVIA.UIProcess.Dialog.BeamGroupDlg dlg = new NORBEVIA.UIProcess.Dialog.BeamGroupDlg(0);

			dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

			dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
			dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);

			return true;
		}

		#endregion
    }
}
