using System.ComponentModel;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary>
    /// Browser control of the table view: a web browser filling the control, whose address is
    /// set as a string. The browser sits in a container so the control can be enabled and
    /// disabled like any other.
    /// </summary>
    public class HtmlBrowser : UserControl
    {
        private readonly WebBrowser _webBrowser;

        public HtmlBrowser()
        {
            _webBrowser = new WebBrowser();
            _webBrowser.Dock = DockStyle.Fill;
            _webBrowser.Name = "webBrowser";
            this.Controls.Add(_webBrowser);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Url
        {
            get { return _webBrowser.Url == null ? string.Empty : _webBrowser.Url.ToString(); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _webBrowser.Url = null;
                else
                    _webBrowser.Navigate(value);
            }
        }
    }
}
