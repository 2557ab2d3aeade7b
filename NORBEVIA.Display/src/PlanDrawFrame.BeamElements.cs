/*
 * Works out how beams, columns, walls and braces meet at each node so a floor plan can draw them,
 * in a view looking either downward or upward. Braces are sorted into vertical and sloped by
 * comparing their plan direction with the beams at their ends, and SetBraceSymbol marks which end
 * gets a symbol. At each node the beam list is walked in stored order, and each beam is paired
 * with a following beam to compute the inside joint, with or without the node's column. A node
 * with a single sloped beam spanning floors also takes crossing beams and a column from below.
 * Drawings are reused from and added to the caller's key-to-drawing maps, which are passed by ref
 * and fill up across nodes, and each per-floor loop advances the progress bar by a fixed share.
 */
#region

using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

#endregion

namespace NORBEVIA.Display
{
	public partial class PlanDrawFrame
	{
        /// <summary>
        /// 1Plane View에서 세로 가새 여부를 확인한다.
        /// </summary>
        private static bool IsVerticalBrace(Brace brace, int flrKey)
        {
            // A brace counts as vertical when its ends share a plan position, or when either end
            // has a beam running along the brace's plan direction. Example: upper end at (0,0) and
            // lower end at (5,0) give dir (5,0), so a beam leaving the upper node toward +X makes
            // the brace vertical. Horizontal braces are ruled out first.
            if (PlanDrawFrame.IsHorizontalBrace(brace))
                return false;

            var upperFloor = (Floor)null;
            // The end with the larger Z becomes the upper node; when both Z values are equal the
            // left node stays upper.
            int upNodeKey = brace.NodeIDL;
            int lowNodeKey = brace.NodeIDR;
            if (brace.NodeLZ < brace.NodeRZ)
            {
                upNodeKey = brace.NodeIDR;
                lowNodeKey = brace.NodeIDL;
            }
            Node node1 = null;
            Node node2 = null;
            DBManager.Instance.GetNode(upNodeKey, ref node1);
            DBManager.Instance.GetNode(lowNodeKey, ref node2);

            // Matching keys, or X and Y equal within GMU2D's zero tolerance, mean the brace
            // projects to a point, which is vertical without any beam check.
            if (upNodeKey == lowNodeKey || (GMU2D.IsZero(node1.X - node2.X) && GMU2D.IsZero(node1.Y - node2.Y)))
                return true;

            var dir = new Vector2D(node2.X - node1.X, node2.Y - node1.Y);
            bool upperEndHasBeam = PlanDrawFrame.ExistSameDirBeamInFloor(flrKey, upNodeKey, ref dir);
            // The next floor key is flrKey + 1, or flrKey + 2 when flrKey + 1 does not exist; the
            // loop steps the same way, so a gap of two or more missing keys ends the search.
            int index = DBManager.Instance.ExistFloor(flrKey + 1) ? flrKey + 1 : flrKey + 2;
            for (; DBManager.Instance.ExistFloor(index); index = DBManager.Instance.ExistFloor(index + 1) ? index + 1 : index + 2)
            {
                DBManager.Instance.GetFloor(index, ref upperFloor);
                // Stop at the first floor whose elevation is at or above the brace's highest end.
                // If the loop runs off the last floor, index names a missing floor and lowerEndHasBeam stays
                // false.
                if (!(Math.Max(brace.NodeLZ, brace.NodeRZ) > upperFloor.Elevation))
                    break;
            }
            bool lowerEndHasBeam = false;
            if (DBManager.Instance.ExistFloor(index))
            {
                // The direction is reversed so it points from the lower end toward the upper end,
                // matching a beam that leaves the lower node.
                dir = new Vector2D(node1.X - node2.X, node1.Y - node2.Y);
                lowerEndHasBeam = PlanDrawFrame.ExistSameDirBeamInFloor(index, lowNodeKey, ref dir);
            }
            // An aligned beam at either end is enough to make the brace vertical.
            if (!upperEndHasBeam)
                return lowerEndHasBeam;
            return true;
        }

        /// <summary>
        /// Sloped means neither horizontal nor vertical; IsVerticalBrace already returns false for
        /// horizontal braces, so the first test only short-circuits.
        /// </summary>
        private static bool IsSlopeBrace(Brace brace, int flrKey)
        {
            return !PlanDrawFrame.IsHorizontalBrace(brace) && !PlanDrawFrame.IsVerticalBrace(brace, flrKey);
        }

        /// <summary>
        /// Returns true as soon as any beam element listed for the node on this floor points the
        /// same way as braceDir, and false for a node with no beams on the floor; braceDir is only
        /// read.
        /// </summary>
        private static bool ExistSameDirBeamInFloor(int flrKey, int upNodeKey, ref Vector2D braceDir)
        {
            Floor floor = null;
            DBManager.Instance.GetFloor(flrKey, ref floor);
            if (floor.NodeBemEles.Contains(upNodeKey))
            {
                T_Key_List nodeBemElem = floor.NodeBemEles[upNodeKey];
                foreach (int bemEleKey in nodeBemElem)
                {
                    if (PlanDrawFrame.IsSameDirBeam(upNodeKey, bemEleKey, braceDir))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Orients the beam so it starts at orgNodeKey, then compares unit vectors with the 0.1
        /// tolerance that Vector2D.Equals applies. If orgNodeKey is neither end, the beam is
        /// oriented from its right node. Example: a beam from the node to (3,0) has unit vector
        /// (1,0), and dir (5,0.2) gives about (0.999,0.04), so they differ by at most 0.04 per
        /// component; a beam running to (-3,0) points the opposite way.
        /// </summary>
        private static bool IsSameDirBeam(int orgNodeKey, int bemEleKey, Vector2D dir)
        {
            BemEle beam = null;
            DBManager.Instance.GetBemEle(bemEleKey, ref beam);
            Node node1 = null;
            Node node2 = null;
            if (orgNodeKey == beam.NodeIDL)
            {
                DBManager.Instance.GetNode(beam.NodeIDL, ref node1);
                DBManager.Instance.GetNode(beam.NodeIDR, ref node2);
            }
            else
            {
                DBManager.Instance.GetNode(beam.NodeIDR, ref node1);
                DBManager.Instance.GetNode(beam.NodeIDL, ref node2);
            }
            var beamDir = new Vector2D(node2.X - node1.X, node2.Y - node1.Y);
            return beamDir.Normalize.Equals(dir.Normalize, 0.1);
        }

        /// <summary>
        /// In a downward view the symbol goes on the higher end (left when NodeLZ &gt; NodeRZ), and
        /// in an upward view on the lower end; when both ends are equally high both flags are set.
        /// The flags are only set to true here and never cleared.
        /// </summary>
        private static void SetBraceSymbol(bool isDownward, AbsDrawPlanHorizontalMember drawBrace)
        {
            if (isDownward)
            {
                if (drawBrace.AbstractEntity.NodeLZ > drawBrace.AbstractEntity.NodeRZ)
                    drawBrace.IsDrawBraceLeftSymbol = true;
                else if (drawBrace.AbstractEntity.NodeLZ < drawBrace.AbstractEntity.NodeRZ)
                    drawBrace.IsDrawBraceRightSymbol = true;
                else
                {
                    drawBrace.IsDrawBraceLeftSymbol = true;
                    drawBrace.IsDrawBraceRightSymbol = true;
                }
            }
            else
            {
                if (drawBrace.AbstractEntity.NodeLZ < drawBrace.AbstractEntity.NodeRZ)
                    drawBrace.IsDrawBraceLeftSymbol = true;
                else if (drawBrace.AbstractEntity.NodeLZ > drawBrace.AbstractEntity.NodeRZ)
                    drawBrace.IsDrawBraceRightSymbol = true;
                else
                {
                    drawBrace.IsDrawBraceLeftSymbol = true;
                    drawBrace.IsDrawBraceRightSymbol = true;
                }
            }
        }

        /// <summary>
        /// Collects the keys of braces that touch any of the given nodes and hands them to the
        /// upward or downward brace calculation, which fills the drawing maps. An upward view needs
        /// braces from both the current floor and a second floor, while a downward view needs only
        /// those of the current floor.
        /// </summary>
        private void CalculateBrace_ByMember(T_Key_List nodeKeys, ref AbsDrawPlanHorizontalMemberMap drawBeamTable, ref AbsDrawPlanVerticalMemberMap drawUpColumnTable, ref AbsDrawPlanVerticalMemberMap drawLoColumnTable, ref AbsDrawPlanHorizontalMemberMap drawBraceTable)
        {
            var currentFloor = (Floor)null;
            var upFloor = (Floor)null;
            int currentFloorKey = this.iCurrentFloorID;
            if (!DBManager.Instance.GetFloor(currentFloorKey, ref currentFloor))
                return;
            bool isDownward = this.myViewDirec == PlanViewDirection.DOWN;
            // The second floor key is one less than the current key, or two less when the current
            // key is 1, and falls back to the current floor when that key does not exist. Example:
            // current key 5 gives 4; current key 1 gives -1, and if that floor is absent key 1 is
            // used again.
            int flrDif = 1;
            if (currentFloorKey == 1)
                flrDif = 2;
            int floorKey = DBManager.Instance.ExistFloor(currentFloorKey - flrDif) ? currentFloorKey - flrDif : currentFloorKey;
            // Only the upward view needs this floor, so a failed load ends the calculation there;
            // in a downward view upFloor may stay null and is passed on as it is.
            if (!DBManager.Instance.GetFloor(floorKey, ref upFloor) && !isDownward)
                return;
            if (!isDownward)
            {
                var upBraceKeys = new T_Key_List();
                foreach (int nodeKey1 in nodeKeys)
                {
                    if (upFloor.NodeBraces.Contains(nodeKey1))
                        upBraceKeys.AddRange(upFloor.NodeBraces[nodeKey1]);
                }
                // RemoveDuplicate is needed because a brace joining two of the given nodes is
                // listed under both of them.
                upBraceKeys.RemoveDuplicate();
                var downBraceKeys = new T_Key_List();
                foreach (int nodeKey1 in nodeKeys)
                {
                    if (currentFloor.NodeBraces.Contains(nodeKey1))
                        downBraceKeys.AddRange(currentFloor.NodeBraces[nodeKey1]);
                }
                downBraceKeys.RemoveDuplicate();
                CalculateBrace_Upward(isDownward, upFloor, upBraceKeys, currentFloor, downBraceKeys, ref drawUpColumnTable, ref drawLoColumnTable, ref drawBeamTable, ref drawBraceTable);
            }
            else
            {
                var downBraceKeys = new T_Key_List();
                foreach (int nodeKey in nodeKeys)
                {
                    if (currentFloor.NodeBraces.Contains(nodeKey))
                        downBraceKeys.AddRange(currentFloor.NodeBraces[nodeKey]);
                }
                downBraceKeys.RemoveDuplicate();
                CalculateBrace_Downward(isDownward, currentFloor, upFloor, downBraceKeys, ref drawUpColumnTable, ref drawLoColumnTable, ref drawBeamTable, ref drawBraceTable);
            }
        }

	    /// <summary>
	    /// Runs the per-node joint calculation for every node of the floor that has beam elements.
	    /// Progress grows by 20 / (n + 1) per node, so n nodes add 20n/(n+1), just under 20; with 4
	    /// nodes each step is 4 and the total is 16. Nodes without beams still advance the progress
	    /// bar.
	    /// </summary>
	    private void CalculateBeamElem(Floor floor, Floor lowerFloor, bool isDownward, ref AbsDrawPlanHorizontalMemberMap drBeamTable, ref AbsDrawPlanVerticalMemberMap drUpColTable, ref AbsDrawPlanVerticalMemberMap drDnColTable)
        {
            var listKey = new T_Key_List();
            double progressStep = 20.0 / (floor.NodeKeys.Count + 1);
            for (int index = 0; index < floor.NodeKeys.Count; ++index)
            {
                int nodeKey = floor.NodeKeys[index];
                if (floor.NodeBemEles.Contains(nodeKey))
                {
                    listKey = floor.NodeBemEles[nodeKey];
                    CalculateBeamElemByNode(nodeKey, listKey, floor, lowerFloor, isDownward, ref drBeamTable, ref drUpColTable, ref drDnColTable);
                }
                this.ProgressAdd(progressStep);
            }
        }

        /// <summary>
        /// First resets the display option to 0 on every column already drawn whose node carries
        /// walls on this floor, before the per-node pass runs. Each node then adds 10 / (n + 1) to
        /// progress.
        /// </summary>
        private void CalculateWallandColumn(Floor floor, bool isDownward, ref AbsDrawPlanHorizontalMemberMap drawWallTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable)
        {
            var enumerator1 = drawColumnTable.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                var current = enumerator1.Current;
                VcEntity abstractEntity = current.Value.AbstractEntity;
                if (floor.NodeWallEles.Contains(abstractEntity.NodeID))
                    enumerator1.Current.Value.ModifyAllDisplayOption(0);
            }
            double progressStep = 10.0 / (floor.NodeKeys.Count + 1);
            for (int index = 0; index < floor.NodeKeys.Count; ++index)
            {
                int nodeKey = floor.NodeKeys[index];
                CalculateWallandColumnByNode(floor, isDownward, nodeKey, ref drawWallTable, ref drawColumnTable);
                this.ProgressAdd(progressStep);
            }
        }

        /// <summary>
        /// Walks the nodes of the lower floor, not the current one, and uses the current floor when
        /// no lower floor is given; progress grows by 10 / (n + 1) per node of that floor.
        /// </summary>
        private void CalculateVisibleLineFromDownward(Floor floor, Floor lowerFloor, ref AbsDrawPlanHorizontalMemberMap drawRcBeamTable, ref AbsDrawPlanVerticalMemberMap drawColumnTable, ref AbsDrawPlanHorizontalMemberMap drawRcWallTable, ref AbsDrawPlanVerticalMemberMap drawUpColumnTable)
        {
            if (lowerFloor == null)
                lowerFloor = floor;
            double maxValue = 10.0 / (lowerFloor.NodeKeys.Count + 1);
            for (int index = 0; index < lowerFloor.NodeKeys.Count; ++index)
            {
                int nodeKey = lowerFloor.NodeKeys[index];
                CalculateVisibleLineFromDownwardByNode(nodeKey, floor, lowerFloor, ref drawRcBeamTable, ref drawColumnTable, ref drawRcWallTable, ref drawUpColumnTable);
                this.ProgressAdd(maxValue);
            }
        }

        /// <summary>
        /// Computes how the beams meeting at one node join, adds each beam drawing it touches to
        /// drBeamTable, and adds the node's column to the up or down column map. With a column,
        /// each beam is joined to the next connectable beam around the column. Without one, each
        /// beam is joined to the next beam in list order, and a further pass follows for steel
        /// beams when two beams share a span.
        /// </summary>
        private void CalculateBeamElemByNode(int nodeKey, T_Key_List beamElemKeyList, Floor floor, Floor lowerFloor, bool isDownward, ref AbsDrawPlanHorizontalMemberMap drBeamTable, ref AbsDrawPlanVerticalMemberMap drUpColumnTable, ref AbsDrawPlanVerticalMemberMap drDnColumnTable)
        {
            // A missing lower floor is replaced by the current floor, so the column lookups below
            // have a floor to read.
            if (lowerFloor == null)
                lowerFloor = floor;
            floor.NodeBemSpans.Contains(nodeKey);
            int curBeamKey = 0;
            AbsDrawPlanHorizontalMember drawingBeamFromTable1 = null;
            bool existColumn = false;
            int colKey = 0;
            Column column = null;
            bool isUpperColumn = isDownward;
            bool isGableRoofColumn = false;
            // The returned list is a copy of the node's beam keys. For a gable node it also
            // carries beams from another floor. existColumn reports a usable column, isUpperColumn whether it is
            // an upper column, and isGableRoofColumn whether it is a gable roof column.
            T_Key_List connectColumnData = this.GetConnectColumnData(nodeKey, beamElemKeyList, floor, lowerFloor, isDownward, drUpColumnTable, ref existColumn, ref colKey, ref isUpperColumn, ref isGableRoofColumn);
            // The column drawing is fetched once and shared by every joint computed in the loop,
            // so all beams at the node adjust the same column drawing.
            if (existColumn)
            {
                DBManager.Instance.GetColumn(colKey, ref column);
                AbsDrawPlanVerticalMember drawingColumn = GetdrawColumn(drUpColumnTable, drDnColumnTable, colKey, column, isUpperColumn);
                for (int index1 = 0; index1 < connectColumnData.Count; ++index1)
                {
                    curBeamKey = connectColumnData[index1];
                    // The key is passed by ref and may be rewritten, so curBeamKey after the call
                    // is the key the beam is registered under.
                    drawingBeamFromTable1 = GetDrawingBeamFromTable(floor, ref curBeamKey, drBeamTable);
                    if (drawingBeamFromTable1 == null)
                    {
                        // Only a gable roof node can hold beams from another floor; that floor is
                        // read from the beam key with Const.GetFloorFromUniqueID.
                        if (!isGableRoofColumn)
                            continue;
                        Floor floor1 = null;
                        DBManager.Instance.GetFloor(Const.GetFloorFromUniqueID(curBeamKey), ref floor1);
                        drawingBeamFromTable1 = GetDrawingBeamFromTable(floor1, ref curBeamKey, drBeamTable);
                    }
                    int beamKey;
                    int nextKey;
                    AbsDrawPlanHorizontalMember nextDrawBeam;
                    // The value returned in beamKey is the list index of the next connectable
                    // beam, not a key.
                    GetNextDrawBeam(connectColumnData, floor, drBeamTable, drawingBeamFromTable1, index1, out beamKey, out nextKey, out nextDrawBeam);
                    // A gable node with no other connectable beam pairs the beam with itself;
                    // because both keys then match, it takes the single-member path below.
                    if (nextDrawBeam == null)
                    {
                        if (!isGableRoofColumn)
                            continue;
                        nextKey = curBeamKey;
                        nextDrawBeam = drawingBeamFromTable1;
                    }
                    if (nextKey != 0 && curBeamKey != nextKey)
                    {
                        drawingBeamFromTable1.CalcInsideJoint(floor, connectColumnData, nodeKey, isDownward, ref nextDrawBeam, ref drawingColumn);
                        if (drawingColumn.MaterialType.Equals("SRC"))
                            ModifyDisplayOptionSRCColumn(floor, curBeamKey, colKey, ref drawingColumn);
                        // If GetNextDrawBeam skipped incompatible beams, the beam right after this
                        // one was left unpaired, so it gets a single-member joint against the
                        // column here, unless this is the last beam in the list. Example: list
                        // [a,b,c], index1 0 and a partner found at index 2 means b is joined
                        // alone.
                        if (index1 + 1 != beamKey && index1 != connectColumnData.Count - 1)
                        {
                            int key3 = connectColumnData[index1 + 1];
                            AbsDrawPlanHorizontalMember drawingBeamFromTable2 = GetDrawingBeamFromTable(floor, ref key3, drBeamTable);
                            drawingBeamFromTable2.CalcInsideJointOneMember(floor, nodeKey, ref drawingColumn);
                            if (!drBeamTable.Contains(key3))
                                drBeamTable.Add(key3, drawingBeamFromTable2);
                        }
                    }
                    else
                        drawingBeamFromTable1.CalcInsideJointOneMember(floor, nodeKey, ref drawingColumn);
                    if (!drBeamTable.Contains(curBeamKey))
                        drBeamTable.Add(curBeamKey, drawingBeamFromTable1);
                    if (!drBeamTable.Contains(nextKey))
                        drBeamTable.Add(nextKey, nextDrawBeam);
                    // The column goes to the up map when it belongs to the current floor.
                    // Otherwise it goes to the down map when it belongs to the lower floor or is a
                    // gable roof column. A column already present in a map is not added again.
                    if (floor.ColumnKeys.Contains(colKey) && !drUpColumnTable.Contains(colKey))
                        drUpColumnTable.Add(colKey, drawingColumn);
                    else if ((lowerFloor.ColumnKeys.Contains(colKey) || isGableRoofColumn) && !drDnColumnTable.Contains(colKey))
                        drDnColumnTable.Add(colKey, drawingColumn);
                }
            }
            else
            {
                // buttressBeamKeys holds the span keys seen so far; when a second beam of the same
                // span appears, currentKey records that beam, and -1 means no span was repeated.
                var buttressBeamKeys = new T_Key_List();
                int currentKey = -1;
                bool hasSteelBeam = false;
                for (int index = 0; index < connectColumnData.Count; ++index)
                {
                    curBeamKey = connectColumnData[index];
                    if (floor.BemEleBemSpanMap.Contains(curBeamKey))
                    {
                        int key = floor.BemEleBemSpanMap[curBeamKey];
                        if (buttressBeamKeys.Contains(key))
                            currentKey = curBeamKey;
                        else
                            buttressBeamKeys.Add(key);
                    }
                    drawingBeamFromTable1 = GetDrawingBeamFromTable(floor, ref curBeamKey, drBeamTable);
                    if (drawingBeamFromTable1 != null)
                    {
                        if (drawingBeamFromTable1.MaterialType.Equals("S"))
                            hasSteelBeam = true;
                        // The partner is the next beam in list order, wrapping to the first, so
                        // the list [a,b,c] gives the pairs (a,b), (b,c) and (c,a). A single beam
                        // pairs with itself and takes the single-member joint.
                        int index1 = index + 1 <= connectColumnData.Count - 1 ? index + 1 : 0;
                        int key3 = connectColumnData[index1];
                        AbsDrawPlanHorizontalMember planHorizontalMember = GetDrawingBeamFromTable(floor, ref key3, drBeamTable);
                        if (planHorizontalMember != null)
                        {
                            if (curBeamKey != key3)
                                drawingBeamFromTable1.CalcInsideJoint(floor, connectColumnData, nodeKey, isDownward, ref planHorizontalMember);
                            else
                                drawingBeamFromTable1.CalcInsideJointOneMember(floor, nodeKey);
                            if (!drBeamTable.Contains(curBeamKey))
                                drBeamTable.Add(curBeamKey, drawingBeamFromTable1);
                            if (!drBeamTable.Contains(key3))
                                drBeamTable.Add(key3, planHorizontalMember);
                        }
                    }
                }
                // When a steel beam is present and a span was repeated, the repeated beam is
                // joined again with every other beam at the node, not just its neighbour;
                // currentKey > 0 excludes the -1 start value.
                if (hasSteelBeam && currentKey > 0)
                {
                    curBeamKey = currentKey;
                    drawingBeamFromTable1 = GetDrawingBeamFromTable(floor, ref curBeamKey, drBeamTable);
                    for (int index = 0; index < connectColumnData.Count; ++index)
                    {
                        int beamKey = connectColumnData[index];
                        if (currentKey != beamKey && drawingBeamFromTable1 != null)
                        {
                            AbsDrawPlanHorizontalMember planHorizontalMember = GetDrawingBeamFromTable(floor, ref beamKey, drBeamTable);
                            if (planHorizontalMember != null)
                            {
                                if (curBeamKey != beamKey)
                                    drawingBeamFromTable1.CalcInsideJoint(floor, connectColumnData, nodeKey, isDownward, ref planHorizontalMember);
                                else
                                    drawingBeamFromTable1.CalcInsideJointOneMember(floor, nodeKey);
                                if (!drBeamTable.Contains(curBeamKey))
                                    drBeamTable.Add(curBeamKey, drawingBeamFromTable1);
                                if (!drBeamTable.Contains(beamKey))
                                    drBeamTable.Add(beamKey, planHorizontalMember);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the steel display of an SRC column from where the beam lies relative to the column.
        /// The steel option is 1 by default. When the beam's floor number, read from its unique
        /// key, is greater than the column's, the option is 0 if this floor has a column at the
        /// column's top node and 2 otherwise. A column whose options are all none is first set to 1
        /// overall. The cast relies on the caller passing only SRC drawing columns.
        /// </summary>
        private static void ModifyDisplayOptionSRCColumn(Floor floor, int beamKey, int colKey, ref AbsDrawPlanVerticalMember drawColumn)
        {
            var drawSrcColumn = drawColumn as DrawPlanSRCColumn;
            int floorFromUniqueId1 = Const.GetFloorFromUniqueID(beamKey);
            int floorFromUniqueId2 = Const.GetFloorFromUniqueID(colKey);
            int index = 1;
            if (floorFromUniqueId1 > floorFromUniqueId2)
                index = !floor.ExistNodeColumn(drawColumn.AbstractEntity.TopNodeID) ? 2 : 0;
            if (drawSrcColumn.IsAllDisplayOptionNone())
                drawSrcColumn.ModifyAllDisplayOption(1);
            drawSrcColumn.ModifySteelDisplayOptionAll(index);
        }

        /// <summary>
        /// Steps forward from index i through the list, wrapping to 0 after the last entry, until a
        /// beam has no drawing or its material can connect to drawBeam. nextIndex is the list index
        /// reached, and nextKey is that entry's key after the lookup. Example: with three keys and
        /// i = 2, the search starts at index 0.
        /// </summary>
        private void GetNextDrawBeam(T_Key_List beamElemKeyList, Floor floor, AbsDrawPlanHorizontalMemberMap drBeamTable, AbsDrawPlanHorizontalMember drawBeam, int i, out int nextIndex, out int nextKey, out AbsDrawPlanHorizontalMember nextDrawBeam)
        {
            nextIndex = i;
            nextKey = 0;
            nextDrawBeam = null;
            do
            {
                nextIndex = nextIndex + 1 <= beamElemKeyList.Count - 1 ? nextIndex + 1 : 0;
                nextKey = beamElemKeyList[nextIndex];
                nextDrawBeam = GetDrawingBeamFromTable(floor, ref nextKey, drBeamTable);
            }
            while (nextDrawBeam != null && !drawBeam.isPossibleConnect(nextDrawBeam.MaterialType));
        }

        /// <summary>
        /// An existing drawing is reused, looked up in the up map first and then the down map, so
        /// joints computed earlier at other nodes land on the same object. Only a column not yet
        /// drawn gets a new drawing, built for the upper or lower side according to isUpperColumn.
        /// </summary>
        private static AbsDrawPlanVerticalMember GetdrawColumn(AbsDrawPlanVerticalMemberMap drUpColumnTable, AbsDrawPlanVerticalMemberMap drDnColumnTable, int colKey, Column column, bool isUpperColumn)
        {
            AbsDrawPlanVerticalMember planVerticalMember = null;
            if (drUpColumnTable.Contains(colKey))
                planVerticalMember = drUpColumnTable[colKey];
            else if (drDnColumnTable.Contains(colKey))
                planVerticalMember = drDnColumnTable[colKey];
            else
                planVerticalMember = MemberFactory.MakeDrawColumn(colKey, column, isUpperColumn);
            return planVerticalMember;
        }

        /// <summary>
        /// The column is searched on the current floor in a downward view and on the lower floor in
        /// an upward view. Failing that, it is searched on the lower floor with the second
        /// GetNodeColumn form. The gable search runs only when colKey is still negative after these
        /// lookups and the node has exactly one beam.
        /// </summary>
        private T_Key_List GetConnectColumnData(int nodeKey, T_Key_List beamElemKeyList, Floor floor, Floor lowerFloor, bool isDownward, AbsDrawPlanVerticalMemberMap drUpColumnTable, ref bool existColumn, ref int colKey, ref bool isUpperColumn, ref bool isGableRoofColumn)
        {
            var connectColumnData = new T_Key_List();
            connectColumnData.DeepCopy(beamElemKeyList);
            colKey = -1;
            Floor floor1 = isDownward ? floor : lowerFloor;
            if (floor1 != null && floor1.GetNodeColumn(nodeKey, out colKey))
            {
                GetConnectedColumnData_Current(nodeKey, beamElemKeyList, lowerFloor, isDownward, drUpColumnTable, ref existColumn, ref colKey, ref isUpperColumn);
            }
            else if (lowerFloor != null && lowerFloor.GetNodeColumn(nodeKey, out colKey, false))
            {
                GetConnectedColumnDatra_LowerFloor(ref existColumn, colKey, ref isUpperColumn);
            }
            if (colKey < 0 && beamElemKeyList.Count == 1)
            {
                T_Key_List columnData_Gable = GetConnectedColumnData_Gable(nodeKey, beamElemKeyList[0], floor, ref existColumn, ref colKey, ref isUpperColumn, ref isGableRoofColumn);
                connectColumnData.AddRange(columnData_Gable);
            }
            return connectColumnData;
        }

        /// <summary>
        /// Handles a node whose single beam belongs to a sloped span with ends on different floors.
        /// From the lower of those floors it gathers the beam elements at this node whose spans are
        /// not parallel to the sloped span. It then looks for a column at the node one floor key
        /// lower. Finding that column marks it as a lower gable roof column even when existColumn
        /// stays false.
        /// </summary>
        private static T_Key_List GetConnectedColumnData_Gable(int nodeKey, int beamElemKey, Floor floor, ref bool existColumn, ref int colKey, ref bool isUpperColumn, ref bool isGableRoofColumn)
        {
            var connectedColumnData = new T_Key_List();
            int bemSpanKey;
            if (floor.BemEleBemSpanMap.TryGetValue(beamElemKey, out bemSpanKey))
            {
                BemSpan bemSpan = null;
                DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);
                int min = -1;
                int max = -1;
                // IsDifferentFloorMember writes min and max; Math.Min picks the lower key because
                // the left end need not be the lower one.
                if (bemSpan.IsSlope && PlanDrawFrame.IsDifferentFloorMember(bemSpan.NodeLZ, bemSpan.NodeRZ, ref min, ref max))
                {
                    int lowerFloorKey = Math.Min(min, max);
                    Floor floor1 = null;
                    BemSpan bemSpan1 = null;
                    T_Key_List nodeBemSpanKeys;
                    if (DBManager.Instance.GetFloor(lowerFloorKey, ref floor1) && floor1.NodeBemSpans.TryGetValue(nodeKey, out nodeBemSpanKeys))
                    {
                        Node node = null;
                        DBManager.Instance.GetNode(bemSpan.NodeIDL, ref node);
                        var spanStart = new Point2D(node.X, node.Y);
                        DBManager.Instance.GetNode(bemSpan.NodeIDR, ref node);
                        var spanEnd = new Point2D(node.X, node.Y);
                        foreach (int bemSpanKey1 in nodeBemSpanKeys)
                        {
                            DBManager.Instance.GetBemSpan(bemSpanKey1, ref bemSpan1);
                            DBManager.Instance.GetNode(bemSpan1.NodeIDL, ref node);
                            var otherStart = new Point2D(node.X, node.Y);
                            DBManager.Instance.GetNode(bemSpan1.NodeIDR, ref node);
                            var otherEnd = new Point2D(node.X, node.Y);
                            if (!Geo2D.IsParallel(spanStart, spanEnd, otherStart, otherEnd))
                            {
                                BemEle beam = null;
                                foreach (int beamEleID in bemSpan1.BeamEleIDs)
                                {
                                    DBManager.Instance.GetBemEle(beamEleID, ref beam);
                                    if (beam.NodeIDL == nodeKey || beam.NodeIDR == nodeKey)
                                        connectedColumnData.Add(beamEleID);
                                }
                            }
                        }
                    }
                    // The column is searched on the floor key just below lowerFloorKey, for
                    // example key 2 when the sloped span's lower end is on floor 3.
                    int floorKey = lowerFloorKey - 1;
                    Floor floor2 = null;
                    if (DBManager.Instance.GetFloor(floorKey, ref floor2) && floor2.GetNodeColumn(nodeKey, out colKey, false))
                    {
                        Column column = null;
                        DBManager.Instance.GetColumn(colKey, ref column);
                        bool isUpperEndFixed = false;
                        if (column.NodeLZ < column.NodeRZ && column.IsFixedJNode)
                            isUpperEndFixed = true;
                        else if (column.NodeLZ > column.NodeRZ && column.IsFixedINode)
                            isUpperEndFixed = true;
                        if (!EntityKindFinder.IsButtressColumn(column.Kind) || isUpperEndFixed)
                            existColumn = true;
                        isUpperColumn = false;
                        isGableRoofColumn = true;
                    }
                }
            }
            return connectedColumnData;
        }

        /// <summary>
        /// Walks every floor with the DBManager cursor until the position drops to 0 or less,
        /// keeping for each Z the key of the last floor visited whose elevation is at or below it.
        /// Example: with floors at 0, 3 and 6 visited in that order, Z values 2 and 4 give the keys
        /// of the floors at 0 and 3, so the result is true. A Z below every floor leaves its key at
        /// the caller's start value.
        /// </summary>
        private static bool IsDifferentFloorMember(double nodeLZ, double nodeRZ, ref int flrLKey, ref int flrRKey)
        {
            var floor = (Floor)null;
            int key = 0;
            int floorStartPosition = DBManager.Instance.GetFloorStartPosition();
            while (floorStartPosition > 0)
            {
                DBManager.Instance.GetFloorNextData(ref floorStartPosition, ref key, ref floor);
                if (floor.Elevation <= nodeLZ)
                    flrLKey = key;
                if (floor.Elevation <= nodeRZ)
                    flrRKey = key;
            }
            return flrLKey != flrRKey;
        }

        /// <summary>
        /// Applies the same upper-end test as the gable case, so the column is usable unless it is
        /// a buttress column with an unfixed upper end. isUpperColumn is cleared because this
        /// column was found on the lower floor.
        /// </summary>
        private static void GetConnectedColumnDatra_LowerFloor(ref bool existColumn, int colKey, ref bool isUpperColumn)
        {
            Column column = null;
            DBManager.Instance.GetColumn(colKey, ref column);
            bool isUpperEndFixed = false;
            if (column.NodeLZ < column.NodeRZ && column.IsFixedJNode)
                isUpperEndFixed = true;
            else if (column.NodeLZ > column.NodeRZ && column.IsFixedINode)
                isUpperEndFixed = true;
            if (!EntityKindFinder.IsButtressColumn(column.Kind) || isUpperEndFixed)
                existColumn = true;
            isUpperColumn = false;
        }
	}
}
