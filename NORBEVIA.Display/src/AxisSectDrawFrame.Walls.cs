/*
 * Draws one axis's section view of walls, braces and open bays on every floor, plus an axis
 * balloon mark and a boxed title. For each floor, DrawWallAndBraceAndOpening collects the current
 * axis's walls and braces from the floor's node lists and finds each member's end faces from
 * column outlines or from node distances. It then draws wall outlines, clipped double brace lines
 * and X lines across column-to-column bays that no wall or brace spans. All horizontal positions
 * are straight-line distances from the axis's first node, and heights are floor elevations and
 * heights scaled by 1000. Every point passes through TranslateCoordinateX/Y before drawing, and
 * each floor's collections are rebuilt from scratch.
 */
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using Settings = DBMS.AppDB.DataClass.Settings;
using Parameters = DBMS.AppDB.DataClass.Parameters;

namespace NORBEVIA.Display
{
    // 부재 (POS 단면도용)
    public partial class AxisSectDrawFrame
    {
        #region Wall & Brace

        /// <summary>
        /// Needs iCurrentAxisID to name an existing axis; returns without drawing if the axis is
        /// missing or has fewer than two nodes. The shared end coordinates (x2..y3 and dXL..dYR)
        /// are recomputed per member, so each section depends only on its own member's ends.
        /// </summary>
        public void DrawWallAndBraceAndOpening(DrawLib.VCadDrawTool DrawArea)
        {
            Settings.LineLayerStyle lineLayer   = null;
            Settings.TextLayerStyle textLayer   = null;
            Settings.TextStyle      textStyle   = null;

            // This one text style serves both the wall names and the brace names below.
            textStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[17];

            Axis axis = null;

            if (!DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID, ref axis))
                return;

            if (axis.NodeIDs.Count < 2)
                return;

            Floor floor = null;
            Node node = null;
            double x1, y1;
            T_Key_List keys_floor = new T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref keys_floor);

            // Each floor is handled on its own, and the wall, brace and opening collections are
            // rebuilt inside this loop. Members from one floor therefore never affect another
            // floor's skip checks.
            foreach (int nKey in keys_floor)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(nKey, ref floor);
                // The first axis node is the horizontal origin, so every x in this view is the
                // plain distance from it, not a projection onto the axis.
                DBMS.AppDB.DataClass.DBManager.Instance.GetNode(axis.NodeIDs[0], ref node);
                x1 = node.X;
                y1 = node.Y;

                double dXL, dYL, dXR, dYR;

                #region Wall

                // walls1 holds this floor's axis walls by ID; walls2 holds temporary walls made
                // only to draw opening X lines.
                T_Wall_Map walls1 = new T_Wall_Map();
                walls1.Clear();

                T_Wall_List walls2 = new T_Wall_List();
                walls2.Clear();

                // A wall is reached through the node lists of any axis node it touches, so the
                // same wall can turn up more than once. The Contains check keeps it once, and
                // walls belonging to another axis are dropped.
                for (int i = 0; i < axis.NodeIDs.Count; i++)
                {
                    if (floor.NodeWalls.Contains(axis.NodeIDs[i]))
                    {
                        foreach (int key in floor.NodeWalls[axis.NodeIDs[i]])
                        {
                            int nId = key;
                            Wall wall = null;

                            DBMS.AppDB.DataClass.DBManager.Instance.GetWall(key, ref wall);

                            if (wall.AxisID != iCurrentAxisID)
                                continue;

                            if (walls1.Contains(nId))
                                continue;

                            walls1.Add(nId, wall);
                        }
                    }
                }


                foreach (int key in walls1.Keys)
                {
                    Wall wall = walls1[key];

                    double x2, y2, x3, y3;

                    // Left end: when the node carries a column, the wall starts at the column's
                    // right face (colR_*), so the outline runs between column faces instead of
                    // node centres.
                    if (floor.GetNodeColumn(wall.NodeIDL, out int nColumnL))
                    {
                        Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnL,
                                                                                        out double colL_X1L, out double colL_Y1L,
                                                                                        out double colL_X2L, out double colL_Y2L,
                                                                                        out double colR_X1L, out double colR_Y1L,
                                                                                        out double colR_X2L, out double colR_Y2L,
                                                                                        out bool colL_XReversedL, out bool colR_XReversedL);
                        x2 = colR_X1L; y2 = colR_Y1L; x3 = colR_X2L; y3 = colR_Y2L;
                    }
                    else
                    {
                        // With no column, the end is a vertical line at the node's distance, from
                        // the floor elevation up by the floor height. Example: distance 6000,
                        // elevation 3.0, height 3.5 gives x2 = x3 = 6000, y2 = 3000, y3 = 6500.
                        DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDL, ref node);
                        double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                        x2 = dist; y2 = floor.Elevation * 1000.0;
                        x3 = dist; y3 = y2 + floor.Height * 1000.0;
                    }

                    // Right end mirrors the left: a column gives its left face (colL_*), otherwise
                    // a vertical line at the node's distance.
                    if (floor.GetNodeColumn(wall.NodeIDR, out int nColumnR))
                    {
                        Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnR,
                                                                                        out double colL_X1R, out double colL_Y1R,
                                                                                        out double colL_X2R, out double colL_Y2R,
                                                                                        out double colR_X1R, out double colR_Y1R,
                                                                                        out double colR_X2R, out double colR_Y2R,
                                                                                        out bool colL_XReversedR, out bool colR_XReversedR);
                        dXL = colL_X1R; dYL = colL_Y1R; dXR = colL_X2R; dYR = colL_Y2R;
                    }
                    else
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDR, ref node);
                        double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                        dXL = dist; dYL = floor.Elevation * 1000.0;
                        dXR = dist; dYR = dYL + floor.Height * 1000.0;
                    }


                    lineLayer = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[6];
                    // Walls go on a layer built with the invisible line type, so the outline is
                    // drawn in that style rather than as visible lines.
                    DrawArea.AddLayer(lineLayer.Name, lineLayer.LineType_Invisable, lineLayer.LineColor, lineLayer.LineWeight);

                    // Grouped by wall ID. The four lines are the left edge, the right edge, the
                    // line joining the lower points and the line joining the upper points.
                    DrawArea.BeginGroup(key);
                    DrawArea.DrawLine(TranslateCoordinateX(x2), TranslateCoordinateY(y2), TranslateCoordinateX(x3), TranslateCoordinateY(y3));
                    DrawArea.DrawLine(TranslateCoordinateX(dXL), TranslateCoordinateY(dYL), TranslateCoordinateX(dXR), TranslateCoordinateY(dYR));
                    DrawArea.DrawLine(TranslateCoordinateX(x2), TranslateCoordinateY(y2), TranslateCoordinateX(dXL), TranslateCoordinateY(dYL));
                    DrawArea.DrawLine(TranslateCoordinateX(x3), TranslateCoordinateY(y3), TranslateCoordinateX(dXR), TranslateCoordinateY(dYR));
                    DrawArea.EndGroup();


                    //
                    // 벽체 호칭
                    //
                    #region
                    textLayer = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[31];
                    bool bDrawWallName = false;

                    // WallNameLoc decides the floors that get wall names: every floor, only the
                    // top floor, or only the lowest floor. Any other value draws no names.
                    if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc == Parameters.Enums.NameLocInSectionViw.ALL_FLR)
                    {
                        bDrawWallName = true;
                    }
                    else if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc == Parameters.Enums.NameLocInSectionViw.TOPEST_FLR &&
                             nKey == DBMS.AppDB.DataClass.DBManager.Instance.GetToppestFloorID())
                    {
                        bDrawWallName = true;
                    }
                    else if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc == Parameters.Enums.NameLocInSectionViw.LOWEST_FLR &&
                             nKey == DBMS.AppDB.DataClass.DBManager.Instance.GetLowestFloorID())
                    {
                        bDrawWallName = true;
                    }

                    if (bDrawWallName == true)
                    {
                        string sWallName = wall.Name;

                        // Walls with an empty name get no text and add no text layer.
                        if (sWallName.Length != 0)
                        {
                            DrawArea.AddLayer(textLayer.Name, textLayer.Color);

                            double dRotDeg = 0;
                            double nLocXText = 0.0;
                            double nLocYText = 0.0;
                            // The name sits at the average of the two end-edge midpoints. Example:
                            // left edge (6000,3000)-(6000,6500) and right edge
                            // (12000,3000)-(12000,6500) put it at (9000,4750).
                            double x23 = (x2 + x3) / 2;
                            double y23 = (y2 + y3) / 2;
                            double dXLR = (dXL + dXR) / 2;
                            double dYLR = (dYL + dYR) / 2;

                            nLocXText = (x23 + dXLR) / 2.0;
                            nLocYText = (y23 + dYLR) / 2.0;

                            // Drawn horizontally (rotation 0) with justification code 21.
                            DrawArea.DrawText(sWallName, TranslateCoordinateX(nLocXText), TranslateCoordinateY(nLocYText),
                                                                 textStyle.Name, dRotDeg, 21, textStyle.Ratio);
                        }
                    }
                    #endregion
                }

                #endregion


                #region Brace
                BarSection section = null;
                Brace brace = null;
                int nBraceID;

                // Braces are gathered just like walls: reached through any axis node on this
                // floor, filtered to the current axis, and kept once per ID.
                T_Brace_Map braces = new T_Brace_Map();
                for (int i = 0; i < axis.NodeIDs.Count; i++)
                {
                    if (floor.NodeBraces.Contains(axis.NodeIDs[i]))
                    {
                        foreach (int key in floor.NodeBraces[axis.NodeIDs[i]])
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(key, ref brace);
                            nBraceID = key;

                            if (brace.AxisID != iCurrentAxisID)
                                continue;

                            if (braces.Contains(nBraceID))
                                continue;

                            braces.Add(nBraceID, brace);
                        }
                    }
                }

                foreach (int key in braces.Keys)
                {
                    brace = braces[key];

                    double x2, y2, x3, y3;

                    int n1 = brace.NodeIDL;
                    // When the brace's left node has no column, the search steps back along the
                    // axis to the nearest node that has one. The brace is then clipped to that
                    // bay, not the bay of its own node.
                    if (floor.ExistNodeColumn(n1) == false)
                    {
                        // The step-back only runs while the index is above 1 and stops on reaching
                        // index 1, even if that node has no column. An index of 1 or less, or a
                        // node not found (-1), leaves n1 unchanged.
                        int nn = axis.NodeIDs.IndexOf(n1);
                        if (nn > 1)
                        {
                            nn--;
                            n1 = axis.NodeIDs[nn];
                            for (; ; )
                            {
                                if (floor.ExistNodeColumn(n1) == true)
                                    break;

                                if (nn <= 1)
                                    break;

                                nn--;
                                n1 = axis.NodeIDs[nn];
                            }
                        }
                    }

                    // The bay's left boundary comes from the found node: the column's right face
                    // if it has a column, else a full-height vertical line at its distance.
                    if (floor.GetNodeColumn(n1, out int nColumnL1))
                    {
                        Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnL1,
                                                                                        out double colL_X1L1, out double colL_Y1L1,
                                                                                        out double colL_X2L1, out double colL_Y2L1,
                                                                                        out double colR_X1L1, out double colR_Y1L1,
                                                                                        out double colR_X2L1, out double colR_Y2L1,
                                                                                        out bool colL_XReversedL1, out bool colR_XReversedL1);
                        x2 = colR_X1L1; y2 = colR_Y1L1; x3 = colR_X2L1; y3 = colR_Y2L1;
                    }
                    else
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetNode(n1, ref node);
                        double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                        x2 = dist;
                        y2 = floor.Elevation * 1000.0;
                        x3 = dist;
                        y3 = y2 + floor.Height * 1000.0;
                    }



                    int n2 = brace.NodeIDR;
                    // Same search to the right: step forward until a node with a column is found
                    // or the last axis node is reached. A right node already last on the axis, or
                    // not found, stays unchanged.
                    if (floor.ExistNodeColumn(n2) == false)
                    {
                        int nn = axis.NodeIDs.IndexOf(n2);
                        if (nn < axis.NodeIDs.Count - 1)
                        {
                            nn++;
                            n2 = axis.NodeIDs[nn];
                            for (; ; )
                            {
                                if (floor.ExistNodeColumn(n2) == true)
                                    break;

                                if (nn >= axis.NodeIDs.Count - 1)
                                    break;

                                nn++;
                                n2 = axis.NodeIDs[nn];
                            }
                        }
                    }

                    if (floor.GetNodeColumn(n2, out int nColumnL2))
                    {
                        Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnL2,
                                                                                        out double colL_X1L2, out double colL_Y1L2,
                                                                                        out double colL_X2L2, out double colL_Y2L2,
                                                                                        out double colR_X1L2, out double colR_Y1L2,
                                                                                        out double colR_X2L2, out double colR_Y2L2,
                                                                                        out bool colL_XReversedL2, out bool colR_XReversedL2);
                        dXL = colL_X1L2; dYL = colL_Y1L2; dXR = colL_X2L2; dYR = colL_Y2L2;
                    }
                    else
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetNode(n2, ref node);
                        double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                        dXL = dist;
                        dYL = floor.Elevation * 1000.0;
                        dXR = dist;
                        dYR = dYL + floor.Height * 1000.0;
                    }

                    // The section is fetched only for GetMaxHeight, which sets how far the second
                    // brace line is offset from the first.
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(brace.SecID, ref section);

                    // The brace line itself uses the brace's own nodes, not the column nodes found
                    // above. ElvL and ElvR are offsets above the floor elevation, scaled by 1000
                    // like the elevation.
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(brace.NodeIDL, ref node);
                    double BraceX1 = MathTool.Dist2P(node.X, node.Y, x1, y1);
                    double BraceY1 = floor.Elevation * 1000.0 + brace.ElvL * 1000.0;

                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(brace.NodeIDR, ref node);
                    double BraceX2 = MathTool.Dist2P(node.X, node.Y, x1, y1);
                    double BraceY2 = floor.Elevation * 1000.0 + brace.ElvR * 1000.0;

                    double dBraceX1 = BraceX1;
                    double dBraceY1 = BraceY1;
                    double dBraceX2 = BraceX2;
                    double dBraceY2 = BraceY2;

                    // The copy is shifted sideways by the negated section height. The pair of
                    // lines then shows the member's depth.
                    MathTool.LineOffset(ref dBraceX1, ref dBraceY1, ref dBraceX2, ref dBraceY2, -section.GetMaxHeight());

                    // Builds a closed polygon for the bay, with the first point repeated at the
                    // end: left-lower, right-lower, right-upper, left-upper. Both brace lines are
                    // clipped to it.
                    int nPCnt = 5;
                    double[] PxPts = new double[nPCnt];
                    double[] PyPts = new double[nPCnt];
                    double[] PxOut, PyOut;

                    PxPts[0] = x2;
                    PyPts[0] = y2;
                    PxPts[1] = dXL;
                    PyPts[1] = dYL;
                    PxPts[2] = dXR;
                    PyPts[2] = dYR;
                    PxPts[3] = x3;
                    PyPts[3] = y3;
                    PxPts[4] = PxPts[0];
                    PyPts[4] = PyPts[0];

                    // Only when the line meets the bay polygon at exactly two points are the
                    // endpoints replaced by those crossings. Any other count leaves the unclipped
                    // endpoints as computed.
                    if (MathTool.LineAndPoly(nPCnt, PxPts, PyPts, BraceX1, BraceY1, BraceX2, BraceY2, out PxOut, out PyOut) == 2)
                    {
                        BraceX1 = PxOut[0];
                        BraceY1 = PyOut[0];
                        BraceX2 = PxOut[1];
                        BraceY2 = PyOut[1];
                    }

                    if (MathTool.LineAndPoly(nPCnt, PxPts, PyPts, dBraceX1, dBraceY1, dBraceX2, dBraceY2, out PxOut, out PyOut) == 2)
                    {
                        dBraceX1 = PxOut[0];
                        dBraceY1 = PyOut[0];
                        dBraceX2 = PxOut[1];
                        dBraceY2 = PyOut[1];
                    }


                    lineLayer = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[8];
                    // Braces use the visible line type, and each brace's two lines form one group
                    // keyed by brace ID.
                    DrawArea.AddLayer(lineLayer.Name, lineLayer.LineType_Visable, lineLayer.LineColor, lineLayer.LineWeight);


                    DrawArea.BeginGroup(key);
                    DrawArea.DrawLine(TranslateCoordinateX(BraceX1), TranslateCoordinateY(BraceY1), TranslateCoordinateX(BraceX2), TranslateCoordinateY(BraceY2));
                    DrawArea.DrawLine(TranslateCoordinateX(dBraceX1), TranslateCoordinateY(dBraceY1), TranslateCoordinateX(dBraceX2), TranslateCoordinateY(dBraceY2));
                    DrawArea.EndGroup();


                    //
                    // 브레이스 호칭
                    //
                    #region
                    textLayer = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[33];

                    // Brace names are drawn on every floor when BraceNameVisable is set; there is
                    // no floor filter as there is for walls.
                    if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.BraceNameVisable == true)
                    {
                        string sBraceName = brace.Name;

                        if (sBraceName.Length != 0)
                        {
                            double dRotDeg = 0, dLocX1 = 0, dLocY1 = 0, dDist = 0, dLenBrace = 0;
                            int nJust = 21;

                            // LEFT_TOP measures along the main (unshifted) line; LEFT_BOTTOM
                            // measures along the offset line and uses justification 24. Rotation
                            // follows the chosen line's angle.
                            if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation == Parameters.Enums.VtEntityNameLocation.LEFT_TOP)
                            {
                                dDist = MathTool.Dist2P(BraceX1, BraceY1, BraceX2, BraceY2);
                                // Distance along the line is a percentage of its clipped length.
                                // Example: length 5000 with LocPercent 40 gives 2000 from the
                                // first endpoint.
                                dLenBrace = dDist * DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100.0;

                                dRotDeg = MathTool.Degree(BraceX1, BraceY1, BraceX2, BraceY2);
                                MathTool.MovePointByLine(BraceX1, BraceY1, BraceX1, BraceY1, BraceX2, BraceY2, dLenBrace, out dLocX1, out dLocY1);
                                // The point is pushed sideways from the line by the configured
                                // distance. MovePointByVLine receives the already translated
                                // point, so its result goes to DrawText untranslated.
                                MathTool.MovePointByVLine(TranslateCoordinateX(dLocX1), TranslateCoordinateY(dLocY1), BraceX1, BraceY1, BraceX2, BraceY2, TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.BraceNameLocation.Distance), out dLocX1, out dLocY1);
                                nJust = 21;
                            }
                            else if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation == Parameters.Enums.VtEntityNameLocation.LEFT_BOTTOM)
                            {
                                dDist = MathTool.Dist2P(dBraceX1, dBraceY1, dBraceX2, dBraceY2);
                                dLenBrace = dDist * DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100.0;
                                dRotDeg = MathTool.Degree(dBraceX1, dBraceY1, dBraceX2, dBraceY2);
                                MathTool.MovePointByLine(dBraceX1, dBraceY1, dBraceX1, dBraceY1, dBraceX2, dBraceY2, dLenBrace, out dLocX1, out dLocY1);
                                MathTool.MovePointByVLine(TranslateCoordinateX(dLocX1), TranslateCoordinateY(dLocY1), dBraceX1, dBraceY1, dBraceX2, dBraceY2, TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.BraceNameLocation.Distance), out dLocX1, out dLocY1);
                                nJust = 24;
                            }

                            DrawArea.AddLayer(textLayer.Name, textLayer.Color);

                            // When NameLocation is neither LEFT_TOP nor LEFT_BOTTOM, the location,
                            // rotation and justification keep their initial values of 0, 0, 0 and
                            // 21.
                            DrawArea.DrawText(sBraceName, dLocX1, dLocY1, textStyle.Name, dRotDeg, nJust, textStyle.Ratio);
                        }
                    }
                    #endregion
                }

                #endregion


                #region // Opening X 선

                // Opening X lines mark bays between two column nodes that have no wall or brace
                // spanning exactly that node pair.
                if (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.OpeningXLineVisable == true)
                {
                    bool bSkip, bSkip2;
                    bSkip = false;
                    bSkip2 = false;

                    // The inner walk advances i itself, so the outer loop picks up after the
                    // column node just reached. Nodes between two columns are never used as bay
                    // starts.
                    for (int i = 0; i < axis.NodeIDs.Count - 1; i++)
                    {
                        bSkip = false;
                        bSkip2 = false;

                        int n1 = axis.NodeIDs[i];
                        // Only a node carrying a column can start a bay. From it the walk looks
                        // forward for the next node with a column.
                        if (floor.ExistNodeColumn(n1) == true)
                        {
                            int n2 = axis.NodeIDs[i + 1];
                            for (; ; )
                            {
                                if (floor.ExistNodeColumn(n2) == true)
                                    break;

                                if (i >= axis.NodeIDs.Count - 2)
                                    break;

                                i++;
                                n2 = axis.NodeIDs[i + 1];
                            }
                            // When no column is found before the axis ends, the whole opening
                            // search stops for this floor.
                            if (floor.ExistNodeColumn(n2) == false) 
                                break;

                            // A bay is skipped when a wall or brace has exactly n1 as left node
                            // and n2 as right node. A member stored with its nodes in the other
                            // order does not match.
                            foreach (int key in walls1.Keys)
                            {
                                Wall wall1 = walls1[key];

                                if (n1 == wall1.NodeIDL && n2 == wall1.NodeIDR)
                                    bSkip = true;
                            }
                            
                            foreach (int key in braces.Keys)
                            {
                                Brace brace1 = braces[key];

                                if (n1 == brace1.NodeIDL && n2 == brace1.NodeIDR)
                                    bSkip2 = true;
                            }

                            if (!bSkip && !bSkip2)
                            {
                                // A temporary wall (nodes n1 and n2, third argument 0, current
                                // axis) carries the bay ends. It is stored only in walls2 and is
                                // used only for the drawing below.
                                Wall wall = new Wall(n1, n2, 0, iCurrentAxisID);
                                walls2.Add(wall);
                            }
                        }
                    }

                    // Bay ends are found just like wall ends: the column's right face on the left
                    // side, the column's left face on the right side, or a full-height vertical
                    // line without a column.
                    foreach (Wall wall in walls2)
                    {
                        double x2, y2, x3, y3;

                        if (floor.GetNodeColumn(wall.NodeIDL, out int nColumnL))
                        {
                            Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnL,
                                                                                            out double colL_X1L, out double colL_Y1L,
                                                                                            out double colL_X2L, out double colL_Y2L,
                                                                                            out double colR_X1L, out double colR_Y1L,
                                                                                            out double colR_X2L, out double colR_Y2L,
                                                                                            out bool colL_XReversedL, out bool colR_XReversedL);
                            x2 = colR_X1L; y2 = colR_Y1L; x3 = colR_X2L; y3 = colR_Y2L;
                        }
                        else
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDL, ref node);
                            double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                            x2 = dist; y2 = floor.Elevation * 1000.0;
                            x3 = dist; y3 = y2 + floor.Height * 1000.0;
                        }


                        if (floor.GetNodeColumn(wall.NodeIDR, out int nColumnR))
                        {
                            Display.SectionDisplayTool.LineCoords2DEntity.INST.LineCoords(nColumnR,
                                                                                            out double colL_X1R, out double colL_Y1R,
                                                                                            out double colL_X2R, out double colL_Y2R,
                                                                                            out double colR_X1R, out double colR_Y1R,
                                                                                            out double colR_X2R, out double colR_Y2R,
                                                                                            out bool colL_XReversedR, out bool colR_XReversedR);
                            dXL = colL_X1R; dYL = colL_Y1R; dXR = colL_X2R; dYR = colL_Y2R;
                        }
                        else
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDR, ref node);
                            double dist = MathTool.Dist2P(node.X, node.Y, x1, y1);
                            dXL = dist; dYL = floor.Elevation * 1000.0;
                            dXR = dist; dYR = dYL + floor.Height * 1000.0;
                        }

                        lineLayer = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[10];
                        DrawArea.AddLayer(lineLayer.Name, lineLayer.LineType_Visable, lineLayer.LineColor, lineLayer.LineWeight);
                        // Two diagonals, lower-left to upper-right and upper-left to lower-right,
                        // form the X across the bay.
                        DrawArea.DrawLine(TranslateCoordinateX(x2), TranslateCoordinateY(y2), TranslateCoordinateX(dXR), TranslateCoordinateY(dYR));
                        DrawArea.DrawLine(TranslateCoordinateX(dXL), TranslateCoordinateY(dYL), TranslateCoordinateX(x3), TranslateCoordinateY(y3));
                    }
                }

                #endregion
            }
        }




        /// <summary>
        /// Draws an axis label balloon: a lead line, a circle, and the axis name centred in the
        /// circle. Everything is stacked above (x1,y1), or below it when isBottomPosition is set.
        /// </summary>
        private void DrawBallonMark(DrawLib.VCadDrawTool DrawArea, bool isBottomPosition, Settings.LineLayerStyle lnLaStyle, Settings.TextLayerStyle txLaStyle, Settings.TextStyle txStyle, double x1, double y1, Axis axis)
        {
            double dx, dy;
            // nDir flips every offset below, so one sequence of steps serves both the top and the
            // bottom position.
            double nDir = isBottomPosition ? -1.0 : +1.0;
            string sAx = string.Empty;

            // Outside CAD drawing, both layer names get the "_preAXIS" suffix, so those layers
            // must already exist under the suffixed names.
            if (!_isCadDrawing)
                sAx = "_preAXIS";

            DrawArea.SetActiveLayer(lnLaStyle.Name + sAx);

            // The lead line starts past the axis dimension's lengths B and C, its distance D, and
            // the symbol distance. Example (top, translated): y1 = 100, B+C+D = 20, distance 5
            // gives a start at 125.
            dy = y1 + nDir * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB +
                                           DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC +
                                           DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD);
            dy = dy + nDir * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Distance);

            dx = x1;
            // Holds a y value despite its name: the lead line's far end. With Length 10 the line
            // runs from 125 to 135.
            double dxLine2 = dy + nDir * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Length);

            DrawArea.DrawLine(dx, dy, dx, dxLine2);

            // The circle centre lies one radius beyond the line end, so the circle touches it.
            // With Diameter 8 the centre is at 139 with radius 4.
            dy = dxLine2 + nDir * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Diameter / 2.0);

            DrawArea.DrawCircle(dx, dy, TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Diameter / 2.0));
            DrawArea.SetActiveLayer(txLaStyle.Name + sAx);

            // Axes with a subscript draw prefix and script together and return early; others draw
            // Name. Both use justification 23 at the circle centre.
            if (axis.IsSubScript)
            {
                DrawArea.DrawTextWithSubText(axis.NamePrefix, axis.NameScript, dx, dy, txStyle.Name, 0, 23, txStyle.Ratio);
                return;
            }

            DrawArea.DrawText(axis.Name, dx, dy, txStyle.Name, 0, 23, txStyle.Ratio);
        }



        /// <summary>
        /// Places the title below the drawing's bounds, centred horizontally, and draws a rectangle
        /// around it. An empty title draws nothing and registers no style or layer.
        /// </summary>
        public virtual void DrawTitle(DrawLib.VCadDrawTool DrawArea, string strTitle)
        {
            if (strTitle.Length < 1)
                return;

            Settings.TextStyle titletxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[11];
            Settings.TextLayerStyle TitletxLaStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[25];


            double nTitletxHeight = TranslateSize(titletxStyle.Height);
            // The text style is registered with a translated height before the text is drawn, so
            // the text takes the scaled size.
            DrawArea.AddTextStyle(titletxStyle.Name, titletxStyle.Font, TranslateSize(titletxStyle.Height), titletxStyle.Underline, titletxStyle.Bold, titletxStyle.Italic);
            DrawArea.AddLayer(TitletxLaStyle.Name, TitletxLaStyle.Color);


            // Bounds cover the drawing group myGroupName. Its first and third values are averaged
            // for the centre x, and its second value, lowered by a fixed gap, gives the baseline
            // y.
            double[] bounds = (double[])DrawArea.MakeSelection(myGroupName).GetBoundExtends();
            double dExceptTitleHeight = TranslateSizeForCalulateBounds(30);


            double dx = (bounds[0] + bounds[2]) / 2;
            double dy = bounds[1] - dExceptTitleHeight;
            double rot = 0.0;

            int nJust = 21;

            // Drawn first, because its text box and width are needed to size the surrounding
            // rectangle.
            VDrawI5.vdText vdrawText = DrawArea.DrawText(strTitle, dx, dy, titletxStyle.Name, rot, nJust, titletxStyle.Ratio);


            double[] dtext = (double[])vdrawText.GetTextBox();
            double dWidthText = DrawArea.GetTextWidth(vdrawText);
            double dHeightText = DrawArea.GetTextHeight(titletxStyle.Name);

            // 박스: 왼쪽 1.5xH, 하부 0.5xH 여유, 폭 = 문자폭 +3xH, 높이 2xH

            double dx1 = dtext[0] - dHeightText * 1.5;
            // The box bottom is also lowered by a converted length of 570 beyond the half-height
            // margin. The box therefore extends further down than the text box.
            double dy1 = dtext[1] - DBMS.AppDB.DataClass.ParaManager.Instance.GetConvertedLength(570.0) - dHeightText * 0.5;
            // Example: text width 40 and height 2.5 give a box 47.5 wide and 5 high, starting 3.75
            // left of the text box.
            double dw = dWidthText + dHeightText * 3;
            double dh = dHeightText * 2;

            DrawArea.DrawRect(dx1, dy1, dw, dh);
        }
        #endregion
    }
}
