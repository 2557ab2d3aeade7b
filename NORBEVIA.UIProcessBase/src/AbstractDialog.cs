using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Base of the application dialogs. Initialize registers the dialog with its dialog manager
	/// under its name; closing it takes it out again. Like AbstractView it listens to the UI
	/// update hub and to the database events until it is disposed.
	/// </summary>
	public class AbstractDialog : System.Windows.Forms.Form, IDialog
	{
		protected IDialogManager _iDialogManager;
		protected string _dialogName;
		protected bool _isPreMode = false;

		public AbstractDialog() : base()
		{
			UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
			DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnUpdateDB);
		}

		protected override void Dispose(bool disposing)
		{
			UpdateMDManager.INSTANCE.OnUpdateMD -= new UpdateMDManager.UpdateMDEventHandler(this.OnUpdateMD);
			DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing -= new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(this.OnUpdateDB);
			base.Dispose(disposing);
		}

		#region IDialog
		public IDialogManager Manager
		{
			get { return _iDialogManager; }
		}

		public string DialogName
		{
			get { return _dialogName; }
		}

		public bool IsPreMode
		{
			get { return _isPreMode; }
		}

		public void Enable(bool enabled)
		{
			this.Enabled = enabled;
		}

		/// <summary>
		/// Stores the manager, name and mode, then registers the dialog with the manager.
		/// </summary>
		public void Initialize(IDialogManager manager, string name, bool mode)
		{
			_iDialogManager = manager;
			_dialogName = name;
			_isPreMode = mode;
			if (_iDialogManager != null)
				_iDialogManager.SetDialog(this);
		}
		#endregion

		/// <summary>
		/// True while the dialog is registered with its manager, that is from Initialize until
		/// the dialog is closed.
		/// </summary>
		public bool IsExistManager
		{
			get
			{
				AbstractDialog registered = null;
				return _iDialogManager != null
					&& _iDialogManager.GetExistingDlg(this.Name, ref registered)
					&& registered == this;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (IsExistManager)
				_iDialogManager.Remove(this.Name);
			base.OnFormClosed(e);
		}

		/// <summary>Points a reused member dialog at another member of a view.</summary>
		public virtual void SetEntityKey(int memberUniqueId, string viewKey) {}

		public virtual bool ReadDataFromDB() { return false; }

		protected virtual void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args) {}

		protected virtual void OnUpdateDB(object obj, DBMS.AppDB.Message.DBMSEventArgs eventArgs) {}
	}
}
