using System;
using System.IO;
using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Section;
using Xunit;

namespace NORBEVIA.Tests
{
    // The model database (014) is one singleton per process: every test that uses it runs in this collection.
    [CollectionDefinition("Model", DisableParallelization = true)]
    public class ModelCollection { }

    static class Model
    {
        // One folder a run: the program keeps its preference file there (APPDATA), so no run reads another's.
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "norbevia-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        // A new empty model with the rebar and concrete references the program reads from data/ at start.
        public static DBManager New()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("APPDATA", Dir);
            Environment.SetEnvironmentVariable("USERPROFILE", Dir);
            DBManager db = DBManager.Instance;
            db.RemoveAllDB();
            db.CreateDB("MGD_DB");
            var rr = new RebarReference { UnitSize = "mm,N", UnitMatl = "mm,N" };
            int[] d = { 10, 12, 16, 20, 25 };
            var sizes = new S_REBAR_D[d.Length];
            for (int i = 0; i < d.Length; i++) sizes[i].Set("P" + d[i], d[i], 0.00617 * d[i] * d[i], d[i], Math.PI * d[i] * d[i] / 4);
            rr.RebarSizes = sizes;
            var matls = new S_REBARMATL_D[1];
            matls[0].Set("B450C", 450, 200000, 7850);
            rr.RebarMatls = matls;
            ParaManager.Instance.RebarRefMap = new RebarRefCodeMap();
            ParaManager.Instance.RebarRefMap.Add(2, rr);
            // The codes the program starts with (EN04 bars), which an earlier import (an ASTM one) may have changed.
            ParaManager.Instance.CurrentRebarMaterialCode = 2;
            ParaManager.Instance.CurrentConcreteMaterialCode = 2;
            ParaManager.Instance.CurrentRebarSizeCode = DBMS.AppDB.DataClass.Settings.RebarSizeCode.kRebarBS_EN;
            ParaManager.Instance.CurrentDesignCode = DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008;
            ParaManager.Instance.ConcreteRefMap = new ConcreteRefCodeMap();
            ParaManager.Instance.ConcreteRefMap.Init();
            ParaManager.Instance.Init_Preference();
            ParaManager.Instance.Initialize();
            return db;
        }

        // One floor with a 6 m beam G1 (600 x 300) between nodes 1 and 2; returns the beam's key.
        public static int AddBeam(DBManager db)
        {
            db.BeginTransaction("Build model");
            db.AddFloor(1, new Floor("1F", 3500, 0));
            int n1 = db.GetNodeID(1), n2 = db.GetNodeID(2);
            db.AddNode(n1, new Node(0, 0, 1));
            db.AddNode(n2, new Node(6000, 0, 2));
            var sec = new BarSection { SName = "G1", Shape = "SB" };
            sec.SectI.Size[0] = 600; sec.SectI.Size[1] = 300; sec.SectJ.Size[0] = 600; sec.SectJ.Size[1] = 300;
            db.AddBarSection(1, sec);
            int beam = db.GetBemEleID(1, 1);
            db.AddBemEle(beam, new BemEle(n1, n2, 1, 0) { Num = 1 });
            db.CommitTransaction();
            return beam;
        }
    }

    [Collection("Model")]
    public class ModelDatabaseTests
    {
        [Fact]
        public void ProjectSavesAndOpensWithItsMembers()
        {
            DBManager db = Model.New();
            int beam = Model.AddBeam(db);
            string path = Path.Combine(Model.Dir, "model.mgd");
            Assert.True(db.SaveAsFile(path));
            db.RemoveAllDB();
            Assert.True(db.LoadFile(path, false, false));

            Floor floor = null; Node node = null; BarSection sec = null; BemEle ele = null;
            Assert.True(db.GetFloor(1, ref floor));
            Assert.Equal("1F", floor.Name);
            Assert.True(db.GetNode(db.GetNodeID(2), ref node));
            Assert.Equal(6000, node.X);
            Assert.True(db.GetBarSection(1, ref sec));
            Assert.Equal("G1", sec.SName);
            Assert.True(db.GetBemEle(beam, ref ele));
            Assert.Equal(db.GetNodeID(2), ele.NodeIDR);
        }

        // File > Open of a project saved in a newer format: the user answers No to reading it on, so the
        // project does not open (as Open through the dialog reports).
        [Fact]
        public void ANewerProjectTheUserDeclinesDoesNotOpen()
        {
            DBManager db = Model.New();
            Model.AddBeam(db);
            string path = Path.Combine(Model.Dir, "newer.mgd");
            Assert.True(db.SaveAsFile(path));
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
            {
                var reader = new BinaryReader(fs);
                reader.ReadString(); reader.ReadString(); reader.ReadInt32();
                int version = reader.ReadInt32();
                fs.Seek(-4, SeekOrigin.Current);
                new BinaryWriter(fs).Write(version + 1);
            }
            using (PreCommandTests.WhenShown<System.Windows.Forms.Form>(f => f.DialogResult = System.Windows.Forms.DialogResult.No,
                       f => f.GetType().Name == "MessageBoxForm"))
                Assert.False(db.LoadFile(path, false, false));
        }

        [Fact]
        public void UndoAndRedoReplayATransactionAndRollbackLeavesNoTrace()
        {
            DBManager db = Model.New();
            Model.AddBeam(db);
            int n2 = db.GetNodeID(2), n3 = db.GetNodeID(3);
            db.BeginTransaction("Move node");
            db.AddNode(n2, new Node(7000, 0, 2));
            db.AddNode(n3, new Node(0, 6000, 3));
            db.CommitTransaction();

            Node node = null;
            db.Undo();
            Assert.False(db.ExistNode(n3));
            db.GetNode(n2, ref node);
            Assert.Equal(6000, node.X);
            Assert.Equal(1, db.GetRedoCount());
            db.Redo();
            Assert.True(db.ExistNode(n3));
            db.GetNode(n2, ref node);
            Assert.Equal(7000, node.X);

            int undo = db.GetUndoCount();
            db.BeginTransaction("Rolled back");
            db.AddNode(n2, new Node(9999, 0, 2));
            db.RollbackTransaction();
            db.GetNode(n2, ref node);
            Assert.Equal(7000, node.X);
            Assert.Equal(undo, db.GetUndoCount());
        }

        // The connection records the drawings keep per continuous beam: the key list holds the keys
        // they were added under, and a key not among them is not found.
        [Fact]
        public void ContinuousBeamConnectionsListTheKeysTheyWereAddedUnder()
        {
            DBManager db = Model.New();
            db.AddContRebarBeamConnect(7, new DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnect());
            var keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            Assert.Equal(1, db.GetContRebarBeamConnectAllKeys(ref keys));
            Assert.Equal(new[] { 7 }, keys);
            DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnect connect = null;
            Assert.False(db.GetContRebarBeamConnect(8, ref connect));
        }
    }
}
