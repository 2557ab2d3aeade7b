/*
 * Wraps a grouping grid in a user control whose context menu and Insert and Delete keys duplicate
 * or remove a row of the DataTable bound to the grid. A right mouse press on a cell stores that
 * record's position in _selectedRow. The Insert and Remove menu items then build a KeyEventArgs
 * and invoke the public insertRow_KeyDown delegate, which reaches MGroupGrid_KeyDown, as does the
 * control's KeyDown event. That handler branches to InsertGridRow, which appends a copy of the
 * picked row, or to DeleteGridRow, which removes it and clears the pick. The constructor must run
 * InitializeComponent before InitializePopupMenu, which wires these handlers and overrides some
 * designer styling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Grouping;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using System.Data;

namespace NORBEVIA.UIProcess.Base.Control
{
	/// <summary>
	/// User control that hosts an MGroupGrid and copies or removes the chosen DataTable row on
	/// Insert or Delete.
	/// </summary>
	public class GridGroupCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemInsert;
		private System.Windows.Forms.MenuItem menuItemRemove;
        /// <summary>
        /// The grid is public, so outside code can reach it directly as well as through DataSource
        /// and TableModel below.
        /// </summary>
        public MGroupGrid grid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        public bool EnableMenu;

        public delegate void delegateInsertRow(object sender, System.Windows.Forms.KeyEventArgs e);
        public delegate void delegateDeleteRow(object sender, System.Windows.Forms.KeyEventArgs e);

        /// <summary>
        /// These are public delegate fields rather than events, and InitializePopupMenu adds
        /// MGroupGrid_KeyDown to both. Assigning one with = instead of += replaces that handler, so
        /// the menu items would then call only the new target.
        /// </summary>
        public delegateInsertRow insertRow_KeyDown;
        public delegateDeleteRow deleteRow_KeyDown;

		public GridGroupCtrl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            // Must follow InitializeComponent, because it configures the grid created there.
            InitializePopupMenu();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Header");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Column Header");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle3 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Row Header");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle4 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("cstyleReadOnly");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle5 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Standard");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle6 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("cstyleDisable");
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemInsert = new System.Windows.Forms.MenuItem();
            this.menuItemRemove = new System.Windows.Forms.MenuItem();
            this.grid = new MGroupGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemInsert,
            this.menuItemRemove});
            // 
            // menuItemInsert
            // 
            this.menuItemInsert.Index = 0;
            this.menuItemInsert.Text = "Insert";
            this.menuItemInsert.Click += new System.EventHandler(this.menuItemInsert_Click);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Index = 1;
            this.menuItemRemove.Text = "Remove";
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
            // 
            // grid
            // 
            this.grid.Appearance.AlternateRecordFieldCell.BaseStyle = "cstyleReadOnly";
            this.grid.Appearance.AlternateRecordFieldCell.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.DarkGray, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.AlternateRecordFieldCell.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.DarkGray, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.ColumnHeaderCell.BaseStyle = "Header";
            this.grid.Appearance.GroupCaptionCell.BaseStyle = "cstyleReadOnly";
            this.grid.Appearance.GroupCaptionCell.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200))));
            this.grid.Appearance.GroupCaptionCell.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
            this.grid.Appearance.GroupCaptionRowHeaderCell.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
            this.grid.Appearance.GroupIndentCell.BaseStyle = "cstyleDisable";
            this.grid.Appearance.GroupIndentCell.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.DarkGray, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.RecordFieldCell.BaseStyle = "cstyleReadOnly";
            this.grid.Appearance.RecordFieldCell.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.DarkGray, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.RecordFieldCell.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.DarkGray, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.RecordPlusMinusCell.BaseStyle = "Header";
            this.grid.Appearance.RecordPlusMinusCell.CellType = "Pushbutton";
            this.grid.Appearance.RowHeaderCell.BaseStyle = "Header";
            this.grid.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(220)), ((System.Byte)(230)));
            gridTableBaseStyle1.Name = "Header";
            gridTableBaseStyle1.StyleInfo.AllowEnter = false;
            gridTableBaseStyle1.StyleInfo.BaseStyle = "";
            gridTableBaseStyle1.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Standard;
            gridTableBaseStyle1.StyleInfo.CellType = "Static";
            gridTableBaseStyle1.StyleInfo.Font.Bold = false;
            gridTableBaseStyle1.StyleInfo.Font.Facename = "MS UI Gothic";
            gridTableBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200))));
            gridTableBaseStyle1.StyleInfo.TextColor = System.Drawing.Color.WhiteSmoke;
            gridTableBaseStyle1.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridTableBaseStyle2.Name = "Column Header";
            gridTableBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridTableBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle2.StyleInfo.Font.Facename = "MS UI Gothic";
            gridTableBaseStyle3.Name = "Row Header";
            gridTableBaseStyle3.StyleInfo.BaseStyle = "Header";
            gridTableBaseStyle3.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180))));
            gridTableBaseStyle3.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180))));
            gridTableBaseStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200))));
            gridTableBaseStyle3.StyleInfo.TextColor = System.Drawing.Color.Gainsboro;
            gridTableBaseStyle3.StyleInfo.Font.Facename = "MS UI Gothic";
            gridTableBaseStyle4.Name = "cstyleReadOnly";
            gridTableBaseStyle4.StyleInfo.BaseStyle = "Standard";
            gridTableBaseStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(210)), ((System.Byte)(210))));
            gridTableBaseStyle4.StyleInfo.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(20)), ((System.Byte)(20)));
            gridTableBaseStyle4.StyleInfo.Font.Facename = "MS UI Gothic";
            gridTableBaseStyle5.Name = "Standard";
            gridTableBaseStyle5.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(40)), ((System.Byte)(40))), Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridTableBaseStyle5.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle5.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(40)), ((System.Byte)(40))), Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridTableBaseStyle5.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle5.StyleInfo.Font.Facename = "MS UI Gothic";
            gridTableBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(223)), ((System.Byte)(198))));
            gridTableBaseStyle5.StyleInfo.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(20)), ((System.Byte)(20)), ((System.Byte)(30)));
            gridTableBaseStyle5.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridTableBaseStyle6.Name = "cstyleDisable";
            gridTableBaseStyle6.StyleInfo.BaseStyle = "Standard";
            gridTableBaseStyle6.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle6.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle6.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle6.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
            gridTableBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridTableBaseStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(110)), ((System.Byte)(110)), ((System.Byte)(110))));
            gridTableBaseStyle6.StyleInfo.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(60)), ((System.Byte)(60)), ((System.Byte)(60)));
            gridTableBaseStyle6.StyleInfo.Font.Facename = "MS UI Gothic";
            this.grid.BaseStyles.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle[] {
            gridTableBaseStyle1,
            gridTableBaseStyle2,
            gridTableBaseStyle3,
            gridTableBaseStyle4,
            gridTableBaseStyle5,
            gridTableBaseStyle6});
            this.grid.ChildGroupOptions.CaptionText = "{Category} : {RecordCount} items";
            this.grid.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(248, 253);
            this.grid.TabIndex = 0;
            this.grid.TableDescriptor.AllowNew = false;
            this.grid.TableDescriptor.AllowRemove = false;
            this.grid.TableOptions.AllowSortColumns = false;
            this.grid.TableOptions.CaptionRowHeight = 18;
            this.grid.TableOptions.ColumnHeaderRowHeight = 22;
            this.grid.TableOptions.IndentWidth = 18;
            this.grid.TableOptions.ShowRowHeader = false;
            this.grid.TableOptions.ShowTreeLines = true;
            this.grid.Text = "mGroupGrid1";
            this.grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.grid.TopLevelGroupOptions.ShowCaption = false;
            // 
            // GridGroupCtrl
            // 
            this.Controls.Add(this.grid);
            this.Name = "GridGroupCtrl";
            this.Size = new System.Drawing.Size(248, 253);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void InitializePopupMenu()
        {
            // The two delegates and the control's KeyDown all feed one handler, which branches on
            // Keys.Insert and Keys.Delete.
            this.insertRow_KeyDown += new delegateInsertRow(MGroupGrid_KeyDown);
            this.deleteRow_KeyDown += new delegateDeleteRow(MGroupGrid_KeyDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(MGroupGrid_KeyDown);
            // Set here instead of leaving the field's default of 0, which would point at the first
            // row before any right-click.
            _selectedRow = -1;
            // The menu is attached to the grid, not to this control, so it opens on the same
            // right-click that grid_TableControlCellMouseDown uses to record the row.
            this.grid.ContextMenu = this.contextMenu1;
            this.grid.TableControlCellMouseDown += new GridTableControlCellMouseEventHandler(this.grid_TableControlCellMouseDown);
            this.grid.TableOptions.AllowDragColumns = false;
            // These header, caption and row-height settings run after InitializeComponent, so they
            // take precedence over any designer values for the same properties.
            this.grid.Appearance.ColumnHeaderCell.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200))));
            this.grid.Appearance.ColumnHeaderCell.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dot, System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(40)), ((System.Byte)(40))), Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            this.grid.Appearance.ColumnHeaderCell.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Standard;
            this.grid.Appearance.ColumnHeaderCell.CellType = "Static";
            this.grid.Appearance.GroupCaptionCell.CellType = "Static";
            this.grid.Appearance.GroupCaptionCell.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Standard;
            this.grid.Appearance.RecordPlusMinusCell.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(60)), ((System.Byte)(60)), ((System.Byte)(60)));
            this.grid.Appearance.GroupCaptionPlusMinusCell.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(60)), ((System.Byte)(60)), ((System.Byte)(60)));
            this.grid.Appearance.RecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            // Set after InitializeComponent, these 20-pixel heights replace the designer's 18 and
            // 22.
            this.grid.TableOptions.CaptionRowHeight = 20;
            this.grid.TableOptions.ColumnHeaderRowHeight = 20;
            this.grid.TableOptions.RecordRowHeight = 20;
        }

        private void menuItemInsert_Click(object sender, System.EventArgs e)
        {
            // The menu click is routed through the key handler by building an Insert key press, so
            // the menu and the keyboard share one code path.
            Keys key = Keys.Insert;
            KeyEventArgs keyEvent = new KeyEventArgs(key);
            insertRow_KeyDown(this, keyEvent);
        }

        private void menuItemRemove_Click(object sender, System.EventArgs e)
        {
            Keys key = Keys.Delete;
            KeyEventArgs keyEvent = new KeyEventArgs(key);
            // Both delegates point at the same handler, which dispatches on the key code, so
            // Delete here still removes the row.
            insertRow_KeyDown(this, keyEvent);
        }

        public void SetVisibleMenuItem_InsertAndDelete(bool visible)
        {
        }

        /// <summary>
        /// A KeyCode can equal only one of the two keys, so each event triggers at most one action,
        /// and any other key is ignored.
        /// </summary>
        private void MGroupGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ( e.KeyCode == Keys.Insert )
            {
                InsertGridRow();
            }
            if ( e.KeyCode == Keys.Delete )
            {
                DeleteGridRow();
            }
        }

        private void InsertGridRow()
        {
            if (_selectedRow < 0)
                return;
            // DataSource must be a DataTable, or the cast throws.
            DataTable dt = (DataTable)this.grid.DataSource;
            // Example: after a right-click on the third record, _selectedRow is 2, and a copy of
            // the values in dt.Rows[2] becomes the new last row.
            DataRow dr = dt.Rows[_selectedRow];
            // The values go into a new array because Rows.Add(object[]) builds a fresh DataRow
            // from them. The existing dr already belongs to the table and could not be added a
            // second time.
            object [] obj = new object[dr.ItemArray.Length];
            for ( int i = 0; i < obj.Length; i++)
            {
                obj[i] = dr.ItemArray[i];
            }
            // The copy is appended at the end of the table, not after the source row; a unique
            // constraint on the table makes this add throw.
            dt.Rows.Add(obj);
        }

        private void DeleteGridRow()
        {
            if (_selectedRow < 0)
                return;
            // RemoveAt takes the row out of the collection rather than marking it Deleted, so no
            // pending change is left for a later update. It throws if _selectedRow is no longer
            // below Rows.Count.
            DataTable dt = (DataTable)this.grid.DataSource;
            // The pick is cleared after removal, so a second Delete waits for a new right-click.
            dt.Rows.RemoveAt(_selectedRow);
            _selectedRow = -1;
        }

        /// <summary>
        /// Row picked by the last right-click; -1 means none, and Insert and Delete then do
        /// nothing.
        /// </summary>
        int _selectedRow;

        private void grid_TableControlCellMouseDown(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlCellMouseEventArgs e)
        {
            // Only the right button updates the pick. Left clicks select cells without changing
            // which row Insert and Delete act on.
            if (e.Inner.MouseEventArgs.Button == MouseButtons.Right)
            {
                Table table = e.TableControl.Table as Table;
                // RowIndex is a display row index. DisplayElements maps it to the element shown
                // there, and ParentRecord gives the record that the element belongs to.
                Element elem = table.DisplayElements[e.Inner.RowIndex];
                Record rec = elem.ParentRecord;
                // The index is taken from UnsortedRecords but later used directly as a DataTable
                // row index, so the grid's unsorted record order is assumed to match the table's
                // row order.
                int idx = table.UnsortedRecords.IndexOf(rec);
                // A click that maps to no record gives -1 and keeps the previous selection.
                if (idx > -1)
                {
                    _selectedRow = idx;
                }
            }
        }

        /// <summary>
        /// Changes the header height after construction, replacing the 20 pixels set in
        /// InitializePopupMenu.
        /// </summary>
        public void ColumnHeaderRowHeight(int height)
        {
            this.grid.TableOptions.ColumnHeaderRowHeight = height;
        }
        public object DataSource
        {
            get { return this.grid.DataSource; }
            set
            {
                // Setting a new source does not reset _selectedRow, so a pick made on the previous
                // table still applies to the new one.
                this.grid.DataSource = value;
            }
        }

        public GridTableModel TableModel
        {
            get { return this.grid.TableModel; }
        }


        private void TranslatedStrings()
        {
        }
	}
}
