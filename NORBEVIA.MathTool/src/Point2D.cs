/*
 * Holds an immutable-looking but mutable 2D point value with x and y coordinates, a NULL flag and
 * a free-text Tag, plus arithmetic, comparison, rotation, mirroring and binary I/O. Operators
 * build new points or Vector2D values rather than changing operands, while SetValue, the Change
 * methods and ScaleTransform mutate the struct in place. Equality is tolerance-based using the M
 * epsilon constants. Write and Read serialize only the two coordinates as consecutive doubles, so
 * a caller must read them in that same x-then-y order.
 */
using System;

using System.IO;
namespace NORBEVIA.MathLib
{
    /// <summary>
    /// Construct a new 2D point 
    /// </summary>
    public struct Point2D
    {
        private double xValue, yValue;
        /// <summary>
        /// Assigning through either setter clears NULL, which is how Read and object initializers
        /// turn a default struct into a real point; the Change and SetValue methods write the
        /// fields directly and leave NULL untouched.
        /// </summary>
        public double x { get { return this.xValue; } set { xValue = value; NULL = false; } }
        public double y { get { return this.yValue; } set { yValue = value; NULL = false; } }

        private bool _null;
        public bool NULL { get { return this._null; } set { _null = value; } }

        public string xy
        {
            get { return String.Format("{0},{1}", this.x, this.y); }
        }
        
        private String tag;
        /// <summary>
        /// A default-constructed struct has a null tag, so the getter substitutes String.Empty and
        /// callers never see null.
        /// </summary>
        public String Tag
        {
            get
            {
                if (tag == null)
                {
                    tag = String.Empty;
                }
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone keeps x and y but gets an empty Tag and
        /// NULL reset to false.
        /// </summary>
        public Point2D Clone()
        {
            return new Point2D(this);
        }

        /// <summary>
        /// Change Value
        /// </summary>

        public Point2D ChangeValue(double xvalue, double yvalue)
        {
            this.xValue = xvalue;
            this.yValue = yvalue;

            return this;
        }

        public Point2D ChangeXValue(double xvalue)
        {
            this.xValue = xvalue;

            return this;

        }

        public Point2D ChangeYValue(double yvalue)
        {
            this.yValue = yvalue;

            return this;
        }

        public Vector2D ToVector { get { return new Vector2D(this.x, this.y); } }
        public Point3D ToPoint3D { get { return new Point3D(this.x, this.y, 0); } }

        public Point2D(double xval, double yval)
        {
            this._null = false;
            this.xValue = xval;
            this.yValue = yval;
            this.tag = String.Empty;

        }
        public Point2D(Point2D pt) : this(pt.x, pt.y) { }
        /// <summary>
        /// Drops the z coordinate of the 3D point.
        /// </summary>
        public Point2D(Point3D pt) : this(pt.x, pt.y) { }

        public void SetValue(double xvalue, double yvalue)
        {
            this.xValue = xvalue;
            this.yValue = yvalue;
        }


        /// <summary>
        /// Returns the direction from this point towards pos2, normalized; for (1,1) to (4,5) the
        /// difference is (3,4), giving (0.6,0.8).
        /// </summary>
        public Vector2D GetVector(Point2D pos2)
        {
            return (new Vector2D(pos2.x - this.x, pos2.y - this.y)).Normalize;
        }

        /// <summary>
        /// Tests closeness to the origin within M.EPSILON2, not the NULL flag, so NullPoint() and a
        /// real point at (0,0) both report true.
        /// </summary>
        public bool IsNull
        {
            get {
                return this.Equals(new Point2D(0,0));
            }
        }



        public override bool Equals(Object o)
        {
            return Equals(o, M.EPSILON2);
        }

        /// <summary>
        /// Both coordinates must differ by strictly less than epsilon; a null argument is false.
        /// </summary>
        public bool Equals(Object o, double epsilon)
        {

            if (o == null)
                return false;

            Point2D f = (Point2D)o;

            if (Math.Abs(f.x - this.x) < epsilon)
            {
                if (Math.Abs(((Point2D)o).y - this.y) < epsilon)
                    return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Scaling happens only when both factors are positive; a zero or negative factor leaves
        /// the point unchanged.
        /// </summary>
        public void ScaleTransform(double scaleX, double scaleY)
        {
            if (scaleX > 0 && scaleY > 0)
            {
                this.xValue *= scaleX;
                this.yValue *= scaleY;
            }
        }
        public void ScaleTransform(double scale)
        {
            ScaleTransform(scale, scale);
        }

        

        /*--------------------------------Operation Method-------------------------------------*/
        // Operation Method

        // Point2D2D + Point2D2D
        public static Point2D operator +(Point2D pt1, Point2D pt2)
        {
            return new Point2D(pt1.x + pt2.x, pt1.y + pt2.y);
        }
        // Point2D2D + Vector2D2D
        public static Point2D operator +(Point2D pt, Vector2D vector)
        {
            return new Point2D(pt.x + vector.x, pt.y + vector.y);
        }
        // Vector2D2D + Point2D2D
        public static Point2D operator +(Vector2D vector, Point2D pt)
        {
            return pt + vector;
        }

        // Point2D2D - Vector2D2D
        public static Point2D operator -(Point2D pt, Vector2D vector)
        {
            return new Point2D(pt.x - vector.x, pt.y - vector.y);
        }

        // Point2D2D - Point2D2D
        public static Vector2D operator -(Point2D pt1, Point2D pt2)
        {
            return new Vector2D(pt1.x - pt2.x, pt1.y - pt2.y);
        }

        // Point2D2D * double value
        public static Point2D operator *(Point2D pt1, double arg)
        {
            return new Point2D(pt1.x * arg, pt1.y * arg);
        }
        // double value * Point2D2D
        public static Point2D operator *(double arg, Point2D pt1)
        {
            return pt1 * arg;
        }

        // Point2D2D / double value
        public static Point2D operator /(Point2D pt1, double arg)
        {
            
            // Any divisor whose magnitude is under M.EPSILON1 is treated as zero and throws
            // instead of producing huge or infinite coordinates.
            if( Math.Abs(arg) < M.EPSILON1)
			{
                throw new Exception("Error in Math. operation of Point2D.\nThe denominator must not be Zero!");
			}
			else 
			{
                return new Point2D(pt1.x / arg, pt1.y / arg);
			}


            
        }

        // Point2D2D == Point2D2D
        public static bool operator ==(Point2D pt1, Point2D pt2)
        {
            return pt1.Equals(pt2);
        }

        // Point2D2D != Point2D2D
        public static bool operator !=(Point2D pt1, Point2D pt2)
        {
            return !pt1.Equals(pt2);
        }

        // norm
        public static double operator ~(Point2D pt)
        {

            return Math.Sqrt(pt.x * pt.x + pt.y * pt.y);
        }

        /*--------------------------------Operation Method-------------------------------------*/
        /*----------------------------------- Rotate Method -------------------------------------*/
        // Point2D2D Rotate
        public Point2D Rotate(Point2D pivot, Vector2D ang)
        {
            return (this - pivot).RotateL(ang) + pivot;
        }

        public Point2D Rotate(Point2D pivot, double rad)
        {
            // The angle in radians is turned into a Vector2D by Vector2D.GetVector before
            // delegating.
            return Rotate(pivot, Vector2D.GetVector(rad));
        }
        /*----------------------------------- Rotate Method -------------------------------------*/
        /*----------------------------------- Mirror Method -------------------------------------*/
        // Mirror across a line
        public Point2D GetMirror(Line2D mrLine)
        {
            Point2D normal = mrLine.GetNormalPos(this);
            return this + (normal - this) * 2;
        }
        /*----------------------------------- Mirror Method -------------------------------------*/

        public Point2D Offset(double xdist, double ydist)
        {
            return new Point2D(x + xdist, y + ydist);
        }

        public Point2D OffsetX(double xdist)
        {
            return Offset(xdist, 0);
        }

        public Point2D OffsetY(double ydist)
        {
            return Offset(0, ydist);
        }

        /// <summary>
        /// Uses the current culture's number formatting and no brackets, unlike the format
        /// overload.
        /// </summary>
        public override string ToString()
        {
            return this.xValue.ToString() + "," + yValue.ToString();
        }

        public string ToString(string format)
        {
            return "(" + xValue.ToString(format) + "," + yValue.ToString(format) + ")";
        }

        public double GetDistance(Point2D Pt)
        {
            return Math.Sqrt(Math.Pow(this.x - Pt.x, 2) + Math.Pow(this.y - Pt.y, 2));
        }

        /// <summary>
        /// Coordinates stay at their default of zero; only the NULL flag marks the point as empty.
        /// </summary>
        public static Point2D NullPoint()
        {
            return new Point2D { NULL = true };
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.x);
            myBinaryWriter.Write(this.y);
        }

        /// <summary>
        /// Object-initializer order reads x before y to match Write, and the setters clear NULL;
        /// Tag is not stored and reads back as empty.
        /// </summary>
        public static Point2D Read(BinaryReader myBinaryReader)
        {
            return new Point2D { x = myBinaryReader.ReadDouble(), y = myBinaryReader.ReadDouble() };
        }
    }
}
