using System;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Parameters;

namespace NORBEVIA.Code
{
    public class RebarCode_IT
    {
        private static RebarCode_IT instance;
        public RebarCode_IT()
        { }

        public static RebarCode_IT INST
        {
            get
            {
                // Lazy creation without locking; two threads calling this together can each
                // construct an instance, and the later assignment wins.
                if (null == instance) instance = new RebarCode_IT();
                return instance;
            }
        }

        /// <summary>
        /// 보의 Stirrup 최대 간격을 결정한다.
        /// </summary>
        /// <param name="d">유효깊이 (보높이 - 피복 - 주근지름/2)</param>
        /// <param name="b">보폭</param>
        /// <param name="stirrupAs">스트럽 단면적 (한쌍 - 가입방향이 두개)</param>
        /// <param name="iMainMinDia">주근의 최소 직경</param>
        /// <param name="iStirrupDia">스트럽 직경</param>
        /// <param name="bEndPart">단부 이진 여부</param>
        /// <param name="seismicType"></param>
        /// <returns></returns>
        public double StirrupMaxSpace_Beam(double d, double b, double stirrupAs, int iMainMinDia, int iStirrupDia, bool bEndPart, int seismicType)
        {
            double space = 0.0;

            // 지진 구조가 아니고
            // 처짐 전단 방지 보강근을 고려하여 횡보강근 간격을 산정하여야 하는 비내진 부분은 아래와 같이 산정하고..
            if (seismicType == 0 || !bEndPart)
            {
                // (2015.09.11)
                // 콘크리트 구조기준(2009) 4.6.7.9(4) 수정 사항
                // 주근으로 배근된 철근 1개에 대해 1개 이상의 횡보강근을 단일하게 배치하는 경우에
                // (2012.07.07) 수정
                // 배근 간격은 d/2 대신에 0.8d로,
                // d6,d10,d13이외의 철근으로 배근하는 경우는 배근간격은 300mm -> 330mm로 비교하여 산정
                space = Math.Min(Math.Min(330, 0.8 * d), stirrupAs * 1000 / 1.5 / b);
            }
            else if (seismicType == 1)
            {
                // (2015.09.11)
                // 내진특등급 2.14.3.3(3)(가) 철근의 최소 직경 조건 추가
                space = Math.Min(Math.Min(175, 0.25 * d), Math.Min(6 * iMainMinDia, 24 * iStirrupDia));
            }
            else if (seismicType == 2)
            {
                // seismicType 2 end part: same form as type 1 but with 225 and 8 main bar
                // diameters. Any other seismicType with an end part leaves space at 0.
                space = Math.Min(Math.Min(225, 0.25 * d), Math.Min(8 * iMainMinDia, 24 * iStirrupDia));
            }

            // 가입철근은 최대, 최소 간격을 모두 만족해야 하므로, 보강근이 아닌 가입철근에 대해서는 VALIDSPACE 함수 사용안함
            return Math.Floor(space);
        }

        /// <summary>
        /// 기둥의 Stirrup 최대 간격을 결정한다.
        /// </summary>
        /// <param name="bMin">기둥의 짧은변 폭</param>
        /// <param name="leg">Stirrup Legs 수</param>
        /// <param name="mainMinDia">주근의 최소 직경</param>
        /// <param name="stirrupDIa">스트럽 직경</param>
        /// <param name="isEndPart">단부 이진 여부</param>
        /// <param name="seismicType"></param>
        /// <returns></returns>
        public double StirrupMaxSpace_Column(double bMin, double b, int leg, int mainMinDia, int stirrupDIa, uint fc, uint fy, bool isEndPart, int seismicType, int cover)
        {
            double space = 0.0;
            double concrete_fcd = fc / 1.5 * 0.85;
            double rebar_fycd = fy / 1.15;
            // Core width measured inside the cover on both faces and one stirrup diameter; used as
            // the divisor for the confinement ratio below.
            double dc = b - 2 * cover - stirrupDIa;
            double stirrupAs = DBMS.AppDB.DataClass.ParaManager.Instance.GetBarAs(stirrupDIa);
            // Mechanical ratio of the stirrup legs: leg area times design steel strength over
            // design concrete strength times core width. Dividing it by 0.08 or 0.12 gives a
            // spacing, so a larger ratio allows wider spacing.
            double stirrupP = stirrupAs * leg * rebar_fycd / concrete_fcd / dc;
            // 지진 구조가 아니고...
            if (seismicType == 0 || seismicType == 2 && !isEndPart)
            {
                space = 250;
                if (mainMinDia >= 12)
                {
                    space = Math.Min(12 * mainMinDia, space);
                }
            }
            else if (!isEndPart && seismicType == 1)
            {
                // For seismicType 1 outside the end part, the 250 cap is further limited by the
                // confinement ratio.
                space = Math.Min(250, stirrupP / 0.08);
                if (mainMinDia >= 12)
                {
                    space = Math.Min(12 * mainMinDia, space);
                }
            }
            else if (seismicType == 1)
            {
                // (2015.09.11)
                // 내진특등급 2.13.3.3(2)(나)(4)
                space = Math.Min(Math.Min(bMin / 3, 125), Math.Min(6 * mainMinDia, stirrupP / 0.12));
            }
            else if (seismicType == 2)
            {
                // (2015.09.11)
                // 내진특등급 2.13.3.4(2)(나)(4)
                space = Math.Min(Math.Min(bMin / 2, 175), Math.Min(8 * mainMinDia, stirrupP / 0.08));
            }

            // 가입철근은 최대, 최소 간격을 모두 만족해야 하므로, 보강근이 아닌 가입철근에 대해서는 VALIDSPACE 함수 사용안함
            return Math.Round(space);
        }

        /// <summary>
        /// 횡방향철근으로 구속하여야 보를 철근콘크리트 특수모멘트골조의 일부분으로 간주하여 내진설계 하여야 하는 단부영역의 최소길이를 계산한다.
        /// </summary>
        /// <param name="h">보의 높이</param>
        /// <param name="colPureLength"></param>
        /// <returns></returns>
        public double CriticalZoneMinLength_Column(double h, double colPureLength)
        {
            // Math.Max(h, colPureLength/6, 450)
            double min = Math.Max(h, colPureLength / 6);
            // Never shorter than 450 whatever h and the clear length give. Example: h 400, clear
            // length 3000 gives max(400, 500, 450) = 500.
            min = Math.Max(min, 450);

            return min;
        }

        public double CritialZoneMinLength_Beam(double h, int seismicType)
        {
            double criticalZone = 0;

            // Any seismicType other than 1 or 2, including 0, gives a zone length of 0.
            if (seismicType == 1) criticalZone = h;
            else if (seismicType == 2) criticalZone = 1.5 * h;

            return criticalZone;
        }
        /// <summary>
        /// 보의 연결부 최대횡보강근 간격
        /// </summary>
        /// <returns></returns>
        public double CritialzoneMaxConnectSpace_Beam()
        {
            return 50;
        }

        /// <summary>
        /// 주근의 최대 간격을 결정한다.
        /// </summary>
        /// <param name="sesismicType"></param>
        /// <returns></returns>
        public double MainRebarMaxSpace_Column(int sesismicType)
        {
            double space = 0.0;

            // Unrecognised seismic types return 0.
            if (sesismicType == 0)
            {
                space = 300;
            }
            else if (sesismicType == 1 || sesismicType == 2)
            {
                space = 250;
            }

            return space;
        }

        /// <summary>
        /// 주근 간의 실제 최소 간격을 결정한다.
        /// (설계기준강도가 5000kgf/cm2 미만)
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <returns></returns>
        public double MainRebarMinNetSpace_Beam(int iMainDia)
        {
            // Clear spacing is the larger of 20 and one bar diameter; the centre-to-centre spacing
            // below adds one more diameter on top of this.
            return Math.Max(20, GetBarDia(iMainDia));
        }

        public double MainRebarMinNetSpace_Col(int iMainDia)
        {
            return Math.Max(20, GetBarDia(iMainDia));
        }

        /// <summary>
        /// 주근 간의 중심-중심 최소 간격을 결정한다.
        /// (설계기준강도가 5000kgf/cm2 미만)
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <returns></returns>
        public double MainRebarMinSpace_Beam(int iMainDia)
        {
            double iMainDiaMM = GetBarDia(iMainDia);

            return MainRebarMinNetSpace_Beam(iMainDia) + iMainDiaMM;
        }

        public double MainRebarMinSpace_Col(int iMainDia)
        {
            double iMainDiaMM = GetBarDia(iMainDia);

            return MainRebarMinNetSpace_Col(iMainDia) + iMainDiaMM;
        }

        public int MainRebarSpace(int iMainDia, int iStirrupDia, int iNum, int width, int iCover1, int iCover2)
        {
            // With zero or one bar there is no gap to divide, so 0 is returned rather than
            // dividing by zero or a negative count.
            if (iNum <= 1)
                return 0;

            // A cover of 0 is treated as unset and replaced by 40 on that side.
            if (iCover1 == 0)
                iCover1 = 40;
            if (iCover2 == 0)
                iCover2 = 40;

            double mainBarDia = GetBarDia(iMainDia);
            double stirrupDia = GetBarDia(iStirrupDia);

            // Clear width less both covers, one full main bar diameter and two stirrup diameters,
            // split into iNum - 1 gaps; this is the centre-to-centre pitch of bars whose outer
            // centres sit half a bar in from each stirrup.
            double fSpace = (width - iCover1 - iCover2 - mainBarDia - stirrupDia * 2) / (double)(iNum - 1);

            int iSpace = MathTool.RoundNumber(fSpace);

            return iSpace;
        }

        /// <summary>
        /// Stirrup 최소 간격
        /// 주근간 중심거리보다 작으면서 10mm 단위의 값을 취하는 수
        /// </summary>
        /// <param name="iMainRebarDia"></param>
        /// <returns></returns>
        public double StirrupMinSpace_Beam(int iMainRebarDia)
        {
            double minSpace = 0;
            minSpace = MainRebarMinNetSpace_Beam(iMainRebarDia);
            // Rounded up to the next multiple of 10, so the stirrup spacing is never below the
            // clear bar spacing.
            minSpace = GetValidSpace(minSpace, true);

            return minSpace;
        }

        /// <summary>
        /// SRC 보용 가입철근 핀 간격.
        /// 권고치.
        /// </summary>
        /// <returns></returns>
        public double StirrupMinSpace_SRCCol()
        {
            return 75;
        }

        public double StirrupMaxSpace_SRCCol(bool bEndPart)
        {
            double space = 0.0;
            if (bEndPart)
                space = 100;
            else
                space = 150;

            return space;
        }

        /// <summary>
        ///  내진구조 상세에 대한 내진구조 접합부 내부의 Stirrup 최소 개수를 반환
        /// </summary>
        /// <param name="iMainNum"></param>
        /// <param name="isSRC"></param>
        /// <param name="seismicType"></param>
        /// <returns></returns>
        public int StirrupMinLegs_Col(int iMainNum, bool isSRC, int seismicType)
        {
            int minLegs = 0;

            if (isSRC)
            {
                minLegs = 2;
            }
            else
            {
                //////////////////////////////////
                // KBC2009 & ATC
                //
                if (seismicType == 0)
                {
                    minLegs = 2;
                }
                else if (seismicType == 1 || seismicType == 2)
                {
                    // More than two main bars: two legs for the corner bars plus one more per
                    // additional pair. Example: 6 bars gives (6-2)/2+2 = 4 legs, 7 bars also 4 by
                    // integer division.
                    if (iMainNum > 2)
                    {
                        // 주근 6개일때 중간 철근 한개로는 배근간격 초과 -> stirrup 2개 이상 필요
                        minLegs = (iMainNum - 2) / 2 + 2;
                    }
                    else
                    {
                        // With two or fewer bars this is a ceiling of half the count: 1 or 2 bars
                        // give 1 leg, 0 gives 0.
                        minLegs = iMainNum / 2 + iMainNum % 2;
                    }
                }
            }

            return minLegs;
        }

        /// <summary>
        /// MainRebarMaxNum 함수 Overloading
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <param name="iStirrupDia"></param>
        /// <param name="width"></param>
        /// <param name="iCover1"></param>
        /// <param name="iCover2"></param>
        /// <returns></returns>
        public int MainRebarMaxNum_Beam(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2)
        {
            return MainRebarMaxNum(iMainDia, iStirrupDia, width, iCover1, iCover2, 0);
        }
        public int MainRebarMaxNum_Column(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2)
        {
            return MainRebarMaxNum(iMainDia, iStirrupDia, width, iCover1, iCover2, 1);
        }
        public int MainRebarMaxNum_Brace(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2)
        {
            return MainRebarMaxNum(iMainDia, iStirrupDia, width, iCover1, iCover2, 2);
        }

        private int MainRebarMaxNum(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2, int membType)
        {
            // Mincode에 의한 이음여부의 배근 제약
            uint spliceMethod = 0;

            // An unknown membType leaves spliceMethod at 0, so no extra bar widths are deducted.
            if (membType == 0) spliceMethod = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.RebarSpliceMethod;
            else if (membType == 1) spliceMethod = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.ColumnRebarSpliceMethod;
            else if (membType == 2) spliceMethod = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.BraceRebarSpliceMethod;

            double iMainDiaMM = GetBarDia(iMainDia);
            double iCornerDia = GetBarDia(iMainDia);
            double stirrupDia = GetBarDia(iStirrupDia);

            double minRebarSpace = 0;
            if (membType == 0) minRebarSpace = MainRebarMinSpace_Beam(iMainDia);
            else minRebarSpace = MainRebarMinSpace_Col(iMainDia);
            double bendingWidth = width - iCover1 - iCover2 - iMainDiaMM - stirrupDia * 2;

            int maxNum = 1;
            // Tries counts from 2 upward and keeps the last count whose pitch still meets the
            // minimum; the result is at least 1 even when two bars do not fit, and at most 999.
            for (int i = 2; i < 1000; i++)
            {
                double sumOfDia = 0;

                // 이음 방법에 따라 폭에서 차감할 철근 수
                if (spliceMethod == 1)
                {
                    sumOfDia = i / 2.0;
                }
                else if (spliceMethod == 2)
                {
                    sumOfDia = i;
                }

                double rebarSpace = (bendingWidth - (iCornerDia * sumOfDia)) / (i - 1);

                if (MathLib.Constants.Lessthan(rebarSpace, minRebarSpace))
                {
                    break;
                }
                maxNum = i;
            }
            return maxNum;
        }

        /// <summary>
        /// 최소 측면 철근 개수
        /// </summary>
        /// <param name="iSideBarDia"></param>
        /// <param name="H"></param>
        /// <param name="d"></param>
        /// <param name="arrangeDist"></param>
        /// <param name="As_tens"></param>
        /// <returns></returns>
        public int SideBarMinNum(int iSideBarDia, double H, double d, double arrangeDist, double As_tens)
        {
            /*
             * 1. 가로 방향 사이 간격이 MaximumSpace보다 작아지는 값 반환
             * 2. 최소 개수는 0
             */
            double dMaxSpace = ParaManager.Instance.BeamCode.SideBarMaxSpace;
            // A zero maximum spacing means no side-bar limit and avoids dividing by zero.
            if (dMaxSpace == 0) return 0;

            // Number of intermediate bars that keeps every gap within the maximum. Example:
            // arrangeDist 700, max 300 gives ceil(2.33) - 1 = 2 bars, three gaps of 233.3. A
            // distance of 0 or less gives 0 or a negative count.
            int iEquaQuotient = (int)Math.Ceiling(arrangeDist / dMaxSpace) - 1;

            return iEquaQuotient;
        }

        /// <summary>
        /// 최대 측면 철근 개수
        /// </summary>
        /// <param name="iSideBarDia"></param>
        /// <param name="As_tens"></param>
        /// <returns></returns>
        public int SideBarMaxNum(int iSideBarDia, double As_tens)
        {
            return Int32.MaxValue;
        }

        /// <summary>
        /// Max Space for Side Bar
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public double SideBarMaximumSpace(double d)
        {
            double maxSpace = 0;

            double dMaxSpace = ParaManager.Instance.BeamCode.SideBarMaxSpace;

            maxSpace = dMaxSpace;

            return maxSpace;

        }

        /// <summary>
        /// 측면철근 배근간격 
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="sideBarNum"></param>
        /// <returns></returns>
        public double GetSideBarSpace(double dist, int sideBarNum)
        {
            if (sideBarNum == 0) return 0;

            // n bars split the distance into n + 1 equal gaps.
            double dValue = dist / (sideBarNum + 1.0);

            return dValue;
        }

        /// <summary>
        /// 보의 측면철근 배근범위를 구한다.
        /// </summary>
        /// <param name="H"></param>
        /// <param name="bemSecRebarRec"></param>
        /// <returns></returns>
        public double SideBarArrangementRange(double H, BemSecRebarRec bemSecRebarRec)
        {
            // 코너 철근 수를 이용
            double Cc = ParaManager.Instance.BeamCode.Cover_Inner;
            double StirrupDia = GetBarDia(bemSecRebarRec.StirrupBar.Dia);
            // Height inside cover and stirrups on both faces; the loops below then remove the
            // depth taken by the top and bottom bar layers.
            double dDist = H - Cc * 2 - StirrupDia * 2;

            for (int i = 0; i < bemSecRebarRec.CornerBar_Top.Count; i++)
            {
                if (i == 0)
                    dDist -= GetBarDia(bemSecRebarRec.CornerBar_Top[i].Dia) / 2;
                else
                    dDist -= bemSecRebarRec.TopBarSpace[i];
            }

            for (int i = 0; i < bemSecRebarRec.CornerBar_Bot.Count; i++)
            {
                if (i == 0)
                    dDist -= GetBarDia(bemSecRebarRec.CornerBar_Bot[i].Dia) / 2;
                else
                    dDist -= bemSecRebarRec.BotBarSpace[i];
            }

            return dDist;
        }

        /// <summary>
        /// 철근 이름에 해당하는 지름을 반환한다. (단위 : mm)
        /// </summary>
        /// <param name="strDia"></param>
        /// <returns></returns>
        public double GetBarDia(string strDia)
        {
            // Creates an empty rebar table on first use so the lookup below does not hit a null
            // table; an unknown name falls back to diameter code 0.
            if (ParaManager.Instance.Rebars == null) ParaManager.Instance.Rebars = new Rebars();
            RebarObjStruc rebarObj = ParaManager.Instance.Rebars[strDia];
            int iDia = 0;
            if (rebarObj != null) iDia = rebarObj.Dia;

            double MM_Value = GetBarDia(iDia);
            return MM_Value;
        }

        public double GetValidSpace(double dSpace, bool bUpperValue)
        {
            // 간격을 계산할 때, 소수점 둘째 자리까지 반올림한 값으로 10mm 단위 보정
            if (bUpperValue)
                return Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10;
            else
                return Math.Floor(Math.Round(dSpace, 2) / 10) * 10;
        }

        /// <summary>
        /// 철근의 지름을 반환한다. (단위 : mm)
        /// </summary>
        /// <param name="Dia"></param>
        /// <returns></returns>
        public double GetBarDia(int Dia)
        {
            return ParaManager.Instance.GetBarDia(Dia);
        }

        /// <summary>
        /// 철근의 단면적을 반환한다. (단위 : mm2)
        /// </summary>
        /// <param name="Dia"></param>
        /// <returns></returns>
        public double GetBarAs(int Dia)
        {
            return ParaManager.Instance.GetBarAs(Dia);
        }

        public int MainRebarMinNum_Beam_Rec(int cornerDia, int middleDia, int stirrupDia, double width, int cover)
        {
            int iMaxRebarSpace = (int)(ParaManager.Instance.BeamCode.RebarMaxSpace);
            // Unlike the column version, cover and diameters are taken as raw ints without a
            // diameter lookup, and the spacing is truncated to an int; a zero maximum spacing
            // divides by zero.
            int iNumb = (int)Math.Ceiling((width - 2 * cover - 2 * stirrupDia - cornerDia) / iMaxRebarSpace + 1);
            // Guarantees at least one bar for narrow or negative widths.
            if (iNumb < 1) iNumb = 1;
            return iNumb;
        }

        public int MainRebarMinNum_Col_Rect(int iMainDia, int iCornerDia, int iStirrupDia, double width, int iCover, int seismicType)
        {
            double dMaxSpace = MainRebarMaxSpace_Column(seismicType);

            double dMainDia = GetBarDia(iMainDia);
            double dStirDia = GetBarDia(iStirrupDia);

            //기둥폭에 최대 간격으로 배근할 수 있는 철근 숫자
            int iNumb = (int)Math.Ceiling((width - 2 * iCover - 2 * dStirDia - dMainDia) / dMaxSpace) + 1;
            return iNumb;
        }

        public string GetStirrupMinDia_Beam(int seismicType)
        {
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            // The seismic types return before the material and size-system checks, so those only
            // apply to non-seismic beams.
            if (seismicType == 1 || seismicType == 2)
            {
                return rebarRef.GetDiaName(6);
            }

            if (ParaManager.Instance.CurrentRebarMaterialCode == 3)
                return rebarRef.GetDiaName(4);

            if (ParaManager.Instance.CurrentRebarSizeCode == DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarASTM)
                return rebarRef.GetDiaName(6);

            return rebarRef.GetDiaName(5);
        }

        public string GetStirrupMinDia_Column(int mainDia)
        {
            // Minimum stirrup diameter is a quarter of the main bar, by integer division, but not
            // below 6. Example: main 25 gives 6, main 32 gives 8.
            int iFirstCalMinDia = Math.Max(6, mainDia / 4);
            string strMidMin = string.Empty;

            // Returns the first listed bar that meets the minimum, so the list must be in
            // ascending order; if none qualifies an empty string comes back.
            foreach (string s in ParaManager.Instance.GetCurrentRebarList())
            {
                int dia = ParaManager.Instance.GetBarDia(s);
                if (dia >= iFirstCalMinDia)
                {
                    strMidMin = s;
                    break;
                }
            }
            return strMidMin;
        }


        /// <summary>
        ///  보의 최소 주근 단면비를 리턴
        /// </summary>
        /// <param name="fy"></param>
        /// <param name="fck"></param>
        /// <param name="seismicCode"></param>
        /// <returns></returns>
        public double GetBeamMinRho(uint fy, uint fck, int seismicCode)
        {
            // The default ratio 1.4/fy applies to every code except the model code branch below.
            double minRho = 1.4 / fy;

            if (seismicCode == (int)SeismicCodeTypeConstants.SCT_KDS_MODEL)
            {
                double floor_fck = 0;

                // KBC2009 & ACI2008
                if (fck >= 90)
                {
                    floor_fck = 5.0;
                }
                else if (fck >= 80)
                {
                    floor_fck = 4.8;
                }
                else if (fck >= 70)
                {
                    floor_fck = 4.6;
                }
                else if (fck >= 60)
                {
                    floor_fck = 4.4;
                }
                else if (fck >= 55)
                {
                    floor_fck = 4.2;
                }
                else if (fck >= 50)
                {
                    floor_fck = 4.1;
                }
                else if (fck >= 45)
                {
                    floor_fck = 3.8;
                }
                else if (fck >= 40)
                {
                    floor_fck = 3.5;
                }
                else if (fck >= 35)
                {
                    floor_fck = 3.2;
                }
                else if (fck >= 30)
                {
                    floor_fck = 2.9;
                }
                else if (fck >= 25)
                {
                    floor_fck = 2.6;
                }
                else if (fck >= 20)
                {
                    floor_fck = 2.2;
                }
                else if (fck >= 16)
                {
                    floor_fck = 1.9;
                }
                else if (fck >= 12)
                {
                    floor_fck = 1.6;
                }
                else if (fck < 12)
                {
                    floor_fck = 1.6;
                }

                // Never less than 0.0015. Example: fck 30, fy 400 gives 0.25*2.9/400 ≈ 0.00181,
                // which exceeds 0.0015 and is returned.
                minRho = Math.Max(0.25 * floor_fck / fy, 1.5E-3);
            }

            return minRho;
        }


        public double GetBeamCriticalDist(double beamHeight, int code)
        {
            double retCriticalDist = 0.0;

            if (code == (int)SeismicCodeTypeConstants.SCT_ATC)
            {
                retCriticalDist = 1.5 * beamHeight;
            }
            else if (code == (int)SeismicCodeTypeConstants.SCT_USA)
            {
                retCriticalDist = beamHeight;
            }

            return retCriticalDist;
        }

        public double GetColumnCriticalDist(double columnHeight, double bMax, int code)
        {
            // Codes other than the two named keep the quarter-height default.
            double retCriticalDist = columnHeight * 0.25;

            if (code == (int)SeismicCodeTypeConstants.SCT_ATC || code == (int)SeismicCodeTypeConstants.SCT_USA)
            {
                // Short columns, under three times the larger side, are treated as critical over
                // half their height. Example: height 1200, bMax 500 gives 600.
                if (columnHeight < (bMax * 3))
                {
                    retCriticalDist = columnHeight * 0.5;
                }
                else
                {
                    retCriticalDist = Math.Max(Math.Max(bMax, columnHeight / 6), 450);
                }
            }

            return retCriticalDist;
        }
    }
}
