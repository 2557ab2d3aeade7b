/*
 * Static coordinate-geometry helpers built on Point3D, Vector and Point3DList; the class holds no
 * state beyond the tolerance constant. Point-on-line and collinearity tests compare normalized
 * direction vectors. Intersection, offset and circle-centre routines work in the XY plane through
 * slope-intercept formulas from CalcSlope, which returns a large finite slope for vertical lines.
 * OffsetShape chains DistanceToLineInXYPlane, GetDivisionPoint and SetPointToCrossingPoint to push
 * each polygon edge away from the vertex mean and rejoin neighbouring edges at their crossings.
 * Clipping helpers delegate to GeometryEngine's angle-summation and segment-intersection tests,
 * and area and containment queries go through NetTopologySuite polygons.
 */
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// Provides a coordinate geometry calculation.
    /// </summary>
    public class GeometricOperations
    {
        /// <summary>
        /// Absolute tolerance shared by the vertical-line test in SetPointToCrossingPoint, the
        /// tangent check in GetLineCircleIntersection, the equal-radius test in
        /// CheckPointsAreOnACircle and the zero-distance guard in GetCenterPointInArcByDistance.
        /// </summary>
        public const double tolerance = 0.000001;
        public GeometricOperations()
        {
        }

        /// <summary>
        /// Line(pt1, pt2)와 Line(pt3, pt4)의 방향이 벡터 방향으로 같은지 확인.
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <param name="pt4"></param>
        /// <returns></returns>
        public static bool Check4PointsVectorDirection(Point3D pt1, Point3D pt2,
            Point3D pt3, Point3D pt4)
        {
            // Equal normalized vectors mean both segments point the same way, whatever their
            // length or position. Opposite directions give false, so SetPointToCrossingPoint tests
            // both point orders to catch either orientation.
            Vector vec1 = new Vector(pt1, pt2);
            Vector vec2 = new Vector(pt3, pt4);

            if (vec1.Normalize == vec2.Normalize)
                return true;

            return false;
        }

        /// <summary>
        /// Both pt2 and pt3 are seen from pt1. The points are collinear when the direction to pt2
        /// matches the direction to pt3 or its negation (vec3), so pt1 may be at an end of the line
        /// or between the other two points.
        /// </summary>
        public static bool Check3PointsMakeALine(Point3D pt1, Point3D pt2, Point3D pt3)
        {
            Vector vec1 = new Vector(pt1, pt2);
            Vector vec2 = new Vector(pt1, pt3);
            Vector vec3 = new Vector(-vec2.x, -vec2.y, -vec2.z);

            if (vec1.Normalize == vec2.Normalize || vec1.Normalize == vec3.Normalize)
                return true;

            return false;
        }

        /// <summary>
        /// A point equal to either endpoint counts as on the segment. Otherwise linept1→point and
        /// point→linept2 must point the same way, which rules out points on the line's extension
        /// past either end.
        /// </summary>
        public static bool CheckAPointExistInALine(Point3D point, Point3D linept1, Point3D linept2)
        {
            if (linept1 == point || linept2 == point)
                return true;

            Vector vec1 = new Vector(linept1, point);
            Vector vec2 = new Vector(point, linept2);

            // Any exception raised while normalizing or comparing is reported as the point not
            // being on the line.
            try
            {
                return vec1.Normalize == vec2.Normalize;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds where the line through fixedpt and ptToMove crosses the line through pt1 and pt2,
        /// in XY only, so the result has z 0. Parallel lines in either orientation, or two vertical
        /// lines, return a copy of ptToMove.
        /// </summary>
        public static Point3D SetPointToCrossingPoint(Point3D fixedpt, 
            Point3D ptToMove, Point3D pt1, Point3D pt2)
        {
            // Both lines are vertical within tolerance, so they have no single crossing and
            // ptToMove is kept.
            if (Math.Abs(ptToMove.x - fixedpt.x) <= tolerance && Math.Abs(pt2.x - pt1.x) <= tolerance)
                return new Point3D(ptToMove);

            if (Check4PointsVectorDirection(fixedpt, ptToMove, pt1, pt2) || 
                Check4PointsVectorDirection(fixedpt, ptToMove, pt2, pt1))
                return new Point3D(ptToMove);

            // CalcSlope returns 1E16 for an exactly vertical line, so the branches below treat any
            // slope magnitude of at least 1e6 as vertical.
            double slopeToNwPt = CalcSlope(fixedpt, ptToMove);
            
            double slopeSet = CalcSlope(pt1, pt2);
            
            double newPt_x = ptToMove.x;
            double newPt_y = ptToMove.y;

            // If the first line is vertical, x stays at ptToMove.x and y comes from the second
            // line. Example: fixedpt (2,0), ptToMove (2,5), pt1 (0,0) and pt2 (4,4) give slopes
            // 1E16 and 1, so the crossing is (2,2).
            if (Math.Abs(slopeToNwPt) >= 1000000)
            {
                newPt_x = ptToMove.x;
                newPt_y = slopeSet * (newPt_x - pt1.x) + pt1.y;
            }
            else if (Math.Abs(slopeSet) >= 1000000)
            {
                // If the second line is vertical, pt2.x is taken as x and y comes from the first
                // line's equation.
                newPt_x = pt2.x;
                newPt_y = slopeToNwPt * (newPt_x - fixedpt.x) + fixedpt.y;
            }
            else
            {
                // Solves s1(x - fixedpt.x) + fixedpt.y = s2(x - pt1.x) + pt1.y for x. Example:
                // fixedpt (0,0), ptToMove (1,1), pt1 (0,2) and pt2 (2,0) give s1 = 1 and s2 = -1.
                // Then x = (2 - 0 - 0) / 2 = 1 and y = -1·(1 - 0) + 2 = 1.
                newPt_x = (pt1.y - fixedpt.y - (slopeSet * pt1.x - slopeToNwPt * fixedpt.x))
                    / (slopeToNwPt - slopeSet);
                
                newPt_y = slopeSet * (newPt_x - pt1.x) + pt1.y;
            }
            return new Point3D(newPt_x, newPt_y, 0);
        }

        /// <summary>
        /// Returns dy/dx in XY. An exactly zero dx returns 1E16 instead of dividing, and callers
        /// recognise vertical lines by that magnitude. A nearly vertical line with a tiny nonzero
        /// dx still gives an ordinary large slope.
        /// </summary>
        public static double CalcSlope(Point3D pt1, Point3D pt2)
        {
            if (Math.Abs(pt2.x - pt1.x) == 0) return 1E16;
            double slope = (pt2.y - pt1.y) / (pt2.x - pt1.x);
            return slope;
        }

        /// <summary>
        /// Moves the point by dist along a direction given in radians, measured counter-clockwise
        /// from +x, and keeps z. Example: dist 2 and angle π/2 give (x, y + 2).
        /// </summary>
        public static Point3D MovePointInXYPlane(Point3D point, double dist, double angle)
        {
            double deltaX = dist * Math.Cos(angle);
            double deltaY = dist * Math.Sin(angle);
            return new Point3D(point.x + deltaX, point.y + deltaY, point.z);
        }

        /// <summary>
        /// Builds an offset polygon by moving every edge line away from the vertex mean by offset,
        /// then intersecting consecutive moved edges to get the new vertices. A list with fewer
        /// than three points, or with every consecutive triple collinear, is returned as the same
        /// list object.
        /// </summary>
        public static NORBEVIA.MathLib.Point3DList OffsetShape(NORBEVIA.MathLib.Point3DList points, double offset)
        {
            int n = points.Count;
            if (n < 3) return points;       // 예외처리

            bool bLine = true;
            for (int i = 0; i < n - 2; i++)
                bLine = bLine && GeometricOperations.Check3PointsMakeALine(
                    points[i], points[i + 1], points[i + 2]);
            if (bLine) return points;

            Point3D ptCenter = GetCenterPoint(points);
            Point3DList verticesEx = new Point3DList();
            // The ring is wrapped as last, all points, first, which gives n + 2 entries. That
            // makes n + 1 edges, with the closing edge last→first at both ends, so every original
            // vertex sits between two edges.
            verticesEx.Add(points[n - 1], true);
            for (int i = 0; i < n; i++)
                verticesEx.Add(points[i], true);
            verticesEx.Add(points[0], true);
            int cntNewPt = verticesEx.Count - 1;

            Point3DList ptList = new Point3DList();
            for (int i = 0; i < cntNewPt; i++)
            {
                // Each edge is scaled about the centre by (distance + offset) / distance.
                // GetDivisionPoint with m = distance + offset and n = offset yields v + (v -
                // c)·offset/distance, which moves the edge's line offset farther from the centre.
                // Example: centre (0,0), edge (-1,1)–(1,1), offset 1: distance 1, endpoints (-2,2)
                // and (2,2), new line y = 2.
                double distance = DistanceToLineInXYPlane(ptCenter, verticesEx[i], verticesEx[i + 1]);
                ptList.Add(GetDivisionPoint(ptCenter, verticesEx[i], distance + offset, offset), true);
                ptList.Add(GetDivisionPoint(ptCenter, verticesEx[i + 1], distance + offset, offset), true);
            }

            Point3DList ptListChg = new Point3DList();
            // Each pair of neighbouring moved edges (ptList entries 2i to 2i+3) is intersected to
            // give one vertex. This yields n vertices in input order, the first at the corner of
            // the closing edge and edge 0→1.
            for (int i = 0; i < cntNewPt - 1; i++)
                ptListChg.Add(SetPointToCrossingPoint(ptList[2 * i], ptList[2 * i + 1], ptList[2 * i + 2], ptList[2 * i + 3]));

            return ptListChg;
        }

        /// <summary>
        /// Returns the plain mean of the vertices, not the area centroid. An empty list gives the
        /// origin.
        /// </summary>
        public static Point3D GetCenterPoint(NORBEVIA.MathLib.Point3DList points)
        {
            int n = points.Count;
            Point3D center = new Point3D(0, 0, 0);
            if (n == 0) return center;

            for (int i = 0; i < n; i++)
                center += points[i];
            center /= n;
            return center;
        }

        /// <summary>
        /// Gives the perpendicular XY distance from point to the infinite line through linept1 and
        /// linept2, as |a·x - y - (a·x1 - y1)| / sqrt(a² + 1) with a the slope. For the 1E16
        /// vertical slope this comes out close to |x - x1|. Example: point (0,0) and the line
        /// through (0,1) and (1,1) give a = 0 and a distance of 1.
        /// </summary>
        public static double DistanceToLineInXYPlane(Point3D point, Point3D linept1, Point3D linept2)
        {
            double a = CalcSlope(linept1, linept2);
            return Math.Abs(a * point.x - point.y - (a * linept1.x - linept1.y)) / Math.Sqrt(Math.Pow(a, 2.0) + 1);
        }

        /// <summary>
        /// Applies the one-dimensional external division to x, y and z separately.
        /// </summary>
        public static NORBEVIA.MathLib.Point3D GetDivisionPoint(Point3D pt1, Point3D pt2, double m, double n)
        {
            return new Point3D(GetDivisionPointOnALine(pt1.x, pt2.x, m, n),
                GetDivisionPointOnALine(pt1.y, pt2.y, m, n),
                GetDivisionPointOnALine(pt1.z, pt2.z, m, n));
        }

        /// <summary>
        /// Divides val1→val2 externally in the ratio m:n, as (val2·m - val1·n)/(m - n). Example:
        /// val1 0, val2 10, m 3 and n 1 give 15, which lies past val2 by half the span.
        /// </summary>
        public static double GetDivisionPointOnALine(double val1, double val2, double m, double n)
        {
            if (m == n) return (Math.Abs(val1 + val2) / 2.0) * m * 1E+10;
            return (val2 * m - val1 * n) / (m - n);
        }


        /// <summary>
        /// Computes the 3D Euclidean distance as the length of the vector pt1→pt2.
        /// </summary>
        public static double Distance(Point3D pt1, Point3D pt2)
        {
            Vector v = new Vector(pt1, pt2);
            return v.AbsoluteValue;
        }

        /// <summary>
        /// Returns the signed angle from vector1 to vector2. VAngle3D supplies the unsigned angle
        /// from the dot product, and the z of the XY cross product makes it negative when the turn
        /// is clockwise. Example: (1,0,0) to (0,-1,0) gives cross -1, so the result is -π/2. If
        /// either vector has zero length, the result stays 0.
        /// </summary>
        public static double GetAngle(Vector vector1, Vector vector2)
        {
            NORBEVIA.MathLib.Point3D ptStt = new Point3D(vector1.x, vector1.y, vector1.z);
            NORBEVIA.MathLib.Point3D ptEnd = new Point3D(vector2.x, vector2.y, vector2.z);
            double _fAngle = 0;
			
			if ( GMU.VAngle3D( ptStt, ptEnd, ref _fAngle ) == true && !GMU.IsZero( _fAngle ) ) 
			{
				double _CrossPrd = ptStt.x * ptEnd.y - ptStt.y * ptEnd.x;
				if ( _CrossPrd < 0 ) _fAngle = -_fAngle;
            }
            return _fAngle;
        }
        /// <summary>
        /// XY 평면상에서 라디안으로 회전(오른손 방향)
        /// </summary>
        /// <param name="X">X값</param>
        /// <param name="Y">Y값</param>
        /// <param name="radian">회전 회전값(CCW)</param>
        /// <returns>회전된 Point</returns>
        public static Point3D Rotate(double X, double Y, double radian)
        {
            // Rotates counter-clockwise about the origin in XY, (x cos r - y sin r, y cos r + x
            // sin r), and sets only x and y. Example: (1,0) rotated by π/2 becomes about (0,1).
            Point3D ptOut = new Point3D()
            {
                x = X * Math.Cos(radian) - Y * Math.Sin(radian),
                y = Y * Math.Cos(radian) + X * Math.Sin(radian)
            };

            return ptOut;
        }
        public static Point3D Rotate(Point3D pt, double radian)
        {
            // Performs the same rotation as the coordinate overload. The input's z is not copied
            // into the result.
            Point3D ptOut = new Point3D()
            {
                x = pt.x * Math.Cos(radian) - pt.y * Math.Sin(radian),
                y = pt.y * Math.Cos(radian) + pt.x * Math.Sin(radian)
            };

            return ptOut;
        }

        public static Point3D Rotate(Point3D cenPt, Point3D pt, double radian)
        {
            // Rotates about cenPt by shifting it to the origin, rotating, and shifting back.
            // Example: cenPt (1,1), pt (2,1) and π/2 give offset (1,0), which becomes (0,1), so
            // the result is (1,2).
            Point3D ptPivot = new Point3D(pt.x - cenPt.x, pt.y - cenPt.y, pt.z - cenPt.z);
            Point3D ptRotated = Rotate(ptPivot, radian);
            Point3D ptOrigin = new Point3D(cenPt.x + ptRotated.x, cenPt.y + ptRotated.y, cenPt.z + ptRotated.z);
            return ptOrigin;
        }

        public static Point3DList Rotate(Point3DList ptList, double radian)
        {
            // Rotates each point about the origin into a new list in the same order; the input
            // list itself is not modified.
            Point3DList ptLstOut = new Point3DList();
            for (int i = 0; i < ptList.Count; i++)
            {
                Point3D pt = ptList[i];
                Point3D ptOut = new Point3D()
                {
                    x = pt.x * Math.Cos(radian) - pt.y * Math.Sin(radian),
                    y = pt.y * Math.Cos(radian) + pt.x * Math.Sin(radian)
                };
                ptLstOut.Add(ptOut);
            }
            return ptLstOut;
        }

        public static Point3D Rotate(Vector vector, double radian)
        {
            // Rotates the vector's components about the origin as if they were a point.
            Point3D ptSource = vector.ConvertToPoint3D();
            return Rotate(ptSource, radian);
        }

        public static Vector Rotate(Vector vector, Vector unitVector)
        {
            // Multiplies the vector by unitVector as complex numbers, so unitVector.x and
            // unitVector.y act as the cosine and sine of the turn; the length is kept only when
            // unitVector has length 1. Example: (1,0) with (0,1) gives (0,1).
            return new Vector()
            {
                x = vector.x * unitVector.x - vector.y * unitVector.y,
                y = vector.x * unitVector.y + vector.y * unitVector.x
            };
        }

        /// <summary>
        /// 직선이 원과 만나는 점을 찾음
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y1"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public static bool GetLineCircleIntersection(Point3D pt1, Point3D pt2, Point3D center, double radius, out double x1, out double x2, out double y1, out double y2)
        {
            // This looser tolerance only decides when the line is treated as vertical (x =
            // constant).
            double fTolerance = 1E-3;
            double fDist = DistanceToLineInXYPlane(center, pt1, pt2);
            // A line farther from the centre than the radius misses the circle, so all outputs are
            // set to 0 and the method returns false.
            if (radius < fDist)
            {
                x1 = x2 = y1 = y2 = 0;
                return false;
            }
            double fSlope, fNum_b, fNum_a, fNum_c;
            if (Math.Abs(pt1.x - pt2.x) < fTolerance)   // 직선 x = 상수
            {
                // For a vertical line, y = cy ± sqrt(r² - (x - cx)²).
                y1 = center.y + Math.Sqrt(radius * radius - (pt1.x - center.x) * (pt1.x - center.x));
                y2 = center.y - Math.Sqrt(radius * radius - (pt1.x - center.x) * (pt1.x - center.x));
                x1 = pt1.x;
                x2 = pt1.x;
            }
            else
            {
                // Substituting y = s·x + b into the circle equation gives A·x² + 2C·x + D = 0,
                // with A = 1 + s², C = s·b - s·cy - cx and D = cx² + (b - cy)² - r². The roots use
                // the halved discriminant C² - A·D. Example: a unit circle at (0,0) and the line y
                // = 0 give A 1, C 0 and D -1, so x = ±1.
                fSlope = CalcSlope(pt1, pt2);
                fNum_b = pt1.y - fSlope * pt1.x;
                fNum_a = 1 + fSlope * fSlope;
                fNum_c = fSlope * fNum_b - fSlope * center.y - center.x;

                double fNum_d = center.x * center.x + (fNum_b - center.y) * (fNum_b - center.y)
                    - radius * radius;

                x1 = (-fNum_c + Math.Sqrt(fNum_c * fNum_c - fNum_a * fNum_d)) / fNum_a;
                x2 = (-fNum_c - Math.Sqrt(fNum_c * fNum_c - fNum_a * fNum_d)) / fNum_a;

                y1 = fSlope * x1 + fNum_b;
                y2 = fSlope * x2 + fNum_b;
            }

            // When the distance equals the radius within tolerance, the line is tangent, and both
            // outputs are set to the first root to report one touching point.
            if (Math.Abs(radius - fDist) < tolerance)     // If fDist == radius
            {
                x2 = x1;
                y2 = y1;
            }

            return true;
        }

        /// <summary>
        /// Points are on a circle
        /// </summary>
        /// <param name="centerPoint">center point of the circle</param>
        /// <param name="pts">Points List which has more than or equal to 3 elements</param>
        /// <returns>return true if the points are on the circle.</returns>
        public static bool CheckPointsAreOnACircle(Point3D centerPoint, Point3DList pts)
        {
            // Compares each point's distance from centerPoint with the distance of pts[0]; any
            // difference above tolerance returns false.
            int n = pts.Count;
            double distance = Distance(centerPoint, pts[0]);

            for (int i = 0; i < n; i++)
            {
                if (Math.Abs(distance - Distance(centerPoint, pts[i])) > tolerance)
                    return false;
            }
            return true;
        }

        public static Point3D GetCircleCenterPoint(Point3D[] arg)
        {
            // Needs exactly three points; any other count returns the origin instead of throwing.
            if (arg.Length != 3) return new Point3D(0, 0, 0);

            return GetCircleCenterPoint(arg[0], arg[1], arg[2]);
        }

        public static Point3D GetCircleCenterPoint(Point3DList arg)
        {
            if (arg.Count != 3) return new Point3D(0, 0, 0);

            return GetCircleCenterPoint(arg[0], arg[1], arg[2]);
        }

        /// <summary>
        /// Finds the circumcentre in XY by intersecting the perpendicular bisectors of pt1–pt2 and
        /// pt2–pt3. Collinear points throw, because those bisectors would be parallel.
        /// </summary>
        public static Point3D GetCircleCenterPoint(Point3D pt1, Point3D pt2, Point3D pt3)
        {
            if (Check3PointsMakeALine(pt1, pt2, pt3))
            {
                throw new Exception("The points are not on a circle!\nThe points must be able to compose a triangle if they are on a circle.");
            }

            Vector vec1 = new Vector(pt1, pt2);
            Vector vec2 = new Vector(pt2, pt3);
            // revert vector
            vec1 = new Vector(vec1.y, -vec1.x, vec1.z);
            vec2 = new Vector(vec2.y, -vec2.x, vec2.z);

            // Each chord direction, turned 90° by (y, -x), is added to its chord midpoint to give
            // a second point on the bisector, and SetPointToCrossingPoint intersects the two
            // bisectors. Example: (0,0), (2,0) and (0,2) give bisectors x = 1 and y = x, so the
            // centre is (1,1).
            Point3D ptStt1 = (pt1 + pt2) / 2.0;
            Point3D ptStt2 = (pt2 + pt3) / 2.0;

            Point3D ptEnd1 = ptStt1 + vec1.ConvertToPoint3D();
            Point3D ptEnd2 = ptStt2 + vec2.ConvertToPoint3D();

            Point3D ptCross = SetPointToCrossingPoint(ptStt1, ptEnd1, ptStt2, ptEnd2);

            return ptCross;
        }

        public static Point3D[] ScaleUpCircle(Point3D[] arg, double scale)
        {
            // This overload skips the collinearity check.
            return ScaleUpCircle(arg, scale, false);
        }

        public static Point3D[] ScaleUpCircle(Point3D[] arg, double scale, bool checkCircle)
        {
            // Reads the array as the centre followed by two points on the circle; any length other
            // than three returns null.
            if (arg.Length != 3) return null;

            return ScaleUpCircle(arg[0], arg[1], arg[2], scale, checkCircle);
        }

        /// <summary>
        /// Scales both radius vectors about the centre by scale and returns a copy of the centre
        /// with the two moved points. Example: centre (0,0), pt1 (1,0) and scale 2 move pt1 to
        /// (2,0). When checkCircle is set, collinear input returns null.
        /// </summary>
        public static Point3D[] ScaleUpCircle(Point3D center, Point3D pt1, Point3D pt2, double scale, bool checkCircle)
        {
            if (checkCircle)
            {
                if (Check3PointsMakeALine(center, pt1, pt2)) return null;
            }
            Vector vec1 = new Vector(center, pt1);
            Vector vec2 = new Vector(center, pt2);
            vec1 *= scale;
            vec2 *= scale;

            Point3D[] ptNew = new Point3D[3];

            ptNew[0] = center.Clone();
            ptNew[1] = (center.ConvertToVector() + vec1).ConvertToPoint3D();
            ptNew[2] = (center.ConvertToVector() + vec2).ConvertToPoint3D();

            return ptNew;
        }

        /// <summary>
        /// Places the arc centre dist away from the chord midpoint, along the chord direction
        /// crossed with +z, which is the chord turned 90° clockwise in XY. A negative dist puts the
        /// centre on the other side, and a dist within tolerance of zero throws. Example: pt1
        /// (0,0), pt2 (2,0) and dist 1 give the centre (1,-1).
        /// </summary>
        public static Point3D GetCenterPointInArcByDistance(Point3D pt1, Point3D pt2, double dist)
        {
            if (Math.Abs(dist) <= tolerance)
            {
                throw new Exception("The points are not on a arc!\nThe points must be able to compose a triangle if they are on a arc.");
            }

            Vector vec = new Vector(pt1, pt2).Normalize;
            Vector vecup = vec.VectorProduct(new Vector(0,0,1));
            Point3D ptStt = (pt1 + pt2) / 2.0;
            Point3D ptCnt = ptStt + (vecup * dist);
            return ptCnt;
        }

        // angle은 도 단위
        public static Point3D GetCenterPointInArcByAngle(Point3D pt1, Point3D pt2, double angle)
        {
            // Takes angle in degrees: half the chord times tan(angle) is the midpoint-to-centre
            // distance. Example: chord 2 and 45° give 1 × 1 = 1.
            double dist = pt1.GetDistance(pt2) / 2.0 * Math.Tan(angle * Math.PI / 180);
            return GetCenterPointInArcByDistance(pt1, pt2, dist);
        }

        /// <summary>
        /// Turns the unit direction pt1→pt2 by 90° with Vector.Rotate90, on the side chosen by
        /// bLeft, and scales it by Distance. The result is that offset itself, not a position
        /// measured from pt1.
        /// </summary>
        public static Point3D GetVerticalPoint(Point3D pt1, Point3D pt2, double Distance, bool bLeft)
        {
            Vector _vectorPT1PT2 = new Vector(pt1, pt2);
            Vector _vectorNorm = _vectorPT1PT2.Normalize;
            Vector VectorVertical = Vector.Rotate90(_vectorNorm, bLeft);
            Vector VectorPT = VectorVertical * Distance;
            Point3D _ptFound = VectorPT.ConvertToPoint3D();

            return _ptFound;
        }

        /// <summary>
        /// Applies the law of cosines for the angle at A in radians. The local names hold other
        /// sides: AB is |BC|, BC is |AC| and CA is |AB|. Example: A (0,0), B (1,0) and C (0,1) give
        /// cos 0, so the angle is π/2.
        /// </summary>
        public static double GetAngleBy3Points(Point3D A, Point3D B, Point3D C)
        {
            double AB = Distance(B, C);
            double BC = Distance(A, C);
            double CA = Distance(A, B);

            double fAngle = UserDefineMath.Acos((BC * BC + CA * CA - AB * AB) / (2 * BC * CA)); // rad value
            return fAngle;
        }

        /// <summary>
        /// Treats arg as segment pairs (0–1, 2–3, …) and clips each one to the boundary through
        /// GetCheckPoint. It walks from the last pair to the first, so RemoveAt never shifts pairs
        /// still to be visited. A pair is dropped when the result is null or its two points are
        /// equal. With an odd count, the last point is never examined.
        /// </summary>
        public static Point3DList GetBoundedPoints(Point3DList arg, Point3DList boundary)
        {
            Point3DList rList = arg.Clone() as Point3DList;

            if (boundary == null) return rList;
            if (boundary.Count == 0) return rList;

            int div2Lst = (rList.Count) / 2;
            for (int i = div2Lst; i > 0; i--)
            {
                int index = (i - 1) * 2;
                bool checkSt = GeometryEngine.IsWithin2DByAngle(boundary, rList[index]);
                bool checkEnd = GeometryEngine.IsWithin2DByAngle(boundary, rList[index + 1]);

                Point3D[] points = new Point3D[2];
                points = GetCheckPoint(boundary, rList[index], rList[index + 1], checkSt, checkEnd);
                if (points != null && (points[0] != points[1]))
                {
                    rList[index] = points[0].Clone();
                    rList[index + 1] = points[1].Clone();
                }
                else
                {
                    rList.RemoveAt(index + 1);
                    rList.RemoveAt(index);
                }
            }

            return rList;
        }

        /// <summary>
        /// Clips one segment according to which ends lie inside the polygon. With both ends outside
        /// it needs two edge crossings, otherwise it returns null. With one end inside, that end is
        /// paired with the first edge crossing found. With both ends inside, the segment is
        /// returned unchanged.
        /// </summary>
        public static Point3D[] GetCheckPoint(Point3DList polygon, Point3D firstPoint, Point3D secondPoint, bool includeFirstPt, bool includeSecondPt)
        {
            bool check = true;
            Point3D[] rPt = new Point3D[2];
            Point3D intPt = new Point3D();

            if (!includeFirstPt)
            {
                if (!includeSecondPt)
                {

                    // This IsIntersect2D overload returns true only after finding two crossings,
                    // and ArrangePoints then puts the one nearer firstPoint first so the result
                    // keeps the segment's direction.
                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref rPt))
                        ArrangePoints(firstPoint, ref rPt);
                    else
                        rPt = null;
                }
                else if (includeSecondPt == check)
                {
                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref intPt))
                    {
                        rPt[0] = intPt;
                        rPt[1] = secondPoint;
                    }
                }
            }
            else if (includeFirstPt == check)
            {
                if (!includeSecondPt)
                {
                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref intPt))
                    {
                        rPt[0] = firstPoint;
                        rPt[1] = intPt;
                    }
                }
                else if (includeSecondPt == check)
                {
                    rPt[0] = firstPoint;
                    rPt[1] = secondPoint;
                }
            }
            else
            {
                rPt[0] = firstPoint;
                rPt[1] = secondPoint;
            }
            return rPt;
        }

        public static Point3D[] GetCheckPoint2(Point3DList polygon, Point3D firstPoint, Point3D secondPoint, bool includeFirstPt, bool includeSecondPt)
        {
            bool check = true;
            Point3D[] rPt = new Point3D[2];
            Point3D intPt = new Point3D();

            if (!includeFirstPt)
            {
                if (!includeSecondPt)
                {

                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref rPt))
                        rPt = null;
                    else
                        rPt = null;
                }
                else if (includeSecondPt == check)
                {
                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref intPt))
                        rPt = null;
                }
            }
            else if (includeFirstPt == check)
            {
                if (!includeSecondPt)
                {
                    if (GeometryEngine.IsIntersect2D(polygon, firstPoint, secondPoint, ref intPt))
                        rPt = null;
                }
                else if (includeSecondPt == check)
                {
                    rPt[0] = firstPoint;
                    rPt[1] = secondPoint;
                }
            }
            else
            {
                rPt[0] = firstPoint;
                rPt[1] = secondPoint;
            }
            return rPt;
        }

        /// <summary>
        /// Swaps the pair so the point nearer pt comes first; on a tie the order is kept.
        /// </summary>
        static void ArrangePoints(Point3D pt, ref Point3D[] pts)
        {
            double d1 = pt.GetDistance(pts[0]);
            double d2 = pt.GetDistance(pts[1]);

            if (d1 > d2)
            {
                Point3D temp = pts[0];
                pts[0] = pts[1];
                pts[1] = temp;
            }
        }

        public static bool CheckPolylineInPolyline(Point2DList outLine, Point2DList ptList)
        {
            // Converts both lists to NetTopologySuite polygons and applies its Within predicate to
            // the inner polygon against the outer one.
            Polygon plOut = PointListToPolygon(outLine);
            Polygon plIn = PointListToPolygon(ptList);

            return plIn.Within(plOut);
        }

        static Polygon PointListToPolygon(Point2DList ptList)
        {
            // Closes an open list by wrapping the index back to the first point, so open and
            // already-closed lists both work. Example: three distinct points give four
            // coordinates.
            int count = ptList.Last.Equals(ptList.First) ? ptList.Count : ptList.Count + 1;
            Coordinate[] coordArray = new Coordinate[count];
            for (int i = 0; i < count; i++)
            {
                Point2D pointTmp = ptList[i % ptList.Count];
                coordArray[i] = new Coordinate(pointTmp.x, pointTmp.y);
            }
            LinearRing linearring = new LinearRing(coordArray);
            Polygon polygon = new Polygon(linearring);

            return polygon;
        }

        public static double GetIntersectArea(Point2DList target1, Point2DList target2,
            List<Point2DList> holeListInTarget2)
        {
            // Subtracts each hole from target2 in turn with Difference before intersecting with
            // target1. A null hole list skips that step.
            NetTopologySuite.Geometries.Geometry shpTarget2 = PointListToPolygon(target2);
            if (holeListInTarget2 != null)
            {
                foreach (Point2DList holeTarget2 in holeListInTarget2)
                {
                    Polygon plHole = PointListToPolygon(holeTarget2);
                    shpTarget2 = shpTarget2.Difference(plHole);
                }
            }

            Polygon plTarget1 = PointListToPolygon(target1);
            NetTopologySuite.Geometries.Geometry interactionShp = shpTarget2.Intersection(plTarget1);

            double retArea = interactionShp.Area;

            return retArea;
        }
    }
}
