/*
 * Runs automatic brace grouping by section only. When grouping succeeds, it tells listeners to
 * refresh member text for the brace draw mode and then shows a localized completion message. Run
 * returns true either way.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Grouping;
using NORBEVIA.Resource;
using DBMS.AppDB.AppCommon;

namespace NORBEVIA.UICommandPre
{
    public class ModelBraceAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelBraceAutoGroupingCommand()
		{
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            GroupingMethod groupingMethod = GroupingMethod.SEC_ONLY;
            if (Auto_BraceGrouping.GroupingBrace(groupingMethod))
            {
                // This event is built only after grouping succeeds, so a failed grouping sends no
                // update and shows no message.
                UpdateMDManager.UpdateMDEventArgs e 
                                    = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._UPDATEVIEW_MEMBERTEXT, "UpdateViewMemberText", (int)DRAW_MODE.BRACE);
                UpdateMDManager.INSTANCE.NotifyUpdateMD(this, e);
                MessageBoxEx.Show(TC._K("AUTOMATIC_GROUPING_FOR_THE_BRA"));
            }
			return true;
		}
    }
}
