using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxVDrawLib5;
using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using Moq;
using NORBEVIA.CAD.Entities;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using VDrawI5;
using Xunit;
using DbSlab = DBMS.AppDB.DataClass.Model.Slab;
using Floor = DBMS.AppDB.DataClass.Model.Floor;
using SlabContour = DBMS.AppDB.DataClass.Model.SlabContour;
using SlabRebar = DBMS.AppDB.DataClass.Rebar.SlabRebar;
using SlabRebarLocation = DBMS.AppDB.DataClass.Model.SlabRebarLocation;
using SlabZone = NORBEVIA.CAD.DShop.Commands.SlabZone;

namespace NORBEVIA.Tests
{
    // 010 (with 023): CAD commands run through CADCommand on a drawing of the engine stand-in,
    // fed with typed input the way the view's command line feeds them (GetComnandErr, then
    // PosCommandString when it answers "OK"; an empty entry goes straight to PosCommandString).
    [Collection("Model")]
    public class CadCommandTests : IDisposable
    {
        private readonly Form _form = new Form();
        private readonly AxVDraw _ax = new AxVDraw();
        private readonly VCadDrawTool _da;
        private readonly RichTextBox _history = new RichTextBox();
        private readonly List<string> _refused = new List<string>();
        private readonly TextBox _commandLine = new TextBox();
        private readonly Label _prompt = new Label();
        private readonly AbstractDrawingView _view = new AbstractDrawingView();
        private readonly IUIManager _ui;

        public CadCommandTests()
        {
            // The styles the tested commands and dialogs read (the program makes them at start).
            var para = DBMS.AppDB.DataClass.ParaManager.Instance;
            if (para.StairStyleInCad == null) para.StairStyleInCad = new DBMS.AppDB.DataClass.Parameters.StairStyleInCad();
            if (para.CadDefaultStyle == null) para.CadDefaultStyle = new DBMS.AppDB.DataClass.Parameters.CadDefaultStyle();
            if (para.FormEditStyleInCad == null) para.FormEditStyleInCad = new DBMS.AppDB.DataClass.Parameters.FormEditStyleInCad();
            _ax.Dock = DockStyle.Fill;
            _form.Controls.Add(_ax);
            _form.ClientSize = new System.Drawing.Size(400, 400);
            _form.Show();
            _da = new VCadDrawTool(_ax);
            _da.ZoomWindow(-100, -100, 300, 300);
            CADCommand.CommandLine = _commandLine;
            CADCommand.CommandResult = _history;
            CADCommand.CommandLabel = _prompt;

            // The program's manager as far as the commands use it: the command line panels and
            // the selected drawing view.
            var panels = new Mock<IPanelManager>();
            panels.Setup(p => p.GetCadCommandLine()).Returns(_commandLine);
            panels.Setup(p => p.GetlstCommandEdit()).Returns(_history);
            panels.Setup(p => p.GetCadCmdLabel()).Returns(_prompt);
            var views = new Mock<IViewManager>();
            views.Setup(v => v.SelectedView).Returns(_view);
            var ui = new Mock<IUIManager>();
            ui.Setup(u => u.PanelMgr).Returns(panels.Object);
            ui.Setup(u => u.ViewMgr).Returns(views.Object);
            ui.Setup(u => u.MainForm).Returns(_form);
            _ui = ui.Object;
        }

        public void Dispose()
        {
            _view.Dispose();
            _form.Dispose();
        }

        /// <summary>
        /// Runs the command; each time the engine waits for input the next typed entries are given
        /// (refused ones are kept and the next is tried at once), and Enter when none are left.
        /// </summary>
        private void Run(CADCommand cmd, int mode, params string[] typed)
        {
            Queue<string> queue = new Queue<string>(typed);
            _refused.Clear();
            cmd._UIManager = _ui;
            Timer typing = Typing(_form, _ax, () => Feed(cmd, queue));
            Timer guard = new Timer { Interval = 15000 };
            guard.Tick += (s, e) => { guard.Stop(); queue.Clear(); _ax.CommandAction.Cancel(); };
            guard.Start();
            try
            {
                cmd.Run(mode, "", 0, 0);
            }
            finally
            {
                guard.Stop();
                typing.Dispose();
            }
        }

        /// <summary>
        /// Types (runs feed) whenever the engine waits for input, as the user does at the prompt the
        /// command shows: the program's own requests raise no prompt event.
        /// </summary>
        internal static Timer Typing(Form form, AxVDraw ax, Action feed)
        {
            Timer typing = new Timer { Interval = 20 };
            bool due = false;
            typing.Tick += (s, e) =>
            {
                if (due || ax.CommandAction.OpenLoops == 0) return;
                due = true;
                form.BeginInvoke((Action)(() => { due = false; feed(); }));
            };
            typing.Start();
            return typing;
        }

        /// <summary>A left click on the control where the drawing point (x, y) is shown.</summary>
        private void Click(double x, double y)
        {
            vdDocument doc = _ax.ActiveDocument;
            int px = (int)Math.Round(_ax.Width / 2.0 + (x - doc.OriginX) / doc.PixelSize);
            int py = (int)Math.Round(_ax.Height / 2.0 - (y - doc.OriginY) / doc.PixelSize);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_ax, new object[] { new MouseEventArgs(MouseButtons.Left, 1, px, py, 0) });
        }

        /// <summary>
        /// Entries are typed text, "" for Enter, "!x,y" for a click at the drawing point (x, y),
        /// "\n" for the Enter key pressed on the drawing itself, or "\x1b" for Esc (as the view
        /// cancels: the command is told, and the engine's wait ends).
        /// </summary>
        private void Feed(CADCommand cmd, Queue<string> queue)
        {
            while (true)
            {
                string text = queue.Count > 0 ? queue.Dequeue() : "";
                if (text == "\x1b")
                {
                    cmd.CancelCmd("CANCEL");
                    _ax.CommandAction.Cancel();
                    return;
                }
                if (text == "\n")
                {
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(_ax, new object[] { new KeyEventArgs(Keys.Enter) });
                    return;
                }
                if (text.StartsWith("!"))
                {
                    string[] xy = text.Substring(1).Split(',');
                    Click(double.Parse(xy[0]), double.Parse(xy[1]));
                    return;
                }
                if (text.Length == 0)
                {
                    cmd.PosCommandString(text);
                    return;
                }
                string result = cmd.GetComnandErr(text);
                if (result == "OK")
                {
                    cmd.PosCommandString(text);
                    return;
                }
                _refused.Add(text);
                _history.AppendText("\n" + result);
            }
        }

        private List<T> Figures<T>() where T : class
        {
            List<T> list = new List<T>();
            vdEntities entities = _ax.ActiveDocument.Entities;
            for (int i = 0; i < entities.Count; i++)
            {
                T fig = entities[i] as T;
                if (fig != null && !((vdFigure)fig).Deleted) list.Add(fig);
            }
            return list;
        }

        private double[] Pt(object point)
        {
            return _da.GetObjectToPt(point);
        }

        private vdLine DrawLine(double x1, double y1, double x2, double y2)
        {
            Run(new Line(_da), 1, x1 + "," + y1, x2 + "," + y2);
            return Figures<vdLine>().Last();
        }

        [Fact]
        public void LineFromTypedAbsoluteAndRelativePoints()
        {
            Run(new Line(_da), 1, "0,0", "@100,0");

            vdLine line = Assert.Single(Figures<vdLine>());
            Assert.Equal(new[] { 0.0, 0.0 }, Pt(line.StartPoint).Take(2));
            Assert.Equal(new[] { 100.0, 0.0 }, Pt(line.EndPoint).Take(2));
        }

        [Fact]
        public void BadTypedCoordinateIsRefusedAndTheCommandWaitsOn()
        {
            Run(new Line(_da), 1, "12;5", "0,0", "abc", "@0,50");

            Assert.Equal(new[] { "12;5", "abc" }, _refused);
            Assert.Contains(NORBEVIA.Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED"), _history.Text);
            vdLine line = Assert.Single(Figures<vdLine>());
            Assert.Equal(new[] { 0.0, 50.0 }, Pt(line.EndPoint).Take(2));
        }

        [Fact]
        public void CircleByCenterAndTypedRadius()
        {
            Run(new Circle(_da), 1, "50,50", "25");

            vdCircle circle = Assert.Single(Figures<vdCircle>());
            Assert.Equal(new[] { 50.0, 50.0 }, Pt(circle.CenterPoint).Take(2));
            Assert.Equal(25.0, circle.Radius, 6);
        }

        [Fact]
        public void PolylineCloseOptionClosesThePolyline()
        {
            // C typed at the next-point prompt ends the engine's point request without a point.
            Run(new Polyline(_da), 1, "600,0", "660,0", "630,40", "C");

            vdPolyline pline = Assert.Single(Figures<vdPolyline>());
            Assert.Equal(VdConstPlineFlag.PlFlagCLOSE, pline.flag);
            Assert.Equal(3, ((object[])pline.VertexList).Length);
        }

        [Fact]
        public void MultiLineOfTwoSegmentsInLineKeepsTheirJoin()
        {
            // The second segment goes on in the first one's direction; the lines are 1000 wide.
            Run(new MultiLine(_da), 1, "0,0", "100,0", "200,0", "");

            Assert.Equal(new[] { "0,-500 100,-500", "0,500 100,500", "100,-500 200,-500", "100,500 200,500" },
                Figures<vdLine>().Select(l => string.Join(",", Pt(l.StartPoint).Take(2).Select(v => Math.Round(v, 6)))
                    + " " + string.Join(",", Pt(l.EndPoint).Take(2).Select(v => Math.Round(v, 6)))));
        }

        [Fact]
        public void PolylineLengthPromptRefusesAnEmptyLength()
        {
            // L asks for the length of the next segment: Enter there is refused and the prompt
            // waits on for a typed length.
            Run(new Polyline(_da), 1, "0,0", "100,0", "L", "", "50");

            Assert.Contains(NORBEVIA.Resource.TC._K("LENGTHOFLINE") + "\n" + NORBEVIA.Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED"), _history.Text);
            vdPolyline pline = Assert.Single(Figures<vdPolyline>());
            Assert.Equal(2, ((object[])pline.VertexList).Length);
        }

        [Fact]
        public void RectangleTooSmallForTheFilletRadiusKeepsStraightSides()
        {
            // The radius set with F is kept for the next rectangles (set back to 0 at the end);
            // Enter at the other corner ends the command.
            Run(new Rectang(_da), 1, "F", "30", "0,0", "");
            Run(new Rectang(_da), 1, "0,0", "40,40");
            Run(new Rectang(_da), 1, "F", "0", "0,0", "");

            vdPolyline rect = Assert.Single(Figures<vdPolyline>());
            Assert.Equal(5, ((object[])rect.VertexList).Length);
            Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(0.0, rect.GetBulge(i)));

            // After an option's value the other corner may be typed.
            Run(new Rectang(_da), 1, "F", "0", "100,0", "140,40");
            Assert.Empty(_refused);
            Assert.Equal(2, Figures<vdPolyline>().Count);

            // Enter on the drawing at the first corner ends the command.
            Run(new Rectang(_da), 1, "\n");
            Assert.Equal(2, Figures<vdPolyline>().Count);
        }

        [Fact]
        public void EllipseByAxisEndPointsAndTheOtherHalfAxis()
        {
            Run(new Ellipse(_da), 1, "700,0", "800,0", "20");

            vdEllipse ellipse = Assert.Single(Figures<vdEllipse>());
            Assert.Equal(new[] { 750.0, 0.0 }, Pt(ellipse.CenterPoint).Take(2));
            Assert.Equal(0.0, ellipse.MajorAngle, 6);
            Assert.Equal(50.0, ellipse.MajorLength, 6);
            Assert.Equal(20.0, ellipse.MinorLength, 6);
            Assert.Equal(new[] { 700.0, -20.0, 800.0, 20.0 }, ((double[])ellipse.GetBoundingBox()).Take(4).Select(v => Math.Round(v, 6)));
        }

        [Fact]
        public void EllipseByCentreAxisEndAndTheOtherHalfAxis()
        {
            Run(new Ellipse(_da), 1, "C", "0,0", "50,0", "20");

            vdEllipse ellipse = Assert.Single(Figures<vdEllipse>());
            Assert.Equal(new[] { 0.0, 0.0 }, Pt(ellipse.CenterPoint).Take(2));
            Assert.Equal(50.0, ellipse.MajorLength, 6);
            Assert.Equal(20.0, ellipse.MinorLength, 6);
        }

        [Fact]
        public void CommandHistoryDownAfterUpsGivesTheNewerEntry()
        {
            // The drawing view adds each entry typed at the command line and walks them with Up
            // (Previus) and Down (Next); past the newest the line is empty and Up starts again.
            var history = new NORBEVIA.UIProcess.CommandList();
            foreach (string typed in new[] { "XYZZY", "L", "0,40", "50,40" }) history.Add(typed);

            Assert.Equal(new[] { "50,40", "0,40", "L", "0,40", "50,40", "", "50,40" },
                new[] { history.Previus(), history.Previus(), history.Previus(), history.Next(), history.Next(), history.Next(), history.Previus() });
        }

        [Fact]
        public void MoveAndCopyOfALineByATypedDisplacement()
        {
            vdLine line = DrawLine(0, 0, 100, 0);

            _da.GetSelection().AddItem(line);
            Run(new MMove(_da), 1, "0,0", "@10,10");
            Assert.Equal(new[] { 10.0, 10.0 }, Pt(line.StartPoint).Take(2));
            Assert.Equal(new[] { 110.0, 10.0 }, Pt(line.EndPoint).Take(2));

            _da.GetSelection().AddItem(line);
            Run(new Copy(_da), 1, "0,0", "@10,10");
            List<vdLine> lines = Figures<vdLine>();
            Assert.Equal(2, lines.Count);
            Assert.Contains(lines, l => Pt(l.StartPoint)[0] == 20.0 && Pt(l.StartPoint)[1] == 20.0);
        }

        [Fact]
        public void WindowInRemoveModeLeavesAnEmptySelectionEmpty()
        {
            vdLine line = DrawLine(0, 0, 100, 0);

            Run(new Erase(_da), 1, "R", "W", "-10,-10", "110,10", "");

            Assert.False(line.Deleted);
        }

        [Fact]
        public void TrimOfOneLineAtAnother()
        {
            vdLine edge = DrawLine(50, -50, 50, 50);
            vdLine line = DrawLine(0, 0, 100, 0);

            // The cutting edge is picked and the selection ended with Enter; then the part of the
            // line beyond the edge is picked.
            Run(new MTrim(_da), 1, "!50,30", "", "!80,0", "");

            vdLine trimmed = Figures<vdLine>().Single(l => l != edge);
            double[] a = Pt(trimmed.StartPoint), b = Pt(trimmed.EndPoint);
            Assert.Equal(50.0, Math.Max(a[0], b[0]), 6);
            Assert.Equal(0.0, Math.Min(a[0], b[0]), 6);
        }

        [Fact]
        public void PointAtTheTypedPosition()
        {
            Run(new CadPoint(_da), 1, "30,40");

            vdPoint point = Assert.Single(Figures<vdPoint>());
            Assert.Equal(new[] { 30.0, 40.0 }, Pt(point.InsertionPoint).Take(2));
        }

        [Fact]
        public void ChamferOfTwoCrossingLinesByTypedDistances()
        {
            vdLine first = DrawLine(-20, 0, 100, 0);
            vdLine second = DrawLine(0, -20, 0, 100);

            // D asks both distances; then each line is picked on the side it keeps.
            Run(new Chamfer(_da), 1, "D", "10", "10", "!80,0", "!0,80");

            Assert.Equal(new[] { 10.0, 0.0, 100.0, 0.0 }, Pt(first.StartPoint).Take(2).Concat(Pt(first.EndPoint).Take(2)));
            Assert.Equal(new[] { 0.0, 10.0, 0.0, 100.0 }, Pt(second.StartPoint).Take(2).Concat(Pt(second.EndPoint).Take(2)));
            vdLine joint = Figures<vdLine>().Single(l => l != first && l != second);
            Assert.Equal(new[] { 10.0, 0.0, 0.0, 10.0 }, Pt(joint.StartPoint).Take(2).Concat(Pt(joint.EndPoint).Take(2)));
        }

        [Fact]
        public void WblockWritesABlockToADrawingThatOpensAgain()
        {
            _da.GetSelection().AddItem(DrawLine(10, 10, 60, 10));
            Assert.True(_da.MakeBlock("B1", 10, 10, _da.GetSelection()));
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wblock-" + Guid.NewGuid().ToString("N") + ".dwg");

            Run(new WBlock(_da), 1, file, "B1");

            try
            {
                Assert.True(_ax.ActiveDocument.Open(file, 0, 0));
                vdLine line = Assert.Single(Figures<vdLine>());
                Assert.Equal(new[] { 0.0, 0.0, 50.0, 0.0 }, Pt(line.StartPoint).Take(2).Concat(Pt(line.EndPoint).Take(2)));
            }
            finally { System.IO.File.Delete(file); }
        }

        [Fact]
        public void PurgeRemovesTheUnusedBlockAndKeepsTheInsertedOne()
        {
            _da.GetSelection().AddItem(DrawLine(0, 0, 10, 0));
            _da.MakeBlock("UNUSED", 0, 0, _da.GetSelection());
            _da.GetSelection().RemoveAll();
            _da.GetSelection().AddItem(DrawLine(0, 0, 0, 10));
            _da.MakeBlock("USED", 0, 0, _da.GetSelection());
            _da.InsertBlock(50, 50, 0, "USED", 1, 1, 0);

            Run(new Purge(_da), 1, "");

            Assert.Null(_ax.ActiveDocument.Blocks.FindName("UNUSED"));
            Assert.NotNull(_ax.ActiveDocument.Blocks.FindName("USED"));
        }

        [Fact]
        public void LinearDimensionBetweenTwoPickedPoints()
        {
            // DIMLINEAR takes its points only from the drawing: a typed coordinate is refused.
            Run(new DimLinear(_da), 1, "0,0", "!0,0", "!100,0", "!50,20");

            Assert.Equal(new[] { "0,0" }, _refused);
            vdDimension dim = Assert.Single(Figures<vdDimension>());
            Assert.Equal(100.0, dim.DimLength, 0);
        }

        [Fact]
        public void PolarInputIsResolvedFromTheLastPoint()
        {
            // A picked or typed point becomes the document's last point.
            Run(new Line(_da), 1, "10,10");
            Assert.Equal("20,10", CADCommand.CommaParsing(_da, "@10<0"));
            Assert.Equal("OK", CADCommand.CheckRegEx("@5<30", "Position"));
            Assert.NotEqual("OK", CADCommand.CheckRegEx("5<30", "Position"));
        }

        [Fact]
        public void StairDialogOkWritesTheStyleAndThePlanIsDrawnFromIt()
        {
            var style = ParaManager.Instance.StairStyleInCad;
            style.CurrentModifyMode = false;
            style.StepWidth = 250;
            style.BaseWidth_A = 1000;
            style.BaseWidth_B = 1000;
            style.StairWidth = 1200;
            style.StairLayerName = "STAIR";
            var dlg = new StairStraightPlanDrawingDlg(_view, _da);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                dlg.Controls.Find("STAIR_STEPNUM", true).Single().Text = "7";
                Press(dlg, "uiButtonOk");
            };
            timer.Start();
            dlg.ShowDialog(_form);
            Assert.Equal("PICKPOINT", dlg.Command);
            Assert.Equal(7, style.StepNum_A);

            // The command then places it at the picked point.
            style.InsertPosX = 0;
            style.InsertPosY = 0;
            dlg.GenStairPlanDrawing();
            // Outline (4), the flight's sides (2), treads (7), walking line and arrow head (3).
            Assert.Equal(16, Figures<vdLine>().Count);
        }

        [Fact]
        public void MovedStairOfAnEarlierSessionKeepsItsGroupNumber()
        {
            // The group name a stair of an earlier session carries in the drawing, loaded for
            // modification; the move renames it with the new insert point only.
            string name = new DBMS.AppDB.DataClass.Parameters.StairStyleInCad().NextXPropGroupName;
            var style = new DBMS.AppDB.DataClass.Parameters.StairStyleInCad();
            style.LoadData(name);
            style.InsertPosX = 500;
            string moved = style.CurrentXPropGroupNameReflectedNewInsertPos;
            Assert.Equal(DBMS.AppDB.DataClass.Parameters.XPropNameInfo.Split(name)[0],
                DBMS.AppDB.DataClass.Parameters.XPropNameInfo.Split(moved)[0]);
            Assert.Equal("500", DBMS.AppDB.DataClass.Parameters.XPropNameInfo.Split(moved)[47]);
        }

        [Fact]
        public void EngineCommandInputTakesTypedPointsKeywordsAndSnapKeywords()
        {
            // 011's command base on the .NET engine: a waiting input takes the text the view
            // passes through BaseCADCommand.SendCommandActionString.
            var doc = new MiviTro.Professional.vdObjects.vdDocument();
            var cmd = new BaseCADCommand(doc);
            var util = new NORBEVIA.CAD.Utilities.Utility(doc);
            Queue<string> typed = new Queue<string>(new[] { "nonsense", "@10<90" });
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) => { if (typed.Count == 0) timer.Stop(); else cmd.SendCommandActionString(typed.Dequeue()); };
            timer.Start();
            var result = util.GetUserRefPointEx("next point", null, null, "bad point", new MiviTro.Geometry.gPoint(1, 1));
            timer.Stop();
            Assert.Equal(NORBEVIA.CAD.Utilities.ResultStatus.Success, result.Status);
            var p = (MiviTro.Geometry.gPoint)result.ResultValue;
            Assert.Equal(1.0, p.x, 6);
            Assert.Equal(11.0, p.y, 6);

            timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) => { timer.Stop(); cmd.SendCommandActionString("o"); };
            timer.Start();
            result = util.GetUserPointEx("point or O", new[] { "O" }, "O", "bad", MiviTro.Actions.BaseAction.valueType.vdAny);
            Assert.Equal("O", result.ResultValue);

            cmd.SendCommandActionString("END");
            Assert.Equal(1, doc.OsnapMode);
        }

        [Fact]
        public void AngularDimensionOfTwoPickedLinesMeasuresTheirAngle()
        {
            _ax.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 });
            _ax.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 0, 100, 0 });

            // The first line, the second line, then the dimension line location between them.
            Run(new DimAngular(_da), 1, "!60,0", "!0,60", "!30,30");

            vdDimension dim = Assert.Single(Figures<vdDimension>());
            Assert.Equal(90.0, dim.DimLength * 180 / Math.PI, 6);
        }

        [Fact]
        public void BoundaryHatchOfASelectedRectangleIsAddedOnApply()
        {
            _ax.ActiveDocument.Entities.AddPolyLine(new object[] { new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 }, new double[] { 100, 50, 0 }, new double[] { 0, 50, 0 }, new double[] { 0, 0, 0 } });
            var hatch = new BHatch(_da);
            // The dialog shows first to choose the objects, then again, with them, to apply (and to
            // cancel, should Apply leave it open).
            var timer = new Timer { Interval = 100 };
            bool applied = false;
            timer.Tick += (s, e) =>
            {
                BHatchDlg dlg = Application.OpenForms.OfType<BHatchDlg>().FirstOrDefault(f => f.Visible);
                if (dlg == null || dlg.mod == "O" && dlg.SelSet == null) return;
                Press(dlg, dlg.SelSet == null ? "uiButtonObject" : applied ? "uiButtonCancel" : "uiButtonApply");
                applied |= dlg.SelSet != null;
            };
            timer.Start();
            try { Run(hatch, 1, "!50,0", ""); }
            finally { timer.Stop(); }

            vdPolyhatch fill = Assert.Single(Figures<vdPolyhatch>());
            Assert.Equal(new[] { 0.0, 0.0, 100.0, 50.0 }, ((double[])fill.GetBoundingBox()).Take(4));
        }

        /// <summary>
        /// Presses the next of the buttons each time the hatch dialog shows; Cancel where that button is
        /// disabled, so that the command ends.
        /// </summary>
        private static Timer PressOnEachShow(params string[] buttons)
        {
            int shown = 0;
            bool up = false;
            var hooked = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                BHatchDlg dlg = Application.OpenForms.OfType<BHatchDlg>().FirstOrDefault(f => f.Visible);
                if (dlg == null || up || shown == buttons.Length) return;
                if (hooked.Add(dlg)) dlg.VisibleChanged += (o, a) => up &= dlg.Visible;
                up = true;
                string button = buttons[shown++];
                Press(dlg, dlg.Controls.Find(button, true).Single().Enabled ? button : "uiButtonCancel");
            };
            timer.Start();
            return timer;
        }

        // Pick points, a point inside, then Enter back to the dialog, or a pick on the outline (told that no
        // boundary is found there; the one found inside is kept), then Apply.
        [Theory]
        [InlineData("")]
        [InlineData("!50,0")]
        public void HatchOfAPickedInternalPointLeavesNoOutlineBehind(string end)
        {
            _ax.ActiveDocument.Entities.AddPolyLine(new object[] { new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 }, new double[] { 100, 50, 0 }, new double[] { 0, 50, 0 }, new double[] { 0, 0, 0 } });

            Timer timer = PressOnEachShow("uiButtonPoint", "uiButtonApply");
            using (PreCommandTests.WhenShown<Form>(f => { }, f => f.GetType().Name == "MessageBoxForm"))
            try { Run(new BHatch(_da), 1, "50,25", end); }
            finally { timer.Dispose(); }

            Assert.Single(Figures<vdPolyhatch>());
            Assert.Single(Figures<vdPolyline>());
        }

        [Fact]
        public void HatchOfAPointPickedAfterACancelledSelectionIsAddedOnce()
        {
            _ax.ActiveDocument.Entities.AddPolyLine(new object[] { new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 }, new double[] { 100, 50, 0 }, new double[] { 0, 50, 0 }, new double[] { 0, 0, 0 } });

            // Select objects: a click on empty space starts a window, Esc cancels it; then pick
            // points, a point inside, Enter back to the dialog, Apply.
            Timer timer = PressOnEachShow("uiButtonObject", "uiButtonPoint", "uiButtonApply");
            try { Run(new BHatch(_da), 1, "!200,200", "\x1b", "50,25", ""); }
            finally { timer.Dispose(); }

            Assert.Single(Figures<vdPolyhatch>());
        }

        [Fact]
        public void MatchPropSettingsOptionOpensTheSettingsDialog()
        {
            DrawLine(0, 0, 100, 0);
            Mock.Get(_ui).Setup(u => u.DialogMgr).Returns(new Mock<IDialogManager>().Object);
            bool shown = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                PropSettingDlg dlg = Application.OpenForms.OfType<PropSettingDlg>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                shown = true;
                dlg.Close();
            };
            timer.Start();
            // The source line, then S at the destination prompt.
            try { Run(new MatchProp(_da), 1, "!50,0", "S"); }
            finally { timer.Dispose(); }

            Assert.Empty(_refused);
            Assert.True(shown);
            Assert.DoesNotContain(NORBEVIA.Resource.TC._K("INVALIDSELECTION"), _history.Text);
        }

        [Fact]
        public void StretchFromTheWindowCornerWhenTheBasePointIsLeftOut()
        {
            vdLine line = DrawLine(0, 0, 100, 0);

            // A crossing window about the line's end, Enter; Enter at the base point takes the
            // window's lower left corner (90,-10); the second point is picked at 100,0.
            Run(new Stretch(_da), 1, "C", "90,-10", "110,10", "", "", "!100,0");

            Assert.Equal(new[] { 0.0, 0.0, 110.0, 10.0 }, Pt(line.StartPoint).Take(2).Concat(Pt(line.EndPoint).Take(2)).Select(v => Math.Round(v)));
        }

        [Fact]
        public void TextStyleDialogAppliesTheWidthFactorAndCloses()
        {
            var dlg = new StyleDlg(_da);
            ShowDialog(dlg, d =>
            {
                d.Controls.Find("txtWidth", true).Single().Text = "0.8";
                Press(d, "uiButtonOk");
                Press(d, "uiButtonClose");
            });
            Assert.False(dlg.Visible);
            vdTextstyle style = _ax.ActiveDocument.TextStyles.FindName(_ax.ActiveDocument.ActiveTextStyle);
            Assert.Equal(0.8, style.WidthFactor, 6);
        }

        [Fact]
        public void DimensionStyleDialogOfANewDrawingLoadsAndCloses()
        {
            var dlg = new DimStyleManagerDlg(_da);
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => thrown = e.Exception;
            Application.ThreadException += onError;
            try { ShowDialog(dlg, d => Press(d, "uiButtonCls")); }
            finally { Application.ThreadException -= onError; }
            Assert.Null(thrown);
            Assert.False(dlg.Visible);
        }

        [Fact]
        public void NewDimensionStyleIsListedWithTheValuesOfItsStartStyle()
        {
            vdDimstyle start = _ax.ActiveDocument.DimStyles.FindName("STANDARD");
            start.TextHeight = 2.5;
            start.ArrowSize = 1.25;
            Mock.Get(_ui).Setup(u => u.DialogMgr).Returns(new Mock<IDialogManager>().Object);
            var dlg = new DimStyleManagerDlg(_da) { _UIManager = _ui };
            ListBox listed = dlg.Controls.Find("lstDimStyles", true).OfType<ListBox>().Single();
            string[] names = null;
            // New from the selected STANDARD, Continue with the offered name, OK in the style dialog.
            ShowDialog(dlg, d =>
            {
                Press(d, "uiButtonNew");
                Press(Application.OpenForms.OfType<NewDimStyleDlg>().Single(), "uiButtonOk");
                Press(Application.OpenForms.OfType<CadDimStyleDlg>().Single(), "uiButtonOk");
                names = listed.Items.Cast<string>().ToArray();
                Press(d, "uiButtonCls");
            });

            string name = NORBEVIA.Resource.TC._K("COPYOF") + " STANDARD";
            Assert.Equal(new[] { "STANDARD", name }, names);
            vdDimstyle copy = _ax.ActiveDocument.DimStyles.FindName(name);
            Assert.Equal(2.5, copy.TextHeight, 6);
            Assert.Equal(1.25, copy.ArrowSize, 6);
            Assert.Equal(2.5, start.TextHeight, 6);
        }

        [Fact]
        public void TheDefaultSheetFormIsAnA1FrameInsertedAtTheDrawingScale()
        {
            ParaManager.Instance.Init_BeamListStyle();
            string form = ParaManager.Instance.BeamListStyle.PaperPath;

            string block = _da.InsertDWGForms(form, "A1", 50, 1);
            Assert.Equal("a1", block);
            vdInsert insert = _da.InsertBlock(0, 0, 0, block, 50, 50, 0);

            double[] box = (double[])insert.GetBoundingBox();
            Assert.Equal(new[] { 0.0, 0.0, 841 * 50.0, 594 * 50.0 }, box.Take(4));
        }

        [Fact]
        public void ScaleByTypedReferenceAndNewLength()
        {
            vdLine line = DrawLine(0, 0, 100, 0);

            // R, then the reference length 2 and the new length 6: a factor of 3 about 0,0.
            _da.GetSelection().AddItem(line);
            Run(new Scale(_da), 1, "0,0", "R", "2", "6");

            Assert.Empty(_refused);
            Assert.Equal(new[] { 300.0, 0.0 }, Pt(line.EndPoint).Take(2));
        }

        [Fact]
        public void RotateByTypedReferenceAndNewAngle()
        {
            vdLine line = DrawLine(0, 0, 100, 0);

            // R, then the reference angle 30 and the new angle 90: a turn of 60 degrees about 0,0.
            _da.GetSelection().AddItem(line);
            Run(new Rotate(_da), 1, "0,0", "R", "30", "90");

            Assert.Equal(50.0, Pt(line.EndPoint)[0], 6);
            Assert.Equal(86.60254, Pt(line.EndPoint)[1], 4);
        }

        [Fact]
        public void PolarArrayAsksForTheCentreAgainAfterEnter()
        {
            vdCircle circle = _ax.ActiveDocument.Entities.AddCircle(new double[] { 50, 0, 0 }, 10);

            // P, Enter on the drawing at the centre prompt, then the centre, 4 items, 360 degrees, Y.
            _da.GetSelection().AddItem(circle);
            Run(new MArray(_da), 1, "P", "\n", "0,0", "4", "360", "Y");

            Assert.Equal(new[] { "50,0", "0,50", "-50,0", "0,-50" },
                Figures<vdCircle>().Select(c => string.Join(",", Pt(c.CenterPoint).Take(2).Select(v => Math.Round(v, 6)))));
        }

        [Fact]
        public void AngularDimensionEndsWhenTheSecondPickMissesALine()
        {
            _ax.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 });

            // The first line, then a click on empty space at the second-line prompt.
            Run(new DimAngular(_da), 1, "!60,0", "!50,80");

            Assert.Empty(Figures<vdDimension>());
        }

        /// <summary>Shows the dialog modally; act runs once it is up.</summary>
        private static void ShowDialog(Form dlg, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => { timer.Stop(); act(dlg); };
            timer.Start();
            dlg.ShowDialog();
        }

        private static void Press(Form dlg, string button)
        {
            ((IButtonControl)dlg.Controls.Find(button, true).Single()).PerformClick();
        }

        [Fact]
        public void ReplaceAllWithCaseIgnoredReplacesTextOfOtherCase()
        {
            vdText text = _ax.ActiveDocument.Entities.AddText("Beam B1", new double[] { 0, 0, 0 }, 5);
            // Shown and disposed, not closed: closing saves the find history to the data folder.
            using (var dlg = new FindDlg(_da))
            {
                dlg.Show();
                dlg.Controls.Find("cboFindName", true).Single().Text = "beam";
                dlg.Controls.Find("cboReplace", true).Single().Text = "Girder";
                Press(dlg, "buttonReplaceAll");
            }
            Assert.Equal("Girder B1", text.TextString);
        }
    }

    // 011: a slab zone is the given outline clipped to the floor's slabs, hatched in the colour of
    // the slab contour it overlaps most and tagged with that contour's key.
    [Collection("Model")]
    public class SlabZoneTests
    {
        internal static List<Point3DList> Rect(double x0, double y0, double x1, double y1)
        {
            var pts = new Point3DList();
            pts.Add(new Point3D(x0, y0, 0));
            pts.Add(new Point3D(x1, y0, 0));
            pts.Add(new Point3D(x1, y1, 0));
            pts.Add(new Point3D(x0, y1, 0));
            return new List<Point3DList> { pts };
        }

        [Fact]
        public void OutlineIsClippedToTheSlabAndTaggedWithItsContour()
        {
            DBManager db = Model.New();
            db.BeginTransaction("Slab");
            db.AddFloor(1, new Floor("1F", 3500, 0));
            int slab = db.GetSlabID(1, 1);
            db.AddSlab(slab, new DbSlab("S1", 200, 1, Rect(0, 0, 6000, 4000), new T_Key_List(), 1, 0, 0, 1));
            db.AddSlabRebar(1, new SlabRebar(20, 0, "P10", "P12", "", 200, 200, 0));
            db.AddSlabContour(1, new SlabContour(slab, 1, Rect(0, 0, 3000, 4000), new List<Point3DList>(), SlabRebarLocation.Bot, true));
            db.CommitTransaction();

            var doc = new MiviTro.Professional.vdObjects.vdDocument();
            var outline = new MiviTro.Professional.vdFigures.vdPolyline();
            outline.SetUnRegisterDocument(doc);
            outline.setDocumentDefaults();
            foreach (double[] v in new[] { new[] { -1000.0, 1000 }, new[] { 2000.0, 1000 }, new[] { 2000.0, 2000 }, new[] { -1000.0, 2000 } })
                outline.VertexList.Add(v[0], v[1]);
            outline.Flag = MiviTro.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
            doc.ActiveLayOut.Entities.AddItem(outline);

            Assert.True(SlabZone.Execute(doc, 1, true, SlabRebarLocation.Bot, outline));

            Assert.True(outline.Deleted);
            var hatch = doc.ActiveLayOut.Entities.OfType<MiviTro.Professional.vdFigures.vdPolyhatch>().Single();
            Assert.Equal(1, hatch.XProperties.Single(x => x.Name == "CONTOURKEY").PropValue);
            var zone = (MiviTro.Professional.vdFigures.vdPolyline)hatch.PolyCurves.Single().Single();
            Assert.Equal(0.0, zone.VertexList.Min(v => v.x), 6);
            Assert.Equal(2000.0, zone.VertexList.Max(v => v.x), 6);
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), hatch.HatchProperties.FillColor.AsSystemColor().ToArgb());
        }
    }
}
