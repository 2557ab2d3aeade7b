/*
 * Models a circular arc in 3D as a center, radius, start point and end point, together with the
 * Plane3D inherited from Geometry. Each constructor first fixes that plane and converts its inputs
 * into the plane's local coordinates with GetCoord. It builds the start and end there by rotation
 * about the local Z axis and maps them back with GetCoordInGlobal. Outline, GetOutline and
 * GetArc2D pass the center, start and end to ArcIntersect and MathRebar.GetArcPointsInPlane to get
 * a point list. A failing constructor shows a message and returns, leaving the fields at their
 * defaults.
 */
using System;

namespace NORBEVIA.MathLib
{
	public class Arc3D : Geometry
	{
		private Point3D center = new Point3D();
		public Point3D Center
		{
			get { return this.center; }
		}

		private double radius;
		public double Radius
		{
			get { return this.radius; }
		}

		private Point3D sPoint = new Point3D();
		public Point3D SPoint
		{
			get { return this.sPoint; }
		}

		private Point3D ePoint = new Point3D();
		public Point3D EPoint
		{
			get { return this.ePoint; }
		}

		public Arc2D ToArc2D
		{
			get { return this.GetArc2D(this.Plane); }
		}

		public double BetweenAngle
		{
		    // Converts the radian angle between the two center-to-endpoint vectors into degrees,
		    // so a quarter arc reads 90.
		    get { return GeometricOperations.GetAngle(new Vector(this.center, this.sPoint), new Vector(this.center, this.ePoint)) * 180 / Math.PI; }
		}

		public override Point3DList Outline
		{
			get
			{
			    ArcIntersect ai = new ArcIntersect(this.center, this.sPoint, this.ePoint);
			    // Behaves the same as GetOutline(18.0).
			    Point3DList pl = MathRebar.GetArcPointsInPlane(ai, 18.0);
				return pl;
			}
		}

		public Arc3D(Point3D centerPt, Point3D startPt, Point3D endPt)
		{
			try
			{
				this.Plane = new Plane3D(centerPt, startPt, endPt);
			}
			catch
            {
                System.Windows.Forms.MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
                return;
            }

			// set Arc
			this.center = centerPt;
			this.sPoint = startPt;
			this.radius = centerPt.GetDistance(startPt);

			// Only the end point's direction from the center is used: the start point rotated
			// through that angle replaces it. An end 5 away from a center whose start is 2 away is
			// therefore stored 2 away.
			Point3D center = this.Plane.GetCoord(centerPt);
			Point3D sp = this.Plane.GetCoord(startPt);
			Point3D ep = this.Plane.GetCoord(endPt);
		    double radian = GeometricOperations.GetAngle(new Vector(center, sp), new Vector(center, ep));
		    ep = sp.RotateTransformByZaxis(center, radian);

		    this.ePoint = this.Plane.GetCoordInGlobal(ep);
		}
		public Arc3D(Plane3D plane, Point3D centerPt, Point3D startPt, double degAngle)
		{
		    if (plane == null)
		    {
		        System.Windows.Forms.MessageBox.Show("Error : Plane is null.");
		        return;
		    }
            this.Plane = plane.Clone();

		    // set Arc
            this.center = centerPt;
			this.sPoint = startPt;
			this.radius = centerPt.GetDistance(startPt);

            Point3D center = this.Plane.GetCoord(centerPt);
            Point3D sp = this.Plane.GetCoord(startPt);
            // Degrees go to radians, so 90 becomes π/2, and the end is the start turned that far
            // about the center in the plane.
            double radian = degAngle * Math.PI / 180.0;
            Point3D ep = sp.RotateTransformByZaxis(center, radian);

            this.ePoint = this.Plane.GetCoordInGlobal(ep);
		}

		/// <summary>
		/// A default-constructed Plane3D is passed and then cloned by the delegated constructor.
		/// </summary>
		public Arc3D(Point3D centerPt, Point3D startPt, double degAngle) : this(new Plane3D(), centerPt, startPt, degAngle)
		{
		}

		public Arc3D(Plane3D plane, Point3D centerPt, double radius, double startAngle, double endAngle)
		{
		    if (plane == null)
		    {
		        System.Windows.Forms.MessageBox.Show("Error : Plane is null.");
		        return;
		    }
		    this.Plane = plane.Clone();

		    this.center = centerPt;
			this.radius = radius;

			Point3D center = this.Plane.GetCoord(centerPt);
			Point3D sp, ep;
            // Both ends start at radius from the center along the local X axis and are each turned
            // by their own angle after M.RAD.
            sp = center.OffsetX(radius).RotateTransformByZaxis(center, M.RAD(startAngle));
            ep = center.OffsetX(radius).RotateTransformByZaxis(center, M.RAD(endAngle));

            this.sPoint = this.Plane.GetCoordInGlobal(sp);
			this.ePoint = this.Plane.GetCoordInGlobal(ep);
		}

		public Arc3D(Point3D centerPt, double radius, double startAngle, double endAngle) : this(new Plane3D(), centerPt, radius, startAngle, endAngle)
		{
		}
		public Arc3D(Point3D[] arcPnts)
		{
		    if (arcPnts == null || arcPnts.Length != 3)
		    {
		        System.Windows.Forms.MessageBox.Show("Error : Arc를 생성하기 위해서는 3개의 점이 필요합니다.");
		        return;
		    }

		    // Collinear points are rejected before a plane is attempted, since no circle passes
		    // through them.
		    if (GeometricOperations.Check3PointsMakeALine(arcPnts[0], arcPnts[1], arcPnts[2]))
		    {
                System.Windows.Forms.MessageBox.Show("Error : 세점이 하나의 직선상에 존재합니다.");
                return;
		    }

		    try
		    {
		        this.Plane = new Plane3D(arcPnts[0], arcPnts[1], arcPnts[2]);
		    }
		    catch
		    {
		        System.Windows.Forms.MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
                return;
		    }

		    Point3D[] pts = new Point3D[5];
			pts[0] = this.Plane.GetCoord(arcPnts[0]);
			pts[1] = this.Plane.GetCoord(arcPnts[1]);
			pts[2] = this.Plane.GetCoord(arcPnts[2]);

			// pts[3] and pts[4] are the midpoints of chords 0–1 and 1–2.
			pts[3] = (pts[0] + pts[1]) / 2.0;
			pts[4] = (pts[1] + pts[2]) / 2.0;

			// Crossing each chord with the local Z direction gives an in-plane direction
			// perpendicular to that chord. Taken through the chord's midpoint, this is the chord's
			// perpendicular bisector.
			Vector v1 = new Vector(pts[3], pts[1]).VectorProduct(new Vector(pts[3], pts[3].OffsetZ(1.0)));
			Vector v2 = new Vector(pts[4], pts[2]).VectorProduct(new Vector(pts[4], pts[4].OffsetZ(1.0)));
		    // plane2 holds the second bisector and stands upright on the arc's plane. The first
		    // bisector meets it at the point equidistant from all three inputs, which is the
		    // circle's center.
		    Plane3D plane2 = new Plane3D(pts[4], v2, new Vector(0.0, 0.0, 1.0));
		    Point3D centPt = plane2.GetIntersectPoint(pts[3], v1);
		    // The endpoint whose direction makes the smaller angle with local +X becomes the
		    // start, while the middle point only fixes the circle. For local points (1,0), (0,1)
		    // and (-1,0), the center is the origin, the angles are 0 and π, and arcPnts[0] starts
		    // the arc. Equal angles make both ends arcPnts[2].
		    double ang1 = GeometricOperations.GetAngle(Vector.PosXAxis, new Vector(centPt, pts[0]).Normalize);
		    double ang2 = GeometricOperations.GetAngle(Vector.PosXAxis, new Vector(centPt, pts[2]).Normalize);
		    this.center = this.Plane.GetCoordInGlobal(centPt);
			this.sPoint = ang1 < ang2 ? arcPnts[0].Clone() : arcPnts[2].Clone();
			this.ePoint = ang1 > ang2 ? arcPnts[0].Clone() : arcPnts[2].Clone();
			this.radius = this.center.GetDistance(this.sPoint);
		}

	    public Point3DList GetOutline(double divAngle)
	    {
	        ArcIntersect ai = new ArcIntersect(this.center, this.sPoint, this.ePoint);
	        Point3DList pl = MathRebar.GetArcPointsInPlane(ai, divAngle);
	        return pl;
	    }

	    public Arc2D GetArc2D(Plane3D plane)
		{
			Point3D pt = plane.GetCoord(this.SPoint);
			Point2D p0 = pt.ToPoint2D;
			// Outline[2], the third point of the 18-step outline, serves as Arc2D's interior
			// point, so the outline must hold at least three points.
			Point2D p1 = plane.GetCoord(this.Outline[2]).ToPoint2D;
			Point2D p2 = plane.GetCoord(this.EPoint).ToPoint2D;

		    Arc2D a2d = new Arc2D(p0, p1, p2);

		    return a2d;
		}
	}
}
