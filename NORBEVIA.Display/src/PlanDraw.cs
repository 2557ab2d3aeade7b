using System;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
    /// <summary>
    /// The floor plan drawer the hosts use. PlanDrawFrame holds the member drawing; this adds the
    /// sheet entries (plan sheet with member names and title, slab-zone rebar sheet of a slab's
    /// floor), the axes of the preview, and the redraw of one member's name.
    /// Each INST call gives a drawer for that floor and insert point.
    /// </summary>
    public class PlanDraw : PlanDrawFrame
    {
        private readonly int _floorID;
        private readonly double[] _insertPoint;

        private PlanDraw(int floorID, double[] insertPoint)
            : base(floorID, insertPoint)
        {
            _floorID = floorID;
            _insertPoint = insertPoint ?? new double[] { 0.0, 0.0, 0.0 };
        }

        /// <summary>Drawer of the plan of a floor.</summary>
        public static new PlanDraw INST(int floorID)
        {
            return new PlanDraw(floorID, new double[] { 0.0, 0.0, 0.0 });
        }

        /// <summary>
        /// Drawer of the floor of the given slab, drawing at the insert point (slab-zone rebar
        /// sheet).
        /// </summary>
        public static new PlanDraw INST(int slabID, double[] insertPoint)
        {
            return new PlanDraw(Const.GetFloorFromUniqueID(slabID), insertPoint);
        }

        #region Sheets
        /// <summary>
        /// Plan sheet: axes and members (PlanDrawFrame.GenPlanDrawing), the names of columns,
        /// walls, beams and braces, and the title under the drawing, all tagged with a new XProp
        /// group.
        /// </summary>
        public void GenPlanDrawing(VCadDrawTool DrawArea, string title)
        {
            string group = BeginSheet(DrawArea);

            GenPlanDrawing(DrawArea, 0.0, 0.0, 0.0, 0.0);

            AbsDrawPlanHorizontalMemberMap beams = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanVerticalMemberMap lowCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanVerticalMemberMap upCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanHorizontalMemberMap walls = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanHorizontalMemberMap braces = MakeBraceTable(-1);
            CalculateGirderPointsByNode(ref beams, ref lowCols, ref walls, ref upCols);
            foreach (int kind in new[] { 2, 3, 5, 9 })
                DrawPlanText(DrawArea, kind, false, beams, lowCols, upCols, braces, walls);

            DrawTitle(DrawArea, group, title);
            DrawArea.EndXProp_MembKind();
        }

        /// <summary>
        /// Slab rebar sheet of the slab's floor: axes, slab outlines and openings
        /// (PlanDrawFrame.GenSlabDrawing), then the slab zones with the chosen top/bottom main/sub
        /// bars in the given display type (SlabZoneDraw), and the title.
        /// </summary>
        public void GenSlabRebarDrawing(VCadDrawTool DrawArea, string title, bool mainTop, bool mainBot, bool subTop, bool subBot, int rebarDisplayType)
        {
            string group = BeginSheet(DrawArea);

            GenSlabDrawing(DrawArea, 0.0, 0.0, 0.0, 0.0);
            SlabZoneDraw.Instance(_floorID, _insertPoint).DrawSlabZone(true, DrawArea, 0.0, 0.0, 0.0, 0.0,
                mainTop, subTop, mainBot, subBot, ShowSlabZoneHatch, rebarDisplayType);

            DrawTitle(DrawArea, group, title);
            DrawArea.EndXProp_MembKind();
        }

        private static string BeginSheet(VCadDrawTool DrawArea)
        {
            string group = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
            DrawArea.GetUniqueXPropName(ref group);
            ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(group);
            DrawArea.BeginXProp_MembKind(group);
            return group;
        }

        /// <summary>
        /// The title centred under the extents of the group, myDist_Title (paper units) below.
        /// </summary>
        private void DrawTitle(VCadDrawTool DrawArea, string group, string title)
        {
            if (string.IsNullOrEmpty(title)) return;

            TextStyle style = ParaManager.Instance.TextStyle_Plan[(int)TextStyleEnum.DrawingName];
            TextLayerStyle layer = ParaManager.Instance.TextLayerStyle_Plan[(int)PlanLayerEnum.DrawingTitle];
            double form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

            DrawArea.AddTextStyle(style.Name, style.Font, style.Height / form, style.Underline, style.Bold, style.Italic);
            DrawArea.AddLayer(layer.Name, layer.Color);
            DrawArea.SetActiveLayer(layer.Name);

            double[] ext = (double[])DrawArea.MakeSelection(group).GetBoundExtends();
            DrawArea.DrawText(title, (ext[0] + ext[2]) / 2, ext[1] - myDist_Title / form, style.Name, 0, 21, style.Ratio);
        }
        #endregion

        #region Preview
        /// <summary>The axes of the floor in the plan preview (layers "..._preAXIS").</summary>
        public void DrawPlanAxis(VCadDrawTool DrawArea)
        {
            AxisDraw.INST(_floorID, _insertPoint).GenAxisDrawing(DrawArea, true);
        }

        /// <summary>Name of one beam span, with its joints on this floor worked out.</summary>
        public void DrawBeamSpanText(VCadDrawTool DrawArea, int spanKey)
        {
            AbsDrawPlanHorizontalMemberMap beams = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanVerticalMemberMap lowCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanVerticalMemberMap upCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanHorizontalMemberMap walls = new AbsDrawPlanHorizontalMemberMap();
            CalculateGirderPointsByNode(ref beams, ref lowCols, ref walls, ref upCols);

            Floor floor = null;
            DBManager.Instance.GetFloor(_floorID, ref floor);
            AbsDrawPlanHorizontalMemberMap mine = new AbsDrawPlanHorizontalMemberMap();
            foreach (var kv in beams)
            {
                int key = kv.Value.MemberKey;
                if (Const.IsEleBem(key) && floor != null && floor.BemEleBemSpanMap.ContainsKey(key))
                    key = floor.BemEleBemSpanMap[key];
                if (key == spanKey) mine.Add(kv.Key, kv.Value);
            }
            DrawPlanText(DrawArea, 5, false, mine, lowCols, upCols, new AbsDrawPlanHorizontalMemberMap(), walls);
        }

        /// <summary>Name of one column of this floor.</summary>
        public void DrawColText(VCadDrawTool DrawArea, int columnKey)
        {
            AbsDrawPlanHorizontalMemberMap beams = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanVerticalMemberMap lowCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanVerticalMemberMap upCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanHorizontalMemberMap walls = new AbsDrawPlanHorizontalMemberMap();
            CalculateGirderPointsByNode(ref beams, ref lowCols, ref walls, ref upCols);
            DrawPlanText(DrawArea, 2, false, beams, KeepColumn(lowCols, columnKey), KeepColumn(upCols, columnKey),
                new AbsDrawPlanHorizontalMemberMap(), walls);
        }

        /// <summary>Name of one wall of this floor.</summary>
        public void DrawWallText(VCadDrawTool DrawArea, int wallKey)
        {
            AbsDrawPlanHorizontalMemberMap beams = new AbsDrawPlanHorizontalMemberMap();
            AbsDrawPlanVerticalMemberMap lowCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanVerticalMemberMap upCols = new AbsDrawPlanVerticalMemberMap();
            AbsDrawPlanHorizontalMemberMap walls = new AbsDrawPlanHorizontalMemberMap();
            CalculateGirderPointsByNode(ref beams, ref lowCols, ref walls, ref upCols);
            AbsDrawPlanHorizontalMemberMap mine = new AbsDrawPlanHorizontalMemberMap();
            foreach (var kv in walls)
                if (kv.Key == wallKey || kv.Value.MemberKey == wallKey) mine.Add(kv.Key, kv.Value);
            DrawPlanText(DrawArea, 3, false, beams, lowCols, upCols, new AbsDrawPlanHorizontalMemberMap(), mine);
        }

        /// <summary>Name of one brace.</summary>
        public void DrawBraceText(VCadDrawTool DrawArea, int braceKey)
        {
            AbsDrawPlanHorizontalMemberMap empty = new AbsDrawPlanHorizontalMemberMap();
            DrawPlanText(DrawArea, 9, false, empty, new AbsDrawPlanVerticalMemberMap(), new AbsDrawPlanVerticalMemberMap(),
                MakeBraceTable(braceKey), empty);
        }

        private static AbsDrawPlanVerticalMemberMap KeepColumn(AbsDrawPlanVerticalMemberMap cols, int columnKey)
        {
            AbsDrawPlanVerticalMemberMap mine = new AbsDrawPlanVerticalMemberMap();
            foreach (var kv in cols)
                if (kv.Key == columnKey || kv.Value.MemberKey == columnKey) mine.Add(kv.Key, kv.Value);
            return mine;
        }

        /// <summary>
        /// Drawing objects of the braces of this floor (all of them for key -1, else that one).
        /// </summary>
        private AbsDrawPlanHorizontalMemberMap MakeBraceTable(int braceKey)
        {
            AbsDrawPlanHorizontalMemberMap braces = new AbsDrawPlanHorizontalMemberMap();
            DBMS.AppDB.DataClass.Types.T_Key_List keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            if (braceKey >= 0) keys.Add(braceKey);
            else DBManager.Instance.GetBraceAllKeys(ref keys);
            foreach (int key in keys)
            {
                Brace brace = null;
                if (!DBManager.Instance.GetBrace(key, ref brace)) continue;
                if (braceKey < 0 && Const.GetFloorFromUniqueID(key) != _floorID) continue;
                AbsDrawPlanHorizontalMember drawBrace = MemberFactory.MakeDrawBrace(key, brace);
                if (drawBrace != null) braces.Add(key, drawBrace);
            }
            return braces;
        }
        #endregion
    }
}
