/*
 * Builds the 2D polyline for a column main rebar in a section drawing. It also produces each
 * segment's length, a cut-off marker with its label, and the point where the bar's label mark
 * goes. One family ends the bar in the current column. The other carries it past this column's top
 * into the next column of the column line, which is looked up through _listColLineColKeys and
 * _drColumnTable. Each base's GetRebarOutlinePoints sets shared fields in a fixed order before
 * calling the virtual CreateRebarOutlinePoints, and the later length and cut-off overrides read
 * those same fields. Floor-level subclasses return a fixed stop distance of 75.0, while mid-level
 * ones centre the lap in a column's clear height.
 */
using System;
using System.Linq;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Types;
using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdPrimaries;
using NORBEVIA.Code;
using NORBEVIA.Resource;
using MiviTro.Professional.vdFigures;
using MiviTro.Render;
using MiviTro.Professional.vdObjects;
using AxVDrawLib5;
using MiviTro.Professional.Constants;

namespace NORBEVIA.Display
{
    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 2차측 2차선 교차지점까지 정착
    /// </summary>
    abstract class Outline_Spliced_FirstCol_Base : ColMainRebarOutlinePts_Base
    {
        /// <summary>
        /// Sideways shift that places the lapped bar beside the bar it laps; it is the zero vector
        /// when GetSpliceOffsetDir finds no shift, so every _dMinBarSpacing term drops out.
        /// </summary>
        protected Vector2D _vecSpliceOffsetDir;

        /// <summary>
        /// Hook leg length, read from the A90 entry of the standard-hook table for the current
        /// _BarDia.
        /// </summary>
        protected double _dHookDevLength;
        /// <summary>
        /// Straight extension of the bar along the column, taken from the column code's
        /// EndRebarLength.
        /// </summary>
        protected double _dAddRebarLength;

        /// <summary>
        /// Distance along _vecColDir from the column bottom to where the bar stops; it is called
        /// after the other fields are set, so overrides may read them.
        /// </summary>
        protected abstract double GetRebarOutlineStopDistance();

        protected override void GetRebarOutlinePoints(out Point2DList listRebarOutlinePoints,
            out Point2DList listRebarInwardBendMark)
        {
            // These assignments must come before CreateRebarOutlinePoints, which reads all of
            // them; _dMainRebarEndDistanceFromFloor is also reused later by GetRebarLengthList and
            // GetRebarCutOffPoints.
            _vecSpliceOffsetDir = GetSpliceOffsetDir();
            _dHookDevLength = ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.MainRebar[_BarDia].A90;
            _dAddRebarLength = ParaManager.Instance.ColumnCode.EndRebarLength;
            _dMainRebarEndDistanceFromFloor = GetRebarOutlineStopDistance();
            // This family never produces inward bend marks; the list is returned empty rather than
            // null.
            listRebarInwardBendMark = new Point2DList();
            CreateRebarOutlinePoints(out listRebarOutlinePoints);
        }

        protected virtual void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            // The shape depends on whether a horizontal member frames in at the bottom node: with
            // one, the hook sits below the column bottom inside that member; without one, it sits
            // above the bottom.
            if (_dMaxHorzMembDepthAtBotNode > 0)
            {
                // pt1 is the hook tip: from the bottom centre, move out to the face and splice
                // offset, down by depth minus stop distance, then out by the hook length; with
                // depth 600 and stop 75 it lies 525 below the bottom centre line.
                var pt1 = _ptDrColumnBotCenter
                    + _vecOutlineOffsetDir * _dFaceOffsetDistX
                    + _vecSpliceOffsetDir * _dMinBarSpacing
                    - (_dMaxHorzMembDepthAtBotNode - _dMainRebarEndDistanceFromFloor) * _vecColDir
                    + _dHookDevLength * _vecSpliceOffsetDir;
                // pt2 is pt1 without the hook leg; pt3 sits at the column bottom, so the pt2-pt3
                // run is the depth-minus-stop length, 525 in that example.
                var pt2 = pt1 - _dHookDevLength * _vecSpliceOffsetDir;
                var pt3 = _ptDrColumnBotCenter
                    + _vecOutlineOffsetDir * _dFaceOffsetDistX
                    + _vecSpliceOffsetDir * _dMinBarSpacing;
                // pt4 extends the bar by EndRebarLength; pt5 is the short end tick in
                // _vecRebarEndMarkDir.
                var pt4 = pt3 + _dAddRebarLength * _vecColDir;
                var pt5 = pt4 + _dRebarEndMarkDist * _vecRebarEndMarkDir;

                listRebarOutlinePoints.Add(pt1);
                listRebarOutlinePoints.Add(pt2);
                listRebarOutlinePoints.Add(pt3);
                listRebarOutlinePoints.Add(pt4);
                listRebarOutlinePoints.Add(pt5);
            }
            else
            {
                // With no bottom member, the hook sits above the column bottom by the stop
                // distance, and the bar runs straight up from there.
                var pt1 = _ptDrColumnBotCenter
                    + _vecOutlineOffsetDir * _dFaceOffsetDistX
                    + _vecSpliceOffsetDir * _dMinBarSpacing
                    + _dMainRebarEndDistanceFromFloor * _vecColDir
                    + _dHookDevLength * _vecSpliceOffsetDir;
                var pt2 = pt1 - _dHookDevLength * _vecSpliceOffsetDir;
                var pt3 = pt2 + _dAddRebarLength * _vecColDir;
                var pt4 = pt3 + _dRebarEndMarkDist * _vecRebarEndMarkDir;

                listRebarOutlinePoints.Add(pt1);
                listRebarOutlinePoints.Add(pt2);
                listRebarOutlinePoints.Add(pt3);
                listRebarOutlinePoints.Add(pt4);
            }
        }

        /// <summary>
        /// The entries follow the outline segments in order, with 0 for the end tick: with a bottom
        /// member they are hook, vertical run and extension (600 depth and 75 stop give 525 for the
        /// run); without one they are hook and extension.
        /// </summary>
        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            rebarLengthList = new T_Double_List();

            if (_dMaxHorzMembDepthAtBotNode > 0)
            {
                rebarLengthList.Add(_dHookDevLength);
                rebarLengthList.Add(_dMaxHorzMembDepthAtBotNode - _dMainRebarEndDistanceFromFloor);

                rebarLengthList.Add(_dAddRebarLength);
                rebarLengthList.Add(0);
            }
            else
            {
                rebarLengthList.Add(_dHookDevLength);
                rebarLengthList.Add(_dAddRebarLength);
                rebarLengthList.Add(0);
            }
        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            // The marker runs from the bottom centre up by stop distance plus splice length, and
            // the label is that same sum rounded by Utils.GetRoundOffLength.
            listPoints = new Point2DList(
                _ptDrColumnBotCenter,
                _ptDrColumnBotCenter + (_dMainRebarEndDistanceFromFloor + _dSpliceLength) * _vecColDir);
            sCutoffLength = Utils.GetRoundOffLength(_dMainRebarEndDistanceFromFloor + _dSpliceLength).ToString();
        }

        /// <summary>
        /// 이음배치 방향
        /// </summary>
        /// <returns></returns>
        Vector2D GetSpliceOffsetDir()
        {
            // Starting from zero means that bars with _BarDia above 36, front/back positions and
            // unmatched positions get no shift.
            var dir = new Vector2D(0, 0);

            if (_BarDia <= 36)
            {
                switch (_posInSec)
                {
                    case MainRebarPositionInSection.FrontBackLeft:
                    case MainRebarPositionInSection.FrontBackRight:

                        break;
                    case MainRebarPositionInSection.Left:
                        // Left and right bars use opposite 90-degree rotations of the column
                        // direction, so their offsets point in opposite directions.
                        dir = _vecColDir.RotateR90;
                        break;
                    case MainRebarPositionInSection.Right:
                        dir = _vecColDir.RotateL90;
                        break;
                    default:
                        break;
                }
            }

            return dir;
        }

        /// <summary>
        /// Picks a point on the column's LU-side edge, draws a line from it parallel to the X axis,
        /// finds where that line meets the LD-RD edge, then searches the outline for a crossing; it
        /// returns false and leaves ptRebarMark unchanged when no segment crosses.
        /// </summary>
        protected override bool GetRebarMarkPt(ref Point2DList listRebarOutlinePoints,
            ref Point2D ptRebarMark, ref Point2D ptRebarMarkOnLeftBoundary, ref Point2D ptRebarMarkOnRightBoundary)
        {
            var ret = false;

            // With a bottom member, the reference segment runs from LU down by the member depth;
            // when that depth is exactly 0, it runs from LU up by EndRebarLength instead.
            var dStartDist = _dMaxHorzMembDepthAtBotNode;
            var ptLStart = _drColumn.LU;
            var ptLEnd = _drColumn.LU - dStartDist * _vecColDir;

            if (dStartDist == 0)
            {
                dStartDist = ParaManager.Instance.ColumnCode.EndRebarLength;
                ptLStart = _drColumn.LU + dStartDist * _vecColDir;
                ptLEnd = _drColumn.LU;
            }

            // Staggers labels by bar index: index 0 scales the distance by 1.3 and index 1 by 1.6,
            // so a depth of 600 becomes 780 for index 0.
            dStartDist *= 1 + ((_xPosIndex + 1) * 0.3);

            // Ductile detailing moves the point five-thirds farther: 780/3 = 260 normally, and
            // 260*5/3 ≈ 433.3 with ductile detailing.
            if(ParaManager.Instance.BeamCode.DuctileDetailing == true)
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(ptLEnd, ptLStart, dStartDist / 3.0 * 5 / 3);
            }
            else
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(ptLEnd, ptLStart, dStartDist / 3.0);
            }

            // Both lines are extended, so a right-boundary point is found even when the crossing
            // lies beyond the LD-RD edge's endpoints.
            bool bFindPt = Geo2D.GetIntersectPointByExtendedBothLine(
                _drColumn.LD, _drColumn.RD,
                ptRebarMarkOnLeftBoundary, ptRebarMarkOnLeftBoundary.OffsetX(1),
                ref ptRebarMarkOnRightBoundary);

            // Segments are tried in outline order and the loop stops at the first hit, so when
            // several segments cross, the one nearest the bar's start wins.
            for (int i = 0; i < listRebarOutlinePoints.Count - 1; i++)
            {
                if (Geo2D.GetIntersectPointByExtendedFirstLine(
                    ptRebarMarkOnLeftBoundary, ptRebarMarkOnRightBoundary.OffsetX(1),
                    listRebarOutlinePoints[i], listRebarOutlinePoints[i + 1], ref ptRebarMark))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 2차측 2차선 교차지점까지 정착: 최하단층
    /// </summary>
    class Outline_Spliced_FirstColFloorLevel : Outline_Spliced_FirstCol_Base
    {
        /// <summary>
        /// A fixed stop distance for the lowest level; nothing here derives it.
        /// </summary>
        protected override double GetRebarOutlineStopDistance()
        {
            return 75.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 2차측 2차선 교차지점까지 정착: 중간층
    /// </summary>
    class Outline_Spliced_FirstColMidLevel : Outline_Spliced_FirstCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            // Centres the lap in the clear height: centre-to-centre 3000 minus node depth 600
            // gives 2400, and with a splice of 800 the result is 1200 - 400 = 800.
            var dColumnBodyHeight = Geo2D.GetDistance(_ptDrColumnBotCenter, _ptDrColumnTopCenter)
                - _dMaxHorzMembDepthAtNode;

            return dColumnBodyHeight / 2.0 - _dSpliceLength / 2.0;
        }

        /// <summary>
        /// Instead of a hook, the bar rises from the bottom member depth below the floor, then
        /// cranks sideways by the splice offset before the lap.
        /// </summary>
        protected override void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            var pt1 = _ptDrColumnBotCenter
                + _vecOutlineOffsetDir * _dFaceOffsetDistX
                     - _dMaxHorzMembDepthAtBotNode * _vecColDir;
            var pt2 = _ptDrColumnBotCenter + _vecOutlineOffsetDir * _dFaceOffsetDistX;
            // pt3 stops one end-mark distance short of the stop distance, and pt4 steps that
            // distance both up and sideways, so the crank ends exactly at the stop distance; with
            // a zero offset the crank is straight.
            var pt3 = pt2 + (_dMainRebarEndDistanceFromFloor - _dRebarEndMarkDist) * _vecColDir;
            var pt4 = pt3 + _vecSpliceOffsetDir * _dRebarEndMarkDist + _vecColDir * _dRebarEndMarkDist;
            // pt5 closes the lap length after the crank, and pt6 is the end tick.
            var pt5 = pt4 + _dSpliceLength * _vecColDir;
            var pt6 = pt5 + _dRebarEndMarkDist * _vecRebarEndMarkDir;

            listRebarOutlinePoints.Add(pt1);
            listRebarOutlinePoints.Add(pt2);
            listRebarOutlinePoints.Add(pt3);
            listRebarOutlinePoints.Add(pt4);
            listRebarOutlinePoints.Add(pt5);
            listRebarOutlinePoints.Add(pt6);
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음 부재 띠장 교차지점까지 정착
    /// </summary>
    abstract class Outline_SplicedAtNextCol_Base : ColMainRebarOutlinePts_Base
    {

        /// <summary>
        /// The next column in the column line, resolved in GetRebarOutlinePoints; the following
        /// fields describe its centre line and its node depth.
        /// </summary>
        protected AbsDrawSectHorizontalMember _drColumnNext;
        protected Point2D _ptDrColumnNextBotCenter;
        protected Point2D _ptDrColumnNextTopCenter;
        protected Vector2D _vecColNextDir;
        protected Vector2D _vecSpliceOffsetDir;
        protected double _dMaxHorzMembDepthAtNextNode;
        /// <summary>
        /// The distance below this column's top where the bar leaves the centre line for the next
        /// column's face; it is the larger of the node depth and six face offsets, so a depth of
        /// 500 with an offset of 100 gives 600.
        /// </summary>
        protected double _dSlopeDepth;

        protected abstract double GetRebarOutlineStopDistance();

        protected override void GetRebarOutlinePoints(out Point2DList listRebarOutlinePoints, out Point2DList listBendInwardRebarMark)
        {
            // The next column is the key that follows this one in the column line; the method
            // throws when this column is the last entry.
            int iIndexOfColKey = _listColLineColKeys.IndexOf(_iColKey);
            int iNextColKeyIndex = iIndexOfColKey + 1;
            if (iNextColKeyIndex >= _listColLineColKeys.Count) throw new Exception("Next column key not found in column line column key table");
            int iNextColKey = _listColLineColKeys[iNextColKeyIndex];
            _drColumnNext = null;
            // Throws when the drawing table has no column for that key.
            if (!_drColumnTable.TryGetValue(iNextColKey, out _drColumnNext)) throw new Exception("Next column not found in drawing column table");
            _ptDrColumnNextBotCenter = Utils.GetCenter(_drColumnNext.LU, _drColumnNext.LD);
            _ptDrColumnNextTopCenter = Utils.GetCenter(_drColumnNext.RU, _drColumnNext.RD);
            // The next column's direction runs from the midpoint of LU-LD to the midpoint of
            // RU-RD; GetSpliceOffsetDir reads it, so it must be set first.
            _vecColNextDir = new Vector2D(_ptDrColumnNextBotCenter, _ptDrColumnNextTopCenter).Normalize;
            _vecSpliceOffsetDir = GetSpliceOffsetDir();
            _dSlopeDepth = new double[] { _dMaxHorzMembDepthAtNode, _dFaceOffsetDistX * 6 }.Max();
            // Set before GetRebarOutlineStopDistance because the mid-level override reads it.
            _dMaxHorzMembDepthAtNextNode = GetMaxHorzMemberDepthAtNode(_drColumnNext.AbstractEntity.NodeIDR);
            _dMainRebarEndDistanceFromFloor = GetRebarOutlineStopDistance();
            listBendInwardRebarMark=new Point2DList();
            CreateRebarOutlinePoints(out listRebarOutlinePoints);
        }

        /// <summary>
        /// Start tick, then along this column's centre line from the start distance up to the slope
        /// point, a jog to the next column's face plus splice offset at this column's top, up by
        /// the stop distance, the lap, and the end tick.
        /// </summary>
        protected virtual void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            var pt1 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir
                        + _dRebarEndMarkDist * _vecRebarStartMarkDir);
            var pt2 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir);
            var pt3 = new Point2D(_ptDrColumnTopCenter - _dSlopeDepth * _vecColDir);

            var pt4 = _ptDrColumnTopCenter + _vecOutlineOffsetDir * _dFaceOffsetDistX
                + _vecSpliceOffsetDir * _dMinBarSpacing;
            var pt5 = pt4 + _dMainRebarEndDistanceFromFloor * _vecColNextDir;

            var pt6 = pt5 + _dSpliceLength * _vecColNextDir;
            var pt7 = pt6 + _dRebarEndMarkDist * _vecRebarEndMarkDir;

            listRebarOutlinePoints.Add(pt1);
            listRebarOutlinePoints.Add(pt2);
            listRebarOutlinePoints.Add(pt3);
            listRebarOutlinePoints.Add(pt4);
            listRebarOutlinePoints.Add(pt5);
            listRebarOutlinePoints.Add(pt6);
            listRebarOutlinePoints.Add(pt7);
        }

        /// <summary>
        /// Only the second entry carries a length, which covers the whole bar: column 3000, start
        /// 75, stop 75 and splice 800 give 3000 - 75 + 75 + 800 = 3800; the other entries are 0.
        /// </summary>
        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            rebarLengthList = new T_Double_List();

            rebarLengthList.Add(0);
            rebarLengthList.Add(_ptDrColumnTopCenter.GetDistance(_ptDrColumnBotCenter)
                - _dMainRebarStartDistanceFromFloor + _dMainRebarEndDistanceFromFloor + _dSpliceLength);
            rebarLengthList.Add(0);
            rebarLengthList.Add(0);
            rebarLengthList.Add(0);
            rebarLengthList.Add(0);
        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            var ptEndPoint = _ptDrColumnNextBotCenter + (_dMainRebarEndDistanceFromFloor + _dSpliceLength) * _vecColNextDir;

            // The marker is measured in the next column from its bottom centre, because the lap
            // lies there.
            listPoints = new Point2DList(
                _ptDrColumnNextBotCenter,
                _ptDrColumnNextBotCenter + (_dMainRebarEndDistanceFromFloor + _dSpliceLength) * _vecColNextDir);
            sCutoffLength = Utils.GetRoundOffLength(_dMainRebarEndDistanceFromFloor + _dSpliceLength).ToString();
        }

        /// <summary>
        /// 이음배치 방향
        /// </summary>
        /// <returns></returns>
        Vector2D GetSpliceOffsetDir()
        {
            var dir = new Vector2D(0, 0);

            if (_BarDia <= 36)
            {
                switch (_posInSec)
                {
                    case MainRebarPositionInSection.FrontBackLeft:
                    case MainRebarPositionInSection.FrontBackRight:

                        break;
                    case MainRebarPositionInSection.Left:
                        // Rotates the next column's direction, because the lapped part of the bar
                        // runs along that column.
                        dir = _vecColNextDir.RotateR90;
                        break;
                    case MainRebarPositionInSection.Right:
                        dir = _vecColNextDir.RotateL90;
                        break;
                    default:
                        break;
                }
            }

            return dir;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음 부재 띠장 교차지점까지 정착: 최하단층
    /// </summary>
    class Outline_SplicedAtNextColFloorLevel : Outline_SplicedAtNextCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            return 75.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음 부재 띠장 교차지점까지 정착(옵셋 있을 시): 최하단층
    /// </summary>
    class Outline_SplicedAtNextColFloorLevelWithOffset : Outline_SplicedAtNextCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            return 75.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음 부재 띠장 교차지점까지 정착: 중간층
    /// </summary>
    class Outline_SplicedAtNextColMidLevel : Outline_SplicedAtNextCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            // Centres the lap in the next column's clear height, using that column's own node
            // depth rather than this one's.
            var dCenterToCenter
                 = Geo2D.GetDistance(_ptDrColumnNextBotCenter, _ptDrColumnNextTopCenter)
                - _dMaxHorzMembDepthAtNextNode;

            return dCenterToCenter / 2.0 - _dSpliceLength / 2.0;
        }

        /// <summary>
        /// Unlike the base, the jog at the top goes to the face without the splice offset; the
        /// sideways shift is added later by the pt5-pt6 crank, one end-mark distance before the
        /// lap.
        /// </summary>
        protected override void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            var pt1 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir
                        + _dRebarEndMarkDist * _vecRebarStartMarkDir);
            var pt2 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir);
            var pt3 = new Point2D(_ptDrColumnTopCenter - _dSlopeDepth * _vecColDir);

            var pt4 = _ptDrColumnTopCenter + _vecOutlineOffsetDir * _dFaceOffsetDistX;
            var pt5 = pt4 + (_dMainRebarEndDistanceFromFloor - _dRebarEndMarkDist) * _vecColNextDir;
            // As in Outline_Spliced_FirstColMidLevel, the crank steps one end-mark distance both
            // along and sideways, so it ends at the stop distance.
            var pt6 = pt5 + _vecSpliceOffsetDir * _dRebarEndMarkDist + _vecColNextDir * _dRebarEndMarkDist;

            var pt7 = pt6 + _dSpliceLength * _vecColNextDir;
            var pt8 = pt7 + _dRebarEndMarkDist * _vecRebarEndMarkDir;

            listRebarOutlinePoints.Add(pt1);
            listRebarOutlinePoints.Add(pt2);
            listRebarOutlinePoints.Add(pt3);
            listRebarOutlinePoints.Add(pt4);
            listRebarOutlinePoints.Add(pt5);
            listRebarOutlinePoints.Add(pt6);
            listRebarOutlinePoints.Add(pt7);
            listRebarOutlinePoints.Add(pt8);
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음층 2차측 2차선 교차지점까지 정밀히 계산되어 처리됨
    /// 두 개로 나누어 조립해야됨.
    /// 1. "첫 주각 쪽"에 정착
    /// 2. "첫 주각 쪽"과 "이음부에 해당되는" 두 곳에서 자기에 정착
    /// (2)의 선점도를 이용하여, (1)의 선길이를 계산한다.
    /// </summary>
    abstract class Outline_ContinuedToFirstCol_Base : Outline_Spliced_FirstCol_Base
    {
        /// <summary>
        /// Only two points: a straight bar at the face offset from the column bottom up to the stop
        /// distance, with no hook, offset, lap or tick.
        /// </summary>
        protected override void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            var pt1 = _ptDrColumnBotCenter + _vecOutlineOffsetDir * _dFaceOffsetDistX;
            var pt2 = pt1 + _dMainRebarEndDistanceFromFloor * _vecColDir;

            listRebarOutlinePoints.Add(pt1);
            listRebarOutlinePoints.Add(pt2);
        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            listPoints = new Point2DList();
            // An empty list and an empty string mean no cut-off marker is drawn for a bar that
            // continues without a lap.
            sCutoffLength = string.Empty;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 정착길이 없이 다음층 2차측 2차선 교차지점까지: 최하단층
    /// </summary>
    class Outline_ContinuedToFirstColFloorLevel : Outline_ContinuedToFirstCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            return 75.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 정착길이 없이 다음층 2차측 2차선 교차지점까지: 중간층
    /// </summary>
    class Outline_ContinuedToFirstColMidLevel : Outline_ContinuedToFirstCol_Base
    {
        /// <summary>
        /// Uses the same centring as the mid-level spliced variant, so this stop distance still
        /// subtracts half the splice length even though no lap is drawn.
        /// </summary>
        protected override double GetRebarOutlineStopDistance()
        {
            var dColumnBodyHeight = Geo2D.GetDistance(_ptDrColumnBotCenter, _ptDrColumnTopCenter)
                - _dMaxHorzMembDepthAtNode;

            return dColumnBodyHeight / 2.0 - _dSpliceLength / 2.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 정착길이 없이 다음층 띠장 교차지점까지
    /// </summary>
    abstract class Outline_ContinuedToNextCol_Base : Outline_SplicedAtNextCol_Base
    {
        /// <summary>
        /// Follows the base path up to the face jog, but without the splice offset, and ends at the
        /// stop distance in the next column with no lap or end tick.
        /// </summary>
        protected override void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            listRebarOutlinePoints = new Point2DList();

            var pt1 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir
                        + _dRebarEndMarkDist * _vecRebarStartMarkDir);
            var pt2 = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir);
            var pt3 = new Point2D(_ptDrColumnTopCenter - _dSlopeDepth * _vecColDir);
            var pt4 = _ptDrColumnTopCenter + _vecOutlineOffsetDir * _dFaceOffsetDistX;
            var pt5 = pt4 + _dMainRebarEndDistanceFromFloor * _vecColNextDir;

            listRebarOutlinePoints.Add(pt1);
            listRebarOutlinePoints.Add(pt2);
            listRebarOutlinePoints.Add(pt3);
            listRebarOutlinePoints.Add(pt4);
            listRebarOutlinePoints.Add(pt5);
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            rebarLengthList = new T_Double_List();

            rebarLengthList.Add(0);
            // A single length covers the whole bar: this column from the start distance to the
            // top, plus the end distance in the next column; no lap is added.
            rebarLengthList.Add(_ptDrColumnTopCenter.GetDistance(_ptDrColumnBotCenter)
                - _dMainRebarStartDistanceFromFloor + _dMainRebarEndDistanceFromFloor);
            rebarLengthList.Add(0);
            rebarLengthList.Add(0);
        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            // Empty data means no cut-off marker, because this bar has no lap.
            listPoints = new Point2DList();
            sCutoffLength = string.Empty;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음층 2차측 2차선 교차지점까지 정밀히 계산되어 처리됨
    /// 두 개로 나누어 조립해야됨.
    /// 1. "첫 주각 쪽"에 정착
    /// 2. "첫 주각 쪽"과 "이음부에 해당되는" 두 곳에서 자기에 정착: 최하단층
    /// (2)의 선점도를 이용하여, (1)의 선길이를 계산한다.
    /// </summary>
    class Outline_ContinuedToNextColFloorLevel : Outline_ContinuedToNextCol_Base
    {
        protected override double GetRebarOutlineStopDistance()
        {
            return 75.0;
        }
    }

    /// <summary>
    /// "첫 주각 쪽"기준, 시점부터 다음층 2차측 2차선 교차지점까지 정밀히 계산되어 처리됨
    /// 두 개로 나누어 조립해야됨.
    /// 1. "첫 주각 쪽"에 정착
    /// 2. "첫 주각 쪽"과 "이음부에 해당되는" 두 곳에서 자기에 정착: 중간층
    /// (2)의 선점도를 이용하여, (1)의 선길이를 계산한다.
    /// </summary>
    class Outline_ContinuedToNextColMidLevel : Outline_ContinuedToNextCol_Base
    {
        /// <summary>
        /// Stops at the next column's clear-height midpoint minus half the splice length: 3000
        /// minus 600 is 2400, and with a splice of 800 the result is 800.
        /// </summary>
        protected override double GetRebarOutlineStopDistance()
        {
            var dColumnBodyHeight = Geo2D.GetDistance(_ptDrColumnNextBotCenter, _ptDrColumnNextTopCenter)
                - _dMaxHorzMembDepthAtNextNode;

            return dColumnBodyHeight / 2.0 - _dSpliceLength / 2.0;
        }
    }
}
