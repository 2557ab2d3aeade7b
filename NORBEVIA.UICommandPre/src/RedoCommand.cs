/*
 * Redoes one step. When the selected view is in pre mode, DBManager redoes a single step;
 * otherwise the view redoes its own. Command states are refreshed afterwards in both cases.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class RedoCommand : AbstractMenuCommand
    {
        #region Overwrite Function
        public override bool Run()
        {
            if (PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.IsPreMode)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.Redo(1);
            }
            else
            {
                PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.Redo();
            }
            PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();

            return true;
        }

        #endregion
    }
}
