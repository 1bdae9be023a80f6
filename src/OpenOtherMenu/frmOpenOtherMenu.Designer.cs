namespace SRS_Reporting_Services_Server.OpenOtherMenu
{
    partial class frmOpenOtherMenu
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
            this.grpMenuFor = new System.Windows.Forms.GroupBox();
            this.rdoSystem = new System.Windows.Forms.RadioButton();
            this.rdoCompany = new System.Windows.Forms.RadioButton();
            this.rdoGroup = new System.Windows.Forms.RadioButton();
            this.rdoOperator = new System.Windows.Forms.RadioButton();
            this.rdoRole = new System.Windows.Forms.RadioButton();
            this.cboCode = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMenuFor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMenuFor
            // 
            this.grpMenuFor.Controls.Add(this.rdoSystem);
            this.grpMenuFor.Controls.Add(this.rdoCompany);
            this.grpMenuFor.Controls.Add(this.rdoGroup);
            this.grpMenuFor.Controls.Add(this.rdoOperator);
            this.grpMenuFor.Controls.Add(this.rdoRole);
            this.grpMenuFor.Controls.Add(this.cboCode);
            this.grpMenuFor.Location = new System.Drawing.Point(10, 10);
            this.grpMenuFor.Name = "grpMenuFor";
            this.grpMenuFor.Size = new System.Drawing.Size(330, 162);
            this.grpMenuFor.TabIndex = 0;
            this.grpMenuFor.TabStop = false;
            this.grpMenuFor.Text = "Report menu for";
            // 
            // rdoSystem
            // 
            this.rdoSystem.AutoSize = true;
            this.rdoSystem.Checked = true;
            this.rdoSystem.Location = new System.Drawing.Point(14, 22);
            this.rdoSystem.Name = "rdoSystem";
            this.rdoSystem.TabIndex = 0;
            this.rdoSystem.TabStop = true;
            this.rdoSystem.Tag = "S";
            this.rdoSystem.Text = "System";
            this.rdoSystem.CheckedChanged += new System.EventHandler(this.rdoScope_CheckedChanged);
            // 
            // rdoCompany
            // 
            this.rdoCompany.AutoSize = true;
            this.rdoCompany.Location = new System.Drawing.Point(14, 45);
            this.rdoCompany.Name = "rdoCompany";
            this.rdoCompany.TabIndex = 1;
            this.rdoCompany.Tag = "C";
            this.rdoCompany.Text = "Company";
            this.rdoCompany.CheckedChanged += new System.EventHandler(this.rdoScope_CheckedChanged);
            // 
            // rdoGroup
            // 
            this.rdoGroup.AutoSize = true;
            this.rdoGroup.Location = new System.Drawing.Point(14, 68);
            this.rdoGroup.Name = "rdoGroup";
            this.rdoGroup.TabIndex = 2;
            this.rdoGroup.Tag = "G";
            this.rdoGroup.Text = "Group";
            this.rdoGroup.CheckedChanged += new System.EventHandler(this.rdoScope_CheckedChanged);
            // 
            // rdoOperator
            // 
            this.rdoOperator.AutoSize = true;
            this.rdoOperator.Location = new System.Drawing.Point(14, 91);
            this.rdoOperator.Name = "rdoOperator";
            this.rdoOperator.TabIndex = 3;
            this.rdoOperator.Tag = "O";
            this.rdoOperator.Text = "Operator";
            this.rdoOperator.CheckedChanged += new System.EventHandler(this.rdoScope_CheckedChanged);
            // 
            // rdoRole
            // 
            this.rdoRole.AutoSize = true;
            this.rdoRole.Location = new System.Drawing.Point(14, 114);
            this.rdoRole.Name = "rdoRole";
            this.rdoRole.TabIndex = 4;
            this.rdoRole.Tag = "R";
            this.rdoRole.Text = "Role";
            this.rdoRole.Visible = false;
            this.rdoRole.CheckedChanged += new System.EventHandler(this.rdoScope_CheckedChanged);
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCode.Enabled = false;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point(110, 20);
            this.cboCode.Name = "cboCode";
            this.cboCode.Size = new System.Drawing.Size(208, 21);
            this.cboCode.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(184, 178);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(265, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmOpenOtherMenu
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 209);
            this.Controls.Add(this.grpMenuFor);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenOtherMenu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Report Menu";
            this.Load += new System.EventHandler(this.frmOpenOtherMenu_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOpenOtherMenu_FormClosed);
            this.grpMenuFor.ResumeLayout(false);
            this.grpMenuFor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpMenuFor;
        private System.Windows.Forms.RadioButton rdoSystem;
        private System.Windows.Forms.RadioButton rdoCompany;
        private System.Windows.Forms.RadioButton rdoGroup;
        private System.Windows.Forms.RadioButton rdoOperator;
        private System.Windows.Forms.RadioButton rdoRole;
        private System.Windows.Forms.ComboBox cboCode;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
