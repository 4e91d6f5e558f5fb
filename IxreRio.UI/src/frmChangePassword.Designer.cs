namespace IxreRio.UI
{
    partial class frmChangePassword
    {
        private System.ComponentModel.IContainer components;

		[System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lblTitle = new System.Windows.Forms.Label();
            lblError = new System.Windows.Forms.Label();
            cmdCancel = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            lblAsteriskCurrent = new System.Windows.Forms.Label();
            txtConfirmPW = new System.Windows.Forms.TextBox();
            lblConfirmPW = new System.Windows.Forms.Label();
            txtNewPW = new System.Windows.Forms.TextBox();
            lblNewPW = new System.Windows.Forms.Label();
            txtCurrentPW = new System.Windows.Forms.TextBox();
            lblCurrentPW = new System.Windows.Forms.Label();
            lblChangePW = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTitle.BackColor = System.Drawing.Color.White;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(304, 33);
            lblTitle.TabIndex = 128;
            lblTitle.Text = "Change Password";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblError
            // 
            lblError.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblError.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            lblError.ForeColor = System.Drawing.Color.Red;
            lblError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblError.Location = new System.Drawing.Point(12, 204);
            lblError.Name = "lblError";
            lblError.Size = new System.Drawing.Size(275, 36);
            lblError.TabIndex = 131;
            lblError.Text = "Current password is incorrect. Please try again.";
            lblError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblError.Visible = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            cmdCancel.Location = new System.Drawing.Point(165, 243);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(122, 26);
            cmdCancel.TabIndex = 160;
            cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdOK.Enabled = false;
            cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            cmdOK.Location = new System.Drawing.Point(37, 243);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(122, 26);
            cmdOK.TabIndex = 150;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            label7.ForeColor = System.Drawing.Color.Red;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(207, 173);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(17, 21);
            label7.TabIndex = 143;
            label7.Text = "*";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.Red;
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(207, 129);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(17, 21);
            label4.TabIndex = 140;
            label4.Text = "*";
            // 
            // lblAsteriskCurrent
            // 
            lblAsteriskCurrent.AutoSize = true;
            lblAsteriskCurrent.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            lblAsteriskCurrent.ForeColor = System.Drawing.Color.Red;
            lblAsteriskCurrent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblAsteriskCurrent.Location = new System.Drawing.Point(207, 86);
            lblAsteriskCurrent.Name = "lblAsteriskCurrent";
            lblAsteriskCurrent.Size = new System.Drawing.Size(17, 21);
            lblAsteriskCurrent.TabIndex = 137;
            lblAsteriskCurrent.Text = "*";
            // 
            // txtConfirmPW
            // 
            txtConfirmPW.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtConfirmPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            txtConfirmPW.Location = new System.Drawing.Point(12, 175);
            txtConfirmPW.Name = "txtConfirmPW";
            txtConfirmPW.PasswordChar = '*';
            txtConfirmPW.Size = new System.Drawing.Size(189, 22);
            txtConfirmPW.TabIndex = 142;
            txtConfirmPW.TextChanged += EnableSave;
            // 
            // lblConfirmPW
            // 
            lblConfirmPW.AutoSize = true;
            lblConfirmPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            lblConfirmPW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblConfirmPW.Location = new System.Drawing.Point(9, 159);
            lblConfirmPW.Name = "lblConfirmPW";
            lblConfirmPW.Size = new System.Drawing.Size(126, 13);
            lblConfirmPW.TabIndex = 141;
            lblConfirmPW.Text = "Confirm new password";
            // 
            // txtNewPW
            // 
            txtNewPW.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtNewPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            txtNewPW.Location = new System.Drawing.Point(12, 131);
            txtNewPW.Name = "txtNewPW";
            txtNewPW.PasswordChar = '*';
            txtNewPW.Size = new System.Drawing.Size(189, 22);
            txtNewPW.TabIndex = 139;
            txtNewPW.TextChanged += EnableSave;
            // 
            // lblNewPW
            // 
            lblNewPW.AutoSize = true;
            lblNewPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            lblNewPW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblNewPW.Location = new System.Drawing.Point(9, 115);
            lblNewPW.Name = "lblNewPW";
            lblNewPW.Size = new System.Drawing.Size(83, 13);
            lblNewPW.TabIndex = 138;
            lblNewPW.Text = "New password";
            // 
            // txtCurrentPW
            // 
            txtCurrentPW.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCurrentPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            txtCurrentPW.Location = new System.Drawing.Point(12, 88);
            txtCurrentPW.Name = "txtCurrentPW";
            txtCurrentPW.PasswordChar = '*';
            txtCurrentPW.Size = new System.Drawing.Size(189, 22);
            txtCurrentPW.TabIndex = 136;
            txtCurrentPW.TextChanged += EnableSave;
            // 
            // lblCurrentPW
            // 
            lblCurrentPW.AutoSize = true;
            lblCurrentPW.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            lblCurrentPW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblCurrentPW.Location = new System.Drawing.Point(9, 72);
            lblCurrentPW.Name = "lblCurrentPW";
            lblCurrentPW.Size = new System.Drawing.Size(99, 13);
            lblCurrentPW.TabIndex = 135;
            lblCurrentPW.Text = "Current password";
            // 
            // lblChangePW
            // 
            lblChangePW.AutoSize = true;
            lblChangePW.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblChangePW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblChangePW.Location = new System.Drawing.Point(9, 46);
            lblChangePW.Name = "lblChangePW";
            lblChangePW.Size = new System.Drawing.Size(146, 13);
            lblChangePW.TabIndex = 144;
            lblChangePW.Text = "Change password for user ";
            // 
            // frmChangePassword
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(299, 281);
            Controls.Add(lblChangePW);
            Controls.Add(label7);
            Controls.Add(label4);
            Controls.Add(lblAsteriskCurrent);
            Controls.Add(txtConfirmPW);
            Controls.Add(lblConfirmPW);
            Controls.Add(txtNewPW);
            Controls.Add(lblNewPW);
            Controls.Add(txtCurrentPW);
            Controls.Add(lblCurrentPW);
            Controls.Add(lblError);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Controls.Add(lblTitle);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmChangePassword";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "frmChangePassword";
            Load += frmChangePassword_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblError;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblAsteriskCurrent;
        private System.Windows.Forms.TextBox txtConfirmPW;
        private System.Windows.Forms.Label lblConfirmPW;
        private System.Windows.Forms.TextBox txtNewPW;
        private System.Windows.Forms.Label lblNewPW;
        private System.Windows.Forms.TextBox txtCurrentPW;
        private System.Windows.Forms.Label lblCurrentPW;
        private System.Windows.Forms.Label lblChangePW;
    }
}
