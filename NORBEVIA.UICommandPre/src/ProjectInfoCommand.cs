/*
 * Shows ProjectInfoDlg. The UI manager is read from the mediator once into uiMgr and reused for
 * the owner, the registration and ShowDialog, where the sibling commands look it up each time.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess;
using DBMS.AppDB.DataClass;
using DataConverter;
using static NORBEVIA.UIProcess.Base.UpdateMDManager;

namespace NORBEVIA.UICommandPre
{
    public class ProjectInfoCommand : AbstractMenuCommand
    {
        #region Overwrite Function

        public override bool Run()
        {
            IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
            ProjectInfoDlg dlg = new ProjectInfoDlg();
            dlg.Owner = uiMgr.MainForm;
            dlg.Initialize(uiMgr.DialogMgr,dlg.Name,true);
            dlg.ShowDialog(uiMgr);
            return true;
        }

        #endregion
    }
}
