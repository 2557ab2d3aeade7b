using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.CAD.Entities;
using NORBEVIA.UIProcess.Dialog;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 023 drag-and-drop placement dialogs: OK draws the dropped generated drawing at the drop point.
    [Collection("Model")]
    public class DragDropTests
    {
        class PlanDlg : DragDropPlanDrawingDlg
        {
            public PlanDlg(string name, VCadDrawTool da, double[] pt) : base(name, da, pt) { }
            public void Ok() { uiButtonOk_Click(this, EventArgs.Empty); }
        }

        [Fact]
        public void PlanDialogOkDrawsTheFloorPlanAtTheDropPoint()
        {
            DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // The generated list as GENERATE makes it: the general-note folder, then the floors by tree name.
            GeneratedDwgs dwgs = ParaManager.Instance.GeneratedDwgs;
            dwgs.Dwgs_Auto.Clear();
            dwgs.Dwgs_Auto.Add(new T_DwgItemStruc_Map());
            T_DwgItemStruc_Map floors = new T_DwgItemStruc_Map();
            floors.Add("2F", new DwgItemStruc { ID1 = 2, NameInTree = "2F" });
            dwgs.Dwgs_Auto.Add(floors);
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);

            using (var dlg = new PlanDlg("2F", da, new double[] { 1000, 500, 0 }))
                dlg.Ok();

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            Assert.Contains("2F", all.OfType<vdText>().Select(t => t.TextString));
            Func<object, double[]> pt = p => da.GetObjectToPt(p).Select(v => Math.Round(v, 6)).ToArray();
            // The girder along y = 0 (x 2..58, y 2 at 1:100, as in DrawingTests) moved by the drop point.
            Assert.Contains(all.OfType<vdLine>(), l => pt(l.StartPoint)[1] == 502 && pt(l.EndPoint)[1] == 502
                && pt(l.StartPoint)[0] == 1002 && pt(l.EndPoint)[0] == 1058);
            Assert.True(ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint);
            ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = false;
        }

        /// <summary>
        /// Behind the gate, with the sample imported, grouped and its rebar designed: after Generate,
        /// one drawing of each kind is dragged from the tree into a CAD drawing view, its drop dialog
        /// answered with OK and its insertion point typed; each is placed there with no exception.
        /// The program's main window starts once a run, so StartupTests runs this in its started program.
        /// </summary>
        internal static void EachKindOfGeneratedDrawingIsPlacedByDragAndDrop(NORBEVIA.UIProcess.UIManager ui, Form main)
        {
            var errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            // Each drop dialog is answered with OK once it shows.
            var ok = new Timer { Interval = 100 };
            ok.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<DragDropDrawingDlg>().FirstOrDefault(f => f.Visible);
                if (dlg != null) All(dlg).OfType<IButtonControl>().First(b => ((Control)b).Text == "OK").PerformClick();
            };
            try
            {
                // What File > New does behind the licence gate, then File > Import of the sample.
                DBManager.Instance.RemoveAllDB();
                DBManager.Instance.CreateDB("MGD_DB");
                ParaManager.Instance.Init_Preference();
                ParaManager.Instance.Initialize();
                ParaManager.Instance.GetGssFileFromPreferenceSetting();
                var import = new FileImportDlg2();
                Assert.True(import.Import(ui, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(DragDropTests).Assembly.Location), "..", "tests", "NORBEVIA.Tests", "data", "two-storey-frame.mgn"), true, false), import.ErrorMessage);
                NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
                NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
                Assert.True(NORBEVIA.DesgnRebar.BeamDesigner_IT.INST.DesignConBeam());
                Assert.True(NORBEVIA.DesgnRebar.ColAndBrDesigner_IT.INST.DesignColumn());
                // Generate, as its command does once its dialog is confirmed.
                NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();
                ui.PanelMgr.DecoratePanelTree(NORBEVIA.UIProcess.Base.PANELTYPE._CAD_DWGTREE);
                ui.SetUsedDrwsFolderDefault();
                var view = (NORBEVIA.UIProcess.CadDrawingView)ui.CreateView(1, "Drawing2", false, NORBEVIA.UIProcess.Base.DISPLAYTYPE._CADDRAW_, null);
                var tree = All(main).OfType<NORBEVIA.UIProcess.Base.TreeViewMS>()
                    .First(t => Nodes(t.Nodes).Any(n => n.Tag is NORBEVIA.UIProcess.Base.TreeNodeTag && ((NORBEVIA.UIProcess.Base.TreeNodeTag)n.Tag).panelType == NORBEVIA.UIProcess.Base.PANELTYPE._CAD_DWGTREE));
                // The sample has no slab, so its slab rebar folder stays empty.
                var kinds = Nodes(tree.Nodes).Where(n => n.Tag is NORBEVIA.UIProcess.Base.TreeNodeTag && ((NORBEVIA.UIProcess.Base.TreeNodeTag)n.Tag).dwgType != NORBEVIA.UIProcess.Base.DWGTYPE._NULL)
                    .GroupBy(n => ((NORBEVIA.UIProcess.Base.TreeNodeTag)n.Tag).dwgType).Select(g => g.First()).ToList();
                Assert.Equal(new[] { "_GENERAL", "_PLAN", "_SECTION", "_LIST", "_COLLONGSECT" }, kinds.Select(n => ((NORBEVIA.UIProcess.Base.TreeNodeTag)n.Tag).dwgType.ToString()));
                AxVDrawLib5.AxVDraw ax = view.MiviTroObj;
                ok.Start();
                double x = 0;
                foreach (TreeNode node in kinds)
                {
                    x += 1e6;
                    int before = Live(view.DrawAreaObj).Count;
                    // Dragged over the tree, dropped on the drawing, the mouse let go: the view asks the insertion point.
                    tree.eventTreeViewMS_DragOver(tree, new NORBEVIA.UIProcess.MEventArgs { senderData = node });
                    System.Drawing.Point at = ax.PointToScreen(new System.Drawing.Point(ax.Width / 2, ax.Height / 2));
                    typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(ax, new object[] { new DragEventArgs(null, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
                    string point = x + ",0";
                    using (CadCommandTests.Typing(main, ax, () => ax.PostCommandString(point)))
                        tree.eventTreeViewMS_DragMouseUp(tree, new NORBEVIA.UIProcess.MEventArgs { senderData = node, StatusText = "CancelDrag" });
                    List<vdFigure> placed = Live(view.DrawAreaObj).Skip(before).ToList();
                    Assert.NotEmpty(placed);
                    Assert.Equal(x, placed.Min(f => ((double[])f.GetBoundingBox())[0]), 0);
                }
                Assert.Empty(errors);
            }
            finally
            {
                ok.Dispose();
                Application.ThreadException -= onError;
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls) { yield return k; foreach (Control m in All(k)) yield return m; }
        }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes) { yield return n; foreach (TreeNode m in Nodes(n.Nodes)) yield return m; }
        }

        /// <summary>A shown drawing control and its draw tool, with the command line the CAD commands write to.</summary>
        static readonly TextBox Line = new TextBox();
        static readonly RichTextBox History = new RichTextBox();
        static readonly Label Prompt = new Label();

        static VCadDrawTool Drawing(Form form)
        {
            var ax = new AxVDrawLib5.AxVDraw { Dock = DockStyle.Fill };
            form.Controls.Add(ax);
            form.Show();
            CADCommand.CommandLine = Line; CADCommand.CommandResult = History; CADCommand.CommandLabel = Prompt;
            return new VCadDrawTool(ax);
        }

        /// <summary>The program's manager as far as the selection of a CAD command uses it (as CadCommandTests has it).</summary>
        static T Command<T>(T cmd, Form form) where T : CADCommand
        {
            var panels = new Moq.Mock<NORBEVIA.UIProcess.Base.IPanelManager>();
            panels.Setup(p => p.GetCadCommandLine()).Returns(Line);
            panels.Setup(p => p.GetlstCommandEdit()).Returns(History);
            panels.Setup(p => p.GetCadCmdLabel()).Returns(Prompt);
            var views = new Moq.Mock<NORBEVIA.UIProcess.Base.IViewManager>();
            views.Setup(v => v.SelectedView).Returns(new NORBEVIA.UIProcess.Base.AbstractDrawingView());
            var ui = new Moq.Mock<NORBEVIA.UIProcess.Base.IUIManager>();
            ui.Setup(u => u.PanelMgr).Returns(panels.Object);
            ui.Setup(u => u.ViewMgr).Returns(views.Object);
            ui.Setup(u => u.MainForm).Returns(form);
            cmd._UIManager = ui.Object;
            return cmd;
        }

        static List<vdFigure> Live(VCadDrawTool da)
        {
            return da.VirtualVdraw.ActiveDocument.Entities.Cast<vdFigure>().Where(f => !f.Deleted).ToList();
        }

        [Fact]
        public void EraseRemovesThePickedFiguresAndCopyPlacesACopyOfAText()
        {
            using (var form = new Form())
            {
                VCadDrawTool da = Drawing(form);
                vdDocument doc = da.VirtualVdraw.ActiveDocument;
                vdText text = doc.Entities.AddText("Hello CAD", new double[] { 10, 10, 0 }, 5);
                text.AlignmentPoint = null;   // as TEXT leaves a left-justified text
                vdLine line = doc.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 100, 0, 0 });

                // Copy of the picked text, its points typed at the command's prompts.
                var typed = new Queue<string>(new[] { "0,0", "@100,0" });
                var copy = Command(new Copy(da), form);
                da.GetSelection().AddItem(text);
                using (CadCommandTests.Typing(form, da.VirtualVdraw, () => { if (typed.Count > 0) copy.PosCommandString(typed.Dequeue()); }))
                    copy.Run(1, "", 0, 0);
                Assert.Contains(Live(da).OfType<vdText>(), t => t.TextString == "Hello CAD" && da.GetObjectToPt(t.InsertionPoint)[0] == 110);

                da.GetSelection().AddItem(line);
                Command(new Erase(da), form).Run(1, "", 0, 0);
                Assert.DoesNotContain(line, Live(da));
                Assert.Equal(2, Live(da).OfType<vdText>().Count());
            }
        }

        [Fact]
        public void PrintPreviewShowsThePageAndScaleToFitFitsTheExtentsOnThePaper()
        {
            using (var form = new Form())
            {
                VCadDrawTool da = Drawing(form);
                da.VirtualVdraw.ActiveDocument.Entities.AddLine(new double[] { 0, 0, 0 }, new double[] { 1000, 500, 0 });
                da.SetPrinter(new NORBEVIA.UIProcess.Base.Printer());
                NORBEVIA.UIProcess.Base.Printer p = da.GetPrinter();
                Assert.Equal(Math.Min(p.PaperSize[0] / 1000, p.PaperSize[1] / 500), p.PrintScale[1] / p.PrintScale[0], 2);

                var pic = new PictureBox();
                form.Controls.Add(pic);
                da.PrintPreview(pic.Handle);
                Assert.NotNull(pic.BackgroundImage);
            }
        }
    }
}
