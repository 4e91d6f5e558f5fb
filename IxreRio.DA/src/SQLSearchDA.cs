/*
 * Keeps saved search text in the searches table and lets callers list all saved searches, add one
 * without creating a duplicate, and delete one or all of them. Each public method opens its own
 * connection. Add runs the duplicate check and the insert on one connection and transaction, and
 * commits only when a positive ID comes back. Errors caught here are logged through LogsDA with
 * the method name and turned into a null or 0 result.
 */
using System;
using System.Data.Common;
using System.Data;
using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Stores saved search queries in the searches table. Its methods return null or 0 on failure
    /// instead of throwing.
    /// </summary>
    public class SQLSearchDA
    {
        /// <summary>
        /// Reads every row into a new SQLSearch holding only the ID and search text. An exception
        /// throws away any rows read so far and returns null, so an empty list means the table has
        /// no rows and null means the read failed.
        /// </summary>
        public static SQLSearchList GetList()
        {
            SQLSearchList ssList = new SQLSearchList();
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM searches";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, System.Data.CommandType.Text, sql, transaction: null))
                    {
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                SQLSearch ss = new SQLSearch();
                                ss.ID = DBHelpers.ToInt32(rdr, "ID");
                                ss.SQL = DBHelpers.ToString(rdr, "search");

                                ssList.Add(ss);
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SQLSearchDA.GetList()");
                ssList = null;
            }
            return ssList;
        }

        /// <summary>
        /// Returns true when no identical search exists, meaning the insert may go ahead. It also returns false on error, which blocks the insert.
        /// </summary>
        private static bool CheckNewSearch(string newSearchSQL, DbConnection conn, DbTransaction trans)
        {
            bool result = true;
            try
            {
                string qry = "SELECT ID FROM searches WHERE search=@Sql";
                // The check uses the caller's connection and transaction, so it sees the same data
                // that the insert in Add will write to.
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, qry, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@Sql", newSearchSQL, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd, true))
                    {
                        // Only whether a first row exists matters. No duplicate count is taken.
                        result = !rdr.Read();
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SQLSearchDA.CheckNewSearch(newSearch)");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Opens a connection and transaction and passes both to the internal Add. Only a positive
        /// ID commits. With 0 the transaction is disposed without a commit, so nothing from that
        /// call is kept.
        /// </summary>
        public static int Add(string newSearchSQL)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    int result = Add(newSearchSQL, conn, transaction);
                    if (result > 0) transaction.Commit();
                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the new ID, or 0 when the SQL is already saved, the insert fails or an error
        /// occurs.
        /// </summary>
        internal static int Add(string newSearchSQL, DbConnection conn, DbTransaction trans = null)
        {
            int result = 0;
            try
            {
                // A false check skips the insert and leaves result at 0. That covers both an
                // existing identical search and a failed check. For example, adding the same text
                // twice returns an ID the first time and 0 the second.
                if (CheckNewSearch(newSearchSQL, conn, trans))
                {
                    string qry = "INSERT INTO searches (search) VALUES (@Sql);";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, qry, trans))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Sql", newSearchSQL, DbType.String);
                        // Only an affected count of exactly 1 reads back the ID. Any other count
                        // leaves result at 0, which also stops the public Add from committing.
                        if (DBHelpers.ExecuteCmd(cmd, true) == 1)
                        {
                            // The new ID is read back through the same command right after the
                            // single-row insert.
                            result = DBHelpers.GetInsertID(cmd, "searches");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SQLSearchDA.Add(newSearch)");
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Runs on its own connection with no transaction and returns the affected row count from
        /// ExecuteCmd. That is 0 both when no row has this ID and when an error was logged, so
        /// callers cannot tell these two apart.
        /// </summary>
        public static int Delete(int id)
        {
            int result = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "DELETE FROM searches WHERE ID=@ID;";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, transaction: null))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", id, DbType.String);
                        result = DBHelpers.ExecuteCmd(cmd, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SQLSearchDA.Delete(id)");
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Returns the number of rows removed. An empty table gives 0, the same value as a logged
        /// error.
        /// </summary>
        public static int DeleteAll()
        {
            int result = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // The ID > 0 filter still removes every row that has a positive ID.
                    string sql = "DELETE FROM searches WHERE ID > 0;";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, transaction: null))
                    {
                        result = DBHelpers.ExecuteCmd(cmd, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "SQLSearchDA.DeleteAll()");
                result = 0;
            }
            return result;
        }
    }
}
