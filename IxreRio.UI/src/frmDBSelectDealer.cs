/*
 * Lets the user pick one of three database kinds in a modal dialog and exposes the pick through
 * the DatabaseType property. Each kind button stores its value and closes with OK, while Cancel
 * stores None and closes with Cancel. Captions are translated on load unless the culture is en-GB.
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
	/// frmDBSelectDealer
	/// </summary>
	public class frmDBSelectDealer : Form
	{
		private IContainer components;
		private GroupBox gbSelect;
		private Button cmdCancel;
		private Button btnLocal;
		private Button btnMySQL;
		private Button btnMSSQL;

		public frmDBSelectDealer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each button sets this before the dialog closes, and Cancel sets None. It is
		/// meaningful only after ShowDialog returns.
		/// </summary>
		public DatabaseType DatabaseType { get; set; }

		#region FORM

		private void frmDBSelectDealer_Load(object sender, EventArgs e)
		{
			Translate();
		}

		private void Translate()
		{
			// The designer captions are already English, so en-GB skips every lookup.
			if (Gnosis.Globalizer.Translator.CurrentCulture == "en-GB") return;
			Gnosis.Globalizer.Translator.TranslateText("DEALER_VERSION_DB_SELECT", this);
			Gnosis.Globalizer.Translator.TranslateText("SELECT_DB_TYPE", gbSelect);
			Gnosis.Globalizer.Translator.TranslateText("CANCEL", cmdCancel);
		}

		#endregion

		#region BUTTONS

		/// <summary>
		/// Each type button both records the choice and closes with OK, so the form has no separate
		/// OK button.
		/// </summary>
		private void btnMSSQL_Click(object sender, EventArgs e)
		{
			this.DatabaseType = DatabaseType.MSSQL;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnMySQL_Click(object sender, EventArgs e)
		{
			this.DatabaseType = DatabaseType.MySQL;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnLocal_Click(object sender, EventArgs e)
		{
			this.DatabaseType = DatabaseType.Local;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancel resets the choice to None so a caller never sees an earlier pick.
			this.DatabaseType = DatabaseType.None;
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion

		/// <summary>
		/// InitializeComponent never assigns components, so the null check keeps Dispose from
		/// throwing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The three kind buttons sit inside gbSelect, so their TabIndex values 0 to 2 order focus
		/// within the group. Closing through the title bar skips btnCancel_Click, so ShowDialog
		/// returns Cancel while DatabaseType keeps whatever it held.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDBSelectDealer));
			this.gbSelect = new GroupBox();
			this.btnLocal = new Button();
			this.btnMySQL = new Button();
			this.btnMSSQL = new Button();
			this.cmdCancel = new Button();
			this.gbSelect.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbSelect
			// 
			this.gbSelect.Controls.Add(this.btnLocal);
			this.gbSelect.Controls.Add(this.btnMySQL);
			this.gbSelect.Controls.Add(this.btnMSSQL);
			this.gbSelect.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.gbSelect.Location = new Point(13, 22);
			this.gbSelect.Name = "gbSelect";
			this.gbSelect.Size = new Size(325, 147);
			this.gbSelect.TabIndex = 1;
			this.gbSelect.TabStop = false;
			this.gbSelect.Text = "Select your database type";
			// 
			// btnLocal
			// 
			this.btnLocal.FlatStyle = FlatStyle.Flat;
			this.btnLocal.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnLocal.Location = new Point(19, 97);
			this.btnLocal.Name = "btnLocal";
			this.btnLocal.Size = new Size(288, 32);
			this.btnLocal.TabIndex = 2;
			this.btnLocal.Tag = "LOCAL";
			this.btnLocal.Text = "Local database";
			this.btnLocal.UseVisualStyleBackColor = true;
			this.btnLocal.Click += new EventHandler(this.btnLocal_Click);
			// 
			// btnMySQL
			// 
			this.btnMySQL.FlatStyle = FlatStyle.Flat;
			this.btnMySQL.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnMySQL.Location = new Point(19, 59);
			this.btnMySQL.Name = "btnMySQL";
			this.btnMySQL.Size = new Size(288, 32);
			this.btnMySQL.TabIndex = 1;
			this.btnMySQL.Tag = "MYSQL";
			this.btnMySQL.Text = "MySQL 5.0 or later";
			this.btnMySQL.UseVisualStyleBackColor = true;
			this.btnMySQL.Click += new EventHandler(this.btnMySQL_Click);
			// 
			// btnMSSQL
			// 
			this.btnMSSQL.FlatStyle = FlatStyle.Flat;
			this.btnMSSQL.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnMSSQL.Location = new Point(19, 21);
			this.btnMSSQL.Name = "btnMSSQL";
			this.btnMSSQL.Size = new Size(288, 32);
			this.btnMSSQL.TabIndex = 0;
			this.btnMSSQL.Tag = "MSSQL";
			this.btnMSSQL.Text = "Microsoft SQL Server 2008 or later";
			this.btnMSSQL.UseVisualStyleBackColor = true;
			this.btnMSSQL.Click += new EventHandler(this.btnMSSQL_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.Location = new Point(219, 187);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(122, 26);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// frmDBSelectDealer
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(353, 225);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.gbSelect);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDBSelectDealer";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Dalritro Dealer Version - Database Selection";
			this.Load += new EventHandler(this.frmDBSelectDealer_Load);
			this.gbSelect.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
