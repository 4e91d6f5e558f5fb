using System;
using System.Data;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class ReportManager
    {
        /// <summary>
        /// Both out flags start false. For sample history, an unknown sample or a denied project
        /// returns null with hasData false, so callers must check the flags before using the table.
        /// </summary>
        public static DataTable GetDataSource(BuiltInReportID reportID, string searchText, int filterID, DateTime? dateFrom, DateTime? dateTo, out bool hasData, out bool permissionDenied)
        {
            DataTable dt = null;
            hasData = false;
            permissionDenied = false;

            switch (reportID)
            {
                case BuiltInReportID.SampleHistory:
                    BO.Sample sample = SampleDA.GetSingle(searchText);
                    if (sample != null)
                    {
                        // Access is granted only when the sample's project is in the current
                        // user's cached project list.
                        Project p = BO.Config.CurrentUser.Projects.Find(project => { return project.ID == sample.Project.ID; });

                        permissionDenied = p == null;
                        if (!permissionDenied)
                        {
                            dt = ReportDA.GetDataSource(reportID, searchText, filterID, dateFrom, dateTo);
                            // hasData is true only when at least one row comes back.
                            hasData = dt.Rows.Count > 0;
                        }
                    }
                    break;
                default:
                    dt = ReportDA.GetDataSource(reportID, searchText, filterID, dateFrom, dateTo);  
                    hasData = dt.Rows.Count > 0; 
                    break;
            }

            return dt;
        }
    }
}
