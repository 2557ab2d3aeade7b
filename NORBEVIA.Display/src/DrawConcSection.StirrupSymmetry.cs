
/*
 * Draws the stirrup (transverse bar) layout of a beam section and the bar-count labels around it.
 * DrawBemSpanSecSTPSymmetry saves the active layer and registers two line layers. For each face it
 * takes the rebar layer holding more bars. It compares the top and bottom counts and draws the
 * stirrups from the bottom or the top, restoring the saved layer before it returns. The
 * DrawRebarText overloads place one text at a fixed converted offset left of the given point,
 * either "count+bar" or two such groups joined by '+'.
 */
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using VDrawI5;
using MiviTro.Geometry;
using NORBEVIA.Display.TwnBeamListDraw;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 보 단면 도면화
    /// </summary>
    public partial class DrawConcSection
    {
        /// <summary>
        /// Falls back to the single-bar overload when both groups use the same diameter or the
        /// second group is empty. For example, 3 and 2 bars of one diameter print as a single label
        /// for 5 bars.
        /// </summary>
        private void DrawRebarText(VCadDrawTool DA, string rebarDia, int rebarCount, string rebarDia2, int rebarCount2, double x, double y)
        {
            if (rebarDia == rebarDia2 || rebarCount2 == 0)
            {
                DrawRebarText(DA, rebarDia, rebarCount + rebarCount2, x, y);
                return;
            }
            // Both groups are printed only when the diameters differ and the second count is
            // non-zero.
            string txtRebarLow = string.Format("{0}{1}+{2}{3}", rebarCount, DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(rebarDia),
                rebarCount2, DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(rebarDia2));
            vdText txt = DA.DrawText(
                txtRebarLow,
                x - DBMS.AppDB.DataClass.ParaManager.Instance.GetConvertedLength(100),
                y,
                PartialContBeamRebarDrawManager.TextStyleName_Dim, 33);
            txt.Height = txt.Height;
        }
        private void DrawRebarText(VCadDrawTool DA, string rebarDia, int rebarCount, double x, double y)
        {
            // A zero count draws nothing, so empty groups leave no label behind.
            if (rebarCount == 0)
                return;
            string txtLen = string.Format("{0}{1}", rebarCount, DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(rebarDia));
            vdText txt = DA.DrawText(
                txtLen,
                x - DBMS.AppDB.DataClass.ParaManager.Instance.GetConvertedLength(100),
                y,
                PartialContBeamRebarDrawManager.TextStyleName_Dim, 33);
            txt.Height = txt.Height;
        }

        /// <summary>
        /// Returns false, with the layer restored, when there is no rebar record or it holds no
        /// bars. Otherwise it returns true, even when the stirrup count is zero or no layout is
        /// found. The CornerBar and MiddleBar lists for each face must have at least one entry, and
        /// a second corner entry needs a matching second middle entry.
        /// </summary>
        protected bool DrawBemSpanSecSTPSymmetry(VCadDrawTool DA, BarSection barSec, BemSecRebarRec rbRec, double xCenter, double yTop, double dScale)
        {
            string layerCurr = DA.GetActiveLayer();

            // 보 폭, 높이 
            double Bw = barSec.GetMaxWidth();
            double Bh = barSec.GetMaxHeight();

            // cScale is the inverse of the drawing scale and is used only to place the section's
            // left and top reference points.
            double cScale = 1 / DA.GetDrawingScales();
            double cScaleR = ParaManager.Instance.BeamListStyle.DiaScale;

            // 보 단면 치수선 위치 결정
            double xCenterSp = this.GetLeftPosition(xCenter, Bw * dScale, cScale, false);
            double yTopSp = this.GetTopPosition(yTop, cScale, false);

            // 보 단면 형상 그리기
            LineLayerStyle llStyle1 = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_List[1];
            // In modify mode both layers use colour 7 instead of the style's colour.
            short colorLayer = this._isModifyMode ? (short)7
                : llStyle1.LineColor;
            DA.AddLayer(llStyle1.Name, llStyle1.LineType_Visable, colorLayer, llStyle1.LineWeight);
            double xLeft = xCenterSp;
            // This is the bottom of the section: the top reference point minus the scaled maximum
            // height.
            double yTopRebarSp = yTopSp - Bh * dScale;
            if (rbRec == null || !rbRec.ExistRebar())
            {
                // The caller's active layer is restored on this early exit as well.
                DA.SetActiveLayer(layerCurr);
                return false;
            }
            LineLayerStyle llStyle2 = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_List[2];
            short colorLayerF = this._isModifyMode ? (short)7
                : llStyle2.LineColor;
            DA.AddLayer(llStyle2.Name, llStyle2.LineType_Visable, colorLayerF, llStyle2.LineWeight);

            if (rbRec.StirrupBar.Legs >= 1)
            {
                int numResultTop = rbRec.CornerBar_Top[0].Num + rbRec.MiddleBar_Top[0].Num;
                int numResultBot = rbRec.CornerBar_Bot[0].Num + rbRec.MiddleBar_Bot[0].Num;
                int numResultTopF = 0; int numResultBotF = 0;
                // The second-layer count stays 0 when a face has only one layer. With non-negative
                // counts, index 1 is then chosen only if it exists and holds strictly more bars;
                // ties keep index 0.
                if (rbRec.CornerBar_Top.Count > 1)
                    numResultTopF = rbRec.CornerBar_Top[1].Num + rbRec.MiddleBar_Top[1].Num;
                if (rbRec.CornerBar_Bot.Count > 1)
                    numResultBotF = rbRec.CornerBar_Bot[1].Num + rbRec.MiddleBar_Bot[1].Num;

                //primary and secondary 관계는 잘 모름. - primary 를 무리 철근 개수가 많은 쪽으로 설정함.
                int numSp = (numResultTop >= numResultTopF) ? numResultTop : numResultTopF;
                int numSpF = (numResultBot >= numResultBotF) ? numResultBot : numResultBotF;

                RebarStruc rebarCrTopSp = (numResultTop >= numResultTopF) ? rbRec.CornerBar_Top[0] : rbRec.CornerBar_Top[1];
                RebarStruc rebarMidTopSp = (numResultTop >= numResultTopF) ? rbRec.MiddleBar_Top[0] : rbRec.MiddleBar_Top[1];
                RebarStruc rebarCrBotSp = (numResultBot >= numResultBotF) ? rbRec.CornerBar_Bot[0] : rbRec.CornerBar_Bot[1];
                RebarStruc rebarMidBotSp = (numResultBot >= numResultBotF) ? rbRec.MiddleBar_Bot[0] : rbRec.MiddleBar_Bot[1];

                T_Int_List pntYsUnderF = new T_Int_List(), pntYsUnderSs = new T_Int_List();
                T_Double_List pos = new T_Double_List();
                // Worked case: the top layers hold 3 and 2 bars, giving numSp = 3 from layer 0.
                // The bottom layers hold 2 and 4, giving numSpF = 4 from layer 1. Since 3 < 4, the
                // stirrups are laid out for 4 bars and drawn from the bottom.
                if (numSp == numSpF)
                {
                    // When top and bottom counts match, the layout is drawn from the bottom, with
                    // the first top corner entry as the top reference. If no layout is found and
                    // there is a single bar, a special one-bar drawing is used.
                    if (this.LocateBeamSTP(numSp, rbRec.StirrupBar.Legs, ref pntYsUnderF) > 0)
                        this.DrawBeamSTPFromBtmWithSize(DA, xLeft, yTopRebarSp, yTopSp, Bw, dScale, cScaleR, rebarCrBotSp, rebarMidBotSp, rbRec.CornerBar_Top[0], pntYsUnderF, ref pos, rbRec.StirrupBar.Dia);
                    else if (numSp == 1)
                        DrawBeamSTPOnlyOne(DA, xLeft, yTopRebarSp, yTopSp, Bw, dScale, cScaleR, rbRec.CornerBar_Top, rbRec.CornerBar_Bot, rbRec); 
                }
                else
                {
                    if (numSp < numSpF)
                    {
                        if (this.LocateBeamSTP(numSpF, rbRec.StirrupBar.Legs, ref pntYsUnderF) > 0)
                            this.DrawBeamSTPFromBtmWithSize(DA, xLeft, yTopRebarSp, yTopSp, Bw, dScale, cScaleR, rebarCrBotSp, rebarMidBotSp, rbRec.CornerBar_Top[0], pntYsUnderF, ref pos, rbRec.StirrupBar.Dia);
                    }
                    else
                    {
                        // When the top holds more bars, its count and chosen bars drive the
                        // layout, drawn from the top. The result goes into a separate list.
                        if (this.LocateBeamSTP(numSp, rbRec.StirrupBar.Legs, ref pntYsUnderSs) > 0)
                            this.DrawBeamSTPFromTopWithSize(DA, xLeft, yTopRebarSp, yTopSp, Bw, dScale, cScaleR, rebarCrTopSp, rebarMidTopSp, rebarCrBotSp, pntYsUnderSs, ref pos, rbRec.StirrupBar.Dia);
                    }
                }
            }
            DA.SetActiveLayer(layerCurr);

            return true;
        }
    }
}
