using DrawLib;
using NORBEVIA.Resource;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// POINT command: adds a point figure at the picked or typed position (absolute, @x,y or
    /// @distance&lt;angle from the last point), with object snaps applied.
    /// </summary>
    public class CadPoint : CADCommand
    {
        public CadPoint(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            askLevel = 1;
        }

        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("SPECIFYAPOINT");
                default:
                    return TC._K("COMMAND");
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "POINT");
            RemoveGripSelSet();

            DrawArea.SetPointCursor();
            label.Text = Ask(strCmd);
            cmdLine.Text = "";

            // A null point means Enter or Cancel: the command ends without a point.
            object pnt = GetCheckedPoint();
            if (pnt != null)
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                vdPoint aPoint = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPoint(pnt);
                DrawArea.VirtualVdraw.DrawEntity(aPoint, 0);
            }

            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        public override string GetComnandErr(string cadCmd)
        {
            if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
            if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ") return TC._K("COMMAND");
            return CheckRegEx(cadCmd, "Position");
        }

        public override void PosCommandString(string cmdStr)
        {
            // A snap keyword changes the snap mode and is not passed on as a point.
            if (ApplyOsnap(cmdStr)) return;

            // Relative and polar input is resolved from the last point before it is posted.
            DrawArea.VirtualVdraw.PostCommandString(CommaParsing(cmdStr));
        }
    }
}
