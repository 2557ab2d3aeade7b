/*
 * Menu command that builds a new display switch dialog on each run, owned by the main form and
 * initialized with the dialog manager. It shows the dialog without blocking and returns true.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    public class PreViewDisplayOptionCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            DisplaySwitchDlg dlgDisplaySwitch = new DisplaySwitchDlg();

            dlgDisplaySwitch.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;

            dlgDisplaySwitch.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlgDisplaySwitch.Name, true);

            dlgDisplaySwitch.Show();

            return true;
        }
    }
}
