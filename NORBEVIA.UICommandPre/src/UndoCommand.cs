/*
 * Undoes one step. When the selected view is in pre mode, DBManager undoes a single step;
 * otherwise the view undoes its own. Command states are refreshed afterwards in both cases.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class UndoCommand : AbstractMenuCommand
    {
        #region Overwrite Function
        public override bool Run()
        {
            if (PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.IsPreMode)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.Undo(1);
            }
            else
            {
                PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.Undo();
            }
            PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();

            return true;
        }
        #endregion
    }
}
