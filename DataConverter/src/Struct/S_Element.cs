/*
 * Describes elements in three parts. The key struct wraps a uint that Compare orders numerically.
 * The data struct holds type, material, section, nodes, beta angle, subtype and wall id.
 * GenElemType lists the integer type codes and adds a truss test.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_Element_K : StructKeyBase, System.Collections.IComparer
    {
        uint key;

        #region PROPERTY
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        public S_Element_K(uint val)
        {
            key = val;
        }
        public uint GetKey()
        {
            return key;
        }

        public int Compare(object a, object b)
        {
            S_Element_K aKey = (S_Element_K)a;
            uint aVal = aKey.GetKey();
            S_Element_K bKey = (S_Element_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }

    public struct S_Element_D
    {
        public int ElemType;
        public S_DesignMaterial_K MaterialKey;
        public S_Section_K SectionKey;
        public S_Node_K[] NodeKey;
        public double BetaAngle;
        public int SubType;
        public int WallId;



        /// <summary>
        /// Always replaces NodeKey with a new two-entry array, n1 first, so elements set here have
        /// exactly two nodes.
        /// </summary>
        public void SetData(int type, S_Node_K n1, S_Node_K n2, S_DesignMaterial_K mkey, S_Section_K skey, double angle, int subType, int wId)
        {
            ElemType = type;
            MaterialKey = mkey;
            SectionKey = skey;
            NodeKey = new S_Node_K[] { n1, n2 };
            BetaAngle = angle;
            this.SubType = subType;
            WallId = wId;
        }
    }

    public class GenElemType
    {
        /// <summary>
        /// These codes are public static fields, not constants, so they can't be used as switch
        /// case labels.
        /// </summary>
        public static int TRUSS_EL = 1;
        public static int BEAM_EL = 2;
        public static int PLSTRS_EL = 3;
        public static int PLATE_EL = 4;
        public static int WALL_EL = 5;
        public static int PANEL_EL = 18;
        public static int BDSSLAB_EL = 19;
        public static int PLSTRN_EL = 6;
        public static int SDSSLAB_EL = 20;
        public static int AXISYM_EL = 7;
        public static int SOLID_EL = 8;
        public static int TRTENS_EL = 9;
        public static int TRCOMP_EL = 10;
        /// <summary>
        /// MAX_ELTYP_NUM is 30, above every listed code; the largest listed code is 20.
        /// </summary>
        public static int MAX_ELTYP_NUM = 30;

        public static bool IsTruss(int type)
        {
            // TRTENS_EL and TRCOMP_EL also count, so with the values above 1, 9 and 10 return true
            // and 2 (BEAM_EL) returns false.
            if (type == TRUSS_EL || type == TRTENS_EL || type == TRCOMP_EL)
            {
                return true;
            }
            return false;
        }
    };
}
