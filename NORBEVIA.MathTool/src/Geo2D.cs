using System;
using System.Collections;
using System.Collections.Generic;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// Comments : 2D 영역연산 함수 <br></br>
    /// </summary>
	public class Geo2D
	{

        #region Area Operation
        /// <summary>
        /// <para>영역의 교차</para>
        /// <para>교차 영역 : (Xmax,Ymin)</para>
        /// </summary>
        /// <param name="term1">Term</param>
        /// <param name="term2">더하는 Term</param>
        /// <returns>교차 Term 결과</returns>
        public static Point2D GetTermIntersect(Point2D term1, Point2D term2)
        {
            // The intersection is the larger lower end paired with the smaller upper end. When the
            // terms do not overlap, x ends up greater than y, and that pair marks an empty term.
            double xMax = Math.Max(term1.x, term2.x);
            double yMin = Math.Min(term1.y, term2.y);

            return new Point2D(xMax, yMin);
        }

        /// <summary>
        /// 영역의 합성<br></br>
        /// <para>합성 영역 : (Xmin,Ymax)</para>
        /// </summary>
        /// <param name="term1">Term</param>
        /// <param name="term2">더하는 Term</param>
        /// <returns>복합 Term 결과</returns>
        public static Point2D GetTermAddition(Point2D term1, Point2D term2)
        {
            // The union is the smaller lower end paired with the larger upper end, so any gap
            // between the two terms is filled in.
            double xMin = Math.Min(term1.x, term2.x);
            double yMax = Math.Max(term1.y, term2.y);

            return new Point2D(xMin, yMax);
        }

        /// <summary>
        /// <para>현재영역에서 빼는 영역을 뺀 나머지 영역</para>
        /// <para>( , )-> 영역이 없다는 의미</para>
        /// </summary>
        /// <param name="termBase">Term</param>
        /// <param name="termSub">빼지는 Term</param>
        /// <returns>나머지 Term List</returns>
        public static Point2DList GetTermSubtract(Point2D termBase, Point2D termSub)
        {
            // The result holds zero, one or two terms. It is empty when termSub covers termBase
            // entirely.
            Point2DList retPts = new Point2DList();

            // A term is an interval packed into a Point2D, with x as the lower end and y as the
            // upper end. The left remainder runs from termBase.x up to the lesser of termSub.x and
            // termBase.y, kept only when it has positive length.
            double xMax = Math.Min(termSub.x, termBase.y);
            if (termBase.x < xMax)
                retPts.Add(new Point2D(termBase.x, xMax));

            // The right remainder runs from the greater of termSub.y and termBase.x up to
            // termBase.y. Example: base (0,10) minus sub (3,5) gives (0,3) and (5,10).
            double yMin = Math.Max(termSub.y, termBase.x);
            if(yMin<termBase.y)
                retPts.Add(new Point2D(yMin, termBase.y));

            return retPts;
        }

        /// <summary>
        /// 영역에서 영역을 뺀 나머지 영역<br></br>
        /// ( , )-> 영역이 없다는 의미
        /// </summary>
        /// <param name="termBase">Term Base</param>
        /// <param name="termSubList">빼지는 Term List</param>
        /// <returns> Object List</returns>
        public static Point2DList GetTermSubtract(Point2D termBase, Point2DList termSubList)
        {
            Point2DList retPts = new Point2DList();
            retPts.Add(termBase);

            // Each subtracted term is applied in turn to every piece left over from the terms
            // before it. An empty termSubList returns termBase unchanged.
            for (int sIdx = 0; sIdx < termSubList.Count; sIdx++)
            {
                Point2D termSub = termSubList[sIdx];

                for (int bIdx = 0; bIdx < retPts.Count; bIdx++)
                {
                    Point2D termBaseNow = retPts[bIdx];

                    Point2DList subPts = GetTermSubtract(termBaseNow, termSub);

                    // The current piece is replaced in place by its remainders. bIdx is moved back
                    // and then forward once per inserted remainder, so the loop resumes just after
                    // the pieces it inserted and never subtracts the same term from them a second
                    // time.
                    retPts.RemoveAt(bIdx);
                    bIdx--;

                    for (int pIdx = 0; pIdx < subPts.Count; pIdx++)
                    {
                        retPts.Insert(bIdx + 1, subPts[pIdx]);
                        bIdx++;
                    }
                }

            }

            return retPts;
        }
        #endregion

        #region Get Center & Bulge

        /// <summary>
        /// 두 점과 Bulge를 알고 있을 때 Center
        /// </summary>
        public static Point2D GetCenter(Point2D sttPoint, Point2D endPoint, double bulge)
        {
            // Here bulge is read as the height of the arc above the chord midpoint. The centre
            // lies on the perpendicular bisector, offset from the midpoint by (h² − b²)/(2b),
            // where h is half the chord. Example: chord 0..2 with bulge 1 gives offset (1 − 1)/2 =
            // 0, so the centre is the midpoint, which is a semicircle.
            Point2D pMid = (sttPoint + endPoint.ToVector) / 2;
            double halfDist = ~(sttPoint - pMid);
            double numer = halfDist * halfDist - bulge * bulge;
            // A zero bulge makes the denominator zero, and the centre then goes off to infinity or
            // becomes NaN.
            double deno = 2 * bulge;
            return pMid + (endPoint - sttPoint).Normalize.RotateL90 * (numer / deno);
        }

		/// <summary>
		/// 두 점과 반경을 알고 있을 때 Bulge
		/// </summary>
		/// <param name="sttPoint"></param>
		/// <param name="endPoint"></param>
		/// <param name="radius">Radius</param>
		/// <param name="inside">bool</param>
        /// <returns>Bulge</returns>
		public static double GetBulge(Point2D sttPoint, Point2D endPoint, double radius, bool inside)
		{
			// The sign of the radius carries the arc direction and ends up on the returned bulge.
			int sign = Math.Sign(radius);
			double absR = Math.Abs(radius);
			double halfDist = ~(endPoint - sttPoint)/2;
            // The chord is longer than the diameter, so no arc of this radius can join the two
            // points. Zero is returned.
            if (halfDist > absR + M.EPSILON1)
                return 0;
            // When the chord equals the diameter, the arc is a semicircle, and its height equals
            // the radius.
            if(Math.Abs(halfDist - absR) < M.EPSILON1)
                return radius;
            else
            {
                // The minor-arc height is r − √(r² − h²). Example: r = 5, half chord 3 gives 5 − 4
                // = 1.
                double val = (absR - System.Math.Sqrt(absR * absR - halfDist * halfDist))*sign;
                if (inside == false)
                {
                    // The major arc is the rest of the diameter, 2r minus the minor-arc height.
                    // With the numbers above this gives 10 − 1 = 9.
                    val = radius *2 - val ;
                }
                return val;
            }
		}
		/// <summary>
		/// 두 점과 원점을 알때 Bulge를 구하는 함수
		/// </summary>
		/// <param name="sttPoint"></param>
		/// <param name="endPoint"></param>
		/// <param name="center">Point2D</param>
		/// <param name="isCCW">Arc(시작점, 끝점, 중심점) 일경우 Arc가 반시계면 true(= +BULGE)</param>
        /// <returns>Bulge</returns>
		public static double GetBulge(Point2D sttPoint, Point2D endPoint, Point2D center, bool isCCW)
		{
			// The sign of the cross product shows which side of the chord the centre lies on.
			// Combined with the turning direction, this tells whether the short (inside) arc is
			// meant.
			bool isRevArc = ((endPoint - sttPoint)^(center - sttPoint)) > 0;
			bool inside = !(isRevArc ^ isCCW);
			// The radius is signed by direction before it is passed on, so the bulge comes back
			// positive for CCW and negative for CW.
			return GetBulge(sttPoint, endPoint, ~(sttPoint - center)*(isCCW ? 1 : -1), inside);
		}
        #endregion

        #region Intersect
        #region Get the intersect point of the line and the line
        /// <summary>
        /// 직선과 직선의 교점을 구합니다.
        /// </summary>
        /// <param name="line1">직선</param>
        /// <param name="line2">직선</param>
        /// <param name="cross">교점</param>
        /// <returns>0 : 교점 없음, 1 : 교점 있음</returns>
        public static int GetLineLineCross(Line2D line1, Line2D line2, out Point2D cross)
        {
            // Initialize the variables
            Point2D p1 = line1.GetOnePos;
            Point2D p2 = line2.GetOnePos;
            // The cross product of the two directions is zero when they are parallel, and it is
            // the denominator of the parameter along line1.
            double deno = line1.GetDir ^ line2.GetDir;

            // If the two directions are in parallel, there is no intersection point.
            if (Math.Abs(deno) < M.EPSILON1)
            {
                cross = new Point2D(0,0);
                return 0;
            }

            // Calculate the intersection point.
            double denoS = line2.GetDir ^ (p1 - p2);

            // denoS/deno is the distance along line1's direction from p1 to the crossing. It is a
            // true length only if GetDir is a unit vector.
            cross = p1 + line1.GetDir * (denoS / deno);
            return 1;
        }

        /// <summary>
        /// 직선과 직선의 교점을 구합니다.
        /// </summary>
        /// <param name="line1Stt">직선의 첫번째 점</param>
        /// <param name="line1End">직선의 끝 점</param>
        /// <param name="line2Stt">직선의 첫번째 점</param>
        /// <param name="line2End">직선의 끝 점</param>
        /// <param name="cross">교점</param>
        /// <returns>0 : 교점 없음, 1 : 교점 있음</returns>
        public static int GetLineLineCross(Point2D line1Stt, Point2D line1End, Point2D line2Stt, Point2D line2End, out Point2D cross)
        {
            Line2D line1 = new Line2D(line1Stt, line1End);
            Line2D line2 = new Line2D(line2Stt, line2End);

            return GetLineLineCross(line1, line2, out cross);
        }

        #endregion

        #region Get the intersect point of the line and the Circle
        /// <summary>
        /// 직선과 Circle의 교점을 구합니다.
        /// </summary>
        /// <param name="line">직선</param>
        /// <param name="cen">Circle의 Center</param>
        /// <param name="R">Circle의 반경</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points</returns>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 2(Two cross points)</remarks>
        public static int GetLineCircleCross(Line2D line, Point2D cen, double R, out Point2D cross1, out Point2D cross2)
        {
            // Initialize the variables
            Point2D p1 = line.GetOnePos;
            Vector2D vec1 = line.GetDir;

            // Calculate the foot of a perpendicular line between the line and the center.
            Point2D foot = p1 + vec1 * ((cen - p1) * vec1);

            // Calculate the distance between the foot and the center.
            double distFromCenter = ~(foot - cen);

            // In case the distance between the foot and the center is greater than the radius,
            // that is to say, the line gets away, the intersections points have not.
            if(distFromCenter > R)
            {
                // A line that misses the circle by no more than EPSILON1 is snapped to tangent, so
                // near-tangent cases still report one point.
                if(distFromCenter - R > M.EPSILON1)
                {
                    cross1 = cross2 = new Point2D(0,0);
                    return 0;
                }
                else
                    distFromCenter = R;
            }

            // Calculate the intersection points
            double dist = Math.Sqrt( R * R - distFromCenter * distFromCenter);
            cross1 = foot + vec1 * dist;
            cross2 = foot - vec1 * dist;

            // The exact zero test counts only a true tangent, including the snapped case, as a
            // single point. Both outputs are then the same point.
            if(dist == 0) return 1;

            return 2;
        }

        /// <summary>
        /// 직선과 Circle의 교점을 구합니다.
        /// </summary>
        /// <param name="pt1">직선의 점 1</param>
        /// <param name="pt2">직선의 점 2</param>
        /// <param name="cen">Circle의 Center</param>
        /// <param name="R">Circle의 반경</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points</returns>
        public static int GetLineCircleCross(Point2D pt1, Point2D pt2, Point2D cen, double R, out Point2D cross1, out Point2D cross2)
        {
            Vector2D vLine = new Vector2D(pt1,pt2);
            // pt3 lies on the normal through the centre, so the crossing of the two lines is the
            // foot of the perpendicular from cen.
            Point2D pt3 = vLine.RotateL90 + cen;

            // Calculate the foot of a perpendicular line between the line and the center.
            Point2D foot = new Point2D();
            // When pt1 equals pt2, the direction is zero and the call fails. foot is then left at
            // its value reset by that call.
            GetIntersectPointByExtendedBothLine(pt1, pt2, cen, pt3, ref foot);
            
            // Calculate the distance between the foot and the center.
            double distFromCenter = ~(foot - cen);

            // In case the distance between the foot and the center is greater than the radius,
            // that is to say, the line gets away, the intersections points have not.
            if(distFromCenter > R)
            {
                if(distFromCenter - R > M.EPSILON1)
                {
                    cross1 = cross2 = new Point2D(0,0);
                    return 0;
                }
                else
                    distFromCenter = R;
            }

            // Calculate the intersection points
            double dist = Math.Sqrt( R * R - distFromCenter * distFromCenter);
            cross1 = foot + vLine.Normalize * dist;
            cross2 = foot - vLine.Normalize * dist;

            if(dist == 0) return 1;
            return 2;
        }

        #endregion

        #region Get the intersect point of the Circle and the Circle
        /// <summary>
        /// Circle과 Circle의 교점을 구합니다.
        /// </summary>
        /// <param name="cen1">첫번째 원의 Center</param>
        /// <param name="R1">첫번째 원의 반경</param>
        /// <param name="cen2">두번째 원의 Center</param>
        /// <param name="R2">두번째 원의 반경</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points</returns>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 2(Two cross points)</remarks>
        public static int GetCircleCircleCross(Point2D cen1, double R1, Point2D cen2, double R2, out Point2D cross1, out Point2D cross2)
        {
            // If the two centers coincide, there is no intersection point.
            double centerDist = ~( cen2-cen1 );
            // Concentric circles, whether equal or not, are reported as having no crossing.
            if(Math.Abs(centerDist) < M.EPSILON1)
            {
                cross1 = cross2 = new Point2D(0,0);
                return 0;
            }

            // Calculate the distance between the first Center and the foot of a perpendicular line between the two intersection point.  
            double h = (R1 * R1 - R2 * R2 + centerDist *centerDist)/(2 * centerDist);
            if( Math.Abs(h) > R1 )
            {
                // If the distance(h value) is longer than the radius, The two circles have not intersection points.
                if(Math.Abs(h) - R1 > M.EPSILON1)
                {
                    cross1 = cross2 = new Point2D(0,0);
                    return 0;
                }
                else
                    h = R1 * Math.Sign(h);
            }

            // Calculate the distance between the foot of a perpendicular line and intersection points.
            double r = Math.Sqrt( R1 * R1 - h * h );

            // Calculate the point for the h distance along the straight line connection the two Centers
            Vector2D vec = (cen2-cen1).Normalize;
            Point2D hPt = cen1 + vec * h;

            // Calculate the intersection points
            cross1 = hPt + vec.RotateL90 * r;
            // cross1 is on the left of cen1→cen2 and cross2 on the right.
            cross2 = hPt + vec.RotateR90 * r;

            if(r == 0) return 1;
            return 2;

        }
        #endregion

        #region Get the intersect point of the line segment and the line segment
        public static int GetLineSegCross(Line2D line, Point2D sttP, Point2D endP, out Point2D cross)
        {
            if(GetLineLineCross(line, new Line2D(sttP, endP), out cross) == 0)
                return 0;

            // The crossing counts only if it lies on the segment, endpoints included, within
            // EPSILON2.
            if(IsInsidePoint(cross, sttP, endP))
                return 1;
            return 0;
        }

        /// <summary>
        /// 직선과 Point List를 잇는 선분들의 교점을 구합니다.
        /// </summary>
        /// <param name="line">직선</param>
        /// <param name="ptList">Point2D 형 List</param>
        /// <param name="crossList">직선과 선분들의 교점 List</param>
        /// <returns>교점의 갯수</returns>
        public static int GetLineSegCross(Line2D line, Point2DList ptList, out Point2DList crossList)
        {
            crossList = new Point2DList();
            int num = 0;
            Point2D cross;
            // Consecutive points form the segments, and there is no closing segment. Fewer than
            // two points give no segments and a count of zero.
            for (int idx = 0; idx < ptList.Count - 1; idx++)
            {
                if (GetLineSegCross(line, ptList[idx], ptList[idx + 1], out cross) == 1)
                {
                    crossList.Add(cross);
                    num++;
                }
            }
            return num;
        }


        public static int GetSegSegCross(Point2D sttP1, Point2D endP1, Point2D sttP2, Point2D endP2, out Point2D cross)
        {
            if (GetLineLineCross(new Line2D(sttP1, endP1), new Line2D(sttP2, endP2), out cross) == 0)
                return 0;

            if (IsInsidePoint(cross, sttP1, endP1) && IsInsidePoint(cross, sttP2, endP2))
                return 1;
            return 0;
        }
        #endregion

        #region Get the Intersection line segment and the Circle

        /// <summary>
        /// The Intersect point of line segment and Circle
        /// </summary>
        /// <param name="sttP">Start point of line segment</param>
        /// <param name="endP">End point of line segment</param>
        /// <param name="center">Circle center point</param>
        /// <param name="R">Circle radius</param>
        /// <param name="cross1">Intersect point 1</param>
        /// <param name="cross2">Intersect point 2</param>
        /// <returns>Number of intersect points</returns>
        public static int GetSegCircleCross(Point2D sttP, Point2D endP, Point2D center, double R, out Point2D cross1, out Point2D cross2)
        {
            if (GetLineCircleCross(new Line2D(sttP, endP), center, R, out cross1, out cross2) == 0)
                return 0;

            int nCross = 0;

            // The circle points are filtered by the segment. When only the second point survives,
            // it is moved into cross1 so callers can always read cross1 first.
            if (IsInsidePoint(cross1, sttP, endP))
                nCross++;
            if (IsInsidePoint(cross2, sttP, endP))
            {
                nCross++;
                // cross1 always holds the first valid point. cross2 is meaningful only when the
                // count is 2.
                if (nCross == 1)
                    cross1 = cross2;
            }
            return nCross;
        }
        #endregion

        #region Get the Intersection line and the Arc
        /// <summary>
        /// 직선과 Arc의 교점을 구합니다.
        /// </summary>
        /// <param name="line">직선</param>
        /// <param name="arc">Arc</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points</returns>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 2(Two cross points)</remarks>
        public static int GetLineArcCross(Line2D line, Arc2D arc, out Point2D cross1, out Point2D cross2)
        {
            if (GetLineCircleCross(line, arc.Center, arc.Radius, out cross1, out cross2) == 0)
                return 0;

            int nCross = 0;

            Vector2D vRadius = (cross1 - arc.Center);

            // The arc keeps a circle point only if the point's direction from the centre falls
            // within the arc's angular range.
            if (arc.IsInBoundDir(vRadius.Normalize))
                nCross++;
            if (arc.IsInBoundDir((cross2 - arc.Center).Normalize))
            {
                nCross++;
                if (nCross == 1)
                    cross1 = cross2;
            }
            return nCross;
        }

        /// <summary>
        /// 선분과 Arc의 교점을 구합니다.
        /// </summary>
        /// <param name="sttP">Line segment 시점</param>
        /// <param name="endP">Line segment 종점</param>
        /// <param name="arc">Arc</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points<para></para>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 
        /// 2(Two cross points)</remarks></returns>
        public static int GetSegArcCross(Point2D sttP, Point2D endP, Arc2D arc, out Point2D cross1, out Point2D cross2)
        {
            if (GetLineCircleCross(new Line2D(sttP, endP), arc.Center, arc.Radius, out cross1, out cross2) == 0)
                return 0;

            bool inSeg1 = IsInsidePoint(cross1, sttP, endP);
            bool inSeg2 = IsInsidePoint(cross2, sttP, endP);

            bool inArc1, inArc2;
            int nCross;

            Vector2D vRadius = (cross1 - arc.Center);

            inArc1 = arc.IsInBoundDir(vRadius.Normalize);
            inArc2 = arc.IsInBoundDir((cross2 - arc.Center).Normalize);

            nCross = 0;
            if(inSeg1 && inArc1)
                nCross++;
            if (inSeg2 && inArc2)
            {
                nCross++;
                if(nCross == 1)
                    cross1 = cross2;
            }
            return nCross;
        }
        #endregion

        #region Get the intersect of the Circle and the Arc
        /// <summary>
        /// Circle과 Arc의 교점을 구합니다.
        /// </summary>
        /// <param name="center">Circle의 Center</param>
        /// <param name="R">Circle의 반경</param>
        /// <param name="arc">Arc</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points</returns>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 2(Two cross points)</remarks>
        public static int GetCircleArcCross(Point2D center, double R, Arc2D arc, out Point2D cross1, out Point2D cross2)
        {
            if (GetCircleCircleCross(center, R, arc.Center, arc.Radius, out cross1, out cross2) == 0)
                return 0;

            int nCross = 0;

            Vector2D vRadius = (cross1 - arc.Center);

            if (arc.IsInBoundDir(vRadius.Normalize))
                nCross++;
            if (arc.IsInBoundDir((cross2 - arc.Center).Normalize))
            {
                nCross++;
                if (nCross == 1)
                    cross1 = cross2;
            }
            return nCross;
        }

        /// <summary>
        /// Arc과 Arc의 교점을 구합니다.
        /// </summary>
        /// <param name="arc1">첫번째 Arc</param>
        /// <param name="arc2">두번째 Arc</param>
        /// <param name="cross1">교점 1</param>
        /// <param name="cross2">교점 2</param>
        /// <returns>Number of cross points<para></para>
        /// <remarks>Number of cross points : 0 (No cross point), 1(One cross point), 
        /// 2(Two cross points)</remarks></returns>
        public static int GetArcArcCross(Arc2D arc1, Arc2D arc2, out Point2D cross1, out Point2D cross2)
        {
            if (GetCircleCircleCross(arc1.Center, arc1.Radius, arc2.Center, arc2.Radius, out cross1, out cross2) == 0)
                return 0;
            bool inArc1_1, inArc1_2, inArc2_1, inArc2_2;
            int nCross;

            // A point counts only when it lies within the angular range of both arcs.
            Vector2D vRadius = (cross1 - arc1.Center);
            inArc1_1 = arc1.IsInBoundDir(vRadius.Normalize);

            Vector2D vRadius1 = (cross2 - arc1.Center);
            inArc1_2 = arc1.IsInBoundDir(vRadius1.Normalize);

            Vector2D vRadius2 = (cross1 - arc2.Center);
            inArc2_1 = arc2.IsInBoundDir(vRadius2.Normalize);

            inArc2_2 = arc2.IsInBoundDir((cross2 - arc2.Center).Normalize);

            nCross = 0;
            if(inArc1_1 && inArc2_1)
                nCross++;
            if (inArc1_2 && inArc2_2)
            {
                nCross++;
                if(nCross==1)
                    cross1 = cross2;
            }
            return nCross;
        }
        #endregion

        #region Get the intersect point of the line and the Polyline

        /// <summary>
        /// 직선과 Polyline의 교점을 구합니다.
        /// </summary>
        /// <param name="pLine">Polyline</param>
        /// <param name="line">직선</param>
        /// <param name="crossList">교점 List</param>
        /// <returns>Number of cross points</returns>
        public static int GetPolylineLineCross(Polyline2D pLine, Line2D line, ref Point2DList crossList)
        {
            Point2DObjList crossObjList = new Point2DObjList();
            int returnVal = Geo2D.GetPolylineLineCross(pLine, line, crossObjList);

            crossList.Clear();
            for (int i = 0; i < returnVal; i++)
                crossList.Add(crossObjList.GetPoint2D(i));

            return returnVal;
        }
        /// <summary>
        /// 직선과 Polyline의 교점을 구합니다.
        /// </summary>
        /// <param name="pLine">Polyline</param>
        /// <param name="line">직선</param>
        /// <param name="crossObjList">교점과 교차한 선분의 순서번호가 Setting 된 List</param>
        /// <returns>교점의 개수</returns>
        /// <remarks>Polyline과의 교점이 여러개인 경우 Polyline의 선분 순서로 crossObjList에 넣는다.
        /// 각 교점의 Object에는 교차한 선분의 순서번호(0부터)를 넣는다.
        /// 직전 교점과 같은 점은 추가하지 않는다.</remarks>
        public static int GetPolylineLineCross(Polyline2D pLine, Line2D line, Point2DObjList crossObjList)
        {
            // The list is cleared first, so it holds only the results of this call.
            crossObjList.RemoveAll();

            int seg = pLine.ObjCount;
            // Segment idx runs from vertex idx−1 to idx. ObjCount is the segment count, and it
            // includes the closing segment when the polyline reports one.
            for (int idx = 1; idx <= seg; idx++)
            {
                Point2D pt1 = pLine.GetPoint(idx - 1);
                Point2D pt2 = pLine.GetPoint(idx);
                int nCross;
                Point2D tmpCross;
                Point2D cross1 = new Point2D(0.0, 0.0);

                if (pLine.IsLine(idx))
                    nCross = GetLineSegCross(line, pt1, pt2, out tmpCross);
                else
                {
                    // The direction of the caller's line is flipped so it points along the chord.
                    // Because Line2D may be a reference type, this can change the caller's line,
                    // and later segments see the flipped direction.
                    if (line.GetDir * (pt2 - pt1) < 0.0f)
                        line.ReverseDir();
                    nCross = GetLineArcCross(line, pLine.GetArc(idx), out tmpCross, out cross1);
                }

                for (int cIdx = 0; cIdx < nCross; cIdx++)
                {
                    Point2D cross = cIdx == 0 ? tmpCross : cross1;
                    int pos = crossObjList.Count;
                    // 직전 교점과 겹치는 경우는 제외
                    if (pos <= 0 || !cross.Equals(crossObjList.GetPoint2D(pos - 1), M.EPSILON2))
                        crossObjList.Add(cross, idx - 1);
                }
            }

            return crossObjList.Count;
        }
        #endregion
        #endregion

        #region Check the inside point
        #region Point inside the line and the line

        /// <summary>
        /// 1. pos가 bound의 한 점과 같으면 true를 반환한다.
        /// 2. pos에서 두 점으로의 방향을 Cross Product로 비교하여, 두 점 사이에 놓이면 true를 반환한다.
        /// </summary>
        /// <param name="pos">좌표</param>
        /// <param name="bound1">선분의 시점</param>
        /// <param name="bound2">선분의 종점</param>
        /// <param name="tolerance">Allowable error</param>
        /// <returns>점이 선분 안에 있으면 true</returns>
        public static bool IsInsidePoint(Point2D pos, Point2D bound1, Point2D bound2, double tolerance)
        {
            // Points within tolerance of an endpoint count as inside. This check has to come
            // first, because normalising a zero vector at an endpoint gives no usable direction.
            if (pos.Equals(bound1, tolerance)) return true;
            if (pos.Equals(bound2, tolerance)) return true;

            Vector2D v1 = (bound1 - pos).Normalize;
            Vector2D v2 = (bound2 - pos).Normalize;

            // pos lies between the bounds when the unit vectors to the two ends are collinear and
            // point in opposite directions.
            if (GMU2D.IsZero(v1 ^ v2) && !v1.Equals(v2, tolerance))
                return true;
            return false;
        }

        /// <summary>
        /// 1. If pos is one of the two points, true is returned.
        /// 2. Compare the directions from pos to the two points with the Cross Product.
        ///    If pos lies between the two points, return TRUE.
        /// </summary>
        /// <param name="pos">Point2D structure that indicates the coordination of the designated point</param>
        /// <param name="bound1">Point2D structure : start point of the designated point pair</param>
        /// <param name="bound2">Point2D structure : end point of the designated point pair</param>
        /// <returns>Boolean</returns>
        public static bool IsInsidePoint(Point2D pos, Point2D bound1, Point2D bound2)
        {
            if (pos.Equals(bound1, M.EPSILON2)) return true;
            if (pos.Equals(bound2, M.EPSILON2)) return true;

            Vector2D v1 = (bound1 - pos).Normalize;
            Vector2D v2 = (bound2 - pos).Normalize;

            if (GMU2D.IsZero(v1 ^ v2) && !v1.Equals(v2))
                return true;
            return false;
        }
        #endregion

        #region Point inside the line and the Arc

        /// <summary>
        /// 세 점을 지나는 원의 중심을 구한다.
        /// </summary>
        /// <param name="P1">Point 1</param>
        /// <param name="P2">Point 2</param>
        /// <param name="P3">Point 3</param>
        /// <param name="cross">원의 중심</param>
        /// <returns>중심을 구하면 true</returns>
        public static bool GetCenterCircle(Point2D P1, Point2D P2, Point2D P3, out Point2D cross)
        {
            // Repeated points leave a bisector undefined. P1 and P3 are not compared, so that pair
            // can still reach the crossing test.
            if (P1.Equals(P2, M.EPSILON2) || P2.Equals(P3, M.EPSILON2))
            {
                cross = P1;
                return false;
            }
            // Each centre candidate lies on the perpendicular bisector of a chord. The centre is
            // the point where the two bisectors cross.
            Point2D pMid1 = (P1 + P2.ToVector) / 2;
            Point2D pMid2 = (P2 + P3.ToVector) / 2;

            // 벡터1과 벡터2를 90도 회전한 방향
            Vector2D v1 = ((P1 - P2).Normalize).RotateL90;
            Vector2D v2 = ((P2 - P3).Normalize).RotateL90;

            // Collinear points give parallel bisectors, and no centre is returned.
            if(GetLineLineCross(new Line2D(pMid1, v1), new Line2D(pMid2, v2), out cross) == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Cutting one line by the closed Polyline
        /// </summary>
        /// <param name="P1">Start point of line</param>
        /// <param name="P2">End point of the line</param>
        /// <param name="boundPLine">Closed Polyline</param>
        /// <param name="isInside">Boolean</param>
        /// <param name="lineList">ArrayList of the trimmed line</param>
        /// <returns>True if success, false if fails</returns>
        public static bool TrimLineByPLine(Point2D P1, Point2D P2, Polyline2D boundPLine, bool isInside, ArrayList lineList)
        {
            // A degenerate line counts as success, with nothing added.
            if (P1.Equals(P2, M.EPSILON2)) return true;

            // The parameter list holds the start point, every boundary crossing, and then the end
            // point. These are ordered along the line before each piece between them is
            // classified.
            DoubleObjList bPtList = new DoubleObjList();
            bPtList.AddObject(P1);

            int nSeg = boundPLine.ObjCount;
            for (int idx = 1; idx <= nSeg; idx++)
            {
                Point2D pt1 = boundPLine.GetPoint(idx - 1);
                Point2D pt2 = boundPLine.GetPoint(idx);
                int nCross;
                Point2D cross1;
                Point2D cross2 = new Point2D(0.0, 0.0);

                if (boundPLine.IsLine(idx))
                    nCross = GetSegSegCross(P1, P2, pt1, pt2, out cross1);
                else
                    nCross = GetSegArcCross(P1, P2, boundPLine.GetArc(idx), out cross1, out cross2);

                if (nCross > 0)
                    bPtList.AddObject(cross1);
                if (nCross > 1)
                    bPtList.AddObject(cross2);
            }

            bPtList.AddObject(P2);

            // With only the two endpoints there is nothing to reorder. Three points are also left
            // unsorted, since the single crossing already lies between the two ends.
            if (bPtList.Count > 3)
                GetDirSort(bPtList, (P2 - P1).Normalize);

            int cnt = 0;
            for (int idx = 1; idx < bPtList.Count; idx++)
            {
                Point2D P1temp = bPtList.GetObjPoint2D(idx - 1);
                Point2D P2temp = bPtList.GetObjPoint2D(idx);

                if (P1temp.Equals(P2temp, M.EPSILON2)) continue;
                // The midpoint of each piece decides the side of the whole piece, because no
                // boundary crossing lies strictly inside it.
                Point2D pMid = (P1temp + P2temp.ToVector) / 2.0;

                int inside;
                if (boundPLine.IsClosed)
                    inside = boundPLine.IsInsidePolyline(pMid);
                else
                    inside = boundPLine.IsLeftPolyline(pMid); 
                // A result that is not ±1, such as the midpoint lying on the boundary, is skipped.
                if (Math.Abs(inside) != 1) continue;
                
                // A negative result is taken as inside. The piece is kept when that matches
                // isInside.
                if (!((inside < 0) ^ isInside)) 
                {
                    // Points are added in pairs (start, end), so lineList always has an even
                    // count.
                    lineList.Add(P1temp);
                    lineList.Add(P2temp);
                    cnt++;
                }
            }

            // Returns true when the line was split or lost. A single kept piece counts as
            // unchanged only when there were no crossings.
            if (cnt != 1) return true;
            return bPtList.Count > 2;
        }

        /// <summary>
        /// Sorting Point List by the direction
        /// </summary>
        /// <param name="pointList">Reference Point List</param>
        /// <param name="dir">Referece direction</param>
        public static void GetDirSort(DoubleObjList pointList, Vector2D dir)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                Point2D pt = pointList.GetObjPoint2D(i);
                // The sort key is the projection onto the line direction, so sorting gives the
                // order along the line.
                pointList.SetDouble(i, pt.ToVector * dir);
            }

            pointList.Sort();
            // Points closer than EPSILON2 along the line are merged, which removes duplicate
            // crossings at boundary vertices.
            pointList.Optimize(M.EPSILON2);
        }

        /// <summary>
        /// Cutting the Arc by closed Polyline
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <param name="boundPLine">Closed Polyline</param>
        /// <param name="isInside">Which side of the boundary is kept</param>
        /// <param name="arcList">List of the trimmed arcs</param>
        /// <returns></returns>
        public static bool TrimArcByPLine(Arc2D arc, Polyline2D boundPLine, bool isInside, ArrayList arcList)
        {
            // An arc with zero sweep is ignored.
            if (Math.Abs(arc.SweepAng) < M.EPSILON1) return true;

            DoubleObjList bPtList = new DoubleObjList();
            // A full circle has no start or end, so only the crossings split it.
            if (!arc.IsCircle)
                bPtList.AddObject(arc.SttPoint);

            int nSeg = boundPLine.ObjCount;
            for (int idx = 1; idx <= nSeg; idx++)
            {
                Point2D pt1 = boundPLine.GetPoint(idx - 1);
                Point2D pt2 = boundPLine.GetPoint(idx);
                int nCross;
                Point2D cross1;
                Point2D cross2 = new Point2D(0.0, 0.0);

                if (arc.IsCircle)
                {
                    if (boundPLine.IsLine(idx))
                        nCross = GetSegCircleCross(pt1, pt2, arc.Center, arc.Radius, out cross1, out cross2);
                    else
                        nCross = GetCircleArcCross(arc.Center, arc.Radius, boundPLine.GetArc(idx), out cross1, out cross2);
                }
                else
                {
                    if (boundPLine.IsLine(idx))
                        nCross = GetSegArcCross(pt1, pt2, arc, out cross1, out cross2);
                    else
                        nCross = GetArcArcCross(arc, boundPLine.GetArc(idx), out cross1, out cross2);
                }

                if (nCross > 0)
                    bPtList.AddObject(cross1);
                if (nCross > 1)
                    bPtList.AddObject(cross2);
            }

            if(!arc.IsCircle)
                bPtList.AddObject(arc.EndPoint);

            if (bPtList.Count > 1)
                GetAngleSort(bPtList, arc.Center, arc.SweepAng > 0.0, arc.IsCircle);

            // A circle with no crossing lies entirely on one side, which its centre decides. The
            // return value is false when the circle is kept whole.
            if (arc.IsCircle && bPtList.Count < 2)
            {
                int inside;
                if (boundPLine.IsClosed)
                    inside = boundPLine.IsInsidePolyline(arc.Center);
                else
                    inside = boundPLine.IsLeftPolyline(arc.Center);
                if (Math.Abs(inside) != 1 || ((inside < 0) ^ isInside))
                    return true;
                else
                {
                    arcList.Add(arc);
                    return false;
                }
            }
            else
            {
                if(arc.IsCircle)
                    bPtList.AddObject(bPtList.GetObject(0));
                int cnt = 0;
                for (int idx = 1; idx < bPtList.Count; idx++)
                {
                    Point2D P1 = bPtList.GetObjPoint2D(idx - 1);
                    Point2D P2 = bPtList.GetObjPoint2D(idx);

                    if (P1.Equals(P2, M.EPSILON2)) continue;
                    Vector2D vDir = (P2 - P1).Normalize;

                    // The side test point sits on the arc where the perpendicular of the chord
                    // P1→P2 meets it, taken on the side that matches the sweep direction.
                    Point2D pMid = arc.Center + (vDir.RotateR90 * Math.Sign(arc.SweepAng)) * arc.Radius;
                    int inside;
                    if (boundPLine.IsClosed)
                        inside = boundPLine.IsInsidePolyline(pMid);
                    else
                        inside = boundPLine.IsLeftPolyline(pMid);
                    if (Math.Abs(inside) != 1) continue;

                    if(!((inside < 0) ^ isInside))
                    {
                        Vector2D v1 = (P1 - arc.Center).Normalize;
                        Vector2D v2 = (P2 - arc.Center).Normalize;
                        // The sub-arc sweep runs from P1 to P2 in the arc's own direction, as a
                        // 0..2π angle that takes the sign of the arc's sweep.
                        double sweepAng = v1.GetIncludeAng(v2,arc.SweepAng > 0).GetRad2PI * Math.Sign(arc.SweepAng);
                        if (Math.Abs(sweepAng) < M.EPSILON1) continue;
                        
                        arcList.Add(new Arc2D(arc.Center, arc.Radius, v1.GetRadSignPI, sweepAng));
                        cnt++;
                    }
                }

                if (cnt != 1) return true;
                // An open arc with no crossings and one kept piece counts as unchanged.
                return arc.IsCircle || bPtList.Count > 2;
            }
        }

        /// <summary>
        /// Sorting the point list by the angle
        /// </summary>
        /// <param name="pointList">Point List</param>
        /// <param name="center">Circle center point</param>
        /// <param name="isCCW">Whether it is CCW or not</param>
        /// <param name="isCircle">Whether the point list is a circle or not</param>
        public static void GetAngleSort(DoubleObjList pointList, Point2D center, bool isCCW, bool isCircle)
        {
            int i;

            // Calculate the angle of the points of the pointList vs. center and store it as the double value
            for (i = 0; i < pointList.Count; i++)
            {
                Point2D pt = pointList.GetObjPoint2D(i);
                // Angles start in 0..2π, measured from the centre.
                pointList.SetDouble(i, (pt - center).GetRad2PI);
            }

            // Circle이 아닐 경우 시점부터 증가 순서가 되도록 각도를 보정
            if (!isCircle)
            {
                double angStt = pointList.GetDouble(0);
                double angEnd = pointList.GetDouble(pointList.LastIndex);

                // Angles past the 0/2π seam are moved by ±2π, so they rise (CCW) or fall (CW)
                // steadily from the start point. Example: a CCW arc from 350° to 10° turns 5° into
                // 365°.
                for (int idx = 1; idx < pointList.Count; idx++)
                {
                    double val = pointList.GetDouble(idx);
                    if(isCCW && angStt > angEnd && val <= angEnd)
                        pointList.SetDouble(idx, val + Math.PI * 2.0);
                    if (!isCCW && angStt < angEnd && val >= angEnd)
                        pointList.SetDouble(idx, val - Math.PI * 2.0);
                }
            }

            // Clockwise angles fall along the arc, so they are negated to make the ascending sort
            // follow the arc from its start.
            if (!isCCW)
                for (i = 0; i < pointList.Count; i++)
                    pointList.SetDouble(i, -pointList.GetDouble(i));

            pointList.Sort();
            // Points whose angles are closer than EPSILON1 are merged.
            pointList.Optimize(M.EPSILON1);
        }

        /// <summary>
        /// Can be cut Polyline by Polyline
        /// </summary>
        /// <param name="pLine">Polyline to be cut</param>
        /// <param name="boundPLine">Closed Polyline</param>
        /// <param name="isInside">Which side of the boundary is kept</param>
        /// <param name="pLineList">Polyline List</param>
        /// <returns></returns>
        public static bool TrimPLineByPLine(Polyline2D pLine, Polyline2D boundPLine, bool isInside, ArrayList pLineList)
        {
            pLineList.Clear();

            int nSeg = pLine.ObjCount;
            bool isChanged = false;
            for (int idx = 1; idx <= nSeg; idx++)
            {
                Point2D pt1 = pLine.GetPoint(idx - 1);
                Point2D pt2 = pLine.GetPoint(idx);

                bool cut;

                // Line pieces come back as point pairs, which is why that loop steps by 2. Arc
                // pieces come back as Arc2D objects.
                ArrayList refList = new ArrayList();
                if (pLine.IsLine(idx))
                {
                    cut = TrimLineByPLine(pt1, pt2, boundPLine, isInside, refList);
                    for (int i = 0; i < refList.Count; i+=2)
                    {
                        Polyline2D pline = new Polyline2D();
                        pline.AddVertex((Point2D)refList[i]);
                        pline.AddVertex((Point2D)refList[i+1]);
                        pLineList.Add(pline);
                    }
                }
                else
                {
                    cut = TrimArcByPLine(pLine.GetArc(idx), boundPLine, isInside, refList);
                    for (int i = 0; i < refList.Count; i++)
                    {
                        Polyline2D pline = new Polyline2D();
                        Arc2D arc = (Arc2D)refList[i];
                        pline.AddVertex(arc.SttPoint);
                        pline.AddVertex(arc.EndPoint, arc.Bulge);
                        pLineList.Add(pline);
                    }
                }
                if (cut)
                    isChanged = true;
            }

            if (!isChanged)
            {
                pLineList.Clear();
                pLineList.Add(pLine);
                return false;
            }

            // Each piece is joined to the piece before it when the ends touch. Index 0 is compared
            // with the last piece, so the piece that wraps around a closed input gets reconnected.
            for (int idx = 0; idx < pLineList.Count; idx++)
            {
                int pId = (idx == 0 ? pLineList.Count - 1 : idx - 1);
                Polyline2D pLine1 = (Polyline2D)pLineList[pId];
                Polyline2D pLine2 = (Polyline2D)pLineList[idx];

                Point2D end = pLine1.EndPoint;
                Point2D sttCur = pLine2.FirstPoint;

                if (end.Equals(sttCur, M.EPSILON3))
                {
                    pLine1.AddPLine(pLine2, true);
                    pLineList.RemoveAt(idx);
                    idx--;
                }
            }

            for (int idx = 0; idx < pLineList.Count; idx++)
            {
                Polyline2D pLine1 = (Polyline2D)pLineList[idx];
                // Every resulting polyline is marked closed.
                pLine1.SetClose();
            }

            return true;
        }

        /// <summary>
        /// Polyline to Line cutting
        /// </summary>
        /// <param name="pLine">Reference Polyline</param>
        /// <param name="boundLine">Cutting line</param>
        /// <param name="isLeftTrim">true means cut on the right side about the boundLine direction, false means cut on the left side</param>
        /// <param name="pLineList">Polyline list to be cut</param>
        /// <returns></returns>
        public static bool TrimPLineByLine(Polyline2D pLine, Line2D boundLine, bool isLeftTrim, ArrayList pLineList)
        {
            // The margin of 1000 in drawing units keeps the clipping box well beyond the
            // polyline's extent.
            double ext = 1000;
            Rect2D boundRect = pLine.GetBoundRect;

            double dia = new Vector2D(boundRect.Width, boundRect.Height).AbsoluteValue + ext;

            Vector2D dir = boundLine.GetDir;
            Vector2D rotateDir = dir.RotateL90 * (isLeftTrim? 1 : -1);
            Point2D normalPoint = boundLine.GetNormalPos(boundRect.GetCenter());

            // sep is the distance from the bound line to the far side of the extents, plus half a
            // diagonal. That makes the box reach past every point on the kept side.
            double sep = ~(boundRect.GetCenter() - normalPoint) + dia / 2;

            Polyline2D bound = new Polyline2D();

            // A rectangle is built with one edge on the bound line, reaching sep toward the kept
            // side. Trimming keeps what lies inside it.
            Point2D pt = normalPoint + dir * (dia / 2.0);
            bound.AddVertex(pt);
            pt += rotateDir * sep;
            bound.AddVertex(pt);
            pt -= dir * dia;
            bound.AddVertex(pt);
            pt -= rotateDir * sep;
            bound.AddVertex(pt);
            bound.Close();

            return Geo2D.TrimPLineByPLine(pLine, bound, true, pLineList);
        }
        #endregion

        #endregion

        #region Point간의 Distance 관한 함수

        /// <summary>
        /// px1,py1과 px2,py2를 잇는 직선에 px3,py3에서 내린 수선의 Length<para></para>
        /// px1,py1에서 px3,py3까지의 벡터 길이에 두 벡터 사이 각도의 Sin값을 곱하여 구한다.
        /// </summary>
        /// <param name="px1">Point 1 X</param>
        /// <param name="py1">Point 1 Y</param>
        /// <param name="px2">Point 2 X</param>
        /// <param name="py2">Point 2 Y</param>
        /// <param name="px3">Point 3 X</param>
        /// <param name="py3">Point 3 Y</param>
        /// <returns>Point3에서 1번, 2번 Point를 잇는 직선에 내린 수선의 부호 있는 Length</returns>
        public static double GetLength(double px1, double py1, double px2, double py2, double px3, double py3)
        {
            // 1번 POINT부터의 벡터
            Vector2D lenVec1 = new Vector2D(px2 - px1, py2 - py1);
            Vector2D lenVec2 = new Vector2D(px3 - px1, py3 - py1);

            double rad1 = lenVec1.GetRad2PI;
            double rad2 = lenVec2.GetRad2PI;

            // The angle from lenVec1 to lenVec2 is brought into 0..2π, so its sine gives the sign
            // of the offset: positive on the left, negative on the right.
            double angle = rad2 >= rad1 ? rad2 - rad1 : rad2 + Math.PI * 2.0 - rad1;

            return lenVec2.AbsoluteValue * Math.Sin(angle);
        }

        /// <summary>
        /// startPt와 lastPt를 잇는 직선에 target에서 내린 수선의 Length
        /// </summary>
        /// <param name="startPt">Point 1</param>
        /// <param name="lastPt">Point 2</param>
        /// <param name="target">Point 3</param>
        /// <returns>Point3에서 1번, 2번 Point를 잇는 직선에 내린 수선의 부호 있는 Length</returns>
        public static double GetLength(Point2D startPt, Point2D lastPt, Point2D target)
        {
            return GetLength(startPt.x, startPt.y, lastPt.x, lastPt.y, target.x, target.y);
        }
        #endregion

        #region Get the Angle between X-axis and two points

        /// <summary>
        /// Point가 Origin (0,0)을 중심으로 x-axis과 이루는 각도를 반환한다.
        /// </summary>
        /// <param name="px">Point X</param>
        /// <param name="py">Point Y</param>
        /// <returns>Angle between X-axis and the point</returns>
        public static double GetAngle(double px, double py)
        {
            Vector2D vec = new Vector2D(px, py);
            return vec.GetAngle();
        }

        /// <summary>
        /// Point가 Origin (0,0)을 중심으로 x-axis과 이루는 각도를 반환한다.
        /// </summary>
        /// <param name="pt">Point</param>
        /// <returns>Angle between X-axis and the point</returns>
        public static double GetAngle(Point2D pt)
        {
            return pt.ToVector.GetAngle();
        }
        #endregion

        #region Get the inside, outside Point with the vector

        /// <summary>
        /// pt1, pt2를 잇는 직선과 수직인 방향으로 Distance만큼 떨어진 두 점을 반환한다.
        /// </summary>
        /// <param name="pt1">점 1</param>
        /// <param name="pt2">점 2</param>
        /// <param name="Distance">Distance</param>
        /// <param name="bLeft"> - true : 왼쪽, 
        /// false : 오른쪽</param>
        /// <returns>두 점의 Array, 두점이 같을 경우는 각각 0값을 갖음</returns>
        public static Point2D[] GetVerticalPoints(Point2D pt1, Point2D pt2, double Distance, bool bLeft)
        {
            Vector2D vStart, vEnd;
            // Equal points give no direction, so two origin points are returned.
            if (pt1.Equals(pt2, M.EPSILON2))
            {
                Point2D pt0 = new Point2D();
                Point2D ptA = new Point2D();
                pt0.ChangeValue(0, 0);
                ptA.ChangeValue(0, 0);
                return new Point2D[] { pt0, ptA };
            }

            vStart = new Vector2D(pt1.x, pt1.y);										// 시점 Vector
            vEnd = new Vector2D(pt2.x, pt2.y);										// 종점 Vector

            // Direction vector created.
            Vector2D tempVec = vEnd + (-vStart);									// 두 점을 지나는 직선의 Direction vector
            Vector2D NormalVector = bLeft ? tempVec.Normalize.RotateL90 : tempVec.Normalize.RotateR90;

            Vector2D Vec_pt = NormalVector * Distance;

            Point2D[] arrPt = new Point2D[2];
            arrPt[0] = new Point2D(Vec_pt.x + pt1.x, Vec_pt.y + pt1.y);
            // The second point is the first point moved by the full pt1→pt2 vector, so together
            // they form the offset line.
            arrPt[1] = new Point2D(arrPt[0].x + tempVec.x, arrPt[0].y + tempVec.y);

            return arrPt;
        }

        /// <summary>
        /// pt1에서 pt2로 향하는 벡터를 구한 후<para></para>
        /// 그 방향으로 longDist만큼, 수직 방향으로 양쪽에 crossDist만큼 떨어진 두 점을 반환한다.
        /// </summary>
        /// <param name="pt1">점 1</param>
        /// <param name="pt2">점 2</param>
        /// <param name="crossDist">수직 방향 Length</param>
        /// <param name="longDist">Distance along the pt1-pt2 direction</param>
        /// <returns>두 점의 Array, 두점이 같을 경우는 pt1, pt2를 반환</returns>
        public static Point2D[] GetBothPointsOfCrossDirection(Point2D pt1, Point2D pt2, double crossDist, double longDist)
        {
            if (pt1.Equals(pt2, M.EPSILON2))
                return new Point2D[] { pt1, pt2 };

            Vector2D v = new Vector2D(pt1, pt2).Normalize;
            Vector2D vCross1 = v.RotateL90 * crossDist;
            Vector2D vCross2 = v.RotateR90 * crossDist;
            // pt3 is the step along the direction, and both output points share it.
            Point2D pt3 = (v * longDist).ToPoint2D;

            return new Point2D[] 
			{
				new Point2D(vCross1.x + pt3.x + pt1.x, vCross1.y + pt3.y + pt1.y),
				new Point2D(vCross2.x + pt3.x + pt1.x, vCross2.y + pt3.y + pt1.y)
			};
        }
        #endregion

        #region Trimming the Point2DList

        /// <summary>
        /// arg에 주어진 선분목록을 경계 다각형(boundary)으로 잘라낸 선분목록을 반환한다.
        /// </summary>
        /// <param name="arg">선분목록</param>
        /// <param name="boundary">영역을 이루는 Polyline</param>
        /// <returns>잘려진 선분 Pair목록</returns>
        static public Point2DList GetBoundedPoints(Point2DList arg, Point2DList boundary)
        {
            // The input list is cloned, so it stays unchanged. The list holds flat pairs of
            // (start, end).
            Point2DList retList = arg.Clone();
            if (boundary == null) return retList;
            if (boundary.Count == 0) return retList;

            int pairTotal = retList.Count / 2;
            // Pairs are walked from last to first, so removing a pair does not shift the pairs
            // still to be visited.
            for (int p = pairTotal; p > 0; p--)
            {
                int fIn = (p - 1) * 2;			//선분의 시작점 index
                bool includeFirstPt = IsWithin2DByAngle(boundary, retList[fIn]);
                bool includeSecondPt = IsWithin2DByAngle(boundary, retList[fIn + 1]);

                Point2D[] pts = new Point2D[2];
                pts = GetCheckPoint(boundary, retList[fIn], retList[fIn + 1], includeFirstPt, includeSecondPt);

                // The pair is removed when there is no crossing, or when the clip shrinks it to a
                // point.
                if (pts != null && pts[0] != pts[1])
                {
                    retList[fIn] = pts[0].Clone();
                    retList[fIn + 1] = pts[1].Clone();
                }
                else
                {
                    retList.RemoveAt(fIn + 1);
                    retList.RemoveAt(fIn);
                }
            }

            return retList;
        }

        /// <summary>
        /// 선분의 두 점이 영역에 포함되는지에 따라 영역 내부의 선분을 구한다.
        /// </summary>
        /// <param name="polygon">다각형영역</param>
        /// <param name="firstPoint">선분의 시작점</param>
        /// <param name="secondPoint">선분의 끝점</param>
        /// <param name="includeFirstPt">선분의 시작점이 영역에 포함되는지 여부</param>
        /// <param name="includeSecondPt">선분의 끝점이 영역에 포함되는지 여부</param>
        /// <returns>영역 내부의 선분 (교차하지 않으면 null)</returns>
        static public Point2D[] GetCheckPoint(
            Point2DList polygon,
            Point2D firstPoint, Point2D secondPoint,
            bool includeFirstPt, bool includeSecondPt
            )
        {
            bool POINT_IN = true;

            Point2D[] retList = new Point2D[2];
            Point2D iPoint = new Point2D();

            // When both ends are outside, the inner piece is the first span between neighbouring
            // boundary crossings, ordered from the segment start, whose midpoint lies inside.
            if (includeFirstPt == !POINT_IN && includeSecondPt == !POINT_IN)
            {
                if (IsIntersect2D(polygon, firstPoint, secondPoint, ref retList))
                {
                    ArrangePoints(firstPoint, ref retList);
                    Point2D[] piece = null;
                    for (int k = 1; k < retList.Length && piece == null; k++)
                        if (IsWithin2DByAngle(polygon, (retList[k - 1] + retList[k].ToVector) / 2.0))
                            piece = new Point2D[] { retList[k - 1], retList[k] };
                    retList = piece;
                }
                else
                {
                    retList = null;
                }
            }
            else if (includeFirstPt == !POINT_IN && includeSecondPt == POINT_IN) //시작점은 포함되지 않고 끝점은 포함
            {
                if (IsIntersect2D(polygon, firstPoint, secondPoint, ref iPoint))
                {
                    retList[0] = iPoint;
                    retList[1] = secondPoint;
                }
            }
            else if (includeFirstPt == POINT_IN && includeSecondPt == !POINT_IN)  //시작점은 포함되고 끝점은 포함되지 않음
            {
                if (IsIntersect2D(polygon, firstPoint, secondPoint, ref iPoint))
                {
                    retList[0] = firstPoint;
                    retList[1] = iPoint;
                }
            }
            else
            {
                retList[0] = firstPoint;
                retList[1] = secondPoint;
            }
            return retList;
        }

        /// <summary>
        /// 점이 영역 내에 있는지를 각도의 합으로 판단한다.
        /// </summary>
        /// <param name="arPolygon">다각형영역</param>
        /// <param name="point">판단할 점</param>
        /// <returns>영역 내부에 있으면 true, 경계 위나 외부이면 false</returns>
        static public bool IsWithin2DByAngle(Point2DList arPolygon, Point2D point)
        {
            // A polygon needs three points. Boundary points return false, so an on-boundary point
            // counts as outside.
            if (arPolygon.Count < 3)
                return false;

            Point2D tl = new Point2D();
            tl = arPolygon[0];
            Point2D br = new Point2D();
            br = arPolygon[0];

            Point2D pt = new Point2D();

            int numberOfPoints = arPolygon.Count;

            int i = 0;
            for (i = 1; i < numberOfPoints; i++)
            {
                if (Geo2DOperations.CheckAPointExistInALine(point, arPolygon[i - 1], arPolygon[i]))
                    return false;

                pt = arPolygon[i];

                if (tl.x > pt.x)
                    tl.x = pt.x;
                if (tl.y > pt.y)
                    tl.y = pt.y;
                if (br.x < pt.x)
                    br.x = pt.x;
                if (br.y < pt.y)
                    br.y = pt.y;
            }

            // A bounding-box rejection comes before the costlier angle sum.
            if (tl.x > point.x || tl.y > point.y || br.x < point.x || br.y < point.y)
                return false;

            // convert all lines to vectors
            Point2DList vLines = new Point2DList();
            Point2D v1 = new Point2D();
            for (i = 0; i < numberOfPoints; i++)
            {
                pt = arPolygon[i];
                double x = pt.x - point.x;
                double y = pt.y - point.y;
                GMU2D.MakeUnitV(ref x, ref y);
                v1.ChangeValue(x, y);
                // The unit vector from the point to each vertex is added to vLines. v1 is the same
                // object each time, so this gives the intended result only if Point2D is a value
                // type.
                vLines.Add(v1);
            }

            int nVectors = vLines.Count;
            double angle = 0.0;

            double totalAngle = 0.0;
            double angleCross = 0.0;

            // 이웃한 벡터 사이의 부호 있는 각도를 누적한다.
            int index;
            for (index = 0; index < nVectors; index++)
            {
                // The last vertex pairs with the first to close the loop.
                if (index == nVectors - 1)
                {
                    if (GMU2D.VAngle2D(vLines[index], vLines[0], ref angle))
                    {
                        if (GMU2D.IsZero(angle))
                            break;

                        angleCross = vLines[index].x * vLines[0].y - vLines[index].y * vLines[0].x;

                        // The cross product gives the turning direction, so each angle is added
                        // with its sign.
                        if (angleCross < 0.0f)
                            angle = -angle;

                        totalAngle += angle;
                    }
                }
                else if (GMU2D.VAngle2D(vLines[index], vLines[index + 1], ref angle))
                {
                    if (GMU2D.IsZero(angle))
                        continue;

                    Point2D temp = (Point2D)vLines[index];
                    angleCross = temp.x * vLines[index + 1].y - vLines[index].y * vLines[index + 1].x;

                    if (angleCross < 0.0f)
                        angle = -angle;

                    totalAngle += angle;
                }
            }

            double twoPi = Math.PI * 2.0;
            totalAngle = Math.Abs(totalAngle);

            // Inside points sum to ±2π and outside points to about zero.
            if (Math.Abs(totalAngle - twoPi) <= M.V_LGL_LINE_INTERSECT_EPSILON)
                return true;
            return false;
        }

        /// <summary>
        /// 다각형영역과 선분(LP1,LP2) 사이의 첫 교점을 구한다.
        /// </summary>
        /// <param name="arPolygon">다각형영역</param>
        /// <param name="LP1">선분의 시작점</param>
        /// <param name="LP2">선분의 끝점</param>
        /// <param name="IntersectPoint">교점</param>
        /// <returns>교점이 있으면 true, 없으면 false</returns>
        static public bool IsIntersect2D(Point2DList arPolygon, Point2D LP1, Point2D LP2, ref Point2D IntersectPoint)
        {
            Point2D edgePos1 = new Point2D();
            Point2D edgePos2 = new Point2D();

            int numberOfPoints = arPolygon.Count;
            if (numberOfPoints < 3)
                return false;

            // Edges are checked in vertex order, with the last edge closing back to vertex 0. Only
            // the first hit is returned.
            for (int i = 0; i < numberOfPoints; i++)
            {
                if (i == numberOfPoints - 1)
                {
                    edgePos1 = arPolygon[i];
                    edgePos2 = arPolygon[0];
                }
                else
                {
                    edgePos1 = arPolygon[i];
                    edgePos2 = arPolygon[i + 1];
                }
                if (GetLineIntersectPoint2D(LP1, LP2, edgePos1, edgePos2, ref IntersectPoint))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 다각형영역과 선분(LP1,LP2) 사이의 모든 교점을 구한다.
        /// </summary>
        /// <param name="arPolygon">다각형영역</param>
        /// <param name="LP1">선분의 시작점</param>
        /// <param name="LP2">선분의 끝점</param>
        /// <param name="IntersectPoints">교점의 Array</param>
        /// <returns>교점이 있으면 true, 없으면 false</returns>
        static public bool IsIntersect2D(Point2DList arPolygon, Point2D LP1, Point2D LP2, ref Point2D[] IntersectPoints)
        {
            Point2D edgePos1 = new Point2D();
            Point2D edgePos2 = new Point2D();
            Point2D IntersectPoint = new Point2D();

            ArrayList intersectArr = new ArrayList();

            int numberOfPoints = arPolygon.Count;
            if (numberOfPoints < 3)
                return false;

            int count = 0;
            int i = 0;
            for (i = 0; i < numberOfPoints; i++)
            {
                if (i == numberOfPoints - 1)
                {
                    edgePos1 = arPolygon[i];
                    edgePos2 = arPolygon[0];
                }
                else
                {
                    edgePos1 = arPolygon[i];
                    edgePos2 = arPolygon[i + 1];
                }

                if (GetLineIntersectPoint2D(LP1, LP2, edgePos1, edgePos2, ref IntersectPoint))
                {
                    intersectArr.Add(IntersectPoint);
                    count++;
                }
            }

            if (intersectArr.Count > 0)
            {
                IntersectPoints = (Point2D[])intersectArr.ToArray(typeof(Point2D));
                return true;
            }
            return false;
        }

        /// <summary>
        /// P1,P2를 잇는 선분과 P3,P4를 잇는 선분의 교점을 구한다(평행할 경우는 교점 없음)
        /// </summary>
        /// <param name="P1">선분 1의 시작점</param>
        /// <param name="P2">선분 1의 끝점</param>
        /// <param name="P3">선분 2의 시작점</param>
        /// <param name="P4">선분 2의 끝점</param>
        /// <param name="IntersectPoint">교점</param>
        /// <returns>교점이 있으면 true, 없으면 false</returns>
        static public bool GetLineIntersectPoint2D(Point2D P1, Point2D P2, Point2D P3, Point2D P4, ref Point2D IntersectPoint)
        {
            double v1x = P4.x - P3.x;
            double v2x = P2.x - P1.x;
            double v1y = P4.y - P3.y;
            double v2y = P2.y - P1.y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            if (!GMU2D.IsZero(deno) && !GMU2D.IsZero(deno1))
            {
                // a and b are the parameters on segment 1 and segment 2. Both must lie within
                // [0,1], widened by the epsilon, for the segments to cross.
                double a = (v1x * P3.y + v1y * P1.x - v1y * P3.x - v1x * P1.y) / deno;
                double b = (v2x * P1.y + v2y * P3.x - v2x * P3.y - v2y * P1.x) / deno1;

                if (a > -M.V_LGL_LINE_INTERSECT_EPSILON && a < 1.0 + M.V_LGL_LINE_INTERSECT_EPSILON
                    && b > -M.V_LGL_LINE_INTERSECT_EPSILON && b < 1.0 + M.V_LGL_LINE_INTERSECT_EPSILON)
                {
                    IntersectPoint.x = P1.x + v2x * a;
                    IntersectPoint.y = P1.y + v2y * a;
                    return true;
                }
            }

            // On failure the output is zeroed and flagged NULL.
            IntersectPoint.ChangeValue(0.0f, 0.0f);
            IntersectPoint.NULL = true;
            return false;
        }

        /// <summary>
        /// 점들을 기준점으로부터 가까운 순서로 정렬하고 겹치는 점을 제거한다.
        /// </summary>
        /// <param name="pt">Point</param>
        /// <param name="pts">pt로 부터 거리에 대해 정렬된 점들</param>
        private static void ArrangePoints(Point2D pt, ref Point2D[] pts)
        {
            List<Point2D> list = new List<Point2D>(pts);
            list.Sort((a, b) => pt.GetDistance(a).CompareTo(pt.GetDistance(b)));
            for (int i = list.Count - 1; i > 0; i--)
                if (list[i].Equals(list[i - 1], M.EPSILON2))
                    list.RemoveAt(i);
            pts = list.ToArray();
        }
        #endregion

        #region Check a point is the point of a line
        /// <summary>
        /// 점이 두 점(bound1, bound2) 사이의 선분 위에 있는지 확인한다.<br></br>
        /// 점이 끝점과 같으면 isOnLine을 반환한다.<br></br>
        /// 점에서 두 끝점으로의 방향이 일직선이고 서로 반대이며, 좌표가 두 끝점 사이에 있으면 true를 반환한다.
        /// </summary>
        /// <param name="bound1">Line segment 시작점</param>
        /// <param name="bound2">Line segment 종점</param>
        /// <param name="targetPt">판별할 점</param>
        /// <param name="isOnLine">점이 끝점과 같을 때 반환할 값</param>
        /// <returns>점이 선분 위에 있으면 true</returns>
        public static bool IsPointOfLine2D(Point2D bound1, Point2D bound2, Point2D targetPt, bool isOnLine)
        {
            if (targetPt.Equals(bound1, M.EPSILON2)) return isOnLine;
            if (targetPt.Equals(bound2, M.EPSILON2)) return isOnLine;

            Vector2D v1 = (bound1 - targetPt);
            Vector2D v2 = (bound2 - targetPt);

            if (GMU2D.IsZero(v1.Normalize ^ v2.Normalize))											// 직선방향 비교
            {
                // A point between the ends sees them in opposite directions. The same direction
                // means the point lies outside the segment, on its extension.
                if (!v1.Normalize.Equals(v2.Normalize, 1e-5))
                {
                    // 좌표를 비교하여 bound1과 bound2 사이에 targetPt가 있는지 판단.
                    double val1 = (bound1.x - targetPt.x) * (bound2.x - targetPt.x);
                    double val2 = (bound1.y - targetPt.y) * (bound2.y - targetPt.y);

                    if (val1 <= 1e-5 && val2 <= 1e-5)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This checks if a point is on a line. (확장된 직선에 있는지를 확인)
        /// </summary>
        /// <param name="bound1">Point 1 of the given line</param>
        /// <param name="bound2">Point 2 of the given line</param>
        /// <param name="targetPt">Target point</param>
        /// <returns>True if the point is on the line</returns>
        public static bool IsPointOfExtendedLine2D(Point2D bound1, Point2D bound2, Point2D targetPt)
        {
            if (targetPt.Equals(bound1, M.EPSILON2)) return true;
            if (targetPt.Equals(bound2, M.EPSILON2)) return true;

            Vector2D v1 = (bound1 - targetPt);
            Vector2D v2 = (bound2 - targetPt);

            if (GMU2D.IsZero(v1.Normalize ^ v2.Normalize))											// 직선방향 비교
                return true;

            return false;
        }

        /// <summary>
        /// This checks if a point is on a line. (확장된 직선에 있는지를 확인)
        /// </summary>
        /// <param name="bound1">Point 1 of the given line</param>
        /// <param name="bound2">Point 2 of the given line</param>
        /// <param name="targetPt">Target point</param>
        /// <param name="tol">Tolerance</param>
        /// <returns>True if the point is on the line</returns>
        public static bool IsPointOfExtendedLine2D(Point2D bound1, Point2D bound2, Point2D targetPt, double tol)
        {
            if (targetPt.Equals(bound1, M.EPSILON2)) return true;
            if (targetPt.Equals(bound2, M.EPSILON2)) return true;

            Vector2D v1 = (bound1 - targetPt);
            Vector2D v2 = (bound2 - targetPt);

            // Only collinearity is tested, so any point on the extended line qualifies.
            if (Constants.EqualWithinTolerance(v1.Normalize ^ v2.Normalize, 0, tol))											// 직선방향 비교
                return true;

            return false;
        }

        /// <summary>
        /// 점이 선분 위에 있는지 확인합니다.(점이 끝점에 위치해도 true)
        /// </summary>
        /// <param name="pt1">선분의 시작점</param>
        /// <param name="pt2">선분의 끝점</param>
        /// <param name="targetPt">판별될 점</param>
        /// <returns>점이 선분 위나 끝점에 위치하면 true를 반환한다.</returns>
        public static bool Is_OnLine2D(Point2D pt1, Point2D pt2, Point2D targetPt)
        {
            return IsPointOfLine2D(pt1, pt2, targetPt, true);
        }

        /// <summary>
        /// pts로 이루어진 Polyline의 선분들 중 하나라도 targetPt를 지나는지 확인
        /// </summary>
        /// <param name="pts">Polyline을 이루는 Point List</param>
        /// <param name="targetPt">판별할 점</param>
        /// <param name="isClosedCurve">Closed Polyline 여부</param>
        /// <returns>점이 선분 위에 있으면 true를 반환한다.</returns>
        public static bool Is_OnLine2D(Point2DList pts, Point2D targetPt, bool isClosedCurve)
        {
            // An open polyline has Count−1 segments. A closed one adds the segment from the last
            // point to the first.
            int rangeCount = isClosedCurve ? pts.Count : pts.Count - 1;
            for (int i = 0; i < rangeCount; i++)
            {
                Point2D pt1 = pts[i];
                Point2D pt2 = pts[(isClosedCurve && i == rangeCount - 1) ? 0 : i + 1];

                if (Is_OnLine2D(pt1, pt2, targetPt))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 점이 선분 내에 있는지 확인합니다.(끝점은 제외)
        /// </summary>
        /// <param name="pt1">선분의 시작점</param>
        /// <param name="pt2">선분의 끝점</param>
        /// <param name="targetPt">판별될 점</param>
        /// <returns>점이 선분 내에 있으면 true를 반환한다.</returns>
        public static bool Is_InLine2D(Point2D pt1, Point2D pt2, Point2D targetPt)
        {
            return IsPointOfLine2D(pt1, pt2, targetPt, false);
        }
        #endregion

        #region Other Check Point
        /// <summary>
		/// 두개의 2차원 선분이 교차하는지를 검토합니다.
        /// </summary>
        /// <param name="p1">선분 1의 시작점</param>
        /// <param name="p2">선분 1의 끝점</param>
        /// <param name="p3">선분 2의 시작점</param>
        /// <param name="p4">선분 2의 끝점</param>
        /// <returns>교차하면 true, 교차하지 않으면 false를 반환한다.</returns>
		public static bool IsExistCrossPointWithTwoLine(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
		{
            // The ends are sorted by x so the range test below can use min ≤ x ≤ max. swap
            // exchanges coordinates in the local copies only, if Point2D is a value type.
            if (p1.x > p2.x)
                swap(ref p1, ref p2);
            if (p3.x > p4.x)
                swap(ref p3, ref p4);

			// 교차하는 Point이 존재하지 않는다면 리턴
			double temp = (p4.x-p3.x)*(p2.y-p1.y)-(p4.y-p3.y)*(p2.x-p1.x);
			if(GMU2D.IsZero(temp))
				return false;

			// 교차Point의 x값 구하기
			double xValue = ((p3.y-p1.y)*(p2.x-p1.x)*(p4.x-p3.x)+p1.x*(p2.y-p1.y)*(p4.x-p3.x)-p3.x*(p4.y-p3.y)*(p2.x-p1.x))/temp;
			double yValue = ((p3.x-p1.x)*(p2.y-p1.y)*(p4.y-p3.y)+p1.y*(p2.x-p1.x)*(p4.y-p3.y)-p3.y*(p4.x-p3.x)*(p2.y-p1.y))/(-temp);
			if((p1.x == p2.x && (Math.Min(p1.y, p2.y) > yValue || yValue > Math.Max(p1.y, p2.y))) || (p3.x == p4.x && (Math.Min(p3.y, p4.y) > yValue || yValue > Math.Max(p3.y, p4.y))))
				return false;
			if((p1.x <= xValue && xValue <= p2.x) && (p3.x <= xValue && xValue <= p4.x))
				return true;			
			else
				return false;
		}

        /// <summary>
        /// pts로 이루어진 Polyline의 선분들 중 하나라도 pt1, pt2를 잇는 선분과 교차하는지 검토한다.
        /// </summary>
        /// <param name="pts">Polyline을 이루는 Point List</param>
        /// <param name="pt1">검토할 선분의 시작점</param>
        /// <param name="pt2">검토할 선분의 끝점</param>
        /// <param name="isClosedCurve">Closed Polyline 여부</param>
        /// <returns>하나라도 교차하면 true를 반환한다.</returns>
        public static bool IsExistCrossPoint(Point2DList pts, Point2D pt1, Point2D pt2, bool isClosedCurve)
        {
            int rangeCount = isClosedCurve ? pts.Count : pts.Count - 1;
            for (int i = 0; i < rangeCount; i++)
            {
                Point2D pt1Ref = pts[i];
                Point2D pt2Ref = pts[(isClosedCurve && i == rangeCount - 1) ? 0 : i + 1];

                if (IsExistCrossPointWithTwoLine(pt1Ref, pt2Ref, pt1, pt2))
                    return true;
            }
            return false;
        }

        private static void swap(ref Point2D p1, ref Point2D p2)
        {
            double temp1 = p1.x, temp2 = p1.y;

            p1.x = p2.x;
            p1.y = p2.y;

            p2.x = temp1;
            p2.y = temp2;
        }

        private static int ccw(Point2D pa, Point2D pb, Point2D pc)
        {
			// This is twice the signed area of the triangle (pa, pb, pc): positive for
			// counter-clockwise, zero for collinear.
			double temp = pb.x*pc.y-pa.y*pb.x-pa.x*pc.y-pb.y*pc.x+pa.x*pb.y+pa.y*pc.x;
			if(GMU2D.IsZero(temp))
				return 0;
            else if (temp > 0)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// p1,p2를 잇는 선분과 p3,p4를 잇는 선분의 교차 여부를 판단한다.
        /// </summary>
        /// <param name="p1">선분 1의 시작점</param>
        /// <param name="p2">선분 1의 끝점</param>
        /// <param name="p3">선분 2의 시작점</param>
        /// <param name="p4">선분 2의 끝점</param>
        /// <returns>1 : 교차, 0 : 끝점에서 접함 또는 겹침, -1 : 교차하지 않음</returns>
        private static int Intersect_ccw(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
        {
            if (p1.x > p2.x)
                swap(ref p1, ref p2);
            if (p3.x > p4.x)
                swap(ref p3, ref p4);

            int ret1 = ccw(p1, p2, p3);
            int ret2 = ccw(p1, p2, p4);
            int ret3 = ccw(p3, p4, p1);
            int ret4 = ccw(p3, p4, p2);

            // A proper crossing needs each segment's ends to lie strictly on opposite sides of the
            // other segment.
            if (ret1 * ret2 < 0 && ret3 * ret4 < 0)
                return 1;

            // For collinear segments, the x-ranges decide whether they overlap.
            if (ret1 == 0 && ret2 == 0)
                return (p3.x > p2.x || p1.x > p4.x) ? -1 : 0;

            if (ret1 == 0)
                return (p1.x <= p3.x && p3.x <= p2.x) ? 0 : -1;

            if (ret2 == 0)
                return (p1.x <= p4.x && p4.x <= p2.x) ? 0 : -1;

            if (ret3 == 0)
                return (p3.x <= p1.x && p1.x <= p4.x) ? 0 : -1;

            if (ret4 == 0)
                return (p3.x <= p2.x && p2.x <= p4.x) ? 0 : -1;

            return -1;
        }

        /// <summary>
        /// Check whether the Point is inside the polygon (ray casting).
        /// </summary>
        /// <param name="pts">다각형 경계를 이루는 Point List</param>
        /// <param name="pt">검토할 임의의 Point</param>
        /// <returns>다각형 내부에 있으면 true</returns>
        public static bool IsInsidePoint(Point2DList pts, Point2D pt)
        {
            const double INF = 1e11;

            int count = 0;
            int cross;
            int plgCnt = pts.Count;

            // The ray runs from pt toward +x, out to 1e11. Shapes wider than that are not reached.
            Point2D InfP = new Point2D(pt.x + INF, pt.y);

            for (int i = 0; i < plgCnt - 1; i++)
            {
                cross = Intersect_ccw(pt, InfP, pts[i], pts[i + 1]);
                if (cross > 0)
                {
                    ++count;
                    continue;
                }

                if (cross == 0)
                {
                    // A ray touching a vertex is counted only at the lower end of a non-horizontal
                    // edge. This stops a shared vertex from being counted twice, and horizontal
                    // edges are ignored.
                    if (pt.y == Math.Min(pts[i].y, pts[i + 1].y) && pts[i].y != pts[i + 1].y)
                        ++count;
                }
            }

            // This is the closing edge from the last vertex back to the first.
            cross = Intersect_ccw(pt, InfP, pts[plgCnt - 1], pts[0]);
            if (cross > 0)
            {
                ++count;
                return (count & 1) == 1;
            }

            if (cross == 0)
            {
                if (pt.y == Math.Min(pts[plgCnt - 1].y, pts[0].y) && pts[plgCnt - 1].y != pts[0].y)
                    ++count;
            }

            // An odd number of crossings means inside.
            return (count & 1) == 1;
        }
        #endregion

        #region Intersect with the line and the line
        /// <summary>
        /// 두 직선의 교점을 구한다(연장선 포함)
        /// </summary>
        /// <param name="P1">직선 1의 점 1</param>
        /// <param name="P2">직선 1의 점 2</param>
        /// <param name="P3">직선 2의 점 1</param>
        /// <param name="P4">직선 2의 점 2</param>
        /// <param name="IntersectPoint">Intersect point</param>
        /// <returns>교점이 있으면 true, 평행이면 false</returns>
        public static bool GetIntersectPointByExtendedBothLine(Point2D P1, Point2D P2, Point2D P3, Point2D P4, ref Point2D IntersectPoint)
        {
            double v1x = P4.x - P3.x;
            double v2x = P2.x - P1.x;
            double v1y = P4.y - P3.y;
            double v2y = P2.y - P1.y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            if (!GMU2D.IsZero(deno) && !GMU2D.IsZero(deno1))
            {
                // Unlike the segment version, the parameter is not limited to [0,1], so the lines
                // extend without end.
                double a = (v1x * P3.y + v1y * P1.x - v1y * P3.x - v1x * P1.y) / deno;

                IntersectPoint.x = P1.x + v2x * a;
                IntersectPoint.y = P1.y + v2y * a;
                return true;
            }

            IntersectPoint.ChangeValue(0.0f, 0.0f);
            return false;
        }

        /// <summary>
        /// 두 직선의 교점을 구한다.(연장선 포함)
        /// </summary>
        /// <returns>교점이 있으면 true, 평행이면 false</returns>
        public static bool GetIntersectPointByExtendedBothLine(
            double P1x, double P1y,
            double P2x, double P2y,
            double P3x, double P3y,
            double P4x, double P4y,
            out double crossPtx, out double crossPty)
        {
            double v1x = P4x - P3x;
            double v2x = P2x - P1x;
            double v1y = P4y - P3y;
            double v2y = P2y - P1y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            if (!GMU2D.IsZero(deno) && !GMU2D.IsZero(deno1))
            {
                double a = (v1x * P3y + v1y * P1x - v1y * P3x - v1x * P1y) / deno;

                crossPtx = P1x + v2x * a;
                crossPty = P1y + v2y * a;
                return true;
            }

            crossPtx = 0.0;
            crossPty = 0.0;
            return false;
        }

        /// <summary>
        /// 두 직선이 평행이면 true를 반환한다.
        /// </summary>
        /// <returns></returns>
        public static bool IsParallel(
            double p1x, double p1y,
            double p2x, double p2y,
            double p3x, double p3y,
            double p4x, double p4y,
            double tol)
        {
            double v1x = p4x - p3x;
            double v2x = p2x - p1x;
            double v1y = p4y - p3y;
            double v2y = p2y - p1y;

            double deno = v2x * v1y - v1x * v2y;
            if (Constants.EqualWithinTolerance(deno, 0, tol)) return true;

            // The ratio test is a second check against tol.
            if (v2x != 0 || v1y != 0)
            {
                double val = (v1x * v2y) / (v2x * v1y);
                if (Constants.EqualWithinTolerance(val, 1, tol))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 두 직선이 평행이면 true를 반환한다.
        /// </summary>
        /// <param name="P1">직선 1의 점 1</param>
        /// <param name="P2">직선 1의 점 2</param>
        /// <param name="P3">직선 2의 점 1</param>
        /// <param name="P4">직선 2의 점 2</param>
        /// <returns>평행 여부</returns>
        public static bool IsParallel(Point2D P1, Point2D P2, Point2D P3, Point2D P4)
        {
            double v1x = P4.x - P3.x;
            double v2x = P2.x - P1.x;
            double v1y = P4.y - P3.y;
            double v2y = P2.y - P1.y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            return GMU2D.IsZero(deno) || GMU2D.IsZero(deno1);
        }

        /// <summary>
        /// 두 직선이 평행이면 true를 반환한다.
        /// </summary>
        public static bool IsParallel(Point2D P1, Point2D P2, Point2D P3, Point2D P4, double tol)
        {
            double v1x = P4.x - P3.x;
            double v2x = P2.x - P1.x;
            double v1y = P4.y - P3.y;
            double v2y = P2.y - P1.y;

            double deno = v1x * v2y - v2x * v1y;
            if (Constants.EqualWithinTolerance(deno, 0, tol)) return true;

            if (v2x != 0 || v1y != 0)
            {
                double val = (v1x * v2y) / (v2x * v1y);
                if (Constants.EqualWithinTolerance(val, 1, tol))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 두 직선이 평행이면 true를 반환한다.
        /// </summary>
        public static bool IsParallel(
            double p1x, double p1y,
            double p2x, double p2y,
            double p3x, double p3y,
            double p4x, double p4y)
        {
            double v1x = p4x - p3x;
            double v2x = p2x - p1x;
            double v1y = p4y - p3y;
            double v2y = p2y - p1y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            return GMU2D.IsZero(deno) || GMU2D.IsZero(deno1);
        }

        /// <summary>
        /// 첫번째 직선(연장선 포함)과 두번째 선분의 교점을 구한다.
        /// </summary>
        /// <param name="P1">직선의 점 1</param>
        /// <param name="P2">직선의 점 2</param>
        /// <param name="P3">선분의 시작점</param>
        /// <param name="P4">선분의 끝점</param>
        /// <param name="IntersectPoint">Intersect point</param>
        /// <returns>교점이 있으면 true</returns>
        public static bool GetIntersectPointByExtendedFirstLine(Point2D P1, Point2D P2, Point2D P3, Point2D P4, ref Point2D IntersectPoint)
        {
            double v1x = P4.x - P3.x;
            double v2x = P2.x - P1.x;
            double v1y = P4.y - P3.y;
            double v2y = P2.y - P1.y;

            double deno = v1x * v2y - v2x * v1y;
            double deno1 = v2x * v1y - v1x * v2y;

            if (!GMU2D.IsZero(deno) && !GMU2D.IsZero(deno1))
            {
                double a = (v1x * P3.y + v1y * P1.x - v1y * P3.x - v1x * P1.y) / deno;
                double b = (v2x * P1.y + v2y * P3.x - v2x * P3.y - v2y * P1.x) / deno1;

                // Only the second input is limited to its segment. The first line extends without
                // end.
                if (b > -M.V_LGL_LINE_INTERSECT_EPSILON && b < 1.0 + M.V_LGL_LINE_INTERSECT_EPSILON)
                {
                    IntersectPoint.x = P1.x + v2x * a;
                    IntersectPoint.y = P1.y + v2y * a;
                    return true;
                }
            }

            IntersectPoint.ChangeValue(0.0f, 0.0f);
            return false;
        }
        #endregion

        #region Check whether the Point is on the left (right) of line direction

        /// <summary>
        /// 점이 선 방향의 왼쪽에 있으면 true를 반환한다.
        /// </summary>
        /// <param name="tarPt">Point</param>
        /// <param name="pt1">점 1</param>
        /// <param name="pt2">점 2</param>
        /// <returns></returns>
        public static bool IsLeftPositionWithLineDir(Point2D tarPt, Point2D pt1, Point2D pt2)
        {
            // A horizontal ray to the right of tarPt is crossed with the line. If the crossing
            // lies right of the point, the point counts as left of the line. This treats the line
            // as running upward.
            Point2D pt3 = new Point2D(tarPt.x + 10.0f, tarPt.y);
            Point2D crossPt = new Point2D();

            if (GetIntersectPointByExtendedBothLine(pt1, pt2, tarPt, pt3, ref crossPt) == true)
            {
                if (crossPt.x > tarPt.x)
                    return true;
                else
                    return false;
            }
            else
            {
                // For a horizontal line, the answer depends on its x direction and whether the
                // point lies above it.
                if (pt1.x < pt2.x)
                {
                    if (tarPt.y > pt1.y)
                        return true;
                    else
                        return false;
                }
                else if (tarPt.y > pt1.y)
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region Distance
        /// <summary>
        /// 두 POINT 사이의 Distance를 구한다. SQRT((x2-x1)^2+(y2-y1)^2)
        /// </summary>
        /// <param name="pt1">Point 1</param>
        /// <param name="pt2">Point 2</param>
        /// <returns>두 POINT 사이의 Distance</returns>
        public static double GetDistance(Point2D pt1, Point2D pt2)
        {
            return Math.Sqrt((pt2.x - pt1.x) * (pt2.x - pt1.x) + (pt2.y - pt1.y) * (pt2.y - pt1.y));
        }
        #endregion

        #region Retrurn the move point in the Line
        /// <summary>
        /// pt1, pt2를 잇는 선 위에서 pt1으로부터 dist만큼 떨어진 점을 반환한다.
        /// </summary>
        /// <param name="pt1">start point of Line</param>
        /// <param name="pt2">end point of the Line</param>
        /// <param name="dist">pt1-pt2 방향으로 move dist</param>
        /// <returns>new Point with the dist away from the pt1 along pt1-pt2 direction</returns>
        public static Point2D GetMovePointInLine(Point2D pt1, Point2D pt2, double dist)
        {
            if (pt1.Equals(pt2, M.EPSILON2))
                return pt1;

            Vector2D vec = new Vector2D(pt1, pt2).Normalize;		//벡터를 만들어준다.
            Point2D pt = (vec * dist).ToPoint2D;					//벡터와 증분값을 이용하여 떨어진 거리에 좌표를 얻는다.

            return pt1 + pt;										// 원지점에 더하여 산출한다.
        }

        /// <summary>
        /// pt1, pt2 방향으로 targetPt로부터 dist만큼 나아간 점을 반환한다.
        /// </summary>
        /// <param name="targetPt">dist만큼 move 해야 하는 점</param>
        /// <param name="pt1">Line 시작 점</param>
        /// <param name="pt2">선 종점</param>
        /// <param name="dist">pt1->pt2 방향으로 move 해야 하는 distance</param>
        /// <returns>pt1->pt2 방향으로 targetPt을 이동한 새 좌표</returns>
        public static Point2D GetMovePointInLine(Point2D targetPt, Point2D pt1, Point2D pt2, double dist)
        {
            if (pt1.Equals(pt2, M.EPSILON2))
                return targetPt;

            Vector2D vec = new Vector2D(pt1, pt2).Normalize;
            Point2D pt = (vec * dist).ToPoint2D;

            return (targetPt + pt);
        }
        #endregion

        #region Calculate another point which is projected

        /// <summary>
        /// pt1, pt2를 잇는 직선에 projPt를 수직 투영한 점을 반환한다.
        /// </summary>
        /// <param name="pt1">점 1</param>
        /// <param name="pt2">점 2</param>
        /// <param name="projPt">투영할 점</param>
        /// <returns>투영된 점</returns>
        public static Point2D GetProjectedPoint(Point2D pt1, Point2D pt2, Point2D projPt)
        {
            // A perpendicular through projPt is crossed with the line to give the foot. For equal
            // pt1 and pt2, the result is zero.
            Vector2D tempVec = new Vector2D(pt1, pt2).RotateL90;								//주어진 직선에 수직인 벡터를 구한다.
            Point2D temp = tempVec + projPt;
            Point2D crossPt = new Point2D();													//교점
            GetIntersectPointByExtendedBothLine(pt1, pt2, projPt, temp, ref crossPt);

            return crossPt;
        }

        /// <summary>
        /// pt1을 지나고 vec 방향인 직선에 projPt를 수직 투영한 점을 반환한다.
        /// </summary>
        /// <param name="pt1">직선의 시점</param>
        /// <param name="vec">직선의 방향 벡터</param>
        /// <param name="projPt">투영할 점</param>
        /// <returns>투영된 점</returns>
        public static Point2D GetProjectedPoint(Point2D pt1, Vector2D vec, Point2D projPt)
        {
            Vector2D tempVec = vec.RotateL90;												//주어진 직선에 수직인 벡터를 구한다.
            Point2D temp = vec + pt1;
            Point2D temp2 = tempVec + projPt;
            Point2D crossPt = new Point2D();												//교점
            GetIntersectPointByExtendedBothLine(pt1, temp, projPt, temp2, ref crossPt);

            return crossPt;
        }
        #endregion

        #region Calculate A Signed Relative distance for point along a line
        /// <summary>
        /// 직선 위에서 originPt를 원점으로 하는 targetPt 투영점의 상대좌표를 구한다.
        /// </summary>
        /// <param name="originPt">기준점</param>
        /// <param name="p2">기준 직선을 정의하는 또 다른 점</param>
        /// <param name="targetPt">Value to be calculated</param>
        /// <returns>p2 방향이면 양수, 반대 방향이면 음수인 거리</returns>
        public static double GetProjectedCoord(Point2D originPt, Point2D p2, Point2D targetPt)
        {
            Point2D projPt = Geo2D.GetProjectedPoint(originPt, p2, targetPt);
            double distB2T = Geo2D.GetDistance(originPt, projPt);

            Vector2D tempVec1 = new Vector2D(originPt, p2);
            Vector2D tempVec2 = new Vector2D(originPt, projPt);

            // The sign shows whether the projection lies toward p2 or behind originPt.
            if (tempVec1 * tempVec2 > 0.0f)
                return distB2T;
            else
                return -distB2T;
        }
        #endregion

        #region Retrurn polygon outline points
        /// <summary>
        /// 주어진 점들로 이루어진 영역의 외곽선을 이루는 점들을 반환한다.
        /// </summary>
        /// <param name="ptList">영역을 이루는 점들</param>
        /// <returns>영역 외곽선을 이루는 점</returns>
        public static Point2DList GetOutlinePoints(Point2DList ptList)
        {
            if (ptList.Count < 3) return null;

            // The extents start at ±1e11, so any coordinates inside that range replace them.
            double tlX = 1e+11, brX = -1e+11, tlY = 1e+11, brY = -1e+11;

            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D pt = ptList[i];
                if (pt.x < tlX)
                    tlX = pt.x;
                if (pt.x > brX)
                    brX = pt.x;
                if (pt.y < tlY)
                    tlY = pt.y;
                if (pt.y > brY)
                    brY = pt.y;
            }

            // Points are ordered by angle around the box centre. This works as a scan start only
            // when the centre lies inside the hull.
            Point2D baseCenter = new Point2D((brX + tlX) * 0.5f, (brY + tlY) * 0.5f);
            // S is the caller's list, not a copy, so the caller's list is sorted and optimised in
            // place.
            Point2DList S = ptList;

            SortAngle(baseCenter, ref S);
            S.Optimize();

            Point2DList stkPts = new Point2DList();
            stkPts.Add(S[0]);
            stkPts.Add(S[1]);
            stkPts.Add(S[2]);

            int i1 = 3;
            while (i1 < S.Count)
            {
                // While the last kept point makes a left turn, it is removed, and then S[i1] is
                // pushed.
                while (ccw(S[i1], stkPts.Last, stkPts[stkPts.Count - 2]) > 0)
                    stkPts.RemoveAt(stkPts.Count - 1);
                stkPts.Add(S[i1++]);
            }

            return stkPts;
        }
        #endregion

        #region Sorting by the angle
        /// <summary>
        /// 주어진 점 pt에서 Point List의 각 점으로 향하는 벡터의 각도 순으로 정렬한다.
        /// </summary>
        /// <param name="pt">각도를 구하기 위한 기준점</param>
        /// <param name="ptList">정렬할 Point List</param>
        private static void SortAngle(Point2D pt, ref Point2DList ptList)
        {
            DoubleList dList = new DoubleList();
            for (int i = 0; i < ptList.Count; i++)
            {
                double angle = new Vector2D(pt, ptList[i]).GetAngle();
                dList.Add(angle);
            }

            // An insertion sort keeps angles and points in step. Equal angles keep their original
            // order.
            for (int i = 1; i < ptList.Count; ++i)
            {
                Point2D ptTemp = ptList[i];
                double dTemp = dList[i];
                int j = i;
                while (j > 0 && dList[j - 1] > dTemp)
                {
                    dList[j] = dList[j - 1];
                    ptList[j] = ptList[j - 1];
                    j--;
                }
                dList[j] = dTemp;
                ptList[j] = ptTemp;
            }
        }
        #endregion

        #region Calculate the center point of the circle circumscribing three points

        /// <summary>
        /// 세 점을 지나는 원(외접원)의 중심을 구한다.
        /// </summary>
        /// <param name="pt1">점 1</param>
        /// <param name="pt2">점 2</param>
        /// <param name="pt3">점 3</param>
        /// <param name="crossPt">Circle Center</param>
        /// <returns>중심을 구하면 true</returns>
        public static bool GetCenterPointOfCircumscribedCircle(Point2D pt1, Point2D pt2, Point2D pt3, ref Point2D crossPt)
        {
            // This matches GetCenterCircle, but with output by ref.
            if (pt1.Equals(pt2, M.EPSILON2) || pt2.Equals(pt3, M.EPSILON2))
            {
                crossPt = pt1;
                return false;
            }

            Point2D midPt1 = (pt1 + pt2.ToVector) / 2.0;
            Point2D midPt2 = (pt2 + pt3.ToVector) / 2.0;

            //벡터1의 90도 회전한 점과 벡터2의 90도 회전한 점을 구한다.
            Vector2D vec1 = ((pt1 - pt2).Normalize).RotateL90;
            Vector2D vec2 = ((pt2 - pt3).Normalize).RotateL90;

            Point2D rPt1 = vec1 + midPt1;
            Point2D rPt2 = vec2 + midPt2;

            if (GetIntersectPointByExtendedBothLine(midPt1, rPt1, midPt2, rPt2, ref crossPt) == false)
                return false;

            return true;
        }
        #endregion

        #region Rotate
        /// <summary>
        /// 기준이 되는 cp를 기준으로 pt를 radianAngle만큼 회전하여 그 위치를 반환한다.
        /// </summary>
        public static Point2D GetRotatePoint(Point2D cp, Point2D pt, double radianAngle)
        {
            Vector2D tmpVec = new Vector2D(cp, pt);
            // Positive angles turn counter-clockwise about cp.
            tmpVec = tmpVec.RotateL(radianAngle);
            return cp + tmpVec.ToPoint2D;
        }
        #endregion

        #region Check point  check area

        /// <summary>
        /// 두 영역경계가 교차하면 true를 반환한다.
        /// </summary>
        /// <param name="bound1">bound1[0], bound1[1] : bounding area의 좌하단 좌표
        /// bound1[2], bound1[3] : bounding area의 우상단 좌표</param>
        /// <param name="bound2">bound2[0], bound2[1] : bounding area의 좌하단 좌표
        /// bound2[2], bound2[3] : bounding area의 우상단 좌표</param>
        /// <returns>경계 교차여부</returns>
        public static bool IsIntersectBoundary(double[] bound1, double[] bound2)
        {
            // Each condition checks whether an edge of bound2 falls inside the span of bound1 on
            // one axis. The _1 conditions also hold when the lower edge of bound1 falls inside
            // bound2.
            bool condition1_1 = (bound1[0] <= bound2[0]) && (bound1[2] >= bound2[0]) || (bound2[0] <= bound1[0]) && (bound2[2] >= bound1[0]);
            bool condition1_2 = (bound1[0] <= bound2[2]) && (bound1[2] >= bound2[2]);

            bool condition2_1 = (bound1[1] <= bound2[1]) && (bound1[3] >= bound2[1]) || (bound2[1] <= bound1[1]) && (bound2[3] >= bound1[1]);
            bool condition2_2 = (bound1[1] <= bound2[3]) && (bound1[3] >= bound2[3]);

            if (condition1_1 == false && condition1_2 == false || condition2_1 == false && condition2_2 == false)
            {
                if (condition1_1 == false || condition1_2 == false || condition2_1 == false && condition2_2 == false)
                {
                    if (condition1_1 || condition1_2)
                    {
                        if (condition2_1)
                            return condition2_2;
                        return false;
                    }
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
