/*
 * Describes a rectangle lying in a Plane3D, stored as a four-corner outline in global coordinates.
 * One constructor lays out the corners in the plane's local coordinates from a base point, a
 * height and a width, optionally centring them on the base point, and then converts them to
 * global. The other takes four given points and requires the fourth to lie in the plane of the
 * first three. Invalid input shows a message box and returns, leaving the outline in its initial
 * state.
 */
namespace NORBEVIA.MathLib
{
    public class Rectangle3D : Geometry
    {
        private Point3D basePoint;

        private double height;

        private double width;

        private Point3DList outline = new Point3DList();

        /// <summary>
        /// These setters only store the value; the outline built by the constructor is not
        /// recomputed.
        /// </summary>
        public Point3D BasePoint
        {
            get { return basePoint; }
            set { basePoint = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public override Point3DList Outline
        {
            get
            {
                return outline.Clone();
            }
        }

        public Rectangle3D(Plane3D plane, Point3D basePnt, double height, double width, bool isBasePntCenter)
        {
            // plane Null check

            if (plane == null)
            {
                System.Windows.Forms.MessageBox.Show("Error : Plane is null.");
                return;
            }

            this.Plane = plane;
            this.basePoint = basePnt;
            this.height = height;
            this.width = width;

            // UCS좌표로 어울린에 표현. (Local)
            Point3D p = this.Plane.GetCoord(basePnt);
            // The corners are built from p, the base point's position in the plane's local
            // coordinates.
            this.outline.Add(p);
            this.outline.Add(p.OffsetY(height));
            this.outline.Add(p.OffsetY(height).OffsetX(width));
            // Each offset is from the base p, so the corners are p, p+h in y, p+w in x and h in y, p+w in x.
            this.outline.Add(p.OffsetX(width));

            // center기준이면 좌표를(local기준) offset
            if (isBasePntCenter)
            {
                // Shifting by (-width/2, -height/2, 0) moves the base point from a corner to the
                // centre. For width 4 and height 2, the corners (0,0), (0,2), (4,2), (4,0) become
                // (-2,-1), (-2,1), (2,1), (2,-1).
                this.outline.OffsetMe(-width / 2, -height / 2, 0);
            }

            // 다시 global좌표계로
            this.outline = this.Plane.GetCoordInGlobal(outline);

        }

        public Rectangle3D(Plane3D plane, Point3D cornerPnt, double height, double width) : this(plane, cornerPnt, height, width, false)
        {

        }

        public Rectangle3D(Point3D[] rectPnts)
        {
            // Only the point count and the coplanarity of the fourth point are checked; right
            // angles and side lengths are not.
            if (rectPnts == null || rectPnts.Length != 4)
            {
                System.Windows.Forms.MessageBox.Show("Error : Rectangle을 생성하기 위해서는 4개의 점이 필요합니다.");
                return;
            }

            try
            {
                Plane3D plane = new Plane3D(rectPnts[0], rectPnts[1], rectPnts[2]);

                if (!plane.Contain(rectPnts[3]))
                {
                    System.Windows.Forms.MessageBox.Show("Error : 4개의 점이 같은 Plane에 존재하지 않습니다.");
                    return;
                }
                else
                {
                    this.Plane = plane;
                    this.outline = new Point3DList(rectPnts);
                }

            }
            catch
            {
                // Any exception from building the plane or testing the fourth point is caught and
                // reported here.
                System.Windows.Forms.MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
            }
        }

        public Rectangle3D(Point3DList rectPnts) : this(rectPnts.ExtractToPoint3DArray())
        {
        }
    }
}
