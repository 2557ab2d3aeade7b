/*
 * Shows one floor of the structural model as a plan drawing in a CAD control and keeps that
 * drawing in step with update messages. On load it reads the floor id from the selected view's
 * tag, builds a drawing tool over the CAD control and draws the floor. That draw fills five maps
 * of drawn beams, lower columns, upper columns, braces and walls, keyed by member id. Update
 * messages then either redraw at once or, when this view is not the selected one, set flags that
 * the next VIEW_ACTIVATE message acts on. Partial redraws, text redraws and steel-setting lookups
 * read the same maps, so a full draw must run before them. Picks, double-clicks, keys and
 * command-line input go to selection filters, rebar dialogs and the drawing's running action,
 * while the zoom, view and print overrides pass straight through to the drawing tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Render;
using MiviTro.Serialize;
using VDrawI5;
using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.Display;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// Floor plan view whose state is the drawing tool, the member maps and the deferred-update
	/// flags below. DrawArea and _modifyMembKinds exist only after the Load handler has run, so
	/// members that touch them assume the form has loaded.
	/// </summary>
	public class PreFloorView : AbstractDrawingView, IBindingCtrl
	{
		/// <summary>
		/// Floor whose plan is drawn. It is set once in the Load handler from the selected view's
		/// Tag, every redraw uses it, and GetViewID returns it, so the view stays tied to that
		/// floor even when CURRENT_FLOOR_CHANGED arrives.
		/// </summary>
		private int myCurrentFloorID = 0;
		/// <summary>
		/// Drawing tool wrapping axVDPro2. It is created in the Load handler and stays null before
		/// then.
		/// </summary>
		private VCadDrawTool DrawArea;
		private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Set when a member-text update arrives while another view is selected. The next
        /// VIEW_ACTIVATE then redraws the texts for the kinds queued in _modifyMembKinds.
        /// </summary>
        private bool _isModifyMember;
        /// <summary>
        /// Entity kinds whose member texts wait for a redraw. Each kind is added at most once, and
        /// the list is cleared after the texts for all queued kinds are drawn.
        /// </summary>
        private List<int> _modifyMembKinds;
        /// <summary>
        /// Set by an axis-symbol update. The next VIEW_ACTIVATE on this view redraws the axis
        /// symbols, unless a full redraw is pending and takes precedence.
        /// </summary>
        private bool _isModifyAxis;

        /// <summary>
        /// CAD ActiveX control that hosts the drawing. It is exposed through MiviTroObj and driven
        /// directly for snap, grid, ortho, background colour, key events and command cancel.
        /// </summary>
        AxVDrawLib5.AxVDraw axVDPro2;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Drawn beams keyed by member or element id. PlanDraw fills this map through ref, and the
        /// partial redraw, text drawing and steel-setting lookup read it.
        /// </summary>
        private AbsDrawPlanHorizontalMemberMap _drBeamTable;
        /// <summary>
        /// Lower and upper columns are kept in separate maps, so a column update removes its keys
        /// from both.
        /// </summary>
        private AbsDrawPlanVerticalMemberMap _drLColTable;
        private AbsDrawPlanVerticalMemberMap _drUColTable;
        /// <summary>
        /// Drawn braces. GetSteelMembDrawSetting looks here only after the beam map misses.
        /// </summary>
        private AbsDrawPlanHorizontalMemberMap _drBraceTable;
        private AbsDrawPlanHorizontalMemberMap _drWallTable;
        /// <summary>
        /// Set when a floor-member edit arrives while this view is not selected. The next
        /// VIEW_ACTIVATE on this view then does a full redraw and refit, and drops the pending axis
        /// and member flags.
        /// </summary>
        private bool _isUpdateUnitView;
        /// <summary>
        /// Kind filter for picking, set when SendSelectedData receives an int. It stays 0 until
        /// set, and DrawArea_SelectObjectEvent accepts only figures that match it.
        /// </summary>
        private int _curKind;


        /// <summary>
        /// Gives the base view direct access to the hosted CAD control.
        /// </summary>
        public override AxVDrawLib5.AxVDraw MiviTroObj
        {
            get { return this.axVDPro2; }
        }

        public void UnSelectAll()
        {
        }

		public PreFloorView()
		{
            // Designer setup runs first so the control exists. The handler registered next routes
            // CAD draw commands raised by the base view to OnCadDrawingViewCommand.
            this.InitializeComponent();

            //注册事件
            base.CadCmdEvent += OnCadDrawingViewCommand;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer component container is released here; the base Dispose runs in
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreFloorView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.axVDPro2 = new AxVDrawLib5.AxVDraw();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axVDPro2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axVDPro2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 333);
            this.panel1.TabIndex = 0;
            // 
            // axVDPro2
            // 
            this.axVDPro2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axVDPro2.Enabled = true;
            this.axVDPro2.Location = new System.Drawing.Point(0, 0);
            this.axVDPro2.Name = "axVDPro2";
            this.axVDPro2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVDPro2.OcxState")));
            this.axVDPro2.Size = new System.Drawing.Size(584, 333);
            this.axVDPro2.TabIndex = 2;
            // 
            // PreFloorView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(584, 333);
            this.Controls.Add(this.panel1);
            this.Name = "PreFloorView";
            this.Text = "Floor";
            this.ViewName = "Floor";
            this.Load += new System.EventHandler(this.PreFloorView_Load);
            this.Activated += new System.EventHandler(this.PreFloorView_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PreFloorView_Closing);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axVDPro2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


        #region OnLoad
        /// <summary>
        /// Builds the drawing tool, draws the floor once and then hooks the input events.
        /// DisplayFloor needs DrawArea, and DrawArea needs the control created in
        /// InitializeComponent, so these steps must keep this order.
        /// </summary>
        private void PreFloorView_Load(object sender, System.EventArgs e)
        {
            // The pending-kind list exists from load on, and the member-text branches of
            // OnUpdateMD rely on it.
            _modifyMembKinds = new List<int>();
            // DrawArea must exist before DisplayFloor below, which draws into it.
            this.DrawArea = new VCadDrawTool(axVDPro2, _iViewManager);
            // Turns on undo recording for the virtual drawing and applies a line-type scale of 300
            // to the drawing's line types.
            this.DrawArea.VirtualVdraw.UndoMode = true;
            this.DrawArea.SetLineTypeScale(300);

            // Every pick passes through DrawArea_SelectObjectEvent, which can reject it based on
            // _curKind.
            DrawArea.SelectObjectEvent += DrawArea_SelectObjectEvent;

            // The floor id is read from the view manager's selected view at load time. The
            // unboxing cast requires that Tag to hold an int and throws otherwise.
            myCurrentFloorID = (int)UIManager.INSTANCE.ViewMgr.SelectedView.Tag;

            // The first full draw fills the five member maps that later partial redraws and text
            // redraws depend on.
            DisplayFloor(myCurrentFloorID);

            Size modelSize = _iViewManager.GetModelViewSize();
            // Fits the view to the model size reported by the view manager, using a factor of 1.1,
            // the same call used after later full redraws.
            DrawArea.ZoomExtentsJustify(modelSize.Width, modelSize.Height, 1.1);

            // Double-click opens rebar dialogs and mouse move reports the cursor position.
            // Key-down forwards keys to the main form, and prompt text goes to the command panel.
            this.DrawArea.VirtualVdraw.DblClick += virtualVdraw_DblClick;
            this.DrawArea.VirtualVdraw.MouseMoveEvent += new AxVDrawLib5._DVdrawEvents_MouseMoveEventHandler(virtualVdraw_MouseMoveEvent);
            this.axVDPro2.KeyDownEvent += new AxVDrawLib5._DVdrawEvents_KeyDownEventHandler(axVDPro2_KeyDownEvent);
            this.DrawArea.VdfDocument.OnPrompt += new MiviTro.Professional.vdObjects.vdDocument.PromptEventHandler(VdfDocument_OnPrompt);

            this.axVDPro2.Actions.EnableAutoFocus = true;
            // Background colour comes from the shared view preference, and the UU_CHANGE_BKCOLOR
            // update compares against the same value.
            this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex = ParaManager.Instance.PreferenceView.ColorIndex;
            
            //Osnap정의 변경 : 중간점 제외
            this.OsnapValue = 83;//NOD, CEN, INS, END, QUA
            // The same snap value goes to the view's OsnapValue, the drawing tool and the virtual
            // drawing's document. SetStatusBar restores OsnapValue when snap is switched back on.
            this.DrawArea.OsnapMode = 83;//NOD, CEN, INS, END, QUA
            this.DrawArea.VirtualVdraw.ActiveDocument.OsnapMode = 83;
        }
        #endregion


        #region Display
        // Node에 연결된 부재를 갱신한다.
        protected void DisplayMember_ByNode(int kind, T_Key_List[] nodeMembKeys)
        {
            // The array is indexed by MemberKeyIndex, so a shorter array is ignored to keep the
            // three reads below in range.
            if (nodeMembKeys.Length < MemberKeyIndex._MAX) { return; }

            T_Key_List nodeKeys = nodeMembKeys[MemberKeyIndex._NODE];
            T_Key_List elemKeys = nodeMembKeys[MemberKeyIndex._ELEM];
            T_Key_List membKeys = nodeMembKeys[MemberKeyIndex._MEMB];

            // Uses the remove-and-redraw path, and refreshes the form on screen only when this is
            // the selected view.
            DisplayMember_ByNode_Method2(kind, nodeKeys, elemKeys, membKeys);
            if (_iViewManager.SelectedView.Equals(this))
            {
                this.Refresh();
            }
        }
        /// <summary>
        /// Chooses between doing nothing and a full floor redraw. Element keys are checked against
        /// all five maps first, then member keys, and the scan stops at the first hit; kind and
        /// nodeKeys play no part. Example: one element key found in the wall map triggers
        /// DisplayFloor for the whole floor.
        /// </summary>
        protected void DisplayMember_ByNode_Method1(int kind,
                                                    T_Key_List nodeKeys,
                                                    T_Key_List elemKeys,
                                                    T_Key_List membKeys)
        {
            bool needUpdt = false;
            foreach (int elemKey in elemKeys)
            {
                if (_drBeamTable.Contains(elemKey))
                {
                    needUpdt = true;
                    break;
                }
                else if (_drLColTable.Contains(elemKey))
                {
                    needUpdt = true;
                    break;
                }
                else if (_drUColTable.Contains(elemKey))
                {
                    needUpdt = true;
                    break;
                }
                else if (_drBraceTable.Contains(elemKey))
                {
                    needUpdt = true;
                    break;
                }
                else if (_drWallTable.Contains(elemKey))
                {
                    needUpdt = true;
                    break;
                }
            }

            // Member keys are scanned only when no element key matched.
            if (!needUpdt)
            {
                foreach (int membKey in membKeys)
                {
                    if (_drBeamTable.Contains(membKey))
                    {
                        needUpdt = true;
                        break;
                    }
                    else if (_drLColTable.Contains(membKey))
                    {
                        needUpdt = true;
                        break;
                    }
                    else if (_drUColTable.Contains(membKey))
                    {
                        needUpdt = true;
                        break;
                    }
                    else if (_drBraceTable.Contains(membKey))
                    {
                        needUpdt = true;
                        break;
                    }
                    else if (_drWallTable.Contains(membKey))
                    {
                        needUpdt = true;
                        break;
                    }
                }
            }

            if (needUpdt) { DisplayFloor(myCurrentFloorID); }
        }
        /// <summary>
        /// Partial redraw. It removes the changed keys of the given kind from their maps, then
        /// redraws those members through DrawPlan_MemberByNode, but only if at least one key was
        /// actually present in a map.
        /// </summary>
        protected void DisplayMember_ByNode_Method2(int kind,
                                                    T_Key_List nodeKeys,
                                                    T_Key_List elemKeys,
                                                    T_Key_List membKeys)
        {
            // 부재의 개수가 변했다.
            int totMembCnt = _drBeamTable.Count +
                             _drLColTable.Count +
                             _drUColTable.Count +
                             _drBraceTable.Count +
                             _drWallTable.Count;

            // 먼저 관련되는 부재를 해당 Map에서 지운다.
            switch (kind)
            {
                // For beams and walls both element and member keys are removed; braces and columns
                // use member keys only.
                case EntityKind.BEM:
                    foreach (int elemKey in elemKeys)
                    {
                        _drBeamTable.Remove(elemKey);
                    }

                    foreach (int membKey in membKeys)
                    {
                        _drBeamTable.Remove(membKey);
                    }
                    break;
                case EntityKind.BRACE:
                    foreach (int membKey in membKeys)
                    {
                        _drBraceTable.Remove(membKey);
                    }
                    break;
                case EntityKind.COLUMN:
                    // A column key may sit in either column map, so it is removed from both.
                    foreach (int membKey in membKeys)
                    {
                        _drLColTable.Remove(membKey);
                        _drUColTable.Remove(membKey);
                    }
                    break;
                case EntityKind.WALL:
                    foreach (int elemKey in elemKeys)
                    {
                        _drWallTable.Remove(elemKey);
                    }

                    foreach (int membKey in membKeys)
                    {
                        _drWallTable.Remove(membKey);
                    }
                    break;
            }

            // 다시 부재를 갱신한다.
            if (totMembCnt > _drBeamTable.Count +
                             _drLColTable.Count +
                             _drUColTable.Count +
                             _drBraceTable.Count +
                             _drWallTable.Count)
            {
                // The total drops only when a removal hit. Example: with 40 drawn members and two
                // of the beam keys present, the total is 38 < 40, so those members are redrawn and
                // added back through the ref maps. If no key was present, or kind matched no case,
                // the total stays 40 and nothing is drawn.
                PlanDraw drawPlan = PlanDraw.INST(myCurrentFloorID);
                drawPlan.DrawPlan_MemberByNode(DrawArea,
                                               nodeKeys,
                                               membKeys,
                                               ref _drBeamTable,
                                               ref _drLColTable,
                                               ref _drUColTable,
                                               ref _drBraceTable,
                                               ref _drWallTable);
            }
        }
        /// <summary>
        /// Takes the same steps as DisplayMember_ByNode_Method2: counts the members, removes the
        /// given keys by kind, and redraws through DrawPlan_MemberByNode only when the count fell.
        /// </summary>
        protected void DisplayMember_ByNode_Method3(int kind,
                                            T_Key_List nodeKeys,
                                            T_Key_List elemKeys,
                                            T_Key_List membKeys)
        {
            // 부재의 개수가 변했다.
            int totMembCnt = _drBeamTable.Count +
                             _drLColTable.Count +
                             _drUColTable.Count +
                             _drBraceTable.Count +
                             _drWallTable.Count;

            // 먼저 관련되는 부재를 해당 Map에서 지운다.
            switch (kind)
            {
                case EntityKind.BEM:
                    foreach (int elemKey in elemKeys)
                    {
                        _drBeamTable.Remove(elemKey);
                    }

                    foreach (int membKey in membKeys)
                    {
                        _drBeamTable.Remove(membKey);
                    }
                    break;
                case EntityKind.BRACE:
                    foreach (int membKey in membKeys)
                    {
                        _drBraceTable.Remove(membKey);
                    }
                    break;
                case EntityKind.COLUMN:
                    foreach (int membKey in membKeys)
                    {
                        _drLColTable.Remove(membKey);
                        _drUColTable.Remove(membKey);
                    }
                    break;
                case EntityKind.WALL:
                    foreach (int elemKey in elemKeys)
                    {
                        _drWallTable.Remove(elemKey);
                    }

                    foreach (int membKey in membKeys)
                    {
                        _drWallTable.Remove(membKey);
                    }
                    break;
            }

            // 다시 부재를 갱신한다.
            if (totMembCnt > _drBeamTable.Count +
                             _drLColTable.Count +
                             _drUColTable.Count +
                             _drBraceTable.Count +
                             _drWallTable.Count)
            {
                PlanDraw drawPlan = PlanDraw.INST(myCurrentFloorID);
                drawPlan.DrawPlan_MemberByNode(DrawArea,
                                               nodeKeys,
                                               membKeys,
                                               ref _drBeamTable,
                                               ref _drLColTable,
                                               ref _drUColTable,
                                               ref _drBraceTable,
                                               ref _drWallTable);
            }
        }

        
        /// <summary>
        /// Full redraw of one floor. It clears the drawing and all layers, creates or empties the
        /// five maps, and lets PlanDraw draw the plan and refill them. The other redraw paths in
        /// this view either call this method or read the maps it filled.
        /// </summary>
        protected void DisplayFloor(int iCurrentFloorID)
        {
            // Both figures and layers are removed, so the plan is rebuilt from an empty drawing.
            DrawArea.RemoveAll();//main,dimensionlayer 처음 만들어 질 때 가상 그래픽 모드로 만들어짐.
            DrawArea.RemoveLayerAll();

            // Axis numbers are switched off in the shared display switches before drawing; the
            // text and axis methods below do the same.
            ParaManager.Instance.DisplaySwitch.AxisNum = false;

            // The maps are created on the first draw and cleared on later ones, so entries for
            // removed members do not survive a redraw.
            if (_drBeamTable == null)
            {
                _drBeamTable    = new AbsDrawPlanHorizontalMemberMap();//Key : Beam Unique ID
                _drLColTable    = new AbsDrawPlanVerticalMemberMap();
                _drUColTable    = new AbsDrawPlanVerticalMemberMap();
                _drBraceTable   = new AbsDrawPlanHorizontalMemberMap();
                _drWallTable    = new AbsDrawPlanHorizontalMemberMap();
            }
            else
            {
                _drBeamTable.Clear();
                _drLColTable.Clear();
                _drUColTable.Clear();
                _drBraceTable.Clear();
                _drWallTable.Clear();
            }

            // Plan scale lives on the shared ParaManager instance, and every drawing call in this
            // view resets it to 0.01 first.
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;

            PlanDraw _drawPlan = PlanDraw.INST(iCurrentFloorID);
            // The maps are passed by ref, so the plan drawer fills them and may replace them.
            _drawPlan.DrawPlan(DrawArea,
                               ref _drBeamTable,
                               ref _drLColTable,
                               ref _drUColTable,
                               ref _drBraceTable,
                               ref _drWallTable);

            // After drawing, the progress bar is cleared, the screen is redrawn and dimensions are
            // regenerated. The drawing limits are then set from the new content.
            _iViewManager.Manager.SetStatusBarProgressClear();
            DrawArea.Redraw();
            DrawArea.RegenDimension();
            
            DrawArea.SetLimits();
        }


        /// <summary>
        /// Redraws only the member texts of one kind. It removes that kind's figure group, turns on
        /// its group-name and number switches and draws the texts from the current maps. Kinds
        /// other than beam, column, wall and brace remove nothing and set no switch, but texts are
        /// still drawn for them.
        /// </summary>
        protected void DisplayFloor_MemberText(int iCurrentFloorID, int kind)
        {
            ParaManager.Instance.DisplaySwitch.AxisNum = false;
            switch (kind)
            {
                case EntityKind.BEM:
                    DrawArea.RemoveFigure("K_SPABEM");

                    // These switches stay on after the call because they live on the shared
                    // ParaManager instance.
                    ParaManager.Instance.DisplaySwitch.BeamGroupName = true;
                    ParaManager.Instance.DisplaySwitch.BeamNum = true;
                    break;
                case EntityKind.COLUMN:
                    DrawArea.RemoveFigure("K_COLN");

                    ParaManager.Instance.DisplaySwitch.ColumnGroupName = true;
                    ParaManager.Instance.DisplaySwitch.ColumnNum = true;
                    break;
                case EntityKind.WALL:
                    DrawArea.RemoveFigure("K_WALL");

                    ParaManager.Instance.DisplaySwitch.WallGroupName = true;
                    ParaManager.Instance.DisplaySwitch.WallNum = true;
                    break;
                case EntityKind.BRACE:
                    DrawArea.RemoveFigure("K_BRACE");

                    ParaManager.Instance.DisplaySwitch.BraceGroupName = true;
                    ParaManager.Instance.DisplaySwitch.BraceNum = true;
                    break;
                default: //RetWall, Slab, Hole, LoadSymbol, Points
                    break;
            }

            // Text display options are applied before the texts are drawn, so the new texts follow
            // them.
            PlanDrawFrame.DiplayOption_Text(DrawArea);

            // Progress goes to 30 before drawing and to 90 after it, then the bar is cleared.
            _iViewManager.Manager.SetStatusBarProgress(30);
            
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            // Uses the maps as the last DisplayFloor or partial redraw left them.
            PlanDrawFrame.INST(iCurrentFloorID).DrawPlanText(DrawArea, kind, true,
                                                             _drBeamTable,
                                                             _drLColTable,
                                                             _drUColTable,
                                                             _drBraceTable,
                                                             _drWallTable);


            _iViewManager.Manager.SetStatusBarProgress(90);

            // Hide Progressbar
            _iViewManager.Manager.SetStatusBarProgressClear();
            DrawArea.Redraw();

            // Hide Progressbar
            _iViewManager.Manager.SetStatusBarProgressClear();
        }

        /// <summary>
        /// Removes and redraws the axis figure group. With isRedraw false it only rebuilds the
        /// figures, with no progress steps and no screen redraw, though the progress bar is still
        /// cleared once.
        /// </summary>
        protected void DisplayFloor_AxisSymbol(bool isRedraw)
        {
            ParaManager.Instance.DisplaySwitch.AxisNum = false;

            DrawArea.RemoveFigure("K_AXIS");

            if (isRedraw) { _iViewManager.Manager.SetStatusBarProgress(30); }

            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;

            PlanDraw.INST(myCurrentFloorID).DrawPlanAxis(DrawArea);
           
            if (isRedraw) { _iViewManager.Manager.SetStatusBarProgress(90); }

            // Hide Progressbar
            _iViewManager.Manager.SetStatusBarProgressClear();
            if (isRedraw) { DrawArea.Redraw(); }

            // Hide Progressbar
            if (isRedraw) { _iViewManager.Manager.SetStatusBarProgressClear(); }
        }
        #endregion Display


        /// <summary>
        /// Reapplies the text display options to the existing drawing and repaints, without
        /// rebuilding members or maps.
        /// </summary>
        public override void ApplyDisplayOption()
        {
            
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            PlanDrawFrame.DiplayOption_Text(DrawArea);

            DrawArea.Redraw();
        }



        /// <summary>
        /// Dispatches update messages after the base class has handled them. Most work runs at once
        /// only in the selected view; otherwise a flag is set and the work runs on this view's next
        /// VIEW_ACTIVATE.
        /// </summary>
        protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
        {
            base.OnUpdateMD(sender, args);
            D_UIUPDATE status = args._updateStatus;
            
            switch (status)
            {
                case D_UIUPDATE.UU_REDRAW:
                    OnRegen();
                    break;
                case D_UIUPDATE.UU_CHANGE_BKCOLOR:   
                    // The colour is rewritten and the control repainted only when it differs from
                    // the preference.
                    if (this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex != ParaManager.Instance.PreferenceView.ColorIndex)
                    {
                        this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex = ParaManager.Instance.PreferenceView.ColorIndex;
                        this.axVDPro2.Redraw();
                    }
                    break;
                case D_UIUPDATE._REMOVEDUIALL:
                    // Any running CAD command is cancelled before the form closes.
                    CancelVDrawCommand();
                    this.Close();
                    break;
                case D_UIUPDATE.CURRENT_FLOOR_CHANGED:
                    // Redraws myCurrentFloorID, which was fixed at load, so the view keeps showing
                    // its own floor.
                    DisplayFloor(myCurrentFloorID);
                    break;
                case D_UIUPDATE.VIEW_ACTIVATE:
                    {
                        // 활성 뷰만 update
                        if (!_iViewManager.SelectedView.Equals(this)) 
                        {
                            // A view that is not selected cancels its running command and keeps
                            // its flags for its own activation.
                            this.CancelVDrawCommand();
                            break; 
                        }
                        
                        // Pending work runs in priority order, one branch per activation: a full
                        // redraw, else the axis symbols, else the queued member texts. Example:
                        // with both _isModifyAxis and _isModifyMember set, this activation redraws
                        // the axis and the texts wait for the next one.
                        if (_isUpdateUnitView)
                        {
                            _isUpdateUnitView = false;

                            _isModifyAxis = false;
                            _isModifyMember = false;

                            DisplayFloor(myCurrentFloorID);
                            Size modelSize = _iViewManager.GetModelViewSize();
                            DrawArea.ZoomExtentsJustify(modelSize.Width, modelSize.Height, 1.1);
                        }
                        else if (_isModifyAxis)
                        {
                            _isModifyAxis = false;
                            DisplayFloor_AxisSymbol(true);
                        }
                        else if (_isModifyMember)
                        {
                            _isModifyMember = false;
                            foreach (int iKind in _modifyMembKinds)
                            {
                                DisplayFloor_MemberText(myCurrentFloorID, iKind);
                            }
                            _modifyMembKinds.Clear();
                        }
                                                
                        break;
                    }
                case D_UIUPDATE.UU_EDIT_FLOORMEMBERS:
                    // Edited floor members are drawn at once in the selected view and the zoom is
                    // refit; any other view marks a full redraw for its next activation.
                    if (this._iViewManager.SelectedView.Equals(this))
                    {
                        DisplayFloor(myCurrentFloorID);
                        Size newModelSize = _iViewManager.GetModelViewSize();
                        DrawArea.ZoomExtentsJustify(newModelSize.Width, newModelSize.Height, 1.1);
                    }
                    else
                    {
                        _isUpdateUnitView = true;
                    }
                    break;

                case D_UIUPDATE._UPDATEVIEW_MEMBERTEXT:
                    // The payload is either an int kind or a List<int> of kind and floor; any
                    // other type is ignored. A null payload throws on GetType.
                    if (args._data.GetType() == typeof(int))
                    {
                        if (!_modifyMembKinds.Contains((int)args._data))
                        {
                            _modifyMembKinds.Add((int)args._data);
                        }

                        // In the selected view all queued kinds, not only this one, are redrawn
                        // and the queue is emptied.
                        if (!base.Manager.SelectedView.Equals(this))
                        {
                            _isModifyMember = true;
                        }
                        else
                        {
                            _isModifyMember = false;

                            foreach (int iKind in _modifyMembKinds)
                            {
                                DisplayFloor_MemberText(myCurrentFloorID, iKind);
                            }
                            _modifyMembKinds.Clear();
                        }
                    }
                    else if (args._data.GetType() == typeof(List<int>))
                    {
                        List<int> dataList = (List<int>)args._data;

                        // Index 0 holds the kind and index 1 the floor, so the list needs at least
                        // two items.
                        int iKind = dataList[0];
                        if (!_modifyMembKinds.Contains(iKind))
                        {
                            _modifyMembKinds.Add(iKind);
                        }
                        int floor = dataList[1];

                        // Floor 0 matches every floor. Example: in the selected view on floor 3, a
                        // payload of kind and 0 redraws the texts now. A payload of kind and 5
                        // only queues the kind, which is drawn with the next text redraw in this
                        // view.
                        if (floor == myCurrentFloorID || floor == 0)
                        {
                            if (!base.Manager.SelectedView.Equals(this))
                            {
                                _isModifyMember = true;
                            }
                            else
                            {
                                _isModifyMember = false;

                                foreach (int i in _modifyMembKinds)
                                {
                                    DisplayFloor_MemberText(myCurrentFloorID, i);
                                }
                                _modifyMembKinds.Clear();
                            }
                        }
                        else
                        {
                            // An update for another floor still sets the flag in a view that is
                            // not selected, so the queued kind is redrawn when it activates.
                            if (!base.Manager.SelectedView.Equals(this))
                            {
                                _isModifyMember = true;
                            }
                        }
                    }
                    break;

                case D_UIUPDATE._UPDATEVIEW_AXISSYMBOL:   //축 표시 변경
                    // Axis changes are only flagged here; the drawing happens on the next
                    // VIEW_ACTIVATE, even for the selected view.
                    _isModifyAxis = true;
                    break;

                case D_UIUPDATE.OBJECT_HATCH:
                
                    break;

                // Node에 연결된 부재를 갱신한다.
                case D_UIUPDATE._UPDATEVIEW_MEMBERSBYNODE:
                    {
                        // The payload holds the node, element and member key lists indexed by
                        // MemberKeyIndex. The message carries the member kind as text, and
                        // int.Parse throws if that text is not a number.
                        T_Key_List[] nodeMembKeys = (T_Key_List[])args._data;

                        // 변화된 부재의 type을 지정해야 1Depth에 대해서부터 검색함수들을 줄일 수 있다.
                        int memberKind = int.Parse(args._message);

                        DisplayMember_ByNode(memberKind, nodeMembKeys);
                    }

                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Redraws only while the view manager still holds this view.
        /// </summary>
        protected override void OnUpdateViewByUser()
        {
            if (_iViewManager.IsExistView(this) == true)
            {
                DisplayFloor(myCurrentFloorID);
            }
        }

        /// <summary>
        /// Only the selected view redraws here.
        /// </summary>
        protected override void OnUpdateViewActive()
        {
            if (_iViewManager.SelectedView.Equals(this))
            {
                DisplayFloor(myCurrentFloorID);
            }
        }

        protected override void OnBeginTransaction()
        {
            //Do Nothing
        }

        protected override void OnCommitTransaction()
        {
            //Do Nothing
        }

        /// <summary>
        /// Undo and redo can touch any member, so the whole floor is redrawn rather than a partial
        /// update.
        /// </summary>
        protected override void OnDataUndo()
        {
            DisplayFloor(myCurrentFloorID);
        }

        protected override void OnDataRedo()
        {
            DisplayFloor(myCurrentFloorID);
        }

        private void PreFloorView_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// On each move, reports the virtual drawing's cursor position to the view manager and
        /// gives the control focus, so key events reach axVDPro2_KeyDownEvent.
        /// </summary>
        public void virtualVdraw_MouseMoveEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
        {
            double[] cursorPos = (double[])DrawArea.VirtualVdraw.CursorPos;
            _iViewManager.SetMousePosition(cursorPos);

            if (!this.axVDPro2.Focused) { this.axVDPro2.Focus(); }
        }

        //AbstractDrawingView
        #region AbstractDrawingView Methods

        public override bool HasStatusBar()
        {
            return true;
        }

        /// <summary>
        /// Toggles drawing aids by status-bar key name and ignores unknown names. Turning object
        /// snap off sets mode 0, and turning it on restores the OsnapValue set at load.
        /// </summary>
        public override void SetStatusBar(string statusBarName, bool isToggleOn)
        {
            
            if (statusBarName == "SnapKey")
            {
                this.axVDPro2.ActiveDocument.SnapMode = isToggleOn;
            }
            else if (statusBarName == "GridKey")
            {
                this.axVDPro2.ActiveDocument.GridMode = isToggleOn;
            }
            else if (statusBarName == "OrthoKey")
            {
                this.axVDPro2.ActiveDocument.OrthoMode = isToggleOn;
            }
            else if (statusBarName == "OsnapKey")
            {
                if (isToggleOn)
                {
                    this.axVDPro2.ActiveDocument.OsnapMode = OsnapValue;
                }
                else
                {
                    this.axVDPro2.ActiveDocument.OsnapMode = 0;
                }
            }
        }
        public override void GetStatusBarInfo(ref bool snap, ref bool grid, ref bool ortho, ref bool osnap)
        {
            snap = this.axVDPro2.ActiveDocument.SnapMode;
            grid = this.axVDPro2.ActiveDocument.GridMode;
            ortho = this.axVDPro2.ActiveDocument.OrthoMode;
            // Object snap counts as on for any non-zero mode.
            osnap = this.axVDPro2.ActiveDocument.OsnapMode > 0;
        }


        public override void SaveAsVDrawPro()
        {
            DrawArea.SaveAs();
        }

        public override void SaveVDrawPro()
        {
            DrawArea.Save();
        }

        /// <summary>
        /// Opens the rebar dialog for a member, with the dialog type chosen from the kind encoded
        /// in its unique id. Column, wall, beam-type and slab kinds reuse an open dialog found by
        /// name and point it at the new member. Braces and isolated footings always get a new
        /// dialog, and kinds with no case open nothing.
        /// </summary>
        public void ShowModifyRebarDlg(int memberUniqueId)
        {
            int kind = Const.GetMemberKindFromUniqueID(memberUniqueId);
            AbstractDialog existingDlg = null;

            bool hasExistingDlg = false;
            switch (kind)
            {
                case EntityKind.COLUMN:
                    // GetExistingDlg fills existingDlg through ref when a dialog of that name is
                    // already open.
                    hasExistingDlg = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarColumnExDlg", ref existingDlg);
                    if (hasExistingDlg)
                    {
                        existingDlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                    {
                        existingDlg = new ModRebarColumnExDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    break;
                case EntityKind.WALL:
                    hasExistingDlg = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarWallDlg", ref existingDlg);
                    if (hasExistingDlg)
                    {
                        existingDlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                    {

                        existingDlg = new ModRebarWallDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    break;
                case EntityKind.BRACE:
                    // Braces use the column rebar dialog and never look for an open one.
                    existingDlg = new ModRebarColumnDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    break;
                case EntityKind.BEM:
                case EntityKind.GIR:
                case EntityKind.SBM:
                    hasExistingDlg = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarBeamDlg", ref existingDlg);
                    if (hasExistingDlg)
                    {
                        existingDlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                    {
                        existingDlg = new ModRebarBeamDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    break;
                case EntityKind.ISOLATEDFOOTING:
                    // The footing dialog is built without the member id or view key.
                    existingDlg = new ModRebarFootingDlg();
                    break;
                case EntityKind.ISOSLAB:
                    hasExistingDlg = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarSlabDlg", ref existingDlg);
                    if (hasExistingDlg)
                    {
                        existingDlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                    {
                        existingDlg = new ModRebarSlabDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    break;
                case EntityKind.ZRSLAB:
                    hasExistingDlg = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarSlabZoneDlg", ref existingDlg);
                    if (hasExistingDlg)
                    {
                        existingDlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                    {
                        existingDlg = new ModRebarSlabZoneDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    break;
                
            }

            // Only new dialogs are owned by the main form, initialised and shown; a reused dialog
            // is only retargeted by SetEntityKey.
            if (!hasExistingDlg && existingDlg != null)
            {
                existingDlg.Owner = _iViewManager.Manager.MainForm;
                existingDlg.Initialize(_iViewManager.Manager.DialogMgr, existingDlg.Name, true);
                existingDlg.Show();
            }
        }

        /// <summary>
        /// Routes CAD draw commands from the base view to the handlers below and ignores other
        /// commands.
        /// </summary>
        private void OnCadDrawingViewCommand(object sender, CadCmdEventArgs e)
        {
            switch (e.Command)
            {
                case CadCmdName.LINE:
                    OnDrawLine();
                    break;
                case CadCmdName.PLINE:
                    OnDrawPolyLine();
                    break;
                case CadCmdName.RECTANGLE:
                    OnDrawRectangle();
                    break;
                case CadCmdName.ARC:
                    OnDrawArc();
                    break;
                case CadCmdName.CIRCLE:
                    OnDrawCircle();
                    break;
                case CadCmdName.ELLIPSE:
                    OnDrawEllipse();
                    break;
            }
        }

        private void OnDrawLine()
        {
        }

        private void OnDrawPolyLine()
        {
        }

        private void OnDrawRectangle()
        {
        }

        private void OnDrawArc()
        {
        }

        private void OnDrawCircle()
        {
        }

        private void OnDrawEllipse()
        {
        }

        /// <summary>
        /// Zoom in uses a factor of 1.5 and zoom out uses 0.75. The selected, window and pan
        /// options do nothing here; pan goes through OnPan.
        /// </summary>
        public override void OnZoom(VIEWSELECTOPTION zoom)
        {
            switch (zoom)
            {
                case VIEWSELECTOPTION.ZoomPrevious:
                    DrawArea.ZoomPrevious();
                    break;

                case VIEWSELECTOPTION.ZoomSelected:
                    break;
                case VIEWSELECTOPTION.ZoomWindow:
                    break;

                case VIEWSELECTOPTION.ZoomIn:
                    DrawArea.ZoomIn(1.5);
                    break;

                case VIEWSELECTOPTION.ZoomOut:
                    DrawArea.ZoomOut(0.75);
                    break;

                case VIEWSELECTOPTION.ZoomAll:
                    DrawArea.ZoomAll();
                    break;

                case VIEWSELECTOPTION.ZoomExtents:
                    DrawArea.ZoomExtents();
                    break;
                // toggle button
                case VIEWSELECTOPTION.Pan:
                    break;
                
            }
        }


        /// <summary>
        /// Starts panning only when isRun is true. When the manager's current select option is not
        /// Pan, the pre-selected toggle command is reset to NONE.
        /// </summary>
        public override void OnPan(bool isRun)
        {
            if (isRun)
            {
                DrawArea.Pan();
                if (_iViewManager.ViewSelectOption != VIEWSELECTOPTION.Pan)
                {
                    _iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands(CadCmdName.NONE);
                }
            }
        }

        public override void OnSelectAll()
        {
            DrawArea.ViewSelectionAll();
        }

        public override void OnSelectLast()
        {
            DrawArea.ViewSelectionLast();
        }

        public override void OnRedraw()
        {
            DrawArea.Redraw();
        }

        /// <summary>
        /// Regen rebuilds the floor and its maps from the model, while OnRedraw only repaints what
        /// is drawn.
        /// </summary>
        public override void OnRegen()
        {
            DisplayFloor(this.myCurrentFloorID);
        }

        /// <summary>
        /// Render, shade, hide and wire each pass a view command string to the drawing's command
        /// action.
        /// </summary>
        public override void OnRender()
        {
            this.DrawArea.CommandAction.View3D("render");
        }

        public override void OnShade()
        {
            this.DrawArea.CommandAction.View3D("shadeon");
        }

        public override void OnHide()
        {
            this.DrawArea.CommandAction.View3D("hide");
        }

        public override void OnWire()
        {
            this.DrawArea.CommandAction.View3D("wire");
        }

        /// <summary>
        /// Starts 3D rotation and resets the toggle command in the same way as OnPan.
        /// </summary>
        public override void On3DDynamicView()
        {
            this.DrawArea.View3DRot();
            if (_iViewManager.ViewSelectOption != VIEWSELECTOPTION.Pan)
            {
                _iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands(CadCmdName.NONE);
            }
        }

        /// <summary>
        /// Both the control and its command action are checked for null before the cancel.
        /// </summary>
        public override void CancelVDrawCommand()
        {
            if (this.axVDPro2 != null && this.axVDPro2.CommandAction != null)
            {
                this.axVDPro2.CommandAction.Cancel();
            }
        }

        public override void ViewTop()
        {
            DrawArea.ViewTop();
        }

        public override void ViewBottom()
        {
            DrawArea.ViewBottom();
        }

        public override void ViewLeft()
        {
            DrawArea.ViewLeft();
        }

        public override void ViewRight()
        {
            DrawArea.ViewRight();
        }

        public override void ViewFront()
        {
            DrawArea.ViewFront();
        }

        public override void ViewBack()
        {
            DrawArea.ViewBack();
        }

        public override void ViewIsoSW()
        {
            DrawArea.ViewIsoSW();
        }

        public override void ViewIsoSE()
        {
            DrawArea.ViewIsoSE();
        }

        public override void ViewIsoNE()
        {
            DrawArea.ViewIsoNE();
        }

        public override void ViewIsoNW()
        {
            DrawArea.ViewIsoNW();
        }

        public override void SetMouseIcon(short mouseID)
        {
            axVDPro2.MousePointer = (VdConstMouse)mouseID;
        }

        /// <summary>
        /// Pick filter for the drawing tool: it returns true to accept a picked figure, judged
        /// against _curKind. For a beam picked with Ctrl it can also return the whole continuous
        /// beam group through OutputData.
        /// </summary>
        private bool DrawArea_SelectObjectEvent(object sender, SelObjectEventArgs agrs)
        {
            string selectedObjectID = agrs.SelectedElemName;

            //uniqueId가 아닌 경우
            if (!NORBEVIA.MathLib.Constants.RegexInt.IsMatch(selectedObjectID))
            {
                // Figures whose name is not an integer unique id are rejected.
                return false;
            }

            bool isAccept = false;
            switch (_curKind)
            {
                case EntityKind.BEM:
                    // The id is split into floor and entity number to look up the beam element id.
                    // A continuous rebar group is matched by either the unique id or this element
                    // id.
                    int uniqueKey = int.Parse(selectedObjectID);
                    int floor = Const.GetFloorFromUniqueID(uniqueKey);
                    int entityKey = Const.GetEntityNumFromUniqueID(uniqueKey);
                    int bemEleKey = DBManager.Instance.GetBemEleID(floor, entityKey);

                    if (Const.IsSpaBem(uniqueKey) == true)
                    {
                        isAccept = true;

                        // This runs only when Ctrl alone is held, because ModifierKeys must equal
                        // Keys.Control, so Ctrl+Shift does not match.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            int contRbBmCurPtr = DBManager.Instance.GetContRebarBeamStartPosition();
                            int contRbBmCurPtrKey = 0;
                            ContRebarBeam contRbBm = null;
                            // Walks the continuous rebar beam records. GetContRebarBeamNextData
                            // advances the pointer, and the walk ends when the pointer is no
                            // longer positive or at the first group that contains the beam.
                            while (contRbBmCurPtr > 0)
                            {
                                DBManager.Instance.GetContRebarBeamNextData(ref contRbBmCurPtr,
                                                                            ref contRbBmCurPtrKey,
                                                                            ref contRbBm);
                                // A group that lists the unique id is copied as it stands.
                                if (contRbBm.ContBeamList.Contains(uniqueKey) == true)
                                {
                                    IntList beams = new IntList();
                                    foreach (int beamUniqueId in contRbBm.ContBeamList)
                                    {
                                        beams.Add(beamUniqueId);
                                    }
                                    agrs.OutputData = beams;
                                    break;
                                }
                                else if (contRbBm.ContBeamList.Contains(bemEleKey) == true)
                                {
                                    // A group that lists element ids is mapped to span ids through
                                    // the floor's BemEleBemSpanMap, and keys with no entry are
                                    // skipped.
                                    IntList beams = new IntList();
                                    Floor _floor = null;
                                    DBManager.Instance.GetFloor(floor, ref _floor);
                                    foreach (int beamKey in contRbBm.ContBeamList)
                                    {
                                        int bemEleId;
                                        if (_floor.BemEleBemSpanMap.TryGetValue(beamKey, out bemEleId))
                                        {
                                            beams.Add(bemEleId);
                                        }
                                    }
                                    agrs.OutputData = beams;
                                    break;
                                }
                            }
                        }
                    }
                    break;

                case EntityKind.COLUMN:
                    if (Const.IsColumn(int.Parse(selectedObjectID)) == true)
                    {
                        isAccept = true;
                    }
                    break;

                case EntityKind.BRACE:
                    if (Const.IsBrace(int.Parse(selectedObjectID)) == true)
                    {
                        isAccept = true;
                    }
                    break;

                case EntityKind.WALL:
                    if (Const.IsWall(int.Parse(selectedObjectID)) == true)
                    {
                        isAccept = true;
                    }
                    break;

                case EntityKind.ISOLATEDFOOTING:
                    if (Const.IsIsoFooting(int.Parse(selectedObjectID)) == true)
                    {
                        isAccept = true;
                    }
                    break;

                // The layer type constants share this switch with the entity kinds, so the
                // compiler requires all of these case values to differ.
                case LayerType.BM:
                    if (Const.IsSpaBem(int.Parse(selectedObjectID)))
                    {
                        isAccept = true;
                    }
                    break;
                case LayerType.BR:
                    if (Const.IsBrace(int.Parse(selectedObjectID)))
                    {
                        isAccept = true;
                    }
                    break;

                case LayerType.CL:
                    if (Const.IsColumn(int.Parse(selectedObjectID)))
                    {
                        isAccept = true;
                    }
                    break;
            }

            return isAccept;
        }

        public override IntList GetSelectedObjects()
        {
            // The as cast gives null when the selection is not an IntList.
            return this.DrawArea.SelectedObjects as IntList;
        }

        public override void SetBindingControl(Control ctrl)
        {
            DrawArea.SetBindingControl(ctrl);
        }
        
        /// <summary>
        /// Takes input from a bound control by payload type. An int sets the pick filter, the
        /// string ViewMouseDownEvent simulates a mouse-down on the drawing, and an IntList selects
        /// those members. Other types and strings do nothing, and a null payload throws on GetType.
        /// </summary>
        public void SendSelectedData(object data)
        {
            if (data.GetType() == typeof(int))
            {
                _curKind = (int)data;
                return;
            }
            else if (data.GetType() == typeof(string))
            {
                string status = (string)data;
                if (status == "ViewMouseDownEvent")
                {
                    // A mouse-down event built from 1, 0, 0, 0 is passed to the drawing tool as if
                    // this view had raised it.
                    AxVDrawLib5._DVdrawEvents_MouseDownEvent e = new AxVDrawLib5._DVdrawEvents_MouseDownEvent(1, 0, 0, 0);
                    DrawArea.MouseDownEvent(this, e);
                    return;
                }
            }
            else if (data.GetType() == typeof(IntList))
            {
                IntList membList = data as IntList;
                DrawArea.SelectObject(membList);
                return;
            }
        }

        public override void ClearSelectedObject(bool isRedraw)
        {
            DrawArea.UnselectAll(isRedraw);
        }

        public override void SetAttachedData(object attachedData)
        {
            this.Tag = attachedData;
        }

        //VDraw에 포커스가 있을때 KeyDown을 인식하지 못함 - 임시로 처리
        private void axVDPro2_KeyDownEvent(object sender, AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
        {
            // The key code is wrapped in KeyEventArgs and passed to the main form's function-key
            // handling; the cast requires the main form to be a MainForm3.
            Keys keys = (Keys)e.keyCode;
            KeyEventArgs k2 = new KeyEventArgs(keys);
            MainForm3 _mainForm = ((MainForm3)base.Manager.Manager.MainForm);
            _mainForm.IsFunctionKeyDown(k2);
        }

        /// <summary>
        /// An action running on this drawing prompts at the command line, which is shown for its
        /// input (KeyDownEx) although the model stage hides it otherwise.
        /// </summary>
        private void VdfDocument_OnPrompt(object sender, ref string promptstr)
        {
            // The prompt text replaces the label text, and the command panel is made visible each
            // time a prompt arrives.
            base.Manager.Manager.PanelMgr.GetCadCmdLabel().Text = promptstr;
            base.Manager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND, true);
        }

        /// <summary>
        /// Text typed at the command line goes, as the CAD drawing view passes it, to the action
        /// waiting on this view's drawing (e.g. the outline points of Define slab zone); Esc
        /// cancels it. Without a waiting action the key does nothing here.
        /// </summary>
        public override void KeyDownEx(object sender, KeyEventArgs e)
        {
            MiviTro.Professional.vdObjects.vdDocument doc = (MiviTro.Professional.vdObjects.vdDocument)axVDPro2.ActiveDocument.WrapperObject;
            // Keys are ignored when no action is running on the active layout.
            if (doc.ActiveLayOut.OverAllActiveActions.Count == 0) return;
            NORBEVIA.CAD.Entities.BaseCADCommand entity = new NORBEVIA.CAD.Entities.BaseCADCommand(doc);
            TextBoxBase cmdLine = base.Manager.Manager.PanelMgr.GetCadCommandLine();
            // Return or Space sends the trimmed command-line text and clears the line. Escape
            // cancels the action, and any other key does nothing.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                string text = cmdLine.Text.Trim();
                cmdLine.Text = "";
                entity.SendCommandActionString(text);
            }
            else if (e.KeyCode == Keys.Escape) entity.Cancel1();
        }

        /// <summary>
        /// Double-click on a member highlights all of its figures and, in the selected view, opens
        /// its rebar dialog.
        /// </summary>
        private void virtualVdraw_DblClick(object sender, EventArgs e)
        {
            vdFigure Entity = this.DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);

            // Nothing happens when no entity is under the cursor or the entity has no extended
            // properties.
            if (Entity == null) { return; }
            if (Entity.XProperties.Last == null) { return; }

            // The figure's last extended property holds the name used to find the member's other
            // figures.
            string strFigureName = Entity.XProperties.Last.Name.ToString();
            object vnLayerNo = null;
            object vnPatternName = null;
            vdFilterObject selectionObject = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.CreateFilter(vnLayerNo, vnPatternName);
            selectionObject.XProperties = new string[] { strFigureName };

            // Selects every figure tagged with that name, so all parts of the member are
            // highlighted together.
            vdSelection selectionsGroup = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.FilterSelect(strFigureName, selectionObject);

            int memberUniqueId;
            // The name must parse as an int unique id and match at least one figure.
            if (selectionsGroup.Count > 0 && int.TryParse(strFigureName, out memberUniqueId))
            {
                // Members of kind 1 stop here, before any highlight or dialog.
                int kind = Const.GetMemberKindFromUniqueID(memberUniqueId);
                // 지반 Layer 제외
                if (kind == 1) { return; }

                // The highlight is applied in any view, but the dialog opens only in the selected
                // one.
                selectionsGroup.HighLight = VdConstHighLight.VdHightLightDot;
                this.DrawArea.Redraw();

                //부재 선택
                if (_iViewManager.SelectedView.Equals(this))
                {
                    ShowModifyRebarDlg(memberUniqueId);
                }
            }
        }

        /// <summary>
        /// Lets the user pick one figure and returns its member key, or null when nothing usable is
        /// picked. The key is read from the first extended property. When that is not an integer
        /// and the figure is a VDTEXT with at least two properties, the second property is tried
        /// instead.
        /// </summary>
        public override int? SelectMemberKey()
        {
            DrawArea.VirtualVdraw.Focus();

            int? retMemberKey = null;

            object refPoint = null;
            vdFigure vdFigure = DrawArea.VirtualVdraw.Utility.GetEntity(ref refPoint);

            if (vdFigure != null)
            {
                if (vdFigure.XProperties != null && vdFigure.XProperties.Count > 0)
                {
                    string memberKey = vdFigure.XProperties[0].Name;

                    if (memberKey != null)
                    {
                        retMemberKey = CheckString.ConvertToInt32(memberKey);
                        if (retMemberKey == null)
                        {
                            // text 일 경우 
                            if (vdFigure.Type.Equals("VDTEXT") == true
                                && vdFigure.XProperties.Count >= 2)
                            {
                                memberKey = vdFigure.XProperties[1].Name;
                                retMemberKey = CheckString.ConvertToInt32(memberKey);
                            }
                        }
                        return retMemberKey;
                    }
                }
            }
            
            return retMemberKey;
        }

        /// <summary>
        /// Switches the highlight of every figure tagged with the member key between dotted and
        /// normal, and repaints only when at least one figure matched.
        /// </summary>
        public override void MemberHighlight(int membKey, bool highlightOnOff)
        {
            object vnLayerNo = null;
            object vnPatternName = null;
            vdFilterObject selectionObject = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.CreateFilter(vnLayerNo, vnPatternName);

            selectionObject.XProperties = new string[] { membKey.ToString() };
            vdSelection selectionsGroup = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.FilterSelect(membKey.ToString(), selectionObject);

            if (selectionsGroup.Count > 0)
            {
                selectionsGroup.HighLight = highlightOnOff == true ? VdConstHighLight.VdHightLightDot : VdConstHighLight.VdHightLightShowNormal;
                this.DrawArea.Redraw();
            }
        }

        /// <summary>
        /// Looks up the steel drawing setting of a drawn member, first in the beam map and then in
        /// the brace map. Keys in neither map fall back to the base class.
        /// </summary>
        public override bool GetSteelMembDrawSetting(int memberKey, object setObj)
        {
            // A setting object of another type becomes null through the as cast before it is
            // passed on.
            SteelMembDrawSetting stlSetObj = setObj as SteelMembDrawSetting;
            AbsDrawPlanHorizontalMember memb = null;
            if (_drBeamTable.ContainsKey(memberKey))
            {
                memb = _drBeamTable[memberKey];
            }
            else if (_drBraceTable.ContainsKey(memberKey))
            {
                memb = _drBraceTable[memberKey];
            }

            if (memb != null)
            {
                return memb.GetSteelMembDrawSetting(ref stlSetObj);
            }
            else
            {
                return base.GetSteelMembDrawSetting(memberKey, stlSetObj);
            }
        }

        private void PreFloorView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // On closing, the drawing is cleared and the beam, column and wall maps are emptied.
            DrawArea.RemoveAll();

            _drBeamTable.Clear();
            _drLColTable.Clear();
            _drUColTable.Clear();
            _drWallTable.Clear();
        }

        /// <summary>
        /// True for the steel member kinds and SEPDIST listed below, false for every other kind.
        /// </summary>
        private bool IsSteelKind(EntityKindEnum kind)
        {
            bool ret = false;
            switch (kind)
            {
                case EntityKindEnum.STL_COL:
                case EntityKindEnum.STL_CW:
                case EntityKindEnum.STL_BM:
                case EntityKindEnum.STL_BR:
                case EntityKindEnum.STL_LBM:
                case EntityKindEnum.STL_LBR:
                case EntityKindEnum.STL_LCOL:
                case EntityKindEnum.STL_RBM:
                case EntityKindEnum.STL_RBR:
                case EntityKindEnum.STL_RCOL:
                case EntityKindEnum.SEPDIST:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// True for the listed SRC member kinds, including the second lower and upper variants,
        /// false otherwise.
        /// </summary>
        private bool IsSRCKind(EntityKindEnum kind)
        {
            bool ret = false;
            switch (kind)
            {
                case EntityKindEnum.SRC_COL:
                case EntityKindEnum.SRC_CW:
                case EntityKindEnum.SRC_BM:
                case EntityKindEnum.SRC_LBM:
                case EntityKindEnum.SRC_LCOL:
                case EntityKindEnum.SRC_RBM:
                case EntityKindEnum.SRC_RCOL:
                case EntityKindEnum.SRC_LBM2:
                case EntityKindEnum.SRC_LCOL2:
                case EntityKindEnum.SRC_RBM2:
                case EntityKindEnum.SRC_RCOL2:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        public override int? GetViewID()
        {
            return myCurrentFloorID;
        }

        #endregion

        #region Printing Methods

        /// <summary>
        /// Asks the user for a window by first point and opposite corner. lowLeft and upRight are
        /// set only when both picks succeed and are left unchanged otherwise. isPick is always
        /// returned false, and the printer region is set to 4 whatever the picks return.
        /// </summary>
        public override void PickWindow(ref object lowLeft, ref object upRight, ref bool isPick)
        {
            object lowLeftObj = null;
            object upRightObj = null;

            object point = DrawArea.VirtualVdraw.Utility.GetPoint();
            if (point != null)
            {
                object corner = DrawArea.VirtualVdraw.Utility.GetCorner(point);
                if (corner != null)
                {
                    this.SelectWindowPick(point, corner, ref lowLeftObj, ref upRightObj);
                    lowLeft = lowLeftObj;
                    upRight = upRightObj;
                }
            }

            //절단선을 임의로 클릭한 상태에서 설정 하지 않도록 한다.
            isPick = false;
            ParaManager.Instance.CadDefaultStyle.printerRegion = 4;
        }

        public override void OnPrintPreview(IntPtr Handle)
        {
            // The print methods below hand their arguments straight to the drawing tool, which
            // holds the printer state.
            DrawArea.PrintPreview(Handle);
        }

        public override Printer OnPrintSetting()
        {
            return DrawArea.PrintSetting();
        }

        public override void SetPrintProp(string propKey, object propValue)
        {
            DrawArea.SetPrintProp(propKey, propValue);
        }

        public override void OnPrint()
        {
            DrawArea.Print();
        }

        public override void SetPrinter(Printer prt)
        {
            DrawArea.SetPrinter(prt);
        }

        public override Printer GetPrinter()
        {
            return DrawArea.GetPrinter();
        }
        public override Printer GetPrintProp(string propKey)
        {
            return DrawArea.GetPrintProp(propKey);
        }
        public override void DefaultPrinter()
        {
            DrawArea.SetPrinterDefault();
        }    
        #endregion
        

        //치수선 소숫점에 따른 회원 프로퍼티에서의 설정을 맞춰주기 위한 설정
        //도면 표시 소숫점 자릿수 변경시 치수선의 표시 형식을 유지하기 위해 업데이트 함수 추가
        private void axVDPro2_DefaultDimTxt(object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
        {
            // Finds the active dimension style by name and hands the dimension text to the drawing
            // tool only when the style's linear unit differs from the enum default.
            string currentDimStyle = this.DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            VDrawI5.vdDimstyle dimStyle = this.DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(currentDimStyle);

            if (dimStyle.DimLunit != default(VDrawI5.VdConstLunits))
            {
                DrawArea.DefaultDimTxt(sender, e, dimStyle);
            }
        }

        public override void RegenDimension()
        {
            DrawArea.RegenDimension();
        }

        /// <summary>
        /// Refits only when the drawing extends beyond the visible range. The first two values are
        /// compared as lower bounds and the last two as upper bounds. Example: extents 0, 0, 100,
        /// 50 against a view of 10, 0, 90, 60 refit because 0 is less than 10.
        /// </summary>
        public void ZoomExtentsJustify()
        {
            double[] extents = DrawArea.GetBoundExtends();
            double[] viewRange = DrawArea.GetBoundExtendsOfVisibleView();
            if (extents[0] < viewRange[0] ||
                extents[1] < viewRange[1] ||
                extents[2] > viewRange[2] ||
                extents[3] > viewRange[3])
            {
                DrawArea.ZoomExtentsJustify(1.1);
            }
        }

    }
}
