/*
 * Measures how wide and tall a run of continuous beams will draw, and splits the run into parts
 * that fit given widths. The public entry points reset _startContBeamIndex and _contBeamCount,
 * call Calc_AxisSectDB, and then ask the per-range helpers for a bounding box. These helpers walk
 * ContBeamList and merge each horizontal member's four corners. For girders they widen the box
 * through the MinX and MaxX helpers, and they add any vertical member found at either end. The
 * per-range helpers never call Calc_AxisSectDB themselves and read _axisSectDB and _contRebarBeam
 * directly, so they are meant to run after an entry point on an instance built with the keyed
 * constructor.
 */
using System;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using DrawLib;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// Declares no fields of its own: the beam record, section data, depth scale and distances it
    /// reads all come from AbsContRebarBeamDraw.
    /// </summary>
    public class ContRebarBeamDraw : AbsContRebarBeamDraw
    {
        /// <summary>
        /// 단락 반복보 그리기 클래스
        /// </summary>
        #region - Constructor 
        public ContRebarBeamDraw()
            : base()
        { 

        }
        /// <summary>
        /// Loads the continuous beam record by key. Every method below reads
        /// _contRebarBeam.ContBeamList, so an instance made with the parameterless constructor
        /// needs _contRebarBeam set before any of them is called.
        /// </summary>
        public ContRebarBeamDraw(int contRebarBeamKey)
            : this()
        {
            _contRebarBeamKey = contRebarBeamKey;
            DBManager.Instance.GetContRebarBeam(_contRebarBeamKey, ref _contRebarBeam);
        }
        #endregion

       
        /// <summary>
        ///  설정된 그림의 단락 반복보를 partial 그림 crop 할 수 있는 상태인지 check 및 정보 
        /// </summary>
        /// <param name="limitWidth1"> crop했을때 DrawArea의 width</param>                          
        /// <param name="limitWidth2"> crop했을때 남은 partial Content가 그려질 DrawArea의 width</param>
        /// <param name="partCountList"> 각 단락 반복보의 요소 그린 갯수 </param>
        /// <param name="partWidthList"> 각 단락 반복보의 요소형외부 판단된 width</param>
        /// <param name="partHeightList"> 각 단락 반복보의 요소형외부 판단된 height</param>
        /// <remarks>
        /// height는 relative 한 height임이 차이점 
        /// </remarks>
        public bool GetPartialContBeamBoundary(double limitWidth1, double limitWidth2, ref T_Int_List partCountList, ref T_Double_List partWidthList, ref T_Double_List partHeightList)
        {
            // The range is reset to the whole run; the overload taking sttIndex sets a sub-range
            // instead.
            _startContBeamIndex = 0;
            _contBeamCount = _contRebarBeam.ContBeamList.Count;

            Calc_AxisSectDB();

            partCountList = new T_Int_List();
            partWidthList = new T_Double_List();
            partHeightList = new T_Double_List();

            double width, height;
            GetPartialContBeamBoundary(0, _contBeamCount, out width, out height);
         
            // When the whole run fits the first width, it becomes the single part and no split is
            // tried.
            if (limitWidth1 >= width)
            {
                partCountList.Add(_contBeamCount);
                partWidthList.Add(width);
                partHeightList.Add(height);
            }
            else
            {
                // The first part is found by dropping beam groups from the end, one whole group at
                // a time, until what is left fits limitWidth1. For example, with 5 beams in groups
                // [2, 3], the last group is dropped first, leaving nSum 2, and the first two beams
                // are measured. The group counts are expected to add up to the run's beam count,
                // so that nSum reaches exactly zero once every group has been dropped.
                int nSum = _contBeamCount;
                int grpIndex = _contRebarBeam.GrpContBeamCount - 1;
                do
                {
                    int nGrpBeamCount = _contRebarBeam.GrpContBeamList[grpIndex].Count;
                    nSum -= nGrpBeamCount;

                    // Once every group has been dropped without a fit, the search starts over on
                    // the full run, now measured against the second width.
                    if (nSum == 0)
                    {
                        limitWidth1 = limitWidth2;
                        nSum = _contBeamCount;
                    }

                    GetPartialContBeamBoundary(0, nSum, out width, out height);
                    // If the full run is still wider than limitWidth2, the loop stops with nSum
                    // equal to the whole count. The run then becomes one part, and the split loop
                    // below does not run.
                    if (limitWidth1 < width && nSum == _contBeamCount)
                        break;
                    grpIndex--;
                } while (limitWidth1 < width);

                partCountList.Add(nSum);
                partWidthList.Add(width);
                partHeightList.Add(height);

                // The beams after the first part are packed greedily into further parts against
                // limitWidth2. Each part starts where the last one ended, and count advances by
                // the part's size.
                for (int count = nSum; count < _contBeamCount;)
                {
                    // partSum starts one above the remaining count because the do loop decrements
                    // before measuring. For example, with 5 beams and count 2, partSum starts at
                    // 4, and the first try measures 3 beams (indices 2–4), then 2 beams, and so
                    // on.
                    int partSum = _contBeamCount - count + 1;
                    do
                    {
                        // If even one beam is wider than limitWidth2, the search stops at one beam,
                        // so that part is wider than the limit but count still advances.
                        partSum--;
                        GetPartialContBeamBoundary(count, partSum, out width, out height);

                    } while (limitWidth2 < width && partSum > 1);
                    partCountList.Add(partSum);
                    partWidthList.Add(width);
                    partHeightList.Add(height);
                    count += partSum;
                }
            }
            return true;
        }

        /// <summary>
        /// Partial 되는 단락 반복보 DrawArea에 표시될 영역 구하기
        /// </summary>
        /// <param name="startIndex"> 시작 보의 index</param>
        /// <param name="beamCount"> 갯수 </param>
        /// <param name="width"> 가로 길이</param>
        /// <param name="height">  세로 길이</param>
        public bool GetPartialContBeamBoundary(int startIndex, int beamCount, out double width, out double height)
        {
            width = 0;
            height = 0;

            double minX, minY, maxX, maxY;
            // The large opposite sentinels make the first member's corners always replace them.
            minX = minY = 1e+09;
            maxX = maxY = -1e+09;
            AbsDrawSectHorizontalMember absDrawSectHorzMember = null;
            AxisSectHzEntity hzMember = null;
            double tmpValue = 0;
            int sectKey = 0;




            // Indices are not range-checked here: beamCount must be at least 1, and
            // startIndex..endIndex must lie inside ContBeamList, because the girder lookups below
            // index the list at both ends.
            int endIndex = startIndex + beamCount - 1;
            for (int i = startIndex; i <= endIndex; i++)
            {
                sectKey = _contRebarBeam.ContBeamList[i];
                // When a list entry has no horizontal member, it is mapped through
                // ContRebarBeam.GetBeamKey and looked up again. The mapped key is also the one
                // passed to the factory.
                if (!_axisSectDB.GetHorzMember(sectKey, ref hzMember))
                {
                    sectKey = ContRebarBeam.GetBeamKey(sectKey);
                    _axisSectDB.GetHorzMember(sectKey, ref hzMember);
                }
                // Beam members are built with _depthScale, so the box follows the scaled drawing
                // depth. The column and beam members in the MinX and MaxX helpers are built
                // without it.
                absDrawSectHorzMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, sectKey, hzMember, _depthScale);

                // The left and right extents use the smaller or larger of the upper and lower
                // corners, because a member's ends need not be vertical. The y extents take all
                // four corners.
                tmpValue = Math.Min(absDrawSectHorzMember.LU.x, absDrawSectHorzMember.LD.x);
                if (tmpValue < minX)
                    minX = tmpValue;

                tmpValue = Math.Max(absDrawSectHorzMember.RU.x, absDrawSectHorzMember.RD.x);
                if (tmpValue > maxX)
                    maxX = tmpValue;

                tmpValue = Math.Min(Math.Min(absDrawSectHorzMember.LU.y, absDrawSectHorzMember.LD.y), Math.Min(absDrawSectHorzMember.RU.y, absDrawSectHorzMember.RD.y));
                if (tmpValue < minY)
                    minY = tmpValue;

                tmpValue = Math.Max(Math.Max(absDrawSectHorzMember.LU.y, absDrawSectHorzMember.LD.y), Math.Max(absDrawSectHorzMember.RU.y, absDrawSectHorzMember.RD.y));
                if (tmpValue > maxY)
                    maxY = tmpValue;
            }

            // Only girders get the column and omit-symbol extensions on x. Plain beams keep the x
            // extents of their members.
            if (_contRebarBeam.IsGirder)
            {
                GetPartialContBeamBoundary_MinX(_contRebarBeam, startIndex, ref minX);
                GetPartialContBeamBoundary_MaxX(_contRebarBeam, endIndex, ref maxX);
            }

            AxisSectVcEntity vcMember = null;
            AbsDrawSectVerticalMember absDrawSectVcMember = null;

            // The girder at the start of the range is added only when the key is non-zero, is not
            // a column, and has a vertical member. It can push the box left and in either y
            // direction, but never right.
            sectKey = _contRebarBeam.GetGirderKey(_contRebarBeam.ContBeamList[startIndex], true);
            if (sectKey != 0 &&
                !Const.IsColumn(sectKey) &&
                _axisSectDB.GetVertMember(sectKey, ref vcMember))
            {
                absDrawSectVcMember = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, sectKey, vcMember, _depthScale);

                if (absDrawSectVcMember.PointList.Xmin.x < minX)
                    minX = absDrawSectVcMember.PointList.Xmin.x;

                if (absDrawSectVcMember.PointList.Ymin.y < minY)
                    minY = absDrawSectVcMember.PointList.Ymin.y;

                if (absDrawSectVcMember.PointList.Ymax.y > maxY)
                    maxY = absDrawSectVcMember.PointList.Ymax.y;
            }

            // The end girder mirrors the start girder: it can push the box right and in either y
            // direction.
            sectKey = _contRebarBeam.GetGirderKey(_contRebarBeam.ContBeamList[endIndex], false);
            if (sectKey != 0 &&
                !Const.IsColumn(sectKey) &&
                _axisSectDB.GetVertMember(sectKey, ref vcMember))
            {
                absDrawSectVcMember = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, sectKey, vcMember, _depthScale);

                if (absDrawSectVcMember.PointList.Xmax.x > maxX)
                    maxX = absDrawSectVcMember.PointList.Xmax.x;

                if (absDrawSectVcMember.PointList.Ymin.y < minY)
                    minY = absDrawSectVcMember.PointList.Ymin.y;

                if (absDrawSectVcMember.PointList.Ymax.y > maxY)
                    maxY = absDrawSectVcMember.PointList.Ymax.y;
            }

            // TranslateSize converts the drawing extents into the sizes that are returned.
            width = TranslateSize(maxX - minX);
            height = TranslateSize(maxY - minY);

            // A zero or negative size gives false; width and height still hold the computed
            // values.
            if (width <= 0 || height <= 0)
                return false;

            return true;
        }

        /// <summary>
        /// Extends minX for the beam at index with the columns at its start. For each column, a
        /// straight column contributes the smaller of its right corners or of its left corners. A
        /// sloped column instead sets minX to an intersection point, replacing any smaller value
        /// found so far. After the columns, the gap to the previous beam and the omit symbol, or
        /// the end extension, are subtracted.
        /// </summary>
        private void GetPartialContBeamBoundary_MinX(ContRebarBeam contBeam, int index, ref double minX)
        {
            AxisSectHzEntity columnMember = null;
            AbsDrawSectHorizontalMember columnDrawMember = null;
            AbsDrawSectHorizontalMember beamDrawMember = null;

            int columnKey = 0;
            Column column = null;
            Point2D[] tmpPoint;
            Point2D[] tmpLine;

            int beamKey = contBeam.ContBeamList[index];

            if (contBeam.IsGirder)
            {
                // This is the first of two column lookups for the beam's start: here the third
                // argument is true. The key is used only when it is non-zero, passes
                // Const.IsColumn, and has a horizontal member.
                columnKey = contBeam.GetColumnKey(beamKey, true, true);
                if (columnKey != 0 &&
                    Const.IsColumn(columnKey) &&
                    _axisSectDB.GetHorzMember(columnKey, ref columnMember))
                {
                    columnDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, columnKey, columnMember);

                    DBManager.Instance.GetColumn(columnKey, ref column);

                    // A straight column's x extent is taken from its right corners, RU and RD.
                    if (!column.IsSlope)
                    {
                        minX = Math.Min(minX, Math.Min(columnDrawMember.RU.x, columnDrawMember.RD.x));
                    }
                    else
                    {
                        // columnMember is reused to fetch the beam's own horizontal member, so
                        // that the beam's bottom edge LD–RD can feed Geo2D.GetVerticalPoints with
                        // ColumnDist.
                        _axisSectDB.GetHorzMember(beamKey, ref columnMember);
                        beamDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, beamKey, columnMember);

                        tmpPoint = Geo2D.GetVerticalPoints(beamDrawMember.LD, beamDrawMember.RD, ColumnDist, false);

                        tmpLine = new Point2D[2];
                        // The column edge whose right end lies further left is used: the top edge
                        // LU–RU when RU is left of RD, otherwise the bottom edge LD–RD.
                        if (columnDrawMember.RU.x < columnDrawMember.RD.x)
                        {
                            tmpLine[0] = columnDrawMember.LU;
                            tmpLine[1] = columnDrawMember.RU;
                        }
                        else
                        {
                            tmpLine[0] = columnDrawMember.LD;
                            tmpLine[1] = columnDrawMember.RD;
                        }

                        Point2D interSectPoint = new Point2D();
                        Geo2D.GetIntersectPointByExtendedBothLine(tmpPoint[0], tmpPoint[1], tmpLine[0], tmpLine[1], ref interSectPoint);

                        // The intersection of the two extended lines replaces minX outright rather
                        // than taking the smaller value, so a later column or member can no longer
                        // pull it further left.
                        minX = interSectPoint.x;
                    }
                }

                // This is the second column lookup, with the third argument false. Here a straight
                // column contributes its left corners, LU and LD.
                columnKey = contBeam.GetColumnKey(beamKey, true, false);
                if (columnKey != 0 && _axisSectDB.GetHorzMember(columnKey, ref columnMember))
                {
                    columnDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, columnKey, columnMember);
                    DBManager.Instance.GetColumn(columnKey, ref column);

                    if (!column.IsSlope)
                    {
                        minX = Math.Min(minX, Math.Min(columnDrawMember.LU.x, columnDrawMember.LD.x));
                    }
                    else
                    {
                        // The beam member built for the first column is reused when there is one.
                        if (beamDrawMember == null)
                        {
                            _axisSectDB.GetHorzMember(beamKey, ref columnMember);
                            beamDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, beamKey, columnMember);
                        }

                        // This lookup uses the beam's top edge LU–RU with the side flag true,
                        // where the first column used the bottom edge with false.
                        tmpPoint = Geo2D.GetVerticalPoints(beamDrawMember.LU, beamDrawMember.RU, ColumnDist, true);

                        tmpLine = new Point2D[2];
                        if (columnDrawMember.RU.x < columnDrawMember.RD.x)
                        {
                            tmpLine[0] = columnDrawMember.LU;
                            tmpLine[1] = columnDrawMember.RU;
                        }
                        else
                        {
                            tmpLine[0] = columnDrawMember.LD;
                            tmpLine[1] = columnDrawMember.RD;
                        }

                        Point2D interSectPoint = new Point2D();
                        Geo2D.GetIntersectPointByExtendedBothLine(tmpPoint[0], tmpPoint[1], tmpLine[0], tmpLine[1], ref interSectPoint);

                        minX = interSectPoint.x;
                    }
                }
            }

            // An inner start shows the gap to the previous beam plus the omit symbol, and the
            // first beam of the run gets only the end extension. Here _beamDist is divided by
            // UnitLengthFactor, as it is in MaxX.
            if (index > 0)
                minX -= _beamDist / ParaManager.Instance.UnitLengthFactor + OmitSymbolVertLength;
            else
                minX -= OmitExtendLength;
        }

        /// <summary>
        /// Mirrors the MinX helper for the beam at index and the columns at its end. It takes the
        /// larger x, uses the column edge whose right end lies further right, and adds the beam gap
        /// and omit symbol, or the end extension, to maxX.
        /// </summary>
        private void GetPartialContBeamBoundary_MaxX(ContRebarBeam contBeam, int index, ref double maxX)
        {
            AxisSectHzEntity columnMember = null;
            AbsDrawSectHorizontalMember columnDrawMember = null;
            AbsDrawSectHorizontalMember beamDrawMember = null;
            Column column = null;
            int columnKey = 0;

            // An index past the end of the list leaves maxX unchanged.
            if (contBeam.ContBeamList.Count <= index)
                return;

            int beamKey = contBeam.ContBeamList[index];

            if (contBeam.IsGirder)
            {
                columnKey = contBeam.GetColumnKey(beamKey, false, true);
                if (columnKey != 0 && Const.IsColumn(columnKey) && _axisSectDB.GetHorzMember(columnKey, ref columnMember))
                {
                    columnDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, columnKey, columnMember);
                    DBManager.Instance.GetColumn(columnKey, ref column);

                    // A straight column contributes the larger of its right corners, RU and RD.
                    if (!column.IsSlope)
                    {
                        maxX = Math.Max(maxX, Math.Max(columnDrawMember.RU.x, columnDrawMember.RD.x));
                    }
                    else
                    {
                        _axisSectDB.GetHorzMember(beamKey, ref columnMember);
                        beamDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, beamKey, columnMember);

                        Point2D[] tmpPoint = Geo2D.GetVerticalPoints(beamDrawMember.LD, beamDrawMember.RD, ColumnDist, false);

                        Point2D[] tmpLine = new Point2D[2];
                        // The top edge LU–RU is used when RU lies right of RD, otherwise the
                        // bottom edge LD–RD.
                        if (columnDrawMember.RU.x > columnDrawMember.RD.x)
                        {
                            tmpLine[0] = columnDrawMember.LU;
                            tmpLine[1] = columnDrawMember.RU;
                        }
                        else
                        {
                            tmpLine[0] = columnDrawMember.LD;
                            tmpLine[1] = columnDrawMember.RD;
                        }

                        Point2D interSectPoint = new Point2D();
                        Geo2D.GetIntersectPointByExtendedBothLine(tmpPoint[0], tmpPoint[1], tmpLine[0], tmpLine[1], ref interSectPoint);

                        // The sloped-column intersection replaces maxX, even if maxX was larger
                        // before.
                        maxX = interSectPoint.x;
                    }
                }

                columnKey = contBeam.GetColumnKey(beamKey, false, false);
                if (columnKey != 0 && Const.IsColumn(columnKey) && _axisSectDB.GetHorzMember(columnKey, ref columnMember))
                {
                    columnDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, columnKey, columnMember);
                    DBManager.Instance.GetColumn(columnKey, ref column);

                    if (!column.IsSlope)
                    {
                        // The second column contributes the larger of its left corners, LU and LD.
                        maxX = Math.Max(maxX, Math.Max(columnDrawMember.LU.x, columnDrawMember.LD.x));
                    }
                    else
                    {
                        if (beamDrawMember == null)
                        {
                            _axisSectDB.GetHorzMember(beamKey, ref columnMember);
                            beamDrawMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, beamKey, columnMember);
                        }

                        Point2D[] tmpPoint = Geo2D.GetVerticalPoints(beamDrawMember.LU, beamDrawMember.RU, ColumnDist, true);

                        Point2D[] tmpLine = new Point2D[2];
                        if (columnDrawMember.RU.x > columnDrawMember.RD.x)
                        {
                            tmpLine[0] = columnDrawMember.LU;
                            tmpLine[1] = columnDrawMember.RU;
                        }
                        else
                        {
                            tmpLine[0] = columnDrawMember.LD;
                            tmpLine[1] = columnDrawMember.RD;
                        }


                        Point2D interSectPoint = new Point2D();
                        Geo2D.GetIntersectPointByExtendedBothLine(tmpPoint[0], tmpPoint[1], tmpLine[0], tmpLine[1], ref interSectPoint);

                        maxX = interSectPoint.x;
                    }
                }
            }

            // Only the last beam of the run gets OmitExtendLength. Every other end reserves the
            // gap to the next beam, divided by UnitLengthFactor, plus the omit symbol. For
            // example, _beamDist 500 with factor 1000 and symbol length 0.2 adds 0.7.
            if (index < contBeam.ContBeamList.Count - 1)
                maxX += _beamDist / ParaManager.Instance.UnitLengthFactor + OmitSymbolVertLength;
            else
                maxX += OmitExtendLength;

        }

        /// <summary>
        ///  설정된 그림의 단락 반복보를 partial 그림 crop 할 수 있는 상태인지 check 및 정보 
        /// </summary>
        /// <param name="partCountList"> 각 단락 반복보의 요소 그린 갯수 </param>
        /// <param name="partWidthList"> 각 단락 반복보의 요소형외부 판단된 width</param>
        /// <param name="partHeightList"> 각 단락 반복보의 요소형외부 판단된 height</param>
        /// <param name="drawNext"> 남은 약그림이 더 있는지 확인 </param>
        /// <param name="singleContBeam"> 단계배근 여부 </param>
        /// <remarks>
        /// height는 relative 한 height임이 차이점 
        /// </remarks>
        public bool GetPartialContBeamBoundaryEx(ref T_Int_List partCountList,
                                                ref T_Double_List partWidthList,
                                                ref T_Double_List partHeightList,
                                                ref T_Double_List partDistXList,
                                                out bool drawNext,
                                                bool singleContBeam,
                                                params double[] lmtWidths)
        {

            // Always produces exactly one part that covers the whole run, plus its distX.
            // Splitting is left to the caller, which is told through drawNext whether the run is
            // too wide.
            drawNext = false;

            _startContBeamIndex = 0;
            _contBeamCount = _contRebarBeam.ContBeamList.Count;

            Calc_AxisSectDB();

            partCountList = new T_Int_List();
            partWidthList = new T_Double_List();
            partHeightList = new T_Double_List();
            partDistXList = new T_Double_List();


            double width;
            double height;
            double distX;

            int iLmt = 0;

            //width,height, distX
            GetPartialContBeamBoundaryEx(0, _contBeamCount, out width, out height, out distX);
            // lmtWidths must hold at least one value, because its first entry is read without a
            // length check. Only that first entry is used.
            double limitWidth1 = lmtWidths[iLmt++];

            partCountList.Add(_contBeamCount);
            partWidthList.Add(width);
            partHeightList.Add(height);
            partDistXList.Add(distX);

            // For example, a run 300 wide against a limit of 250 sets drawNext to true, while the
            // lists still hold one part of every beam.
            drawNext = limitWidth1 < width;

            return true;
        }

        /// <summary>
        /// Node로 분리된 LinkListContBeamEx의 단락반복보 size
        /// 
        /// nodeLinkListPerContBeam : Node로인하여 분리된 단락반복보 의 index 
        ///                           단락반복보는 최대 2개의 nodeLinkList를 가짐 
        ///  (ex) 관로통합배근상세 예제 project 19,20  nodeLinkList count가 1 
        /// </summary>      
        public bool GetPartialContBeamBoundaryExByNode(ref T_Int_List partCountList,
                                               ref T_Double_List partWidthList,
                                               ref T_Double_List partHeightList,
                                               ref T_Double_List partDistXList,
                                               T_KeyList_List partNodeKeyList)
        {
            // Builds one part for each node key list in partNodeKeyList, so the output lists stay
            // aligned with that input by index. Each part spans from the first to the last of that
            // list's keys found in the beam's node key list.
            _startContBeamIndex = 0;
            _contBeamCount = _contRebarBeam.ContBeamList.Count;

            Calc_AxisSectDB();

            partCountList = new T_Int_List();
            partWidthList = new T_Double_List();
            partHeightList = new T_Double_List();
            partDistXList = new T_Double_List();

            double width;
            double height;
            double distX;

            // Positions found in sectKeyList serve directly as ContBeamList indices in the
            // boundary call below.
            T_Key_List sectKeyList = _contRebarBeam.GetNodeKeyList();
            for (int i = 0; i < partNodeKeyList.Count; i++)
            {
                T_Key_List nodeKeyList = partNodeKeyList[i];
                int stt = -1;
                int end = -1;
                int index = -1;

                int nodeKey = 0;

                ///  keyList 는  단면배근 자체의 link list 리스트
                ///  
                ///  아래의 2 for문에서는 주어진 nodeKeyList에서 
                ///  node를 포함하는 sectKey만 찾아내는 작업한다.
                ///  
                for (int j = 0; j < nodeKeyList.Count; j++)
                {
                    nodeKey = nodeKeyList[j];
                    index = sectKeyList.IndexOf(nodeKey);
                    if (index > -1)
                    {
                        stt = index;
                        break;
                    }
                }


                for (int j = nodeKeyList.Count - 1; j >= 0; j--)
                {
                    nodeKey = nodeKeyList[j];
                    index = sectKeyList.IndexOf(nodeKey);
                    if (index > -1)
                    {
                        end = index;
                        break;
                    }
                }

                // The count is the number of steps between the two node positions. For example,
                // nodes found at positions 2 and 5 give 3 beams, at indices 2 to 4.
                int sectCount = end - stt;

                // A zero or negative count happens when no key is found, when only one position is
                // found, or when the last found position lies before the first.
                if (sectCount > 0)
                {
                    GetPartialContBeamBoundaryEx(stt, sectCount, out width, out height, out distX);

                    partCountList.Add(sectCount);
                    partWidthList.Add(width);
                    partHeightList.Add(height);
                    partDistXList.Add(distX);
                }
                else
                {
                    //0이 있으면 안되므로 
                    //없는 코드여도 방어하도록 함
                    GetPartialContBeamBoundaryEx(0, 1, out width, out height, out distX);

                    partCountList.Add(0);
                    partWidthList.Add(0);
                    partHeightList.Add(height);
                    partDistXList.Add(0);
                }
            }

            return true;
        }

        /// <summary>
        /// Partial 되는 단락 반복보 DrawArea에 표시될 영역 구하기
        /// </summary>
        /// <param name="startIndex"> 시작 보의 index</param>
        /// <param name="beamCount"> 갯수 </param>
        /// <param name="width"> 가로 길이</param>
        /// <param name="height">  세로 길이</param>
        /// 
        /// Ex에서는 Girder가 포함된 상태에로 bounding을 짜야 한다.
        public bool GetPartialContBeamBoundaryEx(int startIndex,
                                                 int beamCount,
                                                 out double width,
                                                 out double height,
                                                 out double distX)
        {
            width = 0;
            height = 0;
            distX = 0;

            double minX, minY, maxX, maxY;
            minX = minY = 1e+09;
            maxX = maxY = -1e+09;
            AbsDrawSectHorizontalMember absDrawSectHorzMember = null;
            AxisSectHzEntity hzMember = null;
            double tmpValue = 0;
            int sectKey = 0;

            // Unlike the plain overload, this one skips indices past the end of ContBeamList
            // inside the loop and always returns true. It also returns distX, the distance from
            // the box's left edge to the first beam's left node.
            int endIndex = startIndex + beamCount - 1;
            for (int i = startIndex; i <= endIndex; i++)
            {
                // The skip guards only this loop. The girder lookups below still index
                // ContBeamList at startIndex and endIndex.
                if (i > _contRebarBeam.ContBeamList.Count - 1)
                    continue;

                sectKey = _contRebarBeam.ContBeamList[i];
                if (!_axisSectDB.GetHorzMember(sectKey, ref hzMember))
                {
                    sectKey = ContRebarBeam.GetBeamKey(sectKey);
                    _axisSectDB.GetHorzMember(sectKey, ref hzMember);
                }
                absDrawSectHorzMember = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, sectKey, hzMember, _depthScale);

                // The start beam's left node x is recorded in the units given by UnitLengthFactor.
                // It stays 0 when startIndex is past the end of the list.
                if (i == startIndex)
                {
                    Node n = null;
                    _axisSectDB.GetNewNode(hzMember.NodeIDL, ref n);
                    distX = n.X * ParaManager.Instance.UnitLengthFactor;
                }

                tmpValue = Math.Min(absDrawSectHorzMember.LU.x, absDrawSectHorzMember.LD.x);
                if (tmpValue < minX)
                    minX = tmpValue;

                tmpValue = Math.Max(absDrawSectHorzMember.RU.x, absDrawSectHorzMember.RD.x);
                if (tmpValue > maxX)
                    maxX = tmpValue;

                tmpValue = Math.Min(Math.Min(absDrawSectHorzMember.LU.y, absDrawSectHorzMember.LD.y), Math.Min(absDrawSectHorzMember.RU.y, absDrawSectHorzMember.RD.y));
                if (tmpValue < minY)
                    minY = tmpValue;

                tmpValue = Math.Max(Math.Max(absDrawSectHorzMember.LU.y, absDrawSectHorzMember.LD.y), Math.Max(absDrawSectHorzMember.RU.y, absDrawSectHorzMember.RD.y));
                if (tmpValue > maxY)
                    maxY = tmpValue;
            }

            if (_contRebarBeam.IsGirder)
            {
                // Girders get an extra _columnDist margin, divided by UnitLengthFactor, above and
                // below before the column x extensions are applied. For example, 300 with factor
                // 1000 adds 0.3 on each side.
                minY -= (_columnDist / ParaManager.Instance.UnitLengthFactor);
                maxY += (_columnDist / ParaManager.Instance.UnitLengthFactor);

                GetPartialContBeamBoundary_MinX(_contRebarBeam, startIndex, ref minX);
                GetPartialContBeamBoundary_MaxX(_contRebarBeam, endIndex, ref maxX);
            }

            AxisSectVcEntity vcMember = null;
            AbsDrawSectVerticalMember absDrawSectVcMember = null;

            // The start and end girders extend the box the same way as in the plain overload.
            sectKey = _contRebarBeam.GetGirderKey(_contRebarBeam.ContBeamList[startIndex], true);
            if (sectKey != 0 &&
                !Const.IsColumn(sectKey) &&
                _axisSectDB.GetVertMember(sectKey, ref vcMember))
            {
                absDrawSectVcMember = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, sectKey, vcMember, _depthScale);

                if (absDrawSectVcMember.PointList.Xmin.x < minX)
                    minX = absDrawSectVcMember.PointList.Xmin.x;

                if (absDrawSectVcMember.PointList.Ymin.y < minY)
                    minY = absDrawSectVcMember.PointList.Ymin.y;

                if (absDrawSectVcMember.PointList.Ymax.y > maxY)
                    maxY = absDrawSectVcMember.PointList.Ymax.y;
            }

            sectKey = _contRebarBeam.GetGirderKey(_contRebarBeam.ContBeamList[endIndex], false);
            if (sectKey != 0 &&
                !Const.IsColumn(sectKey) &&
                _axisSectDB.GetVertMember(sectKey, ref vcMember))
            {
                absDrawSectVcMember = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, sectKey, vcMember, _depthScale);

                if (absDrawSectVcMember.PointList.Xmax.x > maxX)
                    maxX = absDrawSectVcMember.PointList.Xmax.x;

                if (absDrawSectVcMember.PointList.Ymin.y < minY)
                    minY = absDrawSectVcMember.PointList.Ymin.y;

                if (absDrawSectVcMember.PointList.Ymax.y > maxY)
                    maxY = absDrawSectVcMember.PointList.Ymax.y;
            }

            // Unlike the plain overload, non-positive sizes do not give false here.
            width = TranslateSize(maxX - minX);
            height = TranslateSize(maxY - minY);

            // minX is scaled by the same factor as the node x, so distX is their difference. For
            // example, node x 2.0, minX 1.5 and factor 1000 give 2000 − 1500 = 500.
            distX = distX - (minX * ParaManager.Instance.UnitLengthFactor);
            return true;

        }

        /// <summary>
        /// Partial 되는 단락 반복보 DrawArea에 표시될 영역 구하기
        /// </summary>
        /// <param name="sttIndex"> 시작 보의 index</param>
        /// <param name="beamCount"> 갯수 </param>
        /// <param name="limitWidth1">limitWidth1 단면배근 컨트롤 폭  </param>
        /// <param name="limitWidth2">limitWidth2 단면배근 뷰 폭  </param>
        /// <param name="partCountList">  배근 partial 갯수 </param>
        /// <param name="partWidthList">  배근 partial 실제 폭 </param>
        /// <param name="partHeightList">  배근 partial 실제 높이 </param>
        public bool GetPartialContBeamBoundary(int sttIndex, int beamCount, double limitWidth1, double limitWidth2,
                                               ref T_Int_List partCountList,
                                               ref T_Double_List partWidthList,
                                               ref T_Double_List partHeightList)
        {
            // Sets the stored range to the given sub-range, then measures it as a single part of
            // beamCount beams. The two width arguments do not change the result.
            _startContBeamIndex = sttIndex;
            _contBeamCount = beamCount;

            Calc_AxisSectDB();

            partCountList = new T_Int_List();
            partWidthList = new T_Double_List();
            partHeightList = new T_Double_List();

            double width;
            double height;
            GetPartialContBeamBoundary(sttIndex, beamCount, out width, out height);

            partCountList.Add(beamCount);
            partWidthList.Add(width);
            partHeightList.Add(height);

            return true;
        }
    }
}
