/*
 * Builds and draws the elevation of the current axis. DrawColAndBem rebuilds the section model
 * _axisSectDB from every floor, makes drawing objects into the horizontal, vertical and face
 * tables, computes joints at each node, then draws; DrawColAndBem_MemberByNode repeats the last
 * three steps for some members on a model already built. A node's section x is its distance from
 * the origin along the axis, taken from GetOriginDirection. DrawVerticalAxis and
 * DrawHorizontalLines add grid lines, level lines, balloons and chained dimensions, with layer
 * names suffixed when not drawing for CAD.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DrawLib;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// The axis elevation itself: the section model of the axis (nodes at distance along the axis
    /// and elevation, columns, beam spans and braces on the axis, walls, beams crossing the axis
    /// at its nodes), the member joints, and the drawing of grid lines, floor levels and members.
    /// </summary>
    public partial class AxisSectDrawFrame
    {
        #region Member kinds (also used by the long sections)
        public static bool IsColumn(int memberKey)
        {
            return Const.IsColumn(memberKey);
        }

        public static bool IsBrace(int memberKey)
        {
            return Const.IsBrace(memberKey);
        }

        /// <summary>Main members are girders/beams and braces (not columns).</summary>
        public static bool IsMainMember(int memberKey)
        {
            // Any key that is not a beam element, beam span or brace, such as a column or wall, is
            // not a main member.
            return Const.IsEleBem(memberKey) || Const.IsSpaBem(memberKey) || Const.IsBrace(memberKey);
        }

        /// <summary>
        /// The nodes of a span in order along its elements, each with its elevation.
        /// </summary>
        public static List<KeyValuePair<int, double>> GetNodeIDsFromBemEleIDs(T_Key_List bemEleIDs)
        {
            List<KeyValuePair<int, double>> nodes = new List<KeyValuePair<int, double>>();
            foreach (int eleKey in bemEleIDs)
            {
                BemEle ele = null;
                if (!DBManager.Instance.GetBemEle(eleKey, ref ele)) continue;
                KeyValuePair<int, double> l = new KeyValuePair<int, double>(ele.NodeIDL, ele.NodeLZ);
                KeyValuePair<int, double> r = new KeyValuePair<int, double>(ele.NodeIDR, ele.NodeRZ);
                // Each element extends the chain at whichever end it shares: its other node is
                // appended after the last node or inserted before the first. With A from 1 to 2
                // and B from 3 to 2, the chain becomes 1, 2, 3. An element sharing neither end
                // with the chain so far is dropped, and a shared node keeps the elevation it got
                // first.
                if (nodes.Count == 0) { nodes.Add(l); nodes.Add(r); }
                else if (nodes[nodes.Count - 1].Key == l.Key) nodes.Add(r);
                else if (nodes[nodes.Count - 1].Key == r.Key) nodes.Add(l);
                else if (nodes[0].Key == r.Key) nodes.Insert(0, l);
                else if (nodes[0].Key == l.Key) nodes.Insert(0, r);
            }
            return nodes;
        }
        #endregion

        /// <summary>
        /// The section origin is the start node of the axis (its end node when the section is
        /// seen from the other side), the direction runs from there along the axis.
        /// </summary>
        private void GetOriginDirection(Axis axis, ref Vector2D axisDir, ref double x, ref double y)
        {
            Node s = axis.StartNode();
            Node e = axis.EndNode();
            // Swapping makes the end node the origin, so section distances and left/right order
            // are measured from that end.
            if (Utils.IsSectionViewDownRight())
                Utils.Swap(ref s, ref e);
            x = s.X;
            y = s.Y;
            axisDir = Utils.GetVector(s, e);
        }

        /// <summary>
        /// The element key of a member piece mapped to the key of its member (span, wall).
        /// </summary>
        private int GetMemberKey(int pieceKey)
        {
            Floor floor = null;
            // A floor that cannot be found leaves the key unchanged; beam elements map to their
            // span and wall elements to their wall through the floor's maps, and any other key is
            // returned as it is.
            if (!DBManager.Instance.GetFloor(Const.GetFloorFromUniqueID(pieceKey), ref floor)) return pieceKey;
            if (Const.IsEleBem(pieceKey) && floor.BemEleBemSpanMap.ContainsKey(pieceKey))
                return floor.BemEleBemSpanMap[pieceKey];
            if (Const.IsWallEle(pieceKey) && floor.WallEleWallMap.ContainsKey(pieceKey))
                return floor.WallEleWallMap[pieceKey];
            return pieceKey;
        }

        /// <summary>
        /// The outline corners LU, LD, RD, RU of a whole member for its name: the member's own
        /// drawing, or its leftmost and rightmost pieces.
        /// </summary>
        private bool CalcMemberPointsForDrawText(int membKey, AbsDrawSectHorizontalMemberMap drawTable, ref Point2D[] LU2RU)
        {
            AbsDrawSectHorizontalMember drawObj;
            if (drawTable.TryGetValue(membKey, out drawObj))
            {
                drawObj.GetLU2RU(ref LU2RU);
                return true;
            }
            // The piece reaching furthest left supplies LU and LD and the one reaching furthest
            // right supplies RD and RU; for pieces over 0..3000 and 3000..6000 the corners come
            // from the first and the second. LU2RU must already hold four slots.
            AbsDrawSectHorizontalMember first = null, last = null;
            foreach (AbsDrawSectHorizontalMember piece in drawTable.Values)
            {
                if (GetMemberKey(piece.MemberKey) != membKey) continue;
                // Left reach is the smaller x of LU and LD and right reach the larger of RU and
                // RD, so a slanted end counts by its outermost corner.
                if (first == null || Math.Min(piece.LU.x, piece.LD.x) < Math.Min(first.LU.x, first.LD.x)) first = piece;
                if (last == null || Math.Max(piece.RU.x, piece.RD.x) > Math.Max(last.RU.x, last.RD.x)) last = piece;
            }
            // No piece belongs to the member: the array is left untouched.
            if (first == null) return false;
            LU2RU[0] = first.LU;
            LU2RU[1] = first.LD;
            LU2RU[2] = last.RD;
            LU2RU[3] = last.RU;
            return true;
        }

        #region Grid lines and floor levels
        /// <summary>
        /// Preview layers get the same suffix AxisDraw uses in the plan preview; CAD drawings use
        /// the plain names.
        /// </summary>
        private string PreviewSuffix { get { return _isCadDrawing ? string.Empty : "_preAXIS"; } }

        /// <summary>
        /// The layer is registered under the suffixed name but the returned style keeps the plain
        /// one, so callers append PreviewSuffix again when activating it.
        /// </summary>
        private LineLayerStyle AddSectionLineLayer(VCadDrawTool DrawArea, SectionLayerEnum kind)
        {
            LineLayerStyle style = ParaManager.Instance.LineLayerStyle_Section[(int)kind];
            DrawArea.AddLayer(style.Name + PreviewSuffix, style.LineType_Visable, style.LineColor, style.LineWeight);
            return style;
        }

        private string AddSectionDimStyle(VCadDrawTool DrawArea, string prefix)
        {
            TextStyle txStyle = ParaManager.Instance.TextStyle_Section[(int)TextStyleEnum.AxisDim];
            double height = TranslateSize(txStyle.Height) * ParaManager.Instance.UnitLengthFactor;
            DrawArea.AddTextStyle(txStyle.Name, txStyle.Font, height, txStyle.Underline, txStyle.Bold, txStyle.Italic);
            NormalDimStruc dim = ParaManager.Instance.SectionDimStyle.Dim_Axis;
            // The rounded detail scale is part of the name, so a scale of 50 gives prefix_5000 and
            // drawings at other scales get their own style.
            string name = string.Format("{0}_{1}", prefix, Math.Round(myScale_Detail * 100));
            // The dimension scale factor is form over detail, the inverse of the detail/form ratio
            // that Draw_VertMember applies to model lengths.
            DrawArea.AddDimStyle(name, txStyle.Name, height, 1, 0, 0, AxisDraw.GetDimDecimalPrecisionByUnit(), 1,
                (int)dim.MarkStyle, TranslateSize(dim.MarkSize), TranslateSize(dim.LengthA), TranslateSize(dim.DistanceD),
                TranslateSize(dim.DistanceE), 1, myScale_Form / myScale_Detail, ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
            return name;
        }

        /// <summary>
        /// A vertical grid line at each axis node with a column line, from below the lowest to
        /// above the highest floor; a balloon with the name of the axis crossing there at the
        /// bottom and/or top, and a chained dimension through the balloons.
        /// </summary>
        private void DrawVerticalAxis(VCadDrawTool DrawArea)
        {
            Axis axis = null;
            // Nothing is drawn without the axis or with fewer than two nodes.
            if (!DBManager.Instance.GetAxis(iCurrentAxisID, ref axis) || axis.NodeIDs.Count < 2) return;

            SectionDimStyle dimStyle = ParaManager.Instance.SectionDimStyle;
            double sym = TranslateSize(ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);
            // Grid lines run from the lowest floor elevation, scaled by 1000, to the highest, each
            // extended by the section symbol offset.
            double yBottom = TranslateCoordinateY(dBFLelevation * 1000) - sym;
            double yTop = TranslateCoordinateY(dRFLelevation * 1000) + sym;

            LineLayerStyle lineStyle = AddSectionLineLayer(DrawArea, SectionLayerEnum.CenterLine);
            LineLayerStyle markStyle = AddSectionLineLayer(DrawArea, SectionLayerEnum.BalloonMark);
            TextLayerStyle nameLayer = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.BalloonMarkText];
            DrawArea.AddLayer(nameLayer.Name + PreviewSuffix, nameLayer.Color);
            TextStyle nameStyle = ParaManager.Instance.TextStyle_Section[(int)TextStyleEnum.AxisName];
            DrawArea.AddTextStyle(nameStyle.Name, nameStyle.Font, TranslateSize(nameStyle.Height) * ParaManager.Instance.UnitLengthFactor,
                nameStyle.Underline, nameStyle.Bold, nameStyle.Italic);

            Vector2D dir = new Vector2D();
            double ox = 0, oy = 0;
            GetOriginDirection(axis, ref dir, ref ox, ref oy);

            ArrayList bottomX = new ArrayList(), bottomY = new ArrayList(), upX = new ArrayList(), upY = new ArrayList();
            foreach (int nodeID in axis.NodeIDs)
            {
                // Only axis nodes with a column line get a grid line.
                if (!DBManager.Instance.ExistColumnLine(nodeID)) continue;
                Node node = null;
                DBManager.Instance.GetNode(nodeID, ref node);
                // The node is projected onto the axis line through the origin, and the distance
                // from the origin to that foot becomes the section x.
                Point2D foot = Geo2D.GetProjectedPoint(new Point2D(ox, oy), dir, new Point2D(node.X, node.Y));
                double x = TranslateCoordinateX(MathTool.Dist2P(foot.x, foot.y, ox, oy));

                DrawArea.SetActiveLayer(lineStyle.Name + PreviewSuffix);
                DrawArea.DrawLine(x, yBottom, x, yTop);

                Axis crossing = GetCrossingAxis(axis, nodeID);
                // Without a named crossing axis the line gets no balloon and no place in either
                // dimension chain.
                if (crossing == null) continue;
                // The Bottom and Up switches of the section dimension style choose which ends get
                // balloons and chain points.
                if (dimStyle.Bottom)
                {
                    bottomX.Add(x); bottomY.Add(yBottom);
                    DrawBallonMark(DrawArea, true, markStyle, nameLayer, nameStyle, x, yBottom, crossing);
                }
                if (dimStyle.Up)
                {
                    upX.Add(x); upY.Add(yTop);
                    DrawBallonMark(DrawArea, false, markStyle, nameLayer, nameStyle, x, yTop, crossing);
                }
            }

            LineLayerStyle dimLine = AddSectionLineLayer(DrawArea, SectionLayerEnum.DimensionLine);
            // The dimension layer is made active before the chains are drawn; the bottom chain
            // passes true and the top chain false as the fourth DrawDimension flag.
            DrawArea.SetActiveLayer(dimLine.Name + PreviewSuffix);
            string dimName = AddSectionDimStyle(DrawArea, "AxisSectDimStyle");
            NormalDimStruc d = dimStyle.Dim_Axis;
            if (dimStyle.Bottom)
                DrawArea.DrawDimension(bottomX, bottomY, dimName, TranslateSize(d.LengthB), TranslateSize(d.LengthC), TranslateSize(d.DistanceD), true, true);
            if (dimStyle.Up)
                DrawArea.DrawDimension(upX, upY, dimName, TranslateSize(d.LengthB), TranslateSize(d.LengthC), TranslateSize(d.DistanceD), false, true);
        }

        /// <summary>
        /// The first other named axis through the node (it labels the grid line there).
        /// </summary>
        private Axis GetCrossingAxis(Axis axis, int nodeID)
        {
            T_Key_List axisKeys = new T_Key_List();
            DBManager.Instance.GetAxisAllKeys(ref axisKeys);
            foreach (int key in axisKeys)
            {
                // The current axis, unnamed axes and axes with fewer than two nodes are skipped;
                // the first match in key order wins.
                if (key == iCurrentAxisID) continue;
                Axis other = null;
                if (DBManager.Instance.GetAxis(key, ref other) && other.Name != string.Empty
                    && other.NodeIDs.Count >= 2 && other.NodeIDs.Contains(nodeID))
                    return other;
            }
            // Null when no other axis passes through the node.
            return null;
        }

        /// <summary>
        /// A level line per floor across the grid, with a level mark and the floor name at the
        /// left and/or right, and chained elevation dimensions through the marks.
        /// </summary>
        private void DrawHorizontalLines(VCadDrawTool DrawArea)
        {
            Axis axis = null;
            if (!DBManager.Instance.GetAxis(iCurrentAxisID, ref axis) || axis.NodeIDs.Count < 2) return;

            SectionDimStyle dimStyle = ParaManager.Instance.SectionDimStyle;
            double sym = TranslateSize(ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);
            double xMin = TranslateCoordinateX(myX_UL) - sym;
            // xMin and xMax already lie one symbol offset outside the members' range, and the
            // level line adds one more offset at each end.
            double xMax = TranslateCoordinateX(myX_BR) + sym;
            double markSize = TranslateSize(dimStyle.Dim_Elev.Size);
            // The mark sits half a LengthC plus DistanceD of the axis dimension beyond the line
            // end.
            double markGap = TranslateSize(dimStyle.Dim_Axis.LengthC / 2 + dimStyle.Dim_Axis.DistanceD);
            double textGap = TranslateSize(dimStyle.Dim_Elev.Distance);

            LineLayerStyle lineStyle = AddSectionLineLayer(DrawArea, SectionLayerEnum.CenterLine);
            LineLayerStyle markStyle = AddSectionLineLayer(DrawArea, SectionLayerEnum.DimensionLine);
            TextStyle txStyle = ParaManager.Instance.TextStyle_Section[(int)TextStyleEnum.FloorName];
            DrawArea.AddTextStyle(txStyle.Name, txStyle.Font, TranslateSize(txStyle.Height) * ParaManager.Instance.UnitLengthFactor,
                txStyle.Underline, txStyle.Bold, txStyle.Italic);

            ArrayList leftX = new ArrayList(), leftY = new ArrayList(), rightX = new ArrayList(), rightY = new ArrayList();
            T_Key_List floorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floorKeys);
            foreach (int floorKey in floorKeys)
            {
                Floor floor = null;
                DBManager.Instance.GetFloor(floorKey, ref floor);
                // Floor elevations are scaled by 1000 before translation, as for the grid line
                // limits.
                double y = TranslateCoordinateY(floor.Elevation * 1000);

                DrawArea.SetActiveLayer(lineStyle.Name + PreviewSuffix);
                DrawArea.DrawLine(xMin - sym, y, xMax + sym, y);

                DrawArea.SetActiveLayer(markStyle.Name + PreviewSuffix);
                if (dimStyle.Dim_Elev.Left)
                {
                    // The chain point is the level line's end, while the triangle sits markGap
                    // further out and the floor name starts markSize inward from it, textGap above
                    // the level.
                    leftX.Add(xMin - sym); leftY.Add(y);
                    DrawArea.DrawIsoTriangle(markSize, markSize * 3 / 4, xMin - sym - markGap, y, 90);
                    DrawArea.DrawText(floor.Name, xMin - sym - markGap + markSize, y + textGap, txStyle.Name, 0, 11, txStyle.Ratio);
                }
                if (dimStyle.Dim_Elev.Right)
                {
                    // The right side mirrors the left: the mark lies markGap outside the line end
                    // and the name markSize back toward the grid.
                    rightX.Add(xMax + sym); rightY.Add(y);
                    DrawArea.DrawIsoTriangle(markSize, markSize * 3 / 4, xMax + sym + markGap, y, 90);
                    DrawArea.DrawText(floor.Name, xMax + sym + markGap - markSize, y + textGap, txStyle.Name, 0, 31, txStyle.Ratio);
                }
            }

            // The left chain passes false and the right chain true as the fourth DrawDimension
            // flag, so left matches the top chain of DrawVerticalAxis and right the bottom one.
            string dimName = AddSectionDimStyle(DrawArea, "HzLineDimStyle");
            NormalDimStruc d = dimStyle.Dim_Axis;
            if (dimStyle.Dim_Elev.Left)
                DrawArea.DrawDimension(leftX, leftY, dimName, TranslateSize(d.LengthB), TranslateSize(d.LengthC), TranslateSize(d.DistanceD), false, true);
            if (dimStyle.Dim_Elev.Right)
                DrawArea.DrawDimension(rightX, rightY, dimName, TranslateSize(d.LengthB), TranslateSize(d.LengthC), TranslateSize(d.DistanceD), true, true);
        }
        #endregion

        #region Members
        /// <summary>
        /// Builds the section model of the axis, the drawing objects and their joints, and draws
        /// the members (columns, beams, braces, crossing beams, walls) with their names.
        /// </summary>
        private void DrawColAndBem(bool isCadDrawing, VCadDrawTool DrawArea)
        {
            // If the model cannot be built nothing is drawn, and the drawing tables keep whatever
            // they held.
            if (!BuildAxisSectDB()) return;
            // Objects are made for every member of the model, then joints are computed at every
            // node that has horizontal members.
            MakeDrawObjects(_axisSectDB.HorzMemberMap.Keys, _axisSectDB.FaceMemberMap.Keys);
            CalcJoints(new List<int>(_axisSectDB.NodeHorzMemb.Keys));

            // Horizontal members are drawn first, then the cut beams, then face members.
            Draw_HorzMember_ByMember(DrawArea, new T_Key_List(new List<int>(_drHorzMembTable.Keys)));
            Draw_VertMember(DrawArea);
            Draw_FaceMember(isCadDrawing, DrawArea);
        }

        /// <summary>
        /// Preview redraw of some members: their drawing objects are made again from the section
        /// model, the joints at the given nodes worked out again, and those members drawn.
        /// </summary>
        private void DrawColAndBem_MemberByNode(VCadDrawTool DrawArea, T_Key_List nodeKeys, T_Key_List membKeys)
        {
            List<int> horz = new List<int>(), face = new List<int>();
            // Keys in neither the horizontal nor the face map of the model are ignored.
            foreach (int key in membKeys)
            {
                if (_axisSectDB.ExistHorzMember(key)) horz.Add(key);
                else if (_axisSectDB.FaceMemberMap.ContainsKey(key)) face.Add(key);
            }
            // Only these members get new objects; joints are recomputed only at the given nodes,
            // and the cut beams are not redrawn.
            MakeDrawObjects(horz, face);
            CalcJoints(nodeKeys);

            Draw_HorzMember_ByMember(DrawArea, new T_Key_List(horz));
            Draw_FaceMember_ByMember(DrawArea, new T_Key_List(face));
        }

        private bool BuildAxisSectDB()
        {
            Axis axis = null;
            if (!DBManager.Instance.GetAxis(iCurrentAxisID, ref axis) || axis.NodeIDs.Count < 2) return false;

            Vector2D dir = new Vector2D();
            double ox = 0, oy = 0;
            GetOriginDirection(axis, ref dir, ref ox, ref oy);
            // The model is cleared before each build, so members no longer in the database drop
            // out of it.
            _axisSectDB.ClearAll();
            _axisSectDB.SetAxisDir(dir);
            // The angle runs from the axis start to end node without the view swap and is handed
            // to the crossing beams.
            double axisAngle = MathTool.Degree(axis.StartNode().X, axis.StartNode().Y, axis.EndNode().X, axis.EndNode().Y);

            T_Key_List floorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floorKeys);
            foreach (int floorKey in floorKeys)
            {
                Floor floor = null;
                if (!DBManager.Instance.GetFloor(floorKey, ref floor)) continue;
                // Floor -1 is followed by floor 1 and any other floor by the next key, so floor 2
                // pairs with 3; the next floor may not exist.
                int nextKey = floorKey != -1 ? floorKey + 1 : floorKey + 2;
                Floor nextFloor = null;
                DBManager.Instance.GetFloor(nextKey, ref nextFloor);

                // Each axis node that belongs to this floor gets a section node keyed by the floor
                // and the node.
                foreach (int nodeID in axis.NodeIDs)
                    if (floor.NodeKeys.Contains(nodeID))
                        AddToNewNodeMap(AxisSectDB.GetNewNodeKey(floorKey, nodeID), floor, nodeID, ox, oy, dir);

                // beam spans on the axis
                foreach (int spanKey in floor.BemSpanKeys)
                {
                    BemSpan span = null;
                    // Only spans whose axis is the current one are drawn lengthwise.
                    if (!DBManager.Instance.GetBemSpan(spanKey, ref span) || span.AxisID != iCurrentAxisID) continue;
                    int k1 = AxisSectDB.GetNewNodeKey(floorKey, span.NodeIDL);
                    int k2 = AxisSectDB.GetNewNodeKey(floorKey, span.NodeIDR);
                    // Sloped spans place their end nodes at the span's own end elevations, passing
                    // the keys by reference so later lines use whatever these calls leave; level
                    // spans use the floor.
                    if (span.IsSlope)
                    {
                        AddToNewNodeMap(ref k1, span.NodeIDL, span.NodeLZ, ox, oy, dir);
                        AddToNewNodeMap(ref k2, span.NodeIDR, span.NodeRZ, ox, oy, dir);
                    }
                    else
                    {
                        AddToNewNodeMap(k1, floor, span.NodeIDL, ox, oy, dir);
                        AddToNewNodeMap(k2, floor, span.NodeIDR, ox, oy, dir);
                    }
                    OrderLeftRight(ref k1, ref k2);
                    AddToNewNodeHorzMembMap(spanKey, span, k1, k2, Utils.GetReferenceMembName(span));
                }

                // braces on the axis
                foreach (int braceKey in floor.BraceKeys)
                {
                    Brace brace = null;
                    if (!DBManager.Instance.GetBrace(braceKey, ref brace) || brace.AxisID != iCurrentAxisID) continue;
                    int k1 = AxisSectDB.GetNewNodeKey(floorKey, brace.NodeIDL);
                    int k2 = AxisSectDB.GetNewNodeKey(floorKey, brace.NodeIDR);
                    AddToNewNodeMap(ref k1, brace.NodeIDL, brace.NodeLZ, ox, oy, dir);
                    AddToNewNodeMap(ref k2, brace.NodeIDR, brace.NodeRZ, ox, oy, dir);
                    OrderLeftRight(ref k1, ref k2);
                    AddToNewNodeHorzMembMap(braceKey, brace, k1, k2, Utils.GetReferenceMembName(brace));
                }

                // Columns and walls need the floor above, so the top floor adds none.
                if (nextFloor == null) continue;

                // columns standing on the axis nodes, from this floor to the next one up
                foreach (int colKey in floor.ColumnKeys)
                {
                    Column col = null;
                    // Columns are matched by their node lying on the axis, not by an axis ID.
                    if (!DBManager.Instance.GetColumn(colKey, ref col) || !axis.NodeIDs.Contains(col.NodeID)) continue;
                    int k1 = AxisSectDB.GetNewNodeKey(floorKey, col.NodeID);
                    // The column's top node is keyed by the next floor and its top node ID, its
                    // bottom by this floor and its node.
                    int k2 = AxisSectDB.GetNewNodeKey(nextKey, col.TopNodeID);
                    AddToNewNodeMap(ref k1, col.NodeID, col.NodeLZ, ox, oy, dir);
                    AddToNewNodeMap(ref k2, col.TopNodeID, col.NodeRZ, ox, oy, dir);
                    AddToNewNodeHorzMembMap(colKey, col, k1, k2, iCurrentAxisID, Utils.GetReferenceMembName(col));
                }

                // walls on the axis, from this floor to the next one up
                foreach (int wallKey in floor.WallKeys)
                {
                    Wall wall = null;
                    // A wall's bottom corners take this floor's level and its top corners the next
                    // floor's.
                    if (!DBManager.Instance.GetWall(wallKey, ref wall) || wall.AxisID != iCurrentAxisID) continue;
                    int lb = AxisSectDB.GetNewNodeKey(floorKey, wall.NodeIDL);
                    int rb = AxisSectDB.GetNewNodeKey(floorKey, wall.NodeIDR);
                    int lt = AxisSectDB.GetNewNodeKey(nextKey, wall.NodeIDL);
                    int rt = AxisSectDB.GetNewNodeKey(nextKey, wall.NodeIDR);
                    AddToNewNodeMap(lb, floor, wall.NodeIDL, ox, oy, dir);
                    AddToNewNodeMap(rb, floor, wall.NodeIDR, ox, oy, dir);
                    AddToNewNodeMap(lt, nextFloor, wall.NodeIDL, ox, oy, dir);
                    AddToNewNodeMap(rt, nextFloor, wall.NodeIDR, ox, oy, dir);
                    // Bottom and top corners swap together so the wall stays a quadrilateral with
                    // its corners passed as lb, rb, rt, lt.
                    if (NodeX(lb) > NodeX(rb))
                    {
                        Utils.Swap(ref lb, ref rb);
                        Utils.Swap(ref lt, ref rt);
                    }
                    AddToNewNodeFaceMembMap(wallKey, wallKey, wall, lb, rb, rt, lt);
                }

                // beams crossing the axis at its nodes (drawn cut)
                foreach (int nodeID in axis.NodeIDs)
                {
                    T_Key_List spans;
                    // Axis nodes with no spans on this floor are skipped.
                    if (!floor.NodeBemSpans.TryGetValue(nodeID, out spans)) continue;
                    foreach (int spanKey in spans)
                    {
                        BemSpan span = null;
                        // Spans on this axis are already drawn lengthwise; every other span
                        // through an axis node is added as a cut member at that node.
                        if (!DBManager.Instance.GetBemSpan(spanKey, ref span) || span.AxisID == iCurrentAxisID) continue;
                        AddToNewNodeVertMembMap(spanKey, span, AxisSectDB.GetNewNodeKey(floorKey, nodeID), axisAngle, Utils.GetReferenceMembName(span));
                    }
                }
            }

            // Runs once after all floors; CalcJoints walks each node's member list in the order
            // this sort leaves.
            Recognize_MiddleNodes();
            Sort_NodeHorzMembMap();
            return true;
        }

        private double NodeX(int newNodeKey)
        {
            Node node = null;
            // A node that cannot be found counts as x 0.
            return _axisSectDB.GetNewNode(newNodeKey, ref node) ? node.X : 0.0;
        }

        /// <summary>The left node of a member is the one nearer the section origin.</summary>
        private void OrderLeftRight(ref int k1, ref int k2)
        {
            if (NodeX(k1) > NodeX(k2)) Utils.Swap(ref k1, ref k2);
        }

        private void MakeDrawObjects(IEnumerable<int> horzKeys, IEnumerable<int> faceKeys)
        {
            // Iterating a copy keeps the loop valid if the source collection changes while objects
            // are made.
            foreach (int key in new List<int>(horzKeys))
            {
                AxisSectHzEntity ent = null;
                _axisSectDB.GetHorzMember(key, ref ent);
                AbsDrawSectHorizontalMember obj = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, key, ent);
                // When the factory returns null, an object made earlier for that key stays in the
                // table.
                if (obj == null) continue;
                _drHorzMembTable[key] = obj;
            }
            foreach (int key in new List<int>(faceKeys))
                _drFaceMembTable[key] = MemberFactory.MakeDrawAxisSectFaceObject(_axisSectDB, key, _axisSectDB.FaceMemberMap[key]);
            foreach (KeyValuePair<int, AxisSectVcEntity> kv in _axisSectDB.VertMemberMap)
            {
                // Cut beams already in the table keep their object; only new keys get one.
                if (_drVertMembTable.ContainsKey(kv.Key)) continue;
                AbsDrawSectVerticalMember obj = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, kv.Key, kv.Value);
                if (obj != null) _drVertMembTable.Add(kv.Key, obj);
            }
        }

        /// <summary>
        /// At each node the members, in angle order, are joined with the next one they can connect
        /// to: main members (beams, braces) first, then columns with columns. A main member
        /// without a partner gets its end closed on its own.
        /// </summary>
        private void CalcJoints(IEnumerable<int> nodeKeys)
        {
            foreach (int nodeKey in nodeKeys)
            {
                T_Key_List keys;
                if (!_axisSectDB.NodeHorzMemb.TryGetValue(nodeKey, out keys)) continue;
                // Each member searches forward around the node's list, wrapping at the end, for
                // the first partner with another key, a drawing object and a connectable material.
                // Main members accept any kind, columns accept only columns, and other members are
                // skipped. With keys C1, B1, C2, B1 tries C2 first and C2 tries C1.
                for (int i = 0; i < keys.Count; i++)
                {
                    AbsDrawSectHorizontalMember left;
                    if (!_drHorzMembTable.TryGetValue(keys[i], out left)) continue;
                    bool isMain = IsMainMember(keys[i]);
                    if (!isMain && !IsColumn(keys[i])) continue;

                    AbsDrawSectHorizontalMember right = null;
                    for (int n = 1; n < keys.Count && right == null; n++)
                    {
                        int j = (i + n) % keys.Count;
                        AbsDrawSectHorizontalMember cand;
                        if (keys[j] == keys[i] || !_drHorzMembTable.TryGetValue(keys[j], out cand)) continue;
                        if (!isMain && !IsColumn(keys[j])) continue;
                        if (left.isPossibleConnect(cand.MaterialType)) right = cand;
                    }

                    // A main member with no partner closes its end alone; a column with no partner
                    // gets no joint.
                    if (isMain)
                    {
                        if (right != null) left.CalcInsideJoint(nodeKey, ref right);
                        else left.CalcInsideJointOneMember(nodeKey);
                    }
                    else if (right != null)
                    {
                        left.CalcInsideJointSteelForColumnColumn(nodeKey, ref right);
                    }
                }
            }
        }

        /// <summary>The beams crossing the section, drawn cut at their nodes.</summary>
        private void Draw_VertMember(VCadDrawTool DrawArea)
        {
            // Each cut beam receives the origin, the detail/form ratio and the insert point plus
            // offset.
            double ratio = myScale_Detail / myScale_Form;
            double[] ORG = new double[] { myX0, myY0 };
            double[] SCL = new double[] { ratio, ratio };
            double[] INP = new double[] { myX_Insert + x_Dist, myY_Insert + y_Dist };
            double unitLengthFactor = ParaManager.Instance.UnitLengthFactor;
            double[] lineScales = new double[] { unitLengthFactor, unitLengthFactor };

            foreach (KeyValuePair<int, AbsDrawSectVerticalMember> kv in _drVertMembTable)
            {
                LineLayerStyle lineStyle;
                TextLayerStyle textStyle;
                // Members whose kind has no layer style are not drawn.
                if (!GetLayerStyleByKind(kv.Value.AbstractEntity.Kind, out lineStyle, out textStyle)) continue;
                short[] ltypes = new short[] { lineStyle.LineType_Visable, lineStyle.LineType_Invisable };
                // Each member is drawn inside a group keyed by its member key; its layer is added
                // without the preview suffix.
                DrawArea.BeginGroup(kv.Key);
                DrawArea.AddLayer(lineStyle.Name, lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);
                kv.Value.Draw(DrawArea, ORG, SCL, INP, false, ltypes, lineScales);
                DrawArea.EndGroup();
            }
        }
        #endregion
    }
}
