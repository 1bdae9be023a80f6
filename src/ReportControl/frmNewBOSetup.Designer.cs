namespace SRS_Reporting_Services_Server.ReportControl {
    partial class frmNewBOSetup {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewBOSetup));
            this.txtBOName = new System.Windows.Forms.TextBox();
            this.lblBOName = new System.Windows.Forms.Label();
            this.grpBOConfig = new System.Windows.Forms.GroupBox();
            this.txtBoDescrp = new System.Windows.Forms.TextBox();
            this.lblBodescription = new System.Windows.Forms.Label();
            this.lstvSchemaInOut = new System.Windows.Forms.ListView();
            this.lstcolSchemaIn = new System.Windows.Forms.ColumnHeader();
            this.lstcolSchemaout = new System.Windows.Forms.ColumnHeader();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnBrowseSchemaOut = new System.Windows.Forms.Button();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.btnBrowseSchemaIn = new System.Windows.Forms.Button();
            this.txtSchemaOut = new System.Windows.Forms.TextBox();
            this.txtSchmaIn = new System.Windows.Forms.TextBox();
            this.lblSchemaOut = new System.Windows.Forms.Label();
            this.lblSchemaIn = new System.Windows.Forms.Label();
            this.btnBrowseBO = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpBOConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBOName
            // 
            this.txtBOName.Location = new System.Drawing.Point(154, 27);
            this.txtBOName.Name = "txtBOName";
            this.txtBOName.ReadOnly = true;
            this.txtBOName.Size = new System.Drawing.Size(100, 21);
            this.txtBOName.TabIndex = 1;
            this.txtBOName.TextChanged += new System.EventHandler(this.txtBOName_TextChanged);
            this.txtBOName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBOName_KeyUp);
            // 
            // lblBOName
            // 
            this.lblBOName.AutoSize = true;
            this.lblBOName.Location = new System.Drawing.Point(6, 30);
            this.lblBOName.Name = "lblBOName";
            this.lblBOName.Size = new System.Drawing.Size(114, 13);
            this.lblBOName.TabIndex = 1;
            this.lblBOName.Text = "Business object name:";
            // 
            // grpBOConfig
            // 
            this.grpBOConfig.Controls.Add(this.txtBoDescrp);
            this.grpBOConfig.Controls.Add(this.lblBodescription);
            this.grpBOConfig.Controls.Add(this.lstvSchemaInOut);
            this.grpBOConfig.Controls.Add(this.btnRemove);
            this.grpBOConfig.Controls.Add(this.btnAdd);
            this.grpBOConfig.Controls.Add(this.btnBrowseSchemaOut);
            this.grpBOConfig.Controls.Add(this.btnBrowseSchemaIn);
            this.grpBOConfig.Controls.Add(this.txtSchemaOut);
            this.grpBOConfig.Controls.Add(this.txtSchmaIn);
            this.grpBOConfig.Controls.Add(this.lblSchemaOut);
            this.grpBOConfig.Controls.Add(this.lblSchemaIn);
            this.grpBOConfig.Controls.Add(this.btnBrowseBO);
            this.grpBOConfig.Controls.Add(this.txtBOName);
            this.grpBOConfig.Controls.Add(this.lblBOName);
            this.grpBOConfig.Location = new System.Drawing.Point(12, 12);
            this.grpBOConfig.Name = "grpBOConfig";
            this.grpBOConfig.Size = new System.Drawing.Size(423, 355);
            this.grpBOConfig.TabIndex = 2;
            this.grpBOConfig.TabStop = false;
            this.grpBOConfig.Text = "Business object configuration";
            // 
            // txtBoDescrp
            // 
            this.txtBoDescrp.Location = new System.Drawing.Point(154, 59);
            this.txtBoDescrp.Name = "txtBoDescrp";
            this.txtBoDescrp.ReadOnly = true;
            this.txtBoDescrp.Size = new System.Drawing.Size(148, 21);
            this.txtBoDescrp.TabIndex = 3;
            // 
            // lblBodescription
            // 
            this.lblBodescription.AutoSize = true;
            this.lblBodescription.Location = new System.Drawing.Point(6, 62);
            this.lblBodescription.Name = "lblBodescription";
            this.lblBodescription.Size = new System.Drawing.Size(140, 13);
            this.lblBodescription.TabIndex = 15;
            this.lblBodescription.Text = "Business object description:";
            // 
            // lstvSchemaInOut
            // 
            this.lstvSchemaInOut.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lstcolSchemaIn,
            this.lstcolSchemaout});
            this.lstvSchemaInOut.FullRowSelect = true;
            this.lstvSchemaInOut.GridLines = true;
            this.lstvSchemaInOut.Location = new System.Drawing.Point(9, 174);
            this.lstvSchemaInOut.MultiSelect = false;
            this.lstvSchemaInOut.Name = "lstvSchemaInOut";
            this.lstvSchemaInOut.Size = new System.Drawing.Size(406, 172);
            this.lstvSchemaInOut.TabIndex = 0;
            this.lstvSchemaInOut.UseCompatibleStateImageBehavior = false;
            this.lstvSchemaInOut.View = System.Windows.Forms.View.Details;
            this.lstvSchemaInOut.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstvSchemaInOut_ItemSelectionChanged);
            // 
            // lstcolSchemaIn
            // 
            this.lstcolSchemaIn.Text = global::SRS_Reporting_Services_Server.Properties.Settings.Default.lvcolschemain;
            this.lstcolSchemaIn.Width = 200;
            // 
            // lstcolSchemaout
            // 
            this.lstcolSchemaout.Text = "Schema out";
            this.lstcolSchemaout.Width = 200;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(90, 145);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(9, 145);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBrowseSchemaOut
            // 
            this.btnBrowseSchemaOut.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseSchemaOut.Image")));
            this.btnBrowseSchemaOut.Location = new System.Drawing.Point(378, 117);
            this.btnBrowseSchemaOut.Name = "btnBrowseSchemaOut";
            this.btnBrowseSchemaOut.Size = new System.Drawing.Size(28, 24);
            this.btnBrowseSchemaOut.TabIndex = 7;
            this.btnBrowseSchemaOut.TabStop = false;
            this.btnBrowseSchemaOut.UseVisualStyleBackColor = true;
            this.btnBrowseSchemaOut.Click += new System.EventHandler(this.btnBrowseSchemaOut_Click);
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
            this.ilMain.Images.SetKeyName(0, "");
            this.ilMain.Images.SetKeyName(1, "");
            // 
            // btnBrowseSchemaIn
            // 
            this.btnBrowseSchemaIn.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseSchemaIn.Image")));
            this.btnBrowseSchemaIn.Location = new System.Drawing.Point(378, 87);
            this.btnBrowseSchemaIn.Name = "btnBrowseSchemaIn";
            this.btnBrowseSchemaIn.Size = new System.Drawing.Size(28, 24);
            this.btnBrowseSchemaIn.TabIndex = 5;
            this.btnBrowseSchemaIn.TabStop = false;
            this.btnBrowseSchemaIn.UseVisualStyleBackColor = true;
            this.btnBrowseSchemaIn.Click += new System.EventHandler(this.btnBrowseSchemaIn_Click);
            // 
            // txtSchemaOut
            // 
            this.txtSchemaOut.Location = new System.Drawing.Point(154, 119);
            this.txtSchemaOut.Name = "txtSchemaOut";
            this.txtSchemaOut.Size = new System.Drawing.Size(217, 21);
            this.txtSchemaOut.TabIndex = 6;
            this.txtSchemaOut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSchemaOut_KeyUp);
            // 
            // txtSchmaIn
            // 
            this.txtSchmaIn.Location = new System.Drawing.Point(154, 89);
            this.txtSchmaIn.Name = "txtSchmaIn";
            this.txtSchmaIn.Size = new System.Drawing.Size(218, 21);
            this.txtSchmaIn.TabIndex = 4;
            this.txtSchmaIn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSchmaIn_KeyUp);
            // 
            // lblSchemaOut
            // 
            this.lblSchemaOut.AutoSize = true;
            this.lblSchemaOut.Location = new System.Drawing.Point(6, 123);
            this.lblSchemaOut.Name = "lblSchemaOut";
            this.lblSchemaOut.Size = new System.Drawing.Size(67, 13);
            this.lblSchemaOut.TabIndex = 7;
            this.lblSchemaOut.Text = "Schema out:";
            // 
            // lblSchemaIn
            // 
            this.lblSchemaIn.AutoSize = true;
            this.lblSchemaIn.Location = new System.Drawing.Point(6, 93);
            this.lblSchemaIn.Name = "lblSchemaIn";
            this.lblSchemaIn.Size = new System.Drawing.Size(59, 13);
            this.lblSchemaIn.TabIndex = 6;
            this.lblSchemaIn.Text = "Schema in:";
            // 
            // btnBrowseBO
            // 
            this.btnBrowseBO.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseBO.Image")));
            this.btnBrowseBO.Location = new System.Drawing.Point(260, 25);
            this.btnBrowseBO.Name = "btnBrowseBO";
            this.btnBrowseBO.Size = new System.Drawing.Size(28, 24);
            this.btnBrowseBO.TabIndex = 2;
            this.btnBrowseBO.TabStop = false;
            this.btnBrowseBO.UseVisualStyleBackColor = true;
            this.btnBrowseBO.Click += new System.EventHandler(this.btnBrowseBO_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(360, 373);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(279, 373);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmNewBOSetup
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(446, 401);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpBOConfig);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewBOSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Business Object Configuration";
            this.Load += new System.EventHandler(this.frmNewBOSetup_Load);
            this.grpBOConfig.ResumeLayout(false);
            this.grpBOConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtBOName;
        private System.Windows.Forms.Label lblBOName;
        private System.Windows.Forms.GroupBox grpBOConfig;
        private System.Windows.Forms.ImageList ilMain;
        private System.Windows.Forms.Button btnBrowseBO;
        private System.Windows.Forms.TextBox txtSchemaOut;
        private System.Windows.Forms.TextBox txtSchmaIn;
        private System.Windows.Forms.Label lblSchemaOut;
        private System.Windows.Forms.Label lblSchemaIn;
        private System.Windows.Forms.Button btnBrowseSchemaOut;
        private System.Windows.Forms.Button btnBrowseSchemaIn;
        private System.Windows.Forms.ListView lstvSchemaInOut;
        private System.Windows.Forms.ColumnHeader lstcolSchemaIn;
        private System.Windows.Forms.ColumnHeader lstcolSchemaout;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblBodescription;
        private System.Windows.Forms.TextBox txtBoDescrp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
    }
}
