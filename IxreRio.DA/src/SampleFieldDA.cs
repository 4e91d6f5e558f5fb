/*
 * Reads and writes sample field definitions in the samplefields table, along with their drop-down
 * item lists in userfieldcomboitems. Public methods open their own connection through DBHelpers
 * and hand it to internal overloads that take a caller's connection and optional transaction, so
 * several reads or writes can share one. Fill turns each row into a SampleField and derives the
 * user field number and form control names from the column name. Most methods catch their own
 * exceptions, log them through LogsDA, and return null for lists or 0 for saves, so callers must
 * check those results.
 */
using System;
using System.Data.Common;
using IxreRio.BO;

namespace IxreRio.DA
{
    public class SampleFieldDA
    {
        /// <summary>
        /// Gets the list of SampleFields with properties for the selected project
        /// </summary>
        /// <param name="projectID">If projectID = 0, get the base sample field definitions</param>
        /// <returns>The requested list of SampleFields</returns>
        public static SampleFieldList GetList(int projectID = 0) 
        {
            // The connection is disposed when the using block ends, after the internal overload
            // has fully built the list.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetList(projectID, conn);
            }
        }

        /// <summary>
        /// Accepts a connection and an optional transaction so a caller can read field definitions
        /// inside its own unit of work. Rows come back ordered by ID, and combo items are then
        /// attached to each user field.
        /// </summary>
        internal static SampleFieldList GetList(int projectID, DbConnection conn, DbTransaction trans = null)
        {
            SampleFieldList list = new SampleFieldList();
            try 
            {
                string sql = "SELECT * from samplefields WHERE projectid=@ProjectID ORDER BY ID";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, System.Data.DbType.String);
                    // The main reader stays open while Fill reads each row, and it is closed
                    // before any combo item query runs on the same connection.
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        while (rdr.Read())
                        {
                            list.Add( Fill(rdr, projectID) );
                        }
                        // Closing here frees the connection for the per-field commands below,
                        // since a connection normally allows one open reader at a time.
                        rdr.Close();

                        // If we are dealing with an actual project (projectID > 0)
                        // then piggyback the user field combo values into the list 
                        if (projectID > 0)
                        {
                            foreach (SampleField sf in list)
                            {
                                // Only user fields 1 to 10 get combo items, matching the numbers
                                // that Fill maps to drop-down controls.
                                if (sf.IsUserField && sf.UserFieldNumber <= 10)
                                {
                                    sql = "SELECT * from userfieldcomboitems WHERE userfieldid=@UFID";
                                    using (DbCommand cmd2 = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                                    {
                                        DBHelpers.AddParameterWithValue(cmd2, "@UFID", sf.ID, System.Data.DbType.String);
                                        using (DbDataReader rdr2 = DBHelpers.GetDataReader(cmd2, true))
                                        {
                                            while (rdr2.Read())
                                            {
                                                // Items are appended in the order the database
                                                // returns them, because this query has no ORDER BY.
                                                sf.UserFieldComboItems.Add(DBHelpers.ToString(rdr2, "itemtext"));
                                            }
                                            rdr2.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) 
            { 
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.GetList(projectid)");
                // On any failure, including a failure in the combo queries, the partly built list
                // is discarded and the caller gets null.
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Gets the list of SampleFields with properties for the selected project ordered by display order 
        /// </summary>
        /// <param name="projectID">If projectID = 0, get the base sample field definitions</param>
        /// <returns>The requested list of SampleFields</returns>
        public static SampleFieldList GetDisplayList(int projectID)
        {
            SampleFieldList list = new SampleFieldList();
            try
            {
                string sql = "SELECT * from samplefields WHERE projectid=@ProjectID ORDER BY displayorderindex";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, System.Data.DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            while (rdr.Read())
                            {
                                SampleField sf = Fill(rdr, projectID);
                                list.Add(sf);
                                // Each column name is appended with a trailing comma, for example
                                // "samplenumber,mass,"; the last comma is removed after the loop.
                                list.SelectSQL += sf.SQLColumnName + ",";
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.GetDisplayList(projectid)");
                list = null;
            }
            // The trim runs only for a non-empty list, so an empty or failed read leaves
            // Config.DisplayListSelectSQL untouched.
            if (list != null && list.Count > 0)
            {
                // Drops the final comma, turning "samplenumber,mass," into "samplenumber,mass",
                // then stores the result as the shared display select list.
                list.SelectSQL = list.SelectSQL.Substring(0, list.SelectSQL.Length - 1);
                Config.DisplayListSelectSQL = list.SelectSQL;
            }
            return list;
        }

        /// <summary>
        /// Loads the fields of every project in one query on the caller's connection, with no
        /// transaction and no combo items attached.
        /// </summary>
        internal static SampleFieldList GetMobileList(DbConnection conn)
        {
            SampleFieldList list = new SampleFieldList();
            try
            {
                // The filter projectid > 0 leaves out the base definitions, which are stored with
                // project ID 0.
                string sql = "SELECT * from samplefields WHERE projectid > 0 ORDER BY projectid, displayorderindex";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, null))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        while (rdr.Read())
                        {
                            // Each row carries its own project ID, which is passed to Fill so
                            // fields from different projects stay distinguishable.
                            int projID = DBHelpers.ToInt32(rdr, "projectid");
                            list.Add(Fill(rdr, projID));
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.GetMobileList(conn)");
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Gets the entire list of sample and main user field columns, each with a generic 'friendly' column label
        /// </summary>
        /// <param name="userID">The current user; has no actual impact on the return</param>
        /// <returns></returns>
        public static SampleFieldList GetLabelElementList(int userID)
        {
            SampleFieldList list = new SampleFieldList();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // Project ID 0 selects the base definitions, and GetList skips combo item
                    // loading for that value.
                    SampleFieldList sfl = GetList(0, conn);
                    // First add all the base sample fields
                    foreach (SampleField sf in sfl)
                    {
                        // The list of user fields comes from the projects, not base samplefields
                        if (!sf.IsUserField)
                        {
                            // Base user field rows are skipped here and replaced by the fixed
                            // generic entries added below.
                            list.Add(sf);
                        }
                    }
                    // Now add the combo field names (friendly)
                    list.Add(new SampleField("user01", "User Field 01 (Drop-down list)"));
                    // The twenty generic entries mirror the type bands used by
                    // GetProjectUserFieldDetails: 01 to 10 drop-down, 11 to 15 free text, 16 to 18
                    // numeric, and 19 to 20 date.
                    list.Add(new SampleField("user02", "User Field 02 (Drop-down list)"));
                    list.Add(new SampleField("user03", "User Field 03 (Drop-down list)"));
                    list.Add(new SampleField("user04", "User Field 04 (Drop-down list)"));
                    list.Add(new SampleField("user05", "User Field 05 (Drop-down list)"));
                    list.Add(new SampleField("user06", "User Field 06 (Drop-down list)"));
                    list.Add(new SampleField("user07", "User Field 07 (Drop-down list)"));
                    list.Add(new SampleField("user08", "User Field 08 (Drop-down list)"));
                    list.Add(new SampleField("user09", "User Field 09 (Drop-down list)"));
                    list.Add(new SampleField("user10", "User Field 10 (Drop-down list)"));
                    list.Add(new SampleField("user11", "User Field 11 (Free text)"));
                    list.Add(new SampleField("user12", "User Field 12 (Free text)"));
                    list.Add(new SampleField("user13", "User Field 13 (Free text)"));
                    list.Add(new SampleField("user14", "User Field 14 (Free text)"));
                    list.Add(new SampleField("user15", "User Field 15 (Free text)"));
                    list.Add(new SampleField("user16", "User Field 16 (Numeric)"));
                    list.Add(new SampleField("user17", "User Field 17 (Numeric)"));
                    list.Add(new SampleField("user18", "User Field 18 (Numeric)"));
                    list.Add(new SampleField("user19", "User Field 19 (Date)"));
                    list.Add(new SampleField("user20", "User Field 20 (Date)"));
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.GetLabelElementList(userID)");
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Creates a list of Sample Fields defining the columns which are user fields.
        /// The first field of each project is returned with its projecttitle for ProjectName.
        /// This is used to datable target Sample Fields for our data entry/edit form when
        /// we are looking at user fields ahead of any projects/samples being loaded
        /// </summary>
        /// <param name="userID">The current user; only projects of this user are included</param>
        public static SampleFieldList GetProjectUserFieldDetails(int userID)
        {
            // Only fields marked as in use are returned, joined through projectusers so that only
            // projects linked to the given user appear.
            SampleFieldList list = new SampleFieldList();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT samplefields.displayname, samplefields.sqlcolumnname, samplefields.projectid, projects.projecttitle " +
                        "FROM samplefields INNER JOIN projects ON samplefields.projectid = projects.ID INNER JOIN projectusers " +
                        "ON projects.ID = projectusers.projectid WHERE (projectusers.userid = @UserID) AND " +
                        "(samplefields.userfieldinuse = 1) ORDER BY projects.projecttitle, samplefields.displayorderindex;";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UserID", userID, System.Data.DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                        {
                            // Tracks the last project title seen; rows are ordered by title, so
                            // each project's rows arrive together.
                            string prev = "";
                            while (rdr.Read())
                            {
                                SampleField sf = new SampleField();
                                sf.SQLColumnName = DBHelpers.ToString(rdr, "sqlcolumnname");
                                if (sf.IsUserField)
                                {
                                    string pt = DBHelpers.ToString(rdr, "projecttitle");
                                    // Only the first field of each project carries the title. For
                                    // example, project A with user03 and user12 yields ProjectName
                                    // "A" on user03 and null on user12.
                                    if (pt != prev)
                                    {
                                        prev = pt;
                                        sf.ProjectName = prev;
                                    }
                                    else
                                    {
                                        sf.ProjectName = null;
                                    }
                                    // Takes the characters after the first four, so "user07" gives
                                    // "07". Convert.ToInt32 then gives 7; a non-numeric suffix
                                    // throws, which makes the whole method return null.
                                    string n = sf.SQLColumnName.Substring(4);
                                    int num = Convert.ToInt32(n);
                                    // The format leaves a trailing space before the type label.
                                    // For 7 the result is "User Field 07 (Drop-down list)"; a
                                    // number of 21 or more keeps only "User Field NN ".
                                    sf.ColumnName = string.Format("User Field {0} ", n);
                                    // The bands are 1 to 10 drop-down, 11 to 15 free text, 16 to
                                    // 18 numeric, and 19 to 20 date, tested in ascending order so
                                    // each number matches only its first band.
                                    if (num < 11)
                                    {
                                        sf.ColumnName += "(Drop-down list)";
                                    }
                                    else if (num < 16)
                                    {
                                        sf.ColumnName += "(Free text)";
                                    }
                                    else if(num < 19)
                                    {
                                        sf.ColumnName += "(Numeric)";
                                    }
                                    else if (num < 21)
                                    {
                                        sf.ColumnName += "(Date)";
                                    }
                                    // Rows whose column is not a user field are read but never
                                    // added, so the list holds user fields only.
                                    sf.DisplayName = DBHelpers.ToString(rdr, "displayname");
                                    list.Add(sf);
                                }
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.GetProjectUserFieldDetails(userID)");
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Converts the reader's current row into a SampleField, using the supplied project ID
        /// rather than reading the row's own. On any read or parse error it logs and returns null,
        /// and callers add that null to their list unchanged.
        /// </summary>
        private static SampleField Fill(DbDataReader rdr, int projectID)
        {
            SampleField sf = new SampleField();
            try 
	        {	        
		        sf.ID = DBHelpers.ToInt32(rdr, "ID");
                sf.ProjectID = projectID;
                sf.DisplayName = DBHelpers.ToString(rdr, "displayname");
                // ColumnName starts as the full SQL column name and is trimmed after any dot
                // further down; SQLColumnName keeps the full form.
                sf.ColumnName = DBHelpers.ToString(rdr, "sqlcolumnname");
                sf.SQLColumnName = DBHelpers.ToString(rdr, "sqlcolumnname");
                sf.DisplayOrderIndex = DBHelpers.ToInt32(rdr, "displayorderindex");
                sf.ShowInList = DBHelpers.ToBoolean(rdr, "showinlist");
                // IsUserField depends on SQLColumnName, so that column must be assigned before
                // this test.
                if (sf.IsUserField)
                {
                    // The suffix keeps leading zeros, so "user07" gives "07" and produces names
                    // such as "lblUser07" and "cboUser07", while UserFieldNumber becomes 7.
                    string suffix = sf.SQLColumnName.Substring(4);
                    sf.UserFieldNumber = Convert.ToInt32(suffix);
                    sf.UserFieldLabelName = "lblUser" + suffix;
                    // Numbers 1 to 10 get drop-down controls, 11 to 18 text boxes, and 19 to 20
                    // date pickers. A number above 20 leaves the control name unset.
                    if (sf.UserFieldNumber <= 10)
                    {
                        sf.UserFieldDataControlName = "cboUser" + suffix;
                    }
                    else if (sf.UserFieldNumber <= 18)
                    {
                        sf.UserFieldDataControlName = "txtUser" + suffix;
                    }
                    else if (sf.UserFieldNumber <= 20)
                    {
                        sf.UserFieldDataControlName = "dtpUser" + suffix;
                    }
                    sf.UserFieldInUse = DBHelpers.ToBoolean(rdr, "userfieldinuse");
                    sf.UserFieldMandatory = DBHelpers.ToBoolean(rdr, "userfieldmandatory");
                    // The mandatory marker label is named from the same suffix, for example
                    // "lblMandatory07".
                    sf.UserFieldMandatoryControlName = "lblMandatory" + suffix;
                }
                sf.ImportFieldName = DBHelpers.ToString(rdr, "importfieldname");

                // Get the column name in case it is prefixed by .
                int dotIndex = sf.SQLColumnName.IndexOf(".");
                // A prefixed column such as "samples.notes" gives ColumnName "notes", while
                // SQLColumnName keeps "samples.notes".
                if (dotIndex >= 0)
                {
                    sf.ColumnName = sf.ColumnName.Substring(dotIndex + 1);
                }

	        }
            catch (Exception ex) 
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.Fill()");
                sf = null;
	        }
            return sf;
        }

        /// <summary>
        /// Get the Sample class property name corresponding to a column name from the samples view in the database
        /// </summary>
        /// <param name="sqlColumnName">Case insensitive name of the columns from the samples database view</param>
        /// <returns>Sample class property name</returns>
        private static string GetSamplePropName(string sqlColumnName)
        {
            // Maps a samples view column name to a Sample property name. Unknown names fall
            // through to an empty string.
            string result = "";
            // The switch compares strings exactly, so the names must match the lowercase case
            // labels, including the "samples." prefix where one is shown.
            switch (sqlColumnName)
            {
                case "samplenumber":
                    return "Number";
                case "longlocation":
                    return "Location";
                case "sublocation":
                    return "SubLocationXY";
                case "batchnumber":
                    return "BatchNumber";
                case "sampletype":
                    return "Type";
                case "samples.externalref":
                    return "ExternalRef";
                case "mass":
                    return "Amount";
                case "measurement":
                    return "AmountUnit";
                case "reagent":
                    return "Reagent";
                case "introdatetime":
                    return "IntroDateTime";
                case "bookinouttext":
                    return "BookingStatusText";
                case "lastbookout":
                    return "LastBookOutDateTime";
                case "lastbookin":
                    return "LastBookInDateTime";
                case "projecttitle":
                    return "Project";
                case "samples.notes":
                    return "Notes";
                case "samples.parent":
                    return "ParentID";
                case "retired":
                    return "Retired";
                case "disposed":
                    return "Disposed";
                case "user01":
                    return "UserFieldText";
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Runs the internal Save inside one transaction and commits only when at least one row was
        /// updated. It returns the count of updated samplefields rows, or 0 after any rollback.
        /// </summary>
        public static int Save(SampleFieldList fields)
        {
            int result = 0;
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                // BeginTransaction needs an open connection, so this relies on GetConnection
                // returning one that is already open.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    result = Save(fields, conn, trans);
                    // A result of 0 means either nothing matched or the internal Save caught an
                    // exception, and both cases roll back.
                    if (result > 0)
                    {
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // If Commit throws, the transaction is rolled back and the caller sees
                            // 0 even though the updates ran.
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex, "SampleFieldDA.Save.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Updates each field's settings by ID and then replaces its combo items. The return value
        /// is the running total of updated samplefields rows; delete and insert counts are not
        /// included. Any exception resets the total to 0, which makes the public Save roll back.
        /// </summary>
        internal static int Save(SampleFieldList fields, DbConnection conn, DbTransaction trans)
        {
            int result = 0;
            try
            {
                string sql = "UPDATE samplefields SET displayname=@DisplayName,displayorderindex=@DisplayOrder," +
                    "showinlist=@ShowInList,userfieldinuse=@UFInUse, userfieldmandatory=@UFMandatory, importfieldname=@ImportFieldName WHERE ID=@ID;";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, trans))
                {
                    foreach (SampleField sf in fields)
                    {
                        // CommandText and parameters are reset each iteration because the combo
                        // steps below change both on the same command object.
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@ID", sf.ID, System.Data.DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@DisplayName", sf.DisplayName, System.Data.DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@DisplayOrder", sf.DisplayOrderIndex, System.Data.DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@ShowInList", sf.ShowInList, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@UFInUse", sf.UserFieldInUse, System.Data.DbType.Boolean);
                        DBHelpers.AddParameterWithValue(cmd, "@UFMandatory", sf.UserFieldMandatory, System.Data.DbType.Boolean);
                        // An empty import field name is stored through DBNullIfNullOrEmpty instead
                        // of as the raw string.
                        DBHelpers.AddParameterWithValue(cmd, "@ImportFieldName", DBHelpers.DBNullIfNullOrEmpty(sf.ImportFieldName), System.Data.DbType.String);
                        // Adds this update's affected row count to the running total that the
                        // combo block below tests.
                        result += DBHelpers.ExecuteCmd(cmd, true);
                        // Save the combo items for this user field
                        if (result > 0)
                        {
                            // Delete all existing items
                            cmd.CommandText = "DELETE FROM userfieldcomboitems WHERE userfieldid=@ID;";
                            // Existing combo items for the field are deleted first, so the saved
                            // set always matches UserFieldComboItems exactly. An empty list
                            // therefore clears all items.
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@ID", sf.ID, System.Data.DbType.Int32);
                            DBHelpers.ExecuteCmd(cmd, true);

                            if (sf.UserFieldComboItems.Count > 0)
                            {
                                // Create the values query once outside the loop that will follow
                                cmd.CommandText = "INSERT INTO userfieldcomboitems (userfieldid, itemtext) VALUES (@ID, @Text);";
                                // The insert parameters are created once; only @Text changes per
                                // item, while @ID stays the current field's ID.
                                cmd.Parameters.Clear();
                                DBHelpers.AddParameterWithValue(cmd, "@ID", sf.ID, System.Data.DbType.Int32);
                                // @Text starts as null and is overwritten before each execution
                                // inside the loop.
                                DBHelpers.AddParameterWithValue(cmd, "@Text", null, System.Data.DbType.String);
                                // Loop around the list of user field combo items
                                foreach (string item in sf.UserFieldComboItems)
                                {
                                    // Null or empty items are skipped, so blank entries in the
                                    // list are never stored.
                                    if (!string.IsNullOrEmpty(item))
                                    {
                                        // Add a new row for each item
                                        cmd.Parameters["@Text"].Value = item;
                                        DBHelpers.ExecuteCmd(cmd, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleFieldDA.Save(fields,conn,trans)");
                result = 0;
            }
            return result;
        }
    }
}
