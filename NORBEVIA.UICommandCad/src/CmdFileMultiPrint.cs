/*
 * Starts multi-print through the shared print commands object, but only while a drawing view is
 * selected. The view is used as a gate and is not passed to MultiPrint.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileMultiPrint : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                PrintManage_Commands.INSTANCE.MultiPrint();
            }
            return true;
        }
    }
}
