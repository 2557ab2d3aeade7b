/*
 * Menu command, created enabled and unchecked, that runs automatic footing grouping by section
 * only. On success it shows a localized confirmation.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Grouping;


namespace NORBEVIA.UICommandPre
{
    public class ModelIsoFootingAutoGroupingCommand : AbstractMenuCommand
    {
        public ModelIsoFootingAutoGroupingCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        public override bool Run()
        {

            GroupingMethod autoGroupingMethod = GroupingMethod.SEC_ONLY;

            if (Auto_FootingGrouping.GroupingFooting(autoGroupingMethod))
            {
                UIProcess.Base.MessageBoxEx.Show(NORBEVIA.Resource.TC._K("AUTOMATIC_GROUPING_FOR_THE_FOO"));
            }

            // Views are refreshed from the database manager whether or not grouping succeeded, and
            // Run then returns true.
            DBMS.AppDB.DataClass.DBManager.Instance.UpdataViews();

            return true;
        }
    }
}
