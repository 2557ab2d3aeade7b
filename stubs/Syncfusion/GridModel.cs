// Stands in for the Syncfusion grid and tools: the grid's data (Syncfusion.Windows.Forms.Grid.GridModel): row and
// column counts, sizes, the cells' own styles and values, and the style layers laid over them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>Row heights or column widths; an index never set has the default size.</summary>
    public class GridRowColSizes
    {
        private Dictionary<int, int> _sizes = new Dictionary<int, int>();
        private readonly Action _changed;
        private int _default;

        internal GridRowColSizes(int dflt, Action changed) { _default = dflt; _changed = changed; }

        public int this[int index]
        {
            get { return _sizes.TryGetValue(index, out int v) ? v : _default; }
            set { _sizes[index] = value; _changed(); }
        }

        internal int Default { get { return _default; } set { _default = value; _changed(); } }

        /// <summary>Moves the sizes at and after <paramref name="at"/> by <paramref name="count"/> (negative: removes).</summary>
        internal void Shift(int at, int count)
        {
            var moved = new Dictionary<int, int>();
            foreach (var kv in _sizes)
            {
                if (kv.Key < at) moved[kv.Key] = kv.Value;
                else if (count > 0) moved[kv.Key + count] = kv.Value;
                else if (kv.Key >= at - count) moved[kv.Key + count] = kv.Value;
            }
            _sizes = moved;
        }
    }

    public class GridModel
    {
        private int _rowCount, _colCount;
        private readonly List<Dictionary<int, GridStyleInfo>> _cells = new List<Dictionary<int, GridStyleInfo>>();
        private GridCellModelBase _staticModel, _textModel;

        internal readonly GridBaseStylesMap BaseStylesMap = new GridBaseStylesMap();
        internal readonly GridRangeStyleCollection RangeStyles = new GridRangeStyleCollection();
        internal readonly GridStyleInfo TableStyle = new GridStyleInfo();
        /// <summary>Set by a bound grid: gives the style of a cell whose value lives in a data source.</summary>
        internal Func<int, int, GridStyleInfo> QueryCellInfo;
        /// <summary>Set by a bound grid: stores a changed cell back into the data source.</summary>
        internal Action<int, int, GridStyleInfo> SaveCellInfo;
        internal event EventHandler Changed;

        public GridModel()
        {
            ColWidths = new GridRowColSizes(65, OnChanged);
            RowHeights = new GridRowColSizes(20, OnChanged);
            BaseStylesMap.OnChanged = RangeStyles.OnChanged = TableStyle.OnChanged = OnChanged;

            var standard = new GridBaseStyle { Name = "Standard" };
            standard.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Window);
            var header = new GridBaseStyle { Name = "Header" };
            header.StyleInfo.CellType = "Header";
            header.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Control);
            header.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            header.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            var rowHeader = new GridBaseStyle { Name = "Row Header" };
            rowHeader.StyleInfo.BaseStyle = "Header";
            var colHeader = new GridBaseStyle { Name = "Column Header" };
            colHeader.StyleInfo.BaseStyle = "Header";
            BaseStylesMap.AddRange(new[] { standard, header, rowHeader, colHeader });
        }

        public int RowCount { get { return _rowCount; } set { _rowCount = Math.Max(0, value); Trim(); OnChanged(); } }
        public int ColCount { get { return _colCount; } set { _colCount = Math.Max(0, value); OnChanged(); } }
        public GridRowColSizes ColWidths { get; }
        public GridRowColSizes RowHeights { get; }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        private void Trim()
        {
            if (QueryCellInfo == null && _cells.Count > _rowCount + 1) _cells.RemoveRange(_rowCount + 1, _cells.Count - _rowCount - 1);
        }

        /// <summary>The cell's own style; what is set on it is kept (or saved to the data source of a bound grid).</summary>
        internal GridStyleInfo Cell(int row, int col)
        {
            if (QueryCellInfo != null)
            {
                GridStyleInfo s = QueryCellInfo(row, col);
                s.OnChanged = () => { SaveCellInfo?.Invoke(row, col, s); OnChanged(); };
                return s;
            }
            if (row < 0 || col < 0) return new GridStyleInfo();
            while (_cells.Count <= row) _cells.Add(new Dictionary<int, GridStyleInfo>());
            if (!_cells[row].TryGetValue(col, out GridStyleInfo style))
            {
                _cells[row][col] = style = new GridStyleInfo();
                style.OnChanged = OnChanged;
            }
            return style;
        }

        private GridStyleInfo StoredCell(int row, int col)
        {
            if (QueryCellInfo != null) return QueryCellInfo(row, col);
            return row >= 0 && row < _cells.Count && _cells[row].TryGetValue(col, out GridStyleInfo s) ? s : null;
        }

        /// <summary>Inserts <paramref name="count"/> empty rows before row <paramref name="rowIndex"/>.</summary>
        internal void InsertRows(int rowIndex, int count)
        {
            while (_cells.Count < rowIndex) _cells.Add(new Dictionary<int, GridStyleInfo>());
            for (int i = 0; i < count; i++) _cells.Insert(rowIndex, new Dictionary<int, GridStyleInfo>());
            RowHeights.Shift(rowIndex, count);
            RowCount = _rowCount + count;
        }

        /// <summary>Removes rows <paramref name="from"/> to <paramref name="to"/>, both included.</summary>
        internal void RemoveRows(int from, int to)
        {
            if (from < 0 || to < from || from > _rowCount) return;
            to = Math.Min(to, _rowCount);
            int n = to - from + 1;
            if (from < _cells.Count) _cells.RemoveRange(from, Math.Min(n, _cells.Count - from));
            RowHeights.Shift(from, -n);
            RowCount = _rowCount - n;
        }

        /// <summary>What the cell shows: Standard, the table style, the range styles holding the cell, the header base
        /// style for row 0 and column 0, then the cell's own style; each layer after the base style it names.</summary>
        internal GridStyleInfo GetCombinedStyle(int row, int col)
        {
            var s = new GridStyleInfo();
            ApplyBase(s, "Standard", 0);
            ApplyLayer(s, TableStyle);
            foreach (GridRangeStyle rs in RangeStyles.Items)
                if (rs.Range != null && rs.Range.Contains(row, col)) ApplyLayer(s, rs.StyleInfo);
            if (row == 0 || col == 0) ApplyBase(s, row == 0 && col == 0 ? "Header" : row == 0 ? "Column Header" : "Row Header", 0);
            GridStyleInfo cell = StoredCell(row, col);
            if (cell != null) ApplyLayer(s, cell);
            return s;
        }

        private void ApplyLayer(GridStyleInfo s, GridStyleInfo layer)
        {
            if (layer.Has("BaseStyle")) ApplyBase(s, layer.BaseStyle, 0);
            s.Apply(layer);
        }

        private void ApplyBase(GridStyleInfo s, string name, int depth)
        {
            GridBaseStyle b = string.IsNullOrEmpty(name) ? null : BaseStylesMap[name];
            if (b == null || depth > 8) return;
            if (b.StyleInfo.BaseStyle != name) ApplyBase(s, b.StyleInfo.BaseStyle, depth + 1);
            s.Apply(b.StyleInfo);
        }

        internal GridCellModelBase GetCellModel(string cellType)
        {
            switch ((cellType ?? "").ToLowerInvariant())
            {
                case "static": case "header": case "columnheader": case "rowheader": case "databoundrowheader":
                    return _staticModel ?? (_staticModel = new GridStaticCellModel(this));
                default:
                    return _textModel ?? (_textModel = new GridTextBoxCellModel(this));
            }
        }
    }
}
