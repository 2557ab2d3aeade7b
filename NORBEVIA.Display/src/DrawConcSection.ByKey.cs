/*
 * Draws reinforced-concrete section figures for beam spans, columns and braces from their database
 * key alone. Each key-based entry point loads the member, its BarSection and any stored rebar
 * layout through DBManager, and works out the section angle. It then hands these to the
 * lower-level drawing routines of the partial class: DrawBemSpanSec, DrawColSection, and their STP
 * and hoop variants. The xLeft/yCenter overloads first size the rotated section with
 * GetSectioinSize and add dimension spacing, so the figure can be placed by its left edge.
 * Shape-code predicates, a rebar spacing rule and a console trace helper support this work.
 */
using System;
using System.Diagnostics;

using DrawLib;
using MiviTro.Geometry;
using NORBEVIA.MathLib;
using DBManager = DBMS.AppDB.DataClass.DBManager;
using ParaManager = DBMS.AppDB.DataClass.ParaManager;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;

namespace NORBEVIA.Display
{


    public partial class DrawConcSection
    {
        #region Bem SEction

        #region DrawBemSpanSec
        /// <summary>
        /// Bem Span 철근단면도 - 양끝/중앙 단면도 그리기
        /// iPos : 0(양끝1),1(중앙),2(양끝2) - 
        /// </summary>
        public bool DrawBemSpanSec(VCadDrawTool DA, int iBemSpanKey, int iPos,
            double xCenter, double yTop, double dScale)
        {
            BemSpan pBem = null;
            DBManager.Instance.GetBemSpan(iBemSpanKey, ref pBem);

            BeamRebar pBeamRebar = null;
            BarSection pBarSec = null;
            // When no stored beam rebar exists for this span, a default BeamRebar is built from
            // the section's shape, and this branch also loads pBarSec early.
            if (DBManager.Instance.GetSFBeamRebarByOrigin(iBemSpanKey, ref pBeamRebar) != true)
            {
                // 단면에서 Default 생성..
                DBManager.Instance.GetBarSection(pBem.SecID, ref pBarSec);
                pBeamRebar = new BeamRebar(pBarSec.Shape);
            }

            // pBarSec is still null here only when stored rebar was found, so in that case the
            // section is loaded now.
            if (pBarSec == null)
            {
                DBManager.Instance.GetBarSection(pBem.SecID, ref pBarSec);
            }

            BemSecRebarRec partRebar = null;
            // iPos picks the left (0), center (1) or right (2) rebar set. Any other value leaves
            // partRebar null, and it is passed on unchanged. The as-cast also gives null when a
            // set is not a BemSecRebarRec.
            if (iPos == 0)
                partRebar = pBeamRebar.SecBar_Left as BemSecRebarRec;
            else if (iPos == 1)
                partRebar = pBeamRebar.SecBar_Center as BemSecRebarRec;
            else if (iPos == 2)
                partRebar = pBeamRebar.SecBar_Right as BemSecRebarRec;

            // The span's own Angle is used as the section rotation.
            return DrawBemSpanSec(DA, pBarSec, partRebar, pBem, pBem.Angle, xCenter, yTop, dScale);
        }
        #endregion


        /// <summary>
        /// Loads the same span, section and rebar set as DrawBemSpanSec, then draws them through
        /// DrawBemSpanSecSTPBase instead.
        /// </summary>
        public bool DrawBemSpanSecSTP(VCadDrawTool DA, int iBemSpanKey, int iPos,
            double xCenter, double yTop, double dScale)
        {
            BemSpan pBem = null;
            DBManager.Instance.GetBemSpan(iBemSpanKey, ref pBem);

            BeamRebar pBeamRebar = null;
            BarSection pBarSec = null;
            if (DBManager.Instance.GetSFBeamRebarByOrigin(iBemSpanKey, ref pBeamRebar) != true)
            {
                // 단면에서 Default 생성..
                DBManager.Instance.GetBarSection(pBem.SecID, ref pBarSec);
                pBeamRebar = new BeamRebar(pBarSec.Shape);
            }

            if (pBarSec == null)
            {
                DBManager.Instance.GetBarSection(pBem.SecID, ref pBarSec);
            }


            BemSecRebarRec partRebar = null;
            if (iPos == 0)
                partRebar = pBeamRebar.SecBar_Left as BemSecRebarRec;
            else if (iPos == 1)
                partRebar = pBeamRebar.SecBar_Center as BemSecRebarRec;
            else if (iPos == 2)
                partRebar = pBeamRebar.SecBar_Right as BemSecRebarRec;

            // _isModifyMode is cleared before DrawBemSpanSecSTPBase is called; the plain
            // DrawBemSpanSec path does not touch it.
            _isModifyMode = false;
            return DrawBemSpanSecSTPBase(DA, pBarSec, partRebar, pBem, pBem.Angle, xCenter, yTop, dScale);
        }
        #endregion


        #region Col Section

        /// <summary>
        /// Cold Key에 대한 단면도 그리기
        /// </summary>
        public bool DrawColSection(VCadDrawTool DA, int iKey, ColSectPart part, double xCenter, double yTop, double dSecScale)
        {
            BarSection pBarSec = null;
            ColSecRebar secRebar = null;
            double dAngle = 0.0;

            #region column 인경우
            // Keys are classified by IsColumn. Any key that is not a column is treated as a brace,
            // and a failed brace lookup returns false.
            if (DBManager.Instance.IsColumn(iKey) == true)
            {
                Column pCol = null;
                if (DBManager.Instance.GetColumn(iKey, ref pCol) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pCol.SecID, ref pBarSec) != true)
                    return false;

                ColumnRebar pColumnRebar = null;
                // A missing stored column rebar is not an error: secRebar stays null and the
                // section is still drawn.
                if (DBManager.Instance.GetSFColumnRebarByOrigin(iKey, ref pColumnRebar) == true)
                    secRebar = pColumnRebar.SecBar;

                dAngle = pCol.Angle;
            }
            #endregion

            #region Brace 인경우
            else
            {
                Brace pBrace = null;
                if (DBManager.Instance.GetBrace(iKey, ref pBrace) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSec) != true)
                    return false;

                BraceRebar pBraceRebar = null;
                if (DBManager.Instance.GetSFBraceRebarByOrigin(iKey, ref pBraceRebar) == true)
                    secRebar = pBraceRebar.SecBar;

                // Brace angles are shifted by -90 degrees relative to columns; for example, a
                // brace Angle of 120 gives a section angle of 30.
                dAngle = pBrace.Angle - 90;
            }
            #endregion

            return DrawColSection(part, DA, pBarSec, secRebar, dAngle, xCenter, yTop, dSecScale);
        }

        /// <summary>
        /// Uses the same lookup and angle rules as the centered DrawColSection but draws through
        /// DrawColSectionBaseHoop. Unlike the left-anchored hoop overload, it does not reset
        /// _isModifyMode.
        /// </summary>
        public bool DrawColSectionHoop(VCadDrawTool DA, int iKey, ColSectPart part, double xCenter, double yTop, double dSecScale)
        {
            BarSection pBarSec = null;
            ColSecRebar secRebar = null;
            double dAngle = 0.0;

            if (DBManager.Instance.IsColumn(iKey) == true)
            {
                Column pCol = null;
                if (DBManager.Instance.GetColumn(iKey, ref pCol) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pCol.SecID, ref pBarSec) != true)
                    return false;
                
                ColumnRebar pColumnRebar = null;
                if (DBManager.Instance.GetSFColumnRebarByOrigin(iKey, ref pColumnRebar) == true)
                    secRebar = pColumnRebar.SecBar;
                
                dAngle = pCol.Angle;
            }
            else
            {
                Brace pBrace = null;
                if (DBManager.Instance.GetBrace(iKey, ref pBrace) != true)
                    return false;
                
                if (DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSec) != true)
                    return false;
                
                BraceRebar pBraceRebar = null;
                if (DBManager.Instance.GetSFBraceRebarByOrigin(iKey, ref pBraceRebar) == true)
                    secRebar = pBraceRebar.SecBar;
                
                dAngle = pBrace.Angle - 90;
            }

            return DrawColSectionBaseHoop(part, DA, pBarSec, secRebar, dAngle, xCenter, yTop, dSecScale);
        }


        /// <summary>
        /// In this left-anchored overload the caller gives the left edge and vertical center.
        /// dAddBetaAngle is added to the member angle, and for a brace this happens after the -90
        /// shift, so Angle 120 with 15 gives 45.
        /// </summary>
        public bool DrawColSection(VCadDrawTool DA, int iKey, ColSectPart part, double dAddBetaAngle,
            double xLeft, double yCenter, double dSecScale)
        {
            BarSection pBarSec = null;
            ColSecRebar pSecRebar = null;
            double dAngle = 0.0;
            bool bisColumn = false;

            if (DBManager.Instance.IsColumn(iKey) == true)
            {
                bisColumn = true;
                Column pCol = null;
                if (DBManager.Instance.GetColumn(iKey, ref pCol) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pCol.SecID, ref pBarSec) != true)
                    return false;

                ColumnRebar pColumnRebar = null;
                if (DBManager.Instance.GetSFColumnRebarByOrigin(iKey, ref pColumnRebar) == true)
                    pSecRebar = pColumnRebar.SecBar;

                dAngle = pCol.Angle + dAddBetaAngle;
            }
            else
            {
                Brace pBrace = null;
                if (DBManager.Instance.GetBrace(iKey, ref pBrace) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSec) != true)
                    return false;

                BraceRebar pBraceRebar = null;
                if (DBManager.Instance.GetSFBraceRebarByOrigin(iKey, ref pBraceRebar) == true)
                    pSecRebar = pBraceRebar.SecBar;

                dAngle = pBrace.Angle - 90 + dAddBetaAngle;
            }

            // Braces follow the beam list style's dimension visibility, and columns follow the
            // column list style's.
            bool dimVisible = bisColumn ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;
            double dDist = 0.0;
            if (dimVisible)
            {
                // Dimension spacing is the inner dimension's LengthC plus DistanceD, divided by
                // the drawing scale; 5 and 3 at a scale of 0.5 give 16. Without visible dimensions
                // the offset stays 0.
                double dTanslateWidth = 1 / DA.GetDrawingScales();
                dDist = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dTanslateWidth;
            }

            double dH = 0.0, dW = 0.0;
            // GetSectioinSize returns width and height swapped when its rotation check holds, so
            // the offsets below use the extents as drawn.
            GetSectioinSize(pBarSec, dAngle, bisColumn, ref dH, ref dW);

            // Converts the anchor to the center and top that the drawing routine expects, using
            // half the scaled size plus half the dimension spacing. For xLeft 0, dW 600, scale 0.1
            // and dDist 10, xCenter is 35.
            double xCenter = xLeft + dW / 2.0 * dSecScale + dDist / 2;
            double yTop = yCenter + dH / 2.0 * dSecScale + dDist / 2;

            return DrawColSection(part, DA, pBarSec, pSecRebar, dAngle, xCenter, yTop, dSecScale);
        }


        /// <summary>
        /// This left-anchored hoop variant repeats the placement steps of the overload above and
        /// clears _isModifyMode before calling DrawColSectionBaseHoop.
        /// </summary>
        public bool DrawColSectionHoop(VCadDrawTool DA, int iKey, ColSectPart part, double dAddBetaAngle,
            double xLeft, double yCenter, double dSecScale)
        {
            BarSection pBarSec = null;
            ColSecRebar pSecRebar = null;
            double dAngle = 0.0;
            bool bisColumn = false;

            if (DBManager.Instance.IsColumn(iKey) == true)
            {
                bisColumn = true;
                Column pCol = null;
                if (DBManager.Instance.GetColumn(iKey, ref pCol) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pCol.SecID, ref pBarSec) != true)
                    return false;

                ColumnRebar pColumnRebar = null;
                if (DBManager.Instance.GetSFColumnRebarByOrigin(iKey, ref pColumnRebar) == true)
                    pSecRebar = pColumnRebar.SecBar;

                dAngle = pCol.Angle + dAddBetaAngle;
            }
            else
            {
                Brace pBrace = null;
                if (DBManager.Instance.GetBrace(iKey, ref pBrace) != true)
                    return false;

                if (DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSec) != true)
                    return false;

                BraceRebar pBraceRebar = null;
                if (DBManager.Instance.GetSFBraceRebarByOrigin(iKey, ref pBraceRebar) == true)
                    pSecRebar = pBraceRebar.SecBar;

                dAngle = pBrace.Angle - 90 + dAddBetaAngle;
            }

            bool dimVisible = bisColumn ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;
            double dDist = 0.0;
            if (dimVisible)
            {
                double dTanslateWidth = 1 / DA.GetDrawingScales();
                dDist = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dTanslateWidth;
            }

            double dH = 0.0, dW = 0.0;
            GetSectioinSize(pBarSec, dAngle, bisColumn, ref dH, ref dW);

            double xCenter = xLeft + dW / 2.0 * dSecScale + dDist / 2;
            double yTop = yCenter + dH / 2.0 * dSecScale + dDist / 2;

            _isModifyMode = false;
            return DrawColSectionBaseHoop(part, DA, pBarSec, pSecRebar, dAngle, xCenter, yTop, dSecScale);
        }

        #endregion

        #region Normal Beam Section

        #region Is Shape

        /// <summary>
        /// The shape predicates compare exact, case-sensitive codes; a null or unknown code falls
        /// to default and returns false.
        /// </summary>
        public bool IsRCBox(string shape)
        {
            switch (shape)
            {
                case "SB":
                    return true;
                default:
                    return false;
            }
        }


        public bool IsRCCircle(string shape)
        {
            switch (shape)
            {
                case "P":
                case "SR":
                    return true;
                default:
                    return false;
            }
        }


        public bool IsSRCBox(string shape)
        {
            switch (shape)
            {
                case "RBC":
                case "RBO":
                case "RPO":
                case "RPC":
                case "RHB":
                case "EBC":
                case "RH2T":
                case "RHT":
                case "SBSF":
                    return true;
                default:
                    return false;
            }
        }


        public bool IsSRCCircle(string shape)
        {
            switch (shape)
            {
                case "CBO":
                case "CBC":
                case "CPO":
                case "CPC":
                case "CHB":
                case "EPC":
                case "SPSF":
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region bool GetSectioinSize(BarSection barSec, ref double dH, ref double dW)

        /// <summary>
        /// Starts from the section's maximum height and width, refines them by shape, and finally
        /// swaps them for rotated sections; it always returns true.
        /// </summary>
        public bool GetSectioinSize(BarSection barSec, double betaAngle, bool bCol, ref double dH, ref double dW)
        {
            dH = barSec.GetMaxHeight();
            dW = barSec.GetMaxWidth();
            // betaAngle is stored in _betaAngle before GetRotateAngle(bCol) is called at the end
            // of this method.
            _betaAngle = betaAngle;

            switch (barSec.Shape)
            {
                #region RC 사각 / RC원형
                case "SB":
                case "RBO":
                case "RBC":
                case "RPO":
                case "RPC":
                case "RHB":
                case "RH2T":
                case "RHT":
                    // For SType 1, each box extent is taken from the stiffness record as the sum
                    // of the minus and plus distances in that direction.
                    if (barSec.SType == 1)
                    {
                        dH = barSec.SectI.Stiffness.Czm + barSec.SectI.Stiffness.Czp;
                        dW = barSec.SectI.Stiffness.Cym + barSec.SectI.Stiffness.Cyp;
                    }
                    break;
                case "P":
                case "CPO":
                case "CPC":
                case "EPC":
                case "SPSF":
                    // For these round shapes the height is set equal to the width, which is
                    // Size[0] for SType 1 and otherwise the maximum width.
                    if (barSec.SType == 1)
                    {
                        dW = barSec.SectI.Size[0];
                    }
                    dH = dW;
                    break;
                case "SR":
                case "CBO":
                case "CBC":
                case "CHB":
                    if (barSec.SType == 1)
                    {
                        // For this group the SType 1 width comes from Cyp plus Cym rather than
                        // from Size[0].
                        dW = barSec.SectI.Stiffness.Cyp + barSec.SectI.Stiffness.Cym;
                    }
                    dH = dW;
                    break;
               #endregion

                case "L":
                case "C":
                case "H":
                case "B":
                case "T":
                case "UDT":
                case "2C":
                case "2L":
                case "EBC":
                case "SBSF":
                case "2H":
                case "HC1":
                case "HC2":
                case "HT":
                case "2T1":
                case "2T2":
                case "H2T":
                case "WOH":
                case "2CW1":
                case "2CW2":
                case "1CW1":
                case "1CW2":
                case "4L":
                case "HP":
                    int[] iNodeD;
                    double[] dXCoords, dYCoords;
                    // Polygon shapes use the bounding box of their outline points; for x from -100
                    // to 100 and y from 0 to 300, dW is 200 and dH is 300.
                    barSec.GetPoly(out iNodeD, out dXCoords, out dYCoords);
                    DoubleList xCords = new DoubleList(dXCoords);
                    DoubleList yCords = new DoubleList(dYCoords);
                    dW = Math.Abs(xCords.Max - xCords.Min);
                    dH = Math.Abs(yCords.Max - yCords.Min);
                    break;
                // Shapes not listed keep the maximum height and width read at the start.
                default:
                    break;
            }

            double dTempAddBetaAngle = 0;
            dTempAddBetaAngle = GetRotateAngle(bCol);

            // When the rotation counts as 90 degrees, width and height trade places, so dW 300 and
            // dH 500 become dW 500 and dH 300.
            if (IsRotate90(dTempAddBetaAngle))
            {
                double dTemp = dW;
                dW = dH;
                dH = dTemp;
            }
            return true;
        }

        #endregion

        #region private double MainRebarNetSpace(string strDia)

        /// <summary>
        /// Net spacing between main bars is 1.5 times the bar diameter, with a floor of 25;
        /// diameter 13 gives 25 and diameter 22 gives 33. strDia is used as a key into
        /// ParaManager.Instance.Rebars.
        /// </summary>
        private double MainRebarNetSpace(string strDia)
        {
            int dDia = ParaManager.Instance.Rebars[strDia].Dia;
            return Math.Max(25, 1.5 * dDia);
        }

        #endregion
        #endregion

        #region WriteTrace

        /// <summary>
        /// 트레이스 화면에 출력
        /// </summary>
        /// <param name="str"></param>
        public void WriteTrace(string str)
        {
            // A console listener is added only when no trace listener is registered, so existing
            // listeners are left in place.
            if (Trace.Listeners.Count <= 0)
            {
                Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
            }
            Trace.AutoFlush = true; // 자동으로 Flush 될 수 있도록 함
            Trace.Indent();         // Trace에 들여 쓰기
            // Each message ends with the running counter num, which is then incremented, so
            // successive calls are numbered.
            Trace.WriteLine(str + num.ToString());
            num++;
            Trace.Unindent();       // Trace에 들여 쓰기 해제

        }


        #endregion




    }
}
