/*
 * Assigns reinforcement layouts to walls in two ways: automatic design from each wall's required
 * steel area, and a minimum layout for concrete walls that have no rebar yet. Each read of INST
 * re-runs Initialize, which reloads the preference spacing lists and clears the remembered
 * Yes/No-to-all answer. DesignWall() visits every wall inside one transaction, and DesignWall(int)
 * designs one wall. The per-wall steps are: ask before replacing existing rebar, read bar
 * diameters for the wall's floor, choose the layer count, turn required area into a spacing, snap
 * it to a preferred spacing, and write a new WallRebar. ApplyLimitation() also visits every wall
 * key in one transaction and uses GetMiniumRear to fill in walls that have no rebar.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using NORBEVIA.Resource;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.DesgnRebar
{
    /// <summary>
    /// Callers normally reach this class through INST. The Yes/No-to-all flags are static, so every
    /// instance shares them.
    /// </summary>
    public class WallDesigner_ACI
    {
        public WallDesigner_ACI()
        {
            Initialize();
        }

        /// <summary>
        /// Runs from the constructor and on every INST access. Each batch therefore starts with no
        /// remembered answer and uses the spacing preferences that are current at that moment.
        /// </summary>
        public void Initialize()
        {
            bYesAll = false;
            bNoAll = false;
            _spcingVertList= ParaManager.Instance.PreferenceRebarSpace.WallVertSpaceList;
            _spcingHorzList = ParaManager.Instance.PreferenceRebarSpace.WallHorzSpaceList;
        }

        /// <summary>
        /// GetListHoopSpace treats these candidate spacings as sorted ascending and takes the last
        /// entry as the largest.
        /// </summary>
        T_Int_List _spcingVertList;
        T_Int_List _spcingHorzList;
        /// <summary>
        /// Once set, these flags suppress the replace prompt for every later wall until Initialize
        /// clears them.
        /// </summary>
        static bool bYesAll = false;
        static bool bNoAll = false;
        static WallDesigner_ACI instance;
        /// <summary>
        /// Creates the instance lazily on first use. Later reads return the same object, but
        /// Initialize runs again first.
        /// </summary>
        public static WallDesigner_ACI INST
        {
            get
            {
                if (instance == null)
                {
                    instance = new WallDesigner_ACI();
                }
                else
                {
                    instance.Initialize();
                }
                return instance;
            }
        }

        /// <summary>
        /// 벽체 배근
        /// </summary>
        public bool DesignWall()
        {
            DBManager.Instance.BeginTransaction(String.Format("Auto-arrange rebars of  all the walls"));

            int pos;
            int wallID = 0;
            Wall wall = null;

            // Iterates while the cursor stays positive, and GetWallNextData advances it. The
            // result of DesignWall(int) is ignored, so a Cancel or a failure only skips that one
            // wall.
            pos = DBManager.Instance.GetWallStartPosition();
            while (pos > 0)
            {
                DBManager.Instance.GetWallNextData(ref pos, ref wallID, ref wall);
                DesignWall(wallID);  
            }

            DBManager.Instance.CommitTransaction();
            return true;
        }

        /// <summary>
        /// 벽체 배근
        /// </summary>
        /// <param name="wallID"></param>
        /// <returns></returns>
        public bool DesignWall(int wallID)
        {
            if (!DBManager.Instance.ExistWall(wallID))
            {
                return false;
            }

            // The floor part of the wall ID selects the per-floor entry in Diameters_Auto.
            int floorKey = Const.GetFloorFromUniqueID(wallID);
            try
            {
                bool isExistRebar = false;
                bool bApply = true;
                
                // The user is asked only when no "all" answer is remembered and the wall already
                // has rebar. YESALL and NOALL are then stored for the rest of the batch.
                if (!bYesAll && !bNoAll)
                {
                    if (DBManager.Instance.ExistWallRebar(wallID))
                    {
                        isExistRebar = true;
                        DesignMessageBoxResult Result = DesignMessageBox.Show(String.Format(TC._K("WARMSG_WALLREPLACE_AUTOREBAR"), Const.GetEntityNumFromUniqueID(wallID)), TC._K("WARNING"));
                        if (Result == DesignMessageBoxResult.CANCEL)
                        {
                            return false;
                        }
                        else if (Result == DesignMessageBoxResult.YES)
                        {
                            bApply = true;
                        }
                        else if (Result == DesignMessageBoxResult.YESALL)
                        {
                            bYesAll = true;
                            bNoAll = false;
                        }
                        else if (Result == DesignMessageBoxResult.NO)
                        {
                            bApply = false;
                        }
                        else if (Result == DesignMessageBoxResult.NOALL)
                        {
                            bYesAll = false;
                            bNoAll = true;
                        }
                    }
                }
                // After No to all, every later wall that has existing rebar is skipped.
                if (bNoAll == true && DBManager.Instance.ExistWallRebar(wallID))
                {
                    return false;
                }

                // A wall with existing rebar that was answered No keeps its rebar. Walls without
                // rebar, or answered Yes or Yes-to-all, go on to be designed.
                if (isExistRebar == true && !bYesAll && !bApply)
                {
                    return false;
                }

                #region ### declare variables
                Wall wall = null;
                Thickness thc = null;
                WallAs wallAs = null;
                WallRebar wallRebar = null;

                DBManager.Instance.GetWall(wallID, ref wall);
                DBManager.Instance.GetThickness(wall.SecID, ref thc);
                // When no required-area record exists, a new WallAs is used, so the spacing is
                // derived from that object's default values.
                if (!DBManager.Instance.GetWallAs(wallID, ref wallAs))
                {
                    wallAs = new WallAs();
                }
                if (!DBManager.Instance.GetWallRebar(wallID, ref wallRebar))
                {
                    wallRebar = new WallRebar();
                }

                double thickness = thc.Data;

                string recommends = String.Empty;

                // A missing floor entry or an unknown bar name ends the method with false before
                // anything is written.
                if (!ParaManager.Instance.WallCode.Diameters_Auto.Contains(floorKey)) return false;
                string vertDia = ParaManager.Instance.WallCode.Diameters_Auto[floorKey].Dia1;
                if(!ParaManager.Instance.Rebars.Contains(vertDia)) return false;

                double vertAs = ParaManager.Instance.Rebars[vertDia].As;
                double vertD = ParaManager.Instance.Rebars[vertDia].Dia;
                string horzDia = ParaManager.Instance.WallCode.Diameters_Auto[floorKey].Dia2;
                if (!ParaManager.Instance.Rebars.Contains(horzDia)) return false;
                double horzAs = ParaManager.Instance.Rebars[horzDia].As;
                double horzD = ParaManager.Instance.Rebars[horzDia].Dia;

                // 벽체 지그재그여부는 환경설정값에 의해서 적용.
                bool bIsdDesignZigZag = ParaManager.Instance.WallCode.ZigZag;

                string grade = wallAs.Grade_H;
                double horzRebarDesignAs = wallAs.As_H;
                double vertRebarDesignAs = wallAs.As_V;
                double wallVerLeng = 0, wallHorLeng = 0;

                // Walls thinner than 150 get one layer, and all others get two. The layer count
                // multiplies the bar area used in the spacing below.
                int nDesignLay = 2;
                if (thickness < 150)
                {
                    nDesignLay = 1;
                }

                GetWallVerticalAndHorizontalLength(wallID, ref wallVerLeng, ref wallHorLeng);

                // Both limits are computed from the wall's horizontal length. The vertical-bar
                // limit divides it by 3 and the horizontal-bar limit divides it by 5.
                double rebarLimitMaximumSpaceVer = GetRebarLimitMaximumSpace(wallHorLeng, thickness, true);
                double rebarLimitMaximumSpaceHor = GetRebarLimitMaximumSpace(wallHorLeng, thickness, false);

                int avgSpace_Ver = 0, avgSpace_Hor = 0;
                //수직근

                double dRebarArea = (double)nDesignLay * vertAs;
                // Required area divided by the bar area across all layers gives bar sets per 1000
                // of length, and 1000 divided by that gives the spacing. Example: As_V 1000 with
                // two layers of 100-area bars gives 1000/(1000/200) = 200.
                double spacing = 1000d / (vertRebarDesignAs / dRebarArea);
                // The final false rounds down to a multiple of 10 and caps the value at the limit
                // before snapping it to the preference list.
                avgSpace_Ver = GetValidSpace(true, spacing, rebarLimitMaximumSpaceVer, false);
                if (avgSpace_Ver > rebarLimitMaximumSpaceVer)
                {
                    recommends = recommends + $"Waring: Wall {wallID}" + ConstString.VERTICALREBARSPACEMORETHANLIMITATION;
                }

                //수평근
                dRebarArea = (double)nDesignLay * horzAs;
                spacing = 1000d / (horzRebarDesignAs / dRebarArea);
                avgSpace_Hor = GetValidSpace(false, spacing, rebarLimitMaximumSpaceHor, false);
                if (avgSpace_Hor > rebarLimitMaximumSpaceHor)
                {
                    recommends = recommends + $"Waring: Wall {wallID}" + ConstString.HORIZONTALREBARSPACEMORETHANLIMITATION;
                }

                // A fresh WallRebar is built instead of editing the stored one. Only
                // ReinforceBarOfEndPart is carried over from the previous record.
                WallRebar oWallRebar = new WallRebar();
                oWallRebar.Layers = nDesignLay;
                oWallRebar.Zigzag = bIsdDesignZigZag;
                oWallRebar.Grade = grade;
                oWallRebar.Space_H = avgSpace_Hor;
                oWallRebar.Dia_H = horzDia;
                oWallRebar.Space_V = avgSpace_Ver;
                oWallRebar.Dia_V = vertDia;
                oWallRebar.ArrangeInfo = recommends;
                oWallRebar.ReinforceBarOfEndPart = wallRebar.ReinforceBarOfEndPart;

                DBManager.Instance.AddWallRebar(wallID, oWallRebar);
            #endregion
            }
            catch (Exception exp)
            {
                // Exceptions are shown to the user and swallowed, so the method still returns true
                // after a failure.
                MessageBoxEx.Show(String.Format("selecting wall {0} rebar error, please check :", wallID) + Environment.NewLine + exp.ToString());
            }
            return true;
        }

        #region ### helper functions
        /// <summary>
        /// If the wall is not found, the outputs are left unchanged. The vertical length is the
        /// storey height times 1000, and the horizontal length is the plan distance between the
        /// wall's two end nodes.
        /// </summary>
        void GetWallVerticalAndHorizontalLength(int wallID, ref double wallVerLeng, ref double wallHorLeng)
        {
            Wall wall = null;
            Node nd1 = null, nd2 = null;
            if(!DBManager.Instance.GetWall(wallID, ref wall))
            {
                return;
            }

           int storyKey =  DBManager.Instance.GetFloorFromUniqueID(wallID);
           Floor story = null;
           DBManager.Instance.GetFloor(storyKey, ref story);
           DBManager.Instance.GetNode(wall.NodeIDL, ref nd1);
           DBManager.Instance.GetNode(wall.NodeIDR, ref nd2);

           wallVerLeng = story.Height*1000;
           wallHorLeng = Math.Sqrt(Math.Pow(nd1.X - nd2.X, 2) + Math.Pow(nd1.Y - nd2.Y, 2));

        }

        /// <summary>
        /// The limit is the smallest of a length fraction, three times the thickness, and 400.
        /// Example: length 1200 and thickness 120 give a vertical limit of min(400, 360, 400) = 360
        /// and a horizontal limit of min(240, 360, 400) = 240.
        /// </summary>
        double GetRebarLimitMaximumSpace(double wallHorLeng, double wallThick, bool bVerticalRebar)
        {
            double rebarLimitMaximumSpace = 0;
            if (bVerticalRebar == true)
            {
                rebarLimitMaximumSpace = MathTool.Min(wallHorLeng / 3, 3.0 * wallThick, 400.0);
            }
            else
            {
                rebarLimitMaximumSpace = MathTool.Min(wallHorLeng / 5, 3.0 * wallThick, 400.0);
            }

            return rebarLimitMaximumSpace;
        }

        /// <summary>
        /// The spacing is first rounded to two decimals and then to a multiple of 10. Only the
        /// round-down branch applies the limit. Example: 237.456 becomes 237.46, then floors to
        /// 230, and min(230, 400) = 230 is passed to the list lookup.
        /// </summary>
        int GetValidSpace(bool isVertical, double dSpace, double dLimits, bool bUpperValue)
        {
            if (bUpperValue == true)
            {
                return (int)GetListHoopSpace(isVertical,
                                    Math.Ceiling(Math.Round(dSpace, 2) / 10) * 10
                                );
            }


            return (int)GetListHoopSpace(isVertical,
                Math.Min(Math.Floor(Math.Round(dSpace, 2) / 10) * 10, dLimits)
                );
        }

        /// <summary>
        /// Returns the largest list entry not above the given space, or the space itself if it is
        /// below the smallest entry. Above the largest entry, the space is floored to a multiple of
        /// 50 instead. Example with list 100, 150, 200, 250, 300: 230 gives 200, 80 gives 80, and
        /// 470 gives 450.
        /// </summary>
        double GetListHoopSpace(bool isVertical, double space)
        {
            T_Int_List list = isVertical ? _spcingVertList : _spcingHorzList;
            double retVal = space;

            int nCount = list.Count;

            double maxSpacing = list[nCount - 1]; // 최대 간격

            if (space > maxSpacing)
            {
                retVal = Math.Floor(space / 50.0d) * 50;
            }
            else
            {
                for (int i = 0; i < nCount; i++)
                {
                    if (retVal < list[i])
                    {
                        retVal = (i - 1 > -1) ? list[i - 1] : retVal;
                        break;
                    }
                }
            }

            return retVal;
        }

        #endregion 

        #region ### Apply Wall Limitation
        /// <summary>
        /// All per-wall updates share one transaction, which is committed after the last key.
        /// </summary>
        public void ApplyLimitation()
        {
            DBManager.Instance.BeginTransaction("Apply Wall Limitaion");

            T_Key_List list = new T_Key_List();
            DBManager.Instance.GetWallAllKeys(ref list);
            foreach(int key in list)
            {
                ApplyLimitation(key);
            }
            DBManager.Instance.CommitTransaction();
        }

        /// <summary>
        /// Skips walls whose material type is not "C" and walls that already have rebar. Every
        /// remaining wall gets the minimum layout, plus a default WallAs record if it has none.
        /// </summary>
        void ApplyLimitation(int key)
        {
            Wall wall = null;
            DBManager.Instance.GetWall(key, ref wall);
            bool bModifyRebar = false;
            bool bModifyRebarArea = false;

            Material mat = null;
            DBManager.Instance.GetMaterial(wall.MatID, ref mat);
            if (mat.Type != "C")
            {
                return;
            }

            Thickness thickness = null;
            DBManager.Instance.GetThickness(wall.SecID, ref thickness);
            double wallThick = thickness.Data;

            WallRebar wallRebar = null;
            if (DBManager.Instance.GetWallRebar(key, ref wallRebar) == true)
            {
                return;
            }

            wallRebar = GetMiniumRear(key);

            // This point is reached only when no rebar exists, so the rebar is always written from
            // here on.
            bModifyRebar = true;

            WallAs wallAs = null;
            if (!DBManager.Instance.GetWallAs(key, ref wallAs))
            {
                wallAs = new WallAs();
                bModifyRebarArea = true;
            }


            if (bModifyRebarArea)
            {
                DBManager.Instance.AddWallAs(key, wallAs);
            }

            if (bModifyRebar)
            {
                DBManager.Instance.AddWallRebar(key, wallRebar);
            }
        }

        /// <summary>
        /// Uses the first entry of the Fy list as the grade and the reference's name for
        /// GetDiaName(10) as the bar in both directions. Layers and spacings keep the WallRebar
        /// defaults.
        /// </summary>
        WallRebar GetMiniumRear(int key)
        {
            RebarReference refer = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            WallRebar will1 = new WallRebar();

            List<string> fyList;
            ParaManager.Instance.GetRebarFyList(out fyList);
            string sfy = fyList[0];
            string Dia = refer.GetDiaName(10);
            will1.Dia_H = Dia;
            will1.Dia_V = Dia;
            will1.Grade = sfy;
            return will1;
        }
        #endregion
    }
}
