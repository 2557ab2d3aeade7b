/*
 * Holds a serializable set of background, gradient and text colors, a font, a bold flag and a
 * gradient mode, and copies them onto a Janus UIFormatStyle. The Color and Font properties are
 * marked XmlIgnore, so XML persistence goes through the hidden string properties. These write
 * colors as "R,G,B" and the font as "Name,Size", and parse them back. SetFormatStyle and
 * SetFormatStyleToolbar rebuild each non-empty color from its RGB parts, so stored alpha never
 * reaches the target.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;

using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.CommandBars;





namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// FormatStyle에 대한 요약 설명입니다.
    /// </summary>
    [Serializable()]
    [Description("FormatStyle 옵션이 표시되도록 확장합니다."), TypeConverter(typeof(FormatStyleConverter))]
    public class FormatStyle
    {
        Color _color;
        Color _gradientColor;
        Font _font;
        Color _fontColor;
        /// <summary>
        /// Neither constructor sets this, so it starts false and a new style applies
        /// TriState.False.
        /// </summary>
        bool _fontBold;
        BackgroundGradientMode _gradientMode;

        public FormatStyle()
        {
            _color = Color.FromArgb(208, 212, 221);
            _gradientColor = Color.FromArgb(150, 150, 150);
            _font = UIStyle.Font;
            _fontColor = Color.Black;
            _gradientMode = BackgroundGradientMode.None;
        }

        /// <summary>
        /// Only the RGB channels of each color are kept, so a translucent argument becomes fully
        /// opaque. The font is built from the name and a size in points, with regular style.
        /// </summary>
        public FormatStyle(Color col, Color gracol, string fontname, float fontsize, Color fontcol, BackgroundGradientMode mode)
        {
            _color = Color.FromArgb(col.R, col.G, col.B);
            _gradientColor = Color.FromArgb(gracol.R, gracol.G, gracol.B);
            _font = new Font(fontname, fontsize);
            _fontColor = Color.FromArgb(fontcol.R, fontcol.G, fontcol.B);
            _gradientMode = mode;
        }


        [Category("Style"), XmlIgnore]
        public Color BackColor
        {
            get { return _color; }
            set { _color = value; }
        }


        [Category("Style"), XmlIgnore]
        public Color GradientColor
        {
            get { return _gradientColor; }
            set { _gradientColor = value; }
        }

        [Category("Style"), XmlIgnore]
        public Font FontStyle
        {
            get { return _font; }
            set { _font = value; }
        }

        [Category("Style"), XmlIgnore]
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        [Category("Style")]
        public bool FontBold
        {
            get { return _fontBold; }
            set { _fontBold = value; }
        }


        [Category("Style")]
        public BackgroundGradientMode GradientMode
        {
            get { return _gradientMode; }
            set { _gradientMode = value; }
        }

        //----------------------
        // string 변환
        [Browsable(false)]
        public string BackColorString
        {
            get
            {
                // Writes only R, G and B, so the default back color serializes as "208,212,221"
                // and any alpha is lost.
                return string.Format("{0},{1},{2}", _color.R, _color.G, _color.B);
            }
            set
            {
                // Expects at least three comma-separated byte values. "10,20,30" gives an opaque
                // color, a missing part throws IndexOutOfRangeException, a part above 255 throws
                // OverflowException, a non-numeric part throws FormatException, and extra parts
                // are ignored.
                string[] str = value.Split(',');
                _color = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }


        [Browsable(false)]
        public string GradientColorString
        {
            get
            {
                return string.Format("{0},{1},{2}", _gradientColor.R, _gradientColor.G, _gradientColor.B);
            }
            set
            {
                // Same format and failure cases as BackColorString.
                string[] str = value.Split(',');
                _gradientColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }

        [Browsable(false)]
        public string FontColorString
        {
            get
            {
                return string.Format("{0},{1},{2}", _fontColor.R, _fontColor.G, _fontColor.B);
            }
            set
            {
                // Same format and failure cases as BackColorString.
                string[] str = value.Split(',');
                _fontColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }


        [Browsable(false)]
        public string FontString
        {
            get
            {
                // Uses Size, which is in the font's own unit; for a font created with the default
                // point unit, "Arial,9" round-trips.
                return string.Format("{0},{1}", _font.Name, _font.Size);
            }
            set
            {
                string[] str = value.Split(',');
                // Only name and size are restored, so the style resets to regular; boldness is
                // carried by FontBold instead.
                _font = new Font(str[0], float.Parse(str[1]));
            }
        }

        /// <summary>
        /// Each color is copied as opaque RGB unless it equals Color.Empty, in which case the
        /// target gets Color.Empty. A color such as Color.FromArgb(0,0,0,0) does not equal
        /// Color.Empty and is applied as opaque black.
        /// </summary>
        public void SetFormatStyle(UIFormatStyle ui)
        {
            if (_color != System.Drawing.Color.Empty)
            {
                ui.BackColor = Color.FromArgb(_color.R, _color.G, _color.B);
            }
            else
            {
                ui.BackColor = Color.Empty;
            }

            if (_gradientColor != System.Drawing.Color.Empty)
            {
                ui.BackColorGradient = Color.FromArgb(_gradientColor.R, _gradientColor.G, _gradientColor.B);
            }
            else
            {
                ui.BackColorGradient = Color.Empty;
            }

            if (_fontColor != System.Drawing.Color.Empty)
            {
                ui.ForeColor = Color.FromArgb(_fontColor.R, _fontColor.G, _fontColor.B);
            }
            else
            {
                ui.ForeColor = Color.Empty;
            }

            // A fresh Font is built from name and point size, dropping any style flags of _font.
            // Boldness is applied separately as a TriState on the next line.
            ui.Font = new Font(_font.Name, _font.SizeInPoints);
            ui.FontBold = (_fontBold == true ? TriState.True : TriState.False);
            ui.BackgroundGradientMode = _gradientMode;
        }

        /// <summary>
        /// Makes the same assignments to ui as SetFormatStyle.
        /// </summary>
        public void SetFormatStyleToolbar(UIFormatStyle ui, BarsDockStyle dockStyle)
        {
            if (_color != System.Drawing.Color.Empty)
            {
                ui.BackColor = Color.FromArgb(_color.R, _color.G, _color.B);
            }
            else
            {
                ui.BackColor = Color.Empty;
            }

            if (_gradientColor != System.Drawing.Color.Empty)
            {
                ui.BackColorGradient = Color.FromArgb(_gradientColor.R, _gradientColor.G, _gradientColor.B);
            }
            else
            {
                ui.BackColorGradient = Color.Empty;
            }

            if (_fontColor != System.Drawing.Color.Empty)
            {
                ui.ForeColor = Color.FromArgb(_fontColor.R, _fontColor.G, _fontColor.B);
            }
            else
            {
                ui.ForeColor = Color.Empty;
            }

            ui.Font = new Font(_font.Name, _font.SizeInPoints);
            ui.FontBold = (_fontBold == true ? TriState.True : TriState.False);
            ui.BackgroundGradientMode = _gradientMode;
        }
    }
}
