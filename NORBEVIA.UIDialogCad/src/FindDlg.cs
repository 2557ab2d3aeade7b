/*
 * Dialog that finds, steps through, replaces and selects text figures of type VDTEXT in a CAD
 * drawing, searching either the whole active document or the selection set passed in through
 * selectionSet. FindFilter supplies the candidate figures. The Find, Replace, Replace All and
 * Select All handlers each test those figures against the query, and GetCase upper-cases both
 * sides when the case check box is off. Stepping state lives in findList, curCnt, startIndex,
 * isNext and isNotNext, and both combo TextChanged handlers reset it so that a changed query
 * starts over. The caller reads btnMode after the dialog closes, and closing writes the find and
 * replace histories back to CadDefaultStyle and saves them to XML.
 */
namespace NORBEVIA.UIProcess.Dialog
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;
	using NORBEVIA.UIProcess.Base;
	using DrawLib;
	using DBMS.AppDB.DataClass;
	using DBMS.AppDB.DataClass.Parameters;
	using VDrawI5;
	using Janus.Windows.EditControls;
	/// <summary>
	/// FindDlg에 대한 요약 설명입니다.
	/// </summary>
	public class FindDlg : AbstractDialog
	{
        /// <summary>
        /// Drawing tool whose active document is searched; set only by the second constructor and
        /// cleared to null when the form closes.
        /// </summary>
        private VCadDrawTool DrawArea;
        /// <summary>
        /// Matched vdText figures in the order FindFilter returns them; rebuilt on the first Find
        /// and on Replace All, and cleared whenever the search resets.
        /// </summary>
        private ArrayList findList;
        /// <summary>
        /// Index in findList of the figure being stepped through; Find advances it once the current
        /// figure has no further match after startIndex.
        /// </summary>
        private int curCnt;
        /// <summary>
        /// Character offset in the current figure's text where the next Find starts searching;
        /// reset to 0 when moving on to the next figure.
        /// </summary>
        private int startIndex;
        /// <summary>
        /// Set when the last match of the last figure has been shown, so the following Find reports
        /// no more matches and resets instead of wrapping around.
        /// </summary>
        private bool isNotNext;
        /// <summary>
        /// Index in findList of the figure whose match is highlighted, used by Zoom because curCnt
        /// may already point past that figure.
        /// </summary>
        private int zoomCnt;
        /// <summary>
        /// Selection set supplied by the caller; FindFilter reads it outside all-documents mode and
        /// Select All fills it, so it must be set before either runs.
        /// </summary>
        private vdSelection curSel;
        /// <summary>
        /// Result code read through btnMode: 1 for the pick button, 2 for Close, 3 for Select All;
        /// it stays 0 if the form closes any other way.
        /// </summary>
        private int buttonMode;
        private CadDefaultStyle cadDefaultStyle;

        /// <summary>
        /// 선택된 selectionSet의 값을 얻는다.
        /// </summary>
        public vdSelection selectionSet
        {
            get { return curSel; }
            set { curSel = value; }
        }
        /// <summary>
        /// 선택된 버튼의 경우를 얻는다.
        /// </summary>
        public int btnMode
        {
            get { return buttonMode; }
        }

        /// <summary>
        /// True when the last Find moved curCnt past the figure it highlighted, which tells Replace
        /// that the highlighted figure is findList[curCnt - 1] rather than findList[curCnt].
        /// </summary>
        private bool isNext;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboFindName;
        private System.Windows.Forms.ComboBox cboReplace;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Label lblReplace;
        private System.Windows.Forms.GroupBox grbSyntex;
        private Janus.Windows.EditControls.UIButton buttonFind;
        private System.Windows.Forms.RichTextBox rtbResult;
        private Janus.Windows.EditControls.UIButton buttonReplaceAll;
        private System.Windows.Forms.Label lblFindResult;
        private Janus.Windows.EditControls.UIButton buttonZoom;
        private Janus.Windows.EditControls.UIButton buttonReplace;
        private Janus.Windows.EditControls.UIButton buttonClose;
        private System.Windows.Forms.ComboBox cboSelectLocation;
        private System.Windows.Forms.Label lblSelectLocation;
        private Janus.Windows.EditControls.UIButton uiButtonObj;
        private System.Windows.Forms.TextBox txt;
        private Janus.Windows.EditControls.UIButton buttonSelectAll;
        private CheckBox chkCase;

		public FindDlg()
		{
			//
			// Windows 폼 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			TranslatedStrings();
            SetStyleAll();
		}
        /// <summary>
        /// 버튼에 따른 다이얼로그를 정의한다.
        /// </summary>
        /// <param name="DrawArea"></param>
        public FindDlg(VCadDrawTool DrawArea)
            :this()
        {
            this.DrawArea = DrawArea;
            findList = new ArrayList();
            this.cadDefaultStyle = ParaManager.Instance.CadDefaultStyle;
            // Runs after InitializeComponent through this(), so the location combo already exists;
            // the selection-region entry is added later in Load, and only when the drawing has a
            // selection.
            initCombo();
        }

        private void SetStyleAll()
        {
            UIStyle.INSTANCE.SetFormControls(this);
        }
		private void TranslatedStrings()
		{
			this.Text = Resource.TC._K("FINDANDREPLACE");
			this.lblFind.Text= Resource.TC._K("FINDLABEL");
			this.lblReplace.Text = Resource.TC._K("REPLACEWITH");
			this.lblSelectLocation.Text = Resource.TC._K("SELECTLOCATION");
            this.lblFindResult.Text = Resource.TC._K("FINDRESULT");
            this.grbSyntex.Text = Resource.TC._K("SYNTEX");
            this.buttonFind.Text = Resource.TC._K("FIND1");
            this.buttonReplace.Text = Resource.TC._K("REPLACE");
            this.buttonReplaceAll.Text = Resource.TC._K("REPLACEALL");
            this.buttonSelectAll.Text = Resource.TC._K("SELECTALL_");
            this.buttonZoom.Text = Resource.TC._K("ZOOM_");
            this.chkCase.Text = Resource.TC._K("CASESENSITIVE");
            this.buttonClose.Text = Resource.TC._K("CLOSE");
		}

        private void initCombo()
        {
            initSelectLocation();
        }

        private void initSelectLocation()
        {
            this.cboSelectLocation.Items.Add(Resource.TC._K("ALLDOCUMENTS"));
        }

        /// <summary>
        /// Returns the candidate text figures. With all-documents chosen it is a filtered selection
        /// of every VDTEXT in the active document; otherwise it is a selection set named TEXT_SEL
        /// holding only the VDTEXT figures of curSel. The test compares against the translated
        /// label, so the combo must show exactly that string.
        /// </summary>
        private vdSelection FindFilter()
        {
            // 접근 문서 선택세트에서 해당 Type이 맞느 엔티티 필터
            if (cboSelectLocation.Text == Resource.TC._K("ALLDOCUMENTS"))
            {
                object filter = new string[]{"VDTEXT"};
                object filterValue = null;
                vdFilterObject Filter = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.CreateFilter(filter, filterValue);
                Filter.Types = new string[] {"VDTEXT"};
                vdSelection findFigs = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.FilterSelect("VDTEXT", Filter);

                return findFigs;
            }
            else
            {
                vdSelection findFigs = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("TEXT_SEL");
                foreach (vdFigure fig in this.curSel)
                {
                    if (fig.Type == "VDTEXT")
                        findFigs.AddItem(fig);
                }
                return findFigs;
            }
        }

        /// <summary>
        /// When matching ignores case, upper-cases both strings in place so IndexOf compares them
        /// equally; when the box is checked both are left unchanged. The arguments are overwritten,
        /// so callers that still need the original text pass copies.
        /// </summary>
        private void GetCase(ref string findString, ref string targetTxt)
        {
            if (!chkCase.Checked)
            {
                findString = findString.ToUpper();
                targetTxt = targetTxt.ToUpper();
            }
        }

		/// <summary>
		/// Replaces the match highlighted by the previous Find, then runs Find again to show the
		/// next one. If nothing is highlighted it only runs Find, so the first click acts as Find.
		/// </summary>
		private void buttonReplace_Click(object sender, System.EventArgs e)
		{
            string findString = cboFindName.Text;
            string rep = cboReplace.Text.Trim();

            if (!cboReplace.Items.Contains(rep))
                cboReplace.Items.Add(rep);

            if (rtbResult.SelectedText.Length == 0)
            {
                buttonFind_Click(sender, e);
                return;
            }

            // Swaps the highlighted range in the preview; the whole preview text is then written
            // back to the figure below.
            rtbResult.SelectedText = rep;

            vdText txtDoc;

            // Find has already advanced curCnt past the highlighted figure, so that figure is the
            // previous list entry.
            if (isNext)
            {
                if (this.curCnt < 1)
                    return;
                txtDoc = (vdText)(this.findList[this.curCnt - 1]);
            }
            else
            {
                if (this.curCnt < 0 || curCnt >= this.findList.Count)
                    return;
                txtDoc = (vdText)(this.findList[this.curCnt]);
                // Shifts the next search start by the length change so it still lands on the same
                // later match. Example: text abcab, find ab, replace xyz: startIndex 3 becomes 3 -
                // 2 + 3 = 4, which is where ab now begins in xyzcab.
                startIndex = startIndex - findString.Length + rep.Length;
            }
            txtDoc.TextString = rtbResult.Text;
            txtDoc.Update();
            buttonFind_Click(sender, e);
		}

		/// <summary>
		/// Shows the next match in the preview, highlighted white on dark blue, and advances the
		/// stepping state. The button caption doubles as state: while it shows the FIND1 label the
		/// match list is rebuilt; after a hit it shows NEXTFIND, and later clicks continue from
		/// curCnt and startIndex.
		/// </summary>
		private void buttonFind_Click(object sender, System.EventArgs e)
		{
			txtMsg.Text = "";
            string findString = cboFindName.Text.Trim();
            if (!cboFindName.Items.Contains(findString))
                cboFindName.Items.Add(findString);

            rtbResult.Text = "";

            // 처음 Find 버튼 클릭 시
            if (buttonFind.Text == Resource.TC._K("FIND1"))
            {
                findList.Clear();
                vdSelection findFigs = FindFilter();

                foreach (vdFigure fig in findFigs)
                {
                    vdText reTxt = (vdText)fig;
                    string txt = reTxt.TextString;

                    // GetCase runs on findString itself here, so when case is ignored the query
                    // stays upper-cased for the rest of this handler.
                    GetCase(ref findString, ref txt);

                    if (txt.IndexOf(findString) >= 0)
                        findList.Add(reTxt);
                }
            }

            // Ends and resets the search when the previous click showed the final match, or when
            // no figure contains the query.
            if (isNotNext || findList.Count == 0)
            {
                findList.Clear();
                txtMsg.Text = Resource.TC._K("NOTFINDMOREMATCH");
                buttonFind.Text = Resource.TC._K("FIND1");
                curCnt = 0;
                isNotNext = false;
                buttonZoom.Enabled = false;
                return;
            }

            rtbResult.Text = "";
            // -2 means no match at startIndex in the current figure, -1 means a match with none
            // after it, and 0 or more is the position of the next match in the same figure.
            int currentIndex = -2;            
            vdText txtDoc = (vdText)(this.findList[this.curCnt]);

            string textString = txtDoc.TextString;
            string txt1 = textString;
            string txt2 = findString;

            GetCase(ref txt1, ref txt2);

            // Searches the current figure from startIndex. Example: with text abcab and query ab,
            // the first click hits index 0 and finds the next match at 3, so startIndex becomes 3;
            // the second click hits 3, finds nothing after it, resets startIndex to 0 and moves
            // curCnt on to the next figure.
            int txtIndex = txt1.IndexOf(txt2, startIndex);
            if (txtIndex >= 0)
            {
                rtbResult.Text = textString;
                rtbResult.Select(txtIndex, findString.Length);
                rtbResult.SelectionBackColor = Color.DarkBlue;
                rtbResult.SelectionColor = Color.White;
                zoomCnt = curCnt;
                txt1 = textString;
                txt2 = findString;
                GetCase(ref txt1, ref txt2);

                // Starting one past the hit means overlapping matches are also visited: aaa with
                // aa gives hits at 0 and 1.
                currentIndex = txt1.IndexOf(txt2, txtIndex + 1);
                if (currentIndex >= 0)
                    startIndex = currentIndex;
                else
                {
                    startIndex = 0;
                    curCnt++;
                }
            }
            else
            {
                startIndex = 0;
                curCnt++;
            }

            // isNext is true whenever curCnt moved on, whether or not this click showed a match.
            if (currentIndex == -2 || currentIndex == -1)
                isNext = true;
            else
                isNext = false;

            // 첫 검색 한번에서 FindList count 만큼 실행이 되고 또 find 버튼을 누르면 -1 이 된다.
            // 이 경우엔 찾는 내용이 없다는 메시지를 뜨어준다.
            if (findList.Count == curCnt && currentIndex == -2)
            {
                // The list end was reached without showing a match in this click, so the search
                // resets at once.
                curCnt = 0;
                findList.Clear();
                rtbResult.Text = "";
                txtMsg.Text = Resource.TC._K("NOTFINDMOREMATCH");
                buttonFind.Text = Resource.TC._K("FIND1");
                buttonZoom.Enabled = false;
            }
            else if (findList.Count == curCnt && currentIndex == -1)
            {
                // The match just shown was the last one; the next click takes the isNotNext branch
                // above and reports no more matches.
                isNotNext = true;
                buttonFind.Text = Resource.TC._K("NEXTFIND");
                buttonZoom.Enabled = true;
            }
            else
            {
                buttonFind.Text = Resource.TC._K("NEXTFIND");
                buttonZoom.Enabled = true;
            }                           
        }

        /// <summary>
        /// Any change to the query restarts the search from the first figure. Buttons are
        /// re-enabled only for non-blank text, and Select All also needs selection-region mode.
        /// </summary>
        private void cboFindName_TextChanged(object sender, System.EventArgs e)
        {
            rtbResult.Text = "";
            curCnt = 0;
            startIndex = 0;
            findList.Clear();
            isNotNext = false;
            buttonFind.Text = Resource.TC._K("FIND1");

            if (cboFindName.Text.Trim().Length == 0)
            {
                buttonFind.Enabled = false;
                buttonReplace.Enabled = false;
                buttonReplaceAll.Enabled = false;
                buttonZoom.Enabled = false;
                buttonSelectAll.Enabled = false;
            }
            else
            {
                buttonFind.Enabled = true;
                buttonReplace.Enabled = true;
                buttonReplaceAll.Enabled = true;
                
                if (cboSelectLocation.Text == Resource.TC._K("SELECTIONREGION"))
                    buttonSelectAll.Enabled = true;
            }        
        }      

        /// <summary>
        /// All action buttons start disabled until a query is typed. Selection-region mode is
        /// offered only if the drawing has a selection when the dialog loads; otherwise the search
        /// covers all documents.
        /// </summary>
        private void FindDlg_Load(object sender, System.EventArgs e)
        {
            this.buttonFind.Enabled = false;
            this.buttonReplace.Enabled = false;
            this.buttonReplaceAll.Enabled = false;
            this.buttonZoom.Enabled = false;
            this.buttonSelectAll.Enabled = false;

            // 기존 선택된 것이 없으면 전체 문서
            vdSelection selectionSet = DrawArea.GetSelection();

            if (selectionSet.Count == 0)
                this.cboSelectLocation.Text = Resource.TC._K("ALLDOCUMENTS");
            else
            {
                cboSelectLocation.Items.Add(Resource.TC._K("SELECTIONREGION"));
                this.cboSelectLocation.Text = Resource.TC._K("SELECTIONREGION");
            }
            
            LoadFindHistory();
            
            LoadReplaceHistory();
        }

        /// <summary>
        /// Refills the combo from the stored history, dropping any items already present;
        /// LoadReplaceHistory does the same for the replacement combo.
        /// </summary>
        private void LoadFindHistory()
        {
            int count = this.cadDefaultStyle.FindHistory.Count;
            this.cboFindName.Items.Clear();

            for (int i = 0; i < count; i++)
            {
                    this.cboFindName.Items.Add(this.cadDefaultStyle.FindHistory[i]);
            }        
        }

        private void LoadReplaceHistory()
        {
            int count = this.cadDefaultStyle.ReplaceHistory.Count;
            this.cboReplace.Items.Clear();

            for (int i = 0; i < count; i++)
            {
                this.cboReplace.Items.Add(this.cadDefaultStyle.ReplaceHistory[i]);
            }            
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Redraw를 해줘서 마지막 선택된 것이 gripon 되어있는 것을 UnGripOn 하게 한다.
            DrawArea.Redraw();
            // Result 2 for the caller; FormClosed then redraws and saves the histories.
            buttonMode = 2;
            Close();            
        }
        
        /// <summary>
        /// Rebuilds the match list from FindFilter, replaces every occurrence in each matching
        /// figure, then resets the stepping state and reports the total count in txtMsg.
        /// </summary>
        private void buttonReplaceAll_Click(object sender, System.EventArgs e)        
        {
            string findString = cboFindName.Text.Trim();
            findList.Clear();

            vdSelection findFigs = FindFilter();           
            
            // 찾고자 하는 텍스트를 리스트에 담는다.
            foreach (vdFigure fig in findFigs)            
            {
                vdText txtDoc = (vdText)fig;

                string txt = txtDoc.TextString;
                
                string txt1 = txt;
                string txt2 = findString;

                GetCase(ref txt1, ref txt2);
	
                if (txt1.IndexOf(txt2) >= 0)
                    findList.Add(txtDoc);
                }

            string rep = cboReplace.Text.Trim();
            int currentIndex = 0;
            
            int replaceCount = 0;
            
            // ReplaceAll rebuilds findList, and resets curCnt to 0
            // before and after the loop.
            curCnt = 0;
            
            foreach (vdText txtDoc in findList)
            {
                // 텍스트 컨텐츠
                string txt = txtDoc.TextString;

                string txt1 = txt;
                string txt2 = findString;

                GetCase(ref txt1, ref txt2);

                // currentIndex stays 0, so this repeats the containment test from the collecting
                // loop for each figure.
                int txtIndex = txt1.IndexOf(txt2, currentIndex);
                
                if (txtIndex >= 0)
                {
                    // The replacement respects chkCase in the same way as the match check above.
                    string newRep = Regex.Replace(txt, Regex.Escape(findString), rep.Replace("$", "$$"), chkCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
                    // The count comes from findNum on the case-adjusted copies. The replacement
                    // works on the original text: the query is escaped and each $ in the
                    // replacement is doubled so Regex.Replace inserts it literally.
                    replaceCount += findNum(txt1, txt2);
                    txtDoc.TextString = newRep;
                    curCnt++;
                }
                else
                {
                    startIndex = 0;
                    curCnt++;
                }
            }
            
            curCnt = 0;
            findList.Clear();
            startIndex = 0;
            isNotNext = false;
            buttonFind.Text = Resource.TC._K("FIND1");
            buttonZoom.Enabled = false;
            txtMsg.Text = "";
            // The message joins the count, the quoted query and the quoted replacement with
            // translated fragments.
            txtMsg.Text = (replaceCount) + Resource.TC._K("REOF") + "'" + findString + "' " + Resource.TC._K("RETO") + "'" + rep + "'" + Resource.TC._K("REREPLACE");

            if (!cboReplace.Items.Contains(rep))
                cboReplace.Items.Add(rep);
		}

        /// <summary>
        /// Counts occurrences of findString in txt, restarting one character after each hit, so
        /// overlapping hits are counted: aaaa with aa gives 3, at indexes 0, 1 and 2.
        /// </summary>
        private int findNum(string txt, string findString)
        {
            bool searching = true;
            int count = 0;
            int currentIndex = 0;

            while (searching)
            {
                int txtIndex = txt.IndexOf(findString, currentIndex);
                
                if (txtIndex >= 0)
                {
                    currentIndex = txtIndex + 1;
                    count++;
                }
                else
                    searching = false;
            }            
            
            return count;            
        }

        /// <summary>
        /// Zooms to a window around the converted insertion point of the last highlighted figure,
        /// sized from the text height h: 10h to the left, right and below, and 5h above. Example: h
        /// 2 at (100, 50) gives (80, 30) to (120, 60).
        /// </summary>
        private void buttonZoom_Click(object sender, System.EventArgs e)
        {
            vdText txtDoc = (vdText)findList[this.zoomCnt];
            double zoomX = txtDoc.Height * 10;
            double zoomY = txtDoc.Height * 5;
            
            double[] insertPoint = this.DrawArea.GetObjectToPt(txtDoc.InsertionPoint);
            
            double[] minPoint = new double[2];
            double[] maxPoint = new double[2];

            minPoint[0] = insertPoint[0] - zoomX;
            minPoint[1] = insertPoint[1] - zoomX;
            maxPoint[0] = insertPoint[0] + zoomX;
            maxPoint[1] = insertPoint[1] + zoomY;

            DrawArea.ZoomWindow(minPoint[0], minPoint[1], maxPoint[0], maxPoint[1]);
        }

        private void uiButtonObj_Click(object sender, System.EventArgs e)
        {
            // Result 1 for the caller to act on after the dialog closes.
            buttonMode = 1;
            Close();
        }

        private void rtbResult_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves focus to txt, a 7-pixel-wide box placed beyond the 366-pixel client width, so
            // clicking the preview does not leave focus in it; txtMsg_MouseDown does the same for
            // the message box.
            txt.Focus();
        }

        private void txtMsg_MouseDown(object sender, MouseEventArgs e)
        {
            txt.Focus();
        }

        /// <summary>
        /// 기존 선택세트의 Gripedit된 Object를 다시 복원시킨다.
        /// </summary>
        public void RemoveGripSelSet()
        {
            // Hides grips, restores normal highlighting and empties the drawing's current
            // selection, invalidating both before and after the changes.
            vdSelection prevSelSet = DrawArea.GetSelection();

            if (prevSelSet.Count > 0)
            {
                // 기존 객체 Select 여부 Check
                prevSelSet.Invalidate();
                prevSelSet.ShowGrips(false);
                prevSelSet.HighLight = VdConstHighLight.VdHightLightShowNormal;
                prevSelSet.Invalidate();
                prevSelSet.RemoveAll();
            }
        }
        private void buttonSelectAll_Click(object sender, System.EventArgs e)
        {
            // Adds every matching text figure to curSel, gives it dot highlighting and closes with
            // result 3. FindFilter runs before RemoveGripSelSet clears the drawing's selection, so
            // the candidates are gathered first.
            string findString = cboFindName.Text.Trim();

            vdSelection findFigs = FindFilter();
            RemoveGripSelSet();
            
            // 찾고자 하는 텍스트를 리스트에 담는다.
            foreach (vdFigure fig in findFigs)
            {
                vdText txtDoc = (vdText)fig;

                string txt = txtDoc.TextString;

                string txt1 = txt;
                string txt2 = findString;

                GetCase(ref txt1, ref txt2);

                if (txt1.IndexOf(txt2) >= 0)
                    this.curSel.AddItem(fig);
            }

            if (this.curSel.Count != 0)
            {
                this.curSel.HighLight = VdConstHighLight.VdHightLightDot;
                this.curSel.Invalidate();
            }
            buttonMode = 3;
            Close();
        }

        private void cboReplace_TextChanged(object sender, System.EventArgs e)
        {
            // Changing the replacement text also restarts the search and disables Zoom.
            curCnt = 0;
            startIndex = 0;
            findList.Clear();
            isNotNext = false;
            buttonFind.Text = Resource.TC._K("FIND1");
            rtbResult.Text = "";
            buttonZoom.Enabled = false;
        }

        private void FindDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // DrawArea is set to null at the end, so the redraw and history save happen once per
            // dialog; with the parameterless constructor DrawArea is null and nothing is saved.
            if (this.DrawArea != null)
            {
                this.DrawArea.Redraw();

                SaveFindHistory();
                SaveReplaceHistory();
                this.cadDefaultStyle.SaveToXMLFile();
                this.DrawArea = null;
            }
        }
        
        private void SaveFindHistory()
        {
            // Replaces the stored history with every combo item in display order, including items
            // added by Find, Replace and Replace All in this session; SaveReplaceHistory does the
            // same for replacements.
            int count = this.cboFindName.Items.Count;

            this.cadDefaultStyle.FindHistory.Clear();

            for (int i = 0; i < count; i++)
            {
                this.cadDefaultStyle.FindHistory.Add(this.cboFindName.Items[i].ToString());
            }
        }

        private void SaveReplaceHistory()
        {
            int count = this.cboReplace.Items.Count;

            this.cadDefaultStyle.ReplaceHistory.Clear();

            for (int i = 0; i < count; i++)
            {
                this.cadDefaultStyle.ReplaceHistory.Add(this.cboReplace.Items[i].ToString());
            }
        }

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 폼 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindDlg));
            this.cboFindName = new System.Windows.Forms.ComboBox();
            this.cboReplace = new System.Windows.Forms.ComboBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.lblFind = new System.Windows.Forms.Label();
            this.lblReplace = new System.Windows.Forms.Label();
            this.grbSyntex = new System.Windows.Forms.GroupBox();
            this.buttonSelectAll = new Janus.Windows.EditControls.UIButton();
            this.buttonReplaceAll = new Janus.Windows.EditControls.UIButton();
            this.buttonZoom = new Janus.Windows.EditControls.UIButton();
            this.buttonReplace = new Janus.Windows.EditControls.UIButton();
            this.rtbResult = new System.Windows.Forms.RichTextBox();
            this.buttonFind = new Janus.Windows.EditControls.UIButton();
            this.lblFindResult = new System.Windows.Forms.Label();
            this.buttonClose = new Janus.Windows.EditControls.UIButton();
            this.cboSelectLocation = new System.Windows.Forms.ComboBox();
            this.lblSelectLocation = new System.Windows.Forms.Label();
            this.uiButtonObj = new Janus.Windows.EditControls.UIButton();
            this.txt = new System.Windows.Forms.TextBox();
            this.chkCase = new System.Windows.Forms.CheckBox();
            this.grbSyntex.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboFindName
            // 
            this.cboFindName.FormattingEnabled = true;
            this.cboFindName.Location = new System.Drawing.Point(16, 31);
            this.cboFindName.Name = "cboFindName";
            this.cboFindName.Size = new System.Drawing.Size(157, 23);
            this.cboFindName.TabIndex = 0;
            this.cboFindName.TextChanged += new System.EventHandler(this.cboFindName_TextChanged);
            // 
            // cboReplace
            // 
            this.cboReplace.FormattingEnabled = true;
            this.cboReplace.Location = new System.Drawing.Point(16, 76);
            this.cboReplace.Name = "cboReplace";
            this.cboReplace.Size = new System.Drawing.Size(157, 23);
            this.cboReplace.TabIndex = 1;
            this.cboReplace.TextChanged += new System.EventHandler(this.cboReplace_TextChanged);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new System.Drawing.Point(15, 291);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(335, 21);
            this.txtMsg.TabIndex = 19;
            this.txtMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMsg_MouseDown);
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(16, 12);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(34, 15);
            this.lblFind.TabIndex = 20;
            this.lblFind.Text = "Find:";
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(16, 56);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(81, 15);
            this.lblReplace.TabIndex = 21;
            this.lblReplace.Text = "Replace with:";
            // 
            // grbSyntex
            // 
            this.grbSyntex.Controls.Add(this.buttonSelectAll);
            this.grbSyntex.Controls.Add(this.buttonReplaceAll);
            this.grbSyntex.Controls.Add(this.buttonZoom);
            this.grbSyntex.Controls.Add(this.buttonReplace);
            this.grbSyntex.Controls.Add(this.rtbResult);
            this.grbSyntex.Controls.Add(this.buttonFind);
            this.grbSyntex.Location = new System.Drawing.Point(15, 124);
            this.grbSyntex.Name = "grbSyntex";
            this.grbSyntex.Size = new System.Drawing.Size(334, 161);
            this.grbSyntex.TabIndex = 22;
            this.grbSyntex.TabStop = false;
            this.grbSyntex.Text = "Syntex";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonSelectAll.Location = new System.Drawing.Point(261, 103);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(69, 24);
            this.buttonSelectAll.TabIndex = 23;
            this.buttonSelectAll.Text = "SelectAll";
            this.buttonSelectAll.UseThemes = false;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonReplaceAll
            // 
            this.buttonReplaceAll.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonReplaceAll.Location = new System.Drawing.Point(261, 76);
            this.buttonReplaceAll.Name = "buttonReplaceAll";
            this.buttonReplaceAll.Size = new System.Drawing.Size(69, 24);
            this.buttonReplaceAll.TabIndex = 22;
            this.buttonReplaceAll.Text = "Replace All";
            this.buttonReplaceAll.UseThemes = false;
            this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
            // 
            // buttonZoom
            // 
            this.buttonZoom.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonZoom.Location = new System.Drawing.Point(261, 130);
            this.buttonZoom.Name = "buttonZoom";
            this.buttonZoom.Size = new System.Drawing.Size(69, 24);
            this.buttonZoom.TabIndex = 21;
            this.buttonZoom.Text = "Zoom";
            this.buttonZoom.UseThemes = false;
            this.buttonZoom.Click += new System.EventHandler(this.buttonZoom_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonReplace.Location = new System.Drawing.Point(261, 49);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(69, 24);
            this.buttonReplace.TabIndex = 20;
            this.buttonReplace.Text = "Replace";
            this.buttonReplace.UseThemes = false;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // rtbResult
            // 
            this.rtbResult.CausesValidation = false;
            this.rtbResult.Location = new System.Drawing.Point(5, 20);
            this.rtbResult.Name = "rtbResult";
            this.rtbResult.Size = new System.Drawing.Size(251, 135);
            this.rtbResult.TabIndex = 19;
            this.rtbResult.Text = "";
            this.rtbResult.ZoomFactor = 2F;
            this.rtbResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbResult_MouseDown);
            // 
            // buttonFind
            // 
            this.buttonFind.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonFind.Location = new System.Drawing.Point(261, 22);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(69, 24);
            this.buttonFind.TabIndex = 18;
            this.buttonFind.Text = "Find";
            this.buttonFind.UseThemes = false;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // lblFindResult
            // 
            this.lblFindResult.AutoSize = true;
            this.lblFindResult.Location = new System.Drawing.Point(16, 103);
            this.lblFindResult.Name = "lblFindResult";
            this.lblFindResult.Size = new System.Drawing.Size(70, 15);
            this.lblFindResult.TabIndex = 23;
            this.lblFindResult.Text = "Find Result";
            // 
            // buttonClose
            // 
            this.buttonClose.FlatBorderColor = System.Drawing.SystemColors.ControlText;
            this.buttonClose.Location = new System.Drawing.Point(281, 318);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(69, 24);
            this.buttonClose.TabIndex = 24;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseThemes = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // cboSelectLocation
            // 
            this.cboSelectLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectLocation.FormattingEnabled = true;
            this.cboSelectLocation.Location = new System.Drawing.Point(194, 31);
            this.cboSelectLocation.Name = "cboSelectLocation";
            this.cboSelectLocation.Size = new System.Drawing.Size(124, 23);
            this.cboSelectLocation.TabIndex = 25;
            // 
            // lblSelectLocation
            // 
            this.lblSelectLocation.AutoSize = true;
            this.lblSelectLocation.Location = new System.Drawing.Point(192, 12);
            this.lblSelectLocation.Name = "lblSelectLocation";
            this.lblSelectLocation.Size = new System.Drawing.Size(88, 15);
            this.lblSelectLocation.TabIndex = 26;
            this.lblSelectLocation.Text = "SelectLocation";
            // 
            // uiButtonObj
            // 
            this.uiButtonObj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButtonObj.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonObj.Image")));
            this.uiButtonObj.ImageSize = new System.Drawing.Size(18, 18);
            this.uiButtonObj.Location = new System.Drawing.Point(322, 32);
            this.uiButtonObj.Name = "uiButtonObj";
            this.uiButtonObj.Size = new System.Drawing.Size(15, 18);
            this.uiButtonObj.TabIndex = 27;
            this.uiButtonObj.UseThemes = false;
            this.uiButtonObj.Click += new System.EventHandler(this.uiButtonObj_Click);
            // 
            // txt
            // 
            this.txt.Location = new System.Drawing.Point(373, 114);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(7, 21);
            this.txt.TabIndex = 28;
            // 
            // chkCase
            // 
            this.chkCase.AutoSize = true;
            this.chkCase.Location = new System.Drawing.Point(194, 79);
            this.chkCase.Name = "chkCase";
            this.chkCase.Size = new System.Drawing.Size(65, 19);
            this.chkCase.TabIndex = 29;
            this.chkCase.Text = "UpLow";
            this.chkCase.UseVisualStyleBackColor = true;
            // 
            // FindDlg
            // 
            this.ClientSize = new System.Drawing.Size(366, 353);
            this.Controls.Add(this.chkCase);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.uiButtonObj);
            this.Controls.Add(this.lblSelectLocation);
            this.Controls.Add(this.cboSelectLocation);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.lblFindResult);
            this.Controls.Add(this.grbSyntex);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.cboReplace);
            this.Controls.Add(this.cboFindName);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FindDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FindDlg";
            this.Load += new System.EventHandler(this.FindDlg_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindDlg_FormClosed);
            this.grbSyntex.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
