/*
 * Edits the order, visibility and import field name of the sample fields of one project, or of the
 * default layout when Project.ID is 0. Load reads the fields with SampleFieldManager.GetList and
 * lists them by DisplayOrderIndex, storing each SampleField in its row's Tag. For a real project,
 * user fields that are not in use go into hiddenFields instead of the grid. Up and Down move the
 * current row one place. Save writes the grid values back into the stored fields, appends the
 * hidden ones, renumbers them all from 1 and saves them in one call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Sets the order and visibility of the sample grid columns for one project, or for the
	/// system default layout (project ID 0) that new projects copy.
	/// </summary>
	public partial class frmProjectColumns : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Label lblProject;
		private DataGridView grdColumns;
		private DataGridViewCheckBoxColumn colShow;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colImport;
		private Button cmdUp;
		private Button cmdDown;
		private Button cmdOK;
		private Button cmdCancel;

		public frmProjectColumns()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before the form is shown; only its ID (and Name, for the caption) is read.
		/// </summary>
		public Project Project { get; set; }

		// Fields the grid does not show (user fields the project does not use), saved after the
		// listed ones so they keep their relative order.
		private List<SampleField> hiddenFields = new List<SampleField>();

		private void frmProjectColumns_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// ID 0 is the default layout, which has no project name to show.
			if (Project.ID == 0)
				lblProject.Text = Translator.GetString("DEFAULT_COLUMN_ORDER", "Default column order");
			else
				lblProject.Text = Translator.GetString("PROJECT", "Project", (string)null, ": ") + Project.Name;

			// GetList (not GetDisplayList) also loads the drop-down items, which Save rewrites.
			SampleFieldList fields = SampleFieldManager.GetList(Project.ID);
			// If nothing is loaded, the grid stays empty and EnableButtons is not run.
			if (fields == null) return;
			// Null entries are skipped and the rest are sorted, so the grid starts in the stored
			// display order.
			foreach (SampleField field in fields.Where(f => f != null).OrderBy(f => f.DisplayOrderIndex))
			{
				// Unused user fields are hidden only for a real project; the default layout (ID 0)
				// lists every field.
				if (Project.ID > 0 && field.IsUserField && !field.UserFieldInUse)
				{
					hiddenFields.Add(field);
					continue;
				}
				int row = grdColumns.Rows.Add(field.ShowInList, field.DisplayName, field.ImportFieldName);
				grdColumns.Rows[row].Tag = field;
			}
			EnableButtons(this, EventArgs.Empty);
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("COLUMNS", lblTitle);
			colShow.HeaderText = Translator.GetString("SHOW", colShow.HeaderText);
			colName.HeaderText = Translator.GetString("COLUMNS", colName.HeaderText);
			colImport.HeaderText = Translator.GetString("IMPORT_FIELD_NAME", colImport.HeaderText);
			Translator.TranslateText("MOVE_UP", cmdUp);
			Translator.TranslateText("MOVE_DOWN", cmdDown);
			Translator.TranslateText("SAVE", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private int CurrentRow
		{
			// -1 stands for no current row, which disables both move buttons.
			get { return (grdColumns.CurrentRow == null) ? -1 : grdColumns.CurrentRow.Index; }
		}

		private void EnableButtons(object sender, EventArgs e)
		{
			cmdUp.Enabled = CurrentRow > 0;
			// For example, with 5 rows, Down is enabled on rows 0 to 3 and Up on rows 1 to 4.
			cmdDown.Enabled = CurrentRow >= 0 && CurrentRow < grdColumns.Rows.Count - 1;
		}

		// Up and Down share this handler; the button decides the direction.
		private void cmdMove_Click(object sender, EventArgs e)
		{
			int index = CurrentRow;
			int target = (sender == cmdUp) ? index - 1 : index + 1;
			// Commits any edit in progress before the row is detached, so a tick or a half-typed
			// import name moves with the row.
			grdColumns.EndEdit();
			DataGridViewRow row = grdColumns.Rows[index];
			grdColumns.Rows.RemoveAt(index);
			grdColumns.Rows.Insert(target, row);
			// Making the moved row current keeps it selected and raises CurrentCellChanged, which
			// re-runs EnableButtons for its new position.
			grdColumns.CurrentCell = grdColumns.Rows[target].Cells[colName.Index];
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Commits a pending cell edit so the loop below reads the last change.
			grdColumns.EndEdit();
			SampleFieldList fields = new SampleFieldList();
			foreach (DataGridViewRow row in grdColumns.Rows)
			{
				SampleField field = (SampleField)row.Tag;
				// Convert.ToBoolean turns a null cell value into false.
				field.ShowInList = Convert.ToBoolean(row.Cells[colShow.Index].Value);
				// The CSV column a sample import reads this field from.
				field.ImportFieldName = Convert.ToString(row.Cells[colImport.Index].Value).Trim();
				fields.Add(field);
			}
			// Hidden fields are placed after the listed ones, so they receive the highest order
			// numbers.
			fields.AddRange(hiddenFields);

			// The display order counts from 1, as in the default data.
			for (int i = 0; i < fields.Count; i++) fields[i].DisplayOrderIndex = i + 1;

			// A result of zero or less is treated as failure, and the form stays open so the user
			// can try again or cancel.
			if (SampleFieldManager.Save(fields) <= 0)
			{
				Messaging.ShowExclamation("The column settings could not be saved.", "Columns", "COLUMNS_NOT_SAVED", "COLUMNS");
				return;
			}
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
			this.lblProject = new Label();
			this.grdColumns = new DataGridView();
			this.colShow = new DataGridViewCheckBoxColumn();
			this.colName = new DataGridViewTextBoxColumn();
			this.colImport = new DataGridViewTextBoxColumn();
			this.cmdUp = new Button();
			this.cmdDown = new Button();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grdColumns)).BeginInit();
			this.SuspendLayout();
			//
			// lblTitle, lblProject
			//
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(420, 33);
			this.lblTitle.Text = "Columns";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			this.lblProject.AutoSize = true;
			this.lblProject.Location = new Point(12, 42);
			this.lblProject.Name = "lblProject";
			//
			// grdColumns: the tick shows a column in the sample grid, the row order is the column order
			//
			this.colShow.HeaderText = "Show";
			this.colShow.Name = "colShow";
			this.colShow.Width = 50;
			this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colName.HeaderText = "Column";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colImport.HeaderText = "Import field name";
			this.colImport.MaxInputLength = 50;
			this.colImport.Name = "colImport";
			this.colImport.Width = 140;
			this.grdColumns.AllowUserToAddRows = false;
			this.grdColumns.AllowUserToDeleteRows = false;
			this.grdColumns.AllowUserToResizeRows = false;
			this.grdColumns.BackgroundColor = SystemColors.Window;
			this.grdColumns.Columns.AddRange(new DataGridViewColumn[] { this.colShow, this.colName, this.colImport });
			this.grdColumns.Location = new Point(12, 62);
			this.grdColumns.MultiSelect = false;
			this.grdColumns.Name = "grdColumns";
			this.grdColumns.RowHeadersVisible = false;
			this.grdColumns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grdColumns.Size = new Size(280, 330);
			this.grdColumns.CurrentCellChanged += new EventHandler(this.EnableButtons);
			//
			// cmdUp, cmdDown, cmdOK, cmdCancel
			//
			this.cmdUp.Location = new Point(302, 62);
			this.cmdUp.Name = "cmdUp";
			this.cmdUp.Size = new Size(106, 26);
			this.cmdUp.Text = "Up";
			this.cmdUp.Click += new EventHandler(this.cmdMove_Click);
			this.cmdDown.Location = new Point(302, 94);
			this.cmdDown.Name = "cmdDown";
			this.cmdDown.Size = new Size(106, 26);
			this.cmdDown.Text = "Down";
			this.cmdDown.Click += new EventHandler(this.cmdMove_Click);
			this.cmdOK.Location = new Point(302, 334);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(106, 26);
			this.cmdOK.Text = "Save";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(302, 366);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(106, 26);
			this.cmdCancel.Text = "Cancel";
			//
			// frmProjectColumns
			//
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(420, 404);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lblProject, this.grdColumns,
				this.cmdUp, this.cmdDown, this.cmdOK, this.cmdCancel });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmProjectColumns";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmProjectColumns";
			this.Load += new EventHandler(this.frmProjectColumns_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdColumns)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
