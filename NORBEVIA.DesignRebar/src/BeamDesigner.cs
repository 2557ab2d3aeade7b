/*
 * Chooses bar counts, layers, stirrups and side bars for rectangular concrete beam spans and
 * stores them as BeamRebar records through DBManager. The parameterless DesignConBeam walks the
 * continuous beams in one transaction. For each span, DesignConBeam(int) may prompt before
 * overwriting, then DesignBeamSpan_Rectangle turns the stored required areas of the left, right
 * and center sections into bar layouts using the area-clamp, layout, stirrup and side-bar helpers.
 * DesignConBeam_SideBar reruns only the side-bar step on stored rebar. Per-span strengths and the
 * seismic and override flags live in fields that must be set before the helpers read them.
 */
using System;
using System.Collections;
using NORBEVIA.Code;          
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.DesgnRebar {
    /// <summary>
    /// Singleton reached through INST. The prompt answers are static, and the strength and flag
    /// fields are overwritten for each span, so a whole design run works on one shared state.
    /// </summary>
    public class BeamDesigner {
        #region ====  변수 초기화  ====
        /// <summary>
        /// Remembers a "yes to all" answer from the overwrite prompt. While it is set, spans with
        /// existing rebar are redesigned without asking. It persists across continuous beams until
        /// Initialize clears it.
        /// </summary>
        static private bool bYesAll = false;
        /// <summary>
        /// Remembers a "no to all" answer. While it is set, DesignConBeam(int) returns false at its
        /// first existing span, so every later continuous beam in the same run also returns false
        /// and the outer transaction is rolled back.
        /// </summary>
        static private bool bNoAll = false;

        /// <summary>
        /// _fc and _fy are set from the center section's concrete and main-bar grades at the start
        /// of each span design. CheckBeamRebarArrangementRule reads them for the code minimum
        /// tension and compression areas.
        /// </summary>
        private uint _fc;
        private uint _fy;
        /// <summary>
        /// Stirrup yield strength from the center section's stirrup grade; DesignStirrup passes it
        /// to the code maximum-spacing function.
        /// </summary>
        private uint _fy_stirrup;

        /// <summary>
        /// True only when ductile detailing is enabled and the span is a girder. DesignConBeam(int)
        /// and DesignBeamSpan_Rectangle_SideBar set it per span. It forces two corner bars in place
        /// of a lone first-layer bar and is passed to the code limit functions.
        /// </summary>
        private bool _bSeismic;
        /// <summary>
        /// Inverse of the LimitRebarPercentage preference, reset per span. When false,
        /// CheckBeamRebarArrangementRule narrows the ratio-based compression limits with the code
        /// limits.
        /// </summary>
        private bool _bCanOverrideCodeLimits = true;

        /// <summary>
        /// Stirrup spacing preference list, re-read by Initialize. GetListHoopSpace reads its last
        /// entry as the upper end and snaps a value down to the entry before the first larger one,
        /// which rounds down to a list entry when the entries ascend.
        /// </summary>
        T_Int_List _spcingList;
        #endregion

        #region ====  constructor & destructor  ====

        /// <summary>
        /// Created on first access to INST.
        /// </summary>
        private static BeamDesigner instance;

        /// <summary>
        /// Private so that INST is the only way to obtain an instance; construction runs the same
        /// reset that later INST accesses run.
        /// </summary>
        private BeamDesigner() {
            Initialize();
        }
        /// <summary>
        /// Clears both remembered prompt answers and reloads the spacing list from the preferences.
        /// INST calls this on every access after the first, so each call made through INST starts a
        /// fresh prompt sequence and sees the current spacing preferences.
        /// </summary>
        public void Initialize() {
            bYesAll = false;
            bNoAll = false;
            _spcingList = ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList;
        }
        #endregion

        #region ====  PropertyReturn  ====

        /// <summary>
        /// Creates the instance on first use and reinitializes it on every later access. Holding
        /// the returned reference and calling methods on it later skips that reset.
        /// </summary>
        public static BeamDesigner INST {
            get {
                if(instance == null) {
                    instance = new BeamDesigner();
                } else {
                    instance.Initialize();
                }
                return instance;
            }
        }


        #endregion

        #region ====  Connected Stiff Girder Auto Design  ====
        /// <summary>
        /// Designs every continuous beam inside one undoable transaction. The &amp;= keeps calling
        /// DesignConBeam(int) for the remaining continuous beams after a false result, so prompts
        /// may still appear. A single false makes the whole batch roll back; only an all-true run
        /// is committed.
        /// </summary>
        public bool DesignConBeam() {
            // The label names the undo step; everything the loop writes belongs to it.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the beams"));

            bool bSucceed = true;

            int spos;
            int conbemID = 0;
            ConBem bemset = null;
            // Cursor-style iteration: GetConBemNextData fills the ID and advances spos through its
            // ref argument, and the loop stops once spos is no longer positive.
            spos = DBManager.Instance.GetConBemStartPosition();
            while(spos > 0) {
                DBManager.Instance.GetConBemNextData(ref spos, ref conbemID, ref bemset);
                bSucceed &= DesignConBeam(conbemID);
            }
            if(!bSucceed) {
                DBManager.Instance.RollbackTransaction();
            } else {
                DBManager.Instance.CommitTransaction();
            }
            return bSucceed;
        }
        /// <summary>
        /// Designs each span of one continuous beam, then checks the joints between neighbouring
        /// spans. It returns false for an unknown ID, for Cancel and for a remembered "no to all".
        /// After the loops it returns true, also when an exception was caught and shown.
        /// </summary>
        public bool DesignConBeam(int conbemID) {

            if(!DBManager.Instance.ExistConBem(conbemID)) {
                return false;
            }

            try {
                int beamspanID;

                ConBem theConBem = null;
                BemSpan theBemSpan = null;
                BarSection bs = null;
                BeamRebar repre_br = null;
                DBManager.Instance.GetConBem(conbemID, ref theConBem);
                // Becomes true at the first span that already has rebar and is not reset inside
                // the loop. Together with doSet, the test before designing reduces to: design the
                // span unless this span's prompt was answered No.
                bool bOverwrite = false;
                bool doSet;
                Material mat = null;                

                int cnt = theConBem.BeamSpanIDs.Count;
                for(int i = 0; i < cnt; i++) {
                    beamspanID = theConBem.BeamSpanIDs[i];
                    if(DBManager.Instance.ExistBemSpan(beamspanID) == false) continue;

                    // Reset for every span, so a No answer skips only the span it was given for.
                    doSet = true;
                    // The prompt appears only when no "all" answer is remembered and the span
                    // already has stored rebar; spans without rebar are designed without asking.
                    if(!bYesAll && !bNoAll) {
                        if(DBManager.Instance.ExistBeamRebar(beamspanID)) {
                            bOverwrite = true;
                            DesignMessageBoxResult result = DesignMessageBox.Show(string.Format(Resource.TC._K("WARMSG_BEAMREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(beamspanID)), Resource.TC._K("WARNING"));
                            // Cancel abandons this continuous beam with false. Spans already added
                            // stay in the open transaction until the caller rolls it back because
                            // of that false.
                            if(result == DesignMessageBoxResult.CANCEL) {
                                return false;
                            } else if(result == DesignMessageBoxResult.YES) {
                                doSet = true;
                            } else if(result == DesignMessageBoxResult.YESALL) {
                                bYesAll = true;
                                bNoAll = false;
                            } else if(result == DesignMessageBoxResult.NO) {
                                doSet = false;
                            } else if(result == DesignMessageBoxResult.NOALL) {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                    // Checked after the prompt, so a "no to all" answer returns false at once.
                    // Because the flag is static, it also returns false at the first existing span
                    // of every later continuous beam.
                    if(bNoAll) {
                        return false;
                    }

                    // Section, section shape and material are loaded only for spans that pass the
                    // overwrite test.
                    if(!bOverwrite || bYesAll == true || doSet == true) {
                        DBManager.Instance.GetBemSpan(beamspanID, ref theBemSpan);
                        DBManager.Instance.GetBarSection(theBemSpan.SecID, ref bs);
                        DBManager.Instance.GetMaterial(theBemSpan.MatID, ref mat);

                        // Both flags are set here, before DesignBeamSpan_Rectangle runs, because
                        // that method and its helpers read the fields rather than taking
                        // parameters.
                        _bSeismic = ParaManager.Instance.DuctileDetailing && EntityKindFinder.IsGirder(theBemSpan.Kind);
                        _bCanOverrideCodeLimits = !ParaManager.Instance.LimitRebarPercentage;

                        #region SRC는 설계하지 않는다.
                        // Steel ("S") and composite ("SRC") material types are skipped; only other
                        // materials get rebar.
                        if(!(mat.Type == "S" || mat.Type == "SRC")) {
                            repre_br = null;
                            string StrArrangeRebarInfomation = string.Empty;
                            // Only the "SB" shape is designed; "SR" and any other shape leave
                            // repre_br null, so nothing is stored for the span.
                            switch(bs.Shape) {
                                case "SR":
                                    break;
                                case "SB":
                                    repre_br = this.DesignBeamSpan_Rectangle(beamspanID);
                                    break;
                                default:
                                    StrArrangeRebarInfomation += string.Format("Waring: Beam {0} ", beamspanID) + ConstString.UNDESIGNEDBARSECTION;
                                    break;
                            }
                            // A section slot stays null when its top or bottom layout helper
                            // returned false, so a span is stored only when all three sections
                            // were laid out.
                            if(repre_br != null && repre_br.SecBar_Center != null && repre_br.SecBar_Left != null && repre_br.SecBar_Right != null) {
                                repre_br.ArrangeInfo = StrArrangeRebarInfomation;
                                DBManager.Instance.AddBeamRebar(beamspanID, repre_br);
                            }
                        }
                        #endregion
                    }
                }

                BemSupport bs_t;
                // Supports are built for every joint along the continuous beam, including both
                // free ends. For span IDs a, b, c the list is (0,a), (a,b), (b,c), (c,0), where
                // zero stands for no span.
                ArrayList barray_bemsupport = new ArrayList();

                for(int i = -1; i < cnt; i++) {
                    bs_t = new BemSupport();
                    bs_t.SpanIDL = i == -1 ? 0 : theConBem.BeamSpanIDs[i];
                    bs_t.SpanIDR = i + 1 == cnt ? 0 : theConBem.BeamSpanIDs[i + 1];

                    barray_bemsupport.Add(bs_t);
                }



                BemSecRebarRec br_l = null;
                BemSecRebarRec br_r = null;

                // End supports are skipped by the zero check. Inner supports are skipped unless
                // both spans pass CanThrough and both already have stored rebar.
                for(int i = 0; i < barray_bemsupport.Count; i++) {
                    bs_t = (BemSupport)barray_bemsupport[i];
                    if(bs_t.SpanIDL == 0 || bs_t.SpanIDR == 0) continue;
                    if(!bs_t.CanThrough()) continue;
                    if(!DBManager.Instance.ExistBeamRebar(bs_t.SpanIDL) || !DBManager.Instance.ExistBeamRebar(bs_t.SpanIDR)) continue;

                    // repre_br is reused as the output variable: first it holds the left span's
                    // record, whose right-end section is taken, then the right span's record,
                    // whose left-end section is taken.
                    DBManager.Instance.GetBeamRebar(bs_t.SpanIDL, ref repre_br);
                    // An exact type comparison, so only records whose runtime type is
                    // BemSecRebarRec itself take part.
                    if(repre_br.SecBar_Right.GetType() != typeof(BemSecRebarRec)) continue;
                    br_l = (BemSecRebarRec)repre_br.SecBar_Right;

                    DBManager.Instance.GetBeamRebar(bs_t.SpanIDR, ref repre_br);
                    // Right span's left-end section; each continue leaves the joint unchanged.
                    if(repre_br.SecBar_Left.GetType() != typeof(BemSecRebarRec)) continue;
                    br_r = (BemSecRebarRec)repre_br.SecBar_Left;

                    // Count of first-layer middle top bars on each side of the joint, or 0 when
                    // that side has no layers.
                    int Num_l = 0;
                    if(br_l.MiddleBar_Top.Count > 0) {
                        Num_l = br_l.MiddleBar_Top[0].Num;
                    }
                    int Num_r = 0;
                    if(br_r.MiddleBar_Top.Count > 0) {
                        Num_r = br_r.MiddleBar_Top[0].Num;
                    }

                    // With through-bar method 3, a parity mismatch is resolved on the right span's
                    // side. For 3 middle bars on the left and 2 on the right, the right span's
                    // left-end count becomes 3.
                    if(ParaManager.Instance.BeamCode.RebarThroughMethod == 3) {
                        if(Num_l % 2 != Num_r % 2) br_r.MiddleBar_Top[0].Num++;
                    }
                }

            }
            catch(Exception ex) {
                // Any exception in the span or joint loops is shown with the continuous beam ID,
                // and the method then goes on to return true.
                MessageBoxEx.Show(string.Format("selecting continues beam {0} rebar error, please check :", conbemID) +
                    System.Environment.NewLine + ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Same transaction pattern as DesignConBeam: every continuous beam is processed, and a
        /// single false rolls back all side-bar changes.
        /// </summary>
        public bool DesignConBeam_SideBar() {
            DBManager.Instance.BeginTransaction(string.Format("Auto-Arrange SideBar"));
            bool bSucceed = true;

            int spos;
            int conbemID = 0;
            ConBem bemset = null;
            spos = DBManager.Instance.GetConBemStartPosition();
            while(spos > 0) {
                DBManager.Instance.GetConBemNextData(ref spos, ref conbemID, ref bemset);
                bSucceed &= DesignConBeam_SideBar(conbemID);
            }
            if(!bSucceed) {
                DBManager.Instance.RollbackTransaction();
            } else {
                DBManager.Instance.CommitTransaction();
            }
            return bSucceed;
        }
        /// <summary>
        /// Recomputes side bars for spans that already have stored rebar, skipping steel and
        /// composite materials and every shape except "SB". Unlike DesignConBeam(int), it shows no
        /// prompt; existing records are updated and written back.
        /// </summary>
        private bool DesignConBeam_SideBar(int conbemID) {

            if(!DBManager.Instance.ExistConBem(conbemID)) {
                return false;
            }

            try {
                int beamspanID;

                ConBem theConBem = null;
                BemSpan theBemSpan = null;
                BarSection bs = null;
                BeamRebar repre_br = null;

                DBManager.Instance.GetConBem(conbemID, ref theConBem);

                Material mat = null;

                int cnt = theConBem.BeamSpanIDs.Count;
                for(int i = 0; i < cnt; i++) {
                    beamspanID = theConBem.BeamSpanIDs[i];
                    // Spans without stored rebar are skipped, because side bars are added to
                    // existing records.
                    if(DBManager.Instance.ExistBemSpan(beamspanID) == false || DBManager.Instance.ExistBeamRebar(beamspanID) == false) continue;

                    DBManager.Instance.GetBemSpan(beamspanID, ref theBemSpan);
                    DBManager.Instance.GetBarSection(theBemSpan.SecID, ref bs);
                    DBManager.Instance.GetMaterial(theBemSpan.MatID, ref mat);

                    if(mat.Type.Equals("S") || mat.Type.Equals("SRC")) continue;

                    repre_br = null;
                    switch(bs.Shape) {
                        case "SB":
                            repre_br = this.DesignBeamSpan_Rectangle_SideBar(beamspanID);
                            break;
                        case "SR":
                            break;
                        default:
                            break;
                    }
                    // The updated record is stored again through AddBeamRebar.
                    if(repre_br != null) {
                        DBManager.Instance.AddBeamRebar(beamspanID, repre_br);
                    }
                }
            }
            catch(Exception ex) {
                MessageBoxEx.Show(string.Format("selecting continues beam {0} rebar error, please check :", conbemID) +
                    System.Environment.NewLine + ex.ToString());
            }
            return true;
        }
        #endregion
        #region ==== Add Rebar To Beam  ====
        /// <summary>
        /// Builds a complete BeamRebar for one rectangular span from its stored required areas. It
        /// returns null when the span, required areas, floor diameter entry or a bar name is
        /// absent, or when an exception occurs. Sections are designed in the order left, right,
        /// center. Any existing rebar of the span is only read, to seed stirrup legs and spacing
        /// and the side-bar grade; the result is a new object.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle(int iSpanID) {
            if(!DBManager.Instance.ExistBemSpan(iSpanID)) { return null; }

            try {
                BeamCode theCode = ParaManager.Instance.BeamCode;

                BemSpan theBemSpan = null;
                BarSection bs = null;
                BeamAs ba = null;
                BeamRebar repre_br = null;
                Material mat = null;
                DBManager.Instance.GetBemSpan(iSpanID, ref theBemSpan);
                DBManager.Instance.GetMaterial(theBemSpan.MatID, ref mat);

                // The floor number keys the per-floor diameter tables read below.
                int iFloor = Const.GetFloorFromUniqueID(iSpanID);
                DBManager.Instance.GetBarSection(theBemSpan.SecID, ref bs);
                // Without stored required areas (BeamAs) the span is not designed.
                if(DBManager.Instance.GetBeamAs(iSpanID, ref ba) == false) { return null; }
                // Without stored rebar an empty BeamRebar stands in, so the section lookups in
                // DesignStirrup and the left-end lookup below yield null and their defaults apply.
                if(DBManager.Instance.GetBeamRebar(iSpanID, ref repre_br) == false) {
                    repre_br = new BeamRebar();
                }

                // Left-end section of the existing rebar; CalcSideBar keeps its side-bar grade for
                // all three new sections.
                BemSecRebarRec br_l = repre_br.SecBar_Left as BemSecRebarRec;

                // Strengths come from the center section's grades and are used for all three
                // sections, while each section records its own grade from tempBar.
                string MAINBARGRADE = ba.SecAs_Center.MainBarGrade;
                string STIRRPUPBARGRADE = ba.SecAs_Center.StirrupGrade;
                _fy = ParaManager.Instance.GetRebarFy(MAINBARGRADE);
                _fc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);
                _fy_stirrup = ParaManager.Instance.GetRebarFy(STIRRPUPBARGRADE);

                // The largest width and height of the section are used, so the design treats the
                // section as a full rectangle with those dimensions.
                double dBeamWidth = bs.GetMaxWidth();
                double dBeamHeight = bs.GetMaxHeight();

                double dEffectiveSectionArea = 0;
                double dEffectiveHeight = 0;
                double dEffectiveHeight_H = 0;

                string MAINBARDIA_CORNER_LAY1 = string.Empty;
                string MAINBARDIA_MIDDLE_LAY1 = string.Empty;
                string MAINBARDIA_LAYREST = string.Empty;
                string SIDEBARDIA = string.Empty;

                // Despite the TOP and BOT prefixes, these hold the area of one first-layer corner
                // bar and one first-layer middle bar, and both faces use them. dMainTensAs_LayRest
                // is the area of one bar in the later layers.
                double TOP_ONEMAINBARAS_LAY1 = 0;
                double BOT_ONEMAINBARAS_LAY1 = 0;
                double dMainTensAs_LayRest = 0;

                int MAINBAR_CORNER_DIA_LAY1 = 0, MAINBAR_DIA_LAYREST = 0, SIDEBAR_DIA = 0;

                // Each per-floor table entry lists four bar names in order: first-layer corner,
                // first-layer middle, later layers, and side bar. The side-bar name is also used
                // as the stirrup diameter below.
                if(EntityKindFinder.IsBeam(theBemSpan.Kind)) {
                    if(!theCode.BemDiameters_Auto.Contains(iFloor)) { return null; }
                    MAINBARDIA_CORNER_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][0]);
                    MAINBARDIA_MIDDLE_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][1]);
                    MAINBARDIA_LAYREST = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][2]);
                    SIDEBARDIA = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][3]);
                } else if(EntityKindFinder.IsGirder(theBemSpan.Kind)) {
                    if(!theCode.GirderDiameters_Auto.Contains(iFloor)) { return null; }
                    MAINBARDIA_CORNER_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][0]);
                    MAINBARDIA_MIDDLE_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][1]);
                    MAINBARDIA_LAYREST = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][2]);
                    SIDEBARDIA = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][3]);
                } else {
                    // Kinds other than beam and girder are reported and the span is skipped with
                    // null.
                    MessageBoxEx.Show(string.Format("selecting column {0} rebar... unknown member's kind. please check!", iSpanID));
                    return null;
                }

                // Every chosen name must exist in the rebar catalogue; an absent one ends the span
                // with null before any layout is attempted.
                if(!ParaManager.Instance.Rebars.Contains(MAINBARDIA_CORNER_LAY1)) { return null; }
                TOP_ONEMAINBARAS_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_CORNER_LAY1].As;
                MAINBAR_CORNER_DIA_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_CORNER_LAY1].Dia;
                if(!ParaManager.Instance.Rebars.Contains(MAINBARDIA_MIDDLE_LAY1)) { return null; }
                BOT_ONEMAINBARAS_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_MIDDLE_LAY1].As;
                if(!ParaManager.Instance.Rebars.Contains(MAINBARDIA_LAYREST)) { return null; }
                dMainTensAs_LayRest = ParaManager.Instance.Rebars[MAINBARDIA_LAYREST].As;
                MAINBAR_DIA_LAYREST = ParaManager.Instance.Rebars[MAINBARDIA_LAYREST].Dia;
                if(!ParaManager.Instance.Rebars.Contains(SIDEBARDIA)) { return null; }
                SIDEBAR_DIA = ParaManager.Instance.Rebars[SIDEBARDIA].Dia;

                int nCover_Inner = theCode.Cover_Inner;
                int nCover_Outer = theCode.Cover_Outer;
                // Maximum bars per layer across the width: MAXBARNUM_TOP for the first-layer
                // corner diameter and MAXBARNUM_BOT for the later-layer diameter. Both faces use
                // them as first-layer and later-layer limits, not as top and bottom limits.
                int MAXBARNUM_TOP = RebarCode_In.INST.MainRebarMaxNum_Beam(MAINBAR_CORNER_DIA_LAY1, SIDEBAR_DIA, dBeamWidth, nCover_Inner, nCover_Outer);
                int MAXBARNUM_BOT = RebarCode_In.INST.MainRebarMaxNum_Beam(MAINBAR_DIA_LAYREST, SIDEBAR_DIA, dBeamWidth, nCover_Inner, nCover_Outer);

                // Fresh result object; each section is attached only if both its top and bottom
                // layouts succeed.
                BeamRebar _br = new BeamRebar();
                double dTensAsSupport = 0;//받침대에서 인근(가장 큰)양단 인장 철근량

                string StrArrangeRebarInfomation = string.Empty;

                // iSectionPos 1 is the left end, 2 the right end and 3 the center. The center must come
                // last, because its minimum-steel check uses dTensAsSupport gathered at both ends.
                for(int iSectionPos = 1; iSectionPos <= 3; iSectionPos++) {
                    double topTotalArea = 0;
                    double botTotalArea = 0;

                    int TOP_CORNERBAR_SUM_LAY1 = 0;
                    int TOP_MIDDLEBAR_SUM_LAY1 = 0;
                    int BOT_CORNERBAR_SUM_LAY1 = 0;
                    int BOT_MIDDLEBAR_SUM_LAY1 = 0;
                    int TOP_NUM_LAYREST = 0;
                    int BOT_NUM_LAYREST = 0;

                    string TOP_MAINBARGRADE_LAY1 = string.Empty;
                    string BOT_MAINBARGRADE_LAY1 = string.Empty;

                    // Picks the required-area record of the section being designed.
                    BemSecAsRec tempBar = null;
                    switch(iSectionPos) {
                        case 1:
                            tempBar = ba.SecAs_Left as BemSecAsRec;
                            break;
                        case 2:
                            tempBar = ba.SecAs_Right as BemSecAsRec;
                            break;
                        case 3:
                            tempBar = ba.SecAs_Center as BemSecAsRec;
                            break;
                    }

                    // Both faces and the stirrup take this section's own grades, which are
                    // recorded in the layers built below.
                    TOP_MAINBARGRADE_LAY1 = tempBar.MainBarGrade;
                    BOT_MAINBARGRADE_LAY1 = tempBar.MainBarGrade;
                    STIRRPUPBARGRADE = tempBar.StirrupGrade;

                    topTotalArea = tempBar.As_Top;
                    botTotalArea = tempBar.As_Bot;

                    // The cover to the stirrup is the larger of the outer cover and the code
                    // minimum for the corner and side-bar diameters.
                    double nCover_InBeam = ((theCode.Cover_Outer > RebarCode_In.INST.MainRebarMinCover_Beam(MAINBAR_CORNER_DIA_LAY1, SIDEBAR_DIA)) ? (theCode.Cover_Outer) : (RebarCode_In.INST.MainRebarMinCover_Beam(MAINBAR_CORNER_DIA_LAY1, SIDEBAR_DIA)));
                    // Distance from the face to the centre of the first layer: cover plus stirrup
                    // diameter plus half the corner bar. With a cover of 40, a stirrup diameter of
                    // 10 and a corner diameter of 22 it is 40 + 10 + 11 = 61.
                    double dBeamBoundary = nCover_InBeam + RebarCode_In.INST.GetBarDia(SIDEBAR_DIA) + RebarCode_In.INST.GetBarDia(MAINBAR_CORNER_DIA_LAY1) / 2.0;

                    // Clear vertical spacing between layers, for the first-layer corner diameter
                    // and for the later-layer diameter. GetEffectiveHeight uses them to step from
                    // one layer to the next.
                    double dMinVertSpace_Corner = RebarCode_In.INST.MainRebarMinVertSpace_Beam(MAINBAR_CORNER_DIA_LAY1, theCode.Cover_Inner);
                    double dMinVertSpace_Middle = RebarCode_In.INST.MainRebarMinVertSpace_Beam(MAINBAR_DIA_LAYREST, theCode.Cover_Inner);

                    #region 단면적 계산
                    // The larger of top and bottom is treated as the tension face. On a tie, the
                    // ends (iSectionPos 1 and 2) take the top face and the center takes the bottom. The
                    // ref arguments to CheckBeamRebarArrangementRule are swapped to match, so any
                    // clamping is written back into the right total.
                    if(topTotalArea > botTotalArea || (MathLib.Constants.Equals(topTotalArea, botTotalArea) == true && iSectionPos != 3)) {
                        // The effective section area comes from the tension face's area.
                        // GetEffectiveHeight on the other face's area gives the depth of that
                        // face's steel centroid measured from the tension side, so H minus it is
                        // the compression steel's distance from the compression face.
                        dEffectiveSectionArea = GetEffectiveSectionArea(dBeamWidth, dBeamHeight, topTotalArea, TOP_ONEMAINBARAS_LAY1, dMainTensAs_LayRest,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dEffectiveHeight = GetEffectiveHeight(dBeamHeight, botTotalArea, TOP_ONEMAINBARAS_LAY1, dMainTensAs_LayRest,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        // dEffectiveHeight_H reaches CheckBeamRebarArrangementRule as
                        // dCompRebarCentDist.
                        dEffectiveHeight_H = dBeamHeight - dEffectiveHeight;

                        // Both totals may be raised or lowered to the code limits here, and the
                        // bar counts below use the clamped values.
                        this.CheckBeamRebarArrangementRule(ref topTotalArea, ref botTotalArea, dTensAsSupport, ref StrArrangeRebarInfomation, dBeamHeight, dBeamWidth, dEffectiveHeight, dEffectiveHeight_H, iSpanID, iSectionPos);
                        // Keeps the largest top tension area found so far, and only updates it in
                        // this branch. The center (iSectionPos 3) runs last, so it sees the end values.
                        dTensAsSupport = topTotalArea > dTensAsSupport ? topTotalArea : dTensAsSupport;
                    } else {
                        dEffectiveSectionArea = GetEffectiveSectionArea(dBeamWidth, dBeamHeight, botTotalArea, TOP_ONEMAINBARAS_LAY1, dMainTensAs_LayRest,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dEffectiveHeight = GetEffectiveHeight(dBeamHeight, topTotalArea, TOP_ONEMAINBARAS_LAY1, dMainTensAs_LayRest,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dEffectiveHeight_H = dBeamHeight - dEffectiveHeight;

                        this.CheckBeamRebarArrangementRule(ref botTotalArea, ref topTotalArea, dTensAsSupport, ref StrArrangeRebarInfomation, dBeamHeight, dBeamWidth, dEffectiveHeight, dEffectiveHeight_H, iSpanID, iSectionPos);
                    }
                    #endregion

                    #region 하부 배근 계산
                    // Bottom first layer: a width that fits only one bar, or a requirement smaller
                    // than one middle bar, gets a single middle bar. Otherwise two corner bars
                    // take the corners and the rest become middle bars, capped so that the layer
                    // holds at most MAXBARNUM_TOP bars.
                    if(MAXBARNUM_TOP == 1) {
                        BOT_CORNERBAR_SUM_LAY1 = 0;
                        BOT_MIDDLEBAR_SUM_LAY1 = 1;
                    } else if(BOT_ONEMAINBARAS_LAY1 > botTotalArea) {
                        BOT_CORNERBAR_SUM_LAY1 = 0;
                        BOT_MIDDLEBAR_SUM_LAY1 = 1;
                    } else {
                        double dMainTensBarNum_Lay2 = 0;
                        // Worked case: a requirement of 1500 with corner and middle bars of 387
                        // gives (1500 - 774) / 387 = 1.876, so 2 middle bars and 4 bars in the
                        // layer. Rounding to three decimals first keeps a value such as 2.0000001
                        // from becoming 3.
                        dMainTensBarNum_Lay2 = (botTotalArea - TOP_ONEMAINBARAS_LAY1 * 2) / BOT_ONEMAINBARAS_LAY1;
                        if(dMainTensBarNum_Lay2 < 0) dMainTensBarNum_Lay2 = 0;
                        BOT_CORNERBAR_SUM_LAY1 = 2;
                        BOT_MIDDLEBAR_SUM_LAY1 = (int)Math.Ceiling(Math.Round(dMainTensBarNum_Lay2, 3));
                        BOT_MIDDLEBAR_SUM_LAY1 = (BOT_MIDDLEBAR_SUM_LAY1 + 2 > MAXBARNUM_TOP) ? MAXBARNUM_TOP - 2 : BOT_MIDDLEBAR_SUM_LAY1;
                    }
                    // Area not covered by the first layer is carried into later layers using the
                    // later-layer bar; a negative remainder means the first layer already
                    // suffices.
                    double dMainTensBarNumRemain = botTotalArea - BOT_MIDDLEBAR_SUM_LAY1 * BOT_ONEMAINBARAS_LAY1 - BOT_CORNERBAR_SUM_LAY1 * TOP_ONEMAINBARAS_LAY1;
                    dMainTensBarNumRemain = dMainTensBarNumRemain < 0 ? 0 : dMainTensBarNumRemain;

                    // Ceiling after the same three-decimal rounding; a zero remainder gives no
                    // later-layer bars.
                    double dMainTensBarNum_LayRest = dMainTensBarNumRemain / dMainTensAs_LayRest;
                    BOT_NUM_LAYREST = (int)Math.Ceiling(Math.Round(dMainTensBarNum_LayRest, 3));
                    // Seismic girders never keep a first layer without corner bars: a single
                    // middle bar becomes two corner bars.
                    if(BOT_CORNERBAR_SUM_LAY1 <= 0 && _bSeismic) {
                        BOT_CORNERBAR_SUM_LAY1 = 2;
                        BOT_MIDDLEBAR_SUM_LAY1 = 0;
                    } else if(BOT_CORNERBAR_SUM_LAY1 + BOT_MIDDLEBAR_SUM_LAY1 == 0) {
                        BOT_MIDDLEBAR_SUM_LAY1 = 1;
                    }
                    #endregion
                    #region 상부 배근 계산
                    // The top first layer uses the same rule as the bottom, comparing the top
                    // requirement with the area of one middle bar.
                    if(MAXBARNUM_TOP == 1) {
                        TOP_CORNERBAR_SUM_LAY1 = 0;
                        TOP_MIDDLEBAR_SUM_LAY1 = 1;
                    } else if(BOT_ONEMAINBARAS_LAY1 > topTotalArea) {
                        TOP_CORNERBAR_SUM_LAY1 = 0;
                        TOP_MIDDLEBAR_SUM_LAY1 = 1;
                    } else {
                        double dMainTensBarNum_Lay2 = 0;
                        dMainTensBarNum_Lay2 = (topTotalArea - TOP_ONEMAINBARAS_LAY1 * 2) / BOT_ONEMAINBARAS_LAY1;
                        if(dMainTensBarNum_Lay2 < 0) dMainTensBarNum_Lay2 = 0;
                        TOP_CORNERBAR_SUM_LAY1 = 2;
                        TOP_MIDDLEBAR_SUM_LAY1 = (int)Math.Ceiling(Math.Round(dMainTensBarNum_Lay2, 3));
                        TOP_MIDDLEBAR_SUM_LAY1 = (TOP_MIDDLEBAR_SUM_LAY1 + 2 > MAXBARNUM_TOP) ? MAXBARNUM_TOP - 2 : TOP_MIDDLEBAR_SUM_LAY1;
                    }
                    dMainTensBarNumRemain = topTotalArea - TOP_MIDDLEBAR_SUM_LAY1 * BOT_ONEMAINBARAS_LAY1 - TOP_CORNERBAR_SUM_LAY1 * TOP_ONEMAINBARAS_LAY1;
                    dMainTensBarNumRemain = dMainTensBarNumRemain < 0 ? 0 : dMainTensBarNumRemain;

                    dMainTensBarNum_LayRest = dMainTensBarNumRemain / dMainTensAs_LayRest;
                    TOP_NUM_LAYREST = (int)Math.Ceiling(Math.Round(dMainTensBarNum_LayRest, 3));
                    if(TOP_CORNERBAR_SUM_LAY1 <= 0 && _bSeismic) {
                        TOP_CORNERBAR_SUM_LAY1 = 2;
                        TOP_MIDDLEBAR_SUM_LAY1 = 0;
                    } else if(TOP_CORNERBAR_SUM_LAY1 + TOP_MIDDLEBAR_SUM_LAY1 == 0) {
                        TOP_MIDDLEBAR_SUM_LAY1 = 1;
                    }
                    #endregion




                    #region BemRebarRecord 데이터 작성
                    // A new record per section; the layout helpers append one layer entry at a
                    // time to its top and bottom lists.
                    BemSecRebarRec bemRebar = new BemSecRebarRec();

                    // The tenth argument, Cover_Inner, fills the parameter named
                    // iMaxAggregateSize. If either face fails validation, the section is left
                    // unassigned and DesignConBeam(int) does not store the span.
                    if(DesignMainTopBarByNum_Rectangle(TOP_CORNERBAR_SUM_LAY1, TOP_MIDDLEBAR_SUM_LAY1, MAXBARNUM_TOP, TOP_NUM_LAYREST, MAXBARNUM_BOT, TOP_MAINBARGRADE_LAY1, MAINBARDIA_CORNER_LAY1, MAINBARDIA_MIDDLE_LAY1, MAINBARDIA_LAYREST,
                            theCode.Cover_Inner, ref bemRebar)
                        && DesignMainBotBarByNum_Rectangle(BOT_CORNERBAR_SUM_LAY1, BOT_MIDDLEBAR_SUM_LAY1, MAXBARNUM_TOP, BOT_NUM_LAYREST, MAXBARNUM_BOT, BOT_MAINBARGRADE_LAY1, MAINBARDIA_CORNER_LAY1, MAINBARDIA_MIDDLE_LAY1, MAINBARDIA_LAYREST,
                            theCode.Cover_Inner, ref bemRebar)) {

                        // Stirrup legs may not exceed the smallest of the top bar total, the
                        // bottom bar total and the larger per-layer maximum. For totals 5 and 3
                        // with maxima 6 and 5, the limit is 3.
                        int[] nBarNums = new int[3];
                        nBarNums[0] = TOP_CORNERBAR_SUM_LAY1 + TOP_MIDDLEBAR_SUM_LAY1 + TOP_NUM_LAYREST;
                        nBarNums[1] = BOT_CORNERBAR_SUM_LAY1 + BOT_MIDDLEBAR_SUM_LAY1 + BOT_NUM_LAYREST;
                        nBarNums[2] = MathTool.Max(new int[] { MAXBARNUM_TOP, MAXBARNUM_BOT });
                        int STIRRUPMAXLEGS = MathTool.Min(nBarNums);

                        // Placeholders only: DesignStirrup overwrites both at its start, from the
                        // existing section record or from its defaults.
                        int STIRRUPLEGS = 2;
                        double STIRRUPSPACE = 50;
                        // GetEffectiveSectionArea is width times effective height, so dividing by
                        // the width recovers the effective depth of the tension steel.
                        double dEffectiveDepth = dEffectiveSectionArea / dBeamWidth;

                        // The Boolean result is not read; whatever legs and spacing DesignStirrup
                        // leaves in the refs are stored either way.
                        DesignStirrup(repre_br, dBeamWidth, dEffectiveDepth, MAINBARDIA_CORNER_LAY1, MAINBARDIA_LAYREST, SIDEBARDIA, STIRRUPMAXLEGS,
                            _bSeismic, iSectionPos, ref STIRRUPLEGS, ref STIRRUPSPACE, ref StrArrangeRebarInfomation);

                        // The stirrup takes the side-bar name from the floor table and this
                        // section's own stirrup grade, and its spacing is truncated to a whole
                        // number.
                        bemRebar.StirrupBar.Dia = SIDEBARDIA;
                        bemRebar.StirrupBar.Grade = STIRRPUPBARGRADE;
                        bemRebar.StirrupBar.Legs = STIRRUPLEGS;
                        bemRebar.StirrupBar.Space = (int)STIRRUPSPACE;

                        // Side bars are added after the main bars and stirrups because CalcSideBar
                        // reads the finished top and bottom layers of bemRebar.
                        CalcSideBar(ref bemRebar, theCode, br_l, dBeamHeight, dBeamWidth, tempBar, dEffectiveDepth, _bSeismic);

                        if(iSectionPos == 1) {
                            _br.SecBar_Left = bemRebar;
                        } else if(iSectionPos == 3) {
                            _br.SecBar_Center = bemRebar;
                        } else if(iSectionPos == 2) {
                            _br.SecBar_Right = bemRebar;
                        }
                    }
                    #endregion
                }

                // AdjustSideBar runs only when all three sections were laid out; a partial result
                // keeps each section's own side bars.
                if(_br.SecBar_Left != null && _br.SecBar_Center != null && _br.SecBar_Right != null) {
                    _br.AdjustSideBar();
                }

                // Warnings collected by the area clamps for all three sections are kept with the
                // result.
                _br.ArrangeInfo = StrArrangeRebarInfomation;

                return _br;
            }
            catch(Exception ex) {
                // On an exception the message names the span and null is returned, so the caller
                // stores nothing for it.
                MessageBoxEx.Show(string.Format("selecting beam {0} rebar error, please check :", iSpanID) +
                    System.Environment.NewLine + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Recomputes only the side bars of an existing BeamRebar, in place. Main bars and stirrups
        /// of the stored sections are untouched, and no area clamping is applied. It returns null
        /// when the span has no stored rebar or required areas, a table entry or bar is absent, or
        /// an exception occurs.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle_SideBar(int iSpanID) {

            if(!DBManager.Instance.ExistBemSpan(iSpanID)) { return null; }



            try {
                BeamRebar _br = null;
                if(DBManager.Instance.GetBeamRebar(iSpanID, ref _br) == false) { return null; }

                BeamCode theCode = ParaManager.Instance.BeamCode;

                BemSpan theBemSpan = null;
                BarSection bs = null;
                BeamAs ba = null;
                Material mat = null;
                DBManager.Instance.GetBemSpan(iSpanID, ref theBemSpan);
                DBManager.Instance.GetMaterial(theBemSpan.MatID, ref mat);

                // Set here as well, because DesignConBeam_SideBar reaches this method without
                // passing through DesignConBeam(int).
                _bSeismic = ParaManager.Instance.DuctileDetailing && EntityKindFinder.IsGirder(theBemSpan.Kind);
                _bCanOverrideCodeLimits = !ParaManager.Instance.LimitRebarPercentage;

                int iFloor = Const.GetFloorFromUniqueID(iSpanID);
                DBManager.Instance.GetBarSection(theBemSpan.SecID, ref bs);
                if(DBManager.Instance.GetBeamAs(iSpanID, ref ba) == false) { return null; }

                // Left-end section of the stored rebar, whose side-bar grade CalcSideBar keeps.
                BemSecRebarRec br_l = _br.SecBar_Left as BemSecRebarRec;

                string MAINBARGRADE = ba.SecAs_Center.MainBarGrade;
                string STIRRPUPBARGRADE = ba.SecAs_Center.StirrupGrade;
                _fy = ParaManager.Instance.GetRebarFy(MAINBARGRADE);
                _fc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);
                _fy_stirrup = ParaManager.Instance.GetRebarFy(STIRRPUPBARGRADE);

                double dBeamWidth = bs.GetMaxWidth();
                double dBeamHeight = bs.GetMaxHeight();

                double dEffectiveSectionArea = 0;
                double dEffectiveHeight = 0;

                string MAINBARDIA_CORNER_LAY1 = string.Empty;
                string MAINBARDIA_MIDDLE_LAY1 = string.Empty;
                string SIDEBARDIA = string.Empty;

                double TOP_ONEMAINBARAS_LAY1 = 0;
                double BOT_ONEMAINBARAS_LAY1 = 0;

                int MAINBAR_CORNER_DIA_LAY1 = 0, MAINBAR_MIDDLE_DIA_LAY1 = 0, MAINBAR_DIA_LAYREST = 0, SIDEBAR_DIA = 0;

                if(EntityKindFinder.IsBeam(theBemSpan.Kind)) {
                    if(!theCode.BemDiameters_Auto.Contains(iFloor)) { return null; }
                    // Here the middle diameter comes from the later-layer entry (index 2) rather
                    // than index 1, and the later-layer diameter is set equal to the corner
                    // diameter further down.
                    MAINBARDIA_CORNER_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][0]);
                    MAINBARDIA_MIDDLE_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][2]);
                    SIDEBARDIA = ParaManager.Instance.GetNeutralRebar(theCode.BemDiameters_Auto[iFloor][3]);
                } else if(EntityKindFinder.IsGirder(theBemSpan.Kind)) {
                    if(!theCode.GirderDiameters_Auto.Contains(iFloor)) { return null; }
                    MAINBARDIA_CORNER_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][0]);
                    MAINBARDIA_MIDDLE_LAY1 = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][2]);
                    SIDEBARDIA = ParaManager.Instance.GetNeutralRebar(theCode.GirderDiameters_Auto[iFloor][3]);
                } else {
                    MessageBoxEx.Show(string.Format("selecting column {0} rebar... unknown member's kind. please check!", iSpanID));
                    return null;
                }

                if(!ParaManager.Instance.Rebars.Contains(MAINBARDIA_CORNER_LAY1)) { return null; }
                TOP_ONEMAINBARAS_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_CORNER_LAY1].As;
                MAINBAR_CORNER_DIA_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_CORNER_LAY1].Dia;
                if(!ParaManager.Instance.Rebars.Contains(MAINBARDIA_MIDDLE_LAY1)) { return null; }
                BOT_ONEMAINBARAS_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_MIDDLE_LAY1].As;
                MAINBAR_MIDDLE_DIA_LAY1 = ParaManager.Instance.Rebars[MAINBARDIA_MIDDLE_LAY1].Dia;
                MAINBAR_DIA_LAYREST = MAINBAR_CORNER_DIA_LAY1;
                if(!ParaManager.Instance.Rebars.Contains(SIDEBARDIA)) { return null; }
                SIDEBAR_DIA = ParaManager.Instance.Rebars[SIDEBARDIA].Dia;

                int nCover_Inner = theCode.Cover_Inner;
                int nCover_Outer = theCode.Cover_Outer;
                int MAXBARNUM_TOP = RebarCode_In.INST.MainRebarMaxNum_Beam(MAINBAR_CORNER_DIA_LAY1, SIDEBAR_DIA, dBeamWidth, nCover_Inner, nCover_Outer);
                // These limits only feed the effective-depth estimate handed to CalcSideBar.
                int MAXBARNUM_BOT = RebarCode_In.INST.MainRebarMaxNum_Beam(MAINBAR_MIDDLE_DIA_LAY1, SIDEBAR_DIA, dBeamWidth, nCover_Inner, nCover_Outer);

                double dTensAsSupport = 0;//받침대에서 인근(가장 큰)양단 인장 철근량

                for(int iSectionPos = 1; iSectionPos <= 3; iSectionPos++) {//1->left, 2->right, 3-> center
                    double topTotalArea = 0;
                    double botTotalArea = 0;

                    BemSecAsRec tempBar = null;
                    switch(iSectionPos) {
                        case 1:
                            tempBar = ba.SecAs_Left as BemSecAsRec;
                            break;
                        case 2:
                            tempBar = ba.SecAs_Right as BemSecAsRec;
                            break;
                        case 3:
                            tempBar = ba.SecAs_Center as BemSecAsRec;
                            break;
                    }

                    topTotalArea = tempBar.As_Top;
                    botTotalArea = tempBar.As_Bot;

                    double nCover_InBeam = ((theCode.Cover_Outer > RebarCode_In.INST.MainRebarMinCover_Beam(MAINBAR_DIA_LAYREST, SIDEBAR_DIA)) ? (theCode.Cover_Outer) : (RebarCode_In.INST.MainRebarMinCover_Beam(MAINBAR_DIA_LAYREST, SIDEBAR_DIA)));
                    double dBeamBoundary = nCover_InBeam + RebarCode_In.INST.GetBarDia(SIDEBAR_DIA) + RebarCode_In.INST.GetBarDia(MAINBAR_CORNER_DIA_LAY1) / 2.0;

                    double dMinVertSpace_Corner = RebarCode_In.INST.MainRebarMinVertSpace_Beam(MAINBAR_DIA_LAYREST, theCode.Cover_Inner);
                    double dMinVertSpace_Middle = RebarCode_In.INST.MainRebarMinVertSpace_Beam(MAINBAR_MIDDLE_DIA_LAY1, theCode.Cover_Inner);

                    #region 단면적 계산
                    // Same tension-face choice as in DesignBeamSpan_Rectangle, but without
                    // CheckBeamRebarArrangementRule, so the stored required areas are used as they
                    // are.
                    if(topTotalArea > botTotalArea || (MathLib.Constants.Equals(topTotalArea, botTotalArea) && iSectionPos != 3)) {
                        dEffectiveSectionArea = GetEffectiveSectionArea(dBeamWidth, dBeamHeight, topTotalArea, TOP_ONEMAINBARAS_LAY1, BOT_ONEMAINBARAS_LAY1,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dEffectiveHeight = GetEffectiveHeight(dBeamHeight, botTotalArea, TOP_ONEMAINBARAS_LAY1, BOT_ONEMAINBARAS_LAY1,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dTensAsSupport = topTotalArea > dTensAsSupport ? topTotalArea : dTensAsSupport;
                    } else {
                        dEffectiveSectionArea = GetEffectiveSectionArea(dBeamWidth, dBeamHeight, botTotalArea, TOP_ONEMAINBARAS_LAY1, BOT_ONEMAINBARAS_LAY1,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);
                        dEffectiveHeight = GetEffectiveHeight(dBeamHeight, topTotalArea, TOP_ONEMAINBARAS_LAY1, BOT_ONEMAINBARAS_LAY1,
                                MAXBARNUM_TOP, MAXBARNUM_BOT, dBeamBoundary, dMinVertSpace_Corner, dMinVertSpace_Middle);

                    }
                    #endregion

                    // The fresh record is replaced by the stored section record, so CalcSideBar
                    // updates the object held by _br, which is returned and written back by the
                    // caller.
                    BemSecRebarRec bemRebar = new BemSecRebarRec();

                    if(iSectionPos == 1) {
                        bemRebar = _br.SecBar_Left as BemSecRebarRec;
                    } else if(iSectionPos == 3) {
                        bemRebar = _br.SecBar_Center as BemSecRebarRec;
                    } else if(iSectionPos == 2) {
                        bemRebar = _br.SecBar_Right as BemSecRebarRec;
                    }

                    // Same depth recovery as in the full design: area divided by width.
                    double dEffectiveDepth = dEffectiveSectionArea / dBeamWidth;
                    CalcSideBar(ref bemRebar, theCode, br_l, dBeamHeight, dBeamWidth, tempBar, dEffectiveDepth, _bSeismic);
                }

                // Unlike the full design, AdjustSideBar runs unconditionally here, since every
                // section of the stored record was just visited.
                _br.AdjustSideBar();

                return _br;
            }
            catch(Exception ex) {
                MessageBoxEx.Show(string.Format("selecting beam {0} rebar error, please check :", iSpanID) +
                    System.Environment.NewLine + ex.ToString());
            }

            return null;
        }
        /// <summary>
        /// Sets the side-bar grade, diameter and count, plus width support bars, on one section
        /// record. The diameter comes from the code-wide BeamSideBarDia, not the floor table. The
        /// count is the code minimum for that diameter, the section size, the effective depth and
        /// the arrangement range derived from the section height and its current layers.
        /// </summary>
        private void CalcSideBar(ref BemSecRebarRec bemSecRebarRec, BeamCode beamCode, BemSecRebarRec rebar,
            double H, double B, BemSecAsRec secAs, double dEffectiveHeight, bool bSeismic) {
            string SIDEBARDIA = beamCode.BeamSideBarDia;
            // The catalogue lookup throws when BeamSideBarDia is not a known name; the calling
            // design method catches the exception.
            int iSIDEBARDIA = ParaManager.Instance.Rebars[SIDEBARDIA].Dia;

            double dMidQuarSectioTensBarArea = GetTensMainRebarArea(bemSecRebarRec);
            // The arrangement range is measured against the current main-bar layers, so main bars
            // must be set before this call.
            double dSideBarArrangeRange = RebarCode_In.INST.SideBarArrangementRange_Beam(H, bemSecRebarRec);
            int nSideBarMinStairNo = RebarCode_In.INST.SideBarMinNum_Beam(iSIDEBARDIA, H, B, dEffectiveHeight, dSideBarArrangeRange);

            // The grade of the existing left-end side bar is kept when there is one; otherwise the
            // section's stirrup grade is used.
            bemSecRebarRec.SideBar.Grade = rebar != null && rebar.SideBar != null ?
                rebar.SideBar.Grade : secAs.StirrupGrade;
            bemSecRebarRec.SideBar.Dia = SIDEBARDIA;
            bemSecRebarRec.SideBar.Num = nSideBarMinStairNo;
            // Width support bar diameter and spacing come straight from the beam code, with the
            // spacing truncated to an integer.
            bemSecRebarRec.WidthSupportBarDia = beamCode.Dia_WidthSupportBarBeam;
            bemSecRebarRec.WidthSupportBarSpace = (int)beamCode.Space_WidthSupportBarBeam;
            if(bemSecRebarRec.SideBar.Num == 0) {
                bemSecRebarRec.SideBar.Dia = SIDEBARDIA;
            }
        }
        #endregion


        /// <summary>
        /// Finds stirrup legs and spacing for one section and returns false when neither a spacing
        /// nor a leg count meets the requirement. The starting legs and spacing come from the
        /// existing rebar's section, or 2 legs at 300 without one, and they set the target area per
        /// 1000 length. The code maximum spacing is reduced in steps of 25 and snapped to the
        /// spacing list until the target is met. Failing that, the spacing is fixed at the lower
        /// limit and legs are raised in pairs.
        /// </summary>
        public bool DesignStirrup(BeamRebar beamrebar, double b, double d, string strMainDia_Lay1, string strMainDia_LayRest,
            string strStirrupDia, int nMaxStirrupLegs, bool bSeismic, int iSectionPos,
            ref int nStirrupLegs, ref double dStirrupSpace, ref string strArrangeInformation) {
            bool bSucceed = false;

            BemSecRebarRec bemRebar = null;

            if(iSectionPos == 1) {
                bemRebar = beamrebar.SecBar_Left as BemSecRebarRec;
            } else if(iSectionPos == 3) {
                bemRebar = beamrebar.SecBar_Center as BemSecRebarRec;
            } else if(iSectionPos == 2) {
                bemRebar = beamrebar.SecBar_Right as BemSecRebarRec;
            }


            // All three names must be catalogue entries, or the indexer lookup fails inside the
            // caller's try block.
            int MAINBAR_DIA_LAY1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int MAINBAR_DIA_LAYREST = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            int STIRRUPBAR_DIA = ParaManager.Instance.Rebars[strStirrupDia].Dia;

            int nCover_Inner = ParaManager.Instance.BeamCode.Cover_Inner;


            // beamrebar is the span's existing stored rebar, not the record being built, so the
            // starting point reproduces the current stirrups.
            nStirrupLegs = bemRebar != null ? bemRebar.StirrupBar.Legs : 2;
            dStirrupSpace = bemRebar != null ? bemRebar.StirrupBar.Space : 300;

            double dOneStirrupBarAs = ParaManager.Instance.GetBarAs(STIRRUPBAR_DIA);
            // Target stirrup area per 1000 length from the starting layout: a bar area of 78.5
            // with 2 legs at 300 gives 1000 / 300 × 78.5 × 2 ≈ 523.3. Any spacing no larger than
            // the starting one meets it with the same legs.
            double Av_min = 1000 / dStirrupSpace * dOneStirrupBarAs * nStirrupLegs;
            double Av_Nom = dOneStirrupBarAs * nStirrupLegs;

            // True for the two end sections and false for the center; it is passed together with
            // the seismic flag to the code maximum spacing.
            bool bBreadthIsSupendedBar = iSectionPos != 3;
            // The smaller main-bar diameter goes to the maximum-spacing rule, while the larger one
            // sets the lower spacing limit just below.
            int dia_stirrup = (MAINBAR_DIA_LAY1 < MAINBAR_DIA_LAYREST) ? MAINBAR_DIA_LAY1 : MAINBAR_DIA_LAYREST;

            double stirrupMaxSpace = RebarCode_In.INST.StirrupMaxSpace_Beam(d, b, dia_stirrup,
                    STIRRUPBAR_DIA,
                    nStirrupLegs, Av_Nom, _fy_stirrup, bBreadthIsSupendedBar, bSeismic
                );
            int dia_stirrupLowerLimit = MAINBAR_DIA_LAY1 > MAINBAR_DIA_LAYREST ? MAINBAR_DIA_LAY1 : MAINBAR_DIA_LAYREST;
            // The search never goes below the code minimum net spacing for the larger main-bar
            // diameter; reaching it ends the loop.
            double space_stirrupLowerLimit = RebarCode_In.INST.MainRebarMinNetSpace_Beam(dia_stirrupLowerLimit, nCover_Inner);
            const double unitLength = 25.0;
            double space_stirrupMaxTemp = stirrupMaxSpace;

            // Example with spacing list 100, 150, 200, 250, 300 and a starting spacing of 300: a
            // code maximum of 260 snaps to 250, and 1000 / 250 × 78.5 × 2 = 628 meets 523.3, so
            // 250 is chosen.
            while(space_stirrupMaxTemp >= space_stirrupLowerLimit) {
                space_stirrupMaxTemp = GetListHoopSpace(space_stirrupMaxTemp);
                if(MathLib.Constants.EqualGreaterthan(1000 / space_stirrupMaxTemp * dOneStirrupBarAs * nStirrupLegs, Av_min)) {
                    dStirrupSpace = space_stirrupMaxTemp;
                    bSucceed = true;
                    break;
                }
                space_stirrupMaxTemp = space_stirrupMaxTemp - unitLength;
            }

            // Fallback: the spacing is fixed at the lower limit, and the legs are first rounded
            // down to an even number (3 becomes 2), then raised by two up to nMaxStirrupLegs until
            // the target is met. When no count fits, the spacing stays at the lower limit and the
            // legs keep the rounded value.
            if(!bSucceed) {
                double space_stirrupMax = space_stirrupLowerLimit;
                dStirrupSpace = space_stirrupMax;
                nStirrupLegs = nStirrupLegs - (nStirrupLegs % 2);
                for(int i = nStirrupLegs; i <= nMaxStirrupLegs; i += 2) {
                    if(MathLib.Constants.EqualGreaterthan(1000 / space_stirrupMax * dOneStirrupBarAs * i, Av_min)) {
                        nStirrupLegs = i;
                        bSucceed = true;
                        break;
                    }
                }
            }

            return bSucceed;
        }
        /// <summary>
        /// Snaps a spacing to the preference list, which must have at least one entry. Above the
        /// last entry, the value is floored to a multiple of 50 (430 gives 400). Otherwise it
        /// becomes the entry before the first larger one: with 100, 150, 200, 250, 300, the value
        /// 260 gives 250, and 80 stays 80 because no entry precedes 100. A value equal to the last
        /// entry finds no larger entry and is returned unchanged.
        /// </summary>
        private double GetListHoopSpace(double space) {
            double newSpace = space;
            int count = _spcingList.Count;
            double endOfSpace = _spcingList[count - 1];
            if(space > endOfSpace) {
                newSpace = Math.Floor(space / 50) * 50;
            } else {
                for(int i = 0; i < count; i++) {
                    if(newSpace < _spcingList[i]) {
                        newSpace = (i - 1 > -1) ? newSpace = _spcingList[i - 1] : newSpace;
                        break;
                    }
                }
            }
            return newSpace;
        }

        #region ====  배근수 설정 Method ====
        /// <summary>
        /// The public overloads forward with bAllowOneAt1stLayer false, so a lone first-layer bar
        /// becomes two corner bars whenever the layer fits more than one.
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_Lay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            return DesignMainTopBarByNum_Rectangle(iTopSumNum_Lay1, iMainMaxNum_Lay1, iTopSumNum_LayRest, iMainMaxNum_LayRest, strMainGrade, strMainDia_Lay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_CornerLay1, int iTopSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            return DesignMainTopBarByNum_Rectangle(iTopSumNum_CornerLay1, iTopSumNum_MiddleLay1, iMainMaxNum_Lay1, iTopSumNum_LayRest, iMainMaxNum_LayRest, strMainGrade, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }
        public bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_Lay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            return DesignMainBotBarByNum_Rectangle(iBotSumNum_Lay1, iMainMaxNum_Lay1, iBotSumNum_LayRest, iMainMaxNum_LayRest, strMainGrade, strMainDia_Lay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }
        public bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_CornerLay1, int iBotSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            return DesignMainBotBarByNum_Rectangle(iBotSumNum_CornerLay1, iBotSumNum_MiddleLay1, iMainMaxNum_Lay1, iBotSumNum_LayRest, iMainMaxNum_LayRest, strMainGrade, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }

        /// <summary>
        /// Appends the top layers to bemSecRebarRec. First comes a layer of up to iMainMaxNum_Lay1
        /// bars of one diameter, then later layers of up to iMainMaxNum_LayRest bars each. The
        /// corner, middle and spacing lists each get one entry per layer, which
        /// GetTensMainRebarArea relies on. It returns false, adding nothing, when a per-layer
        /// maximum or a bar name rules out a layout or the record is null.
        /// </summary>
        private bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_Lay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            if(iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 2 && iMainMaxNum_LayRest > 0) || strMainDia_Lay1 == string.Empty || strMainDia_LayRest == string.Empty || bemSecRebarRec == null) {
                return false;
            }

            if(!ParaManager.Instance.Rebars.Contains(strMainDia_Lay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest)) { return false; }
            int DIA_REBAR_LAY1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int DIA_REBAR_LAYREST = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            // Both spacings are truncated to int before being recorded in the layer spacing list.
            int nMinVerticalSpace = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAY1, iMaxAggregateSize);
            int nMinVerticalSpace_LayRest = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAYREST, iMaxAggregateSize);

            RebarStruc hdnBar = null;
            int i = 1;

            int nBarsWithNoDouble = iTopSumNum_Lay1;

            // A count above the first-layer maximum is capped, and the excess is not carried into
            // later layers.
            int nBarNumm_Corner = nBarsWithNoDouble > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : nBarsWithNoDouble;
            int nCornerNum = 0;
            int nMidBarNum = 0;

            // All three method settings treat a lone first-layer bar alike: two corner bars when
            // the layer fits more and bAllowOneAt1stLayer is false, otherwise one middle bar. Any
            // other method value gives a first layer with no bars.
            if(nBarNumm_Corner == 1) {
                switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                    case 1:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 2:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 3:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                }
            } else {
                nCornerNum = 2;
                // Any other count becomes two corner bars plus middle bars for the rest; 5 bars
                // give 2 corners and 3 middle.
                nMidBarNum = nBarNumm_Corner - 2;
            }

            hdnBar = new RebarStruc(strMainGrade, strMainDia_Lay1, nCornerNum);
            bemSecRebarRec.CornerBar_Top.Add(hdnBar);
            hdnBar = new RebarStruc(strMainGrade, strMainDia_Lay1, nMidBarNum);
            bemSecRebarRec.MiddleBar_Top.Add(hdnBar);
            // The recorded spacing comes from the horizontal minimum-spacing function for this
            // layer's diameter and the iMaxAggregateSize argument.
            bemSecRebarRec.TopBarSpace.Add(nMinVerticalSpace);

            int nBarNumm_LayRest = iTopSumNum_LayRest;
            // Each pass lays min(remaining, iMainMaxNum_LayRest) bars and subtracts the maximum; 7
            // bars with a maximum of 3 produce layers of 3, 3 and 1.
            for(i = 1; nBarNumm_LayRest > 0; nBarNumm_LayRest = nBarNumm_LayRest - iMainMaxNum_LayRest) {
                nBarNumm_Corner = (nBarNumm_LayRest > iMainMaxNum_LayRest) ? iMainMaxNum_LayRest : nBarNumm_LayRest;
                nCornerNum = 0;
                nMidBarNum = 0;
                i++;

                // A lone later-layer bar depends on RebarOnlyOneInSecondLayerMethod. Method 1
                // makes it one corner bar, method 2 one middle bar, and method 3 two corner bars,
                // adding a bar. Methods 1 and 3 fall back to one middle bar when the layer fits
                // only one. Any other value adds a layer with no bars.
                if(nBarNumm_Corner == 1) {
                    switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                        case 1:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 1 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                        case 2:
                            nCornerNum = 0;
                            nMidBarNum = 1;
                            break;
                        case 3:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 2 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                    }
                } else {
                    nCornerNum = 2;
                    nMidBarNum = nBarNumm_Corner - 2;
                }

                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nCornerNum);
                bemSecRebarRec.CornerBar_Top.Add(hdnBar);
                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nMidBarNum);
                bemSecRebarRec.MiddleBar_Top.Add(hdnBar);
                bemSecRebarRec.TopBarSpace.Add(nMinVerticalSpace_LayRest);
            }
            return true;
        }
        /// <summary>
        /// This top overload is the one DesignBeamSpan_Rectangle reaches. It follows the
        /// single-diameter version, except that the first layer's corners use
        /// strMainDia_CornerLay1, its middle bars use strMainDia_MiddleLay1, and its spacing is
        /// based on the larger of the two. The corner/middle split passed in is not kept: the sum
        /// is capped and split again, so 2 corners plus 3 middle with a maximum of 4 become 2
        /// corners and 2 middle.
        /// </summary>
        private bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_CornerLay1, int iTopSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            if(iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 1 && iMainMaxNum_LayRest > 0) || strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty || strMainDia_LayRest == string.Empty || bemSecRebarRec == null) {
                return false;
            }

            if(!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest)) { return false; }
            int DIA_REBAR_CORNER_LAY1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int DIA_REBAR_MIDDLE_LAY1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int DIA_REBAR_LAYREST = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            int DIA_MAX = Math.Max(DIA_REBAR_CORNER_LAY1, DIA_REBAR_MIDDLE_LAY1);
            int nMinVerticalSpace = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_MAX, iMaxAggregateSize);
            int nMinVerticalSpace_LayRest = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAYREST, iMaxAggregateSize);

            RebarStruc hdnBar = null;
            int i = 1;

            int nBarsWithNoDouble = iTopSumNum_MiddleLay1 + iTopSumNum_CornerLay1;

            int nBarNumm_Corner = nBarsWithNoDouble > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iTopSumNum_CornerLay1 + iTopSumNum_MiddleLay1;
            int nCornerNum = 0;
            int nMidBarNum = 0;
            if(nBarNumm_Corner == 1) {
                switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                    case 1:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 2:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 3:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                }
            } else {
                nCornerNum = 2;
                nMidBarNum = nBarNumm_Corner - 2;
            }
            hdnBar = new RebarStruc(strMainGrade, strMainDia_CornerLay1, nCornerNum);
            bemSecRebarRec.CornerBar_Top.Add(hdnBar);
            hdnBar = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, nMidBarNum);
            bemSecRebarRec.MiddleBar_Top.Add(hdnBar);
            bemSecRebarRec.TopBarSpace.Add(nMinVerticalSpace);

            int nBarNumm_LayRest = iTopSumNum_LayRest;
            for(i = 1; nBarNumm_LayRest > 0; nBarNumm_LayRest = nBarNumm_LayRest - iMainMaxNum_LayRest) {
                nBarNumm_Corner = (nBarNumm_LayRest > iMainMaxNum_LayRest) ? iMainMaxNum_LayRest : nBarNumm_LayRest;
                nCornerNum = 0;
                nMidBarNum = 0;
                i++;

                if(nBarNumm_Corner == 1) {
                    switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                        case 1:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 1 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                        case 2:
                            nCornerNum = 0;
                            nMidBarNum = 1;
                            break;
                        case 3:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 2 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                    }
                } else {
                    nCornerNum = 2;
                    nMidBarNum = nBarNumm_Corner - 2;
                }

                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nCornerNum);
                bemSecRebarRec.CornerBar_Top.Add(hdnBar);
                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nMidBarNum);
                bemSecRebarRec.MiddleBar_Top.Add(hdnBar);
                bemSecRebarRec.TopBarSpace.Add(nMinVerticalSpace_LayRest);
            }
            return true;
        }

        /// <summary>
        /// Bottom counterpart of the single-diameter top layout; it appends to CornerBar_Bot,
        /// MiddleBar_Bot and BotBarSpace under the same rules.
        /// </summary>
        private bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_Lay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            if(iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 2 && iMainMaxNum_LayRest > 0) || strMainDia_Lay1 == string.Empty || strMainDia_LayRest == string.Empty || bemSecRebarRec == null) {
                return false;
            }

            if(!ParaManager.Instance.Rebars.Contains(strMainDia_Lay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest)) { return false; }
            int DIA_REBAR_LAY1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int DIA_REBAR_LAYREST = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            int nMinVerticalSpace = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAY1, iMaxAggregateSize);
            int nMinVerticalSpace_LayRest = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAYREST, iMaxAggregateSize);

            RebarStruc hdnBar = null;
            int i = 1;

            int nBarsWithNoDouble = iBotSumNum_Lay1;

            int nBarNumm_Corner = nBarsWithNoDouble > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : nBarsWithNoDouble;
            int nCornerNum = 0;
            int nMidBarNum = 0;
            if(nBarNumm_Corner == 1) {
                switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                    case 1:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 2:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 3:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                }
            } else {
                nCornerNum = 2;
                nMidBarNum = nBarNumm_Corner - 2;
            }
            hdnBar = new RebarStruc(strMainGrade, strMainDia_Lay1, nCornerNum);
            bemSecRebarRec.CornerBar_Bot.Add(hdnBar);
            hdnBar = new RebarStruc(strMainGrade, strMainDia_Lay1, nMidBarNum);
            bemSecRebarRec.MiddleBar_Bot.Add(hdnBar);
            bemSecRebarRec.BotBarSpace.Add(nMinVerticalSpace);

            int nBarNumm_LayRest = iBotSumNum_LayRest;
            for(i = 1; nBarNumm_LayRest > 0; nBarNumm_LayRest = nBarNumm_LayRest - iMainMaxNum_LayRest) {
                nBarNumm_Corner = (nBarNumm_LayRest > iMainMaxNum_LayRest) ? iMainMaxNum_LayRest : nBarNumm_LayRest;
                nCornerNum = 0;
                nMidBarNum = 0;
                i++;
                if(nBarNumm_Corner == 1) {
                    switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                        case 1:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 1 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                        case 2:
                            nCornerNum = 0;
                            nMidBarNum = 1;
                            break;
                        case 3:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 2 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                    }
                } else {
                    nCornerNum = 2;
                    nMidBarNum = nBarNumm_Corner - 2;
                }

                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nCornerNum);
                bemSecRebarRec.CornerBar_Bot.Add(hdnBar);
                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nMidBarNum);
                bemSecRebarRec.MiddleBar_Bot.Add(hdnBar);
                bemSecRebarRec.BotBarSpace.Add(nMinVerticalSpace_LayRest);
            }
            return true;
        }
        /// <summary>
        /// Bottom counterpart of the corner/middle top layout; this is the overload
        /// DesignBeamSpan_Rectangle reaches for the bottom face.
        /// </summary>
        private bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_CornerLay1, int iBotSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest, string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec) {
            if(iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 1 && iMainMaxNum_LayRest > 0) || strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty || strMainDia_LayRest == string.Empty || bemSecRebarRec == null) {
                return false;
            }

            if(!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1)) { return false; }
            if(!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest)) { return false; }
            int DIA_REBAR_CORNER_LAY1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int DIA_REBAR_MIDDLE_LAY1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int DIA_REBAR_LAYREST = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            int DIA_MAX = Math.Max(DIA_REBAR_CORNER_LAY1, DIA_REBAR_MIDDLE_LAY1);
            int nMinVerticalSpace = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_MAX, iMaxAggregateSize);
            int nMinVerticalSpace_LayRest = (int)RebarCode_In.INST.MainRebarMinHorSpace_Beam(DIA_REBAR_LAYREST, iMaxAggregateSize);

            RebarStruc hdnBar = null;
            int i = 1;

            int nBarsWithNoDouble = iBotSumNum_CornerLay1 + iBotSumNum_MiddleLay1;

            int nBarNumm_Corner = nBarsWithNoDouble > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iBotSumNum_CornerLay1 + iBotSumNum_MiddleLay1;
            int nCornerNum = 0;
            int nMidBarNum = 0;
            if(nBarNumm_Corner == 1) {
                switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                    case 1:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 2:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                    case 3:
                        nCornerNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                        nMidBarNum = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                        break;
                }
            } else {
                nCornerNum = 2;
                nMidBarNum = nBarNumm_Corner - 2;
            }
            hdnBar = new RebarStruc(strMainGrade, strMainDia_CornerLay1, nCornerNum);
            bemSecRebarRec.CornerBar_Bot.Add(hdnBar);
            hdnBar = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, nMidBarNum);
            bemSecRebarRec.MiddleBar_Bot.Add(hdnBar);
            bemSecRebarRec.BotBarSpace.Add(nMinVerticalSpace);

            int nBarNumm_LayRest = iBotSumNum_LayRest;
            for(i = 1; nBarNumm_LayRest > 0; nBarNumm_LayRest = nBarNumm_LayRest - iMainMaxNum_LayRest) {
                nBarNumm_Corner = (nBarNumm_LayRest > iMainMaxNum_LayRest) ? iMainMaxNum_LayRest : nBarNumm_LayRest;
                nCornerNum = 0;
                nMidBarNum = 0;
                i++;
                if(nBarNumm_Corner == 1) {
                    switch(ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod) {
                        case 1:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 1 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                        case 2:
                            nCornerNum = 0;
                            nMidBarNum = 1;
                            break;
                        case 3:
                            nCornerNum = iMainMaxNum_LayRest > 1 ? 2 : 0;
                            nMidBarNum = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            break;
                    }
                } else {
                    nCornerNum = 2;
                    nMidBarNum = nBarNumm_Corner - 2;
                }

                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nCornerNum);
                bemSecRebarRec.CornerBar_Bot.Add(hdnBar);
                hdnBar = new RebarStruc(strMainGrade, strMainDia_LayRest, nMidBarNum);
                bemSecRebarRec.MiddleBar_Bot.Add(hdnBar);
                bemSecRebarRec.BotBarSpace.Add(nMinVerticalSpace_LayRest);
            }
            return true;
        }
        #endregion
        #region ====  단면 검토 Method ====
        /// <summary>
        /// Effective section area as width times GetEffectiveHeight; DesignBeamSpan_Rectangle
        /// divides it by the width again to get the effective depth.
        /// </summary>
        public double GetEffectiveSectionArea(double B, double H, double dTensAs, double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest,
                   int iMainMaxNum_Lay1, int iMainMaxNum_LayRest, double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest) {
            double dEffectiveHeight = GetEffectiveHeight(H, dTensAs, dOneMainBarAs_Lay1, dOneMainBarAs_LayRest, iMainMaxNum_Lay1, iMainMaxNum_LayRest, d1LayerDist, dSpaceMin_Lay1, dSpaceMin_LayRest);
            double dEffectiveSectionArea = B * dEffectiveHeight;
            return dEffectiveSectionArea;
        }
        /// <summary>
        /// Estimates the depth of the centroid of dTensAs from the opposite face, as an
        /// area-weighted average of layer depths. The first layer takes up to iMainMaxNum_Lay1 bars
        /// at H - d1LayerDist, and the remaining area is counted in later-layer bars, one spacing
        /// apart. Worked case: H 600, d1LayerDist 60, bars of 500, maxima of 3, spacings of 50 and
        /// 2000 required give 3 bars at 540 and 1 bar at 490, so (1500 × 540 + 500 × 490) / 2000 =
        /// 527.5.
        /// </summary>
        public double GetEffectiveHeight(double H, double dTensAs, double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest, int iMainMaxNum_Lay1, int iMainMaxNum_LayRest, double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest) {
            // Rounding to three decimals before the ceiling keeps float noise from adding a bar;
            // the count is then capped at one full first layer.
            int nMainTensBarNum_Lay1 = (int)Math.Ceiling(Math.Round(dTensAs / dOneMainBarAs_Lay1, 3));
            nMainTensBarNum_Lay1 = nMainTensBarNum_Lay1 > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : nMainTensBarNum_Lay1;
            double nMainTensBarArea_LayRest = dTensAs - nMainTensBarNum_Lay1 * dOneMainBarAs_Lay1;
            nMainTensBarArea_LayRest = nMainTensBarArea_LayRest < 0 ? 0 : nMainTensBarArea_LayRest;
            int nMainTensBarNum_LayRest = (int)Math.Ceiling(Math.Round(nMainTensBarArea_LayRest / dOneMainBarAs_LayRest, 3));

            // Number of layers: the first layer plus the later layers, each ratio rounded to one
            // decimal before the ceiling. The loop below covers every layer after the first.
            int iLayerNum = (int)Math.Ceiling(Math.Round((double)nMainTensBarNum_Lay1 / (double)iMainMaxNum_Lay1, 1)) + (int)Math.Ceiling(Math.Round((double)nMainTensBarNum_LayRest / (double)iMainMaxNum_LayRest, 1));

            double dTotalMomentArea = 0;
            double dTensRebarAsRemain = 0;

            int nTempTensBarAreaRemain = nMainTensBarNum_Lay1;
            int nTempMainMaxNum = iMainMaxNum_Lay1;
            // A full first layer when the count reaches the maximum, otherwise the actual count.
            int nTensileBarNumOnLayer = nTempTensBarAreaRemain / nTempMainMaxNum > 0 ? nTempMainMaxNum : nTempTensBarAreaRemain;
            double dybarAs = dOneMainBarAs_Lay1;
            double dTempTensileBarArea = dybarAs * nTensileBarNumOnLayer;
            double dHAvailable = H - d1LayerDist;
            double dTempEffectiveSectionArea = dTempTensileBarArea * dHAvailable;
            dTensRebarAsRemain += dTempTensileBarArea;

            nTempTensBarAreaRemain = nMainTensBarNum_LayRest;
            nTempMainMaxNum = iMainMaxNum_LayRest;
            dybarAs = dOneMainBarAs_LayRest;

            // From here on d1LayerDist is increased by the first-layer spacing. The loop below
            // measures its layers from this adjusted value, and so does the fallback.
            d1LayerDist = d1LayerDist + dSpaceMin_Lay1;

            dSpaceMin_Lay1 = dSpaceMin_LayRest;
            // Each later layer takes a full layer or the remainder, and each sits one later-layer
            // spacing further from the tension face than the one before.
            for(int i = 0; i < iLayerNum - 1; i++) {
                nTensileBarNumOnLayer = nTempTensBarAreaRemain / nTempMainMaxNum > 0 ? nTempMainMaxNum : nTempTensBarAreaRemain;
                dTempTensileBarArea = dybarAs * nTensileBarNumOnLayer;
                dHAvailable = H - d1LayerDist - dSpaceMin_Lay1 * i;
                nTempTensBarAreaRemain -= nTempMainMaxNum;
                dTempEffectiveSectionArea += dTempTensileBarArea * dHAvailable;
                dTensRebarAsRemain += dTempTensileBarArea;
            }

            // Zero required area leaves both sums at zero. The resulting NaN falls back to H minus
            // the adjusted distance, so H 600, d1LayerDist 60 and a first spacing of 50 give 490.
            double dTempEffectiveHeight = dTempEffectiveSectionArea / dTensRebarAsRemain;

            if(double.IsNaN(dTempEffectiveHeight) || double.IsInfinity(dTempEffectiveHeight) || dTempEffectiveHeight < 0) {
                dTempEffectiveHeight = H - d1LayerDist;
            }

            return dTempEffectiveHeight;

        }
        #endregion

        #region ==== 배근시 검토  ====
        /// <summary>
        /// Clamps a section's tension area between the code minimum and maximum, then its
        /// compression area between ratios of the clamped tension area, appending a warning for
        /// each change. Example: a tension area of 1200 with ratio limits 0.5 and 1.0 bounds
        /// compression to 600..1200, so 400 is raised to 600.
        /// </summary>
        private void CheckBeamRebarArrangementRule(ref double dTensAs, ref double dCompAs, double dTensAsSupport,
            ref string strArrangeInformation, double dDepth, double dWidth,
            double dDepth_Effective, double dCompRebarCentDist,
            int iSpanID, int iSectionPos) {
            // Section name used only in the warning texts.
            string strSectionName = (iSectionPos == 3 ? "center" : (iSectionPos == 1 ? "left-end" : "right-end"));

            // At an end, the support value is that end's own tension area, replacing the argument;
            // the center keeps the largest end tension area passed in.
            if(iSectionPos == 1 || iSectionPos == 2) {
                dTensAsSupport = dTensAs;
            }

            // Both code functions receive the seismic flag. The tension clamp runs first because
            // the compression bounds below are multiples of its result.
            double dMinTensAs = RebarCode_In.INST.MainRebarTensMinArea_Beam(dDepth_Effective, dWidth, _fy, _fc, dTensAsSupport, _bSeismic);
            double dMaxTensAs = RebarCode_In.INST.MainRebarTensMaxArea_Beam(dDepth_Effective, dDepth, dWidth, _bSeismic);
            if(MathLib.Constants.Lessthan(dTensAs, dMinTensAs)) {
                dTensAs = dMinTensAs;
                strArrangeInformation += string.Format("Warning: Beam {0} 's {1} tension", iSpanID, strSectionName) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
            } else if(MathLib.Constants.Greaterthan(dTensAs, dMaxTensAs)) {
                dTensAs = dMaxTensAs;
                strArrangeInformation += string.Format("Warning: Beam {0} 's {1} tension", iSpanID, strSectionName) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
            }

            // Compression bounds are the beam code's minimum and maximum ratios times the clamped
            // tension area.
            double dMinCompAs = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.MainBarAcAtRo_Min * dTensAs;
            double dMaxCompAs = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.MainBarAcAtRo_Max * dTensAs;

            // When overriding is not allowed, the ratio bounds are narrowed: the minimum rises to
            // the code minimum and the maximum drops to the code tension maximum, whichever is
            // tighter.
            if(!_bCanOverrideCodeLimits) {
                double dMinCompAs_1 = RebarCode_In.INST.MainRebarCompMinArea_Beam(dDepth_Effective, dWidth, _fy, _fc, dTensAsSupport, _bSeismic);
                double dMaxCompAs_1 = RebarCode_In.INST.MainRebarTensMaxArea_Beam(dDepth_Effective, dDepth, dWidth, _bSeismic);

                dMinCompAs = dMinCompAs < dMinCompAs_1 ? dMinCompAs_1 : dMinCompAs;
                dMaxCompAs = dMaxCompAs > dMaxCompAs_1 ? dMaxCompAs_1 : dMaxCompAs;
            }

            if(MathLib.Constants.Lessthan(dCompAs, dMinCompAs)) {
                dCompAs = dMinCompAs;
                strArrangeInformation += string.Format("Warning: Beam {0} 's {1} compression", iSpanID, strSectionName) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
            } else if(MathLib.Constants.Greaterthan(dCompAs, dMaxCompAs)) {
                dCompAs = dMaxCompAs;
                strArrangeInformation += string.Format("Warning: Beam {0} 's {1} compression", iSpanID, strSectionName) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
            }
        }
        #endregion

        #region ====  SUB Method  ==== 
        /// <summary>
        /// Sums the steel area of the top face and of the bottom face over their layers and returns
        /// the larger. Each layer's corner and middle counts are multiplied by the area of the
        /// corner entry's bar, so the corner and middle lists must have one entry per layer, as the
        /// layout helpers produce.
        /// </summary>
        public double GetTensMainRebarArea(BemSecRebarRec bemSecRebarRec) {

            double dMidQuarSectioTensBarArea = 0;
            for(int i = 0; i < bemSecRebarRec.CornerBar_Top.Count; i++) {
                string tbname = bemSecRebarRec.CornerBar_Top[i].Dia;
                int num = bemSecRebarRec.CornerBar_Top[i].Num + bemSecRebarRec.MiddleBar_Top[i].Num;
                dMidQuarSectioTensBarArea += ParaManager.Instance.Rebars[tbname].As * num;
            }

            double dBotWebTensBarAreaAll = 0;
            for(int i = 0; i < bemSecRebarRec.CornerBar_Bot.Count; i++) {
                string tbname = bemSecRebarRec.CornerBar_Bot[i].Dia;
                int num = bemSecRebarRec.CornerBar_Bot[i].Num + bemSecRebarRec.MiddleBar_Bot[i].Num;
                dBotWebTensBarAreaAll += ParaManager.Instance.Rebars[tbname].As * num;
            }
            return Math.Max(dMidQuarSectioTensBarArea, dBotWebTensBarAreaAll);
        }
        #endregion
        /// <summary>
        /// One joint of a continuous beam between SpanIDL and SpanIDR; a zero ID marks a free end.
        /// </summary>
        private class BemSupport {
            public int SpanIDL;
            public int SpanIDR;

            /// <summary>
            /// A bar may run through only when both spans exist, share the same section ID, and the
            /// left span's right-end elevation equals the right span's left-end elevation.
            /// </summary>
            public bool CanThrough() {
                if(!DBManager.Instance.ExistBemSpan(this.SpanIDL)) {
                    return false;
                }
                if(!DBManager.Instance.ExistBemSpan(this.SpanIDR)) {
                    return false;
                }

                BemSpan bemsL = null;
                BemSpan bemsR = null;
                DBManager.Instance.GetBemSpan(this.SpanIDL, ref bemsL);
                DBManager.Instance.GetBemSpan(this.SpanIDR, ref bemsR);

                // Section IDs must match exactly; equal dimensions under different IDs still stop
                // the bar from running through.
                if(bemsL.SecID != bemsR.SecID) {
                    return false;
                }
                if(bemsL.ElvR != bemsR.ElvL) {
                    return false;
                }

                return true;
            }
        }
    }
}
