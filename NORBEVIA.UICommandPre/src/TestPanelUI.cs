/*
 * Test command that builds an UpdateMDEventArgs with D_UIUPDATE.RECEIVE_COMMAND, the target "ALL"
 * and null as its third argument, and passes it to the UI manager's NotifyUpdateMD.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using static NORBEVIA.UIProcess.Base.UpdateMDManager;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// UI 실행 여부 테스트
    /// </summary>
    public class TestPanelUI : AbstractMenuCommand
    {
        #region Overwrite Function
        public override bool Run()
        {
            UpdateMDEventArgs e = new UpdateMDEventArgs(D_UIUPDATE.RECEIVE_COMMAND, "ALL", null);
            PreCommandMediator.INSTANCE.MenuManager.Manager.NotifyUpdateMD(e);
            return true;
        }

        #endregion
    }
}
