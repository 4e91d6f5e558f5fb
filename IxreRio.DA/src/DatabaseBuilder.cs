/*
 * Creates an empty database's full schema, seeds it with default rows, then creates a separate
 * archive history table. The DatabaseType passed in chooses between T-SQL and MySQL script text.
 * BuildServerDB opens one connection and one transaction and runs the whole main script as a
 * single command. It then passes that same connection and transaction to AddDefaultData, and calls
 * BuildArchiveDB only when the seeded row total is exactly 47. BuildArchiveDB runs its script on
 * its own connection and transaction and commits it itself; the main transaction commits last.
 * Every failure branch rolls back and reports its text through the errorMsg out parameter, never
 * by throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Gnosis.Logging;

using IxreRio.BO;

namespace IxreRio.DA
{
  /// <summary>
  /// A static class with no fields, so all state passes through the connection, transaction,
  /// command and out parameters of each call, and the DDL strings are rebuilt on every property
  /// read.
  /// </summary>
  public static class DatabaseBuilder
  {
    /// <summary>
    /// Result codes: the default-data row total of AddDefaultData, and the failure code of
    /// AddDefaultData and DBHelpers.ExecuteCmd.
    /// </summary>
    public enum SQLExecutionResult
    {
      /// <summary>
      /// Running total AddDefaultData reaches when every INSERT reports one row: 2 locations + 38
      /// samplefields + 5 massunits + 1 settings + 1 users = 47. Adding or removing a seed row
      /// means changing this value and every intermediate check in AddDefaultData.
      /// </summary>
      SuccessWithDefaultData = 47,
      /// <summary>
      /// Because ExecuteScript adds results together, a single failed statement pulls the total far
      /// below any expected count. For example, two location inserts with one failure give 1 + -99
      /// = -98, which matches no success value.
      /// </summary>
      Failed = -99
    }

    #region BuildServerDB_
    /// <summary>
    /// Returns true only when the main script ran, all 47 seed rows went in, the archive table was
    /// built and the main transaction committed. On false, errorMsg holds AddDefaultData's message,
    /// DBHelpers.LastException's message, a fixed text or a caught exception's message.
    /// databaseType picks the script text, but the result test below goes by
    /// DBHelpers.CurrentDBProvider, so the two must describe the same engine for the success test
    /// to fit the script.
    /// </summary>
    public static bool BuildServerDB(DatabaseType databaseType , out string errorMsg)
    {
      // Declared null here and assigned by the using statements below, which dispose the command,
      // transaction and connection when each block exits, including on the early return false
      // paths.
      DbTransaction trans = null;
      DbConnection conn = null;
      DbCommand cmd = null;

      // Set true only by a successful BuildArchiveDB call, and it alone decides whether the main
      // transaction is committed.
      bool success = false;
      // An out parameter must be assigned on every path before return; null means no error has
      // been reported.
      errorMsg = null;

      try
      {
        // BuildArchiveDB calls GetConnection with true as the third argument instead. Both the
        // main script and the archive script create a table named history, so the two connections
        // must reach different databases for both CREATE statements to succeed.
        using(conn = DBHelpers.GetConnection(null , false , false))
        {
          // One transaction spans the schema script and every seed INSERT, because AddDefaultData
          // receives this connection and transaction rather than opening its own.
          using(trans = conn.BeginTransaction())
          {
            // The command is bound to trans so the script executes inside the transaction; a
            // command on this connection without it would not belong to the transaction.
            using(cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
            {
              // Only MSSQL selects the T-SQL script. Every other DatabaseType value
              // gets the MySQL script.
              cmd.CommandText = databaseType == DatabaseType.MSSQL ? MSSQLBuildScript : MySQLBuildScript;
              // The whole script goes out as one command text, not through ExecuteScript, so the
              // result is a single value for the batch. -1 is treated as success below, -99 as
              // failure, and anything else as not built.
              int result = DBHelpers.ExecuteCmd(cmd , true);

              // Under the MySQL provider a result of 0 is also taken as success and rewritten to
              // -1, so the single -1 test that follows serves both providers.
              if(DBHelpers.CurrentDBProvider.Type == DBProviderType.MySQL && result == 0)
              {
                result = -1;
              }
              // Only a successful schema script leads on to seeding; the seed INSERTs need the
              // tables that the script has just created.
              if(result == -1)
              {
                //Add default data to locations, users, samplefields and settings
                result = AddDefaultData(conn , trans , out errorMsg);

                // Any value other than 47 falls to the else branch, for example -99 from a failed
                // insert. AddDefaultData has already filled errorMsg with a message naming the
                // table.
                if(result == (int)SQLExecutionResult.SuccessWithDefaultData)
                {
                  //Build SampleHistoryArchive
                  success = BuildArchiveDB(databaseType , out errorMsg);

                  // BuildArchiveDB has committed or rolled back its own transaction before it
                  // returns. On false the main transaction is undone here, and errorMsg is
                  // replaced with DBHelpers.LastException's message, which overwrites the text
                  // BuildArchiveDB reported.
                  if(!success)
                  {
                    trans.Rollback();
                    errorMsg = DBHelpers.LastException.Message;
                    return false;
                  }
                }
                else
                {
                  // errorMsg is left as AddDefaultData set it, so the caller sees which table's
                  // seed step failed.
                  trans.Rollback();
                  return false;
                }
              }
              else if(result == (int)SQLExecutionResult.Failed)
              {
                // -99 means ExecuteCmd failed on the schema script. The message is read from the
                // exception DBHelpers recorded rather than from a local catch.
                trans.Rollback();
                errorMsg = DBHelpers.LastException.Message;
                return false;
              }
              else
              {
                // Any other value, such as a positive row count, means the script did not report
                // the expected success result, so none of it is kept.
                trans.Rollback();
                errorMsg = "Database was not built.";
                return false;
              }
            }

            // By this point the command has been disposed on leaving its using block, but the
            // transaction and connection are still open. That is why commit and rollback can
            // happen here.
            if(success)
            {
              try
              {
                //All checks have passed so commit
                trans.Commit();
              }
              catch(Exception ex)
              {
                // A commit that throws is rolled back, logged under a source name marking the
                // commit step, and turned into a false result instead of propagating.
                trans.Rollback();
                errorMsg = ex.Message;
                LogsDA.WriteErrorLog(ex , "DatabaseBuilder.BuildServerDB.Commit()");

                success = false;
              }
            }
            else
            {
              trans.Rollback();

              success = false;
            }
          }
        }
      }
      catch(Exception ex)
      {
        // Catches exceptions that escape the branches above, for example from opening the
        // connection or beginning the transaction. They are logged and returned as false with the
        // exception's message.
        errorMsg = ex.Message;
        LogsDA.WriteErrorLog(ex , "DatabaseBuilder.BuildServerDB(databaseType)");

        success = false;
      }

      // True here only after a commit that did not throw, which in turn needs a successful script,
      // 47 seed rows and a successful archive build.
      return success;
    }

    /// <summary>
    /// Runs the archive history script on a connection opened with true as GetConnection's third
    /// argument, in a transaction it commits or rolls back before returning. Its result mapping
    /// matches BuildServerDB: -1 (or 0 under MySQL) means built, -99 reports
    /// DBHelpers.LastException's message, and any other value gives a fixed message. It adds no
    /// seed data, so a successful script is enough for it to commit.
    /// </summary>
    private static bool BuildArchiveDB(DatabaseType databaseType , out string errorMsg)
    {
      DbTransaction trans = null;
      DbConnection conn = null;
      DbCommand cmd = null;

      bool success = false;
      // Starts as null, so a successful build reports no error text back to BuildServerDB.
      errorMsg = null;

      try
      {
        // This connection differs from the main one only in the third argument. Nothing from
        // BuildServerDB's transaction is visible to it or included in it.
        using(conn = DBHelpers.GetConnection(null , false , true))
        {
          using(trans = conn.BeginTransaction())
          {
            using(cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
            {
              // Both archive scripts create a single history table whose historyid column takes
              // the place of sampleid in the main history table.
              cmd.CommandText = databaseType == DatabaseType.MSSQL ? MSSQLArchiveBuildScript : MySQLArchiveBuildScript;
              int result = DBHelpers.ExecuteCmd(cmd , true);

              // The same MySQL 0-to-minus-1 mapping as BuildServerDB, so one success test covers
              // both providers.
              if(DBHelpers.CurrentDBProvider.Type == DBProviderType.MySQL && result == 0)
              {
                result = -1;
              }
              // Success only records the outcome; the commit happens after the command's using
              // block has closed.
              if(result == -1)
              {
                success = true;
              }
              else if(result == (int)SQLExecutionResult.Failed)
              {
                trans.Rollback();
                // -99 means ExecuteCmd failed; DBHelpers.LastException carries the cause that
                // BuildServerDB also reads when this method returns false.
                errorMsg = DBHelpers.LastException.Message;
                success = false;
              }
              else
              {
                // Any other result is reported with the same fixed text BuildServerDB uses, so the
                // caller cannot tell from the message which build step produced it.
                trans.Rollback();
                errorMsg = "Database was not built.";
                success = false;
              }
            }

            // A commit here makes the archive table permanent before BuildServerDB reaches its own
            // commit.
            if(success)
            {
              try
              {
                //All checks have passed so commit
                trans.Commit();
              }
              catch(Exception ex)
              {
                // A failed commit is rolled back, logged with a commit-specific source name, and
                // reported as false rather than thrown.
                trans.Rollback();
                errorMsg = ex.Message;
                LogsDA.WriteErrorLog(ex , "DatabaseBuilder.BuildArchiveDB.Commit()");

                success = false;
              }
            }
            else
            {
              trans.Rollback();

              success = false;
            }
          }
        }
      }
      catch(Exception ex)
      {
        // Exceptions from opening the connection, beginning the transaction or running the command
        // end here. They are logged and returned as false.
        errorMsg = ex.Message;
        LogsDA.WriteErrorLog(ex , "DatabaseBuilder.BuildArchiveDB(databaseType)");

        success = false;
      }

      return success;
    }
    #endregion BuildServerDB_

    #region AddDefaultData_
    /// <summary>
    /// Seeds the newly built tables on the caller's connection and transaction and returns the
    /// running count of inserted rows, which must reach 47. Each table step checks the cumulative
    /// sum, so its expected value includes every earlier step, and any shortfall or exception
    /// returns -99 with errorMsg naming the table. It neither commits nor rolls back; BuildServerDB
    /// decides that from the returned number.
    /// </summary>
    internal static int AddDefaultData(DbConnection conn, DbTransaction trans, out string errorMsg)
    {
      // Starts as null, so a successful seed reports no error text to BuildServerDB.
      errorMsg = null;
      // Running total across all tables; each step adds its own count and compares the whole sum
      // with a fixed value.
      int result = 0;

      try
      {
        //Insert the default values one table at a time, each with its own command, switching
        //IDENTITY_INSERT on and off per table (SetIdentityInsert does nothing on MySQL).

        #region Locations
        using(DbCommand cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
        {
          try
          {
            // Explicit IDs are inserted, so IDENTITY_INSERT must be on for locations under SQL
            // Server. SQL Server allows it on for only one table per session at a time, so each
            // table's finally block turns it off before the next table turns it on.
            DBHelpers.SetIdentityInsert(conn , "locations" , true , trans);

            // Two root rows, both with base 1 and parent 0, differing in name and in locationtype
            // (0 and 8). The IDs are fixed at 1 and 2.
            cmd.CommandText = @"INSERT INTO locations (ID, locationid, location, longlocation, base, parent, locationtype) VALUES (1, 'L00000001', 'Dalritro', 'Dalritro', 1, 0, 0);" +
                              @"INSERT INTO locations (ID, locationid, location, longlocation, base, parent, locationtype) VALUES (2, 'L00000002', 'Dalritro / Disposed', 'Dalritro / Disposed',1,0,8);";
            // ExecuteScript runs each ;-separated INSERT on its own and adds the results, here 1 +
            // 1 = 2. Plain assignment works because result is still 0 at this first step.
            result = ExecuteScript(cmd , cmd.CommandText);

            // Expected total 2; a failed insert gives a value such as 1 + -99 = -98, which fails
            // this test.
            if(result != 2)
            {
              errorMsg = "DatabaseBuilder.AddDefaultData() locations INSERT failed";
              return (int)SQLExecutionResult.Failed;
            }
          }
          catch(Exception ex)
          {
            // The exception is caught per table so the message names locations. The return still
            // passes through the finally, which switches IDENTITY_INSERT off again.
            errorMsg = "DatabaseBuilder.AddDefaultData() locations (" + ex.Message + ")";
            LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData() locations");

            return (int)SQLExecutionResult.Failed;
          }
          finally
          {
            // Runs on success, failure and exception alike. If it throws, the outer catch turns
            // that into -99.
            DBHelpers.SetIdentityInsert(conn , "locations" , false , trans);
          }
        }
        #endregion Locations

        #region SampleFields
        using(DbCommand cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
        {
          try
          {
            // samplefields also receives fixed IDs 1 to 38, so it needs the same IDENTITY_INSERT
            // switch for the duration of its inserts.
            DBHelpers.SetIdentityInsert(conn , "samplefields" , true , trans);

            // IDs 1 to 18 are built-in columns shown in lists (showinlist 1); IDs 19 to 38 map to
            // samples.user01 to user20 and start hidden with userfieldinuse 0. Every row uses
            // projectid 0 and a displayorderindex equal to its ID. Three sqlcolumnname values are
            // table-qualified; locations also has externalref and parent columns, and projects has
            // notes.
            cmd.CommandText = @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (1, 0, 'Sample number', 'samplenumber', 1, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (2, 0, 'Location', 'longlocation', 2, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (3, 0, 'Sub-location', 'sublocation', 3, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (4, 0, 'Batch number', 'batchnumber', 4, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (5, 0, 'Sample type', 'sampletype', 5, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (6, 0, 'External reference', 'samples.externalref', 6, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (7, 0, 'Amount', 'mass', 7, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (8, 0, 'Unit of Measurement', 'measurement', 8, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (9, 0, 'Reagent', 'reagent', 9, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (10, 0, 'Introduction date', 'introdatetime',10, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (11, 0, 'Booked in / out', 'bookinouttext', 11, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (12, 0, 'Last booked out', 'lastbookout', 12, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (13, 0, 'Last booked in', 'lastbookin', 13, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (14, 0, 'Project', 'projecttitle', 14, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (15, 0, 'Notes', 'samples.notes', 15, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (16, 0, 'Parent', 'samples.parent', 16, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (17, 0, 'Retired', 'retired', 17, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (18, 0, 'Disposed', 'disposed', 18, 1, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (19, 0, 'User field 01', 'user01', 19, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (20, 0, 'User field 02', 'user02', 20, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (21, 0, 'User field 03', 'user03', 21, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (22, 0, 'User field 04', 'user04', 22, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (23, 0, 'User field 05', 'user05', 23, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (24, 0, 'User field 06', 'user06', 24, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (25, 0, 'User field 07', 'user07', 25, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (26, 0, 'User field 08', 'user08', 26, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (27, 0, 'User field 09', 'user09', 27, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (28, 0, 'User field 10', 'user10', 28, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (29, 0, 'User field 11', 'user11', 29, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (30, 0, 'User field 12', 'user12', 30, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (31, 0, 'User field 13', 'user13', 31, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (32, 0, 'User field 14', 'user14', 32, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (33, 0, 'User field 15', 'user15', 33, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (34, 0, 'User field 16', 'user16', 34, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (35, 0, 'User field 17', 'user17', 35, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (36, 0, 'User field 18', 'user18', 36, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (37, 0, 'User field 19', 'user19', 37, 0, 0, 0);" +
                              @"INSERT INTO samplefields (ID, projectid, displayname, sqlcolumnname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) VALUES (38, 0, 'User field 20', 'user20', 38, 0, 0, 0);";

            // 38 single-row INSERTs are each counted once, so a full success gives 2 + 38 = 40.
            result += ExecuteScript(cmd , cmd.CommandText);

            // 40 can only arise when both location rows and all 38 sample field rows report one
            // row each.
            if(result != 40) //Include default userfields
            {
              errorMsg = "DatabaseBuilder.AddDefaultData() samplefields INSERT failed";
              return (int)SQLExecutionResult.Failed;
            }
          }
          catch(Exception ex)
          {
            // The message names samplefields; the finally below still switches IDENTITY_INSERT off
            // for this table.
            errorMsg = "DatabaseBuilder.AddDefaultData() samplefields (" + ex.Message + ")";
            LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData() samplefields");

            return (int)SQLExecutionResult.Failed;
          }
          finally
          {
            // Must run before massunits turns IDENTITY_INSERT on, because SQL Server refuses a
            // second table while one is still switched on.
            DBHelpers.SetIdentityInsert(conn , "samplefields" , false , trans);
          }
        }
        #endregion SampleFields

        #region MassUnits
        using(DbCommand cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
        {
          try
          {
            // massunits takes fixed IDs 1 to 5, which needs the identity switch under SQL Server.
            DBHelpers.SetIdentityInsert(conn , "massunits" , true , trans);

            // Five units with IDs 1 to 5. Both schemas limit unit to 5 characters, so longer seed
            // values would fail the insert.
            cmd.CommandText = @"INSERT INTO massunits (ID, unit) VALUES (1, 'ul');" +
                              @"INSERT INTO massunits (ID, unit) VALUES (2, 'ml');" +
                              @"INSERT INTO massunits (ID, unit) VALUES (3, 'cl');" +
                              @"INSERT INTO massunits (ID, unit) VALUES (4, 'mg');" +
                              @"INSERT INTO massunits (ID, unit) VALUES (5, 'g');";
            // 40 + 5 = 45 when all five units insert.
            result += ExecuteScript(cmd , cmd.CommandText);

            // 45 = 2 locations + 38 sample fields + 5 units; any earlier shortfall would already
            // have returned.
            if(result != 45) //Include default locations, samplefields and userfields
            {
              errorMsg = "DatabaseBuilder.AddDefaultData() massunits INSERT failed";
              return (int)SQLExecutionResult.Failed;
            }
          }
          catch(Exception ex)
          {
            errorMsg = "DatabaseBuilder.AddDefaultData() massunits (" + ex.Message + ")";
            LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData() massunits");

            return (int)SQLExecutionResult.Failed;
          }
          finally
          {
            // Turned off before the settings and users steps, so that users can switch it on for
            // its own table.
            DBHelpers.SetIdentityInsert(conn , "massunits" , false , trans);
          }
        }
        #endregion MassUnits

        #region Settings
        using(DbCommand cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
        {
          try
          {
            // settings gets one row with ID 1 and no IDENTITY_INSERT switch, because in the T-SQL
            // schema settings.ID is a plain int primary key. The row fills every NOT NULL column
            // that has no default. Its csvfieldseparator ',' contains no semicolon, so it survives
            // the split in ExecuteScript.
            cmd.CommandText = @"INSERT INTO settings (ID, advancedSecurity, newsamplein, editsamplein, splitsamplein, splitchildin, splitoriginalin, retirein, disposein, dropdownedit,requirebookoutreason, requiredisposalreason, alertsincluderetired, alertsincludedisposed, autoemailruntimeerrors, csvfieldseparator, timeout, version, adminpassword) VALUES (1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, ',', 0, '4.0.0.0','b59299be7cdaee8aea415eb90fd1ebf29927d33e');";
            // 45 + 1 = 46 after the single settings row.
            result += ExecuteScript(cmd , cmd.CommandText);

            // 46 = 2 + 38 + 5 + 1.
            if(result != 46) //Include default locations, samplefields, userfields and mass units
            {
              errorMsg = "DatabaseBuilder.AddDefaultData() settings INSERT failed";
              return (int)SQLExecutionResult.Failed;
            }
          }
          catch(Exception ex)
          {
            // There is no finally here because this step changes no IDENTITY_INSERT state.
            errorMsg = "DatabaseBuilder.AddDefaultData() settings (" + ex.Message + ")";
            LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData() settings");

            return (int)SQLExecutionResult.Failed;
          }
        }
        #endregion Settings

        #region Users
        using(DbCommand cmd = DBHelpers.GetCommand(conn , CommandType.Text , null , trans))
        {
          try
          {
            // users takes the fixed ID 1, so the identity switch is turned on for it.
            DBHelpers.SetIdentityInsert(conn , "users" , true , trans);

            // One ADMIN row with ID 1 that is neither locked out nor forced to change, has retired
            // 0, and has every can* permission column set to 1.
            cmd.CommandText = @"INSERT INTO users (ID, username, userpassword, lockedout, forcechange, changedays, logonattempts, canadmin, canusers, canprojects, cansampletypes, canlocations,canaddsamples, caneditsamples, cansplitsamples, canretiresamples, canbookout, canbookin, canmove, canportable, retired) VALUES (1, 'ADMIN', 'IHMWO', 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0);";
            // 46 + 1 = 47 after the admin row.
            result += ExecuteScript(cmd , cmd.CommandText);

            // 47 is SuccessWithDefaultData, the same value BuildServerDB tests for before building
            // the archive.
            if(result != (int)SQLExecutionResult.SuccessWithDefaultData)  //Include default admin user
            {
              errorMsg = "DatabaseBuilder.AddDefaultData() users INSERT failed";
              return (int)SQLExecutionResult.Failed;
            }
          }
          catch(Exception ex)
          {
            errorMsg = "DatabaseBuilder.AddDefaultData() users (" + ex.Message + ")";
            LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData() users");

            return (int)SQLExecutionResult.Failed;
          }
          finally
          {
            // The last table to switch IDENTITY_INSERT on also switches it off, so BuildServerDB's
            // later commit leaves no table in that state.
            DBHelpers.SetIdentityInsert(conn , "users" , false , trans);
          }
        }
        #endregion Users
      }
      catch(Exception ex)
      {
        // Reached by exceptions outside the per-table handlers, such as from GetCommand or from a
        // finally block. The message is passed on without a table prefix.
        errorMsg = ex.Message;
        LogsDA.WriteErrorLog(ex , "DatabaseBuilder.AddDefaultData()");

        result = (int)SQLExecutionResult.Failed;
      }

      // 47 on full success; every failure path has already returned -99 or set result to -99, so
      // the caller only compares against SuccessWithDefaultData.
      return result;
    }
    #endregion AddDefaultData_

    #region BuildScripts_
    /// <summary>
    /// Builds the full T-SQL schema as one string of ;-terminated statements, which BuildServerDB
    /// sends as a single command. A table must be created before any ALTER TABLE ... FOREIGN KEY
    /// that names it. Moving a CREATE TABLE below a constraint that references it would make the
    /// batch fail.
    /// </summary>
    private static string MSSQLBuildScript
    {
      get
      {
        // Each table appends its CREATE, index and constraint statements to this string in
        // dependency order.
        string cmdString = string.Empty;

        //Locations
        cmdString += @"CREATE TABLE locations(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_locations PRIMARY KEY," +
                        "locationid nvarchar(10) NULL," +
                        "externalref nvarchar(20) NULL," +
                        "location nvarchar(50) NOT NULL," +
                        "longlocation nvarchar(555) NOT NULL," +
                        "base bit NOT NULL," +
                        "parent int NOT NULL," +
                        "locationtype int NOT NULL," +
                        "boxcolumns int NULL," +
                        "boxrows int NULL," +
                        "boxcolsequencing tinyint NULL," +
                        "boxrowsequencing tinyint NULL," +
                        "migrated bit NOT NULL DEFAULT (0));";
        // locationid is nullable but uniquely indexed. A SQL Server unique index admits only one
        // NULL, so at most one location may lack a locationid.
        cmdString += @"CREATE UNIQUE NONCLUSTERED INDEX idx_Locations_FormID ON locations (locationid ASC);";

        //Users
        cmdString += @"CREATE TABLE users(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_users PRIMARY KEY," +
                        "username nvarchar(20) NOT NULL," +
                        "userpassword nvarchar(256) NULL," +
                        "old1 nvarchar(256) NULL," +
                        "old2 nvarchar(256) NULL," +
                        "old3 nvarchar(256) NULL," +
                        "old4 nvarchar(256) NULL," +
                        "old5 nvarchar(256) NULL," +
                        "lockedout bit NOT NULL," +
                        "forcechange bit NOT NULL," +
                        "lastchanged datetime NULL," +
                        "changedays int NULL," +
                        "logonattempts int NULL," +
                        "canadmin bit NOT NULL," +
                        "canusers bit NOT NULL," +
                        "canprojects bit NOT NULL," +
                        "cansampletypes bit NOT NULL," +
                        "canlocations bit NOT NULL," +
                        "canaddsamples bit NOT NULL," +
                        "caneditsamples bit NOT NULL," +
                        "cansplitsamples bit NOT NULL," +
                        "canretiresamples bit NOT NULL," +
                        "canbookout bit NOT NULL," +
                        "canbookin bit NOT NULL," +
                        "canmove bit NOT NULL," +
                        "canportable bit NOT NULL," +
                        "retired bit NOT NULL);";

        //Settings
        cmdString += @"CREATE TABLE settings(" +
                        "ID int NOT NULL " +
                        "CONSTRAINT PK_settings PRIMARY KEY," +
                        "advancedsecurity bit NOT NULL," +
                        "newsamplein bit NOT NULL," +
                        "editsamplein bit NOT NULL," +
                        "splitsamplein bit NOT NULL," +
                        "splitchildin bit NOT NULL," +
                        "splitoriginalin bit NOT NULL," +
                        "retirein bit NOT  NULL," +
                        "disposein bit NOT NULL," +
                        "dropdownedit bit NOT NULL," +
                        "requirebookoutreason bit NOT NULL DEFAULT (1)," +
                        "requiredisposalreason bit NOT NULL DEFAULT (1)," +
                        "alertsincluderetired bit NOT NULL DEFAULT (0)," +
                        "alertsincludedisposed bit NOT NULL DEFAULT (0)," +
                        "autoemailruntimeerrors bit NOT NULL DEFAULT (0)," +
                        "csvfieldseparator nchar(1) NOT NULL," +
                        "timeout bit NOT NULL," +
                        "timeoutinterval int NULL," +
                        "version nvarchar(25) NOT NULL," +
                        "adminpassword nvarchar(256) NOT NULL);";

        //Projects
        cmdString += @"CREATE TABLE projects(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_projects PRIMARY KEY," +
                        "projecttitle nvarchar(50) NOT NULL," +
                        "sponsorname nvarchar(50) NULL," +
                        "contact nvarchar(50) NULL," +
                        "add1 nvarchar(50) NULL," +
                        "add2 nvarchar(50) NULL," +
                        "add3 nvarchar(50) NULL," +
                        "town nvarchar(50) NULL," +
                        "county nvarchar(50) NULL," +
                        "country nvarchar(50) NULL," +
                        "postcode nvarchar(50) NULL," +
                        "tel nvarchar(50) NULL," +
                        "notes nvarchar(1000) NULL," +
                        "boxgridcellidfieldname nvarchar(20) NULL," +
                        "boxgridlinkfieldname nvarchar(20) NULL," +
                        "denydropdownedit bit NOT NULL);";

        //Project Users
        cmdString += @"CREATE TABLE projectusers(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_projectusers PRIMARY KEY," +
                        "userid int NOT NULL," +
                        "projectid int NOT NULL);";
        // A given user can be linked to a given project only once.
        cmdString += @"CREATE UNIQUE NONCLUSTERED INDEX idx_Project_User ON projectusers (userid ASC, projectid ASC);";
        // Deleting a project deletes its projectusers rows with it.
        cmdString += @"ALTER TABLE projectusers ADD CONSTRAINT FK_projectusers_projects FOREIGN KEY (projectid) REFERENCES projects (ID) " +
                        "ON DELETE CASCADE;";

        //Sample Fields/User Fields
        cmdString += @"CREATE TABLE samplefields(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_samplefields PRIMARY KEY," +
                        "projectid int NOT NULL," +
                        "sqlcolumnname nvarchar(50) NOT NULL," +
                        "displayname nvarchar(50) NOT NULL," +
                        "displayorderindex int NOT NULL," +
                        "showinlist bit NOT NULL," +
                        "userfieldinuse bit NOT NULL DEFAULT (0)," +
                        "userfieldmandatory bit NOT NULL DEFAULT (0)," +
                        "importfieldname nvarchar(50) NULL);";
        // Non-unique because many fields share a projectid; all 38 default rows use projectid 0.
        // No projects row can have ID 0 while IDENTITY starts at 1.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_SampleFields_ProjectID ON samplefields (projectid ASC);";
        //Add Projects FK not enforced

        //User Field Combo Items
        cmdString += @"CREATE TABLE userfieldcomboitems(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_userfieldcomboitems PRIMARY KEY," +
                        "userfieldid int NOT NULL," +
                        "itemtext nvarchar(50) NOT NULL);";
        // Deleting a sample field deletes its combo items.
        cmdString += @"ALTER TABLE userfieldcomboitems ADD CONSTRAINT FK_samplefields_userfieldcomboitems FOREIGN KEY (userfieldid) REFERENCES samplefields (ID) " +
                        "ON DELETE CASCADE;";

        //Sample types
        cmdString += @"CREATE TABLE sampletypes(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_sampletypes PRIMARY KEY," +
                        "sampletype nvarchar(50) NOT NULL);";
        // Sample type names must be unique.
        cmdString += @"CREATE UNIQUE NONCLUSTERED INDEX idx_Type ON sampletypes ( sampletype ASC );";

        //Sample type permissions
        cmdString += @"CREATE TABLE sampletypepermissions(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_sampletypepermissions PRIMARY KEY," +
                        "projectid int NOT NULL," +
                        "sampletypeid int NOT NULL);";
        // A sample type can be granted to a project only once.
        cmdString += @"CREATE UNIQUE NONCLUSTERED INDEX idx_Project_SampleType ON sampletypepermissions (projectid ASC, sampletypeid ASC);";
        // Deleting either the project or the sample type removes the permission row.
        cmdString += @"ALTER TABLE sampletypepermissions ADD CONSTRAINT FK_sampletypepermissions_projects FOREIGN KEY (projectid) REFERENCES projects (ID)" +
                        "ON DELETE CASCADE;";
        cmdString += @"ALTER TABLE sampletypepermissions ADD CONSTRAINT FK_sampletypepermissions_sampletypes FOREIGN KEY (sampletypeid) REFERENCES sampletypes (ID)" +
                        "ON DELETE CASCADE;";

        //File Links
        cmdString += @"CREATE TABLE filelinks(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_filelinks PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "sampleid int NULL," +
                        "batchnumber nvarchar(50) NULL," +
                        "filepath nvarchar(1000) NOT NULL);";

        //Samples
        cmdString += @"CREATE TABLE samples(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_samples PRIMARY KEY," +
                        "samplenumber nvarchar(10) NULL," +
                        "locationid int NOT NULL," +
                        "projectid int NOT NULL," +
                        "sublocation nvarchar(10) NULL," +
                        "batchnumber nvarchar(50) NULL," +
                        "sampletype nvarchar(50) NOT NULL," +
                        "externalref nvarchar(50) NULL," +
                        "mass float NULL," +
                        "measurement nvarchar(20) NULL," +
                        "reagent float NULL," +
                        "introdatetime datetime NOT NULL," +
                        "bookinout tinyint NOT NULL," +
                        "bookinouttext nvarchar(50) NULL," +
                        "lastbookout datetime NULL," +
                        "lastbookin datetime NULL," +
                        "notes nvarchar(1000) NULL," +
                        "parent nvarchar(10) NULL," +
                        "retired bit NOT NULL DEFAULT (0)," +
                        "disposed bit NOT NULL DEFAULT (0)," +
                        "user01 nvarchar(50) NULL," +
                        "user02 nvarchar(50) NULL," +
                        "user03 nvarchar(50) NULL," +
                        "user04 nvarchar(50) NULL," +
                        "user05 nvarchar(50) NULL," +
                        "user06 nvarchar(50) NULL," +
                        "user07 nvarchar(50) NULL," +
                        "user08 nvarchar(50) NULL," +
                        "user09 nvarchar(50) NULL," +
                        "user10 nvarchar(50) NULL," +
                        "user11 nvarchar(50) NULL," +
                        "user12 nvarchar(50) NULL," +
                        "user13 nvarchar(50) NULL," +
                        "user14 nvarchar(50) NULL," +
                        "user15 nvarchar(50) NULL," +
                        "user16 float NULL," +
                        "user17 float NULL," +
                        "user18 float NULL," +
                        "user19 datetime NULL," +
                        "user20 datetime NULL," +
                        "mysamples nvarchar(500) NULL," +
                        "lockstatus tinyint NOT NULL DEFAULT (0)," +
                        "lockdatetime datetime NULL," +
                        "lockuser nvarchar(20) NULL);";
        // samplenumber is nullable but unique, so as with locationid SQL Server accepts one NULL
        // at most.
        cmdString += @"CREATE UNIQUE NONCLUSTERED INDEX idx_Number ON samples (samplenumber ASC);";
        // Not unique, because many samples can share a batch number.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_BatchNo ON samples (batchnumber ASC);";
        cmdString += @"CREATE NONCLUSTERED INDEX idx_Samples_LocationID ON samples (locationid ASC);";
        cmdString += @"CREATE NONCLUSTERED INDEX idx_Samples_ProjectID ON samples (projectid ASC);";
        // With no ON DELETE action, a project or location still referenced by samples cannot be
        // deleted, which is why projects and locations must exist before samples rows are
        // inserted.
        cmdString += @"ALTER TABLE samples ADD CONSTRAINT FK_samples_projects FOREIGN KEY (projectid) REFERENCES projects (ID);";
        // The seeded location IDs 1 and 2 are the only valid locationid values in a freshly built
        // database.
        cmdString += @"ALTER TABLE samples ADD CONSTRAINT FK_samples_locations FOREIGN KEY (locationid) REFERENCES locations (ID); ";

        //Sample History
        cmdString += @"CREATE TABLE history(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_history PRIMARY KEY," +
                        "sampleid int NOT NULL," +
                        "samplenumber nvarchar(10) NOT NULL," +
                        "project nvarchar(255) NOT NULL," +
                        "batchnumber nvarchar(50) NULL," +
                        "actiontype nvarchar(25) NOT NULL," +
                        "details nvarchar(4000) NOT NULL," +
                        "username nvarchar(20) NOT NULL," +
                        "datetime datetime NOT NULL);";
        // Lookups by samplenumber are indexed here, but history carries no foreign key to samples,
        // so history rows stay when a sample goes.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_History_SampNo ON history (samplenumber ASC);";

        //Mass Unit
        cmdString += @"CREATE TABLE massunits(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_massunits PRIMARY KEY," +
                        "unit nvarchar(5) NOT NULL);";

        //Reasons
        cmdString += @"CREATE TABLE reasons(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_reasons PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "text nvarchar(50) NOT NULL);";
        // Reasons are indexed by type for lookups of one type's list.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_ReasonType ON reasons (type ASC);";

        //Searches
        cmdString += @"CREATE TABLE searches(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_searches PRIMARY KEY," +
                        "search nvarchar(1000) NOT NULL);";

        //Company
        cmdString += @"CREATE TABLE company(ID int NOT NULL " +
                        "CONSTRAINT PK_company PRIMARY KEY," +
                        "company nvarchar(50) NULL," +
                        "contact nvarchar(50) NULL," +
                        "add1 nvarchar(50) NULL," +
                        "add2 nvarchar(50) NULL," +
                        "add3 nvarchar(50) NULL," +
                        "town nvarchar(50) NULL," +
                        "county nvarchar(50) NULL," +
                        "postcode nvarchar(50) NULL," +
                        "tel nvarchar(50) NULL," +
                        "email nvarchar(50) NULL," +
                        "websiteurl nvarchar(50) NULL);";

        //Labels
        cmdString += @"CREATE TABLE labels(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_labels PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "labelname nvarchar(50) NOT NULL," +
                        "width int NOT NULL," +
                        "height int NOT NULL," +
                        "across int NOT NULL," +
                        "gap int NOT NULL," +
                        "offseth int NOT NULL," +
                        "offsetv int NOT NULL);";

        //Label Elements
        cmdString += @"CREATE TABLE labelelements(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_labelelements PRIMARY KEY," +
                        "labelid int NOT NULL," +
                        "type tinyint NOT NULL," +
                        "x int NOT NULL," +
                        "y int NOT NULL," +
                        "rotation int NOT NULL," +
                        "pointsize int NULL," +
                        "height int NULL," +
                        "showhumanreadable bit NOT NULL DEFAULT (0)," +
                        "font nvarchar(150) NULL," +
                        "fixeddata nvarchar(50) NULL," +
                        "datafield nvarchar(50) NULL);";
        // Speeds fetching all elements of one label.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_LabelElements_LabelID ON labelelements (labelid ASC);";
        // Deleting a label deletes its elements.
        cmdString += @"ALTER TABLE labelelements ADD CONSTRAINT FK_labelelements_labels FOREIGN KEY (labelid) REFERENCES labels (ID) " +
                        "ON DELETE CASCADE;";

        //Messages
        cmdString += @"CREATE TABLE messages(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_messages PRIMARY KEY," +
                        "sentdatetime datetime NOT NULL," +
                        "fromuser nvarchar(20) NOT NULL," +
                        "touser nvarchar(20) NOT NULL," +
                        "subject nvarchar(100) NULL," +
                        "message nvarchar(1000) NOT NULL," +
                        "msgread bit NOT NULL DEFAULT (0));";



        //Alerts
        cmdString += @"CREATE TABLE alerts(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_alerts PRIMARY KEY," +
                        "name nvarchar(50) NOT NULL," +
                        "type tinyint NOT NULL," +
                        "projectid int NOT NULL," +
                        "batchnumber nvarchar(50) NULL," +
                        "sampleid int NULL," +
                        "datefieldid tinyint NOT NULL," +
                        "alertdate datetime NULL," +
                        "intervalid tinyint NULL," +
                        "intervals int NULL);";

        //Audits
        cmdString += @"CREATE TABLE audits(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_audits PRIMARY KEY," +
                        "description nvarchar(555) NOT NULL," +
                        "openeddatetime datetime NOT NULL," +
                        "rootlocationid int NOT NULL," +
                        "rootlonglocation nvarchar(555) NOT NULL," +
                        "includesubs bit NOT NULL," +
                        "locksamples bit NOT NULL," +
                        "closeddatetime datetime NULL," +
                        "status tinyint NOT NULL);";
        // An audit's root location must exist, and a location used as an audit root cannot be
        // deleted while the audit remains.
        cmdString += @"ALTER TABLE audits ADD CONSTRAINT FK_audits_locations FOREIGN KEY (rootlocationid) REFERENCES locations (ID);";

        //Audit Locations
        cmdString += @"CREATE TABLE auditlocations(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_auditlocations PRIMARY KEY," +
                        "auditid int NOT NULL," +
                        "locationid int NOT NULL," +
                        "longlocation nvarchar(555) NOT NULL," +
                        "done bit NOT NULL DEFAULT (0));";
        // Deleting an audit cascades to its auditlocations, and through the auditresults
        // constraint below, on to their results.
        cmdString += @"ALTER TABLE auditlocations ADD CONSTRAINT FK_audits_auditlocations FOREIGN KEY (auditid) REFERENCES audits (ID) " +
                        "ON DELETE CASCADE;";

        //Audit Results
        cmdString += @"CREATE TABLE auditresults(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_auditresults PRIMARY KEY," +
                        "auditlocationid int NOT NULL," +
                        "sampleid int NOT NULL," +
                        "samplenumber nvarchar(50) NOT NULL," +
                        "systemlocationid int NULL," +
                        "systemlonglocation nvarchar(555) NULL," +
                        "systemsublocation nvarchar(10) NULL," +
                        "actuallocationid int NULL," +
                        "actuallonglocation nvarchar(555) NULL," +
                        "scanneddatetime datetime NULL," +
                        "username nvarchar(20) NULL," +
                        "exception tinyint NOT NULL," +
                        "status tinyint NOT NULL);";
        // Results are fetched by audit location, so that column is indexed.
        cmdString += @"CREATE NONCLUSTERED INDEX idx_AuditResults_AuditLocID ON auditresults (auditlocationid ASC);";
        // Completes the cascade chain audits → auditlocations → auditresults.
        cmdString += @"ALTER TABLE auditresults ADD CONSTRAINT FK_auditresults_auditlocation FOREIGN KEY (auditlocationid) REFERENCES auditlocations (ID) " +
                        "ON DELETE CASCADE;";

        //Mobile Transactions
        cmdString += @"CREATE TABLE mobiletransactions(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_mobiletransactions PRIMARY KEY," +
                        "downloadid nvarchar(255) NOT NULL," +
                        "datetimestamp datetime NOT NULL," +
                        "type tinyint NOT NULL," +
                        "sampleid int NULL," +
                        "samplenumber nvarchar(50) NULL," +
                        "locationid int NULL," +
                        "locationfullpath nvarchar(555) NULL," +
                        "sublocation nvarchar(10) NULL," +
                        "auditid int NULL," +
                        "reasonid int NULL," +
                        "username nvarchar(20) NOT NULL," +
                        "exception tinyint NOT NULL," +
                        "processed bit NOT NULL DEFAULT (0));";

        // The string is rebuilt on every property read; nothing is cached between calls.
        return cmdString;
      }
    }

    /// <summary>
    /// The MySQL form of the main schema, with the same table and constraint names in the same
    /// order. bit becomes tinyint(1), IDENTITY becomes AUTO_INCREMENT, and text columns mostly
    /// carry CHARACTER SET UTF8. Unlike the T-SQL script, settings and company IDs are
    /// AUTO_INCREMENT here. Explicit IDs in the seed inserts are still accepted, which
    /// SetIdentityInsert leaves alone on MySQL.
    /// </summary>
    private static string MySQLBuildScript
    {
      get
      {
        // Built the same way as the T-SQL script and sent by BuildServerDB as one command.
        string cmdString = string.Empty; ;

        //Locations
        cmdString += @"CREATE TABLE locations(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "locationid varchar(10) CHARACTER SET UTF8 NULL," +
                        "externalref varchar(20) CHARACTER SET UTF8 NULL," +
                        "location varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "longlocation varchar(555) CHARACTER SET UTF8 NOT NULL," +
                        "base tinyint(1) NOT NULL," +
                        "parent int NOT NULL," +
                        "locationtype int NOT NULL," +
                        "boxcolumns int NULL," +
                        "boxrows int NULL," +
                        "boxcolsequencing tinyint NULL," +
                        "boxrowsequencing tinyint NULL," +
                        "migrated tinyint(1) NOT NULL DEFAULT 0);";
        // A MySQL unique index allows many NULLs, unlike the SQL Server index of the same name.
        cmdString += @"CREATE UNIQUE INDEX idx_Locations_FormID ON locations (locationid);";

        //Users
        cmdString += @"CREATE TABLE users(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "username varchar(20) NOT NULL," +
                        "userpassword varchar(256) CHARACTER SET UTF8 NULL," +
                        "old1 varchar(256) CHARACTER SET UTF8 NULL," +
                        "old2 varchar(256) CHARACTER SET UTF8 NULL," +
                        "old3 varchar(256) CHARACTER SET UTF8 NULL," +
                        "old4 varchar(256) CHARACTER SET UTF8 NULL," +
                        "old5 varchar(256) CHARACTER SET UTF8 NULL," +
                        "lockedout tinyint(1) NOT NULL," +
                        "forcechange tinyint(1) NOT NULL," +
                        "lastchanged datetime NULL," +
                        "changedays int NULL," +
                        "logonattempts int NULL," +
                        "canadmin tinyint(1) NOT NULL," +
                        "canusers tinyint(1) NOT NULL," +
                        "canprojects tinyint(1) NOT NULL," +
                        "cansampletypes tinyint(1) NOT NULL," +
                        "canlocations tinyint(1) NOT NULL," +
                        "canaddsamples tinyint(1) NOT NULL," +
                        "caneditsamples tinyint(1) NOT NULL," +
                        "cansplitsamples tinyint(1) NOT NULL," +
                        "canretiresamples tinyint(1) NOT NULL," +
                        "canbookout tinyint(1) NOT NULL," +
                        "canbookin tinyint(1) NOT NULL," +
                        "canmove tinyint(1) NOT NULL," +
                        "canportable tinyint(1) NOT NULL," +
                        "retired tinyint(1) NOT NULL);";

        //Settings
        cmdString += @"CREATE TABLE settings(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "advancedsecurity tinyint(1) NOT NULL," +
                        "newsamplein tinyint(1) NOT NULL," +
                        "editsamplein tinyint(1) NOT NULL," +
                        "splitsamplein tinyint(1) NOT NULL," +
                        "splitchildin tinyint(1) NOT NULL," +
                        "splitoriginalin tinyint(1) NOT NULL," +
                        "retirein tinyint(1) NOT  NULL," +
                        "disposein tinyint(1) NOT NULL," +
                        "dropdownedit tinyint(1) NOT NULL," +
                        "requirebookoutreason tinyint(1) NOT NULL DEFAULT 1," +
                        "requiredisposalreason tinyint(1) NOT NULL DEFAULT 1," +
                        "alertsincluderetired tinyint(1) NOT NULL DEFAULT 0," +
                        "alertsincludedisposed tinyint(1) NOT NULL DEFAULT 0," +
                        "autoemailruntimeerrors tinyint(1) NOT NULL DEFAULT 0," +
                        "csvfieldseparator char(1) CHARACTER SET UTF8 NOT NULL," +
                        "timeout tinyint(1) NOT NULL," +
                        "timeoutinterval int NULL," +
                        "version varchar(25) CHARACTER SET UTF8 NOT NULL," +
                        "adminpassword varchar(256) CHARACTER SET UTF8 NOT NULL);";

        //Projects
        cmdString += @"CREATE TABLE projects(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "projecttitle varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "sponsorname varchar(50) CHARACTER SET UTF8 NULL," +
                        "contact varchar(50) CHARACTER SET UTF8 NULL," +
                        "add1 varchar(50) CHARACTER SET UTF8 NULL," +
                        "add2 varchar(50) CHARACTER SET UTF8 NULL," +
                        "add3 varchar(50) CHARACTER SET UTF8 NULL," +
                        "town varchar(50) CHARACTER SET UTF8 NULL," +
                        "county varchar(50) CHARACTER SET UTF8 NULL," +
                        "country varchar(50) CHARACTER SET UTF8 NULL," +
                        "postcode varchar(50) CHARACTER SET UTF8 NULL," +
                        "tel varchar(50) CHARACTER SET UTF8 NULL," +
                        "notes varchar(1000) CHARACTER SET UTF8 NULL," +
                        "boxgridcellidfieldname varchar(20) CHARACTER SET UTF8 NULL," +
                        "boxgridlinkfieldname varchar(20) CHARACTER SET UTF8 NULL," +
                        "denydropdownedit tinyint(1) NOT NULL);";

        //Project Users
        cmdString += @"CREATE TABLE projectusers(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "userid int NOT NULL," +
                        "projectid int NOT NULL);";
        // The same single-link rule as the T-SQL script, on the column pair.
        cmdString += @"CREATE UNIQUE INDEX idx_Project_User ON projectusers (userid, projectid);";
        // Cascades from projects exactly as the T-SQL constraint does.
        cmdString += @"ALTER TABLE projectusers ADD CONSTRAINT FK_projectusers_projects FOREIGN KEY (projectid) REFERENCES projects (ID) " +
                        "ON DELETE CASCADE;";

        //Sample Fields/User Fields
        cmdString += @"CREATE TABLE samplefields(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "projectid int NOT NULL," +
                        "sqlcolumnname varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "displayname varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "displayorderindex int NOT NULL," +
                        "showinlist tinyint(1) NOT NULL," +
                        "userfieldinuse tinyint(1) NOT NULL DEFAULT 0," +
                        "userfieldmandatory tinyint(1) NOT NULL DEFAULT 0," +
                        "importfieldname varchar(50) CHARACTER SET UTF8 NULL);";
        // Non-unique, like the T-SQL index, since the default fields share projectid 0.
        cmdString += @"CREATE INDEX idx_SampleFields_ProjectID ON samplefields (projectid);";
        // Appended as an SQL block comment, so the text reaches the server inside the batch but
        // executes nothing.
        cmdString += @"/*Add Projects FK not enforced*/";

        //User Field Combo Items
        cmdString += @"CREATE TABLE userfieldcomboitems(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "userfieldid int NOT NULL," +
                        "itemtext varchar(50) CHARACTER SET UTF8 NOT NULL);";
        // Deleting a sample field deletes its combo items, as in the T-SQL schema.
        cmdString += @"ALTER TABLE userfieldcomboitems ADD CONSTRAINT FK_samplefields_userfieldcomboitems FOREIGN KEY (userfieldid) REFERENCES samplefields (ID) " +
                        "ON DELETE CASCADE;";

        //Sample types
        cmdString += @"CREATE TABLE sampletypes(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "sampletype varchar(50) CHARACTER SET UTF8 NOT NULL);";
        // Sample type names must be unique.
        cmdString += @"CREATE UNIQUE INDEX idx_Type ON sampletypes ( sampletype);";

        //Sample type permissions
        cmdString += @"CREATE TABLE sampletypepermissions(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "projectid int NOT NULL," +
                        "sampletypeid int NOT NULL);";
        // A sample type can be granted to a project only once.
        cmdString += @"CREATE UNIQUE INDEX idx_Project_SampleType ON sampletypepermissions (projectid, sampletypeid);";
        cmdString += @"ALTER TABLE sampletypepermissions ADD CONSTRAINT FK_sampletypepermissions_projects FOREIGN KEY (projectid) REFERENCES projects (ID)" +
                        "ON DELETE CASCADE;";
        cmdString += @"ALTER TABLE sampletypepermissions ADD CONSTRAINT FK_sampletypepermissions_sampletypes FOREIGN KEY (sampletypeid) REFERENCES sampletypes (ID)" +
                        "ON DELETE CASCADE;";

        //File Links
        cmdString += @"CREATE TABLE filelinks(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "sampleid int NULL," +
                        "batchnumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "filepath varchar(1000) CHARACTER SET UTF8 NOT NULL);";

        //Samples
        cmdString += @"CREATE TABLE samples(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "samplenumber varchar(10) CHARACTER SET UTF8 NULL," +
                        "locationid int NOT NULL," +
                        "projectid int NOT NULL," +
                        "sublocation varchar(10) CHARACTER SET UTF8 NULL," +
                        "batchnumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "sampletype varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "externalref varchar(50) CHARACTER SET UTF8 NULL," +
                        "mass float NULL," +
                        "measurement varchar(20) CHARACTER SET UTF8 NULL," +
                        "reagent float NULL," +
                        "introdatetime datetime NOT NULL," +
                        "bookinout tinyint NOT NULL," +
                        "bookinouttext varchar(50) CHARACTER SET UTF8 NULL," +
                        "lastbookout datetime NULL," +
                        "lastbookin datetime NULL," +
                        "notes varchar(1000) CHARACTER SET UTF8 NULL," +
                        "parent varchar(10) CHARACTER SET UTF8 NULL," +
                        "retired tinyint(1) NOT NULL DEFAULT 0," +
                        "disposed tinyint(1) NOT NULL DEFAULT 0," +
                        "user01 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user02 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user03 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user04 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user05 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user06 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user07 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user08 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user09 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user10 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user11 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user12 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user13 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user14 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user15 varchar(50) CHARACTER SET UTF8 NULL," +
                        "user16 float NULL," +
                        "user17 float NULL," +
                        "user18 float NULL," +
                        "user19 datetime NULL," +
                        "user20 datetime NULL," +
                        "mysamples varchar(500) CHARACTER SET UTF8 NULL," +
                        "lockstatus tinyint NOT NULL DEFAULT 0," +
                        "lockdatetime datetime NULL," +
                        "lockuser varchar(20) CHARACTER SET UTF8 NULL);";
        // Unique sample numbers; MySQL allows any number of NULL samplenumber rows under this
        // index.
        cmdString += @"CREATE UNIQUE INDEX idx_Number ON samples (samplenumber);";
        cmdString += @"CREATE INDEX idx_BatchNo ON samples (batchnumber);";
        cmdString += @"CREATE INDEX idx_Samples_LocationID ON samples (locationid);";
        cmdString += @"CREATE INDEX idx_Samples_ProjectID ON samples (projectid);";
        // No ON DELETE action, so referenced projects and locations cannot be deleted, as in the
        // T-SQL schema.
        cmdString += @"ALTER TABLE samples ADD CONSTRAINT FK_samples_projects FOREIGN KEY (projectid) REFERENCES projects (ID);";
        cmdString += @"ALTER TABLE samples ADD CONSTRAINT FK_samples_locations FOREIGN KEY (locationid) REFERENCES locations (ID); ";

        //Sample History
        cmdString += @"CREATE TABLE history(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "sampleid int NOT NULL," +
                        "samplenumber varchar(10) CHARACTER SET UTF8 NOT NULL," +
                        "project varchar(255) CHARACTER SET UTF8 NOT NULL," +
                        "batchnumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "actiontype varchar(25) CHARACTER SET UTF8  NOT NULL," +
                        "details varchar(4000) CHARACTER SET UTF8 NOT NULL," +
                        "username varchar(20) CHARACTER SET UTF8 NOT NULL," +
                        "datetime datetime NOT NULL);";
        // History lookups by sample number are indexed.
        cmdString += @"CREATE INDEX idx_History_SampNo ON history (samplenumber);";

        //Mass Unit
        cmdString += @"CREATE TABLE massunits(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "unit varchar(5) CHARACTER SET UTF8 NOT NULL);";

        //Reasons
        cmdString += @"CREATE TABLE reasons(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "text varchar(50) CHARACTER SET UTF8 NOT NULL);";
        cmdString += @"CREATE INDEX idx_ReasonType ON reasons (type);";

        //Searches
        cmdString += @"CREATE TABLE searches(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "search varchar(1000) CHARACTER SET UTF8 NOT NULL);";

        //Company
        cmdString += @"CREATE TABLE company(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "company varchar(50) CHARACTER SET UTF8 NULL," +
                        "contact varchar(50) CHARACTER SET UTF8 NULL," +
                        "add1 varchar(50) CHARACTER SET UTF8 NULL," +
                        "add2 varchar(50) CHARACTER SET UTF8 NULL," +
                        "add3 varchar(50) CHARACTER SET UTF8 NULL," +
                        "town varchar(50) CHARACTER SET UTF8 NULL," +
                        "county varchar(50) CHARACTER SET UTF8 NULL," +
                        "postcode varchar(50) CHARACTER SET UTF8 NULL," +
                        "tel varchar(50) CHARACTER SET UTF8 NULL," +
                        "email varchar(50) CHARACTER SET UTF8 NULL," +
                        "websiteurl varchar(50) CHARACTER SET UTF8 NULL);";

        //Labels
        cmdString += @"CREATE TABLE labels(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "type tinyint NOT NULL," +
                        "labelname varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "width int NOT NULL," +
                        "height int NOT NULL," +
                        "across int NOT NULL," +
                        "gap int NOT NULL," +
                        "offseth int NOT NULL," +
                        "offsetv int NOT NULL);";

        //Label Elements
        cmdString += @"CREATE TABLE labelelements(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "labelid int NOT NULL," +
                        "type tinyint NOT NULL," +
                        "x int NOT NULL," +
                        "y int NOT NULL," +
                        "rotation int NOT NULL," +
                        "pointsize int NULL," +
                        "height int NULL," +
                        "showhumanreadable tinyint(1) NOT NULL DEFAULT 0," +
                        "font varchar(150) CHARACTER SET UTF8 NULL," +
                        "fixeddata varchar(50) CHARACTER SET UTF8 NULL," +
                        "datafield varchar(50) CHARACTER SET UTF8 NULL);";
        cmdString += @"CREATE INDEX idx_LabelElements_LabelID ON labelelements (labelid);";
        // Deleting a label deletes its elements.
        cmdString += @"ALTER TABLE labelelements ADD CONSTRAINT FK_labelelements_labels FOREIGN KEY (labelid) REFERENCES labels (ID) " +
                        "ON DELETE CASCADE;";

        //Messages
        cmdString += @"CREATE TABLE messages(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "sentdatetime datetime NOT NULL," +
                        "fromuser varchar(20) CHARACTER SET UTF8 NOT NULL," +
                        "touser varchar(20) CHARACTER SET UTF8 NOT NULL," +
                        "subject varchar(100) CHARACTER SET UTF8 NULL," +
                        "message varchar(1000) CHARACTER SET UTF8 "
                        + "NOT NULL," +
                        "msgread tinyint(1) NOT NULL DEFAULT 0);";

        //Alerts
        cmdString += @"CREATE TABLE alerts(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "name varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "type tinyint NOT NULL," +
                        "projectid int NOT NULL," +
                        "batchnumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "sampleid int NULL," +
                        "datefieldid tinyint NOT NULL," +
                        "alertdate datetime NULL," +
                        "intervalid tinyint NULL," +
                        "intervals int NULL);";

        //Audits
        cmdString += @"CREATE TABLE audits(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "description varchar(555) CHARACTER SET UTF8 NOT NULL," +
                        "openeddatetime datetime NOT NULL," +
                        "rootlocationid int NOT NULL," +
                        "rootlonglocation varchar(555) CHARACTER SET UTF8 NOT NULL," +
                        "includesubs tinyint(1) NOT NULL," +
                        "locksamples tinyint(1) NOT NULL," +
                        "closeddatetime datetime NULL," +
                        "status tinyint NOT NULL);";
        // An audit's root location must exist in locations.
        cmdString += @"ALTER TABLE audits ADD CONSTRAINT FK_audits_locations FOREIGN KEY (rootlocationid) REFERENCES locations (ID);";

        //Audit Locations
        cmdString += @"CREATE TABLE auditlocations(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "auditid int NOT NULL," +
                        "locationid int NOT NULL," +
                        "longlocation varchar(555) CHARACTER SET UTF8 NOT NULL," +
                        "done tinyint(1) NOT NULL);";
        // Deleting an audit cascades to its audit locations.
        cmdString += @"ALTER TABLE auditlocations ADD CONSTRAINT FK_audits_auditlocations FOREIGN KEY (auditid) REFERENCES audits (ID) " +
                        "ON DELETE CASCADE;";

        //Audit Results
        cmdString += @"CREATE TABLE auditresults(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "auditlocationid int NOT NULL," +
                        "sampleid int NOT NULL," +
                        "samplenumber varchar(50) CHARACTER SET UTF8 NOT NULL," +
                        "systemlocationid int NULL," +
                        "systemlonglocation varchar(555) CHARACTER SET UTF8 NULL," +
                        "systemsublocation varchar(10) CHARACTER SET UTF8 NULL," +
                        "actuallocationid int NULL," +
                        "actuallonglocation varchar(555) CHARACTER SET UTF8 NULL," +
                        "scanneddatetime datetime NULL," +
                        "username varchar(20) CHARACTER SET UTF8 NULL," +
                        "exception tinyint NOT NULL," +
                        "status tinyint NOT NULL);";
        cmdString += @"CREATE INDEX idx_AuditResults_AuditLocID ON auditresults (auditlocationid);";
        // Deleting an audit location cascades to its results, completing the chain from audits.
        cmdString += @"ALTER TABLE auditresults ADD CONSTRAINT FK_auditresults_auditlocation FOREIGN KEY (auditlocationid) REFERENCES auditlocations (ID) " +
                        "ON DELETE CASCADE;";

        //Mobile Transactions
        cmdString += @"CREATE TABLE mobiletransactions(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "downloadid varchar(255) CHARACTER SET UTF8 NOT NULL," +
                        "datetimestamp datetime NOT NULL," +
                        "type tinyint NOT NULL," +
                        "sampleid int NULL," +
                        "samplenumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "locationid int NULL," +
                        "locationfullpath varchar(555) CHARACTER SET UTF8 NULL," +
                        "sublocation varchar(10) CHARACTER SET UTF8 NULL," +
                        "auditid int NULL," +
                        "reasonid int NULL," +
                        "username varchar(20) CHARACTER SET UTF8 NOT NULL," +
                        "exception tinyint NOT NULL," +
                        "processed tinyint(1) NOT NULL DEFAULT 0);";

        // Rebuilt on each read, like the T-SQL property.
        return cmdString;
      }
    }

    /// <summary>
    /// T-SQL archive table. Its columns match the main history table except that historyid replaces
    /// sampleid, and it has no samplenumber index. BuildArchiveDB sends it as a single command.
    /// </summary>
    private static string MSSQLArchiveBuildScript
    {
      get
      {
        string cmdString = string.Empty;

        //Sample History
        cmdString += @"CREATE TABLE history(ID int IDENTITY(1,1) NOT NULL " +
                        "CONSTRAINT PK_history PRIMARY KEY," +
                        "historyid int NOT NULL," +
                        "samplenumber nvarchar(10) NOT NULL," +
                        "project nvarchar(255) NOT NULL," +
                        "batchnumber nvarchar(50) NULL," +
                        "actiontype nvarchar(25) NOT NULL," +
                        "details nvarchar(4000) NOT NULL," +
                        "username nvarchar(20) NOT NULL," +
                        "datetime datetime NOT NULL);";

        // A single statement, so BuildArchiveDB's -1 success test covers the whole script.
        return cmdString;
      }
    }

    /// <summary>
    /// MySQL form of the archive history table, with the same columns as the T-SQL archive script.
    /// </summary>
    private static string MySQLArchiveBuildScript
    {
      get
      {
        string cmdString = string.Empty; ;

        //Sample History
        cmdString += @"CREATE TABLE history(ID int NOT NULL AUTO_INCREMENT PRIMARY KEY," +
                        "historyid int NOT NULL," +
                        "samplenumber varchar(10) CHARACTER SET UTF8 NOT NULL," +
                        "project varchar(255) CHARACTER SET UTF8 NOT NULL," +
                        "batchnumber varchar(50) CHARACTER SET UTF8 NULL," +
                        "actiontype varchar(25) CHARACTER SET UTF8 NOT NULL," +
                        "details varchar(4000) CHARACTER SET UTF8 NOT NULL," +
                        "username varchar(20) CHARACTER SET UTF8 NOT NULL," +
                        "datetime datetime NOT NULL);";

        // BuildArchiveDB maps a result of 0 from this script to success under the MySQL provider.
        return cmdString;
      }
    }
    #endregion BuildScripts_

    #region Helpers_
    //Splits the script on semi colons, executes individually
    internal static int ExecuteScript(DbCommand cmd, string script)
    {
      // Sum of ExecuteCmd results, so with one-row INSERTs it equals the rows inserted; the five
      // massunits statements give 5.
      int result = 0;
      // The split ignores quotes, so no literal inside a script passed here may contain ';'. The
      // seed values used by AddDefaultData contain none.
      string[] commands = script.Split(';');

      foreach(string command in commands)
      {
        // The piece after a final ';' is empty and skipped, so a script ending in ';' runs once
        // per statement. Pieces holding only whitespace are not skipped.
        if(!string.IsNullOrEmpty(command))
        {
          // One command object, with its connection and transaction, is reused for every
          // statement.
          cmd.CommandText = command;
          // A failing statement adds -99 instead of stopping the loop, so later statements still
          // run and the total falls well below the expected count.
          result += DBHelpers.ExecuteCmd(cmd , true);
        }
      }

      // The caller compares this sum with its expected count; this method itself never reports
      // failure directly.
      return result;
    }
    #endregion Helpers_

    #region DropTables
    /// <summary>
    /// DROP TABLE script for the main schema. Several referencing tables come before the tables
    /// they point to: labelelements before labels, projectusers and sampletypepermissions before
    /// projects and sampletypes, samples before projects and locations, and userfieldcomboitems
    /// before samplefields.
    /// </summary>
    private static string DropAllTables
    {
      get
      {
        // Statements are ;-terminated, in the same form as the build scripts.
        string script = string.Empty;

        script += @"DROP TABLE alerts;" +
                  @"DROP TABLE auditdetails;" +
                  @"DROP TABLE audits;" +
                  @"DROP TABLE company;" +
                  @"DROP TABLE filelinks;" +
                  @"DROP TABLE history;" +
                  @"DROP TABLE labelelements;" +
                  @"DROP TABLE labels;" +
                  @"DROP TABLE massunits;" +
                  @"DROP TABLE messages;" +
                  @"DROP TABLE mobiletransactions;" +
                  @"DROP TABLE projectusers;" +
                  @"DROP TABLE reasons;" +
                  @"DROP TABLE sampletypepermissions;" +
                  @"DROP TABLE sampletypes;" +
                  @"DROP TABLE searches;" +
                  @"DROP TABLE samples;" +
                  @"DROP TABLE userfieldcomboitems;" +
                  @"DROP TABLE samplefields;" +
                  @"DROP TABLE users;" +
                  @"DROP TABLE settings;" +
                  @"DROP TABLE projects;" +
                  @"DROP TABLE locations;";

        // Rebuilt on each read.
        return script;
      }
    }

    /// <summary>
    /// Drops a table named history. Both the main and the archive build scripts create a table of
    /// that name, so which one goes depends on the connection that runs this.
    /// </summary>
    private static string DropArchiveTable
    {
      get
      {
        string script = @"DROP TABLE history;";

        return script;
      }
    }
    #endregion DropTables
  }
}
