/*
 * Implements the LINE command: after a start point it keeps asking for more points and draws a
 * vdLine for each segment, so each segment starts at the previous end, until no point is returned.
 * lineAL holds the drawn segments in order, and cursor tracks how many there are. Ask uses cursor
 * to pick the prompt, and GetComnandErr uses it to decide whether U and C are accepted. Every
 * input is stored as extraCmd and handled in ExtraRun after each point request, where U erases the
 * last segment and C joins the chain's last end back to its first start.
 */
using System;
using System.Collections;
using AxVDrawLib5;
using DrawLib;
using NORBEVIA.Resource;
using VDrawI5;
using MiviTro.Actions;

namespace NORBEVIA.CAD.Entities
{
    public class Line : CADCommand
    {
        /// <summary>
        /// This is the first point of the chain, which Undo returns once every segment has been
        /// removed.
        /// </summary>
        private object startPnt;
        private double sX;
        private double sY;
        private double lX;
        private double lY;
        private double curX;
        private double curY;
        private ArrayList lineAL;

        /// <summary>
        /// cursor is -1 before any segment and equals the segment count minus one after that: it
        /// goes up after each drawn segment and down on each undo.
        /// </summary>
        private int cursor;
        private string extraCmd;

        //OSNAP Variables
        private Hashtable osnapList;
        /// <summary>
        /// sPnt is the start of the segment being requested and ePnt is its end; the undo branch of
        /// ExtraRun resets both.
        /// </summary>
        private object sPnt, ePnt;

        #region Properties

        public double startX
        {
            get { return sX; }
            set { sX = value; }
        }

        public double startY
        {
            get { return sY; }
            set { sY = value; }
        }

        public double lastX
        {
            get { return lX; }
            set { lX = value; }
        }

        public double lastY
        {
            get { return lY; }
            set { lY = value; }
        }

        public double cursorX
        {
            get { return curX; }
            set { curX = value; }
        }

        public double cursorY
        {
            get { return curY; }
            set { curY = value; }
        }

        #endregion Properties

        public Line(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            askLevel = 1;
            lineAL = new ArrayList();
            cursor = -1;

            osnapList = DrawArea.osnaplist;
        }

        public override string Ask(string cmdStr)
        {
            // With no segment yet, askLevel stays 1 only if it already is 1, and any other value
            // becomes 2.
            if (cursor <= -1)
            {
                if (askLevel == 1)
                {
                    askLevel = 1;
                }
                else
                {
                    askLevel = 2;
                }
            }
            else if (cursor > -1 && cursor < 1)
            {
                askLevel = 2;
            }
            else if (cursor >= 1)
            {
                askLevel = 3;
            }

            switch (askLevel)
            {
                case 1:
                    return TC._K("FROMPOINT");
                case 2:
                    return TC._K("TOPOINTU");
                case 3:
                    return TC._K("TOPOINTUC");
                default:
                    return TC._K("COMMAND");
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "LINE");
            RemoveGripSelSet();

            DrawArea.SetPointCursor();
            label.Text = Ask(strCmd);

            // ExtraRun is checked right after the first point, so a cancel or Enter during that
            // request ends the command before any segment is drawn.
            sPnt = GetCheckedPoint();

            if (ExtraRun() == 2)
            {
                DrawArea.SetDefaultCursor();
                return 0;
            }

            startPnt = sPnt;
            // Each pass asks for the next end point from the current start, draws the segment and
            // makes its end the next start; a null point ends the loop.
            do
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                askLevelUp();
                label.Text = Ask(strCmd);
                cmdLine.Text = "";

                ePnt = GetCheckedLine(sPnt);

                if (ExtraRun() == 2)
                {
                    DrawArea.SetDefaultCursor();
                    return 0;
                }
                if (ePnt != null)
                {
                    // Every drawn segment is kept in lineAL so that Undo and C can reach it later.
                    vdLine aLine = Draw(sPnt, ePnt);
                    lineAL.Add(aLine);

                    cursor++;
                    sPnt = ePnt;
                }
            } while (ePnt != null);

            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>
        /// Calls the extra command: Cancel, Enter, Undo
        /// </summary>
        public int ExtraRun()
        {
            // C draws a line from the first segment's start to the last segment's end through
            // ReDraw, then ends the command.
            if (extraCmd == "C")
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                ExitCommandString();
                extraCmd = "";
                ReDraw();
                return 2;
            }

            if (extraCmd == "U")
            {
                // cursor drops before Ask is called, so the prompt matches the segment count left
                // after the undo.
                cursor--;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                label.Text = Ask(extraCmd);
                cmdLine.Text = "";

                extraCmd = "";
                // Undo returns the point to draw from next; null means nothing is left to undo,
                // and the command then ends.
                sPnt = Undo();
                if (sPnt == null)
                {
                    cmdEdit.AppendText("\n" + TC._K("ALLSEGMENTSALREADYUNDONE"));
                    label.Text = TC._K("COMMAND");
                    return 2;
                }

                // A new end point is requested straight away. Because ePnt is a field, Run's loop
                // draws it once ExtraRun returns, and the recursive call handles any further U or
                // cancel typed during that request.
                ePnt = GetLine(sPnt);
                return ExtraRun();
            }

            if (extraCmd == "CANCEL")
            {
                ExitCommandString();
                return 2;
            }

            if (extraCmd == "ENTER")
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                ExitCommandString();
                return 2;
            }

            return 0;
        }

        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

        public override string GetComnandErr(string cadCmd)
        {
            // Every entered string is stored before it is validated, so ExtraRun sees words such
            // as U, C or ENTER.
            extraCmd = cadCmd;
            // An object-snap name is accepted as OK, and PosCommandString then applies it instead
            // of posting it to the control.
            if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
            // Empty input or Enter returns the COMMAND prompt text instead of OK.
            if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ") return TC._K("COMMAND");

            string type;

            if (askLevel == 1)
            {
                type = "Position";
                return CheckRegEx(cadCmd, type);
            }

            // U is accepted for any segment count, but C only from cursor 1 (two segments) on;
            // anything else has to pass the position check.
            if (cursor <= -1)
            {
                if (cadCmd == "U")
                {
                    return "OK";
                }
            }
            else if (cursor > -1 && cursor < 1)
            {
                if (cadCmd == "U")
                {
                    return "OK";
                }
            }
            else if (cursor >= 1)
            {
                if (cadCmd == "C" || cadCmd == "U")
                {
                    return "OK";
                }
            }

            type = "Position";
            return CheckRegEx(cadCmd, type);
        }

        public override void PosCommandString(string cmdStr)
        {
            if (ApplyOsnap(cmdStr)) return;

            DrawArea.VirtualVdraw.PostCommandString(cmdStr);
        }

        /// <summary>
        /// Erases and drops the last segment, then returns the end point of the new last segment,
        /// or startPnt when none remain. For example, with segments A-B and B-C, undo erases B-C
        /// and returns B. If it is called with no segments, it clears startPnt and returns null.
        /// </summary>
        public object Undo()
        {
            object pnt;

            if (lineAL.Count > 0)
            {
                vdLine tmp = (vdLine)lineAL[lineAL.Count - 1];
                tmp.Erase();
                DrawArea.Redraw();

                lineAL.RemoveAt(lineAL.Count - 1);
            }
            else
            {
                pnt = null;
                startPnt = null;
            }

            if (lineAL.Count > 0)
            {
                vdLine tmp = (vdLine)lineAL[lineAL.Count - 1];
                pnt = tmp.EndPoint;
            }
            else
            {
                pnt = startPnt;
            }

            return pnt;
        }

        public override void ReDraw()
        {
            // Joins the first segment's start to the last segment's end, passing the converted
            // coordinates as x at index 0 and y at index 1.
            vdLine first = (vdLine)lineAL[0];
            double[] st = DrawArea.GetObjectToPt(first.StartPoint);

            vdLine last = (vdLine)lineAL[lineAL.Count - 1];
            double[] lt = DrawArea.GetObjectToPt(last.EndPoint);

            vdLine aLine = DrawArea.DrawLine(st[0], st[1], lt[0], lt[1]);
            DrawArea.VirtualVdraw.DrawEntity(aLine, 0);
        }

        public override vdLine Draw(object sPnt, object ePnt)
        {
            vdLine aLine = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(sPnt, ePnt);
            // New segments take the drawing tool's active line weight, which the LWEIGHT command
            // sets.
            aLine.LineWeight = DrawArea.ActiveLineWeight;
            DrawArea.VirtualVdraw.DrawEntity(aLine, 0);

            return aLine;
        }

        public override void Draw()
        {
            vdLine first = (vdLine)lineAL[0];
            double[] st = DrawArea.GetObjectToPt(first.StartPoint);

            vdLine last = (vdLine)lineAL[lineAL.Count - 1];
            double[] lt = DrawArea.GetObjectToPt(last.EndPoint);

            vdLine aLine = DrawArea.DrawLine(st[0], st[1], lt[0], lt[1]);
            DrawArea.VirtualVdraw.DrawEntity(aLine, 0);

            // Unlike ReDraw, this overload also cancels the control's current command action after
            // drawing.
            DrawArea.VirtualVdraw.CommandAction.Cancel();
        }

        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
        }
    }
}
