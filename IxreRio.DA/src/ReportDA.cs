/*
 * Builds and runs the SQL for each built-in report and returns the first result table. A switch on
 * the report picks the SELECT text and adds the parameters whose values are fixed per report;
 * after it, shared steps add the date range and ordering for the four history reports and bind
 * @SearchText and @FilterID only when the chosen SQL uses them. The command text is assigned last,
 * once the statement is complete.
 */
using System;
using System.Data;
using System.Data.Common;
using IxreRio.BO;

namespace IxreRio.DA
{
    /// <summary>
    /// Data for the built-in reports. The history reports read the history table, the sample
    /// reports read samples with their location and project.
    /// </summary>
    public static class ReportDA
    {
        /// <summary>
        /// Ends with a space so each history case can append its WHERE clause directly;
        /// GetDataSource also tests for this exact prefix to spot history reports.
        /// </summary>
        private const string HistorySelect = "SELECT history.samplenumber, history.project, history.batchnumber, history.actiontype, history.details, history.username, history.datetime FROM history ";

        /// <summary>
        /// Joins each sample to its location and project, so samples lacking either matching row
        /// are left out of the sample reports.
        /// </summary>
        private const string SamplesFrom = " FROM samples INNER JOIN locations ON samples.locationid = locations.ID INNER JOIN projects ON samples.projectid = projects.ID ";

        /// <summary>
        /// Shared column list for the booked-out, retired and disposed reports; it has no trailing
        /// space, relying on SamplesFrom starting with one.
        /// </summary>
        private const string StatusColumns = "SELECT samples.samplenumber, projects.projecttitle, samples.batchnumber, samples.sampletype, locations.longlocation, samples.sublocation, samples.bookinouttext, samples.lastbookout, samples.lastbookin";

        // The names the export grid addresses: samplenumber ... disposed, user01 ... user20.
        private const string ExportColumns = "SELECT samples.samplenumber, locations.longlocation, samples.sublocation, projects.projecttitle, samples.sampletype, samples.batchnumber, samples.externalref AS externalref, samples.mass, samples.measurement, samples.reagent, samples.introdatetime, samples.bookinouttext, samples.lastbookout, samples.lastbookin, samples.notes AS notes, samples.parent AS parent, samples.retired, samples.disposed, " +
            "samples.user01, samples.user02, samples.user03, samples.user04, samples.user05, samples.user06, samples.user07, samples.user08, samples.user09, samples.user10, " +
            "samples.user11, samples.user12, samples.user13, samples.user14, samples.user15, samples.user16, samples.user17, samples.user18, samples.user19, samples.user20";

        /// <summary>
        /// searchText is the sample number, batch number, project title or user name the report
        /// is about; a filterID above 0 names the project (project reports) or user (technician
        /// history) by ID instead. The history reports keep rows from dateFrom up to, not
        /// including, dateTo. An unknown report gives an empty table; an error gives null.
        /// </summary>
        public static DataTable GetDataSource(BuiltInReportID reportID, string searchText, int filterID, DateTime? dateFrom, DateTime? dateTo)
        {
            // Stays null on error; the default case returns an empty table directly instead.
            DataTable dt = null;
            try
            {
                using (DbConnection conn = DBHelpers.GetConnection())
                {
                    // The command is created without text so parameters can be added while the SQL
                    // is still being assembled.
                    using (DbCommand cmd = DBHelpers.GetCommand(conn, CommandType.Text))
                    {
                        string sql = null;
                        switch (reportID)
                        {
                            case BuiltInReportID.SampleHistory:
                                sql = HistorySelect + "WHERE history.samplenumber=@SearchText";
                                break;
                            case BuiltInReportID.BatchHistory:
                                sql = HistorySelect + "WHERE history.batchnumber=@SearchText";
                                break;
                            case BuiltInReportID.ProjectHistory:
                                // With a filterID above 0 the project title is looked up by ID and
                                // searchText is ignored, e.g. filterID 5 binds @FilterID and
                                // leaves @SearchText unbound.
                                sql = HistorySelect + (filterID > 0 ? "WHERE history.project=(SELECT projecttitle FROM projects WHERE ID=@FilterID)" : "WHERE history.project=@SearchText");
                                break;
                            case BuiltInReportID.TechnicianHistory:
                                // Same choice as the project report, with the user name looked up
                                // in users.
                                sql = HistorySelect + (filterID > 0 ? "WHERE history.username=(SELECT username FROM users WHERE ID=@FilterID)" : "WHERE history.username=@SearchText");
                                break;
                            case BuiltInReportID.SamplesBookedOut:
                                sql = StatusColumns + SamplesFrom + "WHERE samples.bookinout=@BookedOut ORDER BY samples.samplenumber";
                                // The booking status enum is stored as a byte, so its value is
                                // cast before binding.
                                DBHelpers.AddParameterWithValue(cmd, "@BookedOut", (byte)SampleBookingStatus.Out, DbType.Byte);
                                break;
                            case BuiltInReportID.RetiredSamples:
                                sql = StatusColumns + SamplesFrom + "WHERE samples.retired=@Flag ORDER BY samples.samplenumber";
                                // Retired and disposed reports use the same @Flag name with the
                                // value true.
                                DBHelpers.AddParameterWithValue(cmd, "@Flag", true, DbType.Boolean);
                                break;
                            case BuiltInReportID.DisposedSamples:
                                sql = StatusColumns + SamplesFrom + "WHERE samples.disposed=@Flag ORDER BY samples.samplenumber";
                                DBHelpers.AddParameterWithValue(cmd, "@Flag", true, DbType.Boolean);
                                break;
                            case BuiltInReportID.SublocationStatus:
                                // Every occupied sub-location of the samples still in store, box by box.
                                sql = "SELECT locations.longlocation, samples.sublocation, samples.samplenumber, projects.projecttitle, samples.batchnumber, samples.sampletype" + SamplesFrom +
                                      "WHERE samples.sublocation IS NOT NULL AND samples.sublocation<>@Empty AND samples.disposed=@Flag ORDER BY locations.longlocation, samples.sublocation";
                                // Rows with a NULL or empty sub-location are both excluded, and
                                // only samples not disposed are kept.
                                DBHelpers.AddParameterWithValue(cmd, "@Empty", string.Empty, DbType.String);
                                DBHelpers.AddParameterWithValue(cmd, "@Flag", false, DbType.Boolean);
                                break;
                            case BuiltInReportID.ExportBatch:
                                sql = ExportColumns + SamplesFrom + "WHERE samples.batchnumber=@SearchText ORDER BY samples.samplenumber";
                                break;
                            case BuiltInReportID.ExportProject:
                                // A filterID above 0 filters on the project ID column directly
                                // rather than on the title.
                                sql = ExportColumns + SamplesFrom + (filterID > 0 ? "WHERE samples.projectid=@FilterID" : "WHERE projects.projecttitle=@SearchText") + " ORDER BY samples.samplenumber";
                                break;
                            // An unknown report returns before any query runs, giving an empty
                            // table, not null.
                            default:
                                return new DataTable();
                        }

                        // Only the four history cases begin with HistorySelect, so the date filter
                        // and ordering are never added to sample reports.
                        if (sql.StartsWith(HistorySelect))
                        {
                            if (dateFrom.HasValue)
                            {
                                sql += " AND history.datetime>=@DateFrom";
                                DBHelpers.AddParameterWithValue(cmd, "@DateFrom", dateFrom.Value, DbType.DateTime);
                            }
                            if (dateTo.HasValue)
                            {
                                // dateTo is exclusive, so each bound is optional: dateFrom alone
                                // gives only the >= condition, neither gives the whole history.
                                sql += " AND history.datetime<@DateTo";
                                DBHelpers.AddParameterWithValue(cmd, "@DateTo", dateTo.Value, DbType.DateTime);
                            }
                            // Appended after the date conditions because the history cases carry
                            // no ORDER BY of their own; ID orders rows with equal times.
                            sql += " ORDER BY history.datetime, history.ID";
                        }
                        // A null searchText is bound as DBNull, so the equality test matches no
                        // row.
                        if (sql.Contains("@SearchText"))
                            DBHelpers.AddParameterWithValue(cmd, "@SearchText", (object)searchText ?? DBNull.Value, DbType.String);
                        // Bound only when the SQL chose the ID branch, so searchText and filterID
                        // are never both used.
                        if (sql.Contains("@FilterID"))
                            DBHelpers.AddParameterWithValue(cmd, "@FilterID", filterID, DbType.Int32);
                        // Set last, after every clause has been appended to sql.
                        cmd.CommandText = sql;

                        // Only the first table of the returned set is used, as each report runs a
                        // single SELECT.
                        dt = DBHelpers.GetDataSet(cmd).Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LogsDA.WriteErrorLog(ex, "ReportDA.GetDataSource(reportID)");
                // Any error, including one in building the SQL, is logged and gives null.
                dt = null;
            }
            return dt;
        }
    }
}
