/*
 * Draws slab reinforcement annotations for one floor onto a CAD drawing tool. DrawSlabZone first
 * stores the model origin, the offsets and two scales in fields. It then draws each matching slab
 * zone on the current floor, either as every rebar line or as one representative line with text
 * and a dimension. Last, it adds one legend block per distinct slab spacing pattern, placed to the
 * right of the drawing's extents. Geometry is built in model coordinates and mapped through
 * TranslateCoordinateX/Y, ScaleSize and TranslateSize, which read those fields, so DrawSlabZone
 * must run before any helper. One shared instance is kept, and later Instance calls only change
 * its floor and insert point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VDrawI5;
using MiviTro.Geometry;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;

using DrawLib;
using NORBEVIA.MathLib;
using MiviTro.Professional.vdPrimaries;
using NORBEVIA.Code;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using NORBEVIA.Resource;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Slab Zone 그리는 클래스
    /// </summary>
    public class SlabZoneDraw
    {
        /// <summary>
        /// Base name for the dimension style. SetDrawingStyles registers it and DrawRebarDim looks
        /// it up, both as "{name}_1/{1/myScale_Detail}", so the two format strings must stay
        /// identical or the dimension refers to a style that was never added. For example,
        /// myScale_Detail 0.01 gives "SlabRebarDimStyle_1/100".
        /// </summary>
        private const string DimStyleName = "SlabRebarDimStyle";

        /// <summary>
        /// Floor whose zones and slabs are drawn: a key is used only when
        /// Const.GetFloorFromUniqueID(key) equals this value.
        /// </summary>
        int iCurrentFloorID;

        /// <summary>
        /// Model-space origin that TranslateCoordinateX/Y subtract before scaling.
        /// </summary>
        double myX0, myY0;
        /// <summary>
        /// Drawing-space offsets that are added after scaling, together with the insert point.
        /// </summary>
        double x_Dist, y_Dist;

        /// <summary>
        /// Insert point taken from Instance or the constructor, added after scaling in the
        /// coordinate translation.
        /// </summary>
        double myX_Insert;
        double myY_Insert;

        /// <summary>
        /// ScaleSize multiplies by myScale_Detail / myScale_Form. With detail 0.01 and form 0.02,
        /// every model length is halved on the drawing.
        /// </summary>
        double myScale_Detail, myScale_Form;

        /// <summary>
        /// DrawSlabZone sets this to true, and TranslateSize then divides by myScale_Form instead
        /// of using the other formula.
        /// </summary>
        private bool myForDrawing;//화면으로 그릴지를 나타냄.

        bool _isCadDrawView;

        /// <summary>
        /// Shared instance, created on the first Instance call and reused afterwards.
        /// </summary>
        static SlabZoneDraw _instance;


        #region Singelton
        /// <summary>
        /// Passes a zero-filled three-element point. A new instance therefore starts at insert
        /// (0,0), and an existing instance has its insert point reset to (0,0).
        /// </summary>
        public static SlabZoneDraw Instance(int floorKey)
        {
            double[] temp;
            double[] insertPoint = new double[3];
            temp = insertPoint;
            return Instance(floorKey, temp);
        }

        /// <summary>
        /// On reuse, only the floor and the insert point change, and the insert point changes only
        /// when the array has at least two elements; otherwise the earlier insert point stays.
        /// Scales and offsets keep their last values until the next DrawSlabZone.
        /// </summary>
        public static SlabZoneDraw Instance(int floorKey, double[] insertPoint)
        {
            if (_instance == null)
            {
                _instance = new SlabZoneDraw(floorKey, insertPoint);
            }
            else
            {
                _instance.iCurrentFloorID = floorKey;
                if (insertPoint != null && insertPoint.Length >= 2)
                {
                    _instance.myX_Insert = insertPoint[0];
                    _instance.myY_Insert = insertPoint[1];
                }

            }

            return _instance;
        }

        /// <summary>
        /// A null array or one shorter than two elements puts the insert point at (0,0).
        /// </summary>
        private SlabZoneDraw(int floorKey, double[] insertPonit)
        {
            iCurrentFloorID = floorKey;
            if (insertPonit != null && insertPonit.Length >= 2)
            {
                myX_Insert = insertPonit[0];
                myY_Insert = insertPonit[1];
            }
            else
            {
                myX_Insert = 0;
                myY_Insert = 0;
            }
        }
        #endregion

        //for Initial Input View
        public virtual void DrawSlabZone(bool isCadDrawing, VCadDrawTool DrawArea, double x0, double y0, double xDist, double yDist, bool mainTop, bool subTop, bool mainBot, bool subBot, bool hatch, int rebarDisplayType)
        {
            // These fields feed every translation helper, so they are set before any zone or
            // legend is drawn.
            _isCadDrawView = isCadDrawing;
            myForDrawing = true;
            myX0 = x0;
            myY0 = y0;

            x_Dist = xDist;
            y_Dist = yDist;
            //기본 배근 표시 도면 방식
            myScale_Detail = ParaManager.Instance.PlanStyleInDrop.PlanScale;
            // Form scale is read from the drawing area, using the unit length factor.
            myScale_Form = DrawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);

            // Draw Zone
            T_Key_List zoneKeys = new T_Key_List();
            // Fills zoneKeys with all slab zone keys; the loop below keeps only those on the
            // current floor.
            DBManager.Instance.GetSlabZoneAllKeys(ref zoneKeys);
            foreach (int key in zoneKeys)
            {
                if (Const.GetFloorFromUniqueID(key) == iCurrentFloorID)
                {
                    SlabZone zone = null;

                    // A zone whose lookup fails is skipped instead of being drawn with a null
                    // value.
                    if (!DBManager.Instance.GetSlabZone(key, ref zone))
                        continue;

                    // Zero spacing is skipped. GetAllRebarLineList divides the zone width by this
                    // spacing and steps by it, so it must be non-zero there.
                    if (zone.SpaceAdd1 == 0)//간격이 없을 경우
                        continue;

                    // A zone without a first diameter has no text to label, so it is skipped.
                    if (string.IsNullOrEmpty(zone.DiaAdd1))//지름이 없을 때,
                        continue;

                    // Arguments go in CheckZone's parameter order (mainTop, mainBot, subTop,
                    // subBot), which differs from the order of this method's own parameters.
                    if (!CheckZone(zone, mainTop, mainBot, subTop, subBot))
                        continue;

                    // The integer display type is cast straight to SlabZoneDrawType; DrawRebar
                    // handles None and ByZoneOption.
                    DrawRebar(DrawArea, zone, (SlabZoneDrawType)rebarDisplayType);
                }
            }

            //기본 배근을 출력한다.
            DrawBasicRebar(DrawArea);
        }

        /// <summary>
        /// Slabzone이 아닌 Slab 전체의 배근 간격을 그림
        /// </summary>
        /// <param name="DrawArea"></param>
        private void DrawBasicRebar(VCadDrawTool DrawArea)
        {
            // Bounds of the current XProp group selection. The indexing below reads them as [minX,
            // minY, maxX, maxY], and legends are placed relative to them.
            string xpropGroupName = ParaManager.Instance.DrawStyleInDrop.CurrentXPropGroupName;
            double[] extend = (double[])DrawArea.MakeSelection(xpropGroupName).GetBoundExtends();

            // Counts the legends actually drawn; it sets each legend's horizontal slot and is part
            // of its block name.
            int index = 1;
            // Legend circle radius of 700 model units, scaled. With a ratio of 0.5 it becomes 350.
            double circleRadius = ScaleSize(700);
            double minX = extend[0];
            double minY = extend[1];
            double maxX = extend[2];
            double maxY = extend[3];

            T_Key_List slabFullKeys = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref slabFullKeys);

            List<string> determineKeys = new List<string>();

            // Only slabs on the current floor are considered.
            foreach (int key in slabFullKeys)
            {
                if (Const.GetFloorFromUniqueID(key) == iCurrentFloorID)
                {
                    Slab slab = null;

                    if (!DBManager.Instance.GetSlab(key, ref slab))
                        continue;

                    // Slabs missing either diameter or having any zero spacing get no legend.
                    if (string.IsNullOrEmpty(slab.DiaTop) || string.IsNullOrEmpty(slab.DiaBot) || slab.SpaceTopMain == 0 || slab.SpaceTopSub == 0 || slab.SpaceBotMain == 0 || slab.SpaceBotSub == 0)
                        continue;

                    // Main and sub directions give the hatch line directions inside each legend
                    // circle.
                    Vector2D mainVec = slab.DirectionMain.ToVector2D;
                    Vector2D subVec = slab.DirectionSub.ToVector2D;

                    double mainTopSpace = ScaleSize(slab.SpaceTopMain);
                    double subTopSpace = ScaleSize(slab.SpaceTopSub);
                    double mainBotSpace = ScaleSize(slab.SpaceBotMain);  
                    double subBotSpace= ScaleSize(slab.SpaceBotSub);
                    string mainDia = slab.DiaTop;
                    string subDia = slab.DiaBot;
                    // Angles are in degrees and formatted with F0 in the key, so directions that
                    // differ only by a fraction of a degree share a legend.
                    double drawMainAngle = (mainVec.GetAngle()) * 180 / Math.PI;
                    double drawSubAngle = (subVec.GetAngle()) * 180 / Math.PI;
                    // The key groups slabs that have the same rounded angles, the same scaled
                    // spacings and the same diameters, so each distinct pattern is drawn once
                    // however many slabs share it.
                    string determine = string.Format("{0:F0}_{1:F0}_{2}_{3}_{4}_{5}_{6}_{7}",
                                                                    drawMainAngle, 
                                                                    drawSubAngle, 
                                                                    mainTopSpace, 
                                                                    subTopSpace, 
                                                                    mainBotSpace, 
                                                                    subBotSpace,
                                                                    mainDia,
                                                                    subDia);

                    if (determineKeys.Contains(determine))
                        continue;

                    determineKeys.Add(determine);
                    // Each new legend sits five radii further right of maxX and is vertically
                    // centred. With radius 350, legend 2 is at maxX + 3500.
                    double drawingX = maxX + circleRadius * 5 * index;
                    double drawingY = (minY + maxY) / 2;

                    // The scale ratio is part of the block name, so blocks drawn at different
                    // scales do not overwrite each other.
                    double ratioScaleToForm = myScale_Detail / myScale_Form;
                    string blockName = string.Format("{0}_{1}_{2}", key, index, ratioScaleToForm);
                    MiviTro.Professional.vdPrimaries.vdBlock block = (MiviTro.Professional.vdPrimaries.vdBlock)DrawArea.VdfDocument.Blocks.FindName(blockName);

                    // An existing block is reused and emptied below, so drawing again replaces its
                    // entities instead of adding duplicates.
                    if (block == null)
                        block = DrawArea.VdfDocument.Blocks.Add(blockName);

                    block.Origin = new gPoint();
                    block.Entities.RemoveAll();

                    //원을 그림.                    
                    DrawBasicRebarCircle(DrawArea, drawingX, drawingY, circleRadius, blockName);

                    //Topmain
                    DrawBasicRebarLine(DrawArea, drawingX, drawingY, circleRadius, mainTopSpace, mainVec, blockName);
                    // Sub-direction lines for the top circle use the top sub spacing.
                    DrawBasicRebarLine(DrawArea, drawingX, drawingY, circleRadius, subTopSpace, subVec, blockName);

                    // The bottom circle is offset half a radius left and up from the top one and
                    // gets the bottom spacings.
                    double botCenterX = drawingX - circleRadius / 2;
                    double botCenterY = drawingY + circleRadius / 2;
                    DrawBasicRebarCircle(DrawArea, botCenterX, botCenterY, circleRadius, blockName);

                    DrawBasicRebarLine(DrawArea, botCenterX, botCenterY, circleRadius, mainBotSpace, mainVec, blockName);
                    DrawBasicRebarLine(DrawArea, botCenterX, botCenterY, circleRadius, subBotSpace, subVec, blockName);

                    //Text
                    string topMainSpace = ParaManager.GetLengthStringUnitForSpace(ParaManager.Instance.GetConvertedLength(slab.SpaceTopMain));
                    // Label spacings use the raw slab values converted to display units, not the
                    // scaled values used for the hatch lines.
                    string botMainSpace = ParaManager.GetLengthStringUnitForSpace(ParaManager.Instance.GetConvertedLength(slab.SpaceBotMain));
                    string topSubSpace = ParaManager.GetLengthStringUnitForSpace(ParaManager.Instance.GetConvertedLength(slab.SpaceTopSub));
                    string botSubSpace = ParaManager.GetLengthStringUnitForSpace(ParaManager.Instance.GetConvertedLength(slab.SpaceBotSub));

                    // textArray[0] describes the bottom bars and textArray[1] the top bars;
                    // DrawBasicRebarText stacks later entries higher.
                    string[] textArray = new string[2];
                    textArray[0] = string.Format("{0} {1}x{2} {3}", subDia, botMainSpace, botSubSpace, "INF.");
                    textArray[1] = string.Format("{0} {1}x{2} {3}", mainDia, topMainSpace, topSubSpace, "SUP.");

                    // Text is centred between the two circle centres and starts two radii above
                    // them.
                    double textX = (drawingX + botCenterX) / 2;
                    double textY = (drawingY + botCenterY) /2 + circleRadius * 2;

                    DrawBasicRebarText(DrawArea, textX, textY, textArray, blockName);

                    // Only drawn legends advance the index, so a skipped duplicate leaves no gap.
                    index++;


                    // The block origin was set to zero and its entities were cloned at their
                    // drawing coordinates, so inserting at (0,0) with scale 1 and rotation 0 shows
                    // them in place.
                    DrawArea.InsertBlock(0, 0, 0, blockName, 1, 1, 0);
                }
            }
        }

        /// <summary>
        /// Writes the legend text lines one above another and moves each into the named block.
        /// </summary>
        private void DrawBasicRebarText(VCadDrawTool DrawArea, double textX, double textY, string[] textArray, string blockName)
        {
            TextLayerStyle dimLayerStyle = ParaManager.Instance.TextLayerStyle_Slab[9];
            DrawArea.AddLayer(dimLayerStyle.Name, dimLayerStyle.Color);

            TextStyle normalTextStyle = ParaManager.Instance.TextStyle_Slab[22];
            // Text height goes through TranslateSize, so it depends on the form scale.
            DrawArea.AddTextStyle(normalTextStyle.Name, normalTextStyle.Font, TranslateSize(normalTextStyle.Height), normalTextStyle.Underline, normalTextStyle.Bold, normalTextStyle.Italic);

            double offset = 0;

            for (int i = 0; i < textArray.Length; i++)
            {
                // The argument 23 is passed through unchanged.
                VDrawI5.vdText txt = DrawArea.DrawText(textArray[i], textX, textY + offset, normalTextStyle.Name, 23);
               
                MiviTro.Professional.vdFigures.vdText figure = txt.WrapperObject as MiviTro.Professional.vdFigures.vdText;
                // Each following line moves up by 1.5 times the previous line's height. With
                // height 200, the second line is 300 above the first.
                offset += figure.BoundingBox.Height * 1.5;

                // Once cloned into the block, the drawn text is marked deleted, so it appears only
                // through the block insert.
                Add2Block(DrawArea, txt as VDrawI5.vdFigure, blockName);
            }
        }

        /// <summary>
        /// Draws one legend circle on the layer from line style 7 and moves it into the block.
        /// </summary>
        private void DrawBasicRebarCircle(VCadDrawTool DrawArea, double centerX, double centerY, double radius, string blockName)
        {
            LineLayerStyle circleStyle = ParaManager.Instance.LineLayerStyle_Slab[7];
            DrawArea.AddLayer(circleStyle.Name, circleStyle.LineType_Invisable, circleStyle.LineColor, circleStyle.LineWeight);

            VDrawI5.vdCircle circle = DrawArea.DrawCircle(centerX, centerY, radius);
            Add2Block(DrawArea, circle as VDrawI5.vdFigure, blockName);
        }

        /// <summary>
        /// Clones a drawn figure into the named block and marks the original deleted. It does
        /// nothing when the figure is null or no block has that name.
        /// </summary>
        void Add2Block(VCadDrawTool DrawArea, VDrawI5.vdFigure fig, string blockName)
        {
            if (fig == null)
                return;

            MiviTro.Professional.vdPrimaries.vdBlock block = (MiviTro.Professional.vdPrimaries.vdBlock)DrawArea.VdfDocument.Blocks.FindName(blockName);

            if (block == null)
                return;

            MiviTro.Professional.vdPrimaries.vdFigure vectorFigure = fig.WrapperObject as MiviTro.Professional.vdPrimaries.vdFigure;
            // The clone is made for this document before it is added to the block's entities.
            MiviTro.Professional.vdPrimaries.vdFigure cloneFigure = vectorFigure.Clone(DrawArea.VdfDocument) as MiviTro.Professional.vdPrimaries.vdFigure;

            block.Entities.AddItem(cloneFigure);
            fig.Deleted = true;
        }

        /// <summary>
        /// Fills a circle with parallel lines in direction dir, spaced rebarSpace apart, each
        /// clipped to the circle.
        /// </summary>
        private void DrawBasicRebarLine(VCadDrawTool DrawArea, double centerX, double centerY, double radius, double rebarSpace, Vector2D dir, string blockName)
        {
            // Zero spacing would never advance the loop below, so it returns early.
            if (rebarSpace == 0)
                return;
            
            LineLayerStyle circleStyle = ParaManager.Instance.LineLayerStyle_Slab[8];
            DrawArea.AddLayer(circleStyle.Name, circleStyle.LineType_Invisable, circleStyle.LineColor, circleStyle.LineWeight);

            Point2D centerPt = new Point2D(centerX, centerY);
            // Offsets run from -radius upward in steps of rebarSpace while below radius. Radius
            // 350 with spacing 100 gives offsets -350, -250, …, 250.
            for (double i = -radius; i < radius ; i += rebarSpace)
            {
                // pt1 is moved perpendicular to dir by the offset, and pt1 + dir gives a second
                // point on the same infinite line.
                Point2D pt1 = centerPt - dir.RotateL90 * (i);
                Point2D pt2 = pt1 + dir;

                Point2D inter1, inter2;

                // Only lines that cross the circle at two points are drawn, as chords between the
                // crossings.
                if (Geo2D.GetLineCircleCross(pt1, pt2, centerPt, radius, out inter1, out inter2) == 2)
                {
                    VDrawI5.vdLine line = DrawArea.DrawLine(inter1.x, inter1.y, inter2.x, inter2.y);

                    Add2Block(DrawArea, line as VDrawI5.vdFigure, blockName);
                }
            }
        }

        /// <summary>
        /// 슬래브 배근 영역과 정보창의 옵션을 비교하여 
        /// 그릴 것인지 여부를 확인
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="mainTop"></param>
        /// <param name="mainBot"></param>
        /// <param name="subTop"></param>
        /// <param name="subBot"></param>
        /// <returns></returns>
        private bool CheckZone(SlabZone zone, bool mainTop, bool mainBot, bool subTop, bool subBot)
        {
            if (zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top && !mainTop)
                return false;

            if (zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Bot && !mainBot)
                return false;

            if (!zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Top && !subTop)
                return false;

            if (!zone.IsMainDir && zone.RebarLocation == SlabRebarLocation.Bot && !subBot)
                return false;

            return true;
        }

        /// <summary>
        /// 배근선을 그리는 함수 (전체선, 대표선)
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="zone"></param>
        /// <param name="drawType"></param>
        private void DrawRebar(VCadDrawTool DrawArea, SlabZone zone, SlabZoneDrawType drawType)
        {
            // Styles are registered before the None check, so they are added even when nothing is
            // drawn.
            SetDrawingStyles(DrawArea);
            if (drawType == SlabZoneDrawType.None)
                return;

            // ByZoneOption uses the zone's own DrawType. If that resolves to a value other than
            // the two drawing types, neither branch runs.
            if (drawType == SlabZoneDrawType.ByZoneOption)
                drawType = zone.DrawType;

            if (drawType == SlabZoneDrawType.DrawAllRebar)
            {
                DrawAllRebar(DrawArea, zone);
            }
            else if (drawType == SlabZoneDrawType.DrawRepresentative)
            {
                DrawRepresentativeRebar(DrawArea, zone);
            }
        }

        void SetLayers()
        {
        }

        /// <summary>
        /// 대표배근선가져옴
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        Point2DList GetCenterRebarLine(SlabZone zone)
        {
            double start = 0.0, end = 0.0;
            // Bars run along the zone direction rotated by the zone angle; start and end are the
            // minimum and maximum perpendicular offsets of the boundary points.
            Vector2D normalVec = zone.Direction.ToVector2D.Normalize.RotateL(zone.Angle);
            double width = CalcPointListWidth(zone.Boundary, normalVec, out start, out end);

            // LinePos interpolates across the width. With start 1000, end 5000 and pos 0.5, the
            // line lies at offset 3000.
            double pos = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.LinePos;
            double invPos = 1 - pos;
            double targetDist = start * invPos + end * pos;

            Point2DList ret = new Point2DList();
            // Each boundary edge, including the closing edge reached through the modulo, is tested
            // against the infinite line; a point already found, such as a shared vertex, is not
            // added again.
            for (int j = 0; j < zone.Boundary.Count; j++)
            {
                Point2D center = new Point2D(0, 0);
                center = center + normalVec.RotateL90 * targetDist;
                Point2D pNext = center + normalVec;
                Point2D p0 = zone.Boundary[j];
                Point2D p1 = zone.Boundary[(j + 1) % zone.Boundary.Count];

                Point2D interPt = Point2D.NullPoint();
                if (Geo2D.GetIntersectPointByExtendedFirstLine(center, pNext, p0, p1, ref interPt) && !ret.Contains(interPt))
                {
                    ret.Add(interPt);
                }
            }

            // With exactly two crossings, the points are swapped when the line points between 90°
            // and 270°, so text reads left to right. A line at 180° is reversed. Other counts are
            // left in boundary order.
            if (ret.Count == 2)
            {
                Vector2D testVec = new Vector2D(ret[0], ret[1]);
                double angle = testVec.GetAngle();
                if (Math.PI / 2 < angle && angle <= Math.PI * 3 / 2)
                {
                    Point2D tmpPt = ret[0];
                    ret[0] = ret[1];
                    ret[1] = tmpPt;
                }
            }

            return ret;
        }

        /// <summary>
        /// 전체선을 가져옴.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="rebarLineList"></param>
        /// <param name="boundaryIndexKeyList"></param>
        void GetAllRebarLineList(SlabZone zone, out List<Point2DList> rebarLineList, out List<string> boundaryIndexKeyList)
        {
            rebarLineList = new List<Point2DList>();
            boundaryIndexKeyList = new List<string>();

            double start = 0.0, end = 0.0;
            Vector2D normalVec = zone.Direction.ToVector2D.Normalize.RotateL(zone.Angle);
            double width = CalcPointListWidth(zone.Boundary, normalVec, out start, out end);

            double rebarSpace = zone.SpaceAdd1;
            // The spacing count is floored and the leftover width is split evenly at both sides.
            // Width 1050 with spacing 200 gives 5 spaces and firstPos = start + 25, then lines at
            // 25, 225, …, 1025: six lines.
            int rebarCnt = (int)Math.Floor(width / rebarSpace);
            double firstPos = start + (width - rebarCnt * rebarSpace) / 2;

            for (double targetDist = firstPos; targetDist < end; targetDist += rebarSpace)
            {
                Point2DList ptList = new Point2DList();
                List<int> boundaryIndexList = new List<int>();
                // For each offset, crossings are collected edge by edge, and the index of the edge
                // for each crossing is kept alongside it.
                for (int j = 0; j < zone.Boundary.Count; j++)
                {
                    Point2D center = new Point2D(0, 0);
                    center = center + normalVec.RotateL90 * targetDist;
                    Point2D pNext = center + normalVec;
                    int idx = ((j + 1) % zone.Boundary.Count);
                    Point2D p0 = zone.Boundary[j];
                    Point2D p1 = zone.Boundary[idx];

                    Point2D interPt = Point2D.NullPoint();
                    if (Geo2D.GetIntersectPointByExtendedFirstLine(center, pNext, p0, p1, ref interPt) && !ptList.Contains(interPt))
                    {
                        ptList.Add(interPt);
                        boundaryIndexList.Add(j);
                    }
                }

                // Crossings follow boundary order, not position along the line. Each consecutive
                // pair is tried, and only pairs whose midpoint lies inside the polygon become
                // segments, so concave zones give several pieces.
                if (ptList.Count >= 2)
                {
                    for (int j = 0; j < ptList.Count - 1; j++)
                    {
                        Point2D p0 = ptList[j];
                        Point2D p1 = ptList[j + 1];
                        Point2D center = (p0 + p1) / 2;
                        // The polygon is rebuilt and closed by repeating the first vertex when
                        // needed, so the inside test sees a closed outline.
                        Polyline2D zoneBoundary = zone.Boundary.ToPolyline2D;
                        if (zoneBoundary.FirstPoint != zoneBoundary.EndPoint)
                            zoneBoundary.AddVertex(zoneBoundary.FirstPoint);

                        zoneBoundary.SetClose();
                        // Segments whose midpoint test does not return 1 are skipped.
                        if (zoneBoundary.IsInsidePolygon(center) != 1)
                            continue;

                        Point2DList rebarLine = new Point2DList();

                        Vector2D testVec = new Vector2D(p0, p1);
                        double angle = testVec.GetAngle();
                        // Uses the same orientation rule as GetCenterRebarLine: lines pointing
                        // between 90° and 270° are stored reversed.
                        if (Math.PI / 2 < angle && angle <= Math.PI * 3 / 2)
                        {
                            rebarLine.Add(p1);
                            rebarLine.Add(p0);
                        }
                        else
                        {
                            rebarLine.Add(p0);
                            rebarLine.Add(p1);
                        }
                        
                        rebarLineList.Add(rebarLine);

                        // The key joins the two edge indices, for example "2/5"; the OnBounary
                        // display type looks for changes in these keys.
                        string key = string.Format("{0}/{1}", boundaryIndexList[j], boundaryIndexList[j + 1]);
                        boundaryIndexKeyList.Add(key);
                    }
                }
            }
        }

        /// <summary>
        /// 치수선의 시작점과 끝점을 가져옴.
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="rebarLine"></param>
        /// <returns></returns>
        Point2DList GetDimPoint(SlabZone zone, Point2DList rebarLine)
        {
            double start = 0.0, end = 0.0;
            Vector2D dirVec = zone.Direction.ToVector2D.Normalize;
            // Width is measured along the plain zone direction, without zone.Angle, unlike the
            // rebar line itself.
            double width = CalcPointListWidth(zone.Boundary, dirVec, out start, out end);

            double pos = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.DimPos;
            // DimPos interpolates along the rebar line. At 0.5 the base point is the line's
            // midpoint.
            Point2D basePt = rebarLine[0] * (1 - pos) + rebarLine[1] * pos;
            Line2D stdLine = new Line2D(dirVec.RotateR90, 0);
            // The reference line uses the direction rotated right, so dist is the base point's
            // position along dirVec.
            double dist = stdLine.GetDisSign(basePt);

            Point2D startPt = new Point2D();
            // The start lies at dist along the direction and at the minimum offset across it; the
            // end is one width further across.
            startPt += dirVec * dist + dirVec.RotateL90 * start;
            Point2D endPt = startPt + dirVec.RotateL90 * width;

            Point2DList ret = new Point2DList();
            ret.Add(startPt);
            ret.Add(endPt);

            return ret;
        }

        /// <summary>
        /// 배근선에 텍스트를 그림.
        /// </summary>
        /// <param name="drawArea"></param>
        /// <param name="rebarLine"></param>
        /// <param name="str"></param>
        /// <param name="layerName"></param>
        /// <param name="textStyleName"></param>
        /// <param name="loc"></param>
        /// <param name="offset"></param>
        private void DrawRebarText(VCadDrawTool drawArea, Point2DList rebarLine, string str, string layerName, string textStyleName, SlabRebarTextPosition loc, double offset)
        {
            int justify = 0;
            Point2D textPt = new Point2D();
            // The offset setting is divided by the drawing scale before use.
            double drawingRatio = 1.0 / drawArea.GetDrawingScales();

            Vector2D lineVec = new Vector2D(rebarLine[0], rebarLine[1]);
            // The line angle in degrees becomes the text rotation; lineVec is then replaced by the
            // unit normal to the left of the line.
            double angle = lineVec.GetAngle() * 180 / Math.PI;
            lineVec = lineVec.Normalize.RotateL90;

            // Left positions use the first point, Center the midpoint and Right the second point;
            // Top adds the normal offset and Bot subtracts it. Any other value leaves justify 0
            // and the point at the origin.
            switch (loc)
            {
                case SlabRebarTextPosition.LeftTop:
                    justify = 12;
                    textPt = rebarLine[0] + lineVec * drawingRatio * offset;
                    break;

                case SlabRebarTextPosition.LeftBot:
                    justify = 14;
                    textPt = rebarLine[0] - lineVec * drawingRatio * offset;
                    break;

                case SlabRebarTextPosition.CenterTop:
                    justify = 22;
                    textPt = (rebarLine[0] + rebarLine[1]) / 2 + lineVec * drawingRatio * offset;
                    break;

                case SlabRebarTextPosition.CenterBot:
                    justify = 24;
                    textPt = (rebarLine[0] + rebarLine[1]) / 2 - lineVec * drawingRatio * offset;
                    break;

                case SlabRebarTextPosition.RightTop:
                    justify = 32;
                    textPt = rebarLine[1] + lineVec * drawingRatio * offset;
                    break;

                case SlabRebarTextPosition.RightBot:
                    justify = 34;
                    textPt = rebarLine[1] - lineVec * drawingRatio * offset;
                    break;
            }

            drawArea.SetActiveLayer(layerName);
            // The offset point is in model coordinates, so the offset is scaled again together
            // with the position.
            drawArea.DrawText(str, TranslateCoordinateX(textPt.x), TranslateCoordinateY(textPt.y), textStyleName, angle, justify, 1);
        }

        /// <summary>
        /// 배근 텍스트, 레이어, 치수 스타일을 설정
        /// </summary>
        /// <param name="drawArea"></param>
        private void SetDrawingStyles(VCadDrawTool drawArea)
        {
            // Style 19 is used for diameter text and style 20 for length text by the methods
            // below.
            TextStyle diaTextStyle = ParaManager.Instance.TextStyle_Slab[19];
            drawArea.AddTextStyle(diaTextStyle.Name, diaTextStyle.Font, TranslateSize(diaTextStyle.Height), diaTextStyle.Underline, diaTextStyle.Bold, diaTextStyle.Italic);
            TextStyle lengthTextStyle = ParaManager.Instance.TextStyle_Slab[20];
            drawArea.AddTextStyle(lengthTextStyle.Name, lengthTextStyle.Font, TranslateSize(lengthTextStyle.Height), lengthTextStyle.Underline, lengthTextStyle.Bold, lengthTextStyle.Italic);
            TextStyle dimTextStyle = ParaManager.Instance.TextStyle_Slab[21];
            drawArea.AddTextStyle(dimTextStyle.Name, dimTextStyle.Font, TranslateSize(dimTextStyle.Height), dimTextStyle.Underline, dimTextStyle.Bold, dimTextStyle.Italic);

            // Top uses line layer 0, dimension layer 4 and text layer 2; bottom uses 1, 5 and 3.
            // DrawRebarLine, DrawRebarDim and the text methods choose from the same indices.
            LineLayerStyle topLineStyle = ParaManager.Instance.LineLayerStyle_Slab[0];
            LineLayerStyle topDimStyle = ParaManager.Instance.LineLayerStyle_Slab[4];
            TextLayerStyle topTextStyle = ParaManager.Instance.TextLayerStyle_Slab[2];
            drawArea.AddLayer(topLineStyle.Name, topLineStyle.LineType_Invisable, topLineStyle.LineColor, topLineStyle.LineWeight);
            drawArea.AddLayer(topTextStyle.Name, topTextStyle.Color);
            drawArea.AddLayer(topDimStyle.Name, topDimStyle.LineType_Invisable, topDimStyle.LineColor, topDimStyle.LineWeight);

            LineLayerStyle botLineStyle = ParaManager.Instance.LineLayerStyle_Slab[1];
            LineLayerStyle botDimStyle = ParaManager.Instance.LineLayerStyle_Slab[5];
            TextLayerStyle botTextStyle = ParaManager.Instance.TextLayerStyle_Slab[3];
            drawArea.AddLayer(botLineStyle.Name, botLineStyle.LineType_Invisable, botLineStyle.LineColor, botLineStyle.LineWeight);
            drawArea.AddLayer(botTextStyle.Name, botTextStyle.Color);
            drawArea.AddLayer(botDimStyle.Name, botDimStyle.LineType_Invisable, botDimStyle.LineColor, botDimStyle.LineWeight);

            // Dimension text takes its colour from the top text layer for both top and bottom.
            short dimTextColor = topTextStyle.Color;
            double drawingRatio = 1.0 / drawArea.GetDrawingScales();
            double dimTextHeight = dimTextStyle.Height * drawingRatio;
            string dimTextStyleName = dimTextStyle.Name;
            // When the registered style height differs from the scaled height, the name gets the
            // rounded height added. A height of 250 makes the name end in "250".
            if (MathLib.Constants.NotEquals(drawArea.GetTextStyle(dimTextStyleName).Height, dimTextHeight))
                dimTextStyleName = string.Format("{0}{1}", dimTextStyleName, Math.Round(dimTextHeight));

            short precision = ParaManager.Instance.PreferenceDrawing.Precision;
            string styleName = string.Format("{0}_1/{1}", DimStyleName, 1 / myScale_Detail);
            // The next-to-last argument is the inverse of ScaleSize's ratio times the unit length
            // factor.
            drawArea.AddDimStyle(styleName, dimTextStyleName, dimTextHeight, 1, 0, 0, precision, dimTextColor, 1, drawingRatio, 0, 0, 0, 1, myScale_Form / myScale_Detail * ParaManager.Instance.UnitLengthFactor, false);
        }

        /// <summary>
        /// 대표 배근선을 그림.
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="zone"></param>
        void DrawRepresentativeRebar(VCadDrawTool DrawArea, SlabZone zone)
        {
            // Later code reads rebarLine[0] and rebarLine[1], so the zone must give at least two
            // crossings.
            Point2DList rebarLine = GetCenterRebarLine(zone);
            Point2DList dimPtList = GetDimPoint(zone, rebarLine);

            bool isTop = zone.RebarLocation == SlabRebarLocation.Top;

            /////지름 텍스트
            string diaMain = zone.DiaAdd1;
            //DIA
            string diaMainSpace = ConvertLengthToString(zone.SpaceAdd1);
            // The line length and the dimension length are each formatted with the drawing
            // precision.
            string diaMainPosLenth = ConvertLengthToString(rebarLine[0].GetDistance(rebarLine[1]));
            string diaMainDimLength = ConvertLengthToString(dimPtList[0].GetDistance(dimPtList[1]));
            string unitString = ParaManager.Instance.GetDrawingUnitString();
            string topBotString = isTop ? TC._K("TOP_") : TC._K("BOTTOM_");

            string diaAdd = zone.DiaAdd2; 
            string diaAddSpace = ConvertLengthToString(zone.SpaceAdd2);
            bool isExistDiaAdd = !string.IsNullOrEmpty(diaAdd) && zone.SpaceAdd2 > 0;

            // The configured format receives diameter, spacing, line length, dimension length,
            // unit and top/bottom text as {0} to {5}.
            string diaMainResult = string.Format(ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.FormatDia, diaMain, diaMainSpace, diaMainPosLenth, diaMainDimLength, unitString, topBotString);
            // When a second diameter with positive spacing exists, a fixed "dia/space + dia/space"
            // text replaces the configured format.
            if (isExistDiaAdd) 
                diaMainResult = string.Format("{0}/{1} + {2}/{3} {4}", diaMain, diaMainSpace, diaAdd, diaAddSpace, topBotString);

            //LENGTH
            string diaMainLengthResult = string.Format(ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.FormatLength, diaMain, diaMainSpace, diaMainPosLenth, diaMainDimLength, unitString, topBotString);

            // The line, both texts and then the dimension are drawn, each on its top or bottom
            // layer.
            DrawRebarLine(DrawArea, rebarLine, isTop);
            DrawRebarDiaText(DrawArea, rebarLine, diaMainResult, isTop, false);
            DrawRebarLengthText(DrawArea, rebarLine, diaMainLengthResult, isTop, false);
            DrawRebarDim(DrawArea, dimPtList, isTop, rebarLine);
        }

        /// <summary>
        /// Adds the width dimension, moves its text to a set position and marks where the rebar
        /// line crosses it.
        /// </summary>
        private void DrawRebarDim(VCadDrawTool DrawArea, Point2DList dimPtList, bool isTop, Point2DList rebarLine)
        {
            string styleName = string.Format("{0}_1/{1}", DimStyleName, 1 / myScale_Detail);
            // Dimension layer 4 is used for top and 5 for bottom, matching SetDrawingStyles.
            string layerName = ParaManager.Instance.LineLayerStyle_Slab[isTop ? 4 : 5].Name;
            DrawArea.SetActiveLayer(layerName);
            VDrawI5.vdDimension tempDim = DrawArea.DrawDimension(TranslateCoordinateX(dimPtList[0].x), TranslateCoordinateY(dimPtList[0].y), TranslateCoordinateX(dimPtList[1].x), TranslateCoordinateY(dimPtList[1].y), styleName, 0, 0, true);
            MiviTro.Professional.vdFigures.vdDimension dim = tempDim.WrapperObject as MiviTro.Professional.vdFigures.vdDimension;
            dim.TextMovement = VdConstDimTextMovement.vdMoveExtendDimLine;
            // The text gap is divided by the drawing scale, then applied along the left normal of
            // the dimension at DimTextPos.
            double space = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.DimTextSpace / DrawArea.GetDrawingScales();
            double pos = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.DimTextPos;
            Point2D textPt = dimPtList[0] * (1 - pos) + dimPtList[1] * pos;
            Vector2D normalVec = new Vector2D(dimPtList[0], dimPtList[1]).Normalize;
            textPt += normalVec.RotateL90 * space;
            dim.UsingDefaultTextPosition = false;
            dim.TextPosition = new gPoint(TranslateCoordinateX(textPt.x), TranslateCoordinateY(textPt.y));
            // The extension lines are shifted by half the arrow size in opposite directions.
            dim.ExtLineDist1 = dim.ArrowSize / 2;
            dim.ExtLineDist2 = -dim.ArrowSize / 2;

            Point2D interPoint;

            // With no crossing, no marker is drawn; otherwise a circle of half the arrow size
            // marks the crossing.
            if (0 == Geo2D.GetLineLineCross(rebarLine[0], rebarLine[1], dimPtList[0], dimPtList[1], out interPoint))
                return;

            DrawArea.DrawCircle(TranslateCoordinateX(interPoint.x), TranslateCoordinateY(interPoint.y), dim.ArrowSize / 2);
        }

        /// <summary>
        /// 배근 길이 텍스트를 그림. True : 상부 / False : 하부
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="rebarLine"></param>
        /// <param name="strLength"></param>
        /// <param name="isTop"></param>
        /// <param name="isAll"></param>
        void DrawRebarLengthText(VCadDrawTool DrawArea, Point2DList rebarLine, string strLength, bool isTop, bool isAll)
        {
            string topBotLayerName = ParaManager.Instance.TextLayerStyle_Slab[isTop ? 2 : 3].Name;
            string textStyle = ParaManager.Instance.TextStyle_Slab[20].Name;

            SlabRebarTextPosition pos;
            double offset;

            if (isAll) {
                pos = ParaManager.Instance.SlabStyle.DrawAllRebar.PositionLength;
                offset = ParaManager.Instance.SlabStyle.DrawAllRebar.SpaceLength;
            } else { 
                pos = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.PositionLength;
                offset = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.SpaceLength;
            }

            DrawRebarText(DrawArea, rebarLine, strLength, topBotLayerName, textStyle, pos, offset);
        }

        /// <summary>
        /// 배근 지름 텍스트를 그림. True : 상부 / False : 하부
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="rebarLine"></param>
        /// <param name="strDia"></param>
        /// <param name="isTop"></param>
        /// <param name="isAll"></param>
        void DrawRebarDiaText(VCadDrawTool DrawArea, Point2DList rebarLine, string strDia, bool isTop, bool isAll)
        {
            string topBotLayerName = ParaManager.Instance.TextLayerStyle_Slab[isTop ? 2 : 3].Name;
            string textStyle = ParaManager.Instance.TextStyle_Slab[19].Name;

            SlabRebarTextPosition pos;
            double offset;

            if (isAll) {
                pos = ParaManager.Instance.SlabStyle.DrawAllRebar.PositionDia;
                offset = ParaManager.Instance.SlabStyle.DrawAllRebar.SpaceDia;
            } else { 
                pos = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.PositionDia;
                offset = ParaManager.Instance.SlabStyle.DrawRepresentativeRebar.SpaceDia;
            }

            DrawRebarText(DrawArea, rebarLine, strDia, topBotLayerName, textStyle, pos, offset);
        }

        /// <summary>
        /// 배근 라인을 그림. TRUE : 상부, FALSE : 하부
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="rebarLine"></param>
        /// <param name="isTop"></param>
        void DrawRebarLine(VCadDrawTool DrawArea, Point2DList rebarLine, bool isTop)
        {
            LineLayerStyle layerStyle = ParaManager.Instance.LineLayerStyle_Slab[isTop ? 0 : 1];
            DrawArea.AddLayer(layerStyle.Name, layerStyle.LineType_Invisable, layerStyle.LineColor, layerStyle.LineWeight);
            double x0 = TranslateCoordinateX(rebarLine[0].x);
            double y0 = TranslateCoordinateY(rebarLine[0].y);
            double x1 = TranslateCoordinateX(rebarLine[1].x);
            double y1 = TranslateCoordinateY(rebarLine[1].y);

            DrawArea.DrawLine(x0, y0, x1, y1, 0);
        }

        /// <summary>
        /// 점 목록의 폭을 구하는 함수
        /// 주어진 방향의 기준선에서 각 점까지의 부호 있는 거리를 구하여 최소, 최대 값을 추출한다.
        /// </summary>
        /// <param name="ptList"></param>
        /// <param name="parallelVec"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        double CalcPointListWidth(Point2DList ptList, Vector2D parallelVec, out double start, out double end)
        {
            Line2D stdLine = new Line2D(parallelVec, 0);

            List<double> acceptablePos = new List<double>();
            foreach (Point2D pt in ptList)
            {
                double disSign = Math.Round(stdLine.GetDisSign(pt));
                if (!acceptablePos.Contains(disSign))
                    acceptablePos.Add(disSign);
            }

            acceptablePos.Sort();

            start = acceptablePos[0];
            end = acceptablePos[acceptablePos.Count - 1];

            return end - start;
        }

        /// <summary>
        /// 전체 Line을 그림.
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="zone"></param>
        void DrawAllRebar(VCadDrawTool DrawArea, SlabZone zone)
        {
            List<Point2DList> rebarLineList;
            List<string> boundaryIndexKeyList;
            GetAllRebarLineList(zone, out rebarLineList, out boundaryIndexKeyList);
            // With no segments there is nothing to label; the index selection below also reads
            // index 0.
            if (rebarLineList.Count == 0)
                return;

            bool isTop = zone.RebarLocation == SlabRebarLocation.Top;

            List<int> diaIndexList = GetIndexList(rebarLineList, ParaManager.Instance.SlabStyle.DrawAllRebar.DisplayTypeDia, boundaryIndexKeyList);
            List<int> lengthIndexList = GetIndexList(rebarLineList, ParaManager.Instance.SlabStyle.DrawAllRebar.DisplayTypeLength, boundaryIndexKeyList);

            double start = 0.0, end = 0.0;
            // The dimension-length text uses the width across the unrotated direction, the same
            // for every line.
            double width = CalcPointListWidth(zone.Boundary, zone.Direction.ToVector2D.Normalize, out start, out end);
            
            for (int i = 0; i < rebarLineList.Count; i++)
            {
                Point2DList rebarLine = rebarLineList[i];
                DrawRebarLine(DrawArea, rebarLine, isTop);

                string diaMain = zone.DiaAdd1;
                //DIA
                string diaMainSpace = ConvertLengthToString(zone.SpaceAdd1);
                // Only the segment length changes from line to line; the other strings repeat each
                // time.
                string diaMainPosLenth = ConvertLengthToString(rebarLine[0].GetDistance(rebarLine[1]));
                string diaMainDimLength = ConvertLengthToString(width);
                string unitString = ParaManager.Instance.GetDrawingUnitString();
                string topBotString = isTop ? TC._K("TOP_") : TC._K("BOTTOM_");
                
                string diaAdd = zone.DiaAdd2;
                string diaAddSpace = ConvertLengthToString(zone.SpaceAdd2);
                bool isExistDiaAdd = !string.IsNullOrEmpty(diaAdd) && zone.SpaceAdd2 > 0;

                string diaMainResult = string.Format(ParaManager.Instance.SlabStyle.DrawAllRebar.FormatDia, diaMain, diaMainSpace, diaMainPosLenth, diaMainDimLength, unitString, topBotString);
                if (isExistDiaAdd)
                    diaMainResult = string.Format("{0}/{1} + {2}/{3} {4}", diaMain, diaMainSpace, diaAdd, diaAddSpace, topBotString);

                //LENGTH
                string diaMainLengthResult = string.Format(ParaManager.Instance.SlabStyle.DrawAllRebar.FormatLength, diaMain, diaMainSpace, diaMainPosLenth, diaMainDimLength, unitString, topBotString);

                if (diaIndexList.Contains(i))
                    DrawRebarDiaText(DrawArea, rebarLineList[i], diaMainResult, isTop, true);

                if (lengthIndexList.Contains(i))
                    DrawRebarLengthText(DrawArea, rebarLineList[i], diaMainLengthResult, isTop, true);
            }
        }

        /// <summary>
        /// 출력해야할 Index를 반환하는 함수.
        /// </summary>
        /// <param name="rebarLineList"></param>
        /// <param name="displayType"></param>
        /// <param name="boundaryIndexKeyList"></param>
        /// <returns></returns>
        List<int> GetIndexList(List<Point2DList> rebarLineList, SlabRebarTextDisplayType displayType, List<string> boundaryIndexKeyList)
        {
            List<int> ret = new List<int>();
            switch (displayType)
            {
                case SlabRebarTextDisplayType.All:
                    for (int i = 0; i < rebarLineList.Count; i++)
                        ret.Add(i);

                    break;

                case SlabRebarTextDisplayType.Top:
                    ret.Add(rebarLineList.Count - 1);
                    break;

                case SlabRebarTextDisplayType.Center:
                    ret.Add(rebarLineList.Count / 2);
                    break;

                case SlabRebarTextDisplayType.Bottom:
                    ret.Add(0);
                    break;

                case SlabRebarTextDisplayType.Longest:
                    double maxLength = 0;
                    int maxIdx = -1;
                    for (int i = 0; i < rebarLineList.Count; i++)
                    {
                        Point2DList ptList = rebarLineList[i];
                        double length = Math.Round(ptList[0].GetDistance(ptList[1]));
                        if (maxLength <= length)
                        {
                            maxLength = length;
                            maxIdx = i;
                        }
                    }

                    ret.Add(maxIdx);
                    break;

                case SlabRebarTextDisplayType.Range:
                    double prevScale = double.MinValue;
                    double scaleDifference = ParaManager.Instance.SlabStyle.DrawAllRebar.RangeLength;
                    for (int i = rebarLineList.Count - 1; i >= 0; i--)
                    {
                        Point2DList ptList = rebarLineList[i];
                        double currLength = Math.Round(ptList[0].GetDistance(ptList[1]));
                        if (Math.Abs(prevScale - currLength) > scaleDifference)
                        {
                            ret.Add(i);
                            prevScale = currLength;
                        }
                    }

                    break;

                // Picks every MultipleLength-th index starting at 0; a value of 3 gives 0, 3, 6.
                // Integer modulo by zero throws, so the setting must be non-zero.
                case SlabRebarTextDisplayType.Multiple:
                    int multipleOfLine = ParaManager.Instance.SlabStyle.DrawAllRebar.MultipleLength;
                    for (int i = 0; i < rebarLineList.Count; i++)
                    {
                        if(i % multipleOfLine == 0)
                            ret.Add(i);
                    }

                    break;
                    
                // Picks the first and last lines and both neighbours around each change of edge
                // key. Keys [a, a, b, b, c] give [0, 1, 2, 4]; the loop stops before the last
                // index, so a change there is covered only by adding the last index.
                case SlabRebarTextDisplayType.OnBounary:
                    string preKey = boundaryIndexKeyList[0];
                    ret.Add(0);
                    for (int i = 1; i < boundaryIndexKeyList.Count - 1; i++)
                    {
                        if (preKey != boundaryIndexKeyList[i])
                        {
                            if (!ret.Contains(i - 1))
                                ret.Add(i - 1);
                            if (!ret.Contains(i))
                                ret.Add(i);

                            preKey= boundaryIndexKeyList[i];
                        }
                    }

                    if (!ret.Contains(boundaryIndexKeyList.Count - 1))
                        ret.Add(boundaryIndexKeyList.Count - 1);

                    break;

            }

            return ret;
        }

        /// <summary>
        /// For drawing output, a height is divided by the form scale. A height of 3 at scale 0.01
        /// becomes 300.
        /// </summary>
        private double TranslateSize(double size)
        {
            return myForDrawing ? size / myScale_Form : size * 100 * ParaManager.Instance.UnitLengthFactor;
        }

        /// <summary>
        /// Shifts by the origin, scales, then adds the insert point and offset. x 5000, origin
        /// 1000, ratio 0.5, insert 100 and offset 0 give 2100.
        /// </summary>
        private double TranslateCoordinateX(double x)
        {
            return ScaleSize(x - myX0) + myX_Insert + x_Dist;
        }

        private double TranslateCoordinateY(double y)
        {
            return ScaleSize(y - myY0) + myY_Insert + y_Dist;
        }

        private double ScaleSize(double size)
        {
            return size * (myScale_Detail / myScale_Form);
        }

        /// <summary>
        /// Converts to display units and formats with the drawing precision as "F{n}". Precision 1
        /// gives one decimal place.
        /// </summary>
        private string ConvertLengthToString(double length)
        {
            double convertedLength = ParaManager.Instance.GetConvertedLength(length);
            return convertedLength.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision.ToString());
        }
    }
}
