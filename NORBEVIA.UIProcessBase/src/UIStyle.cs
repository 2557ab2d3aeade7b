using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Janus.Windows.EditControls;
using Syncfusion.Windows.Forms.Tools;
using Janus.Windows.UI.StatusBar;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Drawing;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Holds one style section per kind of control and applies those sections to Janus, Syncfusion
    /// and Windows Forms controls. Each Set method copies stored settings onto a control and also
    /// sets the control's visual style from VisualType. Because the class is [Serializable], binary
    /// serialization carries every instance field; the static Font and _instance are not part of an
    /// instance.
    /// </summary>
    [Serializable]
    public class UIStyle
    {
        /// <summary>
        /// One shared Font object that TreeViewProperty.SetStyle assigns to every tree view it
        /// styles, so all styled trees refer to this same instance.
        /// </summary>
        internal static Font Font = new Font("Arial", 9);

        /// <summary>
        /// Backing store for INSTANCE; it stays null until INSTANCE is first read.
        /// </summary>
        private static UIStyle _instance;

        /// <summary>
        /// Each section field below is filled by InitialStyle in the constructor. After
        /// construction they are null only if a caller assigns null through a property setter.
        /// </summary>
        private MenuProperty _menu;
        private ToolbarProperty _toolbar;
        private ToolbarProperty _horizontalRebar;
        private ToolbarProperty _verticalRebar;
        private PanelProperty _panel;
        private StatusbarProperty _statusbar;
        private MdiTabProperty _MdiTab;
        private GridProperty _grid;
        private GroupGridProperty _groupGrid;
        private ButtonProperty _button;
        private TextBoxProperty _textbox;
        private TabProperty _tab;
        private ComboBoxProperty _combobox;
        private CheckBoxProperty _checkbox;
        private SpinButtonProperty _spinbutton;
        private LabelProperty _label;
        private GroupBoxProperty _groupbox;
        private FormProperty _form;
        private RadioButtonProperty _radio;
        private GradientPanelProperty _gradientpanel;
        private VisualStyleProperty _visualType;
        private IconFactorProperty _iconFactorProperty;
        private TreeViewProperty _treeView;
        /// <summary>
        /// Runs InitialStyle so that every section exists before any Set method reads it. A
        /// deserializer that calls this constructor starts from the same defaults before it
        /// overwrites sections.
        /// </summary>
        public UIStyle()
        {
            InitialStyle();
        }
        /// <summary>
        /// [XmlIgnore] keeps this static accessor out of XML output. The instance is created on the
        /// first read and returned unchanged on later reads. The public constructor can still
        /// create separate, unrelated instances.
        /// </summary>
        [XmlIgnore]
        public static UIStyle INSTANCE
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UIStyle();
                }

                return _instance;
            }
        }

        public void LoadData(string fileName)
        {
        }
        public MenuProperty Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        public ToolbarProperty Toolbar
        {
            get { return _toolbar; }
            set { _toolbar = value; }
        }

        public ToolbarProperty HorizontalRebar
        {
            get { return _horizontalRebar; }
            set { _horizontalRebar = value; }
        }

        public ToolbarProperty VerticalRebar
        {
            get { return _verticalRebar; }
            set { _verticalRebar = value; }
        }

        public MdiTabProperty MdiTab
        {
            get { return _MdiTab; }
            set { _MdiTab = value; }
        }

        public PanelProperty Panel
        {
            get { return _panel; }
            set { _panel = value; }
        }

        public StatusbarProperty Statusbar
        {
            get { return _statusbar; }
            set { _statusbar = value; }
        }

        public GridProperty Grid
        { 
            get { return _grid; }
            set { _grid = value; }
        }

        public GroupGridProperty GroupGrid
        {
            get { return _groupGrid; }
            set { _groupGrid = value; }
        }

        public ButtonProperty Button
        {
            get { return _button; }
            set { _button = value; }
        }

        public TextBoxProperty TextBox
        {
            get { return _textbox; }
            set { _textbox = value; }
        }
        
        public TabProperty Tab
        {
            get { return _tab; }
            set { _tab = value; }
        }

        public ComboBoxProperty ComboBox
        {
            get { return _combobox; }
            set { _combobox = value; }
        }

        public SpinButtonProperty SpinButton
        {
            get { return _spinbutton; }
            set { _spinbutton = value; }
        }

        public GradientPanelProperty GradientPanel
        {
            get { return _gradientpanel; }
            set { _gradientpanel = value; }
        }

        public CheckBoxProperty CheckBox
        {
            get { return _checkbox; }
            set { _checkbox = value; }
        }

        public RadioButtonProperty RadioButton
        {
            get { return _radio; }
            set { _radio = value; }
        }
        
        public LabelProperty Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public GroupBoxProperty GroupBox
        {
            get { return _groupbox; }
            set { _groupbox = value; }
        }

        public FormProperty Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public VisualStyleProperty VisualType
        {
            get { return _visualType; }
            set { _visualType = value; }
        }

        public IconFactorProperty IconFactorProperty
        {
            get { return _iconFactorProperty; }
            set { _iconFactorProperty = value; }
        }

        public TreeViewProperty TreeView
        {
            get { return _treeView; }
            set { _treeView = value; }
        }

        /// <summary>
        /// Creates a fresh default object for every section. The three ToolbarProperty sections get
        /// distinct name strings so they can be told apart, and nothing is shared between sections.
        /// </summary>
        private void InitialStyle()
        {
            _menu = new MenuProperty();
            _toolbar = new ToolbarProperty("_toolbar");
            _horizontalRebar = new ToolbarProperty("_horizontalRebar");
            _verticalRebar = new ToolbarProperty("_verticalRebar");
            _panel = new PanelProperty();
            _statusbar = new StatusbarProperty();
            _grid = new GridProperty();
            _groupGrid = new GroupGridProperty();
            _button = new ButtonProperty();
            _radio = new RadioButtonProperty();
            _textbox = new TextBoxProperty();
            _tab = new TabProperty();
            _MdiTab = new MdiTabProperty();
            _combobox = new ComboBoxProperty();
            _spinbutton = new SpinButtonProperty();
            _gradientpanel = new GradientPanelProperty();
            _checkbox = new CheckBoxProperty();
            _label = new LabelProperty();
            _groupbox = new GroupBoxProperty();
            _form = new FormProperty();
            _visualType = new VisualStyleProperty();
            _iconFactorProperty = new IconFactorProperty();
            _treeView = new TreeViewProperty();
        }

        /// <summary>
        /// Points each section of this instance at the matching section of setting through the
        /// public setters. For sections that are classes, such as VisualType and TreeView, both
        /// instances afterwards refer to the same objects. IconFactorProperty is not in the list,
        /// so the current icon color map is kept.
        /// </summary>
        private void LoadData_CheckedData(UIStyle setting)
        {
            VisualType = setting.VisualType;
            Menu = setting.Menu;
            Toolbar = setting.Toolbar;
            HorizontalRebar = setting.HorizontalRebar;
            VerticalRebar = setting.VerticalRebar;
            MdiTab = setting.MdiTab;
            Panel = setting.Panel;
            Statusbar = setting.Statusbar;
            Form = setting.Form;
            TreeView = setting.TreeView;
            GradientPanel = setting.GradientPanel;
            Tab = setting.Tab;
            Grid = setting.Grid;
            GroupGrid = setting.GroupGrid;
            Button = setting.Button;
            TextBox = setting.TextBox;
            ComboBox = setting.ComboBox;
            RadioButton = setting.RadioButton;
            CheckBox = setting.CheckBox;
            SpinButton = setting.SpinButton;
            Label = setting.Label;
            GroupBox = setting.GroupBox;
        }

        /// <summary>
        /// Pairs each stored menu section with one of the menu bar's Janus format styles through
        /// SetFormatStyle, covering the bar, the command states and the popup area. It then sets
        /// the bar's VisualStyle from VisualType. menubar must not be null, because its members are
        /// read without a check.
        /// </summary>
        public void SetMenuBar(UICommandBar menubar)
        {
            _menu.CommandBar.SetFormatStyle(menubar.FormatStyle);
            _menu.StateDisable.SetFormatStyle(menubar.CommandsStateStyles.DisabledFormatStyle);
            _menu.StateFormat.SetFormatStyle(menubar.CommandsStateStyles.FormatStyle);
            _menu.StateHot.SetFormatStyle(menubar.CommandsStateStyles.HotFormatStyle);
            _menu.StateFormat.SetFormatStyle(menubar.CommandsStateStyles.SelectedFormatStyle);
            _menu.StatePopupArea.SetFormatStyle(menubar.PopupSettings.StateStyles.FormatStyle);
            _menu.DisablePopupArea.SetFormatStyle(menubar.PopupSettings.StateStyles.DisabledFormatStyle);
            _menu.ImageArea.SetFormatStyle(menubar.PopupSettings.ImageAreaFormatStyle);
            _menu.ImagePress.SetFormatStyle(menubar.CommandsStateStyles.PressedFormatStyle);
            _menu.ImageSelect.SetFormatStyle(menubar.PopupSettings.StateStyles.SelectedFormatStyle);
            menubar.VisualStyle = _visualType.VisualType;
        }

        /// <summary>
        /// Handles a toolbar together with any number of rebars. A null toolbar is skipped, but the
        /// rebars are still processed. Rebars alternate by position: even indexes use the
        /// horizontal rebar style and odd indexes use the vertical one. For example, with [a, b,
        /// c], a and c get the horizontal style and b gets the vertical one. An empty array skips
        /// the loop.
        /// </summary>
        public void SetToolBar(UICommandBar toolbar, params UIRebar[] uiRebar)
        {
            if (toolbar != null)
            {
                // The toolbar's DockStyle is passed along with each state style, so the stored
                // toolbar style can depend on where the bar is docked.
                _toolbar.ToolbarStyle.SetFormatStyleToolbar(toolbar.CommandsStateStyles.FormatStyle, toolbar.DockStyle);
                _toolbar.ToolbarHotStyle.SetFormatStyleToolbar(toolbar.CommandsStateStyles.HotFormatStyle, toolbar.DockStyle);
                _toolbar.ToolbarSelectedStyle.SetFormatStyleToolbar(toolbar.CommandsStateStyles.SelectedFormatStyle, toolbar.DockStyle);
                toolbar.VisualStyle = _visualType.VisualType;
                ChangeIconColor(toolbar);
            }
            for (int i = 0; i < uiRebar.Length; i++)
            {
                // The parity of the index, not the rebar's own orientation, decides which stored
                // style is used. Callers must therefore pass rebars in horizontal, vertical,
                // horizontal, … order.
                if (i%2 == 0)
                {
                    _horizontalRebar.ToolbarStyle.SetFormatStyle(uiRebar[i].FormatStyle);
                }
                else
                {
                    _verticalRebar.ToolbarStyle.SetFormatStyle(uiRebar[i].FormatStyle);
                }
                uiRebar[i].VisualStyle = _visualType.VisualType;
            }
        }

        /// <summary>
        /// A call with only a toolbar binds to this overload, because C# prefers a method that fits
        /// without expanding params. Unlike the params version, this one uses toolbar.FormatStyle
        /// for the normal style instead of CommandsStateStyles.FormatStyle, and it does not check
        /// for null.
        /// </summary>
        public void SetToolBar(UICommandBar toolbar)
        {
            _toolbar.ToolbarStyle.SetFormatStyleToolbar(toolbar.FormatStyle, toolbar.DockStyle);
            _toolbar.ToolbarHotStyle.SetFormatStyleToolbar(toolbar.CommandsStateStyles.HotFormatStyle, toolbar.DockStyle);
            _toolbar.ToolbarSelectedStyle.SetFormatStyleToolbar(toolbar.CommandsStateStyles.SelectedFormatStyle, toolbar.DockStyle);
            toolbar.VisualStyle = _visualType.VisualType;
            ChangeIconColor(toolbar);
        }



        private void ChangeIconColor(UICommandBar toolbar)
        {
        }

        /// <summary>
        /// Rebuilds an icon with its colors remapped. The icon is drawn to a bitmap, every pixel is
        /// looked up in _iconFactorProperty.Colors, and each match is replaced. A new Icon is then
        /// created from the bitmap's HICON and written back through the ref parameter, so the
        /// caller's variable now points to a different Icon object.
        /// </summary>
        private void ConvertIconColor(ref Icon icon)
        {
            Bitmap bmp = icon.ToBitmap();
            Color cl;

            for (int i = 0; i < icon.Width; i++)
            {
                for (int j = 0; j < icon.Height; j++)
                {
                    cl = bmp.GetPixel(i, j);
                    // Lookup uses Color equality, which compares the full ARGB value. The map keys
                    // come from FromArgb(r, g, b) with alpha 255, so a pixel of (148,203,148) that
                    // is only partly opaque does not match and stays as it is.
                    if (_iconFactorProperty.Colors.ContainsKey(cl))
                    {
                        cl = _iconFactorProperty.Colors[cl];
                        bmp.SetPixel(i, j, cl);
                    }
                }
            }
            IntPtr Hicon = bmp.GetHicon();
            icon = Icon.FromHandle(Hicon);
        }

        /// <summary>
        /// 컨텍스트 메뉴 스타일 적용
        /// </summary>
        /// <param name="menu"></param>
        public void SetContextMenu(UIContextMenu menu)
        {
            // Context menus have no command bar of their own, so the menu sections are paired with
            // the popup's state, sidebar, infrequent-item and image-area styles. As a result,
            // CommandBar and StateFormat are each passed two different Janus styles in turn.
            _menu.CommandBar.SetFormatStyle(menu.PopupSettings.StateStyles.FormatStyle);
            _menu.StateDisable.SetFormatStyle(menu.PopupSettings.StateStyles.DisabledFormatStyle);
            _menu.StateFormat.SetFormatStyle(menu.PopupSettings.StateStyles.FormatStyle);
            _menu.StateHot.SetFormatStyle(menu.PopupSettings.StateStyles.HotFormatStyle);
            _menu.CommandBar.SetFormatStyle(menu.PopupSettings.SidebarFormatStyle);
            _menu.StateFormat.SetFormatStyle(menu.PopupSettings.InfrequentItemsFormatStyle);
            _menu.ImageArea.SetFormatStyle(menu.PopupSettings.ImageAreaFormatStyle);

            menu.VisualStyle = _visualType.VisualType;
        }

        public void SetCommandManager(UICommandManager commandManager)
        {
            // The color is rebuilt from R, G and B only, so the container background is always
            // fully opaque, whatever alpha LayoutColor has. The status bar section's LayoutColor
            // is reused as the command manager's background.
            commandManager.ContainerControl.BackColor = System.Drawing.Color.FromArgb(_statusbar.LayoutColor.R, _statusbar.LayoutColor.G, _statusbar.LayoutColor.B);
            commandManager.VisualStyle = _visualType.VisualType;
        }

        /// <summary>
        /// SetStatus Bar Style
        /// </summary>
        /// <param name="statusBar">UIStatusBar Object</param>
        public void SetStatusBar(UIStatusBar statusBar)
        {
            // Pairs the stored status bar style with the panels' format style, then sets the bar's
            // VisualStyle.
            _statusbar.StatusbarStyle.SetFormatStyle(statusBar.PanelsFormatStyle);
            statusBar.VisualStyle = _visualType.VisualType;
        }

        public void SetPanel(UIPanelManager panelMgr)
        {
            // The same MdiTabStripStyle section is paired with both the manager's tab strip and
            // the tabbed-MDI tab strip, so the two strips use one stored style.
            _panel.PanelStyle.SetFormatStyle(panelMgr.DefaultPanelSettings.CaptionFormatStyle);
            _panel.MdiTabStripStyle.SetFormatStyle(panelMgr.TabStripFormatStyle);
            _panel.MdiTabStripStyle.SetFormatStyle(panelMgr.TabbedMdiSettings.TabStripFormatStyle);

            // As with the command manager background, this and the next two colors are rebuilt
            // from R, G and B, so any alpha in the stored colors is replaced by 255.
            panelMgr.DefaultPanelSettings.BorderCaptionColor = System.Drawing.Color.FromArgb(_panel.BorderCaptionColor.R,
                                                                                  _panel.BorderCaptionColor.G,
                                                                                  _panel.BorderCaptionColor.B);

            panelMgr.DefaultPanelSettings.BorderPanelColor = System.Drawing.Color.FromArgb(_panel.BorderPanelColor.R,
                                                                                   _panel.BorderPanelColor.G,
                                                                                   _panel.BorderPanelColor.B);

            panelMgr.BackColorSplitter = System.Drawing.Color.FromArgb(_panel.SplitterColor.R, _panel.SplitterColor.G,
                                                             _panel.SplitterColor.B);

            // PanelVisualStyle is a separate enum, so the value is translated case by case.
            // Office2003 and Office2007 both give the Office2003 panel style. Any VisualStyle
            // value not listed leaves panelMgr.VisualStyle as it was.
            switch (_visualType.VisualType)
            {
                case VisualStyle.Office2003:
                    panelMgr.VisualStyle = PanelVisualStyle.Office2003;
                    break;
                case VisualStyle.Office2007:
                    panelMgr.VisualStyle = PanelVisualStyle.Office2003;
                    break;
                case VisualStyle.Standard:
                    panelMgr.VisualStyle = PanelVisualStyle.Standard;
                    break;
                case VisualStyle.VS2005:
                    panelMgr.VisualStyle = PanelVisualStyle.VS2005;
                    break;
            }
        }
        
        /// <summary>
        /// Applies the form section to the form itself, then walks each direct child through
        /// SetControlsA. That call styles the child and descends into its children, so the whole
        /// control tree below the form is covered.
        /// </summary>
        public void SetFormControls(Form frm)
        {
            SetFormProperty(frm);

            if (frm.HasChildren)
            {
                for (int i = 0; i < frm.Controls.Count; i++)
                {
                    SetControlsA(frm.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Works like SetFormControls for any root control. The root gets the form section through
        /// SetControlProperty, and its descendants are dispatched by type.
        /// </summary>
        public void SetControls(System.Windows.Forms.Control ctrl)
        {
            SetControlProperty(ctrl);

            if (ctrl.HasChildren)
            {
                for (int i = 0; i < ctrl.Controls.Count; i++)
                {
                    SetControlsA(ctrl.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Chooses a style by the control's exact runtime type, with a few branches also accepting
        /// a direct subclass through BaseType. That check looks one level up only, so a class two
        /// levels below TextBox matches no branch and is left unstyled. Controls that match nothing
        /// are still descended into.
        /// </summary>
        private void SetControlsA(System.Windows.Forms.Control ctrl)
        {
            Type ctrltype = ctrl.GetType();

            // The button check is its own if statement, separate from the chain below. A button
            // goes through both tests, but none of the later types can match it.
            if (ctrltype == typeof (System.Windows.Forms.Button))
            {
                SetButton((System.Windows.Forms.Button) ctrl);
            }
            else if (ctrltype == typeof (UIButton))
            {
                SetButton((UIButton) ctrl);
            }

            if (ctrltype == typeof (System.Windows.Forms.RadioButton))
            {
                SetRadioButton((System.Windows.Forms.RadioButton) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.CheckBox))
            {
                SetCheckBox((System.Windows.Forms.CheckBox) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.ComboBox) ||
                     ctrltype.BaseType == typeof (System.Windows.Forms.ComboBox))
            {
                SetComboBox((System.Windows.Forms.ComboBox) ctrl);
            }
            else if (ctrltype == typeof (ComboBoxExt))
            {
                SetComboBoxAdv((ComboBoxExt) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.TextBox) || ctrltype.BaseType == typeof (System.Windows.Forms.TextBox) || ctrltype == typeof(DoubleTextBox))
            {
                SetTextBox((System.Windows.Forms.TextBox) ctrl);
            }
            else if (ctrltype == typeof (TextBoxExt))
            {
                SetTextBox((TextBoxExt) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.NumericUpDown))
            {
                SetSpinButton((System.Windows.Forms.NumericUpDown) ctrl);
            }
            else if (ctrltype == typeof (GridGroupingControl) || ctrltype.BaseType == typeof (GridGroupingControl))
            {
                SetGroupGrid((GridGroupingControl) ctrl);
            }
            else if (ctrltype == typeof (GridControl) || ctrltype.BaseType == typeof (GridControl))
            {
                SetGrid((GridControl) ctrl);
            }
            else if (ctrltype == typeof (UITab) || ctrltype.BaseType == typeof (UITab))
            {
                SetTab((UITab) ctrl);
            }
            else if (ctrltype == typeof (GradientPanel))
            {
                SetGradientPanel((GradientPanel) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.Label))
            {
                SetLabel((System.Windows.Forms.Label) ctrl);
            }
            else if (ctrltype == typeof (System.Windows.Forms.GroupBox))
            {
                SetGroupBox((System.Windows.Forms.GroupBox) ctrl);
            }
            else if (ctrltype == typeof(System.Windows.Forms.TreeView) || ctrltype.BaseType == typeof(System.Windows.Forms.TreeView))
            {
                SetTreeView((System.Windows.Forms.TreeView)ctrl);
            }

            // Recursion continues through SetControlsB, which calls straight back into
            // SetControlsA. This gives a depth-first walk, with one pair of stack frames per level
            // of nesting.
            if (ctrl.HasChildren)
            {
                for (int i = 0; i < ctrl.Controls.Count; i++)
                {
                    SetControlsB(ctrl.Controls[i]);
                }
            }
        }

        private void SetControlsB(System.Windows.Forms.Control ctrl)
        {
            SetControlsA(ctrl);
        }
        
        /// <summary>
        /// Takes the list view's fore and back colors from the interior of the grid's Standard
        /// style, so lists and grids share colors.
        /// </summary>
        private void SetListView(ListView listView)
        {
            listView.ForeColor = _grid.Standard.StyleInfo.Interior.ForeColor;
            listView.BackColor = _grid.Standard.StyleInfo.Interior.BackColor;
        }
        
        /// <summary>
        /// Copies each stored grid style into the named base style of the same role with CopyFrom,
        /// then adjusts the grid's own range styles. Each of the six names must exist in
        /// BaseStylesMap.
        /// </summary>
        private void SetGrid(GridControl grid)
        {
            grid.BaseStylesMap["Header"].StyleInfo.CopyFrom(_grid.Header.StyleInfo);
            grid.BaseStylesMap["Column Header"].StyleInfo.CopyFrom(_grid.Columnheader.StyleInfo);
            grid.BaseStylesMap["Row Header"].StyleInfo.CopyFrom(_grid.Rowheader.StyleInfo);
            grid.BaseStylesMap["cstyleReadOnly"].StyleInfo.CopyFrom(_grid.ReadOnly.StyleInfo);
            grid.BaseStylesMap["cstyleDisable"].StyleInfo.CopyFrom(_grid.Disable.StyleInfo);
            grid.BaseStylesMap["Standard"].StyleInfo.CopyFrom(_grid.Standard.StyleInfo);

            GridRangeStyleCollectionEnumerator it = grid.RangeStyles.GetEnumerator();

            while (it.MoveNext())
            {
                GridRangeStyle rangeStyle = it.Current;

                // Ranges are matched by their text. "T" (table) gets the Table style, "C1" gets
                // the Header style and "R1" gets the Row style. Any other range keeps its current
                // style.
                switch (rangeStyle.RangeInfo)
                {
                    case "T":
                        rangeStyle.StyleInfo.CopyFrom(_grid.Table.StyleInfo);
                        break;
                    case "C1":
                        rangeStyle.StyleInfo.CopyFrom(_grid.Header.StyleInfo);
                        break;
                    case "R1":
                        rangeStyle.StyleInfo.CopyFrom(_grid.Row.StyleInfo);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the back color, then fills the base styles. "Header" receives values through
        /// CopyFrom. The other base styles and the two Appearance cells are assigned the stored
        /// section members directly.
        /// </summary>
        private void SetGroupGrid(GridGroupingControl groupGrid)
        {
            groupGrid.BackColor = _groupGrid.BackColor;
            
            groupGrid.BaseStyles["Header"].StyleInfo.CopyFrom(_groupGrid.Static.StyleInfo);
            groupGrid.BaseStyles["Column Header"] = _groupGrid.ColumnHeader;
            groupGrid.BaseStyles["Row Header"] = _groupGrid.RowHeader;
            groupGrid.BaseStyles["cstyleReadOnly"] = _groupGrid.CstyleReadOnly;
            groupGrid.BaseStyles["cstyleDisable"] = _groupGrid.CstyleDisable;
            groupGrid.BaseStyles["Standard"] = _groupGrid.Standard;

            groupGrid.Appearance.ColumnHeaderCell = _groupGrid.ColumnHeaderCell;
            groupGrid.Appearance.GroupCaptionCell = _groupGrid.GroupCaptionCell;
        }

        /// <summary>
        /// Each of the following private Set methods hands one control to the SetStyle of its
        /// matching section. The section alone decides which properties change.
        /// </summary>
        private void SetButton(System.Windows.Forms.Button btn)
        {
            _button.SetStyle(btn);
        }

        private void SetButton(UIButton btn)
        {
            _button.SetStyle(btn);
        }

        private void SetRadioButton(System.Windows.Forms.RadioButton radio)
        {
            _radio.SetStyle(radio);
        }

        private void SetTextBox(System.Windows.Forms.TextBox tBox)
        {
            _textbox.SetStyle(tBox);
        }

        private void SetTextBox(TextBoxExt tBox)
        {
            _textbox.SetStyle(tBox);
        }

        private void SetTab(UITab tab)
        {
            _tab.SetStyle(tab);
        }

        /// <summary>
        /// Public, because MDI child tabs are not reached by the control-tree walk. The caller
        /// supplies the display kind, which is passed on to SetStyles.
        /// </summary>
        public void SetMdiTab(UIMdiChildTab mdi, DISPLAYTYPE kind)
        {
            _MdiTab.SetStyles(mdi, kind);
        }

        private void SetComboBox(System.Windows.Forms.ComboBox combo)
        {
            _combobox.SetStyle(combo);
        }

        private void SetComboBoxAdv(ComboBoxExt combo)
        {
            _combobox.SetStyle(combo);
        }

        private void SetSpinButton(System.Windows.Forms.NumericUpDown spin)
        {
            _spinbutton.SetStyle(spin);
        }

        private void SetGradientPanel(GradientPanel gPanel)
        {
            _gradientpanel.SetStyle(gPanel);
        }

        private void SetCheckBox(System.Windows.Forms.CheckBox chk)
        {
            _checkbox.SetStyle(chk);
        }

        private void SetLabel(System.Windows.Forms.Label lab)
        {
            _label.SetStyle(lab);
        }

        private void SetGroupBox(System.Windows.Forms.GroupBox gb)
        {
            _groupbox.SetStyle(gb);
        }

        private void SetFormProperty(Form fm)
        {
            _form.SetStyle(fm);
        }

        /// <summary>
        /// Any root control passed to SetControls is styled by the form section's SetStyle.
        /// </summary>
        private void SetControlProperty(System.Windows.Forms.Control ctrl)
        {
            _form.SetStyle(ctrl);
        }

        /// <summary>
        /// Public so a single tree view can be styled directly. The tree walk also reaches tree
        /// views and their direct subclasses through this method.
        /// </summary>
        public void SetTreeView(System.Windows.Forms.TreeView ctrl)
        {
            _treeView.SetStyle(ctrl);
        }

        /// <summary>
        /// Rebuilds the icon color map that ConvertIconColor reads. The map is cleared first,
        /// because Dictionary.Add throws on a duplicate key and repeated calls would otherwise
        /// fail.
        /// </summary>
        public void ChangeIconColor(bool isBlack)
        {
            _iconFactorProperty.Colors.Clear();

            // With isBlack false, the map holds the same five pairs as the IconFactorProperty
            // constructor.
            if (isBlack == false)
            {
                _iconFactorProperty.Colors.Add(Color.FromArgb(148, 203, 148), Color.FromArgb(49, 125, 108));
                _iconFactorProperty.Colors.Add(Color.FromArgb(148, 207, 148), Color.FromArgb(49, 125, 108));
                _iconFactorProperty.Colors.Add(Color.FromArgb(74, 154, 82), Color.FromArgb(26, 68, 58));
                _iconFactorProperty.Colors.Add(Color.FromArgb(173, 215, 173), Color.FromArgb(90, 182, 152));
                _iconFactorProperty.Colors.Add(Color.FromArgb(255, 255, 255), Color.FromArgb(239, 121, 24));
            }
            else
            {
                // With isBlack true, four of those pairs are reversed. For example, a pixel of
                // (49,125,108) becomes (148,203,148). Both (148,203,148) and (148,207,148) map to
                // (49,125,108), so reversing can only return the first of them.
                _iconFactorProperty.Colors.Add(Color.FromArgb(49, 125, 108), Color.FromArgb(148, 203, 148));
                _iconFactorProperty.Colors.Add(Color.FromArgb(26, 68, 58), Color.FromArgb(74, 154, 82));
                _iconFactorProperty.Colors.Add(Color.FromArgb(90, 182, 152), Color.FromArgb(173, 215, 173));
                _iconFactorProperty.Colors.Add(Color.FromArgb(239, 121, 24), Color.FromArgb(255, 255, 255));
            }
        }

    }

    /// <summary>
    /// Wraps the one VisualStyle value that every Set method copies onto controls.
    /// </summary>
    [Serializable]
    public class VisualStyleProperty
    {
        private VisualStyle _visualType;

        public VisualStyleProperty()
        {
            // The default is Office2007. SetPanel turns that into the Office2003 panel style.
            _visualType = VisualStyle.Office2007;
        }
        /// <summary>
        /// The Category attribute groups this property under "VisibleStyle" when it is shown in a
        /// property grid.
        /// </summary>
        [System.ComponentModel.Category("VisibleStyle")]
        public VisualStyle VisualType
        {
            get { return _visualType; }
            set { _visualType = value; }
        }

    }

    /// <summary>
    /// Holds the source-to-target color map used by ConvertIconColor. ChangeIconColor can replace
    /// its contents.
    /// </summary>
    [Serializable]
    public class IconFactorProperty
    {
        private Dictionary<Color, Color> _colors;

        public IconFactorProperty()
        {
            _colors = new Dictionary<Color, Color>();
            _colors.Add(Color.FromArgb(148, 203, 148), Color.FromArgb(49, 125, 108));
            _colors.Add(Color.FromArgb(148, 207, 148), Color.FromArgb(49, 125, 108));
            _colors.Add(Color.FromArgb(74, 154, 82), Color.FromArgb(26, 68, 58));
            _colors.Add(Color.FromArgb(173, 215, 173), Color.FromArgb(90, 182, 152));
            // Any pixel in pure white (255,255,255) maps to (239,121,24).
            _colors.Add(Color.FromArgb(255, 255, 255), Color.FromArgb(239, 121, 24));
            
       }

        /// <summary>
        /// The dictionary is marked [XmlIgnore], so XmlSerializer leaves it out. An instance read
        /// back from XML keeps the five default pairs set by the constructor.
        /// </summary>
        [System.ComponentModel.Category("Icon Color")]
        [XmlIgnore]
        public Dictionary<Color, Color> Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

    }

    /// <summary>
    /// Stores a tree view's back, focus and text colors. The Color properties are hidden from XML,
    /// while the string properties carry them as "R,G,B" text.
    /// </summary>
    [Serializable]
    public class TreeViewProperty
    {
        private Color _backColor;
        private Color _focusColor;
        private Color _textColor;

        public TreeViewProperty()
        {
            // These defaults come back as "208,212,221" and "212,208,200" through the string
            // properties. Color.Black reads back as "0,0,0".
            _backColor = System.Drawing.Color.FromArgb(208, 212, 221);
            _focusColor = System.Drawing.Color.FromArgb(212, 208, 200);
            _textColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// The Color properties are excluded from XML. Their values travel through the matching
        /// ...ColorString properties below.
        /// </summary>
        [System.ComponentModel.Category("Interior")]
        [System.ComponentModel.Description("")]
        [XmlIgnore]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        [System.ComponentModel.Category("Interior")]
        [System.ComponentModel.Description("")]
        [XmlIgnore]
        public Color FocusColor
        {
            get { return _focusColor; }
            set { _focusColor = value; }
        }
        [System.ComponentModel.Category("Interior")]
        [System.ComponentModel.Description("")]
        [XmlIgnore]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// Browsable(false) hides the text form from property grids. The getter writes R, G and B
        /// only, so alpha is lost, and a color read back is always opaque.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string BackColorString
        {
            get { return string.Format("{0},{1},{2}", _backColor.R, _backColor.G, _backColor.B); }
            // The setter splits the text on commas and converts each part with Convert.ToByte.
            // "10,20,30" becomes (10,20,30). A part above 255 throws OverflowException, text that
            // is not a number throws FormatException, and fewer than three parts throws
            // IndexOutOfRangeException.
            set { string[] s = value.Split(','); _backColor = Color.FromArgb(Convert.ToByte(s[0]), Convert.ToByte(s[1]), Convert.ToByte(s[2])); }
        }
        [System.ComponentModel.Browsable(false)]
        public string FocusColorString
        {
            get { return string.Format("{0},{1},{2}", _focusColor.R, _focusColor.G, _focusColor.B); }
            // Parsed the same way as BackColorString, with the same exceptions for bad input.
            set { string[] s = value.Split(','); _focusColor = Color.FromArgb(Convert.ToByte(s[0]), Convert.ToByte(s[1]), Convert.ToByte(s[2])); }
        }
        [System.ComponentModel.Browsable(false)]
        public string TextColorString
        {
            get { return string.Format("{0},{1},{2}", _textColor.R, _textColor.G, _textColor.B); }
            // Parsed the same way as BackColorString. A stored text color loses any alpha and any
            // known-color name, such as Black, after a round trip.
            set { string[] s = value.Split(','); _textColor = Color.FromArgb(Convert.ToByte(s[0]), Convert.ToByte(s[1]), Convert.ToByte(s[2])); }
        }

        /// <summary>
        /// Applies the back and text colors and assigns the shared UIStyle.Font. Every styled tree
        /// view therefore holds the same Font object.
        /// </summary>
        public void SetStyle(TreeView tree)
        {
            tree.BackColor = _backColor;
            tree.ForeColor = _textColor;
            tree.Font = UIStyle.Font;
        }

    }

}
