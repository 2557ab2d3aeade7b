// Stands in for the Syncfusion grid and tools: GridControl, the grid whose cells hold their own values, and
// GridDataBoundGrid, the grid that shows and edits the rows of a data source (Syncfusion.Windows.Forms.Grid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridColWidth
    {
        public GridColWidth(int colIndex, int width) { ColIndex = colIndex; Width = width; }
        internal int ColIndex { get; }
        internal int Width { get; }
    }

    public class GridColWidthCollection
    {
        private readonly GridModel _model;
        internal GridColWidthCollection(GridModel model) { _model = model; }

        public void AddRange(GridColWidth[] widths)
        {
            foreach (GridColWidth w in widths) _model.ColWidths[w.ColIndex] = w.Width;
        }
    }

    public class GridModelRowOperations
    {
        private readonly GridModel _model;
        internal GridModelRowOperations(GridModel model) { _model = model; }

        /// <summary>Inserts <paramref name="count"/> empty rows before <paramref name="rowIndex"/>.</summary>
        public void InsertRange(int rowIndex, int count) { _model.InsertRows(rowIndex, count); }
        /// <summary>Removes rows <paramref name="from"/> to <paramref name="to"/>, both included.</summary>
        public void RemoveRange(int from, int to) { _model.RemoveRows(from, to); }
    }

    public class GridControl : GridControlBase
    {
        public GridControl() : base(new GridModel())
        {
            ColWidthEntries = new GridColWidthCollection(Model);
            Rows = new GridModelRowOperations(Model);
        }

        public int RowCount { get { return Model.RowCount; } set { Model.RowCount = value; } }
        public int ColCount { get { return Model.ColCount; } set { Model.ColCount = value; } }
        public GridColWidthCollection ColWidthEntries { get; }
        public GridRangeStyleCollection RangeStyles { get { return Model.RangeStyles; } }
        public GridModelRowOperations Rows { get; }
    }

    public class GridBoundColumn
    {
        private string _headerText;
        internal Action OnChanged;

        public string MappingName { get; set; }
        public string HeaderText { get { return _headerText; } set { _headerText = value; OnChanged?.Invoke(); } }
        public GridStyleInfo StyleInfo { get; set; } = new GridStyleInfo();
    }

    public class GridBoundColumnsCollection
    {
        internal readonly List<GridBoundColumn> Items = new List<GridBoundColumn>();
        internal Action OnChanged;

        public int Count { get { return Items.Count; } }
        public GridBoundColumn this[int index] { get { return Items[index]; } }
        public GridBoundColumn this[string mappingName] { get { return Items.Find(c => c.MappingName == mappingName); } }

        public void Add(GridBoundColumn column)
        {
            Items.Add(column);
            OnChanged?.Invoke();
        }
    }

    public class GridBinder
    {
        /// <summary>The columns shown: the grid's bound columns, or one per field of the data source when it has none.</summary>
        public GridBoundColumnsCollection InternalColumns { get; } = new GridBoundColumnsCollection();
    }

    /// <summary>A list (DataTable, DataView, IList) seen as rows of named fields.</summary>
    internal class GridListSource
    {
        private IBindingList _hooked;
        internal event Action Changed;

        public object DataSource { get; private set; }
        public IList List { get; private set; }
        public int Count { get { return List?.Count ?? 0; } }

        public PropertyDescriptorCollection Properties
        {
            get
            {
                if (List is ITypedList t) return t.GetItemProperties(null);
                return List != null && List.Count > 0 ? TypeDescriptor.GetProperties(List[0]) : PropertyDescriptorCollection.Empty;
            }
        }

        public void Bind(object dataSource)
        {
            if (_hooked != null) _hooked.ListChanged -= OnListChanged;
            DataSource = dataSource;
            List = dataSource is IListSource ls ? ls.GetList() : dataSource as IList;
            _hooked = List as IBindingList;
            if (_hooked != null) _hooked.ListChanged += OnListChanged;
            Changed?.Invoke();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) { Changed?.Invoke(); }

        public PropertyDescriptor Find(string name) { return name == null ? null : Properties.Find(name, true); }

        public object Get(int index, string name) { return Find(name)?.GetValue(List[index]); }

        /// <summary>Stores a value into the row; a value the field cannot take leaves the row as it was.</summary>
        public void Set(int index, string name, object value)
        {
            PropertyDescriptor p = Find(name);
            if (p == null || p.IsReadOnly) return;
            object item = List[index];
            try
            {
                if (value != null && !p.PropertyType.IsInstanceOfType(value)) value = TypeDescriptor.GetConverter(p.PropertyType).ConvertFrom(value);
                p.SetValue(item, value);
                (item as IEditableObject)?.EndEdit();
            }
            catch (Exception)
            {
                (item as IEditableObject)?.CancelEdit();
            }
        }
    }

    public class GridDataBoundGrid : GridControlBase
    {
        private readonly GridListSource _source = new GridListSource();

        public GridDataBoundGrid() : base(new GridModel())
        {
            GridBoundColumns.OnChanged = Rebind;
            _source.Changed += Rebind;
            Model.QueryCellInfo = QueryCell;
            Model.SaveCellInfo = SaveCell;
        }

        public GridBoundColumnsCollection GridBoundColumns { get; } = new GridBoundColumnsCollection();
        public GridBinder Binder { get; } = new GridBinder();
        public object DataSource { get { return _source.DataSource; } set { _source.Bind(value); } }
        /// <summary>The style laid under every cell of the table.</summary>
        public GridStyleInfo TableStyle { get { return Model.TableStyle; } set { Model.TableStyle.CopyFrom(value); } }

        private void Rebind()
        {
            List<GridBoundColumn> cols = Binder.InternalColumns.Items;
            if (GridBoundColumns.Count > 0)
            {
                cols.Clear();
                cols.AddRange(GridBoundColumns.Items);
            }
            else
            {
                var names = new List<string>();
                foreach (PropertyDescriptor p in _source.Properties) names.Add(p.Name);
                if (!cols.ConvertAll(c => c.MappingName).TrueForAll(n => names.Contains(n)) || cols.Count != names.Count)
                {
                    cols.Clear();
                    foreach (string n in names) cols.Add(new GridBoundColumn { MappingName = n, HeaderText = n });
                }
            }
            foreach (GridBoundColumn c in cols) c.OnChanged = Model.OnChanged;
            Model.ColCount = cols.Count;
            Model.RowCount = _source.Count;
        }

        private GridStyleInfo QueryCell(int row, int col)
        {
            var s = new GridStyleInfo();
            List<GridBoundColumn> cols = Binder.InternalColumns.Items;
            if (col < 1 || col > cols.Count || row < 0 || row > _source.Count) return s;
            GridBoundColumn column = cols[col - 1];
            if (row == 0)
            {
                s.CellValue = column.HeaderText ?? column.MappingName;
                return s;
            }
            s.Apply(column.StyleInfo);
            if (!s.Has("CellValueType")) s.CellValueType = _source.Find(column.MappingName)?.PropertyType;
            if (!s.Has("CellType") && s.CellValueType == typeof(bool)) s.CellType = "CheckBox";
            s.CellValue = _source.Get(row - 1, column.MappingName);
            return s;
        }

        private void SaveCell(int row, int col, GridStyleInfo style)
        {
            List<GridBoundColumn> cols = Binder.InternalColumns.Items;
            if (row >= 1 && row <= _source.Count && col >= 1 && col <= cols.Count)
                _source.Set(row - 1, cols[col - 1].MappingName, style.CellValue);
        }
    }
}
