/*
 * Holds an arc as a centre and two end points, plus two lengths Len1 and Len2, and derives its
 * radius and arc length from those points. It converts to Arc3D or Arc2D on demand, and Move
 * returns a shifted copy.
 */
using System;

namespace NORBEVIA.MathLib
{
    public struct ArcIntersect
    {
        public Point3D Pnt1;
        public Point3D Pnt2;
        public Point3D Cent;
        public double Len1;
        public double Len2;
        /// <summary>
        /// Radius is measured to Pnt1 only, and the distance to Pnt2 is not checked.
        /// </summary>
        public double Radius { get { return Cent.GetDistance(Pnt1); } }
        public double ArcLen 
        {
            get
            {
                // The degree conversion cancels out, so the result equals Radius times |ang|;
                // radius 2 with ang π/2 gives π.
                double ang = GeometricOperations.GetAngle(new Vector(Cent, Pnt1), new Vector(Cent, Pnt2));
                // Uses the angle between the two radius vectors, so ang = π/2
                // gives 90° and a quarter circle, and ang = 0 gives zero length.
                return 2 * Math.PI * Radius * (Math.Abs(ang) * 180 / Math.PI) / 360.0;
            }
        }
        public Arc3D ToArc3D { get { return new Arc3D(Cent, Pnt1, Pnt2); } }
        public Arc2D ToArc2D { get { return ToArc3D.ToArc2D; } }
        
        public ArcIntersect(Point3D cent, Point3D pnt1, Point3D pnt2) 
        {
            Cent = cent;
            Pnt1 = pnt1;
            Pnt2 = pnt2;
            // Len1 and Len2 start at zero so every field is assigned.
            Len1 = 0;
            Len2 = 0;
        }
        public ArcIntersect Move(Vector vector)
        {
            ArcIntersect newStruct = new ArcIntersect();
            newStruct.Pnt1 = this.Pnt1.Moved(vector, 1);
            newStruct.Pnt2 = this.Pnt2.Moved(vector, 1);
            newStruct.Cent = this.Cent.Moved(vector, 1);
            // Len1 and Len2 are copied unchanged, and only the three points are shifted.
            newStruct.Len1 = this.Len1;
            newStruct.Len2 = this.Len2;
            return newStruct;
        }
        public Arc2D GetArc2D(Plane3D plane)
        {
            Arc3D arc3D = this.ToArc3D;
            return arc3D.GetArc2D(plane);
        }
    }
}
