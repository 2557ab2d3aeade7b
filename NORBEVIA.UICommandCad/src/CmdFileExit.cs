/*
 * Closes the host's main form through the connected menu manager, then returns true.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileExit : AbstractMenuCommand
    {
        public override bool Run()
        {
            CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm.Close();
            return true;
        }
    }
}
