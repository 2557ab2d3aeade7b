/*
 * Defines an enumeration with four named list modes.
 */
namespace NORBEVIA.RebarList
{
  public enum RebarListMode
  {
    /// <summary>
    /// Members take values 0 to 3 in order, so reordering renumbers them.
    /// </summary>
    Girder, Beam,FootingGirder,FootingBeam
  }

}
