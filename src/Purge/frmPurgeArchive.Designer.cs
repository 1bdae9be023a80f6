namespace SRS_Reporting_Services_Server.Purge
{
    partial class frmPurgeArchive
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPurgeArchive));
            this.grpArchive = new System.Windows.Forms.GroupBox();
            this.cboMonth = new System.Windows.Forms.ComboBox();
            this.cboYear = new System.Windows.Forms.ComboBox();
            this.lblPurgeAll = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPurge = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpArchive.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpArchive
            // 
            this.grpArchive.Controls.Add(this.cboMonth);
            this.grpArchive.Controls.Add(this.cboYear);
            this.grpArchive.Controls.Add(this.lblPurgeAll);
            this.grpArchive.Location = new System.Drawing.Point(12, 12);
            this.grpArchive.Name = "grpArchive";
            this.grpArchive.Size = new System.Drawing.Size(362, 86);
            this.grpArchive.TabIndex = 0;
            this.grpArchive.TabStop = false;
            this.grpArchive.Text = "Purge Archive";
            // 
            // cboMonth
            // 
            this.cboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonth.FormattingEnabled = true;
            this.cboMonth.Location = new System.Drawing.Point(217, 26);
            this.cboMonth.Name = "cboMonth";
            this.cboMonth.Size = new System.Drawing.Size(133, 21);
            this.cboMonth.TabIndex = 2;
            // 
            // cboYear
            // 
            this.cboYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYear.FormattingEnabled = true;
            this.cboYear.Location = new System.Drawing.Point(217, 53);
            this.cboYear.Name = "cboYear";
            this.cboYear.Size = new System.Drawing.Size(97, 21);
            this.cboYear.TabIndex = 1;
            // 
            // lblPurgeAll
            // 
            this.lblPurgeAll.AutoSize = true;
            this.lblPurgeAll.Location = new System.Drawing.Point(6, 29);
            this.lblPurgeAll.Name = "lblPurgeAll";
            this.lblPurgeAll.Size = new System.Drawing.Size(205, 13);
            this.lblPurgeAll.TabIndex = 0;
            this.lblPurgeAll.Text = "Purge all archived documents run before:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPurge
            // 
            this.btnPurge.Location = new System.Drawing.Point(218, 104);
            this.btnPurge.Name = "btnPurge";
            this.btnPurge.Size = new System.Drawing.Size(75, 23);
            this.btnPurge.TabIndex = 1;
            this.btnPurge.Text = "Purge";
            this.btnPurge.UseVisualStyleBackColor = true;
            this.btnPurge.Click += new System.EventHandler(this.btnPurge_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 109);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 3;
            // 
            // frmPurgeArchive
            // 
            this.AcceptButton = this.btnPurge;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 135);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnPurge);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpArchive);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurgeArchive";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Purge Archive";
            this.Load += new System.EventHandler(this.frmPurgeArchive_Load);
            this.grpArchive.ResumeLayout(false);
            this.grpArchive.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpArchive;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPurge;
        private System.Windows.Forms.Label lblPurgeAll;
        private System.Windows.Forms.ComboBox cboMonth;
        private System.Windows.Forms.ComboBox cboYear;
        private System.Windows.Forms.Label lblStatus;
    }
}
