/*
 * Collects wall-opening reinforcement options in a fixed tool window and reports a pick-point
 * request to its caller. The constructor builds the controls, replaces four captions with
 * translated text, applies the shared style and then stores the drawing tool. The Load event runs
 * LoadData before the form is first displayed. OK runs SaveData, sets Command to "PICKPOINT" and
 * hides the form; Cancel or Esc closes it with Command still empty. Model-update notifications
 * either unsubscribe the dialog from both event sources or hide it while the selected view is in
 * pre mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DBMS.AppDB.Message;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using DrawLib;

namespace NORBEVIA.UIProcess.Dialog
{
    public class WallOpeningRebarDrawingDlg : AbstractDialog, IWizardDialog
    {
        private Janus.Windows.EditControls.UIButton uiButtonOk;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Label labelRotAngle;
        private Janus.Windows.EditControls.UIButton buttonRotAngle;
        private GroupBox grpReinfDetail;
        private PictureBox pictureBox2;
        private GroupBox grpOpeningSettings;
        private RadioButton radioRectType;
        private RadioButton radioCircleType;
        private Label label1;
        private Label label2;
        private NumericUpDown spinRotAngle;
        private NumericUpDown spinRectTypeWidth;
        private NumericUpDown spinCircleTypeDia;
        private CheckBox checkDrawXLine;
        private CheckBox checkDrawSect;
        private GroupBox grpReinfRebarSettings;
        private Label labelLongiRebar;
        private Label labelTransRebar;
        private NumericUpDown spinLongiRebar;
        private ComboBox comboLongiRebar;
        private Label labelInclineRebar;
        private Label labelEA1;
        private Label labelEA2;
        private NumericUpDown spinTransRebar;
        private Label labelEA3;
        private NumericUpDown spinInclineRebar;
        private ComboBox comboTransRebar;
        private ComboBox comboInclineRebar;
        private GroupBox grpNote;
        private Label labelNote;
        private CheckBox checkAutoIncrease;
        private CheckBox checkBox1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Drawing tool passed in by the caller; it is null until the constructor's last statement.
        /// </summary>
        VCadDrawTool DrawArea;
        /// <summary>
        /// Backing field for Command; only uiButtonOk_Click sets it.
        /// </summary>
        string _Command = String.Empty;
        public WallOpeningRebarDrawingDlg(VCadDrawTool drawArea)
        {
            // Translation must follow InitializeComponent, since it overwrites the designer
            // captions on controls that must already exist.
            InitializeComponent();
            // Replaces only the title, rotate-angle label, OK and Cancel captions. Every other
            // control keeps its designer text.
            TranslatedStrings();
            // Styling runs after translation so the style pass sees the final captions.
            this.SetStyleAll();
            InitializeDlgLayout();

            // DrawArea is assigned only after layout setup, so nothing before this line can use
            // it.
            DrawArea = drawArea;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rotate and rebar-count spinners use decimal bits {10,0,0,sign bit}, which is -10, so
        /// they range from -10 to 10. The width and diameter spinners range from 0 to 2000. Because
        /// uiButtonCancel is the form's CancelButton, Esc clicks it and goes through the same Close
        /// path.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.grpReinfRebarSettings = new System.Windows.Forms.GroupBox();
            this.labelTransRebar = new System.Windows.Forms.Label();
            this.spinLongiRebar = new System.Windows.Forms.NumericUpDown();
            this.comboLongiRebar = new System.Windows.Forms.ComboBox();
            this.labelLongiRebar = new System.Windows.Forms.Label();
            this.labelInclineRebar = new System.Windows.Forms.Label();
            this.labelEA1 = new System.Windows.Forms.Label();
            this.labelEA2 = new System.Windows.Forms.Label();
            this.spinTransRebar = new System.Windows.Forms.NumericUpDown();
            this.labelEA3 = new System.Windows.Forms.Label();
            this.spinInclineRebar = new System.Windows.Forms.NumericUpDown();
            this.comboTransRebar = new System.Windows.Forms.ComboBox();
            this.comboInclineRebar = new System.Windows.Forms.ComboBox();
            this.grpOpeningSettings = new System.Windows.Forms.GroupBox();
            this.radioRectType = new System.Windows.Forms.RadioButton();
            this.buttonRotAngle = new Janus.Windows.EditControls.UIButton();
            this.labelRotAngle = new System.Windows.Forms.Label();
            this.spinRotAngle = new System.Windows.Forms.NumericUpDown();
            this.radioCircleType = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.spinRectTypeWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.spinCircleTypeDia = new System.Windows.Forms.NumericUpDown();
            this.checkDrawXLine = new System.Windows.Forms.CheckBox();
            this.checkDrawSect = new System.Windows.Forms.CheckBox();
            this.grpReinfDetail = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.grpNote = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.checkAutoIncrease = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.grpReinfRebarSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLongiRebar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTransRebar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInclineRebar)).BeginInit();
            this.grpOpeningSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRotAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRectTypeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCircleTypeDia)).BeginInit();
            this.grpReinfDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.grpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiButtonOk
            // 
            this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonOk.Location = new System.Drawing.Point(157, 647);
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
            this.uiButtonCancel.Location = new System.Drawing.Point(239, 647);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 4;
            this.uiButtonCancel.Text = "Cancel";
            this.uiButtonCancel.UseThemes = false;
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // grpReinfRebarSettings
            // 
            this.grpReinfRebarSettings.Controls.Add(this.labelTransRebar);
            this.grpReinfRebarSettings.Controls.Add(this.spinLongiRebar);
            this.grpReinfRebarSettings.Controls.Add(this.comboLongiRebar);
            this.grpReinfRebarSettings.Controls.Add(this.labelLongiRebar);
            this.grpReinfRebarSettings.Controls.Add(this.labelInclineRebar);
            this.grpReinfRebarSettings.Controls.Add(this.labelEA1);
            this.grpReinfRebarSettings.Controls.Add(this.labelEA2);
            this.grpReinfRebarSettings.Controls.Add(this.spinTransRebar);
            this.grpReinfRebarSettings.Controls.Add(this.labelEA3);
            this.grpReinfRebarSettings.Controls.Add(this.spinInclineRebar);
            this.grpReinfRebarSettings.Controls.Add(this.comboTransRebar);
            this.grpReinfRebarSettings.Controls.Add(this.comboInclineRebar);
            this.grpReinfRebarSettings.Location = new System.Drawing.Point(8, 381);
            this.grpReinfRebarSettings.Name = "grpReinfRebarSettings";
            this.grpReinfRebarSettings.Size = new System.Drawing.Size(309, 108);
            this.grpReinfRebarSettings.TabIndex = 15;
            this.grpReinfRebarSettings.TabStop = false;
            this.grpReinfRebarSettings.Text = "    Reinf Rebar Settings";
            // 
            // labelTransRebar
            // 
            this.labelTransRebar.Location = new System.Drawing.Point(18, 51);
            this.labelTransRebar.Name = "labelTransRebar";
            this.labelTransRebar.Size = new System.Drawing.Size(72, 15);
            this.labelTransRebar.TabIndex = 18;
            this.labelTransRebar.Text = "Trans Rebar";
            // 
            // spinLongiRebar
            // 
            this.spinLongiRebar.Location = new System.Drawing.Point(93, 21);
            this.spinLongiRebar.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinLongiRebar.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.spinLongiRebar.Name = "spinLongiRebar";
            this.spinLongiRebar.Size = new System.Drawing.Size(72, 21);
            this.spinLongiRebar.TabIndex = 5;
            this.spinLongiRebar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboLongiRebar
            // 
            this.comboLongiRebar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLongiRebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLongiRebar.Items.AddRange(new object[] {
            "X",
            "Y"});
            this.comboLongiRebar.Location = new System.Drawing.Point(219, 19);
            this.comboLongiRebar.Name = "comboLongiRebar";
            this.comboLongiRebar.Size = new System.Drawing.Size(72, 23);
            this.comboLongiRebar.TabIndex = 0;
            // 
            // labelLongiRebar
            // 
            this.labelLongiRebar.Location = new System.Drawing.Point(18, 24);
            this.labelLongiRebar.Name = "labelLongiRebar";
            this.labelLongiRebar.Size = new System.Drawing.Size(72, 15);
            this.labelLongiRebar.TabIndex = 4;
            this.labelLongiRebar.Text = "Longi Rebar";
            // 
            // labelInclineRebar
            // 
            this.labelInclineRebar.Location = new System.Drawing.Point(18, 78);
            this.labelInclineRebar.Name = "labelInclineRebar";
            this.labelInclineRebar.Size = new System.Drawing.Size(72, 15);
            this.labelInclineRebar.TabIndex = 4;
            this.labelInclineRebar.Text = "Incline Rebar";
            // 
            // labelEA1
            // 
            this.labelEA1.Location = new System.Drawing.Point(168, 24);
            this.labelEA1.Name = "labelEA1";
            this.labelEA1.Size = new System.Drawing.Size(33, 15);
            this.labelEA1.TabIndex = 4;
            this.labelEA1.Text = "EA";
            // 
            // labelEA2
            // 
            this.labelEA2.Location = new System.Drawing.Point(168, 51);
            this.labelEA2.Name = "labelEA2";
            this.labelEA2.Size = new System.Drawing.Size(33, 15);
            this.labelEA2.TabIndex = 4;
            this.labelEA2.Text = "EA";
            // 
            // spinTransRebar
            // 
            this.spinTransRebar.Location = new System.Drawing.Point(93, 48);
            this.spinTransRebar.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinTransRebar.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.spinTransRebar.Name = "spinTransRebar";
            this.spinTransRebar.Size = new System.Drawing.Size(72, 21);
            this.spinTransRebar.TabIndex = 5;
            this.spinTransRebar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelEA3
            // 
            this.labelEA3.Location = new System.Drawing.Point(168, 78);
            this.labelEA3.Name = "labelEA3";
            this.labelEA3.Size = new System.Drawing.Size(33, 15);
            this.labelEA3.TabIndex = 4;
            this.labelEA3.Text = "EA";
            // 
            // spinInclineRebar
            // 
            this.spinInclineRebar.Location = new System.Drawing.Point(93, 75);
            this.spinInclineRebar.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinInclineRebar.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.spinInclineRebar.Name = "spinInclineRebar";
            this.spinInclineRebar.Size = new System.Drawing.Size(72, 21);
            this.spinInclineRebar.TabIndex = 5;
            this.spinInclineRebar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboTransRebar
            // 
            this.comboTransRebar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTransRebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTransRebar.Items.AddRange(new object[] {
            "X",
            "Y"});
            this.comboTransRebar.Location = new System.Drawing.Point(219, 46);
            this.comboTransRebar.Name = "comboTransRebar";
            this.comboTransRebar.Size = new System.Drawing.Size(72, 23);
            this.comboTransRebar.TabIndex = 0;
            // 
            // comboInclineRebar
            // 
            this.comboInclineRebar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboInclineRebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInclineRebar.Items.AddRange(new object[] {
            "X",
            "Y"});
            this.comboInclineRebar.Location = new System.Drawing.Point(219, 73);
            this.comboInclineRebar.Name = "comboInclineRebar";
            this.comboInclineRebar.Size = new System.Drawing.Size(72, 23);
            this.comboInclineRebar.TabIndex = 0;
            // 
            // grpOpeningSettings
            // 
            this.grpOpeningSettings.Controls.Add(this.radioRectType);
            this.grpOpeningSettings.Controls.Add(this.buttonRotAngle);
            this.grpOpeningSettings.Controls.Add(this.labelRotAngle);
            this.grpOpeningSettings.Controls.Add(this.spinRotAngle);
            this.grpOpeningSettings.Controls.Add(this.radioCircleType);
            this.grpOpeningSettings.Controls.Add(this.label1);
            this.grpOpeningSettings.Controls.Add(this.spinRectTypeWidth);
            this.grpOpeningSettings.Controls.Add(this.label2);
            this.grpOpeningSettings.Controls.Add(this.spinCircleTypeDia);
            this.grpOpeningSettings.Controls.Add(this.checkDrawXLine);
            this.grpOpeningSettings.Controls.Add(this.checkDrawSect);
            this.grpOpeningSettings.Location = new System.Drawing.Point(8, 240);
            this.grpOpeningSettings.Name = "grpOpeningSettings";
            this.grpOpeningSettings.Size = new System.Drawing.Size(309, 132);
            this.grpOpeningSettings.TabIndex = 17;
            this.grpOpeningSettings.TabStop = false;
            this.grpOpeningSettings.Text = "Opening Settings";
            // 
            // radioRectType
            // 
            this.radioRectType.Location = new System.Drawing.Point(81, 21);
            this.radioRectType.Name = "radioRectType";
            this.radioRectType.Size = new System.Drawing.Size(84, 16);
            this.radioRectType.TabIndex = 22;
            this.radioRectType.Text = "Rect Type";
            // 
            // buttonRotAngle
            // 
            this.buttonRotAngle.Location = new System.Drawing.Point(165, 75);
            this.buttonRotAngle.Name = "buttonRotAngle";
            this.buttonRotAngle.Size = new System.Drawing.Size(19, 18);
            this.buttonRotAngle.TabIndex = 21;
            this.buttonRotAngle.Text = "...";
            // 
            // labelRotAngle
            // 
            this.labelRotAngle.Location = new System.Drawing.Point(18, 75);
            this.labelRotAngle.Name = "labelRotAngle";
            this.labelRotAngle.Size = new System.Drawing.Size(72, 15);
            this.labelRotAngle.TabIndex = 18;
            this.labelRotAngle.Text = "Rotate Angle";
            this.labelRotAngle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // spinRotAngle
            // 
            this.spinRotAngle.Location = new System.Drawing.Point(93, 72);
            this.spinRotAngle.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinRotAngle.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.spinRotAngle.Name = "spinRotAngle";
            this.spinRotAngle.Size = new System.Drawing.Size(72, 21);
            this.spinRotAngle.TabIndex = 5;
            this.spinRotAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radioCircleType
            // 
            this.radioCircleType.Location = new System.Drawing.Point(207, 21);
            this.radioCircleType.Name = "radioCircleType";
            this.radioCircleType.Size = new System.Drawing.Size(84, 16);
            this.radioCircleType.TabIndex = 22;
            this.radioCircleType.Text = "Circle Type";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(78, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 15);
            this.label1.TabIndex = 18;
            this.label1.Text = "B";
            // 
            // spinRectTypeWidth
            // 
            this.spinRectTypeWidth.Location = new System.Drawing.Point(93, 45);
            this.spinRectTypeWidth.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.spinRectTypeWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRectTypeWidth.Name = "spinRectTypeWidth";
            this.spinRectTypeWidth.Size = new System.Drawing.Size(72, 21);
            this.spinRectTypeWidth.TabIndex = 5;
            this.spinRectTypeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "D";
            // 
            // spinCircleTypeDia
            // 
            this.spinCircleTypeDia.Location = new System.Drawing.Point(219, 45);
            this.spinCircleTypeDia.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.spinCircleTypeDia.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCircleTypeDia.Name = "spinCircleTypeDia";
            this.spinCircleTypeDia.Size = new System.Drawing.Size(72, 21);
            this.spinCircleTypeDia.TabIndex = 5;
            this.spinCircleTypeDia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkDrawXLine
            // 
            this.checkDrawXLine.Location = new System.Drawing.Point(18, 102);
            this.checkDrawXLine.Name = "checkDrawXLine";
            this.checkDrawXLine.Size = new System.Drawing.Size(132, 18);
            this.checkDrawXLine.TabIndex = 16;
            this.checkDrawXLine.Text = "Draw X-Line";
            // 
            // checkDrawSect
            // 
            this.checkDrawSect.Location = new System.Drawing.Point(165, 102);
            this.checkDrawSect.Name = "checkDrawSect";
            this.checkDrawSect.Size = new System.Drawing.Size(132, 18);
            this.checkDrawSect.TabIndex = 16;
            this.checkDrawSect.Text = "Draw Section";
            // 
            // grpReinfDetail
            // 
            this.grpReinfDetail.Controls.Add(this.pictureBox2);
            this.grpReinfDetail.Location = new System.Drawing.Point(9, 9);
            this.grpReinfDetail.Name = "grpReinfDetail";
            this.grpReinfDetail.Size = new System.Drawing.Size(309, 222);
            this.grpReinfDetail.TabIndex = 17;
            this.grpReinfDetail.TabStop = false;
            this.grpReinfDetail.Text = "Reinforce Detail";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlText;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox2.Location = new System.Drawing.Point(9, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(288, 195);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // grpNote
            // 
            this.grpNote.Controls.Add(this.labelNote);
            this.grpNote.Controls.Add(this.label3);
            this.grpNote.Controls.Add(this.label4);
            this.grpNote.Controls.Add(this.label5);
            this.grpNote.Controls.Add(this.label6);
            this.grpNote.Controls.Add(this.label7);
            this.grpNote.Location = new System.Drawing.Point(8, 498);
            this.grpNote.Name = "grpNote";
            this.grpNote.Size = new System.Drawing.Size(309, 138);
            this.grpNote.TabIndex = 15;
            this.grpNote.TabStop = false;
            this.grpNote.Text = "    Note";
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(15, 21);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(282, 15);
            this.labelNote.TabIndex = 4;
            this.labelNote.Text = "※ 上記開口補强筋の適用範圍は縱橫が";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "     600を超え2,000以下の開口部とする。";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(282, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "※ 縱橫600以下の開口部は";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(282, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "     鐵筋と同量以上の鐵筋を";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(282, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "     開口部のために切斷される";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(15, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(282, 15);
            this.label7.TabIndex = 4;
            this.label7.Text = "     開口周邊に有效に取り設ける。";
            // 
            // checkAutoIncrease
            // 
            this.checkAutoIncrease.BackColor = System.Drawing.Color.Transparent;
            this.checkAutoIncrease.Location = new System.Drawing.Point(18, 378);
            this.checkAutoIncrease.Name = "checkAutoIncrease";
            this.checkAutoIncrease.Size = new System.Drawing.Size(16, 18);
            this.checkAutoIncrease.TabIndex = 29;
            this.checkAutoIncrease.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Location = new System.Drawing.Point(18, 495);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(16, 18);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // WallOpeningRebarDrawingDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.uiButtonCancel;
            this.ClientSize = new System.Drawing.Size(325, 678);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkAutoIncrease);
            this.Controls.Add(this.grpOpeningSettings);
            this.Controls.Add(this.grpReinfRebarSettings);
            this.Controls.Add(this.uiButtonOk);
            this.Controls.Add(this.uiButtonCancel);
            this.Controls.Add(this.grpReinfDetail);
            this.Controls.Add(this.grpNote);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WallOpeningRebarDrawingDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Draw Wall Opening Rebar";
            this.Load += new System.EventHandler(this.DrawSlabListDlg_Load);
            this.grpReinfRebarSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinLongiRebar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTransRebar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInclineRebar)).EndInit();
            this.grpOpeningSettings.ResumeLayout(false);
            this.grpOpeningSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinRotAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRectTypeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCircleTypeDia)).EndInit();
            this.grpReinfDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.grpNote.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Empty until OK is pressed; a cancelled dialog leaves it as String.Empty.
        /// </summary>
        public string Command
        {
            get { return _Command; }
        }

        void InitializeDlgLayout()
        {
        }
        /// <summary>
        /// Loads the stored settings into the controls when the form is shown.
        /// </summary>
        void DrawSlabListDlg_Load(object sender, EventArgs e)
        {
            // Runs once, when the Load event fires before the form is first shown.
            LoadData();
        }
        void uiButtonOk_Click(object sender, EventArgs e)
        {
            // Settings are saved before Command is set, so a caller that sees "PICKPOINT" gets the
            // values as they stood when OK was pressed.
            SaveData();

            //Draw Opening
            _Command = "PICKPOINT";

            // Hides rather than closes, so the form is not ended by OK, unlike the Cancel path.
            this.Hide();
        }
        void uiButtonCancel_Click(object sender, EventArgs e)
        {
            // Close, unlike Hide, ends the dialog, and Command stays empty.
            this.Close();
        }
        void LoadData()
        {
        }
        void SaveData()
        {
        }

        #region Style
        void SetStyleAll()
        {
            UIStyle.INSTANCE.SetControls(this);
        }
        #endregion
        #region Languages
        void TranslatedStrings()
        {
            this.Text = TC._K("SLAB_DLGTITLE");
            this.labelRotAngle.Text = TC._K("STAIR_ROTATEANGLE");
            this.uiButtonCancel.Text = TC._K("CLOSE");
            this.uiButtonOk.Text = TC._K("OK");
        }
        #endregion

        #region OnUpdateMD
        /// <summary>
        /// On CLOSE_MD the dialog unsubscribes from both managers so the singletons no longer hold
        /// or call it; on SEL_CHANGE it hides while the selected view is in pre mode.
        /// </summary>
        override protected void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
        {
            // Any other status falls through and is ignored.
            switch (args._updateStatus)
            {
                case D_UIUPDATE._REMOVEDUIALL:
                    // Removing a newly built delegate works because delegates compare equal by
                    // target and method. Both removals are needed, or the managers keep calling
                    // this instance.
                    UpdateMDManager.INSTANCE.OnUpdateMD -= new UpdateMDManager.UpdateMDEventHandler(OnUpdateMD);
                    DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMSEventFirer.EventHandler(OnUpdateDB);
                    break;
                case D_UIUPDATE._CHANGEACTIVATEVIEW:
                    // Only hides the dialog; leaving pre mode does not show it again here.
                    if (_iDialogManager.Manager.ViewMgr.SelectedView.IsPreMode)
                    {
                        this.Visible = false;
                    }
                    break;
            }
        }
        #endregion
    }
}
