/*
 * Groups all beams automatically. On success it asks views to refresh beam labels and then tells
 * the user.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

using NORBEVIA.Grouping ;


namespace NORBEVIA.UICommandPre
{
    public class ModelBeamAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelBeamAutoGroupingCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            // GroupContBeams in the beam code settings picks CONT_BEAM, otherwise SEC_ONLY.
            GroupingMethod method = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.GroupContBeams ? GroupingMethod.CONT_BEAM : GroupingMethod.SEC_ONLY;

            bool isSuccess = Auto_BemGrouping.INST.GroupAllBeams(method) ;

            // On failure nothing is refreshed or shown, but Run still returns true to the menu.
            if(isSuccess)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs eventArgs
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.BeamText);

                // The notice names BeamText as the render kind to update and is sent before the
                // completion message appears.
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, eventArgs);
                      
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show( NORBEVIA.Resource.TC._K( "AUTOMATIC_GROUPING_FOR_THE_BEA" ));
            }
            return true;
        }
    }
}
