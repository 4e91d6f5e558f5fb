/*
 * Shows the reasons of the given Type and hands the picked one back through SelectedReason. OK
 * starts disabled and is enabled only while an item is selected; OK or a double-click on an item
 * closes the dialog with DialogResult.OK.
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
	/// Lets the user pick one disposal or book-out reason from the saved list.
	/// </summary>
	public partial class frmReasonSelect : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private ListBox lstReasons;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmReasonSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Which list of reasons is offered. Set it before ShowDialog.
		/// </summary>
		public ReasonType Type { get; set; }

		/// <summary>
		/// The chosen reason. It is set only when the dialog closes with OK.
		/// </summary>
		public Reason SelectedReason { get; private set; }

		private void frmReasonSelect_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			// Type is read here, so it must be set before the dialog is shown.
			lblTitle.Text = (Type == ReasonType.Disposal) ? "Select the disposal reason" : "Select the book-out reason";
			Translate();

			// The list is null when the data layer fails, which leaves an empty box.
			ReasonList reasons = ReasonManager.GetList(Type);
			lstReasons.DataSource = reasons ?? new ReasonList();
			// Nothing is preselected, so the user must choose an item before OK is enabled.
			lstReasons.SelectedIndex = -1;
			cmdOK.Enabled = false;
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText((Type == ReasonType.Disposal) ? "SELECT_DISPOSAL_REASON" : "SELECT_BOOKOUT_REASON", lblTitle);
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void lstReasons_SelectedIndexChanged(object sender, EventArgs e)
		{
			cmdOK.Enabled = (lstReasons.SelectedIndex >= 0);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			SelectedReason = lstReasons.SelectedItem as Reason;
			// Without a selected Reason the dialog stays open and DialogResult is not set.
			if (SelectedReason == null) return;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lstReasons_DoubleClick(object sender, EventArgs e)
		{
			// Goes through cmdOK_Click so both paths set SelectedReason and close in the same way.
			if (lstReasons.SelectedIndex >= 0) cmdOK_Click(sender, e);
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
			this.lstReasons = new ListBox();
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
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lstReasons
			//
			this.lstReasons.DisplayMember = "Text";
			this.lstReasons.Dock = DockStyle.Fill;
			this.lstReasons.IntegralHeight = false;
			this.lstReasons.Name = "lstReasons";
			this.lstReasons.SelectedIndexChanged += new EventHandler(this.lstReasons_SelectedIndexChanged);
			this.lstReasons.DoubleClick += new EventHandler(this.lstReasons_DoubleClick);
			//
			// cmdOK, cmdCancel
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			//
			// flpButtons
			//
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 2;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lstReasons, 0, 0);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 1);
			//
			// frmReasonSelect
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(360, 320);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmReasonSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmReasonSelect_Load);
			this.ResumeLayout(false);
		}
	}
}
