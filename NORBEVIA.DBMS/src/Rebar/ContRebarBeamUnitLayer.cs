/*
 * Answers questions about one layer of bar units by the connection type at a chosen end. The Exist
 * and Count helpers all pass through two shared loops, which read LeftEndConnect when bLeft is
 * true and RightEndConnect otherwise.
 */
using System.Collections.Generic;
namespace DBMS.AppDB.DataClass.Rebar
{
    public class ContRebarBeamUnitLayer : List<ContRebarBeamUnit>
    {
        public double Space;
        
        public bool ExistHookConnect(bool bLeft)
        {
            return ExistConnectType(bLeft, EndConnectType.Hook90);
        }

        public bool ExistAnchorConnect(bool bLeft)
        {
            return ExistConnectType(bLeft, EndConnectType.Anchor);
        }
        public bool ExistContinueConnect(bool bLeft)
        {
            return ExistConnectType(bLeft, EndConnectType.Continue);
        }
        public int CountContinueConnect(bool bLeft)
        {
            return CountConnectType(bLeft, EndConnectType.Continue);
        }
        public bool ExistConnectType(bool bLeft, EndConnectType connectType)
        {
            // Returns at the first match, so an empty layer gives false.
            for (int i = 0; i < Count; i++)
            {
                if (bLeft == true && this[i].LeftEndConnect == connectType) return true;
                if (bLeft == false && this[i].RightEndConnect == connectType) return true;
            }
            return false;
        }
        int CountConnectType(bool bLeft, EndConnectType connectType)
        {
            int count = 0;
            for (int i = 0; i < Count; i++)
            {
                // Each unit adds at most one, so two units with Continue on the left give a left
                // count of 2.
                if (bLeft == true && this[i].LeftEndConnect == connectType) count++;
                else if (bLeft == false && this[i].RightEndConnect == connectType) count++;
            }
            return count;
        }
    }
}
