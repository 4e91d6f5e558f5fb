namespace IxreRio.UI
{
    partial class frmBuildServerDB
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDBNotBuilt;
        private System.Windows.Forms.Label lblBuildNow;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.PictureBox pbWorking;
        private System.ComponentModel.BackgroundWorker bgwBuild;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmdCancel = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            lblTitle = new System.Windows.Forms.Label();
            lblDBNotBuilt = new System.Windows.Forms.Label();
            lblBuildNow = new System.Windows.Forms.Label();
            lblBuilding = new System.Windows.Forms.Label();
            pbWorking = new System.Windows.Forms.PictureBox();
            bgwBuild = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)pbWorking).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            cmdCancel.Location = new System.Drawing.Point(231, 159);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(122, 26);
            cmdCancel.TabIndex = 89;
            cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            cmdOK.Location = new System.Drawing.Point(103, 159);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(122, 26);
            cmdOK.TabIndex = 88;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // lblTitle
            // 
            lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTitle.BackColor = System.Drawing.Color.White;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(366, 33);
            lblTitle.TabIndex = 93;
            lblTitle.Text = "Build Dalritro Databases";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDBNotBuilt
            // 
            lblDBNotBuilt.AutoSize = true;
            lblDBNotBuilt.Location = new System.Drawing.Point(12, 46);
            lblDBNotBuilt.Name = "lblDBNotBuilt";
            lblDBNotBuilt.Size = new System.Drawing.Size(234, 13);
            lblDBNotBuilt.TabIndex = 94;
            lblDBNotBuilt.Text = "The Dalritro databases have not been built.";
            // 
            // lblBuildNow
            // 
            lblBuildNow.AutoSize = true;
            lblBuildNow.Location = new System.Drawing.Point(12, 74);
            lblBuildNow.Name = "lblBuildNow";
            lblBuildNow.Size = new System.Drawing.Size(177, 13);
            lblBuildNow.TabIndex = 95;
            lblBuildNow.Text = "Do you want to build them now?";
            // 
            // lblBuilding
            // 
            lblBuilding.AutoSize = true;
            lblBuilding.Location = new System.Drawing.Point(67, 116);
            lblBuilding.Name = "lblBuilding";
            lblBuilding.Size = new System.Drawing.Size(176, 13);
            lblBuilding.TabIndex = 96;
            lblBuilding.Text = "Building databases...please wait.";
            lblBuilding.Visible = false;
            // 
            // pbWorking
            // 
            pbWorking.Image = Properties.Resources.working;
            pbWorking.Location = new System.Drawing.Point(15, 105);
            pbWorking.Name = "pbWorking";
            pbWorking.Size = new System.Drawing.Size(39, 39);
            pbWorking.TabIndex = 97;
            pbWorking.TabStop = false;
            pbWorking.Visible = false;
            // 
            // bgwBuild
            // 
            bgwBuild.DoWork += bgwBuild_DoWork;
            bgwBuild.RunWorkerCompleted += bgwBuild_RunWorkerCompleted;
            // 
            // frmBuildServerDB
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(366, 197);
            Controls.Add(pbWorking);
            Controls.Add(lblBuilding);
            Controls.Add(lblBuildNow);
            Controls.Add(lblDBNotBuilt);
            Controls.Add(lblTitle);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmBuildServerDB";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "frmBuildServerDB";
            FormClosing += frmBuildServerDB_Closing;
            Load += frmBuildServerDB_Load;
            ((System.ComponentModel.ISupportInitialize)pbWorking).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
