/*
 * Loads and stores system users, their permission flags, password history and project memberships
 * in the users and projectusers tables through DBHelpers. Every user object is built by FillUser,
 * which also works out PasswordExpired from Config. GetAdminUser, GetMobileList and the internal
 * overloads work on a caller's connection and, where taken, transaction; the other public methods
 * open their own. The public SaveUser wraps the internal one in a transaction and commits only
 * when the users statement affected rows, while the internal one also rewrites the user's
 * projectusers rows. Failures are logged through LogsDA and returned as null, false, 0 or -1.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;

using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Static-only data access for users; no state is kept between calls.
    /// </summary>
    public class SecurityDA
    {
        #region Static Methods

        #region GetUser

        /// <summary>
        /// Returns the user with this name and its project list, or null when no row matches, the
        /// row can't be mapped, or anything throws.
        /// </summary>
        public static SystemUser GetUser(string userName)
        {
            SystemUser user = null;
            try
            {
                string sql = "SELECT * FROM users WHERE username=@UN";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UN", userName, DbType.String);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            if (rdr.Read())
                            {
                                // FillUser returns null for a row it can't map, and then no
                                // projects are loaded and null is returned.
                                user = FillUser(rdr);
                            }
                            // The reader is closed before the same connection runs the project
                            // query.
                            rdr.Close();
                        }

                        if (user != null)
                        {
                            user.Projects = ProjectDA.GetList(user.ID, null, conn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.GetUser(userName)");

                user = null;
            }

            return user;
        }

        /// <summary>
        /// Reads the user row named ADMIN on the caller's connection, inside trans when one is
        /// given; unlike GetUser it loads no projects, and it returns null when absent or on error.
        /// </summary>
        public static SystemUser GetAdminUser(DbConnection conn, DbTransaction trans = null)
        {
            SystemUser user = null;
            try
            {
                string sql = "SELECT * FROM users WHERE username='ADMIN'";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        if (rdr.Read())
                        {
                            user = FillUser(rdr);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.GetAdminUser()");

                user = null;
            }

            return user;
        }

        #endregion GetUser

        #region GetUserList

        /// <summary>
        /// Opens a connection for the internal overload and disposes it once the list is built.
        /// </summary>
        public static UserList GetUserList(UserListFilter filter, int projectID = 0, string topItemText = null)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetUserList(filter, projectID, conn, topItemText, null);
            }
        }

        /// <summary>
        /// Returns users sorted by name, restricted by filter and, when projectID is positive, to
        /// members of that project; topItemText adds a leading ID 0 entry. Returns null on error.
        /// </summary>
        internal static UserList GetUserList(UserListFilter filter, int projectID, DbConnection conn, string topItemText = null, DbTransaction trans = null)
        {
            UserList list = new UserList();
            try
            {
                if (topItemText != null && topItemText != String.Empty)
                    list.Add(new SystemUser { ID = 0, UserName = topItemText });
                string sql = "SELECT * FROM users ";
                // A projectID of 0 or less skips the join and lists users from every project.
                if (projectID > 0)
                {
                    sql += "INNER JOIN projectusers ON users.ID = projectusers.userid WHERE (projectusers.projectid = @ProjectID) ";
                }
                sql += "ORDER BY username;";

                if (conn == null)
                {
                    conn = DBHelpers.GetConnection();
                }
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    // The parameter is bound in both cases; the unjoined query does not reference
                    // it.
                    DBHelpers.AddParameterWithValue(cmd, "@ProjectID", projectID, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            // Filtering happens here, not in SQL: with filter Current and rows A,
                            // B (retired), C, only A and C are added. The two checks need
                            // different filter values, so a user is added at most once.
                            SystemUser user = FillUser(rdr);

                            // all users, or only active users please...
                            if (filter == UserListFilter.All || (filter == UserListFilter.Current && !user.Retired))
                                list.Add(user);
                            // only inactive users please...
                            if (filter == UserListFilter.Retired && user.Retired)
                                list.Add(user);
                        }

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.GetUserList()");

                list = null;
            }

            return list;
        }

        /// <summary>
        /// Returns the users with canportable set who are not retired, sorted by name, on the
        /// caller's connection and without a transaction, or null on error.
        /// </summary>
        internal static UserList GetMobileList(DbConnection conn)
        {
            UserList list = new UserList();
            try
            {
                string sql = "SELECT * FROM users WHERE canportable=1 AND retired=0 ORDER BY username;";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            list.Add(SecurityDA.FillUser(rdr));
                        }

                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.GetMobileList(conn)");

                list = null;
            }

            return list;
        }

        #endregion GetUserList

        #region FillUser

        /// <summary>
        /// Maps the current reader row to a SystemUser, or returns null if any column can't be
        /// read.
        /// </summary>
        private static SystemUser FillUser(DbDataReader rdr)
        {
            SystemUser user = new SystemUser();

            try
            {
                // GetInt32, GetString and GetBoolean throw on a missing column or DBNull, so ID,
                // username and the three status flags must be present; the other columns go
                // through DBHelpers with defaults.
                user.ID = rdr.GetInt32(rdr.GetOrdinal("ID"));
                user.UserName = rdr.GetString(rdr.GetOrdinal("username"));
                user.Password = DBHelpers.ToString(rdr, "userpassword", string.Empty);
                // With PWExpiryDays 90 and a change at midnight on day D, Today > D+90 first holds
                // on day D+91; with AdvancedSecurity off PasswordExpired is always false.
                user.LastPWChangeDate = DBHelpers.ToDateTime(rdr, "lastchanged");
                // As SecurityManager.Login works it out; the login dialog reads it before the password is typed.
                user.PasswordExpired = Config.AdvancedSecurity && DateTime.Today > user.LastPWChangeDate.AddDays(Config.PWExpiryDays * 1.00);
                user.LockedOut = rdr.GetBoolean(rdr.GetOrdinal("lockedout"));
                user.Retired = rdr.GetBoolean(rdr.GetOrdinal("retired"));
                user.ForcePasswordChange = rdr.GetBoolean(rdr.GetOrdinal("forcechange"));
                user.LoginAttempts = DBHelpers.ToInt32(rdr, "logonattempts", 0);

                // The five history columns old1..old5 fill OldPasswords[0..4] (i=0 reads "old1"),
                // so the array must already have at least five slots; SaveUser writes them back as
                // @PW1..@PW5.
                for (int i = 0; i < 5; i++)
                {
                    user.OldPasswords[i] = DBHelpers.ToString(rdr, "old" + ((i + 1).ToString()), string.Empty);
                }

                user.CanAdmin = DBHelpers.ToBoolean(rdr, "canadmin");
                user.CanUsers = DBHelpers.ToBoolean(rdr, "canusers");
                user.CanProjects = DBHelpers.ToBoolean(rdr, "canprojects");
                user.CanSampleTypes = DBHelpers.ToBoolean(rdr, "cansampletypes");
                user.CanLocations = DBHelpers.ToBoolean(rdr, "canlocations");
                user.CanAddSamples = DBHelpers.ToBoolean(rdr, "canaddsamples");
                user.CanEditSamples = DBHelpers.ToBoolean(rdr, "caneditsamples");
                user.CanSplitSamples = DBHelpers.ToBoolean(rdr, "cansplitsamples");
                user.CanRetireDispose = DBHelpers.ToBoolean(rdr, "canretiresamples");
                user.CanBookOut = DBHelpers.ToBoolean(rdr, "canbookout");
                user.CanBookIn = DBHelpers.ToBoolean(rdr, "canbookin");
                user.CanMove = DBHelpers.ToBoolean(rdr, "canmove");
                user.CanPortable = DBHelpers.ToBoolean(rdr, "canportable");
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.FillUser()");

                // One bad row yields a null user rather than a partly filled one.
                user = null;
            }

            return user;
        }

        #endregion FillUser

        #region CheckNewUserName

        /// <summary>
        /// Returns true when the name is free, meaning no matching row exists. On error it returns false, so a failure is treated like a taken name.
        /// </summary>
        public static bool CheckNewUserName(string newName)
        {
            bool result = true;
            try
            {
                // Any matching row, including a retired user, makes the name count as taken.
                string sql = "SELECT ID FROM users WHERE username=@NewName";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@NewName", newName, DbType.String);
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
                LogsDA.WriteErrorLog(ex, "SecurityDA.CheckNewUserName(newName)");

                result = false;
            }

            return result;
        }

        #endregion CheckNewUserName

        #region Delete

        /// <summary>
        /// Deletes the users row by ID without a transaction and returns the affected count: 1 when
        /// deleted, 0 when no such ID, -1 on error. projectusers rows are not removed here.
        /// </summary>
        public static int Delete(SystemUser user)
        {
            int result = 0;

            try
            {
                string sql = "DELETE FROM users WHERE ID=@UserID";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UserID", user.ID, DbType.Int32);
                        result = DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.Delete(user)");

                result = -1;
            }

            return result;
        }

        #endregion Delete

        #region SaveUser

        /// <summary>
        /// Runs the internal SaveUser inside a new transaction and returns its positive result
        /// after commit, or 0; a -1 error from the internal call is rolled back and reported as 0.
        /// </summary>
        public static int SaveUser(SystemUser user)
        {
            int result = 0;

            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    result = SaveUser(user, conn, trans);

                    // Only the users statement decides the commit; membership rows written in the
                    // same transaction are kept or dropped with it.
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
                            LogsDA.WriteErrorLog(ex, "SecurityDA.SaveUser.Commit()");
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
        /// Writes one user and replaces its project memberships on the caller's connection and
        /// transaction without committing. Returns the affected count of the users statement, or -1
        /// on error.
        /// </summary>
        internal static int SaveUser(SystemUser user, DbConnection conn, DbTransaction trans)
        {
            int result = 0;
            try
            {
                string sql = "INSERT INTO users (username,userpassword,old1,old2,old3,old4,old5,lockedout,retired,forcechange,lastchanged,logonattempts,canadmin,canusers,canprojects,cansampletypes,canlocations,canaddsamples,caneditsamples,cansplitsamples,canretiresamples,canbookout,canbookin,canmove,canportable) VALUES (@UN,@PW,@PW1,@PW2,@PW3,@PW4,@PW5,@LockedOut,@Retired,@ForcePWChange,@LastPWChangeDate,@LoginAttempts,@CanAdmin,@CanUsers,@CanProjects,@CanSampleTypes,@CanLocations,@CanAddSamples,@CanEditSamples,@CanSplitSamples,@CanRetireDispose,@CanBookOut,@CanBookIn,@CanMove,@CanPortable)";
                // Importing wins over the ID check, so an imported user is inserted with its own
                // ID even when ID is positive; otherwise a positive ID updates and 0 or less
                // inserts with a database-assigned ID.
                if (user.Importing)
                    sql = "INSERT INTO users (ID, username,userpassword,old1,old2,old3,old4,old5,lockedout,retired,forcechange,lastchanged,logonattempts,canadmin,canusers,canprojects,cansampletypes,canlocations,canaddsamples,caneditsamples,cansplitsamples,canretiresamples,canbookout,canbookin,canmove,canportable) VALUES (@ID,@UN,@PW,@PW1,@PW2,@PW3,@PW4,@PW5,@LockedOut,@Retired,@ForcePWChange,@LastPWChangeDate,@LoginAttempts,@CanAdmin,@CanUsers,@CanProjects,@CanSampleTypes,@CanLocations,@CanAddSamples,@CanEditSamples,@CanSplitSamples,@CanRetireDispose,@CanBookOut,@CanBookIn,@CanMove,@CanPortable)";
                else if (user.ID > 0)
                    sql = "UPDATE users SET username=@UN,userpassword=@PW,old1=@PW1,old2=@PW2,old3=@PW3,old4=@PW4,old5=@PW5,lockedout=@LockedOut,retired=@Retired,forcechange=@ForcePWChange,lastchanged=@LastPWChangeDate,logonattempts=@LoginAttempts,canadmin=@CanAdmin,canusers=@CanUsers,canprojects=@CanProjects,cansampletypes=@CanSampleTypes,canlocations=@CanLocations,canaddsamples=@CanAddSamples,caneditsamples=@CanEditSamples,cansplitsamples=@CanSplitSamples,canretiresamples=@CanRetireDispose,canbookout=@CanBookOut,canbookin=@CanBookIn,canmove=@CanMove,canportable=@CanPortable WHERE ID = @ID";

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    // @ID is bound for all three statements; the plain insert does not reference
                    // it.
                    DBHelpers.AddParameterWithValue(cmd, "@ID", user.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@UN", user.UserName, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@PW", DBHelpers.DBNullIfNullOrEmpty(user.Password), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@LastPWChangeDate", user.LastPWChangeDate, DbType.DateTime);
                    DBHelpers.AddParameterWithValue(cmd, "@LockedOut", user.LockedOut, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@Retired", user.Retired, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@ForcePWChange", user.ForcePasswordChange, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@LoginAttempts", user.LoginAttempts, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@PW1", DBHelpers.DBNullIfNullOrEmpty(user.OldPasswords[0]), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@PW2", DBHelpers.DBNullIfNullOrEmpty(user.OldPasswords[1]), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@PW3", DBHelpers.DBNullIfNullOrEmpty(user.OldPasswords[2]), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@PW4", DBHelpers.DBNullIfNullOrEmpty(user.OldPasswords[3]), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@PW5", DBHelpers.DBNullIfNullOrEmpty(user.OldPasswords[4]), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@CanAdmin", user.CanAdmin, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanUsers", user.CanUsers, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanProjects", user.CanProjects, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanSampleTypes", user.CanSampleTypes, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanLocations", user.CanLocations, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanAddSamples", user.CanAddSamples, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanEditSamples", user.CanEditSamples, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanSplitSamples", user.CanSplitSamples, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanRetireDispose", user.CanRetireDispose, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanBookOut", user.CanBookOut, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanBookIn", user.CanBookIn, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanMove", user.CanMove, DbType.Boolean);
                    DBHelpers.AddParameterWithValue(cmd, "@CanPortable", user.CanPortable, DbType.Boolean);
                    result = DBHelpers.ExecuteCmd(cmd);

                    // For a new non-imported user with ID 0, the insert gives result 1 and userID
                    // becomes the generated ID, e.g. 42; user.ID on the object stays 0. Updates
                    // and imports keep user.ID.
                    int userID = user.ID;
                    if (!user.Importing && user.ID <= 0 && result > 0)
                        userID = DBHelpers.GetInsertID(cmd, "users");

                    // handle the projects...
                    cmd.CommandText = "DELETE FROM projectusers WHERE userid=@UserID";
                    cmd.Parameters.Clear();
                    // For a brand-new non-imported user, the ID just generated for the new row is
                    // used for these membership rows.
                    DBHelpers.AddParameterWithValue(cmd, "@UserID", userID, DbType.Int32);
                    // Deleting first and re-adding below makes the memberships match user.Projects
                    // exactly; an empty Projects list leaves the user in no project.
                    DBHelpers.ExecuteCmd(cmd);

                    if (user.Projects.Count > 0)
                    {
                        foreach (Project project in user.Projects)
                        {
                            // The return value is not checked, so result reflects only the users
                            // statement.
                            ProjectDA.AddUserPermission(userID, project.ID, conn, trans);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SecurityDA.SaveUser(user)");

                // -1 marks an error; the public SaveUser then rolls the transaction back.
                result = -1;
            }

            return result;
        }

        #endregion SaveUser

        #endregion Static Methods
    }
}
