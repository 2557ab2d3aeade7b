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
