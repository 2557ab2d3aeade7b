/*
 * Automatically arranges reinforcing bars for concrete columns and braces and stores the result
 * for each entity. Callers get a shared instance through INST, and every access after the first
 * re-runs Initialize, which clears the static yes-all and no-all answers and reloads the hoop
 * spacing list. The batch methods walk the database cursor inside one transaction and call Design
 * for each ID. Design loads the entity, skips material type "S", asks before overwriting existing
 * rebar, and picks Design_Rectangle or Design_Circle from the section shape. Those two methods
 * turn the stored required areas and the code limits into bar counts and hoop spacings, snapping
 * spacings through GetListHoopSpace. After the column batch, ApplyLimitation gives every
 * rectangular concrete column that still has no rebar a minimal four-corner-bar arrangement.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Code;

namespace NORBEVIA.DesgnRebar
{
    /// <summary>
    /// Outside derived classes, instances come only from INST, because the constructor is
    /// protected; the static flags below are shared by every design call.
    /// </summary>
    public class ColAndBrDesigner_ACI
    {
        //集计对全部柱进行自动配筋
        private static bool bYesAll = false; //为true时对全部柱自动配筋
        /// <summary>
        /// Both flags are static, so one YESALL or NOALL answer in Design's overwrite prompt
        /// applies to every later entity until Initialize clears them; the prompt handling never
        /// leaves both true.
        /// </summary>
        private static bool bNoAll = false; //为true时对全部柱不自动配筋

        /// <summary>
        /// Column hoop spacing list loaded in Initialize; GetListHoopSpace reads it by index and
        /// treats it as sorted ascending, taking its last entry as the largest.
        /// </summary>
        private T_Int_List _spcingList;

        /// <summary>
        /// Lazily created shared instance returned by INST.
        /// </summary>
        private static ColAndBrDesigner_ACI instance;//Root对象
       
        /// <summary>
        /// Construction runs the same reset that INST performs on later accesses, so a new instance
        /// starts with both flags false and the spacing list loaded.
        /// </summary>
        protected ColAndBrDesigner_ACI()
        {
            Initialize();
        }


        /// <summary>
        /// 初期化设计的默认值，尤其是设计流程中的标记位，当一个工程中的柱或者梁都设计完之后需要复位标记位
        /// 类实例的单例模式可能会导致内存的浪费，这里的初期化界面主要是为了复位所有的标记位
        /// </summary>
        public void Initialize()
        {
            //集计对全部柱进行自动配筋
            bYesAll = false; //为true时对全部柱自动配筋
            // Clearing both flags means each new batch prompts again at the first entity that
            // already has rebar.
            bNoAll = false; //为true时对全部柱不自动配筋
            //对柱和梁的配筋一般都需要碰到列表，这里从参数设置界面中取得间距列表。一般这样的列表都是从数据库中查询到内存的一个映射，方便取得
            _spcingList = ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList;
        }
        /// <summary>
        /// 取得唯一实例，单例模式，降低内存开销
        /// </summary>
        public static ColAndBrDesigner_ACI INST
        {
            get 
            { 
                // Every access after the first calls Initialize, so a YESALL or NOALL answer
                // survives only across calls made on a reference that was fetched once.
                if (instance == null)
                    instance = new ColAndBrDesigner_ACI();
                else
                    instance.Initialize();
                return instance; 
            }
        }
        /// <summary>
        /// 对工程中的全部柱进行自动配筋
        /// </summary>
        /// <returns></returns>
        public bool DesignColumn()
        {
            //为撤销做准备
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the columns"));
            //数据库游标
            int pos;
            //当前结构体的ID
            int key = 0;
            //当前集计中的一个结构体
            Column col = null;
            //从数据库中取得第一个数据的指针
            pos = DBManager.Instance.GetColumnStartPosition();
            //如果下一个数据指针有效，就循环对每一根结构体进行自动配筋
            while (pos > 0)
            {
                //从数据库中取得当前指针和下一个指针
                DBManager.Instance.GetColumnNextData(ref pos, ref key, ref col);
                //对当前结构体进行配筋
                DesignColumn(key);
            }
            //结束撤销对象
            DBManager.Instance.CommitTransaction();
            //进行后一个处理，如果输入了部分柱子的配筋方案，自动配筋就需要生成和指定柱子
             ApplyLimitation();
            // The result is true no matter how many columns Design skipped or failed.
            // ApplyLimitation runs after CommitTransaction and opens its own transaction, so the
            // limitation pass is recorded apart from the batch design.
            return true;
        }
        /// <summary>
        /// 对工程中的全部支撑进行自动配筋
        /// </summary>
        /// <returns></returns>
        public bool DesignBrace()
        {
            // One transaction wraps the whole brace batch, as in DesignColumn, but no
            // ApplyLimitation pass follows, because that pass reads only columns.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the braces"));
            int pos;
            int key = 0;
            Brace brace = null;
            // A cursor value of zero or less ends the loop; each GetBraceNextData call advances
            // pos and fills key with the ID passed to DesignBrace.
            pos = DBManager.Instance.GetBraceStartPosition();
            while (pos > 0)
            {
                DBManager.Instance.GetBraceNextData(ref pos, ref key, ref brace);
                DesignBrace(key);
            }
            DBManager.Instance.CommitTransaction();

            // True is returned whatever Design reported for the individual braces.
            return true;
        }
        /// <summary>
        /// 计算单根柱
        /// </summary>
        /// <param name="colID"></param>
        /// <returns></returns>
        public bool DesignColumn(int colID)
        {
            // Kind code 1 selects the column branches in Design, Design_Rectangle and
            // Design_Circle.
            return Design(1, colID);
        }
        /// <summary>
        /// 计算单根支撑
        /// </summary>
        /// <param name="braceID"></param>
        /// <returns></returns>
        public bool DesignBrace(int braceID)
        {
            // Kind code 2 selects the brace branches; Design returns false for any other code.
            return Design(2, braceID);
        }
        /// <summary>
        /// 进行梁柱的自动配筋这儿有几件需要注意的事情
        /// 1、如果这个单元是钢结构或者是压型板结构就不需要配筋
        /// 2、如果这个单元已经自动配过筋或者手动配过筋，需要弹出一个对话框提示避免误操作
        /// 3、如果结构体的界面和现有的结构体都不一样就不配筋，配筋算法有限定的适用范围
        /// 4、在一个for循环内对图元进行配筋
        /// </summary>
        /// <param name="iKind"></param>
        /// <param name="entityID"></param>
        /// <returns></returns>
        protected bool Design(int iKind, int entityID)
        {
            // Returns false without prompting when the ID does not exist for its kind, or when the
            // kind is neither 1 nor 2.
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

            Material mat = null;

            Column col;
            Brace brace;
            BarSection barSec;

            bool isRebar;
            bool bOK;
            DesignMessageBoxResult mboxResult;

            // Any exception raised while loading, prompting, designing or saving is caught below
            // and shown to the user, and control then falls through to the final return.
            try
            {
                col = null;
                brace = null;
                barSec = null;
                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref col);
                    DBManager.Instance.GetMaterial(col.MatID, ref mat);

                    // An entity whose material type is "S" gets no rebar; false is returned before
                    // any prompt is shown.
                    if (mat.Type == "S") return false;
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref brace);
                    DBManager.Instance.GetMaterial(brace.MatID, ref mat);

                    if (mat.Type == "S") return false;
                }

                // isRebar records that existing rebar caused the prompt; bOK stays true unless the
                // answer is NO.
                isRebar = false;
                bOK = true;
                // The prompt appears only while neither all-flag is set, so after YESALL or NOALL
                // the later entities of the batch are overwritten or skipped without asking.
                if (!bYesAll && !bNoAll)
                {
                    //如果以前不存在配筋信息，或不保存配筋信息
                    if (iKind == 1)
                    {
                        if (DBManager.Instance.ExistColumnRebar(entityID))
                        {
                            isRebar = true;
                            // The warning text is a localized template from TC._K, filled with the
                            // entity number taken from the unique ID.
                            mboxResult = DesignMessageBox.Show(string.Format(TC._K("WARMSG_COLUMNREPLACE_AUTOREBAR"),Const.GetEntityNumFromUniqueID(entityID)),TC._K("WARNING"));
                            // CANCEL skips only this entity. The batch loops still move on to the
                            // next ID, so the prompt appears again at the next entity that has
                            // rebar.
                            if (mboxResult == DesignMessageBoxResult.CANCEL)
                            {
                                return false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.YES)
                            {
                                bOK = true;
                            }
                            else if (mboxResult == DesignMessageBoxResult.YESALL)
                            {
                                // YESALL suppresses further prompts, and bOK keeps its true value,
                                // so this entity is designed as well.
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.NO)
                            {
                                // NO leaves bOK false, which the check after the prompt block
                                // turns into a skip of this entity alone.
                                bOK = false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.NOALL)
                            {
                                // NOALL skips this entity and every later one until Initialize
                                // runs.
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }
                    else
                    {
                        if (DBManager.Instance.ExistBraceRebar(entityID))
                        {
                            isRebar = true;
                            // Same handling as the column branch, but with the brace message key
                            // and the brace rebar existence check.
                            mboxResult = DesignMessageBox.Show(string.Format(TC._K("WARMSG_BRACEREPLACE_AUTOREBAR"),Const.GetEntityNumFromUniqueID(entityID)),TC._K("WARNING"));
                            if (mboxResult == DesignMessageBoxResult.CANCEL)
                            {
                                return false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.YES)
                            {
                                bOK = true;
                            }
                            else if (mboxResult == DesignMessageBoxResult.YESALL)
                            {
                                bYesAll = true;
                                bNoAll = false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.NO)
                            {
                                bOK = false;
                            }
                            else if (mboxResult == DesignMessageBoxResult.NOALL)
                            {
                                bYesAll = false;
                                bNoAll = true;
                            }
                        }
                    }

                }
                // This test runs even when no prompt was shown, so once NOALL is set, entities
                // without rebar are also skipped.
                if (bNoAll)
                {
                    return false;
                }
                // bOK can be false only after a NO answer; when YESALL is set, the entity goes on
                // even though isRebar is true.
                if (isRebar && !bYesAll && !bOK)
                {
                    return false;
                }


                if (iKind == 1)
                {
                    // The section is loaded because its Shape decides which routine designs the
                    // entity.
                    DBManager.Instance.GetBarSection(col.SecID, ref barSec);
                }
                else
                {
                    DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
                }

                string strArrangeInformation = string.Empty;
                ColSecRebar colsecRebar = null;
                // "SB" goes to the rectangular routine, and "P" and "SR" go to the circular one.
                // Any other shape only appends a warning, leaves colsecRebar null and so ends in
                // return false with nothing stored.
                switch (barSec.Shape)
                {
                    case "SB":
                        colsecRebar = Design_Rectangle(iKind, entityID, ref strArrangeInformation);
                        break;
                    case "P":
                    case "SR":
                        colsecRebar = Design_Circle(iKind, entityID, ref strArrangeInformation);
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
                // A null result from either shape routine also leads to false. That happens for a
                // missing entity or diameter entry, or after an exception the routine caught
                // itself.
                if (colsecRebar != null)
                {
                    if (iKind == 1)
                    {
                        ColumnRebar cRebar = new ColumnRebar();
                        
                        // The warnings collected by the shape routine, such as ratio or spacing
                        // limits, are stored with the arrangement.
                        cRebar.ArrangeInfo = strArrangeInformation;
                        cRebar.SecBar = colsecRebar;

                        // Length is the node Z difference times 1000; nodes at 3.0 and 6.5 give
                        // 3500.
                        double columnLength = (col.NodeRZ - col.NodeLZ) * 1000;
                        
                        double maxHeight = barSec.GetMaxHeight();
                        double maxWidth = barSec.GetMaxWidth();
                        double maxSide = System.Math.Max(maxHeight, maxWidth);
                        double colCriDist = RebarCode_IT.INST.GetColumnCriticalDist(columnLength,maxSide,ParaManager.Instance.SeismicType);
                        cRebar.SecBar.HoopBar.Length_EndI = colCriDist;
                        cRebar.SecBar.HoopBar.Length_EndJ = colCriDist;

                        // Storing the new ColumnRebar replaces what the user agreed to overwrite
                        // in the prompt.
                        DBManager.Instance.AddColumnRebar(entityID, cRebar);
                    }
                    else
                    {
                        // Braces get no critical end length; only the arrangement and its warning
                        // text are stored.
                        BraceRebar bRebar = new BraceRebar();
                        bRebar.ArrangeInfo = strArrangeInformation;
                        bRebar.SecBar = colsecRebar;
                        DBManager.Instance.AddBraceRebar(entityID, bRebar);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                if (iKind == 1)
                {
                    // The message carries the full exception text, including the stack trace.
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
        /// 自动配筋：方形截面或矩形截面，地震及非地震
        /// </summary>
        /// <returns></returns>
        protected ColSecRebar Design_Rectangle(int iKind, int entityID, ref string strArrangeInformation)
        {
            // Returns null for a missing entity or an unknown kind, the same cases that Design
            // filters out before calling.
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
            
            string colString = string.Empty;

            if (iKind == 1)
            {
                colString = "column";
            }
            else
            {
                colString = "brace";
            }
            // The floor ID taken from the unique ID is the key of the per-floor diameter table
            // read below.
            int floorID = Const.GetFloorFromUniqueID(entityID);
            Floor ownerFloor = null;

            DBManager.Instance.GetFloor(floorID, ref ownerFloor);

            try
            {
                Column colOri = null;
                Brace brace = null;
                BarSection barSec = null;
                ColumnAs colAs = null;
                BraceAs braceAs = null;
                ColSecAsRec colsecAs;

                ColumnRebar cRebar = null;
                BraceRebar bRebar = null;

                double beta = 0;
                bool isSrcColumn;
                Material mat = null;


                // When a column has no stored required areas, an empty ColSecAsRec is created, so
                // the areas read below come from a newly built object and not from analysis
                // results.
                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref colOri);
                    DBManager.Instance.GetBarSection(colOri.SecID, ref barSec);
                    if (!DBManager.Instance.GetColumnAs(entityID, ref colAs))
                    {
                        colAs = new ColumnAs();
                        colAs.SecAs = new ColSecAsRec();
                    }


                    if (!DBManager.Instance.GetColumnRebar(entityID, ref cRebar))
                    {
                        cRebar = new ColumnRebar(barSec.Shape);
                    }

                    // The cast expects the stored areas of a rectangular section to be
                    // ColSecAsRec; any other type throws and ends in the catch, which returns
                    // null.
                    colsecAs = (ColSecAsRec)colAs.SecAs;
                    ColSecRebarRec colsecRebar = (ColSecRebarRec)cRebar.SecBar;

                    beta = colOri.Angle;
                    int matID = colOri.MatID;
                    isSrcColumn = EntityKindFinder.IsSRCColumn(colOri.Kind);

                    DBManager.Instance.GetMaterial(colOri.MatID, ref mat);
                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref brace);
                    DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
                    if (!DBManager.Instance.GetBraceAs(entityID, ref braceAs))
                    {
                        braceAs = new BraceAs();
                        braceAs.SecAs = new ColSecAsRec();
                    }


                    if (!DBManager.Instance.GetBraceRebar(entityID, ref bRebar))
                    {
                        bRebar = new BraceRebar(barSec.Shape);
                    }

                    colsecAs = (ColSecAsRec)braceAs.SecAs;
                    ColSecRebarRec colsecRebar = (ColSecRebarRec)bRebar.SecBar;

                    // A brace angle is shifted by 90 before it is used as beta, while a column
                    // angle is used as it is.
                    beta = brace.Angle - 90;
                    int matID = brace.MatID;
                    // Braces never count as SRC, which affects the minimum hoop legs requested
                    // later.
                    isSrcColumn = false;

                    DBManager.Instance.GetMaterial(brace.MatID, ref mat);
                }

                int seisticType = ParaManager.Instance.SeismicType;
                int subSeisticType = ParaManager.Instance.SeismicTypeSub;
                int finalSeistic = 0;
                // The sub seismic type replaces the main one only for a column flagged
                // SecondarySeismicElement and only when the sub type is not 3. Braces always use
                // the main type, because colOri stays null for them.
                finalSeistic = colOri != null && colOri.SecondarySeismicElement && subSeisticType != 3 ? subSeisticType : seisticType;

                // The concrete strength from the material grade is used only when the maximum hoop
                // spacing is computed.
                uint concFc = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);


                string mainBarGrade = colsecAs.MainBarGrade;
                string hoopBarGrade = colsecAs.HoopGrade;

                // Gross area sets the ratio limits, and the maximum width and height split areas
                // between the faces and bound the bar counts.
                double gross = barSec.GetArea();

                double width_gross = barSec.GetMaxWidth();
                double height_gross = barSec.GetMaxHeight();

                IsRotate90(beta);


                double width_g = width_gross;
                double height_g = height_gross;


                //
                // Check main bar area - start
                //

                //select main bar diameters
                string main_Dia = string.Empty;
                string corner_Dia = string.Empty;
                string hoop_Dia = string.Empty;
                // A column reads three diameter names from its floor's entry at indices 0, 1 and 2
                // (main, corner, hoop), and a floor without an entry ends the design with null. A
                // brace uses Dia1 for both main and corner bars and Dia2 for hoops.
                if (iKind == 1)
                {
                    if (!ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(floorID))
                    {
                        return null;
                    }
                    main_Dia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[floorID][0];
                    corner_Dia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[floorID][1];
                    hoop_Dia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[floorID][2];
                }
                else
                {
                    main_Dia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    corner_Dia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    hoop_Dia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;
                }
                // Each name must exist in the rebar table, which supplies the area of one bar (As)
                // and the numeric diameter (Dia); a missing name returns null.
                if (!ParaManager.Instance.Rebars.Contains(main_Dia))
                {
                    return null;
                }
                double main_As = ParaManager.Instance.Rebars[main_Dia].As;
                int main_Dia_Num = ParaManager.Instance.Rebars[main_Dia].Dia;

                if (!ParaManager.Instance.Rebars.Contains(corner_Dia))
                {
                    return null;
                }
                double corner_As = ParaManager.Instance.Rebars[corner_Dia].As;
                int corner_Dia_Num = ParaManager.Instance.Rebars[corner_Dia].Dia;

                if (!ParaManager.Instance.Rebars.Contains(hoop_Dia))
                {
                    return null;
                }
                double hoop_As = ParaManager.Instance.Rebars[hoop_Dia].As;
                int hoop_Dia_Num = ParaManager.Instance.Rebars[hoop_Dia].Dia;



                // As_H and As_B are the required middle-bar areas of the H and B faces, and
                // As_Corner is the required corner area.
                double minHas = colsecAs.As_H;
                double minBas = colsecAs.As_B;

                double minCornerAs = colsecAs.As_Corner;
                //now only corner bar
                if (minCornerAs > corner_As * 4)
                {
                    // The corner holds at most four corner bars, so any required area above that
                    // moves to the faces in proportion to their sizes. With 2000 required, 400 per
                    // bar, width 400 and height 600: the excess is 400, H gains 240, B gains 160,
                    // and the corner keeps 1600.
                    double asZero = minCornerAs - corner_As * 4;
                    //Min Corner is 4 * corner_As
                    minCornerAs -= asZero;

                    minHas += asZero * height_g / (width_g + height_g);
                    minBas += asZero * width_g / (width_g + height_g);
                }

                // The total comes from the stored object's own method, so the corner
                // redistribution above does not change it.
                double colsecAs_AllBar = colsecAs.GetMainBarTotalArea();

                double minAs = colsecAs_AllBar;

                // The minimum ratio is the non-seismic value when finalSeistic is 0 and the
                // seismic value otherwise; the maximum ratio is the same in both cases.
                double MainBarRo_Min = finalSeistic == 0 ? ParaManager.Instance.ColumnCode.MainBarRoNonSeismic_Min : ParaManager.Instance.ColumnCode.MainBarRo_Min;
                double MainBarRo_Max = ParaManager.Instance.ColumnCode.MainBarRo_Max;


                // The total is clamped to the gross area times a ratio and a warning is appended.
                // For example, a gross area of 160000 with a 0.01 minimum gives 1600, so a stored
                // 1200 is raised to 1600.
                if (Constants.Lessthan(minAs, gross * MainBarRo_Min))
                {
                    minAs = gross * MainBarRo_Min;
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (Constants.Greaterthan(minAs, gross * MainBarRo_Max))
                {
                    minAs = gross * MainBarRo_Max;
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                //confirm the current area in the column is enough!
                //and add main bar along with the ratio of Height vs Width!
                if (Constants.Greaterthan(minAs, colsecAs_AllBar))
                {
                    // Only an increase is spread, by height/(width+height) to H and
                    // width/(width+height) to B. Continuing the example on a 400 by 400 section,
                    // each face gains 200. Lowering by the maximum removes nothing from the faces.
                    double addtionalAs = minAs - colsecAs_AllBar;

                    minHas += addtionalAs * height_g / (width_g + height_g);
                    minBas += addtionalAs * width_g / (width_g + height_g);
                }
                //
                // Check main bar area - end
                //
                double HoopTotal_B = colsecAs.GetHoopTotalArea_B();
                double HoopTotal_H = colsecAs.GetHoopTotalArea_H();
                //
                //Initialize
                //
                int layer = 1;

                // A one-layer arrangement is built; the type of the hoop object it holds is
                // checked later.
                ColSecRebarRec ret = new ColSecRebarRec(layer);

                //Cover
                int coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
                // Outer cover equals inner cover unless the column is marked Boundary, in which
                // case the outer setting applies; braces always use the inner cover on both sides.
                int coverOuter = coverInner;
                if (iKind == 1)
                {
                    if (colOri.Boundary)
                    {
                        coverOuter = ParaManager.Instance.ColumnCode.Cover_Outer;
                    }
                }

                // The code helper gives the maximum bar count per face from the bar and hoop
                // diameters, the face size truncated to int and the covers. Two is taken off this
                // and the minimum count, and the results become middle-bar counts while the
                // corners are counted separately.
                int n_max_B = RebarCode_IT.INST.MainRebarMaxNum_Column(main_Dia_Num, hoop_Dia_Num, (int)width_g, coverOuter, coverInner);
                int n_max_H = RebarCode_IT.INST.MainRebarMaxNum_Column(main_Dia_Num, hoop_Dia_Num, (int)height_g, coverOuter, coverInner);

                n_max_B -= 2;
                n_max_H -= 2;

                int n_min_B = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(main_Dia_Num, corner_Dia_Num, hoop_Dia_Num, width_g, coverOuter, finalSeistic);
                int n_min_H = RebarCode_IT.INST.MainRebarMinNum_Col_Rect(main_Dia_Num, corner_Dia_Num, hoop_Dia_Num, height_g, coverOuter, finalSeistic);

                n_min_B -= 2;
                n_min_H -= 2;

                // Counts round up: 900 of face area with 314 per bar gives ceil(2.87) = 3 middle
                // bars.
                int n_B = (int)System.Math.Ceiling(minBas / main_As);
                int n_H = (int)System.Math.Ceiling(minHas / main_As);
                int n_Corner = (int)System.Math.Ceiling(minCornerAs / corner_As);

                // If either face falls short, each face is raised to at least its minimum, and a
                // face already above its minimum keeps its count. The maximum check runs after this
                // one, so when a minimum exceeds a maximum the maximum wins.
                if (n_B < n_min_B || n_H < n_min_H)
                {
                    // A face already above its minimum keeps its count, so only the short face
                    // grows.
                    n_B = System.Math.Max(n_B, n_min_B);
                    n_H = System.Math.Max(n_H, n_min_H);
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARSPACELIMITATION_MIN;
                }

                // If either face exceeds its maximum, both faces are set to their maxima, even the
                // face that was within its limit; n_B 5 and n_H 2 with maxima 4 and 6 become 4 and
                // 6.
                if (n_B > n_max_B || n_H > n_max_H)
                {
                    n_B = n_max_B;
                    n_H = n_max_H;
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARSPACELIMITATION;
                }

                // The corner count is fixed at four, whatever the required corner area gave.
                if (n_Corner != 4)
                {
                    n_Corner = 4;
                }

                int N_MiddleBar_B = n_B;
                int N_MiddleBar_H = n_H;


                ret.CornerBar.Grade = mainBarGrade;
                ret.CornerBar.Dia = corner_Dia;
                ret.CornerBar.Num = n_Corner;

                ret.MiddleBar_B.Grade = mainBarGrade;
                ret.MiddleBar_B.Dia = main_Dia;
                ret.MiddleBar_B.Num = N_MiddleBar_B;

                ret.MiddleBar_H.Grade = mainBarGrade;
                ret.MiddleBar_H.Dia = main_Dia;
                ret.MiddleBar_H.Num = N_MiddleBar_H;


                //
                //auto hoop - start
                //

                //do the computation twice => different direction. Maximum - the direction is not important!

                    int hoopLowerLimit = (main_Dia_Num < corner_Dia_Num ? main_Dia_Num : corner_Dia_Num);


                    // The yield strength is looked up from the corner grade, which equals the main
                    // grade here; the smaller of the main and corner diameters is passed to the
                    // spacing check as hoopLowerLimit.
                    uint FY_Long = ParaManager.Instance.GetRebarFy(ret.CornerBar.Grade);



                    // Pass 1 (thisBandB true) fills the end I, end J and joint values, and pass 2
                    // fills the middle values; the helper receives the flag, so it can return a
                    // different maximum spacing for each pass.
                    for (int time = 1; time <= 2; time++)
                    {

                        bool thisBandB = (time == 1);

                        int legs_B = 2;
                        int legs_H = 2;

                        // Minimum legs per face depend on the face's middle bars plus half the
                        // corners (two), together with the SRC and seismic flags; 3 middle bars
                        // give 5 bars on that face.
                        legs_B = RebarCode_IT.INST.StirrupMinLegs_Col(N_MiddleBar_B + n_Corner / 2, isSrcColumn, finalSeistic);
                        legs_H = RebarCode_IT.INST.StirrupMinLegs_Col(N_MiddleBar_H + n_Corner / 2, isSrcColumn, finalSeistic);



                        double min_Width;
                        double max_Width;
                        int legs;
                        //
                        //compute the space
                        //
                        if (width_g > height_g)
                        {
                            //
                            //check B
                            //
                            min_Width = height_g;
                            // The shorter side becomes min_Width and the longer max_Width. Legs
                            // follow the longer face: B when the width is larger, otherwise H,
                            // which includes square sections.
                            max_Width = width_g;
                            legs = legs_B;
                        }
                        else
                        {
                            //
                            //check H
                            //
                            min_Width = width_g;
                            max_Width = height_g;
                            legs = legs_H;
                        }


                        // The spacing limit is asked with the outer cover, the longitudinal
                        // strength and the concrete strength of this entity.
                        double sMax = RebarCode_IT.INST.StirrupMaxSpace_Column(
                           min_Width, max_Width,
                           legs,
                           hoopLowerLimit, hoop_Dia_Num,
                           concFc, FY_Long,
                           thisBandB, finalSeistic, coverOuter);

                        double sMin_B = 0;


                        // Spacing per face is legs times one hoop bar's area times 1000, divided
                        // by the stored required hoop area, then snapped through the spacing list.
                        // With 2 legs of 50 and a required area of 1000, this gives 100.
                        double space_B = legs_B * hoop_As * 1000 / (colsecAs.As_Hoop_B);
                        double space_H = legs_H * hoop_As * 1000 / (colsecAs.As_Hoop_H);
                        space_B = GetListHoopSpace(space_B);
                        space_H = GetListHoopSpace(space_H);
                        if (space_B < sMin_B)
                        {
                            space_B = System.Math.Ceiling(sMin_B);
                        }
                        else if (space_B > sMax)
                        {
                            // A spacing above the maximum drops to the maximum floored to a
                            // multiple of 10, so an sMax of 187 gives 180.
                            space_B = System.Math.Floor(sMax / 10) * 10;
                        }
                        if (space_H < sMin_B)
                        {
                            space_H = GetListHoopSpace(System.Math.Ceiling(sMin_B));
                        }
                        else if (space_H > sMax)
                        {
                            // The clamped H value goes through the spacing list again, so 180 can
                            // fall to a lower list entry.
                            space_H = GetListHoopSpace(System.Math.Floor(sMax / 10) * 10);
                        }

                        // The smaller face spacing governs both faces.
                        double space = System.Math.Min(space_B, space_H);



                        // Values are written only when the hoop object is a HoopStruc1; otherwise
                        // both passes leave ret's hoop untouched.
                        if (ret.HoopBar.GetType() == typeof(HoopStruc1))
                        {
                            HoopStruc1 hoop = (HoopStruc1)ret.HoopBar;
                            if (time == 1)
                            {
                                hoop.Grade = hoopBarGrade;
                                hoop.Dia_EndI = hoop_Dia;
                                hoop.Space_EndI = (int)space;
                                hoop.Legs_B_EndI = legs_B;
                                hoop.Legs_H_EndI = legs_H;

                                hoop.Dia_EndJ = hoop_Dia;
                                hoop.Space_EndJ = (int)space;
                                hoop.Legs_B_EndJ = legs_B;
                                hoop.Legs_H_EndJ = legs_H;

                                hoop.Dia_Jnt = hoop.Dia_EndI;
                                hoop.Space_Jnt = hoop.Space_EndI;
                                hoop.Legs_B_Jnt = hoop.Legs_B_EndI;
                                hoop.Legs_H_Jnt = hoop.Legs_H_EndI;
                            }
                            else
                            {
                                // The second pass fills only the middle-zone fields, leaving the
                                // end values from pass 1 as they are.
                                hoop.Dia = hoop_Dia;
                                hoop.Space = (int)space;
                                hoop.Legs_B = legs_B;
                                hoop.Legs_H = legs_H;
                            }
                        }
                    }
                

                //
                // Auto hoop - end
                //
                return ret;
            }
            catch (System.Exception e)
            {
                // The error is shown, and the null returned below makes Design store nothing for
                // this entity.
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", colString, entityID) + Environment.NewLine + e.ToString());
            }
            return null;
        }



        /// <summary>
        /// Designs circular sections from one total main-bar area instead of face areas, with at
        /// least six bars and the same two-pass hoop scheme as the rectangular routine.
        /// </summary>
        protected ColSecRebar Design_Circle(int iKind, int entityID, ref string strArrangeInformation)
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
            
            string colString = string.Empty;

            if (iKind == 1)
            {
                colString = "column";
            }
            else
            {
                colString = "brace";
            }

            int floorID = Const.GetFloorFromUniqueID(entityID);
            Floor ownerFloor = null;
            DBManager.Instance.GetFloor(floorID, ref ownerFloor);

            try
            {
                Column colOri = null;
                Brace brace = null;
                BarSection barSec = null;
                ColumnAs colAs = null;
                BraceAs braceAs = null;
                ColSecAsCircle colsecAs;

                ColumnRebar cRebar = null;
                BraceRebar bRebar = null;

                if (iKind == 1)
                {
                    DBManager.Instance.GetColumn(entityID, ref colOri);
                    DBManager.Instance.GetBarSection(colOri.SecID, ref barSec);
                    // Missing stored areas or rebar are built from barSec.Shape here, so the
                    // circular casts below depend on that shape giving circular objects.
                    if (!DBManager.Instance.GetColumnAs(entityID, ref colAs))
                    {
                        colAs = new ColumnAs(barSec.Shape);
                    }


                    if (!DBManager.Instance.GetColumnRebar(entityID, ref cRebar))
                    {
                        cRebar = new ColumnRebar(barSec.Shape);
                    }

                    colsecAs = (ColSecAsCircle)colAs.SecAs;
                    ColSecRebarCircle colsecRebar = (ColSecRebarCircle)cRebar.SecBar;

                }
                else
                {
                    DBManager.Instance.GetBrace(entityID, ref brace);
                    DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
                    if (!DBManager.Instance.GetBraceAs(entityID, ref braceAs))
                    {
                        braceAs = new BraceAs(barSec.Shape);
                    }


                    if (!DBManager.Instance.GetBraceRebar(entityID, ref bRebar))
                    {
                        bRebar = new BraceRebar(barSec.Shape);
                    }

                    colsecAs = (ColSecAsCircle)braceAs.SecAs;
                    ColSecRebarCircle colsecRebar = (ColSecRebarCircle)bRebar.SecBar;
                }


                string mainBarGrade = colsecAs.MainBarGrade;
                string hoopBarGrade = colsecAs.HoopGrade;

                double gross = barSec.GetArea();
                //select main bar diameters
                string main_Dia = string.Empty;
                string hoop_Dia = string.Empty;

                if (iKind == 1)
                {
                    if (!ParaManager.Instance.ColumnCode.ColDiameters_Auto.Contains(floorID))
                    {
                        return null;
                    }
                    main_Dia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[floorID][0];
                    hoop_Dia = ParaManager.Instance.ColumnCode.ColDiameters_Auto[floorID][2];
                }
                else
                {
                    // A brace uses Dia1 for main bars and Dia2 for hoops; a column skips the
                    // corner entry at index 1.
                    main_Dia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia1;
                    hoop_Dia = ParaManager.Instance.ColumnCode.BraceDiameters_Auto.Dia2;
                }
                if (!ParaManager.Instance.Rebars.Contains(main_Dia))
                {
                    return null;
                }
                double main_As = ParaManager.Instance.Rebars[main_Dia].As;
                int main_Dia_Num = ParaManager.Instance.Rebars[main_Dia].Dia;

                if (!ParaManager.Instance.Rebars.Contains(hoop_Dia))
                {
                    return null;
                }
                double hoop_As = ParaManager.Instance.Rebars[hoop_Dia].As;
                int hoop_Dia_Num = ParaManager.Instance.Rebars[hoop_Dia].Dia;


                double colsecAs_AllBar = colsecAs.GetMainBarTotalArea();
                int seisticType = ParaManager.Instance.SeismicType;
                int subSeisticType = ParaManager.Instance.SeismicTypeSub;
                // Same rule as the rectangular routine: the sub type applies only to a secondary
                // seismic column when it is not 3.
                int finalSeistic = colOri != null && colOri.SecondarySeismicElement && subSeisticType != 3 ? subSeisticType : seisticType;
                //Min
                double MainBarRo_Min = finalSeistic == 0 ? ParaManager.Instance.ColumnCode.MainBarRoNonSeismic_Min : ParaManager.Instance.ColumnCode.MainBarRo_Min;
                double MainBarRo_Max = ParaManager.Instance.ColumnCode.MainBarRo_Max;

                if (iKind == 1)
                {
                    // A column whose node has at least one wall entry on its floor gets a minimum
                    // ratio of 0.008 in place of the seismic or non-seismic value.
                    if (ownerFloor.NodeWalls.Contains(colOri.NodeID) && ownerFloor.NodeWalls[colOri.NodeID].Count > 0)
                    {
                        //For a composed column: minimum ratio 0.8%
                        MainBarRo_Min = 0.008;
                    }
                }


                // The clamp changes the total itself, which then sets the bar count. A gross area
                // of 125664 with a 0.008 minimum requires about 1005.3.
                if (colsecAs_AllBar < gross * MainBarRo_Min)
                {
                    colsecAs_AllBar = gross * MainBarRo_Min;
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARASISMODIFYEDBYMINIMUMRATIO;
                }
                else if (colsecAs_AllBar > gross * MainBarRo_Max)
                {
                    colsecAs_AllBar = gross * MainBarRo_Max;
                    strArrangeInformation += string.Format("Waring: {0} {1}", colString, entityID) + ConstString.MAINBARASISMODIFYEDBYMAXIMUMRATIO;
                }
                //
                // Check diameter - end
                //
                double HoopTotal = colsecAs.As_Hoop;

                //
                //Initialize
                //
                ColSecRebarCircle ret = new ColSecRebarCircle(6);

                double width_gross = barSec.GetMaxWidth();


                // get bar numbers
                double minnum = colsecAs_AllBar / main_As;
                // Rounding to three decimals before the ceiling stops tiny floating excess from
                // adding a bar: 6.0000001 gives 6, not 7. The count is then raised to at least 6.
                int num = (int)System.Math.Ceiling(System.Math.Round(minnum, 3));
                if (num < 6)
                {
                    num = 6;
                }

                ret.MainBar.Grade = mainBarGrade;
                ret.MainBar.Dia = main_Dia;
                ret.MainBar.Num = num;


                //
                //Hoop - start
                //

                //IT only provides the circle's auto hoop func for the special one!
                int legs = 0;
                // legs 0 and isRC true are passed unchanged to the spacing helper in both passes.
                bool isRC = true;



                for (int time = 1; time <= 2; time++)
                {
                    bool thisBandB = (time == 1);
                    // The maximum spacing is the return value and the minimum comes back through
                    // the out parameter. Both depend on the diameters, the section's maximum width
                    // and the pass flag.
                    double sMax_Ori = RebarCode_Tw.INST.StirrupMaxSpace_Col(main_Dia_Num, hoop_Dia_Num, legs, width_gross, thisBandB, isRC, out double sMin);
                    double sMax = sMax_Ori;
                    double sMin_B = sMin;

                    // Two hoop bar areas are assumed per spacing: 2 × 78.5 × 1000 / 1570 gives 100
                    // before snapping.
                    double space_B = 2 * hoop_As * 1000 / colsecAs.As_Hoop;

                    space_B = GetListHoopSpace(space_B);
                    if (space_B < sMin_B)
                    {
                        // A spacing below the minimum is raised to its ceiling; one above the
                        // maximum is floored to a multiple of 10, as in the rectangular routine.
                        space_B = System.Math.Ceiling(sMin_B);
                    }
                    else if (space_B > sMax)
                    {
                        space_B = System.Math.Floor(sMax / 10) * 10;
                    }


                    if (ret.HoopBar.GetType() == typeof(HoopStruc6))
                    {
                        HoopStruc6 hoop = (HoopStruc6)ret.HoopBar;
                        if (time == 1)
                        {
                            hoop.Grade = hoopBarGrade;
                            hoop.Dia_EndI = hoop_Dia;
                            hoop.Space_EndI = (int)space_B;
                            hoop.Dia_EndJ = hoop_Dia;
                            hoop.Space_EndJ = (int)space_B;
                            hoop.Dia_Jnt = hoop_Dia;
                            hoop.Space_Jnt = hoop.Space_EndI;
                        }
                        else
                        {
                            hoop.Dia = hoop_Dia;
                            hoop.Space = (int)space_B;
                        }
                    }
                }


                //
                // Auto hoop - end
                //
                return ret;
            }
            catch (System.Exception e)
            {
                MessageBoxEx.Show(string.Format("selecting {0} {1} rebar error, please check :", colString, entityID) + Environment.NewLine + e.ToString());
            }
            return null;
        }

        /// <summary>
        /// 取列表箍筋间距方法
        /// </summary>
        /// <param name="space">当前计算的间距</param>
        /// <returns></returns>
        private double GetListHoopSpace(double space)
        {
            // Snaps a spacing down to the list. A value above the last entry is floored to a
            // multiple of 50. Otherwise the largest entry not above the value is returned, and a
            // value below the first entry comes back unchanged. With 100, 150, 200: 175 gives 150,
            // 80 gives 80, 200 gives 200, 260 gives 250.
            double result = space;
            int spacingCount = _spcingList.Count;
            double spacingLast = _spcingList[spacingCount - 1];
            if (space > spacingLast)
            {
                result = System.Math.Floor(space / 50) * 50;
            }
            else
            {
                for (int i = 0; i < spacingCount; i++)
                {
                    if (result < _spcingList[i])
                    {
                        result = i - 1 > -1 ? _spcingList[i - 1] : result;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 取下一个直径的方法
        /// </summary>
        /// <param name="strDia"></param>
        /// <returns></returns>
        private string GetNextDia(string strDia)
        {
            string strNeutralRebar = ParaManager.Instance.GetNeutralRebar(strDia);
            strNeutralRebar = ParaManager.Instance.GetCurrentRebar(strDia);
            System.Collections.ArrayList alCurrentRebar = ParaManager.Instance.GetCurrentRebarList();
            int iCurrenIndex = alCurrentRebar.IndexOf(strNeutralRebar);
            if (iCurrenIndex == (alCurrentRebar.Count - 1))
            {
                return strDia;
            }
            else
            {
                return (string)alCurrentRebar[iCurrenIndex + 1];
            }
        }
        /// <summary>
        /// 检查截面配筋的方法
        /// </summary>
        /// <param name="barSec"></param>
        /// <param name="colsecrebar"></param>
        /// <param name="strWarning"></param>
        /// <returns></returns>
        public bool CheckSectionRebar(BarSection barSec, ColSecRebar colsecrebar, ref string strWarning)
        {
            return true;
        }
        /// <summary>
        /// 判断截面角度是否接近0度或180度
        /// </summary>
        private bool IsRotate90(double betaAngle)
        {
            double betaB = 0;

            // C# % keeps the dividend's sign, hence the Abs. Angles within 45 of 0 or 180 return
            // true: 30 gives true, 90 gives false, and -150 becomes 150, which gives true.
            double betaB1 = System.Math.Abs(betaAngle % 180);
            if (Constants.EqualLessthan(betaB1, 45) || Constants.EqualGreaterthan(betaB1, 135))
            {
                betaB = -90;
            }
            else
            {
                betaB = 0;
            }

            return Constants.Equals(betaB,-90);
        }
        /// <summary>
        /// 使用柱配筋限制
        /// </summary>
        public void ApplyLimitation()
        {
            // Runs in its own transaction over every column key; steel, circular and already
            // reinforced columns are left by the per-key overload.
            DBManager.Instance.BeginTransaction("Apply Column Limitaion");
            //成批应用柱配筋限制，界面上选择了选项就要对所有的柱进行配筋限制
            T_Key_List key_List = new T_Key_List();
            DBManager.Instance.GetColumnAllKeys(ref key_List);
            foreach (int key in key_List)
            {
                //应用柱配筋限制
                ApplyLimitation(key);
            }
            DBManager.Instance.CommitTransaction();
        }

        /// <summary>
        /// Gives a rectangular concrete column without stored rebar the minimal arrangement from
        /// GetMiniumRear. When required areas are also missing, it creates them with the corner
        /// area of that arrangement.
        /// </summary>
        private void ApplyLimitation(int key)
        {
            Column pCol=null;
            DBManager.Instance.GetColumn(key,ref pCol);
            //是否需要更新已有柱的配筋信息
			bool bUpdate=false;
			//是否需要更新已有柱的钢筋信息
			bool bUpdateAs=false;
            Material mat=null;
			DBManager.Instance.GetMaterial(pCol.MatID,ref mat);
			// Only material type "C" continues.
			if(mat.Type!="C")
			{
				return;
			}
            BarSection barSec=null;
            DBManager.Instance.GetBarSection(pCol.SecID,ref barSec);
			if(barSec.IsCircleShapeRC())
			{
				//圆断面还没有考虑
				return;
			}
			if(barSec.IsRecShapeRC())
			{
				//比较好处理方形截面
                ColumnRebar pColRebar=null;
                // Existing rebar is kept, so after DesignColumn this pass fills only columns that
                // Design left without rebar.
                if(DBManager.Instance.GetColumnRebar(key,ref pColRebar))
                {
                    //为了保证数据的正确性，要注意一下柱以前的配筋信息
                    return;
                }
                //得到最小的配筋信息
                pColRebar = GetMiniumRear(key);
				// bUpdate is set true once the early returns are passed, so the minimal rebar is
				// always stored below.
				bUpdate=true;
                ColumnAs pColAs=null;
                if (!DBManager.Instance.GetColumnAs(key, ref pColAs))
                {
                    //以前没有为这个柱输入角筋信息，那么就创建这个实例，计算数据库中柱子的配筋信息
                    pColAs = new ColumnAs("SB");
                    bUpdateAs = true;
                }
                // pColSecAs is written only when bUpdateAs is true, and in that case it comes from
                // the ColumnAs just built with shape "SB".
                ColSecAsRec pColSecAs = pColAs.SecAs as ColSecAsRec;
				//读出现有配筋信息的角筋面积
                ColSecRebarRec pColSecRecRebar = pColRebar.SecBar as ColSecRebarRec;
                //获得柱端加密区信息
                HoopStruc1 pColSecGJ = pColSecRecRebar.HoopBar as HoopStruc1;
				// Corner area is the area of one bar times the count, so 4 bars of 78.5 give 314.
				int diameter=ParaManager.Instance.GetBarDia(pColSecRecRebar.CornerBar.Dia);	//配筋信息中的具体直径
				double barArea=ParaManager.Instance.GetBarAs(diameter);						//配筋信息的具体面积
				double Area=barArea*pColSecRecRebar.CornerBar.Num;			//配筋信息的整体面积
                if(bUpdateAs)
				{
					//新建的钢筋信息直接更新角筋面积
                    pColSecAs.As_Corner = Area;						//角筋面积
                    // A new ColumnAs is built from the updated section areas before it is stored.
                    pColAs = new ColumnAs(pColSecAs);
                    DBManager.Instance.AddColumnAs(key, pColAs);
				}
                if (bUpdate)
                {
                    //没有配筋信息存在
                    DBManager.Instance.AddColumnRebar(key, pColRebar);
                }
			}
        }
        /// <summary>
        /// Builds a minimal column rebar: four corner bars of the diameter name that the current
        /// reference returns for 10, with the first grade in the fy list. Circular sections get a
        /// fresh six-bar object, and other shapes keep the default SecBar.
        /// </summary>
        private ColumnRebar GetMiniumRear(int key)
        {
            RebarReference reRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            
            string firstDia = reRef.GetDiaName(10);
            List<string> fyStrs;
            ParaManager.Instance.GetRebarFyList(out fyStrs);
            string mainBarGrade = fyStrs[0];

            Column pCol = null;
            DBManager.Instance.GetColumn(key, ref pCol);
            BarSection barSec = null;
            DBManager.Instance.GetBarSection(pCol.SecID, ref barSec);
            ColumnRebar colRebar = new ColumnRebar();
            if (barSec.IsRecShapeRC())
            {
                ColSecRebarRec colSecRebar = new ColSecRebarRec(1);
                colSecRebar.CornerBar.Dia = firstDia;
                // Only the corner bars are set; the middle bars and hoops stay as
                // ColSecRebarRec(1) built them.
                colSecRebar.CornerBar.Num = 4;
                colSecRebar.CornerBar.Grade = mainBarGrade;
                colRebar.SecBar = colSecRebar;
            }
            else if (barSec.IsCircleShapeRC())
            {
                ColSecRebarCircle cclSecRebar = new ColSecRebarCircle(6);
                colRebar.SecBar = cclSecRebar;
            }
            return colRebar;
        }
    }
}
