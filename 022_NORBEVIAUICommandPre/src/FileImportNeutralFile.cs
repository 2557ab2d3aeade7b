using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess;
using DBMS.AppDB.DataClass;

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
                dlg.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);
                // Runs after the modal import dialog closes, so menu states match what the import
                // left open.
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }

            return true;
        }


        #endregion
    }
}
