/*
 * Has two paths. In Add mode the chosen project drives the sample types and the user-field
 * controls, the location drives the free sub-locations, and Save builds one Sample and passes it
 * to SampleManager.Add with the quantity. In the edit modes LoadSamples loads and locks the
 * samples, shows each value they share and records every input's text in initialValues; Save then
 * copies only the inputs whose text differs onto each sample and updates it. EnableSave reruns on
 * each input change, ignored while loading is set, and FormClosing unlocks what this form locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// Adds new samples, or edits one sample or several samples of one project. The form saves
	/// itself and closes with OK; the caller only refreshes. Samples being edited stay locked
	/// while the form is open.
	/// </summary>
	public partial class frmSample : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private TableLayoutPanel tlpDetails;
		private Label lblProject;
		private ComboBox cboProject;
		private Label lblSampleType;
		private ComboBox cboSampleType;
		private Button cmdSampleType;
		private Label lblBatchNumber;
		private TextBox txtBatchNumber;
		private Label lblExternalRef;
		private TextBox txtExternalRef;
		private Label lblAmount;
		private TextBox txtAmount;
		private Label lblAmountUnit;
		private ComboBox cboAmountUnit;
		private Button cmdAmountUnit;
		private Label lblReagent;
		private TextBox txtReagent;
		private Label lblLocation;
		private TextBox txtLocation;
		private Button cmdLocation;
		private Label lblSubLocation;
		private ComboBox cboSubLocation;
		private Label lblQuantity;
		private NumericUpDown nudQuantity;
		private Label lblNotes;
		private TextBox txtNotes;
		private GroupBox gbUserFields;
		private Panel pnlUserFields;
		private Label lblNoUserFields;
		private Label lblMandatoryInfo;
		private FlowLayoutPanel flpButtons;
		private Button cmdSave;
		private Button cmdCancel;

		private Project project;			// the project, loaded in full with its user fields
		private Location location;			// the location, loaded in full with its free sub-locations
		private SampleList samples;			// the samples being edited
		private SampleList lockedSamples = new SampleList();	// the samples this form locked
		/// <summary>
		/// Control to its text as loaded for editing; it stays empty in Add mode, which makes
		/// Changed true for every control.
		/// </summary>
		private Dictionary<Control, string> initialValues = new Dictionary<Control, string>();
		/// <summary>
		/// Set during Load so the handlers raised by filling combos neither reload the project nor
		/// check Save early.
		/// </summary>
		private bool loading;
		private bool viewOnly;	// a single retired or disposed sample, or a user without the edit right

		public frmSample()
		{
			InitializeComponent();
		}

		public SampleEditMode Mode { get; set; }

		/// <summary>
		/// In Add mode, the location offered for the new samples.
		/// </summary>
		public Location SelectedLocation { get; set; }

		/// <summary>
		/// In Add mode, the project preselected (optional).
		/// </summary>
		public Project SelectedProject { get; set; }

		public List<int> SelectedSampleIDs { get; set; }

		public SampleList SelectedSamples { get; set; }

		#region Form

		private void frmSample_Load(object sender, EventArgs e)
		{
			loading = true;
			Forms.Set(this);
			Translate();
			// Filled in every mode before any sample is shown, so an edited sample's unit can be
			// selected.
			cboAmountUnit.DataSource = AmountUnitManager.GetList(Translator.GetString("NONE_BRACKETS", "(None)"));

			if (Mode == SampleEditMode.Add)
			{
				lblTitle.Text = Translator.GetString("ADD_SAMPLES", "Add new samples");
				cboProject.DataSource = ProjectManager.GetList(Config.CurrentUser.ID, Translator.GetString("SELECT_BRACKETS", "(Select)"));
				if (SelectedProject != null) cboProject.SelectedValue = SelectedProject.ID;
				// Setting DataSource and SelectedValue raises SelectedIndexChanged while loading
				// is set, so SetProject is run once here.
				SetProject();
				// The location is reloaded by ID for its free sub-locations, falling back to the
				// given object when nothing is found.
				if (SelectedLocation != null && SelectedLocation.ID > 0) SetLocation(LocationManager.GetSingle(SelectedLocation.ID) ?? SelectedLocation);
			}
			else if (!LoadSamples())
			{
				// Nothing was loaded or a sample is locked elsewhere; the form closes unsaved.
				this.BeginInvoke(new MethodInvoker(this.Close));
			}

			loading = false;
			// Save is checked once, after every input is filled.
			EnableSave(this, EventArgs.Empty);
		}

		private void frmSample_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only the locks taken here are released; a save has already cleared them.
			if (lockedSamples.Count > 0) SampleManager.SetLockStatus(lockedSamples, SampleLockStatus.Unlocked);
			lockedSamples.Clear();
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("PROJECT", lblProject, ":");
			Translator.TranslateText("SAMPLE_TYPE", lblSampleType, ":");
			Translator.TranslateText("BATCH_NUMBER", lblBatchNumber, ":");
			Translator.TranslateText("EXTERNAL_REF", lblExternalRef, ":");
			Translator.TranslateText("AMOUNT", lblAmount, ":");
			Translator.TranslateText("AMOUNT_UNIT", lblAmountUnit, ":");
			Translator.TranslateText("REAGENT", lblReagent, ":");
			Translator.TranslateText("LOCATION", lblLocation, ":");
			Translator.TranslateText("SUBLOCATION", lblSubLocation, ":");
			Translator.TranslateText("QUANTITY", lblQuantity, ":");
			Translator.TranslateText("NOTES", lblNotes, ":");
			Translator.TranslateText("USER_FIELDS", gbUserFields);
			Translator.TranslateText("ENTER_VALUES_ALL_FIELDS", lblMandatoryInfo);
			Translator.TranslateText("SAVE", cmdSave);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		/// <summary>
		/// Loads and locks the samples to edit and shows their values. In Multi mode a field shows
		/// a value only when every sample has the same one. Returns false when the form must close.
		/// </summary>
		private bool LoadSamples()
		{
			// IDs come from SelectedSampleIDs when set, otherwise from SelectedSamples; EditSingle
			// uses only the first.
			List<int> ids = SelectedSampleIDs ?? SelectedSamples.ConvertAll(s => s.ID);
			if (Mode == SampleEditMode.EditSingle)
			{
				// The sample's own sub-location is put back among the free ones.
				samples = new SampleList();
				samples.Add(SampleManager.GetSingle(ids[0], true, true));
			}
			else
			{
				samples = SampleManager.GetDetailedList(ids, true);
			}

			// A missing list, an empty one or any sample that failed to load ends editing.
			if (samples == null || samples.Count == 0 || samples.Contains(null)) return false;
			// Only samples this load locked for editing, not those held by another user, are
			// recorded; when some are missing, the recorded ones are still released on close.
			lockedSamples.AddRange(samples.FindAll(s => s.LockStatus == SampleLockStatus.LockedEdit && !s.LockedOtherUser));
			if (lockedSamples.Count < samples.Count)
			{
				Messaging.ShowExclamation("One or more samples is locked by another user or an audit and cannot be edited.", "Edit Samples", "SAMPLES_LOCKED", "EDIT_SAMPLES");
				return false;
			}

			// Quantity applies only when adding.
			lblQuantity.Visible = false;
			nudQuantity.Visible = false;
			Sample first = samples[0];
			// Several samples are refused before the form opens; a single one is shown but not saved.
			viewOnly = Mode == SampleEditMode.EditSingle && (first.Retired || first.Disposed || !Config.CurrentUser.CanEditSamples);
			lblTitle.Text = (Mode == SampleEditMode.EditSingle)
				? Translator.GetString("EDIT_SAMPLE", "Edit sample") + " " + first.Number
				: Translator.GetString("EDIT_MULTIPLE_SAMPLES", "Edit {0} samples", new string[] { samples.Count.ToString() });

			// The project cannot be changed while editing.
			project = first.Project;
			ProjectList projects = new ProjectList();
			projects.Add(project);
			cboProject.DataSource = projects;
			cboProject.Enabled = false;
			ConfigureProject();

			// A combo keeps its first entry, "(Select)" or "(None)", when the samples differ.
			string type = SameValue(s => s.Type);
			if (type != null) cboSampleType.Text = type;
			txtBatchNumber.Text = SameValue(s => s.BatchNumber);
			txtExternalRef.Text = SameValue(s => s.ExternalRef);
			// Numbers are shown in the UI culture, the same one TryParseNumber reads them back
			// with.
			txtAmount.Text = SameValue(s => Convert.ToString(s.Amount, CultureInfo.CurrentUICulture));
			string unit = SameValue(s => s.AmountUnit);
			if (!String.IsNullOrEmpty(unit)) cboAmountUnit.SelectedValue = unit;
			txtReagent.Text = SameValue(s => Convert.ToString(s.Reagent, CultureInfo.CurrentUICulture));
			txtNotes.Text = SameValue(s => s.Notes);
			foreach (SampleField usrFld in project.UserFields)
			{
				if (!usrFld.UserFieldInUse) continue;

				int n = usrFld.UserFieldNumber;
				Control c = pnlUserFields.Controls[usrFld.UserFieldDataControlName];
				// Field numbers map to arrays by offset: up to UserFieldsPerType to text index n -
				// 1, up to 18 to numeric index n - 16, the rest to date index n - 19; e.g. field
				// 17 reads UserFieldNumeric[1] and field 20 reads UserFieldDate[1].
				if (n <= Config.UserFieldsPerType)
				{
					string text = SameValue(s => s.UserFieldText[n - 1]);
					if (text != null) c.Text = text;
				}
				else if (n <= 18)
				{
					c.Text = SameValue(s => Convert.ToString(s.UserFieldNumeric[n - 16], CultureInfo.CurrentUICulture));
				}
				else
				{
					// Dates compare as round-trip strings; when samples differ the picker is left
					// unchecked, and a shared value is parsed back with its kind kept.
					string date = SameValue(s => (s.UserFieldDate[n - 19] == null) ? null : s.UserFieldDate[n - 19].Value.ToString("o"));
					DateTimePicker dtp = (DateTimePicker)c;
					dtp.Checked = !String.IsNullOrEmpty(date);
					if (dtp.Checked) dtp.Value = DateTime.Parse(date, null, DateTimeStyles.RoundtripKind);
				}
			}

			if (Mode == SampleEditMode.EditSingle)
			{
				SetLocation(first.Location);
				// The saved sub-location is selected only when it is among the offered ones.
				if (!String.IsNullOrEmpty(first.SubLocationXY)) cboSubLocation.SelectedValue = first.SubLocationXY;
			}
			else
			{
				// Several samples are moved with the Move command, not here.
				txtLocation.Text = SameValue(s => s.Location.FullPath);
				cmdLocation.Enabled = false;
				txtExternalRef.Enabled = false;
			}

			// Only the fields the user then changes are written back.
			foreach (Control c in DataControls())
			{
				// Recorded after every value is shown: e.g. a batch number the samples do not
				// share is blank here, and Changed stays false unless the user types one.
				initialValues[c] = ValueOf(c);
			}
			return true;
		}

		/// <summary>
		/// The value all the samples share, or null when they differ.
		/// </summary>
		private string SameValue(Converter<Sample, string> value)
		{
			// Example: batch numbers A, A, B give null, while a single sample always gives its own
			// value; strings compare by value.
			string first = value(samples[0]);
			foreach (Sample s in samples)
			{
				if (value(s) != first) return null;
			}
			return first;
		}

		#endregion

		#region Project, location and user fields

		private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!loading) SetProject();
		}

		private void SetProject()
		{
			// Convert.ToInt32 turns a null SelectedValue into 0, so no selection or an entry
			// valued 0 leaves project null.
			int projectID = Convert.ToInt32(cboProject.SelectedValue);
			project = (projectID > 0) ? ProjectManager.GetSingle(projectID) : null;
			ConfigureProject();
			EnableSave(this, EventArgs.Empty);
		}

		private void ConfigureProject()
		{
			FillSampleTypeCombo();
			cmdSampleType.Enabled = (project != null);
			ConfigureUserFields();
		}

		private void FillSampleTypeCombo()
		{
			// ID 0 is passed when no project is chosen.
			cboSampleType.DataSource = SampleTypeManager.GetListByProjectID((project == null) ? 0 : project.ID, Translator.GetString("SELECT_BRACKETS", "(Select)"));
		}

		private void SetLocation(Location loc)
		{
			location = loc;
			txtLocation.Text = (location == null) ? null : location.FullPath;

			bool hasSubLocations = (location != null && location.HasSubLocations && location.AvailableSubLocations != null);
			// Cleared first so a location without sub-locations leaves the combo empty.
			cboSubLocation.DataSource = null;
			if (hasSubLocations)
			{
				cboSubLocation.DisplayMember = "XY";
				cboSubLocation.ValueMember = "XY";
				cboSubLocation.DataSource = location.AvailableSubLocations;
			}
			lblSubLocation.Enabled = hasSubLocations;
			cboSubLocation.Enabled = hasSubLocations;
			EnableSave(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows the project's user fields in use, packed into two columns of ten, as the split
		/// form does. The controls are named as the data layer names them (lblUserNN, cboUser01-10,
		/// txtUser11-18, dtpUser19-20, lblMandatoryNN).
		/// </summary>
		private void ConfigureUserFields()
		{
			// Every control is hidden first, so the fields of a previously chosen project
			// disappear.
			foreach (Control c in pnlUserFields.Controls)
			{
				c.Visible = false;
			}

			int fieldCount = 0;
			if (project != null)
			{
				foreach (SampleField usrFld in project.UserFields)
				{
					if (!usrFld.UserFieldInUse) continue;

					Label lbl = (Label)pnlUserFields.Controls[usrFld.UserFieldLabelName];
					Control data = pnlUserFields.Controls[usrFld.UserFieldDataControlName];
					Label mandatory = (Label)pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName];
					// Example: the twelfth field in use (fieldCount 11) goes to left 340, top 4 +
					// 1 × 26 = 30, with its label at y 33, data at x 466 and mark at x 650.
					int left = (fieldCount < 10) ? 4 : 340;
					int top = 4 + (fieldCount % 10) * 26;
					fieldCount++;

					lbl.Text = usrFld.DisplayName;
					lbl.Location = new Point(left, top + 3);
					data.Location = new Point(left + 126, top);
					mandatory.Location = new Point(left + 310, top + 3);
					lbl.Visible = true;
					data.Visible = true;
					mandatory.Visible = usrFld.UserFieldMandatory;

					if (data is ComboBox)
					{
						ComboBox combo = (ComboBox)data;
						// A project that denies drop-down edits lets only a listed item be picked.
						combo.DropDownStyle = project.DenyDropDownEdit ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
						// The items are copied into a new list; the combo then starts blank.
						combo.DataSource = new List<string>(usrFld.UserFieldComboItems ?? new List<string>());
						combo.SelectedIndex = -1;
					}
					else if (data is DateTimePicker)
					{
						((DateTimePicker)data).Checked = false;
					}
					else
					{
						data.Text = null;
					}
				}
			}

			pnlUserFields.Visible = (fieldCount > 0);
			lblNoUserFields.Visible = (fieldCount == 0);
		}

		/// <summary>
		/// The input controls whose changes are tracked when editing.
		/// </summary>
		private List<Control> DataControls()
		{
			List<Control> list = new List<Control>(new Control[] { cboSampleType, txtBatchNumber, txtExternalRef, txtAmount,
				cboAmountUnit, txtReagent, txtNotes, cboSubLocation });
			// Reads project, so this is called only once a project is set, as LoadSamples does.
			foreach (SampleField usrFld in project.UserFields)
			{
				if (usrFld.UserFieldInUse) list.Add(pnlUserFields.Controls[usrFld.UserFieldDataControlName]);
			}
			return list;
		}

		private static string ValueOf(Control c)
		{
			DateTimePicker dtp = c as DateTimePicker;
			// A date counts by day only and an unchecked picker as empty, so time changes on the
			// picker are not seen as edits.
			if (dtp != null) return dtp.Checked ? dtp.Value.Date.ToString("o") : String.Empty;
			return c.Text ?? String.Empty;
		}

		/// <summary>
		/// Always true when adding; when editing, true only for a value the user changed.
		/// </summary>
		private bool Changed(Control c)
		{
			string initial;
			// A control with no recorded value counts as changed.
			return !initialValues.TryGetValue(c, out initial) || initial != ValueOf(c);
		}

		#endregion

		#region Checks

		private void EnableSave(object sender, EventArgs e)
		{
			if (loading) return;

			bool multi = (Mode == SampleEditMode.EditMultiple);
			// A null or 0 type value counts as not chosen.
			bool typeChosen = Convert.ToInt32(cboSampleType.SelectedValue) > 0;
			// Save needs a stored project, filled mandatory fields, a chosen type (or, in Multi
			// mode, a mixed type left alone) and a location, which Multi mode does without.
			bool save = (project != null && project.ID > 0) && UserFieldsFilled()
				&& (typeChosen || (multi && !Changed(cboSampleType)))
				&& (location != null || multi);

			// New samples take consecutive free sub-locations from the chosen one onwards.
			if (save && cboSubLocation.Enabled)
			{
				int needed = (Mode == SampleEditMode.Add) ? (int)nudQuantity.Value : 1;
				// Example: ten free sub-locations, the eighth selected (index 7) and quantity 4
				// leave 10 - 7 = 3 places, so Save is off.
				save = cboSubLocation.SelectedIndex >= 0 && cboSubLocation.Items.Count - cboSubLocation.SelectedIndex >= needed;
			}

			// An external reference must be unique, so it is offered for a single new sample only.
			if (Mode == SampleEditMode.Add)
			{
				txtExternalRef.Enabled = (nudQuantity.Value == 1);
				if (!txtExternalRef.Enabled) txtExternalRef.Text = null;
			}

			lblMandatoryInfo.Visible = !save;
			// lblMandatoryInfo follows the checks alone, so a view-only sample that passes shows
			// no warning yet keeps Save off.
			cmdSave.Enabled = save && !viewOnly;
		}

		/// <summary>
		/// A mandatory user field must have a value, except a field left as it was in Multi mode.
		/// </summary>
		private bool UserFieldsFilled()
		{
			if (project == null) return false;

			foreach (SampleField usrFld in project.UserFields)
			{
				if (!usrFld.UserFieldInUse || !usrFld.UserFieldMandatory) continue;

				Control c = pnlUserFields.Controls[usrFld.UserFieldDataControlName];
				// Example: in Multi mode a mandatory field left blank because the samples differ
				// passes while untouched, but clearing a shared value fails.
				if (ValueOf(c).Trim().Length == 0 && (Mode != SampleEditMode.EditMultiple || Changed(c))) return false;
			}
			return true;
		}

		private static bool TryParseNumber(string text, out double? value)
		{
			double d;
			value = null;
			// Blank text counts as valid and gives an empty number.
			if (String.IsNullOrWhiteSpace(text)) return true;
			if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentUICulture, out d)) return false;
			value = d;
			return true;
		}

		private static double? ToNumber(string text)
		{
			double? value;
			// A parse failure gives null; ValidateData has already rejected bad text in the boxes
			// it checks.
			TryParseNumber(text, out value);
			return value;
		}

		/// <summary>
		/// Amount, reagent and the numeric user fields must be numbers when filled.
		/// </summary>
		private bool ValidateData()
		{
			List<KeyValuePair<Label, TextBox>> numbers = new List<KeyValuePair<Label, TextBox>>();
			numbers.Add(new KeyValuePair<Label, TextBox>(lblAmount, txtAmount));
			numbers.Add(new KeyValuePair<Label, TextBox>(lblReagent, txtReagent));
			for (int n = 16; n <= 18; n++)
			{
				numbers.Add(new KeyValuePair<Label, TextBox>((Label)pnlUserFields.Controls["lblUser" + n], (TextBox)pnlUserFields.Controls["txtUser" + n]));
			}

			foreach (KeyValuePair<Label, TextBox> pair in numbers)
			{
				double? value;
				// Hidden boxes, such as numeric user fields not in use, are not checked.
				if (pair.Value.Visible && !TryParseNumber(pair.Value.Text, out value))
				{
					// The caption without its colon names the field in the message.
					Messaging.ShowNotValidNumber(pair.Key.Text.TrimEnd(':'));
					pair.Value.Focus();
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Buttons

		private void cmdSampleType_Click(object sender, EventArgs e)
		{
			// The new type is tied to the current project; on success the combo is refilled and
			// the type selected by its text.
			string newType = Common.GetEditText(SingleItemEditMode.AddSampleType, project.ID);
			if (newType != null && SampleTypeManager.Add(project.ID, newType) > 0)
			{
				FillSampleTypeCombo();
				cboSampleType.Text = newType;
			}
		}

		private void cmdAmountUnit_Click(object sender, EventArgs e)
		{
			string newUnit = Common.GetEditText(SingleItemEditMode.AddUnitOfMeasurement);
			if (newUnit != null && AmountUnitManager.Add(newUnit) > 0)
			{
				cboAmountUnit.DataSource = AmountUnitManager.GetList(Translator.GetString("NONE_BRACKETS", "(None)"));
				// Units are valued by name, so the new text selects its own entry.
				cboAmountUnit.SelectedValue = newUnit;
			}
		}

		private void cmdLocation_Click(object sender, EventArgs e)
		{
			LocationSelectorMode mode = (Mode == SampleEditMode.Add) ? LocationSelectorMode.AddSampleLocation : LocationSelectorMode.EditSampleLocation;
			// The current location opens the selector; a null result keeps it.
			Location loc = Common.GetLocation(mode, location, null, (location == null) ? null : location.FullPath);
			if (loc != null) SetLocation(loc);
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			if (Mode == SampleEditMode.Add)
			{
				// A typed quantity changes Value here, and ValueChanged checks the free sub-locations again.
				Common.TakeTypedNumber(nudQuantity);
				// EnableSave may have turned Save off for the new quantity.
				if (!cmdSave.Enabled) return;
			}
			if (!ValidateData()) return;

			Cursor = Cursors.WaitCursor;
			try
			{
				if (Mode == SampleEditMode.Add)
				{
					Sample sample = new Sample();
					ApplyValues(sample);
					// Add writes the creation history and books the samples in when so configured.
					int result = SampleManager.Add(sample, (int)nudQuantity.Value);
					// -1 marks a duplicate external reference; any other result of zero or less
					// marks a failed save.
					if (result == -1)
					{
						Messaging.ShowExclamation("A sample with this external reference already exists.", "Add Samples", "EXTERNAL_REF_EXISTS", "ADD_SAMPLES");
						return;
					}
					if (result <= 0)
					{
						Messaging.ShowExclamation("The samples could not be saved.", "Add Samples", "SAMPLES_NOT_SAVED", "ADD_SAMPLES");
						return;
					}
				}
				else
				{
					int saved = 0;
					foreach (Sample sample in samples)
					{
						// The copy is taken before ApplyValues so Update receives the states
						// before and after.
						Sample oldSample = new Sample(sample);
						ApplyValues(sample);
						// Update also clears the sample's lock.
						if (SampleManager.Update(sample, oldSample) > 0) saved++;
					}
					// On a partial failure the form stays open, with the values already applied to
					// every sample in memory.
					if (saved < samples.Count)
					{
						Messaging.ShowExclamation("One or more samples could not be saved.", "Edit Samples", "SAMPLES_NOT_SAVED", "EDIT_SAMPLES");
						return;
					}
				}

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			finally
			{
				// Runs on the early returns too.
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Copies the entered values onto a sample: all of them when adding, only the changed
		/// ones when editing.
		/// </summary>
		private void ApplyValues(Sample sample)
		{
			sample.Project = project;
			sample.ProjectID = project.ID;
			// A sample being edited keeps its place unless another location or sub-location was
			// chosen.
			if (Mode == SampleEditMode.Add || (Mode == SampleEditMode.EditSingle && (location.ID != sample.LocationID || Changed(cboSubLocation))))
			{
				// Reached only in Add or EditSingle; in Multi mode location is null, and the Mode
				// test keeps location.ID from being read.
				sample.Location = location;
				sample.LocationID = location.ID;
				// A location without sub-locations stores null.
				sample.SubLocationXY = cboSubLocation.Enabled ? Convert.ToString(cboSubLocation.SelectedValue) : null;
			}

			if (Changed(cboSampleType)) sample.Type = cboSampleType.Text;
			if (Changed(txtBatchNumber)) sample.BatchNumber = txtBatchNumber.Text.Trim();
			if (txtExternalRef.Enabled && Changed(txtExternalRef)) sample.ExternalRef = txtExternalRef.Text.Trim();
			if (Changed(txtAmount)) sample.Amount = ToNumber(txtAmount.Text);
			// Index 0 stores null; any other entry stores its shown text.
			if (Changed(cboAmountUnit)) sample.AmountUnit = (cboAmountUnit.SelectedIndex > 0) ? cboAmountUnit.Text : null;
			if (Changed(txtReagent)) sample.Reagent = ToNumber(txtReagent.Text);
			if (Changed(txtNotes)) sample.Notes = txtNotes.Text.Trim();

			foreach (SampleField usrFld in project.UserFields)
			{
				Control c = pnlUserFields.Controls[usrFld.UserFieldDataControlName];
				// Unused and unchanged fields keep the sample's value.
				if (!usrFld.UserFieldInUse || !Changed(c)) continue;

				int n = usrFld.UserFieldNumber;
				if (n <= Config.UserFieldsPerType) sample.UserFieldText[n - 1] = c.Text.Trim();
				else if (n <= 18) sample.UserFieldNumeric[n - 16] = ToNumber(c.Text);
				else sample.UserFieldDate[n - 19] = ((DateTimePicker)c).Checked ? ((DateTimePicker)c).Value.Date : (DateTime?)null;
			}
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

		private void AddRow(Label label, string text, Control control, Button button = null)
		{
			label.Anchor = AnchorStyles.Left;
			label.AutoSize = true;
			label.Text = text;
			control.Dock = DockStyle.Fill;
			// RowCount++ yields the old count, so the first row is 0 and each call appends one
			// row.
			int row = tlpDetails.RowCount++;
			tlpDetails.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpDetails.Controls.Add(label, 0, row);
			tlpDetails.Controls.Add(control, 1, row);
			if (button != null)
			{
				button.Size = new Size(70, 23);
				tlpDetails.Controls.Add(button, 2, row);
			}
		}

		/// <summary>
		/// Builds twenty user-field sets, with combos for 1–10, text boxes for 11–18 and date
		/// pickers for 19–20, named as the SampleField control names expect. Each is wired to
		/// EnableSave so the Save button follows typing.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.tlpDetails = new TableLayoutPanel();
			this.lblProject = new Label();
			this.cboProject = new ComboBox();
			this.lblSampleType = new Label();
			this.cboSampleType = new ComboBox();
			this.cmdSampleType = new Button();
			this.lblBatchNumber = new Label();
			this.txtBatchNumber = new TextBox();
			this.lblExternalRef = new Label();
			this.txtExternalRef = new TextBox();
			this.lblAmount = new Label();
			this.txtAmount = new TextBox();
			this.lblAmountUnit = new Label();
			this.cboAmountUnit = new ComboBox();
			this.cmdAmountUnit = new Button();
			this.lblReagent = new Label();
			this.txtReagent = new TextBox();
			this.lblLocation = new Label();
			this.txtLocation = new TextBox();
			this.cmdLocation = new Button();
			this.lblSubLocation = new Label();
			this.cboSubLocation = new ComboBox();
			this.lblQuantity = new Label();
			this.nudQuantity = new NumericUpDown();
			this.lblNotes = new Label();
			this.txtNotes = new TextBox();
			this.gbUserFields = new GroupBox();
			this.pnlUserFields = new Panel();
			this.lblNoUserFields = new Label();
			this.lblMandatoryInfo = new Label();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdSave = new Button();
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
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// details
			//
			this.cboProject.DisplayMember = "Name";
			this.cboProject.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboProject.ValueMember = "ID";
			this.cboProject.SelectedIndexChanged += new EventHandler(this.cboProject_SelectedIndexChanged);
			this.cboSampleType.DisplayMember = "Name";
			this.cboSampleType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSampleType.ValueMember = "ID";
			this.cboSampleType.SelectedIndexChanged += new EventHandler(this.EnableSave);
			this.cmdSampleType.Text = "New...";
			this.cmdSampleType.Click += new EventHandler(this.cmdSampleType_Click);
			this.txtBatchNumber.MaxLength = 50;
			this.txtExternalRef.MaxLength = 50;
			this.cboAmountUnit.DisplayMember = "Name";
			this.cboAmountUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboAmountUnit.ValueMember = "Name";
			this.cmdAmountUnit.Text = "New...";
			this.cmdAmountUnit.Click += new EventHandler(this.cmdAmountUnit_Click);
			this.txtLocation.ReadOnly = true;
			this.cmdLocation.Text = "...";
			this.cmdLocation.Click += new EventHandler(this.cmdLocation_Click);
			this.cboSubLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSubLocation.Enabled = false;
			this.lblSubLocation.Enabled = false;
			this.cboSubLocation.SelectedIndexChanged += new EventHandler(this.EnableSave);
			this.nudQuantity.Maximum = 1000;
			this.nudQuantity.Minimum = 1;
			this.nudQuantity.ValueChanged += new EventHandler(this.EnableSave);
			this.txtNotes.Height = 48;
			this.txtNotes.Multiline = true;
			this.txtNotes.ScrollBars = ScrollBars.Vertical;
			this.tlpDetails.ColumnCount = 3;
			this.tlpDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpDetails.Dock = DockStyle.Fill;
			this.tlpDetails.AutoSize = true;
			this.tlpDetails.RowCount = 0;
			AddRow(this.lblProject, "Project:", this.cboProject);
			AddRow(this.lblSampleType, "Sample type:", this.cboSampleType, this.cmdSampleType);
			AddRow(this.lblBatchNumber, "Batch number:", this.txtBatchNumber);
			AddRow(this.lblExternalRef, "External reference:", this.txtExternalRef);
			AddRow(this.lblAmount, "Amount:", this.txtAmount);
			AddRow(this.lblAmountUnit, "Unit of measurement:", this.cboAmountUnit, this.cmdAmountUnit);
			AddRow(this.lblReagent, "Reagent %:", this.txtReagent);
			AddRow(this.lblLocation, "Location:", this.txtLocation, this.cmdLocation);
			AddRow(this.lblSubLocation, "Sub-location:", this.cboSubLocation);
			AddRow(this.lblQuantity, "Quantity:", this.nudQuantity);
			AddRow(this.lblNotes, "Notes:", this.txtNotes);
			//
			// user fields: twenty sets of label, data control and mandatory mark, placed by
			// ConfigureUserFields
			//
			for (int n = 1; n <= 20; n++)
			{
				string suffix = n.ToString("00");
				Control data;
				if (n <= 10)
				{
					data = new ComboBox();
					((ComboBox)data).TextChanged += new EventHandler(this.EnableSave);
					((ComboBox)data).SelectedIndexChanged += new EventHandler(this.EnableSave);
				}
				else if (n <= 18)
				{
					data = new TextBox();
					data.TextChanged += new EventHandler(this.EnableSave);
				}
				else
				{
					data = new DateTimePicker() { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
					((DateTimePicker)data).ValueChanged += new EventHandler(this.EnableSave);
				}
				data.Name = ((n <= 10) ? "cboUser" : (n <= 18) ? "txtUser" : "dtpUser") + suffix;
				data.Size = new Size(180, 21);
				this.pnlUserFields.Controls.Add(new Label() { Name = "lblUser" + suffix, AutoEllipsis = true, Size = new Size(122, 16) });
				this.pnlUserFields.Controls.Add(data);
				this.pnlUserFields.Controls.Add(new Label() { Name = "lblMandatory" + suffix, AutoSize = true, ForeColor = Color.Red, Text = "*" });
			}
			this.pnlUserFields.AutoScroll = true;
			this.pnlUserFields.Dock = DockStyle.Fill;
			this.pnlUserFields.Name = "pnlUserFields";
			this.lblNoUserFields.Dock = DockStyle.Top;
			this.lblNoUserFields.Name = "lblNoUserFields";
			this.lblNoUserFields.Text = "(No user fields in use for the selected project)";
			this.gbUserFields.Controls.Add(this.pnlUserFields);
			this.gbUserFields.Controls.Add(this.lblNoUserFields);
			this.gbUserFields.Dock = DockStyle.Fill;
			this.gbUserFields.Name = "gbUserFields";
			this.gbUserFields.Text = "User fields";
			//
			// lblMandatoryInfo, flpButtons
			//
			this.lblMandatoryInfo.AutoSize = true;
			this.lblMandatoryInfo.ForeColor = Color.Red;
			this.lblMandatoryInfo.Name = "lblMandatoryInfo";
			this.lblMandatoryInfo.Text = "Please enter values for all fields marked *";
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new Size(90, 26);
			this.cmdSave.Text = "Save";
			this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdSave);
			this.flpButtons.Controls.Add(this.lblMandatoryInfo);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.tlpDetails, 0, 0);
			this.tlpMain.Controls.Add(this.gbUserFields, 0, 1);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 2);
			//
			// frmSample
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(700, 720);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.MinimizeBox = false;
			this.Name = "frmSample";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmSample_Load);
			this.FormClosing += new FormClosingEventHandler(this.frmSample_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
