/*
 * Builds a fixed set of Syncfusion grid styles in the constructor and exposes each through a
 * read/write property: six named base styles and three range styles. The base styles form a small
 * inheritance tree through their BaseStyle name strings. "Row Header" and "Column Header" build on
 * "Header", while "cstyleReadOnly" and "cstyleDisable" build on "Standard", so each derived style
 * sets only the values it changes. The range styles target the whole table, row 1 and column 1.
 * The class applies none of these styles to a grid; it only holds them for other code to read or
 * replace.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Grid에 대한 공통 속성을 선언해주는 class
	/// </summary>
	[Serializable]
	public class GridProperty
	{
		#region Private Fields
		/// <summary>
		/// Named base styles; their Name values are the keys that other styles' BaseStyle strings
		/// refer to.
		/// </summary>
		private GridBaseStyle	_header;
		private GridBaseStyle	_rowheader;
		private GridBaseStyle	_colheader;
		private GridBaseStyle	_standard;
		private GridBaseStyle	_readonly;
		private GridBaseStyle	_disable;
		/// <summary>
		/// Range styles; each pairs a StyleInfo with the cell range set in the constructor.
		/// </summary>
		private GridRangeStyle	_table;
		private GridRangeStyle	_row;
		private GridRangeStyle	_column;
		#endregion


		#region Constructor
		/// <summary>
		/// GridProperty Constructor
		/// </summary>
		public GridProperty()
		{
			#region Header
			// Root of the header styles; both the row and column header styles name it as their
			// base.
			_header = new GridBaseStyle();
			// Must stay "Header": the row and column header styles point to this exact string, so
			// renaming it breaks their inheritance.
			_header.Name                                         = "Header";
			_header.StyleInfo.AllowEnter                         = false;
			// An empty base name gives this style no named parent.
			_header.StyleInfo.BaseStyle                          = "";
			// Bottom and right edges are RaisedInset while top and left are Solid, which gives the
			// cell a raised look; all four edges use the dark gray 40,40,40.
			_header.StyleInfo.Borders.Bottom                     = new GridBorder( GridBorderStyle.RaisedInset,
														                           Color.FromArgb(40,40,40) , 
														                           GridBorderWeight.Thin );
			_header.StyleInfo.Borders.Left                       = new GridBorder( GridBorderStyle.Solid,
														                           Color.FromArgb(40,40,40),
														                           GridBorderWeight.Thin );
			_header.StyleInfo.Borders.Right                      = new GridBorder( GridBorderStyle.RaisedInset,
														                           Color.FromArgb(40,40,40),
														                           GridBorderWeight.Thin );
			_header.StyleInfo.Borders.Top                        = new GridBorder( GridBorderStyle.Solid,
														                           Color.FromArgb(40,40,40), 
														                           GridBorderWeight.Thin );
			_header.StyleInfo.CellAppearance					 = GridCellAppearance.Flat;
			_header.StyleInfo.CellType                           = "Static";
			_header.StyleInfo.Font.Bold                          = false;
			_header.StyleInfo.Font.Facename                      = "Arial";
			// Backward diagonal gradient from the light beige 236,233,216 to the darker
			// 180,176,161.
			_header.StyleInfo.Interior                           = new BrushInfo(GradientStyle.BackwardDiagonal,
														                           Color.FromArgb(236,233,216),
														                           Color.FromArgb(180,176,161));
			_header.StyleInfo.TextColor                          = SystemColors.InfoText;
			_header.StyleInfo.HorizontalAlignment                = GridHorizontalAlignment.Center;
			_header.StyleInfo.VerticalAlignment                  = GridVerticalAlignment.Middle;
			#endregion
			
			#region Rowheader
			// Inherits everything from "Header" and overrides only the values below.
			_rowheader = new GridBaseStyle();
			_rowheader.Name                                      = "Row Header";
			_rowheader.StyleInfo.BaseStyle                       = "Header";
			// Right and bottom borders switch from the inherited gray 40,40,40 to black; top and
			// left stay as inherited.
			_rowheader.StyleInfo.Borders.Right                   = new GridBorder( GridBorderStyle.RaisedInset,
																		           Color.Black, 
																		           GridBorderWeight.Thin );
			_rowheader.StyleInfo.Borders.Bottom                  = new GridBorder( GridBorderStyle.RaisedInset,
																		           Color.Black, 
																		           GridBorderWeight.Thin );
			_rowheader.StyleInfo.HorizontalAlignment             = GridHorizontalAlignment.Center;
			// Runs the gradient the other way from the header, dark 180,179,164 to light
			// 236,233,216, so row headers shade opposite to the base header.
			_rowheader.StyleInfo.Interior                        = new BrushInfo(GradientStyle.BackwardDiagonal,
																		           Color.FromArgb(180,179,164),
																		           Color.FromArgb(236,233,216));
			// Row header cells are read-only, a setting the base header does not make.
			_rowheader.StyleInfo.ReadOnly                        = true;
			_rowheader.StyleInfo.TextColor                       = Color.Black;
			#endregion
			
			#region Columnheader
			// Adds only centering on top of "Header", which already centers, so in practice it
			// matches the base header.
			_colheader = new GridBaseStyle();
			_colheader.Name                                      = "Column Header";
			_colheader.StyleInfo.BaseStyle                       = "Header";
			_colheader.StyleInfo.HorizontalAlignment             = GridHorizontalAlignment.Center;
			#endregion
                                   

			#region Standard
			// Root of the body cell styles; the read-only and disabled styles name it as their
			// base.
			_standard = new GridBaseStyle();
			// Must stay "Standard", because _readonly and _disable refer to this exact string.
			_standard.Name                                   = "Standard";
			// Top and left use GridBorderStyle.Solid with no color or weight given; right and
			// bottom are RaisedInset gray 80,80,80.
			_standard.StyleInfo.Borders.Top                  = new GridBorder(GridBorderStyle.Solid);
			_standard.StyleInfo.Borders.Left                 = new GridBorder(GridBorderStyle.Solid);
			_standard.StyleInfo.Borders.Right                = new GridBorder(GridBorderStyle.RaisedInset , Color.FromArgb(80,80,80), GridBorderWeight.Thin);
			_standard.StyleInfo.Borders.Bottom               = new GridBorder(GridBorderStyle.RaisedInset, Color.FromArgb(80,80,80), GridBorderWeight.Thin);
			_standard.StyleInfo.Font.Facename                = "Arial";
			_standard.StyleInfo.HorizontalAlignment          = GridHorizontalAlignment.Center;
			// Solid fill of 200,200,200, with no gradient.
			_standard.StyleInfo.Interior	                 = new BrushInfo(Color.FromArgb(200,200,200));
			_standard.StyleInfo.TextColor                    = Color.FromArgb(20,20,30);
			_standard.StyleInfo.VerticalAlignment            = GridVerticalAlignment.Middle;
			// Text stays on one line instead of wrapping.
			_standard.StyleInfo.WrapText                     = false;
			#endregion
                              
			#region ReadOnly
			// Inherits "Standard" and changes only the fill and text color, so borders and font
			// come from the base.
			_readonly = new GridBaseStyle();
			_readonly.Name                                       = "cstyleReadOnly";
			_readonly.StyleInfo.BaseStyle                        = "Standard";
			_readonly.StyleInfo.HorizontalAlignment              = GridHorizontalAlignment.Center;
            // Uses the system Control color, so the fill follows the Windows color scheme instead
            // of the fixed gray 200,200,200.
            _readonly.StyleInfo.Interior                         = new BrushInfo(SystemColors.Control);
			_readonly.StyleInfo.TextColor                        = Color.FromArgb(20,20,20);
			#endregion
						
			#region Disable
			// Inherits "Standard" but overrides its borders; no Interior is set, so the fill is
			// the inherited 200,200,200.
			_disable = new GridBaseStyle();
			_disable.Name                                        = "cstyleDisable";
			_disable.StyleInfo.BaseStyle                         = "Standard";
			// All four edges become Solid, which drops the raised right and bottom edges that
			// Standard draws.
			_disable.StyleInfo.Borders.Bottom                    = new GridBorder(GridBorderStyle.Solid);
			_disable.StyleInfo.Borders.Left                      = new GridBorder(GridBorderStyle.Solid);
			_disable.StyleInfo.Borders.Right                     = new GridBorder(GridBorderStyle.Solid);
			_disable.StyleInfo.Borders.Top                       = new GridBorder(GridBorderStyle.Solid);
			_disable.StyleInfo.HorizontalAlignment               = GridHorizontalAlignment.Center;
			// Text follows the system WindowText color.
			_disable.StyleInfo.TextColor                         = SystemColors.WindowText;
			#endregion
			
			#region Table
			// GridRangeInfo.Table() makes this style cover every cell in the table.
			_table = new GridRangeStyle();
			_table.Range                                     = GridRangeInfo.Table();
			// Same border pattern, fill and text color as "Standard", set here directly instead of
			// by name.
			_table.StyleInfo.Borders.Bottom                  = new GridBorder(GridBorderStyle.RaisedInset, Color.FromArgb(80,80,80), GridBorderWeight.Thin);
			_table.StyleInfo.Borders.Left                    = new GridBorder(GridBorderStyle.Solid);
			_table.StyleInfo.Borders.Right                   = new GridBorder(GridBorderStyle.RaisedInset, Color.FromArgb(80,80,80), GridBorderWeight.Thin);
			_table.StyleInfo.Borders.Top                     = new GridBorder(GridBorderStyle.Solid);
			_table.StyleInfo.Font.Bold                       = false;
			_table.StyleInfo.Font.Facename                   = "Arial";
			_table.StyleInfo.Font.Italic                     = false;
			// Together with Unit = Point below, this gives a 9-point font.
			_table.StyleInfo.Font.Size                       = 9F;
			_table.StyleInfo.Font.Strikeout                  = false;
			_table.StyleInfo.Font.Underline                  = false;
			_table.StyleInfo.Font.Unit                       = GraphicsUnit.Point;
			_table.StyleInfo.HorizontalAlignment             = GridHorizontalAlignment.Center;
			_table.StyleInfo.Interior                        = new BrushInfo(Color.FromArgb(200,200,200));
			_table.StyleInfo.TextColor                       = Color.FromArgb(20,20,30);
			_table.StyleInfo.VerticalAlignment               = GridVerticalAlignment.Middle;
			#endregion
                       
			#region Row
			_row = new GridRangeStyle();
			// Covers only the row with index 1.
			_row.Range                                       = GridRangeInfo.Row(1);
			_row.StyleInfo.AllowEnter                        = false;
			_row.StyleInfo.BaseStyle                         = "";
			// BackColor is assigned before Interior, so the gradient below is the last fill value
			// written.
			_row.StyleInfo.BackColor                         = Color.Silver;
			_row.StyleInfo.Borders.Bottom                    = new GridBorder(GridBorderStyle.RaisedInset, Color.FromArgb(40,40,40), GridBorderWeight.Thin);
			_row.StyleInfo.Borders.Left                      = new GridBorder(GridBorderStyle.Solid);
			_row.StyleInfo.Borders.Right                     = new GridBorder(GridBorderStyle.RaisedInset, 
																	          Color.FromArgb(40,40,40), 
																	          GridBorderWeight.Thin);
			_row.StyleInfo.Borders.Top                       = new GridBorder(GridBorderStyle.Solid);
			_row.StyleInfo.CellAppearance                    = GridCellAppearance.Flat;
			// A Static cell type and AllowEnter = false make this row display-only, like the
			// header style.
			_row.StyleInfo.CellType                          = "Static";
			_row.StyleInfo.Font.Bold                         = false;
			_row.StyleInfo.Font.Facename                     = "Arial";
			_row.StyleInfo.HorizontalAlignment               = GridHorizontalAlignment.Center;
			// Same light-to-dark gradient direction as the header, but ending at 180,179,164
			// instead of the header's 180,176,161.
			_row.StyleInfo.Interior                          = new BrushInfo(GradientStyle.BackwardDiagonal, 
																	          Color.FromArgb(236,233,216),
																	          Color.FromArgb(180,179,164));
			_row.StyleInfo.TextColor                         = Color.Black;
			_row.StyleInfo.VerticalAlignment                 = GridVerticalAlignment.Middle;
			#endregion

			#region Column
			_column = new GridRangeStyle();
			// Covers only the column with index 1.
			_column.Range                                    = GridRangeInfo.Col(1);
			_column.StyleInfo.AllowEnter                     = false;
			_column.StyleInfo.BaseStyle                      = "";
			// All four borders are plain Solid, unlike the row and table styles, which use raised
			// edges.
			_column.StyleInfo.Borders.Bottom                 = new GridBorder(GridBorderStyle.Solid);
			_column.StyleInfo.Borders.Left                   = new GridBorder(GridBorderStyle.Solid);
			_column.StyleInfo.Borders.Right                  = new GridBorder(GridBorderStyle.Solid);
			_column.StyleInfo.Borders.Top                    = new GridBorder(GridBorderStyle.Solid);
			_column.StyleInfo.CellAppearance                 = GridCellAppearance.Flat;
			_column.StyleInfo.CellType                       = "Static";
			_column.StyleInfo.Font.Bold                      = false;
			_column.StyleInfo.Font.Facename                  = "Arial";
			_column.StyleInfo.HorizontalAlignment            = GridHorizontalAlignment.Center;
			// Uses GradientStyle.None with the two colors White and WindowText.
			_column.StyleInfo.Interior                       = new BrushInfo(GradientStyle.None, 
																	         Color.White, 
																	         SystemColors.WindowText);
			// WhiteSmoke text; the foreground is set independently of the Interior colors above.
			_column.StyleInfo.TextColor                      = Color.WhiteSmoke;
			_column.StyleInfo.VerticalAlignment              = GridVerticalAlignment.Middle;
			#endregion
		}
		#endregion
	
		#region Public Properties
		#region RowHeader
		/// <summary>
		/// Setters store any value passed, including null, without checks; the Category attribute
		/// groups these properties in a property grid.
		/// </summary>
		[Description("")] 
		[Category("GridBaseStyle")] 
		public GridBaseStyle Rowheader { get { return _rowheader; } set{_rowheader = value;} }

		#endregion

		#region Columnheader
		/// <summary>
		/// Replacing this object does not change the "Header" style it names as its base.
		/// </summary>
		[Category("GridBaseStyle")]
		[Description("")]
		public GridBaseStyle Columnheader { get { return _colheader; } set{_colheader = value;} }

		#endregion

		#region Header
		/// <summary>
		/// A replacement header must still be named "Header", or the row and column header styles
		/// lose the values they inherit.
		/// </summary>
		[Description("")] 
		[Category("GridBaseStyle")]
		public GridBaseStyle Header { get { return _header; } set{_header = value;} }

		#endregion

		#region Disable
		/// <summary>
		/// Returns the style built on "Standard" with solid borders on all sides.
		/// </summary>
		[Category("GridBaseStyle")] 
		[Description("")] 
		public GridBaseStyle Disable { get { return _disable; } set{_disable = value;} }

		#endregion

		#region ReadOnly
		/// <summary>
		/// Returns the style built on "Standard" with a Control-colored fill.
		/// </summary>
		[Description("")]
		[Category("GridBaseStyle")] 
		public GridBaseStyle ReadOnly { get { return _readonly;} set{_readonly = value;} }

		#endregion

		#region Standard
		/// <summary>
		/// A replacement must keep the name "Standard" for the read-only and disabled styles to
		/// inherit from it.
		/// </summary>
		[Description("")] 
		[Category("GridBaseStyle")] 
		public GridBaseStyle Standard { get { return _standard; } set{_standard = value;} }

		#endregion

		#region Table
		/// <summary>
		/// Whole-table range style; the range travels with the object, so a replacement brings its
		/// own range.
		/// </summary>
		[Description("")] 
		[Category("GridRangeStyle")] 
		public GridRangeStyle Table { get { return _table; } set{_table = value;} }

		#endregion

		#region Row
		/// <summary>
		/// Range style for row 1 as built by the constructor.
		/// </summary>
		[Description("")] 
		[Category("GridRangeStyle")] 
		public GridRangeStyle Row { get { return _row; } set{_row = value;} }

		#endregion

		#region Column
		/// <summary>
		/// Range style for column 1 as built by the constructor.
		/// </summary>
		[Description("")] 
		[Category("GridRangeStyle")] 
		public GridRangeStyle Column { get { return _column; } set{_column = value;} }

		#endregion
		#endregion
	}
}
