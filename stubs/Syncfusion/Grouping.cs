// Stands in for the Syncfusion grid and tools: the grouping grid (Syncfusion.Windows.Forms.Grid.Grouping) and its
// record table (Syncfusion.Grouping). It shows the records of its data source under a column header row, each
// kind of cell styled from the grid's Appearance and base styles; records are edited in place. No grouping levels
// are shown.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Grouping
{
    public class Element
    {
        private readonly Record _parent;
        internal Element(Record parent) { _parent = parent; }
        /// <summary>The record this element shows, or null for the column header row.</summary>
        public virtual Record ParentRecord { get { return _parent; } }
    }

    public class Record : Element
    {
        internal Record(object item) : base(null) { Item = item; }
        internal object Item { get; }
        public override Record ParentRecord { get { return this; } }
    }

    public class Table
    {
        /// <summary>The records in data source order.</summary>
        public List<Record> UnsortedRecords { get; } = new List<Record>();
        /// <summary>What each grid row shows: row 0 the column headers, then one row per record.</summary>
        public List<Element> DisplayElements { get; } = new List<Element>();

        internal void Fill(System.Collections.IList items)
        {
            UnsortedRecords.Clear();
            DisplayElements.Clear();
            DisplayElements.Add(new Element(null));
            if (items == null) return;
            foreach (object item in items) UnsortedRecords.Add(new Record(item));
            DisplayElements.AddRange(UnsortedRecords);
        }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableCellStyleInfo : GridStyleInfo { }

    public class GridTableBaseStyle : GridBaseStyle
    {
        public GridTableBaseStyle() { }
        public GridTableBaseStyle(string name) { Name = name; }
    }

    public class GridTableModel : GridModel { }

    public class GridTableControl : GridControlBase
    {
        internal GridTableControl() : base(new GridTableModel()) { }
        public Table Table { get; } = new Table();
    }

    public class GridCellMouseEventArgs : EventArgs
    {
        internal GridCellMouseEventArgs(int rowIndex, int colIndex, MouseEventArgs e) { RowIndex = rowIndex; ColIndex = colIndex; MouseEventArgs = e; }
        public int RowIndex { get; }
        public int ColIndex { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }

    public class GridTableControlCellMouseEventArgs : EventArgs
    {
        internal GridTableControlCellMouseEventArgs(GridTableControl tableControl, GridCellMouseEventArgs inner) { TableControl = tableControl; Inner = inner; }
        public GridTableControl TableControl { get; }
        public GridCellMouseEventArgs Inner { get; }
    }

    public delegate void GridTableControlCellMouseEventHandler(object sender, GridTableControlCellMouseEventArgs e);

    /// <summary>The styles of each kind of cell.</summary>
    public class GridAppearance
    {
        public GridTableCellStyleInfo ColumnHeaderCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo RowHeaderCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo RecordFieldCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo AlternateRecordFieldCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo RecordPlusMinusCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo GroupCaptionCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo GroupCaptionRowHeaderCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo GroupCaptionPlusMinusCell { get; set; } = new GridTableCellStyleInfo();
        public GridTableCellStyleInfo GroupIndentCell { get; set; } = new GridTableCellStyleInfo();
    }

    public class GridGroupOptions
    {
        public string CaptionText { get; set; }
        /// <summary>
        /// Nothing in this stub reads these options, so no caption row is shown above the records
        /// whatever ShowCaption and CaptionText say, whereas Syncfusion's grouping grid shows a
        /// caption row by default.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public bool ShowAddNewRecordBeforeDetails { get; set; }
    }

    public class GridTableDescriptor
    {
        /// <summary>
        /// Nothing in this stub reads these flags, while in Syncfusion AllowNew makes the grid
        /// offer a row for adding a record and AllowRemove lets the user delete records.
        /// </summary>
        public bool AllowNew { get; set; } = true;
        public bool AllowRemove { get; set; } = true;
    }

    public class GridTableOptions
    {
        private readonly Action _changed;
        private int _columnHeaderRowHeight = 22, _recordRowHeight = 20, _indentWidth = 18;
        private bool _showRowHeader = true;

        internal GridTableOptions(Action changed) { _changed = changed; }

        public int ColumnHeaderRowHeight { get { return _columnHeaderRowHeight; } set { _columnHeaderRowHeight = value; _changed(); } }
        public int RecordRowHeight { get { return _recordRowHeight; } set { _recordRowHeight = value; _changed(); } }
        /// <summary>Width of the row header column.</summary>
        public int IndentWidth { get { return _indentWidth; } set { _indentWidth = value; _changed(); } }
        public bool ShowRowHeader { get { return _showRowHeader; } set { _showRowHeader = value; _changed(); } }
        /// <summary>
        /// Unlike the options above, these four are only stored in this stub: setting them does not
        /// call the change callback, and nothing reads them. In Syncfusion they set the caption row
        /// height and switch header-click sorting, column dragging and tree lines on or off.
        /// </summary>
        public int CaptionRowHeight { get; set; } = 20;
        public bool AllowSortColumns { get; set; } = true;
        public bool AllowDragColumns { get; set; } = true;
        public bool ShowTreeLines { get; set; }
    }

    public class GridGroupingControl : Control, ISupportInitialize
    {
        private readonly GridTableControl _table = new GridTableControl { Dock = DockStyle.Fill };
        private readonly GridListSource _source = new GridListSource();

        public GridGroupingControl()
        {
            TableOptions = new GridTableOptions(ApplyOptions);
            Controls.Add(_table);
            _table.Model.QueryCellInfo = QueryCell;
            _table.Model.SaveCellInfo = SaveCell;
            _source.Changed += Rebind;
            _table.MouseDown += TableMouseDown;
            ApplyOptions();
        }

        /// <summary>Raised when a mouse button goes down over a row of the table, the header row included.</summary>
        public event GridTableControlCellMouseEventHandler TableControlCellMouseDown;

        public GridBaseStylesMap BaseStyles { get { return _table.Model.BaseStylesMap; } }
        public GridAppearance Appearance { get; } = new GridAppearance();
        public GridGroupOptions TopLevelGroupOptions { get; } = new GridGroupOptions();
        public GridGroupOptions ChildGroupOptions { get; } = new GridGroupOptions();
        public GridTableDescriptor TableDescriptor { get; } = new GridTableDescriptor();
        public GridTableOptions TableOptions { get; }
        public GridTableModel TableModel { get { return (GridTableModel)_table.Model; } }
        public object DataSource { get { return _source.DataSource; } set { _source.Bind(value); } }

        public void BeginInit() { _table.BeginUpdate(); }
        public void EndInit() { _table.EndUpdate(); }

        private void ApplyOptions()
        {
            _table.Model.RowHeights[0] = TableOptions.ColumnHeaderRowHeight;
            _table.Model.RowHeights.Default = TableOptions.RecordRowHeight;
            _table.Model.ColWidths[0] = TableOptions.ShowRowHeader ? TableOptions.IndentWidth : 0;
        }

        private void TableMouseDown(object sender, MouseEventArgs e)
        {
            _table.HitTest(e.Location, out int row, out int col);
            if (row >= 0 && row < _table.Table.DisplayElements.Count)
                TableControlCellMouseDown?.Invoke(this, new GridTableControlCellMouseEventArgs(_table, new GridCellMouseEventArgs(row, col, e)));
        }

        private void Rebind()
        {
            _table.Table.Fill(_source.List);
            _table.Model.ColCount = _source.Properties.Count;
            _table.Model.RowCount = _source.Count;
        }

        private GridStyleInfo QueryCell(int row, int col)
        {
            var s = new GridStyleInfo();
            PropertyDescriptorCollection props = _source.Properties;
            if (row < 0 || col < 0 || row > _source.Count || col > props.Count) return s;
            if (col == 0) { s.Apply(Appearance.RowHeaderCell); return s; }
            if (row == 0)
            {
                s.Apply(Appearance.ColumnHeaderCell);
                s.CellValue = props[col - 1].DisplayName;
                return s;
            }
            s.Apply(Appearance.RecordFieldCell);
            if (row % 2 == 0) s.Apply(Appearance.AlternateRecordFieldCell);
            if (props[col - 1].IsReadOnly) s.ReadOnly = true;
            s.CellValueType = props[col - 1].PropertyType;
            if (!s.Has("CellType") && s.CellValueType == typeof(bool)) s.CellType = "CheckBox";
            s.CellValue = props[col - 1].GetValue(_source.List[row - 1]);
            return s;
        }

        private void SaveCell(int row, int col, GridStyleInfo style)
        {
            PropertyDescriptorCollection props = _source.Properties;
            if (row >= 1 && row <= _source.Count && col >= 1 && col <= props.Count)
                _source.Set(row - 1, props[col - 1].Name, style.CellValue);
        }
    }
}
