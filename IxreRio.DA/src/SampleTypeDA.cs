/*
 * Reads and writes sample types and the sampletypepermissions rows that link each type to the
 * projects allowed to use it, through the DBHelpers wrappers around ADO.NET. Public methods open
 * their own connection. The internal overloads take a caller's connection, and Add and
 * AddPermission also take a transaction and a commit flag, so they can join a larger unit of work.
 * Add, AddPermission and Delete commit only when their result is positive and roll back otherwise,
 * while Save commits whatever its statements affected. Methods that run SQL catch their own
 * exceptions, log them through LogsDA with a method tag, and report failure as null, 0 or false.
 */
using System;
using System.Data;
using System.Data.Common;

using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Static-only data access for sample types; it holds no state between calls.
    /// </summary>
    public class SampleTypeDA
    {
        #region Static Methods

        #region GetSingle

        /// <summary>
        /// Returns the type with this ID together with its project list, or null when no row
        /// matches or any step throws.
        /// </summary>
        public static SampleType GetSingle(int id)
        {
            SampleType sampletype = null;
            try
            {
                string sql = "SELECT * FROM sampletypes WHERE ID=@ID;";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", id, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            // Only the first row is used; ID is expected to match at most one
                            // type.
                            if (rdr.Read())
                            {
                                sampletype = new SampleType();
                                sampletype.ID = DBHelpers.ToInt32(rdr, "ID", 0);
                                // The name comes from the column "sampletype" and falls back to
                                // null through the helper's default argument.
                                sampletype.Name = DBHelpers.ToString(rdr, "sampletype", null);
                            }

                            // The reader is closed before the same connection runs the project
                            // query below.
                            rdr.Close();
                        }
                    }

                    // load the projects for the sample type...
                    if (sampletype != null)
                    {
                        // The open connection is passed on so the project list is read without
                        // opening a second connection.
                        sampletype.Projects = ProjectDA.GetListBySampleTypeID(id, conn);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.GetSingle(id)");

                // A failure while loading projects also discards the type already read, so callers
                // get null rather than a half-filled object.
                sampletype = null;
            }

            return sampletype;
        }

        #endregion GetSingle

        #region GetList

        /// <summary>
        /// Returns every sample type sorted by name, optionally led by a placeholder entry, or null
        /// on any error.
        /// </summary>
        public static SampleTypeList GetList(string topItemText = null)
        {
            SampleTypeList list = new SampleTypeList();
            try
            {
                // A non-empty topItemText becomes a first entry with ID 0, e.g. GetList("(any)")
                // yields [{0,"(any)"}, then the rows by name]; null or "" adds nothing.
                if (topItemText != null && topItemText != String.Empty)
                    list.Add(new SampleType { ID = 0, Name = topItemText });
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM sampletypes ORDER BY sampletype;";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                SampleType sampletype = new SampleType();
                                sampletype.ID = DBHelpers.ToInt32(rdr, "ID", 0);
                                sampletype.Name = DBHelpers.ToString(rdr, "sampletype", null);

                                list.Add(sampletype);
                            }

                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.GetList()");

                // On error the caller gets null, not a partial list, and the placeholder is lost
                // with the rest.
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Opens a connection, lets the internal overload read the whole list on it, then disposes
        /// it on return.
        /// </summary>
        public static SampleTypeList GetListByProjectID(int projectID, string topItemText = null)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return SampleTypeDA.GetListByProjectID(projectID, topItemText, conn);
            }
        }

        /// <summary>
        /// Returns only the types granted to projectID through sampletypepermissions, sorted by
        /// name, or null on error; a null conn makes the method open its own.
        /// </summary>
        internal static SampleTypeList GetListByProjectID(int projectID, string topItemText = null, DbConnection conn = null)
        {
            SampleTypeList list = new SampleTypeList();
            try
            {
                if (topItemText != null && topItemText != String.Empty)
                    list.Add(new SampleType { ID = 0, Name = topItemText });
                // The inner join drops any type with no permission row for this project, so a
                // project with no grants yields only the placeholder (if any).
                string sql = "SELECT * FROM sampletypes INNER JOIN sampletypepermissions ON sampletypes.ID = sampletypepermissions.sampletypeid WHERE (sampletypepermissions.projectid = @ProjectID) ORDER BY sampletype;";

                // Only a connection opened here replaces the argument; a caller's connection is
                // used as passed.
                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            SampleType sampletype = new SampleType();
                            sampletype.ID = DBHelpers.ToInt32(rdr, "ID", 0);
                            sampletype.Name = DBHelpers.ToString(rdr, "sampletype", null);

                            list.Add(sampletype);
                        }

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.GetListByProjectID(projectid,conn,trans)");

                list = null;
            }

            return list;
        }

        #endregion GetList

        #region Add

        /// <summary>
        /// Runs the internal Add in a fresh transaction with commit left true, so it commits or
        /// rolls back before returning.
        /// </summary>
        public static int Add(int projectID, string newType)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                    return Add(projectID, newType, conn, trans);
            }
        }

        /// <summary>
        /// Inserts a sample type and, for a non-zero projectID, grants it to that project. With
        /// projectID 7 it returns the new type's ID; with projectID 0 it returns the affected count
        /// (1), not the ID; 0 means failure. With commit false the caller must commit or roll back
        /// trans.
        /// </summary>
        internal static int Add(int projectID, string newType, DbConnection conn, DbTransaction trans, bool commit = true)
        {
            int result = 0;
            try
            {
                string sql = "INSERT INTO sampletypes (sampletype) VALUES (@NewType)";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@NewType", newType, DbType.String);
                    result = DBHelpers.ExecuteCmd(cmd);

                    // The new ID is needed for the permission row, so the grant only runs after
                    // exactly one row was inserted.
                    if (result == 1 && projectID != 0)
                    {
                        // get the ID of the newly created sample type...
                        result = DBHelpers.GetInsertID(cmd, "sampletypes");

                        // grant permissions...
                        cmd.CommandText = "INSERT INTO sampletypepermissions (projectid, sampletypeid) VALUES (@ProjectID, @STID)";
                        // The same command object is reused, so the old @NewType parameter is
                        // cleared before the new ones are added.
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                        DBHelpers.AddParameterWithValue(cmd, "@STID", result, DbType.Int32);
                        // The affected count of the grant is not kept; result stays the new type
                        // ID.
                        DBHelpers.ExecuteCmd(cmd);
                    }
                }

                if (commit)
                {
                    // A result of 0, for example when the insert affected no row, rolls back
                    // instead of committing.
                    if (result > 0)
                    {
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            // A failed commit is rolled back and reported as 0 so the caller never
                            // sees an ID for a row that was not kept.
                            trans.Rollback();
                            result = 0;
                            LogsDA.WriteErrorLog(ex, "SampleTypeDA.Add.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.Add(projectID,newType)");

                // This path does not call Rollback; the transaction is left to whoever owns it.
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Grants typeID to projectID by inserting one permission row; returns that row's generated
        /// ID when one row was inserted, otherwise the affected count, and 0 on failure or
        /// rollback.
        /// </summary>
        internal static int AddPermission(int projectID, int typeID, DbConnection conn, DbTransaction trans, bool commit = true)
        {
            int result = 0;
            try
            {
                string sql = "INSERT INTO sampletypepermissions (projectid, sampletypeid) VALUES (@ProjectID, @STID)";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    // grant permissions...
                    DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@STID", typeID, DbType.Int32);
                    result = DBHelpers.ExecuteCmd(cmd);
                    if (result == 1)
                    {
                        result = DBHelpers.GetInsertID(cmd, "sampletypepermissions");
                    }
                }

                // With commit false the caller decides the transaction's fate, which lets several
                // grants share one transaction.
                if (commit)
                {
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
                            LogsDA.WriteErrorLog(ex, "SampleTypeDA.AddPermission.Commit()");
                        }
                    }
                    else
                    {
                        trans.Rollback();
                        result = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.AddPermission(projectID,typeID)");

                result = 0;
            }

            return result;
        }

        #endregion Add

        #region Save

        /// <summary>
        /// Replaces a type's whole permission set: deletes every permission row for sampleType.ID,
        /// then inserts one row per project in sampleType.Projects, all in one transaction. The
        /// type's name is not written here. Returns 1 after a successful commit, 0 otherwise.
        /// </summary>
        public static int Save(SampleType sampleType)
        {
            int result = 0;

            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "DELETE FROM sampletypepermissions WHERE sampletypeid=@STID;";
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@STID", sampleType.ID, DbType.Int32);
                            // Its affected count is ignored, since a type with no permissions yet
                            // deletes zero rows and that is fine.
                            DBHelpers.ExecuteCmd(cmd);

                            // An empty Projects list leaves the type granted to no project, and
                            // the method still commits and returns 1.
                            foreach (Project project in sampleType.Projects)
                            {
                                // Clearing each pass keeps only the current project's two
                                // parameters on the reused command.
                                cmd.Parameters.Clear();
                                cmd.CommandText = "INSERT INTO sampletypepermissions (sampletypeid, projectid) VALUES (@STID, @ProjectID);";

                                // grant permissions...
                                DBHelpers.AddParameterWithValue(cmd, "@STID", sampleType.ID, DbType.Int32);
                                DBHelpers.AddParameterWithValue(cmd, "@ProjectID", project.ID, DbType.Int32);
                                DBHelpers.ExecuteCmd(cmd);
                            }

                            try
                            {
                                trans.Commit();

                                result = 1;
                            }
                            catch (Exception exCommit)
                            {
                                trans.Rollback();
                                result = 0;
                                LogsDA.WriteErrorLog(exCommit, "SampleTypeDA.Save(sampleType).Commit()");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.Save(sampleType)");

                // An exception during the delete or inserts skips the commit, so result is 0.
                result = 0;
            }

            return result;
        }

        #endregion Save

        #region CheckDelete

        /// <summary>
        /// Returns true when no sample references this type name, meaning the type can be removed;
        /// samples are matched by the name string, not by ID.
        /// </summary>
        public static bool CheckDelete(string sampleTypeName)
        {
            bool result = true;
            try
            {
                string sql = "SELECT ID FROM samples WHERE sampletype=@Type";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Type", sampleTypeName, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            result = !rdr.Read();

                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.CheckDelete(sampleTypeName)");

                // Any error returns false, so a failed check blocks deletion instead of allowing
                // it.
                result = false;
            }

            return result;
        }

        #endregion CheckDelete

        #region Delete

        /// <summary>
        /// Deletes the sampletypes row for this ID in its own transaction and returns the affected
        /// count, or 0 on failure; permission rows are not touched here.
        /// </summary>
        public static int Delete(int sampleTypeID)
        {
            int result = 0;
            try
            {
                string sql = "DELETE FROM sampletypes WHERE ID=@ID;";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@ID", sampleTypeID, DbType.Int32);
                            result = DBHelpers.ExecuteCmd(cmd);
                        }

                        // An unknown ID deletes zero rows, which rolls back and returns 0.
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
                                LogsDA.WriteErrorLog(ex, "SampleTypeDA.Delete.Commit()");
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
                LogsDA.WriteErrorLog(ex, "SampleTypeDA.Delete(id)");

                result = 0;
            }

            return result;
        }

        #endregion Delete

        #endregion Static Methods
    }
}
