/*
 * Shows the modal dialog for automatic brace rebar arrangement. If the current design code is ACI
 * 318-08 or ACI 318-11, it shows a message that ACI is not supported and returns false. Otherwise
 * the dialog is owned by the main form and initialized with the UI manager's dialog manager before
 * it is shown.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    public class ModelBraceAutoArrangeRebarCommand : AbstractMenuCommand
    {
        public ModelBraceAutoArrangeRebarCommand()
		{
            _isChecked = false;
            _isEnabled = true;
		}

        public override bool Run()
        {
            // This check runs before any dialog is created, so no dialog is built for an
            // unsupported code.
            if (DBMS.AppDB.DataClass.ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08 ||
            DBMS.AppDB.DataClass.ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_11)
            {
                MessageBox.Show("ACI Design Code is not supported.");
                return false;
            }
            IUIManager manager = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ArrangeRebarAutoBraceDlg dlg = new ArrangeRebarAutoBraceDlg();
            dlg.Owner = manager.MainForm;
            dlg.Initialize(manager.DialogMgr, dlg.Name, true);
            dlg.ShowDialog(manager);
			return true;
		}
    }
}
