// Stands in for the Janus UI controls (Janus.Windows.UI.CommandBars): a command manager whose
// commands become real Windows Forms menu and toolbar items (ToolStripMenuItem, ToolStripButton)
// that raise the command events when clicked, with their captions, images, shortcuts, checked and
// enabled states; command bars are ToolStrips laid out in rebars. A small working replacement.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Janus.Windows.UI.CommandBars
{
    /// <summary>
    /// Builds Windows Forms menus and toolbars from command objects: a UICommand creates one
    /// ToolStrip item per place it appears, tags it with an ItemLink naming the command and the
    /// showing host, and pushes later changes of its caption, image or state to those items.
    /// Command collections report inserts, removals and resets to their owner (a parent command, or
    /// an ItemListOwner for a bar or context menu), which adds, detaches or rebuilds the matching
    /// items at the same index. A click goes from the item to its host and then to PerformClick,
    /// which toggles a ToggleButton command and raises the command's Click, the context menu's
    /// CommandClick and the manager's CommandClick, in that order. The manager puts bars into
    /// rebars it creates on the form when none is set, and a rebar stacks its bars in rows by
    /// RowIndex. Unless BeginInit was called without a matching EndInit, which puts all bars into
    /// rebars, a bar is placed once it is added to the manager's CommandBars.
    /// </summary>
    public enum CommandType { Command, ToggleButton, Separator, MdiList, ControlContainer }

    public enum CommandStyle { ImageOnly, ImageAndText }

    public enum CommandBarType { ToolBar, MenuBar }

    public enum BarsDockStyle { Top, Bottom, Left, Right }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command) { Command = command; }

        public UICommand Command { get; private set; }
    }

    /// <summary>What shows a command's items: a command bar or a context menu.</summary>
    internal interface ICommandHost
    {
        ImageList Images { get; }
        bool IsMenu { get; }
        CommandStyle Style { get; }
        Form MdiForm { get; }
        void Click(UICommand command);
        void Popup(UICommand command);
        void Rebuild();
        void Changed();
    }

    /// <summary>Kept in each item's Tag: the command it shows and the host that made it.</summary>
    internal sealed class ItemLink
    {
        internal ItemLink(UICommand command, ICommandHost host) { Command = command; Host = host; }

        internal readonly UICommand Command;
        internal readonly ICommandHost Host;
    }

    /// <summary>
    /// A command. One command object may sit in several collections (a menu, a toolbar); each place
    /// gets its own item, and every change of caption, image, shortcut, checked, enabled or visible
    /// state is shown on all of them.
    /// </summary>
    public class UICommand : ICommandListOwner
    {
        private static readonly object MdiWindowTag = new object();
        private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
        private readonly UICommandCollection _commands;
        private readonly UIStateStyles _stateStyles = new UIStateStyles();
        private string _text = "";
        private Image _image, _iconImage, _listImage;
        private ImageList _listImageOf;
        private int _listImageIndex = -1;
        private Icon _icon;
        private int _imageIndex = -1, _disabledImageIndex = -1;
        private Shortcut _shortcut = Shortcut.None;
        private InheritableBoolean _enabled = InheritableBoolean.Default, _visible = InheritableBoolean.Default;
        private bool _isChecked;
        private CommandType _type = CommandType.Command;
        private Control _control;
        private object _controlValue;

        public UICommand() : this("") { }

        public UICommand(string key) : this(key, "") { }

        public UICommand(string key, string text)
        {
            Key = key;
            Name = key;
            _text = text ?? "";
            _commands = new UICommandCollection(this);
        }

        public string Key { get; set; }

        public string Name { get; set; }

        public string Text { get { return _text; } set { _text = value ?? ""; Refresh(); } }

        public Image Image { get { return _image; } set { _image = value; Refresh(); } }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; _iconImage = value == null ? null : value.ToBitmap(); Refresh(); }
        }

        /// <summary>Index into the command manager's ImageList, used when no Image or Icon is set.</summary>
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Refresh(); } }

        public int DisabledImageIndex { get { return _disabledImageIndex; } set { _disabledImageIndex = value; } }

        public Shortcut Shortcut { get { return _shortcut; } set { _shortcut = value; Refresh(); } }

        public CommandType CommandType { get { return _type; } set { _type = value; RebuildHosts(); } }

        public InheritableBoolean Enabled { get { return _enabled; } set { _enabled = value; Refresh(); } }

        public InheritableBoolean Visible { get { return _visible; } set { _visible = value; Refresh(); } }

        /// <summary>The checked state; a ToggleButton command flips it on each click.</summary>
        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; Refresh(); } }

        /// <summary>The control shown on a toolbar by a ControlContainer command.</summary>
        public Control Control { get { return _control; } set { _control = value; RebuildHosts(); } }

        /// <summary>The value of a ControlContainer command; its control shows it as text.</summary>
        public object ControlValue
        {
            get { return _controlValue; }
            set { _controlValue = value; if (_control != null) _control.Text = Convert.ToString(value); }
        }

        /// <summary>The child commands, shown as the command's drop-down.</summary>
        public UICommandCollection Commands { get { return _commands; } }

        public UIStateStyles StateStyles { get { return _stateStyles; } }

        public event CommandEventHandler Click;

        /// <summary>What a click on one of the items does: toggle, then the command's and the manager's events.</summary>
        internal void PerformClick(UICommandManager manager, CommandEventHandler extra)
        {
            if (_type == CommandType.ToggleButton) IsChecked = !_isChecked;
            CommandEventArgs e = new CommandEventArgs(this);
            if (Click != null) Click(this, e);
            if (extra != null) extra(this, e);
            if (manager != null) manager.OnCommandClick(e);
        }

        internal ToolStripItem CreateItem(ICommandHost host, bool inDropDown)
        {
            ToolStripItem item;
            if (_type == CommandType.Separator) item = new ToolStripSeparator();
            else if (_type == CommandType.ControlContainer && _control != null && !inDropDown) item = new ToolStripControlHost(_control);
            else if (inDropDown || host.IsMenu) item = new ToolStripMenuItem();
            else if (_commands.Count > 0 || _type == CommandType.MdiList) item = new ToolStripDropDownButton();
            else item = new ToolStripButton();
            item.Tag = new ItemLink(this, host);
            _items.Add(item);
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null)
            {
                FillDropDown(dropDown, host);
                dropDown.DropDownOpening += delegate { OnPopup(dropDown, host); };
            }
            if (!(item is ToolStripSeparator))
            {
                item.Click += delegate
                {
                    if (_commands.Count == 0 && _type != CommandType.MdiList) host.Click(this);
                };
            }
            Apply(item, host);
            return item;
        }

        /// <summary>Forgets an item (and the items of its drop-down) that its host has dropped.</summary>
        internal void Detach(ToolStripItem item)
        {
            _items.Remove(item);
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown == null) return;
            foreach (ToolStripItem child in dropDown.DropDownItems)
            {
                ItemLink link = child.Tag as ItemLink;
                if (link != null) link.Command.Detach(child);
            }
        }

        private void FillDropDown(ToolStripDropDownItem dropDown, ICommandHost host)
        {
            foreach (ToolStripItem child in dropDown.DropDownItems)
            {
                ItemLink link = child.Tag as ItemLink;
                if (link != null) link.Command.Detach(child);
            }
            dropDown.DropDownItems.Clear();
            foreach (UICommand command in _commands) dropDown.DropDownItems.Add(command.CreateItem(host, true));
        }

        /// <summary>Raises CommandPopup; an MdiList command lists the open child windows of the form.</summary>
        private void OnPopup(ToolStripDropDownItem dropDown, ICommandHost host)
        {
            host.Popup(this);
            if (_type != CommandType.MdiList) return;
            for (int i = dropDown.DropDownItems.Count - 1; i >= 0; i--)
            {
                if (dropDown.DropDownItems[i].Tag == MdiWindowTag) dropDown.DropDownItems.RemoveAt(i);
            }
            Form form = host.MdiForm;
            if (form == null || form.MdiChildren.Length == 0) return;
            if (dropDown.DropDownItems.Count > 0) dropDown.DropDownItems.Add(new ToolStripSeparator { Tag = MdiWindowTag });
            foreach (Form child in form.MdiChildren)
            {
                Form target = child;
                ToolStripMenuItem window = new ToolStripMenuItem(child.Text) { Tag = MdiWindowTag, Checked = child == form.ActiveMdiChild };
                window.Click += delegate { target.Activate(); };
                dropDown.DropDownItems.Add(window);
            }
        }

        private Image CurrentImage(ICommandHost host)
        {
            if (_image != null) return _image;
            if (_iconImage != null) return _iconImage;
            ImageList list = host.Images;
            if (list == null || _imageIndex < 0 || _imageIndex >= list.Images.Count) return null;
            if (list != _listImageOf || _imageIndex != _listImageIndex)
            {
                _listImage = list.Images[_imageIndex];
                _listImageOf = list;
                _listImageIndex = _imageIndex;
            }
            return _listImage;
        }

        private void Apply(ToolStripItem item, ICommandHost host)
        {
            item.Enabled = _enabled != InheritableBoolean.False;
            item.Visible = _visible != InheritableBoolean.False;
            if (item is ToolStripSeparator || item is ToolStripControlHost) return;
            Image image = CurrentImage(host);
            item.Text = _text;
            item.ToolTipText = _text.Replace("&", "");
            item.Image = image;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = _isChecked;
                try { menuItem.ShortcutKeys = (Keys)(int)_shortcut; }
                catch (Exception) { }
                return;
            }
            ToolStripButton button = item as ToolStripButton;
            if (button != null) button.Checked = _isChecked;
            item.DisplayStyle = host.Style == CommandStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText
                : image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
        }

        private void Refresh()
        {
            foreach (ToolStripItem item in _items) Apply(item, ((ItemLink)item.Tag).Host);
        }

        void ICommandListOwner.Inserted(int index, UICommand command)
        {
            foreach (ToolStripItem item in _items.ToArray())
            {
                if (!_items.Contains(item)) continue;
                ItemLink link = (ItemLink)item.Tag;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null) dropDown.DropDownItems.Insert(index, command.CreateItem(link.Host, true));
                else link.Host.Rebuild();
            }
        }

        void ICommandListOwner.Removed(int index, UICommand command)
        {
            foreach (ToolStripItem item in _items.ToArray())
            {
                if (!_items.Contains(item)) continue;
                ItemLink link = (ItemLink)item.Tag;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    command.Detach(dropDown.DropDownItems[index]);
                    dropDown.DropDownItems.RemoveAt(index);
                }
                else link.Host.Rebuild();
            }
        }

        void ICommandListOwner.Reset()
        {
            foreach (ToolStripItem item in _items.ToArray())
            {
                if (!_items.Contains(item)) continue;
                ItemLink link = (ItemLink)item.Tag;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null) FillDropDown(dropDown, link.Host);
                else link.Host.Rebuild();
            }
        }

        private void RebuildHosts()
        {
            foreach (ICommandHost host in _items.Select(i => ((ItemLink)i.Tag).Host).Distinct().ToList()) host.Rebuild();
        }
    }

    /// <summary>What a command collection tells its owner (a command, a bar, a menu) after a change.</summary>
    internal interface ICommandListOwner
    {
        void Inserted(int index, UICommand command);
        void Removed(int index, UICommand command);
        void Reset();
    }

    /// <summary>An ordered list of commands; a key that names no command gives null.</summary>
    public class UICommandCollection : Collection<UICommand>
    {
        private readonly ICommandListOwner _owner;

        internal UICommandCollection(ICommandListOwner owner) { _owner = owner; }

        public UICommand this[string key]
        {
            get
            {
                foreach (UICommand c in this) if (c.Key == key) return c;
                return null;
            }
        }

        public bool Contains(string key) { return this[key] != null; }

        public void AddRange(UICommand[] commands)
        {
            foreach (UICommand c in commands) Add(c);
        }

        protected override void InsertItem(int index, UICommand item)
        {
            base.InsertItem(index, item);
            if (_owner != null) _owner.Inserted(index, item);
        }

        protected override void SetItem(int index, UICommand item)
        {
            base.SetItem(index, item);
            if (_owner != null) _owner.Reset();
        }

        protected override void RemoveItem(int index)
        {
            UICommand item = this[index];
            base.RemoveItem(index);
            if (_owner != null) _owner.Removed(index, item);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (_owner != null) _owner.Reset();
        }
    }

    /// <summary>Keeps a strip's items in step with a command collection, one item per command at the same index.</summary>
    internal sealed class ItemListOwner : ICommandListOwner
    {
        private readonly ICommandHost _host;
        private readonly Func<ToolStripItemCollection> _items;
        private readonly bool _inDropDown;

        internal ItemListOwner(ICommandHost host, Func<ToolStripItemCollection> items, bool inDropDown)
        {
            _host = host;
            _items = items;
            _inDropDown = inDropDown;
        }

        public void Inserted(int index, UICommand command)
        {
            _items().Insert(index, command.CreateItem(_host, _inDropDown));
            _host.Changed();
        }

        public void Removed(int index, UICommand command)
        {
            ToolStripItemCollection items = _items();
            ToolStripItem item = items[index];
            command.Detach(item);
            items.RemoveAt(index);
            _host.Changed();
        }

        public void Reset() { _host.Rebuild(); }
    }

    /// <summary>An ordered list of command bars; a key that names no bar gives null.</summary>
    public class UICommandBarCollection : Collection<UICommandBar>
    {
        private readonly Action<UICommandBar> _added, _removed;

        internal UICommandBarCollection(Action<UICommandBar> added, Action<UICommandBar> removed)
        {
            _added = added;
            _removed = removed;
        }

        public UICommandBar this[string key]
        {
            get
            {
                foreach (UICommandBar b in this) if (b.Key == key) return b;
                return null;
            }
        }

        public bool Contains(string key) { return this[key] != null; }

        public void AddRange(UICommandBar[] bars)
        {
            foreach (UICommandBar b in bars) Add(b);
        }

        protected override void InsertItem(int index, UICommandBar item)
        {
            base.InsertItem(index, item);
            if (_added != null) _added(item);
        }

        protected override void RemoveItem(int index)
        {
            UICommandBar item = this[index];
            base.RemoveItem(index);
            if (_removed != null) _removed(item);
        }

        protected override void ClearItems()
        {
            List<UICommandBar> items = this.ToList();
            base.ClearItems();
            if (_removed != null) foreach (UICommandBar item in items) _removed(item);
        }
    }

    public class PopupSettings
    {
        private readonly UIStateStyles _stateStyles = new UIStateStyles();
        private readonly UIFormatStyle _imageArea = new UIFormatStyle(), _sidebar = new UIFormatStyle(), _infrequent = new UIFormatStyle();

        public UIStateStyles StateStyles { get { return _stateStyles; } }
        public UIFormatStyle ImageAreaFormatStyle { get { return _imageArea; } }
        public UIFormatStyle SidebarFormatStyle { get { return _sidebar; } }
        public UIFormatStyle InfrequentItemsFormatStyle { get { return _infrequent; } }
    }

    /// <summary>
    /// A menu bar or toolbar: a ToolStrip showing one item per command of Commands. The command
    /// manager places it in the rebar of its DockStyle, in the row given by RowIndex.
    /// </summary>
    public class UICommandBar : ToolStrip, ISupportInitialize, ICommandHost
    {
        private readonly UICommandCollection _commands;
        private readonly UIFormatStyle _formatStyle = new UIFormatStyle();
        private readonly UIStateStyles _commandsStateStyles = new UIStateStyles();
        private readonly PopupSettings _popupSettings = new PopupSettings();
        private CommandStyle _style = CommandStyle.ImageOnly;
        private CommandBarType _type = CommandBarType.ToolBar;
        private BarsDockStyle _dock = BarsDockStyle.Top;
        private InheritableBoolean _showToolTips = InheritableBoolean.Default;
        private int _rowIndex;
        private bool _wanted = true, _initializing;

        public UICommandBar()
        {
            _commands = new UICommandCollection(new ItemListOwner(this, () => Items, false));
            Dock = System.Windows.Forms.DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            AutoSize = true;
            Key = "";
        }

        public UICommandManager CommandManager { get; set; }

        public UICommandCollection Commands { get { return _commands; } }

        public string Key { get; set; }

        /// <summary>The row (or, in a left or right rebar, the column) of the rebar.</summary>
        public int RowIndex { get { return _rowIndex; } set { _rowIndex = value; RelayoutRebar(); } }

        public CommandStyle CommandsStyle { get { return _style; } set { _style = value; RebuildItems(); } }

        /// <summary>A MenuBar shows its commands as menus and fills its rebar row.</summary>
        public CommandBarType CommandBarType
        {
            get { return _type; }
            set { _type = value; AutoSize = value != CommandBarType.MenuBar; RebuildItems(); }
        }

        public BarsDockStyle DockStyle
        {
            get { return _dock; }
            set
            {
                _dock = value;
                if (CommandManager != null && !_initializing) CommandManager.PlaceBar(this);
                RelayoutRebar();
            }
        }

        public DropDownAnimation Animation { get; set; }

        public InheritableBoolean ShowAddRemoveButton { get; set; }

        public InheritableBoolean ShowCustomizeButton { get; set; }

        public InheritableBoolean ShowToolTips
        {
            get { return _showToolTips; }
            set { _showToolTips = value; ShowItemToolTips = value != InheritableBoolean.False; }
        }

        public InheritableBoolean UseThemes { get; set; }

        public Size FloatingSize { get; set; }

        public UIFormatStyle FormatStyle { get { return _formatStyle; } }

        public UIStateStyles CommandsStateStyles { get { return _commandsStateStyles; } }

        public PopupSettings PopupSettings { get { return _popupSettings; } }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>The visibility asked for (Visible reads false while the form is not shown).</summary>
        internal bool Wanted { get { return _wanted; } }

        internal void RebuildItems()
        {
            SuspendLayout();
            foreach (ToolStripItem item in Items)
            {
                ItemLink link = item.Tag as ItemLink;
                if (link != null) link.Command.Detach(item);
            }
            Items.Clear();
            foreach (UICommand command in _commands) Items.Add(command.CreateItem(this, false));
            ResumeLayout();
            RelayoutRebar();
        }

        private void RelayoutRebar()
        {
            if (Parent != null) Parent.PerformLayout();
        }

        protected override void SetVisibleCore(bool value)
        {
            _wanted = value;
            base.SetVisibleCore(value);
            RelayoutRebar();
        }

        void ISupportInitialize.BeginInit() { _initializing = true; }

        void ISupportInitialize.EndInit() { _initializing = false; }

        ImageList ICommandHost.Images { get { return CommandManager != null && CommandManager.ImageList != null ? CommandManager.ImageList : ImageList; } }

        bool ICommandHost.IsMenu { get { return _type == CommandBarType.MenuBar; } }

        CommandStyle ICommandHost.Style { get { return _type == CommandBarType.MenuBar ? CommandStyle.ImageAndText : _style; } }

        Form ICommandHost.MdiForm { get { return CommandManager != null && CommandManager.ContainerControl is Form ? (Form)CommandManager.ContainerControl : FindForm(); } }

        void ICommandHost.Click(UICommand command) { command.PerformClick(CommandManager, null); }

        void ICommandHost.Popup(UICommand command)
        {
            if (CommandManager != null) CommandManager.OnCommandPopup(command);
        }

        void ICommandHost.Rebuild() { RebuildItems(); }

        void ICommandHost.Changed() { RelayoutRebar(); }
    }

    /// <summary>
    /// A docked strip holding command bars: rows from RowIndex, bars ordered by position in a row;
    /// it takes the height (or, docked left or right, the width) its rows need.
    /// </summary>
    public class UIRebar : Control, ISupportInitialize
    {
        private readonly UICommandBarCollection _bars;
        private readonly UIFormatStyle _formatStyle = new UIFormatStyle();
        private bool _inLayout;

        public UIRebar()
        {
            _bars = new UICommandBarCollection(bar => { if (bar.Parent != this) Controls.Add(bar); }, null);
        }

        public UICommandManager CommandManager { get; set; }

        public UICommandBarCollection CommandBars { get { return _bars; } }

        public InheritableBoolean UseThemes { get; set; }

        public UIFormatStyle FormatStyle { get { return _formatStyle; } }

        public VisualStyle VisualStyle { get; set; }

        private bool Vertical { get { return Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right; } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_inLayout) return;
            _inLayout = true;
            try
            {
                bool vertical = Vertical;
                List<UICommandBar> bars = Controls.OfType<UICommandBar>().Where(b => b.Wanted)
                    .OrderBy(b => b.RowIndex).ThenBy(b => vertical ? b.Top : b.Left).ToList();
                int offset = 0;
                foreach (IGrouping<int, UICommandBar> row in bars.GroupBy(b => b.RowIndex))
                {
                    int along = 0, thickness = 0;
                    foreach (UICommandBar bar in row)
                    {
                        ToolStripLayoutStyle style = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                        if (bar.LayoutStyle != style) bar.LayoutStyle = style;
                        Size size = bar.GetPreferredSize(Size.Empty);
                        if (bar.MaximumSize.Width > 0) size.Width = Math.Min(size.Width, bar.MaximumSize.Width);
                        if (bar.MaximumSize.Height > 0) size.Height = Math.Min(size.Height, bar.MaximumSize.Height);
                        if (vertical)
                        {
                            bar.SetBounds(offset, along, size.Width, size.Height);
                            along += size.Height;
                            thickness = Math.Max(thickness, size.Width);
                        }
                        else
                        {
                            if (bar.CommandBarType == CommandBarType.MenuBar) size.Width = Math.Max(size.Width, ClientSize.Width - along);
                            bar.SetBounds(along, offset, size.Width, size.Height);
                            along += size.Width;
                            thickness = Math.Max(thickness, size.Height);
                        }
                    }
                    offset += thickness;
                }
                if (vertical) { if (Width != offset) Width = offset; }
                else if (Height != offset) Height = offset;
            }
            finally
            {
                _inLayout = false;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += OnBarSizeChanged;
            PerformLayout();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.SizeChanged -= OnBarSizeChanged;
            UICommandBar bar = e.Control as UICommandBar;
            if (bar != null) _bars.Remove(bar);
            PerformLayout();
        }

        private void OnBarSizeChanged(object sender, EventArgs e)
        {
            if (!_inLayout) PerformLayout();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            PerformLayout();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { PerformLayout(); }
    }

    /// <summary>A pop-up menu of commands, shown at a point.</summary>
    public class UIContextMenu : Component, ICommandHost
    {
        private readonly UICommandCollection _commands;
        private readonly ContextMenuStrip _strip = new ContextMenuStrip();
        private readonly PopupSettings _popupSettings = new PopupSettings();

        public UIContextMenu()
        {
            _commands = new UICommandCollection(new ItemListOwner(this, () => _strip.Items, true));
        }

        public UIContextMenu(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UICommandCollection Commands { get { return _commands; } }

        public UICommandManager CommandManager { get; set; }

        public PopupSettings PopupSettings { get { return _popupSettings; } }

        public VisualStyle VisualStyle { get; set; }

        public event CommandEventHandler CommandClick;

        /// <summary>Shows the menu at the mouse pointer.</summary>
        public void Show()
        {
            _strip.Show(Cursor.Position);
        }

        /// <summary>Shows the menu at a point of the control's client area.</summary>
        public void Show(Control control, Point point)
        {
            _strip.Show(control, point);
        }

        private void Build()
        {
            foreach (ToolStripItem item in _strip.Items)
            {
                ItemLink link = item.Tag as ItemLink;
                if (link != null) link.Command.Detach(item);
            }
            _strip.Items.Clear();
            foreach (UICommand command in _commands) _strip.Items.Add(command.CreateItem(this, true));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _strip.Dispose();
            base.Dispose(disposing);
        }

        ImageList ICommandHost.Images { get { return CommandManager != null ? CommandManager.ImageList : null; } }

        bool ICommandHost.IsMenu { get { return true; } }

        CommandStyle ICommandHost.Style { get { return CommandStyle.ImageAndText; } }

        Form ICommandHost.MdiForm { get { return CommandManager != null ? CommandManager.ContainerControl as Form : null; } }

        void ICommandHost.Click(UICommand command) { command.PerformClick(CommandManager, CommandClick); }

        void ICommandHost.Popup(UICommand command)
        {
            if (CommandManager != null) CommandManager.OnCommandPopup(command);
        }

        void ICommandHost.Rebuild() { Build(); }

        void ICommandHost.Changed() { }
    }

    /// <summary>
    /// Holds the commands and command bars of a form: places each bar in the rebar of its dock side,
    /// raises CommandClick and CommandPopup, runs command shortcuts typed on the form, and saves and
    /// loads the bars' layout (key, side, row, position, visibility) as XML.
    /// </summary>
    public class UICommandManager : Component, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection(null);
        private readonly UICommandBarCollection _bars;
        private ContainerControl _container;
        private UIRebar _top, _bottom, _left, _right;
        private bool _initializing;
        private byte[] _defaults;

        public UICommandManager()
        {
            _bars = new UICommandBarCollection(OnBarAdded, bar => { if (bar.Parent != null) bar.Parent.Controls.Remove(bar); });
        }

        public UICommandManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UICommandCollection Commands { get { return _commands; } }

        public UICommandBarCollection CommandBars { get { return _bars; } }

        public ContainerControl ContainerControl
        {
            get { return _container; }
            set
            {
                Form old = _container as Form;
                if (old != null) old.KeyDown -= OnContainerKeyDown;
                _container = value;
                Form form = value as Form;
                if (form != null)
                {
                    form.KeyPreview = true;
                    form.KeyDown += OnContainerKeyDown;
                }
                if (!_initializing) PlaceAll();
            }
        }

        public UIRebar TopRebar { get { return _top; } set { _top = Attach(value); } }

        public UIRebar BottomRebar { get { return _bottom; } set { _bottom = Attach(value); } }

        public UIRebar LeftRebar { get { return _left; } set { _left = Attach(value); } }

        public UIRebar RightRebar { get { return _right; } set { _right = Attach(value); } }

        public Guid Id { get; set; }

        public bool UseThemes { get; set; }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>The images that commands name by ImageIndex.</summary>
        public ImageList ImageList { get; set; }

        public event CommandEventHandler CommandClick;

        /// <summary>Raised when a command's drop-down is about to open.</summary>
        public event CommandEventHandler CommandPopup;

        internal void OnCommandClick(CommandEventArgs e)
        {
            if (CommandClick != null) CommandClick(this, e);
        }

        internal void OnCommandPopup(UICommand command)
        {
            if (CommandPopup != null) CommandPopup(this, new CommandEventArgs(command));
        }

        private UIRebar Attach(UIRebar rebar)
        {
            if (rebar != null) rebar.CommandManager = this;
            return rebar;
        }

        private void OnBarAdded(UICommandBar bar)
        {
            bar.CommandManager = this;
            if (!_initializing) PlaceBar(bar);
        }

        /// <summary>Moves the bar into the rebar of its dock side (made and docked on the form if missing).</summary>
        internal void PlaceBar(UICommandBar bar)
        {
            if (_initializing) return;
            UIRebar rebar;
            System.Windows.Forms.DockStyle dock;
            switch (bar.DockStyle)
            {
                case BarsDockStyle.Bottom: rebar = _bottom; dock = System.Windows.Forms.DockStyle.Bottom; break;
                case BarsDockStyle.Left: rebar = _left; dock = System.Windows.Forms.DockStyle.Left; break;
                case BarsDockStyle.Right: rebar = _right; dock = System.Windows.Forms.DockStyle.Right; break;
                default: rebar = _top; dock = System.Windows.Forms.DockStyle.Top; break;
            }
            if (rebar == null)
            {
                if (_container == null) return;
                rebar = new UIRebar { Dock = dock, CommandManager = this };
                switch (bar.DockStyle)
                {
                    case BarsDockStyle.Bottom: _bottom = rebar; break;
                    case BarsDockStyle.Left: _left = rebar; break;
                    case BarsDockStyle.Right: _right = rebar; break;
                    default: _top = rebar; break;
                }
            }
            if (rebar.Parent == null && _container != null)
            {
                _container.Controls.Add(rebar);
                rebar.SendToBack();
            }
            if (bar.Parent != rebar) rebar.Controls.Add(bar);
        }

        private void PlaceAll()
        {
            foreach (UICommandBar bar in _bars) PlaceBar(bar);
        }

        /// <summary>Runs the enabled command whose shortcut was typed on the form.</summary>
        private void OnContainerKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || e.KeyData == Keys.None) return;
            UICommand command = FindShortcut(e.KeyData, _commands, new HashSet<UICommand>());
            foreach (UICommandBar bar in _bars)
            {
                if (command != null) break;
                command = FindShortcut(e.KeyData, bar.Commands, new HashSet<UICommand>());
            }
            if (command == null) return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            command.PerformClick(this, null);
        }

        private static UICommand FindShortcut(Keys keys, UICommandCollection commands, HashSet<UICommand> seen)
        {
            foreach (UICommand command in commands)
            {
                if (!seen.Add(command)) continue;
                if (command.Shortcut != Shortcut.None && (Keys)(int)command.Shortcut == keys && command.Enabled != InheritableBoolean.False)
                    return command;
                UICommand found = FindShortcut(keys, command.Commands, seen);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Keeps the current layout as the default layout.</summary>
        public void SaveDefaults()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SaveLayoutFile(stream);
                _defaults = stream.ToArray();
            }
        }

        public void SaveLayoutFile(Stream stream)
        {
            XElement root = new XElement("CommandBars", _bars.Select(b => new XElement("Bar",
                new XAttribute("Key", b.Key ?? ""), new XAttribute("Dock", b.DockStyle), new XAttribute("Row", b.RowIndex),
                new XAttribute("X", b.Left), new XAttribute("Y", b.Top), new XAttribute("Visible", b.Wanted))));
            root.Save(stream);
        }

        public void LoadLayoutFile(Stream stream)
        {
            foreach (XElement e in XElement.Load(stream).Elements("Bar"))
            {
                UICommandBar bar = _bars[(string)e.Attribute("Key")];
                if (bar == null) continue;
                bar.Location = new Point((int)e.Attribute("X"), (int)e.Attribute("Y"));
                bar.RowIndex = (int)e.Attribute("Row");
                bar.DockStyle = (BarsDockStyle)Enum.Parse(typeof(BarsDockStyle), (string)e.Attribute("Dock"));
                bar.Visible = (bool)e.Attribute("Visible");
            }
        }

        void ISupportInitialize.BeginInit() { _initializing = true; }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            PlaceAll();
        }
    }
}
