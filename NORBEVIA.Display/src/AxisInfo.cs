/*
 * Holds the data for one axis: its start and end points, its offset from a base axis, its label
 * text, and whether and where a symbol is shown. Each property reads or writes its field directly
 * with no checks.
 */
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// As a struct, an assigned or returned AxisInfo is a copy, so setting a property on that copy
    /// leaves the original unchanged.
    /// </summary>
    public struct AxisInfo
    {
        private bool _hasSymbol;
        /// <summary>
        /// Null on a default AxisInfo, since nothing sets it.
        /// </summary>
        private string _text;
        private Point2D _pointStart, _pointEnd;
        private AxisSymbolLocation _symbolLocation;

        /// <summary>
        /// 相对基轴的距离，沿着基轴的方向，从起始点到坐标轴的距离；正数表示右下方，负数表示左上方
        /// </summary>
        private double _dist;

        #region Public Properties

        public double Dist
        {
            get { return _dist; }
            set { _dist = value; }
        }

        public bool HasSymbol
        {
            get { return _hasSymbol; }
            set { _hasSymbol = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Point2D PointStart
        {
            get { return _pointStart; }
            set { _pointStart = value; }
        }

        public Point2D PointEnd
        {
            get { return _pointEnd; }
            set { _pointEnd = value; }
        }

        public AxisSymbolLocation SymbolLocation
        {
            get { return _symbolLocation; }
            set { _symbolLocation = value; }
        }

        #endregion
    }
}
