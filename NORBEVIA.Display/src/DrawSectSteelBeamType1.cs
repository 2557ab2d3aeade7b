/*
 * Builds, trims and draws the two-edge outline of one steel member. The constructor places eight
 * slots in _pointList from the node points, widths and end offsets. CalcInsideJointForSteel then
 * resolves a member pair at a node by choosing master and slave roles and moving the corners LU,
 * LD, RU and RD. Corner writes through the properties raise modify flags, which later trims check
 * before lengthening an edge; InitializeMemberEnd rewrites an end and clears them. Draw runs one
 * chain (left end, DrawInnerLeft, DrawInnerRight, DrawEndRight) through TransCoord, and flags left
 * by the joint pass decide which end lines appear.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using NORBEVIA.MathLib;
using Geo2D = NORBEVIA.MathLib.Geo2D;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Draws one steel member as a two-edge outline. The end corners are trimmed against the
    /// members met at each joint, then end caps and connection marks are drawn.
    /// </summary>
    public class DrawSectSteelBeamType1 : AbsDrawSectSteelBeamType
    {
        #region Field

        /// <summary>
        /// Set only when a corner is assigned through its property. A trim that would lengthen an
        /// edge is then refused, so the first trim at a joint wins over later lengthening ones.
        /// </summary>
        private bool _modifyLU;
        /// <summary>
        /// Counterparts of _modifyLU for the other three edge corners. The four middle points have
        /// no flags, so a middle point can be overwritten by any routine at any time.
        /// InitializeMemberEnd clears the flags of the end it resets. A joint routine that writes
        /// _pointList directly instead of using the properties leaves these flags untouched.
        /// </summary>
        private bool _modifyLD;
        private bool _modifyRU;
        private bool _modifyRD;

        /// <summary>
        /// Set when the joint logic finds the member butting a parallel or same-section member.
        /// Read back through LCap and RCap.
        /// </summary>
        protected bool _lcap;
        protected bool _rcap;
        /// <summary>
        /// Set when the left end line crosses the steel outline of a connected column. The plain
        /// end cap is then not drawn at that end.
        /// </summary>
        protected bool _isIntersectWithCol_L;
        protected bool _isIntersectWithCol_R;

        /// <summary>
        /// Multiplies section widths and end offsets before the outline is built. The three-point
        /// constructor passes 1.
        /// </summary>
        private double _depthScale;
        /// <summary>
        /// Set by the brace slave routine when both edges of that end were cut on the partner's
        /// face, or when a parallel partner butted the end. Draw and DrawEndRight read these fields
        /// for braces only, and a brace end line is drawn only when its field is true.
        /// InitializeMemberEnd clears the field of the end it resets.
        /// </summary>
        private bool _existLeftCap;
        private bool _existRightCap;
        #endregion

        #region Constructor

        /// <summary>
        /// Prepares an empty eight-slot container and a default member. This constructor adds no
        /// points, so the corner properties index an empty list until the full constructor fills
        /// it. _depthScale keeps its default of 0 if this constructor is used alone.
        /// </summary>
        public DrawSectSteelBeamType1(AxisSectDB axisSectDB) : base(axisSectDB)
        {
            // Holds eight corners in this order: LDM, LD, RD, RDM, RUM, RU, LU, LUM. The property
            // indices below depend on this order.
            _pointList = new Point2DList();
            // Replaced by the passed member when the full constructor chains through here. This
            // default instance only matters when the single-argument constructor is used on its
            // own.
            _memb = new DrawSectSteelBeam();
            _lcap = false;
            _rcap = false;
        }

        /// <summary>
        /// Chains with depthScale 1, so the section widths and the EL and ER offsets are used at
        /// their stored size.
        /// </summary>
        public DrawSectSteelBeamType1(AxisSectDB axisSectDB, DrawSectSteelBeam memb, Point2D ptI, Point2D ptJ)
            : this(axisSectDB, memb, ptI, ptJ, 1)
        {

        }

        /// <summary>
        /// ptI becomes the left node point and ptJ the right one, and every later measurement along
        /// the member starts from these two points. The corners computed here are the untrimmed
        /// outline that the joint routines then cut back or extend.
        /// </summary>
        public DrawSectSteelBeamType1(AxisSectDB axisSectDB, DrawSectSteelBeam memb, Point2D ptI, Point2D ptJ, double depthScale)
            : this(axisSectDB)
        {
            _memb = memb;
            _depthScale = depthScale;

            double[] widths;
            bool[] left;
            // widths[0] gives the LD/RD edge offset and the last entry gives the LU/RU edge
            // offset. The array must hold at least one entry.
            GetSectionWidths(_memb, out widths, out left);
            // Example: widths {150, 200} with depthScale 1 give widthL 150 for the lower edge and
            // widthR 200 for the upper edge. A single-entry array gives the same value to both
            // edges.
            double widthL = widths[0] * _depthScale;
            double widthR = widths[widths.Length - 1] * _depthScale;

            // The four middle points start as null points. Draw skips any middle point that is
            // still null.
            Point2D umPt = new Point2D();
            umPt.NULL = true;

            // Example: EL = 50 with depthScale 2 moves the left-end edge points by 100 from the
            // member line.
            double endLOffset = _memb.AbstractEntity.EL * _depthScale;
            // The right-end offset is scaled in the same way as the left. Both offsets are added
            // to the width at their own end only, so different EL and ER values can tilt the
            // edges.
            double endROffset = _memb.AbstractEntity.ER * _depthScale;

            // if Column and Web Direction is X-Axis then exchange rank
            if (EntityKindFinder.IsColumn(_memb.AbstractEntity.Kind)
                && ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == HzEntityNameLocation.DOWN_RIGHT)
            {
                endLOffset = -endROffset;
                endROffset = -endROffset;
            }

            // Filled in _pointList order: LDM, LD, RD, RDM, RUM, RU, LU, LUM.
            _pointList.Add(umPt);
            // The edge points are offset perpendicular to the member line at each end, with the
            // end offset added to the width.
            _pointList.Add(MathLib.Geo2DOperations.GetVerticalPoint(ptI, ptJ, widthL + endLOffset, true));
            // LD and RD are both offset by widthL, so together they form the lower edge. The right
            // point is measured from ptJ back toward ptI with the side flag false, mirroring the
            // left call, which measures from ptI with true.
            _pointList.Add(MathLib.Geo2DOperations.GetVerticalPoint(ptJ, ptI, widthL + endROffset, false));
            // The same null point is added for RDM and RUM. A later assignment through a
            // middle-point property replaces the slot, so the null marker stays only on slots that
            // no joint routine touched.
            _pointList.Add(umPt);
            _pointList.Add(umPt);

            // The upper edge uses widthR at both ends, and it is added right end first so that the
            // list keeps the fixed slot order that the properties index.
            _pointList.Add(MathLib.Geo2DOperations.GetVerticalPoint(ptJ, ptI, widthR + endROffset, false));
            _pointList.Add(MathLib.Geo2DOperations.GetVerticalPoint(ptI, ptJ, widthR + endLOffset, true));
            _pointList.Add(umPt);

            // These keep the untrimmed node points. The joint routines use them for parallel
            // tests, angles and distance checks, and the Fix marks in Draw are measured from them,
            // so they must not be moved when corners are trimmed.
            _lpt = ptI;
            _rpt = ptJ;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Inside this class, LCap and RCap are only ever set to true. InitializeMemberEnd does not
        /// reset them, so a cap raised by one joint pass stays raised across end resets.
        /// </summary>
        public bool LCap { get { return _lcap; } set { _lcap = value; } }

        public bool RCap { get { return _rcap; } set { _rcap = value; } }

        /// <summary>
        /// The middle points are set without raising a modify flag, so they never block later
        /// trims.
        /// </summary>
        public Point2D LDM { get { return _pointList[0]; } set { _pointList[0] = value; } }

        /// <summary>
        /// Assigning a corner here raises its modify flag. InitializeMemberEnd writes the list
        /// directly and clears the flags.
        /// </summary>
        public Point2D LD { get { return _pointList[1]; } set { _pointList[1] = value; _modifyLD = true; } }

        /// <summary>
        /// Same flag rule as LD: assigning RD through this property marks it as modified, even when
        /// the new value equals the old one.
        /// </summary>
        public Point2D RD { get { return _pointList[2]; } set { _pointList[2] = value; _modifyRD = true; } }

        /// <summary>
        /// RDM and RUM are written by the brace and column routines and joined to RD and RU by Draw
        /// when the right end type is Fix1 or Fix2.
        /// </summary>
        public Point2D RDM { get { return _pointList[3]; } set { _pointList[3] = value; } }

        public Point2D RUM { get { return _pointList[4]; } set { _pointList[4] = value; } }

        public Point2D RU { get { return _pointList[5]; } set { _pointList[5] = value; _modifyRU = true; } }

        public Point2D LU { get { return _pointList[6]; } set { _pointList[6] = value; _modifyLU = true; } }

        public Point2D LUM { get { return _pointList[7]; } set { _pointList[7] = value; } }

        #endregion

        #region CalcBoth2Points
        /// <summary>
        /// Read-only views of the modify flags. The trim routines test them before letting a cut
        /// move a corner farther from the opposite end, and other members can query them too.
        /// </summary>
        public bool ModifyLU
        {
            get { return _modifyLU; }
        }

        public bool ModifyLD
        {
            get { return _modifyLD; }
        }

        public bool ModifyRU
        {
            get { return _modifyRU; }
        }

        public bool ModifyRD
        {
            get { return _modifyRD; }
        }

        /// <summary>
        /// Returns the upper and lower edge points square to the member line, measured dist from
        /// the left node point along the centre line. When the left end cap is excluded, the
        /// current LU and LD corners are returned unchanged.
        /// </summary>
        public Point2D[] CalcBothPointsFromLeftFix(double dist)
        {
            var pts = new Point2D[2];
            // With the left cap excluded, the corners themselves are returned. A caller then draws
            // the mark on the current end line instead of inside the member.
            if (!_memb.ExceptLeftEndCap)
            {
                // Example: with _lpt (0,0), _rpt (1000,0) and dist 200, pt is (200,0). Projecting
                // it onto the upper and lower edges gives a mark square to the member 200 from the
                // node, whatever the end corners look like.
                var pt = Geo2D.GetMovePointInLine(_lpt, _rpt, dist);
                pts[0] = Geo2D.GetProjectedPoint(LU, RU, pt);
                pts[1] = Geo2D.GetProjectedPoint(LD, RD, pt);
            }
            else
            {
                // The corners are returned as they stand, so the points include any trim or
                // squaring done by the joint pass.
                pts[0] = LU;
                pts[1] = LD;
            }
            return pts;
        }

        /// <summary>
        /// Unlike the Fix variant, this measures dist along each edge from its own left corner. A
        /// skewed end cut therefore stays skewed.
        /// </summary>
        public Point2D[] CalcBothPointsFromLeftPin(double dist)
        {
            var pts = new Point2D[2];

            // Example: on a skewed end where LU sits 30 to the left of LD, dist 100 moves both
            // corners 100 along their own edges. The two points stay 30 apart along the member, so
            // the mark keeps the slope of the end cut.
            pts[0] = Geo2D.GetMovePointInLine(LU, RU, dist);
            pts[1] = Geo2D.GetMovePointInLine(LD, RD, dist);
            return pts;
        }

        /// <summary>
        /// Mirror of CalcBothPointsFromLeftFix, measured from the right node point toward the left.
        /// </summary>
        public Point2D[] CalcBothPointsFromRightFix(double dist)
        {
            var pts = new Point2D[2];
            // Unlike the pin variant, this respects ExceptRightEndCap and falls back to the right
            // corners when the cap is excluded.
            if (!_memb.ExceptRightEndCap)
            {
                // Moves from _rpt toward _lpt, so a positive dist steps inward from the right
                // node. The projections then carry that position onto both edges.
                var pt = Geo2D.GetMovePointInLine(_rpt, _lpt, dist);
                pts[0] = Geo2D.GetProjectedPoint(RU, LU, pt);
                pts[1] = Geo2D.GetProjectedPoint(RD, LD, pt);
            }
            else
            {
                pts[0] = RU;
                pts[1] = RD;
            }
            return pts;
        }

        /// <summary>
        /// Measures dist along each edge from the right corners, keeping the shape of the end cut.
        /// </summary>
        public Point2D[] CalcBothPointsFromRightPin(double dist)
        {
            var pts = new Point2D[2];
            // Each edge is walked from its right corner toward its left corner. Example: dist 100
            // places both points 100 in from RU and RD, keeping any skew of the right end.
            pts[0] = Geo2D.GetMovePointInLine(RU, LU, dist);
            pts[1] = Geo2D.GetMovePointInLine(RD, LD, dist);
            return pts;
        }

        /// <summary>
        /// Measures from the right node point for the tier marks at the right end. The extra _rpt
        /// argument is passed through to Geo2D unchanged.
        /// </summary>
        public Point2D[] CalcBothPointsFromRightEnd(double dist)
        {
            var pts = new Point2D[2];

            // Measured from the right node point toward the left node point, with no
            // ExceptRightEndCap fallback. This differs from CalcBothPointsFromRightFix, which
            // returns the corners when the right cap is excluded.
            var pt = Geo2D.GetMovePointInLine(_rpt, _lpt, _rpt, dist);
            // Projection onto RU–LU and RD–LD lets the mark reach both edges even when the right
            // corners were trimmed unevenly.
            pts[0] = Geo2D.GetProjectedPoint(RU, LU, pt);
            pts[1] = Geo2D.GetProjectedPoint(RD, LD, pt);
            return pts;
        }

        #endregion

        /// <summary>
        /// Every drawn coordinate goes through TransCoord per axis. Index 0 is x and index 1 is y.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            // Each endpoint coordinate is mapped with the matching axis entries of myP, scale and
            // addVal, so all three arrays need at least two entries. Start and end are mapped
            // independently, with no clipping.
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]),
                lineType, lineTypeScale);
        }

        /// <summary>
        /// Maps model space to drawing space. Example: val 1500, myP 1000, scale 0.01, addVal 50
        /// gives (500 * 0.01) + 50 = 55.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return (val - myP) * scale + addVal;
        }

        /// <summary>
        /// Writes a label at one end of the upper or lower edge. The position goes through
        /// TransCoord, and the rotation follows the upper edge.
        /// </summary>
        protected void DrawText(VCadDrawTool DA, string text, bool isLeft, double[] myP, double[] scale, double[] addVal)
        {
            // The text angle follows the upper edge from LU to RU, converted from radians to
            // degrees.
            var vec = new Point2D(RU.x - LU.x, RU.y - LU.y);
            var angle = Geo2D.GetAngle(vec) * 180.0 / Math.PI;

            Point2D pt;
            // isLeft selects the upper-left corner; otherwise the lower-right corner anchors the
            // text, so a label sits at opposite corners for the two ends.
            if (isLeft)
            {
                pt = LU;
            }
            else
            {
                pt = RD;
            }

            // Only the anchor point is transformed. The height of 50 and the other trailing
            // arguments are literals and are not multiplied by scale.
            DA.DrawText(text, TransCoord(pt.x, myP[0], scale[0], addVal[0]), TransCoord(pt.y, myP[1], scale[1], addVal[1]), "", 50.0, angle, 32, 1.0);
        }

        /// <summary>
        /// Uses the left end type when the node is the left node. Otherwise it uses the right end
        /// type, and only if the node really is the right node. A node at neither end gives false.
        /// </summary>
        public override bool IsPinConnection(int curNodeKey)
        {
            // Only Pin1 and Pin2 count as pinned; Pin_Hide and the fixed types return false. The
            // left end is checked first, so a member with both ends on the node reports its left
            // end type.
            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                return _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2
                    || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1;
            }
            else
            {
                return _memb.AbstractEntity.NodeIDR == curNodeKey
                    && (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2
                    || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1);
            }
        }

        /// <summary>
        /// Reports whether this member's connect shape at that end is one of the five master shapes
        /// listed below. None is not among them, unlike the list used by the private Equal routine.
        /// </summary>
        public override bool IsMasterConnectShape(int curNodeKey)
        {
            bool isMaster = false;
            // Any node that is not the left node falls back to the right connect shape.
            MembConnectShape myShape = _memb.AbstractEntity.NodeIDL == curNodeKey
                 ? _memb.ConnectShapeL : _memb.ConnectShapeR;

            // The switch has no default branch, so every shape not listed counts as non-master.
            switch (myShape)
            {
                case MembConnectShape.T_Master:
                case MembConnectShape.T_MasterParrel:
                case MembConnectShape.L_Master:
                case MembConnectShape.I_Master:
                case MembConnectShape.X_Master:
                    isMaster = true;
                    break;
            };
            return isMaster;
        }

        /// <summary>
        /// Dispatches on DrawingType. Any value other than 1 is cast to Type2, so the SteelBeam
        /// instance must match the stated type.
        /// </summary>
        public override void CalcInsideJointForSteel_Equal(int curNodeKey, DrawSectSteelBeam m2)
        {
            if (m2.DrawingType == 1)
            {
                DrawSectSteelBeamType1 m1 = (DrawSectSteelBeamType1)m2.SteelBeam;
                CalcInsideJointForSteel_Equal(curNodeKey, m1);
            }
            else
            {
                DrawSectSteelBeamType2 m1 = (DrawSectSteelBeamType2)m2.SteelBeam;
                CalcInsideJointForSteel_Equal(curNodeKey, m1);
            }
        }

        /// <summary>
        /// Handles joints where neither member clearly dominates. The connect shapes decide which
        /// member is master and which is slave.
        /// </summary>
        private void CalcInsideJointForSteel_Equal(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            MembConnectShape myShape = MembConnectShape.I_Master;

            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                myShape = _memb.ConnectShapeL;
            }
            else
            {
                myShape = _memb.ConnectShapeR;
            }

            // This member's shape makes it master, so the other member is trimmed first and this
            // one is fitted second.
            if (myShape == MembConnectShape.I_Master
                || myShape == MembConnectShape.L_Master
                || myShape == MembConnectShape.None
                || myShape == MembConnectShape.X_Master
                || myShape == MembConnectShape.T_MasterParrel)
            {
                // The slave trim of m2 runs before this member's master fit. CalcNewLeftPoints and
                // CalcNewRightPoints read m2's corners, so they see the already-trimmed slave.
                // Note that None counts as a master shape in this test, unlike
                // IsMasterConnectShape.
                m2.CalcInsideJointForSteel_Slave(curNodeKey, this);

                CalcInsideJointForSteel_Master(curNodeKey, m2);
            }
            else
            {
                // Otherwise the other member's shape is checked. If neither shape qualifies, no
                // master/slave trimming happens here.
                if (m2._memb.AbstractEntity.NodeIDL == curNodeKey)
                {
                    myShape = m2._memb.ConnectShapeL;
                }
                else
                {
                    myShape = m2._memb.ConnectShapeR;
                }

                if (myShape == MembConnectShape.I_Master
                    || myShape == MembConnectShape.L_Master
                    || myShape == MembConnectShape.None
                    || myShape == MembConnectShape.X_Master
                    || myShape == MembConnectShape.T_MasterParrel)
                {
                    // Roles swap: this member is cut as slave against m2, and m2 is then fitted as
                    // master against the result.
                    this.CalcInsideJointForSteel_Slave(curNodeKey, m2);
                    m2.CalcInsideJointForSteel_Master(curNodeKey, this);
                }
            }

            // Parallel here means the extended centre lines never meet.
            bool isParallel = IsParallel(m2);

            // These rules run after any master or slave trimming above, so they can move corners
            // that were just set in this call. The parallel test compares the untrimmed centre
            // lines, not the trimmed corners.
            if (!isParallel)
            {
                // A column whose left node is this joint is trimmed as slave when a steel or SRC
                // member lies parallel to it at the node.
                if (_memb.IsColumnMember() && _memb.AbstractEntity.NodeIDL == curNodeKey)
                {
                    bool exstColBeam = false;
                    // Indexed directly, without the Contains check used by the master routine, so
                    // this path assumes the node has an entry in NodeHorzMemb.
                    T_Key_List nodeHzList = _axisSectDB.NodeHorzMemb[curNodeKey];

                    foreach (int eachHzKey in nodeHzList)
                    {
                        AxisSectHzEntity eachHz = new AxisSectHzEntity();
                        _axisSectDB.GetHorzMember(eachHzKey, ref eachHz);
                        // Members are read fresh from the database by key. Only members other than
                        // this one whose node line runs along this member's centre line are
                        // considered.
                        if (eachHz.MemberKey != _memb.MemberKey
                            && IsParallel(eachHz.NodeIDL, eachHz.NodeIDR)
                            && _memb.IsColumnMember())
                        {
                            Material mat = null;
                            DBManager.Instance.GetMaterial(eachHz.MatID, ref mat);
                            // Only steel ("S") and composite ("SRC") materials count as a
                            // continuing column. The lookup is expected to fill mat.
                            if (mat.Type == "S" || mat.Type == "SRC")
                            {
                                // One steel or composite parallel member is enough, so the scan
                                // stops at the first match.
                                exstColBeam = true;
                                break;
                            }
                        }
                    }
                    if (exstColBeam)
                    {
                        // As slave, this column is cut against m2. The return skips the cap and
                        // tier rules below, so no cap flag is raised on this path.
                        CalcInsideJointForSteel_Slave(curNodeKey, m2);
                        return;
                    }
                }
                else
                {
                    // Brace to brace: each brace with a pinned end at this node is trimmed against
                    // the other.
                    if (Const.IsBrace(_memb.MemberKey) && Const.IsBrace(m2._memb.MemberKey))
                    {
                        // && binds tighter than ||, so the test reads: joint at the left node with
                        // a pinned left end, or joint at the right node with a pinned right end.
                        // Only Pin1 and Pin2 count as pinned.
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL
                            && (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                            || curNodeKey == _memb.AbstractEntity.NodeIDR
                            && (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2))
                        {
                            CalcInsideJointForSteel_Slave_Brace(curNodeKey, m2);
                        }
                        // The same test on m2. When both braces are pinned at this node, both are
                        // trimmed, each against the other's current corners, this member first.
                        if (curNodeKey == m2._memb.AbstractEntity.NodeIDL
                            && (m2._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || m2._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                            || curNodeKey == m2._memb.AbstractEntity.NodeIDR
                            && (m2._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || m2._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2))
                        {
                            m2.CalcInsideJointForSteel_Slave_Brace(curNodeKey, this);
                        }
                    }
                    else if (Const.IsBrace(_memb.MemberKey) && IsGirder(m2._memb.AbstractEntity.Kind))
                    {
                        // Brace meeting a girder at an angle: only the brace is trimmed. The
                        // girder keeps its corners from the master and slave step above.
                        CalcInsideJointForSteel_Slave_Brace(curNodeKey, m2);
                    }
                    else if (Const.IsBrace(m2._memb.MemberKey) && IsGirder(_memb.AbstractEntity.Kind))
                    {
                        m2.CalcInsideJointForSteel_Slave_Brace(curNodeKey, this);
                    }

                    // A non-brace member meeting at an angle gets an end cap flag at this node.
                    if (!Const.IsBrace(_memb.MemberKey))
                    {
                        // A member whose two ends both lie on this node raises both flags. Braces
                        // are excluded and get their cap state from _existLeftCap and
                        // _existRightCap instead.
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LCap = true;
                        }
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RCap = true;
                        }
                    }

                    // Each non-parallel pair that does not reach the column branch above ends
                    // here, so the parallel-column logic below is never reached for it.
                    return;
                }
            }
            else
            {
                // The original comment, in Korean, says reinforced-concrete columns are not drawn.
                if (_memb.IsColumnMember() && m2._memb.IsColumnMember())  // 철근 콘크리트의 기둥은 그리지 않는다.
                {
                    // The material of m2 is looked up by ID. The lookup is expected to fill mat
                    // before its Type is read.
                    Material mat = null;
                    DBManager.Instance.GetMaterial(m2._memb.AbstractEntity.MatID, ref mat);
                    if (mat.Type == "S" || mat.Type == "SRC")
                    {
                        // A cap is drawn only where two steel columns of the same section continue
                        // in line.
                        if (_memb.AbstractEntity.SecID == m2._memb.AbstractEntity.SecID)
                        {
                            // The left node is checked first. A column whose two ends share one
                            // node only gets LCap.
                            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                LCap = true;
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                RCap = true;
                            }
                        }
                    }

                    // Compares the summed y of the end points, so a larger total means the other
                    // column sits higher.
                    bool isMyLeft = m2._lpt.y + m2._rpt.y > _lpt.y + _rpt.y;

                    bool isTopPosition = _memb.IsTopPosition(true);
                    // The tier check uses the upper end when this column is top-positioned and the
                    // lower end otherwise.
                    bool isUpperExstendedTier = isTopPosition && _memb.IsExstendedColumnTier(true);
                    isUpperExstendedTier |= !isTopPosition && _memb.IsExstendedColumnTier(false);

                    // isMyLeft true means m2 sits higher, so this is the lower column of the
                    // in-line pair. Only that lower column, on an extended tier, copies the tier
                    // settings from the upper one.
                    if (isMyLeft)
                    {
                        if (isUpperExstendedTier)
                        {
                            // Stores the distance and connection used later by
                            // DrawTierColumnMemberRight. No corner moves here.
                            GetBothPointsForLowerPart(curNodeKey, m2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the other column's inner segment distance and connection at this node into the
        /// tier settings. DrawTierColumnMemberRight later uses them.
        /// </summary>
        private void GetBothPointsForLowerPart(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            // The values come from m2's end that lies on this node. Its left segment data is used
            // at its left node, and its right segment data otherwise.
            if (m2._memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                _memb.TierDistance = m2._memb.LeftSegDistance;
                _memb.ConnectTypeTier = m2._memb.ConnectTypeInnL;
            }
            else
            {
                _memb.TierDistance = m2._memb.RightSegDistance;
                _memb.ConnectTypeTier = m2._memb.ConnectTypeInnR;
            }
        }

        /// <summary>
        /// Type2 partner: a column beats a non-column. Between two columns or two non-columns, the
        /// deeper section beats the shallower one, and the shallower member is trimmed. Equal
        /// depths trim this member.
        /// </summary>
        private void CalcInsideJointForSteel_Equal(int curNodeKey, DrawSectSteelBeamType2 m2)
        {
            var kind1 = _memb.AbstractEntity.Kind;
            var kind2 = m2.Member.AbstractEntity.Kind;
            bool isParallel = IsParallel(m2);
            // Depth is the section's largest width from GetSectionDepth. It is compared only when
            // both members are columns or both are non-columns.
            double m1SectDepth = GetSectionDepth(_memb.AbstractEntity.SecID);
            double m2SectDepth = GetSectionDepth(m2.Member.AbstractEntity.SecID);

            if (!isParallel)
            {
                // A column against a non-column: the non-column Type2 partner is cut against this
                // member, and this member keeps its corners.
                if (_memb.IsColumnMember() && !m2.Member.IsColumnMember())
                {
                    m2.CalcInsideJointForSteel_Slave(curNodeKey, this);
                }
                else if (!_memb.IsColumnMember() && m2.Member.IsColumnMember())
                {
                    CalcInsideJointForSteel_Slave(curNodeKey, m2);
                }
                else
                {
                    // Example: depths 400 and 300 make m2 the slave; 300 against 400, or 300
                    // against 300, make this member the slave. Ties therefore cut this member.
                    if (m1SectDepth > m2SectDepth)
                    {
                        m2.CalcInsideJointForSteel_Slave(curNodeKey, this);
                    }
                    else
                    {
                        CalcInsideJointForSteel_Slave(curNodeKey, m2);
                    }
                }
            }
            else
            {
                // A parallel Type2 partner only caps this end. Any node that is not the left node
                // caps the right end.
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
        /// Only Type1 partners take part in master trimming. A Type2 partner is ignored.
        /// </summary>
        public override void CalcInsideJointForSteel_Master(int curNodeKey, DrawSectSteelBeam m2)
        {
            if (m2.DrawingType == 1)
            {
                DrawSectSteelBeamType1 m1 = (DrawSectSteelBeamType1)m2.SteelBeam;
                CalcInsideJointForSteel_Master(curNodeKey, m1);
            }
        }

        /// <summary>
        /// Fits this member's end, as master, to the faces of m2. Two columns never trim each other
        /// here.
        /// </summary>
        private void CalcInsideJointForSteel_Master(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            // Two columns return here without any fit. The column slave routine handles such pairs
            // by key order instead.
            bool isMyColumn = _memb.IsColumnMember();
            bool isYourColumn = m2._memb.IsColumnMember();
            if (isMyColumn && isYourColumn)
            {
                return;
            }

            // NodeHorzMemb must contain the node, because IsParallel below indexes it directly.
            if (!_axisSectDB.NodeHorzMemb.Contains(curNodeKey))
            {
                return;
            }

            bool isParallel = false;
            bool isContColum = false;
            // Scans every member listed at the node, not just m2, for one lying along this
            // member's centre line. Both flags start false and can only be raised by the scan.
            IsParallel(curNodeKey, m2, ref isParallel, ref isContColum);

            // Trims when nothing at the node runs parallel, or when a different column continues
            // through the node.
            if (!isParallel || isContColum)
            {
                // maxB is simply m2. otherCLPt is m2's node point at the end away from this joint,
                // and it becomes the third point of the angle test for columns.
                DrawSectSteelBeamType1 maxB = m2;
                Point2D otherCLPt = curNodeKey == maxB._memb.AbstractEntity.NodeIDL ? maxB._rpt : maxB._lpt;
                Point2D pt1, pt2;
                // pt1 and pt2 are probe points 10 units in along m2's upper and lower edges from
                // its end at this node.
                GetMovedPoints(curNodeKey, maxB, out pt1, out pt2);

                // IsUp comes back true when the lower edge was trimmed, leaving the upper edge to
                // be finished by the angle rule.
                bool IsUp = false;

                // The left and right branches are mirrors. A member with both ends on this node is
                // handled by the left branch only.
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                {
                    Point2D otherPt2;

                    // Moves one left corner onto m2's chosen edge and returns the cross point of
                    // the other edge, which the angle step may use.
                    otherPt2 = CalcNewLeftPoints(maxB, ref pt1, ref pt2, ref IsUp);

                    // For columns, the angle step finishes the other corner, either squaring it or
                    // moving it to the returned cross point. For other members the call has no
                    // effect.
                    CalcLeftEndCapByAngle(IsUp, ref otherCLPt, ref otherPt2);

                    // At the master end, a haunched fix is drawn as a plain fix and a PinR as
                    // PinH.
                    if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                    {
                        _memb.ConnectTypeEndL = SteelConnectTypeEnum.Fix1;
                    }
                    else if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                    {
                        _memb.ConnectTypeEndL = SteelConnectTypeEnum.Pin1;
                    }

                    // A girder with no fixed steel column at the node is squared off. The corner
                    // nearer the far end is projected across onto the other edge.
                    if (_memb.IsGirderMember() && ExistFixedConnectedColumn(curNodeKey) == false)
                    {
                        // Example: LU 5000 from _rpt and LD 4900 moves LD to the foot of LU on the
                        // lower edge, so both edges reach the farther corner. Both branches assign
                        // through the properties and raise a modify flag.
                        if (Geo2D.GetDistance(_rpt, LU) > Geo2D.GetDistance(_rpt, LD))
                        {
                            LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                        }
                        else
                        {
                            LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                        }
                    }
                }
                else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                {
                    Point2D otherPt2;

                    // Mirror of the left case: probe distances are taken to LU, and the lengthen
                    // checks are measured from _lpt.
                    otherPt2 = CalcNewRightPoints(maxB, ref pt1, ref pt2, ref IsUp);

                    // Columns only, as on the left. The angle is measured at _rpt between _lpt and
                    // m2's far node point.
                    CalcRightEndCapByAngle(IsUp, ref otherCLPt, ref otherPt2);


                    // The conversion writes the stored end type on _memb. Draw and DrawEndRight
                    // later read the converted value, not the value the member had before the
                    // joint pass.
                    if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                    {
                        _memb.ConnectTypeEndR = SteelConnectTypeEnum.Fix1;
                    }
                    else if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                    {
                        _memb.ConnectTypeEndR = SteelConnectTypeEnum.Pin1;
                    }

                    if (_memb.IsGirderMember() && ExistFixedConnectedColumn(curNodeKey) == false)
                    {
                        // As on the left, the corner farther from the opposite node stays, and the
                        // other corner is projected across onto its own edge to square the end.
                        if (Geo2D.GetDistance(_lpt, RU) > Geo2D.GetDistance(_lpt, RD))
                        {
                            RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                        }
                        else
                        {
                            RU = Geo2D.GetProjectedPoint(LU, RU, RD);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch rule as the Equal overload: DrawingType 1 means Type1, and anything else
        /// is cast to Type2.
        /// </summary>
        public override void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeam m2)
        {
            // m2.SteelBeam must be an instance of the type that DrawingType names, or the cast
            // fails.
            if (m2.DrawingType == 1)
            {
                DrawSectSteelBeamType1 m1 = (DrawSectSteelBeamType1)m2.SteelBeam;
                CalcInsideJointForSteel_Slave(curNodeKey, m1);
            }
            else
            {
                DrawSectSteelBeamType2 m1 = (DrawSectSteelBeamType2)m2.SteelBeam;
                CalcInsideJointForSteel_Slave(curNodeKey, m1);
            }
        }

        /// <summary>
        /// Column against column uses the column rules. A brace (judged by this member's kind) uses
        /// the brace rules, and everything else uses the beam rules.
        /// </summary>
        private void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            // Two columns go to the key-ordered column rules. Otherwise the kind of this member
            // alone selects the beam or brace rules, whatever m2 is.
            if (_memb.IsColumnMember() && m2._memb.IsColumnMember())
            {
                CalcInsideJointForSteel_Slave_Column(curNodeKey, m2);
            }
            else if (!EntityKindFinder.IsBrace(_memb.AbstractEntity.Kind))
            {
                CalcInsideJointForSteel_Slave_Beam(curNodeKey, m2);
            }
            else
            {
                CalcInsideJointForSteel_Slave_Brace(curNodeKey, m2);
            }
        }

        /// <summary>
        /// Cuts both edges at the extended centre line of the Type2 partner (LPt to RPt). An edge
        /// that does not meet that line keeps its corner.
        /// </summary>
        private void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeamType2 m2)
        {
            Point2D crossPoint = new Point2D();
            bool isIntersect = false;

            // The upper edge is cut first, then the lower. Each corner moves only when its own
            // intersection succeeds, so one edge can be cut while the other keeps its corner.
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                // The cut line is m2's centre line LPt–RPt rather than one of its faces, so this
                // end stops on m2's axis. These assignments use the properties and raise modify
                // flags without any lengthen check.
                isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LU, RU, ref crossPoint);
                if (isIntersect)
                {
                    if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                    {
                        LU = crossPoint;
                    }
                    else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                    {
                        RU = crossPoint;
                    }
                }
                isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LD, RD, ref crossPoint);
                if (isIntersect)
                {
                    if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                    {
                        LD = crossPoint;
                    }
                    else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                    {
                        RD = crossPoint;
                    }
                }
            }
            else
            {
                // Right-node version: the same axis cuts, with RU and RD as the corners that move.
                isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LU, RU, ref crossPoint);
                if (isIntersect)
                {
                    if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                    {
                        RU = crossPoint;
                    }
                    else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                    {
                        LU = crossPoint;
                    }
                }
                isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, LD, RD, ref crossPoint);
                if (isIntersect)
                {
                    if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                    {
                        RD = crossPoint;
                    }
                    else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                    {
                        LD = crossPoint;
                    }
                }
            }
        }

        /// <summary>
        /// Between two columns, only the one whose key is not smaller than the other's is trimmed.
        /// This stops both from being cut against each other.
        /// </summary>
        private void CalcInsideJointForSteel_Slave_Column(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            // Example: with member keys 12 and 15, member 12 returns here when m2 is 15, while
            // member 15 with m2 = 12 is cut. The pair is therefore trimmed once, on the larger
            // key.
            bool isMyColumn = _memb.IsColumnMember();
            bool isYourColumn = m2._memb.IsColumnMember();
            if (isMyColumn && isYourColumn)
            {
                if (m2._memb.MemberKey > _memb.MemberKey)
                {
                    return;
                }
            }

            // crossPoint is reused for both edges, so each result must be applied before the next
            // intersection call.
            Point2D crossPoint = new Point2D();
            bool isIntersect = false;
            // The parallel result chooses between butting the end on m2's end line and cutting it
            // on m2's end line at an angle. Both use m2's current corners, so trims already made
            // on m2 carry through.
            bool isParallel = IsParallel(m2);
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                if (!isParallel)
                {
                    // When the joint is m2's left node, m2's left end line LU–LD is the cut line,
                    // extended both ways.
                    if (curNodeKey == m2._memb.AbstractEntity.NodeIDL)
                    {
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.LD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            // When the current edge is shorter than the edge to the cross point,
                            // applying it would lengthen the member. That is allowed only while
                            // the corner is unmodified. Shortening always applies.
                            if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                            {
                                if (!ModifyLU)
                                {
                                    LU = crossPoint;
                                }
                            }
                            else
                            {
                                LU = crossPoint;
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.LD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            // Example: LD–RD is 3000 and the cross point lies 3200 from RD, so
                            // applying it would lengthen the edge by 200 and happens only while
                            // ModifyLD is false. A cross point 2800 from RD is applied either way.
                            if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                            {
                                if (!ModifyLD)
                                {
                                    LD = crossPoint;
                                }
                            }
                            else
                            {
                                LD = crossPoint;
                            }
                        }
                    }
                    else if (curNodeKey == m2._memb.AbstractEntity.NodeIDR)
                    {
                        // When the joint is m2's right node, the cut line is m2's right end line
                        // RU–RD.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.RD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                            {
                                if (!ModifyLU)
                                {
                                    LU = crossPoint;
                                }
                            }
                            else
                            {
                                LU = crossPoint;
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.RD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                            {
                                if (!ModifyLD)
                                {
                                    LD = crossPoint;
                                }
                            }
                            else
                            {
                                LD = crossPoint;
                            }
                        }
                    }
                }
                else
                {
                    // For an in-line pair at this member's left node, the end is cut on the other
                    // member's right end line, and the left cap is set.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        LU = crossPoint;
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        LD = crossPoint;
                    }
                    // The cap flag is raised even when neither cut found an intersection.
                    LCap = true;
                }
            }
            else
            {
                // Right node of this member: the cuts move RU and RD, and the lengthen test
                // measures from LU and LD.
                if (!isParallel)
                {
                    if (curNodeKey == m2._memb.AbstractEntity.NodeIDL)
                    {
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.LD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            // Mirror of the left test: a cut that would put RU farther from LU
                            // than it already is counts as lengthening, and it is refused once RU
                            // has been modified.
                            if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                            {
                                if (!ModifyRU)
                                {
                                    RU = crossPoint;
                                }
                            }
                            else
                            {
                                RU = crossPoint;
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.LD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                            {
                                if (!ModifyRD)
                                {
                                    RD = crossPoint;
                                }
                            }
                            else
                            {
                                RD = crossPoint;
                            }
                        }
                    }
                    else if (curNodeKey == m2._memb.AbstractEntity.NodeIDR)
                    {
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.RD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                            {
                                if (!ModifyRU)
                                {
                                    RU = crossPoint;
                                }
                            }
                            else
                            {
                                RU = crossPoint;
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.RU, m2.RD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                            {
                                if (!ModifyRD)
                                {
                                    RD = crossPoint;
                                }
                            }
                            else
                            {
                                RD = crossPoint;
                            }
                        }
                    }
                }
                else
                {
                    // For an in-line pair at the right node, the cut is on the other member's left
                    // end line.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        RU = crossPoint;
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        RD = crossPoint;
                    }
                    // Raised whether or not the two cuts succeeded, as on the left.
                    RCap = true;
                }
            }
        }

        /// <summary>
        /// Trims a beam end to the face of m2 that lies toward this member. The face is chosen by
        /// which of m2's edges is nearer this member's far corner.
        /// </summary>
        private void CalcInsideJointForSteel_Slave_Beam(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            Point2D pt1, pt2;
            // The probe points come from m2's corners as they stand, so trims already applied to
            // m2 shift them and can change which face is picked.
            GetMovedPoints(curNodeKey, m2, out pt1, out pt2);

            Point2D crossPoint = new Point2D();
            bool isIntersect = false;
            // Parallel is judged on the untrimmed centre lines of the two members.
            bool isParallel = IsParallel(m2);
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                if (!isParallel)
                {
                    // pt1 and pt2 lie 10 units in along m2's upper and lower edges. The nearer one
                    // to RU marks the face this end runs into.
                    if (Geo2D.GetDistance(pt1, RU) < Geo2D.GetDistance(pt2, RU))
                    {
                        // m2's upper edge LU–RU is the face in this branch. Both of this member's
                        // edges are cut on it, with the lengthen rule applied per corner.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            // The node is known to be the left node here, so only the first branch
                            // can run. The right branch mirrors it for shared layout.
                            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                                {
                                    if (!ModifyLU)
                                    {
                                        LU = crossPoint;
                                    }
                                }
                                else
                                {
                                    LU = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                                {
                                    if (!ModifyRU)
                                    {
                                        RU = crossPoint;
                                    }
                                }
                                else
                                {
                                    RU = crossPoint;
                                }
                            }
                        }
                        // The lower edge is cut on the same face, and its lengthen check uses
                        // ModifyLD.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                                {
                                    if (!ModifyLD)
                                    {
                                        LD = crossPoint;
                                    }
                                }
                                else
                                {
                                    LD = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                                {
                                    if (!ModifyRD)
                                    {
                                        RD = crossPoint;
                                    }
                                }
                                else
                                {
                                    RD = crossPoint;
                                }
                            }
                        }
                    }
                    else
                    {
                        // m2's lower edge LD–RD is the face in this branch, chosen because pt2
                        // lies at least as near RU as pt1.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                                {
                                    if (!ModifyLU)
                                    {
                                        LU = crossPoint;
                                    }
                                }
                                else
                                {
                                    LU = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                                {
                                    if (!ModifyRU)
                                    {
                                        RU = crossPoint;
                                    }
                                }
                                else
                                {
                                    RU = crossPoint;
                                }
                            }
                        }
                        // Lower edge against m2's lower face, with the same rule against ModifyLD.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                                {
                                    if (!ModifyLD)
                                    {
                                        LD = crossPoint;
                                    }
                                }
                                else
                                {
                                    LD = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                                {
                                    if (!ModifyRD)
                                    {
                                        RD = crossPoint;
                                    }
                                }
                                else
                                {
                                    RD = crossPoint;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In-line members butt on the other member's right end line, and the left cap
                    // flag is set.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                        }
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                        }
                    }
                    // Set whether or not either intersection succeeded.
                    LCap = true;
                }
            }
            else
            {
                if (!isParallel)
                {
                    // At the right node, the distances are measured to LU, the far corner, instead
                    // of RU.
                    if (Geo2D.GetDistance(pt1, LU) < Geo2D.GetDistance(pt2, LU))
                    {
                        // m2's upper face is used when pt1 is nearer LU. Corners move with the
                        // same lengthen rule, measured from the left corners.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                                {
                                    if (!ModifyRU)
                                    {
                                        RU = crossPoint;
                                    }
                                }
                                else
                                {
                                    RU = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                                {
                                    if (!ModifyLU)
                                    {
                                        LU = crossPoint;
                                    }
                                }
                                else
                                {
                                    LU = crossPoint;
                                }
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                                {
                                    if (!ModifyRD)
                                    {
                                        RD = crossPoint;
                                    }
                                }
                                else
                                {
                                    RD = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                                {
                                    if (!ModifyLD)
                                    {
                                        LD = crossPoint;
                                    }
                                }
                                else
                                {
                                    LD = crossPoint;
                                }
                            }
                        }
                    }
                    else
                    {
                        // m2's lower face, used when pt2 is at least as near LU as pt1.
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RU, LU) < Geo2D.GetDistance(crossPoint, LU))
                                {
                                    if (!ModifyRU)
                                    {
                                        RU = crossPoint;
                                    }
                                }
                                else
                                {
                                    RU = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LU, RU) < Geo2D.GetDistance(crossPoint, RU))
                                {
                                    if (!ModifyLU)
                                    {
                                        LU = crossPoint;
                                    }
                                }
                                else
                                {
                                    LU = crossPoint;
                                }
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                if (Geo2D.GetDistance(RD, LD) < Geo2D.GetDistance(crossPoint, LD))
                                {
                                    if (!ModifyRD)
                                    {
                                        RD = crossPoint;
                                    }
                                }
                                else
                                {
                                    RD = crossPoint;
                                }
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                if (Geo2D.GetDistance(LD, RD) < Geo2D.GetDistance(crossPoint, RD))
                                {
                                    if (!ModifyLD)
                                    {
                                        LD = crossPoint;
                                    }
                                }
                                else
                                {
                                    LD = crossPoint;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In-line partner at this member's right node: the end is cut on m2's left end
                    // line, the mirror of the left case. No lengthen check applies.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                        }
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                        }
                    }
                    RCap = true;
                }
            }
        }

        /// <summary>
        /// Trims a brace end. A non-brace, non-parallel partner is cut along its facing edge. Under
        /// a column with nothing below, the cut follows the column's end line. Pinned ends are then
        /// squared.
        /// </summary>
        private void CalcInsideJointForSteel_Slave_Brace(int curNodeKey, DrawSectSteelBeamType1 m2)
        {
            Point2D pt1, pt2;
            // The probe points are computed even when m2 is a brace or parallel, where they go
            // unused.
            GetMovedPoints(curNodeKey, m2, out pt1, out pt2);

            Point2D crossPoint = new Point2D();
            bool isIntersect = false;

            // slavePts is filled only in the non-parallel, non-brace branch. The fixed-end
            // middle-point tests further down read it again.
            Point2D[] slavePts = new Point2D[2];
            Point2D[] myColPts = new Point2D[2];

            bool isParallel = IsParallel(m2);
            // One pair of flags per end, one flag per edge, recording whether that edge was
            // actually cut.
            bool existLC1 = false, existLC2 = false;
            bool existRC1 = false, existRC2 = false;

            // A member whose both ends lie on this node is handled by the left branch only.
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                // A brace partner is skipped here. Brace-to-brace joints are handled by the pin
                // rules at the end of this method.
                if (!isParallel && !EntityKindFinder.IsBrace(m2._memb.AbstractEntity.Kind))
                {
                    // Same face choice as the beam rules: if pt1 is nearer RU, m2's upper edge is
                    // the face; otherwise its lower edge.
                    if (Geo2D.GetDistance(pt1, RU) < Geo2D.GetDistance(pt2, RU))
                    {
                        slavePts[0] = m2.LU;
                        slavePts[1] = m2.RU;
                    }
                    else
                    {
                        slavePts[0] = m2.LD;
                        slavePts[1] = m2.RD;
                    }
                    // FirstLine extension means only m2's face line is extended. An edge that
                    // misses it keeps its corner.
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(slavePts[0], slavePts[1], LU, RU, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                            existLC1 = true;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                            existRC1 = true;
                        }
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(slavePts[0], slavePts[1], LD, RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                            existLC2 = true;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                            existRC2 = true;
                        }
                    }

                    // The end cap is drawn only if both edges were cut. One miss leaves the end
                    // uncapped for Draw.
                    _existLeftCap = existLC1 && existLC2;
                    _existRightCap = existRC1 && existRC2;
                }
                else if (isParallel)
                {
                    // A parallel partner is butted on its right end line, as in the beam rules.
                    // The cut line is extended both ways.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                        }
                    }
                    // The lower edge follows the same butt cut on m2's right end line.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.RU, m2.RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                        }
                    }
                    // A parallel partner always gives a capped end.
                    LCap = true;
                    _existLeftCap = true;
                }
            }
            else
            {
                // Right node: the same rules, with the probe comparison made against LU, the far
                // corner.
                if (!isParallel && !EntityKindFinder.IsBrace(m2._memb.AbstractEntity.Kind))
                {
                    // pt1 nearer LU selects m2's upper edge as the face; otherwise its lower edge
                    // is used.
                    if (Geo2D.GetDistance(pt1, LU) < Geo2D.GetDistance(pt2, LU))
                    {
                        slavePts[0] = m2.LU;
                        slavePts[1] = m2.RU;
                    }
                    else
                    {
                        slavePts[0] = m2.LD;
                        slavePts[1] = m2.RD;
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(slavePts[0], slavePts[1], LU, RU, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                            existRC1 = true;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                            existLC1 = true;
                        }
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(slavePts[0], slavePts[1], LD, RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                            existRC2 = true;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                            existLC2 = true;
                        }
                    }
                    // Both fields are written here. At the right node the left pair cannot have
                    // been set, so _existLeftCap becomes false.
                    _existLeftCap = existLC1 && existLC2;
                    _existRightCap = existRC1 && existRC2;
                }
                else if (isParallel)
                {
                    // Parallel at the right node: the end is cut on m2's left end line, and the
                    // right cap is recorded.
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LU, RU, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                        }
                    }
                    isIntersect = Geo2D.GetIntersectPointByExtendedBothLine(LD, RD, m2.LU, m2.LD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                        }
                    }
                    // Raised together with _existRightCap, whatever the two intersections
                    // returned.
                    RCap = true;
                    _existRightCap = true;
                }
            }

            // A column with no girder and no column below at an end is the column base. The brace
            // is then cut along that column's end line.
            if (!isParallel && m2._memb.IsColumnMember())
            {
                // Both flags start false, so a column end with something connected below leaves
                // its flag false and skips the cut.
                bool isLowerL = false;
                bool isLowerR = false;
                if (m2._memb.IsColumnMember())
                {
                    isLowerL = !m2.ExistConnectedLowerGirder(true) && !m2.ExistConnectedLowerColumn(true);
                    isLowerR = !m2.ExistConnectedLowerGirder(false) && !m2.ExistConnectedLowerColumn(false);
                }

                // Only m2's end that lies on this node is considered, and only when that end has
                // nothing below it.
                if (m2._memb.AbstractEntity.NodeIDL == curNodeKey && isLowerL != false)
                {
                    myColPts[0] = m2.LU;
                    myColPts[1] = m2.LD;
                    // The brace edge is cut on m2's left end line LU–LD. This overrides any face
                    // cut made above at the same corner.
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(myColPts[0], myColPts[1], LU, RU, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LU = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RU = crossPoint;
                        }
                    }
                    // Lower edge cut on the same column end line.
                    isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(myColPts[0], myColPts[1], LD, RD, ref crossPoint);
                    if (isIntersect)
                    {
                        if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                        {
                            LD = crossPoint;
                        }
                        else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                        {
                            RD = crossPoint;
                        }
                    }

                    // Fixed ends record the column corner as the middle point, which Draw joins to
                    // the edge corner. Pinned ends are squared.
                    if (_memb.AbstractEntity.NodeIDL == curNodeKey)
                    {
                        if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1
                            || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                        {
                            // Only the success of this intersection matters. The middle point
                            // takes the column corner myColPts[1], not crossPoint, and Draw joins
                            // it to LD for Fix1 and Fix2 ends.
                            if (Geo2D.GetIntersectPointByExtendedBothLine(slavePts[0], slavePts[1], LU, LD, ref crossPoint))
                            {
                                LDM = myColPts[1];
                            }
                        }
                        else if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2
                            || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
                        {
                            // Midpoint between RU and its projection on the lower edge. The left
                            // corner nearer that midpoint decides which edge is projected square
                            // across.
                            Point2D pPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                            pPt = (pPt + RU) / 2;
                            // Example: RU (1000,200) has its foot on the lower edge at (1000,0),
                            // so pPt is (1000,100). If LU is 950 from pPt and LD 1020, LD moves to
                            // the foot of LU, squaring the end at LU.
                            if (Geo2D.GetDistance(LU, pPt) < Geo2D.GetDistance(LD, pPt))
                            {
                                LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                            }
                            else
                            {
                                LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                            }
                        }
                    }
                    else if (_memb.AbstractEntity.NodeIDR == curNodeKey)
                    {
                        // Right-end counterpart: Fix1 and Fix2 record a column corner as RDM, and
                        // pinned ends are squared.
                        if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1
                            || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                        {
                            // As on the left, a successful intersection lets the middle point take
                            // the column corner myColPts[0].
                            if (Geo2D.GetIntersectPointByExtendedBothLine(slavePts[0], slavePts[1], RU, RD, ref crossPoint))
                            {
                                RDM = myColPts[0];
                            }
                        }
                        else if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2
                            || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
                        {
                            // Mirror of the left rule: the midpoint between LU and its foot on the
                            // upper edge decides which right corner stays and which is projected
                            // across.
                            Point2D nldPt = Geo2D.GetProjectedPoint(LU, RU, LD);
                            nldPt = (nldPt + LU) / 2;
                            if (Geo2D.GetDistance(RU, nldPt) < Geo2D.GetDistance(RD, nldPt))
                            {
                                RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                            }
                            else
                            {
                                RU = Geo2D.GetProjectedPoint(LU, RU, RD);
                            }
                        }
                    }
                }
                else if (m2._memb.AbstractEntity.NodeIDR == curNodeKey)
                {
                    // The same sequence for m2's right end, using its right end line RU–RD.
                    if (isLowerR != false)
                    {
                        myColPts[0] = m2.RU;
                        myColPts[1] = m2.RD;
                        // The brace edges are cut on m2's right end line, extended only along that
                        // line.
                        isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(myColPts[0], myColPts[1], LU, RU, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                RU = crossPoint;
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                LU = crossPoint;
                            }
                        }
                        isIntersect = Geo2D.GetIntersectPointByExtendedFirstLine(myColPts[0], myColPts[1], LD, RD, ref crossPoint);
                        if (isIntersect)
                        {
                            if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                            {
                                RD = crossPoint;
                            }
                            else if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                            {
                                LD = crossPoint;
                            }
                        }

                        if (_memb.AbstractEntity.NodeIDL == curNodeKey)
                        {
                            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1
                                || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                            {
                                // Here the middle point takes myColPts[0], the column's RU, and
                                // Draw joins it to LD for fixed left ends.
                                if (Geo2D.GetIntersectPointByExtendedBothLine(slavePts[0], slavePts[1], LU, LD, ref crossPoint))
                                {
                                    LDM = myColPts[0];
                                }
                            }
                            else if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2
                                || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
                            {
                                Point2D pPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                                pPt = (pPt + RU) / 2;
                                if (Geo2D.GetDistance(LU, pPt) < Geo2D.GetDistance(LD, pPt))
                                {
                                    LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                                }
                                else
                                {
                                    LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                                }
                            }
                        }
                        else if (_memb.AbstractEntity.NodeIDR == curNodeKey)
                        {
                            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1
                                || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                            {
                                if (Geo2D.GetIntersectPointByExtendedBothLine(slavePts[0], slavePts[1], LU, LD, ref crossPoint))
                                {
                                    RDM = myColPts[1];
                                }
                            }
                            else if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2
                                || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
                            {
                                Point2D nldPt = Geo2D.GetProjectedPoint(LU, RU, LD);
                                nldPt = (nldPt + LU) / 2;
                                if (Geo2D.GetDistance(RU, nldPt) < Geo2D.GetDistance(RD, nldPt))
                                {
                                    RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                                }
                                else
                                {
                                    RU = Geo2D.GetProjectedPoint(LU, RU, RD);
                                }
                            }
                        }
                    }
                }
            }

            // Applies to any pinned end, even when the earlier steps already touched it. A pinned
            // end therefore always finishes square to the edges.
            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2
                || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
            {
                // Runs for a pinned left end regardless of which node this call is for, so a
                // pinned left end is re-squared each time this routine runs.
                Point2D pPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                pPt = (pPt + RU) / 2;
                if (Geo2D.GetDistance(LU, pPt) < Geo2D.GetDistance(LD, pPt))
                {
                    LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                }
                else
                {
                    LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                }
            }

            // Checked independently of the left block, so a brace pinned at both ends is squared
            // at both ends on every call.
            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2
                || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
            {
                Point2D nldPt = Geo2D.GetProjectedPoint(LU, RU, LD);
                nldPt = (nldPt + LU) / 2;
                if (Geo2D.GetDistance(RU, nldPt) < Geo2D.GetDistance(RD, nldPt))
                {
                    RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                }
                else
                {
                    RU = Geo2D.GetProjectedPoint(LU, RU, RD);
                }
            }
        }

        /// <summary>
        /// Continuous means the node is not at an end of the member, so the member runs through it.
        /// When exactly one member runs through, the other one is trimmed against it, and the
        /// method returns true.
        /// </summary>
        private bool CalcContinuousMemberjoint(int curNodeKey, DrawSectSteelBeam m2, out bool isContinuousMemb1, out bool isContinuousMemb2)
        {
            // ret stays false unless exactly one of the two members passes through the node.
            bool ret = false;
            // IsExistNodeInBothEnd is true when the node is either end, so its negation means the
            // member passes through the node.
            isContinuousMemb1 = !IsExistNodeInBothEnd(curNodeKey);
            isContinuousMemb2 = !m2.SteelBeam.IsExistNodeInBothEnd(curNodeKey);

            // Only this member passes through the node, so m2 is cut against it as slave and this
            // member keeps its corners.
            if (isContinuousMemb1 && !isContinuousMemb2)
            {
                if (m2.DrawingType == 1)
                {
                    DrawSectSteelBeamType1 m2SB = (DrawSectSteelBeamType1)m2.SteelBeam;
                    m2SB.CalcInsideJointForSteel_Slave(curNodeKey, this);
                }
                else
                {
                    DrawSectSteelBeamType2 m2SB = (DrawSectSteelBeamType2)m2.SteelBeam;
                    m2SB.CalcInsideJointForSteel_Slave(curNodeKey, this);
                }
                ret = true;
            }
            else if (!isContinuousMemb1 && isContinuousMemb2)
            {
                // Only m2 passes through the node: this member is the slave, dispatched on m2's
                // drawing type.
                if (m2.DrawingType == 1)
                {
                    DrawSectSteelBeamType1 m2SB = (DrawSectSteelBeamType1)m2.SteelBeam;
                    CalcInsideJointForSteel_Slave(curNodeKey, m2SB);
                }
                else
                {
                    DrawSectSteelBeamType2 m2SB = (DrawSectSteelBeamType2)m2.SteelBeam;
                    CalcInsideJointForSteel_Slave(curNodeKey, m2SB);
                }
                ret = true;
            }

            // When both members pass through, or neither does, false is returned and the two
            // continuity flags come back equal.
            return ret;
        }

        /// <summary>
        /// True when a non-pinned column has its lower end (smaller node Y) at this node and the
        /// partner is a girder, or the reverse. Such joints are left untrimmed. The node lookups
        /// are expected to succeed.
        /// </summary>
        private bool IsColumnConnectWithLowerGirder(int curNodeKey, DrawSectSteelBeam m2, bool isPin1, bool isPin2)
        {
            Node newNodeL = null, newNodeR = null;
            // A pinned column end is not matched against a lower girder, so the test is skipped
            // when isPin1 is set.
            if (_memb.IsColumnMember() && !isPin1)
            {
                // Example: NodeIDL at Y 0 and NodeIDR at Y 3500 make the left node the lower end.
                // A girder meeting this column at its left node then returns true.
                _axisSectDB.GetNewNode(_memb.AbstractEntity.NodeIDL, ref newNodeL);
                _axisSectDB.GetNewNode(_memb.AbstractEntity.NodeIDR, ref newNodeR);

                // If LowerGirder, Girder's Gap is moved with columnGap
                if (newNodeL.Y < newNodeR.Y && _memb.AbstractEntity.NodeIDL == curNodeKey
                    && m2.IsGirderMember())
                {
                    return true;
                }
                else if (newNodeR.Y < newNodeL.Y && _memb.AbstractEntity.NodeIDR == curNodeKey
                    && m2.IsGirderMember())
                {
                    return true;
                }
            }

            // The same test with the roles swapped: m2 as the unpinned column and this member as
            // the girder.
            if (m2.IsColumnMember() && !isPin2)
            {
                _axisSectDB.GetNewNode(m2.AbstractEntity.NodeIDL, ref newNodeL);
                _axisSectDB.GetNewNode(m2.AbstractEntity.NodeIDR, ref newNodeR);

                if (newNodeL.Y < newNodeR.Y && m2.AbstractEntity.NodeIDL == curNodeKey
                    && _memb.IsGirderMember())
                {
                    return true;
                }
                else if (newNodeR.Y < newNodeL.Y && m2.AbstractEntity.NodeIDR == curNodeKey
                    && _memb.IsGirderMember())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cuts the left end on the face of maxB nearer this member. Of the two cross points, only
        /// the one nearer that face's probe point moves its corner. The other cross point is
        /// returned for the angle step.
        /// </summary>
        private Point2D CalcNewLeftPoints(DrawSectSteelBeamType1 maxB, ref Point2D pt1, ref Point2D pt2, ref bool isUp)
        {
            // All three start as fresh points. Both intersection calls below have their results
            // ignored, so each cross point keeps whatever the call leaves in it.
            Point2D otherPt2 = new Point2D();
            Point2D crossPoint = new Point2D();
            Point2D crossPoint2 = new Point2D();

            // The face is chosen by the reverse comparison of the slave rules: when pt1 is farther
            // from RU than pt2, m2's upper edge LU–RU is used.
            if (Geo2D.GetDistance(pt1, RU) > Geo2D.GetDistance(pt2, RU))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref crossPoint);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref crossPoint2);
                // Of the two cross points on that face, the one nearer pt1 picks the corner to
                // move. Example: pt1 20 from crossPoint and 180 from crossPoint2 moves LU, returns
                // crossPoint2 and sets isUp false.
                if (Geo2D.GetDistance(pt1, crossPoint) < Geo2D.GetDistance(pt1, crossPoint2))
                {
                    // Moves the corner only if that shortens the edge or the corner is still
                    // unmodified.
                    if (Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, crossPoint) || ModifyLU == false)
                    {
                        LU = crossPoint;
                    }
                    otherPt2 = crossPoint2;
                    isUp = false;
                }
                else
                {
                    // Example: LD 4800 from _rpt and crossPoint2 5000 from _rpt passes the
                    // distance test, so LD moves even if already modified. With crossPoint2 at
                    // 4600, LD moves only while ModifyLD is false.
                    if (Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, crossPoint2) || ModifyLD == false)
                    {
                        LD = crossPoint2;
                    }
                    otherPt2 = crossPoint;
                    isUp = true;
                }
            }
            else
            {
                // Lower-face branch: the same choice, with pt2 as the probe point.
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref crossPoint);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref crossPoint2);
                // The cross point nearer pt2 decides whether LU or LD moves, and the other cross
                // point is handed back for the angle step.
                if (Geo2D.GetDistance(pt2, crossPoint) < Geo2D.GetDistance(pt2, crossPoint2))
                {
                    if (Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, crossPoint) || ModifyLU == false)
                    {
                        LU = crossPoint;
                    }
                    otherPt2 = crossPoint2;
                    isUp = false;
                }
                else
                {
                    if (Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, crossPoint2) || ModifyLD == false)
                    {
                        LD = crossPoint2;
                    }
                    otherPt2 = crossPoint;
                    isUp = true;
                }
            }
            return otherPt2;
        }

        /// <summary>
        /// Mirror of CalcNewLeftPoints for the right end, measured from _lpt.
        /// </summary>
        private Point2D CalcNewRightPoints(DrawSectSteelBeamType1 maxB, ref Point2D pt1, ref Point2D pt2, ref bool isUp)
        {
            // Same layout as the left version. The distance tests use _lpt, so a corner counts as
            // pushed out when it moves away from the left node.
            Point2D otherPt2 = new Point2D();
            Point2D crossPoint = new Point2D();
            Point2D crossPoint2 = new Point2D();

            // pt1 farther from LU than pt2 selects m2's upper edge as the face.
            if (Geo2D.GetDistance(pt1, LU) > Geo2D.GetDistance(pt2, LU))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref crossPoint);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref crossPoint2);
                if (Geo2D.GetDistance(pt1, crossPoint) < Geo2D.GetDistance(pt1, crossPoint2))
                {
                    if (Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, crossPoint) || ModifyRU == false)
                    {
                        RU = crossPoint;
                    }
                    otherPt2 = crossPoint2;
                    isUp = false;
                }
                else
                {
                    if (Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, crossPoint2) || ModifyRD == false)
                    {
                        RD = crossPoint2;
                    }
                    otherPt2 = crossPoint;
                    isUp = true;
                }
            }
            else
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref crossPoint);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref crossPoint2);
                if (Geo2D.GetDistance(pt2, crossPoint) < Geo2D.GetDistance(pt2, crossPoint2))
                {
                    if (Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, crossPoint) || ModifyRU == false)
                    {
                        RU = crossPoint;
                    }
                    otherPt2 = crossPoint2;
                    isUp = false;
                }
                else
                {
                    if (Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, crossPoint2) || ModifyRD == false)
                    {
                        RD = crossPoint2;
                    }
                    otherPt2 = crossPoint;
                    isUp = true;
                }
            }
            return otherPt2;
        }

        /// <summary>
        /// Columns only. At an acute or right angle (at most π/2, measured at _lpt between _rpt and
        /// the other member's far end), the untrimmed corner is projected square across. At an
        /// obtuse angle, it is moved to the second cross point.
        /// </summary>
        private void CalcLeftEndCapByAngle(bool isUp, ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            if (_memb.IsColumnMember())
            {
                // m2Pt2 is the other member's far node point passed in by the master routine, so
                // the angle compares the two centre lines at this node.
                double angle = Geo2DOperations.GetAngleBy3Points(_lpt, _rpt, m2Pt2);
                // Example: a column along +Y meeting a girder whose far end lies along +X gives
                // π/2, which takes this squaring branch. A far end below the column's line gives
                // more than π/2 and uses crossPt2 instead.
                if (angle <= Math.PI * 0.5)
                {
                    if (isUp)
                    {
                        // isUp means the lower edge was already trimmed, so LU is projected square
                        // onto the upper edge from LD.
                        Point2D projectedPt = Geo2D.GetProjectedPoint(LU, RU, LD);
                        if (Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, projectedPt) || ModifyLU == false)
                        {
                            LU = projectedPt;

                        }
                    }
                    else
                    {
                        // The upper edge was trimmed, so LD is squared to it under the same
                        // lengthen rule.
                        Point2D projectedPt = Geo2D.GetProjectedPoint(LD, RD, LU);
                        if (Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, projectedPt) || ModifyLD == false)
                        {
                            LD = projectedPt;
                        }
                    }
                }
                else
                {
                    // An unmodified corner takes crossPt2 whatever isUp says. LU is tried before
                    // LD.
                    if ((isUp && Geo2D.GetDistance(_rpt, LU) < Geo2D.GetDistance(_rpt, crossPt2)) || ModifyLU == false)
                    {
                        LU = crossPt2;
                    }
                    else if ((isUp == false && Geo2D.GetDistance(_rpt, LD) < Geo2D.GetDistance(_rpt, crossPt2)) || ModifyLD == false)
                    {
                        LD = crossPt2;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of CalcLeftEndCapByAngle for the right end. The angle is taken at _rpt toward
        /// _lpt and m2Pt2, and distances are measured from _lpt. Non-columns are left unchanged.
        /// </summary>
        private void CalcRightEndCapByAngle(bool isUp, ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            if (_memb.IsColumnMember())
            {
                // Example: angle 2.0 radians is above π/2 ≈ 1.571, so RU or RD moves to crossPt2
                // rather than being squared.
                double angle = Geo2DOperations.GetAngleBy3Points(_rpt, _lpt, m2Pt2);
                if (angle <= Math.PI * 0.5)
                {
                    if (isUp)
                    {
                        // isUp: RU is projected square onto the upper edge from RD.
                        Point2D projectedPt = Geo2D.GetProjectedPoint(LU, RU, RD);
                        if (Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, projectedPt) || ModifyRU == false)
                        {
                            RU = projectedPt;
                        }
                    }
                    else
                    {
                        Point2D projectedPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                        if (Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, projectedPt) || ModifyRD == false)
                        {
                            RD = projectedPt;
                        }
                    }
                }
                else
                {
                    // As on the left, an unmodified RU takes crossPt2 whatever isUp says, and RD
                    // is considered only when RU does not qualify.
                    if ((isUp && Geo2D.GetDistance(_lpt, RU) < Geo2D.GetDistance(_lpt, crossPt2)) || ModifyRU == false)
                    {
                        RU = crossPt2;
                    }
                    else if ((isUp == false && Geo2D.GetDistance(_lpt, RD) < Geo2D.GetDistance(_lpt, crossPt2)) || ModifyRD == false)
                    {
                        RD = crossPt2;
                    }
                }
            }
        }

        /// <summary>
        /// Probe points 10 units in from m2's end at this node, one on each edge. They tell which
        /// face of m2 lies nearer.
        /// </summary>
        private static void GetMovedPoints(int curNodeKey, DrawSectSteelBeamType1 maxB, out Point2D pt1, out Point2D pt2)
        {
            // The probes start at maxB's end that lies on the node, so they sit just inside the
            // face nearest the joint.
            if (maxB._memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                // Example: maxB with LU (0,0) and RU (1000,0) gives pt1 (10,0). The fixed 10 is in
                // model units and is not scaled by _depthScale.
                pt1 = Geo2D.GetMovePointInLine(maxB.LU, maxB.RU, 10);
                pt2 = Geo2D.GetMovePointInLine(maxB.LD, maxB.RD, 10);
            }
            else
            {
                pt1 = Geo2D.GetMovePointInLine(maxB.RU, maxB.LU, 10);
                pt2 = Geo2D.GetMovePointInLine(maxB.RD, maxB.LD, 10);
            }
        }

        /// <summary>
        /// Sets isParallel when any other member at the node lies along this member's line. Sets
        /// isContColumn when that member is a column other than m2 and this member is a column. The
        /// flags are only raised, never cleared.
        /// </summary>
        private void IsParallel(int curNodeKey, DrawSectSteelBeamType1 m2, ref bool isParallel, ref bool isContColumn)
        {
            // Indexed directly. The master routine checks Contains before calling this, which
            // keeps the lookup on a present key.
            T_Key_List nodeHzList = _axisSectDB.NodeHorzMemb[curNodeKey];
            foreach (var eachHzKey in nodeHzList)
            {
                AxisSectHzEntity eachHz = new AxisSectHzEntity();
                _axisSectDB.GetHorzMember(eachHzKey, ref eachHz);

                // Each other member's node line is tested against this member's centre line. This
                // member itself is skipped by key.
                if (eachHz.MemberKey != _memb.MemberKey && IsParallel(eachHz.NodeIDL, eachHz.NodeIDR))
                {
                    isParallel = true;
                    // The continuous-column flag needs this member, the parallel member and a
                    // member other than m2 all to qualify together.
                    if (_memb.IsColumnMember() && IsColumn(eachHz.Kind) && m2._memb.MemberKey != eachHz.MemberKey)
                    {
                        isContColumn = true;
                    }
                }
            }
        }

        /// <summary>
        /// Thin wrapper so the kind test reads the same as IsGirder below.
        /// </summary>
        private bool IsColumn(EntityKindEnum kind)
        {

            return EntityKindFinder.IsColumn(kind);
        }

        private bool IsGirder(EntityKindEnum kind)
        {
            return EntityKindFinder.IsGirder(kind);
        }

        /// <summary>
        /// The section's largest width serves as its depth when two members are compared.
        /// </summary>
        private double GetSectionDepth(int sectKey)
        {
            // The lookup fills section by key. Its largest width is then compared in the Type2
            // Equal rules.
            BarSection section = new BarSection();
            DBManager.Instance.GetBarSection(sectKey, ref section);
            return section.GetMaxWidth();
        }

        private bool IsParallel(DrawSectSteelBeamType1 m2)
        {
            Point2D crossPoint = new Point2D();
            // crossPoint is discarded. Only whether the two extended centre lines meet decides the
            // result.
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2._lpt, m2._rpt, ref crossPoint);
        }

        /// <summary>
        /// Node lookups must succeed. A null node would fail at the X read.
        /// </summary>
        private bool IsParallel(int nodeK1, int nodeK2)
        {
            Node newNode1 = null, newNode2 = null;
            _axisSectDB.GetNewNode(nodeK1, ref newNode1);
            _axisSectDB.GetNewNode(nodeK2, ref newNode2);
            // Uses the node coordinates from GetNewNode rather than any drawn corner, so trims do
            // not affect this test.
            Point2D ptTemp1 = new Point2D(newNode1.X, newNode1.Y);
            Point2D ptTemp2 = new Point2D(newNode2.X, newNode2.Y);

            Point2D crossPoint = new Point2D();
            // Parallel means this member's centre line and the node line never meet when both are
            // extended.
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, ptTemp1, ptTemp2, ref crossPoint);
        }

        private bool IsParallel(DrawSectSteelBeamType2 m2)
        {
            Point2D crossPoint = new Point2D();
            // Same test against the Type2 partner's LPt–RPt line.
            return !Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.LPt, m2.RPt, ref crossPoint);
        }

        /// <summary>
        /// Pinned: the edge is cut square to its own line at the outline vertex nearest the far
        /// corner. Otherwise: the cut is at the outline crossing, with a middle point when the
        /// count is zero or less.
        /// </summary>
        private void GetCrossPointWidthColumn(bool isPin, Point2DList colPtList, Point2D sPt, ref Point2D targetPt, ref Point2D middlePt)
        {
            // crossPt is filled by the non-pinned path only.
            Point2D crossPt = new Point2D();
            if (isPin)
            {
                // Starts far above any drawing distance, so the first vertex is always taken.
                double minDist = 1e16;
                Point2D nearPt = targetPt;
                foreach (Point2D conCp in colPtList)
                {
                    double dist = Geo2D.GetDistance(sPt, conCp);
                    if (dist < minDist)
                    {
                        nearPt = conCp;
                        minDist = dist;
                    }
                }
                // Example: an edge from targetPt (0,100) to sPt (3000,100), with nearest vertex
                // (250,40), moves targetPt to (250,100). middlePt is left as passed in on this
                // path.
                targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, nearPt);
            }
            else
            {
                // When the count is zero or less, the middle-point search fills crossPt and
                // middlePt instead of the direct crossing.
                int intersectCount = _memb.CountIntersectPointFromMemberToColumn(colPtList, sPt, targetPt, true, ref crossPt);
                if (intersectCount <= 0)
                {
                    _memb.GetMiddleIntersectPointWithShortestCrossDistance(colPtList, sPt, targetPt, ref crossPt, ref middlePt);
                }
                // targetPt is replaced by crossPt on this path. The caller tests the result for
                // NULL before taking it as the new corner.
                targetPt = crossPt;
            }
        }

        /// <summary>
        /// True when the node is either end of this member.
        /// </summary>
        public override bool IsExistNodeInBothEnd(int nodeKey)
        {
            // A node at neither end means the member passes through, which is how the
            // continuous-member check reads this result.
            return _memb.AbstractEntity.NodeIDL == nodeKey || _memb.AbstractEntity.NodeIDR == nodeKey;
        }

        /// <summary>
        /// Overrides of the base accessors. The setters below go through the properties, so SetLU,
        /// SetRU, SetLD and SetRD each raise the matching modify flag.
        /// </summary>
        public override Point2D GetPoint_LeftUp() { return LU; }
        public override Point2D GetPoint_LeftDn() { return LD; }
        public override Point2D GetPoint_RightUp() { return RU; }
        public override Point2D GetPoint_RightDn() { return RD; }
        public override void SetLU(Point2D pt) { LU = pt; }
        public override void SetRU(Point2D pt) { RU = pt; }
        public override void SetLD(Point2D pt) { LD = pt; }
        public override void SetRD(Point2D pt) { RD = pt; }

        /// <summary>
        /// Draws the left end, the inner marks and, through DrawInnerLeft, DrawInnerRight and
        /// DrawEndRight, the rest of the outline. Middle-point joins for fixed ends are drawn last.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            #region Column ( Upper ) - Start and End Connection by End Capped Type

            Point2D[] pts = null;

            // A lower, extended-tier column piece draws only its tier part and returns early.
            if (_memb.IsCutForPartialContBeam == false
                && _memb.IsTopPosition(true) == false
                && _memb.IsExstendedColumnTier(true))
            {
                DrawTierColumnMember(da, myP, scale, addVal, lineType, lineTypeScale);
                return;
            }

            #endregion

            // The left pin length is used for every mark drawn from the left end here.
            // DrawInnerRight and DrawEndRight switch to PinDistanceR.
            double myPinLength = _memb.PinDistanceL;
            // The full node-to-node length of the centre line, whatever the trims have done to the
            // corners.
            double magnBraceDist = Geo2D.GetDistance(_rpt, _lpt);
            double sumInnerL = 0.0;

            if (_memb.ConnectTypeInnL != SteelConnectTypeEnum.None
                && _memb.ConnectTypeInnL != SteelConnectTypeEnum.ContMemb)
            {
                // Each active inner joint reserves twice its segment distance. Example: a length
                // of 6000 with left 1000 and right 2000 gives a sum of 6000, which is not greater,
                // so the inner marks are skipped.
                sumInnerL += (_memb.LeftSegDistance * 2);
            }
            if (_memb.ConnectTypeInnR != SteelConnectTypeEnum.None
                && _memb.ConnectTypeInnR != SteelConnectTypeEnum.ContMemb)
            {
                sumInnerL += (_memb.RightSegDistance * 2);
            }
            // Example: with the 6000 reserved above, a length of 8000 is greater, so the inner
            // marks are drawn. The result is passed down the whole chain.
            bool isDrawLeftConnect = magnBraceDist > sumInnerL;
            // A shared outline at the left end suppresses the plain end line. For Fix2 with a
            // direct connection it draws one mark half a pin length in instead.
            bool isSameOutLineLeft = _memb.IsSameOutLine(true);
            bool isDirectConnectLeft = _memb.IsDirectConnect(true);
            SteelConnectTypeEnum connectEndL = _memb.ConnectTypeEndL;

            // A column base with nothing below is always drawn with the mortar end, whatever type
            // is stored.
            if (_memb.IsColumnMember() && ExistConnectedLowerGirder(true) == false
                    && ExistConnectedLowerColumn(true) == false)
            {
                connectEndL = SteelConnectTypeEnum.BasePlate;
            }

            // Each case draws the end line, if any, and then calls DrawInnerLeft with the points
            // the edges should start from. Those points carry through the chain to DrawEndRight.
            switch (connectEndL)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                    // Braces draw the end line only when _existLeftCap was set by the joint pass.
                    // The column-crossing flag and ExceptLeftEndCap are not consulted for them.
                    if (IsBrace())
                    {
                        if (_existLeftCap)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    else if (_isIntersectWithCol_L == false)
                    {
                        if (isSameOutLineLeft == false && _memb.ExceptLeftEndCap == false)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // Fix_Hide skips the brace rule and the column-crossing flag, and draws the end
                // line whenever the outline is not shared and the cap is not excluded.
                case SteelConnectTypeEnum.Fix_Hide:
                    if (isSameOutLineLeft == false && _memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    // Example: pin length 100 with a shared outline and direct connection draws
                    // one mark 50 in from the left node, square to the member, with no end line.
                    if (isSameOutLineLeft && isDirectConnectLeft)
                    {
                        pts = CalcBothPointsFromLeftFix(myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else if (_isIntersectWithCol_L == false && _memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        // The second mark lies one pin length in along each edge from LU and LD,
                        // so it follows a skewed end. The edges still start at LU and LD.
                        pts = CalcBothPointsFromLeftPin(myPinLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin_Hide:
                    // Pin ends draw no end line. The edges start at the mark one pin length in,
                    // leaving a gap back to the corners.
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // PinR draws two lines at one and two pin lengths in. The outline then continues
                // from the first.
                case SteelConnectTypeEnum.Pin2:
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromLeftPin(myPinLength * 2);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    // Recomputed so DrawInnerLeft starts the edges at the first mark, not the
                    // second. The gap between the two marks stays open.
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // ContMemb draws no end mark, and the edges start at the corners.
                case SteelConnectTypeEnum.ContMemb:
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.BasePlate:
                    // The mortar line lies one mortar thickness in from the left node. With
                    // ExceptLeftEndCap set, CalcBothPointsFromLeftFix returns LU and LD, so no
                    // line is drawn and the edges start at the corners.
                    pts = CalcBothPointsFromLeftFix(ParaManager.Instance.SteelCode.MortarThick);
                    if (_memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                default:
                    break;
            }
            // Uses the stored end type, not the mortar substitute, so a fixed column base still
            // joins its middle points.
            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
            {
                if (LUM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, LUM, LU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
                if (LDM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, LDM, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }

            // Right-end joins are drawn here, after the whole chain has finished, using the stored
            // right end type.
            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
            {
                if (RUM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, RUM, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
                if (RDM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, RDM, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }
        }

        /// <summary>
        /// Same drawing as the other overload, plus an optional girder dimension. Keep both bodies
        /// in step.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale, MemberType memberType, double dimLoc, bool drawDim)
        {
            #region Column ( Upper ) - Start and End Connection by End Capped Type

            // Everything up to the dimension block repeats the first overload line for line,
            // including the early return for lower extended-tier columns.
            Point2D[] pts = null;

            if (_memb.IsCutForPartialContBeam == false
                && _memb.IsTopPosition(true) == false
                && _memb.IsExstendedColumnTier(true))
            {
                DrawTierColumnMember(da, myP, scale, addVal, lineType, lineTypeScale);
                return;
            }

            #endregion

            // As in the first overload, the left pin length drives the left end and the inner-left
            // marks.
            double myPinLength = _memb.PinDistanceL;
            double magnBraceDist = Geo2D.GetDistance(_rpt, _lpt);
            double sumInnerL = 0.0;

            if (_memb.ConnectTypeInnL != SteelConnectTypeEnum.None
                && _memb.ConnectTypeInnL != SteelConnectTypeEnum.ContMemb)
            {
                sumInnerL += (_memb.LeftSegDistance * 2);
            }
            if (_memb.ConnectTypeInnR != SteelConnectTypeEnum.None
                && _memb.ConnectTypeInnR != SteelConnectTypeEnum.ContMemb)
            {
                sumInnerL += (_memb.RightSegDistance * 2);
            }
            bool isDrawLeftConnect = magnBraceDist > sumInnerL;
            bool isSameOutLineLeft = _memb.IsSameOutLine(true);
            bool isDirectConnectLeft = _memb.IsDirectConnect(true);
            SteelConnectTypeEnum connectEndL = _memb.ConnectTypeEndL;

            if (_memb.IsColumnMember() && ExistConnectedLowerGirder(true) == false
                    && ExistConnectedLowerColumn(true) == false)
            {
                connectEndL = SteelConnectTypeEnum.BasePlate;
            }

            // Same switch as the first overload: it chooses the end line and the start points
            // handed to DrawInnerLeft.
            switch (connectEndL)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                    if (IsBrace())
                    {
                        if (_existLeftCap)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    else if (_isIntersectWithCol_L == false)
                    {
                        if (isSameOutLineLeft == false && _memb.ExceptLeftEndCap == false)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix_Hide:
                    if (isSameOutLineLeft == false && _memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isSameOutLineLeft && isDirectConnectLeft)
                    {
                        pts = CalcBothPointsFromLeftFix(myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else if (_isIntersectWithCol_L == false && _memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftPin(myPinLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin_Hide:
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromLeftPin(myPinLength * 2);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromLeftPin(myPinLength);
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.ContMemb:
                    DrawInnerLeft(LU, LD, isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.BasePlate:
                    pts = CalcBothPointsFromLeftFix(ParaManager.Instance.SteelCode.MortarThick);
                    if (_memb.ExceptLeftEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerLeft(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                default:
                    break;
            }
            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
            {
                if (LUM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, LUM, LU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
                if (LDM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, LDM, LD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }

            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
            {
                if (RUM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, RUM, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
                if (RDM.NULL == false)
                {
                    DrawLineAsTranslatedCoord(da, RDM, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }

            // ####################### DRAW DIMENSION #######################

            if (drawDim)
            {
                // The active layer is saved and restored, so dimensions do not leave later drawing
                // on the dimension layer.
                string layerName = da.VdfDocument.ActiveLayer.Name;

                // Dimensions are drawn on the layer named by LineLayerStyleName_Dim.
                da.SetActiveLayer(ColLongSectionDrawer_Ex.LineLayerStyleName_Dim);

                // Divides by the detail scale so the stored offset from the member is converted
                // before being added to dimLoc.
                double scaleFactor = 1.0 / ColLongSectionDrawer_Ex.StructDrawingScale.Scale_Detail;

                // Example: dimLoc 100, SeprateDist 20, offset 50 at detail scale 1/50 gives 100 +
                // 20 + 50 * (1/50) = 121.
                double shearDimLoc = dimLoc + ColLongSectionDrawer_Ex.SeprateDist
                    + ColLongSectionDrawer_Ex.StructDrawTextPointsAndOptions.m_dShearDimOffsetFromMember * scaleFactor;

                // Only Column and ConnectedGirder draw a dimension. Other member types still
                // switch the layer and restore it.
                if (memberType == MemberType.Column)
                {
                    var dimPt1 = LD;
                    var dimPt2 = RD;
                    // Both points share one x, so the dimension is vertical. It measures LD→RD for
                    // a single girder and LD→LU for a connected one.
                    dimPt1.x = shearDimLoc;
                    dimPt2.x = shearDimLoc;
                    DrawDimension(da, dimPt1, dimPt2, myP, scale, addVal, null);
                }
                else if (memberType == MemberType.ConnectedGirder)
                {
                    // For a connected girder, the dimension spans the left end, from LD to LU.
                    var dimPt1 = LD;
                    var dimPt2 = LU;
                    dimPt1.x = shearDimLoc;
                    dimPt2.x = shearDimLoc;
                    DrawDimension(da, dimPt1, dimPt2, myP, scale, addVal, null);
                }
                da.SetActiveLayer(layerName);
            }
        }

        /// <summary>
        /// Maps both points through TransCoord and passes the style name and dimText through
        /// unchanged. LengthC and DistanceD of the inner dimension style are multiplied by
        /// drawScale first.
        /// </summary>
        private void DrawDimension(VCadDrawTool DrawArea, Point2D pt1, Point2D pt2, double[] myP, double[] scale, double[] addVal, string dimText)
        {
            // drawScale is one over the form scale.
            double drawScale = 1 / ColLongSectionDrawer_Ex.StructDrawingScale.Scale_Form;
            string selectedDimStyle = ColLongSectionDrawer_Ex.DimensionStyleName_Dim;

            DrawArea.DrawDimension(
                        TransCoord(pt1.x, myP[0], scale[0], addVal[0]),
                        TransCoord(pt1.y, myP[1], scale[1], addVal[1]),
                        TransCoord(pt2.x, myP[0], scale[0], addVal[0]),
                        TransCoord(pt2.y, myP[1], scale[1], addVal[1]),
                        selectedDimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * drawScale,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * drawScale,
                        true, dimText);
        }

        /// <summary>
        /// Draws the tier marks measured from the left node point, then hands the remaining outline
        /// to DrawInnerRight. Free and MortarH draw nothing.
        /// </summary>
        private void DrawTierColumnMember(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            // The left pin length and LeftSegDistance place the tier marks. The tier starts at the
            // left node point, not at the corners.
            double myPinLength = _memb.PinDistanceL;
            double myTierLength = _memb.LeftSegDistance;
            Point2D[] pts = null;

            // Fixed at true, so DrawInnerRight draws its marks on this path without the length
            // test that Draw applies.
            bool isDrawLeftConnect = true;

            switch (_memb.ConnectTypeInnL)
            {
                case SteelConnectTypeEnum.None:
                    // None draws no mark of its own, and the edges start at the tier distance from
                    // the left node.
                    pts = CalcBothPointsFromLeftFix(myTierLength);
                    DrawInnerRight(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.Fix_Hide:
                    pts = CalcBothPointsFromLeftFix(myTierLength);
                    DrawInnerRight(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (_memb.IsSameOutLine(true))
                    {
                        // Example: tier 500 and pin 100 put the mark at 550 with a shared outline,
                        // and at 600 otherwise.
                        pts = CalcBothPointsFromLeftFix(myTierLength + myPinLength * 0.5);
                    }
                    else
                    {
                        pts = CalcBothPointsFromLeftFix(myTierLength + myPinLength);
                    }
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    // The edges begin at the tier distance itself, behind the mark, so the gap
                    // between them stays open.
                    pts = CalcBothPointsFromLeftFix(myTierLength);
                    DrawInnerRight(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin_Hide:
                    // Example: tier 500 and pin 100 draw one mark at 550, and the edges start from
                    // that mark.
                    pts = CalcBothPointsFromLeftFix(myTierLength + myPinLength * 0.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawInnerRight(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    // Example: tier 500 and pin 100 draw marks at 650 and 550, and the edges
                    // continue from 550.
                    pts = CalcBothPointsFromLeftFix(myTierLength + myPinLength * 1.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromLeftFix(myTierLength + myPinLength * 0.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawInnerRight(pts[0], pts[1], isDrawLeftConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // ContMemb and BasePlate stop here. Nothing of the outline is drawn for such a
                // tier column.
                case SteelConnectTypeEnum.ContMemb:
                case SteelConnectTypeEnum.BasePlate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the left inner joint marks at LeftSegDistance from the left node, then continues
        /// with DrawInnerRight. Free and MortarH stop the chain, so nothing further is drawn.
        /// </summary>
        private void DrawInnerLeft(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect,
            VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            // The left pin length is used for the inner-left marks. DrawInnerRight uses
            // PinDistanceR.
            double myPinLength = _memb.PinDistanceL;
            double innerLeftLength = _memb.LeftSegDistance;
            Point2D[] pts = null;

            switch (_memb.ConnectTypeInnL)
            {
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        // The inner mark is measured from the left node point, not from the
                        // trimmed corners. The edges still run unbroken from the incoming points.
                        pts = CalcBothPointsFromLeftFix(innerLeftLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        // Fix2 draws two marks half a pin length either side of the joint.
                        // Example: segment 1200 and pin 100 give marks at 1150 and 1250.
                        pts = CalcBothPointsFromLeftFix(innerLeftLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerLeftLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromLeftFix(innerLeftLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        // Pinned inner joints join the outline to the first mark here. The next
                        // segment therefore starts from the mark, not from the end corner.
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        // The last mark computed here becomes the start handed to DrawInnerRight.
                        // Example: segment 1200 and pin 100 join the edges up to 1150 and continue
                        // from 1250.
                        pts = CalcBothPointsFromLeftFix(innerLeftLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        // Without room for marks, the edges continue from the incoming points
                        // unchanged.
                        pts = new Point2D[] { leftUpPt, leftDnPt };
                    }
                    DrawInnerRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        // Example: segment 1200 and pin 100 give marks at 1050, 1150, 1350 and
                        // 1250. The edges are joined up to 1150, and the next segment starts at
                        // 1250.
                        pts = CalcBothPointsFromLeftFix(innerLeftLength - myPinLength * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerLeftLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerLeftLength + myPinLength * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerLeftLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        pts = new Point2D[] { leftUpPt, leftDnPt };
                    }
                    DrawInnerRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // No inner-left mark; the chain continues with the incoming points.
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // ContMemb and BasePlate end the chain, so no edges and no right end are drawn for
                // this member.
                case SteelConnectTypeEnum.ContMemb:
                case SteelConnectTypeEnum.BasePlate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the right inner joint marks at RightSegDistance from the right node. The outline
        /// segments are then closed by DrawEndRight.
        /// </summary>
        private void DrawInnerRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect,
            VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            // The right pin length is used from here through DrawEndRight.
            double myPinLength = _memb.PinDistanceR;
            Point2D[] pts = null;
            double innerRightLength = _memb.RightSegDistance;

            switch (_memb.ConnectTypeInnR)
            {
                case SteelConnectTypeEnum.Fix1:
                    if (isDrawConnect)
                    {
                        // Measured from the right node point toward the left. The edges continue
                        // unbroken to DrawEndRight.
                        pts = CalcBothPointsFromRightFix(innerRightLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isDrawConnect)
                    {
                        // Example: segment 1000 and pin 100 give marks at 950 and 1050 from the
                        // right node.
                        pts = CalcBothPointsFromRightFix(innerRightLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerRightLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        // Example: segment 1000 and pin 100 join the incoming points to the mark
                        // at 1050 from the right node, draw a mark at 950, and continue from 950.
                        pts = CalcBothPointsFromRightFix(innerRightLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);

                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);

                        pts = CalcBothPointsFromRightFix(innerRightLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawEndRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    }
                    break;
                case SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        // Example: segment 1000 and pin 100 join to 1050, draw marks at 1150, 850
                        // and 950, and hand 950 to DrawEndRight.
                        pts = CalcBothPointsFromRightFix(innerRightLength + myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerRightLength + myPinLength * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerRightLength - myPinLength * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerRightLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        DrawEndRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    }
                    break;
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix_Hide:
                case SteelConnectTypeEnum.Pin_Hide:
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
                    break;
                // ContMemb and BasePlate end the chain before DrawEndRight, leaving the last edge
                // segments undrawn.
                case SteelConnectTypeEnum.ContMemb:
                case SteelConnectTypeEnum.BasePlate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the right end cap and the last edge segments from the given start points to the
        /// right corners. Extended-tier columns hand over to DrawTierColumnMemberRight.
        /// </summary>
        private void DrawEndRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect,
            VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            #region Column ( Upper ) - Start and End Connection by End Capped Type

            // The tier test here uses the right end (false), while the position test still uses
            // true, as in Draw.
            if (_memb.IsCutForPartialContBeam == false
                && _memb.IsTopPosition(true) == false
                && _memb.IsExstendedColumnTier(false))
            {
                DrawTierColumnMemberRight(leftUpPt, leftDnPt, da, myP, scale, addVal, lineType, lineTypeScale);
                return;
            }

            #endregion

            double myRightSegLength = _memb.RightSegDistance;
            double myPinLength = _memb.PinDistanceR;
            Point2D[] pts = null;

            // Right-end equivalents of the left flags in Draw: a shared outline suppresses the
            // plain right end line.
            bool isSameOutLineRight = _memb.IsSameOutLine(false);
            bool isDirectConnectRight = _memb.IsDirectConnect(false);

            // The same base-plate substitution as the left end, here for a column with nothing
            // connected below its right end.
            SteelConnectTypeEnum connectEndR = _memb.ConnectTypeEndR;

            if (_memb.IsColumnMember() && ExistConnectedLowerGirder(false) == false
                    && ExistConnectedLowerColumn(false) == false)
            {
                connectEndR = SteelConnectTypeEnum.BasePlate;
            }

            switch (connectEndR)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                    // Braces draw the right end line only when _existRightCap was set by the joint
                    // pass.
                    if (IsBrace())
                    {
                        if (_existRightCap)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    else if (_isIntersectWithCol_R == false)
                    {
                        if (isSameOutLineRight == false && _memb.ExceptRightEndCap == false)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                    }
                    // The closing edges run from the start points handed down the chain to the
                    // right corners.
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                // Fix_Hide ignores the brace rule and the column-crossing flag, as on the left
                // end.
                case SteelConnectTypeEnum.Fix_Hide:
                    if (isSameOutLineRight == false && _memb.ExceptRightEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (isSameOutLineRight && isDirectConnectRight)
                    {
                        // The right end uses the pin variant, measured along each edge from RU and
                        // RD. The left end uses the fix variant for the same case.
                        pts = CalcBothPointsFromRightPin(myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else if (_isIntersectWithCol_R == false && _memb.ExceptRightEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightPin(myPinLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Pin1:
                case SteelConnectTypeEnum.Pin_Hide:
                    // Pin ends stop the edges at the mark one pin length in from RU and RD, and no
                    // right end line is drawn.
                    pts = CalcBothPointsFromRightPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);

                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    pts = CalcBothPointsFromRightPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromRightPin(myPinLength * 2);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    // The edges close at the first mark, leaving the gap to the second mark open.
                    pts = CalcBothPointsFromRightPin(myPinLength);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.ContMemb:
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.BasePlate:
                    // The mortar line lies one mortar thickness in from the right node. With
                    // ExceptRightEndCap set, the points fall back to RU and RD and no line is
                    // drawn.
                    pts = CalcBothPointsFromRightFix(ParaManager.Instance.SteelCode.MortarThick);
                    if (_memb.ExceptRightEndCap == false)
                    {
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Judged by this member's entity kind, not by its key.
        /// </summary>
        private bool IsBrace()
        {
            return EntityKindFinder.IsBrace(_memb.AbstractEntity.Kind);
        }

        /// <summary>
        /// Decides from the first non-RC column found at the node. A stored draw setting overrides
        /// the entity's fixed flag, and a node with no entry gives false.
        /// </summary>
        private bool ExistFixedConnectedColumn(int curNodeKey)
        {
            // ret stays false when the node has no entry, or when no non-RC column ending at the
            // node is found.
            bool ret = false;
            T_Key_List nodeHzList;
            AxisSectHzEntity curEty = null;
            SteelMembDrawSetting memSet = null;

            // TryGetValue avoids a failed lookup on a node with no entry.
            if (_axisSectDB.NodeHorzMemb.TryGetValue(curNodeKey, out nodeHzList))
            {
                foreach (int hzK in nodeHzList)
                {
                    // Columns are picked by key through Const.IsColumn before the entity is read.
                    if (Const.IsColumn(hzK))
                    {
                        _axisSectDB.GetHorzMember(hzK, ref curEty);

                        // RC columns are passed over, and the search continues with the next key.
                        if (EntityKindFinder.IsRCColumn(curEty.Kind))
                        {
                            continue;
                        }

                        DBManager.Instance.GetSteelMembDrawSetting(hzK, ref memSet);
                        // Only a column whose end lies on this node decides the result. A column
                        // passing through is skipped, and the loop goes on.
                        if (curEty.NodeIDL == curNodeKey)
                        {
                            if (memSet != null)
                            {
                                ret = SteelConnectTypeFinder.IsFixedType(memSet.ConnectEndI);
                                break;
                            }
                            ret = curEty.IsFixedI;
                            break;
                        }
                        else if (curEty.NodeIDR == curNodeKey)
                        {
                            if (memSet != null)
                            {
                                ret = SteelConnectTypeFinder.IsFixedType(memSet.ConnectEndJ);
                                break;
                            }
                            ret = curEty.IsFixedJ;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses TierDistance and ConnectTypeTier copied in by GetBothPointsForLowerPart, measured
        /// from the right node.
        /// </summary>
        private void DrawTierColumnMemberRight(Point2D leftUpPt, Point2D leftDnPt,
            VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            // TierDistance and ConnectTypeTier are copied in by GetBothPointsForLowerPart during
            // the joint pass. If that pass did not run, they keep whatever values _memb already
            // holds.
            double myTierLength = _memb.TierDistance;
            double myPinLength = _memb.PinDistanceR;
            Point2D[] pts = null;

            // The tier marks are measured back from the right node point.
            switch (_memb.ConnectTypeTier)
            {
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                    // Example: tier 600 draws one mark at 600 from the right node and closes the
                    // edges there.
                    pts = CalcBothPointsFromRightEnd(myTierLength);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    if (_memb.IsSameOutLine(false))
                    {
                        // Example: tier 600 and pin 100 draw a mark at 550 with a shared outline,
                        // or marks at 500 and 600 otherwise.
                        pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightEnd(myTierLength);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    // The edges end at the full tier distance in both Fix2 cases.
                    pts = CalcBothPointsFromRightEnd(myTierLength);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Pin1:
                    // Example: tier 600 and pin 100 draw a mark at 550 and close the edges on it.
                    pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength * 0.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    // Example: tier 600 and pin 100 draw marks at 550 and 450, and the edges end
                    // at 550.
                    pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength * 0.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength * 1.5);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);

                    pts = CalcBothPointsFromRightEnd(myTierLength - myPinLength * 0.5);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    break;
                // BasePlate draws nothing, and the edges from the chain are left open.
                case SteelConnectTypeEnum.BasePlate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// position 0 resets the left end, 1 the right end and 3 both. Any other value changes
        /// nothing. The corners are written directly, so the modify flags are cleared here rather
        /// than raised.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            // Null point written into the middle slots of each reset end, so Draw draws no joins
            // there.
            Point2D pt00 = new Point2D(0, 0);
            pt00.NULL = true;
            double[] widths;
            bool[] left;
            // Recomputes the untrimmed positions from the node points, the section widths and the
            // end offsets.
            GetSectionWidths(_memb, out widths, out left);
            double widthL = widths[0];
            double widthR = widths[widths.Length - 1];

            double endLOffset = _memb.AbstractEntity.EL;
            double endROffset = _memb.AbstractEntity.ER;

            // if Column and Web Direction is X-Axis then exchange rank
            if (EntityKindFinder.IsColumn(_memb.AbstractEntity.Kind)
                && ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == HzEntityNameLocation.DOWN_RIGHT)
            {
                endLOffset = -endROffset;
                endROffset = -endROffset;
            }

            // Each reset end gets its two edge corners and two middle slots back.
            switch (position)
            {
                // Left reset: LDM, LD, LU and LUM. The right corners, the right flags and
                // _existRightCap keep their values.
                case 0:             // Left
                    _pointList[0] = pt00;
                    _pointList[1] = MathLib.Geo2DOperations.GetVerticalPoint(_lpt, _rpt, widthL + endLOffset, true);
                    _pointList[6] = MathLib.Geo2DOperations.GetVerticalPoint(_lpt, _rpt, widthR + endLOffset, true);
                    _pointList[7] = pt00;

                    // The flags are cleared after the direct writes. Writing through LD or LU
                    // instead would raise them again.
                    _modifyLU = false;
                    _modifyLD = false;

                    _existLeftCap = false;
                    break;
                // Right reset: RD, RDM, RUM and RU. The left side is untouched.
                case 1:             // Right
                    _pointList[2] = MathLib.Geo2DOperations.GetVerticalPoint(_rpt, _lpt, widthL + endROffset, false);
                    _pointList[3] = pt00;
                    _pointList[4] = pt00;
                    _pointList[5] = MathLib.Geo2DOperations.GetVerticalPoint(_rpt, _lpt, widthR + endROffset, false);

                    _modifyRU = false;
                    _modifyRD = false;

                    _existRightCap = false;
                    break;
                // Both ends are rewritten and all four flags and both cap fields are cleared. LCap
                // and RCap are not touched.
                case 3:         // Both
                    _pointList[0] = pt00;
                    _pointList[1] = MathLib.Geo2DOperations.GetVerticalPoint(_lpt, _rpt, widthL + endLOffset, true);
                    _pointList[2] = MathLib.Geo2DOperations.GetVerticalPoint(_rpt, _lpt, widthL + endROffset, false);
                    _pointList[3] = pt00;
                    _pointList[4] = pt00;
                    _pointList[5] = MathLib.Geo2DOperations.GetVerticalPoint(_rpt, _lpt, widthR + endROffset, false);
                    _pointList[6] = MathLib.Geo2DOperations.GetVerticalPoint(_lpt, _rpt, widthR + endLOffset, true);
                    _pointList[7] = pt00;

                    _modifyLU = false;
                    _modifyLD = false;
                    _modifyRU = false;
                    _modifyRD = false;

                    _existLeftCap = false;
                    _existRightCap = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Entry point for one pair at a joint. Lower-girder column joints are skipped.
        /// Pass-through members win next. After that, a non-pinned column or pass-through member is
        /// master; otherwise the Equal rules decide.
        /// </summary>
        public override void CalcInsideJointForSteel(int curNodeKey, ref DrawSectSteelBeam m2)
        {
            // isCaseOne1 and isCaseOne2 mark which member, if either, leads the joint.
            bool isCaseOne1 = false;
            bool isCaseOne2 = false;

            // check if exist pin
            bool isPin1 = IsPinConnection(curNodeKey);
            bool isPin2 = m2.SteelBeam.IsPinConnection(curNodeKey);

            if (IsColumnConnectWithLowerGirder(curNodeKey, m2, isPin1, isPin2))
            {
                return;
            }

            #region Continuous Member Joint ( Not Have Common Node )
            // check if continuous member
            bool isContinuousMemb1;
            bool isContinuousMemb2;
            // CaseOne : Inner Joint ( Girder & Girder )
            // CaseTwo : Inner Joint ( Column & Column )
            if (CalcContinuousMemberjoint(curNodeKey, m2, out isContinuousMemb1, out isContinuousMemb2))
            {
                // Returns once one member passing through has been resolved, since the slave trim
                // is already done.
                return;
            }
            #endregion
            // check if exist master shape
            bool isMaster1 = IsMasterConnectShape(curNodeKey);
            // The master shapes only affect the case where one member leads, deciding whether it
            // also gets a master fit.
            bool isMaster2 = m2.SteelBeam.IsMasterConnectShape(curNodeKey);

            // Member 1 leads when it is not pinned and either runs through the node or is a column
            // meeting a non-column.
            isCaseOne1 = !isPin1
                && ((isContinuousMemb1 && !isContinuousMemb2)
                || (_memb.IsColumnMember() && !m2.IsColumnMember()));

            // By this point the two continuity flags are equal, because an unequal pair returned
            // above. Only the column test can therefore set isCaseOne1 or isCaseOne2.
            isCaseOne2 = !isPin2
                && ((isContinuousMemb1 == false && isContinuousMemb2)
                || (_memb.IsColumnMember() == false && m2.IsColumnMember()));

            // Here the master fit runs before the slave trim of m2, the reverse of the order used
            // in CalcInsideJointForSteel_Equal.
            if (isCaseOne1 && !isCaseOne2)
            {
                // A master fit is applied only when this member's shape is a master shape. m2 is
                // cut as slave either way.
                if (m2.DrawingType == 1)
                {
                    DrawSectSteelBeamType1 m2Tmp = (DrawSectSteelBeamType1)m2.SteelBeam;
                    if (isMaster1)
                    {
                        CalcInsideJointForSteel_Master(curNodeKey, m2Tmp);
                    }
                    m2Tmp.CalcInsideJointForSteel_Slave(curNodeKey, this);
                }
                else
                {
                    // A Type2 partner is only trimmed as slave, with no master step for this
                    // member.
                    DrawSectSteelBeamType2 m2Tmp = (DrawSectSteelBeamType2)m2.SteelBeam;
                    m2Tmp.CalcInsideJointForSteel_Slave(curNodeKey, this);
                }
            }
            else if (isCaseOne1 == false && isCaseOne2)
            {
                // m2 leads: it gets a master fit if its shape is a master shape, and this member
                // is then cut as slave.
                if (m2.DrawingType == 1)
                {
                    DrawSectSteelBeamType1 m2Tmp = (DrawSectSteelBeamType1)m2.SteelBeam;
                    if (isMaster2)
                    {
                        m2Tmp.CalcInsideJointForSteel_Master(curNodeKey, this);
                    }
                    CalcInsideJointForSteel_Slave(curNodeKey, m2Tmp);
                }
                else
                {
                    DrawSectSteelBeamType2 m2Tmp = (DrawSectSteelBeamType2)m2.SteelBeam;
                    CalcInsideJointForSteel_Slave(curNodeKey, m2Tmp);
                }
            }
            else
            {
                // Both members lead or neither does, and the Equal rules decide on drawing type.
                if (m2.DrawingType == 1)
                {
                    DrawSectSteelBeamType1 m2Tmp = (DrawSectSteelBeamType1)m2.SteelBeam;
                    CalcInsideJointForSteel_Equal(curNodeKey, m2Tmp);
                }
                else
                {
                    DrawSectSteelBeamType2 m2Tmp = (DrawSectSteelBeamType2)m2.SteelBeam;
                    CalcInsideJointForSteel_Equal(curNodeKey, m2Tmp);
                }
            }
        }

        /// <summary>
        /// Fits this member's end at the node to a column's steel outline. Pinned ends use the
        /// outline from GetOutLinePointsOnlySteel(false), the others the one from
        /// GetOutLinePointsOnlySteel(true).
        /// </summary>
        public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectVerticalMember col)
        {
            // pt1 and pt2 are scratch copies of a corner and its middle point. The results are
            // written back only when not null.
            Point2D pt1, pt2;
            Point2DList conPts = new Point2DList();
            bool isPin = false;

            // Both ends on one node are handled as the left end.
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                {
                    col.GetOutLinePointsOnlySteel(false, ref conPts);
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref conPts);
                }
                // LUM is passed in so that the middle-point search can replace it.
                pt1 = LU;
                pt2 = LUM;
                // RU, the far corner of the upper edge, fixes the edge direction used against the
                // outline.
                GetCrossPointWidthColumn(isPin, conPts, RU, ref pt1, ref pt2);
                // A null result leaves the existing corner in place.
                LU = pt1.NULL ? LU : pt1;
                LUM = pt2.NULL ? LUM : pt2;

                // The lower edge follows the same steps, with RD as its far corner.
                pt1 = LD;
                pt2 = LDM;
                GetCrossPointWidthColumn(isPin, conPts, RD, ref pt1, ref pt2);
                LD = pt1.NULL ? LD : pt1;
                LDM = pt2.NULL ? LDM : pt2;

                // Checked after both corners have moved, against the same outline list. Since the
                // assignments above go through the properties, ModifyLU and ModifyLD are now
                // raised even where the old corner was kept.
                _isIntersectWithCol_L = CheckIntersect(LU, LD, conPts);
            }
            else
            {
                if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                {
                    col.GetOutLinePointsOnlySteel(false, ref conPts);
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref conPts);
                }

                // Right end: the same steps, with the left corners as far points.
                pt1 = RU;
                pt2 = RUM;

                // LU is the far corner for the upper edge at the right end.
                GetCrossPointWidthColumn(isPin, conPts, LU, ref pt1, ref pt2);
                RU = pt1.NULL ? RU : pt1;
                RUM = pt1.NULL ? RUM : pt2;

                // Lower edge at the right end, with LD as its far corner.
                pt1 = RD;
                pt2 = RDM;
                GetCrossPointWidthColumn(isPin, conPts, LD, ref pt1, ref pt2);
                RD = pt1.NULL ? RD : pt1;
                RDM = pt2.NULL ? RDM : pt2;

                // Computed from the final right corners. True suppresses the plain right end line
                // in DrawEndRight for None and Fix1 non-braces.
                _isIntersectWithCol_R = CheckIntersect(RU, RD, conPts);
            }
        }

        /// <summary>
        /// Clears the middle points so Draw adds no joins to them at that end.
        /// </summary>
        public override void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
        {
            // Each side is cleared independently, so both flags may be passed together.
            if (isLeftPt)
            {
                // NullPoint gives points marked NULL, which the join tests in Draw skip. Assigning
                // through the middle properties raises no modify flag.
                LUM = Point2D.NullPoint();
                LDM = Point2D.NullPoint();
            }
            if (isRightPt)
            {
                RUM = Point2D.NullPoint();
                RDM = Point2D.NullPoint();
            }
        }

        /// <summary>
        /// Treats ptList as a closed polygon. The last vertex wraps back to the first.
        /// </summary>
        private bool CheckIntersect(Point2D startPt, Point2D endPt, Point2DList ptList)
        {
            // crossPoint is only an output slot. The first crossing found ends the scan.
            Point2D crossPoint = new Point2D();
            crossPoint.NULL = true;
            // An empty list skips the loop and gives false.
            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D pt1 = ptList[i];
                // Example: with four vertices, i = 3 pairs vertex 3 with vertex 0, closing the
                // polygon.
                Point2D pt2 = ptList[ptList.Count <= i + 1 ? 0 : i + 1];
                if (Geo2D.GetLineIntersectPoint2D(startPt, endPt, pt1, pt2, ref crossPoint))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
