/*
 * Fills a fixed-size About box when it loads. The labels get the product name, with " (Demo)"
 * added when Config.IsDemo is set, the executing assembly's version, and the licensee from
 * LicenseManager.GetCurrent.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Product name, version and the licensee named in the current licence.
	/// </summary>
	public partial class frmAbout : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Label lblProduct;
		private Label lblVersion;
		private Label lblLicensedTo;
		private Button cmdClose;

		public frmAbout()
		{
			InitializeComponent();
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			// Captions are translated only for cultures other than en-GB, because the designer
			// text is already English.
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("ABOUT", lblTitle);
				Translator.TranslateText("CLOSE", cmdClose);
			}

			lblProduct.Text = Application.ProductName + (Config.IsDemo ? " (Demo)" : "");
			lblVersion.Text = Translator.GetString("VERSION", "Version") + " " + Assembly.GetExecutingAssembly().GetName().Version;

			// GetCurrent returns null for an unreadable licence file, and a demo has no licensee.
			License license = LicenseManager.GetCurrent();
			string licensedTo = (license == null) ? null : license.LicensedTo;
			// An empty or missing licensee shows "Demo" in a demo and "-" otherwise, so the label
			// is never left blank after the colon.
			lblLicensedTo.Text = Translator.GetString("LICENSED_TO", "Licensed to") + ": " +
				(String.IsNullOrEmpty(licensedTo) ? (Config.IsDemo ? "Demo" : "-") : licensedTo);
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
			this.lblProduct = new Label();
			this.lblVersion = new Label();
			this.lblLicensedTo = new Label();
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
			this.lblTitle.Text = "About";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblProduct, lblVersion, lblLicensedTo
			//
			this.lblProduct.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.SetBounds(12, 44, 356, 32);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.SetBounds(12, 82, 356, 20);
			this.lblLicensedTo.Name = "lblLicensedTo";
			this.lblLicensedTo.SetBounds(12, 106, 356, 20);
			//
			// cmdClose
			//
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.SetBounds(278, 140, 90, 26);
			this.cmdClose.Text = "Close";
			//
			// frmAbout
			//
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(380, 178);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblLicensedTo);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmAbout_Load);
			this.ResumeLayout(false);
		}
	}
}
