/*
 * Drives VCadDrawTool against a freshly made AxVDraw control: each test draws lines, polylines,
 * arcs, texts, rectangles, ellipses, blocks or outlines through the tool, then reads the figures
 * back from the control's active layout and checks their type, points and properties. Points pass
 * between plain coordinates and the engine's point objects only through GetPtToObject/PtToObject
 * and GetObjectToPt, so AssertPoint and the conversion test both rely on those being inverse. Each
 * test builds its own control through NewDrawing, so no drawing state is shared between tests.
 */
using System;
using DrawLib;
using NORBEVIA.MathLib;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // DrawLib: the drawing tool the generators and CAD commands draw through, over the CAD engine
    // stand-in (the AxVDraw control and its document).
    public class DrawLibTests
    {
        /// <summary>
        /// The control comes back through the out parameter so a test can read the document
        /// directly, not only through the tool's own queries.
        /// </summary>
        static VCadDrawTool NewDrawing(out AxVDrawLib5.AxVDraw control)
        {
            control = new AxVDrawLib5.AxVDraw();
            return new VCadDrawTool(control);
        }

        /// <summary>
        /// Only x and y are compared, to six decimals, so a z value or tiny rounding in the
        /// engine's point does not fail the check.
        /// </summary>
        static void AssertPoint(VCadDrawTool da, object point, double x, double y)
        {
            double[] p = da.GetObjectToPt(point);
            Assert.Equal(x, p[0], 6);
            Assert.Equal(y, p[1], 6);
        }

        [Fact]
        public void PrimitivesGoIntoTheDrawingWithTheirCoordinates()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);
            da.AddLayer("REBAR", (short)1);
            // Every figure drawn between BeginXProp_MembKind and EndXProp_MembKind carries the
            // "MEMBER7" tag, which is why MakeSelection below finds all five.
            da.BeginXProp_MembKind("MEMBER7");

            vdLine line = da.DrawLine(0, 0, 100, 50);
            vdPolyline pline = da.DrawPolyLine(new double[,] { { 0, 0 }, { 10, 0 }, { 10, 10 } });
            vdCircle circle = da.DrawCircle(5, 5, 2, (short)1);
            vdArc arc = da.DrawArc(0, 0, 10, 0, 90);
            vdText text = da.DrawText("ABC", 1, 2, "0", 0, 23, 1.0);
            da.EndXProp_MembKind("MEMBER7");

            vdEntities entities = control.ActiveDocument.ActiveLayOut.Entities;
            Assert.Equal(5, entities.Count);
            // The layout keeps figures in drawing order, so indexes 0 to 4 match the five draw
            // calls above.
            Assert.Equal(new[] { "VDLINE", "VDPOLYLINE", "VDCIRCLE", "VDARC", "VDTEXT" },
                new[] { entities[0].Type, entities[1].Type, entities[2].Type, entities[3].Type, entities[4].Type });
            Assert.Equal(5, da.MakeSelection("MEMBER7").Count);

            vdLine readLine = (vdLine)entities[0];
            AssertPoint(da, readLine.StartPoint, 0, 0);
            AssertPoint(da, readLine.EndPoint, 100, 50);
            Assert.Equal("REBAR", readLine.LayerName);

            vdPolyline readPline = (vdPolyline)entities[1];
            Assert.Equal(3, readPline.GetNumVerticies());
            AssertPoint(da, readPline.GetVertexAt(2), 10, 10);

            vdCircle readCircle = (vdCircle)entities[2];
            AssertPoint(da, readCircle.CenterPoint, 5, 5);
            Assert.Equal(2, readCircle.Radius, 6);
            // The circle drawn with (short)1 as its last argument is expected to come back
            // solid-filled.
            Assert.Equal(VdConstFill.VdFillModeSolid, readCircle.FillMode);

            vdArc readArc = (vdArc)entities[3];
            Assert.Equal(10, readArc.Radius, 6);
            Assert.Equal(0, readArc.StartAngle, 6);
            // The arc was drawn with angles 0 and 90 in degrees, but they read back in radians: 90
            // becomes π/2.
            Assert.Equal(Math.PI / 2, readArc.EndAngle, 6);

            vdText readText = (vdText)entities[4];
            Assert.Equal("ABC", readText.TextString);
            AssertPoint(da, readText.InsertionPoint, 1, 2);
            Assert.Equal(VdConstHorJust.VdTextHorCenter, readText.HorJustify);
            Assert.Equal(VdConstVerJust.VdTextVerCen, readText.VerJustify);
            Assert.True(da.GetTextWidth("ABC", "0") > 0);
            Assert.Equal(da.GetTextHeight("0"), readText.Height, 6);
        }

        [Fact]
        public void ArcPolylineKeepsItsBulgeAndArcThroughPointsRuns()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);

            Polyline2D hook = new Polyline2D();
            hook.AddVertex(new Point2D(0, 0));
            // The bulge given with the second vertex is read back as the bulge of segment 0, and
            // segment 1 keeps 0; a bulge of 1.0 is a half circle.
            hook.AddVertex(new Point2D(10, 0), 1.0);
            hook.AddVertex(new Point2D(10, 10));
            vdPolyline pline = da.DrawPolyLine(hook);
            Assert.Equal(1.0, pline.GetBulge(0), 6);
            Assert.Equal(0.0, pline.GetBulge(1), 6);

            // These six values give an arc of radius 10 ending at π/2, as a quarter circle about
            // the origin from (10,0) to (0,10) would.
            vdArc arc = da.DrawArc(0, 0, 10, 0, 0, 10);
            Assert.Equal(10, arc.Radius, 6);
            Assert.Equal(Math.PI / 2, arc.EndAngle, 6);
        }

        [Fact]
        public void PointConversionsAreInverse()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);

            // An ordinary point, the origin and a large negative, fractional one must all survive
            // the round trip exactly, with no tolerance.
            foreach (double[] p in new[] { new[] { 3.5, -2.0 }, new[] { 0.0, 0.0 }, new[] { -1e5, 12345.678 } })
            {
                double[] back = da.GetObjectToPt(da.GetPtToObject(p[0], p[1]));
                Assert.Equal(p[0], back[0]);
                Assert.Equal(p[1], back[1]);

                object again = da.GetPtToObject(back[0], back[1]);
                Assert.Equal(da.GetObjectToPt(again), back);

                Point2D p2 = da.GetObjectToPoint2D(da.PtToObject(p[0], p[1]));
                Assert.Equal(p[0], p2.x);
                Assert.Equal(p[1], p2.y);
            }

            double[] p3 = da.GetObjectToPt(da.GetPtToObject(1, 2, 3));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, p3);
            // A null point object gives back null instead of throwing.
            Assert.Null(da.GetObjectToPt(null));
        }

        [Fact]
        public void BoundarySearchFindsTheClosedOutlineAroundThePick()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);
            // Four lines close a 100 by 100 square from (200,0) to (300,100); the pick at (250,50)
            // is its centre.
            da.DrawLine(200, 0, 300, 0);
            da.DrawLine(300, 0, 300, 100);
            da.DrawLine(300, 100, 200, 100);
            da.DrawLine(200, 100, 200, 0);

            object pick = da.PtToObject(250, 50);
            DoubleObjList hits = da.GetNextPoint(pick);
            Assert.Equal(1, hits.Count);

            HPointList path = new HPointList();
            // IsEnd is cleared first because the search sets it once the outline closes; the path
            // then holds four points, as many as the square has sides.
            da.IsEnd = false;
            da.SearchClosePolygonRecursive(pick, ((InterFigure)hits.GetObject(0)).InterPnt, 0, ref path);
            Assert.True(da.IsEnd);
            Assert.Equal(4, path.Count);

            vdPolyline outline = da.DrawPolyLine(new double[,] { { 200, 0 }, { 300, 0 }, { 300, 100 }, { 200, 100 } });
            // The inside pick crosses the outline an odd number of times and the point at x = 150,
            // left of the square, an even number.
            Assert.Equal(1, da.GetCrossCount(pick, outline));
            Assert.Equal(2, da.GetCrossCount(da.PtToObject(150, 50), outline));
        }
        // The default printer set on paper source 1: 11x17 from the lower tray, the copies as they were set.
        [Fact]
        public void DefaultPrinterKeepsTheCopies()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);
            // Only entries 4 to 6 of this eight-value mode are checked after SetPrinterDefault.
            control.ActiveDocument.Printer.Mode = new[] { 0, 0, 0, 0, 9, 1, 2, 0 };
            da.SetPrinterDefault();
            int[] mode = (int[])control.ActiveDocument.Printer.Mode;
            Assert.Equal(new[] { 3, 2, 2 }, new[] { mode[4], mode[5], mode[6] });
        }

        [Fact]
        public void RectanglesEllipsesAndBlockContentsAreDrawn()
        {
            AxVDrawLib5.AxVDraw control;
            VCadDrawTool da = NewDrawing(out control);

            vdRect rect = da.DrawRect(10, 20, 30, 40);
            Assert.Equal("VDRECT", rect.Type);
            // The first two values of DrawRect are its insertion corner, the next two its width
            // and height.
            AssertPoint(da, rect.InsertionPoint, 10, 20);
            Assert.Equal(30, rect.Width, 6);
            Assert.Equal(40, rect.Height, 6);

            vdEllipse ellipse = da.DrawEllipse(0, 0, 10, 5, 30);
            // The 30 given in degrees reads back as π/6 radians.
            Assert.Equal(Math.PI / 6, ellipse.MajorAngle, 6);

            da.BeginBlock("SYMBOL");
            da.DrawLine(0, 0, 1, 1);
            da.DrawCircle(0, 0, 0.5);
            da.EndBlock(0, 0);
            // SYMBOL holds both figures drawn between BeginBlock and EndBlock, and the layout also
            // holds two figures afterwards.
            Assert.Equal(2, da.GetBlockByName("SYMBOL").Count);
            Assert.Equal(2, control.ActiveDocument.ActiveLayOut.Entities.Count);
        }
    }
}
