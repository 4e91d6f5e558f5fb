/*
 * Asks the user to confirm, then builds the server databases for DatabaseType on a
 * BackgroundWorker so the dialog stays responsive. The caller sets DatabaseType before showing the
 * form. OK sets Building and starts the worker, and the worker packs the business-layer outcome
 * into a BuildDBResult. The completion handler then restores the controls and either closes with
 * DialogResult.OK or shows the error. While Building is true, the Closing handler refuses every
 * close.
 */
using System;
using System.Windows.Forms;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
    public partial class frmBuildServerDB : System.Windows.Forms.Form
    {

        public frmBuildServerDB()
        {
            InitializeComponent();
        }

        // ================================================================================
        //  PROPERTIES
        // ================================================================================
        public IxreRio.BO.DatabaseType DatabaseType { get; set; }

        // Flag for whether we are in the middle of building
        public bool Building { get; set; } = false;

        // ================================================================================
        //  FORM EVENTS
        // ================================================================================
        private void frmBuildServerDB_Load(System.Object sender, System.EventArgs e)
        {
            Forms.Set(this);

            // Translate captions and messages
            Translate();
        }

        /// <summary>
        /// Keeps the dialog open while a build runs, however the close is requested.
        /// bgwBuild_RunWorkerCompleted clears Building before calling Close so that its own close
        /// is not cancelled.
        /// </summary>
        private void frmBuildServerDB_Closing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (Building)
            {
                e.Cancel = true;
            }
        }

        // ================================================================================
        //  PRIVATE METHODS
        // ================================================================================

        // Translate form controls
        private void Translate()
        {
            // Exit if culture is en-GB
            if ((Gnosis.Globalizer.Translator.CurrentCulture == "en-GB"))
            {
                // The captions set in the designer are used as they stand for en-GB.
                return;
            }

            lblTitle.Translate("BUILD_DATABASES");
            lblDBNotBuilt.Translate("DB_NOT_BUILT");
            lblBuildNow.Translate("BUILD_NOW");
            lblBuilding.Translate("BUILDING_DB");
            cmdOK.Translate("OK");
            cmdCancel.Translate("CANCEL");
        }

        // ================================================================================
        //  CONTROL EVENTS
        // ================================================================================
        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            Building = true;
            cmdOK.Enabled = false;
            cmdCancel.Enabled = false;
            pbWorking.Visible = true;
            lblBuilding.Visible = true;
            // Lets the form repaint the disabled buttons and the working indicator before the
            // build starts.
            Application.DoEvents();

            try
            {
                // DoWork reads the DatabaseType property directly, not the argument passed here.
                // RunWorkerAsync throws if the worker is already busy, and the catch reports that.
                bgwBuild.RunWorkerAsync(DatabaseType);
            }
            catch (Exception ex)
            {
                Building = false;
                Messaging.ShowRuntimeError(ex, "frmBuildServerDB.cmdOK.Click()");
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls. The success flag and the out error text
        /// reach the completion handler together through e.Result. If the call throws, e.Result
        /// stays null.
        /// </summary>
        private void bgwBuild_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                var result = new BuildDBResult();
                string errorMessage = null;
                result.Result = IxreRio.BL.DatabaseManager.BuildServerDB(DatabaseType, out errorMessage);
                result.ErrorMessage = errorMessage;
                e.Result = result;
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmBuildServerDB.bgwBuild_DoWork()");
            }
        }

        /// <summary>
        /// Resets the busy UI first, so the buttons return whether the build succeeded or failed.
        /// </summary>
        private void bgwBuild_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                pbWorking.Visible = false;
                lblBuilding.Visible = false;
                Building = false;
                cmdOK.Enabled = true;
                cmdCancel.Enabled = true;

                // If DoWork stored nothing, the cast gives null and reading Result throws into the
                // catch below.
                var result = (BuildDBResult)e.Result;
                if (result.Result == true)
                {
                    Messaging.ShowInformation("Databases were successfully built.", "Database Validation", "DB_BUILD_OK", "DB_VALIDATION");
                    DialogResult = DialogResult.OK;
                    // Building is already false here, so the Closing handler lets this close
                    // through.
                    Close();
                }
                else
                {
                    // With {0} as a line break and an error text E, the message reads as the
                    // lead-in, a blank line, then E.
                    Messaging.ShowCriticalStop("Database build failed with the error:{0}{0}{1}", "Database Validation", "DB_BUILD_FAILED", "DB_VALIDATION", new[] { "\r\n", result.ErrorMessage });
                }
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmBuildServerDB.bgwBuild_RunWorkerCompleted()");
            }
            finally
            {
                // Cleared again so that an exception above cannot leave the form unclosable.
                Building = false;
            }
        }

        // ================================================================================
        //  CLASSES
        // ================================================================================
        private class BuildDBResult
        {
            /// <summary>
            /// Carries both values out of DoWork, since e.Result holds a single object.
            /// </summary>
            public bool Result { get; set; }
            public string ErrorMessage { get; set; }
        }
    }
}
