/*
 * Opens a plan view for one floor whose index and name arrive in the event arguments. It first
 * resets the display switches to a fixed set, then creates the view and refreshes menu command
 * states. Nothing happens unless the MGD_DB database exists.
 */
using System;

using DBMS.AppDB ;
using DBMS.AppDB.DataClass ;


using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base ;


using NORBEVIA.Resource ;


namespace NORBEVIA.UICommandPre
{
    public class FloorViewCommand : AbstractMenuCommand
    {
        public FloorViewCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        /// <summary>
        /// MEventArgs.MainString - FloorIDx
        /// MEventArgs.StatusText - FloorName
        /// </summary>
        /// <param name="me"></param>
        /// <returns></returns>
        public override bool Run(MEventArgs me)
        {
			// With no MGD_DB database the command reports failure before touching any display
			// switch or view.
			if (!DBManager.Instance.DBExist("MGD_DB")) return false;

            string sFloorIDx = me.MainString;
            string floorName = me.StatusText;
          
            // The index arrives as text: "2" becomes 2 and serves both as the view id and as the
            // last CreateView argument. Non-numeric text makes Convert.ToInt32 throw.
            int nFloorIDx = Convert.ToInt32(sFloorIDx);

            // Every switch is cleared first so that only those enabled below show: the axis, plus
            // the member, its number and its group name for beams, columns, walls, braces and
            // footings.
            ParaManager.Instance.DisplaySwitch.SetFlase();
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

            PreCommandMediator.INSTANCE.MenuManager.Manager.CreateView(nFloorIDx, floorName,true, DISPLAYTYPE._PREFLOOR, nFloorIDx);
            // Runs after CreateView so command states reflect the view just opened.
            PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();

            return true;
        }
    }
}
