/*
 * Describes a circle in a 3D plane by its center and radius, and derives its outline by sampling
 * an arc. The arc starts and ends at the same point, one radius along the plane's X axis from the
 * center.
 */
namespace NORBEVIA.MathLib
{
    public class Circle3D : Geometry
    {
        #region Fields (2) 

        private Point3D center = new Point3D();

        private double radius;

        #endregion Fields 

        #region Constructors (1) 

        public Circle3D(Plane3D plane, Point3D centerPt, double radius)
        {
            // With a null plane a message box is shown and construction stops, so Plane stays
            // unassigned, center keeps its default Point3D and radius stays 0.
            if (plane == null)
            {
                System.Windows.Forms.MessageBox.Show("Error : Plane is null.");
                return;
            }

            this.Plane = plane.Clone();
            this.center = centerPt;
            this.radius = radius;
        }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        ///  Circle 3차원 기하학적 모형의 중심
        /// </summary>
        public Point3D Center
        {
            get { return this.center; }
        }

        /// <summary>
        /// Circle 3차원 기하학적 모형의 반지름
        /// </summary>
        public double Radius
        {
            get { return this.radius; }
        }

        public override Point3DList Outline
        {
            get
            {
                Point3D pt = this.center + (this.Plane.XAxis * this.radius);
                ArcIntersect arc = new ArcIntersect(this.center, pt, pt);

                return MathRebar.GetArcPointsInPlane(arc, 360.0 / 20.0);
            }
        }

        #endregion Properties 
    }
}
