/*
 * Edits the slab-opening rebar settings held in ParaManager.Instance.SlabListStyleInCad and draws
 * the opening detail into a CAD view. The constructor builds the controls, replaces their captions
 * with translated text, applies styles, then narrows the spin ranges and fills the three bar lists
 * from the rebar table sorted by diameter. On first show the Load handler copies the shared style
 * into the controls. OK writes them back to that same style object, sets Command to PICKPOINT and
 * hides the dialog, while Cancel closes it. GenSlabOpeningDrawing draws through the stored drawing
 * tool, and model update messages can detach or hide the dialog.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using NORBEVIA.Resource;
using DrawLib;
using DBMS.AppDB;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using NORBEVIA.Display;
using DBMS.AppDB.DataClass.Parameters;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// SlabOpeningRebarDrawingDlg에 대한 요약 설명입니다.
    /// </summary>
    public class SlabOpeningRebarDrawingDlg : NORBEVIA.UIProcess.Base.AbstractDialog, IWizardDialog
    {
        private Janus.Windows.EditControls.UIButton uiButtonOk;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private System.Windows.Forms.Label labelRotAngle;
        private Janus.Windows.EditControls.UIButton buttonRotAngle;
        private System.Windows.Forms.GroupBox grpReinfDetail;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox grpOpeningSettings;
        private System.Windows.Forms.RadioButton radioRectType;
        private System.Windows.Forms.RadioButton radioCircleType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown spinRotAngle;
        private System.Windows.Forms.NumericUpDown spinRectTypeWidth;
        private System.Windows.Forms.NumericUpDown spinCircleTypeDia;
        private System.Windows.Forms.CheckBox checkDrawXLine;
        private System.Windows.Forms.CheckBox checkDrawSect;
        private System.Windows.Forms.GroupBox grpReinfRebarSettings;
        private System.Windows.Forms.Label labelLongiRebar;
        private System.Windows.Forms.Label labelTransRebar;
        private System.Windows.Forms.NumericUpDown spinLongiRebar;
        private System.Windows.Forms.ComboBox comboLongiRebar;
        private System.Windows.Forms.Label labelInclineRebar;
        private System.Windows.Forms.Label labelEA1;
        private System.Windows.Forms.Label labelEA2;
        private System.Windows.Forms.NumericUpDown spinTransRebar;
        private System.Windows.Forms.Label labelEA3;
        private System.Windows.Forms.NumericUpDown spinInclineRebar;
        private System.Windows.Forms.ComboBox comboTransRebar;
        private System.Windows.Forms.ComboBox comboInclineRebar;
        private System.Windows.Forms.GroupBox grpNote;
        private System.Windows.Forms.Label labelNote;
        /// <summary>
        /// Sits at (18,378), over the caption of grpReinfRebarSettings at y 381, whose text starts
        /// with spaces to leave room for this box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkAutoIncrease;
        /// <summary>
        /// Placed the same way over the caption of grpNote at y 498.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        // CAD DLL 관련
        DrawLib.VCadDrawTool DrawArea;

        // 최종 선택한 명령어
        private string _Command = string.Empty;

        /// <summary>
        /// The order matters: the controls must exist before their text is translated and styled,
        /// and InitializeDlgLayout runs after InitializeComponent so its ranges replace the
        /// designer's -10 to 10 limits. DrawArea is stored but not used until
        /// GenSlabOpeningDrawing.
        /// </summary>
        public SlabOpeningRebarDrawingDlg(DrawLib.VCadDrawTool drawArea)
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            TranslatedStrings();
            this.SetStyleAll();

            this.InitializeDlgLayout();

            DrawArea = drawArea;
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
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
            this.uiButtonOk.Location = new System.Drawing.Point(157, 572);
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
            this.uiButtonCancel.Location = new System.Drawing.Point(239, 572);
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
            10,
            0,
            0,
            0});
            this.spinRectTypeWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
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
            10,
            0,
            0,
            0});
            this.spinCircleTypeDia.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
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
            this.grpNote.Location = new System.Drawing.Point(8, 498);
            this.grpNote.Name = "grpNote";
            this.grpNote.Size = new System.Drawing.Size(309, 63);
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
            this.labelNote.Text = "※ 開口の大きさが600×600,600Фを越える場合は、";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "    開口周?に小梁を設ける。";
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
            // SlabOpeningRebarDrawingDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.uiButtonCancel;
            this.ClientSize = new System.Drawing.Size(325, 603);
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
            this.Name = "SlabOpeningRebarDrawingDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Draw Balloon Symbol";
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
        #endregion

        #region InitializeDlgLayout ( Dialog Layout 을 초기화 한다. )
        /// <summary>
        /// Dialog Layout 을 초기화 한다.
        /// </summary>
        private void InitializeDlgLayout() 
        {
            // The sizes in mm, the angle in degrees, the bar counts a side; the bar sizes of the
            // current rebar table.
            this.spinRectTypeWidth.Maximum = this.spinCircleTypeDia.Maximum = 10000;
            // Maximum is raised before Minimum is set, so both spins end with a range of 0 to
            // 10000.
            this.spinRectTypeWidth.Minimum = this.spinCircleTypeDia.Minimum = 0;
            this.spinRotAngle.Maximum = 360;
            this.spinRotAngle.Minimum = -360;
            // The bar counts keep the designer maximum of 10 and get a new minimum of 0, giving a
            // range of 0 to 10 bars.
            this.spinLongiRebar.Minimum = this.spinTransRebar.Minimum = this.spinInclineRebar.Minimum = 0;
            // Each list is cleared and refilled with bar names, so LoadBar and SaveData deal in
            // names rather than diameters. The sort by Dia puts the smallest bar at index 0, which
            // is the fallback LoadBar picks.
            foreach (ComboBox combo in new[] { this.comboLongiRebar, this.comboTransRebar, this.comboInclineRebar })
            {
                combo.Items.Clear();
                foreach (DBMS.AppDB.DataClass.Codes.RebarObjStruc bar in ParaManager.Instance.Rebars.Datas.Values.Cast<DBMS.AppDB.DataClass.Codes.RebarObjStruc>().OrderBy(b => b.Dia))
                    combo.Items.Add(bar.Name);
            }
            // Load is raised only before the first display. Because OK hides the dialog instead of
            // closing it, showing it again keeps the user's last edits rather than reloading the
            // style.
            this.Load += new System.EventHandler(this.DrawSlabListDlg_Load);
        }
        #endregion ( End of InitializeDlgLayout )

        #region DrawSlabListDlg_Load 이벤트
        /// <summary>
        /// DrawSlabListDlg_Load 이벤트
        /// </summary>
        private void DrawSlabListDlg_Load( object sender, System.EventArgs e )
        {
            this.LoadData();
        }
        #endregion (End of DrawSlabListDlg_Load 이벤트)

        /// <summary>
        /// Stays empty until OK is pressed, then reads PICKPOINT.
        /// </summary>
        public string Command
        {
            get
            {
                return _Command;
            }
        }

        #region Button Event
        private void uiButtonOk_Click(object sender, System.EventArgs e)
        {
            this.SaveData();

            // Set only after SaveData, so a caller that sees PICKPOINT finds the style already
            // updated.
            _Command = "PICKPOINT";

            // Hiding keeps the instance, its Command and its DrawArea alive for the drawing step.
            this.Hide();
        }

        private void uiButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion ( End of uiButtonOk_Click, uiButtonCancel_Click ) 

        /// <summary>
        /// The opening and its bars from SlabListStyleInCad; a bar size missing from the rebar
        /// table leaves its list on the first size.
        /// </summary>
        private void LoadData()
        {
            SlabListStyleInCad style = ParaManager.Instance.SlabListStyleInCad;
            this.radioCircleType.Checked = style.OpeningIsCircle;
            this.radioRectType.Checked = !style.OpeningIsCircle;
            // Both spins get the one stored size; SaveData keeps only the one matching the chosen
            // shape. For example, with Circle Type checked, D = 600 and B = 900, OpeningSize
            // becomes 600.
            this.spinRectTypeWidth.Value = this.spinCircleTypeDia.Value = (decimal)style.OpeningSize;
            // The NumericUpDown Value setter throws if a stored value is outside the spin's range:
            // -360 to 360 here, 0 to 10000 for the sizes, and 0 to 10 for the counts.
            this.spinRotAngle.Value = (decimal)style.OpeningRotAngle;
            this.checkDrawXLine.Checked = style.OpeningDrawXLine;
            this.spinLongiRebar.Value = style.OpeningLongiBarNum;
            this.spinTransRebar.Value = style.OpeningTransBarNum;
            this.spinInclineRebar.Value = style.OpeningInclineBarNum;
            LoadBar(this.comboLongiRebar, style.OpeningLongiBarDia);
            LoadBar(this.comboTransRebar, style.OpeningTransBarDia);
            LoadBar(this.comboInclineRebar, style.OpeningInclineBarDia);
        }

        private static void LoadBar(ComboBox combo, string dia)
        {
            // IndexOf returns -1 when the name is not listed, which clears the selection. A null
            // name is searched as an empty string.
            combo.SelectedIndex = combo.Items.IndexOf(dia ?? "");
            // Falls back to the first, smallest bar. With an empty list the selection stays at -1,
            // and SaveData then stores null for that bar.
            if (combo.SelectedIndex < 0 && combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        private void SaveData()
        {
            SlabListStyleInCad style = ParaManager.Instance.SlabListStyleInCad;
            style.OpeningIsCircle = this.radioCircleType.Checked;
            // The decimal spin value is converted to the double the style holds.
            style.OpeningSize = (double)(style.OpeningIsCircle ? this.spinCircleTypeDia.Value : this.spinRectTypeWidth.Value);
            style.OpeningRotAngle = (double)this.spinRotAngle.Value;
            style.OpeningDrawXLine = this.checkDrawXLine.Checked;
            // The cast to int drops any fraction; the spins show whole numbers by default.
            style.OpeningLongiBarNum = (int)this.spinLongiRebar.Value;
            style.OpeningTransBarNum = (int)this.spinTransRebar.Value;
            style.OpeningInclineBarNum = (int)this.spinInclineRebar.Value;
            // The "as string" cast gives null when nothing is selected.
            style.OpeningLongiBarDia = this.comboLongiRebar.SelectedItem as string;
            style.OpeningTransBarDia = this.comboTransRebar.SelectedItem as string;
            style.OpeningInclineBarDia = this.comboInclineRebar.SelectedItem as string;
        }
   
        #region SetStyleAll (모든 Component 의 Style을 설정한다.)

        /// <summary>
        /// 모든 Component 의 Style을 설정한다.
        /// </summary>
        private void SetStyleAll()
        {
            UIStyle.INSTANCE.SetControls( this );
        }
        #endregion

        #region TranslatedStrings 영문화 부분 처리
        /// <summary>
        /// 영역별로 정리하여 문자를 처리한다.
        /// </summary>
        private void TranslatedStrings()
        {
            // Slab Opening...
            this.Text = TC._K( "SLABOPENING_DLGTITLE" );
            this.labelRotAngle.Text = TC._K("STAIR_ROTATEANGLE");
            
            // 다이얼로그 하단부 버튼
            this.uiButtonCancel.Text = TC._K("CLOSE");
            this.uiButtonOk.Text = TC._K("OK");
        }
        #endregion

        #region GenSlabDrawing CAD 에 원하는 도면을 그린다.
        /// <summary>
        /// Writes DrawType 2 into the shared style so that it matches the mode 2 passed to
        /// GenSlabDrawing; insertPnt is handed to SlabDraw.INST unchanged.
        /// </summary>
        public void GenSlabOpeningDrawing( double[] insertPnt )
        {            
            // 슬래브 골조도 1은 결과표, 2는 전개도
            ParaManager.Instance.SlabListStyleInCad.DrawType = 2;
            SlabDraw.INST( insertPnt ).GenSlabDrawing( this.DrawArea, 2 );
        }
        #endregion

        #region Update Message 처리부
        protected override void OnUpdateMD(object sender, NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventArgs args)
        {
            switch( args._updateStatus )
            {
                case D_UIUPDATE._REMOVEDUIALL:    // 모델을 Close 하였을 경우
                    // When the model is closed, the dialog detaches its handlers from both the UI
                    // update manager and the database event source.
                    NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.OnUpdateMD -= new NORBEVIA.UIProcess.Base.UpdateMDManager.UpdateMDEventHandler( this.OnUpdateMD );
                    DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMS.AppDB.Message.DBMSEventFirer.EventHandler( this.OnUpdateDB );
                    break;
                case D_UIUPDATE._CHANGEACTIVATEVIEW:  // 2D Preview 모드로 바뀌는 경우
                    // Hides the dialog only when the newly selected view is in preview mode. Other
                    // view changes leave its visibility as it is and never show it again.
                    if (_iDialogManager.Manager.ViewMgr.SelectedView.IsPreMode)
                    {
                        this.Visible = false;
                    } 
                    break;
                default: break;
            }
        }
        #endregion
    }
}
