/*
 * Lists audits of the chosen status in the upper grid and, for the selected audit, its
 * per-location sample details in the lower grid. Load builds both grids' columns, binds the status
 * combo and fills the audit list, with Loading set so that combo change events raised during setup
 * do not trigger extra refills. Selecting an audit row reloads that audit by ID into CurrentAudit,
 * rebuilds the location combo and then refills the details, which are filtered by the chosen
 * location and the "Exceptions only" box. CurrentAudit is the shared state read by the detail
 * fill, Print and Close, and is cleared whenever no single audit is selected.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using IxreRio.BL;
using IxreRio.BO;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
    public partial class frmAudits : System.Windows.Forms.Form
    {
        public frmAudits()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private Audit _currentAudit;
        public Audit CurrentAudit
        {
            get { return _currentAudit; }
            set { _currentAudit = value; }
        }

        private AuditStatus _showStatus;
        public AuditStatus ShowStatus
        {
            get { return _showStatus; }
            set { _showStatus = value; }
        }
        
        /// <summary>
        /// True only while frmAudits_Load runs; the status and location change handlers skip their
        /// refills while it is set, because Load fills the audit list itself.
        /// </summary>
        private bool Loading { get; set; }

        private void frmAudits_Load(object sender, System.EventArgs e)
        {
            Forms.Set(this);
            Loading = true;
            
            //Fill Grid Headings and formatting
            grdAudits.Cols.Count = 9;
            grdAudits.Cols[1].Caption = "Audit ID";
            grdAudits.Cols[2].Caption = Translator.GetString("DESCRIPTION", "Description");
            grdAudits.Cols[3].Caption = Translator.GetString("LOCATION", "Location");
            grdAudits.Cols[4].Caption = Translator.GetString("SUBLOCATIONS", "Sub-locations");
            grdAudits.Cols[5].Caption = Translator.GetString("LOCK_SAMPLES", "Lock Samples");
            grdAudits.Cols[6].Caption = Translator.GetString("STATUS", "Status");
            grdAudits.Cols[7].Caption = Translator.GetString("OPENED_DATETIME", "Opened date/time");
            grdAudits.Cols[8].Caption = Translator.GetString("CLOSED_DATETIME", "Closed date/time");
            grdAudits.Cols[1].Visible = false;
            grdAudits.Cols[4].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            grdAudits.Cols[5].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            // Typing the Sub-locations and Lock Samples columns as Boolean makes the grid show
            // them as check boxes rather than text.
            grdAudits.Cols[4].DataType = Type.GetType("System.Boolean");
            grdAudits.Cols[5].DataType = Type.GetType("System.Boolean");
            grdAudits.AutoSizeCols();
            
            //Fill Grid Headings and formatting
            grdDetails.Cols.Count = 11;
            grdDetails.Cols[1].Caption = "Detail ID";
            grdDetails.Cols[2].Caption = "Sample ID";
            grdDetails.Cols[3].Caption = Translator.GetString("SYSTEM_LOCATION", "System location");
            grdDetails.Cols[4].Caption = Translator.GetString("SYSTEM_SUBLOCATION", "System sub-location");
            grdDetails.Cols[5].Caption = Translator.GetString("SAMPLE_NUMBER", "Sample number");
            grdDetails.Cols[6].Caption = Translator.GetString("ACTUAL_LOCATION", "Actual location");
            grdDetails.Cols[7].Caption = Translator.GetString("SCANNED_DATETIME", "Scanned date/time");
            grdDetails.Cols[8].Caption = Translator.GetString("USERNAME", "User name");
            grdDetails.Cols[9].Caption = Translator.GetString("STATUS", "Status");
            grdDetails.Cols[10].Caption = Translator.GetString("EXCEPTION_DETAILS", "Exception details");
            grdDetails.Cols[1].Visible = false;
            grdDetails.Cols[2].Visible = false;
            grdDetails.Cols[5].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            grdDetails.Styles.Add("NoException").ForeColor = System.Drawing.Color.DarkGreen;
            grdDetails.Styles.Add("HasException").ForeColor = System.Drawing.Color.Red;
            grdDetails.AutoSizeCols();
            
            //Populate audit status combo
            var statusItems = new[]
            {
                new { ID = (int) AuditStatus.Open, Name = Translator.GetString("OPEN_AUDITS", "Open audits") }, 
                new { ID = (int) AuditStatus.Closed, Name = Translator.GetString("CLOSED_AUDITS", "Closed audits") }, 
            };
            // Each item's ID is the enum value cast to int, so SelectedValue is an int that
            // FillAuditList and grdAudits_SelChanged cast back to AuditStatus. Setting
            // SelectedValue to Open raises SelectedIndexChanged, which is ignored because Loading
            // is still true.
            tscShow.ComboBox.DataSource = statusItems;
            tscShow.ComboBox.DisplayMember = "Name";
            tscShow.ComboBox.ValueMember = "ID";
            tscShow.ComboBox.SelectedValue = (int) AuditStatus.Open;
            
            FillAuditList();

            Translate();
            Loading = false;
        }

        private void Translate()
        {
            // The designer captions are already English, so no lookups are needed for en-GB.
            if (Translator.CurrentCulture == "en-GB")
                return;
            lblTitle.Translate("AUDIT_MANAGER");
            tsbAddNew.Translate("ADD_NEW");
            tsbClose.Translate("CLOSE_AUDIT");
            tsbPrint.Translate("PRINT");
            tslShow.Translate("SHOW");
            lblAudits.Translate("AUDITS");
            lblLocation.Translate("LOCATION", ":");
            chkExceptions.Translate("EXCEPTIONS_ONLY");
            cmdCancel.Translate("CLOSE");
        }

        private void FillAuditList()
        {
            try
            {
                // Setting the count to 1 keeps only the header row, clearing earlier results; each
                // audit then goes into the newly added last row.
                grdAudits.Rows.Count = 1;
                var status = (AuditStatus) tscShow.ComboBox.SelectedValue;
                var audits = AuditManager.GetList(status, null);
                foreach (var audit in audits)
                {
                    grdAudits.Rows.Add();
                    var index = grdAudits.Rows.Count - 1;
                    grdAudits[index, 1] = audit.ID;
                    grdAudits[index, 2] = audit.Description;
                    grdAudits[index, 3] = audit.RootLocation.FullPathNoRoot;
                    grdAudits[index, 4] = audit.IncludeSubLocations;
                    grdAudits[index, 5] = audit.LockSamples;
                    grdAudits[index, 6] = audit.Status.Description();
                    grdAudits[index, 7] = audit.OpenedDateTime;
                    grdAudits[index, 8] = audit.ClosedDateTime;
                }
                grdAudits.AutoSizeCols();
                // Row 1 is the first data row. Close is enabled only while the Open view is shown;
                // Print is enabled later by grdAudits_SelChanged. With no audits both buttons are
                // disabled and CurrentAudit is cleared.
                if (audits.Count > 0)
                {
                    CurrentAudit = audits[0];
                    grdAudits.Rows[1].Selected = true;
                    tsbClose.Enabled = (status == AuditStatus.Open);
                }
                else
                {
                    CurrentAudit = null;
                    tsbPrint.Enabled = false;
                    tsbClose.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmAudits.FillAuditList()");
            }
        }

        private void FillLocationCombo()
        {
            // The first entry is a placeholder with ID 0 meaning all locations, which
            // FillDetailList treats as no filter. Callers must ensure CurrentAudit is not null.
            // Setting SelectedIndex to 0 resets the filter and can raise SelectedIndexChanged,
            // which refills the details when not loading.
            var locations = new LocationList {new Location(0, "(" + Translator.GetString("ALL", "All") + ")")};
            locations.AddRange(CurrentAudit.Locations);
            cboLocation.DataSource = locations;
            cboLocation.DisplayMember = "FullPathNoRoot";
            cboLocation.ValueMember = "ID";
            cboLocation.SelectedIndex = 0;
        }
        
        private void FillDetailList()
        {
            // While the combo is being bound, DataSource is set before ValueMember, so
            // SelectedValue can briefly be the Location object rather than its int ID; this exit
            // waits until the binding is complete and the value can be cast.
            if (cboLocation.SelectedValue == null || cboLocation.SelectedValue is Location)
                return;
            // The grid is cleared before the audit check so that with no audit it stays empty and
            // the label shows the selection prompt.
            grdDetails.Rows.Count = 1;
            if (CurrentAudit == null)
            {
                lblDetails.Translate("DETAILS_SELECT");
                return;
            }
            lblDetails.Text = Translator.GetString("DETAILS_AUDIT", "Details: {0}", CurrentAudit.Description);
            foreach (var location in CurrentAudit.Locations)
            {
                // Example: with the combo on a location whose ID is 12, only that location's rows
                // are added; with the "(All)" entry (ID 0) every location of the audit is shown.
                var selectedLocationID = (int) (cboLocation.SelectedValue);
                if (selectedLocationID != 0 && location.ID != selectedLocationID)
                    continue;
                // A location with no details gets a single placeholder row with zero IDs, status
                // NotAuditedNoSamples and exception NotTested. This branch does not check the
                // "Exceptions only" box, so the row appears either way.
                if (location.AuditDetails.Count == 0)
                {
                    grdDetails.Rows.Add();
                    var newIndex = grdDetails.Rows.Count - 1;
                    grdDetails[newIndex, 1] = 0;
                    grdDetails[newIndex, 2] = 0;
                    grdDetails[newIndex, 3] = location.FullPathNoRoot;
                    grdDetails[newIndex, 5] = Translator.GetString("NO_AUDIT_SAMPLES_SYSTEM", "(System shows no samples in audit location)");
                    grdDetails[newIndex, 9] = AuditDetailStatus.NotAuditedNoSamples.Description();
                    grdDetails[newIndex, 10] = AuditException.NotTested.Description();
                }
                else
                {
                    foreach (var detail in location.AuditDetails)
                    {
                        // None (no exception) is not counted as an exception: such rows are hidden by
                        // "Exceptions only" and coloured green, while rows with NotTested keep the
                        // default style.
                        var hasException = (detail.Exception != AuditException.NotTested && detail.Exception != AuditException.None);
                        if (chkExceptions.Checked == false || hasException) //Only if exceptions only checkbox is unchecked or there is an exception
                        {
                            grdDetails.Rows.Add();
                            var index = grdDetails.Rows.Count - 1;
                            grdDetails[index, 1] = detail.ID;
                            grdDetails[index, 2] = detail.Sample.ID;
                            // When the system location is missing, the location and sub-location
                            // cells stay empty.
                            if (detail.SystemLocation != null) 
                            {
                                grdDetails[index, 3] = detail.SystemLocation.FullPathNoRoot;
                                grdDetails[index, 4] = detail.SystemSublocation;
                            }
                            grdDetails[index, 5] = detail.Sample.Number;
                            // Samples with no actual location leave that cell blank.
                            if (detail.ActualLocation != null) 
                                grdDetails[index, 6] = detail.ActualLocation.FullPathNoRoot;
                            grdDetails[index, 7] = detail.ScannedDateTime;
                            grdDetails[index, 8] = detail.ScannedUserName;
                            grdDetails[index, 9] = detail.Status.Description();
                            grdDetails[index, 10] = detail.Exception.Description();
                            if (hasException)
                                grdDetails.Rows[index].Style = grdDetails.Styles["HasException"];
                            else if (detail.Exception == AuditException.None)
                                grdDetails.Rows[index].Style = grdDetails.Styles["NoException"];
                        }
                    }
                }
            }
            grdDetails.AutoSizeCols();
        }

        /// <summary>
        /// After a new audit is saved, the list is reloaded, which selects its first audit; the
        /// location combo is then rebuilt for that audit, and resetting its selection refreshes the
        /// details.
        /// </summary>
        private void tsbAddNew_Click(object sender, EventArgs e)
        {
            using (var frm = new frmAudit())
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    FillAuditList();
                    if (CurrentAudit != null)
                        FillLocationCombo();
                }
            }
        }

        /// <summary>
        /// Rebuilds the detail grid using the current location and exceptions filters.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            FillDetailList();
        }

        private void tsbProcess_Click(object sender, EventArgs e)
        {
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            if (CurrentAudit == null)
                return;
            // Nothing is closed unless the user answers Yes.
            if (Messaging.ShowYesNo(Translator.GetString("CONFIRM_CLOSE_AUDIT", "Are you sure you want to close the selected audit?"), "Close Audit", null, "CLOSE_AUDIT", null, null, null, null, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // The return value is treated as a count of affected rows; the list is reloaded under
            // the current status view only when at least one row changed.
            var rows = AuditManager.Close(CurrentAudit);
            if (rows > 0)
                FillAuditList();
        }

        private void tsbPrint_Click(object sender, System.EventArgs e)
        {
            if (CurrentAudit == null)
                return;
            // The title combines the description, status and opening time, formatted with the "g"
            // pattern (short date and short time) in the current UI culture.
            var title = Translator.GetString("AUDIT_RESULTS", "Audit Results for audit {0}", CurrentAudit.Description);
            title += ", Status: " + CurrentAudit.Status.Description();
            title += ", Created: " + CurrentAudit.OpenedDateTime.ToString("g", System.Threading.Thread.CurrentThread.CurrentUICulture); 
            // The closing time is added only for closed audits that actually have a
            // ClosedDateTime, because the value is nullable and must be cast before formatting.
            if (CurrentAudit.Status == AuditStatus.Closed)
                if (CurrentAudit.ClosedDateTime != null)
                    title += ", Closed: " + ((DateTime)CurrentAudit.ClosedDateTime).ToString("g", System.Threading.Thread.CurrentThread.CurrentUICulture);
            // The detail grid is printed as currently shown, so the location and "Exceptions only"
            // filters also apply to the printout.
            Common.PrintGrid(grdDetails, title);
        }

        private void grdAudits_SelChanged(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            var fill = grdAudits.Rows.Count > 0;
            var status = (AuditStatus) tscShow.ComboBox.SelectedValue;
            // Close stays available only while the Open view is shown; Print depends only on the
            // check above.
            tsbClose.Enabled = fill && (status == AuditStatus.Open);
            tsbPrint.Enabled = fill;
            if (fill)
            {
                // Only a single selected row identifies an audit; any other selection clears
                // CurrentAudit, and the detail fill then shows the selection prompt.
                if (grdAudits.Rows.Selected.Count == 1)
                {
                    // The audit is loaded again by the hidden ID in column 1 rather than taken
                    // from the list, and the location combo is rebuilt for it, which resets the
                    // filter to "(All)".
                    var id = Convert.ToInt32(grdAudits[grdAudits.Rows.Selected[0].Index, 1]);
                    CurrentAudit = AuditManager.GetSingle(id);
                    FillLocationCombo();
                }
                else
                    CurrentAudit = null;
                // Called directly as well, because rebuilding the combo may not change its
                // selected index and so may not raise the refresh on its own.
                FillDetailList();
            }
        }

        private void tscShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During Load, setting the initial status raises this event; Load fills the list
            // itself afterwards.
            if (!Loading)
                FillAuditList();
        }

        private void cboLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            FillDetailList();
        }

        /// <summary>
        /// There is no Loading check here; any change of the box rebuilds the details with the new
        /// filter.
        /// </summary>
        private void chkExceptions_CheckedChanged(object sender, EventArgs e)
        {
            FillDetailList();
        }
    }
}
