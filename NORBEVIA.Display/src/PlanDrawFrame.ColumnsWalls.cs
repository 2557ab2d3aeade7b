/*
 * Builds plan-view drawing members for walls, columns and beams at each node of a floor, stores
 * them by member key in shared tables, then draws the tables. Per-node helpers read a floor's wall
 * elements and column at a node and create drawing members through MemberFactory the first time a
 * key is seen. They then pair the node's walls so each wall forms a joint with the next one and,
 * where present, the column. Visibility passes compare members of the current floor with the floor
 * above or below and clip lines where an upper column, wall or outline covers them; members
 * missing from the tables are skipped, so the tables must be filled before those passes run.
 * DrawGirderPoints finally walks the beam and column tables, assigns layers and line types, draws
 * each member in a group and adds mark text and column hatches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NORBEVIA.MathLib;
using DrawLib;
using MiviTro.Professional.vdObjects;
using MiviTro.Actions;

using NORBEVIA.Resource;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;

using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;

namespace NORBEVIA.Display
{
    public partial class PlanDrawFrame
    {
        #region Func: Get Columns which are connected to each member
        /// <summary>
        ///   Direction : Upward or Downward
        /// </summary>        
        private void GetConnectedColumnData_Current(int nodeKey, T_Key_List beamElemKeyList, Floor lowerFloor, bool isDownward,
            AbsDrawPlanVerticalMemberMap drUpColumnTable, ref bool existColumn, ref int colKey, ref bool isUpperColumn)
        {
            // colKey arrives as the column found at the node and may leave as a different one: if
            // a steel column sits above a concrete or SRC column and the node's beams are not all
            // steel, the lower column replaces it. The result is reported through the ref
            // parameters, and existColumn is only ever set to true here, never cleared.
            Column column = null;

            // Get Column Entity's Data
            DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(colKey, ref column);


            // MaterialType --> C, S, SRC, CFT 
            string curMatType = column.GetMaterialType();

            // Only steel columns can be swapped; C, SRC, CFT and any other material type go
            // straight to the fixity check below with the column they came in with.
            if (curMatType.Equals("S"))
            {
                int lowerColKey = 0;
                Column lowerColumn = null;

                // IsAllSteel returns true for an empty list, so a node with no beam keys never
                // triggers the swap.
                bool isAllSteel = IsAllSteel(beamElemKeyList);

                if (!isAllSteel)
                {
                    if (lowerFloor != null && lowerFloor.GetNodeColumn(nodeKey, out lowerColKey))
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(lowerColKey, ref lowerColumn);
                        string lcMatType = lowerColumn.GetMaterialType();

                        // Example: a steel column on this floor over an RC column below, with one
                        // RC beam at the node, leads to the RC column being judged instead of the
                        // steel one.
                        if (lcMatType.Equals("C") || lcMatType.Equals("SRC"))
                        {
                            // Before the swap, in the downward case the steel column is still
                            // registered once in drUpColumnTable with display option 1, so it is
                            // drawn even though it is no longer the column being judged.
                            if (isDownward)
                            {
                                if (!drUpColumnTable.Contains(colKey))
                                {
                                    AbsDrawPlanVerticalMember pColumn = MemberFactory.MakeDrawColumn(colKey, column, isUpperColumn);
                                    pColumn.ModifyAllDisplayOption(1);
                                    drUpColumnTable.Add(colKey, pColumn);
                                }                                
                            }

                            // These writes go back to the caller: from here on colKey and column
                            // refer to the lower-floor column, and isUpperColumn becomes false.
                            colKey = lowerColKey;
                            column = lowerColumn;
                            isUpperColumn = false;
                        }
                    }
                }
            }
            
            bool isRootProp = false;

            if (isDownward)
            {
                if ((column.NodeLZ < column.NodeRZ) && column.IsFixedINode)
                    isRootProp = true;

                else if ((column.NodeLZ > column.NodeRZ) && column.IsFixedJNode)
                    isRootProp = true;
            }
            else
            {   // Upward
                if ((column.NodeLZ < column.NodeRZ) && column.IsFixedJNode)
                    isRootProp = true;

                else if ((column.NodeLZ > column.NodeRZ) && column.IsFixedINode)
                    isRootProp = true;
            }

            // Column is not button type or exist column have root propertys
            if (!DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsButtressColumn(column.Kind) || isRootProp)
            {
                // Any column that is not a buttress counts as existing, and so does a buttress
                // that has the fixed end checked above.
                existColumn = true;
                return;
            }
            else
            {
                #region Button Type for column
                // A buttress with no matching fixed end counts only through its break info. The
                // break info must list one column on the same floor as the first beam key and
                // another on a lower floor. For example, beams on floor 5 with break columns on
                // floors 3 and 5 set existColumn; break columns on floors 5 and 6 leave it
                // unchanged. The floor is read from beamElemKeyList[0], so this path needs a
                // non-empty beam list.
                if (column.BreakInfoID > 0)
                {
                    int calFloor = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(beamElemKeyList[0]);
                    bool isCurFloorExist = false;
                    bool isLowFloorExist = false;

                    ColumnBreakInfo columnBrInfo = null;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumnBreakInfo(column.BreakInfoID, ref columnBrInfo);

                    foreach (int colIndex in columnBrInfo.ColumnIDs)
                    {
                        int colFloor = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(colIndex);

                        if (colFloor == calFloor)
                            isCurFloorExist = true;

                        if (colFloor < calFloor)
                            isLowFloorExist = true;
                    }

                    if (isCurFloorExist)
                    {
                        if (isLowFloorExist)
                        {
                            existColumn = true;
                        }
                    } // End of  if (isCurFloorExist)                            
                }
                #endregion
            }

        }
        #endregion

        #region Func : Caluclate whether An member is steel structure or not.
        /// <summary>
        /// Check Member is steel or not 
        /// </summary>
        /// <param name="elemKeyList"></param>
        /// <returns></returns>
        private bool IsAllSteel(T_Key_List elemKeyList)
        {
            // The same bemEle and bemSpan objects are refilled by ref on each pass. Keys that are
            // neither beam elements nor beam spans are ignored, and an empty list returns true.
            BemEle bemEle = null;
            BemSpan bemSpan = null;

            foreach (int eleKey in elemKeyList)
            {
                if (DBMS.AppDB.DataClass.Const.IsEleBem(eleKey))
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(eleKey, ref bemEle);

                    // The first non-steel element or span ends the scan with false; the list
                    // counts as all steel only when every beam key in it is steel.
                    if (bemEle.GetMaterialType().Equals("S")) continue;
                    else return false;
                }
                else if (DBMS.AppDB.DataClass.Const.IsSpaBem(eleKey))
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(eleKey, ref bemSpan);

                    if (!bemSpan.GetMaterialType().Equals("S"))
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region Get Wall & Column Table from Node index
        /// <summary>
        /// Calculate Wall And Column, if  exist Member of knot
        /// </summary>
        /// <param name="floor"></param>
        private void CalculateWallandColumnByNode(Floor floor, bool isDownward, int nodeKey,
            ref AbsDrawPlanHorizontalMemberMap drawWallTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable)
        {
            // The wall step runs first because CalculateDrawingPointsOfWall may already have added
            // the node's column to drawColumnTable. Such a column then takes the else branch below
            // and still gets display option 1. A column built there is shown only if steel, so
            // this second step is what turns every column at the node on.
            T_Key_List wallElemKeyList = null;

            if (floor.NodeWallEles.Contains(nodeKey))
            {
                wallElemKeyList = floor.NodeWallEles[nodeKey];

                CalculateDrawingPointsOfWall(nodeKey, wallElemKeyList, floor, isDownward, ref drawWallTable, ref drawColumnTable);
            }

            int colKey;
            if (floor.GetNodeColumn(nodeKey, out colKey))
            {
                Column column = new Column();
                // The column record is loaded before the table check, though it is only used when
                // a new drawing member has to be built.
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(colKey, ref column);

                if (!drawColumnTable.Contains(colKey))
                {
                    AbsDrawPlanVerticalMember drawColumn = MemberFactory.MakeDrawColumn(colKey, column, isDownward);
                    drawColumn.ModifyAllDisplayOption(1);
                    drawColumnTable.Add(colKey, drawColumn);
                }
                else
                {
                    drawColumnTable[colKey].ModifyAllDisplayOption(1);
                }
            }
        }

        /// <summary>
        /// Unlike CalculateWallandColumnByNode, a node with walls handles its column only through
        /// the wall joint step: an already drawn column at the node is reset first, and the plain
        /// column step below is skipped.
        /// </summary>
        private void CalculateWallandColumn_MemberByNode(Floor floor, bool isDownward, int nodeKey, 
            ref AbsDrawPlanHorizontalMemberMap drawWallTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable)
        {
            T_Key_List wallElemKeyList = null;

            bool isPosWallColumn = false;
            if (floor.NodeWallEles.Contains(nodeKey))
            {
                wallElemKeyList = floor.NodeWallEles[nodeKey];

                int wallColumnKey;
                if (floor.GetNodeColumn(nodeKey, out wallColumnKey)
                    && drawColumnTable.Contains(wallColumnKey))
                {
                    AbsDrawPlanVerticalMember drawColumn = drawColumnTable[wallColumnKey];
                    // The column is reset before CalculateDrawingPointsOfWall uses it again as the
                    // shared corner of the node's wall joints.
                    drawColumn.InitialzieMember();
                }

                CalculateDrawingPointsOfWall(nodeKey, wallElemKeyList, floor, isDownward, 
                    ref drawWallTable, ref drawColumnTable);

                isPosWallColumn = true;
            }
            
            int colKey;
            // Reached only for nodes without walls. A new column is always shown, but an existing
            // one is changed only under the condition further down.
            if (!isPosWallColumn && floor.GetNodeColumn(nodeKey, out colKey))
            {
                Column column = new Column();
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(colKey, ref column);

                AbsDrawPlanVerticalMember drawColumn = null;
                if (!drawColumnTable.Contains(colKey))
                {
                    drawColumn = MemberFactory.MakeDrawColumn(colKey, column, isDownward);
                    drawColumn.ModifyAllDisplayOption(1);
                    drawColumnTable.Add(colKey, drawColumn);
                }
                else
                {
                    drawColumn = drawColumnTable[colKey];

                    // An existing column whose display options are all none is turned back on only
                    // if it is steel; a hidden concrete column stays hidden.
                    if (drawColumn.IsAllDisplayOptionNone() && drawColumn.MaterialType.Equals("S"))
                        drawColumn.ModifyAllDisplayOption(1);
                }
            }
        }
        #endregion

        #region Calculate relationship of column & Stroy

        /// <summary>
        /// At a node that has beams on topFloor and walls on curFloor, each drawn beam is clipped
        /// against the outline of each drawn wall. With 2 beams and 3 walls that makes up to 6
        /// calls. Beam or wall keys missing from their tables are skipped silently.
        /// </summary>
        private void CalcVisibleHiddenLineUpwardByNode(int nodeKey, Floor topFloor, Floor curFloor,
            ref AbsDrawPlanHorizontalMemberMap drBeamTable, ref AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            if (topFloor.NodeBemEles.Contains(nodeKey) && curFloor.NodeWallEles.Contains(nodeKey))
            {
                T_Key_List beamKeyList = topFloor.NodeBemEles[nodeKey];
                T_Key_List wallKeyList = curFloor.NodeWallEles[nodeKey];

                for (int i = 0; i < beamKeyList.Count; i++)
                {
                    int bmKey = beamKeyList[i];

                    if (drBeamTable.Contains(bmKey))
                    {
                        AbsDrawPlanHorizontalMember drBeam = drBeamTable[bmKey];

                        foreach (int wlKey in wallKeyList)
                        {
                            if (drWallTable.Contains(wlKey))
                            {
                                AbsDrawPlanHorizontalMember drWall = drWallTable[wlKey];

                                drBeam.CalcVisibleHiddenLineFromColumn(drWall.PointList);                                
                            }
                        }                                                
                    }
                }
            }
        }

        /// <summary>
        /// Works in three steps at one node: the lower column against the upper column, the floor's
        /// beams against the upper column, and then walls against the lower column and against
        /// beams. The upper drawing column is built fresh on each call from floor's column and is
        /// not stored in any table.
        /// </summary>
        private void CalculateVisibleLineFromDownwardByNode(int nodeKey, Floor floor, Floor lowerFloor,
            ref AbsDrawPlanHorizontalMemberMap drawRcBeamTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable, 
            ref AbsDrawPlanHorizontalMemberMap drawRcWallTable,
            ref AbsDrawPlanVerticalMemberMap drawUpColumnTable)
        {
            int upColKey;
            if (floor.GetNodeColumn(nodeKey, out upColKey))
            {
                Column upCol = new Column();
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(upColKey, ref upCol);
                AbsDrawPlanVerticalMember upDrColumn = MemberFactory.MakeDrawColumn(upColKey, upCol, true);
                               

                int curColKey;
                // Clipping the lower column needs a column at this node on both floors and a drawn
                // member for the lower one. The circle flag lets the lower column handle a round
                // RC outline above it.
                if (lowerFloor.GetNodeColumn(nodeKey, out curColKey) && drawColumnTable.Contains(curColKey)
                    && floor.ExistNodeColumn(nodeKey))
                {
                    AbsDrawPlanVerticalMember curDrColumn = drawColumnTable[curColKey];
                    curDrColumn.CalcVisibleHiddenLineFromColumn(upDrColumn.IsCircleShapeRC(), upDrColumn.GetPtList(0));
                }

                // Beam and column
                T_Key_List beamKeyList = null;
                // Every drawn beam of the floor at this node is clipped against the first point
                // list of the upper column; beams not in drawRcBeamTable are skipped.
                if (floor.NodeBemEles.Contains(nodeKey))
                {
                    beamKeyList = floor.NodeBemEles[nodeKey];

                    for (int i = 0; i < beamKeyList.Count; i++)
                    {
                        int bmSpanKey = beamKeyList[i];

                        if (drawRcBeamTable.Contains(bmSpanKey))
                        {
                            AbsDrawPlanHorizontalMember drBeam = drawRcBeamTable[bmSpanKey];
                            drBeam.CalcVisibleHiddenLineFromColumn(upDrColumn.GetPtList(0));
                        }
                    }
                }


            }

            // Wall and column
            T_Key_List wallElemKeyList = null;
            // This wall step runs whether or not the floor has a column at the node. Only its
            // first part, which clips the lower column against each wall outline, needs columns on
            // both floors.
            if (floor.NodeWallEles.Contains(nodeKey))
            {
                wallElemKeyList = floor.NodeWallEles[nodeKey];

                int wallColKey;
                if (lowerFloor.GetNodeColumn(nodeKey, out wallColKey) && drawColumnTable.Contains(wallColKey)
                    && floor.ExistNodeColumn(nodeKey))
                {                    
                    foreach (int wallEle in wallElemKeyList)
                    {
                        if (drawRcWallTable.Contains(wallEle))
                        {
                            AbsDrawPlanHorizontalMember wall = drawRcWallTable[wallEle];
                            AbsDrawPlanVerticalMember wallColumn = drawColumnTable[wallColKey];
                            // Each drawn wall at the node clips the same lower column in turn, so
                            // the column ends up clipped against all of those walls. The circle
                            // flag is false because the outline comes from a wall.
                            wallColumn.CalcVisibleHiddenLineFromColumn(false, wall.PointList);
                        }
                    }
                }

                // Beam and wall
                T_Key_List beamKeyList = null;
                // Beams are clipped against walls at the node even when neither floor has a column
                // there.
                if (floor.NodeBemEles.Contains(nodeKey))
                {
                    beamKeyList = floor.NodeBemEles[nodeKey];

                    for (int i = 0; i < beamKeyList.Count; i++)
                    {
                        int bmSpanKey = beamKeyList[i];

                        if (drawRcBeamTable.Contains(bmSpanKey))
                        {
                            AbsDrawPlanHorizontalMember drBeam = drawRcBeamTable[bmSpanKey];

                            foreach (int wallEle in wallElemKeyList)
                            {
                                if (drawRcWallTable.Contains(wallEle))
                                {
                                    AbsDrawPlanHorizontalMember wall = drawRcWallTable[wallEle];
                                    drBeam.CalcVisibleHiddenLineFromColumn(wall.PointList);
                                }
                            }
                        }
                    }
                }
            }  
        }

        /// <summary>
        /// For every node of the upper floor that has a column, the method builds a visible upper
        /// drawing column and stores it in drawUpColumnTable. A column of equal size to the current
        /// floor's drawn column is skipped and never stored. A column of different size is first
        /// clipped against the upper floor's outline. A column with no drawn counterpart below is
        /// stored unclipped. Nothing happens when upperfloor is null.
        /// </summary>
        private void CalculateVisibleColumnLineFromUpward(Floor upperfloor, Floor curFloor,
                    ref AbsDrawPlanHorizontalMemberMap drawRcBeamTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable,
                    ref AbsDrawPlanHorizontalMemberMap drawRcWallTable,
                    ref AbsDrawPlanVerticalMemberMap drawUpColumnTable)             
        {
            if (upperfloor == null)
                return;

            // The outline is computed once, before the node loop, and reused for every upper
            // column that needs clipping.
            Point2DList outlinePts = GetOutLinePoints(upperfloor, curFloor, drawRcBeamTable, drawRcWallTable, drawColumnTable);

            // For Met Beam Elements
            for (int nDIndex = 0; nDIndex < upperfloor.NodeKeys.Count; nDIndex++)
            {
                int nodeKey = upperfloor.NodeKeys[nDIndex];

                int upColKey = 0;

                if (upperfloor.GetNodeColumn(nodeKey, out upColKey))
                {
                    #region 상부층 기둥 정보 추가
                    Column col = new Column();
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(upColKey, ref col);
                    AbsDrawPlanVerticalMember upDrColumn = MemberFactory.MakeDrawColumn(upColKey, col);
                    upDrColumn.ModifyAllDisplayOption(1);

                    // Find same column in current floor.
                    int curColKey = 0;
                    AbsDrawPlanVerticalMember curDrColumn;
                    if (curFloor.GetNodeColumn(nodeKey, out curColKey)
                        && drawColumnTable.TryGetValue(curColKey, out curDrColumn))
                    {
                        // Equal size means the upper column matches the lower one in plan and adds
                        // no separate lines, so it is skipped and not added to drawUpColumnTable.
                        if (upDrColumn.IsEqualSize(curDrColumn.GetPtList(0)))
                            continue;

                        #region  upDrColumn.CalcVisibleHiddenLineFromColumn
                        upDrColumn.CalcVisibleHiddenLineFromColumn(false, outlinePts);
                        #endregion
                    }

                    if (!drawUpColumnTable.Contains(upColKey))
                    {
                        // A key already present keeps its earlier member, and the new upDrColumn
                        // is dropped.
                        drawUpColumnTable.Add(upColKey, upDrColumn);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Outline points of the upper floor's outline beams and their end columns
        /// </summary>
        /// <param name="upperfloor"></param>
        /// <param name="curFloor"></param>
        /// <param name="drawBeamTable"></param>
        /// <param name="drawWallTable"></param>
        /// <param name="drawColumnTable"></param>
        /// <returns></returns>
        private Point2DList GetOutLinePoints(Floor upperfloor, Floor curFloor,
            AbsDrawPlanHorizontalMemberMap drawBeamTable, AbsDrawPlanHorizontalMemberMap drawWallTable, AbsDrawPlanVerticalMemberMap drawColumnTable)
        {
            // The outline is a single point list made by appending, for each outline element of
            // the upper floor, the left-end column points, the beam's continuous line points and
            // the right-end column points, in that order. End columns are looked up on curFloor at
            // the beam's end nodes, not on upperfloor.
            Point2DList outlinePtList = new Point2DList();
            AbsDrawPlanHorizontalMember drBeam = new AbsDrawPlanHorizontalMember();
            AbsDrawPlanVerticalMember drColumn = new AbsDrawPlanVerticalMember();

            // The node keys are set only from drawn beam elements. Before the first such element
            // they stay -1, and a node with no column gives no column points.
            int leftNodekey = -1;
            int rightNodeKey = -1;

            T_Key_List beamElemList = upperfloor.OutlineElems;
            
            foreach (int elemKey in beamElemList)
            {
                Point2DList currentPts = null;
                Point2DList leftPts = null;
                Point2DList rightPts = null;

                // Only keys that are beam elements and also drawn contribute beam points; other
                // outline keys add column points only for the node keys currently held.
                if (DBMS.AppDB.DataClass.Const.IsEleBem(elemKey)
                    && drawBeamTable.Contains(elemKey))
                {
                    drBeam = drawBeamTable[elemKey];
                    currentPts = drBeam.GetContiousLinePoints();

                    leftNodekey = drBeam.AbstractEntity.NodeIDL;
                    rightNodeKey = drBeam.AbstractEntity.NodeIDR;
                }


                int leftColumn;
                if (curFloor.GetNodeColumn(leftNodekey, out leftColumn)
                    && drawColumnTable.Contains(leftColumn))
                {
                    drColumn = drawColumnTable[leftColumn];
                    leftPts = drColumn.GetContiousLinePoints();
                }

                int rightColumn;
                if (curFloor.GetNodeColumn(rightNodeKey, out rightColumn)
                    && drawColumnTable.Contains(rightColumn))
                {
                    drColumn = drawColumnTable[rightColumn];
                    rightPts = drColumn.GetContiousLinePoints();
                }

                if (leftPts != null)
                    outlinePtList.AddRange(leftPts);

                if (currentPts != null)
                    outlinePtList.AddRange(currentPts);

                if (rightPts != null)
                    outlinePtList.AddRange(rightPts);
            }

            outlinePtList.Optimize();

            return outlinePtList;
        }
        #endregion
        
        /// <summary>
        /// Get drawing beam member from table
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="beamKey"></param>
        /// <param name="drawBeamTable"></param>
        /// <returns></returns>
        private AbsDrawPlanHorizontalMember GetDrawingBeamFromTable(Floor floor, ref int beamKey, AbsDrawPlanHorizontalMemberMap drawBeamTable)
        {            
            // Returns null when the key is not a beam element of this floor. Otherwise, for a span
            // of S or SRC material, beamKey is replaced through the ref by the span key, so the
            // caller and the table use span keys for those beams. For example, element 1203 on
            // span 1001 made of S leaves with beamKey 1001; an RC span leaves it at 1203.
            if (!floor.BemEleBemSpanMap.Contains(beamKey))
            {
                return null;
            }

            BemEle elem    = new BemEle();
            BemSpan span  = new BemSpan();

            int bmSpanKey = floor.BemEleBemSpanMap[beamKey];

            DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(beamKey, ref elem);
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(bmSpanKey, ref span);

            // When MetBeam is composite beam
            Material curMaterial = new Material();
            // The material type is read from the span's material rather than from the element, so
            // every element of a span gets the same key choice.
            DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(span.MatID, ref curMaterial);

            if (curMaterial.Type.Equals("S") || curMaterial.Type.Equals("SRC"))
            {
                beamKey = bmSpanKey;
            }

            AbsDrawPlanHorizontalMember beam = null;

            // The table entry is returned when one exists. Otherwise a new member is built from
            // the element and span but not added to the table, so the caller must store it if it
            // should persist.
            if (drawBeamTable.Contains(beamKey))
                beam = (AbsDrawPlanHorizontalMember)drawBeamTable[beamKey];
            else
                beam = MemberFactory.MakeDrawBeam(beamKey, elem, span);
            
            return beam;
        }

        private void CalculateDrawingPointsOfWall(int nodeKey, T_Key_List wallElemKeyList, Floor floor, bool isDownward,
            ref AbsDrawPlanHorizontalMemberMap drawRcWallTable, ref AbsDrawPlanVerticalMemberMap drawRcColumnTable)
        {
            // rcWall and nextRcWall are reused and refilled by ref for every wall read in both
            // branches below.
            WallEle rcWall = new WallEle();
            WallEle nextRcWall = new WallEle();

            bool isGetData = floor.NodeWallEles.Contains(nodeKey);

            int columnKey;
            if (floor != null &&
                floor.GetNodeColumn(nodeKey, out columnKey))
            {
                Column column = new Column();
                AbsDrawPlanVerticalMember drawColumn = null;

                // An existing drawn column is reused. A new one is shown only if steel, and it is
                // added to the table inside the wall loop, so it is stored only when the wall list
                // has at least one wall.
                if (drawRcColumnTable.Contains(columnKey))
                    drawColumn = (AbsDrawPlanVerticalMember)drawRcColumnTable[columnKey];
                else
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(columnKey, ref column);
                    drawColumn = MemberFactory.MakeDrawColumn(columnKey, column);

                    if (drawColumn.MaterialType.Equals("S"))
                        drawColumn.ModifyAllDisplayOption(1);
                }


                // Walls are paired cyclically, each with the next one and the last with the first.
                // For [w1, w2, w3] the pairs are (w1,w2), (w2,w3) and (w3,w1), so every wall joins
                // both of its neighbours around the node.
                for (int i = 0; i < wallElemKeyList.Count; i++)
                {
                    int wlElemKey = wallElemKeyList[i];
                    DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(wlElemKey, ref rcWall);

                    AbsDrawPlanHorizontalMember drawRcWall = null;

                    if (drawRcWallTable.Contains(wlElemKey))
                        drawRcWall = (AbsDrawPlanHorizontalMember)drawRcWallTable[wlElemKey];
                    else
                    {
                        drawRcWall = MemberFactory.MakeDrawWall(wlElemKey, rcWall);
                        drawRcWallTable.Add(wlElemKey, drawRcWall);
                    }

                    // The next index wraps to 0 after the last wall. With a single wall it also
                    // wraps to 0, so the wall is paired with itself.
                    int nextIndex = ((i + 1 <= wallElemKeyList.Count - 1) ? i + 1 : 0);
                    int nextWlElemKey = wallElemKeyList[nextIndex];

                    DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(nextWlElemKey, ref nextRcWall);

                    AbsDrawPlanHorizontalMember drawNextRcWall = null;

                    // The partner wall is created and stored here if needed, so both sides of a
                    // joint come from the same table entries that later pairs reuse.
                    if (drawRcWallTable.Contains(nextWlElemKey))
                        drawNextRcWall = (AbsDrawPlanHorizontalMember)drawRcWallTable[nextWlElemKey];
                    else
                    {
                        drawNextRcWall = MemberFactory.MakeDrawWall(nextWlElemKey, nextRcWall);
                        drawRcWallTable.Add(nextWlElemKey, drawNextRcWall);
                    }

                    // Two different walls form a joint that includes the node's column. A single
                    // wall uses the one-member joint against the column, which is told whether the
                    // column is steel.
                    if (wlElemKey != nextWlElemKey)
                    {
                        drawRcWall.CalcInsideJoint(floor, wallElemKeyList, nodeKey, isDownward,
                            ref drawNextRcWall, ref drawColumn);
                    }
                    else
                    {
                        bool isSteel = drawColumn.MaterialType.Equals("S") ? true : false;
                        drawRcWall.CalcInsideJointOneMember(floor, nodeKey, ref drawColumn, isSteel);
                    }


                    // The check runs on every pass, but only the first pass adds the column,
                    // because later passes find it already in the table.
                    if (!drawRcColumnTable.Contains(columnKey))
                        drawRcColumnTable.Add(columnKey, drawColumn);
                }
            }
            else
            {
                // Without a column at the node the same cyclic pairing is used, but the joints
                // include no column and the two-wall joint always receives false instead of
                // isDownward.
                for (int i = 0; i < wallElemKeyList.Count; i++)
                {
                    int wlElemKey = wallElemKeyList[i];
                    DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(wlElemKey, ref rcWall);

                    AbsDrawPlanHorizontalMember drawRcWall = null;
                    if (drawRcWallTable.Contains(wlElemKey))
                        drawRcWall = (AbsDrawPlanHorizontalMember)drawRcWallTable[wlElemKey];
                    else
                    {
                        drawRcWall = MemberFactory.MakeDrawWall(wlElemKey, rcWall);
                        drawRcWallTable.Add(wlElemKey, drawRcWall);
                    }

                    int nextIndex = ((i + 1 <= wallElemKeyList.Count - 1) ? i + 1 : 0);
                    int nextWlElemKey = wallElemKeyList[nextIndex];

                    DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(nextWlElemKey, ref nextRcWall);

                    AbsDrawPlanHorizontalMember drawNextRcWall = null;
                    if (drawRcWallTable.Contains(nextWlElemKey))
                        drawNextRcWall = (AbsDrawPlanHorizontalMember)drawRcWallTable[nextWlElemKey];
                    else
                    {
                        drawNextRcWall = MemberFactory.MakeDrawWall(nextWlElemKey, nextRcWall);
                        drawRcWallTable.Add(nextWlElemKey, drawNextRcWall);
                    }

                    if (wlElemKey != nextWlElemKey)
                    {
                        drawRcWall.CalcInsideJoint(floor, wallElemKeyList, nodeKey, false, ref drawNextRcWall);
                    }
                    else
                    {
                        drawRcWall.CalcInsideJointOneMember(floor, nodeKey);
                    }
                }
            }
        }

        private int GetBeamSpanKeyFromBeamElement(int nodeKey, int beamKey)
        {
            return -1;
        }

        #region Draw Beam, Column
        /// <summary>
        /// Draws every beam in drawRcBeamTable and, in the downward view, every column in
        /// drawRcColumnTable with the same transform: origin at myX0 and myY0, a uniform scale of
        /// detail over form scale, and the insert point plus offset as displacement.
        /// </summary>
        private void DrawGirderPoints(DrawLib.VCadDrawTool DrawArea,
            AbsDrawPlanHorizontalMemberMap drawRcBeamTable, AbsDrawPlanVerticalMemberMap drawRcColumnTable)
        {
            LineLayerStyle lyStyle;
            TextLayerStyle tyStyle;
            TextStyle textStyle = ParaManager.Instance.TextStyle_Plan[17];

            // isForm is true only in the downward view. In that view girders and beams get the
            // layer's invisible line type, and it is also passed to each Draw call.
            bool isForm = (myViewDirec == PlanViewDirection.DOWN)
                ? true : false;

            int floorKey = iCurrentFloorID;
            Floor currentFloor = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKey, ref currentFloor);

            double[] oriPos = new double[] { myX0, myY0 };
            // Example: a detail scale of 50 with a form scale of 100 draws at 0.5 on both axes.
            double[] scale = new double[] { myScale_Detail / myScale_Form, myScale_Detail / myScale_Form };
            double[] dltPos = new double[] { myX_Insert + x_Dist, myY_Insert + y_Dist };

            short[] lnenues = new short[] { 0, 0 }; // DefineObjects.DrawLineType_Standard, DefineObjects.DrawLineType_Invisiable
            double[] lnSizes = new double[] { _lnTypeScale, _lnTypeScale };
            Point2D[] txtpts = new Point2D[4];

            BemSpan span = null;
            Column col = null;

            // Progress is split across the beams. With 5 beams each adds 18/6 = 3.0, 15 in all, so
            // the beam loop always stays below 18; beams skipped for lacking a layer style add
            // nothing.
            double incrementValue = 18.0 / (drawRcBeamTable.Count + 1);

            T_Key_List references = new T_Key_List();
            int spanKey = 0;

            // For Mark Draw
            foreach (var beamItem in drawRcBeamTable)
            {
                int beamKey = (int)beamItem.Key;
                AbsDrawPlanHorizontalMember drawBeam = (AbsDrawPlanHorizontalMember)beamItem.Value;
                // The group and mark use the span key: element keys are mapped to their span, and
                // span keys pass through unchanged.
                spanKey = GetSpanKey(drawBeam.MemberKey, currentFloor);

                HzEntity beam = drawBeam.AbstractEntity;

                if (!GetLayerStyleByKind(beam.Kind, out lyStyle, out tyStyle))
                    continue;

                if (_isCadDrawing)
                {
                    // In CAD drawing, CalcParallelBeamElement runs for a beam only if its key is
                    // not yet in references, which is passed by ref along with the beam table.
                    if (!references.Contains(beamKey))
                    {
                        CalcParallelBeamElement(spanKey, ref drawRcBeamTable, ref references); 
                    }
                }

                if (EntityKindFinder.IsGirder(beam.Kind) || EntityKindFinder.IsBeam(beam.Kind))
                {
                    if (isForm)
                    {
                        DrawArea.AddLayer(lyStyle.Name, lyStyle.LineType_Invisable,
                            lyStyle.LineColor, lyStyle.LineWeight);
                    }
                    else
                    {
                        DrawArea.AddLayer(lyStyle.Name, lyStyle.LineType_Visable,
                            lyStyle.LineColor, lyStyle.LineWeight);
                    }
                }
                else
                {
                    DrawArea.AddLayer(lyStyle.Name, lyStyle.LineType_Visable,
                        lyStyle.LineColor, lyStyle.LineWeight);
                }

                // The shared line-type array is overwritten for each member with its layer's
                // types, visible first and hidden second, before it is passed to Draw.
                lnenues[0] = lyStyle.LineType_Visable;
                lnenues[1] = lyStyle.LineType_Invisable;

                // Groups are keyed by span key, so drawing elements of the same span are grouped
                // under one key.
                DrawArea.BeginGroup(spanKey);
                drawBeam.Draw(DrawArea, oriPos, scale, dltPos, isForm, lnenues, lnSizes);

                // 철골보 또는 한번의 그룹 생성
                if (DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(spanKey)
                    == DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(beamKey))
                {
                    // Draw text for member and Set propertys in member
                    double chHeight = TranslateSize(textStyle.Height);
                    // Reached only when the span key and the beam key share an entity number, so a
                    // span's mark is drawn with that element and not with its other elements.
                    DrawArea.AddLayer(tyStyle.Name, tyStyle.Color);
                    DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, chHeight,
                            textStyle.Underline, textStyle.Bold, textStyle.Italic);

                    // Text Draw Point
                    CalcMemberPointsForDrawText(spanKey, drawRcBeamTable, ref txtpts);

                    string memberKind = GetMemberKind(spanKey);
                    DrawArea.BeginXProp_MembKind(memberKind);

                    BemSpan tempBmSpan = null;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(spanKey, ref tempBmSpan);

                    // The mark name comes from the span record, not from the element being drawn.
                    string markName = GetBeamName(tempBmSpan, _isCadDrawing);

                    // The text size argument is one length unit converted through
                    // UnitLengthFactor, while column text below uses TranslateSize(1.0) directly.
                    drawBeam.DrawText(markName, _isCadDrawing, DrawArea, txtpts, oriPos, scale, dltPos,
                        TranslateSize(1.0 / ParaManager.Instance.UnitLengthFactor), textStyle,
                        tyStyle);

                    DrawArea.EndXProp_MembKind(memberKind);
                }
                DrawArea.EndGroup();

                ProgressAdd(incrementValue);
            }

            // Draw Columns
            if (myViewDirec == PlanViewDirection.DOWN)
            {
                // Columns are drawn only in the downward view and always on the layer's visible
                // line type, whatever the value of isForm.
                foreach (var colItem in drawRcColumnTable)
                {
                    AbsDrawPlanVerticalMember drawColumn = (AbsDrawPlanVerticalMember)colItem.Value;

                    if (!GetLayerStyleByKind(drawColumn.AbstractEntity.Kind, out lyStyle, out tyStyle))
                        continue;

                    DrawArea.AddLayer(lyStyle.Name, lyStyle.LineType_Visable,
                                      lyStyle.LineColor, lyStyle.LineWeight);                    
                    
                    lnenues[0] = lyStyle.LineType_Visable;
                    lnenues[1] = lyStyle.LineType_Invisable;

                    DrawArea.BeginGroup(drawColumn.MemberKey);
                    drawColumn.Draw(DrawArea, oriPos, scale, dltPos, isForm, lnenues, lnSizes);

                    // Mark text and hatch are added only when the current floor has no column at
                    // the column's top node; otherwise the column is drawn as geometry only.
                    if (!currentFloor.ExistNodeColumn(drawColumn.AbstractEntity.TopNodeID))
                    {
                        string memberKind = GetMemberKind(drawColumn.MemberKey);
                        DrawArea.BeginXProp_MembKind(memberKind);

                        Column column = null;
                        DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(drawColumn.MemberKey, ref column);

                        string markName = GetColumnName(column, _isCadDrawing);
                        drawColumn.DrawText(markName, _isCadDrawing, DrawArea, oriPos, scale, dltPos, TranslateSize(1.0), textStyle, tyStyle); 
                        
                        DrawArea.EndXProp_MembKind(memberKind);

                        // The hatch is drawn inside the column's group and after its mark
                        // properties are closed.
                        DrawColumnHatch(DrawArea, drawColumn);
                    }

                    DrawArea.EndGroup();
                }
            }
        }

        /// <summary>
        /// Span keys pass through unchanged. An element key is looked up in the given floor's map
        /// and then in the map of the floor encoded in the key. If it is still not found, the key
        /// itself is returned. If that floor cannot be loaded, 0 is returned; for example, an
        /// element from a floor that GetFloor cannot find maps to 0.
        /// </summary>
        private int GetSpanKey(int key, Floor floor)
        {
            if (DBMS.AppDB.DataClass.Const.IsSpaBem(key))
                return key;

            int spanKey = 0;

            if (!floor.BemEleBemSpanMap.TryGetValue(key, out spanKey))
            {
                int compFloor = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(key);
                Floor preFloor = null;
                // The fallback covers element keys that belong to another floor, such as beams
                // drawn from the floor above, by reading the floor from the key itself.
                if (DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(compFloor, ref preFloor))
                {
                    if (!preFloor.BemEleBemSpanMap.TryGetValue(key, out spanKey))
                    {
                        spanKey = key;
                    }
                }
            }

            return spanKey;
        }
        #endregion
    }

}
