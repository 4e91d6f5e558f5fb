namespace IxreRio.UI {
    partial class frmMain {

        // ==========  DESIGN VIEW SUPPORT METHODS

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.rbnMain = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rbnBtnExit = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLogout = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnTabLocsSamples = new C1.Win.C1Ribbon.RibbonTab();
            this.rbnGrpLocations = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnLocationsNew = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLocationsEdit = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLocationsDuplicate = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLocationsMove = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLocationsDelete = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnLocationsPrintLabel = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpSamples = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnSamplesNew = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesImport = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnSepEdit = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnSamplesEdit = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesSplit = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesMove = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesAddMy = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnSepBookInOut = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnSamplesBookIn = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesBookOut = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnSepRetireDispose = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnSamplesRetire = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesDispose = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnAdminUnRetire = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator6 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnSamplesHistory = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnSamplesPrintLabel = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnTabAdmin = new C1.Win.C1Ribbon.RibbonTab();
            this.rbnGrpApplication = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonSeparator4 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnLblAdminLanguage = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnCboAdminLanguage = new C1.Win.C1Ribbon.RibbonComboBox();
            this.ribbonSeparator5 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnUserPrefs = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpAdminMessages = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnAdminNewMessage = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnAdminMessages = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpConfig = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnConfigSettings = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigCompany = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigUsers = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigProjects = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigSampleTypes = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigMassUnits = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigDispReasons = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigDefColOrder = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnConfigLabelDesigner = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpAdmin = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnAdminDateAlerts = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnMnuAdminArchive = new C1.Win.C1Ribbon.RibbonMenu();
            this.rbnBtnArchiveAdd = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnArchiveView = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnMnuAdminBatch = new C1.Win.C1Ribbon.RibbonMenu();
            this.rbnBtnAdminBatchRetire = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnAdminBatchDispose = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnAdminDBImport = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnMnuAdminDalritro = new C1.Win.C1Ribbon.RibbonMenu();
            this.rbnBtnDalritroRunSQL = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnDalritroChangePW = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnAdminThrowException = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpHelp = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnHelp = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnHelpAbout = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnTabMobile = new C1.Win.C1Ribbon.RibbonTab();
            this.rbnGrpMobile = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnMobileAuditMgr = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnOfflineModeMgr = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnGrpNoActiveSync = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnLblMobileNoDevice = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnLblMobileNoDeviceWin7 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnLblMobileNoDeviceXP = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnGrpScanning = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbnBtnScanningBookIn = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnScanningBookOut = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnScanningMove = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnBtnScanningRetire = new C1.Win.C1Ribbon.RibbonButton();
            this.rbnTabReporting = new C1.Win.C1Ribbon.RibbonTab();
            this.rbnGrpReporting = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbLblReportsSelect = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnCboReportsSelect = new C1.Win.C1Ribbon.RibbonComboBox();
            this.ribbonLabel7 = new C1.Win.C1Ribbon.RibbonLabel();
            this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnLblReportsCriteria = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnTxtReportsFilter = new C1.Win.C1Ribbon.RibbonTextBox();
            this.rbnCboReportsFilter = new C1.Win.C1Ribbon.RibbonComboBox();
            this.ribbonSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnLblReportsDateRange = new C1.Win.C1Ribbon.RibbonLabel();
            this.rbnDtpReportsDateFrom = new C1.Win.C1Ribbon.RibbonDatePicker();
            this.rbnDtpReportsDateTo = new C1.Win.C1Ribbon.RibbonDatePicker();
            this.ribbonSeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rbnBtnReportsRun = new C1.Win.C1Ribbon.RibbonButton();
            this.splMain = new System.Windows.Forms.SplitContainer();
            this.cboShow = new System.Windows.Forms.ComboBox();
            this.radAlerts = new System.Windows.Forms.RadioButton();
            this.lblExpandAll = new System.Windows.Forms.LinkLabel();
            this.radSearch = new System.Windows.Forms.RadioButton();
            this.radLocations = new System.Windows.Forms.RadioButton();
            this.chkRetired = new System.Windows.Forms.CheckBox();
            this.chkSubLocations = new System.Windows.Forms.CheckBox();
            this.treLocations = new System.Windows.Forms.TreeView();
            this.cmsLocations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsLocationsExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsLocationsNewSample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsLocationsNewLoc = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLocationsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLocationsDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLocationsMove = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLocationsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsLocationsPrintLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.lblSearchInfo = new System.Windows.Forms.Label();
            this.chkSearchIncludeRetired = new System.Windows.Forms.CheckBox();
            this.chkSearchIncludeSubLocs = new System.Windows.Forms.CheckBox();
            this.txtSearchLocation = new System.Windows.Forms.TextBox();
            this.cmdSearchLocation = new System.Windows.Forms.Button();
            this.cmdSavedSearches = new System.Windows.Forms.Button();
            this.cmdRunSearch = new System.Windows.Forms.Button();
            this.txtSearchSql = new System.Windows.Forms.TextBox();
            this.lblSearchSQL = new System.Windows.Forms.Label();
            this.lblSearchSQLSelect = new System.Windows.Forms.Label();
            this.txtSearchUserField = new System.Windows.Forms.TextBox();
            this.lblSearchUserFields = new System.Windows.Forms.Label();
            this.txtSearchExternalRef = new System.Windows.Forms.TextBox();
            this.lblSearchExtRef = new System.Windows.Forms.Label();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.lblSearchLocation = new System.Windows.Forms.Label();
            this.cboSearchSampleType = new System.Windows.Forms.ComboBox();
            this.lblSearchSampleType = new System.Windows.Forms.Label();
            this.txtSearchBatchNo = new System.Windows.Forms.TextBox();
            this.cboSearchProject = new System.Windows.Forms.ComboBox();
            this.lblSearchProject = new System.Windows.Forms.Label();
            this.lblSearchBatchNo = new System.Windows.Forms.Label();
            this.txtSearchSampNo = new System.Windows.Forms.TextBox();
            this.lblSearchSampNo = new System.Windows.Forms.Label();
            this.cmdRefreshList = new System.Windows.Forms.Button();
            this.pnlLegend = new System.Windows.Forms.Panel();
            this.lblLegend4 = new System.Windows.Forms.Label();
            this.lblLegendCol4 = new System.Windows.Forms.Label();
            this.lblLegendCol3 = new System.Windows.Forms.Label();
            this.lblLegend3 = new System.Windows.Forms.Label();
            this.lblLegendCol2 = new System.Windows.Forms.Label();
            this.lblLegendCol1 = new System.Windows.Forms.Label();
            this.lblLegend2 = new System.Windows.Forms.Label();
            this.lblLegend1 = new System.Windows.Forms.Label();
            this.pnlListGrid = new System.Windows.Forms.Panel();
            this.lblView = new System.Windows.Forms.Label();
            this.radList = new System.Windows.Forms.RadioButton();
            this.radGrid = new System.Windows.Forms.RadioButton();
            this.grdExport = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.grdSamples = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cmsSamples = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsSamplesNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesMove = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesAddMy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsSamplesBookOut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesBookIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsSamplesRetire = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesDispose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsSamplesHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsSamplesPrintLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesPrintGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSamplesExportGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProject = new System.Windows.Forms.Label();
            this.cboProjectMain = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.pnlBox = new System.Windows.Forms.Panel();
            this.chkFitGridToArea = new System.Windows.Forms.CheckBox();
            this.lblGridCellSize = new System.Windows.Forms.Label();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.tbGridCellSize = new System.Windows.Forms.TrackBar();
            this.tmrMinute = new System.Windows.Forms.Timer(this.components);
            this.tmrRefreshLocations = new System.Windows.Forms.Timer(this.components);
            this.tsNotifications = new System.Windows.Forms.ToolStrip();
            this.tslNotify = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNotifyMessages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNotifyDateAlerts = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSampleCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tslAutoLogout = new System.Windows.Forms.ToolStripLabel();
            this.tsbNotifyLocksChanged = new System.Windows.Forms.ToolStripButton();
            this.tsbNotifyLocationChanged = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.rbnMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).BeginInit();
            this.splMain.Panel1.SuspendLayout();
            this.splMain.Panel2.SuspendLayout();
            this.splMain.SuspendLayout();
            this.cmsLocations.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLegend.SuspendLayout();
            this.pnlListGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSamples)).BeginInit();
            this.cmsSamples.SuspendLayout();
            this.pnlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbGridCellSize)).BeginInit();
            this.tsNotifications.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbnMain
            // 
            this.rbnMain.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.rbnMain.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.rbnMain.Location = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.rbnMain, "rbnMain");
            this.rbnMain.Name = "rbnMain";
            this.rbnMain.QatHolder = this.ribbonQat1;
            this.rbnMain.Size = new System.Drawing.Size(1246, 153);
            this.rbnMain.Tabs.Add(this.rbnTabLocsSamples);
            this.rbnMain.Tabs.Add(this.rbnTabAdmin);
            this.rbnMain.Tabs.Add(this.rbnTabMobile);
            this.rbnMain.Tabs.Add(this.rbnTabReporting);
            // 
            // ribbonApplicationMenu1
            // 
            this.ribbonApplicationMenu1.Name = "ribbonApplicationMenu1";
            this.ribbonApplicationMenu1.Visible = false;
            // 
            // ribbonConfigToolBar1
            // 
            this.ribbonConfigToolBar1.Name = "ribbonConfigToolBar1";
            // 
            // ribbonQat1
            // 
            this.ribbonQat1.ItemLinks.Add(this.rbnBtnExit);
            this.ribbonQat1.ItemLinks.Add(this.rbnBtnLogout);
            this.ribbonQat1.Name = "ribbonQat1";
            // 
            // rbnBtnExit
            // 
            this.rbnBtnExit.LargeImage = global::IxreRio.UI.Properties.Resources.exit_32;
            this.rbnBtnExit.Name = "rbnBtnExit";
            this.rbnBtnExit.SmallImage = global::IxreRio.UI.Properties.Resources.exit_32;
            resources.ApplyResources(this.rbnBtnExit, "rbnBtnExit");
            this.rbnBtnExit.Click += new System.EventHandler(this.rbnBtnExit_Click);
            // 
            // rbnBtnLogout
            // 
            this.rbnBtnLogout.LargeImage = global::IxreRio.UI.Properties.Resources.logout_32;
            this.rbnBtnLogout.Name = "rbnBtnLogout";
            this.rbnBtnLogout.SmallImage = global::IxreRio.UI.Properties.Resources.logout_32;
            resources.ApplyResources(this.rbnBtnLogout, "rbnBtnLogout");
            this.rbnBtnLogout.Click += new System.EventHandler(this.rbnBtnLogout_Click);
            // 
            // rbnTabLocsSamples
            // 
            this.rbnTabLocsSamples.Groups.Add(this.rbnGrpLocations);
            this.rbnTabLocsSamples.Groups.Add(this.rbnGrpSamples);
            this.rbnTabLocsSamples.Name = "rbnTabLocsSamples";
            this.rbnTabLocsSamples.Tag = "";
            resources.ApplyResources(this.rbnTabLocsSamples, "rbnTabLocsSamples");
            // 
            // rbnGrpLocations
            // 
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsNew);
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsEdit);
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsDuplicate);
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsMove);
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsDelete);
            this.rbnGrpLocations.Items.Add(this.rbnBtnLocationsPrintLabel);
            this.rbnGrpLocations.Name = "rbnGrpLocations";
            resources.ApplyResources(this.rbnGrpLocations, "rbnGrpLocations");
            // 
            // rbnBtnLocationsNew
            // 
            this.rbnBtnLocationsNew.LargeImage = global::IxreRio.UI.Properties.Resources.location_new_32;
            this.rbnBtnLocationsNew.Name = "rbnBtnLocationsNew";
            this.rbnBtnLocationsNew.SmallImage = global::IxreRio.UI.Properties.Resources.location_new_32;
            resources.ApplyResources(this.rbnBtnLocationsNew, "rbnBtnLocationsNew");
            this.rbnBtnLocationsNew.Click += new System.EventHandler(this.AddNewLocation);
            // 
            // rbnBtnLocationsEdit
            // 
            this.rbnBtnLocationsEdit.LargeImage = global::IxreRio.UI.Properties.Resources.location_edit_32;
            this.rbnBtnLocationsEdit.Name = "rbnBtnLocationsEdit";
            this.rbnBtnLocationsEdit.SmallImage = global::IxreRio.UI.Properties.Resources.location_edit_32;
            resources.ApplyResources(this.rbnBtnLocationsEdit, "rbnBtnLocationsEdit");
            this.rbnBtnLocationsEdit.Click += new System.EventHandler(this.EditLocation);
            // 
            // rbnBtnLocationsDuplicate
            // 
            this.rbnBtnLocationsDuplicate.LargeImage = global::IxreRio.UI.Properties.Resources.duplicate_32;
            this.rbnBtnLocationsDuplicate.Name = "rbnBtnLocationsDuplicate";
            this.rbnBtnLocationsDuplicate.SmallImage = global::IxreRio.UI.Properties.Resources.duplicate_32;
            resources.ApplyResources(this.rbnBtnLocationsDuplicate, "rbnBtnLocationsDuplicate");
            this.rbnBtnLocationsDuplicate.Click += new System.EventHandler(this.DuplicateLocation);
            // 
            // rbnBtnLocationsMove
            // 
            this.rbnBtnLocationsMove.LargeImage = global::IxreRio.UI.Properties.Resources.move_32;
            this.rbnBtnLocationsMove.Name = "rbnBtnLocationsMove";
            this.rbnBtnLocationsMove.SmallImage = global::IxreRio.UI.Properties.Resources.move_32;
            resources.ApplyResources(this.rbnBtnLocationsMove, "rbnBtnLocationsMove");
            this.rbnBtnLocationsMove.Click += new System.EventHandler(this.MoveLocation);
            // 
            // rbnBtnLocationsDelete
            // 
            this.rbnBtnLocationsDelete.LargeImage = global::IxreRio.UI.Properties.Resources.delete_loc_32;
            this.rbnBtnLocationsDelete.Name = "rbnBtnLocationsDelete";
            this.rbnBtnLocationsDelete.SmallImage = global::IxreRio.UI.Properties.Resources.delete_loc_32;
            resources.ApplyResources(this.rbnBtnLocationsDelete, "rbnBtnLocationsDelete");
            this.rbnBtnLocationsDelete.Click += new System.EventHandler(this.DeleteLocation);
            // 
            // rbnBtnLocationsPrintLabel
            // 
            this.rbnBtnLocationsPrintLabel.LargeImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            this.rbnBtnLocationsPrintLabel.Name = "rbnBtnLocationsPrintLabel";
            this.rbnBtnLocationsPrintLabel.SmallImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            resources.ApplyResources(this.rbnBtnLocationsPrintLabel, "rbnBtnLocationsPrintLabel");
            this.rbnBtnLocationsPrintLabel.Click += new System.EventHandler(this.PrintLocationLabels);
            // 
            // rbnGrpSamples
            // 
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesNew);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesImport);
            this.rbnGrpSamples.Items.Add(this.rbnSepEdit);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesEdit);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesSplit);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesMove);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesAddMy);
            this.rbnGrpSamples.Items.Add(this.rbnSepBookInOut);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesBookIn);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesBookOut);
            this.rbnGrpSamples.Items.Add(this.rbnSepRetireDispose);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesRetire);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesDispose);
            this.rbnGrpSamples.Items.Add(this.rbnBtnAdminUnRetire);
            this.rbnGrpSamples.Items.Add(this.ribbonSeparator6);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesHistory);
            this.rbnGrpSamples.Items.Add(this.rbnBtnSamplesPrintLabel);
            this.rbnGrpSamples.Name = "rbnGrpSamples";
            resources.ApplyResources(this.rbnGrpSamples, "rbnGrpSamples");
            // 
            // rbnBtnSamplesNew
            // 
            this.rbnBtnSamplesNew.LargeImage = global::IxreRio.UI.Properties.Resources.new_sample_32;
            this.rbnBtnSamplesNew.Name = "rbnBtnSamplesNew";
            this.rbnBtnSamplesNew.SmallImage = global::IxreRio.UI.Properties.Resources.new_sample_32;
            resources.ApplyResources(this.rbnBtnSamplesNew, "rbnBtnSamplesNew");
            this.rbnBtnSamplesNew.Click += new System.EventHandler(this.AddNewSamples);
            // 
            // rbnBtnSamplesImport
            // 
            this.rbnBtnSamplesImport.LargeImage = global::IxreRio.UI.Properties.Resources.import_samples_32;
            this.rbnBtnSamplesImport.Name = "rbnBtnSamplesImport";
            this.rbnBtnSamplesImport.SmallImage = global::IxreRio.UI.Properties.Resources.import_samples_32;
            resources.ApplyResources(this.rbnBtnSamplesImport, "rbnBtnSamplesImport");
            this.rbnBtnSamplesImport.Click += new System.EventHandler(this.rbnBtnSamplesImport_Click);
            // 
            // rbnSepEdit
            // 
            this.rbnSepEdit.Name = "rbnSepEdit";
            // 
            // rbnBtnSamplesEdit
            // 
            this.rbnBtnSamplesEdit.LargeImage = global::IxreRio.UI.Properties.Resources.edit_sample_32;
            this.rbnBtnSamplesEdit.Name = "rbnBtnSamplesEdit";
            this.rbnBtnSamplesEdit.SmallImage = global::IxreRio.UI.Properties.Resources.edit_sample_32;
            resources.ApplyResources(this.rbnBtnSamplesEdit, "rbnBtnSamplesEdit");
            this.rbnBtnSamplesEdit.Click += new System.EventHandler(this.EditSamples);
            // 
            // rbnBtnSamplesSplit
            // 
            this.rbnBtnSamplesSplit.LargeImage = global::IxreRio.UI.Properties.Resources.Test_tubes_split_32;
            this.rbnBtnSamplesSplit.Name = "rbnBtnSamplesSplit";
            this.rbnBtnSamplesSplit.SmallImage = global::IxreRio.UI.Properties.Resources.Test_tubes_split_32;
            resources.ApplyResources(this.rbnBtnSamplesSplit, "rbnBtnSamplesSplit");
            this.rbnBtnSamplesSplit.Click += new System.EventHandler(this.SplitSample);
            // 
            // rbnBtnSamplesMove
            // 
            this.rbnBtnSamplesMove.LargeImage = global::IxreRio.UI.Properties.Resources.move_sample_32;
            this.rbnBtnSamplesMove.Name = "rbnBtnSamplesMove";
            this.rbnBtnSamplesMove.SmallImage = global::IxreRio.UI.Properties.Resources.move_sample_32;
            resources.ApplyResources(this.rbnBtnSamplesMove, "rbnBtnSamplesMove");
            this.rbnBtnSamplesMove.Click += new System.EventHandler(this.MoveSamples);
            // 
            // rbnBtnSamplesAddMy
            // 
            this.rbnBtnSamplesAddMy.LargeImage = global::IxreRio.UI.Properties.Resources.mysamples_add_32;
            this.rbnBtnSamplesAddMy.Name = "rbnBtnSamplesAddMy";
            this.rbnBtnSamplesAddMy.SmallImage = global::IxreRio.UI.Properties.Resources.mysamples_add_32;
            resources.ApplyResources(this.rbnBtnSamplesAddMy, "rbnBtnSamplesAddMy");
            this.rbnBtnSamplesAddMy.Click += new System.EventHandler(this.rbnBtnSamplesAddMy_Click);
            // 
            // rbnSepBookInOut
            // 
            this.rbnSepBookInOut.Name = "rbnSepBookInOut";
            // 
            // rbnBtnSamplesBookIn
            // 
            this.rbnBtnSamplesBookIn.LargeImage = global::IxreRio.UI.Properties.Resources.arrow_down_32;
            this.rbnBtnSamplesBookIn.Name = "rbnBtnSamplesBookIn";
            this.rbnBtnSamplesBookIn.SmallImage = global::IxreRio.UI.Properties.Resources.arrow_down_32;
            resources.ApplyResources(this.rbnBtnSamplesBookIn, "rbnBtnSamplesBookIn");
            this.rbnBtnSamplesBookIn.Click += new System.EventHandler(this.BookInSamples);
            // 
            // rbnBtnSamplesBookOut
            // 
            this.rbnBtnSamplesBookOut.LargeImage = global::IxreRio.UI.Properties.Resources.arrow_up_32;
            this.rbnBtnSamplesBookOut.Name = "rbnBtnSamplesBookOut";
            this.rbnBtnSamplesBookOut.SmallImage = global::IxreRio.UI.Properties.Resources.arrow_up_32;
            resources.ApplyResources(this.rbnBtnSamplesBookOut, "rbnBtnSamplesBookOut");
            this.rbnBtnSamplesBookOut.Click += new System.EventHandler(this.BookOutSamples);
            // 
            // rbnSepRetireDispose
            // 
            this.rbnSepRetireDispose.Name = "rbnSepRetireDispose";
            // 
            // rbnBtnSamplesRetire
            // 
            this.rbnBtnSamplesRetire.LargeImage = global::IxreRio.UI.Properties.Resources.retire_32;
            this.rbnBtnSamplesRetire.Name = "rbnBtnSamplesRetire";
            this.rbnBtnSamplesRetire.SmallImage = global::IxreRio.UI.Properties.Resources.retire_32;
            resources.ApplyResources(this.rbnBtnSamplesRetire, "rbnBtnSamplesRetire");
            this.rbnBtnSamplesRetire.Click += new System.EventHandler(this.RetireSamples);
            // 
            // rbnBtnSamplesDispose
            // 
            this.rbnBtnSamplesDispose.LargeImage = global::IxreRio.UI.Properties.Resources.trash_32;
            this.rbnBtnSamplesDispose.Name = "rbnBtnSamplesDispose";
            this.rbnBtnSamplesDispose.SmallImage = global::IxreRio.UI.Properties.Resources.trash_32;
            resources.ApplyResources(this.rbnBtnSamplesDispose, "rbnBtnSamplesDispose");
            this.rbnBtnSamplesDispose.Click += new System.EventHandler(this.DisposeSamples);
            // 
            // rbnBtnAdminUnRetire
            // 
            this.rbnBtnAdminUnRetire.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbnBtnAdminUnRetire.LargeImage")));
            this.rbnBtnAdminUnRetire.Name = "rbnBtnAdminUnRetire";
            this.rbnBtnAdminUnRetire.SmallImage = global::IxreRio.UI.Properties.Resources.unretire_32;
            resources.ApplyResources(this.rbnBtnAdminUnRetire, "rbnBtnAdminUnRetire");
            this.rbnBtnAdminUnRetire.Click += new System.EventHandler(this.UnretireSamples);
            // 
            // ribbonSeparator6
            // 
            this.ribbonSeparator6.Name = "ribbonSeparator6";
            // 
            // rbnBtnSamplesHistory
            // 
            this.rbnBtnSamplesHistory.LargeImage = global::IxreRio.UI.Properties.Resources.history_32;
            this.rbnBtnSamplesHistory.Name = "rbnBtnSamplesHistory";
            this.rbnBtnSamplesHistory.SmallImage = global::IxreRio.UI.Properties.Resources.history_32;
            resources.ApplyResources(this.rbnBtnSamplesHistory, "rbnBtnSamplesHistory");
            this.rbnBtnSamplesHistory.Click += new System.EventHandler(this.ViewHistory);
            // 
            // rbnBtnSamplesPrintLabel
            // 
            this.rbnBtnSamplesPrintLabel.LargeImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            this.rbnBtnSamplesPrintLabel.Name = "rbnBtnSamplesPrintLabel";
            this.rbnBtnSamplesPrintLabel.SmallImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            resources.ApplyResources(this.rbnBtnSamplesPrintLabel, "rbnBtnSamplesPrintLabel");
            this.rbnBtnSamplesPrintLabel.Click += new System.EventHandler(this.PrintSampleLabels);
            // 
            // rbnTabAdmin
            // 
            this.rbnTabAdmin.Groups.Add(this.rbnGrpApplication);
            this.rbnTabAdmin.Groups.Add(this.rbnGrpAdminMessages);
            this.rbnTabAdmin.Groups.Add(this.rbnGrpConfig);
            this.rbnTabAdmin.Groups.Add(this.rbnGrpAdmin);
            this.rbnTabAdmin.Groups.Add(this.rbnGrpHelp);
            this.rbnTabAdmin.Name = "rbnTabAdmin";
            resources.ApplyResources(this.rbnTabAdmin, "rbnTabAdmin");
            // 
            // rbnGrpApplication
            // 
            this.rbnGrpApplication.Items.Add(this.rbnBtnExit);
            this.rbnGrpApplication.Items.Add(this.rbnBtnLogout);
            this.rbnGrpApplication.Items.Add(this.ribbonSeparator4);
            this.rbnGrpApplication.Items.Add(this.rbnLblAdminLanguage);
            this.rbnGrpApplication.Items.Add(this.rbnCboAdminLanguage);
            this.rbnGrpApplication.Items.Add(this.ribbonSeparator5);
            this.rbnGrpApplication.Items.Add(this.rbnBtnUserPrefs);
            this.rbnGrpApplication.Name = "rbnGrpApplication";
            resources.ApplyResources(this.rbnGrpApplication, "rbnGrpApplication");
            // 
            // ribbonSeparator4
            // 
            this.ribbonSeparator4.Name = "ribbonSeparator4";
            // 
            // rbnLblAdminLanguage
            // 
            this.rbnLblAdminLanguage.Name = "rbnLblAdminLanguage";
            resources.ApplyResources(this.rbnLblAdminLanguage, "rbnLblAdminLanguage");
            // 
            // rbnCboAdminLanguage
            // 
            this.rbnCboAdminLanguage.DropDownStyle = C1.Win.C1Ribbon.RibbonComboBoxStyle.DropDownList;
            this.rbnCboAdminLanguage.Name = "rbnCboAdminLanguage";
            resources.ApplyResources(this.rbnCboAdminLanguage, "rbnCboAdminLanguage");
            this.rbnCboAdminLanguage.SelectedIndexChanged += new System.EventHandler(this.rbnCboAdminLanguage_SelectedIndexChanged);
            // 
            // ribbonSeparator5
            // 
            this.ribbonSeparator5.Name = "ribbonSeparator5";
            // 
            // rbnBtnUserPrefs
            // 
            this.rbnBtnUserPrefs.LargeImage = global::IxreRio.UI.Properties.Resources.preferences_32;
            this.rbnBtnUserPrefs.Name = "rbnBtnUserPrefs";
            this.rbnBtnUserPrefs.SmallImage = global::IxreRio.UI.Properties.Resources.preferences_32;
            resources.ApplyResources(this.rbnBtnUserPrefs, "rbnBtnUserPrefs");
            this.rbnBtnUserPrefs.Click += new System.EventHandler(this.rbnBtnUserPrefs_Click);
            // 
            // rbnGrpAdminMessages
            // 
            this.rbnGrpAdminMessages.Items.Add(this.rbnBtnAdminNewMessage);
            this.rbnGrpAdminMessages.Items.Add(this.rbnBtnAdminMessages);
            this.rbnGrpAdminMessages.Name = "rbnGrpAdminMessages";
            resources.ApplyResources(this.rbnGrpAdminMessages, "rbnGrpAdminMessages");
            // 
            // rbnBtnAdminNewMessage
            // 
            this.rbnBtnAdminNewMessage.LargeImage = global::IxreRio.UI.Properties.Resources.messages_new_32;
            this.rbnBtnAdminNewMessage.Name = "rbnBtnAdminNewMessage";
            this.rbnBtnAdminNewMessage.SmallImage = global::IxreRio.UI.Properties.Resources.messages_new_32;
            resources.ApplyResources(this.rbnBtnAdminNewMessage, "rbnBtnAdminNewMessage");
            this.rbnBtnAdminNewMessage.Click += new System.EventHandler(this.rbnBtnAdminNewMessage_Click);
            // 
            // rbnBtnAdminMessages
            // 
            this.rbnBtnAdminMessages.LargeImage = global::IxreRio.UI.Properties.Resources.messages_32;
            this.rbnBtnAdminMessages.Name = "rbnBtnAdminMessages";
            this.rbnBtnAdminMessages.SmallImage = global::IxreRio.UI.Properties.Resources.messages_32;
            resources.ApplyResources(this.rbnBtnAdminMessages, "rbnBtnAdminMessages");
            this.rbnBtnAdminMessages.Click += new System.EventHandler(this.rbnBtnAdminMessages_Click);
            // 
            // rbnGrpConfig
            // 
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigSettings);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigCompany);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigUsers);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigProjects);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigSampleTypes);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigMassUnits);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigDispReasons);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigDefColOrder);
            this.rbnGrpConfig.Items.Add(this.rbnBtnConfigLabelDesigner);
            this.rbnGrpConfig.Name = "rbnGrpConfig";
            resources.ApplyResources(this.rbnGrpConfig, "rbnGrpConfig");
            // 
            // rbnBtnConfigSettings
            // 
            this.rbnBtnConfigSettings.LargeImage = global::IxreRio.UI.Properties.Resources.settings_32;
            this.rbnBtnConfigSettings.Name = "rbnBtnConfigSettings";
            this.rbnBtnConfigSettings.SmallImage = global::IxreRio.UI.Properties.Resources.settings_32;
            resources.ApplyResources(this.rbnBtnConfigSettings, "rbnBtnConfigSettings");
            this.rbnBtnConfigSettings.Click += new System.EventHandler(this.rbnBtnConfigSettings_Click);
            // 
            // rbnBtnConfigCompany
            // 
            this.rbnBtnConfigCompany.LargeImage = global::IxreRio.UI.Properties.Resources.company_32;
            this.rbnBtnConfigCompany.Name = "rbnBtnConfigCompany";
            this.rbnBtnConfigCompany.SmallImage = global::IxreRio.UI.Properties.Resources.company_32;
            resources.ApplyResources(this.rbnBtnConfigCompany, "rbnBtnConfigCompany");
            this.rbnBtnConfigCompany.Click += new System.EventHandler(this.rbnBtnConfigCompany_Click);
            // 
            // rbnBtnConfigUsers
            // 
            this.rbnBtnConfigUsers.LargeImage = global::IxreRio.UI.Properties.Resources.people_32;
            this.rbnBtnConfigUsers.Name = "rbnBtnConfigUsers";
            this.rbnBtnConfigUsers.SmallImage = global::IxreRio.UI.Properties.Resources.people_32;
            resources.ApplyResources(this.rbnBtnConfigUsers, "rbnBtnConfigUsers");
            this.rbnBtnConfigUsers.Click += new System.EventHandler(this.rbnBtnConfigUsers_Click);
            // 
            // rbnBtnConfigProjects
            // 
            this.rbnBtnConfigProjects.LargeImage = global::IxreRio.UI.Properties.Resources.project_32;
            this.rbnBtnConfigProjects.Name = "rbnBtnConfigProjects";
            this.rbnBtnConfigProjects.SmallImage = global::IxreRio.UI.Properties.Resources.project_32;
            resources.ApplyResources(this.rbnBtnConfigProjects, "rbnBtnConfigProjects");
            this.rbnBtnConfigProjects.Click += new System.EventHandler(this.rbnBtnConfigProjects_Click);
            // 
            // rbnBtnConfigSampleTypes
            // 
            this.rbnBtnConfigSampleTypes.LargeImage = global::IxreRio.UI.Properties.Resources.sampletype_32;
            this.rbnBtnConfigSampleTypes.Name = "rbnBtnConfigSampleTypes";
            this.rbnBtnConfigSampleTypes.SmallImage = global::IxreRio.UI.Properties.Resources.sampletype_32;
            resources.ApplyResources(this.rbnBtnConfigSampleTypes, "rbnBtnConfigSampleTypes");
            this.rbnBtnConfigSampleTypes.Click += new System.EventHandler(this.rbnBtnConfigSampleTypes_Click);
            // 
            // rbnBtnConfigMassUnits
            // 
            this.rbnBtnConfigMassUnits.LargeImage = global::IxreRio.UI.Properties.Resources.massunits_32;
            this.rbnBtnConfigMassUnits.Name = "rbnBtnConfigMassUnits";
            this.rbnBtnConfigMassUnits.SmallImage = global::IxreRio.UI.Properties.Resources.massunits_32;
            resources.ApplyResources(this.rbnBtnConfigMassUnits, "rbnBtnConfigMassUnits");
            this.rbnBtnConfigMassUnits.Click += new System.EventHandler(this.rbnBtnConfigMassUnits_Click);
            // 
            // rbnBtnConfigDispReasons
            // 
            this.rbnBtnConfigDispReasons.LargeImage = global::IxreRio.UI.Properties.Resources.question_mark_32;
            this.rbnBtnConfigDispReasons.Name = "rbnBtnConfigDispReasons";
            this.rbnBtnConfigDispReasons.SmallImage = global::IxreRio.UI.Properties.Resources.question_mark_32;
            resources.ApplyResources(this.rbnBtnConfigDispReasons, "rbnBtnConfigDispReasons");
            this.rbnBtnConfigDispReasons.Click += new System.EventHandler(this.rbnBtnConfigReasons_Click);
            // 
            // rbnBtnConfigDefColOrder
            // 
            this.rbnBtnConfigDefColOrder.LargeImage = global::IxreRio.UI.Properties.Resources.column_order_32;
            this.rbnBtnConfigDefColOrder.Name = "rbnBtnConfigDefColOrder";
            this.rbnBtnConfigDefColOrder.SmallImage = global::IxreRio.UI.Properties.Resources.column_order_32;
            resources.ApplyResources(this.rbnBtnConfigDefColOrder, "rbnBtnConfigDefColOrder");
            this.rbnBtnConfigDefColOrder.Click += new System.EventHandler(this.rbnBtnConfigDefColOrder_Click);
            // 
            // rbnBtnConfigLabelDesigner
            // 
            this.rbnBtnConfigLabelDesigner.LargeImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            this.rbnBtnConfigLabelDesigner.Name = "rbnBtnConfigLabelDesigner";
            this.rbnBtnConfigLabelDesigner.SmallImage = global::IxreRio.UI.Properties.Resources.barcode_32;
            resources.ApplyResources(this.rbnBtnConfigLabelDesigner, "rbnBtnConfigLabelDesigner");
            this.rbnBtnConfigLabelDesigner.Click += new System.EventHandler(this.rbnBtnConfigLabelDesigner_Click);
            // 
            // rbnGrpAdmin
            // 
            this.rbnGrpAdmin.Items.Add(this.rbnBtnAdminDateAlerts);
            this.rbnGrpAdmin.Items.Add(this.rbnMnuAdminArchive);
            this.rbnGrpAdmin.Items.Add(this.rbnMnuAdminBatch);
            this.rbnGrpAdmin.Items.Add(this.rbnBtnAdminDBImport);
            this.rbnGrpAdmin.Items.Add(this.rbnMnuAdminDalritro);
            this.rbnGrpAdmin.Items.Add(this.rbnBtnAdminThrowException);
            this.rbnGrpAdmin.Name = "rbnGrpAdmin";
            resources.ApplyResources(this.rbnGrpAdmin, "rbnGrpAdmin");
            // 
            // rbnBtnAdminDateAlerts
            // 
            this.rbnBtnAdminDateAlerts.LargeImage = global::IxreRio.UI.Properties.Resources.calendar_32;
            this.rbnBtnAdminDateAlerts.Name = "rbnBtnAdminDateAlerts";
            this.rbnBtnAdminDateAlerts.SmallImage = global::IxreRio.UI.Properties.Resources.calendar_32;
            resources.ApplyResources(this.rbnBtnAdminDateAlerts, "rbnBtnAdminDateAlerts");
            this.rbnBtnAdminDateAlerts.Click += new System.EventHandler(this.rbnBtnAdminDateAlerts_Click);
            // 
            // rbnMnuAdminArchive
            // 
            this.rbnMnuAdminArchive.Items.Add(this.rbnBtnArchiveAdd);
            this.rbnMnuAdminArchive.Items.Add(this.rbnBtnArchiveView);
            this.rbnMnuAdminArchive.LargeImage = global::IxreRio.UI.Properties.Resources.archive_32;
            this.rbnMnuAdminArchive.Name = "rbnMnuAdminArchive";
            this.rbnMnuAdminArchive.SmallImage = global::IxreRio.UI.Properties.Resources.archive_32;
            resources.ApplyResources(this.rbnMnuAdminArchive, "rbnMnuAdminArchive");
            // 
            // rbnBtnArchiveAdd
            // 
            this.rbnBtnArchiveAdd.Name = "rbnBtnArchiveAdd";
            this.rbnBtnArchiveAdd.SmallImage = global::IxreRio.UI.Properties.Resources.archive_add_16;
            resources.ApplyResources(this.rbnBtnArchiveAdd, "rbnBtnArchiveAdd");
            this.rbnBtnArchiveAdd.Click += new System.EventHandler(this.rbnBtnArchiveAdd_Click);
            // 
            // rbnBtnArchiveView
            // 
            this.rbnBtnArchiveView.Name = "rbnBtnArchiveView";
            this.rbnBtnArchiveView.SmallImage = global::IxreRio.UI.Properties.Resources.archive_view_16;
            resources.ApplyResources(this.rbnBtnArchiveView, "rbnBtnArchiveView");
            this.rbnBtnArchiveView.Click += new System.EventHandler(this.rbnBtnArchiveView_Click);
            // 
            // rbnMnuAdminBatch
            // 
            this.rbnMnuAdminBatch.Items.Add(this.rbnBtnAdminBatchRetire);
            this.rbnMnuAdminBatch.Items.Add(this.rbnBtnAdminBatchDispose);
            this.rbnMnuAdminBatch.LargeImage = global::IxreRio.UI.Properties.Resources.batch_32;
            this.rbnMnuAdminBatch.Name = "rbnMnuAdminBatch";
            this.rbnMnuAdminBatch.SmallImage = global::IxreRio.UI.Properties.Resources.batch_32;
            resources.ApplyResources(this.rbnMnuAdminBatch, "rbnMnuAdminBatch");
            // 
            // rbnBtnAdminBatchRetire
            // 
            this.rbnBtnAdminBatchRetire.Name = "rbnBtnAdminBatchRetire";
            this.rbnBtnAdminBatchRetire.SmallImage = global::IxreRio.UI.Properties.Resources.batch_retire_32;
            resources.ApplyResources(this.rbnBtnAdminBatchRetire, "rbnBtnAdminBatchRetire");
            this.rbnBtnAdminBatchRetire.Click += new System.EventHandler(this.RetireBatch);
            // 
            // rbnBtnAdminBatchDispose
            // 
            this.rbnBtnAdminBatchDispose.Name = "rbnBtnAdminBatchDispose";
            this.rbnBtnAdminBatchDispose.SmallImage = global::IxreRio.UI.Properties.Resources.batch_dispose_32;
            resources.ApplyResources(this.rbnBtnAdminBatchDispose, "rbnBtnAdminBatchDispose");
            this.rbnBtnAdminBatchDispose.Click += new System.EventHandler(this.DisposeBatch);
            // 
            // rbnBtnAdminDBImport
            // 
            this.rbnBtnAdminDBImport.LargeImage = global::IxreRio.UI.Properties.Resources.database_import_32;
            this.rbnBtnAdminDBImport.Name = "rbnBtnAdminDBImport";
            this.rbnBtnAdminDBImport.SmallImage = global::IxreRio.UI.Properties.Resources.database_import_32;
            resources.ApplyResources(this.rbnBtnAdminDBImport, "rbnBtnAdminDBImport");
            this.rbnBtnAdminDBImport.Click += new System.EventHandler(this.rbnBtnAdminDBImport_Click);
            // 
            // rbnMnuAdminDalritro
            // 
            this.rbnMnuAdminDalritro.Items.Add(this.rbnBtnDalritroRunSQL);
            this.rbnMnuAdminDalritro.Items.Add(this.rbnBtnDalritroChangePW);
            this.rbnMnuAdminDalritro.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbnMnuAdminDalritro.LargeImage")));
            this.rbnMnuAdminDalritro.Name = "rbnMnuAdminDalritro";
            this.rbnMnuAdminDalritro.SmallImage = global::IxreRio.UI.Properties.Resources.dalritro_icon_trans_32;
            resources.ApplyResources(this.rbnMnuAdminDalritro, "rbnMnuAdminDalritro");
            // 
            // rbnBtnDalritroRunSQL
            // 
            this.rbnBtnDalritroRunSQL.Name = "rbnBtnDalritroRunSQL";
            resources.ApplyResources(this.rbnBtnDalritroRunSQL, "rbnBtnDalritroRunSQL");
            this.rbnBtnDalritroRunSQL.Click += new System.EventHandler(this.rbnBtnDalritroRunSQL_Click);
            // 
            // rbnBtnDalritroChangePW
            // 
            this.rbnBtnDalritroChangePW.Name = "rbnBtnDalritroChangePW";
            resources.ApplyResources(this.rbnBtnDalritroChangePW, "rbnBtnDalritroChangePW");
            this.rbnBtnDalritroChangePW.Click += new System.EventHandler(this.rbnBtnDalritroChangePW_Click);
            // 
            // rbnBtnAdminThrowException
            // 
            this.rbnBtnAdminThrowException.Name = "rbnBtnAdminThrowException";
            resources.ApplyResources(this.rbnBtnAdminThrowException, "rbnBtnAdminThrowException");
            this.rbnBtnAdminThrowException.Click += new System.EventHandler(this.rbnBtnAdminThrowException_Click);
            // 
            // rbnGrpHelp
            // 
            this.rbnGrpHelp.Items.Add(this.rbnBtnHelp);
            this.rbnGrpHelp.Items.Add(this.rbnBtnHelpAbout);
            this.rbnGrpHelp.Name = "rbnGrpHelp";
            resources.ApplyResources(this.rbnGrpHelp, "rbnGrpHelp");
            // 
            // rbnBtnHelp
            // 
            this.rbnBtnHelp.LargeImage = global::IxreRio.UI.Properties.Resources.help_32;
            this.rbnBtnHelp.Name = "rbnBtnHelp";
            this.rbnBtnHelp.SmallImage = global::IxreRio.UI.Properties.Resources.help_32;
            resources.ApplyResources(this.rbnBtnHelp, "rbnBtnHelp");
            this.rbnBtnHelp.Click += new System.EventHandler(this.rbnBtnHelp_Click);
            // 
            // rbnBtnHelpAbout
            // 
            this.rbnBtnHelpAbout.LargeImage = global::IxreRio.UI.Properties.Resources.about_32;
            this.rbnBtnHelpAbout.Name = "rbnBtnHelpAbout";
            this.rbnBtnHelpAbout.SmallImage = global::IxreRio.UI.Properties.Resources.about_32;
            resources.ApplyResources(this.rbnBtnHelpAbout, "rbnBtnHelpAbout");
            this.rbnBtnHelpAbout.Click += new System.EventHandler(this.rbnBtnHelpAbout_Click);
            // 
            // rbnTabMobile
            // 
            this.rbnTabMobile.Groups.Add(this.rbnGrpMobile);
            this.rbnTabMobile.Groups.Add(this.rbnGrpNoActiveSync);
            this.rbnTabMobile.Groups.Add(this.rbnGrpScanning);
            this.rbnTabMobile.Name = "rbnTabMobile";
            resources.ApplyResources(this.rbnTabMobile, "rbnTabMobile");
            // 
            // rbnGrpMobile
            // 
            this.rbnGrpMobile.Items.Add(this.rbnBtnMobileAuditMgr);
            this.rbnGrpMobile.Items.Add(this.rbnBtnOfflineModeMgr);
            this.rbnGrpMobile.Name = "rbnGrpMobile";
            resources.ApplyResources(this.rbnGrpMobile, "rbnGrpMobile");
            // 
            // rbnBtnMobileAuditMgr
            // 
            this.rbnBtnMobileAuditMgr.LargeImage = global::IxreRio.UI.Properties.Resources.pda_audit_32;
            this.rbnBtnMobileAuditMgr.Name = "rbnBtnMobileAuditMgr";
            this.rbnBtnMobileAuditMgr.SmallImage = global::IxreRio.UI.Properties.Resources.pda_audit_32;
            resources.ApplyResources(this.rbnBtnMobileAuditMgr, "rbnBtnMobileAuditMgr");
            this.rbnBtnMobileAuditMgr.Click += new System.EventHandler(this.rbnBtnMobileAuditMgr_Click);
            // 
            // rbnBtnOfflineModeMgr
            // 
            this.rbnBtnOfflineModeMgr.LargeImage = global::IxreRio.UI.Properties.Resources.pda_offline_32;
            this.rbnBtnOfflineModeMgr.Name = "rbnBtnOfflineModeMgr";
            this.rbnBtnOfflineModeMgr.SmallImage = global::IxreRio.UI.Properties.Resources.pda_offline_32;
            resources.ApplyResources(this.rbnBtnOfflineModeMgr, "rbnBtnOfflineModeMgr");
            this.rbnBtnOfflineModeMgr.Click += new System.EventHandler(this.rbnBtnOfflineModeMgr_Click);
            // 
            // rbnGrpNoActiveSync
            // 
            this.rbnGrpNoActiveSync.Items.Add(this.rbnLblMobileNoDevice);
            this.rbnGrpNoActiveSync.Items.Add(this.rbnLblMobileNoDeviceWin7);
            this.rbnGrpNoActiveSync.Items.Add(this.rbnLblMobileNoDeviceXP);
            this.rbnGrpNoActiveSync.Name = "rbnGrpNoActiveSync";
            resources.ApplyResources(this.rbnGrpNoActiveSync, "rbnGrpNoActiveSync");
            // 
            // rbnLblMobileNoDevice
            // 
            this.rbnLblMobileNoDevice.Name = "rbnLblMobileNoDevice";
            resources.ApplyResources(this.rbnLblMobileNoDevice, "rbnLblMobileNoDevice");
            // 
            // rbnLblMobileNoDeviceWin7
            // 
            this.rbnLblMobileNoDeviceWin7.Name = "rbnLblMobileNoDeviceWin7";
            resources.ApplyResources(this.rbnLblMobileNoDeviceWin7, "rbnLblMobileNoDeviceWin7");
            // 
            // rbnLblMobileNoDeviceXP
            // 
            this.rbnLblMobileNoDeviceXP.Name = "rbnLblMobileNoDeviceXP";
            resources.ApplyResources(this.rbnLblMobileNoDeviceXP, "rbnLblMobileNoDeviceXP");
            // 
            // rbnGrpScanning
            // 
            this.rbnGrpScanning.Items.Add(this.rbnBtnScanningBookIn);
            this.rbnGrpScanning.Items.Add(this.rbnBtnScanningBookOut);
            this.rbnGrpScanning.Items.Add(this.rbnBtnScanningMove);
            this.rbnGrpScanning.Items.Add(this.rbnBtnScanningRetire);
            this.rbnGrpScanning.Name = "rbnGrpScanning";
            resources.ApplyResources(this.rbnGrpScanning, "rbnGrpScanning");
            // 
            // rbnBtnScanningBookIn
            // 
            this.rbnBtnScanningBookIn.LargeImage = global::IxreRio.UI.Properties.Resources.arrow_down_32;
            this.rbnBtnScanningBookIn.Name = "rbnBtnScanningBookIn";
            this.rbnBtnScanningBookIn.SmallImage = global::IxreRio.UI.Properties.Resources.arrow_down_32;
            resources.ApplyResources(this.rbnBtnScanningBookIn, "rbnBtnScanningBookIn");
            this.rbnBtnScanningBookIn.Click += new System.EventHandler(this.Scan);
            // 
            // rbnBtnScanningBookOut
            // 
            this.rbnBtnScanningBookOut.LargeImage = global::IxreRio.UI.Properties.Resources.arrow_up_32;
            this.rbnBtnScanningBookOut.Name = "rbnBtnScanningBookOut";
            this.rbnBtnScanningBookOut.SmallImage = global::IxreRio.UI.Properties.Resources.arrow_up_32;
            resources.ApplyResources(this.rbnBtnScanningBookOut, "rbnBtnScanningBookOut");
            this.rbnBtnScanningBookOut.Click += new System.EventHandler(this.Scan);
            // 
            // rbnBtnScanningMove
            // 
            this.rbnBtnScanningMove.LargeImage = global::IxreRio.UI.Properties.Resources.move_32;
            this.rbnBtnScanningMove.Name = "rbnBtnScanningMove";
            this.rbnBtnScanningMove.SmallImage = global::IxreRio.UI.Properties.Resources.move_32;
            resources.ApplyResources(this.rbnBtnScanningMove, "rbnBtnScanningMove");
            this.rbnBtnScanningMove.Click += new System.EventHandler(this.Scan);
            // 
            // rbnBtnScanningRetire
            // 
            this.rbnBtnScanningRetire.LargeImage = global::IxreRio.UI.Properties.Resources.retire_32;
            this.rbnBtnScanningRetire.Name = "rbnBtnScanningRetire";
            this.rbnBtnScanningRetire.SmallImage = global::IxreRio.UI.Properties.Resources.retire_32;
            resources.ApplyResources(this.rbnBtnScanningRetire, "rbnBtnScanningRetire");
            this.rbnBtnScanningRetire.Click += new System.EventHandler(this.Scan);
            // 
            // rbnTabReporting
            // 
            this.rbnTabReporting.Groups.Add(this.rbnGrpReporting);
            this.rbnTabReporting.Name = "rbnTabReporting";
            resources.ApplyResources(this.rbnTabReporting, "rbnTabReporting");
            // 
            // rbnGrpReporting
            // 
            this.rbnGrpReporting.Items.Add(this.rbLblReportsSelect);
            this.rbnGrpReporting.Items.Add(this.rbnCboReportsSelect);
            this.rbnGrpReporting.Items.Add(this.ribbonLabel7);
            this.rbnGrpReporting.Items.Add(this.ribbonSeparator1);
            this.rbnGrpReporting.Items.Add(this.rbnLblReportsCriteria);
            this.rbnGrpReporting.Items.Add(this.rbnTxtReportsFilter);
            this.rbnGrpReporting.Items.Add(this.rbnCboReportsFilter);
            this.rbnGrpReporting.Items.Add(this.ribbonSeparator2);
            this.rbnGrpReporting.Items.Add(this.rbnLblReportsDateRange);
            this.rbnGrpReporting.Items.Add(this.rbnDtpReportsDateFrom);
            this.rbnGrpReporting.Items.Add(this.rbnDtpReportsDateTo);
            this.rbnGrpReporting.Items.Add(this.ribbonSeparator3);
            this.rbnGrpReporting.Items.Add(this.rbnBtnReportsRun);
            this.rbnGrpReporting.Name = "rbnGrpReporting";
            resources.ApplyResources(this.rbnGrpReporting, "rbnGrpReporting");
            // 
            // rbLblReportsSelect
            // 
            this.rbLblReportsSelect.Name = "rbLblReportsSelect";
            resources.ApplyResources(this.rbLblReportsSelect, "rbLblReportsSelect");
            // 
            // rbnCboReportsSelect
            // 
            this.rbnCboReportsSelect.DropDownStyle = C1.Win.C1Ribbon.RibbonComboBoxStyle.DropDownList;
            this.rbnCboReportsSelect.MaxDropDownItems = 20;
            this.rbnCboReportsSelect.Name = "rbnCboReportsSelect";
            resources.ApplyResources(this.rbnCboReportsSelect, "rbnCboReportsSelect");
            this.rbnCboReportsSelect.SelectedIndexChanged += new System.EventHandler(this.rbnCboReportsSelect_SelectedIndexChanged);
            // 
            // ribbonLabel7
            // 
            this.ribbonLabel7.Name = "ribbonLabel7";
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.Name = "ribbonSeparator1";
            // 
            // rbnLblReportsCriteria
            // 
            this.rbnLblReportsCriteria.Name = "rbnLblReportsCriteria";
            resources.ApplyResources(this.rbnLblReportsCriteria, "rbnLblReportsCriteria");
            // 
            // rbnTxtReportsFilter
            // 
            resources.ApplyResources(this.rbnTxtReportsFilter, "rbnTxtReportsFilter");
            this.rbnTxtReportsFilter.Name = "rbnTxtReportsFilter";
            // 
            // rbnCboReportsFilter
            // 
            this.rbnCboReportsFilter.DropDownStyle = C1.Win.C1Ribbon.RibbonComboBoxStyle.DropDownList;
            resources.ApplyResources(this.rbnCboReportsFilter, "rbnCboReportsFilter");
            this.rbnCboReportsFilter.Name = "rbnCboReportsFilter";
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.Name = "ribbonSeparator2";
            // 
            // rbnLblReportsDateRange
            // 
            this.rbnLblReportsDateRange.Name = "rbnLblReportsDateRange";
            resources.ApplyResources(this.rbnLblReportsDateRange, "rbnLblReportsDateRange");
            // 
            // rbnDtpReportsDateFrom
            // 
            resources.ApplyResources(this.rbnDtpReportsDateFrom, "rbnDtpReportsDateFrom");
            this.rbnDtpReportsDateFrom.Name = "rbnDtpReportsDateFrom";
            // 
            // rbnDtpReportsDateTo
            // 
            resources.ApplyResources(this.rbnDtpReportsDateTo, "rbnDtpReportsDateTo");
            this.rbnDtpReportsDateTo.Name = "rbnDtpReportsDateTo";
            // 
            // ribbonSeparator3
            // 
            this.ribbonSeparator3.Name = "ribbonSeparator3";
            // 
            // rbnBtnReportsRun
            // 
            this.rbnBtnReportsRun.LargeImage = global::IxreRio.UI.Properties.Resources.reports_32;
            this.rbnBtnReportsRun.Name = "rbnBtnReportsRun";
            this.rbnBtnReportsRun.SmallImage = global::IxreRio.UI.Properties.Resources.reports_32;
            resources.ApplyResources(this.rbnBtnReportsRun, "rbnBtnReportsRun");
            this.rbnBtnReportsRun.Click += new System.EventHandler(this.rbnBtnReportsRun_Click);
            // 
            // splMain
            // 
            resources.ApplyResources(this.splMain, "splMain");
            this.splMain.BackColor = System.Drawing.Color.Transparent;
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splMain.Panel1.Controls.Add(this.cboShow);
            this.splMain.Panel1.Controls.Add(this.radAlerts);
            this.splMain.Panel1.Controls.Add(this.lblExpandAll);
            this.splMain.Panel1.Controls.Add(this.radSearch);
            this.splMain.Panel1.Controls.Add(this.radLocations);
            this.splMain.Panel1.Controls.Add(this.chkRetired);
            this.splMain.Panel1.Controls.Add(this.chkSubLocations);
            this.splMain.Panel1.Controls.Add(this.treLocations);
            this.splMain.Panel1.Controls.Add(this.pnlSearch);
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.Controls.Add(this.cmdRefreshList);
            this.splMain.Panel2.Controls.Add(this.pnlLegend);
            this.splMain.Panel2.Controls.Add(this.pnlListGrid);
            this.splMain.Panel2.Controls.Add(this.grdExport);
            this.splMain.Panel2.Controls.Add(this.grdSamples);
            this.splMain.Panel2.Controls.Add(this.lblProject);
            this.splMain.Panel2.Controls.Add(this.cboProjectMain);
            this.splMain.Panel2.Controls.Add(this.lblLocation);
            this.splMain.Panel2.Controls.Add(this.pnlBox);
            // 
            // cboShow
            // 
            resources.ApplyResources(this.cboShow, "cboShow");
            this.cboShow.DisplayMember = "Name";
            this.cboShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShow.ForeColor = System.Drawing.Color.Black;
            this.cboShow.FormattingEnabled = true;
            this.cboShow.Name = "cboShow";
            this.cboShow.ValueMember = "ID";
            this.cboShow.SelectedIndexChanged += new System.EventHandler(this.cboShow_SelectedIndexChanged);
            // 
            // radAlerts
            // 
            resources.ApplyResources(this.radAlerts, "radAlerts");
            this.radAlerts.ForeColor = System.Drawing.Color.White;
            this.radAlerts.Name = "radAlerts";
            this.radAlerts.UseVisualStyleBackColor = true;
            this.radAlerts.CheckedChanged += new System.EventHandler(this.radLeftPanel_CheckedChanged);
            // 
            // lblExpandAll
            // 
            this.lblExpandAll.ActiveLinkColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.lblExpandAll, "lblExpandAll");
            this.lblExpandAll.DisabledLinkColor = System.Drawing.Color.WhiteSmoke;
            this.lblExpandAll.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblExpandAll.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lblExpandAll.Name = "lblExpandAll";
            this.lblExpandAll.TabStop = true;
            this.lblExpandAll.VisitedLinkColor = System.Drawing.Color.White;
            this.lblExpandAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExpandAll);
            // 
            // radSearch
            // 
            resources.ApplyResources(this.radSearch, "radSearch");
            this.radSearch.ForeColor = System.Drawing.Color.White;
            this.radSearch.Name = "radSearch";
            this.radSearch.UseVisualStyleBackColor = true;
            this.radSearch.CheckedChanged += new System.EventHandler(this.radLeftPanel_CheckedChanged);
            // 
            // radLocations
            // 
            resources.ApplyResources(this.radLocations, "radLocations");
            this.radLocations.Checked = true;
            this.radLocations.ForeColor = System.Drawing.Color.White;
            this.radLocations.Name = "radLocations";
            this.radLocations.TabStop = true;
            this.radLocations.UseVisualStyleBackColor = true;
            this.radLocations.CheckedChanged += new System.EventHandler(this.radLeftPanel_CheckedChanged);
            // 
            // chkRetired
            // 
            resources.ApplyResources(this.chkRetired, "chkRetired");
            this.chkRetired.BackColor = System.Drawing.Color.Transparent;
            this.chkRetired.ForeColor = System.Drawing.Color.White;
            this.chkRetired.Name = "chkRetired";
            this.chkRetired.UseVisualStyleBackColor = false;
            this.chkRetired.CheckedChanged += new System.EventHandler(this.chkRetired_CheckChanged);
            // 
            // chkSubLocations
            // 
            resources.ApplyResources(this.chkSubLocations, "chkSubLocations");
            this.chkSubLocations.BackColor = System.Drawing.Color.Transparent;
            this.chkSubLocations.ForeColor = System.Drawing.Color.White;
            this.chkSubLocations.Name = "chkSubLocations";
            this.chkSubLocations.UseVisualStyleBackColor = false;
            this.chkSubLocations.CheckedChanged += new System.EventHandler(this.chkSubLocations_CheckChanged);
            // 
            // treLocations
            // 
            resources.ApplyResources(this.treLocations, "treLocations");
            this.treLocations.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.treLocations.ContextMenuStrip = this.cmsLocations;
            this.treLocations.HideSelection = false;
            this.treLocations.HotTracking = true;
            this.treLocations.Name = "treLocations";
            this.treLocations.ShowNodeToolTips = true;
            this.treLocations.Sorted = true;
            this.treLocations.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treLocations_AfterSelect);
            this.treLocations.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.NodeMouseClick);
            // 
            // cmsLocations
            // 
            this.cmsLocations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsLocationsExpand,
            this.toolStripSeparator7,
            this.cmsLocationsNewSample,
            this.toolStripSeparator1,
            this.cmsLocationsNewLoc,
            this.cmsLocationsEdit,
            this.cmsLocationsDuplicate,
            this.cmsLocationsMove,
            this.cmsLocationsDelete,
            this.toolStripSeparator2,
            this.cmsLocationsPrintLabel});
            this.cmsLocations.Name = "cmsLocations";
            resources.ApplyResources(this.cmsLocations, "cmsLocations");
            // 
            // cmsLocationsExpand
            // 
            this.cmsLocationsExpand.Name = "cmsLocationsExpand";
            resources.ApplyResources(this.cmsLocationsExpand, "cmsLocationsExpand");
            this.cmsLocationsExpand.Click += new System.EventHandler(this.cmsLocationsExpand_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // cmsLocationsNewSample
            // 
            this.cmsLocationsNewSample.Image = global::IxreRio.UI.Properties.Resources.new_sample_32;
            this.cmsLocationsNewSample.Name = "cmsLocationsNewSample";
            resources.ApplyResources(this.cmsLocationsNewSample, "cmsLocationsNewSample");
            this.cmsLocationsNewSample.Click += new System.EventHandler(this.AddNewSamples);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmsLocationsNewLoc
            // 
            this.cmsLocationsNewLoc.Image = global::IxreRio.UI.Properties.Resources.location_new_32;
            this.cmsLocationsNewLoc.Name = "cmsLocationsNewLoc";
            resources.ApplyResources(this.cmsLocationsNewLoc, "cmsLocationsNewLoc");
            this.cmsLocationsNewLoc.Click += new System.EventHandler(this.AddNewLocation);
            // 
            // cmsLocationsEdit
            // 
            this.cmsLocationsEdit.Image = global::IxreRio.UI.Properties.Resources.location_edit_32;
            this.cmsLocationsEdit.Name = "cmsLocationsEdit";
            resources.ApplyResources(this.cmsLocationsEdit, "cmsLocationsEdit");
            this.cmsLocationsEdit.Click += new System.EventHandler(this.EditLocation);
            // 
            // cmsLocationsDuplicate
            // 
            this.cmsLocationsDuplicate.Image = global::IxreRio.UI.Properties.Resources.duplicate_32;
            this.cmsLocationsDuplicate.Name = "cmsLocationsDuplicate";
            resources.ApplyResources(this.cmsLocationsDuplicate, "cmsLocationsDuplicate");
            this.cmsLocationsDuplicate.Click += new System.EventHandler(this.DuplicateLocation);
            // 
            // cmsLocationsMove
            // 
            this.cmsLocationsMove.Image = global::IxreRio.UI.Properties.Resources.move_32;
            this.cmsLocationsMove.Name = "cmsLocationsMove";
            resources.ApplyResources(this.cmsLocationsMove, "cmsLocationsMove");
            this.cmsLocationsMove.Click += new System.EventHandler(this.MoveLocation);
            // 
            // cmsLocationsDelete
            // 
            this.cmsLocationsDelete.Image = global::IxreRio.UI.Properties.Resources.delete_loc_32;
            this.cmsLocationsDelete.Name = "cmsLocationsDelete";
            resources.ApplyResources(this.cmsLocationsDelete, "cmsLocationsDelete");
            this.cmsLocationsDelete.Click += new System.EventHandler(this.DeleteLocation);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cmsLocationsPrintLabel
            // 
            this.cmsLocationsPrintLabel.Image = global::IxreRio.UI.Properties.Resources.barcode_32;
            this.cmsLocationsPrintLabel.Name = "cmsLocationsPrintLabel";
            resources.ApplyResources(this.cmsLocationsPrintLabel, "cmsLocationsPrintLabel");
            this.cmsLocationsPrintLabel.Click += new System.EventHandler(this.PrintLocationLabels);
            // 
            // pnlSearch
            // 
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.Controls.Add(this.lblSearchInfo);
            this.pnlSearch.Controls.Add(this.chkSearchIncludeRetired);
            this.pnlSearch.Controls.Add(this.chkSearchIncludeSubLocs);
            this.pnlSearch.Controls.Add(this.txtSearchLocation);
            this.pnlSearch.Controls.Add(this.cmdSearchLocation);
            this.pnlSearch.Controls.Add(this.cmdSavedSearches);
            this.pnlSearch.Controls.Add(this.cmdRunSearch);
            this.pnlSearch.Controls.Add(this.txtSearchSql);
            this.pnlSearch.Controls.Add(this.lblSearchSQL);
            this.pnlSearch.Controls.Add(this.lblSearchSQLSelect);
            this.pnlSearch.Controls.Add(this.txtSearchUserField);
            this.pnlSearch.Controls.Add(this.lblSearchUserFields);
            this.pnlSearch.Controls.Add(this.txtSearchExternalRef);
            this.pnlSearch.Controls.Add(this.lblSearchExtRef);
            this.pnlSearch.Controls.Add(this.cboLocation);
            this.pnlSearch.Controls.Add(this.lblSearchLocation);
            this.pnlSearch.Controls.Add(this.cboSearchSampleType);
            this.pnlSearch.Controls.Add(this.lblSearchSampleType);
            this.pnlSearch.Controls.Add(this.txtSearchBatchNo);
            this.pnlSearch.Controls.Add(this.cboSearchProject);
            this.pnlSearch.Controls.Add(this.lblSearchProject);
            this.pnlSearch.Controls.Add(this.lblSearchBatchNo);
            this.pnlSearch.Controls.Add(this.txtSearchSampNo);
            this.pnlSearch.Controls.Add(this.lblSearchSampNo);
            this.pnlSearch.Name = "pnlSearch";
            // 
            // lblSearchInfo
            // 
            resources.ApplyResources(this.lblSearchInfo, "lblSearchInfo");
            this.lblSearchInfo.ForeColor = System.Drawing.Color.White;
            this.lblSearchInfo.Name = "lblSearchInfo";
            // 
            // chkSearchIncludeRetired
            // 
            resources.ApplyResources(this.chkSearchIncludeRetired, "chkSearchIncludeRetired");
            this.chkSearchIncludeRetired.ForeColor = System.Drawing.Color.White;
            this.chkSearchIncludeRetired.Name = "chkSearchIncludeRetired";
            // 
            // chkSearchIncludeSubLocs
            // 
            resources.ApplyResources(this.chkSearchIncludeSubLocs, "chkSearchIncludeSubLocs");
            this.chkSearchIncludeSubLocs.Checked = true;
            this.chkSearchIncludeSubLocs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSearchIncludeSubLocs.ForeColor = System.Drawing.Color.White;
            this.chkSearchIncludeSubLocs.Name = "chkSearchIncludeSubLocs";
            // 
            // txtSearchLocation
            // 
            resources.ApplyResources(this.txtSearchLocation, "txtSearchLocation");
            this.txtSearchLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.txtSearchLocation.ForeColor = System.Drawing.Color.White;
            this.txtSearchLocation.Name = "txtSearchLocation";
            this.txtSearchLocation.ReadOnly = true;
            // 
            // cmdSearchLocation
            // 
            resources.ApplyResources(this.cmdSearchLocation, "cmdSearchLocation");
            this.cmdSearchLocation.Name = "cmdSearchLocation";
            this.cmdSearchLocation.UseVisualStyleBackColor = true;
            this.cmdSearchLocation.Click += new System.EventHandler(this.cmdSearchLocation_Click);
            // 
            // cmdSavedSearches
            // 
            resources.ApplyResources(this.cmdSavedSearches, "cmdSavedSearches");
            this.cmdSavedSearches.Name = "cmdSavedSearches";
            this.cmdSavedSearches.UseVisualStyleBackColor = true;
            this.cmdSavedSearches.Click += new System.EventHandler(this.cmdSavedSearches_Click);
            // 
            // cmdRunSearch
            // 
            resources.ApplyResources(this.cmdRunSearch, "cmdRunSearch");
            this.cmdRunSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRunSearch.Name = "cmdRunSearch";
            this.cmdRunSearch.UseVisualStyleBackColor = false;
            this.cmdRunSearch.Click += new System.EventHandler(this.cmdRunSearch_Click);
            // 
            // txtSearchSql
            // 
            resources.ApplyResources(this.txtSearchSql, "txtSearchSql");
            this.txtSearchSql.Name = "txtSearchSql";
            // 
            // lblSearchSQL
            // 
            resources.ApplyResources(this.lblSearchSQL, "lblSearchSQL");
            this.lblSearchSQL.ForeColor = System.Drawing.Color.White;
            this.lblSearchSQL.Name = "lblSearchSQL";
            // 
            // lblSearchSQLSelect
            // 
            resources.ApplyResources(this.lblSearchSQLSelect, "lblSearchSQLSelect");
            this.lblSearchSQLSelect.ForeColor = System.Drawing.Color.White;
            this.lblSearchSQLSelect.Name = "lblSearchSQLSelect";
            // 
            // txtSearchUserField
            // 
            resources.ApplyResources(this.txtSearchUserField, "txtSearchUserField");
            this.txtSearchUserField.Name = "txtSearchUserField";
            // 
            // lblSearchUserFields
            // 
            resources.ApplyResources(this.lblSearchUserFields, "lblSearchUserFields");
            this.lblSearchUserFields.ForeColor = System.Drawing.Color.White;
            this.lblSearchUserFields.Name = "lblSearchUserFields";
            // 
            // txtSearchExternalRef
            // 
            resources.ApplyResources(this.txtSearchExternalRef, "txtSearchExternalRef");
            this.txtSearchExternalRef.Name = "txtSearchExternalRef";
            // 
            // lblSearchExtRef
            // 
            resources.ApplyResources(this.lblSearchExtRef, "lblSearchExtRef");
            this.lblSearchExtRef.ForeColor = System.Drawing.Color.White;
            this.lblSearchExtRef.Name = "lblSearchExtRef";
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboLocation, "cboLocation");
            this.cboLocation.Name = "cboLocation";
            // 
            // lblSearchLocation
            // 
            resources.ApplyResources(this.lblSearchLocation, "lblSearchLocation");
            this.lblSearchLocation.ForeColor = System.Drawing.Color.White;
            this.lblSearchLocation.Name = "lblSearchLocation";
            // 
            // cboSearchSampleType
            // 
            this.cboSearchSampleType.DisplayMember = "Name";
            this.cboSearchSampleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboSearchSampleType, "cboSearchSampleType");
            this.cboSearchSampleType.Name = "cboSearchSampleType";
            this.cboSearchSampleType.ValueMember = "ID";
            // 
            // lblSearchSampleType
            // 
            resources.ApplyResources(this.lblSearchSampleType, "lblSearchSampleType");
            this.lblSearchSampleType.ForeColor = System.Drawing.Color.White;
            this.lblSearchSampleType.Name = "lblSearchSampleType";
            // 
            // txtSearchBatchNo
            // 
            resources.ApplyResources(this.txtSearchBatchNo, "txtSearchBatchNo");
            this.txtSearchBatchNo.Name = "txtSearchBatchNo";
            // 
            // cboSearchProject
            // 
            this.cboSearchProject.DisplayMember = "Name";
            this.cboSearchProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboSearchProject, "cboSearchProject");
            this.cboSearchProject.Name = "cboSearchProject";
            this.cboSearchProject.ValueMember = "ID";
            this.cboSearchProject.SelectedIndexChanged += new System.EventHandler(this.cboSearchProject_SelectedIndexChanged);
            // 
            // lblSearchProject
            // 
            resources.ApplyResources(this.lblSearchProject, "lblSearchProject");
            this.lblSearchProject.ForeColor = System.Drawing.Color.White;
            this.lblSearchProject.Name = "lblSearchProject";
            // 
            // lblSearchBatchNo
            // 
            resources.ApplyResources(this.lblSearchBatchNo, "lblSearchBatchNo");
            this.lblSearchBatchNo.ForeColor = System.Drawing.Color.White;
            this.lblSearchBatchNo.Name = "lblSearchBatchNo";
            // 
            // txtSearchSampNo
            // 
            resources.ApplyResources(this.txtSearchSampNo, "txtSearchSampNo");
            this.txtSearchSampNo.Name = "txtSearchSampNo";
            // 
            // lblSearchSampNo
            // 
            resources.ApplyResources(this.lblSearchSampNo, "lblSearchSampNo");
            this.lblSearchSampNo.ForeColor = System.Drawing.Color.White;
            this.lblSearchSampNo.Name = "lblSearchSampNo";
            // 
            // cmdRefreshList
            // 
            resources.ApplyResources(this.cmdRefreshList, "cmdRefreshList");
            this.cmdRefreshList.BackColor = System.Drawing.Color.White;
            this.cmdRefreshList.Name = "cmdRefreshList";
            this.cmdRefreshList.UseVisualStyleBackColor = false;
            this.cmdRefreshList.Click += new System.EventHandler(this.cmdRefreshList_Click);
            // 
            // pnlLegend
            // 
            resources.ApplyResources(this.pnlLegend, "pnlLegend");
            this.pnlLegend.BackColor = System.Drawing.Color.Transparent;
            this.pnlLegend.Controls.Add(this.lblLegend4);
            this.pnlLegend.Controls.Add(this.lblLegendCol4);
            this.pnlLegend.Controls.Add(this.lblLegendCol3);
            this.pnlLegend.Controls.Add(this.lblLegend3);
            this.pnlLegend.Controls.Add(this.lblLegendCol2);
            this.pnlLegend.Controls.Add(this.lblLegendCol1);
            this.pnlLegend.Controls.Add(this.lblLegend2);
            this.pnlLegend.Controls.Add(this.lblLegend1);
            this.pnlLegend.Name = "pnlLegend";
            // 
            // lblLegend4
            // 
            resources.ApplyResources(this.lblLegend4, "lblLegend4");
            this.lblLegend4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLegend4.Name = "lblLegend4";
            // 
            // lblLegendCol4
            // 
            resources.ApplyResources(this.lblLegendCol4, "lblLegendCol4");
            this.lblLegendCol4.BackColor = System.Drawing.Color.White;
            this.lblLegendCol4.ForeColor = System.Drawing.Color.Red;
            this.lblLegendCol4.Name = "lblLegendCol4";
            // 
            // lblLegendCol3
            // 
            resources.ApplyResources(this.lblLegendCol3, "lblLegendCol3");
            this.lblLegendCol3.BackColor = System.Drawing.Color.Khaki;
            this.lblLegendCol3.Name = "lblLegendCol3";
            // 
            // lblLegend3
            // 
            resources.ApplyResources(this.lblLegend3, "lblLegend3");
            this.lblLegend3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLegend3.Name = "lblLegend3";
            // 
            // lblLegendCol2
            // 
            resources.ApplyResources(this.lblLegendCol2, "lblLegendCol2");
            this.lblLegendCol2.BackColor = System.Drawing.Color.Orange;
            this.lblLegendCol2.Name = "lblLegendCol2";
            // 
            // lblLegendCol1
            // 
            resources.ApplyResources(this.lblLegendCol1, "lblLegendCol1");
            this.lblLegendCol1.BackColor = System.Drawing.Color.Bisque;
            this.lblLegendCol1.Name = "lblLegendCol1";
            // 
            // lblLegend2
            // 
            resources.ApplyResources(this.lblLegend2, "lblLegend2");
            this.lblLegend2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLegend2.Name = "lblLegend2";
            // 
            // lblLegend1
            // 
            resources.ApplyResources(this.lblLegend1, "lblLegend1");
            this.lblLegend1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLegend1.Name = "lblLegend1";
            // 
            // pnlListGrid
            // 
            this.pnlListGrid.Controls.Add(this.lblView);
            this.pnlListGrid.Controls.Add(this.radList);
            this.pnlListGrid.Controls.Add(this.radGrid);
            resources.ApplyResources(this.pnlListGrid, "pnlListGrid");
            this.pnlListGrid.Name = "pnlListGrid";
            // 
            // lblView
            // 
            this.lblView.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblView, "lblView");
            this.lblView.ForeColor = System.Drawing.Color.White;
            this.lblView.Name = "lblView";
            // 
            // radList
            // 
            resources.ApplyResources(this.radList, "radList");
            this.radList.Checked = true;
            this.radList.ForeColor = System.Drawing.Color.White;
            this.radList.Name = "radList";
            this.radList.TabStop = true;
            this.radList.UseVisualStyleBackColor = true;
            this.radList.CheckedChanged += new System.EventHandler(this.BoxViewChanged);
            // 
            // radGrid
            // 
            resources.ApplyResources(this.radGrid, "radGrid");
            this.radGrid.ForeColor = System.Drawing.Color.White;
            this.radGrid.Name = "radGrid";
            this.radGrid.UseVisualStyleBackColor = true;
            // 
            // grdExport
            // 
            resources.ApplyResources(this.grdExport, "grdExport");
            this.grdExport.Name = "grdExport";
            this.grdExport.Rows.DefaultSize = 22;
            this.grdExport.StyleInfo = resources.GetString("grdExport.StyleInfo");
            // 
            // grdSamples
            // 
            this.grdSamples.AllowEditing = false;
            this.grdSamples.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
            resources.ApplyResources(this.grdSamples, "grdSamples");
            this.grdSamples.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdSamples.ContextMenuStrip = this.cmsSamples;
            this.grdSamples.Name = "grdSamples";
            this.grdSamples.Rows.DefaultSize = 21;
            this.grdSamples.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdSamples.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Rows;
            this.grdSamples.StyleInfo = resources.GetString("grdSamples.StyleInfo");
            this.grdSamples.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.grdSamples.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdSamples_SelChanged);
            this.grdSamples.DoubleClick += new System.EventHandler(this.EditSamples);
            // 
            // cmsSamples
            // 
            this.cmsSamples.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsSamplesNew,
            this.cmsSamplesEdit,
            this.cmsSamplesSplit,
            this.cmsSamplesMove,
            this.cmsSamplesAddMy,
            this.toolStripSeparator3,
            this.cmsSamplesBookOut,
            this.cmsSamplesBookIn,
            this.toolStripSeparator6,
            this.cmsSamplesRetire,
            this.cmsSamplesDispose,
            this.toolStripSeparator4,
            this.cmsSamplesHistory,
            this.toolStripSeparator5,
            this.cmsSamplesPrintLabel,
            this.cmsSamplesPrintGrid,
            this.cmsSamplesExportGrid});
            this.cmsSamples.Name = "cmsSamples";
            resources.ApplyResources(this.cmsSamples, "cmsSamples");
            // 
            // cmsSamplesNew
            // 
            this.cmsSamplesNew.Image = global::IxreRio.UI.Properties.Resources.new_sample_32;
            this.cmsSamplesNew.Name = "cmsSamplesNew";
            resources.ApplyResources(this.cmsSamplesNew, "cmsSamplesNew");
            this.cmsSamplesNew.Click += new System.EventHandler(this.AddNewSamples);
            // 
            // cmsSamplesEdit
            // 
            this.cmsSamplesEdit.Image = global::IxreRio.UI.Properties.Resources.edit_sample_32;
            this.cmsSamplesEdit.Name = "cmsSamplesEdit";
            resources.ApplyResources(this.cmsSamplesEdit, "cmsSamplesEdit");
            this.cmsSamplesEdit.Click += new System.EventHandler(this.EditSamples);
            // 
            // cmsSamplesSplit
            // 
            this.cmsSamplesSplit.Image = global::IxreRio.UI.Properties.Resources.Test_tubes_split_32;
            this.cmsSamplesSplit.Name = "cmsSamplesSplit";
            resources.ApplyResources(this.cmsSamplesSplit, "cmsSamplesSplit");
            this.cmsSamplesSplit.Click += new System.EventHandler(this.SplitSample);
            // 
            // cmsSamplesMove
            // 
            this.cmsSamplesMove.Image = global::IxreRio.UI.Properties.Resources.move_sample_32;
            this.cmsSamplesMove.Name = "cmsSamplesMove";
            resources.ApplyResources(this.cmsSamplesMove, "cmsSamplesMove");
            this.cmsSamplesMove.Click += new System.EventHandler(this.MoveSamples);
            // 
            // cmsSamplesAddMy
            // 
            this.cmsSamplesAddMy.Image = global::IxreRio.UI.Properties.Resources.mysamples_add_32;
            this.cmsSamplesAddMy.Name = "cmsSamplesAddMy";
            resources.ApplyResources(this.cmsSamplesAddMy, "cmsSamplesAddMy");
            this.cmsSamplesAddMy.Click += new System.EventHandler(this.cmsSamplesAddMy_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // cmsSamplesBookOut
            // 
            this.cmsSamplesBookOut.Image = global::IxreRio.UI.Properties.Resources.arrow_up_32;
            this.cmsSamplesBookOut.Name = "cmsSamplesBookOut";
            resources.ApplyResources(this.cmsSamplesBookOut, "cmsSamplesBookOut");
            this.cmsSamplesBookOut.Click += new System.EventHandler(this.BookOutSamples);
            // 
            // cmsSamplesBookIn
            // 
            this.cmsSamplesBookIn.Image = global::IxreRio.UI.Properties.Resources.arrow_down_32;
            this.cmsSamplesBookIn.Name = "cmsSamplesBookIn";
            resources.ApplyResources(this.cmsSamplesBookIn, "cmsSamplesBookIn");
            this.cmsSamplesBookIn.Click += new System.EventHandler(this.BookInSamples);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // cmsSamplesRetire
            // 
            this.cmsSamplesRetire.Image = global::IxreRio.UI.Properties.Resources.retire_32;
            this.cmsSamplesRetire.Name = "cmsSamplesRetire";
            resources.ApplyResources(this.cmsSamplesRetire, "cmsSamplesRetire");
            this.cmsSamplesRetire.Click += new System.EventHandler(this.RetireSamples);
            // 
            // cmsSamplesDispose
            // 
            this.cmsSamplesDispose.Image = global::IxreRio.UI.Properties.Resources.trash_32;
            this.cmsSamplesDispose.Name = "cmsSamplesDispose";
            resources.ApplyResources(this.cmsSamplesDispose, "cmsSamplesDispose");
            this.cmsSamplesDispose.Click += new System.EventHandler(this.DisposeSamples);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cmsSamplesHistory
            // 
            this.cmsSamplesHistory.CheckOnClick = true;
            this.cmsSamplesHistory.Image = global::IxreRio.UI.Properties.Resources.history_32;
            this.cmsSamplesHistory.Name = "cmsSamplesHistory";
            resources.ApplyResources(this.cmsSamplesHistory, "cmsSamplesHistory");
            this.cmsSamplesHistory.Click += new System.EventHandler(this.ViewHistory);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // cmsSamplesPrintLabel
            // 
            this.cmsSamplesPrintLabel.Image = global::IxreRio.UI.Properties.Resources.barcode_32;
            this.cmsSamplesPrintLabel.Name = "cmsSamplesPrintLabel";
            resources.ApplyResources(this.cmsSamplesPrintLabel, "cmsSamplesPrintLabel");
            this.cmsSamplesPrintLabel.Click += new System.EventHandler(this.PrintSampleLabels);
            // 
            // cmsSamplesPrintGrid
            // 
            this.cmsSamplesPrintGrid.Image = global::IxreRio.UI.Properties.Resources.grid_print_32;
            this.cmsSamplesPrintGrid.Name = "cmsSamplesPrintGrid";
            resources.ApplyResources(this.cmsSamplesPrintGrid, "cmsSamplesPrintGrid");
            this.cmsSamplesPrintGrid.Click += new System.EventHandler(this.cmsSamplesPrintGrid_Click);
            // 
            // cmsSamplesExportGrid
            // 
            this.cmsSamplesExportGrid.Image = global::IxreRio.UI.Properties.Resources.grid_export_32;
            this.cmsSamplesExportGrid.Name = "cmsSamplesExportGrid";
            resources.ApplyResources(this.cmsSamplesExportGrid, "cmsSamplesExportGrid");
            this.cmsSamplesExportGrid.Click += new System.EventHandler(this.cmsSamplesExportGrid_Click);
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.ForeColor = System.Drawing.Color.White;
            this.lblProject.Name = "lblProject";
            // 
            // cboProjectMain
            // 
            this.cboProjectMain.DisplayMember = "Name";
            this.cboProjectMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboProjectMain, "cboProjectMain");
            this.cboProjectMain.ForeColor = System.Drawing.Color.Black;
            this.cboProjectMain.FormattingEnabled = true;
            this.cboProjectMain.Name = "cboProjectMain";
            this.cboProjectMain.ValueMember = "ID";
            this.cboProjectMain.SelectedIndexChanged += new System.EventHandler(this.cboProjectMain_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblLocation.Name = "lblLocation";
            // 
            // pnlBox
            // 
            resources.ApplyResources(this.pnlBox, "pnlBox");
            this.pnlBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.pnlBox.Controls.Add(this.chkFitGridToArea);
            this.pnlBox.Controls.Add(this.lblGridCellSize);
            this.pnlBox.Controls.Add(this.pBar);
            this.pnlBox.Controls.Add(this.tbGridCellSize);
            this.pnlBox.Name = "pnlBox";
            // 
            // chkFitGridToArea
            // 
            resources.ApplyResources(this.chkFitGridToArea, "chkFitGridToArea");
            this.chkFitGridToArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.chkFitGridToArea.Name = "chkFitGridToArea";
            this.chkFitGridToArea.UseVisualStyleBackColor = true;
            this.chkFitGridToArea.CheckedChanged += new System.EventHandler(this.chkFitGridToArea_CheckedChanged);
            // 
            // lblGridCellSize
            // 
            this.lblGridCellSize.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblGridCellSize, "lblGridCellSize");
            this.lblGridCellSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.lblGridCellSize.Name = "lblGridCellSize";
            // 
            // pBar
            // 
            resources.ApplyResources(this.pBar, "pBar");
            this.pBar.Name = "pBar";
            // 
            // tbGridCellSize
            // 
            resources.ApplyResources(this.tbGridCellSize, "tbGridCellSize");
            this.tbGridCellSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.tbGridCellSize.LargeChange = 10;
            this.tbGridCellSize.Maximum = 150;
            this.tbGridCellSize.Minimum = 50;
            this.tbGridCellSize.Name = "tbGridCellSize";
            this.tbGridCellSize.SmallChange = 10;
            this.tbGridCellSize.TickFrequency = 10;
            this.tbGridCellSize.Value = 100;
            this.tbGridCellSize.ValueChanged += new System.EventHandler(this.tbGridCellSize_ValueChanged);
            // 
            // tmrMinute
            // 
            this.tmrMinute.Interval = 60000;
            this.tmrMinute.Tick += new System.EventHandler(this.tmrMinute_Tick);
            // 
            // tmrRefreshLocations
            // 
            this.tmrRefreshLocations.Interval = 10000;
            this.tmrRefreshLocations.Tick += new System.EventHandler(this.tmrRefreshLocations_Tick);
            // 
            // tsNotifications
            // 
            this.tsNotifications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.tsNotifications, "tsNotifications");
            this.tsNotifications.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsNotifications.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslNotify,
            this.toolStripSeparator10,
            this.tsbNotifyMessages,
            this.toolStripSeparator8,
            this.tsbNotifyDateAlerts,
            this.toolStripSeparator9,
            this.tslSampleCount,
            this.toolStripSeparator11,
            this.tslAutoLogout,
            this.tsbNotifyLocksChanged,
            this.tsbNotifyLocationChanged});
            this.tsNotifications.Name = "tsNotifications";
            // 
            // tslNotify
            // 
            this.tslNotify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.tslNotify.Name = "tslNotify";
            resources.ApplyResources(this.tslNotify, "tslNotify");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // tsbNotifyMessages
            // 
            this.tsbNotifyMessages.AutoToolTip = false;
            this.tsbNotifyMessages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.tsbNotifyMessages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNotifyMessages.ForeColor = System.Drawing.Color.DarkGreen;
            this.tsbNotifyMessages.Name = "tsbNotifyMessages";
            resources.ApplyResources(this.tsbNotifyMessages, "tsbNotifyMessages");
            this.tsbNotifyMessages.Click += new System.EventHandler(this.ViewMessages);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsbNotifyDateAlerts
            // 
            this.tsbNotifyDateAlerts.AutoToolTip = false;
            this.tsbNotifyDateAlerts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNotifyDateAlerts.ForeColor = System.Drawing.Color.DarkGreen;
            this.tsbNotifyDateAlerts.Name = "tsbNotifyDateAlerts";
            resources.ApplyResources(this.tsbNotifyDateAlerts, "tsbNotifyDateAlerts");
            this.tsbNotifyDateAlerts.Click += new System.EventHandler(this.tsbNotifyDateAlerts_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tslSampleCount
            // 
            this.tslSampleCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslSampleCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.tslSampleCount.Name = "tslSampleCount";
            resources.ApplyResources(this.tslSampleCount, "tslSampleCount");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tslAutoLogout
            // 
            this.tslAutoLogout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslAutoLogout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.tslAutoLogout.Name = "tslAutoLogout";
            resources.ApplyResources(this.tslAutoLogout, "tslAutoLogout");
            // 
            // tsbNotifyLocksChanged
            // 
            this.tsbNotifyLocksChanged.AutoToolTip = false;
            this.tsbNotifyLocksChanged.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNotifyLocksChanged.ForeColor = System.Drawing.Color.Red;
            this.tsbNotifyLocksChanged.Name = "tsbNotifyLocksChanged";
            resources.ApplyResources(this.tsbNotifyLocksChanged, "tsbNotifyLocksChanged");
            this.tsbNotifyLocksChanged.Click += new System.EventHandler(this.tsbNotifyLocksChanged_Click);
            // 
            // tsbNotifyLocationChanged
            // 
            this.tsbNotifyLocationChanged.AutoToolTip = false;
            this.tsbNotifyLocationChanged.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbNotifyLocationChanged.ForeColor = System.Drawing.Color.Red;
            this.tsbNotifyLocationChanged.Name = "tsbNotifyLocationChanged";
            resources.ApplyResources(this.tsbNotifyLocationChanged, "tsbNotifyLocationChanged");
            this.tsbNotifyLocationChanged.Click += new System.EventHandler(this.tsbNotifyLocationChanged_Click);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(53)))), ((int)(((byte)(101)))));
            this.Controls.Add(this.tsNotifications);
            this.Controls.Add(this.splMain);
            this.Controls.Add(this.rbnMain);
            this.Name = "frmMain";
            this.VisualStyleHolder = C1.Win.C1Ribbon.VisualStyle.Office2010Blue;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rbnMain)).EndInit();
            this.splMain.Panel1.ResumeLayout(false);
            this.splMain.Panel1.PerformLayout();
            this.splMain.Panel2.ResumeLayout(false);
            this.splMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).EndInit();
            this.splMain.ResumeLayout(false);
            this.cmsLocations.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLegend.ResumeLayout(false);
            this.pnlLegend.PerformLayout();
            this.pnlListGrid.ResumeLayout(false);
            this.pnlListGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSamples)).EndInit();
            this.cmsSamples.ResumeLayout(false);
            this.pnlBox.ResumeLayout(false);
            this.pnlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbGridCellSize)).EndInit();
            this.tsNotifications.ResumeLayout(false);
            this.tsNotifications.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
