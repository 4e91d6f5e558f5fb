/*
 * Reads and writes project records and their related rows (sample fields, project user links,
 * sample type permissions), turning each project row into a Project object through Fill. Methods
 * called without a connection open their own through DBHelpers and pass it to internal overloads
 * that take a connection and an optional transaction, so several steps can share one unit of work.
 * Save, Duplicate and Delete wrap their steps in a transaction, and Duplicate chains Save,
 * GetSingle, SampleFieldDA.Save and the permission inserts inside one. Errors are logged through
 * LogsDA and become return codes: null for lookups, 0 or -1 for writes, false for CheckDelete.
 * Some methods dispose a connection the caller passes in and others leave it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IxreRio.BO;

namespace IxreRio.DA
{
    public class ProjectDA
    {
        /// <summary>
        /// Opens a connection just for this lookup and disposes it once the internal overload
        /// returns; the result is null when the project is missing or any step fails.
        /// </summary>
        public static Project GetSingle(int projectID)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetSingle(projectID, conn);
            }
        }

        /// <summary>
        /// Loads the project row and then its users, permitted sample types, sample fields and user
        /// fields, all on the caller's connection, so it can run inside a transaction such as the
        /// one in Duplicate. The caller keeps ownership of conn, which is not disposed here.
        /// </summary>
        internal static Project GetSingle(int projectID, DbConnection conn, DbTransaction trans = null)
        {
            Project project = null;
            try
            {
                // Get the project details
                string projectsSQL = "SELECT * FROM projects WHERE ID=@ProjectID";
                using (DbCommand projectsCmd = DBHelpers.GetCommand(conn, CommandType.Text, projectsSQL, trans))
                {
                    DBHelpers.AddParameterWithValue(projectsCmd, "@ProjectID", projectID);
                    using (DbDataReader projectsReader = DBHelpers.GetDataReader(projectsCmd))
                    {
                        // Only the first matching row is read; if none matches, project stays null
                        // and the related lists below are skipped.
                        if (projectsReader.Read())
                        {
                            project = Fill(projectsReader);
                        }
                        // The reader is finished before the related lists are loaded, because
                        // those queries run on this same connection.
                        projectsReader.Close();
                    }
                }

                if (project != null)
                {
                    // Get the project's named users
                    project.Users = SecurityDA.GetUserList(UserListFilter.All, projectID, conn, null, trans);

                    // Sample types permitted for this project
                    project.SampleTypes = SampleTypeDA.GetListByProjectID(project.ID, null, conn);

                    // Get the samples fields
                    project.SampleFields = SampleFieldDA.GetList(projectID, conn, trans);

                    // Build the User Fields list
                    foreach (SampleField sf in project.SampleFields)
                    {
                        // Duplicate sets combo items through UserFields and then saves
                        // SampleFields, so the two lists are expected to share the same
                        // SampleField entries.
                        if (sf.IsUserField)
                        {
                            project.UserFields.Add(sf);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while loading the related lists, discards the partly
                // built project and returns null rather than a partial object.
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetSingle(id)");
                project = null;
            }
            return project;

        }


        /// <summary>
        /// With userID 0 (the default) every project is returned; with a positive userID only the
        /// projects linked to that user in projectusers. A non-empty topItemText is put first as an
        /// entry with ID 0. On any error the whole list becomes null.
        /// </summary>
        public static ProjectList GetList(int userID = 0, string topItemText = null, DbConnection conn = null)
        {
            ProjectList projectList = new ProjectList();
            try
            {
                if (!String.IsNullOrEmpty(topItemText))
                {
                    projectList.Add(new Project() { ID = 0, Name = topItemText });
                }

                // Return all projects to which the logged in user is entitled.
                // Non-admin users are only entitled to view/edit samples that belong
                // to their permitted projects.
                string sql = "SELECT * FROM projects ";
                // Negative IDs fail this test as well, so they also return all projects.
                if (userID > 0)
                {
                    sql += "INNER JOIN projectusers ON projects.ID = projectusers.projectid WHERE (projectusers.userid = @UserID) ";
                }
                sql += "ORDER BY projecttitle;";
                // When no connection is supplied one is opened here; in both cases the using block
                // below disposes it, so a connection passed in by the caller cannot be reused
                // after this call.
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (conn)
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UserID", userID);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                projectList.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetList()");
                projectList = null;
            }
            return projectList;
        }

        /// <summary>
        /// Returns every project with no per-user filter and, unlike GetList, leaves the caller's
        /// connection open; null on error.
        /// </summary>
        public static ProjectList GetMobileList(DbConnection conn)
        {
            ProjectList projectList = new ProjectList();
            try
            {
                // Return all projects - no boundary to which the user is entitled. This is the Mobile App.
                string sql = "SELECT * FROM projects ORDER BY projecttitle;";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            projectList.Add(Fill(rdr));
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetMobileList(conn)");
                projectList = null;
            }
            return projectList;
        }

        /// <summary>
        /// Reads every projectusers link row as a ProjectUserPermission (row ID, project ID, user
        /// ID) with no filter; the caller's connection stays open and the result is null on error.
        /// </summary>
        internal static ProjectUserPermissionList GetUserPermissionsList(DbConnection conn)
        {
            ProjectUserPermissionList puPList = new ProjectUserPermissionList();
            try
            {
                // Return all Project User Permission records - used by Mobile Sync
                string sql = "SELECT * FROM projectusers;";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            ProjectUserPermission pup = new ProjectUserPermission();
                            pup.ID = DBHelpers.ToInt32(rdr, "ID");
                            pup.ProjectID = DBHelpers.ToInt32(rdr, "projectid");
                            pup.UserID = DBHelpers.ToInt32(rdr, "userid");
                            puPList.Add(pup);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetUserPermissionsList(conn)");
                puPList = null;
            }
            return puPList;
        }

        /// <summary>
        /// Returns the projects that have a sampletypepermissions row for the given sample type,
        /// ordered by title. Like GetList, it disposes the connection whether it was passed in or
        /// opened here.
        /// </summary>
        internal static ProjectList GetListBySampleTypeID(int sampleTypeID, DbConnection conn = null)
        {
            ProjectList projectList = new ProjectList();
            try
            {
                string sql = "SELECT projects.* FROM projects " +
                    "INNER JOIN sampletypepermissions ON projects.ID = sampletypepermissions.projectid " +
                    "WHERE (sampletypepermissions.sampletypeid = @STID) ORDER BY projecttitle;";
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (conn)
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@STID", sampleTypeID);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                projectList.Add(Fill(rdr));
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetList()");
                projectList = null;
            }
            return projectList;
        }

        /// <summary>
        /// Maps the reader's current row onto a new Project using only the core project columns;
        /// the reader must already be positioned by Read. If any conversion throws, the error is
        /// logged and null is returned, which GetSingle treats as not found.
        /// </summary>
        private static Project Fill(DbDataReader rdr)
        {
            Project project = new Project();
            try
            {
                // We are only counting Core Columns - not User Fields.
                project.ID = DBHelpers.ToInt32(rdr, "ID");
                project.Name = DBHelpers.ToString(rdr, "projecttitle");
                project.SponsorName = DBHelpers.ToString(rdr, "sponsorname");
                project.ContactName = DBHelpers.ToString(rdr, "contact");
                project.Address1 = DBHelpers.ToString(rdr, "add1");
                project.Address2 = DBHelpers.ToString(rdr, "add2");
                project.Address3 = DBHelpers.ToString(rdr, "add3");
                project.Town = DBHelpers.ToString(rdr, "town");
                project.County = DBHelpers.ToString(rdr, "county");
                project.Country = DBHelpers.ToString(rdr, "country");
                project.Postcode = DBHelpers.ToString(rdr, "postcode");
                project.TelNo = DBHelpers.ToString(rdr, "tel");
                project.Notes = DBHelpers.ToString(rdr, "notes");
                project.BoxGridCellIDFieldName = DBHelpers.ToString(rdr, "boxgridcellidfieldname");
                project.BoxGridLinkFieldName = DBHelpers.ToString(rdr, "boxgridlinkfieldname");
                project.DenyDropDownEdit = DBHelpers.ToBoolean(rdr, "denydropdownedit");
            }

            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.Fill()");
                project = null;
            }
            return project;
        }

        /// <summary>
        /// Wraps the internal Save in its own connection and transaction, so callers only ever see
        /// a positive value or 0. For a new project the positive value is the new ID; for an update
        /// it is the number of rows the UPDATE affected. Zero or the -1 error code rolls back the
        /// project row, the copied sample fields and the admin permission together.
        /// </summary>
        public static int Save(Project project)
        {
            int ret = 0;
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    // Save the project
                    ret = Save(project, conn, trans);
                    // The internal Save returns 0 when nothing was written, for example an update
                    // of an ID that no longer exists, and -1 on error; both go to the rollback
                    // branch.
                    if (ret > 0)
                    {
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // A failed commit is rolled back and reported as 0, the same as a
                            // failed save.
                            trans.Rollback();
                            ret = 0;
                            LogsDA.WriteErrorLog(ex, "ProjectDA.Save.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        ret = 0;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Inserts or updates one project on the caller's connection and transaction and returns
        /// the new ID for a fresh insert, the affected row count otherwise, or -1 on error. For a
        /// fresh insert it also copies the samplefields rows of ufSourceProjectID to the new
        /// project and links the admin user to it; with the default 0, the rows stored under
        /// project ID 0 are copied. The caller decides whether to commit.
        /// </summary>
        internal static int Save(Project project, DbConnection conn, DbTransaction trans, int ufSourceProjectID = 0)
        {
            int ret = 0;
            string sql;
            try
            {
                // Save the project
                sql = "INSERT INTO projects (projecttitle,sponsorname,contact,add1,add2,add3,town,county,country,postcode,tel,notes,boxgridcellIDfieldname,boxgridlinkfieldname,denydropdownedit) " +
                    "VALUES (@Name,@Sponsor,@Contact,@Add1,@Add2,@Add3,@Town,@County,@Country,@Postcode,@Tel,@Notes,@CellIDField,@LinkField,@DDE);";
                // Importing is checked first, so an imported project is inserted with its own ID
                // even though an ID above 0 would otherwise select the UPDATE.
                if (project.Importing)
                {
                    // Data is being imported, we need to specify the ID
                    sql = "INSERT INTO projects (ID, projecttitle,sponsorname,contact,add1,add2,add3,town,county,country,postcode,tel,notes,boxgridcellIDfieldname,boxgridlinkfieldname,denydropdownedit) " +
                        "VALUES (@ID, @Name,@Sponsor,@Contact,@Add1,@Add2,@Add3,@Town,@County,@Country,@Postcode,@Tel,@Notes,@CellIDField,@LinkField,@DDE);";
                }
                else if (project.ID > 0)
                {
                    sql = "UPDATE projects SET projecttitle=@Name,sponsorname=@Sponsor,contact=@Contact,add1=@Add1,add2=@Add2,add3=@Add3,town=@Town,county=@County,country=@Country,postcode=@Postcode," +
                        "tel=@Tel,notes=@Notes,boxgridcellIDfieldname=@CellIDField,boxgridlinkfieldname=@LinkField, denydropdownedit=@DDE WHERE ID=@ID;";
                }
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    // @ID is always added; the plain INSERT does not reference it, while the
                    // import INSERT and the UPDATE do.
                    DBHelpers.AddParameterWithValue(cmd, "@ID", project.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Name", project.Name);
                    // Optional text columns go through DBNullIfNullOrEmpty, while the project
                    // title is passed as it is.
                    DBHelpers.AddParameterWithValue(cmd, "@Sponsor", DBHelpers.DBNullIfNullOrEmpty(project.SponsorName));
                    DBHelpers.AddParameterWithValue(cmd, "@Contact", DBHelpers.DBNullIfNullOrEmpty(project.ContactName));
                    DBHelpers.AddParameterWithValue(cmd, "@Add1", DBHelpers.DBNullIfNullOrEmpty(project.Address1));
                    DBHelpers.AddParameterWithValue(cmd, "@Add2", DBHelpers.DBNullIfNullOrEmpty(project.Address2));
                    DBHelpers.AddParameterWithValue(cmd, "@Add3", DBHelpers.DBNullIfNullOrEmpty(project.Address3));
                    DBHelpers.AddParameterWithValue(cmd, "@Town", DBHelpers.DBNullIfNullOrEmpty(project.Town));
                    DBHelpers.AddParameterWithValue(cmd, "@County", DBHelpers.DBNullIfNullOrEmpty(project.County));
                    DBHelpers.AddParameterWithValue(cmd, "@Country", DBHelpers.DBNullIfNullOrEmpty(project.Country));
                    DBHelpers.AddParameterWithValue(cmd, "@Postcode", DBHelpers.DBNullIfNullOrEmpty(project.Postcode));
                    DBHelpers.AddParameterWithValue(cmd, "@Tel", DBHelpers.DBNullIfNullOrEmpty(project.TelNo));
                    DBHelpers.AddParameterWithValue(cmd, "@Notes", DBHelpers.DBNullIfNullOrEmpty(project.Notes));
                    DBHelpers.AddParameterWithValue(cmd, "@CellIDField", DBHelpers.DBNullIfNullOrEmpty(project.BoxGridCellIDFieldName));
                    DBHelpers.AddParameterWithValue(cmd, "@LinkField", DBHelpers.DBNullIfNullOrEmpty(project.BoxGridLinkFieldName));
                    DBHelpers.AddParameterWithValue(cmd, "@DDE", project.DenyDropDownEdit, DbType.Boolean);

                    // Execute the command
                    ret = DBHelpers.ExecuteCmd(cmd);
                    // Runs only for a project that had ID 0 and whose insert affected a row;
                    // updates and imports that carry an ID skip it, so they get no copied sample
                    // fields and no admin permission row.
                    if (project.ID == 0 && ret > 0)
                    {
                        // We've added the project - we need to manage the ID generation
                        // The real DBMS will return the Insert ID
                        // The mobile DBMS will treat 0 as the current project on the Project module screen
                        project.ID = DBHelpers.GetInsertID(cmd, "projects");
                        // From here the return value is the new ID, not the row count; for example
                        // an insert that affects 1 row and receives ID 57 returns 57.
                        ret = project.ID;
                        // Copy the UF Name Captions from the source.
                        cmd.CommandText = "INSERT INTO samplefields (projectid, sqlcolumnname, displayname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory, importfieldname) " +
                            "SELECT @ProjectID, sqlcolumnname, displayname, displayorderindex, showinlist, userfieldinuse, userfieldmandatory, importfieldname " +
                            "FROM samplefields AS samplefields_1 " +
                            "WHERE samplefields_1.projectid=@UFSourceProjectID " +
                            "ORDER BY samplefields_1.ID;";
                        // The same command is reused for each follow-up statement, so its old
                        // parameters are cleared before the new ones are added.
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", project.ID, DbType.Int32);
                        // The INSERT ... SELECT copies the source project's sample field
                        // definitions in their original ID order; if the source has none, nothing
                        // is copied and the save still succeeds.
                        DBHelpers.AddParameterWithValue(cmd, "@UFSourceProjectID", ufSourceProjectID, DbType.Int32);
                        // Execute the command
                        DBHelpers.ExecuteCmd(cmd);
                        // Get the Admin User
                        SystemUser adminUser = SecurityDA.GetAdminUser(conn, trans);
                        // Create the new User Permission record
                        cmd.CommandText = "INSERT INTO projectusers (projectid, userid) VALUES (@ProjectID, @UserID);";
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", project.ID, DbType.Int32);
                        // Every project created through this branch gets a permission row for the
                        // admin user, which is why Duplicate skips the ADMIN user when copying
                        // users.
                        DBHelpers.AddParameterWithValue(cmd, "@UserID", adminUser.ID, DbType.Int32);
                        // Execute the command
                        DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }

            catch (Exception ex)
            {
                // Any error, including one in the sample field copy or the admin permission step,
                // returns -1; rows already written stay in the caller's transaction until it
                // commits or rolls back.
                LogsDA.WriteErrorLog(ex, "ProjectDA.Save(project,conn,trans)");
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Copies sourceProject inside one transaction: a new project row with the source's sample
        /// field definitions, user field combo items, sample type permissions and user permissions.
        /// Returns the new ID, 0 when the work was rolled back, or -1 when an exception escaped.
        /// sourceProject is changed in place and ends up carrying the new project's ID.
        /// </summary>
        public static int Duplicate(Project sourceProject)
        {
            int ret = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // Duplicate the project
                        int sourceProjectID = sourceProject.ID;
                        // Clearing the ID sends Save down the insert path; Save then writes the
                        // new ID back into sourceProject, so the original ID survives only in
                        // sourceProjectID.
                        sourceProject.ID = 0;
                        // Passing the source ID as ufSourceProjectID makes Save copy the source's
                        // samplefields rows to the new project.
                        int newProjectID = Save(sourceProject, conn, trans, sourceProjectID);

                        // Refresh the new project - this ensures it has the sample fields populated.
                        Project newProject = GetSingle(newProjectID, conn, trans);

                        // Restore the user Fields Combo Items
                        for (int i = 0; i < 10; i++)
                        {
                            // Update the user field list item if it contains items
                            if (sourceProject.UserFields[i].UserFieldComboItems.Count > 0)
                            {
                                // Index i pairs a source user field with its copy, so both
                                // projects must expose at least ten user fields in the same order;
                                // fewer throw and end in the outer catch with -1. Empty combo
                                // lists leave the copied field unchanged.
                                newProject.UserFields[i].UserFieldComboItems = sourceProject.UserFields[i].UserFieldComboItems;
                            }
                        }
                        // Save back the data to update the UF combo items
                        SampleFieldDA.Save(newProject.SampleFields, conn, trans);

                        // Copy the Sample Types
                        foreach (SampleType st in sourceProject.SampleTypes)
                        {
                            // Each sample type permitted for the source is linked to the new
                            // project in the same transaction.
                            SampleTypeDA.AddPermission(newProjectID, st.ID, conn, trans, false);
                        }

                        // Copy the Project Users - we don't copy the ADMIN user - they are added with the project record
                        foreach (SystemUser user in sourceProject.Users)
                        {
                            // ADMIN is matched by exact, case-sensitive user name; Save already
                            // inserted the admin's permission row, so copying it again would add a
                            // second link.
                            if (user.UserName != "ADMIN")
                            {
                                AddUserPermission(user.ID, newProjectID, conn, trans);
                            }
                        }

                        // If Save returned 0 and nothing above threw, the rollback branch below
                        // undoes the work and 0 is returned.
                        ret = newProjectID;
                        // Commit the changes
                        if (ret > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                ret = 0;
                                LogsDA.WriteErrorLog(ex, "ProjectDA.Duplicate.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            ret = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the transaction uncommitted when it is disposed, and the
                // method reports -1.
                LogsDA.WriteErrorLog(ex, "ProjectDA.Duplicate(sourceproject)");
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Adds one projectusers link row on the caller's connection and transaction and returns
        /// the affected row count or -1 on error; no check is made for an existing link first.
        /// </summary>
        internal static int AddUserPermission(int userID, int projectID, DbConnection conn, DbTransaction trans)
        {
            int ret = 0;
            try
            {
                string sql = "INSERT INTO projectusers (userid,projectid) VALUES (@UID,@PID);";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@UID", userID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@PID", projectID, DbType.Int32);
                    ret = DBHelpers.ExecuteCmd(cmd);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.AddUserPermission(userID,projectID,conn,trans)");
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when no sample references the project; a single matching row is enough
        /// to refuse, and a query error also returns false so the deletion stays blocked.
        /// </summary>
        public static bool CheckDelete(int projectID)
        {
            // Regardless of the number of samples, the project can only be deleted if there
            // are no samples under it - nor moved/archived.  That those in existence could be deleted
            // does not mean that future samples could or would be removed.
            // 
            // The method used for deletion is to delete the samplefields related to the
            // project, then the project itself.
            bool ret = true;
            try
            {
                string sql = "SELECT ID FROM samples WHERE projectid=@ProjectID";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            // Read returning false means no sample uses the project, the only case
                            // in which deletion is allowed.
                            ret = !rdr.Read();
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.CheckDelete(projectid)");
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Deletes the project's sample fields and then the project row in one transaction. Samples
        /// are not checked here; CheckDelete performs that test.
        /// </summary>
        public static int Delete(int projectID)
        {
            int ret = 0;
            try
            {
                string sql = "DELETE FROM samplefields WHERE projectid=@ProjectID;";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                            ret = DBHelpers.ExecuteCmd(cmd);

                            // Delete the project itself
                            cmd.CommandText = "DELETE FROM projects WHERE id=@ProjectID;";
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                            // This overwrites the sample field count, so only the project delete
                            // decides the commit: if no project has that ID, the sample field
                            // deletion is rolled back too and 0 is returned.
                            ret = DBHelpers.ExecuteCmd(cmd);
                        }
                        if (ret > 0)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                ret = 0;
                                LogsDA.WriteErrorLog(ex, "ProjectDA.Delete.Commit()");
                            }
                        }
                        else
                        {
                            trans.Rollback();
                            ret = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ProjectDA.Delete(projectid)");
                // Errors return 0 here, not the -1 used by Save and Duplicate.
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Returns the distinct batch numbers used by the project's samples, sorted, with a
        /// non-empty topItemText first; null on error.
        /// </summary>
        public static List<string> GetBatchNumbers(int projectID, string topItemText)
        {
            List<string> batchNos = new List<string>();
            try
            {
                if (!String.IsNullOrEmpty(topItemText))
                {
                    batchNos.Add(topItemText);
                }

                // NULL batch numbers are excluded, so only stored values follow the optional top
                // item.
                string sql = "SELECT DISTINCT batchnumber FROM samples WHERE (projectid=@ProjectID) AND (batchnumber IS NOT NULL) ORDER BY batchnumber;";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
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
                LogsDA.WriteErrorLog(ex, "ProjectDA.GetBatchNumbers(projectID)");
                batchNos = null;
            }
            return batchNos;
        }
    }
}
