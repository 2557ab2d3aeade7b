/*
 * Menu command that only sets the "preSelWindow" toggle and returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class SelectWindowCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preSelWindow");

            return true;
        }
    }
}
