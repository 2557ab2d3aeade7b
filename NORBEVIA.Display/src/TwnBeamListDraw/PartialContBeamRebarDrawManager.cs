/*
 * Builds the section rebar layer arrays and draws a continuous beam's main rebar as part of a
 * partial class. GetBotRebarSectArray flattens the bottom corner and middle bar lists into one
 * LayerRebarinfo array, and its longer overload adds the separation, anchoring and concrete-grade
 * settings. One DrawMainRebar overload works per beam unit. It finds three vertical guide points,
 * intersects them with the beam's bottom and top edges, then draws the bottom bars and then the
 * top bars. The other overload builds top and bottom ContRebarInfo lists for the whole beam and
 * draws the top list before the bottom one.
 */
using System.Collections.Generic;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        /// 하부 철근 배근 정보를 반환합니다.
        private static RebarSect GetBotRebarSectArray(DBMS.AppDB.DataClass.Rebar.BemSecRebarRec secRebar)
        {
            RebarSect retRes = new RebarSect();

            // The array has one more slot than there are corner-bar layers, because the first
            // layer takes two slots (corner and middle). For example, 3 corner layers give 4
            // slots: slots 0 and 1 for layer 0, and slots 2 and 3 for layers 1 and 2. Both bar
            // lists need at least one entry, and MiddleBar_Bot needs as many entries as
            // CornerBar_Bot.
            int numLayer = secRebar.CornerBar_Bot.Count + 1;
            retRes.Rebar = new LayerRebarinfo[numLayer];

            // When both first-layer bar types share a diameter, their counts are merged into slot
            // 0. For example, 2 corner and 3 middle D22 bars give Count 5 in slot 0.
            if (secRebar.CornerBar_Bot[0].Dia == secRebar.MiddleBar_Bot[0].Dia)
            {
                retRes.Rebar[0].Count = secRebar.CornerBar_Bot[0].Num + secRebar.MiddleBar_Bot[0].Num;
                retRes.Rebar[0].Dia = secRebar.CornerBar_Bot[0].Dia;
                retRes.Rebar[0].Grade = secRebar.CornerBar_Bot[0].Grade;

                // Slot 1 is still filled, with a zero count, so that every layer keeps its two
                // first-layer slots and later layers keep their offsets.
                retRes.Rebar[1].Count = 0;
                retRes.Rebar[1].Dia = secRebar.MiddleBar_Bot[0].Dia;
                retRes.Rebar[1].Grade = secRebar.MiddleBar_Bot[0].Grade;
            }
            else
            {
                retRes.Rebar[0].Count = secRebar.CornerBar_Bot[0].Num;
                retRes.Rebar[0].Dia = secRebar.CornerBar_Bot[0].Dia;
                retRes.Rebar[0].Grade = secRebar.CornerBar_Bot[0].Grade;

                retRes.Rebar[1].Count = secRebar.MiddleBar_Bot[0].Num;
                retRes.Rebar[1].Dia = secRebar.MiddleBar_Bot[0].Dia;
                retRes.Rebar[1].Grade = secRebar.MiddleBar_Bot[0].Grade;
            }

            // Layer i is written to slot i + 1 because of the extra first-layer slot. Corner and
            // middle counts are summed, but only the corner bar's diameter and grade are kept.
            for (int i = 1; i < numLayer - 1; ++i)
            {
                retRes.Rebar[i + 1].Count = secRebar.CornerBar_Bot[i].Num + secRebar.MiddleBar_Bot[i].Num;
                retRes.Rebar[i + 1].Dia = secRebar.CornerBar_Bot[i].Dia;
                retRes.Rebar[i + 1].Grade = secRebar.CornerBar_Bot[i].Grade;
            }

            // These are the defaults. The overload below replaces them with the caller's values.
            retRes.Seperated = false;
            retRes.CanAnchoring = true;

            return retRes;
        }
       
        /// 하부 철근 배근 정보를 반환합니다.
        private static RebarSect GetBotRebarSectArray(DBMS.AppDB.DataClass.Rebar.BemSecRebarRec secRebar, bool seperated, bool possibleConnected, string concGrade)
        {
            // Reuses the layer layout above and only overrides the flags and sets ConcGrade.
            RebarSect retRes = GetBotRebarSectArray(secRebar);

            retRes.Seperated = seperated;
            retRes.CanAnchoring = possibleConnected;
            retRes.ConcGrade = concGrade;

            return retRes;
        }

        /// <summary>
        /// 주 철근을 그립니다.
        /// </summary>
        private bool DrawMainRebar(DrawLib.VCadDrawTool DA, 
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamUnitOutline drawBeam, 
            int index)
        {
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnectUnit connInfo =
                this._contRebarBeamConnect[index];
            DrawMainrebarHelper helper = new DrawMainrebarHelper();
            helper.unitFac = DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
            // The beam layer offset is the outer cover scaled by _dDistScale. The other helper
            // values are fixed drawing lengths and offsets.
            helper.dlay = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.Cover_Outer * this._dDistScale;
            helper.dColLay = 0.0;
            helper.dColLay2 = 0.0;
            helper.dColLayT = 50.0;
            helper.dColLayB = 80.0;
            helper.dColLayStep = 60.0;
            helper.hookLeng = 360.0;
            helper.hookDia = 135.0;
            helper.anchLeng = 1000.0;
            helper.jointLeng = 1000.0;
            helper.dBeamLay = helper.dlay;
            helper.bNormalCase = false;

            const double colBoundaryOffsetDist = 200.0;
            const double offsetDist = 50.0;
            NORBEVIA.MathLib.Point2D[] colBtmCrossUp = new NORBEVIA.MathLib.Point2D[3];
            NORBEVIA.MathLib.Point2D[] colTopCrossDown = new NORBEVIA.MathLib.Point2D[3];
            // There are three guide points. The outer two sit 150 (200 - 50) inside the left and
            // right stirrup start points. The middle one is the midpoint of the top section edge
            // for a normal continuous beam, and of the bottom edge otherwise.
            NORBEVIA.MathLib.Point2D[] colDir = new NORBEVIA.MathLib.Point2D[]
            {
                drawBeam.StrpStart_LD.OffsetX(colBoundaryOffsetDist - offsetDist),
                _bNormalContBeam ?  
                    (drawBeam.MainSect_TL + drawBeam.MainSect_TR) / 2.0 :
                    (drawBeam.MainSect_BL + drawBeam.MainSect_BR) / 2.0,
                drawBeam.StrpStart_RD.OffsetX(-colBoundaryOffsetDist + offsetDist)
            };
            // dirPt3 refers to the same array as colDir, so the clamps below also change colDir.
            NORBEVIA.MathLib.Point2D[] dirPt3 = colDir;

            // A guide point that crosses the main section corner is pulled back to a midpoint. For
            // example, with StrpStart_LD.x = 0 and MainSect_BL.x = 100, the offset point at x =
            // 150 is replaced by the point halfway between the two, at x = 50.
            if (dirPt3[0].x > drawBeam.MainSect_BL.x) dirPt3[0] = (drawBeam.StrpStart_LD + drawBeam.MainSect_BL) / 2.0;
            if (dirPt3[1].x > drawBeam.MainSect_TR.x) dirPt3[1] = (drawBeam.MainSect_TL + drawBeam.MainSect_TR) / 2.0;
            if (dirPt3[2].x < drawBeam.MainSect_BR.x) dirPt3[2] = (drawBeam.StrpStart_RD + drawBeam.MainSect_BR) / 2.0;

            // A vertical line through each guide point is intersected with the beam's bottom edge,
            // from Beam_LD to Beam_RD. The crossings go into colBtmCrossUp, and the call's return
            // value is not checked.
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[0], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LD, 
                drawBeam.Beam_RD,
                out colBtmCrossUp[0]);
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[1], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LD, 
                drawBeam.Beam_RD,
                out colBtmCrossUp[1]);
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[2], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LD,
                drawBeam.Beam_RD,
                out colBtmCrossUp[2]);

            // The same three vertical lines are intersected with the top edge, from Beam_LU to
            // Beam_RU, to give colTopCrossDown.
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[0], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LU,
                drawBeam.Beam_RU,
                out colTopCrossDown[0]);
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[1], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LU,
                drawBeam.Beam_RU,
                out colTopCrossDown[1]);
            NORBEVIA.MathLib.Geo2D.GetLineSegCross(
                new NORBEVIA.MathLib.Line2D(dirPt3[2], NORBEVIA.MathLib.Vector2D.PosYAxis),
                drawBeam.Beam_LU,
                drawBeam.Beam_RU,
                out colTopCrossDown[2]);

            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            NORBEVIA.MathLib.Point2DList[] startRebar;
            // connInfo and drawBeam are passed by ref, so any change the bottom pass makes is seen
            // by the top pass. A failed bottom pass stops the method before the top bars are
            // drawn.
            if (!DrawMainRebar_Bottom(DA, helper, ref connInfo, ref drawBeam,
                index, colBtmCrossUp, out startRebar))
                return false;
            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            // startRebar is an out parameter here too, so it is overwritten with the value from
            // the top pass.
            if (!DrawMainRebar_Top(DA, helper, ref connInfo, ref drawBeam,
                index, colTopCrossDown, out startRebar))
                return false;

            return true;
        }

        /// <summary>
        /// 주 철근을 그립니다.
        /// </summary>
        private bool DrawMainRebar(DrawLib.VCadDrawTool DA)
        {
            DrawMainrebarHelper helper = new DrawMainrebarHelper();
            helper.unitFac = DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
            helper.dlay = DBMS.AppDB.DataClass.ParaManager.Instance.BeamCode.Cover_Outer * this._dDistScale;
            helper.dColLay = 0.0;
            helper.dColLay2 = 0.0;
            helper.dColLayT = 50.0;
            helper.dColLayB = 80.0;
            helper.dColLayStep = 60.0;
            helper.hookLeng = 360.0;
            helper.hookDia = 135.0;
            helper.anchLeng = 1000.0;
            helper.jointLeng = 1000.0;
            helper.dBeamLay = helper.dlay;
            // The second beam layer lies 30 beyond the first, which this overload uses and the
            // per-unit overload leaves unset.
            helper.dBeamLay2 = helper.dBeamLay + 30.0;
            helper.bNormalCase = false;

            RebarSect[] leftRebars;
            RebarSect[] rightRebars;
            // The left arrays feed the bottom list (flag true), and the right arrays feed the top
            // list (flag false).
            this.GetRebarSectArray(_contRebarBeam, out leftRebars, out rightRebars);

            List<double> memberLengthList = this._contRebarBeam.GetMembLengthList();
            List<double> memberHeightList = this._contRebarBeam.GetMembHeightList();

            bool bGirder = this._contRebarBeam.IsGirder;

            List<ContRebarInfo> botInfos = this.GenerateContRebarInfoList(leftRebars, memberLengthList, 
                memberHeightList, true, bGirder, false);
            List<ContRebarInfo> topInfos = this.GenerateContRebarInfoList(rightRebars, memberLengthList, 
                memberHeightList, false, bGirder, false);

            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            // Here the top bars are drawn first. A failure returns false and skips the bottom
            // bars.
            if (!DrawMainRebar(DA, helper, topInfos, false))
                return false;
            SetActiveLayer(DA, LineLayerStyleName_MainRebar);
            if (!DrawMainRebar(DA, helper, botInfos, true))
                return false;

            return true;
        }
    }
}
