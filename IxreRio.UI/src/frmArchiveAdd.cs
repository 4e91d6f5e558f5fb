/*
 * Lets the user pick a cut-off date, shows how many history records lie before it, and archives
 * them after a confirmation. The date picker's ValueChanged event drives ShowCount, so the count
 * and the Archive button's state follow each change of date, including the one-year-back default
 * set on load. A successful archive reports the number moved and closes the dialog with OK. A
 * failed one reports the failure and refreshes the count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;

namespace IxreRio.UI
{
	/// <summary>
	/// Moves the sample history recorded before a chosen date into the archive database.
	/// </summary>
	public partial class frmArchiveAdd : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblDate;
		private DateTimePicker dtpArchiveDate;
		private Label lblCount;
		private FlowLayoutPanel flpButtons;
		private Button cmdArchive;
		private Button cmdCancel;

		public frmArchiveAdd()
		{
			InitializeComponent();
		}

		private void frmArchiveAdd_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("ADD_HISTORY", lblTitle);
				Translator.TranslateText("ARCHIVE_HISTORY_BEFORE", lblDate, ":");
				Translator.TranslateText("ARCHIVE", cmdArchive);
				Translator.TranslateText("CANCEL", cmdCancel);
			}
			// Changing the value raises ValueChanged, which shows the count.
			dtpArchiveDate.Value = DateTime.Today.AddYears(-1);
		}

		/// <summary>
		/// Shows how many history records lie before the chosen date; Archive needs at least one.
		/// </summary>
		private void ShowCount(object sender, EventArgs e)
		{
			// Only the date part is passed, so a time held by the picker does not move the
			// cut-off.
			int count = ArchiveManager.GetRecordCount(dtpArchiveDate.Value.Date);
			lblCount.Text = Translator.GetString("ARCHIVE_RECORD_COUNT", "{0} history record(s) will be archived.", count.ToString());
			cmdArchive.Enabled = count > 0;
		}

		private void cmdArchive_Click(object sender, EventArgs e)
		{
			// The same date-only value is used for the message and the archive, so the count shown
			// and the records moved use one cut-off.
			DateTime archiveDate = dtpArchiveDate.Value.Date;
			if (Messaging.ShowYesNo("Move all sample history before {0} to the archive?", "Archive",
				"CONFIRM_ARCHIVE", "ARCHIVE", new string[] { archiveDate.ToString("d", Translator.CurrentFormatProvider) }) != DialogResult.Yes)
				return;

			// The wait cursor is restored in finally even when Archive throws, and the exception
			// itself is not caught here.
			Cursor = Cursors.WaitCursor;
			int archived;
			try
			{
				archived = ArchiveManager.Archive(archiveDate);
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			// Archive returns 0 when the copy or the delete failed, and then nothing was removed.
			if (archived > 0)
			{
				Messaging.ShowInformation("{0} history record(s) were archived.", "Archive", "ARCHIVE_DONE", "ARCHIVE",
					new string[] { archived.ToString() });
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				Messaging.ShowExclamation("The history could not be archived.", "Archive", "ARCHIVE_FAILED", "ARCHIVE");
				// Recounting shows the records still in place and sets the Archive button to
				// match.
				ShowCount(this, EventArgs.Empty);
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
			this.lblDate = new Label();
			this.dtpArchiveDate = new DateTimePicker();
			this.lblCount = new Label();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdArchive = new Button();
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
			this.lblTitle.Text = "Archive sample history";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblDate, dtpArchiveDate, lblCount
			//
			this.lblDate.AutoSize = true;
			this.lblDate.Text = "Archive history recorded before:";
			this.dtpArchiveDate.Format = DateTimePickerFormat.Short;
			this.dtpArchiveDate.Name = "dtpArchiveDate";
			this.dtpArchiveDate.ValueChanged += new EventHandler(this.ShowCount);
			this.lblCount.AutoSize = true;
			this.lblCount.Name = "lblCount";
			//
			// flpButtons
			//
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.cmdArchive.Size = new Size(90, 26);
			this.cmdArchive.Text = "Archive";
			this.cmdArchive.Click += new EventHandler(this.cmdArchive_Click);
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdArchive);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblDate, 0, 0);
			this.tlpMain.Controls.Add(this.dtpArchiveDate, 0, 1);
			this.tlpMain.Controls.Add(this.lblCount, 0, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 3);
			//
			// frmArchiveAdd
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(380, 180);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmArchiveAdd";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmArchiveAdd_Load);
			this.ResumeLayout(false);
		}
	}
}
