// Stand-in for SQL Server Compact 3.5's ADO.NET provider (System.Data.SqlServerCe, invariant name
// "System.Data.SqlServerCe.3.5"), which runs only on Windows. Its connections hand on to SQLite
// (Mono.Data.Sqlite, part of Mono), so the mobile upload database IxreRio.Mobile.sdf is an SQLite
// file; IxreRio.Mobile.sql holds its schema.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }

    /// <summary>
    /// An SQLite connection. SQLite refuses the empty "Password=" of a Compact connection string,
    /// so keys without a value are left out when the string is handed on.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection sqlite = new SqliteConnection();
        private string connectionString;

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = value };
                foreach (string key in new Collections.ArrayList(b.Keys))
                    if (string.IsNullOrEmpty(Convert.ToString(b[key])))
                        b.Remove(key);
                sqlite.ConnectionString = b.ConnectionString;
            }
        }

        public override string Database { get { return sqlite.Database; } }
        public override string DataSource { get { return sqlite.DataSource; } }
        public override string ServerVersion { get { return sqlite.ServerVersion; } }
        public override ConnectionState State { get { return sqlite.State; } }

        public override void Open() { sqlite.Open(); }
        public override void Close() { sqlite.Close(); }
        public override void ChangeDatabase(string databaseName) { sqlite.ChangeDatabase(databaseName); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return sqlite.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return sqlite.CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sqlite.Dispose();
            base.Dispose(disposing);
        }
    }
}
