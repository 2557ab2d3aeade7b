/*
 * Opens the style dialog for the drawing. After ShowDialog returns, it posts an empty string to
 * the engine, echoes the prompt and ends the command.
 */
using System;
using System.Windows.Forms;
using DrawLib;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Style에 대한 요약 설명입니다.
	/// </summary>
	/// 
	using NORBEVIA.UIProcess.Dialog;
	using NORBEVIA.Resource;


	public class Style : CADCommand
	{
		
		private StyleDlg dlg;
		private string extraCmd;

		public Style(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			CommandHeadWrite(strCmd.Trim(), "STYLE");
			this.RemoveGripSelSet();

			dlg	=	new StyleDlg(DrawArea);
			dlg.Owner	=	_UIMgr.MainForm;

			dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
			dlg._UIManager	=	_UIMgr;
			dlg.ShowDialog(_UIMgr);

			DrawArea.VirtualVdraw.PostCommandString("");
			cmdEdit.AppendText("\n"+label.Text);

			this.ExitCommandString();

			return 0;
		}

		public override string Ask(string cmdStr)
		{
			int	nLevel	=	askLevel;
		
			switch(nLevel)
			{				
		
			case 1:
				return	TC._K("SELECTANANNOTATIONOBJECT");
			
		
			default:
				return	base.STR_COMMAND;
			}
		}

		public override string GetComnandErr(string cadCmd)
		{
			extraCmd	=	cadCmd;

			// Always returns an empty string after recording the input, so PosCommandString at
			// level 1 passes that empty string to ErrorCommandOut.
			return "";
		}

		public override void PosCommandString(string cmdStr)
		{
			int	nLevel	=	askLevel;

			if(nLevel == 1)
			{
				string rtnStr = GetComnandErr(cmdStr);
				if(rtnStr == "OK")
				{
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}
		}

	}
}
