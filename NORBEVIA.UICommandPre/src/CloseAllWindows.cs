/*
 * Menu command that asks the view manager to close every open window, then reports success.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class CloseAllWindows : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.CloseAllWindows();

            return true;
        }
    }
}
