/*
 * Prints through the shared print commands object and passes the selected drawing view to Print.
 * Nothing happens when no drawing view is selected.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UICommandCad
{
    public class CmdFilePrint : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                PrintManage_Commands.INSTANCE.Print(view);
            }
            return true;
        }
    }
}
