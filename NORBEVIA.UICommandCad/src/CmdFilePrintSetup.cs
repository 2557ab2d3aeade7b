/*
 * Opens print setup through the shared print commands object only while a drawing view is
 * selected. The view itself is not passed to PrintSetup.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UICommandCad
{
    public class CmdFilePrintSetup : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                PrintManage_Commands.INSTANCE.PrintSetup();
            }
            return true;
        }
    }
}
