/*
 * Edits the name and external reference of EditLocation, which must be set before showing because
 * Load reads it. OK stays disabled while the name is blank. On OK the trimmed name must be unique
 * under the parent and a non-empty reference unique overall; a failure shows a red message,
 * focuses the box and keeps the form open. Success sets NewName and NewExternalRef and closes with
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// Renames a location or changes its external reference. The caller copies NewName and
	/// NewExternalRef onto the location and saves it.
	/// </summary>
	public partial class frmLocation : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblName;
		private TextBox txtName;
		private Label lblExternalRef;
		private TextBox txtExternalRef;
		private Label lblError;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmLocation()
		{
			InitializeComponent();
		}

		public Location EditLocation { get; set; }

		public Location ParentLocation { get; set; }

		public string NewName { get; private set; }

		/// <summary>
		/// Null when the box is left empty, so no empty reference is stored.
		/// </summary>
		public string NewExternalRef { get; private set; }

		private void frmLocation_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			txtName.Text = EditLocation.Name;
			txtExternalRef.Text = EditLocation.ExternalRef;
			EnableSave(this, EventArgs.Empty);
		}

		private void Translate()
		{
			// For en-GB the designer's English captions are kept as they are.
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("EDIT_LOCATION", lblTitle);
			Translator.TranslateText("NAME", lblName, ":");
			Translator.TranslateText("EXTERNAL_REF", lblExternalRef, ":");
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void EnableSave(object sender, EventArgs e)
		{
			// Any edit hides the last validation message.
			lblError.Visible = false;
			// A name of only spaces, such as "   ", counts as blank.
			cmdOK.Enabled = !String.IsNullOrWhiteSpace(txtName.Text);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			string extRef = txtExternalRef.Text.Trim();
			// ParentLocation, when set, is the parent the name is checked against, as when the
			// location is being moved; otherwise its current parent is used.
			int parentID = (ParentLocation == null) ? EditLocation.ParentID : ParentLocation.ID;

			// The location itself is left out of both checks, so it may keep its own values.
			if (!LocationManager.CheckName(name, parentID, EditLocation.ID))
			{
				ShowError(Translator.GetString("LOCATION_NAME_EXISTS", "A location with this name already exists here."), txtName);
				return;
			}
			// An empty reference skips the uniqueness check, since it is stored as null.
			if (extRef.Length > 0 && !LocationManager.CheckExtRef(extRef, EditLocation.ID))
			{
				ShowError(Translator.GetString("EXTERNAL_REF_EXISTS", "This external reference is already in use."), txtExternalRef);
				return;
			}

			NewName = name;
			NewExternalRef = (extRef.Length > 0) ? extRef : null;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ShowError(string text, Control focus)
		{
			lblError.Text = text;
			lblError.Visible = true;
			focus.Focus();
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
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.lblExternalRef = new Label();
			this.txtExternalRef = new TextBox();
			this.lblError = new Label();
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
			this.lblTitle.Text = "Edit location";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// fields
			//
			this.lblName.Anchor = AnchorStyles.Left;
			this.lblName.AutoSize = true;
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name:";
			this.txtName.Dock = DockStyle.Fill;
			this.txtName.MaxLength = 50; // the widths of columns location and externalref
			this.txtName.Name = "txtName";
			this.txtName.TextChanged += new EventHandler(this.EnableSave);
			this.lblExternalRef.Anchor = AnchorStyles.Left;
			this.lblExternalRef.AutoSize = true;
			this.lblExternalRef.Name = "lblExternalRef";
			this.lblExternalRef.Text = "External reference:";
			this.txtExternalRef.Dock = DockStyle.Fill;
			this.txtExternalRef.MaxLength = 20;
			this.txtExternalRef.Name = "txtExternalRef";
			this.txtExternalRef.TextChanged += new EventHandler(this.EnableSave);
			this.lblError.AutoSize = true;
			this.lblError.ForeColor = Color.Red;
			this.lblError.Name = "lblError";
			this.lblError.Visible = false;
			//
			// flpButtons
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblName, 0, 0);
			this.tlpMain.Controls.Add(this.txtName, 1, 0);
			this.tlpMain.Controls.Add(this.lblExternalRef, 0, 1);
			this.tlpMain.Controls.Add(this.txtExternalRef, 1, 1);
			this.tlpMain.Controls.Add(this.lblError, 0, 2);
			this.tlpMain.SetColumnSpan(this.lblError, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 3);
			this.tlpMain.SetColumnSpan(this.flpButtons, 2);
			//
			// frmLocation
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(400, 180);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmLocation";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmLocation_Load);
			this.ResumeLayout(false);
		}
	}
}
