/*
 * Opens a section view for one axis. It checks that the MGD_DB database exists and reads the
 * section key and title from the event arguments. It then resets the shared display switches so
 * that only axes and the beam, column, wall, brace and footing members, with their numbers and
 * group names, are drawn. Finally it asks the UI manager to create the view.
 */
using System;
using NORBEVIA.UICommandPre;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// AxisSectionView를 그리고 AxisSectionView를 띄운다.
    /// </summary>
    public class AxisSectionViewCommand : AbstractMenuCommand
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AxisSectionViewCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        #endregion


        #region Overwrite Function
        
        public override bool Run(NORBEVIA.UIProcess.MEventArgs me)
        {
            // Without MGD_DB the command reports failure before touching any display switch or
            // view.
            if (DBManager.Instance.DBExist("MGD_DB") == false)
            {
                return false;
            }

            string sectionID = me.MainString;
            string sectionName = me.StatusText;

            // MainString must hold an integer string. For example, "12" gives key 12.
            // Convert.ToInt32 throws on non-numeric text and returns 0 for null.
            int key = Convert.ToInt32(sectionID);

			///도면 생성 표의 설정을 바꿈
			ParaManager.Instance.DisplaySwitch.SetFlase();

			// These switches are set after the reset, so any switch not listed below stays off.
			ParaManager.Instance.DisplaySwitch.Axis = true;

			ParaManager.Instance.DisplaySwitch.Beam = true;
			ParaManager.Instance.DisplaySwitch.BeamNum = true;
			ParaManager.Instance.DisplaySwitch.BeamGroupName = true;

			ParaManager.Instance.DisplaySwitch.Column = true;
			ParaManager.Instance.DisplaySwitch.ColumnNum = true;
			ParaManager.Instance.DisplaySwitch.ColumnGroupName = true;

			ParaManager.Instance.DisplaySwitch.Wall = true;
			ParaManager.Instance.DisplaySwitch.WallNum = true;
			ParaManager.Instance.DisplaySwitch.WallGroupName = true;

			ParaManager.Instance.DisplaySwitch.Brace = true;
			ParaManager.Instance.DisplaySwitch.BraceNum = true;
			ParaManager.Instance.DisplaySwitch.BraceGroupName = true;

            ParaManager.Instance.DisplaySwitch.Footing = true;
            ParaManager.Instance.DisplaySwitch.FootingNum = true;
            ParaManager.Instance.DisplaySwitch.FootingGroupName = true;

			PreCommandMediator.INSTANCE.MenuManager.Manager.CreateView(key, sectionName, true, DISPLAYTYPE._PREAXISS, key);
            PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            return true;
        }


        #endregion


    }
}
