/*
 * Composes a message and passes one copy per selected recipient to MessageManager.Send. On load,
 * the recipient list is bound to the current users with no one selected. In Reply mode the sender
 * of ReplyTo is then selected, its subject is prefixed once with "RE: " and its body is quoted
 * under a header line. Send needs at least one recipient and some text, gives every copy the same
 * sent time, and closes with OK only when each copy is accepted. Mode and ReplyTo must be set
 * before the form loads.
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
	/// Writes a message and sends one copy to each chosen user. In Reply mode the sender of
	/// ReplyTo is chosen and its subject and text are filled in.
	/// </summary>
	public partial class frmMessage : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblTo;
		private ListBox lstTo;
		private Label lblSubject;
		private TextBox txtSubject;
		private Label lblBody;
		private TextBox txtBody;
		private FlowLayoutPanel flpButtons;
		private Button cmdSend;
		private Button cmdCancel;

		public frmMessage()
		{
			InitializeComponent();
		}

		public MessageSendMode Mode { get; set; }

		/// <summary>
		/// The message answered in Reply mode.
		/// </summary>
		public DalritroMessage ReplyTo { get; set; }

		private void frmMessage_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("NEW_MESSAGE", lblTitle);
				Translator.TranslateText("TO", lblTo, ":");
				Translator.TranslateText("SUBJECT", lblSubject, ":");
				Translator.TranslateText("MESSAGE", lblBody, ":");
				Translator.TranslateText("SEND", cmdSend);
				Translator.TranslateText("CANCEL", cmdCancel);
			}

			lstTo.DisplayMember = "UserName";
			lstTo.DataSource = SecurityManager.GetUserList(UserListFilter.Current);
			// Binding can leave the first user selected, so clearing ensures nobody is a recipient
			// until the user chooses one.
			lstTo.ClearSelected();

			if (Mode == MessageSendMode.Reply && ReplyTo != null)
			{
				lblTitle.Text = Translator.GetString("REPLY", "Reply");
				for (int i = 0; i < lstTo.Items.Count; i++)
				{
					// Every entry whose UserName equals ReplyTo.From is selected. If the sender is
					// not in the current-user list, nothing is selected and Send will ask for a
					// recipient.
					if (((SystemUser)lstTo.Items[i]).UserName == ReplyTo.From) lstTo.SetSelected(i, true);
				}
				// A null subject becomes "RE: ". A subject already starting with "RE: " is kept,
				// so "RE: Stock" stays "RE: Stock" rather than "RE: RE: Stock".
				txtSubject.Text = (ReplyTo.Subject ?? "").StartsWith("RE: ") ? ReplyTo.Subject : "RE: " + ReplyTo.Subject;
				// The two leading line breaks leave room to type the reply above the quoted header
				// and original body.
				txtBody.Text = "\r\n\r\n----- " + ReplyTo.From + ", " +
					ReplyTo.SentDateTime.ToString("g", Translator.CurrentFormatProvider) + " -----\r\n" + ReplyTo.Body;
			}
		}

		private void cmdSend_Click(object sender, EventArgs e)
		{
			if (lstTo.SelectedItems.Count == 0)
			{
				Messaging.ShowExclamation("Choose at least one recipient.", "Message", "CHOOSE_RECIPIENT", "MESSAGE");
				return;
			}
			// A message is refused only when both subject and body are blank; either one alone is
			// enough to send.
			if (String.IsNullOrWhiteSpace(txtBody.Text) && String.IsNullOrWhiteSpace(txtSubject.Text))
			{
				Messaging.ShowExclamation("The message is empty.", "Message", "MESSAGE_EMPTY", "MESSAGE");
				return;
			}

			// The time is taken once, before the loop, so every recipient's copy carries the same
			// sent time.
			DateTime sent = DateTime.Now;
			foreach (SystemUser user in lstTo.SelectedItems)
			{
				DalritroMessage message = new DalritroMessage();
				message.SentDateTime = sent;
				message.From = Config.CurrentUser.UserName;
				message.To = user.UserName;
				message.Subject = txtSubject.Text.Trim();
				message.Body = txtBody.Text;
				// A result of zero or less stops at that recipient and leaves the form open.
				// Copies already passed to Send for earlier recipients are not withdrawn.
				if (MessageManager.Send(message) <= 0)
				{
					Messaging.ShowExclamation("The message to {0} could not be sent.", "Message", "MESSAGE_NOT_SENT", "MESSAGE",
						new string[] { user.UserName });
					return;
				}
			}

			// An OK result is what frmMessages checks before reloading its Sent view.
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
			this.tlpMain = new TableLayoutPanel();
			this.lblTo = new Label();
			this.lstTo = new ListBox();
			this.lblSubject = new Label();
			this.txtSubject = new TextBox();
			this.lblBody = new Label();
			this.txtBody = new TextBox();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdSend = new Button();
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
			this.lblTitle.Text = "New message";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// fields
			//
			this.lblTo.AutoSize = true;
			this.lblTo.Text = "To:";
			this.lstTo.Dock = DockStyle.Fill;
			this.lstTo.Height = 80;
			this.lstTo.IntegralHeight = false;
			this.lstTo.Name = "lstTo";
			this.lstTo.SelectionMode = SelectionMode.MultiExtended;
			this.lblSubject.AutoSize = true;
			this.lblSubject.Text = "Subject:";
			this.txtSubject.Dock = DockStyle.Fill;
			this.txtSubject.MaxLength = 255;
			this.txtSubject.Name = "txtSubject";
			this.lblBody.AutoSize = true;
			this.lblBody.Text = "Message:";
			this.txtBody.AcceptsReturn = true;
			this.txtBody.Dock = DockStyle.Fill;
			this.txtBody.Multiline = true;
			this.txtBody.Name = "txtBody";
			this.txtBody.ScrollBars = ScrollBars.Vertical;
			//
			// flpButtons
			//
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.cmdSend.Size = new Size(90, 26);
			this.cmdSend.Text = "Send";
			this.cmdSend.Click += new EventHandler(this.cmdSend_Click);
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdSend);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblTo, 0, 0);
			this.tlpMain.Controls.Add(this.lstTo, 1, 0);
			this.tlpMain.Controls.Add(this.lblSubject, 0, 1);
			this.tlpMain.Controls.Add(this.txtSubject, 1, 1);
			this.tlpMain.Controls.Add(this.lblBody, 0, 2);
			this.tlpMain.Controls.Add(this.txtBody, 1, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 1, 3);
			//
			// frmMessage
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(520, 420);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmMessage_Load);
			this.ResumeLayout(false);
		}
	}
}
