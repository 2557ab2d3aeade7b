/*
 * Edits a drawing's text styles: it lists them, loads the selected one into font, height,
 * width-factor and effect controls, and writes edits back. Construction fills the combos and
 * selects the active style, whose change handler copies it into the controls; rendering waits
 * until Load sets isStarted. Control changes funnel into Preview, which applies the controls to a
 * temporary style through SetStyle, renders sample text and removes that style. The isChecked flag
 * decides whether SetStyle also marks the dialog changed, and Save applies the controls to a real
 * style on Apply, Close or a style switch.
 */
using System;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// TextStyleDlg 的摘要说明。
	/// </summary>
	public class StyleDlg : NORBEVIA.UIProcess.Base.AbstractDialog
	{
		private System.Windows.Forms.GroupBox grBStyleName;
		private System.Windows.Forms.GroupBox grBFont;
		private System.Windows.Forms.GroupBox grBEffects;
		private System.Windows.Forms.GroupBox grBPreview;
		private System.Windows.Forms.ComboBox cboStyleName;
		private System.Windows.Forms.Label lblFontName;
		private System.Windows.Forms.Label lblFontStyle;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.ComboBox cboFontName;
		private System.Windows.Forms.ComboBox cboFontStyle;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtHeight;
		private System.Windows.Forms.CheckBox chkBigFont;
		private System.Windows.Forms.CheckBox chkUpsideDown;
		private System.Windows.Forms.CheckBox chkBackwards;
		private System.Windows.Forms.Label lblWidth;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtWidth;
		private System.Windows.Forms.TextBox txtPreview;
		private System.Windows.Forms.PictureBox picPreview;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private Janus.Windows.EditControls.UIButton uiButtonNew;
		private Janus.Windows.EditControls.UIButton uiButtonRen;
		private Janus.Windows.EditControls.UIButton uiButtonDel;
		private Janus.Windows.EditControls.UIButton uiButtonPreview;
		
		/// <summary>
		/// Guard flag: while true, control events call Preview and SetStyle marks the dialog
		/// changed. Code that changes controls itself sets it false first, so those changes neither
		/// preview nor count as edits. ControlLeaveAndPreview also leaves it false after rejected
		/// input, which makes Apply and Close ignore clicks.
		/// </summary>
		private bool isChecked = true;

		/// <summary>
		/// Drawing tool whose active document supplies the text styles, fonts, layers and
		/// rendering; it stays null when only the parameterless constructor runs.
		/// </summary>
		private DrawLib.VCadDrawTool DrawArea = null;
		private System.Windows.Forms.ComboBox cboBigFont;
		private System.Windows.Forms.ComboBox cboSHXFont;
		private System.Windows.Forms.Label lblBigFont;
		private System.Windows.Forms.Label lblSHXFont;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Most recent New or Rename dialog; a fresh one replaces it on each click of those
		/// buttons.
		/// </summary>
		public NewStyleDlg newDlg;
		
		public StyleDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			
			// Localised captions are applied after InitializeComponent so they replace the
			// designer's English texts; SetStyleAll then applies the shared UI styling to the
			// form's controls.
			TranslatedStrings();
			SetStyleAll();
		}

		/// <summary>
		///  风格转换 
		/// </summary>
        private void SetStyleAll()
        {
            NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetFormControls(this);
        }

		/// <summary>
		/// Each caption comes from a resource key looked up through TC._K; the Apply button is
		/// uiButtonOk, and the Preview group and the Preview button share one key.
		/// </summary>
		private void TranslatedStrings()
		{
			this.Text = NORBEVIA.Resource.TC._K("TEXTSTYLE...");
			this.grBStyleName.Text = NORBEVIA.Resource.TC._K("STYLENAME");
			this.grBFont.Text = NORBEVIA.Resource.TC._K("FONT");
			this.grBEffects.Text = NORBEVIA.Resource.TC._K("EFFECTS");
			this.grBPreview.Text = NORBEVIA.Resource.TC._K("PREVIEW");
			this.uiButtonNew.Text = NORBEVIA.Resource.TC._K("NEW...");
			this.uiButtonRen.Text = NORBEVIA.Resource.TC._K("RENAME...");
			this.uiButtonDel.Text = NORBEVIA.Resource.TC._K("DELETE");
			this.uiButtonOk.Text = NORBEVIA.Resource.TC._K("APPLY");
			this.uiButtonClose.Text = NORBEVIA.Resource.TC._K("CLOSE");
			this.uiButtonCancel.Text = NORBEVIA.Resource.TC._K("CANCEL");
			this.lblFontName.Text = NORBEVIA.Resource.TC._K("FONTNAME");
			this.lblFontStyle.Text = NORBEVIA.Resource.TC._K("FONTSTYLE");
			this.lblHeight.Text = NORBEVIA.Resource.TC._K("HEIGHT");
			this.chkUpsideDown.Text = NORBEVIA.Resource.TC._K("UPSIDEDOWN");
			this.chkBackwards.Text = NORBEVIA.Resource.TC._K("BACKWARDS");
			this.lblWidth.Text = NORBEVIA.Resource.TC._K("WIDTHFACTOR");
			this.uiButtonPreview.Text = NORBEVIA.Resource.TC._K("PREVIEW");
			this.lblSHXFont.Text = NORBEVIA.Resource.TC._K("SHXFONTNAME");
			this.lblBigFont.Text = NORBEVIA.Resource.TC._K("BIGFONTNAME");
			this.chkBigFont.Text = NORBEVIA.Resource.TC._K("USEBIGFONT");
		}

		/// <summary>
		/// Main constructor: runs the parameterless one for layout and captions, then stores the
		/// tool before initForm, because every init step reads the tool's active document.
		/// </summary>
		public StyleDlg(DrawLib.VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;

			this.initForm();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on explicit disposal; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.grBStyleName = new System.Windows.Forms.GroupBox();
			this.uiButtonDel = new Janus.Windows.EditControls.UIButton();
			this.uiButtonRen = new Janus.Windows.EditControls.UIButton();
			this.uiButtonNew = new Janus.Windows.EditControls.UIButton();
			this.cboStyleName = new System.Windows.Forms.ComboBox();
			this.grBFont = new System.Windows.Forms.GroupBox();
			this.cboFontStyle = new System.Windows.Forms.ComboBox();
			this.cboBigFont = new System.Windows.Forms.ComboBox();
			this.cboFontName = new System.Windows.Forms.ComboBox();
			this.cboSHXFont = new System.Windows.Forms.ComboBox();
			this.chkBigFont = new System.Windows.Forms.CheckBox();
			this.txtHeight = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblFontStyle = new System.Windows.Forms.Label();
			this.lblFontName = new System.Windows.Forms.Label();
			this.lblSHXFont = new System.Windows.Forms.Label();
			this.lblBigFont = new System.Windows.Forms.Label();
			this.grBEffects = new System.Windows.Forms.GroupBox();
			this.txtWidth = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblWidth = new System.Windows.Forms.Label();
			this.chkBackwards = new System.Windows.Forms.CheckBox();
			this.chkUpsideDown = new System.Windows.Forms.CheckBox();
			this.grBPreview = new System.Windows.Forms.GroupBox();
			this.uiButtonPreview = new Janus.Windows.EditControls.UIButton();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.txtPreview = new System.Windows.Forms.TextBox();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.uiButtonClose = new Janus.Windows.EditControls.UIButton();
			this.grBStyleName.SuspendLayout();
			this.grBFont.SuspendLayout();
			this.grBEffects.SuspendLayout();
			this.grBPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// grBStyleName
			// 
			this.grBStyleName.BackColor = System.Drawing.Color.Transparent;
			this.grBStyleName.Controls.Add(this.uiButtonDel);
			this.grBStyleName.Controls.Add(this.uiButtonRen);
			this.grBStyleName.Controls.Add(this.uiButtonNew);
			this.grBStyleName.Controls.Add(this.cboStyleName);
			this.grBStyleName.Location = new System.Drawing.Point(12, 7);
			this.grBStyleName.Name = "grBStyleName";
			this.grBStyleName.Size = new System.Drawing.Size(423, 50);
			this.grBStyleName.TabIndex = 0;
			this.grBStyleName.TabStop = false;
			this.grBStyleName.Text = "Style Name";
			// 
			// uiButtonDel
			// 
			this.uiButtonDel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.uiButtonDel.Location = new System.Drawing.Point(337, 17);
			this.uiButtonDel.Name = "uiButtonDel";
			this.uiButtonDel.Size = new System.Drawing.Size(76, 24);
			this.uiButtonDel.TabIndex = 21;
			this.uiButtonDel.Text = "Delete";
			this.uiButtonDel.UseThemes = false;
			this.uiButtonDel.Click += new System.EventHandler(this.uiButtonDel_Click);
			// 
			// uiButtonRen
			// 
			this.uiButtonRen.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.uiButtonRen.Location = new System.Drawing.Point(256, 17);
			this.uiButtonRen.Name = "uiButtonRen";
			this.uiButtonRen.Size = new System.Drawing.Size(76, 24);
			this.uiButtonRen.TabIndex = 20;
			this.uiButtonRen.Text = "Rename";
			this.uiButtonRen.UseThemes = false;
			this.uiButtonRen.Click += new System.EventHandler(this.uiButtonRen_Click);
			// 
			// uiButtonNew
			// 
			this.uiButtonNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.uiButtonNew.Location = new System.Drawing.Point(175, 17);
			this.uiButtonNew.Name = "uiButtonNew";
			this.uiButtonNew.Size = new System.Drawing.Size(76, 24);
			this.uiButtonNew.TabIndex = 19;
			this.uiButtonNew.Text = "New";
			this.uiButtonNew.UseThemes = false;
			this.uiButtonNew.Click += new System.EventHandler(this.uiButtonNew_Click);
			// 
			// cboStyleName
			// 
			this.cboStyleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStyleName.Location = new System.Drawing.Point(8, 20);
			this.cboStyleName.Name = "cboStyleName";
			this.cboStyleName.Size = new System.Drawing.Size(159, 20);
			this.cboStyleName.TabIndex = 0;
			this.cboStyleName.SelectedIndexChanged += new System.EventHandler(this.cboStyleName_SelectedIndexChanged);
			this.cboStyleName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboStyleName_KeyDown);
			this.cboStyleName.Click += new System.EventHandler(this.cboStyleName_Click);
			// 
			// grBFont
			// 
			this.grBFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left));
			this.grBFont.BackColor = System.Drawing.Color.Transparent;
			this.grBFont.Controls.Add(this.cboFontStyle);
			this.grBFont.Controls.Add(this.cboBigFont);
			this.grBFont.Controls.Add(this.cboFontName);
			this.grBFont.Controls.Add(this.cboSHXFont);
			this.grBFont.Controls.Add(this.chkBigFont);
			this.grBFont.Controls.Add(this.txtHeight);
			this.grBFont.Controls.Add(this.lblHeight);
			this.grBFont.Controls.Add(this.lblFontStyle);
			this.grBFont.Controls.Add(this.lblFontName);
			this.grBFont.Controls.Add(this.lblSHXFont);
			this.grBFont.Controls.Add(this.lblBigFont);
			this.grBFont.Location = new System.Drawing.Point(13, 63);
			this.grBFont.Name = "grBFont";
			this.grBFont.Size = new System.Drawing.Size(422, 85);
			this.grBFont.TabIndex = 1;
			this.grBFont.TabStop = false;
			this.grBFont.Text = "Font";
			// 
			// cboFontStyle
			// 
			this.cboFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontStyle.Location = new System.Drawing.Point(174, 36);
			this.cboFontStyle.Name = "cboFontStyle";
			this.cboFontStyle.Size = new System.Drawing.Size(143, 20);
			this.cboFontStyle.TabIndex = 4;
			this.cboFontStyle.SelectedIndexChanged += new System.EventHandler(this.cboFontStyle_SelectedIndexChanged);
			this.cboFontStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboFontStyle_KeyDown);
			// 
			// cboBigFont
			// 
			this.cboBigFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBigFont.Location = new System.Drawing.Point(174, 36);
			this.cboBigFont.Name = "cboBigFont";
			this.cboBigFont.Size = new System.Drawing.Size(143, 20);
			this.cboBigFont.TabIndex = 22;
			this.cboBigFont.SelectedIndexChanged += new System.EventHandler(this.cboBigFont_SelectedIndexChanged);
			// 
			// cboFontName
			// 
			this.cboFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontName.Location = new System.Drawing.Point(9, 36);
			this.cboFontName.Name = "cboFontName";
			this.cboFontName.Size = new System.Drawing.Size(157, 20);
			this.cboFontName.TabIndex = 3;
			this.cboFontName.SelectedIndexChanged += new System.EventHandler(this.cboFontName_SelectedIndexChanged);
			this.cboFontName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboFontName_KeyDown);
			// 
			// cboSHXFont
			// 
			this.cboSHXFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSHXFont.Location = new System.Drawing.Point(9, 36);
			this.cboSHXFont.Name = "cboSHXFont";
			this.cboSHXFont.Size = new System.Drawing.Size(157, 20);
			this.cboSHXFont.TabIndex = 21;
			this.cboSHXFont.SelectedIndexChanged += new System.EventHandler(this.cboSHXFont_SelectedIndexChanged);
			// 
			// chkBigFont
			// 
			this.chkBigFont.Location = new System.Drawing.Point(9, 62);
			this.chkBigFont.Name = "chkBigFont";
			this.chkBigFont.Size = new System.Drawing.Size(147, 15);
			this.chkBigFont.TabIndex = 6;
			this.chkBigFont.Text = "Use Big Font";
			this.chkBigFont.CheckedChanged += new System.EventHandler(this.chkBigFont_CheckedChanged);
			this.chkBigFont.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkBigFont_KeyDown);
			// 
			// txtHeight
			// 
			this.txtHeight.IsDouble = true;
			this.txtHeight.IsInteger = false;
			this.txtHeight.IsPositiveOnly = true;
			this.txtHeight.Location = new System.Drawing.Point(324, 36);
			this.txtHeight.Max = 0;
			this.txtHeight.Min = 0;
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size(88, 19);
			this.txtHeight.TabIndex = 5;
			this.txtHeight.ZeroAcceptable = false;
			this.txtHeight.Leave += new System.EventHandler(this.txtHeight_Leave);
			this.txtHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHeight_KeyDown);
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(324, 19);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(84, 18);
			this.lblHeight.TabIndex = 2;
			this.lblHeight.Text = "Height:";
			// 
			// lblFontStyle
			// 
			this.lblFontStyle.Location = new System.Drawing.Point(174, 19);
			this.lblFontStyle.Name = "lblFontStyle";
			this.lblFontStyle.Size = new System.Drawing.Size(108, 18);
			this.lblFontStyle.TabIndex = 1;
			this.lblFontStyle.Text = "Font Style:";
			// 
			// lblFontName
			// 
			this.lblFontName.Location = new System.Drawing.Point(9, 19);
			this.lblFontName.Name = "lblFontName";
			this.lblFontName.Size = new System.Drawing.Size(93, 18);
			this.lblFontName.TabIndex = 0;
			this.lblFontName.Text = "Font Name:";
			// 
			// lblSHXFont
			// 
			this.lblSHXFont.Location = new System.Drawing.Point(9, 19);
			this.lblSHXFont.Name = "lblSHXFont";
			this.lblSHXFont.Size = new System.Drawing.Size(93, 18);
			this.lblSHXFont.TabIndex = 19;
			this.lblSHXFont.Text = "SHX Font:";
			// 
			// lblBigFont
			// 
			this.lblBigFont.Location = new System.Drawing.Point(174, 19);
			this.lblBigFont.Name = "lblBigFont";
			this.lblBigFont.Size = new System.Drawing.Size(108, 18);
			this.lblBigFont.TabIndex = 20;
			this.lblBigFont.Text = "Big Font:";
			// 
			// grBEffects
			// 
			this.grBEffects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grBEffects.BackColor = System.Drawing.Color.Transparent;
			this.grBEffects.Controls.Add(this.txtWidth);
			this.grBEffects.Controls.Add(this.lblWidth);
			this.grBEffects.Controls.Add(this.chkBackwards);
			this.grBEffects.Controls.Add(this.chkUpsideDown);
			this.grBEffects.Location = new System.Drawing.Point(13, 154);
			this.grBEffects.Name = "grBEffects";
			this.grBEffects.Size = new System.Drawing.Size(256, 101);
			this.grBEffects.TabIndex = 2;
			this.grBEffects.TabStop = false;
			this.grBEffects.Text = "Effects";
			// 
			// txtWidth
			// 
			this.txtWidth.IsDouble = true;
			this.txtWidth.IsInteger = false;
			this.txtWidth.IsPositiveOnly = true;
			this.txtWidth.Location = new System.Drawing.Point(195, 32);
			this.txtWidth.Max = 0;
			this.txtWidth.Min = 0;
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(43, 19);
			this.txtWidth.TabIndex = 4;
			this.txtWidth.ZeroAcceptable = false;
			this.txtWidth.Leave += new System.EventHandler(this.txtWidth_Leave);
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			this.txtWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWidth_KeyDown);
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point(117, 35);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(72, 12);
			this.lblWidth.TabIndex = 3;
			this.lblWidth.Text = "Width Factor:";
			// 
			// chkBackwards
			// 
			this.chkBackwards.Location = new System.Drawing.Point(9, 59);
			this.chkBackwards.Name = "chkBackwards";
			this.chkBackwards.Size = new System.Drawing.Size(96, 24);
			this.chkBackwards.TabIndex = 1;
			this.chkBackwards.Text = "Backwards";
			this.chkBackwards.CheckedChanged += new System.EventHandler(this.chkBackwards_CheckedChanged);
			this.chkBackwards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkBackwards_KeyDown);
			// 
			// chkUpsideDown
			// 
			this.chkUpsideDown.Location = new System.Drawing.Point(9, 29);
			this.chkUpsideDown.Name = "chkUpsideDown";
			this.chkUpsideDown.Size = new System.Drawing.Size(102, 24);
			this.chkUpsideDown.TabIndex = 0;
			this.chkUpsideDown.Text = "Upside down";
			this.chkUpsideDown.CheckedChanged += new System.EventHandler(this.chkUpsideDown_CheckedChanged);
			this.chkUpsideDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkUpsideDown_KeyDown);
			// 
			// grBPreview
			// 
			this.grBPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grBPreview.BackColor = System.Drawing.Color.Transparent;
			this.grBPreview.Controls.Add(this.uiButtonPreview);
			this.grBPreview.Controls.Add(this.picPreview);
			this.grBPreview.Controls.Add(this.txtPreview);
			this.grBPreview.Location = new System.Drawing.Point(275, 154);
			this.grBPreview.Name = "grBPreview";
			this.grBPreview.Size = new System.Drawing.Size(250, 101);
			this.grBPreview.TabIndex = 3;
			this.grBPreview.TabStop = false;
			this.grBPreview.Text = "Preview";
			// 
			// uiButtonPreview
			// 
			this.uiButtonPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonPreview.Location = new System.Drawing.Point(156, 71);
			this.uiButtonPreview.Name = "uiButtonPreview";
			this.uiButtonPreview.Size = new System.Drawing.Size(80, 24);
			this.uiButtonPreview.TabIndex = 19;
			this.uiButtonPreview.Text = "Preview";
			this.uiButtonPreview.UseThemes = false;
			this.uiButtonPreview.Click += new System.EventHandler(this.uiButtonPreview_Click);
			// 
			// picPreview
			// 
			this.picPreview.Location = new System.Drawing.Point(17, 18);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(219, 48);
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPreview.TabIndex = 2;
			this.picPreview.TabStop = false;
			// 
			// txtPreview
			// 
			this.txtPreview.Location = new System.Drawing.Point(17, 73);
			this.txtPreview.Name = "txtPreview";
			this.txtPreview.Size = new System.Drawing.Size(87, 19);
			this.txtPreview.TabIndex = 0;
			this.txtPreview.Text = "AaBbCcDEe";
			// 
			// uiButtonOk
			// 
			this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonOk.Location = new System.Drawing.Point(445, 12);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 18;
			this.uiButtonOk.Text = "Apply";
			this.uiButtonOk.UseThemes = false;
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			// 
			// uiButtonCancel
			// 
			this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(445, 71);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 17;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.UseThemes = false;
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
			// 
			// uiButtonClose
			// 
			this.uiButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonClose.Location = new System.Drawing.Point(445, 41);
			this.uiButtonClose.Name = "uiButtonClose";
			this.uiButtonClose.Size = new System.Drawing.Size(80, 24);
			this.uiButtonClose.TabIndex = 23;
			this.uiButtonClose.Text = "Close";
			this.uiButtonClose.UseThemes = false;
			this.uiButtonClose.Click += new System.EventHandler(this.uiButtonClose_Click);
			// 
			// StyleDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(537, 266);
			this.Controls.Add(this.uiButtonClose);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.Controls.Add(this.grBPreview);
			this.Controls.Add(this.grBEffects);
			this.Controls.Add(this.grBFont);
			this.Controls.Add(this.grBStyleName);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "StyleDlg";
			this.ShowInTaskbar = false;
			this.Text = "Text Style";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StyleDlg_KeyDown);
			this.Load += new System.EventHandler(this.TextStyleDlg_Load);
			this.grBStyleName.ResumeLayout(false);
			this.grBFont.ResumeLayout(false);
			this.grBFont.PerformLayout();
			this.grBEffects.ResumeLayout(false);
			this.grBEffects.PerformLayout();
			this.grBPreview.ResumeLayout(false);
			this.grBPreview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region "Global Variable"

		/// <summary>
		/// Index in cboStyleName of the document's active text style, found by initTextStyleList;
		/// it keeps its earlier value when no style name matches.
		/// </summary>
		private int startStyleIndex = 0;
		private Janus.Windows.EditControls.UIButton uiButtonClose;
		
		/// <summary>
		/// UI manager supplying the owner form, the dialog manager and the ShowDialog argument for
		/// the New and Rename dialog; set only through the write-only _UIManager property.
		/// </summary>
		protected NORBEVIA.UIProcess.Base.IUIManager _UIMgr;
		/// <summary>
		/// True once a user edit has gone through SetStyle with isChecked set; cleared on a style
		/// switch and after saving.
		/// </summary>
		private bool isChange;
		/// <summary>
		/// Name of the style shown when the user clicked the style combo, recorded by
		/// cboStyleName_Click; the switch handler saves pending edits into this style.
		/// </summary>
		private string beTextStyle;
		/// <summary>
		/// Set in the Load handler; until then Preview returns at once, so the initial selection
		/// made in the constructor fills the controls without rendering.
		/// </summary>
		private bool isStarted;
		/// <summary>
		/// Height and width texts captured at Load; ControlLeaveAndPreview puts them back when the
		/// user enters a value that fails the number check.
		/// </summary>
		private string originHeight;
		private string originWidth;
		

		/// <summary>
		///  for UIManager
		/// </summary>
		public NORBEVIA.UIProcess.Base.IUIManager _UIManager
		{
			set
			{
				this._UIMgr = value;
			}
		}

		#endregion

		/// <summary>
		/// Order matters: the style list and the font combos must be filled before the style is
		/// selected, because selecting it raises SelectedIndexChanged, which picks matching entries
		/// in the font combos.
		/// </summary>
		private void initForm()
		{
			this.initTextStyleList();
			this.initFontList();
			this.SetActiveTextStyle();
		}

		/// <summary>
		/// Rebuilds the style combo from the document's TextStyles, so combo index i matches
		/// TextStyles[i] at the time of the call. Example: styles STANDARD, A, B with B active give
		/// items in that order and startStyleIndex 2.
		/// </summary>
		private void initTextStyleList()
		{
			cboStyleName.Items.Clear();

			VDrawI5.vdTextstyles temTextStyles = this.DrawArea.VirtualVdraw.ActiveDocument.TextStyles;
			int iCount = temTextStyles.Count;
			string ActiveStyle = this.DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;

			for(int i = 0; i < iCount; i++)
			{
				cboStyleName.Items.Add(temTextStyles[i].StyleName);
				if(ActiveStyle == temTextStyles[i].StyleName)
				{
					startStyleIndex = i;
				}
			}
		}

		/// <summary>
		/// Setting SelectedIndex raises cboStyleName_SelectedIndexChanged, which loads that style
		/// into the controls.
		/// </summary>
		private void SetActiveTextStyle()
		{
			cboStyleName.SelectedIndex = startStyleIndex;
		}

		/// <summary>
		/// Sets the document's support path to ..\data\CADSupport\Font relative to the startup
		/// folder before GetFonts fills the three font arrays by reference; each array is
		/// null-checked, cast to string[], sorted and loaded into its combo.
		/// </summary>
		private void initFontList()
		{
			object computedFonts = null;
			object shxFonts = null;
			object bigFonts = null;

			System.IO.DirectoryInfo temStartDir = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
			string ssupportpath = temStartDir.FullName + "\\..\\data\\CADSupport\\Font";
			DrawArea.VirtualVdraw.ActiveDocument.SupportPath = ssupportpath;

			DrawArea.VirtualVdraw.Utility.GetFonts(ref computedFonts,ref shxFonts,ref bigFonts);

			//update font name combo
			if(computedFonts != null)
			{
				// The font-name combo lists the computed fonts and the SHX fonts together in one
				// sorted list; this whole block is skipped when computedFonts is null, even if SHX
				// fonts exist.
				System.Collections.ArrayList fontNames = new System.Collections.ArrayList();
				string[] temStrArr1 = (string[])computedFonts;
				for(int i = 0; i < temStrArr1.Length; i++)
				{
					fontNames.Add(temStrArr1[i]);
				}
				if(shxFonts != null)
				{
					string[] temStrArr2 = (string[])shxFonts;
					for(int i = 0; i < temStrArr2.Length; i++)
					{
						fontNames.Add(temStrArr2[i]);
					}
				}
				fontNames.Sort();
				for(int i = 0;i < fontNames.Count; i++)
				{
					this.cboFontName.Items.Add(fontNames[i]);
				}
			}

			//update font style combo
			this.cboFontStyle.Items.Clear();
			// Regular (0) is added first, then each enum value that numberToExtra recognises;
			// values it maps to an empty string are left out.
			string str = this.numberToExtra(0);
			this.cboFontStyle.Items.Add(str);

			foreach(VDrawI5.VdConstTxtStylExtra val in System.Enum.GetValues(typeof(VDrawI5.VdConstTxtStylExtra)))
			{
				str = this.numberToExtra((int)val);
				if(str != "")
				{
					this.cboFontStyle.Items.Add(str);
				}
			}

			//update SHX font name combo
			if(shxFonts != null)
			{
				// SHX names alone also fill cboSHXFont, the combo shown while the big-font
				// checkbox is on.
				System.Collections.ArrayList shxFontNames = new System.Collections.ArrayList();
				string[] temStrArr2 = (string[])shxFonts;
				for(int i = 0; i < temStrArr2.Length; i++)
				{
					shxFontNames.Add(temStrArr2[i]);
				}
				shxFontNames.Sort();
				for(int i = 0;i < shxFontNames.Count; i++)
				{
					this.cboSHXFont.Items.Add(shxFontNames[i]);
				}
			}

			//update Big font combo
			if(bigFonts != null)
			{
				System.Collections.ArrayList bigFontNames = new System.Collections.ArrayList();
				string[] temStrArr1 = (string[])bigFonts;
				for(int i = 0; i < temStrArr1.Length; i++)
				{
					bigFontNames.Add(temStrArr1[i]);
				}
				bigFontNames.Sort();
				for(int i = 0;i < bigFontNames.Count; i++)
				{
					this.cboBigFont.Items.Add(bigFontNames[i]);
				}
			}
		}

		/// <summary>
		/// Runs on each change of the style selection, including the one made during construction.
		/// If edits are pending it offers to save them to the previously selected style, then finds
		/// the newly selected style by name and copies its font files, extra style, height, effects
		/// and width factor into the controls before refreshing the preview.
		/// </summary>
		private void cboStyleName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			VDrawI5.vdTextstyles temTextStyles = DrawArea.VirtualVdraw.ActiveDocument.TextStyles;
			VDrawI5.vdTextstyle temSTyle=null;

			if(isChange == true)
			{				
				if(NORBEVIA.UIProcess.Base.MessageBoxEx.Show(NORBEVIA.Resource.TC._K("THECURRENTSTYLEHASBEENMODIFIED") + "\n" +
					NORBEVIA.Resource.TC._K("DOYOUWANTTOSAVEYOURCHANGES"),
					NORBEVIA.Resource.TC._K("QUESTION"),
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					this.Save(this.beTextStyle);
				}
			}

			/*如果this.cboStyleName.SelectedIndex的下标超过数组边界，返回-1。
			 * 例如，cboStyleName.Items 的Count是10，但目前当前选择cboStyleName.SelectedIndex为11（通过键盘输入），则
			 * 就会为-1，程序不会顺利运行。
			*/

			string temStyleName = this.cboStyleName.Text;

			// Looks the style up by its name rather than by combo index; the first style with that
			// name is used.
			for(int i = 0; i < temTextStyles.Count; i++)
			{
				if(temStyleName == temTextStyles[i].StyleName)
				{
					temSTyle = temTextStyles[i];
					break;
				}
			}
			string temFontFile = temSTyle.FontFile;
			string temBigFontFile = temSTyle.BigFontFile;

            // A font file name containing "shx" in any letter case is treated as an SHX font: the
            // SHX combo is used, and the big-font box is checked only when the style also has a
            // big font file. Otherwise the font-name combo is used and big-font mode is turned
            // off.
            if (temFontFile.ToLower().IndexOf("shx") >= 0)
			{
				if (temBigFontFile.Length != 0)
				{
					this.chkBigFont.Enabled = true;
	
					//遗憾的是，目前没有找到一个合适的bool型变量控制this.chkBigFont触发的事件
					this.isChecked = false;
					// Checking the box raises chkBigFont_CheckedChanged, which swaps the visible
					// font controls to the SHX and big-font pair.
					this.chkBigFont.Checked = true;
					this.isChecked = true;				
	
					this.SelectCombo(this.cboBigFont, temBigFontFile);
				}
				this.SelectCombo(this.cboSHXFont, temFontFile);
			}
			else
			{
				this.chkBigFont.Enabled = false;
				
				this.isChecked = false;
				this.chkBigFont.Checked = false;
				this.isChecked = true;
				this.SelectCombo(this.cboFontName, temFontFile);
			}

			// The stored Extra value is shown through its localised name; a value numberToExtra
			// does not know yields an empty string, which SelectCombo does not find, so the first
			// entry (Regular) is selected.
			short temExtra = temSTyle.Extra;
			string temStrExtra = this.numberToExtra(temExtra);
			this.SelectCombo(this.cboFontStyle, temStrExtra);

			double temHeight = temSTyle.Height;
			this.txtHeight.Text = Convert.ToString(temHeight);

			// The style's flag is shown through the two effect checkboxes; CheckEffect holds the
			// value mapping.
			int EffFlag = (int)temSTyle.flag;
			this.CheckEffect(EffFlag);

			if(temSTyle.Height == 0)
			{
				temSTyle.Height = 100;
			}
			this.txtWidth.Text = Convert.ToString(temSTyle.WidthFactor);

			// Preview runs with isChecked false so that rendering the loaded style does not mark
			// it as changed.
			this.isChecked = false;
			Preview();
			this.isChecked = true;

			//因为之前EVENTS会对styles有改变，导致isChange 改变[NORBEVIA.Resource.TC._K("TO_NOT_SYN);
			//改变后，切换会出现不SYNCHRONIZED的错误，所有在有风格名改变的时候，
			//把CHANGE变量设为FALSE并且把OK按钮禁用。
			if (temSTyle.StyleName == "STANDARD")
			{
				this.uiButtonDel.Enabled = false;
				this.uiButtonRen.Enabled = false;
			}
			else
			{
				this.uiButtonDel.Enabled = true;
				this.uiButtonRen.Enabled = true;
			}

			// Setting the controls above can raise change events that mark the style modified;
			// clearing isChange and disabling Apply here means that merely switching styles counts
			// as no edit.
			this.isChange = false;
			this.uiButtonOk.Enabled = false;
		}

		/// <summary>
		/// Maps the style flag to the checkboxes: 2 is backwards, 4 upside down, 6 both and 0
		/// neither; any other value leaves the checkboxes as they were.
		/// </summary>
		private void CheckEffect(int effect)
		{
			switch (effect)
			{
				case 2:
					this.chkBackwards.Checked = true;
					this.chkUpsideDown.Checked = false;
					break;
				case 4:
					this.chkBackwards.Checked = false;
					this.chkUpsideDown.Checked = true;
					break;
				case 0:
					this.chkBackwards.Checked = false;
					this.chkUpsideDown.Checked = false;
					break;
				case 6:
					this.chkBackwards.Checked = true;
					this.chkUpsideDown.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Inverse of CheckEffect: backwards adds 2 and upside down adds 4, so both checked gives
		/// 6.
		/// </summary>
		private int CheckedEffect()
		{
			int iTem = 0;
			if(this.chkBackwards.Checked == true)
			{
				iTem = iTem + 2;
			}
			if(this.chkUpsideDown.Checked == true)
			{
				iTem = iTem + 4;
			}
			return iTem;
		}

		/// <summary>
		/// Returns the localised label for 0 (regular) and for the bold, italic and underline enum
		/// values, and an empty string for anything else; ExtraToNumber reverses it by comparing
		/// against the same localised strings.
		/// </summary>
		private string numberToExtra(int intStyle)
		{
			string str = "";

			switch (intStyle)
			{
				case 0:
					str = NORBEVIA.Resource.TC._K("REGULAR");
					break;
				case (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleBold:
					str = NORBEVIA.Resource.TC._K("BOLD");
					break;
				case (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleItalic:
					str = NORBEVIA.Resource.TC._K("ITALIC");
					break;
				case (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleUnderLine:
					str = NORBEVIA.Resource.TC._K("UNDERLINE");
					break;
				default:
					str = "";
					break;
			}

			return str;
		}

		/// <summary>
		/// Text that matches none of the labels, including an empty selection, returns 0 (regular).
		/// </summary>
		private int ExtraToNumber(string sStyle)
		{
			int iYle = 0;

			if(sStyle == NORBEVIA.Resource.TC._K("REGULAR"))
			{
				iYle = 0;
				return iYle;
			}

			if(sStyle == NORBEVIA.Resource.TC._K("BOLD"))
			{
				iYle = (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleBold;
				return iYle;
			}
			if(sStyle == NORBEVIA.Resource.TC._K("ITALIC"))
			{
				iYle = (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleItalic;
				return iYle;
			}
			if(sStyle == NORBEVIA.Resource.TC._K("UNDERLINE"))
			{
				iYle = (int)VDrawI5.VdConstTxtStylExtra.VdTextStyleUnderLine;
				return iYle;
			}

			return iYle;
		}

		//选择相应的COMBO数据
		private void SelectCombo(System.Windows.Forms.ComboBox cbo, string selText)
		{
			// isChecked is cleared so the SelectedIndexChanged raised by the selection does not
			// preview, and it is set back to true afterwards whatever its value was before the
			// call.
			this.isChecked = false;

			// Selects the last item whose text equals selText, or index 0 when none matches.
			// Example: items Arial and Simplex.shx with selText "Romans.shx" select Arial.
			int selIndex = 0;
			int iCount = cbo.Items.Count;

			for(int i=0; i < iCount; i++)
			{
				if(selText == cbo.Items[i].ToString())
				{
					selIndex = i;
				}
			}

			cbo.SelectedIndex = selIndex;

			this.isChecked = true;
		}

		/// <summary>
		/// Writes the controls into the given style: effects flag, height, then either the SHX and
		/// big font files in big-font mode or the font name and its extra style, so Extra is left
		/// untouched in big-font mode. Update and Redraw follow, and when isChecked is true the
		/// dialog is marked changed and Apply enabled. Both the temporary preview style and real
		/// saves go through here.
		/// </summary>
		private void SetStyle(ref VDrawI5.vdTextstyle temstyle)
		{
		    temstyle.flag = (VDrawI5.VdConstTextstyleFlag)(CheckedEffect());
		    temstyle.Height = Convert.ToDouble(this.txtHeight.Text);			
			if(this.chkBigFont.Checked == true)
			{
				temstyle.FontFile = this.cboSHXFont.Text;
				temstyle.BigFontFile = this.cboBigFont.Text;
			}
			else
			{
				temstyle.FontFile = this.cboFontName.Text;
				int iExtra = ExtraToNumber(this.cboFontStyle.Text);
				temstyle.Extra = (short)iExtra;
			}

			// An empty width box gives Height/Height, a width factor of 1 for any nonzero height.
			if(this.txtWidth.Text.Length == 0)
			{
				temstyle.WidthFactor = temstyle.Height/temstyle.Height;
			}
			else
			{
				temstyle.WidthFactor = Convert.ToDouble(this.txtWidth.Text);
			}

			temstyle.Update();
			DrawArea.Redraw();

			if(this.isChecked == true)
			{
				this.uiButtonOk.Enabled = true;
				this.isChange = true;
			}
		}

		/// <summary>
		/// Renders the current control values without touching the edited style: a temporary style
		/// named tempStyle receives them through SetStyle, a text entity using it and two line
		/// entities go into a selection rendered at the picture box's size, and the temporary style
		/// is removed again. The active text style is then reset to the combo's selection.
		/// </summary>
		private void Preview()
		{
			if(!this.isStarted)
			{
				return;
			}

			VDrawI5.vdTextstyles sObjs = DrawArea.VirtualVdraw.ActiveDocument.TextStyles;
			VDrawI5.vdTextstyle temStyle = sObjs.Add("tempStyle");

			SetStyle(ref temStyle);

			VDrawI5.vdSelection previewSelect = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("vdpreview");
			VDrawI5.vdText temText = (VDrawI5.vdText)DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_TEXT);
			VDrawI5.vdLine temLineDown = (VDrawI5.vdLine)DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_LINE);
			VDrawI5.vdLine temLineUp = (VDrawI5.vdLine)DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_LINE);
			temText.TextString = txtPreview.Text;
			temText.StyleName = temStyle.StyleName;
			temText.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			temText.WidthFactor = temStyle.WidthFactor;

			previewSelect.RemoveAll();
			previewSelect.AddItem(temText);

			object varObj = temText.GetBoundingBox();
			double[] bounds = (double[])varObj;

			// H is bounds[2] minus bounds[0], and the two line points sit 20% of H beyond the
			// first and second corner of the bounds. Example: bounds 0, 0, 10, 2 give H = 10, a
			// lower point at (-2, -2) and an upper one at (12, 4).
			double H = bounds[2] - bounds[0];
			double Offset = 0.2;

			temLineDown.StartPoint = new double[] { bounds[0] - H*Offset, bounds[1] - H*Offset };
			temLineDown.EndPoint = new double[] { bounds[0] - H*Offset, bounds[1] - H*Offset };
			temLineUp.StartPoint = new double[] { bounds[2] + H*Offset, bounds[3] + H*Offset };
			temLineUp.EndPoint = new double[] { bounds[2] + H*Offset, bounds[3] + H*Offset };
			temLineDown.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			temLineUp.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;

			previewSelect.AddItem(temLineDown);
			previewSelect.AddItem(temLineUp);
			previewSelect.Update();

			ImageConverter imgConverter = new ImageConverter();
			// The rendered result goes through the nested ImageConverter to become a
			// System.Drawing.Image for the picture box.
			picPreview.Image = imgConverter.IPictureToImage(previewSelect.RenderToBitmap(picPreview.Width, picPreview.Height));

			// The selection is emptied and freed and the temporary style removed, so repeated
			// previews do not leave these objects in the document.
			previewSelect.RemoveAll();
			previewSelect.Free();

			DrawArea.VirtualVdraw.ActiveDocument.TextStyles.RemoveItem(temStyle);
			DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle = cboStyleName.Text;
		}

		/// <summary>
		/// Runs after the constructor has loaded the initial style. Delete starts disabled whatever
		/// the style, and Rename only for STANDARD. isStarted is set here so Preview starts
		/// working, and the height and width texts captured now become the fallback values for
		/// rejected input.
		/// </summary>
		private void TextStyleDlg_Load(object sender, System.EventArgs e)
		{
			this.uiButtonOk.Enabled = false;
			this.uiButtonDel.Enabled = false;

			if(this.cboStyleName.Text == "STANDARD")
			{
				this.uiButtonRen.Enabled = false;
			}

			this.isStarted = true;
			cboStyleName.Focus();
			originHeight = this.txtHeight.Text;
			originWidth = this.txtWidth.Text;

			this.isChecked = false;
			this.Preview();
			this.isChecked = true;
		}

		/// <summary>
		/// Big-font mode is offered only when the chosen name contains "shx" in any letter case.
		/// </summary>
		private void cboFontName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string temFontName = cboFontName.Text;
            if (temFontName.ToLower().IndexOf("shx") >= 0)
			{
				this.chkBigFont.Enabled = true;
			}
			else
			{
				this.chkBigFont.Enabled = false;
			}

			if(this.isChecked == true)
			{
				Preview();
			}
		}

		private void cboSHXFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		private void cboFontStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		private void cboBigFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		/// <summary>
		/// Swaps the two control pairs that share the same positions: big-font mode shows the SHX
		/// and big-font combos, otherwise the font name and style combos. The current font name is
		/// carried to the other combo by text, falling back to its first item when absent, and the
		/// big-font combo gets its first item if nothing is selected yet.
		/// </summary>
		private void chkBigFont_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkBigFont.Checked == true)
			{
				this.lblFontName.Visible = false;
				this.lblFontStyle.Visible = false;
				this.cboFontName.Visible = false;
				this.cboFontStyle.Visible = false;
				this.lblSHXFont.Visible = true;
				this.lblBigFont.Visible = true;
				this.cboSHXFont.Visible = true;
				this.cboBigFont.Visible = true;
				if(this.cboBigFont.SelectedIndex < 0)
				{
					this.cboBigFont.SelectedIndex = 0;
				}
				this.SelectCombo(this.cboSHXFont,this.cboFontName.Text);
			}
			else
			{
				this.lblFontName.Visible = true;
				this.lblFontStyle.Visible = true;
				this.cboFontName.Visible = true;
				this.cboFontStyle.Visible = true;
				this.lblSHXFont.Visible = false;
				this.lblBigFont.Visible = false;
				this.cboSHXFont.Visible = false;
				this.cboBigFont.Visible = false;

				this.SelectCombo(this.cboFontName,this.cboSHXFont.Text);
			}

			if(this.isChecked == true)
			{
				Preview();
			}
		}

		private void chkUpsideDown_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		private void chkBackwards_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		/// <summary>
		/// Width changes preview on every keystroke, while height previews only when its box is
		/// left.
		/// </summary>
		private void txtWidth_TextChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked == true)
			{
				Preview();
			}
		}

		/// <summary>
		/// Opens the style dialog modally in mode "N", owned by the main form; afterwards the style
		/// list is rebuilt and the document's active style reselected, which reloads the controls.
		/// </summary>
		private void uiButtonNew_Click(object sender, System.EventArgs e)
		{
			//初始化新建对话框
			this.newDlg = new NewStyleDlg(this.DrawArea);
			this.newDlg.Owner = this._UIMgr.MainForm;
			this.newDlg.mod = "N";
            this.newDlg.Initialize(this._UIMgr.DialogMgr, this.newDlg.Name, false);
			
			this.newDlg.ShowDialog(this._UIMgr);

			this.initTextStyleList();
			this.SetActiveTextStyle();
		}

		/// <summary>
		/// Same flow as New, with the dialog in mode "R".
		/// </summary>
		private void uiButtonRen_Click(object sender, System.EventArgs e)
		{
			//初始化重命名风格对话框
			this.newDlg = new NewStyleDlg(this.DrawArea);
			this.newDlg.Owner = this._UIMgr.MainForm;
			this.newDlg.mod = "R";
            this.newDlg.Initialize(this._UIMgr.DialogMgr, this.newDlg.Name, false);

			this.newDlg.ShowDialog(this._UIMgr);
			
			this.initTextStyleList();
			this.SetActiveTextStyle();
		}

		/// <summary>
		/// After confirmation the selected style is removed by name and the document's active style
		/// set to STANDARD, so the rebuilt list selects STANDARD.
		/// </summary>
		private void uiButtonDel_Click(object sender, System.EventArgs e)
		{
			   if(NORBEVIA.UIProcess.Base.MessageBoxEx.Show(NORBEVIA.Resource.TC._K("DELETETEXTSTYLE") + cboStyleName.Text + " ?",
				NORBEVIA.Resource.TC._K("QUESTION"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question) == 
								System.Windows.Forms.DialogResult.Yes)
			{
				VDrawI5.vdTextstyle temStyle = this.DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(this.cboStyleName.Text);
				this.DrawArea.VirtualVdraw.ActiveDocument.TextStyles.RemoveItem(temStyle);
				DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle = "STANDARD";

				this.initTextStyleList();
				this.SetActiveTextStyle();
			}
		}

		/// <summary>
		/// Ignored while isChecked is false, which ControlLeaveAndPreview leaves after rejecting a
		/// height or width; otherwise saves pending edits to the selected style and disables Apply
		/// until the next edit.
		/// </summary>
		private void uiButtonOk_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked != true)
            {
                return;
            }

            if(this.isChange == true)
			{
				this.Save();
				this.isChange = false;
				this.uiButtonOk.Enabled = false;
			}
		}

		/// <summary>
		/// Offers to save pending edits to the selected style, then closes either way; Escape
		/// closes without this prompt.
		/// </summary>
		private void uiButtonClose_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked != true)
            {
                return;
            }

			if (this.isChange == true)
			{
				if (NORBEVIA.UIProcess.Base.MessageBoxEx.Show(NORBEVIA.Resource.TC._K("THECURRENTSTYLEHASBEENMODIFIED") + "\n" +
					NORBEVIA.Resource.TC._K("DOYOUWANTTOSAVEYOURCHANGES"),
					NORBEVIA.Resource.TC._K("QUESTION"),
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					this.Save();
					this.isChange = false;
					this.uiButtonOk.Enabled = false;
				}
			}

			this.Close();
		}

		/// <summary>
		/// Writes the controls into the style named in the combo; the overload below writes them
		/// into a given style name, used when leaving one style for another.
		/// </summary>
		private void Save()
		{
			VDrawI5.vdTextstyle temStyle = this.DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(this.cboStyleName.Text);
			SetStyle(ref temStyle);
		}


		private void Save(string beTextStyle)
		{
			VDrawI5.vdTextstyle temStyle = this.DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(beTextStyle);
			SetStyle(ref temStyle);
		}

		/// <summary>
		/// Checks a height or width box on leave against the Double pattern of CheckRegEx. A pass
		/// sets isChecked and previews; a failure shows the message, restores the text captured at
		/// Load, and returns focus with the text selected. isChecked stays false meanwhile, so
		/// restoring the text triggers no preview, and Apply and Close are ignored until valid
		/// input is given.
		/// </summary>
		private void ControlLeaveAndPreview(System.Windows.Forms.TextBox TBox)
		{
			string s = TBox.Text.Trim();
			string checkOption = "Double";

			string tmpString = CheckRegEx(s,checkOption);

			if(tmpString.CompareTo("OK") == 0)
			{
				this.isChecked = true;
				this.Preview();
			}
			else
			{
				this.isChecked = false;
				NORBEVIA.UIProcess.Base.MessageBoxEx.Show(this,NORBEVIA.Resource.TC._K(tmpString),NORBEVIA.Resource.TC._K("INFORMATION"),System.Windows.Forms.MessageBoxButtons.OK);
				if(TBox == this.txtWidth)
				{
					this.txtWidth.Text = this.originWidth;
				}
				else
				{
					this.txtHeight.Text = this.originHeight;
				}
				TBox.Focus();
				TBox.SelectAll();
			}
		}

		private void txtHeight_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview(this.txtHeight);
		}

		private void txtWidth_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview(this.txtWidth);
		}

		private void uiButtonPreview_Click(object sender, System.EventArgs e)
		{
			Preview();
		}

		/// <summary>
		/// Returns "OK" when cadCmd matches any pattern for the given option, otherwise a localised
		/// message. Patterns are tried in order and the loop stops at the first match. A leading
		/// dot gets a zero put in front, so ".5" is tested as "0.5" and passes Double, while "5."
		/// or "1e3" fail.
		/// </summary>
		public string CheckRegEx(String cadCmd, String checkOption)
		{
			int matchCount = 0;
			String[] regExStr = null;

			//Add '0' for '.' header
			if(cadCmd.Length != 0)
			{
				string strTempCheck = cadCmd.Substring(0,1);
				if(strTempCheck == ".")
				{
					cadCmd = cadCmd.Insert(0,"0");
				}
			}
			//Input Type은 하나만 있으면 된다
			if(checkOption == "Position")
			{
				// Position accepts x,y, @dist<angle or @dx,dy with optional spaces around the
				// separator; DoubleOrPosition adds a plain number to those three.
				regExStr = new String[3];
				//Absolute
				regExStr[0] = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";

				//Relative Polar
				regExStr[1] = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";

				//Relative Rectangular
				regExStr[2] = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
			}
			else if(checkOption == "Double")
			{
				regExStr = new String[1];
				regExStr[0] = @"^[+-]?\d+(\.\d+)?$";
			}
			else if(checkOption == "DoubleOrPosition")
			{
				regExStr = new String[4];
				//Position
				//Absolute
				regExStr[0] = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";

				//Relative Polar
				regExStr[1] = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";

				//Relative Rectangular
				regExStr[2] = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
	
				//Double
				regExStr[3] = @"^[+-]?\d+(\.\d+)?$";
			}
			else if(checkOption == "Integer")
			{
				regExStr = new String[1];
				regExStr[0] = @"^-?[0-9]+(\.[0-9]+)?$";
			}
			
			int i;
			for(i=0; i<regExStr.Length; i++)
			{
				System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(regExStr[i]);
				System.Text.RegularExpressions.MatchCollection myMatchCollection = regEx.Matches(cadCmd);

				matchCount = matchCount + myMatchCollection.Count;

				if(matchCount > 0)
				{
					break;
				}
			}
			
			if( matchCount < 1 )
				return NORBEVIA.Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED");
			
			return "OK";
		}

		/// <summary>
		/// Records the style shown when the user clicks the combo, so the switch handler knows
		/// which style pending edits belong to.
		/// </summary>
		private void cboStyleName_Click(object sender, System.EventArgs e)
		{
			//select 이벤트 전 현재 TEXT
			this.beTextStyle = this.cboStyleName.Text;
		}

		private void StyleDlg_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		/// <summary>
		/// Escape closes the form directly, skipping the unsaved-changes prompt of the Close
		/// button; each control's KeyDown handler forwards here.
		/// </summary>
		private void EscKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}

		private void cboFontName_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtHeight_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void chkBigFont_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void chkUpsideDown_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void chkBackwards_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtWidth_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboStyleName_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboFontStyle_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void uiButtonCancel_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Deriving from AxHost gives access to its protected static helpers that convert between
		/// System.Drawing images and COM picture objects.
		/// </summary>
		public class ImageConverter : System.Windows.Forms.AxHost
		{
			public ImageConverter() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
			{
			}

			public object ImageToIpicture(System.Drawing.Image image) 
			{ 
				return System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image); 
			} 

			public System.Drawing.Image IPictureToImage(object picture) 
			{ 
				// An object that is already an Image is returned as it is; anything else goes
				// through GetPictureFromIPicture.
				return picture as System.Drawing.Image ?? System.Windows.Forms.AxHost.GetPictureFromIPicture(picture); 
			}
		}
	}
}
