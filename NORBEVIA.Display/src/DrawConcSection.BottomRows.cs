/*
 * Draws the reinforcement of a beam cross-section through a CAD drawing tool. The entry method
 * sets up the layers, compares the top and bottom bar rows, and hands the row with more bars to a
 * stirrup-tie layout routine. The row routines place bar circles along one horizontal line, spaced
 * evenly between the two side covers and measured to bar centres. The position-recording overload
 * appends those x coordinates to a shared list, which the STP and Align routines then index into.
 * Those routines place bars at chosen indices first, alternating from both ends toward the middle,
 * then fill any shortfall from the outermost free positions inward.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using MiviTro.Geometry;
using DrawLib;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Types;
using System.Windows.Forms;
namespace NORBEVIA.Display
{
    public partial class DrawConcSection
    {
        #region Beam-Column-Brace-Rebar 斜拉式

        /// <summary>
        /// Draws the bar and tie layout for one beam section whose top edge is at yTop and whose
        /// horizontal position comes from xCenter. It returns false only when there is no rebar
        /// record or the record holds no bars. Otherwise it returns true, even when the stirrup has
        /// no legs and nothing is drawn.
        /// </summary>
        protected bool DrawBemSpanSecSTPAlign(VCadDrawTool DA,
                                                 BarSection barSec, BemSecRebarRec rbRec, double xCenter, double yTop, double dScale)
        {
            // The layer active on entry is restored on both exit paths, because AddLayer below
            // switches the drawing tool to other layers.
            string activeLayer = DA.GetActiveLayer(); //备份，还原

            double beamWid = barSec.GetMaxWidth();
            double beamHgt = barSec.GetMaxHeight();

            // The inverse of the tool's drawing scale, passed only to the position helpers. The
            // section geometry itself is scaled by dScale.
            double activeScale = 1d / DA.GetDrawingScales();
            double dDiaScale = ParaManager.Instance.BeamListStyle.DiaScale;
            // x is the section's left edge and y its top edge. Both are derived from the caller's
            // centre and top.
            double x = GetLeftPosition(xCenter, beamWid * dScale, activeScale, false);
            double y = GetTopPosition(yTop, activeScale, false);

            // ----------------------------
            // 画梁截面
            // ----------------------------
            LineLayerStyle contourStyle = ParaManager.Instance.LineLayerStyle_List[1];
            // In modify mode a fixed colour index replaces the style's own colour. The item layer
            // below follows the same rule.
            Int16 contourColor = this._isModifyMode ? (Int16)7 : contourStyle.LineColor;
            DA.AddLayer(contourStyle.Name, contourStyle.LineType_Visable, contourColor, contourStyle.LineWeight);

            double x1 = x;
            // y1 is the bottom edge: the top minus the scaled beam height.
            double y1 = y - beamHgt * dScale;

            // The contour layer has already been added at this point, so this early exit still
            // restores the caller's layer before returning.
            if (rbRec == null || rbRec.ExistRebar() == false)
            {
                DA.SetActiveLayer(activeLayer); //跳回
                return false;
            }

            // ----------------------------
            // 画钢筋截面
            // ----------------------------
            LineLayerStyle itemStyle = ParaManager.Instance.LineLayerStyle_List[2];
            Int16 itemColor = this._isModifyMode ? (Int16)7 : itemStyle.LineColor;
            DA.AddLayer(itemStyle.Name, itemStyle.LineType_Visable, itemColor, itemStyle.LineWeight);

            // With zero legs no bars are drawn, and the method falls through to restore the layer
            // and return true.
            if (rbRec.StirrupBar.Legs >= 1)
            {
                // Row 0 of every corner and middle list is read unconditionally, so all four lists
                // must hold at least one entry. A second row is read only when the corner list has
                // one, and then the middle list is indexed at 1 as well.
                int topPrimaryNum =  rbRec.CornerBar_Top[0].Num + rbRec.MiddleBar_Top[0].Num;
                int botPrimaryNum = rbRec.CornerBar_Bot[0].Num + rbRec.MiddleBar_Bot[0].Num;
                int topSecondaryNum = 0;
                int botSecondaryNum = 0;
                if (rbRec.CornerBar_Top.Count > 1)
                    topSecondaryNum = rbRec.CornerBar_Top[1].Num + rbRec.MiddleBar_Top[1].Num;
                if (rbRec.CornerBar_Bot.Count > 1)
                    botSecondaryNum = rbRec.CornerBar_Bot[1].Num + rbRec.MiddleBar_Bot[1].Num;

                // The row with more bars drives the layout. When the first and second rows hold
                // equal counts and a second row exists, the second-row entries are chosen below.
                int topNum = topPrimaryNum > topSecondaryNum ? topPrimaryNum : topSecondaryNum;
                int bottomNum = botPrimaryNum > botSecondaryNum ? botPrimaryNum : botSecondaryNum;
                // Example: the top has 4 bars in row 0 and 4 in row 1, so the count is not
                // strictly greater and a second row exists; rbTxCheck therefore takes row 1. With
                // 5 and 4 it would take row 0.
                RebarStruc rbTxCheck = (topPrimaryNum > topSecondaryNum || rbRec.CornerBar_Top.Count <= 1 ? rbRec.CornerBar_Top[0] : rbRec.CornerBar_Top[1]);
                RebarStruc rbTmCheck = (topPrimaryNum > topSecondaryNum || rbRec.CornerBar_Top.Count <= 1 ? rbRec.MiddleBar_Top[0] : rbRec.MiddleBar_Top[1]);
                RebarStruc rbBxCheck = (botPrimaryNum > botSecondaryNum || rbRec.CornerBar_Bot.Count <= 1 ? rbRec.CornerBar_Bot[0] : rbRec.CornerBar_Bot[1]);
                RebarStruc rbBmCheck = (botPrimaryNum > botSecondaryNum || rbRec.CornerBar_Bot.Count <= 1 ? rbRec.MiddleBar_Bot[0] : rbRec.MiddleBar_Bot[1]);

                // arrSTPIndex is filled by LocateBeamSTP. arrRbPos collects the bar x positions
                // produced by the chosen drawing routine.
                T_Int_List arrSTPIndex = new T_Int_List();
                T_Double_List arrRbPos = new T_Double_List();
                // -------------------------------
                // 从下排钢筋的斜拉筋位置开始画
                // -------------------------------
                if (topNum < bottomNum)
                {
                    // Nothing is drawn in the bottom branch when LocateBeamSTP reports no tie
                    // positions. There is no single-bar fallback here.
                    if (LocateBeamSTP(bottomNum, rbRec.StirrupBar.Legs, ref arrSTPIndex) > 0)
                        DrawBeamSTPFromBtm(DA,
                                        x1, y1, y, beamWid, dScale, dDiaScale,
                                       rbBxCheck, rbBmCheck, rbTxCheck, arrSTPIndex, ref arrRbPos);
                }
                else
                {
                    if (LocateBeamSTP(topNum, rbRec.StirrupBar.Legs, ref arrSTPIndex) > 0)
                        DrawBeamSTPFromTop(DA,
                                        x1, y1, y, beamWid, dScale, dDiaScale,
                                       rbTxCheck, rbTmCheck, rbBxCheck, arrSTPIndex, ref arrRbPos);
                    else if(topNum == 1)
                        DrawBeamSTPOnlyOne(DA, x1, y1, y, beamWid, dScale,
                            dDiaScale, rbRec.CornerBar_Top, rbRec.CornerBar_Bot, rbRec);
                }
            }

            DA.SetActiveLayer(activeLayer); //跳回
            return true;
        }


        /// <summary>
        /// 画梁截面中的纵筋
        /// </summary>
        public bool DrawBemSpanRebarRowBtm(VCadDrawTool DA,
                                        double x3, double y3, double width, double scale, double dSteelScale,
                                        RebarStruc rbB, ref T_Double_List arrRbPos)
        {
            // The first overload records every bar's x coordinate. Zero or negative counts draw
            // nothing and leave arrRbPos untouched.
            if (rbB.Num <= 0)
                return false;


            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            double dia = ParaManager.Instance.Rebars[rbB.Dia].OuterDia * dSteelScale;
            // dStart is the distance from the left edge to the first bar centre: the cover plus
            // half the scaled outer diameter, all times scale.
            double dStart = (cover + dia * 0.5) * scale;
            double dStep = 0;
            // Example: width 300, scale 1, cover 25 and diameter 20 give dStart 35. With 4 bars
            // the step is (300 − 70) / 3 ≈ 76.67, so the centres fall at 35, 111.67, 188.33 and
            // 265 from x3.
            if (rbB.Num > 1)
                dStep = (width * scale - 2 * dStart) / (rbB.Num - 1);

            double xx = 0;
            if (rbB.Num > 1)
            {
                xx = x3 + dStart;
                for (int n = 0; n < rbB.Num; n++)
                {
                    DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                    // Positions are appended, not overwritten, so the caller's list keeps any
                    // earlier entries ahead of this row.
                    arrRbPos.Add(xx);
                    xx += dStep;
                }
            }
            else
            {//不用战略中点法
                // A single bar is always centred in this overload. No layout setting is consulted.
                xx = x3 + width * scale / 2;
                DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                arrRbPos.Add(xx);
            }

            return true;

        }

        /// <summary>
        /// Same spacing as the recording overload, but no positions are kept. A single bar is
        /// placed by a layout setting instead of always being centred.
        /// </summary>
        public bool DrawBemSpanRebarRowBtm(VCadDrawTool DA,
                                         double x3, double y3, double width, double scale, double dSteelScale,
                                         RebarStruc rbB, int firstLayerRebarNum)
        {
            if (rbB.Num <= 0)
                return false;


            // 0.cover的顺序： 保护层最低高度 + 钢筋半径（意味着：达到保护层最低高度的位置为圆心）
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            double dia = ParaManager.Instance.Rebars[rbB.Dia].OuterDia * dSteelScale;
            double dStart = (cover + dia * 0.5) * scale;
            // 1.计算dStep
            double dStep = 0;
            if (rbB.Num > 1)
                dStep = (width * scale - 2 * dStart) / (rbB.Num - 1);

            // 2.计算X坐标
            double xx = 0;
            //适用于钢筋不管矩形梁还是工字梁用战略中点法
            if (rbB.Num > 1)
            {
                xx = x3 + dStart;
                for (int n = 0; n < rbB.Num; n++)
                {
                    DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                    xx += dStep;
                }
            }
            else
            {
                // 如果桥面板第一层上只有1根钢筋 出图组装方式：Left，Center，Both三种
                int onlyOneRebarMethod = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod;
                // When the first layer holds only one bar, the setting is overridden and the lone
                // bar is centred.
                if (firstLayerRebarNum == 1)
                    onlyOneRebarMethod = 2;

                // Case 1 puts the bar at the left cover and case 2 at mid-width. Case 3 draws two
                // circles, one at each cover, although Num is 1. Any other value draws nothing and
                // still returns true.
                switch (onlyOneRebarMethod)
                {
                    case 1:
                        xx = x3 + dStart;
                        DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);

                        break;
                    case 2:
                        xx = x3 + width * scale / 2;
                        DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                        break;
                    case 3:
                        xx = x3 + dStart;
                        DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                        xx = x3 + width * scale - dStart;
                        DrawRebarSection(DA, rbB.Dia, xx, y3, dSteelScale, scale);
                        break;
                }

            }

            return true;

        }

        /// <summary>
        /// Lays out corner and middle bars across a single row, with rbNum slots spaced by the
        /// corner bar diameter's cover offset.
        /// </summary>
        public bool DrawBemSpanRebarRowBtm(VCadDrawTool DA,
                                         double x3, double y3, double width, double scale, double dSteelScale,
                                         RebarStruc rbC, RebarStruc rbM, int firstLayerRebarNum)
        {
            int rbNum = rbC.Num + rbM.Num;
            if (rbNum == 0)
                return false;

            if (rbNum > 1)// 角题钢筋工字梁或矩形梁用整个钢束层都用战略中点法计算；而中间层钢筋按等分方法计算
            {
                // 0.cover的顺序： 保护层最低高度 + 钢筋半径（意味着：达到保护层最低高度的位置为圆心）
                double cover = ParaManager.Instance.BeamCode.Cover_Inner;
                double dia = ParaManager.Instance.Rebars[rbC.Dia].OuterDia * dSteelScale;
                double dStart = (cover + dia * 0.5) * scale;

                // 2.计算dStep
                double dStep = (width * scale - 2 * dStart) / (rbNum - 1);

                // 2.计算X坐标
                int nLeftRebarNum = (int)((rbC.Num + 1) * 0.5);

                double x = x3 + dStart;
                for (int n = 0; n < nLeftRebarNum; n++)
                {
                    DrawRebarSection(DA, rbC.Dia, x, y3, dSteelScale, scale);
                    x += dStep;
                }
                // The right-hand corner bars are walked inward from the right cover by the same
                // step.
                double x2 = x3 + width * scale - dStart;
                int nRightRebarNum = (int)(rbC.Num * 0.5);
                for (int i = 0; i < nRightRebarNum; i++)
                {
                    DrawRebarSection(DA, rbC.Dia, x2, y3, dSteelScale, scale);
                    x2 = x2 - dStep;
                }

                // The middle bars continue from where the left corner bars stopped, so they fill
                // the gap between the two corner groups. Example: 2 corner and 2 middle bars with
                // dStart 35 on width 300 give a step of 76.67. The corners sit at 35 and 265, and
                // the middle bars at 111.67 and 188.33.
                for (int i = 0; i < rbM.Num; i++)
                {
                    DrawRebarSection(DA, rbC.Dia, rbM.Dia, x, y3, dSteelScale, scale, false); //多根中间钢筋用预留钢筋等分算法	
                    x += dStep;
                }
            }
            else
            {
                // 如果桥面板第一层上只有1根钢筋 出图组装方式：Left，Center，Both三种
                int onlyOneRebarMethod = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod;
                // This single-bar case uses the same override and the same three layouts as the
                // previous overload, with the corner bar's diameter.
                if (firstLayerRebarNum == 1)
                    onlyOneRebarMethod = 2;
                // 0.cover的顺序： 保护层最低高度 + 钢筋半径（意味着：达到保护层最低高度的位置为圆心）
                double cover = ParaManager.Instance.BeamCode.Cover_Inner;
                double dia = ParaManager.Instance.Rebars[rbC.Dia].OuterDia * dSteelScale;
                double dStart = (cover + dia * 0.5) * scale;

                // 2.计算X坐标
                double x = 0;
                switch (onlyOneRebarMethod)
                {
                    case 1:
                        x = x3 + dStart;
                        DrawRebarSection(DA, rbC.Dia, x, y3, dSteelScale, scale);

                        break;
                    case 2:
                        x = x3 + width * scale / 2;
                        DrawRebarSection(DA, rbC.Dia, x, y3, dSteelScale, scale);
                        break;
                    case 3:
                        x = x3 + dStart;
                        DrawRebarSection(DA, rbC.Dia, x, y3, dSteelScale, scale);
                        x = x3 + width * scale - dStart;
                        DrawRebarSection(DA, rbC.Dia, x, y3, dSteelScale, scale);
                        break;
                }

            }

            return true;

        }

        #region STP
        /// <summary>
        /// arrRbPos must hold the positions from a recording call, and arrSTPIndex picks indices
        /// into it. It returns false only for a zero count.
        /// </summary>
        public bool DrawBemSpanRebarRowBtmBySTP(VCadDrawTool DA,
                                               double y3, double width, double scale, double dSteelScale,
                                               RebarStruc rbB,
                                                T_Double_List arrRbPos,
                                               T_Int_List arrSTPIndex) //按左右减项控制的数组
        {
            if (rbB.Num == 0)
                return false;


            // This list records every index handed out. It includes indices that lie beyond
            // arrRbPos and were counted without being drawn, so the loops still end after Num
            // entries.
            T_Int_List arrHasDepositIndex = new T_Int_List();

            // FROM LEFT TO RIGHT
            int nCnt1 = 0;
            // Phase 1 takes tie indices alternately from the front and back of arrSTPIndex. It
            // stops when Num bars are placed or every tie index is used. Example: ties [0, 3, 6]
            // with Num 5 place indices 0, 6 and 3, then break.
            for (int ind = 0; ind < arrSTPIndex.Count; ind++)
            {
                // 从左到右
                int nInd = arrSTPIndex[ind];
                // Indices outside the position list are skipped for drawing but still recorded
                // below.
                if (arrRbPos.Count > nInd)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nInd], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(arrSTPIndex[ind]);
                nCnt1++;
                if (nCnt1 >= rbB.Num)
                    return true;

                if (nCnt1 >= arrSTPIndex.Count)
                    break;
                // 从右到左
                nInd = arrSTPIndex[arrSTPIndex.Count - ind - 1];
                if (arrRbPos.Count > nInd)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nInd], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(nInd);
                nCnt1++;
                if (nCnt1 >= rbB.Num)
                    return true;

                if (nCnt1 >= arrSTPIndex.Count)
                    break;
            }

            // Phase 2 fills the rest from the outermost unused positions inward, alternating left
            // and right. Example: 6 positions, ties [0, 5] and Num 4 add index 1 and then index 4.
            int nLeft, nRight;
            nLeft = 0;
            nRight = arrRbPos.Count - 1;
            do
            {
                do
                {
                    if (arrHasDepositIndex.Contains(nLeft))
                        nLeft++;
                } while (arrHasDepositIndex.Contains(nLeft));

                if (arrRbPos.Count > nLeft)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nLeft], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(nLeft);
                if (arrHasDepositIndex.Count >= rbB.Num)
                    return true;

                do
                {
                    if (arrHasDepositIndex.Contains(nRight))
                        nRight--;
                } while (arrHasDepositIndex.Contains(nRight));

                // Once every right-hand index is taken, nRight walks below zero and is held at 0.
                if (nRight < 0)
                    nRight = 0;

                if (arrRbPos.Count > nRight)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nRight], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(nRight);
            } while (arrHasDepositIndex.Count < rbB.Num);

            return true;

        }

        /// <summary>
        /// Corner and middle variant of the tie-driven placement. The drawn diameter starts as the
        /// corner bar's and switches to the middle bar's once exactly rbCorner.Num indices are
        /// recorded.
        /// </summary>
        public bool DrawBemSpanRebarRowBtmBySTP(VCadDrawTool DA,
                                                    double y3, double width, double scale, double dSteelScale,
                                                   RebarStruc rbCorner, RebarStruc rbMid,
                                                   T_Double_List arrRbPos,
                                                   T_Int_List arrSTPIndex) //按left right 方向控制
        {
            T_Int_List arrHasDepositIndex = new T_Int_List();
            int nRbNum = rbCorner.Num + rbMid.Num;
            if (nRbNum <= 0)
                return false;


            // -------------------------------------
            // 斜拉筋位置矩形不可能处于角筋与非角筋分界线，
            //  因此：斜拉筋从左至右与从右至左控制是基本正确的
            //  将中间钢筋组装按角筋的方式控制也不会有太大误差
            // -------------------------------------
            RebarStruc rbCheck = rbCorner;
            for (int i = 0; i < arrSTPIndex.Count; i++)
            {
                // FROM LEFT TO RIGHT
                int nIndex = arrSTPIndex[i];
                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(arrSTPIndex[i]);
                // The switch is tested after each placement, so the bar that completes the corner
                // count is still drawn with the corner diameter.
                if (arrHasDepositIndex.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrHasDepositIndex.Count >= nRbNum)
                    return true;

                if (arrHasDepositIndex.Count >= arrSTPIndex.Count)
                    break;

                // FROM RIGHT TO LEFT
                nIndex = arrSTPIndex[arrSTPIndex.Count - i - 1];
                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale);

                arrHasDepositIndex.Add(nIndex);
                if (arrHasDepositIndex.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrHasDepositIndex.Count >= nRbNum)
                    return true;

                if (arrHasDepositIndex.Count >= arrSTPIndex.Count)
                    break;


            }

            // The phase 2 fill matches the single-bar version, but draws through the two-diameter
            // overload with the corner diameter and the current one.
            int nLeft = 0;
            int nRight = arrRbPos.Count - 1;

            do
            {
                // #1 FROM LEFT TO RIGHT , First try the spare rebars of Left
                do
                {
                    if (arrHasDepositIndex.Contains(nLeft))
                        nLeft++;
                } while (arrHasDepositIndex.Contains(nLeft));

                if (arrRbPos.Count > nLeft)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nLeft], y3, dSteelScale, scale, false);

                arrHasDepositIndex.Add(nLeft);
                if (arrHasDepositIndex.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrHasDepositIndex.Count >= nRbNum)
                    return true;

                // #2 FROM RIGHT TO LEFT
                do
                {
                    if (arrHasDepositIndex.Contains(nRight))
                        nRight--;
                } while (arrHasDepositIndex.Contains(nRight));

                if (nRight < 0)
                    nRight = 0;

                if (arrRbPos.Count > nRight)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nRight], y3, dSteelScale, scale, false);

                arrHasDepositIndex.Add(nRight);
                if (arrHasDepositIndex.Count == rbCorner.Num)
                    rbCheck = rbMid;
            } while (arrHasDepositIndex.Count < nRbNum);

            return true;

        }
        #endregion
        #region Align



        /// <summary>
        /// Uses the identity order 0..Count−1 in place of tie indices, so phase 1 places bars at 0,
        /// n−1, 1, n−2 and so on until Num bars are placed.
        /// </summary>
        public bool DrawBemSpanRebarRowBtmByAlign(VCadDrawTool DA,
                                                  double y3, double width, double scale, double dSteelScale,
                                                  RebarStruc rbB,
                                                  T_Double_List arrRbPos)
        {
            if (rbB.Num == 0)
                return false;

            T_Int_List arrRebarIndex = new T_Int_List();
            // arrRebarIndex is the identity, so arrRebarIndex[k] equals k throughout.
            int nTotalCnt = arrRbPos.Count;
            for (int n = 0; n < nTotalCnt; n++)
                arrRebarIndex.Add(n);

            T_Int_List arrRbxPos = new T_Int_List();

            // FROM LEFT TO RIGHT
            int nCnt1 = 0;
            // Phase 1 can record at most arrRbPos.Count entries before breaking. The outside-in
            // fill below is therefore reached only when Num exceeds the number of positions.
            for (int ind = 0; ind < arrRbPos.Count; ind++)
            {
                // 从左到右
                int nInd = arrRebarIndex[ind];
                if (arrRbPos.Count > nInd)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nInd], y3, dSteelScale, scale);

                arrRbxPos.Add(arrRebarIndex[ind]);
                nCnt1++;
                if (nCnt1 >= rbB.Num)
                    return true;

                if (nCnt1 >= arrRebarIndex.Count)
                    break;
                // 从右到左
                nInd = arrRebarIndex[arrRebarIndex.Count - ind - 1];
                if (arrRbPos.Count > nInd)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[nInd], y3, dSteelScale, scale);

                arrRbxPos.Add(arrRebarIndex[nInd]);
                nCnt1++;
                if (nCnt1 >= rbB.Num)
                    return true;

                if (nCnt1 >= arrRebarIndex.Count)
                    break;
            }

            // The fill runs only when more bars are requested than positions exist. Left indices
            // past the end are recorded without drawing.
            int leftIndex = 0;
            int rightIndex = arrRbPos.Count - 1;
            do
            {
                do
                {
                    if (arrRbxPos.Contains(leftIndex))
                        leftIndex++;
                } while (arrRbxPos.Contains(leftIndex));

                if (arrRbPos.Count > leftIndex)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[leftIndex], y3, dSteelScale, scale);

                arrRbxPos.Add(leftIndex);
                if (arrRbxPos.Count >= rbB.Num)
                    return true;

                do
                {
                    if (arrRbxPos.Contains(rightIndex))
                        rightIndex--;
                } while (arrRbxPos.Contains(rightIndex));

                // Keeps rightIndex at zero or above once every right-hand index is used.
                if (rightIndex < 0)//避免空指针异常
                    rightIndex = 0;
                if (arrRbPos.Count > rightIndex)
                    DrawRebarSection(DA, rbB.Dia, arrRbPos[rightIndex], y3, dSteelScale, scale);

                arrRbxPos.Add(rightIndex);
            } while (arrRbxPos.Count < rbB.Num);

            return true;
        }

        /// <summary>
        /// Corner and middle variant of the aligned placement. Phase 1 draws with whichever
        /// diameter rbCheck currently holds, switching to the middle bar after rbCorner.Num
        /// placements.
        /// </summary>
        public bool DrawBemSpanRebarRowBtmByAlign(VCadDrawTool DA,
                                                   double y3, double width, double scale, double dSteelScale,
                                                   RebarStruc rbCorner, RebarStruc rbMid,
                                                   T_Double_List arrRbPos)
        {
            int nRbNum = rbCorner.Num + rbMid.Num;
            if (nRbNum == 0)
                return false;

            T_Int_List arrRebarIndex = new T_Int_List();
            int nTotalCnt = arrRbPos.Count;
            for (int n = 0; n < nTotalCnt; n++)
                arrRebarIndex.Add(n);

            T_Int_List arrRbxPos = new T_Int_List();



            // -------------------------------------
            // 滑动穿越获得out的坐标对象是为了让间距等于设计标准
            // -------------------------------------
            RebarStruc rbCheck = rbCorner;
            // -------------------------------------
            // 注意：对齐方法间距只有左右方向控制
            // -------------------------------------
            for (int i = 0; i < arrRbPos.Count; i++)
            {
                // FROM LEFT TO RIGHT
                int nIndex = arrRebarIndex[i];
                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale);

                arrRbxPos.Add(arrRebarIndex[i]);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                if (arrRbxPos.Count >= arrRebarIndex.Count)
                    break;

                // FROM RIGHT TO LEFT
                nIndex = arrRebarIndex[arrRebarIndex.Count - i - 1];
                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale);

                arrRbxPos.Add(arrRebarIndex[nIndex]);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                if (arrRbxPos.Count >= arrRebarIndex.Count)
                    break;


            }

            // In this fill the loop count is nCnt, which starts from the phase 1 total and is
            // increased only after each right-hand placement.
            int nCnt = arrRbxPos.Count;
            int nLeft = 0;
            int nRight = arrRbPos.Count - 1;
            do
            {
                // #1 FROM LEFT TO RIGHT , First try the spare rebars of Left
                do
                {
                    if (arrRbxPos.Contains(nLeft))
                        nLeft++;
                } while (arrRbxPos.Contains(nLeft));

                if (arrRbPos.Count > nLeft)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nLeft], y3, dSteelScale, scale, false);

                arrRbxPos.Add(nLeft);
                if (nCnt == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                // #2 FROM RIGHT TO LEFT
                do
                {
                    if (arrRbxPos.Contains(nRight))
                        nRight--;
                } while (arrRbxPos.Contains(nRight));

                if (nRight < 0)
                    nRight = 0;

                if (arrRbPos.Count > nRight)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nRight], y3, dSteelScale, scale, false);

                arrRbxPos.Add(nRight);
                nCnt++;
                if (nCnt == rbCorner.Num)
                    rbCheck = rbMid;
            } while (nCnt < nRbNum);

            return true;
        }

        /// <summary>
        /// Top-row counterpart of the aligned corner and middle placement. Its two-diameter calls
        /// pass true where the bottom-row versions pass false.
        /// </summary>
        public bool DrawBemSpanRebarRowTopByAlign(VCadDrawTool DA,
                                                   double y3, double width, double scale, double dSteelScale,
                                                   RebarStruc rbCorner, RebarStruc rbMid,
                                                   T_Double_List arrRbPos)
        {
            T_Int_List arrRebarIndex = new T_Int_List();
            int nTotalCnt = arrRbPos.Count;
            for (int n = 0; n < nTotalCnt; n++)
                arrRebarIndex.Add(n);

            T_Int_List arrRbxPos = new T_Int_List();
            int nRbNum = rbCorner.Num + rbMid.Num;
            if (nRbNum <= 0)
                return false;


            // -------------------------------------
            // 滑动穿越获得out的坐标对象是为了让间距等于设计标准
            // -------------------------------------
            RebarStruc rbCheck = rbCorner;
            //上起和下起都是从外到里
            for (int i = 0; i < arrRbPos.Count; i++)
            {
                // FROM LEFT TO RIGHT
                int nIndex = arrRebarIndex[i];
                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale);

                arrRbxPos.Add(arrRebarIndex[i]);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                if (arrRbxPos.Count >= arrRebarIndex.Count)
                    break;

                // FROM RIGHT TO LEFT
                nIndex = arrRebarIndex[arrRebarIndex.Count - i - 1];
                // The right-hand index comes from the identity list, so it lies within arrRbPos.
                // An index outside that range throws.
                if (nIndex > arrRbPos.Count - 1 || nIndex < 0)
                    throw new Exception("LH Rebar index!");

                if (arrRbPos.Count > nIndex)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nIndex], y3, dSteelScale, scale, true);

                // The value recorded here is Count minus the left index, which is one more than
                // the right-hand index just drawn.
                arrRbxPos.Add(arrRebarIndex.Count - arrRebarIndex[i]);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                if (arrRbxPos.Count >= arrRebarIndex.Count)
                    break;


            }

            // The outside-in fill draws left-hand bars with the two-diameter overload and
            // right-hand bars with the single-diameter overload.
            int nLeft = 0;
            int nRight = arrRbPos.Count - 1;
            do
            {
                // #1 FROM LEFT TO RIGHT , First try the spare rebars of Left
                do
                {
                    if (arrRbxPos.Contains(nLeft))
                        nLeft++;
                } while (arrRbxPos.Contains(nLeft));

                if (arrRbPos.Count > nLeft)
                    DrawRebarSection(DA, rbCorner.Dia, rbCheck.Dia, arrRbPos[nLeft], y3, dSteelScale, scale, true);

                arrRbxPos.Add(nLeft);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;

                if (arrRbxPos.Count >= nRbNum)
                    return true;

                // #2 FROM RIGHT TO LEFT
                do
                {
                    if (arrRbxPos.Contains(nRight))
                        nRight--;
                } while (arrRbxPos.Contains(nRight));

                if (nRight < 0)
                    nRight = 0;

                if (arrRbPos.Count > nRight)
                    DrawRebarSection(DA, rbCheck.Dia, arrRbPos[nRight], y3, dSteelScale, scale);

                arrRbxPos.Add(nRight);
                if (arrRbxPos.Count == rbCorner.Num)
                    rbCheck = rbMid;
            } while (arrRbxPos.Count < nRbNum);

            return true;

        }
        #endregion
        #endregion
    }
}
