/*
 * Manages the reasons lookup table, where each row is a text tagged with a ReasonType. Lists can
 * be read for one type, optionally headed by an entry with ID 0, or in full through GetAll and
 * GetMobileList. CheckNewReason tests for an exact type and text match, Add inserts a row and
 * returns its generated ID, and Delete removes rows by ID. Errors are logged through LogsDA and
 * reported as null, false, 0 or -1 depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IxreRio.BO;

namespace IxreRio.DA
{
    public class ReasonDA
    {
        // Get the full list of reasons for the given type.

        public static ReasonList GetList(ReasonType type, string topItemText = null)
        {
            // A non-empty topItemText becomes the first entry, with ID 0 and the requested type;
            // the database rows follow, sorted by text. Any failure returns null instead of a
            // partial list.
            ReasonList rList = new ReasonList();
            try
            {
                if (topItemText != null && topItemText != String.Empty)
                {
                    rList.Add(new Reason() { ID = 0, Text = topItemText, Type = type });
                }
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM reasons WHERE type=@Type ORDER BY text;";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        // The enum is sent as a byte, the same form GetMobileList reads back from
                        // the type column with ToByte.
                        DBHelpers.AddParameterWithValue(cmd, "@Type", type, DbType.Byte);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            while (rdr.Read())
                            {
                                Reason r = new Reason();
                                r.ID = DBHelpers.ToInt32(rdr, "ID");
                                // Type is taken from the argument rather than the row, since the
                                // WHERE clause already fixes it.
                                r.Type = type;
                                r.Text = DBHelpers.ToString(rdr, "text");
                                rList.Add(r);
                            }
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReasonDA.GetList(type)");
                rList = null;
            }
            return rList;
        }

        /// <summary>
        /// Opens and disposes its own connection and returns the same unfiltered list as
        /// GetMobileList.
        /// </summary>
        public static ReasonList GetAll()
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetMobileList(conn);
            }
        }

        internal static ReasonList GetMobileList(DbConnection conn)
        {
            ReasonList reasons = new ReasonList();
            try
            {
                // Return all reasons
                string sql = "SELECT * FROM reasons ORDER BY text;";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            Reason reason = new Reason();
                            reason.ID = DBHelpers.ToInt32(rdr, "ID");
                            // The stored byte is cast straight to ReasonType; a value with no
                            // matching enum member is kept as that number.
                            reason.Type = (ReasonType)DBHelpers.ToByte(rdr, "type");
                            reason.Text = DBHelpers.ToString(rdr, "text");
                            reasons.Add(reason);
                        }
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReasonDA.GetMobileList(conn)");
                reasons = null;
            }
            return reasons;
        }

        public static bool CheckNewReason(ReasonType type, string newReason)
        {
            // Returns true when no reason of this type has exactly this text, meaning it may be
            // added; matching follows the database's comparison rules. On error it returns false,
            // which also blocks the add.
            bool ret = true;
            try
            {
                string sql = "SELECT * FROM reasons WHERE type=@Type AND text=@NewReason";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Type", type, DbType.Byte);
                        DBHelpers.AddParameterWithValue(cmd, "@NewReason", newReason);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            ret = !rdr.Read();
                            rdr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReasonDA.CheckNewReason(newReason)");
                ret = false;
            }
            return ret;
        }

        public static int Add(ReasonType type, string newReason)
        {
            // Create a transaction so that we get the Insert ID that relates back to this
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    // The commit runs whatever the insert returned, so 0 or -1 from a failed
                    // insert is passed back unchanged; only a failed commit turns the result into
                    // -1.
                    int ret = Add(type, newReason, conn, trans);
                    try
                    {
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        LogsDA.WriteErrorLog(ex, "ReasonDA.Add.Commit");
                        ret = -1;
                    }
                    return ret;
                }
            }
        }

        internal static int Add(ReasonType type, string newReason, DbConnection conn, DbTransaction trans = null)
        {
            int ret = 0;
            try
            {
                string sql = "INSERT INTO reasons (type, text) VALUES (@Type, @Text);";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@Type", type, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@Text", newReason);
                    // The ID is looked up only when exactly one row was inserted; otherwise the
                    // result stays 0.
                    if (DBHelpers.ExecuteCmd(cmd) == 1)
                    {
                        // Get the ID of the record we've just created
                        // The real DBMS will return the Insert ID
                        // The mobile DBMS will treat 0 as the current record
                        ret = DBHelpers.GetInsertID(cmd, "reasons");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReasonDA.Add(type,text)");
                ret = -1;
            }
            return ret;
        }

        // We don't delete it from the Samples reason column since this is a variable string so can't be 
        // restored 'per sample' to an ID - the deletion leaving the Sample's reason null.
        // We can't delete it from the Audit table reasons, since this is a permanent audit record.
        public static int Delete(List<int> reasonIDs)
        {
            // Each ID is deleted with one reused command and the affected rows are summed; for
            // example IDs 3, 7 and 3 give 1 + 1 + 0 = 2 when 3 and 7 exist. No transaction wraps
            // the loop, so rows removed before an error stay removed even though the method then
            // returns 0. An empty list returns 0.
            int ret = 0;
            try
            {
                string sql = "DELETE FROM reasons WHERE ID=@ID";
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        foreach (int reasonID in reasonIDs)
                        {
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@ID", reasonID, DbType.Int32);
                            ret = ret + DBHelpers.ExecuteCmd(cmd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReasonDA.Delete(reasonIDs)");
                ret = 0;
            }
            return ret;
        }

    }
}
