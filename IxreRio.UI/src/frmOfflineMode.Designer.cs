namespace IxreRio.UI
{
    partial class frmOfflineMode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOfflineMode));
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.lblStatusFile = new System.Windows.Forms.Label();
            this.lblStatusTrans = new System.Windows.Forms.Label();
            this.lblStatusFileLbl = new System.Windows.Forms.Label();
            this.lblStatusTransLbl = new System.Windows.Forms.Label();
            this.lblStatusDevLbl = new System.Windows.Forms.Label();
            this.lblStatusConLbl = new System.Windows.Forms.Label();
            this.lblStatusCon = new System.Windows.Forms.Label();
            this.lblStatusDev = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grdHistory = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.gbFilters = new System.Windows.Forms.GroupBox();
            this.pnlDateRange = new System.Windows.Forms.Panel();
            this.chkExceptions = new System.Windows.Forms.CheckBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.radProcessed = new System.Windows.Forms.RadioButton();
            this.radUnprocessed = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProcess = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslRAPIFault = new System.Windows.Forms.ToolStripLabel();
            this.gbStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            this.gbFilters.SuspendLayout();
            this.pnlDateRange.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStatus
            // 
            this.gbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStatus.Controls.Add(this.lblStatusFile);
            this.gbStatus.Controls.Add(this.lblStatusTrans);
            this.gbStatus.Controls.Add(this.lblStatusFileLbl);
            this.gbStatus.Controls.Add(this.lblStatusTransLbl);
            this.gbStatus.Controls.Add(this.lblStatusDevLbl);
            this.gbStatus.Controls.Add(this.lblStatusConLbl);
            this.gbStatus.Controls.Add(this.lblStatusCon);
            this.gbStatus.Controls.Add(this.lblStatusDev);
            this.gbStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbStatus.Location = new System.Drawing.Point(12, 114);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(1022, 85);
            this.gbStatus.TabIndex = 130;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Device and File Status";
            // 
            // lblStatusFile
            // 
            this.lblStatusFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusFile.Location = new System.Drawing.Point(614, 66);
            this.lblStatusFile.Name = "lblStatusFile";
            this.lblStatusFile.Size = new System.Drawing.Size(402, 16);
            this.lblStatusFile.TabIndex = 102;
            this.lblStatusFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStatusTrans
            // 
            this.lblStatusTrans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusTrans.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusTrans.Location = new System.Drawing.Point(614, 50);
            this.lblStatusTrans.Name = "lblStatusTrans";
            this.lblStatusTrans.Size = new System.Drawing.Size(402, 16);
            this.lblStatusTrans.TabIndex = 101;
            this.lblStatusTrans.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStatusFileLbl
            // 
            this.lblStatusFileLbl.AutoSize = true;
            this.lblStatusFileLbl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusFileLbl.Location = new System.Drawing.Point(9, 66);
            this.lblStatusFileLbl.Name = "lblStatusFileLbl";
            this.lblStatusFileLbl.Size = new System.Drawing.Size(89, 13);
            this.lblStatusFileLbl.TabIndex = 100;
            this.lblStatusFileLbl.Text = "File copy status:";
            // 
            // lblStatusTransLbl
            // 
            this.lblStatusTransLbl.AutoSize = true;
            this.lblStatusTransLbl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusTransLbl.Location = new System.Drawing.Point(9, 50);
            this.lblStatusTransLbl.Name = "lblStatusTransLbl";
            this.lblStatusTransLbl.Size = new System.Drawing.Size(87, 13);
            this.lblStatusTransLbl.TabIndex = 99;
            this.lblStatusTransLbl.Text = "Transaction file:";
            // 
            // lblStatusDevLbl
            // 
            this.lblStatusDevLbl.AutoSize = true;
            this.lblStatusDevLbl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusDevLbl.Location = new System.Drawing.Point(9, 34);
            this.lblStatusDevLbl.Name = "lblStatusDevLbl";
            this.lblStatusDevLbl.Size = new System.Drawing.Size(43, 13);
            this.lblStatusDevLbl.TabIndex = 98;
            this.lblStatusDevLbl.Text = "Device:";
            // 
            // lblStatusConLbl
            // 
            this.lblStatusConLbl.AutoSize = true;
            this.lblStatusConLbl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusConLbl.Location = new System.Drawing.Point(9, 18);
            this.lblStatusConLbl.Name = "lblStatusConLbl";
            this.lblStatusConLbl.Size = new System.Drawing.Size(70, 13);
            this.lblStatusConLbl.TabIndex = 95;
            this.lblStatusConLbl.Text = "Connection:";
            // 
            // lblStatusCon
            // 
            this.lblStatusCon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusCon.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusCon.Location = new System.Drawing.Point(614, 18);
            this.lblStatusCon.Name = "lblStatusCon";
            this.lblStatusCon.Size = new System.Drawing.Size(402, 16);
            this.lblStatusCon.TabIndex = 93;
            this.lblStatusCon.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStatusDev
            // 
            this.lblStatusDev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusDev.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusDev.Location = new System.Drawing.Point(614, 34);
            this.lblStatusDev.Name = "lblStatusDev";
            this.lblStatusDev.Size = new System.Drawing.Size(402, 16);
            this.lblStatusDev.TabIndex = 92;
            this.lblStatusDev.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.lblTitle.Size = new System.Drawing.Size(1047, 33);
            this.lblTitle.TabIndex = 126;
            this.lblTitle.Text = "Mobile Offline Mode Manager";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdCancel.Location = new System.Drawing.Point(912, 553);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(122, 26);
            this.cmdCancel.TabIndex = 150;
            this.cmdCancel.Text = "Close";
            // 
            // grdHistory
            // 
            this.grdHistory.AllowEditing = false;
            this.grdHistory.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
            this.grdHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdHistory.ColumnInfo = "10,1,0,0,0,105,Columns:";
            this.grdHistory.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.grdHistory.Location = new System.Drawing.Point(12, 259);
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.Rows.Count = 1;
            this.grdHistory.Rows.DefaultSize = 21;
            this.grdHistory.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdHistory.Size = new System.Drawing.Size(1022, 288);
            this.grdHistory.StyleInfo = resources.GetString("grdHistory.StyleInfo");
            this.grdHistory.TabIndex = 40;
            this.grdHistory.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            // 
            // tmrStatus
            // 
            this.tmrStatus.Interval = 500;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // gbFilters
            // 
            this.gbFilters.Controls.Add(this.pnlDateRange);
            this.gbFilters.Controls.Add(this.radProcessed);
            this.gbFilters.Controls.Add(this.radUnprocessed);
            this.gbFilters.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFilters.Location = new System.Drawing.Point(12, 205);
            this.gbFilters.Name = "gbFilters";
            this.gbFilters.Size = new System.Drawing.Size(776, 48);
            this.gbFilters.TabIndex = 147;
            this.gbFilters.TabStop = false;
            this.gbFilters.Text = "Transaction Filters";
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.Controls.Add(this.chkExceptions);
            this.pnlDateRange.Controls.Add(this.dtpTo);
            this.pnlDateRange.Controls.Add(this.lblDateTo);
            this.pnlDateRange.Controls.Add(this.dtpFrom);
            this.pnlDateRange.Controls.Add(this.lblDateFrom);
            this.pnlDateRange.Enabled = false;
            this.pnlDateRange.Location = new System.Drawing.Point(294, 10);
            this.pnlDateRange.Name = "pnlDateRange";
            this.pnlDateRange.Size = new System.Drawing.Size(482, 38);
            this.pnlDateRange.TabIndex = 3;
            // 
            // chkExceptions
            // 
            this.chkExceptions.AutoSize = true;
            this.chkExceptions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExceptions.Location = new System.Drawing.Point(3, 12);
            this.chkExceptions.Name = "chkExceptions";
            this.chkExceptions.Size = new System.Drawing.Size(106, 17);
            this.chkExceptions.TabIndex = 4;
            this.chkExceptions.Text = "Exceptions only";
            this.chkExceptions.UseVisualStyleBackColor = true;
            this.chkExceptions.CheckedChanged += new System.EventHandler(this.chkExceptions_CheckedChanged);
            // 
            // dtpTo
            // 
            this.dtpTo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(390, 10);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(89, 22);
            this.dtpTo.TabIndex = 20;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTo.Location = new System.Drawing.Point(349, 13);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(18, 13);
            this.lblDateTo.TabIndex = 103;
            this.lblDateTo.Text = "to";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(235, 10);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(89, 22);
            this.dtpFrom.TabIndex = 10;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateFrom.Location = new System.Drawing.Point(151, 13);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(61, 13);
            this.lblDateFrom.TabIndex = 101;
            this.lblDateFrom.Text = "Date from:";
            // 
            // radProcessed
            // 
            this.radProcessed.AutoSize = true;
            this.radProcessed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radProcessed.Location = new System.Drawing.Point(165, 21);
            this.radProcessed.Name = "radProcessed";
            this.radProcessed.Size = new System.Drawing.Size(76, 17);
            this.radProcessed.TabIndex = 1;
            this.radProcessed.Text = "Processed";
            this.radProcessed.UseVisualStyleBackColor = true;
            this.radProcessed.CheckedChanged += new System.EventHandler(this.TransactionFilterChanged);
            // 
            // radUnprocessed
            // 
            this.radUnprocessed.AutoSize = true;
            this.radUnprocessed.Checked = true;
            this.radUnprocessed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radUnprocessed.Location = new System.Drawing.Point(12, 21);
            this.radUnprocessed.Name = "radUnprocessed";
            this.radUnprocessed.Size = new System.Drawing.Size(92, 17);
            this.radUnprocessed.TabIndex = 0;
            this.radUnprocessed.TabStop = true;
            this.radUnprocessed.Text = "Unprocessed";
            this.radUnprocessed.UseVisualStyleBackColor = true;
            this.radUnprocessed.CheckedChanged += new System.EventHandler(this.TransactionFilterChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUpload,
            this.toolStripSeparator2,
            this.tsbDownload,
            this.toolStripSeparator5,
            this.tsbProcess,
            this.toolStripSeparator1,
            this.tsbPrint,
            this.toolStripSeparator4,
            this.tslRAPIFault});
            this.toolStrip1.Location = new System.Drawing.Point(0, 33);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1046, 78);
            this.toolStrip1.TabIndex = 151;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbUpload
            // 
            this.tsbUpload.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbUpload.Enabled = false;
            this.tsbUpload.Image = global::IxreRio.UI.Properties.Resources.pda_send_32;
            this.tsbUpload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpload.Name = "tsbUpload";
            this.tsbUpload.Size = new System.Drawing.Size(75, 75);
            this.tsbUpload.Text = "Upload data";
            this.tsbUpload.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbUpload.ToolTipText = "Upload data";
            this.tsbUpload.Click += new System.EventHandler(this.tsbUpload_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 78);
            // 
            // tsbDownload
            // 
            this.tsbDownload.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbDownload.Enabled = false;
            this.tsbDownload.Image = global::IxreRio.UI.Properties.Resources.pda_receive_32;
            this.tsbDownload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size(91, 75);
            this.tsbDownload.Text = "Download data";
            this.tsbDownload.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDownload.ToolTipText = "Download data";
            this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 78);
            // 
            // tsbProcess
            // 
            this.tsbProcess.BackColor = System.Drawing.Color.AliceBlue;
            this.tsbProcess.Enabled = false;
            this.tsbProcess.Image = global::IxreRio.UI.Properties.Resources.process_32;
            this.tsbProcess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbProcess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProcess.Name = "tsbProcess";
            this.tsbProcess.Size = new System.Drawing.Size(77, 75);
            this.tsbProcess.Text = "Process data";
            this.tsbProcess.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbProcess.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbProcess.ToolTipText = "Process data";
            this.tsbProcess.Click += new System.EventHandler(this.tsbProcess_Click);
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
            this.tsbPrint.ToolTipText = "Print transactions";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 78);
            // 
            // tslRAPIFault
            // 
            this.tslRAPIFault.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tslRAPIFault.ForeColor = System.Drawing.Color.Red;
            this.tslRAPIFault.Name = "tslRAPIFault";
            this.tslRAPIFault.Size = new System.Drawing.Size(403, 75);
            this.tslRAPIFault.Text = "Mobile device functions are unavailable (OpenNetCF.RAPI fault)";
            this.tslRAPIFault.Visible = false;
            // 
            // frmOfflineMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 591);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gbFilters);
            this.Controls.Add(this.grdHistory);
            this.Controls.Add(this.gbStatus);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmOfflineMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmMobileReceive";
            this.Load += new System.EventHandler(this.frmMobileReceive_Load);
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            this.gbFilters.ResumeLayout(false);
            this.gbFilters.PerformLayout();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox gbStatus;
        internal System.Windows.Forms.Label lblStatusDevLbl;
        internal System.Windows.Forms.Label lblStatusConLbl;
        internal System.Windows.Forms.Label lblStatusCon;
        internal System.Windows.Forms.Label lblStatusDev;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Button cmdCancel;
        private C1.Win.C1FlexGrid.C1FlexGrid grdHistory;
        internal System.Windows.Forms.Label lblStatusFile;
        internal System.Windows.Forms.Label lblStatusTrans;
        internal System.Windows.Forms.Label lblStatusFileLbl;
        internal System.Windows.Forms.Label lblStatusTransLbl;
        private System.Windows.Forms.Timer tmrStatus;
        private System.Windows.Forms.GroupBox gbFilters;
        private System.Windows.Forms.RadioButton radProcessed;
        private System.Windows.Forms.RadioButton radUnprocessed;
        private System.Windows.Forms.Panel pnlDateRange;
        internal System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        internal System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.CheckBox chkExceptions;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbUpload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslRAPIFault;
    }
}
