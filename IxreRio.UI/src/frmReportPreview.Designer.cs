namespace IxreRio.UI
{
    using C1.C1Report;
    using C1.Win.C1Preview;

    partial class frmReportPreview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label lblTitle;
        private C1.Win.C1Preview.C1PrintPreviewControl ppcReportPreview;
        private C1.C1Report.C1Report C1Report1;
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
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportPreview));
this.lblTitle = new System.Windows.Forms.Label();
this.ppcReportPreview = new C1.Win.C1Preview.C1PrintPreviewControl();
C1Report1 = new C1.C1Report.C1Report();
((System.ComponentModel.ISupportInitialize)(this.ppcReportPreview)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.ppcReportPreview.PreviewPane)).BeginInit();
((System.ComponentModel.ISupportInitialize)(C1Report1)).BeginInit();
this.SuspendLayout();
// 
// lblTitle
// 
this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.lblTitle.BackColor = System.Drawing.Color.White;
this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F);
this.lblTitle.Location = new System.Drawing.Point(0, 0);
this.lblTitle.Name = "lblTitle";
this.lblTitle.Size = new System.Drawing.Size(1277, 36);
this.lblTitle.TabIndex = 83;
this.lblTitle.Text = "System Report";
this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ppcReportPreview
			// 
			this.ppcReportPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ppcReportPreview.Location = new System.Drawing.Point(0, 39);
            this.ppcReportPreview.Name = "ppcReportPreview";
            // 
            // Designer Preview Pane Panel
            // 
            this.ppcReportPreview.PreviewOutlineView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppcReportPreview.PreviewOutlineView.Location = new System.Drawing.Point(0, 0);
            this.ppcReportPreview.PreviewOutlineView.Name = "OutlineView";
            this.ppcReportPreview.PreviewOutlineView.Size = new System.Drawing.Size(165, 487);
            this.ppcReportPreview.PreviewOutlineView.TabIndex = 0;
            // 
            // Designer Preview Pane Panel Internal
            // 
            this.ppcReportPreview.PreviewPane.Cursor = System.Windows.Forms.Cursors.Default;
            this.ppcReportPreview.PreviewPane.Document = this.C1Report1;
            this.ppcReportPreview.PreviewPane.IntegrateExternalTools = true;
            this.ppcReportPreview.PreviewPane.Location = new System.Drawing.Point(0, 0);
            this.ppcReportPreview.PreviewPane.Name = "previewPane";
            this.ppcReportPreview.PreviewPane.TabIndex = 0;
            // 
            // PreviewTextSearchPanel
            // 
            this.ppcReportPreview.PreviewTextSearchPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ppcReportPreview.PreviewTextSearchPanel.Location = new System.Drawing.Point(530, 0);
            this.ppcReportPreview.PreviewTextSearchPanel.MinimumSize = new System.Drawing.Size(200, 240);
            this.ppcReportPreview.PreviewTextSearchPanel.Name = "PreviewTextSearchPanel";
            this.ppcReportPreview.PreviewTextSearchPanel.Size = new System.Drawing.Size(200, 453);
            this.ppcReportPreview.PreviewTextSearchPanel.TabIndex = 0;
            this.ppcReportPreview.PreviewTextSearchPanel.Visible = false;
            // 
            // Designer Preview Pane ThumView
            // 
            this.ppcReportPreview.PreviewThumbnailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppcReportPreview.PreviewThumbnailView.Location = new System.Drawing.Point(0, 0);
            this.ppcReportPreview.PreviewThumbnailView.Name = "ThumbnailView";
            this.ppcReportPreview.PreviewThumbnailView.Size = new System.Drawing.Size(165, 610);
            this.ppcReportPreview.PreviewThumbnailView.TabIndex = 0;
            this.ppcReportPreview.PreviewThumbnailView.UseImageAsThumbnail = false;
            this.ppcReportPreview.Size = new System.Drawing.Size(1278, 683);
            this.ppcReportPreview.TabIndex = 84;
            this.ppcReportPreview.Text = "c1PrintPreviewControl1";
            // 
            // 
            // 
            this.ppcReportPreview.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
            this.ppcReportPreview.ToolBars.Navigation.LblOfPages.Size = new System.Drawing.Size(27, 22);
            this.ppcReportPreview.ToolBars.Navigation.LblOfPages.Tag = "C1PreviewActionEnum.GoPageCount";
            this.ppcReportPreview.ToolBars.Navigation.LblOfPages.Text = "of 1";
            this.ppcReportPreview.ToolBars.Navigation.ToolTipPageNo = null;
            // 
            // C1Report1
            // 
            this.C1Report1.ReportDefinition = ((string)(resources.GetObject("C1Report1.ReportDefinition")));
            this.C1Report1.ReportName = "c1Report1";
            // 
            // frmReportPreview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1278, 724);
            this.Controls.Add(this.ppcReportPreview);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "frmReportPreview";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmReportPreview";
            this.Load += new System.EventHandler(this.frmReportPreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ppcReportPreview.PreviewPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppcReportPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(C1Report1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
