/*
 * Computes where bar and stirrup zones begin and end along each span of a continuous-beam rebar
 * drawing, and writes those points into the span outline's point arrays. Cut distances start as
 * ratios of the span length from ContRebarBeamConnectUnit. For non-normal beams they are raised to
 * cover neighbouring spans' net lengths and anchor lengths read from database rebar, section and
 * material records. They are then clamped, rounded and projected onto the sloped bottom and top
 * edges. The remaining helpers resolve beam heights, section rebar records and draw members from
 * the lookup tables, and report zero anchor, joint or hook lengths through error boxes.
 */
using System;
using System.Linq;

using NORBEVIA.MathLib;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DrawLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
	public partial class PartialContBeamRebarDrawManager
	{
		/// <summary>
		/// Writes two points on the bottom edge (LD-RD) and two on the top edge (LU-RU), measured
		/// inward from the left and right corners; drawBeam's botMainSectPoints and
		/// oppTopMainSectPoints must already hold at least two slots each.
		/// </summary>
		private void SetBotMainRebarSection(int index, ContRebarInfo contRebarInfo, ref ContRebarBeamUnitOutline drawBeam)
		{
			// Ratio set 0 is used when this span is a cut-line end of the bar, set 1 otherwise; in
			// each set element [0] applies at the group's outer ends and [1] at interior ends.
			double[] arr = ContRebarBeamConnectUnit.GetSectionLengthRatio(_bGirderContBeam, _bNormalContBeam, 0);
			double[] arr2 = ContRebarBeamConnectUnit.GetSectionLengthRatio(_bGirderContBeam, _bNormalContBeam, 1);
			bool bStartBeam = index == 0;
			bool bEndBeam = index == GrpContBeamCount - 1;

			Point2D xy1, xy2;
			double[] arrRatio = null;
			// A cut line lies here when this span is the bar's start span with a right-cutting
			// start connection, or its end span with a left-cutting end connection.
			bool bCutLinePostion = false; // cut-line position
			if (index == contRebarInfo.IndexStart && contRebarInfo.ConnectTypeStart == RebarConnectType.CutttingRight)
			{
				bCutLinePostion = true;
			}
			else if (index == contRebarInfo.IndexEnd && contRebarInfo.ConnectTypeEnd == RebarConnectType.CutttingLeft)
			{
				bCutLinePostion = true;
			}
			if (bCutLinePostion)
			{
				arrRatio = arr;
			}
			else
			{
				arrRatio = arr2;
			}
			#region Main Rebar Y
			double l = drawBeam.BeamLength_D;
			// Example: BeamLength_D 6000, arrRatio {0.25, 0.3}, first span of a longer group: l1 =
			// 1500 at the outer start and l2 = 1800 at the interior end.
			double l1 = bStartBeam ? l * arrRatio[0] : l * arrRatio[1];
			double l2 = bEndBeam ? l * arrRatio[0] : l * arrRatio[1];
			// Keeps the full bottom length, because l is reused below for the neighbour span's net
			// length and the clamp needs the original.
			double l1_ori = l;
			#endregion

			#region Main Rebar Z
			double l_ori = drawBeam.BeamLength_U;
			double l3 = bStartBeam ? l_ori * arrRatio[0] : l_ori * arrRatio[1];
			double l4 = bEndBeam ? l_ori * arrRatio[0] : l_ori * arrRatio[1];
			double l3_ori = l_ori;
			#endregion

			#region Start Section - EM
			double l5 = 0.0;
			// For non-normal beams each distance is raised to at least the adjacent span's net
			// length times the interior ratio, and to at least the anchor length; rebarPos 1 feeds
			// bottom bars and rebarPos 0 top bars.
			if (!this._bNormalContBeam)
			{
				l5 = GetAnchorLength(index, 0, 1);
				if (ExistLeftBeam(index))
				{
					l = GetInnerNetLength(index - 1, false);
					l1 = Math.Max(l1, l * arrRatio[1]);
				}
				l1 = Math.Max(l1, l5);

				l5 = GetAnchorLength(index, 0, 0);
				if (ExistLeftBeam(index))
				{
					l_ori = GetInnerNetLength(index - 1, true);
					l3 = Math.Max(l3, l_ori * arrRatio[1]);
				}
				l3 = Math.Max(l3, l5);
			}
			#endregion

			#region End Section - EM
			if (!this._bNormalContBeam)
			{
				// The end side repeats the start-side rule with section position 2 and the
				// right-hand neighbour.
				l5 = GetAnchorLength(index, 2, 1);
				if (ExistRightBeam(index))
				{
					l = GetInnerNetLength(index + 1, false);
					l2 = Math.Max(l2, l * arrRatio[1]);
				}
				l2 = Math.Max(l2, l5);

				l5 = GetAnchorLength(index, 2, 0);
				if (ExistRightBeam(index))
				{
					l_ori = GetInnerNetLength(index + 1, true);
					l4 = Math.Max(l4, l_ori * arrRatio[1]);
				}
				l4 = Math.Max(l4, l5);
			}
			#endregion

			// When both distances plus 500 exceed the span, both become half of it. Example: span
			// 4000, l1 = l2 = 1800 gives 4100 > 4000, so l1 = l2 = 2000.
			if (MathLib.Constants.Greaterthan(l1 + l2 + 500.0, l1_ori))
			{
				l1 = l1_ori / 2;
				l2 = l1_ori / 2;
			}
			if (MathLib.Constants.Greaterthan(l3 + l4 + 500.0, l3_ori))
			{
				l3 = l3_ori / 2;
				l4 = l3_ori / 2;
			}
			// Rounding runs after the clamp, so halved values are rounded too.
			l1 = ContRebarBeamConnectUnit.GetRoundOffLength(l1);
			l2 = ContRebarBeamConnectUnit.GetRoundOffLength(l2);
			l3 = ContRebarBeamConnectUnit.GetRoundOffLength(l3);
			l4 = ContRebarBeamConnectUnit.GetRoundOffLength(l4);

			// Only spans without a cut line shorten every distance by the RoundOff drawing
			// preference.
			if (!bCutLinePostion)
			{
				double l_extra = ParaManager.Instance.PreferenceDrawing.RoundOff;
				l1 -= l_extra;
				l2 -= l_extra;
				l3 -= l_extra;
				l4 -= l_extra;
			}
			// Each point is the corner shifted horizontally by the distance, dropped vertically
			// onto the edge, so it keeps that x even when the edge slopes.
			xy1 = drawBeam.Beam_LD.OffsetX(l1);
			Geo2D.GetLineLineCross(xy1, xy1.OffsetY(1.0), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy2);
			drawBeam.botMainSectPoints[0] = xy2;
			xy1 = drawBeam.Beam_RD.OffsetX(-l2);
			Geo2D.GetLineLineCross(xy1, xy1.OffsetY(1.0), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy2);
			drawBeam.botMainSectPoints[1] = xy2;
			xy1 = drawBeam.Beam_LU.OffsetX(l3);
			Geo2D.GetLineLineCross(xy1, xy1.OffsetY(1.0), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy2);
			drawBeam.oppTopMainSectPoints[0] = xy2;
			xy1 = drawBeam.Beam_RU.OffsetX(-l4);
			Geo2D.GetLineLineCross(xy1, xy1.OffsetY(1.0), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy2);
			drawBeam.oppTopMainSectPoints[1] = xy2;
		}

		/// <summary>
		/// Fills eight stirrup points as bottom/top pairs: 0-1 end the start zone, 2-3 end the end
		/// zone, and 4-5 and 6-7 lie 50 in from each start point. Each edge intersection is shifted
		/// by the scaled outer cover along the span's perpendicular, with bottom and top shifted in
		/// opposite senses. strpSectPoints must hold eight slots.
		/// </summary>
		private void SetStirrupRebarSection(ContRebarBeamUnitOutline drawBeam, int index)
		{
			double[] arr = ContRebarBeamConnectUnit.GetSectionLengthRatio(_bGirderContBeam, 2);
			double l1_extra = 50.0;
			double l1_offset = ParaManager.Instance.BeamCode.Cover_Outer * _dDistScale;
			bool bStartBeam = (index == 0);
			bool bEndBeam = (index == GrpContBeamCount - 1);

			#region 1. Found Start Point - Stirrup
			double l2 = GetBeamHeight(index);
			Point2D xy1 = new Point2D(0, 0);
			// With no left column width the start point is LD advanced along the bottom edge by
			// the layer-based offset; otherwise it is whichever left corner lies further right.
			if (MathLib.Constants.EqualsZero(drawBeam.ColumnWidth_L))
			{
				Vector2D xy_2 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize * GetStirrupStartOffsetDistance(index, 0);
				xy1 = drawBeam.Beam_LD.Offset(xy_2.x, xy_2.y);
			}
			else
			{
				if (drawBeam.Beam_LD.x > drawBeam.Beam_LU.x)
					xy1 = drawBeam.Beam_LD;
				else
					xy1 = drawBeam.Beam_LU;
			}

			Point2D xy3 = new Point2D(0, 0);
			if (MathLib.Constants.EqualsZero(drawBeam.ColumnWidth_R))
			{
				// The right side also takes its offset from section position 0's rebar record.
				Vector2D xy_2 = new Vector2D(drawBeam.Beam_RD, drawBeam.Beam_LD).Normalize * GetStirrupStartOffsetDistance(index, 0);
				xy3 = drawBeam.Beam_RD.Offset(xy_2.x, xy_2.y);
			}
			else
			{
				if (drawBeam.Beam_RD.x < drawBeam.Beam_RU.x)
					xy3 = drawBeam.Beam_RD;
				else
					xy3 = drawBeam.Beam_RU;
			}
			#endregion
			#region 2. Calclate Length - Stirrup
			// l3 is the horizontal gap between the two start points. Each zone is at least twice
			// the beam height, e.g. l3 5000, height 600, ratio 0.2: max(1000, 1200) = 1200. The
			// halving fallback is not rounded here.
			double l3 = Math.Abs(xy1.x - xy3.x);
			double l_dist1 = ContRebarBeamConnectUnit.GetRoundOffLength(Math.Max(bStartBeam ? l3 * arr[0] : l3 * arr[1], l2 * 2));
			double l_dist2 = ContRebarBeamConnectUnit.GetRoundOffLength(Math.Max(bEndBeam ? l3 * arr[0] : l3 * arr[1], l2 * 2));
			if (MathLib.Constants.Greaterthan(l_dist1 + l_dist2 + 500.0, l3))
			{
				l_dist1 = l3 / 2.0;
				l_dist2 = l3 / 2.0;
			}
			#endregion
			#region 3. Set Section - Stirrup
			// The zone length is applied along the sloped bottom-edge direction, while l3 was
			// measured horizontally.
			Vector2D xy2_1 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize * l_dist1;
			Vector2D xy2_2 = xy2_1.Normalize;
			Vector2D xy3_1 = xy2_2.RotateL90 * l1_offset;
			Vector2D xy3_2 = xy3_1 * -1.0;

			Point2D xy4 = xy1.Offset(xy2_1.x, xy2_1.y);
			Point2D xy5;
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_1.x, xy3_1.y), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy5);
			drawBeam.strpSectPoints[0] = xy5.Offset(xy3_1.x, xy3_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_2.x, xy3_2.y), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy5);
			drawBeam.strpSectPoints[1] = xy5.Offset(xy3_2.x, xy3_2.y);

			// The end side reverses the direction and uses RotateR90, so its perpendicular points
			// the same way as on the start side.
			xy2_1 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize * -1.0 * l_dist2;
			xy2_2 = xy2_1.Normalize;
			xy3_1 = xy2_2.RotateR90 * l1_offset;
			xy3_2 = xy3_1 * -1.0;

			xy4 = xy3.Offset(xy2_1.x, xy2_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_1.x, xy3_1.y), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy5);
			drawBeam.strpSectPoints[2] = xy5.Offset(xy3_1.x, xy3_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_2.x, xy3_2.y), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy5);
			drawBeam.strpSectPoints[3] = xy5.Offset(xy3_2.x, xy3_2.y);

			xy2_1 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize * l1_extra;
			xy2_2 = xy2_1.Normalize;
			xy3_1 = xy2_2.RotateL90 * l1_offset;
			xy3_2 = xy3_1 * -1.0;

			xy4 = xy1.Offset(xy2_1.x, xy2_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_1.x, xy3_1.y), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy5);
			drawBeam.strpSectPoints[4] = xy5.Offset(xy3_1.x, xy3_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_2.x, xy3_2.y), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy5);
			drawBeam.strpSectPoints[5] = xy5.Offset(xy3_2.x, xy3_2.y);

			xy2_1 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize * -1.0 * l1_extra;
			xy2_2 = xy2_1.Normalize;
			xy3_1 = xy2_2.RotateR90 * l1_offset;
			xy3_2 = xy3_1 * -1.0;

			xy4 = xy3.Offset(xy2_1.x, xy2_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_1.x, xy3_1.y), drawBeam.Beam_LD, drawBeam.Beam_RD, out xy5);
			drawBeam.strpSectPoints[6] = xy5.Offset(xy3_1.x, xy3_1.y);
			Geo2D.GetLineLineCross(xy4, xy4.Offset(xy3_2.x, xy3_2.y), drawBeam.Beam_LU, drawBeam.Beam_RU, out xy5);
			drawBeam.strpSectPoints[7] = xy5.Offset(xy3_2.x, xy3_2.y);
			#endregion
		}

		/// <summary>
		/// Measures between the midpoint of outline points 0 and 1 and the midpoint of points 6 and
		/// 7.
		/// </summary>
		private double GetBeamLengthBotC2C(ContRebarBeamUnitOutline drawBeam)
		{
			Point2D xy1, xy2;
			xy1 = Utils.GetCenter(drawBeam.beamOutline[0], drawBeam.beamOutline[1]);
			xy2 = Utils.GetCenter(drawBeam.beamOutline[6], drawBeam.beamOutline[7]);

			return Geo2D.GetDistance(xy1, xy2);
		}

		/// <summary>
		/// Same measure using the midpoints of outline points 2-3 and 4-5.
		/// </summary>
		private double GetBeamLengthTopC2C(ContRebarBeamUnitOutline drawBeam)
		{
			Point2D xy1, xy2;
			xy1 = Utils.GetCenter(drawBeam.beamOutline[2], drawBeam.beamOutline[3]);
			xy2 = Utils.GetCenter(drawBeam.beamOutline[4], drawBeam.beamOutline[5]);

			return Geo2D.GetDistance(xy1, xy2);
		}

		/// <summary>
		/// Outside rebar mode this is the horizontal distance between outline points 3 and 4 (top)
		/// or 0 and 7 (bottom), and 0 when the outline has too few points. In rebar mode the
		/// connect unit's stored section totals are used instead.
		/// </summary>
		private double GetInnerNetLength(int index, bool bTopSide)
		{
			double l_net = 0.0;
			if (!_bDrawRebarMode)
			{
				Point2DList points = GetDrawBeamOutline(index);
				if (bTopSide && points.Count > 4)
				{
					double l1 = points[3].x;
					double l2 = points[4].x;
					l_net = Math.Abs(l1 - l2);
				}
				else if (points.Count > 7)
				{
					double l1 = points[0].x;
					double l2 = points[7].x;
					l_net = Math.Abs(l1 - l2);
				}
			}
			else
			{
				if (bTopSide)
					l_net = _contRebarBeamConnect[index].TopMainSectionTotalLength;
				else
					l_net = _contRebarBeamConnect[index].BotMainSectionTotalLength;
			}

			return l_net;
		}

		/// <summary>
		/// Drops a vertical line from LU onto the bottom edge and returns that vertical gap, which
		/// stays correct for a sloped bottom.
		/// </summary>
		private double GetBeamHeight(AbsDrawSectHorizontalMember drawBeam)
		{
			Point2D p;
			Geo2D.GetLineLineCross(drawBeam.LU, drawBeam.LU.OffsetY(-1.0), drawBeam.LD, drawBeam.RD, out p);

			return Math.Abs(drawBeam.LU.y - p.y);
		}

		/// <summary>
		/// Takes the vertical difference between outline points 2 and 1.
		/// </summary>
		private double GetBeamHeight(ContRebarBeamUnitOutline drawBeam)
		{
			Point2D p2;
			p2 = drawBeam.beamOutline[2];
			return Math.Abs(p2.y - drawBeam.beamOutline[1].y);
		}

		/// <summary>
		/// Reads the maximum section height of the group's first beam from the database records.
		/// </summary>
		private double GetBeamHeight(int index)
		{
			int origKey = _contRebarBeam.GrpContBeamFirstKey(index);

			BemEle beam = null;
			DBManager.Instance.GetBemEle(origKey, ref beam);

			BarSection barSect = null;
			DBManager.Instance.GetBarSection(beam.SecID, ref barSect);

			return barSect.GetMaxHeight();
		}

		#region GetBemSecRebarRec
		/// <summary>
		/// Section records are 1-based, so sectPos 0 reads record 1. The method returns null when
		/// no rebar record exists or the record is not a BemSecRebarRec.
		/// </summary>
		private BemSecRebarRec GetBemSecRebarRec(int index, int sectPos)
		{
			int key = ContRebarBeam.GetBeamKey(_contRebarBeam.GrpContBeamFirstKey(index));

			BeamRebar beamRebar = null;
			if (!DBManager.Instance.GetSFBeamRebarByOrigin(key, ref beamRebar))
				return null;

			return beamRebar.GetSecBar(sectPos + 1) as BemSecRebarRec;
		}

		/// <summary>
		/// Counts the layers that carry any corner or middle bars, then returns 50 + 30 per extra
		/// layer. Example: 2 top and 1 bottom layer give 50 + 30 × 2 = 110. The middle-bar lists
		/// must be at least as long as the corner lists.
		/// </summary>
		private double GetStirrupStartOffsetDistance(int index, int sectPos)
		{
			int nTopLayers = 0;		// Top layers with bars
			int nBotLayers = 0;		// Bottom layers with bars

			BemSecRebarRec rec = GetBemSecRebarRec(index, sectPos);
			if (rec == null)
				return 0.0;

			for (int i = 0; i < rec.CornerBar_Top.Count; i++)
			{
				int barCount = rec.CornerBar_Top[i].Num + rec.MiddleBar_Top[i].Num;
				if (barCount != 0)
					nTopLayers++;
			}

			for (int i = 0; i < rec.CornerBar_Bot.Count; i++)
			{
				int barCount = rec.CornerBar_Bot[i].Num + rec.MiddleBar_Bot[i].Num;
				if (barCount != 0)
					nBotLayers++;
			}
			return 50 + 30 * (nTopLayers + nBotLayers - 1);
		}

		#endregion

		/// <summary>
		/// Splits a group name into a known entity prefix and the remainder. Prefixes are sorted,
		/// then regrouped by ascending length, and the last one found in the name wins, so longer
		/// prefixes take precedence. Example: prefixes "B" and "GB" with "GB12" give {"GB", "12"}.
		/// </summary>
		private string[] SplitGroupName(string grpName)
		{
			T_String_List prefixList = ParaManager.Instance.EntityPrefixName.GetAllEntityPrefixName();

			prefixList.Sort();

			T_String_List prefixList2 = new T_String_List();

			int len = 0;
			foreach (string prefix in prefixList)
				len = Math.Max(len, prefix.Length);

			for (int i = 0; i <= len; i++)
				foreach (string prefix in prefixList)
					if (i == prefix.Length)
						prefixList2.Add(prefix);

			string[] arr = new string[2] { string.Empty, string.Empty };
			foreach (string prefix in prefixList2)
				if (grpName.IndexOf(prefix) >= 0)
					arr[0] = prefix;
			// With no match the whole name goes in arr[0] and arr[1] stays empty.
			if (arr[0].Length != 0)
				arr[1] = grpName.Substring(arr[0].Length);
			else
				arr[0] = grpName;

			// IndexOf also matches a prefix in the middle of the name. This check keeps a split
			// only when the name starts with the prefix; "XB3" with "B" reverts to {"XB3", ""}.
			if (!grpName.Equals(arr[0] + arr[1]))
			{
				arr[0] = grpName;
				arr[1] = string.Empty;
			}

			return arr;
		}

		/// <summary>
		/// rebarPos 0 uses the first top corner bar under tension, 1 the first bottom corner bar
		/// under compression, and 2 the side bar under tension. The result is 0 when the beam has
		/// no rebar record.
		/// </summary>
		private double GetAnchorLength(int index, int sectPos, int rebarPos)
		{
			int key = _contRebarBeam.GrpContBeamFirstKey(index);

			BemEle beam = null;
			BeamRebar beamRebar = null;
			BarSection barSect = null;
			Material mat = null;

			if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(key), ref beamRebar))
				return 0.0;
			DBManager.Instance.GetBemEle(key, ref beam);
			DBManager.Instance.GetMaterial(beam.MatID, ref mat);
			DBManager.Instance.GetBarSection(beam.SecID, ref barSect);

			BemSecRebarRec rec = beamRebar.GetSecBar(sectPos + 1) as BemSecRebarRec;
			RebarStress stress = rebarPos == 1 ? RebarStress.Compress : RebarStress.Tension;
			RebarPos rebPos = RebarPos.General;
			// Top bars count as the top portion when section height minus outer cover exceeds 300.
			if (rebarPos == 0)
			{
				double cover = ParaManager.Instance.BeamCode.Cover_Outer;
				double hb = barSect.GetMaxHeight() - cover;
				if (MathLib.Constants.Greaterthan(hb, 300.0))
					rebPos = RebarPos.TopPortion;
			}
			string dia = string.Empty;
			int rebarDia = 0;
			uint fy = 0;
			uint fc = 0;
			if (rebarPos == 0 && rec.CornerBar_Top.Count > 0)
			{
				dia = rec.CornerBar_Top[0].Dia;
				fy = ParaManager.Instance.GetRebarFy(rec.CornerBar_Top[0].Grade);
			}
			else if (rebarPos == 1 && rec.CornerBar_Bot.Count > 0)
			{
				dia = rec.CornerBar_Bot[0].Dia;
				fy = ParaManager.Instance.GetRebarFy(rec.CornerBar_Bot[0].Grade);
			}
			else if (rebarPos == 2)
			{
				dia = rec.SideBar.Dia;
				fy = ParaManager.Instance.GetRebarFy(rec.SideBar.Grade);
			}
			// A diameter name absent from the rebar table, or an empty corner list, leaves
			// rebarDia (and possibly fy) at 0 before the anchor calculation.
			if (ParaManager.Instance.Rebars.Contains(dia))
			{
				rebarDia = ParaManager.Instance.Rebars[dia].Dia;
			}
			fc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);

			double anchorLength = RebarLengthCalcUtil.AnchorLength(stress, rebPos, fy, fc, rebarDia);

			return anchorLength;
		}

		/// <summary>
		/// Reads the anchor length from the connect unit. A zero value shows the localized error,
		/// then a second box naming the concrete and rebar material codes with the unit's anchor
		/// details, and returns false so the caller can stop.
		/// </summary>
		private bool GetAnchorLength(ContRebarBeamConnectUnit beamConnect, int sectPos, int rebarPos, ref double anchorLeng)
		{
			anchorLeng = beamConnect.GetAnchorLength(sectPos, rebarPos);
			if (MathLib.Constants.EqualsZero(anchorLeng))
			{
				string msg = TC._K("ERRMSG_ANCHORLENGTH_IS_ZERO");
				MessageBoxEx.ShowError(msg);
				string anchorInfo = beamConnect.GetAngchorLengthInfo(sectPos, rebarPos);
				string strConc = string.Empty;
				// Codes not listed leave the name empty in the message.
				switch (ParaManager.Instance.CurrentConcreteMaterialCode)
				{
					case 3:
						strConc = "UNI(RC)";
						break;
					case 1:
						strConc = "EN(RC)";
						break;
					case 2:
						strConc = "EN04(RC)";
						break;
					case 4:
						strConc = "NTC08(RC)";
						break;
					case 8:
						strConc = "NTC18(RC)";
						break;
					case 5:
						strConc = "BS(RC)";
						break;
				}
				string strRebar = string.Empty;
				switch (ParaManager.Instance.CurrentRebarMaterialCode)
				{
					case 3:
						strRebar = "UNI(RC)";
						break;
					case 1:
						strRebar = "EN(RC)";
						break;
					case 2:
						strRebar = "EN04(RC)";
						break;
					case 4:
						strRebar = "NTC08(RC)";
						break;
					case 8:
						strRebar = "NTC18(RC)";
						break;
					case 5:
						strRebar = "BS(RC)";
						break;
				}
				string message = string.Format("Conc.Mtl:{0}, Rebar Mtl.:{1} \r\n {2}", strConc, strRebar, anchorInfo);
				MessageBoxEx.ShowError(message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same zero check for the lap joint length, with a single error box.
		/// </summary>
		public bool GetJointLength(ContRebarBeamConnectUnit beamConnect, int sectPos, int rebarPos, ref double jointLength)
		{
			jointLength = beamConnect.GetJointLength(sectPos, rebarPos);
			if (MathLib.Constants.EqualsZero(jointLength))
			{
				string msg = TC._K("ERRMSG_JOINTLENGTH_IS_ZERO");
				MessageBoxEx.ShowError(msg);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The connect unit also fills hookDia; only a zero hook length is reported.
		/// </summary>
		private bool GetHookLength(ContRebarBeamConnectUnit beamConnect, int sectPos, int rebarPos, ref double hookLeng, ref double hookDia)
		{
			hookLeng = beamConnect.GetHookLength(sectPos, rebarPos, ref hookDia);
			if (MathLib.Constants.EqualsZero(hookLeng))
			{
				string msg = TC._K("ERRMSG_HOOKLENGTH_IS_ZERO");
				MessageBoxEx.ShowError(msg);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds one outline spanning the whole group. Non-SRC members take the left corners from
		/// the first member and the right corners from the last. SRC members ask the start draw
		/// object for the concrete corners between the two key positions. Corners stay at their
		/// defaults when a lookup fails.
		/// </summary>
		private AbsDrawSectHorizontalMember GetGroupDrawHorizontalMember(int index)
		{
			T_Key_List grpKeyList = _contRebarBeam.GrpContBeamList[index];
			int firstKey = grpKeyList[0];
			int lastKey = grpKeyList[grpKeyList.Count - 1];

			AbsDrawSectHorizontalMember drawBeamStart = GetDrawHorizontalMember(firstKey);
			DrawSectRCHorizontalMemb drawBeam = new DrawSectRCHorizontalMemb();
			if (drawBeamStart != null && !drawBeamStart.MaterialType.Equals("SRC"))
			{
				AbsDrawSectHorizontalMember drawBeamEnd = GetDrawHorizontalMember(lastKey);
				if (drawBeamEnd != null)
				{
					drawBeam.LD = drawBeamStart.LD;
					drawBeam.LU = drawBeamStart.LU;
					drawBeam.RD = drawBeamEnd.RD;
					drawBeam.RU = drawBeamEnd.RU;
				}
			}

			else
			{
				// firstKey is element 0, so locationStart is 0; locationEnd is the first index of
				// the last key.
				int locationStart = grpKeyList.IndexOf(firstKey);
				int locationEnd = grpKeyList.IndexOf(lastKey);
				if (drawBeamStart != null)
				{
					Point2D[] arrPt = ((DrawSectSRCBeam)drawBeamStart).GetConcLU2RU(locationStart, locationEnd);
					drawBeam.LU = arrPt[0];
					drawBeam.LD = arrPt[1];
					drawBeam.RD = arrPt[2];
					drawBeam.RU = arrPt[3];
				}
			}
			return drawBeam;
		}

		/// <summary>
		/// Tries the raw key first, then the key mapped through ContRebarBeam.GetBeamKey, and
		/// returns null when neither is in the table.
		/// </summary>
		private AbsDrawSectHorizontalMember GetDrawHorizontalMember(int key)
		{
			AbsDrawSectHorizontalMember drawBeam = null;
			if (_drContBeamTable.TryGetValue(key, out drawBeam))
				return drawBeam;
			else
			{
				int Key2 = ContRebarBeam.GetBeamKey(key);
				if (_drContBeamTable.TryGetValue(Key2, out drawBeam))
					return drawBeam;
			}
			return drawBeam;
		}

		/// <summary>
		/// In girder mode a connected column is preferred. Steel members return null, and the
		/// column's corners are reordered by swaps on y and then x. The reordered corners are
		/// written back into the table's own object. Otherwise, and in non-girder mode, a connected
		/// girder becomes a degenerate member with LU/RU at its point list's Xmin and LD/RD at
		/// Xmax. Only girder mode rejects steel girders.
		/// </summary>
		private AbsDrawSectHorizontalMember GetDrawVerticalMember(int keyBase, bool isLeft, bool isLower)
		{
			if (_bGirderContBeam)
			{
				AbsDrawSectHorizontalMember drawColumn = null;
				int keyColumn = _contRebarBeam.GetColumnKey(keyBase, isLeft, isLower);
				if (_drConnColumnTable.TryGetValue(keyColumn, out drawColumn))
				{
					if (drawColumn.MaterialType == "S")
						return null;
					Point2D ld, lu, rd, ru;
					ld = drawColumn.LD;
					lu = drawColumn.LU;
					rd = drawColumn.RD;
					ru = drawColumn.RU;
					if (ld.y > rd.y)
						Utils.Swap(ref ld, ref rd);
					if (lu.y > ru.y)
						Utils.Swap(ref lu, ref ru);
					if (lu.x > ld.x)
						Utils.Swap(ref ld, ref lu);
					if (ru.x > rd.x)
						Utils.Swap(ref rd, ref ru);
					drawColumn.LD = ld;
					drawColumn.LU = lu;
					drawColumn.RD = rd;
					drawColumn.RU = ru;

					return drawColumn;
				}

				AbsDrawSectVerticalMember drawGirder = null;
				int keyGirder = _contRebarBeam.GetGirderKey(keyBase, isLeft);
				if (_drConnGirderTable.TryGetValue(keyGirder, out drawGirder))
				{
					if (drawGirder.MaterialType == "S")
						return null;
					drawColumn = new DrawSectRCHorizontalMemb();
					drawColumn.LU = drawGirder.PointList.Xmin;
					drawColumn.LD = drawGirder.PointList.Xmax;
					drawColumn.RU = drawColumn.LU;
					drawColumn.RD = drawColumn.LD;

					return drawColumn;
				}
			}
			else
			{
				AbsDrawSectVerticalMember drawGirder = null;
				int keyGirder = _contRebarBeam.GetGirderKey(keyBase, isLeft);
				if (_drConnGirderTable.TryGetValue(keyGirder, out drawGirder))
				{
					DrawSectRCHorizontalMemb drawColumn = new DrawSectRCHorizontalMemb();
					drawColumn.LU = drawGirder.PointList.Xmin;
					drawColumn.LD = drawGirder.PointList.Xmax;
					drawColumn.RU = drawColumn.LU;
					drawColumn.RD = drawColumn.LD;

					return drawColumn;
				}
			}
			return null;
		}

		private void SetActiveLayer(VCadDrawTool DA, string lineLayerStyleName)
		{
			DA.SetActiveLayer(lineLayerStyleName);
		}

		private void RestoreLayer(VCadDrawTool DA)
		{
			DA.RestorePreviousLayerToActiveLayer();
		}

		/// <summary>
		/// Forwards to the coordinate overload of DrawLine.
		/// </summary>
		private void DrawLine(VCadDrawTool DA, Point2D pt1, Point2D pt2)
		{
			DrawLine(DA, pt1.x, pt1.y, pt2.x, pt2.y);
		}
	}
}
