/*
 * Collects the name, external reference, type and optional box grid for a new child of
 * ParentLocation, and returns the result as an unsaved Location in NewLocation. Load fills the
 * type list, preselects the type one step below the parent's, and binds both sequencing lists.
 * EnableSave runs on every field change: it enables the box group, refreshes the grid preview and
 * enables OK once a name is typed. cmdOK_Click checks the name, the external reference and the box
 * dimensions, shows the first problem in lblError, and only then builds the Location.
 * ParentLocation must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// Builds a new, unsaved location under ParentLocation. The caller saves NewLocation after an
	/// OK close.
	/// </summary>
	public partial class frmNewLocation : Form
	{
		/// <summary>
		/// The types a user may create; the root, disposal and My Samples types are built in.
		/// </summary>
		private static readonly LocationType[] CreatableTypes = new LocationType[] {
			LocationType.Building, LocationType.Room, LocationType.Freezer, LocationType.Shelf,
			LocationType.Rack, LocationType.Drawer, LocationType.Box };

		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblParent;
		private Label lblParentPath;
		private Label lblName;
		private TextBox txtName;
		private Label lblExternalRef;
		private TextBox txtExternalRef;
		private Label lblType;
		private ComboBox cboType;
		private GroupBox gbBox;
		private TableLayoutPanel tlpBox;
		private Label lblColumns;
		private NumericUpDown nudColumns;
		private ComboBox cboColSequencing;
		private Label lblRows;
		private NumericUpDown nudRows;
		private ComboBox cboRowSequencing;
		private Label lblStructure;
		private Label lblError;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmNewLocation()
		{
			InitializeComponent();
		}

		public Location ParentLocation { get; set; }

		/// <summary>
		/// The new location with ID 0, set only when the dialog closes with OK.
		/// </summary>
		public Location NewLocation { get; private set; }

		private void frmNewLocation_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			lblParentPath.Text = ParentLocation.FullPath;

			foreach (LocationType type in CreatableTypes)
			{
				cboType.Items.Add(type);
			}
			// The type one level below the parent's is offered first, e.g. Room under a Building.
			int parentIndex = Array.IndexOf(CreatableTypes, ParentLocation.Type);
			cboType.SelectedIndex = Math.Min(parentIndex + 1, CreatableTypes.Length - 1);

			// Each combo gets its own array from GetValues, so the two lists keep separate
			// selections instead of sharing one binding position.
			cboColSequencing.DataSource = Enum.GetValues(typeof(BoxDimensionSequencing));
			cboRowSequencing.DataSource = Enum.GetValues(typeof(BoxDimensionSequencing));
			// Run once here so the box group, preview and OK button start out matching the default
			// type and empty fields.
			EnableSave(this, EventArgs.Empty);
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("NEW_LOCATION", lblTitle);
			Translator.TranslateText("PARENT_LOCATION", lblParent, ":");
			Translator.TranslateText("NAME", lblName, ":");
			Translator.TranslateText("EXTERNAL_REF", lblExternalRef, ":");
			Translator.TranslateText("LOCATION_TYPE", lblType, ":");
			Translator.TranslateText("BOX_STRUCTURE", gbBox);
			Translator.TranslateText("COLUMNS", lblColumns, ":");
			Translator.TranslateText("ROWS", lblRows, ":");
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void cboType_Format(object sender, ListControlConvertEventArgs e)
		{
			string name = e.ListItem.ToString();
			// Each enum value is shown through the translator, keyed by its upper-case name with
			// the name itself as fallback; for example, Freezer looks up FREEZER.
			e.Value = Translator.GetString(name.ToUpper(), name);
		}

		private bool IsBox
		{
			// SelectedItem holds the LocationType value added in Load, so it can be cast back
			// directly.
			get { return cboType.SelectedItem != null && (LocationType)cboType.SelectedItem == LocationType.Box; }
		}

		private void EnableSave(object sender, EventArgs e)
		{
			lblError.Visible = false;
			gbBox.Enabled = IsBox;

			// The preview, e.g. "A:1 - C:4", is shown once both dimensions are set.
			if (IsBox && nudColumns.Value > 0 && nudRows.Value > 0 && cboColSequencing.SelectedItem != null && cboRowSequencing.SelectedItem != null)
			{
				lblStructure.Text = LocationManager.GetBoxStructureInfo((int)nudColumns.Value, (int)nudRows.Value,
					(BoxDimensionSequencing)cboColSequencing.SelectedItem, (BoxDimensionSequencing)cboRowSequencing.SelectedItem);
			}
			else
			{
				lblStructure.Text = null;
			}

			// Only a non-blank name is needed to enable OK; duplicate names, references and box
			// dimensions are checked when OK is clicked.
			cmdOK.Enabled = !String.IsNullOrWhiteSpace(txtName.Text);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			string extRef = txtExternalRef.Text.Trim();
			// Done before the checks below, which read nudColumns.Value and nudRows.Value.
			Common.TakeTypedNumber(nudColumns);
			Common.TakeTypedNumber(nudRows);

			// The check takes the parent's ID, matching the message that the name already exists
			// here.
			if (!LocationManager.CheckName(name, ParentLocation.ID))
			{
				ShowError(Translator.GetString("LOCATION_NAME_EXISTS", "A location with this name already exists here."), txtName);
				return;
			}
			// An empty reference skips the check. 0 is passed as the ID because the new location
			// has not been saved yet.
			if (extRef.Length > 0 && !LocationManager.CheckExtRef(extRef, 0))
			{
				ShowError(Translator.GetString("EXTERNAL_REF_EXISTS", "This external reference is already in use."), txtExternalRef);
				return;
			}
			// A box has either both dimensions, and so sub-locations, or neither.
			if (IsBox && ((nudColumns.Value == 0) != (nudRows.Value == 0)))
			{
				ShowError(Translator.GetString("BOX_DIMENSIONS", "Enter both the columns and the rows, or neither."), nudColumns);
				return;
			}

			// ID 0 marks the location as not yet saved; saving is left to the caller.
			Location location = new Location(0, name, (LocationType)cboType.SelectedItem);
			// For example, the parent path "Lab / Freezer 1" and the name "Box 3" give "Lab /
			// Freezer 1 / Box 3".
			location.FullPath = ParentLocation.FullPath + " / " + name;
			// A blank reference is stored as null rather than as an empty string.
			location.ExternalRef = (extRef.Length > 0) ? extRef : null;
			location.ParentID = ParentLocation.ID;
			// The grid size and sequencing are copied only for the Box type; for other types this
			// code does not set them.
			if (IsBox)
			{
				location.BoxColumns = (int)nudColumns.Value;
				location.BoxRows = (int)nudRows.Value;
				location.BoxColSequencing = (BoxDimensionSequencing)cboColSequencing.SelectedItem;
				location.BoxRowSequencing = (BoxDimensionSequencing)cboRowSequencing.SelectedItem;
			}

			NewLocation = location;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ShowError(string text, Control focus)
		{
			lblError.Text = text;
			lblError.Visible = true;
			// Focus moves to the field at fault so the user can correct it straight away.
			focus.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static Label NewLabel(string name, string text)
		{
			return new Label() { Anchor = AnchorStyles.Left, AutoSize = true, Name = name, Text = text };
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.lblParent = NewLabel("lblParent", "Parent location:");
			this.lblParentPath = NewLabel("lblParentPath", null);
			this.lblName = NewLabel("lblName", "Name:");
			this.txtName = new TextBox();
			this.lblExternalRef = NewLabel("lblExternalRef", "External reference:");
			this.txtExternalRef = new TextBox();
			this.lblType = NewLabel("lblType", "Location type:");
			this.cboType = new ComboBox();
			this.gbBox = new GroupBox();
			this.tlpBox = new TableLayoutPanel();
			this.lblColumns = NewLabel("lblColumns", "Columns:");
			this.nudColumns = new NumericUpDown();
			this.cboColSequencing = new ComboBox();
			this.lblRows = NewLabel("lblRows", "Rows:");
			this.nudRows = new NumericUpDown();
			this.cboRowSequencing = new ComboBox();
			this.lblStructure = NewLabel("lblStructure", null);
			this.lblError = NewLabel("lblError", null);
			this.flpButtons = new FlowLayoutPanel();
			this.cmdOK = new Button();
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
			this.lblTitle.Text = "New location";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// fields
			//
			this.txtName.Dock = DockStyle.Fill;
			this.txtName.MaxLength = 50; // the widths of columns location and externalref
			this.txtName.Name = "txtName";
			this.txtName.TextChanged += new EventHandler(this.EnableSave);
			this.txtExternalRef.Dock = DockStyle.Fill;
			this.txtExternalRef.MaxLength = 20;
			this.txtExternalRef.Name = "txtExternalRef";
			this.cboType.Dock = DockStyle.Fill;
			this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.Name = "cboType";
			this.cboType.Format += new ListControlConvertEventHandler(this.cboType_Format);
			this.cboType.SelectedIndexChanged += new EventHandler(this.EnableSave);
			this.lblError.ForeColor = Color.Red;
			this.lblError.Visible = false;
			this.lblStructure.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
			//
			// box structure: columns and rows of 1 to 26, each numbered or lettered
			//
			this.nudColumns.Maximum = 26;
			this.nudColumns.Name = "nudColumns";
			this.nudColumns.Width = 60;
			this.nudColumns.ValueChanged += new EventHandler(this.EnableSave);
			this.nudRows.Maximum = 26;
			this.nudRows.Name = "nudRows";
			this.nudRows.Width = 60;
			this.nudRows.ValueChanged += new EventHandler(this.EnableSave);
			this.cboColSequencing.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboColSequencing.Name = "cboColSequencing";
			this.cboColSequencing.SelectedIndexChanged += new EventHandler(this.EnableSave);
			this.cboRowSequencing.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboRowSequencing.Name = "cboRowSequencing";
			this.cboRowSequencing.SelectedIndexChanged += new EventHandler(this.EnableSave);
			this.tlpBox.ColumnCount = 3;
			this.tlpBox.Dock = DockStyle.Fill;
			this.tlpBox.RowCount = 3;
			this.tlpBox.Controls.Add(this.lblColumns, 0, 0);
			this.tlpBox.Controls.Add(this.nudColumns, 1, 0);
			this.tlpBox.Controls.Add(this.cboColSequencing, 2, 0);
			this.tlpBox.Controls.Add(this.lblRows, 0, 1);
			this.tlpBox.Controls.Add(this.nudRows, 1, 1);
			this.tlpBox.Controls.Add(this.cboRowSequencing, 2, 1);
			this.tlpBox.Controls.Add(this.lblStructure, 1, 2);
			this.tlpBox.SetColumnSpan(this.lblStructure, 2);
			this.gbBox.Controls.Add(this.tlpBox);
			this.gbBox.Dock = DockStyle.Fill;
			this.gbBox.Height = 110;
			this.gbBox.Name = "gbBox";
			this.gbBox.Text = "Box structure";
			//
			// flpButtons
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 7;
			for (int i = 0; i < 4; i++) this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblParent, 0, 0);
			this.tlpMain.Controls.Add(this.lblParentPath, 1, 0);
			this.tlpMain.Controls.Add(this.lblName, 0, 1);
			this.tlpMain.Controls.Add(this.txtName, 1, 1);
			this.tlpMain.Controls.Add(this.lblExternalRef, 0, 2);
			this.tlpMain.Controls.Add(this.txtExternalRef, 1, 2);
			this.tlpMain.Controls.Add(this.lblType, 0, 3);
			this.tlpMain.Controls.Add(this.cboType, 1, 3);
			this.tlpMain.Controls.Add(this.gbBox, 0, 4);
			this.tlpMain.SetColumnSpan(this.gbBox, 2);
			this.tlpMain.Controls.Add(this.lblError, 0, 5);
			this.tlpMain.SetColumnSpan(this.lblError, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 6);
			this.tlpMain.SetColumnSpan(this.flpButtons, 2);
			//
			// frmNewLocation
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(420, 330);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmNewLocation";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmNewLocation_Load);
			this.ResumeLayout(false);
		}
	}
}
