/*
 * Lets the user create or edit one alert: its name, its scope (all samples in a project, all
 * samples in a batch, or one sample) and when it shows (on a fixed date, or on or a number of
 * days, months or years after a sample's introduction date or user field 19 or 20). On load the
 * project and interval lists are filled. In Edit mode LoadAlert then copies the stored alert into
 * the controls, while the Loading flag keeps those assignments from counting as edits. Choosing a
 * scope or a project cascades through FillBatchCombo and FillSampleCombo, and every edit passes
 * through DataEdited to DataChanged, which re-runs EnableSave. Save copies the controls into an
 * Alert and passes it to AlertManager, and the dialog closes with OK only when that call reports
 * success.
 */
using System;
using System.Windows.Forms;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
    /// <summary>
    /// Dialog for adding or editing one alert. Set Mode before showing it, and in Edit mode also
    /// set CurrentAlert, whose ID is used to reload the alert.
    /// </summary>
    public class frmAlert : Form
    {
        #region Constructors

        public frmAlert()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// While true, DataEdited and the DataChanged setter do nothing, so filling controls in
        /// code neither marks the form as changed nor re-runs EnableSave.
        /// </summary>
        private bool Loading { get; set; }

        #endregion

        #region Public Properties

        public IxreRio.BO.AlertEditMode Mode { get; set; }
        public IxreRio.BO.Alert CurrentAlert { get; set; }

        #endregion

        /// <summary>
        /// Project whose user fields label and show radUF19 and radUF20. It is set from the
        /// cboProject selection, or in Edit mode from the loaded alert, and must be set before
        /// SetProjectUserFieldNames runs.
        /// </summary>
        private IxreRio.BO.Project SelectedProject { get; set; }

        #region Form

        #region Event Handling

        /// <summary>
        /// Runs once, before the form first appears. Every step before LoadAlert fills or resets
        /// controls, and their change events must not count as user edits.
        /// </summary>
        private void frmAlert_Load(object sender, EventArgs e)
        {
            // Suppresses change tracking while the controls are filled and, in Edit mode, set from
            // the stored alert.
            this.Loading = true;
            Forms.Set(this);
            if (this.Mode == BO.AlertEditMode.Edit)
            {
                this.lblTitle.Text = "Edit Alert";
            }
            this.Translate();
            FillProjectCombo();
            FillIntervalCombo();
            // Blanks the interval box while "after" is not chosen. AlertDate_Changed puts the
            // number back when radRangeAfter is checked.
            this.nudIntervals.Text = null;
            // New alerts default to today. In Edit mode LoadAlert overwrites this when the alert
            // has a fixed date.
            this.dtpDate.Value = DateTime.Today;

            // This runs after the combos are filled because LoadAlert selects items by value in
            // them.
            if (Mode == BO.AlertEditMode.Edit)
            {
                this.LoadAlert();
            }
            this.Loading = false;
        }

        /// <summary>
        /// Replaces the designer texts with strings looked up by key for the current culture. The
        /// interval names are translated separately in FillIntervalCombo, and radRangeAfter has no
        /// text of its own.
        /// </summary>
        private void Translate()
        {
            // The designer texts are the en-GB wording, so no lookup is needed for that culture.
            if (Translator.CurrentCulture == "en-GB")
                return;

            lblTitle.Translate("ADD_NEW_ALERT");
            
            lblAlertName.Translate("ALERT_NAME");

            gbApplyTo.Translate("APPLY_ALERT_TO");
            radProject.Translate("ALL_SAMPLES_IN_PROJECT");
            radBatch.Translate("ALL_SAMPLES_IN_BATCH");
            radSample.Translate("SINGLE_SAMPLE");
            lblApplyToProject.Translate("PROJECT");
            lblApplyToBatch.Translate("BATCH_NUMBER");
            lblApplyToSample.Translate("SAMPLE_NUMBER");

            gbDates.Translate("SHOW_THE_ALERT");
            radDate.Translate("ON_THIS_DATE");
            radRangeOn.Translate("ON");

            gbDateField.Translate("THE_SAMPLES");

            lblDataChanged.Translate("DATA_CHANGED_CLICK_SAVE");

            cmdOK.Translate("SAVE");

            cmdCancel.Translate("CANCEL");
        }

        #endregion

        #region Custom Functions
		
        /// <summary>
        /// Copies the stored alert into the controls. If no alert comes back, CurrentAlert is left
        /// null and the controls keep their load defaults.
        /// </summary>
        private void LoadAlert()
        {
            // Reloads the alert from storage, so only its ID has to be valid on entry.
            this.CurrentAlert = BL.AlertManager.GetSingle(this.CurrentAlert.ID);

            if (this.CurrentAlert == null)
            {
                return;
            }

            // SetProjectUserFieldNames reads SelectedProject. Selecting the project below does not
            // set it, because cboProject_SelectedIndexChanged is skipped while Loading.
            this.SelectedProject = CurrentAlert.Project;

            this.txtName.Text = this.CurrentAlert.Name;

            // Selects the project row whose ID matches. This must come before the scope radios
            // below, because their handlers fill the batch list from the selected project.
            this.cboProject.SelectedValue = this.CurrentAlert.Project.ID;
            this.SetProjectUserFieldNames();

            // Checking a scope radio raises ApplyTo_CheckedChanged, which is not gated by Loading.
            // That handler enables the combos for the scope and fills the batch list, so the
            // values set after it have items to match.
            switch (this.CurrentAlert.Type)
            {
                case IxreRio.BO.AlertType.Project:
                    this.radProject.Checked = true;
                    break;

                case IxreRio.BO.AlertType.Batch:
                    this.radBatch.Checked = true;
                    // On a DropDownList combo, setting Text selects the batch item with that exact
                    // text, if one exists.
                    this.cboBatch.Text = this.CurrentAlert.BatchNumber;
                    break;
                    
                case IxreRio.BO.AlertType.Sample:
                    this.radSample.Checked = true;
                    if (!String.IsNullOrEmpty(this.CurrentAlert.BatchNumber))
                    {
                        FillSampleCombo();
                        this.cboBatch.Text = this.CurrentAlert.BatchNumber;
                    }
                    // Selects only if the sample list holds that ID. Otherwise no sample stays
                    // selected.
                    this.cboSample.SelectedValue = this.CurrentAlert.SampleID;
                    break;
            }

            // A non-null Date marks a fixed-date alert. Otherwise the alert is relative to a
            // sample date field.
            if (this.CurrentAlert.Date != null)
            {
                this.radDate.Checked = true;
                this.dtpDate.Value = (DateTime)this.CurrentAlert.Date;
            }
            else
            {
                // Zero intervals is how Save stores "on the date field". nudIntervals has a
                // minimum of 1, so an "after" alert never saves as zero.
                if (this.CurrentAlert.Intervals == 0)
                {
                    this.radRangeOn.Checked = true;
                }
                else
                {
                    this.radRangeAfter.Checked = true;
                    this.nudIntervals.Value = this.CurrentAlert.Intervals;
                    // The stored enum name must match an IntervalID in FillIntervalCombo ("Day",
                    // "Month" or "Year").
                    this.cboInterval.SelectedValue = this.CurrentAlert.IntervalType.ToString();
                }

                // At most one of these comparisons is true. For example, a DateFieldID of User20
                // checks only radUF20, and the radio group unchecks the other two.
                this.radIntroDate.Checked = (this.CurrentAlert.DateFieldID == IxreRio.BO.AlertDateField.IntroDateTime);
                this.radUF19.Checked = (this.CurrentAlert.DateFieldID == IxreRio.BO.AlertDateField.User19);
                this.radUF20.Checked = (this.CurrentAlert.DateFieldID == IxreRio.BO.AlertDateField.User20);
            }
            
            // When radBatch or radSample was checked above, FillBatchCombo left Loading false, so
            // later assignments may already have marked the form changed. This clears the flag and
            // hides the warning. When Loading is still true, the setter ignores it and the flag
            // stays false.
            this.DataChanged = false;
        }

        /// <summary>
        /// Tracks unsaved edits. Setting it shows or hides the warning label and re-evaluates the
        /// Save button.
        /// </summary>
        private bool DataChanged
        {
            get { return _dataChanged; }
            set
            {
                if (!Loading)
                {
                    _dataChanged = value;
                    this.lblDataChanged.Visible = _dataChanged;
                    this.EnableSave();
                }
            }
        }
        private bool _dataChanged;

        /// <summary>
        /// Binds the current user's projects. Changing DataSource and index raises
        /// cboProject_SelectedIndexChanged, which does nothing here because Load has Loading set.
        /// </summary>
        private void FillProjectCombo()
        {
            this.cboProject.DataSource = IxreRio.BL.ProjectManager.GetList(IxreRio.BO.Config.CurrentUser.ID, null);
            this.cboProject.DisplayMember = "Name";
            this.cboProject.ValueMember = "ID";
            // Leaves no project chosen, so EnableSave keeps Save disabled until one is picked.
            this.cboProject.SelectedIndex = -1;
        }

        private void FillIntervalCombo()
        {
            // Each display text is looked up by key and comes with an English default text.
            string dayIntervalName = Translator.GetString("DAYS_AFTER", "day(s) after");
            string monthIntervalName = Translator.GetString("MONTHS_AFTER", "month(s) after");
            string yearIntervalName = Translator.GetString("YEARS_AFTER", "year(s) after");
            // IntervalID is the value Save switches on and LoadAlert selects by, so these three
            // strings must stay in step with both.
            var intervals = new[]
                               {
                                   new {IntervalID = "Day", DisplayName = dayIntervalName},
                                   new {IntervalID = "Month", DisplayName = monthIntervalName},
                                   new {IntervalID = "Year", DisplayName = yearIntervalName}
                               };
            this.cboInterval.DataSource = intervals;
            this.cboInterval.DisplayMember = "DisplayName";
            this.cboInterval.ValueMember = "IntervalID";
            // Index 0 makes "Day" the default unit.
            this.cboInterval.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebinds the batch list for the selected project, or empties it when none is selected. It
        /// runs whatever the scope, so in project mode it can fill a disabled list, which
        /// EnableSave ignores.
        /// </summary>
        private void FillBatchCombo()
        {
            if (this.cboProject.SelectedIndex != -1)
            {
                int projectID = (int)this.cboProject.SelectedValue;
                // Rebinding raises cboBatch_SelectedIndexChanged. With Loading true,
                // FillSampleCombo clears instead of querying for each interim index.
                this.Loading = true;
                // In single-sample mode the list starts with "(Any)", meaning samples from every
                // batch. In batch mode no such entry exists.
                string firstValue = radSample.Checked ? Translator.GetString("ANY_BRACKETS", "(Any)") : null;
                // firstValue, when not null, is passed for the list to start with. For example, in
                // sample mode the first item is "(Any)" and index 0 selects it.
                this.cboBatch.DataSource = BL.ProjectManager.GetBatchNumbers(projectID, firstValue);
                this.cboBatch.SelectedIndex = -1;
                // This always leaves Loading false on return, whatever its value on entry.
                this.Loading = false;
                // Runs after Loading is cleared so the index change refills the sample list. In
                // sample mode index 0 is "(Any)".
                this.cboBatch.SelectedIndex = radSample.Checked ? 0 : -1;
            }
            else
            {
                this.ClearBatchCombo();
            }
        }

        /// <summary>
        /// Binds the samples of the selected project, narrowed to the batch shown in cboBatch.
        /// While Loading is set or no project is chosen, it empties the list instead.
        /// </summary>
        private void FillSampleCombo()
        {
            if (!Loading && this.cboProject.SelectedIndex != -1)
            {
                int projectID = (int)this.cboProject.SelectedValue;
                // "(Any)" becomes an empty batch number. The key and default text must match
                // FillBatchCombo, or the literal "(Any)" is sent as a batch number.
                string batchnumber = (String.Equals(cboBatch.Text, Translator.GetString("ANY_BRACKETS", "(Any)"))) ? String.Empty : this.cboBatch.Text;
                this.cboSample.DataSource = BL.SampleManager.GetAlertSamples(batchnumber, projectID);
                this.cboSample.DisplayMember = "Number";
                this.cboSample.ValueMember = "ID";
                // No sample is preselected, so EnableSave keeps Save disabled in sample mode until
                // the user picks one.
                this.cboSample.SelectedIndex = -1;
            }
            else
            {
                this.ClearSampleCombo();
            }
        }

        /// <summary>
        /// Only ApplyTo_CheckedChanged calls this, and always with true. The project combo
        /// therefore stays disabled until a scope is chosen.
        /// </summary>
        private void EnableProjectCombo(bool state)
        {
            this.cboProject.Enabled = state;
            this.lblApplyToProject.Enabled = state;
            this.lblMandProject.Visible = state;
        }

        /// <summary>
        /// Empties the batch list. Setting SelectedIndex to -1 may raise
        /// cboBatch_SelectedIndexChanged, which then goes through DataEdited.
        /// </summary>
        private void ClearBatchCombo()
        {
            // Items cannot be changed while a DataSource is bound, so the source is removed before
            // Clear.
            this.cboBatch.DataSource = null;
            this.cboBatch.Items.Clear();
            this.cboBatch.SelectedIndex = -1;
        }

        private void EnableBatchCombo(bool state)
        {
            this.cboBatch.Enabled = state;
            this.lblApplyToBatch.Enabled = state;
            // The star shows only in batch mode. In sample mode the batch acts as a filter with
            // "(Any)" available.
            this.lblMandBatch.Visible = state && this.radBatch.Checked;
        }

        /// <summary>
        /// Empties the sample list and drops its display and value bindings, so SelectedValue
        /// becomes meaningless until FillSampleCombo binds again.
        /// </summary>
        private void ClearSampleCombo()
        {
            this.cboSample.DataSource = null;
            this.cboSample.DisplayMember = null;
            this.cboSample.ValueMember = null;
            this.cboSample.Items.Clear();
            this.cboSample.SelectedIndex = -1;
        }

        private void EnableSampleCombo(bool state)
        {
            this.cboSample.Enabled = state;
            this.lblApplyToSample.Enabled = state;
            this.lblMandSample.Visible = state;
        }

        /// <summary>
        /// Save is enabled only when every check passes. For example, with name "Weekly", radBatch
        /// checked, a project chosen and batch index -1, the batch check disables it.
        /// </summary>
        private void EnableSave()
        {
            bool enable = true;
            // A name made only of spaces counts as empty.
            if (String.IsNullOrEmpty(txtName.Text.Trim()))
            {
                enable = false;
            }
            if (!this.radProject.Checked & !this.radBatch.Checked & !this.radSample.Checked)
            {
                enable = false;
            }
            // Disabled combos are not required, so project-wide alerts need no batch or sample.
            if (this.cboProject.Enabled && this.cboProject.SelectedIndex == -1)
            {
                enable = false;
            }
            if (this.cboBatch.Enabled && this.cboBatch.SelectedIndex == -1)
            {
                enable = false;
            }
            if (this.cboSample.Enabled && this.cboSample.SelectedIndex == -1)
            {
                enable = false;
            }
            this.cmdOK.Enabled = enable;
        }

        /// <summary>
        /// Builds the alert from the controls and stores it. EnableSave has already made sure a
        /// scope, a project and, where enabled, a batch and a sample are chosen, so the
        /// SelectedValue casts below have values.
        /// </summary>
        private bool Save()
        {
            if (this.Mode == BO.AlertEditMode.Add)
            {
                this.CurrentAlert = new IxreRio.BO.Alert();
            }
            else
            {
                // In Edit mode the alert is reloaded, so fields not assigned below keep their
                // stored values.
                this.CurrentAlert = IxreRio.BL.AlertManager.GetSingle(this.CurrentAlert.ID);
            }
            this.CurrentAlert.Name = this.txtName.Text;
            // EnableSave requires one checked scope radio, and the radio group allows only one.
            // Type is therefore set exactly once among these three ifs.
            if (this.radProject.Checked)
            {
                this.CurrentAlert.Type = IxreRio.BO.AlertType.Project;
            }
            // The project is always stored, whatever scope is chosen.
            this.CurrentAlert.ProjectID = (int)this.cboProject.SelectedValue;
            if (this.radBatch.Checked)
            {
                this.CurrentAlert.Type = IxreRio.BO.AlertType.Batch;
                this.CurrentAlert.BatchNumber = cboBatch.Text;
            }
            if (this.radSample.Checked)
            {
                this.CurrentAlert.Type = IxreRio.BO.AlertType.Sample;
                // The translated "(Any)" text is stored as the literal "(Any)", so the stored
                // batch number does not depend on the culture the alert was saved in.
                this.CurrentAlert.BatchNumber = (String.Equals(cboBatch.Text, Translator.GetString("ANY_BRACKETS", "(Any)"))) ? "(Any)" : cboBatch.Text;
                this.CurrentAlert.SampleID = (int)this.cboSample.SelectedValue;
            }

            if (this.radDate.Checked)
            {
                // A fixed date clears the interval type and date field, so the alert no longer
                // refers to a sample field.
                this.CurrentAlert.Date = this.dtpDate.Value;
                this.CurrentAlert.IntervalType = IxreRio.BO.AlertIntervalType.None;
                this.CurrentAlert.DateFieldID = IxreRio.BO.AlertDateField.None;
            }
            else
            {
                this.CurrentAlert.Date = null;

                if (this.radRangeOn.Checked)
                {
                    // "On the date field" is stored as Day with 0 intervals. LoadAlert relies on
                    // Intervals being 0 to tell it apart from "after".
                    this.CurrentAlert.IntervalType = IxreRio.BO.AlertIntervalType.Day;
                    this.CurrentAlert.Intervals = 0;
                }
                else
                {
                    // These strings are the IntervalID values set in FillIntervalCombo.
                    switch (this.cboInterval.SelectedValue.ToString())
                    {
                        case "Day":
                            this.CurrentAlert.IntervalType = IxreRio.BO.AlertIntervalType.Day;
                            break;
                        case "Month":
                            this.CurrentAlert.IntervalType = IxreRio.BO.AlertIntervalType.Month;
                            break;
                        case "Year":
                            this.CurrentAlert.IntervalType = IxreRio.BO.AlertIntervalType.Year;
                            break;
                    }
                    // NumericUpDown holds a decimal. Its minimum of 1 means an "after" alert is
                    // never 0. For example, 3 with "Month" stores Intervals 3 and IntervalType
                    // Month.
                    this.CurrentAlert.Intervals = (int)this.nudIntervals.Value;
                }

                // radIntroDate starts checked and SetProjectUserFieldNames moves the choice back
                // to it when a user field is hidden, so one of these three normally applies.
                if (this.radIntroDate.Checked)
                {
                    this.CurrentAlert.DateFieldID = IxreRio.BO.AlertDateField.IntroDateTime;
                }
                if (this.radUF19.Checked)
                {
                    this.CurrentAlert.DateFieldID = IxreRio.BO.AlertDateField.User19;
                }
                if (this.radUF20.Checked)
                {
                    this.CurrentAlert.DateFieldID = IxreRio.BO.AlertDateField.User20;
                }

            }

            // Only a positive result counts as saved. Otherwise the dialog stays open with the
            // entries kept.
            return (IxreRio.BL.AlertManager.Save(this.CurrentAlert) > 0);
        }

        #endregion
        #region Form Event Handling

        /// <summary>
        /// Save only runs once EnableSave has allowed cmdOK. On success, CurrentAlert holds the
        /// alert just stored, for the caller to read after ShowDialog returns OK.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without storing anything, whether or not DataChanged is set.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Shared handler wired to the name box, interval number and unit, date picker and date
        /// field radios, and called by the other handlers. It only ever sets the flag to true; only
        /// LoadAlert sets it back.
        /// </summary>
        private void DataEdited(object sender, System.EventArgs e)
        {
            if (!this.Loading)
            {
                DataChanged = true;
            }
        }

        #endregion

        #region Controls Event Handling

        private void ApplyTo_CheckedChanged(object sender, EventArgs e)
        {
            // Handles both the button being unchecked and the one being checked. Only the newly
            // checked one is acted on, so the work runs once per switch.
            var rad = (RadioButton)sender;
            if (!rad.Checked)
            {
                return;
            }

            // Every scope needs a project, so the project combo is enabled whichever radio was
            // checked.
            EnableProjectCombo(true);

            // Matches on control names, so renaming a radio button silently skips its branch.
            switch (rad.Name)
            {
                case "radProject":
                    ClearBatchCombo();
                    EnableBatchCombo(false);
                    ClearSampleCombo();
                    EnableSampleCombo(false);
                    break;
                case "radBatch":
                    FillBatchCombo();
                    EnableBatchCombo(true);
                    ClearSampleCombo();
                    EnableSampleCombo(false);
                    break;
                case "radSample":
                    // FillBatchCombo selects "(Any)", which already loads samples through
                    // cboBatch_SelectedIndexChanged. The explicit call below covers a project with
                    // no batch list.
                    FillBatchCombo();
                    FillSampleCombo();
                    EnableBatchCombo(true);
                    EnableSampleCombo(true);
                    break;
            }

            this.DataEdited(sender, e);
        }

        /// <summary>
        /// The user changed the project. The batch list, and in sample mode through it the sample
        /// list, is rebuilt for the new project, and the user field radios are relabelled.
        /// </summary>
        private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.Loading)
            {
                // Called even when no project is selected, so the batch list is cleared.
                this.FillBatchCombo();
                if (this.cboProject.SelectedIndex != -1)
                {
                    int projectID = (int)this.cboProject.SelectedValue;
                    // Fetches the project by ID so that its user field names and in-use flags are
                    // available to SetProjectUserFieldNames.
                    this.SelectedProject = IxreRio.BL.ProjectManager.GetSingle(projectID);
                    this.SetProjectUserFieldNames();
                }
                this.DataEdited(sender, e);
            }
        }
		
        /// <summary>
        /// Relabels radUF19 and radUF20 with the project's names for user fields 19 and 20 and
        /// shows only the ones in use. If the current choice becomes hidden, the choice falls back
        /// to the introduction date.
        /// </summary>
        private void SetProjectUserFieldNames()
        {
            // UserFields is zero-based, so indexes 18 and 19 are user fields 19 and 20. The
            // project needs at least 20 user fields.
            this.radUF19.Text = SelectedProject.UserFields[18].DisplayName;
            this.radUF20.Text = SelectedProject.UserFields[19].DisplayName;

            // if UF20 is in use but UF19 is not, send UF20 radio button to the top (leaving gap where UF19 radio button would be)
            if (SelectedProject.UserFields[19].UserFieldInUse && !SelectedProject.UserFields[18].UserFieldInUse)
            {
                this.radUF20.Top = radUF19.Top;
            }

            this.radUF19.Visible = SelectedProject.UserFields[18].UserFieldInUse;
            this.radUF20.Visible = SelectedProject.UserFields[19].UserFieldInUse;

            // a field the project does not use cannot stay selected
            if ((radUF19.Checked && !SelectedProject.UserFields[18].UserFieldInUse) || (radUF20.Checked && !SelectedProject.UserFields[19].UserFieldInUse))
            {
                radIntroDate.Checked = true;
            }

            // if no user fields are in use, automatically select the introduction date radio button
            if (!radUF19.Visible && !radUF20.Visible)
            {
                radIntroDate.Checked = true;
            }
        }

        /// <summary>
        /// In sample mode each batch choice reloads the samples. For example, choosing "(Any)"
        /// lists samples from the whole project.
        /// </summary>
        private void cboBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.radSample.Checked)
            {
                this.FillSampleCombo();
            }
            this.DataEdited(sender, e);
        }

        /// <summary>
        /// Only marks the form as changed. EnableSave, reached through DataChanged, then sees
        /// whether a sample is selected.
        /// </summary>
        private void cboSample_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataEdited(sender, e);
        }

        private void AlertDate_Changed(object sender, EventArgs e)
        {
            // This handler fires for every radio in the group, both checked and unchecked, so
            // state is derived from all of them rather than from the sender.
            this.nudIntervals.Enabled = this.radRangeAfter.Checked;
            this.cboInterval.Enabled = this.radRangeAfter.Checked;
            // The date-field choice applies to both "on" and "after", but not to a fixed date.
            this.gbDateField.Enabled = this.radRangeAfter.Checked || this.radRangeOn.Checked;
            this.dtpDate.Enabled = this.radDate.Checked;
            if (this.radRangeAfter.Checked)
            {
                // Shows the value again after the load step blanked the text.
                this.nudIntervals.Text = this.nudIntervals.Value.ToString();
                // Puts the cursor in the number box so the count can be typed straight after
                // choosing "after".
                this.nudIntervals.Focus();
            }
            else
            {
                this.nudIntervals.Text = null;
            }
            this.DataEdited(sender, e);
        }

        #endregion

        #region Form Designer

        /// <summary>
        /// Disposes the components container when one exists, then lets Form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The scope radios go to
        /// ApplyTo_CheckedChanged, the date radios to AlertDate_Changed, the combos to their own
        /// handlers, and the other inputs to DataEdited. radDate and radIntroDate start checked.
        /// The combos, user field radios, required-field stars and Save start disabled or hidden.
        /// nudIntervals starts at its minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gbDates = new System.Windows.Forms.GroupBox();
            this.radRangeOn = new System.Windows.Forms.RadioButton();
            this.nudIntervals = new System.Windows.Forms.NumericUpDown();
            this.cboInterval = new System.Windows.Forms.ComboBox();
            this.radDate = new System.Windows.Forms.RadioButton();
            this.radRangeAfter = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.gbDateField = new System.Windows.Forms.GroupBox();
            this.radIntroDate = new System.Windows.Forms.RadioButton();
            this.radUF20 = new System.Windows.Forms.RadioButton();
            this.radUF19 = new System.Windows.Forms.RadioButton();
            this.gbApplyTo = new System.Windows.Forms.GroupBox();
            this.lblMandBatch = new System.Windows.Forms.Label();
            this.lblMandSample = new System.Windows.Forms.Label();
            this.lblMandProject = new System.Windows.Forms.Label();
            this.cboProject = new System.Windows.Forms.ComboBox();
            this.lblApplyToBatch = new System.Windows.Forms.Label();
            this.radBatch = new System.Windows.Forms.RadioButton();
            this.cboBatch = new System.Windows.Forms.ComboBox();
            this.radProject = new System.Windows.Forms.RadioButton();
            this.cboSample = new System.Windows.Forms.ComboBox();
            this.radSample = new System.Windows.Forms.RadioButton();
            this.lblApplyToSample = new System.Windows.Forms.Label();
            this.lblApplyToProject = new System.Windows.Forms.Label();
            this.lblDataChanged = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblAlertName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblMandName = new System.Windows.Forms.Label();
            this.gbDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervals)).BeginInit();
            this.gbDateField.SuspendLayout();
            this.gbApplyTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(625, 33);
            this.lblTitle.TabIndex = 202;
            this.lblTitle.Text = "Add New Alert";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Location = new System.Drawing.Point(492, 397);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(122, 26);
            this.cmdCancel.TabIndex = 220;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gbDates
            // 
            this.gbDates.Controls.Add(this.radRangeOn);
            this.gbDates.Controls.Add(this.nudIntervals);
            this.gbDates.Controls.Add(this.cboInterval);
            this.gbDates.Controls.Add(this.radDate);
            this.gbDates.Controls.Add(this.radRangeAfter);
            this.gbDates.Controls.Add(this.dtpDate);
            this.gbDates.Controls.Add(this.gbDateField);
            this.gbDates.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDates.Location = new System.Drawing.Point(363, 92);
            this.gbDates.Name = "gbDates";
            this.gbDates.Size = new System.Drawing.Size(251, 269);
            this.gbDates.TabIndex = 80;
            this.gbDates.TabStop = false;
            this.gbDates.Text = "Show the alert:";
            // 
            // radRangeOn
            // 
            this.radRangeOn.AutoSize = true;
            this.radRangeOn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radRangeOn.Location = new System.Drawing.Point(9, 77);
            this.radRangeOn.Name = "radRangeOn";
            this.radRangeOn.Size = new System.Drawing.Size(41, 17);
            this.radRangeOn.TabIndex = 171;
            this.radRangeOn.Text = "On";
            this.radRangeOn.UseVisualStyleBackColor = true;
            this.radRangeOn.CheckedChanged += new System.EventHandler(this.AlertDate_Changed);
            // 
            // nudIntervals
            // 
            this.nudIntervals.Enabled = false;
            this.nudIntervals.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudIntervals.Location = new System.Drawing.Point(28, 109);
            this.nudIntervals.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIntervals.Name = "nudIntervals";
            this.nudIntervals.Size = new System.Drawing.Size(54, 22);
            this.nudIntervals.TabIndex = 150;
            this.nudIntervals.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudIntervals.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIntervals.ValueChanged += new System.EventHandler(this.DataEdited);
            // 
            // cboInterval
            // 
            this.cboInterval.DisplayMember = "Name";
            this.cboInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterval.Enabled = false;
            this.cboInterval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboInterval.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInterval.FormattingEnabled = true;
            this.cboInterval.Location = new System.Drawing.Point(88, 110);
            this.cboInterval.Name = "cboInterval";
            this.cboInterval.Size = new System.Drawing.Size(146, 21);
            this.cboInterval.TabIndex = 160;
            this.cboInterval.ValueMember = "ID";
            this.cboInterval.SelectedIndexChanged += new System.EventHandler(this.DataEdited);
            // 
            // radDate
            // 
            this.radDate.AutoSize = true;
            this.radDate.Checked = true;
            this.radDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDate.Location = new System.Drawing.Point(9, 18);
            this.radDate.Name = "radDate";
            this.radDate.Size = new System.Drawing.Size(89, 17);
            this.radDate.TabIndex = 130;
            this.radDate.TabStop = true;
            this.radDate.Text = "On this date";
            this.radDate.UseVisualStyleBackColor = true;
            this.radDate.CheckedChanged += new System.EventHandler(this.AlertDate_Changed);
            // 
            // radRangeAfter
            // 
            this.radRangeAfter.AutoSize = true;
            this.radRangeAfter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radRangeAfter.Location = new System.Drawing.Point(9, 113);
            this.radRangeAfter.Name = "radRangeAfter";
            this.radRangeAfter.Size = new System.Drawing.Size(14, 13);
            this.radRangeAfter.TabIndex = 150;
            this.radRangeAfter.UseVisualStyleBackColor = true;
            this.radRangeAfter.CheckedChanged += new System.EventHandler(this.AlertDate_Changed);
            // 
            // dtpDate
            // 
            this.dtpDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(9, 41);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(120, 22);
            this.dtpDate.TabIndex = 140;
            this.dtpDate.ValueChanged += new System.EventHandler(this.DataEdited);
            // 
            // gbDateField
            // 
            this.gbDateField.BackColor = System.Drawing.Color.Transparent;
            this.gbDateField.Controls.Add(this.radIntroDate);
            this.gbDateField.Controls.Add(this.radUF20);
            this.gbDateField.Controls.Add(this.radUF19);
            this.gbDateField.Enabled = false;
            this.gbDateField.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDateField.Location = new System.Drawing.Point(28, 138);
            this.gbDateField.Name = "gbDateField";
            this.gbDateField.Size = new System.Drawing.Size(206, 114);
            this.gbDateField.TabIndex = 170;
            this.gbDateField.TabStop = false;
            this.gbDateField.Text = "the sample\'s";
            // 
            // radIntroDate
            // 
            this.radIntroDate.AutoSize = true;
            this.radIntroDate.Checked = true;
            this.radIntroDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radIntroDate.Location = new System.Drawing.Point(11, 21);
            this.radIntroDate.Name = "radIntroDate";
            this.radIntroDate.Size = new System.Drawing.Size(116, 17);
            this.radIntroDate.TabIndex = 180;
            this.radIntroDate.TabStop = true;
            this.radIntroDate.Text = "Introduction date";
            this.radIntroDate.UseVisualStyleBackColor = true;
            this.radIntroDate.CheckedChanged += new System.EventHandler(this.DataEdited);
            // 
            // radUF20
            // 
            this.radUF20.AutoSize = true;
            this.radUF20.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radUF20.Location = new System.Drawing.Point(11, 77);
            this.radUF20.Name = "radUF20";
            this.radUF20.Size = new System.Drawing.Size(89, 17);
            this.radUF20.TabIndex = 200;
            this.radUF20.Text = "User field 20";
            this.radUF20.UseVisualStyleBackColor = true;
            this.radUF20.Visible = false;
            this.radUF20.CheckedChanged += new System.EventHandler(this.DataEdited);
            // 
            // radUF19
            // 
            this.radUF19.AutoSize = true;
            this.radUF19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radUF19.Location = new System.Drawing.Point(11, 49);
            this.radUF19.Name = "radUF19";
            this.radUF19.Size = new System.Drawing.Size(89, 17);
            this.radUF19.TabIndex = 190;
            this.radUF19.Text = "User field 19";
            this.radUF19.UseVisualStyleBackColor = true;
            this.radUF19.Visible = false;
            this.radUF19.CheckedChanged += new System.EventHandler(this.DataEdited);
            // 
            // gbApplyTo
            // 
            this.gbApplyTo.Controls.Add(this.lblMandBatch);
            this.gbApplyTo.Controls.Add(this.lblMandSample);
            this.gbApplyTo.Controls.Add(this.lblMandProject);
            this.gbApplyTo.Controls.Add(this.cboProject);
            this.gbApplyTo.Controls.Add(this.lblApplyToBatch);
            this.gbApplyTo.Controls.Add(this.radBatch);
            this.gbApplyTo.Controls.Add(this.cboBatch);
            this.gbApplyTo.Controls.Add(this.radProject);
            this.gbApplyTo.Controls.Add(this.cboSample);
            this.gbApplyTo.Controls.Add(this.radSample);
            this.gbApplyTo.Controls.Add(this.lblApplyToSample);
            this.gbApplyTo.Controls.Add(this.lblApplyToProject);
            this.gbApplyTo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbApplyTo.Location = new System.Drawing.Point(12, 92);
            this.gbApplyTo.Name = "gbApplyTo";
            this.gbApplyTo.Size = new System.Drawing.Size(335, 269);
            this.gbApplyTo.TabIndex = 5;
            this.gbApplyTo.TabStop = false;
            this.gbApplyTo.Text = "Apply the alert to:";
            // 
            // lblMandBatch
            // 
            this.lblMandBatch.AutoSize = true;
            this.lblMandBatch.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandBatch.ForeColor = System.Drawing.Color.Red;
            this.lblMandBatch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandBatch.Location = new System.Drawing.Point(312, 174);
            this.lblMandBatch.Name = "lblMandBatch";
            this.lblMandBatch.Size = new System.Drawing.Size(17, 21);
            this.lblMandBatch.TabIndex = 212;
            this.lblMandBatch.Text = "*";
            this.lblMandBatch.Visible = false;
            // 
            // lblMandSample
            // 
            this.lblMandSample.AutoSize = true;
            this.lblMandSample.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandSample.ForeColor = System.Drawing.Color.Red;
            this.lblMandSample.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandSample.Location = new System.Drawing.Point(312, 228);
            this.lblMandSample.Name = "lblMandSample";
            this.lblMandSample.Size = new System.Drawing.Size(17, 21);
            this.lblMandSample.TabIndex = 211;
            this.lblMandSample.Text = "*";
            this.lblMandSample.Visible = false;
            // 
            // lblMandProject
            // 
            this.lblMandProject.AutoSize = true;
            this.lblMandProject.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandProject.ForeColor = System.Drawing.Color.Red;
            this.lblMandProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandProject.Location = new System.Drawing.Point(312, 124);
            this.lblMandProject.Name = "lblMandProject";
            this.lblMandProject.Size = new System.Drawing.Size(17, 21);
            this.lblMandProject.TabIndex = 210;
            this.lblMandProject.Text = "*";
            this.lblMandProject.Visible = false;
            // 
            // cboProject
            // 
            this.cboProject.DisplayMember = "Name";
            this.cboProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProject.Enabled = false;
            this.cboProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboProject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboProject.FormattingEnabled = true;
            this.cboProject.Location = new System.Drawing.Point(15, 127);
            this.cboProject.Name = "cboProject";
            this.cboProject.Size = new System.Drawing.Size(291, 21);
            this.cboProject.TabIndex = 50;
            this.cboProject.ValueMember = "ID";
            this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
            // 
            // lblApplyToBatch
            // 
            this.lblApplyToBatch.AutoSize = true;
            this.lblApplyToBatch.Enabled = false;
            this.lblApplyToBatch.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplyToBatch.Location = new System.Drawing.Point(12, 161);
            this.lblApplyToBatch.Name = "lblApplyToBatch";
            this.lblApplyToBatch.Size = new System.Drawing.Size(79, 13);
            this.lblApplyToBatch.TabIndex = 23;
            this.lblApplyToBatch.Text = "Batch number";
            // 
            // radBatch
            // 
            this.radBatch.AutoSize = true;
            this.radBatch.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBatch.Location = new System.Drawing.Point(15, 48);
            this.radBatch.Name = "radBatch";
            this.radBatch.Size = new System.Drawing.Size(136, 17);
            this.radBatch.TabIndex = 30;
            this.radBatch.Text = "All samples in a batch";
            this.radBatch.UseVisualStyleBackColor = true;
            this.radBatch.CheckedChanged += new System.EventHandler(this.ApplyTo_CheckedChanged);
            // 
            // cboBatch
            // 
            this.cboBatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBatch.Enabled = false;
            this.cboBatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboBatch.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBatch.FormattingEnabled = true;
            this.cboBatch.Location = new System.Drawing.Point(15, 177);
            this.cboBatch.Name = "cboBatch";
            this.cboBatch.Size = new System.Drawing.Size(291, 21);
            this.cboBatch.TabIndex = 60;
            this.cboBatch.SelectedIndexChanged += new System.EventHandler(this.cboBatch_SelectedIndexChanged);
            // 
            // radProject
            // 
            this.radProject.AutoSize = true;
            this.radProject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radProject.Location = new System.Drawing.Point(15, 21);
            this.radProject.Name = "radProject";
            this.radProject.Size = new System.Drawing.Size(143, 17);
            this.radProject.TabIndex = 20;
            this.radProject.Text = "All samples in a project";
            this.radProject.UseVisualStyleBackColor = true;
            this.radProject.CheckedChanged += new System.EventHandler(this.ApplyTo_CheckedChanged);
            // 
            // cboSample
            // 
            this.cboSample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSample.Enabled = false;
            this.cboSample.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboSample.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSample.FormattingEnabled = true;
            this.cboSample.Location = new System.Drawing.Point(15, 231);
            this.cboSample.Name = "cboSample";
            this.cboSample.Size = new System.Drawing.Size(291, 21);
            this.cboSample.TabIndex = 70;
            this.cboSample.SelectedIndexChanged += new System.EventHandler(this.cboSample_SelectedIndexChanged);
            // 
            // radSample
            // 
            this.radSample.AutoSize = true;
            this.radSample.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radSample.Location = new System.Drawing.Point(15, 77);
            this.radSample.Name = "radSample";
            this.radSample.Size = new System.Drawing.Size(105, 17);
            this.radSample.TabIndex = 40;
            this.radSample.Text = "A single sample";
            this.radSample.UseVisualStyleBackColor = true;
            this.radSample.CheckedChanged += new System.EventHandler(this.ApplyTo_CheckedChanged);
            // 
            // lblApplyToSample
            // 
            this.lblApplyToSample.AutoSize = true;
            this.lblApplyToSample.Enabled = false;
            this.lblApplyToSample.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplyToSample.Location = new System.Drawing.Point(12, 215);
            this.lblApplyToSample.Name = "lblApplyToSample";
            this.lblApplyToSample.Size = new System.Drawing.Size(87, 13);
            this.lblApplyToSample.TabIndex = 22;
            this.lblApplyToSample.Text = "Sample number";
            // 
            // lblApplyToProject
            // 
            this.lblApplyToProject.AutoSize = true;
            this.lblApplyToProject.Enabled = false;
            this.lblApplyToProject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplyToProject.Location = new System.Drawing.Point(12, 109);
            this.lblApplyToProject.Name = "lblApplyToProject";
            this.lblApplyToProject.Size = new System.Drawing.Size(42, 13);
            this.lblApplyToProject.TabIndex = 21;
            this.lblApplyToProject.Text = "Project";
            // 
            // lblDataChanged
            // 
            this.lblDataChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDataChanged.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDataChanged.ForeColor = System.Drawing.Color.Red;
            this.lblDataChanged.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDataChanged.Location = new System.Drawing.Point(12, 372);
            this.lblDataChanged.Name = "lblDataChanged";
            this.lblDataChanged.Size = new System.Drawing.Size(602, 22);
            this.lblDataChanged.TabIndex = 208;
            this.lblDataChanged.Text = "Data has changed, click Save to save the changes.";
            this.lblDataChanged.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataChanged.Visible = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Enabled = false;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Location = new System.Drawing.Point(364, 397);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(122, 26);
            this.cmdOK.TabIndex = 210;
            this.cmdOK.Text = "Save";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lblAlertName
            // 
            this.lblAlertName.AutoSize = true;
            this.lblAlertName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlertName.Location = new System.Drawing.Point(9, 43);
            this.lblAlertName.Name = "lblAlertName";
            this.lblAlertName.Size = new System.Drawing.Size(62, 13);
            this.lblAlertName.TabIndex = 24;
            this.lblAlertName.Text = "Alert name";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(12, 59);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(322, 22);
            this.txtName.TabIndex = 10;
            this.txtName.TextChanged += new System.EventHandler(this.DataEdited);
            // 
            // lblMandName
            // 
            this.lblMandName.AutoSize = true;
            this.lblMandName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandName.ForeColor = System.Drawing.Color.Red;
            this.lblMandName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandName.Location = new System.Drawing.Point(340, 56);
            this.lblMandName.Name = "lblMandName";
            this.lblMandName.Size = new System.Drawing.Size(17, 21);
            this.lblMandName.TabIndex = 209;
            this.lblMandName.Text = "*";
            // 
            // frmAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 435);
            this.Controls.Add(this.lblMandName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblAlertName);
            this.Controls.Add(this.lblDataChanged);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.gbDates);
            this.Controls.Add(this.gbApplyTo);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAlert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAlert";
            this.Load += new System.EventHandler(this.frmAlert_Load);
            this.gbDates.ResumeLayout(false);
            this.gbDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervals)).EndInit();
            this.gbDateField.ResumeLayout(false);
            this.gbDateField.PerformLayout();
            this.gbApplyTo.ResumeLayout(false);
            this.gbApplyTo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Never assigned in this class, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.GroupBox gbDates;
        internal System.Windows.Forms.RadioButton radDate;
        internal System.Windows.Forms.RadioButton radRangeAfter;
        internal System.Windows.Forms.DateTimePicker dtpDate;
        internal System.Windows.Forms.GroupBox gbDateField;
        internal System.Windows.Forms.RadioButton radIntroDate;
        internal System.Windows.Forms.RadioButton radUF19;
        internal System.Windows.Forms.RadioButton radUF20;
        internal System.Windows.Forms.GroupBox gbApplyTo;
        internal System.Windows.Forms.ComboBox cboProject;
        internal System.Windows.Forms.Label lblApplyToBatch;
        internal System.Windows.Forms.RadioButton radBatch;
        internal System.Windows.Forms.ComboBox cboBatch;
        internal System.Windows.Forms.RadioButton radProject;
        internal System.Windows.Forms.ComboBox cboSample;
        internal System.Windows.Forms.RadioButton radSample;
        internal System.Windows.Forms.Label lblApplyToSample;
        internal System.Windows.Forms.Label lblApplyToProject;
        private System.Windows.Forms.Label lblDataChanged;
        internal System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.ComboBox cboInterval;
        internal System.Windows.Forms.Label lblAlertName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblMandBatch;
        private System.Windows.Forms.Label lblMandSample;
        private System.Windows.Forms.Label lblMandProject;
        private System.Windows.Forms.Label lblMandName;
        private System.Windows.Forms.NumericUpDown nudIntervals;
        internal System.Windows.Forms.RadioButton radRangeOn;

        #endregion

        #endregion
    }
}
