/*
 * Handles the main window's user events: running built-in reports either as a modal preview or as
 * an Excel export, switching between location, search and alert views, and reloading the sample
 * grid when filters, the location tree or timers signal a change. Several handlers check the
 * form's Loading flag and the current Mode before calling the shared fill routines such as
 * FillGrid, FillAlertGrid and FillGridView. Two timers poll the managers: one compares location
 * names and lock strings to reveal notification buttons, the other checks alerts and messages.
 * Exports go through the separate grid grdExport, whose columns are recaptioned through the
 * Translator before saving.
 */
#region Using
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;

using Gnosis.Globalizer;

using C1.Win.C1Ribbon;
using C1.Win.C1FlexGrid;
using IxreRio.BO;
using IxreRio.BL;
#endregion

namespace IxreRio.UI
{
    public partial class frmMain : C1RibbonForm
    {
        /// <summary>
        /// Checks that a report printer is configured, reads the chosen report from the ribbon
        /// combo's Tag and gathers the filter it needs; the two export reports branch to
        /// ExportReport and return, and every other report opens frmReportPreview modally. A
        /// required filter that is empty makes it return without any message.
        /// </summary>
        private void RunReport()
        {
            // This check comes before the report type is read, so even the export reports, which
            // do not print, are blocked when no printer is set.
            if (String.IsNullOrEmpty(Config.ReportPrinter))
            {
                Messaging.ShowExclamation("Report printer is not specified in User Preferences.", "Reports", "REPORT_PRINTER_UNSPECIFIED", "REPORTS", null, null, null, null);
                return;
            }

            // The finally block restores the cursor, so the early returns inside the switch still
            // reset it.
            Cursor = Cursors.WaitCursor;
            try
            {
                String filterText = null;
                // filterID is never changed below, so the preview always receives 0.
                Int32 filterID = 0;
                
                // The combo item's Tag must hold a BuiltInReportID; an item without one makes the
                // cast throw, which the catch below reports.
                BuiltInReportID reportID = (BuiltInReportID)rbnCboReportsSelect.SelectedItem.Tag;
                Int32 projectID;

                switch(reportID)
                {
                    case BuiltInReportID.SampleHistory:
                        // The trimmed text is written back to the ribbon box, and whitespace-only
                        // input becomes empty, so the report is skipped.
                        rbnTxtReportsFilter.Text = rbnTxtReportsFilter.Text.Trim();
                        if (String.IsNullOrEmpty(rbnTxtReportsFilter.Text))
                            return;

                        filterText = rbnTxtReportsFilter.Text;
                        break;

                    // These history reports share the combo-based filter; its text, not the
                    // selected item, is passed on.
                    case BuiltInReportID.BatchHistory:
                    case BuiltInReportID.ProjectHistory:
                    case BuiltInReportID.TechnicianHistory:
                        if (String.IsNullOrEmpty(rbnCboReportsFilter.Text))
                            return;

                        filterText = rbnCboReportsFilter.Text;
                        break;

                    // ExportBatch passes only the text, so projectID keeps its default of 0, which
                    // ExportReport reads only for ExportProject.
                    case BuiltInReportID.ExportBatch:
                        if (String.IsNullOrEmpty(rbnCboReportsFilter.Text))
                            return;

                        filterText = rbnCboReportsFilter.Text;
                        ExportReport(reportID, filterText);
                        return;
                    case BuiltInReportID.ExportProject:
                        if (String.IsNullOrEmpty(rbnCboReportsFilter.Text))
                            return;

                        filterText = rbnCboReportsFilter.Text;
                        // For project exports the combo item's Tag must be the project's Int32 ID;
                        // ExportReport uses it to look up the project's user fields.
                        projectID = (Int32)rbnCboReportsFilter.SelectedItem.Tag;
                        ExportReport(reportID, filterText, projectID);
                        return;
                }

                // Reports not listed in the switch reach the preview with a null filter text.
                frmReportPreview frm = new frmReportPreview();
                frm.ReportID = reportID;
                frm.SearchText = filterText;
                frm.FilterID = filterID;
                frm.DateFrom = rbnDtpReportsDateFrom.Value.Date;
                // DateTo is moved to midnight after the chosen day, e.g. choosing the 5th gives
                // 00:00 on the 6th, so times during the 5th fall before it.
                frm.DateTo = rbnDtpReportsDateTo.Value.Date.AddDays(1);
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmMain.RunReport()");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fetches the export table, stops with a message when permission is denied or no rows
        /// exist, asks for a file name, binds the table to grdExport, recaptions its columns and,
        /// for project exports, shows only the user fields in use before saving to Excel. It has no
        /// catch of its own, so exceptions reach RunReport's catch.
        /// </summary>
        private void ExportReport(BuiltInReportID reportID, String searchText, Int32 projectID = 0)
        {
            Boolean dataFound = false;
            Boolean permissionDenied = false;

            // Only reportID and searchText vary here; the numeric filter is 0 and both date
            // arguments are null.
            DataTable source = ReportManager.GetDataSource(reportID, searchText, 0, null, null, out dataFound, out permissionDenied);

            // Permission is tested before dataFound, so a denied request reports the denial rather
            // than an empty result.
            if(permissionDenied == true)
            {
                Messaging.ShowInformation("Permission denied for the selected report and criteria.", "Reports");
                return;
            }

            if (dataFound == false)
            {
                Messaging.ShowInformation("There are no records for the selected report and criteria.", "Reports");
                return;
            }

            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.Title = "Export Samples to Excel";
            sdlg.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            // The dialog result is not read; a cancelled dialog leaves FileName empty and the next
            // check ends the export.
            sdlg.ShowDialog();
            if (String.IsNullOrEmpty(sdlg.FileName))
                return;

            grdExport.DataSource = source;
            // These column names must match the columns of the table returned for both export
            // reports.
            grdExport.Cols["samplenumber"].Caption = Translator.GetString("SAMPLE_NUMBER", "Sample number");
            grdExport.Cols["longlocation"].Caption = Translator.GetString("LOCATION", "Location");
            grdExport.Cols["sublocation"].Caption = Translator.GetString("SUBLOCATION", "Sub-location");
            grdExport.Cols["projecttitle"].Caption = Translator.GetString("PROJECT", "Project");
            grdExport.Cols["sampletype"].Caption = Translator.GetString("SAMPLE_TYPE", "Sample type");
            grdExport.Cols["batchnumber"].Caption = Translator.GetString("BATCH_NUMBER", "Batch number");
            grdExport.Cols["externalref"].Caption = Translator.GetString("EXTERNAL_REF", "External ref");
            grdExport.Cols["mass"].Caption = Translator.GetString("AMOUNT", "Amount");
            grdExport.Cols["measurement"].Caption = Translator.GetString("AMOUNT_UNIT", "Unit of measurement");
            grdExport.Cols["reagent"].Caption = Translator.GetString("REAGENT", "Reagent");
            grdExport.Cols["introdatetime"].Caption = Translator.GetString("INTRO_DATE", "Introduction date/time");
            grdExport.Cols["bookinouttext"].Caption = Translator.GetString("BOOKED_IN_OUT", "Booking status");
            grdExport.Cols["lastbookout"].Caption = Translator.GetString("LAST_BOOK_OUT", "Last book out");
            grdExport.Cols["lastbookin"].Caption = Translator.GetString("LAST_BOOK_IN", "Last book in");
            grdExport.Cols["notes"].Caption = Translator.GetString("NOTES", "Notes");
            grdExport.Cols["parent"].Caption = Translator.GetString("PARENT", "Parent");
            grdExport.Cols["retired"].Caption = Translator.GetString("RETIRED", "Retired");
            grdExport.Cols["disposed"].Caption = Translator.GetString("DISPOSED", "Disposed");

            if (reportID == BuiltInReportID.ExportProject)
            {
                Project project = IxreRio.BL.ProjectManager.GetSingle(projectID);

                // Maps indexes 0 to 19 onto columns user01 to user20, e.g. uf = 0 gives "user01"
                // and uf = 19 gives "user20"; the project must supply 20 UserFields entries.
                // Fields not in use are hidden and used ones take the project's display name.
                for (Int32 uf = 0; uf < 20; uf++)
                {
                    String ufCode = "user" + (uf + 1).ToString("00");
                    grdExport.Cols[ufCode].Visible = project.UserFields[uf].UserFieldInUse;
                    if (project.UserFields[uf].UserFieldInUse)
                        grdExport.Cols[ufCode].Caption = project.UserFields[uf].DisplayName;
                }
            }

            // IncludeFixedCells writes the fixed header row as well, so the captions set above
            // become the headings in the file.
            grdExport.SaveExcel(sdlg.FileName, "Dalritro Export", FileFlags.IncludeFixedCells);
            if(File.Exists(sdlg.FileName))
                Messaging.ShowInformation("Export file was successfully created.", "Export Report");
            else
                Messaging.ShowExclamation("There was a problem creating the export file.", "Export Report");
        }



        /// <summary>
        /// Maps the cboShow value to a view: "L" locations, "S" search, "A" alerts, then sets the
        /// colour legend. Any other value leaves Mode unchanged but still gets the two-entry
        /// legend.
        /// </summary>
        private void cboShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboShow.SelectedValue.ToString())
            {
                case "L":
                    Mode = ViewMode.Locations;
                    ShowLocations();
                    break;
                case "S":
                    Mode = ViewMode.Search;
                    ShowSearch();
                    lblLocation.Text = Translator.GetString("SEARCH_RESULTS", "Search Results");
                    break;
                case "A":
                    Mode = ViewMode.Alerts;
                    ShowAlerts();
                    lblLocation.Text = Translator.GetString("ALERT_STATUS", "Alert Status");
                    break;
            }

            // The alert view uses three legend entries (OK, alert, unknown); every other view uses
            // two and hides the third.
            if (cboShow.SelectedValue.ToString() == "A")
            {
                lblLegend1.Text = Translator.GetString("OK", "OK");
                lblLegend2.Text = Translator.GetString("ALERT", "Alert");
                lblLegend3.Text = Translator.GetString("UNKNOWN", "Unknown");
                lblLegendCol1.BackColor = Color.FromArgb(192, 255, 192);
                lblLegendCol2.BackColor = Color.Salmon;
                lblLegend3.Visible = true;
                lblLegendCol3.Visible = true;
            }
            else
            {
                lblLegend1.Text = Translator.GetString("BOOKED_OUT", "Booked out");
                lblLegend2.Text = Translator.GetString("RETIRED", "Retired");
                lblLegendCol1.BackColor = System.Drawing.Color.Bisque;
                lblLegendCol2.BackColor = System.Drawing.Color.Orange;
                lblLegend3.Visible = false;
                lblLegendCol3.Visible = false;
            }
        }

        private void cboProjectMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // While Loading is set the project change is ignored, although the cursor still
                // toggles.
                if (Loading == false)
                {
                    // SelectedValue must be the Int32 project ID; the field list is replaced
                    // before FillGrid runs.
                    CurrentListFields = SampleFieldManager.GetDisplayList((Int32)cboProjectMain.SelectedValue);
                    FillGrid();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void cboSearchProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the main project combo there is no Loading check here; it refreshes the
            // sample-type list for the chosen project and does not rerun the search.
            CurrentListFields = SampleFieldManager.GetDisplayList((Int32)cboSearchProject.SelectedValue);
            FillSearchSampleTypeCombo();
        }

        private void treLocations_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {

                // Returning here still passes through finally, so the cursor is reset.
                if (this.Loading == true) return;

                // BoxGridView is cleared on every selection once loading is over, whatever the
                // mode.
                BoxGridView.Clear();
                if (this.Mode == ViewMode.Locations)
                {
                    this.SelectedLocation = this.GetSelectedLocation();

                    // Freezers and shelves get no context menu; every other location type gets
                    // cmsLocations.
                    if (this.SelectedLocation.Type == LocationType.Freezer || this.SelectedLocation.Type == LocationType.Shelf)
                        this.treLocations.ContextMenuStrip = null;
                    else
                        this.treLocations.ContextMenuStrip = this.cmsLocations;

                    // Only a box with sub-locations offers the list/grid toggle, and radList
                    // decides between grdSamples and pnlBox; any other location is forced back to
                    // list view.
                    if (this.SelectedLocation.Type == LocationType.Box && this.SelectedLocation.HasSubLocations == true)
                    {
                        pnlListGrid.Visible = true;
                        RefreshRequired = false;
                        cmdRefreshList.Visible = false;
                        if (radList.Checked == true)
                        {
                            pnlBox.Visible = false;
                            grdSamples.Visible = true;
                        }
                        else
                        {
                            grdSamples.Visible = false;
                            pnlBox.Visible = true;
                        }
                    }
                    else
                    {
                        pnlListGrid.Visible = false;
                        radList.Checked = true;
                        radGrid.Checked = false;
                        pnlBox.Visible = false;
                        grdSamples.Visible = true;
                    }

                    this.FillGrid();
                }
                else if (this.Mode == ViewMode.Alerts)
                {
                    this.FillAlertGrid();
                }
            }

            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void chkRetired_CheckChanged(object sender, EventArgs e)
        {
            if (this.Loading == false)
                this.FillGrid();
        }

        private void chkSubLocations_CheckChanged(object sender, EventArgs e)
        {
            if (this.Loading == false)
                this.FillGrid();
        }

        /// <summary>
        /// Compares the current location names and locked-sample IDs with the stored strings and
        /// only shows the notification buttons on a mismatch; reloading waits for the user to click
        /// them. CurrentLockedIDString is not updated here.
        /// </summary>
        private void tmrRefreshLocations_Tick(object sender, EventArgs e)
        {
            LocationList locations = LocationManager.GetList();
            this.tsbNotifyLocationChanged.Visible = (locations.NameString != this.LocationNames);

            this.NewLockedIDString = SampleManager.GetLockedIDString();
            this.tsbNotifyLocksChanged.Visible = (this.NewLockedIDString != this.CurrentLockedIDString);
        }

        private void grdSamples_SelChanged(object sender, RangeEventArgs e)
        {
            ConfigureMenus();
        }

        private void ExpandAll(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.treLocations.ExpandAll();
        }

        private void radLeftPanel_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmdRunSearch_Click(object sender, EventArgs e)
        {
            // The text is trimmed and lowercased only for the keyword check; txtSearchSql itself
            // is left unchanged. Matching is by substring, so a word such as "updated" or
            // "dropped" also blocks the search, while an empty clause skips the check and runs.
            String whereClause = this.txtSearchSql.Text.Trim().ToLower();

            // Do not allow any sql statement that will update or delete the database.
            if (String.IsNullOrEmpty(whereClause) == false)
            {
                Boolean runSearch = true;
                if (whereClause.Contains("delete")) runSearch = false;
                if (whereClause.Contains("update")) runSearch = false;
                if (whereClause.Contains("insert")) runSearch = false;
                if (whereClause.Contains("create")) runSearch = false;
                if (whereClause.Contains("drop")) runSearch = false;

                if (runSearch == false)
                {
                    Messaging.ShowExclamation("You cannot run SQL searches that contain the keywords Delete, Update, Insert, Create or Drop.", "Search Validation", "CANT_RUN_SEARCH", "SEARCH_VALIDATION");
                    return;
                }
            }

            this.ClearGrid();
            this.FillGrid();
        }

        private void cmdSearchLocation_Click(object sender, EventArgs e)
        {
            Location selectedLocation = Common.GetLocation(LocationSelectorMode.SearchLocation, null, null, null, true);
            // A null result leaves the previous SearchLocation and its text in place.
            if (selectedLocation != null)
            {
                this.SearchLocation = selectedLocation;
                this.txtSearchLocation.Text = this.SearchLocation.FullPath;
            }
        }

        private void cmdSavedSearches_Click(object sender, EventArgs e)
        {
            frmSearches frm = new frmSearches();
            frm.ShowDialog();
            // Only OK copies the saved SQL into the box; the search is not run until the user
            // clicks run.
            if (frm.DialogResult == DialogResult.OK)
                this.txtSearchSql.Text = frm.SelectedSearchSQL;
            frm.Dispose();
        }

        private void tmrMinute_Tick(Object sender, EventArgs e)
        {
            this.CheckAlerts();
            this.CheckMessages();
        }

        private void tsbNotifyDateAlerts_Click(object sender, EventArgs e)
        {
            // Setting the index raises cboShow_SelectedIndexChanged, which switches the view
            // according to the third item's value.
            cboShow.SelectedIndex = 2;
        }

        private void tsbNotifyLocationChanged_Click(object sender, EventArgs e)
        {
            if (treLocations.SelectedNode != null)
            {
                Location selectedLocation = this.GetSelectedLocation();
                if (selectedLocation != null)
                {
                    // Rebuilds the tree, passing the selected location's ID and whether its node
                    // is expanded.
                    FillLocationTree(selectedLocation.ID, this.treLocations.SelectedNode.IsExpanded);
                }
            }
            // The button is hidden even when nothing was selected and the tree was not rebuilt.
            this.tsbNotifyLocationChanged.Visible = false;
        }

        private void tsbNotifyLocksChanged_Click(object sender, EventArgs e)
        {
            // The grid is reloaded, but the lock notification button stays visible.
            this.FillGrid();
        }

        private void tbGridCellSize_ValueChanged(object sender, EventArgs e)
        {
            this.FillGridView();
        }

        private void cmdRefreshList_Click(object sender, EventArgs e)
        {
            // RefreshRequired is cleared before FillGrid.
            this.RefreshRequired = false;
            this.FillGrid();
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose rather than from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
