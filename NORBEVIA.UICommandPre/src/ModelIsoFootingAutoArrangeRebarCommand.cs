/*
 * Menu command, created enabled and unchecked, whose Run does nothing else and returns true.
 */
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
    public class ModelIsoFootingAutoArrangeRebarCommand : AbstractMenuCommand
    {
        public ModelIsoFootingAutoArrangeRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            return true;
        }
    }
}
