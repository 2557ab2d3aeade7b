using System;
using System.IO;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DrawLib;
using NORBEVIA.Display;
using NORBEVIA.UIProcess.Base;
using VDrawI5;
using Xunit;

namespace NORBEVIA.Tests
{
    // 016 drawing generators (the sheets of GENERATE) on the imported two-storey frame, drawn into the CAD engine stand-in.
    [Collection("Model")]
    public class DrawingTests
    {
        static string Sample
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(DrawingTests).Assembly.Location), "..", "tests", "NORBEVIA.Tests", "data", "two-storey-frame.mgn"); }
        }

        // The sample frame (6 x 5 m, columns at the corners, girders round each floor), or another sample of the
        // same folder, imported as the program does.
        internal static DBManager Frame(string sample = "two-storey-frame.mgn")
        {
            DBManager db = Model.New();
            IUIManager ui = new Moq.Mock<IUIManager>().Object;
            MgrMediator.INSTANCE.ConnectMenuManager(ui);
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            var dlg = new NORBEVIA.UIProcess.Dialog.FileImportDlg2();
            Assert.True(dlg.Import(ui, Path.Combine(Path.GetDirectoryName(Sample), sample), true, false), dlg.ErrorMessage);
            return db;
        }

        static double[] Pt(VCadDrawTool da, object p) { return da.GetObjectToPt(p).Select(v => Math.Round(v, 6)).ToArray(); }

        [Fact]
        public void PlanDrawingHoldsTheGirderAndItsName()
        {
            Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            // As the sheet generation sets them: the floor direction at 1:100.
            ParaManager.Instance.PlanStyleInDrop.Direction = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            PlanDraw.INST(2).GenPlanDrawing(da, "2F PLAN");

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("2F PLAN", texts);
            Assert.Contains("C1", texts);
            Assert.Contains("B1", texts);
            // The 6 m girder along y = 0, 400 wide, between the 400 x 600 columns, at 1:100.
            Assert.Contains(all.OfType<vdLine>(), l => Pt(da, l.StartPoint)[1] == 2 && Pt(da, l.EndPoint)[1] == 2
                && Pt(da, l.StartPoint)[0] == 2 && Pt(da, l.EndPoint)[0] == 58);
            Assert.Contains(all.OfType<vdLine>(), l => Pt(da, l.StartPoint)[1] == -2 && Pt(da, l.EndPoint)[0] == 58);
        }

        [Fact]
        public void AxisSectionHoldsTheColumnsAndTheGirders()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            var axes = new DBMS.AppDB.DataClass.Types.T_Key_List();
            db.GetAxisAllKeys(ref axes);
            // An axis along x (6 m span).
            int axis = axes.Cast<int>().First(k => { Axis a = null; db.GetAxis(k, ref a); return Math.Abs(a.EndNode().X - a.StartNode().X) > 5500; });
            ParaManager.Instance.SectionStyleInDrop.PlanScale = 0.01;
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            AxisSectDrawFrame.INST(axis).GenSectionDawing(da, "X1 SECTION");

            var all = control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("X1 SECTION", texts);
            Assert.Contains("2F", texts);
            Assert.Contains("RF", texts);
            Func<double, double, double, double, bool> line = (x1, y1, x2, y2) => all.OfType<vdLine>().Any(l =>
                Pt(da, l.StartPoint)[0] == x1 && Pt(da, l.StartPoint)[1] == y1 && Pt(da, l.EndPoint)[0] == x2 && Pt(da, l.EndPoint)[1] == y2);
            // At 1:100: the 1F-2F column (600 deep on the axis) from level 35 to 65, and the 6 m
            // girder, 600 deep and centred on the 2F level as the sample places it, between the column faces.
            Assert.True(line(52, 35, 52, 65));
            Assert.True(line(58, 68, 112, 68) && line(58, 62, 112, 62));
        }

        // The bar table of the BS/EN size code, as GroupingAndDesignTests sets it.
        static void Bars()
        {
            ParaManager pm = ParaManager.Instance;
            pm.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN;
            foreach (int d in new[] { 10, 12, 16, 20, 25 })
                pm.Rebars.Datas[("P" + d)] = new DBMS.AppDB.DataClass.Codes.RebarObjStruc("P" + d, d, Math.PI * d * d / 4, 0.00617 * d * d);
        }

        // Every girder span (stored as for ColumnBars): 4-P20 on top (2 corner + 2 middle), 3-P20 at the bottom, P10 stirrups at 150.
        static void GirderBars(DBManager db)
        {
            Bars();
            db.BeginTransaction("rebar");
            foreach (int key in Keys(k => db.GetBemSpanAllKeys(ref k)))
            {
                BemSpan span = null; db.GetBemSpan(key, ref span);
                var rebar = new DBMS.AppDB.DataClass.Rebar.BeamRebar("SB");
                foreach (var part in new[] { rebar.SecBar_Left, rebar.SecBar_Center, rebar.SecBar_Right })
                {
                    var rec = (DBMS.AppDB.DataClass.Rebar.BemSecRebarRec)part;
                    string g = new DBMS.AppDB.DataClass.Rebar.RebarStruc().Grade;
                    rec.CornerBar_Top.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 2));
                    rec.MiddleBar_Top.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 2));
                    rec.CornerBar_Bot.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 2));
                    rec.MiddleBar_Bot.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 1));
                    rec.TopBarSpace.Add(25); rec.BotBarSpace.Add(25);
                    rec.StirrupBar.Dia = "P10"; rec.StirrupBar.Space = 150; rec.StirrupBar.Legs = 2;
                }
                db.AddBeamRebar(key, rebar);
                db.AddSFBeamRebar(span.ReferenceMembKey, rebar);
            }
            db.CommitTransaction();
        }

        // Development, splice and hook lengths of the bars for the steel and concrete strengths
        // given, in place of the preference file's: 40 d, hooks of 12 d.
        static void Lengths(uint fy, uint fc)
        {
            var ps = ParaManager.Instance.PreferenceDevelopSplice;
            Action<DBMS.AppDB.DataClass.Parameters.T_FyRebarLength_Map> fill = m =>
            {
                if (!m.ContainsKey(fy)) m[fy] = new DBMS.AppDB.DataClass.Parameters.T_FcRebarLength_Map();
                var r = m[fy][fc] = new DBMS.AppDB.DataClass.Parameters.T_RebarLength_Map();
                foreach (uint d in new uint[] { 10, 12, 16, 20, 25 }) r[d] = 40 * d;
            };
            fill(ps.DevTensionRebarMap.CurrentData.TopRebars); fill(ps.DevTensionRebarMap.CurrentData.NormalRebars);
            fill(ps.DevCompressionRebarMap.CurrentData.Rebars); fill(ps.DevTensionHookMap.CurrentData.Rebars);
            fill(ps.SplTensionRebarMap.CurrentData.TopRebars); fill(ps.SplTensionRebarMap.CurrentData.NormalRebars);
            fill(ps.SplCompressionRebarMap.CurrentData.BeamRebars); fill(ps.SplCompressionRebarMap.CurrentData.ColumnRebars);
            foreach (uint d in new uint[] { 10, 12, 16, 20, 25 })
            {
                ps.StandardHooksMap.CurrentData.MainRebar[d] = new DBMS.AppDB.DataClass.Parameters.RebarHook(d, 12 * d, 4 * d, 4 * d, 4 * d);
                ps.StandardHooksMap.CurrentData.Stirrup[d] = new DBMS.AppDB.DataClass.Parameters.RebarHook(d, 6 * d, 4 * d, 4 * d, 4 * d);
            }
        }

        // A column's rebar as the designer stores it (per member) and GENERATE copies it for the
        // drawings (per reference member): 4 corner bars, 2 + 1 middle bars per face, all P20, P10 hoops.
        static void ColumnBars(DBManager db, int key)
        {
            Column col = null; db.GetColumn(key, ref col);
            var rebar = new DBMS.AppDB.DataClass.Rebar.ColumnRebar("SB");
            var rec = (DBMS.AppDB.DataClass.Rebar.ColSecRebarRec)rebar.SecBar;
            rec.CornerBar = new DBMS.AppDB.DataClass.Rebar.RebarStruc(rec.CornerBar.Grade, "P20", 4);
            rec.MiddleBar_B = new DBMS.AppDB.DataClass.Rebar.RebarStruc(rec.CornerBar.Grade, "P20", 2);
            rec.MiddleBar_H = new DBMS.AppDB.DataClass.Rebar.RebarStruc(rec.CornerBar.Grade, "P20", 1);
            rec.HoopBar.Dia = rec.HoopBar.Dia_EndI = rec.HoopBar.Dia_EndJ = rec.HoopBar.Dia_Jnt = "P10";
            rec.HoopBar.Space = 200; rec.HoopBar.Space_EndI = rec.HoopBar.Space_EndJ = rec.HoopBar.Space_Jnt = 100;
            db.BeginTransaction("rebar");
            db.AddColumnRebar(key, rebar);
            db.AddSFColumnRebar(col.ReferenceMembKey, rebar);
            db.CommitTransaction();
        }

        internal static System.Collections.Generic.List<vdFigure> Drawn(AxVDrawLib5.AxVDraw control)
        {
            return control.ActiveDocument.ActiveLayOut.Entities.Cast<vdFigure>().ToList();
        }

        static System.Collections.Generic.List<int> Keys(Func<DBMS.AppDB.DataClass.Types.T_Key_List, int> get)
        {
            var keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            get(keys);
            return keys.Cast<int>().ToList();
        }

        // The cross-section of a 400 x 600 column holding 4 corner bars and 2 + 1 middle bars per face.
        [Fact]
        public void ColumnSectionDrawsTheBarsOfItsRebarRecord()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            Bars();
            int key = Keys(k => db.GetColumnAllKeys(ref k)).First();
            ColumnBars(db, key);

            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            Assert.True(DrawConcSection.Instance.DrawColSection(da, key, ColSectPart.EndI, 0, 0, 0.04));
            var all = Drawn(control);
            Assert.Equal(4 + 2 * 2 + 2 * 1, all.OfType<vdCircle>().Count());

            // Its section made a round SRC one (CBC, 600 across, a 300 box inside) holding 10-P20:
            // the four groups of main bars hold 3, 3, 2 and 2, so every bar is drawn (the outline
            // and the hoop are the two large circles).
            Column col = null; db.GetColumn(key, ref col);
            DBMS.AppDB.DataClass.Section.BarSection sec = null; db.GetBarSection(col.SecID, ref sec);
            sec.SType = 2;
            sec.Shape = sec.SectI.Shape = sec.SectJ.Shape = "CBC";
            foreach (var end in new[] { sec.SectI, sec.SectJ })
            {
                end.Size = new double[] { 600, 300, 300, 12, 12, 0 };
                end.Stiffness.Cyp = end.Stiffness.Cym = 300;
            }
            var rebar = new DBMS.AppDB.DataClass.Rebar.ColumnRebar("CBC");
            var rec = (DBMS.AppDB.DataClass.Rebar.ColSecRebarCircle)rebar.SecBar;
            rec.MainBar = new DBMS.AppDB.DataClass.Rebar.RebarStruc(rec.MainBar.Grade, "P20", 10);
            rec.HoopBar.Dia = rec.HoopBar.Dia_EndI = rec.HoopBar.Dia_EndJ = "P10";
            db.BeginTransaction("rebar");
            db.AddSFColumnRebar(col.ReferenceMembKey, rebar);
            db.CommitTransaction();
            control = new AxVDrawLib5.AxVDraw();
            da = new VCadDrawTool(control);
            Assert.True(DrawConcSection.Instance.DrawColSection(da, key, ColSectPart.EndJ, 0, 0, 0.04));
            Assert.Equal(10, Drawn(control).OfType<vdCircle>().Count(c => c.Radius < 3));
        }

        // The mid-span cross-section of a girder holding 4-P20 on top and 3-P20 at the bottom.
        [Fact]
        public void GirderSectionDrawsTheBarsOfItsRebarRecord()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            GirderBars(db);
            int span = Keys(k => db.GetBemSpanAllKeys(ref k)).First();

            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            Assert.True(DrawConcSection.Instance.DrawBemSpanSec(da, span, 1, 0, 0, 0.04));
            var all = Drawn(control);
            // At 1:25 the 400 x 600 web, its stirrup 25 inside the faces, and the bars just inside
            // the stirrup: 4 in the top row, 3 in the bottom row.
            Func<double, double, double, double, bool> line = (x1, y1, x2, y2) => all.OfType<vdLine>().Any(l =>
                Pt(da, l.StartPoint)[0] == x1 && Pt(da, l.StartPoint)[1] == y1 && Pt(da, l.EndPoint)[0] == x2 && Pt(da, l.EndPoint)[1] == y2);
            Assert.True(line(-11, -6, -11, -24) && line(5, -6, 5, -24) && line(-11, -24, 5, -24));
            var stirrup = all.OfType<vdPolyline>().Single();
            Assert.Equal(new double[] { -10, -1.8 }, Pt(da, stirrup.GetVertexAt(1)).Take(2));
            Assert.Equal(new double[] { 4, -22.2 }, Pt(da, stirrup.GetVertexAt(5)).Take(2));
            var bars = all.OfType<vdCircle>().Select(c => Pt(da, c.CenterPoint)).ToList();
            Assert.Equal(7, bars.Count);
            Assert.Equal(4, bars.Count(b => b[1] == -1.8));
            Assert.Equal(3, bars.Count(b => b[1] == -22.2));
            Assert.All(bars, b => Assert.InRange(b[0], -10, 4));
        }

        // The rebar detail of a continuous girder (a lateral-list cell, drawn as 020 ListDrawer
        // does): its beam and column lines, its bars and the bar texts of its rebar record.
        [Fact]
        public void ContinuousBeamDetailDrawsTheBeamAndItsBars()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            GirderBars(db);
            NORBEVIA.Display.TwnBeamListDraw.ContRebarBeamConnectSetting.Instance.SetContRebarBeamConnectAllData();
            int cont = Keys(k => db.GetContRebarBeamAllKeys(ref k)).First();
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnect connect = null;
            db.GetContRebarBeamConnect(cont, ref connect);
            foreach (var unit in connect) { Lengths(unit.Fy[0], unit.Fc); Lengths(unit.Fy[1], unit.Fc); }
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            // The layers and styles the list drawer sets before it draws the lateral lists.
            typeof(NORBEVIA.RebarList.ListDrawer).GetMethod("SetAllLayerForLateralBeamDraw", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(NORBEVIA.RebarList.ListDrawer.Instance, new object[] { da });
            var draw = new NORBEVIA.Display.TwnBeamListDraw.PartialContRebarBeamDraw(cont, 0, int.MaxValue);
            // The lateral list's scales (ListDrawer.DrawPageBeamLateral): beam detail 1:50, sections 1:25.
            draw.SetScale(0.02, 1, 0.04);
            draw.SetInsertPoint(0, 0);
            draw.CalcDrawMembers();
            draw.Draw(da);
            Assert.True(draw.DrawRebar(da));
            var all = Drawn(control);
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Func<double, double, double, double, bool> line = (x1, y1, x2, y2) => all.OfType<vdLine>().Any(l =>
                Pt(da, l.StartPoint)[0] == x1 && Pt(da, l.StartPoint)[1] == y1 && Pt(da, l.EndPoint)[0] == x2 && Pt(da, l.EndPoint)[1] == y2);
            // At 1:50: the 6 m, 600 deep girder between the faces of the 600 deep columns (centres at 0 and 120).
            Assert.True(line(6, 6, 114, 6) && line(6, -6, 114, -6));
            // The bars of the record, 25 below the top and above the bottom face, hooked into both columns.
            Assert.True(line(-4.8, 5.5, 124.8, 5.5) && line(-4.2, -5.5, 124.2, -5.5));
            Assert.Contains(texts, t => t.StartsWith("TOP") && t.Contains("4P20"));
            Assert.Contains(texts, t => t.StartsWith("BOTTOM") && t.Contains("3P20"));
            Assert.Contains(texts, t => t.EndsWith("P10/150.0"));
            Assert.Contains(texts, t => t.EndsWith("(400.0x600.0)"));

            // Stirrups not drawn (only their zone lines), and the centre zone at 200: the end zones
            // and the centre zone each get their own dimension, not one for the whole span.
            var code = ParaManager.Instance.BeamCode;
            bool show = code.ShowStirrup;
            code.ShowStirrup = false;
            try
            {
                foreach (int key in Keys(k => db.GetBemSpanAllKeys(ref k)))
                {
                    BemSpan span = null; db.GetBemSpan(key, ref span);
                    DBMS.AppDB.DataClass.Rebar.BeamRebar rebar = null; db.GetSFBeamRebar(span.ReferenceMembKey, ref rebar);
                    ((DBMS.AppDB.DataClass.Rebar.BemSecRebarRec)rebar.SecBar_Center).StirrupBar.Space = 200;
                }
                control = new AxVDrawLib5.AxVDraw();
                da = new VCadDrawTool(control);
                typeof(NORBEVIA.RebarList.ListDrawer).GetMethod("SetAllLayerForLateralBeamDraw", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(NORBEVIA.RebarList.ListDrawer.Instance, new object[] { da });
                draw = new NORBEVIA.Display.TwnBeamListDraw.PartialContRebarBeamDraw(cont, 0, int.MaxValue);
                draw.SetScale(0.02, 1, 0.04);
                draw.SetInsertPoint(0, 0);
                draw.CalcDrawMembers();
                draw.Draw(da);
                Assert.True(draw.DrawRebar(da));
                texts = Drawn(control).OfType<vdText>().Select(t => t.TextString).ToList();
                Assert.Equal(2, texts.Count(t => t.EndsWith("P10/150.0")));
                Assert.Contains(texts, t => t.EndsWith("P10/200.0"));
            }
            finally { code.ShowStirrup = show; }
        }

        // A steel brace in the plan (drawn to scale, type 1) running diagonally across the frame
        // bay and meeting a girder drawn as a single line (type 2) at its right node, at a skew: its
        // right end is FIX_FIX and its left end fixed, so the right end is cut along the girder and
        // then squared off, the left end kept as it was.
        [Fact]
        public void SteelBraceMeetingATypeTwoGirderSquaresTheEndAtTheJoint()
        {
            DBManager db = Frame();
            var spans = Keys(k => db.GetBemSpanAllKeys(ref k)).ToDictionary(k => k, k => { BemSpan s = null; db.GetBemSpan(k, ref s); return s; });
            var first = spans.First();
            var next = spans.First(s => s.Value.NodeIDL == first.Value.NodeIDR);
            var brace = new DrawPlanSteelBrace(first.Key, new Brace(first.Value.NodeIDL, next.Value.NodeIDR, first.Value.SecID, 0), 1);
            var girder = new DrawPlanSteelBeam2(next.Key, next.Value, 2);
            brace.ConnectTypeEndL = DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix1;
            brace.ConnectTypeEndR = DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin1;
            NORBEVIA.MathLib.Point2D lu = brace.LU, ld = brace.LD;
            brace.SteelBeam.CalcInsideJointForSteel(new Floor(), next.Value.NodeIDR, ref girder);
            var axis = brace.RU - brace.LU; var end = brace.RU - brace.RD;
            Assert.Equal(0, (axis.x * end.x + axis.y * end.y) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y), 6);
            Assert.True(lu.x == brace.LU.x && lu.y == brace.LU.y && ld.x == brace.LD.x && ld.y == brace.LD.y);
        }

        // A steel girder drawn as a single line (type 2) in the long section of the column line at
        // its right node, that column line set 100 off its node: the upper column, drawn alike with
        // its ends not fixed (pin-connected), is the girder's first partner there. As at its left
        // end, the girder's end stays where it was instead of moving onto the column's line.
        [Fact]
        public void SteelGirderInSectionIsNotTrimmedByAPinConnectedColumnAtItsRightEnd()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            var floors = Keys(k => db.GetFloorAllKeys(ref k));
            var axes = Keys(k => db.GetAxisAllKeys(ref k)).ToDictionary(k => k, k => { Axis a = null; db.GetAxis(k, ref a); return a; })
                .Where(a => a.Value.StartNode().X == a.Value.EndNode().X).ToList();
            // The column line at the far end of an axis running in Y.
            int lineKey = Keys(k => db.GetColumnLineAllKeys(ref k)).First(k => { ColumnLine c = null; db.GetColumnLine(k, ref c); return axes.Any(a => a.Value.NodeIDs[a.Value.NodeIDs.Count - 1] == c.NodeID); });
            ColumnLine colLine = null; db.GetColumnLine(lineKey, ref colLine);
            int axisID = axes.First(a => a.Value.NodeIDs.Contains(colLine.NodeID)).Key;
            foreach (int key in colLine.ColumnKeyList) { Column c = null; db.GetColumn(key, ref c); c.Ey = 100; }
            var info = new PartColLongSectGenerationInfo_Ex(lineKey, floors[0], floors[floors.Count - 1], axisID, "LONG SECTION");
            AxisSectDB sectDB;
            DBMS.AppDB.DataClass.Types.T_Key_List colKeys, trimKeys, girderFrontKeys, braceFrontKeys;
            Assert.True(new ColLongSectionDBGenerator_Ex(info).GenerateColSectionDB(out sectDB, out colKeys, out trimKeys, out girderFrontKeys, out braceFrontKeys));
            var girder = sectDB.HorzMemberMap.First(kv => kv.Value.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GY && kv.Value.NodeIDL != kv.Value.NodeIDR);
            var column = sectDB.HorzMemberMap.First(kv => kv.Value.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.C && kv.Value.NodeIDL == girder.Value.NodeIDR);
            var shape = (DrawSectSteelBeamType2)new DrawSectSteelBeam(sectDB, girder.Key, girder.Value, 2, 1).SteelBeam;
            var end = shape.RPt;
            shape.CalcInsideJointForSteel_Slave(girder.Value.NodeIDR, new DrawSectSteelBeam(sectDB, column.Key, column.Value, 2, 1));
            Assert.Equal(new[] { end.x, end.y }, new[] { shape.RPt.x, shape.RPt.y });
        }

        // The plan's test of a lower column's outline point against a round column above it (its
        // outline kept as the centre, then a rim point): a point beside the circle, level with its
        // centre, is not under it; one within the radius is.
        [Fact]
        public void RoundUpperColumnCoversOnlyThePointsWithinItsRadius()
        {
            var circle = new NORBEVIA.MathLib.Point2DList { new NORBEVIA.MathLib.Point2D(0, 0), new NORBEVIA.MathLib.Point2D(250, 0) };
            Assert.True(AbsDrawPlanVerticalMember.IsInsidePoint(true, circle, new NORBEVIA.MathLib.Point2D(100, 100)));
            Assert.False(AbsDrawPlanVerticalMember.IsInsidePoint(true, circle, new NORBEVIA.MathLib.Point2D(400, 100)));
        }

        // The long section of a column line over all floors, along the axis through its node that
        // runs in Y, as the column long-section drop (023 DragDropColLongSectDlg) generates it, at
        // 1:50: the 400 x 600 column shows its 400 face along Y, with the bars of that face.
        [Fact]
        public void ColumnLongSectionDrawsTheColumnLineAndItsBars()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            NORBEVIA.Grouping.Auto_ColumnGrouping.GroupingColumn(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            GirderBars(db);
            int lineKey = Keys(k => db.GetColumnLineAllKeys(ref k)).Min();
            ColumnLine colLine = null; db.GetColumnLine(lineKey, ref colLine);
            foreach (int key in colLine.ColumnKeyList) ColumnBars(db, key);
            VCadDrawTool da;
            var all = Drawn(ColumnLongSection(db, out da));
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            var lines = all.OfType<vdLine>().Select(l => new { a = Pt(da, l.StartPoint), b = Pt(da, l.EndPoint) }).ToList();
            Assert.Contains("C1 LONG SECTION", texts);
            // At 1:50 each 3 m storey of the column is a pair of 60 long faces 8 (400) apart.
            var faces = lines.Where(l => l.a[0] == l.b[0] && Math.Abs(l.b[1] - l.a[1]) == 60).ToList();
            var left = faces.Where(f => faces.Any(g => g.a[0] == f.a[0] + 8 && g.a[1] == f.a[1])).ToList();
            Assert.Equal(2, left.Count);
            // The main bars run up the storey just inside both faces (2 corner bars and the one
            // middle bar of the 400 face); the bar and hoop texts of the record.
            double x0 = left[0].a[0], y0 = left.Min(f => Math.Min(f.a[1], f.b[1]));
            Func<double, bool> bar = x => lines.Any(l => l.a[0] == l.b[0] && l.a[0] == x && Math.Min(l.a[1], l.b[1]) < y0 + 2 && Math.Max(l.a[1], l.b[1]) > y0 + 50);
            Assert.True(bar(x0 + 0.7) && bar(x0 + 7.3));
            Assert.Contains("3-P20", texts);
            Assert.Contains(texts, t => t.StartsWith("10P20 L = "));
            Assert.Contains(texts, t => t.EndsWith("P10/100.0"));
            Assert.Contains(texts, t => t.EndsWith("P10/200.0"));
        }

        // The long section of the first column line over all floors, along the axis through its
        // node that runs in Y, as the column long-section drop (023 DragDropColLongSectDlg)
        // generates it, at 1:50.
        internal static AxVDrawLib5.AxVDraw ColumnLongSection(DBManager db, out VCadDrawTool da)
        {
            int lineKey = Keys(k => db.GetColumnLineAllKeys(ref k)).Min();
            ColumnLine colLine = null; db.GetColumnLine(lineKey, ref colLine);
            var floors = Keys(k => db.GetFloorAllKeys(ref k));
            int axisID = Keys(k => db.GetAxisAllKeys(ref k)).First(k => { Axis a = null; db.GetAxis(k, ref a); return a.NodeIDs.Contains(colLine.NodeID) && a.StartNode().X == a.EndNode().X; });
            var info = new PartColLongSectGenerationInfo_Ex(lineKey, floors[0], floors[floors.Count - 1], axisID, "C1 LONG SECTION");

            var control = new AxVDrawLib5.AxVDraw();
            da = new VCadDrawTool(control);
            AxisSectDB sectDB;
            DBMS.AppDB.DataClass.Types.T_Key_List colKeys, trimKeys, girderFrontKeys, braceFrontKeys;
            Assert.True(new ColLongSectionDBGenerator_Ex(info).GenerateColSectionDB(out sectDB, out colKeys, out trimKeys, out girderFrontKeys, out braceFrontKeys));
            AbsDrawSectHorizontalMemberMap cols, braces, girders;
            AbsDrawSectVerticalMemberMap crossBack, crossFront;
            System.Collections.Generic.Dictionary<int, NORBEVIA.MathLib.Point2DList> breakLines;
            System.Collections.Generic.Dictionary<int, MainRebarDrawUnit> mainRebars;
            System.Collections.Generic.Dictionary<int, ShearRebarDrawUnit> shearRebars;
            Assert.True(new ColLongSectionDrawingObjectsGenerator_Ex(info, ref sectDB, ref colKeys, ref trimKeys, ref girderFrontKeys, ref braceFrontKeys)
                .GenerateDrawingObjects(out cols, out crossBack, out crossFront, out braces, out girders, out breakLines, out mainRebars, out shearRebars));
            var scale = new DrawingScale(1 / 50.0, da.GetDrawingScales(ParaManager.Instance.UnitLengthFactor), 1 / 50.0);
            // The layer the user works on is active again once the long section is drawn.
            da.AddLayer("WORK", 7);
            da.SetActiveLayer("WORK");
            Assert.True(new ColLongSectionDrawer_Ex(da, info, scale, ref cols, ref crossBack, ref crossFront, ref braces, ref girders,
                ref breakLines, ref mainRebars, ref shearRebars).DrawLongSect());
            Assert.Equal("WORK", da.GetActiveLayer());
            return control;
        }

        // The slab-zone rebar plan of 2F (the slab-rebar drop, 023 DrawDropSlabRebarDlg): one slab
        // over the frame with P10 @ 200 both ways, and a bottom zone of extra P12 @ 200 in its
        // left half, at 1:100.
        [Fact]
        public void SlabZonePlanDrawsTheZoneBars()
        {
            DBManager db = Frame();
            Bars();
            int slabKey = db.GetSlabID(2, 1), zoneKey = db.GetSlabID(2, 2);
            var rect = new NORBEVIA.MathLib.Point3DList();
            foreach (var p in new[] { new[] { 0.0, 0 }, new[] { 6000.0, 0 }, new[] { 6000.0, 5000 }, new[] { 0.0, 5000 } })
                rect.Add(new NORBEVIA.MathLib.Point3D(p[0], p[1], 0));
            var slab = new Slab("S1", 200, 1, new System.Collections.Generic.List<NORBEVIA.MathLib.Point3DList> { rect }, new DBMS.AppDB.DataClass.Types.T_Key_List(), 1, 0, 0, 1)
                { DiaTop = "P10", DiaBot = "P10", SpaceTopMain = 200, SpaceTopSub = 200, SpaceBotMain = 200, SpaceBotSub = 200 };
            var zone = new DBMS.AppDB.DataClass.Rebar.SlabZone
            {
                DiaAdd1 = "P12", SpaceAdd1 = 200, SlabKey = slabKey, IsMainDir = true, RebarLocation = SlabRebarLocation.Bot,
                Direction = new NORBEVIA.MathLib.Vector(1, 0, 0), DrawType = DBMS.AppDB.DataClass.Rebar.SlabZoneDrawType.DrawAllRebar,
            };
            foreach (var p in new[] { new[] { 0.0, 0 }, new[] { 3000.0, 0 }, new[] { 3000.0, 5000 }, new[] { 0.0, 5000 } })
                zone.Boundary.Add(new NORBEVIA.MathLib.Point2D(p[0], p[1]));
            db.BeginTransaction("slab");
            db.AddSlab(slabKey, slab);
            db.AddSlabZone(zoneKey, zone);
            db.CommitTransaction();
            ParaManager.Instance.PlanStyleInDrop.Direction = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;

            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            PlanDraw.INST(slabKey, new double[] { 0, 0, 0 }).GenSlabRebarDrawing(da, "2F SLAB", true, true, true, true,
                (int)DBMS.AppDB.DataClass.Rebar.SlabZoneDrawType.DrawAllRebar);

            var all = Drawn(control);
            var texts = all.OfType<vdText>().Select(t => t.TextString).ToList();
            Assert.Contains("2F SLAB", texts);
            // The zone's bars: one along x every 200 (2 at 1:100) across the 5 m zone, 3 m long.
            var bars = all.OfType<vdLine>().Select(l => new { a = Pt(da, l.StartPoint), b = Pt(da, l.EndPoint) })
                .Where(l => l.a[0] == 0 && l.b[0] == 30 && l.a[1] == l.b[1]).Select(l => l.a[1]).OrderBy(y => y).ToList();
            Assert.Equal(Enumerable.Range(1, 24).Select(k => 2.0 * k), bars);
            Assert.Contains("P12/200.0 BOTTOM_", texts);
            Assert.Contains("L = 3000.0 mm", texts);
            // The slab's basic bars in the legend, bottom (INF.) and top (SUP.).
            Assert.Contains("P10 200.0x200.0 INF.", texts);
            Assert.Contains("P10 200.0x200.0 SUP.", texts);
        }
    
        // The slab section detail (menu Slab Section, 023 GuideMapDrawingDlgs): the user's slab
        // section drawing, here a 1000 wide, 200 thick slab with five bars drawn and saved as the
        // program's section files are, inserted at the picked point at the section scale.
        [Fact]
        public void SlabSectionDetailInsertsTheSectionDrawing()
        {
            Frame();
            string file = Path.Combine(Path.GetTempPath(), "SLAB-SECT-" + Guid.NewGuid().ToString("N") + ".dwg");
            var src = new VCadDrawTool(new AxVDrawLib5.AxVDraw());
            src.DrawLine(0, 0, 1000, 0); src.DrawLine(1000, 0, 1000, 200); src.DrawLine(1000, 200, 0, 200); src.DrawLine(0, 200, 0, 0);
            for (int i = 0; i < 5; i++) src.DrawCircle(100 + 200 * i, 40, 6);
            src.SaveAs(file);
            try
            {
                var style = ParaManager.Instance.SlabListStyleInCad;
                var maps = new DBMS.AppDB.DataClass.Parameters.SlabSectData_Maps();
                maps.Add(new DBMS.AppDB.DataClass.Parameters.SlabSectData(true, "SLAB-SECT", file));
                style.SlabSectDataMaps = maps;
                style.SlabSectScale = 20;

                var control = new AxVDrawLib5.AxVDraw();
                var da = new VCadDrawTool(control);
                SlabDraw.INST(new double[] { 500, 300 }).GenSlabDrawing(da, 0);

                var insert = Drawn(control).OfType<vdInsert>().Single();
                Assert.Equal(new double[] { 500, 300 }, Pt(da, insert.InsertionPoint).Take(2));
                double form = da.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
                Assert.Equal(1 / form / 20, insert.Xscale, 9);
                vdBlock block = da.GetBlockByName(insert.BlockName);
                Assert.Equal(4, block.Cast<vdFigure>().OfType<vdLine>().Count());
                Assert.Equal(5, block.Cast<vdFigure>().OfType<vdCircle>().Count());
            }
            finally { File.Delete(file); }
        }

        // The slab-opening reinforcement detail (SLAB O, 023 SlabOpeningRebarDrawingDlg): a 600
        // square opening with its diagonals, 2-P16 above and below, 2-P12 left and right and 1-P10
        // across each corner, bars 100 apart from 50 off the opening and 40 d past it; then a
        // 600 round opening turned 90 degrees with no diagonals.
        [Fact]
        public void SlabOpeningDetailDrawsTheOpeningAndItsBars()
        {
            Frame();
            Bars();
            var style = ParaManager.Instance.SlabListStyleInCad;
            style.OpeningIsCircle = false; style.OpeningSize = 600; style.OpeningRotAngle = 0; style.OpeningDrawXLine = true;
            style.OpeningLongiBarNum = 2; style.OpeningLongiBarDia = "P16";
            style.OpeningTransBarNum = 2; style.OpeningTransBarDia = "P12";
            style.OpeningInclineBarNum = 1; style.OpeningInclineBarDia = "P10";
            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            double f = da.GetDrawingScales(ParaManager.Instance.UnitLengthFactor);
            using (var dlg = new NORBEVIA.UIProcess.Dialog.SlabOpeningRebarDrawingDlg(da))
                dlg.GenSlabOpeningDrawing(new double[] { 500, 300 });

            var all = Drawn(control);
            var lines = all.OfType<vdLine>().Select(l => new[] { Pt(da, l.StartPoint), Pt(da, l.EndPoint) })
                .Select(l => new[] { (l[0][0] - 500) * f, (l[0][1] - 300) * f, (l[1][0] - 500) * f, (l[1][1] - 300) * f }.Select(v => Math.Round(v, 3)).ToArray()).ToList();
            Func<double, double, double, double, bool> has = (x1, y1, x2, y2) => lines.Any(l => l.SequenceEqual(new[] { x1, y1, x2, y2 }));
            Assert.Equal(4 + 2 + 4 + 4 + 4, lines.Count);
            Assert.True(has(-300, -300, 300, -300) && has(-300, 300, -300, -300) && has(-300, -300, 300, 300) && has(-300, 300, 300, -300));
            Assert.True(has(-940, 350, 940, 350) && has(-940, -450, 940, -450));
            Assert.True(has(350, -780, 350, 780) && has(-450, -780, -450, 780));
            // The corner bar square to the diagonal, 50 past the corner, 400 each way.
            double d = (300 * Math.Sqrt(2) + 50) / Math.Sqrt(2), t = 400 / Math.Sqrt(2);
            Assert.Contains(lines, l => Math.Abs(l[0] - (d + t)) < 1e-3 && Math.Abs(l[1] - (d - t)) < 1e-3 && Math.Abs(l[2] - (d - t)) < 1e-3 && Math.Abs(l[3] - (d + t)) < 1e-3);
            var texts = all.OfType<vdText>().Select(x => x.TextString).ToList();
            Assert.Equal(new[] { "2-P16", "2-P12", "1-P10" }, texts);

            style.OpeningIsCircle = true; style.OpeningRotAngle = 90; style.OpeningDrawXLine = false;
            control = new AxVDrawLib5.AxVDraw();
            da = new VCadDrawTool(control);
            using (var dlg = new NORBEVIA.UIProcess.Dialog.SlabOpeningRebarDrawingDlg(da))
                dlg.GenSlabOpeningDrawing(new double[] { 0, 0 });
            all = Drawn(control);
            Assert.Equal(300 / f, all.OfType<vdCircle>().Single().Radius, 9);
            // No diagonals; the longitudinal bars now run up the sheet.
            Assert.Equal(4 + 4 + 4, all.OfType<vdLine>().Count());
            Assert.Contains(all.OfType<vdLine>(), l => Math.Abs(Pt(da, l.StartPoint)[0] * f + 350) < 1e-6 && Math.Abs(Pt(da, l.EndPoint)[1] * f - 940) < 1e-6);
        }

        // The mid-span cross-section of a girder whose record holds 3-P20 at the bottom and one top
        // row of no bars, in the aligned two-layer layout (RebarTwoLayerMethod 0), drawn as the
        // plain section and as the stirrup section.
        [Fact]
        public void GirderSectionWithNoTopBarsDrawsInTheAlignedLayout()
        {
            DBManager db = Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_REBAR);
            Bars();
            int key = Keys(k => db.GetBemSpanAllKeys(ref k)).First();
            BemSpan span = null; db.GetBemSpan(key, ref span);
            var rebar = new DBMS.AppDB.DataClass.Rebar.BeamRebar("SB");
            var rec = (DBMS.AppDB.DataClass.Rebar.BemSecRebarRec)rebar.SecBar_Center;
            string g = new DBMS.AppDB.DataClass.Rebar.RebarStruc().Grade;
            rec.CornerBar_Top.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 0));
            rec.MiddleBar_Top.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 0));
            rec.CornerBar_Bot.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 2));
            rec.MiddleBar_Bot.Add(new DBMS.AppDB.DataClass.Rebar.RebarStruc(g, "P20", 1));
            rec.TopBarSpace.Add(25); rec.BotBarSpace.Add(25);
            rec.StirrupBar.Dia = "P10"; rec.StirrupBar.Space = 150; rec.StirrupBar.Legs = 2;
            db.BeginTransaction("rebar");
            db.AddSFBeamRebar(span.ReferenceMembKey, rebar);
            db.CommitTransaction();
            var code = ParaManager.Instance.BeamCode;
            int method = code.RebarTwoLayerMethod;
            code.RebarTwoLayerMethod = 0;
            try
            {
                var control = new AxVDrawLib5.AxVDraw();
                var da = new VCadDrawTool(control);
                Assert.True(DrawConcSection.Instance.DrawBemSpanSec(da, key, 1, 0, 0, 0.04));
                Assert.Equal(3, Drawn(control).OfType<vdCircle>().Count());
                control = new AxVDrawLib5.AxVDraw();
                da = new VCadDrawTool(control);
                Assert.True(DrawConcSection.Instance.DrawBemSpanSecSTP(da, key, 1, 0, 0, 0.04));
                Assert.NotEmpty(Drawn(control));
            }
            finally { code.RebarTwoLayerMethod = method; }
        }

        // The slab plan of 2F (PlanDrawFrame.GenSlabDrawing) at 1:100: a slab outline 50 inside
        // the frame and a 600 square opening, whose corners fall on half sheet units, keep them.
        [Fact]
        public void SlabPlanKeepsTheFractionalCornersOfSlabAndOpening()
        {
            DBManager db = Frame();
            Func<double[][], NORBEVIA.MathLib.Point3DList> loop = ps =>
            {
                var l = new NORBEVIA.MathLib.Point3DList();
                foreach (var p in ps) l.Add(new NORBEVIA.MathLib.Point3D(p[0], p[1], 0));
                return l;
            };
            var rect = loop(new[] { new[] { 50.0, 50 }, new[] { 5950.0, 50 }, new[] { 5950.0, 4950 }, new[] { 50.0, 4950 } });
            var hole = loop(new[] { new[] { 2050.0, 2050 }, new[] { 2650.0, 2050 }, new[] { 2650.0, 2650 }, new[] { 2050.0, 2650 } });
            db.BeginTransaction("slab");
            db.AddSlab(db.GetSlabID(2, 1), new Slab("S1", 200, 1, new System.Collections.Generic.List<NORBEVIA.MathLib.Point3DList> { rect }, new DBMS.AppDB.DataClass.Types.T_Key_List(), 1, 0, 0, 1));
            db.AddSlabOpening(db.GetSlabID(2, 2), new SlabOpening(2, hole));
            db.CommitTransaction();
            ParaManager.Instance.PlanStyleInDrop.PlanScale = 0.01;

            var control = new AxVDrawLib5.AxVDraw();
            var da = new VCadDrawTool(control);
            PlanDraw.INST(2).GenSlabDrawing(da, 0, 0, 0, 0);
            var corners = Drawn(control).OfType<vdPolyline>().SelectMany(pl => new short[] { 0, 2 }.Select(i => Pt(da, pl.GetVertexAt(i)).Take(2).ToArray())).ToList();
            Assert.Contains(corners, c => c.SequenceEqual(new[] { 0.5, 0.5 }));
            Assert.Contains(corners, c => c.SequenceEqual(new[] { 59.5, 49.5 }));
            Assert.Contains(corners, c => c.SequenceEqual(new[] { 20.5, 20.5 }));
            Assert.Contains(corners, c => c.SequenceEqual(new[] { 26.5, 26.5 }));
        }
    }
}
