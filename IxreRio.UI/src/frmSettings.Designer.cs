namespace IxreRio.UI
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gbBookInOut = new System.Windows.Forms.GroupBox();
            this.chkRequireDisposalReason = new System.Windows.Forms.CheckBox();
            this.chkRequireBookOutReason = new System.Windows.Forms.CheckBox();
            this.chkAllowDisposeAfterBookIn = new System.Windows.Forms.CheckBox();
            this.chkAllowRetireAfterBookIn = new System.Windows.Forms.CheckBox();
            this.chkBookOriginalInAfterSplit = new System.Windows.Forms.CheckBox();
            this.chkBookChildInAfterSplit = new System.Windows.Forms.CheckBox();
            this.chkAllowSplitWhenBookedIn = new System.Windows.Forms.CheckBox();
            this.chkAllowEditWhenBookedIn = new System.Windows.Forms.CheckBox();
            this.chkBookSampleInAfterCreate = new System.Windows.Forms.CheckBox();
            this.gbSecurity = new System.Windows.Forms.GroupBox();
            this.lblMinutesInactivity = new System.Windows.Forms.Label();
            this.txtAutoLogoutInterval = new System.Windows.Forms.TextBox();
            this.chkAutoLogout = new System.Windows.Forms.CheckBox();
            this.lblAdvancedSecurityInfo = new System.Windows.Forms.Label();
            this.chkAdvancedSecurity = new System.Windows.Forms.CheckBox();
            this.gbImportExport = new System.Windows.Forms.GroupBox();
            this.cboCSVFieldDelim = new System.Windows.Forms.ComboBox();
            this.lblCSVFieldDelim = new System.Windows.Forms.Label();
            this.gbAlerts = new System.Windows.Forms.GroupBox();
            this.chkAlertsIncludeDisposed = new System.Windows.Forms.CheckBox();
            this.chkAlertsIncludeRetired = new System.Windows.Forms.CheckBox();
            this.gbDiagnostics = new System.Windows.Forms.GroupBox();
            this.chkAutoSendErrorEmail = new System.Windows.Forms.CheckBox();
            this.gbBookInOut.SuspendLayout();
            this.gbSecurity.SuspendLayout();
            this.gbImportExport.SuspendLayout();
            this.gbAlerts.SuspendLayout();
            this.gbDiagnostics.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(879, 33);
            this.lblTitle.TabIndex = 95;
            this.lblTitle.Text = "System Settings";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdOK.Location = new System.Drawing.Point(620, 408);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(122, 26);
            this.cmdOK.TabIndex = 96;
            this.cmdOK.Text = "Save";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdCancel.Location = new System.Drawing.Point(748, 408);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(122, 26);
            this.cmdCancel.TabIndex = 97;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gbBookInOut
            // 
            this.gbBookInOut.Controls.Add(this.chkRequireDisposalReason);
            this.gbBookInOut.Controls.Add(this.chkRequireBookOutReason);
            this.gbBookInOut.Controls.Add(this.chkAllowDisposeAfterBookIn);
            this.gbBookInOut.Controls.Add(this.chkAllowRetireAfterBookIn);
            this.gbBookInOut.Controls.Add(this.chkBookOriginalInAfterSplit);
            this.gbBookInOut.Controls.Add(this.chkBookChildInAfterSplit);
            this.gbBookInOut.Controls.Add(this.chkAllowSplitWhenBookedIn);
            this.gbBookInOut.Controls.Add(this.chkAllowEditWhenBookedIn);
            this.gbBookInOut.Controls.Add(this.chkBookSampleInAfterCreate);
            this.gbBookInOut.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbBookInOut.Location = new System.Drawing.Point(13, 174);
            this.gbBookInOut.Name = "gbBookInOut";
            this.gbBookInOut.Size = new System.Drawing.Size(490, 218);
            this.gbBookInOut.TabIndex = 99;
            this.gbBookInOut.TabStop = false;
            this.gbBookInOut.Text = "Book In / Out / Disposal";
            // 
            // chkRequireDisposalReason
            // 
            this.chkRequireDisposalReason.AutoSize = true;
            this.chkRequireDisposalReason.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRequireDisposalReason.Location = new System.Drawing.Point(12, 186);
            this.chkRequireDisposalReason.Name = "chkRequireDisposalReason";
            this.chkRequireDisposalReason.Size = new System.Drawing.Size(177, 17);
            this.chkRequireDisposalReason.TabIndex = 10;
            this.chkRequireDisposalReason.Text = "Require a reason for disposal";
            // 
            // chkRequireBookOutReason
            // 
            this.chkRequireBookOutReason.AutoSize = true;
            this.chkRequireBookOutReason.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRequireBookOutReason.Location = new System.Drawing.Point(12, 165);
            this.chkRequireBookOutReason.Name = "chkRequireBookOutReason";
            this.chkRequireBookOutReason.Size = new System.Drawing.Size(182, 17);
            this.chkRequireBookOutReason.TabIndex = 9;
            this.chkRequireBookOutReason.Text = "Require a reason for book out";
            // 
            // chkAllowDisposeAfterBookIn
            // 
            this.chkAllowDisposeAfterBookIn.AutoSize = true;
            this.chkAllowDisposeAfterBookIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowDisposeAfterBookIn.Location = new System.Drawing.Point(12, 144);
            this.chkAllowDisposeAfterBookIn.Name = "chkAllowDisposeAfterBookIn";
            this.chkAllowDisposeAfterBookIn.Size = new System.Drawing.Size(289, 17);
            this.chkAllowDisposeAfterBookIn.TabIndex = 8;
            this.chkAllowDisposeAfterBookIn.Text = "Allow samples to be disposed if they are booked in";
            // 
            // chkAllowRetireAfterBookIn
            // 
            this.chkAllowRetireAfterBookIn.AutoSize = true;
            this.chkAllowRetireAfterBookIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowRetireAfterBookIn.Location = new System.Drawing.Point(12, 124);
            this.chkAllowRetireAfterBookIn.Name = "chkAllowRetireAfterBookIn";
            this.chkAllowRetireAfterBookIn.Size = new System.Drawing.Size(276, 17);
            this.chkAllowRetireAfterBookIn.TabIndex = 7;
            this.chkAllowRetireAfterBookIn.Text = "Allow samples to be retired if they are booked in";
            // 
            // chkBookOriginalInAfterSplit
            // 
            this.chkBookOriginalInAfterSplit.AutoSize = true;
            this.chkBookOriginalInAfterSplit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBookOriginalInAfterSplit.Location = new System.Drawing.Point(12, 104);
            this.chkBookOriginalInAfterSplit.Name = "chkBookOriginalInAfterSplit";
            this.chkBookOriginalInAfterSplit.Size = new System.Drawing.Size(293, 17);
            this.chkBookOriginalInAfterSplit.TabIndex = 6;
            this.chkBookOriginalInAfterSplit.Text = "Automatically book original sample in after splitting";
            // 
            // chkBookChildInAfterSplit
            // 
            this.chkBookChildInAfterSplit.AutoSize = true;
            this.chkBookChildInAfterSplit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBookChildInAfterSplit.Location = new System.Drawing.Point(12, 84);
            this.chkBookChildInAfterSplit.Name = "chkBookChildInAfterSplit";
            this.chkBookChildInAfterSplit.Size = new System.Drawing.Size(283, 17);
            this.chkBookChildInAfterSplit.TabIndex = 5;
            this.chkBookChildInAfterSplit.Text = "Automatically book child samples in after splitting";
            // 
            // chkAllowSplitWhenBookedIn
            // 
            this.chkAllowSplitWhenBookedIn.AutoSize = true;
            this.chkAllowSplitWhenBookedIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowSplitWhenBookedIn.Location = new System.Drawing.Point(12, 63);
            this.chkAllowSplitWhenBookedIn.Name = "chkAllowSplitWhenBookedIn";
            this.chkAllowSplitWhenBookedIn.Size = new System.Drawing.Size(245, 17);
            this.chkAllowSplitWhenBookedIn.TabIndex = 4;
            this.chkAllowSplitWhenBookedIn.Text = "Allow a sample to be split if it is booked in";
            // 
            // chkAllowEditWhenBookedIn
            // 
            this.chkAllowEditWhenBookedIn.AutoSize = true;
            this.chkAllowEditWhenBookedIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowEditWhenBookedIn.Location = new System.Drawing.Point(12, 44);
            this.chkAllowEditWhenBookedIn.Name = "chkAllowEditWhenBookedIn";
            this.chkAllowEditWhenBookedIn.Size = new System.Drawing.Size(275, 17);
            this.chkAllowEditWhenBookedIn.TabIndex = 3;
            this.chkAllowEditWhenBookedIn.Text = "Allow samples to be edited if they are booked in";
            // 
            // chkBookSampleInAfterCreate
            // 
            this.chkBookSampleInAfterCreate.AutoSize = true;
            this.chkBookSampleInAfterCreate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBookSampleInAfterCreate.Location = new System.Drawing.Point(12, 24);
            this.chkBookSampleInAfterCreate.Name = "chkBookSampleInAfterCreate";
            this.chkBookSampleInAfterCreate.Size = new System.Drawing.Size(324, 17);
            this.chkBookSampleInAfterCreate.TabIndex = 2;
            this.chkBookSampleInAfterCreate.Text = "Automatically book new samples in when they are created";
            // 
            // gbSecurity
            // 
            this.gbSecurity.Controls.Add(this.lblMinutesInactivity);
            this.gbSecurity.Controls.Add(this.txtAutoLogoutInterval);
            this.gbSecurity.Controls.Add(this.chkAutoLogout);
            this.gbSecurity.Controls.Add(this.lblAdvancedSecurityInfo);
            this.gbSecurity.Controls.Add(this.chkAdvancedSecurity);
            this.gbSecurity.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSecurity.Location = new System.Drawing.Point(13, 47);
            this.gbSecurity.Name = "gbSecurity";
            this.gbSecurity.Size = new System.Drawing.Size(490, 121);
            this.gbSecurity.TabIndex = 101;
            this.gbSecurity.TabStop = false;
            this.gbSecurity.Text = "Security";
            // 
            // lblMinutesInactivity
            // 
            this.lblMinutesInactivity.AutoSize = true;
            this.lblMinutesInactivity.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinutesInactivity.Location = new System.Drawing.Point(280, 94);
            this.lblMinutesInactivity.Name = "lblMinutesInactivity";
            this.lblMinutesInactivity.Size = new System.Drawing.Size(110, 13);
            this.lblMinutesInactivity.TabIndex = 92;
            this.lblMinutesInactivity.Text = "minutes of inactivity";
            // 
            // txtAutoLogoutInterval
            // 
            this.txtAutoLogoutInterval.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAutoLogoutInterval.Location = new System.Drawing.Point(227, 91);
            this.txtAutoLogoutInterval.MaxLength = 2;
            this.txtAutoLogoutInterval.Name = "txtAutoLogoutInterval";
            this.txtAutoLogoutInterval.Size = new System.Drawing.Size(36, 22);
            this.txtAutoLogoutInterval.TabIndex = 91;
            this.txtAutoLogoutInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkAutoLogout
            // 
            this.chkAutoLogout.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoLogout.Location = new System.Drawing.Point(12, 90);
            this.chkAutoLogout.Name = "chkAutoLogout";
            this.chkAutoLogout.Size = new System.Drawing.Size(209, 22);
            this.chkAutoLogout.TabIndex = 90;
            this.chkAutoLogout.Text = "Automatically log users out after";
            this.chkAutoLogout.CheckedChanged += new System.EventHandler(this.chkAutoLogout_CheckedChanged);
            // 
            // lblAdvancedSecurityInfo
            // 
            this.lblAdvancedSecurityInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedSecurityInfo.Location = new System.Drawing.Point(9, 43);
            this.lblAdvancedSecurityInfo.Name = "lblAdvancedSecurityInfo";
            this.lblAdvancedSecurityInfo.Size = new System.Drawing.Size(475, 43);
            this.lblAdvancedSecurityInfo.TabIndex = 86;
            this.lblAdvancedSecurityInfo.Text = "(Forces password change after 90 days, passwords must be at least six characters" +
    ", password cannot be user name, prevents use of previous five passwords)";
            // 
            // chkAdvancedSecurity
            // 
            this.chkAdvancedSecurity.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAdvancedSecurity.Location = new System.Drawing.Point(12, 21);
            this.chkAdvancedSecurity.Name = "chkAdvancedSecurity";
            this.chkAdvancedSecurity.Size = new System.Drawing.Size(396, 24);
            this.chkAdvancedSecurity.TabIndex = 85;
            this.chkAdvancedSecurity.Text = "Use advanced security";
            // 
            // gbImportExport
            // 
            this.gbImportExport.Controls.Add(this.cboCSVFieldDelim);
            this.gbImportExport.Controls.Add(this.lblCSVFieldDelim);
            this.gbImportExport.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbImportExport.Location = new System.Drawing.Point(509, 47);
            this.gbImportExport.Name = "gbImportExport";
            this.gbImportExport.Size = new System.Drawing.Size(357, 57);
            this.gbImportExport.TabIndex = 101;
            this.gbImportExport.TabStop = false;
            this.gbImportExport.Text = "Import/Export";
            // 
            // cboCSVFieldDelim
            // 
            this.cboCSVFieldDelim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCSVFieldDelim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCSVFieldDelim.FormattingEnabled = true;
            this.cboCSVFieldDelim.Items.AddRange(new object[] {
            ",",
            ";"});
            this.cboCSVFieldDelim.Location = new System.Drawing.Point(235, 23);
            this.cboCSVFieldDelim.Name = "cboCSVFieldDelim";
            this.cboCSVFieldDelim.Size = new System.Drawing.Size(57, 21);
            this.cboCSVFieldDelim.TabIndex = 1;
            // 
            // lblCSVFieldDelim
            // 
            this.lblCSVFieldDelim.AutoSize = true;
            this.lblCSVFieldDelim.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCSVFieldDelim.Location = new System.Drawing.Point(9, 26);
            this.lblCSVFieldDelim.Name = "lblCSVFieldDelim";
            this.lblCSVFieldDelim.Size = new System.Drawing.Size(126, 13);
            this.lblCSVFieldDelim.TabIndex = 0;
            this.lblCSVFieldDelim.Text = "CSV file field delimiter: ";
            // 
            // gbAlerts
            // 
            this.gbAlerts.Controls.Add(this.chkAlertsIncludeDisposed);
            this.gbAlerts.Controls.Add(this.chkAlertsIncludeRetired);
            this.gbAlerts.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAlerts.Location = new System.Drawing.Point(509, 111);
            this.gbAlerts.Name = "gbAlerts";
            this.gbAlerts.Size = new System.Drawing.Size(357, 73);
            this.gbAlerts.TabIndex = 102;
            this.gbAlerts.TabStop = false;
            this.gbAlerts.Text = "Alerts";
            // 
            // chkAlertsIncludeDisposed
            // 
            this.chkAlertsIncludeDisposed.AutoSize = true;
            this.chkAlertsIncludeDisposed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAlertsIncludeDisposed.Location = new System.Drawing.Point(12, 44);
            this.chkAlertsIncludeDisposed.Name = "chkAlertsIncludeDisposed";
            this.chkAlertsIncludeDisposed.Size = new System.Drawing.Size(245, 17);
            this.chkAlertsIncludeDisposed.TabIndex = 5;
            this.chkAlertsIncludeDisposed.Text = "Show disposed samples in alert sample list";
            // 
            // chkAlertsIncludeRetired
            // 
            this.chkAlertsIncludeRetired.AutoSize = true;
            this.chkAlertsIncludeRetired.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAlertsIncludeRetired.Location = new System.Drawing.Point(12, 21);
            this.chkAlertsIncludeRetired.Name = "chkAlertsIncludeRetired";
            this.chkAlertsIncludeRetired.Size = new System.Drawing.Size(232, 17);
            this.chkAlertsIncludeRetired.TabIndex = 4;
            this.chkAlertsIncludeRetired.Text = "Show retired samples in alert sample list";
            // 
            // gbDiagnostics
            // 
            this.gbDiagnostics.Controls.Add(this.chkAutoSendErrorEmail);
            this.gbDiagnostics.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDiagnostics.Location = new System.Drawing.Point(509, 192);
            this.gbDiagnostics.Name = "gbDiagnostics";
            this.gbDiagnostics.Size = new System.Drawing.Size(357, 58);
            this.gbDiagnostics.TabIndex = 103;
            this.gbDiagnostics.TabStop = false;
            this.gbDiagnostics.Text = "Diagnostics";
            // 
            // chkAutoSendErrorEmail
            // 
            this.chkAutoSendErrorEmail.AutoSize = true;
            this.chkAutoSendErrorEmail.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoSendErrorEmail.Location = new System.Drawing.Point(12, 21);
            this.chkAutoSendErrorEmail.Name = "chkAutoSendErrorEmail";
            this.chkAutoSendErrorEmail.Size = new System.Drawing.Size(304, 17);
            this.chkAutoSendErrorEmail.TabIndex = 4;
            this.chkAutoSendErrorEmail.Text = "Send email to Dalritro support if runtime error occurs";
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 446);
            this.Controls.Add(this.gbDiagnostics);
            this.Controls.Add(this.gbAlerts);
            this.Controls.Add(this.gbImportExport);
            this.Controls.Add(this.gbSecurity);
            this.Controls.Add(this.gbBookInOut);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSettings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.gbBookInOut.ResumeLayout(false);
            this.gbBookInOut.PerformLayout();
            this.gbSecurity.ResumeLayout(false);
            this.gbSecurity.PerformLayout();
            this.gbImportExport.ResumeLayout(false);
            this.gbImportExport.PerformLayout();
            this.gbAlerts.ResumeLayout(false);
            this.gbAlerts.PerformLayout();
            this.gbDiagnostics.ResumeLayout(false);
            this.gbDiagnostics.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.GroupBox gbBookInOut;
        internal System.Windows.Forms.CheckBox chkAllowDisposeAfterBookIn;
        internal System.Windows.Forms.CheckBox chkAllowRetireAfterBookIn;
        internal System.Windows.Forms.CheckBox chkBookOriginalInAfterSplit;
        internal System.Windows.Forms.CheckBox chkBookChildInAfterSplit;
        internal System.Windows.Forms.CheckBox chkAllowSplitWhenBookedIn;
        internal System.Windows.Forms.CheckBox chkAllowEditWhenBookedIn;
        internal System.Windows.Forms.CheckBox chkBookSampleInAfterCreate;
        internal System.Windows.Forms.CheckBox chkRequireBookOutReason;
        internal System.Windows.Forms.CheckBox chkRequireDisposalReason;
        internal System.Windows.Forms.GroupBox gbSecurity;
        internal System.Windows.Forms.CheckBox chkAdvancedSecurity;
        internal System.Windows.Forms.Label lblMinutesInactivity;
        internal System.Windows.Forms.TextBox txtAutoLogoutInterval;
        internal System.Windows.Forms.CheckBox chkAutoLogout;
        internal System.Windows.Forms.Label lblAdvancedSecurityInfo;
        internal System.Windows.Forms.GroupBox gbImportExport;
        private System.Windows.Forms.Label lblCSVFieldDelim;
        private System.Windows.Forms.ComboBox cboCSVFieldDelim;
        internal System.Windows.Forms.GroupBox gbAlerts;
        internal System.Windows.Forms.CheckBox chkAlertsIncludeDisposed;
        internal System.Windows.Forms.CheckBox chkAlertsIncludeRetired;
        internal System.Windows.Forms.GroupBox gbDiagnostics;
        internal System.Windows.Forms.CheckBox chkAutoSendErrorEmail;
    }
}
