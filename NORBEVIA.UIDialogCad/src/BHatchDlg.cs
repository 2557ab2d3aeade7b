/*
 * Collects hatch settings and turns the chosen boundaries into polyhatch entities in DrawArea's
 * active document. A caller builds the dialog with the drawing tool and hands in boundary
 * polylines through PlineList. It may also pass objects through AddSelSet or SelSet. After the
 * dialog closes, the caller reads mod or CloseMode to learn which button ended it. On OK,
 * PickHatch hatches each handed-in polyline and cuts holes for objects found inside it; then each
 * selected circle, arc, ellipse, polyline or rectangle, and each chain of selected lines, becomes
 * a new polyline that is hatched and appended to PlineList. Pattern, angle and scale live in
 * static fields, so the last choice carries into the next showing, and a close with code "A", "C"
 * or "X" deletes every polyline in PlineList from the document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess;

using NORBEVIA.Resource;

using VDraw = VDrawI5;
using Drawtool = DrawLib.VCadDrawTool;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Tool window whose outcome is reported through the mode and closeMode strings rather than
    /// through DialogResult. Each button handler sets its own code: "O" for the object button, "P"
    /// for the point button, "C" for Cancel, "A" for OK and "I" for Inherit. Load sets "X", and
    /// that value remains when the window is closed any other way.
    /// </summary>
    public class BHatchDlg : System.Windows.Forms.Form
    {
        #region Property
        /// <summary>
        /// Write-only; it sets a static field, so the value is shared by every instance and appears
        /// as the pattern at the next Load. A null value there makes Load show "SOLID".
        /// </summary>
        public string HatchBlock
        {
            set { hatchBlock = value; }
        }

        /// <summary>
        /// Kept in the unit shown in the angle box. Load writes it into cboAngle as text, and
        /// CreatePolyHatch passes that text through M.RAD.
        /// </summary>
        public double HatchAngle
        {
            set { hatchAngle = value; }
        }
        
        /// <summary>
        /// Zero counts as unset: Load then shows the default scale, scaleFactor * 2 * scale,
        /// instead of this value.
        /// </summary>
        public double HatchScale
        {
            set { hatchScale = value; }
        }

        public bool isCancel
        {
            get { return iscancel; }
        }

        /// <summary>
        /// Returns the one-letter code of the action that ended the dialog.
        /// </summary>
        public string mod
        {
            get { return mode; }
        }

        /// <summary>
        /// Load overwrites this with "X" and each button handler replaces it. BHatchDlg_Closed
        /// reads it to decide whether to delete the boundary polylines.
        /// </summary>
        public string CloseMode
        {
            get { return closeMode; }
            set { closeMode = value; }
        }

        /// <summary>
        /// The set of figures that OK walks; when it is non-null, Load and Activated enable OK and
        /// move focus to it.
        /// </summary>
        public VDraw.vdSelection SelSet
        {
            get { return curSelSet; }
            set { curSelSet = value; }
        }

        /// <summary>
        /// Merges figures into curSelSet, creating a document selection named "HatchSelSet" on
        /// first use. Every added figure and the set itself get dot highlighting, which stays until
        /// OK resets each figure to normal.
        /// </summary>
        public void AddSelSet(VDraw.vdSelection SelSet)
        {
            if (curSelSet == null)
            {
                // Uses DrawArea, so the dialog must have been built with the constructor that
                // takes the drawing tool.
                curSelSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("HatchSelSet");
            }
            foreach (VDraw.vdFigure fig in SelSet)
            {
                fig.HighLight = VDraw.VdConstHighLight.VdHightLightDot;
                curSelSet.AddItem(fig);
            }
            curSelSet.HighLight = VDraw.VdConstHighLight.VdHightLightDot;
            curSelSet.Invalidate();
        }

        /// <summary>
        /// Only compared with null in Load, where a non-null group enables OK.
        /// </summary>
        public List<HPointList> VerListGroup
        {
            set { verListGroup = value; }
        }

        /// <summary>
        /// Must be set before OK or any close: PickHatch, SetHatch, the line chaining in OK and
        /// BHatchDlg_Closed all use it without a null check. Polylines made on OK are appended
        /// here, so the caller sees them afterwards.
        /// </summary>
        public List<VDraw.vdPolyline> PlineList
        {
            get { return plineList; }
            set { plineList = value; }
        }
        #endregion

        #region VariableDeclare

        private      System.ComponentModel.Container components;
        private      System.Windows.Forms.GroupBox groupBox1;
        private      Janus.Windows.EditControls.UIButton uiButtonCancel;
        private      Janus.Windows.EditControls.UIButton uiButtonApply;
        private      Janus.Windows.EditControls.UIButton uiButtonPattern;
        private      System.Windows.Forms.PictureBox picPattern;
        private      System.Windows.Forms.Label lblPattern;
        private      System.Windows.Forms.ComboBox cboPattern;
        private      System.Windows.Forms.Label lblAngle;
        private      System.Windows.Forms.Label lblScale;
        private      System.Windows.Forms.ComboBox cboAngle;
        private      System.Windows.Forms.ComboBox cboScale;
        private      Janus.Windows.EditControls.UIButton uiButtonPoint;
        private      Janus.Windows.EditControls.UIButton uiButtonObject;
        private      Janus.Windows.EditControls.UIButton uiButtonInherit;
        private      System.Windows.Forms.Label lblPoint;
        private      System.Windows.Forms.Label lblObject;
        private      System.Windows.Forms.Label lblInherit;
        
        /// <summary>
        /// Drawing tool that owns the document being hatched; it stays null when the parameterless
        /// constructor is used alone.
        /// </summary>
        private      DrawLib.VCadDrawTool DrawArea;
        
        /// <summary>
        /// Static, so these three settings persist across dialog instances. SaveHatchProp writes
        /// them and Load reads them back into the combo boxes.
        /// </summary>
        private static string hatchBlock;
        private static double hatchAngle;
        private static double hatchScale;

        private bool    iscancel;
        private string       mode;
        /// <summary>
        /// Holds the code that BHatchDlg_Closed inspects; see the class comment for its values.
        /// </summary>
        private string    closeMode;

        /// <summary>
        /// Figures chosen for hatching; null until a caller sets SelSet or calls AddSelSet.
        /// </summary>
        private VDraw.vdSelection curSelSet;

        private List<HPointList>      verListGroup;
        private List<VDraw.vdPolyline> plineList;
        private System.Windows.Forms.Label lblSample;
        
        /// <summary>
        /// Reciprocal of the drawing scale, set by InitScale; the scale list and the default scale
        /// are both multiples of it.
        /// </summary>
        private double scale;
        /// <summary>
        /// Step of the scale list: entry i holds i * scaleFactor * scale.
        /// </summary>
        private double scaleFactor = 0.25;
        #endregion

        #region MainRegion
        /// <summary>
        /// Builds the controls, swaps in localized captions and applies the shared style. It does
        /// not fill the combo boxes, because InitScale needs DrawArea.
        /// </summary>
        public BHatchDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            TranslatedStrings();
            SetStyleAll();
        }

        /// <summary>
        /// The constructor used for hatching: it stores the drawing tool, fills the three combo
        /// boxes and disables OK. OK stays disabled until Load or Activated finds boundary data or
        /// a selection.
        /// </summary>
        public BHatchDlg(DrawLib.VCadDrawTool DrawArea)
            : this()
        {
            this.DrawArea = DrawArea;
            InitComboBox();
            uiButtonApply.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only when disposing managed resources; the finalizer path goes straight to the base.
            if (disposing)
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region DrawUI
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NORBEVIA.UIProcess.Dialog.BHatchDlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSample = new System.Windows.Forms.Label();
            this.cboScale = new System.Windows.Forms.ComboBox();
            this.cboAngle = new System.Windows.Forms.ComboBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.cboPattern = new System.Windows.Forms.ComboBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.picPattern = new System.Windows.Forms.PictureBox();
            this.uiButtonPattern = new Janus.Windows.EditControls.UIButton();
            this.uiButtonApply = new Janus.Windows.EditControls.UIButton();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiButtonPoint = new Janus.Windows.EditControls.UIButton();
            this.uiButtonObject = new Janus.Windows.EditControls.UIButton();
            this.uiButtonInherit = new Janus.Windows.EditControls.UIButton();
            this.lblPoint = new System.Windows.Forms.Label();
            this.lblObject = new System.Windows.Forms.Label();
            this.lblInherit = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPattern)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.lblSample);
            this.groupBox1.Controls.Add(this.cboScale);
            this.groupBox1.Controls.Add(this.cboAngle);
            this.groupBox1.Controls.Add(this.lblScale);
            this.groupBox1.Controls.Add(this.lblAngle);
            this.groupBox1.Controls.Add(this.cboPattern);
            this.groupBox1.Controls.Add(this.lblPattern);
            this.groupBox1.Controls.Add(this.picPattern);
            this.groupBox1.Controls.Add(this.uiButtonPattern);
            this.groupBox1.Location = new System.Drawing.Point(9, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(174, 135);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pattern Type";
            // 
            // lblSample
            // 
            this.lblSample.Location = new System.Drawing.Point(23, 54);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(36, 15);
            this.lblSample.TabIndex = 31;
            this.lblSample.Text = "sample";
            // 
            // cboScale
            // 
            this.cboScale.Location = new System.Drawing.Point(62, 102);
            this.cboScale.Name = "cboScale";
            this.cboScale.Size = new System.Drawing.Size(98, 20);
            this.cboScale.TabIndex = 30;
            this.cboScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboScale_KeyDown);
            // 
            // cboAngle
            // 
            this.cboAngle.Location = new System.Drawing.Point(62, 76);
            this.cboAngle.Name = "cboAngle";
            this.cboAngle.Size = new System.Drawing.Size(98, 20);
            this.cboAngle.TabIndex = 29;
            this.cboAngle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboAngle_KeyDown);
            // 
            // lblScale
            // 
            this.lblScale.Location = new System.Drawing.Point(23, 105);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(39, 15);
            this.lblScale.TabIndex = 28;
            this.lblScale.Text = "Scale:";
            // 
            // lblAngle
            // 
            this.lblAngle.Location = new System.Drawing.Point(23, 79);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(36, 15);
            this.lblAngle.TabIndex = 27;
            this.lblAngle.Text = "Angle:";
            // 
            // cboPattern
            // 
            this.cboPattern.Location = new System.Drawing.Point(62, 24);
            this.cboPattern.Name = "cboPattern";
            this.cboPattern.Size = new System.Drawing.Size(78, 20);
            this.cboPattern.TabIndex = 26;
            this.cboPattern.SelectedIndexChanged += new System.EventHandler(this.cboPattern_SelectedIndexChanged);
            this.cboPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboPattern_KeyDown);
            // 
            // lblPattern
            // 
            this.lblPattern.Location = new System.Drawing.Point(11, 27);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(45, 15);
            this.lblPattern.TabIndex = 25;
            this.lblPattern.Text = "Pattern:";
            // 
            // picPattern
            // 
            this.picPattern.BackColor = System.Drawing.Color.Black;
            this.picPattern.Location = new System.Drawing.Point(62, 50);
            this.picPattern.Name = "picPattern";
            this.picPattern.Size = new System.Drawing.Size(98, 20);
            this.picPattern.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPattern.TabIndex = 24;
            this.picPattern.TabStop = false;
            // 
            // uiButtonPattern
            // 
            this.uiButtonPattern.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonPattern.Location = new System.Drawing.Point(142, 24);
            this.uiButtonPattern.Name = "uiButtonPattern";
            this.uiButtonPattern.Size = new System.Drawing.Size(18, 20);
            this.uiButtonPattern.TabIndex = 23;
            this.uiButtonPattern.Text = "...";
            this.uiButtonPattern.UseThemes = false;
            this.uiButtonPattern.Click += new System.EventHandler(this.uiButtonPattern_Click);
            // 
            // uiButtonApply
            // 
            this.uiButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonApply.Location = new System.Drawing.Point(189, 123);
            this.uiButtonApply.Name = "uiButtonApply";
            this.uiButtonApply.Size = new System.Drawing.Size(69, 24);
            this.uiButtonApply.TabIndex = 22;
            this.uiButtonApply.Text = "OK";
            this.uiButtonApply.UseThemes = false;
            this.uiButtonApply.Click += new System.EventHandler(this.uiButtonApply_Click);
            this.uiButtonApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiButtonApply_KeyDown);
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiButtonCancel.Location = new System.Drawing.Point(264, 123);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(69, 24);
            this.uiButtonCancel.TabIndex = 21;
            this.uiButtonCancel.Text = "Cancel";
            this.uiButtonCancel.UseThemes = false;
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            this.uiButtonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiButtonCancel_KeyDown);
            // 
            // uiButtonPoint
            // 
            this.uiButtonPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonPoint.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonPoint.Image")));
            this.uiButtonPoint.Location = new System.Drawing.Point(199, 29);
            this.uiButtonPoint.Name = "uiButtonPoint";
            this.uiButtonPoint.Size = new System.Drawing.Size(18, 18);
            this.uiButtonPoint.TabIndex = 23;
            this.uiButtonPoint.UseThemes = false;
            this.uiButtonPoint.Click += new System.EventHandler(this.uiButtonPoint_Click);
            // 
            // uiButtonObject
            // 
            this.uiButtonObject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonObject.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonObject.Image")));
            this.uiButtonObject.Location = new System.Drawing.Point(199, 53);
            this.uiButtonObject.Name = "uiButtonObject";
            this.uiButtonObject.Size = new System.Drawing.Size(18, 18);
            this.uiButtonObject.TabIndex = 24;
            this.uiButtonObject.UseThemes = false;
            this.uiButtonObject.Click += new System.EventHandler(this.uiButtonObject_Click);
            // 
            // uiButtonInherit
            // 
            this.uiButtonInherit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonInherit.Location = new System.Drawing.Point(72, -7);
            this.uiButtonInherit.Name = "uiButtonInherit";
            this.uiButtonInherit.Size = new System.Drawing.Size(18, 18);
            this.uiButtonInherit.TabIndex = 25;
            this.uiButtonInherit.UseThemes = false;
            this.uiButtonInherit.Visible = false;
            this.uiButtonInherit.Click += new System.EventHandler(this.uiButtonInherit_Click);
            // 
            // lblPoint
            // 
            this.lblPoint.Location = new System.Drawing.Point(223, 33);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(60, 15);
            this.lblPoint.TabIndex = 26;
            this.lblPoint.Text = "Pick Point";
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(223, 56);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(86, 12);
            this.lblObject.TabIndex = 27;
            this.lblObject.Text = "Selects Objects";
            // 
            // lblInherit
            // 
            this.lblInherit.Location = new System.Drawing.Point(121, -1);
            this.lblInherit.Name = "lblInherit";
            this.lblInherit.Size = new System.Drawing.Size(93, 15);
            this.lblInherit.TabIndex = 28;
            this.lblInherit.Text = "Inherit Properties";
            this.lblInherit.Visible = false;
            // 
            // BHatchDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.uiButtonCancel;
            this.ClientSize = new System.Drawing.Size(343, 156);
            this.Controls.Add(this.lblInherit);
            this.Controls.Add(this.lblObject);
            this.Controls.Add(this.lblPoint);
            this.Controls.Add(this.uiButtonObject);
            this.Controls.Add(this.uiButtonPoint);
            this.Controls.Add(this.uiButtonApply);
            this.Controls.Add(this.uiButtonCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.uiButtonInherit);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BHatchDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Boundary Hatch";
            this.Closed += new System.EventHandler(this.BHatchDlg_Closed);
            this.Activated += new System.EventHandler(this.BHatchDlg_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BHatchDlg_KeyDown);
            this.Load += new System.EventHandler(this.BHatchDlg_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPattern)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SetStyleAll()
        {
            UIStyle.INSTANCE.SetFormControls(this);
        }

        /// <summary>
        /// Replaces the designer captions with the values TC._K returns for each key. The OK button
        /// keeps its designer caption "OK".
        /// </summary>
        private void TranslatedStrings()
        {
            this.Text = TC._K("BOUNDARYHATCH");

            groupBox1.Text = TC._K("PATTERNTYPE");

            lblPattern.Text = TC._K("PATTERN");
            lblAngle.Text = TC._K("ANGLE_");
            lblScale.Text = TC._K("SCALE_");

            lblPoint.Text = TC._K("PICKPOINT");
            lblObject.Text = TC._K("SELECTOBJECT");
            lblInherit.Text = TC._K("INHERITPROPERTIES");

            uiButtonCancel.Text = TC._K("CANCEL");

            lblSample.Text = TC._K("SAMPLE");
        }

        /// <summary>
        /// Fixed list of pattern names. "SOLID" is treated specially elsewhere: it switches to
        /// solid fill and disables the angle and scale inputs.
        /// </summary>
        private void InitPattern()
        {
            cboPattern.Items.Clear();

            cboPattern.Items.Add("SOLID");
            cboPattern.Items.Add("ANGLE");
            cboPattern.Items.Add("ANSI31");
            cboPattern.Items.Add("ANSI32");
            cboPattern.Items.Add("ANSI33");
            cboPattern.Items.Add("ANSI34");
            cboPattern.Items.Add("ANSI35");
            cboPattern.Items.Add("ANSI36");
            cboPattern.Items.Add("ANSI37");
            cboPattern.Items.Add("ANSI38");
            cboPattern.Items.Add("AR-B816");
            cboPattern.Items.Add("AR-B816C");
            cboPattern.Items.Add("AR-B88");
            cboPattern.Items.Add("AR-BRELM");
            cboPattern.Items.Add("AR-BRSTD");
            cboPattern.Items.Add("AR-CONC");
            cboPattern.Items.Add("AR-HBONE");
            cboPattern.Items.Add("AR-PARQ1");
            cboPattern.Items.Add("AR-RROOF");
            cboPattern.Items.Add("AR-RSHKE");
            cboPattern.Items.Add("AR-SAND");
            cboPattern.Items.Add("BOX");
            cboPattern.Items.Add("BRASS");
            cboPattern.Items.Add("BRICK");
            cboPattern.Items.Add("BRSTONE");
            cboPattern.Items.Add("CLAY");
            cboPattern.Items.Add("CORK");
            cboPattern.Items.Add("CROSS");
            cboPattern.Items.Add("DASH");
            cboPattern.Items.Add("DOLMIT");
            cboPattern.Items.Add("DOTS");
            cboPattern.Items.Add("EARTH");
            cboPattern.Items.Add("ESCHER");
            cboPattern.Items.Add("FLEX");
            cboPattern.Items.Add("GRASS");
            cboPattern.Items.Add("GRATE");
            cboPattern.Items.Add("HEX");
            cboPattern.Items.Add("HONEY");
            cboPattern.Items.Add("HOUND");
            cboPattern.Items.Add("INSUL");
            cboPattern.Items.Add("LINE");
            cboPattern.Items.Add("MUDST");
            cboPattern.Items.Add("NET");
            cboPattern.Items.Add("NET3");
            cboPattern.Items.Add("PLAST");
            cboPattern.Items.Add("PLASTI");
            cboPattern.Items.Add("SACNCR");
            cboPattern.Items.Add("SQUARE");
            cboPattern.Items.Add("STARS");
            cboPattern.Items.Add("STEEL");
            cboPattern.Items.Add("SWAMP");
            cboPattern.Items.Add("TRANS");
            cboPattern.Items.Add("TRIANG");
            cboPattern.Items.Add("ZIGZAG");
        }

        private void InitAngle()
        {
            cboAngle.Items.Clear();
            // Steps of 15 give 24 entries, 0 through 345.
            for (int i = 0; i < 360; i += 15)
            {
                cboAngle.Items.Add(i);
            }
        }

        private void InitScale()
        {
            // Example: a drawing scale of 0.5 gives scale 2, so the list holds 0.5, 1.0, 1.5 and
            // so on up to 4.0.
            scale = 1.0 / DrawArea.GetDrawingScales();

            cboScale.Items.Clear();
            // i runs from 1 to 8, giving eight entries and never a zero scale.
            for (int i = 1; i < 9; i++)
            {
                cboScale.Items.Add((double)i * scaleFactor * scale);
            }
        }

        /// <summary>
        /// Called once from the drawing-tool constructor. InitScale sets scale here, and Load later
        /// uses it for the default scale.
        /// </summary>
        private void InitComboBox()
        {
            InitPattern();
            InitAngle();
            InitScale();
        }
        #endregion

        /// <summary>
        /// A solid fill has no angle or scale, so both inputs and their labels are disabled for
        /// "SOLID" and re-enabled for any other name. The preview is then redrawn for the chosen
        /// name.
        /// </summary>
        private void cboPattern_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboPattern.Text.Trim() == "SOLID")
            {
                lblAngle.Enabled = false;
                cboAngle.Enabled = false;
                lblScale.Enabled = false;
                cboScale.Enabled = false;
            }
            else
            {
                lblAngle.Enabled = true;
                cboAngle.Enabled = true;
                lblScale.Enabled = true;
                cboScale.Enabled = true;
            }
            Preview(cboPattern.Text.Trim());
        }

        /// <summary>
        /// Renders a pattern sample into picPattern. It builds a 114 by 20 polyhatch in a temporary
        /// document selection named "vdpreview" and adds zero-length lines at the hatch's two
        /// bounding-box corners. It then renders the selection to a bitmap at the picture box's
        /// size.
        /// </summary>
        private void Preview(string patternName)
        {
            VDraw.vdSelection selection = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("vdpreview");
            VDraw.vdPolyhatch plh = (VDraw.vdPolyhatch)DrawArea.VirtualVdraw.CreateInstance(VDraw.VdConstObjectType.OBJ_POLYHATCH);
            VDraw.vdLine line1 = (VDraw.vdLine)DrawArea.VirtualVdraw.CreateInstance(VDraw.VdConstObjectType.OBJ_LINE);
            VDraw.vdLine line2 = (VDraw.vdLine)DrawArea.VirtualVdraw.CreateInstance(VDraw.VdConstObjectType.OBJ_LINE);

            plh.hatchBlock = patternName;
            // Closed rectangle path: the first vertex is repeated as the last.
            plh.AddPolyPath(0, new object[] { new double[] { 0, 0, 0 }, new double[] { 114, 0, 0 }, new double[] { 114, 20, 0 }, new double[] { 0, 20, 0 }, new double[] { 0, 0, 0 } });

            if (patternName == "SOLID") plh.FillMode = VDraw.VdConstFill.VdFillModeSolid;
            else                        plh.FillMode = VDraw.VdConstFill.VdFillModeHatchBlock;
            plh.Update();

            selection.RemoveAll();
            selection.AddItem(plh);

            // Read as two corner points: [0],[1] is one corner and [2],[3] the other. Each
            // zero-length line below sits on one of them.
            double[] boundBox = (double[])plh.GetBoundingBox();

            line1.StartPoint = new double[] { boundBox[0], boundBox[1] };
            line1.EndPoint = new double[] { boundBox[0], boundBox[1] };
            line2.StartPoint = new double[] { boundBox[2], boundBox[3] };
            line2.EndPoint = new double[] { boundBox[2], boundBox[3] };

            line1.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
            line2.LayerName = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
            
            selection.AddItem(line1);
            selection.AddItem(line2);
            selection.Update();

            // For SOLID no bitmap is rendered; the picture box just shows its black background.
            if (patternName == "SOLID")
            {
                picPattern.Image = null;
                picPattern.BackColor = System.Drawing.Color.Black;
            }
            else
            {
                ImageConverter convert = new ImageConverter();
                picPattern.Image = convert.IPictureToImage(selection.RenderToBitmap(picPattern.Width, picPattern.Height));
            }

            // Emptied and freed on every call, so each preview works on a newly added selection.
            selection.RemoveAll();
            selection.Free();
        }

        private void uiButtonPattern_Click(object sender, System.EventArgs e)
        {
            // Opens the library's pattern picker, seeded with the current name, and writes the
            // returned name into the combo text.
            string str = DrawArea.VirtualVdraw.Utility.GetHatchPatternDlg(cboPattern.Text);
            cboPattern.Text = str;
        }

        private void uiButtonObject_Click(object sender, System.EventArgs e)
        {
            // Stores the settings in the static fields before closing. SaveHatchProp throws if the
            // angle or scale text is not a number, and then Close in this handler is never
            // reached.
            SaveHatchProp();
            this.Close();
            mode = "O";
            closeMode = "O";
        }

        private void uiButtonPoint_Click(object sender, System.EventArgs e)
        {
            // Same steps as the object button, but reports "P".
            SaveHatchProp();
            this.Close();
            mode = "P";
            closeMode = "P";
        }

        /// <summary>
        /// This button also carries DialogResult.Cancel and is the form's CancelButton.
        /// </summary>
        private void uiButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            mode = "C";
            closeMode = "C";
        }

        /// <summary>
        /// Runs on every close. For "A", "C" and "X", every polyline in plineList is removed from
        /// the document, the list is emptied and the view redrawn; other codes leave them in place.
        /// Inherit uses Hide, so this handler does not run for it.
        /// </summary>
        private void BHatchDlg_Closed(object sender, System.EventArgs e)
        {
            // "X" is the value Load leaves behind when no button set a code, as when Escape closes
            // the dialog.
            if (closeMode == "A" || closeMode == "C" || closeMode == "X")
            {
                for (int i = 0; i < plineList.Count; i++)
                {
                    DrawArea.VirtualVdraw.ActiveDocument.Entities.RemoveItem(plineList[i]);
                }
                plineList.Clear();
                DrawArea.Redraw();
            }
        }

        private void uiButtonApply_Click(object sender, System.EventArgs e)
        {
            /// 폴리선에 해치를 적용
            PickHatch();
            /// 폴리선으로 해치할 클로즈드 영역 선분 재구성

            if(curSelSet != null)
            {
                // Each supported figure becomes a new boundary polyline with its own hatch. Its
                // highlighting is then reset to normal.
                foreach (VDraw.vdFigure fig in curSelSet)
                {
                    SetHatch(fig);
                    fig.HighLight = VDraw.VdConstHighLight.VdHightLightShowNormal;
                }

                // Selected lines are handled separately. The VDLINE figures are filtered into
                // their own selection and chained end to end into polylines.
                VDraw.vdSelection selection = DrawArea.ApplyFiterSelection(curSelSet, "VDLINE");
                if (selection.Count > 0)
                {
                    // 연결 펄리선 하나 까지 HatchLines로 결속.
                    bool iter = true;
                    // Each pass consumes one chain from selection. The loop runs at least once and
                    // stops once fewer than three lines are left; those leftover lines get no
                    // hatch.
                    while (iter)
                    {
                        object PlineArray = HatchLines(ref selection);
                        VDraw.vdPolyline pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(PlineArray);
                        plineList.Add(pl);
                        CreatePolyHatch(pl);
                        if (selection.Count < 3) break;
                    }
                }
            }

            // closeMode is set to "A" before Close, so BHatchDlg_Closed sees "A" and deletes the
            // boundary polylines once the hatches exist.
            SaveHatchProp();

            mode = "A";
            closeMode = "A";
            this.Close();
        }

        /// <summary>
        /// lineSelSet의 선분들을 끝점끼리 연결하여 하나의 정점 배열을 만듬.
        /// 사용한 선분은 셀렉트셋에서 제외.
        /// </summary>
        /// <returns></returns>
        private object HatchLines(ref VDraw.vdSelection lineSelSet)
        {
            // Walks away from the first line's start point, each time taking the far end of the
            // line that touches the current point. It stops on returning to that first line's end
            // point. Example, square A (0,0)-(1,0), B (1,0)-(1,1), C (1,1)-(0,1), D (0,1)-(0,0):
            // it starts at (0,0) with r = (1,0), then D gives (0,1), C gives (1,1) and B gives
            // (1,0), which equals r, so four vertices are returned.
            ArrayList verList = new ArrayList();
            VDraw.vdLine eachLine = (VDraw.vdLine)lineSelSet[0];
            object s = eachLine.StartPoint;
            object r = eachLine.EndPoint;
            bool some = true;
            bool isS = true;
            verList.Add(s);
            lineSelSet.RemoveItem(eachLine);

            while (some)
            {
                isS = true;
                VDraw.vdLine accLine = MatchLineSE(s, ref lineSelSet, ref isS);
                if (accLine != null)
                {
                    if (isS) s = accLine.StartPoint;
                    else     s = accLine.EndPoint;
                    verList.Add(s);

                    // Requiring more than two vertices stops a two-point chain from counting as
                    // closed. Running out of lines also ends the chain, even if it is still open.
                    if ((DrawArea.EqualPoint(s, r) && verList.Count > 2) || lineSelSet.Count == 0)
                        break;
                }
                else
                    break;
            }

            return verList.ToArray();
        }

        /// <summary>
        /// 선분 비교, sPnt를 연결하는 선분이 있으면 셀렉트셋에서 제외
        /// </summary>
        /// <param name="sPnt">질의 지점</param>
        /// <param name="lineSelSet">선분 그룹</param>
        /// <param name="isS">true - sPnt가 선분의 끝점과 일치</param>
        /// <returns></returns>
        private VDraw.vdLine MatchLineSE(object sPnt, ref VDraw.vdSelection lineSelSet, ref bool isS)
        {
            // fig keeps the last line examined, so it is only returned when correct was set. A
            // line's start point is tested before its end point.
            VDraw.vdLine fig = null;
            bool correct = false;

            foreach (object lineObj in lineSelSet)
            {
                fig = (VDraw.vdLine)lineObj;

                if (DrawArea.EqualPoint(fig.StartPoint, sPnt))
                {
                    // The start point matched, so the caller continues from this line's end point
                    // (isS false), and the other way round for an end-point match.
                    isS = false;
                    correct = true;
                    break;
                }
                else if (DrawArea.EqualPoint(fig.EndPoint, sPnt))
                {
                    isS = true;
                    correct = true;
                    break;
                }
            }

            if (!correct) return null;

            // The matched line is removed, so no line is used twice within a chain or across
            // chains.
            lineSelSet.RemoveItem(fig);
            return fig;
        }

        private void SaveHatchProp()
        {
            hatchBlock = cboPattern.Text;
            hatchAngle = Convert.ToDouble(cboAngle.Text);
            hatchScale = Convert.ToDouble(cboScale.Text);
        }

        private void BHatchDlg_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning to the dialog after an object selection
            // enables OK once curSelSet is set.
            if (curSelSet != null)
            {
                uiButtonApply.Enabled = true;
                uiButtonApply.Select();
            }
            else cboPattern.Focus();
        }

        private void BHatchDlg_Load(object sender, System.EventArgs e)
        {
            // Apply is enabled when boundary data was handed in or objects were selected; the
            // constructor disables it. Load runs at each showing, whether or not the dialog is
            // then activated.
            if (verListGroup != null || curSelSet != null)
            {
                uiButtonApply.Enabled = true;
                uiButtonApply.Select();
            }
            else cboPattern.Focus();

            // On the first showing, and whenever the stored pattern is null, "SOLID" is shown.
            if (hatchBlock == null) cboPattern.Text = "SOLID";
            else cboPattern.Text = hatchBlock;
            cboAngle.Text = Convert.ToString(hatchAngle);

            // Example: with scale 2 the default is 0.25 * 2 * 2 = 1.0, the second entry of the
            // scale list.
            if (hatchScale == 0) cboScale.Text = Convert.ToString(scaleFactor * 2 * this.scale);
            else                 cboScale.Text = Convert.ToString(hatchScale);
            // Reset on every load, so a close that sets no button code is handled like Cancel.
            closeMode = "X";
        }

        private void cboPattern_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        /// <summary>
        /// Closes without setting a code, so closeMode stays at the "X" that Load set.
        /// </summary>
        private void EscKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void cboAngle_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        private void cboScale_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        private void BHatchDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        private void uiButtonApply_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        private void uiButtonCancel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EscKeyDown(e);
        }

        #region poly hatch

        /// <summary>
        /// For each handed-in boundary, adds a hatch over it and then cuts out objects lying inside
        /// it. plineList must be non-null.
        /// </summary>
        public void PickHatch()
        {
            for (int k = 0; k < plineList.Count; k++)
            {
                /// PolyHatch 생성
                VDraw.vdPolyhatch Hatch = CreatePolyHatch(plineList[k]);

                /// PolyLine 내 객체 검색
                IncludePolyHatch(plineList[k], Hatch);
            }
        }



        /// <summary>
        /// Erase 시킨 Polyline은 BoundingWindow의 검색 대상이 아님.
        /// 폴리선 내부에 있는 객체는 해치에서 제외시킴.
        /// </summary>
        /// <param name="hatchObj">PolyHatch</param>
        private void IncludePolyHatch(VDraw.vdPolyline pl, VDraw.vdPolyhatch hatchObj)
        {
            // Collects the ids that BundingWindowSelSet returns for pl, given a type list holding
            // "VDPOLYHATCH".
            List<int> intList = new List<int>();

            List<string> typeString = new List<string>();
            typeString.Add("VDPOLYHATCH");

            intList = DrawArea.BundingWindowSelSet(pl, typeString);

            foreach (int id in intList)
            {
                object samplePnt = null;
                
                VDraw.vdFigure fig = (VDraw.vdFigure)DrawArea.VirtualVdraw.ActiveDocument.GetFromID(id);

                // Text is tested with the corners of its enlarged box. All other types use eight
                // sample points at the document's pixel size; the last two branches do the same
                // thing.
                if (fig.Type == "VDTEXT")
                {
                    samplePnt = GetTextSamplePoint(fig);
                }
                else if (fig.Type == "VDPOLYLINE" || fig.Type == "VDCIRCLE")
                {
                    samplePnt = fig.GetSamplePoints(8, DrawArea.VirtualVdraw.ActiveDocument.PixelSize);
                }
                else
                {
                    samplePnt = fig.GetSamplePoints(8, DrawArea.VirtualVdraw.ActiveDocument.PixelSize);
                }

                // One sample point inside pl is enough to cut the figure's outline out of the
                // hatch.
                if (samplePnt != null && CheckSamplePoint(pl, samplePnt))
                {
                    SetExcludeHatch(fig, hatchObj);
                }
            }

            intList = DrawArea.BundingObjectSelSet(pl, typeString);
        }

        private object GetTextSamplePoint(VDraw.vdFigure f)
        {
            // Builds four corners of the text's box, grown by a tenth of its width and height on
            // each side, as x, y, z triples. Example: box (0,0)-(10,2) gives dx 1 and dy 0.2, so
            // the corners are (-1,-0.2), (11,-0.2), (11,2.2) and (-1,2.2).
            double[] ObjPnt = new double[12];
            object b = f.GetBoundingBox();
            double[] text = DrawArea.GetObjectToPt(b);

            double dx = (text[2] - text[0]) / 10;
            double dy = (text[3] - text[1]) / 10;

            ObjPnt[0] = text[0] - dx;
            ObjPnt[1] = text[1] - dy;
            ObjPnt[2] = 0;
            ObjPnt[3] = text[2] + dx;
            ObjPnt[4] = text[1] - dy;
            ObjPnt[5] = 0;
            ObjPnt[6] = text[2] + dx;
            ObjPnt[7] = text[3] + dy;
            ObjPnt[8] = 0;
            ObjPnt[9] = text[0] - dx;
            ObjPnt[10] = text[3] + dy;
            ObjPnt[11] = 0;

            return ObjPnt;
        }

        private bool CheckSamplePoint(VDraw.vdPolyline pl, object samplePnt)
        {
            // The sample array is read as x, y, z triples; only x and y are tested.
            double[] samp = DrawArea.GetObjectToPt(samplePnt);
            int tot = samp.Length;
            bool correct = false;

            for (int j = 0; j < tot; j += 3)
            {
                object pnt = DrawArea.GetPtToObject(samp[j], samp[j + 1]);
                int count = DrawArea.GetCrossCount(pnt, pl);
                // Applies the even-odd rule: an odd count from GetCrossCount means the point is
                // inside pl. The loop keeps going after a hit, but the result is already true.
                if (count % 2 != 0) correct = true;
            }

            if (correct) return true;
            
            return false;
        }

        private void CreateExcludedPolyHatch(VDraw.vdPolyline pl, VDraw.vdPolyhatch hatchObj)
        {
            // Added as a subpath of the existing hatch rather than as its main path, so the area
            // it encloses is left out. The boundary is hidden and the entity redrawn.
            hatchObj.AddPolyPath((int)VDraw.VdConstPolyhatchPath.vdPHPsubpath, pl.VertexList);
            hatchObj.ShowBoundary = false;
            hatchObj.Update();

            DrawArea.VirtualVdraw.DrawEntity(hatchObj, (short)VDraw.VdConstMode.VdNormalMode);
        }

        private VDraw.vdPolyhatch CreatePolyHatch(VDraw.vdPolyline pl)
        {
            // The hatch takes pl's vertices as path 0 and reads pattern, angle and scale from the
            // combo text. It throws if the angle or scale text is not a number.
            VDraw.vdPolyhatch polyhatch = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyHatch();
            polyhatch.AddPolyPath(0, pl.VertexList);
            polyhatch.hatchBlock = cboPattern.Text;
            polyhatch.hatchAngle = M.RAD(Convert.ToDouble(cboAngle.Text));
            polyhatch.hatchScale = Convert.ToDouble(cboScale.Text);
            if (cboPattern.Text == "SOLID") polyhatch.FillMode = VDraw.VdConstFill.VdFillModeSolid;
            else polyhatch.FillMode = VDraw.VdConstFill.VdFillModeHatchBlock;
            polyhatch.PenStyle = VDraw.VdConstPen.VdPenByLayer;
            polyhatch.HighLight = VDraw.VdConstHighLight.VdHightLightShowNormal;
            polyhatch.LineWeight = DrawArea.ActiveLineWeight;

            // Sent to the back of the draw order, so the hatch is drawn behind the other entities.
            DrawArea.VirtualVdraw.ActiveDocument.Entities.ChangeOrder(polyhatch, (short)VDraw.VdConstDirection.vdToBack);

            polyhatch.Update();
            DrawArea.VirtualVdraw.DrawEntity(polyhatch, (short)VDraw.VdConstMode.VdNormalMode);
            return polyhatch;
        }
        #endregion

        private void uiButtonInherit_Click(object sender, EventArgs e)
        {
            // The button is hidden in the designer. Hide does not raise Closed, so the polylines
            // are kept and the same instance can be shown again.
            this.Hide();
            closeMode = "I";
            mode = "I";
        }

        /// <summary>
        /// Circle, Text, Arc, Ellipse, Polyline, Rectangle에 대해서만 해치 제외 영역 설정.
        /// </summary>
        /// <param name="fig"></param>
        private void SetExcludeHatch(VDraw.vdFigure fig, VDraw.vdPolyhatch hatchObj)
        {
            // Builds a temporary polyline for the figure and adds it as a hole in hatchObj.
            // Circles, arcs, ellipses and rectangles are split by geomDivide into 30 parts,
            // polylines are copied and text uses its enlarged box; any other type leaves pl null
            // and adds nothing.
            VDraw.vdPolyline pl = null;
            
            switch (fig.Type)
            {
                case "VDCIRCLE":
                    VDraw.vdCircle circle = (VDraw.vdCircle)fig;
                    object circArray = null;
                    circArray = DrawArea.VirtualVdraw.Utility.geomDivide(circle, 30);
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(circArray);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;

                case "VDTEXT":
                    VDraw.vdText text = (VDraw.vdText)fig;
                    object textArray = null;
                    textArray = GetTextSamplePoint(text);
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(textArray);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;

                case "VDARC":
                    VDraw.vdArc arc = (VDraw.vdArc)fig;
                    object arcArray = null;
                    arcArray = DrawArea.VirtualVdraw.Utility.geomDivide(arc, 30);
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(arcArray);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;

                case "VDELLIPSE":
                    VDraw.vdEllipse ellipse = (VDraw.vdEllipse)fig;
                    object ellArray = null;
                    ellArray = DrawArea.VirtualVdraw.Utility.geomDivide(ellipse, 30);
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(ellArray);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;

                case "VDPOLYLINE":
                    VDraw.vdPolyline plObj = (VDraw.vdPolyline)fig;
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(plObj.VertexList);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;

                case "VDRECT":
                    VDraw.vdRect rect = (VDraw.vdRect)fig;
                    object recArray = null;
                    recArray = DrawArea.VirtualVdraw.Utility.geomDivide(rect, 30);
                    pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(recArray);
                    CreateExcludedPolyHatch(pl, hatchObj);
                    break;
            }
            
            // The temporary polyline is erased once its vertices have been copied into the hatch.
            if (pl != null)
            {
                pl.Erase();
            }
        }

        /// <summary>
        /// Circle, Arc, Ellipse, Polyline, Rectangle에 대해서만 해치 설정.
        /// </summary>
        /// <param name="fig"></param>
        private void SetHatch(VDraw.vdFigure fig)
        {
            // Each supported type is turned into a new polyline, which is added to plineList and
            // hatched. Circles, arcs, ellipses and rectangles are split by geomDivide into 30
            // parts, while polylines are copied. Lines and text are ignored here.
            switch (fig.Type)
            {
                case "VDCIRCLE" :
                    VDraw.vdCircle circle = (VDraw.vdCircle)fig;
                    object circArray = null;
                    circArray = DrawArea.VirtualVdraw.Utility.geomDivide(circle, 30);

                    VDraw.vdPolyline plc = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(circArray);
                    plineList.Add(plc);
                    CreatePolyHatch(plc);
                    break;

                case "VDARC":
                    VDraw.vdArc arc = (VDraw.vdArc)fig;
                    object arcArray = null;
                    arcArray = DrawArea.VirtualVdraw.Utility.geomDivide(arc, 30);

                    VDraw.vdPolyline pla = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(arcArray);
                    plineList.Add(pla);
                    CreatePolyHatch(pla);
                    break;

                case "VDELLIPSE":
                    VDraw.vdEllipse ellipse = (VDraw.vdEllipse)fig;
                    object ellArray = null;
                    ellArray = DrawArea.VirtualVdraw.Utility.geomDivide(ellipse, 30);

                    VDraw.vdPolyline pl = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(ellArray);
                    plineList.Add(pl);
                    CreatePolyHatch(pl);
                    break;
                
                case "VDPOLYLINE":
                    VDraw.vdPolyline plObj = (VDraw.vdPolyline)fig;
                    VDraw.vdPolyline plp = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(plObj.VertexList);
                    plineList.Add(plp);
                    CreatePolyHatch(plp);
                    break;

                case "VDRECT":
                    VDraw.vdRect rect = (VDraw.vdRect)fig;
                    object recArray = null;
                    recArray = DrawArea.VirtualVdraw.Utility.geomDivide(rect, 30);
                    
                    VDraw.vdPolyline plr = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(recArray);
                    plineList.Add(plr);
                    CreatePolyHatch(plr);
                    break;
            }
        }

        #region Image Convert
        /// <summary>
        /// Subclasses AxHost only to reach its protected static picture-conversion helpers; no
        /// ActiveX control is hosted in a window.
        /// </summary>
        public class ImageConverter : System.Windows.Forms.AxHost
        {
            /// <summary>
            /// AxHost's constructor requires a class id string; this instance is only used for the
            /// two conversion methods.
            /// </summary>
            public ImageConverter() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
            {
            }

            public object ImageToIpicture(System.Drawing.Image image)
            {
                return GetIPictureDispFromPicture(image);
            }

            public System.Drawing.Image IPictureToImage(object picture)
            {
                // Returns the object directly when it is already an Image; otherwise AxHost
                // converts it from an OLE picture.
                return picture as System.Drawing.Image ?? GetPictureFromIPicture(picture);
            }
        }
        #endregion
    }
}
