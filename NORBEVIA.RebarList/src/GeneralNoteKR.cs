/*
 * Declares an empty internal class with no members or behavior.
 */
namespace NORBEVIA.RebarList
{
  class GeneralNoteKR
  {
    
  }

}
