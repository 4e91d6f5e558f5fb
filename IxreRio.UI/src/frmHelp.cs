/*
 * Shows a fixed English summary of the program's areas in a read-only, scrolling text box.
 * HelpText is passed to Translator.GetString under HELP_TEXT as the fallback text. The single
 * Close button is also the CancelButton, so Escape closes the window too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
	/// <summary>
	/// A short overview of what the program does and where each job is found.
	/// </summary>
	public partial class frmHelp : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TextBox txtHelp;
		private FlowLayoutPanel flpButtons;
		private Button cmdClose;

		/// <summary>
		/// Paragraphs are split by CR LF pairs, which a multiline TextBox needs for line breaks;
		/// keep the text in step with the menus it names.
		/// </summary>
		private const string HelpText =
			"Locations: the tree on the left holds buildings, rooms, freezers, racks and boxes. Select a location to list its samples; " +
			"use the Locations menu or the tree's right-click menu to add, edit, duplicate, move, delete a location or print its label.\r\n\r\n" +
			"Samples: add, import, edit, split, move, book in and out, retire, dispose, view the history and print labels from the Samples menu " +
			"or the list's right-click menu. A box can be shown as a grid, and samples can be dragged between its cells.\r\n\r\n" +
			"Search: choose Search in the Show list to find samples by number, batch, external reference, project, type, location or user field.\r\n\r\n" +
			"Alerts: date alerts mark samples whose date falls due; choose Alerts in the Show list to see them.\r\n\r\n" +
			"Reports: choose a report, fill in its criteria and press Run.\r\n\r\n" +
			"Administration: settings, company details, users, projects, sample types, units, reasons, label design, date alerts, " +
			"history archive and messages to other users.\r\n\r\n" +
			"Mobile and scanning: scan barcodes to book in, book out, move or retire samples.";

		public frmHelp()
		{
			InitializeComponent();
		}

		private void frmHelp_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			txtHelp.Text = Translator.GetString("HELP_TEXT", HelpText);
			// Leaves the caret at the start with no text selected.
			txtHelp.Select(0, 0);
			// Only the title and button follow the en-GB check; the body goes through GetString in
			// every culture.
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("HELP", lblTitle);
				Translator.TranslateText("CLOSE", cmdClose);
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
			this.txtHelp = new TextBox();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdClose = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Help";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtHelp
			//
			this.txtHelp.BackColor = SystemColors.Window;
			this.txtHelp.BorderStyle = BorderStyle.None;
			this.txtHelp.Dock = DockStyle.Fill;
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = ScrollBars.Vertical;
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
			// frmHelp
			//
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(520, 400);
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.flpButtons);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmHelp";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmHelp_Load);
			this.ResumeLayout(false);
		}
	}
}
