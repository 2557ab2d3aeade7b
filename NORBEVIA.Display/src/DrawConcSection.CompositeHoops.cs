/*
 * Draws several section shapes of a member with their dimensions, lays out column hoop legs, and
 * provides the rotation and placement helpers these share. Each DrawSection_COMA_* method saves
 * the active layer and calls DrawSection_Outline1, which draws the outline and returns its vertex
 * coordinates, dimension style name and dimension scale. The method then adds dimensions between
 * chosen vertices, midpoints or line crossings, and restores the layer. LocateColHoop chooses
 * which bar positions carry hoop legs, and DrawColHoop and DrawColHoopWithSize turn such index
 * lists into tie legs inside a rectangular hoop. The rotation helpers share the base point stored
 * by SetRotateBasePoiont, and GetLeftPosition and GetTopPosition record centre offsets in
 * _dCenterOffsetDist_X and _dCenterOffsetDist_Y as they compute positions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.MathLib;
using Color = System.Drawing.Color;
using Point2D = NORBEVIA.MathLib.Point2D;
using Line2D = NORBEVIA.MathLib.Line2D;
using Vector2D = NORBEVIA.MathLib.Vector2D;
using Point3D = NORBEVIA.MathLib.Point3D;
using System.Drawing;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdObjects;

namespace NORBEVIA.Display
{
    public partial class DrawConcSection
    {
        #region Draw Colmm Section
        /// <summary>
        /// Draws the outline through DrawSection_Outline1 and adds up to five dimension groups,
        /// taken from the outline's vertex indices 0 to 23. Each group is drawn only when the
        /// dimension-visibility setting is on and its own size test passes. Always returns true.
        /// </summary>
        private bool DrawSection_COMA_WOH(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            // Restored at the end, so the caller keeps drawing on its own layer after the outline
            // and dimensions are placed.
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            // Fills xp and yp with the outline vertices that the index-based dimension code below
            // relies on, and sets strDimStyle and dScaleDim.
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            // Extension length and offset of the inner dimension style, scaled by the factor
            // DrawSection_Outline1 returned, so dimension geometry follows the section's drawing
            // scale.
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            // Point form of the same vertices, used for midpoints and line crossings.
            var outline = ConvertToPoint2DArray(xp, yp);
            // A column reads the column visibility setting and a beam reads the beam one.
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimH
            if (Constants.NotEquals(barSec.SectI.Size[0], barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    // Crossing of the line through vertices 6 and 7 with the line through vertices
                    // 1 and 2, which is the edge the following dimensions measure along.
                    var ptStart = GetCrossPoint(outline, 6, 7, 1, 2);
                    var ptEnd = GetCrossPoint(outline, 13, 14, 1, 2);

                    var pt = GetCrossPoint(outline, 19, 20, 1, 2);

                    // Two dimensions on that edge: from vertex 1 to the first crossing, then from
                    // the crossing with the 13–14 line to the crossing with the 19–20 line.
                    DA.DrawDimension(xp[1], yp[1],
                                        ptStart.x, ptStart.y, strDimStyle, c, d, true);
                    DA.DrawDimension(ptEnd.x, ptEnd.y,
                                        pt.x, pt.y, strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimB
            // Width dimensions appear only when Size[1] differs between the two ends; they span
            // vertices 0–1 and 19–20.
            if (Constants.NotEquals(barSec.SectI.Size[1], barSec.SectJ.Size[1]))
            {
                if (visibleDim)
                {
                    DA.DrawDimension(xp[0], yp[0],
                                        xp[1], yp[1], strDimStyle, c, d, true);
                    DA.DrawDimension(xp[19], yp[19],
                                        xp[20], yp[20], strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimT
            if (Constants.NotEqualsZero(barSec.SectI.Size[4]))
            {
                if (visibleDim)
                {
                    // Same two crossings on the 1–2 line as in the height group, now measured
                    // against each other as a single span.
                    var ptStart = GetCrossPoint(outline, 6, 7, 1, 2);
                    var pt = GetCrossPoint(outline, 13, 14, 1, 2);
                    DA.DrawDimension(ptStart.x, ptStart.y,
                                        pt.x, pt.y, strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimUpCover
            // Each dimension runs between the midpoints of two outline edges, one pair at 3–4 and
            // 9–10 and another at 16–17 and 22–23.
            if (Constants.NotEquals(barSec.SectI.Size[2], barSec.SectJ.Size[2]))
            {
                if (visibleDim)
                {
                    var pt1Start = (outline[3] + outline[4]) / 2;
                    var pt1End = (outline[10] + outline[9]) / 2;

                    var pt2Start = (outline[16] + outline[17]) / 2;
                    var pt2End = (outline[23] + outline[22]) / 2;

                    // Passing 0 for both extension length and offset draws the dimension directly
                    // on the line between the two midpoints, with 3D arrow ticks.
                    DA.DrawDimension(pt1End.x, pt1End.y,
                                        pt1Start.x, pt1Start.y, strDimStyle, 0, 0, true, DimTix.ARROWS3D);
                    DA.DrawDimension(pt2End.x, pt2End.y,
                                        pt2Start.x, pt2Start.y, strDimStyle, 0, 0, true, DimTix.ARROWS3D);
                }
            }
            #endregion

            #region dimDownCover
            // Drawn only when Size[3] differs between the two ends, on the edges 7–8 and 20–21.
            if (Constants.NotEquals(barSec.SectI.Size[3], barSec.SectJ.Size[3]))
            {
                if (visibleDim)
                {
                    DA.DrawDimension(xp[7], yp[7],
                                            xp[8], yp[8], strDimStyle, c, d, true, DimTix.ARROWS3D);
                    DA.DrawDimension(xp[20], yp[20],
                                        xp[21], yp[21], strDimStyle, c, d, true, DimTix.ARROWS3D);
                }
            }
            #endregion
            // Restores the layer saved on entry.
            DA.SetActiveLayer(sOldLayer);
            return true;
        }

        /// <summary>
        /// Same flow as DrawSection_COMA_WOH, but each dimension is gated by a SectJ size being
        /// non-zero together with visibility. Always returns true.
        /// </summary>
        private bool DrawSection_COMA_2CW1(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            var outline = ConvertToPoint2DArray(xp, yp);
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimB
            // Width span between vertices 9 and 7, drawn only when SectJ.Size[0] is not zero.
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    //pos2
                    DA.DrawDimension(xp[9], yp[9],
                                        xp[7], yp[7], strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimH
            if (Constants.NotEqualsZero(barSec.SectJ.Size[1]))
            {
                if (visibleDim)
                {
                    // Midpoints of edges 19–20 and 18–21; with zero extension and offset the
                    // dimension lies on the line joining them.
                    var pt1 = (outline[19] + outline[20]) / 2;
                    var pt2 = (outline[18] + outline[21]) / 2;
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, 0, 0, false, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }

        /// <summary>
        /// Same flow as DrawSection_COMA_2CW1; only the width dimension's endpoints differ. Always
        /// returns true.
        /// </summary>
        private bool DrawSection_COMA_2CW2(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            var outline = ConvertToPoint2DArray(xp, yp);
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimB
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    //pos1
                    var pt1 = GetCrossPoint(outline, 11, 21, 9, 16);
                    var pt2 = GetCrossPoint(outline, 5, 18, 0, 7);
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimH
            // Height is measured between the midpoints of edges 19–20 and 18–21, as in
            // DrawSection_COMA_2CW1.
            if (Constants.NotEqualsZero(barSec.SectJ.Size[1]))
            {
                if (visibleDim)
                {
                    var pt1 = (outline[19] + outline[20]) / 2;
                    var pt2 = (outline[18] + outline[21]) / 2;
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, 0, 0, false, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }
        /// <summary>
        /// Works like the two-vertex variants above, using a shorter list of outline vertex
        /// indices. Always returns true.
        /// </summary>
        private bool DrawSection_COMA_1CW1(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            var outline = ConvertToPoint2DArray(xp, yp);
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimB
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    var pt1 = GetCrossPoint(outline, 2, 12, 0, 7);
                    var pt2 = GetCrossPoint(outline, 9, 10, 0, 7);
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimH
            if (Constants.NotEqualsZero(barSec.SectJ.Size[1]))
            {
                if (visibleDim)
                {
                    // Midpoints of edges 10–11 and 9–12 give the height span.
                    var pt1 = (outline[10] + outline[11]) / 2;
                    var pt2 = (outline[9] + outline[12]) / 2;
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, 0, 0, false, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }

        /// <summary>
        /// Same as DrawSection_COMA_1CW1 except that the width dimension starts at vertex 0 instead
        /// of at a crossing. Always returns true.
        /// </summary>
        private bool DrawSection_COMA_1CW2(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            var outline = ConvertToPoint2DArray(xp, yp);
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimB
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    //pos2
                    var pt = GetCrossPoint(outline, 9, 10, 0, 7);
                    DA.DrawDimension(xp[0], yp[0],
                        pt.x, pt.y, strDimStyle, c, d, true);
                }
            }
            #endregion

            #region dimH
            if (Constants.NotEqualsZero(barSec.SectJ.Size[1]))
            {
                if (visibleDim)
                {
                    // Height is measured between the midpoints of edges 10–11 and 9–12.
                    var pt1 = (outline[10] + outline[11]) / 2;
                    var pt2 = (outline[9] + outline[12]) / 2;
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, 0, 0, false, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }
        /// <summary>
        /// Draws only one dimension, from vertex 3 to vertex 8, and does not need the point array
        /// the other variants build. Always returns true.
        /// </summary>
        private bool DrawSection_COMA_4L(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimB
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    // Vertex coordinates are used directly, with 3D arrow ticks.
                    DA.DrawDimension(xp[3], yp[3],
                                        xp[8], yp[8], strDimStyle, c, d, true, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }
        /// <summary>
        /// Two dimensions, both gated on SectJ.Size[0] being non-zero and on visibility. Always
        /// returns true.
        /// </summary>
        private bool DrawSection_COMA_HP(VCadDrawTool DA, BarSection barSec, double xCenter, double yTop, double dScale, bool bCol)
        {
            string sOldLayer = DA.GetActiveLayer();

            int[] rebarIndex;
            double[] xp, yp;
            string strDimStyle = string.Empty;
            double rotAngle = 0;
            double dScaleDim = 1;
            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale, out rebarIndex, out xp, out yp,
                                 ref strDimStyle, ref rotAngle, ref dScaleDim, bCol);
            double c = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleDim;
            double d = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleDim;

            var outline = ConvertToPoint2DArray(xp, yp);
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            #region dimH
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    // First dimension runs between the midpoints of edges 13–14 and 18–19, using
                    // the style's extension length and offset.
                    var pt1 = (outline[13] + outline[14]) / 2;
                    var pt2 = (outline[18] + outline[19]) / 2;
                    DA.DrawDimension(pt1.x, pt1.y, pt2.x, pt2.y, strDimStyle, c, d, true, DimTix.ARROWS3D);
                }
            }
            if (Constants.NotEqualsZero(barSec.SectJ.Size[0]))
            {
                if (visibleDim)
                {
                    // Second dimension runs between the midpoints of edges 19–20 and 18–21, drawn
                    // from the second midpoint to the first with no offset.
                    var pt1 = (outline[19] + outline[20]) / 2;
                    var pt2 = (outline[18] + outline[21]) / 2;
                    DA.DrawDimension(pt2.x, pt2.y, pt1.x, pt1.y, strDimStyle, 0, 0, false, DimTix.ARROWS3D);
                }
            }
            #endregion
            DA.SetActiveLayer(sOldLayer);
            return true;
        }
        #endregion

        /// <summary>
        /// Spreads iHoopNum leg positions over bar indices 0 to iRebarNum-1 in arrIndex and returns
        /// their count. The two ends come first, then positions are added alternately after the
        /// left group and before the right group, moving inward. Example with 7 bars and 4 legs:
        /// [0,6], gap round(7/4)=2 gives [0,2,6], then 6-2 gives [0,2,4,6], so it returns 4.
        /// </summary>
        protected int LocateColHoop(int iRebarNum, int iHoopNum,
                                          ref DBMS.AppDB.DataClass.Types.T_Int_List arrIndex)
        {
            // Returns -1 when there are more legs than bars, and 0 when either count is not
            // positive. These early returns leave arrIndex as it was passed in.
            if (iRebarNum < iHoopNum)
            {
                return -1;
            }
            if (iRebarNum <= 0)
            {
                return 0;
            }
            if (iHoopNum <= 0)
            {
                return 0;
            }

            // From here on the list is rebuilt from scratch, starting with the first bar.
            arrIndex.Clear();
            arrIndex.Add(0);
            if (1 == iHoopNum)
            {
                return 1;
            }
            // Last bar index; with exactly two legs the list is just the two ends.
            arrIndex.Add(iRebarNum - 1);
            if (2 == iHoopNum)
            {
                return 2;
            }
            bool bAdd = true;
            int j = 0;
            int gap = 0, insert = 0;
            int iRNum = iRebarNum;
            int iHNum = iHoopNum;
            // Each pass through the loop inserts one index. bAdd alternates between adding on the
            // left and mirroring on the right, so legs are placed in symmetric pairs.
            while (arrIndex.Count < iHoopNum)
            {
                if (bAdd)
                {
                    // Bars left divided by legs left, rounded. Math.Round rounds halves to even by
                    // default; the 1e-6 nudge makes an exact half round up, so 5/2 gives 3 instead
                    // of 2.
                    gap = (int)(Math.Round((double)iRNum / (double)iHNum + 1e-6));
                    // j is the position of the last index in the left group; the new index goes
                    // just after it.
                    insert = j;
                    arrIndex.Insert(insert + 1, arrIndex[insert] + gap);
                }
                else
                {
                    // Mirror step: inserts before the j-th index counted from the end, one gap
                    // below it, reusing the gap computed in the preceding add step.
                    insert = arrIndex.Count - 1 - j;
                    arrIndex.Insert(insert, arrIndex[insert] - gap);

                    // A pair has now been placed, so two gaps of bars and two legs are taken out
                    // of the remaining counts before the next gap is computed, and j moves one
                    // step inward.
                    iRNum = iRNum - gap * 2;
                    iHNum = iHNum - 2;

                    j++;
                }
                bAdd = !bAdd;
            }
            return arrIndex.Count;
        }

        /// <summary>
        /// Draws the tie legs for the interior bar positions listed in arrBIndex (across the width)
        /// and arrHIndex (across the height), then the enclosing rectangular hoop. Returns false
        /// without drawing when either leg count is below 2, since the spacing divides by count
        /// minus 1.
        /// </summary>
        protected bool DrawColHoop(VCadDrawTool DA, double x0, double y0, double x8, double y8,
                                        double scale, double dRebarRadius, int iLegBNum, int iLegHNum,
                                        DBMS.AppDB.DataClass.Types.T_Int_List arrBIndex, DBMS.AppDB.DataClass.Types.T_Int_List arrHIndex,
                                        double rotAng)
        {
            if (iLegBNum < 2 || iLegHNum < 2)
            {
                return false;
            }

            double dCCoverToHoop = ParaManager.Instance.ColumnCode.Cover_Inner;
            // Distance from the outline edge to the centre of a corner bar: inner cover at drawing
            // scale plus the bar radius.
            double dCCover = dCCoverToHoop * scale + dRebarRadius;
            // Centre-to-centre spacing of bar positions along the width. Example: width 60,
            // dCCover 5 and 6 positions give (60-10)/5 = 10.
            double gap = (x8 - x0 - 2 * dCCover) / (iLegBNum - 1);
            double gapH = (y8 - y0 - 2 * dCCover) / (iLegHNum - 1);

            //现在将hc和辅助hc部分都画上，即将hc、辅助hc、对面的hc、下一层的辅助hc全部画上
            double x = x0 + dCCover + gap;
            // Number of legs hung from the top. When the list also holds both end indices, Count-2
            // is the number of interior legs and half of them go on each side; with three entries
            // one leg hangs from the top. Example: 6 entries give 2 from the top and 2 from the
            // bottom.
            var halfCount = arrBIndex.Count == 3 ? 1 : (arrBIndex.Count - 2) / 2;
            double dRadius = dRebarRadius;
            double lrRate = 0;
            // Leg length: the full height minus cover at each end. dCCover - dRadius is the cover
            // alone at drawing scale, which is where the hoop centre line runs.
            double aLen = y8 - y0 - (dCCover - dRadius) * 2;
            double y = 0;
            int nIndex = 0;
            Vector2D legDir;
            for (int i = 1; i < iLegBNum - 1; i++)
            {
                if (arrBIndex.Contains(i))
                {
                    nIndex++;

                    // The first halfCount legs hang downward from the top and are shifted one
                    // radius left. The rest rise from the bottom and are shifted one radius right.
                    lrRate = nIndex <= halfCount ? -1 : 1;
                    legDir = nIndex <= halfCount ? Vector2D.NegYAxis : Vector2D.PosYAxis;
                    y = nIndex <= halfCount ? y8 - dCCover + dRadius : y0 + dCCover - dRadius;

                    DrawTieRebar(DA, x + lrRate * dRadius, y, aLen, dRadius / 2, dRadius, legDir, true);
                }
                // Advances for every position, listed or not, so each leg sits at its bar's x.
                x += gap;
            }
            // The height direction repeats the width logic with the axes swapped. The first legs
            // start at the left side and point +X, the rest start at the right and point −X.
            nIndex = 0;
            double y2 = y0 + dCCover + gapH;
            halfCount = arrHIndex.Count == 3 ? 1 : (arrHIndex.Count - 2) / 2;
            double aLen2 = x8 - x0 - (dCCover - dRadius) * 2;
            for (int i = 1; i < iLegHNum - 1; i++)
            {
                if (arrHIndex.Contains(i))
                {
                    nIndex++;

                    lrRate = nIndex <= halfCount ? -1 : 1;
                    legDir = nIndex <= halfCount ? Vector2D.PosXAxis : Vector2D.NegXAxis;
                    // Despite its name, y holds the x coordinate of the leg start in this loop.
                    y = nIndex <= halfCount ? x0 + dCCover - dRadius : x8 - dCCover + dRadius;

                    DrawTieRebar(DA, y, y2 + lrRate * dRadius, aLen2, dRadius / 2, dRadius, legDir, true);
                }
                y2 += gapH;
            }
            // Rectangle at the cover offset from the outline's lower-left corner, aLen2 wide and
            // aLen high, drawn after all legs.
            DrawRectHoop(DA, x0 + dCCover - dRadius, y0 + dCCover - dRadius, aLen2, aLen, dRadius, 1);

            return true;
        }


        /// <summary>
        /// Draws the same ties as DrawColHoop, but places the width-direction legs and then the
        /// height-direction legs as separate details to the right of the section. The first leg of
        /// each direction is drawn with its size text, and the hoop rectangle carries sizes and
        /// hoopDia.
        /// </summary>
        protected bool DrawColHoopWithSize(VCadDrawTool DA, double x0, double y0, double x8, double y8,
                                        double scale, double dRebarRadius, int iLegBNum, int iLegHNum,
                                        DBMS.AppDB.DataClass.Types.T_Int_List arrBIndex, DBMS.AppDB.DataClass.Types.T_Int_List arrHIndex,
                                        double rotAng, string hoopDia)
        {
            TextStyle ts = ParaManager.Instance.TextStyle_List[(int)eDimTextType.TIE_REBAR];
            double drawingScale = (1 / DA.GetDrawingScales());
            // Text size factor: a fixed 180 when _isModifyMode is set, otherwise the reciprocal of
            // the drawing scale.
            double mangnify = _isModifyMode ? 180 : (drawingScale);
            double textHeight_ = ts.Height * mangnify;
            string tsName = ts.Name;
            // If a style with this name already exists at a different height, the rounded height
            // is appended to the name. Example: name "T" at height 2.5×100 becomes "T250", which
            // keeps the existing style unchanged.
            if (Constants.NotEquals(DA.GetTextStyle(tsName).Height, textHeight_))
            {
                tsName = String.Format("{0}{1}", tsName, Math.Round(textHeight_));
            }
            // Registered before the leg-count check, so the text style is added even when the
            // method then returns false.
            DA.AddTextStyle(tsName, ts.Font, textHeight_, ts.Underline, ts.Bold, ts.Italic);
            if (iLegBNum < 2 || iLegHNum < 2)
            {
                return false;
            }

            double dCCoverToHoop = ParaManager.Instance.ColumnCode.Cover_Inner;
            double dCCover = dCCoverToHoop * scale + dRebarRadius;
            double gap = (x8 - x0 - 2 * dCCover) / (iLegBNum - 1);
            double gapH = (y8 - y0 - 2 * dCCover) / (iLegHNum - 1);

            // Inner width and height in model units: drawn size divided by scale, minus cover on
            // both sides. Example: 60 drawn at scale 0.1 is 600, and with cover 40 the result is
            // 520. These values become the size labels.
            double nBWidth = (x8 - x0) / scale - dCCoverToHoop * 2;
            double nHHeight = (y8 - y0) / scale - dCCoverToHoop * 2;

            double x = x0 + dCCover + gap;
            var halfCount = arrBIndex.Count == 3 ? 1 : (arrBIndex.Count - 2) / 2;
            double dRadius = dRebarRadius;
            double lrRate = 0;
            double aLen = y8 - y0 - (dCCover - dRadius) * 2;
            double y = 0;
            int nIndex = 0;
            bool isDraw = false;
            // Gap between details, equal to the dimension extension length plus offset at drawing
            // scale.
            double DistanceEE = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * drawingScale;
            // Horizontal shift that moves the width-direction legs one section width plus that gap
            // to the right.
            double right = x8 - x0 + DistanceEE;
            Vector2D legDir;
            bool dimH = false;
            int lastIndex = -1;
            for (int i = 1; i < iLegBNum - 1; i++)
            {
                if (arrBIndex.Contains(i))
                {
                    // When the previous interior position also held a leg, x moves one extra gap.
                    // The shift carries through to all later legs in this loop.
                    if (i - 1 == lastIndex)
                    {
                        x += gap;
                    }
                    lastIndex = i;

                    nIndex++;

                    lrRate = nIndex <= halfCount ? -1 : 1;
                    legDir = nIndex <= halfCount ? Vector2D.NegYAxis : Vector2D.PosYAxis;
                    y = nIndex <= halfCount ? y8 - dCCover + dRadius : y0 + dCCover - dRadius;

                    // Only the first leg gets size text, which shows nHHeight, the height it
                    // spans.
                    if (!isDraw)
                    {
                        DrawTieRebarWithSize(DA, x + lrRate * dRadius + right, y, aLen, dRadius / 2, dRadius,
                                              legDir, true, nHHeight, hoopDia, tsName, true);
                        isDraw = true;
                    }
                    else
                    {
                        DrawTieRebar(DA, x + lrRate * dRadius + right, y, aLen, dRadius / 2, dRadius, legDir, true);
                    }
                    // Records that at least one width-direction leg was drawn, so the
                    // height-direction detail is placed one more step to the right.
                    dimH = true;
                }
                x += gap;
            }
            lastIndex = -1;
            nIndex = 0;
            double y2 = y0 + dCCover + gapH;
            isDraw = false;
            halfCount = arrHIndex.Count == 3 ? 1 : (arrHIndex.Count - 2) / 2;
            double aLen2 = x8 - x0 - (dCCover - dRadius) * 2;
            for (int i = 1; i < iLegHNum - 1; i++)
            {
                if (arrHIndex.Contains(i))
                {
                    if (i - 1 == lastIndex)
                    {
                        y2 += gapH;
                    }
                    lastIndex = i;

                    nIndex++;

                    lrRate = nIndex <= halfCount ? -1 : 1;
                    legDir = nIndex <= halfCount ? Vector2D.PosXAxis : Vector2D.NegXAxis;
                    y = nIndex <= halfCount ? x0 + dCCover - dRadius : x8 - dCCover + dRadius;
                    // Shifts the leg start right by two section-plus-gap widths when the width
                    // detail exists, otherwise by one, so the two details do not overlap.
                    y += dimH ? (x8 - x0 + DistanceEE) * 2 : (x8 - x0 + DistanceEE);

                    if (!isDraw)
                    {
                        // First height-direction leg is labelled with nBWidth, the width it spans.
                        // The last argument false distinguishes it from the width-direction label.
                        DrawTieRebarWithSize(DA, y, y2 + lrRate * dRadius, aLen2, dRadius / 2, dRadius,
                                            legDir, true, nBWidth, hoopDia, tsName, false);
                        isDraw = true;
                    }
                    else
                    {
                        DrawTieRebar(DA, y, y2 + lrRate * dRadius, aLen2, dRadius / 2, dRadius, legDir, true);
                    }
                }
                y2 += gapH;
            }
            // Hoop rectangle stays at the section's own position and is drawn with both inner
            // sizes and the hoop diameter.
            DrawRectHoopWidthSize(DA, x0 + dCCover - dRadius, y0 + dCCover - dRadius, aLen2, aLen, dRadius, 1,
                                    nBWidth, nHHeight, hoopDia, tsName);

            return true;
        }

        /// <summary>
        /// Chooses the drawing rotation from _betaAngle folded into 0–180. A column gets -90 when
        /// the folded angle is at most 45 or at least 135, and 0 otherwise; a beam gets the
        /// opposite. Example: beta 30 gives -90 for a column, and beta -200 folds to 20 and gives
        /// the same result.
        /// </summary>
        private double GetRotateAngle(bool bColumn)
        {
            double rot;
            if (bColumn)
            {
                // C# % keeps the sign of the dividend, so Math.Abs is needed to bring negative
                // angles into 0–180.
                var rDiv = Math.Abs(_betaAngle % 180);
                if (Constants.EqualLessthan(rDiv, 45) || Constants.EqualGreaterthan(rDiv, 135))
                {
                    rot = -90;
                }
                else
                {
                    rot = 0;
                }
            }
            else
            {
                var rDiv = Math.Abs(_betaAngle % 180);
                if (Constants.EqualLessthan(rDiv, 45) || Constants.EqualGreaterthan(rDiv, 135))
                {
                    rot = 0;
                }
                else
                {
                    rot = -90;
                }
            }

            return rot;
        }

        /// <summary>
        /// Tolerance comparison through Constants.Equals, so a computed angle close to -90 still
        /// counts.
        /// </summary>
        private bool IsRotate90(double rotateAngle)
        {
            return Constants.Equals(rotateAngle, -90);
        }
        private bool IsRotate90(bool bColumn)
        {
            var rotateAngle = GetRotateAngle(bColumn);
            return IsRotate90(rotateAngle);
        }

        /// <summary>
        /// Sets the pivot that every GetRotatedPoint call below rotates about; it must be called
        /// before rotating with a non-zero angle.
        /// </summary>
        private void SetRotateBasePoiont(double rotBaseX, double rotBaseY)
        {
            this.rotBaseX = rotBaseX;
            this.rotBaseY = rotBaseY;
        }
        private Point2D GetRotatedPoint(Point2D pt, double rotAngle)
        {
            double x = pt.x;
            double y = pt.y;
            GetRotatedPoint(ref x, ref y, rotAngle);
            return new Point2D(x, y);
        }
        /// <summary>
        /// Rotates (x, y) in place by rotAngle degrees about the stored base point,
        /// counter-clockwise for positive angles with y pointing up. Example: with base (0,0),
        /// point (1,0) at -90 becomes (0,-1), up to rounding. A zero angle leaves the point
        /// unchanged.
        /// </summary>
        private void GetRotatedPoint(ref double x, ref double y, double rotAngle)
        {
            if (Constants.EqualsZero(rotAngle))
            {
                return;
            }
            double newX = x - this.rotBaseX,
                   newY = y - this.rotBaseY;

            double rotateRadian = rotAngle * Math.PI / 180;
            x = newX * Math.Cos(rotateRadian) - newY * Math.Sin(rotateRadian) + this.rotBaseX;
            y = newX * Math.Sin(rotateRadian) + newY * Math.Cos(rotateRadian) + this.rotBaseY;
        }
        private void GetRotatedPoint(ref double x1, ref double y1, ref double x2, ref double y2, double rotAngle)
        {
            GetRotatedPoint(ref x1, ref y1, rotAngle);
            GetRotatedPoint(ref x2, ref y2, rotAngle);
        }

        /// <summary>
        /// Rotates both endpoints about the stored base point before drawing, so the dimension
        /// follows a rotated section.
        /// </summary>
        private void DrawDimension(VCadDrawTool DA, double x1, double y1, double x2, double y2, string strDimStyleName, double c, double d, bool bLeft, double rotAngle)
        {
            GetRotatedPoint(ref x1, ref y1, ref x2, ref y2, rotAngle);
            DA.DrawDimension(x1, y1, x2, y2, strDimStyleName, c, d, bLeft);
        }
        private void DrawLine(VCadDrawTool DA, double x1, double y1, double x2, double y2, double rotAngle)
        {
            GetRotatedPoint(ref x1, ref y1, ref x2, ref y2, rotAngle);
            DA.DrawLine(x1, y1, x2, y2);
        }

        /// <summary>
        /// Output length follows xp, so yp must have at least as many entries.
        /// </summary>
        private Point2D[] ConvertToPoint2DArray(double[] xp, double[] yp)
        {
            Point2D[] outline = new Point2D[xp.Length];
            for (int i = 0; i < xp.Length; i++)
            {
                outline[i] = (new Point2D(xp[i], yp[i]));
            }
            return outline;
        }

        /// <summary>
        /// Gives the crossing of the line through two outline vertices with the line through two
        /// other vertices, using Geo2D.GetLineLineCross.
        /// </summary>
        private Point2D GetCrossPoint(Point2D[] outline, int line1Stt, int line1End, int line2Stt, int line2End)
        {
            Geo2D.GetLineLineCross(outline[line1Stt], outline[line1End], outline[line2Stt], outline[line2End], out var pt);
            return pt;
        }

        /// <summary>
        /// Computes the left x of the section's drawing area. Starting from the centred left edge,
        /// it moves by space reserved for dimensions and stores the shift in _dCenterOffsetDist_X.
        /// Example: xCenter 100 and width 40 give 80; with LengthC 5, DistanceD 3 and scale 1,
        /// Right alone moves it to 76 and the offset is -4.
        /// </summary>
        private double GetLeftPosition(
            double xCenter, double dWidth, double dDimScale, bool bCol, bool bCircleType)
        {
            var L = xCenter - dWidth * 0.5;
            // The same flag as the Draw methods: a column reads the column visibility setting,
            // and a beam reads the beam one.
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible
                                       : ParaManager.Instance.BeamListStyle.BeamDimVisible;
            // Reset first so a hidden-dimension call leaves no offset from an earlier call.
            _dCenterOffsetDist_X = 0;
            if (visibleDim)
            {
                double lenDimCD = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC +
                                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dDimScale;
                if (bCircleType == true)
                {
                    // Round sections only take the half-width shift to the left and ignore the
                    // Left and Right settings.
                    L = L - lenDimCD * 0.5;
                }
                else
                {
                    // Right and Left are checked independently, so when both are set both shifts
                    // apply.
                    if (ParaManager.Instance.ListDimStyle.Right == true)
                    {
                        L = L - lenDimCD * 0.5;
                    }
                    if (ParaManager.Instance.ListDimStyle.Left == true)
                    {
                        TextStyle ts = ParaManager.Instance.TextStyle_List[(int)eDimTextType.TIE_REBAR];
                        double sizeText = ts.Height * dDimScale;
                        double distE = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dDimScale;

                        // Left-side dimensions also need room for the text gap and text height,
                        // and half of that total moves the section right.
                        L = L + (lenDimCD + distE + sizeText) * 0.5;
                    }
                }
                _dCenterOffsetDist_X = L - (xCenter - dWidth * 0.5);
            }
            return L;
        }
        private double GetLeftPosition(
            double xCenter, double dWidth, double dDimScale, bool bCol)
        {
            return GetLeftPosition(xCenter, dWidth, dDimScale, bCol, false);
        }

        /// <summary>
        /// Lowers yTop when dimensions are shown above a non-round section, by the dimension
        /// extension plus offset, the text gap and the text height. The same amount, negated, is
        /// stored in _dCenterOffsetDist_Y, which otherwise stays 0.
        /// </summary>
        private double GetTopPosition(double yTop, double dDimScale, bool bCol, bool bCircleType)
        {
            bool visibleDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible
                                  : ParaManager.Instance.BeamListStyle.BeamDimVisible;
            _dCenterOffsetDist_Y = 0;
            if (visibleDim)
            {
                double lenDimCD = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC +
                                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dDimScale;
                if (ParaManager.Instance.ListDimStyle.Up == true && bCircleType != true)
                {
                    TextStyle ts = ParaManager.Instance.TextStyle_List[(int)eDimTextType.TIE_REBAR];
                    double sizeText = ts.Height * dDimScale;
                    double distE = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dDimScale;

                    yTop -= lenDimCD + distE + sizeText;
                    _dCenterOffsetDist_Y = -(lenDimCD + distE + sizeText);
                }
            }
            return yTop;
        }

        private double GetTopPosition(double yTop, double dDimScale, bool bCol)
        {
            return GetTopPosition(yTop, dDimScale, bCol, false);
        }
    }
}
