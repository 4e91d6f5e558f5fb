/*
 * A dialog that edits one label element (1D barcode, 2D barcode or text) held in CurrentElement,
 * which must be set along with Mode before the form loads because Load reads CurrentElement.Type
 * without a null check. Load enables only the group box that matches the element type, fills the
 * combos, and then either applies defaults (Add) or copies the element into the controls (Edit),
 * all while Loading is true so those programmatic changes do not count as edits. Nearly every
 * control's change event goes through DataEdited to DataChanged, which drives the Save button, the
 * warning label and the Close/Cancel caption. Save validates, writes the control values back to
 * CurrentElement and persists it through LabelManager.SaveElement. A side panel, revealed by
 * widening the form, lists project user fields that can be assigned to the database field combo.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Dalritro.Samples.RegistryManager;

namespace IxreRio.UI
{
    public partial class frmLabelElement : Form
    {
        #region Constants

        /// <summary>
        /// NORMAL_WIDTH cuts the form off before the user-field panel, whose list starts at x 398
        /// in the designer layout; EXPANDED_WIDTH is wide enough to show the list, which ends at x
        /// 993.
        /// </summary>
        private const Int32 NORMAL_WIDTH = 388;
        private const Int32 EXPANDED_WIDTH = 1021;
        #endregion Constants

        #region Private Variables

        private Boolean mvarDataChanged = false;
        #endregion Private Variables

        public frmLabelElement()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Assignments are ignored while Loading, so control changes made during load leave the
        /// flag, the Save button and the caption as they were. True enables Save, shows the warning
        /// and turns Close into Cancel; false reverses all three.
        /// </summary>
        private Boolean DataChanged
        {
            get { return mvarDataChanged; }
            set
            {
                if (!Loading)
                {
                    mvarDataChanged = value;
                    lblDataChanged.Visible = mvarDataChanged;
                    cmdOK.Enabled = mvarDataChanged;
                    if (mvarDataChanged)
                    {
                        cmdCancel.Text = "Cancel";
                        Gnosis.Globalizer.Translator.TranslateText("CANCEL", cmdCancel);
                    }
                    else
                    {
                        cmdCancel.Text = "Close";
                        Gnosis.Globalizer.Translator.TranslateText("CLOSE", cmdCancel);
                    }
                }
            }
        }

        /// <summary>
        /// Add makes Load apply per-type defaults; Edit makes Load call LoadElement and retitle the
        /// form.
        /// </summary>
        public LabelEditMode Mode { get; set; }

        /// <summary>
        /// True only for the duration of frmLabelElement_Load; DataEdited and
        /// radText_CheckedChanged check it so that filling controls from code is not treated as a
        /// user edit.
        /// </summary>
        private Boolean Loading { get; set; }

        public LabelElementType NewElementType { get; set; }

        public LabelElement CurrentElement { get; set; }

        #endregion Properties

        #region Form Events

        private void frmLabelElement_Load(object sender, EventArgs e)
        {
            Loading = true;

            Forms.Set(this);

            // Adjust form to standard size
            this.Width = NORMAL_WIDTH;

            // Translate runs before the Edit branch below, so the Edit title set there replaces
            // the Add title that Translate applies.
            Translate();
            FillCombos();

            // State of element groupboxes depends on element type selected
            gb1D.Enabled = CurrentElement.Type == LabelElementType.OneDBarcode;
            gb2D.Enabled = CurrentElement.Type == LabelElementType.TwoDBarcode;
            gbText.Enabled = CurrentElement.Type == LabelElementType.Text;
            // Rotation is offered for 1D barcodes and text but not for 2D barcodes.
            gbRotation.Enabled = !(CurrentElement.Type == LabelElementType.TwoDBarcode);

            // Blanking the text of all three spinners leaves the ones that are not used for this
            // element type empty; the branches below set Text together with Value so the spinner
            // in use shows its number again.
            nudBCHeight.Text = null;
            nudDMSize.Text = null;
            nudFontSize.Text = null;

            // Defaults per type: barcode height 10, Datamatrix size 15, text Arial at 10 point.
            // Because cboFont is a drop-down list, setting its Text selects the Arial item only if
            // FillCombos added one; otherwise nothing is selected and ValidateData will ask for a
            // font.
            if (Mode == LabelEditMode.Add)
            {
                // Set defaults by element type
                switch (CurrentElement.Type)
                {
                    case LabelElementType.OneDBarcode:
                        nudBCHeight.Value = 10;
                        nudBCHeight.Text = "10";
                        break;
                    case LabelElementType.TwoDBarcode:
                        nudDMSize.Value = 15;
                        nudDMSize.Text = "15";
                        break;
                    case LabelElementType.Text:
                        cboFont.Text = "Arial";
                        nudFontSize.Value = 10;
                        nudFontSize.Text = "10";
                        break;
                }
            }
            else if (Mode == LabelEditMode.Edit)
            {
                lblTitle.Text = "Edit Label Element";
                lblTitle.Translate("EDIT_LABEL_ELEMENT");
                LoadElement();
            }

            // From here on, DataEdited and radText_CheckedChanged mark the data as changed.
            Loading = false;
        }

        #endregion Form Events

        #region Private Methods
        private void Translate()
        {
            lblTitle.Translate("ADD_LABEL_ELEMENT");

            gb1D.Translate("1D_BARCODE");
            gb2D.Translate("2D_BARCODE");
            lblHeight.Translate("BARCODE_HEIGHT");
            lblDMSize.Translate("DATAMATRIX_SIZE");
            chkShowText.Translate("SHOW_TEXT");
            gbText.Translate("TEXT");
            lblFont.Translate("FONT");
            lblFontSize.Translate("FONT_SIZE");
            gbDataSource.Translate("DATA_SOURCE");
            radText.Translate("FIXED_TEXT");
            radDatabase.Translate("DATABASE_FIELD");
            lblExampleData.Translate("EXAMPLE_DATA");
            gbLocation.Translate("LOCATION");
            gbRotation.Translate("ROTATION");
            lblX.Translate("X");
            lblY.Translate("Y");
            lblDegrees.Translate("DEGREES");

            lblShowUFInfo.Translate("SHOW_PROJECT_USRFLD_DETS");
            lblHideUFInfo.Translate("HIDE_PROJECT_USRFLD_DETS");
            lblUserFieldsDetails.Translate("PROJECT_USRFLD_DETS");
            lblInfo.Translate("SELECT_REQD_PROJECT_UF");
            colProject.Translate("PROJECT");
            colUF.Translate("USRFLDS_IN_USE");
            colUFCaption.Translate("USRFLDS_CAPTION");

            lblDataChanged.Translate("DATA_CHANGED_CLICK_SAVE");
            cmdOK.Translate("SAVE");
            cmdCancel.Translate("CLOSE");
        }

        /// <summary>
        /// Fills the combos on the label elements form.
        /// </summary>
        private void FillCombos()
        {
            // Fonts
            var fonts = System.Drawing.FontFamily.Families.Where(ff => ff.IsStyleAvailable(System.Drawing.FontStyle.Regular));
            // Only families that support the regular style are listed, so every entry can be drawn
            // in regular style.
            foreach (var ff in fonts)
            {
                cboFont.Items.Add(ff.Name);
            }

            // The data field source depends on the label type: the current user's sample fields
            // for sample labels, or three fixed location columns for location labels. For any
            // other label type no source is assigned.
            if (CurrentElement.Label.Type == LabelType.Sample)
            {
                cboDataField.DataSource = SampleFieldManager.GetLabelElementList(Config.CurrentUser.ID);
            }
            else if (CurrentElement.Label.Type == LabelType.Location)
            {
                String idText = Gnosis.Globalizer.Translator.GetString("LOCATION_ID", "Location ID");
                String nameText = Gnosis.Globalizer.Translator.GetString("LOCATION_NAME", "Location Name");
                String longText = Gnosis.Globalizer.Translator.GetString("LONG_LOCATION", "Long Location");

                // The property names ColumnName and DisplayName must match the ValueMember and
                // DisplayMember set below; ColumnName is the value that Save stores in
                // DataFieldName.
                var locs = new[] { new { ColumnName = "locationid", DisplayName = idText }, new { ColumnName = "location", DisplayName = nameText }, new { ColumnName = "longlocation", DisplayName = longText } };

                cboDataField.DataSource = locs;
            }
            cboDataField.ValueMember = "ColumnName";
            cboDataField.DisplayMember = "DisplayName";
            // Binding a source selects its first item, so the selection is cleared here. This way
            // nothing is picked until the user or LoadElement chooses a field, and ValidateData
            // rejects a database source that has none.
            cboDataField.SelectedIndex = -1;

            // Rotations
            var rot = new[] { new { ID = (int)RotationDegrees.Zero, Degrees = 0 }, new { ID = (int)RotationDegrees.Ninety, Degrees = 90 }, new { ID = (int)RotationDegrees.OneEighty, Degrees = 180 }, new { ID = (int)RotationDegrees.TwoSeventy, Degrees = 270 } };

            // ID holds the RotationDegrees value as an int. LoadElement therefore sets
            // SelectedValue as an int, and Save casts it back to the enum.
            cboRotation.DataSource = rot;
            cboRotation.ValueMember = "ID";
            cboRotation.DisplayMember = "Degrees";
            cboRotation.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the list only the first time the panel is shown and keeps it for later shows. Each
        /// row's main text is the SQL column name, placed in a zero-width column so that it is
        /// hidden; AssignUserField uses it as the value for cboDataField.
        /// </summary>
        private void FillUserFieldList()
        {
            if (lvwUFDetails.Items.Count > 0)
                return;

           SampleFieldList sfl = SampleFieldManager.GetProjectUserFieldDetails(Config.CurrentUser.ID);

            lvwUFDetails.Items.Clear();
            lvwUFDetails.BeginUpdate();

            foreach (SampleField sf in sfl)
            {
                ListViewItem item = new ListViewItem(sf.SQLColumnName);
                item.SubItems.Add(sf.ProjectName);
                item.SubItems.Add(sf.ColumnName);
                item.SubItems.Add(sf.DisplayName);

                lvwUFDetails.Items.Add(item);
            }

            lvwUFDetails.EndUpdate();
        }

        /// <summary>
        /// Loads the element.
        /// </summary>
        private void LoadElement()
        {
            // Called by Load in Edit mode and by cmdCancel_Click to undo edits; it copies
            // CurrentElement into the controls.
            if (CurrentElement == null)
            {
                return;
            }

            switch (CurrentElement.Type)
            {
                case LabelElementType.OneDBarcode:
                    // Height must lie within the spinner's Minimum–Maximum range (3–50 here, 15–45
                    // for the Datamatrix size); setting Value outside that range throws.
                    nudBCHeight.Value = (Decimal) CurrentElement.Height;
                    nudBCHeight.Text = CurrentElement.Height.ToString();

                    chkShowText.Checked = CurrentElement.ShowHumanReadable;
                    break;
                case LabelElementType.TwoDBarcode:
                    // For 2D barcodes the element's Height holds the Datamatrix size.
                    nudDMSize.Value = (Decimal)CurrentElement.Height;
                    nudDMSize.Text = CurrentElement.Height.ToString();
                    break;
                case LabelElementType.Text:
                    cboFont.Text = CurrentElement.Font;

                    nudFontSize.Value = CurrentElement.PointSize;
                    nudFontSize.Text = CurrentElement.PointSize.ToString();
                    break;
            }

            if (CurrentElement.DataIsFieldName)
            {
                // Checking this radio button unchecks radText, which fires radText_CheckedChanged.
                // That handler enables the field and example inputs, and because Loading is still
                // true it does not mark the data as changed.
                radDatabase.Checked = true;

                // The value is matched against ColumnName; if no item has that value, the combo
                // stays unselected.
                cboDataField.SelectedValue = CurrentElement.DataFieldName;

                txtExampleData.Text = CurrentElement.Data;
            }
            else
            {
                radText.Checked = true;
                txtFixedData.Text = CurrentElement.Data;
            }

            txtLocLeft.Text = CurrentElement.Left.ToString();
            txtLocTop.Text = CurrentElement.Top.ToString();

            // Cast to int to match the type of the ID values bound in FillCombos.
            cboRotation.SelectedValue = (int)CurrentElement.Rotation;
        }

        /// <summary>
        /// Shared change handler for nearly every input, wired in the designer.
        /// </summary>
        private void DataEdited(object sender, EventArgs e)
        {
            if (!Loading)
                DataChanged = true;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>Boolean True if data is valid, false invalid</returns>
        private Boolean ValidateData()
        {
            // Checks run in a fixed order and stop at the first failure, which shows a message and
            // focuses the offending control. Font is required only for text elements, fixed text
            // only when the fixed text source is chosen, and a field plus example data only when
            // the database source is chosen.
            if (CurrentElement.Type == LabelElementType.Text && cboFont.SelectedIndex == -1)
            {
                Messaging.ShowExclamation("Please select a font.", "Save Label Element", "SELECT_FONT", "SAVE_ELEMENT");
                cboFont.Focus();
                return false;
            }

            if (radText.Checked && String.IsNullOrEmpty(txtFixedData.Text.Trim()))
            {
                Messaging.ShowExclamation("Please enter the fixed data.", "Save Element", "ENTER_FIXED_DATA", "SAVE_ELEMENT");
                txtFixedData.Focus();
                return false;
            }

            if (radDatabase.Checked)
            {
                if (cboDataField.SelectedIndex == -1)
                {
                    Messaging.ShowExclamation("Please select the database field.", "Save Element", "SELECT_DB_FIELD", "SAVE_ELEMENT");
                    cboDataField.Focus();
                    return false;
                }
                if (String.IsNullOrEmpty(txtExampleData.Text.Trim()))
                {
                    Messaging.ShowExclamation("Please enter some example data.", "Save Element", "ENTER_EXAMPLE_DATA", "SAVE_ELEMENT");
                    txtExampleData.Focus();
                    return false;
                }
            }

            // Check numbers are legit
            Int32 num = 0;

            // User may not enter value for left or top ...

            if (!String.IsNullOrEmpty(txtLocLeft.Text.Trim()) && !Int32.TryParse(txtLocLeft.Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentUICulture, out num))
            {
                // X and Y may be left blank, and Save then stores 0. Text that does not parse as
                // an integer in the current UI culture, such as "12a", fails here and names the
                // field by its X or Y caption.
                Messaging.ShowNotValidNumber(lblX.Text);
                txtLocLeft.Focus();
                return false;
            }
            if (!String.IsNullOrEmpty(txtLocTop.Text.Trim()) && !Int32.TryParse(txtLocTop.Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentUICulture, out num))
            {
                Messaging.ShowNotValidNumber(lblY.Text);
                txtLocTop.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        private Boolean Save()
        {
            // Writes back only the properties of the current element type, leaving the others
            // unchanged, and reports success only when LabelManager.SaveElement returns a positive
            // number.
            if (CurrentElement == null)
            {
                return false;
            }

            switch (CurrentElement.Type)
            {
                case LabelElementType.OneDBarcode:
                    CurrentElement.Height = (Double)nudBCHeight.Value;
                    CurrentElement.ShowHumanReadable = chkShowText.Checked;
                    break;
                case LabelElementType.TwoDBarcode:
                    CurrentElement.Height = (Double)nudDMSize.Value;
                    break;
                case LabelElementType.Text:
                    CurrentElement.Font = cboFont.Text;
                    CurrentElement.PointSize = (int)nudFontSize.Value;
                    break;
            }

            CurrentElement.DataIsFieldName = radDatabase.Checked;

            if (CurrentElement.DataIsFieldName)
            {
                 // ValidateData has already required a selected item when the database source is
                 // chosen, so SelectedValue is not null here.
                 CurrentElement.DataFieldName = cboDataField.SelectedValue.ToString();
            }
            else
            {
                CurrentElement.DataFieldName = null;
            }

            // Examples
            CurrentElement.Data = CurrentElement.DataIsFieldName ? txtExampleData.Text.Trim() : txtFixedData.Text.Trim();

            // A blank box gives 0; for example "25" gives 25.
            CurrentElement.Left = String.IsNullOrEmpty(txtLocLeft.Text.Trim()) ? 0 : Convert.ToInt32(txtLocLeft.Text);
            CurrentElement.Top = String.IsNullOrEmpty(txtLocTop.Text.Trim()) ? 0 : Convert.ToInt32(txtLocTop.Text);

            CurrentElement.Rotation = (RotationDegrees)cboRotation.SelectedValue;

            return LabelManager.SaveElement(CurrentElement) > 0;
        }

        /// <summary>
        /// Copies the hidden SQL column name of the first selected row into cboDataField. Its
        /// SelectedIndexChanged event then raises DataEdited, and if no combo item has that value
        /// the selection is left as it was.
        /// </summary>
        private void AssignUserField()
        {
            if (lvwUFDetails.SelectedItems.Count == 0)
                return;

            ListViewItem item = lvwUFDetails.SelectedItems[0];
            cboDataField.SelectedValue = item.Text;
        }

        #endregion Private Methods

        #region Form Element Events

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Save runs only after validation succeeds; if either step fails, the form stays open
            // with its edits.
            if (ValidateData() && Save())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// With no changes, the button closes the form. With changes, the first click discards them
        /// and a second click closes it. In Edit mode, discarding reloads the element; in Add mode,
        /// the entered values remain on screen and only the changed state is cleared.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (!DataChanged)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                // They clicked cancel when changes had been made
                if (Mode != LabelEditMode.Add)
                {
                    // If editing, reload
                    LoadElement();
                }

                // Must come after LoadElement, because reloading changes controls while Loading is
                // false, which sets DataChanged back to true through DataEdited.
                DataChanged = false;
            }
        }

        private void cmdAssignUserField_Click(object sender, EventArgs e)
        {
            AssignUserField();
        }

        /// <summary>
        /// Fires both when this button is checked and when it is unchecked by choosing radDatabase.
        /// It switches the inputs between the fixed text source and the database field source,
        /// clears the text of the source that is switched off, collapses the form and disables the
        /// link that opens the user-field panel while fixed text is chosen.
        /// </summary>
        private void radText_CheckedChanged(object sender, EventArgs e)
        {
            if (radText.Checked)
            {
                cboDataField.SelectedIndex = -1;
                cboDataField.Enabled = false;

                this.Width = NORMAL_WIDTH;
                lblShowUFInfo.Enabled = false;

                lblMandDB.Visible = false;

                lblMandExample.Visible = false;
                txtExampleData.Text = null;
                txtExampleData.Enabled = false;
                lblExampleData.Enabled = false;

                txtFixedData.Enabled = true;
                lblMandText.Visible = true;
                txtFixedData.Focus();
            }
            else
            {
                txtFixedData.Text = null;
                txtFixedData.Enabled = false;
                lblMandText.Visible = false;

                cboDataField.Enabled = true;
                lblShowUFInfo.Enabled = true;
                lblMandDB.Visible = true;

                lblMandExample.Visible = true;
                txtExampleData.Enabled = true;
                lblExampleData.Enabled = true;
            }

            // radText is wired to this handler instead of DataEdited, so the same Loading check is
            // repeated here.
            if (!Loading)
                DataChanged = true;
        }

        private void lblShowUFInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The list is loaded on first demand before the form widens to show it.
            FillUserFieldList();
            this.Width = EXPANDED_WIDTH;
        }

        private void lblHideUFInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Width = NORMAL_WIDTH;
        }

        private void lvwUFDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assign selected is usable only while a row is selected.
            cmdAssignUserField.Enabled = lvwUFDetails.SelectedItems.Count > 0;
        }

        private void lvwUFDetails_DoubleClick(object sender, EventArgs e)
        {
            AssignUserField();
        }

        #endregion Control Events

    }
}
