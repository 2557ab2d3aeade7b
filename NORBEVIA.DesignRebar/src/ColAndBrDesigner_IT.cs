/*
 * Automatically arranges longitudinal bars and hoops for concrete columns and braces, then raises
 * stored column reinforcement to code minimums. DesignColumn and DesignBrace walk every entity
 * with a position cursor inside one database transaction and call Design for each. Design skips
 * material type "S", asks whether to replace existing rebar, and sends the entity to
 * Design_Rectangle or Design_Circle by section shape. Those routines turn the stored required
 * areas into bar counts and hoop spacings, using RebarCode limits and the preferred spacing list.
 * The static yes-all and no-all flags carry the user's answer across entities and are cleared each
 * time INST is read. After all columns are designed, ApplyLimitation opens its own transaction and
 * raises hoop diameters, bar counts, legs and spacings of rectangular RC columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.Code;
using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.DesgnRebar
{
    /// <summary>
    /// 柱与支撑的自动配筋程序类.
    /// </summary>
    public class ColAndBrDesigner_IT
    {
        #region Static Data

        /// <summary>
        /// 单例类
        /// </summary>
        private static ColAndBrDesigner_IT instance;

        /// <summary>
        /// 是否全部选择
        /// </summary>
        private static bool bYesAll;

        /// <summary>
        /// 是否全部不选择
        /// </summary>
        private static bool bNoAll;

        /// <summary>
        /// 柱箍筋间距列表
        /// </summary>
        private T_Int_List _spcingList;

        #endregion Static Data

        /// <summary>
        /// 将构造函数设置为protected。
        /// </summary>
        protected ColAndBrDesigner_IT()
        {
            // Initialize also runs here, so a new instance starts with both answer flags cleared
            // and the spacing list loaded.
            Initialize();
        }

        #region member function

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // The two flags are static, so clearing them here also drops any YESALL or NOALL
            // answer kept from an earlier run.
            bYesAll = false;
            bNoAll = false;
            // The list is re-read from preferences on every Initialize. GetListHoopSpace treats
            // the last element as the largest and scans the entries in order, so it expects an
            // ascending list with at least one entry.
            _spcingList = ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList;
        }

        /// <summary>
        /// 构建唯一实例.
        /// </summary>
        public static ColAndBrDesigner_IT INST
        {
            get
            {
                // On every read after the first, Initialize runs again. Fetching INST at the start
                // of an operation therefore resets the remembered answers, but a caller that keeps
                // a reference across runs does not get that reset.
                if (instance == null)
                    instance = new ColAndBrDesigner_IT();
                else
                    instance.Initialize();

                return instance;
            }
        }

        /// <summary>
        /// 设计柱
        /// </summary>
        /// <returns></returns>
        public bool DesignColumn()
        {
            // All columns are designed inside this one transaction, so their new rebars are
            // committed together.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the columns"));

            int pPos;
            int colID = 0;
            Column pColumn = null;

            // GetColumnNextData fills colID and advances pPos, and the loop ends once the position
            // is no longer positive. A start position of zero or less means there are no columns,
            // and the loop body never runs.
            pPos = DBManager.Instance.GetColumnStartPosition();
            while (pPos > 0)
            {
                DBManager.Instance.GetColumnNextData(ref pPos, ref colID, ref pColumn);
                // The result of each single design is ignored, so a skipped or failed column does
                // not stop the loop. A CANCEL answer sets neither flag, so the next column that
                // has rebar prompts again.
                DesignColumn(colID);
            }

            // The transaction is committed before ApplyLimitation, because ApplyLimitation begins
            // a transaction of its own.
            DBManager.Instance.CommitTransaction();

            // The limitation pass covers every column key in the database. This includes columns
            // the user chose not to redesign, whose stored rebar can still be raised to the
            // minimums.
            ApplyLimitation();

            return true;
        }

        /// <summary>
        /// 设计支撑
        /// </summary>
        /// <returns></returns>
        public bool DesignBrace()
        {
            // Braces follow the same cursor loop as columns, but no limitation pass runs
            // afterwards.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the braces"));

            int pPos;
            int braceID = 0;
            Brace pBrace = null;

            // The loop stops when the cursor position drops to zero or below. DesignBrace with an
            // ID runs the shared design for each brace.
            pPos = DBManager.Instance.GetBraceStartPosition();
            while (pPos > 0)
            {
                DBManager.Instance.GetBraceNextData(ref pPos, ref braceID, ref pBrace);
                DesignBrace(braceID);
            }

            DBManager.Instance.CommitTransaction();

            return true;
        }

        /// <summary>
        /// 设计柱
        /// </summary>
        /// <param name="colID">柱ID</param>
        /// <returns></returns>
        public bool DesignColumn(int colID)
        {
            // Kind code 1 selects the column branches in Design, Design_Rectangle and
            // Design_Circle.
            return Design(1, colID);
        }

        /// <summary>
        /// 设计支撑
        /// </summary>
        /// <param name="braceID">支撑ID</param>
        /// <returns></returns>
        public bool DesignBrace(int braceID)
        {
            // Kind code 2 selects the brace branches. Any other code makes Design return false.
            return Design(2, braceID);
        }

        /// <summary>
        /// 设计柱或支撑
        /// </summary>
        /// <param name="iKind">1:柱 2:支撑</param>
        /// <param name="entityID">构件ID</param>
        /// <returns></returns>
        protected bool Design(int iKind, int entityID)
        {
            // An unknown kind or a missing entity returns false before anything is read from the
            // database.
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                    return false;
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                    return false;
            }
            else
                return false;

            //Get Column Section Information
            try
            {
                Material pMat = null;
                Column pColumn = null;
                Brace pBrace = null;
                BarSection pBarSection = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref pColumn);
                    DBManager.Instance.GetMaterial(pColumn.MatID, ref pMat);

                    // An entity whose material type is "S" gets no arrangement and reports false.
                    if (pMat.Type == "S") return false;
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref pBrace);
                    DBManager.Instance.GetMaterial(pBrace.MatID, ref pMat);

                    if (pMat.Type == "S") return false;
                }

                // bConfirm records that a prompt was shown because rebar already exists.
                // bReAutoRebar holds the answer for this entity only.
                bool bConfirm = false;
                bool bReAutoRebar = true;
                // The prompt appears only while neither flag is set. After YESALL or NOALL, later
                // entities skip the prompt until Initialize clears the flags.
                if (bYesAll == false && bNoAll == false)
                {
                    if (iKind == 1)
                    {
                        if (DBManager.Instance.ExistColumnRebar(entityID))
                        {
                            bConfirm = true;
                            // The warning text comes from a resource key and is filled with the
                            // entity number derived from the unique ID.
                            DesignMessageBoxResult result = DesignMessageBox.Show(string.Format(TC._K("WARMSG_COLUMNREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(entityID)), TC._K("WARNING"));

                            // CANCEL skips only this entity and leaves both flags unchanged.
                            if (result == DesignMessageBoxResult.CANCEL) return false;

                            if (result == DesignMessageBoxResult.YES)
                                bReAutoRebar = true;
                            else if (result == DesignMessageBoxResult.YESALL)
                            {
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (result == DesignMessageBoxResult.NO)
                                bReAutoRebar = false;
                            else if (result == DesignMessageBoxResult.NOALL)
                            {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                    else
                    {
                        if (DBManager.Instance.ExistBraceRebar(entityID))
                        {
                            bConfirm = true;
                            DesignMessageBoxResult result = DesignMessageBox.Show(string.Format(TC._K("WARMSG_BRACEREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(entityID)), TC._K("WARNING"));

                            if (result == DesignMessageBoxResult.CANCEL) return false;

                            if (result == DesignMessageBoxResult.YES)
                                bReAutoRebar = true;
                            else if (result == DesignMessageBoxResult.YESALL)
                            {
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (result == DesignMessageBoxResult.NO)
                                bReAutoRebar = false;
                            else if (result == DesignMessageBoxResult.NOALL)
                            {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                }

                // Once NOALL is chosen, this entity and every later one return false here, even
                // entities that have no existing rebar.
                if (bNoAll) return false;

                // Example: existing rebar and the answer NO give bConfirm true, bYesAll false and
                // bReAutoRebar false, so the entity is skipped. YES and YESALL go on. Entities
                // without existing rebar have bConfirm false and always go on.
                if (bConfirm && bYesAll == false && bReAutoRebar == false) return false;

                if (iKind == 1)
                {
                    DBManager.Instance.GetBarSection(pColumn.SecID, ref pBarSection);
                }
                else
                {
                    DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSection);
                }

                string strArrangeInformation = string.Empty;
                ColSecRebar pColumnRebar = null;

                // SHAPE_SB uses the rectangular arrangement, and SHAPE_P and SHAPE_SR use the
                // circular one. Any other shape only appends a warning and leaves pColumnRebar
                // null, so Design returns false below.
                switch (pBarSection.Shape)
                {
                    case BarSectionShape.SHAPE_SB:
                        pColumnRebar = Design_Rectangle(iKind, entityID, ref strArrangeInformation);
                        break;
                    case BarSectionShape.SHAPE_P:
                    case BarSectionShape.SHAPE_SR:
                        pColumnRebar = Design_Circle(iKind, entityID, ref strArrangeInformation);
                        break;
                    default:
                        if (iKind == 1)
                        {
                            strArrangeInformation += string.Format("Waring: Column {0} ", entityID) + ConstString.UNDESIGNEDBARSECTION;
                        }
                        else
                        {
                            strArrangeInformation += string.Format("Waring: Brace {0} ", entityID) + ConstString.UNDESIGNEDBARSECTION;
                        }

                        break;
                }

                // A null arrangement means the shape routine failed, so nothing is stored.
                // Otherwise the arrangement and its collected warning text are wrapped and stored
                // under the entity ID.
                if (pColumnRebar != null)
                {
                    if (iKind == 1)
                    {
                        ColumnRebar pRebar = new ColumnRebar();
                        pRebar.ArrangeInfo = strArrangeInformation;
                        pRebar.SecBar = pColumnRebar;

                        // The height is the difference between the node Z values times 1000.
                        // Example: NodeLZ 3.0 and NodeRZ 6.2 give 3200.
                        double dHeight = (pColumn.NodeRZ - pColumn.NodeLZ) * 1000;
                        double maxHeight = pBarSection.GetMaxHeight();
                        double maxWidth = pBarSection.GetMaxWidth();

                        // The larger section dimension is the benchmark. Example: a 400 by 600
                        // section gives 600, which goes with the height and the seismic type to
                        // get the critical length.
                        double BenchmarkValue = Math.Max(maxHeight, maxWidth);

                        double criticalDist = RebarCode_IT.INST.GetColumnCriticalDist(dHeight, BenchmarkValue, ParaManager.Instance.SeismicType);
                        pRebar.SecBar.HoopBar.Length_EndI = criticalDist;
                        pRebar.SecBar.HoopBar.Length_EndJ = criticalDist;

                        DBManager.Instance.AddColumnRebar(entityID, pRebar);
                    }
                    else
                    {
                        BraceRebar pRebar = new BraceRebar();
                        pRebar.ArrangeInfo = strArrangeInformation;
                        pRebar.SecBar = pColumnRebar;

                        DBManager.Instance.AddBraceRebar(entityID, pRebar);
                    }
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                // Any exception is shown with the entity ID and the full exception text.
                if (iKind == 1)
                    MessageBoxEx.Show(string.Format("selecting column {0} rebar error, please check :", entityID) + Environment.NewLine + e.ToString());
                else
                    MessageBoxEx.Show(string.Format("selecting brace {0} rebar error, please check :", entityID) + Environment.NewLine + e.ToString());
            }
            return true;
        }

        /// <summary>
        /// 设计矩形截面柱钢筋
        /// </summary>
        /// <param name="iKind">1:柱 2:支撑</param>
        /// <param name="entityID">构件ID</param>
        /// <param name="strArrangeInformation">配筋信息</param>
        /// <returns></returns>
        protected ColSecRebar Design_Rectangle(int iKind, int entityID, ref string strArrangeInformation)
        {
            // The entity check repeats Design's test, so a direct call with a bad kind or a
            // missing entity returns null.
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                    return null;
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                    return null;
            }
            else
                return null;

            //Get Column Section Information
            string strKind = string.Empty;
            if (iKind == 1)
            {
                strKind = "column";
            }
            else
            {
                strKind = "brace";
            }

            // The floor number comes from the unique ID and selects the per-floor column diameters
            // below.
            int pFloor = Const.GetFloorFromUniqueID(entityID);
            Floor pFloorData = null;
            DBManager.Instance.GetFloor(pFloor, ref pFloorData);

            try
            {
                Column pColumn = null;
                Brace pBrace = null;
                BarSection pBarSection = null;
                ColumnAs pColumnAs = null;
                BraceAs pBraceAs = null;
                ColSecAsRec pColAsRec = null;
                ColumnRebar pColumnRebar = null;
                BraceRebar pBraceRebar = null;

                double dAngle = 0;
                bool bSRC = false;
                Material pMat = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref pColumn);
                    DBManager.Instance.GetBarSection(pColumn.SecID, ref pBarSection);
                    // If no required-area result is stored, an empty ColSecAsRec is used, so the
                    // areas read below are that object's defaults.
                    if (DBManager.Instance.GetColumnAs(entityID, ref pColumnAs) == false)
                    {
                        pColumnAs = new ColumnAs();
                        pColumnAs.SecAs = new ColSecAsRec();
                    }

                    if (DBManager.Instance.GetColumnRebar(entityID, ref pColumnRebar) == false)
                    {
                        pColumnRebar = new ColumnRebar(pBarSection.Shape);
                    }

                    pColAsRec = (ColSecAsRec)pColumnAs.SecAs;
                    ColSecRebarRec pRebarRec = (ColSecRebarRec)pColumnRebar.SecBar;
                    // The column angle is used as it is. The brace branch below shifts its angle
                    // by -90 before IsRotate90 sees it.
                    dAngle = pColumn.Angle;
                    int nMtlId = pColumn.MatID;
                    // The SRC flag is passed to StirrupMinLegs_Col. Braces keep it false.
                    bSRC = EntityKindFinder.IsSRCColumn(pColumn.Kind);

                    DBManager.Instance.GetMaterial(pColumn.MatID, ref pMat);
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref pBrace);
                    DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSection);

                    if (DBManager.Instance.GetBraceAs(entityID, ref pBraceAs) == false)
                    {
                        pBraceAs = new BraceAs();
                        pBraceAs.SecAs = new ColSecAsRec();
                    }

                    if (DBManager.Instance.GetBraceRebar(entityID, ref pBraceRebar) == false)
                    {
                        pBraceRebar = new BraceRebar(pBarSection.Shape);
                    }

                    pColAsRec = (ColSecAsRec)pBraceAs.SecAs;
                    ColSecRebarRec pRebarRec = (ColSecRebarRec)pBraceRebar.SecBar;
                    dAngle = pBrace.Angle - 90;
                    int nMtlId = pBrace.MatID;

                    DBManager.Instance.GetMaterial(pBrace.MatID, ref pMat);
                }

                int nSeismicType = ParaManager.Instance.SeismicType;
                int nSeismicTypeSub = ParaManager.Instance.SeismicTypeSub;
                // A column marked as a secondary seismic element uses the sub seismic type unless
                // that sub type is 3. Braces and all other columns use the main type. Example:
                // main 1 and sub 2 give 2, while main 1 and sub 3 give 1.
                int nUseSeismic = iKind == 1 && pColumn.SecondarySeismicElement && nSeismicTypeSub != 3 ? nSeismicTypeSub : nSeismicType;
                // The concrete strength for this material grade feeds the stirrup maximum spacing.
                uint nMainFc = ParaManager.Instance.GetConcFc(pMat.ConcreteGrade);

                // The bar grades come from the required-area record, so the arrangement uses the
                // same grades the area design used.
                string strMBarGrade = pColAsRec.MainBarGrade;
                string strHoopBarGrade = pColAsRec.HoopGrade;

                double As = pBarSection.GetArea();
                double width = pBarSection.GetMaxWidth();
                double height = pBarSection.GetMaxHeight();

                bool bRotated = IsRotate90(dAngle);

                //Hoop Dist Calculation, Refrence
                double Wx = width;
                double Wy = height;

                string sMainBar = string.Empty;   //main bar
                string sCornerBar = string.Empty; //corner bar
                string sHoopBar = string.Empty;   //Hoop Bar

                if (iKind == 1)
                {
                    // Columns look up per-floor diameters: entry 0 is the main bar, 1 the corner
                    // bar and 2 the hoop. A floor with no entry makes the routine return null,
                    // which Design treats as a failure.
                    if (ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(pFloor) == false) return null;

                    sMainBar = ParaManager.Instance.ColumnCode.ColDiameters_Auto[pFloor][0];
                    sCornerBar = ParaManager.Instance.ColumnCode.ColDiameters_Auto[pFloor][1];
                    sHoopBar = ParaManager.Instance.ColumnCode.ColDiameters_Auto[pFloor][2];
                }
                else
                {
                    // Braces use one setting for every floor. Dia1 serves as both the main and the
                    // corner bar, and Dia2 as the hoop.
                    sMainBar = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    sCornerBar = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    sHoopBar = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;
                }

                // Every bar name must exist in the rebar table or the routine returns null. As is
                // one bar's area and Dia its diameter.
                if (ParaManager.Instance.Rebars.Contains(sMainBar) == false) return null;
                double MBarSa = ParaManager.Instance.Rebars[sMainBar].As;
                int MBarDia = ParaManager.Instance.Rebars[sMainBar].Dia;

                if (ParaManager.Instance.Rebars.Contains(sCornerBar) == false) return null;
                double CBarSa = ParaManager.Instance.Rebars[sCornerBar].As;
                int CBarDia = ParaManager.Instance.Rebars[sCornerBar].Dia;

                if (ParaManager.Instance.Rebars.Contains(sHoopBar) == false) return null;
                double HBarSa = ParaManager.Instance.Rebars[sHoopBar].As;               
                int HoopDia = ParaManager.Instance.Rebars[sHoopBar].Dia;
                   

                double As_H = pColAsRec.As_H;
                double As_B = pColAsRec.As_B;
                double As_Corner = pColAsRec.As_Corner;

                // Corner area beyond what four corner bars carry is moved to the faces in
                // proportion. Example: As_Corner 1500 and CBarSa 314 give an excess of 244. With
                // Wx 400 and Wy 600, As_H gains 146.4, As_B gains 97.6, and As_Corner becomes
                // 1256.
                if (As_Corner > CBarSa * 4)
                {
                    double As_Cal = As_Corner - CBarSa * 4;
                    As_Corner = As_Corner - As_Cal;
                    As_H = As_H + As_Cal * Wy / (Wx + Wy);
                    As_B = As_B + As_Cal * Wx / (Wx + Wy);
                }

                // The ratio check uses the record's total main area, not the face values adjusted
                // above.
                double As_Main = pColAsRec.GetMainBarTotalArea();
                double As_Main_Cal = As_Main;

                // The non-seismic minimum ratio applies only when the seismic type in use is 0.
                double ratioMin = nUseSeismic == 0 ? ParaManager.Instance.ColumnCode.MainBarRoNonSeismic_Min : ParaManager.Instance.ColumnCode.MainBarRo_Min;
                double ratioMax = ParaManager.Instance.ColumnCode.MainBarRo_Max;

                // Example: a gross area of 240000 with ratioMin 0.01 gives 2400. A total of 1800
                // is raised to 2400 and a warning is added. A total above the maximum is capped
                // instead, but only an increase is spread onto the faces below, so a cap leaves
                // the face areas as they are.
                if (Constants.Lessthan(As_Main, As * ratioMin))
                {
                    As_Main_Cal = As * ratioMin;
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (Constants.Greaterthan(As_Main, As * ratioMax))
                {
                    As_Main_Cal = As * ratioMax;
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                if (Constants.Greaterthan(As_Main_Cal, As_Main))
                {
                    // Example: a shortfall of 600 with Wx 400 and Wy 600 adds 360 to As_H and 240
                    // to As_B.
                    double As_Main_Diff = As_Main_Cal - As_Main;
                    As_H = As_H + As_Main_Diff * Wy / (Wx + Wy);
                    As_B = As_B + As_Main_Diff * Wx / (Wx + Wy);
                }

                double As_B_Hoop = pColAsRec.GetHoopTotalArea_B();
                double As_H_Hoop = pColAsRec.GetHoopTotalArea_H();

                #region arrange main rebar

                //Initial Guess
                int nBarNumPerLayer = 1;
                // The record is built with one bar per layer. The same value times two is taken
                // off the per-face limits below, which removes the two corner bars from each face
                // count.
                ColSecRebarRec pColRebarRec = new ColSecRebarRec(nBarNumPerLayer);

                //Cover Calculation. Using Main Bar Diamter
                int pCover = ParaManager.Instance.ColumnCode.Cover_Inner;
                int pCover2 = ParaManager.Instance.ColumnCode.Cover_Inner;

                if (iKind == 1 && pColumn.Boundary == true)
                {
                    pCover = ParaManager.Instance.ColumnCode.Cover_Outer;
                }

                // The maximum bar count along a face comes from the bar and hoop diameters, the
                // face length and the covers. The _H count uses Wx and the _B count uses Wy.
                int nMaxMainBarNum_H = RebarCode_IT.INST.MainRebarMaxNum_Column(MBarDia, HoopDia, (int)Wx, pCover, pCover2);
                int nMaxMainBarNum_B = RebarCode_IT.INST.MainRebarMaxNum_Column(MBarDia, HoopDia, (int)Wy, pCover, pCover2);

                nMaxMainBarNum_H = nMaxMainBarNum_H - nBarNumPerLayer * 2;
                nMaxMainBarNum_B = nMaxMainBarNum_B - nBarNumPerLayer * 2;

                int nMinMainBarNum_H = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(MBarDia, CBarDia, HoopDia, Wx, pCover, nUseSeismic);
                int nMinMainBarNum_B = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(MBarDia, CBarDia, HoopDia, Wy, pCover, nUseSeismic);

                nMinMainBarNum_H = nMinMainBarNum_H - nBarNumPerLayer * 2;
                nMinMainBarNum_B = nMinMainBarNum_B - nBarNumPerLayer * 2;

                // Each count is the required area divided by one bar's area, rounded up. Example:
                // 640 / 201 = 3.18 gives 4 bars. nBarNumH is taken from As_B and nBarNumB from
                // As_H.
                int nBarNumH = (int)Math.Ceiling(As_B / MBarSa);
                int nBarNumB = (int)Math.Ceiling(As_H / MBarSa);
                int nBarNumCorner = (int)Math.Ceiling(As_Corner / CBarSa);

                // If either face is under its minimum, each face is raised to at least its
                // minimum. The maximum check follows, so when a minimum exceeds the maximum, the
                // maximum wins.
                if (nBarNumH < nMinMainBarNum_H || nBarNumB < nMinMainBarNum_B)
                {
                    nBarNumH = Math.Max(nBarNumH, nMinMainBarNum_H);
                    nBarNumB = Math.Max(nBarNumB, nMinMainBarNum_B);
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARSPACELIMITATION_MIN;
                }

                // If either face exceeds its maximum, both faces are set to their maximums,
                // including a face that was within its limit.
                if (nBarNumH > nMaxMainBarNum_H || nBarNumB > nMaxMainBarNum_B)
                {
                    nBarNumH = nMaxMainBarNum_H;
                    nBarNumB = nMaxMainBarNum_B;
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARSPACELIMITATION;
                }

                // The corner count is always forced to four, whatever the corner area required.
                if (nBarNumCorner != 4)
                {
                    nBarNumCorner = 4;
                }

                // The count from As_B goes to MiddleBar_B, and the count from As_H goes to
                // MiddleBar_H.
                int nBarNumHCir = nBarNumH;
                int nBarNumBCir = nBarNumB;

                // Corner and middle bars all take the main-bar grade from the required-area
                // record.
                pColRebarRec.CornerBar.Grade = strMBarGrade;
                pColRebarRec.CornerBar.Dia = sCornerBar;
                pColRebarRec.CornerBar.Num = nBarNumCorner;

                pColRebarRec.MiddleBar_B.Grade = strMBarGrade;
                pColRebarRec.MiddleBar_B.Dia = sMainBar;
                pColRebarRec.MiddleBar_B.Num = nBarNumHCir;

                pColRebarRec.MiddleBar_H.Grade = strMBarGrade;
                pColRebarRec.MiddleBar_H.Dia = sMainBar;
                pColRebarRec.MiddleBar_H.Num = nBarNumBCir;

                #endregion

                #region arrange hoop rebar

                //Get Min Dia Using MainBar Dia;
                int nMinDiaIndex = MBarDia < CBarDia ? MBarDia : CBarDia;

                //Minimum Bar Size
                uint Fy = ParaManager.Instance.GetRebarFy(pColRebarRec.CornerBar.Grade);

                // These values are declared once and recomputed on each of the two passes below.
                double dSpaceOfStirrup;
                bool bEndI;
                int nMinH, nMinV;
                double dMaxSpace, dModifyField;
                int nMinH34;
                double dSpaceOfStirrupH, dSpaceOfStirrupV;

                // Pass 1 (bEndI true) sets the end I, end J and joint hoops. Pass 2 sets the
                // middle hoops with the non-end spacing limit.
                for (int i = 1; i <= 2; i++)
                {
                    bEndI = i == 1;

                    nMinH = 2;
                    nMinV = 2;
                    // Each face's bar count includes half of the corner bars. Example: 3 middle
                    // bars plus 4/2 corners counts as 5 bars when finding the minimum legs.
                    nMinH = RebarCode_IT.INST.StirrupMinLegs_Col(nBarNumHCir + nBarNumCorner / 2, bSRC, nUseSeismic);
                    nMinV = RebarCode_IT.INST.StirrupMinLegs_Col(nBarNumBCir + nBarNumCorner / 2, bSRC, nUseSeismic);


                    // The smaller dimension is passed first. The leg count that goes with it is
                    // taken from the longer side's pairing: nMinH when Wx is larger, nMinV
                    // otherwise.
                    if (Wx > Wy)
                    {
                        nMinH34 = nMinH;
                        dMaxSpace = RebarCode_IT.INST.StirrupMaxSpace_Column(Wy, Wx, nMinH34, nMinDiaIndex, HoopDia, nMainFc, Fy, bEndI, nUseSeismic, pCover);
                    }
                    else
                    {
                        nMinH34 = nMinV;
                        dMaxSpace = RebarCode_IT.INST.StirrupMaxSpace_Column(Wx, Wy, nMinH34, nMinDiaIndex, HoopDia, nMainFc, Fy, bEndI, nUseSeismic, pCover);
                    }

                    dModifyField = 0;
                    {
                        // The spacing is set so the legs supply the required hoop area per length.
                        // Example: 2 legs × 78.5 × 1000 / 1570 = 100. A zero required area gives
                        // infinity in double arithmetic, which the maximum clamp below then
                        // replaces.
                        dSpaceOfStirrupH = nMinH * HBarSa * 1000 / pColAsRec.As_Hoop_B;
                        dSpaceOfStirrupV = nMinV * HBarSa * 1000 / pColAsRec.As_Hoop_H;
                    }

                    // Both spacings are snapped down to the preferred list before they are
                    // clamped.
                    dSpaceOfStirrupH = GetListHoopSpace(dSpaceOfStirrupH);
                    dSpaceOfStirrupV = GetListHoopSpace(dSpaceOfStirrupV);

                    if (dSpaceOfStirrupH < dModifyField)
                    {
                        dSpaceOfStirrupH = Math.Ceiling(dModifyField);
                    }
                    else if (dSpaceOfStirrupH > dMaxSpace)
                    {
                        // A spacing above the maximum is rounded down to a multiple of 10.
                        // Example: 237 becomes 230. The V side below is also snapped to the list
                        // after this rounding.
                        dSpaceOfStirrupH = Math.Floor(dMaxSpace / 10.0) * 10.0;
                    }

                    if (dSpaceOfStirrupV < dModifyField)
                    {
                        dSpaceOfStirrupV = GetListHoopSpace(Math.Ceiling(dModifyField));
                    }
                    else if (dSpaceOfStirrupV > dMaxSpace)
                    {
                        dSpaceOfStirrupV = GetListHoopSpace(Math.Floor(dMaxSpace / 10.0) * 10.0);
                    }

                    // The smaller of the two face spacings governs the whole hoop set.
                    dSpaceOfStirrup = Math.Min(dSpaceOfStirrupH, dSpaceOfStirrupV);

                    // Values are written only when the hoop object is exactly HoopStruc1.
                    // Otherwise the hoops keep the values the record was built with.
                    if (pColRebarRec.HoopBar.GetType() == typeof(HoopStruc1))
                    {
                        HoopStruc1 pHoopRebar = (HoopStruc1)pColRebarRec.HoopBar;
                        if (i == 1)
                        {
                            pHoopRebar.Grade = strHoopBarGrade;
                            pHoopRebar.Dia_EndI = sHoopBar;
                            // The cast to int drops any fraction. End J takes the same values as
                            // end I.
                            pHoopRebar.Space_EndI = (int)dSpaceOfStirrup;
                            pHoopRebar.Legs_B_EndI = nMinH;
                            pHoopRebar.Legs_H_EndI = nMinV;
                            pHoopRebar.Dia_EndJ = sHoopBar;
                            pHoopRebar.Space_EndJ = (int)dSpaceOfStirrup;
                            pHoopRebar.Legs_B_EndJ = nMinH;
                            pHoopRebar.Legs_H_EndJ = nMinV;
                            pHoopRebar.Dia_Jnt = pHoopRebar.Dia_EndI;
                            pHoopRebar.Space_Jnt = pHoopRebar.Space_EndI;
                            pHoopRebar.Legs_B_Jnt = pHoopRebar.Legs_B_EndI;
                            pHoopRebar.Legs_H_Jnt = pHoopRebar.Legs_H_EndI;
                        }
                        else
                        {
                            pHoopRebar.Dia = sHoopBar;
                            pHoopRebar.Space = (int)dSpaceOfStirrup;
                            pHoopRebar.Legs_B = nMinH;
                            pHoopRebar.Legs_H = nMinV;
                        }
                    }
                }
                #endregion

                // The record goes back to Design, which wraps it in a ColumnRebar or BraceRebar
                // and stores it.
                return pColRebarRec;
            }
            catch (Exception e)
            {
                // On any exception the message names the kind and the ID, and the routine returns
                // null.
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", strKind, entityID) + Environment.NewLine + e.ToString());
            }

            return null;
        }

        /// <summary>
        /// 设计圆形截面柱钢筋
        /// </summary>
        /// <param name="iKind">1:柱 2:支撑</param>
        /// <param name="entityID">构件ID</param>
        /// <param name="strArrangeInformation">配筋信息</param>
        /// <returns></returns>
        protected ColSecRebar Design_Circle(int iKind, int entityID, ref string strArrangeInformation)
        {
            // The same entity and kind check as the rectangular routine; failure returns null.
            if (iKind == 1)
            {
                if (!DBManager.Instance.ExistColumn(entityID))
                    return null;
            }
            else if (iKind == 2)
            {
                if (!DBManager.Instance.ExistBrace(entityID))
                    return null;
            }
            else
                return null;

            //Get Column Section Information
            string strKind = string.Empty;
            if (iKind == 1)
            {
                strKind = "column";
            }
            else
            {
                strKind = "brace";
            }

            int pFloor = Const.GetFloorFromUniqueID(entityID);
            Floor pFloorData = null;
            DBManager.Instance.GetFloor(pFloor, ref pFloorData);

            try
            {
                Column pColumn = null;
                Brace pBrace = null;
                BarSection pBarSection = null;
                ColumnAs pColumnAs = null;
                BraceAs pBraceAs = null;
                ColSecAsCircle pColAsCircle = null;
                ColumnRebar pColumnRebar = null;
                BraceRebar pBraceRebar = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref pColumn);
                    DBManager.Instance.GetBarSection(pColumn.SecID, ref pBarSection);
                    if (DBManager.Instance.GetColumnAs(entityID, ref pColumnAs) == false)
                    {
                        // A missing required-area result is replaced by a new ColumnAs built for
                        // this section shape.
                        pColumnAs = new ColumnAs(pBarSection.Shape);
                    }

                    if (DBManager.Instance.GetColumnRebar(entityID, ref pColumnRebar) == false)
                    {
                        pColumnRebar = new ColumnRebar(pBarSection.Shape);
                    }

                    // These casts throw if the stored records are not circular types. The catch
                    // below shows the error and returns null.
                    pColAsCircle = (ColSecAsCircle)pColumnAs.SecAs;
                    ColSecRebarCircle pRebarRec = (ColSecRebarCircle)pColumnRebar.SecBar;
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref pBrace);
                    DBManager.Instance.GetBarSection(pBrace.SecID, ref pBarSection);

                    if (DBManager.Instance.GetBraceAs(entityID, ref pBraceAs) == false)
                    {
                        pBraceAs = new BraceAs(pBarSection.Shape);
                    }

                    if (DBManager.Instance.GetBraceRebar(entityID, ref pBraceRebar) == false)
                    {
                        pBraceRebar = new BraceRebar(pBarSection.Shape);
                    }

                    pColAsCircle = (ColSecAsCircle)pBraceAs.SecAs;
                    ColSecRebarCircle pRebarRec = (ColSecRebarCircle)pBraceRebar.SecBar;
                }

                string MBarGrade = pColAsCircle.MainBarGrade;
                string HoopBarGrade = pColAsCircle.HoopGrade;

                double As = pBarSection.GetArea();

                string sMainBar = string.Empty;   //main bar
                string sHoopBar = string.Empty;   //Hoop Bar

                if (iKind == 1)
                {
                    if (ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(pFloor) == false) return null;

                    // Only the main (index 0) and hoop (index 2) diameters apply to circular
                    // sections.
                    sMainBar = ParaManager.Instance.ColumnCode.ColDiameters_Auto[pFloor][0];
                    sHoopBar = ParaManager.Instance.ColumnCode.ColDiameters_Auto[pFloor][2];
                }
                else
                {
                    sMainBar = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    sHoopBar = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;
                }

                if (ParaManager.Instance.Rebars.Contains(sMainBar) == false) return null;
                double MBarSa = ParaManager.Instance.Rebars[sMainBar].As;
                int MBarDia = ParaManager.Instance.Rebars[sMainBar].Dia;

                if (ParaManager.Instance.Rebars.Contains(sHoopBar) == false) return null;
                double HBarSa = ParaManager.Instance.Rebars[sHoopBar].As;
                int HoopDia = ParaManager.Instance.Rebars[sHoopBar].Dia;

                double As_Main = pColAsCircle.GetMainBarTotalArea();
                int nSeismicType = ParaManager.Instance.SeismicType;
                int nSeismicTypeSub = ParaManager.Instance.SeismicTypeSub;
                // The seismic type is chosen by the same rule as in the rectangular routine.
                int nUseSeismic = iKind == 1 && pColumn.SecondarySeismicElement && nSeismicTypeSub != 3 ? nSeismicTypeSub : nSeismicType;

                double ratioMin = nUseSeismic == 0 ? ParaManager.Instance.ColumnCode.MainBarRoNonSeismic_Min : ParaManager.Instance.ColumnCode.MainBarRo_Min;
                double ratioMax = ParaManager.Instance.ColumnCode.MainBarRo_Max;

                //Special Requirement for 모듈러폼워크
                double ratioMin_ACI = 0.008;

                // When the column's node has at least one wall entry on this floor, the minimum
                // ratio becomes 0.008, even if the usual minimum is higher.
                if (iKind == 1 && pFloorData.NodeWalls.Contains(pColumn.NodeID) && pFloorData.NodeWalls[pColumn.NodeID].Count > 0)
                {
                    ratioMin = ratioMin_ACI;
                }

                // Here the total required area itself is replaced. Example: a 400 diameter section
                // has area 125664, so with ratioMin 0.01 the required area is raised to 1257.
                if (As_Main < As * ratioMin)
                {
                    As_Main = As * ratioMin;
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (As_Main > As * ratioMax)
                {
                    As_Main = As * ratioMax;
                    strArrangeInformation += string.Format("Waring: {0} {1}", strKind, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                double As_Hoop = pColAsCircle.As_Hoop;

                #region arrange main rebar

                //Initial Guess
                int nBarNumPerLayer = 6;
                ColSecRebarCircle pColRebarRec = new ColSecRebarCircle(nBarNumPerLayer);

                double dWidth = pBarSection.GetMaxWidth();

                double dMinHoopSpace = 0;

                //numbers of main rebar
                double d = As_Main / MBarSa;
                // Rounding to three decimals before the ceiling keeps a value like 8.0000004 at 8
                // bars instead of 9.
                int nBarNum = (int)Math.Ceiling(System.Math.Round(d, 3));
                // A circular arrangement always has at least six main bars.
                if (nBarNum < 6) nBarNum = 6;
                pColRebarRec.MainBar.Grade = MBarGrade;
                pColRebarRec.MainBar.Dia = sMainBar;
                pColRebarRec.MainBar.Num = nBarNum;

                // These two fixed values are passed to the spacing rule on both passes.
                int nMinDiaIndex = 0;
                bool bDoubleSides = true;


                //hoop bar
                bool bEndI;
                double dSpaceOfStirrup, dMaxSpace;
                // As in the rectangular routine, pass 1 sets the ends and joint and pass 2 the
                // middle. RebarCode_Tw returns both the maximum and, through dMinHoopSpace, the
                // minimum spacing.
                for (int i = 1; i <= 2; i++)
                {
                    bEndI = i == 1;
                    dMaxSpace = RebarCode_Tw.INST.StirrupMaxSpace_Col(MBarDia, HoopDia, nMinDiaIndex, dWidth, bEndI, bDoubleSides, out dMinHoopSpace);

                    //hoop rebar 
                    dSpaceOfStirrup = 2 * HBarSa * 1000 / pColAsCircle.As_Hoop;

                    // The raw spacing assumes two legs: 2 × HBarSa × 1000 / As_Hoop. It is then
                    // snapped down to the preferred list.
                    dSpaceOfStirrup = GetListHoopSpace(dSpaceOfStirrup);

                    // A spacing below the minimum is rounded up and not snapped again. One above
                    // the maximum is rounded down to a multiple of 10.
                    if (dSpaceOfStirrup < dMinHoopSpace)
                    {
                        dSpaceOfStirrup = Math.Ceiling(dMinHoopSpace);
                    }
                    else if (dSpaceOfStirrup > dMaxSpace)
                    {
                        dSpaceOfStirrup = Math.Floor(dMaxSpace / 10.0) * 10.0;
                    }

                    // Spacings are written only when the hoop object is exactly HoopStruc6.
                    if (pColRebarRec.HoopBar.GetType() == typeof(HoopStruc6))
                    {
                        HoopStruc6 pHoopRebar = (HoopStruc6)pColRebarRec.HoopBar;
                        if (i == 1)
                        {
                            pHoopRebar.Grade = HoopBarGrade;
                            pHoopRebar.Dia_EndI = sHoopBar;
                            pHoopRebar.Space_EndI = (int)dSpaceOfStirrup;
                            pHoopRebar.Dia_EndJ = sHoopBar;
                            pHoopRebar.Space_EndJ = (int)dSpaceOfStirrup;
                            pHoopRebar.Dia_Jnt = sHoopBar;
                            // The joint spacing follows end I.
                            pHoopRebar.Space_Jnt = pHoopRebar.Space_EndI;
                        }
                        else
                        {
                            pHoopRebar.Dia = sHoopBar;
                            pHoopRebar.Space = (int)dSpaceOfStirrup;
                        }
                    }
                }
                #endregion

                return pColRebarRec;
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", strKind, entityID) + Environment.NewLine + e.ToString());
            }

            return null;
        }

        /// <summary>
        /// 根据输入的HoopSpace
        /// 找出ListSpacing之中的最接近且大于输入值的数值并返回。
        /// </summary>
        /// <param name="space">输入的间距</param>
        private double GetListHoopSpace(double space)
        {
            // The result is the largest list entry not above the input. Inputs outside the list
            // range are handled by the two rules below. Example with {100, 150, 200}: 173 gives
            // 150, 200 gives 200, and 80 stays 80.
            double result = space;

            int size = this._spcingList.Count;

            // Above the largest entry the value is rounded down to a multiple of 50. Example: 260
            // gives 250.
            double maxspace = this._spcingList[size-1];
            if (space > maxspace)
            {
                result = Math.Floor(space/50)*50;
            }
            else
            {
                for (int i = 0; i < size; i++)
                {
                    if (result < this._spcingList[i])
                    {
                        // The first entry larger than the input ends the scan, and the entry
                        // before it is returned. If that first larger entry is the first element,
                        // the input is returned unchanged.
                        result = (i - 1 > -1 ? this._spcingList[i - 1] : result);
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 返回下一个直径的字符串
        /// </summary>
        /// <param name="strDia">直径的字符串</param>
        /// <returns></returns>
        private string GetNextDia(string strDia)
        {
            string currDia = ParaManager.Instance.GetNeutralRebar(strDia);
            currDia = ParaManager.Instance.GetCurrentRebar(strDia);

            ArrayList diaCollection = ParaManager.Instance.GetCurrentRebarList();
            int index = diaCollection.IndexOf(currDia);
            if (diaCollection.Count <= (index + 1)) return strDia;

            return (string)diaCollection[index + 1];
        }

        /// <summary>
        /// 检查钢筋配筋间距是否满足要求
        /// </summary>
        /// <param name="barSec"></param>
        /// <param name="colsecrebar"></param>
        /// <returns></returns>
        public bool CheckSectionRebar(BarSection barSec, ColSecRebar colsecrebar, ref string strWarning)
        {
            return true;
        }

        /// <summary>
        /// 判断是否转了90°度
        /// </summary>
        /// <param name="betaAngle"></param>
        /// <returns></returns>
        private bool IsRotate90(double betaAngle)
        {
            // The result is true when the angle's magnitude modulo 180 is at most 45 or at least
            // 135, that is, close to 0 or 180. Example: 30 and -150 give true, while 90 gives
            // false.
            double dAngle = 0;

            double dBetaAngle = Math.Abs(betaAngle % 180);
            if (Constants.EqualLessthan(dBetaAngle, 45) || Constants.EqualGreaterthan(dBetaAngle, 135))
            {
                dAngle = -90;
            }
            else
            {
                dAngle = 0;
            }

            return Constants.Equals(dAngle, -90.0);
        }

        /// <summary>
        /// 配筋限值
        /// </summary>
        public void ApplyLimitation()
        {
            // One transaction wraps the limitation pass for every column key.
            DBManager.Instance.BeginTransaction("Apply Column Limitaion");

            T_Key_List keys = new T_Key_List();
            DBManager.Instance.GetColumnAllKeys(ref keys);
            foreach (int key in keys)
            {
                ApplyLimitation(key);
            }

            DBManager.Instance.CommitTransaction();
        }

        private void ApplyLimitation(int key)
        {
            int nSeismicType = ParaManager.Instance.SeismicType;
            int nSeismicTypeSub = ParaManager.Instance.SeismicTypeSub;

            Column pColumn = null;
            DBManager.Instance.GetColumn(key, ref pColumn);

            // The seismic type is chosen as in the design routines. Only columns reach this point,
            // so no kind check is made.
            int nUseSeismic = pColumn.SecondarySeismicElement && nSeismicTypeSub != 3 ? nSeismicTypeSub : nSeismicType;

            if (nUseSeismic == 3) return; //no seismic design required

            bool bReAutoRebar = false; //配筋已经改变为true否则为false
            Material pMat = null;
            DBManager.Instance.GetMaterial(pColumn.MatID, ref pMat);
            if (pMat.Type != "C") return; //only for RC

            BarSection pBarSection = null;
            DBManager.Instance.GetBarSection(pColumn.SecID, ref pBarSection);

            // Circular RC columns are left as they are. A section that is neither circular nor
            // rectangular RC also falls through unchanged.
            if (pBarSection.IsCircleShapeRC())
            {
                return;
            }
            else if (pBarSection.IsRecShapeRC())
            {
                ColumnRebar pColumnRebar = null;
                // A column with no stored rebar starts from the minimal template. Its counts and
                // spacings are then raised by the checks below.
                if (DBManager.Instance.GetColumnRebar(key, ref pColumnRebar) == false)
                {
                    pColumnRebar = GetMiniumRear(key);
                }

                ColumnAs pColumnAs = null;
                if (DBManager.Instance.GetColumnAs(key, ref pColumnAs) == false)
                {
                    pColumnAs = new ColumnAs(BarSectionShape.SHAPE_SB);
                }

                ColSecAsRec pAsRec = pColumnAs.SecAs as ColSecAsRec;
                ColSecRebarRec pRebarRec = pColumnRebar.SecBar as ColSecRebarRec;
                HoopStruc1 pHoopBar = pRebarRec.HoopBar as HoopStruc1;

                double height = pBarSection.GetMaxHeight();
                double width = pBarSection.GetMaxWidth();

                double Wx = 0;
                double Wy = 0;

                // Here Wx is always the smaller dimension and Wy the larger. Example: 400 by 600
                // gives Wx 400 and Wy 600 in either orientation.
                if (height > width)
                {
                    Wx = width;
                    Wy = height;
                }
                else
                {
                    Wx = height;
                    Wy = width;
                }

                // GetBarDia turns a bar name into the diameter number that the code rules take.
                int cBarDiaIndex = ParaManager.Instance.GetBarDia(pRebarRec.CornerBar.Dia);

                // The inner cover is used for every column here, including boundary columns.
                int nCover = ParaManager.Instance.ColumnCode.Cover_Inner;

                int hoopBarDia = ParaManager.Instance.GetBarDia(pHoopBar.Dia_EndI);

                // The minimum hoop diameter depends on the corner bar diameter. The middle, end I,
                // end J and joint diameters are each raised to it on their own.
                string strStirrupMinDiaStr = RebarCode_IT.INST.GetStirrupMinDia_Column(cBarDiaIndex);

                if (ParaManager.Instance.GetBarDia(pHoopBar.Dia) < ParaManager.Instance.GetBarDia(strStirrupMinDiaStr))
                {
                    bReAutoRebar = true;
                    pHoopBar.Dia = strStirrupMinDiaStr;
                }

                if (ParaManager.Instance.GetBarDia(pHoopBar.Dia_EndI) < ParaManager.Instance.GetBarDia(strStirrupMinDiaStr))
                {
                    bReAutoRebar = true;
                    pHoopBar.Dia_EndI = strStirrupMinDiaStr;
                }
                if (ParaManager.Instance.GetBarDia(pHoopBar.Dia_EndJ) < ParaManager.Instance.GetBarDia(strStirrupMinDiaStr))
                {
                    bReAutoRebar = true;
                    pHoopBar.Dia_EndJ = strStirrupMinDiaStr;
                }
                if (ParaManager.Instance.GetBarDia(pHoopBar.Dia_Jnt) < ParaManager.Instance.GetBarDia(strStirrupMinDiaStr))
                {
                    bReAutoRebar = true;
                    pHoopBar.Dia_Jnt = strStirrupMinDiaStr;
                }

                int mBarDiaIndex_H = ParaManager.Instance.GetBarDia(pRebarRec.MiddleBar_H.Dia); //H
                int mBarDiaIndex_B = ParaManager.Instance.GetBarDia(pRebarRec.MiddleBar_B.Dia);
                int mBarDiaIndex_Corner = ParaManager.Instance.GetBarDia(pRebarRec.CornerBar.Dia);

                // The minimum middle-bar count along a face is the minimum total for that face
                // length minus the two corner bars. MiddleBar_H is checked against the height,
                // MiddleBar_B against the width.
                int minNumMBar_H = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(mBarDiaIndex_H, mBarDiaIndex_Corner, hoopBarDia, height, nCover, nUseSeismic) - 2;
                if (pRebarRec.MiddleBar_H.Num < minNumMBar_H)
                {
                    bReAutoRebar = true;
                    pRebarRec.MiddleBar_H.Num = minNumMBar_H;
                }

                int minNumMBar_B = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(mBarDiaIndex_B, mBarDiaIndex_Corner, hoopBarDia, width, nCover, nUseSeismic) - 2;
                if (pRebarRec.MiddleBar_B.Num < minNumMBar_B)
                {
                    bReAutoRebar = true;
                    pRebarRec.MiddleBar_B.Num = minNumMBar_B;
                }

                double ratioMin = nUseSeismic == 0 ? ParaManager.Instance.ColumnCode.MainBarRoNonSeismic_Min : ParaManager.Instance.ColumnCode.MainBarRo_Min;

                // The minimum area uses the bounding dimensions. Example: 400 × 600 × 0.01 = 2400.
                double As_Min = ratioMin * width * height;

                //current As
                double As_Main = pRebarRec.GetMainBarTotalArea();

                // Per-bar areas come from the diameter numbers found above.
                double cBarSa = ParaManager.Instance.GetBarAs(cBarDiaIndex);
                double MBarSa_H = ParaManager.Instance.GetBarAs(mBarDiaIndex_H);
                double MBarSa_B = ParaManager.Instance.GetBarAs(mBarDiaIndex_B);

                // The corner area is the current corner count times the bar area, for example 4 ×
                // 314 = 1256.
                double As_Corner_Current = cBarSa * pRebarRec.CornerBar.Num;
                int MBarNum_H_Current = pRebarRec.MiddleBar_B.Num;
                int MBarNum_B_Current = pRebarRec.MiddleBar_H.Num;

                // The shortfall beyond the corner bars is never negative. Example: 2400 − 1256 =
                // 1144.
                double As_Rebar_Diff = Math.Max(0, As_Min - As_Corner_Current);

                // Example: with width 400 and height 600, As_B_Mod = 1144 × 600 / 1000 = 686.4 and
                // As_H_Mod = 457.6.
                double As_B_Mod = As_Rebar_Diff * height / (width + height);
                double As_H_Mod = As_Rebar_Diff * width / (width + height);

                // The current area is measured after the count raises above, so those raises may
                // already meet the minimum.
                if (As_Main < As_Min)
                {
                    // The face share is halved because it covers two opposite faces. Example: 600
                    // / 201 / 2 = 1.49 gives 2 bars. These counts replace the current ones when larger.
                    int MBarNum_H_Mod = (int)Math.Ceiling(As_B_Mod / MBarSa_H / 2);
                    int MBarNum_B_Mod = (int)Math.Ceiling(As_H_Mod / MBarSa_B / 2);

                    pRebarRec.MiddleBar_H.Num = Math.Max(pRebarRec.MiddleBar_H.Num, MBarNum_H_Mod);
                    pRebarRec.MiddleBar_B.Num = Math.Max(pRebarRec.MiddleBar_B.Num, MBarNum_B_Mod);

                    bReAutoRebar = true;
                }

                // When the stored required areas are below the minimum, the record is rewritten
                // with the current corner area and half of each face share, then stored. Example:
                // As_B becomes 457.6 / 2 = 228.8.
                if (pAsRec.GetMainBarTotalArea() < As_Min)
                {
                    pAsRec.As_Corner = As_Corner_Current;
                    pAsRec.As_B = As_H_Mod / 2;
                    pAsRec.As_H = As_B_Mod / 2;

                    pColumnAs = new ColumnAs(pAsRec);
                    DBManager.Instance.AddColumnAs(key, pColumnAs);
                }

                // The minimum legs come from the MiddleBar_H count plus two corners, and the
                // result is applied to Legs_H at the middle, both ends and the joint.
                int nMinLegs_B = RebarCode_IT.INST.StirrupMinLegs_Col(pRebarRec.MiddleBar_H.Num + 2, false, nUseSeismic);
                if (pHoopBar.Legs_H < nMinLegs_B)
                {
                    bReAutoRebar = true;
                    pHoopBar.Legs_H = nMinLegs_B;
                    pHoopBar.Legs_H_EndI = nMinLegs_B;
                    pHoopBar.Legs_H_EndJ = nMinLegs_B;
                    pHoopBar.Legs_H_Jnt = nMinLegs_B;
                }

                // In the same way, the MiddleBar_B count plus two corners sets the minimum for
                // Legs_B at every position.
                int nMinLegs_H = RebarCode_IT.INST.StirrupMinLegs_Col(pRebarRec.MiddleBar_B.Num + 2, false, nUseSeismic);
                if (pHoopBar.Legs_B < nMinLegs_H)
                {
                    bReAutoRebar = true;
                    pHoopBar.Legs_B = nMinLegs_H;
                    pHoopBar.Legs_B_EndI = nMinLegs_H;
                    pHoopBar.Legs_B_EndJ = nMinLegs_H;
                    pHoopBar.Legs_B_Jnt = nMinLegs_H;
                }

                int Legs_B = 0;
                int Legs_B_EndI = 0;

                if (height > width)
                {
                    Legs_B = pHoopBar.Legs_B;
                    Legs_B_EndI = pHoopBar.Legs_B_EndI;
                }
                else
                {
                    Legs_B = pHoopBar.Legs_B;
                    Legs_B_EndI = pHoopBar.Legs_B_EndI;
                }

                // Fy comes from the corner bar grade and fc from the column's concrete grade, both
                // for the spacing limits.
                uint Fy = ParaManager.Instance.GetRebarFy(pRebarRec.CornerBar.Grade);
                uint fc = ParaManager.Instance.GetConcFc(pMat.ConcreteGrade);
                double dMaxBarSpace = RebarCode_IT.INST.StirrupMaxSpace_Column(Wx, Wy, Legs_B_EndI, cBarDiaIndex, hoopBarDia, fc, Fy, true, nUseSeismic, nCover);

                // A zero spacing counts as unset and is replaced, as is any spacing above the
                // limit. The limit is cast to int, which drops any fraction.
                if (pHoopBar.Space_EndI == 0 || pHoopBar.Space_EndI > dMaxBarSpace)
                {
                    bReAutoRebar = true;
                    pHoopBar.Space_EndI = (int)dMaxBarSpace;
                }

                // When end J is replaced, the joint spacing takes the same value.
                if (pHoopBar.Space_EndJ == 0 || pHoopBar.Space_EndJ > dMaxBarSpace)
                {
                    bReAutoRebar = true;
                    pHoopBar.Space_Jnt = (int)dMaxBarSpace;
                    pHoopBar.Space_EndJ = (int)dMaxBarSpace;
                }

                // The middle limit uses the middle hoop diameter after any raise above and the
                // non-end rule (bEndI false).
                int hoopBarDia2 = ParaManager.Instance.GetBarDia( pHoopBar.Dia);
                dMaxBarSpace = RebarCode_IT.INST.StirrupMaxSpace_Column(Wx, Wy, Legs_B, cBarDiaIndex, hoopBarDia2, fc, Fy, false, nUseSeismic, nCover);
                if (pHoopBar.Space == 0 || pHoopBar.Space > dMaxBarSpace)
                {
                    bReAutoRebar = true;
                    pHoopBar.Space = (int)dMaxBarSpace;
                }

                // The column rebar is stored only when some value was raised. A template from
                // GetMiniumRear that needed no change is not stored.
                if (bReAutoRebar)
                {
                    pColumnRebar = new ColumnRebar(pColumnRebar.SecBar);
                    DBManager.Instance.AddColumnRebar(key, pColumnRebar);
                }
            }
        }

        /// <summary>
        /// 返回最小的钢筋形状
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private ColumnRebar GetMiniumRear(int key)
        {
            // The template uses the name that the current rebar reference gives for 10 for both
            // main and hoop bars, and the first grade of the Fy list. That list needs at least one
            // entry.
            RebarReference pRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            string MBarDia = pRef.GetDiaName(10);
            string HBarDia = pRef.GetDiaName(10);

            List<string> grade;
            ParaManager.Instance.GetRebarFyList(out grade);

            string diaGrade = grade[0];

            Column pColumn = null;
            DBManager.Instance.GetColumn(key, ref pColumn);
            BarSection pBarSection = null;
            DBManager.Instance.GetBarSection(pColumn.SecID, ref pBarSection);

            ColumnRebar pColumnRebar = new ColumnRebar();

            if (pBarSection.IsRecShapeRC())
            {
                // A rectangular template gets four corner bars and leaves the middle counts as the
                // constructor sets them. ApplyLimitation then raises them.
                ColSecRebarRec pRebar = new ColSecRebarRec(1);
                pRebar.CornerBar.Dia = MBarDia;
                pRebar.CornerBar.Num = 4;
                pRebar.CornerBar.Grade = diaGrade;
                pRebar.MiddleBar_B.Dia = MBarDia;
                pRebar.MiddleBar_B.Grade = diaGrade;
                pRebar.MiddleBar_H.Dia = MBarDia;
                pRebar.MiddleBar_H.Grade = diaGrade;

                pRebar.HoopBar.Dia = HBarDia;
                pRebar.HoopBar.Dia_EndI = HBarDia;
                pRebar.HoopBar.Dia_EndJ = HBarDia;
                pRebar.HoopBar.Dia_Jnt = HBarDia;
                pRebar.HoopBar.Grade = diaGrade;

                pColumnRebar.SecBar = pRebar;
            }
            else if (pBarSection.IsCircleShapeRC())
            {
                // A circular template starts from a record built for six bars. Sections of any
                // other shape return a ColumnRebar with no bars assigned.
                ColSecRebarCircle pRebar = new ColSecRebarCircle(6);
                pRebar.MainBar.Dia = MBarDia;
                pRebar.MainBar.Grade = diaGrade;

                pRebar.HoopBar.Dia = HBarDia;
                pRebar.HoopBar.Dia_EndI = HBarDia;
                pRebar.HoopBar.Dia_EndJ = HBarDia;
                pRebar.HoopBar.Dia_Jnt = HBarDia;
                pRebar.HoopBar.Grade = diaGrade;

                pColumnRebar.SecBar = pRebar;
            }

            return pColumnRebar;
        }
        #endregion member function
    }
}
