/*
 * Opens the member query dialog modelessly. If the dialog manager already holds one under the key
 * "QueryMemberDlg", that one is shown again instead of building another.
 */
using System.Windows.Forms;
using DBMS.AppDB;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;
using DBMS.AppDB.DataClass;
using NORBEVIA.UIProcess.Dialog ;
using NORBEVIA.Resource;
using System.Runtime.Remoting.Messaging;

namespace NORBEVIA.UICommandPre
{
    public class QueryMemberCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDialog pDlg = null;

            if(!PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr.GetExistingDlg("QueryMemberDlg", ref pDlg))
            {
                IUIManager uiMgr = PreCommandMediator.INSTANCE.MenuManager.Manager;
                QueryMemberDlg dlgQueryMember = new QueryMemberDlg();

                dlgQueryMember.Owner = uiMgr.MainForm;
                dlgQueryMember.Initialize(uiMgr.DialogMgr, dlgQueryMember.Name, true);
                // Show rather than ShowDialog, so Run returns true at once while the dialog stays
                // open beside the main window.
                dlgQueryMember.Show();
            }
            else
            {
                pDlg.Show( );
            }

            return true;
        }
    }
}
