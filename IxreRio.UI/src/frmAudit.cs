/*
 * Collects an audit name, a root location chosen in the location selector and two options, then
 * builds an open Audit and hands it to AuditManager.Save. EnableSave keeps OK disabled until the
 * name has non-whitespace text and a location has been picked. It runs on load, on every name edit
 * and after each pick. OK first rejects a name AuditManager reports as taken. The dialog closes
 * with OK only when Save returns a positive number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// Creates an open audit of a root location and, optionally, all its sub-locations. Closes with
	/// OK once the audit is saved.
	/// </summary>
	public partial class frmAudit : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblName;
		private TextBox txtName;
		private Label lblLocation;
		private TextBox txtLocation;
		private Button cmdLocation;
		private CheckBox chkSubLocations;
		private CheckBox chkLockSamples;
		private Label lblError;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmAudit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null until the user picks a location; EnableSave treats null as not ready, which keeps
		/// cmdOK_Click from ever running without a root.
		/// </summary>
		private Location RootLocation { get; set; }

		private void frmAudit_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			// Under en-GB the designer's English captions stay; other cultures replace each
			// caption by its key, and the ":" argument keeps the field labels' colon.
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("NEW_AUDIT", lblTitle);
				Translator.TranslateText("AUDIT_NAME", lblName, ":");
				Translator.TranslateText("LOCATION", lblLocation, ":");
				Translator.TranslateText("INCLUDE_SUBLOCATIONS", chkSubLocations);
				Translator.TranslateText("LOCK_SAMPLES", chkLockSamples);
				Translator.TranslateText("OK", cmdOK);
				Translator.TranslateText("CANCEL", cmdCancel);
			}
			// Sets the starting state: with an empty name and no location, OK begins disabled.
			EnableSave(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shared by name edits and location picks; it hides any earlier duplicate-name error
		/// because the input it referred to has changed.
		/// </summary>
		private void EnableSave(object sender, EventArgs e)
		{
			lblError.Visible = false;
			cmdOK.Enabled = !String.IsNullOrWhiteSpace(txtName.Text) && RootLocation != null;
		}

		private void cmdLocation_Click(object sender, EventArgs e)
		{
			// The current root is passed so the selector can start from it; a null result means
			// the pick was abandoned, and the earlier choice and text are kept.
			Location location = Common.GetLocation(LocationSelectorMode.AuditLocation, RootLocation);
			if (location == null) return;
			RootLocation = location;
			txtLocation.Text = location.FullPathNoRoot;
			// txtLocation has no TextChanged handler, so the button state must be refreshed here
			// by hand.
			EnableSave(this, EventArgs.Empty);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The trimmed name is both checked and stored, so " Q1 " and "Q1" count as the same
			// name.
			string name = txtName.Text.Trim();
			if (AuditManager.NameExists(name))
			{
				lblError.Text = Translator.GetString("NAME_EXISTS", "This name is already in use.");
				lblError.Visible = true;
				txtName.Focus();
				return;
			}

			Audit audit = new Audit();
			audit.Description = name;
			audit.OpenedDateTime = DateTime.Now;
			audit.Status = AuditStatus.Open;
			audit.IncludeSubLocations = chkSubLocations.Checked;
			audit.LockSamples = chkLockSamples.Checked;
			audit.RootLocation = RootLocation;
			// Save adds the sub-locations to this list itself when IncludeSubLocations is set.
			audit.Locations.Add(RootLocation);

			// The finally block restores the cursor even if Save throws; the exception still
			// propagates.
			Cursor = Cursors.WaitCursor;
			int saved;
			try
			{
				saved = AuditManager.Save(audit);
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			// Zero or a negative result leaves the dialog open with its input, so the user can
			// retry or cancel.
			if (saved > 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				Messaging.ShowExclamation("The audit could not be saved.", "Audit", "AUDIT_NOT_SAVED", "AUDIT");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.lblLocation = new Label();
			this.txtLocation = new TextBox();
			this.cmdLocation = new Button();
			this.chkSubLocations = new CheckBox();
			this.chkLockSamples = new CheckBox();
			this.lblError = new Label();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "New audit";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// fields
			//
			this.lblName.AutoSize = true;
			this.lblName.Anchor = AnchorStyles.Left;
			this.lblName.Text = "Audit name:";
			this.txtName.Dock = DockStyle.Fill;
			this.txtName.MaxLength = 255;
			this.txtName.Name = "txtName";
			this.txtName.TextChanged += new EventHandler(this.EnableSave);
			this.lblLocation.AutoSize = true;
			this.lblLocation.Anchor = AnchorStyles.Left;
			this.lblLocation.Text = "Location:";
			this.txtLocation.Dock = DockStyle.Fill;
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.cmdLocation.Name = "cmdLocation";
			this.cmdLocation.Size = new Size(30, 23);
			this.cmdLocation.Text = "...";
			this.cmdLocation.Click += new EventHandler(this.cmdLocation_Click);
			this.chkSubLocations.AutoSize = true;
			this.chkSubLocations.Checked = true;
			this.chkSubLocations.Name = "chkSubLocations";
			this.chkSubLocations.Text = "Include sub-locations";
			this.chkLockSamples.AutoSize = true;
			this.chkLockSamples.Name = "chkLockSamples";
			this.chkLockSamples.Text = "Lock samples";
			this.lblError.AutoSize = true;
			this.lblError.ForeColor = Color.Red;
			this.lblError.Name = "lblError";
			this.lblError.Visible = false;
			//
			// flpButtons
			//
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 3;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 6;
			for (int i = 0; i < 4; i++) this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblName, 0, 0);
			this.tlpMain.Controls.Add(this.txtName, 1, 0);
			this.tlpMain.SetColumnSpan(this.txtName, 2);
			this.tlpMain.Controls.Add(this.lblLocation, 0, 1);
			this.tlpMain.Controls.Add(this.txtLocation, 1, 1);
			this.tlpMain.Controls.Add(this.cmdLocation, 2, 1);
			this.tlpMain.Controls.Add(this.chkSubLocations, 1, 2);
			this.tlpMain.Controls.Add(this.chkLockSamples, 1, 3);
			this.tlpMain.Controls.Add(this.lblError, 1, 4);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 5);
			this.tlpMain.SetColumnSpan(this.flpButtons, 3);
			//
			// frmAudit
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(440, 230);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmAudit";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmAudit_Load);
			this.ResumeLayout(false);
		}
	}
}
