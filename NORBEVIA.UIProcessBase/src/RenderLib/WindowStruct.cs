/*
 * Describes a window opening in the wall's 2D frame. DistanceL is its horizontal offset along the
 * wall and DistanceH is the height of its bottom edge.
 */
namespace NORBEVIA.UIProcess.Base.RenderLib
{
    public struct WindowStruct
    {
        private float _distanceL;
        private float _distanceH;
        private float _width;
        private float _height;

        #region properties
        public float DistanceL
        {
            get { return _distanceL; }
            set { _distanceL = value; }
        }
        public float DistanceH
        {
            get { return _distanceH; }
            set { _distanceH = value; }
        }
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }
        #endregion

        public WindowStruct(float distL, float distH, float width, float height)
        {
            _distanceL = distL;
            _distanceH = distH;
            _width = width;
            _height = height;
        }

        public Render.POINT2D[] GetBoundaryPoints()
        {
            Render.POINT2D[] ret = new Render.POINT2D[4];
            // thk is an inset applied to both sides. It is 0 here, so the corners sit exactly on
            // the opening's edges.
            float thk = 0;

            // 윈도우 오픈
            ret[0].X = _distanceL + _width - thk;
            ret[0].Y = _distanceH;

            ret[1].X = _distanceL + thk;
            ret[1].Y = _distanceH;

            ret[2].X = _distanceL + thk;
            ret[2].Y = _distanceH + _height;

            ret[3].X = _distanceL + _width - thk;
            ret[3].Y = _distanceH + _height;

            return ret;
        }
    }
}
