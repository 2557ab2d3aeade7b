/*
 * Declares four footing menu commands: isolated, continuous, composite and mat. Their Run methods
 * return true at once. None looks up the selected view, sends a CAD command or changes ParaManager
 * settings.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawFootingIsolated : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawFootingContinuous : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawFootingComposite : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
    public class CmdDrawFootingMat : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
