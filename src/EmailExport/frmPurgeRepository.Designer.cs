namespace SRS_Reporting_Services_Server.EmailExport
{
    partial class frmPurgeRepository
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpExport = new System.Windows.Forms.GroupBox();
            this.lblExportAs = new System.Windows.Forms.Label();
            this.cboExportAs = new System.Windows.Forms.ComboBox();
            this.lblExportPath = new System.Windows.Forms.Label();
            this.txtExportPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpExport
            // 
            this.grpExport.Controls.Add(this.lblExportAs);
            this.grpExport.Controls.Add(this.cboExportAs);
            this.grpExport.Controls.Add(this.lblExportPath);
            this.grpExport.Controls.Add(this.txtExportPath);
            this.grpExport.Controls.Add(this.btnBrowse);
            this.grpExport.Location = new System.Drawing.Point(12, 12);
            this.grpExport.Name = "grpExport";
            this.grpExport.Size = new System.Drawing.Size(430, 88);
            this.grpExport.TabIndex = 0;
            this.grpExport.TabStop = false;
            this.grpExport.Text = "Export Options";
            // 
            // lblExportAs
            // 
            this.lblExportAs.AutoSize = true;
            this.lblExportAs.Location = new System.Drawing.Point(20, 27);
            this.lblExportAs.Name = "lblExportAs";
            this.lblExportAs.Size = new System.Drawing.Size(57, 13);
            this.lblExportAs.TabIndex = 0;
            this.lblExportAs.Text = "Export as:";
            // 
            // cboExportAs
            // 
            this.cboExportAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportAs.FormattingEnabled = true;
            this.cboExportAs.Location = new System.Drawing.Point(110, 24);
            this.cboExportAs.Name = "cboExportAs";
            this.cboExportAs.Size = new System.Drawing.Size(167, 21);
            this.cboExportAs.TabIndex = 1;
            // 
            // lblExportPath
            // 
            this.lblExportPath.AutoSize = true;
            this.lblExportPath.Location = new System.Drawing.Point(20, 58);
            this.lblExportPath.Name = "lblExportPath";
            this.lblExportPath.Size = new System.Drawing.Size(57, 13);
            this.lblExportPath.TabIndex = 2;
            this.lblExportPath.Text = "Export to:";
            // 
            // txtExportPath
            // 
            this.txtExportPath.Location = new System.Drawing.Point(110, 55);
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.Size = new System.Drawing.Size(275, 21);
            this.txtExportPath.TabIndex = 2;
            this.txtExportPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtExportPath_KeyUp);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(391, 53);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(286, 106);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(367, 106);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPurgeRepository
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(454, 137);
            this.Controls.Add(this.grpExport);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurgeRepository";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Options";
            this.Load += new System.EventHandler(this.frmPurgeRepository_Load);
            this.grpExport.ResumeLayout(false);
            this.grpExport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpExport;
        private System.Windows.Forms.Label lblExportAs;
        private System.Windows.Forms.ComboBox cboExportAs;
        private System.Windows.Forms.Label lblExportPath;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
