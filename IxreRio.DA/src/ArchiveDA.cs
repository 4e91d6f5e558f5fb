/*
 * Moves old sample history rows from the main database into the archive database and queries them
 * there afterwards. Archive copies first and deletes second, each step in its own transaction on
 * its own connection. It deletes only when every row was copied. GetRecordCount lets a caller see
 * how many rows a cutoff affects before archiving. GetHistory reads back from the archive
 * connection and maps rows with SampleDA.FillHistory. Errors are logged and yield 0 or null.
 */
using System;
using System.Data;
using System.Data.Common;
using IxreRio.BO;
namespace IxreRio.DA
{
    public class ArchiveDA
    {
        
        /// <summary>
        /// Counts history rows in the main database strictly older than archiveDate, the same
        /// condition Archive's delete uses.
        /// </summary>
        public static int GetRecordCount(DateTime archiveDate)
        {
            int retVal = 0;
            try
            {
                string sql = "SELECT ID FROM history WHERE datetime < @Date;";
                using (DbConnection conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@Date", archiveDate, DbType.DateTime);
                    retVal = DBHelpers.GetRecordCount(cmd);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ArchiveDA.GetRecordCount(archiveDate)");
                retVal = 0;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the number of rows deleted from the main database, or 0 if copying, deleting or
        /// either commit fails. Example: with 120 rows read, copied and deleted, it returns 120. If
        /// the delete matches 121 rows, it rolls back and returns 0, and the committed copies stay
        /// in the archive.
        /// </summary>
        public static int Archive(DateTime archiveDate)
        {
            int retVal = 0;
            try
            {
                int actionCt = 0;
                // The rows to copy are read before either connection opens. Their count is the
                // yardstick for both later steps.
                SampleHistoryItemList histList = SampleDA.GetHistory(archiveDate);
                //puts history items into the archive db in their own transaction
                using (DbConnection conn = DBHelpers.GetConnection(null, false, true))
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    string sql = "INSERT INTO history (historyid,samplenumber,project,batchnumber,actiontype,details,username,datetime) VALUES (@ID,@SampNo,@Project,@BatchNo,@Action,@Details,@Username,@DateTime)";
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                    {
                        foreach (SampleHistoryItem item in histList)
                        {
                            cmd.Parameters.Clear();
                            DBHelpers.AddParameterWithValue(cmd, "@ID", item.ID, DbType.Int32);
                            DBHelpers.AddParameterWithValue(cmd, "@SampNo", item.SampleNumber, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@Project", item.ProjectName, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@BatchNo", DBHelpers.DBNullIfNullOrEmpty(item.BatchNumber), DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@Action", item.ActionType, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@Details", item.ActionDetails, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@Username", item.UserName, DbType.String);
                            DBHelpers.AddParameterWithValue(cmd, "@DateTime", item.ActionDateTime, DbType.DateTime);

                            // Counts the inserted rows so that a partial copy can be detected.
                            actionCt += DBHelpers.ExecuteCmd(cmd);
                        }
                    }
                    // If fewer rows were copied than were read, the transaction is never committed
                    // and the delete below is skipped.
                    if (actionCt == histList.Count)
                    {
                        try
                        {
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            actionCt = 0;
                            retVal = 0;
                            LogsDA.WriteErrorLog(ex, "ArchiveDA.Archive.Commit()");
                        }

                    }
                }

                // Allows the delete only after a complete copy. The commit failure handler above
                // zeroes actionCt for this check.
                if (actionCt == histList.Count)
                {
                    //Copies have been made now can delete the items (which is using the default database)
                    using (DbConnection conn = DBHelpers.GetConnection())
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        string sql = "DELETE FROM history WHERE datetime < @Date;";
                        using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                        {
                            DBHelpers.AddParameterWithValue(cmd, "@Date", archiveDate, DbType.DateTime);
                            retVal = DBHelpers.ExecuteCmd(cmd);
                        }
                        // The delete must match the copied count exactly. Any other count rolls
                        // back, so rows that were not copied are not removed.
                        if (retVal == histList.Count)
                        {
                            try
                            {
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                trans.Rollback();
                                retVal = 0;
                                LogsDA.WriteErrorLog(ex, "ArchiveDA.Archive.Commit()");
                            }

                        }
                        else
                        {
                            trans.Rollback();
                            retVal = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ArchiveDA.Archive(archiveDate)");
                retVal = 0;
            }
            return retVal;
        }

        /// <summary>
        /// Searches the archive between two dates, inclusive at both ends, with optional substring
        /// filters on sample and batch number, ordered by time. Returns null on error.
        /// </summary>
        public static SampleHistoryItemList GetHistory(DateTime archiveDateFrom, DateTime archiveDateTo, string sampleNo, string batchNo)
        {
            SampleHistoryItemList list = new SampleHistoryItemList();
            try
            {
                //connect to the database
                string sql = "SELECT * FROM history WHERE datetime BETWEEN @FromDate AND @ToDate ";
                using (DbConnection conn = DBHelpers.GetConnection(null, false, true))
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@FromDate", archiveDateFrom, DbType.DateTime);
                    DBHelpers.AddParameterWithValue(cmd, "@ToDate", archiveDateTo, DbType.DateTime);
                    // Each parameter is bound as its filter is appended. The finished text is
                    // assigned to CommandText afterwards, replacing the base query the command was
                    // created with.
                    if (!string.IsNullOrEmpty(sampleNo))
                    {
                        // Each SQL fragment ends with a space so the appended clauses stay
                        // separated.
                        sql += "AND (samplenumber LIKE @SampleNo) ";
                        // Wraps the cleaned input in % so it matches anywhere in the stored value.
                        // Example: 123 finds S00001234.
                        DBHelpers.AddParameterWithValue(cmd, "@SampleNo", "%" + DBHelpers.CleanLike(sampleNo) + "%", DbType.String);
                    }

                    if (!string.IsNullOrEmpty(batchNo))
                    {
                        sql += "AND (batchnumber LIKE @BatchNo) ";
                        DBHelpers.AddParameterWithValue(cmd, "@BatchNo", "%" + DBHelpers.CleanLike(batchNo) + "%", DbType.String);
                    }

                    sql += "ORDER BY datetime;";

                    // Without this assignment the command would run only the date filter, with no
                    // extra filters and no ordering.
                    cmd.CommandText = sql;

                    using (DbDataReader reader = DBHelpers.GetDataReader(cmd))
                    {
                        while (reader.Read())
                        {
                            list.Add(SampleDA.FillHistory(reader));
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ArchiveDA.GetHistory(fromDate,todate,sampno,batchno)");
                list = null;
            }
            return list;
        }
    }
}
