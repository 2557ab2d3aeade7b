using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display.SectionDisplayTool
{
    /// <summary>
    /// A column or beam of the axis elevation (SectionDraw): its two end nodes (keys of
    /// LineCoords2DEntity.mapNodes), kind, name, section width and eccentricities at both ends,
    /// and the walls beside it.
    /// </summary>
    public class Entity2D
    {
        public int NodeIDL;
        public int NodeIDR;
        public EntityKindEnum Kind;
        public string Name = string.Empty;
        public int Num;
        public int SecWidth;
        public double EcL;
        public double EcR;
        public int WallIDLU;
        public int WallIDRD;
    }

    public class Entity2DMap : Dictionary<int, Entity2D>
    {
        public bool Contains(int key)
        {
            return ContainsKey(key);
        }
    }

    /// <summary>
    /// The nodes (distance along the axis, elevation) and members of the axis elevation being
    /// drawn, and the outline lines of a member worked out from them.
    /// </summary>
    public class LineCoords2DEntity
    {
        private static LineCoords2DEntity _instance;

        public DBMS.AppDB.DataClass.Types.T_Node_Map mapNodes = new DBMS.AppDB.DataClass.Types.T_Node_Map();
        public Entity2DMap mapEntity2Ds = new Entity2DMap();

        public static LineCoords2DEntity INST
        {
            get
            {
                if (_instance == null) _instance = new LineCoords2DEntity();
                return _instance;
            }
        }

        public void RemoveAll()
        {
            mapNodes.Clear();
            mapEntity2Ds.Clear();
        }

        /// <summary>
        /// The two side lines of a member from its left (first) node to its right (second) node:
        /// (LB, RB) at half the section width on the left-hand side of that direction (the left
        /// face of a column, the top of a beam), (LU, RU) on the right-hand side, both moved by
        /// the eccentricity of each end. The flags tell whether the end lines are drawn (an end
        /// without a wall against it).
        /// </summary>
        public void LineCoords(int key, out double LBX, out double LBY, out double RBX, out double RBY,
            out double LUX, out double LUY, out double RUX, out double RUY, out bool drawLeftEnd, out bool drawRightEnd)
        {
            Entity2D ent = mapEntity2Ds[key];
            Node nL = mapNodes[ent.NodeIDL];
            Node nR = mapNodes[ent.NodeIDR];
            double len = Math.Sqrt((nR.X - nL.X) * (nR.X - nL.X) + (nR.Y - nL.Y) * (nR.Y - nL.Y));
            double nx = len > 0 ? -(nR.Y - nL.Y) / len : 0.0;
            double ny = len > 0 ? (nR.X - nL.X) / len : 1.0;
            double half = ent.SecWidth / 2.0;

            LBX = nL.X + nx * (half + ent.EcL);
            LBY = nL.Y + ny * (half + ent.EcL);
            RBX = nR.X + nx * (half + ent.EcR);
            RBY = nR.Y + ny * (half + ent.EcR);
            LUX = nL.X - nx * (half - ent.EcL);
            LUY = nL.Y - ny * (half - ent.EcL);
            RUX = nR.X - nx * (half - ent.EcR);
            RUY = nR.Y - ny * (half - ent.EcR);
            drawLeftEnd = ent.WallIDLU == 0;
            drawRightEnd = ent.WallIDRD == 0;
        }
    }
}
