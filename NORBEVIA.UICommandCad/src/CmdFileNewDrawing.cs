/*
 * Shows a modal new-drawing dialog owned by the main form. Only when it closes with OK does it
 * rebuild the panel tree for the plan panel type. Run returns true whatever the dialog result.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using System.Windows.Forms;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileNewDrawing : AbstractMenuCommand
    {
        public override bool Run()
        {
            NewDrawingDlg newdlg = new NewDrawingDlg();
            newdlg.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            // The dialog is initialized with the dialog manager and its own Name before it is
            // shown. It passes false here, where RenameCurrentView passes true.
            newdlg.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, newdlg.Name, false);
            if(newdlg.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager)==DialogResult.OK)
            {
                CadCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePanelTree(PANELTYPE.PNLTREE_PLAN);
            }
            return true;
        }
    }
}
