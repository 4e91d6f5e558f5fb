/*
 * Shows one sample's history in a read-only grid, with a combo box to narrow it to one kind of
 * action. On load the form translates its texts, fills the combo from the SampleHistoryFilter
 * values and selects the first. That selection raises SelectedIndexChanged, which clears the grid
 * and reloads it from SampleManager.GetHistory for SampleID. SampleID must therefore be set before
 * the form loads.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Read-only list of one sample's history, optionally narrowed to one kind of action.
	/// </summary>
	public partial class frmSampleHistory : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private FlowLayoutPanel flpFilter;
		private Label lblShow;
		private ComboBox cboFilter;
		private DataGridView grdHistory;
		private FlowLayoutPanel flpButtons;
		private Button cmdClose;

		public frmSampleHistory()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The sample whose history is shown. Set it before ShowDialog.
		/// </summary>
		public int SampleID { get; set; }

		private void frmSampleHistory_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// The first filter value is the unfiltered one, so the whole history shows at first.
			// Each value is shown with spaces between its words, e.g. "Book In Out".
			foreach (SampleHistoryFilter filter in Enum.GetValues(typeof(SampleHistoryFilter)))
			{
				// The \B keeps the first capital of the name unspaced, so only capitals inside the
				// name get a space before them.
				cboFilter.Items.Add(new FilterItem(filter, Regex.Replace(filter.ToString(), "(\\B[A-Z])", " $1")));
			}
			// This raises SelectedIndexChanged, which does the first load of the grid.
			cboFilter.SelectedIndex = 0;
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("SAMPLE_HISTORY", lblTitle);
			Translator.TranslateText("SHOW", lblShow, ":");
			Translator.TranslateText("CLOSE", cmdClose);
			// Columns are found by position, so the order added in InitializeComponent must stay
			// date, action, details, user.
			grdHistory.Columns[0].HeaderText = Translator.GetString("DATE_TIME", grdHistory.Columns[0].HeaderText);
			grdHistory.Columns[1].HeaderText = Translator.GetString("ACTION", grdHistory.Columns[1].HeaderText);
			grdHistory.Columns[2].HeaderText = Translator.GetString("DETAILS", grdHistory.Columns[2].HeaderText);
			grdHistory.Columns[3].HeaderText = Translator.GetString("USER", grdHistory.Columns[3].HeaderText);
		}

		private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			FilterItem item = cboFilter.SelectedItem as FilterItem;
			// SelectedItem is null when nothing is selected, and then the grid is left alone.
			if (item == null) return;

			Cursor = Cursors.WaitCursor;
			try
			{
				// Clearing first means an empty or failed fetch leaves no rows from the previous
				// filter.
				grdHistory.Rows.Clear();
				// The list is null when the data layer fails, which leaves the grid empty.
				SampleHistoryItemList items = SampleManager.GetHistory(SampleID, item.Filter);
				if (items == null) return;

				foreach (SampleHistoryItem hi in items)
				{
					grdHistory.Rows.Add(hi.ActionDateTime.ToString("g", Translator.CurrentFormatProvider), hi.ActionType, hi.ActionDetails, hi.UserName);
				}
				// Every row carries the sample number, so the first one names the sample.
				if (items.Count > 0)
					lblTitle.Text = Translator.GetString("SAMPLE_HISTORY", "Sample history") + " - " + items[0].SampleNumber;
			}
			finally
			{
				// Runs on the early return too, so the wait cursor never sticks.
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// One entry of the filter combo: the filter and its caption.
		/// </summary>
		private class FilterItem
		{
			public FilterItem(SampleHistoryFilter filter, string caption)
			{
				Filter = filter;
				Caption = caption;
			}

			public SampleHistoryFilter Filter { get; private set; }
			public string Caption { get; private set; }

			public override string ToString()
			{
				return Caption;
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

		/// <summary>
		/// tlpMain is added before lblTitle, so the title docks to the top first and tlpMain fills
		/// what remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.flpFilter = new FlowLayoutPanel();
			this.lblShow = new Label();
			this.cboFilter = new ComboBox();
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
			this.lblTitle.Text = "Sample history";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// flpFilter
			//
			this.lblShow.AutoSize = true;
			this.lblShow.Margin = new Padding(3, 7, 3, 0);
			this.lblShow.Name = "lblShow";
			this.lblShow.Text = "Show:";
			this.cboFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Width = 180;
			this.cboFilter.SelectedIndexChanged += new EventHandler(this.cboFilter_SelectedIndexChanged);
			this.flpFilter.AutoSize = true;
			this.flpFilter.Dock = DockStyle.Fill;
			this.flpFilter.Controls.Add(this.lblShow);
			this.flpFilter.Controls.Add(this.cboFilter);
			//
			// grdHistory
			//
			this.grdHistory.AllowUserToAddRows = false;
			this.grdHistory.AllowUserToDeleteRows = false;
			this.grdHistory.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.grdHistory.BackgroundColor = SystemColors.Window;
			this.grdHistory.Dock = DockStyle.Fill;
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.ReadOnly = true;
			this.grdHistory.RowHeadersVisible = false;
			this.grdHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grdHistory.Columns.Add("colDate", "Date / time");
			this.grdHistory.Columns.Add("colAction", "Action");
			this.grdHistory.Columns.Add("colDetails", "Details");
			this.grdHistory.Columns.Add("colUser", "User");
			this.grdHistory.Columns[0].Width = 110;
			this.grdHistory.Columns[1].Width = 130;
			this.grdHistory.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.grdHistory.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.grdHistory.Columns[3].Width = 90;
			//
			// flpButtons
			//
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(90, 26);
			this.cmdClose.Text = "Close";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdClose);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.flpFilter, 0, 0);
			this.tlpMain.Controls.Add(this.grdHistory, 0, 1);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 2);
			//
			// frmSampleHistory
			//
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(760, 480);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmSampleHistory";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmSampleHistory_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
