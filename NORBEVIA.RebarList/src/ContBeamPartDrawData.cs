/*
 * Holds one slice of a continuous beam's member list: the beam's key, the first member index, and
 * how many members follow.
 */
using DBMSModel = DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.RebarList
{
  public struct ContBeamPartDrawData
  {
    public int ContBeamKey;
    public int SttIndex;
    public int Count;


    public ContBeamPartDrawData(int contBeamKey, int sttIndex, int count)
    {
      this.ContBeamKey = contBeamKey;
      this.SttIndex = sttIndex;
      this.Count = count;
    }
  }
}
