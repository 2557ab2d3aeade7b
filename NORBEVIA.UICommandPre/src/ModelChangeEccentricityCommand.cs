/*
 * Docks the member eccentricity editing panel once and binds it to the selected view. Without the
 * MGD_DB database Run returns false. If a ChangeEccCtrl is already in the menu panel, it does
 * nothing and returns true.
 */
using System.Windows.Forms;

using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB ;
using DBMS.AppDB.DataClass ;
using NORBEVIA.UIProcess.Dialog ;


namespace NORBEVIA.UICommandPre
{
    public class ModelChangeEccentricityCommand : AbstractMenuCommand
    {
        public ModelChangeEccentricityCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB")) return false;

            if (!PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(ChangeEccCtrl))) 
            {
                ChangeEccCtrl ctrlEccentricity = new ChangeEccCtrl();
                ctrlEccentricity.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel( ctrlEccentricity, NORBEVIA.Resource.TC._K( "MODIFY_MEMBER'S_ECCENTRICITY" ));

                // Command states are refreshed after docking and before binding. The view and
                // control are then bound to each other, both taken from ViewMgr's current
                // selection.
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();

                AbstractView aView = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView;
                aView.SetBindingControl(ctrlEccentricity);
                ctrlEccentricity.SetBindingView(aView);
            }

            return true;
        }
    }
}
