/*
 * Builds and draws the plan view of a steel beam shown as one line between two end points, with
 * connection symbols at its ends, connection marks inside its span and a short outline of its
 * section. The two-argument constructor derives the end points from the node points and keeps them
 * in _lpt/_rpt. _pointList holds working copies that the CalcInsideJoint methods trim against
 * columns, crossing steel beams and concrete beams, and that InitializeMemberEnd restores. Draw
 * rebuilds _memberSegList from the trimmed ends, then draws from left to right: left end symbol,
 * DrawInnerLeft, DrawInnerRight, DrawEndRight and DrawSymbolRightEnd. Each of these passes on the
 * point where the beam line continues. Every drawing call maps model coordinates through
 * TransCoord with the caller's origin, scale and offset arrays.
 */
using System;
using System.Collections.Generic;
using DrawLib;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base.Control;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using Types = DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// The beam is drawn as a single line, so the four corner properties collapse onto two points.
    /// LU and LD both address _pointList[0], and RU and RD both address _pointList[1].
    /// </summary>
    public class DrawPlanSteelBeamType2 : AbsDrawPlanSteelBeamType
    {
        /// <summary>
        /// 길이방향 Point List
        /// </summary>
        protected Point2DList _pointList;

        /// <summary>
        /// 고정지점 Symbol의 생성시점
        /// </summary>
        protected uint _fixSymbolNum;

        /// <summary>
        /// 회전지점 Symbol의 생성시점
        /// </summary>
        protected uint _pinSymbolNum;

        /// <summary>
        /// 고정지점 Symbol의 크기
        /// </summary>
        protected double _fixSymbolSize;

        /// <summary>
        /// 회전지점 Symbol의 크기
        /// </summary>
        protected double _pinSymbolSize;

        /// <summary>
        /// 철골보 부재 segment 리스트
        /// </summary>
        protected DrawSegmentList _memberSegList;

        /// <summary>
        /// Node points exactly as passed to the two-argument constructor, before GetVerticalPoints
        /// derives the drawn end points from them.
        /// </summary>
        private Point2D _nodeLpt;
        private Point2D _nodeRpt;

        /// <summary>
        /// Cross directions at each end, used to lay out the default filled-triangle symbol. The
        /// constructor sets them from the beam line. At the left end the line runs from _lpt to
        /// _rpt, and at the right end from _rpt to _lpt, so the two directions start out opposite.
        /// GetCrossPointByDefault can replace them with the direction of the column edge the beam
        /// hits.
        /// </summary>
        private Vector2D _dirColL;
        private Vector2D _dirColR;
        private double _colRadiusLeft;
        private double _colRadiusRight;
        private Point2D _colCenterLeft;
        private Point2D _colCenterRight;

        #region Getters and Setters

        /// <summary>
        /// Writing this changes how the two default triangles at the left end are oriented in
        /// DrawSymbolLeftEnd. DirColRight does the same for the right end.
        /// </summary>
        public Vector2D DirColLeft
        {
            get { return _dirColL; }
            set { _dirColL = value; }
        }

        public Vector2D DirColRight
        {
            get { return _dirColR; }
            set { _dirColR = value; }
        }
        #endregion

        /// <summary>
        /// Reads the symbol numbers and sizes for moment (fix) and shear (pin) connections from the
        /// steel code settings. It starts with an empty _pointList. LPt, RPt and the corner
        /// properties index into that list, so only the two-argument constructor leaves the object
        /// ready to draw.
        /// </summary>
        public DrawPlanSteelBeamType2()
        {
            _pointList = new Point2DList();
            _memb = new DrawPlanSteelBeam2();
            _fixSymbolNum = ParaManager.Instance.steelcode.MomentConnSymbolNum;
            _pinSymbolNum = ParaManager.Instance.steelcode.ShearConnSymbolNum;
            // Symbol sizes are stored ten times the setting. For example, a setting of 15 gives a
            // drawn symbol size of 150, and every symbol offset below is measured in these scaled
            // units.
            _fixSymbolSize = ParaManager.Instance.steelcode.MomentConnSymbolSize * 10; ;
            _pinSymbolSize = ParaManager.Instance.steelcode.ShearConnSymbolSize  * 10;
            _memberSegList = new DrawSegmentList();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the settings and lists exist before
        /// the points are filled. It then replaces _memb with the given member.
        /// </summary>
        public DrawPlanSteelBeamType2(DrawPlanSteelBeam2 memb, Point2D ptI, Point2D ptJ) : this()
        {
            _memb = memb;
            // The drawn end points come from the node points and the entity's Ec value. Both are
            // added to _pointList as its only two entries, index 0 left and 1 right.
            Point2D[] pts = Geo2D.GetVerticalPoints(ptI, ptJ, memb.AbstractEntity.Ec, false);
            _pointList.Add(pts[0]);
            _pointList.Add(pts[1]);
            // _lpt and _rpt keep the untrimmed end points. InitializeMemberEnd restores _pointList
            // from them, and the Type1 branch of CalcInsideJointForSteel and the inner connection
            // marks measure from them.
            this._lpt = pts[0];
            this._rpt = pts[1];

            this._nodeLpt = ptI;
            this._nodeRpt = ptJ;

            // The left direction is built from the left-to-right vector and the right direction
            // from the reversed vector. Rotating each the same way makes them point to opposite
            // sides, which is why DrawSymbolRightEnd pairs arPts[1] with BoundaryLU where the left
            // end pairs arPts[0].
            this._dirColL = new Vector2D(_lpt, _rpt).RotateL90;
            this._dirColR = new Vector2D(_rpt, _lpt).RotateL90;

            this._colRadiusLeft = 0;
            this._colRadiusRight = 0;
            this._colCenterLeft = Point2D.NullPoint();
            this._colCenterRight = Point2D.NullPoint();
        }

        /// <summary>
        /// Rebuilds _memberSegList, the short section outline drawn around the text position. It
        /// clears the list first, so each Draw starts from nothing. If the list stays empty,
        /// DrawMemberSegment draws nothing. GetLU2RU, which reads entries 0 and 1, relies on this
        /// method having filled the list.
        /// </summary>
        private void MakeMemberSegment(Point2D ptI, Point2D ptJ, short[] lineType)
        {
            _memberSegList.Clear();

            bool isDisSteelSym = true;

            // SRC members show the steel outline only when the SRC code setting asks for it. Every
            // other material always gets the outline. DrawMemberSegment repeats the same test.
            if (_memb.MaterialType.Equals("SRC"))
                isDisSteelSym = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;

            if (!isDisSteelSym) return;

            double[] beamWidths;
            bool[] visibles;

            // The first and last entries of beamWidths are the outermost offsets and become the
            // two edge lines. The entries between them are inner lines, and visibles decides for
            // each whether it is drawn with the Hidden line type.
            GetSectionWidths(_memb, out beamWidths, out visibles);

            double left = beamWidths[0];
            double right = beamWidths[beamWidths.Length - 1];

            Point2D textPos = new Point2D(0, 0);
            textPos.NULL = true;

            Point2D textPt = _memb.GetTextPosition(ptI, ptJ);
            // dist is the half-length of the outline, measured each way from the text position. It
            // starts at 750 and shrinks on short beams so the outline stays clear of the end
            // symbols.
            double dist = 750;

            double len = Geo2D.GetDistance(this.LPt, this.RPt);

            // Example: with PinDistanceL 100 and _fixSymbolSize 150 the threshold is 750*3 + 250*2
            // = 2750. A 6000-long beam keeps dist 750. A 2000-long beam gets 2000/3 - 500, about
            // 166.7. A 1500-long beam gets 0, which the clamp raises to 100.
            if (len < dist * 3 + (_memb.PinDistanceL + _fixSymbolSize) * 2)
            {
                dist = len / 3 - (_memb.PinDistanceL + _fixSymbolSize) * 2;
                if (dist < 100) dist = 100;

            }

            // Both ends are moved to dist from the text position, one toward each original end.
            // The outline therefore covers 2*dist of the beam and not its whole length.
            ptI = Geo2D.GetMovePointInLine(textPt, ptI, dist);
            ptJ = Geo2D.GetMovePointInLine(textPt, ptJ, dist);

            // The larger offset is always added first. Segment 0 is then the outer edge on the
            // side of the larger offset, and segment 1 the other edge. Omit2 builds arcs 2 and 4
            // from segment 0 and arcs 3 and 5 from segment 1.
            if (right > left)
            {
                _memberSegList.Add(
                    Geo2DOperations.GetVerticalPoint(ptI, ptJ, right, true),
                    Geo2DOperations.GetVerticalPoint(ptJ, ptI, right, false), lineType[0]);
                _memberSegList.Add(
                    Geo2DOperations.GetVerticalPoint(ptI, ptJ, left, true),
                    Geo2DOperations.GetVerticalPoint(ptJ, ptI, left, false), lineType[0]);
            }
            else
            {
                _memberSegList.Add(
                    Geo2DOperations.GetVerticalPoint(ptI, ptJ, left, true),
                    Geo2DOperations.GetVerticalPoint(ptJ, ptI, left, false), lineType[0]);
                _memberSegList.Add(
                    Geo2DOperations.GetVerticalPoint(ptI, ptJ, right, true),
                    Geo2DOperations.GetVerticalPoint(ptJ, ptI, right, false), lineType[0]);
            }

            // Omit2 appends four end arcs at indices 2 to 5, then one line for each inner width.
            // The list then has edges at 0 and 1, arcs at 2 to 5, and inner lines from 6 on.
            MakeMemberSegment_Omit2(ptI, ptJ, lineType, beamWidths, visibles);
        }

        /// <summary>
        /// Builds slanted closing lines instead of arcs. Centers are set 50 outside each end along
        /// the beam, and lines are turned from the beam direction by the fixed angle arc_The. Each
        /// line runs to where it meets an edge, and that meeting point becomes the edge's new end.
        /// Segments 2 to 5 are then lengthened by 50 past the edges. Inner width lines are clipped
        /// between 2 and 4 when positive and between 3 and 5 otherwise.
        /// </summary>
        private void MakeMemberSegment_Omit1(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords, bool[] isVisibles)
        {
            // A negative distance moves the point away from the other end, so lCenter lies 50
            // beyond ptI and rCenter 50 beyond ptJ.
            Point2D lCenter = Geo2D.GetMovePointInLine(ptI, ptJ, -50);
            Point2D rCenter = Geo2D.GetMovePointInLine(ptJ, ptI, -50);

            Point2D pt;

            double arc_The = 1.22173047639603;

            pt = Geo2D.GetRotatePoint(lCenter, rCenter, arc_The);
            // The edge's start point is replaced by the intersection. Later intersections against
            // segments 0 and 1 use the already shortened edge, and extension keeps them valid.
            Geo2D.GetIntersectPointByExtendedBothLine(lCenter, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
            _memberSegList.Add(lCenter, pt, lineType[0]);
            _memberSegList[0].Spt = pt;

            pt = Geo2D.GetRotatePoint(lCenter, rCenter, -arc_The);
            Geo2D.GetIntersectPointByExtendedBothLine(lCenter, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
            _memberSegList.Add(lCenter, pt, lineType[0]);
            _memberSegList[1].Spt = pt;

            pt = Geo2D.GetRotatePoint(rCenter, lCenter, -arc_The);
            Geo2D.GetIntersectPointByExtendedBothLine(rCenter, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
            _memberSegList.Add(rCenter, pt, lineType[0]);
            _memberSegList[0].Ept = pt;

            pt = Geo2D.GetRotatePoint(rCenter, lCenter, arc_The);
            Geo2D.GetIntersectPointByExtendedBothLine(rCenter, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
            _memberSegList.Add(rCenter, pt, lineType[0]);
            _memberSegList[1].Ept = pt;

            _memberSegList[2].Ept = Geo2D.GetMovePointInLine(_memberSegList[2].Ept, _memberSegList[2].Spt, -50);
            _memberSegList[3].Ept = Geo2D.GetMovePointInLine(_memberSegList[3].Ept, _memberSegList[3].Spt, -50);
            _memberSegList[4].Ept = Geo2D.GetMovePointInLine(_memberSegList[4].Ept, _memberSegList[4].Spt, -50);
            _memberSegList[5].Ept = Geo2D.GetMovePointInLine(_memberSegList[5].Ept, _memberSegList[5].Spt, -50);

            // The loop skips index 0 and the last index because those widths are already edges 0
            // and 1. An array of two widths therefore adds no inner lines.
            for (int i = 1; i < xCoords.Length - 1; i++)
            {
                double spt = xCoords[i];

                short ltype = isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden");

                int count;
                if (spt > 0)
                {
                    _memberSegList.Add(
                        Geo2DOperations.GetVerticalPoint(ptI, ptJ, spt, true), 
                        Geo2DOperations.GetVerticalPoint(ptJ, ptI, spt, false), ltype);
                    count = _memberSegList.Count - 1;

                    Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, 
                        _memberSegList[count].Ept, _memberSegList[2].Spt, _memberSegList[2].Ept, ref pt);
                    _memberSegList[count].Spt = pt;


                    Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, 
                        _memberSegList[count].Ept, _memberSegList[4].Spt, _memberSegList[4].Ept, ref pt);
                    _memberSegList[count].Ept = pt;
                }
                else
                {
                    _memberSegList.Add(
                        Geo2DOperations.GetVerticalPoint(ptI, ptJ, spt, true), 
                        Geo2DOperations.GetVerticalPoint(ptJ, ptI, spt, false), ltype);
                    count = _memberSegList.Count - 1;

                    Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, 
                        _memberSegList[count].Ept, _memberSegList[3].Spt, _memberSegList[3].Ept, ref pt);
                    _memberSegList[count].Spt = pt;

                    Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, 
                        _memberSegList[count].Ept, _memberSegList[5].Spt, _memberSegList[5].Ept, ref pt);
                    _memberSegList[count].Ept = pt;
                }
            }
        }

        /// <summary>
        /// Closes the outline with arcs centered on the two trimmed ends. Each arc runs from the
        /// center to a point a quarter turn off the beam line, intersected with an edge line. The
        /// bool overload of Add creates segments whose Arc is read below and drawn by
        /// DrawOmit2AsTranslatedCoord. Unlike Omit1, the edges 0 and 1 are not changed here.
        /// </summary>
        private void MakeMemberSegment_Omit2(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords, bool[] isVisibles)
        {

            Point2D lCenter = ptI;
            Point2D rCenter = ptJ;
            Point2D pt;

            bool isLeft = true;
            #region Default 생성시
            // Arcs 2 and 3 are at the left center, against edges 0 and 1. Arcs 4 and 5 are at the
            // right center, with the rotation signs swapped because the reference direction is
            // reversed.
            pt = Geo2D.GetRotatePoint(lCenter, rCenter, Math.PI / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(lCenter, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
            _memberSegList.Add(lCenter, pt, isLeft, lineType[0]);

            pt = Geo2D.GetRotatePoint(lCenter, rCenter, -Math.PI / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(lCenter, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
            _memberSegList.Add(lCenter, pt, isLeft, lineType[0]);

            pt = Geo2D.GetRotatePoint(rCenter, lCenter, -Math.PI / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(rCenter, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
            _memberSegList.Add(rCenter, pt, isLeft, lineType[0]);

            pt = Geo2D.GetRotatePoint(rCenter, lCenter, Math.PI / 2);
            Geo2D.GetIntersectPointByExtendedBothLine(rCenter, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
            _memberSegList.Add(rCenter, pt, isLeft, lineType[0]);
            #endregion

            // Inner widths only, as in Omit1. Each becomes a line at that offset, cut to the arcs
            // on its side.
            for (int i = 1; i < xCoords.Length - 1; i++)
            {
                double dist = xCoords[i];

                // Webs or flanges flagged invisible by GetSectionWidths are drawn with the Hidden
                // line type. Visible ones use the caller's first line type.
                short ltype = isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden");

                Point2D pt1;
                Point2D pt2;
                Line2D line = new Line2D();

                #region 상면
                // Positive offsets lie on the side of arcs 2 and 4. Zero and negative offsets go
                // to the else branch and use arcs 3 and 5. Only the first crossing returned for
                // each arc is kept.
                if (dist > 0)
                {
                    pt1 = Geo2DOperations.GetVerticalPoint(ptI, ptJ, dist, true);
                    pt2 = Geo2DOperations.GetVerticalPoint(ptJ, ptI, dist, false);
                    line = new Line2D(pt1, pt2);

                    Point2D sPt1;
                    Point2D sPt2;
                    Geo2D.GetLineArcCross(line, _memberSegList[2].Arc, out sPt1, out sPt2);

                    pt1 = sPt1;

                    Geo2D.GetLineArcCross(line, _memberSegList[4].Arc, out sPt1, out sPt2);

                    pt2 = sPt1;
                }
                #endregion
                #region 하면
                else
                {
                    pt1 = Geo2DOperations.GetVerticalPoint(ptI, ptJ, dist, true);
                    pt2 = Geo2DOperations.GetVerticalPoint(ptJ, ptI, dist, false);
                    line = new Line2D(pt1, pt2);

                    Point2D sPt1;
                    Point2D sPt2;
                    Geo2D.GetLineArcCross(line, _memberSegList[3].Arc, out sPt1, out sPt2);

                    pt1 = sPt1;
                    Geo2D.GetLineArcCross(line, _memberSegList[5].Arc, out sPt1, out sPt2);

                    pt2 = sPt1;
                }
                #endregion

                // The new line is added after the four arcs, so indices 2 to 5 stay fixed while
                // the loop reads them.
                this._memberSegList.Add(pt1, pt2, ltype);
            }
        }
        

        #region Getters and Setters
        /// <summary>
        /// The getter uses an as-cast, so it returns null when _memb holds any other member type.
        /// </summary>
        public DrawPlanSteelBeam2 Member
        {
            get { return this._memb as DrawPlanSteelBeam2; }
            set { this._memb = value; }
        }

        /// <summary>
        /// LPt and RPt are the trimmed working ends, not the constructor points kept in _lpt/_rpt.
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

        #region Drawing Functions

        /// <summary>
        /// Maps both end points through TransCoord. X coordinates use element 0 of myP, scale and
        /// addVal, and y coordinates use element 1.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }

        /// <summary>
        /// The arc is sent as transformed center, start and end points, so it keeps the direction
        /// stored in Arc2D.
        /// </summary>
        protected void DrawOmit2AsTranslatedCoord(VCadDrawTool DA, Arc2D arc, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawArc(TransCoord(arc.Center.x, myP[0], scale[0], addVal[0]), TransCoord(arc.Center.y, myP[1], scale[1], addVal[1]),
                TransCoord(arc.SttPoint.x, myP[0], scale[0], addVal[0]), TransCoord(arc.SttPoint.y, myP[1], scale[1], addVal[1]),
                TransCoord(arc.EndPoint.x, myP[0], scale[0], addVal[0]), TransCoord(arc.EndPoint.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }

        /// <summary>
        /// Passes the three transformed vertices with the last DrawPolyLine flag set to true. The
        /// plain triangle below omits that flag and closes its outline by repeating the first
        /// vertex.
        /// </summary>
        protected void DrawFillTriangleAsTranslatedCoord(VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            double[,] arPts = new double[3, 2];

            arPts[0, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]); arPts[0, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);
            arPts[1, 0] = TransCoord(p2.x, myP[0], scale[0], addVal[0]); arPts[1, 1] = TransCoord(p2.y, myP[1], scale[1], addVal[1]);
            arPts[2, 0] = TransCoord(p3.x, myP[0], scale[0], addVal[0]); arPts[2, 1] = TransCoord(p3.y, myP[1], scale[1], addVal[1]);

            DA.DrawPolyLine(arPts, lineType, lineTypeScale, true);
        }

        /// <summary>
        /// Four vertices with the first repeated at the end draw a closed outline without relying
        /// on any closing flag.
        /// </summary>
        protected void DrawTriangleAsTranslatedCoord(VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            double[,] arPts = new double[4, 2];

            arPts[0, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]); arPts[0, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);
            arPts[1, 0] = TransCoord(p2.x, myP[0], scale[0], addVal[0]); arPts[1, 1] = TransCoord(p2.y, myP[1], scale[1], addVal[1]);
            arPts[2, 0] = TransCoord(p3.x, myP[0], scale[0], addVal[0]); arPts[2, 1] = TransCoord(p3.y, myP[1], scale[1], addVal[1]);
            arPts[3, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]); arPts[3, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);

            DA.DrawPolyLine(arPts, lineType, lineTypeScale);
        }

        /// <summary>
        /// The radius is scaled by scale[0] only. Circles therefore follow the x scale even when
        /// the x and y scales differ.
        /// </summary>
        protected void DrawFillCircleAsTranslatedCoord(VCadDrawTool DA, Point2D cent, double rad, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            DA.DrawCircle(TransCoord(cent.x, myP[0], scale[0], addVal[0]), TransCoord(cent.y, myP[1], scale[1], addVal[1]), rad * scale[0], lineType, lineTypeScale, true);
        }

        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D cent, double rad, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            DA.DrawCircle(TransCoord(cent.x, myP[0], scale[0], addVal[0]), TransCoord(cent.y, myP[1], scale[1], addVal[1]), rad * scale[0], lineType, lineTypeScale);
        }
        #endregion

        /// <summary>
        /// 좌표값의 변환
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            // Example: val 5000, myP 1000, scale 0.01 and addVal 20 give (5000-1000)*0.01+20 = 60.
            return ((val - myP) * scale + addVal);
        }

        #region 보간에 있는 기둥과 Pin/Fix 설정을 위한 기하 계산
        /// <summary>
        /// Trims this beam to a face of a Type1 beam m2. The face is m2's U edge or D edge,
        /// whichever midpoint lies nearer the far end of this beam, which is the face on this
        /// beam's side. The edge line is extended to meet this beam. The end is moved only when
        /// GetIntersectPointByExtendedFirstLine reports a hit; otherwise it is left as it was.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(DBMS.AppDB.DataClass.Model.Floor floor, int curNodeKey,
                                                    DrawPlanSteelBeamType1 m2)
        {

            Point2D pt2, pt1, pt;
            pt = Point2D.NullPoint();
            bool isContain = false;

            // The left end is trimmed when the shared node is this beam's left node. Any other key
            // is treated as the right node.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                pt2 = (m2.LU + m2.RU) / 2;
                pt1 = (m2.LD + m2.RD) / 2;

                if (Geo2D.GetDistance(pt2, this.RPt) < Geo2D.GetDistance(pt1, this.RPt))
                {
                    isContain = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LPt, this.RPt, ref pt);
                    if (isContain) this.LPt = pt;
                }
                else
                {
                    isContain = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LPt, this.RPt, ref pt);
                    if (isContain) this.LPt = pt;
                }

                //-----------Symbol이 있으면 보중심에서 일정거리 떨어진 곳까지만 Line 생성
                if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
                    this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                {
                    this._pointList.First = Geo2D.GetMovePointInLine(this._pointList.First, this._rpt, 0);
                }
                //-----------------------------------------
            }
            else
            {
                pt2 = (m2.LU + m2.RU) / 2;
                pt1 = (m2.LD + m2.RD) / 2;

                if (Geo2D.GetDistance(pt2, this.LPt) < Geo2D.GetDistance(pt1, this.LPt))
                {
                    isContain = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LPt, this.RPt, ref pt);
                    if (isContain) this.RPt = pt;
                }
                else
                {
                    isContain = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LPt, this.RPt, ref pt);
                    if (isContain) this.RPt = pt;
                }

                //-----------Symbol이 있으면 보중심에서 일정거리 떨어진 곳까지만 Line 생성
                if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
                    this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                {
                    // A pinned right end is pulled back toward _lpt by PinDistanceR. For example,
                    // with PinDistanceR 100 the end moves 100 toward the left end point.
                    this._pointList.Last = Geo2D.GetMovePointInLine(this._pointList.Last, this._lpt, _memb.PinDistanceR);
                }
                //-----------------------------------------
            }
        }

        /// <summary>
        /// Finds the column crossing on the extended beam line from pt1 through pt2. If there is at
        /// least one crossing, pt2 becomes the nearest one. For polygon columns, intersectDir takes
        /// the direction of the edge hit, which orients the default symbols along the column face.
        /// If there is no crossing, pt2 is projected from the nearest outline point instead.
        /// </summary>
        private void GetCrossPointByDefault(bool isCircleShape, Point2DList ptList, Point2D pt1,
                                                ref Point2D pt2, ref Vector2D intersectDir)
        {
            Point2D NullPt = Point2D.NullPoint();

            // NullPt is only a receiver for the nearest hit.
            // CountIntersectPointFromMemberToColumn_Polygon and _Circle reset it to a null point
            // before searching.
            int count = this.CountIntersectPointFromMemberToColumn(isCircleShape, ptList, pt1, pt2, true, ref NullPt, ref intersectDir);

            if (count > 0)
            {
                pt2 = NullPt;
            }
            else
            {
                GetCrossPointWidthColumn(isCircleShape, ptList, pt1, ref pt2);
            }
        }

        /// <summary>
        /// Polygon columns report the direction of the edge hit. Circle columns leave intersectDir
        /// as it was, so a round column keeps the beam's own cross direction.
        /// </summary>
        private int CountIntersectPointFromMemberToColumn(bool isCircleShape, Point2DList colPts, Point2D startBeamPt,
            Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt, ref Vector2D intersectDir)
        {
            if (isCircleShape == false)
                return this.CountIntersectPointFromMemberToColumn_Polygon(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine,
                    ref intersectPt, ref intersectDir);
            else
                return this.CountIntersectPointFromMemberToColumn_Circle(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine, ref intersectPt);
        }

        /// <summary>
        /// 다각형으로 정의된 기둥에서 부재와 기둥 간에 생기는 충돌 점을 계산합니다.
        /// 기둥 형상은 시계방향 또는 반시계 방향에 상관없이 일정해야 합니다.
        /// </summary>
        /// <param name="colPts">다각형으로 정의된 기둥 타입의 Node요소들</param>
        /// <param name="startBeamPt">계산하고자하는 부재 왼쪽 노드</param>
        /// <param name="targetBeamPt">계산하고자하는 부재 오른쪽 노드</param>
        /// <param name="isExtenededBeamLine">계산하고자하는 부재 라인을 연장하여 충돌점을 계산할지 여뷰</param>
        /// <returns>충돌 점 개수</returns>
        private int CountIntersectPointFromMemberToColumn_Polygon(Point2DList colPts, Point2D startBeamPt,
            Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt, ref Vector2D intersectDir)
        {
            // The result starts as a null point, so a call with no hits returns count 0 with a
            // null intersectPt.
            intersectPt.NULL = true;

            Point2D pt = Point2D.NullPoint();
            pt.NULL = true;

            // 1e+11 is larger than any distance expected in the model, so the first hit always
            // becomes the nearest.
            double minDist = 1e+11;

            int count = 0;

            Point2DList[] segmentPtListArray = GetSegmentPtListArray(colPts);

            foreach (Point2DList segmentPtList in segmentPtListArray)
            {
                for (int i = 0; i < segmentPtList.Count; i++)
                {
                    Point2D pt1 = segmentPtList[i];
                    // Each ring is closed by joining its last vertex back to its first.
                    Point2D pt2 = (segmentPtList.Count <= (i + 1)) ? segmentPtList[0] : segmentPtList[(i + 1)];

                    if (isExtenededBeamLine == true)
                    {
                        // Only the beam line is extended; column edges are tested as finite
                        // segments. A hit can therefore lie beyond the beam's current end, which
                        // lets an end that stops short of the column reach it.
                        if (Geo2D.GetIntersectPointByExtendedFirstLine(startBeamPt, targetBeamPt, pt1, pt2, ref pt) == true)
                        {
                            double dist = Geo2D.GetDistance(startBeamPt, pt);

                            // A hit at the same distance as the current nearest is not counted.
                            // When the nearest point so far is a corner shared by two edges, it is
                            // counted once. Example: a line through a square's middle hits edges
                            // at 300 and 700, giving count 2 with intersectPt at 300.
                            if (!GMU2D.IsZero(minDist - dist)) count++;

                            if (minDist > dist)
                            {
                                intersectPt = pt;
                                minDist = dist;
                                intersectDir = new Vector2D(pt1, pt2);
                            }
                        }
                    }
                    else
                    {
                        // In the non-extended mode both the beam and the edge are finite segments,
                        // so only crossings within the beam's current length count.
                        if (Geo2D.GetLineIntersectPoint2D(startBeamPt, targetBeamPt, pt1, pt2, ref pt) == true)
                        {
                            double dist = Geo2D.GetDistance(startBeamPt, pt);

                            if (!GMU2D.IsZero(minDist - dist)) count++;

                            if (minDist > dist)
                            {
                                intersectPt = pt;
                                minDist = dist;
                                intersectDir = new Vector2D(pt1, pt2);
                            }
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Splits an outline into rings at null points. Example: [A,B,C,null,D,E,F,null] gives
        /// [A,B,C] and [D,E,F]. Points after the last null with no closing null are not returned,
        /// so [A,B,C,null,D,E] gives only [A,B,C]. A list with no nulls is returned whole as one
        /// ring, including an empty list.
        /// </summary>
        private static Point2DList[] GetSegmentPtListArray(Point2DList colPts)
        {
            List<Point2DList> list = new List<Point2DList>();

            Point2DList tempList;

            int start = 0;
            int end = 0;

            for (int i = 0; i < colPts.Count; i++)
            {
                if (colPts[i].IsNull == true)
                {
                    tempList = new Point2DList();

                    for (int j = start; j < end; j++)
                    {
                        tempList.Add(colPts[j]);
                    }

                    list.Add(tempList);

                    // end is advanced past the null and start is set to it, so the separator is
                    // never copied into a ring.
                    end++;
                    start = end;
                }
                else
                {
                    end++;
                }
            }

            if (list.Count == 0)
                list.Add(colPts);

            return list.ToArray();
        }

        /// <summary>
        /// 원 형상으로 정의된 기둥에서 부재와 기둥 간에 생기는 충돌 점을 계산합니다.
        /// 기둥 형상은 시계방향 또는 반시계 방향에 상관없이 일정해야 합니다.
        /// </summary>
        /// <param name="colPts">원 형상으로 정의된 기둥 타입의 Node요소들</param>
        /// <param name="startBeamPt">계산하고자하는 부재 왼쪽 노드</param>
        /// <param name="targetBeamPt">계산하고자하는 부재 오른쪽 노드</param>
        /// <param name="isExtenededBeamLine">계산하고자하는 부재 라인을 연장하여 충돌점을 계산할지 여부</param>
        /// <returns>충돌 점 개수</returns>
        private int CountIntersectPointFromMemberToColumn_Circle(Point2DList colPts, Point2D startBeamPt,
            Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt)
        {
            intersectPt.NULL = true;

            Point2D pt1, pt2, pt = Point2D.NullPoint();
            pt.NULL = true;

            // A circular outline is read as center colPts[0] and a point on the circle colPts[1].
            // Example: center (0,0) and (400,0) give radius 400.
            double rad = colPts[0].GetDistance(colPts[1]);
            int count = 0;

            if (isExtenededBeamLine == true)
                count = Geo2D.GetLineCircleCross(startBeamPt, targetBeamPt, colPts[0], rad, out pt1, out pt2);
            else
                count = Geo2D.GetSegCircleCross(startBeamPt, targetBeamPt, colPts[0], rad, out pt1, out pt2);

            if (count > 0)
            {
                // When the target end already lies on the circle, within the GMU2D tolerance,
                // count is forced to 0 and intersectPt stays null. GetCrossPointByDefault then
                // falls back to projecting from the outline.
                if (GMU2D.IsZero((rad - colPts[0].GetDistance(targetBeamPt))) == false)
                {
                    double dist1 = Geo2D.GetDistance(startBeamPt, pt1);
                    double dist2 = Geo2D.GetDistance(startBeamPt, pt2);

                    // Of the two crossings, the one nearer the start point is the face toward this
                    // beam's span.
                    if (dist1 < dist2)
                        pt = pt1;
                    else
                        pt = pt2;
                }
                else
                {
                    count = 0;
                }
            }

            intersectPt = pt;

            return count;
        }
        #endregion

        /// <summary>
        /// True when nodeKey is either end node of the underlying entity.
        /// </summary>
        public override bool IsExistNodeInBothEnd(int nodeKey)
        {
            return (this._memb.AbstractEntity.NodeIDL == nodeKey ||
                    this._memb.AbstractEntity.NodeIDR == nodeKey);
        }

        #region TopView

        /// <summary>
        /// Geometry를 구하고 그려주거나 Geometry를 구하여 보관한다.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // The outline is rebuilt from the current trimmed ends on every draw, so changes made
            // by the CalcInsideJoint methods show up in the next Draw.
            MakeMemberSegment(this.LPt, this.RPt, lineType);

            double dist = _memb.LeftSegDistance;

            Point2D sPt = new Point2D();
            // The space test uses the untrimmed constructor points. symbolSize sums the segment
            // distances of only those ends that carry a Fix1, Fix2, Pin1 or Pin2 symbol.
            double dist_LR = Geo2D.GetDistance(_rpt, _lpt);
            double symbolSize = 0;

            if ((this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 ||
                this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2 ||
                this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
                this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2))
                symbolSize += _memb.LeftSegDistance;

            if ((this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 ||
                this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2 ||
                this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
                this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2))
                symbolSize += _memb.RightSegDistance;

            // Example: constructor length 800 with LeftSegDistance 500 and RightSegDistance 400 at
            // two symbol ends gives 900, which is not below 800. All inner connection marks are
            // then skipped, and only the plain line is drawn through.
            bool isDrawConnect = (dist_LR > symbolSize);
            switch (this._memb.ConnectTypeEndL)
            {
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.Fix2:
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin2:
                    // The symbol method returns the point where the beam line should start, past
                    // the symbol. Ends without a symbol start the line at LPt itself.
                    sPt = DrawSymbolLeftEnd(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawInnerLeft(sPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawInnerLeft(this.LPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                default:
                    DrawInnerLeft(this.LPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
            }

            // The section outline is drawn after the beam line and symbols, using its own segment
            // line types with the first line type scale.
            DrawMemberSegment(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
        }

        /// <summary>
        /// Draws the segments built by MakeMemberSegment. Straight segments go through
        /// DrawLineAsTranslatedCoord and arcs through DrawOmit2AsTranslatedCoord. Each keeps its
        /// own line type, so hidden inner lines stay hidden.
        /// </summary>
        public void DrawMemberSegment(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            bool isDisSteelSym = true;

            if (_memb.MaterialType.Equals("SRC"))
                isDisSteelSym = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;

            if (!isDisSteelSym) return;

            foreach (DrawSegment seg in _memberSegList)
            {
                if (!seg.IsArc)
                {
                    DrawLineAsTranslatedCoord(da, seg.Spt, seg.Ept, myP, scale, addVal, false, seg.LineType, lineTypeScale);
                }
                else
                {
                    DrawOmit2AsTranslatedCoord(da, seg.Arc, myP, scale, addVal, seg.LineType, lineTypeScale);
                }
            }
        }

        #region Unmodify Symbol FormEnd Draw
        /// <summary>
        /// Draws the left end symbol and returns the point where the beam line continues. Symbol
        /// number and size come from the fix settings for Fix1 or Fix2 and from the pin settings
        /// otherwise. A symbol number with no case below returns the freshly constructed sPt
        /// without drawing anything.
        /// </summary>
        private Point2D DrawSymbolLeftEnd(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            Point2D sPt = new Point2D();

            Point2D[] arPts;
            uint fixPinNum = (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) ? _fixSymbolNum : _pinSymbolNum;
            double symbolSize = (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) ? _fixSymbolSize : _pinSymbolSize;

            switch (fixPinNum)
            {
                case 1:
                    if (!ParaManager.Instance.steelcode.IsDefaultSteelConnectSymbol)
                    {
                        // Example: with symbolSize 200, a1 = √3*0.25*200 ≈ 86.6 and l1 = 150. The
                        // triangle's base pair is placed at PinDistanceL along the beam, and its
                        // apex, which is also the returned point, at 150 + PinDistanceL from LPt.
                        double a1 = (Math.Pow(3, 0.5) * 0.25 * symbolSize);
                        double l1 = (0.75 * symbolSize);

                        arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, a1, this._memb.PinDistanceL);
                        sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, (l1) + this._memb.PinDistanceL);

                        DrawFillTriangleAsTranslatedCoord(da, arPts[0], arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        double a1 = symbolSize;
                        double l1 = symbolSize;

                        sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, l1);

                        // In the default style the two triangles share LPt and an apex symbolSize
                        // along the beam. Their outer corners lie symbolSize to each side along
                        // _dirColL, which GetCrossPointByDefault may have aligned with the column
                        // face.
                        Point2D tmp_pt = this._dirColL + this.LPt;

                        arPts = new Point2D[2];
                        arPts[0] = Geo2D.GetMovePointInLine(this.LPt, tmp_pt, a1);
                        arPts[1] = Geo2D.GetMovePointInLine(this.LPt, tmp_pt, -a1);

                        bool isDraw = false;
                        bool isPilotee = false;

                        // isPilotee is set for a girder with no left column or a sub-beam with no
                        // left girder. In that case the boundary flags decide which triangles
                        // appear.
                        if (this._memb.IsGirderMember() && (this._memb.ExistLeftColumn == false))
                        {
                            isPilotee = true;
                        }
                        else if (this._memb.IsSubBeamMember() && this._memb.ExistLeftGirder == false)
                        {
                            isPilotee = true;
                        }

                        if (isDraw == false)
                        {
                            // With isPilotee, the arPts[0] triangle needs BoundaryLU false and the
                            // arPts[1] triangle needs BoundaryRD false. When both flags are true,
                            // the block below draws both triangles. So only one true flag hides
                            // one triangle, and in every other case both are drawn.
                            if (isPilotee == false || (isPilotee == true && this._memb.AbstractEntity.BoundaryLU == false))
                                DrawFillTriangleAsTranslatedCoord(da, this.LPt, arPts[0], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                            if (isPilotee == false || (isPilotee == true && this._memb.AbstractEntity.BoundaryRD == false))
                                DrawFillTriangleAsTranslatedCoord(da, this.LPt, arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);

                            if (isPilotee == true && this._memb.AbstractEntity.BoundaryLU == true && this._memb.AbstractEntity.BoundaryRD == true)
                            {
                                DrawFillTriangleAsTranslatedCoord(da, this.LPt, arPts[0], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                                DrawFillTriangleAsTranslatedCoord(da, this.LPt, arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                            }
                        }
                    }

                    break;
                case 2:
                    // Example: symbolSize 200 and PinDistanceL 100 give a filled circle of radius
                    // 100 centered 200 from LPt. The returned point is at 300, the circle's far
                    // side.
                    sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 0.5 + this._memb.PinDistanceL);
                    DrawFillCircleAsTranslatedCoord(da, sPt, symbolSize * 0.5, myP, scale, addVal, false, lineType, lineTypeScale);

                    sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize + this._memb.PinDistanceL);
                    break;
                case 3:
                    {
                        // Fix1 and Pin1 put the cross line at the end itself. Fix2 and Pin2 put it
                        // PinDistanceL in. If LPt still equals the constructor point _lpt, that
                        // distance is halved.
                        if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, 0);   //#지점 고정
                        else
                        {
                            if (GMU.IsZero(_lpt.x - this.LPt.x))
                            {
                                if (GMU.IsZero(_lpt.y - this.LPt.y))
                                    arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL * 0.5);   //-지점 고정시 Distance 바꿈, #지점 고정
                                else
                                    arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL);   //-지점 고정
                            }
                            else
                                arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL);   //-지점 고정
                        }

                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    // This symbol sits across the line, so the beam line still starts at LPt.
                    sPt = this.LPt;
                    break;
                case 4:
                    sPt = this.LPt;
                    break;
                // The same geometry as the non-default case 1, drawn as an outline instead of
                // filled.
                case 5:
                    {
                        double a1 = (Math.Pow(3, 0.5) * 0.25 * symbolSize);
                        double l1 = (0.75 * symbolSize);

                        arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, a1, this._memb.PinDistanceL);
                        sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, (l1) + this._memb.PinDistanceL);

                        DrawTriangleAsTranslatedCoord(da, arPts[0], arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    break;
                case 6:
                    sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 0.5 + this._memb.PinDistanceL);
                    DrawCircleAsTranslatedCoord(da, sPt, symbolSize * 0.5, myP, scale, addVal, false, lineType, lineTypeScale);

                    sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize + this._memb.PinDistanceL);

                    break;
                case 7:
                    {
                        // Fix1 and Pin1 draw one cross line at PinDistanceL and continue from its
                        // middle. The others add a second line at twice that distance, while the
                        // beam line still continues from the first line's middle.
                        if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
                        {
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);

                            sPt = (arPts[0] + arPts[1]) / 2;
                        }
                        else
                        {
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                            sPt = (arPts[0] + arPts[1]) / 2;

                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.LPt, this.RPt, symbolSize * 0.5, this._memb.PinDistanceL * 2);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                        }
                    }
                    break;
                case 8:
                    // Nothing is drawn here. The beam line starts PinDistanceL from the end, or
                    // 1.5 times the symbol size in the default style, leaving a gap.
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, this._memb.PinDistanceL);
                    }
                    else
                    {
                        sPt = Geo2D.GetMovePointInLine(this.LPt, this.RPt, symbolSize * 1.5);
                    }
                    break;
            }

            return sPt;
        }

        /// <summary>
        /// Draws the inner left connection marks as cross lines measured from the constructor point
        /// _lpt by LeftSegDistance. When isDrawConnect is false no marks are drawn and leftPt
        /// passes through unchanged. Every case ends by handing on to DrawInnerRight, so the whole
        /// right side is drawn from inside this call.
        /// </summary>
        private void DrawInnerLeft(Point2D leftPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            double dist = _memb.LeftSegDistance;
            double pinDist = this._memb.PinDistanceL;

            Point2D[] arPts = null;
            Point2D sPt = Point2D.NullPoint();

            switch (this._memb.ConnectTypeInnL)
            {
                case SteelConnectTypeEnum.Fix1:
                    if ( isDrawConnect )
                    {
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, dist);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);

                    break;

                case SteelConnectTypeEnum.Fix2:
                    if ( isDrawConnect )
                    {
                        // Fix2 draws two marks centered on dist and pinDist apart, without
                        // breaking the beam line.
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._fixSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                // Pin1 breaks the beam line. It draws a mark at dist - pinDist/2, the line from
                // leftPt up to that mark, and a second mark at dist + pinDist/2, then continues
                // from there. Example: dist 1000 and pinDist 100 give marks at 950 and 1050 from
                // _lpt and a line ending at 950.
                case SteelConnectTypeEnum.Pin1:
                    if ( isDrawConnect )
                    {
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                        DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        leftPt = (arPts[0] + arPts[1]) / 2;
                    }
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.Pin2:
                    if ( isDrawConnect )
                    {
                        // Pin2 adds outer marks at dist ± 1.5*pinDist around the same break as
                        // Pin1. Example with dist 1000 and pinDist 100: marks at 850, 950, 1050
                        // and 1150, with the line ending at 950 and continuing from 1050.
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist - pinDist * 1.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                        DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        leftPt = (arPts[0] + arPts[1]) / 2;
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._lpt, this._rpt, this._pinSymbolSize * 0.5, dist + pinDist * 1.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                default:
                    DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
            }
        }

        /// <summary>
        /// Mirrors DrawInnerLeft from the right end. It measures from _rpt toward _lpt by
        /// RightSegDistance and uses PinDistanceL as the mark spacing. leftPt is the point the beam
        /// line has reached. Pin cases draw the line up to their first mark and pass on the far
        /// mark's middle; the others pass leftPt to DrawEndRight unchanged.
        /// </summary>
        private void DrawInnerRight(Point2D leftPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            double dist = _memb.RightSegDistance;
            double pinDist = this._memb.PinDistanceL;

            Point2D[] arPts = null;
            Point2D sPt = Point2D.NullPoint();
            switch (this._memb.ConnectTypeInnR)
            {
                case SteelConnectTypeEnum.Fix1:
                    if ( isDrawConnect )
                    {
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, dist);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.Fix2:
                    if ( isDrawConnect )
                    {
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._fixSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.Pin1:
                    if ( isDrawConnect )
                    {
                        // Measured from the right end, the mark at dist + pinDist/2 comes first
                        // along the beam. Example: dist 1000 and pinDist 100 draw the line up to
                        // 1050 from _rpt and continue from 950.
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                        DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                    }
                    else
                    {
                        sPt = leftPt;
                    }
                    // When the marks are skipped, sPt is the incoming point, so the final line
                    // runs from it.
                    DrawEndRight(sPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.Pin2:
                    if ( isDrawConnect )
                    {
                        // Pin2 from the right: marks at dist + 1.5p and dist + 0.5p, the line up
                        // to the + 0.5p mark, then marks at dist - 0.5p and dist - 1.5p. The line
                        // continues from the - 0.5p mark.
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist + pinDist * 1.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist + pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                        DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist - pinDist * 0.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        sPt = (arPts[0] + arPts[1]) / 2;
                        arPts = Geo2D.GetBothPointsOfCrossDirection(this._rpt, this._lpt, this._pinSymbolSize * 0.5, dist - pinDist * 1.5);
                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        sPt = leftPt;
                    }
                    DrawEndRight(sPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;

                default:
                    DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
            }
        }

        /// <summary>
        /// Finishes the beam line. Symbol ends draw their symbol and the last stretch up to it.
        /// Every other end type draws a straight line from the incoming point to RPt.
        /// </summary>
        private void DrawEndRight(Point2D leftPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            double pinDist = this._memb.PinDistanceR;

            switch (this._memb.ConnectTypeEndR)
            {
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.Fix2:
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin2:
                    DrawSymbolRightEnd(leftPt, da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    break;
                default:
                    DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    break;
            }
        }

        /// <summary>
        /// Mirrors DrawSymbolLeftEnd at RPt, measuring toward LPt with PinDistanceR. Each case also
        /// draws the final stretch of beam line from leftPt to the symbol's inner point. A symbol
        /// number with no case draws neither symbol nor line.
        /// </summary>
        private void DrawSymbolRightEnd(Point2D leftPt, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            Point2D sPt = Point2D.NullPoint();
            Point2D[] arPts;

            uint fixPinNum = (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) ? _fixSymbolNum : _pinSymbolNum;
            double symbolSize = (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) ? _fixSymbolSize : _pinSymbolSize;

            switch (fixPinNum)
            {
                case 1:
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        double a1 = (Math.Pow(3, 0.5) * 0.25 * symbolSize);
                        double l1 = (0.75 * symbolSize);

                        arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, a1, this._memb.PinDistanceR);
                        sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, (l1) + this._memb.PinDistanceR);

                        DrawFillTriangleAsTranslatedCoord(da, arPts[0], arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    else
                    {
                        double a1 = symbolSize;
                        double l1 = symbolSize;

                        sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, l1);

                        // _dirColR points to the opposite side from _dirColL, so arPts[1] here
                        // lies on the same side as arPts[0] at the left end. That is why
                        // BoundaryLU guards the arPts[1] triangle.
                        Point2D tmp_pt = this._dirColR + this.RPt;

                        arPts = new Point2D[2];
                        arPts[0] = Geo2D.GetMovePointInLine(this.RPt, tmp_pt, a1);
                        arPts[1] = Geo2D.GetMovePointInLine(this.RPt, tmp_pt, -a1);

                        bool isDraw = false;
                        bool isPilotee = false;

                        if (this._memb.IsGirderMember() && (this._memb.ExistRightColumn == false))
                        {
                            isPilotee = true;
                        }
                        else if (this._memb.IsSubBeamMember() && this._memb.ExistRightGirder == false)
                        {
                            isPilotee = true;
                        }

                        if (isDraw == false)
                        {
                            // Same flag rules as at the left end: with isPilotee, one true
                            // boundary flag hides one triangle, and both flags true draw both.
                            if (isPilotee == false || (isPilotee == true && this._memb.AbstractEntity.BoundaryLU == false))
                                DrawFillTriangleAsTranslatedCoord(da, this.RPt, arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                            if (isPilotee == false || (isPilotee == true && this._memb.AbstractEntity.BoundaryRD == false))
                                DrawFillTriangleAsTranslatedCoord(da, this.RPt, arPts[0], sPt, myP, scale, addVal, false, lineType, lineTypeScale);

                            if (isPilotee == true && this._memb.AbstractEntity.BoundaryLU == true && this._memb.AbstractEntity.BoundaryRD == true)
                            {
                                DrawFillTriangleAsTranslatedCoord(da, this.RPt, arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                                DrawFillTriangleAsTranslatedCoord(da, this.RPt, arPts[0], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                            }
                        }
                    }

                    DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
                case 2:
                    sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 0.5 + this._memb.PinDistanceR);
                    DrawFillCircleAsTranslatedCoord(da, sPt, symbolSize * 0.5, myP, scale, addVal, false, lineType, lineTypeScale);

                    // As at the left end, the line stops at the circle's far side, size +
                    // PinDistanceR from RPt.
                    sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize + this._memb.PinDistanceR);
                    DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
                case 3:
                    {
                        // This case sizes its cross line with _fixSymbolSize for both fix and pin
                        // ends. The placement rule matches the left end, comparing RPt with the
                        // constructor point _rpt.
                        if(this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, 0);  //#지점 고정
                        else
                        {
                            if (GMU.IsZero(_rpt.x - this.RPt.x))
                            {
                                if (GMU.IsZero(_rpt.y - this.RPt.y))
                                    arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR * 0.5); //-지점 고정시 Distance 바꿈, #지점 고정
                                else
                                    arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR); //-지점 고정
                            }
                            else
                                arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR); //-지점 고정
                        }

                        DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    // The cross symbol does not interrupt the beam, so the line runs all the way
                    // to RPt.
                    DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
                case 4:
                    DrawLineAsTranslatedCoord(da, leftPt, this.RPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
                case 5:
                    {
                        // Example: symbolSize 200 gives a half-width of about 86.6 and an apex 150
                        // + PinDistanceR from RPt, where the beam line stops.
                        double pinDist = Math.Pow(3, 0.5) * 0.25 * symbolSize;
                        double drawDist = 0.75 * symbolSize;

                        arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, pinDist, this._memb.PinDistanceR);

                        sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, drawDist + this._memb.PinDistanceR);
                        DrawTriangleAsTranslatedCoord(da, arPts[0], arPts[1], sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                        DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    }
                    break;
                case 6:
                    sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 0.5 + this._memb.PinDistanceR);
                    DrawCircleAsTranslatedCoord(da, sPt, symbolSize * 0.5, myP, scale, addVal, false, lineType, lineTypeScale);

                    sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize + this._memb.PinDistanceR);
                    DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
                case 7:
                    {
                        // Like the left end: one cross line at PinDistanceR, or a second one at
                        // twice that distance. The beam line ends at the first line's middle, and
                        // both use _fixSymbolSize.
                        if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
                        {
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);

                            sPt = (arPts[0] + arPts[1]) / 2;
                            DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                        }
                        else
                        {
                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                            sPt = (arPts[0] + arPts[1]) / 2;
                            DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);

                            arPts = Geo2D.GetBothPointsOfCrossDirection(this.RPt, this.LPt, _fixSymbolSize * 0.5, this._memb.PinDistanceR * 2);
                            DrawLineAsTranslatedCoord(da, arPts[0], arPts[1], myP, scale, addVal, false, lineType, lineTypeScale);
                        }
                    }
                    break;
                case 8:
                    // No symbol is drawn. The beam line stops PinDistanceR short of RPt, or 1.5
                    // times the symbol size in the default style.
                    if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                    {
                        sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, this._memb.PinDistanceR);
                    }
                    else
                    {
                        sPt = Geo2D.GetMovePointInLine(this.RPt, this.LPt, symbolSize * 1.5);
                    }
                    DrawLineAsTranslatedCoord(da, leftPt, sPt, myP, scale, addVal, false, lineType, lineTypeScale);
                    break;
            }
        }
        #endregion

        #endregion
        
        #region 보간을 위한 기하 계산

        /// <summary>
        /// Trims the end at a column node to the column outline. Steel columns give their steel
        /// outline, with the flag following the default-symbol setting. Other materials give their
        /// general outline. Concrete and SRC columns take their round-or-not test from the RC shape
        /// and steel columns from the steel shape. A node key that matches neither end changes
        /// nothing.
        /// </summary>
        public override void CalcInsideJointForSteel(DBMS.AppDB.DataClass.Model.Floor floor, int curNodeKey,
            ref AbsDrawPlanVerticalMember col)
        {
            Point2D pt2, pt1;
            Point2DList colPtList = new Point2DList();

            bool isCircleColumn = col.IsCircleShapeSteel();
            if (col.MaterialType.Equals("C") || col.MaterialType.Equals("SRC")) isCircleColumn = col.IsCircleShapeRC();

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
                else col.GetOutLinePoints(false, ref colPtList);

                // The far end is the reference point and the near end is the one moved.
                // _pointList[0] is replaced only after the search has finished.
                pt2 = this._pointList[1];
                pt1 = this._pointList[0];

                if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                {
                    this.GetCrossPointWidthColumn(isCircleColumn, colPtList, pt2, ref pt1);
                }
                else
                {
                    // In the default style the crossing search also rewrites _dirColL to the
                    // column edge that was hit, which the default triangle symbol then follows.
                    this.GetCrossPointByDefault(isCircleColumn, colPtList, pt2, ref pt1, ref this._dirColL);
                }
                this._pointList[0] = pt1;
            }
            else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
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
                else col.GetOutLinePoints(false, ref colPtList);

                // The same as the left node with the roles swapped: the left end is the reference
                // and _pointList[1] and _dirColR are updated.
                pt2 = this._pointList[0];
                pt1 = this._pointList[1];

                if (!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
                {
                    this.GetCrossPointWidthColumn(isCircleColumn, colPtList, pt2, ref pt1);

                }
                else
                {
                    this.GetCrossPointByDefault(isCircleColumn, colPtList, pt2, ref pt1, ref this._dirColR);
                }
                this._pointList[1] = pt1;
                
            }
        }

        /// <summary>
        /// Moves targetPt onto the beam line at a column outline point seen from sPt. For a round
        /// column, the center is offset along the beam direction and crossed with the circle, and
        /// the crossing nearer sPt is projected onto the line. For a polygon, the outline vertex
        /// nearest sPt is projected onto the line.
        /// </summary>
        private void GetCrossPointWidthColumn(bool isCircleColumn, Point2DList colPtList, Point2D sPt, ref Point2D targetPt)
        {
            if (isCircleColumn == true)
            {
                Vector2D dir = new Vector2D(targetPt, sPt);
                Point2D ct = colPtList[0];
                Point2D secondPt = ct + dir;
                double rad = Geo2D.GetDistance(colPtList[0], colPtList[1]);
                Point2D pt1, pt2;
                // The test segment runs from the center by the full beam vector, so it reaches the
                // circle whenever the beam is longer than the radius.
                Geo2D.GetSegCircleCross(ct, secondPt, ct, rad, out pt1, out pt2);

                if (Geo2D.GetDistance(sPt, pt1) < Geo2D.GetDistance(sPt, pt2))
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, pt1);
                else
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, pt2);
            }
            else
            {
                // Null separators never enter the rings, so only real outline vertices compete. An
                // empty outline leaves resultPt at targetPt, and the projection keeps the end
                // where it is.
                double minDist = 1e+16;
                Point2D resultPt = targetPt;
                Point2DList[] segmentPtListArray = GetSegmentPtListArray(colPtList);

                foreach (Point2DList segmentPtList in segmentPtListArray)
                {
                    foreach (Point2D pt in segmentPtList)
                    {
                        double dist = Geo2D.GetDistance(sPt, pt);

                        if (dist < minDist)
                        {
                            resultPt = pt;
                            minDist = dist;
                        }
                    }
                }

                targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, resultPt);
            }
        }

        /// <summary>
        /// Trims this beam where it meets another steel beam. Against a Type1 beam, the end is cut
        /// to the nearer face found from the constructor line. Against a Type2 beam, coordinates
        /// are read from the node database and whichever beam has the node mid-span has its end
        /// moved onto the other.
        /// </summary>
        public override void CalcInsideJointForSteel(DBMS.AppDB.DataClass.Model.Floor floor, int curNodeKey,
                                                    ref DrawPlanSteelBeam2 steelBeamType)
        {
            //if MasterMemeber is PlanSteelBeam
            if (steelBeamType.SteelBeam.GetType() == typeof(DrawPlanSteelBeamType1))
            {
                DrawPlanSteelBeamType1 m2 = steelBeamType.SteelBeam as DrawPlanSteelBeamType1;
                Point2D pt2, pt1;
                pt2 = Point2D.NullPoint();
                pt1 = Point2D.NullPoint();

                if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
                {
                    // Both faces of m2 are intersected with the constructor line _lpt–_rpt, not
                    // the trimmed ends, so repeated calls give the same result.
                    Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LU, m2.RU, ref pt2);
                    Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LD, m2.RD, ref pt1);

                    // The intersection nearer the far end is the face on this beam's side. Picking
                    // it stops the beam at that face instead of carrying it through m2.
                    if (Geo2D.GetDistance(pt2, _rpt) < Geo2D.GetDistance(pt1, _rpt))
                        this._pointList.First = pt2;
                    else
                        this._pointList.First = pt1;

                    //-----------Symbol이 있으면 보중심에서 일정거리 떨어진 곳까지만 Line 생성
                    if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
                        this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                    {
                        this._pointList.First = Geo2D.GetMovePointInLine(this._pointList.First, this._rpt, 0);
                    }
                    //-----------------------------------------
                }
                else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LU, m2.RU, ref pt2);
                    Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LD, m2.RD, ref pt1);

                    if (Geo2D.GetDistance(pt2, _lpt) < Geo2D.GetDistance(pt1, _lpt))
                        this._pointList.Last = pt2;
                    else
                        this._pointList.Last = pt1;

                    //-----------Symbol이 있으면 보중심에서 일정거리 떨어진 곳까지만 Line 생성
                    if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
                        this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                    {
                        // A pinned right end is pulled back by PinDistanceR toward _lpt, leaving
                        // room for the pin symbol.
                        this._pointList.Last = Geo2D.GetMovePointInLine(this._pointList.Last, this._lpt, _memb.PinDistanceR);
                    }
                    //-----------------------------------------
                }
            }//if MasterMemeber is PlanSteelBeamType2
            else if (steelBeamType.SteelBeam.GetType() == typeof(DrawPlanSteelBeamType2))
            {
                // This branch runs when the shared node is not an end of the other beam and the
                // two lie on different axes. This beam then ends somewhere along the other beam's
                // span.
                if (( curNodeKey != steelBeamType.AbstractEntity.NodeIDL && curNodeKey != steelBeamType.AbstractEntity.NodeIDR ) && steelBeamType.AbstractEntity.AxisID != _memb.AbstractEntity.AxisID)
                {
                    Point2D intPoint = Point2D.NullPoint();
                    DBMS.AppDB.DataClass.Model.Node node = null;
                    DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDL, ref node);
                    Point2D pt1 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDR, ref node);
                    Point2D pt2 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(_memb.AbstractEntity.NodeIDL, ref node);
                    Point2D pt3 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(_memb.AbstractEntity.NodeIDR, ref node);
                    Point2D pt4 = new Point2D(node.X, node.Y);
                    AbsDrawPlanSteelBeamType crossBeam = steelBeamType.SteelBeam;

                    // The left node of this beam lies on the other beam's line, so LPt is cut to
                    // an edge of that beam. The sign GetLength gives for the right node picks the
                    // U edge or the D edge.
                    if (Geo2D.Is_InLine2D(pt1, pt2, pt3))
                    {
                        if (Geo2D.GetLength(pt1, pt2, pt4) > 0)
                            Geo2D.GetIntersectPointByExtendedBothLine(crossBeam.LU, crossBeam.RU, this.LPt, this.RPt, ref intPoint);
                        else
                            Geo2D.GetIntersectPointByExtendedBothLine(crossBeam.LD, crossBeam.RD, this.LPt, this.RPt, ref intPoint);

                        this.LPt = intPoint;
                    }
                    else if (Geo2D.Is_InLine2D(pt1, pt2, pt4))
                    {
                        if (Geo2D.GetLength(pt1, pt2, pt3) > 0)
                            Geo2D.GetIntersectPointByExtendedBothLine(crossBeam.LU, crossBeam.RU, this.LPt, this.RPt, ref intPoint);
                        else
                            Geo2D.GetIntersectPointByExtendedBothLine(crossBeam.LD, crossBeam.RD, this.LPt, this.RPt, ref intPoint);

                        this.RPt = intPoint;
                    }
                }
                else if( steelBeamType.SteelBeam.GetType() == typeof(DrawPlanSteelBeamType2) &&
                         (curNodeKey != this._memb.AbstractEntity.NodeIDL && curNodeKey != this._memb.AbstractEntity.NodeIDR) && steelBeamType.AbstractEntity.AxisID != _memb.AbstractEntity.AxisID)
                {
                    // Here the shared node is not an end of this beam, so the other beam ends on
                    // this one. The other beam's end that lies on this beam's node line is moved
                    // to the crossing of the two beam lines, and this beam is left unchanged.
                    Point2D intPt = Point2D.NullPoint();
                    DBMS.AppDB.DataClass.Model.Node node = null;
                    DBManager.Instance.GetNode(this._memb.AbstractEntity.NodeIDL, ref node);
                    Point2D _pt1 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(this._memb.AbstractEntity.NodeIDR, ref node);
                    Point2D _pt2 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDL, ref node);
                    Point2D tPt1 = new Point2D(node.X, node.Y);
                    DBManager.Instance.GetNode(steelBeamType.AbstractEntity.NodeIDR, ref node);
                    Point2D tPt2 = new Point2D(node.X, node.Y);
                    DrawPlanSteelBeamType2 crossBeam = steelBeamType.SteelBeam as DrawPlanSteelBeamType2;
                    // The crossing uses both beams' current working ends. The result is written
                    // only if one of the other beam's nodes is found on this beam's line.
                    Geo2D.GetIntersectPointByExtendedBothLine(crossBeam.LPt, crossBeam.RPt, this.LPt, this.RPt, ref intPt);

                    if (Geo2D.Is_InLine2D(_pt1, _pt2, tPt1))
                        crossBeam.LPt = intPt;
                    else if (Geo2D.Is_InLine2D(_pt1, _pt2, tPt2))
                        crossBeam.RPt = intPt;
                }
            }
        }

        #endregion

        #region Modify 메세지 전송시 끝점 초기화
        /// <summary>
        /// Resets trimmed ends to the constructor points so trimming can run again from the start.
        /// Position 0 resets the left end, 1 the right end and 3 both. Position 2 and any other
        /// value change nothing.
        /// </summary>
        public override void InitializeMemberEnd(int position)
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
            }
        }
        #endregion


        /// <summary>
        /// Returns the outline corners in order around the shape: starts of edges 0 and 1, then the
        /// end of edge 1 and the end of edge 0. The caller's array needs at least four slots.
        /// MakeMemberSegment must already have put the two edges in _memberSegList.
        /// </summary>
        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            LU2RU[0] = _memberSegList[0].Spt;
            LU2RU[1] = _memberSegList[1].Spt;
            LU2RU[2] = _memberSegList[1].Ept;
            LU2RU[3] = _memberSegList[0].Ept;
        }


        /// <summary>
        /// Trims this beam to a concrete beam only; other materials return at once. Both faces of
        /// memb2 are intersected with the current working line before the node test. For the left
        /// node, the intersection nearer RPt becomes LPt, and for the right node, the one nearer
        /// LPt becomes RPt. This keeps the end on the face toward this beam's span.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey,
            Types.T_Key_List beamElemKeyList,
            bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            if (!memb2.MaterialType.Equals("C")) return;

            Point2D pt1 = Point2D.NullPoint(), p = Point2D.NullPoint();

            Geo2D.GetIntersectPointByExtendedBothLine(memb2.LU, memb2.RU, LPt, RPt, ref pt1);
            Geo2D.GetIntersectPointByExtendedBothLine(memb2.LD, memb2.RD, LPt, RPt, ref p);

            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                if (Geo2D.GetDistance(pt1, RPt) < Geo2D.GetDistance(p, RPt))
                    LPt = pt1;
                else
                    LPt = p;
            }
            else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
            {
                if (Geo2D.GetDistance(pt1, LPt) < Geo2D.GetDistance(p, LPt))
                    RPt = pt1;
                else
                    RPt = p;
            }

        }
    }
}
