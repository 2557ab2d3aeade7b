/*
 * Draws the stirrup, dimension and title parts of one beam in a continuous-beam rebar list, each
 * method taking a drawing tool, the beam's outline geometry and the beam's index into the shared
 * connect-unit list. DrawStirrup reads the beam's left, center and right section bars, draws
 * stirrup ticks or just zone boundaries, then labels the zones with linear dimensions below the
 * beam. DrawDimension adds end dimensions for tension bars that finish early, below and above the
 * beam. DrawBeamTitleSymbol builds a multi-height title from floor, group and section data and
 * places it above the beam; GetFloorName and GetGroupName supply its name parts.
 */
namespace NORBEVIA.Display.TwnBeamListDraw
{
    using System;
    using NORBEVIA.Resource;

    using DrawLib;

    using DBMAS = DBMS.AppDB.DataClass;
    using DBMRBR = DBMS.AppDB.DataClass.Rebar;
    using DBMSCT = DBMS.AppDB.DataClass.Section;
    using NORBEVIA.MathLib;
    using MiviTro.Professional.vdFigures;
    using MiviTro.Geometry;
    using MiviTro.Professional.Constants;

    public partial class PartialContBeamRebarDrawManager
    {
        private bool DrawStirrup(VCadDrawTool DA, DBMRBR.ContRebarBeamUnitOutline drawBeam, int index)
        {
            // The index selects both this connect unit and, through its beam key, the rebar
            // record, so drawBeam and index must describe the same beam.
            DBMRBR.ContRebarBeamConnectUnit currentContRebarBeamConUnit = this._contRebarBeamConnect[index];

            DBMRBR.BeamRebar currentBeamRebar = null;
            // With no rebar record found, nothing is drawn, but true is still returned so the
            // caller carries on with other parts.
            if (false == DBMAS.DBManager.Instance.GetSFBeamRebarByOrigin(DBMRBR.ContRebarBeam.GetBeamKey(currentContRebarBeamConUnit.MyBeamKey), ref currentBeamRebar)) return true;

            DBMRBR.BemSecRebarRec secBarLeft = currentBeamRebar.SecBar_Left as DBMRBR.BemSecRebarRec;
            DBMRBR.BemSecRebarRec secBarCenter = currentBeamRebar.SecBar_Center as DBMRBR.BemSecRebarRec;
            DBMRBR.BemSecRebarRec secBarRight = currentBeamRebar.SecBar_Right as DBMRBR.BemSecRebarRec;

            // Only left against right here; the center bar is folded into this flag after the
            // drawing step.
            bool isSameStirrupRebar = secBarLeft.StirrupBar.Equals(secBarRight.StirrupBar);

            this.SetActiveLayer(DA, LineLayerStyleName_Stirrup);
            double dUnitLengthFactor = DBMAS.ParaManager.Instance.UnitLengthFactor;
            bool isShowStirrup = DBMAS.ParaManager.Instance.BeamCode.ShowStirrup;

            // When stirrups are hidden, only the four zone boundaries are drawn: the start and
            // section edges on each side.
            if (false == isShowStirrup)
            {
                DrawLine(DA, drawBeam.StrpStart_LD, drawBeam.StrpStart_LU);
                DrawLine(DA, drawBeam.StrpStart_RD, drawBeam.StrpStart_RU);
                DrawLine(DA, drawBeam.StrpSect_RD, drawBeam.StrpSect_RU);
                DrawLine(DA, drawBeam.StrpSect_LD, drawBeam.StrpSect_LU);
            }
            else
            {
                Point2D crvPntD = drawBeam.StrpStart_LD;
                Point2D crvPntU = drawBeam.StrpStart_LU;
                // The names are swapped: DY holds the x difference and DX the y difference along
                // the bottom start line, so DX / DY is its slope. Example: LD (0,0) and RD
                // (1000,50) give DY -1000 and DX -50, a slope of 0.05; a spacing of 100 then
                // raises each tick by 5.
                double DY = drawBeam.StrpStart_LD.x - drawBeam.StrpStart_RD.x;
                double DX = drawBeam.StrpStart_LD.y - drawBeam.StrpStart_RD.y;
                double dSpaceDLY = 0;
                double dSpaceDRY = 0;
                double dSpaceDCY = 0;
                // A zero x difference would divide by zero, so the y steps stay 0 and ticks are
                // stepped horizontally only.
                if (DY != 0)
                {
                    dSpaceDLY = secBarLeft.StirrupBar.Space * DX / DY;
                    dSpaceDRY = secBarRight.StirrupBar.Space * DX / DY;
                    dSpaceDCY = secBarCenter.StirrupBar.Space * DX / DY;
                }

                // The positive-spacing guard keeps the while loop from running forever on a zero
                // or negative spacing.
                if (0 < secBarLeft.StirrupBar.Space)
                {
                    // Left zone: ticks march rightward from the left start edge and stop before
                    // the left section edge.
                    while (crvPntD.x < drawBeam.StrpSect_LD.x)
                    {
                        DrawLine(DA, crvPntD, crvPntU);
                        crvPntD.x += secBarLeft.StirrupBar.Space;
                        crvPntU.x += secBarLeft.StirrupBar.Space;
                        crvPntD.y += dSpaceDLY;
                        crvPntU.y += dSpaceDLY;
                    }
                }

                crvPntD = drawBeam.StrpStart_RD;
                crvPntU = drawBeam.StrpStart_RU;

                // Right zone: ticks march leftward from the right start edge, mirroring the left
                // zone, and stop before the right section edge.
                if (0 < secBarRight.StirrupBar.Space)
                {
                    while (drawBeam.StrpSect_RD.x < crvPntD.x)
                    {
                        DrawLine(DA, crvPntD, crvPntU);
                        crvPntD.x -= secBarRight.StirrupBar.Space;
                        crvPntU.x -= secBarRight.StirrupBar.Space;
                        crvPntD.y -= dSpaceDRY;
                        crvPntU.y -= dSpaceDRY;
                    }
                }

                // Center zone ticks are centered by splitting the leftover length evenly between
                // both ends. Example: width 1050 and spacing 200 give 5 full spaces, a remainder
                // of 50, and a first tick 25 in from the left section edge.
                double roundedArea = drawBeam.StrpSect_RD.x - drawBeam.StrpSect_LD.x;
                int stirrupcount = (int)Math.Floor(roundedArea / secBarCenter.StirrupBar.Space);
                double modulus = roundedArea - (stirrupcount * secBarCenter.StirrupBar.Space);
                crvPntD = drawBeam.StrpSect_LD;
                crvPntD.x += modulus / 2;
                crvPntU = drawBeam.StrpSect_LU;
                crvPntU.x += modulus / 2;
                if (0 < secBarCenter.StirrupBar.Space)
                {
                    while (crvPntD.x < drawBeam.StrpSect_RD.x)
                    {
                        DrawLine(DA, crvPntD, crvPntU);
                        crvPntD.x += secBarCenter.StirrupBar.Space;
                        crvPntU.x += secBarCenter.StirrupBar.Space;
                        crvPntD.y += dSpaceDCY;
                        crvPntU.y += dSpaceDCY;
                    }
                }
            }

            // Whether the stirrups are drawn or not, a center bar unlike the end bars gets its
            // own dimension.
            if (isSameStirrupRebar)
            {
                // After this, the flag is true only when left, right and center stirrups are all
                // equal, which selects one whole-beam label instead of per-zone labels.
                isSameStirrupRebar = secBarRight.StirrupBar.Equals(secBarCenter.StirrupBar);
            }

            /// 치수선
            double dScaleForm = 1.0 / this._dScaleForm;
            // The dimension row sits below the bottom baseline, past two separation distances and
            // the column distance (converted by the unit length factor), then lowered by the inner
            // dimension style's LengthC and DistanceD scaled by 1 / _dScaleForm / _dScale.
            double dBaseLine = -(AbsContRebarBeamDraw.SeprateDIst * 2.0 + AbsContRebarBeamDraw.ColumnDist) / dUnitLengthFactor;
            dBaseLine -= DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dScaleForm / _dScale;
            dBaseLine -= DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dScaleForm / _dScale;

            this.SetActiveLayer(DA, LineLayerStyleName_Dim);

            double dSpace = 0d;
            int nCount = 0;
            string strRebar = "";
            string strRebarSpace = "";
            string strDim = "";

            Point2D dimStartPnt;
            Point2D dimEndPnt;

            if (isSameStirrupRebar)
            {
                // Labels take the form count-[legs L ]rebar/spacing, for example "12-2L " followed
                // by the rebar and spacing texts, where the legs part appears only when
                // ShowStirrupLeg is set.
                dSpace = secBarLeft.StirrupBar.Space * DBMAS.ParaManager.Instance.UnitLengthFactor;
                nCount = currentContRebarBeamConUnit.GetStirrupArrangeNumber(secBarLeft, secBarCenter, secBarRight, NORBEVIA.Resource.GlobalCodes.REBAR_TYPE_E.ALL);
                strRebar = DBMAS.ParaManager.Instance.GetCurrentRebar(secBarCenter.StirrupBar.Dia);
                strRebarSpace = DBMAS.ParaManager.GetLengthStringUnitForSpace(dSpace);
                strDim = string.Format("{0}-{1}{2}/{3}", nCount.ToString(),
                    DBMAS.ParaManager.Instance.BeamCode.ShowStirrupLeg ? secBarLeft.StirrupBar.Legs.ToString() + "L " : string.Empty,
                    strRebar, strRebarSpace);
                // With identical stirrups, a single dimension spans the full beam from Beam_LD to
                // Beam_RD, with the count for the whole beam.
                dimStartPnt = new Point2D(drawBeam.Beam_LD.x, this._baseLineBot + dBaseLine);
                dimEndPnt = new Point2D(drawBeam.Beam_RD.x, this._baseLineBot + dBaseLine);
                DrawDimensionLinearWithText(DA, dimStartPnt, dimEndPnt, strDim, 1, DimensionStyleName_Dim, false);
            }
            else
            {
                // Different stirrups get separate left and right labels, each with its own
                // spacing, count and diameter; both share the same y as the single-label case.
                dSpace = secBarLeft.StirrupBar.Space * DBMAS.ParaManager.Instance.UnitLengthFactor;
                nCount = currentContRebarBeamConUnit.GetStirrupArrangeNumber(secBarLeft, secBarCenter, secBarRight, NORBEVIA.Resource.GlobalCodes.REBAR_TYPE_E.LEFT);
                strRebar = DBMAS.ParaManager.Instance.GetCurrentRebar(secBarLeft.StirrupBar.Dia);
                strRebarSpace = DBMAS.ParaManager.GetLengthStringUnitForSpace(dSpace);
                strDim = string.Format("{0}-{1}{2}/{3}", nCount.ToString(),
                    DBMAS.ParaManager.Instance.BeamCode.ShowStirrupLeg ? secBarLeft.StirrupBar.Legs.ToString() + "L " : string.Empty,
                    strRebar, strRebarSpace);
                Point2D StrpStartLDPnt = drawBeam.StrpStart_LD;
                Point2D StrpSectLDPnt = drawBeam.StrpSect_LD;
                // The left label spans from the left start edge to the left section edge.
                dimStartPnt = new Point2D(StrpStartLDPnt.x, this._baseLineBot + dBaseLine);
                dimEndPnt = new Point2D(StrpSectLDPnt.x, this._baseLineBot + dBaseLine);
                dSpace = secBarRight.StirrupBar.Space * DBMAS.ParaManager.Instance.UnitLengthFactor;
                nCount = currentContRebarBeamConUnit.GetStirrupArrangeNumber(secBarLeft, secBarCenter, secBarRight, NORBEVIA.Resource.GlobalCodes.REBAR_TYPE_E.RIGHT);
                strRebar = DBMAS.ParaManager.Instance.GetCurrentRebar(secBarRight.StirrupBar.Dia);
                strRebarSpace = DBMAS.ParaManager.GetLengthStringUnitForSpace(dSpace);
                string strSubDim = string.Format("{0}-{1}{2}/{3}", nCount.ToString(),
                    DBMAS.ParaManager.Instance.BeamCode.ShowStirrupLeg ? secBarRight.StirrupBar.Legs.ToString() + "L " : string.Empty,
                    strRebar, strRebarSpace);
                Point2D StrpSectRDPnt = drawBeam.StrpSect_RD;
                Point2D StrpStartRDPnt = drawBeam.StrpStart_RD;
                // The right label spans from the right section edge to the right start edge.
                Point2D dimSubStartPnt = new Point2D(StrpSectRDPnt.x, this._baseLineBot + dBaseLine);
                Point2D dimSubEndPnt = new Point2D(StrpStartRDPnt.x, this._baseLineBot + dBaseLine);
                DrawDimensionLinearWithText(DA, dimStartPnt, dimEndPnt, strDim, 1, DimensionStyleName_Dim, false);
                DrawDimensionLinearWithText(DA, dimSubStartPnt, dimSubEndPnt, strSubDim, 1, DimensionStyleName_Dim, false);

                // The center zone is labelled only when the connect unit reports a center stirrup
                // section.
                if (currentContRebarBeamConUnit.ExistStirrupCenterSection)
                {
                    Point2D dimSubS = drawBeam.StrpSect_LD;
                    Point2D dimSubT = drawBeam.StrpSect_RD;
                    Point2D dimSubSPnt = new Point2D(dimSubS.x, this._baseLineBot + dBaseLine);
                    Point2D dimSubTPnt = new Point2D(dimSubT.x, this._baseLineBot + dBaseLine);

                    dSpace = secBarCenter.StirrupBar.Space * DBMAS.ParaManager.Instance.UnitLengthFactor;
                    nCount = currentContRebarBeamConUnit.GetStirrupArrangeNumber(secBarLeft, secBarCenter, secBarRight, NORBEVIA.Resource.GlobalCodes.REBAR_TYPE_E.CENTER);
                    strRebar = DBMAS.ParaManager.Instance.GetCurrentRebar(secBarCenter.StirrupBar.Dia);
                    strRebarSpace = DBMAS.ParaManager.GetLengthStringUnitForSpace(dSpace);
                    strDim = string.Format("{0}-{1}{2}/{3}", nCount.ToString(),
                        DBMAS.ParaManager.Instance.BeamCode.ShowStirrupLeg ? secBarLeft.StirrupBar.Legs.ToString() + "L " : string.Empty,
                        strRebar, strRebarSpace);
                    DrawDimensionLinearWithText(DA, dimSubSPnt, dimSubTPnt, strDim, 1, DimensionStyleName_Dim, false);
                }
            }

            // The localized stirrup caption is drawn once, for the first beam only, offset down
            // and left of dimStartPnt, which in both branches is the leftmost dimension start.
            if (index == 0)
            {
                this.SetActiveLayer(DA, TextLayerStyleName_Dim);
                dimStartPnt.y -= (DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dScaleForm / _dScale;
                dimStartPnt.x -= DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dScaleForm / _dScale;
                string text = TC._K("BeamStirrup");
                DrawText(DA, text, dimStartPnt, TextStyleName_Dim, 33);
            }

            return true;
        }

        private bool DrawDimension(VCadDrawTool DA, DBMRBR.ContRebarBeamUnitOutline drawBeam, int index)
        {
            DBMRBR.ContRebarBeamConnectUnit currentContRebarBeamConUnit = this._contRebarBeamConnect[index];

            // Left-end dimensions use dimS and right-end ones dimT; each ends at the main-section
            // corner or the opposite main-section corner according to the topShortRebar flag
            // returned by ExistTensRebarEndFinish.
            Point2D dimS, dimT, dimU, dimV, dimW, dimX, dimEnd;
            dimU = dimV = dimW = dimX = new Point2D();
            bool isObsExistU = false;
            bool isObsExistL = false;
            bool isObsExistSectionU = false;
            bool isObsExistSectionL = false;

            this.SetActiveLayer(DA, LineLayerStyleName_Dim);
            bool topShortRebar;
            double dUnitLengthFactor = DBMAS.ParaManager.Instance.UnitLengthFactor;
            int nMaxCnt = currentContRebarBeamConUnit.MaxCountOfRebarLayer(false);
            double hTextHeight = DA.GetTextHeight(TextStyleName_Dim) / _dScale;
            // Bottom-face dimensions sit the column distance plus two text heights below the
            // beam's bottom corners.
            double dBaseLine = -AbsContRebarBeamDraw.ColumnDist / dUnitLengthFactor - hTextHeight * 2;
            dimS = drawBeam.Beam_LD.OffsetY(dBaseLine);
            dimT = drawBeam.Beam_RD.OffsetY(dBaseLine);
            dimU = drawBeam.MainSect_BL.OffsetY(dBaseLine);
            dimV = drawBeam.MainSect_BR.OffsetY(dBaseLine);
            dimW = drawBeam.OppMainSect_BL.OffsetY(dBaseLine);
            dimX = drawBeam.OppMainSect_BR.OffsetY(dBaseLine);

            // Layers are scanned in order and each flag stops further drawing on its side, so each
            // beam end gets at most one dimension per face, taken from the first layer that
            // reports an early bar end.
            for (int i = 0; i < nMaxCnt; i++)
            {
                if (false == isObsExistU)
                {
                    // A third argument of true is paired with the left end (dimS) and false with
                    // the right end (dimT).
                    if (currentContRebarBeamConUnit.ExistTensRebarEndFinish(false, i, true, out topShortRebar))
                    {
                        dimEnd = topShortRebar ? dimU : dimW;
                        DrawDimensionLinear(DA, dimS, dimEnd, 1, DimensionStyleName_Dim, false);
                        isObsExistU = true;
                    }
                }
                if (false == isObsExistL)
                {
                    if (currentContRebarBeamConUnit.ExistTensRebarEndFinish(false, i, false, out topShortRebar))
                    {
                        dimEnd = topShortRebar ? dimV : dimX;
                        DrawDimensionLinear(DA, dimT, dimEnd, 1, DimensionStyleName_Dim, false);
                        isObsExistL = true;
                    }
                }
            }

            // The top face repeats the scan with the top layer count, a baseline one text height
            // plus the column distance above the top corners, and the last dimension argument set
            // to true.
            nMaxCnt = currentContRebarBeamConUnit.MaxCountOfRebarLayer(true);
            dBaseLine = AbsContRebarBeamDraw.ColumnDist / dUnitLengthFactor + hTextHeight;
            dimS = drawBeam.Beam_LU.OffsetY(dBaseLine);
            dimT = drawBeam.Beam_RU.OffsetY(dBaseLine);
            dimU = drawBeam.MainSect_TL.OffsetY(dBaseLine);
            dimV = drawBeam.MainSect_TR.OffsetY(dBaseLine);
            dimW = drawBeam.OppMainSect_TL.OffsetY(dBaseLine);
            dimX = drawBeam.OppMainSect_TR.OffsetY(dBaseLine);

            for (int i = 0; i < nMaxCnt; i++)
            {
                if (false == isObsExistSectionU)
                {
                    if (currentContRebarBeamConUnit.ExistTensRebarEndFinish(true, i, true, out topShortRebar))
                    {
                        dimEnd = topShortRebar ? dimU : dimW;
                        DrawDimensionLinear(DA, dimS, dimEnd, 1, DimensionStyleName_Dim, true);
                        isObsExistSectionU = true;
                    }
                }
                if (false == isObsExistSectionL)
                {
                    if (currentContRebarBeamConUnit.ExistTensRebarEndFinish(true, i, false, out topShortRebar))
                    {
                        dimEnd = topShortRebar ? dimV : dimX;
                        DrawDimensionLinear(DA, dimT, dimEnd, 1, DimensionStyleName_Dim, true);
                        isObsExistSectionL = true;
                    }
                }
            }

            return true;
        }

        private bool DrawBeamTitleSymbol(VCadDrawTool DA, DBMRBR.ContRebarBeamUnitOutline drawBeam, int index)
        {
            double dUnitLengthFactor = DBMAS.ParaManager.Instance.UnitLengthFactor;

            /// SymbolText

            this.SetActiveLayer(DA, TextLayerStyleName_Title);
            double dTextHeight = DA.GetTextHeight(TextStyleName_Dim);

            // Dimension style distances are turned into drawing units by dividing by both
            // _dScaleForm and _dScale.
            double dist1 = DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD / _dScaleForm / _dScale;
            double dist2 = DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC / _dScaleForm / _dScale;
            double dist3 = DBMAS.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE / _dScaleForm / _dScale;
            double dClr = AbsContRebarBeamDraw.ColumnDist / dUnitLengthFactor * 2;
            double dTitleMaxHeight = dist2 + dist1 * 2 + dist3 + dTextHeight;
            // The title baseline is measured from the bottom corners: beam height, twice the
            // column distance as clearance, and room for one full dimension stack plus a text
            // height.
            double dTitleBaseLine = drawBeam.Beam_LU.y - drawBeam.Beam_LD.y + dClr + dTitleMaxHeight;
            Point2D midPnt = (drawBeam.Beam_LD.OffsetY(dTitleBaseLine) + drawBeam.Beam_RD.OffsetY(dTitleBaseLine)) / 2.0;
            Point2D LeftPnt = drawBeam.Beam_LD.OffsetY(dTitleBaseLine);
            Point2D RightPnt = drawBeam.Beam_RD.OffsetY(dTitleBaseLine);
            // On a sloped beam, the title uses the higher of the two end heights so it clears both
            // ends.
            double dY = LeftPnt.y > RightPnt.y ? drawBeam.Beam_LD.OffsetY(dTitleBaseLine).y : drawBeam.Beam_RD.OffsetY(dTitleBaseLine).y;
            midPnt.y = dY;

            DBMAS.Model.BemEle beamabut = null;
            DBMSCT.BarSection barSection = null;
            // Title data comes from the first element of the beam group at this index: its bar
            // section gives the size, and its unique ID gives the floor.
            int eleID = this._contRebarBeam.GrpContBeamFirstKey(index);
            DBMAS.DBManager.Instance.GetBemEle(eleID, ref beamabut);

            DBMAS.DBManager.Instance.GetBarSection(beamabut.SecID, ref barSection);

            int floorId = DBMAS.Const.GetFloorFromUniqueID(eleID);
            DBMAS.Model.Floor currentfloor = null;
            // If the floor cannot be found, no title is drawn, yet true is still returned.
            if (false == DBMAS.DBManager.Instance.GetFloor(floorId, ref currentfloor)) return true;

            string strFlrName = GetFloorName(floorId, currentfloor);
            string strGrpName = GetGroupName(eleID, currentfloor);
            double dBarW = barSection.GetMaxWidth();
            double dConH = barSection.GetMaxHeight();
            string strSize_W = DBMAS.ParaManager.GetLengthStringUnit(DBMAS.ParaManager.Instance.GetConvertedLength(dBarW));
            string strSize_D = DBMAS.ParaManager.GetLengthStringUnit(DBMAS.ParaManager.Instance.GetConvertedLength(dConH));
            // split[0] and split[1] are both read, so SplitGroupName must return at least two
            // parts.
            string[] split = this.SplitGroupName(strGrpName);
            string strSize = string.Format("{0} ({1}x{2})", split[1], strSize_W, strSize_D);
            // hLength is half the estimated title width, measuring the floor and size parts in the
            // title style and the group part in the group style.
            double hLength = (DA.GetTextWidth(strFlrName + strSize, TextStyleName_Title) +
                DA.GetTextWidth(split[0], TextStyleName_Title_Grp)) / 2 / _dScale;
            // MText height codes draw the group part at 1.25 times and the size part at 0.8 times
            // the style height.
            string SymbolText = string.Format(@"{0}\H1.25x;{1}\H0.8x;{2}", strFlrName, split[0], strSize);
            /// 도각부호의 text
            MiviTro.Professional.vdFigures.vdMText text =
                new vdMText();
            // The MText entity is set up against the document directly and added straight into the
            // active layout's entities, rather than drawn through the helper draw methods.
            text.SetUnRegisterDocument(DA.VdfDocument);
            text.InitializeProperties();
            text.setDocumentDefaults();
            text.Style = DA.VdfDocument.TextStyles.FindName(TextStyleName_Title);
            gPoint symbolPoint =
                new gPoint(
            TransCoordX(midPnt.x),
            TransCoordY(midPnt.y));
            // The insertion point passes through TransCoordX and TransCoordY, with top-left
            // justification at that point.
            text.InsertionPoint = symbolPoint;
            text.TextString = SymbolText;
            text.Height = text.Style.Height;
            text.VerJustify = VdConstVerJust.VdTextVTop;
            text.HorJustify = VdConstHorJust.VdTextHLeft;
            DA.VdfDocument.ActiveLayOut.Entities.AddItem(
                (MiviTro.Professional.vdPrimaries.vdFigure)text);

            // The line under the title spans hLength plus a fixed margin on each side of midPnt
            // and sits a fixed distance below it; both constants are divided by _dScale and
            // multiplied by the unit length factor.
            double sX = hLength + 100 / _dScale * dUnitLengthFactor;
            double sY = -40 / _dScale * dUnitLengthFactor;

            DrawLine(DA, midPnt.Offset(-sX, sY), midPnt.Offset(sX, sY));

            return true;
        }
        /// <summary>
        /// Builds a floor range label: it walks upward from the next floor while each floor's
        /// ReferenceBeamFloorKey points back to flrID. Example: for floor 5, if floors 6 and 7
        /// reference 5 and floor 8 does not (or does not exist), the label is floor 7's name, the
        /// localized TILDE text, then floor 5's name.
        /// </summary>
        private static string GetFloorName(int flrID, DBMAS.Model.Floor currentfloor)
        {
            string retVal = string.Empty;
            int i = flrID + 1;
            DBMAS.Model.Floor nextFloor = null;
            for (; DBMAS.DBManager.Instance.ExistFloor(i); i++)
            {
                DBMAS.DBManager.Instance.GetFloor(i, ref nextFloor);
                if (flrID != nextFloor.ReferenceBeamFloorKey)
                {
                    // On the first floor that does not reference flrID, step back to the last
                    // matching floor and reload it.
                    i -= 1;
                    DBMAS.DBManager.Instance.GetFloor(i, ref nextFloor);
                    break;
                }
            }
            // i equals flrID when floor flrID+1 exists but does not reference it; nextFloor stays
            // null when flrID+1 does not exist. Either way, only the current floor's name is used.
            if (flrID == i || nextFloor == null)
            {
                retVal = currentfloor.Name;
            }
            else
            {
                retVal = nextFloor.Name + TC._K("TILDE") + currentfloor.Name;
            }
            return retVal;
        }

        /// <summary>
        /// Prefers the name of the span that the element maps to on this floor, and falls back to
        /// the beam element's own name.
        /// </summary>
        private static string GetGroupName(int elemKey, DBMAS.Model.Floor floor)
        {
            string retVal = string.Empty;
            if (floor.BemEleBemSpanMap.Contains(elemKey))
            {
                int span_ID = floor.BemEleBemSpanMap[elemKey];
                DBMAS.Model.BemSpan span = null;
                DBMAS.DBManager.Instance.GetBemSpan(span_ID, ref span);
                retVal = span.Name;
            }
            else
            {
                DBMAS.Model.BemEle beam = null;
                DBMAS.DBManager.Instance.GetBemEle(elemKey, ref beam);
                retVal = beam.Name;
            }
            return retVal;
        }
    } //end of class
} //end of namespace
