using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Class for 2D geometric opeartions.
	/// </summary>
	public class Geo2DOperations
	{
		public const double tolerance = 0.000001;
		public const double HALF_PI = Math.PI / 2.0;
		public Geo2DOperations()
		{
		}

		#region Check geometrical condition

		/// <summary>
		/// Check two line parallel is 2D. Two vectors are compose of pt1 and pt 2. and than check if two vectors are parallel.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="pt3"></param>
		/// <param name="pt4"></param>
		/// <returns></returns>
		public static bool Check4PointsVector2DDirection(Point2D pt1, Point2D pt2, Point2D pt3, Point2D pt4)
		{
			// A zero-length segment has no direction, and Normalize would turn it into a zero
			// vector that could match another zero vector.
			if (pt1.Equals(pt2, M.EPSILON2) || pt3.Equals(pt4, M.EPSILON2))
				return false;

			Vector2D v12 = new Vector2D(pt1, pt2);
			Vector2D v34 = new Vector2D(pt3, pt4);

			// Only the same direction counts; opposite directions compare unequal. Callers that
			// accept either direction test both orders.
			if (v12.Normalize == v34.Normalize)
				return true;

			return false;
		}

		/// <summary>
		/// Check points are a line.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="pt3"></param>
		/// <returns></returns>
		public static bool Check3PointsMakeALine(Point2D pt1, Point2D pt2, Point2D pt3)
		{
			// If a point coincides with pt1, the three points are treated as collinear.
			if (pt1.Equals(pt2, M.EPSILON2) || pt1.Equals(pt3, M.EPSILON2))
				return true;

			Vector2D v12 = new Vector2D(pt1, pt2);
			Vector2D v13 = new Vector2D(pt1, pt3);
			Vector2D v13_reverse = new Vector2D(-v13.x, -v13.y);
            
			// Collinear means v13 points the same way as v12 or the exact opposite way. For
			// example, (0,0), (1,0), (-2,0) match through v13_reverse.
			if (v12.Normalize == v13.Normalize || v12.Normalize == v13_reverse.Normalize)
				return true;

			return false;
		}

		/// <summary>
		/// Check a point is on a Bound3D.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="linept1"></param>
		/// <param name="linept2"></param>
		/// <returns></returns>
		public static bool CheckAPointExistInALine(Point2D point, Point2D linept1, Point2D linept2)
		{
			// This uses the == operator of Point2D, whose tolerance is set in that type.
			if (linept1 == point || linept2 == point) 
				return true;

			Vector2D vlp = new Vector2D(linept1, point);
			Vector2D vpl = new Vector2D(point, linept2);
			try
			{
				// The point lies between the end points only when linept1 to point and point to
				// linept2 point the same way. A point on the line beyond either end fails this
				// test.
				if (vlp.Normalize == vpl.Normalize) return true;
			}
			catch
			{
				return false;
			}
			return false;
		}
 
		#endregion 

		#region Methods to calculate

		/// <summary>
		/// Method to calculate crossing point between a Bound3D 1 and 2.
		/// The return value is Point2D that ptToMove moved on Bound3D 2.
		/// If two Line2Ds are paralel, the return value is the same to ptToMove.
		/// </summary>
		/// <param name="fixedpt"></param>
		/// <param name="ptToMove"></param>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static Point2D SetPointToCrossingPoint(Point2D fixedpt, Point2D ptToMove, Point2D pt1, Point2D pt2)
		{

			// When both lines are vertical the crossing is undefined, so the moving point comes
			// back unchanged.
			if (System.Math.Abs(ptToMove.x - fixedpt.x) <= tolerance && 
				System.Math.Abs(pt2.x - pt1.x) <= tolerance) 
				return new Point2D(ptToMove);

			// Parallel lines in either orientation never cross, so the moving point comes back
			// unchanged.
			if (Check4PointsVector2DDirection(fixedpt, ptToMove, pt1, pt2) ||
				Check4PointsVector2DDirection(fixedpt, ptToMove, pt2, pt1)) 
				return new Point2D(ptToMove);

			double slope, slope2;
			slope = CalcSlope(fixedpt, ptToMove);
			slope2 = CalcSlope(pt1, pt2);

			double x = ptToMove.x, y = ptToMove.y;

			// CalcSlope returns 1e+16 for a vertical line, so a slope of at least 1e+6 is treated
			// as vertical. The crossing then lies at the x of that line.
			if (System.Math.Abs(slope) >= 1e+6)
			{   
				x = ptToMove.x;
				y = slope2 * (x - pt1.x) + pt1.y;
			}
			else if (System.Math.Abs(slope2) >= 1e+6)
			{
				// Here the second line is near vertical, so the x is taken from pt2.
				x = pt2.x;
				y = slope * (x - fixedpt.x) + fixedpt.y;
			}
			else
			{
				// This solves slope*(x-fx)+fy = slope2*(x-p1x)+p1y for x. The parallel case was
				// excluded above, so slope - slope2 is not zero.
				x = (pt1.y - fixedpt.y - (slope2 * pt1.x - slope * fixedpt.x)) / (slope - slope2);
				y = slope2 * (x - pt1.x) + pt1.y;
			}

			return new Point2D(x, y);
		}

		/// <summary>
		/// Calculate slope on xy plane with two points.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		public static double CalcSlope(Point2D pt1, Point2D pt2)
		{
			if ((pt2.x - pt1.x) == 0) return 1e+16;
			return (pt2.y - pt1.y) / (pt2.x - pt1.x);
		}

		/// <summary>
		/// Calculate a point that is moved by distance and angle on cartesian coordination
		/// angle is insensitive about scale
		/// </summary>
		/// <param name="point"></param>
		/// <param name="dist"></param>
		/// <param name="angle"> radian </param>
		/// <returns></returns>
		public static Point2D MovePointInXYPlane(Point2D point, double dist, double angle)
		{
			double movex = dist * Math.Cos(angle);
			double movey = dist * Math.Sin(angle);

			return new Point2D(point.x + movex, point.y + movey);
		}

		/// <summary>
		/// Calculate an offseted shape from given shape.
		/// </summary>
		/// <param name="points"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public static Point2DList OffsetShape(Point2DList points, double offset)
		{
          
			int nPtCount = points.Count;

			if (nPtCount < 3) 
				return points;
			bool IsJustALine = true;

			for (int i = 0; i < nPtCount - 2; i++)
				IsJustALine = IsJustALine && Check3PointsMakeALine(points[i], points[i + 1], points[i + 2]);

			if (IsJustALine)
				return points;

			// Each edge is pushed away from or toward the average of the vertices, so the result
			// relies on that centre being inside the shape.
			Point2D icenter = GetCenterPoint(points);

			Point2DList lpts = new Point2DList();
			// The last point is added first and the first point last. This wraps the ring so that
			// edges on both sides of every vertex exist. For n points the list has n+2 entries.
			lpts.Add(points[nPtCount - 1], true);

			for (int i = 0; i < nPtCount; i++){
				lpts.Add(points[i], true);
			}
			lpts.Add(points[0], true);
                     
			int ilistcount = lpts.Count;

			Point2DList lplines = new Point2DList();
			for (int i = 0; i < ilistcount - 1; i++)
			{
				double dist = DistanceToLineInXYPlane(icenter, lpts[i], lpts[i + 1]);			
				// With the centre at distance d from the edge, a ratio of (d+offset):offset places
				// the point at centre + (vertex - centre)*(d+offset)/d. For example, d=10 and
				// offset=2 scale the vertex by 1.2 from the centre.
				lplines.Add(GetDivisionPoint(icenter, lpts[i], dist + offset, offset), true);
				lplines.Add(GetDivisionPoint(icenter, lpts[i+1], dist + offset, offset), true); 
			}               
                                    
           Point2DList ret = new Point2DList();

			// The n+1 shifted edges give n crossings of adjacent edges. Each crossing becomes one
			// vertex of the result, starting at points[0].
			for (int i=0; i<ilistcount - 2; i++){
				ret.Add(SetPointToCrossingPoint(lplines[2 * i], lplines[(2 * i) + 1], lplines[(2 * i) + 2], lplines[ (2 * i) + 3]));
			}

			return ret;
		}

		/// <summary>
		/// center point of Point2D list.
		/// </summary>
		/// <param name="points"></param>
		/// <returns></returns>
		public static Point2D GetCenterPoint(Point2DList points)
		{
			int nCount = points.Count;

			Point2D ipt = new Point2D(0.0, 0.0);
			// An empty list gives (0,0) rather than dividing by zero.
			if (nCount == 0) return ipt;

			for (int i = 0; i < nCount; i++){
				ipt += points[i];
			}

			ipt /= (double)nCount;
			return ipt;
		}                

		/// <summary>
		/// Distance from a point to a Bound3D on xy plane.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="linept1"></param>
		/// <param name="linept2"></param>
		/// <returns></returns>
		public static double DistanceToLineInXYPlane(Point2D point, Point2D linept1, Point2D linept2)
		{            
			double slope = CalcSlope(linept1, linept2);
			return System.Math.Abs(slope * point.x - point.y - (slope * linept1.x - linept1.y)) / System.Math.Sqrt(System.Math.Pow(slope, 2.0) + 1);
		}

		/// <summary>
		/// Get Point2D that divide two points by given ratio( m : n)
		/// Get a Point2D by interpolation. (m*pt2 + n*pt1)/(m+n)
		/// This means the same amount of m is multiplied at 2 and the same amount of n is multiplied at pt1.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="m"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static Point2D GetDivisionPoint(Point2D pt1, Point2D pt2, double m, double n)
		{
			return new Point2D(
				GetDivisionPointOnALine(pt1.x, pt2.x, m, n),
				GetDivisionPointOnALine(pt1.y, pt2.y, m, n));
		}
		/// <summary>
		/// Get Point2D that divide two points by given ratio( m : n) 
		/// Get a Point2D by interpolation.(m*pt2 + n*pt1)/(m+n)
		/// This means the same amount of m is multiplied at 2 and the same amount of n is multiplied at pt1.
		/// </summary>
		/// <param name="val1"></param>
		/// <param name="val2"></param>
		/// <param name="m"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static double GetDivisionPointOnALine(double val1, double val2, double m, double n)
		{
			// When m equals n the formula would divide by zero, so a large value is returned in
			// its place.
			if (m == n) return System.Math.Abs(val1 + val2) / 2.0 * m * 1e+10;
			// When m and n have different signs the point lies between the inputs; with the same
			// sign it lies outside. For example, val1=0, val2=10, m=12, n=2 gives 12.
			return (val2 * m - val1 * n) / (m - n);
		}
                
		/// <summary>
		/// Get distance of two points.
		/// </summary>
		/// <param name="pt1">Input 1</param>
		/// <param name="pt2">Input 2</param>
		/// <returns></returns>
		public static double Distance(Point2D pt1, Point2D pt2)
		{
			Vector2D v = new Vector2D(pt1, pt2);
			return v.AbsoluteValue;
		}
               
		/// <summary>
		/// Get angle between two Vector2Ds.
		/// </summary>
		/// <param name="vector1"></param>
		/// <param name="vector2"></param>
		/// <returns></returns>
		public static double GetAngle(Vector2D vector1, Vector2D vector2)
		{
			Point2D pt1 = new Point2D(vector1.x, vector1.y);
			Point2D pt2 = new Point2D(vector2.x, vector2.y);
			double angle = 0;

			// If either vector has zero length, the result stays 0.
			if(GMU2D.VAngle2D(pt1, pt2, ref angle))
			{
				if(!GMU2D.IsZero(angle))
				{
					double x1y2 = pt1.x * pt2.y;
					double x2y1 = pt1.y * pt2.x;
					double result = x1y2 - x2y1;
					// A negative cross product means the turn from vector1 to vector2 is
					// clockwise, which gives a signed angle from -PI to PI.
					if (result < 0.0) angle *= -1;
				}
			}
			return angle;
		}

		/// <summary>
		/// Get rotated point by radian. 
		/// X is rotated to Y.
		/// </summary>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static Point2D Rotate(double X, double Y, double radian)
		{
			Point2D pt = new Point2D();
			// This is a standard counter-clockwise rotation about the origin.
			pt.x =  X * System.Math.Cos(radian) - Y * System.Math.Sin(radian);
			pt.y =  Y * System.Math.Cos(radian) + X * System.Math.Sin(radian);
			return pt;
		}
          
		/// <summary>
		/// Get rotated point by radian. 
		/// X is rotated to Y.
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static Point2D Rotate(Point2D pt, double radian)
		{
			Point2D _pt = new Point2D();
			_pt.x =  pt.x * System.Math.Cos(radian) - pt.y * System.Math.Sin(radian);
			_pt.y =  pt.y * System.Math.Cos(radian) + pt.x * System.Math.Sin(radian);
			return _pt;
		}

		/// <summary>
		/// Get rotated point by radian. 
		/// X is rotated to Y.
		/// </summary>
		/// <param name="cenPt"></param>
		/// <param name="pt"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static Point2D Rotate(Point2D cenPt, Point2D pt, double radian)
		{
			Point2D _pt = new Point2D(pt.x - cenPt.x, pt.y - cenPt.y);
			Point2D rpt = Rotate(_pt, radian);
			Point2D tpt = new Point2D(cenPt.x + rpt.x, cenPt.y + rpt.y);
			return tpt;
		}
		
        
		/// <summary>
		/// Method remained only for backward compatibility.
		/// </summary>
		/// <param name="cen"></param>
		/// <param name="pnt"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static object Rotate(object cen, object pnt, double radian)
		{
			// Both arguments must be double arrays with at least two items. Anything else throws
			// on the cast or the index.
			double[] dcen  = (double[]) cen;
			double[] dpoint = (double[]) pnt;
			Point2D pCen = new Point2D(dcen[0], dcen[1]);
			Point2D pPoint = new Point2D(dpoint[0], dpoint[1]);
			Point2D pTemp = new Point2D(pPoint.x - pCen.x, pPoint.y - pCen.y);	         
			Point2D pRotPoint = Rotate(pTemp, radian);
			Point2D pFinPoint = new Point2D(pCen.x + pRotPoint.x, pCen.y + pRotPoint.y);
			double[] dFinPoint = new double[2];
			dFinPoint[0] = pFinPoint.x ;
			dFinPoint[1] = pFinPoint.y ;
			return dFinPoint;
		}

		/// <summary>
		/// Get rotated point by radian. 
		/// X is rotated to Y.
		/// </summary>
		/// <param name="ptList"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static Point2DList Rotate(Point2DList ptList, double radian)
		{
			Point2DList retlist = new Point2DList();
			for(int i=0; i<ptList.Count; i++)
			{
				Point2D pt = ptList[i];
				Point2D _pt = new Point2D();
				_pt.x =  pt.x * System.Math.Cos(radian) - pt.y * System.Math.Sin(radian);
				_pt.y =  pt.y * System.Math.Cos(radian) + pt.x * System.Math.Sin(radian);
				retlist.Add(_pt);
			}
			return retlist;
		}              
           
		/// <summary>
		/// Get rotated point by radian. 
		/// X is rotated to Y.
		/// </summary>
		/// <param name="vector"></param>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static Point2D Rotate(Vector2D vector, double radian)
		{
			Point2D pt = vector.ToPoint2D; 
			return Rotate(pt, radian);
		}

		/// <summary>
		/// This rotates by the angle of unitVector2D, whose cosine and sine are its x and y. It
		/// also scales by that vector's length unless the vector has length 1.
		/// </summary>
		public static Vector2D Rotate(Vector2D vector, Vector2D unitVector2D)
		{
			Vector2D rotationVectoar = new Vector2D();
			rotationVectoar.x = vector.x * unitVector2D.x - vector.y * unitVector2D.y; 
			rotationVectoar.y = vector.x * unitVector2D.y + vector.y * unitVector2D.x; 
			return rotationVectoar;
		}       

		/// <summary>
		/// Get the intersection points of a line through pt1 and pt2 and a circle.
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
		public static bool GetLineCircleIntersection(Point2D pt1, Point2D pt2, Point2D center, double radius, out double x1, out double x2, out double y1, out  double y2)
		{
			// This local value hides the class constant and is used only for the vertical-line
			// test.
			double tolerance = 0.001;

			double dist = DistanceToLineInXYPlane(center, pt1, pt2);
			// A line that misses the circle returns false with all outputs set to zero.
			if(radius < dist)
			{
				x1 = 0;
				x2 = 0;
				y1 = 0;
				y2 = 0;
				return false;
			}

			if(System.Math.Abs(pt1.x-pt2.x)<tolerance)
			{
				// For a near-vertical line x is taken from pt1, and y = cy ± sqrt(r^2 - (x-cx)^2).
				y1 = center.y + System.Math.Sqrt(radius*radius-(pt1.x-center.x)*(pt1.x-center.x));
				y2 = center.y - System.Math.Sqrt(radius*radius-(pt1.x-center.x)*(pt1.x-center.x));
				x1 = pt1.x;
				x2 = pt1.x;
			}
			else
			{
				double slope = CalcSlope(pt1,pt2);
				double d = pt1.y - slope*pt1.x;
				double a = 1+slope*slope;
				// This uses the half-b form of the quadratic (a x^2 + 2b x + c = 0), so the roots
				// are (-b ± sqrt(b^2 - ac))/a.
				double b = slope*d-slope*center.y - center.x;
				double c = center.x*center.x + (d-center.y)*(d-center.y) - radius*radius;

				x1 = (-b+System.Math.Sqrt(b*b-a*c))/a;
				x2 = (-b-System.Math.Sqrt(b*b-a*c))/a;

				y1 = slope * x1 + d;
				y2 = slope * x2 + d;
			}    

   
			// A tangent line gives two outputs set to the same single point.
			if(System.Math.Abs(radius-dist) < Geo2DOperations.tolerance)
			{
				x2 = x1;
				y2 = y1;
			}
      
			return true;
		}      
       

		#endregion     

		#region Methods to get or calculate center point of a circle.
		/// <summary>
		/// Check points are on a circle.
		/// </summary>
		/// <param name="centerPoint"></param>
		/// <param name="pts"></param>
		/// <returns></returns>
		public static bool CheckPointsAreOnACircle(Point2D centerPoint, Point2DList pts)
		{
			int n=pts.Count;
			// An empty list throws here. The loop also compares pts[0] with itself.
			double dist1=Distance(centerPoint, pts[0]);
			for(int i=0;i<n;i++)
			{
				if(System.Math.Abs(dist1-Distance(centerPoint, pts[i]))>tolerance)
					return false;
			}
			return true;
		}

		public static Point2D GetCircleCenterPoint(Point2D[] arg) 
		{
			// Any count other than 3 gives (0,0) instead of throwing.
			if (arg.Length != 3) return new Point2D(0.0, 0.0);
			return GetCircleCenterPoint(arg[0], arg[1], arg[2]);
		}

		public static Point2D GetCircleCenterPoint(Point2DList arg) 
		{
			if (arg.Count != 3) return new Point2D(0.0, 0.0);
			return GetCircleCenterPoint(arg[0], arg[1], arg[2]);
		}
		/// <summary>
		/// Get Circle center point of three points.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="pt3"></param>
		/// <returns></returns>
		public static Point2D GetCircleCenterPoint(Point2D pt1, Point2D pt2, Point2D pt3) 
		{    
			// Collinear or coincident points throw.
			if(Check3PointsMakeALine(pt1, pt2, pt3)) throw new Exception("The points are not on a circle!\n" + "The points must be able to compose a triangle if they are on a circle.");
        
			Vector2D v12 = new Vector2D(pt1, pt2);
			Vector2D v23 = new Vector2D(pt2, pt3);

			// The vectors are turned 90 degrees so that each perpendicular bisector can run from
			// its chord midpoint. The centre is where the two bisectors cross.
			v12 = new Vector2D(v12.y , -v12.x);
			v23 = new Vector2D(v23.y , -v23.x);
        
			Point2D cen12 = (pt1 + pt2)/2.0;
			Point2D cen23 = (pt2 + pt3)/2.0; 
       
			Point2D cenv12 = cen12 + v12.ToPoint2D;
			Point2D cenv23 = cen23 + v23.ToPoint2D;
             
			return SetPointToCrossingPoint(cen12, cenv12, cen23, cenv23);

		}
		#endregion

		#region Methods to scale up or down a shape.

		/// <summary>
		/// Method to scale up shape in circle.
		/// If a shape is not a circle, returns null
		/// </summary>
		/// <param name="arg"></param>
		/// <param name="scale"></param>
		/// <returns></returns>
		public static Point2D[] ScaleUpCircle(Point2D[] arg, double scale) 
		{
			return ScaleUpCircle(arg, scale, false);
		}

		/// <summary>
		/// Method to scale up shape in circle.
		/// If a shape is not a circle, returns null
		/// </summary>
		/// <param name="arg"></param>
		/// <param name="scale"></param>
		/// <param name="checkCircle"></param>
		/// <returns></returns>
		public static Point2D[] ScaleUpCircle(Point2D[] arg, double scale, bool checkCircle) 
		{
			// Any count other than 3 gives null.
			if (arg.Length != 3) return null;
			return ScaleUpCircle(arg[0], arg[1], arg[2], scale, checkCircle);
		}

		/// <summary>
		/// Method to scale up shape in circle.
		/// If a shape is not a circle, returns null
		/// </summary>
		/// <param name="center"></param>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="scale"></param>
		/// <param name="checkCircle"></param>
		/// <returns></returns>
		public static Point2D[] ScaleUpCircle(Point2D center, Point2D pt1, Point2D pt2, double scale, bool checkCircle) 
		{
			// When checkCircle is false, collinear points are still scaled.
			if (checkCircle && Check3PointsMakeALine(center, pt1, pt2)) return null;

			Vector2D v1 = new Vector2D(center, pt1);
			Vector2D v2 = new Vector2D(center, pt2);
			v1 = v1 * scale;
			v2 = v2 * scale;
			Point2D[] ret = new Point2D[3];
			ret[0] = center.Clone();
			// The scaling is about the centre. For example, center (0,0), pt1 (1,0) and a scale of
			// 2 give (2,0).
			ret[1] = (center.ToVector + v1).ToPoint2D;
			ret[2] = (center.ToVector + v2).ToPoint2D;
			return ret;
		}	
		#endregion

		#region Methods to get Point2D in arc

		/// <summary>
		/// Get a center point that is on a arc. The distance specifies the length of middle point - dist - centerpoint.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="dist"></param>
		/// <returns></returns>
		public static Point2D GetCenterPointInArcByDistance(Point2D pt1, Point2D pt2, double dist)
		{
			// A distance near zero would put the point on the chord itself, so it throws.
			if(System.Math.Abs(dist) <= tolerance) throw new Exception("The points are not on a arc!\n" + "The points must be able to compose a triangle if they are on a arc.");

			// Coincident end points have no chord direction, so pt1 comes back.
			if(pt1.Equals(pt2, M.EPSILON2)) return pt1;

			Vector2D v = new Vector2D(pt1, pt2).Normalize;
			Point2D cen = (pt1 + pt2)/2.0;

			// A positive dist lies to the left of the direction from pt1 to pt2, and a negative
			// dist lies to the right.
			Point2D point = cen + (v.RotateL90 * dist).ToPoint2D;
			return point;
		}

		/// <summary>
		/// Get a center point that is on a arc. The angle specifies angle size that centerpoint has between pt1 and pt2.
		/// </summary>
		/// <param name="pt1">Input 1</param>
		/// <param name="pt2">Input 2</param>
		/// <param name="angle">Angle in Degree</param>
		/// <returns></returns>
		public static Point2D GetCenterPointInArcByAngle(Point2D pt1, Point2D pt2, double angle)
		{
			double pi = System.Math.PI;
			// This is half the chord length times tan(angle). For example, a chord of 10 and 45
			// degrees give an offset of 5.
			double dist = pt1.GetDistance(pt2)/2*System.Math.Tan(angle*pi/180);
			return GetCenterPointInArcByDistance(pt1, pt2,dist );
		}

		/// <summary>
		/// Returns a point vertical to between pt1 and pt2 which has a given distance. The returned point is also on 
		/// the bisector line of pt1 and pt2, which has the left side distance to the Bound3D that is constructed by pt1 and pt2.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="Distance"></param>
		/// <param name="bLeft"></param>
		/// <returns></returns>
		public static Point2D GetVerticalPoint(Point2D pt1, Point2D pt2, double Distance, bool bLeft)
		{
			if(pt1.Equals(pt2, M.EPSILON2)) return pt1;
			// get vector from pt1 to pt2
			Vector2D v = new Vector2D(pt1, pt2);
			// normalize vector
			Vector2D v1 = v.Normalize;
			// rotate vector by 90 degrees to the given side
			Vector2D v2 = Vector2D.Rotate90(v1, bLeft);
			// multiply scalar value by given distance
			Vector2D v3 = v2 * Distance;
			// move pt1 toward v3 distance.
			Point2D res_pt = pt1 + v3.ToPoint2D;
			return res_pt;
		}
		#endregion
   
		/// <summary>
		/// Get angle by three points.
		/// </summary>
		/// <param name="A"></param>
		/// <param name="B"></param>
		/// <param name="C"></param>
		/// <returns></returns>
		public static double GetAngleBy3Points(Point2D A, Point2D B, Point2D C)
		{   
			// A - B - c  ==> (a2 + b2 - c2) / 2ab

			double nDistBC = Distance(B, C);
			double nDistAC = Distance(A, C);
			double nDistAB = Distance(A, B);
 
			// This is the law of cosines at A. If A coincides with B or with C the divisor is
			// zero.
			double nCosine = (nDistAC * nDistAC + nDistAB*nDistAB - nDistBC*nDistBC) / (2 * nDistAC * nDistAB);
			double nRadian = UserDefineMath.Acos(nCosine);
			return nRadian;
		}

		/// <summary>
		/// Points are taken in pairs as segments, and each segment is cut to the part inside the
		/// boundary. The pairs run from last to first so that removing a pair does not shift the
		/// pairs still to be handled. A trailing odd point is left unchanged.
		/// </summary>
		public static Point2DList GetBoundedPoints(Point2DList arg, Point2DList boundary)
		{
			Point2DList points = arg.Clone();
			if (boundary == null) return points;
			if (boundary.Count == 0) return points;

			int _eletot = points.Count / 2;

			for (int i = _eletot; i > 0 ; i--)
			{
				int nthLine = (i - 1) * 2;

				bool save1 = Geo2D.IsWithin2DByAngle(boundary, points[nthLine]) ;
				bool save2 = Geo2D.IsWithin2DByAngle(boundary, points[nthLine + 1]);

				Point2D[] checkResult = new Point2D[2];
				checkResult = GetCheckPoint(boundary, points[nthLine], points[nthLine + 1], save1, save2);

				// Segments with no inside part, or with both ends equal, are removed.
				if (checkResult != null && checkResult[0] != checkResult[1]){
					points[nthLine] = checkResult[0].Clone();
					points[nthLine + 1] = checkResult[1].Clone();
				}else{
					points.RemoveAt(nthLine + 1);
					points.RemoveAt(nthLine);
				}
			}

			return points;
		}
       
		/// <summary>
		/// Returns the part of the segment that lies inside the polygon, given which end points are
		/// inside. With both ends outside, it returns the first span between neighbouring crossings,
		/// ordered from firstPoint, whose midpoint lies inside, or null.
		/// </summary>
		public static Point2D[] GetCheckPoint(Point2DList polygon, Point2D firstPoint, Point2D secondPoint, bool includeFirstPt, bool includeSecondPt)
		{                                         
			bool _bool = true;
			Point2D[] ret = new Point2D[2]; 
			Point2D oPoint = new Point2D();


			if (!includeFirstPt) 
			{
				if (!includeSecondPt) 
				{
					ret = Geo2D.GetCheckPoint(polygon, firstPoint, secondPoint, false, false);
				}
				else if (includeSecondPt == _bool) 
				{
					if (Geo2D.IsIntersect2D(polygon, firstPoint, secondPoint, ref oPoint)) 
					{
						ret[0] = oPoint;
						ret[1] = secondPoint;
					}
				}
			}
			else if (includeFirstPt == _bool) 
			{
				if (!includeSecondPt) 
				{
					if (Geo2D.IsIntersect2D(polygon, firstPoint, secondPoint, ref oPoint)) 
					{
						ret[0] = firstPoint;
						ret[1] = oPoint;
					}
				}
				else if (includeSecondPt == _bool) 
				{
					ret[0] = firstPoint;
					ret[1] = secondPoint;
				}
			}
			else
			{
				ret[0] = firstPoint;
				ret[1] = secondPoint;
			}

			return ret;                                      
		}

		public static Point2D[] GetCheckPoint2(Point2DList polygon, Point2D firstPoint, Point2D secondPoint, bool includeFirstPt, bool includeSecondPt)
		{                                         
			bool _bool = true;
			Point2D[] ret = new Point2D[2]; 
			Point2D oPoint = new Point2D();

			if (!includeFirstPt) 
			{
				if (!includeSecondPt) 
				{
					if (Geo2D.IsIntersect2D(polygon, firstPoint, secondPoint, ref ret)) 
					{
						ret = null ;
					}
					else
					{
						ret = null ;
					}
				}
				else if (includeSecondPt == _bool) 
				{
					if (Geo2D.IsIntersect2D(polygon, firstPoint, secondPoint, ref oPoint)) 
					{
						ret = null ;
					}
				}
			}
			else if (includeFirstPt == _bool) 
			{
				if (!includeSecondPt) 
				{
					if (Geo2D.IsIntersect2D(polygon, firstPoint, secondPoint, ref oPoint)) 
					{
						ret = null ;
					}
				}
				else if (includeSecondPt == _bool) 
				{
					ret[0] = firstPoint;
					ret[1] = secondPoint;
				}
			}
			else
			{
				ret[0] = firstPoint;
				ret[1] = secondPoint;
			}

			return ret;

		}
	}
}
