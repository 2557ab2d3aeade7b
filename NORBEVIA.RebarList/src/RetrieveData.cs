/*
 * The singleton never caches member groups: every paging or page call runs Collect again over the
 * model, so the group indices stored in tree items stay valid only while names and members are
 * unchanged between paging and drawing. The column and beam lists build levels of units by floor,
 * while the wall, footing and brace lists build one unit per group. The slab list reads
 * user-entered rows instead of the model. The continuous-beam (lateral) lists depend on the sheet
 * form measured by MeasureForm and on the page, part and dimension managers that
 * RetrieveData_ByFrame fills. Tree items of those lists hold page indices into those managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.Display.TwnBeamListDraw;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.RebarList
{
    /// <summary>
    /// The source of the rebar schedules. The members of each list kind are gathered from the model
    /// database into groups by name; PageAll* pages the groups into drawing-tree items (ID1..ID2 are
    /// group indices, or page indices for the continuous-beam lists) and Get*InPage builds the cells
    /// (Unit*) of one page: one unit per group and floor level, consecutive floors with the same
    /// cells sharing one level.
    /// </summary>
    public class RetrieveData
    {
        /// <summary>
        /// Girder, Beam and FootingGdBm all read beam spans and are told apart by IsKind.
        /// </summary>
        private enum Kind { Column, Girder, Beam, FootingGdBm, Wall, Footing, Brace }

        private static RetrieveData instance_;

        /// <summary>
        /// These four fields are written only by MeasureForm; _measuredForm holds the "path|scale"
        /// key of the last measurement.
        /// </summary>
        private RectProperty _insideFormSize;
        private double _basePtOffsetX;
        private double _basePtOffsetY;
        private string _measuredForm;

        private RetrieveData()
        {
        }

        public static RetrieveData Instance
        {
            get
            {
                if (null == instance_)
                    instance_ = new RetrieveData();
                return instance_;
            }
        }

        #region Sheet form of the continuous-beam lists
        /// <summary>Sheet form (DWG) of the lists: the beam list style's paper file (its PaperName is the size's name).</summary>
        public string FormPath
        {
            get { return ParaManager.Instance.BeamListStyle.PaperPath ?? string.Empty; }
        }

        public double Scale_Form { get { return ParaManager.Instance.BeamListStyle.DrawingScale; } }
        public double Scale_Detail { get { return ParaManager.Instance.BeamListStyle.MemberScale; } }
        /// <summary>Inner frame of the sheet form at the form scale.</summary>
        public RectProperty InsideFormSize { get { return _insideFormSize; } }
        /// <summary>Offset of the inner frame from the form's insertion point.</summary>
        public double BasePtOffsetX { get { return _basePtOffsetX; } }
        public double BasePtOffsetY { get { return _basePtOffsetY; } }

        private void MeasureForm()
        {
            string formPath = FormPath;
            // A missing file is looked for by its file name alone in the data\ExternalLibrary
            // folder beside the program; a path ending in \A1.dwg becomes that folder plus A1.dwg.
            if (!System.IO.File.Exists(formPath))
                formPath = Application.StartupPath + @"\..\data\ExternalLibrary\" + formPath.Substring(formPath.LastIndexOf('\\') + 1);
            // Measuring is skipped when both the path and the form scale match the last run;
            // changing either one measures again.
            string measured = formPath + "|" + Scale_Form;
            if (measured == _measuredForm)
                return;

            double gapX = 0;
            double gapY = 0;
            // GetInnerBoundary returns the inner frame and fills the two gaps, and the temporary
            // form is disposed right after.
            using (TempDrawingForm form = new TempDrawingForm())
                _insideFormSize = form.GetInnerBoundary(formPath, Scale_Form, ref gapX, ref gapY);
            _basePtOffsetX = gapX;
            _basePtOffsetY = gapY;
            // The key is stored last, so a measurement that throws is tried again on the next
            // call.
            _measuredForm = measured;
        }
        #endregion

        #region Paging
        /// <summary>
        /// Column and beam kinds page by Lists_X, walls and footings by Lists_Y, and braces by
        /// Lists_X * Lists_Y; for example, 4 and 3 give 12 braces per page.
        /// </summary>
        public void PageAllCols(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.Column, "COLUMNREBARLIST", ParaManager.Instance.ColumnListStyle.Lists_X); }
        public void PageAllGirders(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.Girder, "GIRDERREBARLIST", ParaManager.Instance.BeamListStyle.Lists_X); }
        public void PageAllBeams(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.Beam, "BEAMREBARLIST", ParaManager.Instance.BeamListStyle.Lists_X); }
        public void PageAllFootingGdBm(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.FootingGdBm, "FOOTINGBEAMLIST", ParaManager.Instance.BeamListStyle.Lists_X); }
        public void PageAllWalls(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.Wall, "WALLLIST", ParaManager.Instance.WallListStyle.Lists_Y); }
        public void PageAllFootings(ref T_DwgItemStruc_Map map) { Page(ref map, Kind.Footing, "FOOTINGLIST", ParaManager.Instance.IsoFootingListStyle.Lists_Y); }
        public void PageAllBraces(ref T_DwgItemStruc_Map map)
        {
            Page(ref map, Kind.Brace, "BRACEREBARLIST", ParaManager.Instance.BeamListStyle.Lists_X * ParaManager.Instance.BeamListStyle.Lists_Y);
        }

        /// <summary>One tree item "NAME (n)" per perPage groups; ID1..ID2 are the group indices.</summary>
        private void Page(ref T_DwgItemStruc_Map map, Kind kind, string titleKey, int perPage)
        {
            // Collect scans the model again on every call.
            int count = Collect(kind).Names.Count;
            // A setting below 1 is raised to 1 so the loop always advances.
            if (perPage < 1)
                perPage = 1;
            // With 10 groups and 4 per page the items are 0..3 (1), 4..7 (2) and 8..9 (3); with no
            // groups no item is added.
            for (int first = 0, page = 1; first < count; first += perPage, page++)
            {
                DwgItemStruc item = new DwgItemStruc();
                item.ID1 = first;
                item.ID2 = Math.Min(first + perPage, count) - 1;
                item.NameInTree = string.Format("{0} ({1})", TC._K(titleKey), page);
                map.Add(item.NameInTree, item);
            }
        }

        public void PageAllFootingGdBmLateral(ref T_DwgItemStruc_Map map)
        {
            // Footing girders and footing beams share one lateral list.
            PageLateral(ref map, "FOOTINGBEAMLATERALLIST", delegate(ContRebarBeam cb) { return cb.IsFootingGirder || cb.IsFootingBeam; });
        }
        public void PageAllGirdersLateral(ref T_DwgItemStruc_Map map)
        {
            PageLateral(ref map, "GIRDERLATERALREBARLIST", delegate(ContRebarBeam cb) { return cb.IsNormalGirder; });
        }
        public void PageAllBeamsLateral(ref T_DwgItemStruc_Map map)
        {
            PageLateral(ref map, "BEAMLATERALREBARLIST", delegate(ContRebarBeam cb) { return cb.IsNormalBeam; });
        }

        /// <summary>
        /// Rebuilds the continuous beams by grid axis, keeps those of one list kind and lays their
        /// details out on sheet pages (RetrieveData_ByFrame); the tree items hold page indices of
        /// PartialContRebarBeamDrawPageManager.
        /// </summary>
        private void PageLateral(ref T_DwgItemStruc_Map map, string titleKey, Predicate<ContRebarBeam> isKind)
        {
            MeasureForm();
            // A form without a positive inner area yields no lateral pages at all.
            if (!_insideFormSize.IsPositiveArea)
                return;

            RetrieveData_ByFrame byFrame = new RetrieveData_ByFrame();
            byFrame.SetParameters(_insideFormSize.Width, _insideFormSize.Height, Scale_Form, Scale_Detail,
                _basePtOffsetX, _basePtOffsetY, true);

            T_KeyList_Map axisMap = new T_KeyList_Map();
            // axisMap comes back with the continuous-beam keys of each grid axis.
            byFrame.MakeDBContRebarBeamByFrame(ref axisMap);

            T_KeyList_Map kindMap = new T_KeyList_Map();
            foreach (int axisKey in axisMap.Keys)
            {
                T_Key_List keys = new T_Key_List();
                foreach (int key in axisMap[axisKey])
                {
                    ContRebarBeam contBeam = null;
                    // A beam that cannot be read or is of another list kind is left out; axes left
                    // empty are dropped below.
                    if (DBManager.Instance.GetContRebarBeam(key, ref contBeam) && isKind(contBeam))
                        keys.Add(key);
                }
                if (keys.Count > 0)
                    kindMap.Add(axisKey, keys);
            }
            // Nothing is paged when no axis holds a beam of this kind.
            if (kindMap.Count > 0)
                byFrame.MakeContRebarBeam_ByFrame(0, map, kindMap, TC._K(titleKey));
        }

        /// <summary>
        /// Makes the continuous-beam pages again when none are held (a project opened from file),
        /// in the order the generation pages them, so the tree's page indices hold again.
        /// </summary>
        public void GenerateAllLateralListInDBManager(VCadDrawTool DA)
        {
            // Measuring runs first even when pages already exist, so InsideFormSize and the
            // offsets are set for drawing.
            MeasureForm();
            if (PartialContRebarBeamDrawPageManager.Instance.Count > 0)
                return;

            // The tree items made here are thrown away; only the pages left in the managers
            // matter. The footing, girder and beam order must match the one used when the tree was
            // built, or page indices shift.
            T_DwgItemStruc_Map map = new T_DwgItemStruc_Map();
            PageAllFootingGdBmLateral(ref map);
            PageAllGirdersLateral(ref map);
            PageAllBeamsLateral(ref map);
        }

        public int GetCountBeamsLateralInPage(int id1, int id2)
        {
            int count = 0;
            // The range is clipped to the pages held; ids outside it add nothing.
            for (int i = Math.Max(id1, 0); i <= id2 && i < PartialContRebarBeamDrawPageManager.Instance.Count; i++)
                if (PartialContRebarBeamDrawPageManager.Instance[i].StPartInfoIndex >= 0) // blank pages hold -1..-1
                    count += PartialContRebarBeamDrawPageManager.Instance[i].CountPartInfo;
            return count;
        }

        public bool GetBeamsLateralInPage(int id1, int id2, ref ArrayList lstBeams)
        {
            lstBeams.Clear();
            for (int i = Math.Max(id1, 0); i <= id2 && i < PartialContRebarBeamDrawPageManager.Instance.Count; i++)
            {
                PartialContRebarBeamDrawPage page = PartialContRebarBeamDrawPageManager.Instance[i];
                // A blank page holds -1..-1, so j starts at 0 and the loop ends at once because 0
                // > -1.
                for (int j = Math.Max(page.StPartInfoIndex, 0); j <= page.EndPartInfoIndex; j++)
                    lstBeams.Add(PartialContRebarBeamDrawInfoManager.Instance[j]);
            }
            return lstBeams.Count > 0;
        }

        public bool GetDimsLateralInPage(int id1, int id2, ref ArrayList lstDims)
        {
            lstDims.Clear();
            for (int i = Math.Max(id1, 0); i <= id2 && i < PartialContRebarBeamDrawPageManager.Instance.Count; i++)
            {
                PartialContRebarBeamDrawPage page = PartialContRebarBeamDrawPageManager.Instance[i];
                // Same clipping as the beams: a page with a negative dimension start adds no
                // dimensions.
                for (int j = Math.Max(page.StPartDimIndex, 0); j <= page.EndPartDimIndex; j++)
                    lstDims.Add(PartialContRebarBeamDrawDimManager.Instance[j]);
            }
            return lstDims.Count > 0;
        }
        #endregion

        #region Pages of cells
        public bool GetColsInPage(int id1, int id2, ref int rowCount, ref int colCount, ref ArrayList lstUnit, ref T_Int_List lstLevel)
        {
            return GetLevelsInPage(Kind.Column, id1, id2, ref rowCount, ref colCount, ref lstUnit, ref lstLevel);
        }

        public bool GetGirdersInPage(int id1, int id2, ref int rowCount, ref int colCount, ref ArrayList lstUnit, ref T_Int_List lstLevel)
        {
            return GetLevelsInPage(Kind.Girder, id1, id2, ref rowCount, ref colCount, ref lstUnit, ref lstLevel);
        }

        public bool GetBeamsInPage(int id1, int id2, ref int rowCount, ref int colCount, ref ArrayList lstUnit, ref T_Int_List lstLevel)
        {
            return GetLevelsInPage(Kind.Beam, id1, id2, ref rowCount, ref colCount, ref lstUnit, ref lstLevel);
        }

        public bool GetFootingGdBmInPage(int id1, int id2, ref int rowCount, ref int colCount, ref ArrayList lstUnit, ref T_Int_List lstLevel)
        {
            return GetLevelsInPage(Kind.FootingGdBm, id1, id2, ref rowCount, ref colCount, ref lstUnit, ref lstLevel);
        }

        /// <summary>
        /// Groups id1..id2 across (colCount) by floor levels up (rowCount); the units are stored
        /// row-major from the lowest level, lstLevel holds the first floor of each level.
        /// </summary>
        private bool GetLevelsInPage(Kind kind, int id1, int id2, ref int rowCount, ref int colCount, ref ArrayList lstUnit, ref T_Int_List lstLevel)
        {
            // An invalid range returns false before lstUnit and lstLevel are cleared, so they keep
            // their previous contents.
            Groups groups = Collect(kind);
            if (id1 < 0 || id2 < id1 || id2 >= groups.Names.Count)
                return false;

            lstUnit.Clear();
            lstLevel.Clear();
            // Holds the cells of the last level kept, not of the last floor visited.
            string prevCells = null;
            // ByFloor is a SortedDictionary, so floors run from the lowest up.
            foreach (KeyValuePair<int, Dictionary<string, int>> floor in groups.ByFloor)
            {
                ArrayList row = new ArrayList();
                string cells = string.Empty;
                bool any = false;
                for (int i = id1; i <= id2; i++)
                {
                    string name = groups.Names[i];
                    int key;
                    // A group with no member on this floor still gets a blank unit, keeping the
                    // row as wide as colCount.
                    if (!floor.Value.TryGetValue(name, out key))
                        key = -1;
                    any |= key >= 0;
                    string[] texts;
                    // Only columns use MakeColumn; the three beam kinds all use MakeBeam.
                    row.Add(kind == Kind.Column ? (ListUnit)MakeColumn(key, name, out texts) : MakeBeam(key, name, out texts));
                    // Group names are not part of the text, so levels are compared by their cells
                    // alone; a blank unit adds just "\n".
                    cells += string.Join("|", texts) + "\n";
                }
                // A floor is dropped when none of the groups has a member on it, or when its cells
                // equal the last kept level. For floors 1, 2 and 3 where 2 equals 1 and 3 differs,
                // lstLevel is [1, 3]. A floor equal to an older level but not the last kept one is
                // still kept.
                if (!any || cells == prevCells)
                    continue;
                lstLevel.Add(floor.Key);
                lstUnit.AddRange(row);
                prevCells = cells;
            }
            // lstUnit then holds rowCount * colCount units, one row per kept level.
            rowCount = lstLevel.Count;
            colCount = id2 - id1 + 1;
            return rowCount > 0;
        }

        public bool GetWallsInPage(int id1, int count, ref ArrayList lstUnit)
        {
            Groups groups = Collect(Kind.Wall);
            lstUnit.Clear();
            // By member, each group gets one unit, from its lowest floor. By floor, it gets a list
            // of units, one per floor in ascending order, so lstUnit holds UnitWall items or
            // List<UnitWall> items depending on this setting.
            bool byMember = ParaManager.Instance.WallCode.WallGroupingMethod == RebarGroupingMethodInWall.BY_MEMBER;
            // Unlike the level pages, here count is the number of groups from id1 on, and a range
            // past the end is simply clipped.
            for (int i = Math.Max(id1, 0); i < id1 + count && i < groups.Names.Count; i++)
            {
                string name = groups.Names[i];
                List<UnitWall> walls = new List<UnitWall>();
                foreach (KeyValuePair<int, Dictionary<string, int>> floor in groups.ByFloor)
                {
                    int key;
                    if (floor.Value.TryGetValue(name, out key))
                        walls.Add(MakeWall(key, name, floor.Key, byMember));
                }
                if (walls.Count == 0)
                    continue;
                if (byMember)
                    lstUnit.Add(walls[0]);
                else
                    lstUnit.Add(walls);
            }
            return lstUnit.Count > 0;
        }

        public bool GetFootingsInPage(int id1, int count, ref ArrayList lstUnit)
        {
            Groups groups = Collect(Kind.Footing);
            lstUnit.Clear();
            for (int i = Math.Max(id1, 0); i < id1 + count && i < groups.Names.Count; i++)
                lstUnit.Add(MakeFooting(groups.FirstKey(groups.Names[i]), groups.Names[i]));
            return lstUnit.Count > 0;
        }

        public bool GetBracesInPage(int id1, int count, ref ArrayList lstUnit)
        {
            Groups groups = Collect(Kind.Brace);
            lstUnit.Clear();
            for (int i = Math.Max(id1, 0); i < id1 + count && i < groups.Names.Count; i++)
                lstUnit.Add(MakeBrace(groups.FirstKey(groups.Names[i]), groups.Names[i]));
            return lstUnit.Count > 0;
        }

        /// <summary>Slab list rows id1.. from the slab list data the user entered.</summary>
        public bool GetSlabListsInPage(int id1, int count, ref ArrayList lstUnit)
        {
            // Slab rows come from the user's slab list data in the settings, not from model
            // members, and ElemID holds the row index.
            SlabListData_Maps datas = ParaManager.Instance.SlabListStyleInCad.SlabListDataMaps;
            lstUnit.Clear();
            for (int i = Math.Max(id1, 0); i < id1 + count && i < datas.Count; i++)
            {
                SlabListData data = datas[i];
                UnitSlabList unit = new UnitSlabList();
                unit.ElemID = i;
                unit.Name = data.slabName;
                // The slab thickness fills both the top and the bottom cell of the name column.
                unit.SetCol((int)SLAB_COL.SLABNAME, data.slabThick, data.slabThick);
                unit.SetCol((int)SLAB_COL.BAR_DIR_X, data.topShortBar, data.botShortBar);
                unit.SetCol((int)SLAB_COL.BAR_DIR_Y, data.topLongBar, data.botLongBar);
                unit.SetCol((int)SLAB_COL.NOTE, data.topNote, data.botNote);
                lstUnit.Add(unit);
            }
            return lstUnit.Count > 0;
        }
        #endregion

        #region Member groups
        /// <summary>Group names in name order, and by floor (ascending) the first member of each name.</summary>
        private class Groups
        {
            /// <summary>
            /// Names holds each name once; Collect sorts it after every member is added.
            /// </summary>
            public List<string> Names = new List<string>();
            /// <summary>
            /// For each floor, name to member key. Only the first key added for a name is kept, and
            /// since Collect adds keys in ascending order it is the lowest.
            /// </summary>
            public SortedDictionary<int, Dictionary<string, int>> ByFloor = new SortedDictionary<int, Dictionary<string, int>>();

            public void Add(int key, string name)
            {
                // The floor is taken from the member's unique ID, so members on one floor share a
                // key.
                int floorKey = DBManager.Instance.GetFloorFromUniqueID(key);
                Dictionary<string, int> names;
                if (!ByFloor.TryGetValue(floorKey, out names))
                    ByFloor.Add(floorKey, names = new Dictionary<string, int>());
                if (!names.ContainsKey(name))
                    names.Add(name, key);
                // Contains is a linear search, so the cost grows with the number of groups times
                // the number of members.
                if (!Names.Contains(name))
                    Names.Add(name);
            }

            /// <summary>
            /// Floors are searched from the lowest up; -1 means the name has no member.
            /// </summary>
            public int FirstKey(string name)
            {
                foreach (Dictionary<string, int> names in ByFloor.Values)
                    if (names.ContainsKey(name))
                        return names[name];
                return -1;
            }
        }

        private Groups Collect(Kind kind)
        {
            Groups groups = new Groups();
            T_Key_List keys = new T_Key_List();
            switch (kind)
            {
                case Kind.Column:
                    DBManager.Instance.GetColumnAllKeys(ref keys);
                    break;
                case Kind.Brace:
                    DBManager.Instance.GetBraceAllKeys(ref keys);
                    break;
                case Kind.Wall:
                    DBManager.Instance.GetWallAllKeys(ref keys);
                    break;
                case Kind.Footing:
                    DBManager.Instance.GetIsoFootingAllKeys(ref keys);
                    break;
                default:
                    // Girders, beams and footing beams all start from every beam span; IsKind
                    // sorts them out below.
                    DBManager.Instance.GetBemSpanAllKeys(ref keys);
                    break;
            }
            // Sorting makes the member kept per floor and name the one with the lowest key.
            keys.Sort();
            foreach (int key in keys)
            {
                string name = null;
                switch (kind)
                {
                    case Kind.Column:
                        Column col = null;
                        if (DBManager.Instance.GetColumn(key, ref col))
                            name = col.Name;
                        break;
                    case Kind.Brace:
                        Brace brace = null;
                        if (DBManager.Instance.GetBrace(key, ref brace))
                            name = brace.Name;
                        break;
                    case Kind.Wall:
                        Wall wall = null;
                        if (DBManager.Instance.GetWall(key, ref wall))
                            name = wall.Name;
                        break;
                    case Kind.Footing:
                        IsoFooting footing = null;
                        if (DBManager.Instance.GetIsoFooting(key, ref footing))
                            name = footing.Name;
                        break;
                    default:
                        BemSpan span = null;
                        if (DBManager.Instance.GetBemSpan(key, ref span) && IsKind(kind, span.Kind))
                            name = span.Name;
                        break;
                }
                // Members that cannot be read, have no name, or (for beam spans) are of another
                // kind are left out of every group.
                if (!string.IsNullOrEmpty(name))
                    groups.Add(key, name);
            }
            // The index order here is what tree items' ID1..ID2 refer to.
            groups.Names.Sort(CompareNames);
            return groups;
        }

        private static bool IsKind(Kind kind, EntityKindEnum entityKind)
        {
            // Footing girders and beams belong only to the FootingGdBm list, never to the girder
            // or beam list.
            bool footing = EntityKindFinder.IsFootingGirder(entityKind) || EntityKindFinder.IsFootingBeam(entityKind);
            if (kind == Kind.FootingGdBm)
                return footing;
            if (kind == Kind.Girder)
                return !footing && EntityKindFinder.IsGirder(entityKind);
            // Every kind other than FootingGdBm and Girder, which in practice is Beam, keeps any
            // non-footing span that IsBeam accepts.
            return !footing && EntityKindFinder.IsBeam(entityKind);
        }

        /// <summary>Names by their letters, then by their trailing number (C2 before C10).</summary>
        private static int CompareNames(string a, string b)
        {
            // na and nb end up as the length of each name without its trailing digits; an
            // all-digit name gives an empty prefix.
            int na = a.Length, nb = b.Length;
            while (na > 0 && char.IsDigit(a[na - 1])) na--;
            while (nb > 0 && char.IsDigit(b[nb - 1])) nb--;
            int c = string.CompareOrdinal(a.Substring(0, na), b.Substring(0, nb));
            if (c != 0)
                return c;
            // Trailing numbers are compared by digit count, then ordinally: "C9" comes before
            // "C10" because 1 digit < 2, while equal counts such as "C12" and "C21" fall to the
            // ordinal compare of the whole names.
            c = (a.Length - na).CompareTo(b.Length - nb);
            return c != 0 ? c : string.CompareOrdinal(a, b);
        }
        #endregion

        #region Cells
        private UnitCol MakeColumn(int key, string name, out string[] texts)
        {
            UnitCol unit = new UnitCol();
            unit.Name = name;
            texts = new string[0];
            Column col = null;
            // A missing member gives an empty unit and an empty text array, which the level
            // comparison treats as a blank cell.
            if (key < 0 || !DBManager.Instance.GetColumn(key, ref col))
            {
                unit.Empty();
                return unit;
            }
            unit.ElemID = key;
            BarSection sec = GetSection(col.SecID);
            bool steel = IsSteel(col.MatID);
            // Indices 2 to 14 go to SetRow as row numbers; by COL_ROW they are POS (2), COVER (3),
            // SIZE (4), STEELX (5), MAIN (7) and the head, end and centre hoops (8 to 10). Rows
            // left unset are shown as "-".
            texts = new string[15];
            texts[2] = sec != null ? sec.SName : "-";
            // Steel columns have no cover or concrete size.
            texts[3] = steel ? "-" : ParaManager.Instance.ColumnCode.Cover_Outer.ToString();
            texts[4] = steel ? "-" : SizeText(sec);
            texts[5] = IsSteelOrSRC(col.MatID) && sec != null ? sec.SName : "-";
            ColumnRebar rebar = null;
            ColSecRebarRec bars = DBManager.Instance.GetColumnRebar(key, ref rebar) ? rebar.SecBar as ColSecRebarRec : null;
            if (bars != null && !steel)
            {
                // Middle bars are counted on both faces in each direction and take MiddleBar_B's
                // size. For example, 4 D25 corners with 3 B and 2 H middle bars of D22 give
                // "4-D25+10-D22", and with D25 middles they give "14-D25".
                texts[7] = BarsText(bars.CornerBar.Num, bars.CornerBar.Dia, 2 * (bars.MiddleBar_B.Num + bars.MiddleBar_H.Num), bars.MiddleBar_B.Dia);
                // The head row uses the joint hoops, the end row the I-end hoops, and the centre
                // row the main spacing.
                texts[8] = HoopText(bars.HoopBar.Dia_Jnt, bars.HoopBar.Space_Jnt);
                texts[9] = HoopText(bars.HoopBar.Dia_EndI, bars.HoopBar.Space_EndI);
                texts[10] = HoopText(bars.HoopBar.Dia, bars.HoopBar.Space);
            }
            for (int i = 2; i < texts.Length; i++)
            {
                if (texts[i] == null)
                    texts[i] = "-";
                unit.SetRow(i, texts[i]);
            }
            return unit;
        }

        private UnitBeam MakeBeam(int key, string name, out string[] texts)
        {
            UnitBeam unit = new UnitBeam();
            unit.Name = name;
            texts = new string[0];
            BemSpan span = null;
            if (key < 0 || !DBManager.Instance.GetBemSpan(key, ref span))
            {
                // A missing span is marked by ElemID -1 with no rows set and an empty text array.
                unit.ElemID = -1;
                return unit;
            }
            unit.ElemID = key;
            BarSection sec = GetSection(span.SecID);
            bool steel = IsSteel(span.MatID);
            string size = steel ? "-" : SizeText(sec);
            string shape = IsSteelOrSRC(span.MatID) && sec != null ? sec.SName : "-";
            unit.SetRow(ListUnit.BmList.SIZE, size, size, size);
            unit.SetRow(ListUnit.BmList.SHAPE, shape, shape, shape);
            // These two texts start the level comparison text; the rebar rows below are appended
            // to it.
            texts = new string[] { size, shape };

            BeamRebar rebar = null;
            // Steel spans, and spans without rebar, show only size and shape.
            if (steel || !DBManager.Instance.GetBeamRebar(key, ref rebar))
                return unit;
            string[][] rows = new string[4][];
            for (int i = 0; i < 4; i++)
                rows[i] = new string[3];
            for (int pos = 0; pos < 3; pos++)
            {
                // GetSecBar takes sections 1 to 3, stored at pos 0 to 2, which are left, middle
                // and right (RebarItemInfo).
                BemSecRebarRec bars = rebar.GetSecBar(pos + 1) as BemSecRebarRec;
                if (bars == null)
                    continue;
                rows[0][pos] = LayersText(bars.CornerBar_Top, bars.MiddleBar_Top);
                rows[1][pos] = LayersText(bars.CornerBar_Bot, bars.MiddleBar_Bot);
                rows[2][pos] = bars.StirrupBar != null && !string.IsNullOrEmpty(bars.StirrupBar.Dia) ? bars.StirrupBar.ToString() : "-";
                rows[3][pos] = bars.SideBar != null && bars.SideBar.Num > 0 ? bars.SideBar.ToString() : "-";
            }
            // Rows 0 to 3 hold the top, bottom, stirrup and side bars, in that order.
            int[] codes = { ListUnit.BmList.CUTTING, ListUnit.BmList.BOTTOM, ListUnit.BmList.ETC, ListUnit.BmList.ORDERMARK };
            for (int i = 0; i < 4; i++)
            {
                unit.SetRow(codes[i], rows[i][0] ?? "-", rows[i][1] ?? "-", rows[i][2] ?? "-");
                // A section with no bars leaves null entries here; string.Join reads them as empty
                // text when levels are compared.
                texts = Concat(texts, rows[i]);
            }
            return unit;
        }

        private UnitWall MakeWall(int key, string name, int floorKey, bool byMember)
        {
            UnitWall unit = new UnitWall();
            unit.Name = name;
            unit.ElemID = key;
            Wall wall = null;
            DBManager.Instance.GetWall(key, ref wall);
            Thickness thick = null;
            // A wall that cannot be read or has no thickness record shows "-".
            string thickness = wall != null && DBManager.Instance.GetThickness(wall.SecID, ref thick) ? Number(thick.Data) : "-";
            WallRebar rebar = null;
            bool hasRebar = DBManager.Instance.GetWallRebar(key, ref rebar);

            string[] cells;
            string ver = hasRebar ? HoopText(rebar.Dia_V, rebar.Space_V) : "-";
            string hor = hasRebar ? HoopText(rebar.Dia_H, rebar.Space_H) : "-";
            string[] open = new string[3];
            open[0] = hasRebar && rebar.OpeningRebar ? BarText(rebar.OpeningRebar_V) : "-";
            open[1] = hasRebar && rebar.OpeningRebar ? BarText(rebar.OpeningRebar_H) : "-";
            open[2] = hasRebar && rebar.OpeningRebar ? BarText(rebar.OpeningRebar_S) : "-";
            string endPart = hasRebar && rebar.EndPartReinfRebar ? BarText(rebar.ReinforceBarOfEndPart) : "-";
            if (byMember)
            {
                // Nine cells by member: name, thickness, a "-" cell, vertical and horizontal bars,
                // the three opening bars and the end-part bar.
                cells = new string[] { name, thickness, "-", ver, hor, open[0], open[1], open[2], endPart };
            }
            else
            {
                Floor floor = null;
                Material matl = null;
                // Eleven cells by floor: floor name (or the floor key when the floor cannot be
                // read), thickness, concrete grade, rebar grade, the same bar cells as by member,
                // then the layer count.
                cells = new string[] {
                    DBManager.Instance.GetFloor(floorKey, ref floor) ? floor.Name : floorKey.ToString(),
                    thickness,
                    wall != null && DBManager.Instance.GetMaterial(wall.MatID, ref matl) ? matl.ConcreteGrade : "-",
                    hasRebar ? rebar.Grade : "-",
                    ver, hor, open[0], open[1], open[2], endPart,
                    hasRebar ? rebar.Layers.ToString() : "-" };
            }
            for (int i = 0; i < cells.Length; i++)
                unit.SetCol(i, cells[i]);
            return unit;
        }

        private UnitFooting MakeFooting(int key, string name)
        {
            UnitFooting unit = new UnitFooting();
            unit.Name = name;
            unit.ElemID = key;
            IsoFooting footing = null;
            // Footings list their first three section sizes in order, e.g. "2000x2000x600", in
            // both the top and the bottom cell.
            string size = DBManager.Instance.GetIsoFooting(key, ref footing) ? SizeText(GetSection(footing.SecID), 3) : "-";
            unit.SetCol((int)FOOTING_COL.B, size, size);
            IsoFootingRebar rebar = null;
            if (DBManager.Instance.GetIsoFootingRebar(key, ref rebar))
            {
                // Each pair is the top text then the bottom text; without a rebar record these
                // cells stay unset.
                unit.SetCol((int)FOOTING_COL.WIDTH, HoopText(rebar.TopWidthRebar), HoopText(rebar.BottomWidthRebar));
                unit.SetCol((int)FOOTING_COL.LENGTH, HoopText(rebar.TopLengthRebar), HoopText(rebar.BotLengthRebar));
                unit.SetCol((int)FOOTING_COL.SKEW, BarText(rebar.TopSkewRebar), BarText(rebar.BotSkewRebar));
            }
            return unit;
        }

        private UnitBrace MakeBrace(int key, string name)
        {
            UnitBrace unit = new UnitBrace();
            unit.Name = name;
            unit.ElemID = key;
            Brace brace = null;
            if (!DBManager.Instance.GetBrace(key, ref brace))
                return unit;
            BarSection sec = GetSection(brace.SecID);
            bool steel = IsSteel(brace.MatID);
            unit.SetRow((int)eBraceListPosition.PS_BS, steel ? "-" : SizeText(sec));
            unit.SetRow((int)eBraceListPosition.PS_SSH, IsSteelOrSRC(brace.MatID) && sec != null ? sec.SName : "-");
            BraceRebar rebar = null;
            // Steel braces get no rebar rows; a brace bar set that is not ColSecRebarRec is
            // skipped too.
            ColSecRebarRec bars = !steel && DBManager.Instance.GetBraceRebar(key, ref rebar) ? rebar.SecBar as ColSecRebarRec : null;
            if (bars != null)
            {
                unit.SetRow((int)eBraceListPosition.PS_RB, BarsText(bars.CornerBar.Num, bars.CornerBar.Dia, 2 * (bars.MiddleBar_B.Num + bars.MiddleBar_H.Num), bars.MiddleBar_B.Dia));
                unit.SetRow((int)eBraceListPosition.PS_RP1, HoopText(bars.HoopBar.Dia_EndI, bars.HoopBar.Space_EndI));
                unit.SetRow((int)eBraceListPosition.PS_RP2, HoopText(bars.HoopBar.Dia, bars.HoopBar.Space));
            }
            return unit;
        }

        private static BarSection GetSection(int secID)
        {
            BarSection sec = null;
            // A section that cannot be read gives null, which SizeText and the SName checks turn
            // into "-".
            return DBManager.Instance.GetBarSection(secID, ref sec) ? sec : null;
        }

        private static bool IsSteel(int matID)
        {
            Material matl = null;
            // A material that cannot be read counts as neither steel nor SRC, so the member is
            // listed like concrete.
            return DBManager.Instance.GetMaterial(matID, ref matl) && matl.IsSteel;
        }

        private static bool IsSteelOrSRC(int matID)
        {
            Material matl = null;
            return DBManager.Instance.GetMaterial(matID, ref matl) && (matl.IsSteel || matl.IsSRC);
        }

        /// <summary>"BxH" of a member section (Size[1] x Size[0]), or the first count sizes in order.</summary>
        private static string SizeText(BarSection sec, int count = 0)
        {
            if (sec == null)
                return "-";
            if (count == 0)
                return string.Format("{0}x{1}", Number(sec.SectI.Size[1]), Number(sec.SectI.Size[0]));
            string[] sizes = new string[count];
            for (int i = 0; i < count; i++)
                sizes[i] = Number(sec.SectI.Size[i]);
            return string.Join("x", sizes);
        }

        private static string Number(double value)
        {
            // At most two decimals, rounded, with no trailing zeros: 300 gives "300" and 2.756
            // gives "2.76", always with a point as the decimal mark.
            return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string BarText(int num, string dia)
        {
            // A count of zero or less, or no size, gives "-" instead of a text like "0-D22".
            return num > 0 && !string.IsNullOrEmpty(dia) ? string.Format("{0}-{1}", num, dia) : "-";
        }

        /// <summary>Corner and middle bars: one count when they are of one size, else each with its own size.</summary>
        private static string BarsText(int cornerNum, string cornerDia, int middleNum, string middleDia)
        {
            // Only two sizes are written apart; with one side empty, the total count is written
            // with the other side's size.
            if (cornerNum > 0 && middleNum > 0 && cornerDia != middleDia)
                return BarText(cornerNum, cornerDia) + "+" + BarText(middleNum, middleDia);
            return BarText(cornerNum + middleNum, cornerNum > 0 ? cornerDia : middleDia);
        }

        private static string BarText(RebarStruc bar)
        {
            return bar == null ? "-" : BarText(bar.Num, bar.Dia);
        }

        private static string HoopText(string dia, int space)
        {
            // Written as size@spacing, e.g. "D10@150"; no size or a spacing of zero or less gives
            // "-".
            return !string.IsNullOrEmpty(dia) && space > 0 ? string.Format("{0}@{1}", dia, space) : "-";
        }

        private static string HoopText(StirrupStruc bar)
        {
            return bar == null ? "-" : HoopText(bar.Dia, bar.Space);
        }

        /// <summary>Bars of each layer ("4-D22,2-D22"), corner and middle bars of a layer together.</summary>
        private static string LayersText(T_RebarStruc_List corner, T_RebarStruc_List middle)
        {
            List<string> layers = new List<string>();
            // Layer i pairs corner[i] with middle[i]; a list shorter than the other counts as zero
            // bars. Corners [4 D22, 2 D22] with middles [2 D22] give "6-D22,2-D22".
            for (int i = 0; i < Math.Max(corner.Count, middle.Count); i++)
            {
                int num = i < corner.Count ? corner[i].Num : 0, middleNum = i < middle.Count ? middle[i].Num : 0;
                // Layers without bars are skipped, so they leave no empty place in the text.
                if (num + middleNum > 0)
                    layers.Add(BarsText(num, i < corner.Count ? corner[i].Dia : null, middleNum, i < middle.Count ? middle[i].Dia : null));
            }
            return layers.Count > 0 ? string.Join(",", layers.ToArray()) : "-";
        }

        private static string[] Concat(string[] a, string[] b)
        {
            // Builds a new array and leaves both inputs unchanged; MakeBeam uses it to grow the
            // comparison text row by row.
            string[] all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }
        #endregion
    }
}
