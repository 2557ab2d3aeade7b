using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DBMS.Utility
{
	/// <summary>
	/// Summary description for DebugOut.
	/// </summary>
	public class DebugOut : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RichTextBox TextBoxDebug;

		private StreamWriter sw;
		private static DebugOut _instance;

		private DebugOut()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// FileMode.Create truncates the file, so every new instance starts the log from empty.
			sw = new StreamWriter(new FileStream("c:\\DBDebug.txt", FileMode.Create));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
			// Clearing the static lets INSTANCE build a fresh window, and a fresh log, after this
			// one is disposed.
			_instance = null;
			sw.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextBoxDebug = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// TextBoxDebug
			// 
			this.TextBoxDebug.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBoxDebug.Location = new System.Drawing.Point(0, 0);
			this.TextBoxDebug.Name = "TextBoxDebug";
			this.TextBoxDebug.Size = new System.Drawing.Size(328, 584);
			this.TextBoxDebug.TabIndex = 0;
			this.TextBoxDebug.Text = "";
			// 
			// DebugOut
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(328, 584);
			this.Controls.Add(this.TextBoxDebug);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.Name = "DebugOut";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "DebugOut";
			this.ResumeLayout(false);

		}
		#endregion

		public static DebugOut INSTANCE
		{
			get {
				if (_instance == null)
					_instance = new DebugOut();

				return _instance;
			}
		}

		public static void StartAnotherThread()
		{
			// Always builds a new window, closing any that exists first; INSTANCE returns this one
			// afterwards.
			if (_instance != null)
				_instance.Dispose();
			_instance = new DebugOut();
		}

		public void ShowDebugWindow()
		{
			if (_instance == null)
				_instance = new DebugOut();
			if (!_instance.Visible)
				_instance.Show();
		}

		public void DbgOut(string str)
		{
			ShowDebugWindow();
			TextBoxDebug.Text = TextBoxDebug.Text + str + "\r\n";
			// StreamWriter buffers by default, so lines may reach the file only when the writer is
			// closed in Dispose.
			sw.WriteLine(str);
		}

		public void DbgOut(string pFormat, params object[] args)
		{
			ShowDebugWindow();
			TextBoxDebug.Text = TextBoxDebug.Text + string.Format(pFormat, args) + "\r\n";
			sw.WriteLine(string.Format(pFormat, args));
		}
	}
}
