/*
 * Four print menu commands that act only when the selected view is an AbstractDrawingView; for any
 * other view, or none, they do nothing. All work goes to the PrintManage_Commands singleton. Every
 * Run returns true whether or not printing happened.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class PrintCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            // The as-cast yields null for a view of another type, and that null is what the check
            // below tests.
            AbstractDrawingView sView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (sView != null)
            {
                PrintManage_Commands.INSTANCE.Print( sView );

            }


            return true;
        }
    }
    public class PrintPreviewCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView sView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (sView != null)
            {
                // PrintPreview takes no view and reads the selection again itself. This check
                // keeps its direct cast valid.
                PrintManage_Commands.INSTANCE.PrintPreview();

            }

            return true;
        }
    }
    public class PrintSetupCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView sView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (sView != null)      	
            {	
                PrintManage_Commands.INSTANCE.PrintSetup();
            }
            return true;                 
        }
    }
    public class MultiPrintCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView sView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

            if (sView != null)      	
            {	
                PrintManage_Commands.INSTANCE.MultiPrint() ;
            }
            return true;                 
        }
    }
}
