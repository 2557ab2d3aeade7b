/*
 * Declares four wall menu commands: regular, irregular, opening and retaining wall. Each Run
 * method returns true immediately without reading the selected view or sending any CAD command.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawWallRegular : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawWallIrregular : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawWallOpening : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawWallRetainingWall : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
