/*
 * Turns closed outlines on one floor into solid zone hatches, each colored by the slab rebar
 * contour it overlaps most. The command either takes a given figure or asks the user to click a
 * polygon or pick existing polylines, circles, ellipses and arcs. Each figure is flattened to 2D
 * points, clipped to the floor's slab outlines minus openings, and matched to the contour of the
 * same floor, direction and rebar location with the largest shared area. The result is drawn as a
 * hatch tagged with that contour key. Colors come from a hue ramp over the contours' rebar ordered
 * by area, and each source figure is marked deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiviTro;
using MiviTro.Geometry;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Serialize;
using MiviTro.Actions;

using NORBEVIA.CAD.Entities;
using NORBEVIA.Resource;
using NORBEVIA.CAD.Utilities;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using System.Drawing;

namespace NORBEVIA.CAD.DShop.Commands
{
    public class SlabZone : BaseCADCommand
    {
        /// <summary>
        /// Prompt helper bound to the same document as the command; every user input below goes
        /// through it.
        /// </summary>
        Utility _util;

        internal SlabZone(vdDocument doc) : base(doc) { _util = new Utility(doc); }
        /// <summary>
        /// Interactive entry: with no curve the command prompts for a polygon or a selection.
        /// </summary>
        public static bool Execute(vdDocument doc, int floorKey, bool isMainDir, SlabRebarLocation loc)
        {
            SlabZone command = new SlabZone(doc);
            return command.CmdSlabZone(floorKey, isMainDir, loc, null);
        }
        /// <summary>
        /// When curve is not null, all prompting is skipped and only that figure is converted.
        /// </summary>
        public static bool Execute(vdDocument doc, int floorKey, bool isMainDir, SlabRebarLocation loc, vdFigure curve)
        {
            SlabZone command = new SlabZone(doc);
            return command.CmdSlabZone(floorKey, isMainDir, loc, curve);
        }
        internal bool CmdSlabZone(int floorKey, bool isMainDir, SlabRebarLocation loc, vdFigure curve)
        {
            // With a document present, a true result from RaiseActionStart ends the command with
            // false before the undo group opens.
            if (Document != null)
                if (RaiseActionStart("CmdSlabZone"))
                    return false;



            Undo("begin");
            HighLightOffSelectedEntity("");

            // The given curve is converted like a selected figure, so it is also marked deleted
            // afterwards.
            if (curve != null)
            {
                vdSelection selection1 = new vdSelection();
                selection1.AddItem(curve);

                ConvertToSlabZone(selection1, floorKey , isMainDir, loc);

                return Success();
            }


            // A clicked point starts polygon drawing; any other non-cancel reply, such as the "O"
            // keyword, falls through to object selection.
            string[] keywords = new string[1] { "O" };
            string options = "O";



            string msg = TC._K("PT_SEL_ERROR");



            string SelectTitle = TC._K("SEL_SP4");

            ResultStruct apntres =

                  _util.GetUserPointEx(SelectTitle, keywords, options, msg, BaseAction.valueType.vdAny);
            if (apntres.Status == ResultStatus.Cancel)
            {
                return Error();
            }

            vdSelection selection = new vdSelection();
            selection.SetUnRegisterDocument(Document);
            gPoint pt1 = apntres.ResultValue as gPoint;
            if (pt1 != null)
            {
                // Preview polyline added to the layout so the outline shows while points are
                // clicked; it later becomes the zone outline and is deleted like any selected
                // figure.
                vdPolyline pl = new vdPolyline();
                pl.SetUnRegisterDocument(Document);
                pl.InitializeProperties();
                pl.setDocumentDefaults();
                Document.ActiveLayOut.Entities.AddItem(pl);
                Vertexes vertexes = new Vertexes();
                vertexes.Add(pt1);
                while (true)
                {
                    // The close keyword is offered only once at least three vertices exist, the
                    // minimum for a closed area.
                    if (vertexes.Count > 2)
                    {
                        SelectTitle = TC._K("NEXT_POINT_OR_CLOSE");
                        options = "C";
                        keywords = new string[1] { "C" };
                    }
                    else
                    {
                        SelectTitle = TC._K("NEXT_POINT");
                        options = null;
                        keywords = null;
                    }
                    // Each new point is asked relative to the last vertex.
                    apntres = _util.GetUserRefPointEx(SelectTitle, keywords, options, msg, vertexes.Last().AsgPoint());



                    if (apntres.Status == ResultStatus.Cancel)
                    {
                        // On cancel the preview polyline is marked deleted so no partial outline
                        // remains.
                        pl.Deleted = true;
                        return Error();
                    }
                    gPoint pt2 = apntres.ResultValue as gPoint;
                    if (pt2 == null)
                    {
                        // A string reply of "C" in any case ends the loop; a reply that is neither
                        // a point nor a string ends the command with an error.
                        string res = apntres.ResultValue as string;
                        if (res == null)
                            return Error();
                        if (res.ToUpper() == "C")
                            break;
                    }

                    // Clicking the first vertex again closes the polygon without adding a
                    // duplicate point.
                    if (pt2.Equals(vertexes[0].AsgPoint()))
                        break;

                    vertexes.Add(pt2);
                    // The vertex list is reassigned and the polyline refreshed so the preview
                    // grows with each click.
                    pl.VertexList = vertexes;
                    pl.Update();
                    pl.Invalidate();
                }

                pl.Flag = VdConstPlineFlag.PlFlagCLOSE;
                pl.Update();
                pl.Invalidate();

                selection.AddItem(pl);

            }
            else
            {
                ResultStruct result = _util.GetUserMultySelectionEx(TC._K("SEL_OBJ"), null, null, TC._K("SEL_ERROR"), true);
                if (result.Status == ResultStatus.Cancel)
                {
                    return Error();
                }

                vdSelection tempSelection = result.ResultValue as vdSelection;
                if (tempSelection != null)
                {
                    foreach (vdFigure fig in tempSelection)
                    {
                        // Only polylines, circles, ellipses and arcs are kept; other picked
                        // entities are ignored and left in the drawing.
                        if (fig as vdPolyline != null || fig as vdCircle != null ||
                            fig as vdEllipse != null || fig as vdArc != null                           )
                        {
                            selection.AddItem(fig);
                        }
                    }
                }	

                
            }
            ConvertToSlabZone(selection, floorKey, isMainDir, loc);

            return Success();
        }
        /// <summary>
        /// Approximates a figure by a 2D point list. Straight polyline vertices are copied, and a
        /// bulged segment is replaced by 100 samples of its arc, reversed when the arc does not
        /// start at the vertex so the points keep the polyline's direction. Consecutive duplicate
        /// points are dropped. Figures of any other type give an empty list, which the caller
        /// skips.
        /// </summary>
        private Point2DList FigureToPointList(vdFigure fig)
        {
            Point2DList pts = new Point2DList();
            if (fig as vdPolyline != null)
            {
                vdPolyline pl = fig as vdPolyline;
                for (int i = 0; i < pl.VertexList.Count; i++)
                {
                    Vertex v = pl.VertexList[i];
                    if (v.Bulge != 0)
                    {
                        vdArc arc = pl.GetFigureAtSegmentIndex(i) as vdArc;
                        if (arc != null)
                        {
                            gPoints samples = arc.GetSamplePoints(100, 0.0);
                            if (arc.getStartPoint().Equals(v.AsgPoint()) == false)
                                samples.Reverse();

                            foreach (gPoint pt in samples)
                            {
                                Point2D cpt = new Point2D(pt.x, pt.y);
                                if (cpt.Equals(pts.Last) == false)
                                    pts.Add(cpt);
                            }
                        }
                    }
                    else
                    {
                        Point2D cpt = new Point2D(v.x, v.y);
                        if (cpt.Equals(pts.Last) == false)
                            pts.Add(cpt);
                    }

                }
            }
            else if (fig as vdCircle != null || fig as vdEllipse != null || fig as vdArc != null)
            {
                gPoint center = null;
                if (fig as vdCircle != null)
                {
                    center = (fig as vdCircle).Center;
                }
                else if (fig as vdEllipse != null)
                {
                    center = (fig as vdEllipse).Center;
                }
                else if (fig as vdArc != null)
                {
                    center = (fig as vdArc).Center;
                }

                vdCurve arc = fig as vdCurve;
                if (fig != null)
                {
                    gPoints samples = arc.GetSamplePoints(100, 0.0);
                    foreach (gPoint pt in samples)
                    {
                        Point2D cpt = new Point2D(center.x + pt.x, center.y + pt.y);
                        if (cpt.Equals(pts.Last) == false)
                            pts.Add(cpt);
                    }
                }
            }
            return pts;
        }
        /// <summary>
        /// Maps each rebar key to an ARGB color, ordered by rebar area. The sort key adds the rebar
        /// key times 1e-10, so rebars of equal area stay apart while repeats of the same rebar with
        /// the same area collapse into one entry. The smallest area gets hue 0 and the largest hue
        /// 1.
        /// </summary>
        private Dictionary<int, int> GetContourColorMap(List<SlabContour> contourList)
        {
            SortedDictionary<double, int> map = new SortedDictionary<double, int>();
            foreach (SlabContour contour in contourList)
            {
                double value = contour.GetRebarArea() + contour.SlabRebarKey * 0.0000000001;
                if (map.ContainsKey(value) == false)
                {
                    map.Add(value, contour.SlabRebarKey);
                }
            }
            List<int> rebarKeys = new List<int>();
            foreach (int rebarKey in map.Values)
            {
                rebarKeys.Add(rebarKey);
            }
            // One extra color is made and slot 0 is never used. With three rebars, count is 4 and
            // the hues are 0, 0, 0.5 and 1, so the rebars get 0, 0.5 and 1. With one rebar, count
            // is 2 and it gets hue 0.
            int count = rebarKeys.Count + 1;
            List<int> colorArgbList = new List<int>();

            for (int i = 0; i < count; i++)
            {
                double num = 0;
                if (i > 0 && count > 2)
                    num = (double)(i - 1) / (double)(count - 2);

                System.Drawing.Color value = ScalarToRGB(num);
                colorArgbList.Add(value.ToArgb());
            }
            count = rebarKeys.Count;
            Dictionary<int, int> resultMap = new Dictionary<int, int>();
            for (int i = 0; i < count; i++)
            {
                resultMap.Add(rebarKeys[i], colorArgbList[i + 1]);
            }
            return resultMap;
        }

        /// <summary>
        /// Converts a hue in 0..1 into a color by splitting the range into six equal bands and
        /// blending linearly between neighbouring entries of the R, G and B tables. Hue 0 gives
        /// pure blue and hue 1 pure red. A hue on a band edge falls into the lower band, and both
        /// bands give the same color there.
        /// </summary>
        System.Drawing.Color ScalarToRGB(double Hue)
        {
            double red, green, blue;
            double[] R = { 1, 0.75, 0.5, 0.5, 0, 0, 0 };
            double[] G = { 0, 0.25, 0.5, 0.75, 1, 0.5, 0 };
            double[] B = { 0, 0, 0, 0, 0, 0.5, 1 };
            //array of colors corresponding to hue ranges

            int colorIndex = 0;
            double previousRatio = 0;
            double ratio = 0;

            for (int i = 1; i <= 6; ++i)
            {
                previousRatio = (i - 1) / 6.0;
                ratio = i / 6.0;
                //determine which color range the hue is within
                if ((Hue >= previousRatio && Hue <= ratio))
                {
                    colorIndex = i;
                    break;
                }
            }
            // The band number is reversed so that low hues use the blue end of the tables. For hue
            // 0.5 the band is 3 and the index is 4, with blend factor (0.5 - 1/3) * 6 = 1. That
            // yields R 0.5, G 0.75, B 0.
            colorIndex = 7 - colorIndex;

            //keep a balanced rgb
            red = R[colorIndex] + (R[colorIndex - 1] - R[colorIndex]) * (Hue - previousRatio) * 6;
            green = G[colorIndex] + (G[colorIndex - 1] - G[colorIndex]) * (Hue - previousRatio) * 6;
            blue = B[colorIndex] + (B[colorIndex - 1] - B[colorIndex]) * (Hue - previousRatio) * 6;
            // Dividing by the largest channel makes the brightest channel 1. For hue 0.5 this
            // turns (0.5, 0.75, 0) into (170, 255, 0).
            double mag = Math.Max(Math.Max(red, green), blue);
            if (mag > 0)
            {
                //increase verbosity of lesser valued colors
                red /= mag;
                green /= mag;
                blue /= mag;
            }
            
            return System.Drawing.Color.FromArgb((int)(red * 255), (int)(green * 255), (int)(blue * 255));
        }
        
        /// <summary>
        /// Loads every stored contour and keeps those whose slab belongs to the floor and whose
        /// direction and rebar location match. These contours feed the color map.
        /// </summary>
        private List<SlabContour> GetContourList(int floorKey, bool isMainDir, SlabRebarLocation loc)
        {
            T_Key_List contourKeys = new T_Key_List();
            DBManager.Instance.GetSlabContourAllKeys(ref contourKeys);
            List<SlabContour> resultList = new List<SlabContour>();
            foreach (int key in contourKeys)
            {
                SlabContour contour = null;
                if (DBManager.Instance.GetSlabContour(key, ref contour))
                {
                    // The floor is read from the contour's slab unique ID, not stored on the
                    // contour.
                    if (DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(contour.SlabKey) == floorKey &&
                        contour.IsMainDirection == isMainDir &&
                        contour.RebarLocation == loc)
                    {
                        resultList.Add(contour);
                    }
                }
            }
            return resultList;
        }
        private void ConvertToSlabZone(vdSelection selection, int floorKey, bool isMainDir, SlabRebarLocation loc)
        {
            // The color map is built once from all matching contours, so every zone made in one
            // run uses the same scale.
            List<SlabContour> contourList = GetContourList(floorKey, isMainDir, loc);
            Dictionary<int, int> colorDic = GetContourColorMap(contourList);
            foreach (vdFigure fig in selection)
            {
                Point2DList ptList = FigureToPointList(fig);
                if (ptList.Count == 0)
                    continue;
                int key = -1;
                // Any exception in clipping, matching or drawing falls back to the unclipped
                // outline. A null boundary from GetZoneBoundary also reaches this fallback, at the
                // latest when DrawSlabZone reads its count.
                try
                {
                    Point2DList boundary = GetZoneBoundary(floorKey, ptList);
                    key = FindContourKey(boundary, floorKey, isMainDir, loc);
                    DrawSlabZone(boundary, key, colorDic);
                }
                catch
                {
                    key = FindContourKey(ptList, floorKey, isMainDir, loc);
                    DrawSlabZone(ptList, key, colorDic);
                }

                // The source figure is removed only after its hatch has been drawn, whichever
                // branch produced it.
                fig.Deleted = true;
                fig.Invalidate();
            }
        }
        /// <summary>
        /// Builds the zone outline. The figure is intersected with the outlines of all slabs on the
        /// floor, and the floor's slab openings are then subtracted. Only the largest resulting
        /// piece is returned. The result is null when no piece has a positive area.
        /// </summary>
        private Point2DList GetZoneBoundary(int floorKey, Point2DList ptList)
        {
            T_Key_List keyList = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref keyList);

            List<Point2DList> boundaryList = new List<Point2DList>();
            List<Point2DList> holeList = new List<Point2DList>();

            foreach (int key in keyList)
            {
                // Slabs are filtered by the floor encoded in their own key before being loaded.
                if (DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(key) != floorKey)
                    continue;

                DBMS.AppDB.DataClass.Model.Slab slab = null;
                if (DBManager.Instance.GetSlab(key, ref slab))
                {
                    foreach (Point3DList boundary in slab.BoundaryList)
                    {
                        boundaryList.Add(boundary.ToPoint2DList);
                    }
                    foreach (int oKey in slab.OpeningKeyList)
                    {
                        SlabOpening opening = null;
                        if (DBManager.Instance.GetSlabOpening(oKey, ref opening))
                        {
                            holeList.Add(opening.Boundary.ToPoint2DList);
                        }
                    }
                }
            }
            Point2DList[] crossPtList = Topology.CrossPolygon( new Point2DList[] { ptList }, boundaryList.ToArray());
            Point2DList[] subPtList = Topology.SubtractPolygon(crossPtList, holeList.ToArray());

            Point2DList maxPtList = null;
            double maxArea = 0;
            foreach (Point2DList pts in subPtList)
            {
                double area = pts.GetArea();
                if (maxArea < area)
                {
                    maxArea = area;
                    maxPtList = pts;
                }
            }
            return maxPtList;
        }
        /// <summary>
        /// Adds a solid hatch for the outline, with the pen and fill in the contour's rebar color.
        /// The contour key, which is -1 when nothing matched, is stored as the CONTOURKEY extended
        /// property.
        /// </summary>
        private void DrawSlabZone(Point2DList ptList, int contourKey, Dictionary<int, int> colorDic)
        {
            // White is used when the contour key cannot be loaded, as with -1.
            System.Drawing.Color color = System.Drawing.Color.White;
            SlabContour contour = null;
            if (DBManager.Instance.GetSlabContour(contourKey, ref contour))
            {
                // FindContourKey only returns contours that also pass GetContourList's filters, so
                // their rebar key is in the map.
                color = System.Drawing.Color.FromArgb(colorDic[contour.SlabRebarKey]);
            }
            vdPolyhatch hatch = new vdPolyhatch();
            hatch.SetUnRegisterDocument(Document);
            hatch.InitializeProperties();
            hatch.setDocumentDefaults();

            vdPolyline pline = new vdPolyline();
            pline.SetUnRegisterDocument(Document);
            pline.setDocumentDefaults();

            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D pt = ptList[i];
                pline.VertexList.Add(pt.x, pt.y);
            }
            // The boundary polyline is closed so the hatch fills a bounded area.
            pline.Flag = VdConstPlineFlag.PlFlagCLOSE;

            vdCurves curves = new vdCurves();
            curves.AddItem(pline);

            hatch.PolyCurves.AddItem(curves);
            hatch.PenColor.FromSystemColor(color);
            hatch.HatchProperties = new vdHatchProperties();
            hatch.HatchProperties.SetUnRegisterDocument(Document);

            hatch.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
            hatch.HatchProperties.FillColor.FromSystemColor(color);
            hatch.HatchProperties.DrawBoundary = true;
            vdXProperty prop = new vdXProperty();
            prop.Name = "CONTOURKEY";
            prop.PropValue = contourKey;
            hatch.XProperties.AddItem(prop);

            // The hatch goes on the ZONE layer when it exists and keeps the document's default
            // layer otherwise.
            vdLayer layer = Document.Layers.FindName("ZONE");
            if (layer != null)
                hatch.Layer = layer;

            Document.ActiveLayOut.Entities.AddItem(hatch);
        }

        /// <summary>
        /// Picks the contour covering most of the outline. Candidates must match floor, rebar
        /// location and direction, and their rebar must have a nonzero SpaceAdd1 and a non-empty
        /// DiaAdd1. Coverage is the intersection area with the contour's outlines minus its holes.
        /// For overlaps of 2.0 with contour A and 3.5 with B, B wins.
        /// </summary>
        private int FindContourKey(Point2DList ptList, int floorKey, bool isMainDir, SlabRebarLocation loc)
        {
            T_Key_List contourKeys = new T_Key_List();
            DBManager.Instance.GetSlabContourAllKeys(ref contourKeys);
            double maxCover = 0;
            int maxKey = -1;
            Point2DList[] polygon = new Point2DList[] { ptList };
            foreach (int key in contourKeys)
            {
                SlabContour contour = null;
                if (DBManager.Instance.GetSlabContour(key, ref contour))
                {
                    SlabRebar rebar = null;
                    if (DBManager.Instance.GetSlabRebar(contour.SlabRebarKey, ref rebar) &&
                        rebar.SpaceAdd1 != 0.0 && string.IsNullOrEmpty(rebar.DiaAdd1) == false)
                    {
                        if (DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(contour.SlabKey) == floorKey &&
                            contour.RebarLocation == loc &&
                            contour.IsMainDirection == isMainDir)
                        {
                            double cover = 0;
                            Point2DList[] boundary = new Point2DList[contour.BoundaryList.Count];
                            for (int i = 0; i < contour.BoundaryList.Count; i++)
                                boundary[i] = contour.BoundaryList[i].ToPoint2DList;
                            Point2DList[] hole = new Point2DList[contour.HoleBoundaryList.Count];
                            for (int i = 0; i < contour.HoleBoundaryList.Count; i++)
                                hole[i] = contour.HoleBoundaryList[i].ToPoint2DList;

                            cover += Topology.GetIntersectArea(polygon, boundary, hole);
                            // The strict comparison keeps the first contour on ties. It also
                            // leaves -1 when no candidate overlaps with a positive area.
                            if (maxCover < cover)
                            {
                                maxCover = cover;
                                maxKey = key;
                            }
                        }
                    }
                }
            }
            return maxKey;
        }
    }
}
