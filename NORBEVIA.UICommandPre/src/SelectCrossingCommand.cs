/*
 * Menu command that only sets the "preSelCrossing" toggle and returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class SelectCrossingCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.SetTogglePreSelectCommands("preSelCrossing");

            return true;
        }
    }
}
