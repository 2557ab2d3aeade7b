/*
 * Round-trips the DBMS singleton's pool through a temporary file: it limits the store's types to
 * DBCore and TableBase, registers a DBCore named Model holding a Levels table, saves, empties the
 * pool with New and reopens the file. The finally block closes the store and restores the saved
 * types, since the singleton is shared.
 */
using System.IO;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using Xunit;

namespace NORBEVIA.Tests
{
    // 013: the XML store under the project file: a pool of named DBCores holding tables, written and read back.
    [Collection("Model")]
    public class DBCoreTests
    {
        [Fact]
        public void PoolSavesAndOpensWithItsTablesAndValues()
        {
            var dbms = NORBEVIA.DB.Core.DBMS.Instance;
            System.Type[] types = dbms.Types;
            dbms.Types = new[] { typeof(DBCore), typeof(TableBase) };
            Assert.True(dbms.New());
            var db = new DBCore();
            var table = new TableBase();
            table.Table.Add("Floor1", 3200.0);
            table.Table.Add(7, "B1");
            db.Table.Add("Levels", table);
            Assert.True(dbms.RegisterDB("Model", db));
            // Registering the same name a second time returns false.
            Assert.False(dbms.RegisterDB("Model", db));

            string path = Path.GetTempFileName();
            try
            {
                Assert.True(dbms.Save(path));
                Assert.False(dbms.IsDirty);
                dbms.New();
                // After New the Model core is gone, so the values read below can only come from
                // the saved file.
                Assert.Null(dbms.GetDB("Model"));
                Assert.True(dbms.Open(path));
                TableBase read = dbms.GetDB("Model").GetTable("Levels");
                Assert.Equal(3200.0, read.Table["Floor1"]);
                Assert.Equal("B1", read.Table[7]);
            }
            finally { File.Delete(path); dbms.Close(); dbms.Types = types; }
        }
    }
}
