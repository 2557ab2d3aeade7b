/*
 * Draws one steel brace in a plan view as a single centerline between two end points, with
 * connection symbols at its ends and at inner positions, and a broken section outline around its
 * label position. The plan end points start as the nodes offset sideways by the member's
 * eccentricity. The CalcInsideJointForSteel overloads then trim them against columns, other braces
 * and beams at each node, and record the beams whose directions orient fixed-end symbols. Draw
 * rebuilds the outline, draws the left end symbol and passes a running point through
 * DrawInnerLeft, DrawInnerRight and DrawEndRight, so the centerline is drawn in pieces broken at
 * pins. It then draws the outline and clears the per-pass neighbour state, while
 * InitializeMemberEnd restores the untrimmed ends.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.MathLib;
using DrawLib;
using MiviTro.Geometry;
using DBMS.AppDB.DataClass.Model.Enums;
using Color = System.Drawing.Color;
using NORBEVIA.UIProcess.Base.Control;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Keeps the inherited _lpt/_rpt as the untrimmed offset ends and _pointList as the trimmed
    /// ends, which LPt/RPt and the four corner properties expose.
    /// </summary>
    public class DrawPlanSteelBraceType2 : AbsDrawPlanSteelBraceType
    {
        #region Field

        /// <summary>
        /// Index 0 is the left end and index 1 the right end; trimming methods move these, while
        /// _lpt and _rpt keep the offset positions that InitializeMemberEnd copies back.
        /// </summary>
        protected Point2DList _pointList;
        /// <summary>
        /// Brace model whose connection types, pin distances, segment distances, eccentricity and
        /// material drive every drawing step; the second constructor replaces this placeholder.
        /// </summary>
        protected DrawPlanSteelBrace _memb;

        /// <summary>
        /// Shape selector read by the end-symbol switches (cases 1 to 8) when an end is Fix1 or
        /// Fix2; a value outside that range draws nothing and returns a default point.
        /// </summary>
        protected uint _fixSymbolNum; // 강결합 기호 숫자
        /// <summary>
        /// Shape selector used for every end type other than Fix1 and Fix2.
        /// </summary>
        protected uint _pinSymbolNum; // 곤결합 기호 숫자

        /// <summary>
        /// Read from the steel code settings and multiplied by 10; the triangle shapes derive their
        /// half-base and height from it.
        /// </summary>
        protected double _fixSymbolSize; // 강절합 기호 한변의 길이
        /// <summary>
        /// Same scaling as the fixed size; half of it is passed as the cross offset of the inner
        /// pin bars.
        /// </summary>
        protected double _pinSymbolSize; // 곤결합 기호 한변의 길이

        /// <summary>
        /// Rebuilt by MakeMemberSegment on each Draw: entries 0 and 1 are the two long edge lines,
        /// 2 to 5 the end break shapes, and later entries the interior section lines; GetLU2RU
        /// reads the first two.
        /// </summary>
        protected DrawSegmentList _memberSegList;

        /// <summary>
        /// Node positions before the eccentricity offset; MakeMemberSegment builds the outline from
        /// these rather than from the trimmed ends.
        /// </summary>
        Point2D _nodeLpt;
        Point2D _nodeRpt;
        /// <summary>
        /// Distinct beams recorded at each node during trimming; HasFixedMainSamePointLeft/Right
        /// need at least two, and Draw clears both lists when it finishes.
        /// </summary>
        List<DrawPlanSteelBeam2> _NeiborMembDirLeft;
        List<DrawPlanSteelBeam2> _NeiborMembDirRight;
        /// <summary>
        /// Last beam that trimmed each end; its LD–RD direction orients the default fixed-end
        /// triangles. These start as empty beams and Draw does not reset them.
        /// </summary>
        DrawPlanSteelBeam2 _neiborMembDirLeft;
        DrawPlanSteelBeam2 _neiborMembDirRight;

        /// <summary>
        /// Set when an end was trimmed against a beam that runs through the node rather than ending
        /// there; Draw resets both.
        /// </summary>
        Boolean _isContinousBeamConnLeft;
        Boolean _isContinousBeamConnRight;

        /// <summary>
        /// Set once an end has been trimmed against a beam in the current pass; after that, a later
        /// beam only replaces the end if the member gets shorter.
        /// </summary>
        Boolean _isModifyL, _isModifyR;

        /// <summary>
        /// Fallback directions for the default fixed-end triangles when no neighbour beam is
        /// recorded; GetCrossPointByDefault overwrites them through ref with the direction of the
        /// column edge the member meets.
        /// </summary>
        Vector2D _dirColL;
        Vector2D _dirColR;

        /// <summary>
        /// Plan distance between the offset ends; DrawInnerLeft/Right scale segment distances by
        /// _d/_l to place inner symbols in plan.
        /// </summary>
        double _d;
        /// <summary>
        /// Vertical rise between the end nodes.
        /// </summary>
        double _h;
        /// <summary>
        /// True member length sqrt(_d² + _h²).
        /// </summary>
        double _l;

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the symbol selectors and sizes from the global steel code settings and creates
        /// empty collections. Both direction vectors are the L-to-R and R-to-L directions of the
        /// inherited _lpt and _rpt, rotated left by 90 degrees, as those fields stand when this
        /// runs.
        /// </summary>
        public DrawPlanSteelBraceType2()
        {
            this._pointList = new Point2DList();
            this._memb = new DrawPlanSteelBrace();
            this._fixSymbolNum = ParaManager.Instance.steelcode.MomentConnSymbolNum;
            this._pinSymbolNum = ParaManager.Instance.steelcode.ShearConnSymbolNum;
            this._fixSymbolSize = (double)ParaManager.Instance.steelcode.MomentConnSymbolSize * 10.0;
            this._pinSymbolSize = (double)ParaManager.Instance.steelcode.ShearConnSymbolSize * 10.0;
            this._memberSegList = new DrawSegmentList();

            // Placeholder beams so the two neighbour fields are never null; the beam-trimming
            // overload replaces the left one while its SteelBeam is null.
            this._neiborMembDirLeft = new DrawPlanSteelBeam2();
            this._neiborMembDirRight = new DrawPlanSteelBeam2();

            this._NeiborMembDirLeft = new List<DrawPlanSteelBeam2>();
            this._NeiborMembDirRight = new List<DrawPlanSteelBeam2>();

            this._dirColL = new Vector2D(this._lpt, this._rpt).RotateL90;
            this._dirColR = new Vector2D(this._rpt, this._lpt).RotateL90;

            this._isContinousBeamConnLeft = false;
            this._isContinousBeamConnRight = false;
        }

        #endregion

        /// <summary>
        /// Builds from the model and its two node points. Example: nodes 3000 apart in plan with a
        /// scaled rise _h of 4000 give _l = 5000, so a segment distance of 1000 along the member is
        /// placed 600 from the end in plan.
        /// </summary>
        public DrawPlanSteelBraceType2(DrawPlanSteelBrace memb, Point2D ptI, Point2D ptJ)
            : this()
        {
            this._memb = memb;

            double ec = memb.AbstractEntity.Ec;
            // Offsets both node points sideways by the eccentricity Ec; the results become both
            // the trimmable ends in _pointList and the reference ends _lpt/_rpt.
            Point2D[] points = Geo2D.GetVerticalPoints(ptI, ptJ, ec, true);

            this._pointList.Add(points[0]);
            this._pointList.Add(points[1]);

            this._lpt = points[0];
            this._rpt = points[1];

            this._d = Geo2D.GetDistance(this._lpt, this._rpt);

            // Rise is NodeRZ minus NodeLZ scaled by GMU2D.M_mm; only its square is used below, so
            // its sign has no effect.
            this._h = (this._memb.AbstractEntity.NodeRZ - this._memb.AbstractEntity.NodeLZ) * GMU2D.M_mm;
            this._l = Math.Sqrt(_d * _d + _h * _h);

            this._nodeLpt = ptI;
            this._nodeRpt = ptJ;
        }

        /// <summary>
        /// Builds _memberSegList. For SRC members whose SRC settings hide steel symbols, it leaves
        /// the list cleared and empty. Otherwise it centres a stretch of length 2×moveDist on the
        /// label position and offsets it by Ec. It then adds edge lines at the last and first
        /// section widths, and lets MakeMemberSegment_Omit2 add the curved ends and the interior
        /// lines.
        /// </summary>
        private void MakeMemberSegment(Point2D ptI, Point2D ptJ, short[] lineType)
        {
            this._memberSegList.Clear();

            bool isDrawSteelSymbol = true;
            if (this._memb.MaterialType.Equals("SRC"))
            {
                isDrawSteelSymbol = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;
            }

            if (!isDrawSteelSymbol)
            {
                return;
            }

            double[] sectionWidths;
            bool[] isVisibles;
            // sectionWidths holds signed sideways offsets from the centerline: the first and last
            // become the two edges, and the inner ones become interior lines, drawn hidden where
            // isVisibles is false.
            AbsDrawPlanSteelBraceType.GetSectionWidths(this._memb, out sectionWidths, out isVisibles);

            double firstWidth = sectionWidths[0];
            double lastWidth = sectionWidths[sectionWidths.Length - 1];

            Point2D geoCenter = new Point2D(0, 0);
            geoCenter.NULL = true;

            // The drawn stretch is centred on the member's label position.
            Point2D textPt = this._memb.GetTextPosition(ptI, ptJ);

            // Half-length of the drawn stretch. Worked: with PinDistanceL 50 and _fixSymbolSize
            // 200 the limit is 750·3 + 250·2 = 2750. A 6000 member keeps 750, a 2400 member gets
            // 800 − 500 = 300, and a 1500 member gets 0, which is raised to the floor of 100.
            double moveDist = 750;
            double beamLength = Geo2D.GetDistance(this.LPt, this.RPt);
            // Uses the trimmed ends for the length, although the stretch itself is built from the
            // node points.
            if (beamLength < moveDist * 3 + (this._memb.PinDistanceL + this._fixSymbolSize) * 2)
            {
                moveDist = (beamLength / 3) - (this._memb.PinDistanceL + this._fixSymbolSize) * 2;
                if (moveDist < 100)
                {
                    moveDist = 100;
                }
            }

            // Moves from the label point toward each node point by moveDist, so the stretch spans
            // moveDist on each side of textPt.
            ptI = Geo2D.GetMovePointInLine(textPt, ptI, moveDist);
            ptJ = Geo2D.GetMovePointInLine(textPt, ptJ, moveDist);

            // Shifts both stretch ends sideways by Ec; the side flags differ because the two
            // reference directions (toward textPt) point opposite ways.
            ptI = Geo2D.GetVerticalPoints(ptI, textPt, this._memb.AbstractEntity.Ec, true)[0];
            ptJ = Geo2D.GetVerticalPoints(ptJ, textPt, this._memb.AbstractEntity.Ec, false)[0];

            // Segment 0, the edge at the last section width; the Omit methods and GetLU2RU rely on
            // this index.
            this._memberSegList.Add(
                Geo2DOperations.GetVerticalPoint(ptI, ptJ, lastWidth, true),
                Geo2DOperations.GetVerticalPoint(ptJ, ptI, lastWidth, false),
                lineType[0]);

            // Segment 1, the edge at the first section width.
            this._memberSegList.Add(
                Geo2DOperations.GetVerticalPoint(ptI, ptJ, firstWidth, true),
                Geo2DOperations.GetVerticalPoint(ptJ, ptI, firstWidth, false),
                lineType[0]);

            this.MakeMemberSegment_Omit2(ptI, ptJ, lineType, sectionWidths, isVisibles);
        }

        private void MakeMemberSegment_Omit1(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords
            , bool[] isVisibles)
        {
            // pOrg is 50 beyond ptI and pDir 50 beyond ptJ along the member line.
            Point2D pOrg = Geo2D.GetMovePointInLine(ptI, ptJ, -50);
            Point2D pDir = Geo2D.GetMovePointInLine(ptJ, ptI, -50);
            Point2D pTmp = Geo2D.GetRotatePoint(pOrg, pDir, Math.PI * 7 / 18);

            // pTmp receives the crossing of the rotated line with edge 0, extended if needed; the
            // edge's start is then moved there so it stops at the break line.
            Geo2D.GetIntersectPointByExtendedBothLine(pOrg, pTmp, this._memberSegList[0].Spt, this._memberSegList[0].Ept, ref pTmp);
            this._memberSegList.Add(pOrg, pTmp, lineType[0]);
            this._memberSegList[0].Spt = pTmp;

            pTmp = Geo2D.GetRotatePoint(pOrg, pDir, -Math.PI * 7 / 18);
            Geo2D.GetIntersectPointByExtendedBothLine(pOrg, pTmp, this._memberSegList[1].Spt, this._memberSegList[1].Ept, ref pTmp);
            this._memberSegList.Add(pOrg, pTmp, lineType[0]);
            this._memberSegList[1].Spt = pTmp;

            pTmp = Geo2D.GetRotatePoint(pDir, pOrg, -Math.PI * 7 / 18);
            Geo2D.GetIntersectPointByExtendedBothLine(pDir, pTmp, this._memberSegList[0].Spt, this._memberSegList[0].Ept, ref pTmp);
            this._memberSegList.Add(pDir, pTmp, lineType[0]);
            this._memberSegList[0].Ept = pTmp;

            pTmp = Geo2D.GetRotatePoint(pDir, pOrg, Math.PI * 7 / 18);
            Geo2D.GetIntersectPointByExtendedBothLine(pDir, pTmp, this._memberSegList[1].Spt, this._memberSegList[1].Ept, ref pTmp);
            this._memberSegList.Add(pDir, pTmp, lineType[0]);
            this._memberSegList[1].Ept = pTmp;

            // A negative move toward Spt pushes each break line's far end 50 past the edge it
            // meets.
            this._memberSegList[2].Ept = Geo2D.GetMovePointInLine(this._memberSegList[2].Ept, this._memberSegList[2].Spt, -50);
            this._memberSegList[3].Ept = Geo2D.GetMovePointInLine(this._memberSegList[3].Ept, this._memberSegList[3].Spt, -50);
            this._memberSegList[4].Ept = Geo2D.GetMovePointInLine(this._memberSegList[4].Ept, this._memberSegList[4].Spt, -50);
            this._memberSegList[5].Ept = Geo2D.GetMovePointInLine(this._memberSegList[5].Ept, this._memberSegList[5].Spt, -50);

            // Skips the first and last widths, which are already edges 0 and 1.
            for (int i = 1; i < xCoords.Length - 1; i++)
            {
                double x = xCoords[i];
                short type = isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden");
                int index = 0;

                if (x > 0) // 왼쪽
                {
                    this._memberSegList.Add(
                        Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true),
                        Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false),
                        type);
                    index = this._memberSegList.Count - 1;

                    // Both ends of the new line are moved onto the extended break lines, so the
                    // interior line spans exactly between them.
                    Geo2D.GetIntersectPointByExtendedBothLine(
                        this._memberSegList[index].Spt, this._memberSegList[index].Ept,
                        this._memberSegList[2].Spt, this._memberSegList[2].Ept, ref pTmp);
                    this._memberSegList[index].Spt = pTmp;

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        this._memberSegList[index].Spt, this._memberSegList[index].Ept,
                        this._memberSegList[4].Spt, this._memberSegList[4].Ept, ref pTmp);
                    this._memberSegList[index].Ept = pTmp;
                }
                else
                {
                    this._memberSegList.Add(
                        Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true),
                        Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false),
                        type);
                    index = this._memberSegList.Count - 1;

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        this._memberSegList[index].Spt, this._memberSegList[index].Ept,
                        this._memberSegList[3].Spt, this._memberSegList[3].Ept, ref pTmp);
                    this._memberSegList[index].Spt = pTmp;

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        this._memberSegList[index].Spt, this._memberSegList[index].Ept,
                        this._memberSegList[5].Spt, this._memberSegList[5].Ept, ref pTmp);
                    this._memberSegList[index].Ept = pTmp;
                }
            }
        }

        /// <summary>
        /// Curved variant used by MakeMemberSegment. It adds four arc segments from the stretch
        /// ends to edges 0 and 1, with 2 and 3 at ptI and 4 and 5 at ptJ. It then adds each
        /// interior section line, trimmed to the arcs on its side. Edges 0 and 1 must already be in
        /// the list.
        /// </summary>
        private void MakeMemberSegment_Omit2(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords
            , bool[] isVisibles)
        {
            // 인위적 곡선
            Point2D pOrg = ptI;
            Point2D pDir = ptJ;
            Point2D p1, p2, p3, p4;
            Line2D line;

            // Rotates ptJ about ptI by 90 degrees to get a perpendicular ray and meets it with
            // edge 0. The added segment, flagged true, is read back through .Arc below and drawn
            // as an arc by DrawMemberSegment.
            p1 = Geo2D.GetRotatePoint(pOrg, pDir, Math.PI * 1 / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(pOrg, p1, this._memberSegList[0].Spt, this._memberSegList[0].Ept, ref p1);
            this._memberSegList.Add(pOrg, p1, true, lineType[0]);

            p1 = Geo2D.GetRotatePoint(pOrg, pDir, -Math.PI * 1 / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(pOrg, p1, this._memberSegList[1].Spt, this._memberSegList[1].Ept, ref p1);
            this._memberSegList.Add(pOrg, p1, true, lineType[0]);

            // At the J end the rotation signs are reversed so each arc reaches the same edge as
            // its I-end partner.
            p1 = Geo2D.GetRotatePoint(pDir, pOrg, -Math.PI * 1 / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(pDir, p1, this._memberSegList[0].Spt, this._memberSegList[0].Ept, ref p1);
            this._memberSegList.Add(pDir, p1, true, lineType[0]);

            p1 = Geo2D.GetRotatePoint(pDir, pOrg, Math.PI * 1 / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(pDir, p1, this._memberSegList[1].Spt, this._memberSegList[1].Ept, ref p1);
            this._memberSegList.Add(pDir, p1, true, lineType[0]);

            // Interior widths only; the first and last are the edges.
            for (int i = 1; i < xCoords.Length - 1; i++)
            {
                double x = xCoords[i];
                // Interior lines marked not visible take the "Hidden" line type from the line type
                // table.
                short type = isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden");

                if (x > 0) // 왼쪽
                {
                    // The full-length line at offset x is built first and then cut where it
                    // crosses the arcs.
                    p1 = Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true);
                    p2 = Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false);
                    line = new Line2D(p1, p2);
                    // Only the first crossing p3 of each arc is used as an end; p4 is ignored.
                    Geo2D.GetLineArcCross(line, this._memberSegList[2].Arc, out p3, out p4);
                    p1 = p3;
                    Geo2D.GetLineArcCross(line, this._memberSegList[4].Arc, out p3, out p4);
                    p2 = p3;

                    this._memberSegList.Add(p1, p2, type);
                }
                else
                {
                    // Non-positive offsets lie on the edge-1 side and are trimmed by arcs 3 and 5.
                    p1 = Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true);
                    p2 = Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false);
                    line = new Line2D(p1, p2);
                    Geo2D.GetLineArcCross(line, this._memberSegList[3].Arc, out p3, out p4);
                    p1 = p3;
                    Geo2D.GetLineArcCross(line, this._memberSegList[5].Arc, out p3, out p4);
                    p2 = p3;

                    this._memberSegList.Add(p1, p2, type);
                }
            }
        }

        #region Property

        public DrawPlanSteelBrace Member
        {
            get { return this._memb; }
            set { this._memb = value; }
        }
        /// <summary>
        /// LPt/RPt read and write the trimmable ends in _pointList, not _lpt/_rpt.
        /// </summary>
        public Point2D LPt
        {
            get { return this._pointList[0]; }
            set { this._pointList[0] = value; }
        }

        public Point2D RPt
        {
            get { return this._pointList[1]; }
            set { this._pointList[1] = value; }
        }
        /// <summary>
        /// All four corner properties collapse to the two centerline ends: LU and LD share point 0,
        /// and RU and RD share point 1, so callers expecting two faces see a zero-width member.
        /// </summary>
        public override Point2D LU
        {
            get { return this._pointList[0]; }
            set { this._pointList[0] = value; }
        }
        public override Point2D LD
        {
            get { return this._pointList[0]; }
            set { this._pointList[0] = value; }
        }
        public override Point2D RU
        {
            get { return this._pointList[1]; }
            set { this._pointList[1] = value; }
        }
        public override Point2D RD
        {
            get { return this._pointList[1]; }
            set { this._pointList[1] = value; }
        }

        #endregion

        #region Function

        /// <summary>
        /// Maps both end points with TransCoord, x with index 0 and y with index 1 of the arrays,
        /// and draws one line.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16 lineType, double lineTypeScale)
        {
            DA.DrawLine(this.TransCoord(s.x, myP[0], scale[0], addVal[0])
                , this.TransCoord(s.y, myP[1], scale[1], addVal[1])
                , this.TransCoord(e.x, myP[0], scale[0], addVal[0])
                , this.TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }

        /// <summary>
        /// Maps three vertices and passes them to DrawPolyLine with a trailing true flag.
        /// DrawTriangleAsTranslatedCoord instead closes its outline by repeating the first vertex
        /// and passes no flag.
        /// </summary>
        protected void DrawFillTriangleAsTranslatedCoord(VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16 lineType, double lineTypeScale)
        {
            double[,] pt = new double[3, 2];

            pt[0, 0] = (this.TransCoord(p1.x, myP[0], scale[0], addVal[0]));
            pt[0, 1] = (this.TransCoord(p1.y, myP[1], scale[1], addVal[1]));
            pt[1, 0] = (this.TransCoord(p2.x, myP[0], scale[0], addVal[0]));
            pt[1, 1] = (this.TransCoord(p2.y, myP[1], scale[1], addVal[1]));
            pt[2, 0] = (this.TransCoord(p3.x, myP[0], scale[0], addVal[0]));
            pt[2, 1] = (this.TransCoord(p3.y, myP[1], scale[1], addVal[1]));

            DA.DrawPolyLine(pt, lineType, lineTypeScale, true);
        }

        /// <summary>
        /// Four mapped vertices, the last equal to the first, so the triangle outline is closed.
        /// </summary>
        protected void DrawTriangleAsTranslatedCoord(VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16 lineType, double lineTypeScale)
        {
            double[,] pt = new double[4, 2];

            pt[0, 0] = (this.TransCoord(p1.x, myP[0], scale[0], addVal[0]));
            pt[0, 1] = (this.TransCoord(p1.y, myP[1], scale[1], addVal[1]));
            pt[1, 0] = (this.TransCoord(p2.x, myP[0], scale[0], addVal[0]));
            pt[1, 1] = (this.TransCoord(p2.y, myP[1], scale[1], addVal[1]));
            pt[2, 0] = (this.TransCoord(p3.x, myP[0], scale[0], addVal[0]));
            pt[2, 1] = (this.TransCoord(p3.y, myP[1], scale[1], addVal[1]));
            pt[3, 0] = (this.TransCoord(p1.x, myP[0], scale[0], addVal[0]));
            pt[3, 1] = (this.TransCoord(p1.y, myP[1], scale[1], addVal[1]));

            DA.DrawPolyLine(pt, lineType, lineTypeScale);
        }

        /// <summary>
        /// Maps the centre with TransCoord; the radius is multiplied by the x scale alone, and the
        /// trailing true flag separates it from DrawCircleAsTranslatedCoord.
        /// </summary>
        protected void DrawFillCircleAsTranslatedCoord(VCadDrawTool DA, Point2D cent, double rad, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16 lineType, double lineTypeScale)
        {
            DA.DrawCircle(this.TransCoord(cent.x, myP[0], scale[0], addVal[0])
                , this.TransCoord(cent.y, myP[1], scale[1], addVal[1]), rad * scale[0], lineType, lineTypeScale, true);
        }

        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D cent, double rad, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16 lineType, double lineTypeScale)
        {
            DA.DrawCircle(this.TransCoord(cent.x, myP[0], scale[0], addVal[0])
                , this.TransCoord(cent.y, myP[1], scale[1], addVal[1]), rad * scale[0], lineType, lineTypeScale);
        }

        /// <summary>
        /// Per-axis mapping from model to drawing coordinates: subtract myP, multiply by scale, add
        /// addVal. Example: val 1200, myP 1000, scale 0.5 and addVal 30 give 130.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return ((val - myP) * scale) + addVal;
        }

        /// <summary>
        /// Trims one end against a Type1 brace m2. It takes the m2 face (LU–RU or LD–RD) whose
        /// midpoint is nearer this brace's far end and meets that face, extended, with this
        /// member's line. If they meet, the near end moves to the crossing. Pin1/Pin2 ends then
        /// step inward by the pin distance, and any key other than NodeIDL is handled as the right
        /// end.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBraceType1 m2)
        {
            Point2D tmpPt0, tmpPt1, pt;
            pt = default(Point2D);
            bool isIntersect = false;
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                // Midpoints of the two faces decide which face is nearer this brace's far end.
                tmpPt0 = (m2.LU + m2.RU) / 2;
                tmpPt1 = (m2.LD + m2.RD) / 2;

                if (Geo2D.GetDistance(tmpPt0, this.RPt) < Geo2D.GetDistance(tmpPt1, this.RPt))
                {
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LPt, this.RPt, ref pt);
                    if (isIntersect) this.LPt = pt;
                }
                else
                {
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LPt, this.RPt, ref pt);
                    if (isIntersect) this.LPt = pt;
                }

                if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1
                    || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                {
                    // Moves toward the untrimmed right end _rpt, so the pin gap opens inside the
                    // member.
                    this._pointList.First = Geo2D.GetMovePointInLine(this._pointList.First, this._rpt, this._memb.PinDistanceL);
                }
            }
            else
            {
                tmpPt0 = (m2.LU + m2.RU) / 2;
                tmpPt1 = (m2.LD + m2.RD) / 2;

                // Right-end mirror: faces are compared by their distance to the left end, and Pin
                // ends step toward _lpt.
                if (Geo2D.GetDistance(tmpPt0, this.LPt) < Geo2D.GetDistance(tmpPt1, this.LPt))
                {
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LPt, this.RPt, ref pt);
                    if (isIntersect) this.RPt = pt;
                }
                else
                {
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LPt, this.RPt, ref pt);
                    if (isIntersect) this.RPt = pt;
                }

                if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1
                    || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                {
                    this._pointList.Last = Geo2D.GetMovePointInLine(this._pointList.Last, this._lpt, this._memb.PinDistanceR);
                }
            }
        }

        /// <summary>
        /// Clips pt2 to a closed polygon. The first pass finds crossings of segment pt1–pt2 with
        /// each edge, the last edge closing back to the first point, and keeps the one nearest pt1.
        /// Only if there is none does a second pass use each edge extended to a full line. If both
        /// passes fail, pt2 is left as given.
        /// </summary>
        private void GetNeareatPoint(Point2DList ptList, Point2D pt1, ref Point2D pt2)
        {
            // Large start value, so the first crossing found becomes the minimum.
            double minLength = 100000000000;
            Point2D p;
            p = default(Point2D);
            p.NULL = true;
            Point2D tmpCrossPt; tmpCrossPt = default(Point2D);
            bool isIntersect = false;
            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D s = ptList[i];
                Point2D e = (i + 1 < ptList.Count) ? ptList[i + 1] : ptList[0];

                isIntersect = Geo2D.GetLineIntersectPoint2D(pt1, pt2, s, e, ref tmpCrossPt);
                if (isIntersect)
                {
                    double temp = Geo2D.GetDistance(pt1, tmpCrossPt);
                    if (temp < minLength)
                    {
                        minLength = temp;
                        p = tmpCrossPt;
                    }
                }
            }

            if (!p.NULL)
            {
                pt2 = p;
                return;
            }

            // Resets the search before trying extended edges.
            minLength = 100000000000;
            p.NULL = true;

            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D s = ptList[i];
                Point2D e = (i + 1 < ptList.Count) ? ptList[i + 1] : ptList[0];

                isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(s, e, pt1, pt2, ref tmpCrossPt);
                if (isIntersect)
                {
                    double temp = Geo2D.GetDistance(pt1, tmpCrossPt);
                    if (temp < minLength)
                    {
                        minLength = temp;
                        p = tmpCrossPt;
                    }
                }
            }

            if (!p.NULL)
            {
                pt2 = p;
            }
        }
        /// <summary>
        /// True if the key matches either end node of the model.
        /// </summary>
        public override Boolean IsExistNodeInBothEnd(Int32 nodeKey)
        {
            return this._memb.AbstractEntity.NodeIDL == nodeKey || this._memb.AbstractEntity.NodeIDR == nodeKey;
        }

        /// <summary>
        /// Drawing entry point. It rebuilds the outline, decides whether inner connection symbols
        /// fit, and draws the left end symbol. It passes that symbol's return point down the
        /// DrawInnerLeft → DrawInnerRight → DrawEndRight chain, then draws the outline. It then
        /// clears the neighbour lists and trim flags, so the trimming calls must run again before
        /// the next Draw for the fixed-end triangles to use neighbour directions.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            this.MakeMemberSegment(this._nodeLpt, this._nodeRpt, lineType);

            double dist = this._memb.LeftSegDistance;
            Point2D tmpPt;
            tmpPt = default(Point2D);

            // Compares the untrimmed length with the space the end symbols claim. Example: length
            // 3000, left Fix1 with LeftSegDistance 400 and right Pin1 with RightSegDistance 500
            // give 900 < 3000, so inner bars are drawn; an end typed None or Hide adds nothing.
            double lengthOfUnitssuration = Geo2D.GetDistance(this._rpt, this._lpt);
            double widthOfSymbols = 0;
            if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1
                || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2
                || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1
                || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
            {
                widthOfSymbols += this._memb.LeftSegDistance;
            }

            if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1
                || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2
                || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1
                || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
            {
                widthOfSymbols += this._memb.RightSegDistance;
            }

            bool areSymbolsEnoughless = lengthOfUnitssuration > widthOfSymbols ? true : false;

            // Visible end types start the centerline at the point past their symbol; hidden or
            // absent ones start it at LPt.
            switch (this._memb.ConnectTypeEndL)
            {
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.Fix2:
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin2:
                    tmpPt = this.DrawSymbolLeftEnd(da, myP, scale, addVal,
                                    lineType[0], lineTypeScale[0]);

                    this.DrawInnerLeft(tmpPt, areSymbolsEnoughless,
                                    da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                case SteelConnectTypeEnum.None:
                default:
                    this.DrawInnerLeft(this.LPt, areSymbolsEnoughless,
                                    da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
            }

            // The outline is drawn after the centerline and symbols.
            this.DrawMemberSegment(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);

            // Resets the per-pass neighbour state; the two single neighbour fields keep their last
            // beams.
            this._NeiborMembDirLeft.Clear();
            this._NeiborMembDirRight.Clear();
            this._isModifyL = false;
            this._isModifyR = false;

            this._isContinousBeamConnLeft = false;
            this._isContinousBeamConnRight = false;
        }

        /// <summary>
        /// Draws each outline segment, arcs through DrawOmit2AsTranslatedCoord and the rest as
        /// lines with the segment's own line type. Like MakeMemberSegment, it draws nothing for SRC
        /// members whose steel symbol is hidden.
        /// </summary>
        public void DrawMemberSegment(VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Int16 lineType, double lineTypeScale)
        {
            bool isDrawSteelSymbol = true;
            if (this._memb.MaterialType.Equals("SRC"))
            {
                isDrawSteelSymbol = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;
            }

            if (!isDrawSteelSymbol)
            {
                return;
            }

            foreach (DrawSegment seg in this._memberSegList)
            {
                if (!seg.IsArc)
                {
                    this.DrawLineAsTranslatedCoord(da, seg.Spt, seg.Ept, myP, scale,
                                    addVal, false, seg.LineType, lineTypeScale);
                }
                else
                {
                    DrawOmit2AsTranslatedCoord(da, seg.Arc, myP, scale, addVal,
                                                seg.LineType, lineTypeScale);
                }
            }
        }

        /// <summary>
        /// Maps the arc's centre, start and end point; no radius is passed, so DrawArc works from
        /// the three mapped points.
        /// </summary>
        protected void DrawOmit2AsTranslatedCoord(VCadDrawTool DA, Arc2D arc, double[] myP, double[] scale
            , double[] addVal, Int16 lineType, double lineTypeScale)
        {
            DA.DrawArc(
                this.TransCoord(arc.Center.x, myP[0], scale[0], addVal[0]),
                                this.TransCoord(arc.Center.y, myP[1], scale[1], addVal[1]),
                                this.TransCoord(arc.SttPoint.x, myP[0], scale[0], addVal[0]),
                                this.TransCoord(arc.SttPoint.y, myP[1], scale[1], addVal[1]),
                                this.TransCoord(arc.EndPoint.x, myP[0], scale[0], addVal[0]),
                                this.TransCoord(arc.EndPoint.y, myP[1], scale[1], addVal[1]),
                                lineType, lineTypeScale);
        }

        #region Left, Right
        /// <summary>
        /// Draws the left end connection symbol and returns the point where the centerline
        /// continues. Fix1/Fix2 use the fixed selector and size, and every other type the pin ones.
        /// Unlike DrawSymbolRightEnd, it draws no centerline piece itself.
        /// </summary>
        private Point2D DrawSymbolLeftEnd(VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Int16 lineType, double lineTypeScale)
        {
            Point2D pt;
            pt = default(Point2D);

            Point2D[] pts;
            uint symbolNum = (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1)
                        || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) ? this._fixSymbolNum : this._pinSymbolNum;
            double symbolSize = (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1)
                || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) ? this._fixSymbolSize : this._pinSymbolSize;
            double x, y;
            DrawPlanSteelBeam2 dirMemb;
            Vector2D dirVecCol;

            // u stays 0, so case 3's first branch places its bar at the end point itself.
            uint u = 0;
            switch (symbolNum)
            {
                case 1:
                    #region Fix

                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        // Half-base √3/4·s and height 3/4·s match an equilateral triangle with
                        // side √3/2·s. With s = 200 that is about 86.6 and 150, and the base sits
                        // PinDistanceL in from LPt.
                        x = Math.Pow(3, 0.5) * 0.25 * symbolSize;
                        y = 0.75 * symbolSize;
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, x, (this._memb.PinDistanceL));
                        pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, y + (this._memb.PinDistanceL));
                        this.DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], pt,
                                                                        myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        x = symbolSize;
                        y = 0.75 * symbolSize;

                        // When three lines meet at the end (see HasFixedMainSamePointLeft), no
                        // triangle is drawn and the centerline starts at LPt.
                        if (HasFixedMainSamePointLeft())
                        {
                            pt = this.LPt;
                        }
                        else
                        {
                            pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, x);

                            // Orients the triangle bases along the recorded neighbour's LD→RD
                            // direction, or along _dirColL without one. Both triangles share LPt
                            // and the apex pt, x along the member, so together they form one
                            // triangle with base 2x.
                            if (this._NeiborMembDirLeft.Count > 0)
                            {
                                dirMemb = this._neiborMembDirLeft;

                                dirVecCol = new Vector2D(dirMemb.RD.x - dirMemb.LD.x, dirMemb.RD.y - dirMemb.LD.y);
                                pts = new Point2D[] { Geo2D.GetMovePointInLine(this.LPt, dirVecCol + this.LPt, x),
                                                Geo2D.GetMovePointInLine(this.LPt, dirVecCol + this.LPt, -x) };
                            }
                            else
                            {
                                pts = new Point2D[] { Geo2D.GetMovePointInLine(this.LPt, _dirColL + this.LPt, x),
                                                Geo2D.GetMovePointInLine(this.LPt, _dirColL + this.LPt, -x) };
                            }

                            this.DrawFillTriangleAsTranslatedCoord(da, this.LPt, pts[0], pt,
                                                            myP, scale, addVal, false, lineType, lineTypeScale);
                            this.DrawFillTriangleAsTranslatedCoord(da, this.LPt, pts[1], pt,
                                                            myP, scale, addVal, false, lineType, lineTypeScale);

                        }
                    }

                    #endregion
                    break;
                case 2:
                    #region Fix

                    // Filled circle of diameter s, centred s/2 + PinDistanceL in from LPt; the
                    // returned point is its far edge, so the line starts beyond the circle.
                    pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 0.5 + (this._memb.PinDistanceL));
                    this.DrawFillCircleAsTranslatedCoord(da, pt, symbolSize * 0.5,
                                                    myP, scale, addVal, false, lineType, lineTypeScale);
                    pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize + (this._memb.PinDistanceL));
                    break;

                    #endregion
                case 3:
                    #region Pin

                    // Fix1/Pin1: one cross bar at LPt, returning its midpoint. Otherwise one bar
                    // half a pin distance in when LPt still equals the untrimmed _lpt, or a full
                    // pin distance in when trimmed; the line then starts at LPt.
                    if ((this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1) || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1))
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize, u);
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                addVal, false, lineType, lineTypeScale);
                        pt = (pts[0] + pts[1]) / 2;
                    }
                    else
                    {
                        if (NORBEVIA.MathLib.GMU.IsZero(this._lpt.x - this.LPt.x)
                            && NORBEVIA.MathLib.GMU.IsZero(this._lpt.y - this.LPt.y))
                        {
                            pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, (this._memb.PinDistanceL * 0.5));
                        }
                        else
                        {
                            pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, (this._memb.PinDistanceL));
                        }

                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                        addVal, false, lineType, lineTypeScale);

                        pt = this.LPt;
                    }

                    #endregion
                    break;
                case 4:
                    #region 강접  <  힌지

                    // No symbol; the line starts at LPt.
                    pt = this.LPt;
                    break;

                #endregion
                case 5:
                    #region Plastic

                    // Same geometry as the non-default case 1 triangle, drawn as an outline.
                    x = Math.Pow(3, 0.5) * 0.25 * symbolSize;
                    y = 0.75 * symbolSize;
                    pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, x, (this._memb.PinDistanceL));
                    pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, y + (this._memb.PinDistanceL));
                    this.DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], pt,
                                                                    myP, scale, addVal, false, lineType, lineTypeScale);
                    break;

                #endregion
                case 6:
                    #region Plastic

                    // Outline version of case 2: circle of diameter s, with the line starting past
                    // its far edge.
                    pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 0.5 + (this._memb.PinDistanceL));
                    this.DrawCircleAsTranslatedCoord(da, pt, symbolSize * 0.5,
                                                    myP, scale, addVal, false, lineType, lineTypeScale);
                    pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize + (this._memb.PinDistanceL));

                    break;

                #endregion
                case 7:
                    #region One More Line

                    // One bar at PinDistanceL for Fix1/Pin1; for other types a second bar at twice
                    // that distance, with the line continuing from the first bar's midpoint.
                    if ((this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1)
                        || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1))
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, (this._memb.PinDistanceL));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                        addVal, false, lineType, lineTypeScale);

                        pt = (pts[0] + pts[1]) / 2;
                    }
                    else
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, (this._memb.PinDistanceL));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                           addVal, false, lineType, lineTypeScale);

                        pt = (pts[0] + pts[1]) / 2;
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, (this._memb.PinDistanceL * 2));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                           addVal, false, lineType, lineTypeScale);
                    }

                    #endregion
                    break;
                case 8:
                    #region Consider offset

                    // No symbol; only the start of the line moves in, by half a symbol size or,
                    // with the default symbol setting, by one and a half.
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 0.5);
                    }
                    else
                    {
                        pt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 1.5);
                    }
                    break;

                #endregion
            }

            // For a selector outside 1 to 8, pt is still default(Point2D).
            return pt;
        }

        /// <summary>
        /// True only when at least two beams were recorded at the left node and the crossing of the
        /// first two beams' LD–RD lines equals the crossing of this member's line with the first
        /// beam's line, so all three lines meet at one point.
        /// </summary>
        private Boolean HasFixedMainSamePointLeft()
        {
            if (this._NeiborMembDirLeft.Count < 2)
            {
                return false;
            }
            Point2D p0 = Point2D.NullPoint();
            Geo2D.GetIntersectPointByExtendedBothLine(this._NeiborMembDirLeft[0].LD, this._NeiborMembDirLeft[0].RD,
                this._NeiborMembDirLeft[1].LD, this._NeiborMembDirLeft[1].RD, ref p0);

            Point2D p1 = Point2D.NullPoint();
            Geo2D.GetIntersectPointByExtendedBothLine(this.LPt, this.RPt,
                this._NeiborMembDirLeft[0].LD, this._NeiborMembDirLeft[0].RD, ref p1);

            return p0.Equals(p1);
        }
        /// <summary>
        /// Right-node mirror of HasFixedMainSamePointLeft.
        /// </summary>
        private Boolean HasFixedMainSamePointRight()
        {
            if (this._NeiborMembDirRight.Count < 2)
            {
                return false;
            }
            Point2D p0 = Point2D.NullPoint();
            Geo2D.GetIntersectPointByExtendedBothLine(this._NeiborMembDirRight[0].LD, this._NeiborMembDirRight[0].RD,
                this._NeiborMembDirRight[1].LD, this._NeiborMembDirRight[1].RD, ref p0);

            Point2D p1 = Point2D.NullPoint();
            Geo2D.GetIntersectPointByExtendedBothLine(this.LPt, this.RPt,
                this._NeiborMembDirRight[0].LD, this._NeiborMembDirRight[0].RD, ref p1);

            return p0.Equals(p1);
        }
        /// <summary>
        /// Draws the inner connection near the left end and hands on the running point.
        /// LeftSegDistance is measured along the inclined member, so it is scaled by _d/_l into a
        /// plan distance from _lpt (1000 × 3000/5000 = 600). Bars are drawn only when isDrawConnect
        /// is true, and the chain always continues into DrawInnerRight.
        /// </summary>
        private void DrawInnerLeft(Point2D leftPt, Boolean isDrawConnect, VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double dist = this._memb.LeftSegDistance * this._d / this._l;
            double pinDist = this._memb.PinDistanceL;

            Point2D[] pts = null;
            Point2D mp;
            mp = default(Point2D);
            switch (this._memb.ConnectTypeInnL)
            {
                // Fix types draw bars only, with no line, so the running point is unchanged and
                // the next line piece still starts at leftPt.
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, dist);
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                            addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    this.DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        // Fix2 places two bars half a pin distance on either side of the position.
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    this.DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                // Pin1: bars at dist ∓ pinDist/2 (550 and 650 for dist 600 and pinDist 100). The
                // line runs up to the first bar's midpoint and the running point jumps to the
                // second, leaving a gap that marks the pin.
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        mp = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, mp, myP, scale,
                                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        leftPt = (pts[0] + pts[1]) / 2;
                    }
                    this.DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                // Pin2: four bars at dist −1.5, −0.5, +0.5 and +1.5 pin distances; the line gap
                // lies between the two middle bars.
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist - pinDist * 1.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        mp = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, mp, myP, scale,
                                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        leftPt = (pts[0] + pts[1]) / 2;

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, (dist + pinDist * 1.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    this.DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                case SteelConnectTypeEnum.None:
                default:
                    this.DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
            }
        }
        /// <summary>
        /// Inner connection near the right end, measured from _rpt toward _lpt with
        /// RightSegDistance scaled by _d/_l; it passes the running point on to DrawEndRight.
        /// </summary>
        private void DrawInnerRight(Point2D leftPt, Boolean isDrawConnect, VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double dist = this._memb.RightSegDistance * this._d / this._l;
            double pinDist = this._memb.PinDistanceL;

            Point2D[] pts = null;
            Point2D rightPt;
            rightPt = default(Point2D);
            switch (this._memb.ConnectTypeInnR)
            {
                // Fix types draw bars only, and the running point passes through unchanged.
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, dist);
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                            addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    this.DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                            addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                            addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    this.DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                // Pin1: the bar farther from the right end comes first, and the line runs from
                // leftPt to its midpoint; the running point becomes the nearer bar's midpoint.
                // Without bars the running point stays leftPt, so the line is unbroken.
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        rightPt = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, rightPt, myP, scale,
                                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        rightPt = (pts[0] + pts[1]) / 2;
                    }
                    else
                    {
                        rightPt = leftPt;
                    }

                    this.DrawEndRight(rightPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                // Pin2: same pattern with four bars at ±0.5 and ±1.5 pin distances, with the gap
                // between the middle pair.
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist + pinDist * 1.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                            addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist + pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        rightPt = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, rightPt, myP, scale,
                                                        addVal, isDownward, lineType[0], lineTypeScale[0]);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist - pinDist * 0.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                        rightPt = (pts[0] + pts[1]) / 2;

                        pts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, (dist - pinDist * 1.5));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        rightPt = leftPt;
                    }
                    this.DrawEndRight(rightPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                case SteelConnectTypeEnum.None:
                default:
                    this.DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal,
                                        isDownward, lineType, lineTypeScale);
                    break;
            }
        }
        /// <summary>
        /// Last link of the chain. Visible end types hand the running point to DrawSymbolRightEnd,
        /// which draws the symbol and the final line piece; hidden or absent ends just draw the
        /// line from the running point to RPt.
        /// </summary>
        private void DrawEndRight(Point2D leftPt, Boolean isDrawConnect, VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Boolean isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double dist = this._memb.PinDistanceR;

            switch (this._memb.ConnectTypeEndR)
            {
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.Fix2:
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin2:
                    this.DrawSymbolRightEnd(leftPt, da, myP, scale, addVal,
                                                lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                case SteelConnectTypeEnum.None:
                default:
                    this.DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale,
                                        addVal, isDownward, lineType[0], lineTypeScale[0]);
                    break;
            }
        }

        /// <summary>
        /// Right-end counterpart of DrawSymbolLeftEnd, measured from RPt toward LPt. Each case also
        /// draws the final centerline piece from leftPt (the running point) to the symbol's inner
        /// point, so the line stops where the symbol begins.
        /// </summary>
        private Point2D DrawSymbolRightEnd(Point2D leftPt, VCadDrawTool da, double[] myP, double[] scale
            , double[] addVal, Int16 lineType, double lineTypeScale)
        {
            Point2D pt;
            pt = default(Point2D);

            Point2D[] pts;
            uint symbolNum = (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1)
                        || (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) ? this._fixSymbolNum : this._pinSymbolNum;
            double symbolSize = (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1)
                || (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) ? this._fixSymbolSize : this._pinSymbolSize;
            double x, y;
            DrawPlanSteelBeam2 dirMemb;
            Vector2D dirVecCol;

            uint u = 0;
            switch (symbolNum)
            {
                case 1:
                    #region Fix

                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        x = Math.Pow(3, 0.5) * 0.25 * symbolSize;
                        y = 0.75 * symbolSize;
                        // Equilateral triangle as on the left end, with its base PinDistanceR in
                        // from RPt.
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, x, (this._memb.PinDistanceR));
                        pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, y + (this._memb.PinDistanceR));
                        this.DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], pt,
                                                                        myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        // Here x and y are set only in the non-shared case; the triangle apex sits
                        // 0.75·s in from RPt, whereas the left end uses s.
                        if (HasFixedMainSamePointRight())
                        {
                            pt = this.RPt;
                        }
                        else
                        {
                            x = symbolSize;
                            y = 0.75 * symbolSize;
                            pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, y);

                            if (this._NeiborMembDirRight.Count > 0)
                            {
                                dirMemb = this._neiborMembDirRight;

                                dirVecCol = new Vector2D(dirMemb.RD.x - dirMemb.LD.x, dirMemb.RD.y - dirMemb.LD.y);
                                pts = new Point2D[] { Geo2D.GetMovePointInLine(this.RPt, dirVecCol + this.RPt, x),
                                                Geo2D.GetMovePointInLine(this.RPt, dirVecCol + this.RPt, -x) };
                            }
                            else
                            {
                                pts = new Point2D[] { Geo2D.GetMovePointInLine(this.RPt, _dirColR + this.RPt, x),
                                                Geo2D.GetMovePointInLine(this.RPt, _dirColR + this.RPt, -x) };
                            }

                            this.DrawFillTriangleAsTranslatedCoord(da, this.RPt, pts[0], pt,
                                                            myP, scale, addVal, false, lineType, lineTypeScale);
                            this.DrawFillTriangleAsTranslatedCoord(da, this.RPt, pts[1], pt,
                                                            myP, scale, addVal, false, lineType, lineTypeScale);
                        }
                    }

                    // Final line piece; in the three-lines-meet case it runs to RPt itself.
                    this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                    addVal, false, lineType, lineTypeScale);
                    break;

                #endregion
                case 2:
                    #region Fix

                    // Filled circle of diameter s, centred s/2 + PinDistanceR in from RPt; the
                    // line ends at its inner edge.
                    pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 0.5 + (this._memb.PinDistanceR));
                    this.DrawFillCircleAsTranslatedCoord(da, pt, symbolSize * 0.5,
                                                    myP, scale, addVal, false, lineType, lineTypeScale);

                    pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize + (this._memb.PinDistanceR));
                    this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                               addVal, false, lineType, lineTypeScale);

                    break;

                #endregion
                case 3:
                    #region Pin
                    // First branch: a bar at RPt with the line ending at its midpoint. Otherwise a
                    // bar half a pin distance in when RPt still equals _rpt, or a full one when
                    // trimmed, with the line running on to RPt.
                    if ((this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1) || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1))
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize * 0.5, u);
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                addVal, false, lineType, lineTypeScale);
                        pt = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                                addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        if (NORBEVIA.MathLib.GMU.IsZero(this._rpt.x - this.RPt.x)
                            && NORBEVIA.MathLib.GMU.IsZero(this._rpt.y - this.RPt.y))
                        {
                            pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize * 0.5, (this._memb.PinDistanceR * 0.5));
                        }
                        else
                        {
                            pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize * 0.5, (this._memb.PinDistanceR));
                        }

                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                        addVal, false, lineType, lineTypeScale);
                        this.DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale,
                                        addVal, false, lineType, lineTypeScale);
                    }
                    break;

                #endregion
                // No symbol; the line runs to RPt.
                case 4:
                    #region 강접  <  힌지

                    this.DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale,
                                        addVal, false, lineType, lineTypeScale);
                    break;

                #endregion
                case 5:
                    #region Plastic

                    x = Math.Pow(3, 0.5) * 0.25 * symbolSize;
                    y = 0.75 * symbolSize;
                    // Outline triangle, with the line ending at its apex.
                    pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, x, (this._memb.PinDistanceR));
                    pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, y + (this._memb.PinDistanceR));
                    this.DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], pt,
                                                                    myP, scale, addVal, false, lineType, lineTypeScale);
                    this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                        addVal, false, lineType, lineTypeScale);
                    break;

                #endregion
                case 6:
                    #region Plastic

                    // Outline circle, with the line ending at its inner edge.
                    pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 0.5 + this._memb.PinDistanceR);
                    this.DrawCircleAsTranslatedCoord(da, pt, symbolSize * 0.5,
                                                    myP, scale, addVal, false, lineType, lineTypeScale);
                    pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize + this._memb.PinDistanceR);
                    this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                        addVal, false, lineType, lineTypeScale);

                    break;

                #endregion
                case 7:
                    #region One More Line

                    if ((this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1)
                        || (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1))
                    {
                        // One bar at PinDistanceR with the line ending at its midpoint; the other
                        // branch adds a second, wider bar at twice the distance.
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize * 0.5, (this._memb.PinDistanceR));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                                        addVal, false, lineType, lineTypeScale);
                        pt = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                            addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize * 0.5, (this._memb.PinDistanceR));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                           addVal, false, lineType, lineTypeScale);

                        pt = (pts[0] + pts[1]) / 2;
                        this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                                            addVal, false, lineType, lineTypeScale);

                        pts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, this._fixSymbolSize, (this._memb.PinDistanceR * 2));
                        this.DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale,
                                           addVal, false, lineType, lineTypeScale);
                    }

                    break;

                #endregion
                case 8:
                    #region Consider offset

                    // No symbol; the line simply stops short of RPt by half or one and a half
                    // symbol sizes, depending on the default-symbol setting.
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 0.5);
                    }
                    else
                    {
                        pt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 1.5);
                    }

                    this.DrawLineAsTranslatedCoord(da, leftPt, pt, myP, scale,
                               addVal, false, lineType, lineTypeScale);
                    break;

                #endregion
            }

            return pt;
        }

        #endregion

        #endregion

        #region Method

        /// <summary>
        /// Trims one end against a column at that node. Steel columns supply a steel-only outline,
        /// with the default-symbol flag as argument, and others their full outline. Circularity is
        /// judged by the steel shape, or by the RC shape for C and SRC columns. The far end stays
        /// fixed as the start point and the near end moves: through GetCrossPointByDefault with
        /// default symbols, or through GetCrossPointWidthColumn otherwise.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)
        {
            Point2D pt0, pt1;
            bool isCircleColumn = col.IsCircleShapeSteel();
            if (col.MaterialType.Equals("C") || col.MaterialType.Equals("SRC"))
            {
                isCircleColumn = col.IsCircleShapeRC();
            }
            Point2DList colPtList = new Point2DList();

            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                if (col.MaterialType.Equals("S"))
                {
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        col.GetOutLinePointsOnlySteel(false, ref colPtList);
                    }
                    else
                    {
                        col.GetOutLinePointsOnlySteel(true, ref colPtList);
                    }
                }
                else
                {
                    col.GetOutLinePoints(false, ref colPtList);
                }

                // For the left node the right end is the fixed start and point 0 is the one moved.
                pt0 = this._pointList[1];
                pt1 = this._pointList[0];

                if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                {
                    this.GetCrossPointWidthColumn(isCircleColumn, colPtList, pt0, ref pt1);
                }
                else
                {
                    // Also stores the direction of the column edge that was hit into _dirColL for
                    // the left fixed-end triangle.
                    this.GetCrossPointByDefault(isCircleColumn, colPtList, pt0, ref pt1, ref this._dirColL);
                }

                this._pointList[0] = pt1;
            }
            else
            {
                if (col.MaterialType.Equals("S"))
                {
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        col.GetOutLinePointsOnlySteel(false, ref colPtList);
                    }
                    else
                    {
                        col.GetOutLinePointsOnlySteel(true, ref colPtList);
                    }
                }
                else
                {
                    col.GetOutLinePoints(false, ref colPtList);
                }

                // For the right node the roles swap: point 0 stays and point 1 moves.
                pt0 = this._pointList[0];
                pt1 = this._pointList[1];

                if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                {
                    this.GetCrossPointWidthColumn(isCircleColumn, colPtList, pt0, ref pt1);
                }
                else
                {
                    this.GetCrossPointByDefault(isCircleColumn, colPtList, pt0, ref pt1, ref this._dirColR);
                }

                this._pointList[1] = pt1;
            }
        }

        /// <summary>
        /// Finds where the end should stop against a column without intersecting outlines. For a
        /// circle, colPtList[0] is the centre and its distance to colPtList[1] the radius. A line
        /// through the centre parallel to the member meets the circle twice, and the crossing
        /// nearer sPt goes to GetProjectedPoint with the member line. For a polygon, the outline
        /// vertex nearest sPt across all sub-outlines is used instead.
        /// </summary>
        private void GetCrossPointWidthColumn(Boolean isCircleColumn, Point2DList colPtList, Point2D sPt, ref Point2D targetPt)
        {
            if (isCircleColumn)
            {
                Vector2D diffVec = new Vector2D(targetPt, sPt);
                Point2D p0 = colPtList[0];
                Point2D p1 = p0 + diffVec;
                double radius = Geo2D.GetDistance(colPtList[0], colPtList[1]);

                Point2D pt0, pt1;
                Geo2D.GetSegCircleCross(p0, p1, p0, radius, out pt0, out pt1);

                if (Geo2D.GetDistance(sPt, pt0) < Geo2D.GetDistance(sPt, pt1))
                {
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, pt0);
                }
                else
                {
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, pt1);
                }
            }
            else
            {
                // Large start, so the first vertex checked becomes the nearest.
                double minDist = 10000000000000000;
                Point2D bp = targetPt;

                Point2DList[] ptLists = GetSegmentPtListArray(colPtList);
                foreach (Point2DList ptList in ptLists)
                {
                    foreach (Point2D p in ptList)
                    {
                        double dist = Geo2D.GetDistance(sPt, p);
                        if (dist < minDist)
                        {
                            bp = p;
                            minDist = dist;
                        }
                    }
                }

                targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, bp);
            }
        }

        /// <summary>
        /// Default-symbol trimming: extends the member from pt1 through pt2 and takes the nearest
        /// column crossing, falling back to the nearest-vertex method when none is found.
        /// intersectDir receives the direction of the polygon edge hit.
        /// </summary>
        private void GetCrossPointByDefault(Boolean isCircleShape, Point2DList ptList, Point2D pt1, ref Point2D pt2
                                                , ref Vector2D intersectDir)
        {
            Point2D p;
            p = default(Point2D);
            int count = this.CountIntersectPointFromMemberToColumn(isCircleShape, ptList, pt1, pt2, true, ref p, ref intersectDir);

            if (count > 0)
            {
                pt2 = p;
            }
            else
            {
                this.GetCrossPointWidthColumn(isCircleShape, ptList, pt1, ref pt2);
            }
        }

        /// <summary>
        /// Dispatches by shape; both versions return how many crossings were counted and write the
        /// nearest one to intersectPt.
        /// </summary>
        private Int32 CountIntersectPointFromMemberToColumn(Boolean isCircleShape, Point2DList colPts
                                                            , Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine
                                                            , ref Point2D intersectPt, ref Vector2D intersectDir)
        {
            if (isCircleShape)
            {
                return this.CountIntersectPointFromMemberToColumn_Circle(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine,
                                            ref intersectPt);
            }
            else
            {
                return this.CountIntersectPointFromMemberToColumn_Polygon(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine,
                                        ref intersectPt, ref intersectDir);
            }
        }

        /// <summary>
        /// Walks every edge of every sub-outline, each closed back to its first point, and keeps
        /// the crossing nearest startBeamPt with its edge direction. count rises for each crossing
        /// whose distance differs from the current minimum, so a second hit at the same distance,
        /// such as at a shared corner, adds nothing. Example: distances 500, 500 and 800 give 2.
        /// With no crossing, intersectPt stays null and 0 is returned.
        /// </summary>
        private Int32 CountIntersectPointFromMemberToColumn_Polygon(Point2DList colPts
                                                            , Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine
                                                            , ref Point2D intersectPt, ref Vector2D intersectDir)
        {
            intersectPt.NULL = true;

            Point2D intersectP;
            intersectP = default(Point2D);
            intersectP.NULL = true;
            double minLength = 10000000000.0;

            int count = 0;

            Point2DList[] ptListArray = GetSegmentPtListArray(colPts);
            foreach (Point2DList ptList in ptListArray)
            {
                for (int i = 0; i < ptList.Count; i++)
                {
                    Point2D p0 = ptList[i];
                    Point2D p1 = (ptList.Count > i + 1 ? ptList[i + 1] : ptList[0]);

                    bool isIntersect = false;
                    if (isExtenededBeamLine)
                    {
                        isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(startBeamPt, targetBeamPt, p0, p1, ref intersectP);
                    }
                    else
                    {
                        isIntersect = Geo2D.GetLineIntersectPoint2D(startBeamPt, targetBeamPt, p0, p1, ref intersectP);
                    }

                    if (isIntersect)
                    {
                        double length = Geo2D.GetDistance(startBeamPt, intersectP);
                        if (!GMU2D.IsZero(minLength - length))
                        {
                            count++;
                        }
                        if (minLength > length)
                        {
                            intersectPt = intersectP;
                            minLength = length;
                            intersectDir = new Vector2D(p0, p1);
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Splits an outline into sub-outlines at null-point separators. Example:
        /// [A,B,C,null,D,E,null] gives [A,B,C] and [D,E]; points after the last separator are not
        /// included. Without any separator, the whole list is returned as one sub-outline.
        /// </summary>
        private static Point2DList[] GetSegmentPtListArray(Point2DList colPts)
        {
            List<Point2DList> segList = new List<Point2DList>();
            Point2DList ptList = null;
            int starti = 0;
            int endi = 0;

            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D p = colPts[i];
                if (p.IsNull)
                {
                    ptList = new Point2DList();
                    for (int j = starti; j < endi; j++)
                    {
                        ptList.Add(colPts[j]);
                    }

                    segList.Add(ptList);
                    endi++;
                    starti = endi;
                }
                else
                {
                    endi++;
                }
            }

            if (segList.Count == 0)
            {
                segList.Add(colPts);
            }
            return segList.ToArray();
        }

        /// <summary>
        /// colPts[0] is the centre and colPts[1] sets the radius; segment or infinite-line crossing
        /// is chosen by isExtenededBeamLine. Returns 0 when there is no crossing or when
        /// targetBeamPt already lies on the circle; otherwise it writes the crossing nearer
        /// startBeamPt.
        /// </summary>
        private Int32 CountIntersectPointFromMemberToColumn_Circle(Point2DList colPts
                                                            , Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine
                                                            , ref Point2D intersectPt)
        {
            intersectPt.NULL = true;

            Point2D p, p0, p1;
            p = default(Point2D);
            p.NULL = true;

            double radius;
            int count;
            double minLen, maxLen;

            Point2D p2 = colPts[0];
            radius = p2.GetDistance(colPts[1]);
            count = (!isExtenededBeamLine) ? Geo2D.GetSegCircleCross(startBeamPt, targetBeamPt, colPts[0], radius, out p0, out p1)
                        : Geo2D.GetLineCircleCross(startBeamPt, targetBeamPt, colPts[0], radius, out p0, out p1);
            if (count > 0
                && !GMU2D.IsZero(radius - colPts[0].GetDistance(targetBeamPt)))
            {
                minLen = Geo2D.GetDistance(startBeamPt, p0);
                maxLen = Geo2D.GetDistance(startBeamPt, p1);

                if (minLen < maxLen)
                {
                    p = p0;
                }
                else
                {
                    p = p1;
                }
            }
            else
            {
                count = 0;
            }

            intersectPt = p;
            return count;
        }

        /// <summary>
        /// Trims against a Type1 brace. It meets this member's untrimmed line with both faces of
        /// the other brace and keeps the crossing nearer the far untrimmed end, which is the near
        /// face. Pin ends then step inward by their pin distance. It does nothing when the other
        /// member is not Type1 or the node matches neither end.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBrace steelBeamType)
        {
            if (steelBeamType.SteelBeam is DrawPlanSteelBraceType1)
            {
                DrawPlanSteelBraceType1 m2 = steelBeamType.SteelBeam as DrawPlanSteelBraceType1;

                Point2D ptAdj, ptAdj2;
                ptAdj = default(Point2D);
                ptAdj2 = default(Point2D);

                if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2.LU, m2.RU, ref ptAdj);
                    Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2.LD, m2.RD, ref ptAdj2);

                    // The face whose crossing lies closer to the far end is the one facing this
                    // brace.
                    if (Geo2D.GetDistance(ptAdj, this._rpt) < Geo2D.GetDistance(ptAdj2, this._rpt))
                    {
                        this._pointList.First = ptAdj;
                    }
                    else
                    {
                        this._pointList.First = ptAdj2;
                    }

                    if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1
                        || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                    {
                        this._pointList.First = Geo2D.GetMovePointInLine(this._pointList.First, this._rpt, this._memb.PinDistanceL);
                    }
                }
                else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2.LU, m2.RU, ref ptAdj);
                    Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2.LD, m2.RD, ref ptAdj2);

                    if (Geo2D.GetDistance(ptAdj, this._lpt) < Geo2D.GetDistance(ptAdj2, this._lpt))
                    {
                        this._pointList.Last = ptAdj;
                    }
                    else
                    {
                        this._pointList.Last = ptAdj2;
                    }
                    if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1
                        || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                    {
                        this._pointList.Last = Geo2D.GetMovePointInLine(this._pointList.Last, this._lpt, this._memb.PinDistanceR);
                    }
                }
            }
        }

        /// <summary>
        /// Resets trimmed ends from the untrimmed ones: 0 resets the left, 1 the right and 3 both;
        /// 2 and any other value change nothing.
        /// </summary>
        public override void InitializeMemberEnd(Int32 position)
        {
            switch (position)
            {
                case 0:
                    this._pointList[0] = this._lpt;
                    break;
                case 1:
                    this._pointList[1] = this._rpt;
                    break;
                case 2:
                    break;
                case 3:
                    this._pointList[0] = this._lpt;
                    this._pointList[1] = this._rpt;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds a neighbour beam unless one with equal LD and equal RD is already recorded.
        /// </summary>
        void AddNeiborMembDirLeft(DrawPlanSteelBeam2 dm)
        {
            bool isContained = false;
            foreach (DrawPlanSteelBeam2 dm1 in this._NeiborMembDirLeft)
            {
                Point2D p0 = dm1.LD;
                if (p0.Equals(dm.LD))
                {
                    if (dm1.RD.Equals(dm.RD))
                    {
                        isContained = true;
                        break;
                    }
                }
            }

            if (!isContained)
            {
                this._NeiborMembDirLeft.Add(dm);
            }
        }

        /// <summary>
        /// Right-node counterpart of AddNeiborMembDirLeft.
        /// </summary>
        void AddNeiborMembDirRight(DrawPlanSteelBeam2 dm)
        {
            bool isContained = false;
            foreach (DrawPlanSteelBeam2 dm1 in this._NeiborMembDirRight)
            {
                Point2D p0 = dm1.LD;
                if (p0.Equals(dm.LD))
                {
                    if (dm1.RD.Equals(dm.RD))
                    {
                        isContained = true;
                        break;
                    }
                }
            }

            if (!isContained)
            {
                this._NeiborMembDirRight.Add(dm);
            }
        }

        /// <summary>
        /// Trims an end against a steel beam. If the node is one of the beam's ends, only Fix_Hide,
        /// Fix1 or Fix2 ends of that beam count. The crossing of the beam's LD–RD line with this
        /// member's extended line replaces the matching end when that end is untrimmed in this pass
        /// or the member gets shorter. Example: ends 5000 apart and a crossing 4800 from RPt
        /// replaces LPt, while one 5200 away does not.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBeam2 steelBeamType)
        {
            Point2D ptAdj = Point2D.NullPoint();

            if (curNodeKey == steelBeamType.AbstractEntity.NodeIDL)
            {
                if (steelBeamType.ConnectTypeEndL == SteelConnectTypeEnum.Fix_Hide
                    || steelBeamType.ConnectTypeEndL == SteelConnectTypeEnum.Fix1
                    || steelBeamType.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                {
                    Geo2D.GetIntersectPointByExtendedFirstLine(this.LPt, this.RPt, steelBeamType.LD, steelBeamType.RD, ref ptAdj);

                    // Which of this brace's ends moves depends on whether the node is its left or
                    // right node; a null crossing changes nothing.
                    if (curNodeKey == this._memb.AbstractEntity.NodeIDL && !ptAdj.NULL)
                    {
                        if (!this._isModifyL
                            || Geo2D.GetDistance(this.LPt, this.RPt) > Geo2D.GetDistance(ptAdj, this.RPt))
                        {
                            this.LPt = ptAdj;

                            // 주위 부재를 추가한다.
                            AddNeiborMembDirLeft(steelBeamType);

                            this._neiborMembDirLeft = steelBeamType;
                            this._isModifyL = true;
                        }
                    }
                    else if (curNodeKey == this._memb.AbstractEntity.NodeIDR && !ptAdj.NULL)
                    {
                        if (!this._isModifyR
                            || Geo2D.GetDistance(this.LPt, this.RPt) > Geo2D.GetDistance(ptAdj, this.LPt))
                        {
                            this.RPt = ptAdj;

                            // 주위 부재를 추가한다.
                            AddNeiborMembDirRight(steelBeamType);

                            this._neiborMembDirRight = steelBeamType;
                            this._isModifyR = true;
                        }
                    }
                }
            }
            else if (curNodeKey == steelBeamType.AbstractEntity.NodeIDR)
            {
                if (steelBeamType.ConnectTypeEndR == SteelConnectTypeEnum.Fix_Hide
                    || steelBeamType.ConnectTypeEndR == SteelConnectTypeEnum.Fix1
                    || steelBeamType.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                {
                    // Same handling when the node is the beam's right node.
                    Geo2D.GetIntersectPointByExtendedFirstLine(this.LPt, this.RPt,
                            steelBeamType.LD, steelBeamType.RD, ref ptAdj);

                    if (curNodeKey == this._memb.AbstractEntity.NodeIDL && !ptAdj.NULL)
                    {
                        if (!this._isModifyL
                            || Geo2D.GetDistance(this.LPt, this.RPt) > Geo2D.GetDistance(ptAdj, this.RPt))
                        {
                            this.LPt = ptAdj;

                            // 주위 부재를 추가한다.
                            AddNeiborMembDirLeft(steelBeamType);

                            this._neiborMembDirLeft = steelBeamType;
                            this._isModifyL = true;
                        }
                    }
                    else if (curNodeKey == this._memb.AbstractEntity.NodeIDR && !ptAdj.NULL)
                    {
                        if (!this._isModifyR
                            || Geo2D.GetDistance(this.LPt, this.RPt) > Geo2D.GetDistance(ptAdj, this.LPt))
                        {
                            this.RPt = ptAdj;

                            // 주위 부재를 추가한다.
                            AddNeiborMembDirRight(steelBeamType);

                            this._neiborMembDirRight = steelBeamType;
                            this._isModifyR = true;
                        }
                    }
                }
            }

            // L자 벽식 기둥에 걸리는 보 처리.
            else if (curNodeKey != steelBeamType.AbstractEntity.NodeIDL
                && curNodeKey != steelBeamType.AbstractEntity.NodeIDR
                && steelBeamType.AbstractEntity.AxisID != this._memb.AbstractEntity.AxisID)
            {
                // The beam runs through the node on a different axis. Node coordinates come from
                // the database, and the brace end lying on the beam line is trimmed to one of the
                // beam's faces.
                DBMS.AppDB.DataClass.Model.Node nd = null;
                DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDL, ref nd);
                Point2D tmp0 = new Point2D(nd.X, nd.Y);

                DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDR, ref nd);
                Point2D tmp1 = new Point2D(nd.X, nd.Y);

                DBManager.Instance.GetNode(this._memb.AbstractEntity.NodeIDL, ref nd);
                Point2D pp0 = new Point2D(nd.X, nd.Y);

                DBManager.Instance.GetNode(this._memb.AbstractEntity.NodeIDR, ref nd);
                Point2D pp1 = new Point2D(nd.X, nd.Y);


                AbsDrawPlanSteelBeamType tmpMemb = steelBeamType.SteelBeam;
                if (Geo2D.Is_InLine2D(tmp0, tmp1, pp0))
                {
                    // The face is chosen by the sign of GetLength for this brace's other node:
                    // positive uses LU–RU, otherwise LD–RD.
                    if (Geo2D.GetLength(tmp0, tmp1, pp1) > 0)
                    {
                        Geo2D.GetIntersectPointByExtendedBothLine(
                            tmpMemb.LU, tmpMemb.RU, this.LPt, this.RPt, ref ptAdj);
                    }
                    else
                    {
                        Geo2D.GetIntersectPointByExtendedBothLine(
                            tmpMemb.LD, tmpMemb.RD, this.LPt, this.RPt, ref ptAdj);
                    }

                    // Marks the left end as trimmed against a through beam and records the beam as
                    // its neighbour.
                    this.LPt = ptAdj;
                    this._neiborMembDirLeft = steelBeamType;
                    AddNeiborMembDirLeft(steelBeamType);
                    this._isContinousBeamConnLeft = true;
                    this._isModifyL = true;
                }
                else if (Geo2D.Is_InLine2D(tmp0, tmp1, pp1))
                {
                    if (Geo2D.GetLength(tmp0, tmp1, pp0) > 0)
                    {
                        Geo2D.GetIntersectPointByExtendedBothLine(
                            tmpMemb.LU, tmpMemb.RU, this.LPt, this.RPt, ref ptAdj);
                    }
                    else
                    {
                        Geo2D.GetIntersectPointByExtendedBothLine(
                            tmpMemb.LD, tmpMemb.RD, this.LPt, this.RPt, ref ptAdj);
                    }

                    // Same for the right end when the right node lies on the beam line.
                    this.RPt = ptAdj;
                    this._neiborMembDirRight = steelBeamType;
                    AddNeiborMembDirRight(steelBeamType);
                    this._isContinousBeamConnRight = true;
                    this._isModifyR = true;
                }
            }

            // Replaces the constructor's placeholder with the beam passed in while it still has no
            // SteelBeam.
            if (this._neiborMembDirLeft.SteelBeam == null)
            {
                this._neiborMembDirLeft = steelBeamType;
            }
        }

        /// <summary>
        /// Returns the outline corners in order: starts of edges 0 and 1, then ends of 1 and 0.
        /// MakeMemberSegment must have built at least two segments, which it does not do for SRC
        /// members with hidden steel symbols.
        /// </summary>
        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            LU2RU[0] = this._memberSegList[0].Spt;
            LU2RU[1] = this._memberSegList[1].Spt;
            LU2RU[2] = this._memberSegList[1].Ept;
            LU2RU[3] = this._memberSegList[0].Ept;
        }
        #endregion
    }
}
