using System;
using System.Runtime.InteropServices;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// The Win32 message record that User.DispatchMessage / TranslateMessage pass to user32.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MSG
	{
		public IntPtr hwnd;
		public int message;
		public IntPtr wParam;
		public IntPtr lParam;
		public int time;
		public int pt_x;
		public int pt_y;
	}
}
