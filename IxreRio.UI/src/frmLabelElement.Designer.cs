using IxreRio;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
    partial class frmLabelElement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDataChanged = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbDataSource = new System.Windows.Forms.GroupBox();
            this.lblShowUFInfo = new System.Windows.Forms.LinkLabel();
            this.lblMandExample = new System.Windows.Forms.Label();
            this.lblExampleData = new System.Windows.Forms.Label();
            this.txtExampleData = new System.Windows.Forms.TextBox();
            this.lblMandDB = new System.Windows.Forms.Label();
            this.lblMandText = new System.Windows.Forms.Label();
            this.radDatabase = new System.Windows.Forms.RadioButton();
            this.cboDataField = new System.Windows.Forms.ComboBox();
            this.radText = new System.Windows.Forms.RadioButton();
            this.txtFixedData = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.cboFont = new System.Windows.Forms.ComboBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.gb1D = new System.Windows.Forms.GroupBox();
            this.nudBCHeight = new System.Windows.Forms.NumericUpDown();
            this.chkShowText = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gb2D = new System.Windows.Forms.GroupBox();
            this.nudDMSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDMSize = new System.Windows.Forms.Label();
            this.gbText = new System.Windows.Forms.GroupBox();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.gbRotation = new System.Windows.Forms.GroupBox();
            this.lblMandProject = new System.Windows.Forms.Label();
            this.lblDegrees = new System.Windows.Forms.Label();
            this.cboRotation = new System.Windows.Forms.ComboBox();
            this.gbLocation = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtLocTop = new System.Windows.Forms.TextBox();
            this.txtLocLeft = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblHideUFInfo = new System.Windows.Forms.LinkLabel();
            this.lvwUFDetails = new System.Windows.Forms.ListView();
            this.colSQLColName = new System.Windows.Forms.ColumnHeader();
            this.colProject = new System.Windows.Forms.ColumnHeader();
            this.colUF = new System.Windows.Forms.ColumnHeader();
            this.colUFCaption = new System.Windows.Forms.ColumnHeader();
            this.cmdAssignUserField = new System.Windows.Forms.Button();
            this.lblUserFieldsDetails = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.gbDataSource.SuspendLayout();
            this.gb1D.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBCHeight)).BeginInit();
            this.gb2D.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDMSize)).BeginInit();
            this.gbText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
            this.gbRotation.SuspendLayout();
            this.gbLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDataChanged
            // 
            this.lblDataChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDataChanged.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDataChanged.ForeColor = System.Drawing.Color.Red;
            this.lblDataChanged.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDataChanged.Location = new System.Drawing.Point(25, 525);
            this.lblDataChanged.Name = "lblDataChanged";
            this.lblDataChanged.Size = new System.Drawing.Size(335, 22);
            this.lblDataChanged.TabIndex = 201;
            this.lblDataChanged.Text = "Data has changed, click Save to save the changes.";
            this.lblDataChanged.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataChanged.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Location = new System.Drawing.Point(238, 550);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(122, 26);
            this.cmdCancel.TabIndex = 130;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Enabled = false;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Location = new System.Drawing.Point(110, 550);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(122, 26);
            this.cmdOK.TabIndex = 120;
            this.cmdOK.Text = "Save";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
            this.lblTitle.Size = new System.Drawing.Size(1007, 33);
            this.lblTitle.TabIndex = 200;
            this.lblTitle.Text = "Add New Label Element";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbDataSource
            // 
            this.gbDataSource.Controls.Add(this.lblShowUFInfo);
            this.gbDataSource.Controls.Add(this.lblMandExample);
            this.gbDataSource.Controls.Add(this.lblExampleData);
            this.gbDataSource.Controls.Add(this.txtExampleData);
            this.gbDataSource.Controls.Add(this.lblMandDB);
            this.gbDataSource.Controls.Add(this.lblMandText);
            this.gbDataSource.Controls.Add(this.radDatabase);
            this.gbDataSource.Controls.Add(this.cboDataField);
            this.gbDataSource.Controls.Add(this.radText);
            this.gbDataSource.Controls.Add(this.txtFixedData);
            this.gbDataSource.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDataSource.Location = new System.Drawing.Point(12, 259);
            this.gbDataSource.Name = "gbDataSource";
            this.gbDataSource.Size = new System.Drawing.Size(348, 180);
            this.gbDataSource.TabIndex = 207;
            this.gbDataSource.TabStop = false;
            this.gbDataSource.Text = "Data Source";
            // 
            // lblShowUFInfo
            // 
            this.lblShowUFInfo.AutoSize = true;
            this.lblShowUFInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShowUFInfo.Location = new System.Drawing.Point(134, 114);
            this.lblShowUFInfo.Name = "lblShowUFInfo";
            this.lblShowUFInfo.Size = new System.Drawing.Size(186, 13);
            this.lblShowUFInfo.TabIndex = 82;
            this.lblShowUFInfo.TabStop = true;
            this.lblShowUFInfo.Text = "Show project and user field details";
            this.lblShowUFInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblShowUFInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblShowUFInfo_LinkClicked);
            // 
            // lblMandExample
            // 
            this.lblMandExample.AutoSize = true;
            this.lblMandExample.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandExample.ForeColor = System.Drawing.Color.Red;
            this.lblMandExample.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandExample.Location = new System.Drawing.Point(324, 140);
            this.lblMandExample.Name = "lblMandExample";
            this.lblMandExample.Size = new System.Drawing.Size(17, 21);
            this.lblMandExample.TabIndex = 219;
            this.lblMandExample.Text = "*";
            this.lblMandExample.Visible = false;
            // 
            // lblExampleData
            // 
            this.lblExampleData.AutoSize = true;
            this.lblExampleData.Enabled = false;
            this.lblExampleData.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExampleData.Location = new System.Drawing.Point(10, 127);
            this.lblExampleData.Name = "lblExampleData";
            this.lblExampleData.Size = new System.Drawing.Size(75, 13);
            this.lblExampleData.TabIndex = 218;
            this.lblExampleData.Text = "Example data";
            // 
            // txtExampleData
            // 
            this.txtExampleData.Enabled = false;
            this.txtExampleData.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExampleData.Location = new System.Drawing.Point(13, 143);
            this.txtExampleData.MaxLength = 50;
            this.txtExampleData.Name = "txtExampleData";
            this.txtExampleData.Size = new System.Drawing.Size(307, 22);
            this.txtExampleData.TabIndex = 85;
            this.txtExampleData.TextChanged += new System.EventHandler(this.DataEdited);
            // 
            // lblMandDB
            // 
            this.lblMandDB.AutoSize = true;
            this.lblMandDB.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandDB.ForeColor = System.Drawing.Color.Red;
            this.lblMandDB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandDB.Location = new System.Drawing.Point(325, 90);
            this.lblMandDB.Name = "lblMandDB";
            this.lblMandDB.Size = new System.Drawing.Size(17, 21);
            this.lblMandDB.TabIndex = 216;
            this.lblMandDB.Text = "*";
            this.lblMandDB.Visible = false;
            // 
            // lblMandText
            // 
            this.lblMandText.AutoSize = true;
            this.lblMandText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandText.ForeColor = System.Drawing.Color.Red;
            this.lblMandText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandText.Location = new System.Drawing.Point(325, 39);
            this.lblMandText.Name = "lblMandText";
            this.lblMandText.Size = new System.Drawing.Size(17, 21);
            this.lblMandText.TabIndex = 215;
            this.lblMandText.Text = "*";
            // 
            // radDatabase
            // 
            this.radDatabase.AutoSize = true;
            this.radDatabase.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDatabase.Location = new System.Drawing.Point(14, 70);
            this.radDatabase.Name = "radDatabase";
            this.radDatabase.Size = new System.Drawing.Size(99, 17);
            this.radDatabase.TabIndex = 70;
            this.radDatabase.Text = "Database field";
            this.radDatabase.UseVisualStyleBackColor = true;
            this.radDatabase.CheckedChanged += new System.EventHandler(this.DataEdited);
            // 
            // cboDataField
            // 
            this.cboDataField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataField.Enabled = false;
            this.cboDataField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboDataField.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDataField.FormattingEnabled = true;
            this.cboDataField.Location = new System.Drawing.Point(14, 90);
            this.cboDataField.Name = "cboDataField";
            this.cboDataField.Size = new System.Drawing.Size(306, 21);
            this.cboDataField.TabIndex = 80;
            this.cboDataField.SelectedIndexChanged += new System.EventHandler(this.DataEdited);
            // 
            // radText
            // 
            this.radText.AutoSize = true;
            this.radText.Checked = true;
            this.radText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radText.Location = new System.Drawing.Point(14, 19);
            this.radText.Name = "radText";
            this.radText.Size = new System.Drawing.Size(74, 17);
            this.radText.TabIndex = 50;
            this.radText.TabStop = true;
            this.radText.Text = "Fixed text";
            this.radText.UseVisualStyleBackColor = true;
            this.radText.CheckedChanged += new System.EventHandler(this.radText_CheckedChanged);
            // 
            // txtFixedData
            // 
            this.txtFixedData.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFixedData.Location = new System.Drawing.Point(14, 42);
            this.txtFixedData.MaxLength = 50;
            this.txtFixedData.Name = "txtFixedData";
            this.txtFixedData.Size = new System.Drawing.Size(306, 22);
            this.txtFixedData.TabIndex = 60;
            this.txtFixedData.TextChanged += new System.EventHandler(this.DataEdited);
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeight.Location = new System.Drawing.Point(6, 19);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(86, 13);
            this.lblHeight.TabIndex = 206;
            this.lblHeight.Text = "Barcode height";
            // 
            // cboFont
            // 
            this.cboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboFont.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFont.FormattingEnabled = true;
            this.cboFont.Location = new System.Drawing.Point(9, 39);
            this.cboFont.Name = "cboFont";
            this.cboFont.Size = new System.Drawing.Size(311, 21);
            this.cboFont.TabIndex = 30;
            this.cboFont.SelectedIndexChanged += new System.EventHandler(this.DataEdited);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFont.Location = new System.Drawing.Point(6, 23);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(31, 13);
            this.lblFont.TabIndex = 204;
            this.lblFont.Text = "Font";
            // 
            // gb1D
            // 
            this.gb1D.Controls.Add(this.nudBCHeight);
            this.gb1D.Controls.Add(this.chkShowText);
            this.gb1D.Controls.Add(this.label7);
            this.gb1D.Controls.Add(this.lblHeight);
            this.gb1D.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb1D.Location = new System.Drawing.Point(12, 40);
            this.gb1D.Name = "gb1D";
            this.gb1D.Size = new System.Drawing.Size(167, 92);
            this.gb1D.TabIndex = 208;
            this.gb1D.TabStop = false;
            this.gb1D.Text = "1D Barcode";
            // 
            // nudBCHeight
            // 
            this.nudBCHeight.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudBCHeight.Location = new System.Drawing.Point(9, 36);
            this.nudBCHeight.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudBCHeight.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBCHeight.Name = "nudBCHeight";
            this.nudBCHeight.Size = new System.Drawing.Size(129, 22);
            this.nudBCHeight.TabIndex = 10;
            this.nudBCHeight.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBCHeight.ValueChanged += new System.EventHandler(this.DataEdited);
            // 
            // chkShowText
            // 
            this.chkShowText.AutoSize = true;
            this.chkShowText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowText.Location = new System.Drawing.Point(9, 62);
            this.chkShowText.Name = "chkShowText";
            this.chkShowText.Size = new System.Drawing.Size(77, 17);
            this.chkShowText.TabIndex = 15;
            this.chkShowText.Text = "Show text";
            this.chkShowText.UseVisualStyleBackColor = true;
            this.chkShowText.CheckedChanged += new System.EventHandler(this.DataEdited);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(144, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 21);
            this.label7.TabIndex = 215;
            this.label7.Text = "*";
            // 
            // gb2D
            // 
            this.gb2D.Controls.Add(this.nudDMSize);
            this.gb2D.Controls.Add(this.label4);
            this.gb2D.Controls.Add(this.lblDMSize);
            this.gb2D.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb2D.Location = new System.Drawing.Point(193, 40);
            this.gb2D.Name = "gb2D";
            this.gb2D.Size = new System.Drawing.Size(167, 92);
            this.gb2D.TabIndex = 209;
            this.gb2D.TabStop = false;
            this.gb2D.Text = "2D Barcode";
            // 
            // nudDMSize
            // 
            this.nudDMSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudDMSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDMSize.Location = new System.Drawing.Point(9, 36);
            this.nudDMSize.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nudDMSize.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDMSize.Name = "nudDMSize";
            this.nudDMSize.Size = new System.Drawing.Size(131, 22);
            this.nudDMSize.TabIndex = 20;
            this.nudDMSize.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDMSize.ValueChanged += new System.EventHandler(this.DataEdited);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(144, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 21);
            this.label4.TabIndex = 213;
            this.label4.Text = "*";
            // 
            // lblDMSize
            // 
            this.lblDMSize.AutoSize = true;
            this.lblDMSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDMSize.Location = new System.Drawing.Point(6, 19);
            this.lblDMSize.Name = "lblDMSize";
            this.lblDMSize.Size = new System.Drawing.Size(84, 13);
            this.lblDMSize.TabIndex = 208;
            this.lblDMSize.Text = "Datamatrix size";
            // 
            // gbText
            // 
            this.gbText.Controls.Add(this.nudFontSize);
            this.gbText.Controls.Add(this.label6);
            this.gbText.Controls.Add(this.label5);
            this.gbText.Controls.Add(this.lblFontSize);
            this.gbText.Controls.Add(this.lblFont);
            this.gbText.Controls.Add(this.cboFont);
            this.gbText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbText.Location = new System.Drawing.Point(12, 138);
            this.gbText.Name = "gbText";
            this.gbText.Size = new System.Drawing.Size(348, 115);
            this.gbText.TabIndex = 210;
            this.gbText.TabStop = false;
            this.gbText.Text = "Text";
            // 
            // nudFontSize
            // 
            this.nudFontSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudFontSize.Location = new System.Drawing.Point(9, 80);
            this.nudFontSize.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudFontSize.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(129, 22);
            this.nudFontSize.TabIndex = 40;
            this.nudFontSize.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudFontSize.ValueChanged += new System.EventHandler(this.DataEdited);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(144, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 21);
            this.label6.TabIndex = 215;
            this.label6.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(326, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 21);
            this.label5.TabIndex = 214;
            this.label5.Text = "*";
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFontSize.Location = new System.Drawing.Point(6, 63);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(53, 13);
            this.lblFontSize.TabIndex = 206;
            this.lblFontSize.Text = "Font size";
            // 
            // gbRotation
            // 
            this.gbRotation.Controls.Add(this.lblMandProject);
            this.gbRotation.Controls.Add(this.lblDegrees);
            this.gbRotation.Controls.Add(this.cboRotation);
            this.gbRotation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRotation.Location = new System.Drawing.Point(187, 445);
            this.gbRotation.Name = "gbRotation";
            this.gbRotation.Size = new System.Drawing.Size(173, 74);
            this.gbRotation.TabIndex = 211;
            this.gbRotation.TabStop = false;
            this.gbRotation.Text = "Rotation";
            // 
            // lblMandProject
            // 
            this.lblMandProject.AutoSize = true;
            this.lblMandProject.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMandProject.ForeColor = System.Drawing.Color.Red;
            this.lblMandProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMandProject.Location = new System.Drawing.Point(152, 37);
            this.lblMandProject.Name = "lblMandProject";
            this.lblMandProject.Size = new System.Drawing.Size(17, 21);
            this.lblMandProject.TabIndex = 212;
            this.lblMandProject.Text = "*";
            // 
            // lblDegrees
            // 
            this.lblDegrees.AutoSize = true;
            this.lblDegrees.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDegrees.Location = new System.Drawing.Point(6, 24);
            this.lblDegrees.Name = "lblDegrees";
            this.lblDegrees.Size = new System.Drawing.Size(49, 13);
            this.lblDegrees.TabIndex = 208;
            this.lblDegrees.Text = "Degrees";
            // 
            // cboRotation
            // 
            this.cboRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRotation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboRotation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboRotation.FormattingEnabled = true;
            this.cboRotation.Location = new System.Drawing.Point(9, 40);
            this.cboRotation.Name = "cboRotation";
            this.cboRotation.Size = new System.Drawing.Size(137, 21);
            this.cboRotation.TabIndex = 110;
            this.cboRotation.SelectedIndexChanged += new System.EventHandler(this.DataEdited);
            // 
            // gbLocation
            // 
            this.gbLocation.Controls.Add(this.label11);
            this.gbLocation.Controls.Add(this.txtLocTop);
            this.gbLocation.Controls.Add(this.txtLocLeft);
            this.gbLocation.Controls.Add(this.lblY);
            this.gbLocation.Controls.Add(this.label8);
            this.gbLocation.Controls.Add(this.lblX);
            this.gbLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbLocation.Location = new System.Drawing.Point(12, 445);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.Size = new System.Drawing.Size(173, 74);
            this.gbLocation.TabIndex = 213;
            this.gbLocation.TabStop = false;
            this.gbLocation.Text = "Location";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(67, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 21);
            this.label11.TabIndex = 220;
            this.label11.Text = "*";
            // 
            // txtLocTop
            // 
            this.txtLocTop.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLocTop.Location = new System.Drawing.Point(99, 40);
            this.txtLocTop.Name = "txtLocTop";
            this.txtLocTop.Size = new System.Drawing.Size(47, 22);
            this.txtLocTop.TabIndex = 100;
            this.txtLocTop.Text = "0";
            this.txtLocTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLocTop.TextChanged += new System.EventHandler(this.DataEdited);
            // 
            // txtLocLeft
            // 
            this.txtLocLeft.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLocLeft.Location = new System.Drawing.Point(14, 40);
            this.txtLocLeft.Name = "txtLocLeft";
            this.txtLocLeft.Size = new System.Drawing.Size(47, 22);
            this.txtLocLeft.TabIndex = 90;
            this.txtLocLeft.Text = "0";
            this.txtLocLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLocLeft.TextChanged += new System.EventHandler(this.DataEdited);
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblY.Location = new System.Drawing.Point(96, 24);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(12, 13);
            this.lblY.TabIndex = 213;
            this.lblY.Text = "Y";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(150, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 21);
            this.label8.TabIndex = 212;
            this.label8.Text = "*";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblX.Location = new System.Drawing.Point(11, 24);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(13, 13);
            this.lblX.TabIndex = 208;
            this.lblX.Text = "X";
            // 
            // lblHideUFInfo
            // 
            this.lblHideUFInfo.AutoSize = true;
            this.lblHideUFInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHideUFInfo.Location = new System.Drawing.Point(812, 563);
            this.lblHideUFInfo.Name = "lblHideUFInfo";
            this.lblHideUFInfo.Size = new System.Drawing.Size(181, 13);
            this.lblHideUFInfo.TabIndex = 160;
            this.lblHideUFInfo.TabStop = true;
            this.lblHideUFInfo.Text = "Hide project and user field details";
            this.lblHideUFInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblHideUFInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHideUFInfo_LinkClicked);
            // 
            // lvwUFDetails
            // 
            this.lvwUFDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSQLColName,
            this.colProject,
            this.colUF,
            this.colUFCaption});
            this.lvwUFDetails.FullRowSelect = true;
            this.lvwUFDetails.HideSelection = false;
            this.lvwUFDetails.Location = new System.Drawing.Point(398, 76);
            this.lvwUFDetails.Name = "lvwUFDetails";
            this.lvwUFDetails.Size = new System.Drawing.Size(595, 443);
            this.lvwUFDetails.TabIndex = 140;
            this.lvwUFDetails.UseCompatibleStateImageBehavior = false;
            this.lvwUFDetails.View = System.Windows.Forms.View.Details;
            this.lvwUFDetails.SelectedIndexChanged += new System.EventHandler(this.lvwUFDetails_SelectedIndexChanged);
            this.lvwUFDetails.DoubleClick += new System.EventHandler(this.lvwUFDetails_DoubleClick);
            // 
            // colSQLColName
            // 
            this.colSQLColName.Text = "SQL Name";
            this.colSQLColName.Width = 0;
            // 
            // colProject
            // 
            this.colProject.Text = "Project";
            this.colProject.Width = 163;
            // 
            // colUF
            // 
            this.colUF.Text = "User Fields in use";
            this.colUF.Width = 200;
            // 
            // colUFCaption
            // 
            this.colUFCaption.Text = "User Field Caption";
            this.colUFCaption.Width = 203;
            // 
            // cmdAssignUserField
            // 
            this.cmdAssignUserField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAssignUserField.Enabled = false;
            this.cmdAssignUserField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAssignUserField.Location = new System.Drawing.Point(871, 525);
            this.cmdAssignUserField.Name = "cmdAssignUserField";
            this.cmdAssignUserField.Size = new System.Drawing.Size(122, 26);
            this.cmdAssignUserField.TabIndex = 150;
            this.cmdAssignUserField.Text = "Assign selected";
            this.cmdAssignUserField.UseVisualStyleBackColor = true;
            this.cmdAssignUserField.Click += new System.EventHandler(this.cmdAssignUserField_Click);
            // 
            // lblUserFieldsDetails
            // 
            this.lblUserFieldsDetails.AutoSize = true;
            this.lblUserFieldsDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserFieldsDetails.Location = new System.Drawing.Point(395, 40);
            this.lblUserFieldsDetails.Name = "lblUserFieldsDetails";
            this.lblUserFieldsDetails.Size = new System.Drawing.Size(158, 13);
            this.lblUserFieldsDetails.TabIndex = 214;
            this.lblUserFieldsDetails.Text = "Project and User Field Details";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(395, 59);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(522, 13);
            this.lblInfo.TabIndex = 215;
            this.lblInfo.Text = "Select the required project and user field and click Assign selected or double-cli" +
    "ck the required item.";
            // 
            // frmLabelElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1005, 588);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblUserFieldsDetails);
            this.Controls.Add(this.cmdAssignUserField);
            this.Controls.Add(this.lvwUFDetails);
            this.Controls.Add(this.lblHideUFInfo);
            this.Controls.Add(this.gbLocation);
            this.Controls.Add(this.gbRotation);
            this.Controls.Add(this.gbText);
            this.Controls.Add(this.gb2D);
            this.Controls.Add(this.gb1D);
            this.Controls.Add(this.gbDataSource);
            this.Controls.Add(this.lblDataChanged);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmLabelElement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmLabelElement";
            this.Load += new System.EventHandler(this.frmLabelElement_Load);
            this.gbDataSource.ResumeLayout(false);
            this.gbDataSource.PerformLayout();
            this.gb1D.ResumeLayout(false);
            this.gb1D.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBCHeight)).EndInit();
            this.gb2D.ResumeLayout(false);
            this.gb2D.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDMSize)).EndInit();
            this.gbText.ResumeLayout(false);
            this.gbText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
            this.gbRotation.ResumeLayout(false);
            this.gbRotation.PerformLayout();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDataChanged;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.GroupBox gbDataSource;
        internal System.Windows.Forms.RadioButton radDatabase;
        internal System.Windows.Forms.ComboBox cboDataField;
        internal System.Windows.Forms.RadioButton radText;
        internal System.Windows.Forms.TextBox txtFixedData;
        internal System.Windows.Forms.Label lblHeight;
        internal System.Windows.Forms.ComboBox cboFont;
        internal System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.GroupBox gb1D;
        private System.Windows.Forms.GroupBox gb2D;
        private System.Windows.Forms.GroupBox gbText;
        internal System.Windows.Forms.Label lblFontSize;
        internal System.Windows.Forms.Label lblDMSize;
        private System.Windows.Forms.GroupBox gbRotation;
        internal System.Windows.Forms.Label lblDegrees;
        internal System.Windows.Forms.ComboBox cboRotation;
        private System.Windows.Forms.Label lblMandProject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblMandDB;
        private System.Windows.Forms.Label lblMandText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbLocation;
        private System.Windows.Forms.Label label11;
        internal System.Windows.Forms.TextBox txtLocTop;
        internal System.Windows.Forms.TextBox txtLocLeft;
        internal System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label lblX;
        private System.Windows.Forms.CheckBox chkShowText;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.NumericUpDown nudBCHeight;
        private System.Windows.Forms.NumericUpDown nudDMSize;
        internal System.Windows.Forms.Label lblExampleData;
        internal System.Windows.Forms.TextBox txtExampleData;
        private System.Windows.Forms.Label lblMandExample;
        private System.Windows.Forms.LinkLabel lblShowUFInfo;
        private System.Windows.Forms.LinkLabel lblHideUFInfo;
        private System.Windows.Forms.ListView lvwUFDetails;
        private System.Windows.Forms.ColumnHeader colSQLColName;
        private System.Windows.Forms.ColumnHeader colProject;
        private System.Windows.Forms.ColumnHeader colUF;
        private System.Windows.Forms.ColumnHeader colUFCaption;
        internal System.Windows.Forms.Button cmdAssignUserField;
        internal System.Windows.Forms.Label lblUserFieldsDetails;
        internal System.Windows.Forms.Label lblInfo;
    }
}
