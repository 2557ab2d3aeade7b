/*
 * Run takes no action and always returns true.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using System.Windows.Forms;

namespace NORBEVIA.UICommandCad
{
    public class CmdCadColor : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
