using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// Common part of the continuous-beam drawings (beam line with supports, rebar details): the
    /// continuous beam, its section model (beam elements, the columns above and below the
    /// supports, the girders crossing at the supports) and the layout values the drawings share.
    /// Section coordinates are model lengths along the beam from its first support (x) and
    /// heights with the top of the highest support at 0 (y).
    /// </summary>
    public abstract class AbsContRebarBeamDraw
    {
        #region Layout constants (model lengths)
        /// <summary>Length of the column stubs drawn above and below the beam.</summary>
        public const double ColumnDist = 500.0;
        /// <summary>Length a neighbouring beam is drawn beyond the end support.</summary>
        public const double BeamDist = 500.0;
        /// <summary>Gap between the bands below the beam (sections, details).</summary>
        public const double SeprateDIst = 300.0;
        protected const double OmitExtendLength = 300.0;
        protected const double OmitSymbolVertLength = 200.0;
        #endregion

        #region Layer and style names (set by the list drawer before drawing)
        public static string LineLayerStyleName_MainRebar;
        public static string LineLayerStyleName_SideBar;
        public static string LineLayerStyleName_Stirrup;
        public static string LineLayerStyleName_Dim;
        public static string LineLayerStyleName_SeperateLine;
        public static string LineLayerStyleName_SectionSymbol;
        public static string TextLayerStyleName_Dim;
        public static string TextLayerStyleName_Title;
        public static string TextStyleName_Dim;
        public static string TextStyleName_Title;
        public static string TextStyleName_Title_Grp;
        public static string DimensionStyleName_Dim;
        #endregion

        protected int _contRebarBeamKey;
        protected ContRebarBeam _contRebarBeam;
        protected ContRebarBeamConnect _contRebarBeamConnect;
        protected AxisSectDB _axisSectDB = new AxisSectDB();

        protected AbsDrawSectHorizontalMemberMap _drContBeamTable = new AbsDrawSectHorizontalMemberMap();
        protected AbsDrawSectHorizontalMemberMap _drConnColumnTable = new AbsDrawSectHorizontalMemberMap();
        protected AbsDrawSectVerticalMemberMap _drConnGirderTable = new AbsDrawSectVerticalMemberMap();

        /// <summary>Model to drawing scale, dimension (paper) scale, rebar distance scale.</summary>
        protected double _dScale = 1.0, _dScaleForm = 1.0, _dDistScale = 1.0, _depthScale = 1.0;

        /// <summary>Range of ContBeamList drawn (elements) and of its groups (spans).</summary>
        protected int _startContBeamIndex, _contBeamCount, _contBeamStartIndex, _contBeamEndIndex;

        protected double _maxSectHeight, _maxElevationGap, _baseLineBot;
        protected int _detailRebarLayerCountTop = 1, _detailRebarLayerCountBot = 1;
        protected bool _bNormalContBeam, _bGirderContBeam;
        protected bool _bDrawSpliceSymbol = true;
        /// <summary>False while only the outlines are worked out (no rebar connection data yet).</summary>
        protected bool _bDrawRebarMode;
        protected double _beamDist = BeamDist, _columnDist = ColumnDist;

        /// <summary>Model origin and insert point of the drawing.</summary>
        protected double myX0, myY0, myX_Insert, myY_Insert;

        protected AbsContRebarBeamDraw()
        {
        }

        /// <summary>Model-to-drawing scale and dimension (paper) scale.</summary>
        public void SetScale(double drawScale, double dimScale)
        {
            _dScale = drawScale;
            _dScaleForm = dimScale;
        }

        protected int GrpContBeamCount
        {
            get { return _contRebarBeam.GrpContBeamCount; }
        }

        protected double TranslateSize(double size)
        {
            return size * _dScale;
        }

        /// <summary>
        /// Loads the continuous beam and sets the drawn range (elements from startIndex, count).
        /// </summary>
        protected void SetContRebarBeam(int contRebarBeamKey, int startIndex, int count)
        {
            _contRebarBeamKey = contRebarBeamKey;
            DBManager.Instance.GetContRebarBeam(contRebarBeamKey, ref _contRebarBeam);
            if (_contRebarBeam.GrpContBeamCount == 0) _contRebarBeam.GroupingContBeamList();
            _startContBeamIndex = Math.Max(0, startIndex);
            _contBeamCount = Math.Min(count, _contRebarBeam.ContBeamList.Count - _startContBeamIndex);
            _bGirderContBeam = _contRebarBeam.IsGirder;

            int first = _contRebarBeam.GetGroupContBeamIndex(_contRebarBeam.ContBeamList[_startContBeamIndex]);
            int last = _contRebarBeam.GetGroupContBeamIndex(_contRebarBeam.ContBeamList[_startContBeamIndex + _contBeamCount - 1]);
            _contBeamStartIndex = Math.Max(0, first);
            _contBeamEndIndex = last < 0 ? _contRebarBeam.GrpContBeamCount - 1 : last;
        }

        #region Section model
        /// <summary>
        /// Builds the section model of the drawn range: the beam elements, the columns under and
        /// over each support, and the girders crossing there; then the drawing objects and the
        /// joints of beams with columns and with each other, and the heights used for the layout.
        /// </summary>
        protected void Calc_AxisSectDB()
        {
            _axisSectDB = new AxisSectDB();
            _drContBeamTable.Clear();
            _drConnColumnTable.Clear();
            _drConnGirderTable.Clear();

            List<int> beams = new List<int>();
            for (int i = _startContBeamIndex; i < _startContBeamIndex + _contBeamCount; i++)
                beams.Add(_contRebarBeam.ContBeamList[i]);
            if (beams.Count == 0) return;

            BemEle first = null, last = null;
            DBManager.Instance.GetBemEle(beams[0], ref first);
            DBManager.Instance.GetBemEle(beams[beams.Count - 1], ref last);
            Node o = null, e = null;
            DBManager.Instance.GetNode(first.NodeIDL, ref o);
            DBManager.Instance.GetNode(last.NodeIDR, ref e);
            Point2D origin = new Point2D(o.X, o.Y);
            Vector2D dir = new Vector2D(e.X - o.X, e.Y - o.Y).Normalize;
            _axisSectDB.SetAxisDir(dir);

            double topElev = double.MinValue;
            foreach (int key in beams)
            {
                BemEle ele = null;
                DBManager.Instance.GetBemEle(key, ref ele);
                topElev = Math.Max(topElev, Math.Max(ele.NodeLZ, ele.NodeRZ));
            }

            foreach (int key in beams)
            {
                BemEle ele = null;
                DBManager.Instance.GetBemEle(key, ref ele);
                int floor = Const.GetFloorFromUniqueID(key);
                int k1 = AddNode(floor, ele.NodeIDL, ele.NodeLZ, origin, dir, topElev);
                int k2 = AddNode(floor, ele.NodeIDR, ele.NodeRZ, origin, dir, topElev);
                AxisSectHzEntity ent = new AxisSectHzEntity();
                ent.MemberKey = key;
                ent.ConvertHzEntity(ele, k1, k2, Utils.GetReferenceMembName(ele));
                AddHorzMember(key, ent, k1, k2);

                foreach (bool isLeft in new[] { true, false })
                {
                    foreach (bool isLower in new[] { true, false })
                    {
                        int colKey = _contRebarBeam.GetColumnKey(key, isLeft, isLower);
                        Column col = null;
                        if (colKey == 0 || _axisSectDB.ExistHorzMember(colKey) || !DBManager.Instance.GetColumn(colKey, ref col)) continue;
                        int c1 = AddNode(_axisSectDB.GetNearFloorKey(col.NodeLZ), col.NodeID, col.NodeLZ, origin, dir, topElev);
                        int c2 = AddNode(_axisSectDB.GetNearFloorKey(col.NodeRZ), col.TopNodeID, col.NodeRZ, origin, dir, topElev);
                        AxisSectHzEntity colEnt = new AxisSectHzEntity();
                        colEnt.MemberKey = colKey;
                        colEnt.ConvertVcEntity(col, c1, c2, ele.AxisID, Utils.GetReferenceMembName(col));
                        AddHorzMember(colKey, colEnt, c1, c2);
                    }

                    int girderKey = _contRebarBeam.GetGirderKey(key, isLeft);
                    if (girderKey == 0 || Const.IsColumn(girderKey) || _axisSectDB.VertMemberMap.ContainsKey(girderKey)) continue;
                    HzEntity girder = null;
                    BemSpan span = null;
                    BemEle girderEle = null;
                    if (DBManager.Instance.GetBemSpan(girderKey, ref span)) girder = span;
                    else if (DBManager.Instance.GetBemEle(girderKey, ref girderEle)) girder = girderEle;
                    if (girder == null) continue;
                    AxisSectVcEntity vc = new AxisSectVcEntity();
                    vc.ConvertHzEntity(girder, isLeft ? k1 : k2, Utils.GetReferenceMembName(girder));
                    vc.MemberKey = girderKey;
                    _axisSectDB.VertMemberMap.Add(girderKey, vc);
                }
            }

            MakeDrawObjects(beams);
        }

        /// <summary>
        /// Adds a model node at its distance along the beam and its height below the top
        /// support level; returns its section key.
        /// </summary>
        private int AddNode(int floorKey, int nodeID, double elevation, Point2D origin, Vector2D dir, double topElev)
        {
            int key = AxisSectDB.GetNewNodeKey(floorKey, nodeID);
            if (_axisSectDB.ExistNode(key)) return key;
            Node node = null;
            DBManager.Instance.GetNode(nodeID, ref node);
            double x = (node.X - origin.x) * dir.x + (node.Y - origin.y) * dir.y;
            _axisSectDB.NewNodeMap.Add(key, new Node(x, (elevation - topElev) * 1000.0, 0));
            return key;
        }

        private void AddHorzMember(int key, AxisSectHzEntity ent, int k1, int k2)
        {
            _axisSectDB.AddHorzMember(key, ent);
            foreach (int node in new[] { k1, k2 })
            {
                T_Key_List list;
                if (!_axisSectDB.NodeHorzMemb.TryGetValue(node, out list))
                {
                    list = new T_Key_List();
                    _axisSectDB.NodeHorzMemb.Add(node, list);
                }
                if (!list.Contains(key)) list.Add(key);
                if (!ent.NodeIDList.Contains(node)) ent.NodeIDList.Add(node);
            }
        }

        private void MakeDrawObjects(List<int> beams)
        {
            foreach (KeyValuePair<int, AxisSectHzEntity> kv in _axisSectDB.HorzMemberMap)
            {
                AbsDrawSectHorizontalMember obj = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, kv.Key, kv.Value, _depthScale);
                if (obj == null) continue;
                if (Const.IsColumn(kv.Key)) _drConnColumnTable.Add(kv.Key, obj);
                else _drContBeamTable.Add(kv.Key, obj);
            }
            foreach (KeyValuePair<int, AxisSectVcEntity> kv in _axisSectDB.VertMemberMap)
            {
                AbsDrawSectVerticalMember obj = AxisSectMemberFactory.MakeDrawAxisSectVertObject(_axisSectDB, kv.Key, kv.Value, _depthScale);
                if (obj != null) _drConnGirderTable.Add(kv.Key, obj);
            }

            // beams against the columns at their ends, then neighbouring beams with each other
            foreach (KeyValuePair<int, AbsDrawSectHorizontalMember> kv in _drContBeamTable)
            {
                AbsDrawSectHorizontalMember beam = kv.Value;
                foreach (int node in new[] { beam.AbstractEntity.NodeIDL, beam.AbstractEntity.NodeIDR })
                {
                    foreach (int key in _axisSectDB.NodeHorzMemb[node])
                    {
                        AbsDrawSectHorizontalMember other;
                        if (key == kv.Key) continue;
                        if (_drConnColumnTable.TryGetValue(key, out other) || _drContBeamTable.TryGetValue(key, out other))
                            beam.CalcInsideJoint(node, ref other);
                    }
                }
            }

            _maxSectHeight = 0;
            double minY = 0;
            foreach (int key in beams)
            {
                AbsDrawSectHorizontalMember beam;
                if (!_drContBeamTable.TryGetValue(key, out beam)) continue;
                _maxSectHeight = Math.Max(_maxSectHeight, (beam.GetDistance_Up() - beam.GetDistance_Dn()) * _depthScale);
                Node n1 = null, n2 = null;
                _axisSectDB.GetNewNode(beam.AbstractEntity.NodeIDL, ref n1);
                _axisSectDB.GetNewNode(beam.AbstractEntity.NodeIDR, ref n2);
                minY = Math.Min(minY, Math.Min(n1.Y, n2.Y));
            }
            _maxElevationGap = -minY;
            _baseLineBot = -(_maxElevationGap + _maxSectHeight);
        }
        #endregion
    }
}
