// Stands in for the Syncfusion grid and tools: the grid's style objects (Syncfusion.Windows.Forms.Grid). A style
// keeps only the values set on it; the grid lays styles over each other (base styles by name, table, ranges, cell)
// to find what a cell shows.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>
    /// This stub's GridBorderStyle has only the members shown, while Syncfusion's enum has more
    /// border styles.
    /// </summary>
    public enum GridBorderStyle { None, Solid, Dot, RaisedInset, FlatTrackSolid, ThinSolid }
    /// <summary>
    /// This stub's GridBorderWeight has only Thin, while Syncfusion's enum also has thinner and
    /// thicker weights.
    /// </summary>
    public enum GridBorderWeight { Thin }
    public enum GridCellAppearance { Flat, Standard }
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridVerticalAlignment { Top, Middle, Bottom }
    public enum GridTextAlign { Default, Left }
    /// <summary>
    /// Syncfusion's GridShowButtons also has ShowCurrentCell and ShowCurrentRow, and its
    /// GridDropDownStyle below also has Exclusive; this stub keeps only the members shown.
    /// </summary>
    public enum GridShowButtons { Hide, Show }
    public enum GridDropDownStyle { Editable, AlwaysDropDown }

    [Serializable]
    public class GridBorder
    {
        public GridBorder(GridBorderStyle style) : this(style, Color.Empty, GridBorderWeight.Thin) { }
        public GridBorder(GridBorderStyle style, Color color) : this(style, color, GridBorderWeight.Thin) { }
        public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight)
        {
            Style = style; Color = color; Weight = weight;
        }

        public GridBorderStyle Style { get; }
        public Color Color { get; }
        public GridBorderWeight Weight { get; }

        /// <summary>
        /// Weight is ignored here: every border is drawn as one line with the default one-pixel
        /// pen. Each style other than None and Dot, RaisedInset included, comes out as a plain
        /// solid line, whereas Syncfusion draws its weights and its three-dimensional styles with
        /// their own look.
        /// </summary>
        internal void Draw(Graphics g, int x1, int y1, int x2, int y2)
        {
            if (Style == GridBorderStyle.None) return;
            using (var p = new Pen(Color.IsEmpty ? SystemColors.ControlDark : Color))
            {
                if (Style == GridBorderStyle.Dot) p.DashStyle = DashStyle.Dot;
                g.DrawLine(p, x1, y1, x2, y2);
            }
        }
    }

    [Serializable]
    public class GridBordersInfo
    {
        private GridBorder _top, _bottom, _left, _right;
        [NonSerialized] internal GridStyleInfo Owner;

        public GridBorder Top { get { return _top; } set { _top = value; Owner?.Changed(); } }
        public GridBorder Bottom { get { return _bottom; } set { _bottom = value; Owner?.Changed(); } }
        public GridBorder Left { get { return _left; } set { _left = value; Owner?.Changed(); } }
        public GridBorder Right { get { return _right; } set { _right = value; Owner?.Changed(); } }

        internal void Apply(GridBordersInfo s)
        {
            if (s._top != null) _top = s._top;
            if (s._bottom != null) _bottom = s._bottom;
            if (s._left != null) _left = s._left;
            if (s._right != null) _right = s._right;
        }

        internal void CopyFrom(GridBordersInfo s)
        {
            _top = s?._top; _bottom = s?._bottom; _left = s?._left; _right = s?._right;
            Owner?.Changed();
        }
    }

    [Serializable]
    public class GridFontInfo
    {
        private bool? _bold, _italic, _strikeout, _underline;
        private string _facename;
        private float? _size;
        private GraphicsUnit? _unit;
        [NonSerialized] internal GridStyleInfo Owner;
        private static readonly Dictionary<string, Font> Fonts = new Dictionary<string, Font>();

        public bool Bold { get { return _bold ?? false; } set { _bold = value; Owner?.Changed(); } }
        public bool Italic { get { return _italic ?? false; } set { _italic = value; Owner?.Changed(); } }
        public bool Strikeout { get { return _strikeout ?? false; } set { _strikeout = value; Owner?.Changed(); } }
        public bool Underline { get { return _underline ?? false; } set { _underline = value; Owner?.Changed(); } }
        public string Facename { get { return _facename ?? Control.DefaultFont.Name; } set { _facename = value; Owner?.Changed(); } }
        public float Size { get { return _size ?? Control.DefaultFont.SizeInPoints; } set { _size = value; Owner?.Changed(); } }
        public GraphicsUnit Unit { get { return _unit ?? GraphicsUnit.Point; } set { _unit = value; Owner?.Changed(); } }

        internal void Apply(GridFontInfo s)
        {
            _bold = s._bold ?? _bold; _italic = s._italic ?? _italic; _strikeout = s._strikeout ?? _strikeout;
            _underline = s._underline ?? _underline; _facename = s._facename ?? _facename; _size = s._size ?? _size; _unit = s._unit ?? _unit;
        }

        internal void CopyFrom(GridFontInfo s)
        {
            _bold = s._bold; _italic = s._italic; _strikeout = s._strikeout; _underline = s._underline;
            _facename = s._facename; _size = s._size; _unit = s._unit;
            Owner?.Changed();
        }

        /// <summary>The font these settings describe; one shared instance per distinct setting.</summary>
        internal Font ToFont()
        {
            FontStyle fs = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0)
                | (Strikeout ? FontStyle.Strikeout : 0) | (Underline ? FontStyle.Underline : 0);
            string key = Facename + "|" + Size + "|" + fs + "|" + Unit;
            lock (Fonts)
            {
                if (!Fonts.TryGetValue(key, out Font f))
                    Fonts[key] = f = new Font(Facename, Size > 0 ? Size : Control.DefaultFont.SizeInPoints, fs, Unit);
                return f;
            }
        }
    }

    /// <summary>The look and value of a cell, or of a layer (base, table, range style) laid over cells.</summary>
    [Serializable]
    public class GridStyleInfo
    {
        private Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly GridFontInfo _font = new GridFontInfo();
        private readonly GridBordersInfo _borders = new GridBordersInfo();
        [NonSerialized] internal Action OnChanged;

        public GridStyleInfo()
        {
            _font.Owner = this;
            _borders.Owner = this;
        }

        internal void Changed() { OnChanged?.Invoke(); }
        internal bool Has(string name) { return _values.ContainsKey(name); }
        private T Get<T>(string name, T dflt) { return _values.TryGetValue(name, out object o) ? (T)o : dflt; }
        private void Set(string name, object value) { _values[name] = value; Changed(); }

        public string BaseStyle { get { return Get("BaseStyle", ""); } set { Set("BaseStyle", value); } }
        public string CellType { get { return Get("CellType", "TextBox"); } set { Set("CellType", value); } }
        public GridCellAppearance CellAppearance { get { return Get("CellAppearance", GridCellAppearance.Flat); } set { Set("CellAppearance", value); } }
        public GridFontInfo Font { get { return _font; } }
        public GridBordersInfo Borders { get { return _borders; } set { _borders.CopyFrom(value); } }
        public GridHorizontalAlignment HorizontalAlignment { get { return Get("HorizontalAlignment", GridHorizontalAlignment.Left); } set { Set("HorizontalAlignment", value); } }
        public GridVerticalAlignment VerticalAlignment { get { return Get("VerticalAlignment", GridVerticalAlignment.Top); } set { Set("VerticalAlignment", value); } }
        public GridTextAlign TextAlign { get { return Get("TextAlign", GridTextAlign.Default); } set { Set("TextAlign", value); } }
        public BrushInfo Interior { get { return Get<BrushInfo>("Interior", null); } set { Set("Interior", value); } }
        public Color BackColor { get { return Interior?.BackColor ?? Color.Empty; } set { Interior = new BrushInfo(value); } }
        public Color TextColor { get { return Get("TextColor", SystemColors.WindowText); } set { Set("TextColor", value); } }
        public bool AllowEnter { get { return Get("AllowEnter", false); } set { Set("AllowEnter", value); } }
        public bool ReadOnly { get { return Get("ReadOnly", false); } set { Set("ReadOnly", value); } }
        public bool WrapText { get { return Get("WrapText", true); } set { Set("WrapText", value); } }
        public bool Clickable { get { return Get("Clickable", true); } set { Set("Clickable", value); } }
        public GridShowButtons ShowButtons { get { return Get("ShowButtons", GridShowButtons.Hide); } set { Set("ShowButtons", value); } }
        public object DataSource { get { return Get<object>("DataSource", null); } set { Set("DataSource", value); } }
        public string DisplayMember { get { return Get("DisplayMember", ""); } set { Set("DisplayMember", value); } }
        public string ValueMember { get { return Get("ValueMember", ""); } set { Set("ValueMember", value); } }
        public StringCollection ChoiceList { get { return Get<StringCollection>("ChoiceList", null); } set { Set("ChoiceList", value); } }
        public GridDropDownStyle DropDownStyle { get { return Get("DropDownStyle", GridDropDownStyle.Editable); } set { Set("DropDownStyle", value); } }
        public ImageList ImageList { get { return Get<ImageList>("ImageList", null); } set { Set("ImageList", value); } }
        public int ImageIndex { get { return Get("ImageIndex", -1); } set { Set("ImageIndex", value); } }
        public Type CellValueType { get { return Get<Type>("CellValueType", null); } set { Set("CellValueType", value); } }
        public object CellValue { get { return Get<object>("CellValue", null); } set { Set("CellValue", value); } }
        public object Tag { get { return Get<object>("Tag", null); } set { Set("Tag", value); } }

        /// <summary>The value as text; text set here is turned into a CellValueType value where it parses.</summary>
        public string Text
        {
            get { return Convert.ToString(CellValue) ?? ""; }
            set
            {
                Type t = CellValueType;
                object v = value;
                if (t != null && t != typeof(string) && !string.IsNullOrEmpty(value))
                {
                    try { v = TypeDescriptor.GetConverter(t).ConvertFromString(value); }
                    catch (Exception) { v = value; }
                }
                CellValue = v;
            }
        }

        /// <summary>Takes over every value of the given style; what it leaves unset becomes unset here.</summary>
        public void CopyFrom(GridStyleInfo style)
        {
            _values = new Dictionary<string, object>(style._values);
            _font.CopyFrom(style._font);
            _borders.CopyFrom(style._borders);
            Changed();
        }

        /// <summary>Lays the values set on the given style over this one.</summary>
        internal void Apply(GridStyleInfo style)
        {
            foreach (var kv in style._values) _values[kv.Key] = kv.Value;
            _font.Apply(style._font);
            _borders.Apply(style._borders);
        }
    }

    [Serializable]
    public class GridBaseStyle
    {
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    /// <summary>A block of cells: the table, rows, columns or a rectangle of cells.</summary>
    [Serializable]
    public class GridRangeInfo
    {
        private readonly char _kind; // T table, R rows, C columns, X cells
        private readonly int _top, _left, _bottom, _right;

        private GridRangeInfo(char kind, int top, int left, int bottom, int right)
        {
            _kind = kind;
            _top = Math.Min(top, bottom); _bottom = Math.Max(top, bottom);
            _left = Math.Min(left, right); _right = Math.Max(left, right);
        }

        public static GridRangeInfo Table() { return new GridRangeInfo('T', 0, 0, 0, 0); }
        public static GridRangeInfo Row(int rowIndex) { return new GridRangeInfo('R', rowIndex, 0, rowIndex, 0); }
        public static GridRangeInfo Col(int colIndex) { return new GridRangeInfo('C', 0, colIndex, 0, colIndex); }
        internal static GridRangeInfo Cells(int top, int left, int bottom, int right) { return new GridRangeInfo('X', top, left, bottom, right); }

        internal bool Contains(int row, int col)
        {
            switch (_kind)
            {
                case 'T': return true;
                case 'R': return row >= _top && row <= _bottom;
                case 'C': return col >= _left && col <= _right;
                default: return row >= _top && row <= _bottom && col >= _left && col <= _right;
            }
        }

        /// <summary>"T", "R1", "C1", "R1:R3", "R1C1", "R1C1:R2C3".</summary>
        public override string ToString()
        {
            switch (_kind)
            {
                case 'T': return "T";
                case 'R': return _top == _bottom ? "R" + _top : "R" + _top + ":R" + _bottom;
                case 'C': return _left == _right ? "C" + _left : "C" + _left + ":C" + _right;
                default:
                    string a = "R" + _top + "C" + _left;
                    return _top == _bottom && _left == _right ? a : a + ":R" + _bottom + "C" + _right;
            }
        }
    }

    public class GridRangeInfoList : List<GridRangeInfo>
    {
        public override string ToString() { return string.Join(";", this); }
    }

    [Serializable]
    public class GridRangeStyle
    {
        public GridRangeInfo Range { get; set; }
        public string RangeInfo { get { return Range?.ToString(); } }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    /// <summary>The grid's named base styles, which cells and other styles name as their BaseStyle.</summary>
    public class GridBaseStylesMap
    {
        private readonly List<GridBaseStyle> _styles = new List<GridBaseStyle>();
        internal Action OnChanged;

        public GridBaseStyle this[string name]
        {
            get { return _styles.Find(s => s.Name == name); }
            set
            {
                _styles.RemoveAll(s => s.Name == name);
                if (value != null)
                {
                    _styles.Add(value);
                    value.StyleInfo.OnChanged = OnChanged;
                }
                OnChanged?.Invoke();
            }
        }

        public void AddRange(GridBaseStyle[] styles)
        {
            foreach (GridBaseStyle s in styles) this[s.Name] = s;
        }
    }

    public class GridRangeStyleCollection
    {
        internal readonly List<GridRangeStyle> Items = new List<GridRangeStyle>();
        internal Action OnChanged;

        public void AddRange(GridRangeStyle[] styles)
        {
            foreach (GridRangeStyle s in styles)
            {
                Items.Add(s);
                s.StyleInfo.OnChanged = OnChanged;
            }
            OnChanged?.Invoke();
        }

        public GridRangeStyleCollectionEnumerator GetEnumerator() { return new GridRangeStyleCollectionEnumerator(Items); }
    }

    public class GridRangeStyleCollectionEnumerator
    {
        private readonly List<GridRangeStyle> _items;
        private int _index = -1;

        internal GridRangeStyleCollectionEnumerator(List<GridRangeStyle> items) { _items = items; }

        public GridRangeStyle Current { get { return _items[_index]; } }
        public bool MoveNext() { return ++_index < _items.Count; }
    }
}
