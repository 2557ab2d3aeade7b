/*
 * Runs the LIST command, which prints the properties of the selected drawing entities into the
 * command history and shows them in a CADTextWindow. Run gathers the selection and fills outList,
 * one entry per output line. DrawList and FigList add a type, layer and handle header for each
 * entity, then the lines of the matching Print method. HistoryOut then writes outList into
 * cmdEdit, pausing for Enter after every 20 lines. GetComnandErr, PosCommandString and CancelCmd
 * record typed input in extraCmd, and HistoryOut checks that field for "CANCEL" to stop early.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using VDrawI5;
using DrawLib;
using AxVDrawLib5;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Command object behind LIST; it uses SelectNormal so the user can pick entities before or
    /// during the command.
    /// </summary>
    public class CADList : CADCommand
    {
        /// <summary>
        /// Text window that shows the listing; HistoryOut either reuses an open one or creates a
        /// new one.
        /// </summary>
        UIProcess.Dialog.CADTextWindow dlg;
        /// <summary>
        /// Selection being listed; Run highlights and clears it again after output.
        /// </summary>
        vdSelection curSel;
        /// <summary>
        /// Output lines for the current run, recreated on every Run call and consumed by
        /// HistoryOut.
        /// </summary>
        ArrayList outList;
        /// <summary>
        /// Last command-line input or cancel code, written by GetComnandErr and CancelCmd; "CANCEL"
        /// stops HistoryOut.
        /// </summary>
        string extraCmd = "";

        public CADList(VCadDrawTool DrawA) : base()
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        public override void MouseDown(System.Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }

        /// <summary>
        /// AxVDrawCtl.axVdrawX1.CommandActionDraw 이벤트 발생
        /// 명령 진행 중에 시스템이 객체를 표시하고자 할 때 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void CommandActionDraw(System.Object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            // 명령 진행 중에 시스템이 객체를 표시하고자 할 때 발생합니다.
            // 명령 진행 중 시스템이 대상 객체의 형태를 나타내고자 할 때
            // CommandActionDraw 이벤트가 발생합니다.
            base.CommandActionDraw(sender, e);
        }

        public override void NewCommandActionDraw(System.Object sender, object action)
        {
            // 명령 진행 중에 시스템이 객체를 표시하고자 할 때 발생합니다.
            // 명령 진행 중 시스템이 대상 객체의 형태를 나타내고자 할 때
            // CommandActionDraw 이벤트가 발생합니다.
            base.NewCommandActionDraw(sender, action);
        }


        public override string Ask(string cmdStr)
        {
            return "";
        }
        public int ExtraRun()
        {
            return 0;

        }
        /// <summary>
        /// Does the whole listing synchronously; the return value is always 0, and the command ends
        /// whether or not anything was selected.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {

            NORBEVIA.UIProcess.Base.AbstractDialog ad = null;

            // Any CADTextWindow left from an earlier run is closed first; HistoryOut then decides
            // whether to reuse or create one.
            if (_UIMgr.DialogMgr.GetExistingDlg("CADTextWindow", ref ad))
            {
                ad.Close();
            }

            outList = new ArrayList();      // 명령어 출력 result string obj

            CommandHeadWrite(strCmd.Trim(), "LIST");

            curSel = this.DrawArea.GetSelection();
            // Listing happens only when the selection call reports success and the set holds at
            // least one entity; otherwise the command goes straight to exit.
            if (this.GetSelectionEntities(ref curSel) && curSel.Count != 0)
            {
                DrawList(curSel);

                // Turns off highlighting and repaints before the text is shown, so the entities do
                // not stay highlighted during the paging prompts.
                curSel.HighLight = 0;
                curSel.Invalidate();

                this.HistoryOut();

                if (curSel != null)
                {
                    // Passes the listed set to CmdSelect, then empties curSel so the next command
                    // starts without these entities selected.
                    DrawArea.VirtualVdraw.CommandAction.CmdSelect(curSel);
                    curSel.Invalidate();
                    curSel.RemoveAll();
                }
                vdSelection drawSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            }

             
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }
        void HistoryOut()
        {
            NORBEVIA.UIProcess.Base.AbstractDialog ad = null;
            // dlg is resolved before the early return below, so a window object exists even when
            // nothing is printed.
            if (_UIMgr.DialogMgr.isExistDlg("CADTextWindow"))
            {
                if (_UIMgr.DialogMgr.GetExistingDlg("CADTextWindow", ref ad))
                {
                    dlg = ad as NORBEVIA.UIProcess.Dialog.CADTextWindow;
                }
            }
            else
            {
                dlg = new NORBEVIA.UIProcess.Dialog.CADTextWindow(this.DrawArea);
            }
            // Nothing is shown when the user cancelled or no line was produced.
            if (extraCmd.Equals("CANCEL")||outList.Count==0 )
            {
                return;
            }
            string ret = "";
            if (outList.Count <= 20)
            {
                for (int i = 0; i < outList.Count; i++)
                {
                    // Each line is appended with a leading line break, so the listing starts below
                    // the current history text.
                    cmdEdit.AppendText("\r\n" + (string)outList[i]);
                }
                // Links the window to the same command line, prompt label and history box, so both
                // views show the same text.
                dlg.Owner = _UIMgr.MainForm;
                dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
                dlg.SendText = (TextBox)cmdLine;
			    dlg.SendLabel = label;
                dlg.SendHistory = cmdEdit;
                dlg.Show();
                    
            }
            else
            {
                for (int i = 0; i < outList.Count; i++)
                {
                    // True at i = 20, 40, 60, …; the pause happens before line i is appended.
                    if (i % 20 == 0 && i != 0)
                    {
                        // The window is first shown at the first pause, so the opening page is
                        // visible while waiting.
                        if (i == 20)
                        {
                            dlg.Owner = _UIMgr.MainForm;
                            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
                            dlg.SendText = (TextBox)cmdLine;
			                dlg.SendLabel = label;
                            dlg.SendHistory = cmdEdit;
                            dlg.Show();
                        }
                        // Puts the command into ask level 3, the only level at which GetComnandErr
                        // accepts an empty line and PosCommandString forwards it.
                        this.askLevel = 3;
                        label.Text = TC._K("PRESSENTERTOCONTINUE");
                        cmdLine.Text = "";

                        // Blocks until the drawing control returns a string; meanwhile
                        // PosCommandString and CancelCmd may update extraCmd.
                        DrawArea.VirtualVdraw.Utility.GetString(ref ret);
                        if (extraCmd.CompareTo("CANCEL") == 0)
                        {
                            return;
                        }
                        // If the user closed the window during the pause, a new one is created and
                        // wired the same way so the rest of the listing stays visible.
                        if (!_UIMgr.DialogMgr.isExistDlg("CADTextWindow"))
                        {
                            dlg = new NORBEVIA.UIProcess.Dialog.CADTextWindow(this.DrawArea);

                            dlg.Owner = _UIMgr.MainForm;
                            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
                            dlg.SendText = (TextBox)cmdLine;
			                dlg.SendLabel = label;
                            dlg.SendHistory = cmdEdit;
                            dlg.Show();
                        }

                    }
                    cmdEdit.AppendText("\r\n" + (string)outList[i]);
                }
            }
        }

        /// <summary>
        /// Puts a blank line before each entity's block, so entities are separated in the output.
        /// </summary>
        void DrawList(vdSelection curSel)
        {
            foreach (vdFigure entity in curSel)
            {
                outList.Add("");
                FigList(entity);
            }
        }
        /// <summary>
        /// Every entity gets the common header first; only the types handled in the switch get
        /// extra lines, and other types print just the header.
        /// </summary>
        void FigList(vdFigure fig)
        {
            CommonOut(fig);

            switch (fig.Type)
            {
                case CONST.VVDLINE:
                    {
                        vdLine lin = fig as vdLine;
                        PrintLineList(lin);
                        break;
                    }
                case CONST.VVDARC:
                    {
                        vdArc ar = fig as vdArc;
                        PrintArcList(ar);
                        break;
                    }
                // Block and insert types are both read as vdInsert and printed the same way.
                case CONST.VVDBLOCK:
                    {
                        vdInsert blk = fig as vdInsert;
                        PrintBlockList(blk);
                        break;
                    }
                case CONST.VVDINSERT:
                    {
                        vdInsert blk = fig as vdInsert;
                        PrintBlockList(blk);
                        break;
                    }
                case CONST.VVDDIMENSION:
                    {
                        vdDimension dim = fig as vdDimension;
                        PrintDimList(dim);
                        break;
                    }
                case CONST.VVDPOLYHATCH:
                    {
                        vdPolyhatch hatch = fig as vdPolyhatch;
                        PrintHatchList(hatch);
                        break;
                    }
                case CONST.VVDPOLYLINE:
                    {
                        vdPolyline pl = fig as vdPolyline;
                        PrintPlineList(pl);
                        break;
                    }
                case CONST.VVDTEXT:
                    {
                        vdText txt = fig as vdText;
                        PrintTextList(txt);
                        break;
                    }
                case CONST.VVDELLIPSE:
                    {
                        vdEllipse ell = fig as vdEllipse;
                        PrintEllipseList(ell);
                        break;
                    }
                case CONST.VVDCIRCLE:
                    {
                        vdCircle cir = fig as vdCircle;
                        PrintCircleList(cir);
                        break;
                    }
            }
        }
        /// <summary>
        /// Adds two header lines: type text plus layer name, then the handle, both indented by 20
        /// spaces.
        /// </summary>
        void CommonOut(vdFigure fig)
        {
            String typeStr = GetTypeString(fig);
            outList.Add(Space(20) + typeStr + Space(5) + TC._K("LAYER2") + ":" + fig.LayerName);
            outList.Add(Space(20) + TC._K("HANDLE") + " = " + fig.Handle);
        }

        /// <summary>
        /// Prints start and end points, length (4 decimals), the plane angle in whole degrees, and
        /// the X/Y delta.
        /// </summary>
        void PrintLineList(vdLine lin)
        {
            // geomAngle returns radians; they are converted to degrees and printed with F0, so
            // 45.6° shows as 46.
            double angPlane = this.DrawArea.VirtualVdraw.Utility.geomAngle(lin.StartPoint, lin.EndPoint);
            double angInXY = this.DrawArea.VirtualVdraw.Utility.geomRadToDegrees(angPlane);
            outList.Add(Space(15) + TC._K("FROMPOINT_") + "," + Position(lin.StartPoint));
            outList.Add(Space(17) + TC._K("TOPOINT") + "," + Position(lin.EndPoint));
            outList.Add(Space(10) + TC._K("LENGTH") + " = " + string.Format("{0:F4}", lin.Length) + ",  "
                          + TC._K("ANGLEINXYPLANE_") + " = " + string.Format("{0:F0}", angInXY));

            double[] start = DrawArea.GetObjectToPt(lin.StartPoint);
            double[] end = DrawArea.GetObjectToPt(lin.EndPoint);
            // Delta is end minus start in plain coordinates; start (1,2) and end (4,6) print X
            // delta 3.0000 and Y delta 4.0000, with Z delta fixed at 0.
            outList.Add(Space(15) + DeltaPosition(end[0] - start[0], end[1] - start[1]));
        }
        void PrintArcList(vdArc arc)
        {
            outList.Add(Space(15) + TC._K("CENTERPOINT") + "," + Position(arc.CenterPoint));
            outList.Add(Space(10) + TC._K("RADIUS_") + Space(5) + string.Format("{0:F4}", arc.Radius));
            // 중심각의 라디안 값을 도로 변환한다.
            double sangRad = this.DrawArea.VirtualVdraw.Utility.geomRadToDegrees(arc.StartAngle);
            // Start and end angles are stored in radians and printed as whole degrees.
            outList.Add(Space(10) + TC._K("STARTANGLE") + Space(5) + string.Format("{0:F0}", sangRad));

            double eangRad = this.DrawArea.VirtualVdraw.Utility.geomRadToDegrees(arc.EndAngle);
            outList.Add(Space(10) + TC._K("ENDANGLE") + Space(5) + string.Format("{0:F0}", eangRad));
            outList.Add(Space(10) + TC._K("LENGTH") + Space(5) + string.Format("{0:F4}", arc.Length));
        }
        void PrintBlockList(vdInsert blk)
        {
            outList.Add(Space(10) + blk.BlockName);
            outList.Add(Space(10) + TC._K("ATPOINT") + " " + Position(blk.InsertionPoint));
            outList.Add(Space(10) + TC._K("XSCALEFACTOR_") + Space(5) + string.Format("{0:F4}", blk.Xscale));
            outList.Add(Space(10) + TC._K("YSCALEFACTOR") + Space(5) + string.Format("{0:F4}", blk.Yscale));
            // Rotation is printed as stored with four decimals, without the degree conversion used
            // for arcs and text.
            outList.Add(Space(10) + TC._K("ROTATIONANGLE_") + Space(5) + string.Format("{0:F4}", blk.Rotation));
            outList.Add(Space(10) + TC._K("ZSCALEFACTOR") + Space(5) + string.Format("{0:F4}", blk.Zscale));
        }

        /// <summary>
        /// Dimension lines are not indented, unlike the other entity types.
        /// </summary>
        void PrintDimList(vdDimension dim)
        {
            string dimType = GetDimTypeString(dim);
            outList.Add(TC._K("TYPE") + " : " + dimType);
            outList.Add(TC._K("1STEXTENSIONDEFINIGPOINT") + " : " + Position(dim.DefPoint1));
            outList.Add(TC._K("2NDEXTENSIONDEFINIGPOINT") + " : " + Position(dim.DefPoint2));
            outList.Add(TC._K("DIMENSIONLINEDEFININGPOINT") + " : " + Position(dim.LinePosition));
            outList.Add(TC._K("DEFAULTTEXTPOSITION") + " : " + Position(dim.TextPosition));
            outList.Add(TC._K("DEFAULTTEXT") + " : " + dim.dimText);
            outList.Add(TC._K("DIMENSIONSTYLE") + " : " + dim.StyleName);
        }

        void PrintHatchList(vdPolyhatch hatch)
        {
            outList.Add(Space(10) + TC._K("HATCHPATTERN") + " : " + hatch.hatchBlock);
            outList.Add(Space(10) + TC._K("") + " : " + string.Format("{0:F4}", hatch.hatchScale));
            outList.Add(Space(10) + TC._K("HATCHANGLE") + " : " + string.Format("{0:F4}", hatch.hatchAngle));


        }

        void PrintPlineList(vdPolyline pl)
        {
            string openFlag = "";
            // Only an exact PlFlagCLOSE value counts as closed; any other flag value prints as
            // open.
            if (pl.flag == VdConstPlineFlag.PlFlagCLOSE)
            {
                openFlag = TC._K("CLOSED");
            }

            else
            {
                openFlag = TC._K("OPEN");
            }
            outList.Add(Space(15) + openFlag);
            outList.Add(Space(10) + TC._K("CONSTANTWIDTH") + Space(5) + string.Format("{0:F4}", pl.PenWidth));
            outList.Add("");

            // The vertex array is loaded into a vdxyzlist created by the control so it can be
            // counted and indexed; each vertex becomes one "at point" line.
            vdxyzlist xyzList = this.DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST) as vdxyzlist;

            xyzList.Value = pl.VertexList;

            for (int i = 0; i < xyzList.Count; i++)
            {

                outList.Add(Space(15) + TC._K("ATPOINT") + " " + Position(xyzList[i].Value));
            }

            outList.Add("");
            outList.Add(Space(15) + TC._K("AREA") + Space(5) + string.Format("{0:F4}", pl.Area));
            outList.Add(Space(10) + TC._K("LENGTH") + Space(5) + string.Format("{0:F4}", pl.Length));
        }

        void PrintTextList(vdText txt)
        {
            outList.Add(Space(10) + TC._K("STYLE") + " = " + txt.StyleName);
            // The text style is looked up by name to print its font file.
            vdTextstyle pStyleObj = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(txt.StyleName);
            outList.Add(Space(10) + TC._K("FONTFILE") + " = " + pStyleObj.FontFile);
            outList.Add(Space(10) + TC._K("STARTPOINT_LIST") + "," + Position(txt.InsertionPoint));
            outList.Add(Space(10) + TC._K("HEIGHT2") + Space(5) + string.Format("{0:F4}", txt.Height));
            outList.Add(Space(10) + TC._K("TEXT") + Space(5) + txt.TextString);

            // Rotation is stored in radians and printed as whole degrees.
            double angRad = this.DrawArea.VirtualVdraw.Utility.geomRadToDegrees(txt.Rotation);

            outList.Add(Space(10) + TC._K("ROTATIONANGLE_") + Space(5)
                          + string.Format("{0:F0}", angRad));
            outList.Add(Space(10) + TC._K("") + Space(5)
                          + string.Format("{0:F4}", txt.WidthFactor));
        }

        void PrintEllipseList(vdEllipse ell)
        {
            outList.Add(Space(10) + TC._K("CIRCUMFERENCE") + Space(5) + string.Format("{0:F4}", ell.Length));
            outList.Add(Space(10) + TC._K("CENTER_") + "," + Position(ell.CenterPoint));
            // Axis endpoints are found from the center with geomPolar: the major endpoint at
            // MajorAngle and distance MajorLength, the minor endpoint a quarter turn (π/2) further
            // at distance MinorLength.
            Object majAngPnt = DrawArea.VirtualVdraw.Utility.geomPolar(ell.CenterPoint, ell.MajorAngle, ell.MajorLength);
            outList.Add(Space(10) + TC._K("MAJORAXIS") + "," + Position(majAngPnt));
            Object minAngPnt = DrawArea.VirtualVdraw.Utility.geomPolar(ell.CenterPoint, ell.MajorAngle + Math.PI / 2, ell.MinorLength);
            outList.Add(Space(10) + TC._K("MINORAXIS") + "," + Position(minAngPnt));
            // Ratio of minor to major length as a positive value; lengths 2 and 5 give 0.4000. A
            // MajorLength of 0 gives Infinity or NaN under double division instead of an
            // exception.
            double ratio = Math.Abs(ell.MinorLength / ell.MajorLength);
            outList.Add(Space(10) + TC._K("RADIUSRATIO") + Space(5) + string.Format("{0:F4}", ratio));
        }
        void PrintCircleList(vdCircle cir)
        {
            outList.Add(Space(15) + TC._K("CENTERPOINT") + "," + Position(cir.CenterPoint));
            outList.Add(Space(10) + TC._K("RADIUS_LIST") + Space(5) + string.Format("{0:F4}", cir.Radius));
            outList.Add(Space(10) + TC._K("CIRCUMFERENCE") + Space(5) + string.Format("{0:F4}", cir.Length));
            outList.Add(Space(10) + TC._K("AREA") + Space(5) + string.Format("{0:F4}", cir.Area));
        }
        /// <summary>
        /// At ask level 1 the base class handles validation. At other levels the input is stored in
        /// extraCmd, and only an empty line at level 3 returns OK.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            if (this.askLevel == CONST.DEF_ASKLEVEL_1) return base.GetComnandErr(cadCmd);
            extraCmd = cadCmd;
            if ((this.askLevel == 3) && (cadCmd.Length == 0))
            {
                return CONST.OK;
            }
            return "";
        }

        /// <summary>
        /// The selection behaviour always sees the input first. During a paging pause, input is
        /// forwarded to the drawing control only when GetComnandErr accepted it, which leaves
        /// extraCmd empty.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            selectBehavior.PosCommandString(cmdStr);
            if (this.askLevel == DEF_ASKLEVEL_3)
            {
                string ret = this.GetComnandErr(cmdStr);

                if (ret.CompareTo(CONST.OK) == 0)
                {
                    if (extraCmd.CompareTo("ENTER") == 0 || extraCmd.Length==0)
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
            }
        }
        /// <summary>
        /// Stores the cancel code in extraCmd; HistoryOut compares it with "CANCEL" before and
        /// after each pause.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            // 지시명령 [RETURN], "CANCEL", "ENTER" 를 명령줄에 입력된 경우에 넘긴다.
            extraCmd = cadCmd;
        }

        /// <summary>
        /// Maps the plain and _Tp forms of each dimension kind to the same key; kinds not listed
        /// return an empty string.
        /// </summary>
        string GetDimTypeString(vdDimension dim)
        {
            //Aligned   Angular     Diameter    Linear    Radial
            string dimType = "";
            switch ( dim.dimType )
            {
                case VdConstDimType.dim_Aligned:
                case VdConstDimType.dim_Aligned_Tp:
                    dimType = TC._K("ALIGNED_");
                    break;
                case VdConstDimType.dim_Angular:
                case VdConstDimType.dim_Angular_Tp:
                    dimType = TC._K("ANGULAR_");
                    break;
                case VdConstDimType.dim_Diameter:
                case VdConstDimType.dim_Diameter_Tp:
                    dimType = TC._K("DIAMETER_");
                    break;
                case VdConstDimType.dim_Radial:
                case VdConstDimType.dim_Radial_Tp:
                    dimType = TC._K("RADIUS_");
                    break;
                case VdConstDimType.dim_Rotated:
                case VdConstDimType.dim_Rotated_Tp:
                    dimType = TC._K("LINEAR_");
                    break;
            }

            return dimType;
        }

        /// <summary>
        /// Types not matched here, including CONST.VVDINSERT, return an empty string, so their
        /// header shows no type text.
        /// </summary>
        string GetTypeString(vdFigure fig)
        {
            string str = "";

            switch (fig.Type)
            {
                case CONST.VVDLINE:
                    str = TC._K("LINE_");
                    break;
                case CONST.VVDCIRCLE:
                    str = TC._K("CIRCLE_");
                    break;
                case CONST.VVDARC:
                    str = TC._K("ARC_");
                    break;
                case CONST.VVDBLOCK:
                    str = TC._K("BLOCKREFERENCE");
                    break;
                case CONST.VVDDIMENSION:
                    str = TC._K("DIMENSION_LIST");
                    break;
                case CONST.VVDPOLYHATCH:
                    str = TC._K("HATCH_");
                    break;
                case CONST.VVDPOLYLINE:
                    str = TC._K("POLYLINE_");
                    break;
                case CONST.VVDTEXT:
                    str = TC._K("TEXT");
                    break;
                case CONST.VVDELLIPSE:
                    str = TC._K("ELLIPSE_");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns num spaces by padding an empty string; Space(5) gives five blanks, and 0 or a
        /// negative number gives "".
        /// </summary>
        string Space(int num)
        {
            string str = "";

            str = str.PadLeft(num, ' ');

            return str;
        }

        /// <summary>
        /// Converts a point object to coordinates and prints X and Y with four decimals; Z is
        /// always printed as 0.0000.
        /// </summary>
        string Position(object Pnt)
        {
            string str = "";

            double[] pnt = DrawArea.GetObjectToPt(Pnt);

            str = "X = " + string.Format("{0:F4}", pnt[0])
                  + Space(3) + "Y = " + string.Format("{0:F4}", pnt[1])
                  + Space(3) + "Z = " + string.Format("{0:F4}", 0);
            return str;
        }

        /// <summary>
        /// Same layout as Position, but with the delta key after each axis name; Z is again fixed
        /// at 0.
        /// </summary>
        string DeltaPosition(double deltaX, double deltaY)
        {
            string str = "";
            str = "X " + TC._K("DELTA_") + " = " + string.Format("{0:F4}", deltaX)
                  + Space(3) + "Y " + TC._K("DELTA_") + " = " + string.Format("{0:F4}", deltaY)
                  + Space(3) + "Z " + TC._K("DELTA_") + " = " + string.Format("{0:F4}", 0);
            return str;
        }

    }
}
