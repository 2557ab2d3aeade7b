/*
 * Opens UIStyleSettingDlg for screen settings. It is created, owned by the main form and
 * registered like the other dialogs, but shown with Show, so Run returns true while the dialog
 * stays open.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 화면 설정 다이얼루그를 호출하기 위한 Command Class
    /// </summary>
    public class SettingUIStyleCommand : AbstractMenuCommand
    {
        #region Overwrite Function

        public override bool Run()
        {
            UIStyleSettingDlg uiStlDlg = new UIStyleSettingDlg();

            uiStlDlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

            uiStlDlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, uiStlDlg.Name, true);
            uiStlDlg.Show();

            return true;
        }

        #endregion
    }
}
