/*
 * Menu command, created enabled and unchecked, that shows the slab zone definition dialog modally.
 * The dialog gets the dialog manager both in its constructor and in Initialize.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;


namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 슬래브 > 슬래브 구역정보 > (우클릭) 슬래브 구역조건
    /// </summary>
    public class ModelSlabDefineZoneCommand : AbstractMenuCommand
    {
        public ModelSlabDefineZoneCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            IUIManager mngUI = PreCommandMediator.INSTANCE.MenuManager.Manager;

            DefineSlabZoneDlg dlg = new DefineSlabZoneDlg(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr);
            dlg.Owner = mngUI.MainForm;
            dlg.Initialize(mngUI.DialogMgr, dlg.Name, true);
            // Only a Yes result applies the zones; OK, Cancel or closing the dialog leaves them
            // untouched.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes) dlg.DefineZone();
            return true;
        }
    }
}
