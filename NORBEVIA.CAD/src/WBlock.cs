using System.IO;
using DrawLib;
using NORBEVIA.Resource;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// WBLOCK command: writes a block of the drawing, or the selected objects, to a new drawing
    /// file. It asks the file name, then the name of an existing block; Enter there selects the
    /// objects instead.
    /// </summary>
    public class WBlock : CADCommand
    {
        vdSelection curSel;

        public WBlock(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("FILENAME:");
                case 2:
                    return TC._K("EXISTINGBLOCKNAMEORENTERTOSELECTOBJECTS");
                default:
                    return STR_COMMAND;
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "WBLOCK");
            curSel = DrawArea.GetSelection();

            askLevel = 1;
            label.Text = Ask("");
            cmdLine.Text = "";
            string fileName = "";
            if (!DrawArea.VirtualVdraw.Utility.GetString(ref fileName) || fileName.Trim().Length == 0)
            {
                ExitCommandString();
                return 0;
            }
            cmdEdit.AppendText("\n" + label.Text + fileName);
            fileName = fileName.Trim();
            // The drawing files the program opens are .dwg unless another extension is typed.
            if (Path.GetExtension(fileName).Length == 0) fileName += ".dwg";

            askLevel = 2;
            label.Text = Ask("");
            cmdLine.Text = "";
            string blockName = "";
            if (!DrawArea.VirtualVdraw.Utility.GetString(ref blockName))
            {
                ExitCommandString();
                return 0;
            }
            cmdEdit.AppendText("\n" + label.Text + blockName);
            blockName = blockName.Trim();

            bool written;
            if (blockName.Length > 0)
            {
                if (DrawArea.VirtualVdraw.ActiveDocument.Blocks.FindName(blockName) == null)
                {
                    cmdEdit.AppendText("\n" + TC._K("BLOCKNOTFOUND") + " " + blockName);
                    ExitCommandString();
                    return 0;
                }
                written = DrawArea.VirtualVdraw.CommandAction.CmdWBlock(fileName, blockName);
            }
            else
            {
                askLevel = 3;
                if (GetSelectionEntities(ref curSel) == false || curSel.Count == 0)
                {
                    DrawArea.SetDefaultCursor();
                    ExitCommandString();
                    return 0;
                }
                written = DrawArea.VirtualVdraw.CommandAction.CmdWBlock(fileName, curSel);
                DrawArea.SelectionHighLightSetting(curSel, false);
                curSel.RemoveAll();
                DrawArea.Redraw();
            }

            cmdEdit.AppendText("\n" + (written ? fileName : TC._K("CANNOTWRITEFILE") + " " + fileName));
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        public override void PosCommandString(string cmdStr)
        {
            // Objects are picked by the selection behaviour; the names are posted to the waiting
            // request as typed.
            if (askLevel == 3)
            {
                base.PosCommandString(cmdStr);
                return;
            }
            // The view passes the input upper-cased; the file name keeps the case it was typed in.
            string typed = cmdLine.Text.Trim();
            if (askLevel == 1 && typed.ToUpper() == cmdStr) cmdStr = typed;
            DrawArea.VirtualVdraw.PostCommandString(cmdStr);
        }

        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 3) return base.GetComnandErr(cadCmd);
            return "OK";
        }
    }
}
