/*
 * Declares user32 functions for finding windows, running the message loop, posting messages,
 * setting scroll position and faking key presses, plus Win32 constants for them.
 */
using System;
using System.Runtime.InteropServices;

namespace NORBEVIA.UIProcess.Dialog
{
    public class User
    {
        [DllImport("user32")]
        public extern static int DispatchMessage(ref MSG lpMsg);
        [DllImport("user32")]
        public extern static int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32")]
        public extern static int FindWindowEx(IntPtr hwnd1, IntPtr hwnd2, string lpsz1, string lpsz2);
        [DllImport("user32")]
        public extern static int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32")]
        public extern static int SetScrollPos(IntPtr hwnd, int nBar, int nPos, int bRedraw);
        [DllImport("user32")]
        public extern static int TranslateMessage(ref MSG lpMsg);
        /// <summary>
        /// Call keybd_event once to press a key, then again with KEYEVENTF_KEYUP in dwFlags to
        /// release it, such as VK_CONTROL.
        /// </summary>
        [DllImport("user32")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);


        public const int WM_KEYDOWN = 0x0100;
        public const int WM_VSCROLL = 0x0115;
        public const int KEYEVENTF_KEYUP = 2;
        public const int VK_CONTROL = 17;
        public const int SBS_VERT = 1;
        /// <summary>
        /// With WM_VSCROLL, SB_THUMBPOSITION goes in wParam's low word and the position in its high
        /// word.
        /// </summary>
        public const int SB_THUMBPOSITION = 4;
        public User()
        {            
        }

    }
}
