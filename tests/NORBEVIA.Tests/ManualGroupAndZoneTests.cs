/*
 * Drives two model-editing tools through their real WinForms controls against the shared model
 * database and checks what they store. The two grouping tests build a frame and run automatic
 * grouping. They then select one member's row in the manual grouping control's grid, choose a
 * target group in its combo box by name and click "Move to group". Finally they check names and
 * grouping records, and that one Undo restores them. The zone test builds a one-slab model and
 * connects mocked UI, panel, view and menu managers to the command mediator so that the zone
 * command reads its points from a text box, which a timer fills while the dialog waits.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using Moq;
using NORBEVIA.Grouping;
using NORBEVIA.MathLib;
using NORBEVIA.UICommandPre;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 022: Model > Column > Manual grouping (ManualGroupCtrl_Beam) regroups members by hand;
    // Model > Slab > Define slab zone (DefineSlabZoneDlg) outlines zones on the floor view.
    [Collection("Model")]
    public class ManualGroupAndZoneTests
    {
        static string ColumnName(DBManager db, int floor, int num)
        {
            // Turns floor and plan number into the column's key, reads the record and returns its
            // current name, which grouping rewrites.
            Column c = null; db.GetColumn(db.GetColumnID(floor, num), ref c); return c.Name;
        }

        // Column lines on nodes 1 and 2 (500 square) group together, the one on node 3 (600 on 2F)
        // alone; the user moves the line on node 2 to the group of node 3.
        [Fact]
        public void ColumnMovedToAnotherGroupTakesItsNameAndUndoReturnsIt()
        {
            DBManager db = GroupingAndDesignTests.FrameWithColumns();
            // Names are read only after grouping, so first and third hold group names and serve as
            // the expected values once the member has moved.
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            string first = ColumnName(db, 1, 1), third = ColumnName(db, 1, 5);
            // Precondition: the checked column starts in the first group, so its later change can
            // only come from the move.
            Assert.Equal(first, ColumnName(db, 2, 4));

            using (var form = new Form())
            {
                var ctrl = new ManualGroupCtrl_Beam((int)RENDERTHING.ColumnText) { Dock = DockStyle.Fill };
                form.Controls.Add(ctrl);
                // The control is hosted and shown on a form before its controls are looked up;
                // disposing the form at the end of the using block disposes the control with it.
                form.Show();
                var grid = ctrl.Controls.OfType<ObjectEditGrid>().Single();
                grid.ClearSelection();
                // The grid's second column holds each member's key as text; clearing the selection
                // first makes node 2's line the only member moved.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == db.GetNodeID(2).ToString()).Cells[1].Selected = true;
                var target = ctrl.Controls.OfType<ComboBox>().Single();
                // Items begin with a group name followed by a space, and the trailing space in the
                // match keeps a longer name with the same start from being picked. FindIndex
                // returns -1 when nothing matches, which leaves no item selected.
                target.SelectedIndex = target.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith(third + " "));
                ctrl.Controls.OfType<Button>().Single(b => b.Text == "Move to group").PerformClick();
            }

            // After the move the column on node 2 bears the third name on both floors, while node
            // 1 keeps the first.
            Assert.Equal(third, ColumnName(db, 1, 3));
            Assert.Equal(third, ColumnName(db, 2, 4));
            Assert.Equal(first, ColumnName(db, 1, 1));
            ColumnGroupingInfo moved = null;
            Assert.True(db.GetColumnGroupingInfo(db.GetNodeID(2), ref moved));
            // The record under node 2's key must list exactly nodes 2 and 3, in that order.
            Assert.Equal(new[] { db.GetNodeID(2), db.GetNodeID(3) }, moved.DelegatedIDs);

            // A single Undo reverses the whole move, names and grouping records together, so the
            // control commits it as one transaction.
            db.Undo();
            Assert.Equal(first, ColumnName(db, 2, 4));
            ColumnGroupingInfo back = null;
            Assert.True(db.GetColumnGroupingInfo(db.GetNodeID(1), ref back));
            Assert.Equal(new[] { db.GetNodeID(1), db.GetNodeID(2) }, back.DelegatedIDs);
        }

        // Spans 1-2 and 2-3 of each floor group together, 3-4 apart; the user moves span 2 of 1F to
        // the group of span 3: it joins that group's list of its floor and bears its name.
        [Fact]
        public void BeamSpanMovedToAnotherGroupJoinsItsFloorListAndUndoReturnsIt()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            // GroupAllBeams returns true on success; grouping by section alone names each span.
            Assert.True(Auto_BemGrouping.INST.GroupAllBeams(GroupingMethod.SEC_ONLY));
            int s2 = db.GetBemSpanID(1, 2), s3 = db.GetBemSpanID(1, 3);
            BemSpan span = null;
            // The same span variable is reused for both reads, so each name is copied into a
            // string before the next read replaces the record.
            db.GetBemSpan(s2, ref span);
            string first = span.Name;
            db.GetBemSpan(s3, ref span);
            string other = span.Name;

            using (var form = new Form())
            {
                var ctrl = new ManualGroupCtrl_Beam((int)RENDERTHING.BeamText) { Dock = DockStyle.Fill };
                form.Controls.Add(ctrl);
                form.Show();
                var grid = ctrl.Controls.OfType<ObjectEditGrid>().Single();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == s2.ToString()).Cells[1].Selected = true;
                var target = ctrl.Controls.OfType<ComboBox>().Single();
                target.SelectedIndex = target.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith(other + " "));
                ctrl.Controls.OfType<Button>().Single(b => b.Text == "Move to group").PerformClick();
            }

            BemEle ele = null;
            db.GetBemSpan(s2, ref span);
            // The span's first element is read as well, since the new name must reach the element
            // as well as the span.
            db.GetBemEle(span.BeamEleIDs[0], ref ele);
            Assert.Equal(other, span.Name);
            Assert.Equal(other, ele.Name);
            GirderGroupingInfo groups = null;
            // Grouping records are kept per floor. Groups maps a group's key to its list of
            // members, so after the move span 3's list ends with span 2 and span 1's list holds
            // only span 1.
            Assert.True(db.GetGirderGroupingInfo(1, ref groups));
            Assert.Equal(new[] { s3, s2 }, groups.Groups[s3]);
            Assert.Equal(new[] { db.GetBemSpanID(1, 1) }, groups.Groups[db.GetBemSpanID(1, 1)]);

            // Undo puts span 2 back at the end of span 1's list and restores its old name.
            db.Undo();
            db.GetBemSpan(s2, ref span);
            Assert.Equal(first, span.Name);
            Assert.True(db.GetGirderGroupingInfo(1, ref groups));
            Assert.Equal(new[] { db.GetBemSpanID(1, 1), s2 }, groups.Groups[db.GetBemSpanID(1, 1)]);
        }

        static IEnumerable<Control> All(Control c)
        {
            // Flattens the control tree depth-first, each control before its children, so that
            // controls nested inside panels are found too.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        // A 6 x 4 m slab on 1F with P12 @ 200 added at the bottom over its left half; with the 1F floor
        // view selected, the zone is outlined (past the slab's edge) as typed at the command line.
        [Fact]
        public void SlabZoneOutlinedOnTheFloorViewIsStoredAndGenerateListsItsFloor()
        {
            // New resets the singleton database, so nothing left by earlier tests remains.
            DBManager db = Model.New();
            db.BeginTransaction("Slab");
            db.AddFloor(1, new Floor("1F", 3500, 0));
            int slab = db.GetSlabID(1, 1);
            db.AddSlab(slab, new Slab("S1", 200, 1, SlabZoneTests.Rect(0, 0, 6000, 4000), new T_Key_List(), 1, 0, 0, 1));
            db.AddSlabRebar(1, new SlabRebar(20, 0, "P10", "P12", "", 200, 200, 0));
            // The bottom contour covers x 0 to 3000, the slab's left half, and refers to rebar
            // record 1, which holds the added P12.
            db.AddSlabContour(1, new SlabContour(slab, 1, SlabZoneTests.Rect(0, 0, 3000, 4000), new List<Point3DList>(), SlabRebarLocation.Bot, true));
            db.CommitTransaction();
            var cmdLine = new TextBox();
            var panels = new Mock<IPanelManager>();
            // The command line the zone command reads is this text box, reached through the panel
            // manager mock.
            panels.Setup(p => p.GetCadCommandLine()).Returns(cmdLine);
            var ui = new Mock<IUIManager>();
            ui.Setup(m => m.PanelMgr).Returns(panels.Object);
            // The 1F floor view, made as CreateView makes it; another view is the active one, so that
            // it redraws the changed floor when it is activated (it is not shown here).
            var owner = new Mock<IViewManager>();
            owner.Setup(v => v.Manager).Returns(ui.Object);
            var view = new PreFloorView();
            var active = new AbstractView();
            view.Initialize(owner.Object, "1F", "1F", true, DISPLAYTYPE._PREFLOOR);
            // The view is attached to floor 1, so the zone is stored on 1F.
            view.SetAttachedData(1);
            owner.Setup(v => v.SelectedView).Returns(active);
            var views = new Mock<IViewManager>();
            // The dialog's command takes the selected view from this mock, so points are entered
            // on the 1F floor view.
            views.Setup(v => v.SelectedView).Returns(view);
            ui.Setup(m => m.ViewMgr).Returns(views.Object);
            var menu = new Mock<IMenuManager>();
            menu.Setup(m => m.Manager).Returns(ui.Object);
            // Commands reach the UI mocks through the mediator, via the menu manager whose Manager
            // returns the UI mock.
            PreCommandMediator.INSTANCE.ConnectMenuManager(menu.Object);

            // The view's drawing document is read so the timer can tell when a command action is
            // waiting for input.
            var doc = (MiviTro.Professional.vdObjects.vdDocument)view.MiviTroObj.ActiveDocument.WrapperObject;
            // Four corners and "C" to close. The outline runs from x -1000 to 2000, past the
            // slab's left edge at x 0.
            var typed = new Queue<string>(new[] { "-1000,1000", "2000,1000", "2000,2000", "-1000,2000", "C" });
            using (var timer = new Timer { Interval = 30 })
            using (var dlg = new DefineSlabZoneDlg(null))
            {
                // A WinForms timer ticks on the UI thread, so these ticks run only while
                // DefineZone waits for input and keeps messages flowing.
                timer.Tick += (s, e) =>
                {
                    // With no action waiting there is nothing to answer yet, so the tick does
                    // nothing.
                    if (doc.ActiveLayOut.OverAllActiveAction == null) return;
                    // input the command never took: end its wait, so that the test fails instead of hanging
                    if (typed.Count == 0) { doc.ActionRemoveLast(true); return; }
                    cmdLine.Text = typed.Dequeue();
                    // Return is sent through the view's key handler, as if the typed text had been
                    // entered at the command line.
                    view.KeyDownEx(cmdLine, new KeyEventArgs(Keys.Return));
                };
                timer.Start();
                // Sets the rebar location to bottom, the side the contour was added on; the last
                // combo box found in control order is the location selector.
                All(dlg).OfType<ComboBox>().Last().SelectedItem = SlabRebarLocation.Bot;
                dlg.DefineZone();
            }
            // The views are not in a using block, so they are disposed here once the command is
            // done.
            view.Dispose();
            active.Dispose();

            T_Key_List keys = new T_Key_List();
            db.GetSlabZoneAllKeys(ref keys);
            SlabZone zone = null;
            // Single fails unless exactly one zone was stored.
            Assert.True(db.GetSlabZone(keys.Single(), ref zone));
            Assert.Equal(1, Const.GetFloorFromUniqueID(keys[0]));
            Assert.Equal("P12", zone.DiaAdd1);
            Assert.Equal(slab, zone.SlabKey);
            // The stored boundary runs from x 0 to 2000: the part typed at x -1000 lies outside
            // the slab and is not kept.
            Assert.Equal(0.0, zone.Boundary.Cast<Point2D>().Min(p => p.x), 6);
            Assert.Equal(2000.0, zone.Boundary.Cast<Point2D>().Max(p => p.x), 6);
            ParaManager.Instance.Init_OutputOption();
            GenerateCommand.GenerateDrawingList();
            // The drawing list is rebuilt from the output options, and the last group of automatic
            // drawings must include the slab rebar drawing for 1F.
            Assert.Contains("1F Slab Rebar", ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Count - 1].Keys.Cast<string>());
        }
    }
}
