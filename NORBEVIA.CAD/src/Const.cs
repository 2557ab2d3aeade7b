using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace NORBEVIA.CAD.Entities
{
    public class Const
    {
        public const string MESSAGECAPTION = "Infomation";
        public const double Delta = 0.000001;

        /// <summary>
        /// run count
        /// </summary>
        public static int count = 0;
        /// <summary>
        /// find Windows
        /// </summary>
        /// <param name="hWnd1"></param>
        /// <param name="hWnd2"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string hWnd1, string hWnd2);

        /// <summary>
        /// 활성 창 제어
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// 윈도우 창을 최상위로 위치시키는 메서드
        /// </summary>
        /// <param name="hWnd"></param>
        [DllImport("user32.dll")]
        public static extern void BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// 윈도우 창을 포그라운드로 위치시키는 메서드
        /// </summary>
        /// <param name="hWnd"></param>
        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hWnd);
    }
}
