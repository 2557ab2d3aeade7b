/*
 * Runs the model window's dialogs and commands against the shared database and settings singleton,
 * using small subclasses that expose each dialog's protected grid, panel and OK handler. Modal
 * dialogs and message boxes are handled by WhenShown: a UI-thread timer polls the open forms, runs
 * a check on the matching one, then closes it so that the command that showed it can return.
 * Commands reach the UI through a mocked menu manager connected to the command mediator. Each test
 * asserts on the database or settings once the dialog or command has finished.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using Moq;
using NORBEVIA.Grouping;
using NORBEVIA.UICommandPre;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 022: the model window's commands and the dialogs they open, on the two-storey frame.
    [Collection("Model")]
    public class PreCommandTests
    {
        /// <summary>
        /// Each subclass exists only to call the protected OnOK as the OK button would.
        /// </summary>
        class GroupBeams : AutoGroupBeamDlg { public void Ok() => OnOK(); }
        class ArrangeBeams : ArrangeRebarAutoBeamDlg { public void Ok() => OnOK(); }
        class ArrangeColumns : ArrangeRebarAutoColumnDlg { public void Ok() => OnOK(); }
        class ProjectInfo : ProjectInfoDlg
        {
            public ObjectEditGrid Rows => Grid;
            public void Ok() => OnOK();
        }
        class SpliceMethod : RebarSpliceMethodDlg
        {
            public ObjectEditGrid Rows => Grid;
            public void Ok() => OnOK();
        }
        class QueryMember : QueryMemberDlg
        {
            public Control Top => TopPanel;
            public ObjectEditGrid Rows => Grid;
        }

        static Mock<IUIManager> Connect()
        {
            // The mediator gets its UI manager through the menu manager, so the returned mock can
            // be set up further by each test.
            var ui = new Mock<IUIManager>();
            var menu = new Mock<IMenuManager>();
            menu.Setup(m => m.Manager).Returns(ui.Object);
            PreCommandMediator.INSTANCE.ConnectMenuManager(menu.Object);
            return ui;
        }

        // Runs the modal dialog's test once it shows, then closes it; what it saw is read after the command.
        internal static Timer WhenShown<T>(Action<T> look, Func<T, bool> match = null) where T : Form
        {
            // The timer must be started before the modal call, since ticks run only while that
            // call pumps messages.
            var timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // Without a match predicate, the first open form of type T is taken.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(match ?? (f => true));
                // It gives up after 100 ticks of 50 ms, about 5 seconds, rather than waiting
                // forever.
                if (form == null && ++ticks < 100) return;
                timer.Stop();
                if (form == null) return;
                // The form is closed even when the check throws, so the waiting command always
                // returns.
                try { look(form); } finally { form.Close(); }
            };
            timer.Start();
            return timer;
        }

        static string SpanName(DBManager db, int floor, int num)
        {
            // Turns floor and span number into the span's key and returns that span's current
            // name.
            BemSpan s = null; db.GetBemSpan(db.GetBemSpanID(floor, num), ref s); return s.Name;
        }

        [Fact]
        public void AutoGroupBeamDialogNamesTheBeams()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            using (var dlg = new GroupBeams { SelectedMethod = GroupingMethod.SEC_ONLY }) dlg.Ok();
            for (int f = 1; f <= 2; f++)
                for (int n = 3 * f - 2; n <= 3 * f; n++) Assert.False(string.IsNullOrEmpty(SpanName(db, f, n)));
            // Same-section spans on the two floors share a name, while span 3 on 1F falls in
            // another group.
            Assert.Equal(SpanName(db, 1, 1), SpanName(db, 2, 5));
            Assert.NotEqual(SpanName(db, 1, 1), SpanName(db, 1, 3));
        }

        [Fact]
        public void ProjectInfoDialogShowsAndEditsTheProjectName()
        {
            Model.New();
            ParaManager.Instance.ProjectInformation.ProjName.String1 = "Riverside";
            using (var dlg = new ProjectInfo())
            {
                // Grid rows are addressed by a path into the settings; the dialog must show the
                // name set before it opened.
                Assert.Equal("Riverside", dlg.Rows.GetText("Project.ProjName.String1"));
                dlg.Rows.SetText("Project.ProjName.String1", "Riverside Tower");
                dlg.Ok();
            }
            Assert.Equal("Riverside Tower", ParaManager.Instance.ProjectInformation.ProjName.String1);
        }

        [Fact]
        public void DrawingListHasAPlanPerFloor()
        {
            DrawingTests.Frame();
            ParaManager.Instance.Init_OutputOption();
            GenerateCommand.GenerateDrawingList();
            // The drawing list is rebuilt first; entry 1 of the automatic drawings must hold three
            // items whose IDs are 1, 2 and 3.
            var plans = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[1];
            Assert.Equal(3, plans.Count);
            Assert.Equal(new[] { 1, 2, 3 }, plans.Values.Cast<DBMS.AppDB.DataClass.Parameters.DwgItemStruc>().Select(d => d.ID1).OrderBy(i => i));
        }

        [Fact]
        public void ArrangeRebarDialogDesignsTheBeams()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            ParaManager pm = ParaManager.Instance;
            pm.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN;
            foreach (int d in new[] { 10, 12, 16, 20, 25 })
                pm.Rebars.Datas[("P" + d)] = new RebarObjStruc("P" + d, d, Math.PI * d * d / 4, 0.00617 * d * d);
            int span = db.GetBemSpanID(1, 1);
            db.BeginTransaction("design input");
            var end = new BemSecAsRec(1500, 700, 0, 1.0) { MainBarGrade = "B450C", StirrupGrade = "B450C" };
            var mid = new BemSecAsRec(600, 1200, 0, 0.5) { MainBarGrade = "B450C", StirrupGrade = "B450C" };
            // The end records ask for 1500 top and 700 bottom, the middle 600 and 1200; a third
            // record is a copy of the end record.
            db.AddBeamAs(span, new BeamAs(end, mid, new BemSecAsRec(end)));
            var cb = new ConBem(1); cb.BeamSpanIDs.Add(span);
            // The span is put in a continuous beam, which the arrangement works on.
            db.AddConBem(db.GetConBemID(1, 1), cb);
            pm.BeamCode.GirderDiameters_Auto[1] = new MultipleDiaStruct("P20", "P20", "P20", "P10");
            db.CommitTransaction();

            using (var dlg = new ArrangeBeams()) dlg.Ok();
            BeamRebar br = null;
            Assert.True(db.GetBeamRebar(span, ref br));
            // The left end's top bars must cover the 1500 asked for, within a 2500 bound.
            Assert.InRange(((BemSecRebarRec)br.SecBar_Left).GetTopBarTotalArea(), 1500, 2500);
        }

        // The sample's code (Eurocode2:04) arranges its columns with ColAndBrDesigner_IT: both floors raised to
        // the seismic 1 % minimum, 1F's larger records over the six P14 that fit the 400 face, so both faces
        // take their limit (6 and 11); 2F 6 and 7. The base designer gives 6 and 5 at 1F, 6 and 7 at 2F.
        [Fact]
        public void ArrangeRebarDialogDesignsWithTheDesignCodesDesigner()
        {
            DBManager db = DrawingTests.Frame();
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            using (var dlg = new ArrangeColumns()) dlg.Ok();
            var middle = new[] { db.GetColumnID(1, 1), db.GetColumnID(2, 5) }.SelectMany(key =>
            {
                ColumnRebar rebar = null;
                Assert.True(db.GetColumnRebar(key, ref rebar));
                return new[] { ((ColSecRebarRec)rebar.SecBar).MiddleBar_B.Num, ((ColSecRebarRec)rebar.SecBar).MiddleBar_H.Num };
            });
            // Middle bar counts along B and H, for 1F then 2F, as worked out in the comment above.
            Assert.Equal(new[] { 6, 11, 6, 7 }, middle);
        }

        [Fact]
        public void LicenceDialogReportsNoLicenceAndOffersNoWayPast()
        {
            Connect();
            // The base service is created with a zero window handle, since no main window exists
            // here.
            UIBaseService.CreateInstance(IntPtr.Zero);
            string licence = null; bool okShown = true;
            using (WhenShown<ProtectionDialog>(d =>
            {
                licence = d.Controls.OfType<ObjectEditGrid>().Single().GetText("Licence");
                okShown = d.Controls.OfType<System.Windows.Forms.Panel>().SelectMany(p => p.Controls.OfType<Button>()).Any(b => b.Visible && b.Text == "OK");
            }))
                Assert.True(new RegProtectionKeyCommand().Run());
            Assert.Equal("not found", licence);
            Assert.False(okShown);
        }

        [Fact]
        public void NeutralImportKeepsTheModelWhenTheUserKeepsTheProject()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            Mock<IUIManager> ui = Connect();
            // Answering false to continuing means keeping the project, so the import dialog must
            // not open and floor 2 stays.
            ui.Setup(u => u.IsContinueWorkWhenCloseProject()).Returns(false);
            bool opened = false;
            using (WhenShown<FileImportDlg2>(d => opened = true))
                Assert.True(new FileImportNeutralFile().Run());
            Assert.False(opened);
            Floor floor = null;
            Assert.True(db.GetFloor(2, ref floor));
        }

        [Fact]
        public void EditDialogsShowOkAndCancelInsideTheirButtonStrip()
        {
            using (var dlg = new AboutDlg("NORBEVIA", 1))
            {
                dlg.Show();
                // The accept and cancel buttons must each lie wholly within their parent's client
                // area.
                Button[] buttons = { dlg.AcceptButton as Button, dlg.CancelButton as Button };
                foreach (Button b in buttons)
                    Assert.True(b.Parent.ClientRectangle.Contains(b.Bounds), b.Text + " at " + b.Bounds + " in " + b.Parent.ClientRectangle);
            }
        }

        [Fact]
        public void RebarSpliceMethodDialogKeepsTheSpliceMethodsAndLengthsOnOk()
        {
            Model.New();
            ParaManager p = ParaManager.Instance;
            using (var dlg = new SpliceMethod())
            {
                // Method rows take numbers as text; the product length row is indexed by bar
                // position.
                dlg.Rows.SetText("Beam.RebarSpliceMethod", "2");
                dlg.Rows.SetText("Column.ColumnRebarSpliceMethod", "2");
                dlg.Rows.SetText("Column.BraceRebarSpliceMethod", "0");
                dlg.Rows.SetText("ProductLength.Beam[0]", "9");
                dlg.Ok();
            }
            Assert.Equal(new uint[] { 2, 2, 0 }, new[] { p.BeamCode.RebarSpliceMethod, p.ColumnCode.ColumnRebarSpliceMethod, p.ColumnCode.BraceRebarSpliceMethod });
            Assert.Equal(9, p.PreferenceDevelopSplice.RebarProductLength.Beam[0]);
            // The settings singleton keeps the length after the dialog closes, so it is set to 12
            // for the tests that follow.
            p.PreferenceDevelopSplice.RebarProductLength.Beam[0] = 12;
        }

        // An OK refused for a length that is no number writes none of the rows, so Cancel leaves the splice method as it was.
        [Fact]
        public void RebarSpliceMethodDialogRefusingOkWritesNoRowAndCancelKeepsTheMethod()
        {
            Model.New();
            ParaManager p = ParaManager.Instance;
            uint method = p.BeamCode.RebarSpliceMethod;
            bool told = false;
            using (var dlg = new SpliceMethod())
            {
                // The new value always differs from the current one, so a row written by mistake
                // would show in the final check.
                dlg.Rows.SetText("Beam.RebarSpliceMethod", method == 1 ? "2" : "1");
                dlg.Rows.SetText("ProductLength.Beam[0]", "abc");
                // The message box is caught and closed; told records that it appeared.
                using (WhenShown<Form>(f => told = true, f => f.GetType().Name == "MessageBoxForm"))
                    dlg.Ok();
                Assert.True(told);
                // A refused OK leaves the dialog result unset, so the dialog stays open for
                // Cancel.
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                dlg.CancelButton.PerformClick();
            }
            Assert.Equal(method, p.BeamCode.RebarSpliceMethod);
        }

        [Fact]
        public void DrawingSettingsSavedToAFileComeBackWhenLoaded()
        {
            Model.New();
            ParaManager p = ParaManager.Instance;
            string file = System.IO.Path.Combine(Model.Dir, "settings.dst");
            // Takes the first plan layer key; its color is saved as 5, changed to 3, and must be 5
            // again once the file is loaded.
            int layer = p.LineLayerStyle_Plan.Keys.Cast<int>().First();
            p.LineLayerStyle_Plan[layer].LineColor = 5;
            p.SaveStyleData(file);
            p.LineLayerStyle_Plan[layer].LineColor = 3;
            Assert.True(p.LoadStyleData(file));
            Assert.Equal(5, p.LineLayerStyle_Plan[layer].LineColor);
        }

        [Fact]
        public void QueryMemberFindsAMemberByItsPlanNumberAndSaysWhenNoneHasIt()
        {
            GroupingAndDesignTests.Frame();
            using (var dlg = new QueryMember())
            {
                dlg.Top.Controls.OfType<ComboBox>().Single().SelectedItem = "BemSpan";
                dlg.Top.Controls.OfType<TextBox>().Single().Text = "5";
                // The member type is chosen in the top panel's combo box and the plan number in
                // its text box; Query then fills the grid.
                dlg.Query();
                Assert.Equal("5", dlg.Rows.GetText("BemSpan[502000005].Num"));
                bool told = false;
                dlg.Top.Controls.OfType<TextBox>().Single().Text = "99";
                using (WhenShown<Form>(f => told = true, f => f.GetType().Name == "MessageBoxForm"))
                    dlg.Query();
                Assert.True(told);
                Assert.Equal(0, dlg.Rows.Rows.Count);
            }
        }
    }
}
