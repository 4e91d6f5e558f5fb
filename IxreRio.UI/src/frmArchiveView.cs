/*
 * Searches the archive. The user sets a date range and, optionally, a sample and a batch number.
 * Search fills a read-only grid with one row per archived history item from
 * ArchiveManager.GetHistory. The range starts at one year back and ends today, and Enter runs the
 * search because cmdSearch is the AcceptButton.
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
	/// Searches the archived sample history by date range and, optionally, sample and batch number.
	/// </summary>
	public partial class frmArchiveView : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private FlowLayoutPanel flpFilter;
		private Label lblFrom;
		private DateTimePicker dtpFrom;
		private Label lblTo;
		private DateTimePicker dtpTo;
		private Label lblSampleNo;
		private TextBox txtSampleNo;
		private Label lblBatchNo;
		private TextBox txtBatchNo;
		private Button cmdSearch;
		private DataGridView grdHistory;
		private FlowLayoutPanel flpButtons;
		private Button cmdClose;

		public frmArchiveView()
		{
			InitializeComponent();
		}

		private void frmArchiveView_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("VIEW_HISTORY", lblTitle);
				Translator.TranslateText("FROM", lblFrom, ":");
				Translator.TranslateText("TO", lblTo, ":");
				Translator.TranslateText("SAMPLE_NUMBER", lblSampleNo, ":");
				Translator.TranslateText("BATCH_NUMBER", lblBatchNo, ":");
				Translator.TranslateText("SEARCH", cmdSearch);
				Translator.TranslateText("CLOSE", cmdClose);
				// The keys follow the order of the seven grid columns added in
				// InitializeComponent, so a column added or moved there must be matched here.
				string[] keys = { "DATE_TIME", "SAMPLE_NUMBER", "PROJECT", "BATCH_NUMBER", "ACTION", "DETAILS", "USER" };
				for (int i = 0; i < keys.Length; i++)
					grdHistory.Columns[i].HeaderText = Translator.GetString(keys[i], grdHistory.Columns[i].HeaderText);
			}
			dtpFrom.Value = DateTime.Today.AddYears(-1);
			dtpTo.Value = DateTime.Today;
		}

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				// The grid is cleared before the query, so a null result leaves it empty instead
				// of showing the previous search.
				grdHistory.Rows.Clear();
				// Empty boxes are passed as null so that they do not narrow the search.
				SampleHistoryItemList items = ArchiveManager.GetHistory(dtpFrom.Value.Date, dtpTo.Value.Date,
					NullIfEmpty(txtSampleNo.Text), NullIfEmpty(txtBatchNo.Text));
				// Returning here still runs the finally block, which resets the cursor.
				if (items == null) return;

				foreach (SampleHistoryItem hi in items)
				{
					// The date and time use the current culture's general short pattern ("g"). The
					// values go in the same order as the columns.
					grdHistory.Rows.Add(hi.ActionDateTime.ToString("g", Translator.CurrentFormatProvider), hi.SampleNumber,
						hi.ProjectName, hi.BatchNumber, hi.ActionType, hi.ActionDetails, hi.UserName);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private static string NullIfEmpty(string text)
		{
			// Whitespace-only input counts as empty, and any other text is trimmed, so " 12 "
			// searches for "12".
			return String.IsNullOrWhiteSpace(text) ? null : text.Trim();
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
			this.flpFilter = new FlowLayoutPanel();
			this.lblFrom = new Label();
			this.dtpFrom = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpTo = new DateTimePicker();
			this.lblSampleNo = new Label();
			this.txtSampleNo = new TextBox();
			this.lblBatchNo = new Label();
			this.txtBatchNo = new TextBox();
			this.cmdSearch = new Button();
			this.grdHistory = new DataGridView();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Archived sample history";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// flpFilter
			//
			foreach (Label label in new Label[] { this.lblFrom, this.lblTo, this.lblSampleNo, this.lblBatchNo })
			{
				label.AutoSize = true;
				label.Margin = new Padding(6, 7, 3, 0);
			}
			this.lblFrom.Text = "From:";
			this.lblTo.Text = "To:";
			this.lblSampleNo.Text = "Sample number:";
			this.lblBatchNo.Text = "Batch number:";
			this.dtpFrom.Format = DateTimePickerFormat.Short;
			this.dtpFrom.Width = 100;
			this.dtpTo.Format = DateTimePickerFormat.Short;
			this.dtpTo.Width = 100;
			this.txtSampleNo.Width = 110;
			this.txtBatchNo.Width = 110;
			this.cmdSearch.Size = new Size(90, 24);
			this.cmdSearch.Text = "Search";
			this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
			this.flpFilter.AutoSize = true;
			this.flpFilter.Dock = DockStyle.Top;
			this.flpFilter.Padding = new Padding(3);
			this.flpFilter.Controls.AddRange(new Control[] { this.lblFrom, this.dtpFrom, this.lblTo, this.dtpTo,
				this.lblSampleNo, this.txtSampleNo, this.lblBatchNo, this.txtBatchNo, this.cmdSearch });
			//
			// grdHistory
			//
			this.grdHistory.AllowUserToAddRows = false;
			this.grdHistory.AllowUserToDeleteRows = false;
			this.grdHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			this.grdHistory.BackgroundColor = SystemColors.Window;
			this.grdHistory.Columns.Add("colDateTime", "Date/time");
			this.grdHistory.Columns.Add("colSampleNo", "Sample number");
			this.grdHistory.Columns.Add("colProject", "Project");
			this.grdHistory.Columns.Add("colBatchNo", "Batch number");
			this.grdHistory.Columns.Add("colAction", "Action");
			this.grdHistory.Columns.Add("colDetails", "Details");
			this.grdHistory.Columns.Add("colUser", "User");
			this.grdHistory.Dock = DockStyle.Fill;
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.ReadOnly = true;
			this.grdHistory.RowHeadersVisible = false;
			this.grdHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			//
			// flpButtons
			//
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Size = new Size(90, 26);
			this.cmdClose.Text = "Close";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Padding = new Padding(6);
			this.flpButtons.Controls.Add(this.cmdClose);
			//
			// frmArchiveView
			//
			this.AcceptButton = this.cmdSearch;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(900, 500);
			this.Controls.Add(this.grdHistory);
			this.Controls.Add(this.flpButtons);
			this.Controls.Add(this.flpFilter);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmArchiveView";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmArchiveView_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
