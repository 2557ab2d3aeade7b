/*
 * Keeps a table of document view windows keyed by view-key strings and routes the command-line
 * text typed for CAD drawing views. Create and CreateCADView build each view through ViewFactory,
 * store it in the table and hook its Closing, FormClosed and Activated events, so the table, the
 * window menu and the saved drawing files follow the views as they close. RunCadCommand uses the
 * shared CadCommandManager to decide whether the text starts a registered command, repeats the
 * last one, cancels, or is input for the command already running in the selected view. Several
 * methods read a view's type and ID back out of its key at fixed character positions, which relies
 * on the layout MakeUniqueViewKey produces. Initialize also checks the registry entries of the
 * drawing ActiveX and converter components and registers them when they are missing; the converter
 * check reads settings that the ActiveX check loads first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Display;
using Microsoft.Win32;
using MiviTro.Serialize;
//..길이측정
using NORBEVIA.CAD.Entities;
//..각도측정
using MiviTro.Actions;
using MiviTro.Geometry;
//..line(2P) vLine.draw함수에서 가장 가까운 점 찾기
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.Constants;
//..속성보기
using NORBEVIA.CAD.Base;
using MiviTro.Render;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// Summary description for ViewManager.
    /// </summary>
    public class ViewManager : IViewManager
    {
        private UIManager				_manager		;	// Pointer UIManager object
        /// <summary>
        /// Maps each view key to its IView; every stored value is also cast to AbstractView, so
        /// ViewFactory must return forms of that kind.
        /// </summary>
        private Hashtable				_viewTable		;	// 해쉬테이블
        /// <summary>
        /// Counted up in Create and reset to zero only by Initialize.
        /// </summary>
        private int						_modelViewCount	;	// 모델화면의 개수
        private int						_cadViewCount	;	// 캐드화면의 개수
        /// <summary>
        /// Set directly by Create, CreateCADView, the model-view close path and
        /// ActivateView_Closed, which bypasses the notifications the SelectedView setter sends.
        /// </summary>
        private AbstractView			_activateView	;	// 현재 활성화 되어 있는 화면

        private VIEWSELECTOPTION		_viewSelectOption			;   // 탭에  작업 환경을 설정합니다.
        /// <summary>
        /// Holds the last option that was not Inactive, so a caller can return to the working mode
        /// after an inactive spell.
        /// </summary>
        private VIEWSELECTOPTION		_previousViewSelectOption	;   // 탭에  작업 환경을 설정합니다.

        private CadCommandManager	    _cadCmdMgr		;

        /// <summary>
        /// Created at the start of CheckVDProOCXFileRegistryPath and read afterwards by
        /// CheckFileConverterRegistryPath, so the two checks must run in that order.
        /// </summary>
        private RegisterVDrawAssembly	_registerVDrawAssembly;

        /// <summary>
        /// MGD 파일 Clear할 때 모델 화면을 닫을 수 있는지 여부
        /// </summary>
        bool possibleCloseModelView;
        /// <summary>
        /// Key of the most recently created model view; GetModelViewSize looks it up.
        /// </summary>
        string _modelViewKey = "";

        public ICadCommandManager cadCmdMgr
        {
            get
            {
                return _cadCmdMgr;
            }
            set
            {
                // A value that is not a CadCommandManager throws InvalidCastException here.
                _cadCmdMgr = (CadCommandManager)value;
            }
        }

        #region ▣ Constructor, Destructor

        /// <summary> 
        /// Default constructor
        /// </summary>
        public ViewManager ()
        {
            // This constructor leaves _manager null, so members that reach the UIManager, such as
            // the SelectedView setter and SetMousePosition, need the other constructor.
            _cadCmdMgr = new CadCommandManager();
            Initialize();
        }

        /// <summary>
        /// Construct ViewManager with UIManager
        /// </summary>
        /// <param name="mgr">pointer UIManager</param>
        public ViewManager (UIManager mgr)
        {
            _cadCmdMgr = new CadCommandManager();
            _manager = mgr;
            Initialize();
        }

        #endregion

        #region ▣ Properties 

        /// <summary>
        /// 캐드화면의 개수
        /// </summary>
        public int CadViewCount
        {
            get { return (this._cadViewCount)   ; }
        }

        /// <summary>
        /// 모델화면의 개수
        /// </summary>
        public int PreViewCount
        {
            get { return (this._modelViewCount) ; }
        }

        /// <summary>
        /// Pointer UIManager object
        /// </summary>
        public IUIManager Manager
        {
            get{ return _manager; }
        }

        /// <summary>
        /// Activate the current view
        /// </summary>
        public AbstractView SelectedView
        {
            get { return this._activateView; }
            set { 
                // The new value must not be null, because its Name is read for the notification
                // below; the menu status is refreshed before the other parts are told about the
                // change.
                this._activateView = value;
                _manager.MenuMgr.UpdateCommandStatus();
                //focus바뀔때마다 DBMode 화면 쓰레드들과의 관계를 알 수 있도록 Activate된 화면의 매니저 이름을 알려줌.(매니저 나중에 Clear되므로)
				UpdateMDManager.UpdateMDEventArgs arg = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGEACTIVATEVIEW, _activateView.Name, null);
				UpdateMDManager.INSTANCE.NotifyUpdateMD(this, arg) ;
                _manager.UpdateAppTitleSelectedView();
            }
        }

        /// <summary>
        /// View Selection Option 
        /// </summary>
        public VIEWSELECTOPTION ViewSelectOption
        {
            get { return (this._viewSelectOption); }
            set {
                // Example: with current option A, setting Inactive stores A as previous; setting B
                // next leaves the previous option at A, because the current option was Inactive.
                if (_viewSelectOption != VIEWSELECTOPTION.Inactive)
                    this._previousViewSelectOption = this._viewSelectOption;
                this._viewSelectOption = value;
            }
        }

        /// <summary>
        /// 이전 옵션을 보관하고 있는 변수 
        /// </summary>
        public VIEWSELECTOPTION PreviousViewSelectOption
        {
            get { return (this._previousViewSelectOption); }
            set { this._previousViewSelectOption = value; }
        }

        #endregion

        #region ▣ Public Methods

        /// <summary>
        /// 문서 뷰 객체를 생성, 해쉬 테이블에 등록하고 문서 뷰 객체를 반환
        /// 등록된 문서 뷰 객체는 삭제 전 까지 유효하다
        /// The PreView Initialize
        /// </summary>
        public void Initialize()
        {
            // Calling this again empties the table and the counts but does not close the views
            // that were in it.
            if (this._viewTable == null)
            {
                this._viewTable = new Hashtable();
            }
            else 
            {
                this._viewTable.Clear();	// 문서 뷰 객체를 해쉬 테이블에 저장한다.
            }

            _modelViewCount	= 0;
            _cadViewCount	= 0;

            //values
            this._activateView = null;

            // Runs the ActiveX check first because it creates _registerVDrawAssembly, which the
            // converter check dereferences.
            CheckVDProOCXFileRegistryPath();
            CheckFileConverterRegistryPath();

			// 전체 UI Clear후 이벤트 받음 
			UpdateMDManager.INSTANCE.OnUpdateMD +=new UpdateMDManager.UpdateMDEventHandler(OnUpdateMD);
        }

		/// <summary>
		/// Only the remove-all update is handled; every other status is ignored.
		/// </summary>
		private void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			switch(args._updateStatus)
			{
				case D_UIUPDATE._REMOVEDUIALL:
					if(DBManager.Instance.DBExist("MGD_DB")) 
					{
						AxisDraw.INST(0).InitializeData();
                        // Only this message grants permission to close the model view, and
                        // ActivateView_Closing uses that permission up for a single close.
                        if (args._message == "RemoveUIAll_IncludeModelView")
                        {
                            // 모델 화면을 닫을 수 있도록 한다.
                            possibleCloseModelView = true;
                        }
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Model View를 생성한다.
		/// Create the PreView with an underlying view
		/// </summary>
		/// <param name="viewKey">key to the view</param>
		/// <param name="viewName">View name to be displayed</param>
		/// <param name="isPreMode">Check it is the ModelView</param>
		/// <param name="type">modeling view type</param>
		/// <returns></returns>
		public IView Create(string  viewKey , string  viewName, bool isPreMode, DISPLAYTYPE type)
        {
            string key;

            string msg = "Start UIManager Create( {0}, {1}, {2}, DISPLAYTYPE.{3} )";
            key = String.Format(msg, viewKey, viewName, isPreMode, type);
            LogManager.Instance.LogFile.WriteLine(key);

            // Only model and CAD drawing views are counted. A key that is already in the table
            // makes Hashtable.Add throw ArgumentException after the view has been built and
            // initialized.
            switch (type)
            {

                case DISPLAYTYPE._PREMODEL:
                    this._modelViewCount = this._modelViewCount + 1;
                    this._modelViewKey = viewKey;
                    break;
                case DISPLAYTYPE._CADDRAW_:
                    this._cadViewCount = this._cadViewCount + 1;
                    break;
            } // end switch
            /// Factory 클래스에 View Type을 결정합니다.
            IView aView = ViewFactory.Create(viewName, type);
            /// View를 초기합니다.
            aView.Initialize(this, viewKey, viewName, isPreMode, type);
            /// Factory 클래스에 가지고 있게 합니다.
            this._viewTable.Add(viewKey, aView);
            // The active view is set directly, not through SelectedView, so no menu refresh or
            // update notification is sent for a new view.
            this._activateView = aView.GetThis();

            // These handlers keep the table and window menu in step once the user closes or
            // switches views.
            this._activateView.Closing		+= new System.ComponentModel.CancelEventHandler(ActivateView_Closing  );
            this._activateView.FormClosed	+= new FormClosedEventHandler					(ActivateView_Closed   );
            this._activateView.Activated    += new System.EventHandler						(ActivateView_Activated);

            msg = "End UIManager Create( {0}, {1}, {2}, DISPLAYTYPE.{3} )";
            key = String.Format(msg, viewKey, viewName, isPreMode, type);
            LogManager.Instance.LogFile.WriteLine(key);

            /// 문서 뷰 객체를 반환 
            return aView;
        }

        public IView CreateCADView(string viewKey, string viewName)
        {
            string name = viewName;
            // Unlike Create with _CADDRAW_, this path does not add to the CAD view count or write
            // log lines; a duplicate key still throws when the view is added to the table.
            IView aView = ViewFactory.Create(viewName, DISPLAYTYPE._CADDRAW_);

            /// View를 초기합니다.
            aView.Initialize(this, viewKey, viewName, false, DISPLAYTYPE._CADDRAW_);

            /// Factory 클래스에 가지고 있게 합니다.
            this._viewTable.Add(viewKey, aView);
            this._activateView = aView.GetThis();
            this._activateView.Closing += new System.ComponentModel.CancelEventHandler(ActivateView_Closing);
            this._activateView.FormClosed += new FormClosedEventHandler(ActivateView_Closed);
            this._activateView.Activated += new EventHandler(ActivateView_Activated);

            // The previously saved drawing is loaded only after the view is registered and wired,
            // using the view name as the file name.
            Manager.LoadUsedDrwFile(name, this._activateView as AbstractDrawingView);

            return aView;
        }


        /// <summary>
        /// 모델화면의 크기를 반환
        /// </summary>
        /// <returns>Size</returns>
        public Size GetModelViewSize()
        {
            // Returns 0×0 when no model view has been created or its key has since left the table.
            Size returnSize = new Size(0, 0);
            if (_modelViewKey != null && this._viewTable.Contains(_modelViewKey))
            {
                AbstractView _currentView = (AbstractView)this._viewTable[_modelViewKey];
                Size size = _currentView.Size;
                returnSize = new Size(size.Width, _currentView.Size.Height);
            }
            return returnSize;
        }

        /// <summary>
        /// 해당 view 가 있는지 확인한다.
        /// </summary>
        /// <param name="view">view</param>
        /// <returns>true : 있음, false : 없음</returns>
        public bool IsExistView(AbstractView view)
        {
            // The view itself must not be null, since its key is read first.
            string viewKey = view.ViewKey;
            return this._viewTable.Contains(viewKey);
        }

        public bool IsExistView(string viewKey)
        {
            return this._viewTable.Contains(viewKey);
        }

        /// <summary>
        /// 현재 활성화 된 View의 ID를 반환한다.
        /// </summary>
        /// <returns></returns>
        public int? GetUniqueIDOfCurrentView()
        {
            // Everything after the first 12 characters of the key is read as the ID, which is a
            // three-letter prefix plus a nine-letter display type. MakeUniqueViewKey(7, true,
            // DISPLAYTYPE._PREFLOOR) gives "PREELEVATION7", which yields 7. A key shorter than 12
            // characters makes Substring throw.
            string viewKey = SelectedView.ViewKey;
            string strID = viewKey.Substring(12);
            return CheckString.ConvertToInt32(strID);
        }

        /// <summary>
        /// Set the view current 
        /// </summary>
        /// <param name="viewKey">key to view</param>
        public void SetActiveView (string viewKey )
        {
            // An unknown key is ignored without error.
            if(this._viewTable.Contains(viewKey))
            {
                IView aView = (IView) this._viewTable[viewKey];
                aView.SetActiveView();
            }
        }

        public void Read(Object data)
        {

        }

        /// <summary>
        /// View 를 삭제한다.
        /// </summary>
        /// <param name="viewKey">View Key</param>
        public void Delete(string viewKey)
        {
            // Only drops the table entry; the window stays open, and a missing key is a no-op for
            // Hashtable.Remove.
            this._viewTable.Remove (viewKey);

        }

        public void RemoveActivateView()
        {
            // Removes the selected view's key but neither closes the window nor clears the active
            // view; a null SelectedView throws here.
            string viewKey = SelectedView.ViewKey;
            if(this._viewTable.Contains(viewKey))
            {
                this._viewTable.Remove (viewKey);
            }
        }

        public void SetMousePosition(double[] pos)
        {
            this._manager.SetMousePosition(pos);
        }

        public void GetMousePosition(ref double[] pos)
        {

        }


        public void SetStatusBar(string statusBarName, bool isToggleOn)
        {  
            // Nothing happens when no view is active or the active view has no status bar.
            if(_activateView != null )
            {              
                if(_activateView.HasStatusBar())
                {
                    _activateView.SetStatusBar(statusBarName,isToggleOn);
                }
            }
        }

        public void RunCadCommand(string cadCmd)
        {
            // Each call takes one line of command-line text. Registered commands are handled in
            // the first branch while no command is waiting for input. Everything else is treated
            // as input for the command running in the selected CAD view.
            TextBoxBase cadCommandLine      = Manager.PanelMgr.GetCadCommandLine();
            RichTextBox lstCommandEdit      = Manager.PanelMgr.GetlstCommandEdit();
            Label       cadCommandPrompt    = Manager.PanelMgr.GetCadCmdLabel();

            CadDrawingView _cadView         = this.SelectedView as CadDrawingView;
            // The upper-cased copy is used for every comparison. The trimmed copy keeps the user's
            // letter case for text entry later on.
            string _originCadCmd            = cadCmd.Trim();
            cadCmd                          = cadCmd.ToUpper();
            // A selected view that is not a CadDrawingView is never in an open loop. While the
            // view is in an open loop, even registered commands go to the else branch as input
            // for the running command.
            if (_cadCmdMgr.IsCommand(cadCmd) == true && (_cadView == null || !_cadView.isOpenLoop()))
            {
                
                // An empty entry, ENTER, SPACE or a single space repeats the previous command when
                // one exists; otherwise the empty word itself goes on.
                if (cadCmd == "ENTER" || cadCmd == " " || cadCmd.Length == 0 || cadCmd == "SPACE")
                {
                    if (this._cadCmdMgr.PreviusCommand != null)
                        cadCmd = this._cadCmdMgr.PreviusCommand;
                }
                else if (cadCmd == "CANCEL")
                {
                    // The cancelled line is echoed into the history with its prompt and the cancel
                    // marker before the view drops its command.
                    lstCommandEdit.AppendText("\n" + cadCommandPrompt.Text + cadCommandLine.Text + TC._K("*CANCEL*"));
                    if (_cadView != null)
                        _cadView.CancelCommand();
                    return;
                }

                if (cadCmd != "CANCEL" || cadCmd != "ENTER" || cadCmd != " "
                    || cadCmd != "" || cadCmd != "SPACE")
                {
                    this._cadCmdMgr.CurrentCommand = cadCmd;
                }

                // A non-empty menu command runs through the menu manager and ends the call; the
                // checks that follow only cover words this lookup leaves unmapped.
                string _menuCommand = this._cadCmdMgr.GetMenuCommandFromCadCmd(cadCmd);
                if (_menuCommand.Length > 0)
                {
                    Manager.MenuMgr.RunCommand(_menuCommand);
                    return;
                }

                //명령어가 등록되어 있지 않으면 강제 실행(CadCmdMgr 에서 정의해서 있어야 하는데 귀찮아서)
                if (cadCmd == "DIMLINEAR")
                { Manager.MenuMgr.RunCommand("cadDimLinear"); return; }
                if (cadCmd == "DIMHORIZONTAL")
                { Manager.MenuMgr.RunCommand("cadDimHorizontal"); return; }
                if (cadCmd == "DIMALIGNED")
                { Manager.MenuMgr.RunCommand("cadDimAligned"); return; }
                if (cadCmd == "DIMORDINATE")
                { Manager.MenuMgr.RunCommand("cadDimOrdinate"); return; }
                if (cadCmd == "DIMRADIUS")
                { Manager.MenuMgr.RunCommand("cadDimRadius"); return; }
                if (cadCmd == "DIMDIAMETER")
                { Manager.MenuMgr.RunCommand("cadDimDiameter"); return; }
                if (cadCmd == "DIMANGULAR")
                { Manager.MenuMgr.RunCommand("cadDimAngular"); return; }
                if (cadCmd == "DIMBASELINE")
                { Manager.MenuMgr.RunCommand("cadDimBaseline"); return; }
                if (cadCmd == "DIMCONTINUE")
                { Manager.MenuMgr.RunCommand("cadDimContinue"); return; }
                if (cadCmd == "QLEADER")
                { Manager.MenuMgr.RunCommand("cadDimLeader"); return; }
                if (cadCmd == "TOLERANCE")
                { Manager.MenuMgr.RunCommand("cadDimTolerance"); return; }
                if (cadCmd == "DIMCENTER")
                { Manager.MenuMgr.RunCommand("cadDimCenterMark"); return; }
                if (cadCmd == "DIMSTYLE")
                { Manager.MenuMgr.RunCommand("cadDimStyle"); return; }
                if (cadCmd == "DIMOVERRIDE")
                { Manager.MenuMgr.RunCommand("cadDimOverride"); return; }
                if (cadCmd == "DIMUPDATE")
                { Manager.MenuMgr.RunCommand("cadDimUpdate"); return; }
                if (cadCmd == "DIMEDIT")
                { Manager.MenuMgr.RunCommand("cadDimAlignTextHome"); return; }
                if (cadCmd == "DIMTEDIT")
                { Manager.MenuMgr.RunCommand("cadDimAlignTextAngle"); return; }


                // A registered word with no menu mapping and no fixed mapping only resets the
                // prompt.
                lstCommandEdit.AppendText("\n" + TC._K("COMMAND"));
                cadCommandPrompt.Text = TC._K("COMMAND");

            }
            else if(_cadCmdMgr.IsCommand(cadCmd) == false || _cadView.isOpenLoop())
            {
                //Edit Box 엔터로 확정을 요하는 경우(CAD 명령 실행 등등)
                if (cadCmd == "CANCEL" || cadCmd == "ENTER" || cadCmd == " "
                   || cadCmd.Length == 0 || cadCmd == "SPACE")
                {
                    // Here the input is a control word (CANCEL, ENTER, SPACE, a space or empty)
                    // for a running command; with no CAD view selected, or for ENTER, SPACE or a
                    // space, nothing is done.
                    if (_cadView != null)
                    {
                        // An empty entry goes to the view's current command entity if there is
                        // one, otherwise to the view itself, and it is not echoed.
                        if (cadCmd.Length == 0)
                        {
                            CADCommand paramEntity = _cadView.CurEntity;

                            if (paramEntity != null)
                            {
                                paramEntity.PosCommandString(cadCmd);
                                return;
                            }
                            else
                            {
                                _cadView.PosCommandString(cadCmd);
                                return;
                            }
                        }
                        // Inside an open loop CANCEL goes to the running entity or view as input;
                        // otherwise the view cancels and the prompt and input box are reset.
                        if (cadCmd == "CANCEL")
                        {
                            if (_cadView.isOpenLoop())
                            {
                                CADCommand paramEntity = _cadView.CurEntity;

                                if (paramEntity != null)
                                {
                                    paramEntity.PosCommandString(cadCmd);
                                    return;
                                }
                                else
                                {
                                    _cadView.PosCommandString(cadCmd);
                                    return;
                                }
                            }
                            else
                            {
                                _cadView.CancelCommand();
                                lstCommandEdit.AppendText("\n" + cadCommandPrompt.Text + cadCommandLine.Text + TC._K("*CANCEL*"));
                                cadCommandPrompt.Text = TC._K("COMMAND");
                                cadCommandLine.Text = "";
                                return;
                            }

                        }
                    }
                }
                else
                {
                    // Ordinary input such as coordinates or values; it is passed on only when the
                    // check below returns exactly "OK".
                    if (_cadView != null)
                    {
                        //일반좌표인경우 CadDrawingView 가 activeForm 이다.
                        CadDrawingView _cadDrawingView = (CadDrawingView)this.SelectedView;
                        string result = null;
                        //길이측정, 요소속성보기, 부재배치각 입력시
                        CADCommand _paramEntity = _cadDrawingView.CurEntity;
                        // Without a current entity, input counts as valid only while the current
                        // command is registered and the view is in an open loop; otherwise an
                        // unknown-command message is built around the entered word.
                        if (_paramEntity == null)
                        {
                            if (_cadCmdMgr.IsCommand(_cadCmdMgr.CurrentCommand))
                            {
                                //스냅시 바운더리 박스의 콤보선택
                                if (_cadDrawingView.isOpenLoop()) { result = "OK"; }
                                else
                                    result = TC._K("UNKNOWNCOMMAND") + "「" +
                                         cadCmd + "」";
                            }
                            else
                            {
                                result = TC._K("UNKNOWNCOMMAND") + "「" +
                                     cadCmd + "」";
                            }
                        }
                        else
                        {
                            result = _paramEntity.GetComnandErr(cadCmd);
                        }

                        // Any result other than "OK" is shown as an error line after the echoed
                        // input, and the input box is cleared.
                        if (result.CompareTo("OK") == 0)
                        {
                            if (_paramEntity != null)
                            {
                                //TEXT 명령어 실행시 String 을 넘김 ( 화살표 특수문자와 공백문자EnterKey)
                                if (this._cadCmdMgr.CurrentCommand == "TEXT" ||
                                    this._cadCmdMgr.CurrentCommand == "CHANGE")
                                {
                                    // For TEXT and CHANGE, the original-case text is sent when the
                                    // prompt equals TC._K("TEXT:") or its first eight characters
                                    // equal TC._K("NEWTEXT"). A prompt of eight or fewer
                                    // characters leaves the second check comparing an empty
                                    // string. Otherwise the upper-cased input is sent.
                                    string textCmdCheck = "";
                                    //Prompt 가 새줄생성이 TEXT 입력시에는 포인트를 정하고 바뀔시 상관없음.     
                                    if (cadCommandPrompt.Text.Length > 8)
                                    {
                                        textCmdCheck = cadCommandPrompt.Text.Substring(0, 8);
                                    }
                                    if (cadCommandPrompt.Text.ToUpper() == TC._K("TEXT:")
                                        || textCmdCheck == TC._K("NEWTEXT"))
                                    {

                                        _paramEntity.PosCommandString(_originCadCmd);
                                    }
                                    else
                                    {
                                        _paramEntity.PosCommandString(cadCmd);
                                    }
                                }//text
                                else
                                {
                                    _cadView.isclipCopy = true;
                                    _paramEntity.PosCommandString(cadCmd);
                   
                                }
                            }
                            else
                            {
                                // With no current entity the valid input goes to the view.
                                _cadView.PosCommandString(cadCmd);
                            }
                        }
                        else
                        {
                            // The rejected input is echoed with its prompt before the error text.
                            lstCommandEdit.AppendText("\n" + cadCommandPrompt.Text + cadCommandLine.Text);
                            cadCommandLine.Text = "";
                          
                            lstCommandEdit.AppendText("\n" + result);
                           
                           
                        }
                    }
                }
            }
        }

        public void CadPrompt(string text)
        {
            // Shows a new prompt and clears whatever was typed, so the next entry starts empty.
            Label cadCommandPrompt          = Manager.PanelMgr.GetCadCmdLabel();
            TextBoxBase cadCommandLine      = Manager.PanelMgr.GetCadCommandLine();

            cadCommandPrompt.Text = text;
            //입력 textbox 를 clear 한다.
            cadCommandLine.Text = "";
        }

        public void AddcmdEditLast(string text)
        {
            RichTextBox lstCommandEdit      = Manager.PanelMgr.GetlstCommandEdit();
            TextBoxBase cadCommandLine      = Manager.PanelMgr.GetCadCommandLine();
            Label cadCommandPrompt          = Manager.PanelMgr.GetCadCmdLabel();

            // Echoes the finished prompt and input into the history, with the cancel marker when
            // the current command is CANCEL, then returns the prompt to the command state.
            if (_cadCmdMgr.CurrentCommand == "CANCEL")
            { 
                lstCommandEdit.AppendText("\n" + cadCommandPrompt.Text + cadCommandLine.Text + TC._K("*CANCEL*"));
            }
            else
            {
                lstCommandEdit.AppendText("\n" + cadCommandPrompt.Text + cadCommandLine.Text);
            }
            
            //cmdeidt box 내용을 cadCommandLine로 초기 입력. 
            //윈도우 버전 와 CAD버전만 다르면 무조건 라인이 새로생기는 불편함이있다. commandPromt,input 을 클리어하는것이 현재로썬 최선이다. 
            cadCommandPrompt.Text = TC._K("COMMAND");
            cadCommandLine.Text = "";
        }


        /// <summary>
        /// 문서뷰용의 유니크한 키를 만든다.
        /// </summary>
        /// <param name="uniqueID">uniqueID</param>
        /// <param name="isPreMode">true : "PRE", false : "CAD"</param>
        /// <param name="dispType">화면의 타입</param>
        public string MakeUniqueViewKey(int uniqueID, bool isPreMode, DISPLAYTYPE dispType)
        {
            // The key is a three-letter prefix, the enum name and the ID; with the nine-character
            // type names used here, for example MakeUniqueViewKey(4, true, DISPLAYTYPE._PREAXISS)
            // gives "PRE_PREAXISS4". Other code reads characters 3 to 11 as the type and the rest
            // as the ID.
            string prefix = (isPreMode) ? "PRE" : "CAD";
            string key = prefix + dispType.ToString() + uniqueID.ToString();
            if (dispType == DISPLAYTYPE._CADDRAW_)
            {
                // CAD keys get year, month and day, then an underscore, hour and minute appended
                // with no zero padding, so two CAD views with the same ID created at different
                // times get different keys.
                DateTime now = DateTime.Now;
                string nowStringKey = String.Format("{0}{1}{2}_{3}{4}", now.Year, now.Month, now.Day, now.Hour, now.Minute);
                key = key + nowStringKey;
            }
            return key;
        }

        /// <summary>
        /// Activate view 가 갖고 있는 Object 를 Key 로 만들어서 삭제한다.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">information about the element that fired the event</param>
        private void ActivateView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the window closes; setting e.Cancel keeps the window open and leaves its
            // table entry in place.
            AbstractView aView = sender as AbstractView;

            if(aView.ViewType == DISPLAYTYPE._PREMODEL ) 
            {
                // The model view closes only after a remove-all update granted permission; the
                // flag is cleared so the next close is refused again.
                if (!possibleCloseModelView)
                {
                    e.Cancel = true;
                    return;
                }
                _activateView = null;
                possibleCloseModelView = false;
            }

            if (aView.ViewType == DISPLAYTYPE._PREAXIS_)
            {
                // An axis view cannot close while the panel still holds its axis control.
                if (this._manager.PanelMgr.DoesAxisControlExist)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // A cancel set by an earlier handler of the same event also skips the cleanup.
            if(e.Cancel == false)
            {
                string viewKey = aView.ViewKey;
                if(this._viewTable.Contains(viewKey))
                {

                    this._viewTable.Remove (viewKey);
                    //윈도우 메뉴에서 View Name 지우기
                    MenuFactory.RemoveViewNameInWindow(viewKey);
             
                    // Only CAD drawing views have their drawing saved as they close, after the key
                    // has left the table and the window menu.
                    if (aView.ViewType == DISPLAYTYPE._CADDRAW_)
                    {
                        Manager.SaveUsedDrwFile(aView as AbstractDrawingView);
                    }
                }
            }
        }

        /// <summary>
        /// A closed view that is still the selected one stops being selected. The main window's
        /// active child, which took its place, is activated so that the main window's
        /// MdiChildActivate selects it: the close itself may hand over the activation without
        /// that event.
        /// </summary>
        private void ActivateView_Closed(object sender, FormClosedEventArgs e)
        {
            if (_activateView != sender) return;
            _activateView = null;
            Form next = _manager.MainForm.ActiveMdiChild;
            if (next != null) next.Activate();
        }

        /// <summary>
        /// Counts entries whose key carries the model type at positions 3 to 11; a key shorter than
        /// 12 characters makes Substring throw.
        /// </summary>
        private int GetCountPreModelView()
        {
            int preModelViewCount = 0;
            IDictionaryEnumerator it = this._viewTable.GetEnumerator();
            while (it.MoveNext())
            {
                string viewKey = (string)it.Key;
                string viewMode = viewKey.Substring(3, 9);
                if (viewMode == DISPLAYTYPE._PREMODEL.ToString())
                {
                    preModelViewCount++;
                }
            }
            return preModelViewCount;
        }

        /// <summary>
        /// 현재 활성화 되어 있는 뷰를 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateView_Activated(object sender, System.EventArgs e)
        {

            // The view's node is selected in the panel only while the view is visible.
            AbstractView aView = sender as AbstractView;
            if (aView != null && aView.Visible)
            {
                UIManager.INSTANCE.PanelMgr.SelecteNodeOfActivateView(aView);
            }

            if (aView != null)
            {
                // Only CAD, floor and axis views carry snap and order toggles; their stored states
                // are copied to the main status bar so it matches the view just activated.
                if (aView.ViewType == DISPLAYTYPE._CADDRAW_ ||
                    aView.ViewType == DISPLAYTYPE._PREFLOOR ||
                    aView.ViewType == DISPLAYTYPE._PREAXIS_)
                {

                    bool isToggleOnSnap = false;
                    bool isToggleOnOsnap = false;
                    bool isToggleOnEorder = false;
                    bool isToggleOnCorder = false;
                    //정보변경
                    aView.GetStatusBarInfo(ref isToggleOnSnap,
                        ref isToggleOnOsnap, ref isToggleOnEorder, ref isToggleOnCorder);

                    // The drawing control's cursor is reset to the arrow on each activation of
                    // these views.
                    aView.MiviTroObj.MousePointer = VDrawI5.VdConstMouse.VDIDC_ARROW;

                    _manager.SetStatusBarInfo(isToggleOnSnap, isToggleOnOsnap
                        , isToggleOnEorder, isToggleOnCorder);
                }
            }
        }

        /// <summary>
        /// 모든 뷰를 검색하여 Axis 객체를 다시 정의한다.
        /// </summary>
        public void ModifyView_AxisSections()
        {
            // The single Axis variable is reused for every lookup and filled by reference each
            // time.
            Axis axis = null;
            ArrayList removeViews = new ArrayList();

            IDictionaryEnumerator it = this._viewTable.GetEnumerator();
            while (it.MoveNext())
            {
                string viewKey = (string)it.Key;
                IView view = (IView)it.Value;
                string viewType = viewKey.Substring(3, 9);

                // Axis Type 의 화면을 찾는다.
                if (viewType == DISPLAYTYPE._PREAXISS.ToString())
                {
                    // Non-CAD keys end in the numeric ID, so parsing from position 12 gives the
                    // axis number; a non-numeric tail makes Int32.Parse throw.
                    int axisNo = Int32.Parse(viewKey.Substring(12));

                    // 축 정보를 에서 화면 제목을 수정한다.
                    if (DBManager.Instance.GetAxis(axisNo, ref axis))
                    {
                        if (axis.Name.Length != 0)
                        {
                            view.ViewName = axis.Name;
                        }
                        else
                        {
                            // Views of an axis that now has an empty name are marked for closing;
                            // views whose axis lookup fails are left unchanged.
                            removeViews.Add(viewKey);
                        }
                    }
                }
            }

            // Views are closed only after the enumeration ends, because each close runs
            // ActivateView_Closing, which removes the key, and changing the Hashtable while
            // enumerating it throws.
            for (int i = 0; i < removeViews.Count; i++)
            {
                AbstractView aView = this._viewTable[removeViews[i]] as AbstractView;
                aView.Close();
            }
        }


        /// <summary>
        /// 프리모드에서 캐드 모드, 캐드에서 선택 모드에서 프리모드의 타입의
        /// 활성화 되어 있는  View 를 모두 닫고 다시 열지 않는다.
        /// </summary>
        public void CloseAllWindows()
        {
            // Needs a selected view; its mode decides which group of views is closed.
            bool isPreMode = this.SelectedView.IsPreMode;
            ArrayList remvoeViewKeys = new ArrayList();

            IDictionaryEnumerator it = this._viewTable.GetEnumerator();
            while (it.MoveNext())
            {
                string viewKey = (string)it.Key;
                AbstractView aView = (AbstractView)it.Value;

                // In pre mode every pre-mode view except the model view is closed; in CAD mode
                // every CAD-mode view is closed.
                if (isPreMode == true
                    && aView.IsPreMode == true
					&& aView.ViewType != DISPLAYTYPE._PREMODEL)
                {
                    remvoeViewKeys.Add(viewKey);
                }
                else if (isPreMode == false && aView.IsPreMode == false)
                {
                    remvoeViewKeys.Add(viewKey);
                }
            }

            // Keys are collected first for the same reason as in ModifyView_AxisSections; a close
            // that the Closing handler cancels leaves that view open.
            foreach (string viewKey in remvoeViewKeys)
            {
                AbstractView view = (AbstractView)this._viewTable[viewKey];
                view.Close();
            }
        }
        /// <summary>
        /// 드래그중에 여러개의 마우스 위치 객체를 계속 보내줌
        /// </summary>
        public void DrawDragDropObject()
        {
            // Forwards only when the selected view is a CAD drawing view.
            CadDrawingView cView = this.SelectedView as CadDrawingView;
            if (cView != null)
            {
                cView.DrawDragDropObject();
            }
        }
        /// <summary>
        /// 현재 등록된 Used(읽어들인) DRW 파일을 저장한다.
        /// </summary>
        public void SaveAllUsedDrwFiles()
        {
            // Every drawing view in the table is saved, whatever its mode, as the used-drawings
            // folder joined directly to the window text, so the folder string has to end with a
            // separator.
            foreach (AbstractView view in this._viewTable.Values)
            {
                AbstractDrawingView drawView = view as AbstractDrawingView;
                if (drawView != null)
                {
                    drawView.SaveAsVDF(this.Manager.UsedDrwsFolder + drawView.Text);
                }
            }
        }

        public AbstractView GetView(string viewKey)
        {
            // 해당 viewKey 의 화면을 찾아서 반환한다.
            if (this._viewTable.Contains(viewKey))
            {
                // Returns null for an unknown key or for a value that is not an AbstractView.
                return this._viewTable[viewKey] as AbstractView;
            }
            return null;
        }

        public void MemberHighlight(string viewKey, int membKey, bool highlightOnOff)
        {
            // 해당 viewKey 의 화면을 찾아서 반환한다.
            if (this._viewTable.Contains(viewKey))
            {
                // Views that are not drawing views are skipped without error.
                AbstractDrawingView aDView = this._viewTable[viewKey] as AbstractDrawingView;
                if (aDView != null)
                {
                    aDView.MemberHighlight(membKey, highlightOnOff);
                }
            }
        }
        /// <summary>
        /// 입면도+단면도 => 모델링 =>평면도
        /// 뷰리스트를 반환함.
        /// 프린터서버 -> 최상위(평면도)->모델링->입면도,단면도로 구분됨
        /// </summary>
        /// <param name="preViews"></param>
        /// <param name="cadViews"></param>
        public void GetAllViews(ref ArrayList preViews, ref ArrayList cadViews)
        {
            // Pre-mode drawing views are placed in numeric bands that separate their types: model
            // views from -999 upward, axis views from -555 upward, floor views at their own ID,
            // axis sections at 1000 plus ID, and untyped views at 10000 plus ID; a section with ID
            // 4 gets 1004.
            DoubleObjList returnObjs = new DoubleObjList();
            int AvIndex = 0;
            int CdIndex = 0;
            int AxIndex = 0;
            // Both lists are replaced, so whatever the caller passed in is discarded.
            preViews = new ArrayList();
            cadViews = new ArrayList();
            IDictionaryEnumerator it = this._viewTable.GetEnumerator();
            while (it.MoveNext())
            {
                AbstractDrawingView aView = it.Value as AbstractDrawingView;
                if (aView != null)
                {
                    if (aView.IsPreMode == true)
                    {
                        switch (aView.ViewType)
                        {
                            // Table views are left out of both lists.
                            case DISPLAYTYPE._PRETABLE:
                                break;
                            case DISPLAYTYPE._PREMODEL: //Modeling
                                returnObjs.Add(-999 + AvIndex, aView);
                                AvIndex++;
                                break;
                            case DISPLAYTYPE._PREAXIS_://Axis
                                returnObjs.Add(-555 + CdIndex, aView);
                                CdIndex++;
                                break;
                            case DISPLAYTYPE._PREFLOOR://이하의 경우는 ViewID로 내림차순 정렬한다.
                                // Views whose ID is null are left out of the pre-mode list.
                                int? ss = aView.GetViewID();
                                if (ss != null)
                                {
                                    int nval = (int)aView.GetViewID();
                                    returnObjs.Add(nval, aView);
                                }
                                break;
                            case DISPLAYTYPE._PREAXISS:
                                int? cc = aView.GetViewID();
                                if (cc != null)
                                {
                                    int ival = (int)aView.GetViewID();
                                    returnObjs.Add(1000 + ival, aView);
                                    AxIndex++;
                                }
                                break;
                            case DISPLAYTYPE._NONE____:
                                int? ddd = aView.GetViewID();
                                if (ddd != null)
                                {
                                    int ival = (int)aView.GetViewID();
                                    returnObjs.Add(10000 + ival, aView);
                                    AxIndex++;
                                }
                                break;
                          }
                    }
                    else if (aView.IsPreMode == false)
                    {
                        cadViews.Add(aView);
                    }
                }
            }
            // preViews receives the views in the order returnObjs holds after this sort; cadViews
            // keeps the table's enumeration order, which Hashtable does not fix.
            returnObjs.Sort();

            //해당 값에 View(체인은 제외하고)를 삽입함.
            for (int i = 0; i < returnObjs.Count; i++)
            {
                preViews.Add(returnObjs.GetObject(i));
            }
        }

        #endregion

        /// <summary>
        ///     Checks that the current Active X control 
        ///     is installed on this computer; if NOT, it 
        ///     copies it from the local assembly folders 
        ///     and registers it. 
        /// </summary>
        private void CheckVDProOCXFileRegistryPath()
        {
            // Loads the registry key names from the XML file before the key check below can read
            // them.
            _registerVDrawAssembly = new RegisterVDrawAssembly();
            _registerVDrawAssembly.LoadXMLFile();

            string vdproRegKey = _registerVDrawAssembly.vdproRegKey;
            RegistryKey vdproKey = Registry.LocalMachine.OpenSubKey(vdproRegKey);
            // A missing key under HKLM means the control is not registered, so the control file is
            // put in place and registered.
            if (vdproKey == null)
            {
                string ocxFilePath = Application.StartupPath +
                    "\\..\\Framework\\vdpro.ocx";
                if (!File.Exists(ocxFilePath))
                {
                    // The file is copied from ExternalAssemblies only when the Framework folder
                    // lacks it; if neither copy exists, the check stops here.
                    string sourceFilePath = Application.StartupPath +
                        "\\..\\ExternalAssemblies\\vdpro.ocx";
                    if (!File.Exists(sourceFilePath))
                    {
                        return;
                    }
                    File.Copy(sourceFilePath, ocxFilePath);
                }
                // CLSID를 레지스트리에 등록하기 위한 수단
                string regisStarter =
                    Application.StartupPath +
                    "\\..\\Framework\\regsvr32.exe"; 
                // Without the bundled regsvr32, the OCX file is opened directly; otherwise it is
                // registered silently with /s.
                if (!File.Exists(regisStarter))
                {
                    Process.Start(ocxFilePath);
                }
                else
                {
                    Process.Start(regisStarter, "/s vdpro.ocx");
                }
                // Process.Start returns without waiting, so a fixed one-second pause comes before
                // the key is read again.
                Thread.Sleep(1000);

                vdproKey = Registry.LocalMachine.OpenSubKey(vdproRegKey);
            }
            // If the key is still missing after registration, the file-path check below is
            // skipped.
            if (vdproKey == null)
            {
                return;
            }
            // The key's default value holds the registered file path; when that file is gone, the
            // control is either registered again or copied back.
            string defaultValue = (string)vdproKey.GetValue("");
            if (!File.Exists(defaultValue))
            {
                // If the registered folder no longer exists, the control is registered again from
                // Framework and the method returns.
                if(!Directory.Exists(Path.GetDirectoryName(defaultValue)))
                {
                    string ocxFilePath = Application.StartupPath +
                    "\\..\\Framework\\vdpro.ocx";
                    string regisStarter =
                    Application.StartupPath +
                    "\\..\\Framework\\regsvr32.exe"; 
                    if (!File.Exists(regisStarter))
                    {
                        Process.Start(ocxFilePath);
                    }
                    else
                    {
                        Process.Start(regisStarter, "/s vdpro.ocx");
                    }
                    Thread.Sleep(1000);

                    return;
                }
                // If the folder exists, the control is copied back to the registered path when the
                // bundled file is present.
                string sourceFilePath = Application.StartupPath +
                    "\\..\\ExternalAssemblies\\vdpro.ocx";
                if (File.Exists(sourceFilePath))
                {
                    File.Copy(sourceFilePath, defaultValue);
                }
            }
        }

        private void CheckFileConverterRegistryPath()
        {
            // The HKCU key is opened for writing, and the whole check is skipped if it is absent.
            string vdconvRegKey = _registerVDrawAssembly.vdconvRegKey;
            RegistryKey vdconvKey = Registry.CurrentUser.OpenSubKey(vdconvRegKey, true);
            if (vdconvKey == null)
            {
                return;
            }
            string vdconvRegSubKey = _registerVDrawAssembly.vdconvRegSubKey;
            string registeredValue = (string)vdconvKey.GetValue(vdconvRegSubKey);
            string defaultConvExePath = _registerVDrawAssembly.vdconvDefaultPath;
            // A missing value is filled with the configured converter path when that file exists.
            // When the configured file is absent, the value is set to the bundled vdconv.exe,
            // overwriting any existing value. An existing value is kept when the configured file
            // exists.
            if ((registeredValue == null) && (File.Exists(defaultConvExePath)))
            {
                vdconvKey.SetValue(vdconvRegSubKey, defaultConvExePath);
            }
            else if (!File.Exists(defaultConvExePath))
            {
                defaultConvExePath = Path.GetFullPath(
                    Application.StartupPath + "\\..\\ExternalAssemblies\\vdconv.exe"
                    );
                vdconvKey.SetValue(vdconvRegSubKey, defaultConvExePath);
            }

            // The four converter components are checked and registered only when the bundled
            // regsvr32 exists in ExternalAssemblies.
            string regisExePath = Application.StartupPath +
                "\\..\\ExternalAssemblies\\regsvr32.exe";
            if (File.Exists(regisExePath))
            {
                RegisterAssembly(regisExePath, "vddgn.dll", _registerVDrawAssembly.vdconvAssemVddgnRegKey);
                RegisterAssembly(regisExePath, "vdimg.dll", _registerVDrawAssembly.vdconvAssemVdimgRegKey);
                RegisterAssembly(regisExePath, "vdxfiles.dll", _registerVDrawAssembly.vdconvAssemVdxfilesRegKey);
                RegisterAssembly(regisExePath, "vdfopen.ocx", _registerVDrawAssembly.vdconvAssemVdfopenRegKey);
            }
        }

        private void RegisterAssembly(string regProg, string assemblyName, string regKey)
        {
            // The class key is looked up under HKCR. vdfopen.ocx keeps its path in the default
            // value, and the other components keep it in "Path".
            RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(regKey);
            string regPath = string.Empty;
            if (clsidKey != null)
            {
                string subKey = (assemblyName == "vdfopen.ocx") ? "" : "Path";
                regPath = (string)clsidKey.GetValue(subKey);
            }
            // A missing key, a missing value or a missing file all lead to registration, because
            // File.Exists returns false for null or empty paths; nothing happens if the bundled
            // component file is absent.
            if ((clsidKey == null) || (!File.Exists(regPath)))
            {
                string assemPath = Application.StartupPath +
                    "\\..\\ExternalAssemblies\\" + assemblyName;
                if (File.Exists(assemPath))
                {
                    // 해당 CLSID를 레지스트리에 등록하기 위한 수단
                    Process.Start(regProg, "/s " + assemblyName);
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
