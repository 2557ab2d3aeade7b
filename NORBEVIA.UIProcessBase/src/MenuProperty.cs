/*
 * Holds the default colour and font styles for the menus, toolbars, panels and status bar, one
 * class per area, each exposing its FormatStyle objects as settable properties that carry Category
 * and Description attributes for a property grid. The MenuProperty, PanelProperty and
 * StatusbarProperty constructors build fixed Arial styles, while ToolbarProperty picks its three
 * styles from a bar name. Plain Color values are hidden from XML serialization and instead travel
 * as "R,G,B" strings through non-browsable twin properties, whose setters parse them back. The
 * classes share no state, and each instance owns the styles its constructor creates until a setter
 * replaces them.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using Janus.Windows.UI;


namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Janus menu styles for one state or area each. They are exposed as FormatStyle properties so
    /// they can be edited and saved one by one.
    /// </summary>
    [Serializable()]
    public class MenuProperty
    {
        /// <summary>
        /// Nine styles, each built as a separate instance in the constructor, so editing one
        /// through its property never changes another, even where their values match.
        /// </summary>
        FormatStyle _cmdBar;
        FormatStyle _stateDisable;
        FormatStyle _stateFormat;
        FormatStyle _stateHot;
        FormatStyle _statePopupArea;
        FormatStyle _disablePopupArea;
        FormatStyle _imageArea;
        FormatStyle _imagePress;
        FormatStyle _imageSelect;

        /// <summary>
        /// Every entry uses Arial 9. The hot, image-press and image-select states share the same
        /// WindowsXP gradient, from light yellow (255,245,204) to darker yellow (255,221,121).
        /// </summary>
        public MenuProperty()
        {

            // Shared by the command bar, the disabled state and the normal state; the horizontal
            // rebar in ToolbarProperty uses the same value.
            Color backColor = Color.FromArgb(208, 212, 221);
            Color disBackGraColor = Color.FromArgb(50, 50, 50);
            // Black text, used by the command bar and by the three yellow-gradient states.
            Color fontColor = Color.FromArgb(0, 0, 0);

            // Both colours are the same and the mode is None, so the bar is drawn as a flat fill.
            _cmdBar = new FormatStyle(backColor, backColor, "Arial", 9, fontColor, BackgroundGradientMode.None);
            // The disabled state is drawn with grey text (105,105,105) on the normal back colour.
            // Its White gradient colour has no visible effect while the mode is None.
            _stateDisable = new FormatStyle(backColor, Color.White, "Arial", 9, Color.FromArgb(105, 105, 105), BackgroundGradientMode.None);
            // The normal state uses slate text (76,83,92), the same text colour as the popup area.
            _stateFormat = new FormatStyle(backColor, backColor, "Arial", 9, Color.FromArgb(76, 83, 92), BackgroundGradientMode.None);
            _stateHot = new FormatStyle(Color.FromArgb(255, 245, 204), Color.FromArgb(255, 221, 121), "Arial", 9, fontColor, BackgroundGradientMode.WindowsXP);
            _statePopupArea = new FormatStyle(Color.White, Color.White, "Arial", 9, Color.FromArgb(76, 83, 92), BackgroundGradientMode.None);
            // The gradient colour (50,50,50) is stored but not drawn, because the mode here is
            // None.
            _disablePopupArea = new FormatStyle(Color.White, disBackGraColor, "Arial", 9, Color.FromArgb(192, 192, 192), BackgroundGradientMode.None);
            // The image column is pale blue (233,238,247) with white text; the splitter and the
            // start of the main toolbar gradient use this same blue.
            _imageArea = new FormatStyle(Color.FromArgb(233, 238, 247), Color.FromArgb(233, 238, 247), "Arial", 9, Color.White, BackgroundGradientMode.None);
            _imagePress = new FormatStyle(Color.FromArgb(255, 245, 204), Color.FromArgb(255, 221, 121), "Arial", 9, fontColor, BackgroundGradientMode.WindowsXP);
            _imageSelect = new FormatStyle(Color.FromArgb(255, 245, 204), Color.FromArgb(255, 221, 121), "Arial", 9, fontColor, BackgroundGradientMode.WindowsXP);
        }

        /// <summary>
        /// Category groups the entry in a property grid. Of the properties in this document, only
        /// this one names FormatStyleConverter as its TypeConverter.
        /// </summary>
        [Category("Command"), TypeConverter(typeof(FormatStyleConverter))]
        [Description("메뉴바의 전체적인 색 및 폰트설정")]
        public FormatStyle CommandBar
        {
            get { return _cmdBar; }
            // The setter stores the given reference without a null check. Assigning one
            // FormatStyle object to two properties makes them share it, so an edit through one
            // shows up in both.
            set { _cmdBar = value; }
        }

        [Category("Command")]
        [Description("메뉴상 비활성화 메뉴의 색 및 폰트설정")]
        public FormatStyle StateDisable
        {
            get { return _stateDisable; }
            set { _stateDisable = value; }
        }
        [Category("Command")]
        [Description("메뉴상 일반 메뉴의 색 및 폰트설정")]
        public FormatStyle StateFormat
        {
            get { return _stateFormat; }
            set { _stateFormat = value; }
        }

        [Category("Command")]
        [Description("메뉴상 커서가 가있는 메뉴의 색 및 폰트설정")]
        public FormatStyle StateHot
        {
            get { return _stateHot; }
            set { _stateHot = value; }
        }

        /// <summary>
        /// Both popup properties carry the same description, so in a grid they differ only by name.
        /// </summary>
        [Category("Popup Region")]
        [Description("팝업 메뉴 색 및 폰트설정")]
        public FormatStyle StatePopupArea
        {
            get { return _statePopupArea; }
            set { _statePopupArea = value; }
        }

        [Category("Popup Region")]
        [Description("팝업 메뉴 색 및 폰트설정")]
        public FormatStyle DisablePopupArea
        {
            get { return _disablePopupArea; }
            set { _disablePopupArea = value; }
        }
        [Category("Image Region")]
        [Description("메뉴상 메뉴 좌측 이미지란의 색 및 폰트설정")]
        public FormatStyle ImageArea
        {
            get { return _imageArea; }
            set { _imageArea = value; }
        }

        [Category("Image Region")]
        [Description("메뉴상 메뉴 좌측 이미지란이 선택될 때의 색 및 폰트설정")]
        public FormatStyle ImagePress
        {
            get { return _imagePress; }
            set { _imagePress = value; }
        }

        [Category("Image Region")]
        [Description("메뉴상 메뉴 좌측 이미지란이 check상태인 경우의 색 및 폰트설정")]
        public FormatStyle ImageSelect
        {
            get { return _imageSelect; }
            set { _imageSelect = value; }
        }
    }


    /// <summary>
    /// Toolbar styles picked by bar name.
    /// </summary>
    [Serializable()]
    public class ToolbarProperty
    {
        /// <summary>
        /// These stay null unless the constructor recognises the bar name.
        /// </summary>
        FormatStyle _style;
        FormatStyle _hotstyle;
        FormatStyle _selectedstyle;

        /// <summary>
        /// Only "_horizontalRebar", "_toolbar" and "_verticalRebar" are recognised, and the match
        /// is case-sensitive. Any other name leaves all three styles null, so a caller reading them
        /// must be ready for null.
        /// </summary>
        public ToolbarProperty(string barName)
        {
            // A string switch compares exact characters. A null barName matches no case and, with
            // no default branch, leaves the fields null without throwing.
            switch (barName)
            {
                case "_horizontalRebar":
                    // The horizontal rebar matches the menu back colour (208,212,221), and its hot
                    // and selected states are both flat (220,220,220).
                    _style = new FormatStyle(Color.FromArgb(208, 212, 221), Color.FromArgb(208, 212, 221), "Arial", 9, Color.White, BackgroundGradientMode.None);
                    _hotstyle = new FormatStyle(Color.FromArgb(220, 220, 220), Color.FromArgb(220, 220, 220), "Arial", 9, Color.White, BackgroundGradientMode.None);
                    _selectedstyle = new FormatStyle(Color.FromArgb(220, 220, 220), Color.FromArgb(220, 220, 220), "Arial", 9, Color.White, BackgroundGradientMode.None);
                    break;

                // On the main toolbar the hot and selected states use the same yellow gradient as
                // the menus, with black text.
                case "_toolbar":
                    // The main toolbar base is a gradient from pale blue (233,238,247) to
                    // (211,216,224).
                    _style = new FormatStyle(Color.FromArgb(233, 238, 247), Color.FromArgb(211, 216, 224), "Arial", 9, Color.White, BackgroundGradientMode.WindowsXP);
                    _hotstyle = new FormatStyle(Color.FromArgb(255, 245, 204), Color.FromArgb(255, 221, 121), "Arial", 9, Color.Black, BackgroundGradientMode.WindowsXP);
                    _selectedstyle = new FormatStyle(Color.FromArgb(255, 245, 204), Color.FromArgb(255, 221, 121), "Arial", 9, Color.Black, BackgroundGradientMode.WindowsXP);
                    break;

                case "_verticalRebar":
                    // The base style here is flat (220,220,220), the same colour the horizontal
                    // rebar uses for hot.
                    _style = new FormatStyle(Color.FromArgb(220, 220, 220), Color.FromArgb(220, 220, 220), "Arial", 9, Color.White, BackgroundGradientMode.None);
                    // On the vertical rebar only the hot state has a gradient, from dark grey
                    // (50,50,50) to (150,150,150).
                    _hotstyle = new FormatStyle(Color.FromArgb(50, 50, 50), Color.FromArgb(150, 150, 150), "Arial", 9, Color.White, BackgroundGradientMode.WindowsXP);
                    // The selected state repeats the flat base style, so selecting a button on
                    // this bar does not change its look.
                    _selectedstyle = new FormatStyle(Color.FromArgb(220, 220, 220), Color.FromArgb(220, 220, 220), "Arial", 9, Color.White, BackgroundGradientMode.None);
                    break;
            }
        }

        /// <summary>
        /// This can return null when the constructor got an unrecognised bar name.
        /// </summary>
        [Category("Style")]
        [Description("Represents the color of the toolbar")]
        public FormatStyle ToolbarStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        [Category("Style")]
        [Description("Represents the color of hot menu")]
        public FormatStyle ToolbarHotStyle
        {
            get { return _hotstyle; }
            set { _hotstyle = value; }
        }

        [Category("Style")]
        [Description("Represents the color of hot menu")]
        public FormatStyle ToolbarSelectedStyle
        {
            get { return _selectedstyle; }
            set { _selectedstyle = value; }
        }
    }


    /// <summary>
    /// Styles for docking panels and the MDI tab strip, plus three single colours for borders and
    /// the splitter.
    /// </summary>
    [Serializable()]
    public class PanelProperty
    {
        FormatStyle _style;
        FormatStyle _mdiTabStripStyle;

        /// <summary>
        /// These three colours are XmlIgnore; each is saved through its *ColorString twin, which
        /// strips alpha.
        /// </summary>
        Color _borderCaptionColor;
        Color _borderPanelColor;
        Color _splitterColor;

        public PanelProperty()
        {
            // The tab strip is flat (209,214,222) with black text.
            _mdiTabStripStyle = new FormatStyle(Color.FromArgb(209, 214, 222), Color.FromArgb(209, 214, 222), "Arial", 9, Color.Black, BackgroundGradientMode.None);
            // The mode is WindowsXP, but both ends are (186,193,202), so the gradient has nothing
            // to blend.
            _style = new FormatStyle(Color.FromArgb(186, 193, 202), Color.FromArgb(186, 193, 202), "Arial", 9, Color.FromArgb(70, 70, 70), BackgroundGradientMode.WindowsXP);

            // Caption and panel borders start with the same grey (124,124,124) but are separate
            // fields, so setting one leaves the other unchanged.
            _borderCaptionColor = Color.FromArgb(124, 124, 124);
            _borderPanelColor = Color.FromArgb(124, 124, 124);
            _splitterColor = Color.FromArgb(233, 238, 247);
        }

        [Category("aStyle")]
        [Description("Represents the font color of the panel")]
        public FormatStyle PanelStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        [Category("aStyle")]
        [Description("Represents the font color of the panel")]
        public FormatStyle MdiTabStripStyle
        {
            get { return _mdiTabStripStyle; }
            set { _mdiTabStripStyle = value; }
        }

        /// <summary>
        /// If an XML document lacks the matching string element, the constructor default stays in
        /// place.
        /// </summary>
        [Category("Border"), XmlIgnore]
        [Description("Sets border caption color")]
        public Color BorderCaptionColor
        {
            get { return _borderCaptionColor; }
            set { _borderCaptionColor = value; }
        }

        [Category("Border")]
        [Description("Sets border panel color")]
        [XmlIgnore]
        public Color BorderPanelColor
        {
            get { return _borderPanelColor; }
            set { _borderPanelColor = value; }
        }

        [Category("Border"), XmlIgnore]
        [Description("Sets splitter back color")]
        public Color SplitterColor
        {
            get { return _splitterColor; }
            set { _splitterColor = value; }
        }


        /// <summary>
        /// Browsable(false) hides this from the property grid. Because it is public, XmlSerializer
        /// still reads and writes it, which carries the ignored Color value.
        /// </summary>
        [Browsable(false)]
        public string BorderCaptionColorString
        {
            get
            {
                // With the default colour the result is "124,124,124". A colour with alpha 128
                // writes the same text and reads back opaque, because the three-argument FromArgb
                // sets alpha to 255.
                return string.Format("{0},{1},{2}", _borderCaptionColor.R, _borderCaptionColor.G, _borderCaptionColor.B);
            }
            set
            {
                // Same "R,G,B" format and failure cases as FormatStyle.BackColorString.
                string[] str = value.Split(',');
                // "233,238,247" splits into three parts that become those bytes. Parts after the
                // third are ignored, and Convert.ToByte accepts surrounding spaces, so "12, 34,
                // 56" also works. A null value throws on Split.
                _borderCaptionColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }


        [Browsable(false)]
        public string BorderPanelColorString
        {
            get
            {
                // The default gives "124,124,124", and only R, G and B are written.
                return string.Format("{0},{1},{2}", _borderPanelColor.R, _borderPanelColor.G, _borderPanelColor.B);
            }
            set
            {
                string[] str = value.Split(',');
                // This parses like BorderCaptionColorString: "1,2" throws on the missing third
                // index, and "256,0,0" overflows the byte conversion.
                _borderPanelColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }

        [Browsable(false)]
        public string SplitterColorString
        {
            get
            {
                // The default splitter colour is written as "233,238,247".
                return string.Format("{0},{1},{2}", _splitterColor.R, _splitterColor.G, _splitterColor.B);
            }
            set
            {
                string[] str = value.Split(',');
                // Each string twin sets only its own field, so the order in which a deserializer
                // calls these setters does not matter.
                _splitterColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }





    }


    /// <summary>
    /// Status bar style and layout colour. The default text uses Arial 8, one point smaller than
    /// the menus.
    /// </summary>
    [Serializable()]
    public class StatusbarProperty
    {
        /// <summary>
        /// Only the status bar style is a FormatStyle here; the layout colour is a plain Color
        /// saved through LayoutColorString.
        /// </summary>
        FormatStyle _style;
        Color _layoutColor;

        public StatusbarProperty()
        {
            _layoutColor = Color.FromArgb(212, 208, 200);
            // Gradient from dark grey-blue (169,175,182) to near-white (231,232,235), with black
            // text.
            _style = new FormatStyle(Color.FromArgb(169, 175, 182), Color.FromArgb(231, 232, 235), "Arial", 8, Color.Black, BackgroundGradientMode.WindowsXP);
        }

        [Category("Style")]
        [Description("Represents the color of the menu")]
        public FormatStyle StatusbarStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer off the Color itself; the value round-trips through
        /// LayoutColorString, which drops alpha.
        /// </summary>
        [Category("Border")]
        [Description("Sets Status Layout color")]
        [XmlIgnore]
        public Color LayoutColor
        {
            get { return _layoutColor; }
            set { _layoutColor = value; }
        }

        [Browsable(false)]
        public string LayoutColorString
        {
            get
            {
                // The default layout colour gives "212,208,200".
                return string.Format("{0},{1},{2}", _layoutColor.R, _layoutColor.G, _layoutColor.B);
            }
            set
            {
                // Needs at least three parts, each 0 to 255; otherwise Convert.ToByte or the index
                // throws.
                string[] str = value.Split(',');
                // Extra parts beyond the third are ignored, and parts with surrounding spaces
                // still parse. The result is always opaque, whatever alpha the colour had before
                // it was saved.
                _layoutColor = Color.FromArgb(Convert.ToByte(str[0]), Convert.ToByte(str[1]), Convert.ToByte(str[2]));
            }
        }




    }
}
