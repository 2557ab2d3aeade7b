/*
 * Arranges main, stirrup and side reinforcement for rectangular concrete beam spans grouped into
 * continuous beams, working from the required steel areas stored for each span and the bar sizes
 * set for each floor. The batch entry points open one database transaction, walk every continuous
 * beam, design and store each span's left, center and right sections, and roll back if any
 * continuous beam returned false. After that, the full design run calls ApplyLimitation, which in
 * its own transaction gives each rectangular concrete span still without rebar a minimum layout.
 * For each section the designer derives bar counts, passes them to layer builders that append
 * parallel corner, middle and spacing lists, sizes stirrups against a spacing list, and then sets
 * side bars. The static YesAll/NoAll answers and the strength fields are shared state, so a span's
 * strengths must be loaded before its area checks run.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.MathLib;
using NORBEVIA.Code;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.DesgnRebar
{
    public class BeamDesigner_ACI
    {
        /// <summary>
        /// Stored "Yes to all" answer from the overwrite prompt. While this flag or bNoAll is set,
        /// DesignConBeam stops asking about each span. Both flags are static and are cleared by
        /// Initialize, which runs on every INST access, so an answer lasts only for calls made on
        /// the instance without going back through INST.
        /// </summary>
        private static bool bYesAll;
        private static bool bNoAll;

        /// <summary>
        /// Joint between two consecutive spans of a continuous beam. An ID of 0 marks the free end
        /// before the first span or after the last one.
        /// </summary>
        class BemSupport
        {
            public int SpanIDL = 0;
            public int SpanIDR = 0;

            /// <summary>
            /// Bars can run through the joint only when both spans exist, both use the same section
            /// ID, and the left span's right-end elevation exactly equals the right span's left-end
            /// elevation.
            /// </summary>
            public bool CanThrough()
            {
                if (!DBManager.Instance.ExistBemSpan(SpanIDL))
                    return false;
                if (!DBManager.Instance.ExistBemSpan(SpanIDR))
                    return false;
                BemSpan spanL = null;
                BemSpan spanR = null;
                DBManager.Instance.GetBemSpan(SpanIDL, ref spanL);
                DBManager.Instance.GetBemSpan(SpanIDR, ref spanR);
                if (spanL.SecID != spanR.SecID)
                    return false;
                if (spanL.ElvR != spanR.ElvL)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Member keys that ApplyLimitation lists in a warning dialog after its transaction. The
        /// list is cleared at the start of each ApplyLimitation run.
        /// </summary>
        T_Key_List _memberKeyListStirrupChanged = new T_Key_List();

        #region Implement Singleton
        static BeamDesigner_ACI instance;

        /// <summary>
        /// Allowed stirrup spacings, reloaded from the rebar preference by Initialize.
        /// GetListHoopSpace treats the last entry as the largest and DesignStirrup falls back to
        /// the first entry, so the list is expected to be ascending and non-empty.
        /// </summary>
        T_Int_List _spcingList;
        /// <summary>
        /// Concrete strength and main-bar yield strength used by the minimum and maximum
        /// tension-area formulas. These starting values are overwritten from the span's concrete
        /// grade and the center section's main-bar grade each time a span is designed.
        /// </summary>
        private double _fc = 210;
        private double _fy = 310 * 10;
        private uint _fy_stirrup;
        private BeamDesigner_ACI()
        {
            Initialize();
        }

        /// <summary>
        /// Clears both stored prompt answers and reloads the spacing list. INST calls this on every
        /// access after the first, so each batch started through INST asks again.
        /// </summary>
        public void Initialize()
        {
            bYesAll = false;
            bNoAll = false;
            _spcingList = ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList;
        }


        public static BeamDesigner_ACI INST
        {
            get
            {
                // The first access builds the instance, whose constructor runs Initialize. Later
                // accesses reuse the instance but re-run Initialize, so callers going through INST
                // always start with cleared answers and the current preference spacings.
                if (instance == null)
                    instance = new BeamDesigner_ACI();
                else  // For Safe(do not use BeamRebarDesigner_KBC only instance variable
                    instance.Initialize();
                return instance;
            }
        }
        #endregion


        #region Beam

        /// <summary>
        /// 보 철근 배근
        /// </summary>
        public bool DesignConBeam()
        {
            // All continuous beams are designed inside one transaction, so the whole run can be
            // undone in one step if any of them returns false.
            DBManager.Instance.BeginTransaction(
                string.Format("Auto-arrange rebars of  all the beams"));

            bool bRet = true;
            int attr = 0;
            ConBem conbem = null;

            // Position iterator: a value of 0 or less ends the walk. GetConBemNextData advances
            // iIterPos, and the attr value it fills is passed on as the continuous beam ID.
            int iIterPos = DBManager.Instance.GetConBemStartPosition();

            while (iIterPos > 0)
            {
                DBManager.Instance.GetConBemNextData(ref iIterPos, ref attr, ref conbem);

                // The &= operator still calls DesignConBeam for every remaining continuous beam
                // after one returns false. A single false anywhere decides the rollback below.
                bRet &= DesignConBeam(attr);
            }

            if (!bRet)
            {
                DBManager.Instance.RollbackTransaction();
            }
            else
            {
                DBManager.Instance.CommitTransaction();
            }

            // This runs after the design transaction has been committed or rolled back, and it
            // opens its own transaction. Spans left without rebar therefore still receive the
            // minimum layout.
            ApplyLimitation();

            return bRet;
        }


        /// <summary>
        /// Designs each span of one continuous beam, then evens out top bar counts across joints
        /// that bars can pass through. It returns false only for an unknown ID, a Cancel answer or
        /// a stored NoAll. Spans that cannot be designed are skipped without changing the result.
        /// An exception is shown in a message box and the method still returns true.
        /// </summary>
        public bool DesignConBeam(int conbemID)
        {
            if (!DBManager.Instance.ExistConBem(conbemID))
                return false;

            try
            {
                int iBeamID;

                ConBem conbem = null;
                BemSpan bemSpan = null;
                BarSection barSec = null;
                BeamRebar beamRebar = null;
                Material matInfo = null;
                DBManager.Instance.GetConBem(conbemID, ref conbem);

                // Set as soon as any span of this continuous beam already has stored rebar, and it
                // stays set for the later spans in the loop.
                bool bExistRebar = false;
                for (int j = 0; j < conbem.BeamSpanIDs.Count; j++)
                {
                    iBeamID = conbem.BeamSpanIDs[j];

                    // 기존에 배근된 적이 있는지..
                    // exist check
                    if (DBManager.Instance.ExistBemSpan(iBeamID))
                    {
                        bool bDesign = true;

                        // 전부 배근 옵션이지만 아래의 경우에는 질문한다.
                        if (bYesAll == false && bNoAll == false)
                        {
                            // The overwrite prompt appears only for a span that already has rebar,
                            // and only while neither all-answer is stored. YES and YESALL leave
                            // bDesign true. NO turns bDesign off for this span only. YESALL and
                            // NOALL store the answer for the rest of the batch.
                            if (DBManager.Instance.ExistBeamRebar(iBeamID))
                            {
                                bExistRebar = true;

                                DesignMessageBoxResult result = DesignMessageBox.Show(
                                    string.Format(TC._K("WARMSG_BEAMREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(iBeamID)),
                                    TC._K("WARNING"));

                                if (result == DesignMessageBoxResult.CANCEL)
                                {
                                    // Cancel abandons the remaining spans of this continuous beam
                                    // and the joint alignment. The false result makes the batch
                                    // roll back.
                                    return false;
                                }
                                else if (result == DesignMessageBoxResult.YES)
                                {
                                    bDesign = true;
                                }
                                else if (result == DesignMessageBoxResult.YESALL)
                                {
                                    bYesAll = true;
                                    bNoAll = false;
                                }
                                else if (result == DesignMessageBoxResult.NO)
                                {
                                    bDesign = false;
                                }
                                else if (result == DesignMessageBoxResult.NOALL)
                                {
                                    bYesAll = false;
                                    bNoAll = true;
                                }
                            }
                        }

                         // 전부 배근 옵션인 경우에는 return 조건.
                        if (bNoAll == true)
                        {
                            // Once NoAll is stored, every existing span that reaches this point
                            // returns false at once, including spans of later continuous beams in
                            // the same batch.
                            return false;
                        }

                        // A span is designed if it had no earlier rebar or the answer was YES or
                        // YESALL. A NO answer leaves bDesign false and bExistRebar true, so only
                        // that span is skipped.
                        if (bExistRebar == false || bYesAll == true || bDesign == true)
                        {
                            DBManager.Instance.GetBemSpan(iBeamID, ref bemSpan);
                            DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSec);
                            DBManager.Instance.GetMaterial(bemSpan.MatID, ref matInfo);

                            // Steel and composite members are left untouched; only other material
                            // types go on to rebar design.
                            if (matInfo.Type == "S" || matInfo.Type == "SRC")
                                continue;

                            beamRebar = null;
                            string arrangeInfo = string.Empty;
                            // Only the "SB" shape yields a layout. Every other shape leaves
                            // beamRebar null, so nothing is stored for that span.
                            switch (barSec.Shape)
                            {
                                case "SR":
                                    break;
                                case "SB":
                                    beamRebar = this.DesignBeamSpan_Rectangle(iBeamID);
                                    break;
                                default:
                                    arrangeInfo += string.Format("Waring: Beam {0} ", iBeamID) + ConstString.UNDESIGNEDBARSECTION;
                                    break;
                            }

                            if (beamRebar != null)
                            {
                                beamRebar.ArrangeInfo = arrangeInfo;
                                DBManager.Instance.AddBeamRebar(iBeamID, beamRebar);
                            }
                        }
                    }
                }

                // 연속보로 등록된 단부재의 인접부재들의 Support 정보를 구성한다.
                int span = conbem.BeamSpanIDs.Count;
                // Builds one support per joint plus the two free ends. For spans A, B and C the
                // list is (0,A), (A,B), (B,C), (C,0), so n spans give n+1 entries, and only the
                // interior entries have both IDs nonzero.
                List<BemSupport> supports = new List<BemSupport>();
                for (int i = -1; i < span; i++)
                {
                    BemSupport support = new BemSupport();
                    support.SpanIDL = i == -1 ? 0 : conbem.BeamSpanIDs[i];
                    support.SpanIDR = (i + 1) == span ? 0 : conbem.BeamSpanIDs[i + 1];

                    supports.Add(support);
                }

                BemSecRebarRec beamSecRebar_Left = null;
                BemSecRebarRec beamSecRebar_Right = null;
                // For each interior joint that bars can pass through, the code reads the left
                // span's right section and the right span's left section. Both must be exactly of
                // type BemSecRebarRec (GetType equality, so subclasses do not match) before their
                // counts are compared.
                for (int i = 0; i < supports.Count; i++)
                {
                    BemSupport support = supports[i];
                    if (support.SpanIDL != 0 && support.SpanIDR != 0)
                    {
                        // pass through 조건 체크.
                        // pass through 적용시 Top, Bot 일단, 모든 철근 숫자 적용.
                        if (true == support.CanThrough())
                        {
                            if (DBManager.Instance.ExistBeamRebar(support.SpanIDL) &&
                                DBManager.Instance.ExistBeamRebar(support.SpanIDR))
                            {
                                DBManager.Instance.GetBeamRebar(support.SpanIDL, ref beamRebar);
                                if (beamRebar.SecBar_Right.GetType() == typeof(BemSecRebarRec))
                                {
                                    beamSecRebar_Left = (BemSecRebarRec)beamRebar.SecBar_Right;
                                    DBManager.Instance.GetBeamRebar(support.SpanIDR, ref beamRebar);
                                    if (beamRebar.SecBar_Left.GetType() == typeof(BemSecRebarRec))
                                    {
                                        beamSecRebar_Right = (BemSecRebarRec)beamRebar.SecBar_Left;

                                        // 코너바의 숫자가 짝수, 홀수다를 대비해 Tension Rebar의 총 갯수를 구한다.
                                        int topLeftNum = 0;
                                        // Only the first top layer's middle-bar count is compared.
                                        // An empty middle list counts as 0.
                                        if (beamSecRebar_Left.MiddleBar_Top.Count > 0)
                                        {
                                            topLeftNum = beamSecRebar_Left.MiddleBar_Top[0].Num;
                                        }
                                        int topRightNum = 0;
                                        if (beamSecRebar_Right.MiddleBar_Top.Count > 0)
                                        {
                                            topRightNum = beamSecRebar_Right.MiddleBar_Top[0].Num;
                                        }

                                        // 코너바의 숫자가 짝수홀수다를 대비하여 한쪽이 홀수면 다른 쪽의 코너바의 숫자를 하나
                                        // 증가시킨다. 1차 배근의 AutoArrange는 주철근은 모두가 동일한 경우에만 실행되기
                                        // 때문에 코너바와 미드바를 구분해서는 버그가 있을수 있어 따로 구현하진 않음.
                                        if (ParaManager.Instance.BeamCode.RebarThroughMethod == 3 &&
                                            topLeftNum % 2 != topRightNum % 2)
                                        {
                                            // Under through method 3, if the two first-layer
                                            // middle counts differ in parity, one bar is added on
                                            // the right side. Left 3 and right 2 make the right
                                            // count 3; left 2 and right 3 make it 4. The change is
                                            // made on the record object that GetBeamRebar returned
                                            // for the right span.
                                            beamSecRebar_Right.MiddleBar_Top[0].Num += 1;
                                        }
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception while designing is reported with the continuous beam ID and the
                // full exception text, and the method still returns true.
                MessageBoxEx.Show("selecting continues beam " + conbemID + " rebar error, please check :\r\n" + exc.ToString());
            }

            return true;
        }
        #endregion



        /// <summary>
        /// 연속부재 측면철근 일괄 설정
        /// </summary>
        public bool DesignConBeam_SideBar()
        {
            // Uses the same transaction and iteration pattern as the full design run. Only the
            // side bars of spans that already have rebar are recomputed, and ApplyLimitation is
            // not run afterwards.
            DBManager.Instance.BeginTransaction(
                string.Format("Auto-Arrange SideBar"));

            bool bRet = true;
            int attr = 0;
            ConBem conbem = null;

            int iIterPos = DBManager.Instance.GetConBemStartPosition();

            while (iIterPos > 0)
            {
                DBManager.Instance.GetConBemNextData(ref iIterPos, ref attr, ref conbem);

                bRet &= DesignConBeam_SideBar(attr);
            }

            if (!bRet)
            {
                DBManager.Instance.RollbackTransaction();
            }
            else
            {
                DBManager.Instance.CommitTransaction();
            }

            return bRet;
        }
        /// <summary>
        /// 연속부재 측면철근 일괄 설정
        /// </summary>
        private bool DesignConBeam_SideBar(int conbemID)
        {
            // Recomputes side bars for each span of one continuous beam that exists and already
            // has rebar, skipping steel and composite materials and sections that are not "SB". It
            // returns false only for an unknown ID. Exceptions are shown in a message box and the
            // result stays true, so this method never triggers a rollback by itself.
            if (!DBManager.Instance.ExistConBem(conbemID))
                return false;

            try
            {
                int iBeamID;

                ConBem conbem = null;
                BemSpan bemSpan = null;
                BarSection barSec = null;
                BeamRebar beamRebar = null;
                DBManager.Instance.GetConBem(conbemID, ref conbem);

                Material matInfo = null;

                for (int j = 0; j < conbem.BeamSpanIDs.Count; j++)
                {
                    iBeamID = conbem.BeamSpanIDs[j];

                    // 기존에 배근된 적이 있는지..
                    // exist check
                    if (DBManager.Instance.ExistBemSpan(iBeamID) &&
                        DBManager.Instance.ExistBeamRebar(iBeamID))
                    {
                        DBManager.Instance.GetBemSpan(iBeamID, ref bemSpan);
                        DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSec);
                        DBManager.Instance.GetMaterial(bemSpan.MatID, ref matInfo);



                        if (matInfo.Type.Equals("S") || matInfo.Type.Equals("SRC"))
                            continue;


                        beamRebar = null;

                        // 보 설계 알고리즘 진행 
                        if (barSec.Shape == "SB")
                            beamRebar = DesignBeamSpan_Rectangle_SideBar(iBeamID);

                        if (beamRebar != null)
                        {
                            DBManager.Instance.AddBeamRebar(iBeamID, beamRebar);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBoxEx.Show("selecting continues beam " + conbemID + " rebar error, please check :\r\n" + exc.ToString());
            }

            return true;
        }

        /// <summary>
        /// Designs one rectangular span from its stored required areas. It loads material strengths
        /// and the floor's bar sizes and finds how many bars fit per layer. Then, for the left (1),
        /// center (2) and right (3) sections, it chooses the tension side, counts bars, builds the
        /// layers, sizes the stirrups and sets the side bars. It returns null when the span, the
        /// floor's diameters or any bar name is missing, or on an exception. A section whose layer
        /// building fails is left unset.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle(int iSpanID)
        {
            if (!DBManager.Instance.ExistBemSpan(iSpanID))
                return null;

            try
            {
                BeamCode code = ParaManager.Instance.BeamCode;

                BemSpan bemSpan = null;
                BarSection barSec = null;
                BeamAs beamAs = null;
                BeamRebar beamRebar = null;
                Material matInfo = null;

                DBManager.Instance.GetBemSpan(iSpanID, ref bemSpan);
                DBManager.Instance.GetMaterial(bemSpan.MatID, ref matInfo);
                int floor = Const.GetFloorFromUniqueID(iSpanID);
                DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSec);
                // Without stored required areas, a default "SB" area record is used. Without
                // stored rebar, an empty record stands in. The existing rebar is only read here,
                // for the side-bar grade and the stirrup starting spacing.
                if (false == DBManager.Instance.GetBeamAs(iSpanID, ref beamAs))
                    beamAs = new BeamAs("SB");
                if (false == DBManager.Instance.GetBeamRebar(iSpanID, ref beamRebar))
                {
                    beamRebar = new BeamRebar();
                }

                BemSecRebarRec secRebarArranged = beamRebar.SecBar_Left as BemSecRebarRec;
                string grade = beamAs.SecAs_Center.MainBarGrade;
                string stirrupGrade = beamAs.SecAs_Center.StirrupGrade;
                // Strengths for the whole span come from the center section's grades and the
                // span's material. These fields feed the tension-area limit formulas.
                _fy = ParaManager.Instance.GetRebarFy(grade);
                _fc = ParaManager.Instance.GetConcFc(matInfo.ConcreteGrade);
                _fy_stirrup = (uint)ParaManager.Instance.GetRebarFy(stirrupGrade);

                double bw = barSec.GetMaxWidth();
                double H = barSec.GetMaxHeight();
                double dEffSectionArea = 0.0;     // effective section area
                double dCompRebarCentDist = 0.0; // 압축철근 도심거리.
                double dCompEffHeight = 0.0;
                string ArrangementInfo = "";
                string strCornerBar_Lay1DiaName = "";
                string strMiddleBar_Lay1DiaName = "";
                string strMainBar_LayRestDiaName = "";
                string strStirrupDiaName = "";
                double dOneMainBar_Lay1_Area = 0;
                double dOneMiddleBar_Lay1_Area = 0;
                double dOneMainBar_LayRest_Area = 0;
                int iMainBarDia_Lay1 = 0;
                int iMainBarDia_LayRest = 0;
                int iStirrupBarDia = 0;
                int iMainMaxNum_Lay1 = 0;
                int iMainMaxNum_LayRest = 0;

                // Bar sizes are chosen per floor and per member kind. Entry 0 is the first-layer
                // corner bar, 1 the first-layer middle bar, 2 the bar for further layers and 3 the
                // stirrup. Each is mapped through GetNeutralRebar to a name in the rebar table. A
                // floor with no entry ends the design with null.
                if (EntityKindFinder.IsBeam(bemSpan.Kind))
                {
                    if (code.BemDiameters_Auto.Contains(floor) == false)
                        return null;

                    strCornerBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][0]);
                    strMiddleBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][1]);
                    strMainBar_LayRestDiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][2]);
                    strStirrupDiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][3]);
                }
                else if (EntityKindFinder.IsGirder(bemSpan.Kind))
                {
                    if (code.GirderDiameters_Auto.Contains(floor) == false)
                        return null;

                    strCornerBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][0]);
                    strMiddleBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][1]);
                    strMainBar_LayRestDiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][2]);
                    strStirrupDiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][3]);
                }
                else
                {
                    // Members that are neither beams nor girders are reported and not designed.
                    MessageBoxEx.Show("selecting column " + iSpanID + " rebar... unknown member's kind. please check!");
                    return null;
                }


                //*****************************************
                // 주철근 설정화면에서 설정되어 있는 값읽기 
                //*****************************************
                //1. 철근 단면적, 직경 - 기본 주철근 첫째줄 (corner)
                if (ParaManager.Instance.Rebars.Contains(strCornerBar_Lay1DiaName)==false)
                    return null;
                // Each name must exist in the rebar table. The corner size supplies both the
                // per-bar area and the diameter of the first layer; the middle size supplies only
                // its area.
                dOneMainBar_Lay1_Area = ParaManager.Instance.Rebars[strCornerBar_Lay1DiaName].As;
                iMainBarDia_Lay1 = ParaManager.Instance.Rebars[strCornerBar_Lay1DiaName].Dia;
                //2. 철근 단면적 - 기본 주철근 첫째줄 (middle)
                if (ParaManager.Instance.Rebars.Contains(strMiddleBar_Lay1DiaName) == false)
                    return null;
                dOneMiddleBar_Lay1_Area = ParaManager.Instance.Rebars[strMiddleBar_Lay1DiaName].As;
                //3. 철근 단면적, 직경 - 기본 주철근 둘째줄 
                if (ParaManager.Instance.Rebars.Contains(strMainBar_LayRestDiaName) == false)
                    return null;
                dOneMainBar_LayRest_Area = ParaManager.Instance.Rebars[strMainBar_LayRestDiaName].As;
                iMainBarDia_LayRest = ParaManager.Instance.Rebars[strMainBar_LayRestDiaName].Dia;
                //4. 직경 - 기본 스터럽 
                if (ParaManager.Instance.Rebars.Contains(strStirrupDiaName) == false)
                    return null;
                // Only the stirrup diameter is needed here; it enters the layer-capacity and
                // cover-depth calculations.
                iStirrupBarDia = ParaManager.Instance.Rebars[strStirrupDiaName].Dia;
                //5. 기준피복(mm)-Inner
                int cover_inner = code.Cover_Inner;
                //6. 기준피복(mm)-Outer
                int cover_outer = code.Cover_Outer;
                 
                //*****************************************
                // 위의 값으로부터 최대배근개수 구하기 
                //*****************************************
                iMainMaxNum_Lay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_Lay1, 
                                           iStirrupBarDia, bw, cover_inner, cover_outer);
                // Bars per layer across the width bw, computed separately for the first-layer
                // corner diameter and for the further-layer diameter, given the stirrup size and
                // both covers. These limits cap every count below.
                iMainMaxNum_LayRest = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_LayRest,
                                           iStirrupBarDia, bw, cover_inner, cover_outer);

                // 단부/중간 각 부별 주철근/보조철근D% 적합성 검토 
                BeamRebar sectionRebars = new BeamRebar();
                double maxTopBarAreaInThreeSection = 0.0;
                // Sections are processed in the order left, center, right. The index selects the
                // area record and the stored stirrup spacing, and it decides how a tie between the
                // top and bottom areas is broken.
                for (int i = 1; i <= 3; i++)
                {
                    double reqConcreteArea_Top = 0.0;
                    double reqConcreteArea_Bot = 0.0;
                    double reqStirrup = 0.0;
                    int cornerBarNumTop_Lay1 = 0;
                    int middleBarNumTop_Lay1 = 0;
                    int cornerBarNumBot_Lay1 = 0;
                    int middleBarNumBot_Lay1 = 0;
                    int middleBarNumTop_Layrest = 0;
                    int middleBarNumBot_Layrest = 0;
                    string grade_Main = string.Empty;
                    string grade_Stirrup = string.Empty;

                    BemSecAsRec rebarAs = null;
                    switch (i)
                    {
                        case 1 :
                            {
                                rebarAs = beamAs.SecAs_Left as BemSecAsRec;
                                break;
                            }
                        case 2:
                            {
                                rebarAs = beamAs.SecAs_Center as BemSecAsRec;
                                break;
                            }
                        case 3:
                            {
                                rebarAs = beamAs.SecAs_Right as BemSecAsRec;
                                break;
                            }
                    }

                    // 기본주철근 선택 
                    grade_Main = rebarAs.MainBarGrade;
                    grade_Stirrup = rebarAs.StirrupGrade;
                    // Required top, bottom and stirrup areas for this section. The stirrup value
                    // is the area per 1000 length that DesignStirrup must reach.
                    reqConcreteArea_Top = rebarAs.As_Top; 
                    reqConcreteArea_Bot = rebarAs.As_Bot;
                    reqStirrup = rebarAs.As_Stirrup;


                    // CoverMaxDepth
                    double coverMaxDepth = (double)cover_inner +
                            RebarCode_IT.INST.GetBarDia(iStirrupBarDia) +
                            RebarCode_IT.INST.GetBarDia(iMainBarDia_Lay1) / 2.0;

                    // spce(first layer / rest layer)
                    double space2Min_Lay1 = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_Lay1);
                    // coverMaxDepth above is the distance from the face to the first layer: cover,
                    // plus the stirrup bar diameter, plus half the first-layer diameter. For
                    // example, 40 + 10 + 25/2 = 62.5 when GetBarDia returns 10 and 25. The two
                    // minimum spacings lower each extra layer, one for first-layer bars and one
                    // for further-layer bars.
                    double space2Min_LayRest = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_LayRest);

                    // Top / Bot 설계순서의 변경 .. 
                    if (reqConcreteArea_Top > reqConcreteArea_Bot ||
                        (Constants.Equals(reqConcreteArea_Top, reqConcreteArea_Bot) && i != 2))
                    {
                        // Top is the tension side when its required area is larger, or when the
                        // areas are equal at an end section (1 or 3). At the center, a tie makes
                        // the bottom the tension side. The effective area b·d comes from the
                        // tension area, and the compression height comes from the other face's
                        // area.
                        dEffSectionArea = this.GetEffectiveSectionArea(bw, H, reqConcreteArea_Top, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);
                        dCompEffHeight = this.GetEffectiveHeight(H, reqConcreteArea_Bot, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);


                        this.CheckBeamRebarArrangementRule(ref reqConcreteArea_Top, ref reqConcreteArea_Bot, ref ArrangementInfo, bw,
                            dEffSectionArea, dCompRebarCentDist, iSpanID, i);

                        if (maxTopBarAreaInThreeSection < reqConcreteArea_Top)
                        {
                            maxTopBarAreaInThreeSection = reqConcreteArea_Top;
                        }
                    }
                    else
                    {
                        // Bottom is the tension side. Besides b·d, the compression bars' centroid
                        // distance from the face is H minus their effective height; for example, H
                        // 600 and a height of 540 give 60.
                        dEffSectionArea = this.GetEffectiveSectionArea(bw, H, reqConcreteArea_Bot, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);
                        dCompEffHeight = this.GetEffectiveHeight(H, reqConcreteArea_Top, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);
                        dCompRebarCentDist = H - dCompEffHeight;
                        this.CheckBeamRebarArrangementRule(ref reqConcreteArea_Bot, ref reqConcreteArea_Top, ref ArrangementInfo, bw,
                            dEffSectionArea, dCompRebarCentDist, iSpanID, i);
                    }

                    // Bottom bar counts
                    if (iMainMaxNum_Lay1 == 1)
                    {
                        // When a layer holds only one bar, or a single middle bar already covers
                        // the need, the first layer is one middle bar with no corners.
                        cornerBarNumBot_Lay1 = 0;
                        middleBarNumBot_Lay1 = 1;
                    }
                    else if (dOneMiddleBar_Lay1_Area > reqConcreteArea_Bot)
                    {
                        cornerBarNumBot_Lay1 = 0;
                        middleBarNumBot_Lay1 = 1;
                    }
                    else
                    {
                        // Two corner bars are taken out first, the rest is filled with middle bars
                        // rounded up, and the total is capped at the layer limit. Example: need
                        // 2000, corner 500, middle 400, limit 4 gives (2000 − 1000)/400 = 2.5, so
                        // 3 middle bars, but 3 + 2 > 4, so 2. Rounding to 3 decimals before
                        // Ceiling stops a value like 2.0000001 from becoming 3.
                        double reqBotMainBar_Lay1Num = (reqConcreteArea_Bot - dOneMainBar_Lay1_Area * 2) / dOneMiddleBar_Lay1_Area;
                        if (reqBotMainBar_Lay1Num < 0)
                            reqBotMainBar_Lay1Num = 0;
                        cornerBarNumBot_Lay1 = 2;
                        middleBarNumBot_Lay1 = (int)Math.Ceiling(Math.Round(reqBotMainBar_Lay1Num, 3));// 올림
                        middleBarNumBot_Lay1 = (middleBarNumBot_Lay1 + 2) > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 - 2 : middleBarNumBot_Lay1;
                    }
                    // The area still missing after the first layer goes to further layers, rounded
                    // up. Continuing the example: 2000 − 2·400 − 2·500 = 200, and with a
                    // further-layer bar of 300 that is 0.67, so 1 bar.
                    double reqBotMainBar_Layrest = reqConcreteArea_Bot - middleBarNumBot_Lay1 * dOneMiddleBar_Lay1_Area - cornerBarNumBot_Lay1 * dOneMainBar_Lay1_Area;
                    if (reqBotMainBar_Layrest < 0)
                        reqBotMainBar_Layrest = 0;
                    double reqLayrestNum = reqBotMainBar_Layrest / dOneMainBar_LayRest_Area;
                    middleBarNumBot_Layrest = (int)Math.Ceiling(Math.Round(reqLayrestNum, 3));// 올림
                    // Ensures at least one first-layer bar when the first-layer counts add up to
                    // zero.
                    if (cornerBarNumBot_Lay1 + middleBarNumBot_Lay1 == 0)
                        middleBarNumBot_Lay1 = 1;

                    // Top bar counts
                    if (iMainMaxNum_Lay1 == 1)
                    {
                        // Top counts follow the same rules as the bottom counts above, using the
                        // top required area.
                        cornerBarNumTop_Lay1 = 0;
                        middleBarNumTop_Lay1 = 1;
                    }
                    else if (dOneMiddleBar_Lay1_Area > reqConcreteArea_Top)
                    {
                        cornerBarNumTop_Lay1 = 0;
                        middleBarNumTop_Lay1 = 1;
                    }
                    else
                    {
                        double reqTopMainBar_Lay1Num = (reqConcreteArea_Top - dOneMainBar_Lay1_Area * 2) / dOneMiddleBar_Lay1_Area;
                        if (reqTopMainBar_Lay1Num < 0)
                            reqTopMainBar_Lay1Num = 0;
                        cornerBarNumTop_Lay1 = 2;
                        middleBarNumTop_Lay1 = (int)Math.Ceiling(Math.Round(reqTopMainBar_Lay1Num, 3));// 올림
                        middleBarNumTop_Lay1 = (middleBarNumTop_Lay1 + 2) > iMainMaxNum_Lay1 ? iMainMaxNum_Lay1 - 2 : middleBarNumTop_Lay1;
                    }
                    double reqTopMainBar_Layrest = reqConcreteArea_Top - middleBarNumTop_Lay1 * dOneMiddleBar_Lay1_Area - cornerBarNumTop_Lay1 * dOneMainBar_Lay1_Area;
                    if (reqTopMainBar_Layrest < 0)
                        reqTopMainBar_Layrest = 0;
                    reqLayrestNum = reqTopMainBar_Layrest / dOneMainBar_LayRest_Area;
                    middleBarNumTop_Layrest = (int)Math.Ceiling(Math.Round(reqLayrestNum, 3));// 올림
                    if (cornerBarNumTop_Lay1 + middleBarNumTop_Lay1 == 0)
                        middleBarNumTop_Lay1 = 1;

                    // Arrange Rebars
                    BemSecRebarRec beamsecRebar = new BemSecRebarRec();
                    // Top and bottom layers are appended to the same new section record. If either
                    // builder rejects its input, continue skips this section entirely and leaves
                    // its slot in sectionRebars empty.
                    if (this.DesignMainTopBarByNum_Rectangle(cornerBarNumTop_Lay1, middleBarNumTop_Lay1, iMainMaxNum_Lay1, middleBarNumTop_Layrest,
                        iMainMaxNum_LayRest, grade_Main, strCornerBar_Lay1DiaName, strMiddleBar_Lay1DiaName, strMainBar_LayRestDiaName, cover_inner,
                        ref beamsecRebar) == false)
                        continue;

                    if (this.DesignMainBotBarByNum_Rectangle(cornerBarNumBot_Lay1, middleBarNumBot_Lay1, iMainMaxNum_Lay1, middleBarNumBot_Layrest,
                        iMainMaxNum_LayRest, grade_Main, strCornerBar_Lay1DiaName, strMiddleBar_Lay1DiaName, strMainBar_LayRestDiaName, cover_inner,
                        ref beamsecRebar) == false)
                        continue;

                    // 전단보강근 설정
                    int[] sum = { cornerBarNumTop_Lay1 + middleBarNumTop_Lay1 + middleBarNumTop_Layrest,
                                  cornerBarNumBot_Lay1 + middleBarNumBot_Lay1 + middleBarNumBot_Layrest,
                                  Math.Max(iMainMaxNum_Lay1, iMainMaxNum_LayRest)};
                    // The stirrup leg limit is the smallest of total top bars, total bottom bars
                    // and the larger per-layer limit. For example, 5 top, 3 bottom and a limit of
                    // 4 allow at most 3 legs, so DesignStirrup's leg search can only try 2.
                    int min = MathTool.Min(sum);
                    int iLegs = 2;
                    // Starting values only; DesignStirrup overwrites both through ref.
                    double dSpace = 50; // Temporary Space 50mm
                    // Dividing b·d by bw gives back the effective depth d used by the stirrup and
                    // side-bar rules.
                    double dEffDepth = dEffSectionArea / bw;

                    // The legs and spacing that DesignStirrup leaves are stored whether or not
                    // they reached reqStirrup. The spacing is truncated to int when stored.
                    DesignStirrup(beamRebar, bw, dEffDepth, strCornerBar_Lay1DiaName, strMainBar_LayRestDiaName, strStirrupDiaName, min, i, ref iLegs, ref dSpace, ref ArrangementInfo, reqStirrup);
                    beamsecRebar.StirrupBar.Dia = strStirrupDiaName;
                    beamsecRebar.StirrupBar.Grade = grade_Stirrup;
                    beamsecRebar.StirrupBar.Legs = iLegs;
                    beamsecRebar.StirrupBar.Space = (int)dSpace;

                    // 측면철근을 배근한다
                    CalcSiedBar(ref beamsecRebar, code, secRebarArranged, H, rebarAs, dEffDepth);

                    // Side bars are set after the main bars because their count depends on the
                    // section's tension area. The finished record then goes into the slot that
                    // matches the section index.
                    if (i == 1)
                    {
                        sectionRebars.SecBar_Left = (BemSecRebar)beamsecRebar;
                    }
                    else if (i == 2)
                    {
                        sectionRebars.SecBar_Center = (BemSecRebar)beamsecRebar;

                    }
                    else if (i == 3)
                    {
                        sectionRebars.SecBar_Right = (BemSecRebar)beamsecRebar;
                    }
                }
                // AdjustSideBar runs only when all three sections were built. If a section was
                // skipped by continue, the side bars stay as computed per section.
                if(sectionRebars.SecBar_Left!=null && sectionRebars.SecBar_Center!=null && sectionRebars.SecBar_Right!=null)
                    sectionRebars.AdjustSideBar();

                sectionRebars.ArrangeInfo = ArrangementInfo;

                return sectionRebars;
            }
            catch (Exception exc)
            {
                MessageBoxEx.Show("selecting beam " + iSpanID + " rebar error, please check :\r\n" + exc.ToString());
            }

            return null;
        }
        /// <summary>
        /// Builds the fallback layout for spans without rebar. It has one top and one bottom layer
        /// of two corner bars and a two-leg stirrup with spacing 0. All bars use one dia name from
        /// the current rebar reference and the first grade in the yield-strength list. The same
        /// record seeds the left, center and right sections. An empty grade list makes fyList3[0]
        /// throw.
        /// </summary>
        private BeamRebar GetMiniumRebar(int key)
        {
            BemSpan span = null;
            DBManager.Instance.GetBemSpan(key, ref span);

            RebarReference curRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            string diaMajor = curRef.GetDiaName(10);
            string diaMinor = curRef.GetDiaName(10);
            List<string> fyList3;
            ParaManager.Instance.GetRebarFyList(out fyList3);
            string fy = fyList3[0];

            BemSecRebarRec rebarRec = new BemSecRebarRec();
            DesignMainTopBarByNum_Rectangle(fy, diaMajor, diaMajor, true, 20, ref rebarRec);

            DesignMainBotBarByNum_Rectangle(fy, diaMajor, diaMajor, 20, ref rebarRec);
            rebarRec.StirrupBar.Dia = diaMinor;
            rebarRec.StirrupBar.Grade = fy;
            rebarRec.StirrupBar.Legs = 2;
            rebarRec.StirrupBar.Space = 0;

            BeamRebar rebar = new BeamRebar(new BemSecRebarRec(rebarRec), new BemSecRebarRec(rebarRec), new BemSecRebarRec(rebarRec), true);
            return rebar;
        }

        /// <summary>
        /// Recomputes only the side bars of a span that already has stored rebar and required
        /// areas, and returns null otherwise. Each section's effective depth is rebuilt from its
        /// required tension area, as in the full design. CalcSiedBar then edits the stored section
        /// records.
        /// </summary>
        protected BeamRebar DesignBeamSpan_Rectangle_SideBar(int iSpanID)
        {
            if (!DBManager.Instance.ExistBemSpan(iSpanID))
                return null;

            try
            {
                BeamRebar beamRebar = null;
                if (false == DBManager.Instance.GetBeamRebar(iSpanID, ref beamRebar))
                    return null;

                BeamCode code = ParaManager.Instance.BeamCode;

                BemSpan bemSpan = null;
                BarSection barSec = null;
                BeamAs beamAs = null;
                Material matInfo = null;

                DBManager.Instance.GetBemSpan(iSpanID, ref bemSpan);
                DBManager.Instance.GetMaterial(bemSpan.MatID, ref matInfo);
                int floor = Const.GetFloorFromUniqueID(iSpanID);
                DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSec);
                if (false == DBManager.Instance.GetBeamAs(iSpanID, ref beamAs))
                    return null;


                // The left section of the stored rebar supplies the side-bar grade for all three
                // sections.
                BemSecRebarRec secRebarArranged = beamRebar.SecBar_Left as BemSecRebarRec;
                string grade = beamAs.SecAs_Center.MainBarGrade;
                string stirrupGrade = beamAs.SecAs_Center.StirrupGrade;
                _fy = ParaManager.Instance.GetRebarFy(grade);
                _fc = ParaManager.Instance.GetConcFc(matInfo.ConcreteGrade);
                _fy_stirrup = (uint)ParaManager.Instance.GetRebarFy(stirrupGrade);

                double bw = barSec.GetMaxWidth();
                double H = barSec.GetMaxHeight();
                double dEffSectionArea = 0.0;  // effective section area
                string strMainBar_Lay1DiaName = "";
                string strMainBar_LayRestDiaName = "";
                string strStirrupDiaName = "";
                double dOneMainBar_Lay1_Area = 0;
                double dOneMainBar_LayRest_Area = 0;
                int iMainBarDia_Lay1 = 0;
                int iMainBarDia_LayRest = 0;
                int iStirrupBarDia = 0;
                int iMainMaxNum_Lay1 = 0;
                int iMainMaxNum_LayRest = 0;

                if (EntityKindFinder.IsBeam(bemSpan.Kind))
                {
                    if (code.BemDiameters_Auto.Contains(floor) == false)
                        return null;

                    strMainBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][0]);
                    strMainBar_LayRestDiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][2]);
                    strStirrupDiaName = ParaManager.Instance.GetNeutralRebar(code.BemDiameters_Auto[floor][3]);
                }
                else if (EntityKindFinder.IsGirder(bemSpan.Kind))
                {
                    if (code.GirderDiameters_Auto.Contains(floor) == false)
                        return null;

                    strMainBar_Lay1DiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][0]);
                    strMainBar_LayRestDiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][2]);
                    strStirrupDiaName = ParaManager.Instance.GetNeutralRebar(code.GirderDiameters_Auto[floor][3]);
                }
                else
                {
                    MessageBoxEx.Show("selecting column " + iSpanID + " rebar... unknown member's kind. please check!");
                    return null;
                }

                //*****************************************
                // 주철근 설정화면에서 설정되어 있는 값읽기 
                //*****************************************
                //1. 철근 단면적, 직경 - 기본 주철근 첫째줄 
                if (ParaManager.Instance.Rebars.Contains(strMainBar_Lay1DiaName) == false)
                    return null;
                dOneMainBar_Lay1_Area = ParaManager.Instance.Rebars[strMainBar_Lay1DiaName].As;
                iMainBarDia_Lay1 = ParaManager.Instance.Rebars[strMainBar_Lay1DiaName].Dia;
                //2. 철근 단면적, 직경 - 기본 주철근 둘째줄 
                if (ParaManager.Instance.Rebars.Contains(strMainBar_LayRestDiaName) == false)
                    return null;
                dOneMainBar_LayRest_Area = ParaManager.Instance.Rebars[strMainBar_LayRestDiaName].As;
                iMainBarDia_LayRest = ParaManager.Instance.Rebars[strMainBar_LayRestDiaName].Dia;
                //3. 직경 - 기본 스터럽 
                if (ParaManager.Instance.Rebars.Contains(strStirrupDiaName) == false)
                    return null;
                iStirrupBarDia = ParaManager.Instance.Rebars[strStirrupDiaName].Dia;
                //4. 기준피복(mm)-Inner
                int cover_inner = code.Cover_Inner;
                //5. 기준피복(mm)-Outer
                int cover_outer = code.Cover_Outer;

                //*****************************************
                // 위의 값으로부터 최대배근개수 구하기 
                //*****************************************
                iMainMaxNum_Lay1 = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_Lay1,
                                           iStirrupBarDia, bw, cover_inner, cover_outer);
                iMainMaxNum_LayRest = RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainBarDia_LayRest,
                                           iStirrupBarDia, bw, cover_inner, cover_outer);

                // 단부/중간 각 부별 주철근/보조철근D% 적합성 검토 
                double maxTopBarAreaInThreeSection = 0.0;
                for (int i = 1; i <= 3; i++)
                {
                    double reqConcreteArea_Top = 0.0;
                    double reqConcreteArea_Bot = 0.0;
                    BemSecAsRec rebarAs = null;
                    switch (i)
                    {
                        case 1:
                            rebarAs = beamAs.SecAs_Left as BemSecAsRec;
                            break;
                        case 2:
                            rebarAs = beamAs.SecAs_Center as BemSecAsRec;
                            break;
                        case 3:
                            rebarAs = beamAs.SecAs_Right as BemSecAsRec;
                            break;
                    }

                    // 기본주철근 선택 
                    reqConcreteArea_Top = rebarAs.As_Top;
                    reqConcreteArea_Bot = rebarAs.As_Bot;

                    // CoverMaxDepth
                    double coverMaxDepth = (double)cover_inner +
                            RebarCode_IT.INST.GetBarDia(iStirrupBarDia) +
                            RebarCode_IT.INST.GetBarDia(iMainBarDia_Lay1) / 2.0;

                    // spce(first layer / rest layer)
                    double space2Min_Lay1 = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_Lay1);
                    double space2Min_LayRest = RebarCode_IT.INST.MainRebarMinSpace_Beam(iMainBarDia_LayRest);

                    // Same tension-side choice as the full design: top when its area is larger, or
                    // when the areas tie at an end section.
                    if (reqConcreteArea_Top > reqConcreteArea_Bot ||
                        (Constants.Equals(reqConcreteArea_Top, reqConcreteArea_Bot) && i != 2))
                    {
                        dEffSectionArea = this.GetEffectiveSectionArea(bw, H, reqConcreteArea_Top, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);

                        if (maxTopBarAreaInThreeSection < reqConcreteArea_Top)
                        {
                            maxTopBarAreaInThreeSection = reqConcreteArea_Top;
                        }
                    }
                    else
                    {
                        dEffSectionArea = this.GetEffectiveSectionArea(bw, H, reqConcreteArea_Bot, dOneMainBar_Lay1_Area, dOneMainBar_LayRest_Area,
                            iMainMaxNum_Lay1, iMainMaxNum_LayRest, coverMaxDepth, space2Min_Lay1, space2Min_LayRest);
                    }

                    BemSecRebarRec secRebarTemp = new BemSecRebarRec();
                    if (i == 1)
                    {
                        // secRebarTemp now refers to the section object held by beamRebar, so
                        // CalcSiedBar's changes land in beamRebar itself. A section that is not a
                        // BemSecRebarRec gives null here.
                        secRebarTemp = beamRebar.SecBar_Left as BemSecRebarRec;
                    }
                    else if (i == 2)
                    {
                        secRebarTemp = beamRebar.SecBar_Center as BemSecRebarRec;
                    }
                    else if (i == 3)
                    {
                        secRebarTemp = beamRebar.SecBar_Right as BemSecRebarRec;
                    }

                    double dEffDepth = dEffSectionArea / bw;
                    CalcSiedBar(ref secRebarTemp, code, secRebarArranged, H, rebarAs, dEffDepth);
                }
                // Unlike the full design, AdjustSideBar runs here without a null check, because
                // the three sections come from the stored rebar.
                beamRebar.AdjustSideBar();

                return beamRebar;
            }
            catch (Exception exc)
            {
                MessageBoxEx.Show("selecting beam " + iSpanID + " rebar error, please check :\r\n" + exc.ToString());
            }

            return null;
        }

        /// <summary>
        /// 측면철근 설정
        /// </summary>
        private void CalcSiedBar(ref BemSecRebarRec bemSecRebarRec, BeamCode beamCode, BemSecRebarRec rebar, double H,
            BemSecAsRec secAs, double dEffectiveHeight)
        {
            // 측면철근 설정 
            string strTopMainBarSideBarDiaName = beamCode.BeamSideBarDia;
            // The side-bar size comes from the code settings. The bar count is the minimum from
            // RebarCode_IT, given the section height, the effective depth, the vertical range left
            // after the main layers and the tension area. The tension area is the larger of the
            // total top and bottom main areas.
            int iTopMainBarSideBarDia = ParaManager.Instance.Rebars[strTopMainBarSideBarDiaName].Dia;
            double dTensRebarArea = this.GetTensMainRebarArea(bemSecRebarRec);
            double dSideBarArrangeRange = RebarCode_IT.INST.SideBarArrangementRange(H, bemSecRebarRec);
            int sideBarNum = RebarCode_IT.INST.SideBarMinNum(iTopMainBarSideBarDia, H, dEffectiveHeight, dSideBarArrangeRange, dTensRebarArea);

            // The grade comes from the previously stored section's side bar when there is one, and
            // otherwise from the required-area record's stirrup grade. Width support bar dia and
            // spacing come from the code settings, with the spacing truncated to int.
            bemSecRebarRec.SideBar.Grade = rebar != null && rebar.SideBar != null ? rebar.SideBar.Grade : secAs.StirrupGrade;
            bemSecRebarRec.SideBar.Dia = strTopMainBarSideBarDiaName;
            bemSecRebarRec.SideBar.Num = sideBarNum;
            bemSecRebarRec.WidthSupportBarDia = beamCode.Dia_WidthSupportBarBeam;
            bemSecRebarRec.WidthSupportBarSpace = (int)beamCode.Space_WidthSupportBarBeam;

            if (bemSecRebarRec.SideBar.Num == 0)
            {
                bemSecRebarRec.SideBar.Dia = strTopMainBarSideBarDiaName;
            }
        }

        /// <summary>
        /// Snaps a stirrup spacing down to the spacing list. Above the last entry it floors to a
        /// multiple of 50, so 373 becomes 350. Otherwise it returns the entry just before the first
        /// entry larger than the input: with {100,150,200,250,300}, 230 becomes 200 and 150 stays
        /// 150. A value below the first entry, or equal to the last, comes back unchanged. An empty
        /// list fails when the last entry is read.
        /// </summary>
        private double GetListHoopSpace(double space)
        {
            double returnSpace = space;

            int nCount = this._spcingList.Count;
            double dMaxValue = this._spcingList[ nCount-1];

            if (space > dMaxValue)
            {
                returnSpace = Math.Floor(space / 50) * 50;
            }
            else
            {
                for (int i = 0; i < nCount; i++)
                {
                    if (returnSpace < this._spcingList[i])
                    {
                        returnSpace = (i - 1) > -1 ? this._spcingList[i - 1] : returnSpace;
                        break;
                    }
                }
            }

            return returnSpace;
        }

        #region 배근수를 입력받아 철근 배근(보전용)
        /// <summary>
        /// 배근수로부터 철근 1차배근
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum, int iMainMaxNum, string strMainGrade, string strMainDia,
            ref BemSecRebarRec bemSecRebarRec)
        {
            // Delegates with bAllowOneAt1stLayer set to false, so the first-layer single-bar rules
            // apply without the allow option.
            return DesignMainTopBarByNum_Rectangle(iTopSumNum, iMainMaxNum, strMainGrade,
                strMainDia,
                false, // AllowOneAt1stLayer Default
                ref bemSecRebarRec);
        }

        /// <summary>
        /// Splits a total bar count into layers of at most iMainMaxNum, starting with the first
        /// layer. Each layer appends one corner entry, one middle entry and one spacing entry,
        /// keeping CornerBar_Top, MiddleBar_Top and TopBarSpace parallel by layer index. Example:
        /// total 7 with max 4 gives a layer of 4 (2 corners, 2 middle) and a layer of 3 (2 corners,
        /// 1 middle). A zero or negative total adds no layers and still returns true.
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum, int iMainMaxNum, string strMainGrade, string strMainDia,
                            bool bAllowOneAt1stLayer, ref BemSecRebarRec bemSecRebarRec)
        {
            if (iMainMaxNum == 0 || strMainDia == string.Empty ||
                bemSecRebarRec == null)
                return false;

            if (ParaManager.Instance.Rebars.Contains(strMainDia) == false)
                return false;
            int dia = ParaManager.Instance.Rebars[strMainDia].Dia;
            int minSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(dia);

            RebarStruc oneRebarStruc = null;
            int iLayCount = 0;
            for (int i = iTopSumNum; i > 0; i -= iMainMaxNum)
            {
                int iValue = i > iMainMaxNum ? iMainMaxNum : i;
                int corner = 0;
                int middle = 0;
                iLayCount++;

                // A layer with one bar is resolved by the single-bar option. With room for more
                // than one and no allow flag, a first layer gets two corner bars under options 1,
                // 2 and 4, and one middle bar under option 3. A later layer gets one middle bar
                // under option 2, two corners under option 3, and one corner otherwise. Example:
                // total 5 with max 4 leaves a one-bar second layer, which becomes one corner bar
                // under option 1.
                if (iValue == 1)
                {
                    // 옵션설정에서 단일철근 배근옵션에 따라 철근배근을 다시한다.
                    switch (DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 2:  // 2단철근 하부에 코너철근 배근
                            {
                                corner = iLayCount == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                                middle = iLayCount == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 0 : 1;
                            }
                            break;
                        case 3:  // 2단철근 상부에 배근
                            {
                                if (iLayCount > 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer)
                                {
                                    corner = 2;
                                    middle = 0;
                                }
                                else
                                {
                                    corner = 0;
                                    middle = 1;
                                }
                            }
                            break;
                        case 1:  // 2단철근 하부에 배근
                        case 4:  // 사용자 지정에 배근
                        default:
                            {
                                corner = iLayCount == 1 && iMainMaxNum > 1 && !bAllowOneAt1stLayer ? 2 : 1;
                                middle = 0;
                            }
                            break;
                    }
                }
                else
                {
                    corner = 2;
                    middle = iValue - 2;
                }

                // Entries are added even when a count is 0, so every layer keeps exactly one entry
                // in each list.
                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia, corner); // nCornerCount
                bemSecRebarRec.CornerBar_Top.Add(oneRebarStruc);
                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia, middle); // nMiddleCount
                bemSecRebarRec.MiddleBar_Top.Add(oneRebarStruc);
                bemSecRebarRec.TopBarSpace.Add(minSpace);
            }

            return true;
        }
        #endregion
        #region 배근수를 입력받아 철근 체크(보전용)

        public bool CheckSectionRebar(BarSection barSec,// 단면제원
                                      BemSecRebar bemsecrebar,      // 배근철근
                                      ref string strWarning)   // 진단 메시지
        {
            double dSectionArea = 0.0;

            dSectionArea = barSec.GetArea();

            return true;
        }
        #endregion

        #region 기둥 및 보의 갯수를 입력받아 주근 배근
        /// <summary>
        /// Effective area b·d for a single bar size: B times the effective height from the
        /// single-size GetEffectiveHeight.
        /// </summary>
        public double GetEffectiveSectionArea(double B, double H, double dTensAs, 
            double dOneMainBarAs, int iMainMaxNum, 
            double d1LayerDist, double dSpaceMin)
        {
            double dEffectiveHeight = GetEffectiveHeight(H, dTensAs, dOneMainBarAs, iMainMaxNum, d1LayerDist, dSpaceMin);
            double dEffectiveSectionArea = B * dEffectiveHeight;
            
            return dEffectiveSectionArea;
        }


        /// <summary>
        /// Centroid depth of tension bars of one size, measured from the compression face. The bar
        /// count is As divided by the bar area, rounded up. The layer count is bars divided by the
        /// limit, rounded to one decimal and then up. Full layers hold the limit, the last holds
        /// the remainder, and layer i sits at H − d1LayerDist − dSpaceMin·i. Example: H 600, d1 60,
        /// spacing 50, bar 500, As 2800, limit 4 gives 4 bars at 540 and 2 at 490, so about 523.3.
        /// With no bars, the 0/0 result falls back to H − d1LayerDist.
        /// </summary>
        public double GetEffectiveHeight(double H, double dTensAs, double 
            dOneMainBarAs, int iMainMaxNum, 
            double d1LayerDist, double dSpaceMin)
        {
            int iMainNum = (int)Math.Ceiling(Math.Round(dTensAs / dOneMainBarAs, 3));
            int iArrangementCount = (int)Math.Ceiling(Math.Round((double)iMainNum / (double) iMainMaxNum, 1));
            double iValue;
            double BarCountxArea = 0;
            double LayerDist = 0;
            double sumArea = 0;
            double sumAreaxDist = 0;

            for (int i = 0; i < iArrangementCount; i++)
            {
                iValue = (iMainNum / iMainMaxNum > 0) ? iMainMaxNum : iMainNum;

                BarCountxArea = dOneMainBarAs * iValue;
                LayerDist = (H - d1LayerDist - dSpaceMin * i);
                iMainNum -= iMainMaxNum;

                sumAreaxDist += BarCountxArea * LayerDist;
                sumArea += BarCountxArea;
            }
            double dEffectiveHeight = sumAreaxDist / sumArea;
            if ((double.IsNaN(dEffectiveHeight)) || (double.IsInfinity(dEffectiveHeight)) || (dEffectiveHeight < 0))
            {
                dEffectiveHeight = H - d1LayerDist;
            }
            return dEffectiveHeight;
        }

        /// <summary>
        /// Public entry to the layered top builder with the allow flag off.
        /// </summary>
        public bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_CornerLay1,
                    int iTopSumNum_MiddleLay1,
                    int iMainMaxNum_Lay1,
                    int iTopSumNum_LayRest,
                    int iMainMaxNum_LayRest,
                    string strMainGrade,
                    string strMainDia_CornerLay1,
                    string strMainDia_MiddleLay1,
                    string strMainDia_LayRest,
                    int iMaxAggregateSize,
                    ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainTopBarByNum_Rectangle(iTopSumNum_CornerLay1,
                                                   iTopSumNum_MiddleLay1,
                                                   iMainMaxNum_Lay1,
                                                   iTopSumNum_LayRest,
                                                   iMainMaxNum_LayRest,
                                                   strMainGrade,
                                                   strMainDia_CornerLay1,
                                                   strMainDia_MiddleLay1,
                                                   strMainDia_LayRest,
                                                   false,  //AllowOneAt1stLayer Default
                                                   iMaxAggregateSize,
                                                   ref bemSecRebarRec);
        }
        /// <summary>
        /// Public wrapper that adds a single bottom layer of two corner bars, with the allow flag
        /// off.
        /// </summary>
        public bool DesignMainBotBarByNum_Rectangle(string strMainGrade, string strMainDia_Lay1,
            string strMainDia_LayRest, 
            int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainBotBarByNum_Rectangle(strMainGrade, strMainDia_Lay1, strMainDia_LayRest,
                                                   false,  //AllowOneAt1stLayer Default
                                                   iMaxAggregateSize, 
                                                   ref bemSecRebarRec);
        }
        /// <summary>
        /// Public entry to the layered bottom builder with the allow flag off.
        /// </summary>
        public bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_CornerLay1,
            int iBotSumNum_MiddleLay1,
            int iMainMaxNum_Lay1,
            int iBotSumNum_LayRest,
            int iMainMaxNum_LayRest,
            string strMainGrade,
            string strMainDia_CornerLay1,
            string strMainDia_MiddleLay1,
            string strMainDia_LayRest,
            int iMaxAggregateSize,
            ref BemSecRebarRec bemSecRebarRec)
        {
            return DesignMainBotBarByNum_Rectangle(iBotSumNum_CornerLay1, iBotSumNum_MiddleLay1, iMainMaxNum_Lay1,
                                        iBotSumNum_LayRest, iMainMaxNum_LayRest,
                                        strMainGrade, strMainDia_CornerLay1, strMainDia_MiddleLay1, strMainDia_LayRest,
                                        false,  //AllowOneAt1stLayer Default
                                        iMaxAggregateSize, ref bemSecRebarRec);
        }
        
        /// <summary>
        /// Adds exactly one top layer of two corner bars and zero middle bars in the first-layer
        /// size, with that size's minimum spacing. The further-layer name is only checked for
        /// existence. GetMiniumRebar uses this for the minimum layout.
        /// </summary>
        private bool DesignMainTopBarByNum_Rectangle(string strMainGrade, string strMainDia_Lay1, 
            string strMainDia_LayRest, bool bAllowOneAt1stLayer,
            int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {
            if (strMainDia_Lay1 == string.Empty || strMainDia_LayRest == string.Empty ||
                bemSecRebarRec == null)
                return false;


            // Dia Get using Name
            if (ParaManager.Instance.Rebars.Contains(strMainDia_Lay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_LayRest) == false)
                return false;

            int dia1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;

            int minSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(dia1);

            RebarStruc oneRebarStruc = null;
            int iCornerCount = 2;
            int iMiddleCount = 0;
                
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iCornerCount); // nCornerCount
            bemSecRebarRec.CornerBar_Top.Add(oneRebarStruc);
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iMiddleCount); // nMiddleCount
            bemSecRebarRec.MiddleBar_Top.Add(oneRebarStruc);
            bemSecRebarRec.TopBarSpace.Add(minSpace);
            
            return true;
        }

        /// <summary>
        /// 배근수로부터 철근 1차배근 - 상부철근(보전용)
        /// </summary>
        private bool DesignMainTopBarByNum_Rectangle(int iTopSumNum_CornerLay1,
                    int iTopSumNum_MiddleLay1,
                    int iMainMaxNum_Lay1,
                    int iTopSumNum_LayRest,
                    int iMainMaxNum_LayRest,
                    string strMainGrade,
                    string strMainDia_CornerLay1,
                    string strMainDia_MiddleLay1,
                    string strMainDia_LayRest,
                    bool bAllowOneAt1stLayer,
                    int iMaxAggregateSize,
                    ref BemSecRebarRec bemSecRebarRec)
        {
            // Builds the first top layer from the given corner and middle counts, then adds
            // further layers from iTopSumNum_LayRest, appending parallel corner, middle and
            // spacing entries for each layer. No first-layer room, an empty or unknown bar name,
            // or a null record returns false before anything is added. When the rest count is
            // positive, iMainMaxNum_LayRest must also be positive for the layer loop to advance.
            if (iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 1 && iMainMaxNum_LayRest > 0) ||
                strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty ||
                strMainDia_LayRest == string.Empty || bemSecRebarRec == null)
                return false;

            if (ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_LayRest) == false)
                return false;


            int dia1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int dia2 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int dia3 = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            // First-layer spacing follows the larger of the corner and middle diameters; further
            // layers use their own bar size.
            int maxdia = Math.Max(dia1, dia2);

            int minSpace1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(maxdia);
            int minSpace2 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(dia3);

            RebarStruc oneRebarStruc = null;
            int iLayCount = 1;

            int iCornerCount = 2;
            // The first layer takes corner plus middle, capped at the layer limit, so counts above
            // the limit are dropped rather than moved to a lower layer. For example, corner 2 +
            // middle 3 with limit 4 gives 2 corners and 2 middle bars.
            int iSumTopLay1 = iTopSumNum_MiddleLay1 + iTopSumNum_CornerLay1 > iMainMaxNum_Lay1 ?
                                iMainMaxNum_Lay1 : iTopSumNum_CornerLay1 + iTopSumNum_MiddleLay1;
            int iMiddleCount = 0;

                
            // 1Layer
            //
            if (iSumTopLay1 == 1)
            {
                // single bar in the first layer (same for every option)
                iCornerCount = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                // A lone bar becomes two corner bars when the layer can hold more and the allow
                // flag is off; otherwise it stays one middle bar.
                iMiddleCount = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
            }
            else
            {
                iCornerCount = 2;
                // Otherwise the layer gets two corners and the remainder as middle bars, so a
                // first layer of 2 has no middle bars.
                iMiddleCount = iSumTopLay1 - iCornerCount;
            }

            // 1Layer
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_CornerLay1, iCornerCount); // nCornerCount
            bemSecRebarRec.CornerBar_Top.Add(oneRebarStruc);
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, iMiddleCount); // nMiddleCount
            bemSecRebarRec.MiddleBar_Top.Add(oneRebarStruc);
            bemSecRebarRec.TopBarSpace.Add(minSpace1);


            // 2Layer ~
            for (int i = iTopSumNum_LayRest; i > 0; i -= iMainMaxNum_LayRest)
            {
                // Further layers are filled up to iMainMaxNum_LayRest each, with 2 corners and the
                // rest as middle bars. For example, 5 rest bars with limit 3 give (2,1) and then a
                // one-bar layer.
                int iValue = i > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : i;
                iCornerCount = 0;
                iMiddleCount = 0;
                iLayCount ++;

                // A single bar in a further layer, by option: options 1 and 4 or any other value
                // give one corner bar, option 2 gives one middle bar, option 3 gives two corner
                // bars. When a layer can hold only one bar, options 1, 3 and 4 give one middle bar
                // instead.
                if (iValue == 1)
                {
                    // 옵션설정에서 단일철근 배근옵션에 따라 철근배근을 다시한다.
                    switch (DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:  // 2단철근 하부에 배근
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 1 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                        case 2:  // 2단철근 하부에 코너철근 배근
                            {
                                iCornerCount = 0;
                                iMiddleCount = 1;
                            }
                            break;
                        case 3:  // 2단철근 상부에 배근
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                        case 4:  // 사용자 지정에 배근
                        default:
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 1 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                    }
                }
                else
                {
                    iCornerCount = 2;
                    iMiddleCount = iValue - 2;
                }

                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iCornerCount); // nCornerCount
                bemSecRebarRec.CornerBar_Top.Add(oneRebarStruc);
                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iMiddleCount); // nMiddleCount
                bemSecRebarRec.MiddleBar_Top.Add(oneRebarStruc);
                bemSecRebarRec.TopBarSpace.Add(minSpace2);
            }
            return true;
        }
        /// <summary>
        /// Bottom counterpart of the single-layer minimum builder: two corner bars in the
        /// first-layer size, filling CornerBar_Bot, MiddleBar_Bot and BotBarSpace.
        /// </summary>
        private bool DesignMainBotBarByNum_Rectangle(string strMainGrade, string strMainDia_Lay1,
            string strMainDia_LayRest, 
            bool bAllowOneAt1stLayer, 
            int iMaxAggregateSize, ref BemSecRebarRec bemSecRebarRec)
        {

            if (strMainDia_Lay1 == string.Empty || strMainDia_LayRest == string.Empty ||
                bemSecRebarRec == null)
                return false;


            // Dia Get using Name
            if (ParaManager.Instance.Rebars.Contains(strMainDia_Lay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_LayRest) == false)
                return false;

            int dia1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;

            int minSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(dia1);

            RebarStruc oneRebarStruc = null;
            int iCornerCount = 2;
            int iMiddleCount = 0;
                
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iCornerCount); // nCornerCount
            bemSecRebarRec.CornerBar_Bot.Add(oneRebarStruc);
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_Lay1, iMiddleCount); // nMiddleCount
            bemSecRebarRec.MiddleBar_Bot.Add(oneRebarStruc);
            bemSecRebarRec.BotBarSpace.Add(minSpace);
            
            return true;
        }
        /// <summary>
        /// 배근수로부터 철근 1차배근 - 하부철근(보전용)
        /// </summary>
        private bool DesignMainBotBarByNum_Rectangle(int iBotSumNum_CornerLay1,
                    int iBotSumNum_MiddleLay1,
                    int iMainMaxNum_Lay1,
                    int iBotSumNum_LayRest,
                    int iMainMaxNum_LayRest,
                    string strMainGrade,
                    string strMainDia_CornerLay1,
                    string strMainDia_MiddleLay1,
                    string strMainDia_LayRest, 
                    bool bAllowOneAt1stLayer, 
                    int iMaxAggregateSize,
                    ref BemSecRebarRec bemSecRebarRec)
        {
            // Mirror of the layered top builder for CornerBar_Bot, MiddleBar_Bot and BotBarSpace.
            // It applies the same guards, the same first-layer cap, the same single-bar options
            // and the same spacing choice.
            if (iMainMaxNum_Lay1 == 0 || (iMainMaxNum_Lay1 < 1 && iMainMaxNum_LayRest > 0) ||
                strMainDia_CornerLay1 == string.Empty || strMainDia_MiddleLay1 == string.Empty ||
                strMainDia_LayRest == string.Empty || bemSecRebarRec == null)
                return false;

            if (ParaManager.Instance.Rebars.Contains(strMainDia_CornerLay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_MiddleLay1) == false)
                return false;
            if (ParaManager.Instance.Rebars.Contains(strMainDia_LayRest) == false)
                return false;


            int dia1 = ParaManager.Instance.Rebars[strMainDia_CornerLay1].Dia;
            int dia2 = ParaManager.Instance.Rebars[strMainDia_MiddleLay1].Dia;
            int dia3 = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;

            int maxdia = Math.Max(dia1, dia2);

            int minSpace1 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(maxdia);
            int minSpace2 = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(dia3);

            RebarStruc oneRebarStruc = null;
            int iLayCount = 1;

            int iCornerCount = 2;
            int iSumTopLay1 = iBotSumNum_MiddleLay1 + iBotSumNum_CornerLay1 > iMainMaxNum_Lay1 ?
                                iMainMaxNum_Lay1 : iBotSumNum_CornerLay1 + iBotSumNum_MiddleLay1;
            int iMiddleCount = 0;

                
            // 1Layer
            //
            if (iSumTopLay1 == 1)
            {
                // single bar in the first layer (same for every option)
                iCornerCount = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 2 : 0;
                iMiddleCount = iMainMaxNum_Lay1 > 1 && !bAllowOneAt1stLayer ? 0 : 1;
            }
            else
            {
                iCornerCount = 2;
                iMiddleCount = iSumTopLay1 - iCornerCount;
            }

            // 1Layer
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_CornerLay1, iCornerCount); // nCornerCount
            bemSecRebarRec.CornerBar_Bot.Add(oneRebarStruc);
            oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_MiddleLay1, iMiddleCount); // nMiddleCount
            bemSecRebarRec.MiddleBar_Bot.Add(oneRebarStruc);
            bemSecRebarRec.BotBarSpace.Add(minSpace1);


            // 2Layer ~
            for (int i = iBotSumNum_LayRest; i > 0; i -= iMainMaxNum_LayRest)
            {
                int iValue = i > iMainMaxNum_LayRest ? iMainMaxNum_LayRest : i;
                iCornerCount = 0;
                iMiddleCount = 0;
                iLayCount ++;

                if (iValue == 1)
                {
                    // 옵션설정에서 단일철근 배근옵션에 따라 철근배근을 다시한다.
                    switch (DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod)
                    {
                        case 1:  // 2단철근 하부에 배근
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 1 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                        case 2:  // 2단철근 하부에 코너철근 배근
                            {
                                iCornerCount = 0;
                                iMiddleCount = 1;
                            }
                            break;
                        case 3:  // 2단철근 상부에 배근
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 2 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                        case 4:  // 사용자 지정에 배근
                        default:
                            {
                                iCornerCount = iMainMaxNum_LayRest > 1 ? 1 : 0;
                                iMiddleCount = iMainMaxNum_LayRest > 1 ? 0 : 1;
                            }
                            break;
                    }
                }
                else
                {
                    iCornerCount = 2;
                    iMiddleCount = iValue - 2;
                }

                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iCornerCount); // nCornerCount
                bemSecRebarRec.CornerBar_Bot.Add(oneRebarStruc);
                oneRebarStruc = new RebarStruc(strMainGrade, strMainDia_LayRest, iMiddleCount); // nMiddleCount
                bemSecRebarRec.MiddleBar_Bot.Add(oneRebarStruc);
                bemSecRebarRec.BotBarSpace.Add(minSpace2);
            }
            return true;
        }
        #endregion

		#region 보 배근철근 배치요건 검토
        /// <summary>  
        /// 보의 배근철근 배치요건 검토 
        /// </summary>
        private void CheckBeamRebarArrangementRule(ref double dTensAs, ref double dCompAs, 
            ref string strArrangeInformation, double B, double dArea_Effective, 
            double dCompRebarCentDist, int iSpanID, int iSectionPos)
        {
            double dTensAs_min = GetTensRebarMinimumArea(dArea_Effective, dTensAs);
            double dTensAs_max = GetTensRebarMaximumArea(dArea_Effective, B);
        }

        #region 보 인장철근 배치요건 검토
        /// <summary>
        /// Minimum tension area: the larger of 0.8·√fc/fy and 14/fy, times b·d, but not more than
        /// 4/3 of the required area. With fc 210, fy 3100 and b·d 150000, the two terms give about
        /// 561 and 677, so 677 is used unless the required area is below about 508. It reads the
        /// _fc and _fy fields.
        /// </summary>
        private double GetTensRebarMinimumArea(double dArea_Effective, double As_req)
        {
            double dTensAs_Min1 = 0.8 * System.Math.Sqrt(this._fc) / this._fy * dArea_Effective;
            double dTensAs_Min2 = 14.0 / this._fy * dArea_Effective;
            double dTensAs_Min = System.Math.Max(dTensAs_Min1, dTensAs_Min2);

            double dTensAs_Min_req = System.Math.Min(dTensAs_Min, As_req * 4 / 3);
            return (dTensAs_Min_req);
        }

        private double GetTensRebarMaximumArea(double dArea_Effective, double bw, double d_prime, double As_comp)
        {
            double a = dArea_Effective / bw;
            double belta_1 = 0.85;
            double ram_balance = 0.85 * belta_1 * this._fc / this._fy * 6120 / (6120 + this._fy);
            double q_comp = As_comp / dArea_Effective;
            double fs_comp = System.Math.Min(6120 - d_prime / a * (6120 + this._fy), this._fy);
            double ram_max = 0.75 * ram_balance + q_comp * fs_comp / this._fy;
            double dTensAs_Max_req = ram_max * dArea_Effective;
            return (dTensAs_Max_req);
        }
        /// <summary>
        /// Maximum tension area without compression steel: 0.75 times the balanced ratio, times
        /// b·d. The balanced ratio is 0.85·β1·fc/fy·6120/(6120 + fy), with β1 fixed at 0.85.
        /// </summary>
        private double GetTensRebarMaximumArea(double dArea_Effective, double bw)
        {
            double a = dArea_Effective / bw;
            double belta_1 = 0.85;
            double ram_balance = 0.85 * belta_1 * this._fc / this._fy * 6120 / (6120 + this._fy);
            double ram_max = 0.75 * ram_balance;
            double dTensAs_Max_req = ram_max * dArea_Effective;
            return (dTensAs_Max_req);
        }
        #endregion

        /// <summary>
        /// Total main-bar area of the heavier face. For each layer, the corner plus middle count is
        /// multiplied by the area of that layer's corner bar size, so the middle lists must be at
        /// least as long as the corner lists. Example: top layers 2+3 and 2+0 with area 500 give
        /// 3500; a bottom layer of 2+1 gives 1500; 3500 is returned. A tie returns the bottom
        /// total.
        /// </summary>
        public double GetTensMainRebarArea(BemSecRebarRec bemSecRebarRec)
        {
            double dTopMainRebarArea = 0.0;
            for (int i = 0; i < bemSecRebarRec.CornerBar_Top.Count; i++)
            {
                string topDia = bemSecRebarRec.CornerBar_Top[i].Dia;
                int topCount = bemSecRebarRec.CornerBar_Top[i].Num + bemSecRebarRec.MiddleBar_Top[i].Num;

                dTopMainRebarArea += (ParaManager.Instance.Rebars[topDia].As) * topCount;
            }

            double dBotMainRebarArea = 0.0;
            for (int i = 0; i < bemSecRebarRec.CornerBar_Bot.Count; i++)
            {
                string botDia = bemSecRebarRec.CornerBar_Bot[i].Dia;
                int botCount = bemSecRebarRec.CornerBar_Bot[i].Num + bemSecRebarRec.MiddleBar_Bot[i].Num;

                dBotMainRebarArea += (ParaManager.Instance.Rebars[botDia].As) * botCount;
            }

            // 상부근이 최대면 상부근 return
            if (dTopMainRebarArea > dBotMainRebarArea)
            {
                return (dTopMainRebarArea);
            }
            else
            {
                return (dBotMainRebarArea);
            }
        }

        /// <summary>
        /// Effective area b·d for two bar sizes: B times the two-size effective height.
        /// </summary>
        public double GetEffectiveSectionArea(double B, double H, double dTensAs,
            double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest, int iMainMaxNum_Lay1, int iMainMaxNum_LayRest,
            double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest)
        {
            double dEffectiveHeight = GetEffectiveHeight(H, dTensAs, dOneMainBarAs_Lay1, dOneMainBarAs_LayRest, 
                                                iMainMaxNum_Lay1, iMainMaxNum_LayRest, d1LayerDist, 
                                                dSpaceMin_Lay1, dSpaceMin_LayRest);

            double dEffectiveSectionArea = B * dEffectiveHeight;
            
            return dEffectiveSectionArea;
        }
        /// <summary>
        /// d% 계산 2단 철근
        /// </summary>
        public double GetEffectiveHeight(double H, double dTensAs, 
            double dOneMainBarAs_Lay1, double dOneMainBarAs_LayRest,
            int iMainMaxNum_Lay1, int iMainMaxNum_LayRest,
            double d1LayerDist, double dSpaceMin_Lay1, double dSpaceMin_LayRest)
        {
            // The first layer takes As divided by its bar area, rounded up and capped at its
            // limit. The leftover area goes to further-layer bars, rounded up and spread over
            // layers of iMainMaxNum_LayRest. Example: H 600, d1 60, first-layer spacing 50, bar
            // 500 with limit 4, rest bar 400 with limit 4, As 2800. That gives 4 bars at 540 and
            // leftover 800 as 2 bars at 600 − 110 = 490, so the height is (1,080,000 +
            // 392,000)/2800 ≈ 525.7.
            int iMainNum_Lay1 = (int)Math.Ceiling(Math.Round(dTensAs / dOneMainBarAs_Lay1, 3));
            iMainNum_Lay1 = (iMainNum_Lay1 > iMainMaxNum_Lay1) ? iMainMaxNum_Lay1 : iMainNum_Lay1;

            double remain_dTensAs = dTensAs - iMainNum_Lay1 * dOneMainBarAs_Lay1;
            if (remain_dTensAs < 0)
                remain_dTensAs = 0;
            int iMainNum_LayRest = (int)Math.Ceiling(Math.Round(remain_dTensAs / dOneMainBarAs_LayRest, 3));

            // The layer count is rest bars divided by the limit, rounded to one decimal and then
            // up: for example, 5/4 = 1.25 rounds to 1.2 and goes up to 2.
            int iArrangementCount_LayRest = (int)Math.Ceiling(Math.Round((double)iMainNum_LayRest / (double)iMainMaxNum_LayRest, 1));
            
            double iValue;
            double BarCountxArea = 0;
            double sumArea = 0;
            double sumAreaxDist = 0;

            #region 1st layer
            int _iMainNum = iMainNum_Lay1;

            // The first-layer count is already capped, so this keeps all iMainNum_Lay1 bars in the
            // first layer.
            iValue = (_iMainNum / iMainMaxNum_Lay1 > 0) ? iMainMaxNum_Lay1 : _iMainNum;
            BarCountxArea = dOneMainBarAs_Lay1 * iValue;
            sumAreaxDist = BarCountxArea * (H - d1LayerDist);
            sumArea = BarCountxArea;
            #endregion
            #region 2단 ~ n단 Calc
            // Further layers are measured from d1LayerDist increased by the first-layer spacing,
            // then move by dSpaceMin_LayRest per layer.
            d1LayerDist += dSpaceMin_Lay1;
            _iMainNum = iMainNum_LayRest;
            for (int i = 0; i < iArrangementCount_LayRest; i++)
            {
                iValue = (_iMainNum / iMainMaxNum_LayRest > 0) ? iMainMaxNum_LayRest : _iMainNum;

                BarCountxArea = dOneMainBarAs_LayRest * iValue;
                sumAreaxDist += BarCountxArea * (H - d1LayerDist - dSpaceMin_LayRest * i);
                sumArea += BarCountxArea;
                _iMainNum -= iMainMaxNum_LayRest;
            }
            #endregion

            // When nothing is needed, both sums are 0. The resulting NaN falls back to H −
            // d1LayerDist, where d1LayerDist has already been raised by the first-layer spacing,
            // for example 600 − 110 = 490.
            double dEffectiveHeight = sumAreaxDist / sumArea;
            if ((double.IsNaN(dEffectiveHeight)) || (double.IsInfinity(dEffectiveHeight)) || (dEffectiveHeight < 0))
            {
                dEffectiveHeight = H - d1LayerDist;
            }
            return dEffectiveHeight;
        }
        #endregion

		#region 보 전단철근 배치요건 검토
        /// <summary>  
        /// 보의 전단철근 배치요건 검토 
        /// </summary>
        public bool DesignStirrup(BeamRebar beamrebar, 
            double b, 
            double d, 
            string strMainDia_Lay1, 
            string strMainDia_LayRest, 
            string strStirrupDia, 
            int nMaxStirrupLegs, 
            int iSectionPos, 
            ref int nStirrupLegs, 
            ref double dStirrupSpace, 
            ref string strArrangeInformation, 
            double reqAst)
        {            
            // Finds a stirrup spacing whose area per 1000 length, 1000/s · bar area · legs,
            // reaches reqAst. Example: bar area 71 with 2 legs at s 200 gives 710. The start value
            // is the code maximum spacing, and the stored section picked by iSectionPos supplies the
            // initial value (300 when none). Returns whether the requirement was met.
            int seismicType = ParaManager.Instance.SeismicType;
            bool bStirrupRuleApply = false;
            BemSecRebarRec secBar = null;
            if (iSectionPos == 1)
            {
                secBar = beamrebar.SecBar_Left as BemSecRebarRec;
            }
            else if (iSectionPos == 3)
            {
                secBar = beamrebar.SecBar_Right as BemSecRebarRec;
            }
            else if (iSectionPos == 2)
            {
                secBar = beamrebar.SecBar_Center as BemSecRebarRec;
            }

            int dMainBar_Lay1 = ParaManager.Instance.Rebars[strMainDia_Lay1].Dia;
            int dMainBar_LayRest = ParaManager.Instance.Rebars[strMainDia_LayRest].Dia;
            int dStirrupBarDia = ParaManager.Instance.Rebars[strStirrupDia].Dia;

            nStirrupLegs = 2;
            dStirrupSpace = (secBar != null) ? secBar.StirrupBar.Space : 300;
            double dOneStirrupBarArea = ParaManager.Instance.GetBarAs(dStirrupBarDia);

            // End sections (1 and 3) pass true as bMainBoth to the maximum-spacing rule; the
            // center passes false.
            bool bMainBoth = (iSectionPos != 2);

            // The smaller of the two main-bar diameters goes into the spacing limit.
            int commonMainDia = (dMainBar_Lay1 < dMainBar_LayRest) ? dMainBar_Lay1 : dMainBar_LayRest;

            double stirrupArea = dOneStirrupBarArea * nStirrupLegs;

            // The maximum spacing is computed for two legs from the effective depth, the width,
            // the stirrup area, the main-bar size and the seismic type.
            double maxSpace = RebarCode_IT.INST.StirrupMaxSpace_Beam(d, b, stirrupArea, commonMainDia, dStirrupBarDia, bMainBoth, seismicType);

            double minSpace = 0;
            double minSpacing = 25;

            double dClearSpace = maxSpace;

            // Tries spacings from the maximum downward. Each candidate is snapped with
            // GetListHoopSpace, tested, and lowered by 25 before the next snap. With the list
            // {100,…,300} and a maximum of 300, the tries are 300, 250, 200, 150, 100, then 75, 50
            // and 25 unsnapped. Example: bar area 71, two legs, need 1500: spacing 100 gives 1420
            // and 75 gives about 1893, so 75 is chosen.
            while (dClearSpace > minSpace)
            {
                dClearSpace = GetListHoopSpace(dClearSpace);

                if (Constants.EqualGreaterthan(1000 / dClearSpace * dOneStirrupBarArea * nStirrupLegs, reqAst))
                {
                    dStirrupSpace = dClearSpace;
                    bStirrupRuleApply = true;
                    break;
                }
                dClearSpace -= minSpacing;
            }


            if (bStirrupRuleApply == false)
            {
                // If even 25 fails, the smallest listed spacing is used and legs rise in steps of
                // two, up to nMaxStirrupLegs, until the area is reached. Legs start at 2 here. If
                // no leg count works, the first list spacing with two legs remains and false is
                // returned.
                double dArrangeSpace = _spcingList[0];
                dStirrupSpace = dArrangeSpace;
                nStirrupLegs = nStirrupLegs - nStirrupLegs % 2;
                for (int i = nStirrupLegs; i <= nMaxStirrupLegs; i+=2)
                {
                    if (Constants.EqualGreaterthan(1000 / (dArrangeSpace) * dOneStirrupBarArea * i, reqAst))
                    {
                        nStirrupLegs = i;
                        bStirrupRuleApply = true;
                        break;
                    }
                }
            }
            return (bStirrupRuleApply);
        }
		#endregion

        #region Apply Limitation       
        /// <summary>
        /// Apply limitation while "Auto Arrange" is executed
        /// </summary>
        public void ApplyLimitation()
        {
            // Walks every beam span key inside one transaction, giving minimum rebar where none
            // exists. After committing, it lists the entity numbers of the keys held in
            // _memberKeyListStirrupChanged in a warning dialog, one per line, between a header and
            // **END**.
            DBMS.AppDB.DataClass.DBManager.Instance.BeginTransaction("Apply Beam Limitation");

            T_Key_List keyList = new T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpanAllKeys(ref keyList);

            _memberKeyListStirrupChanged.Clear();

            foreach (int key in keyList)
            {
                this.ApplyLimitaion(key);
            }

            DBMS.AppDB.DataClass.DBManager.Instance.CommitTransaction();

            // 스터럽 철근 개수가 바뀌었을 경우 계산서에 출력미지원 메시지를 보여주지 않고 해당부재들을 알리기로 함.
            {
                // The dialog is shown only when the list is non-empty.
                if (_memberKeyListStirrupChanged.Count > 0)
                {
                    System.Text.StringBuilder message = new System.Text.StringBuilder();

                    int num = 0;
                    message.AppendLine(TC._K("MEMBNAME_MEMBNUM"));
                    message.AppendLine();
                    foreach (int key in _memberKeyListStirrupChanged)
                    {
                        num = DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(key);
                        // append
                        message.AppendLine("  " + num.ToString());
                    }
                    message.AppendLine();
                    message.AppendLine("**END**");

                    WarningMessageDlg.Insatance.ShowDetail(TC._K("WARNING"),
                        TC._K("STIRRUP_NUM_CHANGED"),
                        message.ToString());
                }
            } 
        }

        /// <summary>
        /// If there is no value in rebar of beam, initial setting is performed.
        /// </summary>
        private void ApplyLimitaion(int key)
        {
            // Fills only concrete ("C") spans that have a rectangular RC section and no stored
            // rebar. For those spans it stores the minimum layout, plus a default "SB"
            // required-area record when the span has none.
            BemSpan span = null;
            DBManager.Instance.GetBemSpan(key, ref span);

            Material mat = null;
            DBManager.Instance.GetMaterial(span.MatID, ref mat);

            if (mat.Type != "C")
                return;

            bool exist = false;   // rebar define check
            bool exitAs = false;
            BarSection sec = null;
            DBManager.Instance.GetBarSection(span.SecID, ref sec);
            // Non-rectangular sections are skipped, as are spans whose rebar is found by
            // GetBeamRebar just below.
            if (sec.IsRecShapeRC() == false)
                return;


            BeamRebar beam = null;
            if (DBManager.Instance.GetBeamRebar(key, ref beam))
                return;

            beam = GetMiniumRebar(key);
            exist = true;


            BeamAs beamAs = null;
            if (false == DBManager.Instance.GetBeamAs(key, ref beamAs))
            {
                beamAs = new BeamAs("SB");
                exitAs = true;
            }

            if (exitAs)
            {
                beamAs = new BeamAs(beamAs.SecAs_Left, beamAs.SecAs_Center, beamAs.SecAs_Right);
                DBManager.Instance.AddBeamAs(key, beamAs);
            }

            if (exist)
                DBManager.Instance.AddBeamRebar(key, beam);

        }        
        #endregion

        #region Effective Depth

        /// <summary>
        /// Effective depth of a stored section. It picks the tension face the way the designer
        /// does: top when its total area is larger, or on a tie when isEnd is true. It then calls
        /// the two-size GetEffectiveHeight with the first layer's count and bar area. For further
        /// layers it passes layer 1's bar area and the largest count among layers from index 1 as
        /// the per-layer limit. It returns 0 when there is no top layer.
        /// </summary>
        public double GetEffectiveDepth(BemSecRebar rebar, double H, bool isEnd)
        {
            double val = 0;
            BemSecRebarRec rebarRec = rebar as BemSecRebarRec;
            if (rebarRec.CornerBar_Top.Count < 1)
                return val;

            double topAs = rebarRec.GetTopBarTotalArea();
            double botAs = rebarRec.GetBotBarTotalArea();

            if (topAs > botAs || (Constants.Equals(topAs, botAs) && isEnd != false))
            {
                double topArea = ParaManager.Instance.Rebars[rebarRec.CornerBar_Top[0].Dia].As;
                int topCount = rebarRec.CornerBar_Top[0].Num + rebarRec.MiddleBar_Top[0].Num;
                double topSpace = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Top[0].Dia));
                double remainArea2 = 0.0;
                int remainCount2 = 0;
                double topSpace2 = 0.0;
                // Distance to the first layer: inner cover, plus the stirrup diameter, plus half
                // the first-layer corner diameter, matching coverMaxDepth in the designer.
                double topFirstLayerH = ParaManager.Instance.BeamCode.Cover_Inner +
                        RebarCode_IT.INST.GetBarDia(rebarRec.StirrupBar.Dia) +
                        RebarCode_IT.INST.GetBarDia(rebarRec.CornerBar_Top[0].Dia) / 2.0;

                if (rebarRec.CornerBar_Top.Count > 1)
                {
                    remainArea2 = ParaManager.Instance.Rebars[rebarRec.CornerBar_Top[1].Dia].As;
                    // Example: further layers with 3 and 2 bars give a limit of 3, so the two-size
                    // height spreads the remaining area in layers of 3.
                    for (int i = 1; i < rebarRec.CornerBar_Top.Count; i++)
                    {
                        if (rebarRec.CornerBar_Top[i].Num + rebarRec.MiddleBar_Top[i].Num > remainCount2)
                        {
                            remainCount2 = rebarRec.CornerBar_Top[i].Num + rebarRec.MiddleBar_Top[i].Num;
                        }
                    }
                    topSpace2 = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Top[1].Dia));
                }
                val = GetEffectiveHeight(H, topAs,
                         topArea, remainArea2,
                         topCount, remainCount2,
                        topFirstLayerH, topSpace, topSpace2);
            }
            else
            {
                // The bottom branch mirrors the top branch, using the bottom layers' sizes, counts
                // and spacings.
                double botArea = ParaManager.Instance.Rebars[rebarRec.CornerBar_Bot[0].Dia].As;
                int botCount = rebarRec.CornerBar_Bot[0].Num + rebarRec.MiddleBar_Bot[0].Num;
                double botSpace = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Bot[0].Dia));
                double botFirstLayerH = ParaManager.Instance.BeamCode.Cover_Inner +
                        RebarCode_IT.INST.GetBarDia(rebarRec.StirrupBar.Dia) +
                        RebarCode_IT.INST.GetBarDia(rebarRec.CornerBar_Bot[0].Dia) / 2.0;

                double remainArea2 = 0.0;
                int remainCount2 = 0;
                double topSpace2 = 0.0;
                if (rebarRec.CornerBar_Bot.Count > 1)
                {
                    remainArea2 = ParaManager.Instance.Rebars[rebarRec.CornerBar_Bot[1].Dia].As;
                    for (int i = 1; i < rebarRec.CornerBar_Bot.Count; i++)
                    {
                        if (rebarRec.CornerBar_Bot[i].Num + rebarRec.MiddleBar_Bot[i].Num > remainCount2)
                        {
                            remainCount2 = rebarRec.CornerBar_Bot[i].Num + rebarRec.MiddleBar_Bot[i].Num;
                        }
                    }
                    topSpace2 = RebarCode_IT.INST.MainRebarMinSpace_Beam(ParaManager.Instance.GetBarDia(rebarRec.CornerBar_Bot[1].Dia));
                }
                val = GetEffectiveHeight(H, botAs,
                        botArea, remainArea2,
                        botCount, remainCount2,
                        botFirstLayerH, botSpace, topSpace2);
            }

            return val;
        }
        #endregion
    }
}
