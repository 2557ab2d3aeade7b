/*
 * Holds an oriented plane in 3D as an origin point plus three axis vectors, and offers point and
 * segment tests, projections, coordinate changes and intersections against it. Every constructor
 * goes through SetAxes. SetAxes takes two directions from the origin, derives the normal (zAxis)
 * from their product, makes xAxis the first direction and builds yAxis from zAxis and xAxis,
 * normalizing all three. Most tests rest on GetFValue, the signed offset of a point along the
 * normal, compared against the shared 0.001 tolerance. GetCoord and GetCoordInGlobal treat the
 * three axes as a perpendicular unit frame. Move changes the origin in place and returns the same
 * instance, while the rotations and static axis-plane helpers build new planes.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Plane??? ???? ????.
	/// </summary>
	public class Plane3D
	{
		#region Fields
		//??? ??(????), ?? ?? 0.001 ???? ?? ?? ?? ????.
		public const double tolerance = 0.001;
		//?? ??
		private Vector zAxis;
		/// <summary>
		/// Unit vector from the first defining point toward the second; it is the first in-plane
		/// axis used by GetCoord and by the rotations.
		/// </summary>
		private Vector xAxis;
		/// <summary>
		/// Unit in-plane axis recomputed from zAxis and xAxis, so it need not point at the third
		/// defining point; it keeps only which side of xAxis that point lies on.
		/// </summary>
		private Vector yAxis;
		//?? ??
		private Point3D origine;
		#endregion

		#region Constructor
		// ??? ???
		/// <summary>
		/// ?? ???? ???.
		/// </summary>
		public Plane3D() : this(new Point3D(0.0, 0.0, 0.0), new Point3D(1.0, 0.0, 0.0), new Point3D(0.0, 1.0, 0.0))
		{
		}
		/// <summary>
		/// ?? ???? ???.
		/// </summary>
		/// <param name="pt1">?? 1.</param>
	    /// <param name="pt2">?? 2.</param>
		/// <param name="pt3">?? 3.</param>
		public Plane3D(Point3D pt1, Point3D pt2, Point3D pt3)
		{
			// The first point becomes the origin. Example: (0,0,0), (2,0,0) and (5,3,0) give xAxis
			// (1,0,0), normal (0,0,1) and yAxis (0,1,0), since pt3 only fixes the side.
			SetAxes(pt1, pt2, pt3);
		}
		/// <summary>
		/// ?? ???? ???.
		/// </summary>
		/// <param name="pt">???.</param>
		/// <param name="vec1">x???? ????.</param>
		/// <param name="vec2">y???? ????.</param>
		public Plane3D(Point3D pt, Vector vec1, Vector vec2)
		{
			// The direction vectors are turned into points offset from pt so the three-point
			// construction applies; vec2 need not be perpendicular to vec1.
			SetAxes(pt, pt+vec1, pt+vec2);
		}
		/// <summary>
		/// ?? ?? ? ?? ???.
		/// </summary>
		/// <param name="plane">??? ??.</param>
		public Plane3D(Plane3D plane) : this(plane.origine, plane.xAxis, plane.yAxis)
		{
		}

		/// <summary>
		/// XY?? ???.
		/// </summary>
		/// <returns>XY???.</returns>
		public static Plane3D XYPlane()
		{
			// The parameterless forms anchor the plane at the global origin.
			return XYPlane(new Point3D(0.0, 0.0, 0.0));
		}
		/// <summary>
		/// YZ?? ???.
		/// </summary>
		/// <returns>YZ???.</returns>
		public static Plane3D YZPlane()
		{
			return YZPlane(new Point3D(0.0, 0.0, 0.0));
		}
		/// <summary>
		/// ZX?? ???.
		/// </summary>
		/// <returns>ZX???.</returns>
		public static Plane3D ZXPlane()
		{
			return ZXPlane(new Point3D(0.0, 0.0, 0.0));
		}
		/// <summary>
		/// XY?? ???.
		/// </summary>
		/// <param name="orgPnt">???.</param>
		/// <returns>XY???.</returns>
		public static Plane3D XYPlane(Point3D orgPnt)
		{
			// SetAxes builds the normal from the product of the two given axes, so the order of
			// the arguments in each of these helpers decides which way the plane faces.
			return new Plane3D(orgPnt, Vector.PosXAxis, Vector.PosYAxis);
		}
		/// <summary>
		/// YZ?? ???.
		/// </summary>
		/// <param name="orgPnt">???.</param>
		/// <returns>YZ???.</returns>
		public static Plane3D YZPlane(Point3D orgPnt)
		{
			return new Plane3D(orgPnt, Vector.PosYAxis, Vector.PosZAxis);
		}
		/// <summary>
		/// ZX?? ???.
		/// </summary>
		/// <param name="orgPnt">???.</param>
		/// <returns>ZX???.</returns>
		public static Plane3D ZXPlane(Point3D orgPnt)
		{
			return new Plane3D(orgPnt, Vector.PosZAxis, Vector.PosXAxis);
		}


		/// <summary>
		/// ?? ??.
		/// </summary>
		/// <returns>??  ??.</returns>
		public Plane3D Clone()
		{
			// Starts from a default plane, whose SetAxes work is then discarded, and overwrites
			// all four fields with each field's Clone result.
			Plane3D plane = new Plane3D();
			plane.origine = this.origine.Clone();
			plane.xAxis = this.xAxis.Clone();
			plane.yAxis = this.yAxis.Clone();
			plane.zAxis = this.zAxis.Clone();
			return plane;
		}
		#endregion

		#region Method
		#region ??
		/// <summary>
		/// ??? ????.
		/// </summary>
		public Vector Direction
		{
			get
			{
				// Same vector as ZAxis: the unit normal that decides which side counts as positive
				// in GetFValue and GetSign.
				return this.zAxis;
			}
		}
		/// <summary>
		/// x???? ????.
		/// </summary>
		public Vector XAxis
		{
			get
			{
				return this.xAxis;
			}
		}
		/// <summary>
		/// y???? ????.
		/// </summary>
		public Vector YAxis
		{
			get
			{
				return this.yAxis;
			}
		}
		/// <summary>
		/// z???? ????.
		/// </summary>
		public Vector ZAxis
		{
			get
			{
				return this.zAxis;
			}
		}
		/// <summary>
		/// ????.
		/// </summary>
		public Point3D Origine
		{
			get
			{
				return this.origine;
			}
			set
			{
				// Replaces only the origin and leaves the axes as they are, so the plane is
				// translated without any check.
				origine = value;
			}
		}
		/// <summary>
		/// i?? ???? ??? ????.
		/// </summary>
		/// <param name="index">i.</param>
		/// <returns>?? ???? ??.</returns>
		public double GetDirectionCosine(int index)
		{
			// Index 0, 1 and 2 select the x, y and z component of the normalized normal, and any
			// other index throws. GetPlaneIntersectPoint uses these as the coefficients of each
			// plane's equation.
			switch(index)
			{
				case 0:
				{
					Vector vec = this.zAxis.Normalize;
					return vec.x;
				}
				case 1:
				{
					Vector vec = this.zAxis.Normalize;
					return vec.y;
				}
				case 2:
				{
					Vector vec = this.zAxis.Normalize;
					return vec.z;
				}
				default :
					throw new Exception("Inedx out of range error in GetDirectionCosine!");
			}
		}
		/// <summary>
		/// ?? ??i ????.
		/// </summary>
		/// <param name="index">?? ??.</param>
		/// <returns>??i ??.</returns>
		public double GetOrigine(int index)
		{
			// Index 0, 1 and 2 select the origin's x, y and z, and any other index throws; paired
			// with GetDirectionCosine it forms the right-hand side of a plane equation.
			switch(index)
			{
				case 0:
					return this.origine.x;
				case 1:
					return this.origine.y;
				case 2:
					return this.origine.z;
				default:
					throw new Exception("Inedx out of range error in GetOrigine!");
			}
		}
		/// <summary>
		/// ??? ??? ???.
		/// </summary>
		/// <param name="pt1">?? 1.</param>
		/// <param name="pt2">?? 2.</param>
		/// <param name="pt3">?? 3.</param>
		public void SetAxes(Point3D pt1, Point3D pt2, Point3D pt3)
		{
			// The origin and axes are stored before the check below, so if it throws, this
			// instance already holds the new values.
			this.origine = pt1;

			// Despite its name, this first direction becomes xAxis, and the direction toward pt3
			// only helps fix the normal.
			Vector orgtozaxis = new Vector(pt1, pt2);
			Vector orgtoyAxis = new Vector(pt1, pt3);

			this.zAxis = new Vector(orgtozaxis.VectorProduct(orgtoyAxis)).Normalize;
			this.xAxis = orgtozaxis.Normalize;
			// Taking the product of the normal with the first direction gives a vector
			// perpendicular to both, which puts yAxis in the plane at a right angle to xAxis.
			this.yAxis = new Vector(this.zAxis.VectorProduct(orgtozaxis)).Normalize;

			// Rejects the frame when any resulting axis has length below the tolerance.
			if(Math.Abs(this.zAxis.AbsoluteValue) < Plane3D.tolerance || Math.Abs(this.xAxis.AbsoluteValue) < Plane3D.tolerance || Math.Abs(this.yAxis.AbsoluteValue) < Plane3D.tolerance)
			{
				throw new Exception("Cannot define plane with zero vector!");
			}
		}
		/// <summary>
		/// ??? ??? ???.
		/// </summary>
		/// <param name="pt1">?? 1.</param>
		/// <param name="a">?? ?? 1.</param>
		/// <param name="b">?? ?? 2.</param>
		public void SetAxes(Point3D pt1, Vector a, Vector b)
		{
			// Same construction as the point overload, but with a and b already given as
			// directions: a becomes xAxis, and b only fixes the normal and the side yAxis lies on.
			this.origine = pt1;

			this.zAxis = new Vector(a.VectorProduct(b)).Normalize;
			this.xAxis = a.Normalize;
			this.yAxis = new Vector(this.zAxis.VectorProduct(a)).Normalize;

			if(Math.Abs(this.zAxis.AbsoluteValue) < Plane3D.tolerance || Math.Abs(this.xAxis.AbsoluteValue) < Plane3D.tolerance || Math.Abs(this.yAxis.AbsoluteValue) < Plane3D.tolerance)
			{
				throw new Exception("Cannot define plane with zero vector!");
			}
		}
		#endregion

		#region ???? ?? ???.
		/// <summary>
		/// ??? ??? ???? ?? ???.
		/// </summary>
		/// <param name="pt">??.</param>
		/// <returns>???? ??(true or false).</returns>
		public bool Contain(Point3D pt)
		{
			// A point counts as on the plane when its signed offset is within 0.001 on either
			// side.
			if(Math.Abs(this.GetFValue(pt)) < Plane3D.tolerance)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// ?? ??? ??.
		/// </summary>
		/// <param name="pt">??.</param>
		/// <returns>0 - ?? ???? ?? : 5???? ?? ?? ??.
		///			 1 - ?? ???.
		///			 2 - ?? ???.</returns>
		public Sign GetSign(Point3D pt)
		{
			// Three-way classification with a dead band. Example: offsets 0.0004, -0.2 and 3 give
			// Zero, Negative and Positive.
			double val = this.GetFValue(pt);
			if(Math.Abs(val) < Plane3D.tolerance)
			{
				return Sign.Zero;
			}
			else if(val < 0.0)
			{
				return Sign.Negative;
			}
			else
			{
				return Sign.Positive;
			}
		}
		/// <summary>
		/// ?????? ?? F ?? ????.
		/// </summary>
		/// <param name="pt">??.</param>
		/// <returns>??? ??.</returns>
		public double GetFValue(Point3D pt)
		{
			// Dot product of the normal with the vector from the origin to pt. With the unit
			// normal SetAxes produces, this is the signed distance: on the XY plane at the origin,
			// (1,2,5) gives 5 and (1,2,-5) gives -5.
			Vector dirvec = this.zAxis;
			Point3D org = this.origine;
			return dirvec.x * (pt.x - org.x) + dirvec.y * (pt.y - org.y) + dirvec.z * (pt.z - org.z);
		}

		/// <summary>
		/// ?????? ???? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pt1">?? 1.</param>
		/// <param name="pt2">?? 2.</param>
		/// <returns>??, ??? ?? ??.</returns>
		public PlaneAndSegment GetSegmentRelation(Point3D pt1, Point3D pt2)
		{
			double value1 = GetFValue(pt1);
			double value2 = GetFValue(pt2);

			// Both endpoints are clearly off the plane. The same sign means the segment stays on
			// one side, and opposite signs mean it crosses.
			if(Math.Abs(value1) > Plane3D.tolerance && Math.Abs(value2) > Plane3D.tolerance)
			{
				if(value1 * value2 > 0)
				{
					return PlaneAndSegment.NoRelation;
				}
				else
				{
					return PlaneAndSegment.InterSect;
				}
			}
			else if(Math.Abs(value1) < Plane3D.tolerance && Math.Abs(value2) < Plane3D.tolerance)
			{
				// Both endpoints are within tolerance, so the whole segment lies in the plane.
				return PlaneAndSegment.Contain;
			}
			else
			{
				// Reached when only one endpoint is within tolerance, and also when an offset is
				// exactly 0.001, because both tests above are strict. Example: offsets 0.0005 and
				// 2 give Contact.
				return PlaneAndSegment.Contact;
			}
		}
		/// <summary>
		/// ????? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pt">??.</param>
		/// <param name="vector">????.</param>
		/// <returns>??, ??? ?? ??.</returns>
		public PlaneAndLine GetLineRelation(Point3D pt, Vector vector)
		{
			// Turns point and direction into two points on the line, pt and pt + vector.
			return this.GetLineRelation(pt, pt + vector);
		}
		/// <summary>
		/// ????? ???? ??? ?? ????.
		/// </summary>
		/// <param name="vector">????.</param>
		/// <param name="pt">??.</param>
		/// <returns>??, ??? ?? ??.</returns>
		public PlaneAndLine GetLineRelation(Vector vector, Point3D pt)
		{
			// Here the direction ends at pt, so the line runs from pt - vector to pt; the order of
			// the arguments decides which overload runs.
			return this.GetLineRelation(pt - vector, pt);
		}
		/// <summary>
		/// ????? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pt1">?? 1.</param>
		/// <param name="pt2">?? 2.</param>
		/// <returns>??, ??? ?? ??.</returns>
		public PlaneAndLine GetLineRelation(Point3D pt1, Point3D pt2)
		{
			Vector dist = new Vector(pt1, pt2);

			// The dot product is not divided by the segment length, so the parallel test scales
			// with how far apart the points are. With normal (0,0,1), two points 0.0005 apart in z
			// count as parallel whatever their x and y.
			if(Math.Abs(this.zAxis * dist) < Plane3D.tolerance)
			{
				// A line parallel to the plane either lies in it, when its first point is on the
				// plane, or never meets it.
				if(Math.Abs(this.GetFValue(pt1)) < Plane3D.tolerance)
				{
					return PlaneAndLine.Contain;
				}
				else
				{
					return PlaneAndLine.Parallel;
				}
			}
			else if(this.zAxis.Normalize == dist.Normalize || this.zAxis.Normalize == -dist.Normalize)
			{
				// Perpendicular needs the normalized direction to equal the normal or its negation
				// under Vector's ==; any other crossing line is reported as NoRelation.
				return PlaneAndLine.Perpendicular;
			}
			else
			{
				return PlaneAndLine.NoRelation;
			}
		}
		/// <summary>
		/// ??? ??? ??? ???? ??? ????.
		/// </summary>
		/// <param name="pt">??</param>
		/// <returns>?? ? ???? ???.</returns>
		public Point3D GetIntersectPoint(Point3D pt)
		{
			// Projects along the normal, giving the foot of the perpendicular from pt.
			return this.GetIntersectPoint(pt, this.zAxis);
		}

		/// <summary>
		/// ??? ??? ??? ???? ??? ????.
		/// </summary>
		/// <param name="pt1">??</param>
		/// <param name="vector">????.</param>
		/// <returns>?? ? ???? ???.</returns>
		public Point3D GetIntersectPoint(Point3D pt1, Vector vector)
		{
			return this.GetIntersectPoint(pt1, pt1 + vector);
		}
		/// <summary>
		/// ??? ??? ??? ???? ??? ????.
		/// </summary>
		/// <param name="pt1">??1.</param>
		/// <param name="pt2">??2.</param>
		/// <returns>?? ? ???? ???.</returns>
		public Point3D GetIntersectPoint(Point3D pt1, Point3D pt2)
		{
			Vector vec = new Vector(pt1, pt2);

			Vector orgTov = new Vector(this.origine, pt1);

			// Solves normal·(pt1 + t·vec - origin) = 0 for t. Example: XY plane at the origin, pt1
			// (1,1,4) and pt2 (1,1,2) give vec (0,0,-2), numerator -4, denominator -2, t = 2 and
			// the point (1,1,0). A line parallel to the plane makes the denominator 0, and double
			// division then yields infinity or NaN instead of throwing.
			double t = -(this.zAxis * orgTov) / (this.zAxis * vec);

			// The whole line is used, so t may be negative or above 1. The result is in global
			// coordinates and keeps pt1's bulge.
			return new Point3D(pt1.x + t * vec.x, pt1.y + t * vec.y, pt1.z + t * vec.z, pt1.Bulge);
		}
/// <summary>
/// ??? ??? ??? ???? ??? ????.
/// </summary>
/// <param name="polyline">???.</param>
/// <returns>?? ? ???? ???.</returns>
		public Polyline3D GetIntersectPolyline(Polyline3D polyline)
		{
			// The default direction is the plane's normal.
			return GetIntersectPolyline(polyline, this.Direction);
		}
		/// <summary>
		/// ??? ??? ??? ???? ??? ????.
		/// </summary>
		/// <param name="polyline">???.</param>
		/// <param name="vector">????.</param>
		/// <returns>?? ? ???? ???.</returns>
		public Polyline3D GetIntersectPolyline(Polyline3D polyline, Vector vector)
		{
			//??? ?????? ???? ?????? ??? ??? ????.
			Polyline3D interseptPolyline = new Polyline3D(polyline.Plane);
			//??? ???? ???? ?????? ??? ?? ???.
			for(int i=0; i<polyline.VertexCount; i++)
			{
				//???? ???? ???? ???????? ??? ?? ???.
				Point3D projPnt = this.GetIntersectPoint(polyline.GetPoint(i), vector);
				//??? ?????? ???? ?????? ??? ?????? ?? ?? ??? ????.
				interseptPolyline.AddVertex(projPnt, polyline.GetBulge(i));
			}

			// The result has the input's vertex count, bulges and Plane, and its vertices are in
			// global coordinates, unlike GetProjectedPolyline, which stores plane-local ones.
			return interseptPolyline;
		}
		#endregion

		#region ?? ?? ???.
		/// <summary>
		/// ???? ??? ??? Coord ?? ????.
		/// </summary>
		/// <param name="pt">?? ?? ??.</param>
		/// <returns>Coord ?? ??.</returns>
		public Point3D GetCoord(Point3D pt)
		{
			// Expresses pt in this plane's frame by dotting pt - origin with each axis, so z is
			// the signed offset from the plane. Example: XY plane at (1,0,0) and pt (3,2,5) give
			// (2,2,5).
			Vector vec=new Vector(this.origine, pt);
			double xcoord=this.xAxis.x*vec.x+this.xAxis.y*vec.y+this.xAxis.z*vec.z;
			double ycoord=this.yAxis.x*vec.x+this.yAxis.y*vec.y+this.yAxis.z*vec.z;
			double zcoord=this.zAxis.x*vec.x+this.zAxis.y*vec.y+this.zAxis.z*vec.z;
			//??? ??? ?? ?? ??? ?? ????.
			return new Point3D(xcoord, ycoord, zcoord, pt.Bulge);
		}
		/// <summary>
		/// ???? ??? ??? Coord ?? ????.
		/// </summary>
		/// <param name="pts">?? ?? ???.</param>
		/// <returns>Coord ?? ???.</returns>
		public Point3D[] GetCoord(Point3D[] pts)
		{
			// Converts each point in order into a new array of the same length.
			Point3D[] ret = new Point3D[pts.Length];
			for(int i=0; i<pts.Length; i++)
			{
				ret[i] = this.GetCoord(pts[i]);
			}
			return ret;
		}
		/// <summary>
		/// ???? ??? ??? Coord ?? ????.
		/// </summary>
		/// <param name="pts">?? ??? ??.</param>
		/// <returns>Coord ?? ???.</returns>
		public Point3DList GetCoord(Point3DList pts)
		{
			// Builds a new list in the same order and leaves the input list unchanged.
			Point3DList ret = new Point3DList();
			for(int i=0; i<pts.Count; i++)
			{
				ret.Add(this.GetCoord(pts[i]), true);
			}

			return ret;
		}
		/// <summary>
		/// ???? ??? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pt">Global??? Coord??.</param>
		/// <returns>Global???.</returns>
		public Point3D GetCoordInGlobal(Point3D pt)
		{
			// GetCoord of the global zero gives the origin's offset in local terms. Subtracting it
			// before applying the transposed axes adds the origin back. Example: XY plane at
			// (1,0,0) gives GetCoord of zero as (-1,0,0), so local (2,2,5) becomes vec (3,2,5) and
			// then global (3,2,5), undoing the GetCoord example.
			Vector vec=new Vector(this.GetCoord(new Point3D(0,0,0)), pt);
			// Each global component sums the local x, y and z along the three axes. This inverts
			// GetCoord only while the axes stay perpendicular unit vectors.
			double xcoord=this.xAxis.x*vec.x + this.yAxis.x*vec.y + this.zAxis.x*vec.z;
			double ycoord=this.xAxis.y*vec.x + this.yAxis.y*vec.y + this.zAxis.y*vec.z;
			double zcoord=this.xAxis.z*vec.x + this.yAxis.z*vec.y + this.zAxis.z*vec.z;
			//??? ??? ?? ?? ??? ?? ????.
			return new Point3D(xcoord, ycoord, zcoord, pt.Bulge);
		}
		/// <summary>
		/// ???? ??? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pts">Global??? Coord??.</param>
		/// <returns>Global???.</returns>
		public Point3D[] GetCoordInGlobal(Point3D[] pts)
		{
			// Converts each point in order into a new array of the same length.
			Point3D[] ret = new Point3D[pts.Length];
			for(int i=0; i<pts.Length; i++)
			{
				ret[i] = this.GetCoordInGlobal(pts[i]);
			}
			return ret;
		}
		/// <summary>
		/// ???? ??? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pts">?? ??? ??.</param>
		/// <returns>Coord ?? ???.</returns>
		public Point3DList GetCoordInGlobal(Point3DList pts)
		{
			Point3DList ret = new Point3DList();
			for(int i=0; i<pts.Count; i++)
			{
				ret.Add(this.GetCoordInGlobal(pts[i]), true);
			}

			return ret;
		}
		#endregion

		#region ?????? ??.
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pt">?????? ?? ??.</param>
		/// <returns>??? ??.</returns>
		public Point3D GetProjectedPoint(Point3D pt)
		{
			// The default projection direction is the plane's normal.
			return this.GetProjectedPoint(pt, this.Direction);
		}
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pt">?????? ?? ??.</param>
		/// <param name="projectionVector">????.</param>
		/// <returns>??? ??.</returns>
		public Point3D GetProjectedPoint(Point3D pt, Vector projectionVector)
		{
			// Intersects along the projection direction first and then returns the hit in
			// plane-local coordinates, so its z is about 0 and x, y are in-plane positions.
			Point3D intPt = this.GetIntersectPoint(pt, projectionVector);
			return GetCoord(intPt);
		}
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pts">?????? ?? ??? ??.</param>
		/// <returns>??? ??? ??.</returns>
		public Point3DList GetProjectedPoint(Point3DList pts)
		{
			return this.GetProjectedPoint(pts, this.Direction);
		}
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pts">?????? ?? ??? ??.</param>
		/// <param name="projectionVector">????.</param>
		/// <returns>??? ??? ??.</returns>
		public Point3DList GetProjectedPoint(Point3DList pts, Vector projectionVector)
		{
			// A null list yields null rather than an empty list.
			if(pts == null)
			{
				return null;
			}

			int length = pts.Count;
			Point3DList ret = new Point3DList();
			for(int i = 0; i < length; i ++)
			{
				ret.Add(this.GetProjectedPoint(pts[i], projectionVector), true);
			}

			return ret;
		}
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pts">?????? ?? ??? ??.</param>
		/// <returns>??? ??? ??.</returns>
		public Point3D[] GetProjectedPoint(Point3D[] pts)
		{
			return this.GetProjectedPoint(pts, this.Direction);
		}
		/// <summary>
		/// ?????? ??? ?????? ????.
		/// </summary>
		/// <param name="pts">?????? ?? ??? ??.</param>
		/// <param name="projectionVector">????.</param>
		/// <returns>??? ??? ??.</returns>
		public Point3D[] GetProjectedPoint(Point3D[] pts, Vector projectionVector)
		{
			// A null array yields null rather than an empty array.
			if(pts == null)
			{
				return null;
			}

			int length = pts.Length;
			Point3D[] ret = new Point3D[length];
			for(int i = 0; i < length; i ++)
			{
				ret[i] = this.GetProjectedPoint(pts[i], projectionVector);
			}

			return ret;
		}

		/// <summary>
		/// ?????? ??? ??????? ???? ????.
		/// </summary>
		/// <param name="polyline">??????? ???? ???.</param>
		/// <returns>?????? ??.</returns>
		public Polyline3D GetProjectedPolyline(Polyline3D polyline)
		{
			return this.GetProjectedPolyline(polyline, this.Direction);
		}
		/// <summary>
		/// ?????? ??? ??????? ???? ????.
		/// </summary>
		/// <param name="polyline">??????? ???? ???.</param>
		/// <param name="projectionVector">????.</param>
		/// <returns>?????? ??.</returns>
		public Polyline3D GetProjectedPolyline(Polyline3D polyline, Vector projectionVector)
		{
			// A null polyline yields null.
			if(polyline == null)
			{
				return null;
			}

			//??? ?????? ???? ?????? ??? ??? ????.
			Polyline3D projectedPolyline = new Polyline3D(polyline.Plane);

			//??? ???? ???? ?????? ??? ?? ???.
			for(int i = 0; i < polyline.VertexCount; i ++)
			{
				//???? ???? ???? ???????? ??? ?? ???.
				Point3D projPnt = this.GetProjectedPoint(polyline.GetPoint(i), projectionVector);

				//??? ?????? ???? ?????? ??? ?????? ?? ?? ??? ????.
				projectedPolyline.AddVertex(projPnt, polyline.GetBulge(i));
			}

			// Vertices are in plane-local coordinates, yet the new polyline carries the input
			// polyline's Plane, and each vertex keeps its bulge.
			return projectedPolyline;
		}
		#endregion

		#region ?? ??, ?? ???.
		/// <summary>
		/// ??????? ?? ??? ?? ????.
		/// </summary>
		/// <param name="plane">??? ??.</param>
		/// <returns>?? ?? ??.</returns>
		public static Plane3D GetGeneralPlane(Plane3D plane)
		{
			// A null plane yields null.
			if(plane == null)
			{
				return null;
			}

			// Checks the normal against the six axis directions in the order +x, -x, +y, -y, +z,
			// -z, with Constants.Equals deciding closeness, and the first match wins. Each branch
			// keeps the origin and picks fixed in-plane axes. Under the right-handed cross
			// product, their product keeps the sign of the matched normal: for +x, -Z × +Y points
			// along +X.
			if(Constants.Equals(plane.ZAxis.x, 1.0))
			{
				return new Plane3D(plane.Origine, Vector.NegZAxis, Vector.PosYAxis);
			}
			else if(Constants.Equals(plane.ZAxis.x, -1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosZAxis, Vector.PosYAxis);
			}
			else if(Constants.Equals(plane.ZAxis.y, 1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosZAxis, Vector.PosXAxis);
			}
			else if(Constants.Equals(plane.ZAxis.y, -1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosZAxis, Vector.NegXAxis);
			}
			else if(Constants.Equals(plane.ZAxis.z, 1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosXAxis, Vector.PosYAxis);
			}
			else if(Constants.Equals(plane.ZAxis.z, -1.0))
			{
				return new Plane3D(plane.Origine, Vector.NegXAxis, Vector.PosYAxis);
			}

			// A normal that is not along a global axis gives a clone of the input.
			return plane.Clone();
		}

		/// <summary>
		/// ??????? ?? ??? ?? ????.
		/// </summary>
		/// <param name="plane">??? ??.</param>
		/// <returns>?? ?? ??.</returns>
		public static Plane3D GetGeneralPosPlane(Plane3D plane)
		{
			if(plane == null)
			{
				return null;
			}

			// Like GetGeneralPlane, but tests absolute values, so a normal along -x, -y or -z is
			// replaced by the plane built for the positive direction, and which side counts as
			// positive can change.
			if(Constants.Equals(Math.Abs(plane.ZAxis.x), 1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosZAxis, Vector.PosYAxis);
			}
			else if(Constants.Equals(Math.Abs(plane.ZAxis.y), 1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosZAxis, Vector.PosXAxis);
			}
			else if(Constants.Equals(Math.Abs(plane.ZAxis.z), 1.0))
			{
				return new Plane3D(plane.Origine, Vector.PosXAxis, Vector.PosYAxis);
			}

			// A normal that is not along a global axis gives a clone of the input.
			return plane.Clone();
		}
		#endregion

		#region Move, Rotate, Scale.
		/// <summary>
		/// ??? ??? ? ??? ???? ??? ?, ?? ????? ??? ??? ??? ???.
		/// </summary>
		/// <param name="arg">????.</param>
		/// <returns>?? ????.</returns>
		public Point3D[] MoveOnThis(Point3D[] arg)
		{
			// A null array yields null.
			if(arg == null)
			{
				return null;
			}

			// An empty array throws here, because arg[0] is read before the loop.
			double minDist = this.GetDistanceToPoint(arg[0]);
			int length=arg.Length;
			int index=0;
			for(int i=0; i<length; i++)
			{
				double dist=GetDistanceToPoint(arg[i]);
				// The strict comparison keeps the first of several equally near points.
				if(minDist>dist)
				{
					minDist=dist;
					index=i;
				}
			}
			//arg[index]? ???? ?? ?? ????.
			Point3D pt=this.GetIntersectPoint(arg[index]);
			//??? ????.
			Point3D moveVec=pt-arg[index];
			//??? ??? ?? ????.
			Point3D[] ret=new Point3D[length];
			// Every point gets the same offset, the one that carries the nearest point onto the
			// plane along the normal, so the shape is kept. Example: XY plane with points (0,0,3)
			// and (1,0,5) gives offset (0,0,-3) and results (0,0,0) and (1,0,2).
			for(int i=0; i<length; i++)
			{
				ret[i]=arg[i]+moveVec;
			}
			return ret;
		}

		/// <summary>
		/// ??? ?? ?? ??? ?????? ??? ???.
		/// </summary>
		/// <param name="point">??</param>
		/// <returns>?????? ??.</returns>
		public Plane3D Move(Point3D point)
		{
			// Turns the unsigned distance into a signed one using the side from GetFValue, then
			// shifts along the normal so the plane passes through point. Example: XY plane at the
			// origin and point (4,4,-2) give distance 2, sign -1 and a new origin (0,0,-2). An
			// offset of exactly 0 gives Math.Sign 0 and no move.
			double dist = this.GetDistanceToPoint(point);
			double sign = this.GetFValue(point);
			dist = dist * Math.Sign(sign);

			return this.Move(dist);
		}

		/// <summary>
		/// dist ??? ????? ?????? ??? ???.
		/// </summary>
		/// <param name="dist">??.</param>
		/// <returns>?????? ??.</returns>
		public Plane3D Move(double dist)
		{
			// Shifts by dist along the normalized normal; a negative dist moves toward the
			// negative side.
			return this.Move(this.zAxis.Normalize, dist);
		}

		/// <summary>
		/// vector ??? ????? ?????? ??? ???.
		/// </summary>
		/// <param name="vector">????.</param>
		/// <returns>?????? ??.</returns>
		public Plane3D Move(Vector vector)
		{
			// The vector's own length is the size of the shift.
			return this.Move(vector, 1.0);
		}

		/// <summary>
		/// vector ??? dist?? ???? ?????? ??? ???.
		/// </summary>
		/// <param name="vector">????.</param>
		/// <param name="dist">???? ??.</param>
		/// <returns></returns>
		public Plane3D Move(Vector vector, double dist)
		{
			// Changes this plane's origin in place and returns this same instance, not a copy, so
			// every holder of the plane sees the move; the axes are untouched.
			this.origine += dist*vector;
			return this;
		}

		/// <summary>
		/// ?? ??? x?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="origin">???.</param>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByXaxis(Point3D origin, double radian)
		{
			// Rotates the origin and the tips of the unit x and y axes with Point3D's rotation
			// about the given centre, then builds a new plane from those three points. This plane
			// is left unchanged, and SetAxes rebuilds the frame of the result.
			Point3D orgPt = this.Origine.RotateTransformByXaxis(origin, radian);
			Point3D xPt = (this.Origine + this.XAxis*1.0).RotateTransformByXaxis(origin, radian);
			Point3D yPt = (this.Origine + this.YAxis*1.0).RotateTransformByXaxis(origin, radian);
			return new Plane3D(orgPt, xPt, yPt);
		}
		/// <summary>
		/// ?? ??? y?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="origin">???.</param>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByYaxis(Point3D origin, double radian)
		{
			Point3D orgPt = this.Origine.RotateTransformByYaxis(origin, radian);
			Point3D xPt = (this.Origine + this.XAxis*1.0).RotateTransformByYaxis(origin, radian);
			Point3D yPt = (this.Origine + this.YAxis*1.0).RotateTransformByYaxis(origin, radian);
			return new Plane3D(orgPt, xPt, yPt);
		}
		/// <summary>
		/// ?? ??? z?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="origin">???.</param>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByZaxis(Point3D origin, double radian)
		{
			Point3D orgPt = this.Origine.RotateTransformByZaxis(origin, radian);
			Point3D xPt = (this.Origine + this.XAxis*1.0).RotateTransformByZaxis(origin, radian);
			Point3D yPt = (this.Origine + this.YAxis*1.0).RotateTransformByZaxis(origin, radian);
			return new Plane3D(orgPt, xPt, yPt);
		}

		/// <summary>
		/// ?? ??? x?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByXaxis(double radian)
		{
			// The rotation centre defaults to the global origin.
			return RotateTransformByXaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		/// <summary>
		/// ?? ??? y?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByYaxis(double radian)
		{
			return RotateTransformByYaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		/// <summary>
		/// ?? ??? z?? ???? radian??ŭ ???? ????.
		/// </summary>
		/// <param name="radian">?? ???? ?.</param>
		/// <returns>??? ???.</returns>
		public Plane3D RotateTransformByZaxis(double radian)
		{
			return RotateTransformByZaxis(new Point3D(0.0, 0.0, 0.0), radian);
		}
		#endregion

		#region ?? ??.
		/// <summary>
		/// ??? ???? ?? ????.
		/// </summary>
		/// <param name="pts">??? ??? ??.</param>
		/// <returns>??</returns>
		public double Norm(Point3DList pts)
		{
			// Sums unsigned distances, so points on opposite sides do not cancel; an empty list
			// gives 0.
			double norm = 0;
			int length = pts.Count;

			for(int i = 0; i < length; i ++)
			{
				norm += this.GetDistanceToPoint(pts[i]);
			}

			return norm;
		}
		/// <summary>
		/// ??? ???? ?? ????.
		/// </summary>
		/// <param name="pts">??? ??? ???.</param>
		/// <returns>??</returns>
		public double Norm(Point3D[] pts)
		{
			// Same sum over an array; an empty array gives 0.
			double norm = 0;
			int length = pts.Length;

			for(int i = 0; i < length; i ++)
			{
				norm += this.GetDistanceToPoint(pts[i]);
			}

			return norm;
		}
		/// <summary>
		/// ??? ?? ??? ??? ??? ???? ??? ????.
		/// </summary>
		/// <param name="pts">??.</param>
		/// <returns>?? ????? ??.</returns>
		public Point3D GetNearestPoint(Point3D[] pts)
		{
			double currentDist = 0;
			double minDist = 0;
			int minDistPntIndex = 0;
			int maxLength = pts.Length;

			for(int i = 0; i < maxLength; i ++)
			{
				currentDist = this.GetDistanceToPoint(pts[i]);

				// The first point seeds the minimum, and later points replace it only when
				// strictly nearer, so ties keep the earliest.
				if(i == 0)
				{
					minDist = currentDist;
					minDistPntIndex = i;
				}

				if(minDist > currentDist)
				{
					minDist = currentDist;
					minDistPntIndex = i;
				}
			}//for(int i = 0; i < maxLength; i ++)??.

			// An empty array leaves the index at 0 and throws here; otherwise a clone of the
			// nearest element is returned.
			return (Point3D)pts[minDistPntIndex].Clone();
		}
		#endregion

		#region ???? ??? ??? ?? ???? ?? ?? ????.
		/// <summary>
		/// ???? ??? ??? ?? ???? ?? ?? ????.
		/// </summary>
		/// <param name="pntList">??? ???.</param>
		/// <returns>?? ?? ?? ?</returns>
		public Point3DList GetUpperPointList(Point3DList pntList)
		{
			Point3DList retPntList=new Point3DList();
			// Walks consecutive pairs, so fewer than two points yields an empty list. Each
			// interior point is offered once as an end and once as a start, and what Add does with
			// that repeat is left to Point3DList.
			for(int i=0; i<pntList.Count-1; i++)
			{
				PlaneAndSegment intersect=GetSegmentRelation(pntList[i], pntList[i+1]);
				switch(intersect)
				{
					case PlaneAndSegment.Contain:
					case PlaneAndSegment.NoRelation:
						// For a pair on one side or lying in the plane, an endpoint is kept only
						// when its local z is above 0.001, so pairs in the plane or below it add
						// nothing.
						if(GetCoord(pntList[i]).z > Plane3D.tolerance)
						{
							retPntList.Add(pntList[i]);
						}
						if(GetCoord(pntList[i+1]).z > Plane3D.tolerance)
						{
							retPntList.Add(pntList[i+1]);
						}
						break;
					case PlaneAndSegment.Contact:
					case PlaneAndSegment.InterSect:
						// GetCoord's z is the same signed offset GetFValue gives. When the segment
						// rises, the crossing is added before the kept upper endpoint; otherwise
						// after it, so the output follows the segment's direction. Example: z
						// values -1 then 3 add the crossing, then the second point.
						if(GetCoord(pntList[i]).z < GetCoord(pntList[i+1]).z)
						{
							retPntList.Add(GetIntersectPoint(pntList[i], pntList[i+1]));
							if(GetCoord(pntList[i]).z > Plane3D.tolerance)
							{
								retPntList.Add(pntList[i], false);
							}
							if(GetCoord(pntList[i+1]).z > Plane3D.tolerance)
							{
								retPntList.Add(pntList[i+1], false);
							}
						}
						else
						{
							if(GetCoord(pntList[i]).z > Plane3D.tolerance)
							{
								retPntList.Add(pntList[i], false);
							}
							if(GetCoord(pntList[i+1]).z > Plane3D.tolerance)
							{
								retPntList.Add(pntList[i+1], false);
							}
							retPntList.Add(GetIntersectPoint(pntList[i], pntList[i+1]));
						}	
						break;
				}
			}
			return retPntList;
		}

		/// <summary>
		/// ???? ??? ??? ?? ???? ??? ?? ????.
		/// </summary>
		/// <param name="pntList">??? ???.</param>
		/// <returns>?? ??? ?? ?</returns>
		public Point3DList GetLowerPointList(Point3DList pntList)
		{
			// Mirror of GetUpperPointList that keeps points whose local z is below 0.001, which
			// includes points lying in the plane, so a pair wholly in the plane keeps both ends.
			Point3DList retPntList=new Point3DList();
			for(int i=0; i<pntList.Count-1; i++)
			{
				PlaneAndSegment intersect=GetSegmentRelation(pntList[i], pntList[i+1]);
				switch(intersect)
				{
					case PlaneAndSegment.Contain:
					case PlaneAndSegment.NoRelation:
						if(GetCoord(pntList[i]).z < Plane3D.tolerance)
						{
							retPntList.Add(pntList[i]);
						}
						if(GetCoord(pntList[i+1]).z < Plane3D.tolerance)
						{
							retPntList.Add(pntList[i+1]);
						}
						break;
					case PlaneAndSegment.Contact:
					case PlaneAndSegment.InterSect:
						// Order again follows the segment: a rising segment gives the lower
						// endpoint and then the crossing, and a falling one gives the crossing and
						// then the lower endpoint.
						if(GetCoord(pntList[i]).z < GetCoord(pntList[i+1]).z)
						{
							if(GetCoord(pntList[i]).z < Plane3D.tolerance)
							{
								retPntList.Add(pntList[i], false);
							}
							if(GetCoord(pntList[i+1]).z < Plane3D.tolerance)
							{
								retPntList.Add(pntList[i+1], false);
							}
							retPntList.Add(GetIntersectPoint(pntList[i], pntList[i+1]));
						}
						else
						{
							retPntList.Add(GetIntersectPoint(pntList[i], pntList[i+1]));
							if(GetCoord(pntList[i]).z < Plane3D.tolerance)							{
								retPntList.Add(pntList[i], false);
							}
							if(GetCoord(pntList[i+1]).z < Plane3D.tolerance)
							{
								retPntList.Add(pntList[i+1], false);
							}
						}	
						break;
				}
			}
			return retPntList;
		}

		/// <summary>
		/// ???? ??? ??? ???? ????? ??? True? ????.
		/// </summary>
		/// <param name="pntList">?? ???????.</param>
		/// <returns>????? ??? ?????(true or false).</returns>
		public bool IsThroughout(Point3DList pntList)
		{
			// Works in local coordinates. The flag named upper is set by any point with z below
			// 0.001 and the one named lower by any point above it, and the result is true only
			// when both occur. Points in the plane count with the first group, so z values 0 and 2
			// return true, and an empty list returns false.
			Point3DList coordList=GetCoord(pntList);
			bool upper=false;
			bool lower=false;
			for(int i=0; i<coordList.Count; i++)
			{
				Point3D pnt=coordList[i];
				if(pnt.z < Plane3D.tolerance)
				{
					upper=true;
				}
				if(coordList[i].z > Plane3D.tolerance)
				{
					lower=true;
				}
			}
			if(upper)
			{
				return lower;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region ??? ??? ?? ???.
		/// <summary>
		/// ??? ???? ?? ?? ??? ?? ???? ????.
		/// </summary>
		/// <param name="point">??.</param>
		/// <returns>?? ?? ?? ??.</returns>
		public double GetDistanceToPoint(Point3D point)
		{
			// Takes the absolute value of normal·(point - origin) and divides by the normal's
			// length, so the result is a true distance whatever the length of zAxis.
			double tot = Math.Abs(this.zAxis.x * (point.x - this.origine.x) 
				+ this.zAxis.y * (point.y - this.origine.y)
				+ this.zAxis.z * (point.z - this.origine.z));
			double bot = Math.Sqrt(this.zAxis * this.zAxis);
		
			return tot/bot;
		}
		/// <summary>
		/// ??? ????? ??? ??? ???.
		/// </summary>
		/// <param name="plane1">????.</param>
		/// <param name="plane2">????.</param>
		/// <returns>??? ?(?? ?? ???).</returns>
		public Point3D GetPlaneIntersectPoint(Plane3D plane1, Plane3D plane2)
		{
			//?? 3?? ???? ?? ?? ?? ???? ????.
			double test1=(this.zAxis.VectorProduct(plane1.ZAxis)).AbsoluteValue;
			// Lengths of the products of each pair of normals; one below the tolerance means two
			// of the three planes are parallel, so no single common point exists.
			double test2=(plane1.ZAxis.VectorProduct(plane2.ZAxis)).AbsoluteValue;
			double test3=(plane2.ZAxis.VectorProduct(this.zAxis)).AbsoluteValue;
			if((Math.Abs(test1) < Plane3D.tolerance) || 
				(Math.Abs(test2) < Plane3D.tolerance) || 
				(Math.Abs(test3) < Plane3D.tolerance))
			{//?? 3?? ???? ???? ????.
				double tempMinus=0;
				// 1.0/0 is positive infinity in double arithmetic, so failure is signalled by a
				// point with infinite coordinates rather than an exception;
				// GetPlaneIntersectPointList filters on that.
				return new Point3D(1.0/tempMinus, 1.0/tempMinus, 1.0/tempMinus);
			}
			
			//?? 3?? ??? ????.
			Plane3D pnt3Plane=new Plane3D(this.origine, plane1.ZAxis, plane2.zAxis);
			// The helper plane is spanned by plane1's and plane2's normals. Contain or Parallel
			// for the line along this normal means this normal also lies in that span, so the
			// three normals are coplanar and no single point is shared.
			PlaneAndLine intersect=pnt3Plane.GetLineRelation(this.origine, this.zAxis);
			if(intersect == PlaneAndLine.Contain || intersect == PlaneAndLine.Parallel)
			{//?? 3?? ??? ??(???? ?? ?? ???? ?? ???.)
				double tempMinus=0;
				// Same infinite result for the coplanar-normals case.
				return new Point3D(1.0/tempMinus, 1.0/tempMinus, 1.0/tempMinus);
			}

			//Ax=b ??? A?? b를 ????.
			double[,] dcA=new double[3,3];
			double[] dcb=new double[3];
			// Each row is one plane's equation n·x = n·origin, with the normalized normal as
			// coefficients. Example: normals (0,0,1), (1,0,0) and (0,1,0) through (0,0,0), (2,0,0)
			// and (0,3,0) give b = (0,2,3) and the solution (2,3,0).
			for(int i=0; i<3; i++)
			{
				dcA[0,i]=this.GetDirectionCosine(i);
				dcA[1,i]=plane1.GetDirectionCosine(i);
				dcA[2,i]=plane2.GetDirectionCosine(i);
				
				// The entries of dcb start at 0 from array creation and accumulate each dot
				// product over the three passes.
				dcb[0]=dcb[0] + this.GetDirectionCosine(i)*this.GetOrigine(i);
				dcb[1]=dcb[1] + plane1.GetDirectionCosine(i)*plane1.GetOrigine(i);
				dcb[2]=dcb[2] + plane2.GetDirectionCosine(i)*plane2.GetOrigine(i);
			}

			//Ax=b ??[]?? ????.
			dcb=LUDecomposition.SolveEquation(dcA, dcb);
			return new Point3D(dcb[0], dcb[1], dcb[2]);
		}
		/// <summary>
		/// ????? ????? ??? ??? ????.
		/// </summary>
		/// <param name="planes">???.</param>
		/// <param name="wrap">?? ??? ???(???? ???).</param>
		/// <returns>?? ????? ??.</returns>
		public Point3DList GetPlaneIntersectPointList(Plane3D[] planes, bool wrap)
		{
			Point3DList pntList=new Point3DList();

			//???? ???? ??? ??.
			int length=planes.Length;
			//?? ?????? ?? ??? ???.
			if(wrap)
			{
				// With wrap, the closing pair (last, first) is evaluated first, so its point, if
				// any, starts the list. An empty array throws here on the index length-1, and a
				// single plane pairs with itself, which is parallel and gets skipped.
				Point3D pt=this.GetPlaneIntersectPoint(planes[length-1], planes[0]);
				//???? ???? ?? ???? ??.
				if(!Double.IsInfinity(pt.x) && !Double.IsNaN(pt.x))
				{
					pntList.Add(pt, true);
				}
			}
			//???? ????? ??? ??? ???.
			for(int i=0; i<length-1; i++)
			{
				// Only x is tested, because the degenerate result sets all three coordinates to
				// the same infinite value; NaN is also excluded.
				Point3D pt=this.GetPlaneIntersectPoint(planes[i], planes[i+1]);
				//???? ???? ?? ???? ??.
				if(!Double.IsInfinity(pt.x) && !Double.IsNaN(pt.x))
				{
					pntList.Add(pt, true);
				}
			}

			return pntList;
		}
		
		/// <summary>
		/// ???? ????? ??? ??? ????.
		/// </summary>
		/// <param name="planes">???.</param>
		/// <returns>?? ????? ??.</returns>
		public Point3DList GetPlaneIntersectPointList(Plane3D[] planes)
		{
			return GetPlaneIntersectPointList(planes, false);
		}

		/// <summary>
		/// ????? ???? ??? ??? ????.
		/// </summary>
		/// <param name="planes">???? ??.</param>
		/// <param name="wrap">?? ??? ???(???? ???).</param>
		/// <returns>?? ????? ??.</returns>
		public Point3DList GetPlaneIntersectPointList(Plane3DList planes, bool wrap)
		{
			// Clones each plane into an array and reuses the array overload, so the planes in the
			// list are not passed on directly.
			Plane3D[] planeArr = new Plane3D[planes.Count];
			for(int i=0; i<planes.Count; i++)
			{
				planeArr[i]=planes[i].Clone();
			}
			return GetPlaneIntersectPointList(planeArr, wrap);
		}
		/// <summary>
		/// ????? ???? ??? ??? ????.
		/// </summary>
		/// <param name="planes">???? ??.</param>
		/// <returns>?? ????? ??.</returns>
		public Point3DList GetPlaneIntersectPointList(Plane3DList planes)
		{
			return GetPlaneIntersectPointList(planes, false);
		}
		#endregion

		#region ?? ???? ???.
		#region == .
		/// <summary>
		/// ???? ????.
		/// </summary>
		/// <param name="plane1">?? 1.</param>
		/// <param name="plane2">?? 2.</param>
		/// <returns>???? ??(True or False).</returns>
		public static bool operator ==(Plane3D plane1, Plane3D plane2)
		{
			// Casting plane2 to object makes overload resolution choose the (Plane3D, object)
			// operator, which handles null and calls Equals; comparing two Plane3D values directly
			// here would re-enter this operator without end.
			return plane1 == (object)plane2;
		}

		public static bool operator !=(Plane3D plane1, Plane3D plane2)
		{
			// Casting to object routes to the (Plane3D, object) form, which negates the equality
			// check.
			return plane1 != (object)plane2;
		}
		#endregion
		#region ==(a, b)
		/// <summary>
		/// ???? ????.
		/// </summary>
		/// <param name="plane1">?? 1.</param>
		/// <param name="obj2">allObjects ??.</param>
		/// <returns>???? ??(True or False).</returns>
		public static bool operator ==(Plane3D plane1, object obj2)
		{
			// The casts to object force reference null checks instead of re-entering this
			// operator.
			if((object)plane1 == null && obj2 == null)
			{
				return true;
			}
			else if((object)plane1 == null || obj2 == null)
			{
				return false;

			}
			else if(obj2 is Plane3D)
			{
				return (plane1.Equals((Plane3D) obj2));
			}
			else
			{
				return false;
			}
		}

		public static bool operator !=(Plane3D plane1, object obj2)
		{
			return !(plane1 == obj2);
		}
		#endregion
		#region o
		/// <summary>
		/// Two planes are equal when this origin lies exactly on the other plane, compared with 0
		/// rather than the tolerance, and all three normalized axes match under Vector's ==. The
		/// origins may differ as long as they share the plane.
		/// </summary>
		public override bool Equals(object o)
		{
			//allObjects object? null?? ????.
			if(o == null)
			{
				return false;
			}

			//object?? Plane??? ????.
			if(!(o is Plane3D))
			{
				return false;
			}

			Plane3D thisPlane = (Plane3D) o;
			//??? ??(????), ?? ???.
			if(thisPlane.GetDistanceToPoint(this.origine) == 0)
			{
				//x?? ???? ????.
				if(xAxis.Normalize == thisPlane.XAxis.Normalize)
				{
					//y?? ???? ????.
					if(yAxis.Normalize == thisPlane.YAxis.Normalize)
					{
						//z?? ???? ????.
						if(zAxis.Normalize == thisPlane.ZAxis.Normalize)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
		#endregion
		#region HasCode
		/// <summary>
		/// The hash comes from the ToString text, so it changes whenever the origin or an axis
		/// changes, for example after Move or the Origine setter.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
		#endregion
		#region ToString
		public override string ToString()
		{
			// The normal is printed as Direction Vector, before the x and y axes.
			return "Origine : " + origine.ToString() + ", Direction Vector : " + zAxis.ToString()
				+ ", xAxis : " + xAxis.ToString() + ", yAxis : " + yAxis.ToString();
		}
		#endregion
		#endregion
		#endregion
	}
}
