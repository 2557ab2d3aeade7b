/*
 * Collects options for drawing a slab's rebar plan at the point where a tree item was dropped onto
 * the CAD view, and draws it when OK is pressed. The constructor fills the controls from the
 * static fields and from the shared ParaManager plan settings. OK first turns on drawing to the
 * drop point, then SaveOptions copies the controls back into those statics and settings.
 * GenerateSlabDrawing then looks up the slab by its tree name, draws it, and highlights the
 * result, all inside one undo step. SaveOptions must run before GenerateSlabDrawing, because the
 * drawing call reads the values it has just stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DrawLib;
using VDrawI5;
using NORBEVIA.Display;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Rebar;

namespace NORBEVIA.UIProcess.Dialog
{
  /// <summary>
  /// Holds the tree name, target view and drop point given to the constructor for use when OK is
  /// pressed.
  /// </summary>
  public class DrawDropSlabRebarDlg : AbstractDialog
  {
    /// <summary>
    /// These statics outlive the dialog, so each new drop starts with the layer and display choices
    /// made last time OK was pressed.
    /// </summary>
    static bool _mainTop = true;
    static bool _mainBot = true;
    static bool _subTop = true;
    static bool _subBot = true;

    /// <summary>
    /// Held as the int value of DwgRebarDrawType so it can be passed straight to
    /// GenSlabRebarDrawing; a value outside the three cases in the constructor leaves no radio
    /// button checked.
    /// </summary>
    static int _rebarDisplayType = (int)SlabZoneDrawType.ByZoneOption;

    // Member Variables
    string _strNameInTree;
    double[] _insertPoint;
    VCadDrawTool _drawArea;

    // constructor
    public DrawDropSlabRebarDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
    {
      // Must run before any control is touched, since the controls are created there; the
      // placeholder title and the scale of 100 it sets are overwritten below.
      this.InitializeComponent();

      // Applies the shared UI style to the controls that now exist.
      this.SetStyleAll();

      _strNameInTree = strNameInTree;
      _insertPoint = insertPoint;
      _drawArea = drawArea;

      // Restores the layer choices from the statics, so these match the last confirmed drop rather
      // than the designer defaults.
      checkBoxMainBot.Checked = _mainBot;
      checkBoxMainTop.Checked = _mainTop;
      checkBoxSubTop.Checked = _subTop;
      checkBoxSubBot.Checked = _subBot;

      // The tree name becomes the default title and is also the key GenerateSlabDrawing uses for
      // its lookup.
      textBox_DrawingName.Text = strNameInTree;

      switch (_rebarDisplayType)
      {
        case (int)SlabZoneDrawType.DrawAllRebar:
          radioButtonAllRebar.Checked = true;
          break;

        case (int)SlabZoneDrawType.DrawRepresentative:
          radioButtonRepresentative.Checked = true;
          break;

        case (int)SlabZoneDrawType.ByZoneOption:
          radioButtonByZone.Checked = true;
          break;
      }

      // A stored scale of zero would make the 1 / PlanScale below divide by zero, so it is reset
      // to 0.01, which the box then shows as 100.
      if (ParaManager.Instance.PlanStyleInDrop.PlanScale == 0)
      {//zero
        ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
      }
      //drawing scale
      this.textBox_Scale.Text = (1 / ParaManager.Instance.PlanStyleInDrop.PlanScale).ToString();
    }

    // [start] event handler ---------------------------------------------
    void SetStyleAll()
    {
      UIStyle.INSTANCE.SetFormControls(this);
    }

    void textBox_KeyDown(object sender, KeyEventArgs e)
    {
    }

    void textBox_Leave(object sender, EventArgs e)
    {
    }

    void uiButtonCancel_Click(object sender, EventArgs e)
    {
    }

    void uiButtonOk_Click(object sender, EventArgs e)
    {
      // Set before drawing so the output goes to the drop point rather than a default location.
      ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = true;
      // Must come before drawing, since GenerateSlabDrawing reads the statics and settings written
      // here.
      this.SaveOptions();

      this.GenerateSlabDrawing();
      // Closes only after drawing has finished and the undo step has been closed.
      this.Close();
    }
    // [end] event handler -----------------------------------------------

    // Private Function
    void SaveOptions()
    {
      // The box holds the denominator of "1 / n"; entering 200 stores PlanScale 0.005. The text
      // box is set to positive, non-zero doubles; text it cannot read keeps the stored scale.
      double scale = DlgLayout.Number(this.textBox_Scale, 1 / ParaManager.Instance.PlanStyleInDrop.PlanScale);
      ParaManager.Instance.PlanStyleInDrop.PlanScale = 1 / scale;

      // Written to the statics so that both this drawing and the next dialog use these choices.
      _mainTop = this.checkBoxMainTop.Checked;
      _mainBot = this.checkBoxMainBot.Checked;
      _subTop = this.checkBoxSubTop.Checked;
      _subBot = this.checkBoxSubBot.Checked;

      // rebar display type
      if (this.radioButtonAllRebar.Checked)
      {
        // If no radio button is checked, none of these branches runs and the previous display type
        // is kept.
        _rebarDisplayType = (int)SlabZoneDrawType.DrawAllRebar;
      }
      else if (this.radioButtonRepresentative.Checked)
      {
        _rebarDisplayType = (int)SlabZoneDrawType.DrawRepresentative;
      }
      else if (this.radioButtonByZone.Checked)
      {
        _rebarDisplayType = (int)SlabZoneDrawType.ByZoneOption;
      }

      // Marks the shared plan style as a drag-and-drop drawing with the title typed by the user.
      ParaManager.Instance.PlanStyleInDrop.Direction = PlanViewDirection.DRAG_N_DROP;
      ParaManager.Instance.PlanStyleInDrop.DrawingTitle = this.textBox_DrawingName.Text;
      // PlanScale is written a second time here with the same value.
      ParaManager.Instance.PlanStyleInDrop.PlanScale = 1 / scale;

      // The stair setting keeps the denominator form (for example 100), not the reciprocal.
      ParaManager.Instance.StairStyleInCad.ScalePlan = scale;
    }

    void GenerateSlabDrawing()
    {
      // Everything drawn and highlighted between BEGIN and END forms one undo step, so END must
      // stay after the highlight.
      _drawArea.VirtualVdraw.CommandAction.Undo("BEGIN");

      const int DWG_DROP_IDX = (int)DwgSheetIDX.SLABREBAR;
      // Dwgs_Auto is indexed by sheet; the slab rebar index selects the map of automatically
      // generated slab rebar drawings.
      T_DwgItemStruc_Map dwgMap = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[DWG_DROP_IDX];
      // The tree name is the key into the automatic slab rebar drawings; a name not in the map
      // makes this lookup fail.
      DwgItemStruc dwgItem = dwgMap[_strNameInTree];

      // The entry's ID1 is handed to PlanDraw.INST as the slab to draw.
      int slabID = dwgItem.ID1;
      // The title is read from the box again; it matches the DrawingTitle stored by SaveOptions.
      string dwgTitle = this.textBox_DrawingName.Text;


      // Draws at the drop point, using the four layer flags and the display type saved just
      // before.
      PlanDraw.INST(slabID, _insertPoint).GenSlabRebarDrawing(_drawArea, dwgTitle, _mainTop, _mainBot, _subTop, _subBot, _rebarDisplayType);

      // The group name is read after drawing so that it refers to the group used for the entities
      // just created.
      string xgroup_name = ParaManager.Instance.DrawStyleInDrop.CurrentXPropGroupName;
      // The new entities are found through the current XProp group name, so the highlight covers
      // only what this drop produced.
      vdSelection select = _drawArea.MakeSelection(xgroup_name);
      // A dotted highlight marks the new drawing for the user until the highlight is cleared
      // elsewhere.
      select.HighLight = VdConstHighLight.VdHightLightDot;
      // The selection is freed right after highlighting; the highlight stays on the entities.
      select.Free();

      // Closes the undo step opened at the start, so one undo removes the whole drop.
      _drawArea.VirtualVdraw.CommandAction.Undo("END");
      
    }
    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBox_DrawingName;
    private NORBEVIA.UIProcess.Base.Control.TextBoxMS textBox_Scale;
    private Janus.Windows.EditControls.UIButton uiButtonCancel;
    private Janus.Windows.EditControls.UIButton uiButtonOk;
    private System.Windows.Forms.GroupBox groupBoxLocation;
    private System.Windows.Forms.GroupBox groupBoxDisplayType;
    private System.Windows.Forms.RadioButton radioButtonByZone;
    private System.Windows.Forms.RadioButton radioButtonRepresentative;
    private System.Windows.Forms.RadioButton radioButtonAllRebar;
    private System.Windows.Forms.CheckBox checkBoxSubBot;
    private System.Windows.Forms.CheckBox checkBoxMainBot;
    private System.Windows.Forms.CheckBox checkBoxSubTop;
    private System.Windows.Forms.CheckBox checkBoxMainTop;
    private System.Windows.Forms.GroupBox groupBoxDrawing;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Owned components are released only on an explicit Dispose, not during finalization; the
      // base form is always disposed.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.textBox_DrawingName = new System.Windows.Forms.TextBox();
      this.textBox_Scale = new NORBEVIA.UIProcess.Base.Control.TextBoxMS();
      this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
      this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
      this.groupBoxLocation = new System.Windows.Forms.GroupBox();
      this.checkBoxSubBot = new System.Windows.Forms.CheckBox();
      this.checkBoxMainBot = new System.Windows.Forms.CheckBox();
      this.checkBoxSubTop = new System.Windows.Forms.CheckBox();
      this.checkBoxMainTop = new System.Windows.Forms.CheckBox();
      this.groupBoxDisplayType = new System.Windows.Forms.GroupBox();
      this.radioButtonByZone = new System.Windows.Forms.RadioButton();
      this.radioButtonRepresentative = new System.Windows.Forms.RadioButton();
      this.radioButtonAllRebar = new System.Windows.Forms.RadioButton();
      this.groupBoxDrawing = new System.Windows.Forms.GroupBox();
      this.groupBoxLocation.SuspendLayout();
      this.groupBoxDisplayType.SuspendLayout();
      this.groupBoxDrawing.SuspendLayout();
      this.SuspendLayout();
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(112, 53);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(24, 16);
      this.label4.TabIndex = 0;
      this.label4.Text = "1 / ";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 53);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(96, 16);
      this.label3.TabIndex = 0;
      this.label3.Text = "Scale";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 22);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(96, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "Drawing Name";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // textBox_DrawingName
      // 
      this.textBox_DrawingName.Location = new System.Drawing.Point(112, 20);
      this.textBox_DrawingName.Name = "textBox_DrawingName";
      this.textBox_DrawingName.Size = new System.Drawing.Size(280, 21);
      this.textBox_DrawingName.TabIndex = 1;
      this.textBox_DrawingName.Text = " 3rd Floor Plan View.  Scale : 1 / 100";
      this.textBox_DrawingName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
      this.textBox_DrawingName.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // textBox_Scale
      // 
      this.textBox_Scale.IsDouble = true;
      this.textBox_Scale.IsInteger = false;
      this.textBox_Scale.IsPositiveOnly = true;
      this.textBox_Scale.Location = new System.Drawing.Point(136, 48);
      this.textBox_Scale.Max = 0;
      this.textBox_Scale.Min = 0;
      this.textBox_Scale.Name = "textBox_Scale";
      this.textBox_Scale.Size = new System.Drawing.Size(256, 21);
      this.textBox_Scale.TabIndex = 1;
      this.textBox_Scale.Text = "100";
      this.textBox_Scale.ZeroAcceptable = false;
      this.textBox_Scale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
      this.textBox_Scale.Leave += new System.EventHandler(this.textBox_Leave);
      // 
      // uiButtonCancel
      // 
      this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.uiButtonCancel.Location = new System.Drawing.Point(339, 281);
      this.uiButtonCancel.Name = "uiButtonCancel";
      this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
      this.uiButtonCancel.TabIndex = 6;
      this.uiButtonCancel.Text = "Cancel";
      this.uiButtonCancel.UseThemes = false;
      this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
      // 
      // uiButtonOk
      // 
      this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.uiButtonOk.Location = new System.Drawing.Point(257, 281);
      this.uiButtonOk.Name = "uiButtonOk";
      this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
      this.uiButtonOk.TabIndex = 5;
      this.uiButtonOk.Text = "OK";
      this.uiButtonOk.UseThemes = false;
      this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
      // 
      // groupBoxLocation
      // 
      this.groupBoxLocation.Controls.Add(this.checkBoxSubBot);
      this.groupBoxLocation.Controls.Add(this.checkBoxMainBot);
      this.groupBoxLocation.Controls.Add(this.checkBoxSubTop);
      this.groupBoxLocation.Controls.Add(this.checkBoxMainTop);
      this.groupBoxLocation.Location = new System.Drawing.Point(12, 97);
      this.groupBoxLocation.Name = "groupBoxLocation";
      this.groupBoxLocation.Size = new System.Drawing.Size(407, 74);
      this.groupBoxLocation.TabIndex = 7;
      this.groupBoxLocation.TabStop = false;
      this.groupBoxLocation.Text = "Location";
      // 
      // checkBoxSubBot
      // 
      this.checkBoxSubBot.AutoSize = true;
      this.checkBoxSubBot.Location = new System.Drawing.Point(215, 44);
      this.checkBoxSubBot.Name = "checkBoxSubBot";
      this.checkBoxSubBot.Size = new System.Drawing.Size(73, 16);
      this.checkBoxSubBot.TabIndex = 0;
      this.checkBoxSubBot.Text = "Bottom / Dir.2";
      this.checkBoxSubBot.UseVisualStyleBackColor = true;
      // 
      // checkBoxMainBot
      // 
      this.checkBoxMainBot.AutoSize = true;
      this.checkBoxMainBot.Location = new System.Drawing.Point(215, 21);
      this.checkBoxMainBot.Name = "checkBoxMainBot";
      this.checkBoxMainBot.Size = new System.Drawing.Size(73, 16);
      this.checkBoxMainBot.TabIndex = 0;
      this.checkBoxMainBot.Text = "Bottom / Dir.1";
      this.checkBoxMainBot.UseVisualStyleBackColor = true;
      // 
      // checkBoxSubTop
      // 
      this.checkBoxSubTop.AutoSize = true;
      this.checkBoxSubTop.Location = new System.Drawing.Point(18, 44);
      this.checkBoxSubTop.Name = "checkBoxSubTop";
      this.checkBoxSubTop.Size = new System.Drawing.Size(77, 16);
      this.checkBoxSubTop.TabIndex = 0;
      this.checkBoxSubTop.Text = "Top / Dir.2";
      this.checkBoxSubTop.UseVisualStyleBackColor = true;
      // 
      // checkBoxMainTop
      // 
      this.checkBoxMainTop.AutoSize = true;
      this.checkBoxMainTop.Location = new System.Drawing.Point(18, 21);
      this.checkBoxMainTop.Name = "checkBoxMainTop";
      this.checkBoxMainTop.Size = new System.Drawing.Size(77, 16);
      this.checkBoxMainTop.TabIndex = 0;
      this.checkBoxMainTop.Text = "Top / Dir.1";
      this.checkBoxMainTop.UseVisualStyleBackColor = true;
      // 
      // groupBoxDisplayType
      // 
      this.groupBoxDisplayType.Controls.Add(this.radioButtonByZone);
      this.groupBoxDisplayType.Controls.Add(this.radioButtonRepresentative);
      this.groupBoxDisplayType.Controls.Add(this.radioButtonAllRebar);
      this.groupBoxDisplayType.Location = new System.Drawing.Point(13, 177);
      this.groupBoxDisplayType.Name = "groupBoxDisplayType";
      this.groupBoxDisplayType.Size = new System.Drawing.Size(406, 93);
      this.groupBoxDisplayType.TabIndex = 8;
      this.groupBoxDisplayType.TabStop = false;
      this.groupBoxDisplayType.Text = "Display Type";
      // 
      // radioButtonByZone
      // 
      this.radioButtonByZone.AutoSize = true;
      this.radioButtonByZone.Location = new System.Drawing.Point(17, 64);
      this.radioButtonByZone.Name = "radioButtonByZone";
      this.radioButtonByZone.Size = new System.Drawing.Size(96, 16);
      this.radioButtonByZone.TabIndex = 0;
      this.radioButtonByZone.TabStop = true;
      this.radioButtonByZone.Text = "By SlabZone";
      this.radioButtonByZone.UseVisualStyleBackColor = true;
      // 
      // radioButtonRepresentative
      // 
      this.radioButtonRepresentative.AutoSize = true;
      this.radioButtonRepresentative.Location = new System.Drawing.Point(17, 42);
      this.radioButtonRepresentative.Name = "radioButtonRepresentative";
      this.radioButtonRepresentative.Size = new System.Drawing.Size(172, 16);
      this.radioButtonRepresentative.TabIndex = 0;
      this.radioButtonRepresentative.TabStop = true;
      this.radioButtonRepresentative.Text = "Show Representative Rebar";
      this.radioButtonRepresentative.UseVisualStyleBackColor = true;
      // 
      // radioButtonAllRebar
      // 
      this.radioButtonAllRebar.AutoSize = true;
      this.radioButtonAllRebar.Location = new System.Drawing.Point(17, 20);
      this.radioButtonAllRebar.Name = "radioButtonAllRebar";
      this.radioButtonAllRebar.Size = new System.Drawing.Size(117, 16);
      this.radioButtonAllRebar.TabIndex = 0;
      this.radioButtonAllRebar.TabStop = true;
      this.radioButtonAllRebar.Text = "Show All Rebars";
      this.radioButtonAllRebar.UseVisualStyleBackColor = true;
      // 
      // groupBoxDrawing
      // 
      this.groupBoxDrawing.Controls.Add(this.label1);
      this.groupBoxDrawing.Controls.Add(this.textBox_DrawingName);
      this.groupBoxDrawing.Controls.Add(this.label3);
      this.groupBoxDrawing.Controls.Add(this.textBox_Scale);
      this.groupBoxDrawing.Controls.Add(this.label4);
      this.groupBoxDrawing.Location = new System.Drawing.Point(12, 12);
      this.groupBoxDrawing.Name = "groupBoxDrawing";
      this.groupBoxDrawing.Size = new System.Drawing.Size(407, 79);
      this.groupBoxDrawing.TabIndex = 9;
      this.groupBoxDrawing.TabStop = false;
      this.groupBoxDrawing.Text = "Drawing";
      // 
      // DrawDropSlabRebarDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(431, 317);
      this.Controls.Add(this.groupBoxDrawing);
      this.Controls.Add(this.groupBoxDisplayType);
      this.Controls.Add(this.groupBoxLocation);
      this.Controls.Add(this.uiButtonOk);
      this.Controls.Add(this.uiButtonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "DrawDropSlabRebarDlg";
      this.ShowInTaskbar = false;
      this.Text = "Slab Rebar Drawing Style";
      this.groupBoxLocation.ResumeLayout(false);
      this.groupBoxLocation.PerformLayout();
      this.groupBoxDisplayType.ResumeLayout(false);
      this.groupBoxDisplayType.PerformLayout();
      this.groupBoxDrawing.ResumeLayout(false);
      this.groupBoxDrawing.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
