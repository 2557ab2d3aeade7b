using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Progress window for work of unknown length: a bar that runs back and forth until
    /// EndProgress, which may be called from any thread.
    /// </summary>
    public class PingPongProgressBar : Form
    {
        private ProgressBar _progressBar;
        private volatile bool _ended;

        public PingPongProgressBar()
        {
            _progressBar = new ProgressBar();
            _progressBar.Style = ProgressBarStyle.Marquee;
            _progressBar.MarqueeAnimationSpeed = 30;
            _progressBar.Dock = DockStyle.Fill;
            _progressBar.Name = "progressBar";

            this.Controls.Add(_progressBar);
            this.Name = "PingPongProgressBar";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 24);
        }

        /// <summary>Closes the window (at once, or as soon as it is shown).</summary>
        public void EndProgress()
        {
            _ended = true;
            // A form without a handle is not shown yet: OnShown closes it. Close here would
            // dispose it, and the ShowDialog still to come would throw.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
            Close();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            if (_ended)
                Close();
        }
    }
}
