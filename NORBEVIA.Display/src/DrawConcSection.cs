/*
 * Draws structural cross-sections onto a DrawLib.VCadDrawTool through one shared instance that is
 * created on first use. Draw looks up a span record by key, outlines its section polygons after
 * rotating, scaling and shifting them to the given origin, then calls the rebar step with the same
 * placement. The DrawRebarSection overloads turn a rebar size name into a bar symbol, sized from
 * the shared rebar table and chosen by its mark type. DrawBemSpanSec and DrawBemSpanSecForModify
 * set a mode flag, then a common base method stores the beta angle and material kind in fields and
 * dispatches on section type and shape code to a per-shape routine. Because these fields sit on
 * the shared instance, each call overwrites what the previous call left there.
 */
using System;

namespace NORBEVIA.Display
{
    public partial class DrawConcSection
    {
        /// <summary>
        /// Holds the one shared object that Instance creates on first read; nothing in this class
        /// resets it afterwards.
        /// </summary>
        static DrawConcSection instance_ = null;
        /// <summary>
        /// DrawBemSpanSecForModify sets this to true and DrawBemSpanSec sets it to false, in both
        /// cases just before the base method runs, so it shows which entry point the latest section
        /// draw came through.
        /// </summary>
        private bool _isModifyMode;
        /// <summary>
        /// Both base methods set this to whether the span material's Type is "C", and it keeps that
        /// value after the call returns.
        /// </summary>
        private bool _isRCtype;
        private double _dCenterOffsetDist_X = 0.0;
        private double _dCenterOffsetDist_Y = 0.0;
        /// <summary>
        /// Backing value for DrawRebarString; it stays as last set on the shared instance.
        /// </summary>
        private bool _drawRebarText;
        /// <summary>
        /// Copy of the betaAngle argument from the latest call to either base method.
        /// </summary>
        private double _betaAngle;
        /// <summary>
        /// Private, so the only way to get an object is the Instance property.
        /// </summary>
        DrawConcSection()
        {

        }

        public static DrawConcSection Instance
        {
            get
            {
                // Creates the object on the first read only, so every later read returns the same
                // object and the same field state.
                if (instance_ == null)
                {
                    instance_ = new DrawConcSection();
                }
                return instance_;
            }
        }
        private double rotBaseX;
        private double rotBaseY;
        private int num;

        /// <summary>
        /// Uses uniqueKey to fill bemSpan through the ref argument, then draws the outline of the
        /// span's section (by SecID) and then its rebar. Both steps get the same origin, angle and
        /// scale, so the two parts line up.
        /// </summary>
        public void Draw(DrawLib.VCadDrawTool DrawArea, int uniqueKey, double x0, double y0, double dAngle, double dScale)
        {
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(uniqueKey, ref bemSpan);

            this.DrawSectLayout(DrawArea, bemSpan.SecID, x0, y0, dAngle, dScale);
            this.DrawRebar(DrawArea, uniqueKey, x0, y0, dAngle, dScale);
        }

        /// <summary>
        /// Draws every polygon of the section as its own polyline. If the section id is not found
        /// it returns at once and draws nothing.
        /// </summary>
        void DrawSectLayout(DrawLib.VCadDrawTool DrawArea, int sectID, double x0, double y0, double dAngle, double dScale)
        {

            DBMS.AppDB.DataClass.Section.BarSection barSec = null;
            if (!DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(sectID, ref barSec)) return;

            int[] count;
            double[] tmpX, tmpY;
            // GetPoly returns the polygon count and puts all points of all polygons end to end in
            // tmpX and tmpY, with count[k] giving how many points belong to polygon k.
            int pCount = barSec.GetPoly(out count, out tmpX, out tmpY);

            // j walks the flat arrays across all polygons and is never reset, so it keeps
            // advancing; e.g. counts {4, 3} give polygon 0 the points 0 to 3 and polygon 1 the
            // points 4 to 6.
            int j = 0;
            for (int ij = 0; ij < pCount; ij++)
            {
                int n = count[ij];
                // Fresh arrays per polygon, because PolyRotate receives them by ref and the flat
                // arrays must stay untouched for the next polygon.
                double[] x = new double[n];
                double[] y = new double[n];


                for (int i = 0; i < n; i++)
                {
                    x[i] = tmpX[j];
                    y[i] = tmpY[j];
                    j++;
                }

                // The points pass through PolyRotate with dAngle before they are scaled and
                // shifted, so any turn it applies is about the section's local origin rather than
                // about (x0, y0).
                MathTool.PolyRotate(n, ref x, ref y, dAngle);
                double[,] p = new double[n, 2];
                for (int i = 0; i < n; i++)
                {
                    // Each point maps as local value times dScale plus the origin; e.g. x = 200,
                    // dScale = 0.5 and x0 = 1000 give 1100.
                    p[i, 0] = x[i] * dScale + x0;
                    p[i, 1] = y[i] * dScale + y0;
                }
                DrawArea.DrawPolyLine(p);
            }
        }


        void DrawRebar(DrawLib.VCadDrawTool DrawArea, int uniqueKey, double x0, double y0, double dAngle, double dScale)
        {
        }

        /// <summary>
        /// Draws rowSide rows of side bars, each row being one circle near x6 and one near x6 + dW
        /// * dScale, joined by a line, with rows stepping down by barSpc. dH, dW and barSpc are
        /// model lengths and are multiplied by dScale, while x6 and y6 are already drawing
        /// positions.
        /// </summary>
        void DrawSidebar(DrawLib.VCadDrawTool DA,
            double dH,
            double dW,
            int rowSide,
            int barSpc,
            double x6,
            double y6,
            double dScale)
        {
            double	floatCo  = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.Cover_Inner;			// 표면에서 피복까지의 거리
            double	floatCorner  = 10	;			// 모서리 철근 지름
            // Gap from a face to a bar centre is cover plus half of the fixed 10-unit bar size,
            // scaled; e.g. cover 40 and dScale 1 give 45.
            double	floatDistToCenter  = (floatCo + floatCorner  * 0.5) * dScale	;
            int		offsetCorner  = rowSide	;
            double  sideSpace = barSpc * dScale;
            // The first row starts half the total row spread above y6 - dH/2 * dScale, and each
            // later row is one spacing lower, so the rows are centred on that level. For example,
            // rowSide 3, barSpc 100, dScale 1, dH 600 and y6 0 put the rows at -200, -300 and
            // -400.
            double	floatBottom  = y6 - dH  * 0.5 * dScale + 0.5  * (offsetCorner - 1) *sideSpace;
            // floatRight lies one face-to-centre gap inside x6, and floatLeft lies the same gap
            // inside x6 + dW * dScale; the names are used as they stand.
            double	floatRight  = x6 + floatDistToCenter;
            double	floatLeft  = x6 + dW  * dScale - floatDistToCenter;
            floatCorner  = 10	;
            // Each circle's radius is the full 10-unit value times dScale.
            double	radiusCorner  = floatCorner  * dScale	;
            // A rowSide of zero or less draws nothing.
            for (int i = 0	; i < offsetCorner; i ++)
            {
                DA.DrawCircle(floatRight, floatBottom, radiusCorner, 1 );
                DA.DrawCircle(floatLeft, floatBottom, radiusCorner, 1 );
                // The joining line runs half a bar value above the row's centre level, from one
                // circle centre's x to the other's.
                DA.DrawLine(floatRight, floatBottom + floatCorner * 0.5 * dScale, floatLeft, floatBottom + floatCorner * 0.5 * dScale);
                floatBottom -= sideSpace;
            }
        }

        /// <summary>
        /// Draws one bar symbol for the size named strDia centred at (x, y). If the name is not in
        /// the shared rebar table, it returns false and draws nothing; otherwise it returns true.
        /// </summary>
        public bool DrawRebarSection(DrawLib.VCadDrawTool DA,
            string strDia,
            double x,
            double y,
            double dDiaScale,
            double dScale,
            double rotAng)
        {
            var rebars = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars;
            if (!rebars.Datas.Contains(strDia))
                return false;

            var rebarData = rebars.Datas[strDia];
            // Both radii are half the table diameter times dScale and dDiaScale, so dDiaScale
            // enlarges the symbol without moving it; e.g. outer diameter 22, dScale 0.1 and
            // dDiaScale 2 give rOut 2.2.
            double rOut = rebarData.OuterDia * 0.5 * dScale * dDiaScale;
            double rIn = rebarData.InnerDia * 0.5 * dScale * dDiaScale;
            // Only the centre point goes through GetRotatedPoint with rotAng. The strokes below
            // are plain plus or minus rOut or rIn offsets from the updated x and y, so the symbol
            // itself stays axis-aligned.
            GetRotatedPoint(ref x, ref y, rotAng);

            // MarkType picks a symbol built from circles of outer or inner radius, diagonal,
            // horizontal and vertical strokes, a square or a triangle. Types 1 and 4, and any
            // value not listed, fall to a single outer circle.
            switch (rebarData.MarkType)
            {
                case 2:
                    // Two diagonals across the outer square form an X with no circle.
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    break;
                case 3:
                // Types 3 and 10 draw the same symbol.
                case 10:
                    DA.DrawCircle(x, y, rOut, 1);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    break;
                case 5:
                    DA.DrawCircle(x, y, rOut, 0);
                    break;
                case 6:
                // Types 6 and 8 draw the same symbol: an outer circle with an inner circle.
                case 8:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 7:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    break;
                case 9:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 11:
                    // square with a diagonal
                    DA.DrawLine(x - rOut, y - rOut, x - rOut, y + rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y - rOut);
                    DA.DrawLine(x + rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawLine(x + rOut, y + rOut, x - rOut, y + rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    break;
                case 12:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    break;
                case 13:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x, y - rOut, x, y + rOut);
                    break;
                case 14:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x, y - rOut, x, y + rOut);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    break;
                case 15:
                    DA.DrawCircle(x, y, rOut, 0);
                    // Unlike type 3, the diagonal's reach here is set by rIn rather than rOut.
                    DA.DrawLine(x - rIn, y - rIn, x + rIn, y + rIn);
                    break;
                case 16:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rIn, y, x + rIn, y);
                    break;
                case 17:
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    break;
                case 18:
                    DA.DrawCircle(x, y, rOut, 1);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    break;
                case 19:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 20:
                    DA.DrawLine(x, y - rOut, x, y + rOut);
                    break;
                case 21:
                    // Types 21 to 24 use only the inner circle, while the strokes still reach the
                    // outer radius.
                    DA.DrawCircle(x, y, rIn, 1);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    break;
                case 22:
                    DA.DrawCircle(x, y, rIn, 1);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    DA.DrawLine(x, y - rOut, x, y + rOut);
                    break;
                case 23:
                    DA.DrawCircle(x, y, rIn, 0);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    break;
                case 24:
                    DA.DrawCircle(x, y, rIn, 0);
                    DA.DrawLine(x - rOut, y, x + rOut, y);
                    DA.DrawLine(x, y - rOut, x, y + rOut);
                    break;
                case 25:
                    // Type 25 is the only triangle; it passes rOut for both size arguments and
                    // 270.0 as the angle argument.
                    DA.DrawIsoTriangle(rOut, rOut, x, y, 270.0, 0);
                    break;
                case 26:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawCircle(x, y, rIn, 0);
                    break;
                case 27:
                    DA.DrawCircle(x, y, rOut, 0);
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawCircle(x, y, rIn, 0);
                    break;
                case 28:
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawCircle(x, y, rIn, 0);
                    break;
                case 29:
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawCircle(x, y, rIn, 0);
                    break;
                case 30:
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 31:
                    DA.DrawLine(x - rOut, y - rOut, x + rOut, y + rOut);
                    DA.DrawLine(x - rOut, y + rOut, x + rOut, y - rOut);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 32:
                    DA.DrawLine(x, y + rOut, x, y - rOut);
                    DA.DrawCircle(x, y, rIn, 1);
                    break;
                case 33:
                    DA.DrawLine(x, y + rOut, x, y - rOut);
                    DA.DrawCircle(x, y, rIn, 0);
                    break;
                case 1:
                case 4:
                default:
                    DA.DrawCircle(x, y, rOut, 1);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same as the main overload with rotAng set to zero, so the centre still passes through
        /// GetRotatedPoint with a zero angle.
        /// </summary>
        public bool DrawRebarSection(DrawLib.VCadDrawTool DA,
            string strDia,
            double x,
            double y,
            double dDiaScale,
            double dScale)
        {
            return DrawRebarSection(DA, strDia, x, y, dDiaScale, dScale, 0.0);
        }

        /// <summary>
        /// Moves a bar of size strDia vertically so it lines up with a corner bar of size
        /// strCornerDia, then draws it unrotated through the main overload and returns that result.
        /// </summary>
        public bool DrawRebarSection(DrawLib.VCadDrawTool DA,
            string strCornerDia,
            string strDia,
            double x,
            double y,
            double dDiaScale,
            double dScale,
            bool isTop)
        {
            int nDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars[strDia].Dia;
            int nCornerDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars[strCornerDia].Dia;
            // nDiff is the corner diameter minus the bar diameter. Half of it, scaled, moves the
            // bar up when isTop is set and down otherwise; e.g. corner 25, bar 19, dDiaScale 1 and
            // dScale 0.1 give a shift of 0.3.
            int nDiff = nCornerDia - nDia;

            // align the bar with the edge of the corner bar
            if (isTop)
                y += nDiff * 0.5 * dDiaScale * dScale;
            else
                y -= nDiff * 0.5 * dDiaScale * dScale;

            return DrawRebarSection(DA, strDia, x, y, dDiaScale, dScale, 0.0);
        }

        /// <summary>
        /// Draws the strDia bar at (x, y) with no rotation through the main overload and returns
        /// that result.
        /// </summary>
        public bool DrawRebarSectionAtSide(DrawLib.VCadDrawTool DA,
            string strOppositeDia,
            string strDia,
            double x,
            double y,
            double dDiaScale,
            double dScale,
            bool isLeft)
        {
            return DrawRebarSection(DA, strDia, x, y, dDiaScale, dScale, 0.0);
        }

        /// <summary>
        /// Reads and writes _drawRebarText; a value set here stays on the shared instance for later
        /// callers.
        /// </summary>
        public bool DrawRebarString
        {
            get
            {
                return _drawRebarText;
            }
            set
            {
                _drawRebarText = value;
            }
        }





        /// <summary>
        /// Turns modify mode on, then runs the shared section drawing; the flag stays true until a
        /// DrawBemSpanSec call clears it.
        /// </summary>
        public bool DrawBemSpanSecForModify(DrawLib.VCadDrawTool DA,
            DBMS.AppDB.DataClass.Section.BarSection barSec,
            DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan,
            double betaAngle,
            double xCenter,
            double yTop,
            double dSecScale)
        {
            _isModifyMode = true;
            return DrawBemSpanSecBase(DA, barSec, rbRec, bemSpan, betaAngle, xCenter, yTop, dSecScale);
        }

        /// <summary>
        /// Clears modify mode, then runs the same base method; both entry points pass every
        /// argument through unchanged.
        /// </summary>
        public bool DrawBemSpanSec(DrawLib.VCadDrawTool DA,
            DBMS.AppDB.DataClass.Section.BarSection barSec,
            DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan,
            double betaAngle,
            double xCenter,
            double yTop,
            double dSecScale)
        {

            _isModifyMode = false;
            return DrawBemSpanSecBase(DA, barSec, rbRec, bemSpan, betaAngle, xCenter, yTop, dSecScale);
        }

        /// <summary>
        /// Stores betaAngle and whether the span's material is of type "C", then dispatches first
        /// on SType and then on Shape. SType 0, 1 and 3 share one shape table, 2 uses the RC table,
        /// whose routines also take rbRec and isStart, and 4 uses the composite table. Since bOk
        /// starts true and only a matched routine replaces it, an unmatched type or shape returns
        /// true with nothing drawn.
        /// </summary>
        protected bool DrawBemSpanSecBase(DrawLib.VCadDrawTool DA,
            DBMS.AppDB.DataClass.Section.BarSection barSec,
            DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
            DBMS.AppDB.DataClass.Model.BemSpan bemSpan,
            double betaAngle,
            double xCenter,
            double yTop,
            double dSecScale)
        {

            bool bOk = true;

            // These locals are fixed, so pipe and round shapes are always drawn for EndI with a
            // null rebar argument, and RC shapes always get isStart true.
            ColSectPart colPart = ColSectPart.EndI;
            bool isStart = true;
            DBMS.AppDB.DataClass.Model.Material mat = null;
            // GetMaterial fills mat through the ref argument from the span's MatID, and mat's Type
            // then sets _isRCtype.
            DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(bemSpan.MatID, ref mat);


            _betaAngle = betaAngle;
            _isRCtype = (mat.Type == "C");

            switch (barSec.SType)
            {

                case 0:       //Standard
                case 1:       //Built up section
                case 3:
                    {
                        switch (barSec.Shape)
                        {
                            case "L":
                                bOk = DrawSection_L(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "C":
                                bOk = DrawSection_C(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "H":
                                bOk = DrawSection_H(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "B":
                                bOk = DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "T":
                                // T is the only shape in this table that also receives rbRec.
                                bOk = DrawSection_T(DA, barSec, xCenter, yTop, dSecScale, false, rbRec);
                                break;
                            case "UDT":
                                bOk = DrawSection_UDT(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "SB":
                                // SB goes to DrawBemSpanSecRect, which picks its layout from the
                                // beam code setting.
                                bOk = this.DrawBemSpanSecRect(DA, barSec, rbRec, xCenter, yTop, dSecScale);
                                break;
                            case "P":
                                bOk = DrawColSectionPipe(colPart, DA, barSec, null, xCenter, yTop, dSecScale);
                                break;
                            case "SR":
                                bOk = DrawColSectionRound(colPart, DA, barSec, null, xCenter,
                                    yTop, dSecScale);
                                break;
                            case "2C":
                                bOk = DrawSection_2C(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "2L":
                                bOk = DrawSection_2L(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                        }
                        break;
                    }
                case 2:      //RC
                    {

                        switch (barSec.Shape)
                        {

                            case "RBO":
                                bOk = DrawSection_RBO(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RBC":
                                bOk = DrawSection_RBC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RPO":
                                bOk = DrawSection_RPO(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RPC":
                                bOk = DrawSection_RPC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RHB":
                                // The shape codes do not all match the routine names: RHB goes to
                                // DrawSection_RIB, CHB to DrawSection_CIB, SBSF to
                                // DrawSection_BSTF and SPSF to DrawSection_PSTF.
                                bOk = DrawSection_RIB(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RH2T":
                                bOk = DrawSection_RH2T(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "RHT":
                                bOk = DrawSection_RHT(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "CBO":
                                bOk = DrawSection_CBO(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "CBC":
                                bOk = DrawSection_CBC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "CPO":
                                bOk = DrawSection_CPO(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "CPC":
                                bOk = DrawSection_CPC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "CHB":
                                bOk = DrawSection_CIB(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "EBC":
                                bOk = DrawSection_EBC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "SBSF":
                                bOk = DrawSection_BSTF(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "EPC":
                                bOk = DrawSection_EPC(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                            case "SPSF":
                                bOk = DrawSection_PSTF(isStart, DA, barSec, rbRec, xCenter, yTop, dSecScale, false);
                                break;
                        }
                        break;
                    }
                case 4:      //Composite
                    {

                        switch (barSec.Shape)
                        {

                            case "2H":
                                bOk = DrawSection_COMA_2H(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "HC1":
                                bOk = DrawSection_COMA_HC1(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "HC2":
                                bOk = DrawSection_COMA_HC2(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "HT":
                                bOk = DrawSection_COMA_HT(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "2T1":
                                bOk = DrawSection_COMA_2T1(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "2T2":
                                bOk = DrawSection_COMA_2T2(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "H2T":
                                bOk = DrawSection_COMA_H2T(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "WOH":
                                bOk = DrawSection_COMA_WOH(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "2CW1":
                                bOk = DrawSection_COMA_2CW1(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "2CW2":
                                bOk = DrawSection_COMA_2CW2(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "1CW1":
                                bOk = DrawSection_COMA_1CW1(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "1CW2":
                                bOk = DrawSection_COMA_1CW2(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "4L":
                                bOk = DrawSection_COMA_4L(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                            case "HP":
                                bOk = DrawSection_COMA_HP(DA, barSec, xCenter, yTop, dSecScale, false);
                                break;
                        }
                        break;
                    }
            }
            return bOk;
        }

        /// <summary>
        /// Stores the same beta angle and material flag as the base method, but only handles shape
        /// SB under SType 0, 1 and 3, sending it to the STP rectangle routine. Every other type or
        /// shape returns true without drawing, and this method does not touch the modify-mode flag.
        /// </summary>
        protected bool DrawBemSpanSecSTPBase(DrawLib.VCadDrawTool DA,
           DBMS.AppDB.DataClass.Section.BarSection barSec,
           DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
           DBMS.AppDB.DataClass.Model.BemSpan bemSpan,
           double betaAngle,
           double xCenter,
           double yTop,
           double dSecScale)
        {
            bool bOk = true;
            DBMS.AppDB.DataClass.Model.Material mat = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(bemSpan.MatID, ref mat);

            _betaAngle = betaAngle;
            _isRCtype = (mat.Type  == "C");

            switch (barSec.SType)
            {

                case 0:       //Standard
                case 1:       //Built up section
                case 3:
                    {
                        switch (barSec.Shape)
                        {
                            case "SB":
                                bOk = this.DrawBemSpanSecRectSTP(DA, barSec, rbRec, xCenter, yTop, dSecScale);
                                break;
                        }
                        break;
                    }

            }
            return bOk;
        }


        /// <summary>
        /// Reads RebarTwoLayerMethod from the beam code on every call. A value of 1 selects the
        /// symmetry layout, and any other value selects the align layout.
        /// </summary>
        protected bool DrawBemSpanSecRect(DrawLib.VCadDrawTool DA,
             DBMS.AppDB.DataClass.Section.BarSection barSec,
             DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
             double xCenter,
             double yTop,
             double dScale)
        {
            int nConfineMethod = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarTwoLayerMethod;
            if (1 == nConfineMethod)
                return this.DrawBemSpanSecSymmetry(DA, barSec, rbRec, xCenter, yTop, dScale);
            else
                return this.DrawBemSpanSecAlign(DA, barSec, rbRec, xCenter, yTop, dScale);
        }



        /// <summary>
        /// STP counterpart of DrawBemSpanSecRect, using the same rule: 1 goes to
        /// DrawBemSpanSecSTPSymmetry and anything else to DrawBemSpanSecSTPAlign.
        /// </summary>
        protected bool DrawBemSpanSecRectSTP(DrawLib.VCadDrawTool DA,
            DBMS.AppDB.DataClass.Section.BarSection barSec,
            DBMS.AppDB.DataClass.Rebar.BemSecRebarRec rbRec,
            double xCenter,
            double yTop,
            double dScale)
        {
            int nConfineMethod = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarTwoLayerMethod;
            if (1 == nConfineMethod)
                return this.DrawBemSpanSecSTPSymmetry(DA, barSec, rbRec, xCenter, yTop, dScale);
            else
                return this.DrawBemSpanSecSTPAlign(DA, barSec, rbRec, xCenter, yTop, dScale);
        }
    }
}
