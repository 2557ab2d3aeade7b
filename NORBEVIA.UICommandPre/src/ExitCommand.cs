/*
 * Asks the main form to close. Because Form.Close raises FormClosing, handlers there can still
 * cancel the close, yet Run returns true either way.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 프로그램을 종료를 위한 Command Class
    /// </summary>
    public class ExitCommand : AbstractMenuCommand
    {
        #region Overwrite Function

            public override bool Run()
            {
                PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm.Close();
                return true;
            }
        
        #endregion
    }
}
