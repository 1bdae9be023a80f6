namespace SRS_Reporting_Services_Server.EmailExport
{
    partial class frmEmail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmail));
            this.grpEmail = new System.Windows.Forms.GroupBox();
            this.txtBcc = new System.Windows.Forms.TextBox();
            this.btnBcc = new System.Windows.Forms.Button();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblAdditionalText = new System.Windows.Forms.Label();
            this.cboAttachAs = new System.Windows.Forms.ComboBox();
            this.lblAttachAs = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.btnCC = new System.Windows.Forms.Button();
            this.btnTo = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCheckNames = new System.Windows.Forms.Button();
            this.grpEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEmail
            // 
            this.grpEmail.Controls.Add(this.btnCheckNames);
            this.grpEmail.Controls.Add(this.txtBcc);
            this.grpEmail.Controls.Add(this.btnBcc);
            this.grpEmail.Controls.Add(this.txtText);
            this.grpEmail.Controls.Add(this.lblAdditionalText);
            this.grpEmail.Controls.Add(this.cboAttachAs);
            this.grpEmail.Controls.Add(this.lblAttachAs);
            this.grpEmail.Controls.Add(this.lblSubject);
            this.grpEmail.Controls.Add(this.txtSubject);
            this.grpEmail.Controls.Add(this.txtCC);
            this.grpEmail.Controls.Add(this.txtTo);
            this.grpEmail.Controls.Add(this.btnCC);
            this.grpEmail.Controls.Add(this.btnTo);
            this.grpEmail.Location = new System.Drawing.Point(12, 12);
            this.grpEmail.Name = "grpEmail";
            this.grpEmail.Size = new System.Drawing.Size(430, 322);
            this.grpEmail.TabIndex = 0;
            this.grpEmail.TabStop = false;
            this.grpEmail.Text = "Email Options";
            // 
            // txtBcc
            // 
            this.txtBcc.Location = new System.Drawing.Point(110, 86);
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.Size = new System.Drawing.Size(309, 21);
            this.txtBcc.TabIndex = 3;
            this.txtBcc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBcc_KeyUp);
            // 
            // btnBcc
            // 
            this.btnBcc.Location = new System.Drawing.Point(20, 84);
            this.btnBcc.Name = "btnBcc";
            this.btnBcc.Size = new System.Drawing.Size(75, 23);
            this.btnBcc.TabIndex = 3;
            this.btnBcc.TabStop = false;
            this.btnBcc.Text = "Bcc...";
            this.btnBcc.UseVisualStyleBackColor = true;
            this.btnBcc.Click += new System.EventHandler(this.btnBcc_Click);
            // 
            // txtText
            // 
            this.txtText.AcceptsReturn = true;
            this.txtText.Location = new System.Drawing.Point(20, 190);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(395, 122);
            this.txtText.TabIndex = 6;
            // 
            // lblAdditionalText
            // 
            this.lblAdditionalText.AutoSize = true;
            this.lblAdditionalText.Location = new System.Drawing.Point(20, 176);
            this.lblAdditionalText.Name = "lblAdditionalText";
            this.lblAdditionalText.Size = new System.Drawing.Size(83, 13);
            this.lblAdditionalText.TabIndex = 8;
            this.lblAdditionalText.Text = "Additional Text:";
            // 
            // cboAttachAs
            // 
            this.cboAttachAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAttachAs.FormattingEnabled = true;
            this.cboAttachAs.Location = new System.Drawing.Point(110, 146);
            this.cboAttachAs.Name = "cboAttachAs";
            this.cboAttachAs.Size = new System.Drawing.Size(167, 21);
            this.cboAttachAs.TabIndex = 5;
            // 
            // lblAttachAs
            // 
            this.lblAttachAs.AutoSize = true;
            this.lblAttachAs.Location = new System.Drawing.Point(20, 149);
            this.lblAttachAs.Name = "lblAttachAs";
            this.lblAttachAs.Size = new System.Drawing.Size(57, 13);
            this.lblAttachAs.TabIndex = 6;
            this.lblAttachAs.Text = "Attach as:";
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(20, 118);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(47, 13);
            this.lblSubject.TabIndex = 5;
            this.lblSubject.Text = "Subject:";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(110, 115);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(309, 21);
            this.txtSubject.TabIndex = 4;
            // 
            // txtCC
            // 
            this.txtCC.Location = new System.Drawing.Point(110, 57);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(309, 21);
            this.txtCC.TabIndex = 2;
            this.txtCC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCC_KeyUp);
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(110, 28);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(309, 21);
            this.txtTo.TabIndex = 1;
            this.txtTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTo_KeyUp);
            // 
            // btnCC
            // 
            this.btnCC.Location = new System.Drawing.Point(20, 55);
            this.btnCC.Name = "btnCC";
            this.btnCC.Size = new System.Drawing.Size(75, 23);
            this.btnCC.TabIndex = 1;
            this.btnCC.TabStop = false;
            this.btnCC.Text = "Cc...";
            this.btnCC.UseVisualStyleBackColor = true;
            this.btnCC.Click += new System.EventHandler(this.btnCC_Click);
            // 
            // btnTo
            // 
            this.btnTo.Location = new System.Drawing.Point(20, 26);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(75, 23);
            this.btnTo.TabIndex = 0;
            this.btnTo.TabStop = false;
            this.btnTo.Text = "To...";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(367, 340);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(286, 340);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCheckNames
            // 
            this.btnCheckNames.Location = new System.Drawing.Point(340, 146);
            this.btnCheckNames.Name = "btnCheckNames";
            this.btnCheckNames.Size = new System.Drawing.Size(79, 23);
            this.btnCheckNames.TabIndex = 9;
            this.btnCheckNames.Text = "Check Names";
            this.btnCheckNames.UseVisualStyleBackColor = true;
            this.btnCheckNames.Click += new System.EventHandler(this.btnCheckNames_Click);
            // 
            // frmEmail
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(454, 369);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpEmail);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Options";
            this.Load += new System.EventHandler(this.frmEmail_Load);
            this.grpEmail.ResumeLayout(false);
            this.grpEmail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpEmail;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Button btnCC;
        private System.Windows.Forms.Button btnTo;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblAdditionalText;
        private System.Windows.Forms.ComboBox cboAttachAs;
        private System.Windows.Forms.Label lblAttachAs;
        private System.Windows.Forms.TextBox txtBcc;
        private System.Windows.Forms.Button btnBcc;
        private System.Windows.Forms.Button btnCheckNames;
    }
}
