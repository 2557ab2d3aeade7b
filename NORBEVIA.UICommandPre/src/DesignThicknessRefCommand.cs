/*
 * Opens a new modal dialog on every run. It is owned by the main window and registered with the
 * dialog manager under its own Name before ShowDialog, and the command always reports success.
 */
using System.Windows.Forms;
using DBMS.AppDB;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class DesignThicknessRefCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            DesignThicknessRefDlg dlgDesignThickness = new DesignThicknessRefDlg();

            dlgDesignThickness.Owner = uiMgr.MainForm;
            dlgDesignThickness.Initialize(uiMgr.DialogMgr, dlgDesignThickness.Name, true);
            dlgDesignThickness.ShowDialog( uiMgr );

            return true;
        }
    }
}
