/*
 * Fixed cell counts, set once in the static constructor, that the list-unit constructors use to
 * size their text arrays.
 */
namespace NORBEVIA.RebarList {
    public class UnitRowCounter {

        public static readonly int ColRows;
        public static readonly int GirderRows;
        public static readonly int BeamRows;
        public static readonly int WallCols;
        public static readonly int BraceCols;
        public static readonly int BraceRows;
        public static readonly int FootingCols;
        public static readonly int SlabListCols;

        static UnitRowCounter()
        {
            ColRows = 15;
            GirderRows = 13;
            BeamRows = 13;
            WallCols = 11;
            BraceCols = 9;
            // BraceRows sizes UnitBrace.items, and FootingCols and SlabListCols each size both
            // text rows of their unit. WallCols is used only when WallGroupingMethod is 0.
            BraceRows = 11;
            FootingCols = 7;
            SlabListCols = 6;
        }
    }
}
