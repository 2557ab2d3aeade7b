/*
 * Menu command, created enabled and unchecked, whose Run does nothing else and returns false.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class ModelBeamModifyRebarCommand : AbstractMenuCommand
    {
        public ModelBeamModifyRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            return false;
        }
    }
}
