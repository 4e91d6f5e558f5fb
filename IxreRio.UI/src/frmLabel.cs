/*
 * Dialog that lets the user create, edit or copy a label layout (name, Sample or Location type,
 * default printer, size in millimetres, columns, column gap and print offsets) and store it
 * through LabelManager. On Load it fills the printer and type lists, translates the captions and,
 * for Edit or Duplicate, copies the stored label into the controls while Loading is set, so
 * nothing counts as changed. Every input's change event goes to DataEdited, which sets
 * DataChanged; that setter shows the change notice, relabels the cancel button and re-evaluates
 * EnableSave. cmdOK_Click runs ValidateData and then Save, which reloads or creates the label,
 * applies the form values and stores it with LabelManager.Save or LabelManager.Duplicate. Cancel
 * reverts unsaved edits first and closes only when nothing is changed.
 */
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace IxreRio.UI
{
    /// <summary>
    /// Dialog for adding, editing or duplicating a label layout. Set Mode, and for Edit or
    /// Duplicate a CurrentLabel carrying the ID, before showing it.
    /// </summary>
    public class frmLabel : Form
    {
        /// <summary>
        /// Backing field for DataChanged; read directly by the getter, so it is also what
        /// EnableSave sees.
        /// </summary>
        private bool mvarDataChanged;
        private IContainer components;
        internal ComboBox cboType;
        internal Label lblType;
        internal Label lblName;
        internal Label lblHeight;
        internal Label lblColumns;
        internal Label lblGap;
        internal Label lblOffsetH;
        internal Label lblOffsetV;
        internal TextBox txtName;
        internal TextBox txtColumns;
        internal TextBox txtGap;
        internal TextBox txtOffsetH;
        internal TextBox txtOffsetV;
        internal TextBox txtHeight;
        internal TextBox txtWidth;
        internal Label lblWidth;
        private Label lblTitle;
        internal Button cmdCancel;
        internal Button cmdOK;
        private Label lblMandProject;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label lblDataChanged;
        private Label label7;
        internal ComboBox cboDefaultPrinter;
        internal Label lblDefaultPrinter;

        public LabelEditMode Mode { get; set; }

        /// <summary>
        /// True only while frmLabel_Load runs, which covers the control changes made by LoadLabel
        /// there.
        /// </summary>
        private bool Loading { get; set; }

        /// <summary>
        /// Ignores writes while Loading, so filling the controls in Load never marks the form as
        /// changed.
        /// </summary>
        private bool DataChanged
        {
            get => mvarDataChanged;
            set
            {
                if (Loading)
                    return;
                mvarDataChanged = value;
                lblDataChanged.Visible = mvarDataChanged;
                // EnableSave reads DataChanged, so the new value must be stored before this call.
                EnableSave();
                // The caption matches what the next click does in cmdCancel_Click: with changes it
                // reverts (Cancel), without them it closes (Close).
                if (mvarDataChanged)
                {
                    cmdCancel.Text = "Cancel";
                    Translator.TranslateText("CANCEL", cmdCancel);
                }
                else
                {
                    cmdCancel.Text = "Close";
                    Translator.TranslateText("CLOSE", cmdCancel);
                }
            }
        }

        public frmLabel() => InitializeComponent();

        /// <summary>
        /// Replaced by a fresh object from LabelManager in LoadLabel and Save; after an OK result
        /// it holds the stored label with its returned ID.
        /// </summary>
        public DalritroLabel CurrentLabel { get; set; }

        private void frmLabel_Load(object sender, EventArgs e)
        {
            // Printer and type lists must be filled before LoadLabel, which selects entries in
            // them.
            Loading = true;
            Forms.Set(this);
            // Translate sets the Add title, so it must run before the mode switch, which
            // overwrites the title for Edit and Duplicate.
            Translate();
            foreach (string printerName in PrinterSettings.InstalledPrinters)
                cboDefaultPrinter.Items.Add(printerName);
            // No printer starts selected, so in Add mode Save stays disabled until one is picked.
            cboDefaultPrinter.SelectedIndex = -1;
            // Index 0 is Sample and 1 is Location; LoadLabel and Save both rely on this order.
            cboType.Items.Add(Translator.GetString("SAMPLE", "Sample"));
            cboType.Items.Add(Translator.GetString("LOCATION", "Location"));
            switch (Mode)
            {
                case LabelEditMode.Add:
                    cboType.SelectedIndex = -1;
                    break;
                case LabelEditMode.Edit:
                    lblTitle.Text = "Edit Label";
                    Translator.TranslateText("EDIT_LABEL", lblTitle);
                    LoadLabel();
                    break;
                case LabelEditMode.Duplicate:
                    lblTitle.Text = "Duplicate Label";
                    Translator.TranslateText("DUPLICATE_LABEL", lblTitle);
                    LoadLabel();
                    // A copy starts with no name, so Save stays disabled until a new one is typed.
                    txtName.Text = null;
                    break;
            }
            Loading = false;
        }

        private void Translate()
        {
            // The designer text is already English, so no lookup is needed for en-GB.
            if (Translator.CurrentCulture == "en-GB")
                return;
            Translator.TranslateText("ADD_LABEL", lblTitle);
            Translator.TranslateText("LABEL_NAME", lblName);
            Translator.TranslateText("TYPE", lblType);
            Translator.TranslateText("DEFAULT_PRINTER", lblDefaultPrinter);
            Translator.TranslateText("WIDTH_MM", lblWidth);
            Translator.TranslateText("HEIGHT_MM", lblHeight);
            Translator.TranslateText("NO_COLUMNS", lblColumns);
            Translator.TranslateText("COLUMN_GAP_MM", lblGap);
            Translator.TranslateText("OFFSETH_MM", lblOffsetH);
            Translator.TranslateText("OFFSETV_MM", lblOffsetV);
            Translator.TranslateText("DATA_CHANGED_CLICK_SAVE", lblDataChanged);
            Translator.TranslateText("SAVE", cmdOK);
            Translator.TranslateText("CLOSE", cmdCancel);
        }

        /// <summary>
        /// Reads the stored label again by ID. If it is gone, the controls keep whatever they held.
        /// </summary>
        private void LoadLabel()
        {
            CurrentLabel = LabelManager.GetSingle(CurrentLabel.ID);
            if (CurrentLabel == null)
                return;
            txtName.Text = CurrentLabel.Name;
            cboType.SelectedIndex = CurrentLabel.Type == LabelType.Sample ? 0 : 1;
            // On a DropDownList this selects the matching installed printer; a printer no longer
            // installed leaves nothing selected, which keeps Save disabled.
            cboDefaultPrinter.Text = CurrentLabel.DefaultPrinterName;
            txtWidth.Text = CurrentLabel.WidthMM.ToString();
            txtHeight.Text = CurrentLabel.HeightMM.ToString();
            txtColumns.Text = CurrentLabel.Columns.ToString();
            txtGap.Text = CurrentLabel.ColumnGap.ToString();
            txtOffsetH.Text = CurrentLabel.HorizontalOffset.ToString();
            txtOffsetV.Text = CurrentLabel.VerticalOffset.ToString();
        }

        private void DataEdited(object sender, EventArgs e)
        {
            if (Loading)
                return;
            // Set on every edit, not only the first, so each keystroke re-runs EnableSave through
            // the setter.
            DataChanged = true;
        }

        /// <summary>
        /// Name, type, printer, width and height are mandatory; the other numbers may be left blank
        /// and get defaults in Save.
        /// </summary>
        private void EnableSave()
        {
            bool requiredFilled = true;
            requiredFilled = !string.IsNullOrEmpty(txtName.Text.Trim()) && cboType.SelectedIndex != -1 && cboDefaultPrinter.SelectedIndex != -1 && !string.IsNullOrEmpty(txtWidth.Text.Trim()) && !string.IsNullOrEmpty(txtHeight.Text.Trim());
            // Both parts must hold: after a revert, DataChanged is false and Save is disabled even
            // if every mandatory field is filled.
            cmdOK.Enabled = DataChanged & requiredFilled;
        }

        /// <summary>
        /// NumberStyles.None accepts digits only, so "12" passes while "-5", "1.5" or "1,000" are
        /// rejected. Blank fields are skipped here. With MaxLength 3 every value lies between 0 and
        /// 999.
        /// </summary>
        private bool ValidateData()
        {
            int result = 0;
            // Fields are checked in form order; only the first invalid one is reported and the
            // rest are not checked.
            if (!string.IsNullOrEmpty(txtWidth.Text.Trim()) && !int.TryParse(txtWidth.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblWidth.Text);
                return false;
            }
            if (!string.IsNullOrEmpty(txtHeight.Text.Trim()) && !int.TryParse(txtHeight.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblHeight.Text);
                return false;
            }
            if (!string.IsNullOrEmpty(txtColumns.Text.Trim()) && !int.TryParse(txtColumns.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblColumns.Text);
                return false;
            }
            if (!string.IsNullOrEmpty(txtGap.Text.Trim()) && !int.TryParse(txtGap.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblGap.Text);
                return false;
            }
            if (!string.IsNullOrEmpty(txtOffsetH.Text.Trim()) && !int.TryParse(txtOffsetH.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblOffsetH.Text);
                return false;
            }
            if (!string.IsNullOrEmpty(txtOffsetV.Text.Trim()) && !int.TryParse(txtOffsetV.Text.Trim(), NumberStyles.None, CultureInfo.CurrentUICulture, out result))
            {
                Messaging.ShowNotValidNumber(lblOffsetV.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blank text gives the default, for example an empty column count becomes 1.
        /// </summary>
        private static int ToNumber(string text, int defaultValue)
        {
            string trimmed = text.Trim();
            // Example: " 7 " trims to "7" and gives 7, while "" gives defaultValue. Non-blank text
            // is converted unchecked, so callers rely on ValidateData having accepted it.
            return string.IsNullOrEmpty(trimmed) ? defaultValue : Convert.ToInt32(trimmed);
        }

        private bool Save()
        {
            // Stays 0 for Add and Duplicate, so only Edit passes its own ID to CheckName.
            int labelID = 0;
            switch (Mode)
            {
                case LabelEditMode.Add:
                    CurrentLabel = new DalritroLabel();
                    break;
                case LabelEditMode.Edit:
                    labelID = CurrentLabel.ID;
                    // Fields are applied to a fresh copy from the store; a label deleted meanwhile
                    // makes Save return false.
                    CurrentLabel = LabelManager.GetSingle(CurrentLabel.ID);
                    break;
                case LabelEditMode.Duplicate:
                    // The source label is reloaded and overwritten with the form values; it still
                    // carries the source ID when passed to LabelManager.Duplicate.
                    CurrentLabel = LabelManager.GetSingle(CurrentLabel.ID);
                    break;
            }
            if (CurrentLabel == null)
                return false;
            // This check runs before any field is copied, so a rejected name leaves the fetched
            // label untouched.
            if (!LabelManager.CheckName(labelID, txtName.Text.Trim()))
            {
                Messaging.ShowExclamation("The label name you entered already exists.", "Save Label", "LABEL_NAME_EXISTS", "SAVE_LABEL");
                return false;
            }
            CurrentLabel.Name = txtName.Text.Trim();
            CurrentLabel.Type = cboType.SelectedIndex == 0 ? LabelType.Sample : LabelType.Location;
            // With a DropDownList and a selection required by EnableSave, Text is the name of an
            // installed printer.
            CurrentLabel.DefaultPrinterName = cboDefaultPrinter.Text;
            // Cannot throw here: ValidateData has passed and EnableSave guarantees the text is not
            // blank.
            CurrentLabel.WidthMM = Convert.ToInt32(txtWidth.Text.Trim());
            CurrentLabel.HeightMM = Convert.ToInt32(txtHeight.Text.Trim());
            // Blank optional fields fall back to the same defaults the designer puts in the boxes:
            // 1 column, 0 gap, 0 offsets.
            CurrentLabel.Columns = ToNumber(txtColumns.Text, 1);
            CurrentLabel.ColumnGap = ToNumber(txtGap.Text, 0);
            CurrentLabel.HorizontalOffset = ToNumber(txtOffsetH.Text, 0);
            CurrentLabel.VerticalOffset = ToNumber(txtOffsetV.Text, 0);
            // Duplicate gets its ID from LabelManager.Duplicate rather than Save.
            CurrentLabel.ID = Mode != LabelEditMode.Duplicate ? LabelManager.Save(CurrentLabel) : LabelManager.Duplicate(CurrentLabel);
            return true;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Validation must run first, because Save converts the text without checking it.
            if (!ValidateData() || !Save())
                return;
            // On any failure above, the dialog stays open with the user's input intact.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // With unsaved changes the first click reverts them instead of closing; a second click
            // then closes.
            if (!DataChanged)
            {
                // Reached only with no pending changes, so closing loses nothing.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                // Add mode has no stored label to reload, so only the changed flag is cleared.
                if (Mode != LabelEditMode.Add)
                    LoadLabel();
                // Must follow LoadLabel: its text assignments fire DataEdited outside Load and set
                // DataChanged again, and this clears it, hides the notice and disables Save.
                DataChanged = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires every input's change event to DataEdited, the buttons to their
        /// click handlers and Load to frmLabel_Load, and it starts cmdOK disabled. Default texts
        /// are set before the TextChanged handlers are attached, so they raise no change. The five
        /// red "*" labels sit beside name, type, printer, width and height, the fields EnableSave
        /// requires.
        /// </summary>
        private void InitializeComponent()
        {
            cboType = new ComboBox();
            lblType = new Label();
            lblName = new Label();
            lblHeight = new Label();
            lblColumns = new Label();
            lblGap = new Label();
            lblOffsetH = new Label();
            lblOffsetV = new Label();
            txtName = new TextBox();
            txtColumns = new TextBox();
            txtGap = new TextBox();
            txtOffsetH = new TextBox();
            txtOffsetV = new TextBox();
            txtHeight = new TextBox();
            txtWidth = new TextBox();
            lblWidth = new Label();
            lblTitle = new Label();
            cmdCancel = new Button();
            cmdOK = new Button();
            lblMandProject = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            lblDataChanged = new Label();
            label7 = new Label();
            cboDefaultPrinter = new ComboBox();
            lblDefaultPrinter = new Label();
            SuspendLayout();
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.FlatStyle = FlatStyle.Flat;
            cboType.FormattingEnabled = true;
            cboType.Location = new Point(15, 105);
            cboType.Name = "cboType";
            cboType.Size = new Size(146, 21);
            cboType.TabIndex = 20;
            cboType.SelectedIndexChanged += DataEdited;
            lblType.AutoSize = true;
            lblType.Location = new Point(12, 89);
            lblType.Name = "lblType";
            lblType.Size = new Size(30, 13);
            lblType.TabIndex = 116;
            lblType.Text = "Type";
            lblName.AutoSize = true;
            lblName.Location = new Point(12, 48);
            lblName.Name = "lblName";
            lblName.Size = new Size(65, 13);
            lblName.TabIndex = 115;
            lblName.Text = "Label name";
            lblHeight.AutoSize = true;
            lblHeight.Location = new Point(200, 185);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new Size(69, 13);
            lblHeight.TabIndex = 114;
            lblHeight.Text = "Height (mm)";
            lblColumns.AutoSize = true;
            lblColumns.Location = new Point(14, 236);
            lblColumns.Name = "lblColumns";
            lblColumns.Size = new Size(108, 13);
            lblColumns.TabIndex = 113;
            lblColumns.Text = "Number of columns";
            lblGap.AutoSize = true;
            lblGap.Location = new Point(200, 236);
            lblGap.Name = "lblGap";
            lblGap.Size = new Size(149, 13);
            lblGap.TabIndex = 112;
            lblGap.Text = "Gap between columns (mm)";
            lblOffsetH.AutoSize = true;
            lblOffsetH.Location = new Point(12, 288);
            lblOffsetH.Name = "lblOffsetH";
            lblOffsetH.Size = new Size(149, 13);
            lblOffsetH.TabIndex = 111;
            lblOffsetH.Text = "Horizontal print offset (mm)";
            lblOffsetV.AutoSize = true;
            lblOffsetV.Location = new Point(14, 342);
            lblOffsetV.Name = "lblOffsetV";
            lblOffsetV.Size = new Size(133, 13);
            lblOffsetV.TabIndex = 110;
            lblOffsetV.Text = "Vertical print offset (mm)";
            txtName.Location = new Point(15, 64);
            txtName.MaxLength = 50;
            txtName.Name = "txtName";
            txtName.Size = new Size(365, 22);
            txtName.TabIndex = 10;
            txtName.TextChanged += DataEdited;
            txtColumns.Location = new Point(15, 252);
            txtColumns.MaxLength = 3;
            txtColumns.Name = "txtColumns";
            txtColumns.Size = new Size(60, 22);
            txtColumns.TabIndex = 50;
            txtColumns.Text = "1";
            txtColumns.TextAlign = HorizontalAlignment.Center;
            txtColumns.TextChanged += DataEdited;
            txtGap.Location = new Point(203, 252);
            txtGap.MaxLength = 3;
            txtGap.Name = "txtGap";
            txtGap.Size = new Size(60, 22);
            txtGap.TabIndex = 60;
            txtGap.Text = "0";
            txtGap.TextAlign = HorizontalAlignment.Center;
            txtGap.TextChanged += DataEdited;
            txtOffsetH.Location = new Point(15, 306);
            txtOffsetH.MaxLength = 3;
            txtOffsetH.Name = "txtOffsetH";
            txtOffsetH.Size = new Size(60, 22);
            txtOffsetH.TabIndex = 70;
            txtOffsetH.Text = "0";
            txtOffsetH.TextAlign = HorizontalAlignment.Center;
            txtOffsetH.TextChanged += DataEdited;
            txtOffsetV.Location = new Point(15, 358);
            txtOffsetV.MaxLength = 3;
            txtOffsetV.Name = "txtOffsetV";
            txtOffsetV.Size = new Size(60, 22);
            txtOffsetV.TabIndex = 80;
            txtOffsetV.Text = "0";
            txtOffsetV.TextAlign = HorizontalAlignment.Center;
            txtOffsetV.TextChanged += DataEdited;
            txtHeight.Location = new Point(203, 201);
            txtHeight.MaxLength = 3;
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new Size(60, 22);
            txtHeight.TabIndex = 40;
            txtHeight.TextAlign = HorizontalAlignment.Center;
            txtHeight.TextChanged += DataEdited;
            txtWidth.Location = new Point(15, 201);
            txtWidth.MaxLength = 3;
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new Size(60, 22);
            txtWidth.TabIndex = 30;
            txtWidth.TextAlign = HorizontalAlignment.Center;
            txtWidth.TextChanged += DataEdited;
            lblWidth.AutoSize = true;
            lblWidth.Location = new Point(12, 185);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new Size(66, 13);
            lblWidth.TabIndex = 98;
            lblWidth.Text = "Width (mm)";
            lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTitle.BackColor = Color.White;
            lblTitle.Font = new Font("Segoe UI", 12f);
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(408, 33);
            lblTitle.TabIndex = 117;
            lblTitle.Text = "Add New Label";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.FlatStyle = FlatStyle.Flat;
            cmdCancel.Location = new Point(273, 429);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(122, 26);
            cmdCancel.TabIndex = 100;
            cmdCancel.Text = "Close";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOK.Enabled = false;
            cmdOK.FlatStyle = FlatStyle.Flat;
            cmdOK.Location = new Point(145, 429);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(122, 26);
            cmdOK.TabIndex = 90;
            cmdOK.Text = "Save";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += cmdOK_Click;
            lblMandProject.AutoSize = true;
            lblMandProject.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            lblMandProject.ForeColor = Color.Red;
            lblMandProject.ImeMode = ImeMode.NoControl;
            lblMandProject.Location = new Point(382, 61);
            lblMandProject.Name = "lblMandProject";
            lblMandProject.Size = new Size(17, 21);
            lblMandProject.TabIndex = 193;
            lblMandProject.Text = "*";
            label9.AutoSize = true;
            label9.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            label9.ForeColor = Color.Red;
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new Point(81, 198);
            label9.Name = "label9";
            label9.Size = new Size(17, 21);
            label9.TabIndex = 194;
            label9.Text = "*";
            label10.AutoSize = true;
            label10.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            label10.ForeColor = Color.Red;
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(269, 198);
            label10.Name = "label10";
            label10.Size = new Size(17, 21);
            label10.TabIndex = 195;
            label10.Text = "*";
            label11.AutoSize = true;
            label11.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            label11.ForeColor = Color.Red;
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(167, 102);
            label11.Name = "label11";
            label11.Size = new Size(17, 21);
            label11.TabIndex = 196;
            label11.Text = "*";
            lblDataChanged.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblDataChanged.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);
            lblDataChanged.ForeColor = Color.Red;
            lblDataChanged.ImeMode = ImeMode.NoControl;
            lblDataChanged.Location = new Point(4, 386);
            lblDataChanged.Name = "lblDataChanged";
            lblDataChanged.Size = new Size(391, 40);
            lblDataChanged.TabIndex = 197;
            lblDataChanged.Text = "Data has changed, click Save to save the changes.";
            lblDataChanged.TextAlign = ContentAlignment.MiddleRight;
            lblDataChanged.Visible = false;
            label7.AutoSize = true;
            label7.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            label7.ForeColor = Color.Red;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new Point(382, 147);
            label7.Name = "label7";
            label7.Size = new Size(17, 21);
            label7.TabIndex = 220;
            label7.Text = "*";
            cboDefaultPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDefaultPrinter.FlatStyle = FlatStyle.Flat;
            cboDefaultPrinter.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboDefaultPrinter.Location = new Point(15, 150);
            cboDefaultPrinter.Name = "cboDefaultPrinter";
            cboDefaultPrinter.Size = new Size(365, 21);
            cboDefaultPrinter.TabIndex = 25;
            cboDefaultPrinter.SelectedIndexChanged += DataEdited;
            lblDefaultPrinter.AutoSize = true;
            lblDefaultPrinter.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDefaultPrinter.Location = new Point(12, 134);
            lblDefaultPrinter.Name = "lblDefaultPrinter";
            lblDefaultPrinter.Size = new Size(83, 13);
            lblDefaultPrinter.TabIndex = 219;
            lblDefaultPrinter.Text = "Default printer";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(407, 467);
            Controls.Add(label7);
            Controls.Add(cboDefaultPrinter);
            Controls.Add(lblDefaultPrinter);
            Controls.Add(lblDataChanged);
            Controls.Add(label11);
            Controls.Add(label10);
            Controls.Add(label9);
            Controls.Add(lblMandProject);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Controls.Add(lblTitle);
            Controls.Add(cboType);
            Controls.Add(lblType);
            Controls.Add(lblName);
            Controls.Add(lblHeight);
            Controls.Add(lblColumns);
            Controls.Add(lblGap);
            Controls.Add(lblOffsetH);
            Controls.Add(lblOffsetV);
            Controls.Add(txtName);
            Controls.Add(txtColumns);
            Controls.Add(txtGap);
            Controls.Add(txtOffsetH);
            Controls.Add(txtOffsetV);
            Controls.Add(txtHeight);
            Controls.Add(txtWidth);
            Controls.Add(lblWidth);
            Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmLabel";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmLabel";
            Load += frmLabel_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
