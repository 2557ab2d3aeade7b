/*
 * Holds a 3D vector as a value type with arithmetic, rotation, normalization and binary
 * persistence. Comparisons use a per-component tolerance instead of exact equality. Operators
 * cover + and - for addition and subtraction, * for dot product or scaling, ^ for cross product
 * and ~ for length. Instances are built from components, copied from another vector or taken as
 * the difference of two Point3D values.
 */
using System;
using System.IO;

namespace NORBEVIA.MathLib
{
	public struct Vector
	{
        /// <summary>
        /// Per-component tolerance used by Equals(object) and by the near-zero length check in
        /// Normalize.
        /// </summary>
        public const double tolerance = 1.0e-6;

		private double xValue;
		public double x
		{
            get { return this.xValue;}
            set { this.xValue = value;}
		}
		private double yValue;
        public double y
        {
            get { return this.yValue; }
            set { this.yValue = value; }
		}
		private double zValue;
        public double z
        {
            get { return this.zValue; }
            set { this.zValue = value; }
        }

        /// <summary>
        /// Turns in the XY plane only and keeps z.
        /// </summary>
        public Vector RotateL90
        {
            get { return Vector.Rotate90(this, true); }
        }

        public Vector RotateR90
        {
            get { return Vector.Rotate90(this, false); }
        }

        public Point3D ToPoint3D
        {
            get { return new Point3D(this.x, this.y, this.z); }
        }

        public Vector2D ToVector2D
        {
            get { return new Vector2D(this.x, this.y); }
        }

		public Vector(double xval, double yval, double zval)
		{
            this.xValue = xval;
            this.yValue = yval;
            this.zValue = zval;
		}
		public Vector(Vector pt)
		{
            this.xValue = pt.x;
            this.yValue = pt.y;
            this.zValue = pt.z;
		}

		/// <summary>
		/// Points from pt1 to pt2: (1,1,0) to (4,5,0) gives (3,4,0).
		/// </summary>
		public Vector(Point3D pt1, Point3D pt2)
		{
		    this.xValue = pt2.x - pt1.x;
		    this.yValue = pt2.y - pt1.y;
		    this.zValue = pt2.z - pt1.z;
		}

		/// <summary>
		/// Changes this instance in place and returns a copy of it. Called on a copy, such as a
		/// property result, it changes only that copy.
		/// </summary>
		public Vector ChageValue(double xval, double yval, double zval)
		{
		    this.xValue = xval;
		    this.yValue = yval;
		    this.zValue = zval;
			return this;
		}

		public Vector Clone()
		{
			return new Vector(this.xValue, this.yValue, this.zValue);
		}

		public double AbsoluteValue
		{
            get
            {
                return Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
            }
		}

		public static Vector PosXAxis
		{
			get
			{
				return new Vector(1.0, 0.0, 0.0);
			}
		}

		public static Vector PosYAxis
		{
			get
			{
				return new Vector(0.0, 1.0, 0.0);
			}
		}
		public static Vector PosZAxis
		{
			get
			{
				return new Vector(0.0, 0.0, 1.0);
			}
		}
		public static Vector NegXAxis
		{
			get
			{
				return new Vector(-1.0, 0.0, 0.0);
			}
		}

		public static Vector NegYAxis
		{
			get
			{
				return new Vector(0.0, -1.0, 0.0);
			}
		}
		public static Vector NegZAxis
		{
			get
			{
				return new Vector(0.0, 0.0, -1.0);
			}
		}

		/// <summary>
		/// Lengths below tolerance throw. Lengths between tolerance and 1 are scaled by 1000000 and
		/// normalized again, repeating while still below 1. For example, (0.3,0.4,0) of length 0.5
		/// becomes (300000,400000,0) of length 500000 and returns (0.6,0.8,0).
		/// </summary>
		public Vector Normalize
		{
			get
			{
			    double length = this.AbsoluteValue;

				if (Math.Abs(length) < tolerance)
					throw new Exception("Cannot normalize Zero vector!");

				if (Math.Abs(length) < 1.0)
				{
					double origin = 1000000.0;
					return (this * origin).Normalize;
				}

			    return new Vector(x/length, y/length, z/length);
			}
		}

		public Point3D ConvertToPoint3D()
		{
			return new Point3D(this.x, this.y, this.z);
		}

		/// <summary>
		/// Right-handed cross product: PosXAxis.VectorProduct(PosYAxis) gives (0,0,1).
		/// </summary>
		public Vector VectorProduct(Vector b)
		{
		    double resultX = this.y * b.z - this.z * b.y;
		    double resultY = this.z * b.x - this.x * b.z;
		    double resultZ = this.x * b.y - this.y * b.x;
		    return new Vector(resultX, resultY, resultZ);
		}

		public Vector Move(Vector b)
		{
		    double resultX = this.x + b.x;
		    double resultY = this.y + b.y;
		    double resultZ = this.z + b.z;
		    return new Vector(resultX, resultY, resultZ);
		}


        /// <summary>
        /// Left maps (x,y) to (-y,x) and right maps it to (y,-x), with z unchanged. So (1,0,0)
        /// becomes (0,1,0) to the left and (0,-1,0) to the right.
        /// </summary>
        static public Vector Rotate90(Vector v, bool bLeft)
        {
            if (bLeft)
            {
                return new Vector(-v.y, v.x, v.z);
            }
            else
            {
                return new Vector(v.y, -v.x, v.z);
            }
        }


		// operator overloading for Vector.
		public static Vector operator +(Vector pt1, Vector pt2)
		{
		    double resultX = pt1.x + pt2.x;
		    double resultY = pt1.y + pt2.y;
		    double resultZ = pt1.z + pt2.z;
		    return new Vector(resultX, resultY, resultZ);
		}

		public static Vector operator -(Vector pt1, Vector pt2)
		{
		    double resultX = pt1.x - pt2.x;
		    double resultY = pt1.y - pt2.y;
		    double resultZ = pt1.z - pt2.z;
		    return new Vector(resultX, resultY, resultZ);
		}

		public static Vector operator -(Vector pt)
		{
		    double resultX = -pt.x;
		    double resultY = -pt.y;
		    double resultZ = -pt.z;
		    return new Vector(resultX, resultY, resultZ);
		}

		/// <summary>
		/// Dot product, which is 0 for perpendicular vectors.
		/// </summary>
		public static double operator *(Vector pt1, Vector pt2)
		{
			return pt1.x * pt2.x + pt1.y * pt2.y + pt1.z * pt2.z;
		}

		public static Vector operator *(Vector pt1, double scale)
		{
		    double resultX = pt1.x * scale;
		    double resultY = pt1.y * scale;
		    double resultZ = pt1.z * scale;
            return new Vector(resultX, resultY, resultZ);
		}

		public static Vector operator *(double scale, Vector pt1)
		{
			return pt1*scale;
		}

		public static Vector operator ^(Vector pt1, Vector pt2)
		{
		    return pt1.VectorProduct(pt2);
		}

		public static double operator ~(Vector pt)
		{
			return Math.Sqrt(pt.x*pt.x+pt.y*pt.y+pt.z*pt.z);
		}

		public static bool operator ==(Vector pt1, Vector pt2)
		{
			return pt1.Equals(pt2);
		}

		public static bool operator !=(Vector pt1, Vector pt2)
		{
			return !pt1.Equals(pt2);
		}
		
		// overriding default method 
		public override bool Equals(object o)
		{
			if (o == null)
				return false;
		    // o must be a boxed Vector or the cast throws. Components within 1e-6 count as equal,
		    // so (0,0,0) equals (5e-7,0,0).
		    Vector pt = (Vector) o;
		    return Math.Abs(pt.x - x) < tolerance && Math.Abs(((Vector) o).y - y) < tolerance && Math.Abs(((Vector) o).z - z) < tolerance;
		}

        /// <summary>
        /// Same test with a caller-given tolerance, which hides the constant of the same name.
        /// </summary>
        public bool Equals(object o, double tolerance)
		{
			if (o == null)
				return false;
		    Vector pt = (Vector) o;
		    return Math.Abs(pt.x - x) < tolerance && Math.Abs(((Vector) o).y - y) < tolerance && Math.Abs(((Vector) o).z - z) < tolerance;
		}

		public override int GetHashCode()
		{
			// The hash is taken from the text produced by ToString.
			return this.ToString().GetHashCode();
		}

		public override string ToString()
		{
			return "(" + this.x.ToString() + "," + this.y.ToString() + "," + this.z.ToString() + ")";
		}

		/// <summary>
		/// Writes three doubles in the order x, y, z, 24 bytes in all; Read consumes them in the
		/// same order.
		/// </summary>
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.xValue);
			myBinaryWriter.Write(this.yValue);
			myBinaryWriter.Write(this.zValue);
		}

		public static Vector Read(BinaryReader myBinaryRead)
		{
			Vector v = new Vector();
		
			v.xValue = myBinaryRead.ReadDouble();
			v.yValue = myBinaryRead.ReadDouble();
			v.zValue = myBinaryRead.ReadDouble();
		
			return v;
		}

    }
}
