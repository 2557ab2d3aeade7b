/*
 * Holds per-control appearance settings (colors, plus four tab-state FormatStyle objects for the
 * MDI tab) and copies them onto WinForms, Janus and Syncfusion controls through each class's
 * SetStyle or SetStyles method, always using the shared UIStyle.Font instead of a per-class font.
 * The style classes show their Color properties in a property grid but mark them XmlIgnore, and
 * each Color has a hidden "R,G,B" string twin that XML serialization reads and writes instead, so
 * persisted settings round-trip through text. The three ExpandableObjectConverter subclasses make
 * nested style objects expandable in the grid, and turn an object into an ArrayList of its members
 * in a fixed order and build a new object back from a list in that same order.
 */
using System;
using System.ComponentModel;
using System.Collections;

using NORBEVIA;
using NORBEVIA.UIProcess.Base;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using MiviTro.Serialize;
using Janus.Windows.UI.CommandBars;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System.Xml.Serialization;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// MDI형태의 Tab
    /// </summary>
    /// 
   [Serializable]
   [TypeConverter(typeof(MdiTabPropertySubConverter))]
   [DescriptionAttribute("MdiTabPropertySub 옵션이 표시되도록 확장합니다.")]
   public class MdiTabPropertySub
   {
       /// <summary>
       /// One FormatStyle per tab state; SetStyles copies each onto the matching state style of a
       /// UIMdiChildTab, so none of them may be null when SetStyles runs.
       /// </summary>
       FormatStyle _formatStyle;
       FormatStyle _selectedStyle;
       FormatStyle _pressedStyle;
       FormatStyle _hotStyle;

       /// <summary>
       /// Normal, pressed and selected all start as the same pale background with black 9pt Arial
       /// and no gradient; only the hover style gets a darker gray, so by default only hovering
       /// changes how a tab looks.
       /// </summary>
       public MdiTabPropertySub()
       {
           _formatStyle = new FormatStyle(
                                    col: Color.FromArgb(245, 249, 255), gracol: Color.FromArgb(245, 249, 255),
                                    fontname: "Arial", fontsize: 9, fontcol: Color.Black,
                                    mode: BackgroundGradientMode.None);

           // The back color and gradient color are equal, so even if a gradient mode were chosen
           // the hover fill would stay flat.
           _hotStyle = new FormatStyle(
                                   col: Color.FromArgb(220, 225, 233), gracol: Color.FromArgb(220, 225, 233),
                                   fontname: "Arial", fontsize: 9, fontcol: Color.Black,
                                   mode: BackgroundGradientMode.None);

           _pressedStyle = new FormatStyle(
                                 col: Color.FromArgb(245, 249, 255), gracol: Color.FromArgb(245, 249, 255),
                                 fontname: "Arial", fontsize: 9, fontcol: Color.Black,
                                 mode: BackgroundGradientMode.None);

           _selectedStyle = new FormatStyle(
                                col: Color.FromArgb(245, 249, 255), gracol: Color.FromArgb(245, 249, 255),
                                fontname: "Arial", fontsize: 9, fontcol: Color.Black,
                                mode: BackgroundGradientMode.None);

       }


       /// <summary>
       /// The four style properties carry the same category and description, so the grid tells them
       /// apart only by property name; each setter stores the reference it is given, so later edits
       /// to that object show up here too.
       /// </summary>
       [CategoryAttribute("Style"), DescriptionAttribute("색상 및 폰트 지정")]
       public FormatStyle FormatStyle
       {
           get { return _formatStyle; }
           set { _formatStyle = value; }
       }

       [CategoryAttribute("Style"), DescriptionAttribute("색상 및 폰트 지정")]
       public FormatStyle SelectedStyle
       {
           get { return _selectedStyle; }
           set { _selectedStyle = value; }
       }

       [CategoryAttribute("Style"), DescriptionAttribute("색상 및 폰트 지정")]
       public FormatStyle PressedStyle
       {
           get { return _pressedStyle; }
           set { _pressedStyle = value; }
       }

       [CategoryAttribute("Style"), DescriptionAttribute("색상 및 폰트 지정")]
       public FormatStyle HotStyle
       {
           get { return _hotStyle; }
           set { _hotStyle = value; }
       }

       /// <summary>
       /// Pushes this object's four styles onto the tab's state styles and then forces one common
       /// font on every state, including the disabled state, which has no FormatStyle of its own
       /// here.
       /// </summary>
       public void SetStyles(Janus.Windows.UI.Dock.UIMdiChildTab tab)
       {
           // SetFormatStyle writes into the tab's existing state-style objects rather than
           // replacing them, so the tab keeps its own instances.
           _formatStyle.SetFormatStyle(tab.StateStyles.FormatStyle);
           _selectedStyle.SetFormatStyle(tab.StateStyles.SelectedFormatStyle);
           _pressedStyle.SetFormatStyle(tab.StateStyles.PressedFormatStyle);
           _hotStyle.SetFormatStyle(tab.StateStyles.HotFormatStyle);

           // These font assignments come after the SetFormatStyle calls, so every state ends up
           // with UIStyle.Font whatever font name and size the FormatStyle objects were built
           // with.
           tab.StateStyles.DisabledFormatStyle.Font = UIStyle.Font;
           tab.StateStyles.FormatStyle.Font = UIStyle.Font;
           tab.StateStyles.SelectedFormatStyle.Font = UIStyle.Font;
           tab.StateStyles.PressedFormatStyle.Font = UIStyle.Font;
           tab.StateStyles.HotFormatStyle.Font = UIStyle.Font;
       }

    }
          
    /// <summary>
    /// Lets the property grid expand a MdiTabPropertySub, and converts it to and from an ArrayList
    /// of its four styles in the order normal, hot, pressed, selected.
    /// </summary>
    public class MdiTabPropertySubConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Answers true when the target is FormatStyle; any other target is left to
        /// ExpandableObjectConverter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context,
             Type destinationType)
        {
            if (destinationType == typeof(FormatStyle))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// When a string is asked for, the result is the ArrayList built below, not text; every
        /// other case goes to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) &&
                value is MdiTabPropertySub)
            {
                MdiTabPropertySub sOption = value as MdiTabPropertySub;
                // The order here (FormatStyle, HotStyle, PressedStyle, SelectedStyle) must match
                // the indexes ConvertFrom reads, or the styles would land on the wrong tab states
                // after a round trip.
                ArrayList al = new ArrayList();
                al.Add(sOption.FormatStyle);
                al.Add(sOption.HotStyle);
                al.Add(sOption.PressedStyle);
                al.Add(sOption.SelectedStyle);

                return al;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Only ArrayList sources are accepted here; the base class decides for every other source
        /// type.
        /// </summary>
        public override bool CanConvertFrom(
         ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(System.Collections.ArrayList))
                return true;

            return base.CanConvertFrom(context, sourceType);

        } // end of CanConvertFrom


        /// <summary>
        /// Rebuilds a MdiTabPropertySub from a list in the same order ConvertTo writes; other
        /// values fall through to the base converter.
        /// </summary>
        public override object ConvertFrom(
         ITypeDescriptorContext context,
         System.Globalization.CultureInfo culture, object val)
        {
            if (val is ArrayList)
            {
                try
                {
                    ArrayList al = val as ArrayList;
                    // The constructor first fills in the default styles, and the four assignments
                    // below replace all of them.
                    MdiTabPropertySub sOption = new MdiTabPropertySub();

                    // Indexes 0 to 3 are read with no length check; a list shorter than four
                    // items, or an item that is not a FormatStyle, throws and is turned into the
                    // ArgumentException below. A null item passes the cast and leaves that style
                    // null.
                    sOption.FormatStyle = (FormatStyle)al[0];
                    sOption.HotStyle = (FormatStyle)al[1];
                    sOption.PressedStyle = (FormatStyle)al[2];
                    sOption.SelectedStyle = (FormatStyle)al[3];

                    return sOption;

                }
                catch
                {
                    // Every failure from the reads above is reported as this one
                    // ArgumentException, and the original exception is not attached.
                    throw new ArgumentException(
                        "MdiTabPropertySub 형식으로 변환할 수 없습니다");
                }

            }
            // Sources other than ArrayList go to ExpandableObjectConverter's own ConvertFrom.
            return base.ConvertFrom(context, culture, val);
        } // end of ConvertFrom
    }

    /// <summary>
    /// Combo Style 용
    /// </summary>
   [Serializable]
    public class  ComboBoxProperty
    {
        /// <summary>
        /// Colors for a combo box; SetStyle applies only the back and text colors.
        /// </summary>
        Color _backColor;
        Color _focusColor;
        Color _textColor;

        /// <summary>
        /// Default focus color is the same green used by the spin button, check box and label
        /// settings.
        /// </summary>
        public ComboBoxProperty()
        {
            _backColor = Color.White;
            _focusColor = Color.FromArgb(150, 198, 149);
            _textColor = Color.Black;
        }


        /// <summary>
        /// XmlIgnore keeps the Color out of XML output; BackColorString below carries its value
        /// instead.
        /// </summary>
        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Hidden from the grid and used for persistence: the getter writes only red, green and
        /// blue, so any alpha is lost. For example, Color.FromArgb(150, 198, 149) becomes
        /// "150,198,149".
        /// </summary>
        [Browsable(false)]
        public string BackColorString
        {
            get { return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B); }
            set
            {
                // The setter splits on commas and parses the first three parts as bytes; extra
                // parts are ignored. Fewer than three parts throws IndexOutOfRangeException, a
                // part above 255 throws OverflowException, and a null string throws on Split.
                string[] colors = value.Split(',');
                // Color.FromArgb with three components always gives alpha 255, so "150,198,149"
                // reads back as a fully opaque color.
                _backColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _focusColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// Sets the back color, text color and shared font on a standard ComboBox.
        /// </summary>
        public void SetStyle(System.Windows.Forms.ComboBox comboBox)
        {
            comboBox.BackColor = _backColor;
            comboBox.ForeColor = _textColor;
            comboBox.Font = UIStyle.Font;
        }

        /// <summary>
        /// Same steps for the Syncfusion ComboBoxExt, which needs its own overload because it is
        /// not the standard ComboBox type.
        /// </summary>
        public void SetStyle(ComboBoxExt comboBox)
        {
            comboBox.BackColor = _backColor;
            comboBox.ForeColor = _textColor;
            comboBox.Font = UIStyle.Font;
        }

    }

    /// <summary>
    /// Spin Button Style 용
    /// </summary>
   [Serializable]
    public class  SpinButtonProperty
    {
        /// <summary>
        /// Colors for a NumericUpDown; SetStyle leaves its font unchanged.
        /// </summary>
        Color _backColor;
        Color _focusColor;
        Color _textColor;

        public SpinButtonProperty()
        {
            // Light gray default background, unlike the white default of the combo box.
            _backColor =Color.FromArgb(220, 220, 220);
            _focusColor =Color.FromArgb(150, 198, 149);
            _textColor = Color.Black;
        }


        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Same "R,G,B" persistence rules as the other *ColorString properties: alpha is dropped on
        /// write, and reading needs at least three byte-range parts.
        /// </summary>
        [Browsable(false)]
        public string BackColorString
        {
            get { return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _backColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _focusColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// Sets only back and text colors; the spin control's font is not set here.
        /// </summary>
        public void SetStyle(System.Windows.Forms.NumericUpDown spin)
        {
            spin.BackColor = _backColor;
            spin.ForeColor = _textColor;
        }
    }

    /// <summary>
    /// Gradient Panel Style 용
    /// </summary>
   [Serializable]
    public class  GradientPanelProperty
    {
        /// <summary>
        /// Colors for a Syncfusion GradientPanel: two gradient ends plus the plain BackColor
        /// applied by SetStyle.
        /// </summary>
        Color _backColor;
        Color _gradientColor;
        Color _groupboxColor;

        public GradientPanelProperty()
        {
            // Default is a dark horizontal gradient from (80,80,80) to (60,60,60), with the plain
            // back color matching the darker end.
            _backColor =Color.FromArgb(80, 80, 80);
            _gradientColor =Color.FromArgb(60, 60, 60);
            _groupboxColor = Color.FromArgb(60, 60, 60);
        }


        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color GradientColor
        {
            get { return _gradientColor; }
            set { _gradientColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color GroupBoxColor
        {
            get { return _groupboxColor; }
            set { _groupboxColor = value; }
        }


        /// <summary>
        /// Each of the three string twins stores one of the panel's colors as "R,G,B"; with the
        /// defaults, BackColorString reads "80,80,80".
        /// </summary>
        [Browsable(false)]
        public string BackColorString
        {
            get { return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _backColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string GradientColorString
        {
            get { return string.Format("{0},{1},{2}", _gradientColor.R, _gradientColor.G, _gradientColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _gradientColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string GroupBoxColorString
        {
            get { return string.Format("{0},{1},{2}", _groupboxColor.R, _groupboxColor.G, _groupboxColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _groupboxColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// The panel gets two separate fills: BackColor comes from the group-box color, and
        /// BackgroundColor is a BrushInfo gradient between the back and gradient colors.
        /// </summary>
        public void SetStyle(GradientPanel gPanel)
        {
            // GroupBoxColor, not BackColor, goes to the control's BackColor property.
            gPanel.BackColor = _groupboxColor;
            // Both gradient ends are rebuilt from R, G and B alone, so alpha is forced to 255 and
            // the gradient is always opaque; for example, Color.FromArgb(128, 80, 80, 80) is drawn
            // as opaque (80,80,80).
            gPanel.BackgroundColor = new BrushInfo(GradientStyle.Horizontal, Color.FromArgb(_backColor.R, _backColor.G, _backColor.B), Color.FromArgb(_gradientColor.R, _gradientColor.G, _gradientColor.B));
            gPanel.Font = UIStyle.Font;

        }


    }

    /// <summary>
    /// Check Style 용
    /// </summary>
   [Serializable]
    public class  CheckBoxProperty
    {
        /// <summary>
        /// Check box settings keep only focus and text colors; there is no back color to set.
        /// </summary>
        Color _focusColor;
        Color _textColor;

        public CheckBoxProperty()
        {
            _focusColor =Color.FromArgb(150, 198, 149);
            _textColor = Color.Black;
        }

        
        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Persists FocusColor as "R,G,B" with the same parsing rules as the other color strings.
        /// </summary>
        [Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _focusColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// Applies the text color and shared font; the check box background is left alone.
        /// </summary>
        public void SetStyle(CheckBox chk)
        {
            chk.ForeColor = _textColor;
            chk.Font = UIStyle.Font;
        }
    }

    /// <summary>
    /// Label Style 용
    /// </summary>
   [Serializable]
    public class LabelProperty
    {
        /// <summary>
        /// Label settings have the same shape as the check box settings: focus and text colors
        /// only.
        /// </summary>
        Color _focusColor;
        Color _textColor;

        public LabelProperty()
        {
            _focusColor =Color.FromArgb(150, 198, 149);
            _textColor = Color.Black;
        }

      
        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        [Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _focusColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// Sets text color and the shared font on the label.
        /// </summary>
        public void SetStyle(Label la)
        {
            la.ForeColor = _textColor;
            la.Font = UIStyle.Font;
        }

    }

    /// <summary>
    /// Radio Style 용
    /// </summary>
   [Serializable]
    public class  RadioButtonProperty
    {
        /// <summary>
        /// Radio button settings differ from the check box and label ones only in the default focus
        /// color.
        /// </summary>
        Color _focusColor;
        Color _textColor;

        public RadioButtonProperty()
        {
            // Default focus is a yellow-green (173,255,47) instead of the (150,198,149) green the
            // other input settings use.
            _focusColor = Color.FromArgb(173, 255, 47);
            _textColor = Color.Black;
        }

   
        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        [Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _focusColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }


        /// <summary>
        /// Sets text color and the shared font on the radio button.
        /// </summary>
        public void SetStyle(RadioButton ra)
        {
            ra.ForeColor = _textColor;
            ra.Font = UIStyle.Font;
        }
    }

    /// <summary>
    /// GroupBox Style 용
    /// </summary>
   [Serializable]
    public class GroupBoxProperty
    {
        /// <summary>
        /// Group box settings hold only a text color.
        /// </summary>
        Color _textColor;

        public GroupBoxProperty()
        {
            _textColor = Color.Black;
        }

   
        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Only the text color is persisted for a group box, as "R,G,B".
        /// </summary>
        [Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _textColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        /// <summary>
        /// Sets text color and the shared font on the group box; its background is untouched.
        /// </summary>
        public void SetStyle(GroupBox gp)
        {
            gp.ForeColor = _textColor;
            gp.Font = UIStyle.Font;
        }
    }

    /// <summary>
    /// Makes a FormatStyle expandable in the property grid and converts it to and from a six-item
    /// ArrayList.
    /// </summary>
    public class FormatStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context,
             Type destinationType)
        {
            if (destinationType == typeof(FormatStyle))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// For a string target the result is an ArrayList, not text; the item order below is the
        /// same order ConvertFrom reads back.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) &&
                value is FormatStyle)
            {
                FormatStyle sOption = value as FormatStyle;
                // Order is back color, gradient color, font, font color, bold flag, gradient mode;
                // changing it on one side without the other would break the round trip.
                ArrayList al = new ArrayList();
                al.Add(sOption.BackColor);
                al.Add(sOption.GradientColor);
                al.Add(sOption.FontStyle);
                al.Add(sOption.FontColor);
                al.Add(sOption.FontBold);
                al.Add(sOption.GradientMode);
                return al;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        public override bool CanConvertFrom(
         ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(System.Collections.ArrayList))
                return true;

            return base.CanConvertFrom(context, sourceType);

        } // end of CanConvertFrom


        /// <summary>
        /// Builds a fresh FormatStyle from a list in the order ConvertTo writes.
        /// </summary>
        public override object ConvertFrom(
         ITypeDescriptorContext context,
         System.Globalization.CultureInfo culture, object val)
        {
            if (val is ArrayList)
            {
                try
                {
                    ArrayList al = val as ArrayList;
                    // Uses the parameterless FormatStyle constructor, and the six assignments
                    // below then replace its values.
                    FormatStyle sOption = new FormatStyle();

                    // The Color, bool and BackgroundGradientMode items are value types, so a null
                    // item fails to unbox and throws; that failure, like a short list, becomes the
                    // ArgumentException below.
                    sOption.BackColor = (Color)al[0];
                    sOption.GradientColor = (Color)al[1];
                    sOption.FontStyle = (Font)al[2];
                    sOption.FontColor = (Color)al[3];
                    sOption.FontBold = (bool)al[4];
                    sOption.GradientMode = (BackgroundGradientMode)al[5];
                    return sOption;

                }
                catch
                {
                    // Any failure in the block above is reported as this single ArgumentException,
                    // without the original exception attached.
                    throw new ArgumentException(
                        "FormatStyle 형식으로 변환할 수 없습니다");
                }

            }
            return base.ConvertFrom(context, culture, val);
        } // end of ConvertFrom
    }

    /// <summary>
    /// Lets a GridInterior expand in the property grid and converts it to and from a six-item
    /// ArrayList.
    /// </summary>
    public class GridInteriorConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context,
             Type destinationType)
        {
            if (destinationType == typeof(GridInterior))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// For a string target this returns an ArrayList rather than text; any other request goes
        /// to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) &&
                value is GridInterior)
            {
                GridInterior sOption = value as GridInterior;
                // Order is gradient style, back color, fore color, text color, font, bold flag;
                // ConvertFrom reads the items back by these same indexes.
                ArrayList al = new ArrayList();
                al.Add(sOption.GradientStyle);
                al.Add(sOption.BackColor);
                al.Add(sOption.ForeColor);
                al.Add(sOption.TextColor);
                al.Add(sOption.Font);
                al.Add(sOption.FontBold);
                return al;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        public override bool CanConvertFrom(
         ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(System.Collections.ArrayList))
                return true;

            return base.CanConvertFrom(context, sourceType);

        } // end of CanConvertFrom


        /// <summary>
        /// Rebuilds a GridInterior from a list in ConvertTo's order, and reports any short list or
        /// wrong item type as an ArgumentException.
        /// </summary>
        public override object ConvertFrom(
         ITypeDescriptorContext context,
         System.Globalization.CultureInfo culture, object val)
        {
            if (val is ArrayList)
            {
                try
                {
                    ArrayList al = val as ArrayList;
                    GridInterior sOption = new GridInterior();

                    // Index 0 must unbox to GradientStyle, and indexes 1 to 3 must be Colors; a
                    // mismatch anywhere throws, is caught, and is reported as the
                    // ArgumentException below.
                    sOption.GradientStyle = (GradientStyle)al[0];
                    sOption.BackColor = (Color)al[1];
                    sOption.ForeColor = (Color)al[2];
                    sOption.TextColor = (Color)al[3];
                    sOption.Font = (Font)al[4];
                    sOption.FontBold = (bool)al[5];


                    return sOption;

                }
                catch
                {
                    throw new ArgumentException(
                        "GridInterior 형식으로 변환할 수 없습니다");
                }

            }
            return base.ConvertFrom(context, culture, val);
        } // end of ConvertFrom
    }
        
   /// <summary>
   /// Colors for a form or any other control, applied by the two SetStyle overloads below.
   /// </summary>
   [Serializable]
    public class FormProperty
    {
        Color _backColor;
        Color _foreColor;

        public FormProperty()
        {
            // Default is a blue-gray background (208,212,221) with black text.
            _backColor = Color.FromArgb(208, 212, 221);
            _foreColor = Color.Black;
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""),XmlIgnore()]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [CategoryAttribute("Interior"), DescriptionAttribute(""), XmlIgnore()]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// The form colors persist through the same "R,G,B" string scheme, so any alpha is lost
        /// across save and load.
        /// </summary>
        [Browsable(false)]
        public string BackColorString
        {
            get { return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _backColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        [Browsable(false)]
        public string ForeColorString
        {
            get { return string.Format("{0},{1},{2}", _foreColor.R, _foreColor.G, _foreColor.B); }
            set
            {
                string[] colors = value.Split(',');
                _foreColor = Color.FromArgb(Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
            }
        }

        /// <summary>
        /// The Form overload sets colors and font and also turns off automatic scaling. Overloads
        /// are chosen at compile time, so a Form passed through a variable of type Control goes to
        /// the Control overload and keeps its scaling mode.
        /// </summary>
        public void SetStyle(System.Windows.Forms.Form fm)
        {
            fm.BackColor = _backColor;
            fm.ForeColor = _foreColor;
            fm.Font = UIStyle.Font;

            // AutoScaleMode.None is set after the font change, so the form does not rescale its
            // child controls to fit the new font.
            fm.AutoScaleMode = AutoScaleMode.None;

        }


        /// <summary>
        /// For general controls: sets colors and the shared font but leaves any scaling settings as
        /// they are.
        /// </summary>
        public void SetStyle(System.Windows.Forms.Control ctrl)
        {
            ctrl.BackColor = _backColor;
            ctrl.ForeColor = _foreColor;
            ctrl.Font = UIStyle.Font;
        }

    }

    
}
