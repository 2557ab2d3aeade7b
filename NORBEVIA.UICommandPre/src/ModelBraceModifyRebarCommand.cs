/*
 * Menu command for modifying brace rebar; its constructor starts it unchecked and enabled.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    public class ModelBraceModifyRebarCommand : AbstractMenuCommand
    {
        public ModelBraceModifyRebarCommand()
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
