/*
 * Menu command that only sets the "preUnselWindow" toggle and always returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class UnselectWindowCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preUnselWindow");                     
            return true;
        }
    }
}
