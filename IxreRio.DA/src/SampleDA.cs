/*
 * Reads and writes sample records, their file links, drop-down items and history rows, using
 * static methods that share no state except the three events and the Config values they read. Most
 * public methods open a connection from DBHelpers and, for writes, a transaction. They then hand
 * off to a private or internal overload that takes the connection and transaction, so an insert or
 * update and its file links, drop-down items and history rows all land in one transaction. That
 * transaction is committed only at the outer level. Reads turn joined sample, location and project
 * rows into Sample objects through Fill, and list reads then run SetListProperties to derive flags
 * for the whole list. Most methods catch their own exceptions, log them through LogsDA and return
 * null, 0, -1 or a failed result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using IxreRio.BO;
using static IxreRio.BO.Mobile;
using Gnosis.Logging;

namespace IxreRio.DA
{
    /// <summary>
    /// Static class providing database access methods for the
    /// Sample business object.
    /// </summary>
    public class SampleDA
    {
        #region Events...

        /// <summary>
        /// Static event, so a handler attached here stays attached for every later call from
        /// anywhere in the program until it is removed.
        /// </summary>
        public static event SplitEventHandler SplitProgressEvent;
        /// <summary>
        /// Raised by the inner Add once for each inserted row, after that sample's file links,
        /// history and drop-down items are written but before the outer transaction commits. A
        /// handler can therefore run for a row that is later rolled back.
        /// </summary>
        public static event SampleAddedEventHandler SampleAddedEvent;
        /// <summary>
        /// Raised by the inner Update after a sample row and its related writes succeed, still
        /// inside the caller's transaction. A later rollback or commit failure does not un-raise
        /// it.
        /// </summary>
        public static event SampleUpdatedEventHandler SampleUpdatedEvent;

        #endregion

        #region Public methods for retrieving a single sample...

        /// <summary>
        /// Retrieves the sample specified by the supplied ID
        /// from the database. If no matching sample found, 
        /// null will be returned.
        /// </summary>
        /// <returns>A new Sample instance</returns>
        public static Sample GetSingle(int id)
        {
            // The connection is disposed when this using block ends, after the private overload
            // has run every follow-up query (project, location, file links) on it.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetSingle(id, conn);
            }
        }
        /// <summary>
        /// Loads one sample by primary key. It then replaces the light Project and Location built
        /// by Fill with full objects from ProjectDA and LocationDA, and fills both file-link lists,
        /// all on the caller's connection. It returns null both when no row matches and when any
        /// step throws, so callers cannot tell the two cases apart.
        /// </summary>
        private static Sample GetSingle(int id, DbConnection conn)
        {
            Sample sample = null;
            try
            {
                // Inner joins mean a sample whose location or project row is missing is not found
                // at all. The extra location and project columns let Fill name the location and
                // project without running more queries.
                string sql = "SELECT samples.*,location,longlocation,projecttitle,boxgridcellidfieldname,boxgridlinkfieldname FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE samples.ID=@ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", id, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        // Only the first row is read. The WHERE clause matches the primary key, so
                        // at most one row is expected.
                        if (rdr.Read())
                        {
                            sample = Fill(rdr);
                        }
                        // The reader is closed before the same connection and command run the
                        // project, location and file-link queries below. A second command on a
                        // connection with an open reader is refused by many providers.
                        rdr.Close();
                    }
                    if (sample != null)
                    {
                        // These overwrite the Project and Location objects that Fill set up from
                        // joined columns with whatever ProjectDA and LocationDA return on this
                        // connection.
                        sample.Project = ProjectDA.GetSingle(sample.ProjectID, conn, null);
                        sample.Location = LocationDA.GetSingle(sample.LocationID, conn, null);

                        // The command object is reused, so the text is swapped and the old @ID
                        // parameter cleared before the new one is added. A stale parameter would
                        // otherwise stay bound.
                        cmd.CommandText = "SELECT * FROM filelinks WHERE sampleid=@SampleID";
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                // Sample-level links carry SampleID but no BatchNumber. The batch
                                // loop below does the reverse.
                                FileLink link = new FileLink();
                                link.ID = DBHelpers.ToInt32(rdr, "ID");
                                link.SampleID = DBHelpers.ToInt32(rdr, "sampleid");
                                link.FilePath = DBHelpers.ToString(rdr, "filepath");
                                sample.LinkedSampleFiles.Add(link);
                            }
                            rdr.Close();
                        }
                        // Batch links are fetched only for samples that have a batch number.
                        // Otherwise LinkedBatchFiles is left as the new Sample created it.
                        if (!string.IsNullOrEmpty(sample.BatchNumber))
                        {
                            cmd.CommandText = "SELECT * FROM filelinks WHERE batchnumber=@BatchNo";
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@BatchNo", sample.BatchNumber, DbType.String);
                            using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                            {
                                while (rdr.Read())
                                {
                                    FileLink link = new FileLink();
                                    link.ID = DBHelpers.ToInt32(rdr, "ID");
                                    link.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
                                    link.FilePath = DBHelpers.ToString(rdr, "filepath");
                                    sample.LinkedBatchFiles.Add(link);
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetSingle(id,conn)");
                // Discards any partly loaded sample, so the caller never receives one missing its
                // project, location or links.
                sample = null;
            }
            return sample;
        }

        /// <summary>
        /// Retrieves the sample specified by the supplied sample
        /// number or external ref from the database. If no matching 
        /// sample found, null will be returned.
        /// </summary>
        /// <returns>A new Sample instance</returns>
        public static Sample GetSingle(string numberOrExtRef)
        {
            // Looks up by sample number first and falls back to external ref, both on this one
            // connection. For example, "S00000042" is found by number and returned. "ABC-1"
            // matches no sample number, so the external-ref query runs. A logged error in the
            // first lookup also returns null and triggers the fallback.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                Sample sample = null;
                sample = GetSingle(numberOrExtRef, conn);
                if (sample == null)
                {
                    // A sample found here is lighter than one found by number. GetSingleByExtRef
                    // only runs Fill, so Project and Location hold only the joined columns and the
                    // file-link lists are not loaded.
                    sample = GetSingleByExtRef(numberOrExtRef, conn);
                }
                return sample;
            }
        }
        /// <summary>
        /// Same steps as the ID overload, but the sample number is matched with equality, not LIKE,
        /// so partial numbers find nothing.
        /// </summary>
        private static Sample GetSingle(string number, DbConnection conn)
        {
            Sample sample = null;
            try
            {
                string sql = "SELECT samples.*,location,longlocation,projecttitle,boxgridcellidfieldname,boxgridlinkfieldname FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE samples.samplenumber=@Number";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@Number", number, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        if (rdr.Read())
                        {
                            sample = Fill(rdr);
                        }
                        rdr.Close();
                    }
                    if (sample != null)
                    {
                        // Replaces the light objects Fill built, as in the ID overload. The same
                        // reader-then-reuse order applies here.
                        sample.Project = ProjectDA.GetSingle(sample.ProjectID, conn, null);
                        sample.Location = LocationDA.GetSingle(sample.LocationID, conn, null);

                        cmd.CommandText = "SELECT * FROM filelinks WHERE sampleid=@SampleID";
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                FileLink link = new FileLink();
                                link.ID = DBHelpers.ToInt32(rdr, "ID");
                                link.SampleID = DBHelpers.ToInt32(rdr, "sampleid");
                                link.FilePath = DBHelpers.ToString(rdr, "filepath");
                                sample.LinkedSampleFiles.Add(link);
                            }
                            rdr.Close();
                        }
                        // Batch links are skipped when the sample has no batch number.
                        if (!string.IsNullOrEmpty(sample.BatchNumber))
                        {
                            cmd.CommandText = "SELECT * FROM filelinks WHERE batchnumber=@BatchNo";
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@BatchNo", sample.BatchNumber, DbType.String);
                            using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                            {
                                while (rdr.Read())
                                {
                                    FileLink link = new FileLink();
                                    link.ID = DBHelpers.ToInt32(rdr, "ID");
                                    link.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
                                    link.FilePath = DBHelpers.ToString(rdr, "filepath");
                                    sample.LinkedBatchFiles.Add(link);
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetSingle(number,conn)");
                // Any failure, including in the project, location or link queries, yields null
                // rather than a partly filled sample.
                sample = null;
            }
            return sample;
        }

        /// <summary>
        /// Returns a single sample found by the supplied external Ref.
        /// </summary>
        /// <param name="externalRef">Sample external Ref.</param>
        /// <returns>A sample with the matching external Ref or null.</returns>
        public static Sample GetSingleByExtRef(string externalRef)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetSingleByExtRef(externalRef, conn);
            }
        }
        /// <summary>
        /// Returns only what Fill sets: no full Project or Location and no file links. The query
        /// has no ORDER BY, so if several samples share an external ref, which one comes first is
        /// up to the database.
        /// </summary>
        private static Sample GetSingleByExtRef(string externalRef, DbConnection conn)
        {
            Sample sample = null;
            try
            {
                string sql = "SELECT samples.*, location, longlocation, projecttitle,boxgridcellidfieldname,boxgridlinkfieldname FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE samples.externalref=@ExtRef";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    // The ref is matched exactly, so here, unlike the grid search, it is not
                    // wrapped in wildcards.
                    DBHelpers.AddParameterWithValue(cmd, "@ExtRef", externalRef, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        if (rdr.Read())
                        {
                            sample = Fill(rdr);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetSingleByExtRef(externalRef)");
                // A lookup error and a missing ref both come back as null.
                sample = null;
            }
            return sample;
        }

        #endregion

        #region Public methods for retrieving counts of samples...

        /// <summary>
        /// Gets a count of samples matching the parameters supplied in the search.
        /// Called by the DbEngineController.GetSampleGridListCount() to determine if
        /// it's safe to get a grid list. Returns -1 for DB error.
        /// </summary>
        /// <param name="location">A Location instance.</param>
        /// <param name="projectID">ID of the project to be selected.</param>
        /// <param name="includeSubLocs">Flag to query sub-locations too.</param>
        /// <param name="includeRetired">Flag to include retired records.</param>
        /// <returns>The count of matching records..</returns>
        public static int GetGridListCount(Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // Stays 0 if the count query returns no row. It becomes -1 on any exception, which
            // lets callers tell a database error from zero matches.
            int result = 0;
            try
            {
                // The base query always filters on disposed. Each later fragment starts with AND
                // and ends with a space, so fragments can be joined in any order.
                string sql = "SELECT COUNT(samples.ID) AS SampleCount FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (samples.disposed = @Disposed) ";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // The command is created with the base SQL, but its text is replaced once
                    // every fragment has been appended. The parameters are added along the way in
                    // step with the fragments.
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // For the Disposed location only the disposed flag is filtered. Location,
                        // my-samples and retired filters are skipped; the project filter below
                        // still applies.
                        if (location.Type == LocationType.Disposed)
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Disposed", 1, DbType.Boolean);
                        }
                        else
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Disposed", 0, DbType.Boolean);
                            // Normal locations filter by location ID. The MySamples
                            // pseudo-location filters on the pipe-delimited user list instead.
                            if (location.Type != LocationType.MySamples)
                            {
                                if (includeSubLocs)
                                {
                                    // Sub-locations are found by path prefix. With FullPath
                                    // "Freezer A" the pattern is "Freezer A /%", which matches
                                    // "Freezer A / Shelf 2" but not "Freezer A" itself, so the
                                    // locationid clause is still needed for the location's own
                                    // samples.
                                    sql += "AND (samples.locationid = @LocID OR longlocation LIKE @LocationName) ";
                                    DBHelpers.AddParameterWithValue(cmd, "@LocationName", location.FullPath + " /%", DbType.String);
                                }
                                else
                                {
                                    sql += "AND (samples.locationid = @LocID) ";
                                }
                                // Added in both branches because both SQL fragments reference
                                // @LocID.
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", location.ID, DbType.Int32);
                            }
                            else
                            {
                                sql += "AND (samples.mysamples LIKE @UserName) ";
                                // For a user named "lab1" the pattern is "%lab1|%", which matches
                                // a mysamples value such as "lab2|lab1|" written by AddMySamples.
                                DBHelpers.AddParameterWithValue(cmd, "@UserName", "%" + Config.CurrentUser.UserName + "|%", DbType.String);
                            }

                            // Retired samples are excluded unless asked for. This only applies
                            // outside the Disposed location.
                            if (!includeRetired)
                            {
                                sql += "AND (samples.retired = @Retired) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Retired", 0, DbType.Boolean);
                            }
                        }
                        // A project ID of 0 or less means no project filter, that is, every
                        // project.
                        if (projectID > 0)
                        {
                            sql += "AND (samples.projectid = @ProjectID) ";
                            DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        }
                        sql += ";";
                        // Without this reassignment the command would still hold only the base SQL
                        // and every appended filter would be ignored.
                        cmd.CommandText = sql;

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            if (rdr.Read())
                            {
                                // COUNT always yields one row, so this read normally succeeds even
                                // with no matching samples.
                                result = DBHelpers.ToInt32(rdr, "SampleCount");
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetGridListCount(location)");
                // -1 marks a database error for callers that check the count before loading a
                // grid.
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Gets a count of samples matching the parameters supplied in the search.
        /// Called by the DbEngineController.GetSampleGridListCount() to determine if
        /// it's safe to get a grid list. Returns -1 for DB error.
        /// </summary>
        /// <param name="location">A Location instance.</param>
        /// <param name="projectID">ID of the project to be selected.</param>
        /// <param name="includeSubLocs">Flag to query sub-locations too.</param>
        /// <param name="includeRetired">Flag to include retired records.</param>
        /// <returns>The count of matching records..</returns>
        public static int GetGridListCount(string sampNo, string batchNo, string externalRef, string sampleType, string userField, string sqlSelect, Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // Search variant: 0 on no row, -1 on error, as in the location overload.
            int result = 0;
            try
            {
                // WHERE (1=1) lets every optional filter start with AND, whichever ones are
                // present. Unlike the location overload, there is no disposed condition, so
                // disposed samples are counted too.
                string sql = "SELECT COUNT(samples.ID) AS SampleCount FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (1=1) ";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // A non-empty sqlSelect is inserted as raw text and replaces every other
                        // filter, including project, location and retired. It must be a valid
                        // condition over the joined samples, locations and projects tables.
                        if (!string.IsNullOrEmpty(sqlSelect))
                        {
                            sql += "AND (" + sqlSelect + ") ";
                        }
                        else
                        {
                            // The sample number matches anywhere in the value. "123" becomes
                            // "%123%" after DBHelpers.CleanLike, matching "S00000123".
                            if (!string.IsNullOrEmpty(sampNo))
                            {
                                sql += "AND (samplenumber LIKE @SampNo) ";
                                DBHelpers.AddParameterWithValue(cmd, "@SampNo", "%" + DBHelpers.CleanLike(sampNo) + "%", DbType.String);
                            }
                            if (!string.IsNullOrEmpty(batchNo))
                            {
                                // Batch number is an exact match, unlike sample number and
                                // external ref.
                                sql += "AND (batchnumber = @BatchNo) ";
                                DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchNo, DbType.String);
                            }
                            if (!string.IsNullOrEmpty(externalRef))
                            {
                                sql += "AND (samples.externalref LIKE @ExtRef) ";
                                DBHelpers.AddParameterWithValue(cmd, "@ExtRef", "%" + DBHelpers.CleanLike(externalRef) + "%", DbType.String);
                            }
                            if (projectID > 0)
                            {
                                sql += "AND (samples.projectid = @ProjectID) ";
                                DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                            }
                            if (!string.IsNullOrEmpty(sampleType))
                            {
                                sql += "AND (sampletype = @Type) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Type", sampleType, DbType.String);
                            }
                            // A null location means no location filter at all.
                            if (location != null)
                            {
                                if (includeSubLocs)
                                {
                                    sql += "AND (samples.locationid = @LocID OR longlocation LIKE @LocationName) ";
                                    // The path goes through DBHelpers.CleanLike before " /%" is
                                    // appended, so only the trailing wildcard acts as a pattern.
                                    DBHelpers.AddParameterWithValue(cmd, "@LocationName", DBHelpers.CleanLike(location.FullPath) + " /%", DbType.String);
                                }
                                else
                                {
                                    sql += "AND (samples.locationid = @LocID) ";
                                }
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", location.ID, DbType.Int32);
                            }
                            // Retired samples are excluded unless includeRetired is set.
                            if (!includeRetired)
                            {
                                sql += "AND (samples.retired = @Retired) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Retired", 0, DbType.Boolean);
                            }
                            // One search value is tried against the fifteen text user columns,
                            // user01 to user15, and any single match counts. The numeric and date
                            // columns user16 to user20 are not searched.
                            if (!string.IsNullOrEmpty(userField))
                            {
                                sql += "AND (user01 LIKE @UserField ";
                                sql += "OR user02 LIKE @UserField ";
                                sql += "OR user03 LIKE @UserField ";
                                sql += "OR user04 LIKE @UserField ";
                                sql += "OR user05 LIKE @UserField ";
                                sql += "OR user06 LIKE @UserField ";
                                sql += "OR user07 LIKE @UserField ";
                                sql += "OR user08 LIKE @UserField ";
                                sql += "OR user09 LIKE @UserField ";
                                sql += "OR user10 LIKE @UserField ";
                                sql += "OR user11 LIKE @UserField ";
                                sql += "OR user12 LIKE @UserField ";
                                sql += "OR user13 LIKE @UserField ";
                                sql += "OR user14 LIKE @UserField ";
                                sql += "OR user15 LIKE @UserField) ";
                                DBHelpers.AddParameterWithValue(cmd, "@UserField", "%" + DBHelpers.CleanLike(userField) + "%", DbType.String);
                            }
                        }

                        sql += ";";
                        // Puts the fully assembled SQL on the command; before this it still holds
                        // only the base query.
                        cmd.CommandText = sql;

                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            if (rdr.Read())
                            {
                                result = DBHelpers.ToInt32(rdr, "SampleCount");
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetGridListCount(search)");
                // -1 separates a failed count from a search that matched nothing.
                result = -1;
            }
            return result;
        }

        #endregion

        #region Public methods for retrieving a list of samples...

        /// <summary>
        /// Gets a list of DataRows containing samples in the current location.
        /// This method uses the Config.DisplayListSelectSQL property to
        /// generate a set of dynamic columns in the returned DataTable.
        /// </summary>
        /// <param name="location">A Location instance.</param>
        /// <param name="projectID">ID of the project to be selected.</param>
        /// <param name="includeSubLocs">Flag to indicated sub-locations to be shown.</param>
        /// <param name="includeRetired">Flag to include retired records.</param>
        /// <returns>A DataTable of dynamic columns containing values for each 
        /// sample containing dynic field values.</returns>
        public static DataTable GetGridList(Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // Replaced with the query result. It becomes null on error, so callers must check for
            // null rather than for an empty table.
            DataTable dt = new DataTable();
            try
            {
                // SampleFieldDA.GetDisplayList is relied on to fill Config.DisplayListSelectSQL,
                // which is read again straight after. If it stays empty, the SELECT below ends in
                // a stray comma.
                if (string.IsNullOrEmpty(Config.DisplayListSelectSQL))
                {
                    SampleFieldDA.GetDisplayList(projectID);
                }

                // lockstatus, ID and projectid always come first so the grid can find them by
                // name. The configured column list follows as raw SQL.
                string sql = "SELECT samples.lockstatus, samples.ID, samples.projectid, " + Config.DisplayListSelectSQL + " FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (samples.disposed = @Disposed) ";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // Same filter rules as the matching GetGridListCount overload, so the
                        // count checked first matches the rows loaded here.
                        if (location.Type == LocationType.Disposed)
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Disposed", 1, DbType.Boolean);
                        }
                        else
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Disposed", 0, DbType.Boolean);
                            if (location.Type != LocationType.MySamples)
                            {
                                if (includeSubLocs)
                                {
                                    sql += "AND (samples.locationid = @LocID OR longlocation LIKE @LocationName) ";
                                    // Same prefix pattern as the count query. "Freezer A" becomes
                                    // "Freezer A /%", so child locations match and the parent is
                                    // caught by @LocID.
                                    DBHelpers.AddParameterWithValue(cmd, "@LocationName", location.FullPath + " /%", DbType.String);
                                }
                                else
                                {
                                    sql += "AND (samples.locationid = @LocID) ";
                                }
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", location.ID, DbType.Int32);
                            }
                            else
                            {
                                sql += "AND (samples.mysamples LIKE @UserName) ";
                                DBHelpers.AddParameterWithValue(cmd, "@UserName", "%" + Config.CurrentUser.UserName + "|%", DbType.String);
                            }

                            if (!includeRetired)
                            {
                                sql += "AND (samples.retired = @Retired) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Retired", 0, DbType.Boolean);
                            }
                        }

                        // 0 or less means all projects.
                        if (projectID > 0)
                        {
                            sql += "AND (samples.projectid = @ProjectID) ";
                            DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        }
                        // Rows are ordered by ID so the grid order is stable between loads.
                        sql += "ORDER BY ID;";
                        cmd.CommandText = sql;

                        // The first table of the returned DataSet is the result.
                        dt = DBHelpers.GetDataSet(cmd).Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetGridList(locationtree)");
                // Null, not an empty table, signals failure to the caller.
                dt = null;
            }
            return dt;
        }


        /// <summary>
        /// Gets a list of DataRows containing samples matching the search parameters.
        /// This method uses the Config.DisplayListSelectSQL property to
        /// generate a set of dynamic columns in the returned DataTable.
        /// </summary>
        /// <param name="location">A Location instance.</param>
        /// <param name="projectID">ID of the project to be selected.</param>
        /// <param name="includeSubLocs">Flag to indicated sub-locations to be shown.</param>
        /// <param name="includeRetired">Flag to include retired records.</param>
        /// <returns>A DataTable of dynamic columns containing values for each 
        /// sample containing dynic field values.</returns>
        public static DataTable GetGridList(string sampNo, string batchNo, string externalRef, string sampleType, string userField, string sqlSelect, Location location, int projectID, bool includeSubLocs, bool includeRetired)
        {
            // Search grid, filtered exactly like the search GetGridListCount overload so the two
            // agree.
            DataTable dt = new DataTable();
            try
            {
                if (string.IsNullOrEmpty(Config.DisplayListSelectSQL))
                {
                    SampleFieldDA.GetDisplayList(projectID);
                }

                // WHERE (1=1) lets each optional filter begin with AND, and no disposed filter is
                // applied here.
                string sql = "SELECT samples.lockstatus, samples.ID, samples.projectid, " + Config.DisplayListSelectSQL + " FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (1=1) ";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // Allow SQL entry even for empty result sets...
                        if (!string.IsNullOrEmpty(sqlSelect))
                        {
                            // Raw SQL from the caller replaces every structured filter below.
                            sql += "AND (" + sqlSelect + ") ";
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sampNo))
                            {
                                sql += "AND (samplenumber LIKE @SampNo) ";
                                // Partial match on sample number, escaped by DBHelpers.CleanLike
                                // and wrapped in % wildcards.
                                DBHelpers.AddParameterWithValue(cmd, "@SampNo", "%" + DBHelpers.CleanLike(sampNo) + "%", DbType.String);
                            }
                            if (!string.IsNullOrEmpty(batchNo))
                            {
                                sql += "AND (batchnumber = @BatchNo) ";
                                DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchNo, DbType.String);
                            }
                            if (!string.IsNullOrEmpty(externalRef))
                            {
                                sql += "AND (samples.externalref LIKE @ExtRef) ";
                                DBHelpers.AddParameterWithValue(cmd, "@ExtRef", "%" + DBHelpers.CleanLike(externalRef) + "%", DbType.String);
                            }
                            if (projectID > 0)
                            {
                                sql += "AND (samples.projectid = @ProjectID) ";
                                DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                            }
                            if (!string.IsNullOrEmpty(sampleType))
                            {
                                sql += "AND (sampletype = @Type) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Type", sampleType, DbType.String);
                            }
                            // A null location leaves every location in scope.
                            if (location != null)
                            {
                                if (includeSubLocs)
                                {
                                    sql += "AND (samples.locationid = @LocID OR longlocation LIKE @LocationName) ";
                                    DBHelpers.AddParameterWithValue(cmd, "@LocationName", DBHelpers.CleanLike(location.FullPath) + " /%", DbType.String);
                                }
                                else
                                {
                                    sql += "AND (samples.locationid = @LocID) ";
                                }
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", location.ID, DbType.Int32);
                            }
                            if (!includeRetired)
                            {
                                sql += "AND (samples.retired = @Retired) ";
                                DBHelpers.AddParameterWithValue(cmd, "@Retired", 0, DbType.Boolean);
                            }
                            // One value is matched against all fifteen text user columns with OR.
                            if (!string.IsNullOrEmpty(userField))
                            {
                                sql += "AND (user01 LIKE @UserField ";
                                sql += "OR user02 LIKE @UserField ";
                                sql += "OR user03 LIKE @UserField ";
                                sql += "OR user04 LIKE @UserField ";
                                sql += "OR user05 LIKE @UserField ";
                                sql += "OR user06 LIKE @UserField ";
                                sql += "OR user07 LIKE @UserField ";
                                sql += "OR user08 LIKE @UserField ";
                                sql += "OR user09 LIKE @UserField ";
                                sql += "OR user10 LIKE @UserField ";
                                sql += "OR user11 LIKE @UserField ";
                                sql += "OR user12 LIKE @UserField ";
                                sql += "OR user13 LIKE @UserField ";
                                sql += "OR user14 LIKE @UserField ";
                                sql += "OR user15 LIKE @UserField) ";
                                DBHelpers.AddParameterWithValue(cmd, "@UserField", "%" + DBHelpers.CleanLike(userField) + "%", DbType.String);
                            }
                        }

                        sql += "ORDER BY ID;";
                        // The command only sees the filters once the finished string is assigned
                        // here.
                        cmd.CommandText = sql;

                        // This overload of GetDataSet may return null; that is turned into a null
                        // table rather than an exception.
                        DataSet ds = DBHelpers.GetDataSet(cmd, null, false);
                        if (ds != null)
                        {
                            dt = ds.Tables[0];
                        }
                        else
                        {
                            dt = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetGridList(search)");
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// Gets a list of DataRows containing the availible samples for an alert.
        /// This method uses the Config.DisplayListSelectSQL property to
        /// generate a set of dynamic columns in the returned DataTable.
        /// </summary>
        /// <param name="alert">An Alert instance.</param>
        /// <returns>A DataTable of dynamic columns containing values for each 
        /// sample containing dynic field values.</returns>
        public static DataTable GetGridList(Alert alert, out SampleList samples)
        {
            // An out parameter must be set on every path. If the grid query throws, the caller
            // gets this empty list and a null table.
            samples = new SampleList();
            DataTable dt = new DataTable();
            try
            {
                // If the Display List SQL is not populated, fill it
                // by executing a quick query on the database...
                if (string.IsNullOrEmpty(Config.DisplayListSelectSQL))
                {
                    // The alert's project drives which display columns are set up when none exist
                    // yet.
                    SampleFieldDA.GetDisplayList(alert.ProjectID);
                }

                // Alerts are always scoped to one project.
                string sql = "SELECT samples.lockstatus, samples.ID, samples.projectid, " + Config.DisplayListSelectSQL + " FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (samples.projectid=@ProjectID) ";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", alert.ProjectID, DbType.Int32);
                        // Config flags decide whether disposed and retired samples appear. The
                        // values are literals because they never vary.
                        if (!Config.AlertsIncludeDisposed)
                        {
                            sql += "AND (samples.disposed=0) ";
                        }
                        if (!Config.AlertsIncludeRetired)
                        {
                            sql += "AND (samples.retired=0) ";
                        }

                        // Batch alerts narrow to one batch and Sample alerts to one ID. Any other
                        // alert type matches every sample in the project.
                        switch (alert.Type)
                        {
                            case AlertType.Batch:
                                sql += "AND (samples.batchnumber=@BatchNo) ";
                                DBHelpers.AddParameterWithValue(cmd, "@BatchNo", alert.BatchNumber, DbType.String);
                                break;
                            case AlertType.Sample:
                                sql += "AND (samples.ID=@SampleID) ";
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", alert.SampleID, DbType.Int32);
                                break;
                        }

                        sql += "ORDER BY ID;";
                        cmd.CommandText = sql;

                        dt = DBHelpers.GetDataSet(cmd).Tables[0];
                    }
                    // Runs after the grid command is disposed, on the same open connection. Its
                    // WHERE clause repeats the one above, so the table and the list describe the
                    // same samples and must be changed together.
                    samples = GetAlertSamples(alert, conn);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetGridList(alert)");
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// Retrieves all the samples matching the supplied alert.
        /// </summary>
        /// <param name="alert">An Alert instance.</param>
        /// <returns>A SampleList containing the matching samples.</returns>
        private static SampleList GetAlertSamples(Alert alert, DbConnection conn)
        {
            SampleList samples = new SampleList();
            try
            {
                string sql = "SELECT samples.*,projects.projecttitle,projects.boxgridcellidfieldname,projects.boxgridlinkfieldname,locations.location,locations.longlocation FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (samples.projectid=@ProjectID) ";
                
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ProjectID", alert.ProjectID, DbType.Int32);

                    // Disposed and retired filters come from Config, as in the grid query.
                    if (!Config.AlertsIncludeDisposed)
                    {
                        sql += "AND (samples.disposed=0) ";
                    }
                    if (!Config.AlertsIncludeRetired)
                    {
                        sql += "AND (samples.retired=0) ";
                    }

                    // Same alert-type switch as the grid query; keep both in step.
                    switch (alert.Type)
                    {
                        case AlertType.Batch:
                            sql += "AND (samples.batchnumber=@BatchNo) ";
                            DBHelpers.AddParameterWithValue(cmd, "@BatchNo", alert.BatchNumber, DbType.String);
                            break;
                        case AlertType.Sample:
                            sql += "AND (samples.ID=@SampleID) ";
                            DBHelpers.AddParameterWithValue(cmd, "@SampleID", alert.SampleID, DbType.Int32);
                            break;
                    }

                    sql += "ORDER BY ID;";
                    cmd.CommandText = sql;

                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        while (rdr.Read())
                        {
                            // Each row goes through Fill, so every sample carries the joined
                            // location and project names.
                            samples.Add(Fill(rdr));
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetAlertSamples(alert,conn)");
                // Null tells GetGridList the list failed. The grid table itself may still have
                // loaded.
                samples = null;
            }
            return samples;
        }

        /// <summary>
        /// Gets a list of all samples in the supplied location.
        /// Note, as just a list, lacks a lot of fully-populated values.
        /// Do not use for samples which need to be updated.
        /// </summary>
        /// <param name="location">A Location instance.</param>
        /// <returns>A list of Samples.</returns>
        public static SampleList GetSamplesByLocation(Location location, bool includeSubLocs = true)
        {
            // Opens its own connection. Sub-locations are included unless the caller passes false.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetSamplesByLocation(location, conn, null, includeSubLocs);
            }
        }
        /// <summary>
        /// The optional transaction lets callers run this query inside a wider write on the same
        /// connection.
        /// </summary>
        internal static SampleList GetSamplesByLocation(Location location, DbConnection conn, DbTransaction trans = null, bool includeSubLocs = true)
        {
            SampleList samples = new SampleList();
            try
            {
                string sql = "SELECT samples.*,projects.projecttitle,projects.boxgridcellidfieldname,projects.boxgridlinkfieldname,locations.location,locations.longlocation FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE (samples.locationid=@LocationID) ";
                // The OR clause adds samples whose location path starts with this location's path
                // plus " /". "Freezer A" matches "Freezer A / Shelf 2".
                if (includeSubLocs)
                {
                    sql += "OR (longlocation LIKE @FullPath) ";
                }
                sql += "ORDER BY ID;";
                
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@LocationID", location.ID, DbType.String);
                    // Always added, even when the OR clause is left out. Parameters are bound by
                    // name, so an unused one sits idle.
                    DBHelpers.AddParameterWithValue(cmd, "@FullPath", location.FullPath + " /%", DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        while (rdr.Read())
                        {
                            samples.Add(Fill(rdr));
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetSamplesByLocation(loc,conn)");
                samples = null;
            }
            // List flags are only derived for a non-empty list. SetListProperties strips a
            // trailing separator and needs at least one sample.
            if (samples != null && samples.Count > 0)
            {
                SetListProperties(samples);
            }
            return samples;
        }

        /// <summary>
        /// Retrieves a full list of all samples in the database, including histories, notes, and custom fields.
        /// </summary>
        /// <param name="sampleIDs">A list of sampleIDs representing the samples to load.</param>
        /// <returns>A list of fully populated Samples.</returns>
        public static SampleList GetDetailedList(List<int> sampleIDs)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetDetailedList(sampleIDs, conn);
            }
        }
        /// <summary>
        /// Calls the full GetSingle for each ID, so every sample costs several queries: sample,
        /// project, location and file links. IDs that are missing or fail to load are skipped
        /// without notice, so the result keeps input order but may be shorter. A null ID list
        /// throws out of this method because there is no try block here.
        /// </summary>
        private static SampleList GetDetailedList(List<int> sampleIDs, DbConnection conn)
        {
            SampleList samples = new SampleList();
            foreach (int sampleID in sampleIDs)
            {
                Sample sample = GetSingle(sampleID, conn);
                if (sample != null)
                    samples.Add(sample);
            }
            if (samples.Count > 0)
            {
                SetListProperties(samples);
            }
            return samples;
        }

        /// <summary>
        /// Retrieves a full list of all the samples from the database that match
        /// the supplied list of Sample IDs.
        /// </summary>
        /// <returns>A list of samples.</returns>
        public static SampleList GetList(List<int> sampleIDs, bool lockEdit = false)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetList(sampleIDs, conn, null, lockEdit);
            }
        }
        /// <summary>
        /// Loads many samples in one query with an IN list. Each ID becomes its own named
        /// parameter. lockEdit is accepted but not read.
        /// </summary>
        private static SampleList GetList(List<int> sampleIDs, DbConnection conn, DbTransaction trans = null, bool lockEdit = false)
        {
            SampleList samples = new SampleList();
            try
            {
                string vals = "";
                foreach (int sampleID in sampleIDs)
                {
                    // For IDs 5 and 9 this builds "@5,@9,". The trailing comma is cut off below.
                    vals += "@" + sampleID.ToString() + ",";
                }
                // An empty ID list makes this Substring length -1, which throws. The catch then
                // returns null rather than an empty list.
                vals = vals.Substring(0, vals.Length - 1);
                string sql = "SELECT samples.*, location, longlocation, projecttitle,boxgridcellidfieldname,boxgridlinkfieldname FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE samples.ID IN (" + vals + ")";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    foreach (int sampleID in sampleIDs)
                    {
                        // Each parameter name is "@" plus the ID, so it matches its placeholder in
                        // the IN list.
                        DBHelpers.AddParameterWithValue(cmd, "@" + sampleID.ToString(), sampleID, DbType.String);
                    }
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        while (rdr.Read())
                        {
                            samples.Add(Fill(rdr));
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetList(ids)");
                samples = null;
            }
            // Flags and the joined sample-number string are only computed when something was
            // loaded.
            if (samples != null && samples.Count > 0)
            {
                SetListProperties(samples);
            }

            return samples;
        }

        /// <summary>
        /// Retrieves a list of all the IDs or sample numbers for samples
        /// included in a batch. This is used to populate an Alert instance
        /// which only require the specific IDs and SampleNumbers of the
        /// samples it will alert on.
        /// </summary>
        /// <param name="batchNo">Batch number to look for.</param>
        /// <param name="projectID">ProjectID to search within.</param>
        /// <returns>A list of Samples with just ID & SampleNumber set.</returns>
        public static SampleList GetAlertSamples(string batchNo, int projectID)
        {
            // Returns light samples holding only ID and Number, enough for an alert to list what
            // it covers.
            SampleList samples = new SampleList();
            try
            {
                string sql = "SELECT ID, samplenumber FROM samples WHERE (batchnumber=@BatchNo) AND (projectid=@ProjectID) ORDER BY ID";
                // An empty or null batch number widens the query to every sample in the project.
                if (string.IsNullOrEmpty(batchNo))
                {
                    sql = "SELECT ID, samplenumber FROM samples WHERE (projectid=@ProjectID) ORDER BY ID";
                }
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // Both parameters are always added. When the project-only SQL is used,
                        // @BatchNo is simply not referenced.
                        DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchNo, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                Sample sample = new Sample();
                                sample.ID = DBHelpers.ToInt32(rdr, "ID");
                                sample.Number = DBHelpers.ToString(rdr, "samplenumber");
                                samples.Add(sample);
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetListByBatchNo(batchNo,projectID)");
                // Null marks an error; an empty list means no samples matched.
                samples = null;
            }
            return samples;
        }

        /// <summary>
        /// Retrieves a list of sample IDs according to the supplied BatchNovalue.
        /// </summary>
        /// <param name="batchNo">The batch number to search for.</param>
        /// <returns>A list of int.</returns>
        public static List<int> GetIDListByBatchNo(string batchNo)
        {
            // Returns IDs in database order, since the query has no ORDER BY. It returns null on
            // error.
            List<int> ids = new List<int>();
            try
            {
                string sql = "SELECT ID FROM samples WHERE samples.batchnumber=@BatchNo;";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchNo, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                ids.Add(DBHelpers.ToInt32(rdr, "ID"));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetIDListByBatchNo(batchNo)");
                ids = null;
            }
            return ids;
        }

        /// <summary>
        /// Retrieves a list of samples according to the supplied BatchNo value.
        /// </summary>
        /// <param name="batchNo">The batch number to search for.</param>
        /// <returns>A SampleList.</returns>
        public static SampleList GetListByBatchNo(string batchNo)
        {
            SampleList samples = new SampleList();

            try
            {
                // Full rows via Fill for every sample in one batch, across all projects and
                // locations.
                string sql = "SELECT samples.*, location, longlocation, projecttitle,boxgridcellidfieldname,boxgridlinkfieldname FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID WHERE samples.batchnumber=@BatchNo;";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchNo, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                samples.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetListByBatchNo(batchNo)");
                samples = null;
            }
            // SampleNumbers and the Contains flags are set only for a non-empty list.
            if (samples != null && samples.Count > 0)
            {
                SetListProperties(samples);
            }
            return samples;
        }

        /// <summary>
        /// Retrives a list of samples just containing a sample ID, (Number), Project ID and external Ref.
        /// Used for import validation...
        /// </summary>
        /// <returns>A list of samples</returns>
        public static SampleList GetImportValidationList()
        {
            // Loads every sample with just ID, project, number and external ref, so imports can
            // check for clashes without loading full records.
            SampleList samples = new SampleList();
            try
            {
                // There is no join, so samples are included even when their location or project
                // row is missing.
                string sql = "SELECT ID, projectid, samplenumber, externalref FROM samples ORDER BY ID;";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                Sample sample = new Sample();
                                sample.ID = DBHelpers.ToInt32(rdr, "ID");
                                sample.ProjectID = DBHelpers.ToInt32(rdr, "projectid");
                                sample.Number = DBHelpers.ToString(rdr, "samplenumber");
                                sample.ExternalRef = DBHelpers.ToString(rdr, "externalref");
                                samples.Add(sample);
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetImportValidationList()");
                samples = null;
            }
            return samples;
        }

        /// <summary>
        /// Retrieves a list of all the distinct BatchNumbers for a supplied user ID.
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static List<string> GetBatchNosByUserID(int userID)
        {
            // Distinct batch numbers across every project the user is linked to through
            // projectusers.
            List<string> batchNos = new List<string>();
            try
            {
                // Add and Update store empty batch numbers as NULL, so the IS NOT NULL test also
                // leaves out samples without a batch written through them.
                string sql = "SELECT DISTINCT samples.batchnumber FROM samples INNER JOIN projects ON samples.projectid = projects.ID INNER JOIN projectusers ON projects.ID = projectusers.projectid WHERE (projectusers.userid = @UserID) AND (samples.batchnumber IS NOT NULL) ORDER BY samples.batchnumber;";

                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UserID", userID, DbType.Int32);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                batchNos.Add(DBHelpers.ToString(rdr, "batchnumber"));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetBatchNosByUserID(userID)");
                // Null marks a query error; an empty list means the user's projects have no
                // batches.
                batchNos = null;
            }
            return batchNos;
        }

        /// <summary>
        /// Loop through the supplied samples and re-calculate list-level properties.
        /// </summary>
        /// <param name="samples">A list of samples.</param>
        private static void SetListProperties(SampleList samples)
        {
            // pids is a pipe-delimited list of project IDs already seen. For projects 3 then 7,
            // pids is "3|" when sample two is checked. "7|" is not found, so
            // ContainsMultipleProjects becomes true.
            string pids = string.Empty;
            foreach (Sample sample in samples)
            {
                // The first sample seeds pids and is never compared, so a one-project list leaves
                // the flag unset.
                if (!string.IsNullOrEmpty(pids))
                {
                    if (pids.IndexOf(sample.Project.ID.ToString() + "|") == -1)
                    {
                        samples.ContainsMultipleProjects = true;
                    }
                }
                pids += sample.Project.ID.ToString() + "|";
                // Each flag below is only ever set to true here, never cleared.
                if (sample.BookingStatus == SampleBookingStatus.In)
                {
                    samples.ContainsBookedIn = true;
                }
                if (sample.Retired)
                {
                    samples.ContainsRetired = true;
                }
                if (sample.Disposed)
                {
                    samples.ContainsDisposed = true;
                }
                if (sample.LockStatus == SampleLockStatus.LockedEdit)
                {
                    samples.ContainsLockedEdit = true;
                }
                if (sample.LockStatus == SampleLockStatus.LockedAudit)
                {
                    samples.ContainsLockedAudit = true;
                }
                // Numbers are joined with ", ". For S00000001 and S00000002 the loop gives
                // "S00000001, S00000002, ".
                samples.SampleNumbers += sample.Number + ", ";
            }
            // Drops the final ", ". Callers run this only on non-empty lists, so at least two
            // characters are there to remove.
            samples.SampleNumbers = samples.SampleNumbers.Substring(0, samples.SampleNumbers.Length - 2);
        }

        #endregion

        #region Public methods for editing samples...

        /// <summary>
        /// Maps one reader row from the joined samples/locations/projects query onto a new Sample.
        /// A missing column or a conversion error is logged and yields null, which list callers add
        /// to their lists as is.
        /// </summary>
        private static Sample Fill(DbDataReader rdr)
        {
            Sample sample = new Sample();
            try
            {
                sample.ID = DBHelpers.ToInt32(rdr, "ID");
                sample.LocationID = DBHelpers.ToInt32(rdr, "locationid");
                sample.ProjectID = DBHelpers.ToInt32(rdr, "projectid");
                sample.Number = DBHelpers.ToString(rdr, "samplenumber");
                sample.SubLocationXY = DBHelpers.ToString(rdr, "sublocation");
                sample.Type = DBHelpers.ToString(rdr, "sampletype");
                sample.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
                sample.ExternalRef = DBHelpers.ToString(rdr, "externalref");
                sample.Amount = DBHelpers.ToNullableDouble(rdr, "mass");
                sample.AmountUnit = DBHelpers.ToString(rdr, "measurement");
                sample.Reagent = DBHelpers.ToNullableDouble(rdr, "reagent");
                sample.IntroDateTime = DBHelpers.ToDateTime(rdr, "introdatetime");
                // bookinout and lockstatus are stored as bytes and cast straight to their enums,
                // so stored values must match the enum numbers.
                sample.BookingStatus = (SampleBookingStatus)DBHelpers.ToByte(rdr, "bookinout");
                sample.BookingStatusText = DBHelpers.ToString(rdr, "bookinouttext");
                sample.LastBookInDateTime = DBHelpers.ToNullableDateTime(rdr, "lastbookin");
                sample.LastBookOutDateTime = DBHelpers.ToNullableDateTime(rdr, "lastbookout");
                sample.Notes = DBHelpers.ToString(rdr, "notes");
                sample.MySamples = DBHelpers.ToString(rdr, "mysamples");
                sample.ParentID = DBHelpers.ToString(rdr, "parent");
                sample.Retired = DBHelpers.ToBoolean(rdr, "retired");
                sample.Disposed = DBHelpers.ToBoolean(rdr, "disposed");
                sample.LockStatus = (SampleLockStatus)DBHelpers.ToByte(rdr, "lockstatus");
                sample.LockDateTime = DBHelpers.ToNullableDateTime(rdr, "lockdatetime");
                sample.LockUser = DBHelpers.ToString(rdr, "lockuser");
                // The array always has 16 slots, but only the first Config.UserFieldsPerType are
                // filled from columns. Slots beyond that count stay null.
                sample.UserFieldText = new string[16];
                for (int i = 0; i < Config.UserFieldsPerType; i++)
                {
                    // Column names use two-digit indexes: i = 0 reads "user01" and i = 9 reads
                    // "user10".
                    string colName = "user" + (i + 1).ToString("00");
                    sample.UserFieldText[i] = DBHelpers.ToString(rdr, colName);
                }
                // user16 to user18 hold nullable numbers and user19 to user20 nullable dates, each
                // in its own array.
                sample.UserFieldNumeric = new Nullable<double>[3];
                sample.UserFieldNumeric[0] = DBHelpers.ToNullableDouble(rdr, "user16");
                sample.UserFieldNumeric[1] = DBHelpers.ToNullableDouble(rdr, "user17");
                sample.UserFieldNumeric[2] = DBHelpers.ToNullableDouble(rdr, "user18");
                sample.UserFieldDate = new Nullable<DateTime>[2];
                sample.UserFieldDate[0] = DBHelpers.ToNullableDateTime(rdr, "user19");
                sample.UserFieldDate[1] = DBHelpers.ToNullableDateTime(rdr, "user20");

                //do this to avoid extra Location and Project queries for each sample...
                sample.Location.ID = sample.LocationID;
                // The joined location and project columns fill the Location and Project objects
                // that the new Sample already holds. Single-sample loaders later replace these
                // with full objects.
                sample.Location.Name = DBHelpers.ToString(rdr, "location");
                sample.Location.FullPath = DBHelpers.ToString(rdr, "longlocation");

                sample.Project.ID = DBHelpers.ToInt32(rdr, "projectid");
                sample.Project.Name = DBHelpers.ToString(rdr, "projecttitle");
                sample.Project.BoxGridCellIDFieldName = DBHelpers.ToString(rdr, "boxgridcellidfieldname");
                sample.Project.BoxGridLinkFieldName = DBHelpers.ToString(rdr, "boxgridlinkfieldname");

                // The project names which column supplies the box-grid cell text. That column is
                // read from this same row. If it is empty, the sample's sub-location (say "B4") is
                // used instead.
                string bgCellValue = DBHelpers.ToString(rdr, sample.Project.BoxGridCellIDFieldName);
                if (string.IsNullOrEmpty(bgCellValue))
                {
                    sample.BoxGridCellIDText = sample.SubLocationXY;
                }
                else
                {
                    sample.BoxGridCellIDText = bgCellValue;
                }

                // Same idea for the link text: the project-named column is used, or the sample
                // number if that column is empty.
                string bgLinkValue = DBHelpers.ToString(rdr, sample.Project.BoxGridLinkFieldName);
                if (string.IsNullOrEmpty(bgLinkValue))
                {
                    sample.BoxGridLinkText = sample.Number;
                }
                else
                {
                    sample.BoxGridLinkText = bgLinkValue;
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Fill()");
                // Null tells the caller this row could not be mapped.
                sample = null;
            }
            return sample;
        }

        /// <summary>
        /// Inserts all samples in one transaction and commits only when the inner Add returns a
        /// positive count. An exception anywhere in the inner loop makes it return 0, so the whole
        /// batch rolls back. A sample whose insert affects other than one row is skipped without
        /// undoing the others.
        /// </summary>
        public static int Add(SampleList samples)
        {
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        count = Add(samples, conn, trans);
                        if (count > 0)
                        {
                            try
                            {
                                // Only a failed commit is rolled back here. On success the
                                // in-memory samples already hold the IDs and numbers set by the
                                // inner Add.
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                count = 0;
                                LogsDA.WriteErrorLog(ex, "SampleDA.Add.Commit()");
                            }
                        }
                        else
                        {
                            // Reached for an empty list or any inner failure. Nothing from this
                            // call is kept.
                            trans.Rollback();
                            count = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Add(samples, qty)");
                count = 0;
            }
            return count;
        }
        /// <summary>
        /// For each sample: insert the row, read back its new ID, derive and store the sample
        /// number, then write file links, history and drop-down items, and raise SampleAddedEvent.
        /// Everything goes through the caller's transaction. The count covers only samples whose
        /// insert affected exactly one row. Any exception sets it to 0.
        /// </summary>
        internal static int Add(SampleList samples, DbConnection conn, DbTransaction trans)
        {
            int count = 0;
            try
            {
                // samplenumber, retired, disposed, lockstatus and mysamples are not set by this
                // INSERT. samplenumber is written by the follow-up UPDATE below.
                string sql = "INSERT INTO samples (locationid,projectid,sublocation,sampletype,batchnumber,externalref,mass,measurement,reagent,introdatetime,bookinout,bookinouttext,lastbookin,lastbookout,notes,parent,user01,user02,user03,user04,user05,user06,user07,user08,user09,user10,user11,user12,user13,user14,user15,user16,user17,user18,user19,user20) VALUES (@locationid,@projectid,@sublocation,@sampletype,@batchnumber,@externalref,@mass,@measurement,@reagent,@introdatetime,@bookinout,@bookinouttext,@lastbookin,@lastbookout,@notes,@parent,@user01,@user02,@user03,@user04,@user05,@user06,@user07,@user08,@user09,@user10,@user11,@user12,@user13,@user14,@user15,@user16,@user17,@user18,@user19,@user20)";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    foreach (Sample sample in samples)
                    {
                        // Reset on every pass because the previous pass switched the command to
                        // the sample-number UPDATE.
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();

                        DBHelpers.AddParameterWithValue(cmd, "@locationid", sample.Location.ID, DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@projectid", sample.Project.ID, DbType.Int32);
                        // Empty strings become DBNull through DBHelpers, so empty and missing
                        // values are stored the same way.
                        DBHelpers.AddParameterWithValue(cmd, "@sublocation", DBHelpers.DBNullIfNullOrEmpty(sample.SubLocationXY), DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@sampletype", sample.Type, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@batchnumber", DBHelpers.DBNullIfNullOrEmpty(sample.BatchNumber), DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@externalref", DBHelpers.DBNullIfNullOrEmpty(sample.ExternalRef), DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@mass", DBHelpers.DBNullIfNull(sample.Amount), DbType.Double);
                        DBHelpers.AddParameterWithValue(cmd, "@measurement", DBHelpers.DBNullIfNullOrEmpty(sample.AmountUnit), DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@reagent", DBHelpers.DBNullIfNull(sample.Reagent), DbType.Double);
                        DBHelpers.AddParameterWithValue(cmd, "@introdatetime", sample.IntroDateTime, DbType.DateTime);
                        // The enum value is passed with DbType.Byte, matching the byte that Fill
                        // casts back.
                        DBHelpers.AddParameterWithValue(cmd, "@bookinout", sample.BookingStatus, DbType.Byte);
                        DBHelpers.AddParameterWithValue(cmd, "@bookinouttext", sample.BookingStatusText, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@lastbookin", DBHelpers.DBNullIfNull(sample.LastBookInDateTime), DbType.DateTime);
                        DBHelpers.AddParameterWithValue(cmd, "@lastbookout", DBHelpers.DBNullIfNull(sample.LastBookOutDateTime), DbType.DateTime);
                        DBHelpers.AddParameterWithValue(cmd, "@notes", DBHelpers.DBNullIfNullOrEmpty(sample.Notes), DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@parent", DBHelpers.DBNullIfNullOrEmpty(sample.ParentID), DbType.String);
                        // Assumes the text, numeric and date arrays are at least 15, 3 and 2 long,
                        // as Fill creates them. A shorter array throws and zeroes the whole count.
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

                        if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                        {
                            // Read on the same command and transaction straight after the insert,
                            // so it refers to this row.
                            int id = DBHelpers.GetInsertID(cmd, "samples");

                            sample.ID = id;
                            // The number is derived from the new ID with at least eight digits: ID
                            // 42 gives "S00000042", and IDs above 99999999 simply get more digits.
                            sample.Number = "S" + sample.ID.ToString("00000000"); 

                            cmd.CommandText = "UPDATE samples SET samplenumber=@FormID WHERE ID=@ID";
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@FormID", sample.Number, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@ID", sample.ID, DbType.Int32);
                            // The number is stored in a second statement because it depends on the
                            // ID, which exists only after the insert. Its row count is not
                            // checked.
                            DBHelpers.ExecuteCmd(cmd, true);

                            // UpdateFileLinks keys on these list-level values rather than on each
                            // link, so they are set first.
                            sample.LinkedSampleFiles.SampleID = id;
                            sample.LinkedBatchFiles.BatchNumber = sample.BatchNumber;
                            UpdateFileLinks(sample.LinkedSampleFiles, sample.LinkedBatchFiles, conn, trans);

                            // History items are stamped with the new ID and number, which were
                            // unknown until the insert.
                            foreach (SampleHistoryItem item in sample.HistoryItems)
                            {
                                item.SampleID = sample.ID;
                                item.SampleNumber = sample.Number;
                            }
                            AddHistory(sample.HistoryItems, conn, trans);
                            count += 1;

                            // Adds any new user-field text values to the drop-down item table. Its
                            // own errors are logged and swallowed.
                            UpdateDDItems(sample, conn, trans);

                            if (SampleAddedEvent != null)
                            {
                                SampleAddedEvent();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Add(samples,conn,trans)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Commits a sample to the database, returning the number of records affected.
        /// </summary>
        public static int Update(Sample sample)
        {
            // Saves one sample in its own transaction and commits only when the inner Update
            // changed a row. An ID that no longer exists returns 0 and rolls back.
            int result = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        result = Update(sample, conn, trans);
                        if (result > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                result = 0;
                                LogsDA.WriteErrorLog(ex, "SampleDA.Update.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            result = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Update(sample, oldsample)");
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Overwrites every editable column of one sample by ID. On success it also rewrites file
        /// links, adds new drop-down items, writes history and raises SampleUpdatedEvent. The
        /// returned value is the row count, so 0 means nothing matched.
        /// </summary>
        internal static int Update(Sample sample, DbConnection conn, DbTransaction trans)
        {
            int result = 0;
            try
            {
                // samplenumber, introdatetime and mysamples are not in the SET list and keep their
                // stored values.
                string sql = "UPDATE samples SET locationid=@locationid,projectid=@projectid,sublocation=@sublocation,sampletype=@sampletype,batchnumber=@batchnumber,externalref=@externalref,mass=@mass,measurement=@measurement,reagent=@reagent,bookinout=@bookinout,bookinouttext=@bookinouttext,lastbookin=@lastbookin,lastbookout=@lastbookout,notes=@notes,parent=@parent,retired=@retired,disposed=@disposed,lockstatus=@lockstatus,user01=@user01,user02=@user02,user03=@user03,user04=@user04,user05=@user05,user06=@user06,user07=@user07,user08=@user08,user09=@user09,user10=@user10,user11=@user11,user12=@user12,user13=@user13,user14=@user14,user15=@user15,user16=@user16,user17=@user17,user18=@user18,user19=@user19,user20=@user20 WHERE ID=@ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.Clear();

                    DBHelpers.AddParameterWithValue(cmd, "@ID", sample.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@locationid", sample.Location.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@projectid", sample.Project.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@sublocation", DBHelpers.DBNullIfNullOrEmpty(sample.SubLocationXY), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@sampletype", sample.Type, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@batchnumber", DBHelpers.DBNullIfNullOrEmpty(sample.BatchNumber), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@externalref", DBHelpers.DBNullIfNullOrEmpty(sample.ExternalRef), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@mass", DBHelpers.DBNullIfNull(sample.Amount), DbType.Double);
                    DBHelpers.AddParameterWithValue(cmd, "@measurement", DBHelpers.DBNullIfNullOrEmpty(sample.AmountUnit), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@reagent", DBHelpers.DBNullIfNull(sample.Reagent), DbType.Double);
                    DBHelpers.AddParameterWithValue(cmd, "@bookinout", sample.BookingStatus, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@bookinouttext", sample.BookingStatusText, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@lastbookin", DBHelpers.DBNullIfNull(sample.LastBookInDateTime), DbType.DateTime);
                    DBHelpers.AddParameterWithValue(cmd, "@lastbookout", DBHelpers.DBNullIfNull(sample.LastBookOutDateTime), DbType.DateTime);
                    DBHelpers.AddParameterWithValue(cmd, "@notes", DBHelpers.DBNullIfNullOrEmpty(sample.Notes), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@parent", DBHelpers.DBNullIfNullOrEmpty(sample.ParentID), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@retired", sample.Retired, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@disposed", sample.Disposed, DbType.Boolean);
                    // Every save writes the Unlocked status, so updating a sample also clears its
                    // lock status. lockdatetime and lockuser are not touched here.
                    DBHelpers.AddParameterWithValue(cmd, "@lockstatus", (int)SampleLockStatus.Unlocked, DbType.String);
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

                    int rAffected = DBHelpers.ExecuteCmd(cmd, true);
                    // Follow-up writes happen only when exactly one row changed, so a missing ID
                    // leaves links and history alone.
                    if (rAffected == 1)
                    {
                        sample.LinkedSampleFiles.SampleID = sample.ID;
                        sample.LinkedBatchFiles.BatchNumber = sample.BatchNumber;
                        // Replaces the stored links with the in-memory lists. For batch links this
                        // affects every sample sharing the batch number.
                        UpdateFileLinks(sample.LinkedSampleFiles, sample.LinkedBatchFiles, conn, trans);

                        UpdateDDItems(sample, conn, trans);
                        // History items are inserted as they are. The caller must have filled in
                        // SampleID and the other fields.
                        AddHistory(sample.HistoryItems, conn, trans);
                        if (SampleUpdatedEvent != null)
                        {
                            SampleUpdatedEvent();
                        }
                    }
                    result = rAffected;
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Update(sample, oldsample,conn,trans)");
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Sums row counts across the list. Each inner Update catches its own errors, so a failing
        /// sample adds 0 and the loop goes on.
        /// </summary>
        internal static int Update(SampleList samples, DbConnection conn, DbTransaction trans)
        {
            int count = 0;
            foreach (Sample sample in samples)
            {
                count += Update(sample, conn, trans);
            }
            return count;
        }

        /// <summary>
        /// Set the lock status on a sample. Either re-commits the sample OR updates a lock record to
        /// say that it's locked. Do not use the sample.UpdateLockStatus()... :-)
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="newStatus"></param>
        public static void SetLockStatus(Sample sample, SampleLockStatus newStatus)
        {
            // Changes one sample's lock on its own connection, with no transaction.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                SetLockStatus(sample, newStatus, conn);
            }
        }
        /// <summary>
        /// Locks or unlocks many samples in one transaction. A sample whose update fails is logged
        /// by the inner overload and the loop continues, so the commit covers whatever succeeded.
        /// </summary>
        public static void SetLockStatus(SampleList samples, SampleLockStatus newStatus)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    foreach (Sample sample in samples)
                    {
                        SetLockStatus(sample, newStatus, conn, trans);
                    }
                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        LogsDA.WriteErrorLog(ex, "SampleDA.SetLockStatus.Commit()");
                    }
                }
            }
        }
        /// <summary>
        /// Unlocked clears the lock time and user to NULL. Any other status stamps local
        /// DateTime.Now and the current user name. The in-memory LockStatus changes only when
        /// exactly one row was updated.
        /// </summary>
        internal static void SetLockStatus(Sample sample, SampleLockStatus newStatus, DbConnection conn, DbTransaction trans = null)
        {
            try
            {
                string sql = "UPDATE samples SET lockstatus=@ST, lockdatetime=@DT, lockuser=@USR WHERE ID=@ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", sample.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@ST", newStatus, DbType.Byte);
                    if (newStatus == SampleLockStatus.Unlocked)
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@DT", DBNull.Value, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@USR", DBNull.Value, DbType.String);
                    }
                    else
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@DT", DateTime.Now, DbType.DateTime);
                        DBHelpers.AddParameterWithValue(cmd, "@USR", Config.CurrentUser.UserName, DbType.String);
                    }
                    if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                    {
                        sample.LockStatus = newStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.SetLockStatus(sample,newStatus,conn,trans)");
            }
        }

        /// <summary>
        /// Retrieves a string of the IDs of samples that are currently locked.
        /// </summary>
        /// <returns>A string of the locked IDs.</returns>
        public static string GetLockedIDString()
        {
            // Empty when nothing is locked. Null on error.
            String ids = string.Empty;
            try
            {
                // Rows with lockstatus above zero are treated as locked.
                string sql = "SELECT ID FROM samples WHERE (lockstatus > 0) ORDER BY ID";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                ids += DBHelpers.ToInt32(rdr, "ID").ToString();
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetLockedIDString()");
                ids = null;
            }
            return ids;
        }


        /// <summary>
        /// Moves the supplied samples to the supplied location.
        /// </summary>
        /// <param name="samples">A list of samples to move. sampleIDs and SublocationXY on each 
        /// sample record must be populated fro the update.</param>
        /// <param name="moveToLoc">A location to move samples to.</param>
        /// <returns></returns>
        public static int Move(SampleList samples, Location moveToLoc)
        {
            // Moves every sample to one location, keeping each sample's own SubLocationXY. History
            // is written only when the row changed, and every sample is unlocked whether or not
            // its row changed. On a successful commit the count is the list size; on a failed
            // commit it stays 0.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET locationid=@LocID, sublocation=@SubLoc WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", moveToLoc.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@SubLoc", DBHelpers.DBNullIfNullOrEmpty(sample.SubLocationXY), DbType.String);

                                // History is skipped when the UPDATE found no row, but the unlock
                                // below still runs for that sample.
                                if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                                {
                                    AddHistory(sample.HistoryItems, conn, trans);
                                }
                                // alway unlock in move...
                                SetLockStatus(sample, SampleLockStatus.Unlocked, conn, trans);
                            }
                        }
                        try
                        {
                            trans.Commit();
                            // Set only after the commit succeeds, so a rolled-back move returns 0.
                            count = samples.Count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Move.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Move(samples,loc)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Moves a range of Sample ID's supplied via a Transaction list.
        /// </summary>
        /// <param name="moveTransactions">A list of move transactions.</param>
        public static int Move(TransactionList moveTransactions)
        {
            // Each transaction carries its own target location and sample, so one call can spread
            // samples across several locations. Unlike the list overload it does not unlock
            // samples. An exception outside the commit returns -1.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET locationid=@LocID, sublocation=@SubLoc WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Transaction tr in moveTransactions)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@LocID", tr.Location.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", tr.Sample.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@SubLoc", DBHelpers.DBNullIfNullOrEmpty(tr.Sample.SubLocationXY), DbType.String);

                                if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                                {
                                    // Counts only rows actually updated, not the number of
                                    // transactions supplied.
                                    count += 1;
                                    AddHistory(tr.Sample.HistoryItems, conn, trans);
                                }
                            }
                        }
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Move(moveTransactions).Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Move(moveTransactions)");
                // -1 marks an error, separate from 0 rows moved.
                count = -1;
            }
            return count;
        }

        /// <summary>
        /// Sets new sub-locations for the supplied samples.
        /// </summary>
        /// <param name="samples">A list of samples to move.</param>
        /// <param name="subLocs">List of sublocs to give the samples.</param>
        /// <param name="fullLocation">The full location path of the samples.</param>
        /// <returns></returns>
        public static int Move(SampleList samples, List<string> subLocs, string fullLocation)
        {
            // Changes only sub-locations, pairing samples[i] with subLocs[i]. If subLocs is
            // shorter, indexing throws, the catch returns 0 and the undisposed-then-disposed
            // transaction is never committed. The location itself is not changed.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET sublocation=@SubLoc WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            for (int i = 0; i < samples.Count; i++)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", samples[i].ID, DbType.Int32);
                                // Passed as given, not through DBNullIfNullOrEmpty, so an empty
                                // string is stored as empty rather than NULL.
                                DBHelpers.AddParameterWithValue(cmd, "@SubLoc", subLocs[i], DbType.String);

                                if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                                {
                                    AddHistory(samples[i].HistoryItems, conn, trans);
                                }
                            }
                        }
                        try
                        {
                            trans.Commit();
                            // As in the other list moves, a committed call reports the list size.
                            count = samples.Count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Move.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Move(samples,subLocs,fullLocation)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Splits a sample according to the provided instances... splitSamples assumes all values 
        /// set from the Tools(Split) dialog. To use 'as is' the split samples must already have 
        /// been through Obey().
        /// </summary>
        /// <param name="originalSample">A Sample instance of the original.</param>
        /// <param name="splitSamples">SampleList of the new samples we create.</param>
        /// <returns></returns>
        public static int Split(Sample originalSample, ref SampleList splitSamples)
        {
            // Inserts the split samples, fills their new numbers into the original's flagged
            // history details, then saves the original, all in one transaction. The commit depends
            // only on the insert count, so if any split sample fails, the original is not saved
            // either. The list passed by reference is changed in place: its samples gain IDs and
            // numbers.
            int result = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // Must run first: the split samples have no IDs or numbers until Add
                        // assigns them, and the history text below needs those numbers.
                        result = Add(splitSamples, conn, trans);

                        // Only history items flagged to receive a child number are updated. They
                        // are paired in order with the split samples.
                        var linkedHistories = originalSample.HistoryItems.Where(ph => ph.UpdateChildIDAfterInsert == true);

                        int i = 0;
                        foreach (SampleHistoryItem linked in linkedHistories)
                        {
                            // The i-th flagged item takes the i-th split sample's number. More
                            // flagged items than split samples would index past the list, throw,
                            // and return 0.
                            string number = splitSamples[i].Number;
                            /**
                             * SampleDA.Add() above sets the SampleID & SampleNumber. At this 
                             * point in the code we can finally set ActionDetails as desired...
                             * */

                            // These need to use Format{} with {0} to re-use later...
                            linked.ActionDetails = string.Format(linked.ActionDetails, number);

                            i++;
                        }

                        // As DA.Update(), but we don't close the Connection...

                        Update(originalSample, conn, trans);

                        // Only the Add result decides the commit. The row count from updating the
                        // original is not checked.
                        if (result > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                result = 0;
                                LogsDA.WriteErrorLog(ex, "SampleDA.Split.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            result = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Split()");
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Sets the Book In / Out status and sets lockstatus to UnLocked for all samples.
        /// </summary>
        /// <param name="samples">A list of samples.</param>
        /// <param name="inout">SampleStatus In or Out</param>
        /// <returns>The number of affected samples.</returns>
        public static int BookInOut(SampleList samples, SampleBookingStatus inout)
        {
            // Books each sample in or out in one transaction, writes its history when the row
            // changed, and always unlocks it. A committed call returns the list size.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = string.Empty;
                        // Booking in stamps lastbookin; any other status stamps lastbookout. The
                        // status and text columns are set either way.
                        if (inout == SampleBookingStatus.In)
                        {
                            sql = "UPDATE samples SET bookinout=@Status, bookinouttext=@StatusText, lastbookin=@Date WHERE ID=@SampleID";
                        }
                        else
                        {
                            sql = "UPDATE samples SET bookinout=@Status, bookinouttext=@StatusText, lastbookout=@Date WHERE ID=@SampleID";
                        }

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                cmd.Parameters.Clear();
                                // Each sample gets the time of its own pass through the loop, in
                                // local time.
                                DBHelpers.AddParameterWithValue(cmd, "@Date", System.DateTime.Now, DbType.DateTime);
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@Status", inout, DbType.Byte);
                                // The status text comes from each sample, so callers set
                                // BookingStatusText before calling.
                                DBHelpers.AddParameterWithValue(cmd, "@StatusText", sample.BookingStatusText, DbType.String);

                                if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                                {
                                    AddHistory(sample.HistoryItems, conn, trans);
                                }
                                // alway unlock in bookin/bookout...
                                SetLockStatus(sample, SampleLockStatus.Unlocked, conn, trans);
                            }
                        }

                        try
                        {
                            trans.Commit();
                            count = samples.Count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Move.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Move(samples,loc)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Adds the supplied user to the My Samples value of the supplied samples.
        /// </summary>
        /// <param name="sampleIDs">List of SampleIDs to add.</param>
        /// <param name="currUser">A User instance.</param>
        /// <returns></returns>
        public static int AddMySamples(List<int> sampleIDs, SystemUser currUser)
        {
            // Adds the user to each sample's pipe-delimited my-samples list. The samples are
            // reloaded through GetList in the same transaction so the current stored value is
            // extended rather than the caller's copy. If GetList returns null, the loop throws and
            // the result is 0.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        SampleList samples = GetList(sampleIDs, conn, trans, false);

                        string sql = "UPDATE samples SET mysamples=@My WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                // The stored list has entries ending in "|". Adding "lab2" to
                                // "lab1|" gives "lab1|lab2|"; a value that already contains
                                // "lab2|" is written back unchanged.
                                string my = sample.MySamples;
                                string user = currUser.UserName + "|";
                                if (string.IsNullOrEmpty(my))
                                {
                                    my = user;
                                }
                                else
                                {
                                    if (my.IndexOf(user) == -1)
                                    {
                                        my += user;
                                    }
                                }
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@My", my, DbType.String);
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                DBHelpers.ExecuteCmd(cmd, true);
                            }
                        }
                        try
                        {
                            trans.Commit();
                            // Set after commit to the number of samples reloaded, which can be
                            // fewer than the IDs passed in.
                            count = samples.Count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.AddMySamples.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.AddMySamples(samples,user)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Removes the supplied user from the My Samples value of the supplied samples.
        /// </summary>
        /// <param name="sampleIDs">List of SampleIDs to remove</param>
        /// <param name="currUser">A User instance.</param>
        /// <returns></returns>
        public static int RemoveMySamples(List<int> sampleIDs, SystemUser currUser)
        {
            // Removes the user from each sample's my-samples list after reloading the stored
            // values in the same transaction.
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        SampleList samples = GetList(sampleIDs, conn, trans, false);

                        string sql = "UPDATE samples SET mysamples=@My WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                string my = sample.MySamples;
                                string user = currUser.UserName + "|";
                                // Samples with no my-samples value are skipped entirely, with no
                                // UPDATE.
                                if (!string.IsNullOrEmpty(my))
                                {
                                    // Replace removes every "user|" entry: removing "lab1" from
                                    // "lab1|lab2|" leaves "lab2|". A list left empty is stored as
                                    // an empty string, not NULL.
                                    my = my.Replace(user, string.Empty);
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@My", my, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                    DBHelpers.ExecuteCmd(cmd, true);
                                }
                            }
                        }
                        try
                        {
                            trans.Commit();
                            count = samples.Count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.RemoveMySamples.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.RemoveMySamples(samples,user)");
                count = 0;
            }
            return count;
        }
        
        /// <summary>
        /// Excutes an SQL statement retiring samples matching the supplied values,
        /// returning the number of records sffected.
        /// </summary>
        /// <param name="samples">A list of samples.</param>
        /// <returns>The number of samples affected.</returns>
        public static SampleUpdateResult Retire(SampleList samples)
        {
            // Marks each sample retired, writes history when the row changed, and unlocks it, all
            // in one transaction.
            SampleUpdateResult result = new SampleUpdateResult();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET retired=1 WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                int rAffected = DBHelpers.ExecuteCmd(cmd, true);
                                // Incremented for every sample the loop reaches, before the row
                                // count is checked.
                                result.SuccessCount += 1;
                                if (rAffected == 1)
                                {
                                    AddHistory(sample.HistoryItems, conn, trans);
                                }
                                // Runs whatever the UPDATE returned, so every listed sample ends
                                // unlocked.
                                SetLockStatus(sample, SampleLockStatus.Unlocked, conn, trans);
                            }
                        }
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Retire.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Retire(samples)");
                // On an exception the result is replaced by a fresh one with Success false,
                // dropping the count built so far.
                result = new SampleUpdateResult();
                result.Success = false;
            }
            return result;
        }

        /// <summary>
        /// Excutes an SQL statement unretiring samples matching the supplied 
        /// values, returning the number of records sffected.
        /// </summary>
        /// <param name="samples">A list of samples.</param>
        /// <returns>The number of samples affected.</returns>
        public static SampleUpdateResult Unretire(SampleList samples)
        {
            // Clears the retired flag. Otherwise it follows the same steps as Retire: history when
            // the row changed, unlock always, one transaction.
            SampleUpdateResult result = new SampleUpdateResult();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET retired=0 WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            foreach (Sample sample in samples)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                int rAffected = DBHelpers.ExecuteCmd(cmd, true);
                                result.SuccessCount += 1;
                                if (rAffected == 1)
                                {
                                    AddHistory(sample.HistoryItems, conn, trans);
                                }
                                SetLockStatus(sample, SampleLockStatus.Unlocked, conn, trans);
                            }
                        }
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Unretire.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Unretire(samples)");
                // A fresh failed result replaces any partial count.
                result = new SampleUpdateResult();
                result.Success = false;
            }
            return result;
        }

        /// <summary>
        /// Excutes an SQL statement to mark samples matching the
        /// selected criteria as disposed. Disposed samples are 
        /// moved to the Disposed location returning the number of 
        /// records affected.
        /// </summary>
        /// <param name="samples">A list of samples.</param>
        /// <returns>The number of samples affected.</returns>
        public static SampleUpdateResult Dispose(SampleList samples)
        {
            // Marks samples disposed and moves them to the Disposed location. Sub-location and
            // my-samples are cleared in the same statement, then history is written and the sample
            // unlocked, all in one transaction.
            SampleUpdateResult result = new SampleUpdateResult();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "UPDATE samples SET disposed=1, locationid=@DisposedLocID, sublocation=NULL, mysamples=NULL WHERE ID=@SampleID";

                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            // Looked up once inside the transaction and reused for every sample.
                            Location disposedLoc = LocationDA.GetDisposedLocation(conn, trans);
                            foreach (Sample sample in samples)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@SampleID", sample.ID, DbType.Int32);
                                // Every sample goes to the same Disposed location found above.
                                DBHelpers.AddParameterWithValue(cmd, "@DisposedLocID", disposedLoc.ID, DbType.Int32);
                                int rAffected = DBHelpers.ExecuteCmd(cmd, true);
                                result.SuccessCount += 1;
                                if (rAffected == 1)
                                {
                                    AddHistory(sample.HistoryItems, conn, trans);
                                }
                                SetLockStatus(sample, SampleLockStatus.Unlocked, conn, trans);
                            }
                        }
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            LogsDA.WriteErrorLog(ex, "SampleDA.Dispose.Commit()");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.Dispose(samples)");
                result = new SampleUpdateResult();
                // A fresh result with Success false replaces any partial count.
                result.Success = false;
            }
            return result;
        }

        #endregion

        #region Internal / private methods used for saving file links...

        /// <summary>
        /// Updates the Sample and Batch file links.
        /// </summary>
        /// <param name="sampleFiles">link functions as a list. ID = sampleID, SampleID is parent ID.</param>
        /// <param name="batchFiles">link functions as a list. ID = sampleID, BatchNumber is parent.</param>
        /// <param name="conn">A database connection.</param>
        /// <param name="trans">A database transaction.</param>
        internal static void UpdateFileLinks(FileLinkList sampleFiles, FileLinkList batchFiles, DbConnection conn, DbTransaction trans)
        {
            // Replaces links rather than merging them: all rows for the sample are deleted, then
            // the list is re-inserted, so an empty list removes every sample link. Batch links are
            // replaced the same way only when a batch number is set. Because they are keyed by
            // batch number, saving one sample rewrites them for every sample in that batch. Errors
            // are logged and not rethrown.
            try
            {
                string sql = "DELETE FROM filelinks WHERE sampleid=@SampleID";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    // Sample file links first...
                    DBHelpers.AddParameterWithValue(cmd, "@SampleID", sampleFiles.SampleID, DbType.Int32);
                    DBHelpers.ExecuteCmd(cmd, true);
                    if (sampleFiles.Count > 0)
                    {
                        // The type column records whether a row is a sample link or a batch link.
                        cmd.CommandText = "INSERT INTO filelinks (type, sampleid, filepath) VALUES (@Type, @SampleID, @Path)";
                        foreach (FileLink link in sampleFiles)
                        {
                            cmd.Parameters.Clear();
                            // Each insert re-adds all three parameters, since the list-level
                            // SampleID is the same for every link.
                            DBHelpers.AddParameterWithValue(cmd, "@Type", FileLinkType.Sample, DbType.Byte);
                            DBHelpers.AddParameterWithValue(cmd, "@SampleID", sampleFiles.SampleID, DbType.Int32);
                            DBHelpers.AddParameterWithValue(cmd, "@Path", link.FilePath, DbType.String);
                            DBHelpers.ExecuteCmd(cmd, true);
                        }
                    }
                    // Now batch file links...
                    if (!string.IsNullOrEmpty(batchFiles.BatchNumber))
                    {
                        // Clears the @SampleID parameter left from the sample part before
                        // switching to the batch delete.
                        cmd.Parameters.Clear();
                        cmd.CommandText = "DELETE FROM filelinks WHERE batchnumber=@BatchNo";
                        DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchFiles.BatchNumber, DbType.String);
                        DBHelpers.ExecuteCmd(cmd, true);
                        if (batchFiles.Count > 0)
                        {
                            // Batch rows store the batch number and no sample ID.
                            cmd.CommandText = "INSERT INTO filelinks (type, batchnumber, filepath) VALUES (@Type, @BatchNo, @Path)";
                            foreach (FileLink link in batchFiles)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@Type", FileLinkType.Batch, DbType.Byte);
                                DBHelpers.AddParameterWithValue(cmd, "@BatchNo", batchFiles.BatchNumber, DbType.String);
                                DBHelpers.AddParameterWithValue(cmd, "@Path", link.FilePath, DbType.String);
                                DBHelpers.ExecuteCmd(cmd, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.UpdateFileLinks(sampleFiles,batchFiles,conn,trans)");
            }
        }

        /// <summary>
        /// Adds each non-empty value of the first ten text user fields to the matching project user
        /// field's drop-down items when it is not already stored. Only UserFieldText[0] to [9] are
        /// considered, and sample.Project.UserFields must hold at least ten entries; otherwise the
        /// exception is logged and the rest skipped.
        /// </summary>
        private static void UpdateDDItems(Sample sample, DbConnection conn, DbTransaction trans)
        {
            try
            {
                string addSQL = "INSERT INTO userfieldcomboitems (userfieldid, itemtext) VALUES (@FieldID, @Text)";
                
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, addSQL, trans))
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (!string.IsNullOrEmpty(sample.UserFieldText[i]))
                        {
                            
                            // The existence check uses its own command, so the insert command's
                            // parameters are not disturbed.
                            string checkSQL = "SELECT ID FROM userfieldcomboitems WHERE userfieldid=@FieldID AND itemtext=@Text";

                            bool exists = false;
                            using (DbCommand checkCMD = DBHelpers.GetCommand(conn, CommandType.Text, checkSQL, trans))
                            {
                                DBHelpers.AddParameterWithValue(checkCMD, "@FieldID", sample.Project.UserFields[i].ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(checkCMD, "@Text", sample.UserFieldText[i], DbType.String);
                                // Any matching row means the text is already in the list, so
                                // duplicates are not added.
                                exists = DBHelpers.GetRecordCount(checkCMD) > 0;
                            }

                            if (!exists)
                            {
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@FieldID", sample.Project.UserFields[i].ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@Text", sample.UserFieldText[i], DbType.String);
                                DBHelpers.ExecuteCmd(cmd, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.UpdateDDItems(sample,conn,trans)");
            }
        }

        #endregion

        #region Public methods for actioning sample history...

        /// <summary>
        /// Inserts one history row and stores the new row ID on the item. On error the item's ID is
        /// set to 0, which is also the return value. The project name and sample number are stored
        /// as text alongside the sample ID.
        /// </summary>
        internal static int AddHistory(SampleHistoryItem item, DbConnection conn, DbTransaction trans)
        {
            try
            {
                string sql = "INSERT INTO history (sampleid,samplenumber,project,batchnumber,actiontype,details,username,datetime) VALUES (@SampID,@SampNo,@Project,@BatchNo,@Action,@Details,@Username,@DateTime)";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@SampID", item.SampleID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@SampNo", item.SampleNumber, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Project", item.ProjectName, DbType.String);
                    // Empty batch numbers are stored as NULL, matching how samples store them.
                    DBHelpers.AddParameterWithValue(cmd, "@BatchNo", DBHelpers.DBNullIfNullOrEmpty(item.BatchNumber), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Action", item.ActionType, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Details", item.ActionDetails, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Username", item.UserName, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@DateTime", item.ActionDateTime, DbType.DateTime);
                    if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                    {
                        // If the insert did not affect exactly one row, the item keeps the ID it
                        // had before the call.
                        item.ID = DBHelpers.GetInsertID(cmd, "history");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.AddHistory(item,conn,trans)");
                item.ID = 0;
            }
            return item.ID;
        }

        /// <summary>
        /// Inserts one or more new sample history items into the database
        /// and returns the number of items processed.
        /// </summary>
        /// <param name="items">A list of sample history items.</param>
        /// <returns>The number of items processed.</returns>
        public static int AddHistory(SampleHistoryItemList items)
        {
            // Writes every item in one transaction. The count grows for each item handed to the
            // single-item overload, whatever ID it returns, and drops to 0 only if the commit
            // throws. Getting the connection or starting the transaction is not inside a try, so
            // those errors reach the caller.
            int count = 0;
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    foreach (SampleHistoryItem item in items)
                    {
                        AddHistory(item, conn, trans);
                        count += 1;
                    }
                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        count = 0;
                        LogsDA.WriteErrorLog(ex, "SampleDA.AddHistory.Commit()");
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Same counting as the public overload but inside the caller's transaction: no commit or
        /// rollback here, and a failed item still adds one.
        /// </summary>
        internal static int AddHistory(SampleHistoryItemList items, DbConnection conn, DbTransaction trans)
        {
            int count = 0;
            foreach (SampleHistoryItem item in items)
            {
                AddHistory(item, conn, trans);
                count += 1;
            }
            return count;
        }

        /// <summary>
        /// Returns a sample's history ordered by time, with row ID breaking ties. The connection is
        /// disposed at the end even when the caller passed it in, so that connection cannot be used
        /// afterwards.
        /// </summary>
        public static SampleHistoryItemList GetHistory(int sampleID, DbConnection conn = null)
        {
            SampleHistoryItemList items = new SampleHistoryItemList();
            try
            {
                string sql = "SELECT * FROM history WHERE sampleid=@SampID ORDER BY datetime, ID";
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (conn)
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // Errors from FillHistory or the query are caught below and return null
                        // rather than a partial list.
                        DBHelpers.AddParameterWithValue(cmd, "@SampID", sampleID, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                items.Add(FillHistory(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetHistory()");
                items = null;
            }
            return items;
        }

        /// <summary>
        /// Loads every history row dated before beforeDate, in time then ID order. Like the sample
        /// overload, it disposes the connection it was given.
        /// </summary>
        internal static SampleHistoryItemList GetHistory(DateTime beforeDate, DbConnection conn = null)
        {
            SampleHistoryItemList items = new SampleHistoryItemList();
            try
            {
                string sql = "SELECT * FROM history WHERE datetime < @Date ORDER BY datetime, ID;";

                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (conn)
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Date", beforeDate, DbType.DateTime);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                items.Add(FillHistory(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleDA.GetHistory(beforeDate)");
                items = null;
            }
            return items;
        }

        /// <summary>
        /// Maps one history row onto a new item. It has no try block, so a missing column
        /// propagates to the GetHistory overload that called it, which returns null.
        /// </summary>
        public static SampleHistoryItem FillHistory(DbDataReader rdr)
        {
            SampleHistoryItem item = new SampleHistoryItem();

            item.ID = DBHelpers.ToInt32(rdr, "ID");
            item.ActionDateTime = DBHelpers.ToDateTime(rdr, "datetime");
            item.ProjectName = DBHelpers.ToString(rdr, "project");
            item.SampleNumber = DBHelpers.ToString(rdr, "samplenumber");
            item.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
            item.ActionType = DBHelpers.ToString(rdr, "actiontype");
            item.ActionDetails = DBHelpers.ToString(rdr, "details");
            item.UserName = DBHelpers.ToString(rdr, "username");

            return item;
        }

        #endregion
    }
}
