/*
 * Implements the LTSCALE command, which asks for a new line-type scale and applies it to the
 * active document. Run shows the current scale with four decimals as the default and waits for a
 * string from the drawing control. A non-empty answer is parsed, stored and followed by a
 * regeneration of the drawing, while an empty answer keeps the old scale. While askLevel is 1,
 * GetComnandErr checks typed input as a Double before PosCommandString forwards it.
 */
using System;
using DrawLib;
using NORBEVIA.Resource;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    public class LTScale : CADCommand
    {
        private string extraCmd;

        public LTScale(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override string Ask(string cmdStr)
        {
            return "";
        }

        public int ExtraRun()
        {
            return 0;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            DrawArea.SetPointCursor();
            CommandHeadWrite(strCmd.Trim(), "LTSCALE");

            double fScaleFactor = DrawArea.VirtualVdraw.ActiveDocument.LineTypeScale;
            string tmpResult = "";
            // The current value is shown as the default, so a scale of 1 appears as <1.0000>.
            label.Text = TC._K("NEWSCALEFACTOR") + "<" + String.Format("{0:F4}", fScaleFactor) + ">:";
            cmdLine.Text = "";

            if (DrawArea.VirtualVdraw.Utility.GetString(ref tmpResult))
            {
                // Pressing Enter with nothing typed keeps the existing scale, and only the prompt
                // is echoed.
                if (tmpResult == "")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                }
                else
                {
                    fScaleFactor = Convert.ToDouble(tmpResult);
                    DrawArea.VirtualVdraw.ActiveDocument.LineTypeScale = fScaleFactor;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    // The whole drawing is regenerated after the scale changes, and a regenerating
                    // message is logged.
                    DrawArea.RegenAll();
                    cmdEdit.AppendText("\n" + TC._K("REGENERATINGDRAWING"));
                }
            }

            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1)
            {
                // An empty answer is accepted, so Enter can keep the default scale.
                if (cadCmd == "") return "OK";
                return CheckRegEx(cadCmd, "Double");
            }

            return "";
        }

        public override void PosCommandString(string cmdStr)
        {
            if (askLevel == 1)
            {
                string errmsg = GetComnandErr(cmdStr);

                if (errmsg == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(errmsg);
                }
            }
        }

        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }
    }
}
