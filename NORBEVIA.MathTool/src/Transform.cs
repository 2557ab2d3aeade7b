/*
 * Rotation, axis change and scaling of points, built on 3×3 matrices that the MultiplyArray
 * overloads apply. RotateAboutXAxis, RotateAboutYAxis and RotateAboutZAxis build matrices from
 * angles in degrees, and ChangeAxesMatrix builds one from a ViewDirection. CoordinateSystem
 * multiplies the axis change by a Y rotation and applies the product to every point. The point and
 * vector overloads of MultiplyArray copy x, y and z into an array, multiply, and build a new
 * object from the result.
 */
#region Using directives

using System;

#endregion

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Transform의 요약 설명입니다.
	/// </summary>
	public class Transform
	{

		public Transform()
		{
		}
		public static Point3D[] Scale(Point3D[] pts, double scale, Point3D origine)
		{
			// A null array yields null, and an empty one is returned as the same instance;
			// otherwise each point is scaled into a new array.
			if (pts == null) return null;
			int num = pts.Length;
			if (num == 0) return pts;
			Point3D[] arrPt = new Point3D[num];
			for (int i = 0; i < num; i++)
			{
				arrPt[i] = Scale(pts[i], scale, origine);
			}
			return arrPt;
		}
		public static Point3D[] Scale(Point3D[] pts, double scale)
		{
			return Scale(pts, scale, new Point3D(0, 0, 0));
		}
		public static Point3D Scale(Point3D point, double scale, Point3D origine)
		{
			// The point is shifted so origine sits at zero, scaled, and shifted back: point
			// (3,1,0), origine (1,1,0) and scale 2 give (5,1,0). Bulge is multiplied by the same
			// factor.
			Point3D pt = new Point3D(point - origine);
			pt *= scale;
			pt += origine;
			pt.Bulge *= scale;
			return pt;
		}
		public static Point3D Scale(Point3D point, double scale)
		{
			return Scale(point, scale, new Point3D(0, 0, 0));
		}
		public static Point3D RotateTransXCoordination(double angle, Point3D point)
		{
			return new Point3D(MultiplyArray(RotateAboutXAxis(angle), point));
		}


		/// <summary>
		/// 3-Dim Rotation Trans X Axis Coordination Matrix
		/// </summary>
		public static Point3D[] RotateTransXCoordination(double[] angle, Point3D[] point)
		{
			// Each point uses the angle at the same index, so angle needs at least as many entries
			// as point.
			int num = point.Length;
			Point3D[] transPoint = new Point3D[num];

			for (int i = 0; i < num; i++)
			{
				transPoint[i] = RotateTransXCoordination(angle[i], point[i]);
			}

			return transPoint;
		}
		/// <summary>
		/// 3-Dim Rotation Trans Y Axis Coordination Matrix
		/// </summary>
		public static Point3D RotateTransYCoordination(double angle, Point3D point)
		{
			return new Point3D(MultiplyArray(RotateAboutYAxis(angle), point));
		}
		/// <summary>
		/// 3-Dim Rotation Trans Z Axis Coordination Matrix
		/// </summary>
		public static Point3D RotateTransZCoordination(double angle, Point3D point)
		{
			return new Point3D(MultiplyArray(RotateAboutZAxis(angle), point));
		}
		/// <summary>
		/// point 를 z축에 대해 angle만큼 Rotation한다.
		/// </summary>
		public static Point3D[] RotateTransZCoordination(double angle, Point3D[] point)
		{
			if (point == null)
				return null;

			int num = point.Length;
			Point3D[] transPoint = new Point3D[num];

			for (int i = 0; i < num; i++)
			{
				transPoint[i] = RotateTransZCoordination(angle, point[i]);
			}

			return transPoint;
		}
		/// <summary>
		/// point 를 z축에 대해 angle만큼 Rotation한다.
		/// </summary>
		public static Point3DList RotateTransZCoordination(double angle, Point3DList point)
		{
			if (point == null)
				return null;

			int num = point.Count;
			Point3DList transPoint = new Point3DList();

			for (int i = 0; i < num; i++)
			{
				transPoint.Add(RotateTransZCoordination(angle, point[i]), true);
			}
			return transPoint;
		}

		/// <summary>
		/// Point3DList를 vDir좌표계를 기준으로하는 변환한 Point3DList를 반환한다. 
		/// </summary>
		public static Point3DList CoordinateSystem(Point3DList pts, ViewDirection vDir, double skew)
		{
			// Applying ChangeAxes × RotY to a point first rotates it about Y by skew degrees, then
			// remaps its axes for vDir.
			double[,] trans = MultiplyArray(ChangeAxesMatrix(vDir), RotateAboutYAxis(skew));
			return MultiplyArray(trans, pts);
		}
		public static Point3DList CoordinateSystem(Point3DList pts, ViewDirection vDir)
		{
			return CoordinateSystem(pts, vDir, 0);
		}
		public static Point3D CoordinateSystem(Point3D pt, ViewDirection vDir)
		{
			// The point is wrapped in a one-item list so the list overload does the work with no
			// skew.
			Point3DList points = new Point3DList();
			points.Add(pt);
			points = CoordinateSystem(points, vDir, 0);
			return points[0];
		}
		public static double[,] RotateAboutXAxis(double skew)
		{
			double[,] trans = new double[3, 3];
			// Angles arrive in degrees and are divided by PIinDegrees to give radians. The matrix
			// is a right-handed rotation: 90 degrees maps (0,1,0) to (0,0,1).
			double skewRadian = skew * Math.PI / PIinDegrees;
			double a = Math.Cos(skewRadian);
			double b = Math.Sin(skewRadian);

			trans[0, 0] = 1;
			trans[1, 1] = a;
			trans[1, 2] = -b;
			trans[2, 1] = b;
			trans[2, 2] = a;

			return trans;

		}
		/// <summary>
		/// The divisor that turns degrees into radians in all three rotation builders.
		/// </summary>
		public static readonly double PIinDegrees = 180;
		public static double[,] RotateAboutYAxis(double skew)
		{
			double[,] trans = new double[3, 3];
			// Rotation about Y: 90 degrees maps (1,0,0) to (0,0,-1).
			double skewRadian = skew * Math.PI / PIinDegrees;
			double a = Math.Cos(skewRadian);
			double b = Math.Sin(skewRadian);

			trans[0, 0] = a;
			trans[0, 2] = b;
			trans[1, 1] = 1;
			trans[2, 0] = -b;
			trans[2, 2] = a;

			return trans;
		}
		public static double[,] RotateAboutZAxis(double skew)
		{
			double[,] trans = new double[3, 3];
			// Rotation about Z: 90 degrees maps (1,0,0) to (0,1,0).
			double skewRadian = skew * Math.PI / PIinDegrees;
			double a = Math.Cos(skewRadian);
			double b = Math.Sin(skewRadian);

			trans[0, 0] = a;
			trans[0, 1] = -b;
			trans[1, 0] = b;
			trans[1, 1] = a;
			trans[2, 2] = 1;

			return trans;
		}
		public static double[,] ChangeAxesMatrix(ViewDirection vDir)
		{
			// Each case is a signed permutation of the axes; for PositiveX, (x,y,z) becomes
			// (-z,y,x). A ViewDirection not listed leaves the zero matrix, which sends every point
			// to the origin.
			double[,] trans = new double[3, 3];

			switch (vDir)
			{
				case ViewDirection.PositiveZ:
					trans[0, 0] = 1;
					trans[1, 1] = 1;
					trans[2, 2] = 1;
					break;
				case ViewDirection.PositiveX:
					trans[0, 2] = -1;
					trans[1, 1] = 1;
					trans[2, 0] = 1;
					break;
				case ViewDirection.PositiveY:
					trans[0, 2] = 1;
					trans[1, 0] = 1;
					trans[2, 1] = 1;
					break;
				case ViewDirection.NegativeZ:
					trans[0, 0] = -1;
					trans[1, 1] = 1;
					trans[2, 2] = -1;
					break;

				case ViewDirection.NegativeX:
					trans[0, 2] = 1;
					trans[1, 1] = 1;
					trans[2, 0] = -1;
					break;
				case ViewDirection.NegativeY:
					trans[0, 2] = 1;
					trans[1, 0] = -1;
					trans[2, 1] = -1;
					break;
			}

			return trans;
		}
		// Matrix operator 
		public static double[,] MultiplyArray(double[,] lhs, double[,] rhs)
		{
			// This is a row-by-column product: lhs columns must equal rhs rows, or an exception is
			// thrown. Each entry starts at zero and accumulates over k.
			if (lhs.GetLength(1) != rhs.GetLength(0))
				throw (new Exception("Error in multiplying Arrays,\nthe number of columns of first Array dose not equal to\nthe number of rows of second Array!!"));

			int rowCount = lhs.GetLength(0);
			int colCount = rhs.GetLength(1);
			double[,] product = new double[rowCount, colCount];
			int r = lhs.GetLength(1);

			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < colCount; j++)
				{
					for (int k = 0; k < r; k++)
					{
						product[i, j] += lhs[i, k] * rhs[k, j];
					}
				}
			}
			return product;
		}
		public static Point3DList MultiplyArray(double[,] lhs, Point3DList points)
		{
			int num = points.Count;
			Point3DList transPoints = new Point3DList();
			for (int i = 0; i < num; i++)
			{
				transPoints.Add(MultiplyArray(lhs, points[i]));
			}
			return transPoints;
		}
		public static Point3D[] MultiplyArray(double[,] lhs, Point3D[] points)
		{
			int num = points.Length;
			Point3D[] transPoints = new Point3D[num];
			for (int i = 0; i < num; i++)
			{
				transPoints[i] = MultiplyArray(lhs, points[i]);
			}
			return transPoints;
		}
		public static Point3D MultiplyArray(double[,] lhs, Point3D point)
		{
			// Only x, y and z are used, so lhs needs three columns and at least three rows; other
			// Point3D data such as Bulge is not passed to the new point.
			double[] pt = new double[3];
			pt[0] = point.x;
			pt[1] = point.y;
			pt[2] = point.z;
			double[] transPt = MultiplyArray(lhs, pt);
			return new Point3D(transPt[0], transPt[1], transPt[2]);
		}
		public static Vector MultiplyArray(double[,] lhs, Vector vector)
		{
			double[] pt = new double[3];
			pt[0] = vector.x;
			pt[1] = vector.y;
			pt[2] = vector.z;

			double[] transPt = MultiplyArray(lhs, pt);

			return new Vector(transPt[0], transPt[1], transPt[2]);
		}
		public static double[] MultiplyArray(double[,] lhs, double[] rhs)
		{
			// Matrix-vector product: the result has one entry per lhs row.
			if (lhs.GetLength(1) != rhs.Length)
				throw (new Exception("Error in multiplying Arrays,\nthe number of columns of first Array dose not equal to\nthe number of rows of second Array!!"));

			int rowCount = lhs.GetLength(0);
			double[] product = new double[rowCount];
			int colCount = lhs.GetLength(1);

			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < colCount; j++)
				{
					product[i] += lhs[i, j] * rhs[j];
				}

			}
			return product;
		}
		/// <summary>
		/// The product of vector
		/// </summary>
		public static double MultiplyArray(double[] lhs, double[] rhs)
		{
			// Dot product of two equal-length arrays; a length mismatch throws.
			if (lhs.Length != rhs.Length)
				throw (new Exception("Error in multiplying Arrays,\nthe number of columns of first Array dose not equal to\nthe number of rows of second Array!!"));

			double product = 0;
			for (int i = 0, n = lhs.Length; i < n; i++)
			{
				product += lhs[i] * rhs[i];
			}
			return product;
		}
		public static Point3DList ReversePointList(Point3DList points)
		{
			int num = points.Count;
			// An empty list is returned as the same instance; otherwise a new list holds the
			// points in reverse order.
			if (num == 0) return points;
			Point3DList retPts = new Point3DList();
			for (int i = 0; i < num; i++)
			{
				retPts.Add(points[num - (i + 1)]);
			}

			return retPts;
		}
		/// <summary>
		/// Reverse of the signs of the each elements of an array
		/// The datatype of arg have to be numeric.
		/// </summary>
		public static System.Collections.ArrayList ReverseSign(System.Collections.ArrayList arg)
		{
			// Elements of the five listed numeric types are negated, and any other element is
			// skipped, so the result can be shorter than arg. Negating a short yields an int, so
			// those entries come back boxed as int.
			int num = arg.Count;

			System.Collections.ArrayList retSt = new System.Collections.ArrayList();

			for (int i = 0; i < num; i++)
			{
				if (arg[i] is int)
				{
					retSt.Add(-(int)arg[i]);
				}
				else if (arg[i] is short)
				{
					retSt.Add(-(short)arg[i]);
				}
				else if (arg[i] is float)
				{
					retSt.Add(-(float)arg[i]);
				}
				else if (arg[i] is double)
				{
					retSt.Add(-(double)arg[i]);
				}
				else if (arg[i] is decimal)
				{
					retSt.Add(-(decimal)arg[i]);
				}
			}
			return retSt;
		}


	}
}
