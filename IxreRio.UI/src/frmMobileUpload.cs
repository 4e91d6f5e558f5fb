/*
 * Polls a handheld device twice a second and turns two flags, DeviceReady and UploadBuilt, into
 * the state of the Build and Upload buttons and the status timer. Changing the location, the
 * sub-location option or the audit checks clears UploadBuilt, so the file must be rebuilt before
 * it can be sent. BuildUpload copies the install database to the build path and fills it from the
 * checked audits and the chosen location. Upload then copies a request file and the built file to
 * the device and deletes the local copies. The device connection is created by the first timer
 * tick and disconnected when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using System.IO;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Dialog that builds the upload database from the checked open audits and the chosen location,
	/// and copies it to the handheld device once both the file and the device are ready.
	/// </summary>
	public class frmMobileUpload: Form
	{

		#region Constructor
		public frmMobileUpload()
		{
			InitializeComponent();
		}
		#endregion Constructor

		#region Manager
		/// <summary>
		/// Device connection shared by SetStatus and Upload; null until the first tick. Upload can
		/// use it without a check because its button is enabled only after a tick has set
		/// DeviceReady.
		/// </summary>
		MobileManager mm;
		#endregion
		#region Properties
		/// <summary>
		/// Starts as the root location on load, and is replaced by the picker or by checking All
		/// locations; SetCounts and BuildUpload read it.
		/// </summary>
		public Location SelectedLocation { get; set; }

		/// <summary>
		/// Set to true only by SetStatus, once the device is present, connected and in its transfer
		/// screen.
		/// </summary>
		private bool DeviceReady { get; set; }
		/// <summary>
		/// True only after BuildUpload produced an existing file; SetCounts, the audit ItemCheck
		/// handler and a finished Upload clear it.
		/// </summary>
		private bool UploadBuilt { get; set; }
		#endregion Properties

		#region Events

		/// <summary>
		/// SelectedLocation must be set before SetCounts, which reads it.
		/// </summary>
		private void frmMobileSend_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			FillAuditList();

			SelectedLocation = LocationManager.GetRootLocation();
			txtLocation.Text = SelectedLocation.FullPathNoRoot;
			// DeviceReady is still false here, so EnableUpload enables Build and disables Upload
			// until a tick finds the device.
			SetCounts();
			// The timer ticks every 500 ms, and each tick reruns SetStatus.
			tmrStatus.Enabled = true;
		}

		/// <summary>
		/// mm is null if no tick has run yet, so there may be nothing to disconnect.
		/// </summary>
		private void frmMobileSend_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (mm != null)
				mm.DisconnectDevice();
			mm = null;
		}
		#endregion Events

		#region Methods

		private void Translate()
		{
			// The designer texts are English, so no translation is needed for en-GB.
			if (Translator.CurrentCulture == "en-GB")
				return;

			lblTitle.Translate("UPLOAD_DATA_DEVICE");
			gbStatus.Translate("STATUS");
			lblStatusConLbl.Translate("CONNECTION_STATUS");
			lblStatusDevLbl.Translate("DEVICE_STATUS");
			lblAuditData.Translate("OPEN_AUDITS_UPLOAD");
			gbLocations.Translate("LOCATIONS_TO_UPLOAD");
			chkAll.Translate("ALL_LOCATIONS");
			lblLocation.Translate("SELECT_LOCATION");
			chkSubLocs.Translate("INCLUDE_SUBLOCS");
			lblNoLocsLbl.Translate("LOCS_TO_UPLOAD");
			lblNoSampsLbl.Translate("SAMPS_TO_UPLOAD");
			lblFileSizeLbl.Translate("UPLOAD_FILE_SIZE");
			cmdBuild.Translate("BUILD_UPLOAD_FILE");
			cmdUpload.Translate("UPLOAD");
			cmdCancel.Translate("CANCEL");
		}
		private void FillAuditList()
		{
			// Items are the Audit objects themselves, shown by their Description, so BuildUpload
			// can cast CheckedItems straight back to Audit.
			AuditList list = AuditManager.GetList(AuditStatus.Open, null);
			lstAudits.Items.Clear();
			lstAudits.DisplayMember = "Description";
			foreach (Audit open in list)
				lstAudits.Items.Add(open);
		}

		/// <summary>
		/// Checks presence, then connection, then the transfer screen, in that order; each failed
		/// stage writes its message in red and stops there.
		/// </summary>
		private void SetStatus()
		{
			// Reset on every tick, so any early return below leaves the device not ready and
			// Upload disabled.
			DeviceReady = false;

			// Created on the first tick and reused for the life of the form; it is disconnected
			// when the form closes.
			if (mm == null)
				mm = new MobileManager();

			lblStatusCon.ForeColor = Color.Red;
			lblStatusDev.ForeColor = Color.Red;
			lblStatusCon.Text = null;
			lblStatusDev.Text = null;

			cmdUpload.Enabled = false;

			if (!(mm.DevicePresent()))
			{
				lblStatusCon.Translate("DEVICE_NOT_PRESENT");
				return;
			}
			else
				lblStatusCon.Translate("DEVICE_PRESENT");

			if (mm.DeviceConnected())
			{
				Common.SetLabel(lblStatusCon, "Connected", Color.DarkGreen, "CONNECTED");
			}
			else
			{
				// While the device stays unconnected, a connection attempt is made on every tick,
				// that is every 500 ms.
				if (mm.ConnectDevice())
				{
					Common.SetLabel(lblStatusCon, "Connected", Color.DarkGreen, "CONNECTED");
				}
				else
				{
					lblStatusCon.Translate("DEVICE_PRESENT_CONN_FAILED");
					return;
				}
			}

			if (mm.DeviceInTransferScreen())
			{
				Common.SetLabel(lblStatusDev, "Ready", Color.DarkGreen, "READY");
			}
			else
			{
				lblStatusDev.Translate("NOT_IN_TFR_SCREEN");
				return;
			}

			DeviceReady = true;
			// If a file is already built, EnableUpload stops the timer here, so the status labels
			// stop refreshing.
			EnableUpload();

			Application.DoEvents();

		}

		/// <summary>
		/// Asks MobileManager how many locations and samples the current location, with or without
		/// its sub-locations, would upload.
		/// </summary>
		private void SetCounts()
		{
			Int32 locationCount = 0;
			Int32 sampleCount = 0;

			MobileManager.GetUploadCounts(SelectedLocation, chkSubLocs.Checked, out locationCount, out sampleCount);

			lblNoLocs.Text = locationCount.ToString();
			lblNoSamps.Text = sampleCount.ToString();

			// A new location or sub-location choice makes an already built file stale.
			UploadBuilt = false;

			EnableUpload();
		}

		/// <summary>
		/// Three cases: ready and built gives Upload only with the timer off; ready and not built
		/// gives Build only, size 0, timer on; not ready gives Upload off, Build on unless a file
		/// is built, timer on. For example, a built file with the device unplugged leaves both
		/// buttons disabled.
		/// </summary>
		private void EnableUpload()
		{
			if (DeviceReady)
			{
				if (UploadBuilt)
				{
					cmdBuild.Enabled = false;
					cmdUpload.Enabled = true;

					// The file is built, no point need for status ticker
					tmrStatus.Enabled = false;
				}
				else
				{
					// Upload file not built - request build
					lblFileSize.Text = "0";
					cmdBuild.Enabled = true;
					cmdUpload.Enabled = false;

					// Make sure status ticker is running in case the device loses connection
					tmrStatus.Enabled = true;
				}
			}
			else
			{
				// Not device ready
				cmdBuild.Enabled = !UploadBuilt;
				cmdUpload.Enabled = false;

				if (!UploadBuilt)
					lblFileSize.Text = "0";

				// Make sure status ticker is running in case the device connects
				tmrStatus.Enabled = true;
			}

		}

		private void BuildUpload()
		{
			// Cleared first, so an early return or an exception leaves Upload disabled; the
			// finally block then updates the buttons.
			UploadBuilt = false;

			try
			{
				// Ensure the install db is available
				if (!File.Exists(Config.MobileDBInstallPath))
				{
					MessageBox.Show("Can't find install db.");
					return;
				}

				// Prepare file
				if (File.Exists(Config.MobileDBBuildPath))
					File.Delete(Config.MobileDBBuildPath);
				// Always starts from a copy of the install database; the existence check below
				// stops a build on a missing copy.
				File.Copy(Config.MobileDBInstallPath, Config.MobileDBBuildPath, true);
				if (!File.Exists(Config.MobileDBBuildPath))
				{
					MessageBox.Show("File copy failed.");
					return;
				}

				this.Cursor = Cursors.WaitCursor;

				// Set up parameters
				IxreRio.BO.Mobile.UploadData uploadData = new IxreRio.BO.Mobile.UploadData();
				// The location and sub-location flag must match what SetCounts showed, since both
				// read the same fields.
				uploadData.RootLocation = SelectedLocation;
				uploadData.IncludeSubLocations = chkSubLocs.Checked;

				// Checked audits
				foreach (Object obj in lstAudits.CheckedItems)
					uploadData.Audits.Add((Audit)obj);

				// Build the file
				if (MobileManager.BuildUploadDb(Config.MobileDBBuildPath, uploadData))
				{
					// A reported success with no file on disk still leaves UploadBuilt false and
					// the size at 0.
					if (File.Exists(Config.MobileDBBuildPath))
					{
						FileInfo fileInfo = new FileInfo(Config.MobileDBBuildPath);
						// Length is in bytes, matching the "(bytes)" caption.
						lblFileSize.Text = fileInfo.Length.ToString();
						UploadBuilt = true;
					}
					else
						lblFileSize.Text = "0";
				}
				else
					MessageBox.Show("Build failed.");

			}
			catch (Exception ex)
			{
				// Any exception is reported and leaves UploadBuilt false.
				Messaging.ShowRuntimeError(ex, "frmMobileSend.BuildUpload()");
			}
			finally
			{
				this.Cursor = Cursors.Default;

				// Runs on every path, early returns included, so the buttons always match the
				// outcome.
				EnableUpload();
			}
		}

		/// <summary>
		/// Needs an existing build file and a ready device; a successful or failed copy both end
		/// with a cleared flag, so another upload needs a new build.
		/// </summary>
		private void Upload()
		{
			try
			{
				if (!File.Exists(Config.MobileDBBuildPath))
				{
					MessageBox.Show("Can't find upload db.");
					return;
				}

				// First copy a small dummy file to the device to force the Transfer.exe process to launch
				string localTransferRequestPath = Config.LocalAppDataFolder + "TransferRequest";
				// The empty using block creates the file, or truncates an existing one, to zero
				// bytes and closes it, so it can be copied straight away.
				using (StreamWriter sw = new StreamWriter(localTransferRequestPath)) { }
				// Fixed path on the device, used both to copy and later to delete the request
				// file.
				string remoteTransferRequestPath = "\\Program Files\\IxreRio.Mobile\\TransferRequest";

				mm.CopyFileToDevice(localTransferRequestPath, remoteTransferRequestPath, true);

				// Copy the real file to the device
				bool success =mm.CopyFileToDevice(Config.MobileDBBuildPath, Config.MobileDBUploadPath, true);

				// The request file is removed from the device whether or not the real copy
				// succeeded.
				mm.DeleteFileFromDevice(remoteTransferRequestPath);

				if (success)
				{
					Messaging.ShowInformation("Upload completed successfully.", "Data Transfer", null, null, null, null, null, null);
				}
				else
					MessageBox.Show("Upload failed.");

				// The local build file is deleted even after a failed copy, so another upload
				// always needs a fresh build.
				File.Delete(Config.MobileDBBuildPath);
				File.Delete(localTransferRequestPath);

				// With the device still ready, this re-enables Build and restarts the timer.
				UploadBuilt = false;
				EnableUpload();


			}
			catch (Exception ex)
			{
				// An exception skips the flag reset, so the buttons stay as they were.
				Messaging.ShowRuntimeError(ex, "frmMobileSend.Upload()");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

		}
		#endregion Methods

		#region Controls

		private void cmdLocation_Click(object sender, System.EventArgs e)
		{
			// Returns null when nothing is chosen, in which case the location and counts are left
			// unchanged.
			Location loc = Common.GetLocation(LocationSelectorMode.MobileUploadLocation, null , null, null, false);

			if (loc != null)
			{
				SelectedLocation = loc;
				txtLocation.Text = SelectedLocation.FullPathNoRoot;

				SetCounts();
			}
		}

		private void cmdBuild_Click(object sender, System.EventArgs e)
		{
			BuildUpload();
		}
		private void cmdUpload_Click(object sender, System.EventArgs e)
		{
			Upload();
		}

		private void tmrStatus_Tick(object sender, EventArgs e)
		{
			SetStatus();
		}

		/// <summary>
		/// Checking forces the root location with sub-locations and locks the picker; unchecking
		/// only unlocks it and recounts, without restoring the earlier location.
		/// </summary>
		private void chkAll_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAll.Checked)
			{
				bool subLocs = chkSubLocs.Checked;

				SelectedLocation = LocationManager.GetRootLocation();
				txtLocation.Text = SelectedLocation.FullPathNoRoot;
				// When this changes the value from false to true, chkSubLocs_CheckedChanged runs
				// and recounts.
				chkSubLocs.Checked = true;
				pnlLocation.Enabled = false;

				// Setting Checked to the value it already has raises no CheckedChanged, so the
				// counts are refreshed here in that case.
				if (subLocs)
					SetCounts();
			}
			else
			{
				pnlLocation.Enabled = true;
				SetCounts();
			}
		}

		private void chkSubLocs_CheckedChanged(object sender, EventArgs e)
		{
			SetCounts();
		}

		private void lstAudits_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the check state changes, but any change to the audit
			// selection makes an already built file stale.
			UploadBuilt = false;
			EnableUpload();
		}


		#endregion Controls

		#region Dispose
		/// <summary>
		/// The timer was created in components, so disposing them also disposes the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Owns tmrStatus, which is created with this container in InitializeComponent.
		/// </summary>
		private IContainer components;
		internal Button cmdCancel;
		private Label lblTitle;
		internal GroupBox gbStatus;
		internal Label lblStatusDevLbl;
		internal Label lblStatusConLbl;
		internal Label lblStatusCon;
		internal Label lblStatusDev;
		internal Label lblNoSamps;
		internal Label lblNoSampsLbl;
		internal Label lblFileSize;
		internal Label lblFileSizeLbl;
		internal Label lblNoLocs;
		internal Label lblNoLocsLbl;
		internal CheckBox chkAll;
		internal ProgressBar pgbUpload;
		internal Button cmdUpload;
		internal Button cmdBuild;
		internal CheckBox chkSubLocs;
		internal CheckedListBox lstAudits;
		internal Label lblAuditData;
		internal TextBox txtLocation;
		internal Button cmdLocation;
		private GroupBox gbLocations;
		internal Label lblLocation;
		private Panel pnlLocation;
		/// <summary>
		/// Interval is 500 ms; Load and EnableUpload switch it on and off.
		/// </summary>
		private Timer tmrStatus;
		internal Label lblProgress;

		/// <summary>
		/// Lays out the controls and wires the Load, FormClosing, click, CheckedChanged, ItemCheck
		/// and Tick handlers. CheckOnClick lets one click toggle an audit, and each toggle clears
		/// the built file.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.cmdCancel = new Button();
			this.lblTitle = new Label();
			this.gbStatus = new GroupBox();
			this.lblStatusDevLbl = new Label();
			this.lblStatusConLbl = new Label();
			this.lblStatusCon = new Label();
			this.lblStatusDev = new Label();
			this.lblNoSamps = new Label();
			this.lblNoSampsLbl = new Label();
			this.lblFileSize = new Label();
			this.lblFileSizeLbl = new Label();
			this.lblNoLocs = new Label();
			this.lblNoLocsLbl = new Label();
			this.chkAll = new CheckBox();
			this.pgbUpload = new ProgressBar();
			this.cmdUpload = new Button();
			this.cmdBuild = new Button();
			this.chkSubLocs = new CheckBox();
			this.lstAudits = new CheckedListBox();
			this.lblAuditData = new Label();
			this.txtLocation = new TextBox();
			this.cmdLocation = new Button();
			this.gbLocations = new GroupBox();
			this.pnlLocation = new Panel();
			this.lblLocation = new Label();
			this.tmrStatus = new Timer(this.components);
			this.lblProgress = new Label();
			this.gbStatus.SuspendLayout();
			this.gbLocations.SuspendLayout();
			this.pnlLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.ImeMode = ImeMode.NoControl;
			this.cmdCancel.Location = new Point(484, 479);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(122, 26);
			this.cmdCancel.TabIndex = 21;
			this.cmdCancel.Text = "Cancel";
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblTitle.BackColor = Color.White;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.ImeMode = ImeMode.NoControl;
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(623, 33);
			this.lblTitle.TabIndex = 94;
			this.lblTitle.Text = "Upload Data to Mobile Device";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbStatus
			// 
			this.gbStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gbStatus.Controls.Add(this.lblStatusDevLbl);
			this.gbStatus.Controls.Add(this.lblStatusConLbl);
			this.gbStatus.Controls.Add(this.lblStatusCon);
			this.gbStatus.Controls.Add(this.lblStatusDev);
			this.gbStatus.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.gbStatus.Location = new Point(12, 45);
			this.gbStatus.Name = "gbStatus";
			this.gbStatus.Size = new Size(594, 64);
			this.gbStatus.TabIndex = 120;
			this.gbStatus.TabStop = false;
			this.gbStatus.Text = "Status";
			// 
			// lblStatusDevLbl
			// 
			this.lblStatusDevLbl.AutoSize = true;
			this.lblStatusDevLbl.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusDevLbl.Location = new Point(9, 40);
			this.lblStatusDevLbl.Name = "lblStatusDevLbl";
			this.lblStatusDevLbl.Size = new Size(43, 13);
			this.lblStatusDevLbl.TabIndex = 98;
			this.lblStatusDevLbl.Text = "Device:";
			// 
			// lblStatusConLbl
			// 
			this.lblStatusConLbl.AutoSize = true;
			this.lblStatusConLbl.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusConLbl.Location = new Point(9, 24);
			this.lblStatusConLbl.Name = "lblStatusConLbl";
			this.lblStatusConLbl.Size = new Size(70, 13);
			this.lblStatusConLbl.TabIndex = 95;
			this.lblStatusConLbl.Text = "Connection:";
			// 
			// lblStatusCon
			// 
			this.lblStatusCon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblStatusCon.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusCon.Location = new Point(186, 24);
			this.lblStatusCon.Name = "lblStatusCon";
			this.lblStatusCon.Size = new Size(402, 16);
			this.lblStatusCon.TabIndex = 93;
			this.lblStatusCon.TextAlign = ContentAlignment.TopRight;
			// 
			// lblStatusDev
			// 
			this.lblStatusDev.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblStatusDev.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusDev.Location = new Point(186, 40);
			this.lblStatusDev.Name = "lblStatusDev";
			this.lblStatusDev.Size = new Size(402, 16);
			this.lblStatusDev.TabIndex = 92;
			this.lblStatusDev.TextAlign = ContentAlignment.TopRight;
			// 
			// lblNoSamps
			// 
			this.lblNoSamps.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.lblNoSamps.Location = new Point(484, 422);
			this.lblNoSamps.Name = "lblNoSamps";
			this.lblNoSamps.Size = new Size(122, 13);
			this.lblNoSamps.TabIndex = 119;
			this.lblNoSamps.Text = "0";
			this.lblNoSamps.TextAlign = ContentAlignment.TopRight;
			// 
			// lblNoSampsLbl
			// 
			this.lblNoSampsLbl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblNoSampsLbl.AutoSize = true;
			this.lblNoSampsLbl.Location = new Point(12, 422);
			this.lblNoSampsLbl.Name = "lblNoSampsLbl";
			this.lblNoSampsLbl.Size = new Size(190, 13);
			this.lblNoSampsLbl.TabIndex = 118;
			this.lblNoSampsLbl.Text = "Total number of samples to upload:";
			// 
			// lblFileSize
			// 
			this.lblFileSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.lblFileSize.Location = new Point(487, 446);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new Size(119, 13);
			this.lblFileSize.TabIndex = 117;
			this.lblFileSize.Text = "0";
			this.lblFileSize.TextAlign = ContentAlignment.TopRight;
			// 
			// lblFileSizeLbl
			// 
			this.lblFileSizeLbl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblFileSizeLbl.AutoSize = true;
			this.lblFileSizeLbl.Location = new Point(12, 446);
			this.lblFileSizeLbl.Name = "lblFileSizeLbl";
			this.lblFileSizeLbl.Size = new Size(153, 13);
			this.lblFileSizeLbl.TabIndex = 116;
			this.lblFileSizeLbl.Text = "Size of file to upload (bytes):";
			// 
			// lblNoLocs
			// 
			this.lblNoLocs.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.lblNoLocs.Location = new Point(484, 399);
			this.lblNoLocs.Name = "lblNoLocs";
			this.lblNoLocs.Size = new Size(122, 13);
			this.lblNoLocs.TabIndex = 115;
			this.lblNoLocs.Text = "1";
			this.lblNoLocs.TextAlign = ContentAlignment.TopRight;
			// 
			// lblNoLocsLbl
			// 
			this.lblNoLocsLbl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblNoLocsLbl.AutoSize = true;
			this.lblNoLocsLbl.Location = new Point(12, 399);
			this.lblNoLocsLbl.Name = "lblNoLocsLbl";
			this.lblNoLocsLbl.Size = new Size(196, 13);
			this.lblNoLocsLbl.TabIndex = 114;
			this.lblNoLocsLbl.Text = "Total number of locations to upload:";
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.chkAll.Location = new Point(9, 21);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new Size(89, 17);
			this.chkAll.TabIndex = 112;
			this.chkAll.Text = "All locations";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
			// 
			// pgbUpload
			// 
			this.pgbUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.pgbUpload.Location = new Point(15, 485);
			this.pgbUpload.Name = "pgbUpload";
			this.pgbUpload.Size = new Size(204, 20);
			this.pgbUpload.TabIndex = 111;
			this.pgbUpload.Visible = false;
			// 
			// cmdUpload
			// 
			this.cmdUpload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdUpload.FlatStyle = FlatStyle.Flat;
			this.cmdUpload.Location = new Point(356, 479);
			this.cmdUpload.Name = "cmdUpload";
			this.cmdUpload.Size = new Size(122, 26);
			this.cmdUpload.TabIndex = 110;
			this.cmdUpload.Text = "Upload";
			this.cmdUpload.Click += new EventHandler(this.cmdUpload_Click);
			// 
			// cmdBuild
			// 
			this.cmdBuild.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdBuild.FlatStyle = FlatStyle.Flat;
			this.cmdBuild.Location = new Point(228, 479);
			this.cmdBuild.Name = "cmdBuild";
			this.cmdBuild.Size = new Size(122, 26);
			this.cmdBuild.TabIndex = 108;
			this.cmdBuild.Text = "Build Upload File";
			this.cmdBuild.Click += new EventHandler(this.cmdBuild_Click);
			// 
			// chkSubLocs
			// 
			this.chkSubLocs.AutoSize = true;
			this.chkSubLocs.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.chkSubLocs.Location = new Point(9, 47);
			this.chkSubLocs.Name = "chkSubLocs";
			this.chkSubLocs.Size = new Size(137, 17);
			this.chkSubLocs.TabIndex = 107;
			this.chkSubLocs.Text = "Include sub-locations";
			this.chkSubLocs.UseVisualStyleBackColor = true;
			this.chkSubLocs.CheckedChanged += new EventHandler(this.chkSubLocs_CheckedChanged);
			// 
			// lstAudits
			// 
			this.lstAudits.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstAudits.CheckOnClick = true;
			this.lstAudits.FormattingEnabled = true;
			this.lstAudits.Location = new Point(15, 138);
			this.lstAudits.Name = "lstAudits";
			this.lstAudits.Size = new Size(591, 123);
			this.lstAudits.TabIndex = 104;
			this.lstAudits.ItemCheck += new ItemCheckEventHandler(this.lstAudits_ItemCheck);
			// 
			// lblAuditData
			// 
			this.lblAuditData.AutoSize = true;
			this.lblAuditData.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblAuditData.Location = new Point(12, 122);
			this.lblAuditData.Name = "lblAuditData";
			this.lblAuditData.Size = new Size(124, 13);
			this.lblAuditData.TabIndex = 103;
			this.lblAuditData.Text = "Open audits to upload";
			// 
			// txtLocation
			// 
			this.txtLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtLocation.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtLocation.Location = new Point(9, 19);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.txtLocation.Size = new Size(525, 22);
			this.txtLocation.TabIndex = 122;
			// 
			// cmdLocation
			// 
			this.cmdLocation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmdLocation.FlatStyle = FlatStyle.Flat;
			this.cmdLocation.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdLocation.Location = new Point(540, 17);
			this.cmdLocation.Name = "cmdLocation";
			this.cmdLocation.Size = new Size(42, 23);
			this.cmdLocation.TabIndex = 121;
			this.cmdLocation.Text = "...";
			this.cmdLocation.Click += new EventHandler(this.cmdLocation_Click);
			// 
			// gbLocations
			// 
			this.gbLocations.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gbLocations.Controls.Add(this.pnlLocation);
			this.gbLocations.Controls.Add(this.chkAll);
			this.gbLocations.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.gbLocations.Location = new Point(15, 267);
			this.gbLocations.Name = "gbLocations";
			this.gbLocations.Size = new Size(591, 120);
			this.gbLocations.TabIndex = 123;
			this.gbLocations.TabStop = false;
			this.gbLocations.Text = "Locations to upload";
			// 
			// pnlLocation
			// 
			this.pnlLocation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlLocation.Controls.Add(this.txtLocation);
			this.pnlLocation.Controls.Add(this.lblLocation);
			this.pnlLocation.Controls.Add(this.chkSubLocs);
			this.pnlLocation.Controls.Add(this.cmdLocation);
			this.pnlLocation.Location = new Point(0, 44);
			this.pnlLocation.Name = "pnlLocation";
			this.pnlLocation.Size = new Size(585, 72);
			this.pnlLocation.TabIndex = 123;
			// 
			// lblLocation
			// 
			this.lblLocation.AutoSize = true;
			this.lblLocation.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblLocation.Location = new Point(6, 3);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new Size(82, 13);
			this.lblLocation.TabIndex = 99;
			this.lblLocation.Text = "Select location";
			// 
			// tmrStatus
			// 
			this.tmrStatus.Interval = 500;
			this.tmrStatus.Tick += new EventHandler(this.tmrStatus_Tick);
			// 
			// lblProgress
			// 
			this.lblProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new Point(12, 469);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new Size(71, 13);
			this.lblProgress.TabIndex = 124;
			this.lblProgress.Text = "Uploading...";
			this.lblProgress.Visible = false;
			// 
			// frmMobileUpload
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(622, 517);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.gbLocations);
			this.Controls.Add(this.gbStatus);
			this.Controls.Add(this.lblNoSamps);
			this.Controls.Add(this.lblNoSampsLbl);
			this.Controls.Add(this.lblFileSize);
			this.Controls.Add(this.lblFileSizeLbl);
			this.Controls.Add(this.lblNoLocs);
			this.Controls.Add(this.lblNoLocsLbl);
			this.Controls.Add(this.pgbUpload);
			this.Controls.Add(this.cmdUpload);
			this.Controls.Add(this.cmdBuild);
			this.Controls.Add(this.lstAudits);
			this.Controls.Add(this.lblAuditData);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.cmdCancel);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmMobileSend";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmMobileSend";
			this.FormClosing += new FormClosingEventHandler(this.frmMobileSend_Closing);
			this.Load += new EventHandler(this.frmMobileSend_Load);
			this.gbStatus.ResumeLayout(false);
			this.gbStatus.PerformLayout();
			this.gbLocations.ResumeLayout(false);
			this.gbLocations.PerformLayout();
			this.pnlLocation.ResumeLayout(false);
			this.pnlLocation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}

}
