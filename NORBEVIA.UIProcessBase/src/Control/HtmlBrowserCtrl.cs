/*
 * A user control that hosts a single HtmlBrowser filling its whole area. The constructor sets the
 * control's name and size, then creates the browser and adds it, after which the Browser property
 * exposes it to callers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base.Control
{
    public class HtmlBrowserCtrl : UserControl
    {
        private HtmlBrowser browser;

        private System.ComponentModel.Container components = null;

        public HtmlBrowser Browser
        {
            get { return browser; }
        }

        public HtmlBrowserCtrl()
        {
            InitializeComponent();

            SetupBrowser();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "HtmlBrowserCtrl";
            this.Size = new System.Drawing.Size(248, 256);
        }

        #region Browser Component 준비
        private void SetupBrowser()
        {
            // Created after InitializeComponent; because Dock is Fill, the browser follows the
            // host's size rather than keeping its own 292x266.
            browser = new Control.HtmlBrowser();
            browser.Dock = System.Windows.Forms.DockStyle.Fill;
            browser.Enabled = true;
            browser.Name = "browser";
            browser.Size = new System.Drawing.Size(292, 266);
            browser.TabIndex = 11;
            this.Controls.Add(browser);
        }
        #endregion
    }
}
