/*
 * Shows ProtectionDialog owned by the main form using the parameterless ShowDialog, without
 * registering it with the dialog manager as the other dialog commands do.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.CommonTool;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandPre
{
    public class RegProtectionKeyCommand : AbstractMenuCommand
    {
        #region Overwrite Function

        public override bool Run()
        {
            NORBEVIA.UIProcess.Base.ProtectionDialog dlg = new ProtectionDialog();
            dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

            dlg.ShowDialog();

            return true;
        }

        #endregion
    }
}
