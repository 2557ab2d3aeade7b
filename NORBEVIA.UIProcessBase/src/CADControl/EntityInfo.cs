/*
 * Keeps three owner-drawn drop-downs (pen colour, line type, line weight) in step with a
 * vdDocument and its current selection, and writes user picks back to it. SelectDocument hooks the
 * document's OnBeforeModifyObject event, and messages passed through it ("UpdateObjectInfo",
 * "ChangeObjectInfo", "FreezeObjectInfo") drive Update, Change and Freeze. Update and Change
 * compare the selected figures and show a shared value, or clear a box when the figures differ.
 * The SelectedIndexChanged handlers apply a choice to every stored figure inside one undo group,
 * or to the document's active setting when nothing is selected. The _holdEvent flag keeps
 * programmatic selections from being written back.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using MiviTro.Geometry;

using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Render;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdCollections;
using MiviTro.Serialize;

using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Base.CADControl
{
	public partial class EntityInfo : UserControl
	{
		#region <vdEntityInfo> Members
		/// <summary>
		/// Set only by SelectDocument. The Update/Change helpers return early while it is null, so
		/// the boxes show nothing until a document is chosen.
		/// </summary>
		private vdDocument _document;
		/// <summary>
		/// True while code, not the user, sets SelectedIndex or SelectedItem. The three
		/// SelectedIndexChanged handlers return at once while it is set, so showing a value never
		/// modifies figures or document defaults.
		/// </summary>
		private bool _holdEvent;
		/// <summary>
		/// Enum name of the layer's line weight, which comboBoxLW_DrawItem parses to draw item 0
		/// (ByLayer).
		/// </summary>
		private String _lwByLayer;
		/// <summary>
		/// The layer's line type, which comboBoxLT_DrawItem uses to draw item 0 (ByLayer) in place
		/// of the ByLayer entry itself.
		/// </summary>
		private vdLineType _ltByLayer;
		/// <summary>
		/// The figures that the SelectedIndexChanged handlers modify. It is replaced only by
		/// Change, never set to null, and empty means "edit the document's active settings".
		/// </summary>
		private vdSelection _selection = new vdSelection();
		#endregion

		#region <vdEntityInfo> Constructor
		public EntityInfo( )
		{
			InitializeComponent( );
			InitializeExtra( );
			// Lays out the three boxes for the initial width: 456 gives thirds of 152 at x = 0,
			// 152 and 304.
			EntityInfo_SizeChanged( null, null );
		}
		#endregion

		#region <vdEntityInfo> Methods

		public void InitializeExtra( )
		{
            // Item strings are palette indexes that comboBoxColor_DrawItem parses. Positions 0 and
            // 1 are the ByLayer and ByBlock slots (UpdateColor overwrites item 0 with the layer's
            // index), and the last item is the colour-picker entry, matched by its text.
            String[] strColor = new string[] { "6", "6", "0", "1", "2", "3", "4", "5", "6", TC._K("SEL_COLOR1") };
			foreach ( String str in strColor )
			{
				comboBoxColor.Items.Add( str );
			}

            String[] lwTypes;

			{
				// Three pseudo-entries go first so they take indexes 0–2, which the draw code
				// relies on (index 0 is drawn from the layer's weight). The Contains check keeps
				// the enum names that are already present from appearing twice.
				lwTypes = Enum.GetNames( typeof( VdConstLineWeight ) );
				comboBoxLW.Items.Add( "LW_BYLAYER" );
				comboBoxLW.Items.Add( "LW_BYBLOCK" );
				comboBoxLW.Items.Add( "LW_DOCUMENTDEFAULT" );
				foreach ( String str in lwTypes )
				{
					if ( !comboBoxLW.Items.Contains( str ) )
						comboBoxLW.Items.Add( str );
				}
			}
		}
		/// <summary>
		/// Shows the common values of a selection without storing it in _selection, so later edits
		/// still target whatever Change last stored. The line type list is rebuilt through
		/// UpdateLT. A null or empty selection shows the document's active settings.
		/// </summary>
		public void Update( vdSelection selection )
		{
			if ( selection == null || selection.Count == 0 )
			{
				UpdateLT( null );
				ChangeLW( null );
				UpdateColor( null );
				return;
			}

			bool Color, LT, LW;
			Color = LT = LW = true;
			// The loop starts with the first figure compared to itself, so a single-figure
			// selection keeps all three flags true.
			vdFigure fig = selection[ 0 ];
			foreach ( vdFigure fg in selection )
			{
				if ( !fig.PenColor.Equals( fg.PenColor ) )
					Color = false;
				if ( !fig.LineType.Equals( fg.LineType ) )
					LT = false;
				if ( !fig.LineWeight.Equals( fg.LineWeight ) )
					LW = false;
				// Stops scanning once all three attributes differ, since no further figure can
				// change the result.
				if ( !Color && !LT && !LW )
					break;
			}
			if ( Color ) UpdateColor( fig );
			else
			{
				// SelectedIndex -1 leaves the box blank to signal mixed values. The flag prevents
				// the handler from reacting, although it would also return on a negative index.
				_holdEvent = true;
				comboBoxColor.SelectedIndex = -1;
				_holdEvent = false;
			}
			if ( LT ) UpdateLT( fig );
			else
			{
				_holdEvent = true;
				comboBoxLT.SelectedIndex = -1;
				_holdEvent = false;
			}
			if ( LW ) ChangeLW( fig );
			else
			{
				_holdEvent = true;
				comboBoxLW.SelectedIndex = -1;
				_holdEvent = false;
			}
		}
		/// <summary>
		/// Stores the selection for later edits (null becomes an empty selection) and shows its
		/// shared values like Update. It uses ChangeLT, which reselects within the existing line
		/// type list instead of rebuilding it.
		/// </summary>
		public void Change( vdSelection selection )
		{
			this._selection = selection ?? new vdSelection( );
			if ( _selection == null || _selection.Count == 0 )
			{
				ChangeLT( null );
				ChangeLW( null );
				UpdateColor( null );
				return;
			}

			bool Color, LT, LW;
			Color = LT = LW = true;
			vdFigure fig = _selection[ 0 ];
			foreach ( vdFigure fg in _selection )
			{
				if ( !fig.PenColor.Equals( fg.PenColor ) )
					Color = false;
				if ( !fig.LineType.Equals( fg.LineType ) )
					LT = false;
				if ( !fig.LineWeight.Equals( fg.LineWeight ) )
					LW = false; ;
				if ( !Color && !LT && !LW )
					break;
			}
			if ( Color ) UpdateColor( fig );
			else
			{
				_holdEvent = true;
				comboBoxColor.SelectedIndex = -1;
				_holdEvent = false;
			}
			if ( LT ) ChangeLT( fig );
			else
			{
				_holdEvent = true;
				comboBoxLT.SelectedIndex = -1;
				_holdEvent = false;
			}
			if ( LW ) ChangeLW( fig );
			else
			{
				_holdEvent = true;
				comboBoxLW.SelectedIndex = -1;
				_holdEvent = false;
			}
		}
		/// <summary>
		/// Rebuilds the whole line type list: ByLayer first, ByBlock second, then the other
		/// document line types once each. It does nothing while _document is not set.
		/// </summary>
		private void UpdateLT( vdFigure fig )
		{
			if ( _document == null )
				return;
			comboBoxLT.BeginUpdate( );
			comboBoxLT.Items.Clear( );

			vdLineTypes gls = _document.LineTypes;

			// Adding ByLayer and ByBlock before the loop fixes them at indexes 0 and 1; the
			// Contains check in the loop then skips them.
			comboBoxLT.Items.Add( _document.LineTypes.ByLayer );
			comboBoxLT.Items.Add( _document.LineTypes.ByBlock );

			foreach ( vdLineType ls in gls )
				if ( !comboBoxLT.Items.Contains( ls ) )
					comboBoxLT.Items.Add( ls );
			vdLineType lty;

			if ( fig == null )
			{
				lty = _document.ActiveLineType;
				// Without a figure, the document's active layer supplies the ByLayer line type
				// used to draw item 0.
				_ltByLayer = _document.ActiveLayer.LineType;
			}
			else
			{
				lty = fig.LineType;
				_ltByLayer = fig.Layer.LineType;
			}
			_holdEvent = true;
			comboBoxLT.SelectedItem = lty;
			_holdEvent = false;

			comboBoxLT.EndUpdate( );
		}
		/// <summary>
		/// Selects the figure's line type, or the document's active one, in the current list
		/// without clearing or refilling it, and refreshes _ltByLayer.
		/// </summary>
		private void ChangeLT( vdFigure fig )
		{
			if ( _document == null || _document.ActiveLayer == null )
				return;
			comboBoxLT.BeginUpdate( );
			vdLineTypes gls = _document.LineTypes;
			vdLineType lty;
			if ( fig == null )
			{
				lty = _document.ActiveLineType;
				_ltByLayer = _document.ActiveLayer.LineType;
			}
			else
			{
				lty = fig.LineType;
				_ltByLayer = fig.Layer.LineType;
			}
			_holdEvent = true;
			comboBoxLT.SelectedItem = lty;
			_holdEvent = false;
			comboBoxLT.EndUpdate( );
		}
		private void UpdateColor( vdFigure fig )
		{
			if ( _document == null || _document.ActiveLayer == null )
				return;
			comboBoxColor.BeginUpdate( );
			_holdEvent = true;
			vdColor col;
			if ( fig == null )
			{
				col = _document.ActivePenColor;
				// Item 0 takes the layer's colour index as text, so the ByLayer entry is drawn
				// with the layer's actual colour swatch.
				comboBoxColor.Items[ 0 ] = _document.ActiveLayer.PenColor.ColorIndex.ToString( );
			}
			else
			{
				col = fig.PenColor;
				comboBoxColor.Items[ 0 ] = fig.Layer.PenColor.ColorIndex.ToString( );
			}
			// ByBlock is checked before ByLayer, so a colour flagged as both is shown as ByBlock.
			if ( col.ByBlock )
				comboBoxColor.SelectedIndex = 1;
			else if ( col.ByLayer )
				comboBoxColor.SelectedIndex = 0;
			else
			{
				String name = col.ColorIndex.ToString( );
				// The search starts at 2 so the ByLayer and ByBlock slots, which also hold index
				// strings, are never matched. For example, colour index 3 matches the item "3" at
				// position 5.
				for ( int i = 2; i < comboBoxColor.Items.Count; i++ )
				{
					if ( comboBoxColor.Items[ i ].Equals( name ) )
					{
						comboBoxColor.SelectedIndex = i;
						comboBoxColor.EndUpdate( );
						_holdEvent = false;
						return;
					}
				}
				// An index not in the list is appended and selected, so the list grows with each
				// new index seen, and later searches find the appended item.
				comboBoxColor.Items.Add( name );
				comboBoxColor.SelectedItem = name;
			}
			_holdEvent = false;
			comboBoxColor.EndUpdate( );
		}

		private void ChangeLW( vdFigure fig )
		{
			if ( _document == null || _document.ActiveLayer == null )
				return;
			comboBoxLW.BeginUpdate( );
			String name;
			if ( fig == null )
			{
				// Line weights are shown as enum names, so both the figure's weight and the
				// layer's weight are turned into names that match the combo items.
				name = Enum.GetName( typeof( VdConstLineWeight ), _document.ActiveLineWeight );
				_lwByLayer = Enum.GetName( typeof( VdConstLineWeight ), _document.ActiveLayer.LineWeight );
			}
			else
			{
				name = Enum.GetName( typeof( VdConstLineWeight ), fig.LineWeight );
				_lwByLayer = Enum.GetName( typeof( VdConstLineWeight ), fig.Layer.LineWeight );
			}
			_holdEvent = true;
			this.comboBoxLW.SelectedItem = name;
			_holdEvent = false;
			comboBoxLW.EndUpdate( );
		}
		private void comboBoxColor_DrawItem( object sender, DrawItemEventArgs e )
		{
			if ( e.Index < 0 )
				return;
			if ( _document.Layers.Count == 0 )
			{
				comboBoxColor.Enabled = false;
				return;
			}
			Brush brushPen_ = Brushes.Black;
			Pen penLine = new Pen( brushPen_ );
			int width = e.Bounds.Left + 15;
			
			// Only the exact combination edit|focus|selected fills the whole item with the
			// highlight colour and outlines the swatch in white. Any other state paints a white
			// strip Bounds.Left+15 wide behind the swatch and the background colour after it.
			if ( e.State == ( DrawItemState.ComboBoxEdit | DrawItemState.Focus | DrawItemState.Selected ) )
			{
				penLine = Pens.White;
				e.Graphics.FillRectangle( new SolidBrush( e.BackColor ),
					new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height ) );
			}
			else
			{
				e.Graphics.FillRectangle( Brushes.White,
						new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y, width, e.Bounds.Height ) );
				e.Graphics.FillRectangle( new SolidBrush( e.BackColor ),
					new Rectangle( e.Bounds.Location.X + width, e.Bounds.Location.Y, e.Bounds.Width - width, e.Bounds.Height ) );

			}
			vdPalette pal = new vdPalette( );
			String key = comboBoxColor.Items[ e.Index ].ToString( );
			Rectangle rec1;
			rec1 = new Rectangle( e.Bounds.Left + 2, e.Bounds.Top + 2, 10, 10 );
			// The colour-picker entry has no palette index, so it is drawn as three red/green/blue
			// stripes with its text and returns before int.Parse would fail on it.
			if ( ( string ) comboBoxColor.Items[ e.Index ] == TC._K("SEL_COLOR1") )
			{
                Rectangle rec2 = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 11, 4);
                Rectangle rec3 = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 6, 11, 4);
                Rectangle rec4 = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 10, 11, 4);
				e.Graphics.FillRectangle( Brushes.Red, rec2 );
				e.Graphics.FillRectangle( Brushes.Green, rec3 );
				e.Graphics.FillRectangle( Brushes.Blue, rec4 );
				rec1 = new Rectangle( e.Bounds.Left + 13, e.Bounds.Top, e.Bounds.Width - 14, e.Bounds.Height );
				e.Graphics.DrawString( TC._K("SEL_COLOR1"), e.Font, brushPen_, rec1 );
				return;
			}
			int key1 = int.Parse( key );
			Color fgcolor = new Color( );
			// Index 6 is drawn with the palette's Forground colour rather than palette entry 6.
			if ( key1 == 6 )
				fgcolor = pal.Forground;
			else
				fgcolor = pal[ key1 ].AsSystemColor( );
			Brush bgbrush = new SolidBrush( fgcolor );
			e.Graphics.FillRectangle( bgbrush , rec1 );
			e.Graphics.DrawRectangle( penLine , rec1 );
			rec1 = new Rectangle( e.Bounds.Left + 13, e.Bounds.Top, e.Bounds.Width - 14, e.Bounds.Height );
			// Labels depend on the item's position, not its text: 0 and 1 are the ByLayer/ByBlock
			// slots, 2–8 use fixed resource keys, and appended indexes show the COLOR key plus the
			// index plus one.
			if ( e.Index == 0 )
				key = "ByLayer";
			else if ( e.Index == 1 )
				key = "ByBlock";
			else if ( e.Index == 2 )
				key = TC._K("RED");
			else if ( e.Index == 3 )
				key = TC._K("YELLOW");
			else if ( e.Index == 4 )
				key = TC._K("GREEN");
			else if ( e.Index == 5 )
				key = TC._K("SKYBLUE");
			else if ( e.Index == 6 )
				key = TC._K("BLUE");
			else if ( e.Index == 7 )
				key = TC._K("SCARLET");
			else if ( e.Index == 8 )
				key = TC._K("WHITE");
			else
				key = TC._K("COLOR") + " " + ( key1 + 1 ).ToString( );
			e.Graphics.DrawString( key, TC.Font, new SolidBrush( e.ForeColor ), rec1 );
		}
		private void comboBoxLT_DrawItem( object sender, DrawItemEventArgs e )
		{
			if ( e.Index < 0 )
				return;
			if ( _document.Layers.Count == 0 )
			{
				comboBoxLT.Enabled = false;
				return;
			}
			Brush back = new SolidBrush( e.BackColor );
			int width = e.Bounds.Width / 3 + 10;
			if ( e.State == ( DrawItemState.ComboBoxEdit | DrawItemState.Focus | DrawItemState.Selected ) )
				e.Graphics.FillRectangle( back,
				  new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height ) );
			else
			{
				e.Graphics.FillRectangle( Brushes.White,
						new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y, width, e.Bounds.Height ) );
				e.Graphics.FillRectangle( back,
				  new Rectangle( e.Bounds.Width / 2 - 3,
					 e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height ) );
			}

			vdGdiPenStyle ps = new vdGdiPenStyle( );
			ps.color = Color.Black;
			vdLineType lt = comboBoxLT.Items[ e.Index ] as vdLineType;
			String key = lt.Name;
			// The ByLayer entry shows its own name, but its sample line is drawn with the layer's
			// line type from _ltByLayer.
			if ( e.Index == 0 )
				lt = _ltByLayer;
			if ( lt != null )
				ps.LineType = lt.GetgrLineType( );
			else return;
			double len = lt.Segments.OverAllLength;
			vdRender vdr = new GDIPlusRender( null );
			vdr.graphics = e.Graphics;
			vdr.UpperLeft = e.Bounds.Location;
			vdr.Width = e.Bounds.Width;
			vdr.Height = e.Bounds.Height;
			vdr.ViewCenter = new gPoint( vdr.Width / 2d, vdr.Height / 2d );
			// The view size sets the zoom, so pattern length decides how many repeats fit in the
			// preview line.
			vdr.ViewSize = CalculateViewSize( lt, len );
			vdr.Init( );
			vdr.StartDraw( false );
			ps.LineTypeScale = .3;
			vdr.PushPenstyle( ps );
			// The sample spans the first third of the clip bounds at mid-height, and the name is
			// drawn starting at half the item width.
			vdr.DrawLine( null, new gPoint( vdr.ClipBounds.Xmin, vdr.Height / 2f ),
					new gPoint( vdr.ClipBounds.Xmin + ( vdr.ClipBounds.Xmax - vdr.ClipBounds.Xmin ) / 3, vdr.Height / 2f ) );
			vdr.EndDraw( );
			vdr.Refresh( );
			vdr.graphics = null;
			Rectangle rec1 = new Rectangle( e.Bounds.Width / 2, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height );
			e.Graphics.DrawString( key, TC.Font, new SolidBrush( e.ForeColor ), rec1 );
		}
		/// <summary>
		/// Scales a third of the pattern's overall length by a per-name factor; the name is
		/// upper-cased, so matching ignores case. With length 6, len is 2: "DASHED2" gives 4,
		/// "DASHEDX2" gives 1, "DOTX2" gives 2 / 0.4 = 5, and unlisted names give 2.
		/// </summary>
		private double CalculateViewSize( vdLineType lin, double length )
		{
			double len = length / 3;
			switch ( lin.Name.ToUpper( ) )
			{
				case ( "BORDER2" ):
					return len * 2.0;
				case ( "BORDERX2" ):
					return len / 2;
				case ( "CENTER2" ):
					return len * 2;
				case ( "CENTERX2" ):
					return len / 2;
				case ( "DASHDOT2" ):
					return len * 2;
				case ( "DASHDOTX2" ):
					return len / 2;
				case ( "DASHED2" ):
					return len * 2;
				case ( "DASHEDX2" ):
					return len / 2;
				case ( "DIVIDE2" ):
					return len * 2;
				case ( "DIVIDEX2" ):
					return len / 2;
				case ( "DOT" ):
					return len * 5;
				case ( "DOT2" ):
					return len * 10;
				case ( "DOTX2" ):
					return len / .40;
				case ( "HIDDEN2" ):
					return len * 2;
				case ( "HIDDENX2" ):
					return len / 2;
				case ( "PHANTOM2" ):
					return len * 2;
				case ( "PHANTOMX2" ):
					return len / 2;
				default: return len;
			}
		}
		private void comboBoxLW_DrawItem( object sender, DrawItemEventArgs e )
		{
			if ( e.Index == -1 )
				return;
			if ( _document.Layers.Count == 0 )
			{
				comboBoxLW.Enabled = false;
				return;
			}
			vdGdiPenStyle ps = new vdGdiPenStyle( );
			ps.color = Color.Black;
			int width = e.Bounds.Width - 80;
			if ( e.State == ( DrawItemState.ComboBoxEdit | DrawItemState.Focus | DrawItemState.Selected ) )
			{
				e.Graphics.FillRectangle( new SolidBrush( e.BackColor ),
					new Rectangle( e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height ) );
			}
			else
			{
				e.Graphics.FillRectangle( Brushes.White, new Rectangle( e.Bounds.Location.X,
					e.Bounds.Location.Y, width, e.Bounds.Height ) );
				e.Graphics.FillRectangle( new SolidBrush( e.BackColor ),
					new Rectangle( e.Bounds.X + width, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height ) );
			}
			vdRender vdr = new GDIPlusRender( null );
			vdr.graphics = e.Graphics;
			vdr.UpperLeft = e.Bounds.Location;
			vdr.Width = e.Bounds.Width;
			vdr.Height = e.Bounds.Height;
			vdr.ViewCenter = new gPoint( e.Bounds.Width / 2f, e.Bounds.Height / 2f );
			vdr.ViewSize = e.Bounds.Height;
			vdr.Init( );
			vdr.StartDraw( false );
			ps.LineType = new LineType( );
			// Drops the first three characters of the item name, so "LW_25" becomes "25" and
			// "LW_BYBLOCK" becomes "BYBLOCK".
			String key = comboBoxLW.Items[ e.Index ].ToString( ).Remove( 0, 3 );
			double lineWeight = 0;
			try
			{
				// Item 0 (ByLayer) parses the stored layer weight instead of its own text. Any
				// text that is not a number falls to the catch block and becomes -1.
				if ( e.Index == 0 )
					lineWeight = double.Parse( _lwByLayer, MiviTro.Serialize.Activator.GetNumberFormat( ) );
				else
					lineWeight = double.Parse( key, MiviTro.Serialize.Activator.GetNumberFormat( ) );
			}
			catch
			{
				lineWeight = -1.0;
			}
			// The stroke is drawn at twice the weight, or 1.5 times above 100, so thick weights
			// stay inside the item. For example, 25 draws 50 and 200 draws 300.
			if ( lineWeight > 100 )
				ps.SetLwWidth( 1.5 * lineWeight, null );
			else
				ps.SetLwWidth( 2.0 * lineWeight, null );
			vdr.PushPenstyle( ps );
			vdr.DrawLine( null, new gPoint( 5, vdr.Height / 2d + 1 ), new gPoint( vdr.Width - 90, vdr.Height / 2d + 1 ) );
			vdr.PopPenstyle( );
			vdr.EndDraw( );
			vdr.Refresh( );
			String text = "";
			// Weights are held in hundredths of a millimetre: 25 shows "0.25 mm". A failed parse
			// (-1) shows the stripped name instead.
			lineWeight = lineWeight / 100;
			if ( lineWeight >= 0 )
				text = lineWeight.ToString("0.00") + " mm";
			else
				text = key;
			Rectangle rec1 = new Rectangle( e.Bounds.Width - 80, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height );
			e.Graphics.DrawString( text, TC.Font, new SolidBrush( e.ForeColor ), rec1 );
		}
		public void SelectDocument( Object Document )
		{
			vdDocument doc = Document as vdDocument;
			// Unhooks the previous document before switching, so messages from it no longer reach
			// this control.
			if ( _document != null )
				_document.OnBeforeModifyObject -= new vdDocument.BeforeModifyObjectEventHandler( _document_OnBeforeModifyObject );
			_document = doc;
			if ( _document != null )
				_document.OnBeforeModifyObject += new vdDocument.BeforeModifyObjectEventHandler( _document_OnBeforeModifyObject );
			comboBoxColor.Enabled = true;
			comboBoxLW.Enabled = true;
			comboBoxLT.Enabled = true;
			// Fills the boxes from the new document's active settings; with a null document the
			// helpers return early.
			Update( null );
		}
		private void _document_OnBeforeModifyObject( object sender, string propertyname, object newvalue, ref bool cancel )
		{
			// Each property name is a message for this control: newvalue carries a bool for
			// FreezeObjectInfo and a vdSelection for ChangeObjectInfo, and it is cast directly.
			if ( propertyname.Equals( "UpdateObjectInfo" ) )
				Update( null );
			if ( propertyname.Equals( "FreezeObjectInfo" ) )
				Freeze( ( bool ) newvalue );
			if ( propertyname.Equals( "ChangeObjectInfo" ) )
				Change( ( vdSelection ) newvalue );
		}
		public void Freeze( bool freeze )
		{
			if ( freeze )
			{
				// _holdEvent is not set here; the handlers ignore these changes only because they
				// return on a negative index.
				comboBoxLW.SelectedIndex = -1;
				comboBoxLT.SelectedIndex = -1;
				comboBoxColor.SelectedIndex = -1;
				comboBoxLT.Enabled = false;
				comboBoxLW.Enabled = false;
				comboBoxColor.Enabled = false;
			}
			else
			{
				comboBoxLT.Enabled = true;
				comboBoxLW.Enabled = true;
				comboBoxColor.Enabled = true;
			}
		}
		private void comboBoxLT_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( _holdEvent )
				return;
			if ( comboBoxLT.SelectedIndex < 0 )
				return;
			// Opening and closing an undo group around the loop makes the change to all figures a
			// single undo step.
			_document.UndoHistory.StoreUndoGroup( true );
			// An empty selection sets the document's default line type for new figures instead of
			// changing figures.
			if ( _selection.Count == 0 )
				_document.ActiveLineType = ( vdLineType ) comboBoxLT.SelectedItem;
			else
			{
				vdLineType lty = ( vdLineType ) comboBoxLT.SelectedItem;
				foreach ( vdFigure fig in _selection )
				{
					fig.LineType = lty;
					fig.Invalidate( );
				}
			}
			_document.UndoHistory.StoreUndoGroup( false );
		}

		private void comboBoxLW_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( _holdEvent )
				return;
			if ( comboBoxLW.SelectedIndex < 0 )
				return;
			_document.UndoHistory.StoreUndoGroup( true );
			String selecteditem;
			if ( _selection.Count == 0 )
			{
				selecteditem = ( String ) comboBoxLW.SelectedItem;
				// The item name is parsed back to the enum, so the three pseudo-entries must also
				// be VdConstLineWeight names.
				_document.ActiveLineWeight = ( VdConstLineWeight ) Enum.Parse( typeof( VdConstLineWeight ), selecteditem );
			}
			else
			{
				selecteditem = ( String ) comboBoxLW.SelectedItem;
				foreach ( vdFigure fig in _selection )
				{
					fig.LineWeight = ( VdConstLineWeight ) Enum.Parse( typeof( VdConstLineWeight ), selecteditem );
					fig.Invalidate( );
				}
			}
			_document.UndoHistory.StoreUndoGroup( false );
		}

		private void comboBoxColor_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( _holdEvent )
				return;
			if ( comboBoxColor.SelectedIndex < 0 )
				return;
			// With no selection the colour becomes the document's active pen colour, and no undo
			// group is opened on this path.
			if ( _selection.Count == 0 )
			{
				if ( comboBoxColor.SelectedIndex == 0 )
				{
					_document.ActivePenColor.ByLayer = true;
					return;
				}
				if ( comboBoxColor.SelectedIndex == 1 )
				{
					_document.ActivePenColor.ByBlock = true;
					return;
				}

                // The picker entry raises "_SelectColor" on the document for another handler to
                // act on, and changes nothing here.
                if (comboBoxColor.SelectedItem.Equals(TC._K("SEL_COLOR1")))
				{
					_document.RaiseOnBeforeModify( "_SelectColor", null );
					return;
				}
				// The item text is a palette index. For example, "3" selects Palette[3] as the
				// active pen colour.
				short index = short.Parse( ( string ) comboBoxColor.SelectedItem );
				vdColor col = _document.Palette[ index ];
				_document.ActivePenColor = col;
				return;
			}

			if ( comboBoxColor.SelectedIndex == 0 )
			{
				_document.UndoHistory.StoreUndoGroup( true );
				foreach ( vdFigure fig in _selection )
				{
					fig.PenColor.ByLayer = true;
					fig.Invalidate( );
				}
				_document.UndoHistory.StoreUndoGroup( false );
				return;
			}
			if ( comboBoxColor.SelectedIndex == 1 )
			{
				_document.UndoHistory.StoreUndoGroup( true );
				foreach ( vdFigure fig in _selection )
				{
					fig.PenColor.ByBlock = true;
					fig.Invalidate( );
				}
				_document.UndoHistory.StoreUndoGroup( false );
				return;
			}
			if ( comboBoxColor.SelectedItem.Equals( TC._K("SEL_COLOR1") ) )
			{
				_document.RaiseOnBeforeModify( "_SelectColor", null );
                return;
			}
			else
			{
				short index = short.Parse( ( string ) comboBoxColor.SelectedItem );
				vdColor col = _document.Palette[ index ];
				_document.UndoHistory.StoreUndoGroup( true );
				foreach ( vdFigure fig in _selection )
				{
					// Only the index is copied, and ByColorIndex is set so the figure's earlier
					// ByLayer or ByBlock flag no longer applies.
					fig.PenColor.ColorIndex = col.ColorIndex;
					fig.PenColor.ByColorIndex = true;
					fig.Invalidate( );
				}
				_document.UndoHistory.StoreUndoGroup( false );
			}
		}
		private void EntityInfo_SizeChanged( object sender, EventArgs e )
		{
			// Splits the width into equal thirds with a 2-pixel gap after each box. For a width of
			// 300, the boxes are 98 wide at x = 0, 100 and 200.
			int size = this.Width / 3;
			comboBoxColor.Width = size - 2;
			comboBoxLT.Width = size - 2;
			comboBoxLW.Width = size - 2;
			comboBoxLT.Location = new Point( size, 0 );
			comboBoxLW.Location = new Point( size * 2, 0 );
		}
		#endregion
	}
}
