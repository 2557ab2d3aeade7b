/*
 * Keeps one MdiTabPropertySub per kind of document view and, through SetStyles, applies the one
 * that matches a given DISPLAYTYPE to an MDI child tab. The constructor creates all five, so
 * SetStyles finds a non-null entry unless a caller has replaced one with null through a setter.
 * The actual styling is done by MdiTabPropertySub.SetStyles.
 */
using System;
using System.ComponentModel;

using Janus.Windows.UI.Tab;
using Janus.Windows.UI.Dock;

namespace NORBEVIA.UIProcess.Base
{
	[Serializable]
	public class MdiTabProperty
	{
		private MdiTabPropertySub _tabModel;
		private MdiTabPropertySub _tabFloor;
		private MdiTabPropertySub _tabAxisSect;
		private MdiTabPropertySub _tabAxis;
		private MdiTabPropertySub _tabCad;

		public MdiTabProperty()
		{
			_tabModel    = new MdiTabPropertySub();
			_tabFloor    = new MdiTabPropertySub();
			_tabAxisSect = new MdiTabPropertySub();
			_tabAxis     = new MdiTabPropertySub();
			_tabCad      = new MdiTabPropertySub();
		}

		[Description("model view의 색상 및 폰트 지정")]
		[Category("Style")]
		public MdiTabPropertySub ModelViewTabStyle
		{
			get { return _tabModel; }
			set { _tabModel = value; }
		}

		[Category("Style")]
		[Description("floor view의 색상 및 폰트 지정")]
		public MdiTabPropertySub FloorViewTabStyles
		{
			get { return _tabFloor; }
			set { _tabFloor = value; }
		}

		[Category("Style")]
		[Description("axissection view의 색상 및 폰트 지정")]
		public MdiTabPropertySub AxisSectViewTabStyles
		{
			get { return _tabAxisSect; }
			set { _tabAxisSect = value; }
		}

		[Category("Style")]
		[Description("axis view의 색상 및 폰트 지정")]
		public MdiTabPropertySub AxisViewTabStyles
		{
			get { return _tabAxis; }
			set { _tabAxis = value; }
		}
		[Description("Cad view의 색상 및 폰트 지정")]
		[Category("Style")]
		public MdiTabPropertySub CadViewTabStyles
		{
			get { return _tabCad; }
			set { _tabCad = value; }
		}
		
		/// <summary>
		/// Chooses the sub-style by view kind. _PREAXIS_ maps to the axis style and _PREAXISS to
		/// the axis-section style.
		/// </summary>
		public void SetStyles(UIMdiChildTab tab,DISPLAYTYPE kind)
		{
			switch(kind)
			{
				case DISPLAYTYPE._PREMODEL	: _tabModel.SetStyles(tab);		break;
				case DISPLAYTYPE._PREFLOOR	: _tabFloor.SetStyles(tab);		break;
				case DISPLAYTYPE._PREAXIS_	: _tabAxis.SetStyles(tab);		break;
				case DISPLAYTYPE._PREAXISS	: _tabAxisSect.SetStyles(tab);	break;
				case DISPLAYTYPE._CADDRAW_	: _tabCad.SetStyles(tab);		break;
				// Any other DISPLAYTYPE value falls back to the floor-view style, so unmatched
				// view kinds look like floor tabs.
				default						: _tabFloor.SetStyles(tab);		break;
			}			
		}
	}
}
