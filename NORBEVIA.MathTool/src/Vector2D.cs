/*
 * Represents a 2D vector as a mutable struct with arithmetic operators, tolerance-based equality
 * and rotations. Angles come in two forms: radians, and unit vectors (cos, sin) that RotateL and
 * RotateR apply as a complex product. GetVector turns a radian into that form. Equality compares
 * components within M.EPSILON1, and ==, != and the hash code follow it.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Two dimensional vector.
	/// </summary>
	public struct Vector2D
	{
		#region member variables
		private double xValue;
		private double yValue;
		#endregion

		public double x
		{
			get{return xValue;}
			set{xValue=value;}
		}

		public double y
		{
			get{return yValue;}
			set{yValue=value;}
		}

		#region constructors
		public Vector2D(double xval, double yval)
		{
			xValue=xval;
			yValue=yval;
		}

		/// <summary>
		/// Vector from pt1 to pt2.
		/// </summary>
		public Vector2D(Point2D pt1, Point2D pt2)
		{
			xValue=pt2.x - pt1.x;
			yValue=pt2.y - pt1.y;
		}

		public Vector2D(Vector2D pt) : this(pt.x, pt.y)
		{
		}
		#endregion

		public void SetValue(double xvalue, double yvalue)
		{
			xValue=xvalue;
			yValue=yvalue;
		}

		public double AbsoluteValue
		{
			get{return System.Math.Sqrt(x*x + y*y);}
		}

		/// <summary>
		/// Unit vector. A zero length vector gives a zero vector.
		/// </summary>
		public Vector2D Normalize
		{
			get
			{
				double len=AbsoluteValue;
				// Below a length of M.EPSILON1 it returns (0, 0) instead of dividing, so two
				// degenerate vectors compare equal when normalized.
				if(System.Math.Abs(len) < M.EPSILON1)
					return new Vector2D(0.0, 0.0);
				return new Vector2D(x/len, y/len);
			}
		}

		public bool IsNull(double epsilon)
		{
			return System.Math.Abs(x) < epsilon && System.Math.Abs(y) < epsilon;
		}

		public Point2D ToPoint2D
		{
			get{return new Point2D(x, y);}
		}

		public Vector ToVector
		{
			get{return new Vector(x, y, 0.0);}
		}

		public Vector2D RotateL90
		{
			get{return new Vector2D(-y, x);}
		}

		public Vector2D RotateR90
		{
			get{return new Vector2D(y, -x);}
		}

		public static Vector2D PosXAxis
		{
			get{return new Vector2D(1.0, 0.0);}
		}

		public static Vector2D PosYAxis
		{
			get{return new Vector2D(0.0, 1.0);}
		}

		public static Vector2D NegXAxis
		{
			get{return new Vector2D(-1.0, 0.0);}
		}

		public static Vector2D NegYAxis
		{
			get{return new Vector2D(0.0, -1.0);}
		}

		/// <summary>
		/// Angle of the vector from the x axis in radian. The result range is 0 ~ 2PI.
		/// </summary>
		/// <returns></returns>
		public double GetAngle()
		{
			// Near-zero components take the axis cases, so Atan never sees y/x with x zero.
			// Otherwise the -PI/2..PI/2 range of Atan is shifted by quadrant: (1, -1) gives -PI/4
			// + 2PI = 7PI/4, and (-1, -1) gives PI/4 + PI = 5PI/4.
			if(GMU2D.IsZero(AbsoluteValue)) return 0.0;

			if(GMU2D.IsZero(y))
			{
				if(x > 0.0) return 0.0;
				return System.Math.PI;
			}

			if(GMU2D.IsZero(x))
			{
				if(y > 0.0) return System.Math.PI / 2.0;
				return 1.5 * System.Math.PI;
			}

			if(x > 0.0)
			{
				if(y > 0.0) return System.Math.Atan(y/x);
				return System.Math.Atan(y/x) + 2.0 * System.Math.PI;
			}
			return System.Math.Atan(y/x) + System.Math.PI;
		}

		public static Vector2D Rotate90(Vector2D v, bool bLeft)
		{
			// Left turns counter-clockwise, so (1, 0) becomes (0, 1); otherwise it becomes (0,
			// -1).
			if(bLeft) return new Vector2D(-v.y, v.x);
			return new Vector2D(v.y, -v.x);
		}

		public Vector2D MirrorHorz
		{
			get{return new Vector2D(-x, y);}
		}

		public Vector2D MirrorVert
		{
			get{return new Vector2D(x, -y);}
		}

		public double VectorProduct(Vector2D v)
		{
			// This is the z part of the 3D cross product. It is positive when v lies
			// counter-clockwise from this vector, within PI.
			return x*v.y - y*v.x;
		}

		/// <summary>
		/// Rotate counter clockwise by the angle given as a unit vector.
		/// </summary>
		public Vector2D RotateL(Vector2D ang)
		{
			// Complex product with ang: (1, 0) rotated by GetVector(PI/2) = (0, 1) gives (0, 1).
			// The length is scaled by the length of ang, so ang must be unit length to keep the
			// length.
			return new Vector2D(x*ang.x - y*ang.y, x*ang.y + y*ang.x);
		}

		public Vector2D RotateL(double rad)
		{
			return RotateL(GetVector(rad));
		}

		/// <summary>
		/// Rotate clockwise by the angle given as a unit vector.
		/// </summary>
		public Vector2D RotateR(Vector2D ang)
		{
			// Product with the conjugate of ang, which turns by minus its angle.
			return new Vector2D(x*ang.x + y*ang.y, x*(-ang.y) + y*ang.x);
		}

		public Vector2D RotateR(double rad)
		{
			return RotateR(GetVector(rad));
		}

		public Vector2D GetMirror(Line2D mrLine)
		{
			// includeAng carries this vector's angle minus the line direction's angle. Turning the
			// direction back by it gives twice the direction's angle minus this vector's angle,
			// which is the reflection across the line. With a unit-length direction the result
			// keeps this vector's length.
			Vector2D includeAng = mrLine.GetDir.GetIncludeAng(this, true);
			return mrLine.GetDir.RotateR(includeAng);
		}

		public static Vector2D GetVector(double rad)
		{
			return new Vector2D(System.Math.Cos(rad), System.Math.Sin(rad));
		}

		public Vector2D GetIncludeAng(Vector2D vec, bool ccw)
		{
			// ccw gives vec's angle minus this one's; otherwise it gives this one's minus vec's.
			// Lengths multiply, so only unit inputs give a unit result.
			if(ccw) return vec.RotateR(this);
			return RotateR(vec);
		}

		/// <summary>
		/// Radian in range 0 ~ 2PI.
		/// </summary>
		public double GetRad2PI
		{
			get
			{
				if(IsNull(M.EPSILON1)) return 0.0;
				// Acos gives 0..PI from the x share, and negative y mirrors it: (0, -2) gives
				// acos(0) = PI/2, so the result is 3PI/2.
				double rad=System.Math.Acos(x / AbsoluteValue);
				if(!(y >= 0.0)) return 2.0 * System.Math.PI - rad;
				return rad;
			}
		}

		/// <summary>
		/// Radian in range -PI ~ PI.
		/// </summary>
		public double GetRadSignPI
		{
			get
			{
				if(IsNull(M.EPSILON1)) return 0.0;
				double rad=System.Math.Acos(x / AbsoluteValue);
				// Same Acos, negated for negative y: (0, -2) gives -PI/2.
				if(!(y >= 0.0)) return -rad;
				return rad;
			}
		}

		public double GetRadian
		{
			get
			{
				if(IsNull(M.EPSILON1)) return 0.0;
				double rad=System.Math.Acos(x / AbsoluteValue);
				if(!(y >= 0.0)) return -rad;
				return rad;
			}
		}

		public override bool Equals(object o)
		{
			if(o == null) return false;
			// The cast throws for an object that is not a Vector2D.
			Vector2D v=(Vector2D)o;
			if(System.Math.Abs(v.x - x) < M.EPSILON1)
			{
				if(System.Math.Abs(((Vector2D)o).y - y) < M.EPSILON1)
					return true;
			}
			return false;
		}

		public bool Equals(object o, double tolerance)
		{
			if(o == null) return false;
			Vector2D v=(Vector2D)o;
			if(Constants.EqualWithinTolerance(v.x, x, tolerance))
			{
				if(Constants.EqualWithinTolerance(((Vector2D)o).y, y, tolerance))
					return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The struct does not override ToString, so this hashes the type name and every vector
			// hashes alike; tolerance-equal vectors therefore share a hash.
			return this.ToString().GetHashCode();
		}

		public static bool operator == (Vector2D pt1, Vector2D pt2)
		{
			return pt1.Equals((object)pt2);
		}

		public static bool operator != (Vector2D pt1, Vector2D pt2)
		{
			return !pt1.Equals((object)pt2);
		}

		public static Vector2D operator + (Vector2D pt1, Vector2D pt2)
		{
			return new Vector2D(pt1.x + pt2.x, pt1.y + pt2.y);
		}

		public static Vector2D operator - (Vector2D pt)
		{
			return new Vector2D(-pt.x, -pt.y);
		}

		public static Vector2D operator * (Vector2D pt1, double scale)
		{
			return new Vector2D(pt1.x * scale, pt1.y * scale);
		}

		public static Vector2D operator * (double scale, Vector2D pt1)
		{
			return pt1 * scale;
		}

		public static Vector2D operator / (Vector2D pt1, double scale)
		{
			return new Vector2D(pt1.x / scale, pt1.y / scale);
		}

		/// <summary>
		/// Scalar product.
		/// </summary>
		public static double operator * (Vector2D pt1, Vector2D pt2)
		{
			return pt1.x * pt2.x + pt1.y * pt2.y;
		}

		/// <summary>
		/// Vector product.
		/// </summary>
		public static double operator ^ (Vector2D pt1, Vector2D pt2)
		{
			return pt1.VectorProduct(pt2);
		}

		/// <summary>
		/// Length of the vector.
		/// </summary>
		public static double operator ~ (Vector2D pt)
		{
			return System.Math.Sqrt(pt.x * pt.x + pt.y * pt.y);
		}
	}
}
