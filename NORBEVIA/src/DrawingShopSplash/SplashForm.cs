/*
 * Shows a borderless, topmost splash window, centered and kept off the taskbar, whose whole
 * background is an image read from an embedded resource.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design;

using NORBEVIA.UIProcess.Base;

namespace DrawingShopSplash
{
	public class SplashForm : System.Windows.Forms.Form
	{
        private Image _img = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("NORBEVIA.UIProcess.Resources.dshop.png"));

        public SplashForm()
        {
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Stretches the image over the full form and does not call the base method, so
            // BackColor is never painted.
            e.Graphics.DrawImage(_img, new Rectangle(0, 0, this.Width, this.Height));
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.SuspendLayout();

            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(490, 363);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.TopMost = true;

            this.ResumeLayout(false);
		}
		#endregion

	}
}
