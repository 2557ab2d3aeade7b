/*
 * Draws steel and steel–concrete composite cross sections onto a DrawLib.VCadDrawTool, with
 * optional dimension lines. The pure steel shapes start with DrawSection_Outline1, which hands
 * back the outline point arrays, the dimension text and a dimension scale factor by out and ref
 * parameters. Some of them then add dimensions from those points, but only when the column or beam
 * list style allows it. The composite shapes first draw the concrete and rebar part through the
 * rectangle, beam-span, round or pipe routines, choosing a column or beam path from the rebar type
 * or bCol. They then overlay a steel shape by calling one of the pure steel methods. Every method
 * here returns true whatever happens inside it.
 */
namespace NORBEVIA.Display
{
    using NORBEVIA.MathLib;
    using MiviTro.Geometry;

    /// <summary>
    /// This class draw the concrete section.
    /// </summary>
    public partial class DrawConcSection
    {
        #region DrawSection_B
        /// <summary>
        /// Calls DrawSection_Outline1 for the outline data, then swaps the point arrays for the
        /// steel-only points. If Size[5] of SectI is nonzero and differs from Size[3], it adds
        /// three dimensions. The result is always true, so callers cannot use it to detect a
        /// drawing problem.
        /// </summary>
        private bool DrawSection_B(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            // The caller's active layer is saved here and put back just before return, so the
            // caller sees the same active layer as before the call.
            string strLayName = DA.GetActiveLayer();
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            // dMoveDis and dMoveDim go to DrawSection_Outline1 by ref. If it leaves them alone,
            // dMoveDim stays at 1 and the inner dimension style values are used unscaled.
            double dMoveDis = 0;
            double dMoveDim = 1;
            // Must run first, because every later step reads what it fills in: pinTypes, dPtX and
            // dPtY through out, and strDim, dMoveDis and dMoveDim through ref.
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            // Replaces dPtX and dPtY in place, based on pinTypes. Indices 0 to 8 used below refer
            // to these rewritten arrays, not to the arrays DrawSection_Outline1 returned.
            this.GetOnlySteelSectionPoints(barSec, pinTypes, ref dPtX, ref dPtY);

            // Dimension length and offset are the inner style values scaled by dMoveDim. For
            // example, LengthC 3 with dMoveDim 2 gives 6, and DistanceD 1.5 gives 3.
            double dDimLength_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dMoveDim;
            double dDimDistance_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dMoveDim;

            // Pairs dPtX[i] with dPtY[i] so the points can be used in vector arithmetic and in
            // GetCrossPoint below.
            Point2D[] arrPoint2D = this.ConvertToPoint2DArray(dPtX, dPtY);
            // Columns (bCol true) read the column list style flag, beams read the beam list style
            // flag. When the flag is off, the steel outline is still drawn but without dimensions.
            bool bDimVisible = bCol ? DBMS.AppDB.DataClass.ParaManager.Instance.ColumnListStyle.ColumnDimVisible : DBMS.AppDB.DataClass.ParaManager.Instance.BeamListStyle.BeamDimVisible;

            // Dimensions are added only when Size[5] is nonzero and not equal to Size[3]; in every
            // other case the method just restores the layer and returns.
            if (NORBEVIA.MathLib.Constants.NotEqualsZero(barSec.SectI.Size[5]) && NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[3], barSec.SectI.Size[5]))
            {
                if (bDimVisible)
                {
                    // pt1 is the midpoint of points 2 and 3. For example, (0,0) and (4,0) give
                    // (2,0).
                    Point2D pt1 = (arrPoint2D[2] + arrPoint2D[3]) / 2;
                    // The vector runs from point 3 to point 2. It is normalized, passed through
                    // RotateR90, and scaled by Size[2] × dScale. With Size[2] 10 and dScale 0.5,
                    // pt2 ends up 5 drawing units from pt1 along the rotated direction.
                    Vector2D vector = new Vector2D(arrPoint2D[3], arrPoint2D[2]);
                    Point2D pt2 = pt1 + vector.Normalize.RotateR90 * (barSec.SectI.Size[2] * dScale);
                    // This dimension passes 0 for length and distance, unlike the two below, which
                    // use the scaled inner style values.
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDim, 0, 0, true, DrawLib.DimTix.Right);

                    // GetCrossPoint is given the point array and the index pairs (0,1) and (6,7).
                    // The dimension then runs from outline point 1 to the returned point.
                    Point2D crossPoint1 = GetCrossPoint(arrPoint2D, 0, 1, 6, 7);
                    DA.DrawDimension(dPtX[1], dPtY[1], crossPoint1.x, crossPoint1.y, strDim, dDimLength_actual, dDimDistance_actual, false, DrawLib.DimTix.Right);

                    // Same as above with index pairs (0,1) and (5,8). This dimension starts at
                    // point 0 and passes true where the previous one passed false.
                    Point2D crossPoint2 = GetCrossPoint(arrPoint2D, 0, 1, 5, 8);
                    DA.DrawDimension(dPtX[0], dPtY[0], crossPoint2.x, crossPoint2.y, strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                }
            }

            // Puts back the layer captured on entry.
            DA.SetActiveLayer(strLayName);
            return true;
        }
        #endregion DrawSection_B

        #region DrawSection_2L
        /// <summary>
        /// Same preparation as DrawSection_B. Only one dimension is added, between steel points 7
        /// and 5, when SectI Size[4] is nonzero and the style flag is on.
        /// </summary>
        private bool DrawSection_2L(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string strLayName = DA.GetActiveLayer();
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            // Indices 5 and 7 below refer to the arrays after this rewrite.
            this.GetOnlySteelSectionPoints(barSec, pinTypes, ref dPtX, ref dPtY);

            double dDimLength_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dMoveDim;
            double dDimDistance_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dMoveDim;
            bool bDimVisible = bCol ? DBMS.AppDB.DataClass.ParaManager.Instance.ColumnListStyle.ColumnDimVisible : DBMS.AppDB.DataClass.ParaManager.Instance.BeamListStyle.BeamDimVisible;

            if (NORBEVIA.MathLib.Constants.NotEqualsZero(barSec.SectI.Size[4]))
            {
                if (bDimVisible)
                {
                    // Measures from point 7 to point 5 using the scaled inner dimension style.
                    DA.DrawDimension(dPtX[7], dPtY[7], dPtX[5], dPtY[5], strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                }
            }

            DA.SetActiveLayer(strLayName);
            return true;
        }
        #endregion DrawSection_2L

        #region DrawSection_2C
        /// <summary>
        /// Same flow as DrawSection_2L, but the single dimension joins points 9 and 7. The
        /// rewritten steel point arrays therefore need at least ten entries.
        /// </summary>
        private bool DrawSection_2C(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string strLayName = DA.GetActiveLayer();
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            this.GetOnlySteelSectionPoints(barSec, pinTypes, ref dPtX, ref dPtY);

            double dDimLength_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dMoveDim;
            double dDimDistance_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dMoveDim;
            bool bDimVisible = bCol ? DBMS.AppDB.DataClass.ParaManager.Instance.ColumnListStyle.ColumnDimVisible : DBMS.AppDB.DataClass.ParaManager.Instance.BeamListStyle.BeamDimVisible;

            if (NORBEVIA.MathLib.Constants.NotEqualsZero(barSec.SectI.Size[4]))
            {
                if (bDimVisible)
                {
                    // Drawn only when SectI Size[4] is nonzero and dimensions are visible for this
                    // member kind.
                    DA.DrawDimension(dPtX[9], dPtY[9], dPtX[7], dPtY[7], strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                }
            }

            DA.SetActiveLayer(strLayName);
            return true;
        }
        #endregion DrawSection_2C

        #region DrawSection_H2T
        /// <summary>
        /// Only the outline call runs. There is no layer save or restore, no steel-point rewrite
        /// and no dimensioning, and all outputs are discarded.
        /// </summary>
        private bool DrawSection_H2T(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            return true;
        }
        #endregion DrawSection_H2T

        #region DrawSection_HT
        /// <summary>
        /// Same as DrawSection_H2T: the outline call only, with its outputs unused.
        /// </summary>
        private bool DrawSection_HT(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            return true;
        }
        #endregion DrawSection_HT

        #region DrawSection_RBO
        /// <summary>
        /// Draws the concrete and rebar part first, then overlays the steel shape through
        /// DrawSection_B at the same origin and scale.
        /// </summary>
        private bool DrawSection_RBO(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            // The column path is taken when secBar is a ColSecRebar or when bCol is true. If bCol
            // is true but secBar is another type, the `as` cast hands null to DrawColSectionRect.
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                // On the beam path the rebar is cast with `as` to BemSecRebarRec, so any other
                // rebar type arrives as null.
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            // Runs after the concrete drawing, so the steel outline and its dimensions are drawn
            // last.
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_RBO

        #region DrawSection_RBC
        /// <summary>
        /// Same steps as DrawSection_RBO: rectangular concrete and rebar, then the DrawSection_B
        /// steel overlay.
        /// </summary>
        private bool DrawSection_RBC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_RBC

        #region DrawSection_RPO
        /// <summary>
        /// Draws the pipe part and then the rectangular part. No steel overlay method is called
        /// afterwards.
        /// </summary>
        private bool DrawSection_RPO(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            // part is computed before the branch because both the column and beam paths pass it to
            // DrawColSectionPipe.
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                // On the column path, pipe and rectangle both receive the rebar as ColSecRebar (or
                // null if the cast fails).
                DrawColSectionPipe(part, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                // On the beam path the pipe is drawn with null rebar; the rebar goes only to
                // DrawBemSpanSecRect.
                DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            return true;
        }
        #endregion DrawSection_RPO

        #region DrawSection_RPC
        /// <summary>
        /// Same steps as DrawSection_RPO.
        /// </summary>
        private bool DrawSection_RPC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale,bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionPipe(part, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            return true;
        }
        #endregion DrawSection_RPC

        #region DrawSection_RIB
        /// <summary>
        /// Rectangular concrete and rebar as in DrawSection_RBO, but the steel overlay comes from
        /// DrawSection_H.
        /// </summary>
        private bool DrawSection_RIB(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_H(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_RIB

        #region DrawSection_RH2T
        /// <summary>
        /// Rectangular concrete and rebar, then DrawSection_H2T. That method only calls the outline
        /// routine, so no steel dimensions appear.
        /// </summary>
        private bool DrawSection_RH2T(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_H2T(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_RH2T

        #region DrawSection_RHT
        /// <summary>
        /// Rectangular concrete and rebar, then DrawSection_HT, which like DrawSection_H2T adds no
        /// dimensions.
        /// </summary>
        private bool DrawSection_RHT(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_HT(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_RHT

        #region DrawSection_CBO
        /// <summary>
        /// Round concrete drawn by DrawColSectionRound on both paths, then the DrawSection_B steel
        /// overlay.
        /// </summary>
        private bool DrawSection_CBO(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                // On the beam path no rebar is passed, so only the column path gives
                // DrawColSectionRound rebar data.
                DrawColSectionRound(part, false, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_CBO

        #region DrawSection_CBC
        /// <summary>
        /// Same steps as DrawSection_CBO.
        /// </summary>
        private bool DrawSection_CBC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_CBC

        #region DrawSection_CPO
        /// <summary>
        /// Pipe first, then round, on both paths. The beam path passes null rebar to both calls,
        /// and no steel overlay follows.
        /// </summary>
        private bool DrawSection_CPO(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionPipe(part, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
                DrawColSectionRound(part, false, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            return true;
        }
        #endregion DrawSection_CPO

        #region DrawSection_CPC
        /// <summary>
        /// Same steps as DrawSection_CPO.
        /// </summary>
        private bool DrawSection_CPC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale,bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionPipe(part, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
                DrawColSectionRound(part, false, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            return true;
        }
        #endregion DrawSection_CPC

        #region DrawSection_CIB
        /// <summary>
        /// Round concrete as in DrawSection_CBO, with the steel overlay from DrawSection_H.
        /// </summary>
        private bool DrawSection_CIB(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            DrawSection_H(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_CIB

        #region DrawSection_EBC
        /// <summary>
        /// Same steps as DrawSection_RBO: rectangular concrete and rebar, then the DrawSection_B
        /// overlay.
        /// </summary>
        private bool DrawSection_EBC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_EBC

        #region DrawSection_BSTF
        /// <summary>
        /// Same steps as DrawSection_EBC.
        /// </summary>
        private bool DrawSection_BSTF(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
                DrawColSectionRect(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawBemSpanSecRect(DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec, xCenter, yTop, dSecScale);
            }
            DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, bCol);
            return true;
        }
        #endregion DrawSection_BSTF

        #region DrawSection_EPC
        /// <summary>
        /// Round part first, then the pipe. The pipe call comes after the branch and always
        /// receives null rebar, whichever path ran.
        /// </summary>
        private bool DrawSection_EPC(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                // The beam path calls the DrawColSectionRound overload that takes no bool
                // argument, with null rebar.
                DrawColSectionRound(part, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
            return true;
        }
        #endregion DrawSection_EPC

        #region DrawSection_PSTF
        /// <summary>
        /// Pipe part inside the branch, then the round part after it.
        /// </summary>
        private bool DrawSection_PSTF(bool isEndPart, DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, DBMS.AppDB.DataClass.Rebar.SecRebar secBar, double xCenter, double yTop, double dSecScale, bool bCol)
        {
            ColSectPart part = isEndPart ? ColSectPart.EndJ : ColSectPart.EndI;
            if (secBar is DBMS.AppDB.DataClass.Rebar.ColSecRebar || bCol) // 柱钢筋
            {
                DrawColSectionPipe(part, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);
            }
            else // 梁钢筋
            {
                DrawColSectionPipe(part, DA, barSec, null, xCenter, yTop, dSecScale);
            }
            // Runs for both paths. secBar is cast to ColSecRebar here, so on the beam path it is
            // usually null unless secBar is itself a ColSecRebar.
            DrawColSectionRound(part, false, DA, barSec, secBar as DBMS.AppDB.DataClass.Rebar.ColSecRebar, xCenter, yTop, dSecScale);

            return true;
        }
        #endregion DrawSection_PSTF

        #region DrawSection_COMA_2H
        /// <summary>
        /// Only the outline call runs, with its outputs discarded; the same holds for the next
        /// three COMA methods.
        /// </summary>
        private bool DrawSection_COMA_2H(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            return true;
        }
        #endregion DrawSection_COMA_2H

        #region DrawSection_COMA_HC1
        /// <summary>
        /// Outline only, as in DrawSection_COMA_2H.
        /// </summary>
        private bool DrawSection_COMA_HC1(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            return true;
        }
        #endregion DrawSection_COMA_HC1

        #region DrawSection_COMA_HC2
        /// <summary>
        /// Outline only, as in DrawSection_COMA_2H.
        /// </summary>
        private bool DrawSection_COMA_HC2(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);
            return true;
        }
        #endregion DrawSection_COMA_HC2

        #region DrawSection_COMA_HT
        /// <summary>
        /// Outline only, as in DrawSection_COMA_2H.
        /// </summary>
        private bool DrawSection_COMA_HT(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);
            return true;
        }
        #endregion DrawSection_COMA_HT

        #region DrawSection_COMA_2T1
        /// <summary>
        /// Unlike DrawSection_B, the dimensions here use the raw DrawSection_Outline1 points with
        /// no steel-point rewrite. Each block compares a SectI size with the matching SectJ size
        /// and dimensions only the sizes that differ. Index 15 is used, so at least sixteen points
        /// are needed.
        /// </summary>
        private bool DrawSection_COMA_2T1(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string strLayName = DA.GetActiveLayer();
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            double dDimLength_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dMoveDim;
            double dDimDistance_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dMoveDim;

            Point2D[] arrPoint2D = this.ConvertToPoint2DArray(dPtX, dPtY);
            bool bDimVisible = bCol ? DBMS.AppDB.DataClass.ParaManager.Instance.ColumnListStyle.ColumnDimVisible : DBMS.AppDB.DataClass.ParaManager.Instance.BeamListStyle.BeamDimVisible;

            // R1,t1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[0], barSec.SectJ.Size[0]))
            {
                // Three crossing points are taken against the line of points 1 and 2, with pairs
                // (4,5), (9,10) and (13,14). Two dimensions follow: point 1 to cp1, and cp2 to
                // cp3.
                if (bDimVisible)
                {
                    Point2D cp1 = GetCrossPoint(arrPoint2D, 4, 5, 1, 2);
                    Point2D cp2 = GetCrossPoint(arrPoint2D, 9, 10, 1, 2);
                    Point2D cp3 = GetCrossPoint(arrPoint2D, 13, 14, 1, 2);

                    DA.DrawDimension(dPtX[1], dPtY[1], cp1.x, cp1.y, strDim, dDimLength_actual, dDimDistance_actual, true);
                    DA.DrawDimension(cp2.x, cp2.y, cp3.x, cp3.y, strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // 两块连接的变截面钢板长边尺寸t2
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[1], barSec.SectJ.Size[1]))
            {
                if (bDimVisible)
                {
                    // Two dimensions, on the segments from point 0 to point 1 and from point 13 to
                    // point 14.
                    DA.DrawDimension(dPtX[0], dPtY[0], dPtX[1], dPtY[1], strDim, dDimLength_actual, dDimDistance_actual, true);
                    DA.DrawDimension(dPtX[13], dPtY[13], dPtX[14], dPtY[14], strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // 不同截面尺寸H1
            if (NORBEVIA.MathLib.Constants.NotEqualsZero(barSec.SectI.Size[4]))
            {
                // Gated on SectI Size[4] being nonzero, not on an I/J difference, so it can appear
                // even when both ends match.
                if (bDimVisible)
                {
                    // cp1 and cp2 are recomputed because the ones above are scoped to the earlier
                    // block and may not have been computed. The dimension runs between the two
                    // crossing points.
                    Point2D cp1 = GetCrossPoint(arrPoint2D, 4, 5, 1, 2);
                    Point2D cp2 = GetCrossPoint(arrPoint2D, 9, 10, 1, 2);
                    DA.DrawDimension(cp1.x, cp1.y, cp2.x, cp2.y, strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // R2,T1，两块变截面钢板窄边尺寸B1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[2], barSec.SectJ.Size[2]))
            {
                if (bDimVisible)
                {
                    // Both dimensions pass 0 for length and distance. The first measures from
                    // point 5 to point 4 with false, the second from point 9 to point 10 with
                    // true.
                    DA.DrawDimension(dPtX[5], dPtY[5], dPtX[4], dPtY[4], strDim, 0.0, 0.0, false, DrawLib.DimTix.Right);
                    DA.DrawDimension(dPtX[9], dPtY[9], dPtX[10], dPtY[10], strDim, 0.0, 0.0, true, DrawLib.DimTix.Right);
                }
            }

            // R2,T1，两块变截面钢板高边尺寸H1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[3], barSec.SectJ.Size[3]))
            {
                if (bDimVisible)
                {
                    // Measures points 0 to 7 and points 14 to 15 with the scaled style, passing
                    // false and then true.
                    DA.DrawDimension(dPtX[0], dPtY[0], dPtX[7], dPtY[7], strDim, dDimLength_actual, dDimDistance_actual, false, DrawLib.DimTix.Right);
                    DA.DrawDimension(dPtX[14], dPtY[14], dPtX[15], dPtY[15], strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                }
            }

            // Puts back the layer captured on entry.
            DA.SetActiveLayer(strLayName);
            return true;
        }
        #endregion DrawSection_COMA_2T1

        #region DrawSection_COMA_2T2
        /// <summary>
        /// Same I/J comparison scheme as DrawSection_COMA_2T1, but the crossing points lie on the
        /// line of points 3 and 4. Index 16 is used, so at least seventeen points are needed.
        /// </summary>
        private bool DrawSection_COMA_2T2(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string strLayName = DA.GetActiveLayer();
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);

            double dDimLength_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dMoveDim;
            double dDimDistance_actual = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dMoveDim;

            Point2D[] arrPoint2D = this.ConvertToPoint2DArray(dPtX, dPtY);
            bool bDimVisible = bCol ? DBMS.AppDB.DataClass.ParaManager.Instance.ColumnListStyle.ColumnDimVisible : DBMS.AppDB.DataClass.ParaManager.Instance.BeamListStyle.BeamDimVisible;

            // R1,t1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[0], barSec.SectJ.Size[0]))
            {
                if (bDimVisible)
                {
                    // The crossing points come from pairs (0,1), (9,10) and (13,14) against (3,4).
                    // Dimensions run from cp1 to point 4 and from cp2 to cp3.
                    Point2D cp1 = GetCrossPoint(arrPoint2D, 0, 1, 3, 4);
                    Point2D cp2 = GetCrossPoint(arrPoint2D, 9, 10, 3, 4);
                    Point2D cp3 = GetCrossPoint(arrPoint2D, 13, 14, 3, 4);

                    DA.DrawDimension(cp1.x, cp1.y, dPtX[4], dPtY[4], strDim, dDimLength_actual, dDimDistance_actual, true);
                    DA.DrawDimension(cp2.x, cp2.y, cp3.x, cp3.y, strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // 两块连接的变截面钢板长边尺寸t2
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[1], barSec.SectJ.Size[1]))
            {
                if (bDimVisible)
                {
                    // Both ends use dPtY[0], so the dimension is horizontal at the height of point
                    // 0 and spans only the X gap. For example, dPtX[5] 10 and dPtX[4] 30 give a
                    // span of 20.
                    DA.DrawDimension(dPtX[5], dPtY[0], dPtX[4], dPtY[0], strDim, dDimLength_actual, dDimDistance_actual, true);
                    // Same idea at the height of point 13, spanning the X values of points 10 and
                    // 9.
                    DA.DrawDimension(dPtX[10], dPtY[13], dPtX[9], dPtY[13], strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // 不同截面尺寸H1
            if (NORBEVIA.MathLib.Constants.NotEqualsZero(barSec.SectI.Size[4]))
            {
                if (bDimVisible)
                {
                    // One crossing point, from pair (9,10) against (3,4). The dimension runs from
                    // point 4 to that point.
                    Point2D cp1 = GetCrossPoint(arrPoint2D, 9, 10, 3, 4);
                    DA.DrawDimension(dPtX[4], dPtY[4], cp1.x, cp1.y, strDim, dDimLength_actual, dDimDistance_actual, true);
                }
            }

            // R2,T1，两块变截面钢板窄边尺寸B1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[2], barSec.SectJ.Size[2]))
            {
                if (bDimVisible)
                {
                    // Zero length and distance for both. Points 0 to 1 pass true, points 14 to 13
                    // pass false.
                    DA.DrawDimension(dPtX[0], dPtY[0], dPtX[1], dPtY[1], strDim, 0.0, 0.0, true, DrawLib.DimTix.Right);
                    DA.DrawDimension(dPtX[14], dPtY[14], dPtX[13], dPtY[13], strDim, 0.0, 0.0, false, DrawLib.DimTix.Right);
                }
            }

            // R2,T1，两块变截面钢板高边尺寸H1
            if (NORBEVIA.MathLib.Constants.NotEquals(barSec.SectI.Size[3], barSec.SectJ.Size[3]))
            {
                if (bDimVisible)
                {
                    // Measures points 5 to 6 and points 16 to 9 with the scaled inner style.
                    DA.DrawDimension(dPtX[5], dPtY[5], dPtX[6], dPtY[6], strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                    DA.DrawDimension(dPtX[16], dPtY[16], dPtX[9], dPtY[9], strDim, dDimLength_actual, dDimDistance_actual, true, DrawLib.DimTix.Right);
                }
            }

            // Puts back the layer captured on entry.
            DA.SetActiveLayer(strLayName);
            return true;
        }
        #endregion DrawSection_COMA_2T2
        #region DrawSection_COMA_H2T
        /// <summary>
        /// Outline only, with no layer handling and no dimensions, as in the other outline-only
        /// COMA methods.
        /// </summary>
        private bool DrawSection_COMA_H2T(DrawLib.VCadDrawTool DA, DBMS.AppDB.DataClass.Section.BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            int[] pinTypes;
            double[] dPtX;
            double[] dPtY;
            string strDim = string.Empty;
            double dMoveDis = 0;
            double dMoveDim = 1;
            this.DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out pinTypes, out dPtX, out dPtY, ref strDim, ref dMoveDis, ref dMoveDim, bCol);
            return true;
        }
        #endregion DrawSection_COMA_H2T
    }
}
