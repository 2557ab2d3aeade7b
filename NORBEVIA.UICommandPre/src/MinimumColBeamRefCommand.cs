/*
 * Opens a new modal dialog on every run, owned by the main window and registered with the dialog
 * manager under its own Name before ShowDialog. The command returns true whatever the user does in
 * it.
 */
using System.Windows.Forms;
using DBMS.AppDB;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class MinimumColBeamRefCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            MinimumColBeamRefDlg dlgMinimumColBeamRef = new MinimumColBeamRefDlg();

            dlgMinimumColBeamRef.Owner = uiMgr.MainForm;
            dlgMinimumColBeamRef.Initialize(uiMgr.DialogMgr, dlgMinimumColBeamRef.Name, true);
            dlgMinimumColBeamRef.ShowDialog( uiMgr );

            return true;
        }
    }
}
