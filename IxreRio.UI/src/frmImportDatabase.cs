/*
 * Runs a three-page wizard that copies data from a chosen source database into the application's
 * databases through DatabaseManager. Page one collects the source type and either two database
 * file paths with a password or server details. Each Next step and the Migrate button revalidate
 * those inputs and retest the source connection before going on. Page two warns when the sample
 * count is large, and entering page three fills lvwResults with one pending row per table. Import
 * then runs synchronously, while the static DatabaseManager events subscribed in Load update the
 * matching row. Closing removes those subscriptions and is refused while Importing is true.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Report;
using System.IO;
using System.Data.OleDb;
using System.Diagnostics;
using IxreRio.BO;
using IxreRio.BL;
using System.Resources;

namespace IxreRio.UI
{
    public partial class frmImportDatabase : Form
    {
        /// <summary>
        /// Set only by cboSourceDBType_SelectedIndexChanged. ValidateInputs, TestSourceConnection,
        /// CheckSampleCount and Import read it to decide which fields are required and which
        /// password is passed on.
        /// </summary>
        public IxreRio.BO.DatabaseType SourceDatabaseType { get; set; }
        /// <summary>
        /// These connection properties are filled, trimmed, by ValidateInputs. Every
        /// DatabaseManager call reads them rather than the text boxes, so they are current only
        /// after ValidateInputs has run.
        /// </summary>
        public string AccessMainPath { get; set; }
        public string AccessArchivePath { get; set; }
        public string AccessPassword { get; set; }
        public string SQLServerName { get; set; }
        public string SQLMainDBName { get; set; }
        public string SQLArchiveDBName { get; set; }
        public string SQLUserName { get; set; }
        public string SQLPassword { get; set; }
        /// <summary>
        /// Cleared at the start of Import and then set by DatabaseManager_TableImportCompleted to
        /// the exception reported for the last completed table.
        /// </summary>
        public Exception ImportException { get; set; }
        /// <summary>
        /// True only while Import is inside its try block. FormClosing checks it to refuse closing
        /// while an import runs.
        /// </summary>
        public bool Importing { get; set; }
        /// <summary>
        /// Written in Import's finally block, where it is true only when ImportDatabase returned
        /// true. It stays readable after the dialog closes.
        /// </summary>
        public bool MigrationSuccessful { get; set; }
        /// <summary>
        /// CurrentTableName, ImportRecordCount and CurrentListItem are set by
        /// DatabaseManager_TableImportStarted. The progress and completion handlers write to
        /// CurrentListItem, and Import's failure path finds the failed row again through
        /// CurrentTableName.
        /// </summary>
        public string CurrentTableName { get; set; }
        public int ImportRecordCount { get; set; }
        public ListViewItem CurrentListItem { get; set; }

        public frmImportDatabase()
        {
            InitializeComponent();
        }

        private void frmImportDatabase_Load(object sender, EventArgs e)
        {
            Forms.Set(this);
            // The designer places the two panels at different heights. Only one of them is visible
            // at a time, so the server panel is moved to the file panel's spot.
            pnlSQL.Top = pnlAccess.Top;

            // These events are static. Each subscription must be matched by the removal in
            // FormClosing, or the events keep a reference to this form after it closes.
            DatabaseManager.TableImportStarted += new DatabaseManager.TableImportStartedHandler(DatabaseManager_TableImportStarted);
            DatabaseManager.TableImportCompleted += new DatabaseManager.TableImportResultHandler(DatabaseManager_TableImportCompleted);
            DatabaseManager.ItemImported += new DatabaseManager.ItemImportedHandler(DatabaseManager_ItemImported);
        }

        private void frmImportDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here blocks the title bar close and keyboard closing as well, which the
            // disabled Cancel button alone would not. Those can still arrive during an import
            // through the DoEvents calls.
            if (Importing == true)
            {
                e.Cancel = true;
                return;
            }

            // Removing with a newly created delegate works because delegates compare equal when
            // their target and method match, so the handler added in Load is the one removed.
            DatabaseManager.TableImportStarted -= new DatabaseManager.TableImportStartedHandler(DatabaseManager_TableImportStarted);
            DatabaseManager.TableImportCompleted -= new DatabaseManager.TableImportResultHandler(DatabaseManager_TableImportCompleted);
            DatabaseManager.ItemImported -= new DatabaseManager.ItemImportedHandler(DatabaseManager_ItemImported);
        }

        #region "Wizard Tab 1 - Source Database Connection"

        private void cboSourceDBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change of type clears all fields, including the default database names set in
            // the designer. Values typed for one type therefore never reach ValidateInputs under
            // another.
            txtAccessPath.Text = null;
            txtAccessArchivePath.Text = null;
            txtAccessPassword.Text = null;
            txtServer.Text = null;
            txtDBName.Text = null;
            txtArchiveDBName.Text = null;
            txtUser.Text = null;
            txtSvrPassword.Text = null;

            // Indexes 0, 1 and 2 follow the order of the three items in the designer list. Index 0
            // shows the file panel, and the other listed indexes fall to the server panel below.
            if (cboSourceDBType.SelectedIndex == 0) // Microsoft Access 2003 or later
            {
                lblSelectLocal.Text = "Select Microsoft Access source databases:";
                pnlAccess.Visible = true;
                pnlSQL.Visible = false;
                SourceDatabaseType = DatabaseType.Access;
            }
            else if (cboSourceDBType.SelectedIndex == 3) // SQL Server Compact
            {
                lblSelectLocal.Text = "Select SQL Server Compact source databases:";
                pnlAccess.Visible = true;
                pnlSQL.Visible = false;
                SourceDatabaseType = DatabaseType.Local;
            }
            else
            {
                // Index 1 maps to MSSQL, and any other index reaching this branch maps to MySQL.
                pnlAccess.Visible = false;
                pnlSQL.Visible = true;

                if (cboSourceDBType.SelectedIndex == 1) // SQL Server
                {
                    SourceDatabaseType = DatabaseType.MSSQL;
                }
                else
                {
                    SourceDatabaseType = DatabaseType.MySQL;
                }
            }

            // SelectedIndex is -1 when nothing is chosen, so both buttons stay disabled until a
            // type is picked, as the designer starts them.
            cmdWizNext1.Enabled = (cboSourceDBType.SelectedIndex > -1);
            cmdTestConnection.Enabled = (cboSourceDBType.SelectedIndex > -1);
        }

        /// <summary>
        /// Copies each trimmed field into its property and writes the trimmed text back to the box,
        /// so what the user sees matches what is used. For Access, both paths are required and the
        /// password is optional. Every other type checks the five server fields instead. For
        /// example, an Access main path with a blank archive path returns false.
        /// </summary>
        private Boolean ValidateInputs()
        {
            AccessMainPath = txtAccessPath.Text.Trim();
            AccessArchivePath = txtAccessArchivePath.Text.Trim();
            AccessPassword = txtAccessPassword.Text.Trim();
            SQLServerName = txtServer.Text.Trim();
            SQLMainDBName = txtDBName.Text.Trim();
            SQLArchiveDBName = txtArchiveDBName.Text.Trim();
            SQLUserName = txtUser.Text.Trim();
            SQLPassword = txtSvrPassword.Text.Trim();

            txtAccessPath.Text = txtAccessPath.Text.Trim();
            txtAccessArchivePath.Text = txtAccessArchivePath.Text.Trim();
            txtAccessPassword.Text = txtAccessPassword.Text.Trim();
            txtServer.Text = txtServer.Text.Trim();
            txtDBName.Text = txtDBName.Text.Trim();
            txtArchiveDBName.Text = txtArchiveDBName.Text.Trim();
            txtUser.Text = txtUser.Text.Trim();
            txtSvrPassword.Text = txtSvrPassword.Text.Trim();

            // Starts true, and each empty required field clears it. Several missing fields
            // therefore still produce a single message.
            Boolean retval = true;

            if (SourceDatabaseType == DatabaseType.Access)
            {
                if (String.IsNullOrEmpty(AccessMainPath)) { retval = false; }
                if (String.IsNullOrEmpty(AccessArchivePath)) { retval = false; }
            }
            else
            {
                if (String.IsNullOrEmpty(SQLServerName)) { retval = false; }
                if (String.IsNullOrEmpty(SQLMainDBName)) { retval = false; }
                if (String.IsNullOrEmpty(SQLArchiveDBName)) { retval = false; }
                if (String.IsNullOrEmpty(SQLUserName)) { retval = false; }
                if (String.IsNullOrEmpty(SQLPassword)) { retval = false; }
            }

            if (retval == false)
            {
                Messaging.ShowExclamation("Enter values in all fields.", "Specify Source Database");
            }

            return retval;
        }

        /// <summary>
        /// Picks the main database file. Closing the dialog without a choice leaves FileName empty,
        /// so nothing changes. Choosing the file already set as the archive is refused, where full
        /// paths are compared as exact strings. An unexpected file name, compared lower-cased, asks
        /// for confirmation, and answering No keeps the old path.
        /// </summary>
        private void cmdBrowseAccess_Click(object sender, EventArgs e)
        {
            // User wants to browse to access DB location
            OpenFileDialog oFD = new OpenFileDialog();

            if (cboSourceDBType.SelectedIndex == 0)
            {
                oFD.Title = "Locate and Select Source Access Main Database File";
                oFD.Filter = "Microsoft Access Files (*.mdb;*.accdb)|*.mdb;*.accdb";
                oFD.ShowDialog();
                if (!String.IsNullOrEmpty(oFD.FileName))
                {
                    if (!String.IsNullOrEmpty(txtAccessArchivePath.Text) && (txtAccessArchivePath.Text == oFD.FileName))
                    {
                        Messaging.ShowExclamation("Main and Archive databases cannot be the same.", "Specify Source Database");
                        return;
                    }

                    if (Path.GetFileName(oFD.FileName).ToLower() != "dalritro.mdb")
                    {
                        if (Messaging.ShowYesNo("Main database would normally be named 'Dalritro.mdb'.\r\nAre you sure you want to use the selected database?", "Specify Source Database") == DialogResult.No) { return; }
                    }

                    txtAccessPath.Text = oFD.FileName;
                }
            }
            else if (cboSourceDBType.SelectedIndex == 3)
            {
                oFD.Title = "Locate and Select Source SQL Server Compact Main Database File";
                oFD.Filter = "SQL Server Compact Files (*.sdf)|*.sdf";
                oFD.ShowDialog();
                if (!String.IsNullOrEmpty(oFD.FileName))
                {
                    if (!String.IsNullOrEmpty(txtAccessArchivePath.Text) && (txtAccessArchivePath.Text == oFD.FileName))
                    {
                        Messaging.ShowExclamation("Main and Archive databases cannot be the same.", "Specify Source Database");
                        return;
                    }

                    if (Path.GetFileName(oFD.FileName).ToLower() != "dalritro.si.sdf")
                    {
                        if (Messaging.ShowYesNo("Main database would normally be named 'IxreRio.sdf'.\r\nAre you sure you want to use the selected database?", "Specify Source Database") == DialogResult.No) { return; }
                    }

                    txtAccessPath.Text = oFD.FileName;
                }
            }
        }

        /// <summary>
        /// Mirrors cmdBrowseAccess_Click for the archive file. It checks against the main path and
        /// compares with the expected archive file name.
        /// </summary>
        private void cmdBrowseArchive_Click(object sender, EventArgs e)
        {
            // User wants to browse to access DB location
            OpenFileDialog oFD = new OpenFileDialog();

            if (cboSourceDBType.SelectedIndex == 0)
            {
                oFD.Title = "Locate and Select Source Access Archive Database File";
                oFD.Filter = "Microsoft Access Files(*.mdb;*.accdb)|*.mdb;*.accdb";
                oFD.ShowDialog();
                if (!String.IsNullOrEmpty(oFD.FileName))
                {
                    if (!String.IsNullOrEmpty(txtAccessPath.Text) && (txtAccessPath.Text == oFD.FileName))
                    {
                        Messaging.ShowExclamation("Main and Archive databases cannot be the same.", "Specify Source Database");
                        return;
                    }

                    if (Path.GetFileName(oFD.FileName).ToLower() != "archive.mdb")
                    {
                        if (Messaging.ShowYesNo("Archive database would normally be named 'Archive.mdb'.\r\nAre you sure you want to use the selected database?", "Specify Source Database") == DialogResult.No) { return; }
                    }

                    txtAccessArchivePath.Text = oFD.FileName;
                }
            }
            else if (cboSourceDBType.SelectedIndex == 3)
            {
                oFD.Title = "Locate and Select Source SQL Server Compact Archive Database File";
                oFD.Filter = "SQL Server Compact Files (*.sdf)|*.sdf";
                oFD.ShowDialog();
                if (!String.IsNullOrEmpty(oFD.FileName))
                {
                    if (!String.IsNullOrEmpty(txtAccessPath.Text) && (txtAccessPath.Text == oFD.FileName))
                    {
                        Messaging.ShowExclamation("Main and Archive databases cannot be the same.", "Specify Source Database");
                        return;
                    }

                    if (Path.GetFileName(oFD.FileName).ToLower() != "dalritro.si.archive.sdf")
                    {
                        if (Messaging.ShowYesNo("Archive database would normally be named 'IxreRio.Archive.sdf'.\r\nAre you sure you want to use the selected database?", "Specify Source Database") == DialogResult.No) { return; }
                    }

                    txtAccessArchivePath.Text = oFD.FileName;
                }
            }
        }

        /// <summary>
        /// Validates first so that an incomplete form shows only the missing-fields message. It
        /// then reports the outcome of the connection test.
        /// </summary>
        private void cmdTestConnection_Click(object sender, EventArgs e)
        {
            String strErrorMessage = null;

            if (ValidateInputs() == false)
            {
                return;
            }
            
            if (TestSourceConnection(out strErrorMessage) == true)
            {
                Messaging.ShowInformation("Connection to the source databases succeeded. Click Next to continue.", "Specify Source Database");
            }
            else
            {
                Messaging.ShowExclamation("Connection to the source databases failed with the error message:\r\n\r\n" + strErrorMessage, "Specify Source Database");
            }
        }

        /// <summary>
        /// Revalidates the inputs, then picks the password: the file password for Access, the
        /// server password otherwise. All values go to DatabaseManager.TestImportConnections, which
        /// fills testError. The finally block restores the cursor on every exit, including the
        /// early return. A thrown exception is shown here, returns false and leaves errorMessage
        /// null.
        /// </summary>
        private bool TestSourceConnection(out String errorMessage)
        {
            this.Cursor = Cursors.WaitCursor;
            Boolean retval = false;
            errorMessage = null;

            try
            {
                string password;
                string testError = null;

                if (ValidateInputs() == false)
                {
                    return false;
                }

                if (SourceDatabaseType == DatabaseType.Access)
                {
                    password = AccessPassword;
                }
                else
                {
                    password = SQLPassword;
                }

                retval = DatabaseManager.TestImportConnections(SourceDatabaseType, AccessMainPath, AccessArchivePath, 
                    SQLServerName, SQLMainDBName, SQLArchiveDBName, SQLUserName, password, out testError);

                errorMessage = testError;
            }
            catch (Exception ex)
            {
                retval = false;
                Messaging.ShowRuntimeError(ex, "frmImportDatabase.Import()");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return retval;
        }

        /// <summary>
        /// Hides the warning first so a count from an earlier pass does not linger. It is shown
        /// only when the count exceeds 100000: 514842 shows it, while exactly 100000 does not.
        /// </summary>
        private void CheckSampleCount()
        {
            lblBigSampleCount.Visible = false;

            // The same password choice as TestSourceConnection, passed with every other connection
            // value.
            string password;
            if (SourceDatabaseType == DatabaseType.Access)
            {
                password = AccessPassword;
            }
            else
            {
                password = SQLPassword;
            }

            // Check sample count to prepare user
            int count = DatabaseManager.GetSampleCount(SourceDatabaseType, AccessMainPath, AccessArchivePath, SQLServerName, SQLMainDBName, SQLArchiveDBName, SQLUserName, password);
            if (count > 100000)
            {
                lblBigSampleCount.Text = "THERE ARE " + count.ToString() + " SAMPLES TO MIGRATE. THIS WILL TAKE SOME TIME.";
                lblBigSampleCount.Visible = true;
            }
        }

        #endregion
           
        #region "Wizard Tab 2 - Verify Source Database"

        /// <summary>
        /// Runs before leaving page one. It requires a type, retests the connection and counts
        /// samples so the warning is ready when page two appears. It also enables page two's Back
        /// button, which the designer disables.
        /// </summary>
        private Boolean NextTab1()
        {
            if (cboSourceDBType.SelectedIndex == -1)
            {
                Messaging.ShowExclamation("Please select a source database type.", "Specify Source Database");
                return false;
            }

            string errMessage = null;
            if (TestSourceConnection(out errMessage) == false)
            {
                Messaging.ShowExclamation("Connection to the source databases failed with the error message:\r\n\r\n" + errMessage, "Specify Source Database");
                return false;
            }
                       
            CheckSampleCount();
            cmdWizBack2.Enabled = true;

            return true;
        }

        #endregion

        #region "Wizard Tab 3 - Import and Validate Database"

        /// <summary>
        /// Retests the connection before page three. It then rebuilds the table list so every row
        /// starts as Pending.
        /// </summary>
        private Boolean NextTab2()
        {
            string errMessage = null;

            if (TestSourceConnection(out errMessage) == false)
            {
                Messaging.ShowExclamation("Connection to the source databases failed with the error message:\r\n\r\n" + errMessage, "Specify Source Database");
                return false;
            }

            FillTableList();
            return true;
        }

        /// <summary>
        /// Checks the connection once more and asks for confirmation before the synchronous import
        /// starts.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            string errorMessage = null;
            if (TestSourceConnection(out errorMessage) == false)
            {
                Messaging.ShowExclamation("Connection to the source databases failed with the error message:\r\n\r\n" + errorMessage, "Specify Source Database");
                return;
            }
            
            if (Messaging.ShowYesNo("Are you sure?", "Start Migration") == DialogResult.No)
            {
                return;
            }

            Import();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. Progress is painted only through the DoEvents in
        /// DatabaseManager_ItemImported. The buttons are disabled and Importing is set so that
        /// pumped clicks cannot start a second import, go back or close the form.
        /// </summary>
        private void Import()
        {
            lblImporting.Text = "Migrating...";
            cmdWizBack3.Enabled = false;
            cmdImport.Enabled = false;
            cmdWizCancel3.Enabled = false;            
            Importing = true;
            this.Cursor = Cursors.WaitCursor;
           
            Boolean result = false;
            string error = null;
            try
            {
                // Cleared so that no exception from an earlier attempt survives into this run.
                ImportException = null;

                string password;

                if (SourceDatabaseType == DatabaseType.Access)
                {
                    password = AccessPassword;
                }
                else
                {
                    password = SQLPassword;
                }

                result = DatabaseManager.ImportDatabase(SourceDatabaseType, AccessMainPath, AccessArchivePath, 
                    SQLServerName, SQLMainDBName, SQLArchiveDBName, SQLUserName, password, out error);
            }
            catch (Exception ex)
            {
                // The exception is reported here and result stays false, so the finally block
                // takes the failure branch.
                Messaging.ShowRuntimeError(ex, "frmImportDatabase.Import()");
            }
            finally
            {
                Importing = false;
                this.Cursor = Cursors.Default;
                // Only Cancel is re-enabled. Back and Migrate stay disabled, so a finished or
                // failed run cannot be started again from this page.
                cmdWizCancel3.Enabled = true;

                if (result == true)
                {
                    MigrationSuccessful = true;
                    cmdWizCancel3.Text = "Exit Dalritro";
                    
                    lblImporting.Text = "Migration completed successfully.";
                    Messaging.ShowInformation("Migration was successfully completed.\r\nYou must restart Dalritro for changes to take effect.", "Migration Completed");
                }
                else
                {
                    MigrationSuccessful = false;
                    lblImporting.Text = "Migration failed.";
                    // Finds the failed row by the name DatabaseManager_TableImportStarted last
                    // stored. It overwrites that row's status and error with the text returned by
                    // ImportDatabase, and DoEvents repaints it before the blocking message box.
                    var items = lvwResults.Items.Find(CurrentTableName, false);
                    if ((items != null) && (items.Length > 0))
                    {
                        items[0].SubItems[1].Text = "Import failed";
                        items[0].SubItems[2].Text = error;
                        Application.DoEvents();
                    }

                    Messaging.ShowCriticalStop("Migration failed. The v4.0 database was reset to install state.\r\n\r\n" + error, "Migration Completed");
                }
            }
        }

        /// <summary>
        /// Adds one row per table with three sub-items matching the Table, Status and Error
        /// columns. Each row's Name is set to its table name because Items.Find searches by Name,
        /// and the DatabaseManager events identify tables by these names. Clearing first keeps a
        /// second visit to page three from duplicating rows.
        /// </summary>
        private void FillTableList()
        {
            lvwResults.Items.Clear();

            ListViewItem lvi = new ListViewItem(new string[] { "projects", "Pending", null });                          // Project
            lvi.Name = "projects";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "locations", "Pending", null });                                      // Location
            lvi.Name = "locations";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "users", "Pending", null });                                          // User
            lvi.Name = "users";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "audits", "Pending", null });                                         // Audit
            lvi.Name = "audits";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "auditresults", "Pending", null });                                   // AuditDetail
            lvi.Name = "auditresults";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "alerts", "Pending", null });                                         // Alert 
            lvi.Name = "alerts";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "company", "Pending", null });                                        // Company
            lvi.Name = "company";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "filelinks", "Pending", null });                                      // FileLink
            lvi.Name = "filelinks";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "samplefields", "Pending", null });                                   // SampleField
            lvi.Name = "samplefields";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "labels", "Pending", null });                                         // Label
            lvi.Name = "labels";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "labelelements", "Pending", null });                                  // LabelElement
            lvi.Name = "labelelements";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "massunits", "Pending", null });                                      // MassUnit                
            lvi.Name = "massunits";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "messages", "Pending", null });                                       // Message
            lvi.Name = "messages";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "projectusers", "Pending", null });                                   // ProjectUser
            lvi.Name = "projectusers";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "reasons", "Pending", null });                                        // Reason
            lvi.Name = "reasons";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "sampletypes", "Pending", null });                                    // SampleType
            lvi.Name = "sampletypes";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "searches", "Pending", null });                                       // Search
            lvi.Name = "searches";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "settings", "Pending", null });                                       // Setting
            lvi.Name = "settings";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "samples", "Pending", null });                                        // Sample
            lvi.Name = "samples";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "history", "Pending", null });                                        // History
            lvi.Name = "history";
            lvwResults.Items.Add(lvi);

            lvi = new ListViewItem(new string[] { "archive", "Pending", null });                                        // Archive
            lvi.Name = "archive";
            lvwResults.Items.Add(lvi);
        }

        /// <summary>
        /// Stores the table name and total count for the progress and failure paths. If no row has
        /// that name, CurrentListItem keeps pointing at the previous table's row.
        /// </summary>
        private void DatabaseManager_TableImportStarted(String tableName, int recordCount)
        {
            CurrentTableName = tableName;
            ImportRecordCount = recordCount;

            var items = lvwResults.Items.Find(tableName, false);
            if ((items != null) && (items.Length > 0))
            {
                CurrentListItem = items[0];
                CurrentListItem.SubItems[1].Text = "Importing (0 of " + recordCount + ")";
            }
        }

        /// <summary>
        /// Writes to CurrentListItem rather than looking up tableName. On success a count of 250
        /// shows "Imported (250 of 250)" with "(None)" as the error. The failure branch reads
        /// exception.Message, so a failed table must come with an exception.
        /// </summary>
        private void DatabaseManager_TableImportCompleted(String tableName, Boolean result, int recordCount, Exception exception)
        {
            CurrentListItem.SubItems[1].Text = (result == true) ? "Imported (" + recordCount + " of " + recordCount + ")" : "Import failed";
            CurrentListItem.SubItems[2].Text = (result == true) ? "(None)" : exception.Message;
            ImportException = exception;
        }

        /// <summary>
        /// For example, 120 imported of an ImportRecordCount of 500 shows "Importing (120 of 500)".
        /// DoEvents lets the list repaint during the synchronous import, and it also lets queued
        /// clicks run, which Import guards against.
        /// </summary>
        private void DatabaseManager_ItemImported(int recordCount)
        {
            if (CurrentListItem != null)
            {
                CurrentListItem.SubItems[1].Text = "Importing (" + recordCount + " of " + ImportRecordCount + ")";
            }

            Application.DoEvents();
        }

        #endregion

        #region "Tab 1-3 Wizard Process"

        /// <summary>
        /// Page 0 advances only when NextTab1 succeeds, and page 1 only when NextTab2 succeeds.
        /// Page three has no Next button, because its Migrate button runs cmdImport_Click instead.
        /// </summary>
        private void WizNext_Click(object sender, EventArgs e)
        {
            // Implement behavior for all wizard pages

            switch (wizImportDB.SelectedIndex)
            {
                case 0:                   
                    if (NextTab1() == false)
                    {
                        return;
                    }
                    wizImportDB.SelectedIndex = (wizImportDB.SelectedIndex + 1);
                    break;

                case 1:                    
                    if (NextTab2() == false)
                    {
                        return;
                    }
                    wizImportDB.SelectedIndex = (wizImportDB.SelectedIndex + 1);
                    break;
            }
        }

        /// <summary>
        /// Steps back one page. Only page one's Next button text is reset here.
        /// </summary>
        private void WizBack_Click(object sender, EventArgs e)
        {
            wizImportDB.SelectedIndex = (wizImportDB.SelectedIndex - 1);

            if (wizImportDB.SelectedIndex < (wizImportDB.TabPages.Count - 1))
            {
                cmdWizNext1.Text = "Next >";
            }
        }

        private void cmdWizCancel_Click(object sender, EventArgs e)
        {

        }

        private void cmdClose_Click(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Resets the databases of Config.DBType, the configured type, not the chosen source. The
        /// finally block restores the cursor even when ResetDatabases throws, and any such
        /// exception still propagates afterwards.
        /// </summary>
        private void cmdReset_Click(object sender, EventArgs e)
        {
            if (Messaging.ShowYesNo("Are you sure?", "Reset Database", null, null, null, null, null, null, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                String errorMessage;
                Boolean result = DatabaseManager.ResetDatabases(Config.DBType, out errorMessage);
                if (result == true)
                {
                    Messaging.ShowInformation("Databases were successfully reset.", "Reset Databases");
                }
                else
                {
                    Messaging.ShowExclamation("Database reset failed:\r\n\r\n" + errorMessage, "Reset Databases");
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
