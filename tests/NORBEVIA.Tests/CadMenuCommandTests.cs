using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxVDrawLib5;
using DBMS.AppDB.DataClass;
using DrawLib;
using Moq;
using NORBEVIA.CAD.Entities;
using NORBEVIA.UICommandCad;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 021: a CAD menu command reaches the selected drawing view as the CAD command it stands for.
    public class CadMenuCommandTests
    {
        [Fact]
        public void MenuCommandSendsItsCadCommandToTheSelectedDrawingView()
        {
            var view = new AbstractDrawingView();
            try
            {
                var views = new Mock<IViewManager>();
                views.Setup(v => v.SelectedView).Returns(view);
                var ui = new Mock<IUIManager>();
                ui.Setup(u => u.ViewMgr).Returns(views.Object);
                var menus = new Mock<IMenuManager>();
                menus.Setup(m => m.Manager).Returns(ui.Object);
                CadCommandMediator.INSTANCE.ConnectMenuManager(menus.Object);

                string received = null;
                view.CadCmdEvent += (s, e) => received = e.Command;
                Assert.True(new CmdModifyMove().Run());
                Assert.Equal("MOVE", received);
            }
            finally { view.Dispose(); }
        }
    }

    // 010/023 (with the engine stand-in): CAD commands and style dialogs of a new drawing, answered
    // at their prompts by picks and Enter, and their dialogs by their buttons.
    [Collection("Model")]
    public class CadDrawingCommandTests : IDisposable
    {
        private readonly Form _form = new Form();
        private readonly AxVDraw _ax = new AxVDraw();
        private readonly VCadDrawTool _da;
        private readonly AbstractDrawingView _view = new AbstractDrawingView();
        private readonly TextBox _commandLine = new TextBox();
        private readonly RichTextBox _history = new RichTextBox();
        private readonly Label _prompt = new Label();
        private readonly IUIManager _ui;

        public CadDrawingCommandTests()
        {
            _ax.Dock = DockStyle.Fill;
            _form.Controls.Add(_ax);
            _form.ClientSize = new System.Drawing.Size(400, 400);
            _form.Show();
            _da = new VCadDrawTool(_ax);
            _da.ZoomWindow(-100, -100, 300, 300);
            CADCommand.CommandLine = _commandLine;
            CADCommand.CommandResult = _history;
            CADCommand.CommandLabel = _prompt;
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

        /// <summary>Runs the command; at each wait for input the next step runs ("!x,y" a pick there, "" Enter).</summary>
        private void Run(CADCommand cmd, params string[] steps)
        {
            var queue = new Queue<string>(steps);
            cmd._UIManager = _ui;
            var typing = CadCommandTests.Typing(_form, _ax, () =>
            {
                string step = queue.Count > 0 ? queue.Dequeue() : "";
                if (step.Length == 0) { cmd.PosCommandString(""); return; }
                string[] xy = step.Substring(1).Split(',');
                vdDocument doc = _ax.ActiveDocument;
                int px = (int)Math.Round(_ax.Width / 2.0 + (double.Parse(xy[0]) - doc.OriginX) / doc.PixelSize);
                int py = (int)Math.Round(_ax.Height / 2.0 - (double.Parse(xy[1]) - doc.OriginY) / doc.PixelSize);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(_ax, new object[] { new MouseEventArgs(MouseButtons.Left, 1, px, py, 0) });
            });
            var guard = new System.Windows.Forms.Timer { Interval = 15000 };
            guard.Tick += (s, e) => { guard.Stop(); queue.Clear(); _ax.CommandAction.Cancel(); };
            guard.Start();
            try { cmd.Run(1, "", 0, 0); }
            finally { guard.Stop(); typing.Dispose(); }
        }

        /// <summary>Shows the dialog modally; act runs once it is up.</summary>
        private static void ShowDialog(Form dlg, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => { timer.Stop(); act(dlg); };
            timer.Start();
            dlg.ShowDialog();
        }

        private static void Press(Form dlg, string button)
        {
            ((IButtonControl)dlg.Controls.Find(button, true).Single()).PerformClick();
        }

        private List<T> Figures<T>() where T : class
        {
            var list = new List<T>();
            vdEntities entities = _ax.ActiveDocument.Entities;
            for (int i = 0; i < entities.Count; i++)
                if (entities[i] is T && !entities[i].Deleted) list.Add(entities[i] as T);
            return list;
        }

        [Fact]
        public void AngularDimensionOfTwoPickedLinesMeasuresTheirAngle()
        {
            _ax.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 });
            _ax.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 0, 100, 0 });

            // The first line, the second line, then the dimension line location between them.
            Run(new DimAngular(_da), "!60,0", "!0,60", "!30,30");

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
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool applied = false;
            timer.Tick += (s, e) =>
            {
                BHatchDlg dlg = Application.OpenForms.OfType<BHatchDlg>().FirstOrDefault(f => f.Visible);
                if (dlg == null || dlg.mod == "O" && dlg.SelSet == null) return;
                Press(dlg, dlg.SelSet == null ? "uiButtonObject" : applied ? "uiButtonCancel" : "uiButtonApply");
                applied |= dlg.SelSet != null;
            };
            timer.Start();
            try { Run(hatch, "!50,0", ""); }
            finally { timer.Stop(); }

            vdPolyhatch fill = Assert.Single(Figures<vdPolyhatch>());
            Assert.Equal(new[] { 0.0, 0.0, 100.0, 50.0 }, ((double[])fill.GetBoundingBox()).Take(4));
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
            ThreadExceptionEventHandler onError = (s, e) => thrown = e.Exception;
            Application.ThreadException += onError;
            try { ShowDialog(dlg, d => Press(d, "uiButtonCls")); }
            finally { Application.ThreadException -= onError; }
            Assert.Null(thrown);
            Assert.False(dlg.Visible);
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
    }
}
