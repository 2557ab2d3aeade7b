/*
 * Shows input trace lines in a single-column list, one item per line, newest at the bottom.
 * Callers reach one shared window through INSTANCE, which builds a fresh one when none exists or
 * the previous one was disposed, so closing the window loses its lines. DisplayListView appends a
 * line and RemoveEnd takes off the most recent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Lists the input trace lines as InputLogManager records them. </summary>
    public class InputLogDlg : Form
    {
        private static InputLogDlg _instance;
        private ListView _listView;

        public static InputLogDlg INSTANCE
        {
            get
            {
                // Closing a shown Form disposes it, so this check rebuilds the window instead of
                // handing out a dead one.
                if (_instance == null || _instance.IsDisposed)
                    _instance = new InputLogDlg();
                return _instance;
            }
        }

        public InputLogDlg()
        {
            _listView = new ListView();
            _listView.View = View.Details;
            _listView.FullRowSelect = true;
            // The header is hidden and the single column is 600 pixels wide, close to the
            // 620-pixel client width.
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.Columns.Add("log", 600);
            _listView.Dock = DockStyle.Fill;
            _listView.Name = "listViewLog";

            this.Controls.Add(_listView);
            this.Name = "InputLogDlg";
            this.Text = "Input Log";
            this.ClientSize = new Size(620, 300);
        }

        /// <summary>Adds a line at the end and scrolls to it.</summary>
        public void DisplayListView(string line)
        {
            ListViewItem item = _listView.Items.Add(line);
            // Scrolls the new line into view so the newest entry stays visible.
            item.EnsureVisible();
        }

        /// <summary>Removes the last line.</summary>
        public void RemoveEnd()
        {
            // On an empty list nothing happens.
            if (_listView.Items.Count > 0)
                _listView.Items.RemoveAt(_listView.Items.Count - 1);
        }
    }
}
