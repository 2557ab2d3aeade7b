/*
 * A Windows Forms base window that subscribes to two singleton event sources, UpdateMDManager and
 * DBMSEventFirer, when it is constructed and unsubscribes from them in Dispose. Database events
 * are routed through a switch to empty virtual hooks that derived views override, and event types
 * the switch does not list are ignored. After construction, Initialize attaches the view manager,
 * key, title, pre-mode flag and display type, then calls the overridable SetClientSize. Most
 * remaining members are virtual defaults that return false or null or do nothing, so a derived
 * view overrides only what it supports.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Abstract View Class
	/// </summary>
	public class AbstractView : System.Windows.Forms.Form, IView
	{
		#region 멤버변수 선언부

		/// <summary>
		/// View Key
		/// </summary>
		protected string					_viewKey;

		/// <summary>
		/// Display Type
		/// </summary>
		protected DISPLAYTYPE				_dispType;

		/// <summary>
		/// View Manager Object
		/// </summary>
		protected IViewManager				_iViewManager;
		
		/// <summary>
		/// Pre-Processor View Display
		/// </summary>
		protected bool						_isPreMode = false;

		/// <summary>
		/// Both flags are read and written only through IsSaved and IsModify; nothing else in this
		/// class changes them.
		/// </summary>
		private bool _isModify = false;
		private bool _isSaved = false;

		#endregion 멤버변수 선언부

		#region 생성자
		public AbstractView() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The two singleton events hold a reference to this form until Dispose removes the
		/// handlers, so an undisposed view stays reachable and keeps receiving events.
		/// </summary>
		private void InitializeComponent(){
			// 
			// AbstractView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(104, 77);
			this.Name = "AbstractView";

			UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
			DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnDBMSEventFireing);
		}

		protected override void Dispose( bool disposing )
		{
			// A freshly created delegate removes the earlier one because delegate removal matches
			// on target and method. If the handler is already gone, removing it again has no
			// effect.
			UpdateMDManager.INSTANCE.OnUpdateMD -= new UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
			DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnDBMSEventFireing);
			
			base.Dispose( disposing );
		}

		#endregion 생성자

		/// <summary>
		/// The only listed status, _REMOVEDUIALL, does nothing here, and neither does any other
		/// status; derived views override this to react.
		/// </summary>
		protected virtual void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args){
			D_UIUPDATE info = args._updateStatus;
			switch(info){
				case D_UIUPDATE._REMOVEDUIALL:;
					break;
			}
		}

		/// <summary>
		/// Passes this view as the sender, so handlers can tell which view raised the update.
		/// </summary>
		protected void NotifyUpdateMD(UpdateMDManager.UpdateMDEventArgs args){
			UpdateMDManager.INSTANCE.NotifyUpdateMD(this, args);
		}

		/// <summary>
		/// Maps each event type to one hook. For example, EVENT_BUFFER_AFTER calls
		/// OnDataBaseModified. Any type not listed falls through without effect.
		/// </summary>
		protected virtual void OnDBMSEventFireing(object obj, DBMS.AppDB.Message.DBMSEventArgs eventArgs){
			DBMS.AppDB.Message.EnumEvent type = eventArgs.eventType;

			switch(type){
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_CREATED:
					OnDataBaseCreated();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_REMOVED:
					OnDataBaseRemoved();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_BEGIN_TRANSACTION:
					OnBeginTransaction();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_COMMIT_TRANSACTION:
					OnCommitTransaction();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_BUFFER_AFTER:
					OnDataBaseModified();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_ROLLBACK_TRANSACTION:
					OnRollbackTransaction();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_UPDATEVIEW_BYUSER:
					OnUpdateViewByUser();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_UPDATEVIEW_ACTIVE:
					OnUpdateViewActive();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_UNDO:
					OnDataUndo();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_REDO:
					OnDataRedo();
					break;
			}
		}

		/// <summary>
		/// Empty by default; derived views override only the hooks they need.
		/// </summary>
		protected virtual void OnDataBaseCreated(){}
		protected virtual void OnDataBaseRemoved(){}
		protected virtual void OnBeginTransaction(){}
		protected virtual void OnCommitTransaction(){}
		protected virtual void OnDataBaseModified(){}
		protected virtual void OnRollbackTransaction(){}
		protected virtual void OnUpdateViewByUser(){}
		protected virtual void OnUpdateViewActive(){}
		protected virtual void OnDataUndo(){}
		protected virtual void OnDataRedo(){}

		#region 접근자
		public bool IsSaved
		{
			get
			{
				return _isSaved;
			}
			set
			{
				_isSaved = value;
			}
		}

		public bool IsModify
		{
			get
			{
				return _isModify;
			}
			set
			{
				_isModify = value;
			}
		}

		/// <summary>
		/// MiviTro ActiveX Control Object
		/// </summary>
		public virtual AxVDrawLib5.AxVDraw	MiviTroObj
		{
			// Returns null unless a derived view overrides it, so callers must handle null.
			get{return null;}
		}

		/// <summary>
		/// View Manager Object
		/// </summary>
		public IViewManager	Manager
		{
			get{ return _iViewManager;}
		}

		/// <summary>
		/// View 이름을 리턴한다
		/// </summary>
		public string ViewName
		{
			// Wraps the form's Text, which is the same value Initialize sets from viewName.
			get{ return this.Text;}
			set{ this.Text = value;}
		}

		/// <summary>
		/// Pre 모드인지를 리턴한다
		/// </summary>
		public bool IsPreMode
		{ 
			get{ return _isPreMode;}
		}

		/// <summary>
		/// Display Type을 리턴한다
		/// </summary>
		public DISPLAYTYPE ViewType
		{
			get{ return _dispType;}
		}
		#endregion 접근자

		#region 공용 메서드
		public void Enable(bool enabled)
		{
		}
		/// <summary>
		/// All fields are assigned before SetClientSize runs, so an override can already read
		/// ViewType, IsPreMode and ViewKey.
		/// </summary>
		public void Initialize(IViewManager mgr, string viewKey, string viewName, bool mode, DISPLAYTYPE type)
		{
			_iViewManager		= mgr;
			this.Text			= viewName;
			_viewKey			= viewKey;
			_isPreMode			= mode;
			_dispType			= type;
			SetClientSize();
		}

		protected virtual void SetClientSize(){
		}

		public void DisplayData()
		{}

		public void SetActiveView()
		{
			// Uses Form.Activate to bring this window to the front and give it focus.
			this.Activate();
		}

		public AbstractView GetThis()
		{
			// Lets a caller that holds this view through another type reach it typed as
			// AbstractView.
			return this;
		}
		#endregion 공용 메서드


		/// <summary>
		/// View Key
		/// </summary>
		public string ViewKey
		{
			get{ return _viewKey;}
		}

		/// <summary>
		/// Status Bar Display 여부
		/// </summary>
		public virtual bool HasStatusBar()
		{
			// Defaults to no status bar; views that have one override this together with
			// SetStatusBar and GetStatusBarInfo.
			return false;
		}

		public virtual void SetStatusBar(string statusBarName, bool isToggleOn){}

		/// <summary>
		/// Status bar 에 대한 정보를 알려준다
		/// </summary>
		/// <param name="snap">Snap Flag</param>
		/// <param name="grid">Grid Flag</param>
		/// <param name="ortho">Ortho Flag</param>
		/// <param name="osnap">Object Snap Flag</param>
		public virtual void GetStatusBarInfo(ref bool snap, ref bool grid, ref bool ortho, ref bool osnap)
		{
			// Leaves the ref arguments unchanged, so a caller keeps whatever initial values it
			// passed in.
			return;
		}

		public virtual void SaveAsVDrawPro(){}
		public virtual void SaveVDrawPro(){}
		public virtual void SaveVDrawPro(string savedFileName, VDrawI5.VdConstFileVer CADVer){}

		/// <summary>
		/// Returns null when no override exists, so callers must check for null before use.
		/// </summary>
		public virtual IntList GetSelectedObjects(){return null;}
		public virtual void SetBindingControl(System.Windows.Forms.Control ctrl){}
		public virtual void ClearSelectedObject(bool isRedraw){}
		public virtual void SetAttachedData(object attachedData){}
		public virtual void OnPrintPreview(System.IntPtr Handle){}
		public virtual void KeyDownEx(object sender, System.Windows.Forms.KeyEventArgs e){}
		/// <summary>
		/// Both properties report false by default, matching Undo and Redo, which also return false
		/// without doing anything.
		/// </summary>
		public virtual bool CanUndo { get{ return false; } }
		public virtual bool CanRedo { get{ return false; } }
		public virtual bool Undo(){ return false; }
		public virtual bool Redo(){ return false; }
		public virtual bool GetAxisDB(ref object hzEntityTable, ref object faceEntityTable, ref object vtEntityTable){ return false; }
		public virtual int? SelectMemberKey(){ return null; }
		public virtual bool GetSteelMembDrawSetting(int memberKey, object set){ set = null; return false; }
		public virtual	void	SetActiveColor(){}
		public virtual	void	SetComboColor(){}
		public virtual	void	SetComboLineType(){}
		public virtual	void	SetComboLineWeight(){}
		public virtual	void	SetActiveLineType(){}
		public virtual	void	SetActiveLineWeight(){}
		public virtual	void	webBrowserDispose(){}
	}
}
