/*
 * Prints labels of one layout for the items in ItemIDs, so LabelType and ItemIDs must be set
 * before the form is shown. Load translates the captions, lists the installed printers, restores
 * the saved copy count and binds the layouts of LabelType, preselecting the last one printed.
 * Picking a layout chooses its remembered printer, and Print is enabled only while both a layout
 * and a printer are selected. Print stores the printer for that layout, the layout and the copy
 * count in the registry, then sends the job to LabelManager and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Dalritro.Samples.RegistryManager;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Prints labels for the given samples or locations. Set LabelType and ItemIDs before showing;
	/// the user picks a layout of that type, a printer and the number of copies of each label.
	/// </summary>
	public partial class frmLabelPrint : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Label lblLabel;
		private ComboBox cboLabel;
		private Label lblPrinter;
		private ComboBox cboPrinter;
		private Label lblCopies;
		private NumericUpDown nudCopies;
		private Button cmdPrint;
		private Button cmdCancel;

		public frmLabelPrint()
		{
			InitializeComponent();
		}

		public LabelType LabelType { get; set; }

		public List<int> ItemIDs { get; set; }

		private void frmLabelPrint_Load(object sender, EventArgs e)
		{
			Forms.Set(this);

			lblTitle.Translate("PRINT_LABELS");
			lblLabel.Translate("LABEL");
			lblPrinter.Translate("PRINTER");
			lblCopies.Translate("COPIES");
			cmdPrint.Translate("PRINT");
			cmdCancel.Translate("CANCEL");

			foreach (string printerName in PrinterSettings.InstalledPrinters)
				cboPrinter.Items.Add(printerName);

			int copies;
			// The saved count is used only when it parses and lies between 1 and the box's Maximum
			// of 999, because NumericUpDown throws on an out-of-range Value; otherwise the
			// designer's 1 stays.
			if (int.TryParse(RegistryManager.GetValue(RegistryValue.LabelQty, "1").ToString(), out copies) && copies >= 1 && copies <= nudCopies.Maximum)
				nudCopies.Value = copies;

			LabelList labels = LabelManager.GetList(LabelType) ?? new LabelList();
			cboLabel.DisplayMember = "Name";
			cboLabel.ValueMember = "ID";
			cboLabel.DataSource = labels;
			// The handler is attached after DataSource so it doesn't run during binding.
			cboLabel.SelectedIndexChanged += new EventHandler(this.cboLabel_SelectedIndexChanged);

			if (labels.Count == 0)
			{
				Messaging.ShowExclamation("No label layouts of this type have been designed.", "Print Labels", "NO_LABELS_DESIGNED", "PRINT_LABELS");
			}
			else
			{
				// The last label printed is offered again when it has this type.
				int lastID;
				// A missing or unparsable value leaves lastID at 0, so FindIndex gives -1 and the
				// first layout is chosen.
				int.TryParse(RegistryManager.GetValue(RegistryValue.LastLabel, "0").ToString(), out lastID);
				int index = labels.FindIndex(l => l.ID == lastID);
				cboLabel.SelectedIndex = index >= 0 ? index : 0;
			}
			// Called directly because setting SelectedIndex to the index it already has (0 after
			// binding) raises no event, and with no layouts nothing would set the printer or Print
			// button.
			cboLabel_SelectedIndexChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Selects the label's own default printer, or the user's label printer when it has none.
		/// </summary>
		private void cboLabel_SelectedIndexChanged(object sender, EventArgs e)
		{
			DalritroLabel label = cboLabel.SelectedItem as DalritroLabel;
			if (label != null)
			{
				string printerName = RegistryManager.GetDefaultLabelPrinterName(label.ID);
				cboPrinter.Text = string.IsNullOrEmpty(printerName) ? Config.LabelPrinter : printerName;
			}
			EnablePrint(this, EventArgs.Empty);
		}

		private void EnablePrint(object sender, EventArgs e)
		{
			// Both lists must have a selection; with no layouts, Print stays disabled.
			cmdPrint.Enabled = cboLabel.SelectedIndex != -1 && cboPrinter.SelectedIndex != -1;
		}

		private void cmdPrint_Click(object sender, EventArgs e)
		{
			DalritroLabel label = (DalritroLabel)cboLabel.SelectedItem;
			string printerName = cboPrinter.Text;
			int copies = (int)nudCopies.Value;

			// Settings are written before printing, so they persist even if Print throws; the form
			// then stays open because the lines after the finally are not reached.
			RegistryManager.SetDefaultLabelPrinterName(label.ID, printerName);
			RegistryManager.SetValue(RegistryValue.LastLabel, label.ID.ToString());
			RegistryManager.SetValue(RegistryValue.LabelQty, copies.ToString());

			Cursor = Cursors.WaitCursor;
			try
			{
				LabelManager.Print(label.ID, copies, printerName, ItemIDs);
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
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
			this.lblLabel = new Label();
			this.cboLabel = new ComboBox();
			this.lblPrinter = new Label();
			this.cboPrinter = new ComboBox();
			this.lblCopies = new Label();
			this.nudCopies = new NumericUpDown();
			this.cmdPrint = new Button();
			this.cmdCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.nudCopies)).BeginInit();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(400, 33);
			this.lblTitle.Text = "Print Labels";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblLabel / cboLabel
			//
			this.lblLabel.AutoSize = true;
			this.lblLabel.Location = new Point(12, 48);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Text = "Label";
			this.cboLabel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboLabel.FlatStyle = FlatStyle.Flat;
			this.cboLabel.Location = new Point(100, 45);
			this.cboLabel.Name = "cboLabel";
			this.cboLabel.Size = new Size(288, 21);
			this.cboLabel.TabIndex = 0;
			//
			// lblPrinter / cboPrinter
			//
			this.lblPrinter.AutoSize = true;
			this.lblPrinter.Location = new Point(12, 78);
			this.lblPrinter.Name = "lblPrinter";
			this.lblPrinter.Text = "Printer";
			this.cboPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboPrinter.FlatStyle = FlatStyle.Flat;
			this.cboPrinter.Location = new Point(100, 75);
			this.cboPrinter.Name = "cboPrinter";
			this.cboPrinter.Size = new Size(288, 21);
			this.cboPrinter.TabIndex = 1;
			this.cboPrinter.SelectedIndexChanged += new EventHandler(this.EnablePrint);
			//
			// lblCopies / nudCopies
			//
			this.lblCopies.AutoSize = true;
			this.lblCopies.Location = new Point(12, 108);
			this.lblCopies.Name = "lblCopies";
			this.lblCopies.Text = "Copies";
			this.nudCopies.Location = new Point(100, 105);
			this.nudCopies.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.nudCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudCopies.Name = "nudCopies";
			this.nudCopies.Size = new Size(60, 22);
			this.nudCopies.TabIndex = 2;
			this.nudCopies.TextAlign = HorizontalAlignment.Center;
			this.nudCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
			//
			// cmdPrint / cmdCancel
			//
			this.cmdPrint.Enabled = false;
			this.cmdPrint.FlatStyle = FlatStyle.Flat;
			this.cmdPrint.Location = new Point(182, 142);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new Size(100, 26);
			this.cmdPrint.TabIndex = 3;
			this.cmdPrint.Text = "Print";
			this.cmdPrint.Click += new EventHandler(this.cmdPrint_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.Location = new Point(288, 142);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(100, 26);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			//
			// frmLabelPrint
			//
			this.AcceptButton = this.cmdPrint;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(400, 180);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lblLabel, this.cboLabel, this.lblPrinter,
				this.cboPrinter, this.lblCopies, this.nudCopies, this.cmdPrint, this.cmdCancel });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmLabelPrint";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmLabelPrint_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudCopies)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
