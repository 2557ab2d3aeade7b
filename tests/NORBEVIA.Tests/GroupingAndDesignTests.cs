using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.DesgnRebar;
using NORBEVIA.Grouping;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 017 automatic grouping and 015 automatic rebar arrangement (with 012's code rules), on a two-storey frame.
    [Collection("Model")]
    public class GroupingAndDesignTests
    {
        static BarSection Sec(string name, double h, double b)
        {
            var sec = new BarSection { SName = name, Shape = "SB" };
            sec.SectI.Size[0] = h; sec.SectI.Size[1] = b; sec.SectJ.Size[0] = h; sec.SectJ.Size[1] = b;
            return sec;
        }

        // Nodes 1-4 on a line 6 m apart, two storeys; girders 1-2 and 2-3 of G1, 3-4 of G2 on each floor.
        internal static DBManager Frame()
        {
            DBManager db = Model.New();
            db.BeginTransaction("frame");
            db.AddFloor(1, new Floor("1F", 3500, 0));
            db.AddFloor(2, new Floor("2F", 3500, 3500));
            for (int n = 1; n <= 4; n++) db.AddNode(db.GetNodeID(n), new Node(6000 * (n - 1), 0, n));
            db.AddBarSection(3, Sec("G1", 600, 300));
            db.AddBarSection(4, Sec("G2", 700, 350));
            db.AddMaterial(1, new Material { Type = "C", ConcreteGrade = "C25/30" });
            int num = 0;
            for (int f = 1; f <= 2; f++)
            {
                Floor floor = null; db.GetFloor(f, ref floor); floor = new Floor(floor);
                for (int n = 1; n <= 3; n++)
                {
                    ++num;
                    int ele = db.GetBemEleID(f, num), span = db.GetBemSpanID(f, num), sec = n == 3 ? 4 : 3;
                    db.AddBemEle(ele, new BemEle(db.GetNodeID(n), db.GetNodeID(n + 1), sec, 0) { Num = num });
                    var bs = new BemSpan(db.GetNodeID(n), db.GetNodeID(n + 1), sec, 0) { Num = num, MatID = 1 };
                    bs.BeamEleIDs.Add(ele);
                    db.AddBemSpan(span, bs);
                    floor.BemSpanKeys.Add(span); floor.BemEleKeys.Add(ele);
                }
                db.AddFloor(f, floor);
            }
            db.CommitTransaction();
            return db;
        }

        static string SpanName(DBManager db, int floor, int num)
        {
            BemSpan s = null; db.GetBemSpan(db.GetBemSpanID(floor, num), ref s); return s.Name;
        }

        [Fact]
        public void BeamGroupingNamesSpansOfOneSectionAlike()
        {
            DBManager db = Frame();
            Assert.True(Auto_BemGrouping.INST.GroupAllBeams(GroupingMethod.SEC_REBAR));
            Assert.Equal(SpanName(db, 1, 1), SpanName(db, 1, 2));
            Assert.Equal(SpanName(db, 1, 1), SpanName(db, 2, 4));
            Assert.NotEqual(SpanName(db, 1, 1), SpanName(db, 1, 3));
        }

        // Frame() with columns on nodes 1-3 over both floors, 500 square but 600 on node 3 at 2F.
        internal static DBManager FrameWithColumns()
        {
            DBManager db = Frame();
            db.BeginTransaction("columns");
            db.AddBarSection(1, Sec("C1", 500, 500));
            db.AddBarSection(2, Sec("C2", 600, 600));
            int num = 0;
            foreach (int n in new[] { 1, 2, 3 })
                for (int f = 1; f <= 2; f++)
                    db.AddColumn(db.GetColumnID(f, ++num), new Column(db.GetNodeID(n), (n == 3 && f == 2) ? 2 : 1) { Num = num });
            db.CommitTransaction();
            return db;
        }

        [Fact]
        public void ColumnGroupingComparesTheWholeColumnLine()
        {
            DBManager db = FrameWithColumns();
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            Column c1 = null, c2 = null, c3 = null;
            db.GetColumn(db.GetColumnID(2, 2), ref c1);
            db.GetColumn(db.GetColumnID(2, 4), ref c2);
            db.GetColumn(db.GetColumnID(1, 5), ref c3);
            Assert.Equal(c1.Name, c2.Name);
            Assert.NotEqual(c1.Name, c3.Name);
            Assert.Equal(2, db.GetColumnGroupingInfoCount());
        }

        // The tests' sample imported as the program does (its bar table and the required steel of its
        // beams come from there) and its beams grouped as Model > Beam > Automatic grouping does. Its
        // design code, Eurocode2:04, is arranged by the _IT designers, as the arrangement dialogs take them.
        internal static DBManager DesignInput()
        {
            DBManager db = DrawingTests.Frame();
            Assert.True(Auto_BemGrouping.INST.GroupAllBeams(GroupingMethod.SEC_ONLY));
            return db;
        }

        // The spans in the order the designer visits them, continuous beam by continuous beam.
        static List<int> DesignOrder(DBManager db)
        {
            var spans = new List<int>(); int id = 0; ConBem cb = null;
            for (int pos = db.GetConBemStartPosition(); pos > 0; ) { db.GetConBemNextData(ref pos, ref id, ref cb); spans.AddRange(cb.BeamSpanIDs); }
            return spans;
        }

        [Fact]
        public void BeamRebarArrangementCoversTheRequiredSteel()
        {
            DBManager db = DesignInput();
            Assert.True(BeamDesigner_IT.INST.DesignConBeam());
            var tops = new List<Tuple<double, double>>();
            foreach (int span in DesignOrder(db))
            {
                BeamAs need = null; BeamRebar br = null;
                Assert.True(db.GetBeamAs(span, ref need));
                Assert.True(db.GetBeamRebar(span, ref br));
                var left = (BemSecRebarRec)br.SecBar_Left;
                var centre = (BemSecRebarRec)br.SecBar_Center;
                double required = need.SecAs_Left.GetTopBarTotalArea();
                Assert.InRange(left.GetTopBarTotalArea(), required, 1.5 * required);
                Assert.True(centre.GetBotBarTotalArea() >= need.SecAs_Center.GetBotBarTotalArea());
                Assert.True(ParaManager.Instance.Rebars.Contains(centre.CornerBar_Bot[0].Dia));
                Assert.InRange(left.StirrupBar.Space, 50, 300);
                tops.Add(Tuple.Create(required, left.GetTopBarTotalArea()));
            }
            Assert.Equal(8, tops.Count);
            // More steel asked never gets less: the code minimum (1.4/fy x B x H = 747) and 800 both take 2P16 + 3P14.
            foreach (var a in tops) foreach (var b in tops) if (a.Item1 < b.Item1) Assert.True(a.Item2 <= b.Item2);
            // Model > Beam > rebar table lists the bars.
            int first = DesignOrder(db)[0];
            BeamRebar stored = null; db.GetBeamRebar(first, ref stored);
            using (var table = new RebarTableCtrl(true))
                Assert.Equal(((BemSecRebarRec)stored.SecBar_Left).CornerBar_Top[0].Dia,
                    table.Controls.OfType<ObjectEditGrid>().Single().GetText("BeamRebar[" + first + "].SecBar_Left.CornerBar_Top[0].Dia"));
        }

        // 012: the model code's beam minimum is 0.25 fctm/fy, never less than 0.0015: C30 (fctm 2.9) with
        // fy 400 gives 0.00181.
        [Fact]
        public void ModelCodeBeamMinimumRatioIsNotCappedAtItsFloor()
        {
            Assert.Equal(0.25 * 2.9 / 400, NORBEVIA.Code.RebarCode_IT.INST.GetBeamMinRho(400, 30, (int)NORBEVIA.Code.SeismicCodeTypeConstants.SCT_KDS_MODEL), 9);
        }

        // The development and splice lengths of the designed girder bars (P16 B450C in C25/30, the sample's
        // Eurocode 2:2004 key) from the shipped preference file, as the generated beam details read them:
        // lb,rqd = (16/4)(450/1.15)/(2.25 x 1.197) = 581 -> 590 (bottom, compression), top bars (eta1 0.7)
        // 830 -> 840, lap 1.5 x 581 = 872 -> 880.
        [Fact]
        public void DesignedGirderBarsTakeTheirDevelopmentAndSpliceLengthsFromThePreferences()
        {
            DBManager db = DesignInput();
            Assert.True(BeamDesigner_IT.INST.DesignConBeam());
            NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();
            NORBEVIA.Display.TwnBeamListDraw.ContRebarBeamConnectSetting.Instance.SetContRebarBeamConnectAllData();
            var keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            db.GetContRebarBeamAllKeys(ref keys);
            ContRebarBeamConnect connect = null;
            Assert.True(db.GetContRebarBeamConnect(keys.Cast<int>().First(), ref connect));
            Assert.Equal(new[] { 840.0, 590.0, 880.0 }, new[] { connect[0].GetAnchorLength(0, 0), connect[0].GetAnchorLength(0, 1), connect[0].GetJointLength(1, 1) });
        }

        // The designed column bars take the main bar grade the sample's column design records give
        // (B450C), so the generated column long section laps the 1F bars into 2F by the column splice
        // of the preference file: P12 in C25/30, 1.5 x (12/4)(450/1.15)/(2.25 x 1.197) = 654 -> 660,
        // drawn rounded to 50 as 700 above the 3000 storey.
        [Fact]
        public void DesignedColumnBarsAreSplicedByTheLengthOfThePreferences()
        {
            DBManager db = DesignInput();
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            Assert.True(ColAndBrDesigner_IT.INST.DesignColumn());
            NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();
            DrawLib.VCadDrawTool da;
            var texts = DrawingTests.Drawn(DrawingTests.ColumnLongSection(db, out da)).OfType<VDrawI5.vdText>().Select(t => t.TextString);
            Assert.Contains("4P12 L = 3700.0", texts);
        }

        // The generated column schedule names the designed main bars and labels the P10 ties' and hoops' hooks with the standard hooks of the
        // preference file (the sample's Eurocode 2:2004 key, EN 1992-1-1 Fig 8.5): 90 degree tail 10 x 10 = 100,
        // 135 degree tail 5 x 10 = 50.
        [Fact]
        public void DesignedColumnScheduleShowsTheBarsAndTheHookTailsOfThePreferences()
        {
            DesignInput();
            Auto_ColumnGrouping.GroupingColumn(GroupingMethod.SEC_REBAR);
            Assert.True(ColAndBrDesigner_IT.INST.DesignColumn());
            NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();
            var pages = new DBMS.AppDB.DataClass.Parameters.T_DwgItemStruc_Map();
            NORBEVIA.RebarList.RetrieveData.Instance.PageAllCols(ref pages);
            var control = new AxVDrawLib5.AxVDraw();
            var da = new DrawLib.VCadDrawTool(control);
            foreach (DBMS.AppDB.DataClass.Parameters.DwgItemStruc page in pages.Values)
                Assert.True(NORBEVIA.RebarList.ListDrawer.Instance.DrawPage(da, page.ID1, page.ID2, page.NameInTree, page.NameInTree, 0, 0, 30, 30));
            var texts = DrawingTests.Drawn(control).OfType<VDrawI5.vdText>().Select(t => t.TextString).ToList();
            // The hoop detail after the section's label: a tie's 90 and 135 degree hooks, then the tie's
            // length, ...; the hoop's bar, then its 135 degree hook.
            int sect = texts.IndexOf("R400x600"), hoop = texts.IndexOf("STIRRUP_P10");
            Assert.Equal(new[] { "100.0", "50.0" }, texts.Skip(sect + 1).Take(2));
            Assert.Equal("50.0", texts[hoop + 1]);
            // 1F's main bars: 4 P12 corners and 2 x (6 + 11) P14 middle bars, each named by its size.
            Assert.Contains("4-P12+34-P14", texts);
        }

        // The base column designer: the joint hoops take the next bar size, named as the table names the other bars.
        [Fact]
        public void ColumnJointHoopsAreNamedAsTheOtherBars()
        {
            DBManager db = DrawingTests.Frame();
            Assert.True(ColAndBrDesigner.INST.DesignColumn());
            var keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            db.GetColumnAllKeys(ref keys);
            Assert.Equal(8, keys.Count);
            var bars = ParaManager.Instance.Rebars;
            foreach (int key in keys)
            {
                ColumnRebar rebar = null;
                Assert.True(db.GetColumnRebar(key, ref rebar));
                var hoop = ((ColSecRebarRec)rebar.SecBar).HoopBar;
                Assert.True(bars.Contains(hoop.Dia_EndI) && bars.Contains(hoop.Dia_Jnt));
                Assert.True(bars[hoop.Dia_Jnt].Dia > bars[hoop.Dia_EndI].Dia);
            }
        }

        // A wall's mesh steel per metre, which the wall designer checks against the minimum and the similar-floor
        // rebar compares: P10 at 300 is 1000/300 = 3.33 bars a metre, and P10 at 150 holds more than at 160.
        [Fact]
        public void WallMeshSteelCountsThePartBarsOfAMetre()
        {
            DrawingTests.Frame();
            double as10 = ParaManager.Instance.Rebars["P10"].As;
            var at300 = new WallRebar { Grade = "B450C", Dia_H = "P10", Space_H = 300, Dia_V = "P10", Space_V = 300 };
            Assert.Equal(as10 * 1000 / 300, at300.GetVtBarTotalArea(), 6);
            Assert.Equal(as10 * 1000 / 300, at300.GetHzBarTotalArea(), 6);
            var at150 = new WallRebar { Grade = "B450C", Dia_H = "P10", Space_H = 150, Dia_V = "P10", Space_V = 150 };
            var at160 = new WallRebar { Grade = "B450C", Dia_H = "P10", Space_H = 160, Dia_V = "P10", Space_V = 160 };
            Assert.True(at150.MoreThan(at160));
        }

        static void Mark(DBManager db, int span)
        {
            BeamRebar br = null; db.GetBeamRebar(span, ref br);
            br.ArrangeInfo = "old";
            db.BeginTransaction("mark"); db.AddBeamRebar(span, br); db.CommitTransaction();
        }

        static bool Kept(DBManager db, int span)
        {
            BeamRebar br = null; db.GetBeamRebar(span, ref br); return br.ArrangeInfo == "old";
        }

        // The "rebar exists already" prompt, answered by clicking the open box's buttons in turn (the
        // last answer for every prompt left).
        [Theory]
        [InlineData("button_Yes", true, false, false)]
        [InlineData("button_YesAll", true, false, false)]
        [InlineData("button_No,button_Yes", true, true, false)]
        [InlineData("button_NoAll", false, true, true)]
        [InlineData("close", false, true, true)]
        public void ExistingRebarPromptAnswersTakeTheirOwnBranches(string answers, bool result, bool firstKept, bool secondKept)
        {
            DBManager db = DesignInput();
            Assert.True(BeamDesigner_IT.INST.DesignConBeam());
            List<int> spans = DesignOrder(db);
            int span = spans[0], span2 = spans[1];
            Mark(db, span); Mark(db, span2);

            var queue = new System.Collections.Generic.Queue<string>(answers.Split(','));
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                {
                    if (!(f is NORBEVIA.UIProcess.Base.DesignMessageBox) || !f.Visible || queue.Count == 0) continue;
                    string a = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                    if (a == "close") { f.Close(); return; }
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    f.GetType().GetMethod(a + "_Click", flags).Invoke(f, new object[] { f, EventArgs.Empty });
                    return;
                }
            };
            timer.Start();
            try { Assert.Equal(result, BeamDesigner_IT.INST.DesignConBeam()); }
            finally { timer.Dispose(); }
            Assert.Single(queue);
            Assert.Equal(firstKept, Kept(db, span));
            Assert.Equal(secondKept, Kept(db, span2));
        }

        // The base beam designer (the arrangement dialog's designer for the codes the _IT ones do not
        // take) starts each section's stirrups from that section's own: 1 left end, 2 right end, 3 center.
        [Fact]
        public void BeamStirrupsStartFromTheSectionTheyDesign()
        {
            Model.New();
            var br = new BeamRebar("SB");
            foreach (var sec in new[] { br.SecBar_Left, br.SecBar_Right }) { ((BemSecRebarRec)sec).StirrupBar.Legs = 2; ((BemSecRebarRec)sec).StirrupBar.Space = 200; }
            ((BemSecRebarRec)br.SecBar_Center).StirrupBar.Legs = 4; ((BemSecRebarRec)br.SecBar_Center).StirrupBar.Space = 100;
            int legs = 0; double space = 0; string info = string.Empty;
            BeamDesigner designer = BeamDesigner.INST;
            designer.DesignStirrup(br, 300, 540, "P16", "P16", "P10", 4, false, 3, ref legs, ref space, ref info);
            Assert.Equal(4, legs);
            designer.DesignStirrup(br, 300, 540, "P16", "P16", "P10", 4, false, 2, ref legs, ref space, ref info);
            Assert.Equal(2, legs);
        }

        // Its effective depth: 6 bars of 314 with 4 to a layer, bar centres 60 from the face and
        // layers 50 apart in a 600 deep beam: 4 at 540 and 2 at 490 give (4 x 540 + 2 x 490) / 6.
        [Fact]
        public void BeamEffectiveDepthPutsTheSecondLayerAboveTheFirst()
        {
            Model.New();
            Assert.Equal(523.333, BeamDesigner.INST.GetEffectiveHeight(600, 6 * 314, 314, 314, 4, 4, 60, 50, 50), 3);
        }

        // The ACI designer's (the side-bar arrangement's under ACI318) on the same bars.
        [Fact]
        public void AciBeamEffectiveDepthPutsTheSecondLayerAboveTheFirst()
        {
            Model.New();
            Assert.Equal(523.333, BeamDesigner_ACI.INST.GetEffectiveHeight(600, 6 * 314, 314, 314, 4, 4, 60, 50, 50), 3);
        }

        // Its effective depth of a stored section: 4-P20 in the first top layer and 2-P20 in a second,
        // 2-P20 at the bottom, P10 stirrups, cover 25. The top is in tension, so d is the centroid of
        // its six bars, 45 and 85 below the top face: (4 x 555 + 2 x 515) / 6.
        [Fact]
        public void AciEffectiveDepthIsThatOfTheTensionBars()
        {
            Model.New();
            foreach (int d in new[] { 10, 20 })
                ParaManager.Instance.Rebars.Datas["P" + d] = new RebarObjStruc("P" + d, d, Math.PI * d * d / 4, 0.00617 * d * d);
            var rec = new BemSecRebarRec();
            string g = new RebarStruc().Grade;
            rec.CornerBar_Top.Add(new RebarStruc(g, "P20", 2)); rec.MiddleBar_Top.Add(new RebarStruc(g, "P20", 2));
            rec.CornerBar_Top.Add(new RebarStruc(g, "P20", 2)); rec.MiddleBar_Top.Add(new RebarStruc(g, "P20", 0));
            rec.CornerBar_Bot.Add(new RebarStruc(g, "P20", 2)); rec.MiddleBar_Bot.Add(new RebarStruc(g, "P20", 0));
            rec.StirrupBar.Dia = "P10";
            Assert.Equal((4 * 555 + 2 * 515) / 6.0, BeamDesigner_ACI.INST.GetEffectiveDepth(rec, 600, true), 3);
            // The IT designer's, which sets the stirrup spacing of its sections from it, alike.
            Assert.Equal((4 * 555 + 2 * 515) / 6.0, BeamDesigner_IT.INST.GetEffectiveDepth(rec, 600, true), 3);
        }

        // Wall grouping along wall lines (WallGroupingMethod 1) on walls that have no rebar record
        // yet: the lines 1-2 and 2-3, 250 thick on both floors, match and form one group.
        [Fact]
        public void WallLineGroupingTakesWallsWithoutRebar()
        {
            DBManager db = Frame();
            db.BeginTransaction("walls");
            db.AddThickness(5, new Thickness { Data = 250 });
            int num = 0;
            for (int n = 1; n <= 2; n++)
            {
                var line = new WallLine();
                for (int f = 1; f <= 2; f++)
                {
                    int key = db.GetWallID(f, ++num);
                    db.AddWall(key, new Wall(num, db.GetNodeID(n), db.GetNodeID(n + 1), 5, 0) { MatID = 1 });
                    line.WallKeyList.Add(key);
                }
                db.AddWallLine(n, line);
            }
            db.CommitTransaction();
            byte method = ParaManager.Instance.WallCode.WallGroupingMethod;
            ParaManager.Instance.WallCode.WallGroupingMethod = 1;
            try { Assert.True(Auto_WallGrouping.GroupingWall(GroupingMethod.SEC_ONLY)); }
            finally { ParaManager.Instance.WallCode.WallGroupingMethod = method; }
            Assert.Equal(1, db.GetWallGroupingInfoCount());
        }

        // With the max rebar of similar floors (the default), the record shared by a column line keeps the larger of each part:
        // the upper column, laid out as the lower one, has more main bars (4 + 2 x 2 x P20) but smaller hoops (P10@200
        // against P12@100), so the record takes its main bars and keeps the lower column's hoops.
        [Fact]
        public void SimilarFloorMaxColumnRecordKeepsTheLargerHoopsBesideTheLargerMainBars()
        {
            DBManager db = DrawingTests.Frame();
            var keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            db.GetColumnAllKeys(ref keys);
            int[] floors = keys.Cast<int>().Select(k => db.GetFloorFromUniqueID(k)).Distinct().OrderBy(f => f).ToArray();
            db.BeginTransaction("similar floors");
            foreach (int f in floors)
            {
                Floor floor = null; db.GetFloor(f, ref floor); floor = new Floor(floor);
                floor.ReferenceColumnFloorKey = floors[0];
                db.AddFloor(f, floor);
            }
            foreach (int key in keys)
            {
                bool upper = db.GetFloorFromUniqueID(key) != floors[0];
                var rebar = new ColumnRebar("SB");
                var bars = (ColSecRebarRec)rebar.SecBar;
                bars.CornerBar.Dia = "P20"; bars.CornerBar.Num = 4;
                bars.MiddleBar_B.Dia = "P20"; bars.MiddleBar_B.Num = upper ? 2 : 1;
                bars.MiddleBar_H.Dia = "P20"; bars.MiddleBar_H.Num = upper ? 2 : 1;
                bars.HoopBar = upper ? new HoopStruc1("B450C", "P10", 200, 2, 2) : new HoopStruc1("B450C", "P12", 100, 2, 2);
                db.AddColumnRebar(key, rebar);
            }
            db.CommitTransaction();
            NORBEVIA.UICommandPre.GenerateCommand.GenerateDrawingList();

            int lower = keys.Cast<int>().First(k => db.GetFloorFromUniqueID(k) == floors[0]);
            ColumnRebar shared = null;
            Assert.True(db.GetSFColumnRebar(lower, ref shared));
            var record = (ColSecRebarRec)shared.SecBar;
            Assert.Equal(2, record.MiddleBar_B.Num);
            Assert.Equal("P12@100", record.HoopBar.Dia + "@" + record.HoopBar.Space);
        }
    }
}
