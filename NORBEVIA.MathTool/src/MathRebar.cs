/*
 * Geometry helpers for bent bars: they find corner angles, place points at a ratio between a start
 * and an end outline, and replace sharp polyline corners with arc points of given radii. Points
 * from GetInsideBreakingPoint go to GetPointsWithArc, which moves them into the plane of the first
 * three points. For each rounded corner it calls IntersectPointsOf3PointsWithCircle for the
 * tangent points and centre, then GetArcPointsInPlane to sample the arc, and finally maps the
 * result back to global coordinates. The public static minDiv is shared by every caller and sets
 * the least number of arc steps.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// MathRebar의 요약 설명입니다.
	/// </summary>
	public class MathRebar
	{
		/// <summary>
		/// 세 점의 각도(radian, 0~PI) 
		/// </summary>
		public static double AngleOf3Points(Point3D pt1, Point3D pt2, Point3D pt3)
		{
			// The law of cosines on the three side lengths gives the interior angle at pt2.
			// UserDefineMath.Acos turns a rounding result just outside -1..1 into 0 or PI instead
			// of NaN.
			double len12 = MathRebar.Distance(pt1, pt2);
			double len23 = MathRebar.Distance(pt2, pt3);
			double len31 = MathRebar.Distance(pt3, pt1);

			return UserDefineMath.Acos((len12 * len12 + len23 * len23 - len31 * len31) / (2 * len12 * len23));
		}
		/// <summary>
		/// 세 점을 지나는 직각을 R 원의 접선의 교점
		/// </summary>
		public static ArcIntersect IntersectPointsOf3PointsWithCircle(Point3D pt1, Point3D pt2, Point3D pt3, double R)
		{
			ArcIntersect result = new ArcIntersect();
			result = new ArcIntersect();

			// A radius below 0.001 in magnitude means no fillet: only the full segment lengths are
			// set, and Pnt1, Pnt2 and Cent are left as a new ArcIntersect has them.
			const double smallValue = 0.001;
			if (System.Math.Abs(R) < smallValue)
			{
				result.Len1 = MathRebar.Distance(pt1, pt2);
				result.Len2 = MathRebar.Distance(pt2, pt3);
				return result;
			}
			double ang = AngleOf3Points(pt1, pt2, pt3);
			// a is the tangent length from the corner pt2 to where a circle of radius R touches
			// each leg, R / tan(half angle). Example: pt1=(10,0,0), pt2=(0,0,0), pt3=(0,10,0) and
			// R=1 give a right angle and a=1.
			double a = R / System.Math.Tan(ang / 2);
			double len12 = MathRebar.Distance(pt1, pt2);
			double len23 = MathRebar.Distance(pt2, pt3);

			double ma = a;
			double mb = len12 - a;
			// Weights a and len12-a put Pnt1 on pt1-pt2 at distance a from pt2, so Len1 is len12 -
			// a; in the example Pnt1=(1,0,0) and Len1=9.
			result.Pnt1 = new Point3D((ma * pt1.x + mb * pt2.x) / (ma + mb),
				(ma * pt1.y + mb * pt2.y) / (ma + mb),
				(ma * pt1.z + mb * pt2.z) / (ma + mb));

			result.Len1 = Distance(pt1, result.Pnt1);

			ma = a;
			mb = len23 - a;
			// The same construction on the pt3 side puts Pnt2 a from pt2 toward pt3, here (0,1,0)
			// with Len2=9.
			result.Pnt2 = new Point3D((ma * pt3.x + mb * pt2.x) / (ma + mb),
				(ma * pt3.y + mb * pt2.y) / (ma + mb),
				(ma * pt3.z + mb * pt2.z) / (ma + mb));
			result.Len2 = MathRebar.Distance(pt3, result.Pnt2);

			Point3D midPt = new Point3D((result.Pnt1.x + result.Pnt2.x) / 2,
				(result.Pnt1.y + result.Pnt2.y) / 2, (result.Pnt1.z + result.Pnt2.z) / 2);
			// ma becomes the corner-to-centre distance sqrt(a²+R²), a is reused as the half chord
			// between the tangent points, and mb is the centre-to-chord distance. The centre lies
			// on the line from pt2 through midPt.
			ma = System.Math.Sqrt(a * a + R * R);
			a = Distance(result.Pnt1, midPt);
			mb = System.Math.Sqrt(R * R - a * a);

			if (R > 0)
			{
				// External division of midPt and pt2 in the ratio ma:mb puts the centre past the
				// chord. Example: midPt=(0.5,0.5,0), ma≈1.414 and mb≈0.707 give Cent=(1,1,0).
				result.Cent = new Point3D((ma * midPt.x - mb * pt2.x) / (ma - mb),
					(ma * midPt.y - mb * pt2.y) / (ma - mb),
					(ma * midPt.z - mb * pt2.z) / (ma - mb));
			}
			else
			{
				// For a negative radius the centre is set to the corner point itself.
				result.Cent = pt2;
			}
			return result;
		}
		/// <summary>
		/// L 의 길이에 대응하는 spt 의 내프분점 좌표(ept 쪽이 본체), 특이점 bulge는 spt의 것을 따름
		/// </summary>
		public static Point3D GetInsideBreakingPoint(Point3D spt, Point3D ept, double m, double L)
		{
			// The result is spt + (m/L)(ept - spt), carrying spt's Bulge. With m=2 and L=10 it
			// lies 20% of the way from spt to ept; an m outside 0..L lands beyond the segment.
			double n = L - m;
			// A length of 1E-6 or less returns spt itself rather than dividing by a near-zero L.
			if (L > 1E-6)
			{
				return new Point3D((m * ept.x + n * spt.x) / (m + n),
					(m * ept.y + n * spt.y) / (m + n),
					(m * ept.z + n * spt.z) / (m + n), spt.Bulge);
			}
			else
			{
				return spt;
			}
		}
		/// <summary>
		/// L 의 길이에 대응하는 spts 의 내프분점 좌표(epts 쪽이 본체), 특이점 bulge는 spt의 것을 따름
		/// </summary>
		public static Point3D[] GetInsideBreakingPoint(Point3D[] spts, Point3D[] epts, double m, double L)
		{
			// Points are paired by index, so both arrays need the same nonzero length; every pair
			// is divided with the same m and L.
			if (spts.Length != epts.Length)
				throw (new Exception("The number of points of spts and epts must be equal!"));
			if (spts.Length == 0)
				throw (new Exception("The number of points must be greater or equal 0!"));

			int num = spts.Length;
			Point3D[] pts = new Point3D[num];

			for (int i = 0; i < num; i++)
			{
				pts[i] = GetInsideBreakingPoint(spts[i], epts[i], m, L);
			}
			return pts;
		}

		public static double	minAngle = 0.17453292519943295;
		/// <summary>
		/// Lower bound on the step count GetArcPointsInPlane uses for any arc; because it is public
		/// static, a change affects all callers.
		/// </summary>
		public static int	minDiv = 5;

		/// <summary>
		/// L 의 길이에 대응하는 spts 의 내프분점 좌표(epts 쪽이 본체), 특이점 bulge는 spt의 것을 따름
		/// </summary>
		public static Point3DList GetInsideBreakingPoint(Point3D[] spts, Point3D[] epts, double m, double L, double[] radius)
		{
			return GetInsideBreakingPoint(spts, epts, m, L, radius, 0);
		}

		/// <summary>
		/// L 의 길이에 대해, 프분비 및 각도분할에 대응하는 시작,끝,구붓한점
		/// </summary>
		public static Point3DList GetInsideBreakingPoint(Point3D[] spts, Point3D[] epts, double m, double L, double[] radius, double maxAngle)
		{
			if (spts.Length != epts.Length)
				throw (new Exception("The number of points of spts and epts must be equal!"));
			if (spts.Length == 0)
				throw (new Exception("The number of points must be greater or equal 0!"));

			int num = spts.Length;
			Point3DList pts = new Point3DList();

			for (int i = 0; i < num; i++)
			{
				// Each pair gives one point of the new polyline, whose corners GetPointsWithArc
				// then rounds with one radius per interior point.
				pts.Add(GetInsideBreakingPoint(spts[i], epts[i], m, L));
			}
			return GetPointsWithArc(pts, radius, maxAngle);
		}

		/// <summary>
		/// barPoint 의 꺽임 반경, 분할 angle 지정
		/// </summary>
		public static Point3DList GetPointsWithArc(Point3D[] barPoints, double[] radius, double maxAngle)
		{
			// The array is copied into a Point3DList so the list overload does the rounding; an
			// empty array throws.
			if (barPoints.Length == 0)
				throw (new Exception("The number of points must be greater or equal 0!"));

			int num = barPoints.Length;
			Point3DList pts = new Point3DList();

			for (int i = 0; i < num; i++)
			{
				pts.Add(barPoints[i]);
			}
			return GetPointsWithArc(pts, radius, maxAngle);
		}

		/// <summary>
		/// 철근의 꺾임 곡선부 포인트 생성 
		/// </summary>
		public static Point3DList GetPointsWithArc(Point3DList points, double[] radius, double maxAngle)
		{
			int radiusCount = radius.Length;
			int pointCount = points.Count;

			// Fewer than three points have no corner, and radius must hold exactly one entry per
			// interior point (pointCount - 2); otherwise the points come back unchanged.
			if (pointCount <= 2) return points;

			if (radiusCount != pointCount - 2)
				return points;

			Plane3D pln = new Plane3D(points[0], points[1], points[2]);
			Point3DList projPts = pln.GetProjectedPoint(points);
			// Corners are handled from the last interior point backward. Each arc replaces the
			// corner at index pointCount-(i+2) with several points, so working from the end keeps
			// the indices of the earlier corners valid.
			for (int i = 0; i < radiusCount; i++)
			{
				// A radius of zero or less leaves that corner sharp.
				if (radius[radiusCount - (i + 1)] > 0)
				{
					// Once a later corner is rounded, the third point here is that arc's first
					// tangent point, which lies on the same leg, so the corner angle is unchanged.
					ArcIntersect ai = IntersectPointsOf3PointsWithCircle(projPts[pointCount - (i + 3)],
						projPts[pointCount - (i + 2)], projPts[pointCount - (i + 1)], radius[radiusCount - (i + 1)]);
					Point3DList retPts = GetArcPointsInPlane(ai, maxAngle);
					int arcPointCount = retPts.Count;
					// The corner is removed, then arc points are inserted at that index from last
					// to first, which leaves them in their own order.
					if (arcPointCount != 0)
						projPts.RemoveAt(pointCount - (i + 2));
					for (int j = 0; j < arcPointCount; j++)
					{
						projPts.Insert(pointCount - (i + 2), retPts[arcPointCount - (j + 1)]);
					}
				}
			}

			projPts = pln.GetCoordInGlobal(projPts);
			return projPts.RealOutline;
		}
		public static Point3DList GetArcPointsInPlane(ArcIntersect arc, double divAngle)
		{
			Vector defaultVector = new Vector(1, 0, 0);
			Vector v1 = new Vector(arc.Cent, arc.Pnt1).Normalize;
			Vector v2 = new Vector(arc.Cent, arc.Pnt2).Normalize;
			Plane3D pln = null;
			// Parallel or opposite directions do not span a plane, so the Y axis serves as the
			// second direction, or the XY plane is used when they lie along Y.
			if (v1 == v2 || v1 == -v2)
			{
				if (v1 == Vector.PosYAxis || v1 == Vector.NegYAxis)
				{
					pln = Plane3D.XYPlane(arc.Cent);
				}
				else
				{
					pln = new Plane3D(arc.Cent, v1, Vector.PosYAxis);
				}
			}
			else
			{
				pln = new Plane3D(arc.Cent, v1, v2);
			}

			v1 = new Vector(pln.GetCoord(arc.Cent), pln.GetCoord(arc.Pnt1));
			v2 = new Vector(pln.GetCoord(arc.Cent), pln.GetCoord(arc.Pnt2));

			// Signed angles of both ends from the local X axis give the sweep angle2 - angle1,
			// whose sign sets the turning direction; equal angles count as a full turn of 2 PI.
			double angle1 = MathRebar.GetAngle(defaultVector, v1);
			double angle2 = MathRebar.GetAngle(defaultVector, v2);
			double restAngle;
			if (Constants.Equals(angle1, angle2))
			{
				restAngle = 2 * Math.PI;
			}
			else
			{
				restAngle = angle2 - angle1;
			}
			double angPerDiv = M.RAD(divAngle);
			 
			// The step count is |sweep / step| truncated plus one, never below minDiv. Example: a
			// sweep of 1.5708 with a step of 0.3 gives 5 + 1 = 6 steps of 0.2618.
			int num = System.Math.Max((int)System.Math.Abs(restAngle / angPerDiv) + 1, minDiv);
			double angDel = restAngle / num;

			double r = v1.AbsoluteValue;
			Point3D c = pln.GetCoord(arc.Cent);

			Point3DList pts = new Point3DList();
			// Points start at Pnt1 and then take num equal steps on radius |v1|, so the last one
			// sits at angle2.
			pts.Add(arc.Pnt1, true);
			for (int i = 0; i < num; i++)
			{
				double tempAng = angle1 + angDel * (i + 1);
				double x = c.x + r * Math.Cos(tempAng);
				double y = c.y + r * Math.Sin(tempAng);
				pts.Add(pln.GetCoordInGlobal(new Point3D(x, y, 0)), true);
			}
			return pts;
		}



		/// <summary>
		/// pntOnArc 를 center 중심으로 -ang1 부터 ang2 까지 divideNum(정수) 분할해서 나누어진 Point3D의 리스트를 출력  
		/// </summary>
		public static Point3DList GetDevidedArcPoints(Point3D center, Point3D pntOnArc, double ang1, double ang2, int divideNum)
		{
			// The start is pntOnArc turned about Z through center by -|ang1| degrees; divideNum
			// equal steps then cover |ang1| + |ang2|, giving divideNum + 1 points. Example:
			// ang1=30, ang2=60 and divideNum=3 give -30, 0, 30 and 60 degrees.
			Point3D pntStart = pntOnArc.Clone();
			Point3D bPt = pntStart.RotateTransformByZaxis(center, -System.Math.Abs(ang1) * Math.PI / 180);

			double devAng = (System.Math.Abs(ang1) + System.Math.Abs(ang2)) / divideNum * Math.PI / 180;
			Point3DList pts = new Point3DList();
			for (int i = 0; i <= divideNum; i++)
			{
				Point3D pt = bPt.Clone().RotateTransformByZaxis(center, devAng * i);
				pts.Add( pt);
			}
			return pts;
		}

		public static double Distance(Point3D pt1, Point3D pt2)
		{
			Vector vec = new Vector(pt1, pt2);
			return vec.AbsoluteValue;
		}

		/// <summary>
		/// 두 벡터가 이루는 사잇각 (0 ~ 2PI)
		/// </summary>
		public static double GetAngle(Vector vector1, Vector vector2)
		{
			Point3D pt1 = new Point3D(vector1.x, vector1.y, vector1.z);
			Point3D pt2 = new Point3D(vector2.x, vector2.y, vector2.z);
			double a = 0.0;
			// On success, a nonzero angle is negated when the cross product's Z component is
			// negative, so a clockwise turn seen from +Z comes out negative; on failure 0 is
			// returned.
			if (GMU.VAngle3D(pt1, pt2, ref a))
			{
				if (!GMU.IsZero(a))
				{
					double v = pt1.x * pt2.y - pt1.y * pt2.x;
					if (v < 0.0) a = -a;
				}
			}
			return a;
		}
		/// <summary>
		/// array를 뒤집는다
		/// </summary>
		public static Point3D[] ReverseArray(Point3D[] o)
		{
			int num = o.Length;
			Point3D[] res = new Point3D[num];
			for (int i = 0; i < num; i++)
			{
				res[i] = o[num - (i + 1)];
			}
			return res;
		}
		/// <summary>
		/// Array 를 뒤집는다.
		/// </summary>
		public static double[] ReverseArray(double[] o)
		{
			int num = o.Length;
			double[] res = new double[num];
			for (int i = 0; i < num; i++)
			{
				res[i] = o[num - (i + 1)];
			}
			return res;
		}
		/// <summary>
		/// 해당 포인트 리스트의 각 포인트 사이에 들어가는 새로운 포인트 리스트를 출렭함, /
		/// closed = true : 처음과 끝에 두개의 포인트 추가함, closed = false : 중간에만 포인트 추가함.
		/// </summary>
		public static Point3DList ExpandPointList(Point3DList pts, bool close)
		{
			Point3DList retPts = new Point3DList();
			// Each consecutive pair is passed to Add as two entries, so A, B, C becomes A, B, B,
			// C; with close, Last and First follow and close the loop.
			for (int i = 0, n = pts.Count; i < n - 1; i++)
			{
				retPts.Add(pts[i], true);
				retPts.Add(pts[i + 1], true);
			}
			if (close)
			{
				retPts.Add(pts.Last, true);
				retPts.Add(pts.First, true);
			}
			return retPts;
		}
		public static Point3DList ExpandPointList(Point3DList pts)
		{
			return ExpandPointList(pts, false);
		}
	}
}
