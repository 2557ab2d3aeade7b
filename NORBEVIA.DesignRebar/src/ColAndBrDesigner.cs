/*
 * Generates automatic rebar layouts for concrete columns and braces and stores them through
 * DBManager. The batch methods walk the columns or braces inside one transaction and pass each ID
 * to Design. Design skips materials whose Type is "S", asks before replacing existing rebar, and
 * dispatches on the bar-section shape to Design_Rectangle or Design_Circle. Both layout methods
 * read the required steel areas and configured bar diameters, bound the main-bar area by
 * reinforcement ratios, and count bars against code limits from RebarCode_In. They then set hoop
 * spacing in two passes, first the end and joint zones and then the body. Initialize loads
 * settings from ParaManager and is rerun by every INST access, which also clears the shared
 * Yes-to-all/No-to-all answers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NORBEVIA.Code;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using Rebar = DBMS.AppDB.DataClass.Rebar;

namespace NORBEVIA.DesgnRebar
{
    /// <summary>
    /// Design of Column and Brace Rebars
    /// </summary>
    public class ColAndBrDesigner
    {
        #region Variables
        
        /// <summary>
        /// Inverse of ParaManager's LimitRebarPercentage; while false, CheckUpdateMainRebarRatio
        /// narrows the configured ratios to the RebarCode_In limits.
        /// </summary>
        private bool _bCanOverrideCodeLimits = true;
        /// <summary>
        /// Passed to the stirrup maximum-spacing rules for both shapes, so it changes the upper
        /// bound applied to every hoop spacing.
        /// </summary>
        private bool _bSeismic;

        /// <summary>
        /// Remembered answers from the replace prompt, shared by all calls until Initialize resets
        /// them. At most one of the two is true, because each prompt branch that sets one clears
        /// the other. While either is set, Design does not show the prompt again.
        /// </summary>
        static private bool bYesAll = false;
        static private bool bNoAll = false;

        /// <summary>
        /// Preferred hoop spacings that GetListHoopSpace snaps to; it reads the last entry as the
        /// largest, so the list must not be empty.
        /// </summary>
        private DBMS.AppDB.DataClass.Types.T_Int_List _spcingList;

        /// <summary>
        /// Backing field for INST; the constructor is protected, so outside code reaches the
        /// designer only through that property.
        /// </summary>
        static private ColAndBrDesigner instance;
        #endregion
        #region constructor

        /// <summary>
        /// Runs Initialize once at construction; INST repeats it on every later access.
        /// </summary>
        protected ColAndBrDesigner()
        {
            Initialize();
        }

        /// <summary>
        /// Resets the remembered prompt answers and reloads the seismic flag, the ratio override
        /// flag and the spacing list, so changes made in ParaManager between runs take effect.
        /// </summary>
        public void Initialize()
        {
            bYesAll = false;
            bNoAll = false;

            _bSeismic = ParaManager.Instance.DuctileDetailing;
            _bCanOverrideCodeLimits = !ParaManager.Instance.LimitRebarPercentage;

            _spcingList = ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList;
        }

        /// <summary>
        /// Creates the single instance on first use; each later read calls Initialize again.
        /// Reading INST between DesignColumn calls therefore clears any Yes-to-all or No-to-all
        /// choice.
        /// </summary>
        static public ColAndBrDesigner INST
        {

            get
            {
                if (instance == null)
                {
                    instance = new ColAndBrDesigner();
                }
                else
                {
                    instance.Initialize();
                }
                return instance;

            }
        }
        #endregion

        #region functions for hot needed
        /// <summary>
        /// Designs each column inside one database transaction. The return value of each per-column
        /// design is ignored, so a Cancel in the prompt skips only that column and the loop goes on
        /// to the next one. The method returns true once the transaction has been committed.
        /// </summary>
        public bool DesignColumn()
        {
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the columns"));

            int iGroupIndex;
            int colID = 0;
            Column entityCol = null;

            iGroupIndex = DBManager.Instance.GetColumnStartPosition();
            // The enumerator signals the end with an index of zero or less; GetColumnNextData
            // advances iGroupIndex by reference and fills colID.
            while (iGroupIndex > 0)
            {
                DBManager.Instance.GetColumnNextData(ref iGroupIndex, ref colID, ref entityCol);
                // Uses the ID overload, which looks the column up again by ID; entityCol is not
                // read here.
                DesignColumn(colID);
            }

            DBManager.Instance.CommitTransaction();
            return true;
        }
        /// <summary>
        /// Same loop as DesignColumn, but over the braces, with the brace iteration calls and a
        /// separate transaction label.
        /// </summary>
        public bool DesignBrace()
        {
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the braces"));

            int iGroupIndex;
            int braceID = 0;
            Brace entityBrace = null;

            iGroupIndex = DBManager.Instance.GetBraceStartPosition();
            while (iGroupIndex > 0)
            {
                DBManager.Instance.GetBraceNextData(ref iGroupIndex, ref braceID, ref entityBrace);
                DesignBrace(braceID);
            }
            DBManager.Instance.CommitTransaction();
            return true;
        }
        #endregion
        #region outside called functions

        /// <summary>
        /// Kind code 1 selects column handling throughout Design and the two layout methods.
        /// </summary>
        public bool DesignColumn(int colID)
        {
            return Design(1, colID);
        }
        /// <summary>
        /// Kind code 2 selects brace handling.
        /// </summary>
        public bool DesignBrace(int braceID)
        {
            return Design(2, braceID);
        }
        /// <summary>
        /// Designs one column (iKind 1) or brace (iKind 2) and stores the result as its rebar
        /// record. It returns false for an unknown kind, a missing entity, a material of type "S",
        /// a Cancel or No answer, or a shape without a layout routine. The remembered
        /// Yes-all/No-all flags let a batch prompt only once.
        /// </summary>
        protected bool Design(int iKind, int entityID)
        {
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                {
                    return false;
                }
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            Material entityMat = null;
            try
            {
                Column entityColumn = null;
                Brace entityBrace = null;
                BarSection entityBarSec = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref entityColumn);
                    DBManager.Instance.GetMaterial(entityColumn.MatID, ref entityMat);
                    // Materials whose Type is "S" are left alone and the method returns false.
                    if (entityMat.Type == "S")
                    {
                        return false;
                    }
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref entityBrace);
                    DBManager.Instance.GetMaterial(entityBrace.MatID, ref entityMat);
                    if (entityMat.Type == "S")
                    {
                        return false;
                    }
                }

                bool rebarExist = false;
                bool bDesignAllowed = true;
                // The replace prompt appears only when no all-answer is remembered and the entity
                // already has rebar. With Yes-all set, the existing rebar is replaced without
                // asking; with No-all set, the method returns false below.
                if (bYesAll == false && bNoAll == false)
                {
                    if (iKind == 1)
                    {
                        if (DBManager.Instance.ExistColumnRebar(entityID))
                        {
                            rebarExist = true;
                            DesignMessageBoxResult result = DesignMessageBox.Show(string.Format(TC._K("WARMSG_COLUMNREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(entityID)), TC._K("WARNING"));

                            if (result == DesignMessageBoxResult.CANCEL)
                            {
                                return false;
                            }
                            else if (result == DesignMessageBoxResult.YES)
                            {
                                bDesignAllowed = true;
                            }
                            else if (result == DesignMessageBoxResult.YESALL)
                            {
                                // Yes-all leaves bDesignAllowed true and suppresses the prompt for
                                // later entities until Initialize runs.
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (result == DesignMessageBoxResult.NO)
                            {
                                bDesignAllowed = false;
                            }
                            else if (result == DesignMessageBoxResult.NOALL)
                            {
                                // No-all makes this entity and every later one in the batch return
                                // false at the bNoAll check.
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                    else
                    {
                        if (DBManager.Instance.ExistBraceRebar(entityID))
                        {
                            rebarExist = true;
                            DesignMessageBoxResult result = DesignMessageBox.Show(string.Format(TC._K("WARMSG_BRACEREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(entityID)), TC._K("WARNING"));

                            if (result == DesignMessageBoxResult.CANCEL)
                            {
                                return false;
                            }
                            else if (result == DesignMessageBoxResult.YES)
                            {
                                bDesignAllowed = true;
                            }
                            else if (result == DesignMessageBoxResult.YESALL)
                            {
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (result == DesignMessageBoxResult.NO)
                            {
                                bDesignAllowed = false;
                            }
                            else if (result == DesignMessageBoxResult.NOALL)
                            {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                }
                
                
                // Catches both a No-all chosen just now and one remembered from an earlier entity.
                if (bNoAll)
                {
                    return false;
                }
                // Reached with bDesignAllowed false only after a No answer. Entities with no
                // existing rebar keep rebarExist false and pass straight through.
                if (rebarExist && !bYesAll && !bDesignAllowed)
                {
                    return false;
                }

                if (iKind == 1)
                {
                    DBManager.Instance.GetBarSection(entityColumn.SecID, ref entityBarSec);
                }
                else
                {
                    DBManager.Instance.GetBarSection(entityBrace.SecID, ref entityBarSec);
                }

                string strArrangeInfo = string.Empty;
                Rebar.ColSecRebar colsecrebar = null;

                // Shape codes "SB" go to the rectangular layout, and "P" and "SR" go to the
                // circular one. Any other shape only gets a warning appended, leaves colsecrebar
                // null, and ends in the return false below.
                switch (entityBarSec.Shape)
                {
                    case "SB":
                        colsecrebar = Design_Rectangle(iKind, entityID, ref strArrangeInfo);
                        break;
                    case "P":
                    case "SR":
                        colsecrebar = Design_Circle(iKind, entityID, ref strArrangeInfo);
                        break;
                    default:
                        {
                            if (iKind == 1)
                            {
                                strArrangeInfo = strArrangeInfo + string.Format("Waring: Column {0} ", entityID) + ConstString.UNDESIGNEDBARSECTION;
                            }
                            else
                            {
                                strArrangeInfo = strArrangeInfo + string.Format("Waring: Brace {0} ", entityID) + ConstString.UNDESIGNEDBARSECTION;
                            }
                        }
                        break;

                }

                // A null result from either layout routine, for example because of a missing floor
                // diameter entry or an unknown bar name, stores nothing.
                if (colsecrebar != null)
                {
                    if (iKind == 1)
                    {
                        Rebar.ColumnRebar colrebar = new Rebar.ColumnRebar();
                        colrebar.ArrangeInfo = strArrangeInfo;
                        colrebar.SecBar = colsecrebar;
                        DBManager.Instance.AddColumnRebar(entityID, colrebar);
                    }
                    else
                    {
                        Rebar.BraceRebar brrebar = new Rebar.BraceRebar();
                        brrebar.ArrangeInfo = strArrangeInfo;
                        brrebar.SecBar = colsecrebar;
                        DBManager.Instance.AddBraceRebar(entityID, brrebar);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // After reporting the exception, the method falls through to return true.
                if (iKind == 1)
                {
                    MessageBoxEx.Show(string.Format("selecting column {0} rebar error, please check :", entityID) + Environment.NewLine + e.ToString());
                }
                else
                {
                    MessageBoxEx.Show(string.Format("selecting brace {0} rebar error, please check :", entityID) + Environment.NewLine + e.ToString());
                }
            }
            return true;
        }


        /// <summary>
        /// Builds a rectangular section layout with 4 corner bars, B-face and H-face middle bars,
        /// and HoopStruc1 hoops. It returns null when the entity or the diameter settings are
        /// missing, or when an exception is caught and reported. Any warnings are appended to
        /// strArrangeInformation, which Design stores as ArrangeInfo.
        /// </summary>
        protected Rebar.ColSecRebar Design_Rectangle(int iKind, int entityID, ref string strArrangeInformation)
        {
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                {
                    return null;
                }
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            string strEntityKind=string.Empty;
            if (iKind == 1)
            {
                strEntityKind = "column";
            }
            else
            {
                strEntityKind = "brace";
            }

            // The floor number is taken from the unique ID and selects the per-floor column
            // diameters below.
            int iEntityFloor = Const.GetFloorFromUniqueID(entityID);
            Floor entityFloor = null;
            DBManager.Instance.GetFloor(iEntityFloor, ref entityFloor);

            //get section
            try
            {
                Column column = null;
                Brace brace = null;
                BarSection barSec = null;
                Rebar.ColumnAs columnAs = null;
                Rebar.BraceAs braceAs = null;

                Rebar.ColSecAsRec colsecAs = null;

                Rebar.ColumnRebar colrebar = null;
                Rebar.BraceRebar brrebar = null;
                Rebar.ColSecRebarRec existingSecBar = null;
                double dBeta = 0;
                int iMatID = 0;
                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref column);
                    DBManager.Instance.GetBarSection(column.SecID, ref barSec);
                    if (!DBManager.Instance.GetColumnAs(entityID, ref columnAs))
                    {
                        columnAs = new Rebar.ColumnAs();
                        columnAs.SecAs = new Rebar.ColSecAsRec();
                    }
                    if (!DBManager.Instance.GetColumnRebar(entityID, ref colrebar))
                    {
                        colrebar = new Rebar.ColumnRebar(barSec.Shape);
                    }

                    // When no stored requirement exists, a fresh ColSecAsRec is used, so every
                    // required area comes from that object's defaults.
                    colsecAs = (Rebar.ColSecAsRec)columnAs.SecAs;
                    existingSecBar = (Rebar.ColSecRebarRec)colrebar.SecBar;

                    dBeta = column.Angle;
                    iMatID = column.MatID;
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref brace);
                    DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
                    if (!DBManager.Instance.GetBraceAs(entityID, ref braceAs))
                    {
                        braceAs = new Rebar.BraceAs();
                        braceAs.SecAs = new Rebar.ColSecAsRec();
                    }
                    if (!DBManager.Instance.GetBraceRebar(entityID, ref brrebar))
                    {
                        brrebar = new Rebar.BraceRebar(barSec.Shape);
                    }

                    colsecAs = (Rebar.ColSecAsRec)braceAs.SecAs;
                    existingSecBar = (Rebar.ColSecRebarRec)brrebar.SecBar;

                    // Brace angles are shifted by 90 degrees relative to columns before the
                    // rotation test.
                    dBeta = brace.Angle - 90d;
                    iMatID = brace.MatID;
                }
                string strMainBarGrade = colsecAs.MainBarGrade;
                string strHoopGrade = colsecAs.HoopGrade;
                double s2 = barSec.GetArea();
                double w = barSec.GetMaxWidth();
                double h = barSec.GetMaxHeight();

                bool bRotate90 = IsRotate90(dBeta);
                double diagonalW = w;
                double diagonalH = h;

                string strMainBarDia = string.Empty, strHoopBarDia1 = string.Empty, strHoopBarDia2 = string.Empty;
                // For columns, the entries at indexes 0, 1 and 2 of the floor's auto-diameter list
                // supply the main bar, the first hoop and the second hoop. A floor with no entry
                // stops the design with null.
                if (iKind == 1)
                {
                    if (!ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(iEntityFloor))
                    {
                        return null;
                    }
                    strMainBarDia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[iEntityFloor][0u];
                    strHoopBarDia1 = ParaManager.Instance.ColumnCode.ColDiameters_Auto[iEntityFloor][1u];
                    strHoopBarDia2 = ParaManager.Instance.ColumnCode.ColDiameters_Auto[iEntityFloor][2u];
                }
                else
                {
                    // For braces, Dia1 serves as both the main-bar and the first-hoop name, and
                    // Dia2 as the second-hoop name.
                    strMainBarDia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    strHoopBarDia1 = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    strHoopBarDia2 = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;

                }
                // Each bar name must exist in the rebar table; its As (bar area) and Dia
                // (diameter, truncated to int) feed the area and spacing calculations.
                if (!ParaManager.Instance.Rebars.Contains(strMainBarDia))
                {
                    return null;
                }
                double mainAs = ParaManager.Instance.Rebars[strMainBarDia].As;
                int mainDia = (int)ParaManager.Instance.Rebars[strMainBarDia].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strHoopBarDia1))
                {
                    return null;
                }
                double hoopAs_B = ParaManager.Instance.Rebars[strHoopBarDia1].As;
                int hoopDia_B = (int)ParaManager.Instance.Rebars[strHoopBarDia1].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strHoopBarDia2))
                {
                    return null;
                }
                double hoopAs_H = ParaManager.Instance.Rebars[strHoopBarDia2].As;
                int hoopDia_H = (int)ParaManager.Instance.Rebars[strHoopBarDia2].Dia;

                //cal section main-rebar requirements
                double As_H = colsecAs.As_H;
                double As_B = colsecAs.As_B;
                double As_Corner = colsecAs.As_Corner;
                // The sum of the required main-bar areas, checked against the section area times
                // the ratio limits.
                double maxMainAs = colsecAs.GetMainBarTotalArea();

                double AsMin_H = As_H;
                double AsMin_B = As_B;
                double AsMin_Corner = As_Corner;


                double maxAsTmp = maxMainAs;

                double dMainBarRatioMin, dMainBarRatioMax;
                // The limits may be narrowed to the RebarCode_In values when code limits cannot be
                // overridden.
                CheckUpdateMainRebarRatio(out dMainBarRatioMin, out dMainBarRatioMax);
                //Max and Min check
                if (Constants.Lessthan(maxMainAs, s2 * dMainBarRatioMin))
                {
                    // The minimum-ratio area replaces the total, for example 160000 mm² × 0.008 =
                    // 1280. In the maximum case maxAsTmp drops below the total, and the face areas
                    // are left as they are because of the check that follows.
                    maxAsTmp = s2 * dMainBarRatioMin;
                    strArrangeInformation = strArrangeInformation + string.Format("Warning: {0} {1}", strEntityKind, entityID)+ ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (Constants.Greaterthan(maxMainAs, s2 * dMainBarRatioMax))
                {
                    maxAsTmp = s2 * dMainBarRatioMax;
                    strArrangeInformation = strArrangeInformation + string.Format("Warning: {0} {1}", strEntityKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }
                
                // Only an increase is distributed, split between the faces in proportion to their
                // lengths. For w = 400, h = 600 and leftAs = 1000, the H face gains 600 and the B
                // face gains 400.
                if (Constants.Greaterthan(maxAsTmp, maxMainAs))
                {
                    double leftAs = maxAsTmp - maxMainAs;

                    AsMin_H += leftAs * diagonalH / (diagonalW + diagonalH); 
                    AsMin_B += leftAs * diagonalW / (diagonalW + diagonalH); 
                }

                // These user hoop totals are not used in the spacing below, which works from
                // As_Hoop_B and As_Hoop_H.
                double UserHoopAs_B = colsecAs.GetHoopTotalArea_B(); //cal section hoop-rebar requirements
                double UserHoopAs_H = colsecAs.GetHoopTotalArea_H(); //cal section hoop-rebar requirements

                int MinLeg = 1;

                Rebar.ColSecRebarRec colsecrebar = new Rebar.ColSecRebarRec(MinLeg);

                int iCover_in = ParaManager.Instance.ColumnCode.Cover_Inner;


                // Code-based bar-count bounds per face, from the bar and hoop diameters, the face
                // length and the inner cover.
                int iMaxAs_H = RebarCode_In.INST.MainRebarMaxNum_Col(mainDia, hoopDia_B, hoopDia_H, (double)diagonalH, iCover_in);
                int iMaxAs_B = RebarCode_In.INST.MainRebarMaxNum_Col(mainDia, hoopDia_B, hoopDia_H, (double)diagonalW, iCover_in);

                int iMinAs_H = RebarCode_In.INST.MainRebarMinNum_Col_Rect(mainDia, hoopDia_B, hoopDia_H, (double)diagonalH, iCover_in);
                int iMinAs_B = RebarCode_In.INST.MainRebarMinNum_Col_Rect(mainDia, hoopDia_B, hoopDia_H, (double)diagonalW, iCover_in);

                // Counts round up to whole bars. For example, AsMin_H = 1000 with mainAs = 314.2
                // gives 3.18, which becomes 4.
                int Corner_NumOfRebarBarshoopDia_B = (int)Math.Ceiling(AsMin_Corner / mainAs);
                int MiddleNumOfRebarBars_H = (int)Math.Ceiling(AsMin_H / mainAs);
                int MiddleNumOfRebarBars_B = (int)Math.Ceiling(AsMin_B / mainAs);

                // Whenever the B count falls below either face's minimum, each face is raised to at
                // least its code count. The maximum check runs second, so it wins if the minimum
                // count exceeds the maximum.
                if (MiddleNumOfRebarBars_B < iMinAs_B || MiddleNumOfRebarBars_B < iMinAs_H)
                {
                    MiddleNumOfRebarBars_B = Math.Max(MiddleNumOfRebarBars_B, iMinAs_B);
                    MiddleNumOfRebarBars_H = Math.Max(MiddleNumOfRebarBars_H, iMinAs_H);

                    strArrangeInformation = strArrangeInformation + string.Format("Waring: {0} {1}", strEntityKind, entityID) + ConstString.MAINBARSPACELIMITATION_MIN;
                }
                if (MiddleNumOfRebarBars_B > iMaxAs_B || MiddleNumOfRebarBars_B > iMaxAs_H)
                {
                    MiddleNumOfRebarBars_B = iMaxAs_B;
                    MiddleNumOfRebarBars_H = iMaxAs_H;

                    strArrangeInformation = strArrangeInformation + string.Format("Waring: {0} {1}", strEntityKind, entityID) + ConstString.MAINBARSPACELIMITATION;
                }
                // Whatever the corner requirement works out to, the layout uses exactly 4 corner
                // bars.
                if (Corner_NumOfRebarBarshoopDia_B != 4)
                {
                    Corner_NumOfRebarBarshoopDia_B = 4;
                }
                int cornerNum = Corner_NumOfRebarBarshoopDia_B;
                int middleNum_h = MiddleNumOfRebarBars_H;
                int middleNum_b = MiddleNumOfRebarBars_B;

                colsecrebar.CornerBar.Grade = strMainBarGrade;
                colsecrebar.CornerBar.Dia = strHoopBarDia1;
                colsecrebar.CornerBar.Num = Corner_NumOfRebarBarshoopDia_B;

                colsecrebar.MiddleBar_B.Grade = strMainBarGrade;
                colsecrebar.MiddleBar_B.Dia = strMainBarDia;
                colsecrebar.MiddleBar_B.Num = MiddleNumOfRebarBars_B;

                colsecrebar.MiddleBar_H.Grade = strMainBarGrade;
                colsecrebar.MiddleBar_H.Dia = strMainBarDia;
                colsecrebar.MiddleBar_H.Num = MiddleNumOfRebarBars_H;


                // The smaller of the main and first-hoop diameters feeds the maximum stirrup
                // spacing rule.
                int dMainMinDia = mainDia < hoopDia_B ? mainDia : hoopDia_B;

                // Pass 1 (bBreak true) sizes the end and joint zones with code rules for those
                // zones. Pass 2 sizes the body. The legs and spacing are recomputed in each pass
                // because spaceMax depends on bBreak.
                for (int pass = 1; pass <= 2; pass++)
                {
                    bool bBreak = (pass == 1);
                    // Uses the shorter side of the section and the seismic flag, so the same
                    // section can get a tighter limit under ductile detailing.
                    double spaceMax = RebarCode_In.INST.StirrupMaxSpace_Col_Rect(dMainMinDia, hoopDia_H, Math.Min(w, h), _bSeismic, bBreak);
                    double spaceMin = hoopDia_H;
                    int iMinLeg_B = RebarCode_In.INST.StirrupMinLegs_Col(mainDia, hoopDia_H, hoopDia_B, middleNum_b, cornerNum, w, iCover_in, iMatID);
                    int iMinLeg_H = RebarCode_In.INST.StirrupMinLegs_Col(mainDia, hoopDia_H, hoopDia_B, middleNum_h, cornerNum, h, iCover_in, iMatID);

                    // Spacing = legs × bar area × 1000 / required area. For 2 legs of 78.5 and
                    // As_Hoop_B = 1.0, this gives 157000 / 1.0 = 157000 ÷ 1000 = 157. A zero
                    // requirement gives infinity, which the clamping below turns into the rounded
                    // maximum.
                    double hoopSpace_B = (iMinLeg_B * hoopAs_H * 1000d) / colsecAs.As_Hoop_B;
                    double hoopSpace_H = (iMinLeg_H * hoopAs_H * 1000d) / colsecAs.As_Hoop_H;
                    // Snaps down to a preferred spacing before the code limits are applied, so the
                    // limits have the last word.
                    hoopSpace_B = GetListHoopSpace(hoopSpace_B);
                    hoopSpace_H = GetListHoopSpace(hoopSpace_H);
                    // Below the minimum (the second-hoop diameter), spacing is raised and rounded
                    // up. Above the maximum, it is rounded down to a multiple of 10; for example,
                    // spaceMax = 187.5 gives 180.
                    if (hoopSpace_B < spaceMin)
                    {
                        hoopSpace_B = Math.Ceiling(spaceMin);
                    }
                    else if (hoopSpace_B > spaceMax)
                    {
                        hoopSpace_B = Math.Floor(spaceMax / 10) * 10;
                    }

                    if (hoopSpace_H < spaceMin)
                    {
                        hoopSpace_H = Math.Ceiling(spaceMin);
                    }
                    else if (hoopSpace_H > spaceMax)
                    {
                        hoopSpace_H = Math.Floor(spaceMax / 10) * 10;
                    }

                    // One spacing serves both directions, so the tighter face controls.
                    double hoopSpace = Math.Min(hoopSpace_B, hoopSpace_H);

                    // Hoops are filled only when HoopBar is exactly HoopStruc1; GetType equality
                    // rejects subclasses.
                    if (colsecrebar.HoopBar.GetType() == typeof(Rebar.HoopStruc1))
                    {
                        Rebar.HoopStruc1 hr = (Rebar.HoopStruc1)colsecrebar.HoopBar;

                        // Both ends share the same diameter, spacing and legs. The joint zone
                        // copies them but uses the next listed bar size from GetNextDia.
                        if (pass == 1)
                        {
                            hr.Grade = strHoopGrade;
                            hr.Dia_EndI = strHoopBarDia2;
                            hr.Space_EndI = (int)hoopSpace;
                            hr.Legs_B_EndI = iMinLeg_B;
                            hr.Legs_H_EndI = iMinLeg_H;

                            hr.Dia_EndJ = strHoopBarDia2;
                            hr.Space_EndJ = (int)hoopSpace;
                            hr.Legs_B_EndJ = iMinLeg_B;
                            hr.Legs_H_EndJ = iMinLeg_H;

                            hr.Dia_Jnt = GetNextDia(hr.Dia_EndI);
                            hr.Space_Jnt = hr.Space_EndI;
                            hr.Legs_B_Jnt = hr.Legs_B_EndI;
                            hr.Legs_H_Jnt = hr.Legs_H_EndI;
                        }
                        else
                        {
                            // The second pass writes the body hoop values with the bBreak = false
                            // limits.
                            hr.Dia = strHoopBarDia2;
                            hr.Space = (int)hoopSpace;
                            hr.Legs_B = iMinLeg_B;
                            hr.Legs_H = iMinLeg_H;
                        }
                    }
                }

                // The existing rebar and the rotation flag read above do not affect the returned
                // layout.
                return colsecrebar;


            }
            catch (Exception e)
            {
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", strEntityKind, entityID) + Environment.NewLine + e.ToString());
            }
            // Reached only after an exception has been reported in a message box.
            return null;



        }



        /// <summary>
        /// Builds a circular section layout with one ring of main bars and HoopStruc6 hoops. It
        /// follows the same lookups, ratio checks and two-pass hoop sizing as the rectangular
        /// version, but it uses one hoop diameter, a fixed two-leg factor and only a minimum bar
        /// count.
        /// </summary>
        protected Rebar.ColSecRebar Design_Circle(int iKind, int entityID, ref string strArrangeInformation)
        {
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                {
                    return null;
                }
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            string strEntityKind = string.Empty;
            if (iKind == 1)
            {
                strEntityKind = "column";
            }
            else
            {
                strEntityKind = "brace";
            }

            int iEntityFloor = Const.GetFloorFromUniqueID(entityID);
            Floor entityFloor = null;
            DBManager.Instance.GetFloor(iEntityFloor, ref entityFloor);


            //get section
            try
            {
                
                Column column = null;
                Brace brace = null;
                BarSection barSec = null;
                Rebar.ColumnAs columnAs = null;
                Rebar.BraceAs braceAs = null;

                Rebar.ColSecAsCircle colsecAs = null;

                Rebar.ColumnRebar colrebar = null;
                Rebar.BraceRebar brrebar = null;
                Rebar.ColSecRebarCircle existingSecBar = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref column);
                    DBManager.Instance.GetBarSection(column.SecID, ref barSec);
                    if (!DBManager.Instance.GetColumnAs(entityID, ref columnAs))
                    {
                        // A missing requirement here is created from the section shape, unlike the
                        // rectangular path, which builds a ColSecAsRec directly.
                        columnAs = new Rebar.ColumnAs(barSec.Shape);
                    }
                    if (!DBManager.Instance.GetColumnRebar(entityID, ref colrebar))
                    {
                        colrebar = new Rebar.ColumnRebar(barSec.Shape);
                    }
                    colsecAs = (Rebar.ColSecAsCircle)columnAs.SecAs;
                    existingSecBar = (Rebar.ColSecRebarCircle)colrebar.SecBar;
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref brace);
                    DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
                    if (!DBManager.Instance.GetBraceAs(entityID, ref braceAs))
                    {
                        braceAs = new Rebar.BraceAs(barSec.Shape);
                    }
                    if (!DBManager.Instance.GetBraceRebar(entityID, ref brrebar))
                    {
                        brrebar = new Rebar.BraceRebar(barSec.Shape);
                    }
                    colsecAs = (Rebar.ColSecAsCircle)braceAs.SecAs;
                    existingSecBar = (Rebar.ColSecRebarCircle)brrebar.SecBar;
                }

                // For columns only the floor list entries at indexes 0 and 2 are read; index 1,
                // the first hoop, plays no part in circular sections.
                string strMainBarGrade = colsecAs.MainBarGrade;
                string strHoopGrade = colsecAs.HoopGrade;
                double s2 = barSec.GetArea();

                string strMainBarDia = string.Empty, strHoopBarDia2 = string.Empty;
                if (iKind == 1)
                {
                    if (!ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(iEntityFloor))
                    {
                        return null;
                    }
                    strMainBarDia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[iEntityFloor][0u];
                    strHoopBarDia2 = ParaManager.Instance.ColumnCode.ColDiameters_Auto[iEntityFloor][2u];
                }
                else
                {
                    strMainBarDia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    strHoopBarDia2 = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;
                }
                if (!ParaManager.Instance.Rebars.Contains(strMainBarDia))
                {
                    return null;
                }
                double mainAs = ParaManager.Instance.Rebars[strMainBarDia].As;
                int mainDia = (int)ParaManager.Instance.Rebars[strMainBarDia].Dia;

                if (!ParaManager.Instance.Rebars.Contains(strHoopBarDia2))
                {
                    return null;
                }
                double hoopAs = ParaManager.Instance.Rebars[strHoopBarDia2].As;
                int hoopDia = (int)ParaManager.Instance.Rebars[strHoopBarDia2].Dia;

                //cal section main-rebar requirements
                double maxMainAs = colsecAs.GetMainBarTotalArea();

                double dMainBarRatioMin = ParaManager.Instance.ColumnCode.MainBarRo_Min;
                double dMainBarRatioMax = ParaManager.Instance.ColumnCode.MainBarRo_Max;

                // The out parameters overwrite the values just read, so the ratios come entirely
                // from CheckUpdateMainRebarRatio.
                CheckUpdateMainRebarRatio(out dMainBarRatioMin, out dMainBarRatioMax);
                double maxAsTmp = maxMainAs;
                //Max and Min check
                if (maxMainAs < s2 * dMainBarRatioMin)
                {
                    // Unlike the rectangular path, maxAsTmp directly sets the bar count below, so
                    // the maximum-ratio case can also reduce the count.
                    maxAsTmp = s2 * dMainBarRatioMin;
                    strArrangeInformation = strArrangeInformation + string.Format("Warning: {0} {1}", strEntityKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (maxMainAs > s2 * dMainBarRatioMax)
                {
                    maxAsTmp = s2 * dMainBarRatioMax;
                    strArrangeInformation = strArrangeInformation + string.Format("Warning: {0} {1}", strEntityKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                // The required hoop area per unit length; a zero value sends the spacing to
                // infinity and then to the rounded maximum.
                double UserHoopAs = colsecAs.As_Hoop; //cal section hoop-rebar requirements

                // Passed to the ColSecRebarCircle constructor.
                int MinLeg = 6;

                Rebar.ColSecRebarCircle colsecrebar = new Rebar.ColSecRebarCircle(MinLeg);

                double diameter = barSec.GetMaxWidth();
                int iCover_in = ParaManager.Instance.ColumnCode.Cover_Inner;
                // The minimum count depends on the section diameter, the bar sizes and the cover;
                // no maximum count is applied to circles.
                int iMinAs = RebarCode_In.INST.MainRebarMinNum_Col_Circle(barSec.GetMaxWidth(), mainDia, hoopDia, iCover_in);

                // Rounding to 3 decimals before Ceiling keeps tiny floating errors from adding a
                // bar. For example, 2513.2741 / 314.159 = 8.0000002 rounds to 8.000 and stays 8,
                // instead of becoming 9.
                int MiddleNum = (int)Math.Ceiling(Math.Round(maxAsTmp / mainAs,3));
                if (MiddleNum < iMinAs)
                {
                    MiddleNum = iMinAs;
                }

                colsecrebar.MainBar.Grade = strMainBarGrade;
                colsecrebar.MainBar.Dia = strMainBarDia;
                colsecrebar.MainBar.Num = MiddleNum;

                // Pass 1 sets the end and joint zones and pass 2 the body, as in the rectangular
                // design. The minimum spacing here comes from a code rule instead of the bar
                // diameter.
                for (int pass = 1; pass <= 2; pass++)
                {
                    bool bBreak = (pass == 1);
                    double spaceMax = RebarCode_In.INST.StirrupMaxSpace_Col_Cicle(diameter, iCover_in, mainDia, _bSeismic, bBreak);
                    double spaceMin = RebarCode_In.INST.StirrupMinSpace_Col_Circle(hoopDia);

                    // Two legs are assumed: 2 × 78.5 × 1000 / 1.0 = 157000, scaled by the required
                    // area. The snapping and clamping then match the rectangular routine.
                    double hoopSpace = (2 * hoopAs * 1000d) / UserHoopAs;
                    hoopSpace = GetListHoopSpace(hoopSpace);
                    if (hoopSpace < spaceMin)
                    {
                        hoopSpace = Math.Ceiling(spaceMin);
                    }
                    else if (hoopSpace > spaceMax)
                    {
                        hoopSpace = Math.Floor(spaceMax / 10) * 10;
                    }

                    // Values are written only when HoopBar's exact type is HoopStruc6.
                    if (colsecrebar.HoopBar.GetType() == typeof(Rebar.HoopStruc6))
                    {
                        Rebar.HoopStruc6 hr = (Rebar.HoopStruc6)colsecrebar.HoopBar;

                        if (pass == 1)
                        {
                            hr.Grade = strHoopGrade;
                            hr.Dia_EndI = strHoopBarDia2;
                            hr.Space_EndI = (int)hoopSpace;
                            hr.Dia_EndJ = strHoopBarDia2;
                            hr.Space_EndJ = (int)hoopSpace;
                            hr.Dia_Jnt = GetNextDia(hr.Dia_EndI);
                            hr.Space_Jnt = hr.Space_EndI;
                        }
                        else
                        {
                            hr.Dia = strHoopBarDia2;
                            hr.Space = (int)hoopSpace;
                        }
                    }
                }
                return colsecrebar;


            }
            catch (Exception e)
            {
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", strEntityKind, entityID) + Environment.NewLine + e.ToString());
            }
            return null;



        }

        /// <summary>
        /// Snaps a spacing down to the preferred list. With [100, 150, 200], 170 becomes 150, 150
        /// stays 150, and 80 stays 80 because nothing lies below it. Values above the last entry
        /// are instead floored to a multiple of 50, so 260 becomes 250.
        /// </summary>
        private double GetListHoopSpace(double space)
        {
            double retSpace = space;
            int count = _spcingList.Count;
            // The last entry is treated as the upper bound, which matches the list being
            // ascending; an empty list would fail this index.
            double maxSpace = _spcingList[count - 1];
            if (space > maxSpace)
            {
                retSpace = (Math.Floor(space / 50)) * 50;
            }
            else
            {
                // Finds the first entry larger than the value and returns the entry before it. A
                // value equal to or above every entry, up to the maximum, is returned unchanged.
                for (int i = 0; i < count; i++)
                {
                    if (retSpace < _spcingList[i])
                    {
                        retSpace = (i - 1) > -1 ? _spcingList[i - 1] : retSpace;
                        break;
                    }
                }
            }
            return retSpace;
        }

        /// <summary>
        /// Returns the next size after strDia in the current rebar list, converted to its neutral
        /// name. For list [a, b, c], b yields c, and the last size c yields itself. A name not
        /// found gives index -1, so a non-empty list returns its first entry.
        /// </summary>
        private string GetNextDia(string strDia)
        {
            string strDiaNeutral = ParaManager.Instance.GetNeutralRebar(strDia);
            string strDiaCurrent = ParaManager.Instance.GetCurrentRebar(strDia);

            ArrayList currentRebarList = ParaManager.Instance.GetCurrentRebarList();

            // Matching is done on current names, so the input is converted first; the result is
            // converted back to a neutral name.
            int iIndex = currentRebarList.IndexOf(strDiaCurrent);

            // Also covers an empty list, where Count is 0 and iIndex + 1 is 0.
            if (currentRebarList.Count <= iIndex + 1)
            {
                return ParaManager.Instance.GetNeutralRebar(strDia);
            }
            else
            {
                return ParaManager.Instance.GetNeutralRebar((string)currentRebarList[iIndex + 1]);
            }
        }
        #endregion

        #region check section rebar

        public bool CheckSectionRebar(BarSection barSec, Rebar.ColSecRebar colsecrebar, ref string strWarning)
        {
            return true;
        }
        #endregion
        #region functions used internal

        /// <summary>
        /// True when the angle lies within 45 degrees of 0 or 180, after folding by 180. For
        /// example, -30 gives 30 (true), 100 gives 100 (false), and 200 gives 20 (true).
        /// </summary>
        private bool IsRotate90(double betaAngle)
        {
            double dBetaAngle90 = 0;
            // The C# % keeps the sign of the dividend, so Abs is needed to fold negative angles.
            double dReducedAngle = Math.Abs(betaAngle % 180d);
            if (Constants.EqualLessthan(dReducedAngle, 45d) || Constants.EqualGreaterthan(dReducedAngle, 135d))
            {
                dBetaAngle90 = -90d;
            }
            else
            {
                dBetaAngle90 = 0;
            }

            return dBetaAngle90.Equals(-90d);
        }
        /// <summary>
        /// Returns the configured minimum and maximum main-bar ratios. When overriding code limits
        /// is not allowed, the minimum is raised to at least the code minimum and the maximum
        /// lowered to at most the code maximum. For example, a configured 0.004 with a code minimum
        /// of 0.008 becomes 0.008.
        /// </summary>
        private void CheckUpdateMainRebarRatio(out double dMainBarRatioMin, out double dMainBarRatioMax)
        {
            dMainBarRatioMin = ParaManager.Instance.ColumnCode.MainBarRo_Min;
            dMainBarRatioMax = ParaManager.Instance.ColumnCode.MainBarRo_Max;
            if (!_bCanOverrideCodeLimits)
            {
                dMainBarRatioMin = dMainBarRatioMin < RebarCode_In.INST.MainRebarMinRatio_Col() ? RebarCode_In.INST.MainRebarMinRatio_Col() : dMainBarRatioMin;
                dMainBarRatioMax = dMainBarRatioMax > RebarCode_In.INST.MainRebarMaxRatio_Col() ? RebarCode_In.INST.MainRebarMaxRatio_Col() : dMainBarRatioMax;
            }
        }
        #endregion
    }
}
