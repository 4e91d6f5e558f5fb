/*
 * Offers export of the sample list as an Excel workbook or a CSV file; the caller reads the three
 * choice properties after the dialog closes. OK and Cancel close through their DialogResult with
 * no checks of their own. The delimiter and qualifier lists are enabled only while CSV is checked.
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
	/// Asks how the sample list is exported: as a spreadsheet or as CSV with a chosen delimiter and
	/// text qualifier. The caller reads the choices after an OK close and asks for the file itself.
	/// </summary>
	public partial class frmExportGrid : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private RadioButton radExcel;
		private RadioButton radCSV;
		private Label lblDelimiter;
		private ComboBox cboDelimiter;
		private Label lblQualifier;
		private ComboBox cboQualifier;
		private Button cmdOK;
		private Button cmdCancel;

		public frmExportGrid()
		{
			InitializeComponent();
		}

		public ListExportType ExportType
		{
			// Any state other than Excel checked reports CSV.
			get { return radExcel.Checked ? ListExportType.Excel : ListExportType.CSV; }
		}

		/// <summary>
		/// The delimiter as shown, so a tab is the text "(TAB)", which the caller turns into a tab.
		/// </summary>
		public string CSVFieldDelimiter
		{
			get { return cboDelimiter.Text; }
		}

		/// <summary>
		/// The quote character, or an empty string for no qualifier.
		/// </summary>
		public string CSVTextQualifier
		{
			// With no selected value the qualifier is an empty string.
			get { return (cboQualifier.SelectedValue ?? string.Empty).ToString(); }
		}

		private void frmExportGrid_Load(object sender, EventArgs e)
		{
			Forms.Set(this);

			lblTitle.Translate("EXPORT_SAMPLE_LIST");
			radExcel.Translate("EXCEL_WORKBOOK");
			radCSV.Translate("CSV_FILE");
			lblDelimiter.Translate("CSV_FIELD_DELIMITER");
			lblQualifier.Translate("TEXT_QUALIFIER");
			cmdOK.Translate("OK");
			cmdCancel.Translate("CANCEL");

			cboDelimiter.Items.AddRange(new object[] { ",", ";", "(TAB)", "|" });
			// On a DropDownList, assigning Text selects the matching item. A configured separator
			// not in the list leaves nothing selected, so the comma at index 0 is chosen instead.
			cboDelimiter.Text = Config.CSVFieldSeparator;
			if (cboDelimiter.SelectedIndex == -1) cboDelimiter.SelectedIndex = 0;

			cboQualifier.DataSource = ImportManager.GetFieldQualifierList();
			cboQualifier.ValueMember = "ID";
			cboQualifier.DisplayMember = "Name";
			// Selects the list entry whose ID is a double quote, when the list holds one.
			cboQualifier.SelectedValue = "\"";

			// radCSV's state does not change here, so its handler does not run and both lists keep
			// the designer's disabled state.
			radExcel.Checked = true;
		}

		private void radCSV_CheckedChanged(object sender, EventArgs e)
		{
			// Runs for both check and uncheck, because checking Excel unchecks CSV.
			cboDelimiter.Enabled = radCSV.Checked;
			cboQualifier.Enabled = radCSV.Checked;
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
			this.radExcel = new RadioButton();
			this.radCSV = new RadioButton();
			this.lblDelimiter = new Label();
			this.cboDelimiter = new ComboBox();
			this.lblQualifier = new Label();
			this.cboQualifier = new ComboBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(320, 33);
			this.lblTitle.Text = "Export Sample List";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// radExcel / radCSV
			//
			this.radExcel.AutoSize = true;
			this.radExcel.Location = new Point(15, 45);
			this.radExcel.Name = "radExcel";
			this.radExcel.TabIndex = 0;
			this.radExcel.Text = "Excel workbook";
			this.radCSV.AutoSize = true;
			this.radCSV.Location = new Point(15, 70);
			this.radCSV.Name = "radCSV";
			this.radCSV.TabIndex = 1;
			this.radCSV.Text = "CSV file";
			this.radCSV.CheckedChanged += new EventHandler(this.radCSV_CheckedChanged);
			//
			// delimiter and qualifier
			//
			this.lblDelimiter.AutoSize = true;
			this.lblDelimiter.Location = new Point(32, 99);
			this.lblDelimiter.Name = "lblDelimiter";
			this.lblDelimiter.Text = "Field delimiter";
			this.cboDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDelimiter.Enabled = false;
			this.cboDelimiter.FlatStyle = FlatStyle.Flat;
			this.cboDelimiter.Location = new Point(150, 96);
			this.cboDelimiter.Name = "cboDelimiter";
			this.cboDelimiter.Size = new Size(155, 21);
			this.cboDelimiter.TabIndex = 2;
			this.lblQualifier.AutoSize = true;
			this.lblQualifier.Location = new Point(32, 127);
			this.lblQualifier.Name = "lblQualifier";
			this.lblQualifier.Text = "Text qualifier";
			this.cboQualifier.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboQualifier.Enabled = false;
			this.cboQualifier.FlatStyle = FlatStyle.Flat;
			this.cboQualifier.Location = new Point(150, 124);
			this.cboQualifier.Name = "cboQualifier";
			this.cboQualifier.Size = new Size(155, 21);
			this.cboQualifier.TabIndex = 3;
			//
			// cmdOK / cmdCancel
			//
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.FlatStyle = FlatStyle.Flat;
			this.cmdOK.Location = new Point(102, 162);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(100, 26);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "OK";
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.Location = new Point(208, 162);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(100, 26);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			//
			// frmExportGrid
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(320, 200);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.radExcel, this.radCSV, this.lblDelimiter,
				this.cboDelimiter, this.lblQualifier, this.cboQualifier, this.cmdOK, this.cmdCancel });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmExportGrid";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmExportGrid_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
