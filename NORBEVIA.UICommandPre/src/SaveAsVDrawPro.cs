/*
 * Hands the work to the UI manager's SaveAsVDrawPro and returns true; no result from that call is
 * checked.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using DataConverter;

namespace NORBEVIA.UICommandPre
{
    public class SaveAsVDrawPro : AbstractMenuCommand
    {
        #region Overwrite Function

        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.SaveAsVDrawPro();
            return true;
        }


        #endregion
    }
}
