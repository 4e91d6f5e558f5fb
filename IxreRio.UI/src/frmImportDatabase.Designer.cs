namespace IxreRio.UI {
    partial class frmImportDatabase {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblTitle = new System.Windows.Forms.Label();
            this.wizImportDB = new IxreRio.UI.WizardControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmdTestConnection = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.cmdWizNext1 = new System.Windows.Forms.Button();
            this.cmdWizCancel1 = new System.Windows.Forms.Button();
            this.pnlSQL = new System.Windows.Forms.Panel();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.txtArchiveDBName = new System.Windows.Forms.TextBox();
            this.lblMainDBName = new System.Windows.Forms.Label();
            this.lblArchiveDBName = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtSvrPassword = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlAccess = new System.Windows.Forms.Panel();
            this.cmdBrowseArchive = new System.Windows.Forms.Button();
            this.txtAccessArchivePath = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAccessPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdBrowseAccess = new System.Windows.Forms.Button();
            this.txtAccessPath = new System.Windows.Forms.TextBox();
            this.lblSelectLocal = new System.Windows.Forms.Label();
            this.cboSourceDBType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblBigSampleCount = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdWizBack2 = new System.Windows.Forms.Button();
            this.cmdWizNext2 = new System.Windows.Forms.Button();
            this.cmdWizCancel2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cmdWizBack3 = new System.Windows.Forms.Button();
            this.cmdImport = new System.Windows.Forms.Button();
            this.lvwResults = new System.Windows.Forms.ListView();
            this.colTableName = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colError = new System.Windows.Forms.ColumnHeader();
            this.lblImporting = new System.Windows.Forms.Label();
            this.cmdWizCancel3 = new System.Windows.Forms.Button();
            this.wizImportDB.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.pnlSQL.SuspendLayout();
            this.pnlAccess.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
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
            this.lblTitle.Size = new System.Drawing.Size(753, 33);
            this.lblTitle.TabIndex = 224;
            this.lblTitle.Text = "Database Migration Wizard";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // wizImportDB
            //
            this.wizImportDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wizImportDB.Controls.Add(this.tabPage1);
            this.wizImportDB.Controls.Add(this.tabPage2);
            this.wizImportDB.Controls.Add(this.tabPage3);
            this.wizImportDB.Location = new System.Drawing.Point(7, 36);
            this.wizImportDB.Multiline = true;
            this.wizImportDB.Name = "wizImportDB";
            this.wizImportDB.SelectedIndex = 0;
            this.wizImportDB.Size = new System.Drawing.Size(746, 486);
            this.wizImportDB.TabIndex = 0;
            this.wizImportDB.TabStop = false;
            //
            // tabPage1
            //
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.cmdTestConnection);
            this.tabPage1.Controls.Add(this.cmdReset);
            this.tabPage1.Controls.Add(this.cmdWizNext1);
            this.tabPage1.Controls.Add(this.cmdWizCancel1);
            this.tabPage1.Controls.Add(this.pnlSQL);
            this.tabPage1.Controls.Add(this.pnlAccess);
            this.tabPage1.Controls.Add(this.cboSourceDBType);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(738, 460);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            //
            // cmdTestConnection
            //
            this.cmdTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTestConnection.Enabled = false;
            this.cmdTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdTestConnection.Location = new System.Drawing.Point(603, 366);
            this.cmdTestConnection.Name = "cmdTestConnection";
            this.cmdTestConnection.Size = new System.Drawing.Size(122, 26);
            this.cmdTestConnection.TabIndex = 228;
            this.cmdTestConnection.Text = "Test connection";
            this.cmdTestConnection.UseVisualStyleBackColor = true;
            this.cmdTestConnection.Click += new System.EventHandler(this.cmdTestConnection_Click);
            //
            // cmdReset
            //
            this.cmdReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdReset.Location = new System.Drawing.Point(9, 431);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(98, 23);
            this.cmdReset.TabIndex = 223;
            this.cmdReset.Text = "Reset database";
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            //
            // cmdWizNext1
            //
            this.cmdWizNext1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizNext1.Enabled = false;
            this.cmdWizNext1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizNext1.Location = new System.Drawing.Point(513, 431);
            this.cmdWizNext1.Name = "cmdWizNext1";
            this.cmdWizNext1.Size = new System.Drawing.Size(98, 23);
            this.cmdWizNext1.TabIndex = 226;
            this.cmdWizNext1.Text = "Next >";
            this.cmdWizNext1.UseVisualStyleBackColor = true;
            this.cmdWizNext1.Click += new System.EventHandler(this.WizNext_Click);
            //
            // cmdWizCancel1
            //
            this.cmdWizCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdWizCancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizCancel1.Location = new System.Drawing.Point(627, 431);
            this.cmdWizCancel1.Name = "cmdWizCancel1";
            this.cmdWizCancel1.Size = new System.Drawing.Size(98, 23);
            this.cmdWizCancel1.TabIndex = 227;
            this.cmdWizCancel1.Text = "Cancel";
            this.cmdWizCancel1.UseVisualStyleBackColor = true;
            this.cmdWizCancel1.Click += new System.EventHandler(this.cmdWizCancel_Click);
            //
            // pnlSQL
            //
            this.pnlSQL.Controls.Add(this.txtDBName);
            this.pnlSQL.Controls.Add(this.txtArchiveDBName);
            this.pnlSQL.Controls.Add(this.lblMainDBName);
            this.pnlSQL.Controls.Add(this.lblArchiveDBName);
            this.pnlSQL.Controls.Add(this.txtUser);
            this.pnlSQL.Controls.Add(this.txtSvrPassword);
            this.pnlSQL.Controls.Add(this.txtServer);
            this.pnlSQL.Controls.Add(this.lblUserName);
            this.pnlSQL.Controls.Add(this.lblPassword);
            this.pnlSQL.Controls.Add(this.lblServerName);
            this.pnlSQL.Controls.Add(this.label4);
            this.pnlSQL.Location = new System.Drawing.Point(9, 184);
            this.pnlSQL.Name = "pnlSQL";
            this.pnlSQL.Size = new System.Drawing.Size(716, 178);
            this.pnlSQL.TabIndex = 4;
            this.pnlSQL.Visible = false;
            //
            // txtDBName
            //
            this.txtDBName.Location = new System.Drawing.Point(155, 59);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(178, 22);
            this.txtDBName.TabIndex = 42;
            this.txtDBName.Text = "dalritro";
            //
            // txtArchiveDBName
            //
            this.txtArchiveDBName.Location = new System.Drawing.Point(155, 87);
            this.txtArchiveDBName.Name = "txtArchiveDBName";
            this.txtArchiveDBName.Size = new System.Drawing.Size(178, 22);
            this.txtArchiveDBName.TabIndex = 46;
            this.txtArchiveDBName.Text = "dalritroarchive";
            //
            // lblMainDBName
            //
            this.lblMainDBName.Location = new System.Drawing.Point(32, 62);
            this.lblMainDBName.Name = "lblMainDBName";
            this.lblMainDBName.Size = new System.Drawing.Size(117, 13);
            this.lblMainDBName.TabIndex = 48;
            this.lblMainDBName.Text = "Main database name:";
            //
            // lblArchiveDBName
            //
            this.lblArchiveDBName.Location = new System.Drawing.Point(21, 90);
            this.lblArchiveDBName.Name = "lblArchiveDBName";
            this.lblArchiveDBName.Size = new System.Drawing.Size(128, 13);
            this.lblArchiveDBName.TabIndex = 47;
            this.lblArchiveDBName.Text = "Archive database name:";
            //
            // txtUser
            //
            this.txtUser.Location = new System.Drawing.Point(155, 115);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(178, 22);
            this.txtUser.TabIndex = 49;
            //
            // txtSvrPassword
            //
            this.txtSvrPassword.Location = new System.Drawing.Point(155, 143);
            this.txtSvrPassword.Name = "txtSvrPassword";
            this.txtSvrPassword.Size = new System.Drawing.Size(178, 22);
            this.txtSvrPassword.TabIndex = 50;
            //
            // txtServer
            //
            this.txtServer.Location = new System.Drawing.Point(155, 31);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(433, 22);
            this.txtServer.TabIndex = 41;
            //
            // lblUserName
            //
            this.lblUserName.Location = new System.Drawing.Point(85, 118);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(64, 13);
            this.lblUserName.TabIndex = 45;
            this.lblUserName.Text = "User name:";
            //
            // lblPassword
            //
            this.lblPassword.Location = new System.Drawing.Point(90, 146);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(59, 13);
            this.lblPassword.TabIndex = 44;
            this.lblPassword.Text = "Password:";
            //
            // lblServerName
            //
            this.lblServerName.Location = new System.Drawing.Point(76, 34);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(73, 13);
            this.lblServerName.TabIndex = 43;
            this.lblServerName.Text = "Server Name:";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(194, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Specify SQL connection information:";
            //
            // pnlAccess
            //
            this.pnlAccess.Controls.Add(this.cmdBrowseArchive);
            this.pnlAccess.Controls.Add(this.txtAccessArchivePath);
            this.pnlAccess.Controls.Add(this.label7);
            this.pnlAccess.Controls.Add(this.label6);
            this.pnlAccess.Controls.Add(this.txtAccessPassword);
            this.pnlAccess.Controls.Add(this.label5);
            this.pnlAccess.Controls.Add(this.cmdBrowseAccess);
            this.pnlAccess.Controls.Add(this.txtAccessPath);
            this.pnlAccess.Controls.Add(this.lblSelectLocal);
            this.pnlAccess.Location = new System.Drawing.Point(9, 61);
            this.pnlAccess.Name = "pnlAccess";
            this.pnlAccess.Size = new System.Drawing.Size(716, 117);
            this.pnlAccess.TabIndex = 3;
            this.pnlAccess.Visible = false;
            //
            // cmdBrowseArchive
            //
            this.cmdBrowseArchive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBrowseArchive.Location = new System.Drawing.Point(641, 52);
            this.cmdBrowseArchive.Name = "cmdBrowseArchive";
            this.cmdBrowseArchive.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowseArchive.TabIndex = 56;
            this.cmdBrowseArchive.Text = "Browse...";
            this.cmdBrowseArchive.UseVisualStyleBackColor = true;
            this.cmdBrowseArchive.Click += new System.EventHandler(this.cmdBrowseArchive_Click);
            //
            // txtAccessArchivePath
            //
            this.txtAccessArchivePath.Location = new System.Drawing.Point(67, 54);
            this.txtAccessArchivePath.Name = "txtAccessArchivePath";
            this.txtAccessArchivePath.ReadOnly = true;
            this.txtAccessArchivePath.Size = new System.Drawing.Size(561, 22);
            this.txtAccessArchivePath.TabIndex = 55;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 54;
            this.label7.Text = "Archive:";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 53;
            this.label6.Text = "Main:";
            //
            // txtAccessPassword
            //
            this.txtAccessPassword.Location = new System.Drawing.Point(127, 82);
            this.txtAccessPassword.Name = "txtAccessPassword";
            this.txtAccessPassword.Size = new System.Drawing.Size(186, 22);
            this.txtAccessPassword.TabIndex = 52;
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(9, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 19);
            this.label5.TabIndex = 51;
            this.label5.Text = "Database password:";
            //
            // cmdBrowseAccess
            //
            this.cmdBrowseAccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBrowseAccess.Location = new System.Drawing.Point(641, 24);
            this.cmdBrowseAccess.Name = "cmdBrowseAccess";
            this.cmdBrowseAccess.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowseAccess.TabIndex = 4;
            this.cmdBrowseAccess.Text = "Browse...";
            this.cmdBrowseAccess.UseVisualStyleBackColor = true;
            this.cmdBrowseAccess.Click += new System.EventHandler(this.cmdBrowseAccess_Click);
            //
            // txtAccessPath
            //
            this.txtAccessPath.Location = new System.Drawing.Point(67, 26);
            this.txtAccessPath.Name = "txtAccessPath";
            this.txtAccessPath.ReadOnly = true;
            this.txtAccessPath.Size = new System.Drawing.Size(561, 22);
            this.txtAccessPath.TabIndex = 3;
            //
            // lblSelectLocal
            //
            this.lblSelectLocal.AutoSize = true;
            this.lblSelectLocal.Location = new System.Drawing.Point(3, 0);
            this.lblSelectLocal.Name = "lblSelectLocal";
            this.lblSelectLocal.Size = new System.Drawing.Size(220, 13);
            this.lblSelectLocal.TabIndex = 2;
            this.lblSelectLocal.Text = "Select Microsoft Access source databases:";
            //
            // cboSourceDBType
            //
            this.cboSourceDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSourceDBType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboSourceDBType.FormattingEnabled = true;
            this.cboSourceDBType.Items.AddRange(new object[] {
            "Microsoft Access 2003 or later",
            "Microsoft SQL Server 2005 or later",
            "MySQL 5.0 or later"});
            this.cboSourceDBType.Location = new System.Drawing.Point(164, 12);
            this.cboSourceDBType.Name = "cboSourceDBType";
            this.cboSourceDBType.Size = new System.Drawing.Size(283, 21);
            this.cboSourceDBType.TabIndex = 1;
            this.cboSourceDBType.SelectedIndexChanged += new System.EventHandler(this.cboSourceDBType_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select source database type:";
            //
            // tabPage2
            //
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.lblBigSampleCount);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.cmdWizBack2);
            this.tabPage2.Controls.Add(this.cmdWizNext2);
            this.tabPage2.Controls.Add(this.cmdWizCancel2);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(738, 460);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            //
            // lblBigSampleCount
            //
            this.lblBigSampleCount.AutoSize = true;
            this.lblBigSampleCount.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBigSampleCount.ForeColor = System.Drawing.Color.Red;
            this.lblBigSampleCount.Location = new System.Drawing.Point(98, 218);
            this.lblBigSampleCount.Name = "lblBigSampleCount";
            this.lblBigSampleCount.Size = new System.Drawing.Size(547, 21);
            this.lblBigSampleCount.TabIndex = 235;
            this.lblBigSampleCount.Text = "THERE ARE 514842 SAMPLES TO MIGRATE. THIS WILL TAKE SOME TIME.";
            this.lblBigSampleCount.Visible = false;
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(33, 365);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 13);
            this.label11.TabIndex = 234;
            this.label11.Text = "Click Next to continue.";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(287, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(127, 21);
            this.label10.TabIndex = 233;
            this.label10.Text = "!!! WARNING !!!";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(78, 98);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(569, 13);
            this.label9.TabIndex = 232;
            this.label9.Text = "ALL DATA ADDED SINCE INSTALLATION WILL BE PERMANENTLY DELETED AND THIS CANNOT BE " +
                "UNDONE.";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(105, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(506, 13);
            this.label8.TabIndex = 231;
            this.label8.Text = "THE IMPORT PROCEDURE WILL RESET THE V4.0 DATABASES TO THEIR ORIGINAL INSTALL STAT" +
                "E.";
            //
            // cmdWizBack2
            //
            this.cmdWizBack2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizBack2.Enabled = false;
            this.cmdWizBack2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizBack2.Location = new System.Drawing.Point(409, 431);
            this.cmdWizBack2.Name = "cmdWizBack2";
            this.cmdWizBack2.Size = new System.Drawing.Size(98, 23);
            this.cmdWizBack2.TabIndex = 228;
            this.cmdWizBack2.Text = "< Back";
            this.cmdWizBack2.UseVisualStyleBackColor = true;
            this.cmdWizBack2.Click += new System.EventHandler(this.WizBack_Click);
            //
            // cmdWizNext2
            //
            this.cmdWizNext2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizNext2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizNext2.Location = new System.Drawing.Point(513, 431);
            this.cmdWizNext2.Name = "cmdWizNext2";
            this.cmdWizNext2.Size = new System.Drawing.Size(98, 23);
            this.cmdWizNext2.TabIndex = 229;
            this.cmdWizNext2.Text = "Next >";
            this.cmdWizNext2.UseVisualStyleBackColor = true;
            this.cmdWizNext2.Click += new System.EventHandler(this.WizNext_Click);
            //
            // cmdWizCancel2
            //
            this.cmdWizCancel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizCancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdWizCancel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizCancel2.Location = new System.Drawing.Point(627, 431);
            this.cmdWizCancel2.Name = "cmdWizCancel2";
            this.cmdWizCancel2.Size = new System.Drawing.Size(98, 23);
            this.cmdWizCancel2.TabIndex = 230;
            this.cmdWizCancel2.Text = "Cancel";
            this.cmdWizCancel2.UseVisualStyleBackColor = true;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(290, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Source database connections verified. Ready to import.";
            //
            // tabPage3
            //
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.cmdWizBack3);
            this.tabPage3.Controls.Add(this.cmdImport);
            this.tabPage3.Controls.Add(this.lvwResults);
            this.tabPage3.Controls.Add(this.lblImporting);
            this.tabPage3.Controls.Add(this.cmdWizCancel3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(738, 460);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            //
            // cmdWizBack3
            //
            this.cmdWizBack3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizBack3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizBack3.Location = new System.Drawing.Point(409, 431);
            this.cmdWizBack3.Name = "cmdWizBack3";
            this.cmdWizBack3.Size = new System.Drawing.Size(98, 23);
            this.cmdWizBack3.TabIndex = 235;
            this.cmdWizBack3.Text = "< Back";
            this.cmdWizBack3.UseVisualStyleBackColor = true;
            this.cmdWizBack3.Click += new System.EventHandler(this.WizBack_Click);
            //
            // cmdImport
            //
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdImport.Location = new System.Drawing.Point(513, 431);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(98, 23);
            this.cmdImport.TabIndex = 234;
            this.cmdImport.Text = "Migrate";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            //
            // lvwResults
            //
            this.lvwResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTableName,
            this.colStatus,
            this.colError});
            this.lvwResults.FullRowSelect = true;
            this.lvwResults.GridLines = true;
            this.lvwResults.HideSelection = false;
            this.lvwResults.Location = new System.Drawing.Point(9, 40);
            this.lvwResults.MultiSelect = false;
            this.lvwResults.Name = "lvwResults";
            this.lvwResults.Size = new System.Drawing.Size(716, 369);
            this.lvwResults.TabIndex = 233;
            this.lvwResults.UseCompatibleStateImageBehavior = false;
            this.lvwResults.View = System.Windows.Forms.View.Details;
            //
            // colTableName
            //
            this.colTableName.Text = "Table";
            this.colTableName.Width = 150;
            //
            // colStatus
            //
            this.colStatus.Text = "Status";
            this.colStatus.Width = 200;
            //
            // colError
            //
            this.colError.Text = "Error";
            this.colError.Width = 270;
            //
            // lblImporting
            //
            this.lblImporting.AutoSize = true;
            this.lblImporting.Location = new System.Drawing.Point(6, 15);
            this.lblImporting.Name = "lblImporting";
            this.lblImporting.Size = new System.Drawing.Size(190, 13);
            this.lblImporting.TabIndex = 232;
            this.lblImporting.Text = "Click Migrate to start the migration.";
            //
            // cmdWizCancel3
            //
            this.cmdWizCancel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWizCancel3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdWizCancel3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdWizCancel3.Location = new System.Drawing.Point(627, 431);
            this.cmdWizCancel3.Name = "cmdWizCancel3";
            this.cmdWizCancel3.Size = new System.Drawing.Size(98, 23);
            this.cmdWizCancel3.TabIndex = 231;
            this.cmdWizCancel3.Text = "Cancel";
            this.cmdWizCancel3.UseVisualStyleBackColor = true;
            this.cmdWizCancel3.Click += new System.EventHandler(this.cmdClose_Click);
            //
            // frmImportDatabase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 534);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.wizImportDB);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmImportDatabase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmImportDatabase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportDatabase_FormClosing);
            this.Load += new System.EventHandler(this.frmImportDatabase_Load);
            this.wizImportDB.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.pnlSQL.ResumeLayout(false);
            this.pnlSQL.PerformLayout();
            this.pnlAccess.ResumeLayout(false);
            this.pnlAccess.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Button cmdReset;
        private WizardControl wizImportDB;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdWizNext1;
        private System.Windows.Forms.Button cmdWizCancel1;
        private System.Windows.Forms.ComboBox cboSourceDBType;
        private System.Windows.Forms.Label lblSelectLocal;
        private System.Windows.Forms.Panel pnlSQL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlAccess;
        private System.Windows.Forms.Button cmdBrowseAccess;
        private System.Windows.Forms.TextBox txtAccessPath;
        internal System.Windows.Forms.TextBox txtDBName;
        internal System.Windows.Forms.TextBox txtArchiveDBName;
        internal System.Windows.Forms.Label lblMainDBName;
        internal System.Windows.Forms.Label lblArchiveDBName;
        internal System.Windows.Forms.TextBox txtUser;
        internal System.Windows.Forms.TextBox txtSvrPassword;
        internal System.Windows.Forms.TextBox txtServer;
        internal System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Button cmdTestConnection;
        internal System.Windows.Forms.TextBox txtAccessPassword;
        internal System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAccessArchivePath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdBrowseArchive;
        private System.Windows.Forms.Button cmdWizBack2;
        private System.Windows.Forms.Button cmdWizNext2;
        private System.Windows.Forms.Button cmdWizCancel2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button cmdWizCancel3;
        private System.Windows.Forms.Label lblImporting;
        private System.Windows.Forms.ListView lvwResults;
        private System.Windows.Forms.ColumnHeader colTableName;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colError;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdWizBack3;
        private System.Windows.Forms.Label lblBigSampleCount;
    }
}
