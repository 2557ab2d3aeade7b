/*
 * Draws the main rebar detail rows for a continuous beam. Each bar in the ContRebarInfo list is
 * laid out from its start connection to its end connection, then moved straight down by a
 * row-dependent gap so that each bar sits on its own line below the beam. The start end is worked
 * out first and the end end second, from beam-unit outlines, optional column face lines and code
 * lengths for anchorage, hook and lap. Along the way the method draws hook arcs, extra legs,
 * dimension texts and cut marks, and collects the straight-run points in a polyline. The end side
 * overwrites the start side's length and geometry variables, so the two halves must run in that
 * order. Finally the polyline, the accumulated cut length and the joint lengths go to
 * DrawRebarLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Rebar;
using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Render;
using AxVDrawLib5;
using NORBEVIA.MathLib;
using System.Windows.Forms;
using NORBEVIA.Code;
using DBMS.AppDB.DataClass;
using DrawLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
	public partial class PartialContBeamRebarDrawManager
	{
		#region Public Methods (Draw)

		/// <summary> 메인 주근 배근 상세정보 그리기 </summary>
		/// <param name="DA"> 도면 그리기 객체 </param>
		/// <param name="contRebarInfoList"> 연속보 주근 배근 정보 </param>
		/// <param name="dColLayT"> 기둥 피복 두께 </param>
		/// <param name="dColLayStep"> 기둥 배근간 간격 </param>
		/// <param name="isTop"> 상부 여부 </param>
		/// <returns> 그리기 실패시 false를 리턴한다. </returns>
		private bool DrawMainRebarDetail(
			VCadDrawTool DA, List<ContRebarInfo> contRebarInfoList,
			double dColLayT, double dColLayStep, bool isTop)
		{
			// Horizontal offset that moves dimension texts clear of the hook legs. It is
			// subtracted from x on the start side and added on the end side.
			double c_text_outerDist = 20;

			// The column inner cover is the base of colLayT, which sets how far the bar's bent leg
			// sits inside the column.
			double dColLayT_Col = ParaManager.Instance.ColumnCode.Cover_Inner;
			// Outer beam cover, scaled by _dDistScale. Every bar point is offset by this amount
			// from the beam outline along beamNormalVec.
			double coverOuter = ParaManager.Instance.BeamCode.Cover_Outer * _dDistScale;

			for (int i = 0; i < contRebarInfoList.Count; i++)
			{
				// Bottom layers are counted in reverse for the row layer. With
				// _detailRebarLayerCountBot = 3, Index 0 becomes layer 2, so bottom rows are
				// stacked in the opposite order to top rows.
				ContRebarInfo info = contRebarInfoList[i];

				// 배근 층수
				int layer = isTop ? info.Index : _detailRebarLayerCountBot - 1 - info.Index;

				// 정착장,후크, 겹침 이음장
				double anchorLen = 0, hookLen = 0, hookRad = 0, jointLen = 0;

				// Holds the points of the bar's straight run, start end first. Hook arcs and legs
				// are drawn directly and never added here.
				Point2DList p1 = new Point2DList();

				// Connection units for the beams where the bar starts and ends. The skip check
				// below shows IndexStart and IndexEnd may name the same beam.
				ContRebarBeamConnectUnit startInfo = _contRebarBeamConnect[info.IndexStart];
				ContRebarBeamConnectUnit endInfo = _contRebarBeamConnect[info.IndexEnd];

				// 휨상세 외곽선 정보
				ContRebarBeamUnitOutline startOutline = GetContRebarBeamUnitOutline(info.IndexStart, info);
				ContRebarBeamUnitOutline endOutline = GetContRebarBeamUnitOutline(info.IndexEnd, info);

				// 피복, 기둥배근, 기둥간격
				int colLayer = Math.Max(0, info.Layer - 1);
				// colLayer is info.Layer minus one, floored at zero, so Layer 0 and Layer 1 both
				// sit at the bare inner cover. For example, cover 40, step 25 and Layer 3 give 40
				// + 25 * 2 = 90.
				double colLayT = dColLayT_Col + dColLayStep * colLayer;

				// Divides the fixed AbsContRebarBeamDraw distances used in the row gap below.
				double dDimScale = ParaManager.Instance.UnitLengthFactor;

				Point2D startPos, startPosOpp;
				Point2D endPos, endPosOpp;
				// For each end, IsNormalConnect chooses between the main and the opposite section
				// corner. Top bars use the T corners and bottom bars the B corners. The true/false
				// argument picks the left (L) or right (R) corner.
				if (isTop)
				{
					startPos = startInfo.IsNormalConnect(isTop, 1, true, colLayer) ?
						startOutline.MainSect_TL : startOutline.OppMainSect_TL;

					startPosOpp = startInfo.IsNormalConnect(isTop, 1, false, colLayer) ?
						startOutline.MainSect_TR : startOutline.OppMainSect_TR;

					endPos = endInfo.IsNormalConnect(isTop, 1, true, colLayer) ?
						endOutline.MainSect_TL : endOutline.OppMainSect_TL;

					endPosOpp = endInfo.IsNormalConnect(isTop, 1, false, colLayer) ?
						endOutline.MainSect_TR : endOutline.OppMainSect_TR;
				}
				else
				{
					startPos = startInfo.IsNormalConnect(isTop, 1, true, colLayer) ?
						startOutline.MainSect_BL : startOutline.OppMainSect_BL;

					startPosOpp = startInfo.IsNormalConnect(isTop, 1, false, colLayer) ?
						startOutline.MainSect_BR : startOutline.OppMainSect_BR;

					endPos = endInfo.IsNormalConnect(isTop, 1, true, colLayer) ?
						endOutline.MainSect_BL : endOutline.OppMainSect_BL;

					endPosOpp = endInfo.IsNormalConnect(isTop, 1, false, colLayer) ?
						endOutline.MainSect_BR : endOutline.OppMainSect_BR;
				}

				// Skips, without drawing anything, a bar whose ends are both centre cuts on the
				// same beam at the same position with all three corner points coinciding, since it
				// has no length.
				if (info.ConnectTypeStart == RebarConnectType.CutttingCenter
					&& info.ConnectTypeEnd == RebarConnectType.CutttingCenter
					&& info.IndexStart == info.IndexEnd && info.PosStart == info.PosEnd
					&& startPos == endPos && startPos == endPosOpp)
					continue;

				// Text height and gap come from the inner dimension style, divided by both scale
				// factors. They size the vertical bands between rows.
				double dTextHeight = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD / _dScaleForm / _dScale;
				double dTextGap = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC / _dScaleForm / _dScale;

				// 라인 뛰우는 값 산정
				double dVirtLineGap =
					-(_maxElevationGap + AbsContRebarBeamDraw.ColumnDist / dDimScale)
					- (AbsContRebarBeamDraw.SeprateDIst / dDimScale + dTextGap + dTextHeight) * 3
					- (_maxSectHeight + dTextGap + dTextHeight) * (layer + 1 + (isTop ? 0 : _detailRebarLayerCountTop));

				// dVirtLineGap, computed just above, is negative. It clears the elevation gap and
				// column distance, then three separator bands, then one band of section height
				// plus text per row. Bottom rows also add _detailRebarLayerCountTop bands, so with
				// 2 top layers the first bottom row uses 0 + 1 + 2 = 3 bands and falls below every
				// top row.
				double startCut = 0;
				double endCut = 0;
				// startCut and endCut are the x coordinates where the straight run is measured.
				// The MainSide values are subtracted from it and the Hook values add leg lengths,
				// and together they give cutlen at the end.
				double startHook = 0;
				double endHook = 0;
				double startJointLength = 0;
				double endJointLength = 0;
				double startMainSide = 0;
				double endMainSide = 0;

				// 정착길이
				if (isTop)
				{
					// Start-end code lengths are requested with position argument 0, and the next
					// argument is 0 for top and 1 for bottom. Any failed lookup returns false at
					// once, and rows drawn in earlier iterations stay on the drawing.
					if (!GetAnchorLength(startInfo, 0, 0, ref anchorLen)) return false;
				}
				else
				{
					if (!GetAnchorLength(startInfo, 0, 1, ref anchorLen)) return false;
				}

				// 후크길이, 후크반지름
				if (isTop)
				{
					if (!GetHookLength(startInfo, 0, 0, ref hookLen, ref hookRad)) return false;
				}
				else
				{
					if (!GetHookLength(startInfo, 0, 1, ref hookLen, ref hookRad)) return false;
				}

				// 이음길이
				if (isTop)
				{
					if (!GetJointLength(startInfo, 0, 0, ref jointLen)) return false;
				}
				else
				{
					if (!GetJointLength(startInfo, 0, 1, ref jointLen)) return false;
				}

				p1.Clear();

				// On the start side, beamUnitVec runs from the left to the right upper corner of
				// the start beam. The normal turns the opposite way for top and bottom bars.
				Vector2D beamUnitVec = new Vector2D(startOutline.Beam_LU, startOutline.Beam_RU).Normalize;
				Vector2D beamNormalVec = isTop ? beamUnitVec.RotateR90 : beamUnitVec.RotateL90;
				// isSucceed gathers the results of the column corner lookups. If any lookup fails,
				// both intersection points fall back to the outline's column corners.
				bool isSucceed = true;

				// 보 기준선 연장 교차점
				Point2D interStart = new Point2D();
				// A column below-left takes precedence over one above-left. Its face line through
				// the two corner points is extended to meet the beam's upper and lower edges,
				// giving interStart and interEnd. Without a column, the beam's left corners are
				// used.
				Point2D interEnd = new Point2D();

				// 1. 부재상 시작점
				if (ExistLDColumn(info.IndexStart))
				{
					Point2D leftLinePos;
					isSucceed &= GetLDCol_RU(info.IndexStart, out leftLinePos);

					Point2D rightLinePos;

					isSucceed &= GetLDCol_LU(info.IndexStart, out rightLinePos);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						startOutline.Beam_LU, startOutline.Beam_RU, ref interStart);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						startOutline.Beam_LD, startOutline.Beam_RD, ref interEnd);
				}
				else if (ExistLUColumn(info.IndexStart))
				{
					Point2D leftLinePos;
					isSucceed &= GetLUCol_LU(info.IndexStart, out leftLinePos);

					Point2D rightLinePos;

					isSucceed &= GetLUCol_RU(info.IndexStart, out rightLinePos);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						startOutline.Beam_LU, startOutline.Beam_RU, ref interStart);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
					startOutline.Beam_LD, startOutline.Beam_RD, ref interEnd);
				}
				else
				{
					interStart = startOutline.Beam_LU;
					interEnd = startOutline.Beam_LD;
				}

				// The intersections are still computed when a lookup fails, but their results are
				// replaced here.
				if (isSucceed==false)
				{
					interStart = startOutline.Column_LU;
					interEnd = startOutline.Column_LD;
				}

				// sp1 is the beam-end corner moved by the cover. sp2 is the column intersection
				// moved by colLayT along the beam and by the cover, and is the bend corner.
				// basePos to sp3 spans the section depth and gives colNormalVec. sp4 lies near the
				// opposite beam corner. For bottom bars, the upper and lower roles swap.
				Point2D sp1, sp2, basePos, sp3, sp4;
				if (isTop)
				{
					sp1 = startOutline.Beam_LU.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * beamNormalVec.y);

					sp2 = interStart.Offset(
						colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
						colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);

					basePos = interStart;

					sp3 = interEnd.Offset(
						-coverOuter * beamNormalVec.x,
						-coverOuter * beamNormalVec.y);

					sp4 = startOutline.Beam_LD.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * -beamNormalVec.y);
				}
				else
				{
					sp1 = startOutline.Beam_LD.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * beamNormalVec.y);

					sp2 = interEnd.Offset(
						colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
						colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);

					basePos = interEnd;

					sp3 = interStart.Offset(
						-coverOuter * beamNormalVec.x,
						-coverOuter * beamNormalVec.y);

					sp4 = startOutline.Beam_LU.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * -beamNormalVec.y);
				}
				// The direction the hook leg runs, from the bar's edge across the depth.
				Vector2D colNormalVec = new Vector2D(basePos, sp3).Normalize;

				// Anchor end: the bar runs straight back from sp1 by anchorLen. Setting
				// startMainSide to -anchorLen means the subtraction in cutlen adds the anchor
				// length.
				if (info.ConnectTypeStart == RebarConnectType.Anchor)
				{
					Point2D anchorPos = sp1.Offset(
						-anchorLen * beamUnitVec.x, -anchorLen * beamUnitVec.y);

					p1.Add(anchorPos);
					p1.Add(sp1);

					startCut = sp1.x;
					startMainSide = -anchorLen;
				}
				else if (info.ConnectTypeStart == RebarConnectType.CutttingCenter)
				{
					// A centre cut uses startPos and a right cut uses startPosOpp, each moved by
					// the cover. The bar starts there with no extra length, and an end mark is
					// drawn at the shifted point.
					Point2D position = startPos.Offset(
						coverOuter * beamNormalVec.x, coverOuter * beamNormalVec.y);

					p1.Add(position);

					startCut = position.x;
					startMainSide = 0;

					DrawTensRebarEndMark(DA, position.OffsetY(dVirtLineGap), isTop, isTop==false);
				}
				else if (info.ConnectTypeStart == RebarConnectType.CutttingRight)
				{
					Point2D position = startPosOpp.Offset(
						coverOuter * beamNormalVec.x, coverOuter * beamNormalVec.y);

					p1.Add(position);

					startCut = position.x;
					startMainSide = 0;

					DrawTensRebarEndMark(DA, position.OffsetY(dVirtLineGap), isTop, isTop==false);
				}
				// 후크 조인트
				else if (info.ConnectTypeStart == RebarConnectType.HookBeam ||
					info.ConnectTypeStart == RebarConnectType.HookColumn)
				{
					// HookJoint 여부 검색
					if (info.IndexStart > 0 && this._contRebarBeam.ConnectColList[info.IndexStart * 2 + 1] == 0)
					{
						// This runs when the start beam is not the first and ConnectColList at
						// IndexStart * 2 + 1 is zero. If this beam's direction has a smaller y
						// component than the previous beam's, sp2 moves to where the two beams'
						// upper edges cross (lower edges for bottom bars), offset as before.
						ContRebarBeamUnitOutline startPrevOutline = GetContRebarBeamUnitOutline(info.IndexStart - 1);
						Vector2D startPrevBeamUnitVec = new Vector2D(startPrevOutline.Beam_LU, startPrevOutline.Beam_RU).Normalize;

						if (Constants.Lessthan(beamUnitVec.y, startPrevBeamUnitVec.y))
						{
							Point2D crossPos;
							if (isTop)
							{
								Geo2D.GetLineLineCross(startOutline.Beam_LU, startOutline.Beam_RU,
									startPrevOutline.Beam_LU, startPrevOutline.Beam_RU, out crossPos);
							}
							else
							{
								Geo2D.GetLineLineCross(startOutline.Beam_LD, startOutline.Beam_RD,
									startPrevOutline.Beam_LD, startPrevOutline.Beam_RD, out crossPos);
							}

							sp2 = crossPos.Offset(colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
								colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);
						}
					}

					double dHookRad = hookRad / 2; // 안쪽으로 hookRad / 2의 반경이 돈다
					Point2D midPoint, beforePoint, afterPoint;

					// GetArcPoint rounds the corner at sp2 between the column and beam directions.
					// beforePoint joins the straight run in p1, and afterPoint is where the leg
					// starts.
					GetArcPoint(sp2, colNormalVec, beamUnitVec, true,
						dHookRad, out midPoint, out beforePoint, out afterPoint);

					Point2D extendPos;
					// extendPos is where the leg, run from afterPoint along colNormalVec, meets
					// the line through sp4 along the beam. The distance from sp2 to extendPos is
					// therefore the room the leg has.
					Geo2D.GetLineLineCross(new Line2D(afterPoint, colNormalVec), new Line2D(sp4, beamUnitVec), out extendPos);

					// Anchorage still needed after the run from sp1 to sp2. For example, anchorLen
					// 600 with 200 between the points leaves 400.
					double actualStart = anchorLen - sp1.GetDistance(sp2);
					// When the leg fits, it is made at least hookLen long and drawn from
					// afterPoint for actualStart minus the arc radius, with a label at its middle.
					// Atan gives -90 to 90 degrees and negative angles get 180 added, so the text
					// angle lies between 0 and 180.
					if (Constants.EqualGreaterthan(Geo2D.GetDistance(sp2, extendPos), actualStart))
					{
						if (actualStart < hookLen) actualStart = hookLen;

						startHook = actualStart;

						double p4 = actualStart - dHookRad;

						if (p4 > 0)
						{
							Point2D p2 = afterPoint + p4 * colNormalVec;

							DrawLine(DA, p2.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));

							Point2D p3 = afterPoint + p4 / 2 * colNormalVec;

							double dDimAngle = Math.Atan(
								(afterPoint.OffsetY(dVirtLineGap).y - p2.OffsetY(dVirtLineGap).y) /
								(afterPoint.OffsetY(dVirtLineGap).x - p2.OffsetY(dVirtLineGap).x)
								) * 180 / Math.PI;

							if (dDimAngle < 0) dDimAngle += 180;
							if (dDimAngle > 180) dDimAngle -= 180;

							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(actualStart)), p3.OffsetY(dVirtLineGap).OffsetX(-c_text_outerDist), TextStyleName_Dim, 21, dDimAngle);
						}
						else
						{
							// A leg no longer than the arc radius gets only a label, placed
							// vertically at 90 degrees.
							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(actualStart)), afterPoint.OffsetY(dVirtLineGap).OffsetX(-c_text_outerDist), TextStyleName_Dim, 21, 90);
						}
					}
					else
					{
						// 원작도, 연장점, 직선이랑 만나는 접점
						Point2D extend_A, extend_B, extend_C;

						// When the leg is too short, a second arc at extendPos turns the bar along
						// the beam, and the rest of actualStart (at least hookLen) continues from
						// extend_B. For example, 400 needed with 300 of room and hookLen 150: the
						// leg label reads 300, the remaining 100 is raised to 150, and startHook
						// becomes 450.
						GetArcPoint(extendPos, beamUnitVec, -colNormalVec, true, dHookRad, out extend_A, out extend_C, out extend_B);

						// Top and bottom bars pass the two arc end points in opposite order,
						// matching the flipped normal.
						if (isTop == false)
						{
							DrawArc(DA, extend_A.OffsetY(dVirtLineGap), extend_B.OffsetY(dVirtLineGap), extend_C.OffsetY(dVirtLineGap));
						}
						else
						{
							DrawArc(DA, extend_A.OffsetY(dVirtLineGap), extend_C.OffsetY(dVirtLineGap), extend_B.OffsetY(dVirtLineGap));
						}
						// 연장선그리기
						DrawLine(DA, extend_C.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));

						// 치수선 각도 구하기 : angle
						double angle = Math.Atan((afterPoint.y - extend_C.y) / (afterPoint.x - extend_C.x)) * 180 / Math.PI;

						if (angle < 0) angle += 180;
						if (angle > 180) angle -= 180;

						// 중간 치수예(연장한 치수)
						Point2D interMiddlePoint = new Point2D((extendPos.x + sp2.x) / 2, (extendPos.y + sp2.y) / 2);

						// 연장한 치수 구하기 : interValue
						double interValue = sp2.GetDistance(extendPos);

						DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(interValue)), interMiddlePoint.OffsetY(dVirtLineGap).OffsetX(-c_text_outerDist), TextStyleName_Dim, 21, angle);

						double val = (actualStart - interValue);
						if (val < hookLen) val = hookLen;

						if (val > dHookRad)
						{
							DrawLine(DA, extend_B.OffsetY(dVirtLineGap), (extend_B + (val - dHookRad) * beamUnitVec).OffsetY(dVirtLineGap));
							Point2D sp, ep;
							sp = extend_B.OffsetY(dVirtLineGap);
							ep = (extend_B + (val - dHookRad) * beamUnitVec).OffsetY(dVirtLineGap);
							// The text angle is held between -90 and 90 degrees. Alignment 24 is
							// used for top bars and 21 for bottom bars.
							double dimangle = Math.Atan(((ep.y - sp.y) / (ep.x - sp.x))) * 180 / Math.PI;

							if (dimangle > 90)
								dimangle = dimangle - 180;
							if (dimangle < -90)
								dimangle = dimangle + 180;

							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(val)), (extend_B + (val - dHookRad) / 2 * beamUnitVec).OffsetY(dVirtLineGap).OffsetY(-c_text_outerDist), TextStyleName_Dim, isTop ? 24 : 21, dimangle);
						}
						else
						{
							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(val)), extend_B.OffsetY(dVirtLineGap).OffsetY(-c_text_outerDist), TextStyleName_Dim, isTop ? 24 : 21);
						}

						startHook = interValue + val;
					}

					// The corner arc at sp2 is drawn in both branches, with the end points in
					// opposite order for top and bottom.
					if (isTop == false)
					{
						DrawArc(DA, midPoint.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap), beforePoint.OffsetY(dVirtLineGap));
					}
					else
					{
						DrawArc(DA, midPoint.OffsetY(dVirtLineGap), beforePoint.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));
					}

					// Only beforePoint enters p1 from the hook. With a left column, sp1 follows
					// it, so the run continues from the bend along the beam.
					p1.Add(beforePoint);

					if (startInfo.ExistLeftColumn)
					{
						p1.Add(sp1);
					}

					// The run is measured from sp2's x, with the column inner cover taken off.
					// startJointLength is the horizontal distance from sp2 to where the arc meets
					// the beam run.
					startCut = sp2.x;
					startMainSide = ParaManager.Instance.ColumnCode.Cover_Inner;

					startJointLength = beforePoint.x - startCut;
				}
				else if (info.ConnectTypeStart == RebarConnectType.SpliceCenter)
				{
					// Centre splice: the bar starts half a lap before mid-span of the upper beam
					// length. For example, 6000 and a lap of 800 give 6000 / 2 - 400 = 2600 from
					// sp1, centring the lap on the span.
					double dSpliceLen = startOutline.BeamLength_U / 2 - jointLen / 2;
					Point2D position = sp1.Offset(dSpliceLen * beamUnitVec.x, dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					startCut = position.x;
					startMainSide = 0;
				}
				else if (info.ConnectTypeStart == RebarConnectType.SpliceColumn)
				{
					// Column splice: the start lies behind sp1 by half the left column width plus
					// half the lap.
					double dSpliceLen = startOutline.ColumnWidth_L / 2 + jointLen / 2;
					Point2D position = sp1.Offset(-dSpliceLen * beamUnitVec.x, -dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					startCut = position.x;
					startMainSide = 0;
				}
				else if (info.ConnectTypeStart == RebarConnectType.SpliceRight)
				{
					// Right splice: the lap is centred at three quarters of the span. For example,
					// 6000 * 3 / 4 - 400 = 4100 from sp1.
					double dSpliceLen = startOutline.BeamLength_U * 3 / 4 - jointLen / 2;
					Point2D position = sp1.Offset(dSpliceLen * beamUnitVec.x, dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					startCut = position.x;
					startMainSide = 0;
				}

				// 끝정착 부분
				// 정착길이
				if (isTop)
				{
					// 주근 정착길이
					if (!GetAnchorLength(endInfo, 2, 0, ref anchorLen)) return false;
				}
				else
				{
					// 주근 정착길이
					if (!GetAnchorLength(endInfo, 2, 1, ref anchorLen)) return false;
				}

				// 후크길이, 후크반지름
				if (isTop)
				{
					// End-side code lengths use position argument 2 and overwrite the start
					// values, which are no longer read after this point.
					if (!GetHookLength(endInfo, 2, 0, ref hookLen, ref hookRad)) return false;
				}
				else
				{
					if (!GetHookLength(endInfo, 2, 1, ref hookLen, ref hookRad)) return false;
				}

				// 이음길이
				if (isTop)
				{
					if (!GetJointLength(endInfo, 2, 0, ref jointLen)) return false;
				}
				else
				{
					if (!GetJointLength(endInfo, 2, 1, ref jointLen)) return false;
				}

				// On the end side, beamUnitVec runs from the right to the left upper corner and
				// the rotation is swapped. Reversing the vector and swapping the turn cancel out,
				// so beamNormalVec points the same way as on the start side, while offsets along
				// beamUnitVec now move into the span from the right end.
				beamUnitVec = new Vector2D(endOutline.Beam_RU, endOutline.Beam_LU).Normalize;
				beamNormalVec = isTop ? beamUnitVec.RotateL90 : beamUnitVec.RotateR90;

				// 보 기준선 연장 교차점
				isSucceed = true;
				// The column lookup mirrors the start side: a column below-right takes precedence
				// over one above-right, and the right corners are the fallback.
				interStart = new Point2D();
				interEnd = new Point2D();

				if (ExistRDColumn(info.IndexEnd))
				{
					Point2D leftLinePos;

					isSucceed &= GetRDCol_RD(info.IndexEnd, out leftLinePos);

					Point2D rightLinePos;

					isSucceed &= GetRDCol_LD(info.IndexEnd, out rightLinePos);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						endOutline.Beam_LU, endOutline.Beam_RU, ref interStart);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						endOutline.Beam_LD, endOutline.Beam_RD, ref interEnd);
				}
				else if (ExistRUColumn(info.IndexEnd))
				{
					Point2D leftLinePos;

					isSucceed &= GetRUCol_LD(info.IndexEnd, out leftLinePos);

					Point2D rightLinePos;

					isSucceed &= GetRUCol_RD(info.IndexEnd, out rightLinePos);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						endOutline.Beam_LU, endOutline.Beam_RU, ref interStart);

					Geo2D.GetIntersectPointByExtendedBothLine(leftLinePos, rightLinePos,
						endOutline.Beam_LD, endOutline.Beam_RD, ref interEnd);
				}
				else
				{
					interStart = endOutline.Beam_RU;
					interEnd = endOutline.Beam_RD;
				}

				if (isSucceed==false)
				{
					interStart = endOutline.Column_RU;
					interEnd = endOutline.Column_RD;
				}

				// sp1 to sp4 are rebuilt from the right corners with the same roles as on the
				// start side.
				if (isTop)
				{
					sp1 = endOutline.Beam_RU.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * beamNormalVec.y);

					sp2 = interStart.Offset(
						colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
						colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);

					basePos = interStart;

					sp3 = interEnd.Offset(
						-coverOuter * beamNormalVec.x,
						-coverOuter * beamNormalVec.y);

					sp4 = endOutline.Beam_RD.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * -beamNormalVec.y);
				}
				else
				{
					sp1 = endOutline.Beam_RD.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * beamNormalVec.y);

					sp2 = interEnd.Offset(
						colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
						colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);

					basePos = interEnd;

					sp3 = interStart.Offset(
						-coverOuter * beamNormalVec.x,
						-coverOuter * beamNormalVec.y);

					sp4 = endOutline.Beam_RU.Offset(
						coverOuter * beamNormalVec.x,
						coverOuter * -beamNormalVec.y);
				}
				colNormalVec = new Vector2D(basePos, sp3).Normalize;

				if (info.ConnectTypeEnd == RebarConnectType.HookBeam ||
					info.ConnectTypeEnd == RebarConnectType.HookColumn)
				{
					// Hook 여부 검색
					if (info.IndexEnd < _contBeamCount - 1 && this._contRebarBeam.ConnectColList[info.IndexEnd * 2 + 3] == 0)
					{
						// Mirrors the start hook check. This runs for a beam that is not the last,
						// when ConnectColList at IndexEnd * 2 + 3 is zero. The next beam's
						// reversed direction is compared, and if its y component is greater, sp2
						// moves to the crossing of the two edges.
						ContRebarBeamUnitOutline endPrevOutline = GetContRebarBeamUnitOutline(info.IndexEnd + 1);
						Vector2D endPrevBeamUnitVec = new Vector2D(endPrevOutline.Beam_RU, endPrevOutline.Beam_LU).Normalize;

						if (Constants.Greaterthan(endPrevBeamUnitVec.y, beamUnitVec.y))
						{
							Point2D crossPos;
							if (isTop)
							{
								Geo2D.GetLineLineCross(endOutline.Beam_LU, endOutline.Beam_RU,
									endPrevOutline.Beam_LU, endPrevOutline.Beam_RU, out crossPos);
							}
							else
							{
								Geo2D.GetLineLineCross(endOutline.Beam_LD, endOutline.Beam_RD,
									endPrevOutline.Beam_LD, endPrevOutline.Beam_RD, out crossPos);
							}

							sp2 = crossPos.Offset(colLayT * beamUnitVec.x + coverOuter * beamNormalVec.x,
								colLayT * beamUnitVec.y + coverOuter * beamNormalVec.y);
						}
					}

					// On the end side sp1 is added before beforePoint, which keeps p1 ordered from
					// start to end.
					if (endInfo.ExistRightColumn)
					{
						p1.Add(sp1);
					}

					double dHookRad = hookRad / 2;

					Point2D midPoint, beforePoint, afterPoint;

					// The false flag selects the corner for the right-hand end. The rest follows
					// the start hook, with texts offset toward +x.
					GetArcPoint(sp2, colNormalVec, beamUnitVec, false, dHookRad,
						out midPoint, out beforePoint, out afterPoint);

					Point2D extendPos;
					Geo2D.GetLineLineCross(new Line2D(afterPoint, colNormalVec), new Line2D(sp4, beamUnitVec), out extendPos);

					double actualStart = anchorLen - sp1.GetDistance(sp2);
					if (Constants.EqualGreaterthan(Geo2D.GetDistance(sp2, extendPos), actualStart))
					{
						if (actualStart < hookLen) actualStart = hookLen;

						endHook = actualStart;

						double p4 = actualStart - dHookRad;

						if (p4 > 0)
						{
							Point2D p2 = afterPoint + p4 * colNormalVec;

							DrawLine(DA, p2.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));

							Point2D p3 = afterPoint + p4 / 2 * colNormalVec;

							// Adding 180 moves the Atan result into the range 90 to 270. For
							// bottom bars, angles under 180 get another 180.
							double dDimAngle = Math.Atan(
								(afterPoint.OffsetY(dVirtLineGap).y - p2.OffsetY(dVirtLineGap).y) /
								(afterPoint.OffsetY(dVirtLineGap).x - p2.OffsetY(dVirtLineGap).x)
								) * 180 / Math.PI + 180;
							if(isTop==false&&dDimAngle < 180)
								dDimAngle = dDimAngle + 180;
							
							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(actualStart)), p3.OffsetY(dVirtLineGap).OffsetX(c_text_outerDist), TextStyleName_Dim, 21, dDimAngle);
						}
						else
						{
							// A leg no longer than the arc radius gets only a label, placed at 270
							// degrees.
							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(actualStart)), afterPoint.OffsetY(dVirtLineGap).OffsetX(c_text_outerDist), TextStyleName_Dim, 21, 270);
						}
					}
					else
					{
						// 원작도, 연장점, 직선이랑 만나는 접점
						Point2D extend_A, extend_B, extend_C;

						// Same second bend as on the start side, with the top and bottom arc point
						// order reversed relative to the start.
						GetArcPoint(extendPos, beamUnitVec, -colNormalVec, true, dHookRad, out extend_A,out extend_C,out extend_B);
						
						if (isTop == false)
						{
							DrawArc(DA, extend_A.OffsetY(dVirtLineGap), extend_C.OffsetY(dVirtLineGap), extend_B.OffsetY(dVirtLineGap));
						}
						else
						{
							DrawArc(DA, extend_A.OffsetY(dVirtLineGap), extend_B.OffsetY(dVirtLineGap), extend_C.OffsetY(dVirtLineGap));
						}

						DrawLine(DA, extend_C.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));

						// 치수선 각도 구하기 : angle
						double angle = Math.Atan((afterPoint.y - extend_C.y) / (afterPoint.x - extend_C.x)) * 180 / Math.PI+180;

						if(isTop==false&&angle < 180)
							angle = angle + 180;						

						// 중간 치수예(연장한 치수)
						Point2D interMiddlePoint = new Point2D((extendPos.x + sp2.x) / 2, (extendPos.y + sp2.y) / 2);

						// 연장한 치수 구하기 : interValue
						double interValue = sp2.GetDistance(extendPos);

						DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(interValue)), interMiddlePoint.OffsetY(dVirtLineGap).OffsetX(c_text_outerDist), TextStyleName_Dim, 21, angle);

						// Remaining length along the beam, raised to at least hookLen, as on the
						// start side.
						double val = (actualStart - extendPos.GetDistance(sp2));
						if (val < hookLen) val = hookLen;

						if (val > dHookRad)
						{
							DrawLine(DA, extend_B.OffsetY(dVirtLineGap), (extend_B + (val - dHookRad) * beamUnitVec).OffsetY(dVirtLineGap));
							Point2D sp, ep;
							sp = extend_B.OffsetY(dVirtLineGap);
							ep = (extend_B + (val - dHookRad) * beamUnitVec).OffsetY(dVirtLineGap);
							double dimangle = Math.Atan(((ep.y - sp.y) / (ep.x - sp.x))) * 180 / Math.PI;


							if (dimangle > 90)
								dimangle = dimangle - 180;
							if (dimangle < -90)
								dimangle = dimangle + 180;

							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(val)), (extend_B + (val - dHookRad) / 2 * beamUnitVec).OffsetY(dVirtLineGap).OffsetY(-c_text_outerDist), TextStyleName_Dim, isTop?24:21, dimangle);
						}
						else
						{
							DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(val)), extend_B.OffsetY(dVirtLineGap).OffsetY( -c_text_outerDist), TextStyleName_Dim, isTop ? 24 : 21);
						}
						endHook = interValue + val;
					}

					if (isTop == false)
					{
						DrawArc(DA, midPoint.OffsetY(dVirtLineGap), beforePoint.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap));
					}
					else
					{
						DrawArc(DA, midPoint.OffsetY(dVirtLineGap), afterPoint.OffsetY(dVirtLineGap), beforePoint.OffsetY(dVirtLineGap));
					}

					// endJointLength is measured from beforePoint to sp2's x, the mirror of the
					// start side.
					p1.Add(beforePoint);

					endCut = sp2.x;
					endMainSide = ParaManager.Instance.ColumnCode.Cover_Inner;
					endJointLength = endCut - beforePoint.x;
				}
				else if (info.ConnectTypeEnd == RebarConnectType.Anchor)
				{
					// Anchor end: stepping -anchorLen along the reversed beamUnitVec goes past sp1
					// away from the span. endMainSide = -anchorLen adds this length to cutlen.
					p1.Add(sp1);
					p1.Add(sp1 + -anchorLen * beamUnitVec);

					endCut = sp1.x;
					endMainSide = -anchorLen;
				}
				else if (info.ConnectTypeEnd == RebarConnectType.CutttingLeft)
				{
					// A left cut uses endPos and a centre cut uses endPosOpp. The end mark's last
					// flag is isTop here, the opposite of the start side.
					Point2D position = endPos.Offset(
						coverOuter * beamNormalVec.x, coverOuter * beamNormalVec.y);

					p1.Add(position);

					endCut = position.x;
					endMainSide = 0;

					DrawTensRebarEndMark(DA, position.OffsetY(dVirtLineGap), isTop, isTop);
				}
				else if (info.ConnectTypeEnd == RebarConnectType.CutttingCenter)
				{
					Point2D position = endPosOpp.Offset(
						coverOuter * beamNormalVec.x, coverOuter * beamNormalVec.y);

					p1.Add(position);

					endCut = position.x;
					endMainSide = 0;

					DrawTensRebarEndMark(DA, position.OffsetY(dVirtLineGap), isTop, isTop);
				}
				else if (info.ConnectTypeEnd == RebarConnectType.SpliceCenter)
				{
					// Centre splice from the right end: half the span less half the lap, measured
					// back into the span from sp1.
					double dSpliceLen = endOutline.BeamLength_U / 2 - jointLen / 2;
					Point2D position = sp1.Offset(dSpliceLen * beamUnitVec.x, dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					endCut = position.x;
					endMainSide = 0;
				}
				else if (info.ConnectTypeEnd == RebarConnectType.SpliceColumn)
				{
					// Column splice: the end lies beyond sp1 by half the right column width plus
					// half the lap.
					double dSpliceLen = endOutline.ColumnWidth_R / 2 + jointLen / 2;
					Point2D position = sp1.Offset(-dSpliceLen * beamUnitVec.x, -dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					endCut = position.x;
					endMainSide = 0;
				}
				else if (info.ConnectTypeEnd == RebarConnectType.SpliceRight)
				{
					// Right splice from the right end: a quarter span less half the lap, so the
					// lap centre falls at three quarters of the span, as on the start side. For
					// example, 6000 / 4 - 400 = 1100.
					double dSpliceLen = endOutline.BeamLength_U / 4 - jointLen / 2;
					Point2D position = sp1.Offset(dSpliceLen * beamUnitVec.x, dSpliceLen * beamUnitVec.y);

					p1.Add(position);

					endCut = position.x;
					endMainSide = 0;
				}

				// 가상 이동 적용
				for (int j = 0; j < p1.Count; j++)
				{
					// Only p1's points are moved here. Arcs, legs and texts were already drawn
					// shifted by dVirtLineGap.
					p1[j] = p1[j].OffsetY(dVirtLineGap);
				}

				p1 = p1.MergePolyLine();

				// 절단 길이 = endCut - startCut - startMainSide - endMainSide + startHook + endHook
				double cutlen = endCut - startCut - startMainSide - endMainSide + startHook + endHook;

				// cutlen, computed above, uses only the x coordinates of the cut points, so a
				// sloped run counts by its horizontal extent. For example, startCut 1000, endCut
				// 7000, a start hook (MainSide 40, hook 450) and an end anchor (MainSide -600)
				// give 7000 - 1000 - 40 + 600 + 450 = 7010.
				string layerText = isTop ?
					TC._K("TOP_") :
					TC._K("BOTTOM_");

				// Joint lengths stay 0 for ends that are not hooks.
				DrawRebarLine(DA, p1, layerText, info.RebarDia, cutlen, info.RebarCount,
					isTop, TextStyleName_Dim, startJointLength, endJointLength);
			}

			// Reached only after every bar in the list has been drawn or skipped.
			return true;
		}

		#endregion
	}
}
