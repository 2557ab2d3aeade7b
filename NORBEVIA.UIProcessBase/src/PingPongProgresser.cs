/*
 * Shows a modal ping-pong progress bar on its own thread while the caller keeps working.
 * StartProgress clears the end flag and starts a thread that creates the shared bar and shows it.
 * EndProgress closes that bar; if the thread has not created the bar yet, EndProgress sets the
 * flag instead, so the thread returns without showing one. A single lock guards both the bar and
 * the flag.
 */
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    public class PingPongProgresser
    {
        // *********************************** Member variable *********************************************
        private static PingPongProgressBar _bar = null;
        private static readonly object _barLock = new object();
        private static bool _endRequested = false;

        public static void StartProgress()
        {
            lock (_barLock)
            {
                _endRequested = false;
            }
            System.Threading.Thread barThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunProgress));
            barThread.Start();
        }
        private static void RunProgress()
        {
            PingPongProgressBar bar;
            lock (_barLock)
            {
                if (_endRequested)
                    return;
                if (_bar == null)
                {
                    _bar = new PingPongProgressBar();
                }
                bar = _bar;
            }
            // Runs outside the lock, so EndProgress can take the lock while the dialog blocks this
            // thread.
            bar.ShowDialog();
        }
        public static void EndProgress()
        {
            lock (_barLock)
            {
                if (_bar == null)
                {
                    _endRequested = true;
                    return;
                }

                _bar.EndProgress();
                _bar = null;
            }
        }
    }
}
