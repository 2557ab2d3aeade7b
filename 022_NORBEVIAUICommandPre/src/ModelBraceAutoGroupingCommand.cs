using NORBEVIA.UIProcess.Base;
using NORBEVIA.Grouping;
using NORBEVIA.UIProcess.Manager;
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
            // The grouping method is fixed to Alone; this command offers no other choice.
            GroupingMethod groupingMethod = GroupingMethod.Alone;
            if (Auto_BraceGrouping.GroupingBrace(groupingMethod))
            {
                // The view is reset and redrawn in brace mode only when grouping succeeds; on
                // failure nothing is refreshed and no message shows, yet Run still returns true.
                UpdateMDManager.UpdateMDEventArgs e 
                                    = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE.RESET_AND_UPDATE, "UpdateViewMemberText", (int)DRAW_MODE.BRACE);
                UpdateMDManager.INSTANCE.NotifyUpdateMD(this, e);
                MessageBoxEx.Show(TC._K("AUTOMATIC_GROUPING_FOR_THE_BRA"));
            }
			return true;
		}
    }
}
