/*
 * Holds the back color and a fixed set of Syncfusion grouping-grid styles, built with defaults in
 * the constructor, for other code to read or replace. Named base styles link to each other by name
 * through StyleInfo.BaseStyle. "Column Header" and "Row Header" point at "Header", which is the
 * name of the style in _static. "cstyleReadOnly" and "cstyleDisable" point at "Standard". Because
 * of these links, renaming a style breaks the inheritance of every style that names it. Only the
 * back color has an XmlSerializer-friendly "R,G,B" string form. The style properties carry no
 * XmlIgnore and are exposed directly with setters.
 */
using System;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace NORBEVIA.UIProcess.Base
{
	[Serializable]
	public class GroupGridProperty
	{
		private Color _backColor;
		private GridTableBaseStyle _static;
		private GridTableBaseStyle _columnHeader;
		private GridTableBaseStyle _rowHeader;
		private GridTableBaseStyle _cstyleReadOnly;
		private GridTableBaseStyle _standard;
		private GridTableBaseStyle _cstyleDisable;
		private GridTableCellStyleInfo _columnHeaderCell;
		private GridTableCellStyleInfo _groupCaptionCell;

		public GroupGridProperty()
		{
			// Default grid back color, stored as an opaque color.
			_backColor = Color.FromArgb(220, 220, 230);
			// The "Header" style that the column and row header styles inherit from. Header cells
			// are flat, centered, non-enterable Static cells on a horizontal white-to-gray
			// gradient.
			_static = new GridTableBaseStyle();
			_static.Name = "Header";
			_static.StyleInfo.AllowEnter = false;
			_static.StyleInfo.BaseStyle = "";
			_static.StyleInfo.CellAppearance = GridCellAppearance.Flat;
			_static.StyleInfo.CellType = "Static";
			_static.StyleInfo.Font.Bold = false;
			_static.StyleInfo.Font.Facename = "Arial";
			_static.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_static.StyleInfo.Interior = new BrushInfo(GradientStyle.Horizontal, Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200));
			_static.StyleInfo.TextColor = Color.WhiteSmoke;
			_static.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
			
			// Inherits from "Header" and sets only alignment and font face, so changes to the
			// "Header" style show through here.
			_columnHeader = new GridTableBaseStyle();
			_columnHeader.Name = "Column Header";
			_columnHeader.StyleInfo.BaseStyle = "Header";
			_columnHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_columnHeader.StyleInfo.Font.Facename = "Arial";
			
			// Overrides the "Header" text color and adds solid gray left and top borders.
			_rowHeader = new GridTableBaseStyle();
			_rowHeader.Name = "Row Header";
			_rowHeader.StyleInfo.BaseStyle = "Header";
			_rowHeader.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(180, 180, 180));
			_rowHeader.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(180, 180, 180));
			_rowHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_rowHeader.StyleInfo.Interior = new BrushInfo(GradientStyle.Horizontal, Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200));
			_rowHeader.StyleInfo.TextColor = Color.Gainsboro;
			_rowHeader.StyleInfo.Font.Facename = "Arial";

			// Inherits from "Standard" and overrides only the interior, text color, alignment and
			// font face. It keeps the thin bottom and right borders that "Standard" sets.
			_cstyleReadOnly = new GridTableBaseStyle();
			_cstyleReadOnly.Name = "cstyleReadOnly";
			_cstyleReadOnly.StyleInfo.BaseStyle = "Standard";
			_cstyleReadOnly.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_cstyleReadOnly.StyleInfo.Interior = new BrushInfo(Color.FromArgb(210, 210, 210));
			_cstyleReadOnly.StyleInfo.TextColor = Color.FromArgb(20, 20, 20);
			_cstyleReadOnly.StyleInfo.Font.Facename = "Arial";
			
			// "Standard" is the base for the read-only and disabled styles. Its left and top
			// borders are None and its right and bottom borders are thin dark lines, so adjacent
			// cells share one line between them.
			_standard = new GridTableBaseStyle();
			_standard.Name = "Standard";
			_standard.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(40, 40, 40), GridBorderWeight.Thin);
			_standard.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.None);
			_standard.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(40, 40, 40), GridBorderWeight.Thin);
			_standard.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.None);
			_standard.StyleInfo.Font.Facename = "Arial";
			_standard.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_standard.StyleInfo.Interior = new BrushInfo(Color.FromArgb(198, 223, 198));
			_standard.StyleInfo.TextColor = Color.FromArgb(20, 20, 30);
			_standard.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
			
			// All four borders are set to None here, which overrides the borders inherited from
			// "Standard".
			_cstyleDisable = new GridTableBaseStyle();
			_cstyleDisable.Name = "cstyleDisable";
			_cstyleDisable.StyleInfo.BaseStyle = "Standard";
			_cstyleDisable.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.None);
			_cstyleDisable.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.None);
			_cstyleDisable.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.None);
			_cstyleDisable.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.None);
			_cstyleDisable.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
			_cstyleDisable.StyleInfo.Interior = new BrushInfo(Color.FromArgb(110, 110, 110));
			_cstyleDisable.StyleInfo.TextColor = Color.FromArgb(60, 60, 60);
			_cstyleDisable.StyleInfo.Font.Facename = "Arial";
			
			// These two are cell style infos rather than named base styles. They set their own
			// cell type, interior and appearance, and they name no base style.
			_columnHeaderCell = new GridTableCellStyleInfo();
			_columnHeaderCell.CellType = "Static";
			_columnHeaderCell.Interior = new BrushInfo(GradientStyle.Horizontal, Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200));
			_columnHeaderCell.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(40, 40, 40), GridBorderWeight.Thin);
			_columnHeaderCell.CellAppearance = GridCellAppearance.Flat;

			_groupCaptionCell = new GridTableCellStyleInfo();
			_groupCaptionCell.CellType = "Static";
			_groupCaptionCell.Interior = new BrushInfo(GradientStyle.Horizontal, Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200));
			_groupCaptionCell.CellAppearance = GridCellAppearance.Flat;
		}
		/// <summary>
		/// XmlSerializer skips this Color property; BackColorString carries the value instead.
		/// </summary>
		[XmlIgnore]
		[Category("Interior")]
		[Description("")]
		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		[Browsable(false)]
		public string BackColorString
		{
			// Writes only R, G and B; alpha is dropped.
			get { return string.Format("{0},{1},{2}", _backColor.R,_backColor.G,_backColor.B); }
			set
			{
				// Needs at least three comma-separated values in 0 to 255. Fewer parts throw
				// IndexOutOfRangeException, and out-of-range or non-numeric parts make
				// Convert.ToByte throw. The result is opaque.
				String str = value;
				String[] vals = str.Split(',');

				_backColor = Color.FromArgb(Convert.ToByte(vals[0]),Convert.ToByte(vals[1]),Convert.ToByte(vals[2]));
			}
		}
		/// <summary>
		/// Returns the live object, so edits made through this getter change the stored style in
		/// place.
		/// </summary>
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle Static
		{
			get { return _static; }
			set { _static = value; }
		}
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle ColumnHeader
		{
			get { return _columnHeader; }
			set { _columnHeader = value; }
		}
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle RowHeader
		{
			get { return _rowHeader; }
			set { _rowHeader = value; }
		}
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle CstyleReadOnly
		{
			get { return _cstyleReadOnly; }
			set { _cstyleReadOnly = value; }
		}
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle Standard
		{
			get { return _standard; }
			set { _standard = value; }
		}
		[Category("GridTableBaseStyle")]
		[Description("")]
		public GridTableBaseStyle CstyleDisable
		{
			get { return _cstyleDisable; }
			set { _cstyleDisable = value; }
		}
		/// <summary>
		/// Like the base styles, these are returned by reference and can be changed in place.
		/// </summary>
		[Category("GridTableCellStyleInfo")]
		[Description("")]
		public GridTableCellStyleInfo ColumnHeaderCell
		{
			get { return _columnHeaderCell; }
			set { _columnHeaderCell = value; }
		}
		[Category("GridTableCellStyleInfo")]
		[Description("")]
		public GridTableCellStyleInfo GroupCaptionCell
		{
			get { return _groupCaptionCell; }
			set { _groupCaptionCell = value; }
		}
	}
}
