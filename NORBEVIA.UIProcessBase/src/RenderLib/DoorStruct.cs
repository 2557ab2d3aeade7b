/*
 * Describes a door opening as a rectangle in the wall's 2D plane, placed Distance along the wall
 * from its start and running from the floor up to Height.
 */
namespace NORBEVIA.UIProcess.Base.RenderLib
{
    public struct DoorStruct
    {
        private float _distance;
        private float _width;
        private float _height;

        #region properties
        public float Distance
        {
            get { return _distance; }
            set { _distance = value; }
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

        public DoorStruct(float dist, float width, float height)
        {
            _distance = dist;
            _width = width;
            _height = height;
        }

        /// <summary>
        /// Corners are listed bottom-left, top-left, top-right, bottom-right, which is clockwise
        /// with Y pointing up. For example, Distance 1000, Width 900 and Height 2100 give (1000,0),
        /// (1000,2100), (1900,2100), (1900,0).
        /// </summary>
        public Render.POINT2D[] GetWallBoundaryPoints()
        {
            Render.POINT2D[] ret = new Render.POINT2D[4];

            ret[0].X = _distance;
            ret[0].Y = 0;

            ret[1].X = _distance;
            ret[1].Y = _height;

            ret[2].X = _distance + _width;
            ret[2].Y = _height;

            ret[3].X = _distance + _width;
            ret[3].Y = 0;

            return ret;
        }
    }
}
