/*
 * Chooses wall rebar automatically. For each wall it reads the stored required steel areas and
 * clamps them between the minimum and maximum ratios from RebarCode_In. It then turns those areas
 * into bar spacings, snaps them to the preference spacing lists, and stores a new WallRebar.
 * DesignWall() walks every wall inside one transaction and calls DesignWall(int) for each one;
 * that method asks the user before replacing existing rebar and keeps YesAll/NoAll answers in
 * static flags, so one answer carries over to later walls. Initialize runs in the constructor and
 * on every INST read, clearing those flags and reloading the spacing lists that GetValidSpace and
 * GetListHoopSpace read.
 */
using System;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.Code;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.DesgnRebar
{
    public class WallDesigner
    {
        /// <summary>
        /// Static, so shared by every instance of this class. Set by the YesAll/NoAll answers in
        /// DesignWall(int) and cleared only by Initialize, so an answer applies to all later walls
        /// until INST is read again or a new instance is made.
        /// </summary>
        private static bool bYesAll = false;
        private static bool bNoAll = false;
        //간격 리스트
        DBMS.AppDB.DataClass.Types.T_Int_List _spcingVertList = null;
        /// <summary>
        /// GetListHoopSpace reads both spacing lists, treating the last entry as the largest and
        /// snapping down to the entry before the first larger one, so the search relies on the
        /// entries being in ascending order.
        /// </summary>
        DBMS.AppDB.DataClass.Types.T_Int_List _spcingHorzList = null;

        #region singleton
        static WallDesigner instance = null;
        /// <summary>
        /// The constructor is public, so instances besides the shared one can exist; each one still
        /// runs Initialize and so resets the static answer flags.
        /// </summary>
        public WallDesigner()
        {
            Initialize();
        }

        public void Initialize()
        {
            bYesAll = false;
            bNoAll = false;
            //간격 리스트
            _spcingVertList = ParaManager.Instance.PreferenceRebarSpace.WallVertSpaceList;
            _spcingHorzList = ParaManager.Instance.PreferenceRebarSpace.WallHorzSpaceList;
        }

        /// <summary>
        /// Singleton 접근
        /// </summary>
        public static WallDesigner INST
        {
            // Every read after the first re-runs Initialize. Fetching INST before a batch
            // therefore resets the YesAll/NoAll answers and picks up changed spacing preferences,
            // while keeping an earlier reference keeps the earlier answers.
            get
            {
                if (instance == null)
                {
                    instance = new WallDesigner();
                }
                else
                {
                    instance.Initialize();
                }
                return instance;
            }
        }
        #endregion singleton

        /// <summary>
        /// 동별로 벽체 자동 배근을 수행한다.
        /// </summary>
        public bool DesignWall()
        {
            // All walls are changed inside one transaction, which is committed only after the loop
            // has visited every wall.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the walls"));
            int startpos, pos = 0;
            Wall pRefData = null;
            startpos = DBManager.Instance.GetWallStartPosition();
            // GetWallNextData advances the startpos cursor and writes the current wall ID into
            // pos, and the loop ends once the cursor is no longer positive. Results of
            // DesignWall(int) are ignored, so Cancel only skips the current wall, the next wall
            // with rebar prompts again, and this method returns true regardless.
            while (startpos > 0)
            {
                DBManager.Instance.GetWallNextData(ref startpos, ref pos, ref pRefData);
                DesignWall(pos);
            }
            DBManager.Instance.CommitTransaction();

            return true;
        }

        /// <summary>
        /// Returns false when the wall is missing, the user declines, or the floor's diameter entry
        /// or bar data is missing. Returns true after storing rebar and also after an exception,
        /// which is caught and shown rather than rethrown.
        /// </summary>
        public bool DesignWall(int wallID)
        {
            if (DBManager.Instance.ExistWall(wallID) == false)
            {
                return false;
            }
            int floor = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(wallID);
            try
            {
                bool bExistRebar = false;
                bool bReplace = true;
                // The prompt appears only for walls that already have rebar and only while no
                // YesAll/NoAll answer is held. YES and YESALL leave bReplace true, and a result
                // not handled below also proceeds with replacement.
                if (bYesAll == false && bNoAll == false && DBMS.AppDB.DataClass.DBManager.Instance.ExistWallRebar(wallID))
                {
                    bExistRebar = true;
                    DesignMessageBoxResult result = DesignMessageBox.Show
                    (
                        string.Format(TC._K("WARMSG_WALLREPLACE_AUTOREBAR"), DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(wallID)),
                        TC._K("WARNING")
                    );
                    if (result == DesignMessageBoxResult.CANCEL)
                    {
                        //Cancel
                        return false;
                    }

                    if (result == DesignMessageBoxResult.YES)
                    {
                        //Yes
                        bReplace = true;
                    }
                    else if (result == DesignMessageBoxResult.YESALL)
                    {
                        //YesAll
                        bYesAll = true;
                        bNoAll = false;
                    }
                    else if (result == DesignMessageBoxResult.NO)
                    {
                        //No
                        bReplace = false;
                    }
                    else if (result == DesignMessageBoxResult.NOALL)
                    {
                        //NoAll
                        bYesAll = false;
                        bNoAll = true;
                    } 
                }
                // This is checked even when no prompt was shown. After NoAll, every later wall
                // that has rebar is skipped until Initialize clears the flag.
                if (bNoAll == true && DBMS.AppDB.DataClass.DBManager.Instance.ExistWallRebar(wallID))
                {
                    return false;
                }

                // Only a NO answer reaches this with bReplace false; a wall without existing rebar
                // keeps bExistRebar false and is always designed.
                if (bExistRebar == true && bYesAll == false && bReplace == false)
                {
                    return false;
                }
                //벽체 정보, 두께, Wall 철근 AS, 철근 정보를 가져온다.
                Wall wall = null;
                Thickness thick = null;
                WallAs asInfo = null;
                WallRebar reinforceInfo = null;
                Material mat = null;
                DBManager.Instance.GetWall(wallID, ref wall);
                DBManager.Instance.GetThickness(wall.SecID, ref thick);
                DBManager.Instance.GetMaterial(wall.MatID, ref mat);
                // Missing stored areas or rebar fall back to new default objects instead of
                // aborting. From the old rebar, only ReinforceBarOfEndPart is copied into the new
                // record.
                if (DBManager.Instance.GetWallAs(wallID, ref asInfo) == false)
                {
                    asInfo = new WallAs();
                }

                if (DBManager.Instance.GetWallRebar(wallID, ref reinforceInfo) == false)
                {
                    reinforceInfo = new WallRebar();
                }

                double t = thick.Data;
                // Pier and spandrel walls are passed as a separate case to each RebarCode_In ratio
                // and spacing function.
                bool bSekmun = wall.Kind == EntityKindEnum.TYPE_SHEARWALL_PIER || wall.Kind == EntityKindEnum.TYPE_SHEARWALL_SPANDREL;
                string arrangeInfo = string.Empty; //배근 정보

                #region NORBEVIA.KiStudyRebar.CDlgWall
                //작성에 참고 할 Rebars_Auto가 존재하지 않으면 리턴
                if (ParaManager.Instance.WallCode.Diameters_Auto.Contains(floor) == false)
                {
                    return false;
                }

                //수직 1,2층 파라미터
                string dia1 = ParaManager.Instance.WallCode.Diameters_Auto[floor].Dia1;

                //철근을 찾지 못하면 리턴
                if (ParaManager.Instance.Rebars.Contains(dia1) == false)
                {
                    return false;
                }
                // Diameters are chosen per floor: Dia1 sets the vertical bars and Dia2 the
                // horizontal bars, and each name must exist in ParaManager.Rebars to supply its
                // area and diameter.
                double dbDiaVert_As = ParaManager.Instance.Rebars[dia1].As;
                int dbDiaVert_dia = ParaManager.Instance.Rebars[dia1].Dia;

                //수평 3,4층 파라미터
                string dia2 = ParaManager.Instance.WallCode.Diameters_Auto[floor].Dia2;

                //철근을 찾지 못하면 리턴
                if (ParaManager.Instance.Rebars.Contains(dia2) == false)
                {
                    return false;
                }
                double dbDiaHorz_As = ParaManager.Instance.Rebars[dia2].As;
                int dbDiaHorz_dia = ParaManager.Instance.Rebars[dia2].Dia;

                //fy
                uint fyHorz = ParaManager.Instance.GetRebarFy(asInfo.Grade_H);
                uint fyVert = ParaManager.Instance.GetRebarFy(asInfo.Grade_V);

                uint fck = ParaManager.Instance.GetConcFc(mat.ConcreteGrade);

                bool bZigzag = ParaManager.Instance.WallCode.ZigZag;
                string dbFyHorz = asInfo.Grade_H;
                double dbAsHorz = asInfo.As_H;
                double dbAsVert = asInfo.As_V;

                double wallVerLeng = 0;
                double wallHorLeng = 0;
                //저장된 Floor에서 벽체의 높이를 얻어온다.
                GetWallVerticalAndHorizontalLength(wallID, ref wallVerLeng, ref wallHorLeng);

                //최소 수평철근량 계산 ,HORIZONTAL
                double dbMinReinforceAs_H = 1000 * t * RebarCode_In.INST.MainRebarMinHorRatio_Wall(dbDiaHorz_dia, fyHorz, bSekmun);

                //최소 수직철근량 계산, VERTICAL
                double dbMinReinforceAs_V = 1000 * t * RebarCode_In.INST.MainRebarMinVertRatio_Wall(dbDiaVert_dia, fyVert, bSekmun, false);

                //최대 수평 철근량
                double dbMaxReinforceAs_H = 1000 * t * (1.00);
                //최대 수직철근량
                double dbMaxReinforceAs_V = 1000 * t * RebarCode_In.INST.MainRebarMaxVertRatio_Wall(bSekmun, false);
                //Check minimum horizontal steel Area
                if (dbAsHorz < dbMinReinforceAs_H)
                {
                    // Each ratio is multiplied by 1000·t to give the steel area of a 1000-long
                    // strip of wall; for example, t = 200 and a ratio of 0.0025 give 500. The
                    // minimum check runs before the maximum check, so if a minimum ever exceeded
                    // its maximum the maximum would win. Every adjustment appends a warning to
                    // arrangeInfo, which is saved with the rebar.
                    dbAsHorz = dbMinReinforceAs_H;
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.HORIZONTALBARASISMODIFYEDBYMINIMUMRATIO;
                }

                //Check Maximum Horizontal Steel Area
                if (dbAsHorz > dbMaxReinforceAs_H)
                {
                    dbAsHorz = dbMaxReinforceAs_H;
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.HORIZONTALBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                //Check minimum vertical Steel Area
                if (dbAsVert < dbMinReinforceAs_V)
                {
                    dbAsVert = dbMinReinforceAs_V;
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.VERTICALBARASISMODIFYEDBYMINIMUMRATIO;
                }

                //Check Maximum Vertical Steel Area
                if (dbAsVert > dbMaxReinforceAs_V)
                {
                    dbAsVert = dbMaxReinforceAs_V;
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.VERTICALBARASISMODIFYEDBYMAXIMUMRATIO;
                }

                //배근 간격 MAX값
                //수직
                double VertMaxSpacing = RebarCode_In.INST.MainRebarMaxVertSpacing_Wall(t, wallHorLeng, bSekmun, false);
                //수평
                double HoriMaxSpacing = RebarCode_In.INST.MainRebarMaxVertSpacing_Wall(t, wallHorLeng, bSekmun, false);

                //배근 그리드수 1중 배근 2중 배근
                int layers = (int)RebarCode_In.INST.MainRebarMinGrids(t);

                //수직 간격 계산
                double temp_As = layers * dbDiaVert_As;
                // The strip area divided by the area of one bar per layer gives the bar count, and
                // 1000 divided by that count gives the spacing. For example, As 800 with 2 layers
                // of 100 gives 1000 / (800 / 200) = 250.
                double temp_Spacing = 1000 / (dbAsVert / temp_As);
                //Get the valid space
                int newVertSpace = GetValidSpace(true, temp_Spacing, VertMaxSpacing, false);
                if (newVertSpace > VertMaxSpacing)
                {
                    //A large Space of Veritical appeared
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.VERTICALREBARSPACEMORETHANLIMITATION;
                }

                //수평 간격 계산
                temp_As = layers * dbDiaHorz_As;
                temp_Spacing = 1000 / (dbAsHorz / temp_As);
                // The horizontal spacing uses the same formula with the Dia2 bar area and the
                // clamped horizontal area, then the horizontal spacing list.
                int newHorzSpace = GetValidSpace(false, temp_Spacing, HoriMaxSpacing, false);
                if (newHorzSpace > HoriMaxSpacing)
                {

                    //A large space  of horizontal is appear
                    arrangeInfo += string.Format("Warning: Wall {0}", wallID) + ConstString.HORIZONTALREBARSPACEMORETHANLIMITATION;
                }

                // The record is built from scratch, so only values set here are stored. Its single
                // Grade field takes the horizontal grade from WallAs.
                WallRebar wRebar = new WallRebar();
                wRebar.Layers = layers;
                wRebar.Zigzag = bZigzag;
                wRebar.Grade = dbFyHorz;
                wRebar.Space_H = newHorzSpace;
                wRebar.Dia_H = dia2; //horizontal dia code
                wRebar.Space_V = newVertSpace;
                wRebar.Dia_V = dia1; //vert dia code
                wRebar.ArrangeInfo = arrangeInfo;
                wRebar.ReinforceBarOfEndPart = reinforceInfo.ReinforceBarOfEndPart;
                DBManager.Instance.AddWallRebar(wallID, wRebar);
                #endregion NORBEVIA.KiStudyRebar.CDlgWall
            }
            catch (Exception e)
            {
                // The exception is reported per wall, so the batch loop in DesignWall() continues
                // with the next wall.
                MessageBoxEx.Show(string.Format("selecting wall {0} rebar error, please check :", wallID) + Environment.NewLine +
                            e.ToString());
            }
            
            return true;
        }

        /// <summary>
        /// 연결된 벽체의 수직, 수평 길이를 얻어온다
        /// </summary>
        /// <param name="wallID"></param>
        /// <param name="wallVerLeng"></param>
        /// <param name="wallHorLeng"></param>
        private void GetWallVerticalAndHorizontalLength(int wallID, ref double wallVerLeng, ref double wallHorLeng)
        {
            Wall wall = null;
            Node nodeL = null;
            Node nodeR = null;

            // If the wall is not found, the outputs keep whatever values the caller passed in,
            // which is zero in DesignWall(int).
            if (DBManager.Instance.GetWall(wallID, ref wall) == false)
            {
                return;
            }

            int floor = DBManager.Instance.GetFloorFromUniqueID(wallID);
            Floor fl = null;
            DBManager.Instance.GetFloor(floor, ref fl);
            DBManager.Instance.GetNode(wall.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(wall.NodeIDR, ref nodeR);
            //1000으로 곱하는 이유는 mm로 변환 시켜주어야 해서 그럼
            wallVerLeng = fl.Height * 1000;
            // The horizontal length is the plan distance between the two end nodes, using only X
            // and Y; unlike the floor height, it is not multiplied by 1000.
            wallHorLeng = Math.Sqrt(Math.Pow(nodeL.X - nodeR.X, 2) + Math.Pow(nodeL.Y - nodeR.Y, 2));
        }

        #region Utility
        /// <summary>
        /// Step에 부합하는 리밋의 스페이스를 선택한다.
        /// </summary>
        /// <param name="dSpace">계산에서 나온 간격</param>
        /// <param name="dLimits">사용자가 배근 제한을 둔 간격</param>
        /// <param name="bUpperValue">Step변환에서 올림 버림</param>
        /// <returns>10의 단위 int값</returns>
        private int GetValidSpace(bool isVertical, double dSpace, double dLimits, bool bUpperValue)
        {

            // Rounding to two decimals first stops floating noise from losing a whole step:
            // 149.9999 rounds to 150.00 and floors to 150, not 140. The rounding-up path applies
            // no limit, and every call in this class passes false.
            if (bUpperValue == true)
                return (int)GetListHoopSpace(isVertical, Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10); //때에 따라서 윗 값을 채택해야 배근이 되는 경우가 있다. 예로기둥의 철근 배근이 이 경우이다.
            // Example: dSpace 187.456 with limit 400 rounds to 187.46, floors to 180 and stays 180
            // after Min. GetListHoopSpace then snaps it to a value at or below 180, and the int
            // cast drops any fraction left by a non-integer limit.
            return (int)GetListHoopSpace(isVertical, Math.Min(Math.Floor(Math.Round(dSpace, 2) / 10) * 10, dLimits));
        }

        /// <summary>
        /// 간격 List에서 해당 간격과 가까운 List를 리턴한다. 마지막 List보다 클 경우 해당 간격 이하의 50배수를 리턴한다.
        /// </summary>
        /// <param name="space">선택된 기준의 간격</param>
        /// <returns>ListHoop 간격</returns>
        private double GetListHoopSpace(bool isVertical, double space)
        {
            DBMS.AppDB.DataClass.Types.T_Int_List _spc = isVertical ? _spcingVertList : _spcingHorzList;
            double dListSpace = space;
            int N = _spc.Count;
            double dMaxSpc = _spc[N - 1];
            // Above the largest list entry, the space is rounded down to a multiple of 50; for
            // example, 380 becomes 350 when the list ends at 300.
            if (space > dMaxSpc)
            {
                dListSpace = Math.Floor(space / 50) * 50;
            }
            else
            {
                // Otherwise the loop finds the first entry larger than the space and uses the
                // entry before it, giving the largest entry not above the space. With
                // 100,150,200,250,300, a space of 180 gives 150 and 200 stays 200. A space below
                // the first entry, or equal to the last, is returned unchanged.
                for (int i = 0; i < N; i++)
                {
                    if (dListSpace < _spc[i])
                    {
                        dListSpace = (i - 1 > -1) ? _spc[i - 1] : dListSpace;
                        break;
                    }
                }
            }

            return dListSpace;

        }

        #endregion
    }
}
