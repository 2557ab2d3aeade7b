// Stands in for the CAD engine's window-message helper: registered message ids and messages posted
// to a control, delivered later to its WndProc on the control's thread (no Win32 needed).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MiviTro.WinMessages
{
    public static class MessageManager
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>The same id for the same name during the session, from the range Windows uses.</summary>
        public static int RegisterWindowMessage(string name)
        {
            lock (ids)
            {
                int id;
                if (!ids.TryGetValue(name, out id)) ids[name] = id = 0xC000 + ids.Count;
                return id;
            }
        }

        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null || c.IsDisposed) return false;
            c.BeginInvoke((Action)(() => wndProc.Invoke(c, new object[] { Message.Create(hWnd, msg, wParam, lParam) })));
            return true;
        }
    }
}
