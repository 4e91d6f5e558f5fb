/*
 * Shows one of a fixed set of built-in reports in a print preview. The caller sets ReportID,
 * SearchText, FilterID and the date range before showing the form. On load, LoadReport picks a
 * definition file, fills its period, filter and company labels, asks ReportManager for the data
 * and binds it to the preview. If the data is refused or empty, or loading throws, a message is
 * shown and the form closes itself.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using IxreRio.BO;
using IxreRio.BL;

using IxreRio.UI;

using Gnosis.Globalizer;
using Dynamite;

using C1.C1Preview;

#endregion

namespace IxreRio.UI
{
    public partial class frmReportPreview : Form
    {
        #region Data Members


        #endregion


        public frmReportPreview()
        {
            InitializeComponent();
        }


        #region Properties

        /// <summary>
        /// Chooses which definition file and which labels LoadReport uses; it is read once, on
        /// load.
        /// </summary>
        public BuiltInReportID ReportID { get; set; }

        /// <summary>
        /// Passed unchanged to ReportManager.GetDataSource along with FilterID; this form does not
        /// interpret either value.
        /// </summary>
        public string SearchText { get; set; }
        public int FilterID { get; set; }

        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }

        #endregion


        #region Event Handlers

        private void frmReportPreview_Load(object sender, EventArgs e)
        {
            Forms.Set(this);
            Translate();

            // No Report
            //
            if (!LoadReport())
            {
                // Closing from Load ends the form before it appears; LoadReport has already told
                // the user why it returned false.
                Close();
            }
        }

        #endregion


        #region Internal Functions

        private void Translate()
        {
            // For en-GB the designer text is kept, so no lookup is made.
            if (Translator.CurrentCulture == "en-GB")
            {
                return;
            }

            Translator.TranslateText("SYSTEM_REPORT", lblTitle);
        }


        /// <summary>
        /// Returns true only when a definition was loaded, data was permitted and found, and the
        /// preview was given a document; each failing path shows its own message first.
        /// </summary>
        private bool LoadReport()
        {
            bool ret = false;

            try
            {
                string reportPath = Config.BuiltInReportsFolder;


                Company company = CompanyManager.Get();

                string companyString = Translator.GetString("COMPANY_NOT_SET", "(Company details have not been set up)");

                if (company != null)
                    companyString = company.AddressString;


                string periodFrom = DateFrom.ToString("d", Translator.CurrentFormatProvider);
                // The printed end date is one day before DateTo, so a DateTo of 1 March appears as
                // 28 February.
                string periodTo = DateTo.AddDays(-1).ToString("d", Translator.CurrentFormatProvider);

                // The English fallback joins the two dates with "to"; the translated string
                // receives them as format arguments.
                string period = Translator.GetString("REPORT_PERIOD", periodFrom + " to " + periodTo, new object[] { periodFrom, periodTo });


                // Each case loads a definition by file path and report name, then fills label
                // fields in that definition. The three sample-list reports share rptSamples.xml
                // and differ only in the filter caption, and SublocationStatus sets neither period
                // nor filter text. An ID not listed keeps the definition from the designer
                // resource.
                switch (ReportID)
                {
                    case BuiltInReportID.SampleHistory: C1Report1.Load(reportPath + "rptSampleHistory.xml", "rptSampleHistory"); C1Report1.Fields["lblPeriod"].Text = period; C1Report1.Fields["lblPeriodPH"].Text = period; break;
                    case BuiltInReportID.BatchHistory: C1Report1.Load(reportPath + "rptBatchHistory.xml", "rptBatchHistory"); C1Report1.Fields["lblPeriod"].Text = period; C1Report1.Fields["lblPeriodPH"].Text = period; break;
                    case BuiltInReportID.ProjectHistory: C1Report1.Load(reportPath + "rptProjectHistory.xml", "rptProjectHistory"); C1Report1.Fields["lblPeriod"].Text = period; C1Report1.Fields["lblPeriodPH"].Text = period; break;
                    case BuiltInReportID.TechnicianHistory: C1Report1.Load(reportPath + "rptTechnicianHistory.xml", "rptTechnicianHistory"); C1Report1.Fields["lblPeriod"].Text = period; C1Report1.Fields["lblPeriodPH"].Text = period; break;
                    case BuiltInReportID.SamplesBookedOut: C1Report1.Load(reportPath + "rptSamples.xml", "rptSamples"); C1Report1.Fields["lblFilter"].Text = "All samples currently booked out".Translate("RPT_SAMPLES_BOOKED_OUT"); C1Report1.Fields["lblFilterPH"].Text = "All samples currently booked out".Translate("RPT_SAMPLES_BOOKED_OUT"); break;
                    case BuiltInReportID.RetiredSamples: C1Report1.Load(reportPath + "rptSamples.xml", "rptSamples"); C1Report1.Fields["lblFilter"].Text = "All retired samples".Translate("RPT_RETIRED_SAMPLES"); C1Report1.Fields["lblFilterPH"].Text = "All retired samples".Translate("RPT_RETIRED_SAMPLES"); break;
                    case BuiltInReportID.DisposedSamples: C1Report1.Load(reportPath + "rptSamples.xml", "rptSamples"); C1Report1.Fields["lblFilter"].Text = "All disposed samples".Translate("RPT_DISPOSED_SAMPLES"); C1Report1.Fields["lblFilterPH"].Text = "All disposed samples".Translate("RPT_DISPOSED_SAMPLES"); break;
                    case BuiltInReportID.SublocationStatus: C1Report1.Load(reportPath + "rptSubLocations.xml", "rptSubLocations"); break;
                }


                // Set after the switch so the value goes onto whichever definition was just
                // loaded.
                C1Report1.Fields["lblCompany"].Text = companyString;


                bool hasRecords = false;
                bool permDenied = false;

                DataTable dt = ReportManager.GetDataSource(ReportID, SearchText, FilterID, DateFrom, DateTo, out hasRecords, out permDenied);


                // Permission is checked first, so a denied request reports denial even when
                // hasRecords is true.
                if (permDenied)
                {
                    Messaging.ShowInformation("Permission denied for the selected report and criteria.", "Reports", "REPORT_PERM_DENIED", "REPORTS");

                    C1Report1.Cancel = true;
                    ret = false;
                }
                else if (!hasRecords)
                {
                    Messaging.ShowInformation("There are no records for the selected report and criteria.", "Reports", "REPORT_NO_RECS", "REPORTS");

                    C1Report1.Cancel = true;
                    ret = false;
                }
                else
                {
                    // The table becomes the report's recordset before the preview is pointed at
                    // the report's document.
                    C1Report1.DataSource.Recordset = dt;
                    ppcReportPreview.Document = C1Report1.Document;
                    ppcReportPreview.Visible = true;
                    ret = true;
                }
            }
            catch (Exception eLoad)
            {
                Messaging.ShowRuntimeError(eLoad, "frmReportPreview.LoadReport()");
                ret = false;
            }

            return ret;
        }
        #endregion
    }
}
