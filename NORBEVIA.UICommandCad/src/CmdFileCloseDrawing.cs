using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileCloseDrawing : AbstractMenuCommand
    {        
        public override bool Run()
        {
            // Does nothing if no view is selected.
            CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView?.Close();      
            return true;
        }
    }
}
