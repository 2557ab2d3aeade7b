/*
 * Menu command that shows the drawing tree panel through the mediator's menu manager, the same way
 * the tree command does.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Command
{
    public class DrawingTreeCommand :AbstractMenuCommand
    {
    public DrawingTreeCommand() 
        {
            // Starts unchecked and enabled.
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            NORBEVIA.UICommandPre.PreCommandMediator.INSTANCE.MenuManager.Manager.ShowPanel(PANELTYPE.DRAWTREE);

            return true;
        }
    }
}
