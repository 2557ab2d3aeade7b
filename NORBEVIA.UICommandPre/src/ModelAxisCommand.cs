/*
 * Opens the axis view on every run. It docks the axis editing panel and binds it to the selected
 * view only when no AxisCtrlEx is already in the menu panel.
 */
using System.Windows.Forms;

using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB ;
using DBMS.AppDB.DataClass ;
using NORBEVIA.UIProcess.Dialog ;


namespace NORBEVIA.UICommandPre
{
    public class ModelAxisCommand : AbstractMenuCommand
    {
        public ModelAxisCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB")) return false;
            PreCommandMediator.INSTANCE.MenuManager.Manager.CreateView(0,NORBEVIA.Resource.TC._K( "AXIS_VIEW" ), true, DISPLAYTYPE._PREAXIS_, 0);

            // The check is by control type, so repeated runs add another view but never a second
            // axis panel.
            if ( !PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel( typeof(AxisCtrlEx) ))
            {
                AxisCtrlEx ctrlAxis = new AxisCtrlEx();
                ctrlAxis.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel(ctrlAxis, NORBEVIA.Resource.TC._K( "A16_Axis" ));

                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();

                // The binding goes both ways, view to control and control to view. Both use
                // whatever ViewMgr reports as selected at this point.
                AbstractView aView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView;
                aView.SetBindingControl(ctrlAxis);
                ctrlAxis.SetBindingView(aView);
            }

            return true;
        }
    }
}
