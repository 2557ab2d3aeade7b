/*
 * Starts GUIDEMAP in the selected drawing view. Without such a view, Run changes nothing and
 * returns true.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawGuideMap : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // Reset before dispatch, so the flag is already false when OnCadCommand runs.
                ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode = false;
                view.OnCadCommand(new CadCmdEventArgs("GUIDEMAP"));
            }
            return true;
        }
    }
}
