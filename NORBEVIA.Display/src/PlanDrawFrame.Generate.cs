/*
 * Builds one floor's plan drawing into a VCadDrawTool. GenPlanDrawing and GenSlabDrawing store the
 * origin, offsets, scales and view direction in instance fields, draw the axes, draw either the
 * frame members or the slabs with their openings, and then restore the caller's active layer.
 * DrawFrameMember runs the member work in a fixed order: CalculateGirderPointsByNode fills the
 * beam, wall and lower/upper column draw tables, girders and walls are drawn from them, and
 * CalculateBrace joins braces to those same tables before the braces are drawn. myViewDirec
 * decides whether the current floor or its neighbouring floor supplies columns, walls and braces,
 * so it must be set before that work runs. The Translate and Scale helpers turn model coordinates
 * and sizes into drawing units from the shared fields, and Progress and ProgressAdd report
 * status-bar percentages through _curPercent.
 */
using System;
using System.Drawing;
using DrawLib;
using NORBEVIA.MathLib;
using System.Collections;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using VDrawI5;
using DBMS.AppDB.DataClass.Parameters.Enums;


namespace NORBEVIA.Display
{
    public partial class PlanDrawFrame
    {
        /// <summary>
        /// For every node key, finds the beams, beam spans, walls, column and braces attached to
        /// that node on the given floor and resets the end of each one's draw member that sits on
        /// the node. Members with no entry in the matching draw table are skipped. Only the lower
        /// column table is consulted for columns.
        /// </summary>
        private void InitializeMemberEndByNode(Floor floor, T_Key_List nodeKeys, ref AbsDrawPlanHorizontalMemberMap drBeamTable, ref AbsDrawPlanHorizontalMemberMap drWallTable, ref AbsDrawPlanVerticalMemberMap drLColumnTable, ref AbsDrawPlanVerticalMemberMap drUColumnTable, ref AbsDrawPlanHorizontalMemberMap drBraceTable)
        {
            AbsDrawPlanHorizontalMember drBeam = null;
            AbsDrawPlanHorizontalMember drWall = null;
            AbsDrawPlanVerticalMember drCol = null;
            AbsDrawPlanHorizontalMember drBrace = null;
            // Resets the line-type scale from the unit length factor before any member end is
            // initialised.
            _lnTypeScale = 1.0 * ParaManager.Instance.UnitLengthFactor;

            foreach (int eachNodeKey in nodeKeys)
            {
                T_Key_List beamKeys;
                // Beam elements and beam spans (next block) are both looked up in drBeamTable, so
                // a key from either list that matches a draw entry gets its end initialised.
                if (floor.NodeBemEles.TryGetValue(eachNodeKey, out beamKeys) == true)
                {
                    foreach (int key in beamKeys)
                    {
                        if (drBeamTable.Contains(key))
                        {
                            drBeam = drBeamTable[key];
                            // Both the left and the right test can pass for the same member, in
                            // which case both ends are initialised.
                            if (drBeam.AbstractEntity.NodeIDL == eachNodeKey)
                            {
                                drBeam.InitializeMemberEnd(T_LORR.L);

                            }
                            if (drBeam.AbstractEntity.NodeIDR == eachNodeKey)
                            {
                                drBeam.InitializeMemberEnd(T_LORR.R);
                            }
                        }
                    }
                }
                if (floor.NodeBemSpans.TryGetValue(eachNodeKey, out beamKeys) == true)
                {
                    foreach (int key in beamKeys)
                    {
                        if (drBeamTable.Contains(key))
                        {
                            drBeam = drBeamTable[key];
                            if (drBeam.AbstractEntity.NodeIDL == eachNodeKey)
                            {
                                drBeam.InitializeMemberEnd(T_LORR.L);
                            }
                            if (drBeam.AbstractEntity.NodeIDR == eachNodeKey)
                            {
                                drBeam.InitializeMemberEnd(T_LORR.R);
                            }
                        }
                    }

                }
                if (floor.NodeWallEles.TryGetValue(eachNodeKey, out beamKeys) == true)
                {
                    foreach (int key in beamKeys)
                    {
                        if (drWallTable.Contains(key))
                        {
                            drWall = drWallTable[key];
                            if (drWall.AbstractEntity.NodeIDL == eachNodeKey)
                            {
                                drWall.InitializeMemberEnd(T_LORR.L);
                            }
                            if (drWall.AbstractEntity.NodeIDR == eachNodeKey)
                            {
                                drWall.InitializeMemberEnd(T_LORR.R);
                            }
                        }
                    }

                }
                int colKey;
                // A column is looked up by node rather than through a key list, because
                // GetNodeColumn returns at most one column key per node.
                if (floor.GetNodeColumn(eachNodeKey, out colKey))
                {
                    if (drLColumnTable.Contains(colKey))
                    {
                        drCol = drLColumnTable[colKey];
                        // Only columns whose material type is "C" or "SRC" are re-initialised.
                        // Columns of any other material keep their current member data.
                        if (drCol.MaterialType.Equals("C") || drCol.MaterialType.Equals("SRC"))
                        {
                            drCol.InitialzieMember();
                        }
                    }

                }
                // Braces reuse the beamKeys variable, which TryGetValue overwrites on each lookup.
                if (floor.NodeBraces.TryGetValue(eachNodeKey, out beamKeys) == true)
                {
                    foreach(int key in beamKeys)
                    {
                        if (drBraceTable.Contains(key))
                        {
                            drBrace = drBraceTable[key];
                            if (drBrace.AbstractEntity.NodeIDL == eachNodeKey)
                            {
                                drBrace.InitializeMemberEnd(T_LORR.L);
                            }
                            if (drBrace.AbstractEntity.NodeIDR == eachNodeKey)
                            {
                                drBrace.InitializeMemberEnd(T_LORR.R);
                            }
                        }
                    }            
				}
            }
        }

        /// <summary>
        /// Refreshes member labels on the drawing. For each key, the member kind is derived from
        /// the unique ID, the figure with that key is removed from the layer tied to the kind, and
        /// the label is redrawn through the current floor's PlanDraw.
        /// </summary>
        private void RedrawMemberText(VCadDrawTool DrawArea, T_Key_List membKeyList)
        {
            int memberKind;

            foreach (int memberKey in membKeyList)
            {
                // The kind comes only from the unique ID, so keys of the same kind follow the same
                // path.
                memberKind = Const.GetMemberKindFromUniqueID(memberKey);

                switch (memberKind)
                {
                    case 5:
                        // Text is redrawn only when RemoveFigure reports that a figure was
                        // removed, so a member with no figure on K_SPABEM gets no new label.
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_SPABEM"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawBeamSpanText(DrawArea, memberKey);
                        }
                        break;
                    case 2:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_COLN"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawColText(DrawArea, memberKey);
                        }
                        break;
                    case 3:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_WALL"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawWallText(DrawArea, memberKey);
                        }
                        break;
                    case 9:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_BRACE"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawBraceText(DrawArea, memberKey);
                        }
                        break;
                    // Kind 4 and any unlisted kind are left unchanged on the drawing.
                    case 4:
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Uses the same kind-to-layer dispatch as RedrawMemberText, so any change to one kind's
        /// handling has to be made in both methods.
        /// </summary>
        private void RedrawMemberTextNew(VCadDrawTool DrawArea, T_Key_List membKeyList,
                                         AbsDrawPlanHorizontalMemberMap drBeamTable,
                                         AbsDrawPlanVerticalMemberMap drLColTable, AbsDrawPlanVerticalMemberMap drUColTable,
                                         AbsDrawPlanHorizontalMemberMap drBraceTable, AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            int memberKind;

            foreach (int memberKey in membKeyList)
            {
                memberKind = Const.GetMemberKindFromUniqueID(memberKey);

                switch (memberKind)
                {
                    case 5:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_SPABEM"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawBeamSpanText(DrawArea, memberKey);
                        }
                        break;
                    case 2:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_COLN"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawColText(DrawArea, memberKey);
                        }
                        break;
                    case 3:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_WALL"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawWallText(DrawArea, memberKey);
                        }
                        break;
                    case 9:
                        if (DrawArea.RemoveFigure(memberKey.ToString(), "K_BRACE"))
                        {
                            PlanDraw.INST(iCurrentFloorID).DrawBraceText(DrawArea, memberKey);
                        }
                        break;
                    case 4:
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// 진행 상태를 표시합니다.
        /// </summary>
        /// <param name="percent">진행율</param>
        private void Progress(int percent)
        {
            // Sets _curPercent as well as the status bar, so that later ProgressAdd calls count up
            // from this value.
            _curPercent = percent;

            MgrMediator.INSTANCE.Manager.SetStatusBarProgress(percent);
        }
        /// <summary>
        /// 진행 상태를 표시합니다.
        /// </summary>
        /// <param name="add">진행을 추가할 백분율</param>
        private void ProgressAdd(double add)
        {
            // _curPercent is a double, so fractional steps add up while the bar shows the
            // truncated integer. For example, 41 plus 0.5 shows 41, and adding another 0.5 shows
            // 42.
            _curPercent += add;

            MgrMediator.INSTANCE.Manager.SetStatusBarProgress((int)_curPercent);
        }


        #region --- New Interface ---
        /// <summary>
        /// Prepares every shared field that drawing depends on, draws the axes, and then draws the
        /// frame members with _isCadDrawing raised for the length of that call only.
        /// </summary>
        public virtual void GenPlanDrawing(VCadDrawTool DrawArea, double x0, double y0, double xDist, double yDist)
        {
            _lnTypeScale = 1.0 * ParaManager.Instance.UnitLengthFactor;

            // The active layer is saved here and restored at the end, because drawing members and
            // axes can change it.
            string activeLayer = DrawArea.GetActiveLayer();

            myX0 = x0;
            myY0 = y0;
            x_Dist = xDist;
            y_Dist = yDist;
            // myForDrawing set to true makes TranslateSize divide by the form scale and stops
            // DrawSlabOpening from grouping figures.
            myForDrawing = true;

            myScale_Detail = ParaManager.Instance.PlanStyleInDrop.PlanScale;
            // myScale_Detail / myScale_Form is the ratio that every coordinate and size
            // translation below multiplies by.
            myScale_Form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

            double[] insert = { myX_Insert, myY_Insert, 0.0 };
            // The axes are placed at the insertion point held in myX_Insert/myY_Insert, using the
            // origin and offsets just stored.
            AxisDraw.INST(iCurrentFloorID, insert).GenAxisDrawing(DrawArea, myX0, myY0, x_Dist, y_Dist);


            // The view direction must be assigned before DrawFrameMember, because
            // CalculateGirderPointsByNode and CalculateBrace branch on it.
            myViewDirec = ParaManager.Instance.PlanStyleInDrop.Direction;

            _isCadDrawing = true;
            DrawFrameMember(DrawArea);
            this._isCadDrawing = false;

            DrawArea.SetActiveLayer(activeLayer);
        }

        /// <summary>
        /// Sets up the same origin, scales, axes and view direction as GenPlanDrawing, then draws
        /// slabs and slab openings in place of frame members.
        /// </summary>
        public virtual void GenSlabDrawing(VCadDrawTool DrawArea, double x0, double y0, double xDist, double yDist)
        {
            _isCadDrawing = true;

            _lnTypeScale = 1.0 * ParaManager.Instance.UnitLengthFactor;

            string activeLayer = DrawArea.GetActiveLayer();

            myX0 = x0;
            myY0 = y0;
            x_Dist = xDist;
            y_Dist = yDist;
            myForDrawing = true;

            myScale_Detail = ParaManager.Instance.PlanStyleInDrop.PlanScale;
            myScale_Form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

            double[] insert = { myX_Insert, myY_Insert, 0.0 };
            AxisDraw.INST(iCurrentFloorID, insert).GenAxisDrawing(DrawArea, myX0, myY0, x_Dist, y_Dist);

            myViewDirec = ParaManager.Instance.PlanStyleInDrop.Direction;

            // Slabs are drawn before their openings, so the opening outlines are added after the
            // slab figures.
            DrawSlab(DrawArea);

            DrawSlabOpening(DrawArea);

            DrawArea.SetActiveLayer(activeLayer);
        }

        /// <summary>
        /// Draws each slab opening on the current floor as a closed polyline on the opening layer.
        /// Openings that cannot be read or belong to another floor are skipped.
        /// </summary>
        private void DrawSlabOpening(VCadDrawTool DrawArea)
        {
            LineLayerStyle openingLineStyle = ParaManager.Instance.LineLayerStyle_Slab[10];
            // The layer is created with the style's invisible line type, so opening outlines use
            // that line type instead of the style's normal one.
            DrawArea.AddLayer(openingLineStyle.Name, openingLineStyle.LineType_Invisable,
                              openingLineStyle.LineColor, openingLineStyle.LineWeight);

            T_Key_List keys = new T_Key_List();
            // All opening keys in the database are fetched, and the filtering by floor happens
            // inside the loop.
            DBManager.Instance.GetSlabOpeningAllKeys(ref keys);

            SlabOpening slabOpening;

            foreach (int key in keys)
            {
                slabOpening = null;
                // The expression reads as (!GetSlabOpening(...)) == true, so an opening is skipped
                // only when it cannot be fetched.
                if (!DBManager.Instance.GetSlabOpening(key, ref slabOpening) == true)
                {
                    continue;
                }
                if (slabOpening.FloorKey != this.iCurrentFloorID)
                {
                    continue;
                }

                // Grouping by key happens only when not drawing for CAD output, and each
                // BeginGroup is paired with the EndGroup after the polyline.
                if (!myForDrawing)
                {
                    DrawArea.BeginGroup(key);
                }

                ArrayList points = new ArrayList();
                // Boundary points are run through the same X/Y translation as all other plan
                // geometry, in the order they are stored.
                for (int i = 0; i < slabOpening.Boundary.Count; i++)
                {
                    Point3D domPos = slabOpening.Boundary[i];

                    // Boundary points keep their fractional part after translation.
                    points.Add(new Point2D(TranslateCoordinateX(domPos.x),
                                           TranslateCoordinateY(domPos.y)));
                }

                vdPolyline loopOpening = DrawArea.DrawPolyLine(points);
                // Setting the close flag joins the last boundary point back to the first, so the
                // boundary list does not need to repeat its start point.
                loopOpening.flag = VdConstPlineFlag.PlFlagCLOSE;

                if (!myForDrawing)
                {
                    DrawArea.EndGroup();
                }
            }
        }
        #endregion --- New Interface ---
        private double TranslateCoordinateX(double x)
        {
            // Shifts by the origin, scales by detail/form and adds the insertion point and offset.
            // For example, x = 5000, myX0 = 1000, detail 50, form 100, myX_Insert 10, x_Dist 0
            // gives 4000 × 0.5 + 10 = 2010.
            return (x - myX0) * (myScale_Detail / myScale_Form) + myX_Insert + x_Dist;
        }
        private double TranslateCoordinateY(double y)
        {
            // Same mapping as the X translation, using myY0, myY_Insert and y_Dist.
            return (y - myY0) * (myScale_Detail / myScale_Form) + myY_Insert + y_Dist;
        }
        private double ScaleSize(double size)
        {
            // Scales a length by the same detail/form ratio as the coordinates but adds no offset.
            // For example, 400 at detail 50 and form 100 becomes 200.
            return size * (myScale_Detail / myScale_Form);
        }
        private double TranslateSize(double size)
        {
            // With myForDrawing set, the size is divided by the form scale, so 2 at form 50 gives
            // 0.04. Otherwise it is multiplied by 100 and the unit factor, so 2 with factor 1
            // gives 200.
            if (myForDrawing)
            {
                return size / myScale_Form;
            }
            return size * 100 * ParaManager.Instance.UnitLengthFactor;
        }
        private double TranslateCoordinateXForCalulateBounds(double x)
        {

            // Bounds are computed in model coordinates, so both coordinate helpers return their
            // input unchanged.
            return (x);
        }
        private double TranslateCoordinateYForCalulateBounds(double y)
        {
            return (y);
        }
        private double TranslateSizeForCalulateBounds(double size)
        {
            // Unlike TranslateSize, this always divides by the form scale, whatever myForDrawing
            // holds.
            return size / myScale_Form;
        }
        /// <summary>
        /// 절점을 기준으로 한 Frame 도면 처리 함수
        /// </summary>
        /// <param name="DrawArea"></param>
        public void DrawFrameMember(VCadDrawTool DrawArea)
        {
            int iFloorKey = this.iCurrentFloorID;
            Floor floor = null;

            // Stops before any progress or table work when the current floor cannot be loaded.
            if (DBManager.Instance.GetFloor(iFloorKey, ref floor) == false)
            {
                return;
            }

            // Fresh tables are created for each call, so nothing is carried over from an earlier
            // drawing.
            AbsDrawPlanHorizontalMemberMap drBeamTable = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanVerticalMemberMap drLColTable = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanVerticalMemberMap drUColTable = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanHorizontalMemberMap drWallTable = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanHorizontalMemberMap drBraceTable = new AbsDrawPlanHorizontalMemberMap();

            Progress(1);
            
            // The calculation must run before the drawing steps and before CalculateBrace, because
            // those read the column and beam entries it adds to the tables.
            CalculateGirderPointsByNode(ref drBeamTable, ref drLColTable, ref drWallTable, ref drUColTable);
           
            // Progress values 1, 41, 61 and 80 mark the phases. The calculation steps add their
            // own increments between them.
            Progress(41);
            DrawGirderPoints(DrawArea, drBeamTable, drLColTable);

            Progress(61);
            DrawWallPoints(DrawArea, drWallTable, drUColTable);

            Progress(80);
            // Braces are joined to columns and beams already in the tables, so this has to follow
            // the girder and wall steps.
            CalculateBrace(ref drUColTable, ref drLColTable, ref drBeamTable, ref drBraceTable);
            DrawBraces(DrawArea, drBraceTable);
        }

        /// <summary>
        /// Same pipeline as the overload above, but it fills tables owned by the caller, so the
        /// caller can read the computed draw members afterwards.
        /// </summary>
        public void DrawFrameMember(VCadDrawTool DrawArea,
                             ref AbsDrawPlanHorizontalMemberMap drBeamTable,
                             ref AbsDrawPlanVerticalMemberMap drLColTable, ref AbsDrawPlanVerticalMemberMap drUColTable,
                             ref AbsDrawPlanHorizontalMemberMap drBraceTable, ref AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            #region --- checking validity ---
            int iFloorKey = this.iCurrentFloorID;
            Floor floor = null;
            
            if (DBManager.Instance.GetFloor(iFloorKey, ref floor) == false)
            {
                return;
            }
            #endregion --- checking validity ---

            Progress(1);

            CalculateGirderPointsByNode(ref drBeamTable, ref drLColTable, ref drWallTable, ref drUColTable);

            Progress(41);
            DrawGirderPoints(DrawArea, drBeamTable, drLColTable);

            Progress(61);
            DrawWallPoints(DrawArea, drWallTable, drUColTable);

            Progress(80);
            CalculateBrace(ref drUColTable, ref drLColTable, ref drBeamTable, ref drBraceTable);
            DrawBraces(DrawArea, drBraceTable);
        }

        public void DrawFloorLoadBoundary(VCadDrawTool DrawArea, T_FloorLoadBoundary_List floorLoadList)
        {
            double scale_from = myScale_Detail / myScale_Form;
            double scale_detail = myScale_Detail / myScale_Form;
        }


        /// <summary>
        /// 그리기용 절점에 연결된 구조 부재 튜플리스트를 작성하기 전에 
        /// 상층의 기둥 또는 벽체  상대 좌표를 배치  중, 우선 순위 배치
        /// </summary>
        /// <param name="drawRcBeamTable">보 그리기용 class 배열</param>
        /// <param name="drawColumnTable">기둥 그리기용 class 배열</param>
        /// <param name="drawRcWallTable">벽체 그리기용 class 배열</param>
        /// <param name="drawUpColumnTable">상부 기둥 그리기용 class 배열</param>
        public void CalculateGirderPointsByNode(ref AbsDrawPlanHorizontalMemberMap drawRcBeamTable,		// 보리스트
                                                ref AbsDrawPlanVerticalMemberMap drawColumnTable,		// 기둥리스트
                                                ref AbsDrawPlanHorizontalMemberMap drawRcWallTable,	// 벽리스트
                                                ref AbsDrawPlanVerticalMemberMap drawUpColumnTable)	// 상부기둥
        {
            // Computes draw data for beams, columns and walls, taking columns and walls from
            // either the current floor or its neighbour depending on the view direction. For
            // non-UP views it also works out visible and hidden lines node by node.
            Floor floor = null;
            Floor uFloor = null;

            int iFloorKey = iCurrentFloorID;	// 표시중인 층

            int iDelta = 1;
            // Floor keys skip 0, so from key 1 the neighbour is 1 − 2 = −1, and from key 5 it is
            // 4.
            if (iFloorKey == 1)
                iDelta = 2;						// 01층의 상부층은 02층

            // When the neighbouring key has no floor, the current key is reused and both floors
            // refer to the same data.
            int iUFloorKey = DBManager.Instance.ExistFloor(iFloorKey - iDelta) == true ? iFloorKey - iDelta : iFloorKey;	// 상부층

            bool bIsPlan4LowerView = myViewDirec == PlanViewDirection.UP ? true : false;

            DBManager.Instance.GetFloor(iFloorKey, ref floor);		// 도면항목의 층 Floor

            if (DBManager.Instance.ExistFloor(iUFloorKey) == true) DBManager.Instance.GetFloor(iUFloorKey, ref uFloor);  // 상부층 Floor
            // Beam draw data is always computed from both floors before any view-dependent swap
            // takes place.
            CalculateBeamElem(floor, uFloor, bIsPlan4LowerView, ref drawRcBeamTable, ref drawUpColumnTable, ref drawColumnTable);

            // 뷰가 *앞면뷰* or *뒷면뷰* 일 때는 floor 와 uFloor 를 맞바꾼다.
            if (bIsPlan4LowerView == false)
            {
                // For non-UP views, walls and columns come from the neighbouring floor, and
                // columns already gathered for the current floor are dropped.
                floor = uFloor;
                drawColumnTable.Clear();
            }
            CalculateWallandColumn(floor, bIsPlan4LowerView, ref drawRcWallTable, ref drawUpColumnTable);
            


            // 뷰가 *앞면뷰* or *뒷면뷰* 일 때 상부층에 존재하지 않는 S-Column은 모두 옅게 그린다
            // => if 해당층의 상부층 노드에 기둥이 존재하지 않으면, 옅게 그린다.
            if (bIsPlan4LowerView == true)
            {
                int NextFloor;
                // The next key skips 0 as well: from −1 it goes to 1, and from 3 to 4.
                if (iCurrentFloorID != -1)
                    NextFloor = iCurrentFloorID + 1;
                else
                    NextFloor = iCurrentFloorID + 2;
                if(DBManager.Instance.ExistFloor(NextFloor) == false )
                {
                    // 최상층
                    foreach(AbsDrawPlanVerticalMember drawEle in drawColumnTable.Values)
                    {
                        // A column with material type "S" is faded when the floor has no column
                        // recorded at that column's node.
                        if (drawEle.MaterialType.Equals("S") && floor.ExistNodeColumn(drawEle.AbstractEntity.NodeID) == false)
                        {
                            drawEle.ModifyAllDisplayOption(ViewEntityType.Faded);
                        }
                    }
                }
                else
                {
                    // The current floor is fetched again before the check, so the test runs
                    // against the displayed floor in this branch too.
                    DBManager.Instance.GetFloor(iCurrentFloorID, ref floor);
                    foreach (AbsDrawPlanVerticalMember drawEle in drawColumnTable.Values)
                    {
                        if(drawEle.MaterialType.Equals("S") && floor.ExistNodeColumn(drawEle.AbstractEntity.NodeID) == false)
                        {
                            drawEle.ModifyAllDisplayOption(ViewEntityType.Faded);
                        }
                    }
                }
            }


            if (bIsPlan4LowerView == false)
            {
                Floor loFloor = null;
                int loFloorKey;

                // floor was replaced by the neighbouring floor above, so the displayed floor is
                // loaded again here, and the neighbour goes into loFloor.
                loFloorKey = iCurrentFloorID;

                // Display 할 층
                DBManager.Instance.GetFloor(loFloorKey, ref floor);

                // 새그림 포함한 층(옅게그릴 층)
                loFloor = null;
                DBManager.Instance.GetFloor(iUFloorKey, ref loFloor);

                // Ten percent is spread over the nodes, with one extra slot so an empty node list
                // cannot divide by zero and the total stays under ten. For example, 4 nodes give
                // 2.0 per node, 8 in all.
                double nodeProgress = 10.0 / (floor.NodeKeys.Count + 1);
                foreach (int nodeKey in floor.NodeKeys)
                {
                    // Visible and hidden lines are resolved one node at a time against both
                    // floors, and the beam and wall tables are updated in place.
                    CalcVisibleHiddenLineUpwardByNode(nodeKey, floor, loFloor, ref drawRcBeamTable, ref drawRcWallTable);
                    this.ProgressAdd(nodeProgress);
                }
            }
        }

        /// <summary>
        /// 가새 버팀을 해서 상층의 기둥과 보에 가새 그림에 대한  Member 정보를 처리하는 최종 함수
        /// </summary>
        /// <param name="drawUpColumnTable">상층 기둥</param>
        /// <param name="drawLoColumnTable">하층 기둥</param>
        /// <param name="drawBeamTable">하층 보</param>
        /// <param name="drawBraceTable">가새 그리기용 배열</param>
        private void CalculateBrace(ref AbsDrawPlanVerticalMemberMap drawUpColumnTable, ref AbsDrawPlanVerticalMemberMap drawLoColumnTable, ref AbsDrawPlanHorizontalMemberMap drawBeamTable, ref AbsDrawPlanHorizontalMemberMap drawBraceTable)
        {
            // Joins braces to the column and beam draw members already computed, choosing the
            // floors and brace lists from the view direction, and fills drawBraceTable.
            Floor floor = null;
            Floor lowFloor = null;

            int iFloorKey = iCurrentFloorID;
            if (DBManager.Instance.GetFloor(iFloorKey, ref floor) == false)
            {
                return;
            }
            // UP counts as downward here, matching the lower-view test in
            // CalculateGirderPointsByNode.
            bool bIsDownward = myViewDirec == PlanViewDirection.UP ? true : false;

            int iDelta = 1;
            if (iFloorKey == 1)
                iDelta = 2;

            // Uses the same 0-skipping key rule as CalculateGirderPointsByNode, falling back to
            // the current key when no such floor exists.
            int iPrivousFloorKey = DBManager.Instance.ExistFloor(iFloorKey - iDelta) == true ? iFloorKey - iDelta : iFloorKey;	// 직하층

            // Only the non-downward path stops when that floor cannot be loaded. The downward path
            // carries on and passes lowFloor as it stands.
            if (DBManager.Instance.GetFloor(iPrivousFloorKey, ref lowFloor) == false && bIsDownward == false)
            {
                return;
            }

            if (bIsDownward == false)
            {
                // The non-downward path reads both floors' brace lists: vertical braces from
                // lowFloor and horizontal braces from the current floor.
                CalculateBrace_Upward(bIsDownward, lowFloor, lowFloor.BraceKeys, floor, floor.BraceKeys,
                                      ref drawUpColumnTable, ref drawLoColumnTable, ref drawBeamTable, ref drawBraceTable);
            }
            else
            {
                // The downward path reads only the current floor's braces and handles both
                // vertical and horizontal ones.
                CalculateBrace_Downward(bIsDownward, floor, lowFloor, floor.BraceKeys,
                                        ref drawUpColumnTable, ref drawLoColumnTable, ref drawBeamTable, ref drawBraceTable);

            }

        }

        /// <summary>
        /// 상부
        /// </summary>
        /// <param name="floor">상부층의 객체</param>
        /// <param name="lowFloor">하부층의 객체</param>
        private void CalculateBrace_Upward(bool isDownward,
                                           Floor lowFloor, T_Key_List lowBraceKeys,
                                           Floor floor, T_Key_List braceKeys, 
                                           ref AbsDrawPlanVerticalMemberMap drawUpColumnTable,
                                           ref AbsDrawPlanVerticalMemberMap drawLoColumnTable,
                                           ref AbsDrawPlanHorizontalMemberMap drawBeamTable,
                                           ref AbsDrawPlanHorizontalMemberMap drawBraceTable)
        {
            // Handles braces in two passes. Vertical braces from the lower list are joined to
            // upper columns when the RC-brace toggle is on, then horizontal braces from the
            // current list are joined to columns and beams.
            Brace brace = null;
            AbsDrawPlanHorizontalMember drawBrace;
            
            double nProgree = 80;
            // Ten percent is shared among the lower braces, starting from 80. For example, 4
            // braces give 2.5 each, shown as 82, 85, 87 and 90.
            double nTerm = lowBraceKeys.Count > 0 ? 10.0 / lowBraceKeys.Count : 10;
            // Lower Floor Brace Keys 처리 ( 증축부에 대한 Brace 처리 )
            if (ParaManager.Instance.ColumnCode.IsDisplayRcBracePlan) // Display Planview toggle for RC brace
            {
                // Lower Floor Brace 가져오기
                foreach (int braceKey in lowBraceKeys)
                {
                    // Both floor number and orientation are taken from the brace key and record,
                    // and only vertical braces are handled in this pass.
                    DBManager.Instance.GetBrace(braceKey, ref brace);

                    int iFloor = Const.GetFloorFromUniqueID(braceKey);

                    // Vertical & Horizontal 검토
                    bool bIsVertical = IsVerticalBrace(brace, iFloor);

                    if (bIsVertical)
                    {
                        // An existing draw brace is reused so that joins from an earlier pass
                        // build on the same object.
                        if (drawBraceTable.TryGetValue(braceKey, out drawBrace) == false)
                        {
                            drawBrace = MemberFactory.MakeDrawBrace(braceKey, brace, bIsVertical, isDownward);
                        }
                        // Draw Member & Joint/Beam End 조건 처리
                        if (drawBrace != null)
                        {
                            CalculateVerticalBrace_Downward(isDownward, floor, drawUpColumnTable, drawBrace);
                            // Progress moves forward only when a brace is newly added, so reused
                            // braces do not push it past its share.
                            if (drawBraceTable.Contains(braceKey) == false)
                            {
                                drawBraceTable.Add(braceKey, drawBrace);
                                nProgree += nTerm;
                                Progress((int)nProgree);
                            }
                        }
                    }
                }
            }
            // Whatever the first pass reached, progress is set back to 90 before the horizontal
            // pass shares the next five percent.
            Progress(90);
            // Brace & Joint/Beam End 연결
            nProgree = 90;
            nTerm = (braceKeys.Count > 0) ? 5.0 / braceKeys.Count : 5;
            foreach (int braceKey in braceKeys)
            {
                DBManager.Instance.GetBrace(braceKey, ref brace);

                int iFloor = Const.GetFloorFromUniqueID(braceKey);

                // Vertical & Horizontal 검토
                if (IsHorizontalBrace(brace))
                {
                    if (drawBraceTable.TryGetValue(braceKey, out drawBrace) == false)
                    {
                        // Horizontal braces are made with the two-argument factory call, without
                        // the vertical and direction flags.
                        drawBrace = MemberFactory.MakeDrawBrace(braceKey, brace);
                    }
                    // Draw Member & Joint/Beam End 조건 처리
                    CalculateHorizontalBrace_Downward(isDownward, floor, lowFloor,
                                                      drawUpColumnTable, drawLoColumnTable,
                                                      drawBeamTable, drawBrace);
                    // Unlike the first pass, progress advances for every horizontal brace, whether
                    // it was newly added or already present.
                    if (drawBraceTable.Contains(braceKey) == false)
                    {
                        drawBraceTable.Add(braceKey, drawBrace);
                    }
                    nProgree += nTerm;
                    Progress((int)nProgree);
                }
                else
                {
                    // 수직 브레이스
                    continue;
                }
            }
        }

        /// <summary>
        /// 하부
        /// </summary>
        /// <param name="floor">상부층의 객체</param>
        /// <param name="lowFloor">하부층의 객체</param>
        private void CalculateBrace_Downward(bool isDownward, Floor floor, Floor lowFloor, T_Key_List braceKeys, 
                                           ref AbsDrawPlanVerticalMemberMap drawUpColumnTable,
                                           ref AbsDrawPlanVerticalMemberMap drawLoColumnTable,
                                           ref AbsDrawPlanHorizontalMemberMap drawBeamTable,
                                           ref AbsDrawPlanHorizontalMemberMap drawBraceTable)
        {
            // Handles every brace of the current floor in one pass. Horizontal braces are always
            // joined and stored, while vertical braces are joined and stored only when the
            // RC-brace toggle is on.
            Brace brace = null;
            AbsDrawPlanHorizontalMember drawBrace;
            
            double nProgree = 80;
            // Fifteen percent is shared among the braces, starting from 80. For example, 6 braces
            // give 2.5 each and at most 95.
            double nTerm = braceKeys.Count > 0 ? 15.0 / braceKeys.Count : 15;
            bool displayRcBrace = ParaManager.Instance.ColumnCode.IsDisplayRcBracePlan;
            foreach (int braceKey in braceKeys)
            {               
                if (DBManager.Instance.GetBrace(braceKey, ref brace) == true)
                {
                    int iFloor = Const.GetFloorFromUniqueID(braceKey);
                    bool bIsVertical = IsVerticalBrace(brace, iFloor);
                    
                    // A draw brace is made even for a vertical brace that the toggle will keep out
                    // of the table.
                    if (drawBraceTable.TryGetValue(braceKey, out drawBrace) == false)
                    {
                        drawBrace = MemberFactory.MakeDrawBrace(braceKey, brace, bIsVertical, isDownward);
                    }
                    // Draw Member & Joint/Beam End 조건 처리
                    if (drawBrace != null)
                    {
                        if (!bIsVertical)
                        {
                            CalculateHorizontalBrace_Downward(isDownward, floor, lowFloor,
                                                              drawUpColumnTable, drawLoColumnTable,
                                                              drawBeamTable, drawBrace);
                        }
                        else if (displayRcBrace)
                        {
                            CalculateVerticalBrace_Downward(isDownward, floor, drawUpColumnTable, drawBrace);
                        }

                        if (drawBraceTable.Contains(braceKey) == false)
                        {
                            // Vertical braces are stored only with the RC-brace toggle on, and
                            // progress advances only for braces that are stored.
                            if (!bIsVertical || displayRcBrace/*rcBrace만 Plan에서 그리는 경우에만 체크한다.*/)
                            {
                                drawBraceTable.Add(braceKey, drawBrace);
                                nProgree += nTerm;
                                Progress((int)nProgree);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// svsp 일 경우 상부층의 기둥에 브레이스를 연결하는 처리 함수
        /// </summary>
        /// <param name="isDownward">하부측인지 유 / 무</param>
        /// <param name="floor">상부층</param>
        /// <param name="drawColumnTable">상부층의 기둥</param>
        /// <param name="drawBrace"></param>
        private static void CalculateVerticalBrace_Downward(bool isDownward, Floor floor, 
                                                    AbsDrawPlanVerticalMemberMap drawColumnTable, 
                                                    AbsDrawPlanHorizontalMember drawBrace)
        {
            // Joins a vertical brace to the column at its lower end.
            int columnKey = 0;

            AbsDrawPlanVerticalMember columnVM = null;
            int nodeKey = 0;
            // The end with the smaller Z is chosen, and equal Z values choose the right end.
            if (drawBrace.AbstractEntity.NodeLZ < drawBrace.AbstractEntity.NodeRZ)
            {
                nodeKey = drawBrace.AbstractEntity.NodeIDL;
            }
            else
                nodeKey = drawBrace.AbstractEntity.NodeIDR;

            // Nothing is joined unless the floor has a column at that node and the column has a
            // draw entry in the given table.
            if (floor.GetNodeColumn(nodeKey, out columnKey))
            {
                if (drawColumnTable.Contains(columnKey))
                {
                    columnVM = drawColumnTable[columnKey];
                    // Brace to Column
                    drawBrace.CalcInsideJointOneMember(floor, nodeKey, ref columnVM, true);
                }
            }
        }

        /// <summary>
        /// Joins each end of a horizontal brace to a column or to beams, looking at the current
        /// floor first and then at lowFloor.
        /// </summary>
        private static void CalculateHorizontalBrace_Downward(bool isDownward, Floor floor, Floor lowFloor, 
                                                      AbsDrawPlanVerticalMemberMap drawUpColumnTable,
                                                      AbsDrawPlanVerticalMemberMap drawLoColumnTable,
                                                      AbsDrawPlanHorizontalMemberMap drawBeamTable, 
                                                      AbsDrawPlanHorizontalMember drawBrace)
        {
            T_Key_List beamKeys;
            int columnKey = 0;
            int beamKey = 0;

            AbsDrawPlanVerticalMember drawColumnVM = null;
            AbsDrawPlanHorizontalMember drawBeamHM = null;

            int nodeKeyL = drawBrace.AbstractEntity.NodeIDL;
            int nodeKeyR = drawBrace.AbstractEntity.NodeIDR;

            // The brace symbol is set from the view direction before any join, whether or not a
            // column or beam is found.
            SetBraceSymbol(isDownward, drawBrace);
            #region --- left ---
            // The current floor's column at the left node takes priority, and is joined only when
            // it is in the upper column table.
            if (floor.GetNodeColumn(nodeKeyL, out columnKey))
            {
                if (drawUpColumnTable.Contains(columnKey))
                {
                    drawColumnVM = drawUpColumnTable[columnKey];
                    // Brace to Column
                    drawBrace.CalcInsideJointOneMember(floor, nodeKeyL, ref drawColumnVM, true);
                }
            }
            // 하층의 col keys check
            else if (lowFloor != null && lowFloor.GetNodeColumn(nodeKeyL, out columnKey) && drawLoColumnTable.Contains(columnKey))
            {
                // The lower floor's column is tried only when the current floor has no column at
                // the node.
                drawColumnVM = drawLoColumnTable[columnKey];
                // Brace to Column
                drawBrace.CalcInsideJointOneMember(lowFloor, nodeKeyL, ref drawColumnVM, true);
            }

            // Current-floor beams are joined whenever the column key found is not in the upper
            // table, even after a lower-floor column was joined. Each beam element is mapped to
            // its span key, because drawBeamTable is keyed by span.
            if (drawUpColumnTable.Contains(columnKey) == false && floor.NodeBemEles.Contains(nodeKeyL))
            {
                beamKeys = floor.NodeBemEles[nodeKeyL];
                foreach (int BeamElement in beamKeys)
                {
                    if (floor.BemEleBemSpanMap.Contains(BeamElement))
                    {
                        beamKey = floor.BemEleBemSpanMap[BeamElement];
                        if (drawBeamTable.TryGetValue(beamKey, out drawBeamHM))
                        {
                            // Brace to Beam
                            drawBrace.CalcInsideJoint(floor, beamKeys, nodeKeyL, isDownward, ref drawBeamHM);
                        }
                    }
                }
            }
            else if (drawLoColumnTable.Contains(columnKey) == false && lowFloor.NodeBemEles.Contains(nodeKeyL))
            {
                // Lower-floor beams are used when the current floor's beams were not tried and the
                // column key is also missing from the lower table.
                beamKeys = lowFloor.NodeBemEles[nodeKeyL];
                foreach (int BeamElement in beamKeys)
                {
                    if (lowFloor.BemEleBemSpanMap.Contains(BeamElement))
                    {
                        beamKey = lowFloor.BemEleBemSpanMap[BeamElement];
                        if (drawBeamTable.TryGetValue(beamKey, out drawBeamHM))
                        {
                            // Brace to Beam
                            drawBrace.CalcInsideJoint(lowFloor, beamKeys, nodeKeyL, isDownward, ref drawBeamHM);
                        }
                    }
                }
            }
            #endregion --- left ---
            columnKey = 0;
            #region --- right ---
            // The right end goes through the same column-then-beam sequence as the left end, with
            // the current floor taking priority.
            if (floor.GetNodeColumn(nodeKeyR, out columnKey))
            {
                if (drawUpColumnTable.Contains(columnKey))
                {
                    drawColumnVM = drawUpColumnTable[columnKey];

                    // Brace to Column
                    drawBrace.CalcInsideJointOneMember(floor, nodeKeyR, ref drawColumnVM, true);
                }
            }
            // 하층의 col keys check
            else if (lowFloor != null && lowFloor.GetNodeColumn(nodeKeyR, out columnKey) && drawLoColumnTable.Contains(columnKey))
            {
                drawColumnVM = drawLoColumnTable[columnKey];

                // Brace to Column
                drawBrace.CalcInsideJointOneMember(lowFloor, nodeKeyR, ref drawColumnVM, true);
            }

            // Same beam rule as the left end, applied to nodeKeyR.
            if (drawUpColumnTable.Contains(columnKey) == false && floor.NodeBemEles.Contains(nodeKeyR))
            {
                beamKeys = floor.NodeBemEles[nodeKeyR];
                foreach (int BeamElement in beamKeys)
                {
                    if (floor.BemEleBemSpanMap.Contains(BeamElement))
                    {
                        beamKey = floor.BemEleBemSpanMap[BeamElement];
                        if (drawBeamTable.TryGetValue(beamKey, out drawBeamHM))
                        {
                            // Brace to Beam
                            drawBrace.CalcInsideJoint(floor, beamKeys, nodeKeyR, isDownward, ref drawBeamHM);
                        }
                    }
                }
            }
            else if (drawLoColumnTable.Contains(columnKey) == false && lowFloor.NodeBemEles.Contains(nodeKeyR))
            {
                beamKeys = lowFloor.NodeBemEles[nodeKeyR];
                foreach (int BeamElement in beamKeys)
                {
                    if (lowFloor.BemEleBemSpanMap.Contains(BeamElement))
                    {
                        beamKey = lowFloor.BemEleBemSpanMap[BeamElement];
                        if (drawBeamTable.TryGetValue(beamKey, out drawBeamHM))
                        {
                            // Brace to Beam
                            drawBrace.CalcInsideJoint(lowFloor, beamKeys, nodeKeyR, isDownward, ref drawBeamHM);
                        }
                    }
                }
            }
            #endregion --- right ---
        }

        #region --- utility ---
        /// <summary>
        /// A brace counts as horizontal only when GMU2D.IsZero accepts the difference between its
        /// two end heights. Every other brace returns false.
        /// </summary>
        private static bool IsHorizontalBrace(Brace brace)
        {
            if (GMU2D.IsZero(brace.NodeLZ - brace.NodeRZ))
            {
                return true;
            }
            Axis axis = null;
            DBManager.Instance.GetAxis(brace.AxisID, ref axis);
            return false;
        }
        #endregion
    }
}
