/*
 * Rejects two design codes with a message and returns false; for any other code, builds the
 * automatic wall rebar dialog, sets the main form as its owner, registers it with the dialog
 * manager and shows it.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;
using DBMS.AppDB;
using DBMS.AppDB.DataClass ;
using DBMS.AppDB.DataClass.Settings;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource ;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Opens the automatic wall rebar arrangement dialog for supported design codes.
    /// </summary>
    public class ModelWallAutoArrangeRebarCommand : AbstractMenuCommand
    {
        public ModelWallAutoArrangeRebarCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;

        }
        public override bool Run()
        {
            // These two design codes are rejected before the dialog is created; Run returns false.
            if (ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008
                || ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08)
            {
                // The code's enum name is joined to fixed English text, not a resource string.
                MessageBox.Show(ParaManager.Instance.CurrentDesignCode + " Design Code is not supported.");
                return false;
            }
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ArrangeRebarAutoWallDlg dlgAutoWall = new ArrangeRebarAutoWallDlg();
            // The owner is set before Initialize and ShowDialog so the dialog stays above the main
            // form.
            dlgAutoWall.Owner = uiMgr.MainForm;
            dlgAutoWall.Initialize(uiMgr.DialogMgr, dlgAutoWall.Name, true);
            // The dialog's result is ignored: Run returns true however the dialog closes.
            dlgAutoWall.ShowDialog(uiMgr);
            return true;
        }
    }

}
