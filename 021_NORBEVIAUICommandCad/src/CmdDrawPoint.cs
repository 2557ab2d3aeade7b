using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    /// <summary>
    /// Menu command that starts point drawing; its key is mixed case "Point", unlike the upper-case
    /// keys used elsewhere.
    /// </summary>
    public class CmdDrawPoint : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("Point"));
            }
            return true;
        }
    }
}
