using System;
using System.IO;
using ClosedXML.Excel;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UITable;
using Xunit;

namespace NORBEVIA.Tests
{
    // 025 bill of materials: the take-off of the model written to an Excel workbook.
    [Collection("Model")]
    public class BomTests
    {
        // The beam design's record for every girder: 2 top and 2 bottom corner bars of the sizes given in all
        // three zones, one layer.
        static void GirderBars(DBManager db, string grade, string top, string bottom)
        {
            var keys = new T_Key_List();
            db.GetBemSpanAllKeys(ref keys);
            db.BeginTransaction("beam rebar");
            foreach (int key in keys)
            {
                var rebar = new BeamRebar("SB");
                foreach (BemSecRebarRec bars in new[] { rebar.SecBar_Left, rebar.SecBar_Center, rebar.SecBar_Right })
                {
                    bars.CornerBar_Top.Add(new RebarStruc(grade, top, 2));
                    bars.MiddleBar_Top.Add(new RebarStruc(grade, top, 0));
                    bars.CornerBar_Bot.Add(new RebarStruc(grade, bottom, 2));
                    bars.MiddleBar_Bot.Add(new RebarStruc(grade, bottom, 0));
                }
                db.AddBeamRebar(key, rebar);
            }
            db.CommitTransaction();
        }

        // The bill of materials of the model, written to a new workbook of that name and opened.
        static XLWorkbook Bom(string name)
        {
            string path = Path.Combine(Model.Dir, name);
            File.Delete(path);
            Assert.True(new BOMOuter(new Moq.Mock<IUIManager>().Object).RunBOM(path, false));
            return new XLWorkbook(path);
        }
        [Fact]
        public void BomWorkbookHoldsTheBeamConcreteAndRebar()
        {
            // The bar sizes and weights are those the import reads from the shipped rebar reference.
            DBManager db = DrawingTests.Frame();
            // The beam design's record for every girder: 2-P20 top and 2-P20 bottom.
            GirderBars(db, "B450C", "P20", "P20");
            // A column whose rebar record holds no section bars: its concrete is counted, no bars and no hoops.
            var columns = new T_Key_List();
            db.GetColumnAllKeys(ref columns);
            db.BeginTransaction("column rebar");
            db.AddColumnRebar((int)columns[0], new ColumnRebar());
            db.CommitTransaction();
            using (var wb = Bom("bom.xlsx"))
            {
                IXLWorksheet ws = wb.Worksheet(1);
                // Floors from the top: RF on rows 4-8, beams first; concrete in column C (m³), P20 in column D.
                Assert.Equal("RF", ws.Cell(4, 1).GetString());
                Assert.Equal("P20", ws.Cell(3, 4).GetString());
                // Girders 400 x 600 round the 6 x 5 m frame: 0.24 m² x 22 m.
                Assert.Equal(5.28, ws.Cell(4, 3).GetDouble(), 6);
                Assert.Equal(5.28, ws.Cell(9, 3).GetDouble(), 6);
                Assert.Equal(0, ws.Cell(14, 3).GetDouble(), 6);
                // The girders' form less their top (the section's perimeter less its width): 1.6 m x 22 m; form in column F.
                Assert.Equal(35.2, ws.Cell(4, 6).GetDouble(), 6);
                // Four 400 x 600 columns a floor, 3 m high, on 1F and on 2F: 0.24 m² x 12 m.
                Assert.Equal(2.88, ws.Cell(10, 3).GetDouble(), 6);
                Assert.Equal(2.88, ws.Cell(15, 3).GetDouble(), 6);
                // 4 bars per girder over the spans less the columns (600 along X, 400 along Y), each end
                // anchored into its column: the anchorage (1040 top, 730 bottom) is longer than the column
                // less 80, so the bar runs to 80 short of the far face and is hooked, with the 90 degree
                // tail of the standard hooks (5 x 20 = 100): 4 x 2 x (5.4 + 4.6 + 2 x 0.52 + 2 x 0.32 + 4 x 0.1)
                // = 96.64 m of P20 a floor, at 2.466 kg/m 238.3 kg, which the take-off gives in tonnes of
                // 10 kN (N x 0.0001): 0.234.
                Assert.Equal(2.466 * 96.64 * 9.80665 / 10000, ws.Cell(4, 4).GetDouble(), 6);
                Assert.Equal(2.466 * 96.64 * 9.80665 / 10000, ws.Cell(9, 4).GetDouble(), 6);
                Assert.Equal(0, ws.Cell(5, 4).GetDouble(), 6);
            }
        }

        [Fact]
        public void BomBeamRowsWeighTheMiddleBarsInTheirOwnSize()
        {
            // The sample designed as the arrangement does: 2F B1 ends top 2-P16 + 5-P14 (and 3-P12 above), bottom
            // 2-P16 + 3-P14, centre top 2-P16, bottom 2-P16 + 5-P14; G1 ends top 2-P16 + 3-P14, bottom
            // 2-P16 + 1-P14, centre top 2-P16, bottom 2-P16 + 3-P14.
            GroupingAndDesignTests.DesignInput();
            Assert.True(NORBEVIA.DesgnRebar.BeamDesigner_IT.INST.DesignConBeam());
            using (var wb = Bom("bom-sizes.xlsx"))
            {
                IXLWorksheet ws = wb.Worksheet(1);
                // Sizes P10 to P16 in columns D to G; 2F's beams on row 9. The bars of a zone run alike: B1
                // ends 1.95 m top and 1.1 m bottom, centre 2.7 and 4.4; G1 ends 1.55 and 0.85, centre 2.3 and
                // 3.7. P16, 2 bars top and bottom: 2 x 4 x 12 m = 96 m; P14, two B1 and two G1:
                // 2 x (2 x (5 x 1.95 + 3 x 1.1) + 5 x 4.4 + 2 x (3 x 1.55 + 0.85) + 3 x 3.7) = 140.4 m.
                Assert.Equal("P14", ws.Cell(3, 6).GetString());
                Assert.Equal(1.208 * 140.4 * 9.80665 / 10000, ws.Cell(9, 6).GetDouble(), 6);
                Assert.Equal(1.578 * 96 * 9.80665 / 10000, ws.Cell(9, 7).GetDouble(), 6);
            }
        }

        // An ACI318-11 model with the ASTM(RC) bars (data/astm-frame.mgn: a 6 m girder 400 x 600 on two columns 600
        // along it, concrete Grade C4000, Grade60): the bars of Rebar_ASTM(RC).xml, with the ACI lengths of the
        // default preferences on their nominal diameters (#13 12.7 mm, #19 19.1 mm) under the model's material key.
        [Fact]
        public void AstmModelTakesTheA615MBarsTheirAciLengthsAndWeights()
        {
            DBManager db = DrawingTests.Frame("astm-frame.mgn");
            ParaManager p = ParaManager.Instance;
            Assert.Equal(13, p.Rebars["#13"].Dia);
            Assert.Equal(129, p.Rebars["#13"].As, 6);
            Assert.Equal(284, p.Rebars["#19"].As, 6);
            uint fy = p.GetRebarFy("Grade60"), fc = p.GetConcFc("Grade C4000");
            // ACI 318 12.2.2 ld = fy db / (2.1 sqrt(fc)), 4000 psi = 27.58 MPa: 483.7 and 727.4; 12.15.1 class B
            // splice 1.3 ld; 90 degree hook: the 12 db tail (160, 230) and the bend round 6 db along the bar's axis
            // (69.8, 105.0); each rounded up to 10.
            Func<int, double[]> lengths = d =>
            {
                double bend = 0;
                return new[] { RebarLengthCalcUtil.AnchorLength(RebarStress.Tension, RebarPos.General, fy, fc, d),
                    RebarLengthCalcUtil.JointLength(RebarStress.Tension, RebarPos.General, RebarJointType.BGrade, fy, fc, d),
                    RebarLengthCalcUtil.HookLength(RebarRole.MainRebar, d, RebarHookType.Hook90, ref bend) };
            };
            Assert.Equal(new double[] { 490, 630, 230 }, lengths(13));
            Assert.Equal(new double[] { 730, 950, 340 }, lengths(19));

            // The import leaves the members' bars to the design: the girder's design record, 2-#16 top and 2-#19
            // bottom in all three zones.
            GirderBars(db, "Grade60", "#16", "#19");
            using (var wb = Bom("bom-astm.xlsx"))
            {
                IXLWorksheet ws = wb.Worksheet(1);
                // 2F's beam row, #16 in its P notation in column D. The top bars over the 5.4 m between the columns,
                // hooked in them as in the first test (the anchorage 790 is longer than the column less 80) with the
                // 200 tail of #16 (12 x 15.9): 2 x (5.4 + 2 x 0.52 + 2 x 0.2) = 13.68 m at 1.552 kg/m.
                Assert.Equal("P16", ws.Cell(3, 4).GetString());
                Assert.Equal(1.552 * 13.68 * 9.80665 / 10000, ws.Cell(4, 4).GetDouble(), 6);
            }
        }
    }
}
