using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // The program's main window, started once for the tests that use it as Main starts it (a second one
    // cannot build its menus again), and disposed after them: left to the finalizers, it outlives the display.
    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection : ICollectionFixture<MainWindow> { }

    public class MainWindow : IDisposable
    {
        public readonly MainForm3 Form;
        public MainWindow()
        {
            Model.New();
            Environment.SetEnvironmentVariable("ProgramFiles", "/usr/lib");
            UIManager ui = UIManager.INSTANCE;
            ui.SplashScreen = new DrawingShopSplash.SplashForm();
            ui.SplashScreen.Show();
            Form = (MainForm3)ui.CreateApp(new string[0]);
            Form.Show();
            ProjectViewTests.Pump(20);
        }
        public void Dispose() { Form.Dispose(); }
    }

    // 001/022: the project in the main window: File > Import fills the floor and axis lists, the views open
    // from them, and Close Project closes them.
    [Collection("MainWindow")]
    public class ProjectViewTests
    {
        internal static void Pump(int n) { for (int i = 0; i < n; i++) { Application.DoEvents(); Thread.Sleep(20); } }

        // The main window behind the licence gate: what File > New does after the check, the earlier
        // model's UI cleared and an empty model in the model view.
        static UIManager New()
        {
            UIManager ui = UIManager.INSTANCE;
            ui.ClearUIAll();
            Model.New();
            // The references and preferences the program loaded at start (MainForm3), which Model.New replaces.
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            ((MenuManager)ui.MenuMgr).VisibleCommands(true);
            ui.VisiblePanel(true);
            ui.CreateView(0, "MODEL_VIEW", true, DISPLAYTYPE._PREMODEL, null);
            return ui;
        }

        // File > New behind the gate, with the tests' sample imported through File > Import > Neutral file.
        static UIManager Imported()
        {
            UIManager ui = New();
            string sample = Path.Combine(Application.StartupPath, "..", "tests", "NORBEVIA.Tests", "data", "two-storey-frame.mgn");
            Answer<FileImportDlg2>(d => { d.Controls.OfType<TextBox>().First().Text = sample; d.AcceptButton.PerformClick(); });
            ui.MenuMgr.RunCommand("preImportNeutralFile");
            Pump(10);
            return ui;
        }

        // Runs act on the form of type T (by type name) once it shows; stopped when disposed.
        static System.Windows.Forms.Timer Answer<T>(Action<T> act) where T : Form { return Answer(typeof(T).Name, f => act((T)f)); }
        static System.Windows.Forms.Timer Answer(string formType, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == formType);
                if (form == null) return;
                timer.Stop();
                // A failing answer closes its form: no later test finds it or waits behind it.
                try { act(form); } catch { form.Close(); throw; }
            };
            timer.Start();
            return timer;
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls) { yield return k; foreach (Control g in All(k)) yield return g; }
        }

        static TreeViewMS Tree(UIManager ui, PANELTYPE panel)
        {
            return All(((PanelManager)ui.PanelMgr).GetVisiblePanel(panel)).OfType<TreeViewMS>().First();
        }

        static string[] Texts(TreeView tree) { return tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray(); }

        // File > Close Project, not saving the imported sample when asked.
        static bool Close(UIManager ui)
        {
            using (Answer("MessageBoxForm", f => All(f).OfType<Button>().First(b => b.DialogResult == DialogResult.No || b.Text == "No").PerformClick()))
                return ui.CloseProject();
        }

        [Fact]
        public void ImportListsTheFloorsAndTheNamedAxesWhoseViewsOpenWithTheirTextsInPlace()
        {
            UIManager ui = Imported();
            try
            {
                TreeViewMS floors = Tree(ui, PANELTYPE.FLOOR), axes = Tree(ui, PANELTYPE.AXISSECTION);
                Assert.Equal(new[] { "1F", "2F", "RF" }, Texts(floors));
                Assert.Equal(new[] { "X1", "X2", "Y1", "Y2" }, Texts(axes));

                floors.Invoke_DoubleClick(floors.Nodes.Cast<TreeNode>().Single(n => n.Text == "2F"));
                Pump(10);
                axes.Invoke_DoubleClick(axes.Nodes.Cast<TreeNode>().Single(n => n.Text == "X1"));
                Pump(10);
                var views = ui.MainForm.MdiChildren.OfType<AbstractView>().Where(v => v is PreFloorView || v is PreAxisSectionView).ToList();
                Assert.Equal(new[] { "2F", "X1" }, views.Select(v => v.Text).OrderBy(t => t));
                foreach (AbstractView view in views)
                {
                    VDrawI5.vdEntities entities = view.MiviTroObj.ActiveDocument.Entities;
                    for (int i = 0; i < entities.Count; i++)
                    {
                        var text = entities[i] as VDrawI5.vdText;
                        if (text != null) Assert.False(double.IsNaN(((double[])text.InsertionPoint)[0]), view.Text + ": " + text.TextString);
                    }
                }
            }
            finally { Close(ui); }
        }

        // File > New and Close Project empty the earlier model's floor and axis lists; the next import fills them.
        [Fact]
        public void NewAndCloseProjectEmptyTheFloorAndAxisListsAndTheNextImportFillsThem()
        {
            UIManager ui = Imported();
            try
            {
                TreeViewMS floors = Tree(ui, PANELTYPE.FLOOR), axes = Tree(ui, PANELTYPE.AXISSECTION);
                New();
                Assert.Empty(Texts(floors).Concat(Texts(axes)));
                Imported();
                Assert.True(Close(ui));
                Assert.Empty(Texts(floors).Concat(Texts(axes)));
                Imported();
                Assert.Equal(new[] { "1F", "2F", "RF" }, Texts(floors));
                Assert.Equal(new[] { "X1", "X2", "Y1", "Y2" }, Texts(axes));
            }
            finally { Close(ui); }
        }

        [Fact]
        public void GenerateListsTheAxisSectionsAndTheColumnLongSectionsByName()
        {
            UIManager ui = Imported();
            try
            {
                NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();
                var dwgs = ParaManager.Instance.GeneratedDwgs;
                Func<string, string[]> listed = folder => dwgs.Dwgs_Auto[dwgs.Forlders_Auto.IndexOf(NORBEVIA.Resource.TC._K(folder))].Keys.Cast<string>().OrderBy(t => t).ToArray();
                Assert.Equal(new[] { "X1 LISTSECTION", "X2 LISTSECTION", "Y1 LISTSECTION", "Y2 LISTSECTION" }, listed("SECTION_DRAWINGS"));
                Assert.Equal(new[] { "C1 ( X1 - Y1 )", "C2 ( X1 - Y2 )", "C3 ( X2 - Y2 )", "C4 ( X2 - Y1 )" }, listed("COLLONGSECT_DRAWINGS"));
            }
            finally { Close(ui); }
        }

        [Fact]
        public void CloseProjectClosesTheFloorAxisAndDrawingViews()
        {
            UIManager ui = Imported();
            try
            {
                TreeViewMS floors = Tree(ui, PANELTYPE.FLOOR), axes = Tree(ui, PANELTYPE.AXISSECTION);
                floors.Invoke_DoubleClick(floors.Nodes[0]);
                axes.Invoke_DoubleClick(axes.Nodes[0]);
                ui.CreateView(1, "Drawing1", false, DISPLAYTYPE._CADDRAW_, null);
                Pump(10);
                Assert.Equal(4, ui.MainForm.MdiChildren.Length);

                Assert.True(Close(ui));
                Pump(5);
                Assert.Empty(ui.MainForm.MdiChildren.Where(f => !f.IsDisposed));
                Assert.Null(ui.ViewMgr.SelectedView);
            }
            finally { Close(ui); }
        }

        // Beam > arrangement by method, from the menu on the imported sample grouped and arranged: OK stores the
        // side bars as one undo step; with no project open the item is off, as the automatic one is.
        [Fact]
        public void BeamArrangementByMethodFromTheMenuStoresTheSideBarsAsOneUndoStep()
        {
            UIManager ui = Imported();
            try
            {
                DBManager db = DBManager.Instance;
                NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
                Assert.True(NORBEVIA.DesgnRebar.BeamDesigner_IT.INST.DesignConBeam());
                using (Answer("ArrangeRebarMethodBeamDlg", f => f.AcceptButton.PerformClick()))
                    ui.MenuMgr.RunCommand("preBeamArrRebarMethod");
                var undos = new System.Collections.Specialized.StringCollection();
                db.GetUndoList(undos);
                Assert.Equal("Auto-Arrange SideBar", undos[undos.Count - 1]);
                DBMS.AppDB.DataClass.Rebar.BeamRebar rebar = null;
                Assert.True(db.GetBeamRebar(502000009, ref rebar));
                Assert.Equal(1, ((DBMS.AppDB.DataClass.Rebar.BemSecRebarRec)rebar.SecBar_Center).SideBar.Num);

                ui.MenuMgr.UpdateCommandStatus();
                Assert.Equal(new[] { true, true }, Keys.Select(k => ui.MenuMgr.GetCommandStatus(k)));
            }
            finally { Close(ui); }
            // The menus' rule with no project open, on the model menus (which Close Project takes off the bar).
            ((MenuManager)ui.MenuMgr).VisibleCommands(true);
            ui.MenuMgr.UpdateCommandStatus();
            Assert.Equal(new[] { false, false }, Keys.Select(k => ui.MenuMgr.GetCommandStatus(k)));
        }
        static readonly string[] Keys = { "preBeamArrRebarAuto", "preBeamArrRebarMethod" };

        // The imported sample with a change not yet saved: beams grouped, then Edit > Undo.
        static UIManager Modified()
        {
            UIManager ui = Imported();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            ui.MenuMgr.RunCommand("Undo");
            return ui;
        }

        // Clicks the named buttons of the message boxes that show, one box after another; stopped when disposed.
        static System.Windows.Forms.Timer Click(params string[] buttons)
        {
            var next = new System.Collections.Generic.Queue<string>(buttons);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                Button b = box == null || next.Count == 0 ? null : All(box).OfType<Button>().FirstOrDefault(k => k.Text == next.Peek());
                if (b != null) { next.Dequeue(); b.PerformClick(); }
            };
            timer.Start();
            return timer;
        }

        // File > Save whose Save As dialog is cancelled saves nothing: Close Project still asks about the change.
        [Fact]
        public void SaveCancelledLeavesTheChangeForCloseProjectToAskAbout()
        {
            UIManager ui = Modified();
            try
            {
                using (Answer("DialogForm", f => All(f).OfType<Button>().First(b => b.Text == "Cancel").PerformClick()))
                    Assert.False(ui.SaveProject());
                using (Click("Cancel"))
                    Assert.False(ui.CloseProject());
            }
            finally { Close(ui); }
        }

        // Close Project, Yes to save the change, while another program holds the project's file: the save fails
        // and the project stays open.
        [Fact]
        public void CloseProjectWhoseSaveFailsKeepsTheProjectOpen()
        {
            UIManager ui = Modified();
            string file = Path.Combine(Model.Dir, "held.mgd");
            try
            {
                Assert.True(DBManager.Instance.SaveAsFile(file));
                ui.SetBackupFileOn(false);
                using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                using (Click("Yes", "OK"))
                    Assert.False(ui.CloseProject());
                Assert.NotNull(ui.ViewMgr.SelectedView);
            }
            finally { Close(ui); File.Delete(file); }
        }

        // The floor view's pick filter by layer (beam, brace, column) takes the members of its own kind only.
        [Fact]
        public void FloorViewPickFilterByLayerTakesItsOwnMemberKindOnly()
        {
            UIManager ui = Imported();
            try
            {
                var view = (PreFloorView)ui.CreateView(1, "1F", true, DISPLAYTYPE._PREFLOOR, 1);
                object drawArea = typeof(PreFloorView).GetField("DrawArea", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
                var pick = (SelectObjectHandler)drawArea.GetType().GetField("SelectObjectEvent").GetValue(drawArea);
                DBManager db = DBManager.Instance;
                int[] members = { db.GetBemSpanID(1, 1), db.GetBraceID(1, 1), db.GetColumnID(1, 1) };
                int[] layers = { LayerType.BM, LayerType.BR, LayerType.CL };
                for (int i = 0; i < layers.Length; i++)
                {
                    view.SendSelectedData(layers[i]);
                    Assert.Equal(members.Select(m => m == members[i]), members.Select(m => pick(drawArea, new SelObjectEventArgs(m.ToString()))));
                }
            }
            finally { Close(ui); }
        }

        // A CAD command typed while the model view is active goes to its menu command: UNDO undoes the model's
        // last step, as Edit > Undo does there.
        [Fact]
        public void CadCommandTypedWhileTheModelViewIsActiveRunsItsMenuCommand()
        {
            UIManager ui = Imported();
            try
            {
                var undos = new System.Collections.Specialized.StringCollection();
                NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
                int steps = DBManager.Instance.GetUndoList(undos);
                ui.ViewMgr.RunCadCommand("UNDO");
                ui.ViewMgr.RunCadCommand("CANCEL");
                undos.Clear();
                Assert.Equal(steps - 1, DBManager.Instance.GetUndoList(undos));
            }
            finally { Close(ui); }
        }

        // Tools > Preferences OK with a new auto-save interval sets the running auto-save timer at once.
        [Fact]
        public void PreferencesOkSetsTheRunningAutoSaveInterval()
        {
            UIManager ui = New();
            int minutes = ParaManager.Instance.PreferenceGeneral.AutoSaveMinutes + 7;
            using (Answer<PreferenceDlg>(d => { All(d).OfType<ObjectEditGrid>().First().SetText("General.AutoSaveMinutes", minutes.ToString()); d.AcceptButton.PerformClick(); }))
                ui.MenuMgr.RunCommand("Preference");
            Assert.Equal(minutes * 60, ui.GetAutoSaveSeconds());
        }
    }
}
