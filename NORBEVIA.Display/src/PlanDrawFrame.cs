/*
 * Draws one floor's plan view into a VCadDrawTool canvas. It covers structural members, slab
 * outlines, slab openings, slab rebar zones and a legend, and converts model coordinates with
 * TranslateCoordinateX/Y and TranslateSize. A static INST accessor hands out one shared
 * PlanDrawFrame and updates its floor id and insert point on each call. Each drawing entry point
 * first resets scales, offsets and view direction from ParaManager settings, and the helpers it
 * calls then read those fields. DrawPlan_MemberByNode redraws only the members touching given
 * nodes: it recomputes display data for the current and a neighbouring floor, removes the old
 * figures by key, then draws those members again while reporting progress.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using VDrawI5;

using DrawLib;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
    public partial class PlanDrawFrame
    {
        public const double myDist_Title = 40.0;

        /// <summary>
        /// Floor whose elements are drawn. Slab and zone keys are matched against it through
        /// Const.GetFloorFromUniqueID, and a value above zero selects Direction_Floor while zero or
        /// below selects Direction_BelowFloor.
        /// </summary>
        private int iCurrentFloorID;
        private double myX0;
        private double myY0;
        private double x_Dist;
        private double y_Dist;
        private double myX_Insert;
        private double myY_Insert;
        private double myScale_Detail;
        /// <summary>
        /// The constructor sets this to PlanScale / UnitLengthFactor, but Initialize and every
        /// DrawPlan entry point set it to 1 / UnitLengthFactor, so the value seen while drawing is
        /// the latter.
        /// </summary>
        private double myScale_Form;
        /// <summary>
        /// When true, DrawSlabZone filters zones by its top/bot/main/sub arguments and no figures
        /// are grouped; every entry point shown sets it to false, so the static Show flags decide
        /// instead.
        /// </summary>
        private bool myForDrawing;
        private PlanViewDirection myViewDirec;
        /// <summary>
        /// Line type scale for the current drawing: 1.0 for the plain DrawPlan, UnitLengthFactor
        /// for the CAD and node-based variants.
        /// </summary>
        private double _lnTypeScale;

        private double _curPercent;

        private bool _isCadDrawing = false;

        /// <summary>
        /// Leaves every field at its default, so Initialize or a DrawPlan call must set scales and
        /// view direction before anything is drawn.
        /// </summary>
        public PlanDrawFrame()
        {
        }

        /// <summary>
        /// Picks the view direction from the floor sign, derives both scales from PlanScale, and
        /// takes the insert point only when the array has at least two values; a null or shorter
        /// array gives origin (0, 0), and a third value is ignored.
        /// </summary>
        public PlanDrawFrame(int iCurFloorID, double[] InsertPont)
        {
            iCurrentFloorID = iCurFloorID;

            if (iCurrentFloorID > 0)
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            }
            else
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor;
            }

            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = myScale_Detail / ParaManager.Instance.UnitLengthFactor;

            myForDrawing = false;

            if (InsertPont != null && InsertPont.Length >= 2)
            {
                myX_Insert = InsertPont[0];
                myY_Insert = InsertPont[1];
            }
            else
            {
                myX_Insert = 0.0;
                myY_Insert = 0.0;
            }

            myX0 = 0.0;
            myY0 = 0.0;
            x_Dist = 0.0;
            y_Dist = 0.0;
        }

        /// <summary>
        /// Passes the origin {0, 0, 0}, so calling this on an existing instance also moves its
        /// insert point back to (0, 0).
        /// </summary>
        public static PlanDrawFrame INST(int iCurFloorID)
        {
            double[] InsertPont = { 0.0, 0.0, 0.0 };

            return INST(iCurFloorID, InsertPont);
        }

        /// <summary>
        /// Creates the shared instance on the first call; later calls only overwrite the floor id
        /// and, when the array has two or more values, the insert point. View direction and scales
        /// are not refreshed here and stay as the last DrawPlan left them until the next DrawPlan
        /// resets them.
        /// </summary>
        public static PlanDrawFrame INST(int iCurFloorID, double[] InsertPont)
        {
            if (instance == null)
            {
                instance = new PlanDrawFrame(iCurFloorID, InsertPont);
            }
            else
            {
                instance.iCurrentFloorID = iCurFloorID;
                
                if (InsertPont != null && InsertPont.Length >= 2)
                {
                    instance.myX_Insert = InsertPont[0];
                    instance.myY_Insert = InsertPont[1];
                }
            }

            return instance;
        }

        /// <summary>
        /// The Show flags are static, so they apply to every PlanDrawFrame. Hatching is applied
        /// only outside drawing mode, while rebar text is written in both modes.
        /// </summary>
        public static bool ShowSlabZoneHatch
        {
            get { return _showSlabZoneHatch; }
            set { _showSlabZoneHatch = value; }
        }

        public static bool ShowSlabZoneRebarInfo
        {
            get { return _showSlabZoneRebarInfo; }
            set { _showSlabZoneRebarInfo = value; }
        }

        /// <summary>
        /// Read only when myForDrawing is false, where it allows main-direction top zones to be
        /// drawn; the other three direction/location flags work the same way.
        /// </summary>
        public static bool ShowSlabZoneTopMain
        {
            get { return _showSlabZoneTopMain; }
            set { _showSlabZoneTopMain = value; }
        }

        public static bool ShowSlabZoneBotMain
        {
            get { return _showSlabZoneBotMain; }
            set { _showSlabZoneBotMain = value; }
        }

        public static bool ShowSlabZoneTopSub
        {
            get { return _showSlabZoneTopSub; }
            set { _showSlabZoneTopSub = value; }
        }

        public static bool ShowSlabZoneBotSub
        {
            get { return _showSlabZoneBotSub; }
            set { _showSlabZoneBotSub = value; }
        }

        /// <summary>
        /// Resets scales, offsets and insert point, but leaves floor id, view direction and line
        /// type scale unchanged.
        /// </summary>
        public void Initialize()
        {
            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = 1.0 / ParaManager.Instance.UnitLengthFactor;

            x_Dist = 0.0;
            y_Dist = 0.0;
            myX_Insert = 0.0;
            myY_Insert = 0.0;

            myX0 = 0.0;
            myY0 = 0.0;
        }

        // 상부구조물 평면도 그리기
        public void DrawPlan(VCadDrawTool DrawArea)
        {
            // Screen variant: line types are not scaled by the unit factor.
            _lnTypeScale = 1.0;

            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = 1.0 / ParaManager.Instance.UnitLengthFactor;

            x_Dist = 0.0;
            y_Dist = 0.0;
            myX_Insert = 0.0;
            // Any insert point set through INST or the constructor is cleared here before
            // DrawFrameMember runs.
            myY_Insert = 0.0;

            myX0 = 0.0;
            myY0 = 0.0;
            myForDrawing = false;
            // The view direction is recomputed from the current floor id on each call, so a floor
            // change made through INST takes effect here.
            if (iCurrentFloorID > 0)
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            }
            else
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor;
            }

            DrawFrameMember(DrawArea);
        }

        // CAD 도화형 상부구조물 평면도 그리기
        public void DrawPlan(VCadDrawTool DrawArea, ref AbsDrawPlanHorizontalMemberMap drBeamTable, ref AbsDrawPlanVerticalMemberMap drLColTable, ref AbsDrawPlanVerticalMemberMap drUColTable, ref AbsDrawPlanHorizontalMemberMap drBraceTable, ref AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            // CAD variant: line type scale follows the length unit factor, e.g. a factor of 1000
            // gives 1000.
            _lnTypeScale = 1.0 * ParaManager.Instance.UnitLengthFactor;
            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = 1.0 / ParaManager.Instance.UnitLengthFactor;

            x_Dist = 0.0;
            y_Dist = 0.0;
            myX_Insert = 0.0;
            myY_Insert = 0.0;

            myX0 = 0.0;
            myY0 = 0.0;
            myForDrawing = false;
            if (iCurrentFloorID > 0)
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            }
            else
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor;
            }

            // The member tables passed by reference are filled while the frame members are drawn,
            // so the caller receives the display data used.
            DrawFrameMember(DrawArea, ref drBeamTable, ref drLColTable, ref drUColTable, ref drBraceTable, ref drWallTable);

            // 도화 형식으로 그려질 수 있도록 아래 순서대로 출력합니다.
            DrawSlab(DrawArea);
            DrawSlabOpening(DrawArea);
            // All four filter arguments are true, but myForDrawing was just set to false, so the
            // static ShowSlabZone flags decide which zones appear.
            DrawSlabZone(DrawArea, true, true, true, true);
            // Runs last because the legend position comes from the extents of everything drawn
            // before it.
            DrawSlabLegend(DrawArea);
        }

        /// <summary>
        /// Places four hatch swatches with labels below the drawing, one per main/sub and
        /// top/bottom combination, only when at least one slab zone lies on the current floor.
        /// </summary>
        void DrawSlabLegend(VCadDrawTool DrawArea)
        {
            T_Key_List slabZoneKeys = new T_Key_List();
            DBManager.Instance.GetSlabZoneAllKeys(ref slabZoneKeys);

            bool exist = false;
            // Stops at the first zone key on the current floor; if none is found the legend is
            // skipped entirely.
            foreach (int slabZoneKey in slabZoneKeys)
            {
                if (Const.GetFloorFromUniqueID(slabZoneKey) != iCurrentFloorID)
                    continue;
                exist = true;
                break;
            }
            if (!exist)
                return;

            // Extents of all figures on the canvas, read as minX, minY, maxX, maxY.
            double[] extends = (double[])DrawArea.SelectAll().GetBoundExtends();
            double minX = extends[0];
            double minY = extends[1];
            double maxX = extends[2];
            double maxY = extends[3];
            double width = maxY - minY;
            double height = maxX - minX;
            // Legend sizes derive from the smaller of the two extents. Example: X from 0 to 200
            // and Y from 0 to 100 give 100, so swatches are 10 wide and 5 high, with rows at y =
            // -10, -20, -30 and -40.
            double max = Math.Min(width, height);
            double m = max / 10.0;
            double h = max / 20.0;
            double f = max / 10.0;

            DrawLegend(DrawArea, minX, minY - f * 1, m, h, ListHatchStyleEnum.SlabMainTop, "Top / Dir.1");
            DrawLegend(DrawArea, minX, minY - f * 2, m, h, ListHatchStyleEnum.SlabMainBot, "Bottom / Dir.1");
            DrawLegend(DrawArea, minX, minY - f * 3, m, h, ListHatchStyleEnum.SlabSubTop, "Top / Dir.2");
            DrawLegend(DrawArea, minX, minY - f * 4, m, h, ListHatchStyleEnum.SlabSubBot, "Bottom / Dir.2");
        }

        /// <summary>
        /// Draws one swatch on the hatch style's layer, with its label to the right at x + 1.5 *
        /// width, centred vertically, at half the swatch height. The active layer is restored
        /// afterwards so later drawing is unaffected.
        /// </summary>
        void DrawLegend(VCadDrawTool DrawArea, double x, double y, double width, double height, ListHatchStyleEnum hatchStyleEnum, string text)
        {
            string prevLayer = DrawArea.GetActiveLayer();

            HatchStyle style = ParaManager.Instance.HatchStyles[(int)hatchStyleEnum];
            DrawArea.AddLayer(style.LayerName, style.Color);
            vdRect rect = DrawArea.DrawRect(x, y, width, height);
            // Hatch settings are held on the underlying vdRect reached through WrapperObject, not
            // on the DrawRect result.
            MiviTro.Professional.vdFigures.vdRect nrect = rect.WrapperObject
                as MiviTro.Professional.vdFigures.vdRect;
            nrect.HatchProperties.FillMode = MiviTro.Professional.Constants.VdConstFill.VdFillModeHatch;
            nrect.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(style.HatchPattern);
            nrect.HatchProperties.HatchScale = style.Scale;
            nrect.HatchProperties.DrawBoundary = true;
            DrawArea.DrawText(text, x + width * 1.5, y + height / 2.0, height / 2.0, 13);

            DrawArea.SetActiveLayer(prevLayer);
        }

        /// <summary>
        /// Draws each slab rebar zone of the current floor as a polyline, optionally hatched and
        /// labelled with its rebar text. The hatch layer and style depend on the zone's direction
        /// (main or sub) and location (top or bottom).
        /// </summary>
        void DrawSlabZone(VCadDrawTool DrawArea, bool top, bool bot, bool main, bool sub)
        {
            TextStyle style = ParaManager.Instance.TextStyle_Slab[(int)TextStyleEnum.SlabZoneRebar];
            // The text style is registered once, with its height converted by TranslateSize,
            // before any zone text uses it by name.
            double height = TranslateSize(style.Height);
            DrawArea.AddTextStyle(style.Name, style.Font, height,
                style.Underline, style.Bold, style.Italic);

            T_Key_List zoneKeys = new T_Key_List();
            DBManager.Instance.GetSlabZoneAllKeys(ref zoneKeys);

            foreach (int zoneKey in zoneKeys)
            {
                if (Const.GetFloorFromUniqueID(zoneKey) != iCurrentFloorID)
                    continue;
                SlabZone zone = null;
                // Zones that the database cannot return are skipped.
                if (!DBManager.Instance.GetSlabZone(zoneKey, ref zone))
                    continue;

                // In drawing mode the arguments work as independent filters: a zone must pass both
                // its direction check (main/sub) and its location check (top/bot).
                if (myForDrawing)
                {
                    if (zone.IsMainDir && !main
                        || !zone.IsMainDir && !sub
                        || zone.RebarLocation == SlabRebarLocation.Top && !top
                        || zone.RebarLocation == SlabRebarLocation.Bot && !bot)
                        continue;
                }
                else
                {
                    // In screen mode each direction and location pair has its own static flag; a
                    // zone is skipped only when the flag for its exact pair is off.
                    if (zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top && !ShowSlabZoneTopMain
                        || !zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top && !ShowSlabZoneTopSub
                        || zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Bot && !ShowSlabZoneBotMain
                        || !zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Bot && !ShowSlabZoneBotSub)
                        continue;
                }

                // Outside drawing mode, all figures of one zone are grouped under the zone key.
                if (!myForDrawing)
                    DrawArea.BeginGroup(zoneKey);

                // An open boundary gets one extra vertex, and the modulo in the loop maps it back
                // to index 0 so the polyline closes. Example: 4 open points give count 5, and
                // index 4 reads Boundary[0].
                bool isClosed = zone.Boundary.First == zone.Boundary.Last;
                int count = zone.Boundary.Count;
                if (!isClosed)
                    count = count + 1;
                double[,] points = new double[count, 2];
                Point2DList list = new Point2DList();
                // These track the translated top edge and left edge used to place the rebar text.
                double maxY = double.MinValue;
                double minX = double.MaxValue;
                for (int l = 0; l < count; ++l)
                {
                    Point2D p = zone.Boundary[l % zone.Boundary.Count];
                    double x = TranslateCoordinateX(p.x);
                    double y = TranslateCoordinateY(p.y);
                    points[l, 0] = x;
                    points[l, 1] = y;
                    list.Add(new Point2D(x, y));
                    maxY = Math.Max(maxY, y);
                    minX = Math.Min(minX, x);
                }

                // The centroid is computed from the translated points, including the repeated
                // closing vertex when one was added.
                Point2D centroid = GeometryEngine.GetCentroid(list);

                // Any zone that is neither main-top, main-bottom nor sub-top falls to the
                // SlabSubBot style.
                ListHatchStyleEnum hatchStyleEnum;
                if (zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top)
                    hatchStyleEnum = ListHatchStyleEnum.SlabMainTop;
                else if (zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Bot)
                    hatchStyleEnum = ListHatchStyleEnum.SlabMainBot;
                else if (!zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top)
                    hatchStyleEnum = ListHatchStyleEnum.SlabSubTop;
                else
                    hatchStyleEnum = ListHatchStyleEnum.SlabSubBot;
                
                HatchStyle style2 = ParaManager.Instance.HatchStyles[(int)hatchStyleEnum];
                // The previous layer is saved here and restored after the text, so a zone's layer
                // does not leak into the next zone or into later drawing.
                string prevLayer = DrawArea.GetActiveLayer();
                DrawArea.AddLayer(style2.LayerName, style2.Color);

                vdPolyline polyline = DrawArea.DrawPolyLine(points);
                MiviTro.Professional.vdFigures.vdPolyline nPolyline = polyline.WrapperObject
                    as MiviTro.Professional.vdFigures.vdPolyline;
                // Hatching is applied only in screen mode, and only when ShowSlabZoneHatch is on;
                // otherwise just the outline is drawn.
                if (ShowSlabZoneHatch && !myForDrawing)
                {
                    nPolyline.HatchProperties.FillMode = MiviTro.Professional.Constants.VdConstFill.VdFillModeHatch;
                    nPolyline.HatchProperties.HatchPattern = DrawArea.VdfDocument.HatchPatterns.FindName(style2.HatchPattern);
                    nPolyline.HatchProperties.HatchScale = style2.Scale;
                    nPolyline.HatchProperties.DrawBoundary = true;
                }
                
                if (ShowSlabZoneRebarInfo)
                {
                    // Builds text such as "D13@200"; a second pair is appended as " + D10@400"
                    // only when DiaAdd2 is non-empty and SpaceAdd2 is above zero.
                    string text = string.Format("{0}@{1}", zone.DiaAdd1, zone.SpaceAdd1);
                    if (!string.IsNullOrEmpty(zone.DiaAdd2) && zone.SpaceAdd2 > 0.0)
                        text += string.Format(" + {0}@{1}", zone.DiaAdd2, zone.SpaceAdd2);
                    // Main-direction text is centred on the zone's top edge; sub-direction text is
                    // rotated 90 degrees at the left edge, at the centroid height.
                    if (zone.IsMainDir)
                        DrawArea.DrawText(text, centroid.x, maxY, style.Name, 21);
                    else
                        DrawArea.DrawText(text, minX, centroid.y, style.Name, 90.0, 21, 0.0);
                }

                DrawArea.SetActiveLayer(prevLayer);

                if (!myForDrawing)
                    DrawArea.EndGroup();
            }
        }

        /// <summary>
        /// Draws every boundary of each slab on the current floor as a closed polyline on the slab
        /// outline layer, grouping each slab under its key outside drawing mode.
        /// </summary>
        void DrawSlab(VCadDrawTool DrawArea)
        {
            LineLayerStyle llStyle = ParaManager.Instance.LineLayerStyle_Slab[(int)SlabLayerEnum.SlabOuntline];
            DrawArea.AddLayer(llStyle.Name, llStyle.LineType_Invisable, llStyle.LineColor, llStyle.LineWeight);

            T_Key_List slabToRemove = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref slabToRemove);

            foreach (int key in slabToRemove)
            {
                if (Const.GetFloorFromUniqueID(key) != iCurrentFloorID)
                    continue;
                Slab slab = null;
                // Slabs that the database cannot return are skipped.
                if (!DBManager.Instance.GetSlab(key, ref slab))
                    continue;

                if (!myForDrawing)
                    DrawArea.BeginGroup(key);

                foreach (Point3DList p in slab.BoundaryList)
                {
                    ArrayList m_Alist;
                    m_Alist = new ArrayList();

                    for (int j = 0; j < p.Count; j++)
                    {
                        Point3D point = p[j];
                        // Slab coordinates keep their fractional part after translation.
                        m_Alist.Add(new Point2D(TranslateCoordinateX(point.x), TranslateCoordinateY(point.y)));
                    }

                    vdPolyline polyline = DrawArea.DrawPolyLine(m_Alist);
                    // The closed flag joins the last vertex back to the first, so boundaries need
                    // no repeated end point.
                    polyline.flag = VdConstPlineFlag.PlFlagCLOSE;
                }

                if (!myForDrawing)
                    DrawArea.EndGroup();
            }
        }

        // 상부구조물 평면도 그리기
        public void DrawPlan_MemberByNode(VCadDrawTool DrawArea, T_Key_List nodeKeys, T_Key_List targetMembKeys
            , ref AbsDrawPlanHorizontalMemberMap drBeamTable
            , ref AbsDrawPlanVerticalMemberMap drLColTable
            , ref AbsDrawPlanVerticalMemberMap drUColTable
            , ref AbsDrawPlanHorizontalMemberMap drBraceTable
            , ref AbsDrawPlanHorizontalMemberMap drWallTable)
        {
            // Node-based redraw uses the same unit-scaled line type as the CAD variant.
            _lnTypeScale = 1.0 * ParaManager.Instance.UnitLengthFactor;
            #region Initialize
            Floor curFloor = null;
            Floor topFloor = null;

            // The neighbouring floor id is the current id minus 1, or minus 2 for floor 1 so that
            // 0 is skipped. Example: 3 gives 2, and 1 gives -1. If that floor does not exist, the
            // current floor is used instead.
            int iPriFloorId = iCurrentFloorID;
            int iIncPtr = 1;
            if (iPriFloorId == 1)
            {
                iIncPtr = 2;
            }

            int iLimFloorId = DBManager.Instance.ExistFloor(iPriFloorId - iIncPtr) ? iPriFloorId - iIncPtr : iPriFloorId;

            DBManager.Instance.GetFloor(iPriFloorId, ref curFloor);

            if (DBManager.Instance.ExistFloor(iLimFloorId))
            {
                DBManager.Instance.GetFloor(iLimFloorId, ref topFloor);
            }

            if (curFloor != null)
            {
                InitializeMemberEndByNode(curFloor, nodeKeys, ref drBeamTable, ref drWallTable, ref drLColTable, ref drUColTable, ref drBraceTable);
            }

            // When no neighbouring floor exists, topFloor is the current floor, so member ends are
            // initialised on it a second time.
            if (topFloor != null)
            {
                InitializeMemberEndByNode(topFloor, nodeKeys, ref drBeamTable, ref drWallTable, ref drLColTable, ref drUColTable, ref drBraceTable);
            }

            #endregion

            // Progress is reported at 20, 40, 60, 90 and 100, then reset to 0 after the redraw.
            Progress(20);

            myScale_Detail = ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
            myScale_Form = 1.0 / ParaManager.Instance.UnitLengthFactor;

            x_Dist = 0.0;
            y_Dist = 0.0;
            myX_Insert = 0.0;
            myY_Insert = 0.0;

            myX0 = 0.0;
            myY0 = 0.0;
            myForDrawing = false;
            if (iCurrentFloorID > 0)
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            }
            else
            {
                myViewDirec = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor;
            }

            #region 출력관련 부재속성 선계산

            // UP makes the current floor supply walls and columns; any other direction takes them
            // from the neighbouring floor below.
            bool isUpward = (myViewDirec == PlanViewDirection.UP);
            // Floor Beam 계산 및 Line Array
            T_Key_List temp = new T_Key_List();

            // Beam elements meeting each node are recomputed against both floors, updating the
            // beam and column tables.
            for (int i = 0; i < nodeKeys.Count; i++)
            {
                int nodeKey = nodeKeys[i];
                if (curFloor.NodeBemEles.Contains(nodeKey))
                {
                    temp = curFloor.NodeBemEles[nodeKey];
                    CalculateBeamElemByNode(nodeKey, temp
                        , curFloor, topFloor, isUpward
                        , ref drBeamTable, ref drUColTable, ref drLColTable);
                }
            }

            // Looking down, curFloor temporarily points at the neighbouring floor for the wall and
            // column pass; it is reloaded from iPriFloorId afterwards.
            if (!isUpward)
            {
                curFloor = topFloor;
            }

            // Floor Wall / column:Upward node
            for (int i = 0; i < nodeKeys.Count; i++)
            {
                int nodeKey = nodeKeys[i];
                CalculateWallandColumn_MemberByNode(curFloor, isUpward, nodeKey, ref drWallTable, ref drUColTable);

            }

            // Looking down, visible and hidden lines are worked out per node against the
            // neighbouring floor, then braces are recomputed for all nodes together.
            if (!isUpward)
            {
                DBManager.Instance.GetFloor(iPriFloorId, ref curFloor);
                Floor upFloor = null;
                DBManager.Instance.GetFloor(iLimFloorId, ref upFloor);
                for (int i = 0; i < nodeKeys.Count; i++)
                {
                    int nodeKey = nodeKeys[i];
                    CalcVisibleHiddenLineUpwardByNode(nodeKey, curFloor, upFloor, ref drBeamTable, ref drWallTable);
                }

                CalculateBrace_ByMember(nodeKeys, ref drBeamTable, ref drUColTable, ref drLColTable, ref drBraceTable);
            }

            if (isUpward)
            {
                // The floor above is the current id plus 1, except that -1 jumps to 1 so that 0 is
                // skipped.
                int temptopstorey = iCurrentFloorID != -1 ? iCurrentFloorID + 1 : iCurrentFloorID + 2;
                // Without a floor above, lower columns of material type "S" that have no column at
                // the same node on the current floor get display option 1. Otherwise the check is
                // made against the floor above.
                if (!DBManager.Instance.ExistFloor(temptopstorey))
                {
                    foreach (AbsDrawPlanVerticalMember dr in drLColTable.Values)
                    {
                        if (dr.MaterialType.Equals("S"))
                        {
                            if (!curFloor.ExistNodeColumn(dr.AbstractEntity.NodeID))
                            {
                                dr.ModifyAllDisplayOption(1);
                            }
                        }
                    }
                }
                else
                {
                    Floor topSTrFloor = null;
                    DBManager.Instance.GetFloor(temptopstorey, ref topSTrFloor);
                    foreach (AbsDrawPlanVerticalMember dr in drLColTable.Values)
                    {
                        if (dr.MaterialType.Equals("S"))
                        {
                            if (!topSTrFloor.ExistNodeColumn(dr.AbstractEntity.NodeID))
                            {
                                dr.ModifyAllDisplayOption(1);
                            }
                        }
                    }
                }


                CalculateBrace_ByMember(nodeKeys, ref drBeamTable, ref drUColTable, ref drLColTable, ref drBraceTable);
            }

            #endregion

            Progress(40);

            #region 불필요부재 삭제
            // Collects the keys of figures actually removed from the canvas, plus the element ids
            // of removed spans and walls. The Draw*_ByMember calls below use this list to redraw
            // just those members.
            T_Key_List keysToRemove = new T_Key_List();
            // nodeKey를 포함하는 부재를 삭제한다.
            // 해당 부재는 temp에 포함되어 있음.

            // 제거 시작

            if (DBManager.Instance.GetFloor(iPriFloorId, ref curFloor))
            {
                // Removes, for each node on the current floor, its column, braces, beam spans
                // (directly and through beam elements) and walls. A key is collected only when
                // RemoveFigure reports that its figure was removed.
                foreach (int nodeKey in nodeKeys)
                {
                    int colEid;
                    if (curFloor.GetNodeColumn(nodeKey, out colEid))
                    {
                        if (DrawArea.RemoveFigure(colEid.ToString()))
                        {
                            keysToRemove.Add(colEid);
                        }
                    }

                    if (curFloor.NodeBraces.Contains(nodeKey))
                    {
                        temp = curFloor.NodeBraces[nodeKey];
                        foreach (int braceKey in temp)
                        {
                            if (DrawArea.RemoveFigure(braceKey.ToString()))
                            {
                                keysToRemove.Add(braceKey);
                            }
                        }
                    }

                    if (curFloor.NodeBemSpans.Contains(nodeKey))
                    {
                        temp = curFloor.NodeBemSpans[nodeKey];
                        foreach (int bemSpanKey in temp)
                        {
                            // Removing a span figure collects both the span key and all beam
                            // element ids of that span.
                            if (DrawArea.RemoveFigure(bemSpanKey.ToString()))
                            {
                                BemSpan span = null;
                                DBManager.Instance.GetBemSpan(bemSpanKey, ref span);
                                keysToRemove.Add(bemSpanKey);
                                keysToRemove.AddRange(span.BeamEleIDs);
                            }
                        }
                    }

                    if (curFloor.NodeBemEles.Contains(nodeKey))
                    {
                        temp = curFloor.NodeBemEles[nodeKey];
                        foreach (int beamKey in temp)
                        {
                            // Beam elements are not removed one by one; the span they map to
                            // through BemEleBemSpanMap is removed as a whole.
                            if (curFloor.BemEleBemSpanMap.Contains(beamKey))
                            {
                                int bemSpanKey = curFloor.BemEleBemSpanMap[beamKey];
                                if (DrawArea.RemoveFigure(bemSpanKey.ToString()))
                                {
                                    BemSpan span = null;
                                    DBManager.Instance.GetBemSpan(bemSpanKey, ref span);
                                    keysToRemove.AddRange(span.BeamEleIDs);
                                    keysToRemove.Add(bemSpanKey);
                                }
                            }
                        }
                    }

                    if (curFloor.NodeWallEles.Contains(nodeKey))
                    {
                        temp = curFloor.NodeWallEles[nodeKey];
                        foreach (int wallEleKey in temp)
                        {
                            if (curFloor.WallEleWallMap.Contains(wallEleKey))
                            {
                                int wallKey = curFloor.WallEleWallMap[wallEleKey];
                                // Wall figures are keyed by wall key. Removing one collects the
                                // wall element key and all element ids of that wall.
                                if (DrawArea.RemoveFigure(wallKey.ToString()))
                                {
                                    Wall wall = null;
                                    DBManager.Instance.GetWall(wallKey, ref wall);
                                    keysToRemove.Add(wallEleKey);
                                    keysToRemove.AddRange(wall.WallEleIDs);
                                }
                            }
                        }
                    }
                }
            }

            if (DBManager.Instance.GetFloor(iLimFloorId, ref topFloor))
            {
                // Same removal pass for the neighbouring floor, so members shared between the two
                // floors are cleared as well.
                foreach (int nodeKey in nodeKeys)
                {
                    int colEid;
                    if (topFloor.GetNodeColumn(nodeKey, out colEid))
                    {
                        if (DrawArea.RemoveFigure(colEid.ToString()))
                        {
                            keysToRemove.Add(colEid);
                        }
                    }

                    if (topFloor.NodeBraces.Contains(nodeKey))
                    {
                        temp = topFloor.NodeBraces[nodeKey];
                        foreach (int braceKey in temp)
                        {
                            if (DrawArea.RemoveFigure(braceKey.ToString()))
                            {
                                keysToRemove.Add(braceKey);
                            }
                        }
                    }

                    if (topFloor.NodeBemSpans.Contains(nodeKey))
                    {
                        temp = topFloor.NodeBemSpans[nodeKey];
                        foreach (int bemSpanKey in temp)
                        {
                            if (DrawArea.RemoveFigure(bemSpanKey.ToString()))
                            {
                                BemSpan span = null;
                                DBManager.Instance.GetBemSpan(bemSpanKey, ref span);
                                keysToRemove.Add(bemSpanKey);
                                keysToRemove.AddRange(span.BeamEleIDs);
                            }
                        }
                    }

                    if (topFloor.NodeBemEles.Contains(nodeKey))
                    {
                        temp = topFloor.NodeBemEles[nodeKey];
                        foreach (int beamKey in temp)
                        {
                            if (topFloor.BemEleBemSpanMap.Contains(beamKey))
                            {
                                int bemSpanKey = topFloor.BemEleBemSpanMap[beamKey];
                                if (DrawArea.RemoveFigure(bemSpanKey.ToString()))
                                {
                                    BemSpan span = null;
                                    DBManager.Instance.GetBemSpan(bemSpanKey, ref span);
                                    keysToRemove.AddRange(span.BeamEleIDs);
                                    keysToRemove.Add(bemSpanKey);
                                }
                            }
                        }
                    }

                    if (topFloor.NodeWallEles.Contains(nodeKey))
                    {
                        temp = topFloor.NodeWallEles[nodeKey];
                        foreach (int wallEleKey in temp)
                        {
                            if (topFloor.WallEleWallMap.Contains(wallEleKey))
                            {
                                int wallKey = topFloor.WallEleWallMap[wallEleKey];
                                if (DrawArea.RemoveFigure(wallKey.ToString()))
                                {
                                    Wall wall = null;
                                    DBManager.Instance.GetWall(wallKey, ref wall);
                                    keysToRemove.Add(wallEleKey);
                                    keysToRemove.AddRange(wall.WallEleIDs);
                                }
                            }
                        }
                    }

                }
            }

            // Members named explicitly by the caller are removed too, and their keys are added
            // when removal succeeds.
            foreach (int key in targetMembKeys)
            {
                if (DrawArea.RemoveFigure(key.ToString()))
                {
                    keysToRemove.Add(key);
                }
            }

            Progress(60);

            // The same key can be collected from several nodes or from both floors, so duplicates
            // are dropped before redrawing.
            keysToRemove.RemoveDuplicate();

            // Girders and lower columns are redrawn first, then walls with upper columns, then
            // braces. Each step draws only members in keysToRemove, using the tables computed
            // above.
            DrawGirderPoints_ByMember(DrawArea, keysToRemove, drBeamTable, drLColTable);

            DrawWallPoints_ByMember(DrawArea, keysToRemove, drWallTable, drUColTable);

            DrawBraces_ByMember(DrawArea, keysToRemove, drBraceTable);
            #endregion

            Progress(90);

            Progress(100);
            // The canvas is refreshed once after all removals and redraws, and the progress
            // indicator is then cleared.
            DrawArea.Redraw();
            Progress(0);
        }

        public void WriteTrace(string str)
        {
        }
    }
}
