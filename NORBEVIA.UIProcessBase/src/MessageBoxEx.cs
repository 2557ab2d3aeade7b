using System;
using System.Windows.Forms;

using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// 메시지박스 유틸리티 클레스
	/// </summary>
	public class MessageBoxEx
	{
		#region <<< Methods >>>

		/// <summary>
		/// 기본 생성자
		/// </summary>
		public MessageBoxEx()
		{
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="str">메시지 박스에  출력할 스트링</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(string str)
		{
			// During playback no dialog is shown; the raw text goes to the player and OK is
			// returned so the caller continues as if the user confirmed. Outside playback the text
			// passes through Validate first.
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(Validate(str));
			else
			{
				// The raw string is passed here, not the Validate result, so any literal "\n"
				// sequences reach the player unchanged.
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(str);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="win">메시지 박스의 로케이션 기준</param>
		/// <param name="str">메시지 박스에  출력할 스트링</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(IWin32Window win, string str)
		{
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(win, Validate(str));
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(str);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(string text, string caption)
		{
			// Only the message text is handed to the player during playback; the caption is
			// dropped.
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(Validate(text), caption);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="win">메시지 박스의 로케이션 기준</param>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(IWin32Window win, string text, string caption)
		{			
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(win, Validate(text), caption);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <param name="but">버튼 종류</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons but) 
		{
			// During playback OK is returned whatever buttons were asked for, so a caller testing
			// for Yes or No sees neither.
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(Validate(text), caption, but);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="win">메시지 박스의 로케이션 기준</param>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <param name="but">버튼 종류</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(IWin32Window win, string text, string caption, System.Windows.Forms.MessageBoxButtons but) 
		{
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(win, Validate(text), caption, but);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <param name="but">버튼 종류</param>
		/// <param name="ico">메시지 박스의 심볼</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(string text, string caption, System.Windows.Forms.MessageBoxButtons but, System.Windows.Forms.MessageBoxIcon ico) 
		{
			// The icon is used only when a dialog is really shown; playback records the text
			// alone.
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(Validate(text), caption, but, ico);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 메시지 박스를 레코딩에 저장하는 기능을 지원한다.
		/// </summary>
		/// <param name="win">메시지 박스의 로케이션 기준</param>
		/// <param name="text">메시지 박스에 출력할 텍스트</param>
		/// <param name="caption">메시지 박스의 캡션</param>
		/// <param name="but">버튼 종류</param>
		/// <param name="ico">메시지 박스의 심볼</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult Show(IWin32Window win, string text, string caption, System.Windows.Forms.MessageBoxButtons but, System.Windows.Forms.MessageBoxIcon ico) 
		{
			if (!InputLogPlayer.IsRunPlayer)
				return MessageBoxEx2.Show(win, Validate(text), caption, but, ico);
			else
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(text);
				return DialogResult.OK;
			}
		}

		/// <summary>
		/// 에러 메시지를 표시한다.
		/// </summary>
		/// <param name="errorMsg">에러 메시지</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult ShowError(string errorMsg)
		{
			// Goes through Show, so error boxes are also diverted to the player during playback.
			return Show(errorMsg, TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 경고 메시지를 표시한다.
		/// </summary>
		/// <param name="warningMsg">경고 메시지</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult ShowWarning(string warningMsg)
		{
			return Show(warningMsg, TC._K("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// 모델리스로 경고 메시지를 표시한다.
		/// </summary>
		/// <param name="owner">오너폼</param>
		/// <param name="warningMsg">경고 메시지</param>
		/// <returns>버튼 종류(기본,YES,NO,CANCEL)</returns>
		public static DialogResult ShowWarningModeless(IWin32Window owner,string warningMsg)
		{
			// This path never checks InputLogPlayer.IsRunPlayer, so a warning dialog is shown even
			// during playback.
			NORBEVIA.UIProcess.Base.MessageBoxDlg MsgBoxWarningDlg = new NORBEVIA.UIProcess.Base.MessageBoxDlg();
			MsgBoxWarningDlg.ShowModeless(owner, warningMsg, NORBEVIA.Resource.TC._K("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// The result is read straight after ShowModeless returns; the value it holds depends
			// on MessageBoxDlg.
			return MsgBoxWarningDlg.GetDialogResult();
		}

		/// <summary>
		/// 정보 메시지를 표시한다.
		/// </summary>
		/// <param name="title">타이틀 메시지</param>
		/// <param name="Msg">정보 메시지</param>
		/// <returns></returns>
		public static DialogResult ShowInfomation(string title, string Msg)
		{
			// Although named as an information box, this offers Yes, No and Cancel; during
			// playback it still returns OK.
			return Show(Msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 경고 메시지를 표시한다.
		/// </summary>
		/// <param name="warningMsg">경고 메시지</param>
		/// <returns>버튼 종류(YES,NO)</returns>
		public static DialogResult ShowWarningAndVerify(string warningMsg)
		{
			// Callers comparing the result with DialogResult.Yes get OK during playback, which is
			// neither Yes nor No.
			return Show(warningMsg, TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Turns the two-character sequence backslash-n into a real newline, so "a\\nb" shows on
		/// two lines. A null strVal throws.
		/// </summary>
		public static string Validate(string strVal)
		{
			return strVal.Replace("\\n", "\n");
		}
		#endregion
	}
}
