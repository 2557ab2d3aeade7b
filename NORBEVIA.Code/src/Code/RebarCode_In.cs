using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.Code
{
    /// <summary>
    /// Singleton Class of NORBEVIA.Code
    /// </summary>
    public class RebarCode_In
    {
        /// <summary>
        /// Holds the lazily created shared instance. Creation is not locked, so two threads
        /// reaching INST at once could each build one.
        /// </summary>
        static RebarCode_In instance;

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards.
        /// </summary>
        public static RebarCode_In INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new RebarCode_In();
                }
                return instance;
            }
        }
        //2007.9.27.GK 실험으로 구해진것으로 생각됨...
        public string MainRebarMinDia_Beam()
        {
            return "P4";
        }

        public string MainRebarMaxDia_Beam()
        {
            return "P50";
        }

        /// <summary>
        /// Returns "P4" for every non-seismic call. Seismic beams get "P8" when the clear span
        /// exceeds 5000 and "P6" otherwise, so a span of exactly 5000 gives "P6".
        /// </summary>
        public string StirrupMinDia_Beam(double dClearSpan, bool bSeismic)
        {
            if (bSeismic == false)//SRC보는 구분.. 기본적으로 들어온다.
                return "P4";

            if (dClearSpan > 5000)
                return "P8";
            return "P6";
        }

        public string StirrupMaxDia_Beam()
        {
            return "P50";
        }

        public string StirrupMinDia_Beam_SRC(double dClearSpan)
        {
            return "P10";
        }

        public string StirrupMaxDia_Beam_SRC()
        {
            return "P50";
        }

        public string MainRebarMinDia_Beam_SRC()
        {
            return "P16";
        }

        public string MainRebarMaxDia_Beam_SRC()
        {
            return "P50";
        }


        // KDS 14 20 20 3.4.2(문제는 0.85를 없앴는데, MIDAS에서 빔에서 쓰던 Material Factor 를 이 값에 또 곱하고 있음.
        public double MainRebarTensMinArea_Beam(double dHeight_Effective, double dWidth, uint fy, uint fc, double dAsTensSupport, bool bSeismic)//dAsTensSupport는 지진 하중 작용시... 즉 bSeismic이 true 일때 쓰인다.
        {
            // Without seismic provisions this is 0.85·d·b/fy. For example, d=500, b=300, fy=400
            // gives 0.85·500·300/400 = 318.75.
            double dReqAreaMin = 0.0;

            if (bSeismic == false)
                dReqAreaMin = 0.85 * dHeight_Effective * dWidth / fy;
            else
                dReqAreaMin = MathTool.Max(new double[]{0.24 * Math.Sqrt(fc)/ fy * dHeight_Effective * dWidth
                                           ,0.0*dAsTensSupport});
            return dReqAreaMin;
        }

        public double MainRebarTensMaxArea_Beam(double dHeight_Effective, double dDepth, double dWidth, bool bSeismic)//dHeight_Effective => 유효깊이
        {//EC2 9.6(압축쪽 포함 - EC2를 보니 4%).. 지진이면 2.5%
            // Seismic provisions use 2.5% of effective depth times width. Otherwise the limit is
            // 4% of full depth times width, so the two cases use different depths.
            if (bSeismic == true)
                return 0.025 * dHeight_Effective * dWidth;
            return 0.04 * dDepth * dWidth;
        }

        public double MainRebarCompMinArea_Beam(double dHeight_Effective, double dWidth, uint fy, uint fc, double dAsTensSupport, bool bSeismic)//dAsTensSupport는 지진 하중 작용시... 즉 bSeismic이 true 일때 쓰인다.
        {
            double dReqAreaMin = 0.0;

            // Both branches give zero, because dAsTensSupport is multiplied by 0.0.
            if (bSeismic == false)
                dReqAreaMin = 0.0;
            else
                dReqAreaMin = 0.0 * dAsTensSupport;
            return dReqAreaMin;
        }

        public double MainRebarCompMaxArea_Beam(double dHeight_Effective, double dDepth, double dWidth, bool bSeismic)
        {
            // The compression limit shares the tension limit, so changing either method changes
            // both.
            return MainRebarTensMaxArea_Beam(dHeight_Effective, dDepth, dWidth, bSeismic);
        }

        /// <summary>
        /// 인접한 철근중에 큰 것의 지름
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <returns></returns>
        public double MainRebarMinNetSpace_Beam(int iMainDia, int iMaxSizeAggregate)
        {
            // The net space is the largest of 25, the bar diameter and aggregate size + 5. For
            // example, with a 22 bar and 25 aggregate it is max(25, 22, 30) = 30.
            double d1 = 25;
            double d2 = GetBarDia(iMainDia);
            double d3 = iMaxSizeAggregate + 5;
            return MathTool.Max(new double[] { d1, d2, d3 });
        }

        public double MainRebarMinSpace_Beam(int iMainDia, int iMaxAggregateSize)
        {
            double d = GetBarDia(iMainDia);
            // Adding one bar diameter turns the net gap into a centre-to-centre space.
            return MainRebarMinNetSpace_Beam(iMainDia, iMaxAggregateSize) + d;
        }


        //KDS 14 20 20 : 4.4.2
        // (3)  AIJ 19.4.1
        public double MainRebarMinCover_Beam(int iMainDia, int iStirrupDia)
        {
            // This uses the nominal sizes passed in, not GetBarDia values. For example, a main bar
            // of 10 and a stirrup of 10 give max(15, 10, 15, 15) = 15.
            return Math.Max(Math.Max(15, iStirrupDia), Math.Max(25 - iMainDia, 25 - iStirrupDia));
        }

        /// <summary>
        /// DB 기건 18.2.7
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <param name="iMaxAggregateSize"></param>
        /// <returns></returns>
        public double MainRebarMinVertSpace_Beam(int iMainDia, int iMaxAggregateSize)
        {
            double d = GetBarDia(iMainDia);
            // The aggregate size is not used here. The net vertical gap is max(15, nominal size)
            // plus the looked-up bar diameter.
            return Math.Max(15, Math.Max(iMainDia, 0)) + d;
        }

        public double MainRebarMinHorSpace_Beam(int iMainDia, int iMaxAggregateSize)
        {
            double d = GetBarDia(iMainDia);
            // This mixes the nominal size in the Max with the looked-up diameter for the added
            // term. It must stay consistent with MainRebarMinNetHorSpace_Beam.
            return Math.Max(iMainDia, 5 + iMaxAggregateSize) + d;
        }

        public double MainRebarMinNetHorSpace_Beam(int iMainDia, int iMaxAggregateSize)
        {
            return Math.Max(iMainDia, 5 + iMaxAggregateSize);
        }

        public double MainRebarMinNetVertSpace_Beam(int iMainDia, int iMaxAggregateSize)
        {
            return Math.Max(15, Math.Max(iMainDia, 0));
        }

        /// <summary>
        /// 지금 현재로는 각 경우에 해당하는 배근 간격사이의 비교를 통해서 최대값을 찾아낸다.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="B"></param>
        /// <param name="iMainMinDia"> => 원터치로 삽입 가능한지 판단</param>
        /// <param name="iStirrupDia"></param>
        /// <param name="iStirrupLegs"></param>
        /// <param name="dStirrupAs"></param>
        /// <param name="fy_stirrups"></param>
        /// <param name="bEndPart"></param>
        /// <param name="bSeismic"></param>
        /// <returns></returns>
        // KDS 14 20 20 : 4.4.3.
        public double StirrupMaxSpace_Beam(double d, double B, int iMainMinDia/*원터치로 삽입 가능한지 판단*/, int iStirrupDia,
                                            int iStirrupLegs, double dStirrupAs, double fy_stirrups,
                                                bool bEndPart, bool bSeismic)
        {
            double dValidSpace = 0;

            // The base limit is the smallest of 0.75d, 450, and As·fy/(0.4·B). For example, d=600,
            // As=142, fy=400, B=300 gives min(450, 450, 473.3) = 450.
            dValidSpace = MathTool.Min(new double[] {
                (0.75)*d,//(3)의 경우
                450,//(1)
                dStirrupAs*fy_stirrups/0.4/(B)//(2)의 경우
            });

            if (bSeismic == true)//지진의 경우, 아래 세 경우 중 최소값을 Max로 잡아서 배근 간격을 설정하고, 만약 배근 간격이 원터치로 들어갈수 있을 지 체크해줘야 한다.
            {
                // Seismic provisions cap the spacing at d/2.
                dValidSpace = MathTool.Min(new double[] {d/2, dValidSpace});
            }

            //콘크리트 강도는 42 MPa 이하, 철근 강도 550 MPa 이하를 사용하여 3.2.4 - 이것중 (1)번의 경우에 해당한다.
            if (bSeismic == true)
            {//단부 (양단 torsion에 대한 규정을 하지 않아 양단으로 결정함. 지진에 강한 것이 torsion있는 경우에 취약!) 영역이냐?
                // In seismic end zones the spacing is further capped at d/4 and at 8 times the
                // smallest main bar diameter.
                if (bEndPart == true)
                {
                    dValidSpace = MathTool.Min(new double[] {d/4 /*d가 보의 춤*/
                                                            ,GetBarDia(iMainMinDia)*8  /*AIJ 9.3.3 - (4)를 적용시킬 때,d1은 기둥 중심에서 70부터 시작 겠지? */
                                                            ,dValidSpace
                    });
                }
            }

            // The result is rounded down to a multiple of 10 so it never goes above the computed
            // maximum. For example, 237.5 becomes 230.
            dValidSpace = GetValidSpace(dValidSpace, false);//BarSpaceRounding

            return dValidSpace;
                
        }

        /// <summary>
        /// 인접한 철근중에 큰것 기준
        /// </summary>
        /// <param name="iMainRebarMaxDia"></param>
        /// <returns></returns>
        public double StirrupMinSpace_Beam(int iMainRebarMaxDia)
        {
            double dValidSpace = 0;

            // Cover_Inner is passed where an aggregate size is expected, so the inner-cover
            // setting takes part in the +5 term.
            dValidSpace = MainRebarMinNetSpace_Beam(iMainRebarMaxDia, ParaManager.Instance.BeamCode.Cover_Inner);
            // The result is rounded up to a multiple of 10 so it never falls below the computed
            // minimum. For example, 30.2 becomes 40.
            dValidSpace = GetValidSpace(dValidSpace, true);//BarSpaceRounding
            return dValidSpace;
        }

        /// <summary>
        /// 한 grid당 인접한 배근 경우 중 큰 값의 것을 택한다.
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <param name="iStirrupDia"></param>
        /// <param name="dWidth"></param>
        /// <param name="iCoverInner"></param>
        /// <param name="iCoverOuter"></param>
        /// <returns></returns>
        public int MainRebarMaxNum_Beam(int iMainDia, int iStirrupDia, double dWidth, int iCoverInner, int iCoverOuter)
        {
            // Member type 0 selects the beam splice method and the beam spacing rule.
            return MainRebarMaxNum(iMainDia, iStirrupDia, dWidth, iCoverInner, iCoverOuter, 0);
        }

        /// <summary>
        /// 2007.09.26. 보 내부 철근 간격.
        /// KDS ...  4.3.1
        /// 주근의 항복강도가 250 Mpa 일 경우에는 300 mm,
        /// 주근의 항복강도가 300 Mpa 를 초과하는 경우 150mm,
        /// 항복강도가 400 Mpa를 초과하는 경우 100mm 이하로 하는 것이 좋다. 
        /// 단 슬래브를 1방향으로 배근하는 경우에는 3배의 간격으로 하여도 좋다.
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <param name="fy"></param>
        /// <returns></returns>
        public double MainRebarTensMaxHorSpace_Beam(int iMainDia, uint fy)
        {//주근끼리의 중심간 거리 이므로 +iMainDia를 한다.
            // With no limit, double.MaxValue plus the diameter stays at about MaxValue.
            return MainRebarTensMaxNetHorSpace_Beam(fy) + iMainDia;
        }

        public double MainRebarTensMaxNetHorSpace_Beam(uint fy)
        {
            // Any fy other than 250, 415 or 500 is unlisted and returns double.MaxValue, which
            // places no limit.
            double dGap = double.MaxValue;

            switch (fy)
            {
                case 250:
                    dGap = 300;
                    break;
                case 415:
                    dGap = 180;
                    break;
                case 500:
                    dGap = 150;
                    break;
                default:
                    break;
            }
            return dGap;
        }


        public int SideBarMinNum_Beam(int iSideBarDia, double H, double B, double d, double arrangeDist)
            
        {
            // Beams with depth of 750 or less need no side bars.
            if (Constants.EqualLessthan(d, 750))//슬라브가 없는 경우는 보의 춤이 750이하에서만 가능하다.
                return 0;

            //산정 철근량은 인장철근의 1/2배 이하, 뼈대구조의 지진응답에 기초한 철근량 산정, 비르에서는 인장철근의 10%
            //한 측면 기준
            double dAs = 0.0;
            // The area is 0.05% of B·H for each side. For example, B=400, H=1000 gives 200.
            dAs = 0.05 * B * H / 100;

            double dBarAs = GetBarAs(iSideBarDia);

            // The count comes from rounding the area ratio up. It then spreads over arrangeDist
            // with sideBarNum+1 gaps.
            int iSideBarNum = (int)Math.Ceiling(dAs / dBarAs);
            double dBarSpace = arrangeDist / (iSideBarNum + 1);
            double dMaxSpace = SideBarMaximumSpace_Beam(B, H);
            if (Constants.Greaterthan(dBarSpace, dMaxSpace))
            {
                // When the gaps exceed the maximum spacing, the count is recomputed from that
                // spacing. The result can be lower than the area-based count.
                iSideBarNum = (int)(Math.Ceiling(arrangeDist / dMaxSpace) - 1);
            }
            return iSideBarNum;

        }

        public int SideBarMaxNum_Beam(int iSideBarDia, double b, double d, bool bSeismic, double arrangeDist)
        {
            double dMinSpace = SideBarMinimumSpace_Beam(iSideBarDia, ParaManager.Instance.BeamCode.Cover_Inner);
            // Member type 0 means the beam splice method is used for side bars too.
            uint iRebarSpliceMethod = RebarSpliceMethod(0);
            int iMaxNum = RebarMaxNum(iSideBarDia, arrangeDist, dMinSpace, iRebarSpliceMethod);

            if (bSeismic)//KDS 14 20 20 - 4.5
            {
                //AIJ RC 13.2 - r = K*(1-n)
                //2,000kgf/cm^2 (200Mpa) 이하는 K=80, 2500 ~ 3500 kgf/cm^2 : K=45, 4000 in 1993 K=30, 4000 ultimate strength strain controlled K=25

                int iBarNumLimitForSeismic = (int)(Math.Ceiling(0.025*b*d/GetBarAs(iSideBarDia)));
                if (iMaxNum > iBarNumLimitForSeismic)
                {
                    iMaxNum = iBarNumLimitForSeismic;
                }
            }
            return iMaxNum;
        }

        public double SideBarMaximumSpace_Beam(double b, double D)
        {
            // For depths of 750 or less, double.MaxValue means there is no spacing limit.
            if (Constants.EqualLessthan(D, 750)) //슬라브가 없는 경우는 보의 춤이 750이하에서만 가능하다.
                return double.MaxValue;

            // The spacing is min(b, 300), rounded to three decimals.
            double dSpace = Math.Round(MathTool.Min(new double[] { b, 300 }),3);
            return dSpace;
        }

        public double SideBarMinimumSpace_Beam(int iSideBarDia, int iMaxAggregateSize)
        {
            return MainRebarMinVertSpace_Beam(iSideBarDia, iMaxAggregateSize);
        }
        /// <summary>
        /// 순간격기준
        /// </summary>
        /// <param name="H"></param>
        /// <param name="bemSecRebarRec"></param>
        /// <returns></returns>
        public double SideBarArrangementRange_Beam(double H, BemSecRebarRec bemSecRebarRec)
        {
            double d1 = ParaManager.Instance.BeamCode.Cover_Inner;

            double d2 = GetBarDia(bemSecRebarRec.StirrupBar.Dia);

            // This is the depth less twice the inner cover and twice the stirrup diameter. Top and
            // bottom bar layers are removed afterwards.
            double dArrangeRange = H - d1 * 2 - d2*2;

            // The first layer removes half a corner-bar diameter. Each further layer removes its
            // listed spacing, and the list lengths must match.
            for (int i = 0; i < bemSecRebarRec.CornerBar_Top.Count; i++)
            {
                if (i == 0)
                    dArrangeRange -= GetBarDia(bemSecRebarRec.CornerBar_Top[i].Dia) / 2;
                else
                    dArrangeRange -= bemSecRebarRec.TopBarSpace[i];//이게 다른값 표시 때문에 쓰는 건데..뭐하는 건지..WPF에서 고칠수 있을지
            }
            for (int i = 0; i < bemSecRebarRec.CornerBar_Bot.Count; i++)
            {
                if (i == 0)
                    dArrangeRange -= GetBarDia(bemSecRebarRec.CornerBar_Bot[i].Dia) / 2;
                else
                    dArrangeRange -= bemSecRebarRec.BotBarSpace[i];
            }
            return dArrangeRange;
        }

        public string MainRebarMinDia_Col()
        {
            return "P12";
        }

        public string MainRebarMaxDia_Col()
        {
            return "P50";
        }

        public string StirrupMinDia_Col()
        {
            return "P5";
        }
        
        public string StirrupMaxDia_Col()
        {
            return "P50";
        }

        public string StirrupMinDia_Col_Rect(string strMaxMainDia, double B, double H, int iCover, uint fck, uint fy, bool bSeismic)
        {
            string ret = "P6";

            if (bSeismic == true)
            {
                double dMaxDim = B > H?B:H;

                // Seismic confinement area is 13.5·(larger side − 2c)·fck/fy·(gross area/core area
                // − 1). It is mapped up to the next available bar.
                double dRequiredArea = 13.5* (dMaxDim - 2 * iCover) * (double)fck / fy *
                    (B * H / ((B - 2 * iCover) * (H - 2 * iCover)) - 1);
                ret = ParaManager.Instance.GetAvailableNeutralBarDia4Area_Ceiling(dRequiredArea);
            }
            else
            {
                double dBarDia_Main = GetBarDia(strMaxMainDia);

                // Without seismic provisions the tie must be at least a quarter of the largest
                // main bar, with "P6" as the floor.
                if (dBarDia_Main/4 > GetBarDia(ret))
                    ret = ParaManager.Instance.GetAvailableNeutralBarDia4Dia_Ceiling(dBarDia_Main / 4);
            }

            return ret;
        }

        /// <summary>
        /// 지진에대한 것이 AIJ 의 방식이다.
        /// </summary>
        /// <param name="strMaxMainDia"></param>
        /// <param name="dColDia"></param>
        /// <param name="iCover"></param>
        /// <param name="fck"></param>
        /// <param name="fy"></param>
        /// <param name="bSeismic"></param>
        /// <returns></returns>
        public string StirrupMinDia_Col_Circle(string strMaxMainDia, double dColDia, int iCover, uint fck, uint fy, bool bSeismic)
        {
            string ret = "P6";

            if (bSeismic == true)
            {
                // This is the circular form of the rectangular rule, with coefficient 6.75 and a
                // gross/core area ratio of πD²/4 over π(D−2c)²/4.
                double dRequiredArea = 6.75 * (dColDia - 2 * iCover) * (double)fck / fy *
                    ((Math.PI * dColDia * dColDia / 4) / (Math.PI * (dColDia - 2 * iCover) * (dColDia - 2 * iCover) / 4) - 1);
                ret = ParaManager.Instance.GetAvailableNeutralBarDia4Area_Ceiling(dRequiredArea);
            }
            else
            {
                double dBarDia_Main = GetBarDia(strMaxMainDia);
                if (dBarDia_Main / 4 > GetBarDia(ret))
                    ret = ParaManager.Instance.GetAvailableNeutralBarDia4Dia_Ceiling(dBarDia_Main / 4);
            }

            return ret;
        }

        public string StirrupMinDia_Col_SRC()
        {
            return "P6";
        }

        private int MinClearCover_Col(int iStirrupDia)
        {
            // Clear cover is 40 minus the stirrup size, never below 15. For example, a stirrup of
            // 10 gives 30, and one of 30 gives 15.
            int iMinNeeded = (40 - iStirrupDia);
            if (iMinNeeded < 15)
                iMinNeeded = 15;
            return iMinNeeded;
        }

        public int MainRebarMinNum_Col_Rect(int iMainDia, int iCornerDia, int iStirrup, double width, int iCover)
        {

            int iCover_Net = MinClearCover_Col(iStirrup);
            if (iCover < iCover_Net)
                iCover = iCover_Net;

            // This uses one gap per 300 across the face, less one, with at least 2. For example,
            // width 600, cover 40, stirrup 10, bar 22 gives ceil(478/300 − 1) = 1, raised to 2.
            int n = (int)Math.Ceiling((width - 2 * iCover - 2 * iStirrup - iMainDia) / 300 - 1);
            //사실 KDS기준으로 제한하는 값이 아닌듯..
            if( n < 2) 
                n = 2;
            return n;
        }

        public int MainRebarMinNum_Col_Circle(double dColDia, int iMainDia, int iStirrupDia, int iCover)
        {
            //원형 최소배근 갯수는??

            //6.4.3. KDS41 17 00 Basic
            //각형 CA.02.14.4 The space between any two adjacent longitudinal reinforcing bars laterally should be greater than 40 mm.
            double dPerimeter = Math.PI * (dColDia - 2 * iCover - iMainDia);
            double dMinNetHorSpace = 300;  // => 설계기준.
            // The perimeter through the bar centres is divided by 300 and rounded up, with at
            // least 6 bars.
            int arrangeNum = (int)Math.Ceiling(dPerimeter / dMinNetHorSpace);
            if (arrangeNum < 6) //KDS 2001.7.18 설계기준...
                arrangeNum = 6;
            return arrangeNum;
        }

        public double MainRebarMinSpace_Col(int iBiggerDia)
        {
            double d = GetBarDia(iBiggerDia);
            return MainRebarMinNetSpace_Col() + d;
        }

        public double MainRebarMinNetSpace_Col()
        {
            // The inner-cover setting doubles as the minimum clear spacing between column bars.
            return ParaManager.Instance.ColumnCode.Cover_Inner;
        }

        public double StirrupMinSpace_SRCCol()
        {
            return 75;
        }

        /// <summary>
        /// 2007.09.29. 
        /// 단부 : 최대지름의 적어도 1/4이상의 100mm(적어도!) 이하
        /// 단부이외 : 최대지름의 적어도 1/2이하
        /// </summary>
        /// <param name="bSeismic"></param>
        /// <param name="bEndPart"></param>
        /// <returns></returns>
        //10.9.1.
        public double StirrupMaxSpace_SRCCol(bool bSeismic, bool bEndPart)
        {
            // Both arguments only pick 100 for end zones and 150 elsewhere. The seismic flag has
            // no effect.
            double dSpacing = 0;
            if (bEndPart)
            {
                dSpacing = 100;
            }
            else
            {
                dSpacing = 150;
            }
            return dSpacing;
        }

        /// <summary>
        /// 2007.09.29.
        /// 단부 : 적어도 1/4
        /// 단부아닌부 : 적어도 1/2
        /// </summary>
        /// <param name="iSmallerMainDia"></param>
        /// <param name="iStirrupDia"></param>
        /// <param name="dLeastLateralDim"></param>
        /// <param name="bSeismic"></param>
        /// <param name="bEndPart"></param>
        /// <returns></returns>
        public double StirrupMaxSpace_Col_Rect(int iSmallerMainDia, int iStirrupDia, double dLeastLateralDim, bool bSeismic, bool bEndPart)//이 부분 - 사각형 기둥, 보강근을 검토할 부분
        {
            double dSpacing = 75;
            if (bSeismic == false)
            {
                // Without seismic provisions the spacing is the smallest of 16 main-bar diameters,
                // 48 tie diameters and the least section dimension.
                dSpacing = MathTool.Min(new double[]{GetBarDia(iSmallerMainDia) * 16,
                                                     GetBarDia(iStirrupDia)* 48,
                                                     dLeastLateralDim});
            }
            else
            {
                if (bSeismic == true && bEndPart == true)
                {
                    // Seismic end zones use a quarter of the least dimension, capped at 100. Other
                    // seismic zones use half of it.
                    dSpacing = Math.Min(dLeastLateralDim / 4, 100);
                }
                else if (bSeismic == true)
                {
                    dSpacing = dLeastLateralDim / 2;
                }
            }
            return dSpacing;
        }

        /// <summary>
        /// 2007.09.29.
        /// 단부 : 적어도 1/4
        /// 단부아닌부 : 적어도 1/2
        /// </summary>
        /// <param name="dLeastLateralDim"></param>
        /// <param name="iCover"></param>
        /// <param name="iSmallerMainDia"></param>
        /// <param name="bSeismic"></param>
        /// <param name="bEndPart"></param>
        /// <returns></returns>
        //KDS ... 2.6.4 여기서 Bcore는 지름값. AIJ 12.1
        public double StirrupMaxSpace_Col_Cicle(double dLeastLateralDim, int iCover, int iSmallerMainDia, bool bSeismic, bool bEndPart)
        {
            double dSpacing = 75;
            if (bSeismic == false)
            {
                // Without seismic provisions the spacing is the lower of 75 and one sixth of the
                // core diameter. For example, D=500, cover 40 gives 70.
                double dLimit = ((double)1/(double)6) * (dLeastLateralDim - 2 * iCover);

                dSpacing = dSpacing > dLimit ? dLimit : dSpacing;
            }
            else
            {
                if (bSeismic == true && bEndPart == true)
                {
                    dSpacing = Math.Min(dLeastLateralDim / 4, 100);

                }
                else if (bSeismic == true)
                {
                    dSpacing = dLeastLateralDim / 2;
                }
            }
            return dSpacing;
        }

        /// <summary>
        /// 비지진시, StirrupMin은 주근 간격 결정한 방식과 동일
        /// </summary>
        /// <param name="iStirrupDia"></param>
        /// <param name="bSeismic"></param>
        /// <returns></returns>
        public double StirrupMinSpace_Col(int iStirrupDia, bool bSeismic)
        {
            if (bSeismic == false)
                return MainRebarMinSpace_Col(iStirrupDia);
            // With seismic provisions the minimum spacing is a fixed 75.
            return 75;
        }

        public double StirrupMinSpace_Col_Circle(int iStirrupDia)
        {
            return MainRebarMinSpace_Col(iStirrupDia);
        }

        private double MainRebarMinArea_Col(double dAreaSection)
        {
            return MainRebarMinRatio_Col() * dAreaSection;
        }

        private double MainRebarMaxArea_Col(double dAreaSection)
        {
            return MainRebarMaxRatio_Col() * dAreaSection;
        }

        public double MainRebarMinRatio_Col()
        {
            return 0.008;
        }

        public double MainRebarMaxRatio_Col()
        {
            return 0.06;
        }

        public int MainRebarMaxNum_Col(int iMainDia, int iCornerDia, int iStirrupDia
                                                                , double width, int iCover)
        {
            int iCover_Net = MinClearCover_Col(iStirrupDia);
            if (iCover < iCover_Net)
                iCover = iCover_Net;
            // The cover is first raised to the stirrup-based clear cover, then the column splice
            // method is applied.
            return MainRebarMaxNum_Col(iMainDia, iCornerDia, iStirrupDia, width, iCover, ParaManager.Instance.ColumnCode.ColumnRebarSpliceMethod);

        }

        public int MainRebarMaxNum_Brace(int iMainDia, int iCornerDia, int iStirrupDia
                                                                , double width, int iCover)
        {
            int iCover_Net = MinClearCover_Col(iStirrupDia);
            if (iCover < iCover_Net)
                iCover = iCover_Net;
            // This works like the column count but uses the brace splice method.
            return MainRebarMaxNum_Col(iMainDia, iCornerDia, iStirrupDia, width, iCover, ParaManager.Instance.ColumnCode.BraceRebarSpliceMethod);

        }

        public int MainRebarMaxNum_Col_Circle(int iMainDia, int iStirrup, double width, int iCover)
        {
            double dPerimeter = Math.PI * (width - 2 * iCover - iMainDia);
            double dMinHorSpace = MainRebarMinSpace_Col(iMainDia);
            // The perimeter divided by the centre-to-centre spacing is rounded down, so the bars
            // never fit tighter than the minimum.
            return (int)Math.Floor(dPerimeter / dMinHorSpace);
        }

        /// <summary>
        /// 한쪽에 배치 가능한 최대 갯수를 구함.
        /// </summary>
        /// <param name="iMainDia"></param>
        /// <param name="iCornerDia"></param>
        /// <param name="iStirrupDia"></param>
        /// <param name="width"></param>
        /// <param name="iCover"> => iCoverCornerBar</param>
        /// <param name="iBarSpliceMethod"></param>
        /// <returns></returns>
        private int MainRebarMaxNum_Col(int iMainDia, int iCornerDia, int iStirrupDia,
                                            double width, int iCover, uint iBarSpliceMethod)
        {
            double dCorner = GetBarDia(iCornerDia);
            double dMain = GetBarDia(iMainDia);
            double dStirrup = GetBarDia(iStirrupDia);

            // The larger of the main and corner bars sets the spacing.
            double dSpace = MainRebarMinSpace_Col(iMainDia > iCornerDia ? iMainDia : iCornerDia);

            double dArrangeRange = width - 2 * iCover
                                            - dCorner
                                            - dStirrup * 2;

            // Starting at 1 means a face holding only the corner bar still returns 1, even when
            // the range is negative.
            int iNum = 1;//코너근만 배치되는 경우를 위해서...

            //corner 빼고 마이너스 일 수도 있으니까...2개..이상만 보고 하는거...
            for (int i = 2; i < 1000; i++)
            {
                double dBarSpaceNeeded = 0;
                // Method 1 counts only half of each bar's diameter, and method 2 counts the full
                // diameter. Any other value takes no diameter into account.
                if (iBarSpliceMethod == 1)
                {
                    //겹이음      
                    //word logic output 파일도 여기에 맞춰서 넣어 주었음.            
                    dBarSpaceNeeded = ((double)i / 2) * dMain;
                }
                else if (iBarSpliceMethod == 2)
                {
                    //단일이음                                
                    dBarSpaceNeeded = i * dMain;
                }

                // The spare width is split into i−1 gaps. The loop stops at the first count whose
                // gap falls below the minimum, so i never reaches 1000 in practice.
                double dSpare = (dArrangeRange - dBarSpaceNeeded)
                        / (i - 1);

                if (Constants.Lessthan(dSpare, dSpace))
                    break;
                iNum = i;
            }
            return iNum;
        }

        public int StirrupMinLegs_Col(int iMainDia, int iStirrupDia, int iCornerDia, int iMainNum, int iCornerNumTotal,
                                    double width, int iCover, int matlID)
        {

            // Fewer than two bars on a face (half the corner total plus main bars) needs no extra
            // legs.
            if (iCornerNumTotal / 2 + iMainNum < 2)
                return 0;

            if (iCover < MinClearCover_Col(iStirrupDia))
                iCover = MinClearCover_Col(iStirrupDia);

            //SRC Column이면 무조건 2가지를 리턴 => 콘크리트와 철골 플랜지 양측면에 배근으로....
            Material matl = null;
            if (DBManager.Instance.GetMaterial(matlID, ref matl))
            {
                // SRC materials always return 2 legs, regardless of geometry.
                if (matl.Type == "SRC")
                    return 2;
            }

            //하부기준(잠정) -------   (장) : 팔고리추가(단, 기본 2개는 되도록..)
            //63페이지 5.5.2. 기둥 철근의 배치 및 이음
            double dMainRebarDia_Max = GetBarDia(iMainDia);
            double dCorner = GetBarDia(iCornerDia);
            double dStirrup = GetBarDia(iStirrupDia);
            //단면 하면에 배근되지 않는 경우 
            double dMinNetHorSpace = 75;
            // This is the clear gap between bars along the face, with iMainNum+1 gaps between the
            // corners.
            double dNumLeg = (width - 2 * iCover - dCorner * 2 - dStirrup * 2) / (iMainNum + 1);
            //1개는 당연히 4갯수로 산정하여서, 갯수로 나온것에 (*2)하여 준다.
            int iStirrupLegNum = iMainNum + 2;
            // When gaps are 75 or less, only every other bar gets a leg, giving 2 + iMainNum/2
            // with integer division.
            if (Constants.EqualLessthan(dNumLeg, dMinNetHorSpace))
            {
                iStirrupLegNum = 2 + (iMainNum / 2);
            }

            if (iStirrupLegNum < 2)
                iStirrupLegNum = 2;

            return iStirrupLegNum;
        }


        public string MainRebarMinDia_Wall(double dWallThk, bool bSeismic)
        {
            string strRet = "P4";

            if (bSeismic == true)
            {
                // With seismic provisions the minimum wall bar is one tenth of the thickness,
                // rounded up to an available bar. For example, 250 gives at least 25.
                double dSectional_Area = dWallThk/10;
                strRet = ParaManager.Instance.GetAvailableNeutralBarDia4Dia_Ceiling(dSectional_Area);
            }
            return strRet;
        }

        public string MainRebarMaxDia_Wall()
        {
            return "P50";
        }
        
        public double MainRebarMinVertRatio_Wall(int iBarDia, uint fy, bool bSeismic, bool bBoundary)//bBoundary - 경계부인지 여부. : - 배근이 달라지니깐.
        {
            double ret = 0.0015;
            // A bar of 16 or less with fy above 415 uses 0.0012 instead of 0.0015. Seismic rules
            // then override this.
            if (!(iBarDia > 16 || fy <= 415))//16mm 이하 그리고 항복강도 415MPa이상
            {//6.3.3
                ret = 0.0012;
            }

            if (bSeismic == true && bBoundary == true) // 11.4
            {
                ret = 0.008;
            }

            else if (bSeismic == true)//11.5
            {

                ret = 0.0025;
            }
            return ret;
        }

        /// <summary>
        /// 벽 두께에 대한 수직 수평 간격은 다른 기준을 추가하여 진행하여야 하지만, 둘다 300mm 이하 이므로, 일단 하나로 진행하도록 돼 있음.
        /// </summary>
        /// <param name="bSeismic"></param>
        /// <param name="bBoundary"></param>
        /// <returns></returns>
        public double MainRebarMaxVertRatio_Wall(bool bSeismic, bool bBoundary)
        {
            //    6.3.2 - 벽체,  고층 벽식구조(케이블태워 하는 중층 슬라브 접합하는 그런것을 말함)
            //    Example - > T.2.7.3, 벽두께를 지속적으로 줄이는 방법 2가지 = Profiled wall = ABAB, Stepped wall
            //    AB wall - A의 경우 50 ~ B는 무조건 200 [mm]
            //    T.2.7.3.에도 나오듯이...  Wall이기 때문에 - 바닥에 단면은...  1,2,3등급 = 0.4%,  4 {5}.
            //    19.3.2 (1) ~ (19)
            return 0.04;
        }

        public double MainRebarMinHorRatio_Wall(int iBarDia, uint fy, bool bSeismic)
        {
            double ret = 0.0025;
            if (!(iBarDia > 16 || fy <= 415))// 0.20% 0.002 --- KDS 14.20.20 6.3.3.
            {
                ret = 0.002;
            }

            // With seismic provisions the ratio is 0.0025, whatever the bar or steel grade.
            if (bSeismic == true)//테이블 11.4 - Wall - 12.5
                ret = 0.0025;

            return ret;
        }

        public double MainRebarMinVertSpacing_Wall(double dHorBarSpacing)
        {
            return dHorBarSpacing;//KDS 벽식구조, 
        }


        //---KDS 14.20.20. 3b
        public double MainRebarMaxVertSpacing_Wall(double dWallThk, double dHorWallLen, bool bSeismic, bool bBoundary)//수평방항 간격 기준 동일
        {
            // The base limit is min(3t, 450). For example, a 120 wall gives 360.
            double ret = MathTool.Min(new double[]{3*dWallThk,450});

            if (bSeismic == true && bBoundary == true)//가장자리 부재로 
            {
                // A seismic boundary returns 60, on the same mm scale as the other results.
                ret = 60;//60mm //KDS 19.3.c와 같음.
            }
            else if (bSeismic == true)
            {
                // A seismic wall that is not a boundary also caps the spacing at 0.2 of the
                // horizontal wall length.
                ret = MathTool.Min(new double[]{0.2 * dHorWallLen, 3 * dWallThk, 450});
            }

            return ret;
        }

        public double MainRebarMaxHorSpacing_Wall(double dWallThk, double dHorWallLen, bool bSeismic)
        {
            return MainRebarMaxVertSpacing_Wall(dWallThk, dHorWallLen, bSeismic, false);
        }

        public uint MainRebarMinGrids(double dWallThk)
        {
            // Walls thicker than 200 need two layers of bars.
            if (dWallThk > 200)
                return 2;
            return 1;
        }

        public double MinThickness_Wall()//최소 두께 - 합격을하든 불합격을 하든 최소 배치 두께를 알려줌.
        {
            return 100;
        }

        /// <summary>
        /// 사용자가 설정하는 배근 최소 DB 목록에 있는 Dia를 반환함.
        /// </summary>
        /// <param name="strDia"></param>
        /// <returns></returns>
        public double GetBarDia(string strDia)
        {
            if (ParaManager.Instance.Rebars == null)
            {
                // An empty Rebars table is created on first use so the lookup below does not fail.
                ParaManager.Instance.Rebars = new Rebars();
            }

            RebarObjStruc rbObjMain = ParaManager.Instance.Rebars[strDia];

            int iHDia = 0;

            if (rbObjMain != null)
            {
                // An unknown name leaves the size at 0, and that size is still passed to the
                // integer lookup.
                iHDia = rbObjMain.Dia;
            }

            double dHBarDia = GetBarDia(iHDia);

            return dHBarDia;
        }

        public double GetValidSpace(double dSpace, bool bUpperValue)
        {
            if (bUpperValue)
            {
                // The value is rounded to 2 decimals first, so tiny floating error does not push
                // it to the next multiple of 10.
                return Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10;
            }
            else
            {
                return Math.Floor(Math.Round(dSpace, 2) / 10) * 10;
            }
        }

        public double GetBarDia(int Dia)
        {
            return ParaManager.Instance.GetBarDia(Dia);
        }

        public double GetBarAs(int Dia)
        {
            return ParaManager.Instance.GetBarAs(Dia);
        }

        /// <summary>
        /// 보 측면에 배근되는 철근의 간격을 구한다.
        /// 측면에 배근되는 철근과 문제점은(측면 철근이 추가 되서 순간격을 구하기 때문에,
        /// 상부, 하부의 철근 순간격보다 더 커질 수 있다.(이런 값이 나오는 경우에서는, 
        /// 측면에 배근된 철근으로 인해서 상부, 하부에 배근되는 철근의 갯수가 변할수 있다고 보고, 
        /// Validation에서 다시 조정)
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="sideBarNum"></param>
        /// <returns></returns>
        public double GetSideBarSpace(double dist, int sideBarNum)
        {
            // No side bars gives a spacing of 0 rather than the whole distance.
            if (sideBarNum == 0)
                return 0.0;
            double space = dist / (sideBarNum + 1);
            return space;
        }

        #region Private Method
        private int MainRebarMaxNum(int iMainDia, int iStirrupDia, double dWidth, int iCoverInner, int iCoverOuter, int membType)
        {
            //이음방식
            uint iRebarSpliceMethod = RebarSpliceMethod(membType);

            double dOrgMain = iMainDia;
            double dMain = GetBarDia(iMainDia);
            double dStirrup = GetBarDia(iStirrupDia);

            double dSpace = membType == 0?MainRebarMinSpace_Beam(iMainDia, iCoverInner):MainRebarMinSpace_Col(iMainDia);

            // The nominal size dOrgMain is subtracted here, while the loop uses the looked-up
            // diameter dMain.
            double dArrangeRange = dWidth - 2 * iCoverOuter
                                            - dOrgMain
                                            - dStirrup * 2;


            return RebarMaxNum(dMain, dArrangeRange, dSpace, iRebarSpliceMethod);
        }

        private int RebarMaxNum(double dBarDia, double dArrangeRange, double dMinSpace, uint iBarSpliceMethod)
        {
            int iNum = 1;
            for (int i = 2; i < 1000; i++)
            {
                double dBarSpaceNeeded = 0;
                if (iBarSpliceMethod == 1)
                {
                    //겹이음      
                    //word logic output 파일도 여기에 맞춰서 넣어 주었음.            
                    dBarSpaceNeeded = ((double)i / 2) * dBarDia;
                }
                else if (iBarSpliceMethod == 2)
                {
                    //단일이음                                
                    dBarSpaceNeeded = i * dBarDia;
                }

                double dSpare = (dArrangeRange - dBarSpaceNeeded)
                        / (i - 1);

                if (Constants.Lessthan(dSpare, dMinSpace))
                    break;
                
                iNum = i;
            }
            return iNum;
        }

        /// <summary>
        /// iMembType 부재 0 : 보, 1 : 기둥, 2 : 브레이스
        /// </summary>
        /// <param name="membType"></param>
        /// <returns></returns>
        private uint RebarSpliceMethod(int membType)
        {
            // Any member type other than 0, 1 or 2 returns 0, and RebarMaxNum then takes no bar
            // diameter into account.
            uint iRebarSpliceMethod = 0;
            //이음방식
            if (membType == 0)  //보진단에서 
                iRebarSpliceMethod = ParaManager.Instance.BeamCode.RebarSpliceMethod;
            else if (membType == 1)//기둥 모델 등록 진단에서
                iRebarSpliceMethod = ParaManager.Instance.ColumnCode.ColumnRebarSpliceMethod;
            else if (membType == 2)//브레이스 모델 등록 진단에서
                iRebarSpliceMethod = ParaManager.Instance.ColumnCode.BraceRebarSpliceMethod;
            return iRebarSpliceMethod;
        }

        #endregion
    }
}
