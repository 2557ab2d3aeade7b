/*
 * Menu command that only sets the "preUnselCrossing" toggle and always returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class UnselectCrossingCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preUnselCrossing");                     
            return true;
        }
    }
}
