/*
 * Menu command, created enabled and unchecked, that opens the automatic column rebar arrangement
 * dialog modally over the main form, unless the current design code is one of the two ACI 318
 * codes.
 */
using DBMS.AppDB.DataClass;

using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 기둥 > 철근정보 > (우클릭) 철근배근
    /// </summary>
    public class ModelColumnAutoArrangeRebarCommand : AbstractMenuCommand
    {
        public ModelColumnAutoArrangeRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            // Both ACI 318 codes stop the command with a message box and a false result; every
            // other design code goes on to the dialog.
            if (ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08 || ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_11)
            {
                System.Windows.Forms.MessageBox.Show("ACI Design Code is not supported.");
                return false;
            }

            IUIManager mngUI = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ArrangeRebarAutoColumnDlg dlg = new ArrangeRebarAutoColumnDlg();

            dlg.Owner = mngUI.MainForm;
            dlg.Initialize(mngUI.DialogMgr, dlg.Name, true);
            // This is a modal call: Run returns true only once the dialog closes, whatever the
            // user chose in it.
            dlg.ShowDialog(mngUI);

            return true;
        }

    }
}
