using System;
using IxreRio.BL;
using IxreRio.BO;
using MySqlConnector;
using Xunit;

// Mono's registry is not safe for writes from two threads, and every test class here may write it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxreRio.Tests
{
    /// <summary>
    /// One fresh pair of MariaDB databases per run (ixr_test_&lt;id&gt; and its archive), built once
    /// through DatabaseBuilder as the program does, with ADMIN logged in. Dropped at the end.
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        public const string Server = "127.0.0.1", User = "ixrerio", Password = "ixrerio";
        public readonly string Name = "ixr_test_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public string Archive => Name + "_arc";
        public readonly bool Built;
        public readonly string BuildError;

        public TestDb()
        {
            Sql("CREATE DATABASE " + Name + "; CREATE DATABASE " + Archive);
            try
            {
                Connect();
                Built = DatabaseManager.BuildServerDB(DatabaseType.MySQL, out BuildError);
                ConfigManager.SetGlobal();
                Config.CurrentUser = SecurityManager.Login("ADMIN", "SOKMJ");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>Points the program's saved connection (registry) at the given database.</summary>
        public static void Connect(string dbName, string archiveName, string server = Server, string password = Password)
        {
            DatabaseManager.SetProvider(DatabaseType.MySQL);
            DatabaseManager.SaveConnectionInfo(serverName: server, dbName: dbName, archiveDBName: archiveName, userName: User, password: password);
        }

        public void Connect() => Connect(Name, Archive);

        /// <summary>Runs SQL beside the program, as the database administrator would; returns the first value.</summary>
        public static object Sql(string sql, string database = null)
        {
            string cs = "Server=" + Server + ";Uid=" + User + ";Password=" + Password + (database == null ? "" : ";Database=" + database);
            using (var conn = new MySqlConnection(cs))
            {
                conn.Open();
                using (var cmd = new MySqlCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        public object Query(string sql) => Sql(sql, Name);

        public void Dispose()
        {
            Sql("DROP DATABASE IF EXISTS " + Name + "; DROP DATABASE IF EXISTS " + Archive);
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<TestDb> { }
}
