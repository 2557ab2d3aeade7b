using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;

namespace NORBEVIA.UICommandPre
{
    public class FileImportNeutralFile : AbstractMenuCommand
    {
        #region Overwrite Function

        public override bool Run()
        {
            // 열린 Project가 있을 경우 작업을 계속할 것인지 확인한다.
            bool isContinueWorkWhenCloseProject = PreCommandMediator.INSTANCE.Manager.IsContinueWorkWhenCloseProject();
            // Nothing is imported if the user declines to close the open project.
            if (isContinueWorkWhenCloseProject)
            {
                FileImportDlg2 dlg = new FileImportDlg2();
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, true);
                IUIManager manager = PreCommandMediator.INSTANCE.MenuManager.Manager;
                if (dlg.ShowDialog(manager) == DialogResult.OK)
                {
                    // As OpenProject does once a file is read: the views of the earlier model close,
                    // the model view shows the new one, and the floor and axis lists are filled.
                    manager.ClearUIAll();
                    manager.CreateView(0, TC._K("MODEL_VIEW"), true, DISPLAYTYPE._PREMODEL, null);
                    manager.PanelMgr.DecoratePanelTree(PANELTYPE.MODELFLOOR);
                    manager.PanelMgr.DecoratePanelTree(PANELTYPE.MODELAXIS);
                }
                // Runs after the modal import dialog closes, so menu states match what the import
                // left open.
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }

            return true;
        }


        #endregion
    }
}
