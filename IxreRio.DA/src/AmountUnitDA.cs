/*
 * Manages amount units stored in the massunits table, whose unit column holds the name. GetList
 * feeds selection lists and can add a placeholder entry. CheckUOMName tests whether a name is
 * already used, Add inserts a unit, and Delete removes several units by ID with one command. Add
 * follows AlertDA.Save's two layers but returns the new row ID instead of a count. Failures are
 * logged and reported as null, false, 0 or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IxreRio.BO;
namespace IxreRio.DA
{
    public class AmountUnitDA
    {

        /// <summary>
        /// A non-empty topItemText is placed first with ID 0, ahead of the stored units in whatever
        /// order the query returns them. Null or empty text adds nothing. Returns null if the query
        /// throws.
        /// </summary>
        public static AmountUnitList GetList(string topItemText = null)
        {
            AmountUnitList list = new AmountUnitList();
            try
            {
                //Add top item if specified
                if (topItemText != null && topItemText != string.Empty)
                {
                    list.Add(new AmountUnit() { ID = 0, Name = topItemText });
                }

                //connect to the database
                string sql = "SELECT * FROM massunits;";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        using (DbDataReader reader = DBHelpers.GetDataReader(cmd))
                        {
                            while (reader.Read())
                            {
                                AmountUnit au = new AmountUnit();
                                au.ID = DBHelpers.ToInt32(reader, "ID");
                                au.Name = DBHelpers.ToString(reader, "unit");
                                list.Add(au);
                            }
                            reader.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AmountUnitDA.GetList()");
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Returns true when no unit with this name exists, meaning the name is free. A failed
        /// query returns false, so an error reads the same as a taken name.
        /// </summary>
        public static bool CheckUOMName(string newUOM)
        {
            bool ret = true;
            try
            {
                string sql = "SELECT * FROM massunits WHERE unit=@NewUOM";
                using (DbConnection conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@NewUOM", newUOM, DbType.String);
                    using (DbDataReader reader = DBHelpers.GetDataReader(cmd))
                    {
                        ret = !reader.Read();
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AmountUnitDA.CheckUOMName(newUOM)");
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Commits whatever the inner Add returned. Returns the new ID, 0 if no row was inserted,
        /// or -1 if the commit throws.
        /// </summary>
        public static int Add(string newUOM)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            using (DbTransaction trans = conn.BeginTransaction())
            {
                int ret = Add(newUOM, conn, trans);
                try
                {
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    LogsDA.WriteErrorLog(ex, "AmountUnitDA.Add.Commit");
                    ret = -1;
                }
                return ret;
            }
        }

        internal static int Add(string newUOM, DbConnection conn, DbTransaction trans)
        {
            int ret = 0;
            try
            {
                string sql = "INSERT INTO massunits (unit) VALUES (@NewUOM)";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@NewUOM", newUOM, DbType.String);
                    // The insert ID is fetched only when exactly one row was written; otherwise 0
                    // is returned.
                    if (DBHelpers.ExecuteCmd(cmd) == 1)
                    {
                        ret = DBHelpers.GetInsertID(cmd, "massunits");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AmountUnitDA.Add(newUOM)");
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Reuses one command for every ID and sums the results. Example: IDs 3, 5 and 9 with no
        /// row 5 return 2. An empty list returns 0 without running any SQL, and an exception
        /// returns 0.
        /// </summary>
        public static int Delete(List<int> uomIDs)
        {
            int ret = 0;
            try
            {
                string sql = "DELETE FROM massunits WHERE ID=@ID";
                using (DbConnection conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    foreach (int ID in uomIDs)
                    {
                        // Clears the previous @ID so each pass binds exactly one parameter.
                        cmd.Parameters.Clear();
                        DBHelpers.AddParameterWithValue(cmd, "@ID", ID, DbType.Int32);
                        ret += DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AmountUnitDA.Delete(uomIDs)");
                ret = 0;
            }
            return ret;
        }

    }
}
