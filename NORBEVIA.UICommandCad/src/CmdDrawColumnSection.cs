/*
 * Declares three column menu commands, for regular sections, irregular sections and connections.
 * Each Run returns true at once without touching the selected view or any shared setting.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawColumnRegularSection : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawColumnIrregularSection : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawColumnConnection : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
