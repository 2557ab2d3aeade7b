/*
 * Menu command that only sets the "preUnselSingle" toggle and always returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class UnselectSingleCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preUnselSingle");                     
            return true;
        }
    }
}
