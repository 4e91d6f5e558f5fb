/*
 * Handles the main form's ribbon and context-menu commands, mostly by opening a modal dialog and
 * then refreshing whatever that dialog may have changed: the grid, combos, menus, timers or the
 * current user. Dispose, retire batch, dispose batch and un-retire share one sequence.
 * ValidateAction loads the selection and stops on record locks or a declined My Samples warning.
 * SampleManager then previews the outcome, the user confirms, the change is applied, the grid is
 * refilled and a success count is shown. Batch commands widen the selection to every sample with
 * the first selected sample's batch number. The form's Loading flag and Mode view state decide
 * when handlers act and which views are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using IxreRio.BO;
using IxreRio.BL;
using Gnosis.Data;
using Gnosis.Globalizer;
using Gnosis.Encryption;
using Gnosis.Helpers;
using Gnosis.Helpers.Printing;
using static IxreRio.UI.Common;
using Gnosis.Logging;
using C1.Win.C1FlexGrid;
using System.Linq;
using C1.Win.C1Ribbon;
using C1.C1Report;
using System.Threading;
using System.Net.Mail;
using Gnosis.Helpers.Security;
using Gnosis.Helpers.Zip;
using Gnosis.Helpers.Threading;

namespace IxreRio.UI
{
    public partial class frmMain
    {
        #region Sample Menu Procedures

        private void DisposeSamples(System.Object sender, System.EventArgs e)
        {
            SampleList sampleList;

            // ValidateAction has already shown its own message when it returns false, so this
            // handler just stops without saying more.
            if (!ValidateAction(SampleEditAction.Dispose, out sampleList)) return;

            try
            {
                // The IDs are read again from the grid selection instead of from sampleList, so
                // the preview and the disposal both act on exactly the selected rows.
                List<int> ids = GetSelectedSampleIDs();

                SampleList sl;
                // This is a dry run: the result only counts how many of the IDs could be disposed,
                // and nothing changes until SampleManager.Dispose is called further down.
                SampleUpdateResult updateResult = SampleManager.GetDisposeResult(ids, out sl);

                string resMsg = Common.GetUpdateResultMessage(updateResult, "Dispose");

                // With at least one disposable sample, the summary becomes a Yes/No question. With
                // none, it is shown only as information and the handler ends, so the user is never
                // asked to confirm a disposal that would do nothing.
                if (updateResult.SuccessCount > 0)
                {
                    if (Messaging.ShowYesNo(resMsg, "Dispose Samples", null, "DISPOSE_SAMPLES", null, null, 
                        null, null, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                }
                else
                {
                    Messaging.ShowInformation(resMsg, "Dispose Samples", null, "DISPOSE_SAMPLES", null, null, 
                        null, null);

                    return;
                }

                Reason disposeReason = null;

                // Common.GetReason returns null when no reason is chosen, and that cancels the
                // whole disposal. When the setting is off, a null reason is passed to Dispose.
                if (Config.RequireDisposalReason)
                {
                    disposeReason = Common.GetReason(ReasonType.Disposal);

                    if (disposeReason == null) return;
                }

                // The {0} and {1} placeholders are filled with the line-break strings passed in
                // the array below, giving one blank line before the warning and two before the
                // last sentence.
                resMsg = "ARE YOU SURE YOU WANT TO DISPOSE OF THE SELECTED SAMPLES?" +
                    "{0}" + "THIS ACTION IS PERMANENT AND CANNOT BE UNDONE.{1}" +
                    "CLICK NO TO CANCEL.";

                if (Messaging.ShowYesNo(resMsg, "Dispose Samples", "CONFIRM_DISPOSE_FINAL", "DISPOSE_SAMPLES", 
                    new string[]{"\n\r", "\n\r\n\r"}, null, null, null, MessageBoxIcon.Exclamation) == 
                    System.Windows.Forms.DialogResult.No)
                    return;

                // The wait cursor covers only the actual disposal and grid refill. It is reset
                // before the result message, and the finally block resets it again if anything
                // throws.
                Cursor = Cursors.WaitCursor;
                updateResult = SampleManager.Dispose(ids, disposeReason);

                // The grid is refilled only when something changed. A run with zero successes
                // leaves the current rows as they are.
                if (updateResult.SuccessCount > 0)
                {
                    FillGrid();
                }

                Cursor = Cursors.Default;

                // Exactly one success uses the singular text. Any other count, including zero,
                // goes to the plural text with the count substituted, for example "3 samples were
                // successfully disposed."
                if (updateResult.SuccessCount == 1)
                {
                    Messaging.ShowInformation("1 sample was successfully disposed.", "Dispose Samples", 
                        "CONFIRM_DISPOSE_SINGLE", "DISPOSE_SAMPLES", null, null, null, null);
                }
                else
                {
                    Messaging.ShowInformation("{0} samples were successfully disposed.", "Dispose Samples", 
                        "CONFIRM_DISPOSE_MULTI", "DISPOSE_SAMPLES", new string[]{updateResult.SuccessCount.ToString()}, 
                        null, null, null);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }           
        }

        private void ViewHistory(System.Object sender, System.EventArgs e)
        {
            List<int> ids = GetSelectedSampleIDs();
            using (frmSampleHistory sh = new frmSampleHistory())
            {
                // Only the first selected sample's history is shown, even when several rows are
                // selected.
                sh.SampleID = ids[0];
                sh.ShowDialog();
            }
        }

        private void PrintSampleLabels(System.Object sender, System.EventArgs e)
        {
            // The whole selection goes to the label printer as item IDs tagged as sample labels.
            List<int> ids = GetSelectedSampleIDs();

            using (frmLabelPrint frm = new frmLabelPrint())
            {
                frm.LabelType = LabelType.Sample;
                frm.ItemIDs = ids;
                frm.ShowDialog();
            }
        }

        private void rbnBtnSamplesImport_Click(object sender, EventArgs e)
        {
            frmImportSamples frm = new frmImportSamples();
            // A project ID above zero preselects that project in the import dialog. Zero or a
            // negative value opens the dialog with no project set.
            int projectID = Convert.ToInt32(cboProjectMain.SelectedValue);
            if (projectID > 0)
            {
                frm.SelectedProject = ProjectManager.GetSingle(projectID);
            }
            frm.ShowDialog();

            // The grid is refilled after the dialog closes, whatever the outcome, so imported
            // samples appear straight away.
            FillGrid();
            frm.Dispose();
        }
        #endregion
        
        #region Admin Menu Procedures

        #region Messaging

        private void rbnBtnAdminNewMessage_Click(System.Object sender, System.EventArgs e)
        {
            frmMessage f = new frmMessage();
            f.ShowDialog();
        }

        private void rbnBtnAdminMessages_Click(object sender, System.EventArgs e)
        {
            frmMessages f = new frmMessages();
            f.ShowDialog();
            f.Dispose();
        }

        private void rbnBtnExit_Click(System.Object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        private void rbnBtnLogout_Click(System.Object sender , System.EventArgs e)
        {
            LogOut();
        }


        #endregion
        private void rbnCboAdminLanguage_SelectedIndexChanged(System.Object sender , System.EventArgs e)
        {
            // Loading is true while the form itself is filling the language combo, which keeps
            // programmatic selection changes from raising this prompt.
            if (!Loading)
            { 
                if (Messaging.ShowOKCancel("You must restart Dalritro to change the current language.",
                    "Change Current Language", "EXIT_CHANGE_LANG", "CHANGE_LANG", null, null, null, null, 
                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The chosen culture is stored from the selected item's Tag and the
                    // application exits. The new language takes effect only on the next start, as
                    // the prompt says.
                    Gnosis.Globalizer.Translator.CurrentCulture = rbnCboAdminLanguage.SelectedItem.Tag.ToString();
                    System.Windows.Forms.Application.Exit();
                }
                else
                {
                    // On Cancel the combo is refilled. Loading is set around the refill so the
                    // selection changes it raises don't re-enter this handler and prompt again.
                    Loading = true;
                    FillLanguageCombo();
                    Loading = false;
                }
            }
        }
        private void rbnBtnUserPrefs_Click(object sender, EventArgs e)
        {
            using (frmUserPreferences f = new frmUserPreferences())
            { 
                f.ShowDialog();
            }
        }

        private void rbnBtnConfigSettings_Click(System.Object sender, System.EventArgs e)
        {
            using (frmSettings f = new frmSettings())
            {
                f.ShowDialog();
            }

            // The settings dialog may have changed the configuration, so the runtime-error e-mail
            // flag, the timeout timer and the grid are re-applied from Config afterwards.
            RuntimeErrorLog.AutoSendEmail = Config.AutoSendRuntimeErrorEmail;
            SetTimeOutTimer();
            FillGrid();
        }

        private void rbnBtnConfigCompany_Click(System.Object sender, System.EventArgs e)
        {
            frmCompany frm = new frmCompany();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void rbnBtnConfigUsers_Click(System.Object sender, System.EventArgs e)
        {
            frmUsers uf = new frmUsers();
            uf.ShowDialog();

            // The current user is reloaded by user name because the users dialog may have changed
            // that user's rights, and SetMenus then rebuilds the menus from the fresh record.
            Config.CurrentUser = SecurityManager.GetUser(Config.CurrentUser.UserName);
            SetMenus();
        }

        private void rbnBtnConfigProjects_Click(System.Object sender, System.EventArgs e)
        {
            // The main project combo's value is cast directly, while the search combo may have no
            // selection and falls back to 0. These IDs are passed to the refills below so the same
            // projects stay selected.
            int currPID = (int)this.cboProjectMain.SelectedValue;
            int currSearchPID = 0;
            if (this.cboSearchProject.SelectedValue != null)
            {
                currSearchPID = (int)this.cboSearchProject.SelectedValue;
            }

            using (frmProjects f = new frmProjects())
            {
                f.ShowDialog();
            }

            this.FillProjectCombo(currPID);
            this.FillSearchProjectCombo(currSearchPID);

            // CurrentListFields is cleared before FillGrid, the same pair of steps that follows
            // the default column editor, so the grid is rebuilt after project settings may have
            // changed.
            this.CurrentListFields = null;
            this.FillGrid();
        }

        private void rbnBtnConfigSampleTypes_Click(System.Object sender, System.EventArgs e)
        {
            frmSampleTypes frm = new frmSampleTypes();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void rbnBtnConfigMassUnits_Click(System.Object sender, System.EventArgs e)
        {
            frmUnits frm = new frmUnits();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void rbnBtnConfigReasons_Click(System.Object sender, System.EventArgs e)
        {
            frmReasons frm = new frmReasons();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void rbnBtnConfigDefColOrder_Click(System.Object sender, System.EventArgs e)
        {
            //show the project columns editor for the System Default settings
            frmProjectColumns frm = new frmProjectColumns();
            // A Project with ID 0 is handed to the column editor. The grid is then rebuilt, as
            // after the projects dialog.
            frm.Project = new Project(0);
            frm.ShowDialog();

            this.CurrentListFields = null;
            this.FillGrid();
        }

        private void rbnBtnConfigLabelDesigner_Click(System.Object sender, System.EventArgs e)
        {
            frmLabelDesigner frm = new frmLabelDesigner();
            // Show is modeless, so the label designer stays open alongside the main form and this
            // handler returns at once.
            frm.Show();
        }

        private void rbnBtnAdminDateAlerts_Click(System.Object sender, System.EventArgs e)
        {
            using (frmAlerts f = new frmAlerts())
            {
                f.ShowDialog();
            }

            // The alert tree is refilled only when the form is showing the Alerts view, while
            // CheckAlerts runs in every view.
            if (this.Mode == ViewMode.Alerts)
            {
                FillAlertTree(0);
            }

            this.CheckAlerts();
        }


        private void rbnBtnArchiveView_Click(System.Object sender, System.EventArgs e)
        {
            frmArchiveView frm = new frmArchiveView();
            frm.ShowDialog();
        }

        private void rbnBtnArchiveAdd_Click(System.Object sender, System.EventArgs e)
        {
            frmArchiveAdd frm = new frmArchiveAdd();
            frm.ShowDialog();
        }

        private void rbnBtnAdminDBImport_Click(System.Object sender, System.EventArgs e)
        {
            // Both timers are stopped while the import dialog is open so their tick handlers don't
            // run during the import. The finally block turns them back on on every path.
            tmrRefreshLocations.Enabled = false;
            tmrMinute.Enabled = false;
            
            try
            {
                using (frmImportDatabase frm = new frmImportDatabase())
                {
                    frm.ShowDialog();

                    // A successful migration exits the application. Otherwise the project combo,
                    // the location tree (with its first root node selected) and the grid are
                    // reloaded from whatever the database now holds.
                    if (frm.MigrationSuccessful)
                    {
                        Application.Exit();
                    }
                    else
                    {
                        FillProjectCombo(0);
                        FillLocationTree(0, false);
                        treLocations.SelectedNode = treLocations.Nodes[0];
                        FillGrid();
                    }
                }
            }
            finally
            {
                tmrRefreshLocations.Enabled = true;
                tmrMinute.Enabled = true;
            }     
        }
        private void RetireBatch(object sender, EventArgs e)
        {
            SampleList sampleList;

            if (!ValidateAction(SampleEditAction.RetireBatch, out sampleList)) return;

            // sampleList here is already the batch-wide list built by ValidateAction, and its
            // first entry supplies the batch number.
            if (String.IsNullOrEmpty(sampleList[0].BatchNumber))
            {
                Messaging.ShowExclamation("Selected sample does not have a batch number.", "Retire Batch", 
                    "RETIRE_BATCH_NO_BN", "RETIRE_BATCH", null, null, null, null);

                return;
            }

            // The IDs are fetched again by batch number, so the retire acts on every sample in the
            // batch, not only the selected rows.
            List<int> ids = SampleManager.GetIDListByBatchNo(sampleList[0].BatchNumber);

            try
            {
                SampleList sl;
                // Retire follows the dispose pattern: a dry-run count, then a Yes/No prompt or an
                // information message. Unlike disposal, it asks for no reason and has no second
                // confirmation.
                SampleUpdateResult updateResult = SampleManager.GetRetireResult(ids, out sl);

                string resMsg = Common.GetUpdateResultMessage(updateResult, "RetireBatch");

                if (updateResult.SuccessCount > 0)
                {
                    if (Messaging.ShowYesNo(resMsg, "Retire Batch", null, "RETIRE_BATCH", null, null, 
                        null, null, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                }
                else
                {
                    Messaging.ShowInformation(resMsg, "Retire Batch", null, "RETIRE_BATCH", null, null, 
                        null, null);

                    return;
                }

                Cursor = Cursors.WaitCursor;
                updateResult = SampleManager.Retire(ids);

                if (updateResult.SuccessCount > 0)
                {
                    FillGrid();
                }

                Cursor = Cursors.Default;

                // As in the other commands, a count of exactly one gets the singular message and
                // any other count the plural one with the number filled in.
                if (updateResult.SuccessCount == 1)
                {
                    Messaging.ShowInformation("1 sample from the batch was successfully retired.", "Retire Batch",
                        "CONFIRM_RETIRE_SINGLE", "RETIRE_BATCH", null, null, null, null);
                }
                else
                {
                    Messaging.ShowInformation("{0} samples from the batch were successfully retired.", 
                        "Retire Batch", "CONFIRM_RETIRE_MULTI", "RETIRE_BATCH", 
                        new string[]{updateResult.SuccessCount.ToString()}, null, null, null);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void DisposeBatch(object sender, EventArgs e)
        {
            SampleList sampleList;

            if (!ValidateAction(SampleEditAction.DisposeBatch, out sampleList)) return;

            if (String.IsNullOrEmpty(sampleList[0].BatchNumber))
            {
                Messaging.ShowExclamation("Selected sample does not have a batch number.", "Dispose Batch", 
                    "DISPOSE_BATCH_NO_BN", "DISPOSE_BATCH", null, null, null, null);

                return;
            }

            // All samples in the first selected sample's batch are disposed, for example every row
            // that shares that sample's batch number, even if only one row was selected.
            List<int> ids = SampleManager.GetIDListByBatchNo(sampleList[0].BatchNumber);

            try
            {
                SampleList sl;
                SampleUpdateResult updateResult = SampleManager.GetDisposeResult(ids, out sl);

                string resMsg = Common.GetUpdateResultMessage(updateResult, "DisposeBatch");

                if (updateResult.SuccessCount > 0)
                {
                    if (Messaging.ShowYesNo(resMsg, "Dispose Batch", null, "DISPOSE_BATCH", null, null, 
                        null, null, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) 
                        return;
                }
                else
                {
                    Messaging.ShowInformation(resMsg, "Dispose Batch", null, "DISPOSE_BATCH", null, null, null, null);
                    return;
                }

                Reason disposeReason = null;

                // Here the reason is picked through frmReasonSelect directly. Cancelling it aborts
                // the disposal, and otherwise SelectedReason is passed to Dispose.
                if (Config.RequireDisposalReason)
                {
                    frmReasonSelect frm = new frmReasonSelect();
                    frm.Type = ReasonType.Disposal;
                    frm.ShowDialog();

                    // On Cancel the method returns before frm.Dispose, so the reason form is
                    // disposed only on the other path.
                    if (frm.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;

                    disposeReason = frm.SelectedReason;
                    frm.Dispose();
                }

                // This final warning differs from the single-sample one only in naming the whole
                // batch. The placeholders are filled with the same line-break strings.
                resMsg = "ARE YOU SURE YOU WANT TO DISPOSE OF ALL THE SAMPLES IN THE SELECTED BATCH?" +
                    "{0}" + "THIS ACTION IS PERMANENT AND CANNOT BE UNDONE.{1}" +
                    "CLICK NO TO CANCEL.";

                if (Messaging.ShowYesNo(resMsg, "Dispose Batch", "CONFIRM_DISPOSE_FINAL_BATCH", 
                    "DISPOSE_BATCH", new string[]{"\n\r", "\n\r\n\r"}, null, null, null, 
                    MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                    return;

                Cursor = Cursors.WaitCursor;
                updateResult = SampleManager.Dispose(ids, disposeReason);

                if (updateResult.SuccessCount > 0)
                {
                    FillGrid();
                }

                Cursor = Cursors.Default;

                if (updateResult.SuccessCount == 1)
                {
                    Messaging.ShowInformation("1 sample was successfully disposed.", "Dispose Batch", 
                        "CONFIRM_DISPOSE_SINGLE", "DISPOSE_BATCH", null, null, null, null);
                }
                else
                {
                    Messaging.ShowInformation("{0} samples were successfully disposed.", "Dispose Batch", 
                        "CONFIRM_DISPOSE_MULTI", "DISPOSE_BATCH", 
                        new string[]{updateResult.SuccessCount.ToString()}, null, null, null);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void UnretireSamples(System.Object sender, System.EventArgs e)
        {
            SampleList sampleList;

            if (!ValidateAction(SampleEditAction.Unretire, out sampleList)) return;

            try
            {
                // Un-retire uses the current grid selection as it is, with no batch widening.
                List<int> ids = GetSelectedSampleIDs();

                SampleList sl;
                // The dry run decides between the Yes/No prompt and the information-only message,
                // just as for disposal, but no reason or final warning follows.
                SampleUpdateResult updateResult = SampleManager.GetUnretireResult(ids, out sl);

                string resMsg = Common.GetUpdateResultMessage(updateResult, "Unretire");

                if (updateResult.SuccessCount > 0)
                {
                    if (Messaging.ShowYesNo(resMsg, "Un-retire Samples", null, "UNRETIRE_SAMPLES", null, 
                        null, null, null, 
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                }
                else
                {
                    Messaging.ShowInformation(resMsg, "Un-retire Samples", null, "UNRETIRE_SAMPLES", null, 
                        null, null, null);
                    return;
                }

                Cursor = Cursors.WaitCursor;
                updateResult = SampleManager.Unretire(ids);

                if (updateResult.SuccessCount > 0)
                {
                    FillGrid();
                }

                Cursor = Cursors.Default;

                if (updateResult.SuccessCount == 1)
                {
                    Messaging.ShowInformation("1 sample was successfully un-retired.", "Un-retire Samples", 
                        "CONFIRM_UNRETIRE_SINGLE", "UNRETIRE_SAMPLES", null, null, null, null);
                }
                else
                {
                    Messaging.ShowInformation("{0} samples were successfully un-retired.", "Un-retire Samples", 
                        "CONFIRM_UNRETIRE_MULTI", "UNRETIRE_SAMPLES", 
                        new string[]{updateResult.SuccessCount.ToString()}, null, null, null);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ViewMessages(System.Object sender, System.EventArgs e)
        {
            frmMessages frm = new frmMessages();
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region Help Menu Procedures

        private void rbnBtnHelp_Click(System.Object sender, System.EventArgs e)
        {
            frmHelp frm = new frmHelp();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void rbnBtnHelpAbout_Click(System.Object sender, System.EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        #endregion

        #region Dalritro Menu Procedures

        private void rbnBtnDalritroRunSQL_Click(System.Object sender, System.EventArgs e)
        {
            frmRunSQL f = new frmRunSQL();
            f.ShowDialog();

            this.FillGrid();
        }

        private void rbnBtnDalritroChangePW_Click(System.Object sender, System.EventArgs e)
        {
            frmChangePassword frm = new frmChangePassword();
            frm.DalritroAdmin = true;
            frm.ShowDialog();
        }

        private void rbnBtnAdminThrowException_Click(object sender, EventArgs e)
        {
            try
            {
                // A bare exception is thrown and caught at once so that Messaging.ShowRuntimeError
                // can be exercised with a real exception object.
                throw new Exception();
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "Test");
            }
        }

        private void rbnBtnMobileAuditMgr_Click(object sender, EventArgs e)
        {
            using (frmAudits frm = new frmAudits())
            {
                frm.ShowDialog();
                // FillGrid runs while the dialog object still exists, right after it closes, so
                // changes made in the audit manager show in the grid.
                this.FillGrid();
            }
        }

        private void rbnBtnOfflineModeMgr_Click(object sender, EventArgs e)
        {
            using (frmOfflineMode frm = new frmOfflineMode())
            {
                frm.ShowDialog();
                this.FillGrid();
            }
        }

        #endregion

        private void Scan(object sender, EventArgs e)
        {
            // The sender is cast to RibbonButton, so this handler works only from ribbon buttons.
            // Its Name chooses the scanning mode.
            RibbonButton b = (RibbonButton)sender;

            ScanningMode sm = ScanningMode.BookIn;

            switch (b.Name)
            {
                case "rbnBtnScanningBookIn":
                    sm = ScanningMode.BookIn;
                    break;
                case "rbnBtnScanningBookOut":
                    sm = ScanningMode.BookOut;
                    break;
                case "rbnBtnScanningMove":
                    sm = ScanningMode.Move;
                    break;
                case "rbnBtnScanningRetire":
                    sm = ScanningMode.Retire;
                    break;
                // Any other button name leaves the initial BookIn mode.
                default:
                    break;
            }

            using (frmScanning frm = new frmScanning())
            {
                frm.Mode = sm;

                frm.ShowDialog();
                frm.Dispose();
            }

            // The grid is refilled after scanning because book-in, book-out, move and retire can
            // all change what the current view shows.
            this.FillGrid();
        }
        
        private void rbnCboReportsSelect_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Every criteria control is first disabled and reset to "(Not required)". Each report
            // case then enables only the controls it uses, so nothing left over from the previous
            // report stays active.
            this.rbnLblReportsCriteria.Enabled = false;
            this.rbnLblReportsDateRange.Enabled = false;
            this.rbnTxtReportsFilter.Enabled = false;
            this.rbnCboReportsFilter.Enabled = false;
            this.rbnDtpReportsDateFrom.Enabled = false;
            this.rbnDtpReportsDateTo.Enabled = false;

            this.rbnTxtReportsFilter.Label = Translator.GetString("NOT_REQUIRED", "(Not required)");
            this.rbnTxtReportsFilter.Text = "";
            this.rbnCboReportsFilter.Label = Translator.GetString("NOT_REQUIRED", "(Not required)");
            this.rbnCboReportsFilter.SelectedIndex = -1;

            this.rbnBtnReportsRun.Enabled = false;

            // The selected item's Tag holds the BuiltInReportID. A report with no case here leaves
            // all criteria disabled, and only the Run button is enabled.
            switch ((BuiltInReportID)rbnCboReportsSelect.SelectedItem.Tag)
            {
                case BuiltInReportID.SampleHistory:
                    // Sample history is filtered by a typed sample number, while the other reports
                    // pick their filter from the combo.
                    rbnTxtReportsFilter.Label = Translator.GetString("SAMPLE_NUMBER", "Sample number") + ":";
                    this.rbnLblReportsCriteria.Enabled = true;
                    this.rbnLblReportsDateRange.Enabled = true;
                    this.rbnTxtReportsFilter.Enabled = true;
                    this.rbnDtpReportsDateFrom.Enabled = true;
                    this.rbnDtpReportsDateTo.Enabled = true;
                    break;
                case BuiltInReportID.BatchHistory:
                // The batch history and batch export reports share one setup: the filter combo is
                // filled with batch numbers, and the date range is enabled as well.
                case BuiltInReportID.ExportBatch:
                    rbnCboReportsFilter.Label = Translator.GetString("BATCH_NUMBER", "Batch number") + ":";
                    this.FillReportsBatchNoCombo();
                    this.rbnLblReportsCriteria.Enabled = true;
                    this.rbnLblReportsDateRange.Enabled = true;
                    this.rbnCboReportsFilter.Enabled = true;
                    this.rbnDtpReportsDateFrom.Enabled = true;
                    this.rbnDtpReportsDateTo.Enabled = true;
                    break;
                case BuiltInReportID.ProjectHistory:
                // The project history and project export reports share one setup that fills the
                // filter combo with projects.
                case BuiltInReportID.ExportProject:
                    rbnCboReportsFilter.Label = Translator.GetString("PROJECT", "Project") + ":";
                    this.FillReportsProjectCombo();
                    this.rbnLblReportsCriteria.Enabled = true;
                    this.rbnLblReportsDateRange.Enabled = true;
                    this.rbnCboReportsFilter.Enabled = true;
                    this.rbnDtpReportsDateFrom.Enabled = true;
                    this.rbnDtpReportsDateTo.Enabled = true;
                    break;
                case BuiltInReportID.TechnicianHistory:
                    rbnCboReportsFilter.Label = Translator.GetString("TECHNICIAN", "Technician") + ":";
                    this.FillReportsUserCombo();
                    this.rbnLblReportsCriteria.Enabled = true;
                    this.rbnLblReportsDateRange.Enabled = true;
                    this.rbnCboReportsFilter.Enabled = true;
                    this.rbnDtpReportsDateFrom.Enabled = true;
                    this.rbnDtpReportsDateTo.Enabled = true;
                    break;
            }

            this.rbnBtnReportsRun.Enabled = true;
        }

        private void rbnBtnReportsRun_Click(object sender, EventArgs e)
        {
            this.RunReport();
        }

        private void rbnBtnImportExport_Click(object sender, EventArgs e)
        {

        }

        private DialogResult MultipleMySamplesWarning()
        {
            // In the Alerts view no warning is given. Ignore is returned rather than Yes, so
            // callers only test for No.
            if (this.Mode == ViewMode.Alerts)
            {
                return DialogResult.Ignore;
            }

            System.Windows.Forms.DialogResult warningResult = DialogResult.Ignore;

            // The prompt appears only when the selected location is My Samples and more than one
            // sample is selected. For example, three selected rows there ask Yes/No, while a
            // single row returns Ignore.
            if (GetSelectedLocation().Type == LocationType.MySamples && GetSelectedSampleIDs().Count > 1)
            {
                warningResult = Messaging.ShowYesNo("You are performing the same action on multiple items within My Samples.{0}Are you sure you want to do this?",
                    "My Samples Warning", "MULTI_MY_WARNING", "MY_SAMPLES_WARNING", new string[] { "\r\n\r\n" }, null, null, null, MessageBoxIcon.Question);
            }

            return warningResult;
        }

        /// <summary>
        /// Loads the selected samples and blocks the action if any are locked. For RetireBatch and
        /// DisposeBatch the list is widened to every sample sharing the first selected sample's
        /// batch number, so a lock on any batch member stops the whole action. Returns false after
        /// showing a message, or when the user answers No to the My Samples warning.
        /// </summary>
        private bool ValidateAction(SampleEditAction action, out SampleList samples)
        {
            List<int> ids = GetSelectedSampleIDs();
            // The IDs come from the current grid selection, and the list is loaded with the lock
            // details the checks below read.
            samples = SampleManager.GetList(ids, false);

            if (action == SampleEditAction.RetireBatch || action == SampleEditAction.DisposeBatch)
            {
                if (String.IsNullOrEmpty(samples[0].BatchNumber))
                {
                    Messaging.ShowExclamation("Please select a sample with a valid batch number.", "Batch Check",
                    "SELECT_VALID_BATCH_NO", "BATCH_CHECK", null, null, null, null);

                    return false;
                }

                samples = SampleManager.GetListByBatchNo(samples[0].BatchNumber);
            }

            if (samples.ContainsLocked)
            {
                // With several samples, the message only says which kinds of lock exist, chosen by
                // whether edit locks, audit locks or both are present.
                if (samples.Count > 1)
                {
                    string[] p = {"\r\n"};

                    // The single & is a bool AND here, so the combined message is shown only when
                    // both kinds of lock occur in the list.
                    if ((samples.ContainsLockedEdit & samples.ContainsLockedAudit))
                    {
                        Messaging.ShowExclamation("The requested operation cannot be completed." +
                        "{0}{0}One or more of the selected samples is locked by another user." +
                        "{0}One or more of the selected samples is locked for auditing.", 
                        "Record Lock Check", "CANT_ACTION_LOCKED_BOTH_MULTI", 
                        "RECORD_LOCK_CHECK", p, null, null, null);
                    }
                    else if (samples.ContainsLockedEdit)
                    {
                        Messaging.ShowExclamation("The requested operation cannot be completed." +
                        "{0}{0}One or more of the selected samples is locked by another user.",
                        "Record Lock Check", "CANT_ACTION_LOCKED_USER_MULTI", 
                        "RECORD_LOCK_CHECK", p, null, null, null);
                    }
                    else if (samples.ContainsLockedAudit)
                    {
                        Messaging.ShowExclamation("The requested operation cannot be completed." +
                        "{0}{0}One or more of the selected samples is locked for auditing.",
                        "Record Lock Check", "CANT_ACTION_LOCKED_AUDIT_MULTI",
                        "RECORD_LOCK_CHECK", p, null, null, null);
                    }
                }
                else
                {
                    // Import goes ahead even when a single selected sample is locked. Every other
                    // action stops below.
                    if (action == SampleEditAction.Import)
                        return true;
                    
                    // For a single locked sample the message names the lock holder. The date and
                    // time use the "d" and "t" formats of the translator's current format
                    // provider.
                    DateTime d = samples[0].LockDateTime.Value;
                    IFormatProvider p = Gnosis.Globalizer.Translator.CurrentFormatProvider;
                    string[] s = {"\r\n", samples[0].LockUser, d.ToString("d", p), d.ToString("t", p)};

                    if (samples.ContainsLockedEdit)
                    {
                        Messaging.ShowExclamation("The requested operation cannot be completed." +
                        "{0}{0}The selected sample was locked for editing by" + "{0}{1} on {2} at {3}.",
                        "Record Lock Check", "CANT_ACTION_LOCKED_USER", "RECORD_LOCK_CHECK", 
                        s, null, null, null);
                    }
                    else if (samples.ContainsLockedAudit)
                    {
                        Messaging.ShowExclamation("The requested operation cannot be completed." +
                        "{0}{0}The selected sample was locked for auditing by" +
                        "{0}{1} on {2} at {3}.", "Record Lock Check", "CANT_ACTION_LOCKED_AUDIT",
                        "RECORD_LOCK_CHECK", s, null, null, null);
                    }
                }

                // Every locked case except the single-sample Import returns false here, after its
                // message.
                return false;
            }

            // Import and Export skip the My Samples warning. For other actions only an explicit No
            // blocks, while Ignore or Yes let the action continue.
            if (action != SampleEditAction.Import && action != SampleEditAction.Export && 
                MultipleMySamplesWarning() == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }

            return true;
        }
#region Locations Context Menu Procedures
        
        private void cmsLocationsExpand_Click(object sender, EventArgs e)
        {
            // The node and all its descendants are expanded, not just one level.
            treLocations.SelectedNode.ExpandAll();
        }

        private void cmsLocationsNewSample_Click(object sender, EventArgs e)
        {
        }
        #endregion
#region Samples Context Menu Procedures
        
        /// <summary>
        /// Add or remove is decided from the menu item's text: the translated add text that
        /// ConfigureMenus sets outside My Samples adds, any other text removes.
        /// </summary>
        private void cmsSamplesAddMy_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Text == Translator.GetString("CMNU_ADD_MY", "Add to My Samples..."))
            {
                AddToMySamples();
            }
            else
            {
                RemoveFromMySamples();
            }
        }

        private void cmsSamplesPrintGrid_Click(object sender, EventArgs e)
        {
            PrintList();
        }
        private void cmsSamplesExportGrid_Click(object sender, EventArgs e)
        {
            frmExportGrid frm = new frmExportGrid();
            frm.ShowDialog();
            
            // Only OK leads to an export. Excel goes through ExportListXL, and any other export
            // type writes CSV with the delimiter and text qualifier chosen in the dialog.
            if (frm.DialogResult == DialogResult.OK)
            {
                if (frm.ExportType == ListExportType.Excel)
                {
                    ExportListXL();
                }
                else
                {
                    this.ExportListCSV(frm.CSVFieldDelimiter, frm.CSVTextQualifier);
                }
            }

            frm.Dispose();
            frm = null;
        }
        #endregion
    }
}
