/*
 * Opens print preview through the shared print commands object only when a drawing view is
 * selected. The view acts only as a gate and is not passed along.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UICommandCad
{
    public class CmdFilePrintPreview : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                PrintManage_Commands.INSTANCE.PrintPreview();
            }

            return true;
        }
    }
}
