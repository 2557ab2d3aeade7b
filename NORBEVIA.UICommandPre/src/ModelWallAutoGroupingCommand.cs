/*
 * Groups all walls automatically. On success it sends a WallText member-text refresh notice and
 * then shows a completion message.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

using NORBEVIA.Grouping ;


namespace NORBEVIA.UICommandPre
{
    public class ModelWallAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelWallAutoGroupingCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            // Walls are always grouped by section only; unlike beam grouping, the GroupContBeams
            // setting is not consulted.
            GroupingMethod method = GroupingMethod.SEC_ONLY ;
            bool isSuccess = Auto_WallGrouping.GroupingWall(method);

            // When grouping reports failure there is no notice and no message, and Run still
            // returns true.
            if(isSuccess)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs eventArgs
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.WallText);

                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, eventArgs);                      
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show( NORBEVIA.Resource.TC._K( "AUTOMATIC_GROUPING_FOR_THE_WAL" ));
            }
            return true;
        }
    }
}
