// Stands in for the Janus UI controls (Janus.Windows.UI): the shared enums and the format styles,
// a small working replacement on Windows Forms.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, True, False }

    public enum TriState { Empty, True, False }

    public enum VisualStyle { Standard, Office2003, Office2007, VS2005 }

    public enum BackgroundGradientMode { None, WindowsXP, ForwardDiagonal }

    public enum DropDownAnimation { None }

    /// <summary>Colours and font of one part or state; owners read it when they paint.</summary>
    public class UIFormatStyle
    {
        private Color _backColor = Color.Empty, _backColorGradient = Color.Empty, _foreColor = Color.Empty;
        private Font _font;
        private TriState _fontBold = TriState.Empty, _fontItalic = TriState.Empty;
        private BackgroundGradientMode _gradientMode = BackgroundGradientMode.None;

        /// <summary>Raised when any value changes, so the owning control repaints.</summary>
        internal event EventHandler Changed;

        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Color BackColorGradient { get { return _backColorGradient; } set { _backColorGradient = value; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
        public Font Font { get { return _font; } set { _font = value; OnChanged(); } }
        public TriState FontBold { get { return _fontBold; } set { _fontBold = value; OnChanged(); } }
        public TriState FontItalic { get { return _fontItalic; } set { _fontItalic = value; OnChanged(); } }
        public BackgroundGradientMode BackgroundGradientMode { get { return _gradientMode; } set { _gradientMode = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        internal Color Back(Color fallback) { return _backColor.IsEmpty ? fallback : _backColor; }

        internal Color Fore(Color fallback) { return _foreColor.IsEmpty ? fallback : _foreColor; }

        /// <summary>The style's font (or the fallback) with its bold and italic settings applied.</summary>
        internal Font GetFont(Font fallback)
        {
            Font f = _font ?? fallback;
            FontStyle st = f.Style;
            if (_fontBold == TriState.True) st |= FontStyle.Bold; else if (_fontBold == TriState.False) st &= ~FontStyle.Bold;
            if (_fontItalic == TriState.True) st |= FontStyle.Italic; else if (_fontItalic == TriState.False) st &= ~FontStyle.Italic;
            return st == f.Style ? f : new Font(f, st);
        }

        /// <summary>Fills r with the back colour, blended into the gradient colour when a gradient mode is set.</summary>
        internal void Fill(Graphics g, Rectangle r, Color fallback)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            Color back = Back(fallback);
            if (_gradientMode != BackgroundGradientMode.None && !_backColorGradient.IsEmpty)
            {
                LinearGradientMode mode = _gradientMode == BackgroundGradientMode.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.Vertical;
                using (Brush b = new LinearGradientBrush(r, back, _backColorGradient, mode)) g.FillRectangle(b, r);
            }
            else
            {
                using (Brush b = new SolidBrush(back)) g.FillRectangle(b, r);
            }
        }
    }

    /// <summary>The format styles of the states of an item (normal, selected, pressed, hot, disabled).</summary>
    public class UIStateStyles
    {
        private readonly UIFormatStyle _format = new UIFormatStyle(), _selected = new UIFormatStyle(),
            _pressed = new UIFormatStyle(), _hot = new UIFormatStyle(), _disabled = new UIFormatStyle();

        public UIFormatStyle FormatStyle { get { return _format; } }
        public UIFormatStyle SelectedFormatStyle { get { return _selected; } }
        public UIFormatStyle PressedFormatStyle { get { return _pressed; } }
        public UIFormatStyle HotFormatStyle { get { return _hot; } }
        public UIFormatStyle DisabledFormatStyle { get { return _disabled; } }
    }
}
