/*
 * Builds and draws a wall's outline in a section view as four edge polylines: bottom and top run
 * left to right, and left and right run bottom to top. Each edge keeps a parallel list of
 * per-point display flags, and a point's flag chooses how the segment starting at it is drawn. The
 * constructor seeds each edge with two corner nodes. CalculateContactFacePoints then moves the top
 * and bottom edges onto BemEle members of the current and upper floors and trims the side edges
 * against horizontal members of the section map. CalcDuplicatedLine and FuseConnectedWall act on a
 * neighbouring wall, and the Draw and DrawText methods render the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA;
using DBMS;
using NORBEVIA.MathLib;
using MiviTro.Geometry;
using DrawLib;
using VDrawI5;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.Constants;
using VdConstFill = MiviTro.Professional.Constants.VdConstFill;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Every edge list must stay the same length as its flag list, because DrawSub reads disp[i]
    /// for the segment from list[i] to list[i + 1].
    /// </summary>
    public class DrawSectRCWall : AbsDrawSectFaceMember
    {
        #region Property : Corner Point
        /// <summary>
        /// The corners are read from the ends of the top and bottom edges, so they follow whatever
        /// CalculateContactFacePoints or FuseConnectedWall leave there. They throw if the lists are
        /// empty, as they are after the parameterless constructor.
        /// </summary>
        public override NORBEVIA.MathLib.Point2D LU { get { return _list_top[0]; } }
        public override NORBEVIA.MathLib.Point2D LD { get { return _list_bottom[0]; } }
        public override NORBEVIA.MathLib.Point2D RU { get { return _list_top[_list_top.Count - 1]; } }
        public override NORBEVIA.MathLib.Point2D RD { get { return _list_bottom[_list_bottom.Count - 1]; } }
        #endregion

        #region Field 
        /// <summary>
        /// Top and bottom are ordered from left to right, so index 0 is the left end.
        /// </summary>
        protected Point2DList _list_top;
        protected Point2DList _list_bottom;
        /// <summary>
        /// Left and right are ordered from bottom to top, so index 0 is the bottom end.
        /// </summary>
        protected Point2DList _list_left;
        protected Point2DList _list_right;
        protected Point2DList[] _list_opening;

        /// <summary>
        /// One flag per point in the matching edge list. SOLIDE and HIDDEN pick the line type for
        /// the segment that starts at that point, and NONE suppresses it.
        /// </summary>
        protected T_Display_List _disp_top;
        protected T_Display_List _disp_bottom;
        protected T_Display_List _disp_left;
        protected T_Display_List _disp_right;
        #endregion

        /// <summary>
        /// Leaves all four edges empty, so no corner property or Draw call can be used until points
        /// are added.
        /// </summary>
        public DrawSectRCWall()
        {
            Initialzie();
        }

        public DrawSectRCWall(AxisSectDB axisSectDB, int membKey, AxisSectFaceEntity ent)
            : base(axisSectDB, membKey, ent)
        {
            // Must run before the AddPoint calls, which append to these lists.
            Initialzie();
            // The four corner nodes are looked up by the IDs stored on the face entity. The lookup
            // throws if an ID is absent from NewNodeMap.
            Node leftBot = _axisSectDB.NewNodeMap[ent.NodeIDLB];
            Node rightBot = _axisSectDB.NewNodeMap[ent.NodeIDRB];
            Node rightTop = _axisSectDB.NewNodeMap[ent.NodeIDRT];
            Node leftTop = _axisSectDB.NewNodeMap[ent.NodeIDLT];

            // Each edge gets exactly two SOLIDE points. The corners are shared by value, so later
            // edits to one edge do not move the matching end of another edge.
            AddPoint(new Point2D(leftBot.X, leftBot.Y), DISP_ENUM.SOLIDE, ref _list_bottom, ref _disp_bottom);
            AddPoint(new Point2D(rightBot.X, rightBot.Y), DISP_ENUM.SOLIDE, ref _list_bottom, ref _disp_bottom);

            AddPoint(new Point2D(rightBot.X, rightBot.Y), DISP_ENUM.SOLIDE, ref _list_right, ref _disp_right);
            AddPoint(new Point2D(rightTop.X, rightTop.Y), DISP_ENUM.SOLIDE, ref _list_right, ref _disp_right);

            AddPoint(new Point2D(leftTop.X, leftTop.Y), DISP_ENUM.SOLIDE, ref _list_top, ref _disp_top);
            AddPoint(new Point2D(rightTop.X, rightTop.Y), DISP_ENUM.SOLIDE, ref _list_top, ref _disp_top);

            AddPoint(new Point2D(leftBot.X, leftBot.Y), DISP_ENUM.SOLIDE, ref _list_left, ref _disp_left);
            AddPoint(new Point2D(leftTop.X, leftTop.Y), DISP_ENUM.SOLIDE, ref _list_left, ref _disp_left);
        }

        /// <summary>
        /// Creates the four edge lists and their flag lists. _list_opening is left unassigned.
        /// </summary>
        private void Initialzie()
        {
            _list_top = new Point2DList();
            _list_bottom = new Point2DList();
            _list_left = new Point2DList();
            _list_right = new Point2DList();

            _disp_top = new T_Display_List();
            _disp_bottom = new T_Display_List();
            _disp_left = new T_Display_List();
            _disp_right = new T_Display_List();
        }

        /// <summary>
        /// Appends the point and its flag together, which keeps the index alignment the drawing
        /// code relies on.
        /// </summary>
        private void AddPoint(NORBEVIA.MathLib.Point2D pt, DISP_ENUM isDisp, ref NORBEVIA.MathLib.Point2DList list, ref T_Display_List disp)
        {
            list.Add(pt);
            disp.Add(isDisp);
        }

        /// <summary>
        /// Inserts a new point just before the last point, so the right or top end stays last and
        /// successive inserts keep their call order. For example, [a, b] becomes [a, p1, b] and
        /// then [a, p1, p2, b]. A point already present is not inserted again; only its flag is
        /// overwritten. The Contains and IndexOf checks depend on Point2D equality.
        /// </summary>
        private void InsertPoint(NORBEVIA.MathLib.Point2D pt, DISP_ENUM isDisp, ref NORBEVIA.MathLib.Point2DList list, ref T_Display_List disp)
        {
            int idx = list.Count - 1;

            if (!list.Contains(pt))
            {
                list.Insert(idx, pt);
                disp.Insert(idx, isDisp);
            }
            else
            {
                idx = list.IndexOf(pt);
                disp[idx] = isDisp;
            }            
        }

        // 벽체의 접하는 바닥 판의 양 점.
        public override void CalculateContactFacePoints( int curFlrID, int upFlrID, AbsDrawSectHorizontalMemberMap drawHorzMembTable)
        {
            // Nothing is adjusted without a table of horizontal members, and that includes the
            // floor-member steps that do not read the table.
            if (drawHorzMembTable == null || drawHorzMembTable.Count <= 0)
                return;

            Floor curFlr = null;
            Floor upFlr = null;
            DBManager.Instance.GetFloor(curFlrID, ref curFlr);
            DBManager.Instance.GetFloor(upFlrID, ref upFlr);

            int uniqueKey = 0;
            bool isExist = false;

            BemEle refMemb = null;

            Axis axis = null;
            // The axis of the section entity is passed on to GetDistance_UpDn.
            DBManager.Instance.GetAxis(AbstractEntity.AxisID, ref axis);

            // The corners are captured before any insertion, so the offsets below are measured
            // from the constructor's edges.
            Point2D leftPnt = this.LD;
            Point2D rightPnt = this.RD;
            Point2D topLeftPnt = this.LU;
            Point2D topRightPnt = this.RU;

            // Looks for one BemEle on the current floor that touches both bottom nodes. If one is
            // found, its upper face (isUp true) adds two HIDDEN points inside the bottom edge.
            isExist = this.GetUniqueMemberKeyFrom2Nodes(curFlr, _abstractEntity.NodeIDLB, _abstractEntity.NodeIDRB, ref uniqueKey);
            if (isExist && uniqueKey != 0)
            {
                DBManager.Instance.GetBemEle(uniqueKey, ref refMemb);
                Point2DList pList = GetHorzPointsFromBemEle(axis, leftPnt, rightPnt, refMemb, true);
                foreach (Point2D pt in pList)
                    this.InsertPoint(pt, DISP_ENUM.HIDDEN, ref _list_bottom, ref _disp_bottom);
            }

            // The upper floor is searched with the same two bottom node IDs. A match adds two
            // points from the member's lower face (isUp false) inside the top edge, measured from
            // the top corners.
            isExist = this.GetUniqueMemberKeyFrom2Nodes(upFlr, _abstractEntity.NodeIDLB, _abstractEntity.NodeIDRB, ref uniqueKey);
            if (isExist && uniqueKey != 0)
            {
                DBManager.Instance.GetBemEle(uniqueKey, ref refMemb);
                Point2DList pList = GetHorzPointsFromBemEle(axis, topLeftPnt, topRightPnt, refMemb, false);
                foreach (Point2D pt in pList)
                    this.InsertPoint(pt, DISP_ENUM.HIDDEN, ref _list_top, ref _disp_top);
            }

            #region Horizontal : 천장, 바닥을 구성하는 점과 벽을 구성하는 30::70으로 나눈 점 중에 일치하지 않는 점이 존재하는 경우 보정.
            // After a match, an edge holds [corner, p1, p2, corner]. Dropping both ends leaves
            // only the member's two points, for example [p1, p2]. An edge with no match still has
            // two points and is left alone.
            if (_list_top.Count > 2)
            {
                _list_top.RemoveAt(0);
                _list_top.RemoveAt(_list_top.Count - 1);
                _disp_top.RemoveAt(0);
                _disp_top.RemoveAt(_disp_top.Count - 1);
            }
            if (_list_bottom.Count > 2)
            {
                _list_bottom.RemoveAt(0);
                _list_bottom.RemoveAt(_list_bottom.Count - 1);
                _disp_bottom.RemoveAt(0);
                _disp_bottom.RemoveAt(_disp_bottom.Count - 1);
            }

            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();
            // Any edge that still has more than two points is reduced to a single horizontal
            // segment. It runs from the smallest x to the largest x, at the highest y for the top
            // and the lowest y for the bottom. The flag lists are not resized here.
            if (_list_top.Count > 2)
            {
                pt1.x = _list_top.Xmin.x;
                pt1.y = _list_top.Ymax.y;
                pt2.x = _list_top.Xmax.x;
                pt2.y = _list_top.Ymax.y;
                _list_top.Clear();
                _list_top.Add(pt1);
                _list_top.Add(pt2);
            }
            if (_list_bottom.Count > 2)
            {
                pt1.x = _list_bottom.Xmin.x;
                pt1.y = _list_bottom.Ymin.y;
                pt2.x = _list_bottom.Xmax.x;
                pt2.y = _list_bottom.Ymin.y;
                _list_bottom.Clear();
                _list_bottom.Add(pt1);
                _list_bottom.Add(pt2);
            }
            #endregion

            #region Vertical : 벽을 구성하는 점과 기둥면을 구성하는 선(폴리선)이 벽중심선과 교차하는 점 조정.
            // This overload searches the section map's NodeHorzMemb by the raw node IDs. The key
            // is used only if the drawing table also holds that member.
            isExist = GetUniqueMemberKeyFrom2Nodes(_abstractEntity.NodeIDLB, _abstractEntity.NodeIDLT, ref uniqueKey);
            if (isExist && uniqueKey != 0 && drawHorzMembTable.Contains(uniqueKey))
            {
                AbsDrawSectHorizontalMember memb = drawHorzMembTable[uniqueKey] as AbsDrawSectHorizontalMember;
                // The left side uses the member's bottom corners, LD and RD, as the line that cuts
                // the top and bottom edges.
                GetIntersectPointFromColumn(true, memb.LD, memb.RD);
            }
            else
            {
                // When no member is found, the left edge ends are snapped to the first points of
                // the top and bottom edges, so the outline stays closed after the horizontal
                // adjustments.
                if (!_list_top.First.Equals(_list_left.Last))
                    _list_left.Last = _list_top.First;
                if (!_list_bottom.First.Equals(_list_left.First))
                    _list_left.First = _list_bottom.First;
            }

            isExist = GetUniqueMemberKeyFrom2Nodes(_abstractEntity.NodeIDRB, _abstractEntity.NodeIDRT, ref uniqueKey);
            if (isExist && uniqueKey != 0 && drawHorzMembTable.Contains(uniqueKey))
            {
                AbsDrawSectHorizontalMember memb = drawHorzMembTable[uniqueKey] as AbsDrawSectHorizontalMember;
                // The right side uses the member's top corners, LU and RU.
                GetIntersectPointFromColumn(false, memb.LU, memb.RU);
            }
            else
            {
                // The same snapping as on the left, but to the last points of the top and bottom
                // edges.
                if (!_list_top.Last.Equals(_list_right.Last))
                    _list_right.Last = _list_top.Last;
                if (!_list_bottom.Last.Equals(_list_right.First))
                    _list_right.First = _list_bottom.Last;
            }
            #endregion
        }

        /// <summary>
        /// Returns two points derived from segment lp–rp at the upper or lower distance of the
        /// element. The first point comes from the lp end and the second from the rp end, so
        /// inserting them in order keeps the edge running left to right.
        /// </summary>
        private Point2DList GetHorzPointsFromBemEle(Axis axis, Point2D lp, Point2D rp, BemEle elem, bool isUp)
        {
            double upDist = 0.0;
            double dnDist = 0.0;
            // Both distances are always computed, and isUp picks which one is used.
            GetDistance_UpDn(axis, elem.SecID, elem, ref upDist, ref dnDist);

            Point2DList resPts = new Point2DList();
            if (isUp)
            {
                Point2D _1st = Geo2DOperations.GetVerticalPoint(lp, rp, upDist, true);
                Point2D _2nd = Geo2DOperations.GetVerticalPoint(rp, lp, upDist, false);
                resPts.Add(_1st);
                resPts.Add(_2nd);
            }
            else
            {
                Point2D _1st = Geo2DOperations.GetVerticalPoint(lp, rp, dnDist, true);
                Point2D _2nd = Geo2DOperations.GetVerticalPoint(rp, lp, dnDist, false);
                resPts.Add(_1st);
                resPts.Add(_2nd);
            }

            return resPts;
        }

        // 보 단면의 위치를 점선으로 표현하기 위해 부재의 위치 정보가 필요하며, 이를 계산함
        public void GetDistance_UpDn(Axis axis, int sectID, HzEntity entity, ref double upDist, ref double dnDist)
        {
            // 부재의 치수이 형태를 결정하는 중요한 요소임.
            BarSection bs = new BarSection();
            // The section is filled from DBManager by ID into a fresh BarSection.
            DBManager.Instance.GetBarSection(sectID, ref bs);

            /// Calculate total dist.
            Vector2D dv = new Vector2D(0, 1);
            // The distances are the mean of the two end elevations plus or minus half the
            // section's width projected on the vertical direction at the entity's angle. For
            // example, ElvL 3000, ElvR 3200 and a projected width 200 give a mean of 3100, so
            // upDist is 3200 and dnDist is 3000.
            upDist = (entity.ElvL + entity.ElvR) / 2.0 + 0.5 * bs.GetProjectedWidth(entity.Angle, dv);
            dnDist = (entity.ElvL + entity.ElvR) / 2.0 - 0.5 * bs.GetProjectedWidth(entity.Angle, dv);            
        }

        // 바닥을 구성하는 두 node가 같은 부재를 가지는지 확인                  
        private bool GetUniqueMemberKeyFrom2Nodes(Floor floor, int nodeID1, int nodeID2, ref int uniqueKey)
        {
            // Reset first, so a false result always leaves uniqueKey at 0.
            uniqueKey = 0;
            T_Key_List keyList1 = null;
            T_Key_List keyList2 = null;

            // The floor's NodeBemEles map is keyed by entity number, so both unique IDs are
            // converted before lookup.
            nodeID1 = Const.GetEntityNumFromUniqueID(nodeID1);
            nodeID2 = Const.GetEntityNumFromUniqueID(nodeID2);
            
            if (floor.NodeBemEles.Contains(nodeID1))            
                keyList1 = floor.NodeBemEles[nodeID1];
            if (floor.NodeBemEles.Contains(nodeID2))
                keyList2 = floor.NodeBemEles[nodeID2];

            // Returns the first key of keyList1, in list order, that also appears in keyList2. If
            // either node has no list, the result is false. A key of 0 counts as no match, because
            // 0 is the sentinel.
            if (keyList1 != null && keyList2 != null)
            {
                foreach (int key1 in keyList1)
                {
                    foreach (int key2 in keyList2)
                    {
                        if (key1 == key2)
                        {
                            uniqueKey = key1;
                            break;
                        }
                    }
                    if (uniqueKey != 0) break;
                }                
            }
            return (uniqueKey != 0);
        }

        /// <summary>
        /// Same first-common-key search as the floor overload, but over _axisSectDB.NodeHorzMemb
        /// and with the IDs used as given, without conversion.
        /// </summary>
        private bool GetUniqueMemberKeyFrom2Nodes(int newID1, int newID2, ref int uniqueKey)
        {
            uniqueKey = 0;
            T_Key_List keyList1 = null;
            T_Key_List keyList2 = null;

            if (_axisSectDB.NodeHorzMemb.Contains(newID1))
                keyList1 = _axisSectDB.NodeHorzMemb[newID1];
            if (_axisSectDB.NodeHorzMemb.Contains(newID2))
                keyList2 = _axisSectDB.NodeHorzMemb[newID2];

            if (keyList1 != null && keyList2 != null)
            {
                foreach (int key1 in keyList1)
                {
                    foreach (int key2 in keyList2)
                    {
                        if (key1 == key2)
                        {
                            uniqueKey = key1;
                            break;
                        }
                    }
                    if (uniqueKey != 0) break;
                }
            }            
            return (uniqueKey != 0);
        }

        /// <summary>
        /// Cuts the top and bottom edges at the line through bp and tp, with both lines extended,
        /// and moves the matching end of the side edge to each cut point. Each cut point is flagged
        /// HIDDEN.
        /// </summary>
        private void GetIntersectPointFromColumn(bool isLeftColumn, Point2D bp, Point2D tp)
        {
            bool isInter = false;
            Point2D inter = new Point2D();
            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();

            if (isLeftColumn)
            {
                // The left side scans from the left end. At the first segment i that meets the
                // line, points 0..i are removed and the intersection becomes the new first point.
                // For example, [a, b, c] cut at segment a–b becomes [inter, b, c].
                for (int i = 0; i < _list_top.Count - 1; i++)
                {
                    pt1 = _list_top[i];
                    pt2 = _list_top[i + 1];
                    isInter = Geo2D.GetIntersectPointByExtendedBothLine(bp, tp, pt1, pt2, ref inter);
                    if (isInter)
                    {
                        // Point and flag removals use the same count, so both lists stay aligned.
                        _list_top.RemoveRange(0, i + 1);
                        for (int j = 0; j < i + 1; j++)
                            _disp_top.RemoveAt(0);
                        _list_top.Insert(0, inter);
                        _disp_top.Insert(0, DISP_ENUM.HIDDEN);

                        // The top of the left edge is moved onto the cut, which keeps the outline
                        // closed.
                        _list_left[_list_left.Count - 1] = inter;
                        _disp_left[_disp_left.Count - 1] = DISP_ENUM.HIDDEN;
                        break;
                    }
                }

                for (int i = 0; i < _list_bottom.Count - 1; i++)
                {
                    pt1 = _list_bottom[i];
                    pt2 = _list_bottom[i + 1];
                    isInter = Geo2D.GetIntersectPointByExtendedBothLine(bp, tp, pt1, pt2, ref inter);
                    if (isInter)
                    {
                        _list_bottom.RemoveRange(0, i + 1);
                        for (int j = 0; j < i + 1; j++)
                            _disp_bottom.RemoveAt(0);
                        _list_bottom.Insert(0, inter);
                        _disp_bottom.Insert(0, DISP_ENUM.HIDDEN);

                        _list_left[0] = inter;
                        _disp_left[0] = DISP_ENUM.HIDDEN;
                        break;
                    }
                }
            }
            else
            {
                // The right side scans from the right end, with segment i running from point i
                // back to point i − 1. Points i to the end are removed and the intersection is
                // appended. For example, [a, b, c] cut at segment c–b becomes [a, b, inter].
                for (int i = _list_top.Count - 1; i > 0; i--)
                {
                    pt1 = _list_top[i];
                    pt2 = _list_top[i - 1];
                    isInter = Geo2D.GetIntersectPointByExtendedBothLine(bp, tp, pt1, pt2, ref inter);
                    if (isInter)
                    {
                        _list_top.RemoveRange(i, _list_top.Count - i);
                        for (int j = _disp_top.Count - 1; j >= i; j--)
                            _disp_top.RemoveAt(j);
                        _list_top.Add(inter);
                        _disp_top.Add(DISP_ENUM.HIDDEN);
                        _disp_top[_disp_top.Count - 1] = DISP_ENUM.HIDDEN;

                        // The top of the right edge is moved onto the cut.
                        _list_right[_list_right.Count - 1] = inter;
                        _disp_right[_disp_right.Count - 1] = DISP_ENUM.HIDDEN;
                        break;
                    }
                }

                for (int i = _list_bottom.Count - 1; i > 0; i--)
                {
                    pt1 = _list_bottom[i];
                    pt2 = _list_bottom[i - 1];
                    isInter = Geo2D.GetIntersectPointByExtendedBothLine(bp, tp, pt1, pt2, ref inter);
                    if (isInter)
                    {
                        _list_bottom.RemoveRange(i, _list_bottom.Count - i);
                        for (int j = _disp_bottom.Count - 1; j >= i; j--)
                            _disp_bottom.RemoveAt(j);
                        _list_bottom.Add(inter);
                        _disp_bottom.Add(DISP_ENUM.HIDDEN);
                        _disp_bottom[_disp_bottom.Count - 1] = DISP_ENUM.HIDDEN;

                        // The bottom of the right edge is moved onto the lower cut.
                        _list_right[0] = inter;
                        _disp_right[0] = DISP_ENUM.HIDDEN;
                        break;
                     }
                }
            }
        }
                
        /// <summary>
        /// Draws every segment of the four edges without reading the flags, so hidden and
        /// suppressed segments are drawn too.
        /// </summary>
        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            DrawSub(_list_bottom, _disp_bottom, DrawArea, myP, scale, addVal);
            DrawSub(_list_right, _disp_right, DrawArea, myP, scale, addVal);
            DrawSub(_list_top, _disp_top, DrawArea, myP, scale, addVal);
            DrawSub(_list_left, _disp_left, DrawArea, myP, scale, addVal);
        }

        private void DrawSub(Point2DList list, T_Display_List disp, VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            for (int i = 0; i < list.Count - 1; i++)
            {
                {
                    Point2D p1 = list[i];
                    Point2D p2 = list[i + 1];
                    DrawLineAsTranslatedCoord(DrawArea, p1, p2, myP, scale, addVal);
                }
            }
        }
    
        /// <summary>
        /// Draws the four edges with their flags applied, then hatches the outline as a
        /// quadrilateral.
        /// </summary>
        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            DrawSub(_list_bottom, _disp_bottom, DrawArea, myP, scale, addVal, lineType, lineTypeScale);
            DrawSub(_list_right, _disp_right, DrawArea, myP, scale, addVal, lineType, lineTypeScale);
            DrawSub(_list_top, _disp_top, DrawArea, myP, scale, addVal, lineType, lineTypeScale);
            DrawSub(_list_left, _disp_left, DrawArea, myP, scale, addVal, lineType, lineTypeScale);

            double[,] pts = new double[4, 2];
            // The hatch polygon uses only the side-edge ends, in the order right bottom, right
            // top, left top, left bottom. Points inserted inside the top and bottom edges do not
            // shape the fill.
            pts[0, 0] = this.TransCoord(_list_right.First.x, myP[0], scale[0], addVal[0]);
            pts[0, 1] = this.TransCoord(_list_right.First.y, myP[1], scale[1], addVal[1]);

            pts[1, 0] = this.TransCoord(_list_right.Last.x, myP[0], scale[0], addVal[0]);
            pts[1, 1] = this.TransCoord(_list_right.Last.y, myP[1], scale[1], addVal[1]);

            pts[2, 0] = this.TransCoord(_list_left.Last.x, myP[0], scale[0], addVal[0]);
            pts[2, 1] = this.TransCoord(_list_left.Last.y, myP[1], scale[1], addVal[1]);

            pts[3, 0] = this.TransCoord(_list_left.First.x, myP[0], scale[0], addVal[0]);
            pts[3, 1] = this.TransCoord(_list_left.First.y, myP[1], scale[1], addVal[1]);


            // The fill takes its colour, pattern name and scale from hatch style index 1.
            HatchStyle style = ParaManager.Instance.HatchStyles[1];
            VDrawI5.vdPolyline poly = DrawArea.DrawPolyLine(pts);

            poly.FillColor.ColorIndex = style.Color;
            // Hatch settings are set on the wrapper object that the returned polyline exposes.
            MiviTro.Professional.vdFigures.vdPolyline poly2 = poly.WrapperObject as MiviTro.Professional.vdFigures.vdPolyline;
            poly2.HatchProperties.FillMode = (VdConstFill)12;
            poly2.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(style.HatchPattern);
            poly2.HatchProperties.HatchScale = style.Scale;
        }

        /// <summary>
        /// A point's flag decides the segment that starts at it. NONE skips the segment, SOLIDE
        /// uses lineType[0], and any other value uses lineType[1]. The last point's flag affects no
        /// segment. Only lineTypeScale[0] is used.
        /// </summary>
        private void DrawSub(Point2DList list, T_Display_List disp, VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            for (int i = 0; i < list.Count - 1; i++)
            {
                if (disp[i] != DISP_ENUM.NONE)
                {
                    short lType = (disp[i] == DISP_ENUM.SOLIDE ? lineType[0] : lineType[1]);
                    {
                        Point2D p1 = list[i];
                        Point2D p2 = list[i + 1];
                        DrawLineAsTranslatedCoord(DrawArea, p1, p2, myP, scale, addVal, lType, lineTypeScale[0]);
                    }
                }
            }
        }

        public override void DrawText(bool isCadDrawing, VCadDrawTool da, double[] myP, double[] scale, double[] addVal,
                                       double locPerpDistFactor, DBMS.AppDB.DataClass.Settings.TextStyle textStyle, TextLayerStyle textLayerStyle)
        {
            double locX = 0.0;
            double locY = 0.0;
            NameLocInSectionViw symbolLoc = NameLocInSectionViw.NONE;

            // The label is placed by percentages of the bottom edge length and the left edge
            // length. For example, a bottom of 6000 at LocPercent_X 50 gives locX 3000, and a left
            // side of 3000 at LocPercent_Y 30 gives locY 900.
            double xLength = Geo2D.GetDistance(_list_bottom.First, _list_bottom.Last);
            double yLength = Geo2D.GetDistance(_list_left.First, _list_left.Last);

            symbolLoc = ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc;
            locX = xLength * ParaManager.Instance.SectionStyle.WallNameLocation.LocPercent_X / 100.0;
            locY = yLength * ParaManager.Instance.SectionStyle.WallNameLocation.LocPercent_Y / 100.0;
            // The offsets are computed before this check, but nothing is drawn when the style's
            // name location is NONE.
            if (symbolLoc.Equals(NameLocInSectionViw.NONE))
                return;

            // The offsets are applied from the first bottom segment, and only the first returned
            // point is used.
            Point2D[] crossPts = Geo2D.GetBothPointsOfCrossDirection(_list_bottom[0], _list_bottom[1], locY, locX);
            double x = TransCoord(crossPts[0].x, myP[0], scale[0], addVal[0]);
            double y = TransCoord(crossPts[0].y, myP[1], scale[1], addVal[1]);

            if (!isCadDrawing)
                DrawPreText(da, x, y, textStyle, textLayerStyle);
            else
                DrawCadText(da, symbolLoc, x, y, textStyle);
       
        }

        private void DrawPreText(VCadDrawTool da, double x, double y, TextStyle textStyle, TextLayerStyle layerStyle)
        {
            // The displayed number is the entity number from MemberKey unless the member kind is
            // 3, in which case the wall's own Num is used.
            int membKind = Const.GetMemberKindFromUniqueID(MemberKey);
            int membNum = Const.GetEntityNumFromUniqueID(MemberKey);

            Wall wall = null;
            DBManager.Instance.GetWall(MemberKey, ref wall);
            string name = wall.Name;
            string num = string.Empty;
            if (membKind != 3)
                num = string.Format("{0}", membNum);
            else
                num = string.Format("{0}", wall.Num);

            string nameAndNum = string.Format("{0}({1})", wall.Name, num);

            string layerName = "WALL";
            double angle = 0.0;
            // The same spot gets three labels: name(number) on WALL_pGN, the name alone on
            // WALL_pG, and the number alone on WALL_pN. The last two layers are frozen, so only
            // the combined label shows until the layers are toggled.
            da.AddLayer(layerName + "_pGN", layerStyle.Color);
            da.DrawText2(nameAndNum, x, y, textStyle.Name, angle, 23, textStyle.Ratio, layerStyle.Color);

            // 그룹명만 그리는 레이어
            vdLayer layer = da.AddLayer(layerName + "_pG", layerStyle.Color);
            layer.Frozen = true;
            da.DrawText2(name, x, y, textStyle.Name, angle, 23, textStyle.Ratio, layerStyle.Color);

            // 부재번호만 그리는 레이어
            vdLayer layerNum = da.AddLayer(layerName + "_pN", layerStyle.Color);
            layerNum.Frozen = true;
            da.DrawText2(num, x, y, textStyle.Name, angle, 23, textStyle.Ratio, layerStyle.Color);            
        }

        // 단면도에 부재명칭이 표시되는 형식 : 부재명이 포함되어 있지 않으면 (n층, n+1층) 텍스트 붙임.
        private void DrawCadText(VCadDrawTool da, NameLocInSectionViw symbolLoc, double x, double y, DBMS.AppDB.DataClass.Settings.TextStyle textStyle)
        {
            // The section entity's name is preferred, and the wall record's name is used only when
            // that name is empty.
            string text = _abstractEntity.Name;
            if (text == string.Empty)
            {
                Wall wall = null;
                DBManager.Instance.GetWall(MemberKey, ref wall);
                text = string.Format("{0}", wall.Name);
            }

            double angle = 0;
            switch (symbolLoc)
            {
                case NameLocInSectionViw.NONE:
                    return;
                case NameLocInSectionViw.ALL_FLR:
                    da.DrawText(text, x, y, textStyle.Name, angle, 23, textStyle.Ratio);
                    return;
                // The label is drawn only when no floor exists below. Floor numbering skips 0, so
                // story 1 checks −1, and story 5 checks 4.
                case NameLocInSectionViw.LOWEST_FLR:
                    {
                        int currStory = Const.GetFloorFromUniqueID(MemberKey);
                        int belowStory = (currStory == 1 ? -1 : currStory - 1);
                        if (!DBManager.Instance.ExistFloor(belowStory))
                            da.DrawText(text, x, y, textStyle.Name, angle, 23, textStyle.Ratio);
                    }
                    return;
                // The label is drawn only when no floor exists above. Story −1 checks 1, and any
                // other story checks the next number up.
                case NameLocInSectionViw.TOPEST_FLR:
                    {
                        int currStory = Const.GetFloorFromUniqueID(MemberKey);
                        int upperStory = (currStory == -1 ? 1 : currStory + 1);
                        if (!DBManager.Instance.ExistFloor(upperStory))
                            da.DrawText(text, x, y, textStyle.Name, angle, 23, textStyle.Ratio);
                    }
                    // Values not listed in the switch draw nothing.
                    return;
            }
        }

        /// <summary>
        /// Compares this wall's left edge with the other wall's right edge, or its right edge with
        /// the other's left edge when isLeftNode is false. Every point of this wall's edge that
        /// lies on the line through the other edge's first two points is flagged NONE. The other
        /// wall is not modified.
        /// </summary>
        public void CalcDuplicatedLine(bool isLeftNode, ref DrawSectRCWall wallmemb2)
        {
            Point2D leftPnt, rightPnt;
            Point2DList curSelfList = null;
            Point2DList cmpWallList = null;
            T_Display_List curSelfDisp = null;

            if (isLeftNode)
            {
                curSelfList = _list_left;
                curSelfDisp = _disp_left;
                cmpWallList = wallmemb2._list_right;
            }
            else
            {
                curSelfList = _list_right;
                curSelfDisp = _disp_right;
                cmpWallList = wallmemb2._list_left;
            }

            leftPnt = cmpWallList[0];
            rightPnt = cmpWallList[1];

            for (int cnt = 0; cnt < curSelfList.Count; cnt++)
            {
                // Each matched point's own flag, which governs the segment starting there.
                if (Geo2D.Is_OnLine2D(leftPnt, rightPnt, curSelfList[cnt]))
                    curSelfDisp[cnt] = DISP_ENUM.NONE;
            }
        }

        /// <summary>
        /// Absorbs a wall to the right, but only if Geo2D.GetLength of this wall's two right points
        /// and the other's top-left point is zero by GMU2D.IsZero. Otherwise, both walls are left
        /// unchanged.
        /// </summary>
        public void FuseConnectedWall(ref DrawSectRCWall wallMemb2)
        {
            Point2DList rightPnts = null;
            Point2DList leftPnts = null;

            rightPnts = _list_right;
            leftPnts = wallMemb2._list_left;
            double dist = Geo2D.GetLength(rightPnts[0], leftPnts[1], rightPnts[1]);
            if (!GMU2D.IsZero(dist))
                return;

            Point2D pt1 = rightPnts[0];
            bool b1 = GMU2D.IsZero(pt1.GetDistance(leftPnts[0]));
            Point2D pt2 = rightPnts[1];
            bool b2 = GMU2D.IsZero(pt2.GetDistance(leftPnts[1]));

            // The fused outline takes the other wall's right edge and flags, while this wall's
            // left edge is kept.
            _list_right.Clear();
            _list_right.AddRange(wallMemb2._list_right);
            _disp_right.Clear();
            _disp_right.AddRange(wallMemb2._disp_right);

            int idx = 0;
            // The other wall's top points are appended after this wall's. Its first point is
            // skipped when it coincides with this wall's last top point, so [a, b] plus [b, c]
            // becomes [a, b, c] rather than repeating b.
            Point2D pt = _list_top[_list_top.Count - 1];
            if (GMU2D.IsZero(pt.GetDistance(wallMemb2._list_top[0])))
                idx = 1;

            for (int i = idx; i < wallMemb2._list_top.Count; i++)
            {
                _list_top.Add(wallMemb2._list_top[i]);
                _disp_top.Add(wallMemb2._disp_top[i]);
            }

            idx = 0;
            // The bottom edge is joined the same way, skipping a coincident first point.
            if (GMU2D.IsZero(_list_bottom[_list_bottom.Count - 1].GetDistance(wallMemb2._list_bottom[0])))
                idx = 1;

            for (int i = idx; i < wallMemb2._list_bottom.Count; i++)
            {
                _list_bottom.Add(wallMemb2._list_bottom[i]);
                _disp_bottom.Add(wallMemb2._disp_bottom[i]);
            }
            // Clears the caller's reference, so the absorbed wall is no longer reachable through
            // that variable.
            wallMemb2 = null;
        }

        /// <summary>
        /// The object's text form is always empty.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
