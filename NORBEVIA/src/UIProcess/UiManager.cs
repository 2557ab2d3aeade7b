/*
 * Coordinates the whole desktop UI through one lazily created instance. It owns the menu, view,
 * panel and dialog managers, the main MDI form and the splash screen, and it routes the project
 * life cycle (new, open, save, save as, close) through the database manager, the license lock
 * adapter and the view manager. Cached drawing files (.vdml) live in a working folder: a temporary
 * folder under the roaming application-data folder until the project has a file, then a folder
 * named after the project file. The in-memory list of user drawings is trimmed to match what that
 * folder holds. A shared modified flag is set by UpdateAppTitle(true) and cleared by successful
 * save, new, open and close, and it drives both the save prompt and the auto-save timer. CreateApp
 * must run after the splash screen is assigned and before any view is created, because views
 * become MDI children of the form it builds.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Win32;

using gdbAdapter;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.Message;
using DBMS.AppDB.File;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UICommandPre;
using NORBEVIA.Display;
using NORBEVIA.CAD.Controls;
using NORBEVIA.CAD.Base.DataClass;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Janus.Windows.UI.CommandBars;

using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// UIManager에 대한 요약 설명입니다.
	/// </summary>
	public class UIManager : IUIManager
	{
		/// <summary>
		/// Win32 shell launch that starts the external updater; a return value above 32 means the
		/// launch succeeded, which ExecuteSmartUpdateAndWebNoticeManager checks.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint=@"ShellExecute")]
		public static extern int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowcmd);

		/// <summary>
		/// Win32 call that expands an 8.3 short path into its long form, written into the caller's
		/// buffer; ToLongPathName wraps it for the command-line file argument.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint=@"GetLongPathName")]
		private static extern uint GetLongPathName(string shortname, StringBuilder longnamebuff, uint buffersize);


		#region - Member Variables -

		/// <summary>
		/// Major, minor and third version parts plus the build number. Version joins the first
		/// three with no separator, so 3, 3 and 0 give "330", and GetVersionInfo rewrites all four
		/// fields to fixed values each time it runs.
		/// </summary>
		private int _ver1 = 3;
		private int _ver2 = 3;
		private int _buildNum = 1;
		/// <summary>
		/// Filled from the license adapter's authenticated user when a project is created or
		/// opened, and empty until then.
		/// </summary>
		private string _userID = string.Empty;
		
		/// <summary>
		/// Sub-managers built once in CreateSubManagers, each handed this instance so it can call
		/// back into it.
		/// </summary>
		private MenuManager				_menuManager;		
		private ViewManager				_viewManager;		
		private PanelManager			_panelManager;		
		private DialogManager			_dialogManager;	

		private MainForm3 _mainForm;		
		private Form    _splashScreen;		
		/// <summary>
		/// Writer for the input-log file. The constructor opens it only when the input-log manager
		/// returns a non-empty file name, and CloseInputLogFile closes it.
		/// </summary>
		private StreamWriter			_sw;		
		private bool _isInputLogPlayerExecuted;		
		public System.ComponentModel.IContainer MainContainer;

		/// <summary>
		/// True while the model has unsaved changes. UpdateAppTitle(true) sets it, and successful
		/// saves, new, open and close clear it. It decides whether the close prompt and the
		/// auto-save tick do anything.
		/// </summary>
		private bool _isModifyDB;
		/// <summary>
		/// When true, MakeBackupFile renames the existing project file to .bak before each model
		/// save through SaveProject.
		/// </summary>
		private bool _backupFile;
		/// <summary>
		/// Windows Forms timer that raises AutoSaveTimer_Tick on the UI thread. The constructor
		/// creates it, but only SetAutoSaveSeconds enables it.
		/// </summary>
		private System.Windows.Forms.Timer _autoSaveTimer;
		private bool  myAutoSaveOn;
		private int myAutoSaveSeconds;

		/// <summary>
		/// When false, VisiblePanel keeps the support panel hidden even in pre mode.
		/// </summary>
		private bool _showRebarTable;
		/// <summary>
		/// True only while VisiblePanel shows or hides the support panel, so code reached from that
		/// call can tell it comes from a module switch.
		/// </summary>
		private bool _isChangeModule;

		private int _ver3 = 0;
		/// <summary>
		/// True only while CloseProject tears down the views and the database, so views closing at
		/// that moment can query IsClosingProject.
		/// </summary>
		private bool _isClosingProject;
		private bool _isPossibleUsingPremodule;
		private bool _isPossibleUsingCadmodule;
		
        /// <summary>
        /// License feature flags. NewProject and both OpenProject overloads overwrite them from the
        /// lock option bits, and the last two are passed into DBManager.LoadFile.
        /// </summary>
        private bool _isPossibleUsingRCOnly = true;
		private bool _isPossibleUsingSOnly = true;

		private static UIManager _instance;
		/// <summary>
		/// Folder holding the cached drawing files. Every path built from it appends a name
		/// directly, so the value must end with a backslash.
		/// </summary>
		private string _usedDrwsFolder;

		/// <summary>
		/// Per-user base folder; its tempfiles subfolder keeps a copy of the last opened project
		/// file.
		/// </summary>
		private string _appdataPath = Environment.GetFolderPath(
			Environment.SpecialFolder.ApplicationData) + @"\NORBEVIA\DShop\";

        #endregion

        #region #properties

        public bool ShowRebarTable
        {
            get
            {
                return _showRebarTable;
            }
            set
            {
                _showRebarTable = value;
            }
        }

        public bool IsChangeModule
        {
            get
            {
                return _isChangeModule;
            }
        }

        public int BuildNumber
        {
            get { return _buildNum; }
        }

        /// <summary>
        /// Three digits run together with no separator, e.g. "330"; the build number is not
        /// included.
        /// </summary>
        public string Version
        {
            get
            {
                return string.Format(@"{0}{1}{2}", _ver1, _ver2, _ver3);
            }
        }

        public string UserID
        {
            get
            {
                return _userID;
            }
        }

        public Form MainForm
        {
            get { return _mainForm; }
        }

        /// <summary>Dialogs shown with the UI manager as owner belong to the main form.</summary>
        public IntPtr Handle
        {
            get { return _mainForm.Handle; }
        }

        public IDialogManager DialogMgr
        {
            get { return _dialogManager; }
        }

        public IPanelManager PanelMgr
        {
            get { return _panelManager; }
        }

        public IMenuManager MenuMgr
        {
            get { return _menuManager; }
        }

        public IViewManager ViewMgr
        {
            get { return _viewManager; }
        }
        
        /// <summary>
        /// Reads the mode from the active MDI child, so one must be open; with none, the cast
        /// yields null and the property access throws.
        /// </summary>
        public bool IsPreMode
        {
            get
            {
                IView preView= (IView)MainForm.ActiveMdiChild;
                return preView.IsPreMode;
            }
        }

        /// <summary>
        /// Pre-module undo and redo come from the database manager's counts. The CAD variants below
        /// ask the selected view, which must not be null.
        /// </summary>
        public bool IsExistPreUndo
        {
            get { return DBManager.Instance.GetUndoCount() > 0; }
        }

        public bool IsExistPreRedo
        {
            get { return DBManager.Instance.GetRedoCount() > 0; }
        }

        public bool IsExistCadUndo
        {
            get { return ViewMgr.SelectedView.CanUndo; }
        }
        public bool IsExistCadRedo
        {
            get { return ViewMgr.SelectedView.CanRedo; }
        }

       
        public bool IsClosingMainForm
        {
            get
            {
                return false;
            }
        }

        public bool IsClosingProject
        {
            get
            {
                return _isClosingProject;
            }
        }

        public bool IsPossibleUsingPremodule
        {
            get
            {
                return _isPossibleUsingPremodule;
            }
            set
            {
                _isPossibleUsingPremodule = value;
            }
        }

        public bool IsPossibleUsingCadmodule
        {
            get
            {
                return _isPossibleUsingCadmodule;
            }
            set
            {
                _isPossibleUsingCadmodule = value;
            }
        }

        public bool IsPossibleUsingRCOnly
        {
            get
            {
                return _isPossibleUsingRCOnly;
            }
            set
            {
                _isPossibleUsingRCOnly = value;
            }
        }

        public bool IsPossibleUsingSOnly
        {
            get
            {
                return _isPossibleUsingSOnly;
            }
            set
            {
                _isPossibleUsingSOnly = value;
            }
        }
        #endregion 

        /// <summary>
        /// Status-bar members forward straight to the main form, so CreateApp must have run before
        /// any of them is called.
        /// </summary>
        public void SetStatusBarInfo(bool snap, bool grid, bool ortho, bool osnap)
        {
            _mainForm.SetStatusBarInfo(snap, grid, ortho, osnap);
        }
        public void SetStatusBarInfo_OSnap(bool isOn)
        {
            _mainForm.SetStatusBar_Osnap(isOn);
        }

        public bool GetStatusBarInfo_OSnap()
        {
            return _mainForm.GetStatusBar_Osnap();
        }	
        	
        #region 새이름으로저장 / 저장

        /// <summary>
        /// Refreshes the selected view on both sides of the save-as call; a selected view is
        /// required.
        /// </summary>
        public void SaveAsVDrawPro()
        {
            ViewMgr.SelectedView.Refresh();
            ViewMgr.SelectedView.SaveAsVDrawPro();
            ViewMgr.SelectedView.Refresh();
        }

        /// <summary>
        /// CAD-mode save, used by SaveProject when the selected view is not a pre-mode view.
        /// </summary>
        public void SaveVDrawPro()
        {
            ViewMgr.SelectedView.SaveVDrawPro();
        }

        #endregion
        

        #region 스테이터스 바 컨트롤

        public void SetStatusBarUpdate()
        {
            _mainForm.SetStatusBarUpdate();
        }

        public void SetStatusBarInfo(string text)
        {
            _mainForm.SetStatusBarInfo(text);
        }

        public string GetStatusBarInfo()
        {
            return _mainForm.GetStatusBarInfo();
        }

        public void SetStatusBarProgress(int percent)
        {
            _mainForm.SetStatusBarProgress(percent);
        }

        public void SetStatusBarProgressClear()
        {
            _mainForm.SetStatusBarProgressClear();
        }
        public void SetStatusBarProgressComplete()
        {
            _mainForm.SetStatusBarProgressComplete();
        }

        #endregion

        #region 전체 삭제

        /// <summary>
        /// Broadcasts a remove-all UI update. The drawings folder is reset first, which deletes the
        /// temporary drawing cache, so drawings not yet copied to a project folder are gone after
        /// this call.
        /// </summary>
        public void ClearUIAll()
        {
            UpdateMDManager.UpdateMDEventArgs uiEventArgs = new UpdateMDManager.UpdateMDEventArgs(
                D_UIUPDATE._REMOVEDUIALL, "RemoveUIAll", null);

            //Cad창위해서 추가함.
            SetUsedDrwsFolderDefault();

            NotifyUpdateMD(uiEventArgs);
        }
        /// <summary>
        /// Sends the same update type under the tag string that names the model view. Unlike
        /// ClearUIAll, it does not reset the drawings folder.
        /// </summary>
        public void ClearUIAll_IncludeModelView()
        {
            UpdateMDManager.UpdateMDEventArgs uiEventArgs = new UpdateMDManager.UpdateMDEventArgs(
                D_UIUPDATE._REMOVEDUIALL, "RemoveUIAll_IncludeModelView", null);
            NotifyUpdateMD(uiEventArgs);
        }

        #endregion

        #region - 테스트 자동화 관련-

        public bool IsInputLogPlayerExecuted
        {
            get
            {
                return _isInputLogPlayerExecuted;
            }
            set
            {
                _isInputLogPlayerExecuted = value;
            }
        }
        /// <summary>
        /// Test mode depends on a marker file in the data folder beside the program folder, checked
        /// on every read.
        /// </summary>
        public bool IsTester
        {
            get
            {
                return File.Exists(System.Windows.Forms.Application.StartupPath + @"\..\data\DefaultData\VerifyTest.tst");
            }
        }

        /// <summary>
        /// Returns the marker file's full path when it exists and an empty string otherwise, so
        /// callers can test for empty instead of also calling IsTester.
        /// </summary>
        public string VerifyTest
        {
            get
            {
                string testFilePath = System.Windows.Forms.Application.StartupPath + @"\..\data\DefaultData\VerifyTest.tst";
                if (File.Exists(testFilePath) == true)
                {
                    return testFilePath;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion

        #region - Preferenece -

        /// <summary>
        /// Order matters: SetAutoSaveOn must run before SetAutoSaveSeconds, because the latter
        /// copies the on flag into the timer's Enabled. Minutes become seconds here, e.g. 10
        /// minutes gives 600.
        /// </summary>
        public void SetPreferenceData()
        {
            
            this.SetAutoSaveOn(ParaManager.Instance.PreferenceGeneral.IsAutoSave);
            this.SetAutoSaveSeconds(ParaManager.Instance.PreferenceGeneral.AutoSaveMinutes * 60);
            this.SetBackupFileOn(ParaManager.Instance.PreferenceGeneral.MakeBackupFile);
            
        }

        #endregion

        #region - Update wizard -

        /// <summary>
        /// Launches the updater file beside the executable, hidden (show command 0). The arguments
        /// are the version, the language code, the product name and the executable file name,
        /// separated by spaces. Nothing happens when the updater file is missing, and the launch
        /// result is not examined.
        /// </summary>
        public void RunSmartUpdate()
        {
            // GetVersionInfo also resets the version fields as a side effect.
            string versionInfo      = GetVersionInfo();
            string nationCode       = GetNationCode();
            string productName      = GetProductName();

            string args = versionInfo + " " + nationCode + " " + productName;

            string currentPath      = System.Windows.Forms.Application.ExecutablePath;
            string currentDirectory = System.Windows.Forms.Application.StartupPath;

            FileInfo fiCurPath               = new FileInfo(currentPath);
            string fileName         = fiCurPath.Name;

            string localPath       = currentDirectory + @"\MIT_UNMgr37.exe";

            args = args + " " + fileName;
            
            if (File.Exists(localPath))
            {
                int showCMD = 0;
                ShellExecute(0, "open", localPath, args, "", showCMD);
            }
        }        

        #endregion

        #region - Execute n -

        private string GetVersionInfo()
        {
            _ver1 = 3;
            _ver2 = 3;
            _ver3 = 0;
            _buildNum = 1;

            return string.Format(@"/VERSION {0}.{1}.{2}.{3} {0}{1}{2}{3}", _ver1, _ver2, _ver3, _buildNum);
        }

        /// <summary>
        /// Maps the current UI culture name to the updater's language code; any culture not listed
        /// gets the same code as Italian.
        /// </summary>
        private string GetNationCode()
        {
            string currentLanguage = TC.CurrentLanguage;
            switch (currentLanguage)
            {
                case "ko-KR":
                    return "KOR";
                case "ja-JP":
                    return "JP";
                case "zh-TW":
                    return "TW";
                case "it-IT":
                    return "ITL";
                default:
                    return "ITL";
            }
        }

        private string GetProductName()
        {
            string productName = string.Empty;
            productName = "DShop";
            return productName;
        }

        /// <summary>
        /// Builds the updater's option string and launches the updater hidden. Returns true only
        /// when the updater exists and ShellExecute returns above 32; a missing updater leaves
        /// resultCode at 0, giving false.
        /// </summary>
        public bool ExecuteSmartUpdateAndWebNoticeManager()
        {
            string program = string.Empty;
            string programName = string.Empty;
            string programCode = string.Empty;
            string programVersion = string.Empty;
            string smartUpadteProductName = string.Empty;
            string programLanguage = string.Empty;
            string programLincense = string.Empty;
            string programFileName = string.Empty;
            string progDebug = string.Empty;
            string progUserLog = string.Empty;

            // Copies the version fields as they stand, without the reset that GetVersionInfo
            // performs.
            int gver1 = this._ver1;
            int gver2 = this._ver2;
            int gver3 = this._ver3;
            int gver4 = this._buildNum;
            string nationCode = this.GetNationCode();
            string exePath = Application.ExecutablePath;
            string currentDirectory = Application.StartupPath;
            string currentFileName = new FileInfo(exePath).Name;

            DateTime dtNow = DateTime.Now;
            int Verify = 50;
            // Eight-digit stamp in year, two-digit month, two-digit day order, embedded in the
            // user-log option.
            string strToday = string.Format(@"{0}{1:00}{2:00}", dtNow.Year, dtNow.Month, dtNow.Day);


            program = @"-RCk NORBEVIA";
            // product name
            programName = @" -RPk ""norbevia DShop""";
            smartUpadteProductName = @" -SmP DShop";
            programFileName = string.Format(@" -Pgn ""{0}""", currentFileName);
            programCode = string.Format(@" -Pgc {0}", Verify);
            programVersion = string.Format(@" -Pgv {0}.{1}.{2}.{3}", gver1,gver2,gver3,gver4);
            programLanguage = string.Format(@" -Lang {0}", nationCode);
            programLincense = @" -Lic 1.1.1";
            progUserLog = string.Format(@" -ULog &ULog=(-PR-IFCadDrawing-{0})(Func1=1)",strToday);
            progDebug = @" -Dbg no";

            // 스마트 업데이트 실행 pString의 구조 
            string pString = program + programName + smartUpadteProductName + programFileName + programCode + programVersion + programLanguage + programLincense + progUserLog+ progDebug;

            // Each option after the first carries its own leading space, so plain concatenation
            // yields a space-separated list. The executable and product names are quoted so that
            // names containing spaces stay one argument.
            string updatePath = currentDirectory + @"\MIT_UNMgr37.exe";

            int resultCode = 0;

            if (File.Exists(updatePath) == true)
            {
                int showCMD = 0;
                resultCode = ShellExecute(0, "open", updatePath, pString, "", showCMD);
            }


            // Per the Win32 convention, ShellExecute returns a value above 32 on success and 32 or
            // less on error.
            if (resultCode > 32)
                return true;   

            return false;
        }

        #endregion

        /// <summary>
        /// Expands a short path through a 256-character buffer. The API's return value is not read,
        /// so when it writes nothing into the buffer the result is an empty string.
        /// </summary>
        public static string ToLongPathName(string shortName)
		{
			StringBuilder longName = new StringBuilder(256);
			uint length = (uint)longName.Capacity;
			GetLongPathName(shortName, longName, length);
			return longName.ToString();
		}

		#region - Singleton -

		/// <summary>
		/// Private singleton constructor. The sub-managers are created first so they exist before
		/// any update or database event arrives through the subscriptions that follow.
		/// </summary>
		private UIManager()
		{
			CreateSubManagers();

			UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler(INSTANCE_OnUpdateMD);
			DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(OnUpdateDB);

			// The name obtained with true is the file this writer opens; CloseInputLogFile later
			// copies it to the name obtained with false. An empty name means no writer is opened.
			string fileName = InputLogManager.INSTANCE.GetInputLogFileName(true);
			if(fileName.Length != 0)
			{
				_sw = new StreamWriter(fileName);
				InputLogManager.INSTANCE.SetLogStreamWriter(_sw);
			}

			this.IsPossibleUsingPremodule = true;
			this.IsPossibleUsingCadmodule = true;
			
			// Backups default to on, and the timer is created with no interval and not enabled;
			// SetPreference applies the user settings once a project exists.
			this._backupFile = true;
			this._autoSaveTimer = new System.Windows.Forms.Timer();
			this._autoSaveTimer.Tick += new EventHandler(this.AutoSaveTimer_Tick);

			// Sets the global CAD dialog look, the language and two resource paths relative to the
			// program folder, once for the whole session.
			CadDialogStyle dStyle = new CadDialogStyle();
			dStyle.Font = TC.Font;
			dStyle.FlatStyle = FlatStyle.Standard;
			GlobalCadProperties.Instance.CadDialogStyle = dStyle;
			GlobalCadProperties.Instance.Language = NORBEVIA.CAD.Base.DataClass.Language.KOREAN;
			
			GlobalCadProperties.Instance.CadPropertiesFilePath = 
                System.Windows.Forms.Application.StartupPath + @"\..\Docs\CADProperties.xml";
			GlobalCadProperties.Instance.MatchPropCursorFilePath = 
                System.Windows.Forms.Application.StartupPath + @"\..\data\CADSupport\ico\match.cur";
		}

		//싱글턴 인스턴스 반환

		public static UIManager INSTANCE
		{
			get
			{
				// Created on first access with no locking; every caller shares this one object.
				if(_instance == null)
				{
					_instance = new UIManager();
				}

				return _instance;
			}
		}
		#endregion

		#region - IUIManager member funcs -
		/// <summary>
		/// Does nothing when no splash screen was assigned.
		/// </summary>
		public void CloseSplashScreen()
		{
			if(_splashScreen != null)
			{
				_splashScreen.Close();
			}
		}

		public Form SplashScreen
		{
			get { return _splashScreen; }
			set { _splashScreen = value; }
		}

		/// <summary>
		/// When an input log is being recorded, the user chooses. Yes flushes the in-memory log,
		/// ends logging and copies the log file over the second file name, overwriting it. No only
		/// closes the writer. When no log is being recorded, the writer, if any, is closed.
		/// </summary>
		public void CloseInputLogFile()
		{
			// Input Log Manager destroy the log file here, 11-04-2008
			if(InputLogManager.INSTANCE.IsMakingInputLog == true)
			{
				if(MessageBoxEx.Show("  Do you want to save the log file?  ", "Save Log File", MessageBoxButtons.YesNo) == 
					DialogResult.Yes)
				{
					InputLogManager.INSTANCE.CopyMemLogToFile();
					InputLogManager.INSTANCE.ExitMainForm();

					FileInfo fi = new FileInfo(InputLogManager.INSTANCE.GetInputLogFileName(true));
					fi.CopyTo(InputLogManager.INSTANCE.GetInputLogFileName(false), true);
				}
				else
				{
					if(_sw != null)
					{
						_sw.Close();
					}
				}
			}
			else
			{
				if(_sw != null)
				{
					_sw.Close();
				}
			}
		}

		/// <summary>
		/// Empty body; UI updates travel through NotifyUpdateMD.
		/// </summary>
		public void Notify(object sender, D_UIUPDATE uiUpdate, object data)
		{
		}

		public void NotifyUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			UpdateMDManager.INSTANCE.NotifyUpdateMD(sender, args);
		}

		/// <summary>
		/// Same as the two-argument form, with this instance as the sender.
		/// </summary>
		public void NotifyUpdateMD(UpdateMDManager.UpdateMDEventArgs args)
		{
			UpdateMDManager.INSTANCE.NotifyUpdateMD(this, args);
		}
		#endregion

		/// <summary>
		/// Each manager receives this instance, and the mediator is connected only after all four
		/// managers exist.
		/// </summary>
		private void CreateSubManagers()
		{
			_menuManager = new MenuManager(this);
			_viewManager = new ViewManager(this);
			_panelManager = new PanelManager(this);
			_dialogManager = new DialogManager(this);
			MgrMediator.INSTANCE.ConnectMenuManager(this);
		}

		#region 스마트 업데이트 수정할 시 작업 메소드

		/// <summary>
		/// Renames a cached drawing inside the drawings folder, showing a wait cursor and restoring
		/// the previous one. A missing source file is skipped, and File.Move throws if the new name
		/// already exists.
		/// </summary>
		public void ChangeVDFFileName(string previousName, string newName)
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			//FileName 수정
			string previousVDFName = _usedDrwsFolder + previousName + this.CadModuleExt;
			string newVDFName = _usedDrwsFolder + newName + this.CadModuleExt;

			if(File.Exists(previousVDFName))
				File.Move(previousVDFName, newVDFName);

			Cursor.Current = current;
		}

		/// <summary>
		/// Writes the view to the drawings folder under its window text, which is also its key in
		/// the user drawing map.
		/// </summary>
		public void SaveUsedDrwFile(AbstractDrawingView view)
		{
			string fileName = _usedDrwsFolder + view.Text;
			view.SaveAsVDF(fileName);
		}

		public string CadModuleExt
		{
			get { return ".vdml"; }
		}

		public void SaveAllUsedDrwFiles()
		{
			_viewManager.SaveAllUsedDrwFiles();
		}
		/// <summary>
		/// Closes the view if it is open, removes the name from the first user drawing map and
		/// deletes its cached file. The map list must hold at least one entry, or the index throws.
		/// </summary>
		public void RemoveUseDrwFile(string name, string viewKey)
		{
			if(_viewManager.IsExistView(viewKey))
			{
				AbstractView view = _viewManager.GetView(viewKey);
				view.Close();
			}

			T_DwgItemStruc_Map userDrwa = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0];
			if(userDrwa.Contains(name))
			{
				userDrwa.Remove(name);
			}
					
			string vdfFileName = _usedDrwsFolder + name + this.CadModuleExt;
			if(File.Exists(vdfFileName))
			{
				File.Delete(vdfFileName);
			}
		}
		/// <summary>
		/// Sets the view title before opening so the name matches the cached file. It then loads
		/// folder + name + .vdml and re-applies object snap.
		/// </summary>
		public void LoadUsedDrwFile(string vdfName, AbstractDrawingView view)
		{
			view.Text = vdfName;
					
			string cadName = _usedDrwsFolder + vdfName + this.CadModuleExt;
			view.OpenVDF(cadName);
			view.SetOSnap();
		}
		/// <summary>
		/// Copies, rather than moves, only the .vdml files, after deleting and recreating the
		/// target folder. newDirName must end with a backslash because file names are appended
		/// directly, e.g. "dir\a\" + "plan.vdml". Nothing happens when the previous folder is
		/// missing, and its files stay where they are.
		/// </summary>
		public void MoveUsedDrwsDirectory(string prevDirName, string newDirName)
		{
			DirectoryInfo prevDrwsDir = new DirectoryInfo(prevDirName);
			if(prevDrwsDir.Exists)
			{
				DirectoryInfo newDrwsDir = new DirectoryInfo(newDirName);
				if(newDrwsDir.Exists)
					newDrwsDir.Delete(true);
				newDrwsDir.Create();

				FileInfo[] files = prevDrwsDir.GetFiles("*" + this.CadModuleExt);
				foreach(FileInfo fi in files)
				{
					string newFileName = newDirName + fi.Name;
					fi.CopyTo(newFileName, true);
				}
			}
		}
		
		/// <summary>
		/// Points the drawings folder at a fresh, empty temporary folder under APPDATA, deleting
		/// any previous contents recursively. A trailing backslash is added so names can be
		/// appended.
		/// </summary>
		public void SetUsedDrwsFolderDefault()
		{
			IDictionary envs = Environment.GetEnvironmentVariables();
			string appPath = envs["APPDATA"].ToString() + @"\NORBEVIA\DShop\tempDrws";
			DirectoryInfo di = new DirectoryInfo(appPath);

			if(di.Exists)
			{
				di.Delete(true);
			}

			di.Create();
			
			this._usedDrwsFolder = appPath + @"\";
		}

		// 신규편집에 넣을 도면이름이 존재하는지 체크
		public bool IsExistEqualCadName(string cadViewName)
		{
			// Exact, case-sensitive comparison against the keys of the first user drawing map;
			// with no map there is no match.
			bool isExist = false;
			if(ParaManager.Instance.GeneratedDwgs.Dwgs_User.Count <= 0)
			{
				return false;
			}

			T_DwgItemStruc_Map userDrwa = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0];
			foreach(string str in userDrwa.Keys)
			{
				if(str == cadViewName)
				{
					isExist = true;
					break;
				}
			}
			
			return isExist;
		}

		/// <summary>
		/// Removes from the first user drawing map every name whose .vdml file is not in the
		/// drawings folder, then reports whether any names remain. E.g. keys A and B with only
		/// A.vdml on disk removes B and returns true. A missing folder returns false and leaves the
		/// map unchanged.
		/// </summary>
		public bool CheckVDFFileExistion()
		{
			if(ParaManager.Instance.GeneratedDwgs.Dwgs_User.Count <= 0)
			{
				return false;
			}

			bool isModuleExist = false;
			string cacheVectorPath = this._usedDrwsFolder;
			ArrayList paraDrw = new ArrayList();

			T_DwgItemStruc_Map userDrws = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0];

			// Names are copied into a separate list first, so the later removals do not change the
			// collection being enumerated.
			foreach(string str in userDrws.Keys)
			{
				paraDrw.Add(str);
			}

			ArrayList keyRemoveArray = new ArrayList();
			DirectoryInfo drwsDir = new DirectoryInfo(cacheVectorPath);

			if(drwsDir.Exists == true)
			{
				FileInfo[] fileInfoArr = drwsDir.GetFiles("*"+this.CadModuleExt);
				int cadModuleExtLength = this.CadModuleExt.Length;
				ArrayList realDrwName = new ArrayList();
				foreach(FileInfo fi in fileInfoArr)
				{
					// Strips the extension by length: "plan.vdml" minus five characters gives
					// "plan".
					realDrwName.Add(fi.Name.Substring(0, fi.Name.Length-cadModuleExtLength));
				}

				foreach(string str in paraDrw)
				{
					if(realDrwName.Contains(str) == false)
					{
						keyRemoveArray.Add(str);
					}
				}
				foreach(string str in keyRemoveArray)
				{
					userDrws.Remove(str);
				}

				if(userDrws.Count > 0)
					isModuleExist = true;
				else
					isModuleExist = false;
			}
			else
			{
				isModuleExist = false;
			}
					
			return isModuleExist;
		}


		#endregion

		/// <summary>
		/// Builds the main form and handles the command line. One argument opens that project. Two
		/// or more arguments starting with "/r" run the regression test and return null instead of
		/// a form. Exactly two other arguments run the drawing batch, and three or more without
		/// "/r" open nothing. The splash screen must already be assigned, because the new form
		/// takes ownership of it at the end.
		/// </summary>
		public Form CreateApp(string[] args)
		{
			LogManager.Instance.LogFile.IsOutPutLogFile = false;

			// File logging stays off unless the current user's registry holds IsLogFile set to 1
			// under the program's key. The value is unboxed as an int, so it must be stored as a
			// DWORD.
			RegistryKey rkey = null;
			if(Registry.CurrentUser.OpenSubKey("Software") != null)
			{
				if(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("NORBEVIA") != null)
				{
					if(Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("NORBEVIA").OpenSubKey("DrawingShop") != null)
					{
						rkey = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("NORBEVIA").OpenSubKey("DrawingShop");
					}
				}
			}
			if(rkey != null)
			{
				object o = rkey.GetValue("IsLogFile");
				if(o != null)
				{
					LogManager.Instance.LogFile.IsOutPutLogFile = ((int)o == 1) ? true : false;
				}
			}


			LogManager.Instance.LogFile.WriteLine("Start CreateApp");

			_mainForm = new MainForm3();

			//UIEventTrace 에 등록
			InputLogManager.INSTANCE.SetAddEventTrace(_mainForm);

			if(args.Length == 1)
			{
				// Paths from the command line may arrive in short form, so they are expanded
				// before opening.
				string fileName = ToLongPathName(args[0]);
				OpenProject(fileName);
			} 
			else if(args.Length > 1)
			{
				if(args[0].Equals("/r"))
				{
					RegressionTest(args);
					return null;
				}
				else if(args.Length == 2)
				{
					MakeDrawings(args);
				}
			}

			_splashScreen.TopMost = false;
			_splashScreen.Owner = _mainForm;

			LogManager.Instance.LogFile.WriteLine("End CreateApp");

			return _mainForm;
		}
        
		/// <summary>
		/// Shows the form, runs the regression test dialog with args[1] and args[2], then disposes
		/// the form, so args must hold at least three entries.
		/// </summary>
		private void RegressionTest(string[] args)
		{
			_mainForm.Show();
			RegressionTest dlg = new RegressionTest(PreCommandMediator.INSTANCE.Manager, args[1], args[2]);
			_mainForm.Dispose();
		}

		private void MakeDrawings(string[] args)
		{
			// Runs only when the first argument is "makedrawings" in any letter case; args[1]
			// carries the drawing information.
			if(args[0].ToLower().Equals("makedrawings"))
			{
				_mainForm.Show();

				NewProject();
				RegressionTest dlg = new RegressionTest(this);
				dlg.TopLevel = true;
				dlg.Show();
				dlg.SetDrawingInfo(args[1]);
			}
		}
	
		///<summary>
		///주어진 인자에 대해 도면을 보여줄지, 모형을 보여줄지 결정하여 창을 띄어준다.
		///Dialog에서는 바로 보종 않고, 이 함수 실행후 return 되는 IView를 가지고, 이 View.Show() 를 시킨다.
		///</summary>
		///<param name="viewName">메뉴에서 넘어오는 이름</param>
		///<param name="dispType">CAD(Drawing형), Tree(모형), Preference(Cad상속) 창 띄울 때</param>
		///<param name="attachedData">Notify 로 넘겨주는 ModelType</param>
		///<returns></returns>
		public IView CreateView(int uniqueID, string viewName, bool isPreMode, DISPLAYTYPE dispType, object attachedData)
		{
			LogManager.Instance.LogFile.WriteLine(string.Format("Start UIManager CreateView( {0}, {1}, {2}, DISPLAYTYPE.{3}, {4} )"
				, uniqueID, viewName, isPreMode, dispType, attachedData));

			Cursor preCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// The selected CAD control shows a wait pointer only when a CAD drawing view is
			// requested and the current view has a CAD control. That same view gets its default
			// pointer back at the end, even if another view becomes selected.
			bool isActiveSelectedVec = this._viewManager.SelectedView != null
				&& ((IView)this._viewManager.SelectedView).MiviTroObj != null
				&& dispType == DISPLAYTYPE._CADDRAW_;
			AbstractView tempSelectedView = null;

			if(isActiveSelectedVec == true)
			{
				((IView)this._viewManager.SelectedView).MiviTroObj.MousePointer = VDrawI5.VdConstMouse.VDIDC_WAIT;
				tempSelectedView = this._viewManager.SelectedView;
			}

			// The same ID, mode and type produce the same key, so an existing view is reused
			// rather than duplicated.
			string viewKey = _viewManager.MakeUniqueViewKey(uniqueID, isPreMode, dispType);

			if(_viewManager.IsExistView(viewKey) == true)
			{
				_viewManager.SetActiveView(viewKey);
                AbstractDrawingView view = _viewManager.SelectedView as AbstractDrawingView;
                if (view != null)
                {
                    // Errors from dimension regeneration are swallowed, so re-activating a view
                    // does not fail here.
                    try
                    {
                        view.RegenDimension();
                        view.OnRegen();
                    }
                    catch {}
                }


				// RunExcel PreExcelView 가 존재하므로, 다시 RunExcel 할 때는 이렇게 Load해줘야 한다.
				// attachData가 변경되어 RunExcel 에서 Run파일을 가져가기 때문이다. 사용하는 곳? RunExcelDlg
				PreExcelView preExcelView = _viewManager.SelectedView as PreExcelView;
				if(preExcelView != null)
				{
					preExcelView.SetAttachedData(attachedData);
					preExcelView.LoadAgain();
				}
			}
			else
			{
				// New views become MDI children of the main form before they are shown.
				IView iview =_viewManager.Create(viewKey, viewName, isPreMode, dispType);

				((Form)iview).MdiParent = _mainForm;

				// A new CAD drawing is registered in the first user drawing map under its view
				// name, creating the map on first use. It is written to the drawings folder at
				// once, so CheckVDFFileExistion will find it.
				if(dispType == DISPLAYTYPE._CADDRAW_)
				{
					DwgItemStruc generFileInfo = new DwgItemStruc();
					generFileInfo.ID1 = uniqueID;
					generFileInfo.FilePath = this._usedDrwsFolder;
					generFileInfo.NameInTree = viewKey;

					if(ParaManager.Instance.GeneratedDwgs.Dwgs_User.Count <= 0)
					{
						T_DwgItemStruc_Map userDrwa = new T_DwgItemStruc_Map();
						ParaManager.Instance.GeneratedDwgs.Dwgs_User.Add(userDrwa);
					}

					ParaManager.Instance.GeneratedDwgs.Dwgs_User[0].Add(viewName, generFileInfo);

					this.SaveUsedDrwFile(iview as AbstractDrawingView);
				}


				//UIEventTrace 에 등록
				InputLogManager.INSTANCE.SetAddEventTrace((Form)iview);

				// Input recording is paused while the view is set up, shown and zoomed, so these
				// steps are not logged as user input.
				InputLogManager.INSTANCE.OffRecord = true;
				iview.SetAttachedData(attachedData);
				((Form)iview).Show();

				if(dispType == DISPLAYTYPE._PREAXIS_)
				{
					((PreAxisView)iview).ZoomExtentsJustify();
				}

				else if(dispType == DISPLAYTYPE._PREFLOOR)
				{
					((PreFloorView)iview).ZoomExtentsJustify();
				}
				else if(dispType == DISPLAYTYPE._PREAXISS)
				{
					((PreAxisSectionView)iview).ZoomExtentsJustify();
				}
				InputLogManager.INSTANCE.OffRecord = false;
				((Form)iview).Activate();
			}
			Cursor.Current = preCursor;
			
			if(isActiveSelectedVec == true && tempSelectedView != null)
			{
				tempSelectedView.MiviTroObj.MousePointer =  VDrawI5.VdConstMouse.VDIDC_DEFAULT;
			}

			LogManager.Instance.LogFile.WriteLine(string.Format("End UIManager CreateView( {0}, {1}, {2}, DISPLAYTYPE.{3}, {4} )"
				, uniqueID, viewName, isPreMode, dispType, attachedData));

			// After SetActiveView or Activate, the selected view is the requested one.
			return _viewManager.SelectedView;
		}

		/// <summary>
		/// Activates the view if it exists. Otherwise it creates a CAD view with no attached data
		/// and shows it as an MDI child, with input recording paused.
		/// </summary>
		public void ShowCADView(string viewKey, string viewName)
		{
			if(_viewManager.IsExistView(viewKey))
			{
				_viewManager.SetActiveView(viewKey);
				return;
			}
			AbstractView viewCAD =	(AbstractView)_viewManager.CreateCADView(viewKey, viewName);

			viewCAD.MdiParent = _mainForm;

			//UIEventTrace 에 등록
			InputLogManager.INSTANCE.SetAddEventTrace(viewCAD);

			InputLogManager.INSTANCE.OffRecord = true;

			viewCAD.SetAttachedData(null);

			viewCAD.Show();

			InputLogManager.INSTANCE.OffRecord = false;
		}

		/// <summary>
		/// Opens the first drawing of the first user drawing map in enumeration order, using its
		/// stored tree key as the view key. An empty map opens nothing, but the map list must hold
		/// at least one map.
		/// </summary>
		public void ShowInitialCADView()
		{
			T_DwgItemStruc_Map drw = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0];
			
			string drwName = String.Empty;
			foreach(string name in drw.Keys)
			{
				drwName = name;
				break;
			}

			if(drwName.Length >0)
			{
				string pathFileName = drw[drwName].NameInTree;
				this.ShowCADView(pathFileName, drwName);
			}
		}
		public void CreateDialog(string dlgName, Type dlgType)
		{
			
		}

		/// <summary>
		/// Passes null to the panel manager's Create.
		/// </summary>
		public void DecoratePanel()
		{
			this._panelManager.Create(null);
		}
		/// <summary>
		/// The main menu is built first so its command manager can be registered with the input log
		/// before the CAD menu is added.
		/// </summary>
		public void CreateMenu(Form main, UICommandManager uiCmdManager)
		{
			this._menuManager.Create(MENUTYPE.MAIN_MENU, main, uiCmdManager);


			//UIEventTrace 에 등록
			InputLogManager.INSTANCE.SetAddEventTraceUICommandManager(this._menuManager.MenuBar.CommandManager);
			this._menuManager.Create(MENUTYPE.CAD_MENU, main, uiCmdManager);
		}
		/// <summary>
		/// The main menu bar's command manager, available only after CreateMenu has run.
		/// </summary>
		public UICommandManager CommandManager
		{
			get
			{
				return this._menuManager.MenuBar.CommandManager;
			}
		}

		/// <summary>
		/// Switches main menu commands between the pre and CAD sets; VisibleDialog does the same
		/// for dialogs.
		/// </summary>
		public void VisibleMenu(bool isPreMode)
		{
			this._menuManager.VisibleCommands(isPreMode);
		}

		public void VisibleDialog(bool isPreMode)
		{
			this._dialogManager.VisibleDialog(isPreMode);
		}

		/// <summary>
		/// Pre-mode panels follow isPreMode and CAD panels the opposite, so one call switches the
		/// whole panel set. Leaving pre mode also hides the axis panel itself.
		/// </summary>
		public void VisiblePanel(bool isPreMode)
		{
			//pre
			this._panelManager.VisibleControlInPanel(PANELTYPE.COMMANDLIST, isPreMode, TC._K("PREMODULEMENU"));
			this._panelManager.VisibleControlInPanel(PANELTYPE.MODELFLOOR, isPreMode, TC._K("PLANVIEW")); //'모델링'...
			this._panelManager.VisibleControlInPanel(PANELTYPE.MODELAXIS, isPreMode, TC._K("AXISSECTIONVIEW")); // '축/단면'... 

			if (isPreMode == false)
			{
				this._panelManager.VisiblePanel(PANELTYPE.MODELAXIS, isPreMode);
			}

			this._isChangeModule = true;
			// The support panel is shown only in pre mode with the rebar table enabled; e.g.
			// isPreMode true with _showRebarTable false hides it.
			this._panelManager.VisibleControlInPanel(PANELTYPE.SUPPORT, this._showRebarTable == false ? false : isPreMode, string.Empty);
			this._isChangeModule = false;
			
			//cad
			this._panelManager.VisibleControlInPanel(
				PANELTYPE.CADDRAWING, !isPreMode, TC._K("DRAWINGPANEL"));	// '도면 작성'...
			this._panelManager.VisibleControlInPanel(
				PANELTYPE.CADLAYER, !isPreMode, TC._K("CADPANEL"));	// 'CAD'...
			this._panelManager.VisibleControlInPanel(
				PANELTYPE.CADOBJECT, !isPreMode, string.Empty);
			this._panelManager.VisibleControlInPanel(
				PANELTYPE.CADMACRO, !isPreMode, string.Empty);
		}

		public void ShowPanel(PANELTYPE panType)
		{
		}
		/// <summary>
		/// Runs a menu command by key, with a log line before and after.
		/// </summary>
		public void RunCommandOfSelectedNode(string cmdKey)
		{
			LogManager.Instance.LogFile.WriteLine(string.Format("Start RunCommandOfSelectedNode( {0} )", cmdKey));

			_menuManager.RunCommand(cmdKey);

			LogManager.Instance.LogFile.WriteLine(string.Format("End RunCommandOfSelectedNode( {0} )", cmdKey));
		}

		#region - event handlers -
		/// <summary>
		/// Subscribed in the constructor; the empty body means update broadcasts need no handling
		/// here.
		/// </summary>
		private void INSTANCE_OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
		}
		public void SetMousePosition(double[] pos)
		{
			_mainForm.SetMousePosition(pos);

		}
		/// <summary>
		/// An undo refreshes command states and marks the project modified through the title. A
		/// committed transaction or a created database only refreshes command states, and other
		/// events are ignored.
		/// </summary>
		protected void OnUpdateDB(object obj, DBMSEventArgs eventArgs)
		{
			switch(eventArgs.eventType)
			{
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_UNDO :
					_menuManager.UpdateCommandStatus();
					UpdateAppTitle(true);
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_COMMIT_TRANSACTION :
					_menuManager.UpdateCommandStatus();
					break;
				case DBMS.AppDB.Message.EnumEvent.EVENT_DB_CREATED :
					_menuManager.UpdateCommandStatus();
					break;
				default :
					break;
			}
		}
		#endregion

		#region - Form Text -
		public string AppName
		{
			get
			{
				return "DShop 2019";
			}
		}
		/// <summary>
		/// Needs a selected view; with none, the title stays as it is. A modified title reads
		/// AppName-[file*]-[view], e.g. file "a" and view "b" give "-[a*]-[b]", and false drops the
		/// star. Passing false never clears _isModifyDB.
		/// </summary>
		public void UpdateAppTitle(bool isModify)
		{
			if(_viewManager == null || _viewManager.SelectedView == null)
				return;

			string modifyChar = isModify ? "*]-[" : "]-[";

			// DB 변경 시에만 true 넘김
			if(isModify == true)
			{
				_isModifyDB = isModify;
			}

			if(DBManager.Instance.FileName.Length !=0 || _viewManager.SelectedView != null)
			{
				MainForm.Text = AppName + "-[" + DBManager.Instance.FileName
					+ modifyChar + _viewManager.SelectedView.Text + "]";
			}
			else
			{
				MainForm.Text = AppName;
			}
		}
		/// <summary>
		/// Replaces everything from the last "[" with the selected view's name, so "X-[a]-[b]"
		/// becomes "X-[a]-[c]". A title with no "[" after its first character is left unchanged.
		/// </summary>
		public void UpdateAppTitleSelectedView()
		{
			int sIndex = this.MainForm.Text.LastIndexOf("[");

			if(sIndex > 0)
			{
				string aTitle = this.MainForm.Text.Substring(0, sIndex);
				string eTitle = "[" + this._viewManager.SelectedView.Text + "]";
				this.MainForm.Text = aTitle + eTitle;
			}
		}
		#endregion		

		#region - deprecated utillity -
		public void WriteTrace(string str)
		{
		}
        #endregion

        public void ModifyAxisSections()
        {
            this.PanelMgr.ModifyPanelTree_AxisSection();
            this.ViewMgr.ModifyView_AxisSections(); 
        }
        /// <summary>
        /// The open and save paths assign a project-named folder ending in a backslash here.
        /// </summary>
        public string UsedDrwsFolder
        {
            get
            {
                return _usedDrwsFolder;
            }
            set
            {
                _usedDrwsFolder = value;
            }
        }

        #region - Project Life -

		/// <summary>
		/// Returns false when the license check fails or the save prompt returns false, and true
		/// otherwise. In pre mode, or with no view, it clears the UI and database and starts an
		/// empty model with a fresh temporary drawings folder. In CAD mode it only offers the new
		/// drawing dialog, whose result does not change the return value.
		/// </summary>
		public bool NewProject()
        {
			if(UIBaseService.INSTANCE.Check() == false)
			{
				return false;
			}

			gdbAdapter.T_LOCK_INFO lockInfo = UIBaseService.INSTANCE.LockAdapter.GetLockInfo();

			// Lock type 1 turns on every feature flag; any other type reads them from the option
			// bits.
			if(UIBaseService.INSTANCE.LockAdapter.IsWebLockType() == 1)
			{
				this.IsPossibleUsingPremodule = true;
				this.IsPossibleUsingCadmodule = true;
                this.IsPossibleUsingRCOnly = true;
                this.IsPossibleUsingSOnly = true;
			}
			else
			{
				// Bit 1 enables the pre module, bit 2 the CAD module, and bits 4 and 8 the two
				// restricted flags. E.g. nOption 5 turns on the pre module and the bit-4 flag and
				// turns off the other two.
				this.IsPossibleUsingPremodule =((lockInfo.nOption & 1)  != 0);
				this.IsPossibleUsingCadmodule =((lockInfo.nOption & 2)  != 0);
                this.IsPossibleUsingRCOnly =((lockInfo.nOption & 4) != 0);
                this.IsPossibleUsingSOnly = ((lockInfo.nOption & 8) != 0);
			}

			string userId = ""; 
			string userPw = "";
			UIBaseService.INSTANCE.LockAdapter.GetAuthUserPW(ref userId , ref userPw);
			this._userID = userId;

            
			if(_viewManager.SelectedView == null || _viewManager.SelectedView.IsPreMode)
            {
                if(IsContinueWorkWhenCloseProject() == false)
                {
                    return false;
                }

				this.RemoveBackupFiles();

				Cursor prevCusor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

                // All forms is removed, 11-04-2008
                ClearUIAll();

				// The old database is removed before the new one is created and parameters are
				// reset, so the new model starts from defaults.
				DBManager.Instance.RemoveAllDB();
				// The new project holds an empty model, as an import or an opened file holds theirs.
				DBManager.Instance.CreateDB("MGD_DB");
				ParaManager.Instance.Initialize();

				// Menu commands become visible before CreateView, matching the order OpenProject
				// notes for the model view.
				this._menuManager.VisibleCommands(true);
				CloseSplashScreen();

				VisiblePanel(true);

				CreateView(0, TC._K("MODEL_VIEW"), true, DISPLAYTYPE._PREMODEL, null);

				this._menuManager.UpdateCommandStatus();

				DBManager.Instance.FileName = TC._K("UNTITLE");
				UpdateAppTitle(false);
				// Reset after the model view exists; the drawings folder stays temporary because
				// the project has no file yet.
				SetUsedDrwsFolderDefault();

				this._isModifyDB = false;

				SetPreference();

                this._mainForm.UpdateComboUnitStatus(ParaManager.Instance.GetCurrentUnitLength());


                Cursor.Current = prevCusor;
			}
			else
			{
					NewDrawingDlg dlg = new NewDrawingDlg();

					dlg.Owner = this.MainForm;
					dlg.Initialize(this._dialogManager, dlg.Name, false);
					if(dlg.ShowDialog(this) == DialogResult.OK)
					{
						this._panelManager.DecoratePanelTree(PANELTYPE.CADLAYER);
					}
			}
			return true;
		}

		private void SetPreference()
		{
			this.SetAutoSaveOn(ParaManager.Instance.PreferenceGeneral.IsAutoSave);
			this.SetAutoSaveSeconds(ParaManager.Instance.PreferenceGeneral.AutoSaveMinutes * 60);
			this.SetBackupFileOn(ParaManager.Instance.PreferenceGeneral.MakeBackupFile);
		}

		/// <summary>
		/// Returns false if the save prompt returns false. Otherwise it releases the license lock,
		/// tears down views, database and parameters, restores the initial menus and panels, clears
		/// the log and the title, and turns off auto-save and backups.
		/// </summary>
		public bool CloseProject()
		{
			if(IsContinueWorkWhenCloseProject() == false)
			{
				return false;
			}

			DBManager.Instance.DBExist("MGD_DB");

			if(UIBaseService.INSTANCE.LockAdapter != null)
				UIBaseService.INSTANCE.LockAdapter.Release();

			this.RemoveBackupFiles();
			_isClosingProject = true;

			// The views close while the model is still there: the model view may close only then.
			this.ClearUIAll_IncludeModelView();

			DBManager.Instance.RemoveAllDB();
			ParaManager.Instance.Initialize();
			
			this._panelManager.ShowInitPanel();

            // All forms is removed, 11-04-2008
			this._menuManager.ShowInitMenu();
			this._menuManager.UpdateCommandStatus();

			LogManager.Instance.Clear();

			DBManager.Instance.FileName = "";
			UpdateAppTitle(false);

			_isClosingProject = false;
			this._isModifyDB = false;
			SetAutoSaveOn(false);
			SetBackupFileOn(false);

			return true;
		}

		/// <summary>
		/// Pre mode, or no view at all, saves the model; otherwise the selected CAD drawing is
		/// saved.
		/// </summary>
		public bool SaveProject()
		{
			// Save
			bool isPremode = (_viewManager.SelectedView == null || _viewManager.SelectedView.IsPreMode);
			return SaveProject(isPremode);
		}
		/// <summary>
		/// After a successful model save, the drawings folder moves to the folder named after the
		/// project, e.g. path "dir" and name "a" give "dir\a\". The cached drawings are copied
		/// there before all open drawings are written, so the folder must be switched before
		/// SaveAllUsedDrwFiles. A failed save leaves the folder and the modified flag untouched.
		/// The CAD branch always returns true.
		/// </summary>
		private bool SaveProject(bool isPremode)
		{
			bool IsSaveSucceed = true;
			if(isPremode)
			{
				//##### 저장전 백업파일 만들
				MakeBackupFile();
				IsSaveSucceed = DBManager.Instance.SaveFile();
				if(IsSaveSucceed == true)
				{
					string prevVDFName = UsedDrwsFolder;
					
					UpdateAppTitle(false);
					string filePath = MGDFileMgr.INST.CrrentFilePath;
					string fileName = MGDFileMgr.INST.CrrentFileName;
					string newVDFName = @filePath + @"\" + fileName + @"\";

					if(prevVDFName != newVDFName)
					{
						UsedDrwsFolder = newVDFName;
						DirectoryInfo newDrws = new DirectoryInfo(newVDFName);
						if(!newDrws.Exists)
							newDrws.Create();
						MoveUsedDrwsDirectory(prevVDFName, newVDFName);
					}

					//-------------Memory로 보유하는 VDF들 파일로 저장
					SaveAllUsedDrwFiles();
					//---------------------------

					ParaManager.Instance.SlabListStyleInCad.SaveToXMLFile();
					ParaManager.Instance.SymbolStyleInCad.SaveToXMLFile();
					ParaManager.Instance.CadDefaultStyle.SaveToXMLFile();

					string recentFileName = MGDFileMgr.INST.CurrentFullFileName;
					this._menuManager.AddRecentFileName(recentFileName);
					this._isModifyDB = false;
				}
			}
			else
			{
				SaveAsVDrawPro();
			}
			return IsSaveSucceed;
		}
		/// <summary>
		/// Same mode choice as SaveProject, but through the save-as path.
		/// </summary>
		public bool SaveAsProject()
		{
			// 다른 이름으로 저장소.
			bool isPremode = (_viewManager.SelectedView == null || _viewManager.SelectedView.IsPreMode);
			return SaveAsProject(isPremode);
		}

		/// <summary>
		/// Relocates the drawings folder the same way as SaveProject. This path makes no backup
		/// file, does not write the CAD default style file, and leaves the modified flag as it was.
		/// </summary>
		private bool SaveAsProject(bool isPremode)
		{
			bool IsSaveAsSucceed = true;
			if(isPremode)
			{
				string prevVDFName = UsedDrwsFolder;

				IsSaveAsSucceed = DBManager.Instance.SaveAsFile();

				if(IsSaveAsSucceed == true)
				{
					UpdateAppTitle(false);
					string filePath = MGDFileMgr.INST.CrrentFilePath;
					string fileName = MGDFileMgr.INST.CrrentFileName;
					string newVDFName = @filePath + @"\" + fileName + @"\";

					if(prevVDFName != newVDFName)
					{
						UsedDrwsFolder = newVDFName;
						DirectoryInfo newDrws = new DirectoryInfo(newVDFName);
						if(!newDrws.Exists)
							newDrws.Create();
						MoveUsedDrwsDirectory(prevVDFName, newVDFName);
					}

					//-------------Memory로 보유하는 VDF들 파일로 저장
					SaveAllUsedDrwFiles();
					//---------------------------


					ParaManager.Instance.SlabListStyleInCad.SaveToXMLFile();
					ParaManager.Instance.SymbolStyleInCad.SaveToXMLFile();

					string recentFileName = MGDFileMgr.INST.CurrentFullFileName;
					this._menuManager.AddRecentFileName(recentFileName);
				}
			}
			else
			{
				SaveAsVDrawPro();
			}

			return IsSaveAsSucceed;
		}
		/// <summary>
		/// In pre mode, or with no view, it loads a model after the save prompt and the license
		/// check. A failed load releases the lock and returns false. In CAD mode it shows a file
		/// dialog for dwg, dxf or dgn drawings and opens the chosen file as a new CAD view. Returns
		/// false only on a declined prompt, a failed check or a failed load, and true even when the
		/// file dialog is cancelled.
		/// </summary>
		public bool OpenProject()
		{
			if(_viewManager.SelectedView == null || _viewManager.SelectedView.IsPreMode) // is Model View
			{
				if(IsContinueWorkWhenCloseProject() == false)
				{
					return false;
				}
				if(ParaManager.Instance.PreferenceGeneral == null)
				{
					ParaManager.Instance.Init_Preference();
				}

				if(UIBaseService.INSTANCE.Check() == false)
				{
					return false;
				}

				
                gdbAdapter.T_LOCK_INFO lockInfo = UIBaseService.INSTANCE.LockAdapter.GetLockInfo();

				if(UIBaseService.INSTANCE.LockAdapter.IsWebLockType() == 1)
                {
                    this.IsPossibleUsingPremodule = true;
                    this.IsPossibleUsingCadmodule = true;
                    this.IsPossibleUsingRCOnly = true;
                    this.IsPossibleUsingSOnly = true;
                }
                else
                {
                    this.IsPossibleUsingPremodule = ((lockInfo.nOption & 1) != 0);
                    this.IsPossibleUsingCadmodule = ((lockInfo.nOption & 2) != 0);
                    this.IsPossibleUsingRCOnly = ((lockInfo.nOption & 4) != 0);
                    this.IsPossibleUsingSOnly = ((lockInfo.nOption & 8) != 0);
                }

				string userId = ""; 
				string userPw = "";
				UIBaseService.INSTANCE.LockAdapter.GetAuthUserPW(ref userId , ref userPw);
				this._userID = userId;

				if(DBManager.Instance.LoadFile(_isPossibleUsingRCOnly, _isPossibleUsingSOnly) == false)
				{
					UIBaseService.INSTANCE.LockAdapter.Release();
					return false;
				}
				this.RemoveBackupFiles();
				// Old copies are cleared before the opened file is copied, so tempfiles keeps only
				// the current project's copy.
				this.AddBackupFile(MGDFileMgr.INST.CurrentFullFileName);

				//CAD 패키지가 없을 때는 도면도 보지 못하도록 
				if(IsPossibleUsingCadmodule == false)
				{					
                    // Without the CAD module, drawing output is switched off for this model.
                    ParaManager.Instance.OutputOption.CADOption = OutCADOption.NONE;
				}

				// Clearing the UI resets the drawings folder to the temporary one, so the project
				// folder is assigned only afterwards.
				ClearUIAll();

				string fileName = MGDFileMgr.INST.CrrentFileName;
				string filePath = MGDFileMgr.INST.CrrentFilePath;
				// 파일 네임으로 VDF폴더 만들


				string newVDFName = @filePath + @"\" + fileName + @"\";
				DirectoryInfo newDrws = new DirectoryInfo(newVDFName);
				if(!newDrws.Exists)
					newDrws.Create();
				UsedDrwsFolder = newVDFName;
				
				// Note! CreateView 해줄 때 MenuMgr.VisibleCommands 가 먼저 불려야 한다.
				//일단 노드를 만들어서, SelectedView == null 이 되지 않도록 한다.
				IView mIView = CreateView(0, TC._K("MODEL_VIEW"), true, DISPLAYTYPE._PREMODEL, null);

				//Main Form 틀이 loading 되면 close()
				CloseSplashScreen();
				VisiblePanel(true);

				this._panelManager.DecoratePanelTree(PANELTYPE.MODELFLOOR);
				this._panelManager.DecoratePanelTree(PANELTYPE.MODELAXIS);

				//캐시(*.vdms)가 있는 경우 앞으로 Show시킨다.
				bool isModuleExist = CheckVDFFileExistion();

				if(isModuleExist == true)
				{
					this._panelManager.DecoratePanelTree(PANELTYPE.CADDRAWING);
					this._panelManager.DecoratePanelTree(PANELTYPE.CADLAYER);

					ShowInitialCADView();
				}

				this._menuManager.UpdateCommandStatus();
				//---------------------------Memory에 있는 VDF들을 Don't show 옵션에서 로드하기 위함
				_viewManager.SetActiveView(mIView.ViewKey);
				//---------------------------
				DBManager.Instance.UpdataActiveView();
				UpdateAppTitle(false);

				//#### View가 생성 된 다음에 호출되야함.
				this._isModifyDB = false;

				//######### Preference는 DB에 저장되지 않으므로 해준다. ########
				SetPreference();
				this._mainForm.UpdateComboUnitStatus(ParaManager.Instance.GetCurrentUnitLength());

				string recentFileName = MGDFileMgr.INST.CurrentFullFileName;
				this._menuManager.AddRecentFileName(recentFileName);
			}
			else
			{
				IMenuManager iMenuMgr = MenuMgr;					

					OpenFileDialogEx2 openDlg = new OpenFileDialogEx2();

                    openDlg.Filter = "All Drawing Files (*.dwg;*.dxf;*.dgn)|*.dwg;*.dxf;*.dgn";                    
                    
                    
                    openDlg.Multiselect = false;
                    
                    openDlg.DefaultExt = "dwg";
					openDlg.FilterIndex = 1;
					openDlg.RestoreDirectory = true;

					if(openDlg.ShowDialog() == DialogResult.OK)
					{
						string FileName = openDlg.FileName;
						if(File.Exists(FileName))
						{
							FileInfo fi = new FileInfo(FileName);

							// The current count of CAD views becomes the new view's ID, e.g. two
							// open CAD views give ID 2.
							int uniqueID = iMenuMgr.Manager.ViewMgr.CadViewCount;

                            string viewName = fi.Name;
							object attchedData = FileName;

							iMenuMgr.Manager.CreateView(uniqueID, viewName, false, DISPLAYTYPE._CADDRAW_, attchedData);
						}
					}
			}
			return true;
		}

		public int GetPanelGroupPreWidth()
		{
			return this._mainForm.GetPanelGroupPreWidth();
		}

		/// <summary>
		/// Opens the given file with the same license check and lock bits as NewProject, but
		/// without a save prompt; OpenProjectFromRecentlyFile asks before calling it. After
		/// loading, it updates backups, preferences, the unit combo and the recent list, and
		/// AutoExcute_Sub builds the UI.
		/// </summary>
		public bool OpenProject(string fileName)
		{
			if(UIBaseService.INSTANCE.Check() == false)
			{
				return false;
			}

			gdbAdapter.T_LOCK_INFO lockInfo = UIBaseService.INSTANCE.LockAdapter.GetLockInfo();

			if(UIBaseService.INSTANCE.LockAdapter.IsWebLockType() == 1)
			{
				this.IsPossibleUsingPremodule = true;
				this.IsPossibleUsingCadmodule = true;
                this.IsPossibleUsingRCOnly = true;
                IsPossibleUsingSOnly = true;
			}
			else
			{
				this.IsPossibleUsingPremodule =((lockInfo.nOption & 1)  != 0);
				this.IsPossibleUsingCadmodule =((lockInfo.nOption & 2)  != 0);
                this.IsPossibleUsingRCOnly = ((lockInfo.nOption & 4) != 0);
                this.IsPossibleUsingSOnly = ((lockInfo.nOption & 8) != 0);
			}

			string userId = ""; 
			string userPw = "";
			UIBaseService.INSTANCE.LockAdapter.GetAuthUserPW(ref userId , ref userPw);
			this._userID = userId;
            

            
            if(ParaManager.Instance.PreferenceGeneral == null)
            {
                ParaManager.Instance.Init_Preference();
            }

            if(DBManager.Instance.LoadFile(fileName, _isPossibleUsingRCOnly, _isPossibleUsingSOnly) == false)
            {
                UIBaseService.INSTANCE.LockAdapter.Release();
                return false;
            }

			this.RemoveBackupFiles();
			this.AddBackupFile(fileName);
            SetPreference();

            this._mainForm.UpdateComboUnitStatus(ParaManager.Instance.GetCurrentUnitLength());

            this._menuManager.AddRecentFileName(fileName);

			return AutoExcute_Sub();			
		}

		/// <summary>
		/// Skips the license check, the lock and the backups, and otherwise follows the pre-mode
		/// steps of OpenProject.
		/// </summary>
		public bool OpenProjectForTest(string mgdFileName)
		{
			if(ParaManager.Instance.PreferenceGeneral == null)
			{
				ParaManager.Instance.Init_Preference();
			}

            if(DBManager.Instance.LoadFile(mgdFileName, _isPossibleUsingRCOnly, _isPossibleUsingSOnly) == false)
            {
                return false;
            }

			if(IsPossibleUsingCadmodule == false)
			{					
                ParaManager.Instance.OutputOption.CADOption = OutCADOption.NONE;
			}

			ClearUIAll();

			string fileName = MGDFileMgr.INST.CrrentFileName;
			string filePath = MGDFileMgr.INST.CrrentFilePath;
			string newVDFName = @filePath + @"\" + fileName + @"\";
			DirectoryInfo newDrws = new DirectoryInfo(newVDFName);
			if(!newDrws.Exists)
				newDrws.Create();
			UsedDrwsFolder = newVDFName;
			
			// Note! CreateView 해줄 때 MenuMgr.VisibleCommands 가 먼저 불려야 한다.
			//일단 노드를 만들어서, SelectedView == null 이 되지 않도록 한다.
			IView mIView = CreateView(0, TC._K("MODEL_VIEW"), true, DISPLAYTYPE._PREMODEL, null);

			//Main Form 틀이 loading 되면 close()
			CloseSplashScreen();
			VisiblePanel(true);

			this._panelManager.DecoratePanelTree(PANELTYPE.MODELFLOOR);
			this._panelManager.DecoratePanelTree(PANELTYPE.MODELAXIS);

			this._menuManager.UpdateCommandStatus();
			//---------------------------Memory에 있는 VDF들을 Don't show 옵션에서 로드하기 위함
			_viewManager.SetActiveView(mIView.ViewKey);

			DBManager.Instance.UpdataActiveView();
			UpdateAppTitle(false);

			//#### View가 생성 된 다음에 호출되야함.
			this._isModifyDB = false;

			//######### Preference는 DB에 저장되지 않으므로 해준다. ########
			SetPreference();
			this._mainForm.UpdateComboUnitStatus(ParaManager.Instance.GetCurrentUnitLength());

			string recentFileName = MGDFileMgr.INST.CurrentFullFileName;
			this._menuManager.AddRecentFileName(recentFileName);

			return true;
		}

		/// <summary>
		/// Returns false if the save prompt returns false. Whether an MDI child was active is
		/// recorded before opening, because the open replaces the views.
		/// </summary>
		public bool OpenProjectFromRecentlyFile(string fileName)
		{
			if(IsContinueWorkWhenCloseProject()== false)
			{
				return false;
			}
			bool isPrevMode = (MainForm.ActiveMdiChild == null);
			bool result = OpenProject(fileName);

			// 새로 열어진 총괄도면이 화면에 아무런 표시가 없어서 그래픽 출력을 요청하도록 합니다.
			if(isPrevMode && _viewManager.SelectedView.ViewType == DISPLAYTYPE._PREMODEL)
			{
				AbstractDrawingView view = _viewManager.SelectedView as AbstractDrawingView;
				view.OnRegen();
			}

			return result;
		}

		/// <summary>
		/// Clears the UI, closes the splash screen, assigns the project drawings folder and builds
		/// the model trees. It then trims and shows the cached drawings and creates the model view
		/// last, so the model view is the selected one when UpdateAppTitle runs.
		/// </summary>
		private bool AutoExcute_Sub()
		{
			ClearUIAll();

			string fileName = MGDFileMgr.INST.CrrentFileName;
			string filePath = MGDFileMgr.INST.CrrentFilePath;
			// 파일 네임으로 VDF폴더 만들


			string newVDFName = @filePath + @"\" + fileName + @"\";

			//Main Form 틀이 loading 되면 close()
			CloseSplashScreen();

			DirectoryInfo newDrws = new DirectoryInfo(newVDFName);
			if(!newDrws.Exists)
				newDrws.Create();
			UsedDrwsFolder = newVDFName;

			this._panelManager.DecoratePanelTree(PANELTYPE.MODELFLOOR);
			this._panelManager.DecoratePanelTree(PANELTYPE.MODELAXIS);

			//캐시(*.vdms)가 있는 경우 앞으로 Show시킨다.
			bool isModuleExist = CheckVDFFileExistion();

			if(isModuleExist == true)
			{
				this._panelManager.DecoratePanelTree(PANELTYPE.CADDRAWING);
				this._panelManager.DecoratePanelTree(PANELTYPE.CADLAYER);

				ShowInitialCADView();
			}

			this._menuManager.UpdateCommandStatus();
					
			IView mIView = CreateView(0, TC._K("MODEL_VIEW"), true, DISPLAYTYPE._PREMODEL, null);

			UpdateAppTitle(false);

			return true;
		}

		/// <summary>
		/// Prompts only when the project is modified. Yes saves, through SaveProject when
		/// "&lt;FileName&gt;.mgd" exists and SaveAsProject otherwise, and returns the save result.
		/// No returns true, Cancel returns false, and any other answer keeps true.
		/// </summary>
		public bool IsContinueWorkWhenCloseProject()
		{
			bool res = true;

			if(_isModifyDB == true)
			{
				string msg = string.Format(TC._K("SAVEMODIFY"), MGDFileMgr.INST.CrrentFileName);
				DialogResult ret = MessageBoxEx.ShowInfomation(AppName, msg);

				if(ret == DialogResult.Yes)
				{
                    // DB가 파일로 저장되어 있는 상태에서 SaveProject(true) 해줘야 수정한 이력도 저장됩니다.
                    if (File.Exists(DBManager.Instance.FileName + ".mgd"))
                    {
                        res = this.SaveProject(true);
                    }
                    else
                    {
                        res = this.SaveAsProject(true);
                    }
				}
				else if(ret == DialogResult.No)
				{
					res = true;
				}
				else if(ret == DialogResult.Cancel)
				{
					res = false;
				}
			}
			return res;
		}
		#endregion

		#region - Auto Save -
		public int GetAutoSaveSeconds()
		{
			return myAutoSaveSeconds;
		}

		/// <summary>
		/// Stores the seconds and sets the timer interval in milliseconds, e.g. 600 gives 600000.
		/// The timer needs an interval of at least 1 ms, so zero minutes cannot be used. Enabled is
		/// copied from the current on flag, which is why SetAutoSaveOn must come first.
		/// </summary>
		public void SetAutoSaveSeconds(int nSeconds)
		{
			myAutoSaveSeconds = nSeconds;
			this._autoSaveTimer.Interval = nSeconds * 1000;
			this._autoSaveTimer.Enabled = this.myAutoSaveOn;
		}

		public bool GetAutoSaveOn()
		{
			return myAutoSaveOn;
		}

		/// <summary>
		/// Only stores the flag; the timer picks it up at the next SetAutoSaveSeconds.
		/// </summary>
		public void SetAutoSaveOn(bool bOn)
		{
			myAutoSaveOn = bOn;
		}

		private void OnAutoSaveEvent(object source, System.Timers.ElapsedEventArgs e)
		{
			if(this._isModifyDB)
			{
				this._isModifyDB = false;
				this.SaveProject(true);
			}
		}
		/// <summary>
		/// Does nothing when no change is pending. Otherwise it clears the flag before saving and
		/// brings the main form forward if needed. The flag is set back when the save fails, so the
		/// next tick retries.
		/// </summary>
		private void AutoSaveTimer_Tick(Object sender, EventArgs e)
		{
			if(this._isModifyDB)
			{
				this._isModifyDB = false;
				if(!MainForm.Focused)
					MainForm.Activate();
				this._isModifyDB = !this.SaveProject(true);
			}
		}

		public void SetBackupFileOn(bool bOn)
		{
			this._backupFile = bOn;
		}

		/// <summary>
		/// Renames the current project file to .bak, replacing an older backup; the last three
		/// characters are swapped, so "a.mgd" becomes "a.bak". Nothing happens when backups are off
		/// or the file does not exist yet.
		/// </summary>
		private void MakeBackupFile()
        {
            if (_backupFile)
            {
                string filePath
                    = MGDFileMgr.INST.CrrentFilePath + "\\" + MGDFileMgr.INST.CrrentFileName + ".mgd";
                if (File.Exists(filePath))
                {
                    string bakPath = filePath.Substring(0, filePath.Length - 3) + "bak";
                    if (File.Exists(bakPath))
                        File.Delete(bakPath);
                    File.Move(filePath, bakPath);
                }
            }
        }
        #endregion

        #region - Custom Exit blk Seq Start -
        /// <summary>
        /// Returns the LayoutFile folder beside the executable, creating it if absent.
        /// </summary>
        public string GetLayoutDirectory()
		{
			DirectoryInfo programDirInfo = new DirectoryInfo(Application.ExecutablePath).Parent;
			DirectoryInfo layoutDirInfo = new DirectoryInfo(programDirInfo.FullName + @"\LayoutFile");

			if(!layoutDirInfo.Exists)
			{
				layoutDirInfo.Create();
			}
			return layoutDirInfo.FullName;
		}
		#endregion

		#region - Lic Func -
		private bool RunLkCheck()
		{
			return true;
        }
        #endregion

        #region - Language -
        /// <summary>
        /// The resource language changes first, so menus and panels read the new texts when they
        /// rebuild.
        /// </summary>
        public void ChangeLanguage(string language)
        {
            TC.INSTANCE.ChangeLanguage(language);
            this._menuManager.ChangeLanguage();
            this._panelManager.ChangeLanguage();
        }
        #endregion

        #region - 라이센스 인스턴스 존재검사 -
        public bool ExistLkInstance()
        {
            return UIBaseService.ExistInstance();
        }
        #endregion

		#region - 정규화 테스트 -
		// 게이지 보기 위해 추가
		public void MakeDrawingsForTest(string saveFolderPath, UpdateMDManager.UpdateProgressEventHandler progressMethod)
		{
			// The progress handler is attached before Run, so every progress event reaches the
			// caller.
			MakeDrawingsForTest makeDrawings = new MakeDrawingsForTest();
			makeDrawings.UpdateProgress += progressMethod;
			makeDrawings.Run(saveFolderPath);
		}

		#endregion
		/// <summary>
		/// Copies the file into tempfiles under the per-user base folder, creating the folder and
		/// replacing an existing copy with the same name; a missing source is skipped.
		/// </summary>
		private void AddBackupFile(string fileName)
		{
			FileInfo fi = new FileInfo(fileName);
			if(fi.Exists)
			{
				FileInfo targetFile = new FileInfo(_appdataPath + @"\tempfiles\" + fi.Name);
				if(!targetFile.Directory.Exists)
				{
					targetFile.Directory.Create();
				}
				if(targetFile.Exists)
				{
					targetFile.Delete();
				}
				fi.CopyTo(targetFile.FullName);
			}
		}
		/// <summary>
		/// Deletes every file in tempfiles after clearing its read-only flag; files that cannot be
		/// deleted are skipped silently.
		/// </summary>
		private void RemoveBackupFiles()
		{
			DirectoryInfo di = new DirectoryInfo(_appdataPath + @"\tempfiles");
			if(di.Exists)
			{
				foreach(FileInfo file in di.GetFiles())
				{
					try
					{
						file.IsReadOnly = false;
						file.Delete();
					}
					catch
					{}
				}
			}
		}
    }
}
