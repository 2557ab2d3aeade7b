using DrawLib;

namespace NORBEVIA.RebarList
{
    public partial class ListUnit
    {
        /// <summary>
        /// Rows of a beam unit, in the order of the girder/beam list rows (GRD_ROW): CUTTING to
        /// ORDERMARK are the rebar rows (top, bottom, stirrup, side bars).
        /// </summary>
        public static class BmList
        {
            public const int NAME = (int)GRD_ROW.NAME;
            public const int SECTION = (int)GRD_ROW.POS;
            public const int CONCRETE = (int)GRD_ROW.SECT;
            public const int SIZE = (int)GRD_ROW.SIZE;
            public const int SHAPE = (int)GRD_ROW.STEELX;
            public const int SIZES = (int)GRD_ROW.STEELY;
            public const int CUTTING = (int)GRD_ROW.MAINTOP;
            public const int BOTTOM = (int)GRD_ROW.MAINBOT;
            public const int ETC = (int)GRD_ROW.STIR;
            public const int ORDERMARK = (int)GRD_ROW.SIDE;
            public const int UNIT = (int)GRD_ROW.NOTE;
        }

        /// <summary>A cell drawing its bottom edge only; the unit outline gives the right edge.</summary>
        public static void DrawCellFrame(VCadDrawTool DA, double x0, double y0, double w, double h, bool bDrawBot)
        {
            DrawCellFrame(DA, x0, y0, w, h, bDrawBot, false);
        }

        public static void DrawLine(VCadDrawTool DA, double x1, double y1, double x2, double y2)
        {
            DrawLine(DA, x1, y1, x2, y2, ListLayerEnum.LP01);
        }

        public static void DrawRectPolyLine(VCadDrawTool DA, double x0, double y0, double w, double h)
        {
            DrawRectPolyLine(DA, x0, y0, w, h, ListLayerEnum.LP01);
        }
    }
}
