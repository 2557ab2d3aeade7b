/*
 * Holds four FormatStyle settings for a Janus UITab and copies them onto the tab's normal tab
 * state, selected tab state, tab strip and panel. All four start with the same background, a
 * single "Arial" 9 point font and black text. They differ only in their second color: black for
 * the selected style, the background color itself for the panel, and (212,208,200) for the normal
 * and strip styles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Janus.Windows.UI;
using Janus.Windows.UI.Tab;
namespace NORBEVIA.UIProcess.Base
{
	[Serializable]
	public class TabProperty
	{
		private FormatStyle _stateStyle;
		private FormatStyle _selectedStyle;
		private FormatStyle _stripStyle;
		private FormatStyle _panelStyle;

		public TabProperty()
		{
			_panelStyle    = new FormatStyle(Color.FromArgb(208, 212, 221), Color.FromArgb(208, 212, 221), "Arial", 9f, Color.Black, BackgroundGradientMode.None);
			_selectedStyle = new FormatStyle(Color.FromArgb(208, 212, 221), Color.Black, "Arial", 9f, Color.Black, BackgroundGradientMode.None);
			_stateStyle    = new FormatStyle(Color.FromArgb(208, 212, 221), Color.FromArgb(212, 208, 200), "Arial", 9f, Color.Black, BackgroundGradientMode.None);
			_stripStyle    = new FormatStyle(Color.FromArgb(208, 212, 221), Color.FromArgb(212, 208, 200), "Arial", 9f, Color.Black, BackgroundGradientMode.None);
		}

		[Category("Style")]
		[Description("일반 탭의 색상 및 폰트 지정")]
		public FormatStyle StateStyle
		{
			get { return _stateStyle; }
			set { _stateStyle = value; }
		}
		[Description("선택된 탭의 색상 및 폰트 지정")]
		[Category("Style")]
		public FormatStyle SelectedStyle
		{
			get { return _selectedStyle; }
			set { _selectedStyle = value; }
		}
		[Description("탭 공백부분의 색상")]
		[Category("Style")]
		public FormatStyle StripStyle
		{
			get { return _stripStyle; }
			set { _stripStyle = value; }
		}
		[Category("Style")]
		[Description("패널부분의 색상")]
		public FormatStyle PanelStyle
		{
			get { return _panelStyle; }
			set { _panelStyle = value; }
		}

		/// <summary>
		/// Copies the four styles first, then assigns UIStyle.Font to each target. Because the font
		/// is assigned last, UIStyle.Font ends up as the font of all four areas, whatever font the
		/// copy wrote. Reordering these steps would let the stored font win.
		/// </summary>
		public void SetStyle(UITab tab)
		{
			_stateStyle.SetFormatStyle(tab.TabsStateStyles.FormatStyle);
			_selectedStyle.SetFormatStyle(tab.TabsStateStyles.SelectedFormatStyle);
			_stripStyle.SetFormatStyle(tab.TabStripFormatStyle);
			_panelStyle.SetFormatStyle(tab.PanelFormatStyle);

			tab.TabsStateStyles.FormatStyle.Font         = UIStyle.Font;
			tab.TabsStateStyles.SelectedFormatStyle.Font = UIStyle.Font;
			tab.TabStripFormatStyle.Font                 = UIStyle.Font;
			tab.PanelFormatStyle.Font                    = UIStyle.Font;
		}
	}
}
