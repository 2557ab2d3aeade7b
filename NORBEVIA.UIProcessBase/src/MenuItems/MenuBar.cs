using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.CADControl;

namespace NORBEVIA.UIProcess.MenuItems
{
    /// <summary>
    /// The main window's menus and toolbars on the command manager. Each command key is bound to
    /// the menu command class that runs it (AddCommand, AddInvisibleCommand); a click on any item
    /// of that key, or RunCommand(key), runs one instance of that class kept per key. The three
    /// lists hold the top-level menus of the start, model and CAD states (VisibleCommands).
    /// </summary>
    public class MenuBar
    {
        private const string MenuBarKey = "CommandBar";
        private readonly Form _mainForm;
        private readonly UICommandManager _commandManager;
        private readonly Dictionary<string, UICommand> _commands = new Dictionary<string, UICommand>();
        private readonly Dictionary<string, Type> _runClasses = new Dictionary<string, Type>();
        private readonly Dictionary<string, IMenuCommand> _instances = new Dictionary<string, IMenuCommand>();
        private readonly List<string> _invisibleKeys = new List<string>();
        private readonly LayerInfo _layerInfo = new LayerInfo();
        private readonly EntityInfo _entityInfo = new EntityInfo();

        public ArrayList initCommandList = new ArrayList();
        public ArrayList preCommandList = new ArrayList();
        public ArrayList cadCommandList = new ArrayList();

        public MenuBar(Form mainForm, UICommandManager commandManager, ImageList imageList)
        {
            _mainForm = mainForm;
            _commandManager = commandManager;
            if (imageList != null) _commandManager.ImageList = imageList;
            _commandManager.CommandClick += (s, e) => RunCommand(e.Command.Key, e.Command.Text);
        }

        public UICommandManager CommandManager { get { return _commandManager; } }
        /// <summary>Every command made, by key, including those not on any menu now.</summary>
        public Dictionary<string, UICommand> CommandDictionary { get { return _commands; } }
        /// <summary>The commands the command manager holds.</summary>
        public UICommandCollection CommandCollect { get { return _commandManager.Commands; } }
        public LayerInfo LayerInfo { get { return _layerInfo; } }
        public EntityInfo EntityInfo { get { return _entityInfo; } }

        public void SetImageList(ImageList images)
        {
            _commandManager.ImageList = images;
        }

        public bool GetCommand(string key, ref UICommand command)
        {
            UICommand found;
            if (!_commands.TryGetValue(key, out found)) return false;
            command = found;
            return true;
        }

        public string GetCommandName(string key)
        {
            UICommand cmd;
            return _commands.TryGetValue(key, out cmd) ? cmd.Text : key;
        }

        /// <summary>Whether the command is enabled (unknown keys are not).</summary>
        public bool GetCommandStatus(string key)
        {
            UICommand cmd;
            return _commands.TryGetValue(key, out cmd) && cmd.Enabled != InheritableBoolean.False;
        }

        /// <summary>The menu bar (the bar keyed "CommandBar"; made when the form has none).</summary>
        public UICommandBar GetCommandBar()
        {
            UICommandBar bar = _commandManager.CommandBars[MenuBarKey];
            if (bar == null)
            {
                bar = new UICommandBar { Key = MenuBarKey, CommandBarType = CommandBarType.MenuBar };
                _commandManager.CommandBars.Add(bar);
            }
            return bar;
        }

        public UICommandBar[] GetToolBar()
        {
            List<UICommandBar> bars = new List<UICommandBar>();
            foreach (UICommandBar bar in _commandManager.CommandBars)
                if (bar.CommandBarType == CommandBarType.ToolBar) bars.Add(bar);
            return bars.ToArray();
        }

        private UICommandBar ToolBar(string name)
        {
            UICommandBar bar = _commandManager.CommandBars[name];
            if (bar == null)
            {
                bar = new UICommandBar { Key = name, CommandBarType = CommandBarType.ToolBar };
                _commandManager.CommandBars.Add(bar);
            }
            return bar;
        }

        private UICommandCollection Parent(string parentKey)
        {
            UICommand parent;
            if (parentKey == null) return GetCommandBar().Commands;
            return _commands.TryGetValue(parentKey, out parent) ? parent.Commands : null;
        }

        private void Register(UICommand cmd, Type runClass)
        {
            _commands[cmd.Key] = cmd;
            if (runClass != null) _runClasses[cmd.Key] = runClass;
            if (!_commandManager.Commands.Contains(cmd.Key)) _commandManager.Commands.Add(cmd);
        }

        /// <summary>Puts the command under its parent menu (the menu bar when parentKey is null).</summary>
        public UICommand AddCommand(UICommand cmd, Type runClass, string parentKey)
        {
            Register(cmd, runClass);
            UICommandCollection parent = Parent(parentKey);
            if (parent != null) parent.Add(cmd);
            return cmd;
        }

        /// <summary>A command run by key only (RunCommand, or items other code builds under that key).</summary>
        public void AddInvisibleCommand(string key, Type runClass)
        {
            _runClasses[key] = runClass;
            if (!_invisibleKeys.Contains(key)) _invisibleKeys.Add(key);
        }

        public void AddCommandAgain(UICommand cmd)
        {
            if (!_commandManager.Commands.Contains(cmd.Key)) _commandManager.Commands.Add(cmd);
        }

        public void RemoveCommand(string key)
        {
            UICommand cmd;
            if (!_commands.TryGetValue(key, out cmd)) return;
            _commands.Remove(key);
            _commandManager.Commands.Remove(cmd);
            foreach (UICommand owner in _commands.Values) owner.Commands.Remove(cmd);
        }

        public void AddSeperator(string parentKey)
        {
            UICommandCollection parent = Parent(parentKey);
            if (parent != null) parent.Add(new UICommand("Separator") { CommandType = CommandType.Separator });
        }

        public void AddToolbar(string toolbarName, string key)
        {
            UICommand cmd;
            if (_commands.TryGetValue(key, out cmd)) ToolBar(toolbarName).Commands.Add(cmd);
        }

        public void AddToolbarSeperator(string toolbarName)
        {
            ToolBar(toolbarName).Commands.Add(new UICommand("Separator") { CommandType = CommandType.Separator });
        }

        /// <summary>A toolbar button whose command is on no menu.</summary>
        public void AddToolbarForNonMenuCmd(string toolbarName, string key, string text, Type runClass, Icon icon)
        {
            UICommand cmd;
            if (!_commands.TryGetValue(key, out cmd))
            {
                cmd = new UICommand(key, text) { Name = key };
                if (icon != null) cmd.Icon = icon;
                Register(cmd, runClass);
            }
            ToolBar(toolbarName).Commands.Add(cmd);
        }

        /// <summary>A control (e.g. the layer box) shown on a toolbar.</summary>
        public void AddToolBarControl(string toolbarName, string key, int width, Control control)
        {
            control.Width = width;
            UICommand cmd = new UICommand(key) { Name = key, CommandType = CommandType.ControlContainer, Control = control };
            _commands[key] = cmd;
            ToolBar(toolbarName).Commands.Add(cmd);
        }

        /// <summary>Docks the named toolbars on one side, in the given row, in the given order.</summary>
        public void SetToolbarTable(BarsDockStyle dock, int row, params string[] toolbarNames)
        {
            foreach (string name in toolbarNames)
            {
                UICommandBar bar = ToolBar(name);
                bar.DockStyle = dock;
                bar.RowIndex = row;
            }
        }

        /// <summary>Applies a saved toolbar layout file; false when there is none or it cannot be read.</summary>
        public bool SetToolbarTable(string file)
        {
            if (!File.Exists(file)) return false;
            try { SetLayout(file); return true; }
            catch (Exception) { return false; }
        }

        public void SetLayout(string path)
        {
            using (FileStream stream = File.OpenRead(path)) _commandManager.LoadLayoutFile(stream);
        }

        /// <summary>Shows the top-level menus of the start screen, the model views or the CAD views.</summary>
        public void VisibleCommands(DISPLAYTYPE type)
        {
            ArrayList list = type == DISPLAYTYPE._NONE____ ? initCommandList
                : (type == DISPLAYTYPE._CADDRAW_ || type == DISPLAYTYPE._CADTABLE || type == DISPLAYTYPE.PRINTPREV) ? cadCommandList
                : preCommandList;
            UICommandCollection menus = GetCommandBar().Commands;
            menus.Clear();
            foreach (UICommand cmd in list) menus.Add(cmd);
        }

        public void SelectCommand(string key, bool isChecked)
        {
            UICommand cmd;
            if (_commands.TryGetValue(key, out cmd)) cmd.IsChecked = isChecked;
        }

        /// <summary>Captions again from the current language (command Name is the caption key).</summary>
        public void ChangeStringByResource()
        {
            foreach (UICommand cmd in _commands.Values)
                if (!string.IsNullOrEmpty(cmd.Name) && cmd.CommandType != CommandType.ControlContainer) cmd.Text = TC._K(cmd.Name);
        }

        public void RunCommand(string key)
        {
            RunCommand(key, null);
        }

        /// <summary>
        /// Runs the class bound to the key. A menu command runs Run(); a key-only command gets its
        /// item's caption (e.g. the recent file name) or else its key.
        /// </summary>
        private void RunCommand(string key, string text)
        {
            Type runClass;
            if (key == null || !_runClasses.TryGetValue(key, out runClass)) return;
            IMenuCommand command;
            if (!_instances.TryGetValue(key, out command))
                _instances[key] = command = (IMenuCommand)Activator.CreateInstance(runClass);
            if (_invisibleKeys.Contains(key)) command.Run(string.IsNullOrEmpty(text) ? key : text);
            else command.Run();
        }
    }

    /// <summary>
    /// Layer box of the CAD toolbar: lists the layers of the active drawing and shows the layer of
    /// the picked entity (or the active layer); choosing one makes it the active layer.
    /// </summary>
    public class LayerInfo : UserControl
    {
        private readonly ComboBox _layers = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private MiviTro.Professional.vdObjects.vdDocument _document;
        private bool _filling;

        public LayerInfo()
        {
            Controls.Add(_layers);
            Height = _layers.Height;
            _layers.SelectedIndexChanged += (s, e) =>
            {
                if (!_filling && _document != null && _layers.SelectedItem != null)
                    _document.ActiveLayer = _document.Layers.FindName((string)_layers.SelectedItem);
            };
        }

        public void SelectDocument(object document)
        {
            _document = document as MiviTro.Professional.vdObjects.vdDocument;
            Update(_document);
        }

        public void Update(MiviTro.Professional.vdObjects.vdDocument document)
        {
            _document = document;
            _filling = true;
            _layers.Items.Clear();
            if (_document != null)
            {
                foreach (MiviTro.Professional.vdObjects.vdLayer layer in _document.Layers) _layers.Items.Add(layer.Name);
                if (_document.ActiveLayer != null) _layers.SelectedItem = _document.ActiveLayer.Name;
            }
            _filling = false;
        }

        public void Change(MiviTro.Professional.vdCollections.vdSelection selection)
        {
            if (_document == null) return;
            _filling = true;
            string name = _document.ActiveLayer == null ? null : _document.ActiveLayer.Name;
            if (selection != null)
                foreach (MiviTro.Professional.vdPrimaries.vdFigure fig in selection) { if (fig.Layer != null) name = fig.Layer.Name; break; }
            _layers.SelectedItem = name;
            _filling = false;
        }

        public void Freeze(bool freeze)
        {
            _layers.Enabled = !freeze;
        }
    }

    /// <summary>
    /// Context menu of the MDI tabs (rename, save, close): each item runs its command class.
    /// Entries added with isPreMode true are the ones a pre-processor view offers; other views
    /// offer every entry.
    /// </summary>
    public class MDContextMenu
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private readonly List<KeyValuePair<bool, UICommand>> _entries = new List<KeyValuePair<bool, UICommand>>();
        private readonly Dictionary<string, Type> _runClasses = new Dictionary<string, Type>();

        public void AddCommand(bool isPreMode, UICommand command, Type runClass)
        {
            _entries.Add(new KeyValuePair<bool, UICommand>(isPreMode, command));
            _runClasses[command.Key] = runClass;
        }

        public void Show(bool isPreMode)
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<bool, UICommand> e in _entries)
                if (e.Key || !isPreMode) keys.Add(e.Value.Key);
            Show(keys.ToArray());
        }

        public void Show(string[] keys)
        {
            _menu.Items.Clear();
            foreach (KeyValuePair<bool, UICommand> e in _entries)
            {
                if (Array.IndexOf(keys, e.Value.Key) < 0) continue;
                string key = e.Value.Key;
                _menu.Items.Add(e.Value.Text, null, (s, a) => Run(key));
            }
            _menu.Show(Cursor.Position);
        }

        public bool Run(string key)
        {
            Type t;
            if (!_runClasses.TryGetValue(key, out t)) return false;
            return ((IMenuCommand)Activator.CreateInstance(t)).Run();
        }
    }
}
