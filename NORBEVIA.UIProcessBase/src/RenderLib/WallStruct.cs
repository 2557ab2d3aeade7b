/*
 * Holds one wall as a plan line with thickness, top elevation, height and an offset at each end,
 * all in mm. It derives two kinds of geometry from it. The first is a wall-local 2D rectangle,
 * with its centre, which door and window rectangles share as their frame. The second is a pair of
 * 3D points at mid-height that GetWallLocation computes through the Geo2D helpers.
 */
using NORBEVIA.MathLib;

namespace NORBEVIA.UIProcess.Base.RenderLib
{
    public struct WallStruct
    {
        private Point2D _sttPt;
        private Point2D _endPt;
        /// <summary>
        /// The unit comments on these fields say mm, so every value derived from them is in mm as
        /// well.
        /// </summary>
        private float _thk; // mm
        private float _zTop; // mm
        private float _height; // mm
        private float _eccSttDist; // mm
        private float _eccEndDist; // mm

        #region properties
        public Point2D SttPt
        {
            get { return _sttPt; }
            set { _sttPt = value; }
        }
        public Point2D EndPt
        {
            get { return _endPt; }
            set { _endPt = value; }
        }
        public float Thickness
        {
            get { return _thk; }
            set { _thk = value; }
        }
        public float FZTop
        {
            get { return _zTop; }
            set { _zTop = value; }
        }
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public float EccSttDist
        {
            get { return _eccSttDist; }
            set { _eccSttDist = value; }
        }
        public float EccEndDist
        {
            get { return _eccEndDist; }
            set { _eccEndDist = value; }
        }
        #endregion

        public WallStruct(Point2D tSttPt, Point2D tEndPt, float fThk, float fZTop, float fHeight, float fEccSttDist, float fEccEndDist)
        {
            _sttPt = tSttPt;
            _endPt = tEndPt;
            _thk = fThk;
            _zTop = fZTop;
            _height = fHeight;
            _eccSttDist = fEccSttDist;
            _eccEndDist = fEccEndDist;
        }


        /// <summary>
        /// 벽체 단위길이 중심점을 리턴
        /// </summary>
        /// <returns></returns>
        public Render.POINT2D GetCentroid()
        {
            Render.POINT2D ret = new Render.POINT2D();

            // X is half the plan length of the wall, from start to end, and Y is half its height.
            // For a wall from (0,0) to (3000,4000) that is 3000 high, the length is 5000, so the
            // result is (2500,1500). This is the centre of the rectangle built by
            // GetWallBoundaryPoints.
            ret.X = (float)(System.Math.Pow((System.Math.Pow(_endPt.x - _sttPt.x, 2.0) + System.Math.Pow(_endPt.y - _sttPt.y, 2.0)), 0.5) * 0.5);
            ret.Y = (float)(_height * 0.5);

            return ret;
        }

        /// <summary>
        /// 3D - 벽체 그룹을 생성하기 위해 벽체의 실제 X, Y, Z 좌표를 리턴
        /// </summary>
        /// <param name="sPt"></param>
        /// <param name="ePt"></param>
        public void GetWallLocation(out Render.POINT3D sPt, out Render.POINT3D ePt)
        {
            sPt = new Render.POINT3D();
            ePt = new Render.POINT3D();
            Point2D[] twoPt;

            // Only the absolute offset goes to the helper, and the sign of _eccSttDist then
            // chooses between the two returned points. A positive value takes index 1.
            twoPt = Geo2D.GetBothPointsOfCrossDirection(_sttPt, _endPt, System.Math.Abs(_eccSttDist), 0.0);
            Point2D midSttPt = _eccSttDist > 0 ? twoPt[1] : twoPt[0];

            // This call passes the end and start points in reverse order. The sign test also picks
            // the opposite index from the start case: a positive value takes index 0.
            twoPt = Geo2D.GetBothPointsOfCrossDirection(_endPt, _sttPt, System.Math.Abs(_eccEndDist), 0.0);
            Point2D midEndPt = _eccEndDist > 0 ? twoPt[0] : twoPt[1];

            // The last call is anchored at half the distance between the two offset ends and uses
            // _thk as its offset. It yields the two output points.
            double dist = midSttPt.GetDistance(midEndPt) * 0.5;
            twoPt = Geo2D.GetBothPointsOfCrossDirection(midSttPt, midEndPt, _thk, dist);

            sPt.X = (float)twoPt[0].x;
            sPt.Y = (float)twoPt[0].y;
            // Z is the wall's mid-height, below its top. With _zTop 3000 and _height 3000, Z is
            // 1500. Both output points share this Z.
            sPt.Z = (float)(_zTop - _height * 0.5);

            ePt.X = (float)twoPt[1].x;
            ePt.Y = (float)twoPt[1].y;
            ePt.Z = sPt.Z;
        }

        /// <summary>
        /// Returns the wall face as a rectangle from (0,0) to (plan length, height), listed
        /// counter-clockwise with Y pointing up. Door and window corners are given in this same
        /// frame.
        /// </summary>
        public Render.POINT2D[] GetWallBoundaryPoints()
        {
            Render.POINT2D[] ret = new Render.POINT2D[4];

            float len = (float)System.Math.Pow((System.Math.Pow(_endPt.x - _sttPt.x, 2.0) + System.Math.Pow(_endPt.y - _sttPt.y, 2.0)), 0.5);

            ret[0].X = 0;
            ret[0].Y = 0;

            ret[1].X = len;
            ret[1].Y = 0;

            ret[2].X = len;
            ret[2].Y = _height;

            ret[3].X = 0;
            ret[3].Y = _height;

            return ret;
        }
    }
}
