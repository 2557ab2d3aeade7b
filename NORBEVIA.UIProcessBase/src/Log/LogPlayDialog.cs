/*
 * Plays back a saved record file against the live UI. LoadRecord reads the file's non-blank lines,
 * splits each into fields on "__" and lists the raw lines in the list box. Play resets to the
 * first record and starts a 200 ms timer, and each tick calls PlayNext. PlayNext highlights the
 * record, skips those that name no control, and passes the control path, event and value to
 * UIEventReplay.Find and Apply. The timer stops when the records run out or the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base.Log
{
    /// <summary>
    /// Plays back a UI record file saved by LogManager.SaveRecord
    /// ("ticks__kind__event__path__value..."), one record per timer tick, on the controls of the
    /// open forms.
    /// </summary>
    public class LogPlayDialog : Form
    {
        /// <summary>
        /// Index i here is item i of _listRecord, and PlayNext relies on this to highlight the
        /// record it plays.
        /// </summary>
        private readonly List<string[]> _records = new List<string[]>();
        /// <summary>
        /// Index of the next record to play. LoadRecord and Play reset it to 0.
        /// </summary>
        private int _next;

        private ListBox _listRecord;
        private Button _buttonOpen;
        private Button _buttonPlay;
        private Timer _timer;

        public LogPlayDialog(Form owner)
        {
            // Play activates the owner so that Form.ActiveForm, which UIEventReplay.Find searches
            // first, is the main window.
            this.Owner = owner;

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

            _listRecord = new ListBox();
            _listRecord.Name = "listRecord";
            _listRecord.Location = new Point(8, 40);
            _listRecord.Size = new Size(480, 300);
            _listRecord.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;

            // A Windows Forms timer raises Tick on the UI thread, so PlayNext can set control
            // properties directly.
            _timer = new Timer();
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);

            this.Controls.AddRange(new System.Windows.Forms.Control[] { _buttonOpen, _buttonPlay, _listRecord });
            this.Name = "LogPlayDialog";
            this.Text = "Log Player";
            this.ClientSize = new Size(496, 348);
            this.ShowInTaskbar = false;
        }

        /// <summary>Reads a record file; returns the number of records.</summary>
        public int LoadRecord(string fileName)
        {
            // Both lists are cleared together so their indexes stay aligned.
            _records.Clear();
            _listRecord.Items.Clear();
            foreach (string line in File.ReadAllLines(fileName))
            {
                // Blank lines are left out of both lists, which keeps the indexes matched.
                if (line.Trim().Length == 0)
                    continue;
                // StringSplitOptions.None keeps empty fields, so fields stay at fixed positions.
                // For example, "123__Button__Click__buttonOk<=MainForm" gives four fields, and
                // record[3] is the path.
                _records.Add(line.Split(new string[] { "__" }, StringSplitOptions.None));
                _listRecord.Items.Add(line);
            }
            _next = 0;
            return _records.Count;
        }

        public void Play()
        {
            // Playback always restarts from the first record. With nothing loaded, the timer is
            // not started.
            _next = 0;
            if (_records.Count > 0)
                _timer.Start();
        }

        /// <summary>Plays one record; returns false at the end.</summary>
        public bool PlayNext()
        {
            // Past the last record the timer is stopped so ticks end. False reports the end.
            if (_next >= _records.Count)
            {
                _timer.Stop();
                return false;
            }
            // The index advances even when the record is skipped below or fails to apply.
            int index = _next++;
            _listRecord.SelectedIndex = index;

            // ticks, kind, event, control path, values
            string[] record = _records[index];
            // Records with fewer than four fields have no control path. Form, LogManager and
            // UICommandManager records are not replayed, yet they count as played.
            if (record.Length < 4 || record[1] == "Form" || record[1] == "LogManager" || record[1] == "UICommandManager")
                return true;

            // The last field is the default value. For these two events the fifth field is used
            // instead, or "" when it is missing; "...__Click__path" gives "".
            string value = record[record.Length - 1];
            if (record[2] == "SelectedIndexChanged" || record[2] == "Click")
                value = record.Length > 4 ? record[4] : string.Empty;
            // The result of Apply is ignored, so a missing or disabled control is simply passed
            // over.
            UIEventReplay.Apply(UIEventReplay.Find(record[3]), record[2], value);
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
                dlg.Filter = "Log (*.log;*.txt)|*.log;*.txt|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    LoadRecord(dlg.FileName);
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // Activating the owner first makes Find search its controls before those of other
            // forms.
            if (Owner != null)
                Owner.Activate();
            Play();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stopping the timer keeps a later tick from running PlayNext on a closed dialog.
            _timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
