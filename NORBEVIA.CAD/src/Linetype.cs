/*
 * Runs the LINETYPE command. It reads the document's active pen style as an integer and opens the
 * drawing utility's line type dialog with that value preselected. The dialog's return value
 * becomes the new active pen style. It then posts an empty command string, copies the prompt label
 * into the command history and exits the command.
 */
using System;
using MiviTro;
using MiviTro.Professional;
using MiviTro.Geometry;
using MiviTro.Render;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdObjects;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Linetype의 요약 설명입니다.
	/// </summary>
	public class Linetype:CADCommand
	{
		//기타 명령어 외 중지
		private string extraCmd="";

		public Linetype(DrawLib.VCadDrawTool DrawA)
		{

			DrawArea = DrawA;

		}
		
		//명령어 실행하기
		override public int Run(int inputMode,string strCmd,double x,double y)
		{
			CommandHeadWrite(strCmd.Trim(),"LINETYPE");

			int linearType=(int )DrawArea.VirtualVdraw.ActiveDocument.ActivePenStyle;
			int linearTypeSelectRes = DrawArea.VirtualVdraw.Utility.GetLineTypeDlg(linearType,true);
			DrawArea.VirtualVdraw.ActiveDocument.ActivePenStyle =(VDrawI5.VdConstPen) linearTypeSelectRes;
			DrawArea.VirtualVdraw.PostCommandString("");
			CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text);
			ExitCommandString();
			return 0;
		}

		//Linetype 명령어에 대한 대화패턴
		override public string Ask(string cmdStr)
		{
			switch(askLevel)
			{
				case 1:
					return NORBEVIA.Resource.TC._K("SELECTANANNOTATIONOBJECT");
				default:
					return STR_COMMAND;
			}
        }
		
		override public string GetComnandErr(string cadCmd)
		{
			extraCmd =cadCmd;
			return "";
		}
				
		override  public void PosCommandString(string cmdStr)
		{
			// Only prompt level 1 is handled. GetComnandErr in this class returns an empty string,
			// so input at that level goes to ErrorCommandOut with an empty message.
			if(askLevel == 1)
			{
                string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
		}
	}
}
