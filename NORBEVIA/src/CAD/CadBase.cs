using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace NORBEVIA.CAD.Base.DataClass
{
    /// <summary>One line of Docs\Commands.txt: "MainCommand,Alias,ControlType,Const,DllName".</summary>
    public class Command
    {
        public string MainCommand;
        public string SubCommand;
        public string ControlType;
        public string Const;
        public string DllName;
    }

    /// <summary>Font and button style the CAD dialogs take.</summary>
    public class CadDialogStyle
    {
        public Font Font;
        public FlatStyle FlatStyle;
    }

    public enum Language
    {
        KOREAN,
    }

    /// <summary>Settings shared by the CAD command line and its dialogs, set once at start-up.</summary>
    public sealed class GlobalCadProperties
    {
        private static readonly GlobalCadProperties _instance = new GlobalCadProperties();
        public static GlobalCadProperties Instance { get { return _instance; } }

        public CadDialogStyle CadDialogStyle;
        public Language Language;
        public string CadPropertiesFilePath;
        public string MatchPropCursorFilePath;
    }
}

namespace NORBEVIA.CAD.Controls.CommandLine
{
    using NORBEVIA.CAD.Base.DataClass;
    using MiviTro.Professional.vdObjects;

    /// <summary>
    /// The typed-command table of the CAD command line, read from Docs\Commands.txt. Commands whose
    /// DllName is "NORBEVIA.CAD.Base.dll" are run here by their ControlType name.
    /// </summary>
    public class mcCommandLine
    {
        private readonly List<Command> _commands = new List<Command>();
        private vdDocument _document;
        private readonly List<string> _propertyNames = new List<string>();

        /// <summary>The figure the next command works on (set before "ShowDDEditDlg").</summary>
        public object SelectedEntity { get; set; }

        /// <summary>Property names the CAD properties layout shows, from CADProperties.xml.</summary>
        public List<string> PropertyNames { get { return _propertyNames; } }

        public void LoadCommands(string path, string fileName)
        {
            _commands.Clear();
            string file = Path.Combine(path, fileName);
            if (!File.Exists(file)) return;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("//")) continue;
                string[] f = line.Split(',');
                if (f.Length != 5) continue;
                _commands.Add(new Command { MainCommand = f[0].Trim(), SubCommand = f[1].Trim(), ControlType = f[2].Trim(), Const = f[3].Trim(), DllName = f[4].Trim() });
            }
        }

        public void SelectDocument(vdDocument document)
        {
            _document = document;
        }

        /// <summary>The command whose name or alias is the text (any case), or null.</summary>
        public Command FindCommand(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            foreach (Command c in _commands)
            {
                if (string.Equals(c.MainCommand, text, StringComparison.OrdinalIgnoreCase) ||
                    (c.SubCommand != "" && string.Equals(c.SubCommand, text, StringComparison.OrdinalIgnoreCase)))
                    return c;
            }
            return null;
        }

        public void ExecuteCommand(string name, object argument)
        {
            Command c = FindCommand(name);
            ExecuteCommand(c ?? new Command { MainCommand = name, ControlType = name, DllName = "NORBEVIA.CAD.Base.dll" }, argument);
        }

        public void ExecuteCommand(Command command, object argument)
        {
            switch (command.ControlType)
            {
                case "ChangeOsnapMode":
                    if (_document != null) _document.OsnapModePreserve = !_document.OsnapModePreserve;
                    break;
                case "ShowDDEditDlg":
                    ShowDDEditDlg();
                    break;
                default:
                    // Commands of the CAD engine itself go to the document's command line.
                    if (_document != null) _document.SendCommandActionString(command.MainCommand);
                    break;
            }
        }

        private void ShowDDEditDlg()
        {
            MiviTro.Professional.vdFigures.vdText text = SelectedEntity as MiviTro.Professional.vdFigures.vdText;
            if (text == null) return;
            using (Form dlg = new Form { Text = "DDEDIT", Width = 360, Height = 110, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox box = new TextBox { Text = text.TextString, Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dlg.Controls.Add(box);
                dlg.Controls.Add(ok);
                dlg.AcceptButton = ok;
                if (dlg.ShowDialog() == DialogResult.OK) text.TextString = box.Text;
            }
        }

        /// <summary>Reads the property names of CADProperties.xml (elements "Property", attribute "Name").</summary>
        public void LoadCADPropertiesLayout()
        {
            _propertyNames.Clear();
            string file = GlobalCadProperties.Instance.CadPropertiesFilePath;
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            foreach (XmlElement e in xml.GetElementsByTagName("Property"))
                _propertyNames.Add(e.GetAttribute("Name"));
        }

        /// <summary>Escape on a grip selection: the grip-selected entity is no longer the command's entity.</summary>
        public void RaiseGripSelectedEntity()
        {
            SelectedEntity = null;
        }

        /// <summary>Escape: the pending command loses its entity.</summary>
        public void ESCKeyDown()
        {
            SelectedEntity = null;
        }
    }
}
