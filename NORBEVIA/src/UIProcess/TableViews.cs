/*
 * Three AbstractView subclasses, each filling the view with one docked control that shows whatever
 * SetAttachedData is given. CadTableView shows a DataTable in a read-only grid, PrintPreView
 * previews a PrintDocument, and PreExcelView reads a workbook file path into a grid. An attached
 * object of the wrong type becomes null through the as cast, which leaves the control empty. The
 * workbook file is read when the view's Load event fires and again on each LoadAgain call. Setting
 * the path alone reads nothing.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess
{
    /// <summary>A CAD-mode table (DISPLAYTYPE._CADTABLE): the attached DataTable in a grid.</summary>
    public class CadTableView : AbstractView
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };

        public CadTableView()
        {
            Controls.Add(_grid);
            Name = "CadTableView";
            Text = ViewName = "Table";
        }

        public override void SetAttachedData(object attachedData)
        {
            _grid.DataSource = attachedData as DataTable;
        }
    }

    /// <summary>Print preview (DISPLAYTYPE.PRINTPREV) of the attached PrintDocument.</summary>
    public class PrintPreView : AbstractView
    {
        private readonly PrintPreviewControl _preview = new PrintPreviewControl { Dock = DockStyle.Fill };

        public PrintPreView()
        {
            Controls.Add(_preview);
            Name = "PrintPreView";
            Text = ViewName = "Print preview";
        }

        public override void SetAttachedData(object attachedData)
        {
            _preview.Document = attachedData as PrintDocument;
        }
    }

    /// <summary>
    /// The bill-of-materials sheet (DISPLAYTYPE._PREBOM__): the first worksheet of the attached
    /// workbook file, shown in a grid. LoadAgain reads the file again.
    /// </summary>
    public class PreExcelView : AbstractView
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private string _file;

        public PreExcelView()
        {
            Controls.Add(_grid);
            Name = "PreExcelView";
            Text = ViewName = "BOM";
            // Only a path attached before the view loads is read here; a path attached later shows
            // up only after LoadAgain.
            Load += (s, e) => LoadAgain();
        }

        public override void SetAttachedData(object attachedData)
        {
            _file = attachedData as string;
        }

        public void LoadAgain()
        {
            DataTable table = new DataTable();
            // A missing file or an empty path still replaces the grid's data with an empty table,
            // so the grid is cleared rather than left as it was.
            if (!string.IsNullOrEmpty(_file) && System.IO.File.Exists(_file))
            {
                using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook(_file))
                {
                    ClosedXML.Excel.IXLWorksheet sheet = book.Worksheet(1);
                    var used = sheet.RangeUsed();
                    if (used != null)
                    {
                        // Columns are named by position ("1", "2", ...) because the sheet's first
                        // row is read as an ordinary data row, not as headers.
                        for (int c = 1; c <= used.ColumnCount(); c++) table.Columns.Add(c.ToString());
                        foreach (var row in used.Rows())
                        {
                            DataRow r = table.NewRow();
                            // Cells are read relative to the used range, so a range starting at
                            // sheet column C fills grid column 1 from column C. Each value is
                            // shown as its formatted string.
                            for (int c = 1; c <= used.ColumnCount(); c++) r[c - 1] = row.Cell(c).GetFormattedString();
                            table.Rows.Add(r);
                        }
                    }
                }
            }
            _grid.DataSource = table;
        }
    }
}
