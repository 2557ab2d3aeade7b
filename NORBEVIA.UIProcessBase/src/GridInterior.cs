/*
 * Holds grid cell appearance (gradient style, two interior colors, text color, font and bold flag)
 * and writes it into a Syncfusion grid style's StyleInfo. The Color and Font properties are
 * XmlIgnore, so XML persistence uses the hidden string properties, which store colors as "R,G,B"
 * and the font as "Name,Size". SetGridBaseStyle and SetGridRangeStyle make identical writes for
 * the two style kinds. Both rebuild colors from their RGB parts, so alpha is dropped when applied.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Drawing;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// GridInterior에 대한 요약 설명입니다.
    /// </summary>
    [Serializable()]
    [Description("GridInterior 옵션이 표시되도록 확장합니다."), TypeConverter(typeof(GridInteriorConverter))]
    public class GridInterior
    {
        /// <summary>
        /// Together with _backColor and _foreColor, this forms the interior BrushInfo; _textColor
        /// is applied separately as the cell text color.
        /// </summary>
        GradientStyle _gradientStyle;
        Color _backColor;
        Color _foreColor;
        Color _textColor;
        Font _font;
        /// <summary>
        /// Neither constructor sets this, so it starts false.
        /// </summary>
        bool _fontBold;

        /// <summary>
        /// Back and fore colors are both white, so the interior stays plain white even if
        /// GradientStyle alone is changed later.
        /// </summary>
        public GridInterior()
        {
            _gradientStyle = GradientStyle.None;
            _backColor = Color.White;
            _foreColor = Color.White;
            _textColor = Color.Black;
            _font = new Font("Arial", 9);
        }

        /// <summary>
        /// Colors are stored as given, alpha included; alpha is dropped only when they are exported
        /// as strings or applied to a grid. The font is always Arial 9, whatever the arguments.
        /// </summary>
        public GridInterior(GradientStyle style, Color back, Color fore, Color text)
        {
            _gradientStyle = style;
            _backColor = back;
            _foreColor = fore;
            _textColor = text;
            _font = new Font("Arial", 9);
        }

        [Category("Interior Style")]
        [Description("")]
        public GradientStyle GradientStyle
        {
            get { return _gradientStyle; }
            set { _gradientStyle = value; }
        }


        [Category("Interior Style")]
        [Description("")]
        [XmlIgnore]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [Category("Interior Style")]
        [Description("")]
        [XmlIgnore]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        [Category("Font")]
        [Description("")]
        [XmlIgnore]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        [Category("Font")]
        [Description("")]
        [XmlIgnore]
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        [Category("Font")]
        [Description("")]
        public bool FontBold
        {
            get { return _fontBold; }
            set { _fontBold = value; }
        }


        [Browsable(false)]
        public string BackColorString
        {
            get
            {
                // The default back color serializes as "255,255,255".
                return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B);
            }
            set
            {
                // Needs at least three parts that each parse as a byte. "0,128,255" works, while
                // "0,128" throws IndexOutOfRangeException and "0,128,256" throws
                // OverflowException.
                string[] str = value.Split(',');
                _backColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }

        [Browsable(false)]
        public string ForeColorString
        {
            get
            {
                return string.Format("{0},{1},{2}", _foreColor.R, _foreColor.G, _foreColor.B);
            }
            set
            {
                // Same format and failure cases as BackColorString.
                string[] str = value.Split(',');
                _foreColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get
            {
                return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B);
            }
            set
            {
                // Same format and failure cases as BackColorString.
                string[] str = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }

        [Browsable(false)]
        public string FontString
        {
            get
            {
                return string.Format("{0},{1}", _font.Name, _font.Size);
            }
            set
            {
                string[] str = value.Split(',');
                // Only name and size come back: the default font round-trips as "Arial,9" with its
                // style reset to regular, and bold is kept in FontBold.
                _font = new Font(str[0], float.Parse(str[1]));
            }
        }

        /// <summary>
        /// Font.Bold comes from FontBold, and the interior becomes a new BrushInfo built from the
        /// gradient style and two opaque colors. Face name and point size come from Font, whose own
        /// style flags are ignored.
        /// </summary>
        public void SetGridBaseStyle(GridBaseStyle gridStyle)
        {
            gridStyle.StyleInfo.Font.Bold = _fontBold;
            // Color.FromArgb with three channels yields opaque colors, so a translucent BackColor
            // or ForeColor is painted solid.
            gridStyle.StyleInfo.Interior = new BrushInfo(_gradientStyle, Color.FromArgb(_backColor.R, _backColor.G, _backColor.B), Color.FromArgb(_foreColor.R, _foreColor.G, _foreColor.B));
            gridStyle.StyleInfo.TextColor = Color.FromArgb(_textColor.R,_textColor.G,_textColor.B);
            gridStyle.StyleInfo.Font.Facename = _font.Name;
            gridStyle.StyleInfo.Font.Size = _font.SizeInPoints;
        }

        /// <summary>
        /// Makes the same writes as SetGridBaseStyle, applied to a range style's StyleInfo.
        /// </summary>
        public void SetGridRangeStyle(GridRangeStyle gridStyle)
        {
            gridStyle.StyleInfo.Font.Bold = _fontBold;
            gridStyle.StyleInfo.Interior = new BrushInfo(_gradientStyle, Color.FromArgb(_backColor.R, _backColor.G, _backColor.B), Color.FromArgb(_foreColor.R, _foreColor.G, _foreColor.B));
            gridStyle.StyleInfo.TextColor = Color.FromArgb(_textColor.R, _textColor.G, _textColor.B);
            gridStyle.StyleInfo.Font.Facename = _font.Name;
            gridStyle.StyleInfo.Font.Size = _font.SizeInPoints;
        }

    }
}
