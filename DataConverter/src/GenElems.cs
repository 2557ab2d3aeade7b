using System;
using System.Collections;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DataConverter.Class;
using DataConverter.Struct;

namespace DataConverter
{
    /// <summary>
    /// What the three converters (NeutralData, _IT, _ACI) read from the analysis elements of one
    /// member: the axes through the plan node pairs (DataCreate_AxisDB) and the member data their
    /// Get*DataFromGenElems give back. Element records already converted (BemEle, WallEle) are
    /// looked up in the application DB; the rest is read from the neutral tables. Lengths stay
    /// in the neutral unit (m) except where the converted element already holds mm.
    /// </summary>
    internal static class GenElems
    {
        /// <summary>Brace, column and span ends read from the elements of one member.</summary>
        internal struct Ends
        {
            public S_Floor_K[] Floors;
            public int NodeL, NodeR, SecID, MatID;
            public double Ec, ElvL, ElvR, NodeLZ, NodeRZ, Angle;
            public bool FixedL, FixedR;
        }

        /// <summary>
        /// Builds one axis per plan line through the node pairs of the beam, brace and wall
        /// elements, and maps each pair "L,R" (unique node IDs) to its axis ID.
        /// </summary>
        public static void CreateAxes(C_Element cElement, C_BeamMember beams, C_BraceMember braces, C_WallMember walls,
                                      Hashtable nodeKeyTable, Hashtable nodeKeysAxisTable)
        {
            List<int[]> pairs = new List<int[]>();
            AddPairs(cElement, beams.GetDicEnumerator(), nodeKeyTable, pairs);
            AddPairs(cElement, braces.GetDicEnumerator(), nodeKeyTable, pairs);
            AddPairs(cElement, walls.GetDicEnumerator(), nodeKeyTable, pairs);

            // A line: unit direction (dx, dy) with dx > 0 or dx = 0, dy > 0, and its offset.
            List<double[]> lines = new List<double[]>();
            List<T_Key_List> lineNodes = new List<T_Key_List>();
            List<int> pairLine = new List<int>();
            Node a = null, b = null;
            foreach (int[] p in pairs)
            {
                DBManager.Instance.GetNode(p[0], ref a);
                DBManager.Instance.GetNode(p[1], ref b);
                double dx = b.X - a.X, dy = b.Y - a.Y, len = Math.Sqrt(dx * dx + dy * dy);
                dx /= len; dy /= len;
                if (dx < -1e-9 || (Math.Abs(dx) <= 1e-9 && dy < 0)) { dx = -dx; dy = -dy; }
                double c = dx * a.Y - dy * a.X;
                int line = lines.FindIndex(l => Math.Abs(l[0] * dy - l[1] * dx) < 1e-6 && Math.Abs(l[2] - c) < 1.0);
                if (line < 0)
                {
                    line = lines.Count;
                    lines.Add(new double[] { dx, dy, c });
                    lineNodes.Add(new T_Key_List());
                }
                foreach (int n in p)
                    if (!lineNodes[line].Contains(n)) lineNodes[line].Add(n);
                pairLine.Add(line);
            }

            // Axes are named as the axis balloons are (SymbolStyleInCad: a direction prefix and a number):
            // "X" for an axis running along x, "Y" along y (as ClassAxis.GetSortedAxisKeyList files
            // them), numbered across the plan from the lowest y or x.
            Func<double[], string> prefixOf = l => Math.Abs(l[1]) < Math.Abs(l[0]) ? "X" : "Y";
            Func<double[], double> across = l => prefixOf(l) == "X" ? l[2] : -l[2];
            for (int i = 0; i < lines.Count; i++)
            {
                // Ordered along the line first, so the axis starts at an end node.
                double[] l = lines[i];
                int number = 1 + lines.FindAll(m => prefixOf(m) == prefixOf(l)
                    && (across(m) < across(l) || across(m) == across(l) && lines.IndexOf(m) < i)).Count;
                lineNodes[i].Sort((m, n) =>
                {
                    DBManager.Instance.GetNode(m, ref a);
                    DBManager.Instance.GetNode(n, ref b);
                    return (a.X * l[0] + a.Y * l[1]).CompareTo(b.X * l[0] + b.Y * l[1]);
                });
                Axis axis = new Axis(i + 1, prefixOf(l), number.ToString(), lineNodes[i]);
                axis.SortingNodesAll();
                DBManager.Instance.AddAxis(DBManager.Instance.GetAxisID(i + 1), axis);
            }
            for (int i = 0; i < pairs.Count; i++)
            {
                string key = string.Format("{0},{1}", pairs[i][0], pairs[i][1]);
                if (!nodeKeysAxisTable.Contains(key))
                    nodeKeysAxisTable.Add(key, DBManager.Instance.GetAxisID(pairLine[i] + 1));
            }
        }

        /// <summary>Plan node pairs of the elements of the members: nodes 0-1, and 2-3 of a wall element.</summary>
        static void AddPairs(C_Element cElement, IDictionaryEnumerator members, Hashtable nodeKeyTable, List<int[]> pairs)
        {
            S_Element_D elem = new S_Element_D();
            while (members.MoveNext())
            {
                foreach (S_Element_K key in ElementKeysOf(members.Value))
                {
                    if (!cElement.Get(key, ref elem) || elem.NodeKey == null) continue;
                    for (int i = 0; i + 1 < elem.NodeKey.Length && i < 4; i += 2)
                    {
                        int n1 = (int)nodeKeyTable[elem.NodeKey[i].Value];
                        int n2 = (int)nodeKeyTable[elem.NodeKey[i + 1].Value];
                        if (n1 != n2) pairs.Add(new int[] { n1, n2 });
                    }
                }
            }
        }

        static S_Element_K[] ElementKeysOf(object member)
        {
            if (member is S_BeamMember_D) return ((S_BeamMember_D)member).ElementKeys;
            if (member is S_BraceMember_D) return ((S_BraceMember_D)member).ElementKeys;
            return ((S_WallMember_D)member).ElementKeys;
        }

        /// <summary>
        /// Unique keys of the converted elements (BemEle or WallEle) of the member, each found on
        /// the floor it was stored under.
        /// </summary>
        static T_Key_List ConvertedKeys(S_Element_K[] elemKeys, bool wall)
        {
            T_Key_List floors = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floors);
            T_Key_List keys = new T_Key_List();
            foreach (S_Element_K elemKey in elemKeys)
            {
                foreach (int floor in floors)
                {
                    int key = wall ? DBManager.Instance.GetWallEleID(floor, (int)elemKey.Value)
                                   : DBManager.Instance.GetBemEleID(floor, (int)elemKey.Value);
                    if (wall ? DBManager.Instance.ExistWallEle(key) : DBManager.Instance.ExistBemEle(key))
                    {
                        keys.Add(key);
                        break;
                    }
                }
            }
            return keys;
        }

        /// <summary>
        /// The span made of the converted beam elements of the member: its ends are the left node
        /// no element ends at and the right node no element starts from. isFlip tells that the
        /// member's first node (its design I end) is the span's right end.
        /// </summary>
        public static bool GetBemSpanData(S_Element_K[] elemKeys, C_Element cElement, C_BeamEndRls cRls, Hashtable nodeKeyTable,
            ref int axisID, ref int floor, ref T_Key_List bemEleKeys, ref int nodeL, ref int nodeR, ref int secKey, ref int matKey,
            ref double ec, ref double elvL, ref double elvR, ref double angle, ref bool[] isFix, ref bool isSlope,
            ref double nodeLZ, ref double nodeRZ, ref bool isFlip)
        {
            T_Key_List keys = ConvertedKeys(elemKeys, false);
            if (keys.Count == 0) return false;

            List<BemEle> eles = new List<BemEle>();
            foreach (int key in keys)
            {
                BemEle e = null;
                DBManager.Instance.GetBemEle(key, ref e);
                eles.Add(e);
            }
            BemEle left = eles.Find(e => !eles.Exists(o => o.NodeIDR == e.NodeIDL)) ?? eles[0];
            BemEle right = eles.Find(e => !eles.Exists(o => o.NodeIDL == e.NodeIDR)) ?? eles[eles.Count - 1];

            floor = Const.GetFloorFromUniqueID(keys[eles.IndexOf(left)]);
            bemEleKeys = keys;
            nodeL = left.NodeIDL;
            nodeR = right.NodeIDR;
            secKey = left.SecID;
            matKey = left.MatID;
            ec = left.Ec;
            elvL = left.ElvL;
            elvR = right.ElvR;
            angle = left.Angle;
            axisID = left.AxisID;
            isSlope = eles.Exists(e => e.IsSlope);
            nodeLZ = left.NodeLZ;
            nodeRZ = right.NodeRZ;

            S_Element_D first = new S_Element_D();
            cElement.Get(elemKeys[0], ref first);
            isFlip = (int)nodeKeyTable[first.NodeKey[0].Value] != nodeL;
            Ends ends = ReadEnds(elemKeys, cElement, cRls, nodeKeyTable, null);
            isFix = isFlip ? new bool[] { ends.FixedR, ends.FixedL } : new bool[] { ends.FixedL, ends.FixedR };
            return true;
        }

        /// <summary>
        /// The wall made of the converted wall elements of the member, on the floor of its first
        /// element; section (thickness) and material of the first element.
        /// </summary>
        public static void GetWallData(S_WallMember_D member, out int axisID, out int floor, ref T_Key_List wallEleIDs,
            out int nodeL, out int nodeR, out int secID, out int matID, out double ec, out double elvL, out double elvR)
        {
            T_Key_List keys = ConvertedKeys(member.ElementKeys, true);
            List<WallEle> eles = new List<WallEle>();
            foreach (int key in keys)
            {
                WallEle e = null;
                DBManager.Instance.GetWallEle(key, ref e);
                eles.Add(e);
            }
            wallEleIDs = keys;
            axisID = floor = nodeL = nodeR = secID = matID = 0;
            ec = elvL = elvR = 0.0;
            if (eles.Count == 0) return;

            WallEle left = eles.Find(e => !eles.Exists(o => o.NodeIDR == e.NodeIDL)) ?? eles[0];
            WallEle right = eles.Find(e => !eles.Exists(o => o.NodeIDL == e.NodeIDR)) ?? eles[eles.Count - 1];
            floor = Const.GetFloorFromUniqueID(keys[0]);
            axisID = eles[0].AxisID;
            nodeL = left.NodeIDL;
            nodeR = right.NodeIDR;
            secID = eles[0].SecID;
            matID = eles[0].MatID;
            ec = eles[0].Ec;
            elvL = left.ElvL;
            elvR = right.ElvR;
        }

        /// <summary>
        /// Column or brace ends read from the neutral elements: the lowest and the highest node of
        /// the chain, their storeys (lower, upper), section and material of the first element, its section offset turned by
        /// the beta angle into Ec (brace) or Ex/Ey (column, in ElvL/ElvR), and the end fixity from
        /// the end releases (a released My or Mz frees the end).
        /// </summary>
        public static Ends ReadEnds(S_Element_K[] elemKeys, C_Element cElement, C_BeamEndRls cRls, Hashtable nodeKeyTable, C_Node cNode)
        {
            Ends ends = new Ends();
            ends.FixedL = ends.FixedR = true;
            S_Element_D elem = new S_Element_D();
            S_Node_K low = new S_Node_K(), high = new S_Node_K();
            S_Node_D lowD = new S_Node_D(), highD = new S_Node_D(), nd = new S_Node_D();
            bool any = false;
            for (int i = 0; i < elemKeys.Length; i++)
            {
                if (!cElement.Get(elemKeys[i], ref elem)) continue;
                if (i == 0)
                {
                    ends.SecID = (int)elem.SectionKey.Value;
                    ends.MatID = (int)elem.MaterialKey.Value;
                    ends.Angle = elem.BetaAngle;
                }
                S_BeamEndRls_D rls = new S_BeamEndRls_D();
                bool hasRls = cRls != null && cRls.Get(cRls.GetKey(elemKeys[i].Value), ref rls);
                for (int j = 0; j < 2; j++)
                {
                    bool isFixed = !hasRls || IsFixedEnd(j == 0 ? rls.FlagI : rls.FlagJ);
                    if (cNode == null)
                    {
                        if (i == 0 && j == 0) ends.FixedL = isFixed;
                        if (i == elemKeys.Length - 1 && j == 1) ends.FixedR = isFixed;
                        continue;
                    }
                    cNode.Get(elem.NodeKey[j], ref nd);
                    if (!any || nd.Z < lowD.Z) { low = elem.NodeKey[j]; lowD = nd; ends.FixedL = isFixed; }
                    if (!any || nd.Z > highD.Z) { high = elem.NodeKey[j]; highD = nd; ends.FixedR = isFixed; }
                    any = true;
                }
            }
            if (cNode == null || !any) return ends;

            ends.NodeL = (int)nodeKeyTable[low.Value];
            ends.NodeR = (int)nodeKeyTable[high.Value];
            ends.NodeLZ = lowD.Z;
            ends.NodeRZ = highD.Z;
            ends.Floors = new S_Floor_K[] { lowD.FloorKey, highD.FloorKey };

            double dy = 0, dz = 0;
            new C_Section().GetOffset(new S_Section_K((uint)ends.SecID), ref dy, ref dz);
            double rad = ends.Angle * Math.PI / 180.0;
            ends.Ec = dy * Math.Cos(rad) - dz * Math.Sin(rad);
            ends.ElvL = dy * Math.Sin(rad) + dz * Math.Cos(rad);
            ends.ElvR = ends.ElvL;
            return ends;
        }

        /// <summary>Orders the keys by their values (distances along a line), ties kept in order.</summary>
        public static void SortByValues(NORBEVIA.MathLib.DoubleList values, ref T_Key_List keys)
        {
            double[] v = values.ConvertToDoubleArray();
            List<int> order = new List<int>();
            for (int i = 0; i < keys.Count; i++) order.Add(i);
            order.Sort((x, y) => v[x] != v[y] ? v[x].CompareTo(v[y]) : x.CompareTo(y));
            T_Key_List sorted = new T_Key_List();
            foreach (int i in order) sorted.Add(keys[i]);
            keys = sorted;
        }

        static bool IsFixedEnd(string flag)
        {
            return flag == null || flag.Length < 6 || (flag[4] != '1' && flag[5] != '1');
        }

        /// <summary>Column data in the form the converters' GetColumnDataFromGenElems give it.</summary>
        public static void GetColumnData(S_Element_K[] elemKeys, C_Element cElement, C_BeamEndRls cRls, C_Node cNode, Hashtable nodeKeyTable,
            out S_Floor_K[] floors, out int nodeI, out int sec, out int mat, out double ex, out double ey, out double angle,
            out bool isSlope, out int topNode, out double nodeLZ, out double nodeRZ, out bool fixI, out bool fixJ)
        {
            Ends e = ReadEnds(elemKeys, cElement, cRls, nodeKeyTable, cNode);
            floors = e.Floors == null ? new S_Floor_K[0]
                   : e.Floors[0].Value == e.Floors[1].Value ? new S_Floor_K[] { e.Floors[0] } : e.Floors;
            nodeI = e.NodeL; topNode = e.NodeR;
            sec = e.SecID; mat = e.MatID;
            ex = e.Ec; ey = e.ElvL; angle = e.Angle;
            isSlope = e.NodeL != e.NodeR;
            nodeLZ = e.NodeLZ; nodeRZ = e.NodeRZ;
            fixI = e.FixedL; fixJ = e.FixedR;
        }

        /// <summary>
        /// Brace ends: as ReadEnds, with the two ends then ordered left to right (then bottom to
        /// top in plan) like the converters' SortingNodeDir, and the axis of the plan pair.
        /// </summary>
        public static Ends GetBraceData(S_Element_K[] elemKeys, C_Element cElement, C_BeamEndRls cRls, C_Node cNode,
            Hashtable nodeKeyTable, Hashtable nodeKeysAxisTable, out int axisID)
        {
            Ends e = ReadEnds(elemKeys, cElement, cRls, nodeKeyTable, cNode);
            axisID = 0;
            if (e.Floors == null) return e;
            Node a = null, b = null;
            DBManager.Instance.GetNode(e.NodeL, ref a);
            DBManager.Instance.GetNode(e.NodeR, ref b);
            if (b.X - a.X < -1e-6 || (Math.Abs(b.X - a.X) <= 1e-6 && b.Y < a.Y))
            {
                int n = e.NodeL; e.NodeL = e.NodeR; e.NodeR = n;
                double z = e.NodeLZ; e.NodeLZ = e.NodeRZ; e.NodeRZ = z;
                bool f = e.FixedL; e.FixedL = e.FixedR; e.FixedR = f;
                Array.Reverse(e.Floors);
                e.Ec = -e.Ec;
            }
            object axis = nodeKeysAxisTable[string.Format("{0},{1}", e.NodeL, e.NodeR)]
                       ?? nodeKeysAxisTable[string.Format("{0},{1}", e.NodeR, e.NodeL)];
            if (axis != null) axisID = (int)axis;
            return e;
        }
    }
}
