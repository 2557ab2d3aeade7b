using System;
using NetTopologySuite.Geometries;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Homogeneous geometric tool
	/// </summary>
	public class GeometryEngine
    {
        public GeometryEngine()
        {
        }

        /// <summary>
        ///   Given two line segments defined by four points, determine if the line segments 
        ///   intersect, and return this intersection point.  The method is based on 
        ///   calculation of two parametric equations method. If the intersection point is not
        ///   on the two line segements, but in other point on the two lines, then returns 
        ///   false.
        /// </summary>
        /// <param name="P1">start point of one line</param>
        /// <param name="P2">end point of one line</param>
        /// <param name="P3">start point of the other line</param>
        /// <param name="P4">end point of the other line</param>
        /// <param name="IntersectPoint">Out Intersect Point</param>
        /// <returns>BOO -- Return true if line intersect</returns>
        public static bool GetLineIntersectPoint2D(Point3D P1, Point3D P2, Point3D P3, Point3D P4, ref Point3D IntersectPoint)
        {
            double dx34 = P4.x - P3.x;
            double dx12 = P2.x - P1.x;

            double dy34 = P4.y - P3.y;
            double dy12 = P2.y - P1.y;

            // Root equations and prevent divisors to be zero -> NaN
            double fDenominatorA = (dx34 * dy12) - (dx12 * dy34);
            // fDenominatorB is always -fDenominatorA, so both tests amount to one check that the
            // segments are not parallel or collinear.
            double fDenominatorB = (dx12 * dy34) - (dx34 * dy12);

            if (fDenominatorA != 0.0 && fDenominatorB != 0.0)
            {
                // Parametric equation of the two lines : P := P1a + t1 * (P2a - P1a), P := P3a + t2 * (P4a - P3a)
                double t1 = ((dx34 * P3.y) + (dy34 * P1.x) - (dy34 * P3.x) - (dx34 * P1.y)) / (fDenominatorA);
                double t2 = ((dx12 * P1.y) + (dy12 * P3.x) - (dx12 * P3.y) - (dy12 * P1.x)) / (fDenominatorB);

                // distance of point on the line in range 0 ~ 1. not, point is out of line.
                if (t1 > -M.V_LGL_LINE_INTERSECT_EPSILON && t1 < (1.0f + M.V_LGL_LINE_INTERSECT_EPSILON) &&
                    t2 > -M.V_LGL_LINE_INTERSECT_EPSILON && t2 < (1.0f + M.V_LGL_LINE_INTERSECT_EPSILON))
                {
                    IntersectPoint.x = P1.x + (dx12 * t1);
                    IntersectPoint.y = P1.y + (dy12 * t1);
                    // Only x and y are used, so the result always lies in the z=0 plane.
                    IntersectPoint.z = 0.0;

                    return true;
                }
            }

            // When there is no hit, the caller's point is reset to the origin rather than left as
            // it was.
            IntersectPoint.ChangeValue(0.0, 0.0, 0.0);
            return false;
        }

        //! Determine if given point is within a rectangular or non-rectangular polygon.
        /*!
         *  This method uses the Point-in-Polygon by Angle Summation method.
         *  
         *  Algorithm:
         *  The algorithm uses the given coordinates of the polygon to determine the 
         *  angles between the given point and the vertices of the polygon. All angles 
         *  are subtended into one angle. If the given point lies outside the polygon, 
         *  the subtended angle will be zero; if it lies within the polygon, the 
         *  subtended angle will be 2*PI (approximately 6.28).
         *
         *  A point lying on an edge of the polygon is not regarded as within.
         *
         * \param arPolygon Polygon to check if given point lies within
         * \param point Given point in Point3D class
         * \return BOOL -- Indicates whether the given point is within the give polygon.
         */
        public static bool IsWithin2DByAngle(Point3DList arPolygon, Point3D point)
        {
            Point3D MinCoord = new Point3D();
            Point3D MaxCoord = new Point3D();

            // Check if the number of vertices of the polygon is less than 3.
            // If so return.
            if (arPolygon.Count < 3) return false;

            MinCoord = arPolygon[0];
            MaxCoord = arPolygon[0];

            // If Point3D is a reference type, these writes clear z on the first vertex of the
            // polygon itself; the bounding box only uses x and y.
            MinCoord.z = 0.0;   // for remove z-componet
            MaxCoord.z = 0.0;   // for remove z-componet

            Point3D pt = new Point3D();
            int iNumPoints = arPolygon.Count;
            // Find the Min-Max coordinate to establish region.

            for (int iPointIndex = 1; iPointIndex < iNumPoints; iPointIndex++)
            {
                if (GeometricOperations.CheckAPointExistInALine(point, arPolygon[iPointIndex - 1], arPolygon[iPointIndex])) return false;

                pt = arPolygon[iPointIndex];

                if (MinCoord.x > pt.x) MinCoord.x = pt.x;
                if (MinCoord.y > pt.y) MinCoord.y = pt.y;

                if (MaxCoord.x < pt.x) MaxCoord.x = pt.x;
                if (MaxCoord.y < pt.y) MaxCoord.y = pt.y;
            }

            // First find out whether the point is outside the polygon. If so then return false.
            if ((!(MinCoord.x <= point.x && MinCoord.y <= point.y)) || (!(MaxCoord.x >= point.x && MaxCoord.y >= point.y)))
                return false;

            // The bounding-box rejection above is inclusive and runs before the more costly angle
            // sum.
            Point3DList UnitVector = new Point3DList();
            Point3D Vector = new Point3D();
            double vx, vy, vz;
            int j;

            // Converting the given polygon vertices into unit vectors.
            for (j = 0; j < iNumPoints; j++)
            {
                pt = arPolygon[j];

                vx = pt.x - point.x;
                vy = pt.y - point.y;
                vz = pt.z - point.z;

                // A point equal to a vertex gives a zero vector that MakeUnitV leaves unchanged;
                // VAngle3D then rejects that pair, so its angle is skipped.
                GMU.MakeUnitV(ref vx, ref vy, ref vz);
                Vector.ChangeValue(vx, vy, vz);
                // Vector is reused on every pass; if Point3D is a reference type, the list holds
                // the same object many times.
                UnitVector.Add(Vector);
            }

            int UnitVectorCount = UnitVector.Count;			// Number of Unit Vectors (same as number of vertices)

            double SumOfAngles = 0.0;    // Interior angle of the polygon
            double fAngle = 0.0;	    // Angle between the two vectors
            double CrossPrd = 0.0;	// Cross Product


            // Calculating the angle between the vectors.
            for (int i = 0; i < UnitVectorCount; i++)
            {
                if (i == (UnitVectorCount - 1)) // last one
                {
                    if (GMU.VAngle3D(UnitVector[i], UnitVector[0], ref fAngle))
                    {
                        // A zero angle on the closing pair ends the loop, but since this is the
                        // last pass nothing else is skipped.
                        if (GMU.IsZero(fAngle)) break;

                        Point3D preV = UnitVector[i];
                        // Determine clockwise or counter clockwise.
                        CrossPrd = preV.x * UnitVector[0].y - UnitVector[i].y * UnitVector[0].x;
                        if (CrossPrd < 0) fAngle = -fAngle;

                        SumOfAngles += fAngle;
                    }
                }
                else if (GMU.VAngle3D(UnitVector[i], UnitVector[i + 1], ref fAngle) && !GMU.IsZero(fAngle))
                {
                    Point3D preV = UnitVector[i];
                    // Determine clockwise or counter clockwise.
                    CrossPrd = preV.x * UnitVector[i + 1].y - UnitVector[i].y * UnitVector[i + 1].x;
                    if (CrossPrd < 0) fAngle = -fAngle;

                    SumOfAngles += fAngle;
                }
            }

            double M_TWO_PI = 2 * Math.PI;
            // The absolute value makes the test work for both clockwise and counter-clockwise
            // vertex order.
            SumOfAngles = Math.Abs(SumOfAngles);
            if (Math.Abs(SumOfAngles - M_TWO_PI) <= M.V_LGL_LINE_INTERSECT_EPSILON) return true;

            return false;
        }

        /// <summary>
        /// Determine if given line is within the given polygon.
        /// </summary>
        /// <param name="arPolygon">Polygon to check if given line lies within</param>
        /// <param name="LP1">start point of the line</param>
        /// <param name="LP2">end point of the line</param>
        /// <returns>Indicates whether the given line is within the given polygon.</returns>
        public static bool IsWithin2D(Point3DList arPolygon, Point3D LP1, Point3D LP2)
        {
            Point3D IntersectPoint = new Point3D();
            Point3D PP1 = new Point3D();
            Point3D PP2 = new Point3D();

            int iCount = arPolygon.Count;
            if (iCount < 3) return false;

            for (int i = 0; i < iCount; i++)
            {
                if (i == (iCount - 1))
                {
                    PP1 = arPolygon[i];
                    PP2 = arPolygon[0];
                }
                else
                {
                    PP1 = arPolygon[i];
                    PP2 = arPolygon[i + 1];
                }

                // Any edge crossing, including a touch at an end within the slack, rejects the
                // line, so a line with an endpoint on the boundary is never within.
                if (GetLineIntersectPoint2D(LP1, LP2, PP1, PP2, ref IntersectPoint)) return false;
            }

            // With no edge crossed, the line is inside exactly when both endpoints are inside.
            if (IsWithin2DByAngle(arPolygon, LP1) && IsWithin2DByAngle(arPolygon, LP2)) return true;
            
            return false;
        }

		/// <summary>
		/// Checks if line segment intersects with shape
		/// </summary>
		/// <param name="arPolygon"></param>
		/// <param name="LP1"></param>
		/// <param name="LP2"></param>
		/// <param name="IntersectPoint"></param>
		/// <returns></returns>
		public static bool IsIntersect2D(Point3DList arPolygon, Point3D LP1, Point3D LP2, ref Point3D IntersectPoint)
		{
			Point3D PP1 = new Point3D();
			Point3D PP2 = new Point3D();

			int iCount = arPolygon.Count;
			if (iCount < 3) return false;

			for (int i = 0; i < iCount; i++)
			{
				if (i == (iCount - 1))
				{
					PP1 = arPolygon[i];
					PP2 = arPolygon[0];
				}
				else
				{
					PP1 = arPolygon[i];
					PP2 = arPolygon[i + 1];
				}

				// Stops at the first edge hit in vertex order, not at the hit nearest LP1.
				if (GetLineIntersectPoint2D(LP1, LP2, PP1, PP2, ref IntersectPoint)) return true;
			}

			return false;
		}
		
		/// <summary>
		/// Checks if line segment intersects with shape
		/// </summary>
		/// <param name="arPolygon"></param>
		/// <param name="LP1"></param>
		/// <param name="LP2"></param>
		/// <param name="IntersectPoints"></param>
		/// <returns></returns>
		public static bool IsIntersect2D(Point3DList arPolygon, Point3D LP1, Point3D LP2, ref Point3D [] IntersectPoints)
		{
			Point3D pt = new Point3D();
			Point3D PP1 = new Point3D();
			Point3D PP2 = new Point3D();

			int iCount = arPolygon.Count;
			// Polygons with fewer than three vertices never intersect and leave IntersectPoints
			// unchanged.
			if (iCount < 3) return false;

            int iPoint = 0;
			for (int i = 0; i < iCount; i++)
			{
				if (i == (iCount - 1))
				{
					PP1 = arPolygon[i];
					PP2 = arPolygon[0];
				}
				else
				{
					PP1 = arPolygon[i];
					PP2 = arPolygon[i + 1];
				}

				// IntersectPoints must hold at least two items. The same pt object is reused for
				// each call, which matters if Point3D is a reference type.
				if (GetLineIntersectPoint2D(LP1, LP2, PP1, PP2, ref pt)) 
				{
					IntersectPoints[iPoint++] = pt;
					// Returns true only after two hits; a single crossing gives false even though
					// the first slot has been written.
					if (iPoint==2) return true;
				}
			}

			return false;
        }

        public static double GetBulge(Plane3D plane, Point3D sttPoint, Point3D endPoint, double radius, bool inside)
        {
            // A null plane falls back to a default Plane3D before the points are projected to 2D.
            if (plane == null)
                plane = new Plane3D();
            Point2D pt1, pt2;
            pt1 = plane.GetProjectedPoint(sttPoint).ToPoint2D;
            pt2 = plane.GetProjectedPoint(endPoint).ToPoint2D;

            return Geo2D.GetBulge(pt1, pt2, radius, inside);
        }

        public static double GetBulge(Plane3D plane, Point3D sttPoint, Point3D endPoint, Point3D center, bool isCCW)
        {
            if (plane == null)
                plane = new Plane3D();
            Point2D pt1, pt2, center2;
            pt1 = plane.GetProjectedPoint(sttPoint).ToPoint2D;
            pt2 = plane.GetProjectedPoint(endPoint).ToPoint2D;
            center2 = plane.GetProjectedPoint(center).ToPoint2D;

            return Geo2D.GetBulge(pt1, pt2, center2, isCCW);

        }

        public static Point2D GetCentroid(Point2DList points)
        {
            int iNumPoints = points.Count;
            double vx = 0;
            double vy = 0;

            // This is the shoelace formula: A becomes the signed area, so it is negative for
            // clockwise order; the centroid formulas divide by 6A, so the sign cancels.
            double A = 0;
            double cx;
            double cy;
            double x1, y1, x2, y2;
            double Tmp;
            for (int i = 0; i < iNumPoints; i++)
            {
                int i2 = (i + 1) % iNumPoints;

                x1 = points[i].x;
                y1 = points[i].y;
                x2 = points[i2].x;
                y2 = points[i2].y;

                Tmp = x1 * y2 - y1 * x2;

                A += Tmp;

                vx += (x1 + x2) * Tmp;
                vy += (y1 + y2) * Tmp;
            }

            A /= 2.0;

            // A degenerate polygon (collinear points or fewer than three) has A = 0, and the
            // division gives NaN or infinity. Example: unit square (0,0),(1,0),(1,1),(0,1) gives A
            // = 1 and centroid (0.5, 0.5).
            cx = vx / (6.0 * A);
            cy = vy / (6.0 * A);

            return new Point2D(cx,cy);
        }
	}
}
