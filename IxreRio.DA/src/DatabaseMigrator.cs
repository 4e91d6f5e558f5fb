/*
 * Copies data from a source database, reached through a provider built from wizard arguments, into
 * the database that DBHelpers connects to by default, one table at a time, and reports progress
 * through three static events. Each public entry point rebuilds the static ImportProvider from its
 * arguments, and every private step reads that provider, so a step only works after one of those
 * entry points has run. ImportDatabase checks the source version, clears the target with
 * ResetDatabases, then runs one step per table in a fixed order. Each step reads source rows, maps
 * them to business objects, saves them inside one target transaction, commits, and raises
 * TableImportCompleted. Later steps find projects, locations, users and labels by name or path in
 * the target through lookup helpers that return 0 for not found and -1 on error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using IxreRio.BO;

namespace IxreRio.DA
{
	/// <summary>
	/// Every member is static. The import steps share data only through ImportProvider,
	/// DisposalReasonsExist, the three events and the rows that earlier steps have already written
	/// to the target.
	/// </summary>
	public class DatabaseMigrator
	{
		#region Public Properties
		/// <summary>
		/// Raised before each table with the expected row count. For some tables this is adjusted
		/// or fixed, not an exact source count.
		/// </summary>
		public delegate void TableImportStartedHandler(string tableName, int recordCount);
		/// <summary>
		/// Each step checks for a subscriber before it raises this event, so an import with no
		/// listener still runs. Company and Settings always announce 1, whatever the source holds.
		/// </summary>
		public static event TableImportStartedHandler TableImportStarted;

		/// <summary>
		/// Raised once per table. On failure the count is 0 and the exception is passed.
		/// </summary>
		public delegate void TableImportResultHandler(string tableName, bool result, int recordCount, Exception exception = null);
		/// <summary>
		/// Each table step raises this on success, and again with false from its catch block.
		/// CommitTransaction raises it with false when a commit throws, and the step then returns
		/// without raising it a second time.
		/// </summary>
		public static event TableImportResultHandler TableImportCompleted;

		/// <summary>
		/// Receives the running count within the current table, not an overall total.
		/// </summary>
		public delegate void ItemImportedHandler(int recordCount);
		/// <summary>
		/// Most steps raise this after each saved row. SampleFields raises it after each batch with
		/// a running total, MigrateFileLinks raises it with its own counter, and Archive never
		/// raises it.
		/// </summary>
		public static event ItemImportedHandler ItemImported;
		#endregion
		#region Private Properties
		/// <summary>
		/// Shared static state: every public entry point replaces it, and all private import steps
		/// read from it.
		/// </summary>
		private static DBProvider ImportProvider { get; set; }
		/// <summary>
		/// Reasons sets this to true when the source reasons table has any row, and Settings copies
		/// it into Config.RequireDisposalReason. Nothing in this class sets it back to false, so a
		/// true value lasts for the rest of the process.
		/// </summary>
		private static bool DisposalReasonsExist { get; set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// Also stores the provider in ImportProvider, which the later calls reuse.
		/// </summary>
		public static bool TestImportConnections(IxreRio.BO.DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw, out string errorMessage)
		{
			// The two flags start false and are set only from the connection state, so an
			// exception inside either using block leaves the method without an assigned result.
			bool resultMDB = false;
			bool resultArchive = false;
			errorMessage = null;
			// Gathers both failure texts, because the out parameter is reused by each connection
			// attempt.
			string totalError = null;

			// Every call replaces the shared provider, so a later GetSampleCount or ImportDatabase
			// call with different arguments points the steps at a different source.
			ImportProvider = GetImportProvider(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw);

			if (ImportProvider == null)
			{
				errorMessage = "Could not create DB provider.";
				return false;
			}

			#region Test Main Connection
			// The out parameter takes any error text from opening the source main database. The
			// using block closes the connection right after the state check, because this method
			// only tests whether it opens.
			using (DbConnection mainConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
			{
				// An open connection counts as success. A null or unopened connection means
				// failure, and the message comes from the same call.
				resultMDB = ((mainConn != null) && (mainConn.State == ConnectionState.Open)) ? true : false;

				if(!resultMDB)
				{
					// When both tests fail the result reads "Main database:", the main error, a
					// blank line, then "Archive database:" and the archive error.
					totalError = "Main database:" + Environment.NewLine +
						errorMessage + Environment.NewLine + Environment.NewLine;
				}
			}
			#endregion
			#region Test Archive Connection
			// This call overwrites errorMessage from the main test, so the main error is kept only
			// in totalError.
			using (DbConnection archConn = DBHelpers.GetConnection(ImportProvider, out errorMessage, true))
				{
				resultArchive = ((archConn != null) && (archConn.State == ConnectionState.Open)) ? true : false;

				if(!resultArchive)
				{
					// In C#, += on a null string treats null as empty, so when only the archive
					// fails the message begins with the archive heading.
					totalError += "Archive database:" + Environment.NewLine +
						errorMessage;
				}
			}
			#endregion

			// Stays null when both connections open, because totalError is only assigned on
			// failure.
			errorMessage = totalError;
			// Success needs both the main and the archive database to open. One open connection is
			// not enough.
			return (resultMDB && resultArchive);
		}
		/// <summary>
		/// Builds a source provider from the wizard arguments. Each database type reads only the
		/// arguments it needs: Access takes the two file paths and the password, while MSSQL and
		/// MySQL take the server, both database names, the user and the password.
		/// </summary>
		private static DBProvider GetImportProvider(IxreRio.BO.DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw)
		{
			// Any type without a case keeps this instance from the parameterless constructor, so
			// the method returns a provider object in every branch shown.
			DBProvider importProvider = new DBProvider();
			switch (type)
			{
				case IxreRio.BO.DatabaseType.Access:
					importProvider = new DBProvider(DBProviderType.Access);
					importProvider.ConnectionInfo.LocalDBPath = accessPath;
					importProvider.ConnectionInfo.LocalArchiveDBPath = accessArchivePath;
					importProvider.ConnectionInfo.Password = pw;
					break;
				case IxreRio.BO.DatabaseType.MSSQL:
					importProvider = new DBProvider(DBProviderType.MSSQL);
					importProvider.ConnectionInfo.ServerName = server;
					importProvider.ConnectionInfo.DatabaseName = maindb;
					importProvider.ConnectionInfo.ArchiveDatabaseName = archdb;
					importProvider.ConnectionInfo.UserName = un;
					importProvider.ConnectionInfo.Password = pw;
					// MSSQL sources are always reached with SQL Server authentication, using the
					// user name and password.
					importProvider.ConnectionInfo.MSSQLUseWinAuth = false;
					break;
				case IxreRio.BO.DatabaseType.MySQL:
					importProvider = new DBProvider(DBProviderType.MySQL);
					importProvider.ConnectionInfo.ServerName = server;
					importProvider.ConnectionInfo.DatabaseName = maindb;
					importProvider.ConnectionInfo.ArchiveDatabaseName = archdb;
					importProvider.ConnectionInfo.UserName = un;
					importProvider.ConnectionInfo.Password = pw;
					break;
				default:
					break;
			}
			return importProvider;
		}
		/// <summary>
		/// Clears the target, not the source, in one transaction: it deletes the table contents,
		/// reseeds identities for the current provider type, and reinserts default data. It then
		/// clears the target archive's history on a separate connection. It returns true only when
		/// the default data is added and the commit succeeds.
		/// </summary>
		public static bool ResetDatabases(IxreRio.BO.DatabaseType databaseType, out string errorMessage)
		{
			bool result = false;

			errorMessage = null;

			try
			{
				// The parameterless GetConnection opens the target database. ImportProvider plays
				// no part in the reset.
				using (DbConnection conn = DBHelpers.GetConnection())
				{
					using (DbTransaction trans = conn.BeginTransaction())
					{
						using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, null, trans))
						{
							int rows = 0;

							// rows holds the affected-row total of the delete batch. The identity
							// scripts that follow don't change it.
							rows = DatabaseBuilder.ExecuteScript(cmd, ClearTablesScript);

							// The reseed script is chosen from DBHelpers.CurrentDBProvider.Type. A
							// provider type with no case here, such as Access, keeps its identity
							// counters as they are.
							switch (DBHelpers.CurrentDBProvider.Type)
							{
								case DBProviderType.MSSQL:
									DatabaseBuilder.ExecuteScript(cmd, MSSQLResetIdentities);
									break;
								case DBProviderType.MySQL:
									DatabaseBuilder.ExecuteScript(cmd, MYSQLResetIdentities);
									break;
								case DBProviderType.MSSQLCompact35:
									DatabaseBuilder.ExecuteScript(cmd, MSSQLCEResetIdentities);
									break;
								default:
									break;
							}

							// MySQL reports 0 rows for the delete batch; count that as success.
							if ((DBHelpers.CurrentDBProvider.Type == DBProviderType.MySQL) && (rows == 0))
							{
								rows = 1;
							}

							// Example: on MSSQL, a batch that deletes 250 rows gives rows = 250
							// and goes on to add default data. A result of 0 goes to the else
							// branch and ends the reset.
							if (rows > 0)
							{
								#region Add default data
								// rows is reused as a status code from AddDefaultData, not as a
								// row count. Only SuccessWithDefaultData lets the reset continue
								// toward commit.
								rows = DatabaseBuilder.AddDefaultData(conn, trans, out errorMessage);

								if (rows == (int)DatabaseBuilder.SQLExecutionResult.SuccessWithDefaultData)
								{
									result = true;
								}
								else
								{
									// errorMessage keeps whatever AddDefaultData reported, and the
									// archive history is left untouched on this path.
									trans.Rollback();
									return false;
								}
								#endregion
							}
							else
							{
								// Zero rows means the script ran without deleting anything. A
								// negative value is treated as an execution failure and reported
								// from the last helper exception.
								if (rows == (int)DatabaseBuilder.SQLExecutionResult.Failed)
								{
									trans.Rollback();
									errorMessage = DBHelpers.LastException.Message;
									return false;
								}
								else
								{
									// Reached when a provider other than MySQL reports no deleted
									// rows and no failure code.
									trans.Rollback();
									errorMessage = "Database was not reset.";
									return false;
								}
							}
						}
						// Every other outcome inside the command block has already returned, so
						// result is true whenever this point is reached.
						if (result)
						{
							#region Commit
							try
							{
								trans.Commit();
							}
							catch (Exception tex)
							{
								// A failed commit is rolled back and logged, and the method
								// carries on to the archive clear before it returns false.
								trans.Rollback();
								errorMessage = tex.Message;
								LogsDA.WriteErrorLog(tex, "DatabaseMigrator.ResetDatabase.Commit()");
								result = false;
							}
							#endregion
						}
						else
						{
							trans.Rollback();
							result = false;
						}
					}
				}
				// The archive history is cleared on its own connection, outside the main
				// transaction. It still runs after a rollback on the main database.
				using (DbConnection archconn = DBHelpers.GetConnection(null, false, true))
				{
					// Unlike ClearTablesScript, this delete has no ID filter and runs on the
					// archive connection, outside any transaction.
					string sql = "DELETE FROM history;";
					using (DbCommand cmd = DBHelpers.GetCommand(archconn, CommandType.Text, sql))
					{
						// The number of rows deleted here doesn't affect the result, so an archive
						// with nothing to delete still allows a true return.
						DBHelpers.ExecuteCmd(cmd, true);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from the archive step, returns false with the
				// exception's message and logs it under the ResetDatabase name.
				errorMessage = ex.Message;
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.ResetDatabases()");
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns -1 only if no provider is built. Any count failure returns 0.
		/// </summary>
		public static int GetSampleCount(IxreRio.BO.DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw)
		{
			string errorMessage = null;
			// rc keeps 0 when counting fails, because GetRecordCount logs and swallows its own
			// errors.
			int rc = 0;
			// Like the other entry points, this replaces the shared ImportProvider that a
			// following ImportDatabase call rebuilds.
			ImportProvider = GetImportProvider(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw);

			if (ImportProvider == null)
			{
				errorMessage = "Could not create DB provider.";
				return -1;
			}

			// Any error text from opening the connection is discarded further down. A source that
			// can't be counted shows up only as a count of 0.
			using (DbConnection conn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
			{
				// Counts rows in the source main samples table through the provider just built.
				rc = GetRecordCount("samples", conn, ImportProvider);
			}

			errorMessage = null;

			return rc;
		}
		public static bool ImportDatabase(IxreRio.BO.DatabaseType type, string accessPath, string accessArchivePath, string server, string maindb, string archdb, string un, string pw, out string errorMessage)
		{
			// Set to null first, so the out parameter is assigned on every path, even before the
			// provider exists.
			errorMessage = null;

			// Builds the shared provider that every private step below reads. Nothing else passes
			// connection details to the steps.
			ImportProvider = GetImportProvider(type, accessPath, accessArchivePath, server, maindb, archdb, un, pw);

			if (ImportProvider == null)
			{
				errorMessage = "Could not create DB provider.";
				return false;
			}

			#region Check Source Version
			// Runs before ResetDatabases, so a source with the wrong major version is rejected
			// while the target is still untouched.
			if(!CheckSourceVersion(out errorMessage))
			{
				// The check's own message, which may end with the raw version in brackets, is
				// added under a fixed explanation and an "Error message:" heading.
				errorMessage = "Source database version check failed." + Environment.NewLine +
					"The Database Migration Wizard can only be used to migrate from Dalritro v3.x databases." +
					Environment.NewLine + Environment.NewLine + "Error message:" + Environment.NewLine + errorMessage;
				return false;
			}
			#endregion

			// Reset clears every target table, so nothing below may run unless the version check
			// and the reset both succeed. A failure partway leaves the target holding only the
			// tables migrated so far.
			if (!ResetDatabases(type, out errorMessage))
			{
				// Any message that ResetDatabases returned is kept after the fixed prefix.
				errorMessage = "Database reset failed with the error message:" + Environment.NewLine + errorMessage;
				return false;
			}

			// try to perform import
			errorMessage = null;

			// Order matters. Projects, locations, users and labels must be in the target first,
			// because later steps resolve their IDs by name or path in the target (alerts, audits,
			// project users, label elements, samples). Reasons must come before Settings, and
			// Projects before SampleTypes, whose permissions cross-join both tables.
			if (!Projects(out errorMessage)) { return false; }
			if (!Locations(out errorMessage)) { return false; }
			if (!Users(out errorMessage)) { return false; }
			// Audits resolves each audit's root location by path, so it runs after Locations.
			if (!Audits(out errorMessage)) { return false; }
			// AuditResults looks up auditlocations rows for the audits saved in the previous step,
			// so it must follow Audits.
			if (!AuditResults(out errorMessage)) { return false; }
			// Alerts resolves project titles, which Projects has already written.
			if (!Alerts(out errorMessage)) { return false; }
			if (!Company(out errorMessage)) { return false; }
			if (!FileLinks(out errorMessage)) { return false; }
			// SampleFields reads only source tables and project IDs taken straight from the
			// source, so it resolves nothing in the target.
			if (!SampleFields(out errorMessage)) { return false; }
			if (!Labels(out errorMessage)) { return false; }
			if (!LabelElements(out errorMessage)) { return false; }
			// MassUnits clears the target's units before it adds the source ones.
			if (!MassUnits(out errorMessage)) { return false; }
			if (!Messages(out errorMessage)) { return false; }
			// ProjectUsers needs both Users and Projects, because it resolves each pair by name.
			if (!ProjectUsers(out errorMessage)) { return false; }
			if (!Reasons(out errorMessage)) { return false; }
			if (!SampleTypes(out errorMessage)) { return false; }
			if (!Searches(out errorMessage)) { return false; }
			if (!Settings(out errorMessage)) { return false; }
			// Samples needs locations and projects already in the target. It stops on the first
			// sample whose location or project can't be resolved.
			if (!Samples(out errorMessage)) { return false; }
			// SampleHistory writes to the main target's history table. Archive below writes to the
			// target archive.
			if (!SampleHistory(out errorMessage)) { return false; }
			// Archive runs last, on its own target archive connection and transaction, so its
			// failure leaves every main table already committed.
			if (!Archive(out errorMessage)) { return false; }

			// Reached only when all 21 table steps have returned true.
			return true;
		}
		#endregion

		#region Private Properties
		private static string ClearTablesScript
		{
			// Deletes from 18 tables in one batch. ResetDatabases tests the combined affected-row
			// count, and history and samples are cleared first in the batch.
			get
			{
				// Clear all tables
				return "DELETE FROM history WHERE ID >= 0;" +
				"DELETE FROM samples WHERE ID >= 0;" +
				"DELETE FROM sampletypes WHERE ID >= 0;" +
				"DELETE FROM samplefields WHERE ID >= 0;" +
				"DELETE FROM projects WHERE ID >= 0;" +
				"DELETE FROM audits WHERE ID >= 0;" +
				"DELETE FROM locations WHERE ID >= 0;" +
				"DELETE FROM alerts WHERE ID >= 0;" +
				"DELETE FROM filelinks WHERE ID >= 0;" +
				"DELETE FROM labels WHERE ID >= 0;" +
				"DELETE FROM messages WHERE ID >= 0;" +
				"DELETE FROM reasons WHERE ID >= 0;" +
				"DELETE FROM searches WHERE ID >= 0;" +
				"DELETE FROM company WHERE ID >= 0;" +
				"DELETE FROM massunits WHERE ID >= 0;" +
				"DELETE FROM mobiletransactions WHERE ID >= 0;" +
				"DELETE FROM users WHERE ID >= 0;" +
				"DELETE FROM settings WHERE ID >= 0;";
			}
		}
		private static string MSSQLResetIdentities
		{
			// Applied only when the target provider is MSSQL. It resets the identity counters of
			// 22 tables with DBCC CHECKIDENT, and the seed values differ from table to table.
			get
			{
				return "DBCC CHECKIDENT('history', RESEED, 1);" +
				"DBCC CHECKIDENT('samples', RESEED, 1);" +
				"DBCC CHECKIDENT('sampletypes', RESEED, 1);" +
				"DBCC CHECKIDENT('sampletypepermissions', RESEED, 1);" +
				"DBCC CHECKIDENT('samplefields', RESEED, 0);" +
				"DBCC CHECKIDENT('userfieldcomboitems', RESEED, 1);" +
				"DBCC CHECKIDENT('projects', RESEED, 1);" +
				"DBCC CHECKIDENT('projectusers', RESEED, 1);" +
				"DBCC CHECKIDENT('locations', RESEED, 0);" +
				"DBCC CHECKIDENT('alerts', RESEED, 1);" +
				"DBCC CHECKIDENT('audits', RESEED, 1);" +
				"DBCC CHECKIDENT('auditlocations', RESEED, 1);" +
				"DBCC CHECKIDENT('auditresults', RESEED, 1);" +
				"DBCC CHECKIDENT('filelinks', RESEED, 1);" +
				"DBCC CHECKIDENT('labels', RESEED, 1);" +
				"DBCC CHECKIDENT('labelelements', RESEED, 1);" +
				"DBCC CHECKIDENT('messages', RESEED, 1);" +
				"DBCC CHECKIDENT('reasons', RESEED, 1);" +
				"DBCC CHECKIDENT('searches', RESEED, 1);" +
				"DBCC CHECKIDENT('massunits', RESEED, 0);" +
				"DBCC CHECKIDENT('mobiletransactions', RESEED, 1);" +
				"DBCC CHECKIDENT('users', RESEED, 0);";
			}
		}
		/// <summary>
		/// Seeds that don't start at 1 leave room for the rows the default data inserts.
		/// </summary>
		private static string MSSQLCEResetIdentities
		{
			// SQL Server Compact resets an identity with ALTER COLUMN ... IDENTITY (seed,
			// increment), so the next row inserted into each table gets the seed as its ID.
			get
			{
				// For MSSQLCE set the IDENTITY count one higher than our Main Data Seeder
				// so the samplefields list is correct and doesn't have a gap before the first
				// default entry

				return "ALTER TABLE history ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE samples ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE sampletypes ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE sampletypepermissions ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE samplefields ALTER COLUMN ID IDENTITY (39,1);" +
				"ALTER TABLE userfieldcomboitems ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE projects ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE projectusers ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE locations ALTER COLUMN ID IDENTITY (3,1);" +
				"ALTER TABLE alerts ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE audits ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE auditlocations ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE auditresults ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE filelinks ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE labels ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE labelelements ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE messages ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE reasons ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE searches ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE massunits ALTER COLUMN ID IDENTITY (6,1);" +
				"ALTER TABLE mobiletransactions ALTER COLUMN ID IDENTITY (1,1);" +
				"ALTER TABLE users ALTER COLUMN ID IDENTITY (2,1);";
			}
		}
		private static string MYSQLResetIdentities
		{
			// Used only for a MySQL target. Every one of the 22 tables has its AUTO_INCREMENT set
			// to 1, unlike the MSSQL and MSSQLCE scripts, which vary the value per table.
			get
			{
				return
				"ALTER TABLE history AUTO_INCREMENT = 1;" +
				"ALTER TABLE samples AUTO_INCREMENT = 1;" +
				"ALTER TABLE sampletypes AUTO_INCREMENT = 1;" +
				"ALTER TABLE sampletypepermissions AUTO_INCREMENT = 1;" +
				"ALTER TABLE samplefields AUTO_INCREMENT = 1;" +
				"ALTER TABLE userfieldcomboitems AUTO_INCREMENT = 1;" +
				"ALTER TABLE projects AUTO_INCREMENT = 1;" +
				"ALTER TABLE projectusers AUTO_INCREMENT = 1;" +
				"ALTER TABLE locations AUTO_INCREMENT = 1;" +
				"ALTER TABLE alerts AUTO_INCREMENT = 1;" +
				"ALTER TABLE audits AUTO_INCREMENT = 1;" +
				"ALTER TABLE auditlocations AUTO_INCREMENT = 1;" +
				"ALTER TABLE auditresults AUTO_INCREMENT = 1;" +
				"ALTER TABLE filelinks AUTO_INCREMENT = 1;" +
				"ALTER TABLE labels AUTO_INCREMENT = 1;" +
				"ALTER TABLE labelelements AUTO_INCREMENT = 1;" +
				"ALTER TABLE messages AUTO_INCREMENT = 1;" +
				"ALTER TABLE reasons AUTO_INCREMENT = 1;" +
				"ALTER TABLE searches AUTO_INCREMENT = 1;" +
				"ALTER TABLE massunits AUTO_INCREMENT = 1;" +
				"ALTER TABLE mobiletransactions AUTO_INCREMENT = 1;" +
				"ALTER TABLE users AUTO_INCREMENT = 1;";
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Reads the version string from source settings row 1 and passes only when its major part
		/// is 3. A missing row also passes. Example: "3.2.1" passes, while "4.0" fails with the
		/// message "Invalid source database version. (4.0)".
		/// </summary>
		private static bool CheckSourceVersion(out string errorMessage)
		{
			// Starts true, so only an explicit mismatch or an exception turns the result false.
			bool result = true;
			errorMessage = null;
			string version = null;

			try
			{
				// The source is reached through the shared ImportProvider, which ImportDatabase
				// has set just before this call.
				using (DbConnection conn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					string sql = "SELECT version FROM settings WHERE ID=1;";

					using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
					{
						DbDataReader reader = cmd.ExecuteReader();

						// If settings has no row with ID 1, the check passes and version stays
						// null.
						if (reader.Read())
						{
							// A NULL version column throws in GetString, and the catch turns that
							// into a failed check as well.
							version = reader.GetString(reader.GetOrdinal("version"));
							
							// A version string that System.Version can't parse throws, and the
							// catch turns that into a failed check.
							System.Version ver = new Version(version);

							// Only the major number is compared: "3.9.9" passes and "2.5" fails.
							if (ver.Major != 3)
							{
								errorMessage = "Invalid source database version.";
								result = false;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception text replaces any earlier message, and the version, if already
				// read, is added after it below.
				errorMessage = ex.Message;
				result = false;
			}

			// The raw version is appended to whatever message was set, including an empty one when
			// the check passed.
			if (!string.IsNullOrEmpty(version))
			{
				errorMessage = errorMessage + " (" + version + ")";
			}

			return result;
		}
		/// <summary>
		/// Shows the pattern most table steps share: count the source rows and raise
		/// TableImportStarted, open a target transaction, turn on identity insert so source IDs are
		/// kept, save row by row with ItemImported, then restore identity insert and the seed in
		/// finally, commit, and raise TableImportCompleted. Here every project also takes the
		/// source's dropdownedit flag and fixed box-grid field names.
		/// </summary>
		private static bool Projects(out string errorMessage)
		{
			string tableName = "projects";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				// The source connection stays open for the whole step, while the target connection
				// opens further in and commits first.
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					// Reads dropdownedit from source settings. Only the first row is used, and a
					// settings table with no rows leaves the flag false.
					string sql = "SELECT dropdownedit FROM settings";

					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						bool dropDownEdit = false;

						#region Get Dropdown Edit
						using (DbDataReader dbReader = DBHelpers.GetDataReader(importCmd, true))
						{
							if (dbReader.Read())
							{
								dropDownEdit = DBHelpers.ToBoolean(dbReader, "dropdownedit");
							}
						}
						#endregion

						// The same command is reused after the settings reader has been disposed
						// by its using block.
						importCmd.CommandText = "SELECT * FROM projects";

						using (DbDataReader dbReader = DBHelpers.GetDataReader(importCmd, true))
						{
							// Source reading and target writing use separate connections, so the
							// source reader stays open while projects are saved.
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										// Identity insert lets each project keep its source ID, so
										// rows that Alerts, ProjectUsers and Samples later find by
										// title carry the source numbering.
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (dbReader.Read())
										{
											Project project = new Project();

											project.Importing = true;
											project.ID = DBHelpers.ToInt32(dbReader, "ID", 0);
											project.Name = DBHelpers.ToString(dbReader, "projecttitle", null);
											project.SponsorName = DBHelpers.ToString(dbReader, "sponsorname", null);
											project.ContactName = DBHelpers.ToString(dbReader, "contact", null);
											project.Address1 = DBHelpers.ToString(dbReader, "add1", null);
											project.Address2 = DBHelpers.ToString(dbReader, "add2", null);
											project.Address3 = DBHelpers.ToString(dbReader, "add3", null);
											project.Town = DBHelpers.ToString(dbReader, "town", null);
											project.County = DBHelpers.ToString(dbReader, "county", null);
											project.Country = DBHelpers.ToString(dbReader, "country", null);
											project.Postcode = DBHelpers.ToString(dbReader, "postcode", null);
											project.TelNo = DBHelpers.ToString(dbReader, "tel", null);
											project.Notes = DBHelpers.ToString(dbReader, "notes", null);
											// Every migrated project gets the same two box-grid
											// field names, whatever it used in the source.
											project.BoxGridCellIDFieldName = "sublocation";
											project.BoxGridLinkFieldName = "samplenumber";
											// The single flag read above is copied into
											// DenyDropDownEdit for every project alike.
											project.DenyDropDownEdit = dropDownEdit;

											// A save result of 0 or less rolls back every project
											// saved so far. The finally block below still runs
											// while this return completes.
											if(ProjectDA.Save(project, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "ProjectDA.Save() failed.";
												return false;
											}

											recordCount++;
											// lastID tracks the highest ID seen, not the last one
											// read, so rows that arrive out of order still reseed
											// past every kept ID.
											lastID = Math.Max(lastID, project.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										// Runs even when the loop returns early or throws, so
										// identity insert is never left on. The seed is set just
										// above the highest ID read: with source IDs 3, 9, 5 the
										// next generated ID is 10. With no rows it is 1.
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									// The reader is closed before commit. The enclosing using
									// block would also dispose it afterwards.
									dbReader.Close();

									// When commit fails, CommitTransaction has already rolled back
									// and raised the completion event, so the step returns false
									// at once.
									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				// The full exception text, stack trace included, is returned here, unlike the
				// short fixed messages on the save-failure paths.
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					// Failure is reported with a count of 0, whatever was saved before the
					// exception.
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies source locations with their IDs. Every location is read into a list first. For
		/// each box-type location, column and row counts and their sequencing are then worked out
		/// from the source sublocations table before the location is inserted.
		/// </summary>
		private static bool Locations(out string errorMessage)
		{
			string tableName = "locations";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider) - 2; // skip root location & mobile location

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					// The ID > 2 filter matches the two rows taken off the start count above.
					string sql = "SELECT * FROM locations WHERE ID > 2;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								LocationList allLocations = new LocationList();

								#region Get all V3 locations
								// All locations are read into memory first and the reader is
								// closed. The same command is then reused for the sublocation
								// queries inside the loop.
								while (importReader.Read())
								{
									Location loc = new Location();

									loc.Importing = true;
									// Source IDs are kept, so paths stored elsewhere in the source
									// resolve to the same numbers in the target.
									loc.ID = DBHelpers.ToInt32(importReader, "ID", 0);
									loc.Name = DBHelpers.ToString(importReader, "location", null);
									// The full path is what audits, audit results and samples
									// later match on through GetLocationIDFromPath.
									loc.FullPath = DBHelpers.ToString(importReader, "longlocation", null);

									// A null parent leaves ParentID at its default.
									object parent = DBHelpers.ToObject(importReader, "parent", null);
									if (parent != null)
									{ loc.ParentID = Convert.ToInt32(parent); }

									// The source locationtype number is cast straight to
									// LocationType, so both sides must number the types the same
									// way.
									loc.Type = (LocationType)DBHelpers.ToInt32(importReader, "locationtype", 0);
									loc.Migrated = true;
	
									allLocations.Add(loc);
								}
								#endregion
								// The reader must be closed before the loop below runs new queries
								// on the same command.
								importReader.Close();

								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										foreach (Location loc in allLocations)
										{
											#region Box
											// Only boxes query sublocations. Every other location
											// type is inserted with its grid properties as read.
											if (loc.Type == LocationType.Box)
											{
												//Find this box's grid details
												importCmd.CommandText = "SELECT * FROM sublocations WHERE location=@FullPath ORDER BY location;";
												// Parameters are cleared on each pass, because the
												// command is reused for every box.
												importCmd.Parameters.Clear();
												DBHelpers.AddParameterWithValue(importCmd, "@FullPath", loc.FullPath, DbType.String);
												// ImportProvider is passed because this query runs
												// against the source database.
												DataSet sublocs = DBHelpers.GetDataSet(importCmd, null, true, ImportProvider);
												// A box whose sublocation query returns no table is
												// not inserted at all, and recordCount does not
												// count it.
												if ((sublocs == null) || (sublocs.Tables.Count == 0))
												{
													continue;
												}

												// A box whose sublocation table has no rows is still
												// inserted, with its grid properties left unset.
												if (sublocs.Tables[0].Rows.Count > 0)
												{
													DataTable grid = sublocs.Tables[0];
													// Only the first cell decides the layout for the
													// whole box.
													string firstXY = grid.Rows[0]["xy"].ToString();
													if (firstXY.Contains(":"))
													{
														//XY table is present
														string firstChar = firstXY.Substring(0, 1).ToUpper();
														// A letter as the first character of the first cell
														// means the XY values are keyed by letter, so those
														// cells are treated as one column group. The group
														// size gives the column count and the total divided
														// by it gives the row count, e.g. 96 cells with 12
														// starting "A" gives 12 columns and 8 rows.
														bool startsWithLetter = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(firstChar);
														// Cells keyed by letter give Numeric columns and
														// Alphabetic rows. Any other first character gives
														// Alphabetic columns and Numeric rows.
														loc.BoxColSequencing = startsWithLetter ? BoxDimensionSequencing.Numeric : BoxDimensionSequencing.Alphabetic;
														loc.BoxRowSequencing = (loc.BoxColSequencing == BoxDimensionSequencing.Numeric) ? BoxDimensionSequencing.Alphabetic : BoxDimensionSequencing.Numeric;
														// The filter is built by string concatenation inside
														// a DataTable expression, using the single
														// upper-cased first character.
														DataRow[] cols = grid.Select("xy Like '" + firstChar + "%'");
														loc.BoxColumns = cols.Length;
														// Integer division, so a grid that isn't a full
														// rectangle loses the remainder.
														loc.BoxRows = grid.Rows.Count / loc.BoxColumns;
													}
													else
													{
														//Use ColumnID
														string columnID = grid.Rows[0]["columnid"].ToString();
														// An empty columnid means the box is a single row
														// holding every cell.
														if (string.IsNullOrEmpty(columnID))
														{
															//No grid
															loc.BoxColumns = grid.Rows.Count;
															// Example: 24 cells with an empty first columnid
															// give 24 columns and one row, both numbered
															// numerically.
															loc.BoxRows = 1;
															loc.BoxColSequencing = BoxDimensionSequencing.Numeric;
															loc.BoxRowSequencing = BoxDimensionSequencing.Numeric;
														}
														else
														{
															loc.BoxColSequencing = BoxDimensionSequencing.Numeric;
															loc.BoxRowSequencing = BoxDimensionSequencing.Numeric;

															// Without XY values, the cells sharing the first
															// row's columnid form one column group and are used
															// the same way as the letter group above.
															DataRow[] cols = grid.Select("columnid = '" + columnID + "'");
															loc.BoxColumns = cols.Length;
															// Example: 100 cells with 10 sharing the first row's
															// columnid give 10 columns and 100 / 10 = 10 rows.
															loc.BoxRows = grid.Rows.Count / loc.BoxColumns;
														}
													}
												}
											}
											#endregion

											// Each location is inserted with its source ID, in the
											// order read from the source, through LocationDA
											// inside this transaction.
											if (LocationDA.Insert(loc, v4conn, trans) <= 0)
											{
												errorMessage = "LocationDA.Insert() failed.";
												return false;
											}

											recordCount++;
											// Boxes skipped by the continue above are left out of
											// both recordCount and lastID.
											lastID = Math.Max(lastID, loc.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										// Example: kept IDs 3 to 40 give a seed of 41. With every
										// row skipped, the seed becomes 1.
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Replaces every target user with the source users, keeping their IDs, stored passwords,
		/// password history, lock state and permission flags. The delete runs in the same
		/// transaction, so a failure restores the users that were there before.
		/// </summary>
		private static bool Users(out string errorMessage)
		{
			string tableName = "users";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider) - 1; // skip admin account

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					// Every source user is read, including the one left out of the start count, so
					// the final count can be one above the announced total.
					string sql = "SELECT * FROM users;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									#region Delete Current users
									// Zero deleted rows counts as failure, so this step relies on
									// the reset having seeded at least one user.
									if (DeleteUsers(v4conn, trans) <= 0)
									{
										trans.Rollback();
										errorMessage = "DatabaseMigrator.DeleteUsers() failed.";
										return false;
									}
									#endregion

									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (importReader.Read())
										{
											SystemUser user = new SystemUser();

											// Keeping source IDs lets ProjectUsers and other steps
											// find users by name and get the source numbering.
											user.ID = DBHelpers.ToInt32(importReader, "ID", 0);
											user.UserName = DBHelpers.ToString(importReader, "username", null);
											// The password value is copied exactly as stored in
											// the source. No conversion happens here.
											user.Password = DBHelpers.ToString(importReader, "userpassword", null);

											// A missing password-change date becomes today's date,
											// which restarts any password-age policy from the
											// migration day.
											DateTime? lastChanged = DBHelpers.ToNullableDateTime(importReader, "lastchanged");
											if (!lastChanged.HasValue)
											{
												// DateTime.Today is the current date at midnight,
												// with no time of day.
												user.LastPWChangeDate = DateTime.Today;
											}
											else
											{
												user.LastPWChangeDate = lastChanged.Value;
											}

											user.LockedOut = DBHelpers.ToBoolean(importReader, "lockedout");
											// The source deleted flag becomes Retired, so deleted
											// source users are kept as retired users, not dropped.
											user.Retired = DBHelpers.ToBoolean(importReader, "deleted");
											user.ForcePasswordChange = DBHelpers.ToBoolean(importReader, "forcechange");
											user.LoginAttempts = DBHelpers.ToInt32(importReader, "logonattempts", 0);
											// The five source history columns fill OldPasswords
											// indexes 0 to 4, so that array must already have at
											// least five slots.
											user.OldPasswords[0] = DBHelpers.ToString(importReader, "old1", null);
											user.OldPasswords[1] = DBHelpers.ToString(importReader, "old2", null);
											user.OldPasswords[2] = DBHelpers.ToString(importReader, "old3", null);
											user.OldPasswords[3] = DBHelpers.ToString(importReader, "old4", null);
											user.OldPasswords[4] = DBHelpers.ToString(importReader, "old5", null);
											user.CanAdmin = DBHelpers.ToBoolean(importReader, "canadmin");
											user.CanUsers = DBHelpers.ToBoolean(importReader, "canusers");
											user.CanProjects = DBHelpers.ToBoolean(importReader, "canprojects");
											user.CanSampleTypes = DBHelpers.ToBoolean(importReader, "cansampletypes");
											user.CanLocations = DBHelpers.ToBoolean(importReader, "canlocations");
											user.CanAddSamples = DBHelpers.ToBoolean(importReader, "canaddsamples");
											user.CanEditSamples = DBHelpers.ToBoolean(importReader, "caneditsamples");
											user.CanSplitSamples = DBHelpers.ToBoolean(importReader, "cansplitsamples");
											// The source retire permission maps to
											// CanRetireDispose, which covers both retiring and
											// disposing in the target.
											user.CanRetireDispose = DBHelpers.ToBoolean(importReader, "canretiresamples");
											user.CanBookOut = DBHelpers.ToBoolean(importReader, "canbookout");
											user.CanBookIn = DBHelpers.ToBoolean(importReader, "canbookin");
											user.CanMove = DBHelpers.ToBoolean(importReader, "canmove");
											user.CanPortable = DBHelpers.ToBoolean(importReader, "canportable");
											user.Importing = true;

											// A save result of 0 or less rolls back the delete as
											// well, because both run in this transaction.
											if (SecurityDA.SaveUser(user, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "SecurityDA.SaveUser() failed.";
												return false;
											}

											recordCount++;
											lastID = Math.Max(lastID, user.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										// Example: source users 1, 2 and 7 give a seed of 8.
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies audits with their source IDs. Each root location is found by full path in the
		/// target, and the root plus the locations LocationDA.GetChildren returns for it become the
		/// audit's locations.
		/// </summary>
		private static bool Audits(out string errorMessage)
		{
			string tableName = "audits";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM audits;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (importReader.Read())
										{
											Audit audit = new Audit();

											// Source IDs are kept so that auditdata rows, which
											// carry auditid, can find these audits in
											// AuditResults.
											audit.ID = DBHelpers.ToInt32(importReader, "ID", 0);
											audit.Description = DBHelpers.ToString(importReader, "description", null);
											audit.OpenedDateTime = DateTime.Now;
											// Only the full path is set on the root before lookup.
											// The ID is filled from the target on the next line.
											audit.RootLocation.FullPath = DBHelpers.ToString(importReader, "location", null);
											// The audit's root is resolved by path against the
											// locations already migrated. 0 means not found and -1
											// means lookup error, and both stop the whole import
											// below.
											audit.RootLocation.ID = GetLocationIDFromPath(audit.RootLocation.FullPath, v4conn, trans);
											audit.IncludeSubLocations = DBHelpers.ToBoolean(importReader, "includesubs");
											audit.LockSamples = DBHelpers.ToBoolean(importReader, "locksamples");

											// A null status throws on ToLower and fails the table.
											string status = DBHelpers.ToString(importReader, "status", null).ToLower();
											// Any status other than "open", in any case, becomes
											// Closed. Both opened and closed times are stamped
											// with the migration time because the source has none.
											audit.Status = (status == "open") ? AuditStatus.Open : AuditStatus.Closed;
											if (audit.Status == AuditStatus.Closed)
											{ audit.ClosedDateTime = DateTime.Now; }

											// The root goes into the location list first, ahead of
											// its children.
											audit.Locations.Add(audit.RootLocation);
											audit.Locations.AddRange(LocationDA.GetChildren(audit.RootLocation, true));
											audit.Importing = true;

											// The check comes after the child locations are
											// fetched. An unresolved root fails the step in the
											// else branch.
											if (audit.RootLocation.ID > 0)
											{
												if (AuditDA.Save(audit, v4conn, trans) <= 0)
												{
													trans.Rollback();
													errorMessage = "AuditDA.Save() failed.";
													return false;
												}

												recordCount++;
												lastID = Math.Max(lastID, audit.ID);

												if (ItemImported != null)
												{
													ItemImported(recordCount);
												}
											}
											else
											{
												// This return is inside the try, so the finally
												// block still resets identity insert and the seed,
												// but no commit follows.
												errorMessage = "Could not find audit root location.";
												return false;
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies source auditdata rows into audit results. Each row is linked to the
		/// auditlocations row for its audit and location in the target, and the sample, scan
		/// location, status, exception, time and user come from the source row. No identity insert
		/// is turned on for this table.
		/// </summary>
		private static bool AuditResults(out string errorMessage)
		{
			string tableName = "auditresults";
			errorMessage = null;
			int recordCount = 0;

			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount("auditdata", importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM auditdata;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										AuditDetail result = new AuditDetail();

										result.ID = DBHelpers.ToInt32(importReader, "ID", 0);
										result.SystemLocation = new Location();
										result.SystemLocation.FullPath = DBHelpers.ToString(importReader, "location", null);
										// The location is resolved against the target inside this
										// transaction, using the locations migrated earlier.
										result.SystemLocation.ID = GetLocationIDFromPath(result.SystemLocation.FullPath, v4conn, trans);

										// Only a lookup error (-1) excludes the row here. An
										// unfound path (0) continues to the audit-location lookup,
										// which then fails to match.
										if (result.SystemLocation.ID >= 0)
										{
											int auditID = DBHelpers.ToInt32(importReader, "auditid", 0);
											// The source auditid is used as is, which works
											// because Audits kept the source audit IDs.
											result.AuditLocationID = GetAuditLocationID(auditID, result.SystemLocation.ID, v4conn, trans);

											// Results are kept only when the audit already holds
											// this location. Rows with no match are skipped
											// silently and not counted.
											if (result.AuditLocationID > 0)
											{
												// A null sample number throws on Substring, which
												// fails the whole table through the catch.
												result.Sample.Number = DBHelpers.ToString(importReader, "samplenumber", null);
												// The sample ID is the sample number without its
												// first character, e.g. "S00000123" gives 123. A
												// number that doesn't fit this pattern throws and
												// fails the table.
												result.Sample.ID = Convert.ToInt32(result.Sample.Number.Substring(1));

												string scanLocation = DBHelpers.ToString(importReader, "scanlocation", null);
												if (!string.IsNullOrEmpty(scanLocation))
												{
													result.ActualLocation = new Location();
													result.ActualLocation.FullPath = scanLocation;
													// An empty scan location leaves ActualLocation
													// unset, and the result is still saved.
													result.ActualLocation.ID = GetLocationIDFromPath(result.ActualLocation.FullPath, v4conn, trans);
													// A scan location that can't be resolved skips the
													// result instead of failing the import.
													if (result.ActualLocation.ID < 0)
													{
														// location lookup failed; skip this result
														continue;
													}
												}

												// Any other checkinfo text leaves Status at its
												// default.
												switch (DBHelpers.ToString(importReader, "checkinfo", null))
												{
													// The match is exact and case-sensitive, so
													// "scanned" in lower case leaves Status at its
													// default.
													case "Not scanned":
														result.Status = AuditDetailStatus.NotScanned;
														break;
													case "Scanned":
														result.Status = AuditDetailStatus.Scanned;
														break;
												}

												switch (DBHelpers.ToString(importReader, "exception", null))
												{
													// Only "Location mismatch" maps to a real exception
													// value. Every other text clears the exception.
													case "Location mismatch":
														result.Exception = AuditException.LocationMismatch;
														break;
													// "Not in system" and unknown values both map to
													// None.
													case "Not in system":
														result.Exception = AuditException.None;
														break;
													case "OK":
														result.Exception = AuditException.None;
														break;
													default:
														result.Exception = AuditException.None;
														break;
												}

												// A missing scan time stays null.
												result.ScannedDateTime = DBHelpers.ToNullableDateTime(importReader, "datetime");
												result.ScannedUserName = DBHelpers.ToString(importReader, "technician", null);

												if (AuditDA.InsertResult(result, v4conn, trans) <= 0)
												{
													trans.Rollback();
													errorMessage = "AuditDA.InsertResult() failed.";
													return false;
												}

												// Counts only the results actually inserted, so
												// skipped rows make the final count lower than the
												// start count.
												recordCount++;

												if (ItemImported != null)
												{
													ItemImported(recordCount);
												}
											}
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies alerts with their source IDs. The alert type text, project title, sample number,
		/// date field index and one of three interval columns are mapped to the target model.
		/// </summary>
		private static bool Alerts(out string errorMessage)
		{
			string tableName = "alerts";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM alerts;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (importReader.Read())
										{
											Alert alert = new Alert();

											// Source IDs are kept, and lastID tracks the highest
											// one for the reseed below.
											alert.ID = DBHelpers.ToInt32(importReader, "ID", 0);
											alert.Name = DBHelpers.ToString(importReader, "alertname", null);
											// A null alerttype throws on ToLower and fails the
											// table. An unknown type leaves Type at its default.
											switch (DBHelpers.ToString(importReader, "alerttype", null).ToLower())
											{
												case "project":
													alert.Type = AlertType.Project;
													break;
												case "batch":
													alert.Type = AlertType.Batch;
													break;
												case "sample":
													alert.Type = AlertType.Sample;
													break;
											}
											// Only the name is set on the project object. The ID
											// comes from the target lookup next.
											alert.Project.Name = DBHelpers.ToString(importReader, "project", null);
											// A project name that isn't found gives 0 and is
											// stored as is. A lookup error gives -1.
											alert.ProjectID = GetProjectIDFromName(alert.Project.Name, v4conn, trans);
											// Project and ProjectID hold the same value, including
											// 0 or -1 when the lookup didn't find the title.
											alert.Project.ID = alert.ProjectID;
											// The batch number is copied as text. It isn't checked
											// against any batch.
											alert.BatchNumber = DBHelpers.ToString(importReader, "batchnumber", null);

											string sampNo = DBHelpers.ToString(importReader, "samplenumber", null);
											if (!string.IsNullOrEmpty(sampNo))
											{
												// Drops the leading character of the sample number,
												// as in the other steps. An empty number leaves
												// SampleID unset.
												alert.SampleID = Convert.ToInt32(sampNo.Substring(1));
											}

											string ufieldindex = DBHelpers.ToString(importReader, "userfieldindex", null);
											switch (ufieldindex)
											{
												// Index 19 and 20 are the two source date fields
												// user19 and user20. Any other index, including
												// null, falls back to date of entry.
												case "19":
													alert.DateFieldID = AlertDateField.User19;
													break;
												case "20":
													alert.DateFieldID = AlertDateField.User20;
													break;
												default:
													alert.DateFieldID = AlertDateField.IntroDateTime;
													break;
											}

											// A missing alert date stays null.
											alert.Date = DBHelpers.ToNullableDateTime(importReader, "alertdate");

											//Intervals
											string days = DBHelpers.ToString(importReader, "days", null);
											string months = DBHelpers.ToString(importReader, "months", null);
											string years = DBHelpers.ToString(importReader, "years", null);
											// Example: days empty, months "6" and years "1" give
											// Month with 6 intervals, and the years value is
											// ignored.
											alert.IntervalType = AlertIntervalType.None;
											// Only the first non-empty of days, months and years
											// is used. A non-numeric value throws and fails the
											// table.
											if (!string.IsNullOrEmpty(days))
											{
												alert.IntervalType = AlertIntervalType.Day;
												alert.Intervals = Convert.ToInt32(days);
											}
											else if (!string.IsNullOrEmpty(months))
											{
												alert.IntervalType = AlertIntervalType.Month;
												alert.Intervals = Convert.ToInt32(months);
											}
											else if (!string.IsNullOrEmpty(years))
											{
												alert.IntervalType = AlertIntervalType.Year;
												alert.Intervals = Convert.ToInt32(years);
											}

											alert.Importing = true;

											if (AlertDA.Save(alert, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "AlertDA.Save() failed.";
												return false;
											}

											recordCount++;
											lastID = Math.Max(lastID, alert.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies the first source company row into target company ID 1. The start event always
		/// announces one row.
		/// </summary>
		private static bool Company(out string errorMessage)
		{
			string tableName = "company";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, 1);
					}

					string sql = "SELECT * FROM company;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							// With no company row the target keeps the reset's data, and the
							// completion event reports 0 even though the start event announced 1.
							if (importReader.HasRows)
							{
								using (DbConnection v4conn = DBHelpers.GetConnection())
								{
									using (DbTransaction trans = v4conn.BeginTransaction())
									{
										if (importReader.Read())
										{
											// Only the first source row is used, and it is always
											// saved as ID 1.
											Company company = new Company()
											{
												ID = 1,
												Name = DBHelpers.ToString(importReader, "company", null),
												ContactName = DBHelpers.ToString(importReader, "contact", null),
												Address1 = DBHelpers.ToString(importReader, "add1", null),
												Address2 = DBHelpers.ToString(importReader, "add2", null),
												Address3 = DBHelpers.ToString(importReader, "add3", null),
												Town = DBHelpers.ToString(importReader, "town", null),
												County = DBHelpers.ToString(importReader, "county", null),
												Postcode = DBHelpers.ToString(importReader, "postcode", null),
												Telephone = DBHelpers.ToString(importReader, "tel", null)
											};

											// The company is saved with ID 1 through CompanyDA
											// inside this transaction.
											if (CompanyDA.Save(company, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "CompanyDA.Save() failed.";
												return false;
											}

											recordCount++;

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}

										// Closed before commit. Any rows after the first are never
										// read.
										importReader.Close();

										if (!CommitTransaction(trans, tableName, out errorMessage))
										{
											return false;
										}
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Reads sample links and batch links from two source tables into memory, then writes both
		/// through MigrateFileLinks in one target transaction. The start count covers both source
		/// tables in full, while recordCount counts only the links kept in memory.
		/// </summary>
		private static bool FileLinks(out string errorMessage)
		{
			string tableName = "filelinks";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection v3conn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount("samplelinks", v3conn, ImportProvider) + GetRecordCount("batchlinks", v3conn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM samplelinks;";
					using (DbCommand v3cmd = DBHelpers.GetCommand(v3conn, CommandType.Text, sql))
					{
						FileLinkList sampleFiles = new FileLinkList();
						FileLinkList batchFiles = new FileLinkList();

						using (DbDataReader v3reader = DBHelpers.GetDataReader(v3cmd, true))
						{
							if (v3reader.HasRows)
							{
								while (v3reader.Read())
								{
									FileLink link = new FileLink();

									// The source ID is read, but MigrateFileLinks inserts without
									// an ID column, so the target assigns new ones.
									link.ID = DBHelpers.ToInt32(v3reader, "ID", 0);
									string sampNo = DBHelpers.ToString(v3reader, "samplenumber", null);

									if (!string.IsNullOrEmpty(sampNo))
									{
										int n = 0;
										// The sample ID is the number without its leading
										// character. Non-numeric remainders skip the link.
										if (int.TryParse(sampNo.Substring(1), out n))
										{
											link.SampleID = n;
											// Only sample links with both a numeric sample number
											// and a path are kept.
											link.FilePath = DBHelpers.ToString(v3reader, "link", null);
											if (!string.IsNullOrEmpty(link.FilePath))
											{
												sampleFiles.Add(link);
												recordCount++;
											}
										}
									}
								}
								v3reader.Close();
							}
						}

						// The same command is reused after the sample-link reader has been
						// disposed.
						v3cmd.CommandText = "SELECT * FROM batchlinks;";

						using (DbDataReader v3reader = DBHelpers.GetDataReader(v3cmd, true))
						{
							if (v3reader.HasRows)
							{
								while (v3reader.Read())
								{
									FileLink link = new FileLink();

									link.ID = DBHelpers.ToInt32(v3reader, "ID", 0);
									link.BatchNumber = DBHelpers.ToString(v3reader, "batchnumber", null);
									link.FilePath = DBHelpers.ToString(v3reader, "link", null);
									// Batch links are kept even with an empty path or batch
									// number.
									batchFiles.Add(link);
									recordCount++;
								}
								v3reader.Close();
							}
						}

						// The target connection opens only after both lists are complete, so no
						// source reader is open during the writes.
						using (DbConnection v4conn = DBHelpers.GetConnection())
						{
							using (DbTransaction trans = v4conn.BeginTransaction())
							{
								// MigrateFileLinks raises ItemImported with its own running count,
								// so listeners see each link counted twice over the step.
								if (!MigrateFileLinks(sampleFiles, batchFiles, v4conn, trans))
								{
									trans.Rollback();
									errorMessage = "MigrateFileLinks() failed.";
									return false;
								}

								if (!CommitTransaction(trans, tableName, out errorMessage))
								{
									return false;
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Builds two lists from the source: default columns from defaultcolumns and per-project
		/// columns from columns joined with userfields. Both get target captions and column names.
		/// The defaults are saved through SampleFieldDA.Save, and the project fields with their
		/// dropdown items through AddSampleFields, all in one transaction.
		/// </summary>
		private static bool SampleFields(out string errorMessage)
		{
			string tableName = "samplefields";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				SampleFieldList masterList = new SampleFieldList();
				SampleFieldList projectList = new SampleFieldList();

				using (DbConnection dbConnection = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount("columns", dbConnection, ImportProvider) + 38;

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM defaultcolumns ORDER BY ID;";
					using (DbCommand cmd = DBHelpers.GetCommand(dbConnection, CommandType.Text, sql))
					{
						using (DbDataReader reader = DBHelpers.GetDataReader(cmd, true))
						{
							while (reader.Read())
							{
								SampleField field = new SampleField();
								// The source ID is set on each default field before the list goes
								// to SampleFieldDA.Save.
								field.ID = DBHelpers.ToInt32(reader, "ID", 0);
								// Project ID 0 marks the default column set that applies to all
								// projects.
								field.ProjectID = 0;
								// Column names go through GetNewSQLColumnName, so a source name
								// such as "location" becomes "longlocation".
								field.SQLColumnName = GetNewSQLColumnName(DBHelpers.ToString(reader, "colname", null));
								field.DisplayName = DBHelpers.ToString(reader, "colcaption", null);

								// Source captions are renamed to the target's wording. The same
								// renames are applied to project columns below and must stay in
								// step with them.
								if ((field.DisplayName.ToLower() == "sublocation") || (field.DisplayName.ToLower() == "sub location"))
								{ field.DisplayName = "Sub-location"; }

								// Example: "MASS" and "Mass" both become "Amount", because the
								// test runs on the lower-cased caption.
								if (field.DisplayName.ToLower() == "mass")
								{ field.DisplayName = "Amount"; }

								if (field.DisplayName.ToLower() == "measurement")
								{ field.DisplayName = "Unit of Measurement"; }

								// The display order is copied from the source as is.
								field.DisplayOrderIndex = DBHelpers.ToInt32(reader, "colorder", 0);
								field.ShowInList = DBHelpers.ToBoolean(reader, "colshow");
								masterList.Add(field);
							}
							reader.Close();
						}

						// The join matches on both column name and project, so the mandatory flag
						// comes from the userfields row of the same project.
						cmd.CommandText = "SELECT columns.*, userfields.mandatory FROM columns LEFT OUTER JOIN userfields ON columns.colname = userfields.fieldname AND columns.projectid = userfields.projectid ORDER BY columns.ID;";
						
						using (DbDataReader reader = DBHelpers.GetDataReader(cmd, true))
						{
							while (reader.Read())
							{
								SampleField field = new SampleField();
								field.ID = DBHelpers.ToInt32(reader, "ID", 0);
								// Project IDs are copied from the source unchanged, which matches
								// the target because Projects kept the source IDs.
								field.ProjectID = DBHelpers.ToInt32(reader, "projectid", 0);
								field.DisplayName = DBHelpers.ToString(reader, "colcaption", null);

								if ((field.DisplayName.ToLower() == "sublocation") || (field.DisplayName.ToLower() == "sub location"))
								{ field.DisplayName = "Sub-location"; }

								if (field.DisplayName.ToLower() == "mass")
								{ field.DisplayName = "Amount"; }

								if (field.DisplayName.ToLower() == "measurement")
								{ field.DisplayName = "Unit of Measurement"; }

								field.DisplayOrderIndex = DBHelpers.ToInt32(reader, "colorder", 0);
								field.SQLColumnName = GetNewSQLColumnName(DBHelpers.ToString(reader, "colname", null));
								// Project fields also get ColumnName set to the mapped name, which
								// the default fields don't set.
								field.ColumnName = field.SQLColumnName;
								field.ShowInList = DBHelpers.ToBoolean(reader, "colshow");
								// A user field counts as in use only when the source showed it in
								// the list.
								field.UserFieldInUse = field.IsUserField && field.ShowInList;
								field.UserFieldMandatory = false;

								// With the LEFT OUTER JOIN, a column without a matching userfields
								// row yields null here, and the field then stays not mandatory.
								bool? isMandatory = DBHelpers.ToNullableBoolean(reader, "mandatory");

								if (isMandatory != null)
								{ field.UserFieldMandatory = Convert.ToBoolean(isMandatory); }

								projectList.Add(field);
							}
							reader.Close();
						}

						// Dropdown items are fetched per field after the columns reader has
						// closed, because this command runs once for each user field.
						cmd.CommandText = "SELECT ddtext FROM dropdown WHERE projectid=@PID AND ddindex=@DDI";

						foreach (SampleField usrField in projectList)
						{
							if (usrField.IsUserField)
							{
								//Get all combo items
								int ddIndex = Convert.ToInt32(usrField.SQLColumnName.Substring(4));
								// Only fields with an index of 10 or less look up dropdown items,
								// so a field such as "user12" gets none.
								if (ddIndex <= 10)
								{
									cmd.Parameters.Clear();
									DBHelpers.AddParameterWithValue(cmd, "@PID", usrField.ProjectID, DbType.String);
									DBHelpers.AddParameterWithValue(cmd, "@DDI", ddIndex, DbType.String);

									using (DbDataReader reader = DBHelpers.GetDataReader(cmd, true))
									{
										while (reader.Read())
										{
											string item = DBHelpers.ToString(reader, "ddtext", null);
											if (!string.IsNullOrEmpty(item))
											{
												// Empty dropdown entries are dropped, and the rest
												// keep the order the query returns them in.
												usrField.UserFieldComboItems.Add(item);
											}
										}
									}
								}
							}
						}
					}

					using (DbConnection v4conn = DBHelpers.GetConnection())
					{
						using (DbTransaction trans = v4conn.BeginTransaction())
						{
							// Zero saved rows fails the step. The project fields are inserted only
							// after the defaults are saved, in the same transaction.
							if (SampleFieldDA.Save(masterList, v4conn, trans) <= 0)
							{
								trans.Rollback();
								errorMessage = "SampleFieldDA.Save() failed.";
								return false;
							}

							// Adds the list size, not the number of rows the save reported.
							recordCount += masterList.Count;

							if (ItemImported != null)
							{
								ItemImported(recordCount);
							}
							
							// Sources without project columns skip the insert. An empty list would
							// return 0, and the check would read that as failure.
							if(projectList.Count>0)
							{
								if (AddSampleFields(projectList, v4conn, trans) <= 0)
								{
									trans.Rollback();
									errorMessage = "DatabaseMigrator.AddSampleFields(project) failed.";
									return false;
								}
								
								// Project fields are counted by list size, even though
								// AddSampleFields returns how many inserts succeeded.
								recordCount += projectList.Count;
							}

							if (ItemImported != null)
							{
								ItemImported(recordCount);
							}

							if (!CommitTransaction(trans, tableName, out errorMessage))
							{
								return false;
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies label definitions with their source IDs, type and sizes. Element rows are added
		/// afterwards by LabelElements, which finds these labels by name.
		/// </summary>
		private static bool Labels(out string errorMessage)
		{
			string tableName = "labels";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM labels;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (importReader.Read())
										{
											DalritroLabel label = new DalritroLabel();

											// Source IDs are kept, and lastID tracks the highest
											// one for the reseed in the finally block.
											label.ID = DBHelpers.ToInt32(importReader, "ID", 0);
											label.Name = DBHelpers.ToString(importReader, "labelname", null);
											
											// Read as an object so that a NULL type can be told
											// apart from a text value.
											object oType = DBHelpers.ToObject(importReader, "labeltype", null);
											// A null label type defaults to Sample. Any value
											// other than "sample" becomes Location.
											if (oType == null)
											{ label.Type = LabelType.Sample; }
											else
											{ label.Type = ((oType.ToString().ToLower() == "sample") ? LabelType.Sample : LabelType.Location); }

											// Width and height go into the millimetre properties
											// as read. Across becomes the column count and gap the
											// space between columns.
											label.WidthMM = DBHelpers.ToInt32(importReader, "width", 0);
											label.HeightMM = DBHelpers.ToInt32(importReader, "height", 0);
											label.Columns = DBHelpers.ToInt32(importReader, "across", 0);
											label.ColumnGap = DBHelpers.ToInt32(importReader, "gap", 0);
											label.HorizontalOffset = DBHelpers.ToInt32(importReader, "offseth", 0);
											label.VerticalOffset = DBHelpers.ToInt32(importReader, "offsetv", 0);
											label.Importing = true;

											if (LabelDA.Save(label, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "LabelDA.Save() failed.";
												return false;
											}

											recordCount++;
											lastID = Math.Max(lastID, label.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										// Example: source labels 2, 5 and 9 give a seed of 10.
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies label elements and links each one to a migrated label by name. Element IDs are
		/// not kept, and empty fixed data is replaced with placeholder text based on the label's
		/// type.
		/// </summary>
		private static bool LabelElements(out string errorMessage)
		{
			string tableName = "labelelements";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM labelelements;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										LabelElement element = new LabelElement();
										// ID is set to 0 and no identity insert is turned on here,
										// so source element IDs are not carried over.
										element.ID = 0;

										string labelName = DBHelpers.ToString(importReader, "labelname", null);
										// Elements are linked by label name to the labels migrated
										// just before. Names that aren't found are skipped
										// silently.
										element.Label.ID = GetLabelIDFromName(labelName, v4conn, trans);

										if (element.Label.ID > 0)
										{
											// The full label is reloaded so that its Type can
											// choose the placeholder text below.
											element.Label = LabelDA.GetSingle(element.Label.ID, v4conn, trans);

											// A null elementtype throws on ToLower. Unknown types
											// leave Type at its default.
											switch (DBHelpers.ToString(importReader, "elementtype", null).ToLower())
											{
												case "code128":
													element.Type = LabelElementType.OneDBarcode;
													break;
												case "matrix":
													element.Type = LabelElementType.TwoDBarcode;
													break;
												case "label":
													element.Type = LabelElementType.Text;
													break;
											}

											// The x and y values become Left and Top.
											element.Left = DBHelpers.ToInt32(importReader, "x", 0);
											element.Top = DBHelpers.ToInt32(importReader, "y", 0);

											int rotation = DBHelpers.ToInt32(importReader, "rotation", 0);
											// Only 90 degrees is carried over. Every other angle
											// becomes no rotation.
											element.Rotation = (rotation == 90) ? RotationDegrees.Ninety : RotationDegrees.Zero;
											
											element.PointSize = DBHelpers.ToInt32(importReader, "pointsize", 0);
											// Height is read as an integer and widened to double.
											element.Height = (double)DBHelpers.ToInt32(importReader, "height", 0);
											element.Font = DBHelpers.ToString(importReader, "font", null);
											// The fixed data is read before the placeholder rules
											// below and is replaced only when empty.
											element.Data = DBHelpers.ToString(importReader, "fixeddata", null);

											element.DataFieldName = DBHelpers.ToString(importReader, "datafield", null);
											if (!string.IsNullOrEmpty(element.DataFieldName))
											{
												// Lower-casing lets the data field name compare
												// equal to "samplenumber" and "locationid" below.
												element.DataFieldName = element.DataFieldName.ToLower();
											}

											if (element.Label.Type == LabelType.Sample)
											{
												// Empty fixed data gets placeholder text: an example
												// sample or location number when the element shows
												// that field, otherwise "SAMPLE_DATA".
												if (string.IsNullOrEmpty(element.Data))
												{
													element.Data = (element.DataFieldName == "samplenumber") ? "S00000001" : "SAMPLE_DATA";
												}
											}
											else
											{
												if (string.IsNullOrEmpty(element.Data))
												{
													element.Data = (element.DataFieldName == "locationid") ? "L00000001" : "SAMPLE_DATA";
												}
											}

											// Human-readable text is turned off for every migrated
											// element.
											element.ShowHumanReadable = false;


											// Saved with the label loaded above, inside this
											// transaction.
											if (LabelDA.SaveElement(element, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "LabelDA.SaveElement() failed.";
												return false;
											}

											recordCount++;

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Replaces the target's units of measurement with the source units, added by name.
		/// </summary>
		private static bool MassUnits(out string errorMessage)
		{
			string tableName = "massunits";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM massunits;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									#region Delete Current UOM's
									//Main DB UOM's preset during Main Data Seeding
									DeleteUOMs(v4conn, trans);
									#endregion

									while (importReader.Read())
									{
										AmountUnit massUnit = new AmountUnit();

										massUnit.ID = DBHelpers.ToInt32(importReader, "ID", 0);
										massUnit.Name = DBHelpers.ToString(importReader, "unit", null);

										// Units are added by name, so the target assigns new IDs
										// and the source IDs are not kept.
										if (AmountUnitDA.Add(massUnit.Name, v4conn, trans) <= 0)
										{
											trans.Rollback();
											errorMessage = "AmountUnitDA.Add() failed.";
											return false;
										}

										recordCount++;

										if (ItemImported != null)
										{
											ItemImported(recordCount);
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies messages in source order and saves each one through SaveMessage. The send time,
		/// sender, recipient, body and read flag come from the source row.
		/// </summary>
		private static bool Messages(out string errorMessage)
		{
			string tableName = "messages";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM messages;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										DalritroMessage message = new DalritroMessage();

										// The source ID is set on the object, but the insert in
										// SaveMessage has no ID column.
										message.ID = DBHelpers.ToInt32(importReader, "ID", 0);

										DateTime? datetime = DBHelpers.ToNullableDateTime(importReader, "datetime");
										if(!datetime.HasValue)
										{ message.SentDateTime = DateTime.Today; }
										else
										{ message.SentDateTime = datetime.Value; }

										message.From = DBHelpers.ToString(importReader, "sender", null);
										message.To = DBHelpers.ToString(importReader, "username", null);
										// The source has no subject, so every message gets a fixed
										// subject.
										message.Subject = "(No subject)";
										message.Body = DBHelpers.ToString(importReader, "message", null);

										int read = DBHelpers.ToInt32(importReader, "messageread", 0);
										// Any nonzero value counts as read.
										message.Read = ((read == 0) ? false : true);

										// SaveMessage returns -1 after logging any exception,
										// which this check treats as a failure.
										if (SaveMessage(message, v4conn, trans) <= 0)
										{
											trans.Rollback();
											errorMessage = "DatabaseMigrator.SaveMessage() failed.";
											return false;
										}

										recordCount++;

										if (ItemImported != null)
										{
											ItemImported(recordCount);
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Rebuilds user-to-project permissions by finding both the user and the project by name in
		/// the target. It relies on Users and Projects having run first.
		/// </summary>
		private static bool ProjectUsers(out string errorMessage)
		{
			string tableName ="projectusers";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM projectusers;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										string userName = DBHelpers.ToString(importReader, "username", null);
										// The source stores the project title, not its ID, so
										// every row needs a lookup.
										string projectName = DBHelpers.ToString(importReader, "project", null);

										// Rows missing a user or project, or naming one not
										// present in the target, are skipped without error.
										if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(projectName))
										{
											// A lookup error (-1) fails the > 0 test below, so
											// such a row is skipped the same way as a name that
											// isn't found.
											int userID = GetUserIDFromName(userName, v4conn, trans);
											int projectID = GetProjectIDFromName(projectName, v4conn, trans);

											if (userID > 0 && projectID > 0)
											{
												// Each pair is added through ProjectDA in this
												// transaction. A source row repeated twice is
												// attempted twice.
												if (ProjectDA.AddUserPermission(userID, projectID, v4conn, trans) <= 0)
												{
													trans.Rollback();
													errorMessage = "ProjectDA.AddUserPermission() failed.";
													return false;
												}

												recordCount++;

												if (ItemImported != null)
												{
													ItemImported(recordCount);
												}
											}
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Imports every non-empty source reason as a disposal reason with a new ID, and records
		/// whether the source had any reason rows at all for Settings.
		/// </summary>
		private static bool Reasons(out string errorMessage)
		{
			string tableName = "reasons";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM reasons;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										// Set for any source row, even one with empty text, so a
										// source holding only blank reasons still turns on the
										// disposal-reason requirement in Settings.
										DisposalReasonsExist = true;

										Reason reason = new Reason();

										// Only the text is read, so source reason IDs are not
										// kept.
										reason.Text = DBHelpers.ToString(importReader, "reason", null);

										if (!string.IsNullOrEmpty(reason.Text))
										{
											// All source reasons are imported as disposal reasons.
											// Empty texts are skipped.
											if (ReasonDA.Add(ReasonType.Disposal, reason.Text, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "ReasonDA.Add() failed.";
												return false;
											}

											recordCount++;

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Adds every named source sample type, then grants every type to every project in one
		/// set-based insert inside the same transaction.
		/// </summary>
		private static bool SampleTypes(out string errorMessage)
		{
			string tableName = "sampletypes";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM sampletypes;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										SampleType sampleType = new SampleType();
										// Only the type name is read from each source row.
										sampleType.Name = DBHelpers.ToString(importReader, "sampletype", null);

										if (!string.IsNullOrEmpty(sampleType.Name))
										{
											// Types are added by name only, so the target assigns
											// new IDs.
											if (SampleTypeDA.Add(0, sampleType.Name, v4conn, trans, false) <= 0)
											{
												trans.Rollback();
												errorMessage = "SampleTypeDA.Add() failed.";
												return false;
											}

											recordCount++;

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}

									// Every sample type is permitted for every project. Its result
									// is ignored, so a failure here does not stop the commit.
									AddSampleTypePermissions(v4conn, trans);

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				// recordCount counts the types only. The permission rows added above are not
				// included.
				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies each non-empty saved-search text through SQLSearchDA.Add. Source IDs are not
		/// kept.
		/// </summary>
		private static bool Searches(out string errorMessage)
		{
			string tableName = "searches";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM searches;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										SQLSearch search = new SQLSearch();
										// The stored search text is copied as is. Nothing here
										// parses or checks it.
										search.SQL = DBHelpers.ToString(importReader, "search", null);

										if (!string.IsNullOrEmpty(search.SQL))
										{
											if (SQLSearchDA.Add(search.SQL, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "SQLSearchDA.Add() failed.";
												return false;
											}

											recordCount++;

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Lays selected source settings from row ID 1 over the target's global Config and saves
		/// it. The start event always announces one row.
		/// </summary>
		private static bool Settings(out string errorMessage)
		{
			string tableName = "settings";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				//Raise start event
				if (TableImportStarted != null)
				{
					TableImportStarted(tableName, 1);
				}

				// Loads the target's global settings first, so that only the fields below are
				// replaced and the rest stay as seeded.
				ConfigDA.SetGlobal();

				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					string sql = "SELECT * FROM settings WHERE ID=1;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							// With no row 1 in the source, nothing is saved and the step still
							// succeeds with a count of 0.
							if (importReader.Read())
							{
								// Each Config property is set directly from a source column, and
								// only these eleven properties are changed.
								Config.AdvancedSecurity = DBHelpers.ToBoolean(importReader, "advancedsecurity");
								Config.BookSampleInAfterCreate = DBHelpers.ToBoolean(importReader, "newsamplein");
								Config.AllowEditWhenBookedIn = DBHelpers.ToBoolean(importReader, "editsamplein");
								Config.AllowSplitWhenBookedIn = DBHelpers.ToBoolean(importReader, "splitsamplein");
								Config.BookChildInAfterSplit = DBHelpers.ToBoolean(importReader, "splitchildin");
								Config.BookOriginalInAfterSplit = DBHelpers.ToBoolean(importReader, "splitoriginalin");
								Config.AllowRetireAfterBookIn = DBHelpers.ToBoolean(importReader, "retirein");
								Config.AllowDisposeAfterBookIn = DBHelpers.ToBoolean(importReader, "disposein");
								Config.AutoLogout = DBHelpers.ToBoolean(importReader, "timeout");
								Config.AutoLogoutInterval = DBHelpers.ToInt32(importReader, "timeoutinterval", 0);
								// DisposalReasonsExist is set only by Reasons(), so Reasons must
								// run before Settings for this flag to be true.
								Config.RequireDisposalReason = DisposalReasonsExist;

								// Settings are saved through ConfigDA, outside any transaction
								// opened here.
								if (ConfigDA.Save() <= 0)
								{
									// No rollback is needed, because ConfigDA.Save runs outside
									// this step's connections.
									errorMessage = "ConfigDA.Save() failed.";
									return false;
								}

								recordCount++;

								if (ItemImported != null)
								{
									ItemImported(recordCount);
								}
							}

							importReader.Close();
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies every sample with its source ID. The location is found by full path and the
		/// project by title in the target, and the row is written through AddSample. One unresolved
		/// sample stops the table and rolls back every sample saved before it.
		/// </summary>
		private static bool Samples(out string errorMessage)
		{
			string tableName = "samples";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM samples";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									int lastID = 0;

									try
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, true, trans);

										while (importReader.Read())
										{
											Sample sample = new Sample();

											sample.ID = DBHelpers.ToInt32(importReader, "ID", 0);
											sample.Number = DBHelpers.ToString(importReader, "samplenumber", null);
											string location = DBHelpers.ToString(importReader, "location", null);
											// Resolved inside this transaction against the
											// locations committed earlier.
											sample.LocationID = GetLocationIDFromPath(location, v4conn, trans);
											string project = DBHelpers.ToString(importReader, "project", null);
											// Resolved by exact title. When two projects share a
											// title, the first row returned is used.
											sample.ProjectID = GetProjectIDFromName(project, v4conn, trans);

											// The location and project must be resolved before
											// insert. 0 (not found) and -1 (error) both abort the
											// whole samples step and roll it back.
											if (sample.LocationID <= 0)
											{
												trans.Rollback();
												errorMessage = "DatabaseMigrator.Sample(s) failed. Invalid location in source database." + Environment.NewLine + 
													"(Sample No. " + sample.Number + ")";
												return false;
											}

											if (sample.ProjectID <= 0)
											{
												trans.Rollback();
												errorMessage = "DatabaseMigrator.Sample(s) failed. Invalid project in source database." + Environment.NewLine +
													"(Sample No. " + sample.Number + ")";
												return false;
											}

											sample.Number = DBHelpers.ToString(importReader, "samplenumber", null);
											sample.SubLocationXY = DBHelpers.ToString(importReader, "sublocation", null);
											sample.Type = DBHelpers.ToString(importReader, "sampletype", null);
											sample.BatchNumber = DBHelpers.ToString(importReader, "batchnumber", null);
											sample.ExternalRef = DBHelpers.ToString(importReader, "externalref", null);
											sample.Amount = DBHelpers.ToNullableDouble(importReader, "mass");
											sample.AmountUnit = DBHelpers.ToString(importReader, "measurement", null);
											sample.Reagent = DBHelpers.ToNullableDouble(importReader, "reagent");
											// The non-nullable ToDateTime is used, so the intro
											// date is treated as a required value.
											sample.IntroDateTime = DBHelpers.ToDateTime(importReader, "introdatetime");

											string bookingStatus = DBHelpers.ToString(importReader, "bookinout", null);
											// Only the exact text "IN" counts as booked in.
											// Anything else, including null or lower case, becomes
											// Out, while the original text is kept alongside it.
											sample.BookingStatus = (bookingStatus == "IN") ? SampleBookingStatus.In : SampleBookingStatus.Out;
											// The raw text is stored in bookinouttext. Example:
											// "in" gives Out with "in" as its text.
											sample.BookingStatusText = bookingStatus;
											
											sample.LastBookInDateTime = DBHelpers.ToNullableDateTime(importReader, "lastbookin");
											sample.LastBookOutDateTime = DBHelpers.ToNullableDateTime(importReader, "lastbookout");
											sample.Notes = DBHelpers.ToString(importReader, "notes", null);
											sample.MySamples = DBHelpers.ToString(importReader, "mysamples", null);
											sample.ParentID = DBHelpers.ToString(importReader, "parent", null);
											sample.Retired = DBHelpers.ToBoolean(importReader, "retired");
											sample.Disposed = DBHelpers.ToBoolean(importReader, "disposed");
											// Every imported sample starts unlocked, whatever
											// state it was in before.
											sample.LockStatus = SampleLockStatus.Unlocked;

											// Text user fields 1 to 15 come from user01 to user15.
											// Fields 16 to 18 are numeric and 19 to 20 are dates,
											// matching the source columns.
											sample.UserFieldText = new string[16];
											// The loop count comes from Config.UserFieldsPerType,
											// which must not go past the array's 16 slots.
											// AddSample writes indexes 0 to 14.
											for (int i = 0; i < Config.UserFieldsPerType; i++)
											{
												// Example: i = 0 reads "user01" and i = 14 reads
												// "user15".
												string field = "user" + (i + 1).ToString("00");
												sample.UserFieldText[i] = DBHelpers.ToString(importReader, field, null);
											}

											sample.UserFieldNumeric = new double?[3];
											sample.UserFieldNumeric[0] = DBHelpers.ToNullableDouble(importReader, "user16");
											sample.UserFieldNumeric[1] = DBHelpers.ToNullableDouble(importReader, "user17");
											sample.UserFieldNumeric[2] = DBHelpers.ToNullableDouble(importReader, "user18");

											sample.UserFieldDate = new DateTime?[2];
											sample.UserFieldDate[0] = DBHelpers.ToNullableDateTime(importReader, "user19");
											sample.UserFieldDate[1] = DBHelpers.ToNullableDateTime(importReader, "user20");

											// AddSample inserts an explicit ID, which the identity
											// insert turned on above allows.
											if (AddSample(sample, v4conn, trans) <= 0)
											{
												trans.Rollback();
												errorMessage = "DatabaseMigrator.AddSample() failed." + Environment.NewLine + "(Sample No. " + sample.Number + ")";
												return false;
											}

											recordCount++;
											lastID = Math.Max(lastID, sample.ID);

											if (ItemImported != null)
											{
												ItemImported(recordCount);
											}
										}
									}
									finally
									{
										DBHelpers.SetIdentityInsert(v4conn, tableName, false, trans);
										// Example: samples with source IDs up to 12045 give a seed
										// of 12046.
										DBHelpers.SetIdentitySeed(v4conn, tableName, lastID + 1, trans);
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies the main history rows without IDs. Each sample ID is taken from its number, and
		/// the project, batch, action, details and user come from the source row.
		/// </summary>
		private static bool SampleHistory(out string errorMessage)
		{
			string tableName = "history";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount(tableName, importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM history;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							using (DbConnection v4conn = DBHelpers.GetConnection())
							{
								using (DbTransaction trans = v4conn.BeginTransaction())
								{
									while (importReader.Read())
									{
										SampleHistoryItem item = new SampleHistoryItem();
										// ToDateTime is used, so each history row is expected to
										// have a date.
										item.ActionDateTime = DBHelpers.ToDateTime(importReader, "datetime");
										item.ProjectName = DBHelpers.ToString(importReader, "project", null);
										item.SampleNumber = DBHelpers.ToString(importReader, "samplenumber", null);
										// The sample ID is derived from the sample number by
										// dropping its first character. A null or non-numeric
										// number throws and fails the history step.
										item.SampleID = Convert.ToInt32(item.SampleNumber.Substring(1));
										item.BatchNumber = DBHelpers.ToString(importReader, "batchnumber", null);
										item.ActionType = DBHelpers.ToString(importReader, "actiontype", null);
										item.ActionDetails = DBHelpers.ToString(importReader, "sampleaction", null);
										item.UserName = DBHelpers.ToString(importReader, "technician", null);

										// Each row is saved through SampleDA.AddHistory in this
										// transaction. A failure rolls back all history saved
										// before it.
										if (SampleDA.AddHistory(item, v4conn, trans) <= 0)
										{
											trans.Rollback();
											errorMessage = "SampleDA.AddHistory() failed.";
											return false;
										}

										recordCount++;

										if (ItemImported != null)
										{
											ItemImported(recordCount);
										}
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Copies the source archive's history into the target archive. The source pid is kept as
		/// the history ID, and ItemImported is never raised.
		/// </summary>
		private static bool Archive(out string errorMessage)
		{
			string tableName = "archive";
			errorMessage = null;
			int recordCount = 0;
			
			try
			{
				// The third argument selects the source archive database instead of the main one.
				using (DbConnection importConn = DBHelpers.GetConnection(ImportProvider, out errorMessage, true))
				{
					//Get record count and raise start event
					int recCount = GetRecordCount("history", importConn, ImportProvider);

					if (TableImportStarted != null)
					{
						TableImportStarted(tableName, recCount);
					}

					string sql = "SELECT * FROM history;";
					using (DbCommand importCmd = DBHelpers.GetCommand(importConn, CommandType.Text, sql))
					{
						using (DbDataReader importReader = DBHelpers.GetDataReader(importCmd, true))
						{
							// The target archive is written through its own connection and
							// transaction, independent of the main database.
							using (DbConnection archConn = DBHelpers.GetConnection(null, false, true))
							{
								using (DbTransaction trans = archConn.BeginTransaction())
								{
									while (importReader.Read())
									{
										SampleHistoryItem item = new SampleHistoryItem();
										// The source pid is kept as the archive history ID.
										item.ID = DBHelpers.ToInt32(importReader, "pid", 0);
										item.ActionDateTime = DBHelpers.ToDateTime(importReader, "datetime");
										item.ProjectName = DBHelpers.ToString(importReader, "project", null);
										item.SampleNumber = DBHelpers.ToString(importReader, "samplenumber", null);
										item.BatchNumber = DBHelpers.ToString(importReader, "batchnumber", null);
										item.ActionType = DBHelpers.ToString(importReader, "actiontype", null);
										item.ActionDetails = DBHelpers.ToString(importReader, "sampleaction", null);
										item.UserName = DBHelpers.ToString(importReader, "technician", null);

										// AddArchiveItem returns -1 after logging any exception,
										// which this check treats as a failure.
										if (AddArchiveItem(item, archConn, trans) <= 0)
										{
											trans.Rollback();
											errorMessage = "DatabaseImpoter.AddArchiveItem() failed.";
											return false;
										}

										// Only the final total reaches listeners, through
										// TableImportCompleted.
										recordCount++;
									}

									importReader.Close();

									if (!CommitTransaction(trans, tableName, out errorMessage))
									{
										return false;
									}
								}
							}
						}
					}
				}

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, true, recordCount);
				}
			}
			catch (Exception ex)
			{
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Counts the rows with a non-null ID in a table, through the given connection and
		/// provider. Any failure gives 0.
		/// </summary>
		private static int GetRecordCount(string tableName, DbConnection conn, DBProvider provider)
		{
			int result = 0;

			try
			{
				// The table name is concatenated into the SQL, so only fixed literals are passed
				// here.
				string sql = "SELECT Count(ID) AS RCount FROM " + tableName + ";";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
				{
					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true, provider))
					{
						// Any error or empty result gives 0. Callers then report 0 to the start
						// event instead of failing.
						if(ds != null && ds.Tables.Count > 0)
						{
							// Reads only the first row of the first table, which a COUNT query
							// always returns as one row.
							result = Convert.ToInt32(ds.Tables[0].Rows[0]["RCount"]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logs under the same tag whatever table failed. The table name isn't in the log
				// text.
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetRecordCount(tableName)");
				result = 0;
			}

			return result;
		}
		/// <summary>
		/// Reports a failed commit through the completion event itself. Callers just return false,
		/// so that event is raised once.
		/// </summary>
		private static bool CommitTransaction(DbTransaction trans, string tableName, out string errorMessage)
		{
			errorMessage = null;

			try
			{
				// A failed commit leaves none of this table's rows in the target.
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				// Returns the full exception text, in the same form as the steps' catch blocks.
				errorMessage = ex.ToString();

				if (TableImportCompleted != null)
				{
					TableImportCompleted(tableName, false, 0, ex);
				}

				return false;
			}

			return true;
		}
		/// <summary>
		/// Returns the target location ID for a full path, 0 when no row matches, or -1 when the
		/// lookup throws. Callers tell these apart.
		/// </summary>
		private static int GetLocationIDFromPath(string fullPath, DbConnection conn, DbTransaction trans)
		{
			// if the full path does not exist, this function returns 0

			int result = 0;

			// Example: a path with no matching row returns 0. A query that throws returns -1.
			try
			{
				// Compares the full path exactly with longlocation. If several rows share a path,
				// the first one returned is used.
				string sql = "SELECT ID FROM locations WHERE longlocation=@FullPath";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@FullPath", fullPath, DbType.String);

					// No provider is passed, so the query runs as a target query inside the
					// caller's transaction.
					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true))
					{
						if (ds != null)
						{
							if (ds.Tables != null)
							{
								if (ds.Tables.Count > 0)
								{
									if (ds.Tables[0].Rows.Count > 0)
									{
										// Converted from the first row only, and any other matches
										// are ignored.
										result = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetLocationIDFromPath(fullPath)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Same return rule as the location lookup: ID, 0 when not found, -1 on error. Matching is
		/// by exact title, so duplicate titles resolve to the first row returned.
		/// </summary>
		private static int GetProjectIDFromName(string projectName, DbConnection conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// The title must match exactly as the target database compares strings.
				string sql = "SELECT ID FROM projects WHERE projecttitle=@Name";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@Name", projectName, DbType.String);

					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true))
					{
						if (ds != null)
						{
							if (ds.Tables != null)
							{
								if (ds.Tables.Count > 0)
								{
									if (ds.Tables[0].Rows.Count > 0)
									{
										// The first matching row's ID is returned.
										result = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetProjectIDFromName(projectName)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Returns ID, 0 when not found, or -1 on error.
		/// </summary>
		private static int GetUserIDFromName(string userName, DbConnection conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Looks up the name in the target users table inside the caller's transaction.
				string sql = "SELECT ID FROM users WHERE username=@Name";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@Name", userName, DbType.String);

					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true))
					{
						if (ds != null)
						{
							if (ds.Tables != null)
							{
								if (ds.Tables.Count > 0)
								{
									if (ds.Tables[0].Rows.Count > 0)
									{
										// Because Users kept source IDs, the ID returned here
										// matches the source numbering.
										result = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetUserIDFromName(userName)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Returns ID, 0 when not found, or -1 on error.
		/// </summary>
		private static int GetLabelIDFromName(string labelName, DbConnection conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Label elements depend on this lookup, and labels saved earlier in the same
				// import are what it finds.
				string sql = "SELECT ID FROM labels WHERE labelname=@Name";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@Name", labelName, DbType.String);

					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true))
					{
						if (ds != null)
						{
							if (ds.Tables != null)
							{
								if (ds.Tables.Count > 0)
								{
									if (ds.Tables[0].Rows.Count > 0)
									{
										// A name shared by several labels resolves to the first
										// row returned.
										result = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetLabelIDFromName(labelName)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Returns the number of fields inserted, or -1 if any insert throws. Combo items are not
		/// counted.
		/// </summary>
		private static int AddSampleFields(SampleFieldList sampleFields, DbConnection v4conn, DbTransaction trans)
		{
			// Example: three fields, one of them with two combo items, give 3 and add two rows to
			// userfieldcomboitems.
			int result = 0;

			try
			{
				// The insert has no ID column, so the target gives each project field a new
				// identity.
				string sql = "INSERT INTO samplefields (projectid, sqlcolumnname, displayname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES(@PID, @SN, @DN, @DOI, @SIL, @UFIU, @UFM);";

				using (DbCommand cmd = DBHelpers.GetCommand(v4conn, CommandType.Text, sql, trans))
				{
					foreach (SampleField field in sampleFields)
					{
						// The command text is reset on every loop because the combo-item branch
						// replaces it.
						cmd.CommandText = sql;
						cmd.Parameters.Clear();
						DBHelpers.AddParameterWithValue(cmd, "@PID", field.ProjectID, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@SN", field.SQLColumnName, DbType.String);
						DBHelpers.AddParameterWithValue(cmd, "@DN", field.DisplayName, DbType.String);
						DBHelpers.AddParameterWithValue(cmd, "@DOI",field.DisplayOrderIndex, DbType.Int32);
						DBHelpers.AddParameterWithValue(cmd, "@SIL", field.ShowInList, DbType.Boolean);
						DBHelpers.AddParameterWithValue(cmd, "@UFIU", field.UserFieldInUse, DbType.Boolean);
						DBHelpers.AddParameterWithValue(cmd, "@UFM", field.UserFieldMandatory, DbType.Boolean);
						
						// A field counts only when its insert reports at least one affected row,
						// and only such fields get combo items.
						if (DBHelpers.ExecuteCmd(cmd, true) > 0)
						{
							result++;

							if (field.UserFieldComboItems.Count > 0)
							{
								// Reads the new field ID on the same command right after its
								// insert, before the command text changes, so the combo items link
								// to that row.
								int fieldID = DBHelpers.GetInsertID(cmd, "samplefields");
								cmd.CommandText = "INSERT INTO userfieldcomboitems (userfieldid, itemtext) VALUES (@ID, @Text);";
								cmd.Parameters.Clear();
								// Every combo item links to the ID just read for its field.
								DBHelpers.AddParameterWithValue(cmd, "@ID", fieldID, DbType.Int32);
								// The text parameter is added once and its value swapped for each
								// item.
								DBHelpers.AddParameterWithValue(cmd, "@Text", null, DbType.String);

								foreach (string item in field.UserFieldComboItems)
								{
									cmd.Parameters["@Text"].Value = item;
									// Combo item inserts are not counted or checked. Only an
									// exception changes the result.
									DBHelpers.ExecuteCmd(cmd, true);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.AddSampleFields(sampleFields)");
				// A -1 after some inserts leaves them inside the caller's transaction, which
				// SampleFields then rolls back.
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Deletes every unit of measurement in the target inside the caller's transaction. Returns
		/// the rows deleted, or -1 on an exception.
		/// </summary>
		private static int DeleteUOMs(DbConnection v4conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				string sql = "DELETE FROM massunits;";

				using (DbCommand cmd = DBHelpers.GetCommand(v4conn, CommandType.Text, sql, trans))
				{
					result = DBHelpers.ExecuteCmd(cmd, true);
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.DeleteUOMs()");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Deletes every target user with an ID of 0 or above, inside the caller's transaction.
		/// Users treats a return of 0 or less as failure.
		/// </summary>
		private static int DeleteUsers(DbConnection v4conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				string sql = "DELETE FROM users WHERE ID >= 0;";

				using (DbCommand cmd = DBHelpers.GetCommand(v4conn, CommandType.Text, sql, trans))
				{
					result = DBHelpers.ExecuteCmd(cmd, true);
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.DeleteUsers()");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Inserts one message inside the caller's transaction. The target assigns the ID, and the
		/// method returns the rows affected or -1 on an exception.
		/// </summary>
		private static int SaveMessage(DalritroMessage message, DbConnection v4conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Only six columns are inserted, so the target gives each message a new ID.
				string sql = "INSERT INTO messages (sentdatetime,fromuser,touser,subject,message,msgread) " +
					"VALUES (@DateTime,@From,@To,@Subject,@Msg,@Read);";

                using (DbCommand cmd = DBHelpers.GetCommand(v4conn, CommandType.Text, sql, trans))
                {
                    cmd.Parameters.Clear();
                    DBHelpers.AddParameterWithValue(cmd, "@ID", message.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@DateTime", message.SentDateTime, DbType.DateTime);
                    DBHelpers.AddParameterWithValue(cmd, "@From", message.From, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@To", message.To, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Subject", message.Subject, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Msg", message.Body, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Read", message.Read, DbType.Boolean);
                    // result starts at 0, so this is the rows affected by the single insert.
                    result += DBHelpers.ExecuteCmd(cmd, true);
                }
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.SaveMessage(message)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Grants every target sample type to every target project in one statement inside the
		/// caller's transaction. Returns the rows inserted, or -1 on an exception.
		/// </summary>
		private static int AddSampleTypePermissions(DbConnection v4conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Example: 4 sample types and 3 projects insert 4 × 3 = 12 permission rows.
				string sql = "INSERT INTO sampletypepermissions (sampletypeid, projectid) " +
					"SELECT sampletypes.ID AS STID, projects.ID AS PID FROM sampletypes " +
					"CROSS JOIN projects;";

				using (DbCommand cmd = DBHelpers.GetCommand(v4conn, CommandType.Text, sql, trans))
				{
					result = DBHelpers.ExecuteCmd(cmd, true);
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.AddSampleTypePermissions()");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Links are inserted without keeping source IDs. ExecuteCmd results are not checked, so
		/// only a thrown exception makes this return false.
		/// </summary>
		private static bool MigrateFileLinks(FileLinkList sampleFiles, FileLinkList batchFiles, DbConnection conn, DbTransaction trans)
		{
			// Starts false, so any exception before the end of the try returns false.
			bool result = false;
			int recordCount = 0;

			try
			{
				// Sample links fill sampleid and batch links fill batchnumber. The other column is
				// left out of each insert.
				string sql = "INSERT INTO filelinks (type, sampleid, filepath) VALUES (@Type, @SampleID, @Path)";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					if (sampleFiles.Count > 0)
					{
						foreach (FileLink file in sampleFiles)
						{
							cmd.Parameters.Clear();
							// The enum is written as a byte, so FileLinkType values must fit in 0
							// to 255.
							DBHelpers.AddParameterWithValue(cmd, "@Type", FileLinkType.Sample, DbType.Byte);
							DBHelpers.AddParameterWithValue(cmd, "@SampleID", file.SampleID, DbType.Int32);
							DBHelpers.AddParameterWithValue(cmd, "@Path", file.FilePath, DbType.String);
							DBHelpers.ExecuteCmd(cmd, true);

							// recordCount here starts at 0, so ItemImported reports this method's
							// own running count across both lists.
							recordCount++;

							if (ItemImported != null)
							{
								ItemImported(recordCount);
							}
						}
					}

					if (batchFiles.Count > 0)
					{
						// The command text switches once, after the sample loop, so one command
						// serves both inserts.
						cmd.CommandText = "INSERT INTO filelinks (type, batchnumber, filepath) VALUES (@Type, @BatchNo, @Path)";

						foreach (FileLink file in batchFiles)
						{
							cmd.Parameters.Clear();
							DBHelpers.AddParameterWithValue(cmd, "@Type", FileLinkType.Batch, DbType.Byte);
							DBHelpers.AddParameterWithValue(cmd, "@BatchNo", file.BatchNumber, DbType.String);
							DBHelpers.AddParameterWithValue(cmd, "@Path", file.FilePath, DbType.String);
							DBHelpers.ExecuteCmd(cmd, true);

							recordCount++;

							if (ItemImported != null)
							{
								ItemImported(recordCount);
							}
						}
					}
				}

				result = true;
			}
			catch (Exception ex)
			{
				// Logged under a SampleDA tag, so the log names a different class than this one.
				LogsDA.WriteErrorLog(ex, "SampleDA.MigrateFileLinks(sampleFiles,batchFiles,conn,trans)");
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Inserts with an explicit ID. The caller must have identity insert turned on for samples
		/// in this transaction.
		/// </summary>
		internal static int AddSample(Sample sample, DbConnection conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Inserts 41 columns, each bound to a named parameter, with the ID given
				// explicitly.
				string sql = "INSERT INTO samples (" +
					"ID," +
					"samplenumber," +
					"locationid," +
					"projectid," +
					"sublocation," +
					"sampletype," +
					"batchnumber," +
					"externalref," +
					"mass," +
					"measurement," +
					"reagent," +
					"introdatetime," +
					"bookinout," +
					"bookinouttext," +
					"lastbookin," +
					"lastbookout," +
					"notes," +
					"parent," +
					"retired," +
					"disposed," +
					"user01," +
					"user02," +
					"user03," +
					"user04," +
					"user05," +
					"user06," +
					"user07," +
					"user08," +
					"user09," +
					"user10," +
					"user11," +
					"user12," +
					"user13," +
					"user14," +
					"user15," +
					"user16," +
					"user17," +
					"user18," +
					"user19," +
					"user20," +
					"lockstatus" +
					") VALUES (" +
					"@ID," +
					"@sampno," +
					"@locationid," +
					"@projectid," +
					"@sublocation," +
					"@sampletype," +
					"@batchnumber," +
					"@externalref," +
					"@mass," +
					"@measurement," +
					"@reagent," +
					"@introdatetime," +
					"@bookinout," +
					"@bookinouttext," +
					"@lastbookin," +
					"@lastbookout," +
					"@notes," +
					"@parent," +
					"@retired," +
					"@disposed," +
					"@user01," +
					"@user02," +
					"@user03," +
					"@user04," +
					"@user05," +
					"@user06," +
					"@user07," +
					"@user08," +
					"@user09," +
					"@user10," +
					"@user11," +
					"@user12," +
					"@user13," +
					"@user14," +
					"@user15," +
					"@user16," +
					"@user17," +
					"@user18," +
					"@user19," +
					"@user20," +
					"@lockstatus" +
					")";

				using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
				{
					cmd.CommandText = sql;
					cmd.Parameters.Clear();

					DBHelpers.AddParameterWithValue(cmd, "@ID", sample.ID, DbType.Int32);
					DBHelpers.AddParameterWithValue(cmd, "@sampno", sample.Number, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@locationid", sample.LocationID, DbType.Int32);
					DBHelpers.AddParameterWithValue(cmd, "@projectid", sample.ProjectID, DbType.Int32);
					// DBNullIfNullOrEmpty turns empty strings into DBNull, so empty and missing
					// text are stored the same way.
					DBHelpers.AddParameterWithValue(cmd, "@sublocation", DBHelpers.DBNullIfNullOrEmpty(sample.SubLocationXY), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@sampletype", sample.Type, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@batchnumber", DBHelpers.DBNullIfNullOrEmpty(sample.BatchNumber), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@externalref", DBHelpers.DBNullIfNullOrEmpty(sample.ExternalRef), DbType.String);
					// Nullable numbers and dates go through DBNullIfNull, so a null becomes a
					// database NULL.
					DBHelpers.AddParameterWithValue(cmd, "@mass", DBHelpers.DBNullIfNull(sample.Amount), DbType.Double);
					DBHelpers.AddParameterWithValue(cmd, "@measurement", DBHelpers.DBNullIfNullOrEmpty(sample.AmountUnit), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@reagent", DBHelpers.DBNullIfNull(sample.Reagent), DbType.Double);
					DBHelpers.AddParameterWithValue(cmd, "@introdatetime", sample.IntroDateTime, DbType.DateTime);
					// Booking and lock status enums are written as bytes.
					DBHelpers.AddParameterWithValue(cmd, "@bookinout", sample.BookingStatus, DbType.Byte);
					DBHelpers.AddParameterWithValue(cmd, "@bookinouttext", sample.BookingStatusText, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@lastbookin", DBHelpers.DBNullIfNull(sample.LastBookInDateTime), DbType.DateTime);
					DBHelpers.AddParameterWithValue(cmd, "@lastbookout", DBHelpers.DBNullIfNull(sample.LastBookOutDateTime), DbType.DateTime);

					DBHelpers.AddParameterWithValue(cmd, "@notes", DBHelpers.DBNullIfNullOrEmpty(sample.Notes), DbType.String);

					DBHelpers.AddParameterWithValue(cmd, "@parent", DBHelpers.DBNullIfNullOrEmpty(sample.ParentID), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@retired", sample.Retired, DbType.Boolean);
					DBHelpers.AddParameterWithValue(cmd, "@disposed", sample.Disposed, DbType.Boolean);
					DBHelpers.AddParameterWithValue(cmd, "@lockstatus", sample.LockStatus, DbType.Byte);

					// The 15 text user fields map to user01 to user15, while user16 to user20 take
					// the numeric and date arrays.
					DBHelpers.AddParameterWithValue(cmd, "@user01", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[0]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user02", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[1]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user03", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[2]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user04", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[3]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user05", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[4]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user06", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[5]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user07", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[6]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user08", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[7]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user09", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[8]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user10", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[9]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user11", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[10]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user12", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[11]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user13", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[12]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user14", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[13]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user15", DBHelpers.DBNullIfNullOrEmpty(sample.UserFieldText[14]), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@user16", DBHelpers.DBNullIfNull(sample.UserFieldNumeric[0]), DbType.Double);
					DBHelpers.AddParameterWithValue(cmd, "@user17", DBHelpers.DBNullIfNull(sample.UserFieldNumeric[1]), DbType.Double);
					DBHelpers.AddParameterWithValue(cmd, "@user18", DBHelpers.DBNullIfNull(sample.UserFieldNumeric[2]), DbType.Double);
					DBHelpers.AddParameterWithValue(cmd, "@user19", DBHelpers.DBNullIfNull(sample.UserFieldDate[0]), DbType.DateTime);
					DBHelpers.AddParameterWithValue(cmd, "@user20", DBHelpers.DBNullIfNull(sample.UserFieldDate[1]), DbType.DateTime);

					// Returns the rows affected, and Samples treats 0 or less as failure.
					result = DBHelpers.ExecuteCmd(cmd, true);
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.AddSample(sample,conn,trans)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Returns rows affected, or -1 on any exception. The history ID is written explicitly from
		/// the source pid.
		/// </summary>
		public static int AddArchiveItem(SampleHistoryItem item, DbConnection archiveConn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// The target archive column names differ from the source: sampleaction goes into
				// details, technician into username, and pid into historyid.
				string sql = "INSERT INTO history (" +
					"historyid," +
					"samplenumber," +
					"project," +
					"batchnumber," +
					"actiontype," +
					"details," +
					"username," +
					"datetime" +
					") VALUES (" +
					"@ID," +
					"@SampNo," +
					"@Project," +
					"@BatchNo," +
					"@Action," +
					"@Details," +
					"@Username," +
					"@DateTime" +
					")";

				using (DbCommand cmd = DBHelpers.GetCommand(archiveConn, CommandType.Text, sql, trans))
				{
					cmd.Parameters.Clear();
					DBHelpers.AddParameterWithValue(cmd, "@ID", item.ID, DbType.Int32);
					DBHelpers.AddParameterWithValue(cmd, "@SampNo", item.SampleNumber, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@Project", item.ProjectName, DbType.String);
					// An empty batch number is stored as NULL. Every other text is written as
					// given.
					DBHelpers.AddParameterWithValue(cmd, "@BatchNo", DBHelpers.DBNullIfNullOrEmpty(item.BatchNumber), DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@Action", item.ActionType, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@Details", item.ActionDetails, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@Username", item.UserName, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@DateTime", item.ActionDateTime, DbType.DateTime);
					// Runs on the archive connection inside the caller's archive transaction.
					result = DBHelpers.ExecuteCmd(cmd, true);
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.AddArchiveItem(SampleHistoryItem)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Returns the auditlocations ID for the pair, 0 when none matches, or -1 on error.
		/// </summary>
		private static int GetAuditLocationID(int auditID, int locationID, DbConnection v4Conn, DbTransaction trans)
		{
			int result = 0;

			try
			{
				// Both IDs must match the same auditlocations row.
				string sql = "SELECT ID FROM auditlocations WHERE auditid=@AuditID AND locationid=@LocID";

				using (DbCommand cmd = DBHelpers.GetCommand(v4Conn, CommandType.Text, sql, trans))
				{
					DBHelpers.AddParameterWithValue(cmd, "@AuditID", auditID, DbType.String);
					DBHelpers.AddParameterWithValue(cmd, "@LocID", locationID, DbType.String);
					using (DataSet ds = DBHelpers.GetDataSet(cmd, null, true))
					{
						if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
						{
							// Returns the first matching row when an audit lists the same location
							// more than once.
							result = Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogsDA.WriteErrorLog(ex, "DatabaseMigrator.GetAuditLocationID(auditID,locationID)");
				result = -1;
			}

			return result;
		}
		/// <summary>
		/// Maps a source column name to the target column or qualified expression. Unlisted names
		/// pass through lower-cased. A null name throws.
		/// </summary>
		private static string GetNewSQLColumnName(string v3ColumnName)
		{
			// Example: "Project" lower-cases to "project" and maps to "projecttitle", while
			// "User05" passes through as "user05".
			string newCol = v3ColumnName.ToLower();
			switch (newCol)
			{
				case "location":
					newCol = "longlocation";
					break;
				case "externalref":
					// Three names map to samples-qualified column references instead of bare
					// names.
					newCol = "samples.externalref";
					break;
				case "bookinout":
					newCol = "bookinouttext";
					break;
				case "project":
					newCol = "projecttitle";
					break;
				case "notes":
					newCol = "samples.notes";
					break;
				case "parent":
					newCol = "samples.parent";
					break;
				default:
					break;
			}
			// Returns the lower-cased input for every name without a case.
			return newCol;
		}
		#endregion
	}
}
