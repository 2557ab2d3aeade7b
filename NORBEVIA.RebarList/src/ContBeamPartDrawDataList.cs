/*
 * Collects continuous-beam slices and, on each add, records a floor-prefixed name for every member
 * the slice covers. ContainsMemberName can then tell whether a member belongs to any added slice.
 * Both sides build names through GetMemberName, so matching relies on the same floor lookup.
 */
using System.Collections.Generic;

using DBManager = DBMS.AppDB.DataClass.DBManager;
using DBMSModel = DBMS.AppDB.DataClass.Model;
using DBMSRebar = DBMS.AppDB.DataClass.Rebar;

namespace NORBEVIA.RebarList
{
  public class ContBeamPartDrawDataList : List<ContBeamPartDrawData>
  {
    List<string> _uniqueMembNameList = new List<string>();
    bool _isGirder;

    public new void Add(ContBeamPartDrawData item)
    {
      // Slices with zero or negative count are neither stored nor named.
      if (item.Count < 1) return;
      base.Add(item);

      DBMSRebar.ContRebarBeam contBeam = null;
      DBMSModel.BemEle bemEle = null;
      DBManager.Instance.GetContRebarBeam(item.ContBeamKey, ref contBeam);
      _isGirder = contBeam.IsGirder;
      for (int i = item.SttIndex; i < (item.SttIndex + item.Count); i++)
      {
        int iKey = ((List<int>)contBeam.ContBeamList)[i];
        DBManager.Instance.GetBemEle(iKey, ref bemEle);
        _uniqueMembNameList.Add(GetMemberName(iKey, bemEle.Name));
      }
    }

    public bool ContainsMemberName(int membKey, string membName)
    {
      return _uniqueMembNameList.Contains(GetMemberName(membKey, membName));
    }

    string GetMemberName(int membKey, string membName)
    {
      string memberName = membName;
      DBMSModel.Floor floor = null;
      int iKey = DBManager.Instance.GetFloorFromUniqueID(membKey);
      if (DBManager.Instance.GetFloor(iKey, ref floor))
        memberName = floor.Name + membName;
      return memberName;
    }


  }
}
