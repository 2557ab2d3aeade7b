/*
 * Arranges reinforcing bars for rectangular reinforced-concrete beam spans, then enforces
 * minimum-steel, bar-count and stirrup limits on every span's stored rebar. DesignConBeam walks
 * each continuous beam and asks before replacing existing rebar. It designs each "SB" span section
 * by section (left, center, right) from the required areas in BeamAs, writes the result through
 * DBManager, evens out first-layer top-bar parity across supports where bars can run through, and
 * finally calls ApplyLimitation. The layer builders turn bar counts into per-layer corner, middle
 * and spacing entries, and the effective-height helpers turn layers back into an area-weighted
 * depth used for stirrups and side bars. Shared state on the singleton holds the
 * Yes-to-all/No-to-all flags, the preferred spacing list, the _fc/_fy strengths read by the area
 * helpers, and the spans whose stirrup legs were reduced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using NORBEVIA.Code;


namespace NORBEVIA.DesgnRebar
{
    /// <summary>
    /// The constructor is private, so INST is the only way to obtain an instance, and every design
    /// entry point below is an instance method on that single object.
    /// </summary>
    public class BeamDesigner_IT
    {
        /// <summary>
        /// 생성자에서 초기화 한다.
        /// </summary>
        private BeamDesigner_IT()
        {
            // Initialize is the only setup step, so a freshly built instance and a re-read INST
            // start from the same flag and spacing state.
            Initialize();
        }

        /// <summary>
        /// Clears both overwrite-prompt flags so the next design run asks again, and reloads the
        /// preferred beam spacing list from preferences. GetListHoopSpace and the leg fallback in
        /// DesignStirrup both read that list, so it needs at least one entry.
        /// </summary>
        public void Initialize()
        {
            // 덮어쓰기 확인 변수 초기화
            bYesAll = false;
            bNoAll = false;

            // 간격반영 변수 초기화
            _spcingList = ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList;


        }

        /// <summary>
        /// Static and shared by every DesignConBeam(int) call within a run: once the user answers
        /// Yes-to-all, later spans that already have rebar are overwritten without another prompt.
        /// </summary>
        static bool bYesAll;
        /// <summary>
        /// Set by a No-to-all answer; while it is true, DesignConBeam(int) returns false at its
        /// first existing span without designing anything for that beam.
        /// </summary>
        static bool bNoAll;

        /// <summary>
        /// Preferred stirrup spacings, read as ascending: GetListHoopSpace treats the last entry as
        /// the largest, and DesignStirrup falls back to the first entry as the smallest.
        /// </summary>
        private T_Int_List _spcingList;
        private static BeamDesigner_IT instance;
        /// <summary>
        /// Stirrup yield strength taken from the center section's stirrup grade; both span design
        /// methods set it alongside _fy and _fc.
        /// </summary>
        private uint _fy_stirrup;
        /// <summary>
        /// Keys of spans whose stirrup leg count ApplyLimitaion reduced; cleared at the start of
        /// each ApplyLimitation run and listed in its warning dialog afterwards.
        /// </summary>
        private T_Key_List _memberKeyListStirrupChanged = new T_Key_List();
        /// <summary>
        /// _fc and _fy start at these defaults and are overwritten by each span design;
        /// GetTensRebarMinimumArea and GetTensRebarMaximumArea read whatever values the last
        /// processed span set.
        /// </summary>
        private double _fc = 210;
        private double _fy = 3100;

        #region Instance

        /// <summary>
        /// The first access builds the instance; every later access calls Initialize again, so
        /// merely reading INST resets both prompt flags and reloads the spacing list.
        /// ApplyLimitaion reaches the layer builders through INST, so it resets them too.
        /// </summary>
        public static BeamDesigner_IT INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new BeamDesigner_IT();
                }
                else
                {
                    instance.Initialize();
                }
				
                return instance;
            }
        }

        #endregion

        #region 리뉴얼_220203_디자인 관련 함수

        /// <summary>
        /// Designs every continuous beam inside one transaction. Results are combined with &amp;=,
        /// so every beam is still visited after a failure, and any single false rolls the whole
        /// transaction back. ApplyLimitation then runs in its own transaction whatever the outcome,
        /// on whatever rebar is stored at that point.
        /// </summary>
        public bool DesignConBeam()
        {
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the beams"));

            bool bOk = true;

            int iSearchPos;
            int iConBemID = 0;
            ConBem conbem = null;

            // GetConBemStartPosition returns a cursor; GetConBemNextData fills the beam ID and
            // advances the cursor, and the loop stops once the cursor is no longer positive.
            iSearchPos = DBManager.Instance.GetConBemStartPosition();
            while (iSearchPos > 0)
            {
                DBManager.Instance.GetConBemNextData(ref iSearchPos, ref iConBemID, ref conbem);
                bOk &= DesignConBeam(iConBemID);
            }

            if (!bOk)
                DBManager.Instance.RollbackTransaction();
            else
                DBManager.Instance.CommitTransaction();

            ApplyLimitation();
             
            return bOk;
        }

        /// <summary>
        /// Designs each span of one continuous beam, then adjusts first-layer top bars where
        /// adjacent spans can run bars through a support. It returns false for an unknown beam, a
        /// Cancel answer or an active No-to-all. An exception is reported in a message box and the
        /// method still returns true, so it does not cause the bulk run to roll back.
        /// </summary>
        public bool DesignConBeam(int conbemID)
        {
            if (!DBManager.Instance.ExistConBem(conbemID))
                return false;

            try
            {
                int iSpanID;
                ConBem conbem = null;
                BemSpan bemspan = null;
                BarSection barSec = null;
                BeamRebar beamrebar = null;

                // GetConBem fills conbem; the support pass further down treats consecutive IDs in
                // BeamSpanIDs as neighbouring spans.
                DBManager.Instance.GetConBem(conbemID, ref conbem);
                bool exist = false;
                bool update = false;
                Material mat = null;
                int num = conbem.BeamSpanIDs.Count;

                for (int i = 0; i < num; ++i)
                {
                    iSpanID = conbem.BeamSpanIDs[i];

                    if (DBManager.Instance.ExistBemSpan(iSpanID))
                    {
                        // update starts true for every existing span, and only a No answer clears
                        // it; exist stays true for all later spans of this beam once any span has
                        // prompted.
                        update = true;
                        // The prompt appears only while neither all-answer flag is set and the
                        // span already has rebar, so spans without rebar are designed silently.
                        if (!bYesAll && !bNoAll && DBManager.Instance.ExistBeamRebar(iSpanID))
                        {
                            exist = true;
                            NORBEVIA.UIProcess.Base.DesignMessageBoxResult result = NORBEVIA.UIProcess.Base.DesignMessageBox.Show(string.Format(TC._K("WARMSG_BEAMREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(iSpanID)), TC._K("WARNING"));
                            if(result == NORBEVIA.UIProcess.Base.DesignMessageBoxResult.CANCEL)
                            {
                                // Cancel stops this beam at once; spans already written earlier in
                                // this loop keep their new rebar.
                                return false;
                            }
                            else if(result == NORBEVIA.UIProcess.Base.DesignMessageBoxResult.YES)
                            {
                                update = true;
                            }
                            else if (result == NORBEVIA.UIProcess.Base.DesignMessageBoxResult.YESALL )
                            {
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (result == NORBEVIA.UIProcess.Base.DesignMessageBoxResult.NO)
                            {
                                update = false;
                            }
                            else if (result == NORBEVIA.UIProcess.Base.DesignMessageBoxResult.NOALL)
                            {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }

                        // Checked after the prompt, so a No-to-all given now, or given for an
                        // earlier beam in the same run, also ends this call.
                        if (bNoAll)
                            return false;

                        // Skips only a span whose existing rebar the user declined with No; under
                        // Yes-to-all the span is redesigned regardless of the earlier answers.
                        if (exist && !bYesAll && !update)
                            continue;

                        DBManager.Instance.GetBemSpan(iSpanID, ref bemspan);
                        DBManager.Instance.GetBarSection(bemspan.SecID, ref barSec);
                        DBManager.Instance.GetMaterial(bemspan.MatID, ref mat);
                        // Steel ("S") and steel-reinforced-concrete ("SRC") spans get no rebar
                        // design here.
                        if (mat.Type == "S" || mat.Type == "SRC")
                            continue;
                        beamrebar = null;

						string strWarning = string.Empty;
						// Only the "SB" shape is designed; an "SR" span and any other shape move
						// on to the next span without writing rebar.
						switch (barSec.Shape)
						{
                            case "SR":
                                break;
                            case "SB":
                                beamrebar = DesignBeamSpan_Rectangle(iSpanID);
                                break;
							default:
								strWarning += string.Format("Waring: Beam {0} ", iSpanID) + ConstString.UNDESIGNEDBARSECTION;
								continue;
						}

                        // DesignBeamSpan_Rectangle returns null when the floor has no diameter
                        // settings, a rebar name is unknown, or an exception was reported; nothing
                        // is written for such a span.
                        if (null == beamrebar)
                            continue;

                        beamrebar.ArrangeInfo = strWarning;

                        DBManager.Instance.AddBeamRebar(iSpanID, beamrebar);
                    }
                }

                // One BemSupport per support of the beam: for spans s1..sn the pairs are (0,s1),
                // (s1,s2), ..., (sn,0), where 0 marks a free end with no span on that side, giving
                // n + 1 supports.
                ArrayList spanconnectIDs = new ArrayList();
                // 동선화된 연속보 상단근 조정해주기
                for (int i = -1; i < num; i++)
                {
                    BemSupport bemsupport = new BemSupport();
                    bemsupport.SpanIDL = i == -1 ? 0 : conbem.BeamSpanIDs[i];
                    bemsupport.SpanIDR = i + 1 == num ? 0 : conbem.BeamSpanIDs[i + 1];
                    spanconnectIDs.Add(bemsupport);
                }

                BemSecRebarRec secbarL = null;
                BemSecRebarRec secbarR = null;
                for (int i = 0; i < spanconnectIDs.Count; i++)
                {
                    BemSupport support = (BemSupport)spanconnectIDs[i];
                    // Free ends, with 0 on either side, have no neighbouring span to share bars
                    // with.
                    if (support.SpanIDL == 0 || support.SpanIDR == 0)
                        continue;

                    // CanThrough requires both spans to exist, to share the same section ID and to
                    // meet at the same elevation.
                    if (!support.CanThrough())
                        continue;

                    if (!DBManager.Instance.ExistBeamRebar(support.SpanIDL) || !DBManager.Instance.ExistBeamRebar(support.SpanIDR))
                        continue;

                    // secbarL becomes the left span's right-end section and secbarR the right
                    // span's left-end section, the two sections that meet at this support.
                    DBManager.Instance.GetBeamRebar(support.SpanIDL, ref beamrebar);
                    // Exact type comparison: only plain rectangular section records are adjusted;
                    // any other type, a subclass included, skips this support.
                    if (beamrebar.SecBar_Right.GetType() != typeof(BemSecRebarRec))
                        continue;
                    secbarL = (BemSecRebarRec)beamrebar.SecBar_Right;
                    DBManager.Instance.GetBeamRebar(support.SpanIDR, ref beamrebar);
                    if (beamrebar.SecBar_Left.GetType() != typeof(BemSecRebarRec))
                        continue;
                    secbarR = (BemSecRebarRec)beamrebar.SecBar_Left;

                    // Only the first top layer's middle-bar count is compared; a section with no
                    // top layers counts as zero.
                    int iMiddleNumL = 0;
                    if (secbarL.MiddleBar_Top.Count > 0)
                        iMiddleNumL = secbarL.MiddleBar_Top[0].Num;

                    int iMiddleNumR = 0;
                    if (secbarR.MiddleBar_Top.Count > 0)
                        iMiddleNumR = secbarR.MiddleBar_Top[0].Num;

                    // 양쪽 단면의 상단근 개수가 홀짝수가 다를 경우
                    if (ParaManager.Instance.BeamCode.RebarThroughMethod == 3 && iMiddleNumL % 2 != iMiddleNumR % 2)
                    {
                        // With RebarThroughMethod 3 and differing parity, one middle bar is added
                        // on the right side; for example left 3 and right 2 make the right side 3,
                        // so both sides share the same odd or even count.
                        secbarR.MiddleBar_Top[0].Num += 1;
                    }
                }
            }
            catch (Exception se)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting continues beam {0} rebar error, please check :", conbemID) +
                                             Environment.NewLine + se.ToString());
            }

            return true;
        }

        /// <summary>
        /// Same cursor walk and all-or-nothing transaction as DesignConBeam, but it only redoes
        /// side bars on rebar that already exists; it shows no overwrite prompt and does not call
        /// ApplyLimitation.
        /// </summary>
        public bool DesignConBeam_SideBar()
        {
            DBManager.Instance.BeginTransaction(string.Format("Auto-Arrange SideBar"));

            bool bOk = true;

            int iSearchPos;
            int iConBemID = 0;
            ConBem conbem = null;

            iSearchPos = DBManager.Instance.GetConBemStartPosition();
            while (iSearchPos > 0)
            {
                DBManager.Instance.GetConBemNextData(ref iSearchPos, ref iConBemID, ref conbem);
                bOk &= DesignConBeam_SideBar(iConBemID);
            }

            if (!bOk)
                DBManager.Instance.RollbackTransaction();
            else
                DBManager.Instance.CommitTransaction();

            return bOk;
        }

        /// <summary>
        /// Redesigns side bars for each concrete "SB" span of one beam that already has rebar;
        /// spans without stored rebar are skipped rather than designed. Exceptions are reported in
        /// a message box and the method still returns true.
        /// </summary>
        private bool DesignConBeam_SideBar(int conbemID)
        {
            if (!DBManager.Instance.ExistConBem(conbemID))
                return false;

            try
            {
                int iSpanID;
                ConBem conbem = null;
                BemSpan bemspan = null;
                BarSection barSec = null;
                BeamRebar beamrebar = null;

                DBManager.Instance.GetConBem(conbemID, ref conbem);

                int iNum = conbem.BeamSpanIDs.Count;
                Material mat = null;
                for (int i = 0; i < iNum; ++i)
                {
                    iSpanID = conbem.BeamSpanIDs[i];

                    if (!DBManager.Instance.ExistBemSpan(iSpanID))
                        continue;
                    if (!DBManager.Instance.ExistBeamRebar(iSpanID))
                        continue;
                    DBManager.Instance.GetBemSpan(iSpanID, ref bemspan);
                    DBManager.Instance.GetBarSection(bemspan.SecID, ref barSec);
                    DBManager.Instance.GetMaterial(bemspan.MatID, ref mat);
                    if (mat.Type.Equals("S") || mat.Type.Equals("SRC"))
                        continue;
                    beamrebar = null;

                    switch (barSec.Shape)
                    {
                        case "SB":
                            beamrebar = DesignBeamSpan_Rectangle_SideBar(iSpanID);
                            break;
                    }

                    if (null == beamrebar)
                        continue;

                    DBManager.Instance.AddBeamRebar(iSpanID, beamrebar);
                }
            }
            catch (Exception se)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting continues beam {0} rebar error, please check :", conbemID) +
                                             Environment.NewLine + se.ToString());
            }

            return true;
        }

        /// <summary>
        /// Builds a new BeamRebar for one rectangular span from the required areas stored in its
        /// BeamAs. Per-floor diameter settings choose the bars, required areas become bar counts
        /// per layer, the layer builders fill each section record, then stirrups and side bars are
        /// added. Returns null when the span, the floor setting or a rebar name is missing, or
        /// after a reported exception; a section whose layer building fails stays null.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle(int iSpanID)
        {
            if (!DBManager.Instance.ExistBemSpan(iSpanID))
                return null;

            try
            {
                BeamCode beamCode = ParaManager.Instance.BeamCode;

                BemSpan beamspan = null;
                BarSection section = null;
                BeamAs beamAs = null;
                BeamRebar barId = null;
                Material mat = null;
                DBManager.Instance.GetBemSpan(iSpanID, ref beamspan);
                DBManager.Instance.GetMaterial(beamspan.MatID, ref mat);
                int iFloor = Const.GetFloorFromUniqueID(iSpanID);

                DBManager.Instance.GetBarSection(beamspan.SecID, ref section);

                // Without stored required areas a default "SB" BeamAs is used in their place.
                if (!DBManager.Instance.GetBeamAs(iSpanID, ref beamAs))
                {
                    beamAs = new BeamAs("SB");
                }
                // The existing BeamRebar, or an empty one, is only read: DesignStirrup receives it
                // and its left section supplies the side-bar grade; the new design is assembled in
                // bemRebarRec instead.
                if (!DBManager.Instance.GetBeamRebar(iSpanID, ref barId))
                {
                    barId = new BeamRebar();
                }

                BemSecRebarRec barIdEnd = barId.SecBar_Left as BemSecRebarRec;
                

                // Grades are taken from the center section only; _fy, _fc and _fy_stirrup are set
                // here for the area helpers that this method calls later.
                string strBarGrd = beamAs.SecAs_Center.MainBarGrade;
                string strStirrupbarGrd = beamAs.SecAs_Center.StirrupGrade;
                _fy = ParaManager.Instance.GetRebarFy(strBarGrd);
                _fc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);
                _fy_stirrup = ParaManager.Instance.GetRebarFy(strStirrupbarGrd);
                // The section's maximum width and height serve as B and H of the rectangle
                // throughout the design.
                double B = section.GetMaxWidth();
                double H = section.GetMaxHeight();
                double dArea_Effective = 0;

                double dCompRebarCentDist = 0.0;
                double dEffectiveHeight = 0.0;

                string strArrangeInformation = string.Empty;
                string strMainDia = string.Empty;
                string strStirrupGrade = string.Empty;
                string strMainDia_CornerLay1 = string.Empty;
                string strMainDia_MiddleLay1 = string.Empty;
                string strMainDia_LayRest = string.Empty;
                string strStirrupDia = string.Empty;
                double dOneMainBarAs_CornerLay1 = 0.0;
                double dOneMainBarAs_MiddleLay1 = 0.0;
                double dOneMainBarAs_LayRest = 0.0;

                int iMainBarDia_CornerLay1 = 0;
                int iMainBarDia_LayRest = 0;
                int iStirrupBarDia = 0;

                // Each floor's auto-diameter entry lists four rebar names in order: first-layer
                // corner, first-layer middle, later layers, and stirrup. Beams and girders use
                // separate tables, and a floor without an entry gets no design.
                if (EntityKindFinder.IsBeam(beamspan.Kind))
                {
                    if (!beamCode.BemDiameters_Auto.Contains(iFloor))
                    {
                        return null;
                    }
                    strMainDia_CornerLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][0]);
                    strMainDia_MiddleLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][1]);
                    strMainDia_LayRest = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][2]);
                    strStirrupDia = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][3]);
                }
                else if (EntityKindFinder.IsGirder(beamspan.Kind))
                {
                    if (!beamCode.GirderDiameters_Auto.Contains(iFloor))
                    {
                        return null;
                    }
                    strMainDia_CornerLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][0]);
                    strMainDia_MiddleLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][1]);
                    strMainDia_LayRest = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][2]);
                    strStirrupDia = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][3]);
                }
                else
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting column {0} rebar... unknown member's kind. please check!", iSpanID));
                    return null;
                }

                // Each chosen name must exist in the rebar table, otherwise the span gets no
                // design; area and diameter of each bar are looked up once here.
                if (!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1))
                {
                    return null;
                }
                dOneMainBarAs_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].As;
                iMainBarDia_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1))
                {
                    return null;
                }
                dOneMainBarAs_MiddleLay1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].As;

                if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                {
                    return null;
                }
                dOneMainBarAs_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].As;
                iMainBarDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strStirrupDia))
                {
                    return null;
                }
                // Only the stirrup's diameter is kept; DesignStirrup later looks up the stirrup
                // bar's area from that diameter.
                iStirrupBarDia = ParaManager.Instance.Rebars[strStirrupDia].Dia;

                int iCover_Inner = beamCode.Cover_Inner;
                int iCover_Outer = beamCode.Cover_Outer;
                // Maximum bars per layer across width B, once for the first-layer corner diameter
                // and once for the later-layer diameter, both accounting for the stirrup diameter
                // and the inner and outer covers.
                int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iStirrupBarDia, B, iCover_Inner, iCover_Outer);
                int _iMainRebarMaxNum_LayRest = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_LayRest, iStirrupBarDia, B, iCover_Inner, iCover_Outer);

                // The result is collected in a new BeamRebar; each of its sections stays null
                // until that section's layers are successfully built.
                BeamRebar bemRebarRec = new BeamRebar();

                double dTorqueTopDes = 0;

                // Left, Center, Right
                for (int iSectionPos = 1; iSectionPos <= 3; iSectionPos++)
                {
                    // iSectionPos numbers the sections 1 = left, 2 = center, 3 = right.
                    strMainDia = string.Empty;
                    strStirrupGrade = string.Empty;
                    BemSecAsRec bemSecAsRec = null;

                    switch (iSectionPos)
                    {
                        case 1:
                            bemSecAsRec = beamAs.SecAs_Left as BemSecAsRec;
                            break;
                        case 2:
                            bemSecAsRec = beamAs.SecAs_Center as BemSecAsRec;
                            break;
                        case 3:
                            bemSecAsRec = beamAs.SecAs_Right as BemSecAsRec;
                            break;
                    }

                    // strMainDia holds the main bar grade name from the section's area record; it
                    // is passed on as the grade of every main bar in this section.
                    strMainDia = bemSecAsRec.MainBarGrade;
                    strStirrupGrade = bemSecAsRec.StirrupGrade;
                    double dAreaTopTens = bemSecAsRec.As_Top;
                    double dAreaBotTens = bemSecAsRec.As_Bot;
                    double dAreaStirrupTens = bemSecAsRec.As_Stirrup;

                    int iCover_Inner2 = beamCode.Cover_Inner;
                    // Distance from the face to the first layer's bar centres: cover plus stirrup
                    // diameter plus half the corner bar diameter, e.g. 40 + 10 + 22 / 2 = 61 when
                    // GetBarDia returns 10 and 22.
                    double dCentDist2 = iCover_Inner2 + RebarCode_IT.INST.GetBarDia(iStirrupBarDia) + RebarCode_IT.INST.GetBarDia(iMainBarDia_CornerLay1) / 2.0;
                    // Minimum clear spacings used to step from one layer to the next in the
                    // effective-height calculation.
                    double dSpace_Lay1 = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_CornerLay1);
                    double dSpace_LayRest = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_LayRest);

                    // 인장철근 정보가 압축정보보다 많은 경우 단면 검토.
                    if (dAreaTopTens > dAreaBotTens || MathLib.Constants.Equals(dAreaTopTens, dAreaBotTens) && iSectionPos != 2)
                    {
                        // The top face is treated as tension when its required area is larger, or
                        // when the two are equal at an end section; at the center, equal areas
                        // fall to the bottom branch. dArea_Effective is B times the effective
                        // height computed from the tension face's area.
                        dArea_Effective = GetEffectiveSectionArea(B, H, dAreaTopTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_LayRest, _iMainRebarMaxNum_CornerLay1,
                                                                  _iMainRebarMaxNum_LayRest, dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        dEffectiveHeight = GetEffectiveHeight(H, dAreaBotTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_LayRest, _iMainRebarMaxNum_CornerLay1, _iMainRebarMaxNum_LayRest,
                                                              dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        CheckBeamRebarArrangementRule(ref dAreaTopTens, ref dAreaBotTens, ref strArrangeInformation, B, dArea_Effective, dCompRebarCentDist, iSpanID, iSectionPos);

                        dTorqueTopDes = dAreaTopTens > dTorqueTopDes ? dAreaTopTens : dTorqueTopDes;
                    }
                    else
                    {
                        dArea_Effective = GetEffectiveSectionArea(B, H, dAreaBotTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_LayRest, _iMainRebarMaxNum_CornerLay1,
                                                                  _iMainRebarMaxNum_LayRest, dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        dEffectiveHeight = GetEffectiveHeight(H, dAreaTopTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_LayRest, _iMainRebarMaxNum_CornerLay1, _iMainRebarMaxNum_LayRest,
                                                              dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        dCompRebarCentDist = H - dEffectiveHeight;
                        CheckBeamRebarArrangementRule(ref dAreaBotTens, ref dAreaTopTens, ref strArrangeInformation, B, dArea_Effective, dCompRebarCentDist, iSpanID, iSectionPos);
                    }

                    int iMainRebarNumTop_CornerLay1 = 0;
                    int iMainRebarNumBot_CornerLay1 = 0;
                    int iMainRebarNumTop_MiddleLay1 = 0;
                    int iMainRebarNumBot_MiddleLay1 = 0;
                    int iMainRebarNumTop_LayRest = 0;
                    int iMainRebarNumBot_LayRest = 0;
                    // Bottom count rule: a layer that fits only one bar, or a requirement smaller
                    // than one middle bar, gets a single middle bar; otherwise two corners plus
                    // enough middles for the rest of the area, capped so the first layer never
                    // exceeds its maximum.
                    if (_iMainRebarMaxNum_CornerLay1 == 1)
                    {
                        iMainRebarNumBot_CornerLay1 = 0;
                        iMainRebarNumBot_MiddleLay1 = 1;
                    }
                    else if (dOneMainBarAs_MiddleLay1 > dAreaBotTens)
                    {
                        iMainRebarNumBot_CornerLay1 = 0;
                        iMainRebarNumBot_MiddleLay1 = 1;
                    }
                    else
                    {
                        // Example: As_bot 2000 with 387 per corner and middle bar and a maximum of
                        // 4 gives (2000 - 774) / 387 = 3.17 middles, raised to 4 and then capped
                        // at 4 - 2 = 2.
                        double calcNum = (dAreaBotTens - dOneMainBarAs_CornerLay1 * 2) / dOneMainBarAs_MiddleLay1;
                        if (calcNum < 0)
                        {
                            calcNum = 0;
                        }
                        iMainRebarNumBot_CornerLay1 = 2;
                        // Rounding to three decimals before Ceiling keeps a ratio such as 2.0004
                        // at 2 instead of raising it to 3.
                        iMainRebarNumBot_MiddleLay1 = (int)Math.Ceiling(Math.Round(calcNum, 3));
                        iMainRebarNumBot_MiddleLay1 = iMainRebarNumBot_MiddleLay1 + 2 > _iMainRebarMaxNum_CornerLay1 ? _iMainRebarMaxNum_CornerLay1 - 2 : iMainRebarNumBot_MiddleLay1;
                    }

                    // Area the first layer leaves uncovered goes to later-layer bars; continuing
                    // the example, 2000 - 2*387 - 2*387 = 452, and 452 / 387 = 1.17 gives 2
                    // later-layer bars.
                    var remainAreaBot = dAreaBotTens - iMainRebarNumBot_MiddleLay1 * dOneMainBarAs_MiddleLay1 - iMainRebarNumBot_CornerLay1 * dOneMainBarAs_CornerLay1;
                    if (remainAreaBot < 0)
                    {
                        remainAreaBot = 0;
                    }
                    var calcNumLayRest = remainAreaBot / dOneMainBarAs_LayRest;
                    iMainRebarNumBot_LayRest = (int)Math.Ceiling(Math.Round(calcNumLayRest, 3));

                    if (iMainRebarNumBot_CornerLay1 + iMainRebarNumBot_MiddleLay1 == 0)
                    {
                        iMainRebarNumBot_MiddleLay1 = 1;
                    }

                    // Top bars follow exactly the same rule, using the required top area.
                    if (_iMainRebarMaxNum_CornerLay1 == 1)
                    {
                        iMainRebarNumTop_CornerLay1 = 0;
                        iMainRebarNumTop_MiddleLay1 = 1;
                    }
                    else if (dOneMainBarAs_MiddleLay1 > dAreaTopTens)
                    {
                        iMainRebarNumTop_CornerLay1 = 0;
                        iMainRebarNumTop_MiddleLay1 = 1;
                    }
                    else
                    {
                        var calcNumTop = (dAreaTopTens - dOneMainBarAs_CornerLay1 * 2) / dOneMainBarAs_MiddleLay1;
                        if (calcNumTop < 0)
                        {
                            calcNumTop = 0;
                        }
                        iMainRebarNumTop_CornerLay1 = 2;
                        iMainRebarNumTop_MiddleLay1 = (int)Math.Ceiling(Math.Round(calcNumTop, 3));
                        iMainRebarNumTop_MiddleLay1 = iMainRebarNumTop_MiddleLay1 + 2 > _iMainRebarMaxNum_CornerLay1 ? _iMainRebarMaxNum_CornerLay1 - 2 : iMainRebarNumTop_MiddleLay1;
                    }

                    var remainAreaTop = dAreaTopTens - iMainRebarNumTop_MiddleLay1 * dOneMainBarAs_MiddleLay1 - iMainRebarNumTop_CornerLay1 * dOneMainBarAs_CornerLay1;
                    if (remainAreaTop < 0)
                    {
                        remainAreaTop = 0;
                    }
                    calcNumLayRest = remainAreaTop / dOneMainBarAs_LayRest;
                    iMainRebarNumTop_LayRest = (int)Math.Ceiling(Math.Round(calcNumLayRest, 3));

                    if (iMainRebarNumTop_CornerLay1 + iMainRebarNumTop_MiddleLay1 == 0)
                    {
                        iMainRebarNumTop_MiddleLay1 = 1;
                    }

                    // One record holds both faces: the top builder fills its top lists, then the
                    // bottom builder its bottom lists. Because of &&, the bottom is not built when
                    // the top fails, and the section is then left unassigned.
                    BemSecRebarRec secBar_bot = new BemSecRebarRec();


                    if (DesignMainTopBarByNum_Rectangle(iMainRebarNumTop_CornerLay1, iMainRebarNumTop_MiddleLay1, _iMainRebarMaxNum_CornerLay1, iMainRebarNumTop_LayRest, _iMainRebarMaxNum_LayRest, strMainDia, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, beamCode.Cover_Inner, ref secBar_bot) &&
                       DesignMainBotBarByNum_Rectangle(iMainRebarNumBot_CornerLay1, iMainRebarNumBot_MiddleLay1, _iMainRebarMaxNum_CornerLay1, iMainRebarNumBot_LayRest, _iMainRebarMaxNum_LayRest, strMainDia, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, beamCode.Cover_Inner, ref secBar_bot))
                    {
                        // Upper bound on stirrup legs: the smaller total bar count of the two
                        // faces, and not above the larger per-layer maximum; e.g. 6 top bars, 3
                        // bottom bars and maxima 4 and 5 give 3.
                        int iMaxSpaMinSpa = MathTool.Min(new int[] { iMainRebarNumTop_CornerLay1 + iMainRebarNumTop_MiddleLay1 + iMainRebarNumTop_LayRest,
                                                                     iMainRebarNumBot_CornerLay1 + iMainRebarNumBot_MiddleLay1 + iMainRebarNumBot_LayRest,
                                                                     MathTool.Max(new int[] { _iMainRebarMaxNum_CornerLay1, _iMainRebarMaxNum_LayRest }) });

                        int nStirrupLegs = 2;
                        double dStirrupSpace = 50;

                        // dArea_Effective is B times an effective height, so dividing by B gives
                        // that height back; it is passed as the depth d to DesignStirrup and as
                        // the depth argument of CalcSiedBar.
                        double dRho = dArea_Effective / B;

                        // DesignStirrup always overwrites both starting values, using the smallest
                        // preferred spacing when no spacing satisfies the required stirrup area.
                        DesignStirrup(barId, B, dRho, strMainDia_CornerLay1, strMainDia_LayRest, strStirrupDia, iMaxSpaMinSpa, iSectionPos, ref nStirrupLegs, ref dStirrupSpace, ref strArrangeInformation, dAreaStirrupTens);

                        // Stirrup diameter comes from the floor setting and its grade from this
                        // section's area record.
                        secBar_bot.StirrupBar.Dia = strStirrupDia;
                        secBar_bot.StirrupBar.Grade = strStirrupGrade;
                        secBar_bot.StirrupBar.Legs = nStirrupLegs;
                        // Spacing is truncated to a whole number when stored.
                        secBar_bot.StirrupBar.Space = (int)dStirrupSpace;

                        // side-bar 설계
                        CalcSiedBar(ref secBar_bot, beamCode, barIdEnd, H, bemSecAsRec, dRho);

                        if (iSectionPos == 1)
                        {
                            bemRebarRec.SecBar_Left = secBar_bot;
                        }
                        else if (iSectionPos == 2)
                        {
                            bemRebarRec.SecBar_Center = secBar_bot;
                        }
                        else if (iSectionPos == 3)
                        {
                            bemRebarRec.SecBar_Right = secBar_bot;
                        }
                    }
                }

                // 사이드 바의 개수를 맞춰주기
                if (null != bemRebarRec.SecBar_Left && null != bemRebarRec.SecBar_Center && null != bemRebarRec.SecBar_Right)
                {
                    // Side-bar adjustment runs only when all three sections were built.
                    bemRebarRec.AdjustSideBar();
                }

                bemRebarRec.ArrangeInfo = strArrangeInformation;

                return bemRebarRec;
            }
            catch (Exception se)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting beam {0} rebar error, please check :", iSpanID) +
                                             System.Environment.NewLine + se.ToString());
            }

            return null;
        }

        /// <summary>
        /// Builds a fallback BeamRebar for a span with no stored rebar, so ApplyLimitaion has
        /// something to check. One diameter name serves every main bar and the stirrup, the first
        /// grade from GetRebarFyList serves every bar, and the bar count is the code minimum for
        /// the width, capped at the maximum that fits in one layer.
        /// </summary>
        private BeamRebar GetMiniumRebar(int key)
        {
            BemSpan bemSpan = null;
            DBManager.Instance.GetBemSpan(key, ref bemSpan);
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            string rebar1 = rebarRef.GetDiaName(10);
            string rebar2 = rebarRef.GetDiaName(10);

            BarSection barsec = null;
            DBManager.Instance.GetBarSection(bemSpan.SecID, ref barsec);

            double dSectionWidth = barsec.GetMaxWidth();
            double dSectionHeight = barsec.GetMaxHeight();

            int iDia_Lay1 = ParaManager.Instance.GetBarDia(rebar1);
            int iDia_LayRest = ParaManager.Instance.GetBarDia(rebar2);
            // The inner cover is used for both covers in the maximum-count check.
            int Cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int iMainNumMin = RebarCode_IT.INST.MainRebarMinNum_Beam_Rec(iDia_Lay1, iDia_Lay1, iDia_LayRest, dSectionWidth, Cover);
            int iMainNumMax = RebarCode_IT.INST.MainRebarMaxNum_Beam(iDia_Lay1, iDia_LayRest, dSectionWidth, Cover, Cover);

            // If the minimum count exceeds what fits in one layer, it is lowered to that maximum.
            if (iMainNumMin > iMainNumMax)
                iMainNumMin = iMainNumMax;

            List<string> rebarnameList;
            ParaManager.Instance.GetRebarFyList(out rebarnameList);

            string strFy = rebarnameList[0];
            BemSecRebarRec bemSecRebarRec = new BemSecRebarRec();
            // Resolves to the private two-diameter builder with bAllowOneAt1stLayer true: one
            // first layer of iMainNumMin bars, where a single bar is allowed, and no later layers
            // because their count is 0.
            DesignMainTopBarByNum_Rectangle(iMainNumMin, iMainNumMax, 0, iMainNumMax, strFy, rebar1, rebar1, true, 20, ref bemSecRebarRec);
            // The bottom goes through the public overload, which passes bAllowOneAt1stLayer false,
            // so a one-bar first layer becomes two corner bars whenever more than one bar fits.
            DesignMainBotBarByNum_Rectangle(iMainNumMin, iMainNumMax, 0, iMainNumMax, strFy, rebar1, rebar1, 20, ref bemSecRebarRec);
            bemSecRebarRec.StirrupBar.Dia = rebar2;
            bemSecRebarRec.StirrupBar.Grade = strFy;
            // Spacing 0 marks it unset; ApplyLimitaion replaces a 0 spacing with the computed
            // maximum, which also makes it save this rebar.
            bemSecRebarRec.StirrupBar.Legs = iMainNumMin > 1 ? 2 : 1;
            bemSecRebarRec.StirrupBar.Space = 0;

            // isEnd true makes equal top and bottom areas use the top face for the effective
            // height.
            double dEffectiveHeight = GetEffectiveDepth(bemSecRebarRec, dSectionHeight, true);

            bemSecRebarRec.SideBar.Grade = strFy;
            // The record serves as its own side-bar grade source and secAs is null, so CalcSiedBar
            // keeps the grade set just above.
            CalcSiedBar(ref bemSecRebarRec, ParaManager.Instance.BeamCode, bemSecRebarRec, dSectionHeight, null, dEffectiveHeight);

            // Each of the left, center and right sections is a separate BemSecRebarRec built from
            // the same template record.
            BeamRebar beamRebar = new BeamRebar(new BemSecRebarRec(bemSecRebarRec), new BemSecRebarRec(bemSecRebarRec), new BemSecRebarRec(bemSecRebarRec), true);
            return beamRebar;
        }

        /// <summary>
        /// 기존 보 철근에 대해 side-bar를 설계한다.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle_SideBar(int iSpanID)
        {
            // Recomputes side bars on a span's stored rebar without touching its main bars or
            // stirrups; the depth for each section comes from the required areas in BeamAs and the
            // per-floor diameters. Returns null when the span has no stored rebar or required
            // areas, when floor settings or rebar names are missing, or after a reported
            // exception.
            if (!DBManager.Instance.ExistBemSpan(iSpanID))
                return null;

            try
            {
                BeamRebar beamRebar = null;
                if (!DBManager.Instance.GetBeamRebar(iSpanID, ref beamRebar))
                    return null;

                BeamCode beamCode = ParaManager.Instance.BeamCode;

                BemSpan beamspan = null;
                BarSection section = null;
                BeamAs beamAs = null;
                Material mat = null;
                DBManager.Instance.GetBemSpan(iSpanID, ref beamspan);
                DBManager.Instance.GetMaterial(beamspan.MatID, ref mat);
                int iFloor = Const.GetFloorFromUniqueID(iSpanID);

                DBManager.Instance.GetBarSection(beamspan.SecID, ref section);

                // Unlike the full design, a span without stored required areas is skipped rather
                // than given a default BeamAs.
                if (!DBManager.Instance.GetBeamAs(iSpanID, ref beamAs))
                    return null;

                // The stored left section supplies the side-bar grade for all three sections.
                BemSecRebarRec barIdEnd = beamRebar.SecBar_Left as BemSecRebarRec;


                string strBarGrd = beamAs.SecAs_Center.MainBarGrade;
                string strStirrupbarGrd = beamAs.SecAs_Center.StirrupGrade;
                // Strengths are set from the center section here as well, so the shared _fc and
                // _fy follow the last span processed by either design path.
                _fy = ParaManager.Instance.GetRebarFy(strBarGrd);
                _fc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);
                _fy_stirrup = ParaManager.Instance.GetRebarFy(strStirrupbarGrd);
                double B = section.GetMaxWidth();
                double H = section.GetMaxHeight();
                double dArea_Effective = 0;

                double dEffectiveHeight = 0.0;

                string strMainDia_CornerLay1 = string.Empty;
                string strMainDia_MiddleLay1 = string.Empty;
                string strMainDia_LayRest = string.Empty;
                double dOneMainBarAs_CornerLay1 = 0.0;
                double dOneMainBarAs_MiddleLay1 = 0.0;

                int iMainBarDia = 0;
                int iMainBarDia_CornerLay1 = 0;
                int iMainBarDia_MiddleLay1 = 0;
                int iMainBarDia_LayRest = 0;

                if (EntityKindFinder.IsBeam(beamspan.Kind))
                {
                    if (!beamCode.BemDiameters_Auto.Contains(iFloor))
                    {
                        return null;
                    }
                    strMainDia_CornerLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][0]);
                    strMainDia_MiddleLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][2]);
                    strMainDia_LayRest = ParaManager.Instance.GetNeutralRebar(beamCode.BemDiameters_Auto[iFloor][3]);
                }
                else if (EntityKindFinder.IsGirder(beamspan.Kind))
                {
                    if (!beamCode.GirderDiameters_Auto.Contains(iFloor))
                    {
                        return null;
                    }
                    strMainDia_CornerLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][0]);
                    strMainDia_MiddleLay1 = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][2]);
                    strMainDia_LayRest = ParaManager.Instance.GetNeutralRebar(beamCode.GirderDiameters_Auto[iFloor][3]);
                }
                else
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting column {0} rebar... unknown member's kind. please check!", iSpanID));
                    return null;
                }

                if (!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1))
                {
                    return null;
                }
                dOneMainBarAs_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].As;
                iMainBarDia_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1))
                {
                    return null;
                }
                dOneMainBarAs_MiddleLay1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].As;
                iMainBarDia_MiddleLay1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
                iMainBarDia = iMainBarDia_CornerLay1;

                if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                {
                    return null;
                }
                iMainBarDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

                int iCover_Inner = beamCode.Cover_Inner;
                int iCover_Outer = beamCode.Cover_Outer;
                int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iMainBarDia_LayRest, B, iCover_Inner, iCover_Outer);
                int _iMainRebarMaxNum_MiddleLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_MiddleLay1, iMainBarDia_LayRest, B, iCover_Inner, iCover_Outer);

                double dTorqueTopDes = 0;

                // Left, Center, Right
                for (int iSectionPos = 1; iSectionPos <= 3; iSectionPos++)
                {
                    BemSecAsRec bemSecAsRec = null;

                    switch (iSectionPos)
                    {
                        case 1:
                            bemSecAsRec = beamAs.SecAs_Left as BemSecAsRec;
                            break;
                        case 2:
                            bemSecAsRec = beamAs.SecAs_Center as BemSecAsRec;
                            break;
                        case 3:
                            bemSecAsRec = beamAs.SecAs_Right as BemSecAsRec;
                            break;
                    }

                    double dAreaTopTens = bemSecAsRec.As_Top;
                    double dAreaBotTens = bemSecAsRec.As_Bot;

                    int iCover_Inner2 = beamCode.Cover_Inner;
                    double dCentDist2 = iCover_Inner2 + RebarCode_IT.INST.GetBarDia(iMainBarDia_LayRest) + RebarCode_IT.INST.GetBarDia(iMainBarDia_CornerLay1) / 2.0;
                    double dSpace_Lay1 = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia);
                    double dSpace_LayRest = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_MiddleLay1);

                    // 인장철근 정보가 압축정보보다 많은 경우 단면 검토.
                    if (dAreaTopTens > dAreaBotTens || MathLib.Constants.Equals(dAreaTopTens, dAreaBotTens) && iSectionPos != 2)
                    {
                        // Same tension-face choice as the full design: larger top area, or equal
                        // areas at an end section.
                        dArea_Effective = GetEffectiveSectionArea(B, H, dAreaTopTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_MiddleLay1, _iMainRebarMaxNum_CornerLay1,
                                                                  _iMainRebarMaxNum_MiddleLay1, dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        dEffectiveHeight = GetEffectiveHeight(H, dAreaBotTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_MiddleLay1, _iMainRebarMaxNum_CornerLay1, _iMainRebarMaxNum_MiddleLay1,
                                                              dCentDist2, dSpace_Lay1, dSpace_LayRest);

                        dTorqueTopDes = dAreaTopTens > dTorqueTopDes ? dAreaTopTens : dTorqueTopDes;
                    }
                    else
                    {
                        dArea_Effective = GetEffectiveSectionArea(B, H, dAreaBotTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_MiddleLay1, _iMainRebarMaxNum_CornerLay1,
                                                                  _iMainRebarMaxNum_MiddleLay1, dCentDist2, dSpace_Lay1, dSpace_LayRest);
                        dEffectiveHeight = GetEffectiveHeight(H, dAreaTopTens, dOneMainBarAs_CornerLay1, dOneMainBarAs_MiddleLay1, _iMainRebarMaxNum_CornerLay1, _iMainRebarMaxNum_MiddleLay1,
                                                              dCentDist2, dSpace_Lay1, dSpace_LayRest);
                    }

                    // The fresh record is replaced by the stored section for the position, so
                    // CalcSiedBar edits the side bars of the stored rebar's own section objects.
                    BemSecRebarRec bemSecRebarRec = new BemSecRebarRec();

                    if (iSectionPos == 1)
                    {
                        bemSecRebarRec = beamRebar.SecBar_Left as BemSecRebarRec;
                    }
                    else if (iSectionPos == 2)
                    {
                        bemSecRebarRec = beamRebar.SecBar_Center as BemSecRebarRec;
                    }
                    else if (iSectionPos == 3)
                    {
                        bemSecRebarRec = beamRebar.SecBar_Right as BemSecRebarRec;
                    }

                    // 사이드 철근 설계.
                    double dRho = dArea_Effective / B;
                    CalcSiedBar(ref bemSecRebarRec, beamCode, barIdEnd, H, bemSecAsRec, dRho);

                }

                // 사이드 철근 재조정.
                beamRebar.AdjustSideBar();

                return beamRebar;
            }
            catch (Exception se)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("selecting beam {0} rebar error, please check :", iSpanID) +
                                             System.Environment.NewLine + se.ToString());
            }

            return null;
        }


        /// <summary>
        /// Side Bar를 계산을 통해 설계한다.
        /// </summary>
        private void CalcSiedBar(ref BemSecRebarRec bemSecRebarRec, BeamCode beamCode, BemSecRebarRec rebar, double H,
                                    BemSecAsRec secAs, double dEffectiveHeight)
        {
            // The side-bar count comes from RebarCode_IT.SideBarMinNum using the height H, the
            // depth argument, the arrangement range for this section and the larger of the top and
            // bottom main-bar areas. The diameter is always the code setting BeamSideBarDia, which
            // must exist in the rebar table.
            string strDia = beamCode.BeamSideBarDia;
            int iDia = ParaManager.Instance.Rebars[strDia].Dia;

            double dArea = GetTensMainRebarArea(bemSecRebarRec);
            double dSideBarArrangementRange = RebarCode_IT.INST.SideBarArrangementRange(H, bemSecRebarRec);
            int iBarNum = RebarCode_IT.INST.SideBarMinNum(iDia, H, dEffectiveHeight, dSideBarArrangementRange, dArea);
            // Grade comes from the reference record's side bar when it has one, otherwise from the
            // section's stirrup grade, so secAs may be null only when rebar provides a side bar.
            bemSecRebarRec.SideBar.Grade = rebar != null && rebar.SideBar != null ? rebar.SideBar.Grade : secAs.StirrupGrade;
            bemSecRebarRec.SideBar.Dia = strDia;
            bemSecRebarRec.SideBar.Num = iBarNum;
            
            // Width-support bar diameter and spacing are copied from the code settings, the
            // spacing truncated to an int.
            bemSecRebarRec.WidthSupportBarDia = (beamCode.Dia_WidthSupportBarBeam);
            bemSecRebarRec.WidthSupportBarSpace = (int)(beamCode.Space_WidthSupportBarBeam);

            if (bemSecRebarRec.SideBar.Num == 0)
            {
                bemSecRebarRec.SideBar.Dia = strDia;
            }
        }

        /// <summary>
        /// Snaps a spacing down to a preferred value. Above the last entry it rounds down to a
        /// multiple of 50, e.g. 437 gives 400; otherwise it returns the entry just below the first
        /// entry greater than the spacing. With {100, 150, 200}, 175 gives 150, 200 stays 200, and
        /// 80 stays 80 because no entry lies below it.
        /// </summary>
        private double GetListHoopSpace(double space)
        {
            double resultSpace = space;
            int iCount = _spcingList.Count;

            // Requires at least one entry in the spacing list.
            double dMaxWidth = _spcingList[iCount - 1];

            if (space > dMaxWidth)
            {
                resultSpace = Math.Floor(space / 50) * 50;
            }
            else
            {
                for (int i = 0; i < iCount; i++)
                {
                    if (resultSpace < _spcingList[i])
                    {
                        resultSpace = i - 1 > -1 ? _spcingList[i - 1] : resultSpace;
                        break;
                    }
                }
            }

            return resultSpace;
        }

        /// <summary>
        /// Single-diameter overload that passes bAllowOneAt1stLayer false.
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum, int iMainMaxNum, string strMainGrade, string strMainDia, ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainTopBarByNum_Rectangle(iTopSumNum, iMainMaxNum, strMainGrade, strMainDia, false, ref bemSecRebarRec);
        }

        /// <summary>
        /// Splits iTopSumNum bars of one diameter into layers of at most iMainMaxNum, appending one
        /// corner, one middle and one spacing entry per layer; a layer of two or more bars has two
        /// corners and the rest as middles. E.g. 7 bars with a maximum of 4 give layers 2+2 and
        /// 2+1. Returns false only for a zero maximum, an empty or unknown diameter, or a null
        /// record; a zero total adds nothing and returns true.
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum, int iMainMaxNum, string strMainGrade, string strMainDia, bool bAllowOneAt1stLayer, ref BemSecRebarRec bemSecRebarRec)
        {
            if (iMainMaxNum == 0)
                return false;
            if (strMainDia == string.Empty)
                return false;
            if (null == bemSecRebarRec)
                return false;

            if (!ParaManager.Instance.Rebars.Contains(strMainDia))
                return false;

            int iDia = ParaManager.Instance.Rebars[strMainDia].Dia;
            int iSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia);

            RebarStruc rebarStruc = null;
            int iRemainRebarNum, iTopNum1stLayer, iTopNum2ndLayer;
            iRemainRebarNum = iTopSumNum;

            int iLayer = 0;

            while (iRemainRebarNum > 0)
            {
                int iTopNumArranged = iRemainRebarNum > iMainMaxNum ? iMainMaxNum : iRemainRebarNum;

                iTopNum1stLayer = 0;
                iTopNum2ndLayer = 0;

                ++iLayer;

                // A layer of one bar follows RebarOnlyOneInSecondLayerMethod. Method 1 gives two
                // corners in the first layer when more than one fits and one is not allowed,
                // otherwise one corner. Method 2 gives two corners in those same first-layer
                // cases, otherwise one middle bar. Method 3 gives two corners only in a later
                // layer, otherwise one middle bar. Any other setting appends a layer with no bars.
                if (iTopNumArranged == 1)
                {
                    // 한개만 남을 경우
                    switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:
                            iTopNum1stLayer = iLayer == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 2 : 1;
                            iTopNum2ndLayer = 0;
                            break;
                        case 2:
                            iTopNum1stLayer = iLayer == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iLayer == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
						case 3:
							if (iLayer > 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer)
							{
								iTopNum1stLayer = 2;
								iTopNum2ndLayer = 0;
							}
							else
							{
								iTopNum1stLayer = 0;
								iTopNum2ndLayer = 1;
							}
							break;
                    }
                }
                else
                {
                    iTopNum1stLayer = 2;
                    iTopNum2ndLayer = iTopNumArranged - 2;
                }
                rebarStruc = new RebarStruc(strMainGrade, strMainDia, iTopNum1stLayer);
                bemSecRebarRec.CornerBar_Top.Add(rebarStruc);
                rebarStruc = new RebarStruc(strMainGrade, strMainDia, iTopNum2ndLayer);
                bemSecRebarRec.MiddleBar_Top.Add(rebarStruc);
                bemSecRebarRec.TopBarSpace.Add(iSpace);

                // The full maximum is subtracted even when fewer bars were placed, so the loop
                // ends after the last partial layer.
                iRemainRebarNum -= iMainMaxNum;
            }
            return true;
        }

        /// <summary>
        /// Returns true for every section; only GetArea is called on barSec.
        /// </summary>
        public bool CheckSectionRebar(BarSection barSec, BemSecRebar bemsecrebar, ref string strWarning)
        {
            barSec.GetArea();


            return true;
        }

        /// <summary>
        /// Area of the effective section, B times the single-diameter effective height; e.g. B 300
        /// and height 522 give 156600.
        /// </summary>
        public double GetEffectiveSectionArea(double B, double H, double dTensAs, double dOneMainBarAs,
                                 int iMainMaxNum, double d1LayerDist, double dSpaceMin)
        {
            double h = GetEffectiveHeight(H, dTensAs, dOneMainBarAs, iMainMaxNum, d1LayerDist, dSpaceMin);
            double dEffectiveSecArea = B * h;
            return dEffectiveSecArea;
        }

        // 유효단면깊이를 산정
        public double GetEffectiveHeight(double H, double dTensAs, double dOneMainBarAs,
                                         int iMainMaxNum, double d1LayerDist, double dSpaceMin)
        {
            // Bar count is the required area over one bar's area rounded up, and layer count that
            // number over the per-layer maximum rounded up. Each layer holds the maximum until
            // fewer remain, sits dSpaceMin deeper than the one before, and the result is the
            // area-weighted mean distance from the far face. E.g. H 600, distance 61, 2000 over
            // 387 gives 6 bars as 4 at 539 and 2 at 489 with spacing 50, so (4*539 + 2*489) / 6 =
            // 522.3.
            int iAvailRebarNum = (int)Math.Ceiling(Math.Round(dTensAs / dOneMainBarAs, 3));
            int iLayer = (int)Math.Ceiling(Math.Round((double)(iAvailRebarNum / (double)iMainMaxNum), 1));
            double dTotMomentArm = 0;
            double dTotAvailMomentArm = 0;
            for (int iLay = 0; iLay < iLayer; iLay++)
            {
                int iOwnMainNum = (iAvailRebarNum / iMainMaxNum) > 0 ? iMainMaxNum : iAvailRebarNum;
                double dOwnAs = dOneMainBarAs * iOwnMainNum;
                double dOwnDist = H - d1LayerDist - (dSpaceMin * (iLay));

                iAvailRebarNum -= iMainMaxNum;
                dTotMomentArm += dOwnAs * dOwnDist;
                dTotAvailMomentArm += dOwnAs;
            }

            double dEffectiveHeight = dTotMomentArm / dTotAvailMomentArm;
            // With no required area the division is 0/0; that, an infinite or a negative result
            // falls back to H minus the first-layer distance, 539 in the example.
            if (double.IsNaN(dEffectiveHeight) || double.IsInfinity(dEffectiveHeight) || dEffectiveHeight < 0)
            {
                dEffectiveHeight = H - d1LayerDist;
            }

            return dEffectiveHeight;
        }

        private void CheckBeamRebarArrangementRule(ref double dTensAs, ref double dCompAs,
                                                   ref string strArrangeInformation, double B, double dArea_Effective, double dCompRebarCentDist,
                                                   int iSpanID, int iSectionPos)
        {
            double dTensRebarMin = GetTensRebarMinimumArea(dArea_Effective, dTensAs);
            double dTensRebarMax = GetTensRebarMaximumArea(dArea_Effective, B);
        }

        /// <summary>
        /// Takes the larger of 0.8*sqrt(fc)/fy and 14/fy times the effective area, then at most
        /// four thirds of the required area. With fc 210 and fy 3100 the second term governs at
        /// 0.004516 per unit area; an effective area of 1620 gives 7.32, and a requirement of 5
        /// caps it at 6.67.
        /// </summary>
        private double GetTensRebarMinimumArea(double dArea_Effective, double As_req)
        {
            double As_1 = 0.8 * Math.Sqrt(_fc) / _fy *
                                       dArea_Effective;
            double As_2 = 14 / _fy * dArea_Effective;
            double As = System.Math.Max(As_1, As_2);
            double As_min = System.Math.Min(As, As_req * 4.0 / 3.0);
            return As_min;
        }

        /// <summary>
        /// Adds a compression-steel term to the balanced-ratio limit: a is the effective area over
        /// the width, the compression stress is 6120 - d_p / a * (6120 + fy) capped at fy, and the
        /// limit ratio is 0.75 times r_cb plus the compression ratio times that stress over fy.
        /// </summary>
        private double GetTensRebarMaximumArea(double dArea_Effective, double bw, double d_p, double As_comp)
        {
            double a = dArea_Effective / bw;
            double β1 = 0.85;
            double r_cb = 0.85 * β1 * _fc / _fy * 6120 / (6120 + _fy);
            double rho_Comp = As_comp / dArea_Effective;
            double fs_comp = Math.Min(6120 - d_p / a * (6120 + _fy), _fy);
            double rho_max = 0.75 * r_cb + rho_Comp * fs_comp / _fy;
            double dAsMaxTu = rho_max * dArea_Effective;
            return dAsMaxTu;
        }

        /// <summary>
        /// 사각형 단면의 인장철근 최대 면적을 산정한다.
        /// </summary>
        private double GetTensRebarMaximumArea(double dArea_Effective, double bw)
        {
            // The limit is 0.75 times r_cb, with β1 fixed at 0.85, times the effective area; for
            // fc 210 and fy 3100, r_cb = 0.7225 * 210 / 3100 * 6120 / 9220 = 0.03249 and the limit
            // ratio is 0.02437.
            double β1 = 0.85;
            double r_cb = 0.85 * β1 * _fc / _fy * 6120 / (6120 + _fy);
            double rho_max = 0.75 * r_cb;
            double dAsMaxTu = rho_max * dArea_Effective;
            return dAsMaxTu;
        }

        /// <summary>
        /// Sums each layer's corner plus middle count times the area of that layer's corner bar,
        /// for top and bottom separately, and returns the larger face; middle bars are counted at
        /// the corner diameter. Middle lists must be at least as long as the corner lists. E.g. top
        /// layers 2+2 and 2+0 of 387 give 2322 against a bottom of 1548, so 2322 is returned.
        /// </summary>
        public double GetTensMainRebarArea(BemSecRebarRec bemSecRebarRec)
        {
            double areaTop = 0;
            int iCnt = bemSecRebarRec.CornerBar_Top.Count;
            for (int i = 0; i < iCnt; i++)
            {
                string strMainDia1 = bemSecRebarRec.CornerBar_Top[i].Dia;
                int iMainNum = bemSecRebarRec.CornerBar_Top[i].Num + bemSecRebarRec.MiddleBar_Top[i].Num;
                areaTop += ParaManager.Instance.Rebars[strMainDia1].As * iMainNum;
            }

            double areaBot = 0;
            iCnt = bemSecRebarRec.CornerBar_Bot.Count;
            for (int i = 0; i < iCnt; i++)
            {
                string strMainDia1 = bemSecRebarRec.CornerBar_Bot[i].Dia;
                int iMainNum = bemSecRebarRec.CornerBar_Bot[i].Num + bemSecRebarRec.MiddleBar_Bot[i].Num;
                areaBot += ParaManager.Instance.Rebars[strMainDia1].As * iMainNum;
            }

            return Math.Max(areaTop, areaBot);
        }

        /// <summary>
        /// B times the two-diameter effective height; both span design methods use this overload.
        /// </summary>
        public double GetEffectiveSectionArea(double B, double H, double dTensAs, double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest,
                                 int iMainMaxNum_Lay1, int iMainMaxNum_LayRest, double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest)
        {
            double h = GetEffectiveHeight(H, dTensAs, dOneMainBarAs_Lay1, dOneMainBarAs_LayRest, iMainMaxNum_Lay1, iMainMaxNum_LayRest, d1LayerDist, dSpaceMin_Lay1, dSpaceMin_LayRest);
            double dEffectiveSecArea = B * h;
            return dEffectiveSecArea;
        }

        public double GetEffectiveHeight(double H, double dTensAs, double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest,
                                         int iMainMaxNum_Lay1, int iMainMaxNum_LayRest, double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest)
        {
            // The first layer takes the required area over one first-layer bar, rounded up and
            // capped at its maximum; the area left goes to later-layer bars. E.g. 2000 over 387
            // gives 6, capped to 4, leaving 2000 - 1548 = 452, which needs 2 later bars of 387.
            int iAvailRebarNum = (int)Math.Ceiling(Math.Round(dTensAs / dOneMainBarAs_Lay1, 3));
            iAvailRebarNum = iAvailRebarNum > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iAvailRebarNum;

            double dTensAs2 = dTensAs - iAvailRebarNum * dOneMainBarAs_Lay1;

            if (dTensAs2 < 0)
            {
                dTensAs2 = 0;
            }

            int iAvailRebarNum2 = (int)Math.Ceiling(Math.Round(dTensAs2 / dOneMainBarAs_LayRest, 3));
            // iLayer also counts the first layer, so it only bounds the later-layer loop, which
            // also stops as soon as no bars remain.
            int iLayer = (int)Math.Ceiling(Math.Round((double)(iAvailRebarNum / (double)iMainMaxNum_Lay1), 1))
                         + (int)Math.Ceiling(Math.Round((double)(iAvailRebarNum2 / (double)iMainMaxNum_LayRest), 1));
            double dTotMomentArm = 0;
            double dTotAvailMomentArm = 0;

            int iOwnMainNum;
            double dOwnAs;
            double dOwnDist;

            int iAvailRebarNum_L = iAvailRebarNum;
            int iMainMaxNum_L = iMainMaxNum_Lay1;
            double dOneMainBarAs_L = dOneMainBarAs_Lay1;

            // The first layer sits at H minus d1LayerDist with its own bar count, since that count
            // is already capped at its maximum.
            iOwnMainNum = iAvailRebarNum_L / iMainMaxNum_L > 0 ? iMainMaxNum_L : iAvailRebarNum_L;
            dOwnAs = dOneMainBarAs_L * iOwnMainNum;
            dOwnDist = H - d1LayerDist;

            dTotMomentArm += dOwnAs * dOwnDist;
            dTotAvailMomentArm += dOwnAs;

            // Later layers start one first-layer spacing deeper and then step by the later-layer
            // spacing; the reused variables now carry later-layer values. In the example the 2
            // bars sit at 600 - 61 - 50 = 489, giving (4*539 + 2*489) / 6 = 522.3.
            d1LayerDist += dSpaceMin_Lay1;

            iAvailRebarNum_L = iAvailRebarNum2;
            iMainMaxNum_L = iMainMaxNum_LayRest;
            dOneMainBarAs_L = dOneMainBarAs_LayRest;
            dSpaceMin_Lay1 = dSpaceMin_LayRest;

            for (int iLay = 0; iLay < iLayer && iAvailRebarNum_L > 0; iLay++)
            {
                iOwnMainNum = iAvailRebarNum_L / iMainMaxNum_L > 0 ? iMainMaxNum_L : iAvailRebarNum_L;
                dOwnAs = dOneMainBarAs_L * iOwnMainNum;
                dOwnDist = H - d1LayerDist - (dSpaceMin_Lay1 * (iLay));

                iAvailRebarNum_L -= iMainMaxNum_L;
                dTotMomentArm += dOwnAs * dOwnDist;
                dTotAvailMomentArm += dOwnAs;
            }

            double dEffectiveHeight = dTotMomentArm / dTotAvailMomentArm;
            // The fallback uses d1LayerDist after the first-layer spacing was added, e.g. 600 -
            // 111 = 489.
            if (double.IsNaN(dEffectiveHeight) || double.IsInfinity(dEffectiveHeight) || dEffectiveHeight < 0)
            {
                dEffectiveHeight = H - d1LayerDist;
            }

            return dEffectiveHeight;
        }

        // 다단인 경우
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_CornerLay1, int iTopSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest,
                                                    string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            // Public entry for three-diameter layering; a single first-layer bar is never allowed
            // through this overload.
            return DesignMainTopBarByNum_Rectangle(iTopSumNum_CornerLay1, iTopSumNum_MiddleLay1, iMainMaxNum_Lay1, iTopSumNum_LayRest, iMainMaxNum_LayRest,
                                                   strMainGrade, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }

        /// <summary>
        /// Public two-diameter bottom entry with bAllowOneAt1stLayer false; GetMiniumRebar uses it.
        /// </summary>
        public bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_Lay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest,
                                                    string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainBotBarByNum_Rectangle(iBotSumNum_Lay1, iMainMaxNum_Lay1, iBotSumNum_LayRest, iMainMaxNum_LayRest, strMainGrade, strMainDia_Lay1, strMainDia_LayRest,
                                                    false, iMaxAggregateSize, ref bemSecRebarRec);
        }

        /// <summary>
        /// Public three-diameter bottom entry with bAllowOneAt1stLayer false;
        /// DesignBeamSpan_Rectangle and ApplyLimitaion use it.
        /// </summary>
        public bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_CornerLay1, int iBotSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest,
                                                    string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainBotBarByNum_Rectangle(iBotSumNum_CornerLay1, iBotSumNum_MiddleLay1, iMainMaxNum_Lay1, iBotSumNum_LayRest, iMainMaxNum_LayRest,
                                                   strMainGrade, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest, false, iMaxAggregateSize, ref bemSecRebarRec);
        }

        // 다단
        private bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_Lay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest,
                                                    string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            // Builds exactly one first layer of strMainDia_Lay1 bars, capped at iMainMaxNum_Lay1,
            // then as many later layers of strMainDia_LayRest as iTopSumNum_LayRest needs; bars
            // beyond the first-layer maximum are not carried into later layers. A single
            // first-layer bar becomes two corners when more than one fits and bAllowOneAt1stLayer
            // is false, otherwise one middle bar, whatever the method setting.
            if (iMainMaxNum_Lay1 == 0)
                return false;
            if (strMainDia_Lay1 == string.Empty)
                return false;
            if (strMainDia_LayRest == string.Empty)
                return false;
            if (null == bemSecRebarRec)
                return false;

            if (!ParaManager.Instance.Rebars.Contains(strMainDia_Lay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                return false;

            int iDia_Lay1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int iDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            // Each layer's spacing entry is the minimum spacing for that layer's own diameter.
            int iSpace_Lay1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_Lay1);
            int iSpace_LayRest = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_LayRest);

            RebarStruc rebarStruc = null;
            int iRemainRebarNum, iTopNum1stLayer, iTopNum2ndLayer;

            {
                // 1st layer
                iRemainRebarNum = iTopSumNum_Lay1;
                int iLayer = 1;

                int iTopNumArranged = iRemainRebarNum > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iRemainRebarNum;

                iTopNum1stLayer = 0;
                iTopNum2ndLayer = 0;

                if (iTopNumArranged == 1)
                {
                    // 한개만 남을 경우
                    switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 2:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 3:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    iTopNum1stLayer = 2;
                    iTopNum2ndLayer = iTopNumArranged - 2;
                }
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iTopNum1stLayer);
                bemSecRebarRec.CornerBar_Top.Add(rebarStruc);
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iTopNum2ndLayer);
                bemSecRebarRec.MiddleBar_Top.Add(rebarStruc);
                bemSecRebarRec.TopBarSpace.Add(iSpace_Lay1);




                // nnd layer
                iRemainRebarNum = iTopSumNum_LayRest;
                iLayer = 1;

                while (iRemainRebarNum > 0)
                {
                    iTopNumArranged = iRemainRebarNum > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : iRemainRebarNum;

                    iTopNum1stLayer = 0;
                    iTopNum2ndLayer = 0;

                    ++iLayer;

                    // A single later-layer bar depends on the method setting: 1 gives one corner
                    // bar, 2 one middle bar, 3 two corner bars; when only one bar fits per layer,
                    // methods 1 and 3 give one middle bar instead.
                    if (iTopNumArranged == 1)
                    {
                        // 한개만 남을 경우
                        switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                        {
                            case 1:
                                iTopNum1stLayer = iMainMaxNum_LayRest > 1 ? 1 : 0;// 스터럽 안 넘어가게
                                iTopNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                            case 2:
                                iTopNum1stLayer = 0;
                                iTopNum2ndLayer = 1;
                                break;
                            case 3:
                                iTopNum1stLayer = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iTopNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                        }
                    }
                    else
                    {
                        iTopNum1stLayer = 2;
                        iTopNum2ndLayer = iTopNumArranged - 2;
                    }
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iTopNum1stLayer);
                    bemSecRebarRec.CornerBar_Top.Add(rebarStruc);
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iTopNum2ndLayer);
                    bemSecRebarRec.MiddleBar_Top.Add(rebarStruc);
                    bemSecRebarRec.TopBarSpace.Add(iSpace_LayRest);

                    // E.g. 5 later bars with a maximum of 4 make one layer of 2+2 and then a
                    // one-bar layer handled by the rule above.
                    iRemainRebarNum -= iMainMaxNum_LayRest;
                }
            }

            return true;
        }

        // 다단
        private bool DesignMainTopBarByNum_Rectangle(
                                           int iTopSumNum_CornerLay1, int iTopSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iTopSumNum_LayRest, int iMainMaxNum_LayRest,
                                           string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize,
                                           ref BemSecRebarRec bemSecRebarRec)
        {
            // Like the two-diameter builder, but the first layer's corners use
            // strMainDia_CornerLay1 and its middles strMainDia_MiddleLay1, and its size is the
            // requested corner plus middle count capped at iMainMaxNum_Lay1. E.g. 2 corners and 3
            // middles with a maximum of 4 store 2 corners and 2 middles.
            var wrongRebar = (iMainMaxNum_Lay1 == 0 || ((iMainMaxNum_Lay1 < 1) && iMainMaxNum_LayRest > 0));
            if (wrongRebar || strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty || strMainDia_LayRest == string.Empty || null == bemSecRebarRec)
                return false;

            if (!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                return false;

            int iDia_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int iDia_MiddleLay1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int iDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            // The first layer's spacing entry uses the larger of its corner and middle diameters.
            int iDia_Lay1 = Math.Max(iDia_CornerLay1, iDia_MiddleLay1);

            int iSpace_Lay1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_Lay1);
            int iSpace_LayRest = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_LayRest);

            RebarStruc rebarStruc = null;
            int iRemainRebarNum, iTopNum1stLayer, iTopNum2ndLayer;

            {
                // 1st layer
                int iLayer = 1;

                int iTopNumArranged = iTopSumNum_CornerLay1 + iTopSumNum_MiddleLay1 > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iTopSumNum_CornerLay1 + iTopSumNum_MiddleLay1;

                iTopNum1stLayer = 0;
                iTopNum2ndLayer = 0;

                if (iTopNumArranged == 1)
                {
                    // 한개만 남을 경우
                    switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 2:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 3:
                            iTopNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iTopNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    iTopNum1stLayer = 2;
                    iTopNum2ndLayer = iTopNumArranged - 2;
                }
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_CornerLay1, iTopNum1stLayer);
                bemSecRebarRec.CornerBar_Top.Add(rebarStruc);
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, iTopNum2ndLayer);
                bemSecRebarRec.MiddleBar_Top.Add(rebarStruc);
                bemSecRebarRec.TopBarSpace.Add(iSpace_Lay1);




                // nnd layer
                iRemainRebarNum = iTopSumNum_LayRest;
                iLayer = 1;

                while (iRemainRebarNum > 0)
                {
                    // Later layers follow the two-diameter builder's rules, all in
                    // strMainDia_LayRest.
                    iTopNumArranged = iRemainRebarNum > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : iRemainRebarNum;

                    iTopNum1stLayer = 0;
                    iTopNum2ndLayer = 0;

                    ++iLayer;

                    if (iTopNumArranged == 1)
                    {
                        // 한개만 남을 경우
                        switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                        {
                            case 1:
                                iTopNum1stLayer = iMainMaxNum_LayRest > 1 ? 1 : 0; // 스터럽 안 넘어가게
                                iTopNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                            case 2:
                                iTopNum1stLayer = 0;
                                iTopNum2ndLayer = 1;
                                break;
                            case 3:
                                iTopNum1stLayer = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iTopNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                        }
                    }
                    else
                    {
                        iTopNum1stLayer = 2;
                        iTopNum2ndLayer = iTopNumArranged - 2;
                    }
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iTopNum1stLayer);
                    bemSecRebarRec.CornerBar_Top.Add(rebarStruc);
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iTopNum2ndLayer);
                    bemSecRebarRec.MiddleBar_Top.Add(rebarStruc);
                    bemSecRebarRec.TopBarSpace.Add(iSpace_LayRest);

                    iRemainRebarNum -= iMainMaxNum_LayRest;
                }
            }

            return true;
        }

        private bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_Lay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest,
                                                    string strMainGrade, string strMainDia_Lay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            // Bottom counterpart of the two-diameter top builder, filling CornerBar_Bot,
            // MiddleBar_Bot and BotBarSpace by the same first-layer and later-layer rules.
            if (iMainMaxNum_Lay1 == 0)
                return false;
            if (strMainDia_Lay1 == string.Empty)
                return false;
            if (strMainDia_LayRest == string.Empty)
                return false;
            if (null == bemSecRebarRec)
                return false;

            if (!ParaManager.Instance.Rebars.Contains(strMainDia_Lay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                return false;

            int iDia_Lay1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int iDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            int iSpace_Lay1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_Lay1);
            int iSpace_LayRest = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_LayRest);

            RebarStruc rebarStruc = null;
            int iRemainRebarNum, iBotNum1stLayer, iBotNum2ndLayer;

            {
                // 1st layer
                iRemainRebarNum = iBotSumNum_Lay1;
                int iLayer = 1;

                int iBotNumArranged = iRemainRebarNum > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iRemainRebarNum;

                iBotNum1stLayer = 0;
                iBotNum2ndLayer = 0;

                if (iBotNumArranged == 1)
                {
                    // 한개만 남을 경우
                    switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 2:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 3:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    iBotNum1stLayer = 2;
                    iBotNum2ndLayer = iBotNumArranged - 2;
                }
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iBotNum1stLayer);
                bemSecRebarRec.CornerBar_Bot.Add(rebarStruc);
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iBotNum2ndLayer);
                bemSecRebarRec.MiddleBar_Bot.Add(rebarStruc);
                bemSecRebarRec.BotBarSpace.Add(iSpace_Lay1);




                // nnd layer
                iRemainRebarNum = iBotSumNum_LayRest;
                iLayer = 1;

                while (iRemainRebarNum > 0)
                {
                    iBotNumArranged = iRemainRebarNum > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : iRemainRebarNum;

                    iBotNum1stLayer = 0;
                    iBotNum2ndLayer = 0;

                    ++iLayer;

                    if (iBotNumArranged == 1)
                    {
                        // 한개만 남을 경우
                        switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                        {
                            case 1:
                                iBotNum1stLayer = iMainMaxNum_LayRest > 1 ? 1 : 0;// 스터럽 안 넘어가게
                                iBotNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                            case 2:
                                iBotNum1stLayer = 0;
                                iBotNum2ndLayer = 1;
                                break;
                            case 3:
                                iBotNum1stLayer = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iBotNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                        }
                    }
                    else
                    {
                        iBotNum1stLayer = 2;
                        iBotNum2ndLayer = iBotNumArranged - 2;
                    }
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iBotNum1stLayer);
                    bemSecRebarRec.CornerBar_Bot.Add(rebarStruc);
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iBotNum2ndLayer);
                    bemSecRebarRec.MiddleBar_Bot.Add(rebarStruc);
                    bemSecRebarRec.BotBarSpace.Add(iSpace_LayRest);

                    iRemainRebarNum -= iMainMaxNum_LayRest;
                }
            }

            return true;
        }

        // 다단
        private bool DesignMainBotBarByNum_Rectangle(
                                           int iBotSumNum_CornerLay1, int iBotSumNum_MiddleLay1, int iMainMaxNum_Lay1, int iBotSumNum_LayRest, int iMainMaxNum_LayRest,
                                           string strMainGrade, string strMainDia_CornerLay1, string strMainDia_MiddleLay1, string strMainDia_LayRest, bool bAllowOneAt1stLayer, int iMaxAggregateSize,
                                           ref BemSecRebarRec bemSecRebarRec)
        {
            // Bottom counterpart of the three-diameter top builder; its callers pass either a
            // fresh record or one whose bottom layers were just cleared, so the appended layers
            // form the whole bottom.
            if (iMainMaxNum_Lay1 == 0 || ((iMainMaxNum_Lay1 < 1) && iMainMaxNum_LayRest > 0) || strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty || strMainDia_LayRest == string.Empty || null == bemSecRebarRec)
                return false;

            if (!ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1))
                return false;
            if (!ParaManager.Instance.Rebars.Contains(strMainDia_LayRest))
                return false;

            int iDia_CornerLay1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int iDia_MiddleLay1 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int iDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            int iDia_Lay1 = Math.Max(iDia_CornerLay1, iDia_MiddleLay1);

            int iSpace_Lay1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_Lay1);
            int iSpace_LayRest = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia_LayRest);

            RebarStruc rebarStruc = null;
            int iRemainRebarNum, iBotNum1stLayer, iBotNum2ndLayer;

            {
                // 1st layer
                int iLayer = 1;

                int iBotNumArranged = iBotSumNum_CornerLay1 + iBotSumNum_MiddleLay1 > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 : iBotSumNum_CornerLay1 + iBotSumNum_MiddleLay1;

                iBotNum1stLayer = 0;
                iBotNum2ndLayer = 0;

                if (iBotNumArranged == 1)
                {
                    // 한개만 남을 경우
                    switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 2:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                        case 3:
                            iBotNum1stLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                            iBotNum2ndLayer = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            break;
                    }
                }
                else
                {
                    iBotNum1stLayer = 2;
                    iBotNum2ndLayer = iBotNumArranged - 2;
                }
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_CornerLay1, iBotNum1stLayer);
                bemSecRebarRec.CornerBar_Bot.Add(rebarStruc);
                rebarStruc = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, iBotNum2ndLayer);
                bemSecRebarRec.MiddleBar_Bot.Add(rebarStruc);
                bemSecRebarRec.BotBarSpace.Add(iSpace_Lay1);




                // nnd layer
                iRemainRebarNum = iBotSumNum_LayRest;
                iLayer = 1;

                while (iRemainRebarNum > 0)
                {
                    iBotNumArranged = iRemainRebarNum > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : iRemainRebarNum;

                    iBotNum1stLayer = 0;
                    iBotNum2ndLayer = 0;

                    ++iLayer;

                    if (iBotNumArranged == 1)
                    {
                        // 한개만 남을 경우
                        switch (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                        {
                            case 1:
                                iBotNum1stLayer = iMainMaxNum_LayRest > 1 ? 1 : 0;// 스터럽 안 넘어가게
                                iBotNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                            case 2:
                                iBotNum1stLayer = 0;
                                iBotNum2ndLayer = 1;
                                break;
                            case 3:
                                iBotNum1stLayer = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iBotNum2ndLayer = iMainMaxNum_LayRest > 1 ? 0 : 1;
                                break;
                        }
                    }
                    else
                    {
                        iBotNum1stLayer = 2;
                        iBotNum2ndLayer = iBotNumArranged - 2;
                    }
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iBotNum1stLayer);
                    bemSecRebarRec.CornerBar_Bot.Add(rebarStruc);
                    rebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iBotNum2ndLayer);
                    bemSecRebarRec.MiddleBar_Bot.Add(rebarStruc);
                    bemSecRebarRec.BotBarSpace.Add(iSpace_LayRest);

                    iRemainRebarNum -= iMainMaxNum_LayRest;
                }
            }

            return true;
        }

        /// <summary>
        /// 보의 스터럽 디자인
        /// </summary>
        /// <param name="nMaxStirrupLegs">스터럽을 배근 할 수 있는 최대 다리수</param>
        /// <param name="iSectionPos">단면 위치 (1: 좌측, 2: 중앙, 3: 우측)</param>
        /// <returns>조건을 만족하는 배근을 찾지 못하면 false</returns>
        public bool DesignStirrup(BeamRebar beamrebar, double b, double d,
                                  string strMainDia_Lay1, string strMainDia_LayRest, string strStirrupDia, int nMaxStirrupLegs, int iSectionPos, ref int nStirrupLegs, ref double dStirrupSpace, ref string strArrangeInformation, double reqAst)
        {
            // Picks stirrup spacing and legs so that 1000 / spacing * one bar area * legs reaches
            // reqAst. It starts at the code maximum spacing for depth d and width b, snaps to the
            // preferred list and lowers by 25 until the requirement is met; failing that it fixes
            // the smallest preferred spacing and raises legs in steps of two up to
            // nMaxStirrupLegs. Returns false if both searches fail, leaving 2 legs at that
            // smallest spacing.
            int iSeismicType = ParaManager.Instance.SeismicType;

            bool checkFind = false;

            BemSecRebarRec bemSecRebarRec = null;
              
            if (iSectionPos == 1)
            {
                bemSecRebarRec = beamrebar.SecBar_Left as BemSecRebarRec;
            }
            else if (iSectionPos == 3)
            {
                bemSecRebarRec = beamrebar.SecBar_Right as BemSecRebarRec;
            }
            else if (iSectionPos == 2)
            {
                bemSecRebarRec = beamrebar.SecBar_Center as BemSecRebarRec;
            }

            int iDia_Lay1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int iDia_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            int iStirrupBarDia = ParaManager.Instance.Rebars[strStirrupDia].Dia;

            nStirrupLegs = 2;                  // 인장부 다리수
            dStirrupSpace = null == bemSecRebarRec ? 300 : bemSecRebarRec.StirrupBar.Space;     // 인장부 간격
            double dBarAs_Tens = ParaManager.Instance.GetBarAs(iStirrupBarDia);
            // The maximum-spacing rule receives true for the end positions 1 and 3 and false for
            // the center.
            bool bConSectionRebar = iSectionPos != 2;

            // 가장 작은 주근 직경으로 계산한 최대 간격 찾기
            int iMinDia = Math.Min(iDia_Lay1, iDia_LayRest);
            // Av is the area of the two starting legs, which the maximum-spacing rule receives.
            double Av = dBarAs_Tens * nStirrupLegs;

            double dMaxStirrSpace = RebarCode_IT.INST.StirrupMaxSpace_Beam(d, b, Av, iMinDia, iStirrupBarDia, bConSectionRebar, iSeismicType);

            double minSpace = 0;
            double decreasSpacing = 25;

            // Example with preferred spacings 100 to 300 in steps of 50, a maximum of 275, one bar
            // of 78.5 and reqAst 700: 275 snaps to 250 giving 628, too little; 225 snaps to 200
            // giving 785, which is accepted.
            double space = dMaxStirrSpace;
            while (space > minSpace)
            {
                space = GetListHoopSpace(space);

                if (MathLib.Constants.EqualGreaterthan(1000 / space * dBarAs_Tens * nStirrupLegs, reqAst))
                {
                    dStirrupSpace = space;
                    checkFind = true;
                    break;
                }

                // With list gaps of at least 25, stepping down and snapping again moves to the
                // next lower preferred value; below the smallest entry the spacing drops by 25 per
                // pass until it is no longer positive.
                space -= decreasSpacing;
            }

            // 간격으로 모두 해도 안될 경우, 다리수 늘려주기.
            if (!checkFind)
            {
                // If no spacing works, the spacing drops to the smallest preference-list entry.
                // Leg counts from 2 up to nMaxStirrupLegs are then tried.
                double newSpacing = _spcingList[0];
                dStirrupSpace = newSpacing;

                // The leg count is made even before stepping; e.g. with spacing 100, one bar of
                // 78.5 and reqAst 2500, 2 legs give 1570 and 4 give 3140, so 4 is chosen when
                // nMaxStirrupLegs allows it.
                nStirrupLegs = nStirrupLegs - (nStirrupLegs % 2);
                for (int i = nStirrupLegs; i <= nMaxStirrupLegs; i += 2)
                {
                    if (MathLib.Constants.EqualGreaterthan(1000 / newSpacing * dBarAs_Tens * i, reqAst))
                    {
                        nStirrupLegs = i;
                        checkFind = true;
                        break;
                    }
                }
            }
            return checkFind;
        }

        #region 적용제한 사항 처리
        /// <summary>
        /// Runs ApplyLimitaion on every beam span inside one transaction that is always committed,
        /// then lists in a single warning dialog the entity numbers of spans whose stirrup legs
        /// were reduced.
        /// </summary>
        public void ApplyLimitation()
        {
            DBManager.Instance.BeginTransaction("Apply Beam Limitation");
            T_Key_List keys = new T_Key_List();
            DBManager.Instance.GetBemSpanAllKeys(ref keys);
            // Cleared here so the dialog reports only spans changed during this run.
            _memberKeyListStirrupChanged.Clear();
            foreach (int key in keys)
            {
                ApplyLimitaion(key);
            }
            DBManager.Instance.CommitTransaction();

            // 스트럽 수량이 자동으로 변경되었음을 알림
            {
                if (_memberKeyListStirrupChanged.Count > 0)
                {
                    System.Text.StringBuilder msg = new System.Text.StringBuilder();
                    int iNum = 0;
                    msg.AppendLine(TC._K("MEMBNAME_MEMBNUM"));
                    msg.AppendLine();
                    foreach (Int32 key in _memberKeyListStirrupChanged)
                    {
                        iNum = Const.GetEntityNumFromUniqueID(key);
                        msg.AppendLine("  " + iNum.ToString());
                    }
                    msg.AppendLine();
                    msg.AppendLine("**END**");

                    NORBEVIA.UIProcess.Base.WarningMessageDlg.Insatance.ShowDetail(TC._K("WARNING"), TC._K("STIRRUP_NUM_CHANGED"), msg.ToString());
                }
            }
        }

        /// <summary>
        /// Brings one rectangular concrete span up to the limits: stirrup minimum diameter, minimum
        /// main-bar area on the governing face, the other face's share of it, minimum first-layer
        /// bar count, stirrup legs no more than first-layer bars, and maximum stirrup spacing.
        /// Missing rebar is first replaced by GetMiniumRebar, and the rebar is written back only
        /// when something changed.
        /// </summary>
        private void ApplyLimitaion(int key)
        {
            int seismicType = ParaManager.Instance.SeismicType;
            int subType = ParaManager.Instance.SeismicTypeSub;

            BemSpan _entity = null;
            DBManager.Instance.GetBemSpan(key, ref _entity);
            // A secondary seismic element uses the sub type unless the sub type is 3, in which
            // case the main type applies; every other span uses the main type. A resulting type of
            // 3 skips all limits.
            int appliedDesign = _entity.SecondarySeismicElement ? (subType == 3 ? seismicType : subType) : seismicType;

            if (appliedDesign == 3)
                return;

            Material mat = null;
            DBManager.Instance.GetMaterial(_entity.MatID, ref mat);
            // Only material type "C" is checked; all other material types are left alone.
            if (mat.Type != "C")
                return;

            bool _bModified = false;

            BarSection barsection = null;
            DBManager.Instance.GetBarSection(_entity.SecID, ref barsection);

            if (!barsection.IsRecShapeRC())
                return;

            double H = barsection.GetMaxHeight();
            double B = barsection.GetMaxWidth();

            BeamRebar rebarTemp = null;
            if (!DBManager.Instance.GetBeamRebar(key, ref rebarTemp))
            {
                // A span with no stored rebar gets the minimum arrangement, which is saved at the
                // end because its zero stirrup spacing is always replaced below.
                rebarTemp = GetMiniumRebar(key);
            }

            BeamAs as_material = null;
            // Missing required areas become a default "SB" BeamAs, which is stored only if a
            // minimum raises one of its areas.
            if (!DBManager.Instance.GetBeamAs(key, ref as_material))
            {
                as_material = new BeamAs("SB");
            }

            BemSecRebarRec secBarsRec = rebarTemp.SecBar_Left as BemSecRebarRec;
            BemSecRebarRec secBarsRec_mid = rebarTemp.SecBar_Center as BemSecRebarRec;
            BemSecRebarRec secBarsRec_end = rebarTemp.SecBar_Right as BemSecRebarRec;

            // 스터럽 최소 직경 체크
            {
                // Each section's stirrup is raised to the minimum diameter for the design type
                // when it has no diameter or a smaller one.
                string subDia = RebarCode_IT.INST.GetStirrupMinDia_Beam(appliedDesign);
                if (secBarsRec_mid.StirrupBar.Dia == string.Empty || ParaManager.Instance.GetBarDia(secBarsRec_mid.StirrupBar.Dia) < ParaManager.Instance.GetBarDia(subDia))
                {
                    _bModified = true;
                    secBarsRec_mid.StirrupBar.Dia = subDia;
                }
                if (secBarsRec.StirrupBar.Dia == string.Empty || ParaManager.Instance.GetBarDia(secBarsRec.StirrupBar.Dia) < ParaManager.Instance.GetBarDia(subDia))
                {
                    _bModified = true;
                    secBarsRec.StirrupBar.Dia = subDia;
                }
                if (secBarsRec_end.StirrupBar.Dia == string.Empty || ParaManager.Instance.GetBarDia(secBarsRec_end.StirrupBar.Dia) < ParaManager.Instance.GetBarDia(subDia))
                {
                    _bModified = true;
                    secBarsRec_end.StirrupBar.Dia = subDia;
                }
            }

            bool bIsAsChanged = false;

            int iCoverInner = ParaManager.Instance.BeamCode.Cover_Inner;

            bool bSimple = false;
            BemSecRebarRec bemsecRebarRec;
            BemSecAsRec bemSecAsRec;
            // Left, Center, Right로 for문을 돌면서 상부철근, 하부철근을 비교
            for (int iSectionPos = 0; iSectionPos < 3; iSectionPos++)
            {
                // Positions 0, 1 and 2 are left, center and right here, unlike the 1-based
                // numbering used in the design methods.
                if (iSectionPos == 0)
                {
                    bemsecRebarRec = secBarsRec;
                    bemSecAsRec = as_material.SecAs_Left as BemSecAsRec;
                }
                else if (iSectionPos == 1)
                {
                    bemsecRebarRec = secBarsRec_mid;
                    bemSecAsRec = as_material.SecAs_Center as BemSecAsRec;
                    // 일반보 해석
                    bSimple = secBarsRec.GetTopBarTotalArea() < secBarsRec.GetBotBarTotalArea();
                }
                else
                {
                    bemsecRebarRec = secBarsRec_end;
                    bemSecAsRec = as_material.SecAs_Right as BemSecAsRec;
                }

                // bSimple, set at the center step when the left section has less top than bottom
                // area, makes equal areas at the center count as top-governed; at the ends equal
                // areas always do.
                double dAreaTopBarTotal = bemsecRebarRec.GetTopBarTotalArea();
                double dAreaBotBarTotal = bemsecRebarRec.GetBotBarTotalArea();

                uint concGrade = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);
                if (dAreaBotBarTotal < dAreaTopBarTotal ||
                    (MathLib.Constants.Equals(dAreaBotBarTotal, dAreaTopBarTotal) && (iSectionPos != 1 || bSimple)))
                {
                    // 상부철근이 최소철근량을 만족하지 못할 경우 상부철근 재배근
                    string strMainGrade = bemsecRebarRec.CornerBar_Top[0].Grade;
                    // The minimum area is the ratio GetBeamMinRho returns for the top corner bar's
                    // grade, the concrete strength and the design type, times the gross B*H.
                    uint Fy = ParaManager.Instance.GetRebarFy(strMainGrade);
                    double dAreaMin = RebarCode_IT.INST.GetBeamMinRho(Fy, concGrade, appliedDesign) * B * H;

                    if (dAreaTopBarTotal < dAreaMin)
                    {
                        #region 주근
                        // The redesign keeps the section's existing diameters: first-layer corner
                        // and middle, plus the second top layer's corner diameter for all later
                        // layers, or the first-layer corner diameter when there is only one layer.
                        string strMainDia_CornerLay1 = bemsecRebarRec.CornerBar_Top[0].Dia;
                        string strMainDia_MiddleLay1 = bemsecRebarRec.MiddleBar_Top[0].Dia;
                        string strStirrupDia = bemsecRebarRec.StirrupBar.Dia;
                        string strMainRebarTop_CornerLay1_2 = strMainDia_CornerLay1;
                        if (bemsecRebarRec.CornerBar_Top.Count > 1)
                        {
                            strMainRebarTop_CornerLay1_2 = bemsecRebarRec.CornerBar_Top[1].Dia;
                        }

                        // 주근 개수 산정
                        int iMainBarDia_CornerLay1 = ParaManager.Instance.GetBarDia(strMainDia_CornerLay1);
                        int iMainBarDia_LayRest = ParaManager.Instance.GetBarDia(strMainDia_MiddleLay1);
                        int iMainBarDia_MainBarDia_CornerLay1_2 = ParaManager.Instance.GetBarDia(strMainRebarTop_CornerLay1_2);
                        int iArrCentralBarDia = ParaManager.Instance.GetBarDia(strStirrupDia);

                        // 전체길이에서 피복을 양쪽으로 빼서 주근최대개수 계산.
                        int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iArrCentralBarDia, B, iCoverInner, iCoverInner);
                        // Both maxima use the stirrup diameter and the inner cover on both sides;
                        // the second maximum applies to all later layers.
                        int _iMainRebarMaxNum_MiddleLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_MainBarDia_CornerLay1_2, iArrCentralBarDia, B, iCoverInner, iCoverInner);

                        double dAreaBar_CornerLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1);
                        double dAreaBar_MiddleLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_LayRest);
                        double dAreaBar_CornerLay1_2 = ParaManager.Instance.GetBarAs(iMainBarDia_MainBarDia_CornerLay1_2);

                        // Area of a full first layer: one middle bar when only one fits, otherwise
                        // two corners plus the rest as middles; e.g. a maximum of 4 with 387-area
                        // bars gives 1548.
                        double dAreaBot_CornerLay1 = _iMainRebarMaxNum_CornerLay1 == 1 ? dAreaBar_MiddleLay1 : dAreaBar_CornerLay1 * 2 + Math.Max(0, _iMainRebarMaxNum_CornerLay1 - 2) * dAreaBar_MiddleLay1;
                        double dAreaBot_CornerLay1_2 = dAreaBar_CornerLay1_2 * _iMainRebarMaxNum_MiddleLay1;

                        int iMainRebarNumTop_CornerLay1 = 0;
                        int iMainRebarNumTop_MiddleLay1 = 0;
                        int iMainRebarNumTop_LayRest = 0;

                        // If a full first layer suffices, two corners plus just enough middles are
                        // used; e.g. a minimum of 1200 gives (1200 - 774) / 387 = 1.1, raised to 2
                        // middles.
                        if (dAreaBot_CornerLay1 >= dAreaMin)
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumTop_MiddleLay1 = 1;
                            }
                            else
                            {
                                double calcNum = ((dAreaMin - (2 * dAreaBar_CornerLay1)) / dAreaBar_MiddleLay1);

                                iMainRebarNumTop_CornerLay1 = 2;
                                iMainRebarNumTop_MiddleLay1 = (int)Math.Ceiling(calcNum);
                            }
                        }
                        else
                        {
                            // Otherwise the first layer is filled and the shortfall is covered by
                            // whole later layers plus a partial one; e.g. a minimum of 3000 leaves
                            // 1452, which is less than one full 1548 layer, and 1452 / 387 = 3.75
                            // gives 4 later bars.
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumTop_MiddleLay1 = 1;
                            }
                            else
                            {
                                iMainRebarNumTop_CornerLay1 = 2;
                                iMainRebarNumTop_MiddleLay1 = _iMainRebarMaxNum_CornerLay1 - 2;
                            }

                            double dAreaMin_Sub = dAreaMin - dAreaBot_CornerLay1;

                            int iLayerCorner1 = (int)Math.Floor((dAreaMin_Sub / dAreaBot_CornerLay1_2));
                            dAreaMin_Sub -= (iLayerCorner1 * dAreaBot_CornerLay1_2);

                            int iMainRebarNumTop_CornerLay1_2 = (int)Math.Ceiling((dAreaMin_Sub / dAreaBar_CornerLay1_2));
                            iMainRebarNumTop_LayRest = iLayerCorner1 * _iMainRebarMaxNum_MiddleLay1 + iMainRebarNumTop_CornerLay1_2;
                        }

                        _bModified = true;
                        // Old top layers are cleared so the builder's appended layers replace them
                        // rather than following them.
                        bemsecRebarRec.TopBarSpace.Clear();
                        bemsecRebarRec.CornerBar_Top.Clear();
                        bemsecRebarRec.MiddleBar_Top.Clear();

                        INST.DesignMainTopBarByNum_Rectangle(iMainRebarNumTop_CornerLay1, iMainRebarNumTop_MiddleLay1, _iMainRebarMaxNum_CornerLay1,
                                                                                        iMainRebarNumTop_LayRest, _iMainRebarMaxNum_MiddleLay1, strMainGrade,
                                                                                        strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainRebarTop_CornerLay1_2,
                                                                                         20, ref bemsecRebarRec
                                                                                         );
                        #endregion 주근
                    }

                    // The stored required top area is raised to the minimum as well; the BeamAs is
                    // saved at the end when this happens.
                    if (bemSecAsRec.As_Top < dAreaMin)
                    {
                        bemSecAsRec.As_Top = dAreaMin;
                        bIsAsChanged = true;
                    }

                    // 하부철근이 상부철근 면적의 1/2(중앙부 1/4)보다 작을 경우 하부철근 수정
                    dAreaTopBarTotal = bemsecRebarRec.GetTopBarTotalArea();
                    // The bottom must reach half the top area at the ends and a quarter at the
                    // center, measured after any top redesign; the bottom total compared was read
                    // before it, and the top redesign changes only top bars.
                    double ChangeArea = iSectionPos == 1 ? dAreaTopBarTotal / 4 : dAreaTopBarTotal / 2;
                    if (dAreaBotBarTotal < ChangeArea)
                    {
                        #region 주근

                        // The bottom redesign mirrors the top one with ChangeArea as target,
                        // keeping the bottom diameters and using the top grade strMainGrade.
                        string strMainDia_CornerLay1 = bemsecRebarRec.CornerBar_Bot[0].Dia;
                        string strMainDia_MiddleLay1 = bemsecRebarRec.MiddleBar_Bot[0].Dia;
                        string strStirrupDia = bemsecRebarRec.StirrupBar.Dia;
                        string strMainBot_CornerLay1_2 = strMainDia_CornerLay1;
                        if (bemsecRebarRec.CornerBar_Bot.Count > 1)
                        {
                            strMainBot_CornerLay1_2 = bemsecRebarRec.CornerBar_Bot[1].Dia;
                        }

                        int iMainBarDia_CornerLay1 = ParaManager.Instance.GetBarDia(strMainDia_CornerLay1);
                        int iMainBarDia_LayRest = ParaManager.Instance.GetBarDia(strMainDia_MiddleLay1);
                        int iMainBarDia_CornerLay1_2 = ParaManager.Instance.GetBarDia(strMainBot_CornerLay1_2);
                        int iArrCentralBarDia = ParaManager.Instance.GetBarDia(strStirrupDia);

                        int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iArrCentralBarDia, B, iCoverInner, iCoverInner);
                        int _iMainRebarMaxNum_MiddleLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1_2, iArrCentralBarDia, B, iCoverInner, iCoverInner);

                        double dAreaBar_CornerLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1);
                        double dAreaBar_LayRest = ParaManager.Instance.GetBarAs(iMainBarDia_LayRest);
                        double dAreaBar_CornerLay1_2 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1_2);

                        double dAreaBot_CornerLay1 = _iMainRebarMaxNum_CornerLay1 == 1 ? dAreaBar_LayRest : dAreaBar_CornerLay1 * 2 + Math.Max(0, _iMainRebarMaxNum_CornerLay1 - 2) * dAreaBar_LayRest;
                        double dAreaBot_CornerLay1_2 = dAreaBar_CornerLay1_2 * _iMainRebarMaxNum_MiddleLay1;

                        int iMainRebarNumBot_CornerLay1 = 0;
                        int iMainRebarNumBot_MiddleLay1 = 0;
                        int iMainRebarNumBot_LayRest = 0;

                        if (dAreaBot_CornerLay1 >= ChangeArea)
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumBot_MiddleLay1 = 1;
                            }
                            else
                            {
                                double calcNum = (ChangeArea - (2 * dAreaBar_CornerLay1)) / dAreaBar_LayRest;
                                iMainRebarNumBot_CornerLay1 = 2;
                                iMainRebarNumBot_MiddleLay1 = (int)Math.Ceiling(calcNum);
                            }
                        }
                        else
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumBot_MiddleLay1 = 1;
                            }
                            else
                            {
                                iMainRebarNumBot_CornerLay1 = 2;
                                iMainRebarNumBot_MiddleLay1 = _iMainRebarMaxNum_CornerLay1 - 2;
                            }
                            double dAreaMin_Sub = ChangeArea - dAreaBot_CornerLay1;

                            int iLayerCorner1 = (int)Math.Floor((dAreaMin_Sub / dAreaBot_CornerLay1_2));
                            dAreaMin_Sub -= (iLayerCorner1 * dAreaBot_CornerLay1_2);

                            int iMainRebarNumBot_CornerLay1_2 = (int)Math.Ceiling((dAreaMin_Sub / dAreaBar_CornerLay1_2));
                            iMainRebarNumBot_LayRest = iLayerCorner1 * _iMainRebarMaxNum_MiddleLay1 + iMainRebarNumBot_CornerLay1_2;
                        }

                        bemsecRebarRec.BotBarSpace.Clear();
                        bemsecRebarRec.CornerBar_Bot.Clear();
                        bemsecRebarRec.MiddleBar_Bot.Clear();

                        INST.DesignMainBotBarByNum_Rectangle(iMainRebarNumBot_CornerLay1, iMainRebarNumBot_MiddleLay1, _iMainRebarMaxNum_CornerLay1, iMainRebarNumBot_LayRest, _iMainRebarMaxNum_MiddleLay1, strMainGrade,
                                         strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainBot_CornerLay1_2, 20, ref bemsecRebarRec);
                        _bModified = true;
                        #endregion 주근
                    }
                }
                else
                {
                    // The bottom-governed case mirrors the top-governed one: minimum area from the
                    // bottom corner grade, bottom redesign if short, then the top raised to half
                    // (a quarter at the center) of the bottom area.
                    string strMainGrade = bemsecRebarRec.CornerBar_Bot[0].Grade;
                    uint Fy = ParaManager.Instance.GetRebarFy(strMainGrade);
                    double dAreaMin = RebarCode_IT.INST.GetBeamMinRho(Fy, concGrade, appliedDesign) * B * H;

                    if (dAreaBotBarTotal < dAreaMin)
                    {
                        #region 주근
                        string strMainDia_CornerLay1 = bemsecRebarRec.CornerBar_Bot[0].Dia;
                        string strMainDia_MiddleLay1 = bemsecRebarRec.MiddleBar_Bot[0].Dia;
                        string strStirrupDia = bemsecRebarRec.StirrupBar.Dia;
                        string strMainBot_CornerLay1_2 = strMainDia_CornerLay1;
                        if (bemsecRebarRec.CornerBar_Bot.Count > 1)
                        {
                            strMainBot_CornerLay1_2 = bemsecRebarRec.CornerBar_Bot[1].Dia;
                        }

                        int iMainBarDia_CornerLay1 = ParaManager.Instance.GetBarDia(strMainDia_CornerLay1);
                        int iMainBarDia_LayRest = ParaManager.Instance.GetBarDia(strMainDia_MiddleLay1);
                        int iMainBarDia_CornerLay1_2 = ParaManager.Instance.GetBarDia(strMainBot_CornerLay1_2);
                        int iArrCentralBarDia = ParaManager.Instance.GetBarDia(strStirrupDia);

                        int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iArrCentralBarDia, B, iCoverInner, iCoverInner);
                        int _iMainRebarMaxNum_MiddleLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1_2, iArrCentralBarDia, B, iCoverInner, iCoverInner);

                        double dAreaBar_CornerLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1);
                        double dAreaBar_LayRest = ParaManager.Instance.GetBarAs(iMainBarDia_LayRest);
                        double dAreaBar_CornerLay1_2 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1_2);

                        double dAreaBot_CornerLay1 = _iMainRebarMaxNum_CornerLay1 == 1 ? dAreaBar_LayRest : dAreaBar_CornerLay1 * 2 + Math.Max(0, _iMainRebarMaxNum_CornerLay1 - 2) * dAreaBar_LayRest;
                        double dAreaBot_CornerLay1_2 = dAreaBar_CornerLay1_2 * _iMainRebarMaxNum_MiddleLay1;

                        int iMainRebarNumBot_CornerLay1 = 0;
                        int iMainRebarNumBot_MiddleLay1 = 0;
                        int iMainRebarNumBot_LayRest = 0;

                        if (dAreaBot_CornerLay1 >= dAreaMin)
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumBot_MiddleLay1 = 1;
                            }
                            else
                            {
                                double calcNum = (dAreaMin - (2 * dAreaBar_CornerLay1)) / dAreaBar_LayRest;
                                iMainRebarNumBot_CornerLay1 = 2;
                                iMainRebarNumBot_MiddleLay1 = (int)Math.Ceiling(calcNum);
                            }
                        }
                        else
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumBot_MiddleLay1 = 1;
                            }
                            else
                            {
                                iMainRebarNumBot_CornerLay1 = 2;
                                iMainRebarNumBot_MiddleLay1 = _iMainRebarMaxNum_CornerLay1 - 2;
                            }
                            double dAreaMin_Sub = dAreaMin - dAreaBot_CornerLay1;

                            int iLayerCorner1 = (int)Math.Floor((dAreaMin_Sub / dAreaBot_CornerLay1_2));
                            dAreaMin_Sub -= (iLayerCorner1 * dAreaBot_CornerLay1_2);

                            int iMainRebarNumBot_CornerLay1_2 = (int)Math.Ceiling((dAreaMin_Sub / dAreaBar_CornerLay1_2));
                            iMainRebarNumBot_LayRest = iLayerCorner1 * _iMainRebarMaxNum_MiddleLay1 + iMainRebarNumBot_CornerLay1_2;
                        }

                        bemsecRebarRec.BotBarSpace.Clear();
                        bemsecRebarRec.CornerBar_Bot.Clear();
                        bemsecRebarRec.MiddleBar_Bot.Clear();

                        INST.DesignMainBotBarByNum_Rectangle(iMainRebarNumBot_CornerLay1, iMainRebarNumBot_MiddleLay1, _iMainRebarMaxNum_CornerLay1, iMainRebarNumBot_LayRest, _iMainRebarMaxNum_MiddleLay1, strMainGrade,
                                         strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainBot_CornerLay1_2, 20, ref bemsecRebarRec);
                        _bModified = true;

                        #endregion 주근
                    }

                    if (bemSecAsRec.As_Bot < dAreaMin)
                    {
                        bemSecAsRec.As_Bot = dAreaMin;
                        bIsAsChanged = true;
                    }

                    // 상부철근이 하부철근 면적의 1/2(중앙부 1/4)보다 작을 경우 상부철근 수정
                    dAreaBotBarTotal = bemsecRebarRec.GetBotBarTotalArea();
                    double ChangeArea = iSectionPos == 1 ? dAreaBotBarTotal / 4 : dAreaBotBarTotal / 2;

                    if (dAreaTopBarTotal < ChangeArea)
                    {
                        #region 주근

                        string strMainDia_CornerLay1 = bemsecRebarRec.CornerBar_Top[0].Dia;
                        string strMainDia_MiddleLay1 = bemsecRebarRec.MiddleBar_Top[0].Dia;
                        string strStirrupDia = bemsecRebarRec.StirrupBar.Dia;
                        string strMainTop_CornerLay1_2 = strMainDia_CornerLay1;
                        if (bemsecRebarRec.CornerBar_Top.Count > 1)
                        {
                            strMainTop_CornerLay1_2 = bemsecRebarRec.CornerBar_Top[1].Dia;
                        }

                        // 주근 개수 산정
                        int iMainBarDia_CornerLay1 = ParaManager.Instance.GetBarDia(strMainDia_CornerLay1);
                        int iMainBarDia_MiddleLay1 = ParaManager.Instance.GetBarDia(strMainDia_MiddleLay1);
                        int iMainBarDia_CornerLay1_2 = ParaManager.Instance.GetBarDia(strMainTop_CornerLay1_2);
                        int iArrCentralBarDia = ParaManager.Instance.GetBarDia(strStirrupDia);

                        int _iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1, iArrCentralBarDia, B, iCoverInner, iCoverInner);
                        int _iMainRebarMaxNum_MiddleLay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_CornerLay1_2, iArrCentralBarDia, B, iCoverInner, iCoverInner);

                        double dAreaBar_CornerLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1);
                        double dAreaBar_MiddleLay1 = ParaManager.Instance.GetBarAs(iMainBarDia_MiddleLay1);
                        double dAreaBar_CornerLay1_2 = ParaManager.Instance.GetBarAs(iMainBarDia_CornerLay1_2);

                        double dAreaTop_CornerLay1 = _iMainRebarMaxNum_CornerLay1 == 1 ? dAreaBar_MiddleLay1 : dAreaBar_CornerLay1 * 2 + Math.Max(0, _iMainRebarMaxNum_CornerLay1 - 2) * dAreaBar_MiddleLay1;
                        double dAreaTop_CornerLay1_2 = dAreaBar_CornerLay1_2 * _iMainRebarMaxNum_MiddleLay1;

                        int iMainRebarNumTop_CornerLay1 = 0;
                        int iMainRebarNumTop_MiddleLay1 = 0;
                        int iMainRebarNumTop_LayRest = 0;

                        if (dAreaTop_CornerLay1 >= ChangeArea)
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumTop_MiddleLay1 = 1;
                            }
                            else
                            {
                                double calcNum = ((ChangeArea - (2 * dAreaBar_CornerLay1)) / dAreaBar_MiddleLay1);

                                iMainRebarNumTop_CornerLay1 = 2;
                                iMainRebarNumTop_MiddleLay1 = (int)Math.Ceiling(calcNum);
                            }
                        }
                        else
                        {
                            if (_iMainRebarMaxNum_CornerLay1 == 1)
                            {
                                iMainRebarNumTop_MiddleLay1 = 1;
                            }
                            else
                            {
                                iMainRebarNumTop_CornerLay1 = 2;
                                iMainRebarNumTop_MiddleLay1 = _iMainRebarMaxNum_CornerLay1 - 2;
                            }

                            double dAreaMin_Sub = ChangeArea - dAreaTop_CornerLay1;

                            int iLayerCorner1 = (int)Math.Floor((dAreaMin_Sub / dAreaTop_CornerLay1_2));
                            dAreaMin_Sub -= (iLayerCorner1 * dAreaTop_CornerLay1_2);

                            int iMainRebarNumTop_CornerLay1_2 = (int)Math.Ceiling((dAreaMin_Sub / dAreaBar_CornerLay1_2));
                            iMainRebarNumTop_LayRest = iLayerCorner1 * _iMainRebarMaxNum_MiddleLay1 + iMainRebarNumTop_CornerLay1_2;
                        }

                        _bModified = true;
                        bemsecRebarRec.TopBarSpace.Clear();
                        bemsecRebarRec.CornerBar_Top.Clear();
                        bemsecRebarRec.MiddleBar_Top.Clear();

                        INST.DesignMainTopBarByNum_Rectangle(iMainRebarNumTop_CornerLay1, iMainRebarNumTop_MiddleLay1, _iMainRebarMaxNum_CornerLay1,
                                                                                        iMainRebarNumTop_LayRest, _iMainRebarMaxNum_MiddleLay1, strMainGrade,
                                                                                        strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainTop_CornerLay1_2, 20, ref bemsecRebarRec
                                                                                         );

                        #endregion 주근
                    }
                }

                // The first layer of each face must hold at least the count
                // MainRebarMinNum_Beam_Rec returns for the width; when it holds fewer, the middle
                // count is raised so corner plus middle equals that count.
                int iMainCornerNumber = bemsecRebarRec.CornerBar_Top[0].Num + bemsecRebarRec.MiddleBar_Top[0].Num;
                int iMainCornerNumber2 = bemsecRebarRec.CornerBar_Bot[0].Num + bemsecRebarRec.MiddleBar_Bot[0].Num;
                string stirrupDia = bemsecRebarRec.StirrupBar.Dia;
                string mainDia_Corner_top = bemsecRebarRec.CornerBar_Top[0].Dia;
                string mainDia_Middle_top = bemsecRebarRec.MiddleBar_Top[0].Dia;

                int iStirrupBarDia = ParaManager.Instance.GetBarDia(stirrupDia);
                int iMainBarDia_CornerLay1_Top = ParaManager.Instance.GetBarDia(mainDia_Corner_top);
                int iMainBarDia_MiddleLay1_Top = ParaManager.Instance.GetBarDia(mainDia_Middle_top);
                int iMainRebarMaxNum_CornerLay1 = RebarCode_IT.INST.MainRebarMinNum_Beam_Rec(iMainBarDia_CornerLay1_Top, iMainBarDia_MiddleLay1_Top, iStirrupBarDia, B, iCoverInner);

                if (iMainCornerNumber < iMainRebarMaxNum_CornerLay1)
                {
                    _bModified = true;
                    bemsecRebarRec.MiddleBar_Top[0].Num = iMainRebarMaxNum_CornerLay1 - bemsecRebarRec.CornerBar_Top[0].Num;
                }

                string mainDia_Corner_bot = bemsecRebarRec.CornerBar_Bot[0].Dia;
                string mainDia_Middle_bot = bemsecRebarRec.MiddleBar_Bot[0].Dia;

                int iMainBarDia_CornerLay1_Bot = ParaManager.Instance.GetBarDia(mainDia_Corner_bot);
                int iMainBarDia_MiddleLay1_Bot = ParaManager.Instance.GetBarDia(mainDia_Middle_bot);
                int iMainRebarMaxNum_CornerLay1_Bot = RebarCode_IT.INST.MainRebarMinNum_Beam_Rec(iMainBarDia_CornerLay1_Bot, iMainBarDia_MiddleLay1_Bot, iStirrupBarDia, B, iCoverInner);

                if (iMainCornerNumber2 < iMainRebarMaxNum_CornerLay1_Bot)
                {
                    _bModified = true;
                    bemsecRebarRec.MiddleBar_Bot[0].Num = iMainRebarMaxNum_CornerLay1_Bot - bemsecRebarRec.CornerBar_Bot[0].Num;
                }

                // Counts are re-read after those raises; stirrup legs may not exceed the smaller
                // first-layer count of the two faces. E.g. 4 legs with 2 top and 3 bottom
                // first-layer bars become 2, and the span is listed for the warning dialog.
                iMainCornerNumber = bemsecRebarRec.CornerBar_Top[0].Num + bemsecRebarRec.MiddleBar_Top[0].Num;
                iMainCornerNumber2 = bemsecRebarRec.CornerBar_Bot[0].Num + bemsecRebarRec.MiddleBar_Bot[0].Num;
                int legs = bemsecRebarRec.StirrupBar.Legs;
                if (legs > Math.Min(iMainCornerNumber, iMainCornerNumber2))
                {
                    _bModified = true;
                    legs = Math.Min(iMainCornerNumber, iMainCornerNumber2);
                    if (!_memberKeyListStirrupChanged.Contains(key)) _memberKeyListStirrupChanged.Add(key);
                }
                bemsecRebarRec.StirrupBar.Legs = legs;
            }

            // A true bSimple from the center step clears IsGeneralBeam on the rebar and marks it
            // changed.
            if (bSimple)
            {
                rebarTemp.IsGeneralBeam = false;
                _bModified = true;
            }

            // A changed required area is stored as a new BeamAs built from the three section
            // records that were edited in place above.
            if (bIsAsChanged)
            {
                // 새로운 객체 BeamAs를 생성하여 DB에 넣어주기
                as_material = new BeamAs(as_material.SecAs_Left, as_material.SecAs_Center, as_material.SecAs_Right);

                DBManager.Instance.AddBeamAs(key, as_material);
            }


            // stirrup
            // 스트럽철근 설계.
            // 유효깊이계산
            double dEffectiveHeight = GetEffectiveDepth(secBarsRec_mid, H, false);

            // 최대 간격 체크
            int stirrupDia_orig = ParaManager.Instance.GetBarDia(secBarsRec_mid.CornerBar_Top[0].Dia);
            // Center spacing check: effective depth with equal areas counted as bottom-governed,
            // the first top corner bar's diameter in stirrupDia_orig, Av as one stirrup bar times
            // its legs, and B as width. A spacing of 0 or one above the code maximum is replaced
            // by the truncated maximum.
            int stirrupDia_stir = ParaManager.Instance.GetBarDia(secBarsRec_mid.StirrupBar.Dia);

            // 사용되는 전체면적
            double Av = ParaManager.Instance.GetBarAs(stirrupDia_stir) * secBarsRec_mid.StirrupBar.Legs;
            double hoopIntervalResult = B;
            double dMaxStirrupSpace = RebarCode_IT.INST.StirrupMaxSpace_Beam(dEffectiveHeight, hoopIntervalResult, Av, stirrupDia_orig, stirrupDia_stir, false, appliedDesign);
            // 현재 사용 간격 값이 존재하는지 확인 후 아무런 값이 없거나 맥스값보다 클 경우 계산값 적용
            if (secBarsRec_mid.StirrupBar.Space == 0 || secBarsRec_mid.StirrupBar.Space > dMaxStirrupSpace)
            {
                _bModified = true;
                secBarsRec_mid.StirrupBar.Space = (int)dMaxStirrupSpace;
            }



            // 유효깊이계산
            dEffectiveHeight = GetEffectiveDepth(secBarsRec, H, true);

            // 최대 간격 체크
            stirrupDia_orig = ParaManager.Instance.GetBarDia(secBarsRec.CornerBar_Top[0].Dia);
            // The left and right sections repeat the check with equal areas counted as
            // top-governed and the end flag true.
            stirrupDia_stir = ParaManager.Instance.GetBarDia(secBarsRec.StirrupBar.Dia);

            // 사용되는 전체면적
            Av = ParaManager.Instance.GetBarAs(stirrupDia_stir) * secBarsRec.StirrupBar.Legs;
            hoopIntervalResult = B;
            dMaxStirrupSpace = RebarCode_IT.INST.StirrupMaxSpace_Beam(dEffectiveHeight, hoopIntervalResult, Av, stirrupDia_orig, stirrupDia_stir, true, appliedDesign);

            // 현재 사용 간격 값이 존재하는지 확인 후 아무런 값이 없거나 맥스값보다 클 경우 계산값 적용
            if (secBarsRec.StirrupBar.Space == 0 || secBarsRec.StirrupBar.Space > dMaxStirrupSpace)
            {
                _bModified = true;
                secBarsRec.StirrupBar.Space = (int)dMaxStirrupSpace;
            }



            // 유효깊이계산
            dEffectiveHeight = GetEffectiveDepth(secBarsRec_end, H, true);

            // 최대 간격 체크
            stirrupDia_orig = ParaManager.Instance.GetBarDia(secBarsRec_end.CornerBar_Top[0].Dia);
            stirrupDia_stir = ParaManager.Instance.GetBarDia(secBarsRec_end.StirrupBar.Dia);

            // 사용되는 전체면적
            Av = ParaManager.Instance.GetBarAs(stirrupDia_stir) * secBarsRec_end.StirrupBar.Legs;
            hoopIntervalResult = B;
            dMaxStirrupSpace = RebarCode_IT.INST.StirrupMaxSpace_Beam(dEffectiveHeight, hoopIntervalResult, Av, stirrupDia_orig, stirrupDia_stir, true, appliedDesign);

            // 현재 사용 간격 값이 존재하는지 확인 후 아무런 값이 없거나 맥스값보다 클 경우 계산값 적용
            if (secBarsRec_end.StirrupBar.Space == 0 || secBarsRec_end.StirrupBar.Space > dMaxStirrupSpace)
            {
                _bModified = true;
                secBarsRec_end.StirrupBar.Space = (int)dMaxStirrupSpace;
            }

            if (_bModified)
            {
                // Only a changed rebar is written, so spans already within every limit keep their
                // stored record.
                DBManager.Instance.AddBeamRebar(key, rebarTemp);
            }
        }

        /// <summary>
        /// 단면 철근의 유효깊이를 계산하여 반환
        /// </summary>
        /// <param name="rebar">계산할 철근 객체</param>
        /// <param name="H">단면 높이</param>
        /// <param name="isEnd">상부주근 면적이 하부주근 면적과 같을때 end 여부</param>
        public double GetEffectiveDepth(BemSecRebar rebar, double H, bool isEnd)
        {
            // Turns a stored section record into an effective height: picks the tension face
            // (larger area, or the top when areas are equal and isEnd is true) and calls the
            // two-diameter GetEffectiveHeight. The first layer's own bar count is passed as its
            // per-layer maximum, so that layer holds exactly its bars; later layers use the second
            // layer's corner diameter and the largest count of any later layer. Returns 0 when the
            // record has no top layers.
            double result = 0;
            BemSecRebarRec rebarRec = rebar as BemSecRebarRec;
            if (rebarRec.CornerBar_Top.Count < 1) return result;

            double _dAreaTopBarTotal = rebarRec.GetTopBarTotalArea();
            double _dAreaBotBarTotal = rebarRec.GetBotBarTotalArea();
            
            if (_dAreaTopBarTotal > _dAreaBotBarTotal || (MathLib.Constants.Equals(_dAreaTopBarTotal, _dAreaBotBarTotal) && isEnd != false))
            {
                double dAreaOfCommonTopBar = ParaManager.Instance.Rebars[rebarRec.CornerBar_Top[0].Dia].As;
                int iNumOfCommonTopBar = rebarRec.CornerBar_Top[0].Num + rebarRec.MiddleBar_Top[0].Num;
                double dSpacingMinOfCommonTopBar = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Top[0].Dia));
                double dAreaOfAddingTopBar = 0;
                int iNumOfAddingTopBar = 0;
                double dSpacingMinOfAddingTopBar = 0;

                // First-layer centre distance: cover plus stirrup diameter plus half the first top
                // corner diameter, the same rule as in the span design.
                double calcValue = ParaManager.Instance.BeamCode.Cover_Inner + RebarCode_IT.INST.GetBarDia(rebarRec.StirrupBar.Dia) + RebarCode_IT.INST.GetBarDia(rebarRec.CornerBar_Top[0].Dia) / 2.0;
                if (rebarRec.CornerBar_Top.Count > 1)
                {
                    dAreaOfAddingTopBar = ParaManager.Instance.Rebars[rebarRec.CornerBar_Top[1].Dia].As;
                    for (int i = 1; i < rebarRec.CornerBar_Top.Count; i++)
                    {
                        if (rebarRec.CornerBar_Top[i].Num + rebarRec.MiddleBar_Top[i].Num > iNumOfAddingTopBar)
                            iNumOfAddingTopBar = rebarRec.CornerBar_Top[i].Num + rebarRec.MiddleBar_Top[i].Num;
                    }
                    dSpacingMinOfAddingTopBar = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Top[1].Dia));
                }

                // E.g. 4 bars of 387 in the first top layer and 2 in a second, H 600, distance 61
                // and spacings 50: 2322 / 387 = 6 is capped to 4, the remaining 774 makes 2 more,
                // and the result is (4*539 + 2*489) / 6 = 522.3.
                result = GetEffectiveHeight(H,
                                                _dAreaTopBarTotal,
                                                dAreaOfCommonTopBar,
                                                dAreaOfAddingTopBar,
                                                iNumOfCommonTopBar,
                                                iNumOfAddingTopBar,
                                                calcValue,
                                                dSpacingMinOfCommonTopBar,
                                                dSpacingMinOfAddingTopBar);
            }
            else
            {
                // Bottom-governed case: the same inputs taken from the bottom layers.
                double dAreaOfCommonBotBar = ParaManager.Instance.Rebars[rebarRec.CornerBar_Bot[0].Dia].As;
                int iNumOfCommonBotBar = rebarRec.CornerBar_Bot[0].Num + rebarRec.MiddleBar_Bot[0].Num;
                double dSpacingMinOfCommonBotBar = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Bot[0].Dia));
                double calcValue = ParaManager.Instance.BeamCode.Cover_Inner + RebarCode_IT.INST.GetBarDia(rebarRec.StirrupBar.Dia) + RebarCode_IT.INST.GetBarDia(rebarRec.CornerBar_Bot[0].Dia) / 2.0;
                double dAreaOfAddingBotBar = 0;
                int iNumOfAddingBotBar = 0;
                double dSpacingMinOfAddingBotBar = 0;

                if (rebarRec.CornerBar_Bot.Count > 1)
                {
                    dAreaOfAddingBotBar = ParaManager.Instance.Rebars[rebarRec.CornerBar_Bot[1].Dia].As;
                    for (int i = 1; i < rebarRec.CornerBar_Bot.Count; i++)
                    {
                        if (rebarRec.CornerBar_Bot[i].Num + rebarRec.MiddleBar_Bot[i].Num > iNumOfAddingBotBar)
                            iNumOfAddingBotBar = rebarRec.CornerBar_Bot[i].Num + rebarRec.MiddleBar_Bot[i].Num;
                    }
                    dSpacingMinOfAddingBotBar = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Bot[1].Dia));
                }

                result = GetEffectiveHeight(H,
                                                _dAreaBotBarTotal,
                                                dAreaOfCommonBotBar,
                                                dAreaOfAddingBotBar,
                                                iNumOfCommonBotBar,
                                                iNumOfAddingBotBar,
                                                calcValue,
                                                dSpacingMinOfCommonBotBar,
                                                dSpacingMinOfAddingBotBar);
            }

            return result;
        }
        #endregion
        #endregion

        #region private class

        /// <summary>
        /// One support of a continuous beam, described by the spans on its two sides, where 0
        /// stands for no span.
        /// </summary>
        private class BemSupport
        {
            public int SpanIDL;
            public int SpanIDR;

            /// <summary>
            /// True only when both spans exist, use the same section ID, and the left span's ElvR
            /// equals the right span's ElvL exactly.
            /// </summary>
            public bool CanThrough()
            {
                if (!DBManager.Instance.ExistBemSpan(SpanIDL))
                    return false;
                if (!DBManager.Instance.ExistBemSpan(SpanIDR))
                    return false;

                BemSpan bemSpanL = null;
                BemSpan bemSpanR = null;

                DBManager.Instance.GetBemSpan(SpanIDL, ref bemSpanL);
                DBManager.Instance.GetBemSpan(SpanIDR, ref bemSpanR);

                // SAME 단면
                if (bemSpanL.SecID != bemSpanR.SecID)
                    return false;

                // 단면상으로 연결되는지    
                if (bemSpanL.ElvR != bemSpanR.ElvL)
                    return false;

                return true;
            }
        }

        #endregion

        
    }
}
