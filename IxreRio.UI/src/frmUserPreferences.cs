/*
 * Shows a dialog for per-user printer and long-list preferences, read from and written back to the
 * shared Config settings. On load it translates the captions, fills both printer lists with a
 * "(Not set)" entry followed by the installed printers, then shows the stored values. Save writes
 * the selections back through ConfigManager, and Cancel closes without touching Config. Index 0 of
 * each printer list is the "not set" choice, and that meaning ties the list filling, LoadConfig
 * and Save together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IxreRio.BO;
using IxreRio.BL;

using Gnosis.Globalizer;

namespace IxreRio.UI
{
    public class frmUserPreferences : Form
    {
        #region "Controls"

        private System.ComponentModel.IContainer components;
        internal GroupBox gbPrinters;
        internal ComboBox cboLabelPrinter;
        internal ComboBox cboReportPrinter;
        internal Label lblLabelPrinter;
        internal Label lblReportPrinter;
        internal GroupBox gbListWarning;
        private Label lblListWarningRows;
        private NumericUpDown nudListWarning;
        private Label lblListWarning;
        internal Button cmdOK;
        internal Button cmdCancel;
        private Label lblTitle;

        #endregion

        #region "Constructor"

        public frmUserPreferences()
        {
            InitializeComponent();
        }

        #endregion

        #region "Event Handlers"

        private void frmUserPreferences_Load(System.Object sender, System.EventArgs e)
        {
            Forms.Set(this);

            Translate();


            // The placeholder must be added before the printers so that it sits at index 0, which
            // LoadConfig and Save read as "no printer stored".
            cboReportPrinter.Items.Add("(Not set)".Translate("NOT_SET_BRACKETS"));
            cboLabelPrinter.Items.Add("(Not set)".Translate("NOT_SET_BRACKETS"));

            foreach (string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cboReportPrinter.Items.Add(s);
                cboLabelPrinter.Items.Add(s);
            }

            // Runs last, because selecting a stored printer by its text needs the list already
            // filled.
            LoadConfig();
        }

        #endregion

        #region "Private Subs"

        private void Translate()
        {
            // For en-GB the English captions set in InitializeComponent are kept as they are.
            if (Translator.CurrentCulture == "en-GB") { return; }

            Translator.TranslateText("SYSTEM_SETTINGS", lblTitle);

            Translator.TranslateText("PRINTERS", gbPrinters);
            Translator.TranslateText("DEF_REPORT_PRINTER", lblReportPrinter);
            Translator.TranslateText("LABEL_PRINTER", lblLabelPrinter);

            Translator.TranslateText("LONG_LIST_WARNING", gbListWarning);
            Translator.TranslateText("WARN_LONG_LIST", lblListWarning);
            Translator.TranslateText("ROWS", lblListWarningRows);

            Translator.TranslateText("SAVE", cmdOK);
            Translator.TranslateText("CANCEL", cmdCancel);
        }

        private void LoadConfig()
        {
            // Called before any Config value is read; Save does the same before writing.
            ConfigManager.SetGlobal();

            if (string.IsNullOrEmpty(Config.ReportPrinter) == false)
            {
                // On a drop-down-list combo, setting Text selects the item whose text matches, for
                // example an installed printer with the stored name.
                cboReportPrinter.Text = Config.ReportPrinter;
            }
            else
            {
                cboReportPrinter.SelectedIndex = 0;
            }

            if (string.IsNullOrEmpty(Config.LabelPrinter) == false)
            {
                cboLabelPrinter.Text = Config.LabelPrinter;
            }
            else
            {
                cboLabelPrinter.SelectedIndex = 0;
            }

            // The control only accepts 100 to 1,000,000, and assigning a stored value outside that
            // range throws.
            nudListWarning.Value = (decimal)Config.ListCountWarningLevel;
        }

        private void Save()
        {
            ConfigManager.SetGlobal();

            // Index 0 is saved as an empty string, which LoadConfig maps back to index 0 on the
            // next opening.
            Config.ReportPrinter = cboReportPrinter.SelectedIndex == 0 ? string.Empty : cboReportPrinter.Text;
            Config.LabelPrinter = cboLabelPrinter.SelectedIndex == 0 ? string.Empty : cboLabelPrinter.Text;
            // The value is a whole number because the minimum, maximum and step are all whole.
            Config.ListCountWarningLevel = Convert.ToInt32(nudListWarning.Value);

            ConfigManager.Save();
        }

        #endregion

        #region "Event Handlers"

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // save
            Save();

            // Reached only after Save returns, so if Save throws the dialog stays open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region "Designer"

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
            this.gbPrinters = new GroupBox();
            this.cboLabelPrinter = new ComboBox();
            this.cboReportPrinter = new ComboBox();
            this.lblLabelPrinter = new Label();
            this.lblReportPrinter = new Label();
            this.gbListWarning = new GroupBox();
            this.lblListWarningRows = new Label();
            this.nudListWarning = new NumericUpDown();
            this.lblListWarning = new Label();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.lblTitle = new Label();
            this.gbPrinters.SuspendLayout();
            this.gbListWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudListWarning)).BeginInit();
            this.SuspendLayout();
            //
            // gbPrinters
            //
            this.gbPrinters.Controls.Add(this.cboLabelPrinter);
            this.gbPrinters.Controls.Add(this.cboReportPrinter);
            this.gbPrinters.Controls.Add(this.lblLabelPrinter);
            this.gbPrinters.Controls.Add(this.lblReportPrinter);
            this.gbPrinters.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbPrinters.Location = new Point(12, 46);
            this.gbPrinters.Name = "gbPrinters";
            this.gbPrinters.Size = new Size(490, 118);
            this.gbPrinters.TabIndex = 99;
            this.gbPrinters.TabStop = false;
            this.gbPrinters.Text = "Printers";
            //
            // cboLabelPrinter
            //
            this.cboLabelPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLabelPrinter.FlatStyle = FlatStyle.Flat;
            this.cboLabelPrinter.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboLabelPrinter.Location = new Point(11, 81);
            this.cboLabelPrinter.Name = "cboLabelPrinter";
            this.cboLabelPrinter.Size = new Size(473, 21);
            this.cboLabelPrinter.TabIndex = 1;
            //
            // cboReportPrinter
            //
            this.cboReportPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReportPrinter.FlatStyle = FlatStyle.Flat;
            this.cboReportPrinter.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboReportPrinter.Location = new Point(11, 39);
            this.cboReportPrinter.Name = "cboReportPrinter";
            this.cboReportPrinter.Size = new Size(473, 21);
            this.cboReportPrinter.TabIndex = 0;
            //
            // lblLabelPrinter
            //
            this.lblLabelPrinter.AutoSize = true;
            this.lblLabelPrinter.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLabelPrinter.Location = new Point(8, 63);
            this.lblLabelPrinter.Name = "lblLabelPrinter";
            this.lblLabelPrinter.Size = new Size(72, 13);
            this.lblLabelPrinter.TabIndex = 1;
            this.lblLabelPrinter.Text = "Label printer";
            //
            // lblReportPrinter
            //
            this.lblReportPrinter.AutoSize = true;
            this.lblReportPrinter.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblReportPrinter.Location = new Point(8, 18);
            this.lblReportPrinter.Name = "lblReportPrinter";
            this.lblReportPrinter.Size = new Size(118, 13);
            this.lblReportPrinter.TabIndex = 0;
            this.lblReportPrinter.Text = "Default report printer";
            //
            // gbListWarning
            //
            this.gbListWarning.Controls.Add(this.lblListWarningRows);
            this.gbListWarning.Controls.Add(this.nudListWarning);
            this.gbListWarning.Controls.Add(this.lblListWarning);
            this.gbListWarning.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbListWarning.Location = new Point(12, 170);
            this.gbListWarning.Name = "gbListWarning";
            this.gbListWarning.Size = new Size(490, 83);
            this.gbListWarning.TabIndex = 105;
            this.gbListWarning.TabStop = false;
            this.gbListWarning.Text = "Long List Warning";
            //
            // lblListWarningRows
            //
            this.lblListWarningRows.AutoSize = true;
            this.lblListWarningRows.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblListWarningRows.Location = new Point(97, 44);
            this.lblListWarningRows.Name = "lblListWarningRows";
            this.lblListWarningRows.Size = new Size(32, 13);
            this.lblListWarningRows.TabIndex = 3;
            this.lblListWarningRows.Text = "rows";
            //
            // nudListWarning
            //
            this.nudListWarning.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.nudListWarning.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudListWarning.Location = new Point(12, 42);
            this.nudListWarning.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudListWarning.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudListWarning.Name = "nudListWarning";
            this.nudListWarning.Size = new Size(79, 22);
            this.nudListWarning.TabIndex = 2;
            this.nudListWarning.TextAlign = HorizontalAlignment.Center;
            this.nudListWarning.Value = new decimal(new int[] { 1000000, 0, 0, 0 });
            //
            // lblListWarning
            //
            this.lblListWarning.AutoSize = true;
            this.lblListWarning.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblListWarning.Location = new Point(9, 24);
            this.lblListWarning.Name = "lblListWarning";
            this.lblListWarning.Size = new Size(268, 13);
            this.lblListWarning.TabIndex = 1;
            this.lblListWarning.Text = "Warn when main sample list will display more than";
            //
            // cmdOK
            //
            this.cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdOK.FlatStyle = FlatStyle.Flat;
            this.cmdOK.ImeMode = ImeMode.NoControl;
            this.cmdOK.Location = new Point(251, 264);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(122, 26);
            this.cmdOK.TabIndex = 106;
            this.cmdOK.Text = "Save";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // cmdCancel
            //
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = FlatStyle.Flat;
            this.cmdCancel.ImeMode = ImeMode.NoControl;
            this.cmdCancel.Location = new Point(379, 264);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(122, 26);
            this.cmdCancel.TabIndex = 107;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            //
            // lblTitle
            //
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblTitle.BackColor = Color.White;
            this.lblTitle.Font = new Font("Segoe UI", 12F);
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(514, 33);
            this.lblTitle.TabIndex = 108;
            this.lblTitle.Text = "User Preferences";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // frmUserPreferences
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(513, 302);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.gbListWarning);
            this.Controls.Add(this.gbPrinters);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmUserPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmUserPreferences";
            this.Load += new System.EventHandler(this.frmUserPreferences_Load);
            this.gbPrinters.ResumeLayout(false);
            this.gbPrinters.PerformLayout();
            this.gbListWarning.ResumeLayout(false);
            this.gbListWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudListWarning)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
