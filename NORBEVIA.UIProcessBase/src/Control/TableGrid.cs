/*
 * Extends the Syncfusion data-bound grid with a fixed look and helpers for building columns. The
 * constructor registers six named base styles and a table style, and blocks column resizing.
 * Callers add columns with the AddTableColumn helpers, which style each column through
 * GetStyleInfo before setting its cell type. SetDataSource then binds data and can map the added
 * columns to a DataTable's columns by position. Width, height and caption helpers adjust the
 * layout afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace NORBEVIA.UIProcess.Base.Control
{
    public class TableGrid : GridDataBoundGrid
    {
        private System.ComponentModel.Container components = null;

        public TableGrid()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four of the base styles name Standard or Header as their base, and the table style names
        /// Standard; all of those names are added to BaseStylesMap here. The read-only and disabled
        /// styles both draw solid borders on a light-gray fill, and the disabled one also dims the
        /// text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            
            // 그리드 스타일 결정
            GridBaseStyle grdStyleHeader = new GridBaseStyle();
            GridBaseStyle grdStyleColumnHeader = new GridBaseStyle();
            GridBaseStyle grdStyleRowHeader = new GridBaseStyle();
            GridBaseStyle grdStyleFreeze = new GridBaseStyle();
            GridBaseStyle grdStyleStandard = new GridBaseStyle();
            GridBaseStyle grdStyleDisable = new GridBaseStyle();

            // Header
            grdStyleHeader.Name = "Header";
            grdStyleHeader.StyleInfo.CellType = "Header";
            grdStyleHeader.StyleInfo.Font.Bold = false;
            grdStyleHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            grdStyleHeader.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            grdStyleHeader.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
            grdStyleHeader.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid);
            grdStyleHeader.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
            grdStyleHeader.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid);
            grdStyleHeader.StyleInfo.Interior = new BrushInfo(GradientStyle.BackwardDiagonal, new BrushInfoColorArrayList(new Color[] { Color.LightGray, Color.AntiqueWhite }));            

            // ColumnHeader
            grdStyleColumnHeader.Name = "Column Header";
            grdStyleColumnHeader.StyleInfo.BaseStyle = "Header";
            grdStyleColumnHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;

            // RowHeader
            grdStyleRowHeader.Name = "Row Header";
            grdStyleRowHeader.StyleInfo.BaseStyle = "Header";
            grdStyleRowHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            grdStyleRowHeader.StyleInfo.Interior = new BrushInfo(GradientStyle.Vertical, new BrushInfoColorArrayList(new Color[] { Color.LightGray, Color.AntiqueWhite }));

            // ColFrozen
            grdStyleFreeze.Name = "cstyleReadOnly";
            grdStyleFreeze.StyleInfo.BaseStyle = "Standard";
            grdStyleFreeze.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            grdStyleFreeze.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
            grdStyleFreeze.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid);
            grdStyleFreeze.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
            grdStyleFreeze.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid);
            grdStyleFreeze.StyleInfo.Interior = new BrushInfo(Color.LightGray);

            // Standard
            grdStyleStandard.Name = "Standard";
            grdStyleStandard.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.None);
            grdStyleStandard.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.None);
            grdStyleStandard.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.None);
            grdStyleStandard.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.None);
            grdStyleStandard.StyleInfo.Font.Facename = "MS UI Gothic";
            grdStyleStandard.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            grdStyleStandard.StyleInfo.Interior = new BrushInfo(Color.LightCyan);
            grdStyleStandard.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            
            // Disable
            grdStyleDisable.Name = "cstyleDisable";
            grdStyleDisable.StyleInfo.BaseStyle = "Standard";
            grdStyleDisable.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            grdStyleDisable.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
            grdStyleDisable.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid);
            grdStyleDisable.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
            grdStyleDisable.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid);
            grdStyleDisable.StyleInfo.Interior = new BrushInfo(Color.LightGray);
            grdStyleDisable.StyleInfo.TextColor = Color.FromArgb(80, 80, 80);

            // 그리드에 스타일 추가
            this.BaseStylesMap.AddRange(new GridBaseStyle[] { grdStyleHeader, grdStyleColumnHeader, grdStyleRowHeader, grdStyleFreeze, grdStyleStandard, grdStyleDisable });

            // 테이블 스타일 정보를 구한다
            GridStyleInfo tableStyleInfo = new GridStyleInfo();
            tableStyleInfo.BaseStyle = "Standard";
            tableStyleInfo.Borders.Top = new GridBorder(GridBorderStyle.FlatTrackSolid);
            tableStyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.FlatTrackSolid);
            tableStyleInfo.Borders.Left = new GridBorder(GridBorderStyle.FlatTrackSolid);
            tableStyleInfo.Borders.Right = new GridBorder(GridBorderStyle.FlatTrackSolid);
            tableStyleInfo.Interior = new BrushInfo(Color.LightCyan);
            tableStyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            tableStyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            this.TableStyle = tableStyleInfo;

            this.ResizingColumns += new GridResizingColumnsEventHandler(TableGrid_ResizingColumns);
        }

        // 셀 스타일 정보
        private GridStyleInfo GetStyleInfo(MSGridCellStyle celStyle)
        {
            // Translates the enum to a base style name, which the lookups below expect to be among
            // the styles registered in InitializeComponent.
            string styleName = UIControlEnum.GetCellStyle(celStyle);

            // Builds a fresh style on Standard and copies only alignment, fill and borders from
            // the named style, so that style's font and text color are not carried over;
            // cstyleDisable's gray text, for example, is not copied.
            GridStyleInfo styleInfo = new GridStyleInfo();
            styleInfo.BaseStyle = "Standard";
            styleInfo.VerticalAlignment = this.BaseStylesMap[styleName].StyleInfo.VerticalAlignment;
            styleInfo.HorizontalAlignment = this.BaseStylesMap[styleName].StyleInfo.HorizontalAlignment;
            styleInfo.Interior = this.BaseStylesMap[styleName].StyleInfo.Interior;

            // When the named style defines a top border, its whole border set is reused; otherwise
            // borders are picked from the cell style enum.
            if (this.BaseStylesMap[styleName].StyleInfo.Borders.Top != null)
            {
                styleInfo.Borders = this.BaseStylesMap[styleName].StyleInfo.Borders;
            }
            else
            {
                if (celStyle == MSGridCellStyle._Standard || celStyle == MSGridCellStyle._ReadOnly)
                {
                    // 활성 셀 스타일
                    styleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
                    // Standard and read-only cells get solid top and left edges with thin
                    // dark-gray bottom and right edges.
                    styleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.FlatTrackSolid, Color.DarkGray, GridBorderWeight.Thin);
                    styleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
                    styleInfo.Borders.Right = new GridBorder(GridBorderStyle.FlatTrackSolid, Color.DarkGray, GridBorderWeight.Thin);
                }
                else if (celStyle == MSGridCellStyle._ReadOnly)
                {
                    // 활성 셀 스타일
                    styleInfo.Borders.Top = new GridBorder(GridBorderStyle.None);
                    styleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.None);
                    styleInfo.Borders.Left = new GridBorder(GridBorderStyle.None);
                    styleInfo.Borders.Right = new GridBorder(GridBorderStyle.None);
                }
                else
                {
                    styleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
                    styleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid);
                    styleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
                    styleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid);
                }
            }

            return styleInfo;
        }

        #region Public method
        // Column 추가
        public void AddTableColumn(string caption, MSGridCellType cellType, MSGridCellStyle cellStyle, string mappingName)
        {
            GridBoundColumn gridCol = new GridBoundColumn();
            {
                gridCol.HeaderText = caption;
                // StyleInfo is replaced as a whole here, so CellType has to be set after this
                // assignment or it would be lost.
                gridCol.StyleInfo = GetStyleInfo(cellStyle);
                gridCol.StyleInfo.CellType = UIControlEnum.GetCellType(cellType);
                gridCol.MappingName = mappingName;
            }
            this.GridBoundColumns.Add(gridCol);
        }

        public void AddTableColumnComboBoxType(string caption, string mappingAndComboColumnName, System.Data.DataTable comboList)
        {
            GridBoundColumn gridCombCol = new GridBoundColumn();
            this.GridBoundColumns.Add(gridCombCol);
            gridCombCol.HeaderText = caption;
            gridCombCol.StyleInfo = GetStyleInfo(MSGridCellStyle._Standard);
            gridCombCol.StyleInfo.CellType = "ComboBox";
            gridCombCol.MappingName = mappingAndComboColumnName;
            // The DataTable supplies the choices, and DisplayMember and ValueMember name the same
            // column, so the table needs a column called mappingAndComboColumnName and the shown
            // text is the stored value.
            gridCombCol.StyleInfo.DataSource = comboList;
            gridCombCol.StyleInfo.DisplayMember = mappingAndComboColumnName;
            gridCombCol.StyleInfo.ValueMember = mappingAndComboColumnName;
            gridCombCol.StyleInfo.DropDownStyle = GridDropDownStyle.AlwaysDropDown;
        }

        public void AddTableColumnComboBoxType(string caption, string mappingAndComboColumnName, System.Collections.Specialized.StringCollection comboList)
        {
            GridBoundColumn gridCombCol = new GridBoundColumn();
            this.GridBoundColumns.Add(gridCombCol);
            gridCombCol.HeaderText = caption;
            gridCombCol.StyleInfo = GetStyleInfo(MSGridCellStyle._Standard);
            gridCombCol.StyleInfo.CellType = "ComboBox";
            gridCombCol.MappingName = mappingAndComboColumnName;
            // Uses the string list as the fixed choices instead of a data source; the display and
            // value members name the same column as the mapping.
            gridCombCol.StyleInfo.ChoiceList = comboList;
            gridCombCol.StyleInfo.DisplayMember = mappingAndComboColumnName;
            gridCombCol.StyleInfo.ValueMember = mappingAndComboColumnName;
            gridCombCol.StyleInfo.DropDownStyle = GridDropDownStyle.AlwaysDropDown;
        }

        public void AddTableColumnCheckBoxType(string caption, string mappingAndComboColumnName)
        {
            GridBoundColumn gridCheckCol = new GridBoundColumn();
            this.GridBoundColumns.Add(gridCheckCol);
            gridCheckCol.HeaderText = caption;
            gridCheckCol.StyleInfo = GetStyleInfo(MSGridCellStyle._Standard);
            gridCheckCol.StyleInfo.CellType = "CheckBox";
            gridCheckCol.MappingName = mappingAndComboColumnName;
        }

        public void AddTableColumnNumbericUpDownType(string caption, string mappingAndComboColumnName)
        {
            GridBoundColumn gridCheckCol = new GridBoundColumn();
            this.GridBoundColumns.Add(gridCheckCol);
            gridCheckCol.HeaderText = caption;
            gridCheckCol.StyleInfo = GetStyleInfo(MSGridCellStyle._Standard);
            gridCheckCol.StyleInfo.CellType = "NumericUpDown";
            gridCheckCol.MappingName = mappingAndComboColumnName;
        }

        // 셀 데이터 변경
        public void SetCellValue(int row, int col, int val)
        {
            Type type = this[row, col].CellValueType;
            this[row, col].CellValue = val;
        }

        // 열의 데이터 타입 결정
        public void SetColumnValueType(int colIndex, Type type)
        {
            // colIndex counts bound columns from zero in the order they were added.
            this.GridBoundColumns[colIndex].StyleInfo.CellValueType = type;
        }

        // 데이터 소스 지정            
        public void SetDataSource(Object dataSrc, bool autoMapping)
        {
            this.DataSource = dataSrc;

            // dataTable에 매핑 시키기
            if (autoMapping)
            {
                // Mapping needs columns already added, so the AddTableColumn helpers must run
                // before this call.
                if (this.GridBoundColumns.Count <= 0)
                    return;

                // The type comparison is exact, so a class derived from DataTable is bound but not
                // mapped; with autoMapping set and columns present, dataSrc must not be null here.
                if (dataSrc.GetType() != typeof(System.Data.DataTable))
                    return;

                System.Data.DataTable dataSource = (System.Data.DataTable)dataSrc;
                // Maps by position up to the shorter list: with 3 added columns and a 5-column
                // table, columns 0 to 2 take the table's first three column names and the rest are
                // ignored.
                for (int i = 0; i < dataSource.Columns.Count && i < this.GridBoundColumns.Count; ++i)
                    this.GridBoundColumns[i].MappingName = dataSource.Columns[i].ColumnName;
            }
        }

        // 컬럼의 폭 조절(입력된 비율에 따라 폭 조절)
        public void SetColumnWidth(params double[] ratios)
        {
            // Fixes the row-header column at 10 pixels before it is subtracted from the client
            // width.
            this.Model.ColWidths[0] = 10;

            int paramCount = ratios.Length;
            int colCount = this.Model.ColCount;
            // Only as many columns as both the ratios and the grid allow are sized; extra ratios
            // are ignored and extra columns keep their width.
            int tobeUpdateCount = (paramCount < colCount) ? paramCount : colCount;

            double sumofRatio = 0;
            int sumofWidth = 0;
            int clientWidth = this.ClientRectangle.Width - this.Model.ColWidths[0];

            for (int i = 0; i < tobeUpdateCount; i++)
            {
                // Ratios are normalized by their sum, so 1,2 and 0.25,0.5 give the same split.
                sumofRatio += ratios[i];
            }
            for (int colIndex = 0; colIndex < tobeUpdateCount; colIndex++)
            {
                this.Model.ColWidths[colIndex + 1] = (int)(clientWidth * (ratios[colIndex] / sumofRatio));

                sumofWidth += this.Model.ColWidths[colIndex + 1];
            }
            // Gives the truncation remainder to the first data column: 301 pixels split 1:2 yields
            // 100 and 200, so column 1 becomes 101 and the columns fill the width exactly.
            this.Model.ColWidths[1] += (clientWidth - sumofWidth);
        }

        // 로우의 폭 조절
        public void SetRowHeight(int rowIndex, int height)
        {
            this.Model.RowHeights[rowIndex] = height;
        }

        // 헤더의 이름 설정
        public void SetColumnHeaderCaption(string columnName, string caption)
        {
            this.Binder.InternalColumns[columnName].HeaderText = caption;
        }

        public void SetColumnHeaderCaption(int colIndex, string caption)
        {
            this.Binder.InternalColumns[colIndex].HeaderText = caption;
        }

        // 헤더의 이름 설정2
        public void SetColumnHeaderCaptions(params string[] captions)
        {
            // Assigns captions by position from column 0; fewer captions leave the later headers
            // unchanged.
            for (int i = 0; i < captions.Length; ++i)
                this.Binder.InternalColumns[i].HeaderText = captions[i];
        }
        #endregion Public method;

        #region 사용자 이벤트
        private void TableGrid_ResizingColumns(object sender, Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventArgs e)
        {
            // Cancelling every resize stops users from dragging column widths, so only code such
            // as SetColumnWidth changes them.
            e.Cancel = true;
        }
        #endregion            
    }
}
