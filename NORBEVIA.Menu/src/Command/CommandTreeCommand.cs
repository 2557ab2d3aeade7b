/*
 * Menu command that asks the menu manager, reached through the shared mediator instance, to show
 * the tree panel.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Command;

namespace NORBEVIA.UIProcess.Command
{
    public class CommandTreeCommand : AbstractMenuCommand
    { 
    public CommandTreeCommand() 
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            NORBEVIA.UICommandPre.PreCommandMediator.INSTANCE.MenuManager.Manager.ShowPanel(PANELTYPE.TREE);
            // Returns true on every run, since nothing here can fail or be declined.
            return true;
        }
    }
}
