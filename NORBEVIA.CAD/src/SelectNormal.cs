/*
 * Runs an interactive, command-line style object selection on a CAD drawing area.
 * GetSelectionEntities loops on DrawArea.GetPoint, and each result either hits a single entity,
 * starts a window whose second corner is awaited, or is null because a typed keyword, Enter or
 * Cancel arrived. Typed text reaches the loop indirectly: PosCommandString checks it with
 * GetCommandErr and stores it in sMode, CancelCmd stores Enter or Cancel in exCmd, and the loop
 * reads both fields after GetPoint returns null. While a second corner is pending, isSelecting and
 * firstSelPnt let CommandActionDraw or NewCommandActionDraw draw the rubber-band box and set nMode
 * from the drag direction, and the selection step then uses nMode as the window or crossing mode.
 * SetUIManager must be called before selecting, because the prompt label and the command boxes
 * come from it.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using MiviTro.Actions;
using NORBEVIA.Display;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using DrawLib;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Normal Select 동작
    /// </summary>
    public class SelectNormal : ISelectBehavior
    {
        /// <summary>
        /// Drawing tool that supplies point input, cursors, osnap and redraw; every pick in this
        /// class goes through its GetPoint.
        /// </summary>
        private VCadDrawTool DrawArea = null;
        private IUIManager _UIMgr = null;
        /// <summary>
        /// Fetched in SetUIManager. The prompt in label is also echoed as the start of each history
        /// line written to cmdEdit.
        /// </summary>
        private TextBoxBase cmdLine; //커맨드 입력라인
        private RichTextBox cmdEdit; //커맨드 라인
        private Label label; //프롬프트 라인
        /// <summary>
        /// Gates PosCommandString and GetCommandErr: outside the selection loop the first ignores
        /// input and the second returns an empty string.
        /// </summary>
        private bool isCurSel = false; //현재 선택 작업중..
        /// <summary>
        /// True only while the second corner of a window is awaited; it switches on the rubber-band
        /// drawing in both draw handlers and is what GetIsSelecting reports.
        /// </summary>
        private bool isSelecting = false;

        /// <summary>
        /// Set through SetMouseClick; when a corner request returns null with this set, the request
        /// is repeated instead of ending or reporting an invalid window.
        /// </summary>
        private bool ismouseRight = false;
        /// <summary>
        /// Set through SetJobKeyDown; while true, a single pick or a window in add mode removes
        /// from the set instead, for that pick only.
        /// </summary>
        private bool JobKeyShift = false;
        /// <summary>
        /// Shared with the draw handlers, which build the preview rectangle from this corner to the
        /// cursor.
        /// </summary>
        private object firstSelPnt; //첫번째 점.
        /// <summary>
        /// PosCommandString and GetCommandErr read it to decide whether typed text is a keyword (1)
        /// or a coordinate (2).
        /// </summary>
        private int askLev = 0; //1: Select, 2:WSelect
        private string STR_FIRSTCORNER;
        private string STR_OTHERCORNER;

        /// <summary>
        /// Holds the keyword stored by PosCommandString, or 'N' while a clicked point is handled,
        /// or the nMode value copied in once a dragged window completes; it is reset to empty after
        /// each step.
        /// </summary>
        private string sMode = "";
        /// <summary>
        /// Last command passed to CancelCmd; after GetPoint returns null, 'CANCEL' aborts and
        /// 'ENTER' ends or retries depending on the step.
        /// </summary>
        private string exCmd = "";
        /// <summary>
        /// Window mode set by the draw handlers from the drag direction: 'W' when the cursor is
        /// right of the first corner, otherwise 'C'. It keeps the value from the last preview frame
        /// drawn.
        /// </summary>
        private string nMode = "";
        /// <summary>
        /// The two corner prompts are obtained once here and reused whenever a window's first or
        /// second corner is requested.
        /// </summary>
        public SelectNormal(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            STR_FIRSTCORNER = TC._K("FIRSTCORNER");
            STR_OTHERCORNER = TC._K("OTHERCORNER");
        }

        #region ISelect 멤버

        public void SetSourceObj(vdFigure source)
        {
            return;
        }

        public void GetSelectWin(ref object window1, ref object window2)
        {
        }

        /// <summary>
        /// Must run before GetSelectionEntities, which uses the prompt label, the command line and
        /// the history box taken here and reads the view manager.
        /// </summary>
        public void SetUIManager(IUIManager _UIManager) //추가됨
        {
            _UIMgr = _UIManager;
            cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
            cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
            label = _UIMgr.PanelMgr.GetCadCmdLabel();
        }

        /// <summary>
        /// The flag decides whether a null corner result is treated as a right-click retry.
        /// </summary>
        public void SetMouseClick(bool mouseClick)
        {
            ismouseRight = mouseClick;
        }

        public void SetJobKeyDown(bool jobKeyShift)
        {
            JobKeyShift = jobKeyShift;
        }

        #endregion

        #region ISelectBehavior 멤버

        /// <summary>
        /// Only stores the name; the waiting loops compare it after their GetPoint call returns
        /// null.
        /// </summary>
        public void CancelCmd(String cadCmd)
        {
            exCmd = cadCmd;
        }

        /// <summary>
        /// 엔티티 선택 부분..
        /// </summary>
        /// <param name="curSel"></param>
        /// <returns></returns>
        public bool GetSelectionEntities(ref vdSelection curSel)
        {
            // Returns true when the set is accepted (already filled, Enter, or the end of the
            // keyword loop) and false on Cancel or a cancelled window. Every exit restores the
            // saved osnap mode and turns undo writing back on. figure only carries the hit entity
            // out of SelectWindowRegion.
            vdFigure figure = null;

            //객체 설정시에 처리..
            if (curSel.Count > 0)
            {
                // A set that already holds entities is accepted at once without prompting and
                // reported with its count.
                DrawArea.SelectionGripSetting(curSel, false); //기존 선택된 것에 대해서 그립을 작업을 할 필요가 없다. 다시 그려질때 그림..
                DrawArea.SetPointCursor();
                cmdEdit.AppendText("\n" + curSel.Count + " " + TC._K("FOUND"));
                return true;
            }

            // The selected view is cast to AbstractDrawingView; its OsnapValue is restored on
            // every exit below.
            AbstractDrawingView curView = _UIMgr.ViewMgr.SelectedView as AbstractDrawingView;

            // Picks made during selection are not written to the undo record; each return path
            // below turns this back on.
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = true;
            // Object snap is saved and then turned off, so picks use the raw cursor position.
            int oldOsnapvalue = curView.OsnapValue;
            bool repeatCheck = true;
            bool removeMode = false;
            DrawArea.SetOsnapMode(0); //osnap 모드 없애기..  

            while (repeatCheck)
            {
                // Each pass asks again for a keyword or a point, so that PosCommandString treats
                // typed text as a selection keyword.
                askLev = 1;
                if (removeMode == false)
                    label.Text = TC._K("SELECTOBJECTS:");
                else
                    label.Text = TC._K("REMOVEOBJECTS:");
                isCurSel = true;

                // At 10000 entities or more, the cursor is switched without refreshing the view.
                if (curSel.Count < 10000)
                    DrawArea.SetSelectCursor();
                else
                    DrawArea.SetSelectCursorNotRefresh();

                // Gives a point for a pick, or null when a command, Enter or Cancel arrived
                // instead; in the null case exCmd and sMode say which one.
                object ptWorld1 = DrawArea.GetPoint();

                if (ptWorld1 == null)
                {
                    // Cancel clears the whole set, not only the last step, and returns false.
                    if (exCmd == "CANCEL")
                    {
                        DrawArea.SetOsnapMode(oldOsnapvalue);
                        curView.OsnapValue = oldOsnapvalue;

                        curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        // Under 300 entities each one is drawn again; larger sets freeze draw and
                        // entity events and redraw the whole view once.
                        if (curSel.Count < 300)
                            foreach (vdFigure fig in curSel) { DrawArea.VirtualVdraw.DrawEntity(fig, 0); }
                        else
                        {
                            DrawArea.VirtualVdraw.FreezeDrawEvents(1);
                            DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                            this.DrawArea.Redraw();
                        }
                        if (curSel != null) curSel.RemoveAll();

                        // isCurSel is cleared on each exit, so later typed text is no longer
                        // routed as selection input.
                        isCurSel = false;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        return false;
                    }
                    else if (exCmd == "ENTER" && sMode == "")
                    {
                        // Enter with no pending keyword accepts the current set as it is.
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdLine.Text = "";
                        DrawArea.SetOsnapMode(oldOsnapvalue);
                        curView.OsnapValue = oldOsnapvalue;

                        isCurSel = false;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        return true;
                    }
                    else if (sMode == "W" || sMode == "C")
                    {
                        // WINDOW Select --> WINDOW/CROSSING
                        if (!SelectWindow(curSel, removeMode))
                        {
                            // A cancelled window discards the whole set and ends selection with
                            // false.
                            if (curSel != null)
                            {
                                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                                curSel.RemoveAll();
                                this.DrawArea.Redraw();
                            }
                            DrawArea.SetOsnapMode(oldOsnapvalue);
                            curView.OsnapValue = oldOsnapvalue;

                            isCurSel = false;
                            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                            return false;
                        }
                    }
                    else if ((sMode == "ADD" || sMode == "A"))
                    {
                        // ADD and REMOVE only switch the mode used by later picks, windows and the
                        // ALL, P and L keywords; the loop then prompts again with the matching
                        // label.
                        removeMode = false;
                    }
                    else if ((sMode == "REMOVE" || sMode == "R"))
                    {
                        removeMode = true;
                    }
                    else if (sMode == "ALL")
                    {
                        // In remove mode ALL empties the set, otherwise it selects every entity.
                        // The count is echoed and the loop continues without the common echo
                        // below.
                        SelectAll(curSel, removeMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        sMode = "";
                        continue;
                    }
                    else if (sMode == "P")
                    {
                        // P adds or removes every entity of the document's previous selection set.
                        SelectPrevius(ref curSel, removeMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        sMode = "";
                        continue;
                    }
                    else if (sMode == "L")
                    {
                        // L adds or removes only the last entity of that previous selection set.
                        SelectLast(ref curSel, removeMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        sMode = "";
                        continue;
                    }
                    else if (sMode == "")
                    {//END KEY Input...
                        // Reached only when exCmd is neither CANCEL nor ENTER and no keyword is
                        // pending; this ends the loop and the set is accepted.
                        repeatCheck = false;
                    }
                    // Mode keywords and a finished window fall through here: the keyword is
                    // cleared and the prompt plus the typed text is echoed.
                    sMode = "";
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdLine.Text = "";
                }
                else
                {
                    // Marks a clicked point, so the preview handlers pick window or crossing from
                    // the drag direction instead of using a typed W or C.
                    sMode = "N";
                    // A false result means Cancel during the second corner; the set is cleared and
                    // selection ends.
                    if (!SelectWindowRegion(ptWorld1, ref figure, ref curSel, removeMode))
                    {
                        DrawArea.SetOsnapMode(oldOsnapvalue);
                        curView.OsnapValue = oldOsnapvalue;
                        isCurSel = false;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        if (curSel != null)
                        {
                            curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                            curSel.RemoveAll();
                        }
                        sMode = "";
                        return false;
                    }
                    sMode = "";
                }
            }

            // Normal end of the loop: the set is kept and the settings are restored as in the
            // other exits.
            DrawArea.SetOsnapMode(oldOsnapvalue);
            curView.OsnapValue = oldOsnapvalue;
            isCurSel = false;
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
            return true;
        }

        /// <summary>
        /// 커서 위치의 단일 엔티티 선택.
        /// </summary>
        /// <returns></returns>
        private bool isSingleSelect(object pt, ref vdFigure figure)
        {
            // A null result means nothing lies under the point, which SelectWindowRegion treats as
            // the start of a window.
            figure = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);
            if (figure == null) return false;
            return true;
        }

        //윈도우박스 체크.
        private bool SelectWindow(vdSelection curSel, bool removeMode)
        {
            // Handles a typed W or C: echoes the keyword line, asks for two corners, then applies
            // the box to curSel. nowSel is a separate set that is used when curSel already has
            // entities.
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

            vdSelection nowSel = DrawArea.GetNowSelection();
            DrawArea.SetPointCursor();
            bool ischeck = false;
            // Level 2 makes PosCommandString accept typed coordinates for the corners.
            askLev = 2;
            do
            {
                ischeck = false;
                cmdLine.Text = ""; //엔터를 누르면서 남아 있는 command 지운다.
                label.Text = this.STR_FIRSTCORNER;
                firstSelPnt = DrawArea.GetPoint();

                // Enter without a point reports an invalid window and asks for the first corner
                // again; Cancel returns false.
                if (firstSelPnt == null)
                {
                    if (exCmd == "CANCEL")
                    {
                        return false;
                    }
                    else if (exCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                        ischeck = true;
                    }
                }
            } while (ischeck == true);

            // When the first corner was clicked, the prompt is extended. When it was typed, the
            // typed line is echoed first and the prompt is replaced.
            if (cmdLine.Text == "")
            {
                label.Text += " " + STR_OTHERCORNER;
            }
            else
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                label.Text = STR_OTHERCORNER;
                cmdLine.Text = "";
            }

            // Turns on the rubber-band preview from firstSelPnt while the second corner is
            // awaited.
            isSelecting = true;

            DrawArea.SetNullCursor();
            object firstSel2 = null;

            bool repeatCheck = true;
            while (repeatCheck)
            {
                firstSel2 = DrawArea.GetPoint();

                // Each null result asks again: Enter without a right-click first reports an
                // invalid window, and a right-click clears its flag. Only Cancel leaves the loop.
                if (firstSel2 == null)
                {
                    if (exCmd == "CANCEL")
                    {
                        isSelecting = false;
                        return false;
                    }
                    else if (exCmd == "ENTER" && ismouseRight == false)
                    {
                        DrawArea.Refresh();
                        cmdEdit.AppendText("\n" + label.Text);
                        cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                        repeatCheck = true;
                    }
                    if (ismouseRight == true)
                    {
                        repeatCheck = true;
                        ismouseRight = false;
                    }
                }
                else
                {
                    repeatCheck = false;
                }
            }

            isSelecting = false;

            // An empty set is filled directly when adding (in remove mode it stays empty); otherwise
            // the box goes into a separate set that is merged into or removed from the current one,
            // then emptied.
            if (curSel.Count == 0)
            {
                if (removeMode == false)
                    curSel.Select(sMode, firstSelPnt, firstSel2);
                if (removeMode == true)
                    curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                else curSel.HighLight = VdConstHighLight.VdHightLightDot;
            }
            else
            {
                nowSel.Select(sMode, firstSelPnt, firstSel2);
                if (removeMode == true)
                {
                    nowSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                    foreach (vdFigure f in nowSel)
                    {
                        curSel.RemoveItem(f);
                    }
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                }
                else
                {
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                    foreach (vdFigure f in nowSel)
                    {
                        curSel.AddItem(f);
                    }
                }
                nowSel.RemoveAll();
            }

            // The count added to the label is the set's total after this window, not the number
            // the window caught.
            label.Text = label.Text + " " + curSel.Count + " " + TC._K("FOUND");
            // Sets of 10000 or more are not drawn here; under 300 each entity is drawn, otherwise
            // events are frozen and the whole view is redrawn.
            if (curSel.Count > 0 && curSel.Count < 10000)
            {
                if (curSel.Count < 300)
                    foreach (vdFigure fig in curSel) { DrawArea.VirtualVdraw.DrawEntity(fig, 0); }
                else
                {
                    DrawArea.VirtualVdraw.FreezeDrawEvents(1);
                    DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                    this.DrawArea.Redraw();
                }
            }
            return true;
        }

        //마지막 것 선택..
        private void SelectLast(ref vdSelection curSel, bool removeMode)
        {
            // Uses the document's named previous selection set, and returns without change when
            // that set has no last entity.
            vdSelection lastSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            vdFigure tmpFigure = lastSel.Last;
            if (tmpFigure == null) return;

            if (removeMode == true)
                curSel.RemoveItem(tmpFigure);
            else
                curSel.AddItem(tmpFigure);
            // The set gets the dot highlight after either an add or a remove, and the view is
            // redrawn.
            curSel.HighLight = VdConstHighLight.VdHightLightDot;
            this.DrawArea.Redraw();
        }

        //이전 선택 셋을 넣어준다.
        private void SelectPrevius(ref vdSelection curSel, bool removeMode)
        {
            // Each entity of the document's previous selection set is added or, in remove mode,
            // removed one at a time.
            vdSelection lastSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            if (removeMode == true)
            {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                foreach (vdFigure f in lastSel)
                {
                    curSel.RemoveItem(f);
                }
            }
            else
            {
                foreach (vdFigure f in lastSel)
                {
                    curSel.AddItem(f);
                }
            }
            // In remove mode the highlight is switched to normal before the removals; both modes
            // end on the dot highlight.
            curSel.HighLight = VdConstHighLight.VdHightLightDot;
            this.DrawArea.Redraw();
        }

        //모든 항목 선택..
        private void SelectAll(vdSelection curSel, bool removeMode)
        {
            // In remove mode ALL removes everything from the set.
            if (removeMode == true)
            {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                curSel.RemoveAll();
            }
            else
            {
                curSel.HighLight = VdConstHighLight.VdHightLightDot;
                // The 'ALL' mode is passed with two corners that GetPtToObject builds from -1,-1
                // and 1,1.
                curSel.Select("ALL", DrawArea.GetPtToObject(-1.0, -1.0), DrawArea.GetPtToObject(1.0, 1.0));
            }
            this.DrawArea.Redraw();
        }

        //윈도우 크로싱 , ALL , PREVIUS 또는 FIRST POINT에 입력되지 않아서 다시 되돌아 와떼..
        private bool FirstSelect(ref vdSelection curSel, object pt, bool removeMode, int oldTotal)
        {
            // Handles a window started by a click on empty space while the set is still empty. It
            // loops only when GetPoint returns null after a right-click, and returns false only on
            // Cancel.
            bool tmpCheck = true;
            object pt1 = null;
            int total = 0; int addcount = 0;
            ConstClass tmpConstClass;
            while (tmpCheck)
            {
                // Remove mode, or add mode with Shift held, is treated as removal; the change is
                // local to this call.
                if (removeMode == true || (removeMode == false && JobKeyShift == true))
                {
                    if (removeMode == false && JobKeyShift == true)
                    {
                        removeMode = true;
                    }
                    // With an empty set there is nothing to remove, so this branch only takes the
                    // second corner and copies the drag mode; it selects nothing.
                    firstSelPnt = pt;
                    isSelecting = true;
                    pt1 = DrawArea.GetPoint();
                    isSelecting = false;

                    // The mode comes from the last preview frame: W when the box was dragged to
                    // the right, C otherwise.
                    if (pt1 != null)
                    {
                        sMode = nMode;
                        total = curSel.Count;
                        addcount = oldTotal - total;
                        tmpCheck = false;
                    }
                    else
                    {
                        if (exCmd == "CANCEL")
                        {
                            return false;
                        }
                        else
                        {
                            if (ismouseRight == true)
                            {
                                tmpCheck = true;
                            }
                            else
                            {
                                // Without a right-click, a missing corner ends the window and the
                                // prompt label shows zero found.
                                tmpCheck = false;
                                label.Text = label.Text + " 0 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count;
                            }
                        }
                    }
                }
                else
                {
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                    firstSelPnt = pt;
                    pt1 = null;
                    isSelecting = true;
                    pt1 = DrawArea.GetPoint();
                    isSelecting = false;

                    if (pt1 != null)
                    {
                        sMode = nMode;
                        // The box is applied directly to the empty set with the mode taken from
                        // the drag.
                        curSel.Select(sMode, firstSelPnt, pt1);
                        curSel.Invalidate();

                        // The set was empty, so its new count is the number found.
                        addcount = curSel.Count;
                        cmdEdit.AppendText("\n" + label.Text + " " + addcount + " " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count);
                        tmpCheck = false;
                    }
                    else
                    {
                        if (exCmd == "CANCEL")
                        {
                            return false;
                        }
                        else
                        {
                            if (ismouseRight == true)
                            {
                                tmpCheck = true;
                            }
                            else
                            {
                                tmpCheck = false;
                                //<Extra> 선택하지 않을경우 0+
                                cmdEdit.AppendText("\n" + label.Text + " " + addcount + " " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count);
                            }
                        }
                    }
                }

                //아이템 선택 사항..
                if (curSel.Count > 0)
                {
                    // Below the configured drawEntityLimit each entity is highlighted and drawn;
                    // at or above it, events are frozen and the view is redrawn once.
                    tmpConstClass = ConstClass.getInstance();
                    if (curSel.Count < tmpConstClass.drawEntityLimit)
                    {
                        foreach (vdFigure fig in curSel)
                        {
                            fig.HighLight = VdConstHighLight.VdHightLightDot;
                            DrawArea.VirtualVdraw.DrawEntity(fig, 0);
                        }
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.FreezeDrawEvents(1);
                        DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                        this.DrawArea.Redraw();
                    }
                }
            }
            isSelecting = false;
            return true;
        }

        //WINDOW , CROSSING , FENCE , ALL , PREVIUS , LAST 
        //선택된 것이 있을때 들어 옴.
        private bool SecondSelect(ref vdSelection curSel, object pt, bool removeMode, int oldTotal)
        {
            // Same flow as FirstSelect for a set that already has entities, except that the box
            // fills the scratch set tmpSel, whose entities are then removed from or added to
            // curSel. Returns false only on Cancel.
            bool tmpCheck = true;
            object pt1 = null;
            vdSelection tmpSel = DrawArea.GetNowSelection();
            int total = 0; int addcount = 0;
            ConstClass tmpConstClass;
            while (tmpCheck)
            {
                if (removeMode == true || (removeMode == false && JobKeyShift == true))
                {
                    if (removeMode == false && JobKeyShift == true)
                    {
                        removeMode = true;
                    }
                    firstSelPnt = pt;
                    isSelecting = true;
                    pt1 = DrawArea.GetPoint();
                    isSelecting = false;

                    if (pt1 != null)
                    {
                        sMode = nMode;
                        tmpSel.Select(sMode, firstSelPnt, pt1);

                        tmpSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        foreach (vdFigure f in tmpSel)
                        {
                            curSel.RemoveItem(f);
                        }
                        curSel.HighLight = VdConstHighLight.VdHightLightDot;
                        total = curSel.Count;
                        // Here addcount is the number removed: 12 entities before and 7 after
                        // gives 5.
                        addcount = oldTotal - total;
                        cmdEdit.AppendText("\n" + label.Text + " " + addcount + " " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + total);
                        tmpCheck = false;
                    }
                    else
                    {
                        if (exCmd == "CANCEL")
                        {
                            return false; //다시 되돌아 가야 된다.
                        }
                        else
                        {
                            if (ismouseRight == true)
                            {
                                tmpCheck = true;
                            }
                            else
                            {
                                tmpCheck = false;
                                //<Extra> 선택하지 않을경우 0+
                                cmdEdit.AppendText("\n" + label.Text + " 0 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count);
                            }
                        }
                    }
                    tmpSel.Invalidate();
                }
                else
                {
                    // The count is taken again before adding, so addcount below is the growth: 7
                    // before and 11 after gives 4.
                    oldTotal = curSel.Count;
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                    firstSelPnt = pt;
                    pt1 = null;
                    isSelecting = true;
                    pt1 = DrawArea.GetPoint();
                    isSelecting = false;

                    if (pt1 != null)
                    {
                        sMode = nMode;
                        tmpSel.Select(sMode, firstSelPnt, pt1);
                        curSel.HighLight = VdConstHighLight.VdHightLightDot;

                        curSel.Invalidate();

                        foreach (vdFigure f in tmpSel)
                        {
                            curSel.AddItem(f);
                        }

                        total = curSel.Count;
                        addcount = total - oldTotal;
                        cmdEdit.AppendText("\n" + label.Text + " " + addcount + " " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + total);
                        tmpCheck = false;
                    }
                    else
                    {
                        if (exCmd == "CANCEL")
                        {
                            return false; //다시 되돌아 가야 된다.
                        }
                        else
                        {
                            if (ismouseRight == true)
                            {
                                tmpCheck = true;
                            }
                            else
                            {
                                tmpCheck = false;
                                //<Extra> 선택하지 않을경우 0+
                                cmdEdit.AppendText("\n" + label.Text + " 0 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count);
                            }
                        }
                    }

                }
                // Draw events are frozen for sets of 1 to 9999 entities before the drawing below.
                if (curSel.Count > 0 && curSel.Count < 10000)
                {
                    DrawArea.VirtualVdraw.FreezeDrawEvents(1);
                }
                // tmpSel is emptied on every pass, so its entities are not applied again.
                tmpSel.RemoveAll();

                //아이템 선택 사항..
                if (curSel.Count > 0)
                {
                    tmpConstClass = ConstClass.getInstance();
                    if (curSel.Count < tmpConstClass.drawEntityLimit)
                    {
                        foreach (vdFigure fig in curSel)
                        {
                            fig.HighLight = VdConstHighLight.VdHightLightDot;
                            DrawArea.VirtualVdraw.DrawEntity(fig, 0);
                        }
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.FreezeDrawEvents(1);
                        DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                        this.DrawArea.Redraw();
                    }
                }
            }
            isSelecting = false;
            return true;
        }

        /// <summary>
        /// 마우스 선택 부분.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="figure"></param>
        /// <returns></returns>
        private bool SelectWindowRegion(object pt, ref vdFigure figure, ref vdSelection curSel, bool removeMode)
        {
            // Handles a clicked point. An entity under it is added or removed at once; otherwise
            // the point becomes the first corner of a window. Returns false only when that window
            // is cancelled.
            int oldcount;
            if (isSingleSelect(pt, ref figure))
            {
                // Shift while adding removes the picked entity; the switch is local to this call,
                // so the caller's mode is unchanged.
                if (removeMode == true || (removeMode == false && JobKeyShift == true))
                {
                    if (removeMode == false && JobKeyShift == true)
                    {
                        removeMode = true;
                    }
                    figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
                    curSel.RemoveItem(figure);
                }
                else
                {
                    curSel.AddItem(figure); //커서 선택 시
                    figure.HighLight = VdConstHighLight.VdHightLightDot;
                }
                figure.Invalidate();
                // Echoes one found together with the set's total after the pick.
                cmdEdit.AppendText("\n" + label.Text + " 1 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count);
            }
            else
            {
                // Level 2 and isSelecting are set before the corner is awaited, so typed
                // coordinates are accepted and the preview is drawn.
                label.Text += " " + STR_OTHERCORNER;
                DrawArea.SetNullCursor();
                isSelecting = true;
                oldcount = curSel.Count;
                askLev = 2;
                // An empty set goes to FirstSelect, which fills curSel directly; otherwise
                // SecondSelect merges the box through a scratch set.
                if (oldcount == 0) return FirstSelect(ref curSel, pt, removeMode, oldcount);
                return SecondSelect(ref curSel, pt, removeMode, oldcount);
            }

            return true;
        }

        /// <summary>
        /// 커맨드 액션..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            // Draws the preview only while a second corner is awaited.
            if (isSelecting == false) return;
            vdPolyline tmpLine = (vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);
            vdxyzlist listXY = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
            // The closed rectangle has five points, the last repeating the first corner, and its
            // opposite corner is at the current cursor.
            double[] firstSelPntArr = DrawArea.ObjectToPt(firstSelPnt);

            listXY.Add(firstSelPntArr[0], firstSelPntArr[1], 0);
            listXY.Add(e.currentPoint.x, firstSelPntArr[1], 0);
            listXY.Add(e.currentPoint.x, e.currentPoint.y, 0);
            listXY.Add(firstSelPntArr[0], e.currentPoint.y, 0);
            listXY.Add(firstSelPntArr[0], firstSelPntArr[1], 0);

            // A typed C or W fixes the pen. For a clicked point the direction decides: a first
            // corner at x 10 and the cursor at x 25 gives W with a solid pen, while the cursor at
            // x 5 gives C with a dashed pen.
            if (sMode == "C")
                e.render.Select_Pen(VdConstPen.VdPenDash, 7, 0.0);
            else if (sMode == "W")
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
            else
            {
                if (firstSelPntArr[0] < e.currentPoint.x) nMode = "W";
                else nMode = "C";

                if (nMode == "C")
                    e.render.Select_Pen(VdConstPen.VdPenDash, 7, 0.0);
                else if (nMode == "W")
                    e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
            }

            e.render.Drawpolyline(listXY, 0.1);
        }

        public virtual void NewCommandActionDraw(object sender, object action)
        {
            // Only BaseAction actions are handled, since the mouse location and the render used
            // below come from them.
            if ((action is BaseAction) == false) return;
            var act = action as BaseAction;
            if (isSelecting == false) return;
            MiviTro.Professional.vdFigures.vdPolyline line = new MiviTro.Professional.vdFigures.vdPolyline();
            line.SetUnRegisterDocument(DrawArea.VdfDocument);
            line.setDocumentDefaults();
            line.InitializeProperties();
            double[] firstSelPntArr = DrawArea.ObjectToPt(firstSelPnt);           
            line.VertexList.Add(firstSelPntArr[0], firstSelPntArr[1], 0, 0);
            line.VertexList.Add(act.MouseLocation.x, firstSelPntArr[1], 0, 0);
            line.VertexList.Add(act.MouseLocation.x, act.MouseLocation.y, 0, 0);
            line.VertexList.Add(firstSelPntArr[0], act.MouseLocation.y, 0, 0);
            line.VertexList.Add(firstSelPntArr[0], firstSelPntArr[1], 0, 0);

            // HighLight true marks crossing and false marks window, in place of the dashed and
            // solid pens.
            if (sMode == "C")
                line.HighLight = true;
            else if (sMode == "W")
                line.HighLight = false;
            else
            {
                if (firstSelPntArr[0] < act.MouseLocation.x) nMode = "W";
                else nMode = "C";

                if (nMode == "C")
                    line.HighLight = true;
                else if (nMode == "W")
                    line.HighLight = false;
            }
            // Undo recording is off around the temporary add and remove, so the preview line is in
            // the layout only while it is drawn.
            DrawArea.VdfDocument.UndoHistory.PushEnable(false);
            DrawArea.VdfDocument.ActiveLayOut.Entities.AddItem(line);
            act.Render.BeginBreakCount();
            line.Draw(act.Render);
            act.Render.EndBreakCount();
            DrawArea.VdfDocument.ActiveLayOut.Entities.RemoveItem(line);
            DrawArea.VdfDocument.UndoHistory.PopEnable();
        }
        #endregion

        /// <summary>
        /// 커맨드 명령이 들어 왔을때..
        /// </summary>
        /// <param name="cmdStr"></param>
        public void PosCommandString(string cmdStr)
        {
            // Routes typed command text while the selection loop runs; outside it, input is
            // ignored.
            string chkCmd;
            if (isCurSel == true)
            {
                if (askLev == 1) //1: Select
                {
                    // An accepted keyword is stored in sMode, while blank input leaves sMode
                    // empty, which the loop reads as a request to finish. The empty command is
                    // then posted to the drawing control, and the loop reads sMode once its
                    // GetPoint returns null.
                    chkCmd = GetCommandErr(cmdStr);
                    if (chkCmd == "OK")
                    {
                        //1. Select
                        if (cmdStr.Trim() != "")
                        {
                            sMode = cmdStr.Trim();
                        }
                        DrawArea.VirtualVdraw.PostCommandString("");
                        return;
                    }
                    else
                    {
                        // Rejected text is echoed; unless it was CANCEL, the line is cleared and
                        // the error is printed.
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        if (cmdStr != "CANCEL") { cmdLine.Text = ""; cmdEdit.AppendText("\n" + chkCmd); return; }
                    }
                }
                else if (askLev == 2) //2: WSelect
                {
                    //FIRST(W) , OTHER(W) --> 이곳에 들어온다.
                    chkCmd = GetCommandErr(cmdStr);

                    if (chkCmd == "OK")
                    {
                        // A valid typed position is converted by CommaParsing and posted as the
                        // corner.
                        DrawArea.VirtualVdraw.PostCommandString(CADCommand.CommaParsing(DrawArea, cmdStr));
                        return;
                    }
                    else CADCommand.ErrorCommandOut(chkCmd);
                }
            }
        }

        /// <summary>
        /// Returns 'OK', an error message to print, or an empty string when no selection is
        /// running. Keywords must match exactly and case-sensitively, and an empty string counts as
        /// valid.
        /// </summary>
        public string GetCommandErr(String cadCmd)
        {
            if (isCurSel == true)
            {
                if (askLev == 1)
                {
                    if (cadCmd == "W" || cadCmd == "C" || cadCmd == "ALL" || cadCmd == "P" || cadCmd == "L"
                        || cadCmd == "" || cadCmd == "ADD" || cadCmd == "REMOVE" || cadCmd == "A" || cadCmd == "R")
                        return "OK";
                    else
                    {
                        return TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSAPOINTORWINDOWLASTCROSSINGALLADDREMOVEP");
                    }
                }
                else if (askLev == 2)
                {
                    // At level 2 the text must match the Position pattern of CheckRegEx.
                    String cmd = "Position";

                    if (CADCommand.CheckRegEx(cadCmd, cmd) == "OK")
                    {
                        return "OK";
                    }
                    else return TC._K("INVALIDWINDOWSPECIFICATION");
                }
                else return TC._K("INVALIDWINDOWSPECIFICATION");
            }
            return "";
        }
        /// <summary>
        /// 현재 위치 사용 중 체크..
        /// </summary>
        /// <returns></returns>
        public bool GetIsSelecting()
        {
            // True only between a window's first and second corner.
            return isSelecting;
        }
    }
}
