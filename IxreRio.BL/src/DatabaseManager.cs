/*
 * Keeps the database connection settings in the registry and applies them to the shared
 * DBHelpers.CurrentDBProvider. The password is encrypted with AesEncryptor when saved and
 * decrypted when loaded. SetProvider should run before TestConnection, because TestConnection
 * reads the current provider without a null check. Building, resetting and importing are handed to
 * DatabaseBuilder and DatabaseMigrator. During ImportDatabase, the migrator's progress events are
 * relayed through this class's static events, and the handlers are attached only for that call.
 */
using Microsoft.Win32;
using IxreRio.BO;
using IxreRio.DA;
using Dalritro.Samples.RegistryManager;
using Gnosis.Logging;
using System;
using System.Data;
using System.Windows.Forms;
using Gnosis.Globalizer;

namespace IxreRio.BL
{
    public class DatabaseManager
    {
        #region Events

        public delegate void TableImportStartedHandler(string tableName, int recordCount);
        /// <summary>
        /// These static events fire only while ImportDatabase is running. They pass on the
        /// arguments from DatabaseMigrator's events unchanged.
        /// </summary>
        public static event TableImportStartedHandler TableImportStarted;

        public delegate void TableImportResultHandler(string tableName, bool result, int recordCount, Exception exception);
        public static event TableImportResultHandler TableImportCompleted;

        public delegate void ItemImportedHandler(int recordCount);
        public static event ItemImportedHandler ItemImported;

        #endregion

        #region Static
        /// <summary>
        /// Picks the provider for the given database type and loads the saved registry settings
        /// into it. A type with no case here leaves the previous provider in place, so the ConnectionInfo
        /// assignment after the switch then writes into that one, or fails when none was set.
        /// </summary>
        public static void SetProvider(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.MSSQL:
                    DBHelpers.CurrentDBProvider = new DBProvider(DBProviderType.MSSQL);
                    break;
                case DatabaseType.MySQL:
                    DBHelpers.CurrentDBProvider = new DBProvider(DBProviderType.MySQL);
                    break;
                case DatabaseType.Access:
                    DBHelpers.CurrentDBProvider = new DBProvider(DBProviderType.Access);
                    break;
                case DatabaseType.Local:
                    // Local selects the SQL Server Compact 4.0 provider, and ConnectionSaved
                    // checks it the same way as Access, by LocalDBPath alone.
                    DBHelpers.CurrentDBProvider = new DBProvider(DBProviderType.MSSQLCompact40);
                    break;
            }
            // The settings are read back from the registry, so a new provider sees values passed
            // to SaveConnectionInfo only after they were written there.
            DBHelpers.CurrentDBProvider.ConnectionInfo = GetSavedConnectionInfo();
		}

        /// <summary>
        /// Reports whether the saved settings are enough to connect with the given type. SQL Server and MySQL
        /// need server, database, user and password all non-empty. Access needs only the local
        /// file path. Any other type gives false.
        /// </summary>
        public static bool ConnectionSaved(DatabaseType databaseType)
        {
            // The registry is read on every call; nothing is cached between calls.
            DBConnectionInfo ci = GetSavedConnectionInfo();
            switch (databaseType)
            {
                case DatabaseType.MSSQL:
                case DatabaseType.MySQL:
                    return (!String.IsNullOrEmpty(ci.ServerName) &&
                            !String.IsNullOrEmpty(ci.DatabaseName) &&
                            !String.IsNullOrEmpty(ci.UserName) &&
                            !String.IsNullOrEmpty(ci.Password));
                case DatabaseType.Local:
                case DatabaseType.Access:
                    return (!String.IsNullOrEmpty(ci.LocalDBPath));
            }
            return false;
        }

        /// <summary>
        /// Every value is read with a default of "" (or "false"), so settings that were never saved
        /// give empty fields rather than nulls. A missing password decodes to zero bytes, and
        /// DecryptString returns an empty string for that.
        /// </summary>
        private static DBConnectionInfo GetSavedConnectionInfo()
        {
            DBConnectionInfo ci = new DBConnectionInfo();
            ci.ServerName = RegistryManager.GetValue(RegistryValue.DBServerName, "").ToString();
            ci.DatabaseName = RegistryManager.GetValue(RegistryValue.DBServerDBName, "").ToString();
            ci.LocalDBPath = RegistryManager.GetValue(RegistryValue.LocalDBPath, "").ToString();
            ci.LocalArchiveDBPath = RegistryManager.GetValue(RegistryValue.LocalArchiveDBPath, "").ToString();
            ci.UserName = RegistryManager.GetValue(RegistryValue.DBServerUserName, "").ToString();
            ci.Password = AesEncryptor.DecryptString(RegistryManager.GetValue(RegistryValue.DBPassword, "").ToString());
            ci.ArchiveDatabaseName = RegistryManager.GetValue(RegistryValue.DBServerArchiveDBName, "").ToString();
            ci.LocalArchiveDBPath = RegistryManager.GetValue(RegistryValue.LocalArchiveDBPath, "").ToString();
            // Convert.ToBoolean accepts "True" or "False" in any case, which matches the
            // bool.ToString text written by SaveConnectionInfo. Any other text throws a
            // FormatException.
            ci.MSSQLUseWinAuth = Convert.ToBoolean(RegistryManager.GetValue(RegistryValue.DBServerWinAuth, "false"));
                 
            return ci;
        }

        /// <summary>
        /// Builds the settings in memory with the plain password, so the live provider gets them
        /// without a read from the registry and a decrypt.
        /// </summary>
        private static DBConnectionInfo GetNewConnectionInfo(string serverName = "", string dbName = "", string localDBPath = "", string localArchiveDBPath = "", string archiveDBName = "", string userName = "", string password = "", bool useWinAuth = false)
        {
            return new DBConnectionInfo()
            {
                ServerName = serverName,
                DatabaseName = dbName,
                ArchiveDatabaseName = archiveDBName,
                LocalDBPath = localDBPath,
                LocalArchiveDBPath = localArchiveDBPath,
                UserName = userName,
                Password = password,
                MSSQLUseWinAuth = useWinAuth
            };
        }

        /// <summary>
        /// Every field is written, so any argument left out overwrites the stored value with "" or
        /// false rather than keeping the old one.
        /// </summary>
        public static bool SaveConnectionInfo(string serverName = "",
                                              string dbName = "",
                                              string localDBPath = "",
                                              string localArchiveDBPath = "",
                                              string archiveDBName = "",
                                              string userName = "",
                                              string password = "",
                                              bool useWinAuth = false)
        {
            RegistryManager.SetValue(RegistryValue.DBServerName, serverName, RegistryValueKind.String);
            RegistryManager.SetValue(RegistryValue.DBServerDBName, dbName, RegistryValueKind.String);
            RegistryManager.SetValue(RegistryValue.LocalDBPath, localDBPath, RegistryValueKind.String);
            RegistryManager.SetValue(RegistryValue.LocalArchiveDBPath, localArchiveDBPath, RegistryValueKind.String);
            RegistryManager.SetValue(RegistryValue.DBServerArchiveDBName, archiveDBName, RegistryValueKind.String);
            RegistryManager.SetValue(RegistryValue.DBServerUserName, userName, RegistryValueKind.String);
            // Even an empty password is stored as ciphertext: PKCS7 padding turns zero bytes into
            // one 16-byte block, which is 24 Base64 characters.
            RegistryManager.SetValue(RegistryValue.DBPassword, AesEncryptor.EncryptString(password), RegistryValueKind.String);
            // Stored as "True" or "False" and parsed back by GetSavedConnectionInfo.
            RegistryManager.SetValue(RegistryValue.DBServerWinAuth, useWinAuth.ToString(), RegistryValueKind.String);

            // With no provider set yet, only the registry changes; SetProvider loads these values
            // later.
            if (DBHelpers.CurrentDBProvider != null)
            { 
                DBHelpers.CurrentDBProvider.ConnectionInfo = GetNewConnectionInfo(serverName, dbName, localDBPath,  localArchiveDBPath, archiveDBName, userName, password, useWinAuth);
            }

            return true;
        }

        /// <summary>
        /// Each check runs only when the one before it passed, so the first false out value shows
        /// where the connection fails. Any provider other than SQL Server or MySQL reports all four as true
        /// without testing anything. CurrentDBProvider must already be set.
        /// </summary>
        public static bool TestConnection(out bool serverConnected, out bool serverDBExists, out bool serverDBConnected, out bool serverDBBuilt)
        {
            // The database name to check comes from the saved registry settings, not from the
            // provider's current ConnectionInfo.
            DBConnectionInfo ci = GetSavedConnectionInfo();

            if (DBHelpers.CurrentDBProvider.Type == DBProviderType.MSSQL ||
                DBHelpers.CurrentDBProvider.Type == DBProviderType.MySQL)
            {
                // Out parameters must be assigned on every path, so all four start false. Any
                // check that is skipped below then stays false.
                serverConnected = false;
                serverDBExists = false;
                serverDBConnected = false;
                serverDBBuilt = false;

                serverConnected = DBHelpers.ServerConnected();
                if (serverConnected) { serverDBExists = DBHelpers.SQLDatabaseExists(ci.DatabaseName); }
                if (serverDBExists) { serverDBConnected = DBHelpers.SQLDatabaseConnected(); }
                // The database counts as built only when a table named "settings" exists in it.
                if (serverDBConnected) { serverDBBuilt = DBHelpers.SQLTableExists("settings"); }
            }
            else // Access or SQL Server Compact (neither SQL Server nor MySQL)
            {
                serverConnected = true;
                serverDBExists = true;
                serverDBConnected = true;
                serverDBBuilt = true;
            }

            return (serverConnected && serverDBExists && serverDBConnected && serverDBBuilt);
        }

        public static bool BuildServerDB(DatabaseType databaseType, out string errorMsg)
        {
            errorMsg = null;
            return DatabaseBuilder.BuildServerDB(databaseType, out errorMsg);
        }

        public static bool ResetDatabases(DatabaseType databaseType, out string errorMsg)
        {
            errorMsg = null;
            return DatabaseMigrator.ResetDatabases(databaseType, out errorMsg);
        }

        #endregion

        public static bool DoDatabaseUpdates(Version currentAppVersion)
        {
            bool res = false;
            try
            {
                res = true;
            }
            catch (Exception ex)
            {
                LogManager.WriteErrorLog(ex, "DatabaseManager.DoDatabaseUpdates(currVersion)");
                res = false;
            }
            return res;
        }

        /// <summary>
        /// The path is chosen by the text's prefix. Text that starts with "select" in any case
        /// returns a DataTable, with recordsAffected filled by GetDataTable. Anything else returns
        /// null, with the count from DBHelpers.ExecuteSQL. For example, "  SELECT 1" with leading
        /// spaces, or a query opening with WITH, takes the non-query path. A null sql throws at
        /// StartsWith.
        /// </summary>
        public static DataTable ExecuteSQL(string sql, out int recordsAffected)
        {
            DataTable dt = null;
            recordsAffected = 0;
            if(sql.StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                dt = DBHelpers.GetDataTable(sql, out recordsAffected);
            }
            else
            {
                recordsAffected = DBHelpers.ExecuteSQL(sql);
            }
            return dt;
        }

        public static bool TestImportConnections(DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw, out string errorMessage)
        {
            errorMessage = null;
            return DatabaseMigrator.TestImportConnections(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw, out errorMessage);
        }

        public static int GetSampleCount(DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw)
        {
            return DatabaseMigrator.GetSampleCount(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw);
        }

        public static bool ImportDatabase(DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw, out string errorMessage)
        {
            // The handlers are attached before the import starts, so table progress reaches
            // subscribers of this class's events while the import runs.
            DatabaseMigrator.TableImportStarted += new DatabaseMigrator.TableImportStartedHandler(DatabaseMigrator_TableImportStarted);
            DatabaseMigrator.TableImportCompleted += new DatabaseMigrator.TableImportResultHandler(DatabaseMigrator_TableImportCompleted);
            DatabaseMigrator.ItemImported += new DatabaseMigrator.ItemImportedHandler(DatabaseMigrator_ItemImported);

            errorMessage = null;
            bool res = DatabaseMigrator.ImportDatabase(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw, out errorMessage);
            // After a failed import, the databases for the same type are reset. The reset's own
            // error is added to the import error rather than replacing it.
            if (!res)
            {
                //Reset databases if the import failed ...
                string resetErrorMessage = null;
                DatabaseMigrator.ResetDatabases(type, out resetErrorMessage);
                if (!String.IsNullOrEmpty(resetErrorMessage))
                {
                    // When the import gave no message, concatenation treats null as empty, so the
                    // result starts with the two line breaks.
                    errorMessage += "\r\n\r\n" + resetErrorMessage;
                }
            }

            // Removing the handlers after each call keeps repeated imports from stacking duplicate
            // relays.
            DatabaseMigrator.TableImportCompleted -= DatabaseMigrator_TableImportCompleted;
            DatabaseMigrator.TableImportStarted -= DatabaseMigrator_TableImportStarted;
            DatabaseMigrator.ItemImported -= DatabaseMigrator_ItemImported;
            return res;
        }

        /// <summary>
        /// Checking for null means an event with no subscribers is skipped rather than throwing.
        /// The three relay methods work the same way.
        /// </summary>
        private static void DatabaseMigrator_TableImportStarted(string tableName, int records)
        {
            if (TableImportStarted != null)
            {
                TableImportStarted(tableName, records);
            }
        }

        private static void DatabaseMigrator_TableImportCompleted(string tableName, bool result, int recordCount, Exception exception)
        {
            if (TableImportCompleted != null)
            {
                TableImportCompleted(tableName, result, recordCount, exception);
            }
        }

        private static void DatabaseMigrator_ItemImported(int recordCount)
        {
            if (ItemImported != null)
            {
                ItemImported(recordCount);
            }
        }

    }
}
