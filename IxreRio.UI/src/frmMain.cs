/*
 * Main window of the sample inventory application, running the whole start, login and logout
 * cycle. On load it runs a startup check, shows a splash dialog, then calls Login. A successful
 * login runs Initialize, which builds the title, combos, location tree, sample grid and timers.
 * LogOut clears the user, hides the working area, stops the timers and calls Login again. So the
 * form moves between login and a filled main view until the login dialog is closed without OK,
 * which exits the application.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using IxreRio.BO;
using IxreRio.BL;
using Common = IxreRio.UI.Common;
using Location = IxreRio.BO.Location;
using Forms = IxreRio.UI.Forms;

namespace IxreRio.UI
{
  public partial class frmMain : C1.Win.C1Ribbon.C1RibbonForm
  {
		/// <summary>
		/// Controls for the split view: the location tree and its filters on one side, the search
		/// criteria panel, the colour legend and the project and view selectors.
		/// </summary>
		internal System.Windows.Forms.SplitContainer splMain;
		internal System.Windows.Forms.CheckBox chkRetired;
		internal System.Windows.Forms.CheckBox chkSubLocations;
		internal System.Windows.Forms.TreeView treLocations;
		internal System.Windows.Forms.Panel pnlSearch;
		internal System.Windows.Forms.Label lblSearchInfo;
		internal System.Windows.Forms.CheckBox chkSearchIncludeRetired;
		internal System.Windows.Forms.CheckBox chkSearchIncludeSubLocs;
		internal System.Windows.Forms.TextBox txtSearchLocation;
		internal System.Windows.Forms.Button cmdSearchLocation;
		internal System.Windows.Forms.Button cmdSavedSearches;
		internal System.Windows.Forms.Button cmdRunSearch;
		internal System.Windows.Forms.TextBox txtSearchSql;
		internal System.Windows.Forms.Label lblSearchSQL;
		internal System.Windows.Forms.Label lblSearchSQLSelect;
		internal System.Windows.Forms.TextBox txtSearchUserField;
		internal System.Windows.Forms.Label lblSearchUserFields;
		internal System.Windows.Forms.TextBox txtSearchExternalRef;
		internal System.Windows.Forms.Label lblSearchExtRef;
		internal System.Windows.Forms.ComboBox cboLocation;
		internal System.Windows.Forms.Label lblSearchLocation;
		internal System.Windows.Forms.ComboBox cboSearchSampleType;
		internal System.Windows.Forms.Label lblSearchSampleType;
		internal System.Windows.Forms.TextBox txtSearchBatchNo;
		internal System.Windows.Forms.ComboBox cboSearchProject;
		internal System.Windows.Forms.Label lblSearchProject;
		internal System.Windows.Forms.Label lblSearchBatchNo;
		internal System.Windows.Forms.TextBox txtSearchSampNo;
		internal System.Windows.Forms.Label lblSearchSampNo;
		internal System.Windows.Forms.Panel pnlLegend;
		internal System.Windows.Forms.Label lblLegendCol2;
		internal System.Windows.Forms.Label lblLegendCol1;
		internal System.Windows.Forms.Label lblLegend2;
		internal System.Windows.Forms.Label lblLegend1;
		internal System.Windows.Forms.Label lblView;
		internal System.Windows.Forms.Label lblProject;
		internal System.Windows.Forms.ComboBox cboProjectMain;
		internal System.Windows.Forms.Label lblLocation;

    private System.ComponentModel.IContainer components;
    private C1.Win.C1Ribbon.C1Ribbon rbnMain;
    /// <summary>
    /// Set to true for the whole of Initialize and cleared in its finally block, whether
    /// initialization succeeds or throws.
    /// </summary>
    private bool Loading { get; set; }
    private string LocationNames { get; set; }
    /// <summary>
    /// Holds the locked-sample ID string read from SampleManager at the end of Initialize, after
    /// the grid has been filled for the new session.
    /// </summary>
    private string CurrentLockedIDString { get; set; }
    private string NewLockedIDString { get; set; }
    private Location  SearchLocation { get; set; }
    private Location SelectedLocation { get; set; }
    private ViewMode Mode { get; set; }
    internal System.Windows.Forms.Panel pnlBox;
    internal System.Windows.Forms.ProgressBar pBar;
    private System.Windows.Forms.ContextMenuStrip cmsLocations;
    private System.Windows.Forms.ContextMenuStrip cmsSamples;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsNewSample;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsNewLoc;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsDuplicate;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsMove;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsEdit;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsPrintLabel;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesNew;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesEdit;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesSplit;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesMove;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesBookOut;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesBookIn;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesAddMy;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesRetire;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesDispose;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesHistory;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesPrintLabel;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesPrintGrid;
    private System.Windows.Forms.ToolStripMenuItem cmsSamplesExportGrid;
    private System.Windows.Forms.Timer tmrMinute;
    private C1.Win.C1FlexGrid.C1FlexGrid grdSamples;
    private System.Windows.Forms.Timer tmrRefreshLocations;
    private C1.Win.C1Ribbon.RibbonTab rbnTabLocsSamples;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpLocations;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsNew;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsDuplicate;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpSamples;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsMove;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsEdit;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsDelete;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLocationsPrintLabel;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesNew;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesEdit;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesSplit;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesMove;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesBookIn;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesBookOut;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesAddMy;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesRetire;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesDispose;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesHistory;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesPrintLabel;
    private C1.Win.C1Ribbon.RibbonTab rbnTabAdmin;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpApplication;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpConfig;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpAdmin;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpHelp;
    private C1.Win.C1Ribbon.RibbonTab rbnTabMobile;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpNoActiveSync;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpScanning;
    private C1.Win.C1Ribbon.RibbonTab rbnTabReporting;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpReporting;
    private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
    private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
    private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnExit;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnLogout;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigSettings;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigCompany;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigUsers;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigSampleTypes;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigMassUnits;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigDispReasons;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigDefColOrder;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigLabelDesigner;
    private C1.Win.C1Ribbon.RibbonMenu rbnMnuAdminArchive;
    private C1.Win.C1Ribbon.RibbonMenu rbnMnuAdminDalritro;
    private C1.Win.C1Ribbon.RibbonMenu rbnMnuAdminBatch;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminDBImport;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnHelp;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnHelpAbout;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnMobileAuditMgr;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnOfflineModeMgr;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblMobileNoDevice;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblMobileNoDeviceWin7;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblMobileNoDeviceXP;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnScanningBookIn;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnScanningBookOut;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnScanningMove;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnScanningRetire;
    private C1.Win.C1Ribbon.RibbonLabel rbLblReportsSelect;
    private C1.Win.C1Ribbon.RibbonComboBox rbnCboReportsSelect;
    private C1.Win.C1Ribbon.RibbonLabel ribbonLabel7;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator1;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblReportsCriteria;
    private C1.Win.C1Ribbon.RibbonTextBox rbnTxtReportsFilter;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator2;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblReportsDateRange;
    private C1.Win.C1Ribbon.RibbonDatePicker rbnDtpReportsDateFrom;
    private C1.Win.C1Ribbon.RibbonDatePicker rbnDtpReportsDateTo;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator3;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnReportsRun;
    private C1.Win.C1Ribbon.RibbonComboBox rbnCboReportsFilter;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem cmsLocationsExpand;
    private System.Windows.Forms.RadioButton radSearch;
    private System.Windows.Forms.RadioButton radLocations;
    private System.Windows.Forms.LinkLabel lblExpandAll;
    private System.Windows.Forms.RadioButton radList;
    private System.Windows.Forms.RadioButton radGrid;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnConfigProjects;
    private System.Windows.Forms.ToolStrip tsNotifications;
    private System.Windows.Forms.ToolStripLabel tslNotify;
    private System.Windows.Forms.ToolStripButton tsbNotifyMessages;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripButton tsbNotifyDateAlerts;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpMobile;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripLabel tslSampleCount;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.RadioButton radAlerts;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminDateAlerts;
    internal System.Windows.Forms.Label lblLegendCol3;
    internal System.Windows.Forms.Label lblLegend3;
    internal System.Windows.Forms.ComboBox cboShow;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnArchiveAdd;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnArchiveView;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminBatchRetire;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminBatchDispose;
    private C1.Win.C1FlexGrid.C1FlexGrid grdExport;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminUnRetire;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnSamplesImport;
    private C1.Win.C1Ribbon.RibbonLabel rbnLblAdminLanguage;
    private C1.Win.C1Ribbon.RibbonComboBox rbnCboAdminLanguage;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator4;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator6;
    private C1.Win.C1Ribbon.RibbonSeparator rbnSepEdit;
    private C1.Win.C1Ribbon.RibbonSeparator rbnSepBookInOut;
    private C1.Win.C1Ribbon.RibbonSeparator rbnSepRetireDispose;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripLabel tslAutoLogout;
    private System.Windows.Forms.TrackBar tbGridCellSize;
    internal System.Windows.Forms.Label lblGridCellSize;
    private System.Windows.Forms.Panel pnlListGrid;
    internal System.Windows.Forms.Label lblLegend4;
    internal System.Windows.Forms.Label lblLegendCol4;
    private System.Windows.Forms.ToolStripButton tsbNotifyLocationChanged;
    private C1.Win.C1Ribbon.RibbonGroup rbnGrpAdminMessages;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminNewMessage;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminMessages;
    private System.Windows.Forms.ToolStripButton tsbNotifyLocksChanged;
    private System.Windows.Forms.CheckBox chkFitGridToArea;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnDalritroRunSQL;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnDalritroChangePW;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnAdminThrowException;
    private System.Windows.Forms.Button cmdRefreshList;
    private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator5;
    private C1.Win.C1Ribbon.RibbonButton rbnBtnUserPrefs;

    /// <summary>
    /// Field list for the sample grid, loaded in Initialize from SampleFieldManager for the project
    /// selected in cboProjectMain and set before FillGrid runs.
    /// </summary>
    public SampleFieldList CurrentListFields { get; set; }

    public frmMain()
    {
      InitializeComponent();
    }

    private bool RefreshRequired { get; set; }

    /// <summary>
    /// Order matters here: the background is set first, and StartApp must succeed before any dialog
    /// appears. If it fails, the method returns after Application.Exit, so neither the splash nor
    /// the login dialog is shown.
    /// </summary>
    private void frmMain_Load(object sender, System.EventArgs e)
    {
      BackgroundColor = Forms.MainFormBackColor;

      if (!Startup.StartApp())
      {
        Application.Exit();
        return;
      }

      // The splash is shown modally and disposed explicitly, because a form shown with ShowDialog
      // is not disposed when it closes.
      var splash = new frmSplash();
      splash.ShowDialog();
      splash.Dispose();

      Login();
    }

    /// <summary>
    /// Clears Config.CurrentUser before showing the login dialog, so no user from an earlier
    /// session is in place while it is open. Only an OK result leads to Initialize; any other
    /// result, such as cancelling or closing the dialog, exits the application.
    /// </summary>
    private void Login()
    {
      Config.CurrentUser = null;

      var login = new frmLogin();
      login.ShowDialog();

      if (login.DialogResult == DialogResult.OK)
        Initialize();
      else
        Application.Exit();
    }

    /// <summary>
    /// Reverses the visible state that Initialize sets up: the title loses the user name, and the
    /// ribbon, split area and notification strip are hidden. The minute timer is stopped, so
    /// periodic checks do not run while nobody is logged in. It then calls Login, so the same form
    /// instance is reused for the next session.
    /// </summary>
    private void LogOut()
    {
      Config.CurrentUser = null;
      Text = "Dalritro Sample Inventory " + (Config.IsDemo ? "Demo" : "");
      rbnMain.Visible = false;
      splMain.Visible = false;
      tsNotifications.Visible = false;
      tmrMinute.Enabled = false;

      // TimeOutTimer.Instance can be null, hence the guard. When it exists, the timer is disabled
      // and CheckTimeOut is detached, so this form stops handling its ticks after logout.
      var timer = TimeOutTimer.Instance;
      if (timer != null)
      {
        timer.Enabled = false;
        timer.Tick -= CheckTimeOut;
      }
      tslAutoLogout.Visible = false;
      Login();
    }

    /// <summary>
    /// Builds the main view for the logged-in user, in an order the later steps depend on.
    /// Translation and combo setup come first. The location tree is then filled and its first node
    /// selected, which requires at least one root node. Next the project combo is filled, because
    /// its SelectedValue is read further down. Any exception, for example from an empty tree or a
    /// missing current user, is reported through Messaging.ShowRuntimeError rather than ending the
    /// application.
    /// </summary>
    private void Initialize()
    {
      Loading = true;

      try
      {
        // The label is fetched through the translator with an English fallback. The title then
        // reads as "Dalritro", the product name, "(Demo)" in demo mode, then a bar, the label and
        // the user name.
        var userText = Gnosis.Globalizer.Translator.GetString("CURRENT_USER", "Current User");
        Text = "Dalritro " + Application.ProductName + " " +
          (Config.IsDemo ? "(Demo)" : "") +
          " | " + userText + ": " + Config.CurrentUser.UserName;
        // Starts the splitter at the left panel's minimum size.
        splMain.SplitterDistance = splMain.Panel1MinSize;

        ResizeSearchControls();
        FillShowCombo();
        FillLanguageCombo();
        Translate();

        // The first node is selected straight after filling; if FillLocationTree adds no nodes,
        // Nodes[0] throws and the catch block handles it.
        FillLocationTree(0, false);
        treLocations.SelectedNode = treLocations.Nodes[0];
        // Must run before the cast of cboProjectMain.SelectedValue below; a null SelectedValue
        // would fail to unbox to int.
        FillProjectCombo(0);

        SetMenus();

        // Starts the view in list mode rather than grid mode.
        radList.Checked = true;
        radGrid.Checked = false;

        FillReportsCombo();
        // Default report range is a one-month window: the start is midnight of the same day one
        // month earlier, and the end is the current moment rather than the end of today.
        rbnDtpReportsDateFrom.Value = DateTime.Today.AddMonths(-1);
        rbnDtpReportsDateTo.Value = DateTime.Now;

        // Alerts and messages are checked once immediately, and the minute timer is enabled only
        // afterwards.
        CheckAlerts();
        CheckMessages();
        tmrMinute.Enabled = true;

        // Named grid styles for row states: booked out in bisque, normal in white, retired in
        // orange, locked in red text, and three alert states in light green, khaki and salmon.
        grdSamples.Styles.Add("BookOut").BackColor = Color.Bisque;
        grdSamples.Styles.Add("Normal").BackColor = Color.White;
        grdSamples.Styles.Add("Retired").BackColor = Color.Orange;
        grdSamples.Styles.Add("Locked").ForeColor = Color.Red;
        grdSamples.Styles.Add("AlertOK").BackColor = Color.FromArgb(192, 255, 192);
        grdSamples.Styles.Add("AlertUnknown").BackColor = Color.Khaki;
        grdSamples.Styles.Add("AlertActive").BackColor = Color.Salmon;

        // Reads the selected project's ID as an int to pick which sample fields the grid shows;
        // FillGrid then uses CurrentListFields.
        CurrentListFields = SampleFieldManager.GetDisplayList((int)cboProjectMain.SelectedValue);
        FillGrid();
        // Captures the locked-ID string after the grid is filled, as a starting reference for this
        // session.
        CurrentLockedIDString = SampleManager.GetLockedIDString();

        SetTimeOutTimer();
        rbnMain.SelectedTabIndex = 0;
        // The ribbon, split area and notifications are made visible only after everything is
        // filled, so the user never sees a half-built view.
        rbnMain.Visible = true;
        Loading = true;
        splMain.Visible = true;
        tsNotifications.Visible = true;
      }
      catch(Exception ex)
      {
        Messaging.ShowRuntimeError(ex, "frmMain.Initialize()");
      }
      finally
      {
        // Runs on success and on failure, so Loading does not stay true after a failed
        // initialization.
        Loading = false;
      }
    }

    /// <summary>
    /// Binds the view selector to an array of anonymous objects: the display text is the translated
    /// caption, and the value is a one-letter code (L for locations, S for search, A for alerts).
    /// Selecting index 0 makes locations the starting view.
    /// </summary>
    private void FillShowCombo()
    {
      // Add new combo box items
      var locations = Gnosis.Globalizer.Translator.GetString("LOCATIONS", "Locations");
      var search = Gnosis.Globalizer.Translator.GetString("SEARCH", "Search");
      var alerts = Gnosis.Globalizer.Translator.GetString("ALERTS", "Alerts");
      var table = new[]
      {
        new { ID = "L", Text = locations },
        new { ID = "S", Text = search },
        new { ID = "A", Text = alerts }
      };
      // Data Source is now the table.
      cboShow.DataSource = table;
      cboShow.DisplayMember = "Text";
      cboShow.ValueMember = "ID";
      cboShow.SelectedIndex = 0;
    }

    /// <summary>
    /// Rebuilds the language list from the installed cultures. Each entry shows the culture's
    /// native name and carries the culture name in Tag. The entry whose culture name exactly equals
    /// the translator's current culture becomes selected. If none match, nothing is selected; if
    /// several match, the last one wins.
    /// </summary>
    private void FillLanguageCombo()
    {
      rbnCboAdminLanguage.Items.Clear();
      foreach (var culture in Common.GetInstalledCultures())
      {
        var button = new C1.Win.C1Ribbon.RibbonButton(culture.NativeName);
        button.Tag = culture.Name;
        rbnCboAdminLanguage.Items.Add(button);
        if (Gnosis.Globalizer.Translator.CurrentCulture == culture.Name)
        {
          rbnCboAdminLanguage.SelectedItem = button;
        }
      }
    }

    /// <summary>
    /// Rebuilds the report selector with ten built-in reports in a fixed order. Each caption is
    /// translated with an English fallback, and each Tag holds its BuiltInReportID. Code that reads
    /// the selection can therefore identify the report without depending on the displayed language.
    /// </summary>
    private void FillReportsCombo()
    {
      //Remove all items from reports combo
      rbnCboReportsSelect.Items.Clear();

      // Items are cleared just above, so calling this again after a language change replaces the
      // entries instead of adding a second set.
      var sampleItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_SAMPLE_HISTORY", "Sample history"));
      sampleItem.Tag = BuiltInReportID.SampleHistory;
      rbnCboReportsSelect.Items.Add(sampleItem);

      var batchItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_BATCH_HISTORY", "Batch history"));
      batchItem.Tag = BuiltInReportID.BatchHistory;
      rbnCboReportsSelect.Items.Add(batchItem);

      var projectHistory = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_PROJECT_HISTORY", "Project history"));
      projectHistory.Tag = BuiltInReportID.ProjectHistory;
      rbnCboReportsSelect.Items.Add(projectHistory);

      var technicianHistory = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_TECH_HISTORY", "Technician history"));
      technicianHistory.Tag = BuiltInReportID.TechnicianHistory;
      rbnCboReportsSelect.Items.Add(technicianHistory);

      // The next three entries cover samples by state: booked out, retired and disposed.
      var samplesBookedOutItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_SAMPLES_BOOKED_OUT", "All samples booked out"));
      samplesBookedOutItem.Tag = BuiltInReportID.SamplesBookedOut;
      rbnCboReportsSelect.Items.Add(samplesBookedOutItem);

      var retiredSamplesItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_RETIRED_SAMPLES", "All retired samples"));
      retiredSamplesItem.Tag = BuiltInReportID.RetiredSamples;
      rbnCboReportsSelect.Items.Add(retiredSamplesItem);

      var disposedSamplesItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_DISPOSED_SAMPLES", "All disposed samples"));
      disposedSamplesItem.Tag = BuiltInReportID.DisposedSamples;
      rbnCboReportsSelect.Items.Add(disposedSamplesItem);

      var sublocationStatusItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_SUBLOC_STATUS", "Sub-location status"));
      sublocationStatusItem.Tag = BuiltInReportID.SublocationStatus;
      rbnCboReportsSelect.Items.Add(sublocationStatusItem);

      // The last two entries are exports, scoped by batch and by project respectively.
      var exportSamplesBatchItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_EXPORT_BATCH", "Export samples in batch"));
      exportSamplesBatchItem.Tag = BuiltInReportID.ExportBatch;
      rbnCboReportsSelect.Items.Add(exportSamplesBatchItem);

      var exportSamplesProjectItem = new C1.Win.C1Ribbon.RibbonButton(Gnosis.Globalizer.Translator.GetString("RPT_EXPORT_PROJECT", "Export samples in project"));
      exportSamplesProjectItem.Tag = BuiltInReportID.ExportProject;
      rbnCboReportsSelect.Items.Add(exportSamplesProjectItem);
    }
  }
}
