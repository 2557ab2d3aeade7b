using System.Linq;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.Grouping;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 022: Model > Column > Manual grouping (ManualGroupCtrl_Beam) regroups members by hand.
    [Collection("Model")]
    public class ManualGroupAndZoneTests
    {
        static string ColumnName(DBManager db, int floor, int num)
        {
            Column c = null; db.GetColumn(db.GetColumnID(floor, num), ref c); return c.Name;
        }

        // Column lines on nodes 1 and 2 (500 square) group together, the one on node 3 (600 on 2F)
        // alone; the user moves the line on node 2 to the group of node 3.
        [Fact]
        public void ColumnMovedToAnotherGroupTakesItsNameAndUndoReturnsIt()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            db.BeginTransaction("columns");
            var c2 = new BarSection { SName = "C2", Shape = "SB" };
            c2.SectI.Size[0] = c2.SectI.Size[1] = c2.SectJ.Size[0] = c2.SectJ.Size[1] = 600;
            var c1 = new BarSection { SName = "C1", Shape = "SB" };
            c1.SectI.Size[0] = c1.SectI.Size[1] = c1.SectJ.Size[0] = c1.SectJ.Size[1] = 500;
            db.AddBarSection(1, c1);
            db.AddBarSection(2, c2);
            int num = 0;
            foreach (int n in new[] { 1, 2, 3 })
                for (int f = 1; f <= 2; f++)
                    db.AddColumn(db.GetColumnID(f, ++num), new Column(db.GetNodeID(n), (n == 3 && f == 2) ? 2 : 1) { Num = num });
            db.CommitTransaction();
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            string first = ColumnName(db, 1, 1), third = ColumnName(db, 1, 5);
            Assert.Equal(first, ColumnName(db, 2, 4));

            using (var form = new Form())
            {
                var ctrl = new ManualGroupCtrl_Beam((int)RENDERTHING.ColumnText) { Dock = DockStyle.Fill };
                form.Controls.Add(ctrl);
                form.Show();
                var grid = ctrl.Controls.OfType<ObjectEditGrid>().Single();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == db.GetNodeID(2).ToString()).Cells[1].Selected = true;
                var target = ctrl.Controls.OfType<ComboBox>().Single();
                target.SelectedIndex = target.Items.Cast<string>().ToList().FindIndex(t => t.StartsWith(third + " "));
                ctrl.Controls.OfType<Button>().Single(b => b.Text == "Move to group").PerformClick();
            }

            Assert.Equal(third, ColumnName(db, 1, 3));
            Assert.Equal(third, ColumnName(db, 2, 4));
            Assert.Equal(first, ColumnName(db, 1, 1));
            ColumnGroupingInfo moved = null;
            Assert.True(db.GetColumnGroupingInfo(db.GetNodeID(2), ref moved));
            Assert.Equal(new[] { db.GetNodeID(2), db.GetNodeID(3) }, moved.DelegatedIDs);

            db.Undo();
            Assert.Equal(first, ColumnName(db, 2, 4));
            ColumnGroupingInfo back = null;
            Assert.True(db.GetColumnGroupingInfo(db.GetNodeID(1), ref back));
            Assert.Equal(new[] { db.GetNodeID(1), db.GetNodeID(2) }, back.DelegatedIDs);
        }
    }
}
