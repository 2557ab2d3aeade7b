/*
 * Selects every entity in the drawing at once. Run applies an ALL selection with dot highlighting
 * and grips, refreshes the view and returns without waiting for input.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using VDrawI5;
using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Render;
using MiviTro.Serialize;
using DrawLib;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// 선택과 창선택에 대해 사용할 수 있는 ALL 선택 기능 구현
	/// </summary>
	public class CadSelectAll : CADCommand
	{
		private string extraCmd;
		private string postString;

		public CadSelectAll(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
		}

		
		public override int Run( int inputMode, string strCmd, double x, double y )
		{
			CommandHeadWrite(strCmd.Trim(),"AI_SELALL");

			// The highlight is set before Select, so the chosen entities are drawn with dots once
			// grips are shown and the view is refreshed.
			vdSelection tureSel = this.DrawArea.GetSelection();
			tureSel.HighLight = VdConstHighLight.VdHightLightDot;
			tureSel.Select("ALL",this.DrawArea.GetPtToObject(-1,-1),this.DrawArea.GetPtToObject(1,1));
			tureSel.ShowGrips(true);
			tureSel.Invalidate();
			this.DrawArea.Refresh();
			
			return 0;
		}
		public override string Ask(string cmdStr)
		{    
			return "";
		}

		public override void PosCommandString(string cmdStr)
		{
			postString = cmdStr;

			if(ApplyOsnap(cmdStr)) 
				return;
			// Only input at ask level 1 is validated, comma-parsed and posted to the control.
			if(askLevel == 1)
			{
				string ans = this.GetComnandErr(cmdStr);
				if(ans == "OK")
				{
					this.DrawArea.VirtualVdraw.PostCommandString(CommaParsing(cmdStr));
				}
				else
					ErrorCommandOut(ans);
			}
		}

		public override string GetComnandErr(string cadCmd)
		{
			extraCmd = cadCmd;
			
			if(this.DrawArea.ExistOsnapList(cadCmd))
				return "OK";
			// At level 1, an empty string or a match of the Position pattern is valid. At other
			// levels, a blank or ENTER returns STR_COMMAND as the error.
			if(askLevel == 1)
			{
				if(cadCmd == "") return "OK";
				return CheckRegEx(cadCmd,"Position");
			}
			else
			{
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
					return this.STR_COMMAND;
				else
					return "OK";
			}
		}

		public override void CancelCmd(string cadCmd)
		{
			extraCmd = cadCmd;
		}

		public int ExtraRun()
		{
			return 0;
		}
	}
}
