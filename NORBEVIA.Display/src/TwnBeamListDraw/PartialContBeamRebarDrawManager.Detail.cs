/*
 * Looks up rebar lengths from the preference tables, counts the top and bottom detail layers, and
 * draws the main-rebar leader details and their separator lines for a partial continuous beam.
 * SetDetailRebarCount and DrawMainRebarDetail each rebuild the same top and bottom ContRebarInfo
 * lists from GetRebarSectArray and the member length and height lists. Both use the left sections
 * for the top list and the right sections for the bottom list. The layer counts are stored in
 * _detailRebarLayerCountTop and _detailRebarLayerCountBot, and the separator drawing reads them to
 * place its lines. So the counting pass has to run for the current beam before the separators are
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// 부분라멘 지하기둥 타입 연속보 배근 2D 도면(기둥, 보 부분 배근도)을 그린다.
    /// </summary>
    public partial class PartialContBeamRebarDrawManager
    {
        #region 메소드
        //철근 기본 길이를 mm단위로 구한다.
        //철근 기본 길이,이음 기본 길이, 정착 기본 길이, 제작 길이
        private static void GetRebarLength(bool isTop, uint fc, uint fy, uint rebarDia, out double devLength, out double spliceLength, out double hookLength, out double productLength)
        {
            // Each output starts at 0.0 and keeps that value whenever a lookup key is missing, so
            // a missing table entry gives a zero length instead of an exception.
            DBMS.AppDB.DataClass.Parameters.DevTensionHook mainRebarMap = DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.DevTensionHookMap.CurrentData;
            devLength = 0.0;
            // devLength is read from the hook development table, nested as yield strength, then
            // concrete strength, then bar diameter. All three keys must be present or the value
            // stays 0.0.
            if (mainRebarMap.Rebars.ContainsKey(fy) && mainRebarMap.Rebars[fy].ContainsKey(fc) && mainRebarMap.Rebars[fy][fc].ContainsKey(rebarDia))
            {
                devLength = mainRebarMap.Rebars[fy][fc][rebarDia];
            }

            productLength = 0.0;
            DBMS.AppDB.DataClass.Parameters.T_RebarLength_Map ProductLengthMap = DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.RebarProductLength.Beam;
            if (ProductLengthMap.ContainsKey(rebarDia))
            {
                // The product table is keyed by diameter only, and its value is multiplied by
                // 1000, so a stored 8 becomes 8000.0 for the mm result.
                productLength = ProductLengthMap[rebarDia] * 1000.0;
            }

            spliceLength = 0.0;
            DBMS.AppDB.DataClass.Parameters.DevTensionRebar spliceRebarMap = DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.CurrentData;
            // isTop chooses the top-bar splice table over the normal one, and both tables use the
            // same fy, fc, diameter nesting.
            if (isTop)
            {
                if (spliceRebarMap.TopRebars.ContainsKey(fy) && spliceRebarMap.TopRebars[fy].ContainsKey(fc) && spliceRebarMap.TopRebars[fy][fc].ContainsKey(rebarDia))
                {
                    spliceLength = spliceRebarMap.TopRebars[fy][fc][rebarDia];
                }
            }
            else
            {
                if (spliceRebarMap.NormalRebars.ContainsKey(fy) && spliceRebarMap.NormalRebars[fy].ContainsKey(fc) && spliceRebarMap.NormalRebars[fy][fc].ContainsKey(rebarDia))
                {
                    spliceLength = spliceRebarMap.NormalRebars[fy][fc][rebarDia];
                }
            }

            hookLength = 0.0;
            DBMS.AppDB.DataClass.Parameters.T_RebarHook_Map hookMap = DBMS.AppDB.DataClass.ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.MainRebar;
            if (hookMap.ContainsKey(rebarDia))
            {
                // Only the A90 entry of the main-rebar standard hook for this diameter is returned
                // as hookLength.
                hookLength = hookMap[rebarDia].A90;
            }

        }

        //기둥상세 주근 인출선 단수 결정
        private void SetDetailRebarCount()
        {
            PartialContBeamRebarDrawManager.RebarSect[] lSects;
            PartialContBeamRebarDrawManager.RebarSect[] rSects;
            // This builds the same section arrays and info lists as DrawMainRebarDetail, so the
            // counted layers match the drawn ones.
            GetRebarSectArray(_contRebarBeam, out lSects, out rSects);

            List<double> memberLengthList = _contRebarBeam.GetMembLengthList();
            List<double> memberHeightList = _contRebarBeam.GetMembHeightList();
            bool isGirder = _contRebarBeam.IsGirder;

            List<PartialContBeamRebarDrawManager.ContRebarInfo> topContRebarInfoList = GenerateContRebarInfoList(lSects, memberLengthList, memberHeightList, true, isGirder);
            List<PartialContBeamRebarDrawManager.ContRebarInfo> botContRebarInfoList = GenerateContRebarInfoList(rSects, memberLengthList, memberHeightList, false, isGirder);

            // The layer count is the highest Index plus one, so indexes 0, 1, 2 give 3. An empty
            // list still gives 1 because maxIndex starts at 0.
            int maxIndex = 0;
            foreach (PartialContBeamRebarDrawManager.ContRebarInfo item in topContRebarInfoList)
            {
                maxIndex = Math.Max(maxIndex, item.Index);
            }
            _detailRebarLayerCountTop = maxIndex + 1;

            //아래는 Reverse를 사용해야 함
            botContRebarInfoList.Reverse();
            maxIndex = 0;
            foreach (PartialContBeamRebarDrawManager.ContRebarInfo item in botContRebarInfoList)
            {
                maxIndex = Math.Max(maxIndex, item.Index);
            }
            _detailRebarLayerCountBot = maxIndex + 1;       //몇 단인지로 결정
        }

        //기둥배근도 지시선 및 주근 상세보기를 그린다.
        private bool DrawMainRebarDetail(DrawLib.VCadDrawTool DA)
        {
            PartialContBeamRebarDrawManager.RebarSect[] lSects;
            PartialContBeamRebarDrawManager.RebarSect[] rSects;
            GetRebarSectArray(_contRebarBeam, out lSects, out rSects);

            List<double> memberLengthList = _contRebarBeam.GetMembLengthList();
            List<double> memberHeightList = _contRebarBeam.GetMembHeightList();
            bool isGirder = _contRebarBeam.IsGirder;
            List<PartialContBeamRebarDrawManager.ContRebarInfo> topContRebarInfoList = GenerateContRebarInfoList(lSects, memberLengthList, memberHeightList, true, isGirder);
            List<PartialContBeamRebarDrawManager.ContRebarInfo> botContRebarInfoList = GenerateContRebarInfoList(rSects, memberLengthList, memberHeightList, false, isGirder);

            //인출선을 그릴 기준 거리 선언
            double dbDimOffsetY1 = 50.0;
            double dbDimOffsetY2 = 60.0;
            double dbDimOffsetY3 = 80.0;

            //기둥 주근상세 지시선을 상단에서 부터 그림
            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            // The five-argument overload draws the given list. Here true marks the top pass, which
            // uses offsets 50 and 60.
            DrawMainRebarDetail(DA, topContRebarInfoList, dbDimOffsetY1, dbDimOffsetY2, true);

            //지시선을 기둥 하단에서 부터 그림
            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            // The bottom pass passes false for the side flag and uses 80 instead of 50 as its
            // first offset, while the second offset stays 60.
            DrawMainRebarDetail(DA, botContRebarInfoList, dbDimOffsetY3, dbDimOffsetY2, false);

            //분리선을 그림
            SetActiveLayer(DA, LineLayerStyleName_SeperateLine);
            // Separator positions come from the stored layer count fields, not from the list
            // counts passed here.
            DrawMainRebarDetailSeprateLine(DA, topContRebarInfoList.Count, botContRebarInfoList.Count);

            // This method always returns true, whatever the drawing calls do.
            return true;
        }

        //기둥배근도 지시선 및 주근 상세보기에서 각 주근단수의 분리선을 그린다.
        private void DrawMainRebarDetailSeprateLine(DrawLib.VCadDrawTool DA, int topRebarCount, int botRebarCount)
        {
            //기본 치수보조선, 치수선 길이 설정
            double dbUnitLengthFactor = DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outLine_L = GetContRebarBeamUnitOutline(_contBeamStartIndex);
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outLine_R = GetContRebarBeamUnitOutline(_contBeamEndIndex);

            double dbMaxBeamHeight = double.MinValue;
            for (int i = _contBeamStartIndex; i <= _contBeamEndIndex; i++)
            {
                DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outline = GetContRebarBeamUnitOutline(i);
                NORBEVIA.MathLib.Point2D vertex = outline.Beam_LD;
                double height = Math.Abs((vertex.y - outline.Beam_LU.y));
                if (dbMaxBeamHeight < height)
                {
                    dbMaxBeamHeight = height;
                }
            }

            var dimInBase = DBMS.AppDB.DataClass.ParaManager.Instance.ListDimStyle.Dim_Inner;
            // The inner dimension style's offset and length are divided by both _dScaleForm and
            // _dScale, so the separator spacing follows the drawing scale.
            double dbOffsetY_L1 = (dimInBase.DistanceD / _dScaleForm) / _dScale;
            double dbDimLength = (dimInBase.LengthC / _dScaleForm) / _dScale;

            //기둥 기준 분리선 Y좌표 시작
            double dbSeperatorY_LB = -1.0 * (_maxElevationGap + _maxSectHeight + AbsContRebarBeamDraw.ColumnDist / dbUnitLengthFactor);
            // Each gap band is SeprateDIst divided by the unit factor, plus the dimension length
            // and offset. Each layer row is _maxSectHeight plus the same two values. The top
            // separator sits three gaps and all top rows below dbSeperatorY_LB, and the bottom one
            // sits four gaps and all rows below it. For example, LB -500 with gap 10, row 100, two
            // top layers and one bottom layer gives -730 and -840.
            double dbSeperatorY_LT_TopStart = dbSeperatorY_LB - (AbsContRebarBeamDraw.SeprateDIst / dbUnitLengthFactor + dbDimLength + dbOffsetY_L1) * 3 - (_maxSectHeight + dbDimLength + dbOffsetY_L1) * _detailRebarLayerCountTop;
            double dbSeperatorY_LT_BotStart = dbSeperatorY_LB - (AbsContRebarBeamDraw.SeprateDIst / dbUnitLengthFactor + dbDimLength + dbOffsetY_L1) * 4 - (_maxSectHeight + dbDimLength + dbOffsetY_L1) * (_detailRebarLayerCountTop + _detailRebarLayerCountBot);

            //기둥 기준 분리선
            NORBEVIA.MathLib.Point2D dSeperatorBegin1_L = outLine_L.Column_LU.OffsetY(dbSeperatorY_LT_TopStart);
            // A horizontal line at the top-separator depth spans the first unit's column from
            // Column_LU to Column_RU, drawn with style argument 2.
            NORBEVIA.MathLib.Point2D dSeperatorEnd1_L = outLine_L.Column_RU.OffsetY(dbSeperatorY_LT_TopStart);
            double dSeperatoBeginMx1_L = TransCoordX(dSeperatorBegin1_L.x);
            double dSeperatotBeginMy1_L = TransCoordY(dSeperatorBegin1_L.y);
            double dSeperatorEndMx1_L = TransCoordX(dSeperatorEnd1_L.x);
            double dSeperatotEndMy1_L = TransCoordY(dSeperatorEnd1_L.y);
            DA.DrawLine(dSeperatoBeginMx1_L, dSeperatotBeginMy1_L, dSeperatorEndMx1_L, dSeperatotEndMy1_L, (short)2, 1.0);

            // The same line is drawn under the last unit's column, and it repeats the first line
            // when the start and end indexes are equal.
            NORBEVIA.MathLib.Point2D dSeperatorBegin2_L = outLine_R.Column_LU.OffsetY(dbSeperatorY_LT_TopStart);
            NORBEVIA.MathLib.Point2D dSeperatorEnd2_L = outLine_R.Column_RU.OffsetY(dbSeperatorY_LT_TopStart);
            double dSeperatoBeginMx2_L = TransCoordX(dSeperatorBegin2_L.x);
            double dSeperatotBeginMy2_L = TransCoordY(dSeperatorBegin2_L.y);
            double dSeperatorEndMx2_L = TransCoordX(dSeperatorEnd2_L.x);
            double dSeperatotEndMy2_L = TransCoordY(dSeperatorEnd2_L.y);
            DA.DrawLine(dSeperatoBeginMx2_L, dSeperatotBeginMy2_L, dSeperatorEndMx2_L, dSeperatotEndMy2_L, (short)2, 1.0);

            //보 상단 기준 분리선
            for (int i = _contBeamStartIndex; i <= _contBeamEndIndex; i++)
            {
                DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outline = GetContRebarBeamUnitOutline(i);
                // The vertical line starts at the left column's centre at beam-top height, half of
                // ColumnWidth_L left of Beam_LU. It runs down by the bottom-separator depth, so it
                // crosses both the top and bottom detail bands. Style argument 3 sets it apart
                // from the horizontal lines.
                NORBEVIA.MathLib.Point2D dBeamTopMid = outline.Beam_LU.OffsetX(-outline.ColumnWidth_L / 2.0);
                NORBEVIA.MathLib.Point2D dBeamTopMid2 = dBeamTopMid.OffsetY(dbSeperatorY_LT_BotStart);

                double dBeamTopMidMx = TransCoordX(dBeamTopMid.x);
                double dBeamTopMidMy1 = TransCoordY(dBeamTopMid.y);
                double dBeamTopMidMy2 = TransCoordY(dBeamTopMid2.y);
                DA.DrawLine(dBeamTopMidMx, dBeamTopMidMy1, dBeamTopMidMx, dBeamTopMidMy2, (short)3, 1.0);
            }
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outline2_topStart = GetContRebarBeamUnitOutline(_contBeamEndIndex);
            // The loop covers only left column centres, so the last unit's right column centre is
            // added here to close the final span.
            NORBEVIA.MathLib.Point2D dBeamTopMid_topStart = outline2_topStart.Beam_RU.OffsetX(outline2_topStart.ColumnWidth_R / 2.0);
            NORBEVIA.MathLib.Point2D dBeamTopMid2_topStart = dBeamTopMid_topStart.OffsetY(dbSeperatorY_LT_BotStart);

            double dBeamTopMidMx2_topStart = TransCoordX(dBeamTopMid_topStart.x);
            double dBeamTopMidMy1_topStart = TransCoordY(dBeamTopMid_topStart.y);
            double dBeamTopMidMy2_topStart = TransCoordY(dBeamTopMid2_topStart.y);
            DA.DrawLine(dBeamTopMidMx2_topStart, dBeamTopMidMy1_topStart, dBeamTopMidMx2_topStart, dBeamTopMidMy2_topStart, (short)3, 1.0);

            //사이 기둥 기준 분리선
            for (int i = _contBeamStartIndex + 1; i < _contBeamEndIndex; i++)
            {
                // Interior columns, from start plus one to end minus one, get the same
                // top-separator line, since the two end columns were drawn above.
                DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline outline = GetContRebarBeamUnitOutline(i);
                NORBEVIA.MathLib.Point2D dSeperatorBegin3 = outline.Column_LU.OffsetY(dbSeperatorY_LT_TopStart);
                NORBEVIA.MathLib.Point2D dSeperatorEnd3 = outline.Column_RU.OffsetY(dbSeperatorY_LT_TopStart);

                double dSeperatorBeginMx3 = TransCoordX(dSeperatorBegin3.x);
                double dSeperatorBeginMy3 = TransCoordY(dSeperatorBegin3.y);
                double dSeperatorEndMx3 = TransCoordX(dSeperatorEnd3.x);
                double dSeperatorEndMy3 = TransCoordY(dSeperatorEnd3.y);
                DA.DrawLine(dSeperatorBeginMx3, dSeperatorBeginMy3, dSeperatorEndMx3, dSeperatorEndMy3, (short)2, 1.0);
            }
        }
        #endregion
    }
}
