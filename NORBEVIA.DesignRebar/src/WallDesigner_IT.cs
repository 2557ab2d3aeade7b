/*
 * Chooses wall rebar automatically, capping spacings by the wall's plan length and thickness, and
 * separately enforces a minimum vertical steel ratio. DesignWall() walks all walls in one
 * transaction and calls DesignWall(int) for each. That method asks before replacing existing
 * rebar, keeping YesAll/NoAll answers in static flags until Initialize, then converts the stored
 * required areas directly into snapped spacings and stores a new WallRebar. ApplyLimitation() runs
 * over all wall keys in its own transaction, raising low stored vertical areas and tightening
 * vertical spacing for concrete walls whose seismic type is not 3. Initialize runs in the
 * constructor and on every INST read.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// 벽체 자동 배근을 계산한다.
    /// 최대 배근 간격은 벽체 길이와 두께로 제한한다.
    /// </summary>
    public class WallDesigner_IT
    {
        /// <summary>
        /// These static flags belong to this class alone, separate from those in WallDesigner. They
        /// hold a YesAll/NoAll answer across walls until Initialize clears them.
        /// </summary>
        private static bool bYesAll = false;
        private static bool bNoAll = false;
        //간격 리스트
        DBMS.AppDB.DataClass.Types.T_Int_List _spcingVertList = null;
        /// <summary>
        /// GetListHoopSpace searches both spacing lists assuming ascending order, taking the last
        /// entry as the largest; Initialize reloads them from the preferences.
        /// </summary>
        DBMS.AppDB.DataClass.Types.T_Int_List _spcingHorzList = null;

        #region singleton
        static WallDesigner_IT instance = null;
        /// <summary>
        /// The constructor is public, so other instances can exist; each one runs Initialize and so
        /// resets the shared static flags.
        /// </summary>
        public WallDesigner_IT()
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
        public static WallDesigner_IT INST
        {
            // Every read after the first re-runs Initialize, so fetching INST before a batch
            // discards earlier YesAll/NoAll answers and reloads the spacing lists.
            get
            {
                if (instance == null)
                {
                    instance = new WallDesigner_IT();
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
            // One transaction covers the whole batch and is committed after every wall has been
            // visited.
            DBManager.Instance.BeginTransaction(string.Format("Auto-arrange rebars of  all the walls"));
            int startpos, pos = 0;
            Wall pRefData = null;
            startpos = DBManager.Instance.GetWallStartPosition();
            // GetWallNextData advances startpos and yields the wall ID in pos, and the loop stops
            // once the cursor is no longer positive. Per-wall results are ignored, so Cancel skips
            // just that wall and the method still returns true.
            while (startpos > 0)
            {
                DBManager.Instance.GetWallNextData(ref startpos, ref pos, ref pRefData);
                DesignWall(pos);
            }
            DBManager.Instance.CommitTransaction();

            return true;
        }

        /// <summary>
        /// Returns false for a missing wall, a declined replacement, or missing diameter or bar
        /// data. Returns true after storing rebar and also after a caught exception, which is shown
        /// in a message box.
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
                // The prompt appears only when the wall already has rebar and no YesAll/NoAll
                // answer is held. YES, YESALL and any result not handled below continue with
                // replacement.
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

                // Only a NO answer leaves bReplace false, so this skips just that wall and asks
                // again for the next one.
                if (bExistRebar == true && bYesAll == false && bReplace == false)
                {
                    return false;
                }
                //벽체 정보, 두께, Wall 철근 AS, 철근 정보를 가져온다.
                Wall wall = null;
                Thickness thick = null;
                WallAs asInfo = null;
                WallRebar reinforceInfo = null;

                DBManager.Instance.GetWall(wallID, ref wall);
                DBManager.Instance.GetThickness( wall.SecID,ref thick);
                // Missing stored data falls back to new default objects; the old rebar contributes
                // only ReinforceBarOfEndPart to the new record.
                if (DBManager.Instance.GetWallAs(wallID, ref asInfo) == false)
                {
                    asInfo = new WallAs();
                }

                if (DBManager.Instance.GetWallRebar(wallID, ref reinforceInfo) == false)
                {
                    reinforceInfo = new WallRebar();
                }

                double t = thick.Data;
                string arrangeInfo = string.Empty; //배근 정보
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
            // The floor's Diameters_Auto entry gives Dia1 for the vertical bars and Dia2 for the
            // horizontal bars, and both names must exist in ParaManager.Rebars.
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

            // The stored As_H and As_V are used as given, with no minimum or maximum ratio check
            // in this method; ApplyLimitation is the step that raises a low vertical area.
            bool bZigzag = ParaManager.Instance.WallCode.ZigZag;
            string dbFyHorz = asInfo.Grade_H;
            double dbAsHorz = asInfo.As_H;
            double dbAsVert = asInfo.As_V;

            double wallVerLeng = 0;
            double wallHorLeng = 0;
            //저장된 Floor에서 벽체의 높이를 얻어온다.
            GetWallVerticalAndHorizontalLength(wallID, ref wallVerLeng, ref wallHorLeng);

            //배근 간격 MAX값
            double dVertLimit = GetRebarLimitMaximumSpace(wallHorLeng, t, true);
            // Both caps come from GetRebarLimitMaximumSpace, using the plan length returned by
            // GetWallVerticalAndHorizontalLength and the section thickness.
            double dHorzLimit = GetRebarLimitMaximumSpace(wallHorLeng, t, false);

            //배근 단수, 두께 150 미만은 1단 배근
            int layers = 2;
            // Walls thinner than 150 get one layer, and walls of 150 or more get two; for example,
            // t = 150 gives 2.
            if (t < 150)
            {
                layers = 1;
            }
            double temp_As = layers * dbDiaVert_As;
            // Spacing is 1000 divided by the number of bars needed per strip. For example, As 900
            // with 2 layers of bar area 150 gives 1000 / (900 / 300) ≈ 333.33, which GetValidSpace
            // floors to 330 before snapping.
            double temp_Spacing = 1000 / (dbAsVert / temp_As);
            //Get the valid space
            int newVertSpace = GetValidSpace(true, temp_Spacing, dVertLimit, false);
            if (newVertSpace > dVertLimit)
            {
                //A large Space of Veritical appeared
                arrangeInfo += string.Format("Waring: Wall {0}", wallID) + ConstString.VERTICALREBARSPACEMORETHANLIMITATION;
            }

            temp_As = layers * dbDiaHorz_As;
            temp_Spacing = 1000 / (dbAsHorz / temp_As);
            //Get the valid space
            int newHorzSpace = GetValidSpace(false, temp_Spacing, dHorzLimit, false);
            if (newHorzSpace > dHorzLimit)
            {
                //A large space  of horizontal is appear
                arrangeInfo += string.Format("Waring: Wall {0}", wallID) + ConstString.HORIZONTALREBARSPACEMORETHANLIMITATION;
            }

            // The new record replaces nothing field by field: only values set here are stored,
            // with Grade taken from the horizontal grade in WallAs.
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
            }
            catch (Exception e)
            {
                // The error is shown per wall, so the batch loop in DesignWall() continues with
                // the next wall.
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

            // When the wall is not found, both outputs keep the caller's initial values, zero in
            // DesignWall(int).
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
            // Plan length between the end nodes uses only X and Y and, unlike the height, is not
            // scaled by 1000.
            wallHorLeng = Math.Sqrt(Math.Pow(nodeL.X - nodeR.X, 2) + Math.Pow(nodeL.Y - nodeR.Y, 2));
        }

       /// <summary>
       /// The cap is the smallest of a fraction of the plan length, three times the thickness, and
       /// 400; vertical bars use length/3 and horizontal bars length/5. For example, length 900 and
       /// thickness 200 give a vertical cap of min(300, 600, 400) = 300 and a horizontal cap of
       /// min(180, 600, 400) = 180.
       /// </summary>
       private double GetRebarLimitMaximumSpace(double wallHorLeng, double wallThick, bool bVerticalRebar)
       {
           double dLimit = 0.0;
           if (bVerticalRebar == true)
           {
               double[] valueArry = {wallHorLeng / 3, 3 * wallThick, 400};
               dLimit = valueArry.Min();
           }
           else
           {
               double[] valueArry = {wallHorLeng / 5, 3 * wallThick, 400};
               dLimit = valueArry.Min();
           }
           return dLimit;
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

            // Rounding to two decimals before flooring keeps 149.9999 at 150 instead of 140. The
            // rounding-up path ignores the limit, and both calls here pass false.
            if(bUpperValue == true)
                return (int)GetListHoopSpace(isVertical, Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10); //때에 따라서 윗 값을 채택해야 배근이 되는 경우가 있다. 예로기둥의 철근 배근이 이 경우이다.
            // Example: 187.456 with a cap of 300 becomes 187.46, floors to 180 and stays 180 after
            // Min, then GetListHoopSpace snaps it down to a list value; the int cast drops any
            // fraction left by a non-integer cap.
            return (int)GetListHoopSpace(isVertical,Math.Min(Math.Floor(Math.Round(dSpace, 2) / 10) * 10, dLimits));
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
            // Past the largest list entry, the result is the space rounded down to a multiple of
            // 50, so 380 gives 350 when the list ends at 300.
            if (space > dMaxSpc)
            {
                dListSpace = Math.Floor(space / 50) * 50;
            }
            else
            {
                // The loop returns the largest entry not above the space: with
                // 100,150,200,250,300, a space of 180 gives 150. A space below the first entry, or
                // equal to the last, comes back unchanged.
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
        /// <summary>
        /// Runs separately from DesignWall and processes every wall key inside one transaction.
        /// Each wall may get its stored area raised, its vertical spacing tightened, both, or
        /// neither.
        /// </summary>
        public void ApplyLimitation()
        {
            DBManager.Instance.BeginTransaction("Apply Wall Limitaion");

            T_Key_List keys = new T_Key_List();
            DBManager.Instance.GetWallAllKeys(ref keys);
            foreach (int key in keys)
            {
                ApplyLimitation(key);
            }
            DBManager.Instance.CommitTransaction();
        }

        private void ApplyLimitation(int key)
        {
            int seismicType = ParaManager.Instance.SeismicType;
            int secondaryType = ParaManager.Instance.SeismicTypeSub;

            Wall wall = null;
            DBManager.Instance.GetWall(key, ref wall);

            // The secondary seismic type applies only to walls flagged as secondary seismic
            // elements, and only when that type is not 3; otherwise the main seismic type decides.
            int seisType = ((wall.SecondarySeismicElement == true) && (secondaryType != 3)) ? secondaryType : seismicType;

            //특수 구조도 아니고 중간 구조도 아니면 리턴
            if (seisType == 3)
            {
                return;
            }

            //콘크리트의 재질이 아니면 적용 안함
            bool bUpdate = false;
            Material mat = null;
            DBManager.Instance.GetMaterial(wall.MatID, ref mat);
            if (mat.Type != "C")
            {
                return;
            }

            Thickness thick = null;
            DBManager.Instance.GetThickness(wall.SecID, ref thick);
            double t = thick.Data;

            WallRebar reinforceInfo = null;
            if (DBManager.Instance.GetWallRebar(key, ref reinforceInfo) == false)
            {
                // Without stored rebar, a default from GetMiniumRear is used, and it is written to
                // the database only if the check below changes its spacing.
                reinforceInfo = GetMiniumRear(key);
            }
            WallAs asInfo = null;
            if (DBManager.Instance.GetWallAs(key, ref asInfo) == false)
            {
                asInfo = new WallAs();
            }

            double Ro_Min_Vert = ParaManager.Instance.WallCode.ReBarRo_V_Min;
            // Required vertical area per 1000-long strip: for example, t = 200 and a ratio of
            // 0.0012 give 240.
            double ReqAs_Min = 1000 * t * Ro_Min_Vert;
            //수직방향의 최소 철근비를 만족하지 못하면 벽체 수직 배근을 수정한다.
            //배근 정보가 최소 철근비를 만족 하지 못하면 강제로 수정한다, 생성된 배근의 비율이 강제로 적용한 비율 보다 높으면 그 배근을 사용한다
            double dCurrentAvAs = reinforceInfo.GetVtBarTotalArea();
            if (dCurrentAvAs < ReqAs_Min) 
            {
                //벽체 수직 배근 간격 조절
                string dia = reinforceInfo.Dia_V;
                int dbDiaVert_dia = ParaManager.Instance.GetBarDia(dia);
                double dbDiaVert_As = ParaManager.Instance.GetBarAs(dbDiaVert_dia);
                // The spacing uses the area of a single bar: bar area 100 and a required area of
                // 500 give floor(100000 / 500) = 200. This value is not snapped to the spacing
                // list.
                double spacing = Math.Floor((dbDiaVert_As * 1000) / ReqAs_Min);
                reinforceInfo.Space_V = (int)spacing;
                bUpdate = true;
            }

            bool bUpdateW = false;
            // The stored required area is raised on its own, so it is updated even when the
            // existing bars already meet the minimum.
            if (asInfo.As_V < ReqAs_Min)
            {
                asInfo.As_V = ReqAs_Min;
                bUpdateW = true;
            }

            if (bUpdateW == true)
            {
                // Each changed record is stored as a new object constructed from the modified one.
                asInfo = new WallAs(asInfo);
                DBManager.Instance.AddWallAs(key, asInfo);
            }

            if (bUpdate == true)
            {
                reinforceInfo = new WallRebar(reinforceInfo);
                DBManager.Instance.AddWallRebar(key, reinforceInfo);
            } 
        }

        /// <summary>
        /// Builds a rebar record that uses the same diameter name from rebarRef.GetDiaName(10) in
        /// both directions and the first grade in the fy list. Spacings and layers keep whatever
        /// WallRebar's constructor sets.
        /// </summary>
        private WallRebar GetMiniumRear(int key)
        {
            RebarReference rebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            WallRebar reinforceInfo = new WallRebar();
            List<string> dbFyList;
            ParaManager.Instance.GetRebarFyList(out dbFyList);
            string dbFyVert = dbFyList[0];
            string dia_V = rebarRef.GetDiaName(10);
            reinforceInfo.Dia_H = dia_V;
            reinforceInfo.Dia_V = dia_V;
            reinforceInfo.Grade = dbFyVert;
            return reinforceInfo;
        }
    }
}
