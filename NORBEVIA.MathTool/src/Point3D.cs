using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Point : Point structure with x, y, z value
	/// </summary>
	public struct Point3D
	{
		/// <summary>
		/// Shared absolute tolerance for Equals and for the zero check in division; a difference
		/// below 1e-6 on every axis counts as equal.
		/// </summary>
		public const double tolerance = 0.000001;

		double xValue;
		double yValue;
		double zValue;
		/// <summary>
		/// Bulge rides along with the coordinates: arithmetic operators, Offset, Moved and the
		/// rotations copy it from the left or source point, while ChangeValue and OffsetMe leave it
		/// untouched.
		/// </summary>
		double bulge;

		/// <summary>
		/// x : Value of x
		/// </summary>
		public double x { get {return xValue;} set {xValue=value;} }

		/// <summary>
		/// y : Value of y
		/// </summary>
		public double y { get {return yValue;} set {yValue=value;} }

		/// <summary>
		/// z : Value of z
		/// </summary>
		public double z { get {return zValue;} set {zValue=value;} }

        public double Bulge { get { return bulge; } set { bulge = value; } }

		/// <summary>
		/// Indicates whether this instance has a arc
		/// </summary>
		public bool IsArc { get { return ! NORBEVIA.MathLib.Constants.Equals(Bulge, 0.0); } }

		/// <summary>
		/// Contructs a point with the specified x, y and z values.
		/// </summary>
		/// <param name="xval">The x-coordinate of the new point</param>
		/// <param name="yval">The y-coordinate of the new point</param>
		/// <param name="zval">The z-coordinate of the new point</param>
		public Point3D( double xval, double yval, double zval, double bulge )
		{
			// Every field must be assigned before the struct constructor returns, so the other
			// constructors chain here.
			this.xValue = xval;
			this.yValue = yval;
			this.zValue = zval;
			this.bulge = bulge;
		}

		/// <summary>
		/// Contructs a point with the specified x, y and z values.
		/// </summary>
		/// <param name="xval">The x-coordinate of the new point</param>
		/// <param name="yval">The y-coordinate of the new point</param>
		/// <param name="zval">The z-coordinate of the new point</param>
		public Point3D( double xval, double yval, double zval )
            : this(xval, yval, zval, 0)
		{}

		/// <summary>
		/// Constructs a point with the same x, y, z values as a specified point.
		/// </summary>
		/// <param name="pt">The point that is used to provide x, y, z values</param>
		public Point3D( Point3D pt )
            : this( pt.x, pt.y, pt.z, pt.Bulge )
		{}

        /// <summary>
        /// Converts the specified CPoint2 to a CPoint3D by using 0.0 for z-coord
        /// </summary>
        /// <param name="pt">The point that is used to provide x, y values</param>
        public Point3D(Point2D pt)
            : this(pt.x, pt.y, 0.0)
        { }



		#region Methods

        /// <summary>
        /// Returns whether or not this instance is valid.
        /// </summary>
        /// <returns>true if the point is valid</returns>
        public bool IsValid()
        {
            // Only NaN makes a point invalid; infinite coordinates still pass.
            return !double.IsNaN(x) && !double.IsNaN(y) && !double.IsNaN(z);
        }

		/// <summary>
		/// Clone this point.
		/// </summary>
		/// <returns>A new duplicated CPoint3D</returns>
		public Point3D Clone()
		{
			// Point3D is a struct, so the copy constructor yields an independent value including
			// the bulge.
			return new Point3D(this);
		}

		/// <summary>
		/// Change values of x, y, z.
		/// </summary>
		/// <param name="xvalue">x value</param>
		/// <param name="yvalue">y value</param>
		/// <param name="zvalue">z value</param>
		/// <returns>A changed CPoint3D</returns>
		public Point3D ChangeValue(double xvalue, double yvalue, double zvalue)
		{
			// These mutators change the instance and return a copy of it; when called on a
			// temporary or a readonly field the change is lost, so callers should keep the
			// returned value.
			xValue = xvalue;
			yValue = yvalue;
			zValue = zvalue;
			return this;
		}

		/// <summary>
		/// Change value of x
		/// </summary>
		/// <param name="xvalue">x value</param>
		/// <returns>A changed CPoint3D</returns>
		public Point3D ChangeXValue(double xvalue)
		{
			xValue = xvalue;
			return this;
		}

		/// <summary>
		/// Change value of y
		/// </summary>
		/// <param name="yvalue">y value</param>
		/// <returns>A changed CPoint3D</returns>
		public Point3D ChangeYValue(double yvalue)
		{
			yValue = yvalue;
			return this;
		}

		/// <summary>
		/// Change value of z
		/// </summary>
		/// <param name="zvalue">z value</param>
		/// <returns>A changed CPoint3D</returns>
		public Point3D ChangeZValue(double zvalue)
		{
			zValue = zvalue;
			return this;
		}

		/// <summary>
		/// Translate this point.  Offset x, y, z with xdist, ydist, zdist.
		/// </summary>
		/// <param name="xdist">dist in x</param>
		/// <param name="ydist">dist in y</param>
		/// <param name="zdist">dist in z</param>
		/// <returns>An translated CPoint3D</returns>
		public Point3D Offset(double xdist, double ydist, double zdist)
		{
			return new Point3D(xValue + xdist, yValue + ydist, zValue + zdist, Bulge);
		}

		/// <summary>
		/// Translate this point.  Offset x coord with xdist.
		/// </summary>
		/// <param name="xdist">dist in x</param>
		/// <returns>An translated CPoint3D</returns>
		public Point3D OffsetX(double xdist)
		{
			return new Point3D(xValue + xdist, yValue, zValue, Bulge);
		}

		/// <summary>
		/// Translate this point.  Offset y coord with yvalue.
		/// </summary>
		/// <param name="ydist">dist in y</param>
		/// <returns>An translated CPoint3D</returns>
		public Point3D OffsetY(double ydist)
		{
			return new Point3D(xValue, yValue + ydist, zValue, Bulge);
		}

		/// <summary>
		/// Translate this point.  Offset z coord with zvalue.
		/// </summary>
		/// <param name="zdist">dist in z</param>
		/// <returns>An translated CPoint3D</returns>
		public Point3D OffsetZ(double zdist)
		{
			return new Point3D(xValue, yValue, zValue + zdist, Bulge);
		}

		/// <summary>
		/// Translate this point.  Offset x, y, z with xvalue, yvalue, zvalue.
		/// </summary>
		/// <param name="xdist">dist in x</param>
		/// <param name="ydist">dist in y</param>
		/// <param name="zdist">dist in z</param>
		/// <returns>A changed CPoint3D</returns>
		public Point3D OffsetMe(double xdist, double ydist, double zdist)
		{

			// Unlike Offset, this mutates the point in place, then returns a copy of the updated
			// value.
			xValue = xValue + xdist;
			yValue = yValue + ydist;
			zValue = zValue + zdist;

			return this;
		}

		/// <summary>
		/// Translate this point.  Offset x, y, z coord with the values of vector.
		/// </summary>
		/// <param name="vector">vector</param>
		/// <param name="dist">dist in x, y, z plane</param>
		/// <returns>An moved CPoint3D</returns>
		public Point3D Moved(Vector vector, double dist)
		{
			// The vector is scaled by dist as given; dist is a true distance only if the vector
			// has unit length.
			return new Point3D(xValue + vector.x*dist, yValue + vector.y*dist, zValue + vector.z*dist, Bulge);
		}

		/// <summary>
		/// Calculate the distance between two 3DPoints.
		/// </summary>
		/// <param name="Pt">Point</param>
		/// <returns>A distance between two points.</returns>
		public double GetDistance(Point3D Pt)
		{
			// Example: (0,0,0) to (3,4,0) gives Sqrt(9 + 16 + 0) = 5.
			return System.Math.Sqrt(	Math.Pow(this.x-Pt.x,2) 
				+ Math.Pow(this.y-Pt.y,2) + Math.Pow(this.z-Pt.z,2));
		}

		/// <summary>
		/// Get the 2D point on a plane
		/// </summary>
		/// <param name="plane">The plane on which to get 2D coord.</param>
		/// <returns>2D point on the plane</returns>
		public Point2D GetPoint2D(Plane3D plane)
		{
			// The plane defines the local axes; only the first two local coordinates survive the
			// projection.
			return plane.GetCoord(this).ToPoint2D;
		}

		/// <summary>
		/// Sets the bulge of the given point
		/// </summary>
		/// <param name="bulge">The bulge</param>
		/// <returns>itself</returns>
		public Point3D SetBulge(double bulge)
		{
			Bulge = bulge;
			return this;
		}

        ///<summary>
        ///Trancformation
        /// </summary>
        public void FlipTransForm(FlipTransformType flipType)
        {
            // Any other flip type falls through and leaves the point unchanged.
            switch (flipType)
            {
                case FlipTransformType.FlipHorizontal:
                    // Mirrors about the y axis only; z and bulge are not changed.
                    this.ChangeValue((-1)*x, y, z);
                    break;

                case FlipTransformType.FlipVertical:
                    this.ChangeValue(x, (-1)*y, z);
                    break;
            }
        }


        /// <summary>
        /// 스케일 조정
        /// </summary>
        /// <param name="scaleX">X축의 스케일</param>
        /// <param name="scaleY">Y축의 스케일</param>
        /// <param name="scaleZ">Z축의 스케일</param>
        public void ScaleTransform(double scaleX, double scaleY, double scaleZ)
        {
            // Zero and negative factors are rejected, so this scale can never mirror or collapse a
            // point; use FlipTransForm for mirroring.
            if (scaleX > 0 && scaleY > 0 && scaleZ > 0)
            {
                //위치 수정
                xValue *= scaleX;
                // Scaling is about the origin, not about any other reference point.
                yValue *= scaleY;
                zValue *= scaleZ;
            }
            else throw new Exception("Scale value must be positive.");
        }

        /// <summary>
        /// 위치조정
        /// </summary>
        /// <param name="scale">스케일</param>
        /// <returns>수정된 CPoint3D</returns>
        public Point3D ScaleTransform(double scale)
        {
            // Same positivity rule as the three-factor overload; example: (1,2,3) scaled by 2
            // becomes (2,4,6).
            if (scale > 0)
            {
                //위치 수정
                xValue *= scale;
                yValue *= scale;
                zValue *= scale;
            }
            else throw new Exception("Scale value must be positive.");
            // The point is mutated in place and the updated copy is returned.
            return this;
        }

        /// <summary>
        /// 회전변환 : X축으로
        /// </summary>
        /// <param name="origin">중심점</param>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByXaxis(Point3D origin, double radian)
        {
            // Works on a copy, so the receiver is never modified; the rotated point is only in the
            // return value.
            Point3D clonedPt = Clone();
            // Moving the pivot to the origin first is required; rotating before the shift would
            // turn the point about the world origin instead.
            clonedPt.OffsetMe(0,-origin.y,-origin.z);

            // Right-handed rotation about the x axis; example: (0,1,0) by +pi/2 about the origin
            // becomes (0,0,1) up to rounding.
            double newY = clonedPt.y*System.Math.Cos(radian)-clonedPt.z*System.Math.Sin(radian);
            double newZ = clonedPt.y*System.Math.Sin(radian)+clonedPt.z*System.Math.Cos(radian);

            Point3D NewPoint= new Point3D(clonedPt.x,newY,newZ,Bulge);

            // The inverse shift restores the pivot position; the x component of origin is ignored
            // because it does not affect an x-axis turn.
            return NewPoint.OffsetMe(0,origin.y,origin.z);
        }

        /// <summary>
        /// 회전변환 : Y축으로
        /// </summary>
        /// <param name="origin">중심점</param>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByYaxis(Point3D origin, double radian)
        {
            Point3D clonedPt = Clone();
            clonedPt.OffsetMe(-origin.x,0,-origin.z);

            // Sign pattern matches the x and z formulas as written, so (1,0,0) by +pi/2 goes to
            // (0,0,1); keep it in step with Matrix16.MatrixRotationY if both are used together.
            double newX = clonedPt.x*System.Math.Cos(radian)-clonedPt.z*System.Math.Sin(radian);
            double newZ = clonedPt.x*System.Math.Sin(radian)+clonedPt.z*System.Math.Cos(radian);

            Point3D NewPoint= new Point3D(newX,clonedPt.y,newZ,Bulge);

            return NewPoint.OffsetMe(origin.x,0,origin.z);
        }

        /// <summary>
        /// 회전변환 : Z축으로
        /// </summary>
        /// <param name="origin">중심점</param>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByZaxis(Point3D origin, double radian)
        {
            Point3D clonedPt = Clone();
            clonedPt.OffsetMe(-origin.x,-origin.y,0);

            // Example: (1,0,0) by +pi/2 about the origin becomes (0,1,0) up to rounding.
            double newX = clonedPt.x*System.Math.Cos(radian)-clonedPt.y*System.Math.Sin(radian);
            double newY = clonedPt.x*System.Math.Sin(radian)+clonedPt.y*System.Math.Cos(radian);

            Point3D NewPoint= new Point3D(newX,newY,clonedPt.z,Bulge);

            return NewPoint.OffsetMe(origin.x,origin.y,0);
        }

        /// <summary>
        /// 회전변환 : X축으로---기준점 (0,0,0)
        /// </summary>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByXaxis(double radian)
        {
            return RotateTransformByXaxis(new Point3D(0,0,0), radian);
        }

        /// <summary>
        /// 회전변환 : Y축으로---기준점 (0,0,0)
        /// </summary>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByYaxis(double radian)
        {
            return RotateTransformByYaxis(new Point3D(0,0,0), radian);
        }

        /// <summary>
        /// 회전변환 : Z축으로---기준점 (0,0,0)
        /// </summary>
        /// <param name="radian">회전하는 각도</param>
        /// <returns>회전한 CPoint3D</returns>
        public Point3D RotateTransformByZaxis(double radian)
        {
            return RotateTransformByZaxis(new Point3D(0,0,0), radian);
        }
        

        /// <summary>
        /// CVector3D로 변환한다.
        /// </summary>
        /// <returns>CVector3D로 변환된 CVector3D</returns>
        public Vector ConvertToVector()
        {
            return new Vector(x,y,z);
        }

        #endregion

        #region Public methods: operator

        /// <summary>
        /// Adds a pt1 and pt2 together
        /// </summary>
        /// <param name="pt1">The first point</param>
        /// <param name="pt2">The second point</param>
        /// <returns> the sum of the two points (one new Pt)</returns>
        public static Point3D operator + (Point3D pt1, Point3D pt2)
        {
			// The result keeps only the first operand's bulge; the second point's bulge is
			// dropped.
			return new Point3D(pt1.x+pt2.x, pt1.y+pt2.y, pt1.z+pt2.z, pt1.Bulge);
        }

        /// <summary>
        /// Subtracts a Pt from another
        /// </summary>
        /// <param name="pt1">The first point to subtract</param>
        /// <param name="pt2">The second point to subtract</param>
        /// <returns> the differnece of the two points (one new point)</returns>
        public static Point3D operator - (Point3D pt1, Point3D pt2)
        {
			return new Point3D(pt1.x-pt2.x, pt1.y-pt2.y, pt1.z-pt2.z, pt1.Bulge);
        }

        /// <summary>
        /// Adds a vector to a point
        /// </summary>
        /// <param name="pt">The point</param>
        /// <param name="vector">The vector</param>
        public static Point3D operator + (Point3D pt, Vector vector)
        {
			return new Point3D(pt.x+vector.x, pt.y+vector.y, pt.z+vector.z, pt.Bulge);
		}

		/// <summary>
		/// Adds a vector to a point
		/// </summary>
		/// <param name="vector">The vector</param>
		/// <param name="pt">The point</param>
		public static Point3D operator + (Vector vector, Point3D pt)
		{
			// Delegates to the point-plus-vector operator so both operand orders give the same
			// result.
			return new Point3D(pt+vector);
		}

        /// <summary>
        /// Subtract a vector from a Pt
        /// </summary>
        /// <param name="pt">The point</param>
        /// <param name="vector">The vector</param>
        public static Point3D operator - (Point3D pt, Vector vector)
        {
			return new Point3D(pt.x-vector.x, pt.y-vector.y, pt.z-vector.z, pt.Bulge);
        }

        /// <summary>
        /// Muliplies a CPoint3D by a double
        /// </summary>
        /// <param name="pt">The point to muliply</param>
        /// <param name="arg">The value to multiply by</param>
        /// <returns> the product (a point)</returns>
        public static Point3D operator * (Point3D pt, double arg)
        {
			return new Point3D(pt.x*arg, pt.y*arg, pt.z*arg, pt.Bulge);
        }

        /// <summary>
        /// Muliplies a CPoint3D by a double
        /// </summary>
        /// <param name="pt1">The point to muliply</param>
        /// <param name="arg">The value to multiply by</param>
        /// <returns> the product (a point)</returns>
        public static Point3D operator * (double arg, Point3D pt1)
        {
            return pt1 * arg;
        }

        /// <summary>
        /// Divides a point by a double
        /// </summary>
        /// <param name="pt1">The point</param>
        /// <param name="arg">The value to divide by</param>
        public static Point3D operator / (Point3D pt1, double arg)
        {
			// Divisors smaller in magnitude than tolerance throw instead of producing huge or
			// infinite coordinates.
			if(Math.Abs(arg) < tolerance)
			{
				throw new Exception("Error in Math. operation of Point3D.\nThe denominator must not be Zero!");
			}

			// Multiplying by the reciprocal keeps bulge handling identical to the multiply
			// operator.
			return pt1 * (1/arg);
        }

        /// <summary>
        /// Gets the distance from the origin to point pt
        /// </summary>
        /// <param name="pt">The point to get distance from</param>
        /// <returns> the distance </returns>
        public static double operator ~ (Point3D pt)
        {
            // Length of the position vector from the origin; example: (1,2,2) gives 3.
            return Math.Sqrt((pt.x*pt.x) + (pt.y*pt.y) + (pt.z*pt.z));
        }

        /// <summary>
        /// Evaluates the equality of CPoint3Ds with a certain accuracy
        /// </summary>
        /// <param name="pt1">The first point to evaluate</param>
        /// <param name="pt2">The second point to evalutate</param>
        /// <returns>true of CPoint3Ds are equal within the accuracy abs(difference) of x, y, z, is less than tolerance</returns>
        public static bool operator == (Point3D pt1, Point3D pt2)
        {
            // Equality is tolerance-based and ignores bulge, so two points with different arcs
            // compare equal.
            return pt1.Equals(pt2);
        }

        /// <summary>
        /// Evalutes the equality of pt1 == pt2
        /// </summary>
        /// <param name="pt1">The fir pt</param>
        /// <param name="pt2">The second pt</param>
        /// <returns>true of the points are NOT aprox equal</returns>
        public static bool operator != (Point3D pt1, Point3D pt2)
        {
            return ! pt1.Equals(pt2);
        }
        #endregion

        /// <summary>
        /// Whether this point and another object are equivalent
        /// </summary>
        /// <param name="o">The point or object to test</param>
        /// <returns>Is this pt and the other object are equivalent</returns>
        public override bool Equals(object o)
        {
            // A non-Point3D argument makes the unboxing cast throw InvalidCastException rather
            // than return false.
            if (o == null) return false;

            Point3D pt = (Point3D)o;
            // Each axis is compared separately against tolerance, so this is a box test, not a
            // distance test.
            if (Math.Abs(pt.x-x) < tolerance &&
                Math.Abs(((Point3D)o).y-y) < tolerance &&
                Math.Abs(((Point3D)o).z-z) < tolerance)
                return true;
            else return false;
        }

        /// <summary>
        /// Returns hascode for class type
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode ()
        {
            // The hash comes from the full-precision text, so points that Equals treats as equal
            // within tolerance can still hash differently; avoid them as dictionary keys.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Gets the string represenation of this point (x,y,z)
        /// </summary>
        /// <returns>the string representation of this point (x,y,z)</returns>
        public override string ToString()
        {
            // Uses the current culture, so a culture with a decimal comma makes the separators
            // ambiguous.
            return "(" + x + "," + y + "," + z + ")";
        }

        /// <summary>
        /// Gets the string represenation of this point (x,y,z)
        /// </summary>
        /// <returns>the string representation of this point (x,y,z)</returns>
        public string ToString(string format)
        {
            return "(" + x.ToString(format) + "," + y.ToString(format) + "," + z.ToString(format) + ")";
        }

        /// <summary>
        /// Gets the string represenation of this point
        /// with format that appropriates for text output.
        /// (i.e. x, y, z)
        /// </summary>
        /// <returns>string representation</returns>
		public string xyz
		{
			get { return x + ","  + y + ","  + z; }
		}

        /// <summary>
        /// Reads a Point3D from a binary file.
        /// <param name="myBinaryReader"> The binary reader object.</param>
        /// </summary>
        public static Point3D Read(System.IO.BinaryReader myBinaryReader)
        {
            // Field order here must match Write exactly: x, y, z, then bulge, 32 bytes per point.
            Point3D pt = new Point3D();

            pt.x = myBinaryReader.ReadDouble();
            pt.y = myBinaryReader.ReadDouble();
            pt.z = myBinaryReader.ReadDouble();
			pt.Bulge = myBinaryReader.ReadDouble();

            return pt;
        }

        /// <summary>
        /// Writes a Point3D to a binary file.
        /// <param name="myBinaryWriter"> The binary writer object.</param>
        /// </summary>
        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // Order must stay in step with Read; changing it breaks files already written.
            myBinaryWriter.Write(x);
            myBinaryWriter.Write(y);
            myBinaryWriter.Write(z);
            myBinaryWriter.Write(Bulge);
        }

        /// <summary>
        /// CVector3D바로 변환한다.
        /// </summary>
        /// <returns>CVector3D로 변환된 CVector3D</returns>
        public Vector ToVector
        {
			get { return new Vector(x,y,z); }
		}

        /// <summary>
        /// CPoint2D바로 변환한다.
        /// </summary>
        /// <returns>CPoint2D로 변환된 CPoint2D</returns>
        public Point2D ToPoint2D
        {
			get { return new Point2D(x,y); }
		}
    }
}
