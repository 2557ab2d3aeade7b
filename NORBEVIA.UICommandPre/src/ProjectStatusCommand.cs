/*
 * Opens a new modal dialog on every run, owned by the main window and registered with the dialog
 * manager under its own Name before ShowDialog. The command always reports success.
 */
using System.Windows.Forms;
using DBMS.AppDB;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class ProjectStatusCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ProjectStatusDlg dlgProjectStatus = new ProjectStatusDlg();

            dlgProjectStatus.Owner  = uiMgr.MainForm;
            dlgProjectStatus.Initialize( uiMgr.DialogMgr , dlgProjectStatus.Name , true );
            dlgProjectStatus.ShowDialog( uiMgr );

            return true;
        }
    }
}
