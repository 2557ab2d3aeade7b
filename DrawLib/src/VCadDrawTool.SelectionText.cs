/*
 * Handles picking, highlighting and text drawing on the drawing control held in virtualVdraw. A
 * pre-mode mouse-down goes to PreMode_MouseDownEvent, which points _sendingObjects at an IntList
 * of member keys or at a new Point2DList, runs a single, window or two-point pick, and on success
 * passes that list to the bound IBindingCtrl. The pickers ask SelectObjectEvent about each
 * figure's last XProperty name, then add or remove integer keys in the shared list and highlight
 * matching figures through filtered selection sets. isGetPointStatus is raised while points are
 * being requested, so a click in that time returns early. The text methods find or create
 * upper-case text styles and add text to the current block or the main entities, with a two-digit
 * justify code and scaled superscript or subscript parts.
 */
using System;
using System.Collections.Generic;
using VDrawI5;
using NORBEVIA.MathLib;
using C2DLib = NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;
using AxVDrawLib5;
using System.Collections;
using ipi = NORBEVIA.UIProcess.Base;
using IntList = NORBEVIA.UIProcess.Base.IntList;

namespace DrawLib
{
    public partial class VCadDrawTool
    {
        private const int ValidateDefault = 49152;
        private const int JustifyLineLeft = 12;

        /// <summary>
        /// Needs at least one name, because xpropNames[0] both seeds the filter and names the
        /// selection set, so an empty array throws. The filter is created with null type and layer,
        /// so only the XProperty name narrows it.
        /// </summary>
        public vdSelection MakeSelection(params string[] xpropNames)
        {
            object type     = null;
            object layer    = null;
            vdFilterObject filter = virtualVdraw.ActiveDocument.Selections.CreateFilter(type, layer);
            filter.XProperties = new object[1] { xpropNames[0] };
            vdSelection selSet = virtualVdraw.ActiveDocument.Selections.FilterSelect(xpropNames[0], filter);
            
            // Each name is applied to the set in turn, the first one included again, so the set is
            // narrowed by every name in order.
            foreach (string xpropName in xpropNames)
            {
                filter.XProperties = new object[1] { xpropName };
                selSet.ApplyFilter(filter);
            }
            
            // Runs backwards so that removing a deleted entity does not shift the indices still to
            // be visited.
            for (int idx = selSet.Count - 1; idx >= 0; idx--)
            {
                if (selSet[idx].Deleted == true)
                {
                    selSet.RemoveItem(selSet[idx]);
                }
            }
            return selSet;
        }
        /// <summary>
        /// Uses the coordinate overload of MakeSelection with SelectionMode.ALL. The corner values
        /// -1 and 1 are passed along as they are.
        /// </summary>
        public vdSelection MakeSelectionALL()
        {
            return this.MakeSelection(-1d, -1d, 1d, 1d, SelectionMode.ALL);
        }
        /// <summary>
        /// Entity events stay frozen while the grips are toggled and the view is redrawn, and are
        /// turned back on afterwards. A null set is ignored.
        /// </summary>
        public void SelectionGripSetting(vdSelection GripSelSet, bool isGripOn)
        {
            if (GripSelSet == null) return;
            virtualVdraw.FreezeEntityEvents(1);
            GripSelSet.ShowGrips(isGripOn);
            Redraw();
            virtualVdraw.FreezeEntityEvents(0);
        }
        /// <summary>
        /// Turning highlight on also calls Update before Invalidate. Turning it off only resets the
        /// highlight style, and both branches end with Invalidate.
        /// </summary>
        public void SelectionHighLightSetting(vdSelection SelSet, bool isHighLightOn)
        {
            if (SelSet == null) return;
            if(isHighLightOn == true)
            {
                SelSet.HighLight = VdConstHighLight.VdHightLightDot;
                SelSet.Update();
            }
            else
                SelSet.HighLight = VdConstHighLight.VdHightLightShowNormal;

            SelSet.Invalidate();
        }
        /// <summary>
        /// Same on and off rule as SelectionHighLightSetting, applied to one figure. Invalidate is
        /// called in each branch.
        /// </summary>
        public void FigureHighLightSetting(vdFigure fig, bool isHighLightOn)
        {
            if (fig == null) return;
            if (isHighLightOn == true)
            {
                fig.HighLight = VdConstHighLight.VdHightLightDot;
                fig.Update();
                fig.Invalidate();
            }
            else
            {
                fig.HighLight = VdConstHighLight.VdHightLightShowNormal;
                fig.Invalidate();
            }
        }
        /// <summary>
        /// Only forwards when the selected view is in pre-mode and e.button equals 1. A null event
        /// is ignored.
        /// </summary>
        private void virtualVdraw_MouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            if (e == null) return;
            if (_viewManager.SelectedView.IsPreMode == true && e.button == 1)
                this.PreMode_MouseDownEvent(sender, e);
        }

        /// <summary>
        /// Public entry so that outside code can feed a mouse-down into the same pre-mode path as
        /// the control event.
        /// </summary>
        public void MouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            this.virtualVdraw_MouseDownEvent(sender, e);
        }

        /// <summary>
        /// Once a control job ends, the cursor is refreshed through refresh_mouse.
        /// </summary>
        private void virtualVdraw_JobEndEvent(object sender, _DVdrawEvents_JobEndEvent e)
        {
            this.refresh_mouse();
        }

        /// <summary>
        /// 마우스 커서 위치를 흔들어 재출력시키도록 한다.
        /// </summary>
        private void refresh_mouse()
        {
            var pos = Cursor.Position;
            var new_pos = pos;
            new_pos.X = 1;
            new_pos.Y = 1;

            Cursor.Position = new_pos;
            Cursor.Position = pos;
        }
        /// <summary>
        /// The first switch prepares the list that will be sent, and the second switch runs the
        /// picker for the current option. The bound control is notified only when the picker
        /// reports a pick. Options with empty cases, such as ALL or the rebar modes, do nothing
        /// here; ViewSelectionAll handles ALL and UNSELECTALL separately.
        /// </summary>
        private void PreMode_MouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            // While a point or corner request is outstanding, a second click must not start
            // another pick.
            if (this.isGetPointStatus == true) return;

            this.isObjectPick = false;
            IBindingCtrl ctrl;
            switch (_viewManager.ViewSelectOption)
            {
                case VIEWSELECTOPTION.SINGLE:
                case VIEWSELECTOPTION.WINDOW:
                case VIEWSELECTOPTION.CROSS:
                case VIEWSELECTOPTION.DESELECT:
                case VIEWSELECTOPTION.DESELECTWINDOW:
                case VIEWSELECTOPTION.DESELECTCROSS:
                    // An exact type check: anything that is not exactly an IntList is replaced by
                    // the _selectedMemberKeys reference. Later adds and removes therefore go
                    // straight into that list.
                    if (_sendingObjects == null || _sendingObjects.GetType() != typeof(IntList))
                    {
                        _sendingObjects = _selectedMemberKeys;
                    }
                    break;
                case VIEWSELECTOPTION.TWOPOINT:
                    // A fresh list on every two-point click, so SetTwoPoints always fills an empty
                    // list with exactly two points.
                    _sendingObjects = new Point2DList();
                    break;
                case VIEWSELECTOPTION.ALL:
                    break;
                case VIEWSELECTOPTION.UNSELECTALL:
                    break;
                case VIEWSELECTOPTION.DRAGWINDOWSELECT:
                    break;
                case VIEWSELECTOPTION.REBARSELECT:
                    break;
                case VIEWSELECTOPTION.REBARDRAG:
                    break;
                case VIEWSELECTOPTION.REBARSINGLE:
                    break;
            }

            switch ((this._viewManager.ViewSelectOption))
            {
                case VIEWSELECTOPTION.SINGLE:
                    this.IsSelectedOption = true;
                    this.isObjectPick = this.ViewSelectionSingle();
                    break;
                case VIEWSELECTOPTION.WINDOW:
                    this.IsSelectedOption = true;
                    this.selectOption = SelectionMode.Window;
                    this.isObjectPick = this.ViewSelectionWindow();
                    break;
                case VIEWSELECTOPTION.CROSS:
                    this.IsSelectedOption = true;
                    selectOption = SelectionMode.Cross;
                    isObjectPick = ViewSelectionWindow();
                    break;
                case VIEWSELECTOPTION.DESELECT:
                    IsSelectedOption = false;
                    isObjectPick = ViewSelectionSingle();
                    break;
                case VIEWSELECTOPTION.DESELECTWINDOW:
                    IsSelectedOption = false;
                    selectOption = SelectionMode.Window;
                    isObjectPick = ViewSelectionWindow();
                    break;
                case VIEWSELECTOPTION.DESELECTCROSS:
                    IsSelectedOption = false;
                    selectOption = SelectionMode.Cross;
                    isObjectPick = ViewSelectionWindow();
                    break;
                case VIEWSELECTOPTION.ZOOMWINDOW:
                    ZoomWindowPreMode();
                    break;
                // Two-point mode is one-shot: after the points are taken, the option returns to
                // the one that was active before.
                case VIEWSELECTOPTION.TWOPOINT:
                    isObjectPick = SetTwoPoints();
                    _viewManager.ViewSelectOption = _viewManager.PreviousViewSelectOption;


                    break;
                case VIEWSELECTOPTION.ALL:
                    break;
                case VIEWSELECTOPTION.UNSELECTALL:
                    break;
                case VIEWSELECTOPTION.DRAGWINDOWSELECT:
                    break;
                case VIEWSELECTOPTION.REBARSELECT:
                    break;
                case VIEWSELECTOPTION.REBARDRAG:
                    break;
                case VIEWSELECTOPTION.REBARSINGLE:
                    break;
            }
            // The interface is matched by its full name through GetInterface and then compared
            // with typeof(IBindingCtrl) before the cast.
            if (isObjectPick && _bindingCtrl!= null && _bindingCtrl.GetType().GetInterface("NORBEVIA.UIProcess.Base.IBindingCtrl") == typeof(IBindingCtrl))
            {
                ctrl = _bindingCtrl as IBindingCtrl;
                ctrl.SendSelectedData(this._sendingObjects);
            }
            // Reset to true after each click. The next click sets it to false again before
            // dispatching.
            isObjectPick = true;
        }
        /// <summary>
        /// Lets callers set the pick flag directly.
        /// </summary>
        public void IsObjectPick(bool pick)
        {
            isObjectPick = pick;
        }
        /// <summary>
        /// Saves osnap mode, ortho mode and osnap size, then sets the snap size to 10. Every exit
        /// path, success or cancel, puts all three back and clears isGetPointStatus. It needs
        /// _sendingObjects to be a Point2DList. GetPoint takes the first point, and GetLine
        /// rubber-bands the second from it. A null from either prompt returns false and adds
        /// nothing.
        /// </summary>
        private bool SetTwoPoints()
        {
            this.isGetPointStatus = true;
            int mode = virtualVdraw.ActiveDocument.OsnapMode;
            bool ortho = virtualVdraw.ActiveDocument.OrthoMode;
            Int16 osnapSize = virtualVdraw.OSnapSize;
            virtualVdraw.OSnapSize = 10;

            Point2DList pointList = _sendingObjects as Point2DList;
            if (pointList == null)
            {
                isGetPointStatus = false;
                virtualVdraw.ActiveDocument.OsnapMode = mode;
                virtualVdraw.ActiveDocument.OrthoMode = ortho;
                virtualVdraw.OSnapSize = osnapSize;
                return false;
            }
            double[] pt0 = (double[])virtualVdraw.Utility.GetPoint();
            if (pt0 == null)
            {
                isGetPointStatus = false;
                virtualVdraw.ActiveDocument.OsnapMode = mode;
                virtualVdraw.ActiveDocument.OrthoMode = ortho;
                virtualVdraw.OSnapSize = osnapSize;
                return false;
            }
            double[] pt1 = (double[])virtualVdraw.Utility.GetLine(pt0);
            if (pt1 == null)
            {
                isGetPointStatus = false;
                virtualVdraw.ActiveDocument.OsnapMode = mode;
                virtualVdraw.ActiveDocument.OrthoMode = ortho;
                virtualVdraw.OSnapSize = osnapSize;
                return false;
            }
            // Only X and Y are kept from each returned coordinate array.
            pointList.Add(new Point2D(pt0[0], pt0[1]));
            pointList.Add(new Point2D(pt1[0], pt1[1]));

            virtualVdraw.ActiveDocument.OsnapMode = mode;
            virtualVdraw.ActiveDocument.OrthoMode = ortho;
            virtualVdraw.OSnapSize = osnapSize;
            isGetPointStatus = false;
            return true;
        }

        /// <summary>
        /// Handles only texts whose last XProperty name starts with "MT". It selects every VDTEXT
        /// on the same layer that carries that exact name, in a set named after the name. Any other
        /// prefix, or a text with no XProperty, gives null. Names shorter than two characters make
        /// Substring throw.
        /// </summary>
        private vdSelection TextSelect(vdText txt)
        {
            if (txt == null) return null;

            if (txt.XProperties.Last == null) return null;



            string XPropName = txt.XProperties.Last.Name.ToString();
            string prefix = XPropName.Substring(0, 2);


            if (prefix == "MT")
            {
                string[] type = new string[] { "VDTEXT" };
                string[] layer = new string[] { txt.LayerName };
                vdFilterObject filter = virtualVdraw.ActiveDocument.Selections.CreateFilter(type, layer);

                filter.XProperties = new string[] { XPropName };
                return virtualVdraw.ActiveDocument.Selections.FilterSelect(XPropName, filter);
            }

            return null;
        }
        /// <summary>
        /// Find-or-create, so repeated calls return the same named set from selections.
        /// </summary>
        public vdSelection GetSelection()
        {
            vdSelection sel = null;
            sel = selections.FindName("VDRAW_GRIP_SELSET");
            if (sel == null) { sel = selections.Add("VDRAW_GRIP_SELSET"); }
            return sel;
        }
        /// <summary>
        /// Same find-or-create rule as GetSelection, for the "now" set.
        /// </summary>
        public vdSelection GetNowSelection()
        {
            vdSelection sel = null;
            sel = selections.FindName("VDRAW_NOW_SELSET");
            if (sel == null) { sel = selections.Add("VDRAW_NOW_SELSET"); }
            return sel;
        }

        /// <summary>
        /// Empties the set's items but keeps the named set. Nothing happens if the set does not
        /// exist yet.
        /// </summary>
        public void RemoveNowSelection()
        {
            vdSelection sel = selections.FindName("VDRAW_NOW_SELSET");
            if (sel != null)
                sel.RemoveAll();
        }
        /// <summary>
        /// Returns false only when there is no SelectObjectEvent subscriber, no figure under the
        /// cursor, or a figure with no XProperty. Otherwise it redraws and returns true, even if
        /// the handler rejects the figure. The handler receives _prevKeyCode as its sender.
        /// </summary>
        public bool ViewSelectionSingle()
        {
            if (SelectObjectEvent == null) return false;
            this.isGetPointStatus = true;
            vdFigure selFigure = virtualVdraw.ActiveDocument.GetEntityFromPOINT(virtualVdraw.CursorPos);
            this.isGetPointStatus = false;
            if (selFigure == null) { isGetPointStatus = false; return false; }
            if (selFigure.XProperties.Last == null) { isGetPointStatus = false; return false; }

            string selectedFigureName = selFigure.XProperties.Last.Name.ToString();
            IntList selectedMemberNumbers = _sendingObjects as IntList;
            SelObjectEventArgs args = new SelObjectEventArgs(selectedFigureName);
            // If the handler accepts and leaves OutputData null, the figure name itself must parse
            // as an int key. If it sets OutputData, that IntList supplies the keys.
            bool bResult = this.SelectObjectEvent(_prevKeyCode, args);

            if (bResult && selectedMemberNumbers != null)
            {
                IntList memberKeys = null;
                if (args.OutputData == null)
                {
                    memberKeys = new IntList();
                    memberKeys.Add(int.Parse(selectedFigureName));
                }
                else
                {
                    memberKeys = args.OutputData as IntList;
                }

                // Selecting adds and highlights only keys not already listed. Deselecting removes
                // and unhighlights only keys that are listed, so duplicates do nothing. Example:
                // list {3,5} with keys {5,7} becomes {3,5,7} when selecting (only 7 is
                // highlighted), and {3} when deselecting (only 5 is unhighlighted).
                foreach (int memberKey in memberKeys)
                {
                    if (this.IsSelectedOption == true)
                    {
                        if (selectedMemberNumbers.Contains(memberKey) == false)
                        {
                            HighlightObject(memberKey.ToString(), true);
                            selectedMemberNumbers.Add(memberKey);
                        }
           
                    }
                    else
                    {
                        if (selectedMemberNumbers.Contains(memberKey) == true)
                        {
                            HighlightObject(memberKey.ToString(), false);
                            selectedMemberNumbers.Remove(memberKey);
                        }
                    }
                }
            }

            Redraw();

            return true;
        }
        /// <summary>
        /// Builds a selection set named after the key string, holding figures whose XProperty
        /// matches it, and sets the highlight on the whole set. Returns whether anything matched.
        /// </summary>
        private bool HighlightObject(string xpropName, bool isHighlight)
        {
            object[] type = null;
            object[] layer = null;
            vdFilterObject filter = virtualVdraw.ActiveDocument.Selections.CreateFilter(type, layer);

            filter.XProperties = new string[] { xpropName };
            vdSelection selSet = virtualVdraw.ActiveDocument.Selections.FilterSelect(xpropName, filter);
            selSet.HighLight = isHighlight ? VdConstHighLight.VdHightLightDot : VdConstHighLight.VdHightLightShowNormal;
            return selSet.Count > 0;
        }
        /// <summary>
        /// The previous "xprops" set is first reset to normal, then rebuilt from all the given
        /// names. Only the newest names stay highlighted. An empty array returns false before
        /// anything changes.
        /// </summary>
        private bool HighlightObjects(string[] xpropNames, bool isHighlight)
        {
            if (xpropNames.Length < 1) return false;

            object[] type = null;
            object[] layer = null;
            vdSelection selSet = virtualVdraw.ActiveDocument.Selections.FindName("xprops");
            if (selSet != null)
                selSet.HighLight = VdConstHighLight.VdHightLightShowNormal;
            vdFilterObject filter = virtualVdraw.ActiveDocument.Selections.CreateFilter(type, layer);

            filter.XProperties = xpropNames;

            selSet = virtualVdraw.ActiveDocument.Selections.FilterSelect("xprops", filter);
            selSet.HighLight = isHighlight ? VdConstHighLight.VdHightLightDot : VdConstHighLight.VdHightLightShowNormal;
            return selSet.Count > 0;
        }

        /// <summary>
        /// The first corner comes from GetObjectToPt at the cursor, and the second from a GetCorner
        /// rubber band. selectOption, set to Window or Cross by PreMode_MouseDownEvent, decides how
        /// MakeSelection treats the box. Cancelling either corner, or having no IntList to fill,
        /// clears isGetPointStatus and returns false.
        /// </summary>
        public bool ViewSelectionWindow()
        {
            if (SelectObjectEvent == null) return false;
            double[] pt1;

            this.isGetPointStatus = true;

            if ((pt1 = this.GetObjectToPt(virtualVdraw.CursorPos)) == null) { this.isGetPointStatus = false; return false; }

            double[] pt2 = (double[])virtualVdraw.Utility.GetCorner(pt1);
            if (pt2 == null) { this.isGetPointStatus = false; return false; }
            IntList selectedMemberNumbers = _sendingObjects as IntList;
            if (selectedMemberNumbers == null) { this.isGetPointStatus = false; return false; }

            vdSelection selSet = MakeSelection(pt1[0], pt1[1], pt2[0], pt2[1], selectOption);

            // Each figure with an XProperty goes through the same accept, parse, add and remove
            // rules as ViewSelectionSingle. Here the event's sender is this tool.
            for (int idx = 0; idx < selSet.Count; idx++)
            {
                if (selSet[idx].XProperties.Last != null)
                {
                    string selectedFigureName = selSet[idx].XProperties.Last.Name.ToString();
                    SelObjectEventArgs args = new SelObjectEventArgs(selectedFigureName);
                    bool bResult = this.SelectObjectEvent(this, args);

                    if (bResult)
                    {
                        IntList memberKeys = null;
                        if (args.OutputData == null)
                        {
                            memberKeys = new IntList();
                            memberKeys.Add(int.Parse(selectedFigureName));
                        }
                        else
                        {
                            memberKeys = args.OutputData as IntList;
                        }

                        foreach (int memberKey in memberKeys)
                        {
                            if (this.IsSelectedOption == true)
                            {
                                if (selectedMemberNumbers.Contains(memberKey) == false)
                                {
                                    HighlightObject(memberKey.ToString(), true);
                                    selectedMemberNumbers.Add(memberKey);
                                }
                            }
                            else
                            {
                                if (selectedMemberNumbers.Contains(memberKey) == true)
                                {
                                    HighlightObject(memberKey.ToString(), false);
                                    selectedMemberNumbers.Remove(memberKey);
                                }
                            }
                        }
                    }
                }
            }

            
            Redraw();

            this.isGetPointStatus = false;
            return true;
        }
        /// <summary>
        /// Without an IntList to fill, it returns false without notifying the bound control. In
        /// UNSELECTALL mode it still clears _selectedMemberKeys first.
        /// </summary>
        public bool ViewSelectionAll()
        {
            if (SelectObjectEvent == null) return false;
            IntList selectedMemberNumbers = _sendingObjects as IntList;
            if (selectedMemberNumbers ==null)
            {
                isGetPointStatus = false;
                if (_viewManager.ViewSelectOption == VIEWSELECTOPTION.UNSELECTALL
                    && _selectedMemberKeys !=null)
                    _selectedMemberKeys.Clear();
                return false;
            }
            vdSelection selSet = MakeSelection(-1d, -1d, 1d, 1d, SelectionMode.ALL);

            // In ALL mode, OutputData is ignored: each accepted figure's name is parsed as its
            // key. The figure is highlighted directly, and only if its key is not already listed.
            if (_viewManager.ViewSelectOption == VIEWSELECTOPTION.ALL)
            {
                for (int idx = 0; idx < selSet.Count; idx++)
                {
                    if (selSet[idx].XProperties.Last != null)
                    {
                        string selectedFigureName = selSet[idx].XProperties.Last.Name.ToString();
                        SelObjectEventArgs args = new SelObjectEventArgs(selectedFigureName);
                        bool bResult = this.SelectObjectEvent(this, args);

                        if (bResult)
                        {
                            int selectedKey = int.Parse(selectedFigureName);
                            if (selectedMemberNumbers.Contains(selectedKey) == false)
                            {
                                selSet[idx].HighLight = VdConstHighLight.VdHightLightDot;
                                selectedMemberNumbers.Add(selectedKey);
                            }
                        }
                    }
                }
            }
            else if (_viewManager.ViewSelectOption == VIEWSELECTOPTION.UNSELECTALL)
            {
                // Clearing is left to UnselectAll, called with false.
                this.UnselectAll(false);
            }

            Redraw();
            // The bound control is notified after every ALL or UNSELECTALL run, whether or not the
            // list changed.
            if (_bindingCtrl != null && _bindingCtrl.GetType().GetInterface("NORBEVIA.UIProcess.Base.IBindingCtrl") == typeof(IBindingCtrl))
            {
                IBindingCtrl ctrl = _bindingCtrl as IBindingCtrl;
                ctrl.SendSelectedData(_sendingObjects);
            }
            this.isGetPointStatus = false;
            return true;
        }


        /// <summary>
        /// Converts the given x,y with PtToObject before the hit test.
        /// </summary>
        public vdFigure GetEntityFromPOINT(double x1, double y1)
        {
            return virtualVdraw.ActiveDocument.GetEntityFromPOINT(PtToObject(x1, y1));
        }

        /// <summary>
        /// Find-or-create, then overwrite: an existing style of that name has its font and height
        /// replaced in place. The big font is set only when a non-empty name is given, so overloads
        /// passing "" keep the existing one.
        /// </summary>
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, string BigFontName, double TextHeight)
        {
            TextStyleName = TextStyleName.ToUpper();

            // TextStyle array loops from all the TextStyle in the vdDocument looking it by the TextStyle StyleName. TextStyle StyleName must be uppercase
            vdTextstyle style = document.TextStyles.FindName(TextStyleName);
            if (style == null) style = document.TextStyles.Add(TextStyleName);

            style.FontFile = FontName;
            if (BigFontName != null && BigFontName.Length > 0) style.BigFontFile = BigFontName;
            style.Height = TextHeight;

            return style;
        }
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, double TextHeight)
        {
            return AddTextStyle(TextStyleName, FontName, "", TextHeight);
        }
        /// <summary>
        /// Builds Extra from the three flags and calls Update so the change is applied.
        /// </summary>
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, string BigFontName, double TextHeight, bool underline, bool bold, bool italic)
        {
            vdTextstyle style = AddTextStyle(TextStyleName, FontName, BigFontName, TextHeight);
            style.Extra = (short)ExtraToNumber(underline, bold, italic);
            style.Update();
            return style;
        }
        /// <summary>
        /// Same as the flag overload, but the caller supplies the Extra value as it is.
        /// </summary>
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, string BigFontName, double TextHeight, short extra)
        {
            vdTextstyle style = AddTextStyle(TextStyleName, FontName, BigFontName, TextHeight);
            style.Extra = extra;
            style.Update();
            return style;
        }
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, double TextHeight, bool underline, bool bold, bool italic)
        {
            return AddTextStyle(TextStyleName, FontName, "", TextHeight, underline, bold, italic);
        }
        public vdTextstyle AddTextStyle(string TextStyleName, string FontName, double TextHeight, short extra)
        {
            return AddTextStyle(TextStyleName, FontName, "", TextHeight, extra);
        }
        /// <summary>
        /// Copies name, fonts, height and Extra from an existing style into a style found or
        /// created by that name in this document.
        /// </summary>
        public vdTextstyle AddTextStyle(vdTextstyle textStyle)
        {
            vdTextstyle style = AddTextStyle(textStyle.StyleName, textStyle.FontFile, textStyle.BigFontFile, textStyle.Height);
            style.Extra = textStyle.Extra;
            return style;
        }
        /// <summary>
        /// Adds 8 for underline, 2 for bold and 4 for italic. Example: bold and italic give 6, and
        /// all three give 14.
        /// </summary>
        private int ExtraToNumber(bool underline, bool bold, bool italic)
        {
            int sum = 0;
            if (underline) sum += 8 ;
            if (bold) sum += 2;
            if (italic) sum += 4;
            return sum;
        }
        /// <summary>
        /// An unknown name falls back to the first style in the table. The method throws only when
        /// the table is empty. The DrawText overload that passes " " therefore gets the first
        /// style, unless a style named with a single space exists.
        /// </summary>
        public vdTextstyle GetTextStyle(string TextStyleName)
        {
            TextStyleName = TextStyleName.ToUpper();

            vdTextstyle style = document.TextStyles.FindName(TextStyleName);
            if (style == null && document.TextStyles.Count != 0 ) style = document.TextStyles[0];
            if (style == null)
                throw (new Exception("Default TextStyle is not created. Check it."));

            return style;
        }
        /// <summary>
        /// ActionValidates is raised by ValidateDefault before the text is added, and lowered again
        /// on both the null and the success return. With Block as the target and no curBlock, or
        /// with any other drawingTarget, no text is made and null is returned.
        /// </summary>
        public vdText DrawText(string Text, double x, double y, string TextStyleName, double TextHeight, double Angle, int justify, double TextRatio)
        {
            vdText txt = null;
            virtualVdraw.ActionValidates += ValidateDefault;
            vdTextstyle style = GetTextStyle(TextStyleName);

            switch (drawingTarget)
            {
                case DrawingTargetType.Block:
                    if (curBlock != null) txt = curBlock.AddText(Text, PtToObject(x, y), TextHeight);
                    break;
                case DrawingTargetType.MainView:
                    txt = entities.AddText(Text, PtToObject(x, y), TextHeight);
                    break;
            }



            if (txt == null) { virtualVdraw.ActionValidates -= ValidateDefault; return null; }
            // Rotates about the insertion point itself, and only for a non-zero angle.
            if (Angle != 0) txt.Rotate(PtToObject(x, y), M.RAD(Angle));
            txt.StyleName = style.StyleName;
            // justify is a two-digit code: the tens digit picks the horizontal alignment and the
            // units digit the vertical one. Example: JustifyLineLeft 12 gives GetHorJusity(1) and
            // GetVerJusity(2).
            txt.HorJustify = GetHorJusity(justify / 10);
            txt.VerJustify = GetVerJusity(justify % 10);
            txt.WidthFactor = TextRatio;
            txt.PenStyle = VdConstPen.VdPenByLayer;

            AddXProperties(txt.XProperties);
            virtualVdraw.ActionValidates -= ValidateDefault;
            return txt;
        }
        /// <summary>
        /// The height comes from the resolved style rather than from the caller.
        /// </summary>
        public vdText DrawText(string Text, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio)
        {
            vdTextstyle style = GetTextStyle(TextStyleName);
            return DrawText(Text, x, y, TextStyleName, style.Height, Angle, justify, TextRatio);
        }
        /// <summary>
        /// No rotation and a width factor of 1.0.
        /// </summary>
        public vdText DrawText(string Text, double x, double y, string TextStyleName, int justify)
        {
            return DrawText(Text, x, y, TextStyleName, 0, justify, 1.0);
        }
        /// <summary>
        /// Uses JustifyLineLeft and a width factor of 1.0.
        /// </summary>
        public vdText DrawText(string Text, double x, double y, string TextStyleName, double angle)
        {
            return DrawText(Text, x, y, TextStyleName, angle, JustifyLineLeft, 1.0);
        }
        public vdText DrawText(string Text, double x, double y, string TextStyleName)
        {
            return DrawText(Text, x, y, TextStyleName, 0, JustifyLineLeft, 1.0);
        }
        /// <summary>
        /// Passes " " as the style name, so GetTextStyle's fallback supplies the style.
        /// </summary>
        public vdText DrawText(string Text, double x, double y)
        {
            return DrawText(Text, x, y, " ", 0, JustifyLineLeft, 1.0);
        }
        /// <summary>
        /// Unlike the style overloads, this one sets neither StyleName nor WidthFactor on the new
        /// text.
        /// </summary>
        public vdText DrawText(string Text, double x, double y, double TextHeight, double Angle, int justify)
        {
            vdText txt = null;
            virtualVdraw.ActionValidates += ValidateDefault;

            switch (drawingTarget)
            {
                case DrawingTargetType.Block:
                    if (curBlock != null) txt = curBlock.AddText(Text, PtToObject(x, y), TextHeight);
                    break;
                case DrawingTargetType.MainView:
                    txt = entities.AddText(Text, PtToObject(x, y), TextHeight);
                    break;
            }

            if (txt == null) { virtualVdraw.ActionValidates -= ValidateDefault; return null; }
            if (Angle != 0) txt.Rotate(PtToObject(x, y), M.RAD(Angle));
            txt.HorJustify = GetHorJusity(justify / 10);
            txt.VerJustify = GetVerJusity(justify % 10);
            txt.PenStyle = VdConstPen.VdPenByLayer;

            AddXProperties(txt.XProperties);
            virtualVdraw.ActionValidates -= ValidateDefault;
            return txt;
        }
        public vdText DrawText(string Text, double x, double y, double TextHeight, int justify)
        {
            return DrawText(Text, x, y, TextHeight, 0, justify);
        }
        public vdText DrawText(string Text, double x, double y, double TextHeight)
        {
            return DrawText(Text, x, y, TextHeight, 0, JustifyLineLeft);
        }
        /// <summary>
        /// Height comes from the style. After PenStyle is set to by-layer, the pen colour index is
        /// also set to PenColor.
        /// </summary>
        public vdText DrawText2(string Text, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio, short PenColor)
        {
            vdText txt = null;
            virtualVdraw.ActionValidates += ValidateDefault;
            vdTextstyle style = GetTextStyle(TextStyleName);

            switch (drawingTarget)
            {
                case DrawingTargetType.Block:
                    if (curBlock != null) txt = curBlock.AddText(Text, PtToObject(x, y), style.Height);
                    break;
                case DrawingTargetType.MainView:
                    txt = entities.AddText(Text, PtToObject(x, y), style.Height);
                    break;
            }
            if (txt == null) { virtualVdraw.ActionValidates -= ValidateDefault; return null; }
            if (Angle != 0) txt.Rotate(PtToObject(x, y), M.RAD(Angle));
            txt.StyleName = style.StyleName;
            txt.HorJustify = GetHorJusity(justify / 10);
            txt.VerJustify = GetVerJusity(justify % 10);
            txt.WidthFactor = TextRatio;
            txt.PenStyle = VdConstPen.VdPenByLayer;
            txt.PenColor.ColorIndex = PenColor;
            AddXProperties(txt.XProperties);
            virtualVdraw.ActionValidates -= ValidateDefault;
            return txt;
        }

        /// <summary>
        /// Positions a smaller text after a main string it does not measure. The offset takes each
        /// character of mainTxt as half the style height wide, and lowers the text by half the
        /// height it loses. Example: height 10, mainTxt "AB" and heightRatio 0.5 give x+10, y-2.5
        /// and height 5. Rotation is about this shifted point.
        /// </summary>
        public vdText DrawSubText(string Text, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio, double heightRatio, string mainTxt)
        {
            vdText txt = null;
            virtualVdraw.ActionValidates += ValidateDefault;
            vdTextstyle style = GetTextStyle(TextStyleName);
            double subPtX = x + mainTxt.Length * style.Height / 2;
            double subPtY = y - (1-heightRatio)*style.Height/2 ;

            switch (drawingTarget)
            {
                case DrawingTargetType.Block:
                    if (curBlock != null) txt = curBlock.AddText(Text, PtToObject(subPtX, subPtY), style.Height * heightRatio);
                    break;
                case DrawingTargetType.MainView:
                    txt = entities.AddText(Text, PtToObject(subPtX, subPtY), style.Height * heightRatio);
                    break;
            }
            if (txt == null) { virtualVdraw.ActionValidates -= ValidateDefault; return null; }
            if (Angle != 0) txt.Rotate(PtToObject(subPtX, subPtY), M.RAD(Angle));
            txt.StyleName = style.StyleName;
            txt.HorJustify = GetHorJusity(justify / 10);
            txt.VerJustify = GetVerJusity(justify % 10);
            txt.WidthFactor = TextRatio;
            txt.PenStyle = VdConstPen.VdPenByLayer;

            AddXProperties(txt.XProperties);
            virtualVdraw.ActionValidates -= ValidateDefault;
            return txt;
        }

        /// <summary>
        /// Measures both strings with the style, halves the second, and places the subscript at
        /// half the main width with its centre lowered. Example: main 20x10 and sub 8x10 give a sub
        /// of 4x5, main at x-2 and sub at (x+10, y-2.5). Both texts are drawn unrotated and then
        /// rotated together about (x,y). The list holds the main text first.
        /// </summary>
        public ArrayList DrawTextWithSubText(string mainText, string subText, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio)
        {
            double subTextScale = 0.5;
            //mainText Width/Height 계산
            double[] widthHeight1 = GetTextWidthHeight(mainText, TextStyleName);
            double width1 = widthHeight1[0];
            double height1 = widthHeight1[1];

            //subText Width/Height 계산
            double[] widthHeight2 = GetTextWidthHeight(subText, TextStyleName);
            double width2 = widthHeight2[0] * subTextScale;
            double height2 = widthHeight2[1] * subTextScale;

            //각 text에 대한 좌표 계산
            double text1X = x - width2 / 2;
            double text1Y = y;
            double text2X = x + width1 / 2;
            double text2Y = y - height1 / 2 + height2 / 2;

            //Text 생성
            vdText txt1 = DrawText(mainText, text1X, text1Y, TextStyleName, height1, 0, justify, TextRatio);
            vdText txt2 = DrawText(subText, text2X, text2Y, TextStyleName, height2, 0, justify, TextRatio);

            if (Angle != 0)
            {
                txt1.Rotate(PtToObject(x, y), M.RAD(Angle));
                txt2.Rotate(PtToObject(x, y), M.RAD(Angle));
            }

            ArrayList txtList = new ArrayList();
            txtList.Add(txt1);
            txtList.Add(txt2);
            return txtList;
        }

        /// <summary>
        /// The main height is the given TextHeight and the superscript height is half of it, raised
        /// so its centre sits above the main one. Example: height 10 gives a 5-high superscript at
        /// y+2.5. Angle goes to each DrawText, so each text turns about its own insertion point.
        /// </summary>
        public void DrawTextWithSuperText(string mainText, string superText, double x, double y, string TextStyleName, double TextHeight, double Angle, int justify, double TextRatio)
        {
            double superTextScale = 0.5;
            //Text Width 계산
            double[] widthHeight1 = GetTextWidthHeight(mainText, TextStyleName);
            double width1 = widthHeight1[0];
            double height1 = TextHeight;

            double[] widthHeight2 = GetTextWidthHeight(superText, TextStyleName);
            double width2 = widthHeight2[0] * superTextScale;
            double height2 = TextHeight * superTextScale;

            double text1X = x - width2 / 2;
            double text1Y = y;
            double text2X = x + width1 / 2;
            double text2Y = y + height1 / 2 - height2 / 2;

            //Text 생성
            DrawText(mainText, text1X, text1Y, TextStyleName, height1, Angle, justify, TextRatio);
            DrawText(superText, text2X, text2Y, TextStyleName, height2, Angle, justify, TextRatio);
        }

        /// <summary>
        /// Uses the measured height of the main string as TextHeight.
        /// </summary>
        public void DrawTextWithSuperText(string mainText, string superText, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio)
        {
            double[] widthHeight1 = GetTextWidthHeight(mainText, TextStyleName);
            DrawTextWithSuperText(mainText, superText, x, y, TextStyleName, widthHeight1[1], Angle, justify, TextRatio);
        }

        /// <summary>
        /// Only the first '^' is parsed, and it must be followed by at least one character because
        /// subStr[1] is read.
        /// </summary>
        public void DrawTextWithSuperText(string textWithSuperText, double x, double y, string TextStyleName, double TextHeight, double Angle, int justify, double TextRatio)
        {
            int superCharIdx = textWithSuperText.IndexOf('^');
            if (superCharIdx >= 0)
            {
                string mainText = string.Empty;
                string superText = string.Empty;

                string subStr = textWithSuperText.Substring(superCharIdx);

                int endBracketIdx = subStr.IndexOf('}');

                //super text가 {}로 둘러 쌓여 있음
                if (subStr[1] == '{' && endBracketIdx >= 0)
                {
                    superText = subStr.Substring(2, endBracketIdx - 2);

                    string strBeforeSuper = textWithSuperText.Substring(0, superCharIdx);
                    mainText = strBeforeSuper;
                    for (int i = 0; i < superText.Length; i++)
                        mainText += " ";
                    mainText += subStr.Substring(endBracketIdx + 1);

                    // With right horizontal alignment, the tens digit is replaced by 1 and x moves
                    // left by half the measured main width. The superscript offset is then
                    // computed from the same x.
                    if(GetHorJusity(justify / 10) == VdConstHorJust.VdTextHorRight)
                    {
                        double textWidth = GetTextWidth(mainText, TextStyleName);
                        justify = 10 + justify % 10;
                        x = x - textWidth*0.5;
                    }
                    // The superscript is placed from strBeforeSuper's width, so it falls in the
                    // gap that the spaces leave in mainText.
                    DrawSuperText(strBeforeSuper, superText, x, y, TextStyleName, TextHeight, Angle, justify, TextRatio);
                    
                    DrawText(mainText, x, y, TextStyleName, TextHeight, Angle, justify, TextRatio);
                }
                //super text가 {}가 없는 단일문자임 ex) a^2
                else
                {
                    // Without braces, everything after '^' becomes the superscript and is drawn
                    // literally. Example: "a^2" gives "a" and "2", and "a^2b" gives "a" and "2b".
                    superText = subStr.Substring(1);
                    mainText = textWithSuperText.Substring(0, superCharIdx);
                    DrawTextWithSuperText(mainText, superText, x, y, TextStyleName, TextHeight, Angle, justify, TextRatio);
                }
                
            }
            else
            {
                DrawText(textWithSuperText, x, y, TextStyleName, TextHeight, Angle, justify, TextRatio);
            }
        }

        /// <summary>
        /// The height is measured on the whole raw string, '^' and braces included.
        /// </summary>
        public void DrawTextWithSuperText(string textWithSuperText, double x, double y, string TextStyleName, double Angle, int justify, double TextRatio)
        {
            double[] widthHeight1 = GetTextWidthHeight(textWithSuperText, TextStyleName);
            DrawTextWithSuperText(textWithSuperText, x, y, TextStyleName, widthHeight1[1], Angle, justify, TextRatio);
        }

        /// <summary>
        /// Draws only the superscript. Its x offset is half the main width when the justify tens
        /// digit is 2, and the full width otherwise. Example: width 12 gives x+6 or x+12. The
        /// height and raise follow the same rule as DrawTextWithSuperText.
        /// </summary>
        private void DrawSuperText(string mainText, string superText, double x, double y, string TextStyleName, double TextHeight, double Angle, int justify, double TextRatio)
        {
            double superTextScale = 0.5;

            double[] widthHeight1 = GetTextWidthHeight(mainText, TextStyleName);
            double width1 = widthHeight1[0];
            double height1 = TextHeight;

            //Text Width 계산
            double[] widthHeight2 = GetTextWidthHeight(superText, TextStyleName);
            double width2 = widthHeight2[0] * superTextScale;
            double height2 = TextHeight * superTextScale;

            double text2X = x + (justify / 10 == 2 ? width1 / 2 : width1);
            double text2Y = y + height1 / 2 - height2 / 2;

            //Text 생성
            DrawText(superText, text2X, text2Y, TextStyleName, height2, Angle, justify, TextRatio);
        }

    }
}
