/*
 * Reads, writes and deletes alert rows, each joined to its project's title. Reads map a row with
 * Fill and then add detail over the same open connection. GetSingle loads the full project.
 * GetList works out a display name for alerts that follow a sample date field. Save has two
 * layers: the public overload owns a connection and transaction and commits only on a positive
 * result, while the internal overload runs inside a caller's transaction. Errors are logged
 * through LogsDA and returned as null, 0 or -1 instead of thrown.
 */
using System;
using System.Data;
using System.Data.Common;
using IxreRio.BO;
namespace IxreRio.DA
{
    public class AlertDA
    {


        /// <summary>
        /// Opens its own connection, which is disposed on return, and hands off to the overload
        /// that can share one.
        /// </summary>
        public static Alert GetSingle(int alertID)
        {
            using (DbConnection conn = DBHelpers.GetConnection())
            {
                return GetSingle(alertID, conn);
            }
        }


        /// <summary>
        /// The optional transaction lets this query run inside a caller's unit of work. The project
        /// lookup below uses the same connection.
        /// </summary>
        private static Alert GetSingle(int alertID, DbConnection conn, DbTransaction trans = null)
        {
            Alert alert = null;
            try
            {
                string sql = "SELECT alerts.*, projects.projecttitle FROM alerts INNER JOIN projects ON alerts.projectid = projects.ID WHERE alerts.ID=@ID";
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", alertID, DbType.String);
                    using (DbDataReader reader = DBHelpers.GetDataReader(cmd))
                    {
                        if (reader.Read())
                        {
                            alert = Fill(reader);
                        }
                        // The reader is closed before ProjectDA runs a command on the same
                        // connection. Many ADO.NET providers refuse a second command while a
                        // reader is still open.
                        reader.Close();
                    }
                    // Replaces the partial Project that Fill built from the joined title with the
                    // full project record.
                    alert.Project = ProjectDA.GetSingle(alert.ProjectID, conn);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AlertDA.GetSingle(id)");
                alert = null;
            }
            return alert;
        }

        /// <summary>
        /// Returns every alert sorted by name, or null if any step throws. An empty table gives an
        /// empty list.
        /// </summary>
        public static AlertList GetList()
        {
            AlertList list = new AlertList();
            try
            {
                string sql = "SELECT alerts.*, projects.projecttitle FROM alerts INNER JOIN projects ON alerts.projectid = projects.ID ORDER BY alerts.name";

                using (DbConnection conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    using (DbDataReader reader = DBHelpers.GetDataReader(cmd))
                    {
                        while (reader.Read())
                        {
                            list.Add(Fill(reader));
                        }
                        reader.Close();
                    }
                    // Runs only after the reader has closed, so SampleFieldDA can query on the
                    // same connection.
                    foreach (var alert in list)
                    {
                        // Only alerts without a fixed Date need a label for the field they track.
                        // Dated alerts leave DateFieldDisplayName unset here.
                        if (!alert.Date.HasValue)
                        {
                            switch (alert.DateFieldID)
                            {
                                case AlertDateField.IntroDateTime:
                                    alert.DateFieldDisplayName = "Introduction date";
                                    break;
                                // User19 and User20 map to the sample field columns user19 and
                                // user20, whose display names are looked up per project. The field
                                // list is fetched again for each such alert.
                                case AlertDateField.User19:
                                    SampleField sf1 = SampleFieldDA.GetList(alert.ProjectID, conn).Find(f => f.ColumnName == "user19");
                                    alert.DateFieldDisplayName = sf1 != null ? sf1.DisplayName : "(Date not found)";
                                    break;
                                case AlertDateField.User20:
                                    SampleField sf2 = SampleFieldDA.GetList(alert.ProjectID, conn).Find(f => f.ColumnName == "user20");
                                    alert.DateFieldDisplayName = sf2 != null ? sf2.DisplayName : "(Date not found)";
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AlertDA.GetList()");
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Maps the current reader row to an Alert. Any read or cast error is logged and yields
        /// null.
        /// </summary>
        private static Alert Fill(DbDataReader rdr)
        {
            Alert alert = new Alert();
            try
            {
                alert.ID = DBHelpers.ToInt32(rdr, "ID");
                alert.Name = DBHelpers.ToString(rdr, "name");

                // The byte columns type, datefieldid and intervalid are cast straight to their
                // enums, so stored values must match the enum numbers. Save writes them back as
                // bytes.
                alert.Type = (AlertType)DBHelpers.ToByte(rdr, "type");
                alert.ProjectID = DBHelpers.ToInt32(rdr, "projectid");
                // The join supplies only the project's ID and title, so only these two are set
                // here.
                alert.Project.ID = alert.ProjectID;
                alert.Project.Name = DBHelpers.ToString(rdr, "projecttitle");
                alert.BatchNumber = DBHelpers.ToString(rdr, "batchnumber");
                // Example: a sampleid of 42 gives SampleNumber S00000042, and 0 gives null. Save
                // stores a zero SampleID as NULL.
                alert.SampleID = DBHelpers.ToInt32(rdr, "sampleid");
                // The alert tree shows the number, formed from the ID as SampleDA forms it.
                alert.SampleNumber = alert.SampleID > 0 ? "S" + alert.SampleID.ToString("00000000") : null;
                alert.DateFieldID = (AlertDateField)DBHelpers.ToByte(rdr, "datefieldid");
                alert.Date = DBHelpers.ToNullableDateTime(rdr, "alertdate");
                alert.IntervalType = (AlertIntervalType)DBHelpers.ToByte(rdr, "intervalid");
                alert.Intervals = DBHelpers.ToInt32(rdr, "intervals");


            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AlertDA.Fill()");
                alert = null;
            }
            return alert;
        }

        /// <summary>
        /// Wraps the internal Save in its own transaction. It returns the ExecuteCmd result on
        /// success, and 0 when nothing was written, the write threw or the commit failed. For an
        /// insert this is a result of ExecuteCmd, not the new ID.
        /// </summary>
        public static int Save(Alert alert)
        {
            int ret = 0;
            using (DbConnection conn = DBHelpers.GetConnection())
            using (DbTransaction trans = conn.BeginTransaction())
            {
                ret = Save(alert, conn, trans);
                // The inner Save returns 0 after logging an exception, so a zero result rolls back
                // as well.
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
                        LogsDA.WriteErrorLog(ex, "AlertDA.Save.Commit()");
                    }

                }
                else
                {
                    trans.Rollback();
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Chooses one of three statements. With Importing set, it inserts using the caller's ID.
        /// Otherwise a positive ID updates that row, and zero or less inserts a new row. Example:
        /// ID 7 with Importing false updates row 7, while ID 7 with Importing true inserts row 7.
        /// </summary>
        internal static int Save(Alert alert, DbConnection conn, DbTransaction trans)
        {
            int ret = 0;
            try
            {
                string sql = "INSERT INTO alerts (name,type,projectid,batchnumber,sampleid,datefieldid,alertdate,intervalid,intervals) VALUES (@Name,@Type,@PID,@BatchNo,@SampID,@DateField,@Date,@IntType,@Intervals);";
                if (alert.Importing)
                {
                    sql = "INSERT INTO alerts (ID,name,type,projectid,batchnumber,sampleid,datefieldid,alertdate,intervalid,intervals) VALUES (@ID,@Name,@Type,@PID,@BatchNo,@SampID,@DateField,@Date,@IntType,@Intervals);";
                }
                else if (alert.ID > 0)
                {
                    sql = "UPDATE alerts SET name=@Name,type=@Type,projectid=@PID,batchnumber=@BatchNo,sampleid=@SampID,datefieldid=@DateField,alertdate=@Date,intervalid=@IntType,intervals=@Intervals WHERE ID=@ID;";
                }

                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql, trans))
                {

                    // @ID is bound for every statement, although the plain insert does not
                    // reference it.
                    DBHelpers.AddParameterWithValue(cmd, "@ID", alert.ID, DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@Name", alert.Name, DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@Type", alert.Type, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@PID", alert.ProjectID, DbType.Int32);
                    // Null or empty batch numbers and a zero SampleID are stored as NULL instead
                    // of empty text or 0.
                    DBHelpers.AddParameterWithValue(cmd, "@BatchNo", DBHelpers.DBNullIfNullOrEmpty(alert.BatchNumber), DbType.String);
                    DBHelpers.AddParameterWithValue(cmd, "@SampID", DBHelpers.DBNullIfZero(alert.SampleID), DbType.Int32);
                    DBHelpers.AddParameterWithValue(cmd, "@DateField", alert.DateFieldID, DbType.Byte);

                    // A null Date is stored as DBNull. GetList reads such an alert as tied to
                    // DateFieldID instead of a fixed date.
                    if (alert.Date.HasValue)
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Date", alert.Date.Value, DbType.DateTime);
                    }
                    else
                    {
                        DBHelpers.AddParameterWithValue(cmd, "@Date", DBNull.Value, DbType.DateTime);
                    }


                    DBHelpers.AddParameterWithValue(cmd, "@IntType", alert.IntervalType, DbType.Byte);
                    DBHelpers.AddParameterWithValue(cmd, "@Intervals", alert.Intervals, DbType.Int32);
                    ret = DBHelpers.ExecuteCmd(cmd);
                }

            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AlertDA.Save(alert)");
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Returns the ExecuteCmd result, which is 0 when no row has that ID, or -1 after an
        /// exception.
        /// </summary>
        public static int Delete(int alertID)
        {
            int ret = 0;
            try
            {
                string sql = "DELETE FROM alerts WHERE ID=@ID";
                using (DbConnection conn = DBHelpers.GetConnection())
                using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text, sql))
                {
                    DBHelpers.AddParameterWithValue(cmd, "@ID", alertID, DbType.String);
                    ret = DBHelpers.ExecuteCmd(cmd);
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "AlertDA.Delete(id)");
                ret = -1;
            }
            return ret;
        }
    }
}
