/*
 * Lists the dimension styles of the drawing's active document, marks the current one and renders a
 * sample drawing of the selected style into a picture box. The constructor that takes a draw tool
 * fills the list, and the Load event then selects the current style, which fires the selection
 * handler and draws the preview. The preview swaps the document's active style and shrinks one
 * style value while it builds and renders its sample, then restores both. New and Modify reuse or
 * create child dialogs through the UI manager's dialog registry. The Close button also has the
 * draw tool regenerate its dimensions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrawLib;
using VDrawI5;

using NORBEVIA.MathLib;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Summary description for DimStyleManagerDlg.
	/// </summary>
	public class DimStyleManagerDlg : NORBEVIA.UIProcess.Base.AbstractDialog
	{
		#region Component Designer
		/// <summary>
		/// Applies the shared UI style to this form's controls; the constructor calls it after the
		/// translated captions are set.
		/// </summary>
		private void SetStyleAll()
		{
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetFormControls(this);
		}
		#endregion

		#region Translate

		/// <summary>
		/// Replaces the designer's default captions with text looked up by resource key.
		/// </summary>
		private void TranslatedStrings()
		{
			this.Text = NORBEVIA.Resource.TC._K("DIMENSIONSTYLE_");

			lblCurrent.Text = NORBEVIA.Resource.TC._K("CURRENTDIM");
			lblPreview.Text = NORBEVIA.Resource.TC._K("PREVIEW");
			lblDimStyles.Text = NORBEVIA.Resource.TC._K("STYLE");

			this.uiButtonCur.Text = NORBEVIA.Resource.TC._K("CURRENT");
			this.uiButtonNew.Text = NORBEVIA.Resource.TC._K("NEW...");
			this.uiButtonMod.Text = NORBEVIA.Resource.TC._K("MODIFY");
			this.uiButtonCls.Text = NORBEVIA.Resource.TC._K("CLOSE");
		}

		#endregion

		private System.ComponentModel.Container components;
		private DrawLib.VCadDrawTool DrawArea;
		private Label lblCurrent;
		private Janus.Windows.EditControls.UIButton uiButtonNew;
		private Janus.Windows.EditControls.UIButton uiButtonCur;
		private Label lblDimStyles;
		private ListBox lstDimStyles;
		private Label lblCurDimStyle;
		private Janus.Windows.EditControls.UIButton uiButtonCls;
		/// <summary>
		/// Dialog host whose DialogMgr the New and Modify handlers read, so it must be set through
		/// _UIManager before either button is clicked.
		/// </summary>
		protected NORBEVIA.UIProcess.Base.IUIManager _UIMgr;
		private Janus.Windows.EditControls.UIButton uiButtonMod;

		public NORBEVIA.UIProcess.Base.IUIManager _UIManager
		{
			set
			{
				this._UIMgr = value;
			}
		}

		/// <summary>
		/// Drawing scale handed to each child dialog opened from here; it stays 0 unless drawScale
		/// is set.
		/// </summary>
		private double dScale;
		/// <summary>
		/// Last dimension style dialog obtained by the Modify button, either reused from the
		/// registry or newly created.
		/// </summary>
		public CadDimStyleDlg dimDlg;

		public double drawScale
		{
			set
			{
				dScale = value;
			}
		}
		private PictureBox picPreview;
		private Label lblPreview;
		/// <summary>
		/// Last new-style dialog obtained by the New button, either reused from the registry or
		/// newly created.
		/// </summary>
		public NewDimStyleDlg newDlg;

		public DimStyleManagerDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			TranslatedStrings();

			SetStyleAll();
			// lblCurrent auto-sizes, so its width can change with the translated text; the style
			// name label is moved to sit 5 pixels to its right.
			lblCurDimStyle.Left = lblCurrent.Left + lblCurrent.Width + 5;
		}

		/// <summary>
		/// Only this constructor sets DrawArea and fills the list, and the preview and button
		/// handlers all read DrawArea.
		/// </summary>
		public DimStyleManagerDlg(DrawLib.VCadDrawTool DrawArea)
			: this()
		{
			this.DrawArea = DrawArea;

			BindingStyles();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblCurrent = new System.Windows.Forms.Label();
			this.lblDimStyles = new System.Windows.Forms.Label();
			this.lstDimStyles = new System.Windows.Forms.ListBox();
			this.uiButtonNew = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCur = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCls = new Janus.Windows.EditControls.UIButton();
			this.uiButtonMod = new Janus.Windows.EditControls.UIButton();
			this.lblCurDimStyle = new System.Windows.Forms.Label();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.lblPreview = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCurrent
			// 
			this.lblCurrent.AutoSize = true;
			this.lblCurrent.Location = new System.Drawing.Point(14, 9);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(45, 12);
			this.lblCurrent.TabIndex = 0;
			this.lblCurrent.Text = "Current:";
			// 
			// lblDimStyles
			// 
			this.lblDimStyles.Location = new System.Drawing.Point(14, 30);
			this.lblDimStyles.Name = "lblDimStyles";
			this.lblDimStyles.Size = new System.Drawing.Size(103, 15);
			this.lblDimStyles.TabIndex = 1;
			this.lblDimStyles.Text = "Dimension Styles";
			// 
			// lstDimStyles
			// 
			this.lstDimStyles.ItemHeight = 12;
			this.lstDimStyles.Location = new System.Drawing.Point(14, 48);
			this.lstDimStyles.Name = "lstDimStyles";
			this.lstDimStyles.Size = new System.Drawing.Size(144, 160);
			this.lstDimStyles.TabIndex = 2;
			this.lstDimStyles.DoubleClick += new System.EventHandler(this.lstDimStyles_DoubleClick);
			this.lstDimStyles.SelectedIndexChanged += new System.EventHandler(this.lstDimStyles_SelectedIndexChanged);
			this.lstDimStyles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstDimStyles_KeyDown);
			// 
			// uiButtonNew
			// 
			this.uiButtonNew.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonNew.Location = new System.Drawing.Point(438, 79);
			this.uiButtonNew.Name = "uiButtonNew";
			this.uiButtonNew.Size = new System.Drawing.Size(75, 24);
			this.uiButtonNew.TabIndex = 26;
			this.uiButtonNew.Text = "New";
			this.uiButtonNew.UseThemes = false;
			this.uiButtonNew.Click += new System.EventHandler(this.uiButtonNew_Click);
			// 
			// uiButtonCur
			// 
			this.uiButtonCur.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonCur.Location = new System.Drawing.Point(438, 50);
			this.uiButtonCur.Name = "uiButtonCur";
			this.uiButtonCur.Size = new System.Drawing.Size(75, 24);
			this.uiButtonCur.TabIndex = 25;
			this.uiButtonCur.Text = "Current";
			this.uiButtonCur.UseThemes = false;
			this.uiButtonCur.Click += new System.EventHandler(this.uiButtonCur_Click);
			// 
			// uiButtonCls
			// 
			this.uiButtonCls.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonCls.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCls.Location = new System.Drawing.Point(438, 184);
			this.uiButtonCls.Name = "uiButtonCls";
			this.uiButtonCls.Size = new System.Drawing.Size(75, 24);
			this.uiButtonCls.TabIndex = 24;
			this.uiButtonCls.Text = "Close";
			this.uiButtonCls.UseThemes = false;
			this.uiButtonCls.Click += new System.EventHandler(this.uiButtonCls_Click);
			// 
			// uiButtonMod
			// 
			this.uiButtonMod.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonMod.Location = new System.Drawing.Point(438, 109);
			this.uiButtonMod.Name = "uiButtonMod";
			this.uiButtonMod.Size = new System.Drawing.Size(75, 24);
			this.uiButtonMod.TabIndex = 27;
			this.uiButtonMod.Text = "Modify";
			this.uiButtonMod.UseThemes = false;
			this.uiButtonMod.Click += new System.EventHandler(this.uiButtonMod_Click);
			// 
			// lblCurDimStyle
			// 
			this.lblCurDimStyle.AutoSize = true;
			this.lblCurDimStyle.Location = new System.Drawing.Point(88, 9);
			this.lblCurDimStyle.Name = "lblCurDimStyle";
			this.lblCurDimStyle.Size = new System.Drawing.Size(0, 12);
			this.lblCurDimStyle.TabIndex = 28;
			// 
			// picPreview
			// 
			this.picPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.picPreview.BackColor = System.Drawing.Color.Transparent;
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picPreview.Location = new System.Drawing.Point(164, 48);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(268, 160);
			this.picPreview.TabIndex = 29;
			this.picPreview.TabStop = false;
			// 
			// lblPreview
			// 
			this.lblPreview.Location = new System.Drawing.Point(162, 30);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(74, 15);
			this.lblPreview.TabIndex = 30;
			this.lblPreview.Text = "Dimension Styles";
			// 
			// DimStyleManagerDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(525, 222);
			this.Controls.Add(this.lblPreview);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.lblCurDimStyle);
			this.Controls.Add(this.uiButtonMod);
			this.Controls.Add(this.uiButtonNew);
			this.Controls.Add(this.uiButtonCur);
			this.Controls.Add(this.uiButtonCls);
			this.Controls.Add(this.lstDimStyles);
			this.Controls.Add(this.lblDimStyles);
			this.Controls.Add(this.lblCurrent);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DimStyleManagerDlg";
			this.ShowInTaskbar = false;
			this.Text = "Dimension Style Manager";
			this.Load += new System.EventHandler(this.DimStyleManagerDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Rebuilds the list from the name of every dim style in the active document, in collection
		/// order; clearing first keeps a repeat call from adding the names twice.
		/// </summary>
		public void BindingStyles()
		{
			lstDimStyles.Items.Clear();

			vdDimstyles _DimStyles = DrawArea.VirtualVdraw.ActiveDocument.DimStyles;
			foreach (vdDimstyle _DimStyle in _DimStyles)
			{
				lstDimStyles.Items.Add(_DimStyle.StyleName);
			}
		}

		/// <summary>
		/// Shows the document's active style name and selects the matching list entry, which fires
		/// SelectedIndexChanged and so draws the preview. With no match nothing is selected; with
		/// several matches the loop does not stop, so the last one ends up selected.
		/// </summary>
		public void InitVaule()
		{
            lblCurDimStyle.Text = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;

			for (int i = 0; i < lstDimStyles.Items.Count; i++)
			{
				if (lstDimStyles.Items[i].ToString() == lblCurDimStyle.Text)
				{
					lstDimStyles.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Runs after construction, so the list is already filled when the current style is looked
		/// up in it.
		/// </summary>
		private void DimStyleManagerDlg_Load(object sender, System.EventArgs e)
		{
			InitVaule();
			lstDimStyles.Focus();
		}

		/// <summary>
		/// Builds a sample figure in the "vdpreview" selection set and renders it to picPreview.
		/// Every coordinate is a multiple of dia, which comes from the text height, so the sample
		/// scales with the style's text. A text height of 3 gives a dia of 5, an arc radius of 10
		/// and a bottom edge from x 10 to 34.05.
		/// </summary>
		private void Preview(string styleName)
		{
			double textHeight = 0;
			vdDimstyle _DimStyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(styleName);
			// The document's active style is saved here and the previewed style made active; the
			// original is put back after rendering.
			string ActiveDimStyle = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = styleName;
			DrawArea.IsPreview = true;

			// An unknown style name stops here, before any entity is built.
			if (_DimStyle == null)
				return;
			// A non-zero height on the style's text style wins; a zero height, or no text style,
			// falls back to the dim style's own TextHeight.
			if (_DimStyle.TextStyle != null)
			{
				vdTextstyle _TxtStyle = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(_DimStyle.TextStyle);
				textHeight = _TxtStyle.Height;
				if (textHeight == 0)
				{
					textHeight = _DimStyle.TextHeight;
				}
			}
			else
				textHeight = _DimStyle.TextHeight;

			double extLineDist2 = _DimStyle.ExtLineDist2;
			_DimStyle.ExtLineDist2 = extLineDist2 / 4;

			// Example: a text height of 3 gives dia = 3 × 5 / 3 = 5.
			double dia = textHeight * 5 / 3;
			vdSelection selSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("vdpreview");
			// Emptied so that only this sample gets rendered.
			selSet.RemoveAll();

			// Quarter arc from π to 3π/2 about (2dia, 2dia) with radius 2dia. It runs from (0,
			// 2dia) to (2dia, 0) and closes the outline between the left edge and the bottom edge.
			vdArc arc = (vdArc)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_ARC);
			arc.CenterPoint = new double[] { 2 * dia, 2 * dia };
			arc.Radius = 2 * dia;
			arc.StartAngle = Math.PI;
			arc.EndAngle = 3 * Math.PI / 2;
			selSet.AddItem(arc);

			vdCircle circle = (vdCircle)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_CIRCLE);
			circle.CenterPoint = new double[] { (1.5) * dia, (1.5) * dia };
			circle.Radius = 1 * dia;
			selSet.AddItem(circle);

			// Radial dimension on the circle. DefPoint1 is the centre, and the line position is
			// offset dia/√2 on both axes, a distance of exactly dia, so it lies on the circle at
			// 45° down-left.
			vdDimension dimension = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.StyleName = styleName;
			dimension.dimType = VdConstDimType.dim_Radial;
			dimension.DefPoint1 = new double[] { (1.5) * dia, (1.5) * dia };
			dimension.LinePosition = new double[] { (1.5 - 1d / Math.Sqrt(2)) * dia, (1.5 - 1d / Math.Sqrt(2)) * dia };
			dimension.TextPosition = new double[] { 0 * dia, 0.5 * dia };
			dimension.Update();

			DrawArea.LastFigure = dimension;
			selSet.AddItem(dimension);

			double[] sp, ep;

			// The outline runs along the bottom to (6.81dia, 0), slants up to (4.5dia, 4dia),
			// steps through (2.5dia, 4dia) and (2.5dia, 4.5dia) to (0, 4.5dia), then drops to (0,
			// 2dia) where the arc begins.
			sp = new double[] { 2 * dia, 0 * dia };
			ep = new double[] { 6.81 * dia, 0 * dia };
			DrawLine(ref selSet, sp, ep);

			Point2D[] line = null;

			sp = new double[] { 6.81 * dia, 0 * dia };
			ep = new double[] { (4.5) * dia, 4 * dia };
			DrawLine(ref selSet, sp, ep);

			// Dimension along the slanted edge. Geo2D.GetVerticalPoints supplies its line position
			// from the edge's endpoints and half the saved ExtLineDist2, and its first point is
			// used.
			dimension = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.StyleName = styleName;
			dimension.DefPoint1 = new double[] { 6.81 * dia, 0 * dia };
			dimension.DefPoint2 = new double[] { (4.5) * dia, 4 * dia };
			Point2D P1 = new Point2D((4.5) * dia, 4 * dia);
			Point2D P2 = new Point2D(6.81 * dia, 0 * dia);
			line = Geo2D.GetVerticalPoints(P1, P2, extLineDist2 * 0.5, true);
			dimension.LinePosition = new double[] { line[0].x, line[0].y };
			dimension.Update();
			selSet.AddItem(dimension);

			// Diameter-type dimension. DefPoint3 (5.655dia, 2dia) is the midpoint of the slanted
			// edge, because (6.81 + 4.5) / 2 = 5.655 and (0 + 4) / 2 = 2.
			dimension = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.StyleName = styleName;
			dimension.dimType = VdConstDimType.dim_Diameter;
			dimension.DefPoint1 = new double[] { 6.81 * dia, 0 * dia };
			dimension.DefPoint3 = new double[] { 5.655 * dia, 2 * dia };
			dimension.DefPoint4 = new double[] { 4 * dia, 0 };
			dimension.LinePosition = new double[] { 4 * dia, 1 * dia };
			dimension.TextPosition = new double[] { 4 * dia, 1.5 * dia };
			dimension.Update();
			selSet.AddItem(dimension);

			sp = new double[] { (4.5) * dia, 4 * dia };
			ep = new double[] { 2.5 * dia, 4 * dia };
			DrawLine(ref selSet, sp, ep);

			sp = new double[] { 2.5 * dia, 4 * dia };
			ep = new double[] { 2.5 * dia, 4.5 * dia };
			DrawLine(ref selSet, sp, ep);

			sp = new double[] { 2.5 * dia, 4.5 * dia };
			ep = new double[] { 0 * dia, 4.5 * dia };
			DrawLine(ref selSet, sp, ep);

			// Dimension of the top edge, placed at its midpoint x of 1.25dia and half the saved
			// ExtLineDist2 above it.
			dimension = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.StyleName = styleName;
			dimension.DefPoint1 = new double[] { 2.5 * dia, 4.5 * dia };
			dimension.DefPoint2 = new double[] { 0 * dia, 4.5 * dia };
			dimension.LinePosition = new double[] { (1.25) * dia, (4.5) * dia + extLineDist2 * 0.5 };
			selSet.AddItem(dimension);

			sp = new double[] { 0 * dia, 4.5 * dia };
			ep = new double[] { 0 * dia, 2 * dia };
			DrawLine(ref selSet, sp, ep);

			// Dimension of the left edge, placed to its left at x = −0.5 × the saved ExtLineDist2.
			dimension = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.StyleName = styleName;
			dimension.DefPoint1 = new double[] { 0 * dia, 4.5 * dia };
			dimension.DefPoint2 = new double[] { 0 * dia, 2 * dia };
			dimension.LinePosition = new double[] { -0.5 * extLineDist2, 2.25 * dia };
			dimension.Update();
			selSet.AddItem(dimension);

			// Two zero-length lines are set at the corners given by the set's bound extents
			// (elements 0–1 and 2–3). Entity events are frozen while those extents are computed.
			vdLine line1 = (vdLine)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_LINE);
			vdLine line2 = (vdLine)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_LINE);

			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = _DimStyle.StyleName;
			DrawArea.VirtualVdraw.FreezeEntityEvents(1);
			double[] boundBox = (double[])selSet.GetBoundExtends();
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);
			line1.StartPoint = new double[] { boundBox[0], boundBox[1] };
			line1.EndPoint = new double[] { boundBox[0], boundBox[1] };
			line2.StartPoint = new double[] { boundBox[2], boundBox[3] };
			line2.EndPoint = new double[] { boundBox[2], boundBox[3] };
			line1.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			line2.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			selSet.AddItem(line1);
			selSet.AddItem(line2);

			// The set is updated and rendered at the picture box's size, and the result is
			// converted to an Image. The set is then emptied and freed, the preview flag cleared,
			// ExtLineDist2 restored and the saved active style put back.
			selSet.Update();

			ImageConverter _ImgConverter = new ImageConverter();
			picPreview.Image = _ImgConverter.IPictureToImage(selSet.RenderToBitmap(picPreview.Width, picPreview.Height));
			selSet.RemoveAll();
			selSet.Free();

			DrawArea.IsPreview = false;
			_DimStyle.ExtLineDist2 = extLineDist2;
			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = ActiveDimStyle;
		}

		/// <summary>
		/// Adds one line on the document's active layer to the given selection set.
		/// </summary>
		private void DrawLine(ref vdSelection selSet, double[] sPt, double[] ePt)
		{
			vdLine line = (vdLine)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_LINE);
			line.StartPoint = sPt;
			line.EndPoint = ePt;
			line.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			selSet.AddItem(line);
		}

		/// <summary>
		/// Makes the selected style the document's active style and shows its name; double-clicking
		/// a list entry does the same. The preview is not redrawn.
		/// </summary>
		private void uiButtonCur_Click(object sender, System.EventArgs e)
		{
			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = (string)lstDimStyles.SelectedItem;
			lblCurDimStyle.Text = (string)lstDimStyles.SelectedItem;
		}

		private void lstDimStyles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Empty names are not previewed.
			string Style = lstDimStyles.SelectedItem.ToString();
			if (Style != "")
			{
				Preview(Style);
			}
		}

		private void lstDimStyles_DoubleClick(object sender, System.EventArgs e)
		{
			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = (string)lstDimStyles.SelectedItem;
			lblCurDimStyle.Text = (string)lstDimStyles.SelectedItem;
		}

		/// <summary>
		/// Takes a registered NewDimStyleDlg if the dialog manager has one, else creates one. Only
		/// a dialog not yet registered under its Name is given the selected style, manager, owner
		/// and scale, registered by Initialize and shown; an already registered one is left as it
		/// is.
		/// </summary>
		private void uiButtonNew_Click(object sender, System.EventArgs e)
		{
			NORBEVIA.UIProcess.Base.AbstractDialog dlgTarget = null;
			if (this._UIMgr.DialogMgr.isExistDlg("NewDimStyleDlg"))
			{
				if (this._UIMgr.DialogMgr.GetExistingDlg("NewDimStyleDlg", ref dlgTarget))
				{
					newDlg = (NewDimStyleDlg)dlgTarget;
				}
			}
			else
			{
				newDlg = new NewDimStyleDlg(DrawArea);
			}

			if (this._UIMgr.DialogMgr.isExistDlg(newDlg.Name) == false)
			{
				newDlg.selStyle = lstDimStyles.SelectedItem.ToString();
				newDlg._UIManager = this._UIMgr;
				newDlg.Owner = this;
				newDlg.Initialize(this._UIMgr.DialogMgr, newDlg.Name, false);
				newDlg.drawScale = dScale;
				newDlg.Show();
			}
		}

		/// <summary>
		/// Same flow for CadDimStyleDlg opened in modify mode ("M"). Unlike New, the UI manager is
		/// not passed to it.
		/// </summary>
		private void uiButtonMod_Click(object sender, System.EventArgs e)
		{
			NORBEVIA.UIProcess.Base.AbstractDialog dlgTarget = null;
			if (this._UIMgr.DialogMgr.isExistDlg("CadDimStyleDlg"))
			{
				if (this._UIMgr.DialogMgr.GetExistingDlg("CadDimStyleDlg", ref dlgTarget))
				{
					dimDlg = (CadDimStyleDlg)dlgTarget;
				}
			}
			else
			{
				dimDlg = new CadDimStyleDlg(DrawArea);
			}

			if (this._UIMgr.DialogMgr.isExistDlg(dimDlg.Name) == false)
			{
				dimDlg.selStyle = lstDimStyles.SelectedItem.ToString();
				dimDlg.mod = "M";
				dimDlg.Owner = this;
				dimDlg.Initialize(this._UIMgr.DialogMgr, dimDlg.Name, false);
				dimDlg.drawScale = dScale;
				dimDlg.Show();
			}
		}

		/// <summary>
		/// Lets other code redraw the preview for a given style name without changing the list
		/// selection.
		/// </summary>
		public void reLoad(string sName)
		{
			Preview(sName);
		}

		private void lstDimStyles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		/// <summary>
		/// Closes the form, then has the draw tool regenerate its dimensions.
		/// </summary>
		private void uiButtonCls_Click(object sender, EventArgs e)
		{
			this.Close();
			DrawArea.RegenDimension();
		}

		/// <summary>
		/// Escape or Return in the list closes the form. This path does not call RegenDimension.
		/// </summary>
		private void EscKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
			{
				this.Close();
			}
		}
	}
}
