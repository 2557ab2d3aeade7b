/*
 * Recomputes the minimum stirrup leg counts for reinforced concrete columns and braces and writes
 * them into each member's hoop bar record. Depending on a flag, it either replaces the stored
 * counts or only raises them. Leg counts come from RebarCode_IT.INST.StirrupMinLegs_Col, fed with
 * the number of longitudinal bars along one face. Steel members are skipped, as are members whose
 * section rebar is not a ColSecRebarRec with diameters for all four bar groups. The partial class
 * also gains private helper types here: brace input values, trackers for the lowest and highest
 * node in a plane, and four corner positions.
 */
using System;
using DataConverter.Struct;

//(+)0.0.1 갱신완료
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model.Enums;

using NORBEVIA.Code;
//(-)

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        //(+)0.0.1.8
        #region
        private struct BraceData
        {
            public int axisId;
            public S_Floor_K[] floorKeys;
            public int nodeIDL;
            public int nodeIDR;
            public int sectID;
            public int matlID;
            public double ec;
            public double elL;
            public double elR;
            public double nodeLZ;
            public double nodeRZ;
            public bool isFixedI;
            public bool isFixedJ;
            public double betaAngle;

            /// <summary>
            /// Resets numbers to 0, sets an empty floor key array, and sets both end fixity flags
            /// to true.
            /// </summary>
            public void Intialize()
            {
                axisId = 0;
                floorKeys = new S_Floor_K[0];
                nodeIDR = 0;
                nodeIDL = 0;
                sectID = 0;
                matlID = 0;
                ec = 0;
                elL = 0;
                elR = 0;
                nodeLZ = 0;
                nodeRZ = 0;
                isFixedI = true;
                isFixedJ = true;
                betaAngle = 0;
            }
        }
        #endregion


        //(+)0.2.1
        private struct MinNodeData
        {
            public int NodeID;
            public double minX;
            public double minY;

            /// <summary>
            /// The 1e11 start values let the first compared node win for any coordinates below
            /// them.
            /// </summary>
            public void Initialize()
            {
                NodeID = 0;
                minX = 1e11;
                minY = 1e11;
            }

            /// <summary>
            /// Keeps the node with the smallest Y, breaking ties by the smallest X; on an exact tie
            /// the later node wins. Example: while holding (5, 2), a node at (3, 2) replaces it and
            /// (7, 2) does not, while (9, 1) replaces it because its Y is lower.
            /// </summary>
            public void Compare(int id, double x, double y)
            {
                if (y <= minY)
                {
                    if (x <= minX || y < minY)   //x <= minX <-- 문제 있을 수 있음
                    {
                        NodeID = id;
                        minX = x;
                        minY = y;
                    }
                }
            }
        }
        private struct MaxNodeData
        {
            public int NodeID;
            public double maxX;
            public double maxY;

            /// <summary>
            /// The -1e11 start values let the first compared node win for any coordinates above
            /// them.
            /// </summary>
            public void Initialize()
            {
                NodeID = 0;
                maxX = -1e11;
                maxY = -1e11;
            }

            /// <summary>
            /// Mirrors MinNodeData.Compare: it keeps the largest Y, breaks ties by the largest X,
            /// and lets the later node win an exact tie.
            /// </summary>
            public void Compare(int id, double x, double y)
            {
                if (y >= maxY)
                {
                    if (x >= maxX || y > maxY)   //x >= maxX <-- 문제 있을 수 있음
                    {
                        NodeID = id;
                        maxX = x;
                        maxY = y;
                    }
                }
            }
        }
        private enum NodePosition
        {
            LeftBottom,
            RightBottom,
            RightTop,
            LeftTop
        }

        #region Column Rebar

        /// <summary>
        /// 24-03-13
        /// ACI 318 철근정보에서 -1로 입력된 기둥/가새 띠철근 가닥 수를 다시 계산
        /// </summary>
        private void CalcStirrupMinLegs_Col(bool isMaxCount)
        {
            // With isMaxCount false, every leg count is overwritten with the computed minimum;
            // with it true, each stored count is raised to that minimum but never lowered.
            int legs = 0;                      //가닥수 일시 저장

            Column     col        = null;      //기둥 정보
            Brace      brace      = null;      //가새 정보
            BarSection barSection = null;      //단면 정보

            ColumnRebar colRbr   = null;       //기둥 철근 정보
            BraceRebar  braceRbr = null;       //가새 철근 정보

            ColSecRebarRec colSecRebar = null; //사각 철근단면에 대한 철근배근 정보
            HoopStruc1     hoopStruc1  = null; //전단 철근 가닥 정보

            int cntBarCol = 0;                 //기둥 H/B

            //기둥 철근 설정
            T_Key_List colKeys = new T_Key_List();
            // Only columns that have a column rebar record are visited, and each key is used to
            // read both the column and its rebar.
            DBManager.Instance.GetColumnRebarAllKeys(ref colKeys);

            //철골기둥 제외
            bool isSRC;             //sectioType or shapeType: Encased. angle shape는 혼용으로 계산하고 있지만 ...	set to 0 for now.

            foreach (int key in colKeys)
            {
                DBManager.Instance.GetColumn(key, ref col);
                // Steel columns are skipped before any rebar is read.
                if (EntityKindFinder.IsSteelColumn(col.Kind))
                    continue;

                DBManager.Instance.GetBarSection(col.SecID, ref barSection);
                DBManager.Instance.GetColumnRebar(key, ref colRbr);

                isSRC = EntityKindFinder.IsSRCColumn(col.Kind);
                colSecRebar = colRbr.SecBar as ColSecRebarRec;
                // Any other section rebar, or one with an empty diameter in a bar group, keeps its
                // existing leg counts.
                if (colSecRebar != null
                && colSecRebar.CornerBar.Dia.Length != 0
                && colSecRebar.HoopBar.Dia.Length != 0
                && colSecRebar.MiddleBar_B.Dia.Length != 0
                && colSecRebar.MiddleBar_H.Dia.Length != 0)
                {
                    // Bars along face B are the middle bars on B plus half the corner bars, using
                    // integer division. For example, 4 corner bars and 3 middle bars give 3 + 4 /
                    // 2 = 5.
                    cntBarCol = colSecRebar.MiddleBar_B.Num + colSecRebar.CornerBar.Num / 2;
                    hoopStruc1 = colSecRebar.HoopBar as HoopStruc1;
                    // The column's SRC status is passed on, and the last argument is always 0
                    // here.
                    legs = RebarCode_IT.INST.StirrupMinLegs_Col(cntBarCol, isSRC, 0);
                    if (!isMaxCount)
                    {
                        hoopStruc1.Legs_B = legs;
                        hoopStruc1.Legs_B_EndI = legs;
                        hoopStruc1.Legs_B_EndJ = legs;
                        hoopStruc1.Legs_B_Jnt = legs;
                    }
                    else
                    {
                        hoopStruc1.Legs_B = Math.Max(legs, hoopStruc1.Legs_B);
                        hoopStruc1.Legs_B_EndI = Math.Max(legs, hoopStruc1.Legs_B_EndI);
                        hoopStruc1.Legs_B_EndJ = Math.Max(legs, hoopStruc1.Legs_B_EndJ);
                        hoopStruc1.Legs_B_Jnt = Math.Max(legs, hoopStruc1.Legs_B_Jnt);
                    }

                    // The same count and update are repeated for direction H, using the middle
                    // bars on H.
                    cntBarCol = colSecRebar.MiddleBar_H.Num + colSecRebar.CornerBar.Num / 2;
                    legs = RebarCode_IT.INST.StirrupMinLegs_Col(cntBarCol, isSRC, 0);
                    if (!isMaxCount)
                    {
                        hoopStruc1.Legs_H = legs;
                        hoopStruc1.Legs_H_EndI = legs;
                        hoopStruc1.Legs_H_EndJ = legs;
                        hoopStruc1.Legs_H_Jnt = legs;
                    }
                    else
                    {
                        hoopStruc1.Legs_H = Math.Max(legs, hoopStruc1.Legs_H);
                        hoopStruc1.Legs_H_EndI = Math.Max(legs, hoopStruc1.Legs_H_EndI);
                        hoopStruc1.Legs_H_EndJ = Math.Max(legs, hoopStruc1.Legs_H_EndJ);
                        hoopStruc1.Legs_H_Jnt = Math.Max(legs, hoopStruc1.Legs_H_Jnt);
                    }
                }
            }

            //가새 철근 설정
            T_Key_List braceKeys = new T_Key_List();
            // Braces follow the same steps as columns, except that the SRC flag is always false
            // and no joint leg count is set.
            DBManager.Instance.GetBraceRebarAllKeys(ref braceKeys);

            //철골가새 제외
            foreach (int key in braceKeys)
            {
                DBManager.Instance.GetBrace(key, ref brace);
                // Steel braces are skipped before any rebar is read.
                if (EntityKindFinder.IsSteelBrace(brace.Kind))
                    continue;

                DBManager.Instance.GetBarSection(brace.SecID, ref barSection);
                DBManager.Instance.GetBraceRebar(key, ref braceRbr);

                colSecRebar = braceRbr.SecBar as ColSecRebarRec;
                if (colSecRebar != null
                && colSecRebar.CornerBar.Dia.Length != 0
                && colSecRebar.HoopBar.Dia.Length != 0
                && colSecRebar.MiddleBar_B.Dia.Length != 0
                && colSecRebar.MiddleBar_H.Dia.Length != 0)
                {
                    cntBarCol = colSecRebar.MiddleBar_B.Num + colSecRebar.CornerBar.Num / 2;
                    hoopStruc1 = colSecRebar.HoopBar as HoopStruc1;
                    legs = RebarCode_IT.INST.StirrupMinLegs_Col(cntBarCol, false, 0);
                    if (!isMaxCount)
                    {
                        hoopStruc1.Legs_B = legs;
                        hoopStruc1.Legs_B_EndI = legs;
                        hoopStruc1.Legs_B_EndJ = legs;
                    }
                    else
                    {
                        hoopStruc1.Legs_B = Math.Max(legs, hoopStruc1.Legs_B);
                        hoopStruc1.Legs_B_EndI = Math.Max(legs, hoopStruc1.Legs_B_EndI);
                        hoopStruc1.Legs_B_EndJ = Math.Max(legs, hoopStruc1.Legs_B_EndJ);
                    }

                    cntBarCol = colSecRebar.MiddleBar_H.Num + colSecRebar.CornerBar.Num / 2;
                    legs = RebarCode_IT.INST.StirrupMinLegs_Col(cntBarCol, false, 0);
                    if (!isMaxCount)
                    {
                        hoopStruc1.Legs_H = legs;
                        hoopStruc1.Legs_H_EndI = legs;
                        hoopStruc1.Legs_H_EndJ = legs;
                    }
                    else
                    {
                        hoopStruc1.Legs_H = Math.Max(legs, hoopStruc1.Legs_H);
                        hoopStruc1.Legs_H_EndI = Math.Max(legs, hoopStruc1.Legs_H_EndI);
                        hoopStruc1.Legs_H_EndJ = Math.Max(legs, hoopStruc1.Legs_H_EndJ);
                    }
                }
            }
        }

        #endregion Column Rebar
    }
}
