/*
 * A user control that shows a Syncfusion grid of 12 rows and 5 columns, with its header column 35
 * wide, and a progress bar to its right. InitializeComponent builds both and registers the named
 * grid styles.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace NORBEVIA.UIProcess.Base.Control
{
	/// <summary>
	/// Summary +description for MSimpleGridControl.
	/// </summary>
	public class MSimpleGridControl : System.Windows.Forms.UserControl
	{
        private GridControl gridControl;
	    private ProgressBarAdv progressBarAdv1;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The grid and progress bar fields are assigned only inside InitializeComponent, so that
		/// call must run before either is used.
		/// </summary>
		public MSimpleGridControl()
		{
			// This call is required by Windows-Support Designer.
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing  && components != null)
			{
				components.Dispose();
			}
			// The base call runs even when not disposing, so it still tears down the hosted child
			// controls.
			base.Dispose(disposing);
		}
		/// <summary>
		/// Named base styles inherit by name: "Column Header" and "Row Header" use "Header",
		/// "cstyleReadOnly" uses "Standard", so renaming either breaks them.
		/// </summary>
		private void InitializeComponent()
		{
			this.gridControl = new Syncfusion.Windows.Forms.Grid.GridControl();
            this.progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).BeginInit();
			this.SuspendLayout();
            // 
            // progressBarAdv1
            // 
            this.progressBarAdv1.BackGradientEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.BackMultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.BackSegments = false;
            this.progressBarAdv1.BackTubeEndColor = System.Drawing.Color.White;
            this.progressBarAdv1.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.progressBarAdv1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.progressBarAdv1.BorderColor = System.Drawing.Color.Black;
            this.progressBarAdv1.CustomWaitingRender = false;
            this.progressBarAdv1.FontColor = System.Drawing.Color.White;
            this.progressBarAdv1.ForegroundImage = null;
            this.progressBarAdv1.GradientEndColor = System.Drawing.Color.Lime;
            this.progressBarAdv1.GradientStartColor = System.Drawing.Color.Red;
            this.progressBarAdv1.Location = new System.Drawing.Point(208, 64);
            this.progressBarAdv1.MultipleColors = new System.Drawing.Color[0];
            this.progressBarAdv1.Name = "progressBarAdv1";
            this.progressBarAdv1.SegmentWidth = 12;
            this.progressBarAdv1.Size = new System.Drawing.Size(72, 32);
            this.progressBarAdv1.TabIndex = 1;
            this.progressBarAdv1.Text = "progressBarAdv1";
            this.progressBarAdv1.ThemesEnabled = false;
            this.progressBarAdv1.TubeEndColor = System.Drawing.Color.Black;
            this.progressBarAdv1.TubeStartColor = System.Drawing.Color.Red;
            this.progressBarAdv1.WaitingGradientWidth = 400;
			// 
			// gridControl
            // 
            GridBaseStyle gridBaseStyle4 = new GridBaseStyle();
            GridBaseStyle gridBaseStyle5 = new GridBaseStyle();
            GridBaseStyle gridBaseStyle6 = new GridBaseStyle();
            GridBaseStyle gridBaseStyle7 = new GridBaseStyle();
            GridBaseStyle gridBaseStyle10 = new GridBaseStyle();
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.ThinSolid);
            gridBaseStyle4.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(80, 80, 80));
            gridBaseStyle4.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.ThinSolid);
            gridBaseStyle4.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(80, 80, 80));
            gridBaseStyle4.StyleInfo.CellAppearance = GridCellAppearance.Flat;
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Font.Facename = "Arial";
            gridBaseStyle4.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(80, 80, 90), Color.FromArgb(40, 40, 50));
            gridBaseStyle4.StyleInfo.TextColor = Color.WhiteSmoke;
            gridBaseStyle4.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            gridBaseStyle5.Name = "Standard";
            gridBaseStyle5.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(40, 40, 40));
            gridBaseStyle5.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.ThinSolid);
            gridBaseStyle5.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(40, 40, 40));
            gridBaseStyle5.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.ThinSolid);
            gridBaseStyle5.StyleInfo.Font.Facename = "MS UI Gothic";
            gridBaseStyle5.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridBaseStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Color.FromArgb(200, 200, 200));
            gridBaseStyle5.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridBaseStyle7.Name = "cstyleReadOnly";
            gridBaseStyle7.StyleInfo.BaseStyle = "Standard";
            gridBaseStyle7.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Control);
            gridBaseStyle10.Name = "Row Header";
            gridBaseStyle10.StyleInfo.BaseStyle = "Header";
            gridBaseStyle10.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(80, 80, 80));
            gridBaseStyle10.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid, Color.FromArgb(80, 80, 80));
            gridBaseStyle10.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
            gridBaseStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.FromArgb(80, 80, 90), Color.FromArgb(40, 40, 50));
            gridBaseStyle10.StyleInfo.TextColor = Color.Gainsboro;
			this.gridControl.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
																										   gridBaseStyle4,
																										   gridBaseStyle5,
																										   gridBaseStyle6,
																										   gridBaseStyle7,
                                                                                                           gridBaseStyle10});
			this.gridControl.ColCount = 5;
			this.gridControl.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																											new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
			this.gridControl.DefaultGridBorderStyle = GridBorderStyle.Solid;
            this.gridControl.EnterKeyBehavior = GridDirectionType.Down;
			this.gridControl.HorizontalScrollTips = true;
			this.gridControl.HorizontalThumbTrack = true;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.Name = "gridControl";
			this.gridControl.RowCount = 12;
			this.gridControl.Size = new System.Drawing.Size(192, 224);
			this.gridControl.SmartSizeBox = false;
			this.gridControl.TabIndex = 0;
			this.gridControl.Text = "gridControl1";
			this.gridControl.VerticalScrollTips = true;
			this.gridControl.VerticalThumbTrack = true;
			// 
			// MSimpleGridControl
			// 
            this.Controls.Add(this.progressBarAdv1);
			this.Controls.Add(this.gridControl);
			this.Name = "MSimpleGridControl";
			this.Size = new System.Drawing.Size(304, 224);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarAdv1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
