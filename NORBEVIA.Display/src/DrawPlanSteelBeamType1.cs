/*
 * Builds and draws the plan outline of a steel beam as a four-corner quadrilateral with four
 * optional midpoints, and trims its ends where it meets other steel beams, columns and concrete
 * members. The constructor offsets the axis ends by section widths to make the corners. The joint
 * methods then move corners through setters that raise per-corner modified flags, and the master
 * path also downgrades Fix2/Pin2 end types to Fix1/Pin1. At a beam-to-beam node
 * CalcInsideJointForSteel decides which beam is trimmed as slave, which adapts as master, or
 * whether both are mitred. Draw walks from the left end through the two inner joints to the right
 * end, emitting lines through TransCoord, so joints must be computed before Draw; the order in
 * which joints run also matters, because earlier trims change both the corners and the flags that
 * later trims read.
 */
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using NORBEVIA.MathLib;
using System;
using System.Linq;
using MiviTro.Geometry;

namespace NORBEVIA.Display
{
    public class DrawPlanSteelBeamType1 : AbsDrawPlanSteelBeamType
    {
        /// <summary>
        /// Set to true by the LU, LD, RU and RD setters and cleared only by the constructor and
        /// InitializeMemberEnd. Once a corner has moved, slave trims at that corner use
        /// GetIntersectPointByExtendedFirstLine instead of the both-lines form. CalcNewLeftPoints
        /// and CalcNewRightPoints then replace that corner only with a point farther from the
        /// opposite node.
        /// </summary>
        private bool _modifyLU = false;
        private bool _modifyLD = false;
        private bool _modifyRU = false;
        private bool _modifyRD = false;

        #region point list
        /// <summary>
        /// Eight slots in outline order: 0 LDM, 1 LD, 2 RD, 3 RDM, 4 RUM, 5 RU, 6 LU, 7 LUM. The
        /// corner and midpoint properties read and write fixed indices, so code that rebuilds the
        /// list must keep all eight slots in this order.
        /// </summary>
        protected Point2DList _pointList = null;
        /// <summary>
        /// Cap flags are set by the Equal joint methods and read by Draw and DrawEndRight. For
        /// None, Fix1, BasePlate and Fix_Hide ends they force the straight end line LU-LD or RU-RD
        /// whatever the connect shape.
        /// </summary>
        protected bool _lcap = false;
        protected bool _rcap = false;
        /// <summary>
        /// Set when a column joint is computed at that end. For a Fix2 end, Draw then draws one
        /// line at the full pin distance instead of choosing by connect shape.
        /// </summary>
        protected bool _existLeftCol = false;
        protected bool _existRightCol = false;
        /// <summary>
        /// Set by CheckIntersect after a column trim. When the end segment crosses the column
        /// outline, the end line and the Fix2 pin lines at that end are not drawn; the edges still
        /// are.
        /// </summary>
        protected bool _isIntersectWithCol_L = false;
        protected bool _isIntersectWithCol_R = false;
        #endregion

        /// <summary>
        /// The list starts empty. The corner properties assume eight entries, so a beam built this
        /// way has no usable corners until the list is filled.
        /// </summary>
        public DrawPlanSteelBeamType1()
        {
            _pointList = new Point2DList();
            _memb = new DrawPlanSteelBeam2();
            _lcap = false;
            _rcap = false;
        }

        /// <summary>
        /// ptI and ptJ are the axis ends at the left and right nodes. The first section width plus
        /// Ec offsets LD and RD, and the last width plus Ec offsets LU and RU, each by
        /// GetVerticalPoint from the end it belongs to. The four midpoints start as NULL points.
        /// </summary>
        public DrawPlanSteelBeamType1(DrawPlanSteelBeam2 memb, Point2D ptI, Point2D ptJ) : this()
        {
            _memb = memb;

            double[] sectionWidths;
            bool[] endConnect;
            GetSectionWidths(memb, out sectionWidths, out endConnect);
            double leftWidth = sectionWidths[0] + _memb.AbstractEntity.Ec;
            double rightWidth = sectionWidths[sectionWidths.Length - 1] + _memb.AbstractEntity.Ec;

            // The NULL flag marks LDM, RDM, RUM and LUM as unset. Draw draws a cap segment from a
            // midpoint only when its NULL flag is false.
            Point2D blankPt = new Point2D(0, 0);
            blankPt.NULL = true;

            // Points go into the list directly rather than through the corner setters, so the
            // modified flags stay false after construction.
            _pointList.Add(blankPt);
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, leftWidth, true));
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptJ, ptI, leftWidth, false));
            _pointList.Add(blankPt);
            _pointList.Add(blankPt);
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptJ, ptI, rightWidth, false));
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, rightWidth, true));
            _pointList.Add(blankPt);

            // _lpt and _rpt keep the untrimmed axis ends. The Fix-distance helpers, the side
            // tests, the angle tests and Draw's length check all measure from these, not from the
            // trimmed corners.
            _lpt = ptI;
            _rpt = ptJ;
            _modifyLU = false;
            _modifyLD = false;
            _modifyRU = false;
            _modifyRD = false;
        }

        public bool LCap
        {
            get { return _lcap; }
            set { _lcap = value; }
        }

        public bool RCap
        {
            get { return _rcap; }
            set { _rcap = value; }
        }

        /// <summary>
        /// Midpoint setters write straight to the list and do not touch the modified flags. Column
        /// and concrete joints use them to hold an extra vertex, which Draw joins to its corner for
        /// Fix1 and Fix2 ends.
        /// </summary>
        public Point2D LDM
        {
            get { return _pointList[0]; }
            set { _pointList[0] = value; }
        }
        /// <summary>
        /// Every corner setter marks its corner as modified. Any assignment, even one that writes
        /// the same point back, therefore changes how later slave trims at that corner intersect.
        /// </summary>
        public override Point2D LD
        {
            get { return _pointList[1]; }
            set
            {
                _modifyLD = true;
                _pointList[1] = value;
            }
        }
        public override Point2D RD
        {
            get { return _pointList[2]; }
            set
            {
                _modifyRD = true;
                _pointList[2] = value;
            }
        }
        public Point2D RDM
        {
            get { return _pointList[3]; }
            set { _pointList[3] = value; }
        }
        public Point2D RUM
        {
            get { return _pointList[4]; }
            set { _pointList[4] = value; }
        }
        public override Point2D RU
        {
            get { return _pointList[5]; }
            set
            {
                _modifyRU = true;
                _pointList[5] = value;
            }
        }
        public override Point2D LU
        {
            get { return _pointList[6]; }
            set
            {
                _modifyLU = true;
                _pointList[6] = value;
            }
        }
        public Point2D LUM
        {
            get { return _pointList[7]; }
            set { _pointList[7] = value; }
        }


        /// <summary>
        /// Read-only views of the modified flags; only the corner setters, the constructor and
        /// InitializeMemberEnd change them.
        /// </summary>
        public bool ModifyLU { get { return _modifyLU; } }

        public bool ModifyLD { get { return _modifyLD; } }
        public bool ModifyRU { get { return _modifyRU; } }

        public bool ModifyRD { get { return _modifyRD; } }


        /// <summary>
        /// Returns {upper, lower} points for a cross line at dist along the original axis from
        /// _lpt. The axis point is projected onto the lines LU-RU and LD-RD, so the line is square
        /// to the edges and does not depend on where the left corners were trimmed. Example: with
        /// dist 1000 the line sits 1000 from the left node even if LU was cut back by 150.
        /// </summary>
        private Point2D[] CalcBothPointsFromLeftFix(double dist)
        {
            Point2D[] ret = new Point2D[2];
            Point2D mptTemp = Geo2D.GetMovePointInLine(_lpt, _rpt, dist);
            ret[0] = Geo2D.GetProjectedPoint(LU, RU, mptTemp);
            ret[1] = Geo2D.GetProjectedPoint(LD, RD, mptTemp);

            return ret;
        }

        /// <summary>
        /// Unlike the Fix variant, dist is measured separately along each edge from the current LU
        /// and LD. After a skewed trim the two points therefore sit at different axis positions,
        /// and the line follows the slope of the end.
        /// </summary>
        private Point2D[] CalcBothPointsFromLeftPin(double dist)
        {
            Point2D[] ret = new Point2D[2];
            ret[0] = Geo2D.GetMovePointInLine(LU, RU, dist);
            ret[1] = Geo2D.GetMovePointInLine(LD, RD, dist);

            return ret;
        }

        /// <summary>
        /// Mirror of CalcBothPointsFromLeftFix, measured from _rpt toward _lpt; index 0 is still on
        /// the upper edge and index 1 on the lower edge.
        /// </summary>
        private Point2D[] CalcBothPointsFromRightFix(double dist)
        {
            Point2D[] ret = new Point2D[2];
            Point2D mptTemp = Geo2D.GetMovePointInLine(_rpt, _lpt, dist);
            ret[0] = Geo2D.GetProjectedPoint(RU, LU, mptTemp);
            ret[1] = Geo2D.GetProjectedPoint(RD, LD, mptTemp);

            return ret;
        }

        /// <summary>
        /// Mirror of CalcBothPointsFromLeftPin, measured from RU and RD along each edge toward the
        /// left corners.
        /// </summary>
        private Point2D[] CalcBothPointsFromRightPin(double dist)
        {
            Point2D[] ret = new Point2D[2];
            ret[0] = Geo2D.GetMovePointInLine(RU, LU, dist);
            ret[1] = Geo2D.GetMovePointInLine(RD, LD, dist);

            return ret;
        }

        /// <summary>
        /// Maps both end points from model to drawing coordinates with TransCoord, using index 0 of
        /// myP, scale and addVal for x and index 1 for y. It then draws one line with the given
        /// line type and scale.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, bool isDownward, Int16 lineType, double lineTypeScale)
        {
            DA.DrawLine(
                TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }

        /// <summary>
        /// Shifts by the origin myP, scales, then offsets. Example: val 1500, myP 1000, scale 0.01
        /// and addVal 20 give (1500 - 1000) * 0.01 + 20 = 25.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return (val - myP) * scale + addVal;
        }


        /// <summary>
        /// The text angle follows the upper edge from LU to RU, converted from radians to degrees.
        /// The anchor is LU for the left label and RD otherwise, so both labels sit on the beam's
        /// own corners and rotate with it.
        /// </summary>
        protected void DrawText(VCadDrawTool DA, string text, bool isLeft, double[] myP, double[] scale, double[] addVal)
        {
            Point2D vector = new Point2D(RU.x - LU.x, RU.y - LU.y);
            double angle = Geo2D.GetAngle(vector) * 180.0 / Math.PI;

            Point2D screenPt = new Point2D();
            if (isLeft)
                screenPt = LU;
            else
                screenPt = RD;

            DA.DrawText(text,
                TransCoord(screenPt.x, myP[0], scale[0], addVal[0]),
                TransCoord(screenPt.y, myP[1], scale[1], addVal[1]),
                "", 50, angle, 32, 1.0);
        }


        /// <summary>
        /// Side test for the slave trim. It takes this beam's end away from curNodeKey and returns
        /// true when Geo2D.GetLength of that point against m2's axis is positive. Any node key
        /// other than NodeIDL is treated as the right node.
        /// </summary>
        private bool IsUpwardLocationIn(int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            bool ret = false;
            Point2D targetPt;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                targetPt = _rpt;
            }
            else
            {
                targetPt = _lpt;
            }
            ret = Geo2D.GetLength(m2._lpt, m2._rpt, targetPt) > 0;
            return ret;
        }

        /// <summary>
        /// Trims this beam's end at curNodeKey against one edge of m2: m2's LU-RU line when
        /// IsUpwardLocationIn is true, otherwise its LD-RD line. Both of this beam's edges are
        /// intersected with that line. Each corner at the node moves to its intersection only when
        /// one is reported and the inner-capping check passes. m2 is only read.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            Point2D pt = new Point2D();
            bool intersected = false;
            bool bInnerCapping = true;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    // A corner that has already moved uses the first-line-extended intersection,
                    // and an untouched corner extends both lines. The setter below then marks the
                    // corner, so a second trim at the same corner switches mode.
                    if (_modifyLU)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LU, RU, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LU, RU, ref pt);

                    // Inner-capping check: the direction from RU to the new point must equal the
                    // direction from RU to LU, within GMU2D.IsZero. The new corner must lie on the
                    // ray from RU through LU, so the end can move either way along the edge but
                    // never past RU to the far side.
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            LU = pt;
                        }
                    }

                    // The lower edge follows the same steps, with its own flag and its own capping
                    // check measured from RD.
                    if (_modifyLD)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LD, RD, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LD, RD, ref pt);
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            LD = pt;
                        }
                    }
                }
                else
                {
                    // The far end lies on the other side of m2's axis, so both edges are trimmed
                    // against m2's LD-RD line instead.
                    if (_modifyLU)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LU, RU, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LU, RU, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            LU = pt;
                        }
                    }
                    if (_modifyLD)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LD, RD, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LD, RD, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            LD = pt;
                        }
                    }
                }
            }
            else
            {
                // Right-end case: the same steps, but the capping checks are measured from LU and
                // LD, and the corners that move are RU and RD.
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    if (_modifyRU)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LU, RU, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LU, RU, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            RU = pt;
                        }
                    }
                    if (_modifyRD)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LD, RD, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LD, RD, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            RD = pt;
                        }
                    }
                }
                else
                {
                    // Far end on the other side of m2's axis: the right corners are trimmed
                    // against m2's LD-RD line.
                    if (_modifyRU)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LU, RU, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LU, RU, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            RU = pt;
                        }
                    }
                    if (_modifyRD)
                        intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LD, RD, ref pt);
                    else
                        intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LD, RD, ref pt);

                    bInnerCapping = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, pt)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (intersected)
                        {
                            RD = pt;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// For a Type2 neighbour only its axis LPt-RPt serves as the cutting line, so no upper or
        /// lower edge is chosen. The flag, intersection and capping rules are the same as in the
        /// Type1 overload.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBeamType2 m2)
        {
            Point2D pt = new Point2D();
            bool intersected = false;
            bool bInnerCapping = true;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                if (_modifyLU)
                    intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LU, RU, ref pt);
                else
                    intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, LU, RU, ref pt);

                bInnerCapping = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, pt)).GetAngle());
                if (bInnerCapping)
                {
                    if (intersected)
                    {
                        LU = pt;
                    }
                }

                if (_modifyLD)
                    intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LD, RD, ref pt);
                else
                    intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, LD, RD, ref pt);

                bInnerCapping = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, pt)).GetAngle());
                if (bInnerCapping)
                {
                    if (intersected)
                    {
                        LD = pt;
                    }
                }
            }
            else
            {
                if (_modifyRU)
                    intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LU, RU, ref pt);
                else
                    intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, LU, RU, ref pt);

                bInnerCapping = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, pt)).GetAngle());
                if (bInnerCapping)
                {
                    if (intersected)
                    {
                        RU = pt;
                    }
                }

                if (_modifyRD)
                    intersected = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LD, RD, ref pt);
                else
                    intersected = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, LD, RD, ref pt);

                bInnerCapping = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, pt)).GetAngle());
                if (bInnerCapping)
                {
                    if (intersected)
                    {
                        RD = pt;
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts this beam's end where a slave beam meets it. It returns with no change when the
        /// floor has no element list for the node, or when IsParallel finds any other element there
        /// parallel to this axis. Otherwise it intersects with m2's edges, caps the end by angle,
        /// and downgrades Fix2 to Fix1 and Pin2 to Pin1 at that end.
        /// </summary>
        public void CalcInsideJointForSteel_Master(Floor floor, int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            if (!floor.NodeBemEles.Contains(curNodeKey)) return;
            T_Key_List eleKeys = floor.NodeBemEles[curNodeKey];
            bool parralel = IsParallel(eleKeys);

            if (!parralel)
            {
                // sPt is m2's end away from the node; the end-cap step measures its angle to this
                // beam's axis.
                DrawPlanSteelBeamType1 maxB = m2;
                Point2D sPt;
                if (curNodeKey == maxB._memb.AbstractEntity.NodeIDL)
                    sPt = maxB._rpt;
                else
                    sPt = maxB._lpt;

                Point2D pt1, pt2;
                // pt1 and pt2 lie 1000 units into m2 along its upper and lower edges. They decide
                // which of m2's edges becomes the cutting face and which intersection is applied.
                GetMovedPoints(curNodeKey, maxB, out pt1, out pt2);

                // If the node is neither end of this beam, neither branch runs, so nothing is
                // trimmed or downgraded.
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    Point2D crossPt2 = CalcNewLeftPoints(maxB, ref pt1, ref pt2);
                    // crossPt2 is the intersection that was not applied to a corner;
                    // CalcLeftEndCapByAngle may place it on one of the two edges.
                    CalcLeftEndCapByAngle(ref sPt, ref crossPt2);

                    // master type 갱신
                    if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) _memb.ConnectTypeEndL = SteelConnectTypeEnum.Fix1;
                    // After the downgrade IsPinConnection still reports a pin, but Draw switches
                    // to the one-line Pin1 form or the Fix1 end form.
                    if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2) _memb.ConnectTypeEndL = SteelConnectTypeEnum.Pin1;
                }
                else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                {
                    Point2D crossPt2 = CalcNewRightPoints(maxB, ref pt1, ref pt2);
                    CalcRightEndCapByAngle(ref sPt, ref crossPt2);

                    // master type 갱신
                    if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) _memb.ConnectTypeEndR = SteelConnectTypeEnum.Fix1;
                    if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2) _memb.ConnectTypeEndR = SteelConnectTypeEnum.Pin1;
                }
            }
        }

        /// <summary>
        /// With a Type2 neighbour no geometry changes. Only the Fix2/Pin2 downgrade at the node end
        /// is applied, under the same node-list and parallel guards.
        /// </summary>
        public void CalcInsideJointForSteel_Master(Floor floor, int curNodeKey, DrawPlanSteelBeamType2 m2)
        {
            if (!floor.NodeBemEles.Contains(curNodeKey)) return;
            T_Key_List eleKeys = floor.NodeBemEles[curNodeKey];
            bool parralel = IsParallel(eleKeys);

            if (!parralel)
            {
                // master type 갱신
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) _memb.ConnectTypeEndL = SteelConnectTypeEnum.Fix1;
                    if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2) _memb.ConnectTypeEndL = SteelConnectTypeEnum.Pin1;
                }
                else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                {
                    if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) _memb.ConnectTypeEndR = SteelConnectTypeEnum.Fix1;
                    if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2) _memb.ConnectTypeEndR = SteelConnectTypeEnum.Pin1;
                }
            }
        }

        /// <summary>
        /// Resolves a joint between two Type1 beams from their connect shapes at the node. A master
        /// beside a non-master makes the non-master the slave and then runs the master step. Two
        /// masters, or two shapes accepted by IsSlaveConnect_IL, are mitred together, and any other
        /// pair moves no corners. In every branch, axes that are not parallel set this beam's cap
        /// flag at the node.
        /// </summary>
        public void CalcInsideJointForSteel_Equal(Floor floor, int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            MembConnectShape shape1 = MembConnectShape.I_Master;
            MembConnectShape shape2 = MembConnectShape.I_Master;
            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                shape1 = _memb.ConnectShapeL;
            }
            else
            {
                shape1 = _memb.ConnectShapeR;
            }
            if (m2._memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                shape2 = m2._memb.ConnectShapeL;
            }
            else
            {
                shape2 = m2._memb.ConnectShapeR;
            }

            bool isMaster1 = DrawPlanSteelBeam2.IsMasterConnectShape(shape1);
            bool isMaster2 = DrawPlanSteelBeam2.IsMasterConnectShape(shape2);

            if (isMaster1 && !isMaster2)
            {
                // The slave is trimmed first. The master step then reads the slave's updated
                // corners through GetMovedPoints and its edge lines, so swapping these two calls
                // changes the result.
                m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                CalcInsideJointForSteel_Master(floor, curNodeKey, m2);
            }
            else if (!isMaster1 && isMaster2)
            {
                CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
                m2.CalcInsideJointForSteel_Master(floor, curNodeKey, this);
            }
            else if (isMaster1 && isMaster2 || DrawPlanSteelBeam2.IsSlaveConnect_IL(shape1) && DrawPlanSteelBeam2.IsSlaveConnect_IL(shape2))
            {
                CalcInsideJointForSteel_Equal_Both(floor, curNodeKey, m2);
            }

            #region 평행여부 판단하기
            // 평행여부 판단하기
            if (!IsParallel(m2))
            {
                // Only this beam's cap flag is set here; m2's flags are left unchanged.
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    LCap = true;
                }
                else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                {
                    RCap = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Mitres two beams that meet end to end. GetAngle gives the signed angle at this beam's
        /// node end between the two beams, and GetCrossPoint_Equal_Both picks the edge pair,
        /// intersects it and cuts both ends along one shared line.
        /// </summary>
        private void CalcInsideJointForSteel_Equal_Both(Floor floor, int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            // 각 멤버의 교차점 모서리 찾기 -> up, down 판단
            // 그리기가 되는 멤버의 모서리 찾기 -> up, down 판단
            Point2D pt1 = Point2D.NullPoint();
            Point2D pt2 = Point2D.NullPoint();

            // 교차되는 두 선의 각도 구하기
            double angle = GetAngle(curNodeKey, m2, ref pt1, ref pt2);

            // 평행이면 무시하기
            if (Math.Abs(angle) > 2.792526803190927) return;

            // 교차점 찾기
            Point2D crossPt = Point2D.NullPoint();
            // Reached only when the magnitude of angle is at most the threshold above, which is
            // just under π. Beams close to a straight continuation return earlier without changes.
            GetCrossPoint_Equal_Both(m2, curNodeKey, angle, ref pt1, ref pt2, ref crossPt);
        }

        /// <summary>
        /// pt2 is m2's far end and pt1 is this beam's far end. GetLength &gt; 0 places pt2 on the
        /// positive side of this axis, and then this beam's LU-RU line is used, otherwise its LD-RD
        /// line. The same test on pt1 against m2's axis picks m2's LU-RU or LD-RD line. The
        /// intersection of the chosen pair becomes the shared corner for both beams.
        /// </summary>
        private void GetCrossPoint_Equal_Both(DrawPlanSteelBeamType1 m2, int curNodeKey, double angle, ref Point2D pt1, ref Point2D pt2, ref Point2D crossPt)
        {
            if (Geo2D.GetLength(_lpt, _rpt, pt2) > 0)
            {
                if (Geo2D.GetLength(m2._lpt, m2._rpt, pt1) > 0)
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.LU, m2.RU, ref crossPt);
                    SetCrossPoint(true, curNodeKey, angle, crossPt);
                    SetCrossPoint2Memb2line(true, curNodeKey, angle, m2, crossPt);
                }
                else
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.LD, m2.RD, ref crossPt);
                    SetCrossPoint(true, curNodeKey, angle, crossPt);
                    SetCrossPoint2Memb2line(false, curNodeKey, angle, m2, crossPt);
                }
            }
            else
            {
                if (Geo2D.GetLength(m2._lpt, m2._rpt, pt1) > 0)
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.LU, m2.RU, ref crossPt);
                    SetCrossPoint(false, curNodeKey, angle, crossPt);
                    SetCrossPoint2Memb2line(true, curNodeKey, angle, m2, crossPt);
                }
                else
                {
                    Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.LD, m2.RD, ref crossPt);
                    SetCrossPoint(false, curNodeKey, angle, crossPt);
                    SetCrossPoint2Memb2line(false, curNodeKey, angle, m2, crossPt);
                }
            }
        }

        /// <summary>
        /// Sets pt1 to this beam's far end and pt2 to m2's far end for the caller. The unsigned
        /// angle at this beam's node end gets the sign of the cross product v1 ^ v2, so a positive
        /// result means m2 turns counter-clockwise from this beam. A zero cross product also yields
        /// -1.
        /// </summary>
        private double GetAngle(int curNodeKey, DrawPlanSteelBeamType1 m2, ref Point2D pt1, ref Point2D pt2)
        {
            Point2D basePt;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                pt1 = _rpt;
                basePt = _lpt;
            }
            else
            {
                pt1 = _lpt;
                basePt = _rpt;
            }

            if (curNodeKey == m2._memb.AbstractEntity.NodeIDL)
            {
                pt2 = m2._rpt;
            }
            else
            {
                pt2 = m2._lpt;
            }

            Vector2D v1 = new Vector2D(basePt, pt1);
            Vector2D v2 = new Vector2D(basePt, pt2);
            // -1 : clockwise, 1 : counter clockwise
            int sign = (v1 ^ v2) > 0 ? 1 : -1;
            return Geo2DOperations.GetAngleBy3Points(basePt, pt1, pt2) * sign;
        }

        /// <summary>
        /// Places the mitre on this beam's end. The chosen corner becomes pt, and a line through pt
        /// is intersected with the opposite edge line to give the other corner; that line is the
        /// edge direction rotated by π - |angle|/2. With the rotation sense as marked, it runs
        /// parallel to the bisector of the two axes. Example: angle +π/2 gives a 3π/4 clockwise
        /// rotation.
        /// </summary>
        private void SetCrossPoint(bool isUpLine, int curNodeKey, double angle, Point2D pt)
        {
            bool plus = angle > 0 ? true : false;
            angle = (Math.PI * 2 - Math.Abs(angle)) / 2;
            Point2D p1;
            Point2D p2 = Point2D.NullPoint();
            if (isUpLine)
            {
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    LU = pt;
                    Vector2D v1 = new Vector2D(pt, RU);
                    if (plus)   //시계방향 회전
                        p1 = pt + v1.RotateR(angle);
                    else  //반시계방향 회전
                        p1 = pt + v1.RotateL(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(RD, LD, pt, p1, ref p2);
                    LD = p2;
                }
                else
                {
                    RU = pt;
                    Vector2D v1 = new Vector2D(pt, LU);
                    if (plus)
                        p1 = pt + v1.RotateR(angle);
                    else
                        p1 = pt + v1.RotateL(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(RD, LD, pt, p1, ref p2);
                    RD = p2;
                }
            }
            else
            {
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    LD = pt;
                    Vector2D v1 = new Vector2D(pt, RD);
                    if (plus)   //시계방향 회전
                        p1 = pt + v1.RotateR(angle);
                    else  //반시계방향 회전
                        p1 = pt + v1.RotateL(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(RU, LU, pt, p1, ref p2);
                    LU = p2;
                }
                else
                {
                    RD = pt;
                    Vector2D v1 = new Vector2D(pt, LD);
                    if (plus)
                        p1 = pt + v1.RotateR(angle);
                    else
                        p1 = pt + v1.RotateL(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(RU, LU, pt, p1, ref p2);
                    RU = p2;

                }
            }
        }

        /// <summary>
        /// Same construction on m2's corners, with RotateL and RotateR swapped. angle is measured
        /// from this beam toward m2, so from m2's side the turn has the opposite sign. The swap
        /// keeps m2's cut on the same line through pt as this beam's cut.
        /// </summary>
        private void SetCrossPoint2Memb2line(bool isUpLine, int curNodeKey, double angle, DrawPlanSteelBeamType1 m2, Point2D pt)
        {
            bool plus = angle > 0 ? true : false;
            angle = (Math.PI * 2 - Math.Abs(angle)) / 2;
            Point2D p1;
            Point2D p2 = Point2D.NullPoint();
            if (isUpLine)
            {
                if (curNodeKey == m2._memb.AbstractEntity.NodeIDL)
                {
                    m2.LU = pt;
                    Vector2D v1 = new Vector2D(pt, m2.RU);
                    if (plus)   //시계방향 회전
                        p1 = pt + v1.RotateL(angle);   //아까와 다름 반대회전
                    else  //반시계방향 회전
                        p1 = pt + v1.RotateR(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(m2.RD, m2.LD, pt, p1, ref p2);
                    m2.LD = p2;
                }
                else
                {
                    m2.RU = pt;
                    Vector2D v1 = new Vector2D(pt, m2.LU);
                    if (plus)
                        p1 = pt + v1.RotateL(angle);
                    else
                        p1 = pt + v1.RotateR(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(m2.RD, m2.LD, pt, p1, ref p2);
                    m2.RD = p2;
                }
            }
            else
            {
                if (curNodeKey == m2._memb.AbstractEntity.NodeIDL)
                {
                    m2.LD = pt;
                    Vector2D v1 = new Vector2D(pt, m2.RD);
                    if (plus)   //시계방향 회전
                        p1 = pt + v1.RotateL(angle);
                    else  //반시계방향 회전
                        p1 = pt + v1.RotateR(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.LU, pt, p1, ref p2);
                    m2.LU = p2;
                }
                else
                {
                    m2.RD = pt;
                    Vector2D v1 = new Vector2D(pt, m2.LD);
                    if (plus)
                        p1 = pt + v1.RotateL(angle);
                    else
                        p1 = pt + v1.RotateR(angle);
                    Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.LU, pt, p1, ref p2);
                    m2.RU = p2;
                }
            }
        }


        /// <summary>
        /// noneParallel holds IsParallel's result, so it is true for parallel axes. For
        /// non-parallel beams, a girder beats a non-girder, and the beaten beam is slave-trimmed.
        /// Between two girders or two non-girders the deeper section wins, and on equal depth this
        /// beam is trimmed. Parallel beams are not trimmed; only this beam's cap flag at the node
        /// is set.
        /// </summary>
        public void CalcInsideJointForSteel_Equal(Floor floor, int curNodeKey, DrawPlanSteelBeamType2 m2)
        {
            EntityKindEnum myKind = _memb.AbstractEntity.Kind;
            EntityKindEnum targetKind = m2.Member.AbstractEntity.Kind;
            bool noneParallel = IsParallel(m2);

            double myHeight = GetSectionDepth(_memb.AbstractEntity.SecID);
            double tgHeight = GetSectionDepth(m2.Member.AbstractEntity.SecID);

            if (!noneParallel)
            {
                if (IsGirder(myKind) && !IsGirder(targetKind))
                {
                    m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                }
                else if (!IsGirder(myKind) && IsGirder(targetKind))
                {
                    CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
                }
                else
                {
                    // Example: depths 600 and 400 make m2 the slave; 400 and 400 make this beam
                    // the slave.
                    if (myHeight > tgHeight)
                    {
                        m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                    }
                    else
                    {
                        CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
                    }
                }
            }

            // 평행여부 판단하기
            else
            {
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    LCap = true;
                }
                else
                {
                    RCap = true;
                }
            }
        }

        /// <summary>
        /// pt1 and pt2 are probe points 1000 units into maxB along its upper and lower edges. When
        /// pt1 is farther from this beam's RU than pt2, both of this beam's edges are intersected
        /// with maxB's LU-RU line, otherwise with its LD-RD line. Of p1 (on LU-RU) and p2 (on
        /// LD-RD), the one nearer the probe point is applied to its corner, and the other is
        /// returned. The ref points are only read.
        /// </summary>
        private Point2D CalcNewLeftPoints(DrawPlanSteelBeamType1 maxB, ref Point2D pt1, ref Point2D pt2)
        {
            Point2D crossPt = new Point2D();
            Point2D p1 = new Point2D();
            Point2D p2 = new Point2D();
            bool bInnerCapping = true; 
            if (Geo2D.GetDistance(pt1, RU) > Geo2D.GetDistance(pt2, RU))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref p1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref p2);

                if (Geo2D.GetDistance(pt1, p1) < Geo2D.GetDistance(pt1, p2))
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, p1)).GetAngle());
                    if (bInnerCapping)
                    {
                        // A corner that has already moved is replaced only when the new point lies
                        // farther from _rpt, so that edge can only grow; an unmoved corner takes
                        // the intersection either way. Example: _rpt to LU 5000 and to p1 5200
                        // moves LU; 4800 leaves a modified LU in place.
                        if (Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, p1) || !_modifyLU)
                            LU = p1;
                    }
                    crossPt = p2;
                }
                else
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, p2)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, p2) || !_modifyLD)
                            LD = p2;
                    }
                    crossPt = p1;
                }
            }
            else
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref p1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref p2);

                if (Geo2D.GetDistance(pt2, p1) < Geo2D.GetDistance(pt2, p2))
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, p1)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, p1) || !_modifyLU)
                            LU = p1;
                    }
                    crossPt = p2;
                }
                else
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, p2)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, p2) || !_modifyLD)
                            LD = p2;
                    }
                    crossPt = p1;
                }
            }
            return crossPt;
        }

        /// <summary>
        /// Right-end mirror of CalcNewLeftPoints: distances are taken to LU, the capping checks run
        /// from the left corners, and a modified corner must move farther from _lpt.
        /// </summary>
        private Point2D CalcNewRightPoints(DrawPlanSteelBeamType1 maxB, ref Point2D pt1, ref Point2D pt2)
        {
            Point2D crossPt = new Point2D();
            Point2D p1 = new Point2D();
            Point2D p2 = new Point2D();
            bool bInnerCapping = true;
            if (Geo2D.GetDistance(pt1, LU) > Geo2D.GetDistance(pt2, LU))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref p1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref p2);

                if (Geo2D.GetDistance(pt1, p1) < Geo2D.GetDistance(pt1, p2))
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, p1)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, p1) || !_modifyRU)
                            RU = p1;
                    }
                    crossPt = p2;
                }
                else
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, p2)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, p2) || !_modifyRD)
                            RD = p2;
                    }
                    crossPt = p1;
                }
            }
            else
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref p1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref p2);

                if (Geo2D.GetDistance(pt2, p1) < Geo2D.GetDistance(pt2, p2))
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, p1)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, p1) || !_modifyRU)
                            RU = p1;
                    }
                    crossPt = p2;
                }
                else
                {
                    bInnerCapping = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, p2)).GetAngle());
                    if (bInnerCapping)
                    {
                        if (Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, p2) || !_modifyRD)
                            RD = p2;
                    }
                    crossPt = p1;
                }
            }
            return crossPt;
        }

        /// <summary>
        /// Acts only on an L_Master left end. It measures the angle at _lpt between this axis and
        /// m2's far end. Up to π/2, the corner nearer _rpt is moved to the perpendicular foot from
        /// the farther corner, which squares the end. Beyond π/2, crossPt2 is placed on whichever
        /// edge line it lies on, testing LU-RU first. Neither ref point is changed.
        /// </summary>
        private void CalcLeftEndCapByAngle(ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            if (_memb.ConnectShapeL != MembConnectShape.L_Master) return;

            double angle = Geo2DOperations.GetAngleBy3Points(_lpt, _rpt, m2Pt2);
            if (angle <= Math.PI / 2)
            {
                // up 과 down 중 늘어나야할 선 찾기
                if (Geo2D.GetDistance(_rpt, LU) > Geo2D.GetDistance(_rpt, LD))
                    LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                else
                    LU = Geo2D.GetProjectedPoint(LU, RU, LD);

            }
            else
            {
                if (Geo2D.IsPointOfExtendedLine2D(LU, RU, crossPt2))
                    LU = crossPt2;
                else if (Geo2D.IsPointOfExtendedLine2D(LD, RD, crossPt2))
                    LD = crossPt2;
            }
        }

        /// <summary>
        /// Mirror for an L_Master right end, measured from _lpt: the corner nearer _lpt is squared
        /// to the farther one, or crossPt2 is placed on RU or RD.
        /// </summary>
        private void CalcRightEndCapByAngle(ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            if (_memb.ConnectShapeR != MembConnectShape.L_Master) return;

            double angle = Geo2DOperations.GetAngleBy3Points(_rpt, _lpt, m2Pt2);
            if (angle <= Math.PI / 2)
            {
                // up 과 down 중 늘어나야할 선 찾기
                if (Geo2D.GetDistance(_lpt, RU) > Geo2D.GetDistance(_lpt, RD))
                    RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                else
                    RU = Geo2D.GetProjectedPoint(LU, RU, RD);

            }
            else
            {
                if (Geo2D.IsPointOfExtendedLine2D(LU, RU, crossPt2))
                    RU = crossPt2;
                else if (Geo2D.IsPointOfExtendedLine2D(LD, RD, crossPt2))
                    RD = crossPt2;
            }
        }

        /// <summary>
        /// Starts at maxB's corners at the node, LU and LD when the node is maxB's left node and RU
        /// and RD otherwise. It moves 1000 units along each edge into maxB; the results serve only
        /// as probe points for distance comparisons.
        /// </summary>
        private static void GetMovedPoints(int curNodeKey, DrawPlanSteelBeamType1 maxB, out Point2D pt1, out Point2D pt2)
        {
            if (maxB._memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                pt1 = Geo2D.GetMovePointInLine(maxB.LU, maxB.RU, 1000);
                pt2 = Geo2D.GetMovePointInLine(maxB.LD, maxB.RD, 1000);
            }
            else
            {
                pt1 = Geo2D.GetMovePointInLine(maxB.RU, maxB.LU, 1000);
                pt2 = Geo2D.GetMovePointInLine(maxB.RD, maxB.LD, 1000);
            }
        }

        private bool IsGirder(EntityKindEnum kind)
        {
            return EntityKindFinder.IsGirder(kind);
        }

        /// <summary>
        /// Loads the bar section by key from DBManager into a fresh BarSection and returns its
        /// GetMaxHeight; used only to rank two beams of the same girder status.
        /// </summary>
        private double GetSectionDepth(int sectKey)
        {
            BarSection mySect = new BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(sectKey, ref mySect);
            return mySect.GetMaxHeight();
        }

        /// <summary>
        /// Parallel means this axis and the line through the two nodes' X and Y have no
        /// intersection under GetIntersectPointByExtendedBothLine; Z is not read.
        /// </summary>
        private bool IsParallel(int nodeK1, int nodeK2)
        {
            Node node1 = null;
            Node node2 = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeK1, ref node1);
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeK2, ref node2);
            Point2D opt1 = new Point2D(node1.X, node1.Y);
            Point2D opt2 = new Point2D(node2.X, node2.Y);
            Point2D pt = new Point2D();
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, opt1, opt2, ref pt);
        }

        private bool IsParallel(DrawPlanSteelBeamType1 m2)
        {
            Point2D pt = new Point2D();
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2._lpt, m2._rpt, ref pt);
        }

        private bool IsParallel(DrawPlanSteelBeamType2 m2)
        {
            Point2D pt = new Point2D();
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LPt, m2.RPt, ref pt);
        }

        /// <summary>
        /// True if any element at the node, other than those whose BemSpanKey is this member's key,
        /// runs parallel to this beam. The loop does not stop at the first hit, so every element is
        /// fetched. An empty list gives false.
        /// </summary>
        private bool IsParallel(T_Key_List eleKeys)
        {
            bool ret = false;
            DBMS.AppDB.DataClass.Model.BemEle neighb;
            foreach (int k in eleKeys)
            {
                neighb = new DBMS.AppDB.DataClass.Model.BemEle();
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(k, ref neighb);
                if (neighb.BemSpanKey != _memb.MemberKey)
                    if (IsParallel(neighb.NodeIDL, neighb.NodeIDR))
                        ret = true;
            }
            return ret;
        }

        private bool IsCircleShape(string shape)
        {
            return BarSection.IsCircleShape(shape);
        }

        /// <summary>
        /// Finds where one edge, running from sPt (the far corner) to targetPt (the corner at the
        /// column), meets the column outline. Pin ends go to the Pin helper. Otherwise the member's
        /// counting routine writes its candidate into newTargetPt. targetPt is then replaced, and
        /// the caller keeps its old corner when the result is NULL.
        /// </summary>
        private void GetCrossPointWidthColumn(bool isPin, string colShape, Point2DList colPtList, Point2D sPt,
                      ref Point2D targetPt, ref Point2D middlePt)
        {
            Point2D newTargetPt = new Point2D();
            bool isCircleColumn = IsCircleShape(colShape);
            // Pin 결합인 경우
            if (isPin)
            {
                GetCrossPointWidthColumn_Pin(isCircleColumn, colPtList, sPt, ref targetPt);
                return;
            }

            // 교차점 찾기
            #region 교차점 찾기
            int count = _memb.CountIntersectPointFromMemberToColumn(isCircleColumn, colPtList, sPt, targetPt, true, ref newTargetPt);
            // A non-positive count means no direct crossing was found, so the fallback supplies
            // both the end and middlePt. With a positive count middlePt stays as passed in.
            if (count <= 0)
            {
                _memb.GetMiddleIntersectPointWithShortestCrossDistance(isCircleColumn, colPtList, sPt, targetPt, ref newTargetPt, ref middlePt);
            }
            targetPt = newTargetPt;
            #endregion
        }

        /// <summary>
        /// For a round column, a line through the centre along the beam direction meets the circle
        /// twice. The crossing nearer sPt is projected onto the edge line to become the end. For
        /// other outlines, the vertex nearest sPt is projected onto the edge instead.
        /// </summary>
        private void GetCrossPointWidthColumn_Pin(bool isCircleColumn, Point2DList colPtList, Point2D sPt, ref Point2D targetPt)
        {
            // target점에서 가깝고, target점을 바라보는 점을 찾아서, 이동하는 방식
            #region 원형 기둥 방향에 대한 교차점 계산
            if (isCircleColumn)
            {
                Vector2D vec = new Vector2D(targetPt, sPt);
                Point2D pt0 = colPtList[0];
                Point2D pt1 = pt0 + vec;
                double radius = Geo2D.GetDistance(colPtList[0], colPtList[1]);
                Point2D cPt1, cPt2;
                // radius is the distance between the first two outline points, so a round outline
                // must list the centre first and a point on the circle second.
                Geo2D.GetSegCircleCross(pt0, pt1, pt0, radius, out cPt1, out cPt2);
                if (Geo2D.GetDistance(sPt, cPt1) < Geo2D.GetDistance(sPt, cPt2))
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, cPt1);
                else
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, cPt2);

                return;
            }
            #endregion

            #region 사각형 기둥 방향에 대한 교차점 계산
            // 10^16 starts the search above any real distance. With an empty outline ptTemp stays
            // targetPt, and projecting it onto its own edge leaves the end where it was.
            double dist = Math.Pow(10, 16);
            Point2D ptTemp = targetPt;
            foreach (Point2D eachPt in colPtList)
            {
                double tempDist = Geo2D.GetDistance(sPt, eachPt);
                if (tempDist < dist)
                {
                    ptTemp = eachPt;
                    dist = tempDist;
                }
            }
            targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, ptTemp);
            #endregion
        }

        /// <summary>
        /// Any node key other than NodeIDL is read as the right end, so callers must pass one of
        /// this beam's nodes; Pin1 and Pin2 both count as pin.
        /// </summary>
        public override bool IsPinConnection(int curNodeKey)
        {
            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                return _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2;
            }
            else
            {
                return _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2;
            }
        }

        /// <summary>
        /// Uses the same left/right fallback for unknown node keys as IsPinConnection; every shape
        /// outside the five listed returns false.
        /// </summary>
        public override bool IsMasterConnectShape(int curNodeKey)
        {
            bool ret = false;
            MembConnectShape shape = _memb.AbstractEntity.NodeIDL == curNodeKey ? _memb.ConnectShapeL : _memb.ConnectShapeR;
            switch (shape)
            {

                case MembConnectShape.T_Master:
                case MembConnectShape.T_MasterParrel:
                case MembConnectShape.L_Master:
                case MembConnectShape.I_Master:
                case MembConnectShape.X_Master:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Entry point for a steel beam joint. This beam is the slave when it ends at the node and
        /// m2 does not, or when both end there and only this beam is pinned; the mirror conditions
        /// make m2 the slave. For a Type1 pair, the master step runs only if the master has a
        /// master shape and hasAnotherMasterConnect finds no other steel girder span. Other cases
        /// use the Equal methods, except a non-master Type2 neighbour, which is trimmed against
        /// this beam.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBeam2 m2)
        {
            bool IsExistNodeBothEndT = this.IsExistNodeInBothEnd(curNodeKey);
            bool IsExistNodeBothEndM2 = m2.SteelBeam.IsExistNodeInBothEnd(curNodeKey);
            bool isPinT = this.IsPinConnection(curNodeKey);
            bool isPinM2 = m2.SteelBeam.IsPinConnection(curNodeKey);
            bool isMasterT = this.IsMasterConnectShape(curNodeKey);
            bool isMasterM2 = m2.SteelBeam.IsMasterConnectShape(curNodeKey);

            bool hasAnotherMasterT = hasAnotherMasterConnect(floor, curNodeKey, this._memb.MemberKey);
            bool hasAnotherMasterM2 = hasAnotherMasterConnect(floor, curNodeKey, m2.MemberKey);

            // In the first clause m2 does not end at the node, so the end check below fails and
            // only the slave trim runs. The master step runs only through the pin clause, where
            // both beams end at the node.
            if (IsExistNodeBothEndT && !IsExistNodeBothEndM2 || IsExistNodeBothEndT && IsExistNodeBothEndM2 && isPinT && !isPinM2)
            {
                if (m2.DrawingType == 1)
                {
                    // A DrawingType of 1 is cast to Type1 and anything else to Type2; a mismatched
                    // SteelBeam makes the cast throw InvalidCastException.
                    DrawPlanSteelBeamType1 dpsb1 = (DrawPlanSteelBeamType1)m2.SteelBeam;
                    if (isMasterM2 && !hasAnotherMasterM2)
                    {
                        if (dpsb1._memb.AbstractEntity.NodeIDL == curNodeKey || dpsb1._memb.AbstractEntity.NodeIDR == curNodeKey)
                        {
                            // Here the master step runs before the slave trim, the reverse of the
                            // order in CalcInsideJointForSteel_Equal.
                            dpsb1.CalcInsideJointForSteel_Master(floor, curNodeKey, this);
                        }
                    }
                    this.CalcInsideJointForSteel_Slave(floor, curNodeKey, dpsb1);
                }
                else
                {
                    DrawPlanSteelBeamType2 dpsb2 = (DrawPlanSteelBeamType2)m2.SteelBeam;

                    this.CalcInsideJointForSteel_Slave(floor, curNodeKey, dpsb2);
                }

            }
            else if (!IsExistNodeBothEndT && IsExistNodeBothEndM2 || IsExistNodeBothEndT && IsExistNodeBothEndM2 && !isPinT && isPinM2)
            {
                if (m2.DrawingType == 1)
                {
                    DrawPlanSteelBeamType1 dpsb1 = (DrawPlanSteelBeamType1)m2.SteelBeam;
                    if (isMasterT && !hasAnotherMasterT)
                    {
                        if (_memb.AbstractEntity.NodeIDL == curNodeKey || _memb.AbstractEntity.NodeIDR == curNodeKey)
                        {
                            CalcInsideJointForSteel_Master(floor, curNodeKey, dpsb1);
                        }

                    }
                    dpsb1.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                }
                else
                {
                    DrawPlanSteelBeamType2 dpsb2 = (DrawPlanSteelBeamType2)m2.SteelBeam;
                    dpsb2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                }
            }
            else
            {
                if (m2.DrawingType == 1)
                {
                    DrawPlanSteelBeamType1 dpsb1 = (DrawPlanSteelBeamType1)m2.SteelBeam;
                    this.CalcInsideJointForSteel_Equal(floor, curNodeKey, dpsb1);
                }
                else
                {
                    DrawPlanSteelBeamType2 dpsb2 = (DrawPlanSteelBeamType2)m2.SteelBeam;
                    // A Type2 neighbour without a master shape is trimmed by this beam; the master
                    // call then only downgrades this beam's Fix2/Pin2 end.
                    if (!isMasterM2)
                    {
                        dpsb2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                        this.CalcInsideJointForSteel_Master(floor, curNodeKey, dpsb2);
                    }
                    else
                    {

                        this.CalcInsideJointForSteel_Equal(floor, curNodeKey, dpsb2);
                    }
                }
            }
        }

        /// <summary>
        /// Scans the span keys listed for the node and skips exceptMembKey. It returns true at the
        /// first key that Const.IsSpaBem accepts and whose span kind EntityKindFinder reports as a
        /// steel girder. A node missing from NodeBemSpans gives false.
        /// </summary>
        private static bool hasAnotherMasterConnect(Floor floor, int curNodeKey, int exceptMembKey)
        {
            bool ret = false;
            T_Key_List memberKeys;
            // spa 의 3차원 스플릿 멤버 끼리만 판단
            if (floor.NodeBemSpans.TryGetValue(curNodeKey, out memberKeys))
            {
                foreach (int key in memberKeys)
                {
                    if (exceptMembKey != key)
                    {
                        bool isSpa = Const.IsSpaBem(key);
                        if (isSpa)
                        {
                            BemSpan neighb = null;
                            DBManager.Instance.GetBemSpan(key, ref neighb);
                            if (EntityKindFinder.IsSteelGirder(neighb.Kind))
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// True when nodeKey is one of this beam's two end nodes; the joint entry point uses it to
        /// decide which beam ends at the node.
        /// </summary>
        public override bool IsExistNodeInBothEnd(int nodeKey)
        {
            return _memb.AbstractEntity.NodeIDL == nodeKey || _memb.AbstractEntity.NodeIDR == nodeKey;
        }

        // 왼쪽, 오른쪽 -> 사각형 선으로 그리기
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            // Draws the left end by its end connect type, then passes the current edge start
            // points to DrawInnerLeft, which chains to DrawInnerRight and DrawEndRight. Each stage
            // draws its cross lines and the edge segments from the points it receives. Left end
            // types not listed, such as ContMemb and Pin_Hide, never start the chain, so only
            // right-end cap segments can still appear.
            double leftPin = _memb.PinDistanceL;
            Point2D[] middlePoints = null;


            // bConnect compares the axis length with twice the segment distance of each inner
            // connection that is neither None nor ContMemb. Example: length 6000 with
            // LeftSegDistance 1000 and RightSegDistance 1500, both set, gives 5000, so the inner
            // joints are drawn. At length 4000 they are skipped and the edges run through
            // unbroken.
            double dLength = Geo2D.GetDistance(_rpt, _lpt);   // 부재 전체 길이
            double dInnerLength = 0; // 안쪽끝단 연결조건
            if (_memb.ConnectTypeInnL != SteelConnectTypeEnum.None && _memb.ConnectTypeInnL != SteelConnectTypeEnum.ContMemb) dInnerLength += _memb.LeftSegDistance * 2;
            if (_memb.ConnectTypeInnR != SteelConnectTypeEnum.None && _memb.ConnectTypeInnR != SteelConnectTypeEnum.ContMemb) dInnerLength += _memb.RightSegDistance * 2;
            bool bConnect = dLength > dInnerLength;
            
            switch (_memb.ConnectTypeEndL)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.BasePlate:
                case SteelConnectTypeEnum.Fix_Hide:
                    // A column crossed by the end segment suppresses the end line; the edges are
                    // still drawn from LU and LD.
                    if (!_isIntersectWithCol_L)
                    {
                        // The end line is drawn when a joint set the cap, or when the left shape
                        // is I_Master, L_Master, NotDefined, X_Master or T_MasterParrel. Other
                        // shapes, including T_Master and I_Slave, get no end line unless capped.
                        if (LCap)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeL == MembConnectShape.I_Master || _memb.ConnectShapeL == MembConnectShape.L_Master || _memb.ConnectShapeL == MembConnectShape.NotDefined || _memb.ConnectShapeL == MembConnectShape.X_Master || _memb.ConnectShapeL == MembConnectShape.T_MasterParrel)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }
                    DrawInnerLeft(LU, LD, bConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // Fix2 draws a line at the full pin distance when a column was joined at this end,
                // and at half the pin distance for I_Master, I_Slave, NotDefined and
                // T_MasterParrel. Otherwise it draws an end line plus a full-pin line. Example:
                // PinDistanceL 80 gives a line at 80, at 40, or at 0 and 80 along each edge.
                case SteelConnectTypeEnum.Fix2:
                    if (!_isIntersectWithCol_L)
                    {
                        if (_existLeftCol)
                        {
                            middlePoints = this.CalcBothPointsFromLeftPin(leftPin);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeL == MembConnectShape.I_Master || _memb.ConnectShapeL == MembConnectShape.I_Slave
                                || _memb.ConnectShapeL == MembConnectShape.NotDefined
                                || _memb.ConnectShapeL == MembConnectShape.T_MasterParrel)
                        {
                            middlePoints = this.CalcBothPointsFromLeftPin(leftPin * 0.5);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                            middlePoints = this.CalcBothPointsFromLeftPin(leftPin * 1.0);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }

                    DrawInnerLeft(LU, LD, bConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // A Pin1 end draws one line at the pin distance, and the edges start from that
                // line rather than from the corners, which leaves a gap at the end.
                case SteelConnectTypeEnum.Pin1:
                    middlePoints = this.CalcBothPointsFromLeftPin(leftPin);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                    DrawInnerLeft(middlePoints[0], middlePoints[1], bConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // Pin2 draws lines at twice and once the pin distance. Example: pin 50 gives lines
                // at 100 and 50 along each edge, with the edges starting at 50.
                case SteelConnectTypeEnum.Pin2:
                    middlePoints = this.CalcBothPointsFromLeftPin(leftPin * 2);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    middlePoints = this.CalcBothPointsFromLeftPin(leftPin);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                    // Recomputed at the single pin distance so the edges start at the nearer line,
                    // not at the last one drawn.
                    middlePoints = this.CalcBothPointsFromLeftPin(leftPin);
                    DrawInnerLeft(middlePoints[0], middlePoints[1], bConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
            }

            // 캡 그리기
            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
            {
                // Cap segments from a set midpoint to its corner are drawn for Fix1 and Fix2 ends
                // only, separately from the end switch above.
                if (!LUM.NULL) DrawLineAsTranslatedCoord(da, LUM, LU, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                if (!LDM.NULL) DrawLineAsTranslatedCoord(da, LDM, LD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
            }
            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
            {
                if (!RUM.NULL) DrawLineAsTranslatedCoord(da, RUM, RU, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                if (!RDM.NULL) DrawLineAsTranslatedCoord(da, RDM, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
            }
        }     

        /// <summary>
        /// Draws the inner joint near the left node at LeftSegDistance, measured along the axis
        /// from _lpt. leftUpPt and leftDnPt are where the current edge segment began, and they pass
        /// on unchanged unless this joint splits the edges. ContMemb, Pin_Hide and unlisted types
        /// return without calling DrawInnerRight, so nothing further is drawn.
        /// </summary>
        private void DrawInnerLeft(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double leftPin = _memb.PinDistanceL;
            double innerLeft = _memb.LeftSegDistance;
            Point2D[] middlePoints = null;
            switch (_memb.ConnectTypeInnL)
            {
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }

                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // Two lines at innerLeft minus and plus half the pin distance, with the edges
                // unbroken. Example: innerLeft 1000 and pin 60 give lines at 970 and 1030.
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft - leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft + leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }

                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // The edges stop at innerLeft - pin/2 and resume at innerLeft + pin/2, leaving a
                // gap between the two lines. Example: innerLeft 1000 and pin 50 draw the edges to
                // 975 and start the next segment at 1025. Without bConnect the start points pass
                // through.
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {

                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft - leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft + leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        middlePoints = new Point2D[2];
                        middlePoints[0] = leftUpPt;
                        middlePoints[1] = leftDnPt;
                    }

                    DrawInnerRight(middlePoints[0], middlePoints[1], isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // Four lines at innerLeft ± 0.5 and ± 1.5 pin distances; the edges stop at the
                // -0.5 line and resume at the +0.5 line. Example: innerLeft 1000 and pin 40 give
                // lines at 940, 980, 1020 and 1060, with the gap from 980 to 1020.
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft - leftPin * 1.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft - leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft + leftPin * 1.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromLeftFix(innerLeft + leftPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        middlePoints = new Point2D[2];
                        middlePoints[0] = leftUpPt;
                        middlePoints[1] = leftDnPt;
                    }

                    DrawInnerRight(middlePoints[0], middlePoints[1], isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.BasePlate:
                case SteelConnectTypeEnum.Fix_Hide:
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.ContMemb:
                case SteelConnectTypeEnum.Pin_Hide:
                default:
                    break;
            }
        }

        /// <summary>
        /// Same scheme for the inner joint near the right node, measured from _rpt with
        /// RightSegDistance and PinDistanceR, so positive offsets move toward the left node. The
        /// parameters named leftUpPt and leftDnPt are the start of the current edge segment, which
        /// may already lie past the left inner joint.
        /// </summary>
        private void DrawInnerRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double innerRight = _memb.RightSegDistance;
            double rightPin = _memb.PinDistanceR;

            Point2D[] middlePoints = null;

            switch (_memb.ConnectTypeInnR)
            {
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromRightFix(innerRight);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }

                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromRightFix(innerRight - rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        middlePoints = this.CalcBothPointsFromRightFix(innerRight + rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                // The edges stop at innerRight + pin/2, on the side toward the left node, and
                // resume at innerRight - pin/2. Example: innerRight 1200 and pin 50 end the edges
                // 1225 from the right node and restart them at 1175.
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromRightFix(innerRight + rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromRightFix(innerRight - rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawEndRight(middlePoints[0], middlePoints[1], isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    }
                    break;
                // Lines at ± 0.5 and ± 1.5 pin distances; the edges stop at the +0.5 line and
                // resume at the -0.5 line, which is handed to DrawEndRight.
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        middlePoints = this.CalcBothPointsFromRightFix(innerRight + rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromRightFix(innerRight + rightPin * 1.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromRightFix(innerRight - rightPin * 1.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                        middlePoints = this.CalcBothPointsFromRightFix(innerRight - rightPin * 0.5);
                        DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        DrawEndRight(middlePoints[0], middlePoints[1], isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    }
                    break;
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.BasePlate:
                case SteelConnectTypeEnum.Fix_Hide:
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.ContMemb:
                case SteelConnectTypeEnum.Pin_Hide:
                default:
                    break;
            }
        }

        /// <summary>
        /// Last stage: draws the right end by its end type, and the edge segments from the incoming
        /// start points to RU and RD, or to the pin line for Pin ends. Pin_Hide and unlisted types
        /// draw nothing, not even the edges.
        /// </summary>
        private void DrawEndRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, Int16[] lineType, double[] lineTypeScale)
        {
            double rightPin = _memb.PinDistanceR;
            Point2D[] middlePoints = null;

            switch (_memb.ConnectTypeEndR)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.BasePlate:
                case SteelConnectTypeEnum.Fix_Hide:
                    if (!_isIntersectWithCol_R)
                    {
                        if (RCap)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeR == MembConnectShape.I_Master || _memb.ConnectShapeR == MembConnectShape.L_Master || _memb.ConnectShapeR == MembConnectShape.NotDefined || _memb.ConnectShapeR == MembConnectShape.X_Master || _memb.ConnectShapeR == MembConnectShape.T_MasterParrel)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }


                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                    break;
                case SteelConnectTypeEnum.Fix2:
                    // Same choice as for the left Fix2 end, using _existRightCol, ConnectShapeR
                    // and PinDistanceR.
                    if (!_isIntersectWithCol_R)
                    {
                        if (this._existRightCol)
                        {
                            middlePoints = this.CalcBothPointsFromRightPin(rightPin);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeR == MembConnectShape.I_Master || _memb.ConnectShapeR == MembConnectShape.I_Slave
                                || _memb.ConnectShapeR == MembConnectShape.NotDefined
                                || _memb.ConnectShapeR == MembConnectShape.T_MasterParrel)
                        {
                            middlePoints = this.CalcBothPointsFromRightPin(rightPin * 0.5);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                            middlePoints = this.CalcBothPointsFromRightPin(rightPin);
                            DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                    break;
                case SteelConnectTypeEnum.Pin1:
                    middlePoints = this.CalcBothPointsFromRightPin(rightPin);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);


                    break;
                // Lines at once and twice the pin distance; the points are recomputed at once the
                // distance so the edges end at the nearer line.
                case SteelConnectTypeEnum.Pin2:
                    middlePoints = this.CalcBothPointsFromRightPin(rightPin);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    middlePoints = this.CalcBothPointsFromRightPin(rightPin * 2);
                    DrawLineAsTranslatedCoord(da, middlePoints[0], middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    middlePoints = this.CalcBothPointsFromRightPin(rightPin);
                    DrawLineAsTranslatedCoord(da, leftUpPt, middlePoints[0], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, middlePoints[1], myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);

                    break;
                // ContMemb draws only the two edges, with no end line or pin lines.
                case SteelConnectTypeEnum.ContMemb:
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Pin_Hide:
                default:
                    break;
            }
        }

        /// <summary>
        /// Trims this beam's end at curNodeKey to a column. Pin ends fetch the outline with false,
        /// and other ends fetch it with true. Each edge is handled on its own, starting from its
        /// far corner, and a NULL result keeps the old corner or midpoint. Finally the end segment
        /// is tested against the outline. Any node other than NodeIDL is handled as the right end.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)
        {
            Point2D crossPt;
            Point2D middlePt;
            Point2DList columnPointList = new Point2DList();
            bool isPin = false;

            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                // Recording the column makes a Fix2 end at this side draw the single full-pin line
                // in Draw.
                _existLeftCol = true;
                if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                {
                    col.GetOutLinePointsOnlySteel(false, ref columnPointList);
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref columnPointList);
                }

                // 교차점 찾기
                crossPt = LU;
                middlePt = LUM;
                GetCrossPointWidthColumn(isPin, col.SectionShape, columnPointList, RU, ref crossPt, ref middlePt);
                // The LU setter runs even when crossPt is NULL and the old value is written back,
                // so LU is marked modified in either case.
                LU = crossPt.NULL ? LU : crossPt;
                LUM = middlePt.NULL ? LUM : middlePt;

                crossPt = LD;
                middlePt = LDM;
                GetCrossPointWidthColumn(isPin, col.SectionShape, columnPointList, RD, ref crossPt, ref middlePt);
                LD = crossPt.NULL ? LD : crossPt;
                LDM = middlePt.NULL ? LDM : middlePt;

                // Uses the trimmed corners, so the flag reflects the final end segment that Draw
                // would draw.
                _isIntersectWithCol_L = this.CheckIntersect(LU, LD, columnPointList);
            }
            else
            {
                _existRightCol = true;
                if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                {
                    col.GetOutLinePointsOnlySteel(false, ref columnPointList);
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref columnPointList);
                }

                // 교차점 찾기
                crossPt = RU;
                middlePt = RUM;
                GetCrossPointWidthColumn(isPin, col.SectionShape, columnPointList, LU, ref crossPt, ref middlePt);
                RU = crossPt.NULL ? RU : crossPt;
                RUM = crossPt.NULL ? RUM : middlePt;

                crossPt = RD;
                middlePt = RDM;
                GetCrossPointWidthColumn(isPin, col.SectionShape, columnPointList, LD, ref crossPt, ref middlePt);
                RD = crossPt.NULL ? RD : crossPt;
                RDM = middlePt.NULL ? RDM : middlePt;

                _isIntersectWithCol_R = this.CheckIntersect(RU, RD, columnPointList);
            }
        }

        /// <summary>
        /// True only for the exact codes H, RHB and CHB; string equality here is case-sensitive.
        /// </summary>
        private bool IsHShape(string shape)
        {
            return shape == "H" ||
                   shape == "RHB" ||
                   shape == "CHB";
        }

        /// <summary>
        /// Walks the outline as a closed polygon, joining the last vertex back to index 0. It
        /// returns true at the first outline edge that GetLineIntersectPoint2D reports as crossing
        /// startPt-endPt. An empty list gives false.
        /// </summary>
        private bool CheckIntersect(Point2D startPt, Point2D endPt, Point2DList ptList)
        {
            Point2D dummyPt = new Point2D();
            dummyPt.NULL = true;
            for (int pIndex = 0; pIndex < ptList.Count; pIndex++)
            {
                Point2D sPt = ptList[pIndex];
                Point2D ePt = ptList[(ptList.Count <= pIndex + 1) ? 0 : pIndex + 1];
                if (Geo2D.GetLineIntersectPoint2D(startPt, endPt, sPt, ePt, ref dummyPt))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only neighbours whose MaterialType equals "C" are handled; any other neighbour leaves
        /// both members unchanged.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            if (memb2.MaterialType.Equals("C"))
            {
                CalcInsideJointForConcreteMemb(curNodeKey, beamElemKeyList, isDownward, ref memb2);
            }
        }

        /// <summary>
        /// When the two beams share an end node, one edge of each is ordered so that mp2 and np2
        /// are the corners at the shared node, and CalcInsideJointForConcrete_Sub moves them. Only
        /// this beam's three points are stored back. When the node is not a shared end, the RC
        /// beam's end corners are cut on the edge of this beam on its side instead.
        /// </summary>
        private void CalcInsideJointForConcreteMemb(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            DrawPlanRCHorizontalMemb rcMemb2 = memb2 as DrawPlanRCHorizontalMemb;
            if (rcMemb2 == null) return;

            // compare stays 0 and arrangeLorTleg stays false, so crossing edges take the Sub's
            // equal-height path. If the edges do not cross, the two heights decide which midpoint
            // is set.
            bool arrangeLorTleg = false;
            int thisLNodeKey = _memb.AbstractEntity.NodeIDL;
            int thisRNodeKey = _memb.AbstractEntity.NodeIDR;
            int rcMemb2LNodeKey = rcMemb2.AbstractEntity.NodeIDL;
            int rcMemb2RNodeKey = rcMemb2.AbstractEntity.NodeIDR;

            double thisUmerHeight = this._memb.GetDistance_Up();
            double thisDwnHeight = this._memb.GetDistance_Dn();

            double rcMemb2UmerHeight = rcMemb2.GetDistance_Up();
            double rcMemb2DwnHeight = rcMemb2.GetDistance_Dn();

            Point2D crossPoint = new Point2D();
            crossPoint.NULL = true;
            int compare = 0;

            Point2D mp1, mp2, mp2M, np1, np2, np2M;
            // This beam's right end meets the RC right end: this beam's LD-RD edge is matched with
            // the RC LU-RU edge, and the opposite edges are passed as the secondary lines.
            if (thisRNodeKey == rcMemb2RNodeKey)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = rcMemb2.LU;
                np2 = rcMemb2.RU;
                np2M = rcMemb2.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, thisDwnHeight, rcMemb2UmerHeight,
                                             ref mp1, ref mp2, ref mp2M,
                                             this.LU, this.RU,
                                             ref np1, ref np2, ref np2M,
                                             rcMemb2.LD, rcMemb2.RD);
                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
            }
            else if (thisRNodeKey == rcMemb2LNodeKey)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = rcMemb2.RD;
                np2 = rcMemb2.LD;
                np2M = rcMemb2.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, thisDwnHeight, rcMemb2UmerHeight,
                                             ref mp1, ref mp2, ref mp2M,
                                             this.LU, this.RU,
                                             ref np1, ref np2, ref np2M,
                                             rcMemb2.RU, rcMemb2.LU);
                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
            }
            else if (thisLNodeKey == rcMemb2LNodeKey)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = rcMemb2.RD;
                np2 = rcMemb2.LD;
                np2M = rcMemb2.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, thisDwnHeight, rcMemb2UmerHeight,
                                             ref mp1, ref mp2, ref mp2M,
                                             this.RD, this.LD,
                                             ref np1, ref np2, ref np2M,
                                             rcMemb2.RU, rcMemb2.LU);
                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
            }
            else if (thisLNodeKey == rcMemb2RNodeKey)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = rcMemb2.LU;
                np2 = rcMemb2.RU;
                np2M = rcMemb2.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, thisDwnHeight, rcMemb2UmerHeight,
                                             ref mp1, ref mp2, ref mp2M,
                                             this.RD, this.LD,
                                             ref np1, ref np2, ref np2M,
                                             rcMemb2.LD, rcMemb2.RD);
                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
            }
            else // RC 멤버가 이 멤버 중간에 위치하는 경우
            {
                Point2D intersectPt = new Point2D();
                intersectPt.NULL = true;

                if (rcMemb2.MaterialType == "C")
                {
                    bool isLeft = true;
                    if (curNodeKey == rcMemb2.AbstractEntity.NodeIDR) isLeft = false;
                    // isUp tests the side of the midpoint of the RC edge LU-RU against this axis
                    // and picks this beam's LU-RU or LD-RD line to cut with. isLeft selects which
                    // end of the RC beam is cut.
                    bool isUp = Geo2D.GetLength(_lpt, _rpt, (rcMemb2.LU + rcMemb2.RU) / 2) > 0;
                    Point2D upPt1, upPt2;
                    upPt1 = (isUp) ? this.LU : this.LD;
                    upPt2 = (isUp) ? this.RU : this.RD;
                    // This beam's edge is the first line of the first-line-extended intersection;
                    // an RC corner is replaced only when an intersection is reported.
                    if (Geo2D.GetIntersectPointByExtendedFirstLine(upPt1, upPt2, rcMemb2.LU, rcMemb2.RU, ref intersectPt))
                    {
                        if (isLeft)
                        {
                            rcMemb2.LU = intersectPt;
                        }
                        else
                        {
                            rcMemb2.RU = intersectPt;
                        }
                    }

                    if (Geo2D.GetIntersectPointByExtendedFirstLine(upPt1, upPt2, rcMemb2.LD, rcMemb2.RD, ref intersectPt))
                    {
                        if (isLeft)
                        {
                            rcMemb2.LD = intersectPt;
                        }
                        else
                        {
                            rcMemb2.RD = intersectPt;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// mp1-mp2 and np1-np2 are the two edges, with mp2 and np2 at the shared node; mpD and npD
        /// are the opposite edges, read only when arrangeLorTleg is true. If the extended edges
        /// cross, compare picks which corners move to the crossing, and both midpoints are cleared.
        /// If they do not cross, no corner moves; the side with the larger distance gets a midpoint
        /// copied from the other beam's corner instead.
        /// </summary>
        private void CalcInsideJointForConcrete_Sub(int compare, bool arrangeLorTleg,
                                                    double distM, double distN,
                                                    ref Point2D mp1, ref Point2D mp2, ref Point2D mp2M,
                                                    Point2D mpD1, Point2D mpD2,
                                                    ref Point2D np1, ref Point2D np2, ref Point2D np2M,
                                                    Point2D npD1, Point2D npD2)
        {
            Point2D crossPoint = new Point2D();
            Point2D nullPt = new Point2D();
            nullPt.NULL = true;

            if (Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, np1, np2, ref crossPoint))
            {
                if (compare == 0)
                {
                    // 같은 높이일때
                    mp2 = crossPoint;
                    mp2M = nullPt;

                    np2 = crossPoint;
                    np2M = nullPt;

                }
                else if (compare > 0)
                {
                    np2 = crossPoint;

                    if (arrangeLorTleg)
                    {
                        if (!Geo2D.Is_OnLine2D(mp1, mp2, crossPoint))
                        {
                            // 중간에 위치하지 않고 늘어나는 경우
                            mp2 = crossPoint;
                        }
                        else
                        {
                            // 중간에 위치하는 경우
                            Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, npD1, npD2, ref crossPoint);
                            mp2 = crossPoint;
                        }
                    }
                }
                else
                {
                    mp2 = crossPoint;

                    if (arrangeLorTleg)
                    {
                        if (!Geo2D.Is_OnLine2D(np1, np2, crossPoint))
                        {
                            // 중간에 위치하지 않고 늘어나는 경우
                            np2 = crossPoint;
                        }
                        else
                        {
                            // 중간에 위치하는 경우
                            Geo2D.GetIntersectPointByExtendedBothLine(np1, np2, mpD1, mpD2, ref crossPoint);
                            np2 = crossPoint;
                        }
                    }
                }

                mp2M = nullPt;
                np2M = nullPt;
            }
            else
            {
                // Example: distM 300 and distN 250 set mp2M to a copy of np2. With equal distances
                // and compare 0, neither midpoint is set.
                if (distM > distN || compare > 0)
                {
                    mp2M = new Point2D(np2);
                }
                else if (distM < distN || compare < 0)
                {
                    np2M = new Point2D(mp2);
                }
            }
        }

        /// <summary>
        /// Returns {minX, minY, maxX, maxY} over the four corners only; midpoints are left out even
        /// when set.
        /// </summary>
        public override double[] GetBoundary()
        {
            double[] tempDouble = new double[4];
            tempDouble[0] = Math.Min(Math.Min(LU.x, LD.x), Math.Min(RU.x, RD.x));
            tempDouble[1] = Math.Min(Math.Min(LU.y, LD.y), Math.Min(RU.y, RD.y));
            tempDouble[2] = Math.Max(Math.Max(LU.x, LD.x), Math.Max(RU.x, RD.x));
            tempDouble[3] = Math.Max(Math.Max(LU.y, LD.y), Math.Max(RU.y, RD.y));

            return tempDouble;
        }

        /// <summary>
        /// Rebuilds one end from the axis. 0 resets the left corners and midpoints and clears the
        /// left flags, 1 does the same for the right end, and 3 resets both; any other value,
        /// including 2, does nothing. The widths are the first and last GetSectionWidths entries,
        /// with no Ec added.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            Point2D blankPt = new Point2D(0, 0);
            blankPt.NULL = true;

            double[] sectionWidths;
            bool[] endConnect;
            GetSectionWidths(_memb, out sectionWidths, out endConnect);
            double leftWidth = sectionWidths[0];
            double rightWidth = sectionWidths[sectionWidths.Length - 1];

            switch (position)
            {
                case 0:
                    _pointList[0] = blankPt;
                    _pointList[1] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, leftWidth, true);
                    _pointList[6] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, rightWidth, true);
                    _pointList[7] = blankPt;
                    _modifyLU = false;
                    _modifyLD = false;
                    break;
                case 1:
                    _pointList[2] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, leftWidth, false);
                    _pointList[3] = blankPt;
                    _pointList[4] = blankPt;
                    _pointList[5] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, rightWidth, false);
                    _modifyRU = false;
                    _modifyRD = false;
                    break;
                case 3:
                    _pointList[0] = blankPt;
                    _pointList[1] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, leftWidth, true);
                    _pointList[2] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, leftWidth, false);
                    _pointList[3] = blankPt;
                    _pointList[4] = blankPt;
                    _pointList[5] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, rightWidth, false);
                    _pointList[6] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, rightWidth, true);
                    _pointList[7] = blankPt;
                    _modifyLU = false;
                    _modifyLD = false;
                    _modifyRU = false;
                    _modifyRD = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Lists the four corners in outline order LD, RD, RU, LU, each followed by a space;
        /// midpoints are not included.
        /// </summary>
        internal override string GetPointListString()
        {
            return string.Format("{0} {1} {2} {3} ", LD.ToString(), RD.ToString(), RU.ToString(), LU.ToString());
        }
    }
}
