/*
 * Opens the dimension style manager as a modal dialog owned by the main form and passed the
 * drawing scale. When it closes, the command posts an empty command to the engine and puts the
 * command line back to its idle prompt. The other members only supply the level 1 prompt and route
 * input.
 */
using System;
using VDrawI5;
using AxVDrawLib5;
using System.Windows.Forms;

using DrawLib;

using NORBEVIA.Resource; 
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.CAD.Entities;
using NORBEVIA.Display;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Summary description for DDim.
    /// </summary>
    public class DDim : CADCommand
    {
        private	DimStyleManagerDlg				dlg;
        private string extraCmd;
		
        public DDim(VCadDrawTool DrawA)
        {
            DrawArea	= DrawA;
        }

        public override int Run(int inputMode,string strCmd, double x, double y) 
        {
            RemoveGripSelSet();

            CommandHeadWrite(strCmd.Trim(),"DIMSTYLE");

            dlg = new DimStyleManagerDlg(DrawArea);
            dlg.Owner = this._UIMgr.MainForm;
            dlg.drawScale = this.dScale;
            dlg.Initialize(this._UIMgr.DialogMgr, dlg.Name, false);
            dlg._UIManager = this._UIMgr;
            // Blocks until the dialog closes, so the lines below run only afterwards.
            dlg.ShowDialog(this._UIMgr);

            DrawArea.VirtualVdraw.PostCommandString("");

            cmdEdit.AppendText("\n" + label.Text);
            label.Text = STR_COMMAND;
            cmdLine.Text = "";

            return 0;
        }

        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("SELECTANANNOTATIONOBJECT");
                default:
                    return STR_COMMAND;
            }
        }

        /// <summary>
        /// Stores the input in extraCmd and returns an empty string for every input.
        /// </summary>
        public override string  GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            return "";
        }
        
        public override void PosCommandString(string cmdStr)
        {
            // The empty result from GetComnandErr is not "OK", so ErrorCommandOut receives it.
            if(askLevel == 1)  //object select 
            {
                string result = GetComnandErr(cmdStr);
                if(result != "OK")
                {
                    ErrorCommandOut(result);
                }
            }			

        }
    }
}
