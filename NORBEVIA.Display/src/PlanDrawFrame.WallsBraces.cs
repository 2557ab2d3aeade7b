/*
 * Draws a floor plan's walls, columns and braces into a CAD drawing tool, with name labels and
 * hatches. DrawWallPoints goes through the wall table. When drawing for CAD, it first merges
 * collinear elements of each wall. It then draws every element inside a group keyed by its wall
 * and labels each run of elements once. Labeled element keys are collected in a list that
 * CalcWallPointsForDrawText fills, so later elements of the same run get only a hatch. Columns and
 * braces follow the same pattern: layer, group, shape, name, hatch. The merge helpers change the
 * draw objects in the tables: they extend one element's right corners and empty the absorbed
 * element's edge lists, and the text and hatch code later read an empty list as a missing edge.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DBMS.AppDB.DataClass;
using DrawLib;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Settings;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.Constants;
using MiviTro.Geometry;
using VDrawI5;
using NORBEVIA.Resource;
using VdConstFill = MiviTro.Professional.Constants.VdConstFill;

namespace NORBEVIA.Display
{
    public partial class PlanDrawFrame
    {
        #region Private ...
        /// <summary>
        /// Fills LU2RU with the label corners in the order LU, LD, RD, RU. If the key is itself in
        /// the table, the draw object supplies the corners. Otherwise the key is taken as a span
        /// beam or wall. The left corners come from the first element, in list order, that still
        /// has a nonempty upper or lower edge list. The right corners come from the last such
        /// element. Returns true if any corner was set, and corners that were not found keep their
        /// earlier values.
        /// </summary>
        private bool CalcMemberPointsForDrawText(int membKey, AbsDrawPlanHorizontalMemberMap drawTable, ref Point2D[] LU2RU)
        {
            bool isSucceedPoints = false;

            AbsDrawPlanHorizontalMember drawMembKindObj;
            if (drawTable.TryGetValue(membKey, out drawMembKindObj))
            {
                drawMembKindObj.GetLU2RU(ref LU2RU);
                isSucceedPoints = true;
            }
            else
            {
                T_Key_List keyList;
                if (GetKeyListFromMember(membKey, out keyList))
                {
                    foreach (int key in keyList) 
                    {
                        // Elements whose upper edge list was emptied by a parallel merge are
                        // skipped, because their edge now belongs to a neighbor.
                        if( drawTable.Contains(key) && drawTable[key].List_U != null && drawTable[key].List_U.Count != 0 ) 
                        { 
                            LU2RU[0] = drawTable[key].LU; 
                            isSucceedPoints = true; 
                            break; 
                        }
                    }
                    foreach (int key in keyList)
                    {
                        if (drawTable.Contains(key) && drawTable[key].List_D != null && drawTable[key].List_D.Count != 0)
                        { 
                            LU2RU[1] = drawTable[key].LD; 
                            isSucceedPoints = true; 
                            break; 
                        }
                    }
                    // Reversing the list makes the next two loops find the last qualifying
                    // element, which gives the right-hand corners.
                    keyList.Reverse();
                    foreach (int key in keyList) 
                    {
                        if (drawTable.Contains(key) && drawTable[key].List_D != null && drawTable[key].List_D.Count != 0)
                        {
                            LU2RU[2] = drawTable[key].RD;
                            isSucceedPoints = true;
                            break;
                        }
                    }
                    foreach (int key in keyList)
                    {
                        if (drawTable.Contains(key) && drawTable[key].List_U != null && drawTable[key].List_U.Count != 0)
                        {
                            LU2RU[3] = drawTable[key].RU;
                            isSucceedPoints = true;
                            break;
                        }
                    }
                    // The list comes from the beam's or wall's element IDs, so it is reversed
                    // again to leave that order as it was for later readers.
                    keyList.Reverse();
                }
            }

            return isSucceedPoints;
        }

        /// <summary>
        /// Finds the label corners for a wall and records in alreadyTextMembList the element keys
        /// the label covers. If the table holds the key directly, that object's four corners are
        /// used and the key is marked. Otherwise the wall's elements that are in the table and not
        /// yet labeled are gathered in wall order. The first run of neighbors that are collinear on
        /// both edges shares one label.
        /// </summary>
        private bool CalcWallPointsForDrawText(int membKey, AbsDrawPlanHorizontalMemberMap drawTable, ref Point2D[] LU2RU, ref T_Key_List alreadyTextMembList)
        {
            bool isSucceedPoints = false;

            AbsDrawPlanHorizontalMember drawMembKindObj;
            if (drawTable.TryGetValue(membKey, out drawMembKindObj))
            {
                LU2RU[0] = drawMembKindObj.LU;
                LU2RU[1] = drawMembKindObj.LD;
                LU2RU[2] = drawMembKindObj.RD;
                LU2RU[3] = drawMembKindObj.RU;

                isSucceedPoints = true;
                alreadyTextMembList.Add(membKey);
            }
            else
            {
                Wall wall = null;
                DBManager.Instance.GetWall(membKey, ref wall);
                List<DrawPlanRCHorizontalMemb> wallElementList = new List<DrawPlanRCHorizontalMemb>();
                // Elements missing from the table, or already covered by an earlier label, are
                // left out here. A later call for the same wall therefore starts after the last
                // labeled run.
                foreach (int key in wall.WallEleIDs) 
                {
                    if (drawTable.Contains(key) && !alreadyTextMembList.Contains(key))
                    {
                        wallElementList.Add(drawTable[key] as DrawPlanRCHorizontalMemb);
                    }
                }

                // The upper corners come from the first gathered element with an upper edge, and
                // the lower corners from the first with a lower edge. The two can be different
                // elements if a merge emptied one edge.
                foreach (DrawPlanRCHorizontalMemb item in wallElementList)
                {
                    if (item.List_U != null && item.List_U.Count != 0) 
                    { 
                        LU2RU[0] = item.LU; 
                        LU2RU[3] = item.RU; 
                        break; 
                    }
                }

                foreach (DrawPlanRCHorizontalMemb item in wallElementList)
                {
                    if (item.List_D != null && item.List_D.Count != 0) 
                    { 
                        LU2RU[1] = item.LD; 
                        LU2RU[2] = item.RD; 
                        break; 
                    }
                }

                isSucceedPoints = true;
                // The first gathered element is always marked, even when the chain below stops at
                // once, so the wall's next label begins after it.
                alreadyTextMembList.Add(wallElementList[0].MemberKey);

                if (wallElementList.Count > 1)
                {
                    DrawPlanRCHorizontalMemb item = null;
                    DrawPlanRCHorizontalMemb itemNext = null;
                    for (int index = 0; index < wallElementList.Count - 1; index++)
                    {
                        bool isOnLineU = false;
                        bool isOnLineD = false;

                        item = wallElementList[index];
                        itemNext = wallElementList[index + 1];

                        // Both neighbors must still have an upper edge, and the next element's
                        // upper-left point must lie on the current element's upper line. An
                        // emptied edge list ends the run.
                        if (item.List_U != null && item.List_U.Count != 0 && itemNext.List_U != null && itemNext.List_U.Count != 0
                            && Geo2D.Is_OnLine2D(item.LU, item.RU, itemNext.LU))
                        {
                            isOnLineU = true;
                        }

                        if (item.List_D != null && item.List_D.Count != 0 && itemNext.List_D != null && itemNext.List_D.Count != 0
                            && Geo2D.Is_OnLine2D(item.LD, item.RD, itemNext.LD))
                        {
                            isOnLineD = true;
                        }

                        // The run stops at the first pair that is not collinear on both edges.
                        // Example: for elements A, B and C, where A–B line up and B–C do not, the
                        // label spans A.LU to B.RU, A and B are marked, and C is labeled on a
                        // later pass.
                        if (!isOnLineU || !isOnLineD)
                        {
                            break;
                        }
                        else
                        {
                            // The run goes on: the label's right corners move to the next element,
                            // and that element is marked as covered.
                            LU2RU[3] = itemNext.RU;
                            LU2RU[2] = itemNext.RD;
                            alreadyTextMembList.Add(wallElementList[index + 1].MemberKey);
                        }
                    }
                }
            }

            return isSucceedPoints;
        }

        /// <summary>
        /// Gets the member kind from the unique ID. Span beams return their beam element IDs and
        /// walls return their wall element IDs. Every other kind returns false and leaves eleKeys
        /// null.
        /// </summary>
        private bool GetKeyListFromMember(int membKey, out T_Key_List eleKeys)
        {
            eleKeys = null;
            bool isSucceed = false;

            DBMS_MEMBER_KIND kind = (DBMS_MEMBER_KIND)Const.GetMemberKindFromUniqueID(membKey);
            switch (kind)
            {
                case DBMS_MEMBER_KIND.MEMBER_RC_SPAN_BEAM:
                {
                    BemSpan bemSpan = null;
                    DBManager.Instance.GetBemSpan(membKey, ref bemSpan);
                    eleKeys = bemSpan.BeamEleIDs;
                    isSucceed = true; 
                    break;
                }
                case DBMS_MEMBER_KIND.MEMBER_WALL:
                {
                    Wall wall = null;
                    DBManager.Instance.GetWall(membKey, ref wall);
                    eleKeys = wall.WallEleIDs;
                    isSucceed = true; 
                    break;
                }
                default:
                {
                    isSucceed = false; 
                    break;
                }
            }

            return isSucceed;
        }
        /// <summary>
        /// Merges collinear neighboring elements of a span beam so each straight edge is drawn as
        /// one line. It works only for span beam keys with at least two elements, and only with two
        /// or more of those elements in the table. RC beams and girders are merged here. SRC beams
        /// and girders pass the work to their own draw object.
        /// </summary>
        private void CalcParallelBeamElement(int bemSpanKey, ref AbsDrawPlanHorizontalMemberMap drawRcBeamTable, ref T_Key_List alreadyDrawMemberList)
        {
            if (!Const.IsSpaBem(bemSpanKey)) return;

            BemSpan bemSpan = null;
            DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);

            if (bemSpan.BeamEleIDs.Count < 2) return;

            if (EntityKindFinder.IsRCBeam(bemSpan.Kind) || EntityKindFinder.IsRCGirder(bemSpan.Kind))
            {
                List<DrawPlanRCHorizontalMemb> eleObjs = new List<DrawPlanRCHorizontalMemb>();
                foreach (int key in bemSpan.BeamEleIDs)
                {
                    if (drawRcBeamTable.Contains(key))
                    {
                        eleObjs.Add(drawRcBeamTable[key] as DrawPlanRCHorizontalMemb);
                    }
                }

                if (eleObjs.Count < 2) return;
                
                DrawPlanRCHorizontalMemb ele1 = null;
                DrawPlanRCHorizontalMemb ele2 = null;
                // The walk goes from the last pair to the first, so a whole collinear chain
                // collapses into the first element. Example: for A, B and C all in line, index 2
                // sets B.RU to C.RU, then index 1 sets A.RU to B.RU, which is already C's corner.
                for (int index = eleObjs.Count - 1; index > 0; index--)
                {
                    ele2 = eleObjs[index];
                    ele1 = eleObjs[index - 1];
                    if (Geo2D.Is_OnLine2D(ele1.LU, ele1.RU, ele2.LU))
                    {
                        ele1.RU = ele2.RU;
                        // Emptying the absorbed element's upper list marks its edge as merged. The
                        // label and hatch code then skip that edge.
                        ele2.List_U.Clear();
                    }
                    if (Geo2D.Is_OnLine2D(ele1.LD, ele1.RD, ele2.LD))
                    {
                        ele1.RD = ele2.RD;
                        ele2.List_D.Clear();
                    }
                }

                // Every element ID of the span is recorded, including those missing from the
                // table, so callers that check this list merge the span only once.
                alreadyDrawMemberList.AddRange(bemSpan.BeamEleIDs);
            }
            else if (EntityKindFinder.IsSRCBeam(bemSpan.Kind) || EntityKindFinder.IsSRCGirder(bemSpan.Kind)) 
            {
                // SRC beams are looked up in the table by the span key itself, not by element
                // keys.
                DrawPlanSRCBeam drawSrcBeam = drawRcBeamTable[bemSpanKey] as DrawPlanSRCBeam;
                drawSrcBeam.CalcParallelBeamElement();
            }
        }

        /// <summary>
        /// Draws every wall element, then every column, with the shared plan transform: origin,
        /// scale ratio and insert displacement. It places one name label per collinear run of wall
        /// elements, and hatches walls and columns. Progress is advanced for each drawn item, then
        /// set to 70 between the wall pass and the column pass.
        /// </summary>
        private void DrawWallPoints(DrawLib.VCadDrawTool DrawArea, AbsDrawPlanHorizontalMemberMap drawRcWallTable, AbsDrawPlanVerticalMemberMap drawRcColumnTable)
        {
            double[] point2 = new double[] { myX0, myY0 };
            // Both axes use the ratio of detail scale to form scale.
            double[] Scale_Form = new double[] { myScale_Detail / myScale_Form, myScale_Detail / myScale_Form };
            double[] Displace = new double[] { myX_Insert + x_Dist, myY_Insert + y_Dist };

            // Wall
            Point2D[] LU2RU = new Point2D[4];
            DBMS.AppDB.DataClass.Model.Wall wall = null;
            DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle = null;
            DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle = null;

            int floorKey = iCurrentFloorID;
            Floor floor = null;
            DBManager.Instance.GetFloor(floorKey, ref floor);

            // Each wall adds 10/(count+1), so the whole pass stays below 10. For example, 4 walls
            // add 2.0 each, 8 in all, and the +1 avoids dividing by zero on an empty table.
            double progress = 10.0 / ((drawRcWallTable.Count + 1));

            T_Key_List alreadyDrawMembList = new T_Key_List();
            T_Key_List alreadyTextMembList = new T_Key_List();

            // The wall name style is registered once before the loop, and the column pass below
            // uses it again for column names.
            DBMS.AppDB.DataClass.Settings.TextStyle textStyle = ParaManager.Instance.TextStyle_Plan[(int)DBMS_PLAN_TEXT_INDEX.WALL_NAME];
            double pnt = TranslateSize(textStyle.Height);
            DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, pnt, textStyle.Underline, textStyle.Bold, textStyle.Italic);
            
            foreach (int key in drawRcWallTable.Keys)
            {
                AbsDrawPlanHorizontalMember drawRcWall = drawRcWallTable[key];

                // Entities whose kind has no layer style are skipped entirely, with no drawing and
                // no progress step.
                if (GetLayerStyleByKind(drawRcWall.AbstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
                {
                    // Parallel Walls
                    WallEle wallEle = drawRcWall.AbstractEntity as WallEle;
                    // Wall elements are grouped and labeled under their parent wall key. Any other
                    // entity uses its own member key.
                    int wallKey = (wallEle != null) ? wallEle.WallKey : drawRcWall.MemberKey;

                    if (_isCadDrawing) 
                    {
                        // Merging runs only for CAD output. alreadyDrawMembList then holds all
                        // element IDs of a merged wall, so each wall is merged once, before its
                        // first element is drawn.
                        if (!alreadyDrawMembList.Contains(key))
                        {
                            CalcParallelWallElement(wallKey, ref drawRcWallTable, ref alreadyDrawMembList);
                        }
                    }

                    HzEntity purposeObj = drawRcWall.AbstractEntity;

                    DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);

                    // Each element opens its own group, but all elements of one wall use the same
                    // wall key.
                    DrawArea.BeginGroup(wallKey);
                    drawRcWall.Draw(DrawArea, point2, Scale_Form, Displace);

                    // Only an element that no earlier label covers starts a new label, and
                    // CalcWallPointsForDrawText marks the rest of its run.
                    if (!alreadyTextMembList.Contains(key))
                    {
                        DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);

                        if (CalcWallPointsForDrawText(wallKey, drawRcWallTable, ref LU2RU, ref alreadyTextMembList))
                        {
                            string memberKind = GetMemberKind(wallKey);
                            DrawArea.BeginXProp_MembKind(memberKind);

                            DBManager.Instance.GetWall(wallKey, ref wall);

                            // MemberKey is set to the wall key while the text and hatch are drawn.
                            // It is set back to the element key afterward, so the object again
                            // matches its key in the table.
                            drawRcWall.MemberKey = wallKey;
                            string wallName = GetWallName(wall, _isCadDrawing);
                            // The text size factor is TranslateSize(1 / UnitLengthFactor), which
                            // is the same factor braces use.
                            drawRcWall.DrawText(wallName, _isCadDrawing, DrawArea, LU2RU, point2, Scale_Form, Displace, TranslateSize(1 / ParaManager.Instance.UnitLengthFactor),
                                        textStyle, textLayerStyle);
                            DrawWallHatch(DrawArea, drawRcWall);
                            drawRcWall.MemberKey = key;

                            DrawArea.EndXProp_MembKind(memberKind);
                        }
                    }
                    else
                    {
                        // Elements already covered by a label still get their own hatch.
                        DrawWallHatch(DrawArea, drawRcWall);
                    }

                    DrawArea.EndGroup();

                    ProgressAdd(progress);
                }
            }

            Progress(70);

            // Column
            short[] nDrawLayers = new short[] { 0, 0 };
            // nDrawLayers is filled for each column with the visible and hidden line types of its
            // layer style. Both line-type scales use _lnTypeScale.
            double[] Scale_LineType = new double[] { _lnTypeScale, _lnTypeScale };
            AbsDrawPlanVerticalMember drawColumn;
            Column column = null;

            progress = 10.0 / ((drawRcColumnTable.Count + 1));
            // The column table is read as dictionary entries, and each value is a vertical draw
            // member.
            IDictionaryEnumerator enumerator = (IDictionaryEnumerator)drawRcColumnTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                drawColumn = enumerator.Value as AbsDrawPlanVerticalMember;
                if (GetLayerStyleByKind(drawColumn.AbstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
                {
                    // Columns register their layer with the hidden line type, while walls use the
                    // visible one.
                    DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Invisable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);

                    // Text
                    pnt = TranslateSize(textStyle.Height);
                    DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, pnt, textStyle.Underline, textStyle.Bold, textStyle.Italic);
                    nDrawLayers[0] = lineLayerStyle.LineType_Visable;
                    nDrawLayers[1] = lineLayerStyle.LineType_Invisable;

                    DrawArea.BeginGroup(drawColumn.MemberKey);
                    drawColumn.Draw(DrawArea, point2, Scale_Form, Displace, false, nDrawLayers, Scale_LineType);
                    // Draw Column Name
                    string memberKind = GetMemberKind(drawColumn.MemberKey);
                    DrawArea.BeginXProp_MembKind(memberKind);

                    DBManager.Instance.GetColumn(drawColumn.MemberKey, ref column);
                    string columnName = GetColumnName(column, _isCadDrawing);
                    // Column names use TranslateSize(1) as the size factor, not the unit-length
                    // factor used for walls and braces.
                    drawColumn.DrawText(columnName, _isCadDrawing, DrawArea, point2, Scale_Form, Displace, TranslateSize(1),
                                    textStyle, textLayerStyle);
                    DrawColumnHatch(DrawArea, drawColumn);

                    DrawArea.EndXProp_MembKind(memberKind);

                    DrawArea.EndGroup();
                    ProgressAdd(progress);
                }
            }
        }

        /// <summary>
        /// Hatches a column outline after converting its points to drawing coordinates. For the
        /// "SR" section shape the hatch is a circle centered on the first point and passing through
        /// the second. Other shapes use a polyline through all points. Both go on the column hatch
        /// layer without a drawn boundary, and the caller's active layer is restored afterward.
        /// </summary>
        private void DrawColumnHatch(DrawLib.VCadDrawTool DrawArea, AbsDrawPlanVerticalMember drawColumn)
        {
            if( drawColumn.SectionShape == "SR" ) 
            {
                double[,] pntsPrime = new double[drawColumn.PointList.Count, 2];
                for (int index = 0; index < drawColumn.PointList.Count; index++)
                {
                    Point2D point = drawColumn.PointList[index];
                    pntsPrime[index, 0] = TranslateCoordinateX(point.x);
                    pntsPrime[index, 1] = TranslateCoordinateY(point.y);
                }


                HatchStyle hatchStyle = ParaManager.Instance.HatchStyles[(int)HATCH_TYPE.COLUMN];
                string actLayer = DrawArea.GetActiveLayer();
                DrawArea.AddLayer(hatchStyle.LayerName, hatchStyle.Color);

                // The radius is the distance between the first two converted points. For example,
                // (0,0) and (3,4) give a radius of 5.
                double x_Off = pntsPrime[0, 0] - pntsPrime[1, 0];
                double y_Off = pntsPrime[0, 1] - pntsPrime[1, 1];
                double rad = Math.Sqrt(x_Off * x_Off + y_Off * y_Off);

                VDrawI5.vdCircle circle = DrawArea.DrawCircle(pntsPrime[0, 0], pntsPrime[0, 1], rad);
                MiviTro.Professional.vdFigures.vdCircle wc = circle.WrapperObject as MiviTro.Professional.vdFigures.vdCircle;

                wc.HatchProperties.FillMode = (VdConstFill)12;
                wc.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(hatchStyle.HatchPattern);
                wc.HatchProperties.HatchScale = hatchStyle.Scale;
                wc.HatchProperties.DrawBoundary = false;

                // Restoring the layer makes the entities drawn after the hatch go to the caller's
                // layer, not the hatch layer.
                DrawArea.SetActiveLayer(actLayer);
            }
            else
            {
                double[,] pntsPrime = new double[drawColumn.PointList.Count, 2];
                for (int index = 0; index < drawColumn.PointList.Count; index++)
                {
                    Point2D point = drawColumn.PointList[index];
                    pntsPrime[index, 0] = TranslateCoordinateX(point.x);
                    pntsPrime[index, 1] = TranslateCoordinateY(point.y);
                }

                HatchStyle hatchStyle = ParaManager.Instance.HatchStyles[(int)HATCH_TYPE.COLUMN];
                string actLayer = DrawArea.GetActiveLayer();
                DrawArea.AddLayer(hatchStyle.LayerName, hatchStyle.Color);

                VDrawI5.vdPolyline polyLine = DrawArea.DrawPolyLine(pntsPrime);
                MiviTro.Professional.vdFigures.vdPolyline wp = polyLine.WrapperObject as MiviTro.Professional.vdFigures.vdPolyline;

                wp.HatchProperties.FillMode = (VdConstFill)12;
                wp.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(hatchStyle.HatchPattern);
                wp.HatchProperties.HatchScale = hatchStyle.Scale;
                wp.HatchProperties.DrawBoundary = false;

                DrawArea.SetActiveLayer(actLayer);
            }

            return;
        }
        /// <summary>
        /// Hatches one wall element as the quadrilateral LD, LU, RU, RD, which goes around the
        /// outline without crossing itself. It hatches only when both edge lists hold exactly two
        /// points. An element whose edge was emptied by a merge, or that has any other count, gets
        /// no hatch.
        /// </summary>
        private void DrawWallHatch(DrawLib.VCadDrawTool DrawArea, AbsDrawPlanHorizontalMember drawWall)
        {
            double[,] hatchPnts = new double[4, 2];

            if (drawWall.List_D.Count != 2 || drawWall.List_U.Count != 2) return;

            hatchPnts[0, 0] = TranslateCoordinateX(drawWall.LD.x);
            hatchPnts[0, 1] = TranslateCoordinateY(drawWall.LD.y);
            hatchPnts[1, 0] = TranslateCoordinateX(drawWall.LU.x);
            hatchPnts[1, 1] = TranslateCoordinateY(drawWall.LU.y);
            hatchPnts[2, 0] = TranslateCoordinateX(drawWall.RU.x);
            hatchPnts[2, 1] = TranslateCoordinateY(drawWall.RU.y);
            hatchPnts[3, 0] = TranslateCoordinateX(drawWall.RD.x);
            hatchPnts[3, 1] = TranslateCoordinateY(drawWall.RD.y);

            HatchStyle hatchStyle = ParaManager.Instance.HatchStyles[(int)HATCH_TYPE.WALL];
            string actLayer = DrawArea.GetActiveLayer();
            DrawArea.AddLayer(hatchStyle.LayerName, hatchStyle.Color);

            VDrawI5.vdPolyline polyLine = DrawArea.DrawPolyLine(hatchPnts);
            MiviTro.Professional.vdFigures.vdPolyline wp = polyLine.WrapperObject as MiviTro.Professional.vdFigures.vdPolyline;

            wp.HatchProperties.FillMode = (VdConstFill)12;
            wp.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(hatchStyle.HatchPattern);
            wp.HatchProperties.HatchScale = hatchStyle.Scale;
            wp.HatchProperties.DrawBoundary = false;

            DrawArea.SetActiveLayer(actLayer);
        }
        /// <summary>
        /// Does the same merge as the RC branch of CalcParallelBeamElement, but for a wall's
        /// elements. It goes from the last pair to the first, so a straight chain ends up spanned
        /// by its first element. Each absorbed edge list is emptied.
        /// </summary>
        private void CalcParallelWallElement(int wallKey, ref AbsDrawPlanHorizontalMemberMap drawWallTable, ref T_Key_List alreadyDrawMemberList)
        {
            DBMS.AppDB.DataClass.Model.Wall wall = null;
            DBManager.Instance.GetWall(wallKey, ref wall);
            if (wall.WallEleIDs.Count < 2) return;

            List<DrawPlanRCHorizontalMemb> eleObjs = new List<DrawPlanRCHorizontalMemb>();
            foreach (int key in wall.WallEleIDs)
            {
                if (drawWallTable.Contains(key))
                {
                    eleObjs.Add(drawWallTable[key] as DrawPlanRCHorizontalMemb);
                }
            }

            if (eleObjs.Count < 2) return;

            DrawPlanRCHorizontalMemb ele1 = null;
            DrawPlanRCHorizontalMemb ele2 = null;
            for (int index = eleObjs.Count - 1; index > 0; index--)
            {
                ele2 = eleObjs[index];
                ele1 = eleObjs[index - 1];
                if (Geo2D.Is_OnLine2D(ele1.LU, ele1.RU, ele2.LU))
                {
                    ele1.RU = ele2.RU;
                    ele2.List_U.Clear();
                }
                if (Geo2D.Is_OnLine2D(ele1.LD, ele1.RD, ele2.LD))
                {
                    ele1.RD = ele2.RD;
                    ele2.List_D.Clear();
                }

            }

            // All of the wall's element IDs are recorded, so DrawWallPoints does not merge this
            // wall again for its other elements.
            alreadyDrawMemberList.AddRange(wall.WallEleIDs);
        }

        /// <summary>
        /// Draws every brace that has a layer style, inside a group keyed by the brace, with its
        /// name and no hatch. When the view direction is NONE, the layer uses the hidden line type
        /// and Draw receives true. Otherwise the visible line type is used. Brace names use the
        /// wall name text style, and each brace adds 5/(count+1) to the progress.
        /// </summary>
        private void DrawBraces(DrawLib.VCadDrawTool DrawArea, AbsDrawPlanHorizontalMemberMap drawBraceTable)
        {
            DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle = null;
            DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle = null;

            DBMS.AppDB.DataClass.Settings.TextStyle textStyle = ParaManager.Instance.TextStyle_Plan[(int)DBMS_PLAN_TEXT_INDEX.WALL_NAME];
            double pnt = TranslateSize(textStyle.Height);
            DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, TranslateSize(textStyle.Height), textStyle.Underline, textStyle.Bold, textStyle.Italic);

            bool isAuto = (myViewDirec == PlanViewDirection.NONE);

            double[] point2 = new double[] { myX0, myY0 };
            double[] Scale_Form = new double[] { myScale_Detail / myScale_Form, myScale_Detail / myScale_Form };
            double[] Displace = new double[] { myX_Insert + x_Dist, myY_Insert + y_Dist };

            short[] nDrawLayers = new short[2];
            double[] Scale_LineType = new double[] { _lnTypeScale, _lnTypeScale };

            Brace brace = null;
            double progress = 5.0 / (drawBraceTable.Count + 1);
            IDictionaryEnumerator enumerator = (IDictionaryEnumerator)drawBraceTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                AbsDrawPlanHorizontalMember drawPlanBrace = enumerator.Value as AbsDrawPlanHorizontalMember;
                HzEntity purposeObj = drawPlanBrace.AbstractEntity;
                if (GetLayerStyleByKind(purposeObj.Kind, out lineLayerStyle, out textLayerStyle))
                {
                    if (isAuto)
                    {
                        DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Invisable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
                    }
                    else
                    {
                        DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
                    }

                    nDrawLayers[0] = lineLayerStyle.LineType_Visable;
                    nDrawLayers[1] = lineLayerStyle.LineType_Invisable;
                    int braceKey = drawPlanBrace.MemberKey;
                    DrawArea.BeginGroup(braceKey);
                    drawPlanBrace.Draw(DrawArea, point2, Scale_Form, Displace, isAuto, nDrawLayers, Scale_LineType);

                    // The name text goes on the text layer registered here, after the brace lines
                    // are drawn on the line layer.
                    DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);

                    string memberKind = GetMemberKind(braceKey);
                    DrawArea.BeginXProp_MembKind(memberKind);

                    DBManager.Instance.GetBrace(braceKey, ref brace);
                    string braceName = GetBraceName(brace, _isCadDrawing);
                    drawPlanBrace.DrawText(braceName, _isCadDrawing, DrawArea, point2, Scale_Form, Displace, TranslateSize(1 / ParaManager.Instance.UnitLengthFactor),
                            textStyle, textLayerStyle);

                    DrawArea.EndXProp_MembKind(memberKind);

                    DrawArea.EndGroup();
                    ProgressAdd(progress);
                }
            }
        }
        #endregion
    }
}
