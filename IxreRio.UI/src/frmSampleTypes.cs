/*
 * Lets the user keep the list of sample types and choose which projects may use each type. On
 * load, the project checklist is bound once. FillList then binds the types, picks one and calls
 * ShowProjects, which reads that type again by ID and ticks its projects. While ShowProjects fills
 * the ticks, Loading is set so the ItemCheck handler ignores them. Each tick the user makes builds
 * a new SampleType from the whole checklist and saves it at once, and the tick is undone if Save
 * returns zero or less. Add and Delete go through SampleTypeManager and then call FillList to
 * rebind the list and reselect a type.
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
	/// Maintains the sample types: add, delete, and tick the projects that may use each type.
	/// </summary>
	public partial class frmSampleTypes : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Label lblTypes;
		private ListBox lstTypes;
		private Label lblProjects;
		private CheckedListBox clbProjects;
		private Button cmdAdd;
		private Button cmdDelete;
		private Button cmdClose;

		public frmSampleTypes()
		{
			InitializeComponent();
		}

		// Set while the project ticks are filled in code, so ItemCheck does not save them back.
		private bool Loading { get; set; }

		/// <summary>
		/// Null when nothing is selected, because the cast gives null for an empty selection.
		/// </summary>
		private SampleType SelectedType
		{
			get { return lstTypes.SelectedItem as SampleType; }
		}

		private void frmSampleTypes_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// Projects are bound before FillList because FillList leads to ShowProjects, which
			// walks clbProjects.Items; if the types came first, the ticks would be set against an
			// empty checklist.
			clbProjects.DataSource = ProjectManager.GetList();
			clbProjects.DisplayMember = "Name";
			clbProjects.ValueMember = "ID";
			FillList(null);
		}

		private void Translate()
		{
			// Under en-GB the designer texts are used as they are.
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("SAMPLE_TYPES", lblTitle);
			Translator.TranslateText("SAMPLE_TYPES", lblTypes);
			Translator.TranslateText("PROJECTS", lblProjects);
			Translator.TranslateText("ADD_NEW", cmdAdd);
			Translator.TranslateText("DELETE", cmdDelete);
			Translator.TranslateText("CLOSE", cmdClose);
		}

		private void FillList(string selectName)
		{
			lstTypes.DataSource = SampleTypeManager.GetList();
			lstTypes.DisplayMember = "Name";
			lstTypes.ValueMember = "ID";
			// With no name, Math.Min(0, Count - 1) gives 0 (the first type) when the list has
			// items and -1 (no selection) when it is empty; a name that is not found also gives -1
			// from FindStringExact.
			lstTypes.SelectedIndex = (selectName == null) ? Math.Min(0, lstTypes.Items.Count - 1) : lstTypes.FindStringExact(selectName);
			// Called directly so the ticks and the enabled buttons always match the new selection,
			// whatever events the rebinding raised.
			ShowProjects(this, EventArgs.Empty);
		}

		/// <summary>
		/// Ticks the projects the selected type is granted to.
		/// </summary>
		private void ShowProjects(object sender, EventArgs e)
		{
			// With no type selected, type is null, so every box is cleared and both the checklist
			// and Delete are disabled.
			SampleType type = (SelectedType == null) ? null : SampleTypeManager.GetSingle(SelectedType.ID);
			// SetItemChecked raises ItemCheck; without this flag, every tick set here would be
			// saved back as if the user had clicked it.
			Loading = true;
			for (int i = 0; i < clbProjects.Items.Count; i++)
			{
				int projectID = ((Project)clbProjects.Items[i]).ID;
				clbProjects.SetItemChecked(i, type != null && type.Projects != null && type.Projects.Exists(p => p.ID == projectID));
			}
			Loading = false;
			clbProjects.Enabled = type != null;
			cmdDelete.Enabled = type != null;
		}

		/// <summary>
		/// Each tick is saved at once. ItemCheck runs before the tick changes, so the clicked item
		/// takes its new value from the event.
		/// </summary>
		private void clbProjects_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (Loading || SelectedType == null) return;

			// The new object carries the full set of ticked projects, not just the one that
			// changed.
			SampleType type = new SampleType(SelectedType.Name) { ID = SelectedType.ID, Projects = new ProjectList() };
			for (int i = 0; i < clbProjects.Items.Count; i++)
			{
				// Example: item 0 is ticked and the user ticks item 2. Item 2 takes Checked from
				// e.NewValue, item 0 is read from the box, and the type is saved with projects 0
				// and 2.
				bool isChecked = (i == e.Index) ? e.NewValue == CheckState.Checked : clbProjects.GetItemChecked(i);
				if (isChecked) type.Projects.Add((Project)clbProjects.Items[i]);
			}

			if (SampleTypeManager.Save(type) <= 0)
			{
				// Setting NewValue back to CurrentValue cancels the tick, so the box still matches
				// what is stored.
				e.NewValue = e.CurrentValue;
				Messaging.ShowExclamation("The projects for this sample type could not be saved.", "Sample Types", "SAMPLE_TYPE_NOT_SAVED", "SAMPLE_TYPES");
			}
		}

		/// <summary>
		/// The name prompt rejects an empty name and one already used by any sample type. A new
		/// type belongs to no project until one is ticked.
		/// </summary>
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			string newType = Common.GetEditText(SingleItemEditMode.AddSampleType, 0);
			if (newType == null) return;

			if (SampleTypeManager.Add(0, newType) <= 0)
			{
				Messaging.ShowExclamation("The sample type could not be added.", "Sample Types", "SAMPLE_TYPE_NOT_ADDED", "SAMPLE_TYPES");
				return;
			}
			// Reselects the new type by its exact name so its projects can be ticked straight
			// away.
			FillList(newType);
		}

		// Samples keep the type by name, so a type in use by any sample cannot be deleted.
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			// SelectedType is not null here, because ShowProjects disables Delete whenever no type
			// is selected.
			SampleType type = SelectedType;
			if (!SampleTypeManager.CheckDelete(type.Name))
			{
				Messaging.ShowExclamation("The sample type '{0}' is used by samples and cannot be deleted.", "Sample Types", "SAMPLE_TYPE_IN_USE", "SAMPLE_TYPES",
					new string[] { type.Name });
				return;
			}

			if (Messaging.ShowYesNo("Delete the sample type '{0}'?", "Sample Types", "CONFIRM_DELETE_SAMPLE_TYPE", "SAMPLE_TYPES",
				new string[] { type.Name }) != DialogResult.Yes) return;

			SampleTypeManager.Delete(type.ID);
			// Afterwards the first remaining type is selected, or none if the list is now empty.
			FillList(null);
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
		/// CheckOnClick lets one click toggle a project, and that toggle is saved at once through
		/// ItemCheck. Close is both the CancelButton and a Cancel DialogResult, so Escape closes
		/// the form too.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblTypes = new Label();
			this.lstTypes = new ListBox();
			this.lblProjects = new Label();
			this.clbProjects = new CheckedListBox();
			this.cmdAdd = new Button();
			this.cmdDelete = new Button();
			this.cmdClose = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(560, 33);
			this.lblTitle.Text = "Sample Types";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblTypes, lstTypes
			//
			this.lblTypes.AutoSize = true;
			this.lblTypes.Location = new Point(12, 42);
			this.lblTypes.Name = "lblTypes";
			this.lblTypes.Text = "Sample types";
			this.lstTypes.IntegralHeight = false;
			this.lstTypes.Location = new Point(12, 60);
			this.lstTypes.Name = "lstTypes";
			this.lstTypes.Size = new Size(200, 260);
			this.lstTypes.SelectedIndexChanged += new EventHandler(this.ShowProjects);
			//
			// lblProjects, clbProjects
			//
			this.lblProjects.AutoSize = true;
			this.lblProjects.Location = new Point(222, 42);
			this.lblProjects.Name = "lblProjects";
			this.lblProjects.Text = "Projects";
			this.clbProjects.CheckOnClick = true;
			this.clbProjects.IntegralHeight = false;
			this.clbProjects.Location = new Point(222, 60);
			this.clbProjects.Name = "clbProjects";
			this.clbProjects.Size = new Size(210, 260);
			this.clbProjects.ItemCheck += new ItemCheckEventHandler(this.clbProjects_ItemCheck);
			//
			// cmdAdd, cmdDelete, cmdClose
			//
			this.cmdAdd.Location = new Point(442, 60);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(106, 26);
			this.cmdAdd.Text = "Add new";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdDelete.Location = new Point(442, 92);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(106, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(442, 294);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(106, 26);
			this.cmdClose.Text = "Close";
			//
			// frmSampleTypes
			//
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(560, 332);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lblTypes, this.lstTypes, this.lblProjects,
				this.clbProjects, this.cmdAdd, this.cmdDelete, this.cmdClose });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmSampleTypes";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmSampleTypes";
			this.Load += new EventHandler(this.frmSampleTypes_Load);
			this.ResumeLayout(false);
		}
	}
}
