/*
 * Replays a recorded input log one line per timer tick. LoadLog fills _lines and the visible list
 * in step, Play resets the position and starts a 200 ms timer, and each tick calls PlayNext, which
 * splits a line on '|' and trims its fields. PlayNext skips Form, Menu and short lines, finds the
 * named control through UIEventReplay.Find and applies the event and value with
 * UIEventReplay.Apply. Lines that fail to apply are listed in the message box list with their
 * position. The static IsRunPlayer flag is raised by Play and lowered when the log ends or the
 * window closes, so other code can see that playback is in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using NORBEVIA.UIProcess.Base.Log;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Plays back an input log written by InputLogManager ("time | kind | name | event | value"):
    /// one recorded action per timer tick on the controls of the open forms, so playback goes on
    /// inside dialogs the actions open. While it plays, message boxes are not shown but collected
    /// here (SetErrorAndWarningMessage).
    /// </summary>
    public class InputLogPlayer : Form
    {
        private static InputLogPlayer _instance;
        /// <summary>
        /// Static so IsRunPlayer can be read without the instance; set by Play and cleared by
        /// PlayNext at the end and by OnFormClosed.
        /// </summary>
        private static bool _isRunPlayer;

        private Form _mainForm;
        private UICommandManager _commandManager;
        private readonly List<string> _lines = new List<string>();
        /// <summary>
        /// Index into _lines of the next line to play; LoadLog and Play both reset it to 0.
        /// </summary>
        private int _next;

        private ListBox _listLog;
        private ListBox _listMessage;
        private Button _buttonOpen;
        private Button _buttonPlay;
        private Timer _timer;

        public static InputLogPlayer INSTANCE
        {
            get
            {
                // A closed player is disposed, so a new one is built, with no log loaded.
                if (_instance == null || _instance.IsDisposed)
                    _instance = new InputLogPlayer();
                return _instance;
            }
        }

        /// <summary>True while a log is being played.</summary>
        public static bool IsRunPlayer
        {
            get { return _isRunPlayer; }
        }

        public InputLogPlayer()
        {
            _buttonOpen = new Button();
            _buttonOpen.Name = "buttonOpen";
            _buttonOpen.Text = "Open...";
            _buttonOpen.Location = new Point(8, 8);
            _buttonOpen.Click += new EventHandler(buttonOpen_Click);

            _buttonPlay = new Button();
            _buttonPlay.Name = "buttonPlay";
            _buttonPlay.Text = "Play";
            _buttonPlay.Location = new Point(96, 8);
            _buttonPlay.Click += new EventHandler(buttonPlay_Click);

            _listLog = new ListBox();
            _listLog.Name = "listLog";
            _listLog.Location = new Point(8, 40);
            _listLog.Size = new Size(480, 220);
            _listLog.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            _listMessage = new ListBox();
            _listMessage.Name = "listMessage";
            _listMessage.Location = new Point(8, 268);
            _listMessage.Size = new Size(480, 90);
            _listMessage.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            _timer = new Timer();
            // One line every 200 ms, so a 50-line log takes about 10 seconds.
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);

            this.Controls.AddRange(new System.Windows.Forms.Control[] { _buttonOpen, _buttonPlay, _listLog, _listMessage });
            this.Name = "InputLogPlayer";
            this.Text = "Input Log Player";
            this.ClientSize = new Size(496, 366);
            this.ShowInTaskbar = false;
        }

        public void SetMainForm(Form mainForm)
        {
            _mainForm = mainForm;
        }

        public void SetCommandManager(UICommandManager commandManager)
        {
            _commandManager = commandManager;
        }

        /// <summary>A message that would have been shown in a message box during playback.</summary>
        public void SetErrorAndWarningMessage(string message)
        {
            _listMessage.Items.Add(message);
        }

        /// <summary>Reads an input log file; returns the number of lines read.</summary>
        public int LoadLog(string fileName)
        {
            _lines.Clear();
            _listLog.Items.Clear();
            // File.ReadAllLines is not wrapped, so a missing or unreadable file throws out of
            // LoadLog.
            foreach (string line in File.ReadAllLines(fileName))
            {
                // Blank lines are dropped from both lists alike, so indices in _lines and _listLog
                // match; reported line numbers therefore count only non-blank lines.
                if (line.Trim().Length == 0)
                    continue;
                _lines.Add(line);
                _listLog.Items.Add(line);
            }
            _next = 0;
            return _lines.Count;
        }

        /// <summary>Starts playing the loaded log from its first line.</summary>
        public void Play()
        {
            _next = 0;
            _listMessage.Items.Clear();
            // With nothing loaded, the flag stays false and the timer never starts.
            _isRunPlayer = _lines.Count > 0;
            if (_isRunPlayer)
                _timer.Start();
        }

        /// <summary>Plays one line; returns false when the log is at its end.</summary>
        public bool PlayNext()
        {
            // Past the last line, the timer stops and the flag clears; further calls keep
            // returning false.
            if (_next >= _lines.Count)
            {
                _timer.Stop();
                _isRunPlayer = false;
                return false;
            }
            // The position moves on before the line is handled, so the next tick goes to the
            // following line even when this one is skipped.
            int index = _next++;
            if (index < _listLog.Items.Count)
                _listLog.SelectedIndex = index;

            // time | kind | name | event | value
            string[] fields = _lines[index].Split('|');
            for (int i = 0; i < fields.Length; i++)
                fields[i] = fields[i].Trim();
            // For "t | Button | buttonOK | Click" the fields are time, Button, buttonOK and Click,
            // four in all, so it plays with an empty value; Form and Menu lines and lines under
            // four fields return true and playback goes on.
            if (fields.Length < 4 || fields[1] == "Form" || fields[1] == "Menu")
                return true;

            System.Windows.Forms.Control ctrl = UIEventReplay.Find(fields[2]);
            string value = fields.Length > 4 ? fields[4] : string.Empty;
            // A failed line is reported as its 1-based position and raw text, e.g. "7: " followed
            // by the line at index 6.
            if (!UIEventReplay.Apply(ctrl, fields[3], value))
                SetErrorAndWarningMessage(string.Format("{0}: {1}", index + 1, _lines[index]));
            return true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            PlayNext();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Input log (*.log)|*.log|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    LoadLog(dlg.FileName);
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // The main form is brought forward before playback starts, if one was set.
            if (_mainForm != null)
                _mainForm.Activate();
            Play();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing mid-playback stops the timer and clears the flag, so no further lines are
            // played.
            _timer.Stop();
            _isRunPlayer = false;
            base.OnFormClosed(e);
        }
    }
}
