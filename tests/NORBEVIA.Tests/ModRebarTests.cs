/*
 * Checks that the beam rebar dialog opened for one span shows only that span's rows and that OK
 * writes back that span's record alone, leaving another span's rebar as it was.
 */
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 022: the rebar dialog a picked member opens shows and rewrites that member's record only.
    [Collection("Model")]
    public class ModRebarTests
    {
        class ModBeam : ModRebarBeamDlg
        {
            /// <summary>
            /// Subclass that exposes the dialog's protected grid and OK handler; the second
            /// constructor argument is passed as null.
            /// </summary>
            public ModBeam(int key) : base(key, null) {}
            public ObjectEditGrid Rows => Grid;
            public void Ok() => OnOK();
        }

        static bool? Shown(ObjectEditGrid grid, string name)
        {
            // Finds the row by its name in the first column and returns whether it is visible. A
            // missing row gives null, which is not the same as a hidden one.
            foreach (DataGridViewRow r in grid.Rows) if (Equals(r.Cells[0].Value, name)) return r.Visible;
            return null;
        }

        [Fact]
        public void BeamDialogRewritesTheSpansRebar()
        {
            DBManager db = GroupingAndDesignTests.Frame();
            int span = db.GetBemSpanID(1, 1), other = db.GetBemSpanID(1, 2);
            db.BeginTransaction("rebar");
            db.AddBeamRebar(span, new BeamRebar { ArrangeInfo = "2P20" });
            db.AddBeamRebar(other, new BeamRebar { ArrangeInfo = "3P16" });
            db.CommitTransaction();

            using (var dlg = new ModBeam(span))
            {
                Assert.Equal(true, Shown(dlg.Rows, "BeamRebar[" + span + "].ArrangeInfo"));
                // The other span's row exists but is hidden, so false rather than null is
                // expected.
                Assert.Equal(false, Shown(dlg.Rows, "BeamRebar[" + other + "].ArrangeInfo"));
                dlg.Rows.SetText("BeamRebar[" + span + "].ArrangeInfo", "4P20");
                // OK writes the edited row back to the database.
                dlg.Ok();
            }
            BeamRebar a = null, b = null;
            Assert.True(db.GetBeamRebar(span, ref a));
            Assert.True(db.GetBeamRebar(other, ref b));
            Assert.Equal("4P20", a.ArrangeInfo);
            // The second span's rebar is unchanged, so OK rewrote only the picked span.
            Assert.Equal("3P16", b.ArrangeInfo);
        }
    }
}
