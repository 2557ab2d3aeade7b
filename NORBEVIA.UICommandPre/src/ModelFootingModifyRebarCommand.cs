/*
 * Menu command, created enabled and unchecked, that shows the footing rebar modification dialog
 * without blocking. It first asks the dialog manager for an existing instance under the key
 * "ModRebarFootingDlg" and shows that one when it gets one.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandPre
{
    public class ModelFootingModifyRebarCommand : AbstractMenuCommand
    {
        public ModelFootingModifyRebarCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            AbstractDialog dlgLoadMagnifyFactor = null;
            // The ref argument is filled only on a true result. On false, a new dialog is built,
            // owned by the main form, initialized with the manager and its Name, and then shown.
            if (!PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr.GetExistingDlg("ModRebarFootingDlg", ref dlgLoadMagnifyFactor))
            {
                dlgLoadMagnifyFactor = new ModRebarFootingDlg();
                dlgLoadMagnifyFactor.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                dlgLoadMagnifyFactor.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlgLoadMagnifyFactor.Name, true);
                dlgLoadMagnifyFactor.Show();
            }
            else
            {
                dlgLoadMagnifyFactor.Show();
            }

            return true;
        }
    }
}
