using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base.Log
{
    /// <summary> Shows the UI event records of LogManager; new records are appended while it is open. </summary>
    public class LogDialog : Form
    {
        private TextBox _textLog;

        public LogDialog()
        {
            _textLog = new TextBox();
            _textLog.Multiline = true;
            _textLog.ReadOnly = true;
            _textLog.ScrollBars = ScrollBars.Both;
            _textLog.WordWrap = false;
            _textLog.Dock = DockStyle.Fill;
            _textLog.Name = "textLog";
            _textLog.Font = new Font(FontFamily.GenericMonospace, 9f);

            this.Controls.Add(_textLog);
            this.Name = "LogDialog";
            this.Text = "Log";
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>The whole log text; records are separated by line breaks.</summary>
        public string Log
        {
            get { return _textLog.Text; }
            set { _textLog.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine); }
        }

        public void AddLog(string line)
        {
            _textLog.AppendText(Environment.NewLine + line);
        }

        public void Clear()
        {
            _textLog.Clear();
        }
    }
}
