namespace NORBEVIA.CAD.Entities
{
    using System;
    using DrawLib;
    using VDrawI5;
    using NORBEVIA.Resource;

    /// <summary>
    /// CHAMFER command: picks two lines, trims (or extends) each from their intersection by its
    /// chamfer distance on the picked side and joins the two ends with a line; typing D at the
    /// first pick asks the two distances.
    /// </summary>
    public class Chamfer : CADCommand
    {
        /// <summary>
        /// Static, so the distances carry over between Chamfer instances.
        /// </summary>
        static double dist1 = 10.0;
        static double dist2 = 10.0;
        private string extraCmd;

        public Chamfer(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            object firstPick = null;
            object secondPick = null;
            vdLine firstLine = null;
            vdLine secondLine = null;

            this.CommandHeadWrite(strCmd.Trim(), "CHAMFER");
            this.RemoveGripSelSet();

            cmdEdit.AppendText("\n" + TC._K("CURRENTCHAMFERDISTANCES") + " 1 = " + dist1 + ", 2 = " + dist2);

            // The first line; D asks the two distances and the first line is asked again.
            while (firstLine == null)
            {
                askLevel = 1;
                extraCmd = null;
                label.Text = Ask("");
                cmdLine.Text = "";
                DrawArea.SetSelectCursor();
                vdFigure fig = DrawArea.VirtualVdraw.Utility.GetEntity(ref firstPick);
                CheckOsnap(firstPick);
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                if (extraCmd == "D")
                {
                    AskDistances();
                    continue;
                }
                // Enter or Cancel ends the command.
                if (fig == null)
                {
                    ExitCommandString();
                    DrawArea.SetDefaultCursor();
                    return 0;
                }
                firstLine = fig as vdLine;
                if (firstLine == null) cmdEdit.AppendText("\n" + TC._K("OBJECTSELECTEDISNOTALINE"));
            }

            firstLine.HighLight = VdConstHighLight.VdHightLightDot;
            firstLine.Invalidate();

            while (secondLine == null)
            {
                askLevel = 2;
                label.Text = Ask("");
                cmdLine.Text = "";
                vdFigure fig = DrawArea.VirtualVdraw.Utility.GetEntity(ref secondPick);
                CheckOsnap(secondPick);
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                if (fig == null) break;
                secondLine = fig as vdLine;
                if (secondLine == null || secondLine == firstLine)
                {
                    secondLine = null;
                    cmdEdit.AppendText("\n" + TC._K("OBJECTSELECTEDISNOTALINE"));
                }
            }

            firstLine.HighLight = VdConstHighLight.VdHightLightShowNormal;
            firstLine.Invalidate();
            if (secondLine != null)
            {
                string err = ChamferLines(firstLine, firstPick, secondLine, secondPick);
                if (err != null) cmdEdit.AppendText("\n" + err);
            }

            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>Asks the first and the second chamfer distance; Enter keeps a distance.</summary>
        private void AskDistances()
        {
            askLevel = 3;
            label.Text = Ask("");
            cmdLine.Text = "";
            object dist = DrawArea.VirtualVdraw.Utility.GetDist(null);
            if (dist != null) dist1 = Convert.ToDouble(dist);
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

            // The first distance is offered as the second.
            dist2 = dist1;
            askLevel = 4;
            label.Text = Ask("");
            cmdLine.Text = "";
            dist = DrawArea.VirtualVdraw.Utility.GetDist(null);
            if (dist != null) dist2 = Convert.ToDouble(dist);
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
        }

        /// <summary>
        /// Each line keeps its end on the picked side of the intersection and gets its other end
        /// at its distance from the intersection; the two new ends are joined by a line on the
        /// first line's layer. Returns null when done, else the message to show.
        /// </summary>
        private string ChamferLines(vdLine first, object firstPick, vdLine second, object secondPick)
        {
            double[] a = DrawArea.GetObjectToPt(first.StartPoint), b = DrawArea.GetObjectToPt(first.EndPoint);
            double[] c = DrawArea.GetObjectToPt(second.StartPoint), d = DrawArea.GetObjectToPt(second.EndPoint);
            double d1x = b[0] - a[0], d1y = b[1] - a[1], d2x = d[0] - c[0], d2y = d[1] - c[1];
            double cross = d1x * d2y - d1y * d2x;
            if (Math.Abs(cross) < 1e-9 * Math.Max(1.0, Math.Sqrt((d1x * d1x + d1y * d1y) * (d2x * d2x + d2y * d2y))))
                return TC._K("LINESAREPARALLEL");
            double t = ((c[0] - a[0]) * d2y - (c[1] - a[1]) * d2x) / cross;
            double[] ip = { a[0] + t * d1x, a[1] + t * d1y };

            double[] kept1 = Kept(ip, a, b, DrawArea.GetObjectToPt(firstPick));
            double[] kept2 = Kept(ip, c, d, DrawArea.GetObjectToPt(secondPick));
            double[] end1 = Toward(ip, kept1, dist1), end2 = Toward(ip, kept2, dist2);
            if (end1 == null || end2 == null) return TC._K("DISTANCEISTOOLARGE");

            // The end that is not kept moves to the new end.
            if (kept1 == a) first.EndPoint = DrawArea.GetPtToObject(end1[0], end1[1]);
            else first.StartPoint = DrawArea.GetPtToObject(end1[0], end1[1]);
            if (kept2 == c) second.EndPoint = DrawArea.GetPtToObject(end2[0], end2[1]);
            else second.StartPoint = DrawArea.GetPtToObject(end2[0], end2[1]);
            first.Invalidate();
            second.Invalidate();

            // With both distances 0 the lines just meet at the corner.
            if (end1[0] != end2[0] || end1[1] != end2[1])
            {
                vdLine joint = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(
                    DrawArea.GetPtToObject(end1[0], end1[1]), DrawArea.GetPtToObject(end2[0], end2[1]));
                joint.LayerName = first.LayerName;
                DrawArea.VirtualVdraw.DrawEntity(joint, 0);
            }
            return null;
        }

        /// <summary>The end lying furthest toward the pick point from the intersection.</summary>
        private static double[] Kept(double[] ip, double[] s, double[] e, double[] pick)
        {
            double ux = pick[0] - ip[0], uy = pick[1] - ip[1];
            return (s[0] - ip[0]) * ux + (s[1] - ip[1]) * uy >= (e[0] - ip[0]) * ux + (e[1] - ip[1]) * uy ? s : e;
        }

        /// <summary>The point at the distance from the intersection toward the kept end; null when the line is too short for it.</summary>
        private static double[] Toward(double[] ip, double[] kept, double dist)
        {
            double len = Math.Sqrt((kept[0] - ip[0]) * (kept[0] - ip[0]) + (kept[1] - ip[1]) * (kept[1] - ip[1]));
            if (len <= 0 || dist > len) return null;
            return new[] { ip[0] + (kept[0] - ip[0]) * dist / len, ip[1] + (kept[1] - ip[1]) * dist / len };
        }

        public override string Ask(string cmdStr)
        {
            switch (this.askLevel)
            {
                case 1:
                    return TC._K("SELECTFIRSTLINEDISTANCED");
                case 2:
                    return TC._K("SELECTSECONDLINE");
                case 3:
                    return TC._K("FIRSTCHAMFERDISTANCE") + " <" + dist1 + ">:";
                case 4:
                    return TC._K("SECONDCHAMFERDISTANCE") + " <" + dist2 + ">:";
                default:
                    return TC._K("COMMAND");
            }
        }

        public override void PosCommandString(string cmdStr)
        {
            extraCmd = cmdStr;
            if (ApplyOsnap(cmdStr)) return;

            // D and Enter both release the waiting pick; Run then reads extraCmd.
            if (askLevel == 1 && cmdStr == "D")
                DrawArea.VirtualVdraw.PostCommandString("");
            else
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
        }

        public override string GetComnandErr(string cadCmd)
        {
            if (DrawArea.ExistOsnapList(cadCmd)) return STR_OK;

            if (askLevel == 1)
                return cadCmd == "" || cadCmd == "D" ? STR_OK : TC._K("POINTOROPTIONKEYWORDREQUIRED");
            if (askLevel == 2)
                return cadCmd == "" ? STR_OK : TC._K("POINTOROPTIONKEYWORDREQUIRED");
            if (askLevel == 3 || askLevel == 4)
            {
                if (cadCmd == "") return STR_OK;
                string err = CheckRegEx(cadCmd, "Double");
                if (err == STR_OK && Convert.ToDouble(cadCmd) < 0) return TC._K("VALUEMUSTBEPOSITIVE");
                return err;
            }
            return TC._K("COMMAND");
        }

        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
    }
}
