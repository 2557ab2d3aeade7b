// Stands in for the Syncfusion grid and tools: Syncfusion.Drawing, the brush descriptions that grid cells and
// gradient panels paint their background with.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None, Vertical, Horizontal, BackwardDiagonal }

    [Serializable]
    public class BrushInfoColorArrayList : List<Color>
    {
        public BrushInfoColorArrayList(Color[] colors) : base(colors) { }
    }

    /// <summary>A solid colour or a gradient running from BackColor (first colour) to ForeColor (last colour).</summary>
    [Serializable]
    public class BrushInfo
    {
        private readonly GradientStyle _style;
        private readonly Color[] _colors;

        public BrushInfo(Color color) : this(GradientStyle.None, new[] { color }) { }
        public BrushInfo(GradientStyle style, Color backColor, Color foreColor) : this(style, new[] { backColor, foreColor }) { }
        public BrushInfo(GradientStyle style, BrushInfoColorArrayList colors) : this(style, colors.ToArray()) { }

        private BrushInfo(GradientStyle style, Color[] colors)
        {
            _style = style;
            _colors = colors.Length > 0 ? colors : new[] { Color.Empty };
        }

        public Color BackColor { get { return _colors[0]; } }
        public Color ForeColor { get { return _colors.Length > 1 ? _colors[_colors.Length - 1] : Color.Empty; } }

        internal void Fill(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0 || BackColor.IsEmpty) return;
            if (_style == GradientStyle.None || _colors.Length < 2)
            {
                using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
                return;
            }
            LinearGradientMode mode = _style == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
                : _style == GradientStyle.Vertical ? LinearGradientMode.Vertical : LinearGradientMode.BackwardDiagonal;
            using (var b = new LinearGradientBrush(r, _colors[0], _colors[_colors.Length - 1], mode))
            {
                if (_colors.Length > 2)
                {
                    var blend = new ColorBlend(_colors.Length) { Colors = _colors, Positions = new float[_colors.Length] };
                    for (int i = 0; i < _colors.Length; i++) blend.Positions[i] = (float)i / (_colors.Length - 1);
                    b.InterpolationColors = blend;
                }
                g.FillRectangle(b, r);
            }
        }
    }
}
