/*
 * Loads the one company record into eleven text boxes and writes them all back, trimmed, as
 * Company ID 1. Save stays enabled only while the trimmed name is non-empty. The dialog closes
 * with OK only when CompanyManager.Save returns a positive number; otherwise a message is shown
 * and the edits stay on screen.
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
	/// Edits the single company record whose name and address head the printed reports.
	/// </summary>
	public partial class frmCompany : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpFields;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;
		// One box per Company field, in the order of the labels built in InitializeComponent.
		private TextBox txtName, txtContact, txtAdd1, txtAdd2, txtAdd3, txtTown, txtCounty, txtPostcode, txtTel, txtEmail, txtWeb;
		/// <summary>
		/// Filled in InitializeComponent in caption order; Translate indexes it by position against
		/// its own key array, so captions, boxes and keys must grow together.
		/// </summary>
		private Label[] lblFields;

		public frmCompany()
		{
			InitializeComponent();
		}

		private void frmCompany_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			// Relies on lblFields, which InitializeComponent has already filled in the
			// constructor.
			Translate();

			// Get returns null until the company has been saved once.
			Company company = CompanyManager.Get();
			if (company != null)
			{
				txtName.Text = company.Name;
				txtContact.Text = company.ContactName;
				txtAdd1.Text = company.Address1;
				txtAdd2.Text = company.Address2;
				txtAdd3.Text = company.Address3;
				txtTown.Text = company.Town;
				txtCounty.Text = company.County;
				txtPostcode.Text = company.Postcode;
				txtTel.Text = company.Telephone;
				txtEmail.Text = company.Email;
				txtWeb.Text = company.WebsiteUrl;
			}
			// With no stored company the name box is empty, so Save starts disabled.
			EnableSave(this, EventArgs.Empty);
		}

		private void Translate()
		{
			// en-GB keeps the designer captions unchanged.
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("COMPANY_DETAILS", lblTitle);
			string[] keys = { "COMPANY", "CONTACT", "ADDRESS_1", "ADDRESS_2", "ADDRESS_3", "TOWN", "COUNTY", "POSTCODE", "TELEPHONE", "EMAIL", "WEBSITE" };
			for (int i = 0; i < keys.Length; i++) Translator.TranslateText(keys[i], lblFields[i], ":");
			Translator.TranslateText("SAVE", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		// The report header starts with the company name, so it cannot be left empty.
		private void EnableSave(object sender, EventArgs e)
		{
			cmdOK.Enabled = txtName.Text.Trim().Length > 0;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The ID is always 1, so every save targets the same record whether or not one was
			// loaded.
			Company company = new Company()
			{
				ID = 1,
				Name = txtName.Text.Trim(),
				ContactName = txtContact.Text.Trim(),
				Address1 = txtAdd1.Text.Trim(),
				Address2 = txtAdd2.Text.Trim(),
				Address3 = txtAdd3.Text.Trim(),
				Town = txtTown.Text.Trim(),
				County = txtCounty.Text.Trim(),
				Postcode = txtPostcode.Text.Trim(),
				Telephone = txtTel.Text.Trim(),
				Email = txtEmail.Text.Trim(),
				WebsiteUrl = txtWeb.Text.Trim()
			};

			// A zero or negative result keeps the dialog open with the user's edits.
			if (CompanyManager.Save(company) <= 0)
			{
				Messaging.ShowExclamation("The company details could not be saved.", "Company Details", "COMPANY_NOT_SAVED", "COMPANY_DETAILS");
				return;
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
			this.tlpFields = new TableLayoutPanel();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Height = 33;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Text = "Company Details";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// tlpFields: a caption and a box per row; every column of the company table holds 50
			// characters.
			//
			string[] captions = { "Company", "Contact", "Address 1", "Address 2", "Address 3", "Town", "County", "Postcode", "Telephone", "E-mail", "Website" };
			TextBox[] boxes = {
				this.txtName = new TextBox(), this.txtContact = new TextBox(), this.txtAdd1 = new TextBox(),
				this.txtAdd2 = new TextBox(), this.txtAdd3 = new TextBox(), this.txtTown = new TextBox(),
				this.txtCounty = new TextBox(), this.txtPostcode = new TextBox(), this.txtTel = new TextBox(),
				this.txtEmail = new TextBox(), this.txtWeb = new TextBox() };
			this.lblFields = new Label[captions.Length];
			this.tlpFields.ColumnCount = 2;
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpFields.Dock = DockStyle.Fill;
			this.tlpFields.Name = "tlpFields";
			this.tlpFields.Padding = new Padding(8);
			this.tlpFields.RowCount = captions.Length;
			for (int i = 0; i < captions.Length; i++)
			{
				this.lblFields[i] = new Label() { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0), Text = captions[i] + ":" };
				boxes[i].Dock = DockStyle.Fill;
				boxes[i].MaxLength = 50;
				this.tlpFields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				this.tlpFields.Controls.Add(this.lblFields[i], 0, i);
				this.tlpFields.Controls.Add(boxes[i], 1, i);
			}
			this.txtName.Name = "txtName";
			this.txtName.TextChanged += new EventHandler(this.EnableSave);
			//
			// flpButtons
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(122, 26);
			this.cmdOK.Text = "Save";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(122, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Height = 38;
			this.flpButtons.Name = "flpButtons";
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// frmCompany
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(460, 400);
			this.Controls.Add(this.tlpFields);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.flpButtons);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmCompany";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmCompany";
			this.Load += new EventHandler(this.frmCompany_Load);
			this.ResumeLayout(false);
		}
	}
}
