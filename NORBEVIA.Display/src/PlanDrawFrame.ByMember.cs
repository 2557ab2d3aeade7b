/*
 * Draws plan-view members one at a time into a VCadDrawTool: beams and girders with the columns
 * under them, wall elements with columns, braces, and, through DrawPlanText, the labels of one
 * member kind. Each drawing method builds the same insert, scale and origin arrays from the
 * frame's position and scale fields. It then walks the given key list and, for each key found in a
 * member table, registers a layer and text style, opens a group, calls the member's Draw and
 * DrawText, and closes the group. Layer styles come from GetLayerStyleByKind and the kind tag from
 * GetMemberKind. Every BeginGroup is paired with EndGroup and every BeginXProp_MembKind with
 * EndXProp_MembKind using the same string, and these pairs must stay balanced.
 */
using System;
using System.Windows.Forms;
namespace NORBEVIA.Display
{
	public partial class PlanDrawFrame
	{
		private const VDrawI5.VdConstFill BeamHatchFillMode = (VDrawI5.VdConstFill)11;
		/// <summary>
		/// Draws the horizontal members of membKeyList found in drBeamTable, in key-list order, and
		/// then, in the downward view only, the columns found in drColumnTable. Keys found in
		/// neither table are skipped. Seen from below, girders and beams get a layer with the
		/// hidden line type; every other case gets the visible one. If any beam's kind has no layer
		/// style, the method returns at once, so later beams and all columns are left undrawn.
		/// </summary>
		private void DrawGirderPoints_ByMember(DrawLib.VCadDrawTool DrawArea, DBMS.AppDB.DataClass.Types.T_Key_List membKeyList, AbsDrawPlanHorizontalMemberMap drBeamTable, AbsDrawPlanVerticalMemberMap drColumnTable)
		{
			DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle;
			DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle;
			// One plan text style entry serves for all beam and column labels in this method.
			DBMS.AppDB.DataClass.Settings.TextStyle textStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Plan[17];
			bool isViewDown = this.myViewDirec == DBMS.AppDB.DataClass.Parameters.Enums.PlanViewDirection.DOWN;
			int currentFloorId = this.iCurrentFloorID;
			DBMS.AppDB.DataClass.Model.Floor floor = null;
			// The floor is read later for the element-to-span map of element beams and for the
			// column top-node test.
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(currentFloorId, ref floor);
			double[] insert = new double[]
			{
				this.myX0,
				this.myY0
			};
			// Both axes use the same ratio of detail scale to form scale; for example, a detail
			// scale of 50 on a form scale of 100 gives 0.5 in x and y.
			double[] scale = new double[]
			{
				this.myScale_Detail / this.myScale_Form,
				this.myScale_Detail / this.myScale_Form
			};
			// The origin is the insert point shifted by x_Dist and y_Dist, both of which
			// DrawPlanText can reset to zero.
			double[] origin = new double[]
			{
				this.myX_Insert + this.x_Dist,
				this.myY_Insert + this.y_Dist
			};
			// This array is reused across members and refilled each time with the current layer's
			// visible and hidden line types, in that order.
			short[] lintTypes = new short[2];
			double[] lineScale = new double[]
			{
				this._lnTypeScale,
				this._lnTypeScale
			};
			NORBEVIA.MathLib.Point2D[] textPnt = new NORBEVIA.MathLib.Point2D[4];
			DBMS.AppDB.DataClass.Model.BemSpan span = null;
			// Each drawn beam advances progress by this step. The +1 avoids a division by zero on
			// an empty table and keeps the total below 18; for example, 5 beams give 3.0 each, 15
			// in all.
			double progressStep = 18.0 / (double)(drBeamTable.Count + 1);
			foreach (int memKey in membKeyList)
			{
				if (drBeamTable.Contains(memKey))
				{
					AbsDrawPlanHorizontalMember absDrawPlanHorizontalMember = drBeamTable[memKey];
					DBMS.AppDB.DataClass.Model.HzEntity abstractEntity = absDrawPlanHorizontalMember.AbstractEntity;
					if (!PlanDrawFrame.GetLayerStyleByKind(abstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
					{
						return;
					}
					if ((DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(abstractEntity.Kind) || DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsBeam(abstractEntity.Kind)) && isViewDown)
					{
						DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Invisable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					}
					else
					{
						DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					}
					double textHeight = this.TranslateSize(textStyle.Height);
					DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, textHeight, textStyle.Underline, textStyle.Bold, textStyle.Italic);
					lintTypes[0] = lineLayerStyle.LineType_Visable;
					lintTypes[1] = lineLayerStyle.LineType_Invisable;
					// Element beams are grouped under their span key from the floor's
					// element-to-span map, so all elements of one span share a group key; other
					// members use their own key.
					int groupKey = DBMS.AppDB.DataClass.Const.IsEleBem(absDrawPlanHorizontalMember.MemberKey) ? floor.BemEleBemSpanMap[absDrawPlanHorizontalMember.MemberKey] : absDrawPlanHorizontalMember.MemberKey;
					DrawArea.BeginGroup(groupKey);
					absDrawPlanHorizontalMember.Draw(DrawArea, insert, scale, origin, isViewDown, lintTypes, lineScale);
					// The label is drawn only when memKey and the group key have the same entity
					// number, so a span with several elements gets one label, not one per element.
					if (DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(groupKey) == DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(memKey))
					{
						// textPnt is filled by ref with the four label anchor points for the whole
						// group, worked out from the members in drBeamTable.
						this.CalcMemberPointsForDrawText(groupKey, drBeamTable, ref textPnt);
						string memberKind = this.GetMemberKind(memKey);
						DrawArea.BeginXProp_MembKind(memberKind);
						DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(groupKey, ref span);
						string beamName = this.GetBeamName(span, this._isCadDrawing);
						// The size argument is TranslateSize of one over the unit length factor;
						// for example, a factor of 1000 passes TranslateSize(0.001).
						absDrawPlanHorizontalMember.DrawText(beamName, this._isCadDrawing, DrawArea, textPnt, insert, scale, origin, this.TranslateSize(1.0 / DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor), textStyle, textLayerStyle);
						DrawArea.EndXProp_MembKind(memberKind);
					}
					DrawArea.EndGroup();
					this.ProgressAdd(progressStep);
				}
			}
			DBMS.AppDB.DataClass.Model.Column column = null;
			// Columns are handled only in the downward view and only after every beam has been
			// drawn.
			if (this.myViewDirec == DBMS.AppDB.DataClass.Parameters.Enums.PlanViewDirection.DOWN)
			{
				foreach (int memKey2 in membKeyList)
				{
					if (drColumnTable.Contains(memKey2))
					{
						AbsDrawPlanVerticalMember absDrawPlanVerticalMember = drColumnTable[memKey2];
						if (!PlanDrawFrame.GetLayerStyleByKind(absDrawPlanVerticalMember.AbstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
						{
							// A column whose kind has no layer style ends the column loop, but the
							// beams drawn earlier stay in place.
							break;
						}
						DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
						lintTypes[0] = lineLayerStyle.LineType_Visable;
						lintTypes[1] = lineLayerStyle.LineType_Invisable;
						DrawArea.BeginGroup(absDrawPlanVerticalMember.MemberKey);
						absDrawPlanVerticalMember.Draw(DrawArea, insert, scale, origin, isViewDown, lintTypes, lineScale);
						// The column label, with its kind tag, is skipped when the floor has a
						// node column at this column's top node; the column outline is drawn
						// either way.
						if (!floor.ExistNodeColumn(absDrawPlanVerticalMember.AbstractEntity.TopNodeID))
						{
							string memberKind2 = this.GetMemberKind(absDrawPlanVerticalMember.MemberKey);
							DrawArea.BeginXProp_MembKind(memberKind2);
							DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(absDrawPlanVerticalMember.MemberKey, ref column);
							string columnName = this.GetColumnName(column, this._isCadDrawing);
							absDrawPlanVerticalMember.DrawText(columnName, this._isCadDrawing, DrawArea, insert, scale, origin, this.TranslateSize(1.0), textStyle, textLayerStyle);
							DrawArea.EndXProp_MembKind(memberKind2);
						}
						DrawArea.EndGroup();
					}
				}
			}
		}
		/// <summary>
		/// Draws the beam outline as a four-point polyline in the order LD, LU, RU, RD, with each
		/// corner mapped through TranslateCoordinateX and TranslateCoordinateY rather than through
		/// the insert, scale and origin arrays. It then applies the fill color, pattern and pattern
		/// scale of hatch style entry 2.
		/// </summary>
		private void DrawBeamHatch(DrawLib.VCadDrawTool DrawArea, AbsDrawPlanHorizontalMember drawBeam)
		{
			double[,] array = new double[4, 2];
			array[0, 0] = this.TranslateCoordinateX(drawBeam.LD.x);
			array[0, 1] = this.TranslateCoordinateY(drawBeam.LD.y);
			array[1, 0] = this.TranslateCoordinateX(drawBeam.LU.x);
			array[1, 1] = this.TranslateCoordinateY(drawBeam.LU.y);
			array[2, 0] = this.TranslateCoordinateX(drawBeam.RU.x);
			array[2, 1] = this.TranslateCoordinateY(drawBeam.RU.y);
			array[3, 0] = this.TranslateCoordinateX(drawBeam.RD.x);
			array[3, 1] = this.TranslateCoordinateY(drawBeam.RD.y);
			DBMS.AppDB.DataClass.Settings.HatchStyle hatchStyle = DBMS.AppDB.DataClass.ParaManager.Instance.HatchStyles[2];
			VDrawI5.vdPolyline vdPolyline = DrawArea.DrawPolyLine(array);
			vdPolyline.FillColor.ColorIndex = hatchStyle.Color;
			// The fill mode is a fixed constant cast to the MiviTro fill enum and is kept in
			// BeamHatchFillMode.
			vdPolyline.FillMode = PlanDrawFrame.BeamHatchFillMode;
			vdPolyline.hatchBlock = hatchStyle.HatchPattern;
			vdPolyline.hatchScale = hatchStyle.Scale;
		}
		/// <summary>
		/// Maps the member kind code packed into a unique ID to the tag string given to
		/// BeginXProp_MembKind and EndXProp_MembKind. Codes 3 and 10 both give K_WALL, and 4 and 5
		/// both give K_SPABEM. Any code not listed returns an empty string, and callers then pass
		/// that empty string to both Begin and End.
		/// </summary>
		private string GetMemberKind(int memberKey)
		{
			string text = string.Empty;
			int memberKindFromUniqueID = DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(memberKey);
			switch (memberKindFromUniqueID)
			{
			case 2:
				text = "K_COLN";
				break;
			case 3:
			case 10:
				text = "K_WALL";
				break;
			case 4:
			case 5:
				text = "K_SPABEM";
				break;
			case 8:
				text = "K_ISOFOOTING";
				break;
			case 9:
				text = "K_BRACE";
				break;
			case 11:
				text = "K_OPENING";
				break;
			}
			return text;
		}
		/// <summary>
		/// Draws the wall elements of membKeyList found in drWallTable, with labels and hatch, then
		/// sets progress to 70. After that it draws every column of the list found in
		/// drColumnTable, with label and hatch, in any view direction. The wall layer style is
		/// fixed from kind WX, and if that kind has no style nothing at all is drawn. Walls use the
		/// four-argument Draw, without the view flag or line-type arrays.
		/// </summary>
		private void DrawWallPoints_ByMember(DrawLib.VCadDrawTool DrawArea, DBMS.AppDB.DataClass.Types.T_Key_List membKeyList, AbsDrawPlanHorizontalMemberMap drWallTable, AbsDrawPlanVerticalMemberMap drColumnTable)
		{
			double[] insert = new double[]
			{
				this.myX0,
				this.myY0
			};
			double[] scale = new double[]
			{
				this.myScale_Detail / this.myScale_Form,
				this.myScale_Detail / this.myScale_Form
			};
			double[] origin = new double[]
			{
				this.myX_Insert + this.x_Dist,
				this.myY_Insert + this.y_Dist
			};
			NORBEVIA.MathLib.Point2D[] textPnt = new NORBEVIA.MathLib.Point2D[4];
			DBMS.AppDB.DataClass.Model.Wall wall = null;
			DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle;
			DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle;
			if (!PlanDrawFrame.GetLayerStyleByKind(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.WX, out lineLayerStyle, out textLayerStyle))
			{
				return;
			}
			DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
			DBMS.AppDB.DataClass.Settings.TextStyle textStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Plan[17];
			bool isViewDown = this.myViewDirec == DBMS.AppDB.DataClass.Parameters.Enums.PlanViewDirection.DOWN;
			int currentFloorId = this.iCurrentFloorID;
			// Holds the wall keys already labelled. CalcWallPointsForDrawText receives it by ref,
			// and any memKey it contains skips the label and gets only the hatch.
			DBMS.AppDB.DataClass.Types.T_Key_List t_Key_List = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBMS.AppDB.DataClass.Model.Floor floor = null;
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(currentFloorId, ref floor);
			foreach (int memKey in membKeyList)
			{
				if (drWallTable.Contains(memKey))
				{
					AbsDrawPlanHorizontalMember absDrawPlanHorizontalMember = drWallTable[memKey];
					DBMS.AppDB.DataClass.Model.HzEntity abstractEntity = absDrawPlanHorizontalMember.AbstractEntity;
					DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					double textHeight = this.TranslateSize(textStyle.Height);
					DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, textHeight, textStyle.Underline, textStyle.Bold, textStyle.Italic);
					DBMS.AppDB.DataClass.Model.WallEle wallEle = absDrawPlanHorizontalMember.AbstractEntity as DBMS.AppDB.DataClass.Model.WallEle;
					// A wall element is grouped under its parent wall key; any other entity is
					// grouped under its own member key.
					int groupKey = (wallEle == null) ? absDrawPlanHorizontalMember.MemberKey : wallEle.WallKey;
					DrawArea.BeginGroup(groupKey);
					absDrawPlanHorizontalMember.Draw(DrawArea, insert, scale, origin);
					if (!t_Key_List.Contains(memKey))
					{
						this.CalcWallPointsForDrawText(groupKey, drWallTable, ref textPnt, ref t_Key_List);
						// The kind tag is taken from the group key, which for a wall element is
						// the wall key, not the element key.
						string memberKind = this.GetMemberKind(groupKey);
						DrawArea.BeginXProp_MembKind(memberKind);
						// MemberKey holds the wall key only around DrawText and is set back to
						// memKey afterwards, so the hatch and later code see the element's own key
						// again.
						absDrawPlanHorizontalMember.MemberKey = groupKey;
						DBMS.AppDB.DataClass.DBManager.Instance.GetWall(groupKey, ref wall);
						string wallName = this.GetWallName(wall, this._isCadDrawing);
						absDrawPlanHorizontalMember.DrawText(wallName, this._isCadDrawing, DrawArea, textPnt, insert, scale, origin, this.TranslateSize(1.0 / DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor), textStyle, textLayerStyle);
						absDrawPlanHorizontalMember.MemberKey = memKey;
						this.DrawWallHatch(DrawArea, absDrawPlanHorizontalMember);
						DrawArea.EndXProp_MembKind(memberKind);
					}
					else
					{
						this.DrawWallHatch(DrawArea, absDrawPlanHorizontalMember);
					}
					DrawArea.EndGroup();
				}
			}
			// Progress is set to a fixed 70 here, between walls and columns, rather than advanced
			// per member as in the beam and brace methods.
			this.Progress(70);
			short[] lintTypes = new short[2];
			double[] lineScale = new double[]
			{
				this._lnTypeScale,
				this._lnTypeScale
			};
			DBMS.AppDB.DataClass.Model.Column column = null;
			foreach (int memKey2 in membKeyList)
			{
				if (drColumnTable.Contains(memKey2))
				{
					AbsDrawPlanVerticalMember absDrawPlanVerticalMember = drColumnTable[memKey2];
					if (!PlanDrawFrame.GetLayerStyleByKind(absDrawPlanVerticalMember.AbstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
					{
						// A column whose kind has no layer style ends the column loop, but the
						// walls already drawn stay in place.
						break;
					}
					// Columns in the wall plan go on a layer built with the hidden line type,
					// while Draw still receives both line types through lintTypes.
					DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Invisable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					double num3 = this.TranslateSize(textStyle.Height);
					DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, num3, textStyle.Underline, textStyle.Bold, textStyle.Italic);
					lintTypes[0] = lineLayerStyle.LineType_Visable;
					lintTypes[1] = lineLayerStyle.LineType_Invisable;
					DrawArea.BeginGroup(absDrawPlanVerticalMember.MemberKey);
					absDrawPlanVerticalMember.Draw(DrawArea, insert, scale, origin, isViewDown, lintTypes, lineScale);
					// Unlike the beam method, every column here is labelled and hatched, with no
					// top-node test.
					string memberKind2 = this.GetMemberKind(absDrawPlanVerticalMember.MemberKey);
					DrawArea.BeginXProp_MembKind(memberKind2);
					DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(absDrawPlanVerticalMember.MemberKey, ref column);
					string columnName = this.GetColumnName(column, this._isCadDrawing);
					absDrawPlanVerticalMember.DrawText(columnName, this._isCadDrawing, DrawArea, insert, scale, origin, this.TranslateSize(1.0), textStyle, textLayerStyle);
					this.DrawColumnHatch(DrawArea, absDrawPlanVerticalMember);
					DrawArea.EndXProp_MembKind(memberKind2);
					DrawArea.EndGroup();
				}
			}
		}
		/// <summary>
		/// Draws each brace of modMemberKeys found in drawBraceTable, with its label, as a group
		/// keyed by its own member key. The BR style check at the start only decides whether to
		/// draw anything. Each brace then takes the layer of its own kind, with the hidden line
		/// type in the downward view and the visible one otherwise. A brace kind with no style
		/// stops the loop.
		/// </summary>
		private void DrawBraces_ByMember(DrawLib.VCadDrawTool DrawArea, DBMS.AppDB.DataClass.Types.T_Key_List modMemberKeys, AbsDrawPlanHorizontalMemberMap drawBraceTable)
		{
			DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle;
			DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle;
			if (!PlanDrawFrame.GetLayerStyleByKind(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BR, out lineLayerStyle, out textLayerStyle))
			{
				return;
			}
			DBMS.AppDB.DataClass.Settings.TextStyle textStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Plan[17];
			bool isViewDown = this.myViewDirec == DBMS.AppDB.DataClass.Parameters.Enums.PlanViewDirection.DOWN;
			int currentFloorId = this.iCurrentFloorID;
			DBMS.AppDB.DataClass.Model.Floor floor = null;
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(currentFloorId, ref floor);
			double[] insert = new double[]
			{
				this.myX0,
				this.myY0
			};
			double[] scale = new double[]
			{
				this.myScale_Detail / this.myScale_Form,
				this.myScale_Detail / this.myScale_Form
			};
			double[] origin = new double[]
			{
				this.myX_Insert + this.x_Dist,
				this.myY_Insert + this.y_Dist
			};
			short[] lintTypes = new short[2];
			double[] lineScale = new double[]
			{
				this._lnTypeScale,
				this._lnTypeScale
			};
			DBMS.AppDB.DataClass.Model.Brace brace = null;
			// Works like the beam progress step but on a total of 15; for example, 4 braces add
			// 3.0 each, 12 in all.
			double progressStep = 15.0 / (double)(drawBraceTable.Count + 1);
			foreach (int memKey in modMemberKeys)
			{
				if (drawBraceTable.Contains(memKey))
				{
					AbsDrawPlanHorizontalMember absDrawPlanHorizontalMember = drawBraceTable[memKey];
					DBMS.AppDB.DataClass.Model.HzEntity abstractEntity = absDrawPlanHorizontalMember.AbstractEntity;
					if (!PlanDrawFrame.GetLayerStyleByKind(abstractEntity.Kind, out lineLayerStyle, out textLayerStyle))
					{
						break;
					}
					if (isViewDown)
					{
						DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Invisable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					}
					else
					{
						DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
					}
					double textHeight = this.TranslateSize(textStyle.Height);
					DrawArea.AddTextStyle(textStyle.Name, textStyle.Font, textHeight, textStyle.Underline, textStyle.Bold, textStyle.Italic);
					lintTypes[0] = lineLayerStyle.LineType_Visable;
					lintTypes[1] = lineLayerStyle.LineType_Invisable;
					int memberKey = absDrawPlanHorizontalMember.MemberKey;
					DrawArea.BeginGroup(memberKey);
					absDrawPlanHorizontalMember.Draw(DrawArea, insert, scale, origin, isViewDown, lintTypes, lineScale);
					string memberKind = this.GetMemberKind(memberKey);
					DrawArea.BeginXProp_MembKind(memberKind);
					DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(memberKey, ref brace);
					string braceName = this.GetBraceName(brace, this._isCadDrawing);
					// Braces use the DrawText overload that takes no textPnt anchor points.
					absDrawPlanHorizontalMember.DrawText(braceName, this._isCadDrawing, DrawArea, insert, scale, origin, this.TranslateSize(1.0 / DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor), textStyle, textLayerStyle);
					DrawArea.EndXProp_MembKind(memberKind);
					DrawArea.EndGroup();
					this.ProgressAdd(progressStep);
				}
			}
		}
		/// <summary>
		/// Draws one segment with both ends mapped through TranslateCoordinateX and
		/// TranslateCoordinateY, using an explicit line type and line-type scale; the overload
		/// below leaves both out.
		/// </summary>
		private void DrawLineAsTranslatedCoord(DrawLib.VCadDrawTool DA, NORBEVIA.MathLib.Point2D s, NORBEVIA.MathLib.Point2D e, short lineType, double lineTypeScale)
		{
			DA.DrawLine(this.TranslateCoordinateX(s.x), this.TranslateCoordinateY(s.y), this.TranslateCoordinateX(e.x), this.TranslateCoordinateY(e.y), lineType, lineTypeScale);
		}
		private void DrawLineAsTranslatedCoord(DrawLib.VCadDrawTool DA, NORBEVIA.MathLib.Point2D s, NORBEVIA.MathLib.Point2D e)
		{
			DA.DrawLine(this.TranslateCoordinateX(s.x), this.TranslateCoordinateY(s.y), this.TranslateCoordinateX(e.x), this.TranslateCoordinateY(e.y));
		}
		/// <summary>
		/// Looks up the plan line-layer and text-layer styles for an entity kind. Kinds that differ
		/// only in a trailing X or Y share one pair of styles, and the S-prefixed kinds get pairs
		/// of their own. Any kind not listed returns false with both outputs null; callers then
		/// return or leave their loop.
		/// </summary>
		public static bool GetLayerStyleByKind(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum Kind, out DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle, out DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle)
		{
			bool result = false;
			lineLayerStyle = null;
			textLayerStyle = null;
			switch (Kind)
			{
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.C:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BC:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RC:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RBC:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[5];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[28];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SC:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SBC:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[17];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[40];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FBY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RBY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[12];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[35];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SBY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[20];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[43];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[9];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[32];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[18];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[41];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CBY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFBY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCBY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[14];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[37];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCBX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCBY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[21];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[44];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[11];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[34];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[19];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[42];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.EWX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.WX:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.EWY:
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.WY:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[6];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[29];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BR:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[8];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[31];
				result = true;
				break;
			case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SBR:
				lineLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[22];
				textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[45];
				result = true;
				break;
			}
			return result;
		}
		/// <summary>
		/// Replaces listEntityIDs with the floor's entry for node pntID in the node map that
		/// matches kind. If the floor lookup fails, the node has no entry, or kind is not one of
		/// the four handled, listEntityIDs is left as it was passed in.
		/// </summary>
		private void Get_NodeEntity(PlanDrawFrame.HzEntityKindForDrawing kind, int pntID, ref DBMS.AppDB.DataClass.Types.T_Key_List listEntityIDs)
		{
			int currentFloorId = this.iCurrentFloorID;
			DBMS.AppDB.DataClass.Model.Floor floor = null;
			if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(currentFloorId, ref floor))
			{
				return;
			}
			switch (kind)
			{
			case PlanDrawFrame.HzEntityKindForDrawing.BEMELE:
				if (floor.NodeBemEles.Contains(pntID))
				{
					listEntityIDs = floor.NodeBemEles[pntID];
					return;
				}
				break;
			case PlanDrawFrame.HzEntityKindForDrawing.BEMSPAN:
				if (floor.NodeBemSpans.Contains(pntID))
				{
					listEntityIDs = floor.NodeBemSpans[pntID];
					return;
				}
				break;
			case PlanDrawFrame.HzEntityKindForDrawing.WALL:
				if (floor.NodeWallEles.Contains(pntID))
				{
					listEntityIDs = floor.NodeWallEles[pntID];
					return;
				}
				break;
			case PlanDrawFrame.HzEntityKindForDrawing.BRACE:
				if (floor.NodeBraces.Contains(pntID))
				{
					listEntityIDs = floor.NodeBraces[pntID];
					return;
				}
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// Redraws only the labels of one member kind, chosen by the same codes GetMemberKind
		/// reads. Code 2 calls DrawColText with both the lower and upper column tables, 3 calls
		/// DrawWallText, 5 calls DrawBeamSpanText and 9 calls DrawBraceText. Code 4 and any other
		/// code draw nothing.
		/// </summary>
		public void DrawPlanText(DrawLib.VCadDrawTool DrawArea, int kind, bool isResetInsertPos, AbsDrawPlanHorizontalMemberMap drBeamTable, AbsDrawPlanVerticalMemberMap drLColTable, AbsDrawPlanVerticalMemberMap drUColTable, AbsDrawPlanHorizontalMemberMap drBraceTable, AbsDrawPlanHorizontalMemberMap drWallTable)
		{
			// The reset zeroes six offset fields on the frame, and they stay zero afterwards. The
			// insert and origin arrays that the drawing methods in this file build from them then
			// become (0, 0).
			if (isResetInsertPos)
			{
				this.x_Dist = 0.0;
				this.y_Dist = 0.0;
				this.myX0 = 0.0;
				this.myY0 = 0.0;
				this.myX_Insert = 0.0;
				this.myY_Insert = 0.0;
			}
			switch (kind)
			{
			case 2:
				this.DrawColText(DrawArea, drLColTable, drUColTable);
				return;
			case 3:
				this.DrawWallText(DrawArea, drWallTable);
				return;
			case 4:
				return;
			case 5:
				this.DrawBeamSpanText(DrawArea, drBeamTable);
				return;
			case 9:
				this.DrawBraceText(DrawArea, drBraceTable);
				return;
			default:
				return;
			}
		}
	}
}
