/*
 * Shows BugReportDlg owned by the main form through the parameterless ShowDialog, skipping the
 * dialog manager registration used elsewhere, and returns true after ShowDialog returns.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using NORBEVIA.BugTrackingMail;
using NORBEVIA.CommonTool;

namespace NORBEVIA.UICommandPre
{
    public class SendBugReportCommand : AbstractMenuCommand
    {
        #region Overwrite Function
        public override bool Run()
        {
            BugReportDlg dlg = new BugReportDlg();
            dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

            dlg.ShowDialog();

            
            return true;
        }


        #endregion
    }
}
