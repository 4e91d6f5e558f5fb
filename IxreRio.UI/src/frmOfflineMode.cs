/*
 * Manages offline mobile transactions. It polls a mobile device through a lazily created
 * MobileManager on a 500 ms timer, enabling upload and download as each status check passes. A
 * download copies the device's transaction file, saves new transactions, refills the grid and then
 * deletes the file from the device. The grid lists stored transactions filtered by processed
 * state, exceptions and date range, and the same rows can be processed or printed. Load raises the
 * Loading flag so that setting default filter values does not trigger refills, fills the grid
 * once, and only then starts the status timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using IxreRio.BO;
using IxreRio.BL;
using Gnosis.Globalizer; // Translator
using Gnosis.Logging;

namespace IxreRio.UI
{
    public partial class frmOfflineMode : Form
    {
        /// <summary>
        /// Created on the first SetStatus call, whether from a timer tick or a download. The
        /// download handlers call DeleteFileFromDevice on it only after DownloadTransactionFile has
        /// run SetStatus, so it is non-null by then.
        /// </summary>
        private MobileManager mm;

        public frmOfflineMode()
        {
            InitializeComponent();
        }

        #region Grid Columns

        /// <summary>
        /// Grid column indexes start at 1. Load sets Cols.Count to 10, so indexes 1 to 9 are valid,
        /// and a new column here also needs that count raised.
        /// </summary>
        private static class Cols
        {
            public const int ID = 1;
            public const int DateTime = 2;
            public const int Sample = 3;
            public const int Action = 4;
            public const int Audit = 5;
            public const int Location = 6;
            public const int SubLocation = 7;
            public const int UserName = 8;
            public const int Exception = 9;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Reset to false at the start of every SetStatus and set true only when every device check
        /// passes.
        /// </summary>
        private bool DeviceReady { get; set; }
        /// <summary>
        /// True only while Load sets defaults, so the date and radio handlers skip the refills that
        /// those assignments would otherwise trigger.
        /// </summary>
        private bool Loading { get; set; }

        #endregion

        #region Event Handlers

        private void frmMobileReceive_Load(object sender, EventArgs e)
        {
            IxreRio.UI.Forms.Set(this);

            this.Loading = true;

            // The column count must be set before the captions, because indexing a column beyond
            // the count would fail.
            this.grdHistory.Cols.Count = 10;
            this.grdHistory.Cols[Cols.ID].Caption = "Transaction ID";
            this.grdHistory.Cols[Cols.DateTime].Caption = Translator.GetString("DATE_TIME","Date/time");
            this.grdHistory.Cols[Cols.Sample].Caption = Translator.GetString("SAMPLE_NUMBER","Sample number");
            this.grdHistory.Cols[Cols.Action].Caption = Translator.GetString("ACTION", "Action");
            this.grdHistory.Cols[Cols.Audit].Caption = Translator.GetString("AUDIT_NAME", "Audit name");
            this.grdHistory.Cols[Cols.Location].Caption = Translator.GetString("LOCATION", "Location");
            this.grdHistory.Cols[Cols.SubLocation].Caption = Translator.GetString("SUBLOCATION", "Sub-location");
            this.grdHistory.Cols[Cols.UserName].Caption = Translator.GetString("USERNAME", "User name");
            this.grdHistory.Cols[Cols.Exception].Caption = Translator.GetString("EXCEPTION", "Exception");
            // The ID column keeps each row's transaction ID in the grid without showing it.
            this.grdHistory.Cols[Cols.ID].Visible = false;
            this.grdHistory.Cols[Cols.Sample].TextAlign = TextAlignEnum.LeftCenter;

            // FillGrid looks these styles up by name to colour processed rows.
            this.grdHistory.Styles.Add("NoException").ForeColor = Color.DarkGreen;
            this.grdHistory.Styles.Add("HasException").ForeColor = Color.Red;

            this.grdHistory.AutoSizeCols();

            // The default range runs from three months before today to today. Both assignments
            // raise ValueChanged, which the Loading flag suppresses.
            this.dtpFrom.Value = DateTime.Today.AddMonths(-3);
            this.dtpTo.Value = DateTime.Today;

            Common.SetLabel(this.lblStatusFile, null, Color.Red);

            this.Translate();
            this.FillGrid();
            this.tmrStatus.Enabled = true;
            
            this.Loading = false;
        }

        private void Translate()
        {
            // For en-GB the English text set in the designer is left as it is.
            if (Translator.CurrentCulture == "en-GB") return;
            this.lblTitle.Translate("OFFLINE_MODE_MANAGER");
            this.gbStatus.Translate("DEVICE_FILE_STATUS");
            this.lblStatusConLbl.Translate("CONNECTION_STATUS");
            this.lblStatusDevLbl.Translate("DEVICE_STATUS");
            this.lblStatusTransLbl.Translate("TRANSACTION_STATUS");
            this.lblStatusFileLbl.Translate("FILE_COPY_STATUS");
            this.gbFilters.Translate("TRANSACTION_FILTERS");
            this.radUnprocessed.Translate("UNPROCESSED");
            this.radProcessed.Translate("PROCESSED");
            this.chkExceptions.Translate("EXCEPTIONS_ONLY");
            this.lblDateFrom.Translate("DATE_FROM");
            this.lblDateTo.Translate("TO");
            this.tsbUpload.Translate("UPLOAD_DATA");
            this.tsbDownload.Translate("DOWNLOAD_DATA");
            this.tsbProcess.Translate("PROCESS_DATA");
            this.tsbPrint.Translate("PRINT");
            this.cmdCancel.Translate("CLOSE");
        }

        /// <summary>
        /// Runs each check in order: RAPI availability, device presence, connection (connecting if
        /// needed), transfer screen, then the transaction file. The first failure sets its label in
        /// red and returns false, leaving later labels blank and the buttons disabled. Upload
        /// becomes enabled as soon as the device is in the transfer screen, even with no
        /// transaction file; download needs the file as well. It returns true only when every check
        /// passes.
        /// </summary>
        private bool SetStatus()
        {
            this.DeviceReady = false;
            if (this.mm == null) this.mm = new MobileManager();

            Common.SetLabel(this.lblStatusCon, null, Color.Red);
            Common.SetLabel(this.lblStatusDev, null, Color.Red);
            Common.SetLabel(this.lblStatusTrans, null, Color.Red);
            this.tsbUpload.Enabled = false;
            this.tsbDownload.Enabled = false;

            // Without RAPI no device call can work, so only the fault label is shown and the
            // status labels stay blank.
            if (!this.mm.RAPIOK)
            {
                this.tslRAPIFault.Visible = true;
                return false;
            }

            if (!this.mm.DevicePresent())
            {
                Common.SetLabel(this.lblStatusCon, "Device not present", Color.Red, "DEVICE_NOT_PRESENT");
                return false;
            }
            Common.SetLabel(this.lblStatusCon, "Device present", Color.DarkGreen, "DEVICE_PRESENT");

            // A device that is present but not connected gets one ConnectDevice attempt per call,
            // so each timer tick retries the connection.
            if (this.mm.DeviceConnected())
                Common.SetLabel(this.lblStatusCon, "Connected", Color.DarkGreen, "CONNECTED");
            else
                if (this.mm.ConnectDevice())
                    Common.SetLabel(this.lblStatusCon, "Connected", Color.DarkGreen, "CONNECTED");
                else
                {
                    Common.SetLabel(this.lblStatusCon, "Device present but connection failed", Color.Red, "DEVICE_PRESENT_CONN_FAILED");
                    return false;
                }

            if (this.mm.DeviceInTransferScreen())
            {
                Common.SetLabel(this.lblStatusDev, "Ready", Color.DarkGreen, "READY");
                this.tsbUpload.Enabled = true;

                if (this.mm.TransactionFileExists())
                {
                    Common.SetLabel(this.lblStatusTrans, "Transaction file present on device. Download is enabled", Color.DarkGreen, "TRANS_FILE_PRESENT");
                    this.tsbDownload.Enabled = true;
                }
                else
                {
                    Common.SetLabel(this.lblStatusTrans, "No transaction file present on device", Color.Red, "TRANS_FILE_NOT_PRESENT");
                    return false;
                }
            }
            else
            {
                Common.SetLabel(this.lblStatusDev, "Not in Transfer screen", Color.Red, "NOT_IN_TFR_SCREEN");
                return false;
            }


            this.DeviceReady = true;
            this.tsbUpload.Enabled = true;
            // Processes pending messages so the updated labels and buttons repaint before
            // returning.
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// Stops the timer so a tick cannot rerun SetStatus in the middle of the copy. The finally
        /// block restarts the timer on every exit, including early returns and exceptions. The
        /// device status is checked again just before the file copy, so a device that has
        /// disconnected since the last tick fails cleanly.
        /// </summary>
        private bool DownloadTransactionFile()
        {
            this.tmrStatus.Enabled = false;

            this.lblStatusFile.Text = null;
            try
            {
                if (!this.SetStatus()) return false;
                if (this.mm.GetFileFromDevice(Config.MobileTransactionFilePath, Config.MobileTransactionFileDownloadPath, true))
                {
                    Common.SetLabel(this.lblStatusFile, "Transaction file successfully downloaded", Color.DarkGreen, "TRANS_FILE_DOWNLOAD_OK");
                    return true;
                }
                else
                {
                    Common.SetLabel(this.lblStatusFile, "Transaction file download failed", Color.Red, "TRANS_FILE_DOWNLOAD_FAILED");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Clears any partial status text before the error dialog is shown.
                this.lblStatusFile.Text = null;
                Messaging.ShowRuntimeError(ex, "frmMobileReceive.DownloadTransactionFile()");
                return false;
            }
            finally
            {
                this.tmrStatus.Enabled = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Rows.Count = 1 keeps only the header row. The filter is Unprocessed unless Processed is
        /// selected, in which case the exceptions box chooses Exceptions over Processed. For
        /// example, Processed plus the box ticked gives Exceptions. The dates are passed for every
        /// filter.
        /// </summary>
        private void FillGrid()
        {
            this.grdHistory.Rows.Count = 1;

            IxreRio.BO.MobileTransactionFilter filter = MobileTransactionFilter.Unprocessed;
            if (this.radProcessed.Checked)
                filter = this.chkExceptions.Checked ? MobileTransactionFilter.Exceptions : MobileTransactionFilter.Processed;

            var tList = MobileManager.GetTransactionList(filter, this.dtpFrom.Value, this.dtpTo.Value);
            // A null list leaves the grid empty, and the toolbar buttons and date panel keep their
            // previous state because the later lines are skipped.
            if (tList == null) return;

            foreach (var tr in tList)
            {
                this.grdHistory.Rows.Add();
                // Rows.Add appends the row at the end, so the new row's index is Count - 1.
                int row = this.grdHistory.Rows.Count - 1;
                this.grdHistory[row, Cols.ID] = tr.ID;
                this.grdHistory[row, Cols.DateTime] = tr.DateTimeStamp.ToString("g", Translator.CurrentFormatProvider);
                this.grdHistory[row, Cols.Sample] = tr.Sample.Number;
                this.grdHistory[row, Cols.Action] = tr.Type.Description();
                // Audit and Location may be null, and their cells then stay empty.
                if (tr.Audit != null) this.grdHistory[row, Cols.Audit] = tr.Audit.Description;
                if (tr.Location != null) this.grdHistory[row, Cols.Location] = tr.Location.FullPath;
                this.grdHistory[row, Cols.SubLocation] = tr.SubLocationXY;
                this.grdHistory[row, Cols.UserName] = tr.UserName;
                this.grdHistory[row, Cols.Exception] = tr.Exception.Description();

                // Colouring applies only to processed rows: real exceptions are red, Ignored is
                // green, and None keeps the default style.
                if (this.radProcessed.Checked)
                {
                    if (tr.Exception != MobileTransactionException.None && tr.Exception != MobileTransactionException.Ignored)
                        this.grdHistory.Rows[row].Style = this.grdHistory.Styles["HasException"];
                    else if (tr.Exception == MobileTransactionException.Ignored)
                        this.grdHistory.Rows[row].Style = this.grdHistory.Styles["NoException"];
                }
            }

            this.grdHistory.AutoSizeCols();

            // Processing is offered only in the Unprocessed view with at least one row, while
            // printing needs only one row.
            this.tsbProcess.Enabled = this.radUnprocessed.Checked && tList.Count > 0;
            this.tsbPrint.Enabled = tList.Count > 0;

            // Date filtering is editable only in the Processed view.
            this.pnlDateRange.Enabled = !this.radUnprocessed.Checked;
        }

        /// <summary>
        /// Processes every pending batch, refills the grid so that processed rows leave the
        /// Unprocessed view, and then reports the result. The audit note is appended after a blank
        /// line only when audit data was processed.
        /// </summary>
        private void Process()
        {
            this.Cursor = Cursors.WaitCursor;
            bool hasExceptions = false;
            bool auditDataProcessed = false;
            MobileManager.ProcessBatchTransactions(out hasExceptions, out auditDataProcessed);

            this.FillGrid();
            this.Cursor = Cursors.Default;

            string s = auditDataProcessed?"\r\n\r\n" + Translator.GetString("MOBILE_AUDIT_DATA_PROCESSED", "Audit data was processed. Go to Audit Manager to view the results."):String.Empty;

            if (hasExceptions)
                Messaging.ShowExclamation(Translator.GetString("MOBILE_DATA_PROCESSED_EXCEPTIONS", "All mobile transactions were processed but exceptions occurred.") + s, 
                    "Process Mobile Data", null, "PROCESS_MOBILE_DATA");
            else
                Messaging.ShowInformation(Translator.GetString("MOBILE_DATA_PROCESSED_OK", "All mobile transactions were successfully transferred to the Dalritro database.") + s, 
                    "Process Mobile Data", null, "PROCESS_MOBILE_DATA");
        }

        /// <summary>
        /// Saving and deleting run only after a successful download. The device file is deleted
        /// only when SaveNewTransactions returns a non-empty string, so after a failed save the
        /// file stays on the device and can be downloaded again.
        /// </summary>
        private void cmdDownload_Click(object sender, EventArgs e)
        {
            if (this.DownloadTransactionFile())
            {
                bool hasNew = false;
                if (!String.IsNullOrEmpty(MobileManager.SaveNewTransactions(out hasNew)))
                {
                    this.FillGrid();
                    this.mm.DeleteFileFromDevice(Config.MobileTransactionFilePath);
                }
            }
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        { 
            this.Process();
        }

        /// <summary>
        /// Opens the upload dialog modally, and the using block disposes it when it closes.
        /// </summary>
        private void tsbUpload_Click(object sender, EventArgs e)
        {
            using (frmMobileUpload f = new frmMobileUpload()) f.ShowDialog();
        }

        /// <summary>
        /// Same sequence as cmdDownload_Click: download, save, and only after a non-empty save
        /// result refill the grid and delete the device file.
        /// </summary>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            if (this.DownloadTransactionFile())
            {
                bool hasNew = false;
                if (!String.IsNullOrEmpty(MobileManager.SaveNewTransactions(out hasNew)))
                {
                    this.FillGrid();
                    this.mm.DeleteFileFromDevice(Config.MobileTransactionFilePath);
                }
            }
        }

        private void tsbProcess_Click(object sender, EventArgs e)
        {
            this.Process();
        }

        /// <summary>
        /// Builds the report title from the view name, the date range in the UI culture's short
        /// date format, and an exceptions suffix. The suffix depends only on the checkbox,
        /// whichever view is selected.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            string status = this.radUnprocessed.Checked?
                Translator.GetString("UNPROCESSED", "Unprocessed"):
                Translator.GetString("PROCESSED", "Processed");
            string[] dates = { this.dtpFrom.Value.ToString("d", System.Threading.Thread.CurrentThread.CurrentUICulture), this.dtpTo.Value.ToString("d", System.Threading.Thread.CurrentThread.CurrentUICulture) };
            string s = Translator.GetString("MOBILE_TRANSACTION_REPORT", "{0} Mobile Transaction Report", new []{ status }) + 
                " " + Translator.GetString("REPORT_PERIOD", "Period {0} to {1}", dates);
            if (this.chkExceptions.Checked) s += " (" + Translator.GetString("EXCEPTIONS_ONLY", "Exceptions only") + ")";
            Common.PrintGrid(this.grdHistory, s);
        }

        /// <summary>
        /// Every tick reruns the full status check, including a connection attempt.
        /// </summary>
        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            this.SetStatus();
        }

        /// <summary>
        /// Both radio buttons share this handler, and a switch raises it once for the button losing
        /// its check and once for the one gaining it. Only the checked sender refills, so the grid
        /// fills once per switch.
        /// </summary>
        private void TransactionFilterChanged(object sender, EventArgs e)
        {
            if (this.Loading) return;
            if ((sender as RadioButton).Checked) this.FillGrid();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            if (!this.Loading) this.FillGrid();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            if (!this.Loading) this.FillGrid();
        }

        /// <summary>
        /// This handler has no Loading check and refills on every toggle, including in the
        /// Unprocessed view, where FillGrid ignores the checkbox.
        /// </summary>
        private void chkExceptions_CheckedChanged(object sender, EventArgs e)
        {
            this.FillGrid();
        }

        #endregion
   }
}
