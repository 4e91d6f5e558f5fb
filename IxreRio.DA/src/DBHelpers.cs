/*
 * Builds and opens ADO.NET connections for a chosen database engine and wraps routine command,
 * reader and parameter work. DBProvider maps an engine enum to the invariant name that
 * DbProviderFactories resolves, and DBConnectionInfo holds the server, database names, file paths
 * and credentials that GetConnectionString turns into an engine-specific string. DBHelpers keeps a
 * process-wide CurrentDBProvider, which most methods read when no provider or connection info is
 * passed, so it has to be set before they are called. Failures are mostly caught, logged through
 * LogsDA, kept in LastException and reported as null, false, 0, -1 or -99 instead of thrown.
 * Reader extensions turn DBNull into defaults, and the DBNullIf helpers turn those defaults back
 * into DBNull for parameters.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data;
using System.Dynamic;
using System.Globalization;

using IxreRio.BO;

using Dalritro.Samples.RegistryManager;

using Gnosis.Logging;

namespace IxreRio.DA
{
    /// <summary>
    /// Pairs an engine type with its connection details; Name is worked out from Type on every read
    /// rather than stored.
    /// </summary>
    public class DBProvider
    {
        public DBProviderType Type { get; set; }
        public string Name
        {
            get {
                // Each returned string is an invariant name handed to
                // DbProviderFactories.GetFactory, so it must match a registered factory; Access
                // and OLEDB share the OleDb name, while GetConnectionString has cases only for
                // Access, the two compact versions, MSSQL and MySQL and gives null for the rest.
                switch (this.Type)
                {
                    case DBProviderType.MSSQL:
                        return "System.Data.SqlClient";
                    case DBProviderType.MySQL:
                        return "MySql.Data.MySqlClient";
                    case DBProviderType.MSSQLCompact35:
                        return "System.Data.SqlServerCe.3.5";
                    case DBProviderType.MSSQLCompact40:
                        return "System.Data.SqlServerCe.4.0";
                    case DBProviderType.Oracle:
                        return "System.Data.OracleClient";
                    case DBProviderType.Access:
                    case DBProviderType.OLEDB:
                        return "System.Data.OleDb";
                    case DBProviderType.ODBC:
                        return "System.Data.Odbc";
                    default:
                        // A null name makes the factory lookup throw inside GetFactory's try,
                        // where it is logged and turned into a null factory.
                        return null;
                } 
            }
        }
        public DBConnectionInfo ConnectionInfo { get; set; }

        /// <summary>
        /// Type is left at default(DBProviderType); an empty DBConnectionInfo is created so that
        /// ConnectionInfo starts out non-null.
        /// </summary>
        public DBProvider()
        {
            this.ConnectionInfo = new DBConnectionInfo();
        }

        public DBProvider(DBProviderType type)
        {
            this.Type = type;
            this.ConnectionInfo = new DBConnectionInfo();
        }

        /// <summary>
        /// connectionInfo is stored as given and may be null; if this is the current provider,
        /// GetConnection() with no arguments then returns null.
        /// </summary>
        public DBProvider(DBProviderType type, DBConnectionInfo connectionInfo)
        {
            this.Type = type;
            this.ConnectionInfo = connectionInfo;
        }
    }

    /// <summary>
    /// Server engines read ServerName, DatabaseName, ArchiveDatabaseName, UserName and Password,
    /// while file engines read LocalDBPath, LocalArchiveDBPath and Password; the archive flag in
    /// GetConnectionString chooses between each pair.
    /// </summary>
    public class DBConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string ArchiveDatabaseName { get; set; }
        public string LocalDBPath { get; set; }
        public string LocalArchiveDBPath { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Read only in the MSSQL case: when true, integrated security is used and UserName and
        /// Password are left out of the string.
        /// </summary>
        public bool MSSQLUseWinAuth { get; set; }

        public DBConnectionInfo()
        {
        }
    }

    public static class DBHelpers 
    {
        /// <summary>
        /// Seconds are the finest unit, so fractional seconds and any time zone are dropped;
        /// pairing it with InvariantCulture keeps the separators fixed whatever the thread culture.
        /// </summary>
        private const string DB_DATETIME_FORMAT = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Shared by every overload that takes no explicit provider or connection info, including
        /// SetIdentitySeed and CleanLike, which read Type directly.
        /// </summary>
        public static DBProvider CurrentDBProvider { get; set; }
        /// <summary>
        /// Overwritten by each later failure that records it; these methods do not clear it on
        /// success, so it can be left over from an earlier call.
        /// </summary>
        public static Exception LastException { get; set; }

        // Get the current provider connection factory
        // or return null on error/provider issue
        private static DbProviderFactory GetFactory(DBProvider overrideCurrentProvider = null)
        {
            DbProviderFactory factory = null;
            DBProvider p = null;
            // An explicit provider takes precedence over CurrentDBProvider; with neither, null
            // comes back without anything being logged.
            if (overrideCurrentProvider == null) {
                if (DBHelpers.CurrentDBProvider == null)
                    return factory;
                p = DBHelpers.CurrentDBProvider;
            }
            else {
                p = overrideCurrentProvider;
            }

            try
            {
                // An unknown or unregistered name throws here; the error is logged and null is
                // returned, so callers test the factory for null.
                factory = DbProviderFactories.GetFactory(p.Name);
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetFactory()");
                factory = null;
            }
            return factory;
        }

        /// <summary>
        /// Gives a connection info whose only filled fields are the two local file paths read
        /// through RegistryManager, with "" passed as the default; all other fields stay null.
        /// </summary>
        internal static DBConnectionInfo GetSavedSQLCEPaths()
        {
            return new DBConnectionInfo() { 
                LocalDBPath = RegistryManager.GetValue(RegistryValue.LocalDBPath, "").ToString(),
                LocalArchiveDBPath = RegistryManager.GetValue(RegistryValue.LocalArchiveDBPath, "").ToString()
            };
        }

        // Get or return null
        public static DbConnection GetConnection(DBConnectionInfo connectionInfo = null, bool serverOnly = false, bool archive = false)
        {
            DbConnection conn = null;
            // With no argument, the current provider's info is used; if none is configured, null
            // is returned silently, with no log entry and LastException left as it was.
            if (connectionInfo == null) {
                if (DBHelpers.CurrentDBProvider == null || DBHelpers.CurrentDBProvider.ConnectionInfo == null)
                    return conn;
                connectionInfo = DBHelpers.CurrentDBProvider.ConnectionInfo;
            }

            try
            {
                // The factory always comes from CurrentDBProvider, even when connectionInfo was
                // passed in, and GetConnectionString below likewise uses the current provider's
                // Type to read that info.
                DbProviderFactory f = GetFactory();
                if (f == null)
                    throw new Exception("Line 139 Failed to create DbProviderFactory (" + DBHelpers.CurrentDBProvider.Name + ")");

                conn = f.CreateConnection();
                // GetConnectionString returns null for engines without a case and for MSSQL or
                // MySQL without a ServerName, so the connection has no usable string when Open is
                // reached.
                conn.ConnectionString = GetConnectionString(connInfo: connectionInfo, serverOnly: serverOnly, archive: archive);
                if (conn != null)
                    conn.Open();
            }
            catch (Exception ex)
            {
                // Any failure from the factory, the string or Open ends here, and the caller
                // receives null and must check for it before use.
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetConnection(connectionInfo, serverOnly, archive)");
                DBHelpers.LastException = ex;
                conn = null;
            }
            return conn;
        }
        
        // Used by SI_Provision to select either default or a custom connection string
        public static DbConnection GetConnection(DBProvider provider, out string errorMessage, bool archive = false)
        {
            // Unlike the first overload, the given provider drives both the factory and the
            // connection string, and the failure text also goes back through errorMessage.
            errorMessage = null;
            DbConnection conn = null;
            try
            {
                // When GetFactory returns null, this call throws a NullReferenceException, which
                // reaches the catch like any other failure.
                conn = GetFactory(provider).CreateConnection();
                conn.ConnectionString = GetConnectionString(provider.ConnectionInfo, false, archive, provider);
                if (conn != null)
                    conn.Open();
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetImportConnection(provider, archive)");
                errorMessage = ex.Message;
                DBHelpers.LastException = ex;
                // A connection that was created but failed to open is disposed before null is
                // returned.
                if (conn != null)
                    conn.Dispose();
                conn = null;
            }
            return conn;
        }
        
        /// <summary>
        /// Opens a 3.5 compact database file directly and bypasses both DBConnectionInfo and
        /// CurrentDBProvider; a null password concatenates as nothing and yields "Password=;".
        /// </summary>
        public static DbConnection GetSQLCompact35Connection(string dbFilePath, string password = null)
        {
            DbConnection conn = null;
            try
            {
                conn = GetFactory(new DBProvider(DBProviderType.MSSQLCompact35)).CreateConnection();
                conn.ConnectionString = "Data Source=" + dbFilePath + ";Password=" + password + ";Persist Security Info=True"; 
                if (conn != null)
                    conn.Open();
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetSQLCompact35Connection(dbFilePath, password)");
                DBHelpers.LastException = ex;
                if (conn != null)
                    conn.Dispose();
                conn = null;
            }
            return conn;
        }

        /// <summary>
        /// Same as the 3.5 variant but uses the 4.0 compact factory.
        /// </summary>
        public static DbConnection GetSQLCompact40Connection(string dbFilePath, string password = null)
        {
            DbConnection conn = null;
            try
            {
                conn = GetFactory(new DBProvider(DBProviderType.MSSQLCompact40)).CreateConnection();
                conn.ConnectionString = "Data Source=" + dbFilePath + ";Password=" + password + ";Persist Security Info=True";
                if (conn != null)
                    conn.Open();
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetSQLCompact40Connection(dbFilePath, password)");
                DBHelpers.LastException = ex;
                conn = null;
            }
            return conn;
        }
        
        /// <summary>
        /// Closes only a connection that is not already closed and does not dispose it, so the
        /// caller still owns the object; errors are logged and recorded, never thrown.
        /// </summary>
        public static void CloseConnection(DbConnection conn) 
        {
            try
            {
                if (conn != null && conn.State != ConnectionState.Closed) 
                    conn.Close(); 
            }
            catch (Exception ex) 
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "DBHelpers.CloseConnection(conn)");
            }
        }
        
        /// <summary>
        /// The override provider, when given, replaces CurrentDBProvider; exceptions such as a null
        /// provider or a null connInfo are logged and give null, the same result as an unsupported
        /// engine.
        /// </summary>
        private static string GetConnectionString(DBConnectionInfo connInfo, bool serverOnly = false, bool archive = false, DBProvider overrideCurrentProvider = null)
        {
            try
            {
                string cnn = null;

                DBProvider p = null;
                if (overrideCurrentProvider != null) {
                    p = overrideCurrentProvider;
                }
                else {
                    p = DBHelpers.CurrentDBProvider;
                }

                string file = null;
                switch (p.Type)
                {
                    case DBProviderType.Access:
                        // For file engines, archive picks LocalArchiveDBPath and otherwise
                        // LocalDBPath; serverOnly has no effect here.
                        file = archive ? connInfo.LocalArchiveDBPath : connInfo.LocalDBPath;
                        cnn = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;Data Source=" + file + ";Jet OLEDB:Database Password=" + connInfo.Password;                                
                        break;
                    case DBProviderType.MSSQLCompact35:
                    case DBProviderType.MSSQLCompact40:
                        file = archive ? connInfo.LocalArchiveDBPath : connInfo.LocalDBPath;
                        cnn = "Data Source=" + file + ";Password=" + connInfo.Password + ";Persist Security Info=True";
                        break;
                    case DBProviderType.MSSQL:
                        if (String.IsNullOrEmpty(connInfo.ServerName)) 
                            return null;
                            
                        // Example with ServerName "srv", WinAuth off, UserName "u", Password "p",
                        // DatabaseName "db" and serverOnly false: "Data Source=srv;Persist
                        // Security Info=False;User Id=u;Password=p;Initial
                        // Catalog=db;Pooling=True;MultipleActiveResultSets=True;".
                        cnn = "Data Source=" + connInfo.ServerName + ";Persist Security Info=False;";
                        if (connInfo.MSSQLUseWinAuth)
                            cnn += "Integrated Security=sspi";
                        else
                            cnn += "User Id=" + connInfo.UserName + ";Password=" + connInfo.Password;
                            
                        // serverOnly leaves out the catalog, so the connection targets the server
                        // alone; ServerConnected and SQLDatabaseExists rely on this to connect
                        // without naming a database.
                        if (!serverOnly)
                            cnn += ";Initial Catalog=" + (archive ? connInfo.ArchiveDatabaseName : connInfo.DatabaseName );
                            
                        cnn += ";Pooling=True;MultipleActiveResultSets=True;";
                        break;
                    case DBProviderType.MySQL:
                        if (String.IsNullOrEmpty(connInfo.ServerName)) 
                            return null;
                            
                        // MySQL has no integrated-auth branch, so the credentials are always
                        // included; with the values from the MSSQL example the result is
                        // "Server=srv;Uid=u;Password=p;Database=db".
                        cnn = "Server=" + connInfo.ServerName + ";Uid=" + connInfo.UserName  + ";Password=" +  connInfo.Password; 
                        if (!serverOnly)
                            cnn += ";Database=" + (archive ? connInfo.ArchiveDatabaseName : connInfo.DatabaseName );

                        break;
                    default:
                        return null;
                }

                return cnn;
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetConnectionString(connectionInfo, serverOnly, archive)");
                DBHelpers.LastException = ex;
                return null;
            }
        }

        /// <summary>
        /// CreateCommand runs outside the try, so a null conn throws to the caller instead of
        /// returning null; only the failures of the later property sets are caught.
        /// </summary>
        public static DbCommand GetCommand(DbConnection conn, CommandType type, string commandText = null, DbTransaction transaction = null)
        {
            DbCommand c = conn.CreateCommand();
            try
            {
                c.CommandType = type;
                c.CommandText = commandText;
                if (transaction != null)
                {
                    c.Transaction = transaction;
                }
                return c;
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetCommand(conn, type, commandText)");
                DBHelpers.LastException = ex;
                // The command created above is disposed before null is reported, so a null result
                // leaves nothing for the caller to clean up.
                c.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Extension method that creates the parameter through the command so that its type matches
        /// the provider; dbType defaults to String, so callers pass the real type for other values
        /// and can use the DBNullIf helpers below to make SQL NULL values.
        /// </summary>
        public static void AddParameterWithValue(this DbCommand command, string parameterName, object parameterValue, DbType dbType = DbType.String)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = dbType;
            parameter.Value = parameterValue;
            command.Parameters.Add(parameter);
        }
        
        /// <summary>
        /// Opens a serverOnly connection from the current settings and returns true only if it came
        /// back open; a null connection from GetConnection simply leaves the result false.
        /// </summary>
        public static bool ServerConnected()
        {
            bool isConnected = false;
            try
            {
                // A using block accepts null in C#, so only the State read needs the null check.
                using (DbConnection conn = GetConnection(serverOnly: true))
                {
                    if (conn != null) {
                        isConnected = conn.State == ConnectionState.Open;
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.ServerConnected()");
                isConnected = false;
            }
            return isConnected;
        }
        
        /// <summary>
        /// Counts rows in the server catalog that match the name over a server-only connection,
        /// passing the name as a parameter; only MSSQL and MySQL get a query text.
        /// </summary>
        public static bool SQLDatabaseExists(string databaseName)
        {
            bool exists = false;
            try
            {
                using(DbConnection conn = GetConnection(serverOnly: true))
                {
                    string sql = "";
                    if (DBHelpers.CurrentDBProvider.Type == DBProviderType.MSSQL) {
                        sql = "SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name=@DBName";
                    }
                    else if (DBHelpers.CurrentDBProvider.Type == DBProviderType.MySQL) {
                        sql = "SELECT COUNT(*) SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME=@DBName";
                    }

                    using(DbCommand comm = GetCommand(conn, CommandType.Text, sql))
                    {
                        comm.AddParameterWithValue("@DBName", databaseName, DbType.String);
                        // GetDataReader returns null on failure, so rdr.Read then throws and the
                        // outer catch turns that into false.
                        using(DbDataReader rdr = GetDataReader(comm))
                        {
                            // The count is read from column 0 as Int32, and any count above zero
                            // means the database exists.
                            if (rdr.Read()) 
                                exists = rdr.GetInt32(0) > 0;

                            rdr.Close();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.SQLDatabaseExists(databaseName)");
                exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Unlike ServerConnected, this includes the catalog, so it also tests that the database
        /// itself is reachable; a null connection throws at conn.State and ends as false.
        /// </summary>
        public static bool SQLDatabaseConnected()
        {
            bool isConnected = false;
            try
            {
                using (DbConnection conn = GetConnection())
                {
                    isConnected = conn.State == ConnectionState.Open;
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.SQLDatabaseConnected()");
                isConnected = false;
            }
            return isConnected;
        }
        
        /// <summary>
        /// Tests whether a table exists by running SELECT * against it; a successful ExecuteReader
        /// counts as found, and no rows are read.
        /// </summary>
        public static bool SQLTableExists(string tableName)
        {
            bool tableFound = false;
            try
            {
                using (DbConnection conn = GetConnection())
                {
                    string sql = "SELECT * FROM " + tableName;
                    using (DbCommand comm = GetCommand(conn, CommandType.Text, sql))
                    {
                        try
                        {
                            // With logError false, a missing table gives a null reader without a
                            // log entry, which leaves tableFound false.
                            DbDataReader reader = GetDataReader(comm, logError: false);
                            if (reader != null)
                            {
                                reader.Close();
                                tableFound = true;
                            }
                        }
                        catch (Exception)
                        {
                            LogsDA.WriteErrorLog(new Exception("Failed to read table '" + tableName + "'"), "DBHelpers.SQLTableExists(databaseName)");
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.SQLTableExists(databaseName)");
                tableFound = false;
            }
            return tableFound;
        }

        // Fill and return a dataset
        public static DataSet GetDataSet(DbCommand command, string tableName = null, bool logError = true, DBProvider provider = null)
        {
            // Without a tableName, Fill uses the adapter's default table naming; null is returned
            // on any failure, including a null factory.
            DataSet dataSet =  new DataSet();

            try
            {
                // A null provider makes GetFactory use CurrentDBProvider.
                DbDataAdapter dataAdapter = GetFactory(provider).CreateDataAdapter();
                dataAdapter.SelectCommand = command;

                if (!String.IsNullOrEmpty(tableName)) 
                    dataAdapter.Fill(dataSet, tableName);
                else
                    dataAdapter.Fill(dataSet);
            }
            catch (Exception ex) 
            {
                if (logError) LogsDA.WriteErrorLog(ex, "DBHelpers.GetDataSet(command, tableName)");
                dataSet = null;
            }
            return dataSet;
        }
        
        // Get a DbDataReader or return null on error
        public static DbDataReader GetDataReader(DbCommand command, bool logError = true)
        {
            try
            {
                // The caller owns the reader and must close it; no CommandBehavior is passed, so
                // closing the reader leaves the connection open.
                return command.ExecuteReader();
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;

                if (logError) LogsDA.WriteErrorLog(ex, "DBHelpers.GetDataReader(command) " + command.CommandText);
                return null;
            }
        }

        /// <summary>
        /// Builds an adapter whose insert, update and delete commands a CommandBuilder generates
        /// from the select; the builder needs key information from the select to make update and
        /// delete, and a failure there returns null.
        /// </summary>
        public static DbDataAdapter GetDataAdapter(DbCommand command)
        {
            DbDataAdapter da = null;
            try
            {
                DbProviderFactory f = GetFactory(null);
                da = f.CreateDataAdapter();
                da.SelectCommand = command;
                DbCommandBuilder dbCb = f.CreateCommandBuilder();
                dbCb.DataAdapter = da;
                da.InsertCommand = dbCb.GetInsertCommand();
                da.UpdateCommand = dbCb.GetUpdateCommand();
                da.DeleteCommand = dbCb.GetDeleteCommand();
                return da;
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetDataAdapter(command)");
                return null;
            }
        }

        /// <summary>
        /// Returns ExecuteNonQuery's affected-row count, or -99 on an exception, so that callers
        /// can tell a failure apart from the -1 some statements report.
        /// </summary>
        public static int ExecuteCmd(DbCommand command, bool logError = true)
        {
            int retVal = 0;
            try
            {
                retVal = command.ExecuteNonQuery();
                return retVal;
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                if (logError) LogsDA.WriteErrorLog(ex, "DBHelpers.ExecuteCmd()");
                retVal = -99;
                return retVal;
            }
        }
        
        public static int GetInsertID(DbCommand command, string tableName)
        {
            int insertedPK = 0;

            command.CommandText = "SELECT ID AS LastID FROM " + tableName + " WHERE ID = @@Identity;";
            try
            {
                object retVal = command.ExecuteScalar();
                if (retVal != null)
                    insertedPK = (int)retVal;
            }
            catch
            {
                insertedPK = -1;
            }

            return insertedPK;
        }

        /// <summary>
        /// Fills the whole result into a DataSet and counts the rows of its first table; 0 is
        /// returned both for an empty result and for a failure.
        /// </summary>
        public static int GetRecordCount(DbCommand cmd)
        {
            int recCount = 0;
            try
            {
                using (DataSet ds = GetDataSet(cmd))
                {
                    if (ds != null)
                        recCount = ds.Tables[0].Rows.Count;
                }
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetRecordCount(cmd)");
                recCount = 0;
            }
            return recCount;
        }

        /// <summary>
        /// The command is built first and disposed by the using even when the early return is
        /// taken; the MySQL check compares the connection's class name without regard to case, and
        /// a failed statement is only logged through ExecuteCmd.
        /// </summary>
        internal static void SetIdentityInsert(DbConnection conn, string tableName, bool state, DbTransaction trans = null)
        {
            using (DbCommand c = GetCommand(conn, CommandType.Text, transaction: trans))
            {
                if (conn.GetType().Name.ToLower() == "mysqlconnection")
                    return;

                var stateStr = state ? " ON" : " OFF";
                c.CommandText = "SET IDENTITY_INSERT " + tableName + stateStr;
                
                ExecuteCmd(c);
            }
        }

        /// <summary>
        /// The template is chosen by CurrentDBProvider, not by conn's type; for example MySQL with
        /// table "Orders" and seed 500 produces "ALTER TABLE Orders AUTO_INCREMENT = 500;".
        /// </summary>
        internal static void SetIdentitySeed(DbConnection conn, string tableName, int seed, DbTransaction trans = null)
        {
            using (DbCommand c = GetCommand(conn, CommandType.Text, transaction: trans))
            {
                switch (DBHelpers.CurrentDBProvider.Type)
                {
                    case DBProviderType.MSSQL:
                        c.CommandText = "DBCC CHECKIDENT('{0}', RESEED, {1});";
                        break;
                    case DBProviderType.MySQL:
                        c.CommandText = "ALTER TABLE {0} AUTO_INCREMENT = {1};";
                        break;
                    case DBProviderType.MSSQLCompact35:
                    case DBProviderType.MSSQLCompact40:
                        c.CommandText = "ALTER TABLE {0} ALTER COLUMN ID IDENTITY ({1},1);";
                        break;
                    case DBProviderType.Access:
                        c.CommandText = "ALTER TABLE {0} ALTER COLUMN ID COUNTER ({1},1);";
                        break;
                }
                // Fills {0} with the table name and {1} with the seed as text; neither value is
                // quoted or escaped.
                c.CommandText = String.Format(c.CommandText, tableName, seed.ToString());
                
                ExecuteCmd(c);
            }
        }


        /// <summary>
        /// recordsAffected holds the row count of the first table, or -99 (as ExecuteCmd) when the
        /// query or connection failed.
        /// </summary>
        public static DataTable GetDataTable(string sql, out int recordsAffected) 
        {
            recordsAffected = 0;
            DataTable dt = null;
            try
            {
                using (DbConnection cnn = GetConnection()) 
                {
                    using (DbCommand cmd = GetCommand(cnn, CommandType.Text, sql))
                    {
                        // Query errors are not logged, and failure is reported through a null
                        // result and -99.
                        DataSet ds = GetDataSet(cmd, logError: false);
                        if (ds != null) 
                        {
                            // Only the first table is returned; any further result sets from a
                            // batched statement are discarded.
                            dt = ds.Tables[0];
                            recordsAffected = dt.Rows.Count;
                        }
                        else
                        {
                            dt = null;
                            recordsAffected = -99;
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Reached for example when GetConnection returns null and CreateCommand then
                // throws inside GetCommand.
                LogsDA.WriteErrorLog(ex, "DBHelpers.GetDataTable(sql, recs)");
                dt = null;
                recordsAffected = -99;
            }
            return dt;
        }

        /// <summary>
        /// Returns the affected-row count, -99 from ExecuteCmd when the statement failed, or -1
        /// when the connection or command could not be set up; the connection is opened and
        /// disposed for each call.
        /// </summary>
        public static int ExecuteSQL(string sql) 
        {
            int rv = 0;
            try
            {
                using (DbConnection conn = GetConnection()) 
                {
                    using (DbCommand comm = GetCommand(conn, CommandType.Text, sql))
                    {
                        rv = ExecuteCmd(comm, false);
                    }
                }
            }
            catch (Exception ex) 
            {
                LogsDA.WriteErrorLog(ex, "DBHelpers.ExecuteSQL(sql, recs)");
                rv = -1;
            }
            return rv;
        }

        /// <summary>
        /// The column is looked up by name on each call; DBNull gives valueIfDBNull, while an
        /// unknown column or a non-string column is logged and gives "" instead.
        /// </summary>
        public static string ToString(this DbDataReader rdr, string columnName, string valueIfDBNull = null)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetString(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToString " + columnName);
                return string.Empty;
            }
        }

        /// <summary>
        /// The catch returns 0, not valueIfDBNull, so a missing column and a zero value look the
        /// same to the caller.
        /// </summary>
        public static int ToInt32(this DbDataReader rdr, string columnName, int valueIfDBNull = 0)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetInt32(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToInt32 " + columnName);
                return 0;
            }
        }

        /// <summary>
        /// Follows the Int32 pattern: DBNull gives valueIfDBNull, and an error gives 0.
        /// </summary>
        public static long ToInt64(this DbDataReader rdr, string columnName, long valueIfDBNull = 0)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetInt64(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToInt64 " + columnName);
                return 0;
            }
        }  

        public static byte ToByte(this DbDataReader rdr, string columnName, byte valueIfDBNull = 0)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetByte(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToByte " + columnName);
                return 0;
            }
        }

        /// <summary>
        /// As in the other getters, an error returns default(decimal) rather than valueIfDBNull.
        /// </summary>
        public static decimal ToDecimal(this DbDataReader rdr, string columnName, decimal valueIfDBNull = default(decimal))
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetDecimal(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToDecimal " + columnName);
                return default(decimal);
            }
        }

        public static float ToFloat(this DbDataReader rdr, string columnName, float valueIfDBNull = 0f)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetFloat(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToFloat " + columnName);
                return 0f;
            }
        }

        public static double ToDouble(this DbDataReader rdr, string columnName, double valueIfDBNull = 0d)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetDouble(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToDouble " + columnName);
                return 0d;
            }
        }

        /// <summary>
        /// Both DBNull and a read error give null, so the result cannot tell a NULL apart from a
        /// bad column.
        /// </summary>
        public static double? ToNullableDouble(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? (double?)null : rdr.GetDouble(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToNullableDouble " + columnName);
                return (double?)null;
            }
        }

        public static decimal? ToNullableDecimal(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? (decimal?)null : rdr.GetDecimal(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToNullableDecimal " + columnName);
                return (decimal?)null;
            }
        }

        /// <summary>
        /// DBNull maps to DateTime.MinValue, and DBNullIfMinDate and DBNullIfNull(DateTime?) map
        /// MinValue back to DBNull on writes, so a NULL survives a read and write round trip.
        /// </summary>
        public static DateTime ToDateTime(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? DateTime.MinValue : rdr.GetDateTime(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToDateTime " + columnName);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gives text rather than a DateTime, so the database engine parses the value from
        /// DB_DATETIME_FORMAT.
        /// </summary>
        public static string ToDBDateTimeFormat(this DateTime date)
        {
            return date.ToString(DBHelpers.DB_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// null becomes DBNull.Value, so the result can go straight into AddParameterWithValue.
        /// </summary>
        public static object ToDBDateTimeFormat(this DateTime? date)
        {
            if (!date.HasValue)  return DBNull.Value;
            return date.Value.ToString(DBHelpers.DB_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        public static DateTime? ToNullableDateTime(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? (DateTime?)null : rdr.GetDateTime(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToNullableDateTime " + columnName);
                return (DateTime?)null;
            }
        }

        public static bool ToBoolean(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? false : rdr.GetBoolean(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToBoolean " + columnName);
                return false;
            }
        }

        public static bool? ToNullableBoolean(this DbDataReader rdr, string columnName)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? (bool?)null : rdr.GetBoolean(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex) 
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToNullableBoolean " + columnName);
                return false;
            }
        }

        /// <summary>
        /// Returns the provider's raw value unconverted; because valueIfDBNull is a string, DBNull
        /// gives that string or null, while an error gives "".
        /// </summary>
        public static object ToObject(this DbDataReader rdr, string columnName, string valueIfDBNull = null)
        {
            try
            {
                return (rdr.IsDBNull(rdr.GetOrdinal(columnName)) ? valueIfDBNull : rdr.GetValue(rdr.GetOrdinal(columnName)));
            }
            catch (Exception ex)
            {
                DBHelpers.LastException = ex;
                LogsDA.WriteErrorLog(ex, "rdr.ToObject " + columnName);
                return string.Empty;
            }
        }

        public static object DBNullIfNull(this bool? value)
        {
            try
            {
                if (!value.HasValue) return DBNull.Value;
                return value;
            }
            catch 
            {
                return DBNull.Value;
            }
        }

        public static object DBNullIfNull(this DateTime? dateTime)
        {
            try
            {
                // Both null and DateTime.MinValue give DBNull, matching the MinValue placeholder
                // that ToDateTime returns.
                if (!dateTime.HasValue || dateTime == DateTime.MinValue) return DBNull.Value;
                return dateTime;
            }
            catch 
            {
                return DBNull.Value;
            }
        }

        public static object DBNullIfNull(this double? dblValue)
        {
            try
            {
                if (!dblValue.HasValue) return DBNull.Value;
                return dblValue;
            }
            catch 
            {
                return DBNull.Value;
            }
        }

        public static object DBNullIfNull(this decimal? value)
        {
            try
            {
                if (!value.HasValue) return DBNull.Value;
                return value;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Null and "" both become DBNull, so an empty string cannot be stored as such through this
        /// helper.
        /// </summary>
        public static object DBNullIfNullOrEmpty(this string str)
        {
            try
            {
                if (String.IsNullOrEmpty(str)) return DBNull.Value;
                return str;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        
        /// <summary>
        /// For example 5 gives a boxed 5 and 0 gives DBNull.Value; the byte and decimal overloads
        /// below follow the same rule.
        /// </summary>
        public static object DBNullIfZero(this int value)
        {
            try
            {
                if (value == 0) return DBNull.Value;
                return value;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        public static object DBNullIfZero(this byte value)
        {
            try
            {
                if (value == 0) return DBNull.Value;
                return value;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        public static object DBNullIfZero(this decimal value)
        {
            try
            {
                if (value == 0) return DBNull.Value;
                return value;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Inverse of ToDateTime's placeholder: MinValue becomes DBNull and any other date passes
        /// through boxed.
        /// </summary>
        public static object DBNullIfMinDate(this DateTime dateTime)
        {
            try
            {
                if (dateTime == DateTime.MinValue) return DBNull.Value;
                return dateTime;
            }
            catch
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Escapes LIKE wildcards per engine for a value passed as a parameter, so quotes are left
        /// as they are; other engines get it unchanged.
        /// </summary>
        public static string CleanLike(this string strLike)
        {
            // Reads CurrentDBProvider.Type, so a provider must be set before this is called.
            switch (DBHelpers.CurrentDBProvider.Type)
            {
                case DBProviderType.MySQL:
                    // Escape for LIKE clause but... http://stackoverflow.com/a/4698361/621029
                    strLike = strLike.Replace("\\", "\\\\");
                    // The backslash is doubled before % is escaped, so the backslashes added here
                    // are not doubled again; for example "a%b" becomes "a\%b", and "_" is left
                    // unchanged.
                    strLike = strLike.Replace("%", "\\%");
                    break;
                case DBProviderType.MSSQL:
                case DBProviderType.MSSQLCompact40:
                    //  http://msdn.microsoft.com/en-AU/library/aa337516.aspx
                    strLike = strLike.Replace("[", "[[]");
                    // "[" is replaced first so the brackets added around % and _ are not escaped
                    // again; for example "5%_[x" becomes "5[[]x", then "5[%]_[[]x", then
                    // "5[%][_][[]x".
                    strLike = strLike.Replace("%", "[%]");
                    strLike = strLike.Replace("_", "[_]");
                    break;
            }

            return strLike;
        }
    }
}
