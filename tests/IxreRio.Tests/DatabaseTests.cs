/*
 * Checks how DatabaseManager reports on and builds the MySQL database prepared by the shared
 * TestDb fixture. Several tests point the saved connection elsewhere or clear it, so each test
 * reconnects through the fixture first. Test collects the four flags from TestConnection so a
 * whole state can be compared at once, in the order connected, exists, dbConnected, built.
 */
using System;
using IxreRio.BL;
using IxreRio.BO;
using Xunit;

namespace IxreRio.Tests
{
    [Collection("Database")]
    public class DatabaseTests
    {
        private readonly TestDb db;

        /// <summary>
        /// xUnit creates a new instance for every test, so Connect runs before each one and
        /// replaces whatever connection the previous test saved.
        /// </summary>
        public DatabaseTests(TestDb db)
        {
            this.db = db;
            db.Connect();
        }

        private static bool[] Test()
        {
            bool connected, exists, dbConnected, built;
            DatabaseManager.TestConnection(out connected, out exists, out dbConnected, out built);
            return new[] { connected, exists, dbConnected, built };
        }

        [Fact]
        public void BuildCreatesSchemaDefaultRowsAndArchive()
        {
            Assert.True(db.Built, db.BuildError);
            long rows = 0;
            foreach (string table in new[] { "locations", "samplefields", "massunits", "settings", "users" })
                rows += Convert.ToInt64(db.Query("SELECT COUNT(*) FROM " + table));
            // After a build, the five tables hold 47 default rows between them, and the archive's
            // history table is empty.
            Assert.Equal(47, rows);
            Assert.Equal(0L, Convert.ToInt64(TestDb.Sql("SELECT COUNT(*) FROM history", db.Archive)));
            Assert.Equal(new[] { true, true, true, true }, Test());
            Assert.True(DatabaseManager.ConnectionSaved(DatabaseType.MySQL));
        }

        [Fact]
        public void BuildingTwiceFailsWithTheServerError()
        {
            string error;
            Assert.False(DatabaseManager.BuildServerDB(DatabaseType.MySQL, out error));
            Assert.Contains("already exists", error);
            // The failed second build leaves the 38 default sample fields as they were.
            Assert.Equal(38L, Convert.ToInt64(db.Query("SELECT COUNT(*) FROM samplefields")));
        }

        [Fact]
        public void EmptyDatabaseIsReportedNotBuiltAndMissingOneAbsent()
        {
            string empty = db.Name + "_empty";
            TestDb.Sql("CREATE DATABASE " + empty);
            try
            {
                TestDb.Connect(empty, empty + "_arc");
                // A database that exists but is empty connects but reports not built.
                Assert.Equal(new[] { true, true, true, false }, Test());
            }
            finally
            {
                // The drop is in finally so the empty database is removed even when an assertion
                // fails.
                TestDb.Sql("DROP DATABASE " + empty);
            }
            // The connection still names the dropped database, so only the server check passes,
            // and building into it fails with an error.
            Assert.Equal(new[] { true, false, false, false }, Test());
            string error;
            Assert.False(DatabaseManager.BuildServerDB(DatabaseType.MySQL, out error));
            Assert.NotNull(error);
        }

        [Fact]
        public void NoServerNameOrWrongPasswordFailsTheServerCheck()
        {
            TestDb.Connect(db.Name, db.Archive, server: "");
            Assert.False(DatabaseManager.ConnectionSaved(DatabaseType.MySQL));
            // An empty server name is not a saved connection and clears every flag, as the wrong
            // password below does.
            Assert.Equal(new[] { false, false, false, false }, Test());
            TestDb.Connect(db.Name, db.Archive, password: "wrong");
            Assert.Equal(new[] { false, false, false, false }, Test());
        }

        [Fact]
        public void SavedLocalDatabasePathCountsAsSaved()
        {
            // Startup.GetLocalConnection keeps the local file in Access's path value.
            DatabaseManager.SaveConnectionInfo(localDBPath: "/tmp/IxreRio.sdf", localArchiveDBPath: "/tmp/IxreRioArchive.sdf");
            Assert.True(DatabaseManager.ConnectionSaved(DatabaseType.Local));
            // With no arguments, the saved connection info is cleared, so the local type no longer
            // counts as saved.
            DatabaseManager.SaveConnectionInfo();
            Assert.False(DatabaseManager.ConnectionSaved(DatabaseType.Local));
        }
    }
}
