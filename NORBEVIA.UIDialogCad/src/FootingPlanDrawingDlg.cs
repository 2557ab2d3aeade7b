/*
 * A settings dialog for drawing a footing plan, built on AbstractDialog and implementing
 * IWizardDialog. The constructor builds the controls, replaces a few captions through TC._K,
 * applies the shared UIStyle and keeps the VCadDrawTool it is given. OK sets Command to
 * "PICKPOINT" and only hides the form, so the instance stays alive for the caller to read Command;
 * Cancel closes it. OnUpdateMD detaches this dialog's handlers when all UI is removed and hides it
 * when the newly active view is in pre mode.
 */
#region using 선언

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NORBEVIA;
using DBMS;
using DBMS.AppDB.Message;
using DrawLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using NORBEVIA.Display;


#endregion
namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Summary description for FootingPlanDrawingDlg.
	/// </summary>
	public class FootingPlanDrawingDlg : AbstractDialog,IWizardDialog
	{
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox checkDimMethod;
		private System.Windows.Forms.ComboBox comboSelectDraw;
		private System.Windows.Forms.Label labelSelectDraw;
		private System.Windows.Forms.RadioButton radioCenterLinePickMethod;
		private System.Windows.Forms.GroupBox grpNameSetting;
        private System.Windows.Forms.GroupBox grpDrawSetting;
		private System.Windows.Forms.RadioButton radioTempPointPickMethod;
        private System.Windows.Forms.ComboBox comboViewDir;
        private System.Windows.Forms.Label labelViewDir;
        private System.Windows.Forms.ComboBox comboFootName;
        private System.Windows.Forms.Label labelFootName;
        private System.Windows.Forms.Label labelFootNum;
        /// <summary>
        /// Designer limits this to 1..10000 with a starting value of 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown spinFootNum;
        private System.Windows.Forms.GroupBox grpPickMethod;
		private System.Windows.Forms.GroupBox grpFootType;
        private System.Windows.Forms.Label labelFootEccX;
        private System.Windows.Forms.Label labelFootEccY;
        private System.Windows.Forms.Label labelSectShape;
        private System.Windows.Forms.ComboBox comboSectShape;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpEccSettings;
        private System.Windows.Forms.GroupBox grpSectSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown spinFootEccY;
        private System.Windows.Forms.NumericUpDown spinRotAngle;
        private System.Windows.Forms.NumericUpDown spinFootEccX;
        /// <summary>
        /// Height steps by 50 up to 10000, while the width spinner below allows up to 50000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown spinFootHeight;
        private System.Windows.Forms.NumericUpDown spinFootWidth;
        private Janus.Windows.EditControls.UIButton buttonRotAngle;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts empty and is only set by the OK handler, so a cancelled or closed dialog reports
		/// an empty command.
		/// </summary>
		private string _Command = string.Empty;

        private System.Windows.Forms.CheckBox checkAutoCutting;
        private System.Windows.Forms.CheckBox checkContiMake;
		/// <summary>
		/// The drawing tool passed to the constructor, assigned after layout setup.
		/// </summary>
		private VCadDrawTool DrawArea;
		
		public FootingPlanDrawingDlg(VCadDrawTool drawArea)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so these captions replace the designer's default text
			// before styling is applied.
			TranslatedStrings();
			SetStyleAll();

			InitializeDlgLayout();
			
			DrawArea = drawArea;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose; the base class is always
			// disposed afterwards.
			if( disposing )
			{
				if(components != null)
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
            this.comboFootName = new System.Windows.Forms.ComboBox();
            this.labelFootName = new System.Windows.Forms.Label();
            this.labelFootNum = new System.Windows.Forms.Label();
            this.spinFootNum = new System.Windows.Forms.NumericUpDown();
            this.grpDrawSetting = new System.Windows.Forms.GroupBox();
            this.comboViewDir = new System.Windows.Forms.ComboBox();
            this.labelViewDir = new System.Windows.Forms.Label();
            this.grpPickMethod = new System.Windows.Forms.GroupBox();
            this.radioCenterLinePickMethod = new System.Windows.Forms.RadioButton();
            this.radioTempPointPickMethod = new System.Windows.Forms.RadioButton();
            this.comboSelectDraw = new System.Windows.Forms.ComboBox();
            this.labelSelectDraw = new System.Windows.Forms.Label();
            this.grpEccSettings = new System.Windows.Forms.GroupBox();
            this.buttonRotAngle = new Janus.Windows.EditControls.UIButton();
            this.spinFootEccY = new System.Windows.Forms.NumericUpDown();
            this.spinRotAngle = new System.Windows.Forms.NumericUpDown();
            this.labelFootEccX = new System.Windows.Forms.Label();
            this.labelFootEccY = new System.Windows.Forms.Label();
            this.spinFootEccX = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkDimMethod = new System.Windows.Forms.CheckBox();
            this.checkAutoCutting = new System.Windows.Forms.CheckBox();
            this.grpFootType = new System.Windows.Forms.GroupBox();
            this.labelSectShape = new System.Windows.Forms.Label();
            this.comboSectShape = new System.Windows.Forms.ComboBox();
            this.grpSectSettings = new System.Windows.Forms.GroupBox();
            this.spinFootHeight = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.spinFootWidth = new System.Windows.Forms.NumericUpDown();
            this.checkContiMake = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpNameSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootNum)).BeginInit();
            this.grpDrawSetting.SuspendLayout();
            this.grpPickMethod.SuspendLayout();
            this.grpEccSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootEccY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRotAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootEccX)).BeginInit();
            this.grpFootType.SuspendLayout();
            this.grpSectSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonOk
            // 
            this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonOk.Location = new System.Drawing.Point(236, 440);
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
            this.uiButtonCancel.Location = new System.Drawing.Point(318, 440);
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
            this.pictureBox1.Location = new System.Drawing.Point(9, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(184, 186);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // grpNameSetting
            // 
            this.grpNameSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpNameSetting.BackColor = System.Drawing.Color.Transparent;
            this.grpNameSetting.Controls.Add(this.comboFootName);
            this.grpNameSetting.Controls.Add(this.labelFootName);
            this.grpNameSetting.Controls.Add(this.labelFootNum);
            this.grpNameSetting.Controls.Add(this.spinFootNum);
            this.grpNameSetting.Location = new System.Drawing.Point(209, 270);
            this.grpNameSetting.Name = "grpNameSetting";
            this.grpNameSetting.Size = new System.Drawing.Size(190, 82);
            this.grpNameSetting.TabIndex = 14;
            this.grpNameSetting.TabStop = false;
            this.grpNameSetting.Text = "Name Settings";
            // 
            // comboFootName
            // 
            this.comboFootName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFootName.Location = new System.Drawing.Point(93, 24);
            this.comboFootName.Name = "comboFootName";
            this.comboFootName.Size = new System.Drawing.Size(63, 23);
            this.comboFootName.TabIndex = 1;
            // 
            // labelFootName
            // 
            this.labelFootName.Location = new System.Drawing.Point(12, 27);
            this.labelFootName.Name = "labelFootName";
            this.labelFootName.Size = new System.Drawing.Size(66, 15);
            this.labelFootName.TabIndex = 4;
            this.labelFootName.Text = "Foot Name";
            this.labelFootName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFootNum
            // 
            this.labelFootNum.Location = new System.Drawing.Point(12, 54);
            this.labelFootNum.Name = "labelFootNum";
            this.labelFootNum.Size = new System.Drawing.Size(66, 15);
            this.labelFootNum.TabIndex = 4;
            this.labelFootNum.Text = "Foot Num";
            this.labelFootNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinFootNum
            // 
            this.spinFootNum.Location = new System.Drawing.Point(93, 51);
            this.spinFootNum.Maximum = new decimal(new int[] {
                                                                 10000,
                                                                 0,
                                                                 0,
                                                                 0});
            this.spinFootNum.Minimum = new decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0});
            this.spinFootNum.Name = "spinFootNum";
            this.spinFootNum.Size = new System.Drawing.Size(63, 21);
            this.spinFootNum.TabIndex = 5;
            this.spinFootNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinFootNum.Value = new decimal(new int[] {
                                                                1,
                                                                0,
                                                                0,
                                                                0});
            // 
            // grpDrawSetting
            // 
            this.grpDrawSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpDrawSetting.BackColor = System.Drawing.Color.Transparent;
            this.grpDrawSetting.Controls.Add(this.comboViewDir);
            this.grpDrawSetting.Controls.Add(this.labelViewDir);
            this.grpDrawSetting.Controls.Add(this.grpPickMethod);
            this.grpDrawSetting.Controls.Add(this.comboSelectDraw);
            this.grpDrawSetting.Controls.Add(this.labelSelectDraw);
            this.grpDrawSetting.Location = new System.Drawing.Point(8, 270);
            this.grpDrawSetting.Name = "grpDrawSetting";
            this.grpDrawSetting.Size = new System.Drawing.Size(193, 156);
            this.grpDrawSetting.TabIndex = 13;
            this.grpDrawSetting.TabStop = false;
            this.grpDrawSetting.Text = "Draw Settings";
            // 
            // comboViewDir
            // 
            this.comboViewDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboViewDir.Location = new System.Drawing.Point(99, 51);
            this.comboViewDir.Name = "comboViewDir";
            this.comboViewDir.Size = new System.Drawing.Size(84, 23);
            this.comboViewDir.TabIndex = 6;
            // 
            // labelViewDir
            // 
            this.labelViewDir.Location = new System.Drawing.Point(11, 54);
            this.labelViewDir.Name = "labelViewDir";
            this.labelViewDir.Size = new System.Drawing.Size(81, 15);
            this.labelViewDir.TabIndex = 7;
            this.labelViewDir.Text = "View Dir";
            this.labelViewDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpPickMethod
            // 
            this.grpPickMethod.Controls.Add(this.radioCenterLinePickMethod);
            this.grpPickMethod.Controls.Add(this.radioTempPointPickMethod);
            this.grpPickMethod.Location = new System.Drawing.Point(9, 81);
            this.grpPickMethod.Name = "grpPickMethod";
            this.grpPickMethod.Size = new System.Drawing.Size(174, 69);
            this.grpPickMethod.TabIndex = 5;
            this.grpPickMethod.TabStop = false;
            this.grpPickMethod.Text = "Pick Method";
            // 
            // radioCenterLinePickMethod
            // 
            this.radioCenterLinePickMethod.Location = new System.Drawing.Point(12, 21);
            this.radioCenterLinePickMethod.Name = "radioCenterLinePickMethod";
            this.radioCenterLinePickMethod.Size = new System.Drawing.Size(150, 16);
            this.radioCenterLinePickMethod.TabIndex = 1;
            this.radioCenterLinePickMethod.Text = "Center Line Pick";
            // 
            // radioTempPointPickMethod
            // 
            this.radioTempPointPickMethod.Location = new System.Drawing.Point(12, 45);
            this.radioTempPointPickMethod.Name = "radioTempPointPickMethod";
            this.radioTempPointPickMethod.Size = new System.Drawing.Size(150, 16);
            this.radioTempPointPickMethod.TabIndex = 1;
            this.radioTempPointPickMethod.Text = "Temp Point Pick";
            // 
            // comboSelectDraw
            // 
            this.comboSelectDraw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSelectDraw.Location = new System.Drawing.Point(99, 24);
            this.comboSelectDraw.Name = "comboSelectDraw";
            this.comboSelectDraw.Size = new System.Drawing.Size(84, 23);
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
            // grpEccSettings
            // 
            this.grpEccSettings.Controls.Add(this.buttonRotAngle);
            this.grpEccSettings.Controls.Add(this.spinFootEccY);
            this.grpEccSettings.Controls.Add(this.spinRotAngle);
            this.grpEccSettings.Controls.Add(this.labelFootEccX);
            this.grpEccSettings.Controls.Add(this.labelFootEccY);
            this.grpEccSettings.Controls.Add(this.spinFootEccX);
            this.grpEccSettings.Controls.Add(this.label1);
            this.grpEccSettings.Location = new System.Drawing.Point(201, 121);
            this.grpEccSettings.Name = "grpEccSettings";
            this.grpEccSettings.Size = new System.Drawing.Size(183, 117);
            this.grpEccSettings.TabIndex = 15;
            this.grpEccSettings.TabStop = false;
            this.grpEccSettings.Text = "Ecc";
            // 
            // buttonRotAngle
            // 
            this.buttonRotAngle.Location = new System.Drawing.Point(156, 78);
            this.buttonRotAngle.Name = "buttonRotAngle";
            this.buttonRotAngle.Size = new System.Drawing.Size(19, 18);
            this.buttonRotAngle.TabIndex = 6;
            this.buttonRotAngle.Text = "...";
            // 
            // spinFootEccY
            // 
            this.spinFootEccY.Increment = new decimal(new int[] {
                                                                    50,
                                                                    0,
                                                                    0,
                                                                    0});
            this.spinFootEccY.Location = new System.Drawing.Point(93, 51);
            this.spinFootEccY.Maximum = new decimal(new int[] {
                                                                  10000,
                                                                  0,
                                                                  0,
                                                                  0});
            this.spinFootEccY.Name = "spinFootEccY";
            this.spinFootEccY.Size = new System.Drawing.Size(63, 21);
            this.spinFootEccY.TabIndex = 5;
            this.spinFootEccY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // spinRotAngle
            // 
            this.spinRotAngle.Increment = new decimal(new int[] {
                                                                    50,
                                                                    0,
                                                                    0,
                                                                    0});
            this.spinRotAngle.Location = new System.Drawing.Point(93, 78);
            this.spinRotAngle.Maximum = new decimal(new int[] {
                                                                  10000,
                                                                  0,
                                                                  0,
                                                                  0});
            this.spinRotAngle.Name = "spinRotAngle";
            this.spinRotAngle.Size = new System.Drawing.Size(63, 21);
            this.spinRotAngle.TabIndex = 5;
            this.spinRotAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelFootEccX
            // 
            this.labelFootEccX.Location = new System.Drawing.Point(12, 24);
            this.labelFootEccX.Name = "labelFootEccX";
            this.labelFootEccX.Size = new System.Drawing.Size(72, 16);
            this.labelFootEccX.TabIndex = 4;
            this.labelFootEccX.Text = "Foot Ecc(Ex)";
            this.labelFootEccX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFootEccY
            // 
            this.labelFootEccY.Location = new System.Drawing.Point(12, 51);
            this.labelFootEccY.Name = "labelFootEccY";
            this.labelFootEccY.Size = new System.Drawing.Size(72, 16);
            this.labelFootEccY.TabIndex = 4;
            this.labelFootEccY.Text = "Foot Ecc(Ey)";
            this.labelFootEccY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinFootEccX
            // 
            this.spinFootEccX.Increment = new decimal(new int[] {
                                                                    50,
                                                                    0,
                                                                    0,
                                                                    0});
            this.spinFootEccX.Location = new System.Drawing.Point(93, 24);
            this.spinFootEccX.Maximum = new decimal(new int[] {
                                                                  10000,
                                                                  0,
                                                                  0,
                                                                  0});
            this.spinFootEccX.Name = "spinFootEccX";
            this.spinFootEccX.Size = new System.Drawing.Size(63, 21);
            this.spinFootEccX.TabIndex = 5;
            this.spinFootEccX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Rot Angle(θ)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkDimMethod
            // 
            this.checkDimMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkDimMethod.Location = new System.Drawing.Point(209, 360);
            this.checkDimMethod.Name = "checkDimMethod";
            this.checkDimMethod.Size = new System.Drawing.Size(160, 18);
            this.checkDimMethod.TabIndex = 16;
            this.checkDimMethod.Text = "Dim Method";
            // 
            // checkAutoCutting
            // 
            this.checkAutoCutting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkAutoCutting.Location = new System.Drawing.Point(209, 384);
            this.checkAutoCutting.Name = "checkAutoCutting";
            this.checkAutoCutting.Size = new System.Drawing.Size(160, 18);
            this.checkAutoCutting.TabIndex = 16;
            this.checkAutoCutting.Text = "Footing Line Auto Cutting";
            // 
            // grpFootType
            // 
            this.grpFootType.Controls.Add(this.pictureBox1);
            this.grpFootType.Controls.Add(this.grpEccSettings);
            this.grpFootType.Controls.Add(this.labelSectShape);
            this.grpFootType.Controls.Add(this.comboSectShape);
            this.grpFootType.Controls.Add(this.grpSectSettings);
            this.grpFootType.Location = new System.Drawing.Point(8, 9);
            this.grpFootType.Name = "grpFootType";
            this.grpFootType.Size = new System.Drawing.Size(391, 249);
            this.grpFootType.TabIndex = 17;
            this.grpFootType.TabStop = false;
            this.grpFootType.Text = "Footing Type";
            // 
            // labelSectShape
            // 
            this.labelSectShape.Location = new System.Drawing.Point(12, 27);
            this.labelSectShape.Name = "labelSectShape";
            this.labelSectShape.Size = new System.Drawing.Size(72, 16);
            this.labelSectShape.TabIndex = 4;
            this.labelSectShape.Text = "Sect Shape";
            this.labelSectShape.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboSectShape
            // 
            this.comboSectShape.Items.AddRange(new object[] {
                                                                 "300",
                                                                 "350",
                                                                 "400",
                                                                 "450",
                                                                 "500",
                                                                 "550",
                                                                 "600",
                                                                 "650",
                                                                 "700"});
            this.comboSectShape.Location = new System.Drawing.Point(90, 24);
            this.comboSectShape.Name = "comboSectShape";
            this.comboSectShape.Size = new System.Drawing.Size(105, 23);
            this.comboSectShape.TabIndex = 0;
            // 
            // grpSectSettings
            // 
            this.grpSectSettings.Controls.Add(this.spinFootHeight);
            this.grpSectSettings.Controls.Add(this.label2);
            this.grpSectSettings.Controls.Add(this.label3);
            this.grpSectSettings.Controls.Add(this.spinFootWidth);
            this.grpSectSettings.Location = new System.Drawing.Point(201, 19);
            this.grpSectSettings.Name = "grpSectSettings";
            this.grpSectSettings.Size = new System.Drawing.Size(183, 89);
            this.grpSectSettings.TabIndex = 15;
            this.grpSectSettings.TabStop = false;
            this.grpSectSettings.Text = "Sect";
            // 
            // spinFootHeight
            // 
            this.spinFootHeight.Increment = new decimal(new int[] {
                                                                       50,
                                                                       0,
                                                                       0,
                                                                       0});
            this.spinFootHeight.Location = new System.Drawing.Point(93, 51);
            this.spinFootHeight.Maximum = new decimal(new int[] {
                                                                    10000,
                                                                    0,
                                                                    0,
                                                                    0});
            this.spinFootHeight.Name = "spinFootHeight";
            this.spinFootHeight.Size = new System.Drawing.Size(63, 21);
            this.spinFootHeight.TabIndex = 5;
            this.spinFootHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Foot Width(B)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Foot Height(H)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinFootWidth
            // 
            this.spinFootWidth.Increment = new decimal(new int[] {
                                                                     50,
                                                                     0,
                                                                     0,
                                                                     0});
            this.spinFootWidth.Location = new System.Drawing.Point(93, 24);
            this.spinFootWidth.Maximum = new decimal(new int[] {
                                                                   50000,
                                                                   0,
                                                                   0,
                                                                   0});
            this.spinFootWidth.Name = "spinFootWidth";
            this.spinFootWidth.Size = new System.Drawing.Size(63, 21);
            this.spinFootWidth.TabIndex = 5;
            this.spinFootWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkContiMake
            // 
            this.checkContiMake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkContiMake.Location = new System.Drawing.Point(209, 408);
            this.checkContiMake.Name = "checkContiMake";
            this.checkContiMake.Size = new System.Drawing.Size(160, 18);
            this.checkContiMake.TabIndex = 16;
            this.checkContiMake.Text = "Continuous Make";
            // 
            // FootingPlanDrawingDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.uiButtonCancel;
            this.ClientSize = new System.Drawing.Size(405, 471);
            this.Controls.Add(this.grpFootType);
            this.Controls.Add(this.checkDimMethod);
            this.Controls.Add(this.grpNameSetting);
            this.Controls.Add(this.grpDrawSetting);
            this.Controls.Add(this.uiButtonOk);
            this.Controls.Add(this.uiButtonCancel);
            this.Controls.Add(this.checkAutoCutting);
            this.Controls.Add(this.checkContiMake);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FootingPlanDrawingDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Draw Footing Plan";
            this.Load += new System.EventHandler(this.DrawSlabListDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpNameSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinFootNum)).EndInit();
            this.grpDrawSetting.ResumeLayout(false);
            this.grpPickMethod.ResumeLayout(false);
            this.grpEccSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinFootEccY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRotAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootEccX)).EndInit();
            this.grpFootType.ResumeLayout(false);
            this.grpSectSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinFootHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFootWidth)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Command 를 수행하는 Comamnd명을 지정해준다.
		/// </summary>
		public string Command
		{
			get
			{										
				return _Command;
			}
		}	
	
		private void InitializeDlgLayout()
		{

		}


		private void DrawSlabListDlg_Load(object sender, System.EventArgs e)
		{
			LoadData();
		}

		private void uiButtonOk_Click(object sender, System.EventArgs e)
		{
			SaveData();
			// SaveData runs first, then the command is set for the caller to read.
			_Command = "PICKPOINT";			
			
			// Hide instead of Close keeps the form and its Command value available after OK.
			this.Hide();
		}

		private void uiButtonCancel_Click(object sender, System.EventArgs e)
		{
			// Leaves _Command unchanged, so it stays empty unless OK was pressed earlier.
			this.Close();
		}

		/// <summary>
		/// LoadData
		/// </summary>
		private void LoadData()
		{

		}

		/// <summary>
		/// SaveData
		/// </summary>
		private void SaveData()
		{
		
		}

		
		#region UI Style
		private void SetStyleAll()
		{
			UIStyle.INSTANCE.SetControls(this);
		}
		#endregion 


		/// <summary>
		/// TranslatedStrings
		/// </summary>
		private void TranslatedStrings() 
		{
			this.Text = TC._K("SLAB_DLGTITLE");
			checkContiMake.Text = TC._K("A");
			uiButtonCancel.Text = TC._K("CLOSE");
			uiButtonOk.Text = TC._K("OK");
		}


		#region OnUpdateMD Event		

		protected override void OnUpdateMD(object sender,UpdateMDManager.UpdateMDEventArgs args)
		{
			D_UIUPDATE status = args._updateStatus;	
			
			switch(status) 
			{
			case D_UIUPDATE._REMOVEDUIALL :
				// Removing a freshly created delegate works because delegates for the same target
				// and method compare equal.
				UpdateMDManager.INSTANCE.OnUpdateMD -= new UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
				DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMSEventFirer.EventHandler(this.OnUpdateDB);
				break;		
			case D_UIUPDATE._CHANGEACTIVATEVIEW  :
				{
					// The dialog is hidden only when the selected view is in pre mode; otherwise
					// its visibility is left unchanged.
					if(_iDialogManager.Manager.ViewMgr.SelectedView.IsPreMode) 
					{
						this.Visible=false;
					}
				}
				break;
            }
		}
		#endregion
	}
}
