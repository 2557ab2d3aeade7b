/*
 * Runs automatic grouping over the whole model. One grouping method, chosen from the beam code
 * settings, is applied in turn to beams, columns, braces, walls and footings. Each member type
 * that reports success gets its own member-text refresh notice so views redraw its labels. One
 * completion message follows if at least one type succeeded.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

using NORBEVIA.Grouping ;


namespace NORBEVIA.UICommandPre
{
    public class ModelAllMemberAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelAllMemberAutoGroupingCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            // GroupContBeams selects CONT_BEAM and otherwise SEC_ONLY. The same value goes to all
            // five grouping calls, not only to beams.
            GroupingMethod meGroup = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.GroupContBeams ? GroupingMethod.CONT_BEAM : GroupingMethod.SEC_ONLY;

            // All five calls run one after another and keep their results separately, so a failure
            // for one member type does not stop the others from being grouped.
            bool isBeamGroup = Auto_BemGrouping.INST.GroupAllBeams(meGroup);
            bool isColumnGroup = Auto_ColumnGrouping.GroupingColumn(meGroup);
            bool isBraceGroup = Auto_BraceGrouping.GroupingBrace(meGroup );
            bool isWallGroup = Auto_WallGrouping.GroupingWall(meGroup) ;
            bool isFootingGroup = Auto_FootingGrouping.GroupingFooting(meGroup);

            // Notices go out per type in the order beam, column, brace, wall, footing, each
            // carrying that type's RENDERTHING text kind. If only beams and walls succeed, two
            // notices are sent: BeamText, then WallText.
            if(isBeamGroup)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs updateMD
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.BeamText);
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, updateMD);
            }
            if(isColumnGroup)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs updateMD
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.ColumnText);
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, updateMD);
            }
            if(isBraceGroup)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs updateMD
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.BraceText);
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, updateMD);
            }
            if(isWallGroup)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs updateMD
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.WallText);
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, updateMD);
            }

            if(isFootingGroup)
            {
                NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs updateMD
                    = new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    NORBEVIA.UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT,
                    "UpdateViewMemberText",
                    (int)NORBEVIA.UIProcess.Base.RENDERTHING.FootingText);
                NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, updateMD);
            }

            // One message covers every type. If all five return false the user sees nothing, yet
            // Run still returns true.
            if( isBeamGroup || isColumnGroup || isBraceGroup || isWallGroup || isFootingGroup)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show( NORBEVIA.Resource.TC._K( "AUTOGROUPINGCOMPLETE" ));
            }
            return true;
        }
    }
}
