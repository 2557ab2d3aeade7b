/*
 * Menu command, created enabled and unchecked, that opens the method-based beam rebar arrangement
 * dialog modally, owned by the main form.
 */
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 보 정보 > 철근정보 > (우클릭) 철근배근(방식) - 방식별 배근
    /// </summary>
    public class ModelBeamMethodArrangeRebarCommand : AbstractMenuCommand
    {
        public ModelBeamMethodArrangeRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            IUIManager mngUI = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ArrangeRebarMethodBeamDlg dlg = new ArrangeRebarMethodBeamDlg();

            dlg.Owner = mngUI.MainForm;
            // The dialog receives the dialog manager and its own Name before it is shown.
            dlg.Initialize(mngUI.DialogMgr, dlg.Name, true);
            // Blocks until the dialog closes, then Run returns true whatever the dialog result.
            dlg.ShowDialog(mngUI);

            return true;
        }
    }
}
