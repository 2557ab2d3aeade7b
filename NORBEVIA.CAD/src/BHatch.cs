using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess;

namespace NORBEVIA.CAD.Entities
{
    public class BHatch : CADCommand
    {
        /// <summary>
        /// Created on the first Run and kept afterwards, so its PlineList, selection set and
        /// boundary lists are shared by every Run call on this command object.
        /// </summary>
        BHatchDlg dlg = null;
        string postString;
        /// <summary>
        /// Last raw command text seen by GetComnandErr or CancelCmd; PickInternerPoint reads it
        /// after a null point to tell an empty, CANCEL or ENTER reply from other input.
        /// </summary>
        string extraCmd;
        bool isLoop;
        System.Collections.ArrayList StartPointList;        //선의 시작점
        System.Collections.ArrayList StartFigureList;       //시작점을 포함하는 객체
        System.Collections.ArrayList figList;
        ArrayList polyVertex = new ArrayList();
        HPointList PList;
        HPointList pathList;
        /// <summary>
        /// Holds one HPointList per accepted internal point and is passed to dlg.VerListGroup when
        /// PickInternerPoint finishes.
        /// </summary>
        List<HPointList> PListGroup;                        // 경계선을 찾았을 때 그 경계수의 리스트들을 저장하기 위한 공간

        public BHatch(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            extraCmd = "";
            selectBehavior = new SelectNormal(DrawArea);
            StartPointList = new System.Collections.ArrayList();
            StartFigureList = new System.Collections.ArrayList();
            figList = new System.Collections.ArrayList();
        }
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }
        /// <summary>
        /// Maps askLevel to a prompt key: 0 asks for an internal point, 2 for the X scale, 3 for a
        /// hatch object; 4 and every other level, including 1, fall back to the command prompt.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 0:
                    return TC._K ("SELECTINTERNALPOINT");
                case 2:
                    return TC._K("XSCALEFACTOR");
                case 3:
                    return TC._K("SELECTHATCHOBJECT");
                case 4:
                    return TC._K("COMMAND");
                default:
                    return TC._K("COMMAND");
            }
        }
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            vdSelection mSet = null;
            vdSelection beforeSet = null;

            // Named set that loses its highlight and contents after the dialog loop ends.
            beforeSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("BeForeSelSet");
            if (dlg == null)
            {
                dlg = new BHatchDlg(DrawArea);
                dlg.PlineList = new System.Collections.Generic.List<vdPolyline>();
            }

            // Each pass shows the dialog modally and acts on how it closed; the loop only ends
            // through the break when CloseMode is C, A or X.
            while (true)
            {
                if (dlg == null)
                    dlg = new BHatchDlg(DrawArea);
                dlg.ShowDialog();

                if (dlg.CloseMode == "C" || dlg.CloseMode == "A" || dlg.CloseMode == "X")
                {
                    // Level 4 makes Ask return the command prompt, which is shown as control goes
                    // back to the command line.
                    askLevel = 4;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text); label.Text = Ask(strCmd); cmdLine.Text = ""; cmdLine.Focus();

                    break;
                }
                else
                {
                    if (dlg.mod == "O")
                    {
                        askLevel = 3;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text); label.Text = Ask(strCmd); cmdLine.Text = ""; cmdLine.Focus();
                        
                        isLoop = true;
                        // 객체를 선택해서 해치를 작성한다.
                         mSet = DrawArea.GetSelection();
                        // The current selection is emptied before picking so only entities chosen
                        // now reach dlg.AddSelSet.
                        mSet.RemoveAll();
                        if (GetSelectionEntities(ref mSet))
                        {
                            dlg.AddSelSet(mSet);
                        }
                        DrawArea.SetDefaultCursor();
                    }
                    else if (dlg.mod == "P")
                    {
                        PickInternerPoint();
                    }
                    else if (dlg.mod == "I")
                    {
                         object pickPoint = null;
                         vdFigure e1 = null;

                        askLevel = 3;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);  label.Text = Ask(strCmd); cmdLine.Text = ""; cmdLine.Focus();
                       
                        isLoop = true;
                        // Repeats until a polyhatch is clicked or nothing is picked; clicking any
                        // other entity re-shows the level-3 prompt and asks again.
                        while (isLoop)
                        {
                            DrawArea.SetSelectCursor();
                            e1 = DrawArea.VirtualVdraw.Utility.GetEntity(ref pickPoint);
                            DrawArea.SetDefaultCursor();
                            // Nothing picked (cancelled, Enter or empty space): back to the dialog.
                            if (e1 == null)
                            {
                                break;
                            }
                            if (e1.Type == "VDPOLYHATCH")
                            {
                                // The type check above guarantees the cast; the polyhatch's
                                // pattern block, angle and scale become the dialog's settings for
                                // its next pass.
                                vdPolyhatch p = (vdPolyhatch)e1;
                                dlg.HatchBlock  = p.hatchBlock;
                                dlg.HatchAngle  = p.hatchAngle;
                                dlg.HatchScale = p.hatchScale;
                                isLoop = false;
                                break;
                            }
                            else
                            {
                                askLevel = 3;
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdEdit.AppendText("\n" + TC._K(""));
                                label.Text = Ask(strCmd);
                                cmdLine.Text = "";
                                cmdLine.Focus();
                                isLoop = true;
                            }
                        }
                    }
                }
            }
            // mSet is non-null only when mode O ran at least once; like the two named sets below,
            // it loses its highlight and contents before the command ends.
            if (mSet != null)
            {
                mSet.HighLight = 0;
                mSet.Invalidate();
                mSet.RemoveAll();
            }
            
            if (beforeSet != null)
            {
                beforeSet.HighLight = 0;
                beforeSet.Invalidate();
                beforeSet.RemoveAll();
            }

            vdSelection tempSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("HatchSelSet");
            if (tempSet != null)
            {
                tempSet.HighLight = 0;
                tempSet.Invalidate();
                tempSet.RemoveAll();
            }
            
            if (dlg != null)
            {
                // The dialog is closed but the field keeps it, so the next Run reuses the same
                // object.
                dlg.Close();
            }
            DrawArea.SetDefaultCursor();
            return 0;
        }
        public override void PosCommandString(string cmdStr)
        {
            selectBehavior.PosCommandString(cmdStr);
            postString = cmdStr;

            // Osnap keywords are consumed by ApplyOsnap and go no further.
            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            // At level 0 a valid point or an empty reply is forwarded to the VDraw control exactly
            // as typed.
            if (askLevel == 0)              //연결점
            {
                string GetErrStr = GetComnandErr(cmdStr);

                if (GetErrStr == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(GetErrStr);
                }

            }
            else if (askLevel == 1)              //연결점
            {
                string GetErrStr = GetComnandErr(cmdStr);

                if (GetErrStr == "OK")
                {
                    // At level 1 only an empty reply passes GetComnandErr, so an empty string is
                    // what gets posted.
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    ErrorCommandOut(GetErrStr);
                }

            }
            // This is a separate if, not part of the chain above; at level 3 accepted input only
            // clears isLoop and posts nothing to VDraw.
            if (askLevel == 3)              //선택된 객체선택
            {
                string GetErrStr = GetComnandErr(cmdStr);

                if (GetErrStr == "OK")
                {
                    isLoop = false;
                    return;
                }
                else
                {
                    ErrorCommandOut(GetErrStr);
                }
            }
        }
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
        }
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
        public override string GetComnandErr(string cadCmd)
        {
            // The raw text is recorded before any check, so PickInternerPoint sees the last reply
            // even when it was rejected.
            extraCmd = cadCmd;
            if (askLevel == 0)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }

                return CheckRegEx(cadCmd, "Position");
            }
            else if (askLevel == 1)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                }
            }
            else if (askLevel == 3)
            {
                return base.GetComnandErr(cadCmd);
            }
            else
            {
                // At levels other than 0, 1 and 3 any text is accepted, osnap keyword or not.
                if (DrawArea.ExistOsnapList(cadCmd)) return "OK";

                return "OK";
            }
        }
        /// <summary>
        /// 지정한 점에 객체가 있으면 True, 없으면 False를 리턴한다.
        /// </summary>
        private bool isSingleSelect(object pt)
        {
            // PickInternerPoint uses a true result to reject a click on geometry, since an
            // internal point has to be picked in empty space.
            vdFigure fig = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);
            if (fig == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Collects one boundary per picked internal point. For each point, GetNextPoint supplies
        /// candidate intersection figures; a closed path is searched toward each candidate and
        /// tested with CheckBundary, and the first path the test accepts is highlighted and added
        /// to PListGroup.
        /// </summary>
        public void PickInternerPoint()
        {
            PListGroup = new System.Collections.Generic.List<HPointList>();
            // This local isLoop hides the field, so PosCommandString cannot end this loop; it ends
            // on a click on an entity or on a null point after an empty, CANCEL or ENTER reply.
            bool isLoop = true;
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            while (isLoop)
            {
                DrawArea.IsEnd = false;
                askLevel = 0;
                label.Text = Ask("");
                cmdLine.Text = "";

                PList = new HPointList();
                pathList = new HPointList();
                object fstPnt = GetPoint();
                // A click on an entity ends the whole picking session with a boundary error, not
                // just this point; boundaries accepted earlier stay in PListGroup.
                if (isSingleSelect(fstPnt) == true)
                {
                    isLoop = false;
                    MessageBoxEx2.Show(TC._K("VALIDHATCHBOUNDARYNOTFOUND"), TC._K("BOUNDARYDEFINITIONERROR"));
                    break;
                }
                object sPnt = null;

                if (fstPnt != null)
                {
                    DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_WAIT;

                    DoubleObjList opntEx = DrawArea.GetNextPoint(fstPnt);

                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdEdit.AppendText("\n" + TC._K("SELECTINGEVERYTHINGVISIBLE"));

                    bool isLoop2 = true;
                    int i = 0;
                    if (opntEx != null)
                    {
                        while (isLoop2 && i < opntEx.Count)
                        {
                            if (LoopExit()) { 
                                isLoop2 = false;
                                DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
                                break; 
                            }
                            // Each candidate supplies an intersection point sPnt, and
                            // SearchClosePolygonRecursive fills pathList with the path found
                            // between fstPnt and it, with IsEnd cleared first.
                            InterFigure op = (InterFigure)opntEx.GetObject(i);
                            sPnt = op.InterPnt;
                            DrawArea.IsEnd = false;
                            DrawArea.SearchClosePolygonRecursive(fstPnt, sPnt, 0, ref pathList);

                            SetPreSelectedObjHighlight();

                            // Paths of 3 to 100 entries are tested against the picked point. An
                            // even, nonzero crossing count skips that many candidates (2 crossings
                            // move i from 0 to 2), zero moves to the next candidate, and an odd
                            // count stops the scan with this path kept as enclosing the point.
                            if (pathList.Count > 2 && pathList.Count <= 100)
                            {
                                int checkCount = CheckBundary(pathList, fstPnt);
                                if (checkCount % 2 == 0 && checkCount > 0)
                                {
                                    i += checkCount;
                                    pathList.Clear();
                                    DrawArea.IsEnd = false;
                                }
                                else if (checkCount == 0)
                                {
                                    i++;
                                    pathList.Clear();
                                    DrawArea.IsEnd = false;
                                }
                                else
                                {
                                    isLoop2 = false;
                                }
                            }
                            else if (pathList.Count == 0)
                            {
                                // An empty path is cleared and the scan moves to the next
                                // candidate.
                                i++;
                                pathList.Clear();
                                DrawArea.IsEnd = false;
                            }
                            else
                            {
                                // A path of 1 or 2 entries, or of more than 100, stops the scan
                                // with pathList left as it is.
                                isLoop2 = false;
                            }
                            op = null;
                        }
                    }
                    // Only an empty or over-100 path is reported as no boundary; this also covers
                    // a null opntEx and a scan that rejected every candidate, since rejected paths
                    // are cleared.
                    if (pathList.Count == 0 || pathList.Count > 100)
                    {
                        pathList.Clear();
                        MessageBoxEx2.Show(TC._K("VALIDHATCHBOUNDARYNOTFOUND"), TC._K("BOUNDARYDEFINITIONERROR"));
                    }
                    else
                    {
                        cmdEdit.AppendText("\n" + TC._K("ANALYZINGTHESELECTEDDATA"));
                        // pathList is stored by reference; a fresh HPointList is created at the
                        // top of each pass, so later points do not overwrite it.
                        PListGroup.Add(pathList);
                        MarkHighLight(pathList);
                    }
                }
                else if (extraCmd == "" || extraCmd == "CANCEL" || extraCmd == "ENTER")
                {
                    // A null point with any other extraCmd keeps asking for points.
                    isLoop = false;
                }
                DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            }
            // The dialog receives the whole group, which is an empty list when no boundary was
            // accepted.
            dlg.VerListGroup = PListGroup;
            PList.Clear();
        }

        /// <summary>
        /// Flattens every PntList of the path into one vertex array in order, so segments of 3 and
        /// 2 points give a 5-vertex polyline. The polyline is added to the document, drawn dotted
        /// and recorded in dlg.PlineList so SetPreSelectedObjHighlight can restore its dotted look
        /// after later searches.
        /// </summary>
        private void MarkHighLight(HPointList PList) {

            int vCount = 0;
            for (int i = 0; i < PList.Count; i++) {
                vCount = vCount + PList[i].PntList.Count;
            }
            object[] vPoints = new object[vCount];
            int idx = 0;
            for (int i = 0; i < PList.Count; i++)
            {
                for (int j = 0; j < PList[i].PntList.Count; j++) {
                    object pt = DrawArea.GetPtToObject(PList[i].PntList[j].X, PList[i].PntList[j].Y);
                    vPoints[idx] = pt; idx = idx + 1;
                }
            }

            vdPolyline pLine = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(vPoints);
            pLine.HighLight = VdConstHighLight.VdHightLightDot;

            pLine.Update();
            DrawArea.VirtualVdraw.DrawEntity(pLine, 0);
            dlg.PlineList.Add(pLine);
        }

        /// <summary>
        /// Re-applies the dotted highlight to the dialog's selection set and to every boundary
        /// polyline drawn so far; it runs after each path search.
        /// </summary>
        private void SetPreSelectedObjHighlight()
        {
            if (dlg.SelSet != null)
            {
                dlg.SelSet.HighLight = VdConstHighLight.VdHightLightDot;
                dlg.SelSet.Invalidate();
            }
            if (dlg.PlineList != null)
            {
                for (int i = 0; i < dlg.PlineList.Count; i++)
                {
                    dlg.PlineList[i].HighLight = VdConstHighLight.VdHightLightDot;
                }
            }
        }

        /// <summary>
        /// Builds a temporary polyline from the path's points, counts crossings from sPnt with
        /// GetCrossCount and removes the polyline before returning, so the test leaves nothing in
        /// the drawing.
        /// </summary>
        private int CheckBundary(HPointList PList, object sPnt)
        {
            vdxyzlist verlist = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
            changeVerTextList(PList, ref verlist);
            vdPolyline pLine = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(verlist.Value);

            int count = DrawArea.GetCrossCount(sPnt, pLine);
            DrawArea.VirtualVdraw.ActiveDocument.Entities.RemoveItem(pLine);
            return count;
        }


        /// <summary>
        /// Appends every point of every segment in order as (X, Y, 0), so the list's Z is always 0.
        /// </summary>
        private void changeVerTextList(HPointList PList, ref vdxyzlist verList)
        {
            for (int j = 0; j < PList.Count; j++) {
                for (int i = 0; i < PList[j].PntList.Count; i++) {
                    verList.Add(PList[j].PntList[i].X, PList[j].PntList[i].Y, 0);
                }
            }
        }
        /// <summary>
        /// 두 점 중 nPnt에 가까운 점을 리턴한다.
        /// </summary>
        private object GetShortPoint(object nPnt, double[] inPt)
        {
            // inPt is read as two points, with X and Y at indices 0-1 and 3-4; indices 2 and 5 are
            // not read, so the array needs at least five entries. On a tie the second point is
            // returned.
            object PntA = DrawArea.GetPtToObject(inPt[0], inPt[1]);
            double DisA = DrawArea.VirtualVdraw.Utility.geomDistance(nPnt, PntA);
            object PntB = DrawArea.GetPtToObject(inPt[3], inPt[4]);
            double DisB = DrawArea.VirtualVdraw.Utility.geomDistance(nPnt, PntB);

            if (DisA < DisB)
            {
                return PntA;
            }
            else
            {
                return PntB;
            }
        }
        /// <summary>
        /// Compares only X and Y, each within 0.01: (1.000, 2.000) and (1.005, 2.009) count as
        /// equal, while (1.000, 2.000) and (1.02, 2.0) do not. A null on either side gives false.
        /// </summary>
        private bool EqualPoint(object pnt1, object pnt2)
        {
            if (pnt1 == null || pnt2 == null)
                return false;
            double[] getpnt1 = DrawArea.GetObjectToPt(pnt1);
            double[] getpnt2 = DrawArea.GetObjectToPt(pnt2);

            if (Math.Abs(getpnt1[0] - getpnt2[0]) < 0.01 &&
                Math.Abs(getpnt1[1] - getpnt2[1]) < 0.01)
            {
                return true;
            }
            return false;
        }
    }
}
