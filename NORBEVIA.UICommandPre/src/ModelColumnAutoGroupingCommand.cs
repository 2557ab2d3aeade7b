/*
 * Menu command, created enabled and unchecked, that runs automatic column grouping by section
 * only. When grouping reports success, it tells listeners to refresh member text in the views and
 * shows a localized confirmation.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Grouping;
using NORBEVIA.Resource;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 기둥 > 철근정보 > (우클릭) 자동그룹핑
    /// </summary>
    public class ModelColumnAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelColumnAutoGroupingCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {
            GroupingMethod autoGroupingMethod = GroupingMethod.SEC_ONLY;

            // On a false result there is no view update and no message.
            if (Auto_ColumnGrouping.GroupingColumn(autoGroupingMethod))
            {
                // 모델 허브뷰 업데이트
                UIProcess.Base.UpdateMDManager.UpdateMDEventArgs args = new UIProcess.Base.UpdateMDManager.UpdateMDEventArgs(
                    UIProcess.Base.D_UIUPDATE._UPDATEVIEW_MEMBERTEXT, "UpdateViewMemberText", 2);
                // Listeners receive the member-text update id, its name and the value 2 as given.
                UIProcess.Base.UpdateMDManager.INSTANCE.NotifyUpdateMD(this, args);

                
                UIProcess.Base.MessageBoxEx.Show(TC._K("AUTOMATIC_GROUPING_FOR_THE_COL"));
            }
            // True is returned whether or not grouping succeeded.
            return true;
        }
    }
}
