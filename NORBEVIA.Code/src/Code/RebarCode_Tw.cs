/*
 * Computes reinforcement detailing limits for beams, columns and braces: main bar spacing, stirrup
 * spacing bounds, minimum stirrup legs, how many main bars fit across a width, and side bar counts
 * and spacing for deep beams. Nearly every method turns an integer bar size into a diameter or
 * area through GetBarDia and GetBarAs, which defer to ParaManager.Instance, so results depend on
 * the rebar tables held there. The spacing rules build on each other: the minimum centre spacing
 * adds one bar diameter to the net spacing, and MainRebarMaxNum stops its count against that
 * value. Other inputs come from ParaManager code settings and DBManager material records, and the
 * class keeps no state besides the shared instance.
 */
using System;
using System.Linq;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using Codes = DBMS.AppDB.DataClass.Codes;

namespace NORBEVIA.Code
{
	public class RebarCode_Tw
	{

		#region ///////////////////Attri///////////////////

		#region Singleton

		/// <summary>
		/// Holds the object returned by INST, created on first access.
		/// </summary>
		private static RebarCode_Tw instance;

		#endregion	

		#endregion

		#region 构造

		public RebarCode_Tw()
		{
		}

		#endregion

		#region 单例模式

		public static RebarCode_Tw INST
		{
			get 
			{
				// Created lazily on the first read; the public constructor still allows separate
				// instances, which behave the same because the class has no other fields.
				if (instance == null)
				{
					instance = new RebarCode_Tw();
				}
				return instance;
			}
		}
		#endregion

		#region 梁柱通用

		#region 主筋

		#region 最小主筋净间距 和 最小主筋中距

		/// <summary>
		/// 梁最小主筋净间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <returns></returns>
		public double MainRebarMinNetSpace_Beam(int iMainDia)
		{
            // Beam net spacing is the larger of 25 and the bar diameter; a diameter of 32 gives
            // 32, while 20 gives 25.
            return Math.Max(25, GetBarDia(iMainDia));
		}

		/// <summary>
		/// 柱最小主筋净间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <returns></returns>
		public double MainRebarMinNetSpace_Col(int iMainDia)
		{
            // Column net spacing is the larger of 40 and 1.5 diameters, so a 32 bar gives 48 and a
            // 20 bar gives 40.
            return Math.Max(40, 1.5 * GetBarDia(iMainDia));
		}


		/// <summary>
		/// 梁最小主筋间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <returns></returns>
		public double MainRebarMinSpace_Beam(int iMainDia)
		{
			double dMainDia = GetBarDia(iMainDia);
			double dMinNetSpace = MainRebarMinNetSpace_Beam(iMainDia);
			// Centre spacing is the net spacing plus one diameter; a 32 beam bar gives 32 + 32 =
			// 64.
			return dMinNetSpace + dMainDia;
		}
		
		/// <summary>
		/// 柱最小主筋间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <returns></returns>
		public double MainRebarMinSpace_Col(int iMainDia)
		{
			double dMainDia = GetBarDia(iMainDia);
			double dMinNetSpace = MainRebarMinNetSpace_Col(iMainDia);
			// Under the column rule a 32 bar gives 48 + 32 = 80.
			return dMinNetSpace + dMainDia;
		}

		#endregion
		/// <summary>
		/// 主筋最大的排间距，主筋的长度单位为cm，输出单位为cm
		/// </summary>
		/// <param name="iMainDia">主筋直径,int</param>
		/// <param name="iStirrupDia">箍筋直径,int</param>
		/// <param name="iNum">每一排主筋的根数,int</param>
		/// <param name="width">截面宽度</param>
		/// <param name="iCover1">截面外侧钢筋保护层,int</param>
		/// <param name="iCover2">截面内侧钢筋保护层,int</param>
		/// <returns>输出单位为cm，主筋的排间距，即主筋之间的净距</returns>
		public int MainRebarSpace(int iMainDia, int iStirrupDia, int iNum, int width, int iCover1, int iCover2)
		{
			// With one bar or none there is no gap, so 0 is returned and the later division by
			// iNum - 1 is never reached.
			if (iNum <= 1)
			{
				return 0;
			}
			// A cover of 0 counts as unset and becomes 40; StirrupMinLegs_Col and MainRebarMaxNum
			// use the same default.
			if (iCover1 == 0)
			{
				iCover1 = 40;
			}
			if (iCover2 == 0)
			{
				iCover2 = 40;
			}
			double dMainDia = GetBarDia(iMainDia);
			double dStirrupDia = GetBarDia(iStirrupDia);
			// Only one main bar diameter is subtracted before sharing the rest among iNum - 1
			// gaps; width 400, default covers, bar 25 and stirrup 10 give (400 - 80 - 25 - 20) /
			// 3, about 91.7, before MathTool.RoundNumber makes it an int.
			double dSpace=(double)(width - iCover1 - iCover2 - dMainDia - dStirrupDia * 2) / (iNum - 1);
			int iSpace = MathTool.RoundNumber(dSpace);
			return iSpace;
		}

		#endregion

		#region 箍筋

		#region 梁

		/// <summary>
		/// 梁箍筋最大间距
		/// </summary>
		/// <param name="d"></param>
		/// <param name="iMainMinDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="bEndPart"></param>
		/// <param name="bSeismic"></param>
		/// <returns></returns>
		public double StirrupMaxSpace_Beam(double d, 
            int iMainMinDia, 
            int iStirrupDia, 
            bool bEndPart, 
            bool bSeismic)
		{
			// Non-seismic beams get a flat 300, returned without the rounding applied below.
			if (!bSeismic)
			{
				return 300;
			}

			double dSpaceMax=0;

			if (bEndPart)
			{
				// At member ends the limit is the least of d/4, 300, eight main bar diameters and
				// 24 stirrup diameters; d = 600, main 25 and stirrup 10 give min(150, 300, 200,
				// 240) = 150.
				dSpaceMax = MathTool.Min(d / 4, 300, GetBarDia(iMainMinDia) * 8, GetBarDia(iStirrupDia) * 24);
			}
			else
			{
				dSpaceMax = MathTool.Min(d / 2, 300);
			}

			// Rounds down to a multiple of 10 so the maximum is never raised; a raw 147.3 becomes
			// 140.
			dSpaceMax = GetValidSpace(dSpaceMax, false);
			
			return dSpaceMax;
		}

		/// <summary>
		/// 梁箍筋最小间距
		/// </summary>
		/// <param name="iMainRebarDia"></param>
		/// <returns></returns>
		public double StirrupMinSpace_Beam(int iMainRebarDia)
		{
			double dSpaceMin = 0;

			dSpaceMin = MainRebarMinNetSpace_Beam(iMainRebarDia);

			// Rounds the beam net spacing up to a multiple of 10 so the minimum is never lowered;
			// a net spacing of 32 becomes 40.
			dSpaceMin = GetValidSpace(dSpaceMin, true);

			return dSpaceMin;
		}

		#endregion

		#region 柱

		/// <summary>
		/// 柱箍筋允许最大间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="iStirrupType"></param>
		/// <param name="width"></param>
		/// <param name="bEndPart"></param>
		/// <param name="bSeismic"></param>
		/// <returns></returns>
		public double StirrupMaxSpace_Col(
            int iMainDia, 
            int iStirrupDia, 
            int iStirrupType, 
            double width, 
            bool bEndPart, 
            bool bSeismic, 
            out double dSpaceLimitationDn)
		{
			double dSpaceMax = 0;
			// Type 0 uses diameter and width rules; every other type gets fixed limits of 75
			// maximum and 25 minimum. Both branches set the out value, which on the type 0 path is
			// the column net main bar spacing.
			if (iStirrupType == 0)		// 构件上有加劲箍
			{
				dSpaceLimitationDn = MainRebarMinNetSpace_Col(iMainDia);
				if (!bSeismic)	// 非抗震
				{
					// Least of 16 main bar diameters, 48 stirrup diameters and the width; unlike
					// the beam method, column results are not snapped to multiples of 10.
					dSpaceMax = MathTool.Min(GetBarDia(iMainDia) * 16, GetBarDia(iStirrupDia) * 48,width);
				}
				else	// 抗震
				{
					if (bEndPart)
					{
						// Width 500 gives min(125, 100) = 100 at ends; away from the ends a 20 bar
						// gives min(120, 150) = 120.
						dSpaceMax = Math.Min(width / 4, 100);
					}
					else
					{
						dSpaceMax = Math.Min(GetBarDia(iMainDia) * 6, 150);
					}
				}
			}
			else					//构件上没有加劲箍
			{
				dSpaceLimitationDn = 25;
				dSpaceMax = 75;
			}

			return dSpaceMax;
		}

		/// <summary>
		/// SRC柱最小箍筋间距。
		/// </summary>
		/// <returns></returns>
		public double StirrupMinSpace_SRCCol()
		{
			// Fixed value that does not depend on the section.
			return 75;
		}

		/// <summary>
		/// SRC柱最大箍筋间距。
		/// </summary>
		/// <param name="bEndPart"></param>
		/// <returns></returns>
		public double StirrupMaxSpace_SRCCol(bool bEndPart)
		{
			double dSpaceMax = 0;

			// Fixed limits: 100 in end zones and 150 elsewhere.
			if (bEndPart)
			{
				dSpaceMax = 100;
			}
			else
			{
				dSpaceMax = 150;
			}

			return dSpaceMax;
		}

		/// <summary>
		/// 每批次箍筋最大允许的间距
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="iStirrupType"></param>
		/// <param name="width"></param>
		/// <param name="bEndPart"></param>
		/// <param name="bSeismic"></param>
		/// <returns></returns>
        public double StirrupMaxSpace_Col(
            int iMainDia, 
            int iStirrupDia, 
            int iStirrupType, 
            double width, 
            bool bEndPart, 
            bool bSeismic)
		{
			double dSpaceLimitationDn;
			// Drops the lower limit from the out overload for callers that need only the maximum.
			double dSpaceMax = StirrupMaxSpace_Col(iMainDia,
				iStirrupDia, iStirrupType, width, bEndPart, bSeismic,
				out dSpaceLimitationDn);
			return dSpaceMax;
		}

		/// <summary>
		/// 最小肢数，当主筋间距小于150，箍筋应当采用复合箍筋或者组合箍筋
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="iMainNum"></param>
		/// <param name="width"></param>
		/// <param name="iCover1"></param>
		/// <param name="iCover2"></param>
		/// <returns></returns>
        public int StirrupMinLegs_Col(
            int iMainDia, 
            int iStirrupDia, 
            int iMainNum, 
            double width, 
            int iCover1, 
            int iCover2, 
            int matlID)
		{
			// Fewer than two main bars leave no gap to test, so 0 legs are returned.
			if(iMainNum<2)
			{
				return 0;
			}
			if (iCover1 == 0)
			{
				iCover1 = 40;
			}
			if (iCover2 == 0)
			{
				iCover2 = 40;
			}

			Material mat = null;
			// When the material is found and its Type is "SRC", the result is fixed at 2 without
			// any spacing check; if the lookup fails, the spacing rule below applies.
			if (DBManager.Instance.GetMaterial(matlID, ref mat) && mat.Type == "SRC")
			{
				return 2;
			}

			double dMainDia = GetBarDia(iMainDia);
			double dStirrupDia = GetBarDia(iStirrupDia);
			// Every bar diameter is subtracted here, so this is a clear gap: width 500, default
			// covers, four 25 bars and stirrup 10 give (500 - 80 - 100 - 20) / 3 = 100.
			double dSpace = (width - iCover1 - iCover2 - dMainDia*(double)iMainNum - dStirrupDia * 2) / (iMainNum - 1);
			int iLegs = iMainNum;
			// A gap of 150 or less gives 2 + iMainNum / 2 - 1 legs with integer division, so 4 or
			// 5 bars both give 3; wider gaps keep one leg per bar.
			if (Constants.EqualLessthan(dSpace, 150))
			{
				iLegs = 2 + (iMainNum / 2) - 1;
			}
			// Keeps the count at two or more.
			if (iLegs < 2)
			{
				iLegs = 2;
			}
			return iLegs;
		}

		/// <summary>
		/// 最小肢数，当主筋间距小于150，箍筋应当采用复合箍筋或者组合箍筋
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="iMainNum"></param>
		/// <param name="width"></param>
		/// <param name="iCover1"></param>
		/// <param name="iCover2"></param>
		/// <returns></returns>
        public int StirrupMinLegs_Col(
            int iMainDia, 
            int iStirrupDia, 
            int iMainNum, 
            double width, 
            int iCover1, 
            int iCover2, 
            Column column)
		{
			// Passes the column's MatID so the material check matches the id based overload.
			return StirrupMinLegs_Col(iMainDia, iStirrupDia, iMainNum, width, iCover1, iCover2, column.MatID);
		}

		/// <summary>
		/// 最小肢数，当主筋间距小于150，箍筋应当采用复合箍筋或者组合箍筋
		/// </summary>
		/// <param name="iMainDia"></param>
		/// <param name="iStirrupDia"></param>
		/// <param name="iMainNum"></param>
		/// <param name="width"></param>
		/// <param name="iCover1"></param>
		/// <param name="iCover2"></param>
		/// <returns></returns>
        public int StirrupMinLegs_Col(
            int iMainDia, 
            int iStirrupDia, 
            int iMainNum, 
            double width, 
            int iCover1, 
            int iCover2, 
            Brace brace)
		{
			return StirrupMinLegs_Col(iMainDia, iStirrupDia, iMainNum, width, iCover1, iCover2, brace.MatID);
		}

        #endregion

        #endregion

        #region 最小直筋数量

		#region 梁

		/// <summary>
		/// 梁截面最大主筋根数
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

		#endregion

		#region 柱

		/// <summary>
		/// 柱截面最大主筋根数
		/// </summary>
		/// <param name="iMainDia">主筋直径</param>
		/// <param name="iStirrupDia">箍筋直径</param>
		/// <param name="width">绝对宽度</param>
		/// <param name="iCover1">保护层厚度1</param>
		/// <param name="iCover2">保护层厚度2</param>
		/// <returns></returns>
		public int MainRebarMaxNum_Column(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2)
        {
			return MainRebarMaxNum(iMainDia, iStirrupDia, width, iCover1, iCover2, 1);
		}

		#region 撑 

		/// <summary>
		/// 撑截面最大主筋根数
		/// </summary>
		/// <param name="iMainDia">主筋直径</param>
		/// <param name="iStirrupDia">箍筋直径</param>
		/// <param name="width">截面宽度</param>
		/// <param name="iCover1">保护层厚度1</param>
		/// <param name="iCover2">保护层厚度2</param>
		/// <returns></returns>
		public int MainRebarMaxNum_Brace(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2)
		{
			return MainRebarMaxNum(iMainDia, iStirrupDia, width, iCover1, iCover2, 2);
		}

		#endregion

		#endregion ///// 柱

		/// <summary>
		/// 梁柱主筋最大根数
		/// </summary>
		/// <param name="iMainDia">主筋直径</param>
		/// <param name="iStirrupDia">箍筋</param>
		/// <param name="width">截面宽度</param>
		/// <param name="iCover1">保护层厚度1</param>
		/// <param name="iCover2">保护层厚度2</param>
		/// <param name="membType">构件类型[0 梁 1 柱 2 撑]</param>
		/// <returns></returns>
		private int MainRebarMaxNum(int iMainDia, int iStirrupDia, double width, int iCover1, int iCover2, int membType)
        {
			if (iCover1 == 0)
			{
				iCover1 = 40;
			}
			if (iCover2 == 0)
			{
				iCover2 = 40;
			}

			// The splice method is read per member type from ParaManager; any other membType
			// leaves it at 0.
			uint iRspm = 0;
			if (membType == 0)
			{
				iRspm = ParaManager.Instance.BeamCode.RebarSpliceMethod;
			}
			else if (membType == 1)
			{
				iRspm = ParaManager.Instance.ColumnCode.ColumnRebarSpliceMethod;
			}
			else if (membType == 2)
			{
				iRspm = ParaManager.Instance.ColumnCode.BraceRebarSpliceMethod;
			}

			// Sizes of 36 and above are forced to method 0, so the loop subtracts no per-bar
			// diameter for them.
			if (iMainDia >= 36)
			{
				iRspm = 0;
			}
			double iInitRebarSpace = iMainDia <= 36 ? 40: GetBarDia(iMainDia);
			double dMainDia = GetBarDia(iMainDia);
			double dStirrupDia = GetBarDia(iStirrupDia);
			// Beams stop against the beam centre spacing, columns and braces against the column
			// one.
			double dMinSpace = membType == 0 ? MainRebarMinSpace_Beam(iMainDia) : MainRebarMinSpace_Col(iMainDia);

			double dSpace = width - iCover1 - iCover2 - iInitRebarSpace - dStirrupDia * 2;
			int iNum = 1;
			// Tries counts upward from 2 and keeps the last count whose space per gap is at least
			// dMinSpace, so a width too narrow for two bars returns 1. Method 1 takes half a
			// diameter per bar, method 2 a full one, and method 0 none. If GetBarDia returns 25
			// and 10, width 400 with default covers gives dSpace = 260 against a beam spacing of
			// 50: method 0 stops at 6 because 260 / 6 < 50, and method 2 stops at 4 because (260 -
			// 125) / 4 = 33.75.
			for (int i = 2; i < 1000; i++)
			{
				double dHalf = 0;
				if (iRspm == 1)
				{
					dHalf = i / 2.0;
				}
				if (iRspm == 2)
				{
					dHalf = i;
				}
				double dTempSpace = (dSpace - dMainDia * dHalf) / (i - 1);
				if (Constants.Lessthan(dTempSpace, dMinSpace))
				{
					break;
				}
				else
				{
					iNum = i;
				}
			}
			return iNum;
        }

        #endregion

        #endregion

        #region 梁专用

        #region 腰筋

        /// <summary>
		/// 红外线计数法决定腰筋根数。
		/// </summary>
		/// <param name="iSideBarDia"></param>
		/// <param name="H"></param>
		/// <param name="d"></param>
		/// <param name="arrangeDist"></param>
		/// <param name="As_tens"></param>
		/// <returns></returns>
		public int SideBarMinNum(int iSideBarDia, double H, double d, double arrangeDist, double As_tens)
		{
            // Beams with d of 900 or less get no side bars, the same threshold SideBarMaximumSpace
            // uses.
            if (Constants.EqualLessthan(d,900))
            {
                return 0;
            }

			double dD = d / 10;	//单位换算：mm -> cm
			As_tens /= 100;		//单位换算：mm^2 -> cm^2

			double dLeast1 = 0.001 * (dD - 75);
			double dLeast2 = 0.1 * As_tens / 2;
			// Required area in cm² is the larger of 0.001(d - 75)·d/2 and 5% of the tension steel;
			// d = 1000 mm and 3000 mm² give max(1.25, 1.5) = 1.5.
			double dLeast = Math.Max(dLeast1 * dD / 2, dLeast2);	//截面积至少应有的量
			double dAs = GetBarAs(iSideBarDia) / 100;	//单位换算：mm^2 -> cm^2
			// Bars are counted in pairs, so this count is even: a 132.7 mm² bar gives ceil(1.5 /
			// 1.327) × 2 = 4.
			int i = (int)(Math.Ceiling(dLeast / dAs)) * 2;
			double maxSpace = SideBarMaximumSpace(d);
			double realSpace = arrangeDist / i;

			// If spreading the bars over arrangeDist exceeds the maximum spacing, the count
			// becomes arrangeDist / maxSpace rounded up, which can be odd; 800 / 4 = 200 exceeds
			// 166.667, giving ceil(4.8) = 5.
			if (Constants.Greaterthan(realSpace, maxSpace))
			{
				i = (int)(Math.Ceiling(arrangeDist / maxSpace));
			}
			return i;
		}

		/// <summary>
		/// 红外线计数法决定腰筋最大根数。
		/// </summary>
		/// <param name="iSideBarDia"></param>
		/// <param name="As_tens"></param>
		/// <returns></returns>
		public int SideBarMaxNum(int iSideBarDia, double As_tens)
		{
			double dAs = GetBarAs(iSideBarDia);
			double dAsEachSide = As_tens / 2 / 2;
			// Stays in mm²: a quarter of the tension area divided by one bar area, floored, so
			// 3000 mm² with 132.7 mm² bars gives 5.
			int num = (int)Math.Floor(dAsEachSide / dAs);
			return num;
		}


        /// <summary>
        /// 腰筋最大间距公式
        /// 
        /// 说明: 水平中筋(腰筋)如配置在距梁上、下边缘各四分之一梁高处时, 其间距变小不必受限制。当梁高大于等于90cm时, 如超过一道时，各道间之间距应大于等于30cm以上。
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
		public double SideBarMaximumSpace(double d)
		{
            if (Constants.EqualLessthan(d, 900))
            {
                // double.MaxValue makes every spacing comparison pass for shallow beams.
                return double.MaxValue;
            }

            // The limit is d/6 capped at 300 and rounded to three decimals; d = 1200 gives 200 and
            // d = 2400 gives 300.
            double maximumSpaceOfSideBar = Math.Round(Math.Min(d / 6, 300.0),3);

            return maximumSpaceOfSideBar;
		}

		/// <summary>
		/// 一个构件同一批次所有的腰筋的间距
		/// </summary>
		/// <param name="dist"></param>
		/// <param name="sideBarNum"></param>
		/// <returns></returns>
		public double GetSideBarSpace(double dist, int sideBarNum)
		{
			// A zero count returns 0 instead of dividing by zero.
			if (sideBarNum == 0)
			{
				return 0;
			}

			double dSpace = dist / sideBarNum;
			return dSpace;
		}

		#region 新算法。红外线计数法腰筋计算部分所需。

		/// <summary>
		/// 计算梁腰筋配置范围可用尺寸
		/// </summary>
		/// <param name="H">截面高度</param>
		/// <returns>配置范围</returns>
		public double SideBarArrangementRange(double H, BemSecRebarRec bemSecRebarRec)
		{
			double dCoverInner = ParaManager.Instance.BeamCode.Cover_Inner;

			double dStirrupDia = GetBarDia(bemSecRebarRec.StirrupBar.Dia);
			double dBlankLength;
			
			///////////////////////////////////////
			// 截面可用尺寸
			
			dBlankLength = H - dCoverInner * 2;

			// 减去箍筋直径
			dBlankLength -= dStirrupDia * 2;

			// 腰筋配置范围等于截面高度减去过多配置的主筋宽度
			for (int i = 0; i < bemSecRebarRec.CornerBar_Top.Count; i++)
			{
				// Only the first top and first bottom layers lose half a corner bar diameter. Each
				// further layer i loses TopBarSpace[i] or BotBarSpace[i], so those lists need at
				// least as many entries as the corner bar lists.
				if (i == 0)
				{
					dBlankLength -= GetBarDia(bemSecRebarRec.CornerBar_Top[i].Dia) / 2;
				}
				else
				{
					dBlankLength -= bemSecRebarRec.TopBarSpace[i];
				}
			}

			for (int i = 0; i < bemSecRebarRec.CornerBar_Bot.Count; i++)
			{
				if (i == 0)
				{
					dBlankLength -= GetBarDia(bemSecRebarRec.CornerBar_Bot[i].Dia) / 2;
				}
				else
				{
					dBlankLength -= bemSecRebarRec.BotBarSpace[i];
				}
			}

			// Example: H = 800, cover 40 and stirrup 10 leave 700; one top layer of 25 and two
			// bottom layers of 25 with BotBarSpace[1] = 50 leave 700 - 12.5 - 12.5 - 50 = 625.
			return dBlankLength;
		}

		#endregion 新算法。红外线计数法腰筋计算部分所需。

		#endregion

		#endregion

		#region 公共函数

		/// <summary>
		/// 有效直径
		/// </summary>
		/// <param name="strDia">直径文本</param>
		/// <returns>直径值</returns>
		public double GetBarDia(string strDia)
		{
            // Builds a default Rebars table on first use so the lookup below always has a table.
            if (ParaManager.Instance.Rebars == null)
            {
                ParaManager.Instance.Rebars = new Codes.Rebars();

            }
            Codes.RebarObjStruc dia = ParaManager.Instance.Rebars[strDia];
            int d = 0;
            // Diameter text not found leaves d at 0, and that 0 is passed to the integer overload.
            if (dia != null)
            {
                d = dia.Dia;
            }
            double dValue = GetBarDia(d);
            return dValue;
		}

		/// <summary>
		/// 获取有效的间距值
		/// </summary>
		/// <param name="dSpace"></param>
		/// <param name="bUpperValue"></param>
		/// <returns></returns>
		public double GetValidSpace(double dSpace, bool bUpperValue)
		{
			if (bUpperValue)
			{
                // Rounding to two decimals first keeps floating point noise from jumping a step:
                // 150.004 gives 150 rather than ceiling to 160.
                return Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10;
			}
			else
			{
                return Math.Floor(Math.Round(dSpace, 2) / 10) * 10;
			}
		}

        /// <summary>
		/// 获取有效直径，单位：mm
		/// </summary>
		/// <param name="Dia"></param>
		/// <returns></returns>
		public double GetBarDia(int Dia)
		{
            // All diameters in this class come from here, so the size-to-diameter mapping lives in
            // ParaManager.
            return ParaManager.Instance.GetBarDia(Dia);
		}

		/// <summary>
		/// 获取单根钢筋的截面积
		/// </summary>
		/// <param name="Dia"></param>
		/// <returns></returns>
		public double GetBarAs(int Dia)
		{
            // Areas come from ParaManager in mm²; SideBarMinNum divides by 100 for cm²,
            // SideBarMaxNum uses them as they are.
            return ParaManager.Instance.GetBarAs(Dia);
        }
                
		#endregion
	}
}
