using System;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Concrete member (beam, girder, brace, column) seen in an axis section: an outline between
    /// its two node points, the upper edge LU-RU at GetDistance_Up and the lower edge LD-RD at
    /// GetDistance_Dn from the member line (both given by the subclass). Joints trim the ends:
    /// against a column outline to its face, against another concrete member to the first of its
    /// edges met from the far end. The middle points LUM/LDM/RUM/RDM, when set, run from a corner
    /// along the joint face and are drawn too; an end that no joint touched is closed by an end
    /// line.
    /// </summary>
    public class DrawSectRCHorizontalMemb : AbsDrawSectHorizontalMember
    {
        protected Point2D _lu, _ld, _ru, _rd, _lum, _ldm, _rum, _rdm;
        protected Point2D _lNodePt, _rNodePt;
        protected double _depthScale = 1.0;
        protected bool _jointL, _jointR;

        #region Constructor
        public DrawSectRCHorizontalMemb()
        {
            _materialType = "C";
            _lum = _ldm = _rum = _rdm = Point2D.NullPoint();
        }

        public DrawSectRCHorizontalMemb(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent)
            : this(axisSectDB, membKey, ent, 1.0)
        {
        }

        public DrawSectRCHorizontalMemb(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent, double depthScale)
            : base(axisSectDB, membKey, ent)
        {
            _materialType = "C";
            _depthScale = depthScale;
            Node nodeL = null, nodeR = null;
            _axisSectDB.GetNewNode(ent.NodeIDL, ref nodeL);
            _axisSectDB.GetNewNode(ent.NodeIDR, ref nodeR);
            _lNodePt = new Point2D(nodeL.X, nodeL.Y);
            _rNodePt = new Point2D(nodeR.X, nodeR.Y);
            InitializeMemberEnd(3);
        }
        #endregion

        #region Points
        public override Point2D LU { get { return _lu; } set { _lu = value; } }
        public override Point2D LD { get { return _ld; } set { _ld = value; } }
        public override Point2D RU { get { return _ru; } set { _ru = value; } }
        public override Point2D RD { get { return _rd; } set { _rd = value; } }
        public Point2D LUM { get { return _lum; } set { _lum = value; } }
        public Point2D LDM { get { return _ldm; } set { _ldm = value; } }
        public Point2D RUM { get { return _rum; } set { _rum = value; } }
        public Point2D RDM { get { return _rdm; } set { _rdm = value; } }
        public Point2D LeftNodePoint { get { return _lNodePt; } }
        public Point2D RightNodePoint { get { return _rNodePt; } }

        public override Point2DList PointList
        {
            get
            {
                Point2DList list = new Point2DList();
                list.Add(_lu); list.Add(_ld); list.Add(_rd); list.Add(_ru);
                return list;
            }
        }

        protected override Point2D GetPoint_LeftUp() { return _lu; }
        protected override Point2D GetPoint_LeftDn() { return _ld; }
        protected override Point2D GetPoint_RightUp() { return _ru; }
        protected override Point2D GetPoint_RightDn() { return _rd; }
        #endregion

        public override DrawSectRCHorizontalMemb CastRC()
        {
            return this;
        }

        public override DrawSectRCHorizontalMemb CastRC(int curNodeKey, Vector2D m2Dir)
        {
            return this;
        }

        /// <summary>
        /// Puts the corners of one end back on the untrimmed outline: 0 left, 1 right, 3 both.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            double up = GetDistance_Up() * _depthScale;
            double dn = GetDistance_Dn() * _depthScale;
            if (position == 0 || position == 3)
            {
                _lu = Geo2DOperations.GetVerticalPoint(_lNodePt, _rNodePt, up, true);
                _ld = Geo2DOperations.GetVerticalPoint(_lNodePt, _rNodePt, dn, true);
                _lum = _ldm = Point2D.NullPoint();
                _jointL = false;
            }
            if (position == 1 || position == 3)
            {
                _ru = Geo2DOperations.GetVerticalPoint(_rNodePt, _lNodePt, up, false);
                _rd = Geo2DOperations.GetVerticalPoint(_rNodePt, _lNodePt, dn, false);
                _rum = _rdm = Point2D.NullPoint();
                _jointR = false;
            }
        }

        public override void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
        {
            if (isLeftPt) _lum = _ldm = Point2D.NullPoint();
            if (isRightPt) _rum = _rdm = Point2D.NullPoint();
        }

        #region Draw
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            short[] lineType = new short[] { 0, 0 };
            double[] lineTypeScale = new double[] { 1.0, 1.0 };
            Draw(da, myP, scale, addVal, lineType, lineTypeScale);
        }

        /// <summary>
        /// Upper and lower edges, the middle edges where a joint set them, and the end lines of
        /// free ends; lineType[0]/lineTypeScale[0] are used.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            short lt = lineType[0];
            double lts = lineTypeScale[0];
            DrawLineAsTranslatedCoord(da, _lu, _ru, myP, scale, addVal, lt, lts);
            DrawLineAsTranslatedCoord(da, _ld, _rd, myP, scale, addVal, lt, lts);
            if (!_lum.NULL) DrawLineAsTranslatedCoord(da, _lum, _lu, myP, scale, addVal, lt, lts);
            if (!_ldm.NULL) DrawLineAsTranslatedCoord(da, _ld, _ldm, myP, scale, addVal, lt, lts);
            if (!_rum.NULL) DrawLineAsTranslatedCoord(da, _ru, _rum, myP, scale, addVal, lt, lts);
            if (!_rdm.NULL) DrawLineAsTranslatedCoord(da, _rdm, _rd, myP, scale, addVal, lt, lts);
            if (!_jointL) DrawLineAsTranslatedCoord(da, _lu, _ld, myP, scale, addVal, lt, lts);
            if (!_jointR) DrawLineAsTranslatedCoord(da, _ru, _rd, myP, scale, addVal, lt, lts);
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale, MemberType memberType, double dimLoc, bool drawDim)
        {
            Draw(da, myP, scale, addVal, lineType, lineTypeScale);
        }
        #endregion

        #region Joints
        /// <summary>
        /// Trims the end at nodeKey to the face of the column outline, seen from the far end.
        /// </summary>
        public override void CalcInsideJointOneMember(int nodeKey, ref AbsDrawSectVerticalMember col)
        {
            if (col == null) return;
            Point2DList colPts = new Point2DList();
            col.GetOutLinePoints(true, ref colPts);
            if (colPts.Count < 3) return;

            bool isLeft = nodeKey == _abstractEntity.NodeIDL;
            if (!isLeft && nodeKey != _abstractEntity.NodeIDR) return;

            Point2D pt = Point2D.NullPoint();
            if (isLeft)
            {
                if (CountIntersectPointFromMemberToColumn(colPts, _ru, _lu, true, ref pt) > 0 && !pt.NULL) _lu = pt;
                if (CountIntersectPointFromMemberToColumn(colPts, _rd, _ld, true, ref pt) > 0 && !pt.NULL) _ld = pt;
                _jointL = true;
            }
            else
            {
                if (CountIntersectPointFromMemberToColumn(colPts, _lu, _ru, true, ref pt) > 0 && !pt.NULL) _ru = pt;
                if (CountIntersectPointFromMemberToColumn(colPts, _ld, _rd, true, ref pt) > 0 && !pt.NULL) _rd = pt;
                _jointR = true;
            }
        }

        /// <summary>
        /// Concrete against concrete at curNodeKey. A column is not cut by the members framing
        /// into it. Each edge of this member is cut at the first edge line of m2 met when coming
        /// from this member's far end; an m2 in line with this member (no crossing) just joins it,
        /// leaving the end open.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
        {
            DrawSectRCHorizontalMemb rc2 = m2.CastRC(curNodeKey, GetVector2D(curNodeKey));
            if (rc2 == null || rc2 == this) return;
            if (IsColumnMember() && !rc2.IsColumnMember()) return;

            bool isLeft = curNodeKey == _abstractEntity.NodeIDL;
            if (!isLeft && curNodeKey != _abstractEntity.NodeIDR) return;

            if (isLeft)
            {
                _lu = CutEdge(_ru, _lu, rc2);
                _ld = CutEdge(_rd, _ld, rc2);
                _jointL = true;
            }
            else
            {
                _ru = CutEdge(_lu, _ru, rc2);
                _rd = CutEdge(_ld, _rd, rc2);
                _jointR = true;
            }
        }

        protected override void CalcInsideJointForConcrete(int curNodeKey, ref AbsDrawSectHorizontalMember m2, ref AbsDrawSectVerticalMember col)
        {
            CalcInsideJointOneMember(curNodeKey, ref col);
            CalcInsideJointForConcrete(curNodeKey, ref m2);
        }

        /// <summary>
        /// Moves the near point of the edge far-near to the crossing with m2's edges that lies
        /// closest to the far point; without a crossing the edge is kept.
        /// </summary>
        private static Point2D CutEdge(Point2D far, Point2D near, DrawSectRCHorizontalMemb m2)
        {
            Point2D best = near;
            double bestDist = double.MaxValue;
            Point2D[][] edges = { new[] { m2.LU, m2.RU }, new[] { m2.LD, m2.RD } };
            foreach (Point2D[] e in edges)
            {
                Point2D cross = new Point2D();
                if (!Geo2D.GetIntersectPointByExtendedBothLine(far, near, e[0], e[1], ref cross)) continue;
                double d = Geo2D.GetDistance(far, cross);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = cross;
                }
            }
            return best;
        }
        #endregion
    }
}
