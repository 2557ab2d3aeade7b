/*
 * Implements the LWEIGHT command. It opens the line-weight dialog seeded with the active weight,
 * stores the chosen weight as the active one, and then asks in a Yes/No message box whether line
 * weights are displayed, turning LineWeightDisplay on or off to match. After that the drawing is
 * redrawn, an empty command string is posted to the control, and the command exits.
 */
using System;
using DrawLib;
using NORBEVIA.Resource;
using System.Windows.Forms;
using VDrawI5;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.CAD.Entities
{
	public class Lineweight :CADCommand
	{
        private string extraCmd;

		public Lineweight(VCadDrawTool DrawA)
		{
            this.DrawArea = DrawA;
        }

		public override int Run(int inputMode,  string strCmd,double x, double y)
		{
			CommandHeadWrite(strCmd.Trim(),"LWEIGHT");
            VdConstLineWeight fl = this.DrawArea.ActiveLineWeight;
            // The weight picked in the dialog becomes DrawArea's active weight, which Line.Draw
            // assigns to each new segment.
            VdConstLineWeight defltweight = this.DrawArea.VirtualVdraw.Utility.GetLineWeightDlg( fl );
            this.DrawArea.ActiveLineWeight = defltweight;

            if (MessageBoxEx.Show(TC._K("DOYOUDISPLAYLINEWEIGHT") + "   ", TC._K("QUESTION"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.DrawArea.VirtualVdraw.ActiveDocument.LineWeightDisplay = VdConstLWDisplay.LWDispON;
            }
            else
            {
                this.DrawArea.VirtualVdraw.ActiveDocument.LineWeightDisplay = VdConstLWDisplay.LWDispOFF;
            }

            this.DrawArea.Redraw();
			this.DrawArea.VirtualVdraw.PostCommandString("");
            cmdEdit.AppendText("\n" + label.Text);
			ExitCommandString();
			return 0;
		}

		public override string Ask(string cmdStr)
		{
			int ask = askLevel;
			if(ask==ask1) 
				return TC._K("SELECTANANNOTATIONOBJECT");
			else
				return STR_COMMAND; 
		}

		public override string GetComnandErr(string cadCmd)
		{
            // Every input is only stored in extraCmd, and an empty string is returned.
            extraCmd = cadCmd;
			return "";
		}

		public override void PosCommandString(string cmdStr)
		{
			if(askLevel==ask1)
			{
				string errmsg = GetComnandErr(cmdStr);
				if(errmsg=="OK")
				{
					return ;
				}
                ErrorCommandOut(errmsg);
			}
		}		
	}
}
