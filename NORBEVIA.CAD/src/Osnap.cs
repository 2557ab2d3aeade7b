/*
 * Runs the OSNAP command by opening a modal snap-settings dialog, and answers the command
 * framework's prompt and input callbacks. Run writes the command header, moves focus to the
 * command line, shows the dialog, and restores the default prompt when the dialog closes.
 * GetComnandErr returns an empty string, so input that reaches PosCommandString at level 1 goes to
 * ErrorCommandOut and never to the "OK" branch.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using AxVDrawLib5;
using DrawLib;

using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class Osnap : CADCommand
    {
        string extraCmd;

        private OsnapDlg dlg;
        public Osnap(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "OSNAP");
            strCmd = "";

			// 텍스트박스의 커서를 위치시킴.
			cmdLine.Focus();

			this.dlg = new OsnapDlg(DrawArea);
			this.dlg.Owner = this._UIMgr.MainForm;
			// The dialog is owned by the main form and registered with the dialog manager before
			// ShowDialog; ShowDialog blocks until the user closes it.
			this.dlg.Initialize(this._UIMgr.DialogMgr, this.dlg.Name, false);

			this.dlg.ShowDialog(this._UIMgr);
            // Runs only after the modal dialog returns, so the command label goes back to the idle
            // prompt.
            label.Text = STR_COMMAND;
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
        public override string GetComnandErr(string cadCmd)
        {
            // Records the typed text and reports no error text; callers compare the result with
            // "OK".
            extraCmd = cadCmd;
            return "";
        }
        
        /// <summary>
        /// 명령이 들어온 경우
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    string err = GetComnandErr(cmdStr);

                    if (err == "OK")
                    {
                       
                    }
                    else
                    {
                        ErrorCommandOut(err);
                    }
                    break;
            }


        }

    }
}
