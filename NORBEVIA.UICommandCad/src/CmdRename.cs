/*
 * Three commands act on the selected view of any type, not only drawing views. One renames it
 * through a modal dialog, one closes it, and one saves through the manager. Each Run returns true.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandCad
{
    public class RenameCurrentView : AbstractMenuCommand
    {
        public override bool Run()
        {
            IUIManager umgr = CadCommandMediator.INSTANCE.MenuManager.Manager;
            AbstractView view = umgr.ViewMgr.SelectedView;

            // The dialog receives the view itself. Its ShowDialog result is ignored, so Run
            // returns true whether the user confirms or cancels.
            RenameViewDlg dlg = new RenameViewDlg(view);
            dlg.Owner = umgr.MainForm;
            dlg.Initialize(umgr.DialogMgr, dlg.Name, true);
            dlg.ShowDialog(umgr);

            return true;
        }
    }

    public class CloseCurrentView : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractView selView = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView;
            selView.Close();
            return true;
        }
    }

    public class SaveCurrentView : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractView selView = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView;
            // This uses SaveAsVDrawPro, the same manager call that CmdFileSave and CmdFileSaveAs
            // use.
            CadCommandMediator.INSTANCE.MenuManager.Manager.SaveAsVDrawPro();
            return true;
        }
    }
}
