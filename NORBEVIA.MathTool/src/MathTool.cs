/*
 * Provides static numeric and 2D geometry helpers over plain doubles and arrays, with no instance
 * state; the private constructor leaves only the static members for callers, and the one shared
 * value is the comparison tolerance myTolerance. Point2Line projects a point onto the line through
 * two points and classifies where the foot falls; DistPL, Dist2PByLine, ArrangePontsByLine,
 * MaxLengthOfPoly2Line, InsertPointToPoly and Inside build on it. LineAndLine intersects two lines
 * and, in its tolerance overload, labels where the crossing lies on each segment; LineAndPoly,
 * PolyOffset and Inside use it, while ArcAndPoly runs each polyline segment through LineAndArc.
 * Point sets are ordered by ArrangePontsByLine, and some routines write into ref arrays that the
 * caller must size.
 */
using System;
using System.Collections;

/// <summary>
/// 수학 연산 도구입니다.
/// </summary>
public class MathTool
{
    // 비교 연산 시 Tolarance 가 되는 기준값
    private const double myTolerance = 0.00001;

    // 생성자
    private MathTool()
    {
    }

    /// <summary>
    /// Scans every value, starting from the first, and keeps the largest. The first element is read
    /// before the loop, so an empty argument list throws IndexOutOfRangeException. Index 0 is
    /// compared again inside the loop, which changes nothing.
    /// </summary>
    public static int Max(params int[] iVals)
    {
        int MaxValue = iVals[0];
        foreach (int val in iVals)
        {
            if (MaxValue < val)
                MaxValue = val;
        }
        return MaxValue;
    }

    /// <summary>
    /// Same scan as the int overload. A NaN never replaces the current maximum, because every
    /// comparison with NaN is false, but a NaN in the first slot is returned as is.
    /// </summary>
    public static float Max(params float[] fVals)
    {
        float MaxValue = fVals[0];
        float CompareVal;
        foreach (float val in fVals)
        {
            CompareVal = (float)val;
            if (MaxValue < CompareVal)
                MaxValue = CompareVal;
        }
        return MaxValue;
    }

    /// <summary>
    /// Same rule as the float overload, in double precision.
    /// </summary>
    public static double Max(params double[] dVals)
    {
        double MaxValue = dVals[0];
        double CompareVal;
        foreach (double val in dVals)
        {
            CompareVal = (double)val;
            if (MaxValue < CompareVal)
                MaxValue = CompareVal;
        }
        return MaxValue;
    }

    /// <summary>
    /// Mirror of Max: keeps the smallest value, starting from the first, so an empty list throws
    /// here too.
    /// </summary>
    public static int Min(params int[] iVals)
    {
        int MinValue = iVals[0];
        foreach (int val in iVals)
        {
            if (MinValue > val)
                MinValue = val;
        }
        return MinValue;
    }

    public static float Min(params float[] fVals)
    {
        float MinValue = fVals[0];
        float CompareVal;
        foreach (float val in fVals)
        {
            CompareVal = (float)val;
            if (MinValue > CompareVal)
                MinValue = CompareVal;
            
        }
        return MinValue;
    }

    public static double Min(params double[] dVals)
    {
        double MinValue = dVals[0];
        double CompareVal;
        foreach (double val in dVals)
        {
            CompareVal = (double)val;
            if (MinValue > CompareVal)
                MinValue = CompareVal;

        }
        return MinValue;
    }
    public static int RoundNumber(float v)
    {
        // Only the first decimal digit decides: 2.5 gives 3 and 2.49 gives 2. Negative v is
        // rounded by its magnitude, so -2.7 gives -3.
        if (v < 0) return -RoundNumber(-v);
        // (int) truncates toward zero, so x is the first decimal digit of the non-negative v: for
        // 7.36, v * 10 is 73.6, which truncates to 73, and 73 % 10 is 3, so the result is 7.
        int x = ((int)(v * 10)) % 10;
        if (x < 5)
            return (int)v;
        else
            return (int)v + 1;
    }
    /// <summary>
    /// Same digit rule as the float overload, in double precision: 3.04 gives 30.4, truncated to
    /// 30, digit 0, result 3, and -3.5 recurses on 3.5, rounds it up to 4 and returns -4.
    /// </summary>
    public static int RoundNumber(double v)
    {
        if (v < 0) return -RoundNumber(-v);
        int x = ((int)(v * 10)) % 10;
        if (x < 5)
            return (int)v;
        else
            return (int)v + 1;
    }
    /// <summary>
    /// Swaps the two variables through a temporary; the float and double overloads further down do
    /// the same.
    /// </summary>
    public static void Exchange(ref int x, ref int y)
    {
        int z;
        z = x; x = y; y = z;
    }
    /// <summary>
    /// Only the runtime type of the first element picks the branch: Int32, Single or Double. A null
    /// or empty list, or a first element of any other type, gives null, and a null first element
    /// throws on GetType. Every later element is unboxed to the same type, so a list mixing a boxed
    /// int with a boxed double throws InvalidCastException. The maximum comes back boxed as object.
    /// </summary>
    public static object Max(ArrayList arrObjects)
    {
        if (arrObjects == null || arrObjects.Count == 0)
            return null;
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Int32") )
        {
            int _Max = (int)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Max < (int)arrObjects[i])
                    _Max = (int)arrObjects[i];
            }
            return _Max;
        }
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Single"))
        {
            float _Max = (float)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Max < (float)arrObjects[i])
                    _Max = (float)arrObjects[i];
            }
            return _Max;
        }
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Double"))
        {
            double _Max = (double)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Max < (double)arrObjects[i])
                    _Max = (double)arrObjects[i];
            }
            return _Max;
        }
        else
        {
            return null;
        }
        
    }
    /// <summary>
    /// Same type dispatch, null results and unboxing rule as the ArrayList Max, keeping the
    /// smallest value.
    /// </summary>
    public static object Min(ArrayList arrObjects)
    {
        if (arrObjects == null || arrObjects.Count == 0)
            return null;
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Int32"))
        {
            int _Min = (int)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Min > (int)arrObjects[i])
                    _Min = (int)arrObjects[i];
            }
            return _Min;
        }
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Single"))
        {
            float _Min = (float)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Min > (float)arrObjects[i])
                    _Min = (float)arrObjects[i];
            }
            return _Min;
        }
        else if (arrObjects[0].GetType() == System.Type.GetType("System.Double"))
        {
            double _Min = (double)(arrObjects[0]);
            for (int i = 0; i < arrObjects.Count; i++)
            {
                if (_Min > (double)arrObjects[i])
                    _Min = (double)arrObjects[i];
            }
            return _Min;
        }
        else
        {
            return null;
        }

    }
    /// <summary>
    /// Unlike the params overloads, an empty list returns 0 instead of throwing; one element
    /// returns that element, and longer lists scan from index 1. A null list throws on the Count
    /// access.
    /// </summary>
    public static double Min(System.Collections.Generic.List<double> list)
    {
        double min = 0;
        if (list.Count > 1)
        {
            min = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                if (min > list[i])
                    min = list[i];
            }
        }
        else if (list.Count == 1)
        {
            min = list[0];
        }
        return min;
    }
    /// <summary>
    /// Returns 0 for an empty list, like the List Min, so a result of 0 cannot tell an empty list
    /// from one whose largest value is 0.
    /// </summary>
    public static double Max(System.Collections.Generic.List<double> list)
    {
        double max = 0;
        if (list.Count > 1)
        {
            max = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                if (max < list[i])
                    max = list[i];
            }
        }
        else if (list.Count == 1)
        {
            max = list[0];
        }
        return max;
    }
    /// <summary>
    /// Three-way comparison with a dead band of myTolerance: 1 when v1 exceeds v2 by more than the
    /// band, -1 when it falls short by more, else 0. Example: (1.00002, 1.0) gives 1, while
    /// (1.000005, 1.0) gives 0.
    /// </summary>
    public static int SafeCompare(double v1, double v2)
    {
        if (v1 - v2 > myTolerance)
            return 1;
        else if (v1 - v2 < -myTolerance)
            return -1;
        else if (Math.Abs(v1 - v2) < myTolerance)
            return 0;
        // Reached when the difference equals the tolerance exactly or is NaN; both count as equal.
        return 0;
    }
    // Exchange
    public static void Exchange(ref float x, ref float y)
    {
        float z;
        z = x; x = y; y = z;
    }
    public static void Exchange(ref double x, ref double y)
    {
        double z;
        z = x; x = y; y = z;
    }
    
    // 2 점 a1,b1 및 a2,b2 이 주어졌을 때 a1 ≤ a0 ≤ a2 인 임의의 실수 b0 를 계산합니다.
    public static double Interpolation(double a1, double b1, double a2, double b2, double a0)
    {
        // Straight-line formula through (a1, b1) and (a2, b2): with (0, 10), (10, 20) and a0 = 5
        // it gives 10 + 10 * 5 / 10 = 15. Nothing checks the range, so a0 outside [a1, a2]
        // extrapolates, and equal a1 and a2 divide by zero as double division does.
        return (b1 + (b2 - b1) * (a0 - a1) / (a2 - a1));
    }

    // (0,0) 에서 점(x, y) 까지의 방향각을 계산합니다. (단위: degree)
    public static double Degree(double x, double y)
    {
        // Atan2 returns radians in (-π, π], so after conversion the value lies in (-180, 180];
        // adding 360 to negatives maps it into [0, 360). Example: (0, -1) gives -90, then 270. The
        // origin (0, 0) gives 0.
        double degree = System.Math.Atan2(y, x);
        degree = degree * 180.0 / Math.PI;
        if (degree < 0.0)
            degree = degree + 360.0;
        else if (degree > 360)
            degree = degree - 360.0;
        return degree;
    }
    // 시작좌표(x1, y1) 에서 끝좌표(x2, y2) 까지의 방향각을 계산합니다. (단위: degree)
    public static double Degree(double x1, double y1, double x2, double y2)
    {
        // Direction of the vector from start to end, so (0, 0, 1, 1) gives 45 and (1, 1, 0, 0)
        // gives 225; equal points give 0.
        return MathTool.Degree(x2 - x1, y2 - y1);
    }

    //deg1에서 deg2사이의 각도중 최소 각도차이
    public static double AbsMinDeg(double deg1, double deg2) // angle in degree
    {
        // Takes the absolute difference, strips whole turns above 360, then picks the shorter way
        // round, so the result lies in [0, 180]. Example: 350 and 10 differ by 340, and min(340,
        // 20) gives 20.
        double angle = 0.0;
        angle = System.Math.Abs(deg1 - deg2);
        while (angle > 360.0)
            angle -= 360.0;
        angle = System.Math.Min(angle, 360.0 - angle);
        return angle;
    }

    // 두 점 사이의 거리를 계산합니다.
    public static double Dist2P(double x1, double y1, double x2, double y2)
    {
        // Euclidean distance; the sum of squares is never negative, so Abs does not change it.
        return System.Math.Sqrt(System.Math.Abs((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2)));
    }

    // 직선식과 점 사이의 최단 거리를 계산합니다.
    public static double DistPL(double x1, double y1, double x2, double y2, double xp, double yp)
    {
        double _Distance = 0.0;
        double x_offset, y_offset, side;
        int if_Line;
        // Only the foot and the position code are used. With 0 as the range, codes -2 and 2 cannot
        // occur, since no distance is below 0.
        MathTool.Point2Line(x1, y1, x2, y2, xp, yp, 0, out x_offset, out y_offset, out side, out if_Line);
        // Codes -3 and 3 put the foot beyond the start or the end, so the nearest point of the
        // segment is that end; otherwise the foot is on the segment. The result is a distance to
        // the segment, not the infinite line: segment (0,0)-(10,0) and point (-3, 4) give 5, not
        // 4.
        if (if_Line == -3)
            _Distance = Dist2P(xp, yp, x1, y1);
        else if (if_Line == 3)
            _Distance = Dist2P(xp, yp, x2, y2);
        else
            _Distance = Dist2P(xp, yp, x_offset, y_offset);
        return _Distance;
    }

    // pos_0 을 중심으로 pos_1 을 angle 만큼 회전시킵니다. (angle 의 단위는 도(degree) 이며 반시계방향입니다.)
    public static void PointRotate(ref double x1, ref double y1, double x0, double y0, double angle)
    {
        double _x1, _y1;
        // Degrees to radians; a positive angle turns counterclockwise in x-right, y-up axes.
        double _angle = angle / 180.0 * System.Math.PI;

        // Both rotated offsets are computed from the original x1 and y1 before either is written
        // back; assigning x1 first would feed the new x into the y formula. Example: (1, 0) about
        // (0, 0) by 90 ends at about (0, 1), with tiny rounding residues.
        _x1 = (x1 - x0) * System.Math.Cos(_angle) - (y1 - y0) * System.Math.Sin(_angle);
        _y1 = (x1 - x0) * System.Math.Sin(_angle) + (y1 - y0) * System.Math.Cos(_angle);

        x1 = _x1 + x0;
        y1 = _y1 + y0;
    }

    /// <summary>
    /// 점A, 점B에서 기준선상의 수직선으로 투영한 점A', 점B를 찾고 점A'과 점B'의 거리
    /// </summary>
    /// <param name="xp1">점A</param>
    /// <param name="yp1">점A</param>
    /// <param name="xp2">점B</param>
    /// <param name="yp2">점B</param>
    /// <param name="x1">기준선의 시작점</param>
    /// <param name="y1">기준선의 시작점</param>
    /// <param name="x2">기준선의 끝점</param>
    /// <param name="y2">기준선의 끝점</param>
    public static double Dist2PByLine(double xp1, double yp1, double xp2, double yp2, double x1, double y1, double x2, double y2)
    {
        double Xs1, Ys1, Xs2, Ys2, side;
        int iFL;

        // Both points are projected onto the infinite line through the base points; side and the
        // code are overwritten and unused, so the result is the distance between the two feet
        // along the line, whichever side each point is on. Example: base line on the x axis,
        // points (1, 5) and (4, -2) give 3.
        MathTool.Point2Line(x1, y1, x2, y2, xp1, yp1, 0, out Xs1, out Ys1, out side, out iFL);
        MathTool.Point2Line(x1, y1, x2, y2, xp2, yp2, 0, out Xs2, out Ys2, out side, out iFL);
        return MathTool.Dist2P(Xs1, Ys1, Xs2, Ys2);
    }

    // 직선상의 주어진 점에서 직선의 방향으로 이동한 점을 계산합니다.
    public static int MovePointByLine(double x0, double y0, double x1, double y1, double x2, double y2, double dist, out double xs, out double ys)
    {
        // Direction goes from (x1, y1) to (x2, y2); (x0, y0) need not lie on that line. A negative
        // dist moves backwards, coincident direction points give angle 0 and so a move along +x,
        // and the return value is always 1. Example: direction (0,0)->(0,5) is 90 degrees, so
        // moving (1, 1) by 2 gives (1, 3).
        double angle = MathTool.Degree(x1, y1, x2, y2);
        angle = angle / 180.0 * System.Math.PI;

        xs = x0 + dist * System.Math.Cos(angle);
        ys = y0 + dist * System.Math.Sin(angle);
        return 1;
    }

    // 직선상의 주어진 점에서 직선의 방향으로 수직인 방향으로 이동한 점을 계산합니다.
    public static int MovePointByVLine(double x0, double y0, double x1, double y1, double x2, double y2, double dist, out double xs, out double ys)
    {
        // Adding 90 turns the direction counterclockwise, so a positive dist moves to the left of
        // travel from (x1, y1) toward (x2, y2). Example: line (0,0)->(1,0) gives 90 degrees and
        // moves (x0, y0) to (x0, y0 + dist).
        double angle = MathTool.Degree(x1, y1, x2, y2) + 90.0;
        if (angle < 0.0)
            angle = angle + 360.0;
        else if (angle > 360.0)
            angle = angle - 360.0;
        angle = angle / 180.0 * System.Math.PI;

        xs = x0 + dist * System.Math.Cos(angle);
        ys = y0 + dist * System.Math.Sin(angle);
        return 1;
    }

    // 직선식과 점과의 최단 거리점을 계산하고 시작점으로 부터의 길이, direction, 점의 위치유형을 구합니다.
    public static void Point2Line(double x1, double y1, double x2, double y2, double xp, double yp, double distan_range, out double xv, out double yv, out double side, out int iFL)
    {
        // Outputs: (xv, yv) is the foot of the perpendicular from (xp, yp) on the infinite line
        // through (x1, y1) and (x2, y2); side is the signed distance, positive when the point lies
        // left of travel from start to end; iFL classifies the foot. distan_range marks a zone
        // around each end that takes priority: a foot closer than it to the start gives -2, to the
        // end 2.
        double distan;

        distan = distan_range;
        //! ********************************************* !//
        //! 두 점사이의 방정식으로 부터 직선의 기울기를 구한다.
        //! ********************************************* !//

        double mi;
        // a over the length is the absolute cosine of the line's direction; below 0.001 the line
        // is treated as vertical and the slope form is avoided.
        double a = System.Math.Abs(x2 - x1);
        double b = System.Math.Abs((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

        side = System.Math.Sqrt(b);
        if (side != 0)
            mi = a / side;
        else
            mi = a;
        // Near-vertical line: the foot keeps the start's x and the point's y. A zero-length line
        // also lands here, since mi is then |dx|, which is 0.
        if (mi < 0.001)
        {
            xv = x1;
            yv = yp;
        }
        else
        {
            // Slope form y = mi(x - x1) + y1; the foot's x solves the perpendicular condition and
            // its y comes back from the line. Example: line (0,0)-(2,2), point (2, 0): mi = 1, xv
            // = (0 + 2 - 0) / 2 = 1, yv = 1.
            mi = (y2 - y1) / (x2 - x1);
            xv = ((yp * mi) + xp - (y1 - x1 * mi) * mi) / (mi * mi + 1);        // 직선의 수직 위치에 해당하는 경우
            yv = mi * (xv - x1) + y1;
        }

        // se is the cross product (x2 - x1)(yp - y1) - (y2 - y1)(xp - x1), twice the signed area
        // of the triangle start, end, point.
        double sd, se = x1 * y2 - x2 * y1 + x2 * yp - xp * y2 + xp * y1 - x1 * yp;
        // For a zero-length line the result is the unsigned distance to the start instead of a
        // signed one.
        if (side == 0)
        {
            side = System.Math.Abs((xp - x1) * (xp - x1) + (yp - y1) * (yp - y1));
            sd = System.Math.Sqrt(side);
            side = sd;
        }
        else
        {
            // Dividing by the length turns the cross product into a signed distance. Example: line
            // (0,0)-(10,0), point (3, 5): se = 50, side = 5, foot (3, 0).
            side = se / side;
        }

        iFL = 0;
        
        double d1 = System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        double d2 = System.Math.Sqrt((xv - x1) * (xv - x1) + (yv - y1) * (yv - y1));
        double d3 = System.Math.Sqrt((x2 - xv) * (x2 - xv) + (y2 - yv) * (y2 - yv));

        // The foot is on the segment when the two partial distances add up to the full length
        // within myTolerance. There -1 or 1 names the nearer end, start or end, and 0 the exact
        // middle. Example: segment (0,0)-(10,0), point (3, 5): d2 = 3, d3 = 7, code -1.
        if (System.Math.Abs(d1 - (d2 + d3)) < myTolerance)
        {
            if (d2 < distan)
                iFL = -2;
            else if (d3 < distan)
                iFL = 2;
            else if (d2 < d3)
                iFL = -1;
            else if (d2 > d3)
                iFL = 1;
            else
                iFL = 0;
        }
        else
        {
            // Foot off the segment: -3 beyond the start, 3 beyond the end, after the end zones of
            // distan_range. Example: point (-2, 1) on the same segment gives d2 = 2, d3 = 12,
            // which do not sum to 10, so -3.
            if (d2 < distan)
                iFL = -2;
            else if (d3 < distan)
                iFL = 2;
            else if (d2 < d3)
                iFL = -3;
            else if (d2 > d3)
                iFL = 3;
            else
                iFL = 0;
        }
    }


    // 직선의 시작점으로 부터 주어진 점들을 가까운 순으로 배열합니다.
    public static void ArrangePontsByLine(int np, ref double[] xp, ref double[] yp, double x1, double y1, double x2, double y2)
    {
        // Reorders xp and yp in place along the direction from (x1, y1) toward (x2, y2), by the
        // points' feet on that line; fewer than two points need no work.
        if (np <= 1) return;

        int if_Line;
        double x, y, x1v, y1v, side;
        double[] x0 = new double[np], y0 = new double[np];
        for (int i = 0; i < np; i++)
        {
            x = xp[i];
            y = yp[i];
            MathTool.Point2Line(x1, y1, x2, y2, x, y, 0.0001, out x1v, out y1v, out side, out if_Line);
            x0[i] = x1v;
            y0[i] = y1v;
        }

        double tx, ty;
        // The arguments run from (x2, y2) toward (x1, y1), so (tx, ty) lies 1,000,000 units behind
        // the start, opposite the end. Sorting by distance from that far point orders the feet
        // along the start-to-end direction, provided each foot lies ahead of it.
        MathTool.MovePointByLine(x1, y1, x2, y2, x1, y1, 1000000.0, out tx, out ty);

        double R1, R2, tr;
        // Selection-style sort: whenever a later foot is nearer the far point, the pair is swapped
        // in all four arrays so each point stays with its foot, and R1 takes the distance now held
        // at position i.
        for (int i = 0; i < np; i++)
        {
            R1 = Dist2P(tx, ty, x0[i], y0[i]);
            for (int j = (i + 1); j < np; j++)
            {
                R2 = Dist2P(tx, ty, x0[j], y0[j]);

                if (R2 < R1)
                {
                    tr = x0[i]; x0[i] = x0[j]; x0[j] = tr;
                    tr = y0[i]; y0[i] = y0[j]; y0[j] = tr;
                    tr = xp[i]; xp[i] = xp[j]; xp[j] = tr;
                    tr = yp[i]; yp[i] = yp[j]; yp[j] = tr;
                    R1 = R2;
                }
            }
        }
    }
    // 직선과 직선이 만나는 점을 계산합니다. 2차원 평면상에서의 계산만 처리합니다.
    public static int LineAndLine(double x1, double y1, double x2, double y2, double u1, double v1, double u2, double v2, out double xs, out double ys)
    {
        // Preset so both outputs hold the first segment's midpoint whenever the method returns 0.
        xs = 0.5 * (x1 + x2);
        ys = 0.5 * (y1 + y2);

        int iStatus = 0;

        // A segment whose |dx| + |dy| is at most 0.0001 counts as a point, and the result is 0.
        if (System.Math.Abs(x2 - x1) + System.Math.Abs(y2 - y1) <= 0.0001) // 시작점 끝이 같아 길이가 0이면 리턴
            return iStatus;

        if (System.Math.Abs(u2 - u1) + System.Math.Abs(v2 - v1) <= 0.0001) // 시작점 끝이 같아 길이가 0이면 리턴
            return iStatus;

        double teta1, A1, B1, C1, teta2, A2, B2, C2, teta2mteta1;
        teta1 = System.Math.Atan2(y2 - y1, x2 - x1);
        A1 = y2 - y1;
        B1 = x1 - x2;
        C1 = x2 * y1 - x1 * y2;
        teta2 = System.Math.Atan2(v2 - v1, u2 - u1);
        // cos(teta1)cos(teta2) + sin(teta1)sin(teta2) is cos(teta2 - teta1); a magnitude above
        // 0.9999, within about 0.8 degrees of parallel or antiparallel, returns 0.
        teta2mteta1 = System.Math.Cos(teta1) * System.Math.Cos(teta2) + System.Math.Sin(teta1) * System.Math.Sin(teta2);
        if (System.Math.Abs(teta2mteta1) > 0.9999)
            return iStatus;
        
        A2 = v2 - v1;
        B2 = u1 - u2;
        C2 = u2 * v1 - u1 * v2;

        // Each line is written as A x + B y + C = 0 and the pair solved by Cramer's rule, so the
        // crossing may lie on either extension. Example: (0,0)-(2,2) with (0,2)-(2,0) gives A1 =
        // 2, B1 = -2, C1 = 0, A2 = -2, B2 = -2, C2 = 4, denominator -8, and (1, 1).
        xs = (C2 * B1 - B2 * C1) / (A1 * B2 - A2 * B1);
        ys = (A2 * C1 - C2 * A1) / (A1 * B2 - A2 * B1);

        iStatus = 1;
        return iStatus;

    }
    // dte 보다 오차가 작은 경우에는 평행한 선으로 인식합니다.
    public static void LineAndLine(double x1, double y1, double x2, double y2, double u1, double v1, double u2, double v2,
                            double dte, out double xs, out double ys, out int if1, out int if2)
    {
        //! ************************************* !//
        //! 교점을 계산합니다.
        //! ************************************* !//
        int iStatus = MathTool.LineAndLine(x1, y1, x2, y2, u1, v1, u2, v2, out xs, out ys);

        //! ************************************* !//
        //! 리턴 코드를 결정합니다.
        //! ************************************* !//
        if (iStatus == 0)
        {
            // Return 0 covers degenerate and near-parallel input; both codes start at -1, and the
            // outputs keep the first segment's midpoint unless the collinear test passes.
            if1 = -1;
            if2 = -1;
            // val is the cross product of the first segment with the vector to (u1, v1), equal to
            // that segment's length times the distance of (u1, v1) from its line, so dte bounds
            // that product rather than a plain distance.
            double val = -((u1 - x1) * (y2 - y1) - (v1 - y1) * (x2 - x1));
            if (System.Math.Abs(val) <= dte)
            {
                if1 = -2;
                if2 = -2;
                double ratio = 0.5;

                // Sum minus largest minus smallest leaves the two middle values on each axis,
                // averaged separately. Example: x values 0, 4, 2, 6 give (12 - 6 - 0) * 0.5 = 3,
                // the middle of the overlap [2, 4].
                xs = ratio * ((x1 + x2 + u1 + u2) - MathTool.Max(x1, x2, u1, u2) - MathTool.Min(x1, x2, u1, u2));
                ys = ratio * ((y1 + y2 + v1 + v2) - MathTool.Max(y1, y2, v1, v2) - MathTool.Min(y1, y2, v1, v2));
            }
        }
        else
        {
            if1 = 0;
            // if1 places the crossing on the first segment: 1 within dte of its start, 2 within
            // dte of its end, 3 between the ends, where (end - crossing)·(crossing - start) is
            // non-negative, and 0 on an extension. The checks run in that order, so an end match
            // wins over 3.
            if (MathTool.Dist2P(x1, y1, xs, ys) <= dte)  // 두선의 끝단에 교점이 있는지
            {
                if1 = 1;
            }
            else if (MathTool.Dist2P(x2, y2, xs, ys) <= dte)
            {
                if1 = 2;
            }
            else if ((x2 - xs) * (xs - x1) + (y2 - ys) * (ys - y1) >= 0)
            {
                if1 = 3;
            }

            // if2 applies the same tests and codes to the second segment; the returns only end the
            // method once its code is set.
            if2 = 0;
            if (MathTool.Dist2P(u1, v1, xs, ys) <= dte)
            {
                if2 = 1;
                return;
            }
            else if (MathTool.Dist2P(u2, v2, xs, ys) <= dte)
            {
                if2 = 2;
                return;
            }
            else if ((u2 - xs) * (xs - u1) + (v2 - ys) * (ys - v1) >= 0)
            {
                if2 = 3;
                return;
            }
        }
    }

    /*! [Start] : 직선과 원의 교점을 계산합니다. */
    public static int LineAndArc(double xc, double yc, double r, double dgs, double dge, ref double x1, ref double y1, ref double x2, ref double y2, double dte)
    {
        // Inputs are center (xc, yc), radius r, arc span dgs to dge in degrees, equal values
        // meaning the full circle, and a segment in x1..y2. On return the four refs hold the
        // candidate points, and the result is -1 when the discriminant is below -21, else the
        // count, 0 to 2, of points within dte of the segment and on the arc.
        double[] x = new double[2], y = new double[2];
        double xs, ys, Rc, x_1, y_1, x_2, y_2, a, b, c, d, m;
        double[] x0 = new double[2], y0 = new double[2];

        xs = xc; ys = yc; Rc = r; x_1 = x1; y_1 = y1; x_2 = x2; y_2 = y2;

        //! ********************************************* !//
        //! 수직한 직선인 경우 방정식을 풀어준다.
        //! ********************************************* !//

        if (x_1 == x_2)
        {
            // Vertical line x = x_1: substituting into the circle gives y² - 2 yc y + (x_1 - xc)²
            // + yc² - r² = 0, solved by the quadratic formula.
            a = 1;
            b = -2 * ys;
            c = ((x_1 - xc) * (x_1 - xc)) + (yc * yc) - (Rc * Rc);
            d = (b * b) - (4 * a * c);
            // Discriminants from -21 to -19 are set to 0, giving one double root copied into both
            // slots.
            if (d < -21) return (-1);
            if (d >= -21 && d <= -19)
            {
                d = 0;
                x0[0] = x_1;
                y0[0] = -b / a / 2;
                x0[1] = x0[0];
                y0[1] = y0[0];
            }
            else
            {
                x0[0] = x_1;
                y0[0] = (-b + Math.Sqrt(d)) / a / 2;
                x0[1] = x_1;
                y0[1] = (-b - Math.Sqrt(d)) / a / 2;
            }
        }

        //! ****************************************** !//
        //! 수직하지 않은 직선인 경우 방정식을 풀어준다.
        //! ****************************************** !//
        else if (x_1 != x_2)
        {
            // Slope form y = y_1 + m(x - x_1); substituting into the circle gives a quadratic in
            // x, and each root's y comes back from the line. Example: center (0,0), r = 5, line
            // (-10, 3)-(10, 3): m = 0, a = 1, b = 0, c = -16, d = 64, roots x = ±4 at y = 3.
            m = (y_1 - y_2) / (x_1 - x_2);
            a = (m * m) + 1;
            b = (m * (y_1 - m * x_1 - ys) * 2) - (xc * 2);
            c = ((y_1 - m * x_1 - ys) * (y_1 - m * x_1 - ys)) + (xs * xs) - (Rc * Rc);
            d = (b * b) - (4 * a * c);
            if (d < -21) return (-1);
            if (d >= -21 && d <= -19)
            {
                d = 0;
                x0[0] = -b / a / 2;
                y0[0] = y_1 + m * (x0[0] - x_1);
                x0[1] = x0[0];
                y0[1] = y0[0];
            }
            else
            {
                x0[0] = (-b + Math.Sqrt(d)) / a / 2;
                y0[0] = y_1 + m * (x0[0] - x_1);
                x0[1] = (-b - Math.Sqrt(d)) / a / 2;
                y0[1] = y_1 + m * (x0[1] - x_1);
            }
        }

        x[0] = x0[0]; y[0] = y0[0]; x[1] = x0[1]; y[1] = y0[1];

        int inx = 0;
        for (int i = 0; i < 2; i++)
        {
            // DistPL still sees the caller's segment, because x1..y2 are overwritten only after
            // this loop; it measures to the segment including its ends, so roots beyond the
            // segment are rejected unless within dte.
            double distance = MathTool.DistPL(x1, y1, x2, y2, x[i], y[i]);
            if (distance <= dte)
            {
                // Arc test: theta is the root's direction from the center, and each product is
                // non-negative when theta falls between dgs and dge for one of three 360-degree
                // shifts; the root is dropped only if all three are negative. Example: dgs = 0,
                // dge = 90, theta = 180 gives -90 * 180, -450 * 540 and 270 * -180, so it is
                // skipped, while theta = 45 gives 45 * 45 and is kept.
                if (dgs != dge)   // 호로 이루어진 경우
                {
                    double deg1, deg2, deg3;
                    double theta = MathTool.Degree(xc, yc, x[i], y[i]);
                    // dgs above dge means the span wraps through 0 degrees, so the shifts differ.
                    if (dgs > dge)
                    {
                        deg1 = (dge - theta) * (theta - dgs + 360);
                        deg2 = (dge - theta - 360) * (theta + 720 - dgs);
                        deg3 = (dge - theta + 360) * (theta - dgs);
                    }
                    else
                    {
                        deg1 = (dge - theta) * (theta - dgs);
                        deg2 = (dge - theta - 360) * (theta + 360 - dgs);
                        deg3 = (dge - theta + 360) * (theta - 360 - dgs);
                    }

                    if ((deg1 < 0) && (deg2 < 0) && (deg3 < 0))
                        continue;
                }
                // inx adds 1 for the first root and 2 for the second: 0 none, 1 only the first, 2
                // only the second, 3 both.
                inx = inx + i + 1;
            }
        }
        // The roots are written back even when none is accepted, so after any non-negative return
        // the refs no longer hold the segment.
        if (inx == 0 || inx == 1)
        {
            x1 = x[0]; y1 = y[0]; x2 = x[1]; y2 = y[1];
        }
        else if (inx == 2)
        {
            // Only the second root passed, so it moves into (x1, y1) and the count becomes 1.
            x1 = x[1]; y1 = y[1]; x2 = x[0]; y2 = y[0]; inx = 1;
        }
        else if (inx == 3)
        {
            // Both passed; if they lie within dte of each other, as the double root of a tangent
            // does, they count as one point.
            x1 = x[0]; y1 = y[0]; x2 = x[1]; y2 = y[1];
            double ds = Math.Sqrt((y2 - y1) * (y2 - y1) + (x2 - x1) * (x2 - x1));
            if (ds <= dte) inx = 1;
            else inx = 2;
        }

        return inx;

    } //* LineAndArc */
    /*! [End] : 직선과 원의 교점을 계산합니다. */


    /*! [Start] : 직선과 폴리라인의 교점을 계산합니다. */
    public static int LineAndPoly(int np, double[] xp, double[] yp, double x1, double y1, double x2, double y2, out double[] xs, out double[] ys)
    {
        // Intersects the segment (x1, y1)-(x2, y2) with each consecutive polyline segment; only
        // consecutive pairs are tested, so no segment joins the last point to the first. The out
        // arrays are allocated here at the found count.
        int i, j, ip, iq;
        double x3, y3, x4, y4, xis, yis;
        ArrayList arrxs = new ArrayList();
        ArrayList arrys = new ArrayList();
        int nc = 0;

        for (i = 0; i < (np - 1); i++)
        {
            j = i + 1;
            x3 = xp[i];
            y3 = yp[i];
            x4 = xp[j];
            y4 = yp[j];

            // The polyline segment comes first, so iq describes the crossing on it and ip on the
            // given line, with myTolerance for the end and collinear tests.
            MathTool.LineAndLine(x3, y3, x4, y4, x1, y1, x2, y2, myTolerance, out xis, out yis, out iq, out ip);

            // A crossing counts only when it lies on both segments, at an end or between them
            // (codes 1 to 3); parallel, collinear and extension cases are dropped. The single | is
            // a non-short-circuit OR with the same result.
            if ((iq == 1 || iq == 2 || iq == 3) && (ip == 1 || ip == 2 | ip == 3))
            {
                // A crossing is skipped only when its x equals some stored x and its y equals some
                // stored y; the two lists are searched separately with exact boxed-double
                // equality, so a vertex shared by adjacent segments is kept once.
                if (!arrxs.Contains(xis) || !arrys.Contains(yis))
                {
                    arrxs.Add(xis);
                    arrys.Add(yis);
                }
            }
        }

        // Array List의 내용을 배열에 넣어준다.
        nc = arrxs.Count;
        xs = new double[nc];
        ys = new double[nc];
        i = 0;
        foreach (double d in arrxs)
        {
            xs[i++] = d;
        }
        i = 0;
        foreach (double d in arrys)
        {
            ys[i++] = d;
        }

        // The crossings come back ordered along the line from (x1, y1) toward (x2, y2).
        MathTool.ArrangePontsByLine(nc, ref xs, ref ys, x1, y1, x2, y2);
        return nc;
    }//* LineAndPoly */
    /*! [End] : 직선과 폴리라인의 교점을 계산합니다. */

    public static int LineAndPoly2(int np, double[] xp, double[] yp, double x1, double y1, double x2, double y2, out double[] xs, out double[] ys)
    {
        // Runs the same steps as LineAndPoly: crossings with each polyline segment, filtered by
        // the codes below, de-duplicated by separate x and y lookups, and ordered along the given
        // line.
        int i, j, ip, iq;
        double x3, y3, x4, y4, xis, yis;
        ArrayList arrxs = new ArrayList();
        ArrayList arrys = new ArrayList();
        int nc = 0;

        for (i = 0; i < (np - 1); i++)
        {
            j = i + 1;
            x3 = xp[i];
            y3 = yp[i];
            x4 = xp[j];
            y4 = yp[j];

            MathTool.LineAndLine(x3, y3, x4, y4, x1, y1, x2, y2, myTolerance, out xis, out yis, out iq, out ip);

            if ((iq == 1 || iq == 2 || iq == 3) && (iq == 0 || ip == 1 || ip == 2 | ip == 3))
            {
                if (!arrxs.Contains(xis) || !arrys.Contains(yis))
                {
                    arrxs.Add(xis);
                    arrys.Add(yis);
                }
            }
        }

        // Array List의 내용을 배열에 넣어준다.
        nc = arrxs.Count;
        xs = new double[nc];
        ys = new double[nc];
        i = 0;
        foreach (double d in arrxs)
        {
            xs[i++] = d;
        }
        i = 0;
        foreach (double d in arrys)
        {
            ys[i++] = d;
        }

        MathTool.ArrangePontsByLine(nc, ref xs, ref ys, x1, y1, x2, y2);
        return nc;
    }//* LineAndPoly2 */

    /*! [Start] : 직선의 양쪽으로 dist 만큼 평행이동시킨 새로운 직선식을 계산합니다. */
    public static void LineOffset(ref double x1, ref double y1, ref double x2, ref double y2, double dist)
    {
        double l, a, b, dx1, dy1;

        // A segment of length at most 1e-10 has no direction, so both coordinates of both points
        // are shifted by dist instead.
        l = MathTool.Dist2P(x1, y1, x2, y2);
        if (l <= 0.0000000001)
        {
            x1 = x1 + dist;
            y1 = y1 + dist;
            x2 = x2 + dist;
            y2 = y2 + dist;
            return;
        }

        // (a, b) is the unit direction and (-b, a) its left normal, so a positive dist moves the
        // segment left of travel from start to end. Example: (0,0)-(10,0) with dist 2 becomes
        // (0,2)-(10,2).
        a = (x2 - x1) / l;
        b = (y2 - y1) / l;

        dx1 = -dist * b;
        dy1 = dist * a;
        x1 = x1 + dx1;
        y1 = y1 + dy1;
        x2 = x2 + dx1;
        y2 = y2 + dy1;
    }//* LineOffset */


    // 좌/우 거리를 따로 두어 평행이동 시킬 수 있도록 함
    public static void LineOffset2(ref double x1, ref double y1, ref double x2, ref double y2, double dist1, double dist2)
    {
        double l, a, b, dx1, dy1, dx2, dy2;
        l = MathTool.Dist2P(x1, y1, x2, y2);
        // Same degenerate case as LineOffset, with dist1 added to both coordinates of the start
        // and dist2 to both of the end.
        if (l <= 0.0000000001)
        {
            x1 = x1 + dist1;
            y1 = y1 + dist1;
            x2 = x2 + dist2;
            y2 = y2 + dist2;
            return;
        }

        a = (x2 - x1) / l;
        b = (y2 - y1) / l;

        // Both ends move along the same left normal by different amounts, dist1 at the start and
        // dist2 at the end, so unequal values tilt the result. Example: (0,0)-(10,0) with 1 and 3
        // gives (0,1)-(10,3).
        dx1 = -dist1 * b;
        dy1 = dist1 * a;
        dx2 = -dist2 * b;
        dy2 = dist2 * a;
        x1 = x1 + dx1;
        y1 = y1 + dy1;
        x2 = x2 + dx2;
        y2 = y2 + dy2;
    }//* LineOffset2 */

    /*! [Begin] PolyOffset */
    public static void PolyOffset(ref int np, ref double[] xp, ref double[] yp, double dist)
    {
        // Offsets a polygon in place: for each vertex, the offset lines of its incoming and
        // outgoing edges are intersected, and the results, closed with a copy of the first,
        // replace xp and yp, with np set to their count. The arrays need room for every emitted
        // point plus that copy. Example: counterclockwise square (0,0), (10,0), (10,10), (0,10)
        // with dist 1 becomes (-1,-1), (11,-1), (11,11), (-1,11), (-1,-1), needing five slots.
        int i, j, ky, nc;
        double x, y, x1, y1, x2, y2, x3, y3, x4, y4, xs, ys;
        double d, de, d1;

        if (np <= 0) return;

        // Negated because LineOffset moves left for positive values; here a positive dist moves
        // each edge to its right, outward for a counterclockwise polygon.
        dist = -dist;
        if (np == 1)
        {
            xp[0] = xp[0] + dist; yp[0] = yp[0] + dist;
            return;
        }

        // The input is copied because results are written back into xp and yp while later vertices
        // are still read; the extra slot holds the closing point.
        double[] xc = new double[np + 1], yc = new double[np + 1];
        for (i = 0; i < np; i++)
        {
            xc[i] = xp[i];
            yc[i] = yp[i];
        }
        // A closing point is appended only when the last point differs from the first point.
        if (xp[np - 1] != xp[0] || yp[np - 1] != yp[0])
        {
            xc[np] = xp[0];
            yc[np] = yp[0];
            np = np + 1;
        }

        nc = 0;
        for (i = 0; i < np - 1; i++)
        {
            // ky is the previous vertex; for the first vertex it wraps to np - 2, the last
            // distinct point once the ring is closed.
            ky = i - 1;
            if (ky < 0) ky = np - 2;

            j = i + 1;
            x1 = xc[ky];
            y1 = yc[ky];
            x2 = xc[i];
            y2 = yc[i];
            x3 = xc[i];
            y3 = yc[i];
            x4 = xc[j];
            y4 = yc[j];

            x = x1; y = y1;
            MathTool.LineOffset(ref x, ref y, ref x2, ref y2, dist);
            x1 = x; y1 = y;
            x = x3; y = y3;
            MathTool.LineOffset(ref x, ref y, ref x4, ref y4, dist);
            x3 = x; y3 = y;
            // Intersects the offset incoming edge with the offset outgoing edge; ky and j are
            // reused for the two position codes and no longer hold indices.
            MathTool.LineAndLine(x1, y1, x2, y2, x3, y3, x4, y4, 0.0001, out xs, out ys, out ky, out j);
            if ((ky < 0) || (j < 0))
            {
                // Negative codes mean parallel or collinear offset edges. d1, the dot product of
                // their directions, is positive when both run the same way, and then the offset
                // corner (x2, y2) is used as is; otherwise two points are emitted, each moved by
                // the negated dist along its own edge's line.
                d1 = (x2 - x1) * (x4 - x3) + (y2 - y1) * (y4 - y3);
                d = MathTool.Dist2P(x1, y1, x2, y2);
                de = MathTool.Dist2P(x3, y3, x4, y4);
                if (d1 > 0)	// Angle is about 180 degree
                {
                    xp[nc] = x2;
                    yp[nc] = y2;
                }
                else
                {
                    xp[nc] = x2 + dist * (x2 - x1) / d;
                    yp[nc] = y2 + dist * (y2 - y1) / d;
                    nc++;
                    xp[nc] = x3 + dist * (x3 - x4) / de;
                    yp[nc] = y3 + dist * (y3 - y4) / de;
                }
            }
            else
            {
                // Ordinary corner: the crossing of the two offset edges becomes the new vertex.
                xp[nc] = xs; yp[nc] = ys;
            }
            nc++;
        }

        // np becomes the output count; unless only one point came out, the first point is copied
        // after the last to close the ring.
        np = nc;
        if (np != 1)
        {
            xp[np] = xp[0];
            yp[np++] = yp[0];
        }
    }//* PolyOffset */
    /*! [End] PolyOffset */

    // MaxLengthOfPoly2Line
    public static double MaxLengthOfPoly2Line(int np, double[] xp, double[] yp, double x1, double y1, double x2, double y2)
    {
        // Gives the extent of the points' projections on the infinite line through (x1, y1) and
        // (x2, y2): the largest distance between any two feet. Example: (0, 5) and (4, -1) project
        // onto the x axis at (0,0) and (4,0), giving 4. No points give 0.
        if (np == 0) return 0.0;

        double MaxLength = 0.0;
        int if_Line;
        double xv, yv, side;

        ArrayList arrx = new ArrayList();
        ArrayList arry = new ArrayList();

        for (int i = 0; i < np; i++)
        {
            MathTool.Point2Line(x1, y1, x2, y2, xp[i], yp[i], 0, out xv, out yv, out side, out if_Line);
            arrx.Add(xv);
            arry.Add(yv);
        }
        if (arrx.Count > 0)
        {
            // Every ordered pair, each foot with itself included, is measured, so np points
            // produce np² distances; ArrayList Max then takes its double branch.
            ArrayList arrL = new ArrayList();
            for (int i = 0; i < arrx.Count; i++)
            {
                xv = (double)arrx[i];
                yv = (double)arry[i];
                for (int j = 0; j < arrx.Count; j++)
                    arrL.Add(MathTool.Dist2P(xv, yv, (double)arrx[j], (double)arry[j]));
            }
            MaxLength = (double)MathTool.Max(arrL);
        }
        return MaxLength;
    } //* MaxLengthOfPoly2Line */

    /// <summary>
    /// Inserts (x0, y0) after the start of the first segment it lies on, shifting later points
    /// right and raising np by one; with no qualifying segment it returns false and changes
    /// nothing. The arrays must already have at least np + 1 slots.
    /// </summary>
    public static Boolean InsertPointToPoly( ref int np, ref double[] xp, ref double[] yp, double x0, double y0)
    {
        Boolean bInsert = false;
        for (int ind = 0; ind < (np - 1); ind++)
        {
            double x1 = xp[ind];
            double y1 = yp[ind];
            double x2 = xp[ind + 1];
            double y2 = yp[ind + 1];

            double x_offset, y_offset, side;
            int iFL;

            MathTool.Point2Line(x1, y1, x2, y2, x0, y0, 0, out x_offset, out y_offset, out side, out iFL);

            // On the segment means a signed distance below 0.001 and code -1 or 1, which
            // Point2Line gives only for a foot between the ends. Example: segment (0,0)-(10,0),
            // point (4, 0.0005): d2 = 4, d3 = 6, code -1, so xp becomes 0, 4, 10.
            if (Math.Abs(side) < 0.001 && (iFL == -1 || iFL == 1))
            {
                np += 1;
                // Shifts from the new last slot downward so each value moves before it is
                // overwritten.
                for (int ind2 = (np - 1); ind2 >= (ind + 1); ind2--)
                {
                    xp[ind2] = xp[ind2 - 1];
                    yp[ind2] = yp[ind2 - 1];
                }
                xp[ind + 1] = x0;
                yp[ind + 1] = y0;
                bInsert = true;
                break;
            }
        }
        return bInsert;
    }
    /// <summary>
    /// Classifies (x, y) against the polygon of nt points: a bounding box with margin det2 rejects
    /// far points, an edge test within det2 reports on-line, and otherwise a ray is cast and
    /// crossings counted. det1 is the length below which edges are skipped and points treated as
    /// coincident.
    /// </summary>
    public static int Inside(int nt, double[] xt, double[] yt, double x, double y, double det1, double det2)
    {
        // 리턴값  0 : External
        //         1 : Internal
        //         2 : On Line

        if (nt <= 1) return 2;

        int inx = 0;

        // Area Check - Reject External Points
        double xmin = xt[0], ymin = yt[0], xmax = xt[0], ymax = yt[0];
        for (int ind = 1; ind < nt; ind++)
        {
            xmin = xt[ind] < xmin ? xt[ind] : xmin;
            ymin = yt[ind] < ymin ? yt[ind] : ymin;
            xmax = xt[ind] > xmax ? xt[ind] : xmax;
            ymax = yt[ind] > ymax ? yt[ind] : ymax;
        }
        // A non-positive det2 would make the box and on-line tests exact, so it is raised to
        // 0.000001.
        if (det2 <= 0) det2 = 0.000001;
        if (x < xmin - det2 || x > xmax + det2
            || y < ymin - det2 || y > ymax + det2)
            return 0;

        // Check whether the point exists on the segment
        for (int ind = 0; ind < nt; ind++)
        {
            // The index wraps so the last point links to the first, closing the polygon even when
            // the caller did not repeat the first point.
            int ind2 = (ind + 1) % nt;
            double dist = MathTool.Dist2P(xt[ind], yt[ind], xt[ind2], yt[ind2]);
            if (dist <= det1) continue;
            // Measures the point on the edge's own axes: the offset along the edge must lie in
            // [-det2, length + det2], and the offset across it must be under det2 in size for code
            // 2. Example: edge (0,0)-(10,0), point (5, 0.0000005), det2 = 0.000001 returns 2.
            double theta = Math.Atan2(yt[ind2] - yt[ind], xt[ind2] - xt[ind]);        // base Theta
            double theta2 = theta + Math.PI / 2;
            double offset = (x - xt[ind]) * Math.Cos(theta) + (y - yt[ind]) * Math.Sin(theta);
            if( offset < - det2 || offset > dist + det2 ) continue;
            offset = (x - xt[ind]) * Math.Cos(theta2) + (y - yt[ind]) * Math.Sin(theta2);
            if( Math.Abs(offset) < det2 ) return 2;     // Point is on the Segment
        }

        // Change the Point to be on the Line
        for (int ind = 0; ind < nt; ind++)
        {
            int ind2 = (ind + 1) % nt;
            double xs, ys, side;
            int il;
            // Each edge in turn supplies a ray target: the point's foot on that edge or, if that
            // foot is not clearly inside it, a point one seventh of the way from the nearer end,
            // which keeps the target away from both ends.
            MathTool.Point2Line(xt[ind], yt[ind], xt[ind2], yt[ind2], x, y, 0.1, out xs, out ys, out side, out il);
            // xt2 is the dot product of (start - foot) and (foot - end), positive when the foot
            // lies between the ends; at most 0.1 means it lies outside or very near an end.
            double xt2 = (xt[ind] - xs) * (xs - xt[ind2]) + (yt[ind] - ys) * (ys - yt[ind2]);
            if (xt2 <= 0.1)
            {
                double d1 = MathTool.Dist2P(x, y, xt[ind], yt[ind]);
                double d2 = MathTool.Dist2P(x, y, xt[ind2], yt[ind2]);
                if (d1 <= d2)
                {
                    xs = (6 * xt[ind] + xt[ind2]) / 7;
                    ys = (6 * yt[ind] + yt[ind2]) / 7;
                }
                else
                {
                    xs = (xt[ind] + 6 * xt[ind2]) / 7;
                    ys = (yt[ind] + 6 * yt[ind2]) / 7;
                }
            }

            // A target this close to the point gives no usable direction, so the next edge
            // supplies another ray.
            if (Math.Abs(x - xs) + Math.Abs(y - ys) <= det1) continue;
            double thetax = Math.Atan2(ys - y, xs - x);
            // The ray runs from the point through the target, extended to 50000 units; crossings
            // are found on infinite lines and filtered by position below, so only its direction
            // matters.
            xs = x + 50000 * Math.Cos(thetax);
            ys = y + 50000 * Math.Sin(thetax);


            int inysum = 0;
            for (int i = 0; i < nt; i++)
            {
                int i2 = (i + 1) % nt;
                double dist = MathTool.Dist2P(xt[i], yt[i], xt[i2], yt[i2]);
                if (dist <= det1) continue;
                double thetan = Math.Atan2(yt[i2] - yt[i], xt[i2] - xt[i]);

                int if1, if2;
                double xc, yc;
                // The ray is the first segment and the edge the second, so if2 says where the
                // crossing falls on the edge; dte 0 makes the end and collinear tests exact.
                MathTool.LineAndLine(x, y, xs, ys, xt[i], yt[i], xt[i2], yt[i2], 0, out xc, out yc, out if1, out if2);
                // Edge parallel to the ray: ignored if both its ends lie behind the point, or
                // strictly on one side of the ray's line; otherwise it touches that line, the
                // count is marked -1 and this ray is abandoned.
                if (if2 == (-1))
                {
                    double offset = (xt[i] - x) * Math.Cos(thetax) + (yt[i] - y) * Math.Sin(thetax);
                    double offset2 = (xt[i2] - x) * Math.Cos(thetax) + (yt[i2] - y) * Math.Sin(thetax);
                    // 두 점이 모두 뒤에 있으면 연장선 위의 점이다.
                    if (offset < -det1 && offset2 < -det1) continue;

                    // Atan2(dx, -dy) is the angle of (-dy, dx), the left normal of the ray
                    // direction (dx, dy).
                    double dtemp = Math.Atan2(xs - x, y - ys);
                    offset = (xt[i] - x) * Math.Cos(dtemp) + (yt[i] - y) * Math.Sin(dtemp);
                    offset2 = (xt[i2] - x) * Math.Cos(dtemp) + (yt[i2] - y) * Math.Sin(dtemp);
                    if (offset * offset2 > 0) continue;
                    inysum = (-1); break;
                }
                else if (if2 == 0) continue;
                else if (if2 != 3)
                { inysum = (-1); break; }

                // Code 0 means the edge's line is hit beyond the edge, so no crossing; 1 or 2
                // means the ray meets an edge end, ambiguous for parity, so the ray is abandoned.
                // A code 3 crossing counts only if its offset along the ray is positive.
                double xt3 = (xc - x) * Math.Cos(thetax) + (yc - y) * Math.Sin(thetax);
                if (xt3 > 0)
                {
                    inysum = inysum + 1;
                }
            }

            // The first ray with no abandoned edge decides by parity: an odd number of crossings
            // ahead means inside. If every ray is abandoned, inx stays 0.
            if (inysum != (-1))
            {
                if (inysum % 2 == 1)
                    inx = 1;		// Internal
                else
                    inx = 0;		// External
                break;
            }
        }

        return inx;
    }//* Inside */

    // 원과 폴리라인의 교점을 계산합니다.
    public static int ArcAndPoly(int np, double[] xp, double[] yp, double xc, double yc, double x1, double y1, double x2, double y2, ref double[] xs, ref double[] ys)
    {

        //! ************************************* !//
        //! 시작각과 끝각을 구합니다.
        //! ************************************* !//
        double degs = MathTool.Degree(xc, yc, x1, y1);
        // Start and end angles are the directions of (x1, y1) and (x2, y2) seen from the center;
        // the radius comes from (x1, y1) alone, so (x2, y2) only sets the end angle.
        double dege = MathTool.Degree(xc, yc, x2, y2);

        //! ************************************* !//
        //! 반경을 구합니다.
        //! ************************************* !//
        double r = MathTool.Dist2P(x1, y1, xc, yc);

        return MathTool.ArcAndPoly(np, xp, yp, xc, yc, r, degs, dege, ref xs, ref ys);
    }
    // 원과 폴리라인의 교점을 계산합니다.
    public static int ArcAndPoly(int np, double[] xp, double[] yp, double xc, double yc, double r, double degs, double dege, ref double[] xs, ref double[] ys)
    {
        // Collects the crossings of every consecutive polyline segment with the arc into the
        // caller's xs and ys, which must already have room for them, and returns the count.
        // Crossings are not merged, so a hit at a vertex shared by two segments can appear twice.
        int i, j, if_Arc1;
        double x3, y3, x4, y4;
        ArrayList arrxs = new ArrayList();
        ArrayList arrys = new ArrayList();
        int nc = 0;
        for (i = 0; i < (np - 1); i++)
        {
            j = i + 1;
            x3 = xp[i];
            y3 = yp[i];
            x4 = xp[j];
            y4 = yp[j];

            //! ************************************* !//
            //! 원과 폴리라인의 교점을 계산합니다.
            //! ************************************* !//
            if_Arc1 = MathTool.LineAndArc(xc, yc, r, degs, dege, ref x3, ref y3, ref x4, ref y4, 0.001);
            // LineAndArc writes into the local copies x3..y4, leaving xp and yp unchanged; code 1
            // supplies one point in (x3, y3), code 2 a second in (x4, y4), and -1 or 0 add
            // nothing.
            if ((if_Arc1 == 1) || if_Arc1 == (2))
            {
                arrxs.Add(x3);
                arrys.Add(y3);
                if (if_Arc1 == 2)
                {
                    arrxs.Add(x4);
                    arrys.Add(y4);
                }
            }
        }
        double stx, sty, edx, edy;
        // End points of the arc on the circle; the crossings are ordered along the chord from the
        // start point toward the end point.
        stx = xc + (r * Math.Cos(degs * Math.PI / 180));
        sty = yc + (r * Math.Sin(degs * Math.PI / 180));
        edx = xc + (r * Math.Cos(dege * Math.PI / 180));
        edy = yc + (r * Math.Sin(dege * Math.PI / 180));
        nc = arrxs.Count;
        int  nh = 0;
        foreach (double d in arrxs)
        {
            xs[nh++] = d;
        }
        nh= 0;
        foreach (double d in arrys)
        {
            ys[nh++] = d;
        }
        MathTool.ArrangePontsByLine(nc, ref xs, ref ys, stx, sty, edx, edy);
        return nc;
    }// MathTool.ArcAndPoly */
    public static int ArcAndArc(ref double x1, ref double y1, double r1, double degs1, double dege1, ref double x2, ref double y2, double r2, double degs2, double dege2, double dte)
    {
        int iRetVal = 0;
        return iRetVal;
    }//* MathTool.ArcAndArc */

    // 회전한 폴리라인 좌표를 구한다.
    public static int PolyRotate(int np, ref double[] xp, ref double[] yp, double deg)
    {
        // Rotates each point counterclockwise by deg degrees about the origin, not the polygon, in
        // place. Fewer than three points stay as they are and give 0; otherwise np is returned.
        // Example: (1, 0) by 90 becomes about (0, 1).
        if (np < 3) {
            return 0;
        }

        double new_x, new_y;
        double teta = deg * System.Math.PI / 180;

        for (int i = 0; i < np; i++) {
            new_x = xp[i] * System.Math.Cos(teta) - yp[i] * System.Math.Sin(teta);
            new_y = xp[i] * System.Math.Sin(teta) + yp[i] * System.Math.Cos(teta);
            xp[i] = new_x;
            yp[i] = new_y;
        }
        
        return np;
    }//* MathTool.PolyRotat */

    /*! [Start] MaxClosedPoly */
    /// <param name="hashPointXs">선의 점에 대한 점Id와 X좌표, 점Id는 점 좌표의 Index이다.</param>
    /// <param name="hashPointYs">선의 점에 대한 점Id와 Y좌표, 점Id는 점 좌표의 Index이다.</param>
    /// <param name="hashMeshLeftPointIDs">선요소의 Left에 해당하는 Index</param>
    /// <param name="hashMeshRightPointIDs">선요소의 Right에 해당하는 Index</param>
    /// <param name="arrMaxClosedPoly">결과적으로 최대 외곽선 좌표를 도출한다.</param>
    /// <returns>최대 외곽선이 구성하는 점의 개수</returns>
    public static int MaxClosedPoly(Hashtable hashPointXs, Hashtable hashPointYs, 
        Hashtable hashMeshLeftPointIDs, Hashtable hashMeshRightPointIDs, 
        ref ArrayList arrMaxClosedPoly)
    {
        // The result list is emptied before the size checks, so a rejected call still leaves it
        // empty.
        arrMaxClosedPoly.Clear();
        if (hashPointXs.Count != hashPointYs.Count || hashMeshLeftPointIDs.Count != hashMeshRightPointIDs.Count)
            return 0;

        Hashtable Ph2to0 = new Hashtable();  // index, id
        Hashtable P0to2h = new Hashtable();  // id, index
        Hashtable Lh2to0 = new Hashtable();  // index, id
        Hashtable L0to2h = new Hashtable();  // id, index
        //! ******************************************** !//
        //! 선의 점에 대한 점Id와 X좌표, 점Id는 점 좌표의 Index이다.
        //! ******************************************** !//
        int nh = hashPointXs.Count;
        double[] xp = new double[nh], yp = new double[nh];
        int ind = 0;
        // Keys must be boxed ints and values boxed doubles, or the casts throw. Dense indices
        // follow the Hashtable's unspecified enumeration order, and Ph2to0 and P0to2h map between
        // index and point ID each way.
        foreach (int key in hashPointXs.Keys)
        {
            xp[ind] = (double)hashPointXs[key];  
            yp[ind] = (double)hashPointYs[key];
            Ph2to0.Add(ind, key);
            P0to2h.Add(key, ind);
            ind++;
        }
        //! ******************************************** !//
        //! 선요소의 Left, Right에 해당하는 Index
        //! ******************************************** !//
        int nc = hashMeshLeftPointIDs.Count;
        int[] LE = new int[nc], RE = new int[nc];
        ind = 0;
        foreach (int key in hashMeshLeftPointIDs.Keys)
        {
            // Mesh end IDs become dense point indices through P0to2h; an ID missing from the point
            // tables, or a key missing from the right table, yields null, and unboxing null to int
            // throws NullReferenceException.
            LE[ind] = (int)P0to2h[(int)hashMeshLeftPointIDs[key]];
            RE[ind] = (int)P0to2h[(int)hashMeshRightPointIDs[key]];
            Lh2to0.Add(ind, key);
            L0to2h.Add(key, ind);
            ind++;
        }

        return arrMaxClosedPoly.Count;
    }//* MaxClosedPoly */
    /// <summary>
    /// 각 점이 어떤 선요소에 둘러쌓인 것인지 구한다.
    /// </summary>
    /// <param name="hashPointXs"></param>
    /// <param name="hashPointYs"></param>
    /// <param name="hashMeshLeftPointIDs"></param>
    /// <param name="hashMeshRightPointIDs"></param>
    /// <param name="hashMeshesAroundPoints">ID, 선요소ID를 요소로 가지는 ArrayList</param>
    private static void MeshIDsAroundPoints(Hashtable hashPointXs, Hashtable hashPointYs, Hashtable hashMeshLeftPointIDs, Hashtable hashMeshRightPointIDs, ref Hashtable hashMeshesAroundPoints)
    {
        //구조물에 포함된 선요소들 Pt.No 로 표시해서 저장
        if (hashPointXs.Count == 0 || hashPointYs.Count != hashPointXs.Count)
            return;
        if (hashMeshLeftPointIDs.Count == 0 || hashMeshLeftPointIDs.Count != hashMeshRightPointIDs.Count)
            return;

        foreach (int ID in hashPointXs.Keys)
        {
            ArrayList arrTemp = new ArrayList();
            foreach (int MeshID in hashMeshLeftPointIDs.Keys)
            {
                if ((int)hashMeshLeftPointIDs[MeshID] == ID || (int)hashMeshRightPointIDs[MeshID] == ID)
                {
                    if (!arrTemp.Contains(MeshID))
                        arrTemp.Add(MeshID);
                }
            }
            hashMeshesAroundPoints.Add(ID, arrTemp);
        }
    }
    /*! [End] MaxClosedPoly */

    public static int MakeRoom(Hashtable hashPointXs, Hashtable hashPointYs, 
        Hashtable hashMeshLeftPointIDs, Hashtable hashMeshRightPointIDs,
        out ArrayList arrRooms_P, out ArrayList arrRooms_E)
    {
        arrRooms_P = new ArrayList();
        arrRooms_E = new ArrayList();


        return 0;
    }//* MakeRoom */

    public static int MakeMinRoom(int nP, double[] xP, double[] yP, int nE,int[] LE, int[] RE, 
        out int[] Rooms_P, out int[] Rooms_E)
    {
        // Passes every argument unchanged to Math2D.MakeRoom and returns its result; Rooms_P and
        // Rooms_E are whatever that call assigns.
        return NORBEVIA.MathToolSubMakeRoom.Math2D.MakeRoom(nP, xP, yP, nE, LE, RE, out Rooms_P, out Rooms_E);
    }//* MakeMinRoom */
    
    public static int MakeMaxPoly(int nP, double[] xP, double[] yP, int nE, int[] LE, int[] RE,
        out int[] Rooms_P, out int[] Rooms_E)
    {
        // Passes every argument unchanged to Math2D.MaxPoly and returns its result.
        return NORBEVIA.MathToolSubMakeRoom.Math2D.MaxPoly(nP, xP, yP, nE, LE, RE, out Rooms_P, out Rooms_E);
    }//* MakeMaxPoly */
}//* MathTool */
