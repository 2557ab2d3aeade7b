using System.IO;
using System.Linq;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Dialog;
using Xunit;

namespace NORBEVIA.Tests
{
    // 007: File > Import > Neutral file: the analysis model (.mgn XML) becomes floors, nodes, members and sections.
    [Collection("Model")]
    public class ImportTests
    {
        static string Sample
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ImportTests).Assembly.Location), "..", "tests", "NORBEVIA.Tests", "data", "two-storey-frame.mgn"); }
        }

        [Fact]
        public void NeutralFileImportsIntoTheModel()
        {
            DBManager db = Model.New();
            // As at start (MainForm3): the preferences come from the user file, copied from data/options/DefaultPreference.prf.
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            Assert.Equal(1.0, ParaManager.Instance.UnitLengthFactor);   // its drawing unit is the millimetre
            var dlg = new FileImportDlg2();
            Assert.True(dlg.Import(new Moq.Mock<NORBEVIA.UIProcess.Base.IUIManager>().Object, Sample, true, false), dlg.ErrorMessage);

            Floor floor = null;
            Assert.True(db.GetFloor(3, ref floor));
            Assert.Equal("RF", floor.Name);
            BarSection sec = null;
            Assert.True(db.GetBarSection(1, ref sec));
            Assert.Equal("SB", sec.Shape);
            Assert.Equal(400 * 600, sec.SectI.Stiffness.Area, 6);
            Assert.Equal(4, floor.BemSpanKeys.Count);
            // One slab on each floor above the ground, with its top and bottom bars in both directions.
            T_Key_List slabs = new T_Key_List(), contours = new T_Key_List();
            db.GetSlabAllKeys(ref slabs);
            db.GetSlabContourAllKeys(ref contours);
            Assert.Equal(new[] { 2, 3 }, slabs.Cast<int>().Select(Const.GetFloorFromUniqueID).OrderBy(f => f));
            Assert.Equal(8, contours.Count);
        }

        // The keys of the floors, columns and beam spans.
        static T_Key_List[] Members(DBManager db)
        {
            T_Key_List floors = new T_Key_List(), columns = new T_Key_List(), beams = new T_Key_List();
            db.GetFloorAllKeys(ref floors);
            db.GetColumnAllKeys(ref columns);
            db.GetBemSpanAllKeys(ref beams);
            return new[] { floors, columns, beams };
        }

        // The import lists the columns whose ties have more legs on a face than bars there: 4 corner bars and no
        // middle bars give 2 bars a face, so 3 legs along H at the I end is too many, as it is at the J end.
        [Fact]
        public void ColumnTiesWithMoreLegsThanBarsAtTheIEndAreFound()
        {
            Model.New();
            var sec = new DBMS.AppDB.DataClass.Rebar.ColSecRebarRec(1) { CornerBar = new DBMS.AppDB.DataClass.Rebar.RebarStruc("B450C", "P16", 4) };
            sec.HoopBar = new DBMS.AppDB.DataClass.Rebar.HoopStruc1("B450C", "P10", 150, 2, 2);
            Assert.True(new DBMS.AppDB.DataClass.Rebar.ColumnRebar(sec).CheckProperStirrup());
            ((DBMS.AppDB.DataClass.Rebar.HoopStruc1)sec.HoopBar).Legs_H_EndI = 3;
            Assert.False(new DBMS.AppDB.DataClass.Rebar.ColumnRebar(sec).CheckProperStirrup());
        }

        // File > Save As after the import (the dialog's "frame.mgd" names the file frame), then File > Open
        // as OpenProject loads it after the licence check: the same floors, columns, beams and project name.
        [Fact]
        public void ImportedSampleSavedAsOpensWithTheSameModel()
        {
            DBManager db = DrawingTests.Frame();
            T_Key_List[] imported = Members(db);
            string path = Path.Combine(Model.Dir, "frame.mgd");
            File.Delete(path);
            // Either one tells of a failure in a message box: it is closed, so that the test fails instead of waiting.
            using (PreCommandTests.WhenShown<Form>(f => { }, f => f.GetType().Name == "MessageBoxForm"))
            {
                Assert.True(db.SaveAsFile(Path.Combine(Model.Dir, "frame")));
                ParaManager.Instance.ProjectInformation.ProjName.String1 = "";
                Assert.True(db.LoadFile(path, false, false));
            }
            Assert.Equal(imported, Members(db));
            Floor floor = null;
            Assert.True(db.GetFloor(3, ref floor));
            Assert.Equal("RF", floor.Name);
            Assert.Equal("Two-storey frame", ParaManager.Instance.ProjectInformation.ProjName.String1);
        }

        // The continuous beams' connections (worked out for the bill of materials, kept beside the model
        // database) go with the model: the next project's lists are not drawn from the previous one's.
        [Fact]
        public void ANewModelKeepsNoBeamConnectionsOfThePreviousOne()
        {
            DrawingTests.Frame();
            NORBEVIA.Grouping.Auto_BemGrouping.INST.GroupAllBeams(NORBEVIA.Grouping.GroupingMethod.SEC_ONLY);
            NORBEVIA.Display.TwnBeamListDraw.ContRebarBeamConnectSetting.Instance.SetContRebarBeamConnectAllData();
            Assert.NotEqual(0, DBManager.Instance.GetContRebarBeamConnectCount());
            DrawingTests.Frame();
            Assert.Equal(0, DBManager.Instance.GetContRebarBeamConnectCount());
        }

        // The converters store a column that is not fixed at both ends as a buttress: an SRC column (RC) as an SRC buttress.
        [Fact]
        public void AnSrcColumnNotFixedAtBothEndsBecomesAnSrcButtress()
        {
            Assert.Equal(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RBC,
                DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.ConvertColumnKindToButtress(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RC));
        }

        [Fact]
        public void AFileThatIsNotXmlIsRefusedAndLeavesTheModel()
        {
            DBManager db = Model.New();
            db.BeginTransaction("floor");
            db.AddFloor(1, new Floor("1F", 3500, 0));
            db.CommitTransaction();
            string path = Path.Combine(Model.Dir, "broken.mgn");
            File.WriteAllText(path, "not xml");
            var dlg = new FileImportDlg2();
            Assert.False(dlg.Import(null, path, true, false));
            Assert.Contains("XML", dlg.ErrorMessage);
            Floor floor = null;
            Assert.True(db.GetFloor(1, ref floor));
        }

        // Imports the sample's text under the design code (ACI318-11 with its ASTM bars and grades) into a new
        // model, and lists its braces.
        static T_Key_List ImportBraces(string text, string code, out DBManager db)
        {
            text = code == "ACI318-11" ? text.Replace("Eurocode2:04", code).Replace("EN04(RC)", "ASTM(RC)").Replace("C25/30", "Grade C4000").Replace("B450C", "Grade60")
                : text.Replace("Eurocode2:04", code);
            db = Model.New();
            string path = Path.Combine(Model.Dir, "braces.mgn");
            File.WriteAllText(path, text);
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            var dlg = new FileImportDlg2();
            Assert.True(dlg.Import(new Moq.Mock<NORBEVIA.UIProcess.Base.IUIManager>().Object, path, true, false), dlg.ErrorMessage);
            T_Key_List keys = new T_Key_List();
            db.GetBraceAllKeys(ref keys);
            return keys;
        }

        // A brace from the base to the roof is cut at 2F into one piece a storey, and each piece goes on its storey
        // as a one-storey sloped brace does (that of its top end), whichever way the brace runs in plan.
        [Theory]
        [InlineData("Eurocode2:04")]
        [InlineData("ACI318-11")]
        public void ABraceOverTwoStoreysBecomesOnePieceAStorey(string code)
        {
            string elem = "<Pair><Key xsi:type=\"S_Element_K\"><Value>{0}</Value></Key><Value xsi:type=\"S_Element_D\"><ElemType>2</ElemType><MaterialKey><Value>1</Value></MaterialKey><SectionKey><Value>1</Value></SectionKey><NodeKey><S_Node_K><Value>{1}</Value></S_Node_K><S_Node_K><Value>{2}</Value></S_Node_K></NodeKey></Value></Pair>";
            string memb = "<Pair><Key xsi:type=\"S_BraceMember_K\"><Value>{0}</Value></Key><Value xsi:type=\"S_BraceMember_D\"><MemberType>BR</MemberType><ElementKeys><S_Element_K><Value>{0}</Value></S_Element_K></ElementKeys></Value></Pair>";
            // Braces 17 from node 1 (0, 0, 0) to 11 (6, 5, 6) and 19 from 3 (6, 5, 0) to 9 (0, 0, 6); 18 from 4 (0, 5, 0) to 6 (6, 0, 3).
            string text = File.ReadAllText(Sample)
                .Replace("T_BraceMember\" Version=\"100\"><Pairs />", "T_BraceMember\" Version=\"100\"><Pairs>" + string.Format(memb, 17) + string.Format(memb, 18) + string.Format(memb, 19) + "</Pairs>")
                .Replace("T_Element\" Version=\"100\"><Pairs>", "T_Element\" Version=\"100\"><Pairs>" + string.Format(elem, 17, 1, 11) + string.Format(elem, 18, 4, 6) + string.Format(elem, 19, 3, 9));
            DBManager db;
            T_Key_List keys = ImportBraces(text, code, out db);
            Assert.Equal(new[] { "17 on 2: 0,0,0 - 3000,2500,3", "17 on 3: 3000,2500,3 - 6000,5000,6", "18 on 2: 0,5000,0 - 6000,0,3",
                "19 on 2: 3000,2500,3 - 6000,5000,0", "19 on 3: 0,0,6 - 3000,2500,3" }, keys.Cast<int>().Select(k =>
            {
                Brace b = null; Node l = null, r = null;
                db.GetBrace(k, ref b); db.GetNode(b.NodeIDL, ref l); db.GetNode(b.NodeIDR, ref r);
                return string.Format("{0} on {1}: {2},{3},{4} - {5},{6},{7}", b.Num, Const.GetFloorFromUniqueID(k), l.X, l.Y, b.NodeLZ, r.X, r.Y, b.NodeRZ);
            }).OrderBy(s => s));
        }

        // A plate thickness of type 0, 200 both in plane and out of plane, is a 200 thick section under each converter.
        [Theory]
        [InlineData("Eurocode2:04")]
        [InlineData("ACI318-11")]
        [InlineData("KCI-USD12")]
        public void AThicknessTheSameInAndOutOfPlaneIsThatThick(string code)
        {
            string text = File.ReadAllText(Sample).Replace("T_Thickness\" Version=\"100\"><Pairs />", "T_Thickness\" Version=\"100\"><Pairs><Pair><Key xsi:type=\"S_Thickness_K\"><Value>1</Value></Key><Value xsi:type=\"S_Thickness_D\"><Value><ThickType>0</ThickType><ThickIn>0.2</ThickIn><ThickOut>0.2</ThickOut></Value></Value></Pair></Pairs>");
            DBManager db;
            ImportBraces(text, code, out db);
            Thickness thickness = null;
            Assert.True(db.GetThickness(1, ref thickness));
            Assert.Equal(200, thickness.Data, 6);
        }

        // Under the KCI converter the ties of a rectangular column take the design spacing (0.2 m) at both ends; the
        // columns (elements 1 to 8) are given a second, SRC material, whose bars it lays out.
        [Fact]
        public void ARectangularColumnTakesItsTieSpacingAtBothEnds()
        {
            DBManager db;
            string text = File.ReadAllText(Sample);
            string matl = text.Split('\n').First(l => l.Contains("S_DesignMaterial_K"));
            text = System.Text.RegularExpressions.Regex.Replace(text.Replace(matl, matl + "\n" + matl.Replace("<Value>1</Value></Key>", "<Value>2</Value></Key>").Replace(">C<", ">SRC<")),
                "(S_Element_K\"><Value>[1-8]</Value></Key>.{0,60}<MaterialKey><Value>)1", "${1}2");
            ImportBraces(text, "KCI-USD12", out db);
            DBMS.AppDB.DataClass.Rebar.ColumnRebar rebar = null;
            Assert.True(db.GetColumnRebar((int)Members(db)[1][0], ref rebar));
            DBMS.AppDB.DataClass.Rebar.HoopStruc hoop = ((DBMS.AppDB.DataClass.Rebar.ColSecRebarRec)rebar.SecBar).HoopBar;
            Assert.Equal(new[] { 200, 200 }, new[] { hoop.Space_EndI, hoop.Space_EndJ });
        }

        // A brace with a design result on a concrete section whose bars no converter lays out (SBSF) is imported
        // without As, under each converter, instead of the import failing on it.
        [Theory]
        [InlineData("Eurocode2:04")]
        [InlineData("ACI318-11")]
        [InlineData("KCI-USD12")]
        public void ABraceOfAShapeWithoutBarLayoutIsImportedWithoutAs(string code)
        {
            string text = File.ReadAllText(Sample);
            string sect = text.Split('\n').First(l => l.Contains("<Key xsi:type=\"S_Section_K\"><Value>1<"));
            text = text.Replace(sect, sect + "\n" + sect.Replace("<Value>1</Value></Key>", "<Value>2</Value></Key>").Replace(">SB<", ">SBSF<"))
                .Replace("T_BraceMember\" Version=\"100\"><Pairs />", "T_BraceMember\" Version=\"100\"><Pairs><Pair><Key xsi:type=\"S_BraceMember_K\"><Value>17</Value></Key><Value xsi:type=\"S_BraceMember_D\"><MemberType>BR</MemberType><ElementKeys><S_Element_K><Value>17</Value></S_Element_K></ElementKeys></Value></Pair></Pairs>")
                .Replace("T_Element\" Version=\"100\"><Pairs>", "T_Element\" Version=\"100\"><Pairs><Pair><Key xsi:type=\"S_Element_K\"><Value>17</Value></Key><Value xsi:type=\"S_Element_D\"><ElemType>2</ElemType><MaterialKey><Value>1</Value></MaterialKey><SectionKey><Value>2</Value></SectionKey><NodeKey><S_Node_K><Value>1</Value></S_Node_K><S_Node_K><Value>6</Value></S_Node_K></NodeKey></Value></Pair>")
                .Replace("T_RcDesignBrace\" Version=\"100\"><Pairs />", "T_RcDesignBrace\" Version=\"100\"><Pairs><Pair><Key xsi:type=\"S_BraceMember_K\"><Value>17</Value></Key><Value xsi:type=\"S_RcDesignBrace_D\"><CornerBar><RebarName>P16</RebarName><Number>4</Number></CornerBar><ReqCornerAs>0.0008</ReqCornerAs></Value></Pair></Pairs>");
            DBManager db;
            T_Key_List keys = ImportBraces(text, code, out db);
            DBMS.AppDB.DataClass.Rebar.BraceAs braceAs = null;
            Assert.Single(keys);
            Assert.False(db.GetBraceAs((int)keys[0], ref braceAs));
        }
    }
}
