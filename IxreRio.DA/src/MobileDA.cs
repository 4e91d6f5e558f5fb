/*
 * Moves data between the main database and a separate database file for mobile devices, in both
 * directions. On export, GetUploadCounts previews how many locations and samples a chosen location
 * subtree holds. BuildUploadDb then reads users, projects, fields, locations, samples and reasons
 * from the main database into a shared UploadData object, and writes those lists, plus its audits
 * and a settings row, into the file opened by GetSQLCompact35Connection inside one transaction. On
 * import, SaveNewTransactions stores device transactions in mobiletransactions, and
 * GetTransactionList reads them back by processed state and date. UpdateResults then writes back
 * each row's exception value, and MarkProcessed flips unprocessed rows to processed. Each method
 * catches its own exceptions, logs them through LogsDA and reports failure through its result
 * instead of throwing.
 */
using System;
using System.Linq;
using IxreRio.BO;
using static IxreRio.BO.Mobile;
using System.Data.Common;
using System.Data;

namespace IxreRio.DA
{
    /// <summary>
    /// Holds only static methods and no fields, so each call opens its own connections and shares
    /// no state with other calls.
    /// </summary>
    public class MobileDA
    {
        #region Export to Mobile

        /// <summary>
        /// Sets locationCount to the number locations below and including this location in the tree.
        /// Sets sampleCount to the number of samples in the those locations.
        /// </summary>
        public static void GetUploadCounts(Location parentLoc, bool includeSubLocs, out int locationCount, out int sampleCount)
        {
            // Both outputs start at 0 so they are assigned even when an exception is caught; a
            // failure after the location query leaves locationCount set and sampleCount at 0.
            locationCount = 0;
            sampleCount = 0;
            try
            {
                // One connection serves both the count query and the sample lookup below.
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // The WHERE clause counts rows matching either parameter, so with
                    // includeSubLocs set a root of "Freezer1" counts "Freezer1" itself plus every
                    // "Freezer1 / ..." descendant.
                    string sql = "SELECT COUNT(ID) AS LocationCount FROM locations" +
                        " WHERE (longlocation LIKE @FullPath OR longlocation = @RootPath)";

                    // The command has no transaction, since it only reads.
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@RootPath", parentLoc.FullPath, DbType.String);
                        if (includeSubLocs)
                        {
                            // The trailing " /%" makes LIKE match every location below this one,
                            // and @RootPath matches this location itself. For example,
                            // "Freezer1 / Shelf2 /%" matches "Freezer1 / Shelf2 / Box3" but not
                            // "Freezer1 / Shelf22".
                            DBHelpers.AddParameterWithValue(cmd, "@FullPath", parentLoc.FullPath + " /%",
                                DbType.String);
                        }
                        else
                        {
                            // Without sub-locations both parameters carry the same path, so when
                            // the path holds no LIKE wildcard characters only rows with exactly
                            // that longlocation are counted.
                            DBHelpers.AddParameterWithValue(cmd, "@FullPath", parentLoc.FullPath,
                                DbType.String);
                        }

                        using (DbDataReader dr = DBHelpers.GetDataReader(cmd, true))
                        {
                            if (dr.Read())
                            {
                                // COUNT returns a single row even when nothing matches, so this
                                // read normally gives 0 instead of being skipped.
                                locationCount = DBHelpers.ToInt32(dr, "LocationCount", 0);
                            }
                            dr.Close();
                        }
                    }

                    // The sample count reuses SampleDA's location query with the same
                    // includeSubLocs flag and the open connection, so it follows that method's
                    // matching rules rather than the LIKE above.
                    SampleList sampleList = SampleDA.GetSamplesByLocation(parentLoc, conn, null, includeSubLocs);
                    sampleCount = sampleList.Count;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; callers only see the counts reached before
                // the failure.
                LogsDA.WriteErrorLog(ex, "MobileDA.GetUploadCounts(loc)");
            }
        }

        /// <summary>
        /// Returns true only when every insert ran and the commit succeeded. The caller's
        /// uploadData is filled in along the way, and its lists keep whatever was loaded before any
        /// failure.
        /// </summary>
        public static bool BuildUploadDb(string dbFilePath, UploadData uploadData)
        {
            bool success = true;
            try
            {
                // First we need to get a copy of all the things from the production database
                // into the UploadData object.
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // Each list is read from the main database over the same connection and stored
                    // on uploadData, replacing whatever the caller had in these properties.
                    uploadData.Users = SecurityDA.GetMobileList(conn);
                    uploadData.Projects = ProjectDA.GetMobileList(conn);
                    uploadData.ProjectUserPermissions = ProjectDA.GetUserPermissionsList(conn);
                    
                    uploadData.SampleFields = SampleFieldDA.GetMobileList(conn);
                    // LocationDA.GetMobileList is the only reader here that is handed uploadData
                    // itself as well as the connection.
                    uploadData.Locations = LocationDA.GetMobileList(conn, uploadData);
                    // Samples use the same root location and sub-location flag that
                    // GetUploadCounts takes, so a count shown beforehand matches the sample rows
                    // written here unless the data changes in between.
                    uploadData.Samples = SampleDA.GetSamplesByLocation(uploadData.RootLocation, conn, null, uploadData.IncludeSubLocations);

                    // Audits and AuditLocations are not loaded in this phase; the export writes
                    // whatever the caller already placed in those lists.
                    uploadData.Reasons = ReasonDA.GetMobileList(conn);
                }

                // Then we have to write it into the upload database
                using (DbConnection conn = DBHelpers.GetSQLCompact35Connection(dbFilePath, null))
                {
                    // A null connection means the file could not be opened; nothing is written and
                    // false is returned.
                    if (conn == null)
                    {
                        success = false;
                    }
                    else
                    {
                        // The command starts with an empty text; each table section below sets its
                        // own INSERT before looping over its rows.
                        string sql = string.Empty;
                        int rowsAffected = 0;
                        // All inserts share one transaction. Any exception from an insert leaves
                        // the transaction uncommitted when it is disposed, and only a successful
                        // Commit keeps the rows.
                        using (DbTransaction trans = conn.BeginTransaction())
                        {
                            // One command is reused for every table. Each row clears the
                            // parameters first because the same parameter names are bound again
                            // with new values.
                            using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                            {
                                // Users
                                cmd.CommandText = "INSERT INTO users (" +
                                    "ID,username,userpassword,lockedout,canadmin,canretiresamples,canbookout,canbookin,canmove,canportable) " +
                                    "VALUES (@ID,@username,@userpassword,@lockedout,@canadmin,@canretiresamples,@canbookout,@canbookin,@canmove,@canportable);";
                                // Rows keep their main-database IDs, so the IDs written later into
                                // projectusers, samplefields and samples still point at the
                                // matching users, projects and locations.
                                foreach (SystemUser user in uploadData.Users)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", user.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@username", user.UserName, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@userpassword", user.Password, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@lockedout", user.LockedOut, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canadmin", user.CanAdmin, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canretiresamples", user.CanRetireDispose, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canbookout", user.CanBookOut, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canbookin", user.CanBookIn, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canmove", user.CanMove, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@canportable", user.CanPortable, DbType.Boolean);
                                    // ExecuteCmd's result is summed into rowsAffected for every
                                    // table across the whole export.
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Projects
                                cmd.CommandText = "INSERT INTO projects (" +
                                    "ID,projecttitle) " +
                                    "VALUES (@ID,@Name);";
                                foreach (Project project in uploadData.Projects)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", project.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Name", project.Name, DbType.String);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Project Users
                                cmd.CommandText = "INSERT INTO projectusers (" +
                                    "ID,userid,projectid) " +
                                    "VALUES (@ID,@UID,@PID);";
                                foreach (ProjectUserPermission pup in uploadData.ProjectUserPermissions)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", pup.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@UID", pup.UserID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@PID", pup.ProjectID, DbType.Int32);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Sample Fields
                                cmd.CommandText = "INSERT INTO samplefields (" +
                                    "ID, projectid, sqlcolumnname, displayname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory) " +
                                    "VALUES (@ID, @PID, @SQLColName, @DisplayName, @Order, @Show, @UFInUse, @UFMand);";
                                foreach (SampleField sf in uploadData.SampleFields)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", sf.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@PID", sf.ProjectID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@SQLColName", sf.SQLColumnName, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@DisplayName", sf.DisplayName, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Order", sf.DisplayOrderIndex, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Show", sf.ShowInList, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@UFInUse", sf.UserFieldInUse, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@UFMand", sf.UserFieldMandatory, DbType.Boolean);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Locations
                                cmd.CommandText = "INSERT INTO locations (" +
                                    "ID,locationid,location,longlocation," +
                                    "externalref,base,parent,locationtype," +
                                    "boxcolumns,boxrows,boxcolsequencing,boxrowsequencing) " +
                                    "VALUES (@ID,@FormID,@Name,@Path,@Ref,@Base,@ParentID,@Type,@BoxCols,@BoxRows,@BoxColSeq,@BoxRowSeq);";
                                // Locations are written before samples and audit locations, whose
                                // rows refer to them by ID.
                                foreach (Location loc in uploadData.Locations)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", loc.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@FormID", loc.FormattedID, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Name", loc.Name, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Path", loc.FullPath, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Ref", DBHelpers.DBNullIfNullOrEmpty(loc.ExternalRef), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Base", loc.IsBase, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@ParentID", loc.ParentID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Type", loc.Type, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@BoxCols", DBHelpers.DBNullIfZero(loc.BoxColumns), DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@BoxRows", DBHelpers.DBNullIfZero(loc.BoxRows), DbType.Int32);
                                    // The sequencing values are cast to byte before DBNullIfZero,
                                    // matching the DbType.Byte of their parameters.
                                    DBHelpers.AddParameterWithValue(cmd, "@BoxColSeq", DBHelpers.DBNullIfZero((byte)loc.BoxColSequencing), DbType.Byte);
                                    DBHelpers.AddParameterWithValue(cmd, "@BoxRowSeq", DBHelpers.DBNullIfZero((byte)loc.BoxRowSequencing), DbType.Byte);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Samples
                                cmd.CommandText = "INSERT INTO samples (" +
                                    "ID,samplenumber,locationid,projectid,sublocation," +
                                    "sampletype,batchnumber,externalref,mass,measurement," +
                                    "reagent,introdatetime,bookinout,bookinouttext," +
                                    "lastbookin,lastbookout,notes,parent," +
                                    "retired,disposed,user01,user02,user03," +
                                    "user04,user05,user06,user07,user08," +
                                    "user09,user10,user11,user12,user13," +
                                    "user14,user15,user16,user17,user18," +
                                    "user19,user20" +
                                    ") VALUES (" +
                                    "@ID,@Number,@locationid,@projectid,@sublocation,@sampletype,@batchnumber,@externalref,@mass,@measurement,@reagent,@introdatetime," +
                                    "@bookinout,@bookinouttext,@lastbookin,@lastbookout,@notes,@parent,@retired,@disposed,@user01,@user02,@user03,@user04,@user05,@user06,@user07,@user08," +
                                    "@user09,@user10,@user11,@user12,@user13,@user14,@user15,@user16,@user17,@user18,@user19,@user20" +
                                    ")";
                                // The samples INSERT lists 40 columns and binds 40 parameters;
                                // when a column is added or removed, the column list, the VALUES
                                // list and these bindings must change together.
                                foreach (Sample sample in uploadData.Samples)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", sample.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Number", sample.Number, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@locationid", sample.LocationID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@projectid", sample.ProjectID, DbType.Int32);
                                    // Optional text such as sublocation, batch number, external
                                    // reference and notes goes through DBNullIfNullOrEmpty, while
                                    // the number and type are bound as they are.
                                    DBHelpers.AddParameterWithValue(cmd, "@sublocation", DBHelpers.DBNullIfNullOrEmpty(sample.SubLocationXY), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@sampletype", sample.Type, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@batchnumber", DBHelpers.DBNullIfNullOrEmpty(sample.BatchNumber), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@externalref", DBHelpers.DBNullIfNullOrEmpty(sample.ExternalRef), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@mass", DBHelpers.DBNullIfNull(sample.Amount), DbType.Double);
                                    DBHelpers.AddParameterWithValue(cmd, "@measurement", DBHelpers.DBNullIfNullOrEmpty(sample.AmountUnit), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@reagent", DBHelpers.DBNullIfNull(sample.Reagent), DbType.Double);
                                    DBHelpers.AddParameterWithValue(cmd, "@introdatetime", sample.IntroDateTime, DbType.DateTime);
                                    DBHelpers.AddParameterWithValue(cmd, "@bookinout", sample.BookingStatus, DbType.Byte);
                                    DBHelpers.AddParameterWithValue(cmd, "@bookinouttext", sample.BookingStatusText, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@lastbookin", sample.LastBookInDateTime, DbType.DateTime);
                                    DBHelpers.AddParameterWithValue(cmd, "@lastbookout", sample.LastBookOutDateTime, DbType.DateTime);
                                    DBHelpers.AddParameterWithValue(cmd, "@notes", DBHelpers.DBNullIfNullOrEmpty(sample.Notes), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@parent", DBHelpers.DBNullIfNullOrEmpty(sample.ParentID), DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@retired", sample.Retired, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@disposed", sample.Disposed, DbType.Boolean);
                                    // The twenty user columns come from three arrays.
                                    // UserFieldText[0..14] fill user01 to user15,
                                    // UserFieldNumeric[0..2] fill user16 to user18, and
                                    // UserFieldDate[0..1] fill user19 and user20; for example,
                                    // UserFieldNumeric[0] lands in user16. A shorter array throws,
                                    // which ends the export with false.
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
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }
                                
                                // Reasons
                                cmd.CommandText = "INSERT INTO reasons (ID, type, text" +
                                    ") VALUES (@ID,@Type, @Text);";
                                // Every reason loaded above is written, with no filtering by type.
                                foreach (Reason reason in uploadData.Reasons)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", reason.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Type", reason.Type, DbType.Byte);
                                    DBHelpers.AddParameterWithValue(cmd, "@Text", reason.Text, DbType.String);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Audits
                                cmd.CommandText = "INSERT INTO audits (ID, description, rootlocationid, " +
                                    "rootlonglocation, includesubs, locksamples, status" +
                                    ") VALUES (@ID, @Desc, @LocID, @LocPath, @Subs, @Lock, @Status);";
                                // Each audit stores both its root location ID and full path, so
                                // RootLocation must be set on every audit in the list.
                                foreach (Audit aud in uploadData.Audits)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", aud.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@Desc", aud.Description, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@LocID", aud.RootLocation.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@LocPath", aud.RootLocation.FullPath, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Subs", aud.IncludeSubLocations, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@Lock", aud.LockSamples, DbType.Boolean);
                                    DBHelpers.AddParameterWithValue(cmd, "@Status", aud.Status, DbType.Byte);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Audit Locations - require parent Audit ID
                                cmd.CommandText = "INSERT INTO auditlocations (" +
                                    "ID,auditid,locationid,longlocation,done" +
                                    ") VALUES (@ID,@AID,@LID,@FullPath,@Done);";
                                // These rows take their own ID from AuditLocationID and their
                                // audit from loc.Audit, so each location in this list must carry
                                // an Audit.
                                foreach (Location loc in uploadData.AuditLocations)
                                {
                                    cmd.Parameters.Clear();
                                    DBHelpers.AddParameterWithValue(cmd, "@ID", loc.AuditLocationID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@AID", loc.Audit.ID, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@LID", loc.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@FullPath", loc.FullPath, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@Done", loc.AuditDone, DbType.Boolean);
                                    rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                                }

                                // Mobile Settings
                                cmd.CommandText = "INSERT INTO settings (" +
                                    "ID,retirein,disposein," +
                                    "requirebookoutreason,requiredisposalreason" +
                                    ") VALUES (@ID, @RI, @DI, @RBOR, @RDR);";
                                // Settings are a single row with the fixed ID 1, filled from
                                // Config rather than from uploadData.
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@ID", 1, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@RI", Config.AllowRetireAfterBookIn, DbType.Boolean);
                                DBHelpers.AddParameterWithValue(cmd, "@DI", Config.AllowDisposeAfterBookIn, DbType.Boolean);
                                DBHelpers.AddParameterWithValue(cmd, "@RBOR", Config.RequireBookOutReason, DbType.Boolean);
                                DBHelpers.AddParameterWithValue(cmd, "@RDR", Config.RequireDisposalReason, DbType.Boolean);
                                rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                            }
                            try
                            {
                                // Commit runs after the command is disposed. A failed commit is
                                // rolled back, rowsAffected is reset and false is returned.
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                rowsAffected = 0;
                                success = false;
                                LogsDA.WriteErrorLog(ex, "MobileDA.BuildUploadDb().Commit()");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading, from opening the file or from an insert lands here,
                // so the method returns false instead of throwing.
                LogsDA.WriteErrorLog(ex, "MobileDA.BuildUploadDb().Commit()");
                success = false;
            }
            return success;
        }

        #endregion

        #region Import from Mobile

        /// <summary>
        /// Returns the number of rows inserted, or 0 when the list is empty, an insert fails or the
        /// commit fails; rows are only ever kept as a whole batch.
        /// </summary>
        public static int SaveNewTransactions(TransactionList transactions)
        {
            int rowsAffected = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // The command is created with no text; each loop pass sets the same INSERT
                        // before binding.
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, null, trans))
                        {
                            // insert each transaction
                            foreach (Transaction t in transactions)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "INSERT INTO mobiletransactions (" +
                                    "downloadid,datetimestamp,type,sampleid,samplenumber,locationid,locationfullpath," +
                                    "sublocation,auditid,reasonid,username,exception) VALUES (" +
                                    "@DID,@DTS,@Type,@SID,@SN,@LID,@LFP,@SL,@AID,@RID,@UN,@EX);";

                                // Every row gets the list's DownloadID as a string, so all rows
                                // saved by one call share the same downloadid value.
                                DBHelpers.AddParameterWithValue(cmd, "@DID", transactions.DownloadID.ToString(), DbType.String);
                                DBHelpers.AddParameterWithValue(cmd, "@DTS", t.DateTimeStamp, DbType.DateTime);
                                DBHelpers.AddParameterWithValue(cmd, "@Type", t.Type, DbType.Byte);
                                // A missing sample, location or audit writes NULL for both its ID
                                // and its text column, so a row never pairs an ID with a value
                                // taken from a different object.
                                if (t.Sample != null)
                                {
                                    DBHelpers.AddParameterWithValue(cmd, "@SID", t.Sample.ID, DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@SN", t.Sample.Number, DbType.String);
                                }
                                else
                                {
                                    DBHelpers.AddParameterWithValue(cmd, "@SID", DBNull.Value, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@SN", DBNull.Value, DbType.String);
                                }
                                if (t.Location != null)
                                {
                                    // A present location still passes its ID and path through the
                                    // DBNullIf helpers, unlike the sample branch, which binds its
                                    // values unchanged.
                                    DBHelpers.AddParameterWithValue(cmd, "@LID", DBHelpers.DBNullIfZero(t.Location.ID), DbType.Int32);
                                    DBHelpers.AddParameterWithValue(cmd, "@LFP", DBHelpers.DBNullIfNullOrEmpty(t.Location.FullPath), DbType.String);
                                }
                                else
                                {
                                    DBHelpers.AddParameterWithValue(cmd, "@LID", DBNull.Value, DbType.String);
                                    DBHelpers.AddParameterWithValue(cmd, "@LFP", DBNull.Value, DbType.String);
                                }
                                DBHelpers.AddParameterWithValue(cmd, "@SL", DBHelpers.DBNullIfNullOrEmpty(t.SubLocationXY), DbType.String);
                                if (t.Audit != null)
                                {
                                    DBHelpers.AddParameterWithValue(cmd, "@AID", t.Audit.ID, DbType.Int32);
                                }
                                else
                                {
                                    DBHelpers.AddParameterWithValue(cmd, "@AID", DBNull.Value, DbType.String);
                                }
                                DBHelpers.AddParameterWithValue(cmd, "@RID", DBHelpers.DBNullIfZero(t.ReasonID), DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@UN", t.UserName, DbType.String);
                                DBHelpers.AddParameterWithValue(cmd, "@EX", t.Exception, DbType.Byte);

                                rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                            }
                        }
                        // Committing only when at least one row was inserted means an empty list,
                        // or one whose inserts reported no rows, is rolled back and returns 0.
                        if (rowsAffected > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // A failed commit is rolled back and reported as 0 rows, the same
                                // result an empty list gives.
                                trans.Rollback();
                                rowsAffected = 0;
                                LogsDA.WriteErrorLog(ex, "MobileDA.SaveNewTransactions.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            rowsAffected = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from an insert skips the commit, so the transaction is disposed
                // uncommitted and 0 is returned.
                LogsDA.WriteErrorLog(ex, "MobileDA.SaveNewTransactions(transactions)");
                rowsAffected = 0;
            }
            return rowsAffected;
        }

        /// <summary>
        /// Returns the matching rows as Transaction objects: an empty list when none match, or null
        /// when the query fails, so callers must check for null.
        /// </summary>
        public static TransactionList GetTransactionList(MobileTransactionFilter filter,
            DateTime dateFrom, DateTime dateTo)
        {
            TransactionList transfers = new TransactionList();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, null, null))
                    {
                        // The LEFT OUTER JOIN keeps transactions with no matching audit; for those
                        // rows, description is NULL.
                        cmd.CommandText = "SELECT mobiletransactions.*, audits.description " +
                            "FROM mobiletransactions LEFT OUTER JOIN audits ON mobiletransactions.auditid = audits.ID ";
                        // The filter only appends a WHERE clause; a filter value with no case here
                        // leaves the query without one, so every row is returned.
                        switch (filter)
                        {
                            case MobileTransactionFilter.Unprocessed:
                                // Unprocessed lists every unprocessed row, whatever its date, so
                                // dateFrom and dateTo are ignored here.
                                cmd.CommandText += "WHERE processed=0;";
                                break;
                            case MobileTransactionFilter.Processed:
                                // BETWEEN includes both ends, so a row stamped exactly at dateTo
                                // is returned.
                                cmd.CommandText += "WHERE (processed=1) AND (datetimestamp BETWEEN @From AND @To)";
                                DBHelpers.AddParameterWithValue(cmd, "@From", dateFrom, DbType.DateTime);
                                DBHelpers.AddParameterWithValue(cmd, "@To", dateTo, DbType.DateTime);
                                break;
                            case MobileTransactionFilter.Exceptions:
                                // Exceptions are processed rows whose exception value is above 1,
                                // so rows with 0 or 1 are left out.
                                cmd.CommandText += "WHERE (processed=1 AND exception > 1) AND (datetimestamp BETWEEN @From AND @To)";
                                DBHelpers.AddParameterWithValue(cmd, "@From", dateFrom, DbType.DateTime);
                                DBHelpers.AddParameterWithValue(cmd, "@To", dateTo, DbType.DateTime);
                                break;
                        }
                        using (DbDataReader dr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (dr.Read())
                            {
                                Transaction transaction = new Transaction();

                                transaction.ID = DBHelpers.ToInt32(dr, "ID", 0);
                                transaction.DateTimeStamp = DBHelpers.ToDateTime(dr, "datetimestamp");
                                transaction.Type = (MobileTransactionType)DBHelpers.ToByte(dr, "type", 0);
                                // ID and number are written onto transaction.Sample for every row,
                                // even when sampleid is NULL, so a new Transaction must already
                                // hold a Sample or the read fails and null is returned.
                                transaction.Sample.ID = DBHelpers.ToInt32(dr, "sampleid", 0);
                                transaction.Sample.Number = DBHelpers.ToString(dr, "samplenumber", null);
                                // Location is created only for a positive locationid, and
                                // sublocation is read only in that case, so a stored sublocation
                                // without a location is not returned.
                                int locid = DBHelpers.ToInt32(dr, "locationid", 0);
                                if (locid > 0)
                                {
                                    transaction.Location = new Location();
                                    transaction.Location.ID = locid;
                                    transaction.Location.FullPath = DBHelpers.ToString(dr, "locationfullpath", null);
                                    transaction.SubLocationXY = DBHelpers.ToString(dr, "sublocation", null);
                                }
                                // Audit is created only for a positive auditid, and its
                                // description comes from the joined audits row.
                                int audid = DBHelpers.ToInt32(dr, "auditid", 0);
                                if (audid > 0)
                                {
                                    transaction.Audit = new Audit();
                                    transaction.Audit.ID = audid;
                                    transaction.Audit.Description = DBHelpers.ToString(dr, "description", null);
                                }
                                transaction.UserName = DBHelpers.ToString(dr, "username", null);
                                transaction.ReasonID = DBHelpers.ToInt32(dr, "reasonid", 0);
                                // The byte columns are cast straight to the enums, so a stored
                                // value outside the enum's named members still comes back as that
                                // number.
                                transaction.Exception = (MobileTransactionException)DBHelpers.ToByte(dr, "exception", 0);
                                // Given the WHERE clauses above, Unprocessed results carry false
                                // here and the Processed and Exceptions results carry true.
                                transaction.Processed = DBHelpers.ToBoolean(dr, "processed");

                                transfers.Add(transaction);
                            }
                            dr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MobileDA.GetTransactionList()");
                // Null, not an empty list, signals the failure to the caller.
                transfers = null;
            }
            return transfers;
        }

        /// <summary>
        /// Writes back only the exception value of each transaction, matched by ID, and returns the
        /// total number of rows updated.
        /// </summary>
        public static int UpdateResults(TransactionList results)
        {
            int rowsAffected = 0;
            try
            {
                string sql = "UPDATE mobiletransactions SET exception=@EX WHERE ID=@ID";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // No transaction is used, so each UPDATE stands alone; updates made before an
                    // exception remain in the table even though the method then returns 0.
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, null))
                    {
                        foreach (Transaction t in results)
                        {
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@EX", t.Exception, DbType.Byte);
                            // The ID must be one read from mobiletransactions, such as those
                            // filled in by GetTransactionList; an ID with no row adds 0 to the
                            // count.
                            DBHelpers.AddParameterWithValue(cmd, "@ID", t.ID, DbType.Int32);
                            rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MobileDA.UpdateExceptions(transactions)");
                rowsAffected = 0;
            }
            return rowsAffected;
        }

        /// <summary>
        /// Flips unprocessed rows to processed and returns how many changed. Afterwards the
        /// Unprocessed filter of GetTransactionList no longer lists them, and the Processed and
        /// Exceptions filters do.
        /// </summary>
        public static int MarkProcessed()
        {
            int rowsAffected = 0;
            try
            {
                // The WHERE clause names no IDs, so it marks every unprocessed row in the table,
                // including any saved since the list was last read.
                string sql = "UPDATE mobiletransactions SET processed=1 WHERE processed=0";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, null))
                    {
                        // if this fails - it "fails" and rowsAffected = 0 and return 0;
                        // transaction set goes back to the display pile
                        rowsAffected += DBHelpers.ExecuteCmd(cmd, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MobileDA.MarkProcessed()");
                rowsAffected = 0;
            }
            return rowsAffected;
        }
        #endregion
    }
}
