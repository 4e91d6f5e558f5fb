/*
 * Shows the current user's date alerts in a read-only grid and lets the user add, edit or delete
 * them. Each grid row carries its Alert object in Tag, so SelectedAlert reads the alert back from
 * the current row without another lookup. Each change that goes through (frmAlert closing with OK,
 * or a confirmed delete) ends in FillList, which rebuilds the grid from AlertManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Lists the date alerts. Add and Edit open frmAlert; Delete removes the selected alert.
	/// </summary>
	public partial class frmAlerts : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private DataGridView grdAlerts;
		private FlowLayoutPanel flpButtons;
		private Button cmdAdd;
		private Button cmdEdit;
		private Button cmdDelete;
		private Button cmdClose;

		public frmAlerts()
		{
			InitializeComponent();
		}

		private Alert SelectedAlert
		{
			// This is null when no row is current, for example in an empty grid, and Edit and
			// Delete then do nothing.
			get { return grdAlerts.CurrentRow == null ? null : grdAlerts.CurrentRow.Tag as Alert; }
		}

		private void frmAlerts_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("DATE_ALERTS", lblTitle);
				Translator.TranslateText("ADD", cmdAdd);
				Translator.TranslateText("EDIT", cmdEdit);
				Translator.TranslateText("DELETE", cmdDelete);
				Translator.TranslateText("CLOSE", cmdClose);
				grdAlerts.Columns[0].HeaderText = Translator.GetString("ALERT_NAME", grdAlerts.Columns[0].HeaderText);
				grdAlerts.Columns[1].HeaderText = Translator.GetString("TYPE", grdAlerts.Columns[1].HeaderText);
				grdAlerts.Columns[2].HeaderText = Translator.GetString("DESCRIPTION", grdAlerts.Columns[2].HeaderText);
			}
			FillList();
		}

		private void FillList()
		{
			// Clearing first stops a refill after Add, Edit or Delete from adding the same alerts
			// twice.
			grdAlerts.Rows.Clear();
			AlertList alerts = AlertManager.GetList(Config.CurrentUser);
			if (alerts != null)
			{
				foreach (Alert alert in alerts)
				{
					int row = grdAlerts.Rows.Add(alert.Name, alert.TypeText, alert.ListDescription);
					grdAlerts.Rows[row].Tag = alert;
				}
			}
			// Edit and Delete are disabled when AlertManager returned null or an empty list, and
			// are enabled again once a refill finds rows.
			cmdEdit.Enabled = cmdDelete.Enabled = grdAlerts.Rows.Count > 0;
		}

		/// <summary>
		/// Opens frmAlert; in Edit mode it reloads the alert from the ID of the one passed in.
		/// </summary>
		private void OpenAlert(AlertEditMode mode, Alert alert)
		{
			using (frmAlert frm = new frmAlert())
			{
				frm.Mode = mode;
				frm.CurrentAlert = alert;
				// Cancel leaves the grid as it was, and only OK reloads it.
				if (frm.ShowDialog() == DialogResult.OK) FillList();
			}
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			OpenAlert(AlertEditMode.Add, null);
		}

		private void cmdEdit_Click(object sender, EventArgs e)
		{
			if (SelectedAlert != null) OpenAlert(AlertEditMode.Edit, SelectedAlert);
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			Alert alert = SelectedAlert;
			if (alert == null) return;
			// The alert's name fills the {0} in the confirmation text.
			if (Messaging.ShowYesNo("Delete the alert '{0}'?", "Date alerts", "CONFIRM_DELETE_ALERT", "DATE_ALERTS",
				new string[] { alert.Name }) != DialogResult.Yes) return;
			AlertManager.Delete(alert.ID);
			FillList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A double-click on a data row acts as Edit. The RowIndex check skips the header row,
		/// which reports -1.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.grdAlerts = new DataGridView();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdAdd = new Button();
			this.cmdEdit = new Button();
			this.cmdDelete = new Button();
			this.cmdClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grdAlerts)).BeginInit();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Date alerts";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// grdAlerts
			//
			this.grdAlerts.AllowUserToAddRows = false;
			this.grdAlerts.AllowUserToDeleteRows = false;
			this.grdAlerts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grdAlerts.BackgroundColor = SystemColors.Window;
			this.grdAlerts.Columns.Add("colName", "Alert name");
			this.grdAlerts.Columns.Add("colType", "Type");
			this.grdAlerts.Columns.Add("colDescription", "Description");
			this.grdAlerts.Dock = DockStyle.Fill;
			this.grdAlerts.MultiSelect = false;
			this.grdAlerts.Name = "grdAlerts";
			this.grdAlerts.ReadOnly = true;
			this.grdAlerts.RowHeadersVisible = false;
			this.grdAlerts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grdAlerts.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) cmdEdit_Click(s, e); };
			//
			// flpButtons
			//
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Size = new Size(90, 26);
			this.cmdClose.Text = "Close";
			this.cmdDelete.Size = new Size(90, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdEdit.Size = new Size(90, 26);
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);
			this.cmdAdd.Size = new Size(90, 26);
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Padding = new Padding(6);
			this.flpButtons.Controls.AddRange(new Control[] { this.cmdClose, this.cmdDelete, this.cmdEdit, this.cmdAdd });
			//
			// frmAlerts
			//
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(600, 380);
			this.Controls.Add(this.grdAlerts);
			this.Controls.Add(this.flpButtons);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmAlerts";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmAlerts_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdAlerts)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
