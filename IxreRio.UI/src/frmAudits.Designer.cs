namespace IxreRio.UI
{
    partial class frmAudits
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAudits));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblAudits = new System.Windows.Forms.Label();
            this.grdAudits = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslShow = new System.Windows.Forms.ToolStripLabel();
            this.tscShow = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.grdDetails = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.lblDetails = new System.Windows.Forms.Label();
            this.chkExceptions = new System.Windows.Forms.CheckBox();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdAudits)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdCancel.Location = new System.Drawing.Point(912, 558);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(122, 26);
            this.cmdCancel.TabIndex = 70;
            this.cmdCancel.Text = "Close";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1046, 33);
            this.lblTitle.TabIndex = 95;
            this.lblTitle.Text = "Audit Manager";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAudits
            // 
            this.lblAudits.AutoSize = true;
            this.lblAudits.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAudits.Location = new System.Drawing.Point(12, 120);
            this.lblAudits.Name = "lblAudits";
            this.lblAudits.Size = new System.Drawing.Size(41, 13);
            this.lblAudits.TabIndex = 96;
            this.lblAudits.Text = "Audits";
            // 
            // grdAudits
            // 
            this.grdAudits.AllowEditing = false;
            this.grdAudits.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
            this.grdAudits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAudits.ColumnInfo = "10,1,0,0,0,105,Columns:";
            this.grdAudits.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.grdAudits.Location = new System.Drawing.Point(15, 136);
            this.grdAudits.Name = "grdAudits";
            this.grdAudits.Rows.Count = 1;
            this.grdAudits.Rows.DefaultSize = 21;
            this.grdAudits.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdAudits.Size = new System.Drawing.Size(1019, 168);
            this.grdAudits.StyleInfo = resources.GetString("grdAudits.StyleInfo");
            this.grdAudits.TabIndex = 145;
            this.grdAudits.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.grdAudits.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.grdAudits_SelChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddNew,
            this.toolStripSeparator5,
            this.tsbClose,
            this.toolStripSeparator1,
            this.tsbPrint,
            this.toolStripSeparator4,
            this.tslShow,
            this.tscShow,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 33);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1046, 78);
            this.toolStrip1.TabIndex = 146;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddNew
            // 
            this.tsbAddNew.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbAddNew.Image = global::IxreRio.UI.Properties.Resources.pda_audit_new_32;
            this.tsbAddNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddNew.Name = "tsbAddNew";
            this.tsbAddNew.Size = new System.Drawing.Size(60, 75);
            this.tsbAddNew.Text = "Add New";
            this.tsbAddNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAddNew.ToolTipText = "Add New...";
            this.tsbAddNew.Click += new System.EventHandler(this.tsbAddNew_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 78);
            // 
            // tsbClose
            // 
            this.tsbClose.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbClose.Enabled = false;
            this.tsbClose.Image = global::IxreRio.UI.Properties.Resources.close_32;
            this.tsbClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(72, 75);
            this.tsbClose.Text = "Close Audit";
            this.tsbClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbClose.ToolTipText = "Close the audit";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 78);
            // 
            // tsbPrint
            // 
            this.tsbPrint.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbPrint.Enabled = false;
            this.tsbPrint.Image = global::IxreRio.UI.Properties.Resources.printer_32;
            this.tsbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(36, 75);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPrint.ToolTipText = "Print the audit results";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 78);
            // 
            // tslShow
            // 
            this.tslShow.Name = "tslShow";
            this.tslShow.Size = new System.Drawing.Size(39, 75);
            this.tslShow.Text = "Show:";
            // 
            // tscShow
            // 
            this.tscShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tscShow.Name = "tscShow";
            this.tscShow.Size = new System.Drawing.Size(200, 78);
            this.tscShow.SelectedIndexChanged += new System.EventHandler(this.tscShow_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 78);
            // 
            // grdDetails
            // 
            this.grdDetails.AllowEditing = false;
            this.grdDetails.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.ColumnInfo = "10,1,0,0,0,105,Columns:";
            this.grdDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.grdDetails.Location = new System.Drawing.Point(15, 361);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.Rows.Count = 1;
            this.grdDetails.Rows.DefaultSize = 21;
            this.grdDetails.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdDetails.Size = new System.Drawing.Size(1019, 191);
            this.grdDetails.StyleInfo = resources.GetString("grdDetails.StyleInfo");
            this.grdDetails.TabIndex = 147;
            this.grdDetails.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.Location = new System.Drawing.Point(12, 315);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(42, 13);
            this.lblDetails.TabIndex = 148;
            this.lblDetails.Text = "Details";
            // 
            // chkExceptions
            // 
            this.chkExceptions.AutoSize = true;
            this.chkExceptions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExceptions.Location = new System.Drawing.Point(541, 336);
            this.chkExceptions.Name = "chkExceptions";
            this.chkExceptions.Size = new System.Drawing.Size(106, 17);
            this.chkExceptions.TabIndex = 149;
            this.chkExceptions.Text = "Exceptions only";
            this.chkExceptions.UseVisualStyleBackColor = true;
            this.chkExceptions.CheckedChanged += new System.EventHandler(this.chkExceptions_CheckedChanged);
            // 
            // cboLocation
            // 
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Location = new System.Drawing.Point(127, 334);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(395, 21);
            this.cboLocation.TabIndex = 150;
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(12, 337);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(54, 13);
            this.lblLocation.TabIndex = 151;
            this.lblLocation.Text = "Location:";
            // 
            // frmAudits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 596);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.cboLocation);
            this.Controls.Add(this.chkExceptions);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.grdDetails);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.grdAudits);
            this.Controls.Add(this.lblAudits);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1062, 634);
            this.Name = "frmAudits";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAudits";
            this.Load += new System.EventHandler(this.frmAudits_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdAudits)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Label lblAudits;
        private C1.Win.C1FlexGrid.C1FlexGrid grdAudits;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddNew;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox tscShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel tslShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private C1.Win.C1FlexGrid.C1FlexGrid grdDetails;
        internal System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.CheckBox chkExceptions;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.Label lblLocation;
    }
}
