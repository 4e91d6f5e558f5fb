/*
 * Lists the users and edits one at a time. FillList binds the list, filtered by the show-retired
 * box, selects a user by name and calls ShowUser. ShowUser loads that user into CurrentUser and
 * shows its status, its thirteen rights boxes and its ticked projects. Add, save, unlock, password
 * reset and retire all change CurrentUser and then go through SaveUser, which stores it and calls
 * FillList with its name, so the screen is always rebuilt from what is stored. The rights boxes
 * match SystemUser properties by position, and Translate, ShowUser, cmdSave_Click and the captions
 * in InitializeComponent all use the same order.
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
	/// Lists the users and edits one at a time: rights and projects, unlock, password reset and
	/// retire. The caller reloads the current user afterwards, as its own rights may have changed.
	/// </summary>
	public partial class frmUsers : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private CheckBox chkShowRetired;
		private ListBox lstUsers;
		private Label lblUserName;
		private Label lblStatus;
		private GroupBox gbRights;
		/// <summary>
		/// Thirteen boxes whose index fixes which right each one stands for; see the captions order
		/// in InitializeComponent.
		/// </summary>
		private CheckBox[] chkRights;
		private Label lblProjects;
		private CheckedListBox clbProjects;
		private Button cmdAdd;
		private Button cmdSave;
		private Button cmdUnlock;
		private Button cmdResetPassword;
		private Button cmdRetire;
		private Button cmdClose;

		public frmUsers()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The user shown on the right, loaded with its projects; null when none is selected.
		/// </summary>
		private SystemUser CurrentUser { get; set; }

		private void frmUsers_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// Projects are bound before FillList because ShowUser walks clbProjects.Items to set
			// the ticks.
			clbProjects.DataSource = ProjectManager.GetList();
			clbProjects.DisplayMember = "Name";
			clbProjects.ValueMember = "ID";
			FillList(null);
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("USERS", lblTitle);
			Translator.TranslateText("SHOW_RETIRED_USERS", chkShowRetired);
			Translator.TranslateText("RIGHTS", gbRights);
			string[] keys = { "RIGHT_ADMIN", "RIGHT_USERS", "RIGHT_PROJECTS", "RIGHT_SAMPLE_TYPES", "RIGHT_LOCATIONS", "RIGHT_ADD_SAMPLES",
				"RIGHT_EDIT_SAMPLES", "RIGHT_SPLIT_SAMPLES", "RIGHT_RETIRE_DISPOSE", "RIGHT_BOOK_OUT", "RIGHT_BOOK_IN", "RIGHT_MOVE", "RIGHT_PORTABLE" };
			// keys must keep the same length and order as chkRights.
			for (int i = 0; i < keys.Length; i++) Translator.TranslateText(keys[i], chkRights[i]);
			Translator.TranslateText("PROJECTS", lblProjects);
			Translator.TranslateText("ADD_NEW", cmdAdd);
			Translator.TranslateText("SAVE", cmdSave);
			Translator.TranslateText("UNLOCK", cmdUnlock);
			Translator.TranslateText("RESET_PASSWORD", cmdResetPassword);
			Translator.TranslateText("CLOSE", cmdClose);
		}

		private void FillList(string selectName)
		{
			lstUsers.DataSource = SecurityManager.GetUserList(chkShowRetired.Checked ? UserListFilter.All : UserListFilter.Current);
			lstUsers.DisplayMember = "UserName";
			// If the user asked for is not in the filtered list, for example a retired user while
			// retired users are hidden, FindStringExact gives -1 and nothing is selected.
			lstUsers.SelectedIndex = (selectName == null) ? Math.Min(0, lstUsers.Items.Count - 1) : lstUsers.FindStringExact(selectName);
			ShowUser(this, EventArgs.Empty);
		}

		private void chkShowRetired_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the shown user selected across the filter change where the new list still
			// contains that user.
			FillList(CurrentUser == null ? null : CurrentUser.UserName);
		}

		/// <summary>
		/// The list holds users without their projects, so the selected user is loaded again by
		/// name before it is shown or saved.
		/// </summary>
		private void ShowUser(object sender, EventArgs e)
		{
			SystemUser listed = lstUsers.SelectedItem as SystemUser;
			CurrentUser = (listed == null) ? null : SecurityManager.GetUser(listed.UserName);
			// An empty SystemUser fills the controls when no user is selected, so the name,
			// status, rights and ticks are all cleared.
			SystemUser u = CurrentUser ?? new SystemUser();

			lblUserName.Text = u.UserName;
			lblStatus.Text = "";
			// Only one status is shown, in this order of priority: retired, then locked out, then
			// a forced password change.
			if (u.Retired) lblStatus.Text = Translator.GetString("RETIRED", "Retired");
			else if (u.LockedOut) lblStatus.Text = Translator.GetString("LOCKED_OUT", "Locked out");
			else if (u.ForcePasswordChange) lblStatus.Text = Translator.GetString("FORCE_PW_CHANGE", "Password must be changed at next login");

			bool[] rights = { u.CanAdmin, u.CanUsers, u.CanProjects, u.CanSampleTypes, u.CanLocations, u.CanAddSamples,
				u.CanEditSamples, u.CanSplitSamples, u.CanRetireDispose, u.CanBookOut, u.CanBookIn, u.CanMove, u.CanPortable };
			for (int i = 0; i < rights.Length; i++) chkRights[i].Checked = rights[i];

			for (int i = 0; i < clbProjects.Items.Count; i++)
			{
				int projectID = ((Project)clbProjects.Items[i]).ID;
				clbProjects.SetItemChecked(i, u.Projects != null && u.Projects.Exists(p => p.ID == projectID));
			}

			bool any = CurrentUser != null;
			gbRights.Enabled = any;
			clbProjects.Enabled = any;
			cmdSave.Enabled = any;
			cmdUnlock.Enabled = any && u.LockedOut;
			cmdResetPassword.Enabled = any;
			// Users cannot retire themselves while logged in.
			cmdRetire.Enabled = any && u.UserName != Config.CurrentUser.UserName;
			// The same button retires a current user and reinstates a retired one.
			cmdRetire.Text = u.Retired ? Translator.GetString("REINSTATE", "Reinstate") : Translator.GetString("RETIRE", "Retire");
		}

		/// <summary>
		/// Saves CurrentUser and shows the list again with it selected. A new user gets the
		/// password PASSWORD and must change it at the first login (SecurityManager.SaveUser).
		/// </summary>
		private void SaveUser()
		{
			// A user that never logged in has no change date; SQL Server rejects DateTime.MinValue,
			// so it is set as SecurityManager.Login does.
			if (CurrentUser.LastPWChangeDate == DateTime.MinValue) CurrentUser.LastPWChangeDate = DateTime.Today;
			// On failure FillList still runs, so the form falls back to the stored data and edits
			// that were not saved are dropped.
			if (SecurityManager.SaveUser(CurrentUser) <= 0)
			{
				Messaging.ShowExclamation("The user could not be saved.", "Users", "USER_NOT_SAVED", "USERS");
			}
			// Reselects the user by name; for example, a newly added user becomes the selected
			// one.
			FillList(CurrentUser.UserName);
		}

		/// <summary>
		/// The name prompt rejects an empty name and one already taken. The new user starts with
		/// no rights and no projects; they are set and saved afterwards.
		/// </summary>
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			string name = Common.GetEditText(SingleItemEditMode.NewUserName);
			if (name == null) return;
			// The users table holds names of up to 20 characters.
			if (name.Length > 20)
			{
				Messaging.ShowExclamation("A user name can have at most 20 characters.", "Users", "USER_NAME_TOO_LONG", "USERS");
				return;
			}

			// CurrentUser is replaced by the new, empty user before SaveUser, so that user is what
			// gets stored.
			CurrentUser = new SystemUser() { UserName = name };
			SaveUser();
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			// CurrentUser is not null here, because ShowUser disables Save whenever no user is
			// selected.
			SystemUser u = CurrentUser;
			u.CanAdmin = chkRights[0].Checked;
			u.CanUsers = chkRights[1].Checked;
			u.CanProjects = chkRights[2].Checked;
			u.CanSampleTypes = chkRights[3].Checked;
			u.CanLocations = chkRights[4].Checked;
			u.CanAddSamples = chkRights[5].Checked;
			u.CanEditSamples = chkRights[6].Checked;
			u.CanSplitSamples = chkRights[7].Checked;
			u.CanRetireDispose = chkRights[8].Checked;
			u.CanBookOut = chkRights[9].Checked;
			u.CanBookIn = chkRights[10].Checked;
			u.CanMove = chkRights[11].Checked;
			u.CanPortable = chkRights[12].Checked;

			// The project list is rebuilt from the ticked items and replaces the one loaded by
			// ShowUser. Ticks are stored only here, because this checklist has no ItemCheck
			// handler.
			u.Projects = new ProjectList();
			foreach (Project project in clbProjects.CheckedItems) u.Projects.Add(project);
			SaveUser();
		}

		private void cmdUnlock_Click(object sender, EventArgs e)
		{
			// The failed-attempt count is cleared along with the lock.
			CurrentUser.LockedOut = false;
			CurrentUser.LoginAttempts = 0;
			SaveUser();
		}

		// With ForcePasswordChange set, SaveUser stores the password PASSWORD.
		private void cmdResetPassword_Click(object sender, EventArgs e)
		{
			if (Messaging.ShowYesNo("Reset the password of {0} to PASSWORD? It must be changed at the next login.", "Users",
				"CONFIRM_RESET_PASSWORD", "USERS", new string[] { CurrentUser.UserName }) != DialogResult.Yes) return;

			// A reset also unlocks the user and clears the failed-attempt count.
			CurrentUser.ForcePasswordChange = true;
			CurrentUser.LockedOut = false;
			CurrentUser.LoginAttempts = 0;
			SaveUser();
		}

		// Retired users stay in the database (their name is in the sample history) but leave the
		// list unless retired users are shown.
		private void cmdRetire_Click(object sender, EventArgs e)
		{
			// Flipping the flag lets one handler both retire and reinstate.
			CurrentUser.Retired = !CurrentUser.Retired;
			SaveUser();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The rights boxes are created in a loop 26 pixels apart from y 20, so the thirteenth sits
		/// at y 332, inside the 366-pixel group. The five action buttons are spaced 32 pixels apart
		/// starting at y 66.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.chkShowRetired = new CheckBox();
			this.lstUsers = new ListBox();
			this.lblUserName = new Label();
			this.lblStatus = new Label();
			this.gbRights = new GroupBox();
			this.lblProjects = new Label();
			this.clbProjects = new CheckedListBox();
			this.cmdAdd = new Button();
			this.cmdSave = new Button();
			this.cmdUnlock = new Button();
			this.cmdResetPassword = new Button();
			this.cmdRetire = new Button();
			this.cmdClose = new Button();
			this.gbRights.SuspendLayout();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(700, 33);
			this.lblTitle.Text = "Users";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// chkShowRetired, lstUsers
			//
			this.chkShowRetired.AutoSize = true;
			this.chkShowRetired.Location = new Point(12, 42);
			this.chkShowRetired.Name = "chkShowRetired";
			this.chkShowRetired.Text = "Show retired users";
			this.chkShowRetired.CheckedChanged += new EventHandler(this.chkShowRetired_CheckedChanged);
			this.lstUsers.IntegralHeight = false;
			this.lstUsers.Location = new Point(12, 66);
			this.lstUsers.Name = "lstUsers";
			this.lstUsers.Size = new Size(170, 366);
			this.lstUsers.SelectedIndexChanged += new EventHandler(this.ShowUser);
			//
			// lblUserName, lblStatus
			//
			this.lblUserName.AutoSize = true;
			this.lblUserName.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblUserName.Location = new Point(192, 42);
			this.lblUserName.Name = "lblUserName";
			this.lblStatus.AutoSize = true;
			this.lblStatus.ForeColor = Color.Red;
			this.lblStatus.Location = new Point(350, 45);
			this.lblStatus.Name = "lblStatus";
			//
			// gbRights: one box per SystemUser right, in the order used by ShowUser and Save
			//
			string[] captions = { "Administrator", "Manage users", "Manage projects", "Manage sample types", "Manage locations",
				"Add samples", "Edit samples", "Split samples", "Retire and dispose samples", "Book out samples", "Book in samples",
				"Move samples", "Use the portable device" };
			this.chkRights = new CheckBox[captions.Length];
			for (int i = 0; i < captions.Length; i++)
			{
				this.chkRights[i] = new CheckBox() { AutoSize = true, Location = new Point(12, 20 + i * 26), Text = captions[i] };
				this.gbRights.Controls.Add(this.chkRights[i]);
			}
			this.gbRights.Location = new Point(192, 66);
			this.gbRights.Name = "gbRights";
			this.gbRights.Size = new Size(200, 366);
			this.gbRights.TabStop = false;
			this.gbRights.Text = "Rights";
			//
			// lblProjects, clbProjects
			//
			this.lblProjects.AutoSize = true;
			this.lblProjects.Location = new Point(402, 66);
			this.lblProjects.Name = "lblProjects";
			this.lblProjects.Text = "Projects";
			this.clbProjects.CheckOnClick = true;
			this.clbProjects.IntegralHeight = false;
			this.clbProjects.Location = new Point(402, 84);
			this.clbProjects.Name = "clbProjects";
			this.clbProjects.Size = new Size(170, 348);
			//
			// buttons
			//
			Button[] buttons = { this.cmdAdd, this.cmdSave, this.cmdUnlock, this.cmdResetPassword, this.cmdRetire };
			string[] texts = { "Add new", "Save", "Unlock", "Reset password", "Retire" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Location = new Point(582, 66 + i * 32);
				buttons[i].Size = new Size(106, 26);
				buttons[i].Text = texts[i];
			}
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
			this.cmdUnlock.Name = "cmdUnlock";
			this.cmdUnlock.Click += new EventHandler(this.cmdUnlock_Click);
			this.cmdResetPassword.Name = "cmdResetPassword";
			this.cmdResetPassword.Click += new EventHandler(this.cmdResetPassword_Click);
			this.cmdRetire.Name = "cmdRetire";
			this.cmdRetire.Click += new EventHandler(this.cmdRetire_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(582, 406);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(106, 26);
			this.cmdClose.Text = "Close";
			//
			// frmUsers
			//
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(700, 444);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.chkShowRetired, this.lstUsers, this.lblUserName, this.lblStatus,
				this.gbRights, this.lblProjects, this.clbProjects, this.cmdAdd, this.cmdSave, this.cmdUnlock, this.cmdResetPassword,
				this.cmdRetire, this.cmdClose });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmUsers";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmUsers";
			this.Load += new EventHandler(this.frmUsers_Load);
			this.gbRights.ResumeLayout(false);
			this.gbRights.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
