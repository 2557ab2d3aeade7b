/*
 * Opens a new modal dialog on every run, owned by the main window and registered with the dialog
 * manager under its own Name before ShowDialog. The command always returns true.
 */
using System.Windows.Forms;
using DBMS.AppDB;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class TableRebarRefCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            TableRebarRefDlg dlgTableRebarRef = new TableRebarRefDlg();

            dlgTableRebarRef.Owner = uiMgr.MainForm;
            dlgTableRebarRef.Initialize(uiMgr.DialogMgr, dlgTableRebarRef.Name, true);
            dlgTableRebarRef.ShowDialog( uiMgr );

            return true;
        }
    }
}
