namespace SRS_Reporting_Services_Server.Export
{
    partial class frmImportReport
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
            this.grpImportReportConfiguration = new System.Windows.Forms.GroupBox();
            this.lblImportConfiguration = new System.Windows.Forms.Label();
            this.txtImportConfiguration = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpImportReportConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpImportReportConfiguration
            // 
            this.grpImportReportConfiguration.Controls.Add(this.lblImportConfiguration);
            this.grpImportReportConfiguration.Controls.Add(this.txtImportConfiguration);
            this.grpImportReportConfiguration.Controls.Add(this.btnBrowse);
            this.grpImportReportConfiguration.Location = new System.Drawing.Point(10, 10);
            this.grpImportReportConfiguration.Name = "grpImportReportConfiguration";
            this.grpImportReportConfiguration.Size = new System.Drawing.Size(584, 61);
            this.grpImportReportConfiguration.TabIndex = 0;
            this.grpImportReportConfiguration.TabStop = false;
            this.grpImportReportConfiguration.Text = "Import report configuration";
            // 
            // lblImportConfiguration
            // 
            this.lblImportConfiguration.AutoSize = true;
            this.lblImportConfiguration.Location = new System.Drawing.Point(6, 26);
            this.lblImportConfiguration.Name = "lblImportConfiguration";
            this.lblImportConfiguration.Size = new System.Drawing.Size(155, 13);
            this.lblImportConfiguration.TabIndex = 0;
            this.lblImportConfiguration.Text = "Import configuration directory:";
            // 
            // txtImportConfiguration
            // 
            this.txtImportConfiguration.Location = new System.Drawing.Point(162, 23);
            this.txtImportConfiguration.Name = "txtImportConfiguration";
            this.txtImportConfiguration.Size = new System.Drawing.Size(382, 21);
            this.txtImportConfiguration.TabIndex = 1;
            this.txtImportConfiguration.TextChanged += new System.EventHandler(this.txtImportConfiguration_TextChanged);
            this.txtImportConfiguration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtImportConfiguration_KeyUp);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(550, 21);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 24);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(438, 77);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(519, 77);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmImportReport
            // 
            this.AcceptButton = this.btnImport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(603, 108);
            this.Controls.Add(this.grpImportReportConfiguration);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Report Configuration";
            this.Load += new System.EventHandler(this.frmImportReport_Load);
            this.grpImportReportConfiguration.ResumeLayout(false);
            this.grpImportReportConfiguration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpImportReportConfiguration;
        private System.Windows.Forms.Label lblImportConfiguration;
        private System.Windows.Forms.TextBox txtImportConfiguration;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnClose;
    }
}
