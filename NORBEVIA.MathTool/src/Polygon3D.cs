using System.Windows.Forms;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// 3D 평면상의 다각형
    /// </summary>
    public class Polygon3D : Geometry
    {
        #region 속성변수
        /// <summary>
        /// 각 Line은 Point.Next나 Point.Before를 통해서 접근할 수도 있음.
        /// </summary>
        private Point3DList outline;
        
        /// <summary>
        /// outline
        /// </summary>
        public override Point3DList Outline
        {
            get
            {
                return outline.Clone();
            }
        }
        #endregion

        #region 생성자
        /// <summary>
        /// Polygon을 Point3D List로 생성합니다.
        /// </summary>
        /// <param name="polyPnts"></param>
        public Polygon3D(Point3D[] polyPnts)
        {
            // A null or empty input leaves outline null, so Outline will then throw.
            if (polyPnts == null || polyPnts.Length == 0)
            {
                MessageBox.Show("Error : Polygon을 생성하기 위해서는 3개 이상의 점이 필요합니다.");
                return;
            }

            try
            {
                // One or two points throw on the index here and are caught below; the first three
                // points define the plane, so they must not be collinear.
                Plane3D tmpPlane = new Plane3D(polyPnts[0], polyPnts[1], polyPnts[2]);

                for (int i = 3; i < polyPnts.Length; i++)
                {
                    // Any later point off the plane aborts with a message and an exception, leaving
                    // Plane and outline unset.
                    if (!tmpPlane.Contain(polyPnts[i]))
                    {
                        string strMessageBox =
                        string.Format("Error : {0}개의 점이 같은 Plane에 존재하지 않습니다.",
                        polyPnts.Length);
                        MessageBox.Show(strMessageBox);
                        throw new System.ArgumentException(strMessageBox, "polyPnts");
                    }
                }
                Plane = tmpPlane;
                outline = new Point3DList(polyPnts);
            }
            catch (System.Exception ex) when ((ex as System.ArgumentException)?.ParamName != "polyPnts")
            {
                MessageBox.Show("Error : Plane을 생성할 수 없습니다.");
                throw;
            }

        }
        /// <summary>
        /// Polygon을 Point3D List로 생성합니다.
        /// </summary>
        /// <param name="polyPnts"></param>
        public Polygon3D(Point3DList polyPnts) : this(polyPnts.ExtractToPoint3DArray()) {	 }
        #endregion
    }
}
