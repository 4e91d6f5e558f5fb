/*
 * Keeps one project on screen at a time: picking it in the list loads the full record by ID into
 * CurrentProject, which the boxes and user ticks show and which Save, Delete and the two dialog
 * buttons then act on. Save copies the trimmed boxes into that object and stores it. It then
 * brings each user's own project list in line with their tick, refills the list and reselects the
 * saved project. Each refill goes back through ShowProject, so the boxes follow the selected item
 * after every change.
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
	/// Lists the projects; adds, edits and deletes them, sets their users, and opens the user
	/// field and column dialogs of the selected project.
	/// </summary>
	public partial class frmProjects : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private ListBox lstProjects;
		private TableLayoutPanel tlpFields;
		/// <summary>
		/// Caption labels in row order; Translate indexes them with its key array, so both must
		/// list the fields in the same order.
		/// </summary>
		private Label[] lblFields;
		private TextBox txtName, txtSponsor, txtContact, txtAdd1, txtAdd2, txtAdd3, txtTown, txtCounty, txtCountry, txtPostcode, txtTel, txtNotes;
		private Label lblUsers;
		private CheckedListBox clbUsers;
		private FlowLayoutPanel flpButtons;
		private Button cmdAdd;
		private Button cmdSave;
		private Button cmdDelete;
		private Button cmdUserFields;
		private Button cmdColumns;
		private Button cmdClose;

		public frmProjects()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The project being edited, loaded with its users; ID 0 while a new one is entered.
		/// </summary>
		private Project CurrentProject { get; set; }

		private void frmProjects_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// The users are bound before FillList because ShowProject walks clbUsers.Items to set
			// the ticks; with an empty box no tick could be set.
			clbUsers.DataSource = SecurityManager.GetUserList(UserListFilter.Current);
			clbUsers.DisplayMember = "UserName";
			FillList(0);
		}

		private void Translate()
		{
			// The designer texts are English, so the en-GB culture needs no lookup.
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("PROJECTS", lblTitle);
			string[] keys = { "PROJECT", "SPONSOR", "CONTACT", "ADDRESS_1", "ADDRESS_2", "ADDRESS_3", "TOWN", "COUNTY", "COUNTRY", "POSTCODE", "TELEPHONE", "NOTES" };
			for (int i = 0; i < keys.Length; i++) Translator.TranslateText(keys[i], lblFields[i], ":");
			Translator.TranslateText("USERS", lblUsers);
			Translator.TranslateText("ADD_NEW", cmdAdd);
			Translator.TranslateText("SAVE", cmdSave);
			Translator.TranslateText("DELETE", cmdDelete);
			Translator.TranslateText("USER_FIELDS", cmdUserFields);
			Translator.TranslateText("COLUMNS", cmdColumns);
			Translator.TranslateText("CLOSE", cmdClose);
		}

		private void FillList(int selectID)
		{
			lstProjects.DataSource = ProjectManager.GetList();
			lstProjects.DisplayMember = "Name";
			lstProjects.ValueMember = "ID";
			// A saved ID reselects that project; otherwise Math.Min(0, Count - 1) picks the first
			// item, e.g. 0 for three items, or -1 (no selection) for an empty list.
			if (selectID > 0) lstProjects.SelectedValue = selectID;
			else lstProjects.SelectedIndex = Math.Min(0, lstProjects.Items.Count - 1);
			// Called directly so the boxes are reloaded from the database even when the selected
			// index did not change.
			ShowProject(this, EventArgs.Empty);
		}

		private void ShowProject(object sender, EventArgs e)
		{
			// The list item is used only for its ID; the full record, with its users, is fetched
			// by GetSingle.
			Project listed = lstProjects.SelectedItem as Project;
			if (listed == null)
			{
				ShowProject(null);
				return;
			}
			ShowProject(ProjectManager.GetSingle(listed.ID));
		}

		/// <summary>
		/// Fills the boxes and user ticks from the project; null clears and disables them.
		/// </summary>
		private void ShowProject(Project project)
		{
			CurrentProject = project;
			// A null project is shown through an empty Project so every box is cleared.
			Project p = project ?? new Project();
			txtName.Text = p.Name;
			txtSponsor.Text = p.SponsorName;
			txtContact.Text = p.ContactName;
			txtAdd1.Text = p.Address1;
			txtAdd2.Text = p.Address2;
			txtAdd3.Text = p.Address3;
			txtTown.Text = p.Town;
			txtCounty.Text = p.County;
			txtCountry.Text = p.Country;
			txtPostcode.Text = p.Postcode;
			txtTel.Text = p.TelNo;
			txtNotes.Text = p.Notes;

			for (int i = 0; i < clbUsers.Items.Count; i++)
			{
				SystemUser user = (SystemUser)clbUsers.Items[i];
				// A new project always gets the ADMIN user (ProjectDA.Save), so it starts ticked.
				bool member = (project != null && project.ID == 0) ? user.UserName == "ADMIN" : p.Users.Exists(u => u.ID == user.ID);
				clbUsers.SetItemChecked(i, member);
			}

			// Delete, user fields and columns need a stored ID, so a new project (ID 0) leaves
			// them off while Save stays on.
			bool saved = project != null && project.ID > 0;
			tlpFields.Enabled = project != null;
			clbUsers.Enabled = project != null;
			cmdSave.Enabled = project != null;
			cmdDelete.Enabled = saved;
			cmdUserFields.Enabled = saved;
			cmdColumns.Enabled = saved;
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			// Clearing the selection raises SelectedIndexChanged, which blanks the form; the new
			// project shown next replaces that.
			lstProjects.ClearSelected();
			// The box grid shows the sub-location and links the sample number, as for migrated projects.
			ShowProject(new Project(0) { BoxGridCellIDFieldName = "sublocation", BoxGridLinkFieldName = "samplenumber" });
			txtName.Focus();
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			Project p = CurrentProject;
			string name = txtName.Text.Trim();
			// A failed name check returns before any box is copied, so CurrentProject keeps its
			// earlier values.
			if (name.Length == 0 || !ProjectManager.CheckName(p.ID, name))
			{
				Messaging.ShowExclamation("Enter a project name that no other project uses.", "Projects", "PROJECT_NAME_INVALID", "PROJECTS");
				txtName.Focus();
				return;
			}

			p.Name = name;
			p.SponsorName = txtSponsor.Text.Trim();
			p.ContactName = txtContact.Text.Trim();
			p.Address1 = txtAdd1.Text.Trim();
			p.Address2 = txtAdd2.Text.Trim();
			p.Address3 = txtAdd3.Text.Trim();
			p.Town = txtTown.Text.Trim();
			p.County = txtCounty.Text.Trim();
			p.Country = txtCountry.Text.Trim();
			p.Postcode = txtPostcode.Text.Trim();
			p.TelNo = txtTel.Text.Trim();
			p.Notes = txtNotes.Text.Trim();

			// Read before Save so the new-project case is known whatever Save does to p.
			bool isNew = p.ID == 0;
			int projectID = ProjectManager.Save(p);
			// A result of zero or less counts as a failed save; the users and the list are then
			// left as they were.
			if (projectID <= 0)
			{
				Messaging.ShowExclamation("The project could not be saved.", "Projects", "PROJECT_NOT_SAVED", "PROJECTS");
				return;
			}

			// A new project already holds the ADMIN user; reloading gives the members to compare.
			SaveUsers(isNew ? ProjectManager.GetSingle(projectID) : p);
			// Refills the list and reselects the saved project, which reloads it with its new
			// members.
			FillList(projectID);
		}

		/// <summary>
		/// Project membership is stored with each user (SecurityManager.SaveUser), so every user
		/// whose tick differs from the project's member list is loaded, changed and saved.
		/// </summary>
		private void SaveUsers(Project project)
		{
			// Example: a ticked user not in project.Users gets the project added to their own
			// list, an unticked member has it removed, and a user whose tick already matches is
			// skipped without a save.
			for (int i = 0; i < clbUsers.Items.Count; i++)
			{
				SystemUser listed = (SystemUser)clbUsers.Items[i];
				bool member = project.Users.Exists(u => u.ID == listed.ID);
				if (clbUsers.GetItemChecked(i) == member) continue;

				// A user that cannot be loaded by name is skipped, leaving their membership
				// unchanged.
				SystemUser user = SecurityManager.GetUser(listed.UserName);
				if (user == null) continue;
				if (member) user.Projects.RemoveAll(pr => pr.ID == project.ID);
				else user.Projects.Add(new Project(project.ID));
				// SQL Server rejects DateTime.MinValue; set as SecurityManager.Login does.
				if (user.LastPWChangeDate == DateTime.MinValue) user.LastPWChangeDate = DateTime.Today;
				SecurityManager.SaveUser(user);
			}
		}

		// Only a project without samples can be deleted.
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			Project p = CurrentProject;
			// The check runs before the confirmation, so a refused project never prompts.
			if (!ProjectManager.CheckDelete(p.ID))
			{
				Messaging.ShowExclamation("The project '{0}' has samples and cannot be deleted.", "Projects", "PROJECT_HAS_SAMPLES", "PROJECTS",
					new string[] { p.Name });
				return;
			}

			if (Messaging.ShowYesNo("Delete the project '{0}'?", "Projects", "CONFIRM_DELETE_PROJECT", "PROJECTS",
				new string[] { p.Name }) != DialogResult.Yes) return;

			ProjectManager.Delete(p.ID);
			// The list is refilled with the first project selected, or the form is blanked when
			// none remain.
			FillList(0);
		}

		private void cmdUserFields_Click(object sender, EventArgs e)
		{
			using (frmUserFields f = new frmUserFields())
			{
				f.Project = CurrentProject;
				f.ShowDialog();
			}
			// The project is reloaded after the dialog so CurrentProject holds whatever was stored
			// meanwhile.
			ShowProject(ProjectManager.GetSingle(CurrentProject.ID));
		}

		private void cmdColumns_Click(object sender, EventArgs e)
		{
			using (frmProjectColumns f = new frmProjectColumns())
			{
				f.Project = CurrentProject;
				f.ShowDialog();
			}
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
		/// Buttons are added right to left, so Close sits at the right and Add new at the left;
		/// notes get 1000 characters and the last row takes the spare height.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lstProjects = new ListBox();
			this.tlpFields = new TableLayoutPanel();
			this.lblUsers = new Label();
			this.clbUsers = new CheckedListBox();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdAdd = new Button();
			this.cmdSave = new Button();
			this.cmdDelete = new Button();
			this.cmdUserFields = new Button();
			this.cmdColumns = new Button();
			this.cmdClose = new Button();
			this.tlpFields.SuspendLayout();
			this.flpButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(740, 33);
			this.lblTitle.Text = "Projects";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lstProjects
			//
			this.lstProjects.IntegralHeight = false;
			this.lstProjects.Location = new Point(12, 42);
			this.lstProjects.Name = "lstProjects";
			this.lstProjects.Size = new Size(180, 390);
			this.lstProjects.SelectedIndexChanged += new EventHandler(this.ShowProject);
			//
			// tlpFields: a caption and a box per row; notes hold 1000 characters, the rest 50
			//
			string[] captions = { "Project", "Sponsor", "Contact", "Address 1", "Address 2", "Address 3", "Town", "County", "Country", "Postcode", "Telephone", "Notes" };
			TextBox[] boxes = {
				this.txtName = new TextBox(), this.txtSponsor = new TextBox(), this.txtContact = new TextBox(),
				this.txtAdd1 = new TextBox(), this.txtAdd2 = new TextBox(), this.txtAdd3 = new TextBox(),
				this.txtTown = new TextBox(), this.txtCounty = new TextBox(), this.txtCountry = new TextBox(),
				this.txtPostcode = new TextBox(), this.txtTel = new TextBox(), this.txtNotes = new TextBox() };
			this.lblFields = new Label[captions.Length];
			this.tlpFields.ColumnCount = 2;
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpFields.Location = new Point(200, 42);
			this.tlpFields.Name = "tlpFields";
			this.tlpFields.RowCount = captions.Length;
			this.tlpFields.Size = new Size(340, 390);
			for (int i = 0; i < captions.Length; i++)
			{
				this.lblFields[i] = new Label() { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0), Text = captions[i] + ":" };
				boxes[i].Dock = DockStyle.Fill;
				boxes[i].MaxLength = 50;
				this.tlpFields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				this.tlpFields.Controls.Add(this.lblFields[i], 0, i);
				this.tlpFields.Controls.Add(boxes[i], 1, i);
			}
			this.txtNotes.MaxLength = 1000;
			this.txtNotes.Multiline = true;
			this.txtNotes.ScrollBars = ScrollBars.Vertical;
			this.tlpFields.RowStyles[captions.Length - 1] = new RowStyle(SizeType.Percent, 100F);
			//
			// lblUsers, clbUsers
			//
			this.lblUsers.AutoSize = true;
			this.lblUsers.Location = new Point(550, 42);
			this.lblUsers.Name = "lblUsers";
			this.lblUsers.Text = "Users";
			this.clbUsers.CheckOnClick = true;
			this.clbUsers.IntegralHeight = false;
			this.clbUsers.Location = new Point(550, 60);
			this.clbUsers.Name = "clbUsers";
			this.clbUsers.Size = new Size(178, 372);
			//
			// flpButtons
			//
			Button[] buttons = { this.cmdClose, this.cmdColumns, this.cmdUserFields, this.cmdDelete, this.cmdSave, this.cmdAdd };
			string[] texts = { "Close", "Columns", "User fields", "Delete", "Save", "Add new" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Size = new Size(106, 26);
				buttons[i].Text = texts[i];
				this.flpButtons.Controls.Add(buttons[i]);
			}
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdUserFields.Name = "cmdUserFields";
			this.cmdUserFields.Click += new EventHandler(this.cmdUserFields_Click);
			this.cmdColumns.Name = "cmdColumns";
			this.cmdColumns.Click += new EventHandler(this.cmdColumns_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Name = "cmdClose";
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Location = new Point(12, 440);
			this.flpButtons.Name = "flpButtons";
			this.flpButtons.Size = new Size(716, 32);
			//
			// frmProjects
			//
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(740, 480);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lstProjects, this.tlpFields, this.lblUsers, this.clbUsers, this.flpButtons });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmProjects";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmProjects";
			this.Load += new EventHandler(this.frmProjects_Load);
			this.tlpFields.ResumeLayout(false);
			this.tlpFields.PerformLayout();
			this.flpButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
