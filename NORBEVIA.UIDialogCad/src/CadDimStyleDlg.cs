/*
 * Edits the settings of one dimension style in the active document of a VCadDrawTool and shows a
 * rendered sample of them. The DrawArea constructor builds the colour swatch lists and fills every
 * combo. Load then copies the style named by selStyle into the controls, sets isStarted and draws
 * the first preview. Most later edits call Preview: leaving or pressing Enter in a number box,
 * clicking a check box or radio button, or changing a combo. Preview writes the controls into a
 * temporary "tempStyle", renders sample geometry into picPreview and deletes that style again.
 * Only OK writes to the real style, through SaveSetStyle, and then hands control back to the
 * owning DimStyleManagerDlg; the shared isChecked flag, cleared when a number box fails
 * CheckRegEx, holds back previews and OK until the value is corrected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;
using System.Text.RegularExpressions;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// The dialog needs mod and selStyle set before it loads, because Load, OK, Cancel and Escape
	/// all look the style up by that name; OK also casts Owner to DimStyleManagerDlg.
	/// </summary>
	public class CadDimStyleDlg : AbstractDialog
	{
		/// <summary>
		/// Owns imageList1 and imageList2, which are created with it, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NORBEVIA.UIProcess.Base.Control.TabMS tabMS1;
		private Janus.Windows.UI.Tab.UITabPage uiTabLineArrow;
		private Janus.Windows.UI.Tab.UITabPage uiTabText;
		private Janus.Windows.UI.Tab.UITabPage uiTabUnit;
		private Janus.Windows.UI.Tab.UITabPage uiTabTolerance;
		private System.Windows.Forms.GroupBox grbDimLine;
		private System.Windows.Forms.GroupBox grbExtension;
		private System.Windows.Forms.GroupBox grbArrow;
		private System.Windows.Forms.Label lblDimLineColor;
		private System.Windows.Forms.CheckBox chkDimLineSuppress;
		private System.Windows.Forms.GroupBox grbTextShape;
		private System.Windows.Forms.GroupBox grbJust;
		private System.Windows.Forms.GroupBox grbHorRotation;
		private System.Windows.Forms.GroupBox grbLinear;
		private System.Windows.Forms.GroupBox grbAngle;
		private System.Windows.Forms.GroupBox grbTolerance;
		private System.Windows.Forms.Label lblExtLineColor;
		private System.Windows.Forms.Label lblExtExtension;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtExtExtension;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtExtOffset;
		private System.Windows.Forms.Label lblExtOffset;
		private System.Windows.Forms.CheckBox chkExtLineSuppress;
		private System.Windows.Forms.Label lblArrowName;
		private System.Windows.Forms.ComboBox cboArrowName;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtArrowSize;
		private System.Windows.Forms.Label lblArrowSize;
		private System.Windows.Forms.Label lblTextStyle;
		private System.Windows.Forms.Label lblTextColor;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtTextHeight;
		private System.Windows.Forms.Label lblTextHeight;
		private System.Windows.Forms.ComboBox cboHorJust;
		private System.Windows.Forms.Label lblHorJust;
		private System.Windows.Forms.ComboBox cboVerJust;
		private System.Windows.Forms.Label lblVerJust;
		private System.Windows.Forms.ComboBox cboLinUnit;
		private System.Windows.Forms.Label lblLinUnit;
		private System.Windows.Forms.ComboBox cboLinPre;
		private System.Windows.Forms.Label lblLinPre;
		private System.Windows.Forms.TextBox txtSuffix;
		private System.Windows.Forms.Label lblSuffix;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtScaleFactor;
		private System.Windows.Forms.Label lblScaleFactor;
		private System.Windows.Forms.ComboBox cboAngPre;
		private System.Windows.Forms.Label lblAngPre;
		private System.Windows.Forms.ComboBox cboAngUnit;
		private System.Windows.Forms.Label lblAngUnit;
		private System.Windows.Forms.CheckBox chkTol;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtLower;
		private System.Windows.Forms.Label lblLower;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtUpper;
		private System.Windows.Forms.Label lblUpper;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private System.Windows.Forms.ComboBox cboTextStyle;
		private System.Windows.Forms.GroupBox grbLinSup;
		private System.Windows.Forms.CheckBox chkLinLead;
		private System.Windows.Forms.CheckBox chkLinTrail;
		private System.Windows.Forms.GroupBox grbAngSup;
		private System.Windows.Forms.CheckBox chkAngTrail;
		private System.Windows.Forms.CheckBox chkAngLead;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Set only by the DrawArea constructor; every drawing access in this class goes through
		/// it, so building the dialog with the parameterless constructor alone leaves Load without
		/// a drawing.
		/// </summary>
		private DrawLib.VCadDrawTool DrawArea;
		/// <summary>
		/// Compared with "N" in OK, Cancel and Escape: in that mode Cancel and Escape delete the
		/// style and OK asks the owner to rebind, while any other value, including the default "",
		/// keeps the style on cancel.
		/// </summary>
		private String mode = "";

		/// <summary>
		/// Name passed to DimStyles.FindName in BindingDimStyle, OK, Cancel and Escape; it stays
		/// null until selStyle is set.
		/// </summary>
		private String style = null;
		public String mod { set { mode = value; } }		
		public String selStyle { set { style = value; } }

		/// <summary>
		/// Factor applied to the lengths that BindingDimStyle writes into the text boxes.
		/// </summary>
		private double dScale = 0;
		public double drawScale { set { dScale = value; } }

		private bool isExistColorDlg = false;
		private bool isStarted = false;

		private System.Windows.Forms.TextBox txtObjScale;

        private System.Windows.Forms.ImageList imageList2;
        private ImageComboBox.ImageComboBox cboTextColor;
		private ImageComboBox.ImageComboBox cboDimLineColor;
		private ImageComboBox.ImageComboBox cboExtLineColor;
        /// <summary>
        /// Name of the document's active dim style, captured in Load before the first preview so
        /// Preview can restore it after adding and removing its temporary style.
        /// </summary>
        private string actDim = null;
		private System.Windows.Forms.Label lblDimLineSuppress;
		private System.Windows.Forms.Label lblExtLineSuppress;
		private System.Windows.Forms.RadioButton rdoAllHor;
		private System.Windows.Forms.RadioButton rdoNotHor;
		private PictureBox picPreview;
		private GroupBox grBPreview;
		private GroupBox grBPreview1;
        private GroupBox grBPreview2;
        private GroupBox grBPreview3;
		/// <summary>
		/// Starts true, so previews and OK work until a number box first fails CheckRegEx; the
		/// colour combos and txtSuffix's Leave do not consult it.
		/// </summary>
		private bool isChecked = true;

		/// <summary>
		/// InitializeComponent has to run first, since TranslatedStrings and SetStyleAll both act
		/// on the controls it creates.
		/// </summary>
		public CadDimStyleDlg()
		{			
            InitializeComponent();
			TranslatedStrings();
            SetStyleAll();
        }

        /// <summary>
        /// curLayer must be set before SetImageList and SetImageList2, which look its pen colour
        /// up, and both image lists must exist before the colour combo inits attach imageList2.
        /// </summary>
        public CadDimStyleDlg(DrawLib.VCadDrawTool DrawArea)
			: this()
        {
            curLayer = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
            this.DrawArea = DrawArea;
			SetImageList();
            SetImageList2();
			initComboBox();
            initTextColor();
            initExtLineColor();
            initDimLineColor();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// picPreview is added to the form itself, not to a tab page, and before tabMS1, which puts
		/// it in front in z-order; its bounds fall inside the "Preview" group box of whichever tab
		/// is shown, so one picture serves all four tabs. txtObjScale starts hidden with "2000",
		/// and txtUpper and txtLower start at "0".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabMS1 = new NORBEVIA.UIProcess.Base.Control.TabMS();
			this.uiTabLineArrow = new Janus.Windows.UI.Tab.UITabPage();
			this.grbArrow = new System.Windows.Forms.GroupBox();
			this.txtArrowSize = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblArrowSize = new System.Windows.Forms.Label();
			this.cboArrowName = new System.Windows.Forms.ComboBox();
			this.lblArrowName = new System.Windows.Forms.Label();
			this.grbExtension = new System.Windows.Forms.GroupBox();
			this.lblExtLineSuppress = new System.Windows.Forms.Label();
			this.cboExtLineColor = new ImageComboBox.ImageComboBox();
			this.chkExtLineSuppress = new System.Windows.Forms.CheckBox();
			this.txtExtOffset = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblExtOffset = new System.Windows.Forms.Label();
			this.txtExtExtension = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblExtExtension = new System.Windows.Forms.Label();
			this.lblExtLineColor = new System.Windows.Forms.Label();
			this.grbDimLine = new System.Windows.Forms.GroupBox();
			this.lblDimLineSuppress = new System.Windows.Forms.Label();
			this.cboDimLineColor = new ImageComboBox.ImageComboBox();
			this.chkDimLineSuppress = new System.Windows.Forms.CheckBox();
			this.lblDimLineColor = new System.Windows.Forms.Label();
			this.grBPreview = new System.Windows.Forms.GroupBox();
			this.uiTabText = new Janus.Windows.UI.Tab.UITabPage();
			this.grbHorRotation = new System.Windows.Forms.GroupBox();
			this.rdoNotHor = new System.Windows.Forms.RadioButton();
			this.rdoAllHor = new System.Windows.Forms.RadioButton();
			this.grbJust = new System.Windows.Forms.GroupBox();
			this.txtGap = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblGap = new System.Windows.Forms.Label();
			this.cboVerJust = new System.Windows.Forms.ComboBox();
			this.lblVerJust = new System.Windows.Forms.Label();
			this.cboHorJust = new System.Windows.Forms.ComboBox();
			this.lblHorJust = new System.Windows.Forms.Label();
			this.grbTextShape = new System.Windows.Forms.GroupBox();
			this.cboTextColor = new ImageComboBox.ImageComboBox();
			this.cboTextStyle = new System.Windows.Forms.ComboBox();
			this.txtTextHeight = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblTextHeight = new System.Windows.Forms.Label();
			this.lblTextStyle = new System.Windows.Forms.Label();
			this.lblTextColor = new System.Windows.Forms.Label();
			this.grBPreview1 = new System.Windows.Forms.GroupBox();
			this.uiTabUnit = new Janus.Windows.UI.Tab.UITabPage();
			this.grbAngle = new System.Windows.Forms.GroupBox();
			this.grbAngSup = new System.Windows.Forms.GroupBox();
			this.chkAngTrail = new System.Windows.Forms.CheckBox();
			this.chkAngLead = new System.Windows.Forms.CheckBox();
			this.cboAngPre = new System.Windows.Forms.ComboBox();
			this.lblAngPre = new System.Windows.Forms.Label();
			this.cboAngUnit = new System.Windows.Forms.ComboBox();
			this.lblAngUnit = new System.Windows.Forms.Label();
			this.grbLinear = new System.Windows.Forms.GroupBox();
			this.grbLinSup = new System.Windows.Forms.GroupBox();
			this.chkLinTrail = new System.Windows.Forms.CheckBox();
			this.chkLinLead = new System.Windows.Forms.CheckBox();
			this.txtScaleFactor = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblScaleFactor = new System.Windows.Forms.Label();
			this.txtSuffix = new System.Windows.Forms.TextBox();
			this.lblSuffix = new System.Windows.Forms.Label();
			this.cboLinPre = new System.Windows.Forms.ComboBox();
			this.lblLinPre = new System.Windows.Forms.Label();
			this.cboLinUnit = new System.Windows.Forms.ComboBox();
			this.lblLinUnit = new System.Windows.Forms.Label();
			this.grBPreview2 = new System.Windows.Forms.GroupBox();
			this.uiTabTolerance = new Janus.Windows.UI.Tab.UITabPage();
			this.grbTolerance = new System.Windows.Forms.GroupBox();
			this.txtLower = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblLower = new System.Windows.Forms.Label();
			this.txtUpper = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
			this.lblUpper = new System.Windows.Forms.Label();
			this.chkTol = new System.Windows.Forms.CheckBox();
			this.grBPreview3 = new System.Windows.Forms.GroupBox();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.txtObjScale = new System.Windows.Forms.TextBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.picPreview = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.tabMS1)).BeginInit();
			this.tabMS1.SuspendLayout();
			this.uiTabLineArrow.SuspendLayout();
			this.grbArrow.SuspendLayout();
			this.grbExtension.SuspendLayout();
			this.grbDimLine.SuspendLayout();
			this.uiTabText.SuspendLayout();
			this.grbHorRotation.SuspendLayout();
			this.grbJust.SuspendLayout();
			this.grbTextShape.SuspendLayout();
			this.uiTabUnit.SuspendLayout();
			this.grbAngle.SuspendLayout();
			this.grbAngSup.SuspendLayout();
			this.grbLinear.SuspendLayout();
			this.grbLinSup.SuspendLayout();
			this.uiTabTolerance.SuspendLayout();
			this.grbTolerance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// tabMS1
			// 
			this.tabMS1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.tabMS1.Controls.Add(this.uiTabLineArrow);
			this.tabMS1.Controls.Add(this.uiTabText);
			this.tabMS1.Controls.Add(this.uiTabUnit);
			this.tabMS1.Controls.Add(this.uiTabTolerance);
			this.tabMS1.Location = new System.Drawing.Point(9, 15);
			this.tabMS1.Name = "tabMS1";
			this.tabMS1.ShowFocusRectangle = false;
			this.tabMS1.Size = new System.Drawing.Size(532, 295);
			this.tabMS1.TabIndex = 14;
			this.tabMS1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabLineArrow,
            this.uiTabText,
            this.uiTabUnit,
            this.uiTabTolerance});
			this.tabMS1.UseThemes = false;
			this.tabMS1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabMS1_KeyDown);
			// 
			// uiTabLineArrow
			// 
			this.uiTabLineArrow.Controls.Add(this.grbArrow);
			this.uiTabLineArrow.Controls.Add(this.grbExtension);
			this.uiTabLineArrow.Controls.Add(this.grbDimLine);
			this.uiTabLineArrow.Controls.Add(this.grBPreview);
			this.uiTabLineArrow.Location = new System.Drawing.Point(1, 21);
			this.uiTabLineArrow.Name = "uiTabLineArrow";
			this.uiTabLineArrow.Size = new System.Drawing.Size(530, 273);
			this.uiTabLineArrow.TabIndex = 0;
			this.uiTabLineArrow.Text = "Line & Arrow";
			// 
			// grbArrow
			// 
			this.grbArrow.BackColor = System.Drawing.Color.Transparent;
			this.grbArrow.Controls.Add(this.txtArrowSize);
			this.grbArrow.Controls.Add(this.lblArrowSize);
			this.grbArrow.Controls.Add(this.cboArrowName);
			this.grbArrow.Controls.Add(this.lblArrowName);
			this.grbArrow.Location = new System.Drawing.Point(251, 196);
			this.grbArrow.Name = "grbArrow";
			this.grbArrow.Size = new System.Drawing.Size(266, 69);
			this.grbArrow.TabIndex = 2;
			this.grbArrow.TabStop = false;
			this.grbArrow.Text = "Arrowhead";
			// 
			// txtArrowSize
			// 
			this.txtArrowSize.IsDouble = true;
			this.txtArrowSize.IsInteger = false;
			this.txtArrowSize.IsPositiveOnly = true;
			this.txtArrowSize.Location = new System.Drawing.Point(135, 44);
			this.txtArrowSize.Max = 0;
			this.txtArrowSize.Min = 0;
			this.txtArrowSize.Name = "txtArrowSize";
			this.txtArrowSize.Size = new System.Drawing.Size(120, 19);
			this.txtArrowSize.TabIndex = 34;
			this.txtArrowSize.ZeroAcceptable = false;
			this.txtArrowSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArrowSize_KeyDown);
			this.txtArrowSize.Leave += new System.EventHandler(this.txtArrowSize_Leave);
			// 
			// lblArrowSize
			// 
			this.lblArrowSize.AutoSize = true;
			this.lblArrowSize.Location = new System.Drawing.Point(18, 47);
			this.lblArrowSize.Name = "lblArrowSize";
			this.lblArrowSize.Size = new System.Drawing.Size(26, 12);
			this.lblArrowSize.TabIndex = 33;
			this.lblArrowSize.Text = "Size";
			// 
			// cboArrowName
			// 
			this.cboArrowName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboArrowName.Location = new System.Drawing.Point(135, 20);
			this.cboArrowName.Name = "cboArrowName";
			this.cboArrowName.Size = new System.Drawing.Size(120, 20);
			this.cboArrowName.TabIndex = 30;
			this.cboArrowName.SelectedIndexChanged += new System.EventHandler(this.cboArrowName_SelectedIndexChanged);
			this.cboArrowName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboArrowName_KeyDown);
			this.cboArrowName.Click += new System.EventHandler(this.cboArrowName_Click);
			// 
			// lblArrowName
			// 
			this.lblArrowName.Location = new System.Drawing.Point(18, 23);
			this.lblArrowName.Name = "lblArrowName";
			this.lblArrowName.Size = new System.Drawing.Size(106, 17);
			this.lblArrowName.TabIndex = 29;
			this.lblArrowName.Text = "Name";
			// 
			// grbExtension
			// 
			this.grbExtension.BackColor = System.Drawing.Color.Transparent;
			this.grbExtension.Controls.Add(this.lblExtLineSuppress);
			this.grbExtension.Controls.Add(this.cboExtLineColor);
			this.grbExtension.Controls.Add(this.chkExtLineSuppress);
			this.grbExtension.Controls.Add(this.txtExtOffset);
			this.grbExtension.Controls.Add(this.lblExtOffset);
			this.grbExtension.Controls.Add(this.txtExtExtension);
			this.grbExtension.Controls.Add(this.lblExtExtension);
			this.grbExtension.Controls.Add(this.lblExtLineColor);
			this.grbExtension.Location = new System.Drawing.Point(7, 111);
			this.grbExtension.Name = "grbExtension";
			this.grbExtension.Size = new System.Drawing.Size(239, 154);
			this.grbExtension.TabIndex = 1;
			this.grbExtension.TabStop = false;
			this.grbExtension.Text = "Extension Line";
			// 
			// lblExtLineSuppress
			// 
			this.lblExtLineSuppress.Location = new System.Drawing.Point(18, 114);
			this.lblExtLineSuppress.Name = "lblExtLineSuppress";
			this.lblExtLineSuppress.Size = new System.Drawing.Size(69, 18);
			this.lblExtLineSuppress.TabIndex = 37;
			this.lblExtLineSuppress.Text = "lsup";
			// 
			// cboExtLineColor
			// 
			this.cboExtLineColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboExtLineColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboExtLineColor.ImageList = null;
			this.cboExtLineColor.Indent = 0;
			this.cboExtLineColor.ItemHeight = 12;
			this.cboExtLineColor.Location = new System.Drawing.Point(93, 27);
			this.cboExtLineColor.Name = "cboExtLineColor";
			this.cboExtLineColor.Size = new System.Drawing.Size(128, 18);
			this.cboExtLineColor.TabIndex = 36;
			this.cboExtLineColor.SelectedIndexChanged += new System.EventHandler(this.cboExtLineColor_SelectedIndexChanged);
			// 
			// chkExtLineSuppress
			// 
			this.chkExtLineSuppress.Location = new System.Drawing.Point(93, 109);
			this.chkExtLineSuppress.Name = "chkExtLineSuppress";
			this.chkExtLineSuppress.Size = new System.Drawing.Size(141, 24);
			this.chkExtLineSuppress.TabIndex = 35;
			this.chkExtLineSuppress.Text = "Suppress";
			this.chkExtLineSuppress.Click += new System.EventHandler(this.chkExtLineSuppress_Click);
			// 
			// txtExtOffset
			// 
			this.txtExtOffset.IsDouble = true;
			this.txtExtOffset.IsInteger = false;
			this.txtExtOffset.IsPositiveOnly = true;
			this.txtExtOffset.Location = new System.Drawing.Point(142, 82);
			this.txtExtOffset.Max = 0;
			this.txtExtOffset.Min = 0;
			this.txtExtOffset.Name = "txtExtOffset";
			this.txtExtOffset.Size = new System.Drawing.Size(76, 19);
			this.txtExtOffset.TabIndex = 34;
			this.txtExtOffset.ZeroAcceptable = true;
			this.txtExtOffset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExtOffset_KeyDown);
			this.txtExtOffset.Leave += new System.EventHandler(this.txtExtOffset_Leave);
			// 
			// lblExtOffset
			// 
			this.lblExtOffset.AutoSize = true;
			this.lblExtOffset.Location = new System.Drawing.Point(18, 87);
			this.lblExtOffset.Name = "lblExtOffset";
			this.lblExtOffset.Size = new System.Drawing.Size(69, 12);
			this.lblExtOffset.TabIndex = 33;
			this.lblExtOffset.Text = "Origin offset";
			// 
			// txtExtExtension
			// 
			this.txtExtExtension.IsDouble = true;
			this.txtExtExtension.IsInteger = false;
			this.txtExtExtension.IsPositiveOnly = true;
			this.txtExtExtension.Location = new System.Drawing.Point(142, 54);
			this.txtExtExtension.Max = 0;
			this.txtExtExtension.Min = 0;
			this.txtExtExtension.Name = "txtExtExtension";
			this.txtExtExtension.Size = new System.Drawing.Size(76, 19);
			this.txtExtExtension.TabIndex = 32;
			this.txtExtExtension.ZeroAcceptable = true;
			this.txtExtExtension.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExtExtension_KeyDown);
			this.txtExtExtension.Leave += new System.EventHandler(this.txtExtExtension_Leave);
			// 
			// lblExtExtension
			// 
			this.lblExtExtension.AutoSize = true;
			this.lblExtExtension.Location = new System.Drawing.Point(18, 58);
			this.lblExtExtension.Name = "lblExtExtension";
			this.lblExtExtension.Size = new System.Drawing.Size(55, 12);
			this.lblExtExtension.TabIndex = 31;
			this.lblExtExtension.Text = "Extension";
			// 
			// lblExtLineColor
			// 
			this.lblExtLineColor.AutoSize = true;
			this.lblExtLineColor.Location = new System.Drawing.Point(18, 27);
			this.lblExtLineColor.Name = "lblExtLineColor";
			this.lblExtLineColor.Size = new System.Drawing.Size(32, 12);
			this.lblExtLineColor.TabIndex = 28;
			this.lblExtLineColor.Text = "Color";
			// 
			// grbDimLine
			// 
			this.grbDimLine.BackColor = System.Drawing.Color.Transparent;
			this.grbDimLine.Controls.Add(this.lblDimLineSuppress);
			this.grbDimLine.Controls.Add(this.cboDimLineColor);
			this.grbDimLine.Controls.Add(this.chkDimLineSuppress);
			this.grbDimLine.Controls.Add(this.lblDimLineColor);
			this.grbDimLine.Location = new System.Drawing.Point(7, 9);
			this.grbDimLine.Name = "grbDimLine";
			this.grbDimLine.Size = new System.Drawing.Size(239, 80);
			this.grbDimLine.TabIndex = 0;
			this.grbDimLine.TabStop = false;
			this.grbDimLine.Text = "Demension Line";
			// 
			// lblDimLineSuppress
			// 
			this.lblDimLineSuppress.Location = new System.Drawing.Point(18, 52);
			this.lblDimLineSuppress.Name = "lblDimLineSuppress";
			this.lblDimLineSuppress.Size = new System.Drawing.Size(69, 18);
			this.lblDimLineSuppress.TabIndex = 33;
			this.lblDimLineSuppress.Text = "lsup";
			// 
			// cboDimLineColor
			// 
			this.cboDimLineColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDimLineColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDimLineColor.ImageList = null;
			this.cboDimLineColor.Indent = 0;
			this.cboDimLineColor.ItemHeight = 12;
			this.cboDimLineColor.Location = new System.Drawing.Point(93, 24);
			this.cboDimLineColor.Name = "cboDimLineColor";
			this.cboDimLineColor.Size = new System.Drawing.Size(128, 18);
			this.cboDimLineColor.TabIndex = 32;
			this.cboDimLineColor.SelectedIndexChanged += new System.EventHandler(this.cboDimLineColor_SelectedIndexChanged);
			// 
			// chkDimLineSuppress
			// 
			this.chkDimLineSuppress.Location = new System.Drawing.Point(93, 47);
			this.chkDimLineSuppress.Name = "chkDimLineSuppress";
			this.chkDimLineSuppress.Size = new System.Drawing.Size(140, 24);
			this.chkDimLineSuppress.TabIndex = 28;
			this.chkDimLineSuppress.Text = "Suppress";
			this.chkDimLineSuppress.Click += new System.EventHandler(this.chkDimLineSuppress_Click);
			this.chkDimLineSuppress.CheckedChanged += new System.EventHandler(this.chkDimLineSuppress_CheckedChanged);
			// 
			// lblDimLineColor
			// 
			this.lblDimLineColor.AutoSize = true;
			this.lblDimLineColor.Location = new System.Drawing.Point(18, 27);
			this.lblDimLineColor.Name = "lblDimLineColor";
			this.lblDimLineColor.Size = new System.Drawing.Size(32, 12);
			this.lblDimLineColor.TabIndex = 0;
			this.lblDimLineColor.Text = "Color";
			// 
			// grBPreview
			// 
			this.grBPreview.BackColor = System.Drawing.Color.Transparent;
			this.grBPreview.Location = new System.Drawing.Point(251, 9);
			this.grBPreview.Name = "grBPreview";
			this.grBPreview.Size = new System.Drawing.Size(276, 182);
			this.grBPreview.TabIndex = 16;
			this.grBPreview.TabStop = false;
			this.grBPreview.Text = "Preview";
			// 
			// uiTabText
			// 
			this.uiTabText.Controls.Add(this.grbHorRotation);
			this.uiTabText.Controls.Add(this.grbJust);
			this.uiTabText.Controls.Add(this.grbTextShape);
			this.uiTabText.Controls.Add(this.grBPreview1);
			this.uiTabText.Location = new System.Drawing.Point(1, 21);
			this.uiTabText.Name = "uiTabText";
			this.uiTabText.Size = new System.Drawing.Size(530, 273);
			this.uiTabText.TabIndex = 1;
			this.uiTabText.Text = "Text          ";
			// 
			// grbHorRotation
			// 
			this.grbHorRotation.BackColor = System.Drawing.Color.Transparent;
			this.grbHorRotation.Controls.Add(this.rdoNotHor);
			this.grbHorRotation.Controls.Add(this.rdoAllHor);
			this.grbHorRotation.Location = new System.Drawing.Point(252, 195);
			this.grbHorRotation.Name = "grbHorRotation";
			this.grbHorRotation.Size = new System.Drawing.Size(265, 72);
			this.grbHorRotation.TabIndex = 2;
			this.grbHorRotation.TabStop = false;
			this.grbHorRotation.Text = "Horizontal Rotation";
			// 
			// rdoNotHor
			// 
			this.rdoNotHor.Location = new System.Drawing.Point(18, 44);
			this.rdoNotHor.Name = "rdoNotHor";
			this.rdoNotHor.Size = new System.Drawing.Size(210, 21);
			this.rdoNotHor.TabIndex = 2;
			this.rdoNotHor.Text = "Not Horizontal";
			this.rdoNotHor.Click += new System.EventHandler(this.rdoNotHor_Click);
			// 
			// rdoAllHor
			// 
			this.rdoAllHor.Location = new System.Drawing.Point(18, 20);
			this.rdoAllHor.Name = "rdoAllHor";
			this.rdoAllHor.Size = new System.Drawing.Size(135, 21);
			this.rdoAllHor.TabIndex = 1;
			this.rdoAllHor.Text = "Horizontal";
			this.rdoAllHor.Click += new System.EventHandler(this.rdoAllHor_Click);
			// 
			// grbJust
			// 
			this.grbJust.BackColor = System.Drawing.Color.Transparent;
			this.grbJust.Controls.Add(this.txtGap);
			this.grbJust.Controls.Add(this.lblGap);
			this.grbJust.Controls.Add(this.cboVerJust);
			this.grbJust.Controls.Add(this.lblVerJust);
			this.grbJust.Controls.Add(this.cboHorJust);
			this.grbJust.Controls.Add(this.lblHorJust);
			this.grbJust.Location = new System.Drawing.Point(9, 146);
			this.grbJust.Name = "grbJust";
			this.grbJust.Size = new System.Drawing.Size(239, 121);
			this.grbJust.TabIndex = 1;
			this.grbJust.TabStop = false;
			this.grbJust.Text = "Justification";
			// 
			// txtGap
			// 
			this.txtGap.IsDouble = true;
			this.txtGap.IsInteger = false;
			this.txtGap.IsPositiveOnly = true;
			this.txtGap.Location = new System.Drawing.Point(145, 77);
			this.txtGap.Max = 0;
			this.txtGap.Min = 0;
			this.txtGap.Name = "txtGap";
			this.txtGap.Size = new System.Drawing.Size(72, 19);
			this.txtGap.TabIndex = 43;
			this.txtGap.ZeroAcceptable = true;
			this.txtGap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGap_KeyDown);
			this.txtGap.Leave += new System.EventHandler(this.txtGap_Leave);
			// 
			// lblGap
			// 
			this.lblGap.AutoSize = true;
			this.lblGap.Location = new System.Drawing.Point(18, 79);
			this.lblGap.Name = "lblGap";
			this.lblGap.Size = new System.Drawing.Size(25, 12);
			this.lblGap.TabIndex = 42;
			this.lblGap.Text = "Gap";
			// 
			// cboVerJust
			// 
			this.cboVerJust.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboVerJust.Location = new System.Drawing.Point(90, 50);
			this.cboVerJust.Name = "cboVerJust";
			this.cboVerJust.Size = new System.Drawing.Size(128, 20);
			this.cboVerJust.TabIndex = 34;
			this.cboVerJust.SelectedIndexChanged += new System.EventHandler(this.cboVerJust_SelectedIndexChanged);
			this.cboVerJust.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboVerJust_KeyDown);
			this.cboVerJust.Click += new System.EventHandler(this.cboVerJust_Click);
			// 
			// lblVerJust
			// 
			this.lblVerJust.Location = new System.Drawing.Point(18, 53);
			this.lblVerJust.Name = "lblVerJust";
			this.lblVerJust.Size = new System.Drawing.Size(54, 15);
			this.lblVerJust.TabIndex = 33;
			this.lblVerJust.Text = "Vertical";
			// 
			// cboHorJust
			// 
			this.cboHorJust.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHorJust.Location = new System.Drawing.Point(90, 24);
			this.cboHorJust.Name = "cboHorJust";
			this.cboHorJust.Size = new System.Drawing.Size(128, 20);
			this.cboHorJust.TabIndex = 32;
			this.cboHorJust.SelectedIndexChanged += new System.EventHandler(this.cboHorJust_SelectedIndexChanged);
			this.cboHorJust.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboHorJust_KeyDown);
			this.cboHorJust.Click += new System.EventHandler(this.cboHorJust_Click);
			// 
			// lblHorJust
			// 
			this.lblHorJust.Location = new System.Drawing.Point(18, 27);
			this.lblHorJust.Name = "lblHorJust";
			this.lblHorJust.Size = new System.Drawing.Size(63, 15);
			this.lblHorJust.TabIndex = 31;
			this.lblHorJust.Text = "Horizontal";
			// 
			// grbTextShape
			// 
			this.grbTextShape.BackColor = System.Drawing.Color.Transparent;
			this.grbTextShape.Controls.Add(this.cboTextColor);
			this.grbTextShape.Controls.Add(this.cboTextStyle);
			this.grbTextShape.Controls.Add(this.txtTextHeight);
			this.grbTextShape.Controls.Add(this.lblTextHeight);
			this.grbTextShape.Controls.Add(this.lblTextStyle);
			this.grbTextShape.Controls.Add(this.lblTextColor);
			this.grbTextShape.Location = new System.Drawing.Point(7, 9);
			this.grbTextShape.Name = "grbTextShape";
			this.grbTextShape.Size = new System.Drawing.Size(239, 131);
			this.grbTextShape.TabIndex = 0;
			this.grbTextShape.TabStop = false;
			this.grbTextShape.Text = "Text Shape";
			// 
			// cboTextColor
			// 
			this.cboTextColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTextColor.ImageList = null;
			this.cboTextColor.Indent = 0;
			this.cboTextColor.ItemHeight = 12;
			this.cboTextColor.Location = new System.Drawing.Point(91, 24);
			this.cboTextColor.Name = "cboTextColor";
			this.cboTextColor.Size = new System.Drawing.Size(128, 18);
			this.cboTextColor.TabIndex = 43;
			this.cboTextColor.SelectedIndexChanged += new System.EventHandler(this.cboTextColor_SelectedIndexChanged);
			// 
			// cboTextStyle
			// 
			this.cboTextStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTextStyle.Location = new System.Drawing.Point(91, 50);
			this.cboTextStyle.Name = "cboTextStyle";
			this.cboTextStyle.Size = new System.Drawing.Size(128, 20);
			this.cboTextStyle.TabIndex = 42;
			this.cboTextStyle.SelectedIndexChanged += new System.EventHandler(this.cboTextStyle_SelectedIndexChanged);
			this.cboTextStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTextStyle_KeyDown);
			this.cboTextStyle.Click += new System.EventHandler(this.cboTextStyle_Click);
			// 
			// txtTextHeight
			// 
			this.txtTextHeight.IsDouble = true;
			this.txtTextHeight.IsInteger = false;
			this.txtTextHeight.IsPositiveOnly = true;
			this.txtTextHeight.Location = new System.Drawing.Point(91, 77);
			this.txtTextHeight.Max = 0;
			this.txtTextHeight.Min = 0;
			this.txtTextHeight.Name = "txtTextHeight";
			this.txtTextHeight.Size = new System.Drawing.Size(128, 19);
			this.txtTextHeight.TabIndex = 39;
			this.txtTextHeight.ZeroAcceptable = false;
			this.txtTextHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTextHeight_KeyDown);
			this.txtTextHeight.Leave += new System.EventHandler(this.txtTextHeight_Leave);
			// 
			// lblTextHeight
			// 
			this.lblTextHeight.Location = new System.Drawing.Point(18, 80);
			this.lblTextHeight.Name = "lblTextHeight";
			this.lblTextHeight.Size = new System.Drawing.Size(72, 15);
			this.lblTextHeight.TabIndex = 38;
			this.lblTextHeight.Text = "Height";
			// 
			// lblTextStyle
			// 
			this.lblTextStyle.Location = new System.Drawing.Point(18, 53);
			this.lblTextStyle.Name = "lblTextStyle";
			this.lblTextStyle.Size = new System.Drawing.Size(75, 15);
			this.lblTextStyle.TabIndex = 36;
			this.lblTextStyle.Text = "Text Style";
			// 
			// lblTextColor
			// 
			this.lblTextColor.Location = new System.Drawing.Point(18, 27);
			this.lblTextColor.Name = "lblTextColor";
			this.lblTextColor.Size = new System.Drawing.Size(69, 15);
			this.lblTextColor.TabIndex = 33;
			this.lblTextColor.Text = "Color";
			// 
			// grBPreview1
			// 
			this.grBPreview1.BackColor = System.Drawing.Color.Transparent;
			this.grBPreview1.Location = new System.Drawing.Point(251, 9);
			this.grBPreview1.Name = "grBPreview1";
			this.grBPreview1.Size = new System.Drawing.Size(276, 182);
			this.grBPreview1.TabIndex = 17;
			this.grBPreview1.TabStop = false;
			this.grBPreview1.Text = "Preview";
			// 
			// uiTabUnit
			// 
			this.uiTabUnit.Controls.Add(this.grbAngle);
			this.uiTabUnit.Controls.Add(this.grbLinear);
			this.uiTabUnit.Controls.Add(this.grBPreview2);
			this.uiTabUnit.Location = new System.Drawing.Point(1, 21);
			this.uiTabUnit.Name = "uiTabUnit";
			this.uiTabUnit.Size = new System.Drawing.Size(530, 273);
			this.uiTabUnit.TabIndex = 2;
			this.uiTabUnit.Text = "Unit";
			// 
			// grbAngle
			// 
			this.grbAngle.BackColor = System.Drawing.Color.Transparent;
			this.grbAngle.Controls.Add(this.grbAngSup);
			this.grbAngle.Controls.Add(this.cboAngPre);
			this.grbAngle.Controls.Add(this.lblAngPre);
			this.grbAngle.Controls.Add(this.cboAngUnit);
			this.grbAngle.Controls.Add(this.lblAngUnit);
			this.grbAngle.Location = new System.Drawing.Point(9, 194);
			this.grbAngle.Name = "grbAngle";
			this.grbAngle.Size = new System.Drawing.Size(508, 72);
			this.grbAngle.TabIndex = 1;
			this.grbAngle.TabStop = false;
			this.grbAngle.Text = "Angles";
			// 
			// grbAngSup
			// 
			this.grbAngSup.Controls.Add(this.chkAngTrail);
			this.grbAngSup.Controls.Add(this.chkAngLead);
			this.grbAngSup.Location = new System.Drawing.Point(261, 18);
			this.grbAngSup.Name = "grbAngSup";
			this.grbAngSup.Size = new System.Drawing.Size(210, 44);
			this.grbAngSup.TabIndex = 46;
			this.grbAngSup.TabStop = false;
			this.grbAngSup.Text = "Zero Suppress";
			// 
			// chkAngTrail
			// 
			this.chkAngTrail.Location = new System.Drawing.Point(107, 19);
			this.chkAngTrail.Name = "chkAngTrail";
			this.chkAngTrail.Size = new System.Drawing.Size(96, 18);
			this.chkAngTrail.TabIndex = 1;
			this.chkAngTrail.Text = "Trailing";
			this.chkAngTrail.Click += new System.EventHandler(this.chkAngTrail_Click);
			// 
			// chkAngLead
			// 
			this.chkAngLead.Location = new System.Drawing.Point(11, 19);
			this.chkAngLead.Name = "chkAngLead";
			this.chkAngLead.Size = new System.Drawing.Size(111, 18);
			this.chkAngLead.TabIndex = 0;
			this.chkAngLead.Text = "Leading";
			this.chkAngLead.Click += new System.EventHandler(this.chkAngLead_Click);
			// 
			// cboAngPre
			// 
			this.cboAngPre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAngPre.Location = new System.Drawing.Point(90, 46);
			this.cboAngPre.Name = "cboAngPre";
			this.cboAngPre.Size = new System.Drawing.Size(128, 20);
			this.cboAngPre.TabIndex = 40;
			this.cboAngPre.SelectedIndexChanged += new System.EventHandler(this.cboAngPre_SelectedIndexChanged);
			this.cboAngPre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboAngPre_KeyDown);
			this.cboAngPre.Click += new System.EventHandler(this.cboAngPre_Click);
			// 
			// lblAngPre
			// 
			this.lblAngPre.Location = new System.Drawing.Point(12, 49);
			this.lblAngPre.Name = "lblAngPre";
			this.lblAngPre.Size = new System.Drawing.Size(63, 15);
			this.lblAngPre.TabIndex = 39;
			this.lblAngPre.Text = "Precision";
			// 
			// cboAngUnit
			// 
			this.cboAngUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAngUnit.Location = new System.Drawing.Point(90, 22);
			this.cboAngUnit.Name = "cboAngUnit";
			this.cboAngUnit.Size = new System.Drawing.Size(128, 20);
			this.cboAngUnit.TabIndex = 38;
			this.cboAngUnit.SelectedIndexChanged += new System.EventHandler(this.cboAngUnit_SelectedIndexChanged);
			this.cboAngUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboAngUnit_KeyDown);
			this.cboAngUnit.Click += new System.EventHandler(this.cboAngUnit_Click);
			// 
			// lblAngUnit
			// 
			this.lblAngUnit.Location = new System.Drawing.Point(12, 25);
			this.lblAngUnit.Name = "lblAngUnit";
			this.lblAngUnit.Size = new System.Drawing.Size(63, 15);
			this.lblAngUnit.TabIndex = 37;
			this.lblAngUnit.Text = "Units";
			// 
			// grbLinear
			// 
			this.grbLinear.BackColor = System.Drawing.Color.Transparent;
			this.grbLinear.Controls.Add(this.grbLinSup);
			this.grbLinear.Controls.Add(this.txtScaleFactor);
			this.grbLinear.Controls.Add(this.lblScaleFactor);
			this.grbLinear.Controls.Add(this.txtSuffix);
			this.grbLinear.Controls.Add(this.lblSuffix);
			this.grbLinear.Controls.Add(this.cboLinPre);
			this.grbLinear.Controls.Add(this.lblLinPre);
			this.grbLinear.Controls.Add(this.cboLinUnit);
			this.grbLinear.Controls.Add(this.lblLinUnit);
			this.grbLinear.Location = new System.Drawing.Point(7, 9);
			this.grbLinear.Name = "grbLinear";
			this.grbLinear.Size = new System.Drawing.Size(239, 183);
			this.grbLinear.TabIndex = 0;
			this.grbLinear.TabStop = false;
			this.grbLinear.Text = "Linear";
			// 
			// grbLinSup
			// 
			this.grbLinSup.Controls.Add(this.chkLinTrail);
			this.grbLinSup.Controls.Add(this.chkLinLead);
			this.grbLinSup.Location = new System.Drawing.Point(5, 126);
			this.grbLinSup.Name = "grbLinSup";
			this.grbLinSup.Size = new System.Drawing.Size(223, 39);
			this.grbLinSup.TabIndex = 45;
			this.grbLinSup.TabStop = false;
			this.grbLinSup.Text = "Zero Suppress";
			// 
			// chkLinTrail
			// 
			this.chkLinTrail.Location = new System.Drawing.Point(114, 18);
			this.chkLinTrail.Name = "chkLinTrail";
			this.chkLinTrail.Size = new System.Drawing.Size(96, 18);
			this.chkLinTrail.TabIndex = 1;
			this.chkLinTrail.Text = "Trailing";
			this.chkLinTrail.Click += new System.EventHandler(this.chkLinTrail_Click);
			// 
			// chkLinLead
			// 
			this.chkLinLead.Location = new System.Drawing.Point(21, 18);
			this.chkLinLead.Name = "chkLinLead";
			this.chkLinLead.Size = new System.Drawing.Size(99, 18);
			this.chkLinLead.TabIndex = 0;
			this.chkLinLead.Text = "Leading";
			this.chkLinLead.Click += new System.EventHandler(this.chkLinLead_Click);
			// 
			// txtScaleFactor
			// 
			this.txtScaleFactor.IsDouble = true;
			this.txtScaleFactor.IsInteger = false;
			this.txtScaleFactor.IsPositiveOnly = true;
			this.txtScaleFactor.Location = new System.Drawing.Point(90, 98);
			this.txtScaleFactor.Max = 0;
			this.txtScaleFactor.Min = 0;
			this.txtScaleFactor.Name = "txtScaleFactor";
			this.txtScaleFactor.Size = new System.Drawing.Size(128, 19);
			this.txtScaleFactor.TabIndex = 44;
			this.txtScaleFactor.ZeroAcceptable = false;
			this.txtScaleFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtScaleFactor_KeyDown);
			this.txtScaleFactor.Leave += new System.EventHandler(this.txtScaleFactor_Leave);
			// 
			// lblScaleFactor
			// 
			this.lblScaleFactor.Location = new System.Drawing.Point(12, 102);
			this.lblScaleFactor.Name = "lblScaleFactor";
			this.lblScaleFactor.Size = new System.Drawing.Size(75, 15);
			this.lblScaleFactor.TabIndex = 43;
			this.lblScaleFactor.Text = "Scale Factor";
			// 
			// txtSuffix
			// 
			this.txtSuffix.Location = new System.Drawing.Point(90, 73);
			this.txtSuffix.Name = "txtSuffix";
			this.txtSuffix.Size = new System.Drawing.Size(128, 19);
			this.txtSuffix.TabIndex = 41;
			this.txtSuffix.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSuffix_KeyDown);
			this.txtSuffix.Leave += new System.EventHandler(this.txtSuffix_Leave);
			// 
			// lblSuffix
			// 
			this.lblSuffix.Location = new System.Drawing.Point(12, 76);
			this.lblSuffix.Name = "lblSuffix";
			this.lblSuffix.Size = new System.Drawing.Size(60, 15);
			this.lblSuffix.TabIndex = 40;
			this.lblSuffix.Text = "Suffix";
			// 
			// cboLinPre
			// 
			this.cboLinPre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLinPre.Location = new System.Drawing.Point(90, 47);
			this.cboLinPre.Name = "cboLinPre";
			this.cboLinPre.Size = new System.Drawing.Size(128, 20);
			this.cboLinPre.TabIndex = 36;
			this.cboLinPre.SelectedIndexChanged += new System.EventHandler(this.cboLinPre_SelectedIndexChanged);
			this.cboLinPre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboLinPre_KeyDown);
			this.cboLinPre.Click += new System.EventHandler(this.cboLinPre_Click);
			// 
			// lblLinPre
			// 
			this.lblLinPre.Location = new System.Drawing.Point(12, 50);
			this.lblLinPre.Name = "lblLinPre";
			this.lblLinPre.Size = new System.Drawing.Size(63, 15);
			this.lblLinPre.TabIndex = 35;
			this.lblLinPre.Text = "Precision";
			// 
			// cboLinUnit
			// 
			this.cboLinUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLinUnit.Location = new System.Drawing.Point(90, 21);
			this.cboLinUnit.Name = "cboLinUnit";
			this.cboLinUnit.Size = new System.Drawing.Size(128, 20);
			this.cboLinUnit.TabIndex = 34;
			this.cboLinUnit.SelectedIndexChanged += new System.EventHandler(this.cboLinUnit_SelectedIndexChanged);
			this.cboLinUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboLinUnit_KeyDown);
			this.cboLinUnit.Click += new System.EventHandler(this.cboLinUnit_Click);
			// 
			// lblLinUnit
			// 
			this.lblLinUnit.Location = new System.Drawing.Point(12, 24);
			this.lblLinUnit.Name = "lblLinUnit";
			this.lblLinUnit.Size = new System.Drawing.Size(63, 15);
			this.lblLinUnit.TabIndex = 33;
			this.lblLinUnit.Text = "Units";
			// 
			// grBPreview2
			// 
			this.grBPreview2.BackColor = System.Drawing.Color.Transparent;
			this.grBPreview2.Location = new System.Drawing.Point(251, 9);
			this.grBPreview2.Name = "grBPreview2";
			this.grBPreview2.Size = new System.Drawing.Size(276, 182);
			this.grBPreview2.TabIndex = 17;
			this.grBPreview2.TabStop = false;
			this.grBPreview2.Text = "Preview";
			// 
			// uiTabTolerance
			// 
			this.uiTabTolerance.Controls.Add(this.grbTolerance);
			this.uiTabTolerance.Controls.Add(this.grBPreview3);
			this.uiTabTolerance.Location = new System.Drawing.Point(1, 21);
			this.uiTabTolerance.Name = "uiTabTolerance";
			this.uiTabTolerance.Size = new System.Drawing.Size(530, 273);
			this.uiTabTolerance.TabIndex = 3;
			this.uiTabTolerance.Text = " Tolerance";
			// 
			// grbTolerance
			// 
			this.grbTolerance.BackColor = System.Drawing.Color.Transparent;
			this.grbTolerance.Controls.Add(this.txtLower);
			this.grbTolerance.Controls.Add(this.lblLower);
			this.grbTolerance.Controls.Add(this.txtUpper);
			this.grbTolerance.Controls.Add(this.lblUpper);
			this.grbTolerance.Controls.Add(this.chkTol);
			this.grbTolerance.Location = new System.Drawing.Point(7, 9);
			this.grbTolerance.Name = "grbTolerance";
			this.grbTolerance.Size = new System.Drawing.Size(239, 182);
			this.grbTolerance.TabIndex = 0;
			this.grbTolerance.TabStop = false;
			this.grbTolerance.Text = "Tolerance";
			// 
			// txtLower
			// 
			this.txtLower.IsDouble = true;
			this.txtLower.IsInteger = false;
			this.txtLower.IsPositiveOnly = true;
			this.txtLower.Location = new System.Drawing.Point(96, 72);
			this.txtLower.Max = 0;
			this.txtLower.Min = 0;
			this.txtLower.Name = "txtLower";
			this.txtLower.Size = new System.Drawing.Size(128, 19);
			this.txtLower.TabIndex = 43;
			this.txtLower.Text = "0";
			this.txtLower.ZeroAcceptable = true;
			this.txtLower.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLower_KeyDown);
			this.txtLower.Leave += new System.EventHandler(this.txtLower_Leave);
			// 
			// lblLower
			// 
			this.lblLower.Location = new System.Drawing.Point(15, 72);
			this.lblLower.Name = "lblLower";
			this.lblLower.Size = new System.Drawing.Size(60, 15);
			this.lblLower.TabIndex = 42;
			this.lblLower.Text = "Lower Value";
			// 
			// txtUpper
			// 
			this.txtUpper.IsDouble = true;
			this.txtUpper.IsInteger = false;
			this.txtUpper.IsPositiveOnly = true;
			this.txtUpper.Location = new System.Drawing.Point(96, 45);
			this.txtUpper.Max = 0;
			this.txtUpper.Min = 0;
			this.txtUpper.Name = "txtUpper";
			this.txtUpper.Size = new System.Drawing.Size(128, 19);
			this.txtUpper.TabIndex = 41;
			this.txtUpper.Text = "0";
			this.txtUpper.ZeroAcceptable = true;
			this.txtUpper.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUpper_KeyDown);
			this.txtUpper.Leave += new System.EventHandler(this.txtUpper_Leave);
			// 
			// lblUpper
			// 
			this.lblUpper.Location = new System.Drawing.Point(15, 48);
			this.lblUpper.Name = "lblUpper";
			this.lblUpper.Size = new System.Drawing.Size(68, 15);
			this.lblUpper.TabIndex = 40;
			this.lblUpper.Text = "Upper Value";
			// 
			// chkTol
			// 
			this.chkTol.Location = new System.Drawing.Point(15, 18);
			this.chkTol.Name = "chkTol";
			this.chkTol.Size = new System.Drawing.Size(81, 21);
			this.chkTol.TabIndex = 29;
			this.chkTol.Text = "Visible";
			this.chkTol.Click += new System.EventHandler(this.chkTol_Click);
			this.chkTol.CheckedChanged += new System.EventHandler(this.chkTol_CheckedChanged);
			// 
			// grBPreview3
			// 
			this.grBPreview3.BackColor = System.Drawing.Color.Transparent;
			this.grBPreview3.Location = new System.Drawing.Point(251, 9);
			this.grBPreview3.Name = "grBPreview3";
			this.grBPreview3.Size = new System.Drawing.Size(276, 182);
			this.grBPreview3.TabIndex = 17;
			this.grBPreview3.TabStop = false;
			this.grBPreview3.Text = "Preview";
			// 
			// uiButtonOk
			// 
			this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonOk.Location = new System.Drawing.Point(377, 317);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 17;
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.UseThemes = false;
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			// 
			// uiButtonCancel
			// 
			this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(461, 317);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 16;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.UseThemes = false;
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// txtObjScale
			// 
			this.txtObjScale.Location = new System.Drawing.Point(202, 317);
			this.txtObjScale.Name = "txtObjScale";
			this.txtObjScale.Size = new System.Drawing.Size(54, 19);
			this.txtObjScale.TabIndex = 18;
			this.txtObjScale.Text = "2000";
			this.txtObjScale.Visible = false;
			this.txtObjScale.TextChanged += new System.EventHandler(this.txtObjScale_TextChanged);
			this.txtObjScale.Leave += new System.EventHandler(this.txtObjScale_Leave);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picPreview
			// 
			this.picPreview.BackColor = System.Drawing.Color.Transparent;
			this.picPreview.Location = new System.Drawing.Point(266, 62);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(265, 160);
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picPreview.TabIndex = 19;
			this.picPreview.TabStop = false;
			// 
			// CadDimStyleDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(551, 349);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.txtObjScale);
			this.Controls.Add(this.tabMS1);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CadDimStyleDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dim Style";
			this.Load += new System.EventHandler(this.CadDimStyleDlg_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CadDimStyleDlg_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.tabMS1)).EndInit();
			this.tabMS1.ResumeLayout(false);
			this.uiTabLineArrow.ResumeLayout(false);
			this.grbArrow.ResumeLayout(false);
			this.grbArrow.PerformLayout();
			this.grbExtension.ResumeLayout(false);
			this.grbExtension.PerformLayout();
			this.grbDimLine.ResumeLayout(false);
			this.grbDimLine.PerformLayout();
			this.uiTabText.ResumeLayout(false);
			this.grbHorRotation.ResumeLayout(false);
			this.grbJust.ResumeLayout(false);
			this.grbJust.PerformLayout();
			this.grbTextShape.ResumeLayout(false);
			this.grbTextShape.PerformLayout();
			this.uiTabUnit.ResumeLayout(false);
			this.grbAngle.ResumeLayout(false);
			this.grbAngSup.ResumeLayout(false);
			this.grbLinear.ResumeLayout(false);
			this.grbLinear.PerformLayout();
			this.grbLinSup.ResumeLayout(false);
			this.uiTabTolerance.ResumeLayout(false);
			this.grbTolerance.ResumeLayout(false);
			this.grbTolerance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}		

		private void SetStyleAll()
		{
			UIStyle.INSTANCE.SetFormControls(this);
		}

		/// <summary>
		/// Replaces the designer captions with Resource.TC._K results keyed by name; the OK button
		/// keeps its designer text.
		/// </summary>
		private void TranslatedStrings()
		{
            this.Text = Resource.TC._K("DIMENSIONSTYLEMODIFY");

            // TabPages indices follow the AddRange order in InitializeComponent: line and arrow,
            // text, unit, tolerance.
            tabMS1.TabPages[0].Text = Resource.TC._K("LINEANDARROW");
            tabMS1.TabPages[1].Text = Resource.TC._K("DIMTEXT");
            tabMS1.TabPages[2].Text = Resource.TC._K("PRIMARYUNIT");
            tabMS1.TabPages[3].Text = Resource.TC._K("TOLERANCE_DIM");
            // Line and Arrow Tabpage

            grbDimLine.Text = Resource.TC._K("DIMENSIONLINE");
            grbExtension.Text = Resource.TC._K("EXTENSIONLINE");

            lblDimLineColor.Text = Resource.TC._K("COLOR");
            lblDimLineSuppress.Text = Resource.TC._K("SUPPRESS");
            // The check box gets the DIMENSIONLINE text and the label beside it the SUPPRESS text;
            // the extension line row below follows the same split.
            chkDimLineSuppress.Text = Resource.TC._K("DIMENSIONLINE");

            lblExtLineColor.Text = Resource.TC._K("COLOR");
            lblExtExtension.Text = Resource.TC._K("EXTENSION");
            lblExtOffset.Text = Resource.TC._K("ORIGINOFFSET");
            lblExtLineSuppress.Text = Resource.TC._K("SUPPRESS");
            chkExtLineSuppress.Text = Resource.TC._K("EXTENSIONLINE");

            grbArrow.Text = Resource.TC._K("ARROW");
            lblArrowName.Text = Resource.TC._K("NAME");
            lblArrowSize.Text = Resource.TC._K("ARROWSIZE");

            // Text Tab Page

            grbTextShape.Text = Resource.TC._K("DIMTEXTSHAPE");
            grbJust.Text = Resource.TC._K("JUSTIFICATION");

            lblTextColor.Text = Resource.TC._K("TEXTCOLOR");
            lblTextStyle.Text = Resource.TC._K("TEXTSTYLE");
            lblTextHeight.Text = Resource.TC._K("TEXTHEIGHT");

            lblGap.Text = Resource.TC._K("GAP");
            lblVerJust.Text = Resource.TC._K("VIRTICALDIRECTION");
            lblHorJust.Text = Resource.TC._K("HORIZONTALDIRECTION");

            grbHorRotation.Text = Resource.TC._K("TEXTPOSITION");
            rdoAllHor.Text = Resource.TC._K("ALWAYSHORIZONTAL");
            rdoNotHor.Text = Resource.TC._K("NOTHORIZONTAL");

            // Primary unit Tab Page

            grbLinear.Text = Resource.TC._K("LINEARDIMENSION");
            lblLinUnit.Text = Resource.TC._K("UNITSTYLE");
            lblLinPre.Text = Resource.TC._K("PRECISION");
            lblSuffix.Text = Resource.TC._K("SUFFIX");

            lblScaleFactor.Text = Resource.TC._K("SCALEFACTOR");

            grbLinSup.Text = Resource.TC._K("ZEROSUPPRESSION");
            chkLinLead.Text = Resource.TC._K("LEADING");
            chkLinTrail.Text = Resource.TC._K("TRAILING");

            grbAngle.Text = Resource.TC._K("ANGLEDIMENSION");
            lblAngUnit.Text = Resource.TC._K("UNITSTYLE");
            lblAngPre.Text = Resource.TC._K("PRECISION");

            grbAngSup.Text = Resource.TC._K("ZEROSUPPRESSION");
            chkAngLead.Text = Resource.TC._K("LEADING");
            chkAngTrail.Text = Resource.TC._K("TRAILING");

            // Tolerance

            grbTolerance.Text = Resource.TC._K("TOLERANCESTYLE");
            chkTol.Text = Resource.TC._K("ON");
            lblUpper.Text = Resource.TC._K("UPPERVALUE");
            lblLower.Text = Resource.TC._K("LOWERVALUE");

            // Preview

            grBPreview.Text = Resource.TC._K("PREVIEW");
            grBPreview1.Text = Resource.TC._K("PREVIEW");
            grBPreview2.Text = Resource.TC._K("PREVIEW");
            grBPreview3.Text = Resource.TC._K("PREVIEW");

            uiButtonCancel.Text = Resource.TC._K("CANCEL");

        }

		/// <summary>
		/// Returns "OK" if the text matches one of the patterns for checkOption, otherwise a
		/// localized error message. A leading "." gets a "0" in front, so ".5" passes as a Double.
		/// An unknown option leaves szPattern null and the loop throws.
		/// </summary>
		public String CheckRegEx(String cadCmd,String checkOption)
		{
			int iMatchCount = 0;
			String[] szPattern = null;
						
			// An empty string skips the zero insert and then matches none of the patterns, since
			// each needs at least one digit, so it gets the error text.
			if(cadCmd.Length != 0)
			{
				String TmpValue = (cadCmd.Substring(0,1));
				if(TmpValue == ".")
				{
					// Example: ".5" becomes "0.5" and passes "Double"; "-.5" starts with "-", is
					// left unchanged and fails.
					cadCmd = cadCmd.Insert(0,"0");
				}
			}

			// Point 의 정규식.
			if(checkOption == "Position")
			{
				szPattern = new string[3];
				// The three forms are an absolute "x,y" pair, an "@" pair with "<" between the
				// numbers and an "@" pair with a comma; spaces are allowed only around the
				// separator.
				szPattern[0] = "^[+-]?\\d+(\\.\\d+)?(\\s*),(\\s*)[+-]?\\d+(\\.\\d+)?$";
				szPattern[1] = "^@[+-]?\\d+(\\.\\d+)?(\\s*)<(\\s*)[+-]?\\d+(\\.\\d+)?$";
				szPattern[2] = "^@[+-]?\\d+(\\.\\d+)?(\\s*),(\\s*)[+-]?\\d+(\\.\\d+)?$";

			}
			else if(checkOption == "Double")
			{
				szPattern = new string[1];
				// Optional sign, digits and an optional fraction with digits after the point: "12"
				// and "+3.25" pass, while "1." and "1e3" fail.
				szPattern[0] = "^[+-]?\\d+(\\.\\d+)?$";
			}
			else if(checkOption == "DoubleOrPosition")
			{
				szPattern = new string[4];
				szPattern[0] = "^[+-]?\\d+(\\.\\d+)?(\\s*),(\\s*)[+-]?\\d+(\\.\\d+)?$";
				szPattern[1] = "^@[+-]?\\d+(\\.\\d+)?(\\s*)<(\\s*)[+-]?\\d+(\\.\\d+)?$";
				szPattern[2] = "^@[+-]?\\d+(\\.\\d+)?(\\s*),(\\s*)[+-]?\\d+(\\.\\d+)?$";
				szPattern[3] = "^[+-]?\\d+(\\.\\d+)?$";
			}
			else if(checkOption == "Integer")
			{
				szPattern = new string[1];
				// No leading "+" is allowed, and a fractional part is accepted, so "-4" and "3.5"
				// both pass.
				szPattern[0] = "^-?[0-9]+(\\.[0-9]+)?$";
			}
			
			//정규식 검사
			for(int i = 0; i < szPattern.Length; i++)
			{
				// Each pattern is anchored at both ends, so it yields at most one match, and the
				// loop stops at the first pattern that matches.
				Regex re = new Regex(szPattern[i]);
				
				MatchCollection mc = re.Matches(cadCmd);
				iMatchCount = iMatchCount + mc.Count;
				if(iMatchCount > 0)
					break;
			}
			
			// 점 또는 Option 있을 때
			if(iMatchCount < 1)
			{
				// The same text is returned whichever option failed, so callers only compare the
				// result with "OK".
				return Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED");
			}			
			//점일때
			return "OK";

		}

		/// <summary>
		/// Fills imageList1 with 16-pixel swatches: index 0 in the current layer's pen colour, then
		/// ACIColor colours 1 through 254, then one swatch of colour 7, for 256 images in all.
		/// </summary>
		private void SetImageList()
		{
			// 레이어 색상 반영
			int layerIdx = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curLayer).PenColor.ColorIndex;
			// The layer's colour index is turned into RGB once, so the first swatch keeps the
			// layer colour it had when the dialog was built.
			System.Drawing.Color RGBColor1 = ACIColor.GetACItoRGB(layerIdx);
			Bitmap image1 = new Bitmap(16,16);

			Graphics graph1 = Graphics.FromImage(image1);
			graph1.DrawRectangle(new Pen(Color.Black, 1), 1, 1, 16, 16);			
			graph1.FillRectangle(new SolidBrush(RGBColor1), 2, 2, 15, 15);
			
			Image img1 = image1;
			imageList1.Images.Add(img1);

            //	일반 1~255까지
			for(int i = 1 ; i < 255 ; i++) 
			{
				Bitmap image = new Bitmap(16,16);
				Graphics graph = Graphics.FromImage(image);									
				Color RGBColor = ACIColor.GetACItoRGB(i);
				graph.DrawRectangle(new Pen(Color.Black, 1), 1, 1, 16, 16);			
				graph.FillRectangle(new SolidBrush(RGBColor), 2, 2, 15, 15);
				Image img = image;
				imageList1.Images.Add(img);
			}

            //	By Block 타입
			Bitmap image0 = new Bitmap(16,16);
			Graphics graph0 = Graphics.FromImage(image0);									
			Color RGBColor0 = ACIColor.GetACItoRGB(7);
			graph0.DrawRectangle(new Pen(Color.Black, 1), 1, 1, 16, 16);			
			graph0.FillRectangle(new SolidBrush(RGBColor0), 2, 2, 15, 15);
			Image img0 = image0;
			imageList1.Images.Add(img0);
		}


		/// <summary>
		/// Fills imageList2 with 258 smaller swatches so that, for 1 to 255, an image index equals
		/// the colour index passed to ACIColor.GetACItoRGB; the colour combos set ImageIndex up to
		/// 257, so the list must not get shorter.
		/// </summary>
		private void SetImageList2()
		{
			// 레이어 색상 반영
			int layerIdx = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curLayer).PenColor.ColorIndex;
			System.Drawing.Color RGBColor1 = ACIColor.GetACItoRGB(layerIdx);
			Bitmap image1 = new Bitmap(16,16);

			Graphics graph1 = Graphics.FromImage(image1);
			graph1.DrawRectangle(new Pen(Color.Black, 1), 2, 2, 10, 10);
			graph1.FillRectangle(new SolidBrush(RGBColor1), 3, 3, 9, 9);
			
			Image img1 = image1;
			imageList2.Images.Add(img1);
			
            //	일반 1~255까지
			for(int i = 1 ; i < 256 ; i++) 
			{
				Bitmap image = new Bitmap(16,16);
				Graphics graph = Graphics.FromImage(image);									
				Color RGBColor = ACIColor.GetACItoRGB(i);
				graph.DrawRectangle(new Pen(Color.Black, 1), 2, 2, 10, 10);
				graph.FillRectangle(new SolidBrush(RGBColor), 3, 3, 9, 9);
				Image img = image;
				imageList2.Images.Add(img);
			}

            //	By Block 타입
			Bitmap image00 = new Bitmap(16,16);
			Graphics graph00 = Graphics.FromImage(image00);									
			Color RGBColor00 = ACIColor.GetACItoRGB(7);
			graph00.DrawRectangle(new Pen(Color.Black, 1), 2, 2, 10, 10);
			graph00.FillRectangle(new SolidBrush(RGBColor00), 3, 3, 9, 9);
			imageList2.Images.Add(image00);

			Bitmap image0 = new Bitmap(16,16);
			Graphics graph0 = Graphics.FromImage(image0);		
			Color RGBColor0 = ACIColor.GetACItoRGB(7);
			graph0.DrawRectangle(new Pen(Color.Black, 1), 2, 2, 10, 10);
			graph0.FillRectangle(new SolidBrush(RGBColor0), 3, 3, 9, 9);
			Image img0 = image0;
			imageList2.Images.Add(img0);
		}


		/// <summary>
		/// Indices 0 to 7 and 256 get names; any other index is returned as its number in text.
		/// </summary>
		private string GetColorString(int imageIdx)
		{
			string colorStr = "";
			if(imageIdx == 0)
			{
				colorStr ="ByLayer";
			}
			else if(imageIdx == 1)
			{
				colorStr ="red";
			}
			else if(imageIdx == 2)
			{
				colorStr ="yellow";
			}
			else if(imageIdx == 3)
			{
				colorStr ="green";
			}
			else if(imageIdx == 4)
			{
				colorStr ="cyan";
			}
			else if(imageIdx == 5)
			{
				colorStr ="blue";
			}
			else if(imageIdx == 6)
			{				
				colorStr ="magenta";
			}
			else if(imageIdx == 7)
			{				
				colorStr ="white";
			}
			else if(imageIdx == 256)
			{				
				colorStr ="ByBlock";
			}
			else
			{
				// For example 30 gives "30" and 257 gives "257".
				colorStr = Convert.ToString(imageIdx);
			}
			return colorStr;	
		}

		/// <summary>
		/// Copies each property of the style named by style into its control, turning enum values
		/// into display text through the Get...Name helpers; it runs once, from Load.
		/// </summary>
		private void BindingDimStyle()
		{
			String szColor = "";
			int nColor = 0;
			// selStyle must name a style in DimStyles, since the result is read straight away.
			VDrawI5.vdDimstyle dimStyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(style);
			// dScale is forced to 1 here, so any drawScale passed in does not change the displayed
			// lengths.
			dScale = 1;

			//.... DIMENSION LINE...
			nColor = dimStyle.DimLineColor.ColorIndex;
			szColor = GetColorString(nColor);

			VDrawI5.vdColor colorOri = GetColorToIndex(nColor);
			// AddComboColor runs before Text is set so a colour outside the ten listed ones, such
			// as index 30, gets an item the Text can select.
			this.AddComboColor(cboDimLineColor, colorOri);
			cboDimLineColor.Text = szColor;						

			// LineIsInvisible maps straight to the check box, while ExtLineVisible further down is
			// inverted, because both boxes mean suppress.
			chkDimLineSuppress.Checked = dimStyle.LineIsInvisible;

			//.... EXTENSION LINE...
			nColor = dimStyle.ExtLineColor.ColorIndex;
			szColor = GetColorString(nColor);

			txtExtExtension.Text = Convert.ToString(dimStyle.ExtLineDist1 * dScale);
			txtExtOffset.Text = Convert.ToString(dimStyle.ExtLineDist2 * dScale);
			
			chkExtLineSuppress.Checked = !dimStyle.ExtLineVisible;

			VDrawI5.vdColor colorOri2 = GetColorToIndex(nColor);
			this.AddComboColor(cboExtLineColor, colorOri2);
			cboExtLineColor.Text = szColor;						

			//.... ARROW...
			cboArrowName.Text = GetArrowName(dimStyle.ArrowName);
			txtArrowSize.Text = Convert.ToString(dimStyle.ArrowSize * dScale);

			//.... DIM TEXT...
			cboTextStyle.Text = dimStyle.TextStyle;
			nColor = dimStyle.TextColor.ColorIndex;
			szColor = GetColorString(nColor);

			txtTextHeight.Text = Convert.ToString(dimStyle.TextHeight * dScale);

			txtGap.Text = Convert.ToString(dimStyle.TextDist * dScale);

			VDrawI5.vdColor colorOri3 = GetColorToIndex(dimStyle.TextColor.ColorIndex);
			this.AddComboColor(cboTextColor, colorOri3);
			cboTextColor.Text = szColor;						

			cboHorJust.Text = this.GetHorJustName(dimStyle.TextHorJust);
			// The enum value goes through its member name, so only DIMTEXT_ABOVE and
			// DIMTEXT_CENTER produce text.
			cboVerJust.Text = GetVerJustName(Convert.ToString(dimStyle.TextVerJust));
				
			if(dimStyle.TextHorRotation == VDrawI5.VdConstDimTextHorRot.DIMTEXT_HORIZONTAL)
				rdoAllHor.Checked = true;
			else
				rdoNotHor.Checked = true;
			
			//.... LINEAR DIMENSION...
			cboLinUnit.Text = GetLUnitName(Convert.ToString(dimStyle.DimLunit));
			// The precision combo holds the integers 0 to 8, so a precision of 4 selects the item
			// "4"; the angular precision below works the same way.
			cboLinPre.Text = Convert.ToString(dimStyle.DecimalPrecision);
			txtSuffix.Text = dimStyle.PostString;
			BindDimZin(dimStyle);
			// Unlike the lengths above, the scale factor is shown without the dScale multiplier.
			txtScaleFactor.Text = Convert.ToString(dimStyle.LinearScaleFactor);

			//.... ANGULAR DIMENSION...
			cboAngUnit.Text = GetAUnitName(Convert.ToString(dimStyle.DimAunit));
			cboAngPre.Text = Convert.ToString(dimStyle.DimAdec);			
			BindDimaZin(dimStyle);

			//.... TOLERANCE...
			chkTol.Checked = dimStyle.DimTol;

			// These thresholds undo the tiny placeholders that SetStyle writes for a zero
			// tolerance, so the user sees "0" again.
			if(dimStyle.DimTp <= 0.0000000001)
				txtUpper.Text = "0";
			else
				txtUpper.Text = Convert.ToString(dimStyle.DimTp);
			if(dimStyle.DimTm <= 0.000000001)
				txtLower.Text = "0";
			else
				txtLower.Text = Convert.ToString(dimStyle.DimTm);
		}

		/// <summary>
		/// Only centre horizontal justification is supported, so both branches return the same
		/// name.
		/// </summary>
		private String GetHorJustName(Int16 horjust)
		{
			if(horjust == (Int16)VDrawI5.VdConstDimTextHorJust.VdDIMTEXT_CENTER)
				return Resource.TC._K("CENTER_");
			else
				return Resource.TC._K("CENTER_");
		}

		/// <summary>
		/// Maps the four known suppression enum values back to the check boxes. Any other value
		/// leaves the boxes as they were.
		/// </summary>
		private void BindDimZin(VDrawI5.vdDimstyle dimStyle)
		{
			if(dimStyle.DimZin == VDrawI5.VdConstDimZin.LZIN_DECIMAL_ALL)
			{
				chkLinLead.Checked = false;
				chkLinTrail.Checked = false;
			}
			else if(dimStyle.DimZin == VDrawI5.VdConstDimZin.LZIN_DECIMAL_NO_LEAD)
			{
				chkLinLead.Checked = true;
				chkLinTrail.Checked = false;
			}
			else if(dimStyle.DimZin == VDrawI5.VdConstDimZin.LZIN_DECIMAL_NO_TRAIL)
			{
				chkLinLead.Checked = false;
				chkLinTrail.Checked = true;
			}
			else if(dimStyle.DimZin == VDrawI5.VdConstDimZin.LZIN_DECIMAL_NO_LEAD_TRAIL)
			{
				chkLinLead.Checked = true;
				chkLinTrail.Checked = true;
			}
		}		

		/// <summary>
		/// The bit values are 4 for Leading and 8 for Trailing. Both checked gives 12, and none
		/// gives 0, which is then cast to the zero-suppress enum.
		/// </summary>
		private int SetDimZin()
		{
			int iValue = 0;
			if(chkLinLead.Checked)
				iValue = iValue + 4;
			if(chkLinTrail.Checked)
				iValue = iValue + 8;
			return iValue;
		}		

		/// <summary>
		/// Angular counterpart of BindDimZin: the four known AZIN values set the two angle boxes,
		/// and any other value leaves them as they were.
		/// </summary>
		private void BindDimaZin(VDrawI5.vdDimstyle dimStyle)
		{
			if(dimStyle.DimaZin == VDrawI5.VdConstDimAZin.AZIN_DECIMAL_ALL)
			{
				chkAngLead.Checked = false;
				chkAngTrail.Checked = false;
			}
			else if(dimStyle.DimaZin == VDrawI5.VdConstDimAZin.AZIN_DECIMAL_NO_LEAD)
			{
				chkAngLead.Checked = true;
				chkAngTrail.Checked = false;
			}
			else if(dimStyle.DimaZin == VDrawI5.VdConstDimAZin.AZIN_DECIMAL_NO_TRAIL)
			{
				chkAngLead.Checked = false;
				chkAngTrail.Checked = true;
			}
			else if(dimStyle.DimaZin == VDrawI5.VdConstDimAZin.AZIN_DECIMAL_NO_LEAD_TRAIL)
			{
				chkAngLead.Checked = true;
				chkAngTrail.Checked = true;
			}								
		}		

		/// <summary>
		/// The bit values are 1 for Leading and 2 for Trailing, so both checked gives 3.
		/// </summary>
		private int SetDimaZin()
		{
			int iValue = 0;
			if(chkAngLead.Checked)
				iValue = iValue + 1;
			if(chkAngTrail.Checked)
				iValue = iValue + 2;
			return iValue;
		}

		/// <summary>
		/// Maps a block name to its localized arrow name, and returns "" for unknown names.
		/// GetArrowString is its inverse, and SetStyle keeps the old arrow when that inverse
		/// returns "".
		/// </summary>
		private String GetArrowName(String ArrowName)
		{

            switch (ArrowName)
            {
                case "VDDIM_CIRCLE":
                    return Resource.TC._K("ADOT");
                case "VDDIM_DASH":
                    return Resource.TC._K("AOBLIQUE");
                case "VDDIM_DEFAULT":
                    return Resource.TC._K("ACLOSEDFILLED");
                case "VDDIM_NONE":
                    return Resource.TC._K("ANONE");
            }

			return"";
		}

		/// <summary>
		/// Inverse of GetArrowName: compares the combo text with the results for the same four keys
		/// and returns the block name, or "" when none matches.
		/// </summary>
		private String GetArrowString(String ArrowName)
		{
			if(ArrowName == Resource.TC._K("ADOT"))
			{
				return "VDDIM_CIRCLE";
			}
			else if(ArrowName == Resource.TC._K("AOBLIQUE"))
			{
				return "VDDIM_DASH";
			}
			else if(ArrowName == Resource.TC._K("ACLOSEDFILLED"))
			{
				return "VDDIM_DEFAULT";
			}
			else if(ArrowName == Resource.TC._K("ANONE"))
			{
				return "VDDIM_NONE";
			}
			else
			{
				return"";
			}
		}

		/// <summary>
		/// Maps a linear unit enum member name, as produced by Convert.ToString on DimLunit, to
		/// display text; any other name yields "", which initComboBox uses to leave that unit out.
		/// </summary>
		private String GetLUnitName(String ArrowName)
		{
			switch(ArrowName)
			{
				case "lu_Scientific" : 
                    return Resource.TC._K("SCIENTIFIC");
				case "lu_Decimal" : 
                    return Resource.TC._K("DECIMAL");
				case "lu_Engineering" : 
                    return Resource.TC._K("ENGINEERING");
				case "lu_Architectural" : 
                    return Resource.TC._K("ARCHTECTUAL");
				case "lu_Fractional" : 
                    return Resource.TC._K("FRACTIONAL");
				case "lu_windesk" : 
                    return Resource.TC._K("WINDOWSDESKTOP");
				default:
					break;
			}
			return"";
		}

		/// <summary>
		/// Inverse of GetLUnitName, mapping display text back to the enum member name, or "" when
		/// nothing matches.
		/// </summary>
		private String GetLUnitString(String Name)
		{
			if(Name == Resource.TC._K("SCIENTIFIC"))
			{
				return "lu_Scientific";
			}				
			else if(Name == Resource.TC._K("DECIMAL"))
			{
				return "lu_Decimal";
			}
			else if(Name == Resource.TC._K("ENGINEERING"))
			{
				return "lu_Engineering";
			}
			else if(Name == Resource.TC._K("ARCHTECTUAL"))
			{
				return "lu_Architectural";
			}
			else if(Name == Resource.TC._K("FRACTIONAL"))
			{
				return "lu_Fractional";
			}
			else if(Name == Resource.TC._K("WINDOWSDESKTOP"))
			{
				return "lu_windesk";
			}
			else
			{
				return"";
			}
		}

		/// <summary>
		/// au_Surveyor and unknown names both give "", so only four angular units reach the combo.
		/// </summary>
		private String GetAUnitName(String ArrowName)
		{
			switch(ArrowName)
			{
				case "au_Decdegrees" :
                    return Resource.TC._K("DECIMALDEGREES");
				case "au_Degrees" :
                    return Resource.TC._K("DEGREES");
				case "au_Gradians" :
                    return Resource.TC._K("GRADIANS");
				case "au_Radians" :
                    return Resource.TC._K("RADIAN");
				case "au_Surveyor" :
					return "";
				default:
					break;
			}
			return "";
		}

		/// <summary>
		/// Inverse of GetAUnitName for the four listed units.
		/// </summary>
		private String GetAUnitString(String ArrowName)
		{
			if(ArrowName == Resource.TC._K("DECIMALDEGREES"))
			{
				return "au_Decdegrees";
			}
			else if(ArrowName == Resource.TC._K("DEGREES"))
			{
				return "au_Degrees";
			}
			else if(ArrowName == Resource.TC._K("GRADIANS"))
			{
				return "au_Gradians";
			}
			else if(ArrowName == Resource.TC._K("RADIAN"))
			{
				return "au_Radians";
			}
			else
			{
				return"";
			}
		}

		/// <summary>
		/// Only the ABOVE and CENTER members get text; every other vertical justification value
		/// gives "".
		/// </summary>
		private String GetVerJustName(String ArrowName)
		{
			switch(ArrowName)
			{
				case "DIMTEXT_ABOVE" : 
                    return Resource.TC._K("ABOVE");
				case "DIMTEXT_CENTER" : 
                    return Resource.TC._K("CENTERED");
				default : 
                    return "";
			}			
		}

		/// <summary>
		/// Inverse of GetVerJustName for its two names.
		/// </summary>
		private String GetVerJustString(String ArrowName)
		{
			if(ArrowName == Resource.TC._K("ABOVE"))
			{
				return "DIMTEXT_ABOVE";
			}
			else if(ArrowName == Resource.TC._K("CENTERED"))
			{	
				return "DIMTEXT_CENTER";
			}
			else
			{
				return"";
			}
		}
        
        /// <summary>
        /// Active layer name captured once in the DrawArea constructor; the swatch lists and the
        /// ByLayer colours in SetStyle read that layer's pen even if the active layer changes while
        /// the dialog is open.
        /// </summary>
        private string curLayer;

		/// <summary>
		/// Fills the non-colour combos. Each enum-based list is filtered through a Get...Name
		/// helper but keeps enum order, which the index casts in SetStyle and SaveSetStyle rely on.
		/// </summary>
		private void initComboBox()
		{
			// 현재 Dim에 등록된 Block 읽어 들여 Name -->"VDDIM"으로 시작하는 화살표 입니다...
			DrawArea.DefineDimArrowType();
			foreach(VDrawI5.vdBlock obj in DrawArea.VirtualVdraw.ActiveDocument.Blocks)
			{
				String blcName = obj.Name;
				// Names of five characters or fewer are skipped, so a block named just "VDDIM" is
				// not listed; a VDDIM block missing from GetArrowName's table is added as an empty
				// item.
				if (blcName.Length > 5)
				{
					String str = blcName.Substring(0, 5);
					if(str == "VDDIM")
					{
						// Arrow object... 값을 얻을 수 없기 때문에, 자체적인 테이블 이용...
						cboArrowName.Items.Add(GetArrowName(blcName));
					}
				}
			}

            // 등록된 TextStyle Name 설정합니다...
			foreach(VDrawI5.vdTextstyle TextStyle in DrawArea.VirtualVdraw.ActiveDocument.TextStyles)
			{
				// Text styles are listed in the document's order, and BindingDimStyle later
				// selects the one named in the dim style.
				cboTextStyle.Items.Add(TextStyle.StyleName);
			}

			// 문자 수평 정렬방식은 가운데만 지원합니다...
			cboHorJust.Items.Add(Resource.TC._K("CENTER_"));

			// 문자 수직 정렬방식을 추가합니다...
			foreach(VDrawI5.VdConstDimTextVerJust VerJust in Enum.GetValues(typeof(VDrawI5.VdConstDimTextVerJust)))
			{
				String tmpString = GetVerJustName(Convert.ToString(VerJust));
				if(tmpString != "")
					cboVerJust.Items.Add(tmpString);
			}

			foreach(VDrawI5.VdConstLunits LinUnits in Enum.GetValues(typeof(VDrawI5.VdConstLunits)))
			{
				String tmpString = GetLUnitName(Convert.ToString(LinUnits));
				if(tmpString != "")
					cboLinUnit.Items.Add(tmpString);
			}

			// Items are the integers 0 to 8, so SelectedIndex equals the precision value that
			// SetStyle and SaveSetStyle store.
			for(int i = 0; i < 9; i ++)
			{
				cboLinPre.Items.Add(i);
			}

			foreach(VDrawI5.VdConstAunits AngUnits in Enum.GetValues(typeof(VDrawI5.VdConstAunits)))
			{
				String tmpString = GetAUnitName(Convert.ToString(AngUnits));
				if(tmpString != "")
					cboAngUnit.Items.Add(tmpString);
			}

			for(int i = 0; i < 9; i ++)
			{
				cboAngPre.Items.Add(i);
			}			

		}

		/// <summary>
		/// Clears and rebuilds the dimension line colour list, switching the draw mode set in
		/// InitializeComponent to OwnerDrawVariable; AddComboColor later inserts extra colours
		/// before the last of these items.
		/// </summary>
		private void initDimLineColor()
		{
			cboDimLineColor.Items.Clear();
			cboDimLineColor.DrawMode = DrawMode.OwnerDrawVariable;
			cboDimLineColor.DropDownStyle = ComboBoxStyle.DropDownList;
			cboDimLineColor.ImageList = imageList2;
			cboDimLineColor.Indent = 20;
			// Only indices 0 to 7 plus 256 and 257 are listed. Their image indices line up with
			// imageList2, where index 0 is the layer colour, 1 to 255 are ACI colours, and 256 and
			// 257 are two extra white swatches.
			for(int i=0; i<258; i++) 
			{
				if ((i >= 0 && i <= 7) || (i == 256 || i == 257))
				{
					ImageComboBox.ImageComboBoxItem item = new ImageComboBox.ImageComboBoxItem();
					item.Image=Convert.ToString(i);
					item.ImageIndex=i;
					item.IndentLevel=0;
					item.Item=null;
					item.Text=ACIColor.GetColorString(i);
					cboDimLineColor.Items.Add(item);
				}				
			}
		}

		/// <summary>
		/// Builds the same ten items as initDimLineColor for the extension line combo; the three
		/// colour combos share imageList2.
		/// </summary>
		private void initExtLineColor()
		{
			cboExtLineColor.Items.Clear();
			cboExtLineColor.DrawMode = DrawMode.OwnerDrawVariable;
			cboExtLineColor.DropDownStyle = ComboBoxStyle.DropDownList;
			cboExtLineColor.ImageList = imageList2;
			cboExtLineColor.Indent = 20;
			for(int i=0; i<258; i++) 
			{
				if ((i >= 0 && i <= 7) || (i == 256 || i == 257))
				{
					ImageComboBox.ImageComboBoxItem item = new ImageComboBox.ImageComboBoxItem();
					item.Image=Convert.ToString(i);
					item.ImageIndex=i;
					item.IndentLevel=0;
					item.Item=null;
					item.Text=ACIColor.GetColorString(i);
					cboExtLineColor.Items.Add(item);
				}				
			}
		}

		/// <summary>
		/// Same list again for the text colour combo.
		/// </summary>
		private void initTextColor()
		{
			cboTextColor.Items.Clear();
			cboTextColor.DrawMode = DrawMode.OwnerDrawVariable;
			cboTextColor.DropDownStyle = ComboBoxStyle.DropDownList;
			cboTextColor.ImageList = imageList2;
			cboTextColor.Indent = 20;
			for(int i=0; i<258; i++) 
			{
				if ((i >= 0 && i <= 7) || (i == 256 || i == 257))
				{
					ImageComboBox.ImageComboBoxItem item = new ImageComboBox.ImageComboBoxItem();
					item.Image=Convert.ToString(i);
					item.ImageIndex=i;
					item.IndentLevel=0;
					item.Item=null;
					item.Text=ACIColor.GetColorString(i);
					cboTextColor.Items.Add(item);
				}				
			}
		}

		/// <summary>
		/// actDim is read before BindingDimStyle and Preview, since Preview restores the active dim
		/// style from it.
		/// </summary>
		private void CadDimStyleDlg_Load(object sender, System.EventArgs e)
		{
			actDim = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
			BindingDimStyle();
			isStarted = true;
			Preview();

			// Focus starts on the extension box, so leaving it later runs ControlLeaveAndPreview.
			this.txtExtExtension.Focus();
			// Snapshots the text values after binding, before any edit.
			this.otxtExtExtension = this.txtExtExtension.Text.Trim();
			this.otxtExtOffset = this.txtExtOffset.Text.Trim();
			this.otxtArrowSize = this.txtArrowSize.Text.Trim();
			this.otxtTextHeight = this.txtTextHeight.Text.Trim();
			this.otxtGap = this.txtGap.Text.Trim();
			this.otxtScaleFactor = this.txtScaleFactor.Text.Trim();
			this.otxtUpper = this.txtUpper.Text.Trim();
			this.otxtLower = this.txtLower.Text.Trim();
		}

		/// <summary>
		/// isExistColorDlg suppresses the color combos' SelectedIndexChanged previews while the
		/// modal color dialog is open.
		/// </summary>
		private VDrawI5.vdColor SetColor(VDrawI5.vdColor incolor)
		{
			isExistColorDlg = true;
			VDrawI5.vdColor outColor = DrawArea.VirtualVdraw.Utility.GetColorDlgEx(0, 1, incolor, "ByLayer");
			isExistColorDlg = false;
			return outColor;
		}

		// Preview 버튼.
		private void button1_Click(object sender, System.EventArgs e)
		{
				// Runs Preview directly, without the isChecked test the other handlers apply.
				Preview();
		}
		
		/// <summary>
		/// Creates a fresh vdColor with only ColorIndex set; BindingDimStyle uses it to pass the
		/// style's colour index to AddComboColor.
		/// </summary>
		private VDrawI5.vdColor GetColorToIndex(int colorIdx)
		{
			VDrawI5.vdColor tempColor = (VDrawI5.vdColor)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_VDCOLOR));
			tempColor.ColorIndex = (short)colorIdx;
			return tempColor;
		}
		
		/// <summary>
		/// An item with the text "Others" opens the color dialog. Every other item uses its image
		/// index as the ACI colour index.
		/// </summary>
		private VDrawI5.vdColor GetColorImageCombo(ImageComboBox.ImageComboBoxItem selectedItem)
		{
			VDrawI5.vdColor tempColor = (VDrawI5.vdColor)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_VDCOLOR));

			if(selectedItem.Text == "Others")
			{
				isExistColorDlg = true;
				tempColor = DrawArea.VirtualVdraw.Utility.GetColorDlgEx(0, 1, tempColor, "ByLayer");
				isExistColorDlg = false;
			}
			else
			{
				// Example: the "white" item has ImageIndex 7 and yields ColorIndex 7; the item for
				// 256 yields 256.
				tempColor.ColorIndex = (short)selectedItem.ImageIndex;
			}
			
			return tempColor;
		}

		/// <summary>
		/// Adds the colour to the combo if it is not listed yet, inserting it before the last item.
		/// The isChanging flag stops the Text assignment from starting a preview inside another
		/// preview.
		/// </summary>
		private void AddComboColor(ImageComboBox.ImageComboBox cboColor, VDrawI5.vdColor color)
		{
			bool which = false;
			// Example with the ten items from initDimLineColor: colour 3 is found and nothing
			// changes; colour 30 is not, so it is inserted at Count - 1 = 9, giving 0 to 7, 256,
			// 30, 257.
			for(int i=0; i<cboColor.Items.Count; i++) 
			{
				if (cboColor.Items[i].ImageIndex == color.ColorIndex)
				{
					which = true;
					break;
				}
			}

			if (! which)
			{
				ImageComboBox.ImageComboBoxItem item = new ImageComboBox.ImageComboBoxItem();
				item.Image=Convert.ToString(color.ColorIndex);
				item.ImageIndex=(int)color.ColorIndex;
				item.IndentLevel=0;
				item.Item=null;
				item.Text=ACIColor.GetColorString((int)color.ColorIndex);
				// Inserts at Count - 1, which assumes the combo is not empty. With no items this
				// index is -1.
				cboColor.Items.Insert(cboColor.Items.Count - 1, item);
				// Repaints the combo before its Text is changed to the new item.
				cboColor.Update();
				isChanging = true;
				cboColor.Text = item.Text;
				isChanging = false;
			}
		}

		/// <summary>
		/// Fills a style from the controls for the preview. A ByLayer colour is copied from the
		/// current layer's pen so the sample shows the real colour. Zero tolerances are replaced by
		/// tiny positive values, which presumably keeps the tolerance text visible when DimTol is
		/// on.
		/// </summary>
		private void SetStyle(ref VDrawI5.vdDimstyle temstyle)
		{
			// Lengths are copied at a scale of 1, the same factor BindingDimStyle uses when
			// showing them.
			double scale = 1;

			ImageComboBox.ImageComboBoxItem sltCboColorItem = (ImageComboBox.ImageComboBoxItem)cboDimLineColor.SelectedItem;
			VDrawI5.vdColor sltCboColor = GetColorImageCombo(sltCboColorItem);
			// Each chosen colour also goes through AddComboColor, so a colour picked in the colour
			// dialog stays in the list for later previews.
			this.AddComboColor(cboDimLineColor, sltCboColor);			
			if(sltCboColor.ByLayer)
			{
				temstyle.DimLineColor.CopyFrom(DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curLayer).PenColor);
			}
			else
			{
				temstyle.DimLineColor.CopyFrom(sltCboColor);
			}
			temstyle.LineIsInvisible = chkDimLineSuppress.Checked;

			ImageComboBox.ImageComboBoxItem sltCboColor2Item = (ImageComboBox.ImageComboBoxItem)cboExtLineColor.SelectedItem;
			VDrawI5.vdColor sltCboColor2 = GetColorImageCombo(sltCboColor2Item);
			this.AddComboColor(cboExtLineColor, sltCboColor2);			
			if(sltCboColor2.ByLayer)
			{
				temstyle.ExtLineColor.CopyFrom(DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curLayer).PenColor);
			}
			else
			{
				temstyle.ExtLineColor.CopyFrom(sltCboColor2);
			}
			// These conversions expect number text; ControlLeaveAndPreview and TextBoxEnter are
			// what keep the boxes parseable before a preview runs.
			temstyle.ExtLineDist1 = Convert.ToDouble(txtExtExtension.Text)*scale;
			temstyle.ExtLineDist2 = Convert.ToDouble(txtExtOffset.Text)*scale;
			temstyle.ExtLineVisible = !chkExtLineSuppress.Checked;

			if(GetArrowString(cboArrowName.Text) != "")
				temstyle.ArrowName = GetArrowString(cboArrowName.Text);
			// An empty size box stores 0 instead of being parsed.
			if(txtArrowSize.Text.Length == 0)
				temstyle.ArrowSize = 0;
			else
				temstyle.ArrowSize = Convert.ToDouble(txtArrowSize.Text)*scale;

			temstyle.TextStyle = cboTextStyle.Text;

			ImageComboBox.ImageComboBoxItem sltCboColor3Item = (ImageComboBox.ImageComboBoxItem)cboTextColor.SelectedItem;
			VDrawI5.vdColor sltCboColor3 = GetColorImageCombo(sltCboColor3Item);
			this.AddComboColor(cboTextColor, sltCboColor3);			
			if(sltCboColor3.ByLayer)
			{
				temstyle.TextColor.CopyFrom(DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curLayer).PenColor);
			}
			else
			{
				temstyle.TextColor.CopyFrom(sltCboColor3);
			}
			temstyle.TextHeight = Convert.ToDouble(txtTextHeight.Text)*scale;
			temstyle.TextDist = Convert.ToDouble(txtGap.Text)*scale;

			// GetHorJust returns the centre constant for any text.
			Int16 HorJust = GetHorJust(cboHorJust.Text);
			temstyle.TextHorJust = HorJust;
			// The selected index is cast straight to the vertical justification enum. This relies
			// on the combo listing the names in enum order, with no filtered-out value before
			// them.
			temstyle.TextVerJust = (VDrawI5.VdConstDimTextVerJust)cboVerJust.SelectedIndex;
				
			if(rdoAllHor.Checked == true)
				temstyle.TextHorRotation = VDrawI5.VdConstDimTextHorRot.DIMTEXT_HORIZONTAL;
			else
				temstyle.TextHorRotation = VDrawI5.VdConstDimTextHorRot.DIMTEXT_ALIGN;

			// The +1 means linear unit combo index 0 maps to enum value 1. This holds only while
			// GetLUnitName accepts exactly the enum members from the second one on, in order.
			temstyle.DimLunit = (VDrawI5.VdConstLunits)(cboLinUnit.SelectedIndex+1);
			// The precision items are 0 to 8 in order, so the index and the value agree.
			temstyle.DecimalPrecision = (Int16)cboLinPre.SelectedIndex;
			temstyle.PostString = txtSuffix.Text;
			// Example: both linear boxes checked give 4 + 8 = 12 before the cast.
			temstyle.DimZin = (VDrawI5.VdConstDimZin)SetDimZin();
			temstyle.LinearScaleFactor = Convert.ToDouble(txtScaleFactor.Text);

			// Angular units are cast with no offset, so the combo order must match the enum from
			// its first member. "au_Surveyor" is filtered out and must therefore come after the
			// four listed units.
			temstyle.DimAunit = (VDrawI5.VdConstAunits)cboAngUnit.SelectedIndex;
			temstyle.DimAdec = (Int16)cboAngPre.SelectedIndex;
			temstyle.DimaZin = (VDrawI5.VdConstDimAZin)SetDimaZin();

			temstyle.DimTol = chkTol.Checked;
			// Only the exact text "0" is replaced; "0.0" parses to 0 and is stored as zero.
			if(txtLower.Text == "0")
				temstyle.DimTm = 0.000000001;
			else
				temstyle.DimTm = Convert.ToDouble(txtLower.Text);

			if(txtUpper.Text == "0")
				temstyle.DimTp = 0.0000000001;
			else
				temstyle.DimTp = Convert.ToDouble(txtUpper.Text);

			temstyle.Update();			
		}

		
		// 구현되지 않음
		private Int16 GetHorJust(string txtHorJust)
		{
			if(txtHorJust == Resource.TC._K("CENTER_"))
				return (Int16)VDrawI5.VdConstDimTextHorJust.VdDIMTEXT_CENTER;
			else
				return (Int16)VDrawI5.VdConstDimTextHorJust.VdDIMTEXT_CENTER;
		}

		// 실제 DimSyle 모이터 업데이트 할때..
		private void SaveSetStyle(ref VDrawI5.vdDimstyle temstyle)
		{
			double scale = 1;

			ImageComboBox.ImageComboBoxItem sltCboColorItem = (ImageComboBox.ImageComboBoxItem)cboDimLineColor.SelectedItem;
			VDrawI5.vdColor sltCboColor = GetColorImageCombo(sltCboColorItem);
			this.AddComboColor(cboDimLineColor, sltCboColor);			
			temstyle.DimLineColor.CopyFrom(sltCboColor);

			temstyle.LineIsInvisible = chkDimLineSuppress.Checked;

			ImageComboBox.ImageComboBoxItem sltCboColor2Item = (ImageComboBox.ImageComboBoxItem)cboExtLineColor.SelectedItem;
			VDrawI5.vdColor sltCboColor2 = GetColorImageCombo(sltCboColor2Item);
			this.AddComboColor(cboExtLineColor, sltCboColor2);			
			temstyle.ExtLineColor.CopyFrom(sltCboColor2);

			temstyle.ExtLineDist1 = Convert.ToDouble(txtExtExtension.Text)*scale;
			temstyle.ExtLineDist2 = Convert.ToDouble(txtExtOffset.Text)*scale;
			temstyle.ExtLineVisible = !chkExtLineSuppress.Checked;

			if(GetArrowString(cboArrowName.Text) != "")
				temstyle.ArrowName = GetArrowString(cboArrowName.Text);
			if(txtArrowSize.Text.Length == 0)
				temstyle.ArrowSize = 0 ;
			else
				temstyle.ArrowSize = Convert.ToDouble(txtArrowSize.Text) * scale;

			temstyle.TextStyle = cboTextStyle.Text;

			ImageComboBox.ImageComboBoxItem sltCboColor3Item = (ImageComboBox.ImageComboBoxItem)cboTextColor.SelectedItem;
			VDrawI5.vdColor sltCboColor3 = GetColorImageCombo(sltCboColor3Item);
			this.AddComboColor(cboTextColor, sltCboColor3);			
			temstyle.TextColor.CopyFrom(sltCboColor3);

			temstyle.TextHeight = Convert.ToDouble(txtTextHeight.Text) * scale;
			temstyle.TextDist = Convert.ToDouble(txtGap.Text) * scale;

			temstyle.TextHorJust = this.GetHorJust(cboHorJust.Text);
			temstyle.TextVerJust = (VDrawI5.VdConstDimTextVerJust)cboVerJust.SelectedIndex;
				
			if(rdoAllHor.Checked == true)
				temstyle.TextHorRotation = VDrawI5.VdConstDimTextHorRot.DIMTEXT_HORIZONTAL;
			else
				temstyle.TextHorRotation = VDrawI5.VdConstDimTextHorRot.DIMTEXT_ALIGN;

			temstyle.DimLunit = (VDrawI5.VdConstLunits)(cboLinUnit.SelectedIndex+1);
			temstyle.DecimalPrecision = (Int16)cboLinPre.SelectedIndex;
			temstyle.PostString = txtSuffix.Text;
			temstyle.DimZin = (VDrawI5.VdConstDimZin)SetDimZin();
			temstyle.LinearScaleFactor = Convert.ToDouble(txtScaleFactor.Text);

			temstyle.DimAunit = (VDrawI5.VdConstAunits)cboAngUnit.SelectedIndex;
			temstyle.DimAdec = (Int16)cboAngPre.SelectedIndex;
			temstyle.DimaZin = (VDrawI5.VdConstDimAZin)SetDimaZin();

			temstyle.DimTol = chkTol.Checked;
			// No placeholder substitution here, so "0" is saved as 0.
			temstyle.DimTm = Convert.ToDouble(txtLower.Text);
			temstyle.DimTp = Convert.ToDouble(txtUpper.Text);

			temstyle.Update();			
		}

		/// <summary>
		/// Builds a line on the active layer and adds it to selSet; Preview renders that selection
		/// and then empties and frees it.
		/// </summary>
		private void DrawLine(ref VDrawI5.vdSelection selSet, double[] sPt, double[] ePt)
		{
			VDrawI5.vdLine newLine = (VDrawI5.vdLine)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_LINE));

			newLine.StartPoint =	sPt;
			newLine.EndPoint =		ePt;
			newLine.LayerName =		DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;

			selSet.AddItem(newLine);
		}
				
		private void Preview()
		{
			// fontheight sets the size of the whole sample: the text style's own height is used
			// when it is non-zero, otherwise the text height box.
			double fontheight = 0;
			// isStarted is set only after BindingDimStyle has filled the controls in Load. Without
			// this guard, the SelectedIndexChanged events fired while binding would build a
			// preview from half-filled controls.
			if(!isStarted)
				return;
			// Preview builds a throwaway style named "tempStyle" from the current control values
			// and removes it again at the end, so the style being edited is never touched until
			// OK. The active dim style is restored from actDim afterwards because adding a style
			// may change it.
			VDrawI5.vdDimstyle temstyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.Add("tempStyle");
			SetStyle(ref temstyle);
			
			// Example: a text style with height 0 and a box holding "3" give fontheight 3; a style
			// with height 2 gives 2 whatever the box says.
			if(cboTextStyle.Text != "")
			{
				VDrawI5.vdTextstyle txstyle = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(cboTextStyle.Text);
				fontheight = txstyle.Height;
				if(fontheight == 0)
					fontheight = Convert.ToDouble(txtTextHeight.Text);
			}
			else
			{
				fontheight = Convert.ToDouble(txtTextHeight.Text);
			}
			
			// The real origin offset is cached before the preview divides it by 4, and written
			// back before the temporary style is removed. The positions of dim1, dim3 and dim4 use
			// the cached full value, not the reduced one.
			double cacheExtLineDist2 = temstyle.ExtLineDist2;
			// 보정...
			temstyle.ExtLineDist2 = cacheExtLineDist2 / 4;
			
			// IsPreview is set here and cleared near the end, around all entity creation and
			// rendering.
			DrawArea.IsPreview = true;

			// 기본단위...
			double LinearUnit = fontheight * 5/3;

			// 선택 셋정의
			VDrawI5.vdSelection selSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("vdpreview");
			// Clears anything left in the "vdpreview" selection before the sample entities go in.
			selSet.RemoveAll();

			// Draw Work Arc...
			VDrawI5.vdArc ArcInstance = (VDrawI5.vdArc)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_ARC));
			// Every coordinate below is a multiple of LinearUnit, which is fontheight * 5 / 3;
			// with fontheight 3 it is 5, so this arc has radius 10 around (10, 10).
			ArcInstance.Radius =2*LinearUnit;
			ArcInstance.CenterPoint = new double[] {2 * LinearUnit, 2 * LinearUnit};
			ArcInstance.StartAngle = Math.PI;
			// From PI to 1.5 PI the arc runs from (0, 2L) to (2L, 0), where L is LinearUnit,
			// joining the ends of the left edge and the bottom edge drawn below.
			ArcInstance.EndAngle = Math.PI*1.5;
			
			selSet.AddItem(ArcInstance);


			VDrawI5.vdCircle CircleInstance =(VDrawI5.vdCircle)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_CIRCLE));
			CircleInstance.Radius =1*LinearUnit;
			CircleInstance.CenterPoint = new double[] {1.5*LinearUnit, 1.5*LinearUnit};
			
			selSet.AddItem(CircleInstance);

			// 지름 치수선 그리기...
			VDrawI5.vdDimension dim = (VDrawI5.vdDimension)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_DIMENSION));
			dim.StyleName = "tempStyle";
			// The diameter dimension measures the circle just added, centred at (1.5L, 1.5L) with
			// radius L.
			dim.dimType = VDrawI5.VdConstDimType.dim_Diameter;
			dim.DefPoint1 = new double[] {1.5*LinearUnit, 1.5*LinearUnit};
			// This point lies on the circle (centre 1.5 units, radius 1 unit) at 225 degrees, so
			// the diameter dimension spans the circle through its centre.
			dim.LinePosition = new double[] {(1.5-1/Math.Sqrt(2))*LinearUnit, (1.5-1/Math.Sqrt(2))*LinearUnit};
			dim.TextPosition = new double[] {0*LinearUnit, 0.5*LinearUnit};
			dim.Update();

			DrawArea.LastFigure = dim;
			dim.Invalidate();
			
			selSet.AddItem(dim);			

			double [] sPt, ePt;

			// Size
			// 칫수보조선 그리기...
			sPt = new double [] {2 * LinearUnit, 0};
			// These lines and the arc form a closed outline: (2L, 0) to (6.81L, 0) to (4.5L, 4L)
			// to (2.5L, 4L) to (2.5L, 4.5L) to (0, 4.5L) to (0, 2L), then back along the arc.
			ePt = new double [] {6.81 * LinearUnit, 0};
			this.DrawLine(ref selSet, sPt, ePt);

			NORBEVIA.MathLib.Point2D[] Points = null;
			// 칫수보조선 그리기...
			sPt = new double [] {6.81 * LinearUnit, 0};
			ePt = new double [] {4.5 * LinearUnit, 4 * LinearUnit};
			this.DrawLine(ref selSet, sPt, ePt);

			// 선형칫수 치수선 그리기...
			VDrawI5.vdDimension dim1 = (VDrawI5.vdDimension)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_DIMENSION));
			dim1.StyleName = "tempStyle";
			dim1.DefPoint1 = new double[] {6.81 * LinearUnit, 0};
			// dim1 spans the inclined edge between the two points of the line drawn just above.
			dim1.DefPoint2 = new double[] {4.5 * LinearUnit, 4 * LinearUnit};

			NORBEVIA.MathLib.Point2D point1 = new NORBEVIA.MathLib.Point2D(4.5 * LinearUnit, 4 * LinearUnit);
			NORBEVIA.MathLib.Point2D point2 = new NORBEVIA.MathLib.Point2D(6.81 * LinearUnit, 0 * LinearUnit);
			
			// The dimension line is placed parallel to the inclined edge, half the real origin
			// offset away from it, so the extension lines stay visible in the sample.
			Points = NORBEVIA.MathLib.Geo2D.GetVerticalPoints(point1, point2, cacheExtLineDist2 * 0.5, true);

			dim1.LinePosition = new double[] {Points[0].x, Points[0].y};
			
			selSet.AddItem(dim1);

			VDrawI5.vdDimension dim2 = (VDrawI5.vdDimension)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_DIMENSION));
			dim2.StyleName = "tempStyle";
			dim2.dimType = VDrawI5.VdConstDimType.dim_Rotated;
			dim2.DefPoint1 = new double[] {6.81 * LinearUnit, 0};
			// 5.655 and 2 are the midpoint of the inclined edge from (6.81L, 0) to (4.5L, 4L).
			dim2.DefPoint3 = new double[] {5.655 * LinearUnit, 2 * LinearUnit};
			dim2.DefPoint4 = new double[] {4 * LinearUnit, 0 * LinearUnit};
			dim2.LinePosition = new double[] {4 * LinearUnit, 1 * LinearUnit};
			dim2.TextPosition =	new double[] {4 * LinearUnit, 1.5 * LinearUnit};
			
			selSet.AddItem(dim2);

			// Angle
			sPt = new double [] {4.5 * LinearUnit, 4 * LinearUnit};
			ePt = new double [] {2.5 * LinearUnit, 4 * LinearUnit};
			this.DrawLine(ref selSet, sPt, ePt);

			sPt = new double [] {2.5 * LinearUnit, 4 * LinearUnit};
			ePt = new double [] {2.5 * LinearUnit, 4.5 * LinearUnit};
			this.DrawLine(ref selSet, sPt, ePt);

			sPt = new double [] {2.5 * LinearUnit, 4.5 * LinearUnit};
			ePt = new double [] {0 * LinearUnit, 4.5 * LinearUnit};
			this.DrawLine(ref selSet, sPt, ePt);

			VDrawI5.vdDimension dim3 =(VDrawI5.vdDimension) (DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_DIMENSION));
			dim3.StyleName = "tempStyle";
			dim3.DefPoint1 = new double[] {2.5 * LinearUnit, 4.5 * LinearUnit};
 			dim3.DefPoint2 = new double[] {0 * LinearUnit, 4.5 * LinearUnit};
			// The top edge's dimension line is lifted above it by half the cached offset, the same
			// distance used for dim1 and for dim4 on the left.
			dim3.LinePosition = new double[] {1.25 * LinearUnit, 4.5 * LinearUnit + cacheExtLineDist2 * 0.5};

			selSet.AddItem(dim3);

			sPt = new double [] {0 * LinearUnit, 4.5 * LinearUnit};
			ePt = new double [] {0 * LinearUnit, 2 * LinearUnit};
			this.DrawLine(ref selSet, sPt, ePt);
			
			VDrawI5.vdDimension dim4 =(VDrawI5.vdDimension) (DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_DIMENSION));
			dim4.StyleName = "tempStyle";
			dim4.DefPoint1 = new double[] {0 * LinearUnit, 4.5 * LinearUnit};
			dim4.DefPoint2 = new double[] {0 * LinearUnit, 2 * LinearUnit};
			// Placed left of the edge at x = 0 by half the cached offset, halfway up between 2L
			// and 4.5L.
			dim4.LinePosition = new double[] {-cacheExtLineDist2 * 0.5, 2.25 * LinearUnit};

			selSet.AddItem(dim4);

			// Leader line..
			VDrawI5.vdLine line1 = (VDrawI5.vdLine)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_LINE));
			VDrawI5.vdLine line2 = (VDrawI5.vdLine)(DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_LINE));

			// The two zero-length lines sit on opposite corners of the selection's bounds. They
			// pad the extents so the rendered bitmap keeps the same framing as the other entities.
			DrawArea.LastFigure = dim4;
			double[] box = (double[])selSet.GetBoundExtends();

			line1.StartPoint = new double[] {box[0],box[1]};
			line1.EndPoint =   new double[] {box[0],box[1]};

			line2.StartPoint = new double[] {box[2],box[3]};
			line2.EndPoint =   new double[] {box[2],box[3]};
			
			line1.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			line2.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;

			selSet.AddItem(line1);
			selSet.AddItem(line2);

			
			// Updates the selection once every entity, including the two padding lines, has been
			// added and before it is rendered.
			selSet.Update();

			// 미리보기 이미지 출력
			CadDimStyleDlg.ImageConverter ipc = new ImageConverter();
			// RenderToBitmap returns an OLE picture, and the AxHost subclass is used only to reach
			// its protected static converters.
			this.picPreview.Image = ipc.IPictureToImage(selSet.RenderToBitmap(this.picPreview.Width, this.picPreview.Height));

			// The selection is emptied and freed so the preview entities never stay in the
			// document.
			selSet.RemoveAll();
			selSet.Free();

			temstyle.ExtLineDist2 = cacheExtLineDist2;
			DrawArea.IsPreview = false;
			DrawArea.VirtualVdraw.ActiveDocument.DimStyles.RemoveItem(temstyle);
			DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = actDim;
		}		

		/// <summary>
		/// Nothing needs undoing outside mode "N", since edits reach only the temporary preview
		/// style and the real one is written only by OK.
		/// </summary>
		private void uiButtonCancel_Click(object sender, System.EventArgs e)
		{
			VDrawI5.vdDimstyle temstyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(style);
			// In mode "N" the style was created just for this dialog, so cancelling deletes it.
			if (mode.CompareTo("N") == 0)
			{
				DrawArea.VirtualVdraw.ActiveDocument.DimStyles.RemoveItem(temstyle);
			}
			else
			{
				DimStyleManagerDlg dlg = (DimStyleManagerDlg)this.Owner;
			}
			this.Close();
		}

		/// <summary>
		/// OK does nothing while the last checked text box held an invalid value. The owner must be
		/// a DimStyleManagerDlg, or the cast throws.
		/// </summary>
		private void uiButtonOk_Click(object sender, System.EventArgs e)
		{
            if (!isChecked)
            {
                return;
            }
			VDrawI5.vdDimstyle temstyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(style);
			// SaveSetStyle writes straight into the style found by name, so after this point
			// Cancel no longer applies.
			this.SaveSetStyle(ref temstyle);
			DimStyleManagerDlg dlg = (DimStyleManagerDlg)this.Owner;
			
			if (mode.CompareTo("N") == 0)
			{
				dlg.BindingStyles();
				dlg.InitVaule();
			}
			else
			{
				dlg.reLoad(style);
			}
			this.Close();
		}

		#region line & arrow
		//..............................................................................
		private void chkDimLineSuppress_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		/// <summary>
		/// If the value is rejected, focus goes back to the box, and isChecked stays false, which
		/// blocks the other previews and OK until a valid number is entered.
		/// </summary>
		private void ControlLeaveAndPreview(TextBox TBox)
		{
			// Example: "12.5" and ".5" pass, while "", "1,2" and "abc" fail and keep the focus in
			// the box.
			string txt = TBox.Text.Trim();
			String cTextType = "Double";
			String string1 = this.CheckRegEx(txt,cTextType);
			if(string1.CompareTo("OK")==0)
			{
				this.isChecked = true;
				this.Preview();
			}
			else 
			{
				this.isChecked = false;
				// Focus and SelectAll put the caret back in the rejected box with its text
				// selected for retyping.
				TBox.Focus();
				TBox.SelectAll();
				return;
			}
		}

		private void TextBoxEnter(TextBox TBox, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Return is handled; every other key falls through.
			if(e.KeyCode == Keys.Return)
			{
				string txt = TBox.Text.Trim();

				// The suffix is free text, so it is previewed without the numeric check.
				if(TBox.Name == "txtSuffix")
				{
					this.isChecked = true;
					this.Preview();
					return;
				}
				
				String cTextType = "Double";
				String string1 = this.CheckRegEx(txt,cTextType);
				if(string1.CompareTo("OK")==0)
				{
					this.isChecked = true;
					this.Preview();
				}
				else 
				{
					this.isChecked = false;
					TBox.Focus();
					TBox.SelectAll();
					return;
				}
			}
		}

		private void txtExtExtension_Leave(object sender, System.EventArgs e)
		{			
            // The numeric boxes share ControlLeaveAndPreview on Leave and TextBoxEnter on Return,
            // so both paths apply the same "Double" check.
            this.ControlLeaveAndPreview((TextBox)sender);
		}

		private void txtExtOffset_Leave(object sender, System.EventArgs e)
		{
            this.ControlLeaveAndPreview((TextBox)sender);
		}	
		
		private void chkExtLineSuppress_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void txtArrowSize_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);
		}
		#endregion

		#region text
		//..............................................................................		
		private void txtTextHeight_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);
		}

		private void txtGap_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);
		}


		//..............................................................................
		#endregion

		#region unit
		//..............................................................................
		private void txtPrefix_Leave(object sender, System.EventArgs e)
		{			
			this.Preview();
		}

		/// <summary>
		/// The suffix previews on Leave without a numeric check and without the isChecked test.
		/// </summary>
		private void txtSuffix_Leave(object sender, System.EventArgs e)
		{			
			this.Preview();
		}


		//..............................................................................
		private void txtScaleFactor_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);
		}		

		private void chkLinLead_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void chkLinTrail_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void chkAngLead_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void chkAngTrail_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void chkTol_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void txtUpper_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);			
		}

		private void txtLower_Leave(object sender, System.EventArgs e)
		{
			this.ControlLeaveAndPreview((TextBox)sender);
		}

		//..............................................................................
		#endregion

		#region combobox click event
		//..............................................................................
		private void cboArrowName_Click(object sender, System.EventArgs e)
		{
			// Opening the list raises Click and picking an item raises SelectedIndexChanged, and
			// each of them runs Preview.
			if(this.isChecked)
			{
				this.Preview();
			}
		}	

		private void cboTextStyle_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}	

		private void cboHorJust_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void cboVerJust_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}	

		private void cboLinUnit_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void cboLinPre_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}	

		private void cboAngUnit_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void cboAngPre_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}	
		//..............................................................................
		#endregion
		
		#region combobox changed event
		//..............................................................................
		private void cboArrowName_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboTextStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboHorJust_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboVerJust_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboLinUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboLinPre_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}		

		private void cboAngUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}	

		private void cboAngPre_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(this.isChecked)
			{
				this.Preview();
			}			
		}
		//..............................................................................
		#endregion

		#region Esc Key Down
		//..............................................................................
		private void EscKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Escape acts like Cancel in mode "N"; in any other mode it makes the edited style the
			// document's active dim style before closing.
			if(e.KeyCode == Keys.Escape)
			{
				VDrawI5.vdDimstyle temstyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(style);
				if (mode.CompareTo("N") == 0)
					DrawArea.VirtualVdraw.ActiveDocument.DimStyles.RemoveItem(temstyle);
				else
					DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle = temstyle.StyleName;

				this.Close();
			}
		}

		private void tabMS1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void CadDimStyleDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}
		//..............................................................................
		#endregion
		
		#region TextChanged
		#region line && arrow		
		private void txtExtExtension_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape is handled first; if it closes the form, TextBoxEnter still runs but does
			// nothing for that key.
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void txtExtOffset_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void cboArrowName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Combo boxes react only to Escape; Return is not checked on them.
			EscKeyDown(e);
		}

		private void txtArrowSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		#endregion

		#region text
		
		private void cboTextStyle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtTextHeight_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void cboHorJust_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboVerJust_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboLinUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboLinPre_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtPrefix_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtSuffix_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			// txtSuffix reaches TextBoxEnter too, where its name exempts it from the numeric
			// check.
			TextBoxEnter((TextBox)sender, e);
		}

		private void txtScaleFactor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void cboAngUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void cboAngPre_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
		}

		private void txtUpper_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void txtLower_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}

		private void txtGap_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			EscKeyDown(e);
			TextBoxEnter((TextBox)sender, e);
		}
		#endregion


		#endregion

		#region ExtColor

		private void cboExtLineColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The colour combos are gated by isExistColorDlg and isChanging instead of isChecked,
			// so the colour dialog and AddComboColor's own Text change do not start a preview.
			if (!isExistColorDlg && !isChanging)
			{			
				Preview();
			}
		}

		#endregion

		#region DimColor
		private void cboDimLineColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!isExistColorDlg && !isChanging)
			{			
				Preview();
			}	
		}
		#endregion	

		#region TextColor
		private void cboTextColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!isExistColorDlg && !isChanging)
			{
				Preview();
			}	
		}

		#endregion

		#region object scale leave
		private void txtObjScale_Leave(object sender, System.EventArgs e)
		{
			// txtObjScale is hidden, and its Leave runs Preview without the isChecked test.
			this.Preview();
		}

		private void txtObjScale_TextChanged(object sender, System.EventArgs e)
		{

		}

		#endregion

		private void rdoAllHor_Click(object sender, System.EventArgs e)
		{
			// Radio buttons preview on Click, behind the same isChecked gate as the check boxes.
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		private void rdoNotHor_Click(object sender, System.EventArgs e)
		{
			if(this.isChecked)
			{
				this.Preview();
			}
		}

		#region none

		private void chkDimLineSuppress_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		private void chkTol_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}
		private void txtGap_TextChanged(object sender, System.EventArgs e)
		{
			
		}
		#endregion
		/// <summary>
		/// True only inside AddComboColor while it sets the combo's Text.
		/// </summary>
		private bool isChanging = false;
		#region private members
		private String otxtExtExtension;
		private String otxtExtOffset;
		private String otxtArrowSize;
		private String otxtTextHeight;
		private String otxtGap;
		private String otxtScaleFactor;
		private String otxtUpper;
		private String otxtLower;
		private NORBEVIA.UIProcess.Base.Control.TextBoxMS txtGap;
		private System.Windows.Forms.Label lblGap;
		#endregion

		#region Public class
		/// <summary>
		/// The GUID only satisfies AxHost's constructor; the class is used for its protected static
		/// IPicture conversion helpers.
		/// </summary>
		public class ImageConverter : System.Windows.Forms.AxHost
		{
			public ImageConverter() : 
				base("59EE46BA-677D-4d20-BF10-8D8067CB8B33"){}

			/// <summary>
			/// Converts the other way, from an Image to an IPictureDisp object.
			/// </summary>
			public object  ImageToIpicture(System.Drawing.Image image)
			{              
				return System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image);
			}

			public System.Drawing.Image IPictureToImage(object picture)
			{
				// An object that is already an Image is returned unchanged; anything else goes
				// through GetPictureFromIPicture.
				return picture as System.Drawing.Image ?? System.Windows.Forms.AxHost.GetPictureFromIPicture(picture);
			}
		}
		#endregion
	}
}
