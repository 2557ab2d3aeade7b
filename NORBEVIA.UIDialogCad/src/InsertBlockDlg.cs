/*
 * Builds a Windows Forms dialog where the user picks a block from the drawing or from a file and
 * sets how it is inserted: position, X and Y scale, rotation, uniform scaling and explode. The
 * constructor that takes the drawing tool fills the block list, and Load restores the check boxes
 * from static flags saved by the last OK. Check-box handlers enable or disable the matching text
 * boxes, and they tie Explode, Single and on-screen scale together. OK loads a chosen file into
 * the drawing's blocks when needed, checks the name against the list, copies the values into
 * fields and closes, after which the caller reads them through the getters. Escape and Cancel
 * close without storing anything.
 */
#region USING
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;
using DrawLib;
using VDrawI5;
#endregion

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Dialog that collects the block name, insertion point, scale, rotation and explode choice,
    /// and exposes them through read-only properties after it closes.
    /// </summary>
    public class InsertBlockDlg : AbstractDialog
    {
        #region 변수정의
        /// <summary>
        /// X and Y scale passed to the caller through sX and sY. They stay at 1 when the dialog
        /// closes without a successful OK or when scale is picked on screen.
        /// </summary>
        private double ScaleX = 1;
        private double ScaleY = 1;
        /// <summary>
        /// The five option flags are static, so each choice outlives this instance and is restored
        /// into the check boxes the next time the dialog loads. The insertion point starts as
        /// picked on screen.
        /// </summary>
        private static bool isInsScreen = true;
        private static bool isScaScreen = false;
        private static bool isRotScreen = false;
        private static bool isSingleScale = false;
        private static bool isExpScreen = false;
        /// <summary>
        /// Insertion point passed to the caller through iX, iY and iZ. OK fills it from the cursor
        /// or from the three text boxes, and it is 0 until then.
        /// </summary>
        private double insertPntX = 0.0, insertPntY = 0.0, insertPntZ = 0.0;
        /// <summary>
        /// Full path of the block file loaded on OK. It stays empty when an existing block was
        /// chosen from the list.
        /// </summary>
        private string fullName = "";
        /// <summary>
        /// Angle typed in the Angle box, or 0 when rotation is picked on screen. No unit conversion
        /// is applied here.
        /// </summary>
        private double Rotation;
        /// <summary>
        /// Trimmed combo-box text, set by OK before the name check, so it keeps the last attempted
        /// name even when that check fails.
        /// </summary>
        private string blockName;
        #endregion
        #region GET
        /// <summary>
        /// This getter and the four below read static fields, so they report the choices saved by
        /// the most recent OK of any instance, not only this one.
        /// </summary>
        public bool isInsert
        {
            get { return isInsScreen; }
        }
        public bool isScale
        {
            get { return isScaScreen; }
        }
        public bool isRotation
        {
            get { return isRotScreen; }
        }
        public bool isSingle
        {
            get { return isSingleScale; }
        }
        public bool isExplode
        {
            get { return isExpScreen; }
        }
        /// <summary>
        /// The coordinate, scale, rotation and name getters below read instance fields, so unlike
        /// the flags they hold only what OK set on this dialog.
        /// </summary>
        public double iX
        {
            get { return insertPntX; }
        }
        public double iY
        {
            get { return insertPntY; }
        }
        public double iZ
        {
            get { return insertPntZ; }
        }
        public double sX
        {
            get { return ScaleX; }
        }
        public double sY
        {
            get { return ScaleY; }
        }
        public double rot
        {
            get { return Rotation; }
        }
        public string bName
        {
            get { return blockName; }
        }
        public string bfullName
        {
            get { return fullName; }
        }
        public vdInsert Blockobj
        {
            get { return Ins; }
        }
        #endregion
        #region WINDOW PROC
		private System.Windows.Forms.ComboBox cboBlockList;
        private Janus.Windows.EditControls.UIButton uiButtonOk;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private System.Windows.Forms.Label lblBlockName;
        private Janus.Windows.EditControls.UIButton uiBtnBlockFile;
        private System.Windows.Forms.Label lblPathName;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.GroupBox grInsert;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS insertY;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS insertX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grScale;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS scaleY;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS scaleX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grRotation;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS Angle;
        private System.Windows.Forms.CheckBox chkExplode;
        private DrawLib.VCadDrawTool DrawArea;
        private System.Windows.Forms.Label lblAngle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS insertZ;
        private System.Windows.Forms.Label label1;
        private NORBEVIA.UIProcess.Base.Control.TextBoxMS scaleZ;
        private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkInsScreen;
        private System.Windows.Forms.CheckBox chkScaScreen;
        private System.Windows.Forms.CheckBox chkRotScreen;
        private System.Windows.Forms.CheckBox chkSingle;
        private vdInsert Ins;
        /// <summary>
        /// Y and Z scale texts saved when Single is checked and written back when it is cleared.
        /// Both start at 0.
        /// </summary>
        private double bY, bZ;
        #endregion
        #region CONSTRUCTOR
        public InsertBlockDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the captions the designer
            // sets. In the reverse order the designer's English text would win.
            TranslatedStrings();
            SetStyleAll();
            this.cboBlockList.Focus();
        }
        /// <summary>
        /// The chained parameterless constructor builds the controls first. The block list can only
        /// be filled after DrawArea is set.
        /// </summary>
        public InsertBlockDlg(VCadDrawTool DrawArea)
            : this()
        {
            // The parameterless constructor leaves DrawArea unset, so only dialogs built through
            // this constructor can list blocks, load a file or read the cursor on OK.
            this.DrawArea = DrawArea;
            BlockListBinding();
        }
        #endregion
        #region DISPOSE
        /// <summary>
        /// Only the designer container is released here. The base form disposes its child controls.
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
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboBlockList = new System.Windows.Forms.ComboBox();
            this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.lblBlockName = new System.Windows.Forms.Label();
            this.uiBtnBlockFile = new Janus.Windows.EditControls.UIButton();
            this.lblPathName = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.grInsert = new System.Windows.Forms.GroupBox();
            this.chkInsScreen = new System.Windows.Forms.CheckBox();
            this.insertZ = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.label1 = new System.Windows.Forms.Label();
            this.insertY = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.insertX = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grScale = new System.Windows.Forms.GroupBox();
            this.chkSingle = new System.Windows.Forms.CheckBox();
            this.chkScaScreen = new System.Windows.Forms.CheckBox();
            this.scaleZ = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.label5 = new System.Windows.Forms.Label();
            this.scaleY = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.scaleX = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.grRotation = new System.Windows.Forms.GroupBox();
            this.chkRotScreen = new System.Windows.Forms.CheckBox();
            this.Angle = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
            this.lblAngle = new System.Windows.Forms.Label();
            this.chkExplode = new System.Windows.Forms.CheckBox();
            this.grInsert.SuspendLayout();
            this.grScale.SuspendLayout();
            this.grRotation.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboBlockList
            // 
            this.cboBlockList.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cboBlockList.Location = new System.Drawing.Point(90, 12);
            this.cboBlockList.Name = "cboBlockList";
            this.cboBlockList.Size = new System.Drawing.Size(267, 20);
            this.cboBlockList.TabIndex = 2;
            this.cboBlockList.SelectedIndexChanged += new System.EventHandler(this.cboBlockList_SelectedIndexChanged);
            this.cboBlockList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboBlockList_KeyDown);
            // 
            // uiButtonOk
            // 
            this.uiButtonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.uiButtonOk.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiButtonOk.Location = new System.Drawing.Point(354, 222);
            this.uiButtonOk.Name = "uiButtonOk";
            this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
            this.uiButtonOk.TabIndex = 10;
            this.uiButtonOk.Text = "OK";
            this.uiButtonOk.UseThemes = false;
            this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiButtonCancel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiButtonCancel.Location = new System.Drawing.Point(441, 222);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.uiButtonCancel.TabIndex = 9;
            this.uiButtonCancel.Text = "Cancel";
            this.uiButtonCancel.UseThemes = false;
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // lblBlockName
            // 
            this.lblBlockName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblBlockName.Location = new System.Drawing.Point(7, 15);
            this.lblBlockName.Name = "lblBlockName";
            this.lblBlockName.Size = new System.Drawing.Size(77, 17);
            this.lblBlockName.TabIndex = 11;
            this.lblBlockName.Text = "Block Name :";
            // 
            // uiBtnBlockFile
            // 
            this.uiBtnBlockFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.uiBtnBlockFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uiBtnBlockFile.Location = new System.Drawing.Point(363, 12);
            this.uiBtnBlockFile.Name = "uiBtnBlockFile";
            this.uiBtnBlockFile.Size = new System.Drawing.Size(90, 21);
            this.uiBtnBlockFile.TabIndex = 12;
            this.uiBtnBlockFile.Text = "File...";
            this.uiBtnBlockFile.UseThemes = false;
            this.uiBtnBlockFile.Click += new System.EventHandler(this.uiBtnBlockFile_Click);
            // 
            // lblPathName
            // 
            this.lblPathName.AutoSize = true;
            this.lblPathName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPathName.Location = new System.Drawing.Point(7, 42);
            this.lblPathName.Name = "lblPathName";
            this.lblPathName.Size = new System.Drawing.Size(30, 12);
            this.lblPathName.TabIndex = 13;
            this.lblPathName.Text = "Path:";
            // 
            // lblPath
            // 
            this.lblPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPath.Location = new System.Drawing.Point(46, 42);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(476, 15);
            this.lblPath.TabIndex = 14;
            // 
            // grInsert
            // 
            this.grInsert.Controls.Add(this.chkInsScreen);
            this.grInsert.Controls.Add(this.insertZ);
            this.grInsert.Controls.Add(this.label1);
            this.grInsert.Controls.Add(this.insertY);
            this.grInsert.Controls.Add(this.insertX);
            this.grInsert.Controls.Add(this.label4);
            this.grInsert.Controls.Add(this.label3);
            this.grInsert.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grInsert.Location = new System.Drawing.Point(10, 68);
            this.grInsert.Name = "grInsert";
            this.grInsert.Size = new System.Drawing.Size(168, 147);
            this.grInsert.TabIndex = 15;
            this.grInsert.TabStop = false;
            this.grInsert.Text = "Insertion Point";
            // 
            // chkInsScreen
            // 
            this.chkInsScreen.AutoSize = true;
            this.chkInsScreen.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkInsScreen.Location = new System.Drawing.Point(11, 15);
            this.chkInsScreen.Name = "chkInsScreen";
            this.chkInsScreen.Size = new System.Drawing.Size(120, 16);
            this.chkInsScreen.TabIndex = 21;
            this.chkInsScreen.Text = "Specify On-screen";
            this.chkInsScreen.CheckedChanged += new System.EventHandler(this.chkInsScreen_CheckedChanged);
            // 
            // insertZ
            // 
            this.insertZ.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.insertZ.IsDouble = true;
            this.insertZ.IsInteger = false;
            this.insertZ.IsPositiveOnly = false;
            this.insertZ.Location = new System.Drawing.Point(39, 95);
            this.insertZ.Max = 0;
            this.insertZ.Min = 0;
            this.insertZ.Name = "insertZ";
            this.insertZ.Size = new System.Drawing.Size(117, 19);
            this.insertZ.TabIndex = 17;
            this.insertZ.Text = "0";
            this.insertZ.ZeroAcceptable = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 18);
            this.label1.TabIndex = 16;
            this.label1.Text = "Z:";
            // 
            // insertY
            // 
            this.insertY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.insertY.IsDouble = true;
            this.insertY.IsInteger = false;
            this.insertY.IsPositiveOnly = false;
            this.insertY.Location = new System.Drawing.Point(39, 67);
            this.insertY.Max = 0;
            this.insertY.Min = 0;
            this.insertY.Name = "insertY";
            this.insertY.Size = new System.Drawing.Size(117, 19);
            this.insertY.TabIndex = 15;
            this.insertY.Text = "0";
            this.insertY.ZeroAcceptable = true;
            this.insertY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.insertY_KeyDown);
            // 
            // insertX
            // 
            this.insertX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.insertX.IsDouble = true;
            this.insertX.IsInteger = false;
            this.insertX.IsPositiveOnly = false;
            this.insertX.Location = new System.Drawing.Point(39, 39);
            this.insertX.Max = 0;
            this.insertX.Min = 0;
            this.insertX.Name = "insertX";
            this.insertX.Size = new System.Drawing.Size(117, 19);
            this.insertX.TabIndex = 14;
            this.insertX.Text = "0";
            this.insertX.ZeroAcceptable = true;
            this.insertX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.insertX_KeyDown);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "Y:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 18);
            this.label3.TabIndex = 11;
            this.label3.Text = "X:";
            // 
            // grScale
            // 
            this.grScale.Controls.Add(this.chkSingle);
            this.grScale.Controls.Add(this.chkScaScreen);
            this.grScale.Controls.Add(this.scaleZ);
            this.grScale.Controls.Add(this.label5);
            this.grScale.Controls.Add(this.scaleY);
            this.grScale.Controls.Add(this.scaleX);
            this.grScale.Controls.Add(this.label2);
            this.grScale.Controls.Add(this.label6);
            this.grScale.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grScale.Location = new System.Drawing.Point(184, 68);
            this.grScale.Name = "grScale";
            this.grScale.Size = new System.Drawing.Size(168, 147);
            this.grScale.TabIndex = 16;
            this.grScale.TabStop = false;
            this.grScale.Text = "Scale";
            // 
            // chkSingle
            // 
            this.chkSingle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkSingle.Location = new System.Drawing.Point(11, 124);
            this.chkSingle.Name = "chkSingle";
            this.chkSingle.Size = new System.Drawing.Size(151, 17);
            this.chkSingle.TabIndex = 23;
            this.chkSingle.Text = "Single";
            this.chkSingle.CheckedChanged += new System.EventHandler(this.chkSingle_CheckedChanged);
            // 
            // chkScaScreen
            // 
            this.chkScaScreen.AutoSize = true;
            this.chkScaScreen.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkScaScreen.Location = new System.Drawing.Point(11, 15);
            this.chkScaScreen.Name = "chkScaScreen";
            this.chkScaScreen.Size = new System.Drawing.Size(120, 16);
            this.chkScaScreen.TabIndex = 22;
            this.chkScaScreen.Text = "Specify On-screen";
            this.chkScaScreen.CheckedChanged += new System.EventHandler(this.chkScaScreen_CheckedChanged);
            // 
            // scaleZ
            // 
            this.scaleZ.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scaleZ.IsDouble = true;
            this.scaleZ.IsInteger = false;
            this.scaleZ.IsPositiveOnly = true;
            this.scaleZ.Location = new System.Drawing.Point(39, 95);
            this.scaleZ.Max = 0;
            this.scaleZ.Min = 0;
            this.scaleZ.Name = "scaleZ";
            this.scaleZ.Size = new System.Drawing.Size(117, 19);
            this.scaleZ.TabIndex = 17;
            this.scaleZ.Text = "1";
            this.scaleZ.ZeroAcceptable = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 18);
            this.label5.TabIndex = 16;
            this.label5.Text = "Z:";
            // 
            // scaleY
            // 
            this.scaleY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scaleY.IsDouble = true;
            this.scaleY.IsInteger = false;
            this.scaleY.IsPositiveOnly = true;
            this.scaleY.Location = new System.Drawing.Point(39, 67);
            this.scaleY.Max = 0;
            this.scaleY.Min = 0;
            this.scaleY.Name = "scaleY";
            this.scaleY.Size = new System.Drawing.Size(117, 19);
            this.scaleY.TabIndex = 15;
            this.scaleY.Text = "1";
            this.scaleY.ZeroAcceptable = false;
            this.scaleY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scaleY_KeyDown);
            // 
            // scaleX
            // 
            this.scaleX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scaleX.IsDouble = true;
            this.scaleX.IsInteger = false;
            this.scaleX.IsPositiveOnly = true;
            this.scaleX.Location = new System.Drawing.Point(39, 39);
            this.scaleX.Max = 0;
            this.scaleX.Min = 0;
            this.scaleX.Name = "scaleX";
            this.scaleX.Size = new System.Drawing.Size(117, 19);
            this.scaleX.TabIndex = 14;
            this.scaleX.Text = "1";
            this.scaleX.ZeroAcceptable = false;
            this.scaleX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scaleX_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 18);
            this.label2.TabIndex = 12;
            this.label2.Text = "Y:";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 18);
            this.label6.TabIndex = 11;
            this.label6.Text = "X:";
            // 
            // grRotation
            // 
            this.grRotation.Controls.Add(this.chkRotScreen);
            this.grRotation.Controls.Add(this.Angle);
            this.grRotation.Controls.Add(this.lblAngle);
            this.grRotation.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grRotation.Location = new System.Drawing.Point(358, 68);
            this.grRotation.Name = "grRotation";
            this.grRotation.Size = new System.Drawing.Size(168, 147);
            this.grRotation.TabIndex = 17;
            this.grRotation.TabStop = false;
            this.grRotation.Text = "Rotation";
            // 
            // chkRotScreen
            // 
            this.chkRotScreen.AutoSize = true;
            this.chkRotScreen.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkRotScreen.Location = new System.Drawing.Point(6, 15);
            this.chkRotScreen.Name = "chkRotScreen";
            this.chkRotScreen.Size = new System.Drawing.Size(120, 16);
            this.chkRotScreen.TabIndex = 22;
            this.chkRotScreen.Text = "Specify On-screen";
            this.chkRotScreen.CheckedChanged += new System.EventHandler(this.chkRotScreen_CheckedChanged);
            // 
            // Angle
            // 
            this.Angle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Angle.IsDouble = true;
            this.Angle.IsInteger = false;
            this.Angle.IsPositiveOnly = false;
            this.Angle.Location = new System.Drawing.Point(57, 39);
            this.Angle.Max = 0;
            this.Angle.Min = 0;
            this.Angle.Name = "Angle";
            this.Angle.Size = new System.Drawing.Size(96, 19);
            this.Angle.TabIndex = 14;
            this.Angle.Text = "0";
            this.Angle.ZeroAcceptable = true;
            this.Angle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Angle_KeyDown);
            // 
            // lblAngle
            // 
            this.lblAngle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblAngle.Location = new System.Drawing.Point(9, 42);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(36, 18);
            this.lblAngle.TabIndex = 11;
            this.lblAngle.Text = "Angle:";
            // 
            // chkExplode
            // 
            this.chkExplode.AutoSize = true;
            this.chkExplode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkExplode.Location = new System.Drawing.Point(12, 222);
            this.chkExplode.Name = "chkExplode";
            this.chkExplode.Size = new System.Drawing.Size(64, 16);
            this.chkExplode.TabIndex = 18;
            this.chkExplode.Text = "Explode";
            this.chkExplode.CheckedChanged += new System.EventHandler(this.chkExplode_CheckedChanged);
            // 
            // InsertBlockDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(537, 255);
            this.Controls.Add(this.chkExplode);
            this.Controls.Add(this.grRotation);
            this.Controls.Add(this.grScale);
            this.Controls.Add(this.grInsert);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lblPathName);
            this.Controls.Add(this.uiBtnBlockFile);
            this.Controls.Add(this.lblBlockName);
            this.Controls.Add(this.uiButtonOk);
            this.Controls.Add(this.uiButtonCancel);
            this.Controls.Add(this.cboBlockList);
            this.Font = new System.Drawing.Font("MS PMincho", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InsertBlockDlg";
            this.ShowInTaskbar = false;
            this.Text = "Insert";
            this.Load += new System.EventHandler(this.InsertBlockDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InsertBlockDlg_KeyDown);
            this.grInsert.ResumeLayout(false);
            this.grInsert.PerformLayout();
            this.grScale.ResumeLayout(false);
            this.grScale.PerformLayout();
            this.grRotation.ResumeLayout(false);
            this.grRotation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region FUNTCION
        /// <summary>
        /// Fills the combo box with the drawing's block names, leaving out names that begin with
        /// VDDIM or VDRAWCLIP.
        /// </summary>
        private void BlockListBinding()
        {
            // BeginUpdate and EndUpdate wrap the loop, so the combo box repaints once instead of
            // once per added name.
            cboBlockList.BeginUpdate();
            // The block collection is walked once to fill the list and read again through Last to
            // choose the preselected name.
            vdBlocks tempBlocks = DrawArea.GetBlocks();
            foreach (vdBlock tempBlock in tempBlocks)
            {
                // string.Compare with a length compares only the first 5 or 9 characters, so this
                // is a prefix test. "VDDIM12" is skipped, while "VDDI" is kept because it is
                // shorter than the prefix.
                if (string.Compare(tempBlock.Name, 0, "VDDIM", 0, 5) != 0 && string.Compare(tempBlock.Name, 0, "VDRAWCLIP", 0, 9) != 0)
                {
                    cboBlockList.Items.Add(tempBlock.Name);
                }
            }
            // The last block is preselected only when it passes the same prefix filter; otherwise
            // the text stays empty.
            if (string.Compare(tempBlocks.Last.Name, 0, "VDDIM", 0, 5) != 0 && string.Compare(tempBlocks.Last.Name, 0, "VDRAWCLIP", 0, 9) != 0)
            {
                cboBlockList.Text = tempBlocks.Last.Name;
            }
            cboBlockList.EndUpdate();
        }
        /// <summary>
        /// Applies the shared UI style to this form's controls. The constructor runs it after the
        /// captions are translated.
        /// </summary>
        private void SetStyleAll()
        {
            UIStyle INSTANCE = UIStyle.INSTANCE;
            INSTANCE.SetFormControls(this);
        }
        /// <summary>
        /// Each caption is replaced by the string looked up for its key. The three on-screen check
        /// boxes share one key, so they show the same caption.
        /// </summary>
        private void TranslatedStrings()
        {
            this.Text = NORBEVIA.Resource.TC._K("INSERTBLOCK");
            this.lblBlockName.Text = NORBEVIA.Resource.TC._K("BLOCKNAME");
            this.uiBtnBlockFile.Text = NORBEVIA.Resource.TC._K("FILE_");
            this.lblPathName.Text = NORBEVIA.Resource.TC._K("PATH");
            this.grInsert.Text = NORBEVIA.Resource.TC._K("INSERTTIONPOINT");
            this.grScale.Text = NORBEVIA.Resource.TC._K("SCALE_");
            this.grRotation.Text = NORBEVIA.Resource.TC._K("ROTATION");
            this.chkInsScreen.Text = NORBEVIA.Resource.TC._K("PRAMETERONSCREEN");
            this.chkScaScreen.Text = NORBEVIA.Resource.TC._K("PRAMETERONSCREEN");
            this.chkRotScreen.Text = NORBEVIA.Resource.TC._K("PRAMETERONSCREEN");
            this.lblAngle.Text = NORBEVIA.Resource.TC._K("ANGLE_");
            this.chkExplode.Text = NORBEVIA.Resource.TC._K("EXPLODE");
            this.uiButtonCancel.Text = NORBEVIA.Resource.TC._K("CANCEL");
            this.chkSingle.Text = NORBEVIA.Resource.TC._K("SINGLE_");
            this.uiButtonOk.Text = NORBEVIA.Resource.TC._K("OK");
        }
        #endregion
        #region EVENT
        /// <summary>
        /// Closes without touching any field, so the static flags keep the values from the last OK.
        /// </summary>
        private void uiButtonCancel_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Linear search through the combo entries. It returns true on the first entry whose text
        /// matches under ordinal, case-sensitive string equality, and false when the list is empty.
        /// </summary>
        private bool isExistBlock(string blockName)
        {
            for (int i = 0; i < cboBlockList.Items.Count; i++)
            {
                if (cboBlockList.Items[i].ToString() == blockName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads every field and stores it in the instance and static fields for the caller, then
        /// closes. It returns early without closing when the block name is unknown.
        /// </summary>
        private void uiButtonOk_Click(object sender, System.EventArgs e)
        {
            // The untrimmed text is kept in fName because that is the name added to the list after
            // a file load.
            string fName = this.cboBlockList.Text;
            // A non-empty path means a file was chosen with the File button and no list entry was
            // picked afterwards. The block is loaded from that file before the name check, so the
            // new name passes the check.
            if (this.lblPath.Text != "")
            {
                fullName = lblPath.Text;
                // The owner is made topmost only while the file is loaded and is reset afterwards.
                this.Owner.TopMost = true;
                // The file's block definition is added to the active document's blocks before the
                // name is checked.
                DrawArea.VirtualVdraw.ActiveDocument.Blocks.AddFromFile(fullName, true);
                cboBlockList.Items.Add(fName);
                this.Owner.TopMost = false;
            }
            blockName = this.cboBlockList.Text.Trim();
            // The check is an exact, case-sensitive match against the list entries after trimming.
            // If it fails, a message is shown and the dialog stays open.
            if (!isExistBlock(blockName))
            {
                // The message box is owned by this dialog and offers only OK. Because of the
                // return below, the user can correct the name and press OK again.
                DialogResult r_value = NORBEVIA.UIProcess.Base.MessageBoxEx.Show(this, NORBEVIA.Resource.TC._K("NOTBLOCKDEFINE"), NORBEVIA.Resource.TC._K("INFORMATION"), MessageBoxButtons.OK);
                return;
            }
            if (chkInsScreen.Checked)
            {
                // The point comes from the cursor position at the moment OK is pressed. ObjectToPt
                // converts it to an array whose first three entries are X, Y and Z.
                double[] tempValue = DrawArea.ObjectToPt(DrawArea.VirtualVdraw.CursorPos);
                insertPntX = tempValue[0];
                insertPntY = tempValue[1];
                insertPntZ = tempValue[2];
                isInsScreen = true;
            }
            else
            {
                insertPntX = System.Convert.ToDouble(this.insertX.Text);
                insertPntY = System.Convert.ToDouble(this.insertY.Text);
                insertPntZ = System.Convert.ToDouble(this.insertZ.Text);
                isInsScreen = false;
            }
            if (chkScaScreen.Checked)
            {
                // When scale is picked on screen, 1 is a placeholder. The caller tells it apart
                // from typed values through isScale.
                this.ScaleX = 1;
                this.ScaleY = 1;
                isScaScreen = true;
            }
            else
            {
                // Only the X and Y boxes are read. The caller receives them through sX and sY.
                ScaleX = System.Convert.ToDouble(this.scaleX.Text);
                ScaleY = System.Convert.ToDouble(this.scaleY.Text);
                isScaScreen = false;
            }
            if (chkRotScreen.Checked)
            {
                // Same for rotation: 0 stands until the caller picks the angle on screen, which
                // isRotation signals.
                Rotation = 0.0;
                isRotScreen = true;
            }
            else
            {
                // The typed angle is stored unchanged.
                Rotation = System.Convert.ToDouble(this.Angle.Text);
                isRotScreen = false;
            }
            // Explode and Single are written to static fields so that Load can restore them the
            // next time the dialog opens.
            if (this.chkExplode.Checked)
            {
                isExpScreen = true;
            }
            else
            {
                isExpScreen = false;
            }
            if (chkSingle.Checked)
            {
                isSingleScale = true;
            }
            else
            {
                isSingleScale = false;
            }
            // All fields are set before closing, so a caller that reads the getters after the
            // dialog returns sees this OK's values.
            base.Close();
        }
        /// <summary>
        /// Restores only the options that were on last time. The designer leaves all check boxes
        /// off, so the remaining ones stay off.
        /// </summary>
        private void InsertBlockDlg_Load(object sender, System.EventArgs e)
        {
            if (isInsScreen)
            {
                // Setting Checked raises CheckedChanged, so the matching labels and text boxes are
                // disabled as well, exactly as a click would do.
                this.chkInsScreen.Checked = true;
            }
            if (isScaScreen)
            {
                // Its handler also disables Single, which still receives its own saved state just
                // below, because setting Checked in code works on a disabled box.
                this.chkScaScreen.Checked = true;
            }
            if (isRotScreen)
            {
                this.chkRotScreen.Checked = true;
            }
            if (isSingleScale)
            {
                // This runs chkSingle_CheckedChanged, which copies the X scale into Y and Z and
                // disables those boxes.
                this.chkSingle.Checked = true;
            }
            if (isExpScreen)
            {
                // Explode is restored last. Its handler turns Single on if it is still off and
                // locks it, even when isSingleScale was false.
                this.chkExplode.Checked = true;
            }
            this.cboBlockList.Focus();
        }
        /// <summary>
        /// Escape closes the dialog from any control that forwards its KeyDown here.
        /// </summary>
        private void EscKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Any other key passes through and has no effect here.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                base.Close();
            }
        }
        /// <summary>
        /// The KeyDown handlers below all forward to EscKeyDown, so Escape closes the dialog while
        /// any of these fields has focus.
        /// </summary>
        private void cboBlockList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void InsertBlockDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void insertX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void insertY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void insertZ_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void scaleX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void scaleY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void scaleZ_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        private void Angle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }
        /// <summary>
        /// Lets the user pick a block file. The name without its extension goes into the combo box
        /// and the full path into lblPath. For example, "Beam.dwg" has a name length of 8 and an
        /// extension length of 4, which gives "Beam".
        /// </summary>
        private void uiBtnBlockFile_Click(object sender, System.EventArgs e)
        {
            //단일 파일명 가져오기
            string FileName = DrawArea.VirtualVdraw.Utility.GetOpenFileName(1, "", 0);
            // Null means the file dialog was cancelled, and the current name and path are left as
            // they were.
            if (FileName != null)
            {
                // FileInfo is used only to split the chosen path into its name and extension.
                System.IO.FileInfo fi = new FileInfo(FileName);
                int pathLength = fi.Name.Length;
                int fileExtesion = fi.Extension.Length;
                string inName = fi.Name.Substring(0, pathLength - fileExtesion);
                // The combo text is set before lblPath. Setting it can select a matching entry and
                // raise SelectedIndexChanged, which clears lblPath, so the reverse order could
                // lose the path.
                this.cboBlockList.Text = inName;
                this.lblPath.Text = fi.FullName;
            }
        }
        private void chkInsScreen_CheckedChanged(object sender, System.EventArgs e)
        {
            // While the point is picked on screen, the typed X, Y and Z are not read by OK, so
            // their boxes and labels are disabled. Unchecking enables them all again.
            if (chkInsScreen.Checked)
            {
                label3.Enabled = false;
                label4.Enabled = false;
                label1.Enabled = false;
                insertX.Enabled = false;
                insertY.Enabled = false;
                insertZ.Enabled = false;
            }
            else
            {
                label3.Enabled = true;
                label4.Enabled = true;
                label1.Enabled = true;
                insertX.Enabled = true;
                insertY.Enabled = true;
                insertZ.Enabled = true;
            }
        }
        private void chkRotScreen_CheckedChanged(object sender, System.EventArgs e)
        {
            // The Angle box and its label can be used only when the angle is typed, which matches
            // what OK reads.
            if (chkRotScreen.Checked)
            {
                this.lblAngle.Enabled = false;
                this.Angle.Enabled = false;
            }
            else
            {
                this.lblAngle.Enabled = true;
                this.Angle.Enabled = true;
            }
        }
        /// <summary>
        /// Picking scale on screen also disables the Single option, since no typed values remain to
        /// make uniform.
        /// </summary>
        private void chkScaScreen_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkScaScreen.Checked)
            {
                label6.Enabled = false;
                label2.Enabled = false;
                label5.Enabled = false;
                scaleX.Enabled = false;
                scaleY.Enabled = false;
                scaleZ.Enabled = false;
                chkSingle.Enabled = false;
            }
            else
            {
                label6.Enabled = true;
                label2.Enabled = true;
                label5.Enabled = true;
                scaleX.Enabled = true;
                scaleY.Enabled = true;
                scaleZ.Enabled = true;
                chkSingle.Enabled = true;
            }
        }
        /// <summary>
        /// Checking Single saves the current Y and Z scale in bY and bZ, then copies X into both.
        /// Unchecking puts the saved values back. For example, with X=2, Y=3, Z=4, checking shows
        /// 2, 2, 2 and unchecking shows 3 and 4 again.
        /// </summary>
        private void chkSingle_CheckedChanged(object sender, System.EventArgs e)
        {
            // x is used only in the checked branch, to copy the X scale.
            double x = 0.0;
            if (chkSingle.Checked)
            {
                // All three texts are parsed with the current culture, and the Y and Z values are
                // saved before they are overwritten.
                x = System.Convert.ToDouble(scaleX.Text);
                bY = System.Convert.ToDouble(scaleY.Text);
                bZ = System.Convert.ToDouble(scaleZ.Text);
                // Y and Z receive X's value as text, so OK later reads equal X and Y scales. Later
                // edits to X are not copied over.
                scaleY.Text = System.Convert.ToString(x);
                scaleZ.Text = System.Convert.ToString(x);
                // Y and Z are disabled while Single is on, so they keep the copied X value.
                label2.Enabled = false;
                label5.Enabled = false;
                scaleY.Enabled = false;
                scaleZ.Enabled = false;
            }
            else
            {
                // The boxes are re-enabled before their texts are restored, which brings back the
                // values saved when Single was checked.
                scaleY.Enabled = true;
                scaleZ.Enabled = true;
                label2.Enabled = true;
                label5.Enabled = true;
                // A zero in bY or bZ means nothing was saved yet, because the designer forbids a
                // zero scale. In that case the box falls back to 1.
                if (bY != 0)
                {
                    scaleY.Text = System.Convert.ToString(bY);
                }
                else
                {
                    scaleY.Text = "1";
                }
                if (bZ != 0)
                {
                    scaleZ.Text = System.Convert.ToString(bZ);
                }
                else
                {
                    scaleZ.Text = "1";
                }
            }
        }
        /// <summary>
        /// Exploding forces uniform scaling and locks the Single box while Explode is on.
        /// </summary>
        private void chkExplode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkExplode.Checked)
            {
                // Setting Checked runs chkSingle_CheckedChanged, which copies X into Y and Z and
                // disables them.
                if (!chkSingle.Checked)
                {
                    chkSingle.Checked = true;
                }
                // Single stays checked and cannot be cleared until Explode is turned off.
                chkSingle.Enabled = false;
            }
            else
            {
                // Single is unlocked only when scale is not picked on screen, because that option
                // disables Single on its own.
                if (!chkScaScreen.Checked)
                {
                    // Single is only unlocked here and keeps its checked state, so turning Explode
                    // off does not bring back the old Y and Z values.
                    chkSingle.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Choosing an existing block clears the file path, so OK does not load the previously
        /// chosen file again under this name.
        /// </summary>
        private void cboBlockList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lblPath.Text = "";
        }
        #endregion
    }
}
