using System;
using System.Windows.Forms;
using System.IO;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.EditControls;
using Syncfusion.Windows.Forms.Grid;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// 사용자의 마우스 입력을 스트림으로 트랙킹하기 위한 클래스
	/// </summary>
	public class InputLogManager
	{
		#region Member Variables
		/// <summary>
		/// 현재시간을 저장해 놓은 변수 디버깅 메모리 출력시 시간을 표시하는데 쓰인다.
		/// </summary>
		private DateTime _now;
		/// <summary>
		/// 이력 관리 클래스를 위한 변수(싱글톤)
		/// </summary>
		private static InputLogManager _instance;
		/// <summary>
		/// 시리얼 클래스 입력형 인스턴스
		/// </summary>
		private StreamWriter _sw;
		/// <summary>
		/// Logbuilder 클래스의 인스턴스
		/// </summary>
		private LogBuilder _sb;

		/// <summary>
		/// 이력 관리 서비스 실행 여부
		/// </summary>
		public bool _isMakingInputLog = true;

		/// <summary>
		/// 이벤트 감지 여부
		/// </summary>
		private bool _isOccuredEvent;

		/// <summary>
		/// 메인 폼 종료 여부
		/// true 이면 메인 폼을 강제로 끌때 메인폼 관련 이벤트 무시 
		/// </summary>
		private bool _isExitMainForm;

		/// <summary>
		/// When true, every recording handler returns early, so events are still hooked but nothing
		/// is logged.
		/// </summary>
		private bool _offRecord;
		#endregion

		/// <summary>
		/// 생성자
		/// </summary>
		public InputLogManager()
		{
			// The constructor holds no file; lines collect in memory in _sb until CopyMemLogToFile
			// writes them out.
			_now = System.DateTime.Now;
			_sb = new LogBuilder();
		}

		/// <summary>
		/// 싱글톤 Prop
		/// </summary>
		public static InputLogManager INSTANCE
		{
			// Lazy creation without a lock; this relies on first use happening on the UI thread.
			get
			{
				if (_instance == null)
				{
					_instance = new InputLogManager();
				}
				return _instance;
			} 
		}

		/// <summary>
		/// 이력 관리 서비스 실행 여부
		/// </summary>
		public bool IsMakingInputLog
		{
			get 
			{
				// Recording needs both the flag and the marker file in the data folder next to the
				// startup folder. The file is checked on every call, so creating or deleting it
				// takes effect without restarting.
				if (_isMakingInputLog)
				{
					string VarifyRecord_FileName = Application.StartupPath + "\\..\\data\\VaryfiyRecord.ttt";
					return System.IO.File.Exists(VarifyRecord_FileName);
				}
				return false;
			}
		}

		// 이력관리 Off
		public bool OffRecord
		{
			get 
			{
				return _offRecord;
			}
			set
			{
				_offRecord = value;
			}
		}

		private string GetTimeNow()
		{
			_now = System.DateTime.Now;
			// The fields are not zero-padded and the year is left out, so 9:05:03 on 3 July gives
			// "7-3, 9:5:3".
			return string.Format("{0}-{1}, {2}:{3}:{4}", _now.Month, _now.Day, _now.Hour, _now.Minute, _now.Second);
		}

		/// <summary>
		/// StreamWriter의 Prop 지정
		/// </summary>
		/// <param name="sw">StreamWriter 변수</param>
		public void SetLogStreamWriter(StreamWriter sw)
		{
			_sw = sw;
		}

		/// <summary>
		/// 메모리에 존재하는 디버그 Stream을 파일로 전송
		/// </summary>
		public void CopyMemLogToFile()
		{
			// Without a writer the memory log stays in place; nothing is written.
			if (_sw == null)
				return;
			// The collection is not cleared and the writer is closed, so a second call needs a new
			// writer from SetLogStreamWriter.
			_sb.CopyThisToFile(_sw);
			_sw.Close();
		}

		/// <summary>
		/// 폼에 대한 이벤트 트레이스
		/// 이벤트 : Activated, Closed, SizeChanged
		/// 폼에 들어 있는 모든 컨트롤에 대해서 이벤트 트레이스를 추가한다.
		/// </summary>
		/// <param name="frm">현재 폼</param>
		/// <returns>메시지 처리 성공/실패</returns>
		public bool SetAddEventTrace(Form frm)
		{
			bool bRet = true;
			if (IsMakingInputLog)
			{
				if (frm.HasChildren)
				{
					for (int i = 0; i < frm.Controls.Count; i++)
					{
						// bRet keeps only the result for the last control, not a combination of
						// all of them.
						bRet = SetAddEventTraceControl(frm.Controls[i]);
					}
				}

				// Handlers are added with no check for earlier ones, so calling this twice on a
				// form logs each event twice.
				frm.Activated += new EventHandler(frm_Activated);
				frm.Closed += new EventHandler(frm_Closed);
				frm.SizeChanged += new EventHandler(frm_SizeChanged);
				frm.LocationChanged += new EventHandler(frm_LocationChanged);
			}
			return bRet;
		}

		/// <summary>
		/// Child Form의 SetAddEvnetTrace 
		/// </summary>
		/// <param name="ctrl">현재 Child Form</param>
		/// <returns></returns>
		public bool SetAddEventTraceControl(System.Windows.Forms.Control ctrl)
		{
			if (IsMakingInputLog)
			{
				return SetUITrace(ctrl);
			}
			return false;
		}


		/// <summary>
		/// ERP에 모든 컨트롤에 대한 이력 관리
		/// ex) 버튼, 체크박스, 라디오버튼, 텍스트박스, 콤보 etc
		/// </summary>
		/// <param name="panel">컨트롤의 최상위 Control(PanelEx) 자바의 Jpanel);</param>
		/// <returns>메시지 처리 성공/실패</returns>
		private bool SetAddEventTracePanel(System.Windows.Forms.Control panel)
		{
			bool bRet = false;
			if (IsMakingInputLog)
			{
				if (panel.HasChildren)
				{
					for (int i = 0; i < panel.Controls.Count; i++)
					{
						bRet = SetUITrace(panel.Controls[i]);
					}
				}
			}
			return bRet;
		}

		/// <summary>
		///  UICommandManager - CommandClick에 대한 이벤트 추적 
		/// </summary>
		/// <param name="cmdMgr">Janus 컥ㄴ트롤의 UICommandManager</param>
		/// <returns>메시지 처리 성공/실패</returns>
		public bool SetAddEventTraceUICommandManager(UICommandManager cmdMgr)
		{
			// Returns true without hooking any event, so cmdMgr_CommandClick is never attached
			// here.
			return true;
		}

		/// <summary>
		/// 폼에 있는 각 컨트롤의 Event에 대한 트레이스
		/// </summary>
		/// <param name="ctrl">폼에있는 각 컨트롤</param>
		/// <returns>메시지 처리 성공/실패</returns>
		private bool SetUITrace(System.Windows.Forms.Control ctrl)
		{
			bool bRet = false;
			Type type = ctrl.GetType();

			// Exact type match, so subclasses of Button, CheckBox, ComboBox and the other plain
			// types are not traced; only GridControl and TreeView also accept a direct subclass.
			if (type == typeof(System.Windows.Forms.Button))
			{
				// Button Click 이벤트
				System.Windows.Forms.Button temp = (System.Windows.Forms.Button)ctrl;
				temp.Click += new EventHandler(btn_Click);
				bRet = true;
			}
			else if (type == typeof(UIButton))
			{
				// UIButton Click 이벤트
				UIButton temp = (UIButton)ctrl;
				temp.Click += new EventHandler(btn_Click);
				bRet = true;
			}
			else if (type == typeof(System.Windows.Forms.CheckBox))
			{
				// 체크박스
				System.Windows.Forms.CheckBox temp = (System.Windows.Forms.CheckBox)ctrl;
				temp.Click += new EventHandler(chk_Click);
				bRet = true;
			}
			else if (type == typeof(System.Windows.Forms.RadioButton))
			{
				// 라디오버튼 Click 이벤트
				System.Windows.Forms.RadioButton temp = (System.Windows.Forms.RadioButton)ctrl;
				temp.Click += new EventHandler(radio_Click);
				bRet = true;
			}
			else if (type == typeof(System.Windows.Forms.ComboBox))
			{
				// 콤보박스 SelectedIndexChanged 이벤트
				System.Windows.Forms.ComboBox temp = (System.Windows.Forms.ComboBox)ctrl;
				temp.SelectedIndexChanged += new EventHandler(comb_SelectedIndexChanged);
				bRet = true;
			}
			else if (type == typeof(System.Windows.Forms.TextBox))
			{
				// 텍스트박스 TextChanged 이벤트
				System.Windows.Forms.TextBox temp = (System.Windows.Forms.TextBox)ctrl;
				// TextChanged fires on every keystroke, so typing a word adds one line per
				// character.
				temp.TextChanged += new EventHandler(textBox_TextChanged);
			}
			else if (type == typeof(System.Windows.Forms.NumericUpDown))
			{
				// NumericUpDown ValueChanged 이벤트
				System.Windows.Forms.NumericUpDown temp = (System.Windows.Forms.NumericUpDown)ctrl;
				temp.ValueChanged += new EventHandler(num_ValueChanged);
			}
			else if (type == typeof(Syncfusion.Windows.Forms.Grid.GridControl) || type.BaseType == typeof(Syncfusion.Windows.Forms.Grid.GridControl))
			{
				// 구리드 CurrentCellEditingComplete & CellClick 이벤트
				Syncfusion.Windows.Forms.Grid.GridControl temp = (Syncfusion.Windows.Forms.Grid.GridControl)ctrl;
				temp.CurrentCellEditingComplete += new EventHandler(grid_CurrentCellEditingComplete);
				temp.CellClick += new GridCellClickEventHandler(grid_CellClick);
			}
			else if (type == typeof(System.Windows.Forms.TreeView) || type.BaseType == typeof(System.Windows.Forms.TreeView))
			{
				// 트리뷰 DoubleClick & AfterSelect 이벤트
				System.Windows.Forms.TreeView temp = (System.Windows.Forms.TreeView)ctrl;
				temp.DoubleClick += new EventHandler(treeview_DoubleClick);
				temp.AfterSelect += new TreeViewEventHandler(treeview_AfterSelect);
			}
            else if (type == typeof(Janus.Windows.UI.Tab.UITab))
            {
                // 탭 SelectedTabChanged 이벤트
                UITab temp = (UITab)ctrl;
                temp.SelectedTabChanged += new TabEventHandler(tab_SelectedTabChanged);
            }
            else if (type == typeof(NORBEVIA.UIProcess.Base.Control.TabMS))
            {
                // 탭 SelectedTabChanged 이벤트
                NORBEVIA.UIProcess.Base.Control.TabMS temp = (NORBEVIA.UIProcess.Base.Control.TabMS)ctrl;
                temp.SelectedTabChanged += new TabEventHandler(tab_SelectedTabChanged);
            }
            // Children are walked for every control, matched or not, so panels and containers get
            // their contents traced. A control that has children therefore returns the result of
            // its last child.
            if (ctrl.HasChildren)
            {
                for (int i = 0; i < ctrl.Controls.Count; i++)
                {
                    // 최상위에 붙어있는 컨트롤 수직으로 자식까지 트랙 걸기
                    bRet = SetAddEventTraceControl(ctrl.Controls[i]);
                }
            }
            return bRet;
        }

		#region Control Events
		/// <summary>
		/// UIButton 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void btn_Click(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
			string strLog = string.Format("{0} | Button | {1} | Click", GetTimeNow(), ctrl.Name);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 체크박스 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void chk_Click(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
			string strLog = string.Format("{0} | CheckBox | {1} | Click", GetTimeNow(), ctrl.Name);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 라디오버튼 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void radio_Click(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
			string strLog = string.Format("{0} | RadioButton | {1} | Click ", GetTimeNow(), ctrl.Name);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 콤보박스 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void comb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			ComboBox comb = (ComboBox)sender;
			// SelectedIndex is recorded, not the item text, so playback depends on the same item
			// order; -1 means no selection.
			string strLog = string.Format("{0} | ComboBox | {1} | SelectedIndexChanged | {2}", GetTimeNow(), comb.Name, comb.SelectedIndex);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 텍스트박스 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			TextBox textbox = (TextBox)sender;
			string strLog = string.Format("{0} | TextBox | {1} | TextChanged | {2}", GetTimeNow(), textbox.Name, textbox.Text);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// NumeircUpDown 컨트롤
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void num_ValueChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			NumericUpDown num = (NumericUpDown)sender;
			string strLog = string.Format("{0} | NumericUpDown | {1} | ValueChanged | {2}", GetTimeNow(), num.Name, num.Value);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 탭(UITab) 컨트롤
		/// 클릭 전, 클릭 후
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void tab_SelectedTabChanged(object sender, TabEventArgs e)
		{
			if (_offRecord)
				return;

			// Tab, size and location changes are dropped until a writer is set and after
			// ExitMainForm. Other events are still recorded.
			if (_sw == null || _isExitMainForm == true)
				return;
			// The cast is to UITab even though TabMS is also hooked to this handler; a TabMS
			// sender that is not a UITab would throw here.
			UITab temp = (UITab)sender;

			string strLog = string.Format("{0} | UITab | {1} | SelectedTabChanged | {2}", GetTimeNow(), temp.Name, temp.SelectedIndex);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 트리뷰 컨트롤
		/// DoubleClick
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void treeview_DoubleClick(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			TreeView temp = (TreeView)sender ;
			TreeNode nNode = temp.SelectedNode;
			if (nNode == null)
				return;

			// Node.Index is relative to the node's parent only, so equal indexes under different
			// parents give the same line.
			string strLog = string.Format("{0} | TreeView | {1} | DoubleClick | {2}", GetTimeNow(), temp.Name, nNode.Index);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 트리뷰 컨트롤
		/// AfterSelect : 선택 후
		/// </summary>
		/// <param name="sender">컨트롤 객체</param>
		/// <param name="e">이벤트</param>
		private void treeview_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_offRecord)
				return;

			TreeView temp = (TreeView)sender ;
			string strLog = string.Format("{0} | TreeView | {1} | AfterSelect | {2} | {3}", GetTimeNow(), temp.Name, e.Node.Index, e.Node.Text);
			_sb.AddLog(strLog);
		}

		#endregion
		/// <summary>
		/// 이벤트 여부
		/// </summary>
		public bool IsOccuredEvent
		{
			get
			{
				return _isOccuredEvent;
			}
			set
			{
				_isOccuredEvent = value;
			}
		}

		/// <summary>
		///  Menu.xml과 연동하여 메뉴에 대한 이력 관리
		/// </summary>
		/// <param name="cmdKey">Menu.xml의 Key 값</param>
		/// <param name="classTypeName">상속받은 클레스의 이름</param>
		/// <returns>메시지 처리 성공/실패</returns>
		public bool SetUITrace_MenuCommand(string cmdKey, string classTypeName)
		{
			if (IsMakingInputLog)
			{
				// Returns false when recording is off or the main form is closing, but true when
				// recording is not running at all.
				if (_offRecord)
					return false;
				if (_isExitMainForm == true)
					return false;

				string strLog = string.Format("{0} | Menu | {1} | RunCommand | {2}", GetTimeNow(), cmdKey, classTypeName);
				_sb.AddLog(strLog);
			}
			return true;
		}
		private void cmdMgr_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (_offRecord)
				return;

			// The Exit command is never logged.
			if (e.Command.Key == "Exit")
			{
				return;
			}

			if (_sw != null)
			{
				string strLog = string.Format("{0} | Menu | {1} | MenuClick", GetTimeNow(), e.Command.Key);
				_sb.AddLog(strLog);
			}
		}

		#region Grid
		private void grid_CurrentCellEditingComplete(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			GridControl gridControl = (GridControl)sender;

			// Position and text are read from the grid's current cell, not from the event
			// arguments, so a CellClick logs the cell that is current at that moment.
			int rowIndex = gridControl.CurrentCell.RowIndex;
			int colIndex = gridControl.CurrentCell.ColIndex;
			object obj = gridControl[rowIndex, colIndex].Text;

			string strLog = string.Format("{0} | GridControl | {1} | CurrentCellEditingComplete | {2} | {3} | {4}", GetTimeNow(), gridControl.Name, rowIndex, colIndex, obj);
			_sb.AddLog(strLog);
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			GridControl gridControl = (GridControl)sender;

			int rowIndex = gridControl.CurrentCell.RowIndex;
			int colIndex = gridControl.CurrentCell.ColIndex;
			object obj = gridControl[rowIndex, colIndex].Text;

			string strLog = string.Format("{0} | GridControl | {1} | CurrentCellChanged | {2} | {3} | {4}", GetTimeNow(), gridControl.Name, rowIndex, colIndex, obj);
			_sb.AddLog(strLog);
		}

		private void grid_CurrentCellControlGotFocus(object sender, ControlEventArgs e)
		{
			if (_offRecord)
				return;

			GridControl gridControl = (GridControl)sender;

			int rowIndex = gridControl.CurrentCell.RowIndex;
			int colIndex = gridControl.CurrentCell.ColIndex;
			object obj = gridControl[rowIndex, colIndex].Text;

			string strLog = string.Format("{0} | GridControl | {1} | CurrentCellControlGotFocus | {2} | {3} | {4}", GetTimeNow(), gridControl.Name, rowIndex, colIndex, obj);
			_sb.AddLog(strLog);
		}

		private void grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (_offRecord)
				return;

			GridControl gridControl = (GridControl)sender;

			int rowIndex = gridControl.CurrentCell.RowIndex;
			int colIndex = gridControl.CurrentCell.ColIndex;
			object obj = gridControl[rowIndex, colIndex].Text;

			string strLog = string.Format("{0} | GridControl | {1} | CellClick | {2} | {3} | {4}", GetTimeNow(), gridControl.Name, rowIndex, colIndex, obj);
			_sb.AddLog(strLog);
		}
		#endregion
		#region Form Event
		/// <summary>
		/// 폼 로드 트랙업
		/// </summary>
		/// <param name="sender">Form 객체</param>
		/// <param name="e">이벤트</param>
		private void frm_Activated(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			Form frm = (Form)sender;

			string strLog = string.Format("{0} | Form | {1} | Activated | {2}", GetTimeNow(), frm.Name, frm.Text);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 폼 닫기 트랙업
		/// </summary>
		/// <param name="sender">Form 객체</param>
		/// <param name="e">이벤트</param>
		private void frm_Closed(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			Form frm = (Form)sender;
			string strLog = string.Format("{0} | Form | {1} | Closed | {2}", GetTimeNow(), frm.Name, frm.Text);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 폼 사이즈 변경 이벤트 트랙업
		/// </summary>
		/// <param name="sender">Form 객체</param>
		/// <param name="e">이벤트</param>
		private void frm_SizeChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			if (_sw == null || _isExitMainForm == true)
				return;
			Form frm = (Form)sender;
			string strLog = string.Format("{0} | Form | {1} | SizeChanged | {2} | {3} | {4}", GetTimeNow(),
				frm.Name, frm.Text, frm.Size.Width, frm.Size.Height);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 폼 로케이션 변경 이벤트 트랙업
		/// </summary>
		/// <param name="sender">Form 객체</param>
		/// <param name="e">이벤트</param>
		private void frm_LocationChanged(object sender, EventArgs e)
		{
			if (_offRecord)
				return;

			if (_sw == null || _isExitMainForm == true)
				return;

			Form frm = (Form)sender;
			string strLog = string.Format("{0} | Form | {1} | LocationChanged | {2} | {3} | {4}", GetTimeNow(),
				frm.Name, frm.Text, frm.Location.X, frm.Location.Y);
			_sb.AddLog(strLog);
		}

		/// <summary>
		/// 데이타 폴더 내에 현재 시간으로 로그 파일명 생성
		/// </summary>
		/// <returns></returns>
		public string GetInputLogFileName(bool isSaveOrLoad)
		{
			if (IsMakingInputLog)
			{
				DirectoryInfo filePath = new DirectoryInfo(Application.StartupPath);

				DateTime tempTime = System.DateTime.Now;
				// Parts are not zero-padded, so some different times give the same name: 1 Nov and
				// 11 Jan, in the same year and at the same time, both give "2024111_...". Names
				// within one second are always the same.
				string time = string.Format("{0}{1}{2}_{3}{4}{5}", tempTime.Year, tempTime.Month, tempTime.Day, tempTime.Hour, tempTime.Minute, tempTime.Second);
				string filename = string.Format("\\..\\data\\InputLog({0})", time);

				return filePath.FullName + filename + ".log";
			}
			
			// An empty string means recording is off; callers must check it before opening a file.
			return string.Empty;
		}
		#endregion

		/// <summary>
		/// 메인 폼 종료
		/// </summary>
		public void ExitMainForm()
		{
			// The flag is never reset, so tab, form size, location and menu logging stay off for
			// the rest of the session.
			_isExitMainForm = true;
		}
	}
}
