/*
 * Runs a scanning dialog that gathers samples by scanned code into a grid and a parallel
 * SampleList, then applies one action (book in, book out, move or retire) to the whole list on
 * Save. Load captions the grid, binds the mode combo and calls SetMode, which calls Clear to start
 * empty. Each Enter in the scan box runs ProcessScan, which validates the code and appends both a
 * grid row and a Samples entry. Remove and Clear keep the two in step, and Save dispatches on Mode
 * and clears after full success. Mode, Samples and SelectedLocation are shared state, and the mode
 * combo stays locked while rows are listed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gnosis.Globalizer;
using Gnosis.Helpers;
using Dalritro.Samples.RegistryManager;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
  public class frmScanning : Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblTitle;
    internal System.Windows.Forms.Button cmdOK;
    internal System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.Button cmdRemove;
    private C1.Win.C1FlexGrid.C1FlexGrid grdSamples;
    internal System.Windows.Forms.TextBox txtLocation;
    internal System.Windows.Forms.Button cmdLocation;
    internal System.Windows.Forms.Label lblLocation;
    internal System.Windows.Forms.TextBox txtScan;
    internal System.Windows.Forms.Label lblScan;
    internal System.Windows.Forms.Label lblScanError;
    internal System.Windows.Forms.Label lblMode;
    private System.Windows.Forms.ComboBox cboMode;
    internal System.Windows.Forms.Button cmdClear;

    public frmScanning()
    {
      InitializeComponent();
    }

    // ------------------------------------------------------------------------
    public bool Loading { get; set; }
    /// <summary>
    /// Read during Load to preselect the combo. After that, cboMode_SelectedIndexChanged rewrites
    /// it.
    /// </summary>
    public ScanningMode Mode { get; set; }
    public Location SelectedLocation { get; set; }
    /// <summary>
    /// Null until the first accepted scan. Clear and a cancelled close set it back to null, so
    /// readers must allow for null.
    /// </summary>
    public SampleList Samples { get; set; }
    /// <summary>
    /// Left null when Config.RequireBookOutReason is false, so BookInOut then receives null as the
    /// reason.
    /// </summary>
    private Reason BookOutReason { get; set; }
    // ------------------------------------------------------------------------

    private void frmScanning_Load(object sender, EventArgs e)
    {
      // Set before the combo is bound because setting DataSource and SelectedValue below raises
      // SelectedIndexChanged. The flag makes that handler return instead of running SetMode
      // partway through loading.
      Loading = true;

      Forms.Set(this);

      // Captions
      grdSamples.Cols[1].Caption = "Sample ID";
      // These column positions are fixed. ProcessScan writes to the same indexes and cmdRemove
      // reads the ID from column 1, so all three must change together.
      grdSamples.Cols[2].Caption = Translator.GetString("SAMPLE_NUMBER", "Sample number");
      grdSamples.Cols[3].Caption = Translator.GetString("SAMPLE_TYPE", "Sample type");
      grdSamples.Cols[4].Caption = Translator.GetString("LOCATION", "Location");
      grdSamples.Cols[5].Caption = Translator.GetString("SUBLOCATION", "Sub-location");
      grdSamples.Cols[6].Caption = Translator.GetString("BATCH_NUMBER", "Batch number");
      grdSamples.Cols[7].Caption = Translator.GetString("EXTERNAL_REF", "External reference");
      grdSamples.Cols[8].Caption = Translator.GetString("BOOKED_IN_OUT", "Booked in/out");
      grdSamples.Cols[9].Caption = Translator.GetString("RETIRED", "Retired");
      // Hide ID column
      grdSamples.Cols[1].Visible = false;
      // Alignment
      grdSamples.Cols[6].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
      grdSamples.Cols[7].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
      // Col types
      grdSamples.Cols[9].DataType = Type.GetType("System.Boolean");
      // Column widths
      grdSamples.AutoSizeCols();

      // Each item's ID is the enum's int value, so the combo's SelectedValue casts straight back
      // to ScanningMode when the selection changes.
      var scanningModes = new[]
      {
        new ListItem<int, string>((int)ScanningMode.BookIn, "Book In".Translate("BOOK_IN")),
        new ListItem<int, string>((int)ScanningMode.BookOut, "Book Out".Translate("BOOK_OUT")),
        new ListItem<int, string>((int)ScanningMode.Move, "Move".Translate("MOVE")),
        new ListItem<int, string>((int)ScanningMode.Retire, "Retire".Translate("RETIRE"))
      };

      cboMode.DataSource = scanningModes;
      cboMode.DisplayMember = "Name";
      cboMode.ValueMember = "ID";
      cboMode.SelectedValue = (int)Mode;

      // Runs once the combo is set. Because SetMode calls Clear, the form opens with an empty
      // list, and the location controls appear only for Move.
      SetMode();
      Translate();

      Loading = false;
    }

    /// <summary>
    /// Cancel, from the Close button or the window's close box, hands back a null Samples so the
    /// caller sees no scanned list.
    /// </summary>
    private void frmScanning_Closing(object sender, FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.Cancel)
        Samples = null;
    }

    /// <summary>
    /// Clear runs first, so any change of mode drops the scanned list and chosen location. That is
    /// why the mode combo is disabled while samples are listed.
    /// </summary>
    private void SetMode()
    {
      Clear();

      switch (Mode)
      {
        case ScanningMode.BookIn:
          lblTitle.Text = "Scanning - Book Samples In".Translate("SCANNING_BOOKIN");
          break;

        case ScanningMode.BookOut:
          lblTitle.Text = "Scanning - Book Samples Out".Translate("SCANNING_BOOKOUT");
          break;

        case ScanningMode.Move:
          lblTitle.Text = "Scanning - Move Samples".Translate("SCANNING_MOVE");
          lblLocation.Visible = true;
          txtLocation.Visible = true;
          cmdLocation.Visible = true;
          break;

        case ScanningMode.Retire:
          lblTitle.Text = "Scanning - Retire Samples".Translate("SCANNING_RETIRE");
          break;

        // An unlisted mode leaves the title text unchanged.
        default:
          break;
      }
    }

    private void Translate()
    {
      // The designer texts are already the English defaults, so no lookup is needed.
      if (Translator.CurrentCulture == "en-GB")
        return;

      lblScan.Translate("SCAN_SAMPLE");
      lblMode.Translate("MODE");
      lblLocation.Translate("LOCATION_MOVE_TO");
      lblScan.Translate("SCAN_SAMPLE");
      cmdRemove.Translate("REMOVE_SELECTED");
      cmdClear.Translate("CLEAR");
      cmdOK.Translate("SAVE");
      cmdCancel.Translate("CLOSE");
    }

    /// <summary>
    /// Checks run in order: duplicate in the list, unknown sample, lock, disposed, then the
    /// mode-specific status. The first failure shows its message and adds nothing.
    /// </summary>
    private void ProcessScan(string scan)
    {
      try
      {
        // Hides any earlier error so that a stale message does not stay on screen after a good
        // scan.
        lblScanError.Visible = false;

        // Check if scan already exists
        for (var i = 1; i < grdSamples.Rows.Count; i++)
        {
          // Row 0 is the header, so i starts at 1. The scan is compared without regard to case
          // against both the number (column 2) and the external reference (column 7). For example,
          // "ab12" matches a stored "AB12", and a sample listed by its number is rejected when
          // scanned again by its reference.
          if (grdSamples[i, 2].ToString().ToUpper() == scan.ToUpper())
          {
            Common.SetLabel(lblScanError, "Already scanned", LabelForeColor.Red, "ALREADY_SCANNED");
            return;
          }

          if (grdSamples[i, 7] != null && grdSamples[i, 7].ToString().ToUpper() == scan.ToUpper())
          {
            Common.SetLabel(lblScanError, "Already scanned", LabelForeColor.Red, "ALREADY_SCANNED");
            return;
          }
        }

        var sample = SampleManager.GetSingle(scan);

        if (sample == null)
        {
          Common.SetLabel(lblScanError, "Sample not found", LabelForeColor.Red, "SAMPLE_NOT_FOUND");
          return;
        }

        // Only these two lock states reject the scan. Any other lock status is allowed through.
        switch (sample.LockStatus)
        {
          case SampleLockStatus.LockedEdit:
            Common.SetLabel(lblScanError, "Sample is locked by another user", LabelForeColor.Red, "SAMPLE_LOCKED_OTHER_USER");
            return;

          case SampleLockStatus.LockedAudit:
            Common.SetLabel(lblScanError, "Sample is locked for auditing", LabelForeColor.Red, "SAMPLE_LOCKED_AUDIT");
            return;
        }

        if (sample.Disposed)
        {
          Common.SetLabel(lblScanError, "Sample is disposed", LabelForeColor.Red, "SAMPLE_IS_DISPOSED");
          return;
        }

        // The checks below depend on Mode. Move has none of its own, so in Move mode any sample
        // that is found, unlocked and not disposed is accepted.
        if (Mode == ScanningMode.Retire && sample.Retired)
        {
          Common.SetLabel(lblScanError, "Sample already retired", LabelForeColor.Red, "SAMPLE_ALREADY_RETIRED");
          return;
        }

        if (Mode == ScanningMode.BookIn && sample.BookingStatus == SampleBookingStatus.In)
        {
          Common.SetLabel(lblScanError, "Sample already booked in", LabelForeColor.Red, "SAMPLE_ALREADY_BOOKEDIN");
          return;
        }

        if (Mode == ScanningMode.BookOut && sample.BookingStatus == SampleBookingStatus.Out)
        {
          Common.SetLabel(lblScanError, "Sample already booked out", LabelForeColor.Red, "SAMPLE_ALREADY_BOOKEDOUT");
          return;
        }

        // Add to grid
        grdSamples.Rows.Add();
        // The new row is always last, so its index is Count - 1. For example, a header plus three
        // samples gives index 3.
        var rowIndex = grdSamples.Rows.Count - 1;

        grdSamples[rowIndex, 1] = sample.ID;
        grdSamples[rowIndex, 2] = sample.Number;
        grdSamples[rowIndex, 3] = sample.Type;
        grdSamples[rowIndex, 4] = sample.Location.FullPathNoRoot;
        grdSamples[rowIndex, 5] = sample.SubLocationXY;
        grdSamples[rowIndex, 6] = sample.BatchNumber;
        grdSamples[rowIndex, 7] = sample.ExternalRef;
        grdSamples[rowIndex, 8] = sample.BookingStatusText;
        grdSamples[rowIndex, 9] = sample.Retired;

        grdSamples.AutoSizeCols();

        // Add to collection
        if (Samples == null)
          Samples = new SampleList();

        // Grid rows and Samples are appended together, so both hold the samples in scan order.
        Samples.Add(sample);

        // Locking the mode keeps the listed samples valid for the mode their status was checked
        // under.
        lblMode.Enabled = false;
        cboMode.Enabled = false;
        cmdClear.Enabled = true;
        cmdOK.Enabled = true;
      }
      finally
      {
        // Runs on every return path, including rejected scans, so the box is always emptied and
        // refocused for the next scan.
        txtScan.Text = null;
        txtScan.Focus();
      }
    }

    private void Clear()
    {
      lblScanError.Visible = false;
      // The location controls are shown only in Move mode and are hidden for the other modes.
      lblLocation.Visible = Mode == ScanningMode.Move;
      txtLocation.Visible = Mode == ScanningMode.Move;
      cmdLocation.Visible = Mode == ScanningMode.Move;
      // Dropping the location means a later Move must pick a destination again.
      SelectedLocation = null;
      Samples = null;
      txtScan.Text = null;
      txtLocation.Text = null;
      // Keeps only the header row.
      grdSamples.Rows.Count = 1;

      lblMode.Enabled = true;
      cboMode.Enabled = true;
      cmdRemove.Enabled = false;
      cmdClear.Enabled = false;
      cmdOK.Enabled = false;

      txtScan.Focus();
    }

    /// <summary>
    /// Each action counts as done only when the number processed equals Samples.Count. On a partial
    /// result the list stays on screen and a generic error is shown.
    /// </summary>
    private void Save()
    {
      // Stays false when a manager call processes fewer samples than were listed. That leads to
      // the generic message below.
      var success = false;
      Cursor = Cursors.WaitCursor;

      try
      {
        switch (Mode)
        {
          case ScanningMode.BookIn:
            // Success needs the returned count to equal the list size. For example, with 5
            // samples, a return of 4 keeps the list and shows the error.
            if (SampleManager.BookInOut(Samples, SampleBookingStatus.In, null) == Samples.Count)
            {
              success = true;
              Messaging.ShowInformation("Samples were successfully booked in.", "Book In Samples", "SCANNING_BOOKIN_SUCCESS", "BOOK_IN_SAMPLES");
            }
            break;

          case ScanningMode.BookOut:
            if (Config.RequireBookOutReason)
            {
              // A reason is fetched again on every save, not kept from an earlier one.
              BookOutReason = Common.GetReason(ReasonType.BookOut);
              // A null reason means the user backed out. The method returns without a message and
              // keeps the list; the finally block still restores the cursor.
              if (BookOutReason == null)
                return;
            }

            if (SampleManager.BookInOut(Samples, SampleBookingStatus.Out, BookOutReason) == Samples.Count)
            {
              success = true;
              Messaging.ShowInformation("Samples were successfully booked out.", "Book Out Samples", "SCANNING_BOOKOUT_SUCCESS", "BOOK_OUT_SAMPLES");
            }
            break;

          case ScanningMode.Move:
            // Returning here keeps the list so the user can choose a location and save again.
            if (SelectedLocation == null)
            {
              Messaging.ShowExclamation("Please select the location to move the samples to.", "Move Samples", "SELECT_MOVE_LOCATION", "MOVE_SAMPLES");
              return;
            }

            // Sub-location capacity is checked only for fridges that have sub-locations. Other
            // location types skip it.
            if (SelectedLocation.Type == LocationType.Box && SelectedLocation.HasSubLocations &&
                !Common.SufficientSubLocations(Samples, SelectedLocation))
            {
              return;
            }

            // Same full-count rule as booking: a partial move keeps the list and reports failure.
            if (SampleManager.Move(Samples, SelectedLocation) == Samples.Count)
            {
              success = true;
              Messaging.ShowInformation("Samples were successfully moved.", "Move Samples", "SCANNING_MOVE_SUCCESS", "MOVE_SAMPLES");
            }
            break;

          case ScanningMode.Retire:
            // No success message is shown for retiring. Success only clears the list.
            var sampleIDs = new List<int>();
            // RetireSamples works on IDs, so the count compared below equals Samples.Count.
            foreach (var samp in Samples)
            {
              sampleIDs.Add(samp.ID);
            }
            var retired = Common.RetireSamples(sampleIDs);
            success = retired.SuccessCount == sampleIDs.Count;
            break;
        }

        // Clear empties the grid, Samples and the location and unlocks the mode, leaving the form
        // open for the next batch.
        if (success)
        {
          Clear();
          return;
        }

        // Reached only when an action ran and fell short. The early returns above skip this
        // message.
        Messaging.ShowExclamation("There was a problem. The action was not completed.", "Scanning Error", "SCANNING_FAILED", "SCANNING_ERROR");
      }
      finally
      {
        // Restores the cursor on every exit, including the early returns above.
        Cursor = Cursors.Default;
      }
    }

    private void cmdLocation_Click(object sender, EventArgs e)
    {
      // A null result means nothing was chosen, so the previous location is kept.
      var location = Common.GetLocation(LocationSelectorMode.MoveSample);
      if (location != null)
      {
        SelectedLocation = location;
        // txtLocation is read-only, so this handler is the only place it gets its text.
        txtLocation.Text = SelectedLocation.FullPath;
      }
    }

    private void cmdRemove_Click(object sender, EventArgs e)
    {
      // With only the header row left, there is no sample to remove.
      if (grdSamples.Rows.Count <= 1)
        return;

      // The grid row and the Samples entry are removed separately. The ID in hidden column 1 is
      // what links them.
      var sampID = Convert.ToInt32(grdSamples[grdSamples.Row, 1]);
      // The ID is read before the row is removed, because RemoveItem shifts the rows below it.
      var samp = Samples.Find(s => s.ID == sampID);

      grdSamples.RemoveItem(grdSamples.Row);

      // If no matching entry is found, only the grid row is removed.
      if (samp != null)
        Samples.Remove(samp);

      // True when any data row remains beyond the header. The mode combo is unlocked again once
      // the list is empty.
      var enabled = grdSamples.Rows.Count > 1;

      // These flags mirror ProcessScan and Clear, so emptying the list by removal unlocks the mode
      // and disables Save, Clear and Remove.
      lblMode.Enabled = !enabled;
      cboMode.Enabled = !enabled;
      cmdClear.Enabled = enabled;
      cmdRemove.Enabled = enabled;
      cmdOK.Enabled = enabled;
    }

    private void cmdClear_Click(object sender, EventArgs e)
    {
      Clear();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
      Save();
    }

    private void txtScan_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter (char 13) ends a scan. Empty text is ignored.
      if (e.KeyChar == 13 && !string.IsNullOrEmpty(txtScan.Text))
        ProcessScan(txtScan.Text.Trim());
    }

    private void grdSamples_SelChanged(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
    {
      // Remove and Clear follow whether data rows exist each time the grid selection changes. This
      // handler leaves Save alone.
      var enabled = grdSamples.Rows.Count > 1;

      lblMode.Enabled = !enabled;
      cboMode.Enabled = !enabled;
      cmdRemove.Enabled = enabled;
      cmdClear.Enabled = enabled;
    }

    private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (Loading)
        return;

      // Changing mode runs SetMode, which calls Clear, so any scanned list is dropped. That is why
      // the combo is locked while rows exist.
      Mode = (ScanningMode) cboMode.SelectedValue;
      SetMode();
    }

    protected override void Dispose(bool disposing)
    {
      // The designer components are released only on an explicit Dispose, not during finalization.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and attaches every handler in this form, including Load and FormClosing.
    /// cmdCancel has no click handler: its DialogResult of Cancel closes the form, and
    /// frmScanning_Closing then nulls Samples.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanning));
      this.lblTitle = new System.Windows.Forms.Label();
      this.cmdOK = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdRemove = new System.Windows.Forms.Button();
      this.grdSamples = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.txtLocation = new System.Windows.Forms.TextBox();
      this.cmdLocation = new System.Windows.Forms.Button();
      this.lblLocation = new System.Windows.Forms.Label();
      this.txtScan = new System.Windows.Forms.TextBox();
      this.lblScan = new System.Windows.Forms.Label();
      this.lblScanError = new System.Windows.Forms.Label();
      this.lblMode = new System.Windows.Forms.Label();
      this.cboMode = new System.Windows.Forms.ComboBox();
      this.cmdClear = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.grdSamples)).BeginInit();
      this.SuspendLayout();
      //
      // lblTitle
      //
      this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.lblTitle.BackColor = System.Drawing.Color.White;
      this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
      this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblTitle.Location = new System.Drawing.Point(0, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(788, 33);
      this.lblTitle.TabIndex = 96;
      this.lblTitle.Text = "(Title)";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // cmdOK
      //
      this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cmdOK.Enabled = false;
      this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdOK.Location = new System.Drawing.Point(430, 484);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(170, 26);
      this.cmdOK.TabIndex = 60;
      this.cmdOK.Text = "Save";
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      //
      // cmdCancel
      //
      this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdCancel.Location = new System.Drawing.Point(606, 484);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(170, 26);
      this.cmdCancel.TabIndex = 70;
      this.cmdCancel.Text = "Close";
      //
      // cmdRemove
      //
      this.cmdRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cmdRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdRemove.Location = new System.Drawing.Point(78, 484);
      this.cmdRemove.Name = "cmdRemove";
      this.cmdRemove.Size = new System.Drawing.Size(170, 26);
      this.cmdRemove.TabIndex = 50;
      this.cmdRemove.Text = "Remove selected";
      this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
      //
      // grdSamples
      //
      this.grdSamples.AllowEditing = false;
      this.grdSamples.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
      this.grdSamples.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.grdSamples.ColumnInfo = "10,1,0,0,0,105,Columns:";
      this.grdSamples.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.grdSamples.Location = new System.Drawing.Point(12, 90);
      this.grdSamples.Name = "grdSamples";
      this.grdSamples.Rows.Count = 1;
      this.grdSamples.Rows.DefaultSize = 21;
      this.grdSamples.Size = new System.Drawing.Size(764, 333);
      this.grdSamples.StyleInfo = resources.GetString("grdSamples.StyleInfo");
      this.grdSamples.TabIndex = 20;
      this.grdSamples.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
      this.grdSamples.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdSamples_SelChanged);
      //
      // txtLocation
      //
      this.txtLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtLocation.Location = new System.Drawing.Point(12, 445);
      this.txtLocation.Name = "txtLocation";
      this.txtLocation.ReadOnly = true;
      this.txtLocation.Size = new System.Drawing.Size(714, 22);
      this.txtLocation.TabIndex = 138;
      this.txtLocation.Visible = false;
      //
      // cmdLocation
      //
      this.cmdLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cmdLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cmdLocation.Location = new System.Drawing.Point(732, 443);
      this.cmdLocation.Name = "cmdLocation";
      this.cmdLocation.Size = new System.Drawing.Size(44, 23);
      this.cmdLocation.TabIndex = 30;
      this.cmdLocation.Text = "...";
      this.cmdLocation.Visible = false;
      this.cmdLocation.Click += new System.EventHandler(this.cmdLocation_Click);
      //
      // lblLocation
      //
      this.lblLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.lblLocation.AutoSize = true;
      this.lblLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLocation.Location = new System.Drawing.Point(9, 426);
      this.lblLocation.Name = "lblLocation";
      this.lblLocation.Size = new System.Drawing.Size(184, 13);
      this.lblLocation.TabIndex = 137;
      this.lblLocation.Text = "Select location to move samples to";
      this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblLocation.Visible = false;
      //
      // txtScan
      //
      this.txtScan.Location = new System.Drawing.Point(12, 62);
      this.txtScan.Name = "txtScan";
      this.txtScan.Size = new System.Drawing.Size(152, 22);
      this.txtScan.TabIndex = 10;
      this.txtScan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtScan_KeyPress);
      //
      // lblScan
      //
      this.lblScan.AutoSize = true;
      this.lblScan.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblScan.Location = new System.Drawing.Point(9, 43);
      this.lblScan.Name = "lblScan";
      this.lblScan.Size = new System.Drawing.Size(79, 13);
      this.lblScan.TabIndex = 139;
      this.lblScan.Text = "Scan sample...";
      this.lblScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // lblScanError
      //
      this.lblScanError.AutoSize = true;
      this.lblScanError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblScanError.ForeColor = System.Drawing.Color.Red;
      this.lblScanError.Location = new System.Drawing.Point(170, 65);
      this.lblScanError.Name = "lblScanError";
      this.lblScanError.Size = new System.Drawing.Size(101, 13);
      this.lblScanError.TabIndex = 140;
      this.lblScanError.Text = "Sample not found";
      this.lblScanError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblScanError.Visible = false;
      //
      // lblMode
      //
      this.lblMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.lblMode.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMode.Location = new System.Drawing.Point(431, 62);
      this.lblMode.Name = "lblMode";
      this.lblMode.Size = new System.Drawing.Size(169, 18);
      this.lblMode.TabIndex = 141;
      this.lblMode.Text = "Mode:";
      this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // cboMode
      //
      this.cboMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cboMode.FormattingEnabled = true;
      this.cboMode.Location = new System.Drawing.Point(605, 62);
      this.cboMode.Name = "cboMode";
      this.cboMode.Size = new System.Drawing.Size(170, 21);
      this.cboMode.TabIndex = 142;
      this.cboMode.SelectedIndexChanged += new System.EventHandler(this.cboMode_SelectedIndexChanged);
      //
      // cmdClear
      //
      this.cmdClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cmdClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cmdClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdClear.Location = new System.Drawing.Point(254, 484);
      this.cmdClear.Name = "cmdClear";
      this.cmdClear.Size = new System.Drawing.Size(170, 26);
      this.cmdClear.TabIndex = 55;
      this.cmdClear.Text = "Clear";
      this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
      //
      // frmScanning
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(788, 522);
      this.Controls.Add(this.cmdClear);
      this.Controls.Add(this.cboMode);
      this.Controls.Add(this.lblMode);
      this.Controls.Add(this.lblScanError);
      this.Controls.Add(this.txtScan);
      this.Controls.Add(this.lblScan);
      this.Controls.Add(this.txtLocation);
      this.Controls.Add(this.cmdLocation);
      this.Controls.Add(this.lblLocation);
      this.Controls.Add(this.grdSamples);
      this.Controls.Add(this.cmdRemove);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdCancel);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "frmScanning";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "frmScanning";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScanning_Closing);
      this.Load += new System.EventHandler(this.frmScanning_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grdSamples)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
