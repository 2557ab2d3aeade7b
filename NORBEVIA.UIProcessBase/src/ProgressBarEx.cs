/*
 * A small top-most window with a 0..100 bar and no control box. Step can be called from any
 * thread: it re-posts itself to the window's thread and clamps the percent before setting the bar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Small progress window run by Progresser on its own thread; Step may be called from any
    /// thread.
    /// </summary>
    public class ProgressBarEx : Form
    {
        private ProgressBar _progressBar;

        public ProgressBarEx()
        {
            _progressBar = new ProgressBar();
            _progressBar.Minimum = 0;
            // The range matches the percent that Step takes.
            _progressBar.Maximum = 100;
            _progressBar.Dock = DockStyle.Fill;
            _progressBar.Name = "progressBar";

            this.Controls.Add(_progressBar);
            this.Name = "ProgressBarEx";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 24);
        }

        /// <summary>Shows percent (0..100) as the progress.</summary>
        public void Step(int percent)
        {
            // From another thread, BeginInvoke queues the same call on the window's thread and
            // returns at once. The queued call then skips this branch.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { Step(percent); }));
                return;
            }
            // Clamping keeps Value in range, since the setter throws outside it. For example, 130
            // becomes 100 and -5 becomes 0.
            if (percent < _progressBar.Minimum) percent = _progressBar.Minimum;
            if (percent > _progressBar.Maximum) percent = _progressBar.Maximum;
            _progressBar.Value = percent;
        }
    }
}
