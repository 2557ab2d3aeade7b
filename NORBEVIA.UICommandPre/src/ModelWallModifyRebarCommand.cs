/*
 * Performs no action: Run returns false at once, and the constructor only marks the command
 * unchecked and enabled.
 */
using NORBEVIA.UIProcess ;

using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
    public class ModelWallModifyRebarCommand : AbstractMenuCommand
    {
        public ModelWallModifyRebarCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {            
            return false;
        }
    }
}
