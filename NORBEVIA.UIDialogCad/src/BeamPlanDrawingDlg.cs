/*
 * Builds a settings window for drawing a beam plan, with start, center and end widths, haunch
 * lengths and corners, eccentricity, naming, view direction and pick method, and tells the caller
 * what to do next through Command. The constructor builds the controls, translates some texts,
 * applies the shared style and then stores the drawing area. Load fills the controls through
 * LoadData. OK runs SaveData, sets Command to "PICKPOINT" and hides the form, while Cancel closes
 * it and leaves Command empty. OnUpdateMD handles update broadcasts: it unsubscribes from update
 * and database events, or hides the form when the active view changes.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.UIProcess.Base;
namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Summary description for BeamPlanDrawingDlg.
	/// </summary>
	public class BeamPlanDrawingDlg : NORBEVIA.UIProcess.Base.AbstractDialog, IWizardDialog
	{
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// This check box has no text and is 16 px wide. It sits at (17,156) on the form, over the
		/// caption of grpBeamSettings, whose text begins with four spaces to leave room for it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkAutoIncrease;
		private System.Windows.Forms.CheckBox checkDimMethod;
		private System.Windows.Forms.ComboBox comboSelectDraw;
		private System.Windows.Forms.Label labelSelectDraw;
		private System.Windows.Forms.ComboBox comboViewDir;
		private System.Windows.Forms.Label labelViewDir;
		/// <summary>
		/// These two radio buttons share grpPickMethod, so checking one unchecks the other. The
		/// designer checks neither at start.
		/// </summary>
		private System.Windows.Forms.RadioButton radioCenterLinePickMethod;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.CheckBox checkContiMake;
		private System.Windows.Forms.ComboBox comboBeamName;
		private System.Windows.Forms.Label labelBeamNum;
		private System.Windows.Forms.Label labelBeamWidth;
		/// <summary>
		/// Holds a value from 1 to 10000 and starts at 1.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spinBeamNum;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelSttPart;
		private System.Windows.Forms.Label labelCentPart;
		private System.Windows.Forms.Label labelEndPart;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox checkUpRight;
		private System.Windows.Forms.CheckBox checkDnRight;
		private System.Windows.Forms.CheckBox checkUpLeft;
		private System.Windows.Forms.CheckBox checkDnLeft;
		private System.Windows.Forms.Label labelHaunchLen;
		private System.Windows.Forms.Label labelHaunchPos;
		private System.Windows.Forms.Label labelBeamEcc;
		private System.Windows.Forms.RadioButton radioBeamEcc1;
		private System.Windows.Forms.RadioButton radioBeamEcc2;
		/// <summary>
		/// Both eccentricity spins range from 0 to 10000 in steps of 1 and start at 0. Their radio
		/// buttons share grpBeamSettings, so e1 and e2 exclude each other.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spinBeamEcc1;
		private System.Windows.Forms.NumericUpDown spinBeamEcc2;
		/// <summary>
		/// Both haunch spins range from 0 to 10000, step by 100 and start at 1000, so one up-arrow
		/// gives 1100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spinSttHaunchLen;
		/// <summary>
		/// The width combos keep the default editable DropDown style. Besides the presets 300 to
		/// 700 in steps of 50, the user can type any text.
		/// </summary>
		private System.Windows.Forms.ComboBox comboSttBeamWidth;
		private System.Windows.Forms.ComboBox comboCentBeamWidth;
		private System.Windows.Forms.ComboBox comboEndBeamWidth;
		private System.Windows.Forms.NumericUpDown spinEndHaunchLen;
		private System.Windows.Forms.GroupBox grpNameSetting;
		private System.Windows.Forms.GroupBox grpDrawSetting;
		private System.Windows.Forms.GroupBox grpBeamSettings;
		private System.Windows.Forms.Label labelBeamName;
		private System.Windows.Forms.GroupBox grpPickMethod;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The drawing area passed to the constructor, which assigns it once.
		/// </summary>
		private DrawLib.VCadDrawTool DrawArea;
		/// <summary>
		/// Only uiButtonOk_Click writes this field.
		/// </summary>
		private string _Command = string.Empty;

		#region Constructor
		public BeamPlanDrawingDlg(DrawLib.VCadDrawTool drawArea)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Translation runs after InitializeComponent, so it replaces the designer texts of the
			// title, buttons and checkContiMake.
			TranslatedStrings();
			// Styling comes after translation, so it applies to the final control texts.
			SetStyleAll();
			InitializeDlgLayout();

			// DrawArea is assigned only after the layout setup, so none of those three calls can
			// use it.
			DrawArea = drawArea;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.grpNameSetting = new System.Windows.Forms.GroupBox();
			this.comboBeamName = new System.Windows.Forms.ComboBox();
			this.labelBeamName = new System.Windows.Forms.Label();
			this.labelBeamNum = new System.Windows.Forms.Label();
			this.spinBeamNum = new System.Windows.Forms.NumericUpDown();
			this.grpDrawSetting = new System.Windows.Forms.GroupBox();
			this.grpPickMethod = new System.Windows.Forms.GroupBox();
			this.radioCenterLinePickMethod = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.comboSelectDraw = new System.Windows.Forms.ComboBox();
			this.labelSelectDraw = new System.Windows.Forms.Label();
			this.comboViewDir = new System.Windows.Forms.ComboBox();
			this.labelViewDir = new System.Windows.Forms.Label();
			this.grpBeamSettings = new System.Windows.Forms.GroupBox();
			this.spinBeamEcc1 = new System.Windows.Forms.NumericUpDown();
			this.spinBeamEcc2 = new System.Windows.Forms.NumericUpDown();
			this.radioBeamEcc1 = new System.Windows.Forms.RadioButton();
			this.radioBeamEcc2 = new System.Windows.Forms.RadioButton();
			this.spinSttHaunchLen = new System.Windows.Forms.NumericUpDown();
			this.comboSttBeamWidth = new System.Windows.Forms.ComboBox();
			this.labelBeamWidth = new System.Windows.Forms.Label();
			this.labelHaunchLen = new System.Windows.Forms.Label();
			this.checkUpRight = new System.Windows.Forms.CheckBox();
			this.labelSttPart = new System.Windows.Forms.Label();
			this.comboCentBeamWidth = new System.Windows.Forms.ComboBox();
			this.labelCentPart = new System.Windows.Forms.Label();
			this.comboEndBeamWidth = new System.Windows.Forms.ComboBox();
			this.spinEndHaunchLen = new System.Windows.Forms.NumericUpDown();
			this.labelEndPart = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.checkDnRight = new System.Windows.Forms.CheckBox();
			this.checkUpLeft = new System.Windows.Forms.CheckBox();
			this.checkDnLeft = new System.Windows.Forms.CheckBox();
			this.labelHaunchPos = new System.Windows.Forms.Label();
			this.labelBeamEcc = new System.Windows.Forms.Label();
			this.checkAutoIncrease = new System.Windows.Forms.CheckBox();
			this.checkDimMethod = new System.Windows.Forms.CheckBox();
			this.checkContiMake = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.grpNameSetting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinBeamNum)).BeginInit();
			this.grpDrawSetting.SuspendLayout();
			this.grpPickMethod.SuspendLayout();
			this.grpBeamSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinBeamEcc1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBeamEcc2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinSttHaunchLen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEndHaunchLen)).BeginInit();
			this.SuspendLayout();
			// 
			// uiButtonOk
			// 
			this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonOk.Location = new System.Drawing.Point(180, 539);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 3;
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.UseThemes = false;
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			// 
			// uiButtonCancel
			// 
			this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(262, 539);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 4;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.UseThemes = false;
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlText;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(331, 139);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// grpNameSetting
			// 
			this.grpNameSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpNameSetting.BackColor = System.Drawing.Color.Transparent;
			this.grpNameSetting.Controls.Add(this.comboBeamName);
			this.grpNameSetting.Controls.Add(this.labelBeamName);
			this.grpNameSetting.Controls.Add(this.labelBeamNum);
			this.grpNameSetting.Controls.Add(this.spinBeamNum);
			this.grpNameSetting.Location = new System.Drawing.Point(195, 369);
			this.grpNameSetting.Name = "grpNameSetting";
			this.grpNameSetting.Size = new System.Drawing.Size(147, 82);
			this.grpNameSetting.TabIndex = 14;
			this.grpNameSetting.TabStop = false;
			this.grpNameSetting.Text = "Name Settings";
			// 
			// comboBeamName
			// 
			this.comboBeamName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBeamName.Location = new System.Drawing.Point(81, 24);
			this.comboBeamName.Name = "comboBeamName";
			this.comboBeamName.Size = new System.Drawing.Size(59, 23);
			this.comboBeamName.TabIndex = 1;
			// 
			// labelBeamName
			// 
			this.labelBeamName.Location = new System.Drawing.Point(12, 27);
			this.labelBeamName.Name = "labelBeamName";
			this.labelBeamName.Size = new System.Drawing.Size(66, 15);
			this.labelBeamName.TabIndex = 4;
			this.labelBeamName.Text = "Beam Name";
			this.labelBeamName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBeamNum
			// 
			this.labelBeamNum.Location = new System.Drawing.Point(12, 54);
			this.labelBeamNum.Name = "labelBeamNum";
			this.labelBeamNum.Size = new System.Drawing.Size(66, 15);
			this.labelBeamNum.TabIndex = 4;
			this.labelBeamNum.Text = "Beam Num";
			this.labelBeamNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// spinBeamNum
			// 
			this.spinBeamNum.Location = new System.Drawing.Point(81, 51);
			this.spinBeamNum.Maximum = new decimal(new int[] {
																											10000,
																											0,
																											0,
																											0});
			this.spinBeamNum.Minimum = new decimal(new int[] {
																											 1,
																											 0,
																											 0,
																											 0});
			this.spinBeamNum.Name = "spinBeamNum";

			this.spinBeamNum.Size = new System.Drawing.Size(60, 21);
			this.spinBeamNum.TabIndex = 5;
			this.spinBeamNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinBeamNum.Value = new decimal(new int[] {
																											 1,
																											 0,
																											 0,
																											 0});
			// 
			// grpDrawSetting
			// 
			this.grpDrawSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpDrawSetting.BackColor = System.Drawing.Color.Transparent;
			this.grpDrawSetting.Controls.Add(this.grpPickMethod);
			this.grpDrawSetting.Controls.Add(this.comboSelectDraw);
			this.grpDrawSetting.Controls.Add(this.labelSelectDraw);
			this.grpDrawSetting.Controls.Add(this.comboViewDir);
			this.grpDrawSetting.Controls.Add(this.labelViewDir);
			this.grpDrawSetting.Location = new System.Drawing.Point(8, 369);
			this.grpDrawSetting.Name = "grpDrawSetting";
			this.grpDrawSetting.Size = new System.Drawing.Size(181, 156);
			this.grpDrawSetting.TabIndex = 13;
			this.grpDrawSetting.TabStop = false;
			this.grpDrawSetting.Text = "Draw Settings";
			// 
			// grpPickMethod
			// 
			this.grpPickMethod.Controls.Add(this.radioCenterLinePickMethod);
			this.grpPickMethod.Controls.Add(this.radioButton1);
			this.grpPickMethod.Location = new System.Drawing.Point(9, 81);
			this.grpPickMethod.Name = "grpPickMethod";
			this.grpPickMethod.Size = new System.Drawing.Size(163, 69);
			this.grpPickMethod.TabIndex = 5;
			this.grpPickMethod.TabStop = false;
			this.grpPickMethod.Text = "Pick Method";
			// 
			// radioCenterLinePickMethod
			// 
			this.radioCenterLinePickMethod.Location = new System.Drawing.Point(12, 21);
			this.radioCenterLinePickMethod.Name = "radioCenterLinePickMethod";
			this.radioCenterLinePickMethod.Size = new System.Drawing.Size(141, 16);
			this.radioCenterLinePickMethod.TabIndex = 1;
			this.radioCenterLinePickMethod.Text = "Center Line Pick";
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(12, 45);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(141, 16);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Column Point Pick";
			// 
			// comboSelectDraw
			// 
			this.comboSelectDraw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSelectDraw.Location = new System.Drawing.Point(99, 24);
			this.comboSelectDraw.Name = "comboSelectDraw";
			this.comboSelectDraw.Size = new System.Drawing.Size(72, 23);
			this.comboSelectDraw.TabIndex = 1;
			// 
			// labelSelectDraw
			// 
			this.labelSelectDraw.Location = new System.Drawing.Point(12, 27);
			this.labelSelectDraw.Name = "labelSelectDraw";
			this.labelSelectDraw.Size = new System.Drawing.Size(81, 15);
			this.labelSelectDraw.TabIndex = 4;
			this.labelSelectDraw.Text = "Select Draw";
			this.labelSelectDraw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboViewDir
			// 
			this.comboViewDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboViewDir.Location = new System.Drawing.Point(99, 51);
			this.comboViewDir.Name = "comboViewDir";
			this.comboViewDir.Size = new System.Drawing.Size(72, 23);
			this.comboViewDir.TabIndex = 1;
			// 
			// labelViewDir
			// 
			this.labelViewDir.Location = new System.Drawing.Point(12, 54);
			this.labelViewDir.Name = "labelViewDir";
			this.labelViewDir.Size = new System.Drawing.Size(81, 15);
			this.labelViewDir.TabIndex = 4;
			this.labelViewDir.Text = "View Dir";
			this.labelViewDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpBeamSettings
			// 
			this.grpBeamSettings.Controls.Add(this.spinBeamEcc1);
			this.grpBeamSettings.Controls.Add(this.spinBeamEcc2);
			this.grpBeamSettings.Controls.Add(this.radioBeamEcc1);
			this.grpBeamSettings.Controls.Add(this.radioBeamEcc2);
			this.grpBeamSettings.Controls.Add(this.spinSttHaunchLen);
			this.grpBeamSettings.Controls.Add(this.comboSttBeamWidth);
			this.grpBeamSettings.Controls.Add(this.labelBeamWidth);
			this.grpBeamSettings.Controls.Add(this.labelHaunchLen);
			this.grpBeamSettings.Controls.Add(this.checkUpRight);
			this.grpBeamSettings.Controls.Add(this.labelSttPart);
			this.grpBeamSettings.Controls.Add(this.comboCentBeamWidth);
			this.grpBeamSettings.Controls.Add(this.labelCentPart);
			this.grpBeamSettings.Controls.Add(this.comboEndBeamWidth);
			this.grpBeamSettings.Controls.Add(this.spinEndHaunchLen);
			this.grpBeamSettings.Controls.Add(this.labelEndPart);
			this.grpBeamSettings.Controls.Add(this.label4);
			this.grpBeamSettings.Controls.Add(this.label5);
			this.grpBeamSettings.Controls.Add(this.label6);
			this.grpBeamSettings.Controls.Add(this.label7);
			this.grpBeamSettings.Controls.Add(this.label8);
			this.grpBeamSettings.Controls.Add(this.checkDnRight);
			this.grpBeamSettings.Controls.Add(this.checkUpLeft);
			this.grpBeamSettings.Controls.Add(this.checkDnLeft);
			this.grpBeamSettings.Controls.Add(this.labelHaunchPos);
			this.grpBeamSettings.Controls.Add(this.labelBeamEcc);
			this.grpBeamSettings.Location = new System.Drawing.Point(8, 159);
			this.grpBeamSettings.Name = "grpBeamSettings";
			this.grpBeamSettings.Size = new System.Drawing.Size(334, 201);
			this.grpBeamSettings.TabIndex = 15;
			this.grpBeamSettings.TabStop = false;
			this.grpBeamSettings.Text = "    Beam Settings";
			// 
			// spinBeamEcc1
			// 
			this.spinBeamEcc1.Location = new System.Drawing.Point(108, 148);
			this.spinBeamEcc1.Maximum = new decimal(new int[] {
																												10000,
																												0,
																												0,
																												0});
			this.spinBeamEcc1.Name = "spinBeamEcc1";

			this.spinBeamEcc1.Size = new System.Drawing.Size(54, 21);
			this.spinBeamEcc1.TabIndex = 5;
			this.spinBeamEcc1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// spinBeamEcc2
			// 
			this.spinBeamEcc2.Location = new System.Drawing.Point(108, 172);
			this.spinBeamEcc2.Maximum = new decimal(new int[] {
																												10000,
																												0,
																												0,
																												0});
			this.spinBeamEcc2.Name = "spinBeamEcc2";

			this.spinBeamEcc2.Size = new System.Drawing.Size(54, 21);
			this.spinBeamEcc2.TabIndex = 5;
			this.spinBeamEcc2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// radioBeamEcc1
			// 
			this.radioBeamEcc1.Location = new System.Drawing.Point(77, 150);
			this.radioBeamEcc1.Name = "radioBeamEcc1";
			this.radioBeamEcc1.Size = new System.Drawing.Size(36, 16);
			this.radioBeamEcc1.TabIndex = 1;
			this.radioBeamEcc1.Text = "e1";
			// 
			// radioBeamEcc2
			// 
			this.radioBeamEcc2.Location = new System.Drawing.Point(77, 174);
			this.radioBeamEcc2.Name = "radioBeamEcc2";
			this.radioBeamEcc2.Size = new System.Drawing.Size(36, 16);
			this.radioBeamEcc2.TabIndex = 1;
			this.radioBeamEcc2.Text = "e2";
			// 
			// spinSttHaunchLen
			// 
			this.spinSttHaunchLen.Increment = new decimal(new int[] {
																													 100,
																													 0,
																													 0,
																													 0});
			this.spinSttHaunchLen.Location = new System.Drawing.Point(108, 69);
			this.spinSttHaunchLen.Maximum = new decimal(new int[] {
																													10000,
																													0,
																													0,
																													0});
			this.spinSttHaunchLen.Name = "spinSttHaunchLen";

			this.spinSttHaunchLen.Size = new System.Drawing.Size(54, 21);
			this.spinSttHaunchLen.TabIndex = 5;
			this.spinSttHaunchLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinSttHaunchLen.Value = new decimal(new int[] {
																													1000,
																													0,
																													0,
																													0});
			// 
			// comboSttBeamWidth
			// 
			this.comboSttBeamWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboSttBeamWidth.Items.AddRange(new object[] {
																													 "300",
																													 "350",
																													 "400",
																													 "450",
																													 "500",
																													 "550",
																													 "600",
																													 "650",
																													 "700"});
			this.comboSttBeamWidth.Location = new System.Drawing.Point(108, 40);
			this.comboSttBeamWidth.Name = "comboSttBeamWidth";
			this.comboSttBeamWidth.Size = new System.Drawing.Size(54, 23);
			this.comboSttBeamWidth.TabIndex = 0;
			// 
			// labelBeamWidth
			// 
			this.labelBeamWidth.Location = new System.Drawing.Point(12, 44);
			this.labelBeamWidth.Name = "labelBeamWidth";
			this.labelBeamWidth.Size = new System.Drawing.Size(72, 16);
			this.labelBeamWidth.TabIndex = 4;
			this.labelBeamWidth.Text = "Beam Width";
			this.labelBeamWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHaunchLen
			// 
			this.labelHaunchLen.Location = new System.Drawing.Point(12, 72);
			this.labelHaunchLen.Name = "labelHaunchLen";
			this.labelHaunchLen.Size = new System.Drawing.Size(72, 15);
			this.labelHaunchLen.TabIndex = 4;
			this.labelHaunchLen.Text = "Haunch Len";
			this.labelHaunchLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkUpRight
			// 
			this.checkUpRight.Location = new System.Drawing.Point(270, 99);
			this.checkUpRight.Name = "checkUpRight";
			this.checkUpRight.Size = new System.Drawing.Size(54, 18);
			this.checkUpRight.TabIndex = 16;
			this.checkUpRight.Text = "U/R";
			// 
			// labelSttPart
			// 
			this.labelSttPart.Location = new System.Drawing.Point(105, 21);
			this.labelSttPart.Name = "labelSttPart";
			this.labelSttPart.Size = new System.Drawing.Size(60, 15);
			this.labelSttPart.TabIndex = 4;
			this.labelSttPart.Text = "Start";
			this.labelSttPart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboCentBeamWidth
			// 
			this.comboCentBeamWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboCentBeamWidth.Items.AddRange(new object[] {
																														"300",
																														"350",
																														"400",
																														"450",
																														"500",
																														"550",
																														"600",
																														"650",
																														"700"});
			this.comboCentBeamWidth.Location = new System.Drawing.Point(189, 40);
			this.comboCentBeamWidth.Name = "comboCentBeamWidth";
			this.comboCentBeamWidth.Size = new System.Drawing.Size(54, 23);
			this.comboCentBeamWidth.TabIndex = 0;
			// 
			// labelCentPart
			// 
			this.labelCentPart.Location = new System.Drawing.Point(186, 21);
			this.labelCentPart.Name = "labelCentPart";
			this.labelCentPart.Size = new System.Drawing.Size(60, 15);
			this.labelCentPart.TabIndex = 4;
			this.labelCentPart.Text = "Center";
			this.labelCentPart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboEndBeamWidth
			// 
			this.comboEndBeamWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboEndBeamWidth.Items.AddRange(new object[] {
																														 "300",
																														 "350",
																														 "400",
																														 "450",
																														 "500",
																														 "550",
																														 "600",
																														 "650",
																														 "700"});
			this.comboEndBeamWidth.Location = new System.Drawing.Point(270, 40);
			this.comboEndBeamWidth.Name = "comboEndBeamWidth";
			this.comboEndBeamWidth.Size = new System.Drawing.Size(54, 23);
			this.comboEndBeamWidth.TabIndex = 0;
			// 
			// spinEndHaunchLen
			// 
			this.spinEndHaunchLen.Increment = new decimal(new int[] {
																													 100,
																													 0,
																													 0,
																													 0});
			this.spinEndHaunchLen.Location = new System.Drawing.Point(270, 69);
			this.spinEndHaunchLen.Maximum = new decimal(new int[] {
																													10000,
																													0,
																													0,
																													0});
			this.spinEndHaunchLen.Name = "spinEndHaunchLen";

			this.spinEndHaunchLen.Size = new System.Drawing.Size(54, 21);
			this.spinEndHaunchLen.TabIndex = 5;
			this.spinEndHaunchLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinEndHaunchLen.Value = new decimal(new int[] {
																													1000,
																													0,
																													0,
																													0});
			// 
			// labelEndPart
			// 
			this.labelEndPart.Location = new System.Drawing.Point(267, 21);
			this.labelEndPart.Name = "labelEndPart";
			this.labelEndPart.Size = new System.Drawing.Size(60, 15);
			this.labelEndPart.TabIndex = 4;
			this.labelEndPart.Text = "End";
			this.labelEndPart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(90, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(22, 15);
			this.label4.TabIndex = 4;
			this.label4.Text = "B1";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(90, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(21, 15);
			this.label5.TabIndex = 4;
			this.label5.Text = "L1";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(249, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(21, 15);
			this.label6.TabIndex = 4;
			this.label6.Text = "L2";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(249, 45);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(22, 15);
			this.label7.TabIndex = 4;
			this.label7.Text = "B2";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(174, 45);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(15, 15);
			this.label8.TabIndex = 4;
			this.label8.Text = "B";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkDnRight
			// 
			this.checkDnRight.Location = new System.Drawing.Point(270, 123);
			this.checkDnRight.Name = "checkDnRight";
			this.checkDnRight.Size = new System.Drawing.Size(54, 18);
			this.checkDnRight.TabIndex = 16;
			this.checkDnRight.Text = "D/R";
			// 
			// checkUpLeft
			// 
			this.checkUpLeft.Location = new System.Drawing.Point(108, 99);
			this.checkUpLeft.Name = "checkUpLeft";
			this.checkUpLeft.Size = new System.Drawing.Size(54, 18);
			this.checkUpLeft.TabIndex = 16;
			this.checkUpLeft.Text = "U/L";
			// 
			// checkDnLeft
			// 
			this.checkDnLeft.Location = new System.Drawing.Point(108, 123);
			this.checkDnLeft.Name = "checkDnLeft";
			this.checkDnLeft.Size = new System.Drawing.Size(54, 18);
			this.checkDnLeft.TabIndex = 16;
			this.checkDnLeft.Text = "D/L";
			// 
			// labelHaunchPos
			// 
			this.labelHaunchPos.Location = new System.Drawing.Point(12, 99);
			this.labelHaunchPos.Name = "labelHaunchPos";
			this.labelHaunchPos.Size = new System.Drawing.Size(72, 15);
			this.labelHaunchPos.TabIndex = 4;
			this.labelHaunchPos.Text = "Haunch Pos";
			this.labelHaunchPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBeamEcc
			// 
			this.labelBeamEcc.Location = new System.Drawing.Point(12, 150);
			this.labelBeamEcc.Name = "labelBeamEcc";
			this.labelBeamEcc.Size = new System.Drawing.Size(72, 16);
			this.labelBeamEcc.TabIndex = 4;
			this.labelBeamEcc.Text = "Beam Ecc";
			this.labelBeamEcc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkAutoIncrease
			// 
			this.checkAutoIncrease.BackColor = System.Drawing.Color.Transparent;
			this.checkAutoIncrease.Location = new System.Drawing.Point(17, 156);
			this.checkAutoIncrease.Name = "checkAutoIncrease";
			this.checkAutoIncrease.Size = new System.Drawing.Size(16, 18);
			this.checkAutoIncrease.TabIndex = 28;
			this.checkAutoIncrease.UseVisualStyleBackColor = false;
			// 
			// checkDimMethod
			// 
			this.checkDimMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkDimMethod.Location = new System.Drawing.Point(195, 471);
			this.checkDimMethod.Name = "checkDimMethod";
			this.checkDimMethod.Size = new System.Drawing.Size(135, 18);
			this.checkDimMethod.TabIndex = 16;
			this.checkDimMethod.Text = "Dim Method";
			// 
			// checkContiMake
			// 
			this.checkContiMake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkContiMake.Location = new System.Drawing.Point(195, 495);
			this.checkContiMake.Name = "checkContiMake";
			this.checkContiMake.Size = new System.Drawing.Size(135, 18);
			this.checkContiMake.TabIndex = 16;
			this.checkContiMake.Text = "Continuous Make";
			// 
			// BeamPlanDrawingDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.uiButtonCancel;
			this.ClientSize = new System.Drawing.Size(348, 570);
			this.Controls.Add(this.checkAutoIncrease);
			this.Controls.Add(this.checkDimMethod);
			this.Controls.Add(this.grpBeamSettings);
			this.Controls.Add(this.grpNameSetting);
			this.Controls.Add(this.grpDrawSetting);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.Controls.Add(this.checkContiMake);
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BeamPlanDrawingDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Draw Beam Plan";
			this.Load += new System.EventHandler(this.DrawSlabListDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.grpNameSetting.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinBeamNum)).EndInit();
			this.grpDrawSetting.ResumeLayout(false);
			this.grpPickMethod.ResumeLayout(false);
			this.grpBeamSettings.ResumeLayout(false);
			this.grpBeamSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinBeamEcc1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBeamEcc2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinSttHaunchLen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEndHaunchLen)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Property
		/// <summary>
		/// Empty until OK is pressed; read-only for callers.
		/// </summary>
		public string Command
		{
			get		{ return _Command; }
		}
		#endregion

		#region Utility Method
		#region InitializeDlgLayout
		private void InitializeDlgLayout()
		{
		}
		#endregion

		#endregion

		#region Event Method

		#region DrawSlabListDlg_Load
		/// <summary>
		/// Loads the stored settings into the controls when the form is shown.
		/// </summary>
		private void DrawSlabListDlg_Load(object sender, System.EventArgs e)
		{
			// Load fires only before the first showing. Because OK hides rather than closes the
			// form, showing it again does not run LoadData a second time.
			LoadData();
		}
		#endregion

		#region uiButtonOk_Click
		private void uiButtonOk_Click(object sender, System.EventArgs e)
		{
			// Settings must be saved before Command is set and the dialog hidden, so the picking
			// step sees the current values.
			SaveData();
			// Callers read Command after the dialog hides; "PICKPOINT" tells them to start point
			// picking with the settings just saved.
			_Command = "PICKPOINT";
			// Hide, not Close, so the form and its control values stay alive while the user picks
			// points in the drawing area.
			this.Hide();
		}
		#endregion

		#region uiButtonCancel_Click
		/// <summary>
		/// Escape also runs this handler, because the form's CancelButton is this button, whose
		/// DialogResult is Cancel.
		/// </summary>
		private void uiButtonCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel closes the form and leaves Command empty, so callers start no picking.
			this.Close();
		}
		#endregion

		#endregion

		#region Data Method

		#region LoadData
		private void LoadData()
		{
		}
		#endregion

		#region SaveData
		private void SaveData()
		{
		}
		#endregion

		#endregion

		#region UI Method

		#region SetStyleAll
		private void SetStyleAll()
		{
			// Applies the shared UI style to every control on this form.
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetControls(this);
		}
		#endregion

		#region TranslatedStrings
		private void TranslatedStrings()
		{
			// Only the title, the two buttons and checkContiMake are translated; every other
			// control keeps its designer text.
			this.Text							= NORBEVIA.Resource.TC._K("SLAB_DLGTITLE");
			checkContiMake.Text			= NORBEVIA.Resource.TC._K("A");
			uiButtonCancel.Text			= NORBEVIA.Resource.TC._K("CLOSE");
			uiButtonOk.Text					= NORBEVIA.Resource.TC._K("OK");
		}
		#endregion

		#endregion

		#region Event Handler
		#region OnUpdateFromMDI
		/// <summary>
		/// Status values other than the two cases below are ignored.
		/// </summary>
		protected override void OnUpdateMD(object sender, NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs args)
		{
			switch(args._updateStatus)
			{
				case NORBEVIA.UIProcess.Base.D_UIUPDATE._REMOVEDUIALL:
					{
						// On refresh the dialog detaches from both the view update and database
						// event sources, so it receives no further updates after this.
						NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.OnUpdateMD -= new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
						// Removing a newly created delegate works because delegates compare equal
						// when they share the same target and method.
						DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnUpdateDB);
					}
					break;
				// When the active view changes and the selected view reports IsPreMode, the form
				// is hidden. Command and the control values stay as they are.
				case NORBEVIA.UIProcess.Base.D_UIUPDATE._CHANGEACTIVATEVIEW:
					{
						// A data set update while the selected view is in pre mode hides the
						// dialog without closing it.
						if(_iDialogManager.Manager.ViewMgr.SelectedView.IsPreMode)
						{
							this.Visible = false;
						}
					}
					break;
			}
		}
		#endregion

		#endregion

	}
}
