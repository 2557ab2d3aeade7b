/*
 * Sizes reinforcing bar layouts for beam and column sections: the clear gap and pitch between main
 * bars, how many main bars fit across a width, the even gap a chosen count leaves, and upper
 * limits on stirrup spacing. Most size rules start from one diameter table,
 * GetMaxBarDiaAndMinBarSpace, which gives a table value and a pitch for each listed nominal
 * diameter. The beam and column count methods first look the width up in fixed bands for each main
 * and stirrup diameter pair. Only when no band matches do they call GetRequiredBarNum, which
 * builds the spacing terms P1, P2, P4 and P5 in GetMinBarSpaceByDia and raises the bar count until
 * the required width no longer fits. Apart from the lazily built shared object the class keeps no
 * state, so its methods can be called in any order. Widths, covers and diameters are combined
 * directly in every formula, so they must all be given in the same unit.
 */
using System;

using NORBEVIA.MathLib;

namespace NORBEVIA.Code
{
	/// <summary>
	/// Bar spacing and bar count rules for beams and columns; a single shared object is reached
	/// through INST.
	/// </summary>
	public class RebarCode_Jp
	{
		/// <summary>
		/// Backing field for INST; it stays null until the first read of INST. The constructor is
		/// public, so other code can still build separate objects alongside the shared one.
		/// </summary>
		private static RebarCode_Jp instance = null;
		/// <summary>
		/// Takes no arguments and sets nothing, because every method works only from its parameters
		/// and the fixed tables below.
		/// </summary>
		public RebarCode_Jp()
		{
		}

		/// <summary>
		/// Lazily created with no locking, so two threads reaching it first at the same time may
		/// each build an object; the class holds no state, so either works.
		/// </summary>
		public static RebarCode_Jp INST
		{
			get
			{
				// A plain null check and assignment with no lock; once the field is set, every
				// later read returns that same object.
				if(instance == null) instance = new RebarCode_Jp();
				return instance;
			}
		}

		/// <summary>
		/// The clear gap between main bars is the larger of 25 and 1.5 times the bar diameter, e.g.
		/// 22 gives 33 and 16 gives 25.
		/// </summary>
		public double MainRebarMinNetSpace(int Dia_Main)
		{
			// The constant floor wins up to diameter 16, since 1.5 x 16 is 24; from 19 up the
			// diameter term wins, e.g. 19 gives 28.5 and 41 gives 61.5. The result is a double, so
			// odd diameters keep their half unit.
			return Math.Max(25, 1.5*Dia_Main);
		}

		/// <summary>
		/// Centre-to-centre pitch is the clear gap plus the table value for the bar, e.g. 22 gives
		/// 33 + 25 = 58.
		/// </summary>
		public double MainRebarMinSpace(int Dia_Main)
		{
			// Uses the one-argument overload, so only the table value is read and the pitch from
			// the table is discarded. For a diameter missing from the table P1 is 0, e.g. 20 gives
			// just max(25, 30) = 30.
			double P1 = this.GetMaxBarDiaAndMinBarSpace(Dia_Main);
			// For 41 this is 61.5 + 46 = 107.5; for 16 it is 25 + 18 = 43.
			return this.MainRebarMinNetSpace(Dia_Main) + P1;
		}

        /// <summary>
        /// iCover1&2 has Stirrup Cover not Main Rebar Cover!!! 01.11.2003
        /// </summary>
        /// <param name="Dia_Main"></param>
        /// <param name="width"></param>
        /// <param name="iCover1"></param>
        /// <param name="iCover2"></param>
        /// <returns></returns>
		public int MainRebarMaxNum(int Dia_Main, double width, int iCover1, int iCover2)
		{
            //250법령에 맞도록 수정 ㅣ..
            if (iCover1 == 0) iCover1 = 40;
            // A cover of 0 stands for the default 40 on either side.
            if (iCover2 == 0) iCover2 = 40;
            // P1 is never below 25 for any diameter, because the clear gap alone is at least 25,
            // so the division below always has a positive divisor.
            double P1 = this.MainRebarMinSpace(Dia_Main);
			// One diameter is taken off so the count runs between bar centres; the fence-post +1
			// counts the first bar. Example: width 300, diameter 22, covers 40: (300 - 80 - 22) /
			// 58 = 3.41, so 4 bars. A width narrower than the covers gives a negative count, and
			// the cast truncates toward zero.
			double Number = (width - iCover1 - iCover2 - Dia_Main) / P1;
			// The +1 comes after truncation toward zero, so a count between -1 and 0 still reports
			// one bar: -0.5 becomes 0 + 1 = 1, while -1.7 becomes -1 + 1 = 0. A width far narrower
			// than the covers can therefore return a negative count.
			return (int)Number + 1;
		}

		/// <summary>
		/// Returns the clear gap between iNum bars spread evenly across width, rounded by MathTool;
		/// it is 0 for one bar or none.
		/// </summary>
		public int MainRebarSpace(int Dia_Main, int iNum, int width, int iCover1, int iCover2)
		{
			// One bar has no neighbour, and a count of zero or below would make the divisor (iNum
			// - 1) zero or negative, so all of these return 0 before any arithmetic.
			if(iNum<=1) return 0;
			// Same default as MainRebarMaxNum: a cover of 0 is read as 40, so an explicit zero
			// cover cannot be requested through this method.
			if(iCover1==0) iCover1=40;
			if(iCover2==0) iCover2=40;
			// The cast to double keeps integer division from dropping the fraction. Example: width
			// 300, diameter 22, 4 bars: (300 - 80 - 22) / 3 = 66, minus 22 gives 44.
			double dSpaceResult = (double)(width-iCover1-iCover2-Dia_Main)/(iNum-1);
			// The division gives centre-to-centre spacing, and taking off one diameter turns it
			// into a clear gap. When the bars do not fit, the gap goes negative, e.g. width 150,
			// diameter 22, 4 bars: (150 - 80 - 22) / 3 = 16, minus 22 gives -6.
			dSpaceResult -= Dia_Main;
			// Rounding happens only at the end, so the fraction from the division is kept until
			// this step; how halves are treated depends on MathTool.RoundNumber.
			int iSpaceResult=MathTool.RoundNumber(dSpaceResult);
			return iSpaceResult;
		}

		/// <summary>
		/// Beam stirrup spacing limit from depth H: diameter 10 allows at most half of H and never
		/// more than 250; other sizes are capped at half of H and 450 and then raised to at least
		/// 250, so H = 400 gives 250.
		/// </summary>
		public double StirrupMaxSpace_Beam(double H, int iStirrupDia)
		{
			double dSpaceResult;
			// The test is an exact match on 10, so every other diameter, 13 included, takes the
			// second branch.
			if(iStirrupDia==10)
			{
				// Example: H = 400 gives 200 and H = 600 gives 250. No lower floor applies in this
				// branch, so a shallow beam with H = 300 gets 150.
				dSpaceResult = Math.Min(0.5*H, 250);
			}
			else
			{
				// For H = 1200 the cap gives 450; for H = 700 the half depth of 350 passes through
				// unchanged.
				dSpaceResult = Math.Min(0.5*H, 450);
				// After this raise the result always lies between 250 and 450, whatever H is,
				// including zero or negative depths.
				dSpaceResult = Math.Max(dSpaceResult, 250);
			}
			return dSpaceResult;
		}

        /// <summary>
        /// 155 : 150에서 100, 210 : 200에서 150로 수정함  ==> 05.23.2003
        /// </summary>
        /// <param name="iStirrupDia"></param>
        /// <param name="iSectionPos"></param>
        /// <returns></returns>
		public double StirrupMaxSpace_Col(int iStirrupDia, int iSectionPos)
		{
			double dSpaceResult;
			// Only stirrup diameter 10 depends on the section position; every other diameter gets
			// 200 whatever iSectionPos holds.
			if(iStirrupDia==10)
			{
				// iSectionPos 1 gives the tighter 100; any other value, including 0 or a negative
				// number, gives 150.
				dSpaceResult = iSectionPos == 1 ? 100 : 150;
			}
			else
			{
				dSpaceResult = 200;
			}
			return dSpaceResult;
		}

        /// <summary>
        /// 155 : 150에서 100, 210 : 200에서 150로 수정함  ==> 05.23.2003
        /// </summary>
        /// <param name="iStirrupDia"></param>
        /// <param name="iSectionPos"></param>
        /// <returns></returns>
        public double StirrupMaxSpace_Col(int iStirrupDia, int iSectionPos, out double dSpaceLimitationDn)
		{
			// Returns the same upper limit as the two-argument overload and also writes a second
			// limit to the out parameter.
			double dSpaceResult;
			if(iStirrupDia==10)
			{
                dSpaceResult = iSectionPos == 1 ? 100 : 150;
                // Both branches write 50 to dSpaceLimitationDn, as C# requires of an out parameter
                // on every path before return; the value depends on neither diameter nor position.
                dSpaceLimitationDn = 50;
			}
			else
			{
				dSpaceResult = 200;
                dSpaceLimitationDn = 50;
			}
			return dSpaceResult;
		}


    

		/// <summary>
		/// The count comes from a lookup table by main and tie diameter and by width range; a pair
		/// or width outside the table falls back to GetRequiredBarNum with iType 2.
		/// </summary>
		public int MainRebarMaxNum_Column(int Dia_Main, int Dia_Stirrup, double width, int iCover1, int iCover2)
		{
			// 0 means no band matched. Each band below sets a count from 2 to 10, and only a
			// result still at 0 goes on to the formula. Covers are summed as given for that
			// fallback: unlike MainRebarMaxNum, a 0 cover is not replaced by 40 here.
			int result = 0;
			// Each block handles one main and stirrup diameter pair. The column table has sixteen
			// pairs, and pairs such as main 29 with stirrup 10 or main 38 with stirrup 13 have no
			// block, so they always go to the formula. iCover1 and iCover2 play no part in the
			// bands.
			if(Dia_Main==16 && Dia_Stirrup==10)
			{
				// Each row is half-open and the rows run on with no gap, so a width in the table
				// matches one row only; a count of 10 needs an exact width match.
				if(IsContainBetween(width, 205, 235))
				{
					// Example: width 220 falls in 205 to 235 and gives 2; width 235 itself belongs
					// to the next row and gives 3; anything under 205 matches nothing.
					result = 2;
				}
				else if(IsContainBetween(width, 235, 275))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 275, 325))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 325, 375))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 375, 425))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 425, 475))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 475, 525))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 525, 575))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 575))
				{
					// For main 16 with stirrup 10, any width above 575 matches no row and reaches
					// the fallback with result 0.
					result = 10;
				}
			}
			else if(Dia_Main==16 && Dia_Stirrup==13)
			{
				// Main 16 with stirrup 13: the two-bar band starts at 235 rather than 205; width
				// 330 lies in 300 to 350 and gives 4.
				if(IsContainBetween(width, 235, 260))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 260, 300))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 300, 350))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 350, 400))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 400, 450))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 450, 500))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 500, 550))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 550, 600))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 600))
				{
					result = 10;
				}
			}
			else if(Dia_Main==19 && Dia_Stirrup==10)
			{
				// Main 19 with stirrup 10: width 500 is the low edge of the 500 to 550 row and so
				// gives 8, not 7.
				if(IsContainBetween(width, 205, 245))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 245, 285))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 285, 340))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 340, 395))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 395, 445))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 445, 500))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 500, 550))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 550, 605))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 605))
				{
					result = 10;
				}
			}
			else if(Dia_Main==19 && Dia_Stirrup==13)
			{
				// Main 19 with stirrup 13: width 600 lies in 575 to 625 and gives 9, while 625
				// exactly gives 10.
				if(IsContainBetween(width, 235, 265))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 265, 310))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 310, 360))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 360, 415))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 415, 470))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 470, 520))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 520, 575))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 575, 625))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 625))
				{
					result = 10;
				}
			}
			else if(Dia_Main==22 && Dia_Stirrup==10)
			{
				// Main 22 with stirrup 10: width 400 lies in 360 to 420 and gives 5.
				if(IsContainBetween(width, 210, 255))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 255, 305))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 305, 360))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 360, 420))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 420, 480))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 480, 535))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 535, 595))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 595, 650))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 650))
				{
					result = 10;
				}
			}
			else if(Dia_Main==22 && Dia_Stirrup==13)
			{
				// Main 22 with stirrup 13: 440 is the high bound of one row and the low bound of
				// the next, so it maps to 6.
				if(IsContainBetween(width, 240, 275))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 275, 325))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 325, 380))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 380, 440))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 440, 500))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 500, 555))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 555, 615))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 615, 670))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 670))
				{
					result = 10;
				}
			}
			else if(Dia_Main==25 && Dia_Stirrup==10)
			{
				// Main 25 with stirrup 10: width 500 lies in 460 to 530 and gives 6.
				if(IsContainBetween(width, 215, 275))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 275, 330))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 330, 395))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 395, 460))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 460, 530))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 530, 595))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 595, 660))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 660, 725))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 725))
				{
					result = 10;
				}
			}
			else if(Dia_Main==25 && Dia_Stirrup==13)
			{
				// Main 25 with stirrup 13: width 700 lies in 670 to 735 and gives 9.
				if(IsContainBetween(width, 245, 285))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 285, 340))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 340, 405))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 405, 470))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 470, 540))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 540, 605))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 605, 670))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 670, 735))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 735))
				{
					result = 10;
				}
			}
			else if(Dia_Main==25 && Dia_Stirrup==16)
			{
				// Main 25 with stirrup 16: the two-bar band starts at 275, 30 above the stirrup 13
				// table; width 600 lies in 570 to 635 and gives 7.
				if(IsContainBetween(width, 275, 315))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 315, 370))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 370, 435))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 435, 500))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 500, 570))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 570, 635))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 635, 700))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 700, 765))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 765))
				{
					result = 10;
				}
			}
			else if(Dia_Main==29 && Dia_Stirrup==13)
			{
				// Main 29 with stirrup 13: width 450 lies in 450 to 530 and gives 5.
				if(IsContainBetween(width, 245, 310))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 310, 375))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 375, 450))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 450, 530))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 530, 605))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 605, 685))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 685, 760))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 760, 835))
				{
					result = 9;
				} 
				else if(Constants.Equals(width, 835))
				{
					result = 10;
				}
			}
			else if(Dia_Main==29 && Dia_Stirrup==16)
			{
				// Main 29 with stirrup 16: width 855 exactly gives 10, while 854 gives 9.
				if(IsContainBetween(width, 280, 325))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 325, 395))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 395, 470))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 470, 545))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 545, 625))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 625, 700))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 700, 780))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 780, 855))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 855))
				{
					result = 10;
				}
			}
			else if(Dia_Main==32 && Dia_Stirrup==13)
			{
				// Main 32 with stirrup 13: width 480 lies in 480 to 565 and gives 5.
				if(IsContainBetween(width, 250, 325))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 325, 400))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 400, 480))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 480, 565))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 565, 650))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 650, 735))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 735, 820))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 820, 900))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 900))
				{
					result = 10;
				}
			}
			else if(Dia_Main==32 && Dia_Stirrup==16)
			{
				// Main 32 with stirrup 16: width 900 lies in 830 to 915 and gives 9.
				if(IsContainBetween(width, 285, 335))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 335, 410))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 410, 495))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 495, 580))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 580, 660))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 660, 745))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 745, 830))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 830, 915))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 915))
				{
					result = 10;
				}
			}
			else if(Dia_Main==35 && Dia_Stirrup==13)
			{
				// Main 35 with stirrup 13: its two-bar band, 255 to 345, spans 90, the widest
				// two-bar band in the column table; width 700 gives 6.
				if(IsContainBetween(width, 255, 345))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 345, 430))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 430, 520))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 520, 615))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 615, 710))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 710, 800))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 800, 895))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 895, 985))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 985))
				{
					result = 10;
				}
			}
			else if(Dia_Main==35 && Dia_Stirrup==16)
			{
				// Main 35 with stirrup 16: width 1000 is past the 995 edge, so it reaches the
				// fallback.
				if(IsContainBetween(width, 285, 355))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 355, 440))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 440, 530))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 530, 625))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 625, 720))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 720, 810))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 810, 905))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 905, 995))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 995))
				{
					result = 10;
				}
			}
			else if(Dia_Main==38 && Dia_Stirrup==16)
			{
				// Main 38 with stirrup 16 is the only main 38 pair in the column table; its bands
				// from four bars up are each 100 wide, e.g. 660 to 760 gives 6.
				if(IsContainBetween(width, 290, 370))
				{
					result = 2;
				}
				else if(IsContainBetween(width, 370, 460))
				{
					result = 3;
				}
				else if(IsContainBetween(width, 460, 560))
				{
					result = 4;
				}
				else if(IsContainBetween(width, 560, 660))
				{
					result = 5;
				}
				else if(IsContainBetween(width, 660, 760))
				{
					result = 6;
				}
				else if(IsContainBetween(width, 760, 860))
				{
					result = 7;
				}
				else if(IsContainBetween(width, 860, 960))
				{
					result = 8;
				}
				else if(IsContainBetween(width, 960, 1060))
				{
					result = 9;
				}
				else if(Constants.Equals(width, 1060))
				{
					result = 10;
				}
			}
			//250 법령에 따를 경우
			if(result==0)
			{
				// If the formula cannot be formed for these diameters, result stays 0.
				this.GetRequiredBarNum(0, Dia_Main, Dia_Stirrup, iCover1+iCover2, width, 2, ref result);
			}

			// Fallback example: main 22, stirrup 10, covers 40 and 40, width 700 past the last
			// band. GetRequiredBarNum then applies the stirrup rule to 620 with P1 = 58, P2 =
			// 24.15, P4 = 82.15 and P5 = 104.41. Ten bars need 164.3 + 7 x 58 = 570.3 and eleven
			// need 628.3, so 10 is returned.
			return result;
		}
		/// <summary>
		/// Beam main bar count from a lookup table, with iMethod 1 or 2 choosing the table; any
		/// other iMethod returns 2 at once.
		/// </summary>
		public int MainRebarMaxNum_Beam(int iMethod, int Dia_Main, int Dia_Stirrup, double width, int iCover1, int iCover2)
		{
			// This early return never looks at diameters, width or cover, so it reports two bars
			// even for a width too narrow to hold them.
			if(iMethod != 1 && iMethod != 2) return 2;

			// 0 means no band matched, as in the column method.
			int result = 0;
			// iMethod 1 and iMethod 2 have separate band tables over the same eighteen pairs, and
			// they differ in some bands, e.g. main 16 with stirrup 10 starts at 195 under method 1
			// and at 210 under method 2.
			if(iMethod==1)
			{
				// Method 1, main 16 with stirrup 10: width 200 lies in 195 to 235 and gives 2.
				// Under method 2 the same width matches no band and goes to the fallback.
				if(Dia_Main==16 && Dia_Stirrup==10)
				{
					if(IsContainBetween(width, 195, 235))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 235, 285))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 285, 335))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 335, 385))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 385, 435))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 435, 485))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 485, 535))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 535, 585))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 585))
					{
						result = 10;
					}
				}
				else if(Dia_Main==16 && Dia_Stirrup==13)
				{
					// Method 1, main 16 with stirrup 13: width 250 is the low edge of the
					// three-bar band and gives 3.
					if(IsContainBetween(width, 210, 250))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 250, 300))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 300, 350))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 350, 400))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 400, 450))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 450, 500))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 500, 550))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 550, 600))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 600))
					{
						result = 10;
					}
				}
				else if(Dia_Main==19 && Dia_Stirrup==10)
				{
					// Method 1, main 19 with stirrup 10: width 345 is the low edge of 345 to 400
					// and gives 5.
					if(IsContainBetween(width, 195, 240))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 240, 295))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 295, 345))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 345, 400))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 400, 450))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 450, 500))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 500, 560))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 560, 610))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 610))
					{
						result = 10;
					}
				}
				else if(Dia_Main==19 && Dia_Stirrup==13)
				{
					// Method 1, main 19 with stirrup 13: width 620 lies in 575 to 625 and gives 9.
					if(IsContainBetween(width, 215, 255))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 255, 310))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 310, 360))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 360, 415))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 415, 470))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 470, 520))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 520, 575))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 575, 625))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 625))
					{
						result = 10;
					}
				}
				else if(Dia_Main==22 && Dia_Stirrup==10)
				{
					// Method 1, main 22 with stirrup 10: width 300 lies in 250 to 310 and gives 3.
					if(IsContainBetween(width, 200, 250))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 250, 310))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 310, 365))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 365, 425))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 425, 480))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 480, 540))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 540, 600))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 600, 655))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 655))
					{
						result = 10;
					}
				}
				else if(Dia_Main==22 && Dia_Stirrup==13)
				{
					// Method 1, main 22 with stirrup 13: width 265 is the low edge of 265 to 325
					// and gives 3.
					if(IsContainBetween(width, 220, 265))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 265, 325))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 325, 380))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 380, 440))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 440, 500))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 500, 555))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 555, 615))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 615, 670))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 670))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==10)
				{
					// Method 1, main 25 with stirrup 10: width 400 lies in 400 to 465 and gives 5.
					if(IsContainBetween(width, 210, 265))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 265, 330))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 330, 400))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 400, 465))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 465, 530))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 530, 595))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 595, 660))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 660, 730))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 730))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==13)
				{
					// Method 1, main 25 with stirrup 13: width 745 exactly gives 10; anything
					// wider goes to the fallback.
					if(IsContainBetween(width, 225, 280))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 280, 350))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 350, 415))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 415, 480))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 480, 545))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 545, 610))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 610, 680))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 680, 745))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 745))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==16)
				{
					// Method 1, main 25 with stirrup 16: width 700 lies in 695 to 765 and gives 9.
					if(IsContainBetween(width, 245, 300))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 300, 365))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 365, 435))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 435, 500))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 500, 565))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 565, 630))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 630, 695))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 695, 765))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 765))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==10)
				{
					// Method 1, main 29 with stirrup 10: this pair has beam bands but no column
					// block; width 520 lies in 520 to 595 and gives 6.
					if(IsContainBetween(width, 220, 290))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 290, 365))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 365, 440))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 440, 520))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 520, 595))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 595, 675))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 675, 750))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 750, 825))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 825))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==13)
				{
					// Method 1, main 29 with stirrup 13: width 460 lies in 460 to 535 and gives 5.
					if(IsContainBetween(width, 235, 305))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 305, 380))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 380, 460))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 460, 535))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 535, 610))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 610, 690))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 690, 765))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 765, 845))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 845))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==16)
				{
					// Method 1, main 29 with stirrup 16: width 860 exactly gives 10.
					if(IsContainBetween(width, 255, 320))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 320, 395))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 395, 475))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 475, 550))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 550, 630))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 630, 705))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 705, 780))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 780, 860))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 860))
					{
						result = 10;
					}
				}
				else if(Dia_Main==32 && Dia_Stirrup==13)
				{
					// Method 1, main 32 with stirrup 13: width 400 lies in 400 to 485 and gives 4.
					if(IsContainBetween(width, 245, 320))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 320, 400))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 400, 485))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 485, 570))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 570, 655))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 655, 740))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 740, 820))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 820, 905))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 905))
					{
						result = 10;
					}
				}
				else if(Dia_Main==32 && Dia_Stirrup==16)
				{
					// Method 1, main 32 with stirrup 16: width 500 is the low edge of 500 to 585
					// and gives 5, not 4.
					if(IsContainBetween(width, 260, 335))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 335, 420))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 420, 500))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 500, 585))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 585, 670))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 670, 755))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 755, 840))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 840, 920))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 920))
					{
						result = 10;
					}
				}
				else if(Dia_Main==35 && Dia_Stirrup==13)
				{
					// Method 1, main 35 with stirrup 13: from the four-bar row up these bands
					// equal the column bands for the same pair; width 800 gives 8.
					if(IsContainBetween(width, 255, 335))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 335, 430))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 430, 520))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 520, 615))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 615, 710))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 710, 800))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 800, 895))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 895, 985))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 985))
					{
						result = 10;
					}
				}
				else if(Dia_Main==35 && Dia_Stirrup==16)
				{
					// Method 1, main 35 with stirrup 16: width 540 lies in 540 to 630 and gives 5.
					if(IsContainBetween(width, 270, 350))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 350, 445))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 445, 540))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 540, 630))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 630, 725))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 725, 815))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 815, 910))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 910, 1005))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1005))
					{
						result = 10;
					}
				}
				else if(Dia_Main==38 && Dia_Stirrup==13)
				{
					// Method 1, main 38 with stirrup 13: every band from three bars up is exactly
					// 100 wide, e.g. 550 to 650 gives 5.
					if(IsContainBetween(width, 260, 350))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 350, 450))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 450, 550))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 550, 650))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 650, 750))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 750, 850))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 850, 950))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 950, 1050))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1050))
					{
						result = 10;
					}
				}
				else if(Dia_Main==38 && Dia_Stirrup==16)
				{
					// Method 1, main 38 with stirrup 16: width 1065 exactly gives 10; wider beams
					// go to the fallback.
					if(IsContainBetween(width, 275, 365))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 365, 465))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 465, 565))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 565, 665))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 665, 765))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 765, 865))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 865, 965))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 965, 1065))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1065))
					{
						result = 10;
					}
				}
			}
			else if(iMethod==2)
			{
				// Method 2, main 16 with stirrup 10: only the first two rows differ from method 1,
				// here 210 to 245 and 245 to 285.
				if(Dia_Main==16 && Dia_Stirrup==10)
				{
					if(IsContainBetween(width, 210, 245))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 245, 285))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 285, 335))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 335, 385))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 385, 435))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 435, 485))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 485, 535))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 535, 585))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 585))
					{
						result = 10;
					}
				}
				else if(Dia_Main==16 && Dia_Stirrup==13)
				{
					// Method 2, main 16 with stirrup 13: the two-bar band is only 245 to 260, so
					// width 255 gives 2 and width 260 gives 3.
					if(IsContainBetween(width, 245, 260))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 260, 300))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 300, 350))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 350, 400))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 400, 450))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 450, 500))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 500, 550))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 550, 600))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 600))
					{
						result = 10;
					}
				}
				else if(Dia_Main==19 && Dia_Stirrup==10)
				{
					// Method 2, main 19 with stirrup 10: the seven-bar band runs to 505, where
					// method 1 stops it at 500, so width 502 gives 7 here and 8 under method 1.
					if(IsContainBetween(width, 210, 250))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 250, 295))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 295, 345))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 345, 400))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 400, 450))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 450, 505))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 505, 560))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 560, 610))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 610))
					{
						result = 10;
					}
				}
				else if(Dia_Main==19 && Dia_Stirrup==13)
				{
					// Method 2, main 19 with stirrup 13: width 240 is below the 245 start and
					// falls through to the fallback.
					if(IsContainBetween(width, 245, 265))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 265, 310))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 310, 360))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 360, 415))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 415, 470))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 470, 520))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 520, 575))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 575, 625))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 625))
					{
						result = 10;
					}
				}
				else if(Dia_Main==22 && Dia_Stirrup==10)
				{
					// Method 2, main 22 with stirrup 10: the two-bar band is 210 to 260, against
					// 200 to 250 under method 1, so width 255 gives 2 here and 3 there.
					if(IsContainBetween(width, 210, 260))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 260, 310))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 310, 365))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 365, 425))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 425, 480))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 480, 540))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 540, 600))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 600, 655))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 655))
					{
						result = 10;
					}
				}
				else if(Dia_Main==22 && Dia_Stirrup==13)
				{
					// Method 2, main 22 with stirrup 13: width 500 lies in 500 to 555 and gives 7.
					if(IsContainBetween(width, 245, 275))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 275, 325))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 325, 380))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 380, 440))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 440, 500))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 500, 555))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 555, 615))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 615, 670))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 670))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==10)
				{
					// Method 2, main 25 with stirrup 10: width 330 is the low edge of 330 to 400
					// and gives 4.
					if(IsContainBetween(width, 215, 275))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 275, 330))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 330, 400))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 400, 465))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 465, 530))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 530, 595))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 595, 660))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 660, 730))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 730))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==13)
				{
					// Method 2, main 25 with stirrup 13: width 290 is the low edge of the
					// three-bar band and gives 3.
					if(IsContainBetween(width, 250, 290))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 290, 350))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 350, 415))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 415, 480))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 480, 545))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 545, 610))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 610, 680))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 680, 745))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 745))
					{
						result = 10;
					}
				}
				else if(Dia_Main==25 && Dia_Stirrup==16)
				{
					// Method 2, main 25 with stirrup 16: the two-bar band is only 285 to 310, so
					// width 300 gives 2.
					if(IsContainBetween(width, 285, 310))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 310, 370))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 370, 435))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 435, 500))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 500, 570))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 570, 635))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 635, 700))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 700, 765))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 765))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==10)
				{
					// Method 2, main 29 with stirrup 10: width 300 is the low edge of 300 to 365
					// and gives 3; width 295 gives 2 here.
					if(IsContainBetween(width, 215, 300))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 300, 365))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 365, 440))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 440, 520))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 520, 595))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 595, 675))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 675, 750))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 750, 825))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 825))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==13)
				{
					// Method 2, main 29 with stirrup 13: width 250 is the lowest width that gives
					// 2.
					if(IsContainBetween(width, 250, 315))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 315, 380))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 380, 460))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 460, 535))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 535, 610))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 610, 690))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 690, 765))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 765, 845))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 845))
					{
						result = 10;
					}
				}
				else if(Dia_Main==29 && Dia_Stirrup==16)
				{
					// Method 2, main 29 with stirrup 16: width 300 lies in 285 to 330 and gives 2.
					if(IsContainBetween(width, 285, 330))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 330, 395))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 395, 475))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 475, 550))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 550, 630))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 630, 705))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 705, 780))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 780, 860))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 860))
					{
						result = 10;
					}
				}
				else if(Dia_Main==32 && Dia_Stirrup==13)
				{
					// Method 2, main 32 with stirrup 13: width 330 is the low edge of the
					// three-bar band and gives 3.
					if(IsContainBetween(width, 250, 330))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 330, 400))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 400, 485))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 485, 570))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 570, 655))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 655, 740))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 740, 820))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 820, 905))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 905))
					{
						result = 10;
					}
				}
				else if(Dia_Main==32 && Dia_Stirrup==16)
				{
					// Method 2, main 32 with stirrup 16: width 900 lies in 840 to 920 and gives 9.
					if(IsContainBetween(width, 285, 345))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 345, 420))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 420, 500))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 500, 585))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 585, 670))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 670, 755))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 755, 840))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 840, 920))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 920))
					{
						result = 10;
					}
				}
				else if(Dia_Main==35 && Dia_Stirrup==13)
				{
					// Method 2, main 35 with stirrup 13: these bands are the same as the column
					// bands for that pair, row for row.
					if(IsContainBetween(width, 255, 345))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 345, 430))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 430, 520))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 520, 615))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 615, 710))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 710, 800))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 800, 895))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 895, 985))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 985))
					{
						result = 10;
					}
				}
				else if(Dia_Main==35 && Dia_Stirrup==16)
				{
					// Method 2, main 35 with stirrup 16: width 290 gives 2 and width 360 gives 3.
					if(IsContainBetween(width, 290, 360))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 360, 445))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 445, 540))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 540, 630))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 630, 725))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 725, 815))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 815, 910))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 910, 1005))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1005))
					{
						result = 10;
					}
				}
				else if(Dia_Main==38 && Dia_Stirrup==13)
				{
					// Method 2, main 38 with stirrup 13: width 300 lies in 255 to 360 and gives 2.
					if(IsContainBetween(width, 255, 360))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 360, 450))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 450, 550))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 550, 650))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 650, 750))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 750, 850))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 850, 950))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 950, 1050))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1050))
					{
						result = 10;
					}
				}
				else if(Dia_Main==38 && Dia_Stirrup==16)
				{
					// Method 2, main 38 with stirrup 16: width 1100 matches no band, leaving 0 for
					// the fallback.
					if(IsContainBetween(width, 290, 375))
					{
						result = 2;
					}
					else if(IsContainBetween(width, 375, 465))
					{
						result = 3;
					}
					else if(IsContainBetween(width, 465, 565))
					{
						result = 4;
					}
					else if(IsContainBetween(width, 565, 665))
					{
						result = 5;
					}
					else if(IsContainBetween(width, 665, 765))
					{
						result = 6;
					}
					else if(IsContainBetween(width, 765, 865))
					{
						result = 7;
					}
					else if(IsContainBetween(width, 865, 965))
					{
						result = 8;
					}
					else if(IsContainBetween(width, 965, 1065))
					{
						result = 9;
					}
					else if(Constants.Equals(width, 1065))
					{
						result = 10;
					}
				}
			}

			// Fallback example: method 1, main 25, stirrup 10, covers 40 and 40, width 800 past
			// the 730 edge. With P1 = 66, P2 = 26 and P4 = 92 the available width is 720; eleven
			// bars need 26 + 92 + 9 x 66 = 712 and twelve need 778, so 11 is returned.
			if(result==0)
			{
				// The fallback passes iMethod on and uses iType 0, so it applies the main bar
				// spacing rule and not the tie rule.
				this.GetRequiredBarNum(iMethod, Dia_Main, Dia_Stirrup, iCover1+iCover2, width, 0, ref result);
			}

			// Covers are summed as given, with no 40 default for a zero cover, and a table match
			// returns without ever reading them.
			return result;
		}

		/// <summary>
		/// Finds the largest bar count whose required layout width stays below Width - iCoverThk,
		/// writing it to iReqBarNum; returns false without touching iReqBarNum when the diameter
		/// pair gives a zero spacing term.
		/// </summary>
		private bool GetRequiredBarNum(int iMethod, int iMainDia, int iSubDia, int iCoverThk, double Width, int iType, ref int iReqBarNum)
		{
			// All four terms start at 0 so that an unknown main diameter leaves P1 at 0 and
			// GetMinBarSpaceByDia reports failure.
			double P1=0, P2=0, P4=0, P5=0;
			// Holds the width the current count needs; it is overwritten on every pass of
			// whichever loop runs.
			double dSpaceReq=0;
			bool bResult = this.GetMinBarSpaceByDia(iMainDia, iSubDia, iType, ref P1, ref P2, ref P4, ref P5);
			// On failure iReqBarNum is left as the caller passed it; both callers here pass 0 and
			// ignore the return value, so an unknown size comes back as 0 bars.
			if(!bResult) return false;

			// iType 2 selects the stirrup layout whatever iMethod is; the column method depends on
			// this by passing iMethod 0.
			bool bStirrup = iType==2;
            // iCoverThk is the sum of both covers, and the bars get what remains, e.g. 700 - 80 =
            // 620.
            double dBarWidth = Width - iCoverThk;
			// When even two bars cannot fit, one bar is reported if any width remains after cover,
			// else zero.
			if (Constants.Lessthan(dBarWidth, P2 + P5))
				iReqBarNum = Constants.EqualGreaterthan(dBarWidth, 0) ? 1 : 0;
			else if (bStirrup)
			{
				// The loop stops at the first count i whose required width reaches the available
				// width, so i - 1 is the last count that fits; if no count up to 100 reaches it,
				// iReqBarNum keeps its incoming value.
				for (int i = 2; i <= 100; i++)
				{
					// The two-bar and three-bar layouts use their own formulas; from four bars on,
					// each extra bar adds one pitch P1, e.g. five bars need 2*P4 + 2*P1.
					if (i == 2)
						dSpaceReq = P2 + P5;
					else if (i == 3)
						dSpaceReq = (2 * P4) + 10;//cnc 주철근 D+25 연결이라 간격은 무시
					else
						dSpaceReq = (2 * P4) + ((i - 3) * P1);
					// Reaching the width exactly already counts as not fitting, so the returned
					// count always leaves some width spare.
					if (Constants.EqualGreaterthan(dSpaceReq, dBarWidth))
					{
						// i - 1 is at least 1 here, because a width that fails the two-bar check
						// never reaches this loop.
						iReqBarNum = i - 1;
						break;
					}
				}
			}
			else if (iMethod == 1) //경사배근
			{
				// With iMethod 1 the second bar costs P2 + P4 + 10 and each further bar adds P1.
				for (int i = 2; i <= 100; i++)
				{
					// Example, main 25 with stirrup 10 and iType 0: two bars need 26 + 92 + 10 =
					// 128 and each further bar adds 66, so four bars need 250. The guard above
					// uses P2 + P5 for every branch, so for this pair the loop runs only when at
					// least 131.91 is free.
					if (i == 2)
						dSpaceReq = P2 + P4 + 10;
					else
						dSpaceReq = P2 + P4 + ((i - 2) * P1);
					// If P2 + P4 + 10 already reaches the width, the loop stops at i = 2 and
					// reports one bar.
					if (Constants.EqualGreaterthan(dSpaceReq, dBarWidth))
					{
						iReqBarNum = i - 1;
						break;
					}
				}
			}
			else if (iMethod == 2) //단순배근
			{
				// With iMethod 2 the same rule is applied as in the iType 2 branch.
				for (int i = 2; i <= 100; i++)
				{
					// Example, main 25 with stirrup 10 and iType 0: two bars need 26 + 105.91 =
					// 131.91, three need 2 x 92 + 10 = 194 and four need 184 + 66 = 250.
					if (i == 2)
						dSpaceReq = P2 + P5;
					else if (i == 3)
						dSpaceReq = (2 * P4) + 10;
					else
						dSpaceReq = (2 * P4) + ((i - 3) * P1);
					if (Constants.EqualGreaterthan(dSpaceReq, dBarWidth))
					{
						iReqBarNum = i - 1;
						break;
					}
				}
			}
			// true is returned even when no branch ran, as for an iType other than 2 with an
			// iMethod other than 1 or 2, and even when no loop broke; then iReqBarNum keeps its
			// incoming value unless the guard set it.
			return true;
		}

		/// <summary>
		/// Inverse of GetRequiredBarNum: the width, cover included, needed for iBarNum bars;
		/// returns false for fewer than one bar or when the spacing terms cannot be formed.
		/// </summary>
		private bool GetRequiredWidth(int iMethod, int iMainDia, int iSubDia, int iCoverThk, int iBarNum, int iType, ref double dWidthReq)
		{
			// Starts at 0 for the same reason as in GetRequiredBarNum: an unknown main diameter
			// must leave P1 at 0 so that the check fails.
			double P1=0, P2=0, P4=0, P5=0;
			bool bResult = this.GetMinBarSpaceByDia(iMainDia, iSubDia, iType, ref P1, ref P2, ref P4, ref P5);
			// dWidthReq is left as passed in when this check fails.
			if(!bResult) return false;

			// As in GetRequiredBarNum, iType 2 chooses the stirrup layout ahead of iMethod.
			bool bStirrup = iType==2;

			// A count of zero or below returns false; one bar returns true with only the cover.
			if(iBarNum < 2)
			{	
                // A single bar needs only the cover width.
                if(iBarNum == 1)
				    dWidthReq = iCoverThk;
                else
                    return false;
			}
			else if(bStirrup)
			{
				// Example, main 22 with stirrup 10 and iType 2, cover 80: two bars need 104.41 +
				// 80 = 184.41, three need 164.3 + 10 + 80 = 254.3 and five need 164.3 + 2 x 58 +
				// 80 = 360.3.
				if(iBarNum == 2)	
					dWidthReq = P5 + iCoverThk;
				else if(iBarNum == 3)
					dWidthReq = (2 * P4) + 10 + iCoverThk;//cnc 주철근 D+25 연결이라 간격은 무시
				else
					dWidthReq = (2 * P4) + ((iBarNum - 3) * P1) + iCoverThk;
			}
			else if(iMethod == 1)	//경사배근
			{
				// Unlike GetRequiredBarNum, the two-bar case here leaves out P2, so the two
				// methods are not exact inverses for two bars.
				if(iBarNum == 2)	
					dWidthReq = P4 + 10 + iCoverThk;
				else                
					dWidthReq = P4 + ((iBarNum - 2) * P1) + iCoverThk;
			}
			else if(iMethod == 2)	//단순배근
			{
				// Example, main 25 with stirrup 10 and iType 0, cover 80: two bars need 105.91 +
				// 80 = 185.91 and four need 184 + 66 + 80 = 330.
				if(iBarNum == 2)	
					dWidthReq = P5 + iCoverThk;
				else if(iBarNum == 3)
					dWidthReq = (2 * P4) + 10 + iCoverThk;
				else
					dWidthReq = (2 * P4) + ((iBarNum - 3) * P1) + iCoverThk;
			}
			// true is returned even if no branch set dWidthReq, which happens when iType is not 2
			// and iMethod is neither 1 nor 2.
			return true;
		}

		//iBarType - 0(주철근간격산정방법1), 1(주철근간격산정방법2) 2(스터럽간격산정방법1)
		private bool GetMinBarSpaceByDia(int iMainDia, int iSubDia, int iType, ref double P1, ref double P2, ref double P4, ref double P5)
		{
			// Only iType 2 changes anything in this method: it switches P2 and P4 to their stirrup
			// forms, and iType 0 and 1 are handled alike.
			bool bStirrup = iType==2;
			// dDb is the sub bar's nominal diameter used as given, not its table value.
			double dDb = (double)iSubDia;
			// dDb1 is the main bar's table value from GetMaxBarDiaAndMinBarSpace, and P1 is its
			// pitch; dDbt is the same table value for the sub bar.
			double dDb1 = this.GetMaxBarDiaAndMinBarSpace(iMainDia, ref P1);
			// An unlisted sub diameter makes dDbt 0, but P2, P4 and P5 still come out nonzero from
			// the dDb and dDb1 terms, so the check below passes for it.
			double dDbt = this.GetMaxBarDiaAndMinBarSpace(iSubDia);

			// These equal the default factors returned by GetFactorOfFormula for formulas 2, 4 and
			// 5; the per-pair factors there are not used here.
			double dFactor_2 = 0.44;
			double dFactor_4 = 2.12;
			double dFactor_5 = 6.81;

			// Example, main 25 with sub 10 and iType 0: dDbt 11, dDb 10, so P2 = 11 + 15 = 26.
			P2 = bStirrup ? dDbt + dFactor_2 * dDb + 0.35 * dDb1 : dDbt + 1.5 * dDb;
			// Stirrup form of P4. Example, main 22 with stirrup 10: 2.41 x 11 + 2.12 x 10 + 1.21 x
			// 25 = 77.96.
			double dP4_1 = 2.41 * dDbt + dFactor_4 * dDb + 1.21 * dDb1;
			// For the same pair: 58 + 24.15 = 82.15, which is the larger, so P4 is 82.15 under
			// iType 2.
			double dP4_2 = P1 + P2;
			// Only iType 2 takes the larger of the two P4 forms; other types use P1 + P2, e.g. 66
			// + 26 = 92 for main 25 with sub 10.
			P4 = bStirrup ? Math.Max(dP4_1, dP4_2) : dP4_2;
			// P5 takes the same form for every iType. Example, main 25 with sub 10: 1.71 x 11 +
			// 68.1 + 5 + 14 = 105.91.
			P5 = 1.71 * dDbt + dFactor_5 * dDb + 5 + dDb1 / 2;

			// A diameter missing from the table leaves P1 at zero, so this check turns an unknown
			// size into a false return instead of a wrong width.
			if (Constants.EqualsZero(P1) || Constants.EqualsZero(P2) || Constants.EqualsZero(P4) || Constants.EqualsZero(P5))
				return false;
			// Reached for any listed main diameter with a positive sub diameter; a sub diameter of
			// 0 makes P2 zero outside iType 2 and so returns false above.
			return true;
		}

		/// <summary>
		/// Per-pair factors for formulas 2, 4 and 5; any other iFormula gives 0.
		/// </summary>
		private double GetFactorOfFormula(int iMainDia, int iSubDia, int iFormula)
		{
			// Starts at 0, so any iFormula other than 2, 4 or 5 falls through the switch and
			// returns 0.
			double dFactor=0;
			switch(iFormula)
			{
				case 2:
					// Ten main and sub pairs get their own factor, and every other pair, unlisted
					// diameters included, gets the default in the last else. Example: main 38 with
					// sub 10 gives 0.733 and main 25 with sub 10 gives 0.44.
					if(iMainDia==29 && iSubDia==10) dFactor = 0.586;
					else if(iMainDia==32 && iSubDia==10) dFactor = 0.586;
					else if(iMainDia==35 && iSubDia==10) dFactor = 0.586;
					else if(iMainDia==38 && iSubDia==10) dFactor = 0.733;
					else if(iMainDia==41 && iSubDia==10) dFactor = 0.733;
					else if(iMainDia==51 && iSubDia==10) dFactor = 0.879;
					else if(iMainDia==38 && iSubDia==13) dFactor = 0.586;
					else if(iMainDia==41 && iSubDia==13) dFactor = 0.586;
					else if(iMainDia==51 && iSubDia==13) dFactor = 0.733;
					else if(iMainDia==51 && iSubDia==16) dFactor = 0.586;
					else dFactor = 0.44;
					break;
				case 4:
					// Same ten pairs as case 2; e.g. main 51 with sub 10 gives 4.243 and main 38
					// with sub 13 gives 2.829.
					if(iMainDia==29 && iSubDia==10) dFactor = 2.829;
					else if(iMainDia==32 && iSubDia==10) dFactor = 2.829;
					else if(iMainDia==35 && iSubDia==10) dFactor = 2.829;
					else if(iMainDia==38 && iSubDia==10) dFactor = 3.536;
					else if(iMainDia==41 && iSubDia==10) dFactor = 3.536;
					else if(iMainDia==51 && iSubDia==10) dFactor = 4.243;
					else if(iMainDia==38 && iSubDia==13) dFactor = 2.829;
					else if(iMainDia==41 && iSubDia==13) dFactor = 2.829;
					else if(iMainDia==51 && iSubDia==13) dFactor = 3.536;
					else if(iMainDia==51 && iSubDia==16) dFactor = 2.829;
					else dFactor = 2.12;
					break;
				case 5:
					// Same ten pairs again; e.g. main 29 with sub 10 gives 7.657 and main 22 with
					// sub 13 gets the default 6.81.
					if(iMainDia==29 && iSubDia==10) dFactor = 7.657;
					else if(iMainDia==32 && iSubDia==10) dFactor = 7.657;
					else if(iMainDia==35 && iSubDia==10) dFactor = 7.657;
					else if(iMainDia==38 && iSubDia==10) dFactor = 8.511;
					else if(iMainDia==41 && iSubDia==10) dFactor = 8.511;
					else if(iMainDia==51 && iSubDia==10) dFactor = 9.364;
					else if(iMainDia==38 && iSubDia==13) dFactor = 7.657;
					else if(iMainDia==41 && iSubDia==13) dFactor = 7.657;
					else if(iMainDia==51 && iSubDia==13) dFactor = 8.511;
					else if(iMainDia==51 && iSubDia==16) dFactor = 7.657;
					else dFactor = 6.81;
					break;
			}
			return dFactor;
		}

		/// <summary>
		/// Returns the table value for a nominal diameter and sets dP1 to its minimum pitch; an
		/// unlisted diameter returns 0 and leaves dP1 unchanged.
		/// </summary>
		private double GetMaxBarDiaAndMinBarSpace(int Dia, ref double dP1)
        {
			// Starts at 0, which is what an unlisted diameter returns; MainRebarMinSpace then adds
			// nothing, and GetMinBarSpaceByDia treats the untouched zero pitch as failure.
			double dResultMaxDia=0;
			// Thirteen nominal diameters are listed, from 6 to 51; sizes such as 20 or 30 match no
			// branch.
			if(Dia==6)
			{
				// For the three smallest sizes the table value is the diameter plus 1; from 16 up
				// it grows by more, e.g. 22 gives 25 and 51 gives 58.
				dResultMaxDia=7;
				// Small bars use the diameter plus 34 as pitch, e.g. 10 gives 44.
				dP1 = Dia + 34;
			}
			else if(Dia==10)
			{
				dResultMaxDia=11;
				dP1 = Dia + 34;
			}
			else if(Dia==13)
			{
				dResultMaxDia=14;
				dP1 = Dia + 34;
			}
			else if(Dia==16)
			{
				dResultMaxDia=18;
				// From 16 to 38 the pitch is a fixed number for each size rather than a formula,
				// e.g. 25 gives 66 and 38 gives 100.
				dP1 = 50;
			}
			else if(Dia==19)
			{
				dResultMaxDia=21;
				dP1 = 53;
			}
			else if(Dia==22)
			{
				dResultMaxDia=25;
				dP1 = 58;
			}
			else if(Dia==25)
			{
				dResultMaxDia=28;
				dP1 = 66;
			}
			else if(Dia==29)
			{
				dResultMaxDia=33;
				dP1 = 77;
			}
			else if(Dia==32)
			{
				dResultMaxDia=36;
				dP1 = 84;
			}
			else if(Dia==35)
			{
				dResultMaxDia=40;
				dP1 = 93;
			}
			else if(Dia==38)
			{
				dResultMaxDia=43;
				dP1 = 100;
			}
			else if(Dia==41)
			{
				dResultMaxDia=46;
				// The largest sizes take their pitch as 2.65 times the diameter, e.g. 41 gives
				// 108.65.
				dP1 = Dia * 2.65; // 250 법령
			}
			else if(Dia==51)
			{
				dResultMaxDia=58;
				// 51 gives 51 x 2.65 = 135.15.
				dP1 = Dia * 2.65; // 250 법령
			}
			return dResultMaxDia;
		}

		/// <summary>
		/// Overload for callers that need only the table value and not the pitch.
		/// </summary>
		private double GetMaxBarDiaAndMinBarSpace(int Dia)
		{
			// dP1 is a local, so the pitch is worked out and then dropped.
			double dP1=0;
			return this.GetMaxBarDiaAndMinBarSpace(Dia, ref dP1);
		}

		/// <summary>
		/// Half-open range: the low bound is included and the high bound excluded, so adjoining
		/// table rows never both match one width.
		/// </summary>
		private bool IsContainBetween(double compVal, double lowVal, double highVal)
		{			
			return (Constants.EqualGreaterthan(compVal, lowVal)) && (Constants.Lessthan(compVal, highVal));
		}
	}
}
