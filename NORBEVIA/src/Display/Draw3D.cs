using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.RenderLib;
using DrawLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// The 3D model of the model view: every column, beam span, wall and brace of the database as
    /// one element of the renderer, keyed by its member unique id, so picks and the member panel
    /// map both ways (DicModel2DBKey / DicDB2ModelKey). Members are drawn on their axis lines:
    /// horizontal members at their floor's elevation, columns up through the floor height.
    /// </summary>
    public class Draw3D
    {
        private static readonly Draw3D _inst = new Draw3D();
        public static Draw3D INST { get { return _inst; } }

        private static readonly Render.COLOR Normal = new Render.COLOR(1f, 1f, 1f);
        private static readonly Render.COLOR Highlight = new Render.COLOR(1f, 0f, 0f);

        private Render _render;
        public Dictionary<uint, int> DicModel2DBKey = new Dictionary<uint, int>();
        public Dictionary<int, uint> DicDB2ModelKey = new Dictionary<int, uint>();
        public List<uint> SelectedMembList = new List<uint>();

        private Draw3D() {}

        /// <summary>Each member's two end points (x, y, z), by member unique id.</summary>
        private Dictionary<int, double[]> MemberLines()
        {
            Dictionary<int, double[]> lines = new Dictionary<int, double[]>();
            if (!DBManager.Instance.DBExist("MGD_DB")) return lines;

            T_Key_List keys = new T_Key_List();
            DBManager.Instance.GetColumnAllKeys(ref keys);
            foreach (int key in keys)
            {
                Column col = null;
                Floor floor = null;
                double[] p;
                if (DBManager.Instance.GetColumn(key, ref col) && FloorOf(key, ref floor) && NodeXY(col.NodeID, out p))
                    lines[key] = new double[] { p[0], p[1], floor.Elevation, p[0], p[1], floor.Elevation + floor.Height };
            }
            AddHorizontal(lines, DBManager.Instance.GetBemSpanAllKeys, k => { BemSpan e = null; return DBManager.Instance.GetBemSpan(k, ref e) ? e : null; });
            AddHorizontal(lines, DBManager.Instance.GetWallAllKeys, k => { Wall e = null; return DBManager.Instance.GetWall(k, ref e) ? e : null; });
            AddHorizontal(lines, DBManager.Instance.GetBraceAllKeys, k => { Brace e = null; return DBManager.Instance.GetBrace(k, ref e) ? e : null; });
            return lines;
        }

        private delegate int KeysGetter(ref T_Key_List keys);

        private static void AddHorizontal(Dictionary<int, double[]> lines, KeysGetter getKeys, System.Func<int, HzEntity> get)
        {
            T_Key_List keys = new T_Key_List();
            getKeys(ref keys);
            foreach (int key in keys)
            {
                HzEntity ent = get(key);
                Floor floor = null;
                double[] l, r;
                if (ent != null && FloorOf(key, ref floor) && NodeXY(ent.NodeIDL, out l) && NodeXY(ent.NodeIDR, out r))
                    lines[key] = new double[] { l[0], l[1], floor.Elevation + ent.ElvL, r[0], r[1], floor.Elevation + ent.ElvR };
            }
        }

        private static bool FloorOf(int uniqueId, ref Floor floor)
        {
            return DBManager.Instance.GetFloor(Const.GetFloorFromUniqueID(uniqueId), ref floor);
        }

        private static bool NodeXY(int nodeId, out double[] xy)
        {
            Node node = null;
            xy = null;
            if (!DBManager.Instance.GetNode(nodeId, ref node)) return false;
            xy = new double[] { node.X, node.Y };
            return true;
        }

        /// <summary>Puts every member into the renderer and keeps the key maps.</summary>
        public void DrawByRenderLib(Render render, IUIManager manager)
        {
            _render = render;
            DicModel2DBKey.Clear();
            DicDB2ModelKey.Clear();
            SelectedMembList.Clear();
            foreach (KeyValuePair<int, double[]> m in MemberLines())
            {
                uint unitKey = (uint)m.Key;
                double[] p = m.Value;
                render.AddLineStraight(unitKey, new Render.POINT3D((float)p[0], (float)p[1], (float)p[2]), new Render.POINT3D((float)p[3], (float)p[4], (float)p[5]));
                render.ModifyLine(unitKey, 1f, Normal);
                DicModel2DBKey[unitKey] = m.Key;
                DicDB2ModelKey[m.Key] = unitKey;
            }
        }

        public void RemoveAllByRender()
        {
            if (_render != null) _render.RemoveAll();
            DicModel2DBKey.Clear();
            DicDB2ModelKey.Clear();
            SelectedMembList.Clear();
        }

        /// <summary>The renderer key of a member (0 when it is not drawn).</summary>
        public uint GetUnitKey(int membKey)
        {
            uint unitKey;
            return DicDB2ModelKey.TryGetValue(membKey, out unitKey) ? unitKey : 0;
        }

        /// <summary>The member of a renderer key (0 when it is not a member).</summary>
        public int GetMembKey(uint unitKey)
        {
            int membKey;
            return DicModel2DBKey.TryGetValue(unitKey, out membKey) ? membKey : 0;
        }

        public void HighlightToElem(bool on, uint unitKey)
        {
            if (_render != null) _render.ModifyLine(unitKey, on ? 3f : 1f, on ? Highlight : Normal);
            if (on && !SelectedMembList.Contains(unitKey)) SelectedMembList.Add(unitKey);
            if (!on) SelectedMembList.Remove(unitKey);
        }

        public void HighlightAll(bool on)
        {
            foreach (uint unitKey in new List<uint>(on ? DicModel2DBKey.Keys : (IEnumerable<uint>)SelectedMembList))
                HighlightToElem(on, unitKey);
        }

        /// <summary>The model in plan on a CAD drawing (the older model view): one line per member.</summary>
        public void Draw(VCadDrawTool drawArea)
        {
            foreach (double[] p in MemberLines().Values)
                drawArea.DrawLine(p[0], p[1], p[3], p[4]);
        }

        /// <summary>The axis symbol: the X and Y directions from the origin, named "K_AXIS".</summary>
        public void DrawAxis(VCadDrawTool drawArea)
        {
            drawArea.DrawLine(0, 0, 1000, 0).XProperties.AddXProperty("K_AXIS", VDrawI5.VdConstXPropType.XD_STRING, "");
            drawArea.DrawLine(0, 0, 0, 1000).XProperties.AddXProperty("K_AXIS", VDrawI5.VdConstXPropType.XD_STRING, "");
        }
    }
}
