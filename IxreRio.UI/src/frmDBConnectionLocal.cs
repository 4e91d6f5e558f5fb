/*
 * A dialog where the user chooses how to set up the local database: browse to an existing file or
 * create a new blank copy. OK starts disabled and is enabled only once either option is checked.
 * On load both options are cleared and the captions are translated. Closing reports only OK or
 * Cancel, so the chosen option stays in the radio buttons' Checked state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxreRio.BO;
using IxreRio.BL;

namespace IxreRio.UI
{
	/// <summary>
	/// Dialog for choosing how the local database is located.
	/// </summary>
	public class frmDBConnectionLocal : Form
	{
		private IContainer components;
		internal Button cmdOK;
		internal Button cmdCancel;
		internal GroupBox gbSelect;
		internal RadioButton radNew;
		internal RadioButton radExisting;
		internal Label lblInfo;

		public frmDBConnectionLocal()
		{
			InitializeComponent();
		}

		#region FORM EVENTS

		private void frmDBConnectionLocal_Load(object sender, EventArgs e)
		{
			// Clearing both leaves no default choice, so OK stays disabled until the user picks an
			// option.
			radExisting.Checked = false;
			radNew.Checked = false;
			Translate();
		}

		private void Translate()
		{
			// For en-GB the designer captions are kept as they are.
			if (Gnosis.Globalizer.Translator.CurrentCulture == "en-GB") return;
			Gnosis.Globalizer.Translator.TranslateText("CONFIG_LOCAL_DB_CONN", this);
			Gnosis.Globalizer.Translator.TranslateText("SPECIFY_LOCATION", lblInfo);
			Gnosis.Globalizer.Translator.TranslateText("SELECT_OPTION", gbSelect);
			Gnosis.Globalizer.Translator.TranslateText("OPTION_BROWSE", radExisting);
			Gnosis.Globalizer.Translator.TranslateText("OPTION_CREATE", radNew);
			Gnosis.Globalizer.Translator.TranslateText("OK", cmdOK);
			Gnosis.Globalizer.Translator.TranslateText("CANCEL", cmdCancel);
		}

		#endregion

		#region BUTTONS

		private void radExisting_CheckedChanged(object sender, EventArgs e)
		{
			// This also fires when the button unchecks, but only because the other option became
			// checked, so one option is always selected here.
			this.cmdOK.Enabled = true;
		}

		private void radNew_CheckedChanged(object sender, EventArgs e)
		{
			this.cmdOK.Enabled = true;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The result carries no choice, so the caller must read radExisting or radNew.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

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
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.gbSelect = new GroupBox();
			this.radNew = new RadioButton();
			this.radExisting = new RadioButton();
			this.lblInfo = new Label();
			this.gbSelect.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOK.Enabled = false;
			this.cmdOK.FlatStyle = FlatStyle.Flat;
			this.cmdOK.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdOK.Location = new Point(395, 184);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(104, 28);
			this.cmdOK.TabIndex = 8;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancel.Location = new Point(505, 184);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(104, 28);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			// 
			// gbSelect
			// 
			this.gbSelect.Controls.Add(this.radNew);
			this.gbSelect.Controls.Add(this.radExisting);
			this.gbSelect.Location = new Point(23, 52);
			this.gbSelect.Name = "gbSelect";
			this.gbSelect.Size = new Size(584, 120);
			this.gbSelect.TabIndex = 6;
			this.gbSelect.TabStop = false;
			this.gbSelect.Text = "Please select one of the following options:";
			// 
			// radNew
			// 
			this.radNew.AutoSize = true;
			this.radNew.Location = new Point(19, 72);
			this.radNew.Name = "radNew";
			this.radNew.Size = new Size(531, 17);
			this.radNew.TabIndex = 1;
			this.radNew.TabStop = true;
			this.radNew.Text = "Create or select a folder on your system and copy a new, blank copy of the Dalritro local database";
			this.radNew.UseVisualStyleBackColor = true;
			this.radNew.CheckedChanged += new EventHandler(this.radNew_CheckedChanged);
			// 
			// radExisting
			// 
			this.radExisting.AutoSize = true;
			this.radExisting.Location = new Point(19, 35);
			this.radExisting.Name = "radExisting";
			this.radExisting.Size = new Size(456, 17);
			this.radExisting.TabIndex = 0;
			this.radExisting.TabStop = true;
			this.radExisting.Text = "Browse to and select an existing copy of the Dalritro local database (IxreRio.sdf)";
			this.radExisting.UseVisualStyleBackColor = true;
			this.radExisting.CheckedChanged += new EventHandler(this.radExisting_CheckedChanged);
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.Location = new Point(20, 18);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new Size(600, 22);
			this.lblInfo.TabIndex = 5;
			this.lblInfo.Text = "Specify the location of the local database you want to to use for storing Dalritro data.";
			// 
			// frmDBConnectionLocal
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(621, 224);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.gbSelect);
			this.Controls.Add(this.lblInfo);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmDBConnectionLocal";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Configure Local Database Connection";
			this.Load += new EventHandler(this.frmDBConnectionLocal_Load);
			this.gbSelect.ResumeLayout(false);
			this.gbSelect.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
