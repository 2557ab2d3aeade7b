/*
 * Draws member name labels on a plan view into a VCadDrawTool, and controls which label layers are
 * shown. Each of the four Draw*Text methods walks a member table and finds the key of the member
 * to label. It registers a layer and the AxisText1 plan text style, then wraps the label in a
 * group keyed by that member and a member-kind property block. Every Begin call is matched by its
 * End call inside the same loop pass. All labels share one transform built from the frame origin,
 * the detail-to-form scale ratio and the insert offset. The static DiplayOption_Text method
 * freezes or thaws the axis and label layers by layer-name suffix, according to the current
 * DisplaySwitch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using MiviTro.Geometry;
using VDraw=VDrawI5;


namespace NORBEVIA.Display
{
    public partial class PlanDrawFrame
    {
		#region 개별 멤버 그리기 그림1
        /// <summary>
        /// Labels beam spans. A table entry may stand for an element beam, which is first mapped to
        /// its span, so several entries can lead to the same span.
        /// </summary>
        private void DrawBeamSpanText(VCadDrawTool DrawArea, AbsDrawPlanHorizontalMemberMap drBeamTable)
        {
            LineLayerStyle tempHZLineLayerStyle;
            TextLayerStyle planTextLayerStyle;
            TextStyle planTextStyle = ParaManager.Instance.TextStyle_Plan[(int)XLayerTextKind.AxisText1];

            // The current floor is loaded once before the loop, so element beams on this floor can
            // be mapped through its BemEleBemSpanMap without another lookup.
            int nCurFloor = iCurrentFloorID;
            Floor curFloor = null;
            DBManager.Instance.GetFloor(nCurFloor, ref curFloor);

            double[] orgCoordinate = { this.myX0, this.myY0 };
            // The scale is the same ratio on both axes. For example, myScale_Detail 100 over
            // myScale_Form 50 gives 2 for X and Y.
            double[] scale = { this.myScale_Detail / this.myScale_Form, this.myScale_Detail / this.myScale_Form };
            double[] offsetCoordinate = { myX_Insert + x_Dist, myY_Insert + y_Dist };

            // The four points are reused for every entry. CalcMemberPointsForDrawText refills them
            // before each label is drawn.
            Point2D[] compPoints = new Point2D[4];
            BemSpan memb = null;

            int nBemSpanID = 0;

            IDictionaryEnumerator enumer = (IDictionaryEnumerator)drBeamTable.GetEnumerator();
            while (enumer.MoveNext())
            {
                // The dictionary key is the view entry ID, which can differ from the member key
                // held in the value.
                int newViewLID = (int)enumer.Key;
                AbsDrawPlanHorizontalMember absPlanHorizontalMemb = (AbsDrawPlanHorizontalMember)enumer.Value;

                // Element-beam keys are mapped to their span ID through the map of the floor
                // decoded from the key. When that floor is not the current one, that floor is
                // loaded first. Any other key is used directly as the span ID.
                if (Const.IsEleBem(absPlanHorizontalMemb.MemberKey))
                {
                    int nEleBemFloor = Const.GetFloorFromUniqueID(absPlanHorizontalMemb.MemberKey);

                    if (nEleBemFloor != nCurFloor)
                    {
                        Floor elebemFloor = null;
                        if (DBManager.Instance.GetFloor(nEleBemFloor, ref elebemFloor))
                            nBemSpanID = ((Dictionary<int, int>)elebemFloor.BemEleBemSpanMap)[absPlanHorizontalMemb.MemberKey];
                    }
                    else
                    {
                        int orgMemberKey = absPlanHorizontalMemb.MemberKey;
                        nBemSpanID = ((Dictionary<int, int>)curFloor.BemEleBemSpanMap)[orgMemberKey];
                    }
                }
                else
                    nBemSpanID = absPlanHorizontalMemb.MemberKey;

                HzEntity membEntity = absPlanHorizontalMemb.AbstractEntity;

                //layer style
                if (GetLayerStyleByKind(membEntity.Kind, out tempHZLineLayerStyle, out planTextLayerStyle))
                {
                    // The layer and text style are registered for every entry that has a layer
                    // style, even when the entity-number check below skips the label.
                    DrawArea.AddLayer(planTextLayerStyle.Name, planTextLayerStyle.Color);
                    double height = this.TranslateSize(planTextStyle.Height);
                    DrawArea.AddTextStyle(planTextStyle.Name, planTextStyle.Font, height, planTextStyle.Underline, planTextStyle.Bold, planTextStyle.Italic);

                    //그룹핑
                    DrawArea.BeginGroup(nBemSpanID);

                    // A span is labelled only from entries whose view key has the same entity
                    // number as the span ID. Other entries that lead to the same span still open
                    // and close an empty group, so the span's name is not repeated.
                    if (Const.GetEntityNumFromUniqueID(nBemSpanID) == Const.GetEntityNumFromUniqueID(newViewLID))
                    {
                        // Fills compPoints from the beam table for this span. DrawText uses these
                        // points to place the label.
                        CalcMemberPointsForDrawText(nBemSpanID, drBeamTable, ref compPoints);

                      var membtype  =  GetMemberKind(nBemSpanID);
                         // The member-kind property block must enclose DrawText so that the text
                         // entity is tagged with the kind. The block is closed before the group
                         // ends.
                         DrawArea.BeginXProp_MembKind(membtype);

                        DBManager.Instance.GetBemSpan(nBemSpanID, ref memb);
                        
                        string name = GetBeamName(memb, _isCadDrawing);

                        // The size factor is 1/UnitLengthFactor passed through TranslateSize. For
                        // example, a factor of 1000 passes TranslateSize(0.001).
                        absPlanHorizontalMemb.DrawText(name, _isCadDrawing, DrawArea, compPoints, orgCoordinate, scale,
                            offsetCoordinate, TranslateSize((1 / ParaManager.Instance.UnitLengthFactor)),
                            planTextStyle, planTextLayerStyle);
                      
                         DrawArea.EndXProp_MembKind(membtype);
                    }

                    //그룹핑
                    DrawArea.EndGroup();


                }
            }


        }
        /// <summary>
        /// Labels columns in two passes. The first pass labels every upper column of this floor.
        /// The second labels lower columns only when the next floor ID has no column at the same
        /// top node.
        /// </summary>
        private void DrawColText(VCadDrawTool DrawArea, AbsDrawPlanVerticalMemberMap drLColTable, AbsDrawPlanVerticalMemberMap drUColTable)
        {
            LineLayerStyle tempVColLayerDataItem;
            TextLayerStyle planTextLayerStyle;
            TextStyle planTextStyle = ParaManager.Instance.TextStyle_Plan[(int)XLayerTextKind.AxisText1];

            double[] orgCoordinate = { this.myX0, this.myY0 };
            double[] scale = { this.myScale_Detail / this.myScale_Form, this.myScale_Detail / this.myScale_Form };
            double[] offsetCoordinate = { myX_Insert + x_Dist, myY_Insert + y_Dist };

            Column memb = null;

            //이번층 글

            IDictionaryEnumerator enumer = (IDictionaryEnumerator)drUColTable.GetEnumerator();
            while (enumer.MoveNext())
            {
                AbsDrawPlanVerticalMember absPlanUpperVerticalMemb = (AbsDrawPlanVerticalMember)enumer.Value;

                //layer style
                if (GetLayerStyleByKind(absPlanUpperVerticalMemb.AbstractEntity.Kind, out tempVColLayerDataItem, out planTextLayerStyle))
                {
                    // Column labels go on the line layer, with its line type, colour and weight.
                    // Beam, wall and brace labels use the text layer style's name and colour
                    // instead.
                    DrawArea.AddLayer(tempVColLayerDataItem.Name, tempVColLayerDataItem.LineType_Visable, tempVColLayerDataItem.LineColor, tempVColLayerDataItem.LineWeight);
                    double height = this.TranslateSize(planTextStyle.Height);
                    DrawArea.AddTextStyle(planTextStyle.Name, planTextStyle.Font, height, planTextStyle.Underline, planTextStyle.Bold, planTextStyle.Italic);

                    DrawArea.BeginGroup(absPlanUpperVerticalMemb.MemberKey);
                    var type = GetMemberKind(absPlanUpperVerticalMemb.MemberKey);
                    DrawArea.BeginXProp_MembKind(type);

                    DBManager.Instance.GetColumn(absPlanUpperVerticalMemb.MemberKey, ref memb);
                    
                    string name = GetColumnName(memb, _isCadDrawing);

                    // Column text uses TranslateSize(1) as its size factor, not the unit-length
                    // factor that the horizontal members use.
                    absPlanUpperVerticalMemb.DrawText(name, _isCadDrawing, DrawArea, orgCoordinate, scale, offsetCoordinate, TranslateSize((1)),
                            planTextStyle, planTextLayerStyle);


                         DrawArea.EndXProp_MembKind(type);

                    DrawArea.EndGroup();

                }
            } //while (enumer.MoveNext())

            //현재층 + 한층아래 글

            int nCurFloor = 0, nBelowFloor = 0;
            Floor belowFloor = null;
            
            enumer = (IDictionaryEnumerator)drLColTable.GetEnumerator();
            while (enumer.MoveNext())
            {

                AbsDrawPlanVerticalMember absPlanLowerVerticalMemb = (AbsDrawPlanVerticalMember)enumer.Value;
                nCurFloor = Const.GetFloorFromUniqueID(absPlanLowerVerticalMemb.MemberKey);
                // The floor checked is nCurFloor+1, and ID 0 is skipped. For example, floor -1
                // gives 0, so floor 1 is checked instead; floor 3 gives 4.
                nBelowFloor = (nCurFloor + 1) == 0 ? nCurFloor + 2 : nCurFloor + 1;
                // If floor nBelowFloor cannot be loaded, no label is drawn for this lower column.
                if (DBManager.Instance.GetFloor(nBelowFloor, ref belowFloor))
                {
                    // The label is drawn only when that floor has no column at this column's top
                    // node.
                    if (belowFloor.ExistNodeColumn(absPlanLowerVerticalMemb.AbstractEntity.TopNodeID) == false)
                    {
                        //layer style
                        if (GetLayerStyleByKind(absPlanLowerVerticalMemb.AbstractEntity.Kind, out tempVColLayerDataItem, out planTextLayerStyle))
                        {
                            DrawArea.AddLayer(tempVColLayerDataItem.Name, tempVColLayerDataItem.LineType_Visable, tempVColLayerDataItem.LineColor, tempVColLayerDataItem.LineWeight);
                            double height = this.TranslateSize(planTextStyle.Height);
                            DrawArea.AddTextStyle(planTextStyle.Name, planTextStyle.Font, height, planTextStyle.Underline, planTextStyle.Bold, planTextStyle.Italic);

                            DrawArea.BeginGroup(absPlanLowerVerticalMemb.MemberKey);

                            var type = GetMemberKind(absPlanLowerVerticalMemb.MemberKey);
                            DrawArea.BeginXProp_MembKind(type);
                            DBManager.Instance.GetColumn(absPlanLowerVerticalMemb.MemberKey, ref memb);
                            string name = GetColumnName(memb, _isCadDrawing);

                            absPlanLowerVerticalMemb.DrawText(name, _isCadDrawing, DrawArea, orgCoordinate, scale, offsetCoordinate, TranslateSize((1)),
                                    planTextStyle, planTextLayerStyle);
    DrawArea.EndXProp_MembKind(type);

                            DrawArea.EndGroup();

                        }

                    }
                }
            } //while (enumer.MoveNext())

        }
        /// <summary>
        /// Labels walls. Several view entries can belong to one wall, so each wall is labelled
        /// once, and entries already covered are tracked in myViewKeyList.
        /// </summary>
        private void DrawWallText(VCadDrawTool DrawArea, AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            double[] orgCoordinate = { this.myX0, this.myY0 };
            double[] scale = { this.myScale_Detail / this.myScale_Form, this.myScale_Detail / this.myScale_Form };
            double[] offsetCoordinate = { myX_Insert + x_Dist, myY_Insert + y_Dist };

            Point2D[] compPoints = new Point2D[4];
            Wall memb = null;
            LineLayerStyle tempLayerDataItem;
            TextLayerStyle planTextLayerStyle;


            // The text style is registered once before the loop because every wall label shares
            // it.
            TextStyle planTextStyle = ParaManager.Instance.TextStyle_Plan[(int)XLayerTextKind.AxisText1];
            double height = this.TranslateSize(planTextStyle.Height);
            DrawArea.AddTextStyle(planTextStyle.Name, planTextStyle.Font, height, planTextStyle.Underline, planTextStyle.Bold, planTextStyle.Italic);

            T_Key_List myViewKeyList = new T_Key_List();
            
            IDictionaryEnumerator enumer = (IDictionaryEnumerator)drWallTable.GetEnumerator();
            while (enumer.MoveNext())
            {
                int newViewLID = (int)enumer.Key;

                AbsDrawPlanHorizontalMember absPlanHorizontalMemb = (AbsDrawPlanHorizontalMember)enumer.Value;

                int nWallKey;
                // A WallEle entity carries the key of its owning wall. Any other entity's own
                // member key is treated as the wall key.
                WallEle tempWallEle = absPlanHorizontalMemb.AbstractEntity as WallEle;
                if (tempWallEle != null)
                {
                    nWallKey = tempWallEle.WallKey;
                }
                else
                {
                    nWallKey = absPlanHorizontalMemb.MemberKey;
                }

                HzEntity membEntity = absPlanHorizontalMemb.AbstractEntity;

                if (GetLayerStyleByKind(membEntity.Kind, out tempLayerDataItem, out planTextLayerStyle))
                {
                    // The group opens for every entry that has a layer style. It stays empty for
                    // entries already covered by an earlier label.
                    DrawArea.BeginGroup(nWallKey);

                    if (myViewKeyList.Contains(newViewLID) == false)
                    {
                        DrawArea.AddLayer(planTextLayerStyle.Name, planTextLayerStyle.Color);

                        // CalcWallPointsForDrawText fills the label points and receives
                        // myViewKeyList by reference. It is the only code in this method that can
                        // add keys, so view entries it records are skipped when the loop reaches
                        // them.
                        CalcWallPointsForDrawText(nWallKey, drWallTable, ref compPoints, ref myViewKeyList);

                        var type = GetMemberKind(nWallKey);
                        DrawArea.BeginXProp_MembKind(type);

                        // MemberKey is swapped to the wall key for the name lookup and DrawText.
                        // Afterwards it is set to the entry's view key. If DrawText throws, the
                        // wall key is left in place.
                        absPlanHorizontalMemb.MemberKey = nWallKey;
                        DBManager.Instance.GetWall(nWallKey, ref memb);
                        string BIM = GetWallName(memb, _isCadDrawing);

                        absPlanHorizontalMemb.DrawText(BIM, _isCadDrawing,  DrawArea, compPoints, orgCoordinate, scale,
                                                         offsetCoordinate, TranslateSize(1 / ParaManager.Instance.UnitLengthFactor),
                                                         planTextStyle, planTextLayerStyle);

                        absPlanHorizontalMemb.MemberKey = newViewLID;

                         DrawArea.EndXProp_MembKind(type);
                    }

                    DrawArea.EndGroup();

                }
            }


        }
        /// <summary>
        /// Labels braces, one label per entry that has a layer style. It uses the DrawText overload
        /// that takes no computed points.
        /// </summary>
        private void DrawBraceText(VCadDrawTool DrawArea, AbsDrawPlanHorizontalMemberMap drBraceTable)
        {
            TextStyle planTextStyle = ParaManager.Instance.TextStyle_Plan[(int)XLayerTextKind.AxisText1];
            double height = this.TranslateSize(planTextStyle.Height);
            DrawArea.AddTextStyle(planTextStyle.Name, planTextStyle.Font, height, planTextStyle.Underline, planTextStyle.Bold, planTextStyle.Italic);

            LineLayerStyle tempHZLineLayerStyle;
            TextLayerStyle planTextLayerStyle;

            double[] orgCoordinate = { this.myX0, this.myY0 };
            double[] scale = { this.myScale_Detail / this.myScale_Form, this.myScale_Detail / this.myScale_Form };
            double[] offsetCoordinate = { myX_Insert + x_Dist, myY_Insert + y_Dist };

            Brace memb = null;


            IDictionaryEnumerator enumer = (IDictionaryEnumerator)drBraceTable.GetEnumerator();
            while (enumer.MoveNext())
            {
                AbsDrawPlanHorizontalMember absPlanHorizontalMemb = (AbsDrawPlanHorizontalMember)enumer.Value;

                HzEntity membEntity = absPlanHorizontalMemb.AbstractEntity;

                //layer style
                if (GetLayerStyleByKind(membEntity.Kind, out tempHZLineLayerStyle, out planTextLayerStyle))
                {
                    int nMemberKey = absPlanHorizontalMemb.MemberKey;


                    //그룹핑
                    DrawArea.BeginGroup(nMemberKey);
                    // Unlike the beam method, the layer is added after the group has opened.
                    DrawArea.AddLayer(planTextLayerStyle.Name, planTextLayerStyle.Color);

                    var type = GetMemberKind(nMemberKey);
                    DrawArea.BeginXProp_MembKind(type);
                    DBManager.Instance.GetBrace(nMemberKey, ref memb);
                    string BIM = GetBraceName(memb, _isCadDrawing);

                    absPlanHorizontalMemb.DrawText(BIM, _isCadDrawing,  DrawArea, orgCoordinate, scale, offsetCoordinate,
                        TranslateSize(1 / ParaManager.Instance.UnitLengthFactor),
                        planTextStyle, planTextLayerStyle);

                      DrawArea.EndXProp_MembKind(type);

                    //그룹핑
                    DrawArea.EndGroup();


                }
            }


        }


        private static PlanDrawFrame instance = null;
        #endregion


        //PlanOption에 따른 Layer의 Freeze처리 - LayerKey권한
        public static void DiplayOption_Text(VCadDrawTool DrawArea)
        {
            // All display state comes from the ParaManager singleton, so this method needs no
            // frame instance.
            DisplaySwitch displaySwitch = ParaManager.Instance.DisplaySwitch;
            T_LineLayerStyle_Map LineLayerNameTable = ParaManager.Instance.LineLayerStyle_Plan;

            //축선
            LineLayerStyle vlayer = null;

            vlayer = LineLayerNameTable[(int)XLayerKind.GRID];
            // Axis layers are named after the line-layer style plus "_preAXIS" and are frozen when
            // the Axis switch is off. FindName returns null for a layer that is not in the
            // document, and such a layer is skipped.
            VDraw.vdLayer curLayer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(vlayer.Name + "_preAXIS");
            if (curLayer != null)
                curLayer.Frozen = !displaySwitch.Axis;

            vlayer = LineLayerNameTable[(int)XLayerKind.GRID_USER];
            curLayer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(vlayer.Name + "_preAXIS");
            if (curLayer != null)
                curLayer.Frozen = !displaySwitch.Axis;

            vlayer = LineLayerNameTable[(int)XLayerKind.GRID_USER_DIAL];
            curLayer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(vlayer.Name + "_preAXIS");
            if (curLayer != null)
                curLayer.Frozen = !displaySwitch.Axis;


            // The grid text layer follows the same Axis switch as the grid lines.
            TextLayerStyle planTextLayerStyle = ParaManager.Instance.TextLayerStyle_Plan[(int)XLayerTextKind.GRID_TEXT];
            curLayer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(planTextLayerStyle.Name + "_preAXIS");
            if (curLayer != null)
                curLayer.Frozen = !displaySwitch.Axis;

            //Beam
            string membNameForDisp = "BEMSPAN";
            // Each member kind passes its base layer name. LayerFrozenByDisplay adds the suffixes
            // to it.
            LayerFrozenByDisplay(DrawArea, displaySwitch.BeamGroupName, displaySwitch.BeamNum, membNameForDisp);

            //COLUMN
            membNameForDisp = "COLUMN";
            LayerFrozenByDisplay(DrawArea, displaySwitch.ColumnGroupName, displaySwitch.ColumnNum, membNameForDisp);

            // Brace
            membNameForDisp = "BRACE";
            LayerFrozenByDisplay(DrawArea, displaySwitch.BraceGroupName, displaySwitch.BraceNum, membNameForDisp);

            //WALL
            membNameForDisp = "WALL";
            LayerFrozenByDisplay(DrawArea, displaySwitch.WallGroupName, displaySwitch.WallNum, membNameForDisp);

            //FOOTING
            membNameForDisp = "ISOFOOTING";
            LayerFrozenByDisplay(DrawArea, displaySwitch.FootingGroupName, displaySwitch.FootingNum, membNameForDisp);

        }
        /// <summary>
        /// Each member kind has up to three label layers: memb+"_pGN" shows group and number, "_pG"
        /// shows group only and "_pN" shows number only. Any of them may be missing.
        /// </summary>
        private static void LayerFrozenByDisplay(VCadDrawTool DrawArea, bool showGroup, bool showNum, string memb)
        {
            VDraw.vdLayer curLayerBothToGroup = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pGN");
            VDraw.vdLayer curLayerGroup = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pG");
            VDraw.vdLayer curLayerNum = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(memb + "_pN");
            // All three layers are frozen first, so that with both switches off nothing stays
            // visible.
            if (curLayerBothToGroup != null)
                curLayerBothToGroup.Frozen = true;
            if (curLayerGroup != null)
                curLayerGroup.Frozen = true;
            if (curLayerNum != null)
                curLayerNum.Frozen = true;

            // At most one layer is thawed. For example, "COLUMN" with showGroup true and showNum
            // false thaws only COLUMN_pG, while both switches true thaw only COLUMN_pGN.
            if (showGroup == true && showNum == true)
            {
                if (curLayerBothToGroup != null)
                    curLayerBothToGroup.Frozen = false;
            }
            else if (showGroup == true)
            {
                if (curLayerGroup != null)
                    curLayerGroup.Frozen = false;
            }
            else if (showNum == true)
            {
                if (curLayerNum != null)
                    curLayerNum.Frozen = false;
            }
        }

        #region 이름규칙

        /// <summary>
        /// In CAD drawing mode the column's name is taken from the column that ReferenceMembKey
        /// points to. Otherwise the column's own name is used. memb must not be null in either
        /// branch.
        /// </summary>
        private string GetColumnName(Column memb, bool isCadDrawing)
        {
            string name = string.Empty;
            if (isCadDrawing)
            {
                    Column origColumn = null;
                    // If GetColumn finds no column, origColumn stays null and reading its Name
                    // throws.
                    DBManager.Instance.GetColumn(memb.ReferenceMembKey, ref origColumn);

                    name = origColumn.Name;

            }
            else
            {
                name = memb.Name;
            }
            return name;
        }

        /// <summary>
        /// Same rule for beam spans: CAD drawing mode reads the name of the span that
        /// ReferenceMembKey points to.
        /// </summary>
        private string GetBeamName(BemSpan memb, bool isCadDrawing)
        {
            string name = string.Empty;
            if (isCadDrawing)
            {
                    BemSpan origBeam = null;
                    
                    DBManager.Instance.GetBemSpan(memb.ReferenceMembKey, ref origBeam);

                    name = origBeam.Name;

            }
            else
            {
                name = memb.Name;
                   
            }
            return name;
        }

        /// <summary>
        /// Same rule for braces, using the brace that ReferenceMembKey points to.
        /// </summary>
        private string GetBraceName(Brace memb, bool isCadDrawing)
        {
            string name = string.Empty;
            if (isCadDrawing)
            {
                    Brace origMemb = null;
                    DBManager.Instance.GetBrace(memb.ReferenceMembKey, ref origMemb);

                    name = origMemb.Name;

            }
            else
            {
                name = memb.Name;

            }
            return name;
        }

        /// <summary>
        /// Same rule for walls, using the wall that ReferenceMembKey points to.
        /// </summary>
        private string GetWallName(Wall memb, bool isCadDrawing)
        {
            string name = string.Empty;
            if (isCadDrawing)
            {
                    Wall origMemb = null;
                    DBManager.Instance.GetWall(memb.ReferenceMembKey, ref origMemb);
                    name = origMemb.Name;
            }
            else
            {
                name = memb.Name;
            }
            return name;
        }

        protected enum HzEntityKindForDrawing
        {
            AXIS,
            BEMELE, 
            BEMSPAN,
            WALL,
            BRACE,
            COLUMN,
            ISOFOOTING,
        }

        #endregion


		/// <summary>
		/// These slab-zone switches are static, so every PlanDrawFrame shares them. They all
		/// default to true.
		/// </summary>
		private static bool _showSlabZoneHatch = true;
		private static bool _showSlabZoneRebarInfo = true;

		private static bool _showSlabZoneTopMain = true;
		private static bool _showSlabZoneBotMain = true;
		private static bool _showSlabZoneTopSub = true;
		private static bool _showSlabZoneBotSub = true;
	}
}
