/*
 * Opens the drawing library's color dialog, starting from the document's active color and offering
 * ByLayer, and copies the chosen color into the active color with CopyFrom. The command finishes
 * inside Run: it posts an empty command string, echoes the prompt and exits. Typed text reaches
 * PosCommandString, which acts only at askLevel 1.
 */
using System;
using AxVDrawLib5;
using VDrawI5;
using NORBEVIA.MathLib;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class DDColor : CADCommand
    {
        string extraCmd = "";

        //Constructor 
        public DDColor(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "COLOR");
            vdColor myclr = DrawArea.VirtualVdraw.ActiveDocument.ActiveColor;
            vdColor retClr = SetColor(myclr);
            DrawArea.VirtualVdraw.ActiveDocument.ActiveColor.CopyFrom(retClr);
            DrawArea.VirtualVdraw.PostCommandString("");
            cmdEdit.AppendText("\n" + label.Text);
            ExitCommandString();
            return 0;
        }

        private vdColor SetColor(vdColor incolor)
        {
            return DrawArea.VirtualVdraw.Utility.GetColorDlgEx(0, 1, incolor, "ByLayer");
        }

        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("SELECTANANNOTATIONOBJECT");

                default:
                    return TC._K("COMMAND");

            }
        }

        public override string GetComnandErr(string cadCmd)
        {
            // Records the text in extraCmd and returns an empty string, which PosCommandString
            // passes to ErrorCommandOut at askLevel 1.
            extraCmd = cadCmd;
            return "";
        }

        public override void PosCommandString(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    string strTemp = GetComnandErr(cmdStr);
                    if (strTemp == "OK")
                    {
                        return;
                    }
                    else
                    {
                        ErrorCommandOut(strTemp);
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
