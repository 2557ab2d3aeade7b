/*
 * Run takes no action and returns true, so the menu treats it as done.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileImport : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
