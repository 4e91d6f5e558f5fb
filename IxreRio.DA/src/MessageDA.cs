/*
 * Reads, stores, deletes and counts user messages in the messages table, mapping each row to a
 * DalritroMessage through Fill, so every query here must return the columns Fill reads. Each
 * public method opens its own connection; GetAll shares one connection between its two list
 * queries by handing it to the private GetList overload. Errors inside the try blocks are logged
 * through LogsDA with the method name and turned into a return value: null for a message or list,
 * -1 from Send, 0 from Delete and CheckUnread.
 */
using System;
using System.Data;
using System.Data.Common;
using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Messages between users, kept in the messages table. Failures are logged and give null, 0 or
    /// -1 instead of throwing.
    /// </summary>
    public static class MessageDA
    {
        /// <summary>
        /// Returns null when no row matches or on error. With markAsRead set, an unread message is
        /// marked as read in the table and in the returned object.
        /// </summary>
        public static DalritroMessage GetSingle(int messageID, bool markAsRead)
        {
            // Stays null unless a row is read, so a missing ID and a failed query both give null.
            DalritroMessage message = null;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "SELECT * FROM messages WHERE ID=@ID";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", messageID, DbType.Int32);
                        using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                        {
                            // IDs are looked up by equality, so at most the first matching row is
                            // filled.
                            if (rdr.Read())
                                message = Fill(rdr);
                            // The reader is closed before the UPDATE below runs on the same
                            // connection.
                            rdr.Close();
                        }
                    }

                    // The UPDATE runs only for a found message that was unread and only when the
                    // caller asked, so an already-read message causes no write.
                    if (message != null && markAsRead && !message.Read)
                    {
                        sql = "UPDATE messages SET msgread=@Read WHERE ID=@ID";
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Read", true, DbType.Boolean);
                            DBHelpers.AddParameterWithValue(cmd, "@ID", messageID, DbType.Int32);
                            // The returned object is flagged as read only when exactly one row
                            // changed; otherwise it keeps the value read from the table.
                            if (DBHelpers.ExecuteCmd(cmd) == 1)
                                message.Read = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MessageDA.GetSingle(messageID, markAsRead)");
                // An error in either the read or the update discards any message already filled.
                message = null;
            }
            return message;
        }

        /// <summary>
        /// Received lists the messages sent to the user, Sent those sent by the user, newest first.
        /// </summary>
        public static MessageList GetList(string userName, MessageDirection direction)
        {
            // Opening the connection sits outside the try block in the private overload, so only
            // the query and reading are covered by its error handling.
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetList(userName, direction, conn);
            }
        }

        /// <summary>
        /// Both lists come from one connection; either may be null if its query fails,
        /// independently of the other.
        /// </summary>
        public static void GetAll(string userName, out MessageList inboxList, out MessageList sentList)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                inboxList = GetList(userName, MessageDirection.Received, conn);
                sentList = GetList(userName, MessageDirection.Sent, conn);
            }
        }

        /// <summary>
        /// Runs on a connection owned by the caller, who must dispose it.
        /// </summary>
        private static MessageList GetList(string userName, MessageDirection direction, DbConnection conn)
        {
            MessageList list = new MessageList();
            try
            {
                // Sent filters on fromuser, any other direction on touser; the ID tiebreak keeps
                // messages with the same send time in a stable order.
                string sql = direction == MessageDirection.Sent
                    ? "SELECT * FROM messages WHERE fromuser=@UserName ORDER BY sentdatetime DESC, ID DESC"
                    : "SELECT * FROM messages WHERE touser=@UserName ORDER BY sentdatetime DESC, ID DESC";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@UserName", userName, DbType.String);
                    using (DbDataReader rdr = DBHelpers.GetDataReader(cmd))
                    {
                        while (rdr.Read())
                            list.Add(Fill(rdr));
                        rdr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MessageDA.GetList(userName, direction)");
                // On error the caller gets null, not an empty list, so partial results are
                // dropped.
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Stores the message and returns its new ID, 0 if no row went in, or -1 on error.
        /// </summary>
        public static int Send(DalritroMessage message)
        {
            // Stays 0 when the insert reports a row count other than 1.
            int ret = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "INSERT INTO messages (sentdatetime,fromuser,touser,subject,message,msgread) " +
                                 "VALUES (@DateTime,@From,@To,@Subject,@Msg,@Read);";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@DateTime", message.SentDateTime, DbType.DateTime);
                        DBHelpers.AddParameterWithValue(cmd, "@From", message.From, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@To", message.To, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@Subject", message.Subject, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@Msg", message.Body, DbType.String);
                        // A new message is always stored unread, whatever message.Read holds.
                        DBHelpers.AddParameterWithValue(cmd, "@Read", false, DbType.Boolean);
                        // The new ID is read through the same command only after exactly one row
                        // was inserted.
                        if (DBHelpers.ExecuteCmd(cmd) == 1)
                            ret = DBHelpers.GetInsertID(cmd, "messages");
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MessageDA.Send(message)");
                // -1 marks an error, kept apart from 0, which means the insert added no row.
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Returns the number of rows deleted (1, or 0 when the message is gone or on error).
        /// </summary>
        public static int Delete(int messageID)
        {
            int ret = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    string sql = "DELETE FROM messages WHERE ID=@ID";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@ID", messageID, DbType.Int32);
                        // The raw count of deleted rows; for a unique ID this is 1 or 0.
                        ret = DBHelpers.ExecuteCmd(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MessageDA.Delete(messageID)");
                ret = 0;
            }
            // A negative count from ExecuteCmd is reported as 0, so callers see only 0 or a
            // positive count.
            return ret < 0 ? 0 : ret;
        }

        /// <summary>
        /// Counts the unread messages sent to the user; 0 on error.
        /// </summary>
        public static int CheckUnread(string userName)
        {
            int count = 0;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // Counts only messages addressed to the user whose msgread flag is false.
                    string sql = "SELECT COUNT(*) FROM messages WHERE touser=@UserName AND msgread=@Read";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@UserName", userName, DbType.String);
                        DBHelpers.AddParameterWithValue(cmd, "@Read", false, DbType.Boolean);
                        // ExecuteScalar returns the single COUNT value, converted to int.
                        count = Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "MessageDA.CheckUnread(userName)");
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// Maps one reader row to a new message; the column names here are the ones every SELECT in
        /// this class must supply.
        /// </summary>
        private static DalritroMessage Fill(DbDataReader rdr)
        {
            DalritroMessage message = new DalritroMessage();
            message.ID = DBHelpers.ToInt32(rdr, "ID");
            message.SentDateTime = DBHelpers.ToDateTime(rdr, "sentdatetime");
            message.From = DBHelpers.ToString(rdr, "fromuser");
            message.To = DBHelpers.ToString(rdr, "touser");
            message.Subject = DBHelpers.ToString(rdr, "subject");
            message.Body = DBHelpers.ToString(rdr, "message");
            message.Read = DBHelpers.ToBoolean(rdr, "msgread");
            return message;
        }
    }
}
