/*
 * Builds the outline of a column main bar that stops at the top floor level and, depending on the
 * subclass, turns into a hook. The base reads the 90-degree hook length for the bar diameter and
 * asks the subclass for the hook direction, both before it builds the points. The required depth
 * comes from the tension development table by bar strength, concrete strength and diameter. The
 * subclasses differ only in hook direction, except the no-hook variant, which draws and measures a
 * straight bar.
 */
using System;
using NORBEVIA.Display;
using MiviTro.Geometry;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass;
using DrawLib;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

namespace NORBEVIA.Display
{
    abstract class Outline_TerminateAtFloorLevel_Base : ColMainRebarOutlinePts_Base
    {
        /// <summary>
        /// Zero for Front/Back bars and in the no-hook variant. A zero value sends
        /// CreateRebarOutlinePoints down its straight-bend branch.
        /// </summary>
        protected Vector2D _vecHookDirection;
        /// <summary>
        /// The A90 value of the standard hook for this bar diameter. It is the minimum for the bend
        /// and for the downward hook.
        /// </summary>
        protected double _dDevelopLength;

        protected override void GetRebarOutlinePoints(out Point2DList listOutlinePts, out Point2DList listRebarBendInwardMark)
        {
            RebarHook hook = ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.MainRebar[_BarDia];
            _dDevelopLength = hook.A90;

            _vecHookDirection = GetHookDirection();

            CreateRebarOutlinePoints(out listOutlinePts, out listRebarBendInwardMark);
        }

        protected abstract Vector2D GetHookDirection();

        protected virtual void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints, out Point2DList listRebarBendInwardMark)
        {
            double dColTopToBotDepth = ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.CurrentData.TopRebars[_BarFy][_colFc][_BarDia];
            listRebarOutlinePoints = new Point2DList();
            listRebarBendInwardMark = new Point2DList();

            Point2D ptStart = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir + _dRebarEndMarkDist * _vecRebarStartMarkDir);
            Point2D ptZeroPos = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir);
            Point2D ptRebarEnd = new Point2D(_ptDrColumnTopCenter - _dMainRebarEndDistanceFromFloor * _vecColDir);
            Point2D ptBendStart;
            Point2D ptBendEnd;

            // Twice the bar's x distance from the axis, that is, the span to the mirrored bar
            // position.
            double dRebarEndOffsetDist = Math.Abs(_ptBarPos.x) * 2;
            // With a zero hook direction the right side is 0, so this branch is never taken.
            if (dRebarEndOffsetDist < Math.Abs(_vecHookDirection.x * dColTopToBotDepth))
            {
                // 훅으로 날아가는경우

                ptBendStart = ptRebarEnd + _vecHookDirection * (dRebarEndOffsetDist - _dMainRebarEndDistanceFromFloor);
                double dReduceDepthByBarPos = dColTopToBotDepth - dRebarEndOffsetDist;
                if (dReduceDepthByBarPos < _dDevelopLength)
                    dReduceDepthByBarPos = _dDevelopLength;

                ptBendEnd = ptBendStart - _vecColDir * dReduceDepthByBarPos;
            }
            else
            {
                // The bend alone carries the depth, again at least the develop length. ptBendEnd
                // equals ptBendStart, so the last segment has zero length.
                double dReduceDepth = dColTopToBotDepth;
                if (dReduceDepth < _dDevelopLength)
                    dReduceDepth = _dDevelopLength;

                ptBendStart = ptRebarEnd + dReduceDepth * _vecHookDirection;
                ptBendEnd = ptBendStart;
            }

            listRebarOutlinePoints.Add(ptStart);
            listRebarOutlinePoints.Add(ptZeroPos);
            listRebarOutlinePoints.Add(ptRebarEnd);
            listRebarOutlinePoints.Add(ptBendStart);
            listRebarOutlinePoints.Add(ptBendEnd);

            // Only a bar with no hook direction gets an inward mark. Its ptBendEnd then equals
            // ptRebarEnd, because the bend was scaled by a zero vector.
            if (Constants.EqualsZero(_vecHookDirection.AbsoluteValue))
            {
                listRebarBendInwardMark.Add(ptBendEnd);
            }
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            double dColTopToBotDepth = ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.CurrentData.TopRebars[_BarFy][_colFc][_BarDia];
            // Front/Back bars are measured from y and circular sections from the radial distance.
            // The main bar diameter is then added before the comparison.
            double dRebarEndOffsetDist = (_posInSec == MainRebarPositionInSection.Left || _posInSec == MainRebarPositionInSection.Right) ? Math.Abs(_ptBarPos.x) * 2 : Math.Abs(_ptBarPos.y) * 2;

            BarSection section = null;
            global::DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(_drColumn.AbstractEntity.SecID, ref section);
            if (section.IsCircleShapeRC() || section.IsCircleShapeSRC())
            {
                dRebarEndOffsetDist = Math.Sqrt(_ptBarPos.x * _ptBarPos.x + _ptBarPos.y * _ptBarPos.y) * 2;
            }

            int dbMin = ParaManager.Instance.GetBarDia(MainRebarString);
            dRebarEndOffsetDist += dbMin;

            double dBendLength;
            double dHookLength;
            // Same split as the drawing. For example, offset 300 plus diameter 25 against depth
            // 500 gives a bend of 325 and a hook of max(175, develop length).
            if (dRebarEndOffsetDist < dColTopToBotDepth)
            {
                dBendLength = dRebarEndOffsetDist;
                dHookLength = dColTopToBotDepth - dBendLength;
                if (dHookLength < _dDevelopLength)
                {
                    dHookLength = _dDevelopLength;
                }
            }
            else
            {
                dBendLength = dColTopToBotDepth;
                if (dBendLength < _dDevelopLength)
                {
                    dBendLength = _dDevelopLength;
                }
                dHookLength = 0;
            }

            // Four entries for the four segments between the five outline points: end mark,
            // straight run from start level to end level, bend, and hook.
            rebarLengthList = new T_Double_List();
            rebarLengthList.Add(0);
            rebarLengthList.Add(_ptDrColumnTopCenter.GetDistance(_ptDrColumnBotCenter) - _dMainRebarStartDistanceFromFloor - _dMainRebarEndDistanceFromFloor);
            rebarLengthList.Add(dBendLength);
            rebarLengthList.Add(dHookLength);

        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            listPoints = new Point2DList();
            sCutoffLength = string.Empty;
        }

    }


    class Outline_TerminateAtFloor_InsideJoint : Outline_TerminateAtFloorLevel_Base
    {
        /// <summary>
        /// Left and Right bars hook to opposite sides of the column direction; other positions get
        /// no hook.
        /// </summary>
        protected override Vector2D GetHookDirection()
        {
            // 훅은 바닥부분이 몰드가 걸림돌이기 때문에 조인트 기둥 입장에서 양쪽 시계 방향.
            switch (_posInSec)
            {
                case MainRebarPositionInSection.Left:
                    return (_vecColDir.RotateR90);
                case MainRebarPositionInSection.Right:
                    return (_vecColDir.RotateL90);
                case MainRebarPositionInSection.FrontBackLeft:
                case MainRebarPositionInSection.FrontBackRight:
                    return (new Vector2D(0, 0));
                default:
                    return (new Vector2D(0, 0));
            }
        }
    }


    class Outline_TerminateAtFloor_OutsideJoint : Outline_TerminateAtFloorLevel_Base
    {
        /// <summary>
        /// Mirror of the inside-joint rule: Left uses RotateL90 and Right uses RotateR90.
        /// </summary>
        protected override Vector2D GetHookDirection()
        {
            // 역으로 연장된 경우란, OutsideJoint로 올라가면서 그 직전에 내려올 경우기 때문에
            // 거기서 훅과는 반대방향으로 연장하여 기존의 배근방식을 유지한다. 
            switch (_posInSec)
            {
                case MainRebarPositionInSection.Left:
                    return (_vecColDir.RotateL90);
                case MainRebarPositionInSection.Right:
                    return (_vecColDir.RotateR90);
                case MainRebarPositionInSection.FrontBackLeft:
                case MainRebarPositionInSection.FrontBackRight:
                    return (new Vector2D(0, 0));
                default:
                    return (new Vector2D(0, 0));
            }
        }
    }

    class Outline_TerminateAtFloor_NoHook : Outline_TerminateAtFloorLevel_Base
    {
        protected override Vector2D GetHookDirection()
        {
            return (new Vector2D(0, 0));
        }

        /// <summary>
        /// Straight bar only: start mark, start level, end level. There are no bend points and no
        /// inward mark.
        /// </summary>
        protected override void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints, out Point2DList listRebarBendInwardMark)
        {
            listRebarOutlinePoints = new Point2DList();
            listRebarBendInwardMark = new Point2DList();

            Point2D ptStart = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir + _dRebarEndMarkDist * _vecRebarStartMarkDir);
            Point2D ptZeroPos = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * _vecColDir);
            Point2D ptRebarEnd = new Point2D(_ptDrColumnTopCenter - _dMainRebarEndDistanceFromFloor * _vecColDir);

            listRebarOutlinePoints.Add(ptStart);
            listRebarOutlinePoints.Add(ptZeroPos);
            listRebarOutlinePoints.Add(ptRebarEnd);
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            // Two entries for the two segments: the end mark and the straight run.
            rebarLengthList = new T_Double_List();
            rebarLengthList.Add(0);
            rebarLengthList.Add(_ptDrColumnTopCenter.GetDistance(_ptDrColumnBotCenter) - _dMainRebarStartDistanceFromFloor - _dMainRebarEndDistanceFromFloor);
        }
    }

}
