/*
 * Collects a server name, main and archive database names, user name and password in a modal
 * dialog, and accepts them only after validation. On load, captions are translated unless the
 * culture is en-GB, and both database name boxes get default text. OK runs its checks in order:
 * every field must be non-blank, then the main name and then the archive name are tested against
 * lowercase reserved lists. The first failure shows a message and keeps the dialog open. When all
 * checks pass, DialogResult becomes OK and the entries stay in the text boxes, which are internal
 * fields.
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
	/// Dialog for entering the server database connection details.
	/// </summary>
	public class frmDBConnectionServer : Form
	{
		private IContainer components;
		internal Label lblDatabaseType;
		internal Label lblLicense;
		internal Button cmdCancel;
		internal Button cmdOK;
		internal TextBox txtUser;
		internal TextBox txtPassword;
		internal TextBox txtServer;
		internal Label lblUserName;
		internal Label lblPassword;
		internal Label lblServerName;
		internal Label lblInfo;
		internal TextBox txtDBName;
		internal TextBox txtArchiveDBName;
		internal Label lblMainDBName;
		internal Label lblArchiveDBName;

		public frmDBConnectionServer()
		{
			InitializeComponent();
		}

		private void frmDBConnectionServer_Load(object sender, EventArgs e)
		{
			// Captions are translated first. The two database names then start with suggested
			// defaults the user may overwrite.
			Translate();
			// Load runs when the form is first shown, after the constructor, so any text a caller
			// puts in these two boxes before showing the dialog is replaced by these defaults.
			txtDBName.Text = "ixrerio";
			txtArchiveDBName.Text = "ixrerio-archive";
		}

		private void Translate()
		{
			// The designer captions are already English, so en-GB skips every lookup.
			if (Gnosis.Globalizer.Translator.CurrentCulture == "en-GB") return;
			Gnosis.Globalizer.Translator.TranslateText("CONFIG_SVR_DB_CONN", this);
			Gnosis.Globalizer.Translator.TranslateText("YOUR_LICENSE", lblLicense);
			Gnosis.Globalizer.Translator.TranslateText("ENTER_CONN_INFO", lblInfo);
			Gnosis.Globalizer.Translator.TranslateText("SERVER_NAME", lblServerName);
			Gnosis.Globalizer.Translator.TranslateText("DB_NAME", lblMainDBName);
			Gnosis.Globalizer.Translator.TranslateText("ARCHIVE_DB_NAME", lblArchiveDBName);
			Gnosis.Globalizer.Translator.TranslateText("USER_NAME", lblUserName);
			Gnosis.Globalizer.Translator.TranslateText("PASSWORD", lblPassword);
			Gnosis.Globalizer.Translator.TranslateText("OK", cmdOK);
			Gnosis.Globalizer.Translator.TranslateText("CANCEL", cmdCancel);
		}

		/// <summary>
		/// The dialog closes with OK only when all fields are filled and neither name is reserved.
		/// Any failed check returns and leaves the dialog open.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Check the entries
			if (string.IsNullOrEmpty(this.txtUser.Text.Trim()) ||
				string.IsNullOrEmpty(this.txtDBName.Text.Trim()) ||
				string.IsNullOrEmpty(this.txtArchiveDBName.Text.Trim()) ||
				string.IsNullOrEmpty(this.txtServer.Text.Trim()) ||
				string.IsNullOrEmpty(this.txtPassword.Text.Trim()))
			{
				// Values are trimmed before the check, so a field holding only spaces counts as
				// empty. This check must stay first so the name checks below always see non-blank
				// names.
				Messaging.ShowExclamation("Please enter values in all fields.", "Data Validation", "ENTER_VALUES_ALL_FIELDS", "DATA_VALIDATION");
				return;
			}

			// The database cannot be named 'Dalritro', 'Dalritro', 'Dalritro.MO' or 'Dalritro.MO'
			string name = this.txtDBName.Text.Trim().ToLower();
			// The name was trimmed and lowered because the reserved list is lowercase. 'Dalritro'
			// and 'DALRITRO' are both refused.
			if ("|dalritro|dalritro|dalritro.mo|dalritro.mo|".Contains("|" + name + "|"))
			{
				// The message quotes the trimmed, lowercased name, not the text as typed.
				Messaging.ShowExclamation("This Dalritro database cannot be named '" + name + "'. Please enter another name.", "Data Validation", null, "DATA_VALIDATION");
				// The rejected name is cleared and focused so the user retypes it.
				this.txtDBName.Text = null;
				this.txtDBName.Focus();
				return;
			}

			// The archive database cannot be named 'DalritroArchive', 'DalritroArchive', 'Dalritro.MO.Archive' or 'Dalritro.MO.Archive'
			name = this.txtArchiveDBName.Text.Trim().ToLower();
			// As in the main-name check, the pipes around every entry and around the name make
			// only whole entries match: 'Dalritro.MO.Archive' becomes '|dalritro.mo.archive|' and
			// is found, while 'archive' becomes '|archive|' and is not.
			if ("|dalritroarchive|dalritroarchive|dalritro.mo.archive|dalritro.mo.archive|".Contains("|" + name + "|"))
			{
				Messaging.ShowExclamation("This Dalritro archive database cannot be named '" + name + "'. Please enter another name.", "Data Validation", null, "DATA_VALIDATION");
				this.txtArchiveDBName.Text = null;
				this.txtArchiveDBName.Focus();
				return;
			}

			// DialogResult is set before Close so the caller of ShowDialog receives OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel; the handler sets the same
			// value and closes explicitly.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this null check keeps Dispose from
			// throwing.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// TabIndex values set the focus order: server (0), main name (10), archive name (20), user
		/// (30), password (40), OK (50), Cancel (60). The password box masks its input with '*'.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDatabaseType = new Label();
			this.lblLicense = new Label();
			this.cmdCancel = new Button();
			this.cmdOK = new Button();
			this.txtUser = new TextBox();
			this.txtPassword = new TextBox();
			this.txtServer = new TextBox();
			this.lblUserName = new Label();
			this.lblPassword = new Label();
			this.lblServerName = new Label();
			this.lblInfo = new Label();
			this.txtDBName = new TextBox();
			this.txtArchiveDBName = new TextBox();
			this.lblMainDBName = new Label();
			this.lblArchiveDBName = new Label();
			this.SuspendLayout();
			// 
			// lblDatabaseType
			// 
			this.lblDatabaseType.AutoSize = true;
			this.lblDatabaseType.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDatabaseType.Location = new Point(13, 31);
			this.lblDatabaseType.Name = "lblDatabaseType";
			this.lblDatabaseType.Size = new Size(182, 13);
			this.lblDatabaseType.TabIndex = 17;
			this.lblDatabaseType.Text = "Microsoft SQL Server 2005 or later";
			// 
			// lblLicense
			// 
			this.lblLicense.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblLicense.Location = new Point(13, 13);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new Size(243, 18);
			this.lblLicense.TabIndex = 16;
			this.lblLicense.Text = "Your Dalritro license is configured to use:";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.FlatStyle = FlatStyle.Flat;
			this.cmdCancel.Location = new Point(347, 373);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(104, 28);
			this.cmdCancel.TabIndex = 60;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOK.FlatStyle = FlatStyle.Flat;
			this.cmdOK.Location = new Point(237, 373);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(104, 28);
			this.cmdOK.TabIndex = 50;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			// 
			// txtUser
			// 
			this.txtUser.Location = new Point(16, 281);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new Size(178, 22);
			this.txtUser.TabIndex = 30;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new Point(16, 332);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new Size(178, 22);
			this.txtPassword.TabIndex = 40;
			// 
			// txtServer
			// 
			this.txtServer.Location = new Point(16, 124);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new Size(435, 22);
			this.txtServer.TabIndex = 0;
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new Point(13, 265);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new Size(64, 13);
			this.lblUserName.TabIndex = 14;
			this.lblUserName.Text = "User name:";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new Point(13, 316);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new Size(59, 13);
			this.lblPassword.TabIndex = 12;
			this.lblPassword.Text = "Password:";
			// 
			// lblServerName
			// 
			this.lblServerName.AutoSize = true;
			this.lblServerName.Location = new Point(13, 108);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new Size(73, 13);
			this.lblServerName.TabIndex = 10;
			this.lblServerName.Text = "Server Name:";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new Point(13, 58);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new Size(442, 42);
			this.lblInfo.TabIndex = 8;
			this.lblInfo.Text = "Please enter the server connection information and click OK to connect to the server and configure the Dalritro databases:";
			// 
			// txtDBName
			// 
			this.txtDBName.Location = new Point(16, 180);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new Size(178, 22);
			this.txtDBName.TabIndex = 10;
			// 
			// txtArchiveDBName
			// 
			this.txtArchiveDBName.Location = new Point(16, 230);
			this.txtArchiveDBName.Name = "txtArchiveDBName";
			this.txtArchiveDBName.Size = new Size(178, 22);
			this.txtArchiveDBName.TabIndex = 20;
			// 
			// lblMainDBName
			// 
			this.lblMainDBName.AutoSize = true;
			this.lblMainDBName.Location = new Point(13, 164);
			this.lblMainDBName.Name = "lblMainDBName";
			this.lblMainDBName.Size = new Size(117, 13);
			this.lblMainDBName.TabIndex = 21;
			this.lblMainDBName.Text = "Main database name:";
			// 
			// lblArchiveDBName
			// 
			this.lblArchiveDBName.AutoSize = true;
			this.lblArchiveDBName.Location = new Point(13, 214);
			this.lblArchiveDBName.Name = "lblArchiveDBName";
			this.lblArchiveDBName.Size = new Size(128, 13);
			this.lblArchiveDBName.TabIndex = 20;
			this.lblArchiveDBName.Text = "Archive database name:";
			// 
			// frmDBConnectionServer
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(465, 414);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.txtArchiveDBName);
			this.Controls.Add(this.lblMainDBName);
			this.Controls.Add(this.lblArchiveDBName);
			this.Controls.Add(this.lblDatabaseType);
			this.Controls.Add(this.lblLicense);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblServerName);
			this.Controls.Add(this.lblInfo);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmDBConnectionServer";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Configure Server Database Connection";
			this.Load += new EventHandler(this.frmDBConnectionServer_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
