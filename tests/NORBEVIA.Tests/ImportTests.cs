using System.IO;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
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
            ParaManager.Instance.GetGssFileFromPreferenceSetting();
            // The development and splice preferences of the sample's codes (BS/EN sizes, Eurocode 2:2004,
            // EN04 rebar and concrete), which the program reads from its preference file.
            const int key = 1010202;
            var ps = ParaManager.Instance.PreferenceDevelopSplice;
            ps.StandardHooksMap[key] = new DBMS.AppDB.DataClass.Parameters.StandardHooks();
            ps.DevTensionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.DevTensionRebar();
            ps.SplTensionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.SplTensionRebar();
            ps.DevCompressionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.DevCompressionRebar();
            ps.SplCompressionRebarMap[key] = new DBMS.AppDB.DataClass.Parameters.SplCompressionRebar();
            ps.DevTensionHookMap[key] = new DBMS.AppDB.DataClass.Parameters.DevTensionHook();
            var dlg = new FileImportDlg2();
            Assert.True(dlg.Import(new Moq.Mock<NORBEVIA.UIProcess.Base.IUIManager>().Object, Sample, true, false), dlg.ErrorMessage);

            Floor floor = null;
            Assert.True(db.GetFloor(3, ref floor));
            Assert.Equal("RF", floor.Name);
            BarSection sec = null;
            Assert.True(db.GetBarSection(1, ref sec));
            Assert.Equal("SB", sec.Shape);
            Assert.Equal(4, floor.BemSpanKeys.Count);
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
    }
}
