using System;
using System.Collections.Generic;
using System.Drawing;
using ClosedXML.Excel;

namespace NORBEVIA.UIProcess.Base.Excel
{
	/// <summary>
	/// Writes an Excel workbook (xlsx, through ClosedXML). Rows and columns of cells are 1-based
	/// (row 1, column 1 is A1); SetSingleColumnWidth takes a 0-based column index. Named styles
	/// are kept here and applied to ranges: font (bold, size), a thin border, back colour and the
	/// alignment codes (vertical 0 top, 1 center, 2 bottom; horizontal 0 general, 1 left,
	/// 2 center, 3 right).
	/// </summary>
	public class IOExcel
	{
		private class CellStyle
		{
			public bool Bold;
			public double FontSize = 11;
			public int Border;
			public Color BackColor = Color.Empty;
			public int VAlignment;
			public int HAlignment;
		}

		private XLWorkbook _workbook;
		private IXLWorksheet _sheet;
		private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();
		private readonly Dictionary<int, Color> _palette = new Dictionary<int, Color>();
		private CellStyle _activeStyle;
		private bool _saved;
		private bool _closedUnsaved;
		private bool _throwNotSavedOnDestroy = true;

		/// <summary>New workbook with one sheet per name; the first becomes the active sheet.</summary>
		public void CreateWorkBook(string[] sheetNames)
		{
			_workbook = new XLWorkbook();
			foreach (string name in sheetNames)
				_workbook.Worksheets.Add(name);
			_sheet = _workbook.Worksheet(1);
			_saved = false;
		}

		public void SetWorkSheet(string sheetName)
		{
			_sheet = _workbook.Worksheet(sheetName);
		}

		public void SetVaule(object value, int row, int col)
		{
			_sheet.Cell(row, col).Value = value;
		}

		public void SetFormula(string formula, int row, int col)
		{
			_sheet.Cell(row, col).FormulaA1 = formula.TrimStart('=');
		}

		public void Merge(int row1, int col1, int row2, int col2)
		{
			_sheet.Range(row1, col1, row2, col2).Merge();
		}

		public void SetNumberFormat(string format, int row, int col)
		{
			_sheet.Cell(row, col).Style.NumberFormat.Format = format;
		}

		public void SetNumberFormat(string format, int row1, int col1, int row2, int col2)
		{
			_sheet.Range(row1, col1, row2, col2).Style.NumberFormat.Format = format;
		}

		#region Styles
		public void AddStyle(string styleName)
		{
			if (!_styles.ContainsKey(styleName))
				_styles.Add(styleName, new CellStyle());
		}

		/// <summary>CellBackColor, CellVAlignment and CellHAlignment then set this style.</summary>
		public void SetActiveStyle(string styleName)
		{
			_activeStyle = _styles[styleName];
		}

		/// <summary>Font weight and size of a style, and its border (0 none, 1 thin).</summary>
		public void SetStyle(string styleName, bool bold, int fontSize, int border)
		{
			CellStyle style = _styles[styleName];
			style.Bold = bold;
			style.FontSize = fontSize;
			style.Border = border;
		}

		public Color CellBackColor
		{
			get { return _activeStyle.BackColor; }
			set { _activeStyle.BackColor = value; }
		}

		public int CellVAlignment
		{
			get { return _activeStyle.VAlignment; }
			set { _activeStyle.VAlignment = value; }
		}

		public int CellHAlignment
		{
			get { return _activeStyle.HAlignment; }
			set { _activeStyle.HAlignment = value; }
		}

		/// <summary>Sets colour number index of the workbook palette.</summary>
		public void SetPaletteColor(int index, Color color)
		{
			_palette[index] = color;
		}

		/// <summary>Applies a named style to the cells from cell1 to cell2 (A1 references).</summary>
		public void SetCellStyle(string styleName, string cell1, string cell2)
		{
			ApplyStyle(_styles[styleName], _sheet.Range(cell1 + ":" + cell2));
		}

		/// <summary>Applies a named style to the used range of the active sheet.</summary>
		public void SetUsedRangeCellStyleName(string styleName)
		{
			IXLRange used = _sheet.RangeUsed();
			if (used != null)
				ApplyStyle(_styles[styleName], used);
		}

		private static void ApplyStyle(CellStyle style, IXLRange range)
		{
			range.Style.Font.Bold = style.Bold;
			range.Style.Font.FontSize = style.FontSize;
			if (style.Border > 0)
			{
				range.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
				range.Style.Border.InsideBorder = XLBorderStyleValues.Thin;
			}
			if (!style.BackColor.IsEmpty)
				range.Style.Fill.BackgroundColor = XLColor.FromColor(style.BackColor);

			switch (style.VAlignment)
			{
				case 0: range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top; break;
				case 1: range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center; break;
				case 2: range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Bottom; break;
			}
			switch (style.HAlignment)
			{
				case 0: range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.General; break;
				case 1: range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left; break;
				case 2: range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center; break;
				case 3: range.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right; break;
			}
		}
		#endregion

		#region Rows and columns
		/// <summary>Height of the rows from cell1 to cell2; an empty cell2 means cell1's row only.</summary>
		public void SetCellRowHeight(string cell1, string cell2, double height)
		{
			IXLRange range = string.IsNullOrEmpty(cell2) ? _sheet.Range(cell1 + ":" + cell1) : _sheet.Range(cell1 + ":" + cell2);
			int first = range.RangeAddress.FirstAddress.RowNumber;
			int last = range.RangeAddress.LastAddress.RowNumber;
			for (int row = first; row <= last; row++)
				_sheet.Row(row).Height = height;
		}

		/// <summary>Number of rows of the used range of the active sheet.</summary>
		public int UsedRangeRowsCnt()
		{
			IXLRange used = _sheet.RangeUsed();
			return used == null ? 0 : used.RowCount();
		}

		/// <summary>Width of every column of the active sheet.</summary>
		public void SetColWidth(double width)
		{
			_sheet.ColumnWidth = width;
			IXLRange used = _sheet.RangeUsed();
			if (used == null)
				return;
			int last = used.RangeAddress.LastAddress.ColumnNumber;
			for (int col = 1; col <= last; col++)
				_sheet.Column(col).Width = width;
		}

		/// <summary>Width of one column, by 0-based index.</summary>
		public void SetSingleColumnWidth(int colIndex, double width)
		{
			_sheet.Column(colIndex + 1).Width = width;
		}

		/// <summary>Wraps the text of column col from row down to the end of the used range.</summary>
		public void RangeWrapText(int row, int col, bool wrap)
		{
			int last = Math.Max(row, UsedRangeLastRow());
			_sheet.Range(row, col, last, col).Style.Alignment.WrapText = wrap;
		}

		public void UsedRangeAutofitColumns()
		{
			_sheet.ColumnsUsed().AdjustToContents();
		}

		private int UsedRangeLastRow()
		{
			IXLRange used = _sheet.RangeUsed();
			return used == null ? 0 : used.RangeAddress.LastAddress.RowNumber;
		}
		#endregion

		#region File
		/// <summary>Saves the workbook; false when it could not be written.</summary>
		public bool SaveAs(string fileName)
		{
			try
			{
				_workbook.SaveAs(fileName);
				_saved = true;
			}
			catch (Exception)
			{
				_saved = false;
			}
			return _saved;
		}

		public void Close()
		{
			if (_workbook == null)
				return;
			_closedUnsaved = !_saved;
			_workbook.Dispose();
			_workbook = null;
			_sheet = null;
		}

		/// <summary>Whether disposing the engine after closing an unsaved workbook throws.</summary>
		public void engineThrowNotSavedOnDestroy(bool throwNotSaved)
		{
			_throwNotSavedOnDestroy = throwNotSaved;
		}

		public void engineDispose()
		{
			Close();
			if (_throwNotSavedOnDestroy && _closedUnsaved)
				throw new InvalidOperationException("The workbook was closed without being saved.");
		}
		#endregion
	}
}
