using System;
using MiviTro.Professional.vdObjects;
using VDrawI5;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.UIProcess.Base;
using System.Drawing;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// GetPoint or Option Process.
	/// 点击 或 简单的尺寸值输入
	/// </summary>
	/// <remarks>
	/// Point(点击) 或 옵션(简单的尺寸值等)에 대한 요약 설명입니다.
	/// </remarks>
	public class GetPointOrOption : IGetBehavior
	{
		private VCadDrawTool DrawArea;
		private IUIManager _UIMgr ;
		private TextBoxBase cmdLine;
		private RichTextBox cmdEdit;
        private Label label;

		private int _askLevel;
		private string _questionString;
		private string _checkType;
		private string[] _option;
		private string[] _errMessage;

		private bool isContinue;

		private CADCommand haviorBase;

		private string osnapStr = "";
		private string optValue = "";

		private string exCmd = "";

		public GetPointOrOption(VCadDrawTool DrawA, CADCommand HaviorBase)
		{
			this.DrawArea = DrawA;
			this.haviorBase = HaviorBase;
		}

        #region IGetBehavior 멤버

        /// <summary>
        /// Get Point 시작점을 설정한다.
        /// </summary>
        /// <param name="sPnt">시작점</param>
        public void SetStartPoint(object sPnt)
		{
		}

        /// <summary>
        /// 연속명령 실행여부 설정
        /// </summary>
        /// <param name="isCon">연속명령 여부</param>
        public void SetIsContinue(bool isCon)
		{
			isContinue = isCon;
		}

        /// <summary>
        /// 옵션값을 반환한다.
        /// </summary>
        /// <returns></returns>
        public string GetContinueOption()
		{
			return optValue;
		}

        /// <summary>
        /// 질문 오브젝트 세팅
        /// </summary>
        /// <param name="askLevel">수준 레벨</param>
        /// <param name="questionString">질문 스트링</param>
        /// <param name="checkType">체크 타입</param>
        /// <param name="option">옵션</param>
        /// <param name="errMessage">에러 메시지</param>
        public void SetAskLevel(int askLevel, string questionString, string checkType, string[] option, string[] errMessage)
		{
			this._askLevel = askLevel;
			this._questionString = questionString;
			this._checkType = checkType;
			this._option = option;
			this._errMessage = errMessage;
		}

        /// <summary>
        /// UIManager 를 설정한다.
        /// </summary>
        /// <param name="_UIManager"></param>
        public void SetUIManager(IUIManager _UIManager)
		{
			_UIMgr = _UIManager ;

			cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
			cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
			label = _UIMgr.PanelMgr.GetCadCmdLabel();
		}
        		
		// 점를 반환한다.
		public bool GetValue(ref object Pnt, ref string OptionValue)
		{
			label.Text = _questionString;
            
			if(cmdLine.Text.Trim() != "")
			{
				cmdLine.Text = "";
			}
			
			Pnt = DrawArea.GetPoint();
            
			object act = null;
			
			// When the pick does not satisfy the pending object snap, the snap name is reported
			// through the owning command.
			if(! DrawArea.CheckOsnap(Pnt, ref act))
			{
				haviorBase.TextOutOsnapCheck(osnapStr);
			}

			// Enter나 혹은 Point를 구했을 때
			if(Pnt != null)
			{
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				return true;
			}
            
			// 명령 취소했을 때
			if(exCmd.CompareTo("ENTER") == 0)
			{
				OptionValue = exCmd;
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			}
			else if(exCmd.CompareTo("CANCEL") == 0)
			{
				OptionValue = exCmd;
			}
			else
			{
				OptionValue = optValue;
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			}

			return true;
		}
       
		// 해당 Action에 해당되는 명령값 셋팅 인터페이스
		public void PosCommandString(string cmdStr)
		{
			bool value = false;

			// osnap 체크
			if(DrawArea.ApplyOsnap(cmdStr))
			{
				osnapStr = cmdStr;
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				label.Text = "of";
				cmdLine.Text = "";
				return;
			}
           
			// 간단하게 엔터만 했을 때
			if(cmdStr.Length == 0 && exCmd.CompareTo("ENTER") == 0)
			{
				object obj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
				double[] pnt = DrawArea.GetObjectToPt(obj);
				cmdStr = pnt[0] + "," + pnt[1];
			}

			// 콤마파싱하여 정제함.
			optValue = haviorBase.CommaParsing(cmdStr, ref value);

			// Enter나 Caneel입력했을 때 입력형식이 틀렸을 때은 넘어감.
			if(value == true)
			{
				if(cmdStr.Length == 0)
				{
					if(exCmd.CompareTo("CANCEL") == 0)
					{
						optValue = exCmd;
					}
					else
					{
						optValue = cmdStr;
					}
				}
				else
				{
					optValue = cmdStr;
				}

				// In continuous mode the wait is not ended here, so the caller keeps prompting.
				if(!isContinue)
				{
					DrawArea.VirtualVdraw.PostCommandString( "");
				}
			}
			else
			{
				// The parsed text is posted back to the drawing as point input.
				DrawArea.VirtualVdraw.PostCommandString( optValue);
			}
		}

        /// <summary>
        /// CheckRegEx Method
        /// </summary>
        /// <param name="cadCmd">검사할 cad명령</param>
        /// <returns></returns>
        public string GetCommandErr(string cadCmd)
		{
			// Listed options match after trimming both sides. Anything else falls through to the
			// check type's pattern.
			if(_option != null)
			{
				foreach(string str in _option)
				{
					if(str.Trim() == cadCmd.Trim())
					{
						return "OK";
					}
				}
			}

			return CADCommand.CheckRegEx(cadCmd, _checkType);
		}

        /// <summary>
        /// 명령 취소
        /// </summary>
        /// <param name="cadCmd">cad명령</param>
        public void CancelCmd(string cadCmd)
		{
			exCmd = cadCmd;
		}
		#endregion
	}
}
