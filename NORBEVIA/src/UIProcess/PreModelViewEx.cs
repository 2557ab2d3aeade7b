/*
 * Hosts a 3D render window inside a black panel that fills the form, drawing the model through the
 * shared RenderView.Instance and Draw3D.INST objects and reacting to update notifications, zoom
 * and camera commands, mouse picks and key presses. On Load the render window is created on the
 * panel's handle and the model is drawn, and only then is _alreadyLoaded set, so earlier resizes
 * never move a window that does not exist yet. Selection lives in Draw3D.INST.SelectedMembList and
 * its maps between render element IDs and database keys. Clicks toggle highlights and push the
 * selected database keys to a bound control. SendSelectedData takes commands or key lists back
 * from that control. A double click opens or reuses a rebar dialog chosen by member kind.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base.RenderLib;

using NORBEVIA.Display;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using MiviTro.Serialize;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdCollections;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// A 3D model view
	/// </summary>
	public class PreModelViewEx : AbstractDrawingView, IBindingCtrl
	{
		/// <summary>
		/// Owns the timer created in InitializeComponent and is disposed with the form when Dispose
		/// runs with disposing true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Set at the end of Load, after CreateWindow and Display3D have run; until then
		/// SizeChanged does nothing, which matters because setting ClientSize in
		/// InitializeComponent can raise SizeChanged before any render window exists.
		/// </summary>
		private bool _alreadyLoaded;
		/// <summary>
		/// Marks a pending rebar arrangement change; it is consumed and cleared only by a
		/// D_UIUPDATE_CREATE_NEW_DOC notification that arrives while this view is the selected one.
		/// </summary>
		private bool _changed;


		/// <summary>
		/// To clean up all used resources currently in use
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on the explicit dispose path; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Initialize Component

		/// <summary>
		/// Necessary for Designer support - Do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1232, 997);
			this.panel1.TabIndex = 0;
			this.panel1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.panel1_PreviewKeyDown);
			// 
			// PreModelViewEx
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1232, 997);
			this.Controls.Add(this.panel1);
			this.Name = "PreModelViewEx";
			this.Text = "PreModelViewEx";
			this.ViewName = "PreModelViewEx";
			this.Load += new System.EventHandler(this.PreModelViewEx_Load);
			this.SizeChanged += new System.EventHandler(this.PreModelViewEx_SizeChanged);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PreModelViewEx_FormClosed);
			this.panel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A constructor for this auto-generated class
		/// </summary>
		public PreModelViewEx()
		{
			//
			// This line is required to support the Windows Forms Designer.
			//
			InitializeComponent();
		}

		#region event functions

		/// <summary>
		/// The panel is docked to fill the form, so its location and size follow the client area
		/// and the render window is refitted to them on every resize once loaded.
		/// </summary>
		private void PreModelViewEx_SizeChanged(object sender, System.EventArgs e)
		{
			if (_alreadyLoaded)
			{				
				RenderView.Instance.MoveWindow(this.panel1.Location.X, this.panel1.Location.Y, this.panel1.Width, this.panel1.Height);	
			}
		}

		/// <summary>
		/// The order matters: the render window must exist before Display3D draws into it, and the
		/// loaded flag and wheel handlers come last so resize and wheel input reach an existing
		/// window.
		/// </summary>
		private void PreModelViewEx_Load(object sender, System.EventArgs e)
		{
            try
            {
                // The panel's native handle is passed so rendering happens inside the panel rather
                // than in a separate window.
                RenderView.Instance.CreateWindow(panel1.Handle, panel1.Location.X, panel1.Location.Y, panel1.Width, panel1.Height);
            }
            catch 
            {
                // Any exception from CreateWindow is reported as missing 3D support, and the
                // application is then asked to exit.
                MessageBox.Show("Error: The program cannot continue because the latest version of DirectX is not installed on your system or your graphic card / driver does not support 3D acceleration. Please install the latest DirectX or update your graphic card / driver.\r\n\r\nPlease go to http://www.microsoft.com  to download the latest version of DirectX.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                System.Windows.Forms.Application.Exit();				
            } 	

			// Draws the model if its database exists; otherwise only the background colour is set.
			Display3D();

			_alreadyLoaded = true;

			// Both the panel and the form forward the wheel delta to the renderer, so wheel zoom
			// works whichever of the two receives the event.
			panel1.MouseWheel += new MouseEventHandler(this.panel1_MouseWheel);
			this.MouseWheel += new MouseEventHandler(this.PreModelViewEx_MouseWheel);
        }

		private void PreModelViewEx_MouseWheel(object sender, MouseEventArgs e)
		{
			RenderView.Instance.MouseWheel(e.Delta);
		}

		private void panel1_MouseWheel(object sender, MouseEventArgs e)
		{
			RenderView.Instance.MouseWheel(e.Delta);
        }

		/// <summary>
		/// Releases the render window created in Load when the form closes.
		/// </summary>
		private void PreModelViewEx_FormClosed(object sender, FormClosedEventArgs e)
		{
			RenderView.Instance.DestroyWindow();
		}
			
		/// <summary>
		/// update view
		/// </summary>
		/// <param name="sender">The object sent the trigger</param>
		/// <param name="args">Update arguments</param>
		protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			// The base class handles the notification first; this switch only adds view-specific
			// reactions.
			base.OnUpdateMD(sender, args);

			switch(args._updateStatus)
			{
				case D_UIUPDATE.D_UIUPDATE_REBAR_ARRANGEMENT:
					// The redraw is deferred: a rebar change only sets the flag, and the
					// regeneration happens on a later new-document notification.
					_changed = true;
					break;
                case D_UIUPDATE._REMOVEDUIALL:
                    // Clears the rendered elements, refits the render window by calling the resize
                    // handler directly (it does not read its arguments), then closes this view.
                    Draw3D.INST.RemoveAllByRender();
                    PreModelViewEx_SizeChanged(null, null);
                    this.Close();
                    break;
				case D_UIUPDATE.D_UIUPDATE_CREATE_NEW_DOC:
					
					// Regenerates only when this view is selected and a change is pending. For
					// example, a rebar change followed by a new-document notification while
					// another view is selected leaves _changed true for a later notification.
					if (_iViewManager.SelectedView.Equals(this) && _changed)
					{
						OnRegen();
						_changed = false;
					}
					break;
				// The remaining listed statuses have no effect on this view.
				case D_UIUPDATE.D_UIUPDATE_END_COMMAND:
					break;
				case D_UIUPDATE.D_UIUPDATE_PRESELECT_COMMAND:
					break;
				case D_UIUPDATE.D_UIUPDATE_START_COMMAND:
					break;
				case D_UIUPDATE.D_UIUPDATE_DUMP_RESULT:
					break;
				case D_UIUPDATE.D_UIUPDATE_PRESELECT_OPTION:
					break;
				case D_UIUPDATE.D_UIUPDATE_SELECT_OPTION:
					break;
				case D_UIUPDATE.D_UIUPDATE_SET_VIEWDLG:
					break;
				case D_UIUPDATE.D_UIUPDATE_SELECT_PROP_EXIST_ENTITY:
					break;
                case D_UIUPDATE.D_UIUPDATE_CLOSE_LEADLINE:
                    break;
			}
		}
        #endregion
        /// <summary>
        /// Paints both background colours black, then, only when the "MGD_DB" database exists,
        /// clears the renderer, redraws every member through Draw3D, refits the window to the
        /// panel, updates the volume and zooms to fit. With no database the existing content is
        /// left as it is.
        /// </summary>
        public void Display3D()
        {
            bool bExist1 = DBManager.Instance.DBExist("MGD_DB");
            RenderView.Instance.SetBGColor(new Render.COLOR(0, 0, 0), new Render.COLOR(0, 0, 0));
            if (bExist1)
            {
                // The renderer is emptied before redrawing, so repeated calls do not stack
                // duplicate geometry.
                RenderView.Instance.RemoveAll();
                Draw3D.INST.DrawByRenderLib(RenderView.Instance, UIManager.INSTANCE);
                RenderView.Instance.MoveWindow(this.panel1.Location.X, this.panel1.Location.Y, this.panel1.Width, this.panel1.Height);
                // The volume is updated after the redraw so that ZoomFitting works on the newly
                // drawn content.
                RenderView.Instance.UpdateVolume();
                RenderView.Instance.ZoomFitting();
            }

        }

        /// <summary>
        /// An empty placeholder; nothing in this class calls it.
        /// </summary>
        public void Display3D_AxisSymbol()
        {
        }

        protected override void OnDataBaseModified()
        {

        }

        protected override void OnUpdateViewByUser()
        {
           
        }

        /// <summary>
        /// Activation triggers a full redraw only when the activated view is this instance.
        /// </summary>
        protected override void OnUpdateViewActive()
        {
            if (_iViewManager.SelectedView.Equals(this))
            {
                Display3D();
            }
        }

        protected override void OnBeginTransaction()
        {

        }

        protected override void OnCommitTransaction()
        {

        }
		
		/// <summary>
		/// Undo and redo redraw the whole model from the database instead of patching individual
		/// elements.
		/// </summary>
		protected override void OnDataUndo()
		{
			Display3D();
		}
		
		protected override void OnDataRedo()
		{
			Display3D();
		}

		#region AbstractDrawingView overhead
		/// <summary>
		/// Reports to the base view framework that this view has a status bar.
		/// </summary>
		public override bool HasStatusBar()
		{
			return true;
		}
			
		public override void SaveAsVDrawPro()
		{

		}
		public override void SaveVDrawPro()
		{
		}
		#endregion

		#region ImpMdView event from status bar or Command Manager
		private void OnCadDrawingViewCommand(object sender, CadCmdEventArgs e)
		{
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


		#endregion		
		

		#region Implements 3D CadDrawingView Content


		/// <summary>
		/// Maps the view's zoom options onto renderer calls; ZOOMALL and ZOOMEXTEND both fit the
		/// model, and any other option switches the camera to plain zoom mode.
		/// </summary>
		public override void OnZoom(VIEWSELECTOPTION zoom)
		{
			switch( zoom )
			{
				case VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMIN:
					RenderView.Instance.ZoomIn();
					break;
				case VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMOUT:
					RenderView.Instance.ZoomOut();
					break;
				case VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMWINDOW:
					RenderView.Instance.SetCameraModeZoomWindow();
					break;
                case VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMALL:
					RenderView.Instance.ZoomFitting();
                    break;
				case VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMEXTEND:
					RenderView.Instance.ZoomFitting();
					break;
                default:
                    RenderView.Instance.SetCameraModeZoom();
                    break;
			}
		}

		public override void OnRedraw() 
		{
			Display3D();
		}

		/// <summary>
		/// Unlike OnRedraw, this first clears Draw3D's render-side elements, so the model is
		/// rebuilt from scratch rather than only redrawn.
		/// </summary>
		public override void OnRegen() 
		{
			Draw3D.INST.RemoveAllByRender();
			Display3D();
		}

		public override void OnPan(bool isRun)
		{
            // A false argument does nothing, leaving the camera mode unchanged.
            if (isRun)
            {
                RenderView.Instance.SetCameraModeMove();                

                // The pre-select toggle is cleared unless a zoom-window operation is active, so
                // that state is left as it is in that case.
                if (_iViewManager.ViewSelectOption != VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMWINDOW)
                {
                    _iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
                }                
            }
		}

		/// <summary>
		/// Highlights every member and then sends the new selection to the bound control;
		/// OnUnselectAll does the same with the highlight off.
		/// </summary>
		public override void OnSelectAll()
		{
			Draw3D.INST.HighlightAll(true);
            UpdateBindingCtrl();
		}

		public override void OnUnselectAll()
		{
			Draw3D.INST.HighlightAll(false);
            UpdateBindingCtrl();
        }

		public override void OnSelectLast()
		{
		}

		public override void OnRender()
		{
            // Render, shade and wire each switch the renderer's draw mode; OnHide has no effect.
            RenderView.Instance.DrawModeRender();
		}



		public override void OnShade()
		{
            RenderView.Instance.DrawModeShade();
        }

		public override void OnHide()
		{
		}

		public override void OnWire()
		{
			RenderView.Instance.DrawModeWire();
		}

		/// <summary>
		/// Puts the camera in rotate mode, with the same pre-select rule as OnPan.
		/// </summary>
		public override void On3DDynamicView()
		{
			RenderView.Instance.SetCameraModeRotate();
			if (_iViewManager.ViewSelectOption != VIEWSELECTOPTION.VIEWSELECTOPTION_ZOOMWINDOW) 
			{
				_iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
			}
		}
			
		/// <summary>
		/// Each of the view methods here sets one fixed camera orientation through CameraView.
		/// </summary>
		public override void ViewTop()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eTopView);
		}

		public override void ViewBottom()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eBottomView);
		}

		public override void ViewLeft()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eLeftView);
		}

		public override void ViewRight()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eRightView);
		}

		public override void ViewFront()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eFrontView);
		}

		public override void ViewBack()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eBackView);
		}

		public override void ViewIsoSW()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eISOSWView);
		}

		public override void ViewIsoSE()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eISOSEView);
		}

		public override void ViewIsoNE()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eISONEView);
		}

		public override void ViewIsoNW()
		{
			RenderView.Instance.CameraView(Render.eCameraViewType.eISONWView);
		}
		#endregion

		public override void SetMouseIcon(short mouseID)
		{
		}
			
		public override void CancelVDrawCommand()
		{
		}
		
		public override void SetStatusBar(string statusBarName, bool isToggleOn)
		{
		}

		public override void GetStatusBarInfo(ref bool snap, ref bool grid, ref bool ortho, ref bool osnap)
		{
		}

		private void axVDPro2_KeyDownEvent(object sender, AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
		{

		}

		#region Window Selection
		public override void PickWindow(ref object lowLeft, ref object upRight, ref bool isPick)
		{
		}
		#endregion

		#region print functions
		public override void OnPrintPreview(IntPtr Handle)
		{
		}

		/// <summary>
		/// Printing is not implemented in this view; the printer getters return null, and callers
		/// must handle that.
		/// </summary>
		public override Printer OnPrintSetting()
		{
			return null;
		}

		public override void OnPrint()
		{
		}

		public override void SetPrinter(Printer prt)
		{
		}

		public override void SetPrintProp(string propKey, object propValue)
		{
		}

		public override Printer GetPrinter()
		{			
			return null;
		}

		public override Printer GetPrintProp(string propKey)
		{
			return null;
		}

		public override void DefaultPrinter()
		{
		}
		#endregion

		private void axVDPro1_DblClick(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// The designer enables this timer with a 1000 ms interval, so once a second it writes the
        /// Focused flags of panel1 and the form, in that order, to the console.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Console.WriteLine(string.Format("form:{0}, panel:{1}", panel1.Focused ? "true" : "false", this.Focused ? "true" : "false"));
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            //if ICD is aggressive, focus from mousedown or mouse up event may occur falsification result.
            if (panel1.Focused == false)
                panel1.Focus();

            // Only the left button selects; the element under the cursor is looked up, and a
            // returned ID of 0 means nothing was hit.
            if (e.Button == MouseButtons.Left)
            {
                uint PickedEleID = 0;
                Render.POINT2D pt2D = new Render.POINT2D(e.X, e.Y);
                RenderView.Instance.GetElemInfo(pt2D, ref PickedEleID);
                if (PickedEleID != 0)
                {
					// Picked IDs that have no database key, such as elements that are not model
					// members, are ignored.
					if (false == Draw3D.INST.DicModel2DBKey.ContainsKey(PickedEleID)) return;
                	// Maps the picked ID to its database key and back, so element IDs that share a
                	// key become the single ID stored for that key. For example, if IDs 17 and 18
                	// both map to key 5001 and 5001 maps back to 17, clicking either one toggles
                	// 17.
                	int dbKey = Draw3D.INST.DicModel2DBKey[PickedEleID];
	                PickedEleID = Draw3D.INST.DicDB2ModelKey[dbKey];
					
                    // Acts as a toggle: an unselected member is highlighted, and a selected one is
                    // unhighlighted.
                    if (Draw3D.INST.SelectedMembList.Contains(PickedEleID) == false)
                    {
                        Draw3D.INST.HighlightToElem(true, PickedEleID);
                    }
				    else
				    {
				    	Draw3D.INST.HighlightToElem(false, PickedEleID);
				    }
                    // Sends the updated selection as database keys to the bound control.
                    UpdateBindingCtrl();
                }
            }
        }

        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
           
        }

		/// <summary>
		/// Checks the Const predicates in a fixed order (column, then girder, wall, slab, brace),
		/// so the first match wins; a key that matches none gives ENUM_ERROR.
		/// </summary>
		private SELECTOBJECT GetElementType( int dbKey )
		{
			if( Const.IsColumn(dbKey) ) {
				return SELECTOBJECT.ENUM_SELECT_COLUMN;
			}
			else if( Const.IsSpaBem(dbKey) ) {
				return SELECTOBJECT.ENUM_SELECT_GIRDER;
			}
			else if( Const.IsWall(dbKey) ) {
				return SELECTOBJECT.ENUM_SELECT_WALL;
			}
			else if( Const.IsSlab(dbKey) ) {
				return SELECTOBJECT.ENUM_SELECT_SLAB;
			}
			else if( Const.IsBrace(dbKey) ) {
				return SELECTOBJECT.ENUM_SELECT_BRACE;
			}
			return SELECTOBJECT.ENUM_ERROR;
		}

		/// <summary>
		/// Writes the member's name into the "preGroupName" command control. Slab and error kinds
		/// leave it unchanged, and only the girder branch checks the lookup result before using the
		/// object.
		/// </summary>
		private void FillToolStripTextBoxSelGroup( int dbKey ) 
		{
			SELECTOBJECT el = GetElementType(dbKey);
			switch( el )
			{
				case SELECTOBJECT.ENUM_SELECT_GIRDER:
				{
					BemSpan bem = null;
					if( DBManager.Instance.GetBemSpan(dbKey, ref bem) ) {
                        UIManager.INSTANCE.MenuMgr.GetCommand("preGroupName").ControlValue = bem.Name;
					}
					break;
				}
				case SELECTOBJECT.ENUM_SELECT_WALL:
				{
					Wall wall = null;
					DBManager.Instance.GetWall(dbKey, ref wall);
                    UIManager.INSTANCE.MenuMgr.GetCommand("preGroupName").ControlValue = wall.Name;
					break;
				}
				case SELECTOBJECT.ENUM_SELECT_COLUMN:
				{
					Column column = null;
					DBManager.Instance.GetColumn(dbKey, ref column);
                    UIManager.INSTANCE.MenuMgr.GetCommand("preGroupName").ControlValue = column.Name;
					break;
				}
				case SELECTOBJECT.ENUM_SELECT_BRACE:
				{
					Brace brace = null;
					DBManager.Instance.GetBrace(dbKey, ref brace);
                    UIManager.INSTANCE.MenuMgr.GetCommand("preGroupName").ControlValue = brace.Name;
					break;
				}		
			}
		}

        #region IBindControl 인터페이스 {멤버}
        /// <summary>
        /// Set through SetBindingControl; it receives the selection only while it implements
        /// IBindingCtrl and is visible.
        /// </summary>
        private Control _bindingCtrl;
        public override void SetBindingControl(Control ctrl)
        {
            _bindingCtrl = ctrl;
        }

        /// <summary>
        /// Converts each selected render ID to its database key through DicModel2DBKey and sends
        /// the list; an empty selection sends an empty list.
        /// </summary>
        private void UpdateBindingCtrl()
        {
            if (null != _bindingCtrl && _bindingCtrl is NORBEVIA.UIProcess.Base.IBindingCtrl)
            {
                if (false == _bindingCtrl.Visible) return;

                IntList list = new IntList();

                foreach (uint vid in Draw3D.INST.SelectedMembList)
                {
                    int key = Draw3D.INST.DicModel2DBKey[vid];
                    list.Add(key);
                }
                {
                    IBindingCtrl bind = _bindingCtrl as IBindingCtrl;
                    bind.SendSelectedData(list);
                }
            }
		}

        /// <summary>
        /// Resets the opacity to 1.0 for every wall, beam span and column key; braces are not
        /// included in this loop.
        /// </summary>
        public void UnSelectAll()
        {
            float fOpacity = 1.0f;

            T_Key_List wallList = new T_Key_List();
            DBManager.Instance.GetWallAllKeys(ref wallList);
            foreach (int key in wallList)
            {
                uint nUnitKey = Draw3D.INST.GetUnitKey(key);
                RenderView.Instance.SetOpacity(nUnitKey, fOpacity);
            }

            T_Key_List bemList = new T_Key_List();
            DBManager.Instance.GetBemSpanAllKeys(ref bemList);
            foreach (int key in bemList)
            {
                uint nUnitKey = Draw3D.INST.GetUnitKey(key);
                RenderView.Instance.SetOpacity(nUnitKey, fOpacity);
            }

            T_Key_List columnList = new T_Key_List();
            DBManager.Instance.GetColumnAllKeys(ref columnList);
            foreach (int key in columnList)
            {
                uint nUnitKey = Draw3D.INST.GetUnitKey(key);
                RenderView.Instance.SetOpacity(nUnitKey, fOpacity);
            }
        }

        /// <summary>
        /// String data is treated as a command: "UnselectAll" clears the highlights, "Update"
        /// redraws, and any other string is ignored. An IntList instead marks which members to keep
        /// fully visible.
        /// </summary>
        public void SendSelectedData(object data)
        {
            if (data is string)
            {
                string strKey = data as string;
                if (strKey.Equals("UnselectAll"))
                {
                    OnUnselectAll();
                }
                else if (strKey.Equals("Update"))
                {
                    Display3D();
                }

                return;
            }
            else if (data.GetType() == typeof(IntList)) //from tree
            {
                IntList entites = data as IntList;

                // Every wall, beam span, column and brace is first dimmed to this opacity, and
                // then the listed keys are restored. For example, the list {A, B} leaves A and B
                // at 1.0 and all other members at 0.25.
                float fShadeOpacity = 0.25f;

                uint nUnitKey = 0;

                T_Key_List wallList = new T_Key_List();
                DBManager.Instance.GetWallAllKeys(ref wallList);
                foreach (int key in wallList)
                {
                    nUnitKey = Draw3D.INST.GetUnitKey(key);
                    RenderView.Instance.SetOpacity(nUnitKey, fShadeOpacity);
                }

                T_Key_List bemList = new T_Key_List();
                DBManager.Instance.GetBemSpanAllKeys(ref bemList);
                foreach (int key in bemList)
                {
                    nUnitKey = Draw3D.INST.GetUnitKey(key);
                    RenderView.Instance.SetOpacity(nUnitKey, fShadeOpacity);
                }

                T_Key_List columnList = new T_Key_List();
                DBManager.Instance.GetColumnAllKeys(ref columnList);
                foreach (int key in columnList)
                {
                    nUnitKey = Draw3D.INST.GetUnitKey(key);
                    RenderView.Instance.SetOpacity(nUnitKey, fShadeOpacity);
                }

                T_Key_List braceList = new T_Key_List();
                DBManager.Instance.GetBraceAllKeys(ref braceList);
                foreach (int key in braceList)
                {
                    nUnitKey = Draw3D.INST.GetUnitKey(key);
                    RenderView.Instance.SetOpacity(nUnitKey, fShadeOpacity);
                }

                for (int i = 0; i < entites.Count; i++)
                {
                    nUnitKey = Draw3D.INST.GetUnitKey(entites[i]);
                    RenderView.Instance.SetOpacity(nUnitKey, 1.0f);
                }

                T_Key_List LinkbeamList = null;
                {
                    // Looks up the name of the first listed member by its kind; an empty list
                    // skips this step.
                    if( 0 < entites.Count)
                    {
                        int linkKey = entites[0];
                        int entityKind = Const.GetMemberKindFromUniqueID(linkKey);
                        string name = string.Empty;
                        switch(entityKind )
                        {
                            case Const.MT_COLUMN:
                                Column col = null;
                                DBManager.Instance.GetColumn(linkKey, ref col);
                                name = col.Name;
                                break;
                            case Const.MT_WALL:
                                Wall wall = null;
                                DBManager.Instance.GetWall(linkKey, ref wall);
                                name = wall.Name;
                                break;
                            case Const.MT_BEM_SPAN:
                                BemSpan bem = null;
                                DBManager.Instance.GetBemSpan(linkKey, ref bem);
                                name = bem.Name;
                                bool isGirder = EntityKindFinder.IsGirder(bem.Kind);
                                break;
                            default:
                                break;
                        }
                    }
                    if (null != LinkbeamList)
                    {
                        foreach( int key in LinkbeamList )
                        {
                            nUnitKey = Draw3D.INST.GetUnitKey(key);
                            RenderView.Instance.SetOpacity( nUnitKey, 1.0f );
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Every key is forwarded to RenderPreview.Instance, a separate object from
        /// RenderView.Instance. Escape clears the highlights only if something is selected, and
        /// Ctrl+A highlights all members. Unlike OnSelectAll and OnUnselectAll, these keys do not
        /// push the selection to the bound control.
        /// </summary>
        private void panel1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            RenderPreview.Instance.KeyDown(e.KeyValue);
            if (e.KeyCode == Keys.Escape && Draw3D.INST.SelectedMembList.Count > 0)
            {
                Draw3D.INST.HighlightAll(false);
            }
            if (e.Control && e.KeyCode == Keys.A)
            {
                Draw3D.INST.HighlightAll(true);
            }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            //if ICD is aggressive, focus from mousedown or mouse up event may occur falsification result.
            if (panel1.Focused == false)
                panel1.Focus();
            // Double clicks are handled here through Clicks == 2, because the MouseDoubleClick
            // handler is empty.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                uint PickedEleID = 0;
                Render.POINT2D pt2D = new Render.POINT2D(e.X, e.Y);
                RenderView.Instance.GetElemInfo(pt2D, ref PickedEleID);
                if (PickedEleID != 0)
                {
                    // GetMembKey returns 0 when the element is not a member, and then no dialog is
                    // opened.
                    int dbKey = Draw3D.INST.GetMembKey(PickedEleID);
                    if (dbKey != 0)
                    {
                        // The selection is narrowed to the double-clicked member before its rebar
                        // dialog opens.
                        Draw3D.INST.HighlightAll(false);
                        Draw3D.INST.HighlightToElem(true, PickedEleID);
                        ShowModifyRebarDlg(dbKey);
                    }
                }
            }
        }
		
		/// <summary>
		/// Chooses a rebar dialog from the member kind in the unique ID. For column, beam span
		/// (plain, abutment, pier), wall, slab and slab zone, an existing dialog found by name is
		/// pointed at the new member and view key; otherwise a new one is built. Column crack and
		/// footing always build a new dialog, and the footing dialog is given no key.
		/// </summary>
		public void ShowModifyRebarDlg(int memberUniqueId)
		{
			int entityKind = Const.GetMemberKindFromUniqueID(memberUniqueId);
			
			AbstractDialog dlg = null;
			bool wasCreated = false;
			
			switch(entityKind)
			{
				case Const.MT_COLUMN:
                    // A true result means an existing dialog was found in DialogMgr, and dlg now
                    // refers to it.
                    wasCreated = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarColumnExDlg", ref dlg);
                    if (wasCreated)
                    {
                        dlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
				        dlg = new ModRebarColumnExDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
					break;					
				case Const.MT_COLUMN_CRACK:
					dlg = new ModRebarColumnDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
					break;				
				case Const.MT_BEM_SPAN:		
				case Const.MT_BEM_SPAN_ABUT:		
				case Const.MT_BEM_SPAN_PIER:
					wasCreated = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarBeamDlg", ref dlg);
                    if (wasCreated)
                    {
                        dlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
					    dlg = new ModRebarBeamDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
					break;
				case Const.MT_WALL: 						
                    wasCreated = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarWallDlg", ref dlg);
                    if (wasCreated)
                    {
                        dlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                        dlg = new ModRebarWallDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
					break;		
                case Const.MT_FOOTING:
                    dlg = new ModRebarFootingDlg();
					break;
				case Const.MT_SLAB: 						
                    wasCreated = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarSlabDlg", ref dlg);
                    if (wasCreated)
                    {
                        dlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                        dlg = new ModRebarSlabDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
					break;
                case Const.MT_SLAB_ZONE:
                    wasCreated = _iViewManager.Manager.DialogMgr.GetExistingDlg("ModRebarSlabZoneDlg", ref dlg);
                    if (wasCreated)
                    {
                        dlg.SetEntityKey(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    }
                    else
                        dlg = new ModRebarSlabZoneDlg(memberUniqueId, _iViewManager.SelectedView.ViewKey);
                    break;
			}
			
			// Only newly built dialogs get an owner, are initialized and are shown; a reused
			// dialog is only retargeted. An unhandled kind leaves dlg null, so nothing is shown.
			if (false == wasCreated && null != dlg)
			{
				dlg.Owner = _iViewManager.Manager.MainForm;
				dlg.Initialize(_iViewManager.Manager.DialogMgr, dlg.Name, true);
				dlg.Show();
			}
		}		
    }
}
