/*
 * Menu command whose Run does no work and returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
