/*
 * Represents a steel member of an axis section whose outline points, drawing and joint trimming
 * all live in a separate shape object, kept in _steelBeam. The constructor reads the member's
 * connection data from its draw setting in the database, then SetDrawingType builds the shape from
 * the current node coordinates. Point properties, Draw and the joint calls only forward to that
 * shape. The end-situation queries look at the other members stored at an end node of the axis
 * section and return as soon as one of them matches.
 */
using System;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Steel member (beam, girder, brace or column) in an axis section. It keeps the member's
    /// connection data (from its SteelMembDrawSetting) and the joint situation at both ends, read
    /// from the axis section; the outline is drawn by SteelBeam: DrawSectSteelBeamType1 for drawing
    /// type 1 (real-scale outline), DrawSectSteelBeamType2 otherwise (single line with symbols).
    /// </summary>
    public class DrawSectSteelBeam : AbsDrawSectHorizontalMember
    {
        /// <summary>
        /// Replaced by each SetDrawingType call. LU/LD/RU/RD, drawing and joint work all act on
        /// whichever instance is current.
        /// </summary>
        protected AbsDrawSectSteelBeamType _steelBeam;
        protected int _drawingType;
        /// <summary>
        /// Scales the section widths returned by GetDistance_Up and GetDistance_Dn, and is passed
        /// to the type 1 shape.
        /// </summary>
        protected double _depthScale = 1.0;

        /// <summary>
        /// These stay at the enum default when no draw setting is found. ConnectTypeTier is set
        /// only through its property.
        /// </summary>
        private SteelConnectTypeEnum _connectTypeEndL, _connectTypeEndR, _connectTypeInnL, _connectTypeInnR, _connectTypeTier;
        private MembConnectShape _connectShapeL = MembConnectShape.NotDefined, _connectShapeR = MembConnectShape.NotDefined;
        /// <summary>
        /// These stay 0 without a draw setting. _tierDistance is set only through TierDistance.
        /// </summary>
        private double _pinDistanceL, _pinDistanceR, _leftSegDistance, _rightSegDistance, _tierDistance;
        /// <summary>
        /// Changed only by SetCutMember.
        /// </summary>
        private bool _isCutForPartialContBeam, _exceptLeftEndCap, _exceptRightEndCap;

        public DrawSectSteelBeam()
        {
            _materialType = "S";
        }

        public DrawSectSteelBeam(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent, int subDisplayMethod, double depthScale)
            : base(axisSectDB, membKey, ent)
        {
            _materialType = "S";
            // subDisplayMethod is only the default. A stored DrawType of 1 or 2 overrides it, and
            // any other stored value keeps it. For example, subDisplayMethod 1 with DrawType 2
            // gives type 2.
            int drawingType = subDisplayMethod;
            SteelMembDrawSetting set = null;
            if (GetSteelMembDrawSetting(ref set) && set != null)
            {
                _connectTypeEndL = (SteelConnectTypeEnum)set.ConnectEndI;
                _connectTypeEndR = (SteelConnectTypeEnum)set.ConnectEndJ;
                _connectTypeInnL = (SteelConnectTypeEnum)set.ConnectInnI;
                _connectTypeInnR = (SteelConnectTypeEnum)set.ConnectInnJ;
                _leftSegDistance = set.SegDistI;
                _rightSegDistance = set.SegDistJ;
                _pinDistanceL = set.PinDistI;
                _pinDistanceR = set.PinDistJ;
                _connectShapeL = (MembConnectShape)set.ConnectShapeI;
                _connectShapeR = (MembConnectShape)set.ConnectShapeJ;
                if (set.DrawType == 1 || set.DrawType == 2) drawingType = (int)set.DrawType;
            }
            // Runs after the connection fields are filled, so the shape built there is handed a
            // member whose data is already set.
            SetDrawingType(drawingType, depthScale);
        }

        #region Properties
        public AbsDrawSectSteelBeamType SteelBeam { get { return _steelBeam; } }
        public int DrawingType { get { return _drawingType; } }

        public SteelConnectTypeEnum ConnectTypeEndL { get { return _connectTypeEndL; } set { _connectTypeEndL = value; } }
        public SteelConnectTypeEnum ConnectTypeEndR { get { return _connectTypeEndR; } set { _connectTypeEndR = value; } }
        public SteelConnectTypeEnum ConnectTypeInnL { get { return _connectTypeInnL; } set { _connectTypeInnL = value; } }
        public SteelConnectTypeEnum ConnectTypeInnR { get { return _connectTypeInnR; } set { _connectTypeInnR = value; } }
        /// <summary>Inner connection of the column tier this member meets (set by the shapes).</summary>
        public SteelConnectTypeEnum ConnectTypeTier { get { return _connectTypeTier; } set { _connectTypeTier = value; } }
        public double TierDistance { get { return _tierDistance; } set { _tierDistance = value; } }
        public MembConnectShape ConnectShapeL { get { return _connectShapeL; } set { _connectShapeL = value; } }
        public MembConnectShape ConnectShapeR { get { return _connectShapeR; } set { _connectShapeR = value; } }
        public double PinDistanceL { get { return _pinDistanceL; } }
        public double PinDistanceR { get { return _pinDistanceR; } }
        public double LeftSegDistance { get { return _leftSegDistance; } }
        public double RightSegDistance { get { return _rightSegDistance; } }

        public bool IsCutForPartialContBeam { get { return _isCutForPartialContBeam; } }
        public bool ExceptLeftEndCap { get { return _exceptLeftEndCap; } }
        public bool ExceptRightEndCap { get { return _exceptRightEndCap; } }

        /// <summary>
        /// These read and write the current shape's corners. This class keeps no points of its own.
        /// </summary>
        public override Point2D LU { get { return _steelBeam.GetPoint_LeftUp(); } set { _steelBeam.SetLU(value); } }
        public override Point2D LD { get { return _steelBeam.GetPoint_LeftDn(); } set { _steelBeam.SetLD(value); } }
        public override Point2D RU { get { return _steelBeam.GetPoint_RightUp(); } set { _steelBeam.SetRU(value); } }
        public override Point2D RD { get { return _steelBeam.GetPoint_RightDn(); } set { _steelBeam.SetRD(value); } }
        #endregion

        /// <summary>
        /// Marks the member as cut by a partial continuous beam detail, and which end caps are
        /// then left out.
        /// </summary>
        public void SetCutMember(bool isCut, bool exceptLeftEndCap, bool exceptRightEndCap)
        {
            _isCutForPartialContBeam = isCut;
            _exceptLeftEndCap = exceptLeftEndCap;
            _exceptRightEndCap = exceptRightEndCap;
        }

        /// <summary>
        /// Node positions are fetched again from the axis section on every call. Only the type 1
        /// shape receives depthScale, although _depthScale is stored for either type.
        /// </summary>
        public override void SetDrawingType(int type, double depthScale)
        {
            _drawingType = type;
            _depthScale = depthScale;
            Node nodeL = null, nodeR = null;
            _axisSectDB.GetNewNode(_abstractEntity.NodeIDL, ref nodeL);
            _axisSectDB.GetNewNode(_abstractEntity.NodeIDR, ref nodeR);
            Point2D ptI = new Point2D(nodeL.X, nodeL.Y);
            Point2D ptJ = new Point2D(nodeR.X, nodeR.Y);

            // Any type other than 1 (for example 0 or 2) gets the single-line type 2 shape.
            if (type == 1)
                _steelBeam = new DrawSectSteelBeamType1(_axisSectDB, this, ptI, ptJ, depthScale);
            else
                _steelBeam = new DrawSectSteelBeamType2(_axisSectDB, this, ptI, ptJ);
        }

        public override bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            // The setting is looked up by member key in the DBManager singleton, not in the axis
            // section.
            return DBManager.Instance.GetSteelMembDrawSetting(MemberKey, ref set);
        }

        public override DrawSectSteelBeam CastSteel()
        {
            return this;
        }

        public override double GetDistance_Up()
        {
            double[] widths;
            bool[] visibles;
            AbsDrawSectSteelBeamType.GetSectionWidths(this, out widths, out visibles);
            // The last section width scaled gives the upper distance. For example, widths {w0, …,
            // wn} with _depthScale 2 give 2·wn.
            return widths[widths.Length - 1] * _depthScale;
        }

        public override double GetDistance_Dn()
        {
            double[] widths;
            bool[] visibles;
            AbsDrawSectSteelBeamType.GetSectionWidths(this, out widths, out visibles);
            // The first width scaled gives the lower distance, e.g. 2·w0 for _depthScale 2.
            return widths[0] * _depthScale;
        }

        #region Draw
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            _steelBeam.Draw(da, myP, scale, addVal, lineType, lineTypeScale);
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale, MemberType memberType, double dimLoc, bool drawDim)
        {
            _steelBeam.Draw(da, myP, scale, addVal, lineType, lineTypeScale, memberType, dimLoc, drawDim);
        }
        #endregion

        #region Joints
        public override void InitializeMemberEnd(int position)
        {
            _steelBeam.InitializeMemberEnd(position);
        }

        public override void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
        {
            _steelBeam.SetMiddlePointAsNullPoint(isLeftPt, isRightPt);
        }

        public override void CalcInsideJointOneMember(int nodeKey, ref AbsDrawSectVerticalMember col)
        {
            // A lone column joint goes to the shape's column overload of CalcInsideJointForSteel.
            _steelBeam.CalcInsideJointForSteel(nodeKey, ref col);
        }

        public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
        {
            // When CastSteel yields null, no joint with m2 is computed.
            DrawSectSteelBeam steel2 = m2.CastSteel();
            if (steel2 != null)
                _steelBeam.CalcInsideJointForSteel(curNodeKey, ref steel2);
        }

        public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectHorizontalMember m2, ref AbsDrawSectVerticalMember col)
        {
            // The column is trimmed first, then the other member, the same order the concrete
            // member uses.
            _steelBeam.CalcInsideJointForSteel(curNodeKey, ref col);
            CalcInsideJointForSteel(curNodeKey, ref m2);
        }
        #endregion

        #region Joint situation at the ends (read from the axis section)
        private int EndNode(bool isLeft)
        {
            return isLeft ? _abstractEntity.NodeIDL : _abstractEntity.NodeIDR;
        }

        /// <summary>
        /// Calls test on every other member of the axis section that has nodeKey among its nodes.
        /// </summary>
        private bool AnyOtherAtNode(int nodeKey, Func<int, AxisSectHzEntity, bool> test)
        {
            T_Key_List keys;
            // NodeHorzMemb lists the member keys stored at each node. An unknown node or a missing
            // axis section gives false.
            if (_axisSectDB == null || !_axisSectDB.NodeHorzMemb.TryGetValue(nodeKey, out keys)) return false;
            foreach (int key in keys)
            {
                // Skips this member itself so that it never matches its own test.
                if (key == MemberKey) continue;
                AxisSectHzEntity ent = null;
                // Keys whose entity cannot be read are skipped. The scan stops at the first test
                // that returns true.
                if (_axisSectDB.GetHorzMember(key, ref ent) && ent != null && test(key, ent)) return true;
            }
            return false;
        }

        public bool IsExistConnectedColumn(bool isLeft)
        {
            return AnyOtherAtNode(EndNode(isLeft), (k, e) => EntityKindFinder.IsColumn(e.Kind));
        }

        public bool IsExistGirder(bool isLeft)
        {
            return AnyOtherAtNode(EndNode(isLeft), (k, e) => EntityKindFinder.IsGirder(e.Kind));
        }

        public bool IsExistBrace(bool isLeft)
        {
            return AnyOtherAtNode(EndNode(isLeft), (k, e) => EntityKindFinder.IsBrace(e.Kind));
        }

        /// <summary>
        /// A girder runs through the end node: the node lies on it but is neither of its ends.
        /// </summary>
        public bool IsExistPenetratingGirder(bool isLeft)
        {
            int node = EndNode(isLeft);
            // For example, a girder with nodes 10 and 12 that is listed at end node 11 counts. A
            // girder that ends at 11 does not.
            return AnyOtherAtNode(node, (k, e) => EntityKindFinder.IsGirder(e.Kind) && e.NodeIDL != node && e.NodeIDR != node);
        }

        /// <summary>
        /// The end node is the top of the columns there: a column meets it and none goes on above.
        /// </summary>
        public bool IsTopPosition(bool isLeft)
        {
            int node = EndNode(isLeft);
            Node nd = null;
            if (!_axisSectDB.GetNewNode(node, ref nd)) return false;
            bool hasColumn = false, hasUpper = false;
            // The callback always returns false, so every member at the node is visited. The
            // result is collected in hasColumn and hasUpper.
            AnyOtherAtNode(node, (k, e) =>
            {
                if (!EntityKindFinder.IsColumn(e.Kind)) return false;
                hasColumn = true;
                Node other = null;
                // The column's far node is compared with this end node. For example, a column from
                // node 5 (Y 0) to node 8 (Y 3000) seen at node 8 has its far node lower, so
                // hasUpper stays false and node 8 is a top. A far node at the same Y is not
                // counted as upper.
                if (_axisSectDB.GetNewNode(e.NodeIDL == node ? e.NodeIDR : e.NodeIDL, ref other) && other.Y > nd.Y) hasUpper = true;
                return false;
            });
            return hasColumn && !hasUpper;
        }

        /// <summary>
        /// The steel column meeting the end has an inner tier (a segment distance) at that node.
        /// </summary>
        public bool IsExstendedColumnTier(bool isLeft)
        {
            int node = EndNode(isLeft);
            return AnyOtherAtNode(node, (k, e) =>
            {
                if (!EntityKindFinder.IsColumn(e.Kind)) return false;
                SteelMembDrawSetting set = null;
                // k is the column's own key, so its setting is read rather than this member's.
                if (!DBManager.Instance.GetSteelMembDrawSetting(k, ref set) || set == null) return false;
                // SegDistI is used when the column's left node is this node, otherwise SegDistJ.
                // Only a positive distance counts.
                return (e.NodeIDL == node ? set.SegDistI : set.SegDistJ) > 0;
            });
        }

        /// <summary>
        /// The member going on from the end in the same line has the same section, so the outline
        /// runs on without an end line.
        /// </summary>
        public bool IsSameOutLine(bool isLeft)
        {
            int node = EndNode(isLeft);
            // This is compared below with each candidate's direction from the shared node to its
            // far node.
            Vector2D myDir = GetVector2D(node);
            return AnyOtherAtNode(node, (k, e) =>
            {
                // The candidate needs the same SecID and must have the node as one of its ends. A
                // member that only passes through the node is rejected.
                if (e.SecID != _abstractEntity.SecID || (e.NodeIDL != node && e.NodeIDR != node)) return false;
                Node a = null, b = null;
                if (!_axisSectDB.GetNewNode(e.NodeIDL == node ? e.NodeIDL : e.NodeIDR, ref a)) return false;
                if (!_axisSectDB.GetNewNode(e.NodeIDL == node ? e.NodeIDR : e.NodeIDL, ref b)) return false;
                Vector2D otherDir = new Vector2D(b.X - a.X, b.Y - a.Y);
                // The two angles must differ by π within 1e-6. For example, 0 and π pass, as do
                // π/2 and 3π/2.
                return Math.Abs(Math.Abs(myDir.GetRad2PI - otherDir.GetRad2PI) - Math.PI) < 1.0e-6;
            });
        }

        /// <summary>
        /// The end is connected directly (a fixed, welded connection type).
        /// </summary>
        public bool IsDirectConnect(bool isLeft)
        {
            // Only the end connection type is checked, not the inner one.
            return SteelConnectTypeFinder.IsFixedType(isLeft ? _connectTypeEndL : _connectTypeEndR);
        }

        public bool IsPinConnection(int nodeKey)
        {
            // An end that is not direct counts as a pin. A node that is neither end gives false.
            if (nodeKey == _abstractEntity.NodeIDL) return !IsDirectConnect(true);
            if (nodeKey == _abstractEntity.NodeIDR) return !IsDirectConnect(false);
            return false;
        }
        #endregion
    }
}
