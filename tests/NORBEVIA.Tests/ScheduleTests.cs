using System;
using System.Linq;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model.Enums;
using DrawLib;
using NORBEVIA.RebarList;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 020 rebar schedules: the generation pages the members (RetrieveData), then each page is drawn (ListDrawer).
    [Collection("Model")]
    public class ScheduleTests
    {
        [Fact]
        public void ColumnScheduleShowsTheColumnAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // The bars the column design gives: 4 corner bars and one middle bar on each face.
            var keys = new T_Key_List();
            db.GetColumnAllKeys(ref keys);
            db.BeginTransaction("column rebar");
            foreach (int key in keys)
            {
                var rebar = new ColumnRebar("SB");
                var bars = (ColSecRebarRec)rebar.SecBar;
                bars.CornerBar.Dia = "P20"; bars.CornerBar.Num = 4;
                bars.MiddleBar_B.Dia = "P20"; bars.MiddleBar_B.Num = 1;
                bars.MiddleBar_H.Dia = "P20"; bars.MiddleBar_H.Num = 1;
                db.AddColumnRebar(key, rebar);
            }
            db.CommitTransaction();

            var map = new T_DwgItemStruc_Map();
            RetrieveData.Instance.PageAllCols(ref map);
            Assert.Equal(1, map.Count);
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            foreach (DwgItemStruc item in map.Values)
                Assert.True(ListDrawer.Instance.DrawPage(da, item.ID1, item.ID2, item.NameInTree, item.NameInTree, 0, 0, 30, 30));

            var texts = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("C1", texts);
            Assert.Contains("400x600", texts);
            Assert.Contains("8-P20", texts);
        }

        [Fact]
        public void GeneralNotesListTheMaterialsOfEachFloor()
        {
            DrawingTests.Frame();
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            GeneralNote.Instance.Draw(da, "GENERAL NOTES", 0.01, 0.01, 0, 0, 1.0);

            var texts = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdText>().ToList();
            Assert.Contains(texts, t => t.TextString == "GENERAL NOTES");
            // One material row per floor: floor, concrete grade, main and sub bar grades.
            double y = da.GetObjectToPt(texts.First(t => t.TextString == "2F").InsertionPoint)[1];
            var row = texts.Where(t => da.GetObjectToPt(t.InsertionPoint)[1] == y).Select(t => t.TextString).ToList();
            Assert.Contains("C25/30", row);
            Assert.Equal(2, row.Count(t => t == "B450C"));
        }

        // The beam design's record for every span: 2 corner + 1 middle P20 on top, 2-P20 below, P10 stirrups at 150.
        static void BeamBars(DBManager db)
        {
            var keys = new T_Key_List();
            db.GetBemSpanAllKeys(ref keys);
            db.BeginTransaction("beam rebar");
            foreach (int key in keys)
            {
                var rebar = new BeamRebar("SB");
                foreach (BemSecRebar zone in new[] { rebar.SecBar_Left, rebar.SecBar_Center, rebar.SecBar_Right })
                {
                    var bars = (BemSecRebarRec)zone;
                    bars.CornerBar_Top.Add(new RebarStruc("B450C", "P20", 2));
                    bars.MiddleBar_Top.Add(new RebarStruc("B450C", "P20", 1));
                    bars.CornerBar_Bot.Add(new RebarStruc("B450C", "P20", 2));
                    bars.MiddleBar_Bot.Add(new RebarStruc("B450C", "P20", 0));
                    bars.StirrupBar = new StirrupStruc { Grade = "B450C", Dia = "P10", Legs = 2, Space = 150 };
                }
                db.AddBeamRebar(key, rebar);
            }
            db.CommitTransaction();
        }

        delegate void Paging(ref T_DwgItemStruc_Map map);

        // The pages the generation makes of one list kind, each drawn as the sheet does; the texts drawn.
        static System.Collections.Generic.List<string> DrawPages(Paging page, int pages = 1, NORBEVIA.UIProcess.Base.IViewManager view = null)
        {
            var map = new T_DwgItemStruc_Map();
            page(ref map);
            Assert.Equal(pages, map.Count);
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control, view);
            foreach (DwgItemStruc item in map.Values)
                Assert.True(ListDrawer.Instance.DrawPage(da, item.ID1, item.ID2, item.NameInTree, item.NameInTree, 0, 0, 30, 30));
            return control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdText>().Select(t => t.TextString).ToList();
        }

        static string SpanName(DBManager db, int key) { BemSpan s = null; db.GetBemSpan(key, ref s); return s.Name; }

        // The texts of a group's row from its name on: the name, the zone (one for all three when they agree), size and bars.
        static string Row(System.Collections.Generic.List<string> texts, string name, int count)
        {
            int i = texts.IndexOf(name);
            Assert.True(i >= 0, name);
            return string.Join("|", texts.Skip(i).Take(count));
        }

        [Fact]
        public void GirderScheduleShowsEachGroupAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            BeamBars(db);
            var texts = DrawPages(RetrieveData.Instance.PageAllGirders);
            Assert.Contains("GIRDERREBARLIST (1)", texts);
            // The girders of the two floors: one row per group name, the same on both floors (RF ~ 2F).
            Assert.Contains("B1", texts);
            Assert.Contains("~", texts);
            Assert.Equal("G1|RL_ALL|400x600|3-P20|2-P20|2-P10@150", Row(texts, "G1", 6));
        }

        // Beams and footing beams go through the same cells (GetLevelsInPage) and the same drawing (DrawPageBeam),
        // only the kind of span differs: both drawn here.
        [Fact]
        public void BeamAndFootingBeamSchedulesShowEachGroupAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            // The RF spans as beams, the 2F spans as footing beams.
            var keys = new T_Key_List();
            db.GetBemSpanAllKeys(ref keys);
            db.BeginTransaction("kinds");
            foreach (int key in keys)
            {
                BemSpan span = null;
                db.GetBemSpan(key, ref span);
                span.Kind = db.GetFloorFromUniqueID(key) == 3 ? EntityKindEnum.BX : EntityKindEnum.FBX;
                db.AddBemSpan(key, span);
            }
            db.CommitTransaction();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            BeamBars(db);

            var beams = DrawPages(RetrieveData.Instance.PageAllBeams);
            Assert.Contains("BEAMREBARLIST (1)", beams);
            Assert.Contains("RF", beams);
            Assert.DoesNotContain("2F", beams);
            Assert.Equal("J1|RL_ALL|400x600|3-P20|2-P20|2-P10@150", Row(beams, "J1", 6));
            Assert.Equal("J2|RL_ALL|400x600|3-P20|2-P20|2-P10@150", Row(beams, "J2", 6));
            var footing = DrawPages(RetrieveData.Instance.PageAllFootingGdBm);
            Assert.Contains("FOOTINGBEAMLIST (1)", footing);
            Assert.Contains("2F", footing);
            Assert.DoesNotContain("RF", footing);
            Assert.Equal("FJ1|RL_ALL|400x600|3-P20|2-P20|2-P10@150", Row(footing, "FJ1", 6));
        }

        // The node of the i-th column of the frame.
        static int Node(DBManager db, int i)
        {
            var keys = new T_Key_List();
            db.GetColumnAllKeys(ref keys);
            keys.Sort();
            Column col = null;
            db.GetColumn((int)keys[i], ref col);
            return col.NodeID;
        }

        [Fact]
        public void BraceScheduleShowsTheBraceAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            // A 400 x 600 brace across the 1F-2F bay, with its bars.
            int key = db.GetBraceID(2, 1);
            db.BeginTransaction("brace");
            db.AddBrace(key, new Brace(1, Node(db, 0), Node(db, 1), 1, 0) { Name = "BR1", MatID = 1 });
            var rebar = new BraceRebar("SB");
            var bars = (ColSecRebarRec)rebar.SecBar;
            bars.CornerBar.Dia = "P16"; bars.CornerBar.Num = 4;
            bars.MiddleBar_B.Dia = "P16"; bars.MiddleBar_B.Num = 1;
            bars.HoopBar.Dia = "P10"; bars.HoopBar.Space = 200;
            bars.HoopBar.Dia_EndI = "P10"; bars.HoopBar.Space_EndI = 100;
            db.AddBraceRebar(key, rebar);
            db.CommitTransaction();

            var texts = DrawPages(RetrieveData.Instance.PageAllBraces);
            Assert.Contains("BRACEREBARLIST (1)", texts);
            // Name, size, main bars (4 corner + 2 x 1 middle), end and centre hoops.
            Assert.Equal("BR1|400x600|6-P16|P10@100|P10@200", Row(texts, "BR1", 5));
        }

        [Fact]
        public void FootingScheduleShowsTheFootingAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            var sec = new BarSection { SName = "F2000", Shape = "SB" };
            sec.SectI.Size[0] = 2000; sec.SectI.Size[1] = 2500; sec.SectI.Size[2] = 600;
            int key = db.GetIsoFootingID(1, 1);
            db.BeginTransaction("footing");
            db.AddBarSection(2, sec);
            db.AddIsoFooting(key, new IsoFooting(Node(db, 0), 2) { Num = 1, Name = "F1", MatID = 1 });
            var rebar = new IsoFootingRebar();
            rebar.BottomWidthRebar = new StirrupStruc { Dia = "P16", Space = 200 };
            rebar.BotLengthRebar = new StirrupStruc { Dia = "P16", Space = 150 };
            db.AddIsoFootingRebar(key, rebar);
            db.CommitTransaction();

            var texts = DrawPages(RetrieveData.Instance.PageAllFootings);
            Assert.Contains("FOOTINGLIST (1)", texts);
            // Name, B x D x H, then top and bottom bars across the width and along the length.
            Assert.Equal("F1|2000x2500x600|RL_TOPREBAR|RL_BTMREBAR|-|P16@200|-|P16@150", Row(texts, "F1", 8));
        }

        [Fact]
        public void WallScheduleShowsTheWallAndItsBars()
        {
            DBManager db = DrawingTests.Frame();
            int key = db.GetWallID(2, 1);
            db.BeginTransaction("wall");
            db.AddThickness(5, new Thickness { Data = 250 });
            db.AddWall(key, new Wall { Name = "W1", SecID = 5, MatID = 1 });
            db.AddWallRebar(key, new WallRebar { Grade = "B450C", Layers = 2, Dia_V = "P12", Space_V = 200, Dia_H = "P10", Space_H = 250 });
            db.CommitTransaction();

            var texts = DrawPages(RetrieveData.Instance.PageAllWalls);
            // Grouped by floor (the default), each wall group gets its own table under its name, a row per floor: thickness, concrete, bar grade, vertical and horizontal bars, layers.
            Assert.Contains("W1", texts);
            Assert.Equal("2F|250|C25/30|B450C|P12@200|P10@250|2", Row(texts, "2F", 7));
        }

        // The continuous-girder details, paged on the list style's default sheet form (the shipped A1 file) as the
        // generation does; the girders' titles are checked.
        [Fact]
        public void GirderLateralScheduleDrawsEachContinuousGirder()
        {
            DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // The drawing view the forms are inserted through.
            var ui = new Moq.Mock<NORBEVIA.UIProcess.Base.IUIManager>();
            ui.Setup(u => u.MainForm).Returns(new System.Windows.Forms.Form());
            var view = new Moq.Mock<NORBEVIA.UIProcess.Base.IViewManager>();
            view.Setup(v => v.Manager).Returns(ui.Object);

            var texts = DrawPages(RetrieveData.Instance.PageAllGirdersLateral, 1, view.Object);
            // One title per girder (4 a floor): floor, group name and size.
            Assert.Equal(8, texts.Count);
            Assert.Equal(2, texts.Count(t => t == "2F\\H1.25x;G\\H0.8x;1 (400.0x600.0)"));
            Assert.Equal(2, texts.Count(t => t == "RF\\H1.25x;B\\H0.8x;1 (400.0x600.0)"));
        }

        // With the codes on and the first code checked (its intro line above it), the table still ends at the y passed.
        [Fact]
        public void GeneralNotesWithTheCodesEndAtTheGivenPoint()
        {
            DrawingTests.Frame();
            var codes = ParaManager.Instance.GeneralNotes.listCodeItems;
            codes.Clear();
            codes.Add(new DBMS.AppDB.DataClass.Parameters.GeneralNote.CodeItemStruc(true, "EN 1992-1-1", "Concrete structures"));
            try
            {
                ParaManager.Instance.GeneralNotes.m_bCodes = true;
                var control = new AxVDrawLib5.AxVDraw();
                var da = new VCadDrawTool(control);
                GeneralNote.Instance.Draw(da, "GENERAL NOTES", 0.01, 0.01, 0, 0, 1.0);

                var lines = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().OfType<vdLine>().ToList();
                Assert.Equal(0, lines.Min(l => Math.Min(da.GetObjectToPt(l.StartPoint)[1], da.GetObjectToPt(l.EndPoint)[1])), 6);
            }
            finally { codes.Clear(); }
        }
    }
}
