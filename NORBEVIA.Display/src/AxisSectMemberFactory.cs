/*
 * Picks the drawing object that stands for a member in an axis section view. The horizontal and
 * vertical builders look up the member's material by MatID and choose the RC, steel or SRC drawing
 * class from its type code. Face members always become an RC wall drawing. The shorter overloads
 * pass a depth scale of 1.
 */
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
    class AxisSectMemberFactory
    {
        public AxisSectMemberFactory()
        { }


        #region AbsDrawSectHorizontalMember
        public static AbsDrawSectHorizontalMember MakeDrawAxisSectHorzObject(AxisSectDB axisSectDB, int objKey, AxisSectHzEntity memb)
        {
            return MakeDrawAxisSectHorzObject(axisSectDB, objKey, memb, 1);
        }
        /// <summary>
        /// Material type codes are compared case-sensitively, and a code other than "C", "S" or
        /// "SRC" returns null, so callers must handle a missing drawing object.
        /// </summary>
        public static AbsDrawSectHorizontalMember MakeDrawAxisSectHorzObject(AxisSectDB axisSectDB, int objKey, AxisSectHzEntity memb, double depthScale)
        {
            Material pMat = new Material();
            DBManager.Instance.GetMaterial(memb.MatID, ref pMat);

            if (pMat.Type.Equals("C"))
            {
                // Only the RC beam receives objKey; the steel and SRC beams below are keyed by
                // memb.MemberKey instead.
                return new DrawSectRcBeam(axisSectDB, objKey, memb, depthScale);
            }
            else if (pMat.Type.Equals("S"))
            {
                // The steel beam also takes the steel code's sub-display setting, cast to int.
                int nSubDisplayMethod = (int)ParaManager.Instance.SteelCode.SubDisplayMethod;
                return new DrawSectSteelBeam(axisSectDB, memb.MemberKey, memb, nSubDisplayMethod, depthScale);
            }
            else if (pMat.Type.Equals("SRC"))
            {
                return new DrawSectSRCBeam(axisSectDB, memb.MemberKey, memb, depthScale);
            }

            return null;
        }


        #endregion

        #region AbsDrawSectVerticalMember
        public static AbsDrawSectVerticalMember MakeDrawAxisSectVertObject(AxisSectDB axisSectDB, int objKey, AxisSectVcEntity memb)
        {
            return MakeDrawAxisSectVertObject(axisSectDB, objKey, memb, 1);
        }

        /// <summary>
        /// Uses the same material dispatch as the horizontal builder, with the same null result for
        /// unknown codes and the same key choice for each material.
        /// </summary>
        public static AbsDrawSectVerticalMember MakeDrawAxisSectVertObject(AxisSectDB axisSectDB, int objKey, AxisSectVcEntity memb, double depthScale)
        {
            Material pMat = new Material();
            DBManager.Instance.GetMaterial(memb.MatID, ref pMat);

            if (pMat.Type.Equals("C"))
            {
                return new DrawSectRCColumn(axisSectDB, objKey, memb, depthScale);
            }
            else if (pMat.Type.Equals("S"))
            {
                return new DrawSectSteelColumn(axisSectDB, memb.MemberKey, memb, depthScale);
            }
            else if (pMat.Type.Equals("SRC"))
            {
                return new DrawSectSRCColumn(axisSectDB, memb.MemberKey, memb, depthScale);
            }

            return null;
        }

        #endregion

        #region AbsDrawSectFaceMember
        /// <summary>
        /// There is no material lookup here: every face member is drawn as an RC wall, and this
        /// builder has no depthScale overload.
        /// </summary>
        public static AbsDrawSectFaceMember MakeDrawAxisSectFaceObject(AxisSectDB axisSectDB, int objKey, AxisSectFaceEntity memb)
        {
            return new DrawSectRCWall(axisSectDB, objKey, memb);
        }
        #endregion
    }
}
