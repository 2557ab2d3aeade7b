/*
 * Menu command that only sets the "preSelSingle" toggle and returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class SelectSingleCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preSelSingle");

            return true;
        }
    }
}
