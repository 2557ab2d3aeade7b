/*
 * Declares five beam menu commands: section, tapered, corbel bracket, connection and sleeve. Each
 * Run method does no work and returns true. Unlike the drawing commands, none of them reads the
 * selected view or sends it a command.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawBeamSection : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawBeamTapered : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawBeamCorbelBracket : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawBeamConnection : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawBeamSleeve : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
