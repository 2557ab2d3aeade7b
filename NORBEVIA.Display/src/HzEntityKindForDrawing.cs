/*
 * Enumerates seven entity categories, AXIS through ISOFOOTING, with values 0 to 6.
 */
namespace NORBEVIA.Display
{
   public enum HzEntityKindForDrawing
   {
      AXIS,
      BEMELE,
      BEMSPAN,
      WALL,
      BRACE,
      COLUMN,
      ISOFOOTING,
   }
}
