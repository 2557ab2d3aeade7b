using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    public class PingPongProgresser
    {
        // *********************************** Member variable *********************************************
        private static PingPongProgressBar _bar = null;

        public static void StartProgress()
        {
            // ShowDialog blocks until the form closes, so the bar runs on its own thread and
            // StartProgress returns immediately.
            System.Threading.Thread barThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunProgress));
            barThread.Start();
        }
        private static void RunProgress()
        {
            if (_bar == null)
            {
                _bar = new PingPongProgressBar();
            }
            _bar.ShowDialog();
        }
        public static void EndProgress()
        {
            if (_bar == null)
                return;
            
            _bar.EndProgress();
            // Clearing the field lets the next StartProgress create a fresh bar.
            _bar = null;
        }
    }
}
