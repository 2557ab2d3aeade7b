/*
 * Holds the colors used to style buttons and applies them, with the shared UIStyle.Font, to a
 * plain WinForms Button or a Janus UIButton. Each color is kept twice: as a Color property that
 * XmlSerializer skips, and as an "R,G,B" string property that XmlSerializer reads and writes and
 * the property grid hides. Both forms read and write the same backing field, so a change through
 * either is seen by the other. Alpha is not kept: the string form writes only three channels, and
 * parsing it back yields an opaque color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.EditControls;
using System.Xml.Serialization;

namespace NORBEVIA.UIProcess.Base
{
	[Serializable]
	public class ButtonProperty
	{
		private Color _backColor;
		private Color _focusColor;
		private Color _textColor;

		public ButtonProperty()
		{
			_backColor = Color.FromArgb(208, 212, 221);
			_focusColor = Color.FromArgb(212, 208, 200);
			_textColor = Color.Black;
		}
		[Description("")]
		[XmlIgnore]
		[Category("Interior")]
		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}
		[Category("Interior")]
		[Description("")]
		[XmlIgnore]
		public Color FocusColor
		{
			get { return _focusColor; }
			set { _focusColor = value; }
		}
		[Category("Interior")]
		[XmlIgnore]
		[Description("")]
		public Color TextColor
		{
			get { return _textColor; }
			set { _textColor = value; }
		}
		[Browsable(false)]
		public string BackColorString
		{
			// Writes decimal channels, for example the default back color gives "208,212,221";
			// alpha is left out.
			get { return string.Format("{0},{1},{2}", _backColor.R,_backColor.G,_backColor.B); }
			set
			{
				// Needs at least three comma-separated parts, each 0 to 255. Fewer parts throw
				// IndexOutOfRangeException, a value like "300" throws OverflowException, and extra
				// parts are ignored.
				String str = value;
				String[] vals = str.Split(',');

				_backColor = Color.FromArgb(Convert.ToByte(vals[0]),Convert.ToByte(vals[1]),Convert.ToByte(vals[2]));
			}
		}
		
		[Browsable(false)]
		public string FocusColorString
		{
			get { return string.Format("{0},{1},{2}", _focusColor.R,_focusColor.G,_focusColor.B); }
			set
			{
				String str = value;
				String[] vals = str.Split(',');

				_focusColor = Color.FromArgb(Convert.ToByte(vals[0]),Convert.ToByte(vals[1]),Convert.ToByte(vals[2]));
			}
		}
		[Browsable(false)]
		public string TextColorString
		{
			get { return string.Format("{0},{1},{2}", _textColor.R,_textColor.G,_textColor.B); }
			set
			{
				String str = value;
				String[] vals = str.Split(',');

				_textColor = Color.FromArgb(Convert.ToByte(vals[0]),Convert.ToByte(vals[1]),Convert.ToByte(vals[2]));
			}
		}
		/// <summary>
		/// Sets back color, text color and font only.
		/// </summary>
		public void SetStyle(Button btn)
		{
			btn.BackColor = _backColor;
			btn.ForeColor = _textColor;
			btn.Font = UIStyle.Font;
		}
		public void SetStyle(UIButton btn)
		{
			// FromArgb on the R, G and B channels gives an opaque copy, so any alpha set through
			// BackColor is dropped here.
			btn.StateStyles.FormatStyle.BackColor = Color.FromArgb(_backColor.R,_backColor.G,_backColor.B);
			// Focus color becomes the selected-state background.
			btn.StateStyles.SelectedFormatStyle.BackColor = Color.FromArgb(_focusColor.R,_focusColor.G,_focusColor.B);
			btn.StateStyles.FormatStyle.ForeColor = Color.FromArgb(_textColor.R,_textColor.G,_textColor.B);
			// The font is assigned to the control and to both state styles, so normal and selected
			// states share UIStyle.Font.
			btn.Font = UIStyle.Font;
			btn.StateStyles.FormatStyle.Font = UIStyle.Font;
			btn.StateStyles.SelectedFormatStyle.Font = UIStyle.Font;
		}
	}
}
