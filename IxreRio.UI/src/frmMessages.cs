/*
 * Shows the current user's received or sent messages in a grid, with the selected message's body
 * below; two radio buttons switch between the views. FillList reloads the grid from
 * MessageManager.GetList for the chosen direction and stores each message object in its row's Tag.
 * It then runs the selection handler directly so the body and buttons match the new rows.
 * Selecting an unread received message fetches it again with markAsRead and updates the cached
 * object and row font. New and Reply open frmMessage modally. Delete asks for confirmation,
 * deletes by ID and reloads.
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
	/// The current user's inbox and sent messages. Selecting an unread inbox message marks it as
	/// read; New and Reply open frmMessage.
	/// </summary>
	public partial class frmMessages : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private FlowLayoutPanel flpShow;
		private RadioButton radInbox;
		private RadioButton radSent;
		private SplitContainer splMain;
		private DataGridView grdMessages;
		private TextBox txtBody;
		private FlowLayoutPanel flpButtons;
		private Button cmdNew;
		private Button cmdReply;
		private Button cmdDelete;
		private Button cmdClose;

		public frmMessages()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null when no row is current or when the current row's Tag holds no message.
		/// </summary>
		private DalritroMessage SelectedMessage
		{
			get { return grdMessages.CurrentRow == null ? null : grdMessages.CurrentRow.Tag as DalritroMessage; }
		}

		private void frmMessages_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText("MESSAGES", lblTitle);
				Translator.TranslateText("INBOX", radInbox);
				Translator.TranslateText("SENT", radSent);
				Translator.TranslateText("NEW", cmdNew);
				Translator.TranslateText("REPLY", cmdReply);
				Translator.TranslateText("DELETE", cmdDelete);
				Translator.TranslateText("CLOSE", cmdClose);
				grdMessages.Columns[1].HeaderText = Translator.GetString("SUBJECT", grdMessages.Columns[1].HeaderText);
				grdMessages.Columns[2].HeaderText = Translator.GetString("DATE_TIME", grdMessages.Columns[2].HeaderText);
			}
			FillList();
		}

		private void FillList()
		{
			bool inbox = radInbox.Checked;
			// Column 0 shows the other party: the sender for received messages and the recipient
			// for sent ones.
			grdMessages.Columns[0].HeaderText = inbox ? Translator.GetString("FROM", "From") : Translator.GetString("TO", "To");
			grdMessages.Rows.Clear();
			txtBody.Clear();

			MessageList messages = MessageManager.GetList(Config.CurrentUser.UserName,
				inbox ? MessageDirection.Received : MessageDirection.Sent);
			// A null list leaves the grid empty instead of failing.
			if (messages != null)
			{
				foreach (DalritroMessage message in messages)
				{
					int row = grdMessages.Rows.Add(inbox ? message.From : message.To, message.Subject,
						message.SentDateTime.ToString("g", Translator.CurrentFormatProvider));
					grdMessages.Rows[row].Tag = message;
					// Unread inbox messages are shown in bold until they are opened.
					if (inbox && !message.Read) grdMessages.Rows[row].DefaultCellStyle.Font = new Font(grdMessages.Font, FontStyle.Bold);
				}
			}
			// Called directly so the body text and the Reply and Delete states match the reloaded
			// grid, whatever events the row changes raised.
			grdMessages_SelectionChanged(this, EventArgs.Empty);
		}

		private void grdMessages_SelectionChanged(object sender, EventArgs e)
		{
			DalritroMessage message = SelectedMessage;
			// Reply is offered only in the Inbox view, because it answers the message's sender.
			cmdReply.Enabled = message != null && radInbox.Checked;
			cmdDelete.Enabled = message != null;
			if (message == null)
			{
				txtBody.Clear();
				return;
			}

			if (radInbox.Checked && !message.Read)
			{
				// Reading the message through GetSingle with markAsRead stores it as read.
				DalritroMessage read = MessageManager.GetSingle(message.ID, true);
				// If the fetch returns null, the row stays bold and unread, and whatever Body the
				// cached message already holds is shown.
				if (read != null)
				{
					// The cached object in the row Tag is updated so selecting the row again skips
					// the fetch.
					message.Body = read.Body;
					message.Read = true;
					grdMessages.CurrentRow.DefaultCellStyle.Font = null;
				}
			}
			txtBody.Text = message.Body;
			// Leaves no text highlighted and puts the caret at the start of the body.
			txtBody.Select(0, 0);
		}

		private void radShow_CheckedChanged(object sender, EventArgs e)
		{
			// Both buttons raise the event; only the one being checked refills the list.
			if (((RadioButton)sender).Checked) FillList();
		}

		private void OpenMessage(MessageSendMode mode, DalritroMessage replyTo)
		{
			using (frmMessage frm = new frmMessage())
			{
				frm.Mode = mode;
				frm.ReplyTo = replyTo;
				// Only the Sent view is reloaded after an OK close, since that is where the new
				// copies are listed.
				if (frm.ShowDialog() == DialogResult.OK && radSent.Checked) FillList();
			}
		}

		private void cmdNew_Click(object sender, EventArgs e)
		{
			OpenMessage(MessageSendMode.New, null);
		}

		private void cmdReply_Click(object sender, EventArgs e)
		{
			// The selected message is passed on so frmMessage can preselect its sender and quote
			// its subject and body.
			if (SelectedMessage != null) OpenMessage(MessageSendMode.Reply, SelectedMessage);
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			DalritroMessage message = SelectedMessage;
			if (message == null) return;
			if (Messaging.ShowYesNo("Delete the selected message?", "Messages", "CONFIRM_DELETE_MESSAGE", "MESSAGES") != DialogResult.Yes)
				return;
			// The grid is rebuilt from MessageManager afterwards, which also clears the body and
			// resets the buttons.
			MessageManager.Delete(message.ID);
			FillList();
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
			this.flpShow = new FlowLayoutPanel();
			this.radInbox = new RadioButton();
			this.radSent = new RadioButton();
			this.splMain = new SplitContainer();
			this.grdMessages = new DataGridView();
			this.txtBody = new TextBox();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdNew = new Button();
			this.cmdReply = new Button();
			this.cmdDelete = new Button();
			this.cmdClose = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grdMessages)).BeginInit();
			this.splMain.Panel1.SuspendLayout();
			this.splMain.Panel2.SuspendLayout();
			this.splMain.SuspendLayout();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Messages";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// flpShow
			//
			this.radInbox.AutoSize = true;
			this.radInbox.Checked = true;
			this.radInbox.Text = "Inbox";
			this.radInbox.CheckedChanged += new EventHandler(this.radShow_CheckedChanged);
			this.radSent.AutoSize = true;
			this.radSent.Text = "Sent";
			this.radSent.CheckedChanged += new EventHandler(this.radShow_CheckedChanged);
			this.flpShow.AutoSize = true;
			this.flpShow.Dock = DockStyle.Top;
			this.flpShow.Padding = new Padding(6, 3, 0, 0);
			this.flpShow.Controls.Add(this.radInbox);
			this.flpShow.Controls.Add(this.radSent);
			//
			// grdMessages
			//
			this.grdMessages.AllowUserToAddRows = false;
			this.grdMessages.AllowUserToDeleteRows = false;
			this.grdMessages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grdMessages.BackgroundColor = SystemColors.Window;
			this.grdMessages.Columns.Add("colUser", "From");
			this.grdMessages.Columns.Add("colSubject", "Subject");
			this.grdMessages.Columns.Add("colSent", "Date/time");
			this.grdMessages.Dock = DockStyle.Fill;
			this.grdMessages.MultiSelect = false;
			this.grdMessages.Name = "grdMessages";
			this.grdMessages.ReadOnly = true;
			this.grdMessages.RowHeadersVisible = false;
			this.grdMessages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grdMessages.SelectionChanged += new EventHandler(this.grdMessages_SelectionChanged);
			//
			// txtBody
			//
			this.txtBody.BackColor = SystemColors.Window;
			this.txtBody.Dock = DockStyle.Fill;
			this.txtBody.Multiline = true;
			this.txtBody.Name = "txtBody";
			this.txtBody.ReadOnly = true;
			this.txtBody.ScrollBars = ScrollBars.Vertical;
			//
			// splMain
			//
			this.splMain.Dock = DockStyle.Fill;
			this.splMain.Orientation = Orientation.Horizontal;
			this.splMain.Panel1.Controls.Add(this.grdMessages);
			this.splMain.Panel2.Controls.Add(this.txtBody);
			this.splMain.SplitterDistance = 200;
			//
			// flpButtons
			//
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Size = new Size(90, 26);
			this.cmdClose.Text = "Close";
			this.cmdDelete.Size = new Size(90, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdReply.Size = new Size(90, 26);
			this.cmdReply.Text = "Reply";
			this.cmdReply.Click += new EventHandler(this.cmdReply_Click);
			this.cmdNew.Size = new Size(90, 26);
			this.cmdNew.Text = "New";
			this.cmdNew.Click += new EventHandler(this.cmdNew_Click);
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Padding = new Padding(6);
			this.flpButtons.Controls.AddRange(new Control[] { this.cmdClose, this.cmdDelete, this.cmdReply, this.cmdNew });
			//
			// frmMessages
			//
			this.CancelButton = this.cmdClose;
			this.ClientSize = new Size(620, 460);
			this.Controls.Add(this.splMain);
			this.Controls.Add(this.flpButtons);
			this.Controls.Add(this.flpShow);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmMessages";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmMessages_Load);
			this.splMain.Panel1.ResumeLayout(false);
			this.splMain.Panel2.ResumeLayout(false);
			this.splMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMessages)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
