/*
 * Chooses a drawing class for a structural member from its material type. Most methods load the
 * Material by the member's MatID and compare Type with the exact, case-sensitive strings C, S and
 * SRC for the RC, steel and SRC drawers; any other type gives null. The wall and section-face
 * methods always return RC wall drawers. Steel beam and brace drawers also receive the sub-display
 * method from the steel code settings.
 */
namespace NORBEVIA.Display
{
    using System;

    using DBMS.AppDB.DataClass.Model;

    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Model.Enums;
    using NORBEVIA.MathLib;


    /// <summary>
    /// Create Draw Member Class
    /// </summary>
    public class MemberFactory
    {
        /// <summary>
        /// Holds no state; every factory method is static.
        /// </summary>
        public MemberFactory()
        {
        }

        /// <summary>
        /// Same as the three-argument overload with isDownward false.
        /// </summary>
        public static AbsDrawPlanVerticalMember MakeDrawColumn(int columnKey, VcEntity col)
        {
            Material mat = new Material();                              //fisic material
            DBManager.Instance.GetMaterial(col.MatID, ref mat);		//Materials

            if (mat.Type.Equals("C"))
            {
                return new DrawPlanRCColumn2(columnKey, col, false);
            }
            else if (mat.Type.Equals("S"))
            {
                return new DrawPlanSteelColumn2(columnKey, col, false);
            }
            else if (mat.Type.Equals("SRC"))
            {
                return new DrawPlanSRCColumn(columnKey, (VcEntity)col, false);
            }
            return null;
        }

        /// <summary>
        /// isDownward is passed on to whichever column drawer is built.
        /// </summary>
        public static AbsDrawPlanVerticalMember MakeDrawColumn(int columnKey, VcEntity col, bool isDownward)
        {
            Material mat = new Material();                              //fisic material
            DBManager.Instance.GetMaterial(col.MatID, ref mat);		//Materials

            if (mat.Type.Equals("C"))
            {
                return new DrawPlanRCColumn2(columnKey, col, isDownward);
            }
            else if (mat.Type.Equals("S"))
            {
                return new DrawPlanSteelColumn2(columnKey, col, isDownward);
            }
            else if (mat.Type.Equals("SRC"))
            {
                return new DrawPlanSRCColumn(columnKey, (VcEntity)col, isDownward);
            }
            return null;
        }

        /// <summary>
        /// Always builds an RC wall section drawer, with no material lookup.
        /// </summary>
        public static AbsDrawSectFaceMember MakeDrawAxisSectFaceObject(AxisSectDB axisSectDB, int objKey, AxisSectFaceEntity memb)
        {
            return new DrawSectRCWall(axisSectDB, objKey, memb);
        }

        /// <summary>
        /// The material comes from beamElem, and the RC drawer is built from beamElem, while the
        /// steel and SRC drawers use beamMemb, so both must be passed.
        /// </summary>
        public static AbsDrawPlanHorizontalMember MakeDrawBeam(int beamKey, HzEntity beamElem, HzEntity beamMemb)
        {
            Material mat = new Material();                              //fisic material
            DBManager.Instance.GetMaterial(beamElem.MatID, ref mat);		//Materials

            if (mat.Type == "C")
            {
                return new DrawPlanRCBeam2(beamKey, beamElem);
            }
            else if (mat.Type == "S")
            {
                // The steel code's unsigned setting is cast to int for the drawer.
                uint steelSubDsplayMthd = ParaManager.Instance.SteelCode.SubDisplayMethod;
                int iSubDisplayMethod = (int) steelSubDsplayMthd;
                return new DrawPlanSteelBeam2(beamKey, beamMemb, iSubDisplayMethod);
            }
            else if (mat.Type == "SRC")
            {
                return new DrawPlanSRCBeam(beamKey, (HzEntity)beamMemb);
            }
            return null;
        }

        /// <summary>
        /// A null wall yields null; otherwise an RC wall drawer is built whatever the material
        /// type.
        /// </summary>
        public static AbsDrawPlanHorizontalMember MakeDrawWall(int wallKey, HzEntity wall)
        {
            if (wall != null)
            {
                Material mat = new Material();                              //fisic material
                DBManager.Instance.GetMaterial(wall.MatID, ref mat);		//Materials

                return new DrawPlanRCWall2(wallKey, wall);
            }
            return null;
        }

        public static AbsDrawPlanHorizontalMember MakeDrawBrace(int braceKey, HzEntity braceMemb)
        {
            Material mat = new Material();                              //fisic material
            DBManager.Instance.GetMaterial(braceMemb.MatID, ref mat);		//Materials

            if (mat.Type.Equals("C"))
            {
                return new DrawPlanRCBrace(braceKey, braceMemb);
            }
            else if (mat.Type.Equals("S"))
            {
                int iSubDisplayMethod =(int) ParaManager.Instance.SteelCode.SubDisplayMethod;
                return new DrawPlanSteelBrace(braceKey, braceMemb, iSubDisplayMethod);
            }
            else if (mat.Type.Equals("SRC"))
            {
                return new DrawPlanSRCBrace(braceKey, (HzEntity)braceMemb);
            }
            return null;
        }

        /// <summary>
        /// Non-vertical braces go to the plain overload and ignore isDownward. Vertical braces get
        /// a drawer only for material C; steel, SRC and every other type return null.
        /// </summary>
        public static AbsDrawPlanHorizontalMember MakeDrawBrace(int braceKey, HzEntity braceMemb, bool isVertical, bool isDownward)
        {
            if (!isVertical)
            {
                return MakeDrawBrace(braceKey, braceMemb);
            }
            else
            {
                Material mat = new Material();                              //fisic material
                DBManager.Instance.GetMaterial(braceMemb.MatID, ref mat);		//Materials

                if (mat.Type.Equals("C"))
                {
                    return new DrawPlanRCVerticalBrace(braceKey, braceMemb, isDownward);
                }
            }
            return null;
        }
    }


}
