/*
 * Draws one row of bars in a beam cross-section and the stirrup ties around them onto a
 * VCadDrawTool. Bars sit at equal gaps between two inset points, each one cover plus a bar radius
 * in from a section edge. Corner bars are split between the two ends and middle bars fill the
 * slots between them. LocateBeamSTP chooses which bar indexes carry stirrup legs. Its index lists
 * feed the stirrup-first bar methods and the DrawBeamSTPFrom* methods, which draw the inner legs
 * and an outer hoop and return every bar's x in arrSTPPos. Cover, bar diameters and placement
 * settings are read from ParaManager.Instance on every call.
 */
using System;
using NORBEVIA.Display;

using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;
using NORBEVIA.Display.TwnBeamListDraw;

namespace NORBEVIA.Display
{
	/// <summary>
	/// RC 단면 관계 함수들
	/// </summary>
	public partial class DrawConcSection
	{
        /// <summary>
        /// 보 단면 철근 그리기 (상부) 
        /// </summary>
        public bool DrawBemSpanRebarRowTop(VCadDrawTool DA, double x3, double y3, double width, double scale, double dSteelScale, RebarStruc rbC, RebarStruc rbM,
		                                   ref T_Double_List arrRbXPos)
        {
            // The output list is emptied before the empty-row check, so after a false return it is
            // left empty rather than holding stale positions.
            arrRbXPos.Clear();
            int iTotalRbNum = rbC.Num + rbM.Num;
            if (iTotalRbNum == 0) return false;

            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            // The corner bar's outer diameter sets the edge offset even when rbC.Num is zero and
            // every bar in the row is a middle bar.
            double r = ParaManager.Instance.Rebars[rbC.Dia].OuterDia * dSteelScale;

            // The first bar center sits cover plus half a bar in from the edge, and the whole
            // offset is then multiplied by scale.
            double xOffset = (cover + r * 0.5) * scale;
            double xSpan = 0.0;

            // The usable width is split into total-1 equal gaps. Example: width 300, scale 1,
            // xOffset 50 and 5 bars give (300 - 100) / 4 = 50 between centers. With one bar the
            // gap stays 0.
            if (iTotalRbNum > 1) xSpan = (width * scale - 2 * xOffset) / (iTotalRbNum - 1);

            // This is the rounded-up half of the corner bars, placed from the left: 3 corner bars
            // give (int)(4 * 0.5) = 2, and 2 give (int)(3 * 0.5) = 1.
            int iNumOfHalfRebar = (int)((rbC.Num + 1) * 0.5);
            // A single bar in the row is centered rather than pushed to the left cover.
            double xPos = (iTotalRbNum > 1) ? x3 + xOffset : x3 + width * scale / 2;
            for (int i = 0; i < iNumOfHalfRebar; i++)
            {
                DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);
                arrRbXPos.Add(xPos);
                xPos += xSpan;
            }

            // The rounded-down half of the corner bars is placed from the right edge inward, so
            // they fill the last slots.
            double xPosRight = x3 + width * scale - xOffset;
            iNumOfHalfRebar = (int)(rbC.Num * 0.5);
            for (int i = 0; i < iNumOfHalfRebar; i++)
            {
                DrawRebarSection(DA, rbC.Dia, xPosRight, y3, dSteelScale, scale);
                arrRbXPos.Add(xPosRight);
                xPosRight -= xSpan;
            }

            // Middle bars continue from where the left loop stopped. The three groups together use
            // exactly total slots, so no two bars share one. Example: 3 corner bars and 1 middle
            // bar give left bars in slots 0 and 1, the right bar in slot 3 and the middle bar in
            // slot 2.
            for (int i = 0; i < rbM.Num; i++)
            {
                // Middle bars go through the overload that takes both the corner and middle
                // diameters plus the true flag.
                DrawRebarSection(DA, rbC.Dia, rbM.Dia, xPos, y3, dSteelScale, scale, true);
                arrRbXPos.Add(xPos);
                xPos += xSpan;
            }

            // Positions were added as left, right (descending), then middle. Sorting makes index k
            // the k-th bar from the left.
            arrRbXPos.Sort();
            return true;
        }

        /// <summary>
        /// 보 단면 철근 그리기
        /// </summary>
        public bool DrawBemSpanRebarRowTop(VCadDrawTool DA, double x3, double y3, double width, double scale, double dSteelScale, RebarStruc rbC, RebarStruc rbM, 
	                                       int firstLayerRebarNum)
        {
            // Layout for two or more bars matches the overload above, but no positions are
            // collected. Only the single-bar case differs.
            int iTotalRbNum = rbC.Num + rbM.Num;
            if (iTotalRbNum == 0) return false;

            if (iTotalRbNum > 1)
            {
                double cover = ParaManager.Instance.BeamCode.Cover_Inner;
                double r = ParaManager.Instance.Rebars[rbC.Dia].OuterDia * dSteelScale;

                double xOffset = (cover + r * 0.5) * scale;
                double xSpan = (width * scale - 2 * xOffset) / (iTotalRbNum - 1);

                int iNumOfHalfRebar = (int)((rbC.Num + 1) * 0.5);
                double xPos = x3 + xOffset;
                for (int i = 0; i < iNumOfHalfRebar; i++)
                {
                    DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);
                    xPos += xSpan;
                }

                double xPosRight = x3 + width * scale - xOffset;
                iNumOfHalfRebar = (int)(rbC.Num * 0.5);
                for (int i = 0; i < iNumOfHalfRebar; i++)
                {
                    DrawRebarSection(DA, rbC.Dia, xPosRight, y3, dSteelScale, scale);
                    xPosRight -= xSpan;
                }

                for (int i = 0; i < rbM.Num; i++)
                {
                    DrawRebarSection(DA, rbC.Dia, rbM.Dia, xPos, y3, dSteelScale, scale, true);
                    xPos += xSpan;
                }
            }
            else
            {
                // For exactly one bar, BeamCode.RebarOnlyOneInSecondLayerMethod picks the spot: 1
                // is the left cover, 2 is the center, and 3 draws bars at both sides. Any other
                // value draws nothing but still returns true.
                int posFlag = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod;
                // A first layer holding a single bar forces center placement.
                if( firstLayerRebarNum == 1 ) posFlag = 2;
                
                double cover = ParaManager.Instance.BeamCode.Cover_Inner;
                // This branch always draws with rbC.Dia, even when the single bar counted is a
                // middle bar.
                double r = ParaManager.Instance.Rebars[rbC.Dia].OuterDia * dSteelScale;
                double xOffset = (cover + r * 0.5) * scale;
                double xPos = 0;
                switch(posFlag)
                {
                    case 1:
                    {
                        xPos = x3 + xOffset;
                        DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);                        
                    }
                        break;
                    case 2:
                    {
                        xPos = x3 + width * scale / 2;
                        DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);
                    }
                        break;
                         
                    case 3:
                    {
                        xPos = x3 + xOffset;
                        DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);
                        
                        xPos = x3 + width * scale - xOffset;
                        DrawRebarSection(DA, rbC.Dia, xPos, y3, dSteelScale, scale);
                    }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// 보 단면 상부 스터럽 바 그리기
        /// </summary>
        public bool DrawBemSpanRebarRowTopBySTP(VCadDrawTool DA, double y3, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid,
		                                        T_Double_List arrRbPos, T_Int_List arrSTPIndex)
        {
            // Every visited index is recorded here, including ones skipped because they are out of
            // range. The fill phase reads this list to avoid visiting an index twice.
            T_Int_List arrDrawedIndex = new T_Int_List();
            int iTotalRbNum = rbCorner.Num + rbMid.Num;
            if (iTotalRbNum <= 0) return false;

            // rebar starts as the corner set and switches to the middle set once iCount reaches
            // rbCorner.Num. So the first rbCorner.Num bars, in visiting order, use the corner
            // diameter.
            RebarStruc rebar = rbCorner;
            int iRbNum = arrRbPos.Count;

            int iCount = 0;
            int iCountSTP = 0;

            int iIndex = 0;
            int iEndIndex = 0;
            int iCurrentIndex = 0;

            // First phase: bars at stirrup indexes are drawn in pairs, each front entry followed
            // by its mirror from the back. Four indexes are visited in the order idx[0], idx[3],
            // idx[1], idx[2].
            for (iIndex = 0; iIndex < arrSTPIndex.Count; iIndex++)
            {
                iCurrentIndex = arrSTPIndex[iIndex];
                // An index past the end of arrRbPos is not drawn but is still counted and
                // recorded.
                if (arrRbPos.Count > iCurrentIndex)
                    DrawRebarSection(DA, rebar.Dia, arrRbPos[iCurrentIndex], y3, dSteelScale, scale);
                arrDrawedIndex.Add(arrSTPIndex[iIndex]);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum) 
                    return true;

                // Breaking once every stirrup index has been visited stops pairs from repeating.
                // With 3 indexes, idx[1] is its own mirror, and the loop ends after drawing it
                // once.
                if (iCount >= arrSTPIndex.Count) 
                    break;

                iEndIndex = arrSTPIndex[(arrSTPIndex.Count - iIndex - 1)];

                if (arrRbPos.Count > iEndIndex)
                     DrawRebarSection(DA, rebar.Dia, arrRbPos[iEndIndex], y3, dSteelScale, scale);
                arrDrawedIndex.Add(iEndIndex);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum)
                    return true;

                if (iCount >= arrSTPIndex.Count) 
                    break;
            }  // for (iIndex = 0; iIndex < arrSTPIndex.Count; iIndex++)

            // Second phase: the remaining bars fill alternately from the lowest unvisited index up
            // and the highest unvisited index down. Example: 6 positions, indexes {0,5}, 2 corner
            // and 4 middle bars give the order 0, 5, 1, 4, 2, 3.
            iCountSTP = 0;
            iEndIndex = arrRbPos.Count - 1;

            while (iCount < iTotalRbNum)
            {
                // This skips forward past every index already visited.
                for (; arrDrawedIndex.Contains(iCountSTP); iCountSTP++);

                if (arrRbPos.Count > iCountSTP)
                    DrawRebarSection(DA, rbCorner.Dia, rebar.Dia, arrRbPos[iCountSTP], y3, dSteelScale, scale, true);
                arrDrawedIndex.Add(iCountSTP);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum)
                    break;

                for (; arrDrawedIndex.Contains(iEndIndex); iEndIndex--);

                // The downward scan is clamped so the index never goes below 0.
                if (iEndIndex < 0) 
                    iEndIndex = 0;

                if (arrRbPos.Count > iEndIndex)
                    DrawRebarSection(DA, rbCorner.Dia, rebar.Dia, arrRbPos[iEndIndex], y3, dSteelScale, scale, true);
                arrDrawedIndex.Add(iEndIndex);

                iCount++;

                if (iCount == rbCorner.Num)
                    rebar = rbMid;
            }
            
            return true;
        } 


        /// <summary>
        /// 보 단면 상부 스터럽 바 그리기 (paramater 추가)
        /// </summary>
        public bool DrawBemSpanRebarRowTopBySTP(VCadDrawTool DA, double y3, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid,
		                                        T_Double_List arrRbPos, T_Int_List arrSTPIndex, string dia_Bot)
        {
            // The visiting order and diameter switching match the overload above. Only the
            // stirrup-index phase draws differently.
            T_Int_List arrDrawedIndex = new T_Int_List();
            int iTotalRbNum = rbCorner.Num + rbMid.Num;
            if (iTotalRbNum <= 0) return false;

            RebarStruc rebar = rbCorner;
            int iRbNum = arrRbPos.Count;

            int iCount = 0;
            int iCountSTP = 0;

            int iIndex = 0;
            int iEndIndex = 0;
            int iCurrentIndex = 0;

            for (iIndex = 0; iIndex < arrSTPIndex.Count; iIndex++)
            {
                iCurrentIndex = arrSTPIndex[iIndex];
                // Front picks go through DrawRebarSectionAtSide with dia_Bot, the current diameter
                // and true.
                if (arrRbPos.Count > iCurrentIndex)
                    DrawRebarSectionAtSide(DA, dia_Bot, rebar.Dia, arrRbPos[iCurrentIndex], y3, dSteelScale, scale, true);
                arrDrawedIndex.Add(arrSTPIndex[iIndex]);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum) 
                    return true;

                if (iCount >= arrSTPIndex.Count) 
                    break;

                iEndIndex = arrSTPIndex[(arrSTPIndex.Count - iIndex - 1)];

                if (arrRbPos.Count > iEndIndex)
                     DrawRebarSectionAtSide(DA, dia_Bot, rebar.Dia, arrRbPos[iEndIndex], y3, dSteelScale, scale, false);
                arrDrawedIndex.Add(iEndIndex);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum)
                    return true;

                if (iCount >= arrSTPIndex.Count) 
                    break;
            }  // for (iIndex = 0; iIndex < arrSTPIndex.Count; iIndex++)

            iCountSTP = 0;
            iEndIndex = arrRbPos.Count - 1;

            while (iCount < iTotalRbNum)
            {
                // From here on the fill phase is the same as in the overload above, drawing
                // through DrawRebarSection.
                for (; arrDrawedIndex.Contains(iCountSTP); iCountSTP++);

                if (arrRbPos.Count > iCountSTP)
                    DrawRebarSection(DA, rbCorner.Dia, rebar.Dia, arrRbPos[iCountSTP], y3, dSteelScale, scale, true);
                arrDrawedIndex.Add(iCountSTP);

                iCount++;

                if (iCount == rbCorner.Num) 
                    rebar = rbMid;

                if (iCount >= iTotalRbNum)
                    break;

                for (; arrDrawedIndex.Contains(iEndIndex); iEndIndex--);

                if (iEndIndex < 0) 
                    iEndIndex = 0;

                if (arrRbPos.Count > iEndIndex)
                    DrawRebarSection(DA, rbCorner.Dia, rebar.Dia, arrRbPos[iEndIndex], y3, dSteelScale, scale, true);
                arrDrawedIndex.Add(iEndIndex);

                iCount++;

                if (iCount == rbCorner.Num)
                    rebar = rbMid;
            }
            
            return true;
        }  

        /// STP위치의 index를 얻는 작업.
        /// 철근의 개수 / STP개수 = STP 사이의 철근 개수
        public int LocateBeamSTP(int iRebarNum, int iSTPNum, ref T_Int_List arrIndex)
        {
            // The checks run in this order. A single bar returns 0 before anything else and leaves
            // arrIndex as the caller passed it. Fewer bars than stirrups returns -1, also without
            // clearing arrIndex.
            if (iRebarNum == 1) return 0;
            if (iRebarNum < iSTPNum) return -1;
            if (iRebarNum <= 0) return 0;
            if (iSTPNum <= 0) return 0;
            
            // The first bar always takes a leg. The last bar is added only when two or more
            // stirrups are asked for.
            arrIndex.Clear();
            arrIndex.Add(0);
            if (1 == iSTPNum) return 1;
            
            arrIndex.Add(iRebarNum - 1);
            if (2 == iSTPNum) return 2;

            bool isFront = true; ///<< 다음 순서 flag
            int iSteps = 0;		 ///<< 진행된 스텝 수
            int iSpacing = 0;  	 ///<< 철근 간격 (몇 칸)
            int iPos = 0;        ///<< 실제 위치의 index

            int iTotalBars = iRebarNum;   ///<< 남은 철근 개수
            int iTotalSTPLeft = iSTPNum;  ///<< 설치할 스터럽 개수

            // Each front step inserts an index spacing bars after the iSteps-th entry from the
            // left. The following back step inserts the mirror, the same spacing before the
            // iSteps-th entry from the right. Example with 8 bars and 4 stirrups: {0,7}, spacing
            // round(8 / 4) = 2, then {0,2,7}, then {0,2,5,7}.
            while (arrIndex.Count < iSTPNum)
            {
                // From left
                if (isFront)
                {
                    // 1, 2 이후의 STP 칸을 정해서 입력
                    // 철근 간격 = 남은 철근 칸수 (iTotalBars) / 설치할 STP 개수 (iTotalSTPLeft)
                    iSpacing = (int)Math.Round((double)iTotalBars / (iTotalSTPLeft) + 0.000001);

                    // 현재의 STP의 위치의 index
                    iPos = iSteps;
                    // 새로운 위치 기표
                    arrIndex.Insert(iPos + 1, arrIndex[iPos] + iSpacing);
                }
                else // From right
                {
                    // 현재의 철근 순서 기준으로 STP가 설치된 위치
                    iPos = arrIndex.Count - 1 - iSteps;
                    // 이 전에 있는 칸에서 한 단계 이전 단계로 설정
                    arrIndex.Insert(iPos, arrIndex[iPos] - iSpacing);

                    // 남아있는 철근 개수 계산
                    iTotalBars -= iSpacing * 2;
                    // 남아있는 STP 개수 계산
                    iTotalSTPLeft -= 2;

                    // After a pair, 2 × spacing bars and 2 stirrups are taken off the totals. The
                    // next spacing is then computed over the inner part only. Math.Round rounds
                    // halves to even by default, so the 1e-6 nudge makes 5 / 2 = 2.5 round to 3
                    // instead of 2.
                    iSteps++;
                }

                // 위치 조정 (왼쪽->오른쪽)
                isFront = !isFront; 
            }

            // This returns the number of indexes, which equals iSTPNum whenever the loop ran.
            return arrIndex.Count;
        }

        /// <summary>
        /// Draws inner stirrup legs and the outer hoop for a row of rbBot.Num bars. It returns
        /// every bar's x, not only the stirrup bars, in arrSTPPos.
        /// </summary>
        public bool DrawBeamSTPFromBtm(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale, RebarStruc rbTop, RebarStruc rbBot,
                                       T_Int_List arrSTPIndex, ref T_Double_List arrSTPPos)
        {
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int r1 = ParaManager.Instance.Rebars[rbTop.Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbBot.Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            // dRAdj is the larger scaled radius of the top and bottom bars, so legs and hoop clear
            // the thicker bar.
            double dRAdj = System.Math.Max(dSteelDia1, dSteelDia2);

            // Because xOffset minus dRAdj equals cover * scale, the hoop's side lines fall exactly
            // on the cover line.
            double xOffset = cover * scale + dRAdj;
            double xSpan = 0.0;

            if (rbBot.Num > 1) xSpan = (width * scale - 2 * xOffset) / (rbBot.Num - 1);

            arrSTPPos.Clear();

            double xPos = x0 + xOffset;
            // Legs and hoop run between the lines inset by cover from y0 and from y6.
            double yBot = y6 - cover * scale;
            double yTop = y0 + cover * scale;

            double dOffset = 0.0;
            // With 5 bars this is 3, so bars 0 to 2 get their leg on the left side of the bar and
            // bars 3 and 4 on the right. The center bar of an odd row takes the left side.
            int iNumOfHalfRebar = (int)((rbBot.Num + 1) * 0.5);
            for (int i = 0; i < rbBot.Num; i++)
            {
                // The first and last bars are skipped because the hoop's sides already pass them.
                if (arrSTPIndex.Contains(i) && (i != 0) && (i != (rbBot.Num - 1)))
                {
                    dOffset = (i < iNumOfHalfRebar) ? -1.0 : 1.0;
                    DA.DrawLine(xPos + dOffset * dRAdj, yTop, xPos + dOffset * dRAdj, yBot);
                }
                arrSTPPos.Add(xPos);
                xPos += xSpan;
            }

            // The hoop spans width less two covers. Example: width 400, cover 40 and scale 1 give
            // 320.
            double xSize = width * scale - (xOffset - dRAdj) * 2;
            double ySize = (yBot - yTop);
            DrawRectHoop(DA, (x0 + xOffset - dRAdj), yTop, xSize, ySize, dRAdj, 0);

            return true;
        }

        /// <summary>
        /// 하부 가상 스터럽 설치, 코너와 중간 철근이 포함.
        /// </summary>
        public bool DrawBeamSTPFromBtm(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid, RebarStruc rbTop,
                                       T_Int_List arrSTPIndex, ref T_Double_List arrSTPPos)
        {
            // Same drawing as the overload above, but the bar count is the corner plus middle
            // bars. The radius comes from the top bar and the corner bar.
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int r1 = ParaManager.Instance.Rebars[rbTop.Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbCorner.Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            double dRAdj = System.Math.Max(dSteelDia1, dSteelDia2);

            double xOffset = cover * scale + dRAdj;
            double xSpan = 0.0;

            int iRbNum = rbCorner.Num + rbMid.Num;
            if (iRbNum > 1) 
            {
                xSpan = (width * scale - 2 * xOffset) / (iRbNum - 1);
            }

            arrSTPPos.Clear();

            double xPos = x0 + xOffset;
            double yBot = y6 - cover * scale;
            double yTop = y0 + cover * scale;

            double dOffset = 0.0;
            int iNumOfHalfRebar = (int)((iRbNum + 1) * 0.5);
            for (int i = 0; i < iRbNum; i++)
            {
                if (arrSTPIndex.Contains(i) && (i != 0) && (i != (iRbNum - 1)))
                {
                    dOffset = (i < iNumOfHalfRebar) ? -1.0 : 1.0;
                    DA.DrawLine(xPos + dOffset * dRAdj, yTop, xPos + dOffset * dRAdj, yBot);
                }
                arrSTPPos.Add(xPos);
                xPos += xSpan;
            }

            double xSize = width * scale - (xOffset - dRAdj) * 2;
            double ySize = (yBot - yTop);

            DrawRectHoop(DA, (x0 + xOffset - dRAdj), yTop, xSize, ySize, dRAdj, 0);

            return true;
        }

        public bool DrawBeamSTPFromBtmWithSize(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid, RebarStruc rbTop,
                                       T_Int_List arrSTPIndex, ref T_Double_List arrSTPPos, string stirrupDIa)
        {
            // barHeight undoes the scaling. The size text receives the inner size in unscaled
            // units. Example: width 400, height 600 and cover 40 give 320 by 520.
            double barHeight = (y6 - y0) / scale;
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int r1 = ParaManager.Instance.Rebars[rbTop.Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbCorner.Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            double dRAdj = System.Math.Max(dSteelDia1, dSteelDia2);

            double xOffset = cover * scale + dRAdj;
            double xSpan = 0.0;

            int iRbNum = rbCorner.Num + rbMid.Num;
            if (iRbNum > 1)
            {
                xSpan = (width * scale - 2 * xOffset) / (iRbNum - 1);
            }

            arrSTPPos.Clear();

            double xPos = x0 + xOffset;
            double yBot = y6 - cover * scale;
            double yTop = y0 + cover * scale;

            double dOffset = 0.0;
            int iNumOfHalfRebar = (int)((iRbNum + 1) * 0.5);
            for (int i = 0; i < iRbNum; i++)
            {
                if (arrSTPIndex.Contains(i) && (i != 0) && (i != (iRbNum - 1)))
                {
                    dOffset = (i < iNumOfHalfRebar) ? -1.0 : 1.0;
                    DA.DrawLine(xPos + dOffset * dRAdj, yTop, xPos + dOffset * dRAdj, yBot);
                }
                arrSTPPos.Add(xPos);
                xPos += xSpan;
            }

            double xSize = width * scale - (xOffset - dRAdj) * 2;
            double ySize = (yBot - yTop);

            // Unlike DrawRectHoop, this passes flag 1, the unscaled inner sizes, the stirrup
            // diameter text and the dimension text style.
            DrawRectHoopWidthSize(DA, (x0 + xOffset - dRAdj), yTop, xSize, ySize, dRAdj, 1, width - (cover * 2.0), barHeight - (cover * 2.0), stirrupDIa, PartialContBeamRebarDrawManager.TextStyleName_Dim);

            return true;
        }

        /// <summary>
        /// Same leg and hoop drawing, counting the corner plus middle bars of this row. The radius
        /// comes from the corner bar and the bottom bar.
        /// </summary>
        public bool DrawBeamSTPFromTop(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid, RebarStruc rbBot,
                                       T_Int_List arrSTPIndex, ref T_Double_List arrSTPPos)
        {
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int r1 = ParaManager.Instance.Rebars[rbCorner.Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbBot.Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            double dRAdj = System.Math.Max(dSteelDia1, dSteelDia2);

            double xOffset = cover * scale + dRAdj;
            double xSpan = 0.0;

            int iNumOfRebar = rbCorner.Num+rbMid.Num;
            
            if (iNumOfRebar > 1) xSpan = (width * scale - 2 * xOffset) / (iNumOfRebar - 1);

            arrSTPPos.Clear();

            double xPos = x0 + xOffset;
            double yBot = y6 - cover * scale;
            double yTop = y0 + cover * scale;

            double dOffset = 0.0;
            int iNumOfHalfRebar = (int)((iNumOfRebar + 1) * 0.5);
            for (int i = 0; i < iNumOfRebar; i++)
            {
                if (arrSTPIndex.Contains(i) && (i != 0) && (i != (iNumOfRebar - 1)))
                {
                    dOffset = (i < iNumOfHalfRebar) ? -1.0 : 1.0;
                    DA.DrawLine(xPos + dOffset * dRAdj, yTop, xPos + dOffset * dRAdj, yBot);
                }
                arrSTPPos.Add(xPos);
                xPos += xSpan;
            }

            double xSize = width * scale - (xOffset - dRAdj) * 2;
            double ySize = (yBot - yTop);
            DrawRectHoop(DA, (x0 + xOffset - dRAdj), yTop, xSize, ySize, dRAdj, 0);

            return true;
        }

        public bool DrawBeamSTPFromTopWithSize(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale, RebarStruc rbCorner, RebarStruc rbMid, RebarStruc rbBot,
                                       T_Int_List arrSTPIndex, ref T_Double_List arrSTPPos, string stirrupDIa)
        {
            // Sizes are converted back to unscaled units exactly as in DrawBeamSTPFromBtmWithSize.
            double barHeight = (y6 - y0) / scale;
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            int r1 = ParaManager.Instance.Rebars[rbCorner.Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbBot.Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            double dRAdj = System.Math.Max(dSteelDia1, dSteelDia2);

            double xOffset = cover * scale + dRAdj;
            double xSpan = 0.0;

            int iNumOfRebar = rbCorner.Num + rbMid.Num;
            if (iNumOfRebar > 1) xSpan = (width * scale - 2 * xOffset) / (iNumOfRebar - 1);

            arrSTPPos.Clear();

            double xPos = x0 + xOffset;
            double yBot = y6 - cover * scale;
            double yTop = y0 + cover * scale;

            double dOffset = 0.0;
            int iNumOfHalfRebar = (int)((iNumOfRebar + 1) * 0.5);
            for (int i = 0; i < iNumOfRebar; i++)
            {
                if (arrSTPIndex.Contains(i) && (i != 0) && (i != (iNumOfRebar - 1)))
                {
                    dOffset = (i < iNumOfHalfRebar) ? -1.0 : 1.0;
                    DA.DrawLine(xPos + dOffset * dRAdj, yTop, xPos + dOffset * dRAdj, yBot);
                }
                arrSTPPos.Add(xPos);
                xPos += xSpan;
            }

            double xSize = width * scale - (xOffset - dRAdj) * 2;
            double ySize = (yBot - yTop);
            
            // The hoop is drawn with its unscaled inner width and height, the stirrup diameter
            // text and the dimension text style.
            DrawRectHoopWidthSize(DA, (x0 + xOffset - dRAdj), yTop, xSize, ySize, dRAdj, 1, width - (cover * 2), barHeight - (cover * 2.0), stirrupDIa, PartialContBeamRebarDrawManager.TextStyleName_Dim);

            return true;
        }

        /// <summary>
        /// Draws either a single-leg tie with hooks at mid-width, or a plain rectangle for any
        /// other leg count.
        /// </summary>
        public bool DrawBeamSTPOnlyOne(VCadDrawTool DA, double x0, double y0, double y6, double width, double scale, double dSteelScale,
                                       T_RebarStruc_List rbTop, T_RebarStruc_List rbBot, BemSecRebarRec rbRec)
        {
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            // Only element 0 of each list sets a radius, so both lists need at least one entry.
            int r1 = ParaManager.Instance.Rebars[rbTop[0].Dia].OuterDia;
            int r2 = ParaManager.Instance.Rebars[rbBot[0].Dia].OuterDia;

            double dSteelDia1 = r1 * 0.5 * dSteelScale * scale;
            double dSteelDia2 = r2 * 0.5 * dSteelScale * scale;
            // Here dRAdj is the cover inset, not a bar radius as in the methods above.
            double dRAdj = cover * scale;
            double distFactor = ParaManager.Instance.BeamListStyle.DistanceScale;           

            if (rbRec.StirrupBar.Legs == 1)
            {
                double xPos = x0 + width * scale / 2;
                double yBot = y6 - dRAdj;
                double yTop = y0 + dRAdj;
                // The hook tail is six nominal stirrup diameters long.
                double len = ParaManager.Instance.Rebars[rbRec.StirrupBar.Dia].Dia * 6 * scale;

                double dTopBarSpace = 0.0;
                // The Count-1 gaps between successive layers are summed, scaled by scale and
                // DistanceScale. This gives the distance from the outer layer to the innermost
                // one. TopBarSpace must hold at least Count-1 values.
                for (int i = 0; i < rbTop.Count - 1; i ++)
                {
                    dTopBarSpace += rbRec.TopBarSpace[i] * scale * distFactor;
                }
                // ptTopR is the center of the outer bar touching the y6-side cover line.
                // dSteelDia1 is that bar's scaled radius.
                Point2D ptTopR = new Point2D(xPos, yBot - dSteelDia1);
                Point2D ptTopR2 = ptTopR.OffsetX(-dSteelDia1);

                // With several layers, a straight leg runs along one side of the bar column, from
                // the outer bar to the innermost one.
                if (rbTop.Count > 1)
                    DA.DrawLine(ptTopR2.x, ptTopR2.y, ptTopR2.x, ptTopR2.y-dTopBarSpace);

                double dBotBarSpace = 0.0;
                for (int i = 0; i < rbBot.Count - 1; i++)
                {
                    dBotBarSpace += rbRec.BotBarSpace[i] * scale * distFactor;
                }
                Point2D ptBotR = new Point2D(xPos, yTop + dSteelDia2);
                Point2D ptBotR2 = ptBotR.OffsetX(dSteelDia2);

                if (rbBot.Count > 1)
                    DA.DrawLine(ptBotR2.x, ptBotR2.y, ptBotR2.x, ptBotR2.y + dBotBarSpace);

                // The two points now move to the centers of the innermost layer on each side.
                ptTopR2 = ptTopR.OffsetY(-dTopBarSpace);
                ptBotR2 = ptBotR.OffsetY(dBotBarSpace);

                // One line joins the centers, and the other joins points offset by each radius to
                // opposite sides. They cross where the center line divides in ratio dSteelDia1 to
                // dSteelDia2, which is where the two inner common tangents of the bar circles
                // meet.
                Line2D lnTopR = new Line2D(ptTopR2, ptBotR2);
                Line2D lnBotR = new Line2D(ptTopR2.OffsetX(-dSteelDia1), ptBotR2.OffsetX(dSteelDia2));

                Point2D ptCross;
                Geo2D.GetLineLineCross(lnTopR, lnBotR, out ptCross);

                Point2D ptMidR = (ptCross + ptTopR2) / 2;
                Point2D p1, p2;
                // A circle whose diameter runs from that crossing to a bar center meets the bar
                // circle at the tangent point (Thales' theorem). Taking the smaller x at the top
                // and the larger x at the bottom makes the tangent run diagonally.
                Geo2D.GetCircleCircleCross(ptMidR, ptMidR.GetDistance(ptTopR2), ptTopR2, dSteelDia1, out p1, out p2);
                Point2D ptR1 = (p1.x < p2.x) ? p1 : p2;

                ptMidR = (ptCross + ptBotR2) / 2;
                Geo2D.GetCircleCircleCross(ptMidR, ptMidR.GetDistance(ptBotR2), ptBotR2, dSteelDia2, out p1, out p2);
                Point2D ptR2 = (p1.x > p2.x) ? p1 : p2;

                DA.DrawLine(ptR2.x, ptR2.y, ptR1.x, ptR1.y);

                //angle1, angle2 작도
                double angle1 = M.DEG(new Vector2D(ptTopR2, ptR1).GetAngle());
                // With a single layer, the arc around the outer bar runs straight to the tangent
                // point. Otherwise it ends at 180 degrees, where the vertical leg and the inner
                // bar's arc take over.
                double angle2 = (rbTop.Count == 1) ? angle1 : 180.0;

                // The top hook tail starts at the 90-degree point of the outer bar.
                DA.DrawLine(xPos, yBot, xPos + len, yBot);
                DA.DrawArc(ptTopR.x, ptTopR.y, dSteelDia1, 90.0, angle2);

                if (rbTop.Count > 1)
                {
                    DA.DrawArc(ptTopR2.x, ptTopR2.y, dSteelDia1, 180.0, angle1);
                }

                double angle3 = M.DEG(new Vector2D(ptBotR2, ptR2).GetAngle());
                double angle4 = (rbBot.Count == 1) ? angle3 : 360;
                // The bottom hook starts at the bar circle's 225-degree point and extends len at
                // 45 degrees along (-1,1).
                Point2D pt1 = ptBotR + new Vector2D(-1, -1).Normalize * dSteelDia2;
                Point2D pt2 = pt1 + new Vector2D(-1, 1).Normalize * len;

                DA.DrawLine(pt1.x, pt1.y, pt2.x, pt2.y);
                DA.DrawArc(ptBotR.x, ptBotR.y, dSteelDia2, 225, angle4);

                if (rbBot.Count > 1)
                {
                    DA.DrawArc(ptBotR2.x, ptBotR2.y, dSteelDia2, 0.0, angle3);
                }
            }
            else
            {
                // Any leg count other than one draws a closed rectangle inset cover * scale on all
                // four sides, using no bar sizes.
                double x1 = x0 + dRAdj;
                double y1 = y6 - cover * scale;
                double y2 = y0 + cover * scale;

                DA.DrawLine(x1, y2, x1, y1);
                DA.DrawLine(x0 + width * scale - dRAdj, y2, x0 + width * scale - dRAdj, y1);
                DA.DrawLine(x0 + dRAdj, y1, x0 + width * scale - dRAdj, y1);
                DA.DrawLine(x0 + dRAdj, y2, x0 + width * scale - dRAdj, y2);
            }

            return true;
        }

        /// <summary>
        /// Draws a horizontal line across the section between the cover lines, half a bar diameter
        /// below yPos.
        /// </summary>
        private void DrawSpacerBarOver2ndLayer(VCadDrawTool DA, int iRbNum, double diaBar, double dSteelScale, double dScale, double xLeft, double yPos, double dWidth)
        {
            int iArrangement = ParaManager.Instance.BeamCode.RebarTwoLayerMethod;
            int iPosSpacer = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod;

            // The line appears for more than two bars, or for one bar when the single-bar
            // placement is 2 (center). Exactly two bars draw nothing.
            if ((iRbNum > 2) || (iRbNum == 1 && iPosSpacer == 2))
            {
                // 지점부 경우 중간지지대 위치 나타내기위해 추가.
                double dCover = ParaManager.Instance.BeamCode.Cover_Inner;
                // diaBar is used directly as a diameter, not looked up in
                // ParaManager.Instance.Rebars.
                double dDia = diaBar * 0.5 * dSteelScale * dScale;

                DA.DrawLine(xLeft + dCover * dScale, yPos - dDia, xLeft + (dWidth - dCover) * dScale, yPos - dDia);
            }
        }

	}  // public partial class DrawConcSection
}  // namespace NORBEVIA.Display
