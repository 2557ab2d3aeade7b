/*
 * Holds back, focus and text colors for text boxes and applies back and text colors, with the
 * shared UIStyle.Font, to a WinForms TextBox or a Syncfusion TextBoxExt. Each color has a Color
 * property that XmlSerializer skips and a hidden "R,G,B" string property that carries it in XML.
 * Both forms share one backing field, and alpha is lost when a color passes through the string
 * form. The two SetStyle overloads write the same three values and differ only in the control type
 * they accept.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Tools;
namespace NORBEVIA.UIProcess.Base
{
	[Serializable]
	public class TextBoxProperty
	{
		private Color _backColor;
		private Color _focusColor;
		private Color _textColor;

		public TextBoxProperty()
		{
			// Defaults: white background, green (150,198,149) focus color, black text.
			_backColor = Color.White;
			_focusColor = Color.FromArgb(150, 198, 149);
			_textColor = Color.Black;
		}
		[Description("")]
		[Category("Interior")]
		[XmlIgnore]
		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}
		[Description("")]
		[XmlIgnore]
		[Category("Interior")]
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
			// Writes decimal channels only, for example "150,198,149" for the default focus color.
			get { return string.Format("{0},{1},{2}", _backColor.R,_backColor.G,_backColor.B); }
			set
			{
				// Needs at least three comma-separated parts, each 0 to 255. Fewer parts throw
				// IndexOutOfRangeException, bad values make Convert.ToByte throw, extra parts are
				// ignored, and the parsed color is opaque.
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
		public void SetStyle(TextBox textBox)
		{
			textBox.BackColor = _backColor;
			textBox.ForeColor = _textColor;
			textBox.Font = UIStyle.Font;
		}
		/// <summary>
		/// Writes the same values as the TextBox overload.
		/// </summary>
		public void SetStyle(TextBoxExt textBox)
		{
			textBox.BackColor = _backColor;
			textBox.ForeColor = _textColor;
			textBox.Font = UIStyle.Font;
		}
	}
}
